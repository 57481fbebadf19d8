using RENNOTIA.Foundation.Slot.Hydra.GPlus;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlusHD
{
	/// <summary>
	/// The GPlus art as the HD bundle holds it; ids and members are those of HydraGPlusAssetMap,
	/// only the bundle differs.
	/// </summary>
	public class HydraGPlusAssetMapHD : HydraGPlusAssetMap
	{
		public HydraGPlusAssetMapHD(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight)
		{
		}
	}
}
