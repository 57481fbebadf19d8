using RENNOTIA.Foundation.Slot.Hydra.Colossal;

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD
{
	/// <summary>
	/// The Colossal sounds as the HD sound bundle holds them; samples and ids are those of
	/// HydraColossalSoundAssetMap, only the bundle differs.
	/// </summary>
	public class HydraColossalSoundAssetMapHD : HydraColossalSoundAssetMap
	{
		public HydraColossalSoundAssetMapHD(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight)
		{
		}
	}
}
