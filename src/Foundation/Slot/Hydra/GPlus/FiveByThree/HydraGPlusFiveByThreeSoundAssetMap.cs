/*
 * Loads the five-by-three layout's anticipation sound from its bundle after the base assets have
 * loaded.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree
{
	public class HydraGPlusFiveByThreeSoundAssetMap : AssetMap 
	{
		public PhantomSample pSample_Anticipation;
		
		public HydraGPlusFiveByThreeSoundAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle,stageWidth, stageHeight,true)
		{
		}
		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			pSample_Anticipation 		= GetPhantomSample("anticipation", true);
		}
	}
}
