namespace RENNOTIA.Foundation.Slot.Hydra.Cascading.ExplodingPays
{
	/// <summary>
	/// Graphics shared by the exploding pays slots (bundle "HydraExplodingPaysFoundation.unity3d"):
	/// meter and thermometer fonts, the celebration graphics and the big-win explosion levels, and
	/// the coordinates they are placed by. Every field stays null until InitializeAssets runs.
	/// </summary>
	public class HydraExplodingPaysGraphicsAssetMap : AssetMap
	{
		private const string _DOC_COORDS = "ExplodingPays_Coords";

		/// <summary>
		/// One explosion animation per big-win level, smallest first.
		/// </summary>
		private const int _BIG_WIN_LEVEL_COUNT = 5;

		public CoordLoader pCoordLoader_ExplodingPays;

		public PhantomFont pFont_GameFont;
		public PhantomFont pFont_MeterFont;
		public PhantomFont pFont_PayPerSymbolFont;
		public PhantomFont pFont_ThermometerFont;

		public PhantomTexture pTexture_BonusGuarantee;
		public PhantomTexture pTexture_TotalWon;
		public PhantomTexture pTexture_YouAre;

		public AnimatingTileMap[] pAnimTileMap_BigWinLevels;

		public HydraExplodingPaysGraphicsAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			pCoordLoader_ExplodingPays = GetCoordLoader(_DOC_COORDS);
			assetMapCoordLoader = pCoordLoader_ExplodingPays;

			pFont_GameFont = GetPhantomFont("Fonts", "GameFont_");
			pFont_MeterFont = GetPhantomFont("Fonts", "MeterFont_");
			pFont_PayPerSymbolFont = GetPhantomFont("Fonts", "PayPerSymbolFont_");
			pFont_ThermometerFont = GetPhantomFont("Fonts", "ThermometerFont_");

			pTexture_BonusGuarantee = GetPhantomTextureFromJSON("BonusGuarantee");
			pTexture_TotalWon = GetPhantomTextureFromJSON("TotalWon");
			pTexture_YouAre = GetPhantomTextureFromJSON("YouAre");

			// Level n (from 1) plays the frames named "BigWinLevel<n>_".
			pAnimTileMap_BigWinLevels = new AnimatingTileMap[_BIG_WIN_LEVEL_COUNT];
			for (int i = 0; i < pAnimTileMap_BigWinLevels.Length; i++)
			{
				PhantomTileMap tileMap = GetPhantomTileMap("BigWinLevel" + (i + 1) + "_");
				pAnimTileMap_BigWinLevels[i] = new AnimatingTileMap(tileMap, 0, tileMap.GetNumTiles() - 1, 16f);
			}
		}
	}
}
