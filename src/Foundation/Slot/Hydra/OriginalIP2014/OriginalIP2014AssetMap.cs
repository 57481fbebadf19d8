namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014
{
	/// <summary>
	/// The shared assets of the 2014 games (bundle OriginalIPBaseSlimmed.unity3d): those of the 2015
	/// games' map, whose celebration particles OriginalIPSlotGame2014 reads, with the coordinates and
	/// a still celebration texture for each of the levels 6 to 9 (the first frame of the 2015 map's
	/// label animation of that level).
	/// </summary>
	public class OriginalIP2014AssetMap : OriginalIP2015.OriginalIP2015AssetMap
	{
		public CoordLoader coordLoader_OIP;
		public PhantomTexture[] pTexture_CelebrationAnims;

		public OriginalIP2014AssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			coordLoader_OIP = GetCoordLoader("OriginalIPBaseCoords");
			pTexture_CelebrationAnims = new PhantomTexture[10];
			for (int i = 6; i <= 9; i++)
			{
				pTexture_CelebrationAnims[i] = GetPhantomTextureFromJSON("Label" + (i - 5) + "Anim_00");
			}
		}
	}
}
