/*
 * Loads the game's sound samples by name from the asset bundle into public fields: nineteen
 * bang-up samples, stingers, nine storyboard music samples and four single effects. The base map
 * loads its own assets first.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlusHD
{
	public class HydraGPlusSoundAssetMapHD : AssetMap
	{
			public PhantomSample pSample_GPLUSBigWin;
			public PhantomSample pSample_GPLUSRB_BELLS3a;
			public PhantomSample pSample_GPLUSSymbolTransition;
			public PhantomSample pSample_GPLUSCymbalRoll;
		
			public PhantomSample[] pSample_BangUps			= new PhantomSample[19];
			public PhantomSample[] pSample_Stingers			= new PhantomSample[19];
			public PhantomSample[] pSamples_StoryboardMusic	= new PhantomSample[9];
		
		public HydraGPlusSoundAssetMapHD(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			
			for(int i=0; i<19; i++)
			{
				pSample_BangUps[i] = GetPhantomSample("bang" + (i+1), true);
				// Stingers begin at index 3, so slots 0 to 2 stay null. The first one loaded is
				// "stinger4", which sits at the same index as "bang4".
				if(i >= 3)
				{
					pSample_Stingers[i] = GetPhantomSample("stinger" + (i+1), true);
				}
			}
			
			for (int i = 0; i < 9; i++)
			{
				pSamples_StoryboardMusic[i] = GetPhantomSample("reelspin" + (i+1), true);
			}
			
			pSample_GPLUSBigWin				= GetPhantomSample("BigWin2",true);
			pSample_GPLUSRB_BELLS3a			= GetPhantomSample("RB_BELLS3a",true);
			pSample_GPLUSSymbolTransition	= GetPhantomSample("SymbolTransition",true);
			pSample_GPLUSCymbalRoll			= GetPhantomSample("CymbalRoll",true);
		}
	}
}
