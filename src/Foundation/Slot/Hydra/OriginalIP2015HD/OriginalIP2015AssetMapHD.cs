using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD
{
	/// <summary>
	/// The main OIP2015 assets as the HD bundle ("OriginalIPBaseHD.unity3d") holds them; the ids and
	/// members are those of OriginalIP2015AssetMap, only the bundle differs.
	/// </summary>
	public class OriginalIP2015AssetMapHD : OriginalIP2015AssetMap
	{
		public OriginalIP2015AssetMapHD(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight)
		{
		}
	}
}
