/*
 * Fills, in one InitializeAssets pass after the base setup, the HD money burst games' textures, a
 * two-frame rectangle animation, four After Effects compositions, two fonts, three particle
 * systems and the sounds, each into a public field. The coord loader is fetched first and also
 * stored in assetMapCoordLoader, the base class field, so both references point to the same
 * loader. Only the big win loop composition is set to repeat. The sixteen bonus win-line sounds
 * are written one by one in a fixed order rather than in a loop.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurstHD
{
	/// <summary>
	/// Asset map shared by the HD money burst slots (bundle "HydraMoneyBurstHD.unity3d"): reel
	/// frames, burst bars, the free-spin transition and tally compositions, anticipation and
	/// fireworks particles, and the help and win-line sounds. Every field stays null until
	/// InitializeAssets runs.
	/// </summary>
	public class HydraMoneyBurstAssetMapHD : AssetMap
	{
		/// <summary>
		/// Names the coords document; it is the only asset name kept as a constant and is used
		/// once.
		/// </summary>
		private const string _DOC_COORDS = "HydraMoneyBurstHD_Coords";

		/// <summary>
		/// Holds the same object that InitializeAssets also stores in assetMapCoordLoader.
		/// </summary>
		public CoordLoader cl_HydraMoneyBurstHD;

		public PhantomTexture pTexture_FRM_XX_BurstBars_L0;
		public PhantomTexture pTexture_FRM_BG_Teeth_L1;
		public PhantomTexture pTexture_FRM_FS_Teeth_L1;
		public PhantomTexture pTexture_INF_XX_BonusReelsInPlay;
		public PhantomTexture pTexture_INF_XX_LogoRed;

		/// <summary>
		/// Two matching sets of six reel frame textures, one BG and one FS, each with Alpha A to D
		/// and NonAlpha A and B. The loads below follow this same field order.
		/// </summary>
		public PhantomTexture pTexture_PLT_BG_ReelFrame_Alpha_A;
		public PhantomTexture pTexture_PLT_BG_ReelFrame_Alpha_B;
		public PhantomTexture pTexture_PLT_BG_ReelFrame_Alpha_C;
		public PhantomTexture pTexture_PLT_BG_ReelFrame_Alpha_D;
		public PhantomTexture pTexture_PLT_BG_ReelFrame_NonAlpha_A;
		public PhantomTexture pTexture_PLT_BG_ReelFrame_NonAlpha_B;
		public PhantomTexture pTexture_PLT_FS_ReelFrame_Alpha_A;
		public PhantomTexture pTexture_PLT_FS_ReelFrame_Alpha_B;
		public PhantomTexture pTexture_PLT_FS_ReelFrame_Alpha_C;
		public PhantomTexture pTexture_PLT_FS_ReelFrame_Alpha_D;
		public PhantomTexture pTexture_PLT_FS_ReelFrame_NonAlpha_A;
		public PhantomTexture pTexture_PLT_FS_ReelFrame_NonAlpha_B;

		/// <summary>
		/// Holds only two frames, TransparentRectangle and WhiteRectangle, built from an explicit
		/// name list rather than a prefix.
		/// </summary>
		public AnimatingTileMap animTileMap_WhiteRectangle;

		public AnimatingAEComposition ae_Transition;
		public AnimatingAEComposition ae_Tally;
		public AnimatingAEComposition ae_BigWin_Intro;
		public AnimatingAEComposition ae_BigWin_Loop;

		public PhantomFont pFont_Tally;
		public PhantomFont pFont_TransitionMessage;

		public PhantomParticleSystem pParticle_AnticipationReel;
		public PhantomParticleSystem pParticle_AnticipationSymbol;
		public PhantomParticleSystem pParticle_CoinBurst;

		public PhantomSample pSample_BigWin;
		public PhantomSample pSample_ReelStop;
		public PhantomSample pSample_help;
		public PhantomSample pSample_helpNext;
		public PhantomSample pSample_helpPrevious;
		public PhantomSample pSample_helpReturnToGame;
		public PhantomSample pSample_MoneyBurstTransCloseV4;
		public PhantomSample pSample_MoneyBurstTransitionOpen;
		public PhantomSample pSample_RocketLaunch;
		public PhantomSample pSample_Explosion1;
		public PhantomSample pSample_Explosion2;
		public PhantomSample pSample_Explosion3;

		/// <summary>
		/// Sixteen slots, one per win line, in the same order as the other money burst maps.
		/// </summary>
		public PhantomSample[] pSample_BonusWinLine = new PhantomSample[16];

		/// <summary>
		/// Does nothing itself; all loading waits for InitializeAssets.
		/// </summary>
		public HydraMoneyBurstAssetMapHD(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			// The coords are loaded first: the game places every frame and meter from them.
			cl_HydraMoneyBurstHD = GetCoordLoader(_DOC_COORDS);
			// The base field now refers to these HD coords. RubyLinkAssetMap sets this field from
			// its own document the same way.
			assetMapCoordLoader = cl_HydraMoneyBurstHD;

			pTexture_FRM_XX_BurstBars_L0 = GetPhantomTextureFromJSON("FRM_XX_BurstBars_L0");
			pTexture_FRM_BG_Teeth_L1 = GetPhantomTextureFromJSON("FRM_BG_Teeth_L1");
			pTexture_FRM_FS_Teeth_L1 = GetPhantomTextureFromJSON("FRM_FS_Teeth_L1");
			pTexture_INF_XX_BonusReelsInPlay = GetPhantomTextureFromJSON("INF_XX_BonusReelsInPlay");
			pTexture_INF_XX_LogoRed = GetPhantomTextureFromJSON("INF_XX_LogoRed");

			pTexture_PLT_BG_ReelFrame_Alpha_A = GetPhantomTextureFromJSON("PLT_BG_ReelFrame_Alpha_A");
			pTexture_PLT_BG_ReelFrame_Alpha_B = GetPhantomTextureFromJSON("PLT_BG_ReelFrame_Alpha_B");
			pTexture_PLT_BG_ReelFrame_Alpha_C = GetPhantomTextureFromJSON("PLT_BG_ReelFrame_Alpha_C");
			pTexture_PLT_BG_ReelFrame_Alpha_D = GetPhantomTextureFromJSON("PLT_BG_ReelFrame_Alpha_D");
			pTexture_PLT_BG_ReelFrame_NonAlpha_A = GetPhantomTextureFromJSON("PLT_BG_ReelFrame_NonAlpha_A");
			pTexture_PLT_BG_ReelFrame_NonAlpha_B = GetPhantomTextureFromJSON("PLT_BG_ReelFrame_NonAlpha_B");
			pTexture_PLT_FS_ReelFrame_Alpha_A = GetPhantomTextureFromJSON("PLT_FS_ReelFrame_Alpha_A");
			pTexture_PLT_FS_ReelFrame_Alpha_B = GetPhantomTextureFromJSON("PLT_FS_ReelFrame_Alpha_B");
			pTexture_PLT_FS_ReelFrame_Alpha_C = GetPhantomTextureFromJSON("PLT_FS_ReelFrame_Alpha_C");
			pTexture_PLT_FS_ReelFrame_Alpha_D = GetPhantomTextureFromJSON("PLT_FS_ReelFrame_Alpha_D");
			pTexture_PLT_FS_ReelFrame_NonAlpha_A = GetPhantomTextureFromJSON("PLT_FS_ReelFrame_NonAlpha_A");
			pTexture_PLT_FS_ReelFrame_NonAlpha_B = GetPhantomTextureFromJSON("PLT_FS_ReelFrame_NonAlpha_B");

			// Frames 0 and 1 are the transparent and the white rectangle, in that order.
			string[] tileMap = { "TransparentRectangle", "WhiteRectangle" };
			// The range 0 to 1 covers both frames at a rate of 8, half the 16 used by the other
			// maps' animations. This overload takes no loop flag.
			animTileMap_WhiteRectangle = new AnimatingTileMap(GetPhantomTileMap(tileMap), 0, 1, 8);

			ae_Transition = GetAeComposition("TRN_XX_Transition_AECompData");
			ae_Tally = GetAeComposition("TRN_XX_Tally_AECompData");
			ae_BigWin_Intro = GetAeComposition("CEL_XX_BigWin_Intro_AECompData");
			ae_BigWin_Loop = GetAeComposition("CEL_XX_BigWin_Loop_AECompData");
			// Only the loop composition is set to repeat here; the intro and the other
			// compositions keep whatever looping GetAeComposition gives them.
			ae_BigWin_Loop.SetLoops(true);

			// Both fonts come from the "Fonts" document, not a game-named one as in the Wrap
			// Around map.
			pFont_Tally = GetPhantomFont("Fonts", "TallyFont_");
			pFont_TransitionMessage = GetPhantomFont("Fonts", "TransMessageFont_");

			// Two separate anticipation systems, one for a whole reel and one for a single symbol,
			// plus the coin burst.
			pParticle_AnticipationReel = GetParticleSystem("AnticipationReel");
			pParticle_AnticipationSymbol = GetParticleSystem("AnticipationSymbol");
			pParticle_CoinBurst = GetParticleSystem("CoinBurst");

			// Index order does not follow the sound name numbers; code indexing by win line relies
			// on this order, which is the one every money burst map uses.
			pSample_BonusWinLine[0] = GetPhantomSample("JW2_BONUS_WINLINE_5", true);
			pSample_BonusWinLine[1] = GetPhantomSample("JW2_BONUS_WINLINE_7", true);
			pSample_BonusWinLine[2] = GetPhantomSample("JW2_BONUS_WINLINE_8", true);
			pSample_BonusWinLine[3] = GetPhantomSample("JW2_BONUS_WINLINE_6", true);
			pSample_BonusWinLine[4] = GetPhantomSample("JW2_BONUS_WINLINE_9", true);
			pSample_BonusWinLine[5] = GetPhantomSample("JW2_BONUS_WINLINE_11", true);
			pSample_BonusWinLine[6] = GetPhantomSample("JW2_BONUS_WINLINE_12", true);
			pSample_BonusWinLine[7] = GetPhantomSample("JW2_BONUS_WINLINE_10", true);
			pSample_BonusWinLine[8] = GetPhantomSample("JW2_BONUS_WINLINE_13", true);
			pSample_BonusWinLine[9] = GetPhantomSample("JW2_BONUS_WINLINE_15", true);
			pSample_BonusWinLine[10] = GetPhantomSample("JW2_BONUS_WINLINE_16", true);
			pSample_BonusWinLine[11] = GetPhantomSample("JW2_BONUS_WINLINE_14", true);
			// Each block of four takes the names n, n+2, n+3, n+1. This block gives 1, 3, 4, 2,
			// matching the 5 7 8 6, 9 11 12 10 and 13 15 16 14 blocks above, so index 12 plays the
			// lowest-numbered sound.
			pSample_BonusWinLine[12] = GetPhantomSample("JW2_BONUS_WINLINE_1", true);
			pSample_BonusWinLine[13] = GetPhantomSample("JW2_BONUS_WINLINE_3", true);
			pSample_BonusWinLine[14] = GetPhantomSample("JW2_BONUS_WINLINE_4", true);
			pSample_BonusWinLine[15] = GetPhantomSample("JW2_BONUS_WINLINE_2", true);

			// Every sample in these maps is requested with the same true flag as the win-line
			// sounds.
			pSample_BigWin = GetPhantomSample("BIG_WIN", true);
			pSample_ReelStop = GetPhantomSample("REELSTOP_GRP_REELS", true);
			// The four help sounds pair with the help screen's open, next, previous and return
			// actions by field name.
			pSample_help = GetPhantomSample("HELP_PAY_IN", true);
			pSample_helpNext = GetPhantomSample("FORWARD", true);
			pSample_helpPrevious = GetPhantomSample("BACK", true);
			pSample_helpReturnToGame = GetPhantomSample("HELP_PAY_OUT", true);
			pSample_MoneyBurstTransCloseV4 = GetPhantomSample("MONEYBURST_TRANS_CLOSE_v4", true);
			pSample_MoneyBurstTransitionOpen = GetPhantomSample("MONEYBURST_TRANSITION_OPEN", true);
			// One launch sound and three explosion sounds are kept as separate fields rather than
			// an array.
			pSample_RocketLaunch = GetPhantomSample("ROCKET_LAUNCH", true);
			pSample_Explosion1 = GetPhantomSample("EXPLOSION_1", true);
			pSample_Explosion2 = GetPhantomSample("EXPLOSION_2", true);
			pSample_Explosion3 = GetPhantomSample("EXPLOSION_3", true);
		}
	}
}
