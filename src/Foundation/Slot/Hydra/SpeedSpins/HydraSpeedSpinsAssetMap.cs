namespace RENNOTIA.Foundation.Slot.Hydra.SpeedSpins
{
	/// <summary>
	/// Assets of the Speed Spins slots (bundle "HydraSpeedSpins.unity3d"): reel frames and the skinny
	/// frame that slides over the five reel positions, the tenth-reel overlay, multiplier animations,
	/// jackpot meters, fonts and the slide sounds, with the reel and frame rectangles of each position.
	/// Every field stays null until InitializeAssets runs; asset names follow the field names
	/// without their type prefix.
	/// </summary>
	public class HydraSpeedSpinsAssetMap : AssetMap
	{
		private const string _DOC_COORDS = "HydraSpeedSpins_Coords";

		/// <summary>
		/// The reel set slides through five positions of ten reels each; the rects of reel r at
		/// position p are coordinates _COORD_FIRST_REEL + p * 10 + r, and the frame of position p is
		/// coordinate _COORD_FIRST_REEL_FRAME + p.
		/// </summary>
		private const int _POSITION_COUNT = 5;
		private const int _REELS_PER_POSITION = 10;
		private const int _COORD_FIRST_REEL = 29;
		private const int _COORD_FIRST_REEL_FRAME = 79;

		/// <summary>
		/// One multiplier animation per reel position.
		/// </summary>
		private const int _MULTIPLIER_ANIM_COUNT = 5;

		public CoordLoader cl_SpeedSpinsCoords;

		public PhantomArrayList<PhantomRect[]> pList_ReelSetCoords;
		public PhantomArrayList<PhantomRect> pList_ReelFrameCoords;
		public PhantomArrayList<AnimatingTileMap> pList_BaseMultiplierAnims;
		public PhantomArrayList<AnimatingTileMap> pList_FSMultiplierAnims;

		public AnimatingTileMap pAnim_Anticipation;
		public PhantomFont pFont_FSAwarded;
		public PhantomFont pFont_Meter;
		public PhantomSample pSample_ExpandAnticipation;
		public PhantomSample[] pSamples_SlideNotes;
		public PhantomSample[] pSamples_SlideSFX;
		public PhantomTexture pTexture_BSReelFrame;
		public PhantomTexture pTexture_BonusSkinnyFrame;
		public PhantomTexture pTexture_BonusSpeedSpinReels;
		public PhantomTexture pTexture_FSReelFrame;
		public PhantomTexture pTexture_FSSkinnyFrameArrow;
		public PhantomTexture pTexture_FinalReelBackground;
		public PhantomTexture pTexture_NineLinesText;
		public PhantomTexture pTexture_Reel10Bottom;
		public PhantomTexture pTexture_Reel10Top;
		public PhantomTexture pTexture_Retrigger;
		public PhantomTexture pTexture_SkinnyFrame;
		public PhantomTexture pTexture_SkinnyFrameArrow;
		public PhantomTexture pTexture_SkinnyFrameBackground;
		public PhantomTexture pTexture_SpeedSpinReels;
		public PhantomTexture pTexture_TouchToStart;
		public PhantomTexture[] pTextures_JackpotMeters;
		public PhantomTileMap pTileMap_MiniInfoText;

		public HydraSpeedSpinsAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			cl_SpeedSpinsCoords = GetCoordLoader(_DOC_COORDS);
			assetMapCoordLoader = cl_SpeedSpinsCoords;

			pAnim_Anticipation = GetSymbolAnimTileMapFromString("Anticipation");
			pFont_FSAwarded = GetPhantomFont("Fonts", "FSAwarded_");
			pFont_Meter = GetPhantomFont("Fonts", "Meter_");
			pSample_ExpandAnticipation = GetPhantomSample("ExpandAnticipation", true);
			pSamples_SlideNotes = GetNumberedSamples("SlideNote", 5);
			pSamples_SlideSFX = GetNumberedSamples("SlideSFX", 5);
			pTexture_BSReelFrame = GetPhantomTextureFromJSON("BSReelFrame");
			pTexture_BonusSkinnyFrame = GetPhantomTextureFromJSON("BonusSkinnyFrame");
			pTexture_BonusSpeedSpinReels = GetPhantomTextureFromJSON("BonusSpeedSpinReels");
			pTexture_FSReelFrame = GetPhantomTextureFromJSON("FSReelFrame");
			pTexture_FSSkinnyFrameArrow = GetPhantomTextureFromJSON("FSSkinnyFrameArrow");
			pTexture_FinalReelBackground = GetPhantomTextureFromJSON("FinalReelBackground");
			pTexture_NineLinesText = GetPhantomTextureFromJSON("NineLinesText");
			pTexture_Reel10Bottom = GetPhantomTextureFromJSON("Reel10Bottom");
			pTexture_Reel10Top = GetPhantomTextureFromJSON("Reel10Top");
			pTexture_Retrigger = GetPhantomTextureFromJSON("Retrigger");
			pTexture_SkinnyFrame = GetPhantomTextureFromJSON("SkinnyFrame");
			pTexture_SkinnyFrameArrow = GetPhantomTextureFromJSON("SkinnyFrameArrow");
			pTexture_SkinnyFrameBackground = GetPhantomTextureFromJSON("SkinnyFrameBackground");
			pTexture_SpeedSpinReels = GetPhantomTextureFromJSON("SpeedSpinReels");
			pTexture_TouchToStart = GetPhantomTextureFromJSON("TouchToStart");
			pTextures_JackpotMeters = GetNumberedTextures("JackpotMeter", 3);
			pTileMap_MiniInfoText = GetPhantomTileMap("MiniInfoText");

			pList_ReelSetCoords = new PhantomArrayList<PhantomRect[]>();
			pList_ReelFrameCoords = new PhantomArrayList<PhantomRect>();
			for (int iPosition = 0; iPosition < _POSITION_COUNT; iPosition++)
			{
				PhantomRect[] reelRects = new PhantomRect[_REELS_PER_POSITION];
				for (int iReel = 0; iReel < reelRects.Length; iReel++)
				{
					reelRects[iReel] = cl_SpeedSpinsCoords.GetNewRect(_COORD_FIRST_REEL + iPosition * _REELS_PER_POSITION + iReel);
				}
				pList_ReelSetCoords.Add(reelRects);
				pList_ReelFrameCoords.Add(cl_SpeedSpinsCoords.GetNewRect(_COORD_FIRST_REEL_FRAME + iPosition));
			}

			pList_BaseMultiplierAnims = new PhantomArrayList<AnimatingTileMap>();
			pList_FSMultiplierAnims = new PhantomArrayList<AnimatingTileMap>();
			for (int i = 0; i < _MULTIPLIER_ANIM_COUNT; i++)
			{
				pList_BaseMultiplierAnims.Add(GetSymbolAnimTileMapFromString("BaseMultiplier" + (i + 1)));
				pList_FSMultiplierAnims.Add(GetSymbolAnimTileMapFromString("FSMultiplier" + (i + 1)));
			}
		}

		/// <summary>
		/// Numbered from 1 in the bundle, stored from index 0.
		/// </summary>
		private PhantomSample[] GetNumberedSamples(string sName, int iCount)
		{
			PhantomSample[] samples = new PhantomSample[iCount];
			for (int i = 0; i < samples.Length; i++)
			{
				samples[i] = GetPhantomSample(sName + (i + 1), true);
			}
			return samples;
		}

		private PhantomTexture[] GetNumberedTextures(string sName, int iCount)
		{
			PhantomTexture[] textures = new PhantomTexture[iCount];
			for (int i = 0; i < textures.Length; i++)
			{
				textures[i] = GetPhantomTextureFromJSON(sName + (i + 1));
			}
			return textures;
		}
	}
}
