/*
 * Loads every texture, tile map, animation and font the Wrap Around games draw, keeping each in a
 * public field for game code to read. InitializeAssets is the one entry point. It fetches the
 * coord loader first, then the plain textures, then the three help buttons through LoadButton,
 * then the tile maps. Last come two animations built by CreateAnimation, whose frame range comes
 * from the tile map's own frame count, and the two fonts. Fields stay null until that override has
 * run.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.WrapAround
{
	/// <summary>
	/// The art of the standard-size Wrap Around games ("HydraWrapAround.unity3d"): reel frame and
	/// highlights, pay boxes, help navigation buttons, fonts and the logo animation.
	/// </summary>
	public class HydraWrapAroundAssetMap : AssetMap
	{
		public CoordLoader cl_HydraWrapAround;

		public PhantomTexture pTexture_ReelFrame;
		public PhantomTexture pTexture_ReelOuterStrokeOverlay;
		public PhantomTexture pTexture_ReelInnerColorOverlay;
		public PhantomTexture pTexture_WinBoxOuter;
		public PhantomTexture pTexture_WinBoxInner;
		public PhantomTexture pTexture_ZigZagWinBoxOuter;
		public PhantomTexture pTexture_ZigZagWinBoxInner;
		public PhantomTexture pTexture_BigWinPanel;
		public PhantomTexture pTexture_Retrigger;
		public PhantomTexture pTexture_FiveOfAKind;

		/// <summary>
		/// Help navigation button states as HydraPaychart reads them: base, mouse-over, clicked
		/// (the mouse-over art), disabled (the base art).
		/// </summary>
		public PhantomTexture[] pTextures_PreviousButton = new PhantomTexture[4];
		public PhantomTexture[] pTextures_ReturnToGame = new PhantomTexture[4];
		public PhantomTexture[] pTextures_NextButton = new PhantomTexture[4];

		public PhantomTileMap pTileMap_WrapAroundLogoAnim;
		public PhantomTileMap pTileMap_MessageBarOverlay;

		public AnimatingTileMap pAnim_Anticipation;
		public AnimatingTileMap pAnim_ReelColorFlash;

		public PhantomFont pFont_BigWinMeter;
		public PhantomFont pFont_Message;

		/// <summary>
		/// The body is empty; every field is filled by InitializeAssets, not by the constructor.
		/// </summary>
		public HydraWrapAroundAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			// Runs the base map's own setup before any of this map's lookups.
			base.InitializeAssets();

			cl_HydraWrapAround = GetCoordLoader("HydraWrapAround");

			pTexture_ReelFrame = GetPhantomTextureFromJSON("ReelFrame");
			pTexture_ReelOuterStrokeOverlay = GetPhantomTextureFromJSON("ReelOuterStrokeOverlay");
			pTexture_ReelInnerColorOverlay = GetPhantomTextureFromJSON("ReelInnerColorOverlay");
			pTexture_WinBoxOuter = GetPhantomTextureFromJSON("WinBoxOuter");
			pTexture_WinBoxInner = GetPhantomTextureFromJSON("WinBoxInner");
			pTexture_ZigZagWinBoxOuter = GetPhantomTextureFromJSON("ZigZagWinBoxOuter");
			pTexture_ZigZagWinBoxInner = GetPhantomTextureFromJSON("ZigZagWinBoxInner");
			pTexture_BigWinPanel = GetPhantomTextureFromJSON("BigWinPanel");
			pTexture_Retrigger = GetPhantomTextureFromJSON("Retrigger");
			pTexture_FiveOfAKind = GetPhantomTextureFromJSON("FiveOfAKind");

			// Each call fills all four slots of one array from only two textures, named by
			// appending "Up" and "Over" to the given prefix.
			LoadButton(pTextures_PreviousButton, "helpPrevious");
			LoadButton(pTextures_ReturnToGame, "helpReturnToGame");
			LoadButton(pTextures_NextButton, "helpNext");

			// The logo animation has 46 frames, "WAP_Frame_" numbered.
			pTileMap_WrapAroundLogoAnim = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("WAP_Frame_", 46));
			// Unlike the logo, no frame count is given; the map is looked up by its prefix alone.
			pTileMap_MessageBarOverlay = GetPhantomTileMap("MessageBarOverlay_");

			// Both animations loop, and their last frame is read from the tile map rather than
			// fixed here.
			pAnim_Anticipation = CreateAnimation("ReelAnticipation_", true);
			pAnim_ReelColorFlash = CreateAnimation("ReelColorFlash_", true);

			pFont_BigWinMeter = GetPhantomFont("WrapAroundFonts", "BigWinMeterFont_");
			pFont_Message = GetPhantomFont("WrapAroundFonts", "MessageFont_");
		}

		/// <summary>
		/// Writes indices 0 to 3, so the array must hold at least four elements. Slots share
		/// objects: for "helpNext", "helpNextUp" goes to 0 and 3 and "helpNextOver" to 1 and 2.
		/// </summary>
		private void LoadButton(PhantomTexture[] pTextures, string sName)
		{
			PhantomTexture pUp = GetPhantomTextureFromJSON(sName + "Up");
			PhantomTexture pOver = GetPhantomTextureFromJSON(sName + "Over");
			pTextures[0] = pUp;
			pTextures[1] = pOver;
			pTextures[2] = pOver;
			pTextures[3] = pUp;
		}

		/// <summary>
		/// Plays every frame of the tile map found by the prefix, at 16 frames a second.
		/// </summary>
		private AnimatingTileMap CreateAnimation(string sFramePrefix, bool bLoops)
		{
			PhantomTileMap tileMap = GetPhantomTileMap(sFramePrefix);
			// A map of 12 frames gives a last frame of 11. With no map found, the range collapses
			// to 0 to 0, and the null map is still handed to AnimatingTileMap.
			int iLastFrame = (tileMap != null) ? tileMap.GetNumFrames() - 1 : 0;
			return new AnimatingTileMap(tileMap, 0, iLastFrame, 16f, bLoops);
		}
	}
}
