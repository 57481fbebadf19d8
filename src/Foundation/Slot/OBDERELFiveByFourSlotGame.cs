/*
 * Abstract base for five-reel, four-row slot games. It loads shared dashboard art, fonts, sounds
 * and particle effects from one asset bundle, then runs betting buttons, paylines, win
 * celebrations and the credit count-up on top of FiveReelSlotGame. The Init* overrides build
 * assets in dependency order: bundle textures and samples first, then textures and tile maps,
 * fonts, texts, sprites and buttons, and finally the highlighter and payline renderer. At runtime
 * FireAction routes player actions by game state, and SetSlotToPayout picks a big-win,
 * five-of-a-kind or plain count-up path. PlayPayingOutSound sets the bang-up length that the
 * paying-out updates use to meter credits into the meters, and Draw renders the layers back to
 * front.
 */
namespace RENNOTIA.Foundation.Slot
{

	/// <summary>
	/// Abstract, so only a derived game class is ever instantiated; most members are protected so a
	/// derived game can reach the assets and state built here.
	/// </summary>
	public abstract class OBDERELFiveByFourSlotGame : FiveReelSlotGame
	{
		/// <summary>
		/// Static display switches shared by every instance. Dispose resets all four to their
		/// defaults, so settings made by one game do not carry into the next. With
		/// drawSlotInPaycharts false, Draw skips the reel layers while paycharts are open. The
		/// sub-region fields confine paychart drawing and paychart hit tests to
		/// helpScreenSubRegion.
		/// </summary>
		public static bool drawSlotInPaycharts = true;
		public static bool useHelpScreenSubRegion = false;
		public static PhantomRect helpScreenSubRegion = new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);
		public static bool denomFixedAtOneCent = false;
		/// <summary>
		/// The five-reel count is also written as a literal 5 in several loops (SetAllReelsToSpin,
		/// both symbol render passes, the scatter grids in RenderPaylineLayer), so changing this
		/// constant alone does not change those loops.
		/// </summary>
		protected const int GAME_REEL_COUNT = 5;
		protected const int GAME_ROW_COUNT = 4;

		/// <summary>
		/// When false, SetAllReelsToSpin starts no spin music.
		/// </summary>
		public bool storyboardOn = true;

		protected PhantomTexture slotCaseDrawable;
		protected UnityEngine.Texture2D obderelAtlasTexture;
		protected UnityEngine.Texture2D obderel5x4AtlasTexture;

		protected UnityEngine.Texture2D fontWinMeterFontS;
		protected UnityEngine.Texture2D fontWinMeterFontM;
		protected UnityEngine.Texture2D fontWinMeterFontL;
        
		protected UnityEngine.Texture2D fontWinMeterDynamicFontS;
		protected UnityEngine.Texture2D fontWinMeterDynamicFontM;
		protected UnityEngine.Texture2D fontWinMeterDynamicFontL;
        
		protected UnityEngine.Texture2D texture2dCanvas_CreditsBetFont;
		protected UnityEngine.Texture2D texture2dCanvas_BetPerLineFont;

		protected PhantomTileMap m_pWinAnimationTilemap;
		protected UnityEngine.Texture2D gfx5x4WinAnimationTilemap;

		protected UnityEngine.Texture2D gfx5x4AnimBigWin0;
		protected UnityEngine.Texture2D gfx5x4AnimBigWin1;
		protected UnityEngine.Texture2D gfx5x4AnimSuperBigWin0;
		protected UnityEngine.Texture2D gfx5x4AnimSuperBigWin1;
		protected UnityEngine.Texture2D gfx5x4AnimSuperBigWin2;
		protected UnityEngine.Texture2D gfx5x4AnimSuperBigWin3;
		protected UnityEngine.Texture2D gfx5x4AnimMegaWin0;
		protected UnityEngine.Texture2D gfx5x4AnimMegaWin1;
		protected UnityEngine.Texture2D gfx5x4AnimMegaWin2;
		protected UnityEngine.Texture2D gfx5x4AnimMegaWin3;
		protected UnityEngine.Texture2D gfx5x4AnimMegaWin4;

		/// <summary>
		/// Active celebration tier: -1 for none (set in InitPreAssetVariables), 0 big, 1 super, 2
		/// mega. It indexes m_pBigWinSprite, pCoinSpray and BigWinTextAnchorPoints, so it must stay
		/// within 0..2 whenever bShowingBigWin is set.
		/// </summary>
		protected int iBigWinType;

		protected PhantomSprite m_pReelAnticipationSprite;

		public PhantomParticleSystem playButtonParticleSystem;
		public PhantomSprite playButtonParticleSprite;

		/// <summary>
		/// One sprite and one tile map per big-win tier, with the index matching iBigWinType.
		/// </summary>
		protected PhantomSprite[] m_pBigWinSprite = new PhantomSprite[3];
		protected PhantomTileMap[] m_pBigWinTilemap = new PhantomTileMap[3];

		/// <summary>
		/// When false, RenderGameOverlay draws no big-win amount and skips the delayed payout-music
		/// fade-in that lives inside the same block.
		/// </summary>
		protected bool m_bShowBigWinText = true;

		protected PhantomParticleSystem miniCoinSprayParticle;
		protected PhantomSprite miniCoinSpraySprite;

		protected PhantomTexture paychartBackgroundTexture;

		protected UnityEngine.Texture2D gfxPaychartBackground;
		protected UnityEngine.Texture2D obderelPaylineTexture;
		protected UnityEngine.Texture2D obderelInnerPayboxTexture;
		protected UnityEngine.Texture2D obderelOuterPayboxTexture;
		protected UnityEngine.Texture2D obderelPaylineSurroundTexture;
		protected UnityEngine.Texture2D obderelPaylineAnimation1Texture;
		protected UnityEngine.Texture2D obderelPaylineAnimation2Texture;
		protected UnityEngine.Texture2D largeOneCentTexture;

		protected PhantomTexture largeOneCent;

		/// <summary>
		/// Both the number of Line_Increment samples loaded in InitAssetBundles and the length of
		/// lineIncrementSamples.
		/// </summary>
		protected const int NUM_OF_LINE_INCREMENTS = 50;

		protected UnityEngine.Texture2D FiveOfAKind_NumbersTexture2D;
		protected UnityEngine.Texture2D fiveOfAKindSingularTexture;
		protected UnityEngine.Texture2D fiveOfAKindPluralTexture;
		protected PhantomSample fiveOfAKindSample;
    
		protected PhantomTexture obderelPayline;
		protected PhantomTexture obderelInnerPaybox;
		protected PhantomTexture obderelOuterPaybox;
		protected PhantomTexture obderelPaylineSurround;
        
		protected PhantomTileMap obderelPaylineAnimationTileMap;
        
		protected PhantomFont obderelDashboardCreditsFont;
		protected PhantomFont winMeterLargeFont;
		protected PhantomFont winMeterMediumFont;
		protected PhantomFont winMeterSmallFont;

		protected PhantomFont obderelLinesPlayedFont;
		protected PhantomText obderelLinesPlayedText;
		protected UnityEngine.Texture2D winMeterLargeTexture;

		protected PhantomFont obderelCreditsPerLineFont;
		protected PhantomText obderelCreditsPerLineText;
        
		protected UnityEngine.Texture2D obderelMessageCenterFontTexture;
		protected UnityEngine.Texture2D obderelMessageStrokeFontTexture;
		protected PhantomFont obderelMessageStrokeFont;
		protected PhantomFont obderelMessageCenterFont;
		protected PhantomText obderelMessageCenterText;
		protected PhantomText obderelMessageStrokeText;

		protected PhantomButton collectButton;
		protected PhantomButton linesPlayedMinusButton;
		protected PhantomButton linesPlayedPlusButton;
		protected PhantomButton creditsPerLineMinusButton;
		protected PhantomButton creditsPerLinePlusButton;
        
		protected PhantomButton obderelMaxBetButton;
		protected PhantomButton obderelRepeatBetButton;
		protected PhantomButton obderelPlayButton;
		protected PhantomButton winAreaCreditsOrCashToggleButton;
        
		protected OBDERELBigDashboardButton menuButton;
		protected OBDERELBigDashboardButton changeDenomButton;

		protected OBDERELSmallDashboardButton decreaseBetButton;
		protected OBDERELSmallDashboardButton increaseBetButton;

		/// <summary>
		/// Gates the HandleInput updates for the denomination button and the two bet step buttons.
		/// </summary>
		public static bool CONFIG_NeedToDisplayMenuButtons = true;

		protected PhantomSample mousePressSample;
		protected PhantomSample mouseReleaseSample;
		protected PhantomSample mouseOverSample;
		protected PhantomSample reelStopSample;
		protected PhantomSample zBellSample;

		protected UnityEngine.Texture2D anticipationTexture;
		protected PhantomTileMap anticipationTileMap;
		protected AnimatingTileMap anticipationAnimatingTileMap;

		protected bool bDoingAnticipation = false;
		/// <summary>
		/// One sample per reel that can anticipate. DoReelAnticipation indexes it with reel - 1, so
		/// only reels 1 through 4 are valid arguments.
		/// </summary>
		protected PhantomSample[] anticipationSound = new PhantomSample[4];
		protected int anticipationReel = 0;

		protected PhantomText creditsText;
		protected PhantomText betText;
		protected PhantomText winText;
		protected PhantomText freeSpinsRemainingText;
        
		/// <summary>
		/// Frame counter and timer for the win-meter animation in RenderCreditAndBetInformation.
		/// Frames 0..12 advance at most once every 77 ms, and bWinAnimFirstLoop fades the first
		/// pass in.
		/// </summary>
		protected int currentWinAnimFrame = 0;
		protected float lastWinAnimUpdateTime = 0.0f;
		protected bool bShowingWinAnimation = false;
		protected bool bWinAnimFirstLoop = false;

		protected PhantomSample spinMusic;

		/// <summary>
		/// Plays the bang-up loop and its stinger during the credit count-up. PlayPayingOutSound
		/// starts it, UpdateSlot ticks it, StopCreditCounterLoop stops it, and RenderGameOverlay
		/// fades it in after a big win.
		/// </summary>
		protected OBDERELSlotCounterLoop payoutMusic;

		/// <summary>
		/// Filled by InitCoords and read by InitButtons for the cash/credits toggle button, so
		/// InitCoords must have run before InitButtons.
		/// </summary>
		protected PhantomRect winAreaCashCreditsToggleRect;
        
		protected UnityEngine.Texture2D paychartButtonPanelTexture;

		/// <summary>
		/// Paychart layout in screen fractions (x, y, w, h). The MO draw rects are where hover art
		/// is drawn, the MO rects are the mouse hit areas, and the UV rects cut each piece out of
		/// the HelpInterface texture.
		/// </summary>
		protected PhantomRect paychartDrawRect = new PhantomRect(0.1f, 0.0f, 0.8f, 0.7111111f);
		protected PhantomRect paychartBackgroundDrawRect = PhantomUtil.CreateRectFromCenterCoord(0.50078124f, 0.37916666f, 0.8f, 0.6666667f);

		protected PhantomRect paychartButtonPanelDrawRect = new PhantomRect(0.33671874f, 0.6513889f, 0.32734376f, 0.059722222f);
		protected PhantomRect paychartPrevButtonMODrawRect = new PhantomRect(0.34609374f, 0.6611111f, 0.0375f, 0.030555556f);
		protected PhantomRect paychartPrevButtonMORect = new PhantomRect(0.3078125f, 0.6333333f, 0.075f, 0.06111111f);
		protected PhantomRect paychartPrevButtonDisabledDrawRect = new PhantomRect(0.3453125f, 0.7638889f, 0.0375f, 0.030555556f);

		protected PhantomRect paychartReturnButtonMODrawRect = new PhantomRect(0.44296876f, 0.6597222f, 0.11484375f, 0.034722224f);
		protected PhantomRect paychartReturnButtonMORect = new PhantomRect(0.4421875f, 0.62916666f, 0.11484375f, 0.06666667f);
		protected PhantomRect paychartReturnButtonDisabledDrawRect = new PhantomRect(0.4421875f, 0.7625f, 0.11484375f, 0.033333335f);

		protected PhantomRect paychartNextButtonMODrawRect = new PhantomRect(0.6171875f, 0.6611111f, 0.0375f, 0.030555556f);
		protected PhantomRect paychartNextButtonMORect = new PhantomRect(0.61640626f, 0.6333333f, 0.075f, 0.06111111f);
		protected PhantomRect paychartNextButtonDisabledDrawRect = new PhantomRect(0.61640626f, 0.7638889f, 0.0375f, 0.030555556f);

		protected PhantomRect paychartButtonPanelUVRect = new PhantomRect(0.0f, 0.0078125f, 0.8183594f, 0.34375f);
		protected PhantomRect paychartPrevButtonMOUVRect = new PhantomRect(0.9042969f, 0.0078125f, 0.09375f, 0.171875f);
		protected PhantomRect paychartPrevButtonDisabledUVRect = new PhantomRect(0.9042969f, 0.3828125f, 0.09375f, 0.171875f);
		protected PhantomRect paychartReturnButtonMOUVRect = new PhantomRect(0.00390625f, 0.375f, 0.28710938f, 0.1953125f);
		protected PhantomRect paychartReturnButtonDisabledUVRect = new PhantomRect(0.296875f, 0.375f, 0.28710938f, 0.1953125f);
		protected PhantomRect paychartNextButtonMOUVRect = new PhantomRect(0.9042969f, 0.1953125f, 0.09375f, 0.171875f);
		protected PhantomRect paychartNextButtonDisabledUVRect = new PhantomRect(0.9042969f, 0.5703125f, 0.09375f, 0.171875f);

		protected PhantomTexture paychartPanel;
		protected PhantomTexture paychartPrevButton;
		protected PhantomTexture paychartReturnButton;
		protected PhantomTexture paychartNextButton;
        
		protected UnityEngine.Texture2D bigWinTexture;
		protected PhantomTexture bigWinDrawable;
		protected PhantomText bigWinText;
		protected bool bShowingBigWin;
		protected PhantomSample bigWinSound;
		protected PhantomSample m_pSampleSuperBigWin;
		protected PhantomSample m_pSampleMegaBigWin;

		/// <summary>
		/// Time the big-win celebration began. RenderGameOverlay waits a tier-specific delay from
		/// this time before fading payout music in, and bigWinSoundDone makes that fade happen
		/// once.
		/// </summary>
		protected float bigWinTimer;
		protected bool bigWinSoundDone;

		protected PhantomSample m_pSampleMaxBet;

		protected PhantomParticleSystem[] pCoinSprayParticleSystem = new PhantomParticleSystem[3];

		protected PhantomSprite[] pCoinSpray = new PhantomSprite[3];

		/// <summary>
		/// Extra amount that UpdateGame adds to the free-spin win shown on the dashboard.
		/// SetFreeSpinWinOffset sets it, and ClearFreeSpinWinOffset clears it when free spins end.
		/// </summary>
		protected bool bHasFreeSpinWinOffset = false;
		protected long iFreeSpinWinOffset = 0;

		protected UnityEngine.Texture2D winAnimPrefabTexture;

		protected PhantomRect winAnimDrawRect = new PhantomRect(0.64023435f, 0.7097222f, 0.140625f, 0.14027777f);

		protected PhantomRect[] winAnimUVRects = new PhantomRect[]
		{
			new PhantomRect(0.46435547f, 0.69628906f, 0.17578125f, 0.09863281f),
			new PhantomRect(0.6411133f, 0.69628906f, 0.17578125f, 0.09863281f),
			new PhantomRect(0.8178711f, 0.69628906f, 0.17578125f, 0.09863281f),
			new PhantomRect(0.110839844f, 0.796875f, 0.17578125f, 0.09863281f),
			new PhantomRect(0.28759766f, 0.796875f, 0.17578125f, 0.09863281f),
			new PhantomRect(0.46435547f, 0.796875f, 0.17578125f, 0.09863281f),
			new PhantomRect(0.6411133f, 0.796875f, 0.17578125f, 0.09863281f),
			new PhantomRect(0.8178711f, 0.796875f, 0.17578125f, 0.09863281f),
			new PhantomRect(0.110839844f, 0.89746094f, 0.17578125f, 0.09863281f),
			new PhantomRect(0.28759766f, 0.89746094f, 0.17578125f, 0.09863281f),
			new PhantomRect(0.46435547f, 0.89746094f, 0.17578125f, 0.09863281f),
			new PhantomRect(0.6411133f, 0.89746094f, 0.17578125f, 0.09863281f),
			new PhantomRect(0.8178711f, 0.89746094f, 0.17578125f, 0.09863281f)
		};

		protected PhantomRect bigWinDrawRect = new PhantomRect(0.228125f, 0.018055556f, 0.5445312f, 0.19861111f);

		/// <summary>
		/// Anchor for the big-win amount text per tier, indexed by iBigWinType.
		/// </summary>
		protected PhantomPoint[] BigWinTextAnchorPoints = new PhantomPoint[]
		{
			new PhantomPoint(0.5f, 0.11805555f),
			new PhantomPoint(0.5f, 0.18888889f),
			new PhantomPoint(0.5f, 0.13333334f)
		};

		protected PhantomPoint fiveOfAKindAnimCoord = new PhantomPoint(0.5f, 0.33333334f);

		/// <summary>
		/// Index 0 is the singular banner used for one five-of-a-kind line. Index 1 is the plural
		/// banner, shown together with a count number for 2 to 10 lines.
		/// </summary>
		protected PhantomSprite[] fiveOfAKindSprite = new PhantomSprite[2];
		protected PhantomTileMap[] fiveOfAKindTileMap = new PhantomTileMap[2];

		protected PhantomSample m_pDenomSound;
		protected PhantomSample m_pMenuButtonSound;
		protected PhantomSample m_pMenuExitButtonSound;
		protected PhantomSample m_pMenuNextButtonSound;
		protected PhantomSample m_pMenuPreviousButtonSound;
		protected PhantomSample m_pLineBetSound;
		protected PhantomSample m_pBetPerLineSound;

		/// <summary>
		/// lineSamples[k] holds the sample named line01..line30 for k + 1. The bet handlers map a
		/// payline count into 0..29 with % 30.
		/// </summary>
		protected PhantomSample[] lineSamples = new PhantomSample[30];
		protected const int NUM_OF_REEL_SPIN_SAMPLES = 9;
		protected PhantomSample[] reelSpinSamples = new PhantomSample[NUM_OF_REEL_SPIN_SAMPLES];
		/// <summary>
		/// Both arrays are indexed by bangInt - 1 in PlayPayingOutSound. stingerSamples 0..2 are
		/// created but get no sound loaded, and stingers are passed only when bangInt is above 3,
		/// so those three entries are never handed to the payout loop.
		/// </summary>
		protected PhantomSample[] bangSamples = new PhantomSample[19];
		protected PhantomSample[] stingerSamples = new PhantomSample[19];
		/// <summary>
		/// Indexed by GetBetPerLineRestrictedIndex in the bet-per-line handlers, so that index must
		/// stay within 0..4.
		/// </summary>
		protected PhantomSample[] linemechSamples = new PhantomSample[5];
		protected PhantomSample[] lineIncrementSamples = new PhantomSample[NUM_OF_LINE_INCREMENTS];

		protected PhantomTileMap m_pFiveKindNumberTilemap;
		protected PhantomSprite m_pFiveKindNumberSprite;
		protected float m_fFreeSpinsMusicFadeInTimer;
		protected bool m_bShouldDoFreeSpinMusicFadeIn;

		/// <summary>
		/// Number of five-symbol STANDARD lines in the current payout, counted in SetSlotToPayout.
		/// StartFiveOfAKindAnim picks its banner and number tiles from this count.
		/// </summary>
		protected int iFiveKindCount = 0;
		/// <summary>
		/// Inputs to the linear credit count-up, captured by PlayPayingOutSound: the start time,
		/// the meter value when counting began, and the full win to add.
		/// </summary>
		protected float m_fCreditCounterStartTime = 0f;
		protected long m_iCreditCounterStartValue = 0;
		protected long m_iCreditCounterWinValue = 0;

		/// <summary>
		/// Chooses which of the three spin buttons SetCaseButtonsEnabled shows: 0 max bet, 1 play,
		/// 2 repeat bet. Bet changes set 1, DoMaxBet and DoPlayRepeatBet set 2, and
		/// InitPreAssetVariables sets 0.
		/// </summary>
		protected int m_iMaxRepeatPlayState;

		protected SlotMachineDenominations[] denomValues = new SlotMachineDenominations[]
		{
			SlotMachineDenominations.PENNY,
			SlotMachineDenominations.TWO_CENTS,
			SlotMachineDenominations.PENNY,
			SlotMachineDenominations.NICKEL,
			SlotMachineDenominations.DIME,
			SlotMachineDenominations.PENNY,
			SlotMachineDenominations.PENNY,
			SlotMachineDenominations.QUARTER,
			SlotMachineDenominations.PENNY,
			SlotMachineDenominations.DOLLAR,
			SlotMachineDenominations.PENNY,
			SlotMachineDenominations.FIVE_DOLLARS,
			SlotMachineDenominations.TEN_DOLLARS,
			SlotMachineDenominations.TWENTY_FIVE_DOLLARS,
			SlotMachineDenominations.FIFTY_DOLLARS,
			SlotMachineDenominations.ONE_HUNDRED_DOLLARS,
			SlotMachineDenominations.PENNY
		};

		/// <summary>
		/// Asset bundle that every texture, sample and particle definition in this class comes
		/// from; looked up by name in InitAssetBundles.
		/// </summary>
		private PhantomAssetBundle bundle;

		/// <summary>
		/// Pushes each free-spin mode change on to the payline highlighter. Before
		/// InitAllOtherAssets creates the highlighter, the property is null and only the base value
		/// changes.
		/// </summary>
		protected override bool IsDoingFreeSpins
		{
			get
			{
				return base.IsDoingFreeSpins;
			}
			set
			{
				base.IsDoingFreeSpins = value;
				if (highlighter != null)
				{
					highlighter.FreeSpinsMode = value;
				}
			}
		}


		private OBDERELPaylineHighlighter m_highlighter;

		/// <summary>
		/// A replacement highlighter inherits the old one's FreeSpinsMode, so swapping it during
		/// free spins keeps the mode. The first assignment, made while m_highlighter is still null,
		/// copies nothing.
		/// </summary>
		protected OBDERELPaylineHighlighter highlighter
		{
			get
			{
				return m_highlighter;
			}
			set
			{
				if (null != value && null != m_highlighter)
				{
					value.FreeSpinsMode = m_highlighter.FreeSpinsMode;
				}
				m_highlighter = value;
			}
		}

		protected OBDERELFiveByFourSlotGame() : base()
		{

		}

		/// <summary>
		/// Sets the payline cycle time to 2000 ms. InitPreAssetVariables sets it to 1000 ms, so
		/// whichever of the two runs later decides how long UpdatePaylineLayer shows each winning
		/// line.
		/// </summary>
		public override void Awake()
		{
			base.Awake();
			m_fPaylineCycleRate = 2000.0f;
		}

		/// <summary>
		/// Seeds the win-animation timer so the first frame check in RenderCreditAndBetInformation
		/// measures from start-up. Also clears any free-spin display offset left from before.
		/// </summary>
		public override void Start()
		{
			base.Start();

			lastWinAnimUpdateTime = PhantomUtil.PhantomGetTimeMS();

			bHasFreeSpinWinOffset = false;
			iFreeSpinWinOffset = 0;
		}

		/// <summary>
		/// Restores the static switches after the base teardown. Static fields outlive the
		/// instance, so without this reset one game's paychart and help-screen settings would apply
		/// to the next.
		/// </summary>
		protected override void Dispose()
		{
			base.Dispose();
			drawSlotInPaycharts = true;
			useHelpScreenSubRegion = false;
			helpScreenSubRegion = new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);
			denomFixedAtOneCent = false;
		}

		/// <summary>
		/// Loads every texture, sample and particle definition this class uses from the
		/// OBDERELFiveByFourSlotGame.unity3d bundle. It must run before the other Init* overrides,
		/// which build drawables, tile maps, fonts and sprites from these fields. The dictionary
		/// indexer throws KeyNotFoundException when that bundle name is absent.
		/// </summary>
		public override void InitAssetBundles(System.Collections.Generic.Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			bundle = pLoadedBundles["OBDERELFiveByFourSlotGame.unity3d"];

			// The samples are constructed before LoadSound fills them below. InitButtons later
			// hands these same instances to every button through SetEventSounds.
			bigWinSound = new PhantomSample();
			fiveOfAKindSample = new PhantomSample();
			m_pDenomSound = new PhantomSample();
			m_pMenuButtonSound = new PhantomSample();
			m_pMenuExitButtonSound = new PhantomSample();
			m_pMenuNextButtonSound = new PhantomSample();
			m_pMenuPreviousButtonSound = new PhantomSample();
			m_pSampleMaxBet = new PhantomSample();
			m_pSampleMegaBigWin = new PhantomSample();
			m_pSampleSuperBigWin = new PhantomSample();
			mouseOverSample = new PhantomSample();
			mousePressSample = new PhantomSample();
			mouseReleaseSample = new PhantomSample();
			reelStopSample = new PhantomSample();
			zBellSample = new PhantomSample();
			spinMusic = new PhantomSample();

			obderelAtlasTexture = bundle.GetTexture("OBDERELBaseAtlas");
			obderel5x4AtlasTexture = bundle.GetTexture("OBDEREL_5x4_DashAssets");
			gfxPaychartBackground = bundle.GetTexture("HelpBackGround");
			obderelPaylineTexture = bundle.GetTexture("PaylineColors_100");
			obderelInnerPayboxTexture = bundle.GetTexture("OBDERELOverlayInner");
			obderelOuterPayboxTexture = bundle.GetTexture("OBDERELOverlayOuter");
			obderelPaylineSurroundTexture = bundle.GetTexture("OBDERELPaylineSurround");
			obderelPaylineAnimation1Texture = bundle.GetTexture("PayboxAnim.000");
			obderelPaylineAnimation2Texture = bundle.GetTexture("PayboxAnim.001");
			winMeterLargeTexture = bundle.GetTexture("WinMeterLarge");

			fontWinMeterFontS = bundle.GetTexture("Canvas_WinMeterSmall");
			fontWinMeterFontM = bundle.GetTexture("Canvas_WinMeterMedium");
			fontWinMeterFontL = bundle.GetTexture("Canvas_WinMeterLarge");

			obderelMessageCenterFontTexture = bundle.GetTexture("Message_Font_White");
			obderelMessageStrokeFontTexture = bundle.GetTexture("Message_Font_Stroke");

			fontWinMeterDynamicFontS = bundle.GetTexture("GI_BASE_FONT_DynamicCredits_QuarterSize");
			fontWinMeterDynamicFontM = bundle.GetTexture("GI_BASE_FONT_DynamicCredits_HalfSize");
			fontWinMeterDynamicFontL = bundle.GetTexture("GI_BASE_FONT_DynamicCredits");

			texture2dCanvas_CreditsBetFont = bundle.GetTexture("Canvas_CreditsBetFont");
			texture2dCanvas_BetPerLineFont = bundle.GetTexture("Canvas_BetPerLineFont");
            
			gfx5x4WinAnimationTilemap = bundle.GetTexture("WinMeterBigWinAnim");

			gfx5x4AnimBigWin0 = bundle.GetTexture("BigWin.000");
			gfx5x4AnimBigWin1 = bundle.GetTexture("BigWin.001");
			gfx5x4AnimSuperBigWin0 = bundle.GetTexture("SuperBigWin");
			gfx5x4AnimMegaWin0 = bundle.GetTexture("MegaBigWin");

			FiveOfAKind_NumbersTexture2D = bundle.GetTexture("5ofAKind_Numbers");
			fiveOfAKindSingularTexture = bundle.GetTexture("5OfAKind_Singular");
			fiveOfAKindPluralTexture = bundle.GetTexture("5OfAKind_Plural");
			anticipationTexture = bundle.GetTexture("ReelAnticipation");
			paychartButtonPanelTexture = bundle.GetTexture("HelpInterface");
			largeOneCentTexture = bundle.GetTexture("GI_Base_Denoms_Large");

			bigWinSound.LoadSound(bundle, "BigWin2");
			fiveOfAKindSample.LoadSound(bundle, "SymbolTransition");
			m_pDenomSound.LoadSound(bundle, "denom");
			m_pMenuButtonSound.LoadSound(bundle, "help");
			m_pMenuExitButtonSound.LoadSound(bundle, "helpexit");
			m_pMenuNextButtonSound.LoadSound(bundle, "helpforward");
			m_pMenuPreviousButtonSound.LoadSound(bundle, "helpback");
			m_pSampleMaxBet.LoadSound(bundle, "maxbet");
			m_pSampleMegaBigWin.LoadSound(bundle, "MEGA_BIG_WIN");
			m_pSampleSuperBigWin.LoadSound(bundle, "GPlusMechSuperBigWin");
			mouseOverSample.LoadSound(bundle, "MouseOver");
			mousePressSample.LoadSound(bundle, "SlotButtonPress");
			mouseReleaseSample.LoadSound(bundle, "SlotButtonRelease");
			reelStopSample.LoadSound(bundle, "reelstop");
			zBellSample.LoadSound(bundle, "ZBELL_03a2");

			int i;

			// Loads Anticipation1..Anticipation4, one per reel that can anticipate.
			for (i = 0; i < 4; i++)
			{
				anticipationSound[i] = new PhantomSample();
				anticipationSound[i].LoadSound(bundle, "Anticipation" + (i + 1));
			}

			// sound effects that change with number of lines played
			for (i = 0; i < 30; i++)
			{
				lineSamples[i] = new PhantomSample();

			}
			// Names below ten are zero-padded: i = 0 loads line01 and i = 8 loads line09. The next
			// loop continues with i = 9 loading line10, up to i = 29 loading line30.
			for (i = 0; i < 9; i++)
			{
				lineSamples[i].LoadSound(bundle, "line0" + (i + 1));
			}
			for (i = 9; i < 30; i++)
			{
				lineSamples[i].LoadSound(bundle, "line" + (i + 1));
			}
			// Loads reelspin1..reelspin9. SetAllReelsToSpin picks one of these at random as the
			// spin music.
			for (i = 0; i < 9; i++)
			{
				reelSpinSamples[i] = new PhantomSample();
				reelSpinSamples[i].LoadSound(bundle, "reelspin" + (i + 1), 1);
			}
			// Every tier gets a bang1..bang19 sample. Stingers load only from stinger4 upward (i >
			// 2), which matches PlayPayingOutSound passing a stinger only when bangInt is above 3.
			for (i = 0; i < 19; i++)
			{
				bangSamples[i] = new PhantomSample();
				bangSamples[i].LoadSound(bundle, "bang" + (i + 1));

				stingerSamples[i] = new PhantomSample();
				if (i > 2)
				{
					stingerSamples[i].LoadSound(bundle, "stinger" + (i + 1));
				}
			}

			for (i = 0; i < 5; i++)
			{
				linemechSamples[i] = new PhantomSample();
				linemechSamples[i].LoadSound(bundle, "linemech" + (i + 1));
			}

			for (i = 0; i < NUM_OF_LINE_INCREMENTS; ++i)
			{
				lineIncrementSamples[i] = new PhantomSample();
				lineIncrementSamples[i].LoadSound(bundle, "Line_Increment" + (i + 1));
			}

			// Three coin-spray systems, one per big-win tier, indexed like iBigWinType.
			pCoinSprayParticleSystem[0] = new PhantomParticleSystem(bundle.GetParticleSystemDef("CoinSpray"));
			pCoinSprayParticleSystem[1] = new PhantomParticleSystem(bundle.GetParticleSystemDef("CoinsAndDiamonds"));
			pCoinSprayParticleSystem[2] = new PhantomParticleSystem(bundle.GetParticleSystemDef("CoinsAndAllGems"));

			playButtonParticleSystem = new PhantomParticleSystem(bundle.GetParticleSystemDef("PlayButton"));

			miniCoinSprayParticle = new PhantomParticleSystem(bundle.GetParticleSystemDef("SmallCoinSpray"));

		}

		/// <summary>
		/// Wraps the loaded textures as drawables sized in screen fractions. All four paychart
		/// pieces cut from the one HelpInterface texture, using the UV rects declared above and
		/// sized by their MO draw rects.
		/// </summary>
		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();

			largeOneCent = new PhantomTexture(largeOneCentTexture, 0.1f, 0.17777778f);

			paychartPanel = new PhantomTexture(paychartButtonPanelTexture, paychartButtonPanelDrawRect.w, paychartButtonPanelDrawRect.h, paychartButtonPanelUVRect);
			paychartPrevButton = new PhantomTexture(paychartButtonPanelTexture, paychartPrevButtonMODrawRect.w, paychartPrevButtonMODrawRect.h, paychartPrevButtonMOUVRect);
			paychartReturnButton = new PhantomTexture(paychartButtonPanelTexture, paychartReturnButtonMODrawRect.w, paychartReturnButtonMODrawRect.h, paychartReturnButtonMOUVRect);
			paychartNextButton = new PhantomTexture(paychartButtonPanelTexture, paychartNextButtonMODrawRect.w, paychartNextButtonMODrawRect.h, paychartNextButtonMOUVRect);

			paychartBackgroundTexture = new PhantomTexture(gfxPaychartBackground, 0.8f, 0.6666667f);

			obderelInnerPaybox = new PhantomTexture(obderelInnerPayboxTexture, 0.1109375f, 0.16111112f);
			obderelOuterPaybox = new PhantomTexture(obderelOuterPayboxTexture, 0.1109375f, 0.16111112f);
			obderelPayline = new PhantomTexture(obderelPaylineTexture);
			obderelPaylineSurround = new PhantomTexture(obderelPaylineSurroundTexture, 0.0140625f, 0.025f);

		}


		/// <summary>
		/// Builds uniform-grid tile maps over the loaded sheets. InitAnimatingTileMaps and
		/// InitPhantomSprites depend on these, so this must run first. The paybox animation and the
		/// tier-0 big-win animation each append a second sheet with AddToUniformMap, so one tile
		/// map spans both textures.
		/// </summary>
		public override void InitPhantomTileMaps()
		{
			base.InitPhantomTileMaps();

			anticipationTileMap = PhantomTileMap.CreateUniformMap(anticipationTexture, 0.1546875f, 0.7625f, 128, 256, 8, 2, 0, 1024, 512);

			fiveOfAKindTileMap[0] = PhantomTileMap.CreateUniformMap(fiveOfAKindSingularTexture, 0.46875f, 0.1388889f, 510, 100, 2, 8, 1, 1024, 1024);
			fiveOfAKindTileMap[1] = PhantomTileMap.CreateUniformMap(fiveOfAKindPluralTexture, 0.46875f, 0.1388889f, 510, 100, 2, 8, 1, 1024, 1024);

			m_pFiveKindNumberTilemap = PhantomTileMap.CreateUniformMap(FiveOfAKind_NumbersTexture2D, 0.1f, 0.17777778f, 128, 128, 8, 8, 0, 1024, 1024);

			m_pWinAnimationTilemap = PhantomTileMap.CreateUniformMap(gfx5x4WinAnimationTilemap, 0.16015625f, 0.125f, 205, 90, 4, 9, 1, 1024, 1024);
			obderelPaylineAnimationTileMap = PhantomTileMap.CreateUniformMap(obderelPaylineAnimation1Texture, 0.1109375f, 0.16111112f, 128, 128, 8, 8, 0, 1024, 1024);
			PhantomTileMap.AddToUniformMap(obderelPaylineAnimationTileMap, obderelPaylineAnimation2Texture, 128, 128, 8, 4, 0, 1024, 512);

			m_pBigWinTilemap[0] = PhantomTileMap.CreateUniformMap(gfx5x4AnimBigWin0, 0.625f, 0.2777778f, 510, 126, 2, 8, 1, 1024, 1024);
			PhantomTileMap.AddToUniformMap(m_pBigWinTilemap[0], gfx5x4AnimBigWin1, 510, 126, 2, 7, 1, 1024, 1024);
			m_pBigWinTilemap[1] = PhantomTileMap.CreateUniformMap(gfx5x4AnimSuperBigWin0, 0.625f, 0.32777777f, 510, 236, 1, 1, 1, 512, 256);
			m_pBigWinTilemap[2] = PhantomTileMap.CreateUniformMap(gfx5x4AnimMegaWin0, 0.625f, 0.37222221f, 510, 168, 1, 1, 1, 512, 256);

		}

		/// <summary>
		/// Wraps the anticipation tile map in a looping animation. m_pReelAnticipationSprite plays
		/// it, and it needs anticipationTileMap from InitPhantomTileMaps.
		/// </summary>
		public override void InitAnimatingTileMaps()
		{
			base.InitAnimatingTileMaps();
			anticipationAnimatingTileMap = new AnimatingTileMap(anticipationTileMap, 0, 14, 16);
			anticipationAnimatingTileMap.SetLoopFlag(true, -1);
		}

		/// <summary>
		/// Builds glyph tables from rectangles within each font texture. For the HHSR canvas slot
		/// type, the bet-per-line and lines-played fonts come from the canvas font sheet and also
		/// define '.', ',' and '$'. For every other slot type they come from the base atlas and
		/// define the ten digits only.
		/// </summary>
		public override void InitPhantomFonts()
		{
			base.InitPhantomFonts();

			if (m_eSlotType == SlotTypes.OBDEREL_5X4_HHSR_CANVAS)
			{
				obderelCreditsPerLineFont = new PhantomFont(texture2dCanvas_BetPerLineFont, 512f, 32f);
				obderelCreditsPerLineFont.AddCharacter('0', new PhantomRect(0.0f, 0.0f, 0.048828125f, 1.0f));
				obderelCreditsPerLineFont.AddCharacter('1', new PhantomRect(0.048828125f, 0.0f, 0.02734375f, 1.0f));
				obderelCreditsPerLineFont.AddCharacter('2', new PhantomRect(0.09765625f, 0.0f, 0.04296875f, 1.0f));
				obderelCreditsPerLineFont.AddCharacter('3', new PhantomRect(0.14648438f, 0.0f, 0.04296875f, 1.0f));
				obderelCreditsPerLineFont.AddCharacter('4', new PhantomRect(0.1953125f, 0.0f, 0.044921875f, 1.0f));
				obderelCreditsPerLineFont.AddCharacter('5', new PhantomRect(0.24414062f, 0.0f, 0.041015625f, 1.0f));
				obderelCreditsPerLineFont.AddCharacter('6', new PhantomRect(0.29296875f, 0.0f, 0.04296875f, 1.0f));
				obderelCreditsPerLineFont.AddCharacter('7', new PhantomRect(0.34179688f, 0.0f, 0.041015625f, 1.0f));
				obderelCreditsPerLineFont.AddCharacter('8', new PhantomRect(0.390625f, 0.0f, 0.04296875f, 1.0f));
				obderelCreditsPerLineFont.AddCharacter('9', new PhantomRect(0.43945312f, 0.0f, 0.04296875f, 1.0f));
				obderelCreditsPerLineFont.AddCharacter('.', new PhantomRect(0.48828125f, 0.0f, 0.013671875f, 1.0f));
				obderelCreditsPerLineFont.AddCharacter(',', new PhantomRect(0.5371094f, 0.0f, 0.015625f, 1.0f));
				obderelCreditsPerLineFont.AddCharacter('$', new PhantomRect(0.5859375f, 0.0f, 0.017578125f, 1.0f));
				obderelCreditsPerLineFont.SetPixelPerScreenDimensions(1280f, 720f);

				obderelLinesPlayedFont = new PhantomFont(texture2dCanvas_BetPerLineFont, 512f, 32f);
				obderelLinesPlayedFont.SetPixelPerScreenDimensions(1280f, 720f);
				obderelLinesPlayedFont.AddCharacter('0', new PhantomRect(0.0f, 0.0f, 0.048828125f, 1.0f));
				obderelLinesPlayedFont.AddCharacter('1', new PhantomRect(0.048828125f, 0.0f, 0.02734375f, 1.0f));
				obderelLinesPlayedFont.AddCharacter('2', new PhantomRect(0.09765625f, 0.0f, 0.04296875f, 1.0f));
				obderelLinesPlayedFont.AddCharacter('3', new PhantomRect(0.14648438f, 0.0f, 0.04296875f, 1.0f));
				obderelLinesPlayedFont.AddCharacter('4', new PhantomRect(0.1953125f, 0.0f, 0.044921875f, 1.0f));
				obderelLinesPlayedFont.AddCharacter('5', new PhantomRect(0.24414062f, 0.0f, 0.041015625f, 1.0f));
				obderelLinesPlayedFont.AddCharacter('6', new PhantomRect(0.29296875f, 0.0f, 0.04296875f, 1.0f));
				obderelLinesPlayedFont.AddCharacter('7', new PhantomRect(0.34179688f, 0.0f, 0.041015625f, 1.0f));
				obderelLinesPlayedFont.AddCharacter('8', new PhantomRect(0.390625f, 0.0f, 0.04296875f, 1.0f));
				obderelLinesPlayedFont.AddCharacter('9', new PhantomRect(0.43945312f, 0.0f, 0.04296875f, 1.0f));
				obderelLinesPlayedFont.AddCharacter('.', new PhantomRect(0.48828125f, 0.0f, 0.013671875f, 1.0f));
				obderelLinesPlayedFont.AddCharacter(',', new PhantomRect(0.5371094f, 0.0f, 0.015625f, 1.0f));
				obderelLinesPlayedFont.AddCharacter('$', new PhantomRect(0.5859375f, 0.0f, 0.017578125f, 1.0f));
			}
			else
			{
				obderelLinesPlayedFont = new PhantomFont(obderelAtlasTexture, 1024f, 1024f);
				obderelLinesPlayedFont.AddCharacter('0', new PhantomRect(0.0009765625f, 0.2529297f, 0.0234375f, 0.01953125f));
				obderelLinesPlayedFont.AddCharacter('1', new PhantomRect(0.026367188f, 0.2529297f, 0.015625f, 0.01953125f));
				obderelLinesPlayedFont.AddCharacter('2', new PhantomRect(0.051757812f, 0.2529297f, 0.024414062f, 0.01953125f));
				obderelLinesPlayedFont.AddCharacter('3', new PhantomRect(0.07714844f, 0.2529297f, 0.022460938f, 0.01953125f));
				obderelLinesPlayedFont.AddCharacter('4', new PhantomRect(0.10253906f, 0.2529297f, 0.0234375f, 0.01953125f));
				obderelLinesPlayedFont.AddCharacter('5', new PhantomRect(0.12792969f, 0.2529297f, 0.0234375f, 0.01953125f));
				obderelLinesPlayedFont.AddCharacter('6', new PhantomRect(0.15332031f, 0.2529297f, 0.0234375f, 0.01953125f));
				obderelLinesPlayedFont.AddCharacter('7', new PhantomRect(0.17871094f, 0.2529297f, 0.022460938f, 0.01953125f));
				obderelLinesPlayedFont.AddCharacter('8', new PhantomRect(0.20410156f, 0.2529297f, 0.022460938f, 0.01953125f));
				obderelLinesPlayedFont.AddCharacter('9', new PhantomRect(0.22949219f, 0.2529297f, 0.0234375f, 0.01953125f));

				obderelCreditsPerLineFont = new PhantomFont(obderelAtlasTexture, 1024f, 1024f);
				obderelCreditsPerLineFont.AddCharacter('0', new PhantomRect(0.0009765625f, 0.27441406f, 0.022460938f, 0.016601562f));
				obderelCreditsPerLineFont.AddCharacter('1', new PhantomRect(0.025390625f, 0.27441406f, 0.0146484375f, 0.016601562f));
				obderelCreditsPerLineFont.AddCharacter('2', new PhantomRect(0.049804688f, 0.27441406f, 0.022460938f, 0.016601562f));
				obderelCreditsPerLineFont.AddCharacter('3', new PhantomRect(0.07421875f, 0.27441406f, 0.021484375f, 0.016601562f));
				obderelCreditsPerLineFont.AddCharacter('4', new PhantomRect(0.09863281f, 0.27441406f, 0.022460938f, 0.016601562f));
				obderelCreditsPerLineFont.AddCharacter('5', new PhantomRect(0.123046875f, 0.27441406f, 0.021484375f, 0.016601562f));
				obderelCreditsPerLineFont.AddCharacter('6', new PhantomRect(0.14746094f, 0.27441406f, 0.0234375f, 0.016601562f));
				obderelCreditsPerLineFont.AddCharacter('7', new PhantomRect(0.171875f, 0.27441406f, 0.020507812f, 0.016601562f));
				obderelCreditsPerLineFont.AddCharacter('8', new PhantomRect(0.19628906f, 0.27441406f, 0.022460938f, 0.016601562f));
				obderelCreditsPerLineFont.AddCharacter('9', new PhantomRect(0.22070312f, 0.27441406f, 0.022460938f, 0.016601562f));
			}


			// Win-meter fonts in three sizes; RenderCreditAndBetInformation switches winText
			// between them by string length. Within each font, digits, '+' and 'x' share one
			// integer value, while '$', '.' and ',' get smaller ones.
			winMeterLargeFont = new PhantomFont(fontWinMeterFontL, 58, 78, 15, 1024, 128);
			winMeterLargeFont.SetPixelPerScreenDimensions(1280f, 720f);
			winMeterLargeFont.AddCharacter('$', 37);
			winMeterLargeFont.AddCharacter('.', 25);
			winMeterLargeFont.AddCharacter('0', 54);
			winMeterLargeFont.AddCharacter('1', 54);
			winMeterLargeFont.AddCharacter('2', 54);
			winMeterLargeFont.AddCharacter('3', 54);
			winMeterLargeFont.AddCharacter('4', 54);
			winMeterLargeFont.AddCharacter('5', 54);
			winMeterLargeFont.AddCharacter('6', 54);
			winMeterLargeFont.AddCharacter('7', 54);
			winMeterLargeFont.AddCharacter('8', 54);
			winMeterLargeFont.AddCharacter('9', 54);
			winMeterLargeFont.AddCharacter('+', 54);
			winMeterLargeFont.AddCharacter('x', 54);
			winMeterLargeFont.AddCharacter(',', 26);

			winMeterMediumFont = new PhantomFont(fontWinMeterFontM, 42, 78, 15, 1024, 128);
			winMeterMediumFont.SetPixelPerScreenDimensions(1280f, 720f);
			winMeterMediumFont.AddCharacter('$', 29);
			winMeterMediumFont.AddCharacter('.', 22);
			winMeterMediumFont.AddCharacter('0', 41);
			winMeterMediumFont.AddCharacter('1', 41);
			winMeterMediumFont.AddCharacter('2', 41);
			winMeterMediumFont.AddCharacter('3', 41);
			winMeterMediumFont.AddCharacter('4', 41);
			winMeterMediumFont.AddCharacter('5', 41);
			winMeterMediumFont.AddCharacter('6', 41);
			winMeterMediumFont.AddCharacter('7', 41);
			winMeterMediumFont.AddCharacter('8', 41);
			winMeterMediumFont.AddCharacter('9', 41);
			winMeterMediumFont.AddCharacter('+', 41);
			winMeterMediumFont.AddCharacter('x', 41);
			winMeterMediumFont.AddCharacter(',', 23);

			winMeterSmallFont = new PhantomFont(fontWinMeterFontS, 30, 78, 15, 512, 128);
			winMeterSmallFont.SetPixelPerScreenDimensions(1280f, 720f);
			winMeterSmallFont.AddCharacter('$', 21);
			winMeterSmallFont.AddCharacter('.', 14);
			winMeterSmallFont.AddCharacter('0', 28);
			winMeterSmallFont.AddCharacter('1', 28);
			winMeterSmallFont.AddCharacter('2', 28);
			winMeterSmallFont.AddCharacter('3', 28);
			winMeterSmallFont.AddCharacter('4', 28);
			winMeterSmallFont.AddCharacter('5', 28);
			winMeterSmallFont.AddCharacter('6', 28);
			winMeterSmallFont.AddCharacter('7', 28);
			winMeterSmallFont.AddCharacter('8', 28);
			winMeterSmallFont.AddCharacter('9', 28);
			winMeterSmallFont.AddCharacter('+', 28);
			winMeterSmallFont.AddCharacter('x', 28);
			winMeterSmallFont.AddCharacter(',', 16);

			// Font shared by creditsText, betText and freeSpinsRemainingText.
			obderelDashboardCreditsFont = new PhantomFont(texture2dCanvas_CreditsBetFont, 256f, 32f);
			obderelDashboardCreditsFont.AddCharacter('0', new PhantomRect(0.0f, 0.0f, 0.0546875f, 1.0f));
			obderelDashboardCreditsFont.AddCharacter('1', new PhantomRect(0.05859375f, 0.0f, 0.0546875f, 1.0f));
			obderelDashboardCreditsFont.AddCharacter('2', new PhantomRect(0.1171875f, 0.0f, 0.0546875f, 1.0f));
			obderelDashboardCreditsFont.AddCharacter('3', new PhantomRect(0.17578125f, 0.0f, 0.0546875f, 1.0f));
			obderelDashboardCreditsFont.AddCharacter('4', new PhantomRect(0.234375f, 0.0f, 0.0546875f, 1.0f));
			obderelDashboardCreditsFont.AddCharacter('5', new PhantomRect(0.29296875f, 0.0f, 0.0546875f, 1.0f));
			obderelDashboardCreditsFont.AddCharacter('6', new PhantomRect(0.3515625f, 0.0f, 0.0546875f, 1.0f));
			obderelDashboardCreditsFont.AddCharacter('7', new PhantomRect(0.41015625f, 0.0f, 0.0546875f, 1.0f));
			obderelDashboardCreditsFont.AddCharacter('8', new PhantomRect(0.46875f, 0.0f, 0.0546875f, 1.0f));
			obderelDashboardCreditsFont.AddCharacter('9', new PhantomRect(0.52734375f, 0.0f, 0.0546875f, 1.0f));
			obderelDashboardCreditsFont.AddCharacter('$', new PhantomRect(0.5859375f, 0.0f, 0.03515625f, 1.0f));
			obderelDashboardCreditsFont.AddCharacter(',', new PhantomRect(0.64453125f, 0.0f, 0.02734375f, 1.0f));
			obderelDashboardCreditsFont.AddCharacter('.', new PhantomRect(0.703125f, 0.0f, 0.0234375f, 1.0f));

			// The stroke font and the center font use the same glyph layout, and SetMessageText
			// gives both texts the same string at one anchor, so the two layers line up.
			obderelMessageStrokeFont = new PhantomFont(obderelMessageStrokeFontTexture, 1024f, 96f);
			obderelMessageStrokeFont.SetPixelPerScreenDimensions(1280f, 720f);
			obderelMessageStrokeFont.SetOverlap(12, 0);
			obderelMessageStrokeFont.AddCharacter('!', new PhantomRect(0.0f, 0.0f, 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('"', new PhantomRect(0.0264f, 0.0f, 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('#', new PhantomRect(0.0518f, 0.0f, 0.0234f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('$', new PhantomRect(0.0752f, 0.0f, 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('%', new PhantomRect(0.1016f, 0.0f, 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('&', new PhantomRect(0.1299f, 0.0f, 0.0273f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('\'', new PhantomRect(0.1572f, 0.0f, 0.0166f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('(', new PhantomRect(0.1738f, 0.0f, 0.0234f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter(')', new PhantomRect(0.1973f, 0.0f, 0.0234f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('*', new PhantomRect(0.2207f, 0.0f, 0.0205f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('+', new PhantomRect(0.2412f, 0.0f, 0.0234f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter(',', new PhantomRect(0.2646f, 0.0f, 0.0205f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('-', new PhantomRect(0.2852f, 0.0f, 0.0195f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('.', new PhantomRect(0.3047f, 0.0f, 0.0186f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('/', new PhantomRect(0.3232f, 0.0f, 0.0205f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('0', new PhantomRect(0.3438f, 0.0f, 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('1', new PhantomRect(0.3691f, 0.0f, 0.0225f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('2', new PhantomRect(0.3916f, 0.0f, 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('3', new PhantomRect(0.418f, 0.0f, 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('4', new PhantomRect(0.4443f, 0.0f, 0.0273f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('5', new PhantomRect(0.4717f, 0.0f, 0.0273f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('6', new PhantomRect(0.499f, 0.0f, 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('7', new PhantomRect(0.5254f, 0.0f, 0.0273f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('8', new PhantomRect(0.5527f, 0.0f, 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('9', new PhantomRect(0.5791f, 0.0f, 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter(':', new PhantomRect(0.6045f, 0.0f, 0.0234f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter(';', new PhantomRect(0.6279f, 0.0f, 0.0234f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('<', new PhantomRect(0.6514f, 0.0f, 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('=', new PhantomRect(0.6768f, 0.0f, 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('>', new PhantomRect(0.7021f, 0.0f, 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('?', new PhantomRect(0.7285f, 0.0f, 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('@', new PhantomRect(0.7539f, 0.0f, 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('A', new PhantomRect(0.7822f, 0.0f, 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('B', new PhantomRect(0.8105f, 0.0f, 0.0293f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('C', new PhantomRect(0.8398f, 0.0f, 0.0273f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('D', new PhantomRect(0.8672f, 0.0f, 0.0293f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('E', new PhantomRect(0.8965f, 0.0f, 0.0293f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('F', new PhantomRect(0.9258f, 0.0f, 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('G', new PhantomRect(0.9541f, 0.0f, 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('H', new PhantomRect(0.0f, 0.33333334f, 0.0303f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('I', new PhantomRect(0.0303f, 0.33333334f, 0.0234f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('J', new PhantomRect(0.0537f, 0.33333334f, 0.0273f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('K', new PhantomRect(0.0811f, 0.33333334f, 0.0303f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('L', new PhantomRect(0.1113f, 0.33333334f, 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('M', new PhantomRect(0.1367f, 0.33333334f, 0.0332f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('N', new PhantomRect(0.1699f, 0.33333334f, 0.0313f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('O', new PhantomRect(0.2012f, 0.33333334f, 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('P', new PhantomRect(0.2295f, 0.33333334f, 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('Q', new PhantomRect(0.2578f, 0.33333334f, 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('R', new PhantomRect(0.2861f, 0.33333334f, 0.0303f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('S', new PhantomRect(0.3164f, 0.33333334f, 0.0273f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('T', new PhantomRect(0.3438f, 0.33333334f, 0.0273f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('U', new PhantomRect(0.3711f, 0.33333334f, 0.0303f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('V', new PhantomRect(0.4014f, 0.33333334f, 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('W', new PhantomRect(0.4297f, 0.33333334f, 0.0332f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('X', new PhantomRect(0.4629f, 0.33333334f, 0.0332f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('Y', new PhantomRect(0.4961f, 0.33333334f, 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('Z', new PhantomRect(0.5244f, 0.33333334f, 0.0293f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('[', new PhantomRect(0.5537f, 0.33333334f, 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('\\', new PhantomRect(0.5801f, 0.33333334f, 0.0166f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter(']', new PhantomRect(0.5967f, 0.33333334f, 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('^', new PhantomRect(0.623f, 0.33333334f, 0.0234f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('+', new PhantomRect(0.6465f, 0.33333334f, 0.0234f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('`', new PhantomRect(0.6699f, 0.33333334f, 0.0166f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('a', new PhantomRect(0.6865f, 0.33333334f, 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('b', new PhantomRect(0.7119f, 0.33333334f, 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('c', new PhantomRect(0.7383f, 0.33333334f, 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('d', new PhantomRect(0.7637f, 0.33333334f, 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('e', new PhantomRect(0.792f, 0.33333334f, 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('f', new PhantomRect(0.8174f, 0.33333334f, 0.0244f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('g', new PhantomRect(0.8418f, 0.33333334f, 0.0273f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('h', new PhantomRect(0.8691f, 0.33333334f, 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('i', new PhantomRect(0.8955f, 0.33333334f, 0.0215f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('j', new PhantomRect(0.917f, 0.33333334f, 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('k', new PhantomRect(0.9424f, 0.33333334f, 0.0273f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('l', new PhantomRect(0.9697f, 0.33333334f, 0.0215f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('m', new PhantomRect(0.0f, 0.6666667f, 0.0322f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('n', new PhantomRect(0.0322f, 0.6666667f, 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('o', new PhantomRect(0.0586f, 0.6666667f, 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('p', new PhantomRect(0.084f, 0.6666667f, 0.0273f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('q', new PhantomRect(0.1113f, 0.6666667f, 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('r', new PhantomRect(0.1377f, 0.6666667f, 0.0244f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('s', new PhantomRect(0.1621f, 0.6666667f, 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('t', new PhantomRect(0.1875f, 0.6666667f, 0.0215f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('u', new PhantomRect(0.209f, 0.6666667f, 0.0264f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('v', new PhantomRect(0.2354f, 0.6666667f, 0.0244f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('w', new PhantomRect(0.2598f, 0.6666667f, 0.0303f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('x', new PhantomRect(0.29f, 0.6666667f, 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('y', new PhantomRect(0.3184f, 0.6666667f, 0.0283f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('z', new PhantomRect(0.3467f, 0.6666667f, 0.0254f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('{', new PhantomRect(0.3721f, 0.6666667f, 0.0225f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('|', new PhantomRect(0.3945f, 0.6666667f, 0.0186f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('}', new PhantomRect(0.4131f, 0.6666667f, 0.0225f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter('~', new PhantomRect(0.4355f, 0.6666667f, 0.5635f, 0.28126666f));
			obderelMessageStrokeFont.AddCharacter(' ', new PhantomRect(0.555f, 0.6666667f, 0.0203f, 0.28126666f));

			obderelMessageCenterFont = new PhantomFont(obderelMessageCenterFontTexture, 1024f, 96f);
			obderelMessageCenterFont.SetPixelPerScreenDimensions(1280f, 720f);
			obderelMessageCenterFont.SetOverlap(12, 0);
			obderelMessageCenterFont.AddCharacter('!', new PhantomRect(0.0f, 0.0f, 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('"', new PhantomRect(0.0264f, 0.0f, 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('#', new PhantomRect(0.0518f, 0.0f, 0.0234f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('$', new PhantomRect(0.0752f, 0.0f, 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('%', new PhantomRect(0.1016f, 0.0f, 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('&', new PhantomRect(0.1299f, 0.0f, 0.0273f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('\'', new PhantomRect(0.1572f, 0.0f, 0.0166f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('(', new PhantomRect(0.1738f, 0.0f, 0.0234f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter(')', new PhantomRect(0.1973f, 0.0f, 0.0234f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('*', new PhantomRect(0.2207f, 0.0f, 0.0205f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('+', new PhantomRect(0.2412f, 0.0f, 0.0234f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter(',', new PhantomRect(0.2646f, 0.0f, 0.0205f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('-', new PhantomRect(0.2852f, 0.0f, 0.0195f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('.', new PhantomRect(0.3047f, 0.0f, 0.0186f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('/', new PhantomRect(0.3232f, 0.0f, 0.0205f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('0', new PhantomRect(0.3438f, 0.0f, 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('1', new PhantomRect(0.3691f, 0.0f, 0.0225f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('2', new PhantomRect(0.3916f, 0.0f, 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('3', new PhantomRect(0.418f, 0.0f, 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('4', new PhantomRect(0.4443f, 0.0f, 0.0273f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('5', new PhantomRect(0.4717f, 0.0f, 0.0273f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('6', new PhantomRect(0.499f, 0.0f, 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('7', new PhantomRect(0.5254f, 0.0f, 0.0273f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('8', new PhantomRect(0.5527f, 0.0f, 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('9', new PhantomRect(0.5791f, 0.0f, 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter(':', new PhantomRect(0.6045f, 0.0f, 0.0234f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter(';', new PhantomRect(0.6279f, 0.0f, 0.0234f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('<', new PhantomRect(0.6514f, 0.0f, 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('=', new PhantomRect(0.6768f, 0.0f, 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('>', new PhantomRect(0.7021f, 0.0f, 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('?', new PhantomRect(0.7285f, 0.0f, 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('@', new PhantomRect(0.7539f, 0.0f, 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('A', new PhantomRect(0.7822f, 0.0f, 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('B', new PhantomRect(0.8105f, 0.0f, 0.0293f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('C', new PhantomRect(0.8398f, 0.0f, 0.0273f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('D', new PhantomRect(0.8672f, 0.0f, 0.0293f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('E', new PhantomRect(0.8965f, 0.0f, 0.0293f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('F', new PhantomRect(0.9258f, 0.0f, 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('G', new PhantomRect(0.9541f, 0.0f, 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('H', new PhantomRect(0.0f, 0.33333334f, 0.0303f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('I', new PhantomRect(0.0303f, 0.33333334f, 0.0234f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('J', new PhantomRect(0.0537f, 0.33333334f, 0.0273f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('K', new PhantomRect(0.0811f, 0.33333334f, 0.0303f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('L', new PhantomRect(0.1113f, 0.33333334f, 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('M', new PhantomRect(0.1367f, 0.33333334f, 0.0332f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('N', new PhantomRect(0.1699f, 0.33333334f, 0.0313f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('O', new PhantomRect(0.2012f, 0.33333334f, 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('P', new PhantomRect(0.2295f, 0.33333334f, 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('Q', new PhantomRect(0.2578f, 0.33333334f, 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('R', new PhantomRect(0.2861f, 0.33333334f, 0.0303f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('S', new PhantomRect(0.3164f, 0.33333334f, 0.0273f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('T', new PhantomRect(0.3438f, 0.33333334f, 0.0273f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('U', new PhantomRect(0.3711f, 0.33333334f, 0.0303f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('V', new PhantomRect(0.4014f, 0.33333334f, 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('W', new PhantomRect(0.4297f, 0.33333334f, 0.0332f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('X', new PhantomRect(0.4629f, 0.33333334f, 0.0332f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('Y', new PhantomRect(0.4961f, 0.33333334f, 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('Z', new PhantomRect(0.5244f, 0.33333334f, 0.0293f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('[', new PhantomRect(0.5537f, 0.33333334f, 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('\\', new PhantomRect(0.5801f, 0.33333334f, 0.0166f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter(']', new PhantomRect(0.5967f, 0.33333334f, 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('^', new PhantomRect(0.623f, 0.33333334f, 0.0234f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('+', new PhantomRect(0.6465f, 0.33333334f, 0.0234f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('`', new PhantomRect(0.6699f, 0.33333334f, 0.0166f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('a', new PhantomRect(0.6865f, 0.33333334f, 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('b', new PhantomRect(0.7119f, 0.33333334f, 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('c', new PhantomRect(0.7383f, 0.33333334f, 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('d', new PhantomRect(0.7637f, 0.33333334f, 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('e', new PhantomRect(0.792f, 0.33333334f, 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('f', new PhantomRect(0.8174f, 0.33333334f, 0.0244f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('g', new PhantomRect(0.8418f, 0.33333334f, 0.0273f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('h', new PhantomRect(0.8691f, 0.33333334f, 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('i', new PhantomRect(0.8955f, 0.33333334f, 0.0215f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('j', new PhantomRect(0.917f, 0.33333334f, 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('k', new PhantomRect(0.9424f, 0.33333334f, 0.0273f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('l', new PhantomRect(0.9697f, 0.33333334f, 0.0215f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('m', new PhantomRect(0.0f, 0.6666667f, 0.0322f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('n', new PhantomRect(0.0322f, 0.6666667f, 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('o', new PhantomRect(0.0586f, 0.6666667f, 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('p', new PhantomRect(0.084f, 0.6666667f, 0.0273f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('q', new PhantomRect(0.1113f, 0.6666667f, 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('r', new PhantomRect(0.1377f, 0.6666667f, 0.0244f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('s', new PhantomRect(0.1621f, 0.6666667f, 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('t', new PhantomRect(0.1875f, 0.6666667f, 0.0215f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('u', new PhantomRect(0.209f, 0.6666667f, 0.0264f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('v', new PhantomRect(0.2354f, 0.6666667f, 0.0244f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('w', new PhantomRect(0.2598f, 0.6666667f, 0.0303f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('x', new PhantomRect(0.29f, 0.6666667f, 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('y', new PhantomRect(0.3184f, 0.6666667f, 0.0283f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('z', new PhantomRect(0.3467f, 0.6666667f, 0.0254f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('{', new PhantomRect(0.3721f, 0.6666667f, 0.0225f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('|', new PhantomRect(0.3945f, 0.6666667f, 0.0186f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('}', new PhantomRect(0.4131f, 0.6666667f, 0.0225f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter('~', new PhantomRect(0.4355f, 0.6666667f, 0.5635f, 0.28126666f));
			obderelMessageCenterFont.AddCharacter(' ', new PhantomRect(0.5355f, 0.6666667f, 0.0203f, 0.28126666f));

			// These are the last overlap values set on both message fonts, after all glyphs were
			// added.
			obderelMessageCenterFont.SetOverlap(14, 0);
			obderelMessageStrokeFont.SetOverlap(14, 0);
		}

		/// <summary>
		/// Creates the dashboard texts from the fonts built in InitPhantomFonts, so the fonts must
		/// already exist. The bet and credits anchors shift slightly for the wide-case slot type.
		/// The free-spin, per-line and lines-played anchors come from SlotUtilityFunctions per slot
		/// type.
		/// </summary>
		public override void InitPhantomTexts()
		{
			base.InitPhantomTexts();

			betText = new PhantomText(obderelDashboardCreditsFont);
			betText.SetCenterAligned();
			betText.SetMiddleAligned();
			if (m_eSlotType == SlotTypes.OBDEREL_5X4_WIDE_CASE)
			{
				betText.SetAnchorPosition(new PhantomPoint(0.5640625f, 0.8125f));
			}
			else
			{
				betText.SetAnchorPosition(new PhantomPoint(0.57421875f, 0.80972224f));
			}

			bigWinText = new PhantomText(winMeterLargeFont);
			bigWinText.SetMiddleAligned();
			bigWinText.SetCenterAligned();
			bigWinText.SetAnchorPosition(0.50039065f, 0.09166667f);

			creditsText = new PhantomText(obderelDashboardCreditsFont);
			creditsText.SetCenterAligned();
			creditsText.SetMiddleAligned();
			if (m_eSlotType == SlotTypes.OBDEREL_5X4_WIDE_CASE)
			{
				creditsText.SetAnchorPosition(new PhantomPoint(0.4375f, 0.8125f));
			}
			else
			{
				creditsText.SetAnchorPosition(new PhantomPoint(0.4375f, 0.80972224f));
			}

			freeSpinsRemainingText = new PhantomText(obderelDashboardCreditsFont);
			freeSpinsRemainingText.SetCenterAligned();
			freeSpinsRemainingText.SetMiddleAligned();
			freeSpinsRemainingText.SetAnchorPosition(SlotUtilityFunctions.GetFreeSpinCounterTextAnchorPoint(m_eSlotType));

			winText = new PhantomText(winMeterSmallFont);
			winText.SetCenterAligned();
			winText.SetMiddleAligned();
			winText.SetAnchorPosition(new PhantomPoint(0.71054685f, 0.7777778f));

			obderelCreditsPerLineText = new PhantomText(obderelCreditsPerLineFont);
			obderelCreditsPerLineText.SetAnchorPosition(SlotUtilityFunctions.GetBetPerLineTextAnchorPoint(m_eSlotType));

			obderelLinesPlayedText = new PhantomText(obderelLinesPlayedFont);
			obderelLinesPlayedText.SetCenterAligned();
			obderelLinesPlayedText.SetMiddleAligned();
			obderelLinesPlayedText.SetAnchorPosition(SlotUtilityFunctions.GetLinesBetTextAnchorPoint(m_eSlotType));

			// The stroke and center texts share one anchor, and SetMessagePosition always moves
			// both together.
			obderelMessageCenterText = new PhantomText(obderelMessageCenterFont);
			obderelMessageCenterText.SetAnchorPosition(new PhantomPoint(0.5f, 0.745f));

			obderelMessageStrokeText = new PhantomText(obderelMessageStrokeFont);
			obderelMessageStrokeText.SetAnchorPosition(new PhantomPoint(0.5f, 0.745f));

		}

		/// <summary>
		/// Creates sprites over the tile maps and particle systems from the earlier Init steps. The
		/// big-win, anticipation and five-of-a-kind number sprites start at fade level 0 and the
		/// banners start invisible, so none of them shows until a payout queues actions on it.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			fiveOfAKindSprite[0] = new PhantomSprite(fiveOfAKindTileMap[0]);
			fiveOfAKindSprite[0].SetMidPosition(fiveOfAKindAnimCoord);
			fiveOfAKindSprite[0].SetVisible(false);

			fiveOfAKindSprite[1] = new PhantomSprite(fiveOfAKindTileMap[1]);
			fiveOfAKindSprite[1].SetMidPosition(fiveOfAKindAnimCoord);
			fiveOfAKindSprite[1].SetVisible(false);

			m_pReelAnticipationSprite = new PhantomSprite(anticipationAnimatingTileMap);
			m_pReelAnticipationSprite.SetFadeLevel(0.0f);

			for (int i = 0; i < 3; i++)
			{
				m_pBigWinSprite[i] = new PhantomSprite(m_pBigWinTilemap[i]);
				m_pBigWinSprite[i].SetFadeLevel(0.0f);
			}

			m_pBigWinSprite[0].SetMidPosition(0.5f, 0.15694444f);
			m_pBigWinSprite[1].SetMidPosition(0.5f, 0.25833333f);
			m_pBigWinSprite[2].SetMidPosition(0.5f, 0.20416667f);

			m_pFiveKindNumberSprite = new PhantomSprite(m_pFiveKindNumberTilemap);
			m_pFiveKindNumberSprite.SetFadeLevel(0.0f);

			for (int i = 0; i < 3; i++)
			{
				pCoinSpray[i] = new PhantomSprite(pCoinSprayParticleSystem[i]);
				pCoinSpray[i].SetMidPosition(0.5f, 0.43055555f);
			}

			miniCoinSpraySprite = new PhantomSprite(miniCoinSprayParticle);
			miniCoinSpraySprite.SetMidPosition(0.5f, 0.5f);

			// Places the play-button particles at the centre of the play button's draw rect. The
			// other four rects returned are all written into ignoreRect and not kept.
			playButtonParticleSprite = new PhantomSprite(playButtonParticleSystem);
			PhantomRect ignoreRect, playButtonRect;

			SlotUtilityFunctions.GetOBDERELPlayButtonRects(out playButtonRect, out ignoreRect, out ignoreRect, out ignoreRect, out ignoreRect, m_eSlotType);
			playButtonParticleSprite.SetMidPosition(playButtonRect.Center());
		}

		/// <summary>
		/// Creates the case buttons from per-slot-type rects and wires each to its handler. It
		/// needs the atlas textures and samples from InitAssetBundles, and
		/// winAreaCashCreditsToggleRect from InitCoords.
		/// </summary>
		public override void InitButtons()
		{
			base.InitButtons();

			PhantomRect obderelCollectButtonDrawRect, obderelCollectButtonRolloverDrawRect, obderelCollectButtonDisabledUVRect, obderelCollectButtonMORect;

			SlotUtilityFunctions.GetOBDERELCollectButtonRects(out obderelCollectButtonDrawRect, out obderelCollectButtonRolloverDrawRect, out obderelCollectButtonDisabledUVRect, out obderelCollectButtonMORect, m_eSlotType);
			collectButton = new PhantomButton(obderelCollectButtonDrawRect, obderelCollectButtonRolloverDrawRect, obderelAtlasTexture, obderelCollectButtonDisabledUVRect, obderelCollectButtonMORect);
			collectButton.buttonEventHandler = HandleCashOutButtonEvent;
			collectButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			collectButton.SetKeybind(UnityEngine.KeyCode.C);

			PhantomRect obderelPaylineMinusButtonDrawRect, obderelPaylineMinusButtonRolloverDrawRect, obderelPaylineMinusButtonDisabledUVRect, obderelPaylineMinusButtonMORect;

			SlotUtilityFunctions.GetOBDERELLinesPlayedMinusButtonRects(out obderelPaylineMinusButtonDrawRect, out obderelPaylineMinusButtonRolloverDrawRect, out obderelPaylineMinusButtonDisabledUVRect, out obderelPaylineMinusButtonMORect, m_eSlotType);
			linesPlayedMinusButton = new PhantomButton(obderelPaylineMinusButtonDrawRect, obderelPaylineMinusButtonRolloverDrawRect, obderelAtlasTexture, obderelPaylineMinusButtonDisabledUVRect, obderelPaylineMinusButtonMORect);
			linesPlayedMinusButton.buttonEventHandler = HandleSelectLinesMinusButtonEvent;
			linesPlayedMinusButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);

			PhantomRect obderelPaylinePlusButtonDrawRect, obderelPaylinePlusButtonRolloverDrawRect, obderelPaylinePlusButtonDisabledUVRect, obderelPaylinePlusButtonMORect;

			SlotUtilityFunctions.GetOBDERELLinesPlayedPlusButtonRects(out obderelPaylinePlusButtonDrawRect, out obderelPaylinePlusButtonRolloverDrawRect, out obderelPaylinePlusButtonDisabledUVRect, out obderelPaylinePlusButtonMORect, m_eSlotType);
			linesPlayedPlusButton = new PhantomButton(obderelPaylinePlusButtonDrawRect, obderelPaylinePlusButtonRolloverDrawRect, obderelAtlasTexture, obderelPaylinePlusButtonDisabledUVRect, obderelPaylinePlusButtonMORect);
			linesPlayedPlusButton.buttonEventHandler = HandleSelectLinesButtonEvent;
			linesPlayedPlusButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			linesPlayedPlusButton.SetKeybind(UnityEngine.KeyCode.L);

			PhantomRect obderelCreditsPerLineMinusButtonDrawRect, obderelCreditsPerLineMinusButtonRolloverDrawRect, obderelCreditsPerLineMinusButtonDisabledUVRect, obderelCreditsPerLineMinusButtonMORect;

			SlotUtilityFunctions.GetOBDERELCreditsPerLineMinusButtonRects(out obderelCreditsPerLineMinusButtonDrawRect, out obderelCreditsPerLineMinusButtonRolloverDrawRect, out obderelCreditsPerLineMinusButtonDisabledUVRect, out obderelCreditsPerLineMinusButtonMORect, m_eSlotType);
			creditsPerLineMinusButton = new PhantomButton(obderelCreditsPerLineMinusButtonDrawRect, obderelCreditsPerLineMinusButtonRolloverDrawRect, obderelAtlasTexture, obderelCreditsPerLineMinusButtonDisabledUVRect, obderelCreditsPerLineMinusButtonMORect);
			creditsPerLineMinusButton.buttonEventHandler = HandleBetPerLineMinusButtonEvent;
			creditsPerLineMinusButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);

			PhantomRect obderelCreditsPerLinePlusButtonDrawRect, obderelCreditsPerLinePlusButtonRolloverDrawRect, obderelCreditsPerLinePlusButtonDisabledUVRect, obderelCreditsPerLinePlusButtonMORect;

			SlotUtilityFunctions.GetOBDERELCreditsPerLinePlusButtonRects(out obderelCreditsPerLinePlusButtonDrawRect, out obderelCreditsPerLinePlusButtonRolloverDrawRect, out obderelCreditsPerLinePlusButtonDisabledUVRect, out obderelCreditsPerLinePlusButtonMORect, m_eSlotType);
			creditsPerLinePlusButton = new PhantomButton(obderelCreditsPerLinePlusButtonDrawRect, obderelCreditsPerLinePlusButtonRolloverDrawRect, obderelAtlasTexture, obderelCreditsPerLinePlusButtonDisabledUVRect, obderelCreditsPerLinePlusButtonMORect);
			creditsPerLinePlusButton.buttonEventHandler = HandleBetPerLineButtonEvent;
			creditsPerLinePlusButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			creditsPerLinePlusButton.SetKeybind(UnityEngine.KeyCode.N);

			// Max bet, repeat bet and play all bind Space and share one handler. For
			// m_iMaxRepeatPlayState values 0, 1 and 2, SetCaseButtonsEnabled keeps exactly one of
			// them enabled and visible.
			PhantomRect obderelMaxBetButtonDrawRect, obderelMaxBetButtonDisabledUVRect, obderelMaxBetButtonMORect, obderelMaxBetButtonMOUVRect, obderelMaxBetButtonDownUVRect;
			SlotUtilityFunctions.GetOBDERELMaxBetButtonRects(out obderelMaxBetButtonDrawRect, out obderelMaxBetButtonMORect, out obderelMaxBetButtonDisabledUVRect, out obderelMaxBetButtonMOUVRect, out obderelMaxBetButtonDownUVRect, m_eSlotType);

			obderelMaxBetButton = new PhantomButton(obderelMaxBetButtonDrawRect, obderelMaxBetButtonMORect, obderelAtlasTexture, obderelMaxBetButtonDisabledUVRect, obderelMaxBetButtonMOUVRect, obderelMaxBetButtonDownUVRect);
			obderelMaxBetButton.buttonEventHandler = HandlePlayRepeatBetButtonEvent;
			obderelMaxBetButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			obderelMaxBetButton.SetKeybind(UnityEngine.KeyCode.Space);

			PhantomRect obderelRepeatBetButtonDrawRect, obderelRepeatBetButtonDisabledUVRect, obderelRepeatBetButtonMORect, obderelRepeatBetButtonMOUVRect, obderelRepeatBetButtonDownUVRect;
			SlotUtilityFunctions.GetOBDERELRepeatBetButtonRects(out obderelRepeatBetButtonDrawRect, out obderelRepeatBetButtonMORect, out obderelRepeatBetButtonDisabledUVRect, out obderelRepeatBetButtonMOUVRect, out obderelRepeatBetButtonDownUVRect, m_eSlotType);

			obderelRepeatBetButton = new PhantomButton(obderelRepeatBetButtonDrawRect, obderelRepeatBetButtonMORect, obderelAtlasTexture, obderelRepeatBetButtonDisabledUVRect, obderelRepeatBetButtonMOUVRect, obderelRepeatBetButtonDownUVRect);
			obderelRepeatBetButton.buttonEventHandler = HandlePlayRepeatBetButtonEvent;
			obderelRepeatBetButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			obderelRepeatBetButton.SetKeybind(UnityEngine.KeyCode.Space);

			PhantomRect obderelPlayButtonDrawRect, obderelPlayButtonDisabledUVRect, obderelPlayButtonMORect, obderelPlayButtonMOUVRect, obderelPlayButtonDownUVRect;
			SlotUtilityFunctions.GetOBDERELPlayButtonRects(out obderelPlayButtonDrawRect, out obderelPlayButtonMORect, out obderelPlayButtonDisabledUVRect, out obderelPlayButtonMOUVRect, out obderelPlayButtonDownUVRect, m_eSlotType);

			obderelPlayButton = new PhantomButton(obderelPlayButtonDrawRect, obderelPlayButtonMORect, obderelAtlasTexture, obderelPlayButtonDisabledUVRect, obderelPlayButtonMOUVRect, obderelPlayButtonDownUVRect);
			obderelPlayButton.buttonEventHandler = HandlePlayRepeatBetButtonEvent;
			obderelPlayButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			obderelPlayButton.SetKeybind(UnityEngine.KeyCode.Space);

			// The menu, denomination and bet step buttons all start disabled. HandleInput updates
			// menuButton regardless of config, but updates the denomination and bet step buttons
			// only when CONFIG_NeedToDisplayMenuButtons is set.
			menuButton = new OBDERELBigDashboardButton(obderel5x4AtlasTexture, new PhantomPoint(0.25585938f, 0.78125f), new PhantomRect(0.2234375f, 0.72083336f, 0.06484375f, 0.12083333f), new PhantomRect(0.0078125f, 0.00390625f, 0.32421875f, 0.16992188f));
			menuButton.SetMidPosition(new PhantomPoint(0.25585938f, 0.78402776f));
			menuButton.buttonEventHandler = HandleMenuButton;
			menuButton.SetPlayAnimations(false);
			menuButton.SetDrawLabel(false);
			menuButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			menuButton.SetKeybind(UnityEngine.KeyCode.Period);
			menuButton.SetButtonRects(new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f), new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f), new PhantomRect(0.0078125f, 0.00390625f, 0.32421875f, 0.16992188f));
			menuButton.SetEnabled(false);

			changeDenomButton = new OBDERELBigDashboardButton(obderelAtlasTexture, new PhantomPoint(0.33046874f, 0.77708334f), new PhantomRect(0.305859f, 0.75069445f, 0.0515625f, 0.06388889f), new PhantomRect(0.2783203f, 0.30371094f, 0.05859375f, 0.03515625f));
			changeDenomButton.buttonEventHandler = HandleDenomButton;
			changeDenomButton.SetLabelOffset(new PhantomRect(0.0f, 0.025f, 0.0f, 0.0f));
			changeDenomButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
			changeDenomButton.SetKeybind(UnityEngine.KeyCode.I);
			changeDenomButton.SetEnabled(false);

			decreaseBetButton = new OBDERELSmallDashboardButton(obderel5x4AtlasTexture, new PhantomPoint(0.5210937f, 0.80625f), new PhantomRect(0.50703126f, 0.76944447f, 0.028125f, 0.07361111f), new PhantomRect(0.0078125f, 0.80859375f, 0.140625f, 0.103515625f));
			decreaseBetButton.buttonEventHandler = HandleDecreaseBetButton;
			decreaseBetButton.SetPlayAnimations(false);
			decreaseBetButton.SetEnabled(false);

			increaseBetButton = new OBDERELSmallDashboardButton(obderel5x4AtlasTexture, new PhantomPoint(0.6082031f, 0.80625f), new PhantomRect(0.59453124f, 0.76944447f, 0.02734375f, 0.07361111f), new PhantomRect(0.15625f, 0.80859375f, 0.13671875f, 0.103515625f));
			increaseBetButton.buttonEventHandler = HandleIncreaseBetButton;
			increaseBetButton.SetPlayAnimations(false);
			increaseBetButton.SetEnabled(false);

			// Hit area over the win meter with no textures. HandleInput updates it only when
			// CONFIG_allowCashCreditsToggle is set.
			winAreaCreditsOrCashToggleButton = new PhantomButton(winAreaCashCreditsToggleRect, winAreaCashCreditsToggleRect, null, null, null, null);
			winAreaCreditsOrCashToggleButton.buttonEventHandler = HandleCreditsOrCashButtonEvent;
		}

		/// <summary>
		/// Builds the highlighter and payline renderer from the payline drawables and tile map made
		/// in InitPhantomTextures and InitPhantomTileMaps. Assigning through the highlighter
		/// property carries any earlier FreeSpinsMode across.
		/// </summary>
		public override void InitAllOtherAssets()
		{
			base.InitAllOtherAssets();
            
			highlighter = new OBDERELPaylineHighlighter(obderelPaylineSurround, m_eSlotType, m_iNumberOfPaylines);
			paylineRenderer = new OBDERELPaylineRenderer(obderelPayline, obderelInnerPaybox, obderelOuterPaybox, obderelPaylineAnimationTileMap, m_eSlotType, m_iNumberOfPaylines);
            
			payoutMusic = new OBDERELSlotCounterLoop();
		}

		/// <summary>
		/// Ticks the payout loop with the pause and focus state after the base update. payoutMusic
		/// stays null until InitAllOtherAssets runs, hence the check.
		/// </summary>
		public override void UpdateSlot()
		{
			base.UpdateSlot();
			if (payoutMusic != null)
			{
				payoutMusic.Update(isPaused, hasFocus);
			}
		}

		/// <summary>
		/// Maps a player action to its handler according to game state. Each betting action first
		/// tries its own permitted action, then (for spin actions) a skill stop, then finishes the
		/// count-up instantly if payouts or the five-of-a-kind intro are showing. So one key can
		/// bet, stop the reels or skip the count-up, depending on state.
		/// </summary>
		public override void FireAction(SlotActions action)
		{
			// Credits needed for a full max bet: the maximum per line times paylines, divided by
			// lines per bet, plus the feature bet at the maximum per line. For example, 5 per
			// line, 50 paylines, 1 line per bet and no feature bet gives 250. The division is
			// integer and truncates before the feature term is added.
			long maxBetInCreditsForSlot = GetMaxBetPerLine() * m_iNumberOfPaylines / m_iLinesPerBet + m_iFeatureBet * GetMaxBetPerLine();
			long currentBetInCreditsForSlot = GetTotalBetAmount(true);

			switch (action)
			{
				case SlotActions.MAX_BET:
					// During free spins MAX_BET behaves like repeat bet and never broadcasts an
					// insufficient-funds event.
					if (IsDoingFreeSpins == true)
					{
						if (OkToFireRepeatBet())
						{
							DoPlayRepeatBet();
						}
						else if (OkayToDoSkillStop())
						{
							DoSkillStop();
						}
						else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
						{
							AwardRemainingCredits();
						}
						else if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
						{
							// Skipping the intro goes through StopFiveOfAKindAnim, which already
							// starts the payout, so AwardRemainingCredits can then pay everything
							// pending at once.
							StopFiveOfAKindAnim();
							AwardRemainingCredits();
						}
					}
					else
					{
						if (OkToFireMaxBet())
						{
							DoMaxBet();
						}
						else if (OkayToDoSkillStop())
						{
							DoSkillStop();
						}
						else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
						{
							AwardRemainingCredits();

							// Checked after the award, so the credits just paid count toward
							// affording the next max bet.
							if (m_iCredits < maxBetInCreditsForSlot)
							{
								SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
							}
						}
						else if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
						{
							StopFiveOfAKindAnim();
							AwardRemainingCredits();
						}
						else if (m_iCredits < maxBetInCreditsForSlot)
						{
							// An earlier branch already handles SHOWING_PAYOUTS, so only
							// PLACING_BETS reaches this broadcast.
							if (m_eGameState == GameStates.PLACING_BETS || m_eGameState == GameStates.SHOWING_PAYOUTS)
							{
								SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
							}
						}
					}
					break;

				case SlotActions.PLAY_REPEAT_BET:
					if (OkToFireRepeatBet())
					{
						DoPlayRepeatBet();
					}
					else if (OkayToDoSkillStop())
					{
						DoSkillStop();
					}
					else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						AwardRemainingCredits();

						// Compared with the current total bet rather than the max bet, and skipped
						// entirely during free spins.
						if (m_iCredits < currentBetInCreditsForSlot && !IsDoingFreeSpins)
						{
							SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
						}
					}
					else if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
					{
						StopFiveOfAKindAnim();
						AwardRemainingCredits();
					}
					else if (m_iCredits < currentBetInCreditsForSlot)
					{
						if (m_eGameState == GameStates.PLACING_BETS || m_eGameState == GameStates.SHOWING_PAYOUTS)
						{
							SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
						}
					}
					break;

				case SlotActions.BET_ONE_CREDIT:
					if (OkToFireBetOneCredit())
					{
						DoBetOneCredit();
					}
					else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						AwardRemainingCredits();
					}
					else if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
					{
						StopFiveOfAKindAnim();
						AwardRemainingCredits();
					}
					break;

				case SlotActions.BET_ONE_PAYLINE:
					if (OkToFireBetOnePayline())
					{
						// If the last spin's count-up has finished, the payout display is left
						// first. The state returns to PLACING_BETS with winning lines and symbol
						// animations cleared and the win meter zeroed, so the new payline count is
						// not drawn over old wins.
						if (IsCountupAndSpinCompleted())
						{
							m_eGameState = GameStates.PLACING_BETS;
							ClearWinningLines();
							SetAllSymbolsState(SymbolStates.IDLE);
							m_iWinAmount = 0;
						}
						DoBetOnePayline();
					}
					else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						AwardRemainingCredits();
					}
					else if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
					{
						StopFiveOfAKindAnim();
						AwardRemainingCredits();
					}
					break;

				case SlotActions.BET_ONE_LESS_CREDIT:
					if (OkToFireBetOneLessCredit())
					{
						DoBetOneLessCredit();
					}
					else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						AwardRemainingCredits();
					}
					else if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
					{
						StopFiveOfAKindAnim();
						AwardRemainingCredits();
					}
					break;

				case SlotActions.BET_ONE_LESS_PAYLINE:
					if (OkToFireBetOneLessPayline())
					{
						// Same reset as when adding a payline, applied before one is removed.
						if (IsCountupAndSpinCompleted())
						{
							m_eGameState = GameStates.PLACING_BETS;
							ClearWinningLines();
							SetAllSymbolsState(SymbolStates.IDLE);
							m_iWinAmount = 0;
						}
						DoBetOneLessPayline();
					}
					else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						AwardRemainingCredits();
					}
					else if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
					{
						StopFiveOfAKindAnim();
						AwardRemainingCredits();
					}
					break;

				// Previous, next and close act only when OkToShowOrChangePaychart allows and never
				// skip a payout. SHOW_PAYCHART additionally finishes payouts when refused.
				case SlotActions.SHOW_PREVIOUS_PAYCHART:
					if (OkToShowOrChangePaychart())
					{
						DoShowPreviousPaychart();
					}
					break;

				case SlotActions.SHOW_PAYCHART:
					if (OkToShowOrChangePaychart())
					{
						DoShowNextPaychart();
					}
					else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						AwardRemainingCredits();
					}
					else if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
					{
						StopFiveOfAKindAnim();
						AwardRemainingCredits();
					}
					break;

				case SlotActions.SHOW_NEXT_PAYCHART:
					if (OkToShowOrChangePaychart())
					{
						DoShowNextPaychart();
					}
					break;

				case SlotActions.CLOSE_PAYCHARTS:
					if (OkToShowOrChangePaychart())
					{
						DoClosePaycharts();
					}
					break;

				case SlotActions.SHOW_INSERT_MONEY:
					if (OkToShowInsertMoneyDiaglogue())
					{
						DoShowInsertMoney();
					}
					break;

				// Finishes the count-up whatever the current state is.
				case SlotActions.FINISH_PAYOUTS:
					AwardRemainingCredits();
					break;

				case SlotActions.CASH_OUT:
				case SlotActions.FORCE_CASH_OUT:
					if (OkToFireCashOut())
					{
						// FORCE_CASH_OUT shares the CASH_OUT path and differs only in the flag
						// passed to DoCashOut.
						DoCashOut((action == SlotActions.FORCE_CASH_OUT));
					}
					else if (m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						AwardRemainingCredits();
					}
					else if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
					{
						StopFiveOfAKindAnim();
						AwardRemainingCredits();
					}
					break;
			}
		}

		/// <summary>
		/// After the base starts the spin, switches the case to the repeat-bet button and starts
		/// the play-button particles. The max-bet sound plays only when the repeated bet is a max
		/// bet outside free spins.
		/// </summary>
		public override void DoPlayRepeatBet()
		{
			base.DoPlayRepeatBet();
			m_iMaxRepeatPlayState = 2;
			if (IsAMaxBetSpin() && !IsDoingFreeSpins)
			{
				m_pSampleMaxBet.Play();
			}
			playButtonParticleSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
		}

		/// <summary>
		/// Same case switch and particles as DoPlayRepeatBet. Here the max-bet sound plays on every
		/// base-game max bet.
		/// </summary>
		public override void DoMaxBet()
		{
			base.DoMaxBet();
			m_iMaxRepeatPlayState = 2;
			if (!IsDoingFreeSpins)
			{
				m_pSampleMaxBet.Play();
			}
			playButtonParticleSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
		}

		/// <summary>
		/// Ticks the slot and publishes a dashboard snapshot every frame. In free spins the shown
		/// win is the accumulated free-spin win, plus iFreeSpinWinOffset when one is set; for
		/// example, 300 accumulated with an offset of 50 shows 350. The input-enabled and cash-out
		/// flags require the reels view with input not locked.
		/// </summary>
		public override void UpdateGame()
		{
			UpdateSlot();
			if (bHasFreeSpinWinOffset)
			{
				SlotEventDispatcher.Broadcast(new SlotEventDashInfo(m_iPaylinesBetCount, m_iBetPerLine, GetTotalBetAmount(), m_iCredits, IsDoingFreeSpins ? m_i64FreeSpinWinAmount + iFreeSpinWinOffset : m_iWinAmount, m_iNumberOfFreeSpins, !bInputDisabled && m_eRenderState == RenderStates.SHOWING_REELS, m_eRenderState == RenderStates.SHOWING_REELS, false, m_strEncouragementText, !m_bDoingSkillStop, !bInputDisabled && OkToFireCashOut() && m_eRenderState == RenderStates.SHOWING_REELS, m_eGameState == GameStates.SPINNING_REELS));
			}
			else
			{
				SlotEventDispatcher.Broadcast(new SlotEventDashInfo(m_iPaylinesBetCount, m_iBetPerLine, GetTotalBetAmount(), m_iCredits, IsDoingFreeSpins ? m_i64FreeSpinWinAmount : m_iWinAmount, m_iNumberOfFreeSpins, !bInputDisabled && m_eRenderState == RenderStates.SHOWING_REELS, m_eRenderState == RenderStates.SHOWING_REELS, false, m_strEncouragementText, !m_bDoingSkillStop, !bInputDisabled && OkToFireCashOut() && m_eRenderState == RenderStates.SHOWING_REELS, m_eGameState == GameStates.SPINNING_REELS));
			}
		}

		/// <summary>
		/// Steps every symbol animation, runs the update for the current game state, then updates
		/// the render layers for the current view. The paychart view updates the same reel layers
		/// as the reels view, minus the game overlay and plus the paycharts, so symbols keep
		/// animating behind the charts.
		/// </summary>
		public override void UpdateGameState()
		{
			int i = 0;
			for (i = 0; i < animatingSymbolCount; i++)
			{
				animatingSymbols[i].Update();
			}

			switch (m_eGameState)
			{
				case GameStates.INSERTING_MONEY:
					break;
				case GameStates.PLACING_BETS:
					UpdatePlacingBetsState();
					break;
				// Payout counting depends on mode: free spins count into the free-spin win, the
				// base game into credits.
				case GameStates.SHOWING_PAYOUTS:
					if (IsDoingFreeSpins)
					{
						UpdateFreeSpinsPayingOutState();
					}
					else
					{
						UpdatePayingOutState();
					}
					break;
				case GameStates.SHOWING_FIVE_OF_A_KIND:
					UpdateFiveOfAKindState();
					break;
				case GameStates.SPINNING_REELS:
					UpdateSpinningReelsState();
					break;
				case GameStates.SHOWING_FREE_SPINS_TRIGGERED:
					UpdateFreeSpinsTriggeredState();
					break;
				case GameStates.TRANSITION_OUT_OF_FREE_SPINS:
					UpdateTransitionOutOfFreeSpinMode();
					break;
				case GameStates.TRANSITION_OUT_OF_BONUS:
					UpdateTransitionOutOfBonusRound();
					break;
				case GameStates.SHOWING_BONUS_TRIGGERED:
					UpdateBonusTriggeredState();
					break;

				default:
					break;
            }

			switch (m_eRenderState)
			{
				case RenderStates.SHOWING_REELS:
					UpdateReelPlateLayer();
					UpdatePreSymbolLayer();
					UpdateSymbolsLayer();
					UpdateSavedSymbolsLayer();
					UpdateSymbolOverlayLayer();
					UpdatePaylineLayer();
					UpdatePaylineOverlayLayer();
					UpdateGameOverlayLayer();
					break;

				case RenderStates.SHOWING_PAYCHARTS:
					UpdateReelPlateLayer();
					UpdatePreSymbolLayer();
					UpdateSymbolsLayer();
					UpdateSavedSymbolsLayer();
					UpdateSymbolOverlayLayer();
					UpdatePaylineLayer();
					UpdatePaylineOverlayLayer();
					UpdatePaycharts();
					break;

				case RenderStates.SHOWING_BONUS:
					UpdateBonus();
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// Advances both banner sprites and hands off to PostFiveOfAKind once both have finished
		/// their queued actions. StopFiveOfAKindAnim takes the same hand-off early when the player
		/// skips.
		/// </summary>
		public virtual void UpdateFiveOfAKindState()
		{
			fiveOfAKindSprite[0].Update();
			fiveOfAKindSprite[1].Update();

			if (fiveOfAKindSprite[0].ActionsComplete() && fiveOfAKindSprite[1].ActionsComplete())
			{
				PostFiveOfAKind();
			}
		}

		/// <summary>
		/// Hides the five-of-a-kind visuals, then starts the payout. It queues the total win for
		/// counting, plays the bang-up when something is pending, runs win or loss handling and
		/// session stats, and moves to SHOWING_PAYOUTS with the pay-out tick timer reset.
		/// </summary>
		public void PostFiveOfAKind()
		{
			// Ducks the free-spin music under the bang-up when this free spin has winning lines.
			// The target volume comes from GetFreeSpinMusicVolumeDuringBangup.
			if (IsDoingFreeSpins && currentWinningLines.Size() > 0)
			{
				m_pSampleFreeSpinMusic.SetFade(250f, 100f, GetFreeSpinMusicVolumeDuringBangup());
			}

			fiveOfAKindSprite[0].SetVisible(false);
			fiveOfAKindSprite[1].SetVisible(false);
			m_pFiveKindNumberSprite.ClearActionsQueue();
			m_pFiveKindNumberSprite.SetFadeLevel(0.0f);
			SlotEventDispatcher.Broadcast(new SlotEventPayout(GetTotalWinAmount(), GetTotalBetAmount(), (int)m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed()));

			// Same payout hand-off as StartCountup, reached after the five-of-a-kind intro; the
			// payout event here reports GetTotalBetAmount, as StartCountup does.
			long winAmountForSpin = GetTotalWinAmount();
			// Added rather than assigned, so any credits still pending stay part of the count.
			m_i64CreditsToPayout += winAmountForSpin;

			if (m_i64CreditsToPayout > 0)
			{
				PlayPayingOutSound();
			}

			if (GetTotalWinAmount() > 0)
			{
				HandleWinningSpin();
			}
			else if (GetTotalWinAmount() == 0)
			{
				HandleLosingSpin();
			}

			// Session stats are updated only outside free spins.
			if (!IsDoingFreeSpins)
			{
				UpdateSessionStats(PaidForSpin());
			}

			m_eGameState = GameStates.SHOWING_PAYOUTS;
			// UpdatePayingOutState pays the next slice once more than 15 ms have passed since this
			// timer.
			m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
		}

		/// <summary>
		/// Empty virtual hook, called before the case buttons are drawn.
		/// </summary>
		public virtual void RenderReelPlateButtons()
		{
		}

		/// <summary>
		/// Button enabled states are refreshed only on the reels view, so while paycharts or a
		/// bonus are up the buttons keep their last state. Draws the case buttons and refreshes the
		/// contents of the lines and per-line texts.
		/// </summary>
		public override void RenderSlotCaseButtons()
		{
			if (m_eRenderState == RenderStates.SHOWING_REELS)
			{
				SetCaseButtonsEnabled(!bInputDisabled);
			}
            
			RenderReelPlateButtons();

			collectButton.Draw();
			linesPlayedMinusButton.Draw();
			linesPlayedPlusButton.Draw();
			obderelLinesPlayedText.SetText(m_iPaylinesBetCount.ToString());

			creditsPerLineMinusButton.Draw();
			creditsPerLinePlusButton.Draw();

			// With CONFIG_bShouldDisplayBetPerLineAsCredit set, the raw per-line credit count is
			// shown. Otherwise the value is formatted by GetCreditsString with the current
			// denomination and cash/credits mode.
			if (CONFIG_bShouldDisplayBetPerLineAsCredit)
			{
				obderelCreditsPerLineText.SetText(m_iBetPerLine.ToString());
			} 
			else
			{
				obderelCreditsPerLineText.SetText(PhantomSlotUtil.GetCreditsString(m_iBetPerLine, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine));
			}
			obderelMaxBetButton.Draw();
			obderelRepeatBetButton.Draw();
			obderelPlayButton.Draw();
		}

		/// <summary>
		/// For states 0, 1 and 2, only the current state's spin button is visible and may be
		/// enabled; the other two are hidden and disabled. Any other state value leaves all three
		/// as they were. The collect, line and per-line buttons follow bInputDisabled directly, not
		/// bEnabled.
		/// </summary>
		protected virtual void SetCaseButtonsEnabled(bool bEnabled)
		{
			if (m_iMaxRepeatPlayState == 0)
			{
				obderelMaxBetButton.SetEnabled(bEnabled);
				obderelMaxBetButton.SetVisible(true);
				obderelRepeatBetButton.SetEnabled(false);
				obderelRepeatBetButton.SetVisible(false);
				obderelPlayButton.SetEnabled(false);
				obderelPlayButton.SetVisible(false);
			}
			else if (m_iMaxRepeatPlayState == 1)
			{
				obderelMaxBetButton.SetEnabled(false);
				obderelMaxBetButton.SetVisible(false);
				obderelRepeatBetButton.SetEnabled(false);
				obderelRepeatBetButton.SetVisible(false);
				obderelPlayButton.SetEnabled(bEnabled);
				obderelPlayButton.SetVisible(true);
			}
			else if (m_iMaxRepeatPlayState == 2)
			{
				obderelMaxBetButton.SetEnabled(false);
				obderelMaxBetButton.SetVisible(false);
				obderelRepeatBetButton.SetEnabled(bEnabled);
				obderelRepeatBetButton.SetVisible(true);
				obderelPlayButton.SetEnabled(false);
				obderelPlayButton.SetVisible(false);
			}

			collectButton.SetEnabled(!bInputDisabled);
			linesPlayedMinusButton.SetEnabled(!bInputDisabled);
			linesPlayedPlusButton.SetEnabled(!bInputDisabled);
			creditsPerLineMinusButton.SetEnabled(!bInputDisabled);
			creditsPerLinePlusButton.SetEnabled(!bInputDisabled);
		}

		/// <summary>
		/// Formats credits and total bet, runs the win-meter animation and mini coin spray, and
		/// sizes the win text by its length.
		/// </summary>
		public override void RenderCreditAndBetInformation()
		{
			creditsText.SetText(PhantomSlotUtil.GetCreditsString(m_iCredits, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine));
			betText.SetText(PhantomSlotUtil.GetCreditsString(GetTotalBetAmount(), m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine));

			if (bShowingWinAnimation)
			{
				// Frames step at most once per 77 ms. After frame 12 the counter wraps to 0 and
				// the first loop ends, so a full 13-frame pass lasts about a second.
				if (PhantomUtil.PhantomGetTimeMS() - lastWinAnimUpdateTime > 77f)
				{
					if (++currentWinAnimFrame >= 13)
					{
						currentWinAnimFrame = 0;
						bWinAnimFirstLoop = false;
					}

					lastWinAnimUpdateTime = PhantomUtil.PhantomGetTimeMS();
				}

				// During the first loop, alpha rises with the frame: frame 0 is transparent, frame
				// 6 is 0.5 and frame 12 is opaque. Later loops draw at full opacity.
				if (bWinAnimFirstLoop)
				{
					RenderTransform rt = new RenderTransform();
					rt.color.a = ((float)currentWinAnimFrame) / 12.0f;
					m_pWinAnimationTilemap.DrawMid(currentWinAnimFrame, winAnimDrawRect.Center(), rt);
				}
				else
				{
					m_pWinAnimationTilemap.DrawMid(currentWinAnimFrame, winAnimDrawRect.Center(), null);
				}
			}
			else
			{
				// With no win animation active, the mini coin spray is told to stop on every call.
				// It is still updated and drawn below, so particles already emitted can finish.
				miniCoinSpraySprite.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
			}

			miniCoinSpraySprite.Update();
			miniCoinSpraySprite.Draw();

			// Free spins show the accumulated free-spin win instead of the single-spin win.
			long winAmountToSpace = m_iWinAmount;
			if (IsDoingFreeSpins)
			{
				winAmountToSpace = m_i64FreeSpinWinAmount;
			}

			string winString = PhantomSlotUtil.GetCreditsString(winAmountToSpace, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine);

			// Picks the largest font the string fits. In credit mode, up to 3 characters uses the
			// large font, 4 medium, and longer small. Cash strings carry '$' and '.', so their
			// limits are 5 and 6. For example, "250" is large, "1,250" small and "$12.50" medium.
			if (!ShowAsCash)
			{
				if (winString.Length <= 3)
				{
					winText.SetFont(winMeterLargeFont);
				}
				else if (winString.Length <= 4)
				{
					winText.SetFont(winMeterMediumFont);
				}
				else
				{
					winText.SetFont(winMeterSmallFont);
				}
			}
			else
			{
				if (winString.Length <= 5)
				{
					winText.SetFont(winMeterLargeFont);
				}
				else if (winString.Length <= 6)
				{
					winText.SetFont(winMeterMediumFont);
				}
				else
				{
					winText.SetFont(winMeterSmallFont);
				}
			}
			winText.SetText(winString);
		}

		/// <summary>
		/// Chooses the message by priority. While paying out it shows the current winning line's
		/// text in its paybox colour. Either trigger state shows "Bonus Trigger", base-game spins
		/// show "Good Luck!", the rest of free spins "Bonus Reels In Play", and otherwise it is
		/// empty. Free spins also shift the message left, from 0.5 to 0.47.
		/// </summary>
		public override void RenderDashboardInformationText()
		{
			if (m_eGameState == GameStates.SHOWING_PAYOUTS && currentWinningLines.Size() >= 1)
			{
				// Guarded only by the line count, so m_iCurrentWinningLineIndex must already be a
				// valid index. AdvanceWinningLines keeps it in range by wrapping to 0.
				SetMessageText(currentWinningLines[m_iCurrentWinningLineIndex].text, currentWinningLines[m_iCurrentWinningLineIndex].payboxColor);
			}
			else if (m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED)
			{
				SetMessageText("Bonus Trigger", new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f));
			}
			else if (m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED)
			{
				SetMessageText("Bonus Trigger", new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f));
			}
			else if (m_eGameState == GameStates.SPINNING_REELS && !IsDoingFreeSpins)
			{
				SetMessageText("Good Luck!", new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f));
			}
			else if (IsDoingFreeSpins == true)
			{
				SetMessageText("Bonus Reels In Play", new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f));
			}
			else
			{
				SetMessageText("", new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f));
			}

			if (IsDoingFreeSpins == true)
			{
				SetMessagePosition(0.47f, 0.745f);
			}
			else
			{
				SetMessagePosition(0.5f, 0.745f);
			}
		}

		/// <summary>
		/// The free-spin, bonus and line pay texts all format with the current denomination and
		/// cash/credits mode, so toggling ShowAsCash changes them on the next call.
		/// </summary>
		public override string GetFreeSpinsPaidText(long credits)
		{
			return "Free Spins Pay " + PhantomSlotUtil.GetCreditsString(credits, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine) + "";
		}

		public override string GetBonusPaidText(long credits)
		{
			return "Bonus Pay " + PhantomSlotUtil.GetCreditsString(credits, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine) + "";
		}

		public override string GetLinePayText(int paylineIndex, long creditsWon)
		{
			return "Pays " + PhantomSlotUtil.GetCreditsString(creditsWon, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine);
		}

		/// <summary>
		/// Both layers get the text, but only the center layer is given the colour.
		/// </summary>
		public void SetMessageText(string text, PhantomColor color)
		{
			obderelMessageStrokeText.SetText(text);
			obderelMessageCenterText.SetText(text);
			obderelMessageCenterText.SetColor(color);
		}

		public void SetMessagePosition(float x, float y)
		{
			obderelMessageStrokeText.SetAnchorPosition(x, y);
			obderelMessageCenterText.SetAnchorPosition(x, y);
		}

		/// <summary>
		/// Resets display state before assets load: no anticipation, win animation or big win, tier
		/// -1, a 1000 ms payline cycle, and the max-bet button as the visible spin button. It also
		/// calls InitCoords, whose rect InitButtons needs later.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			InitCoords();
			bDoingAnticipation = false;
			bShowingWinAnimation = false;
			currentWinAnimFrame = 0;
			bInputDisabled = false;
			m_bIncreasedPaylineBetCount = false;
			bShowingBigWin = false;
			iBigWinType = -1;
			m_fPaylineCycleRate = 1000;
			lastWinAnimUpdateTime = PhantomUtil.PhantomGetTimeMS();
			m_bShouldDoFreeSpinMusicFadeIn = false;
			m_iMaxRepeatPlayState = 0;
		}

		public override void InitCoords()
		{
			base.InitCoords();
			SlotUtilityFunctions.GetWinAreaCashCreditsToggleRect(out winAreaCashCreditsToggleRect, m_eSlotType);
		}

		/// <summary>
		/// Draws the overlays back to front: anticipation glow, five-of-a-kind number and banners,
		/// then each tier's big-win sprite and its coin spray. Most of these sprites are updated
		/// here as they are drawn, which advances their queued fades and animations.
		/// </summary>
		public override void RenderGameOverlay()
		{
			m_pReelAnticipationSprite.Update();
			m_pReelAnticipationSprite.Draw();

			m_pFiveKindNumberSprite.Update();
			m_pFiveKindNumberSprite.Draw();

			fiveOfAKindSprite[0].Draw();
			fiveOfAKindSprite[1].Draw();

			for (int i = 0; i < 3; i++)
			{
				m_pBigWinSprite[i].Update();
				m_pBigWinSprite[i].Draw();

				pCoinSpray[i].Update();
				pCoinSpray[i].Draw();
			}

			// The big-win amount reads m_iWinAmount, which the count-up keeps raising, so the
			// figure climbs during the celebration.
			if (bShowingBigWin && m_bShowBigWinText)
			{
				switch (iBigWinType)
				{
					case 0:
						bigWinText.SetAnchorPosition(BigWinTextAnchorPoints[0]);
						break;
					case 1:
						bigWinText.SetAnchorPosition(BigWinTextAnchorPoints[1]);
						break;
					case 2:
						bigWinText.SetAnchorPosition(BigWinTextAnchorPoints[2]);
						break;
					default:
						break;
                }

				bigWinText.SetText(PhantomSlotUtil.GetCreditsString(m_iWinAmount, m_eCurrentDenomination, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine));
				bigWinText.Draw(null);

				// StartCountup mutes payout music during a big win. The music fades back in after
				// 7 s for tiers 0 and 1, or 36 s for mega, measured from bigWinTimer.
				// bigWinSoundDone limits this to one fade.
				float bigWinMusicDelay = 0f;
				switch (iBigWinType)
				{
					case 0:
						bigWinMusicDelay = 7000;
						break;
					case 1:
						bigWinMusicDelay = 7000;
						break;
					case 2:
						bigWinMusicDelay = 36000;
						break;

					default:
						bigWinMusicDelay = 0;
						break;
                }

				if (!bigWinSoundDone && PhantomUtil.PhantomGetTimeMS() - bigWinTimer >= bigWinMusicDelay)
				{
					bigWinSoundDone = true;
					payoutMusic.SetFadeIn(500f);
				}
			}

			// The play-button particles are updated here, but this method does not draw them.
			playButtonParticleSprite.Update();
		}

		/// <summary>
		/// Draws payline art for the current state, then the highlight frames. While bets are
		/// placed with solid paylines on, every bet line is drawn from index 0 up. During payouts
		/// only the current winning line is drawn: a STANDARD line as its payline, and a scatter
		/// (SPECIFIC_SYMBOLS) line as a paybox on each involved symbol. Trigger states draw the
		/// scatter boxes of the first winning line.
		/// </summary>
		public override void RenderPaylineLayer()
		{
			int paylineIndex;
			WinningLineInfo wli;
			SlotSymbolPosition ssp = null;
			if (m_bShowingSolidPaylines && m_eGameState == GameStates.PLACING_BETS && m_iPaylinesBetCount > 0)
			{
				for (int i = 0; i < m_iPaylinesBetCount; i++)
				{
					paylineRenderer.DrawPayline(i, 0, 0, true);
				}
			}
			else if (m_eGameState == GameStates.SHOWING_PAYOUTS || m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
			{
				// The payline index is range-checked against m_iNumberOfPaylines, so a winning
				// line without a real payline draws nothing here.
				if (m_iCurrentWinningLineIndex >= 0 && currentWinningLines.Size() > 0 && currentWinningLines[m_iCurrentWinningLineIndex].paylineIndex >= 0 && currentWinningLines[m_iCurrentWinningLineIndex].paylineIndex < m_iNumberOfPaylines)
				{
					wli = currentWinningLines[m_iCurrentWinningLineIndex];

					if (wli.winningLineType == WinningLineTypes.STANDARD)
					{
						paylineRenderer.DrawPayline(wli.paylineIndex, wli.winningSymbolCount, wli.creditsWon, false);
					}
					else if (wli.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
					{
						for (paylineIndex = 0; paylineIndex < wli.symbolsOfInterest.Size(); paylineIndex++)
						{
							ssp = wli.symbolsOfInterest[paylineIndex];
							paylineRenderer.DrawPaybox(ssp.reel, ssp.row, wli.creditsWon, wli.payboxColor);
						}
					}
				}
			}
			else if (m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED || m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED)
			{
				if (currentWinningLines.Size() > 0)
				{
					wli = currentWinningLines[0];

					if (wli.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
					{
						for (paylineIndex = 0; paylineIndex < wli.symbolsOfInterest.Size(); paylineIndex++)
						{
							ssp = wli.symbolsOfInterest[paylineIndex];
							paylineRenderer.DrawPaybox(ssp.reel, ssp.row, wli.creditsWon, wli.payboxColor);
						}
					}
				}
			}
            
			// Updated on every call, even when nothing is highlighted, so its own timing keeps
			// running.
			highlighter.Update();

			if (m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED || m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED)
			{
				if (currentWinningLines.Size() > 0)
				{
					wli = currentWinningLines[0];
					if (wli.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
					{
						// Grid of 5 reels by 4 visible rows: -1 means not highlighted and 0 marks
						// a scatter symbol. symbolsOfInterest counts the first visible row as 1,
						// hence row - 1, and a row outside 1..4 would fall outside the grid.
						int[,] validScatterPositions = new int[,]
						{
							{-1, -1, -1, -1},
							{-1, -1, -1, -1},
							{-1, -1, -1, -1},
							{-1, -1, -1, -1},
							{-1, -1, -1, -1}
						};

						for (int i = 0; i < wli.symbolsOfInterest.Size(); ++i)
						{
							validScatterPositions[wli.symbolsOfInterest[i].reel, wli.symbolsOfInterest[i].row - 1] = 0;
						}
						highlighter.CreateScatterHighlight(validScatterPositions);
						highlighter.Draw();
					}
				}
			}

			if (m_eGameState == GameStates.SHOWING_PAYOUTS || m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
			{
				if (m_iCurrentWinningLineIndex >= 0 && currentWinningLines.Size() > 0 && currentWinningLines[m_iCurrentWinningLineIndex].paylineIndex >= 0 && currentWinningLines[m_iCurrentWinningLineIndex].paylineIndex < m_iNumberOfPaylines)
				{
					wli = currentWinningLines[m_iCurrentWinningLineIndex];
					if (wli.winningLineType == WinningLineTypes.STANDARD)
					{
						// Highlights the first winningSymbolCount positions along the winning
						// payline.
						highlighter.CreateHighlight(wli.paylineIndex, wli.winningSymbolCount);
						highlighter.Draw();
					} 
					else if (wli.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
					{
						int[,] validScatterPositions = new int[,]
						{
							{-1, -1, -1, -1},
							{-1, -1, -1, -1},
							{-1, -1, -1, -1},
							{-1, -1, -1, -1},
							{-1, -1, -1, -1}
						};

						for (int i = 0; i < wli.symbolsOfInterest.Size(); ++i)
						{
							validScatterPositions[wli.symbolsOfInterest[i].reel, wli.symbolsOfInterest[i].row - 1] = 0;
						}
						highlighter.CreateScatterHighlight(validScatterPositions);
						highlighter.Draw();
					}
				}
			}
		}

		/// <summary>
		/// Queues the five-of-a-kind intro to start 500 ms from now. For 2 to 10 qualifying lines
		/// the plural banner plays with a count number; any other count, normally 1, uses the
		/// singular banner without a number. The transition sample plays now and again about 1066.7
		/// ms after the banner starts.
		/// </summary>
		public void StartFiveOfAKindAnim()
		{
			if (iFiveKindCount > 1 && iFiveKindCount <= 10)
			{
				fiveOfAKindSprite[1].SetVisible(true);
				fiveOfAKindSprite[1].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 500f, 0, 15, 12f, 1, 16, 0, PhantomSpriteInterpolationCurveTypes.NONE, 0f, 0f);
				fiveOfAKindSprite[1].QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 500f + 1066.6666f, fiveOfAKindSample);
			}
			else
			{
				fiveOfAKindSprite[0].SetVisible(true);
				fiveOfAKindSprite[0].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 500f, 0, 15, 12f, 1, 16, 0, PhantomSpriteInterpolationCurveTypes.NONE, 0f, 0f);
				fiveOfAKindSprite[0].QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 500f + 1066.6666f, fiveOfAKindSample);
			}
			fiveOfAKindSample.Play();
			// The number sprite is reset each time, so a cancelled intro cannot leave an old fade
			// or animation queued.
			m_pFiveKindNumberSprite.SetMidPosition(0.5f, 0.2f);
			m_pFiveKindNumberSprite.ClearActionsQueue();
			m_pFiveKindNumberSprite.SetFadeLevel(0.0f);

			if (iFiveKindCount > 1 && iFiveKindCount <= 10)
			{
				m_pFiveKindNumberSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 500f, 0f, 1f, 50f);
			}

			// Each count owns five tiles starting at 5 × count: 2 uses tiles 5..9 and 3 uses
			// 10..14, up to 10 using 45..49.
			switch (iFiveKindCount)
			{
				case 2:
					m_pFiveKindNumberSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 500f, 5, 9, 16f);
					break;
				case 3:
					m_pFiveKindNumberSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 500f, 10, 14, 16f);
					break;
				case 4:
					m_pFiveKindNumberSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 500f, 15, 19, 16f);
					break;
				case 5:
					m_pFiveKindNumberSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 500f, 20, 24, 16f);
					break;
				case 6:
					m_pFiveKindNumberSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 500f, 25, 29, 16f);
					break;
				case 7:
					m_pFiveKindNumberSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 500f, 30, 34, 16f);
					break;
				case 8:
					m_pFiveKindNumberSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 500f, 35, 39, 16f);
					break;
				case 9:
					m_pFiveKindNumberSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 500f, 40, 44, 16f);
					break;
				case 10:
					m_pFiveKindNumberSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 500f, 45, 49, 16f);
					break;
				default:
					break;
            }
		}

		/// <summary>
		/// Cancels every queued banner and number action, fades the sample out, and calls
		/// PostFiveOfAKind directly so the payout starts at once.
		/// </summary>
		public void StopFiveOfAKindAnim()
		{
			fiveOfAKindSprite[0].ClearActionsQueue();
			fiveOfAKindSprite[0].SetVisible(false);

			fiveOfAKindSprite[1].ClearActionsQueue();
			fiveOfAKindSprite[1].SetVisible(false);
			m_pFiveKindNumberSprite.ClearActionsQueue();
			m_pFiveKindNumberSprite.SetFadeLevel(0.0f);
			fiveOfAKindSample.SetFadeOut(100f);
			PostFiveOfAKind();
		}

		/// <summary>
		/// Updates the case buttons only on the reels view, then handles paychart navigation by
		/// mouse and keys. The paychart hit tests run with the same draw region that Draw uses for
		/// RenderPaycharts, and the original region is restored afterwards. M fires MAX_BET in any
		/// view, and FireAction decides whether that does anything.
		/// </summary>
		public override void HandleInput()
		{
			base.HandleInput();

			if (m_eRenderState == RenderStates.SHOWING_REELS)
			{
				collectButton.Update();
				linesPlayedPlusButton.Update();
				creditsPerLinePlusButton.Update();
				obderelMaxBetButton.Update();
				obderelRepeatBetButton.Update();
				obderelPlayButton.Update();
				menuButton.Update();

				if (CONFIG_allowCashCreditsToggle)
				{
					winAreaCreditsOrCashToggleButton.Update();
				}

				if (CONFIG_NeedToDisplayMenuButtons)
				{
					changeDenomButton.Update();
					decreaseBetButton.Update();
					increaseBetButton.Update();
				}
				linesPlayedMinusButton.Update();
				creditsPerLineMinusButton.Update();
			}

			if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
			{
				PhantomRect originalDrawRegion = DrawUtils.GetUnscaledDrawRegionRect();
				if (useHelpScreenSubRegion)
				{
					DrawUtils.SetDrawRegion(helpScreenSubRegion);
				}

				// A click counts when the mouse button is released inside a hit area. The if-else
				// chain allows at most one paychart action per frame from the mouse.
				PhantomPoint p = PhantomUtil.GetCurrentMouseCoord();

				if (paychartPrevButtonMORect.Contains(p))
				{
					if (UnityEngine.Input.GetMouseButtonUp(0))
					{
						FireAction(SlotActions.SHOW_PREVIOUS_PAYCHART);
					}
				}
				else if (paychartReturnButtonMORect.Contains(p))
				{
					if (UnityEngine.Input.GetMouseButtonUp(0))
					{
						FireAction(SlotActions.CLOSE_PAYCHARTS);
					}
				}
				else if (paychartNextButtonMORect.Contains(p))
				{
					if (UnityEngine.Input.GetMouseButtonUp(0))
					{
						FireAction(SlotActions.SHOW_NEXT_PAYCHART);
					}
				}
				if (useHelpScreenSubRegion)
				{
					DrawUtils.SetDrawRegion(originalDrawRegion);
				}
			}

			if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.M))
			{
				FireAction(SlotActions.MAX_BET);
			}

			if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
			{
				if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Comma))
				{
					// Comma on the first chart closes the charts instead of wrapping to the last
					// chart, as SHOW_PREVIOUS_PAYCHART would.
					if (m_iCurrentPaychartIndex != 0)
					{
						FireAction(SlotActions.SHOW_PREVIOUS_PAYCHART);
					}
					else
					{
						FireAction(SlotActions.CLOSE_PAYCHARTS);
					}
				}
				if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Period))
				{
					FireAction(SlotActions.SHOW_NEXT_PAYCHART);
				}
			}
		}

		/// <summary>
		/// Base-game count-up, run at most every 15 ms. With a bang-up length
		/// (m_fFreeSpinsMusicFadeInDelay), the credit meter follows a straight line from its start
		/// value to start plus win over that time; with none, everything pending is paid in one
		/// step. Once nothing is pending, the coin sprays stop, free-spin music resumes if needed,
		/// and CheckPayoutStatus runs if requested.
		/// </summary>
		public override void UpdatePayingOutState()
		{
			if (PhantomUtil.PhantomGetTimeMS() - m_fCreditPaidOutTimer > 15f)
			{
				if (m_i64CreditsToPayout > 0)
				{
					long creditsToAdd = m_i64CreditsToPayout;
					double curGraphPercent = 0.0;
					if (m_fFreeSpinsMusicFadeInDelay > 0)
					{
						curGraphPercent = (PhantomUtil.PhantomGetTimeMS() - m_fCreditCounterStartTime) / m_fFreeSpinsMusicFadeInDelay;
					}

					if (curGraphPercent > 1.0)
					{
						curGraphPercent = 1.0;
					}
					else if (curGraphPercent < 0.0)
					{
						curGraphPercent = 0.0;
					}

					// Target minus current meter gives this tick's slice. For example, with start
					// 1000, win 200 and length 900 ms, the target at 450 ms is 1100, so with 1050
					// on the meter 50 credits are added.
					if (m_fFreeSpinsMusicFadeInDelay > 0)
					{
						creditsToAdd = (long)(curGraphPercent * m_iCreditCounterWinValue + m_iCreditCounterStartValue - m_iCredits);
					}

					// The slice is limited by what is still pending, and the final step brings the
					// pending amount to zero.
					if (m_i64CreditsToPayout >= creditsToAdd)
					{
						m_iWinAmount += creditsToAdd;
						m_iCredits += creditsToAdd;
						m_i64CreditsToPayout -= creditsToAdd;
					}
					else
					{
						m_iWinAmount += m_i64CreditsToPayout;
						m_iCredits += creditsToAdd;
						m_i64CreditsToPayout = 0;
					}
					m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
				}

				if (m_i64CreditsToPayout == 0)
				{
					pCoinSpray[0].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
					pCoinSpray[1].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
					pCoinSpray[2].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
					bShowingWinAnimation = false;
					if (IsDoingFreeSpins)
					{
						ContinueFreeSpinMusic();
					}
					// Until every winning line has been shown, m_fStateUpdateTimer keeps being
					// refreshed.
					if (!m_bShownAllWinningPaylines)
					{
						m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
					}

					if (m_bNeedToCheckPayoutStatus)
					{
						CheckPayoutStatus();
					}
				}
                // Reset on every tick, whether or not credits moved, so the 15 ms gate always
                // measures from the last tick.
                m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
			}
		}

		/// <summary>
		/// Free-spin counterpart of UpdatePayingOutState that counts into m_i64FreeSpinWinAmount
		/// instead of credits. After the count finishes, CheckPayoutStatus waits 2000 ms (0 with
		/// insta spins) from the state timer. That timer is refreshed on every payout tick and
		/// until all winning lines have been shown, so the wait starts after both.
		/// </summary>
		public override void UpdateFreeSpinsPayingOutState()
		{
			if (PhantomUtil.PhantomGetTimeMS() - m_fCreditPaidOutTimer > 15f)
			{
				if (m_i64CreditsToPayout > 0)
				{
					long creditsToAdd = m_i64CreditsToPayout;
					
					double curGraphPercent = (PhantomUtil.PhantomGetTimeMS() - m_fCreditCounterStartTime) / m_fFreeSpinsMusicFadeInDelay;
					
					if (curGraphPercent > 1.0)
					{
						curGraphPercent = 1.0;
					}
					else if (curGraphPercent < 0.0)
					{
						curGraphPercent = 0.0;
					}

					if (m_fFreeSpinsMusicFadeInDelay > 0)
					{
						// Same linear curve as the base game, measured against the free-spin win
						// meter. For example, with start 300, win 100 and length 1500 ms, the
						// target at 750 ms is 350.
						creditsToAdd = (long)(curGraphPercent * m_iCreditCounterWinValue + m_iCreditCounterStartValue - m_i64FreeSpinWinAmount);
					}

					if (m_i64CreditsToPayout >= creditsToAdd)
					{
						m_iWinAmount += creditsToAdd;
						m_i64FreeSpinWinAmount += creditsToAdd;
						m_i64CreditsToPayout -= creditsToAdd;
					}
					else
					{
						m_iWinAmount += m_i64CreditsToPayout;
						m_i64FreeSpinWinAmount += creditsToAdd;
						m_i64CreditsToPayout = 0;
					}
					m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
				}
				else
				{
					pCoinSpray[0].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
					pCoinSpray[1].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
					pCoinSpray[2].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
					bShowingWinAnimation = false;
					if (!m_bShownAllWinningPaylines)
					{
						m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
					}
					float freeSpinPayDisplayDelay = 2000f;
					if (bInstaSpinsEnabled)
					{
						freeSpinPayDisplayDelay = 0f;
					}

					if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > freeSpinPayDisplayDelay)
					{
						CheckPayoutStatus();
					}
				}
                m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
			}

			// Once the bang-up length has passed since PlayPayingOutSound, free-spin music fades
			// back in. The flag is cleared first, so this happens only once per payout.
			if (PhantomUtil.PhantomGetTimeMS() - m_fFreeSpinsMusicFadeInTimer > m_fFreeSpinsMusicFadeInDelay && m_bShouldDoFreeSpinMusicFadeIn)
			{
				m_bShouldDoFreeSpinMusicFadeIn = false;
				if (m_pSampleFreeSpinMusic != null)
				{
					m_pSampleFreeSpinMusic.SetFadeIn(1000f, 100f, 2);
				}
			}
		}

		/// <summary>
		/// Evaluates this spin's wins and chooses how to present them. Without insta spins, a win
		/// of at least 25 times the total bet starts a big-win tier, and smaller wins are scanned
		/// for five-symbol STANDARD lines. A five-of-a-kind enters SHOWING_FIVE_OF_A_KIND and
		/// leaves the count-up to PostFiveOfAKind; otherwise StartCountup runs immediately.
		/// </summary>
		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayouts)
		{
			m_bPaidOutThisSpin = true;
			m_bDoingSkillStop = false;

			if (bDoPaylinePayouts)
			{
				DoPaylinePayouts();
			}

			if (bDoScatterPayouts)
			{
				SetScatterPayout();
			}

			bool bShouldDoFiveOfAKind = false;
			int curFiveOfAKindIndex = 0;
			iFiveKindCount = 0;

			if (!bInstaSpinsEnabled)
			{
				float tempAmt = GetTotalWinAmount();

				// Tiers by multiple of the total bet: 25× up to 100× is big (0), 100× up to 250×
				// is super (1), and 250× or more is mega (2). For example, a 6000 win on a bet of
				// 50 is 120× and picks super. Super and mega reset their sprite to tile 0, while
				// big plays a tile animation instead.
				if (tempAmt >= 25 * GetTotalBetAmount())
				{
					if (tempAmt >= 250 * GetTotalBetAmount())
					{
						iBigWinType = 2;
						m_pBigWinSprite[2].ClearActionsQueue();
						m_pBigWinSprite[2].SetFadeLevel(1.0f);
						m_pBigWinSprite[2].SetCurrentTile(0);
						m_pSampleMegaBigWin.Play();
						pCoinSpray[2].QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
					}
					else if (tempAmt >= 100 * GetTotalBetAmount())
					{
						iBigWinType = 1;
						m_pBigWinSprite[1].ClearActionsQueue();
						m_pBigWinSprite[1].SetFadeLevel(1.0f);
						m_pBigWinSprite[1].SetCurrentTile(0);
						m_pSampleSuperBigWin.Play();
						pCoinSpray[1].QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
					}
					else
					{
						iBigWinType = 0;
						m_pBigWinSprite[0].ClearActionsQueue();
						m_pBigWinSprite[0].SetFadeLevel(1.0f);
						m_pBigWinSprite[0].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 28, 15f, 99, 15, 13, PhantomSpriteInterpolationCurveTypes.NONE, 0f, 0f);
						bigWinSound.Play();
					}
					pCoinSpray[iBigWinType].QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());

					bShowingBigWin = true;
					bigWinTimer = PhantomUtil.PhantomGetTimeMS();
					bigWinSoundDone = false;
				}
				else
				{
					// Counts every five-symbol STANDARD line, and curFiveOfAKindIndex ends on the
					// last one found, which becomes the line shown during the intro. This scan
					// runs only when the win is below the big-win threshold, so a big win never
					// also plays the five-of-a-kind intro.
					iFiveKindCount = 0;
					for (int i = 0; i < currentWinningLines.Size(); i++)
					{
						if (currentWinningLines[i].winningLineType == WinningLineTypes.STANDARD)
						{
							if (currentWinningLines[i].winningSymbolCount == 5)
							{
								bShouldDoFiveOfAKind = true;
								curFiveOfAKindIndex = i;
								iFiveKindCount++;
							}
						}
					}
				}
			}

			// Free-spin music is ducked as soon as winning lines exist, before either the count-up
			// or the intro begins.
			if (IsDoingFreeSpins && currentWinningLines.Size() > 0)
			{
				m_pSampleFreeSpinMusic.SetFade(250f, 100f, GetFreeSpinMusicVolumeDuringBangup());
			}

			// Starts the winning-line display at index 0 and tells listeners which line is being
			// shown.
			if (GetTotalWinAmount() > 0 || currentWinningLines.Size() > 0)
			{
				m_iCurrentWinningLineIndex = 0;
				SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(currentWinningLines, m_iCurrentWinningLineIndex, false));
			}
			if (!bShouldDoFiveOfAKind)
			{
				StartCountup();
			}
			else
			{
				StartFiveOfAKindAnim();

				// The line display is set up here because StartCountup has not run;
				// PostFiveOfAKind starts the count-up after the intro.
				m_eGameState = GameStates.SHOWING_FIVE_OF_A_KIND;
				m_iCurrentWinningLineIndex = curFiveOfAKindIndex;
				m_bShownAllWinningPaylines = false;
				m_bChangedPaylines = true;
				m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
				paylineRenderer.SetLastPaylineChangedTime();
				SetAllWinningSymbolsToAnimate();
				RestartSymbolAnimations();
				PlayWinningSymbolSound();
			}
		}

		/// <summary>
		/// Volume the free-spin music ducks to during a bang-up; the default of 0 silences it.
		/// </summary>
		public virtual int GetFreeSpinMusicVolumeDuringBangup()
		{
			return 0;
		}

		/// <summary>
		/// Queues this spin's win for counting and chooses the next state. With insta spins
		/// everything is paid at once and the game returns to placing bets. Otherwise, any pending
		/// credit or winning line enters SHOWING_PAYOUTS with line cycling and bang-up started. A
		/// losing free spin still enters SHOWING_PAYOUTS with all lines marked shown, and a losing
		/// base spin returns to placing bets.
		/// </summary>
		public virtual void StartCountup()
		{
			if (IsDoingFreeSpins && currentWinningLines.Size() > 0 && m_pSampleFreeSpinMusic != null)
			{
				m_pSampleFreeSpinMusic.SetFade(250f, 100f, GetFreeSpinMusicVolumeDuringBangup());
			}

			// The payout event is sent before any credits move, carrying the full win, bet,
			// denomination and seed.
			SlotEventDispatcher.Broadcast(new SlotEventPayout(GetTotalWinAmount(), GetTotalBetAmount(), (int)m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed()));
			long winAmountForSpin = GetTotalWinAmount();
			m_i64CreditsToPayout += winAmountForSpin;

			if (GetTotalWinAmount() > 0)
			{
				HandleWinningSpin();
			}
			else if (GetTotalWinAmount() == 0)
			{
				HandleLosingSpin();
			}

			if (!IsDoingFreeSpins)
			{
				UpdateSessionStats(PaidForSpin());
			}

			if (bInstaSpinsEnabled)
			{
				if (IsDoingFreeSpins)
				{
					m_i64FreeSpinWinAmount += m_i64CreditsToPayout;
				}
				else
				{
					m_iCredits += m_i64CreditsToPayout;
				}
				m_i64CreditsToPayout = 0;
				ClearWinningLines();
				m_eGameState = GameStates.PLACING_BETS;
				m_bShownAllWinningPaylines = true;
				CheckPayoutStatus();
				return;
			}
			else if (m_i64CreditsToPayout > 0 || currentWinningLines.Size() > 0)
			{
				m_eGameState = GameStates.SHOWING_PAYOUTS;
				m_iCurrentWinningLineIndex = 0;
				m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();

				m_bShownAllWinningPaylines = false;
				m_bChangedPaylines = true;
				m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
				paylineRenderer.SetLastPaylineChangedTime();
				SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(currentWinningLines, m_iCurrentWinningLineIndex, false));
				SetAllWinningSymbolsToAnimate();
				RestartSymbolAnimations();
				PlayWinningSymbolSound();
				if (m_i64CreditsToPayout > 0)
				{
					PlayPayingOutSound();
					if (bShowingBigWin)
					{
						// During a big win the bang-up loop is started but muted.
						// RenderGameOverlay fades it in after the tier's delay.
						payoutMusic.SetVolume(0);
					}
				}
			}
			else if (IsDoingFreeSpins)
			{
				m_eGameState = GameStates.SHOWING_PAYOUTS;
				m_bShownAllWinningPaylines = true;
			}
			else
			{
				m_eGameState = GameStates.PLACING_BETS;
				m_bShownAllWinningPaylines = true;
				CheckPayoutStatus();
			}

			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();

			// The win-meter animation and mini coin spray run for wins above five times the total
			// bet. For example, 1 per line on 20 lines sets the bar at 100, so a win of 150
			// triggers them.
			if (winAmountForSpin > (m_iBetPerLine * m_iPaylinesBetCount * 5))
			{
				bShowingWinAnimation = true;
				bWinAnimFirstLoop = true;
				currentWinAnimFrame = 0;
				miniCoinSpraySprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
			}
		}

		/// <summary>
		/// Steps the total bet up a fixed ladder of payline counts (1, 5, 20, 25, 30, then 40 to
		/// 100 in tens) and resets the per-line bet to CONFIG_defaultBetPerLine. The band comes
		/// from per-line × lines: 5 per line on 5 lines gives 25, which falls in the under-100 band
		/// and sets 20 lines. A value of 500 or more leaves the bet unchanged. A line sample then
		/// plays and the play button becomes the visible spin button.
		/// </summary>
		public virtual void HandleIncreaseBetButton(ButtonEvent e)
		{
			long betScalar = m_iBetPerLine * m_iPaylinesBetCount;

			if (betScalar < 5)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 1;
			}
			else if (betScalar < 25)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 5;
			}
			else if (betScalar < 100)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 20;
			}
			else if (betScalar < 125)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 25;
			}
			else if (betScalar < 150)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 30;
			}
			else if (betScalar < 200)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 40;
			}
			else if (betScalar < 250)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 50;
			}
			else if (betScalar < 300)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 60;
			}
			else if (betScalar < 350)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 70;
			}
			else if (betScalar < 400)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 80;
			}
			else if (betScalar < 450)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 90;
			}
			else if (betScalar < 500)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 100;
			}

			// The cap is applied after the ladder, so a game with fewer paylines tops out at its
			// own payline count.
			if (m_iPaylinesBetCount > m_iNumberOfPaylines)
			{
				m_iPaylinesBetCount = m_iNumberOfPaylines;
			}

			if (m_pLineBetSound == null)
			{
				m_pLineBetSound = new PhantomSample();
			}

			// Counts above 50 are shifted down by 50 before wrapping into the 30 samples. So 100
			// lines plays lineSamples[20] (line21), and so does 20 lines.
			if (m_iPaylinesBetCount > 50)
			{
				m_pLineBetSound = lineSamples[(m_iPaylinesBetCount - 50) % 30];
			}
			else
			{
				m_pLineBetSound = lineSamples[(m_iPaylinesBetCount) % 30];
			}
			m_pLineBetSound.Play();
			m_iMaxRepeatPlayState = 1;

		}

		/// <summary>
		/// Steps down the same ladder: above 500 gives 100 lines, above 450 gives 90, and so on
		/// down to above 5 giving 1 line; 5 or less is left unchanged. For example, 5 per line on
		/// 20 lines is 100, which falls in the above-25 band and drops to 5 lines. The per-line bet
		/// resets to the default, and the same sound mapping as the increase handler follows.
		/// </summary>
		public virtual void HandleDecreaseBetButton(ButtonEvent e)
		{
			long betScalar = m_iBetPerLine * m_iPaylinesBetCount;

			if (betScalar > 500)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 100;
			}
			else if (betScalar > 450)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 90;
			}
			else if (betScalar > 400)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 80;
			}
			else if (betScalar > 350)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 70;
			}
			else if (betScalar > 300)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 60;
			}
			else if (betScalar > 250)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 50;
			}
			else if (betScalar > 200)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 40;
			}
			else if (betScalar > 150)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 30;
			}
			else if (betScalar > 125)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 25;
			}
			else if (betScalar > 100)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 20;
			}
			else if (betScalar > 25)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 5;
			}
			else if (betScalar > 5)
			{
				m_iBetPerLine = CONFIG_defaultBetPerLine;
				m_iPaylinesBetCount = 1;
			}

			if (m_pLineBetSound == null)
			{
				m_pLineBetSound = new PhantomSample();
			}

			if (m_iPaylinesBetCount > 50)
			{
				m_pLineBetSound = lineSamples[(m_iPaylinesBetCount - 50) % 30];
			}
			else
			{
				m_pLineBetSound = lineSamples[(m_iPaylinesBetCount) % 30];
			}

			m_pLineBetSound.Play();
			m_iMaxRepeatPlayState = 1;
		}

		/// <summary>
		/// The menu opens the paycharts through FireAction, so the same state checks and payout
		/// skipping apply.
		/// </summary>
		public virtual void HandleMenuButton(ButtonEvent e)
		{
			FireAction(SlotActions.SHOW_PAYCHART);
		}

		/// <summary>
		/// Calls DoShowInsertMoney directly, without the OkToShowInsertMoneyDiaglogue check that
		/// SHOW_INSERT_MONEY goes through in FireAction.
		/// </summary>
		public void HandleDenomButton(ButtonEvent e)
		{
			DoShowInsertMoney();
		}

		/// <summary>
		/// Once none of the five reels reports spinning, clears the message line and fades out the
		/// spin music. This runs on every update in that state, so the fade call repeats until the
		/// state changes.
		/// </summary>
		public override void UpdateSpinningReelsState()
		{
			base.UpdateSpinningReelsState();
			int i;

			bool bStillSpinning = false;
			for (i = 0; i < GAME_REEL_COUNT; i++)
			{
				if (slotReels[i].IsSpinning())
				{
					bStillSpinning = true;
				}
			}

			if (!bStillSpinning)
			{
				SetMessageText("", new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f));
				spinMusic.SetFadeOut(100f);
			}
		}

		/// <summary>
		/// Every reel is set to adjust when stopping. Base-game spins with storyboard on pick spin
		/// music from reelSpinSamples; the int overload of Random.Range excludes its upper bound,
		/// so indices 1 through 8 are drawn. A paid spin at full per-line bet on all paylines plays
		/// the max-bet sound.
		/// </summary>
		public override void SetAllReelsToSpin()
		{
			base.SetAllReelsToSpin();
			for (int i = 0; i < 5; i++)
			{
				slotReels[i].bAlwaysAdjustWhenStopping = true;
			}
			if (!IsDoingFreeSpins && storyboardOn)
			{
				spinMusic = reelSpinSamples[UnityEngine.Random.Range(1, NUM_OF_REEL_SPIN_SAMPLES)];
				spinMusic.Play();
			}

			if (!IsDoingFreeSpins && PaidForSpin() && m_iBetPerLine == m_iMaxBetPerLine && m_iPaylinesBetCount == m_iNumberOfPaylines)
			{
				m_pSampleMaxBet.Play();
			}
		}

		/// <summary>
		/// Fades free-spin music out over a short 20 ms, and only if it is currently playing.
		/// </summary>
		public override void StopFreeSpinMusic()
		{
			if (m_pSampleFreeSpinMusic != null && m_pSampleFreeSpinMusic.IsPlaying(0) == true)
			{
				m_pSampleFreeSpinMusic.SetFadeOut(20f, 100f, 4);
			}
		}

		/// <summary>
		/// Picks a bang-up tier from 1 to 19 from the win measured in per-line bets, then nudges
		/// the tier by bet size. From the final tier it sets the count-up length and stinger delay,
		/// starts payoutMusic, and records the count-up start time and values.
		/// </summary>
		public override void PlayPayingOutSound()
		{
			// Integer division: a win of 100 at 2 per line gives 50, which passes > 41 and lands
			// on tier 6.
			long numOfCreds = GetTotalWinAmount() / m_iBetPerLine;
			int bangInt = 0;

			if (numOfCreds > 10000000)
			{
				bangInt = 19;
			}
			else if (numOfCreds > 801)
			{
				bangInt = 18;
			}
			else if (numOfCreds > 641)
			{
				bangInt = 17;
			}
			else if (numOfCreds > 481)
			{
				bangInt = 16;
			}
			else if (numOfCreds > 401)
			{
				bangInt = 15;
			}
			else if (numOfCreds > 321)
			{
				bangInt = 14;
			}
			else if (numOfCreds > 281)
			{
				bangInt = 13;
			}
			else if (numOfCreds > 241)
			{
				bangInt = 12;
			}
			else if (numOfCreds > 201)
			{
				bangInt = 11;
			}
			else if (numOfCreds > 161)
			{
				bangInt = 10;
			}
			else if (numOfCreds > 129)
			{
				bangInt = 9;
			}
			else if (numOfCreds > 97)
			{
				bangInt = 8;
			}
			else if (numOfCreds > 65)
			{
				bangInt = 7;
			}
			else if (numOfCreds > 41)
			{
				bangInt = 6;
			}
			else if (numOfCreds > 33)
			{
				bangInt = 5;
			}
			else if (numOfCreds > 25)
			{
				bangInt = 4;
			}
			else if (numOfCreds > 17)
			{
				bangInt = 3;
			}
			else if (numOfCreds > 9)
			{
				bangInt = 2;
			}
			else
			{
				bangInt = 1;
			}


			// A total bet above two thirds of the maximum (all paylines at max per line) raises
			// the tier by one, and one below a third lowers it; the result is then clamped to
			// 1..19. Continuing the example, 2 per line on 40 of 50 lines with a max of 2 is 80 of
			// 100, so tier 6 becomes 7.
			if (m_iBetPerLine * m_iPaylinesBetCount > m_iNumberOfPaylines * m_iMaxBetPerLine * (2.0f / 3.0f))
			{
				bangInt += 1;//bigger bet alters bang sounds, hear more "close" wins
			}
			else if (m_iBetPerLine * m_iPaylinesBetCount < m_iNumberOfPaylines * m_iMaxBetPerLine * (1.0f / 3.0f))
			{
				bangInt -= 1;//smaller bet alters bang sounds, hear fewer "close" wins
			}

			if (bangInt <= 0)
			{
				bangInt = 1;
			}
			else if (bangInt > 19)
			{
				bangInt = 19;
			}

			// Both tables key on the final tier. The first sets m_fFreeSpinsMusicFadeInDelay,
			// which the paying-out updates use as the count-up duration in ms; tiers 1 and 2 get 0
			// and so pay in one step. For example, tier 7 counts over 2400 ms with its stinger 800
			// ms in.
			float stingerDelay = 0f;
			switch (bangInt)
			{
				case 1:
				default:
					m_fFreeSpinsMusicFadeInDelay = 0;
					break;
				case 2:
					m_fFreeSpinsMusicFadeInDelay = 0;
					break;
				case 3:
					m_fFreeSpinsMusicFadeInDelay = 450;
					break;
				case 4:
					m_fFreeSpinsMusicFadeInDelay = 900;
					break;
				case 5:
					m_fFreeSpinsMusicFadeInDelay = 1200;
					break;
				case 6:
					m_fFreeSpinsMusicFadeInDelay = 1500;
					break;
				case 7:
					m_fFreeSpinsMusicFadeInDelay = 2400;
					break;
				case 8:
					m_fFreeSpinsMusicFadeInDelay = 2800;
					break;
				case 9:
					m_fFreeSpinsMusicFadeInDelay = 3500;
					break;
				case 10:
					m_fFreeSpinsMusicFadeInDelay = 3700;
					break;
				case 11:
					m_fFreeSpinsMusicFadeInDelay = 5400;
					break;
				case 12:
					m_fFreeSpinsMusicFadeInDelay = 6800;
					break;
				case 13:
					m_fFreeSpinsMusicFadeInDelay = 9800;
					break;
				case 14:
					m_fFreeSpinsMusicFadeInDelay = 15500;
					break;
				case 15:
					m_fFreeSpinsMusicFadeInDelay = 22250;
					break;
				case 16:
					m_fFreeSpinsMusicFadeInDelay = 28000;
					break;
				case 17:
					m_fFreeSpinsMusicFadeInDelay = 34000;
					break;
				case 18:
					m_fFreeSpinsMusicFadeInDelay = 39500;
					break;
				case 19:
					m_fFreeSpinsMusicFadeInDelay = 48000;
					break;
			}

			switch (bangInt)
			{
				case 1:
				default:
					stingerDelay = 0;
					break;
				case 2:
					stingerDelay = 0;
					break;
				case 3:
					stingerDelay = 0;
					break;
				case 4:
					stingerDelay = 300;
					break;
				case 5:
					stingerDelay = 435;
					break;
				case 6:
					stingerDelay = 735;
					break;
				case 7:
					stingerDelay = 800;
					break;
				case 8:
					stingerDelay = 400;
					break;
				case 9:
					stingerDelay = 883;
					break;
				case 10:
					stingerDelay = 932;
					break;
				case 11:
					stingerDelay = 900;
					break;
				case 12:
					stingerDelay = 850;
					break;
				case 13:
					stingerDelay = 540;
					break;
				case 14:
					stingerDelay = 780;
					break;
				case 15:
					stingerDelay = 725;
					break;
				case 16:
					stingerDelay = 535;
					break;
				case 17:
					stingerDelay = 520;
					break;
				case 18:
					stingerDelay = 500;
					break;
				case 19:
					stingerDelay = 668;
					break;
			}

			// With bang-up sound off, the count-up still runs on the timings set above. bangInt -
			// 1 maps tier 7 to bang7 and stinger7, and tiers 1 to 3 get no stinger.
			if (m_bAllowBangupSound)
			{
				if (bangInt > 3)
				{
					payoutMusic.Start(bangSamples[bangInt - 1], stingerSamples[bangInt - 1], stingerDelay);
				}
				else
				{
					payoutMusic.Start(bangSamples[bangInt - 1], null, stingerDelay);
				}
			}

			// The count-up starts from the meter it will move: the free-spin win during free
			// spins, credits otherwise.
			m_fCreditCounterStartTime = PhantomUtil.PhantomGetTimeMS();
			if (IsDoingFreeSpins)
			{
				m_iCreditCounterStartValue = m_i64FreeSpinWinAmount;
			}
			else
			{
				m_iCreditCounterStartValue = m_iCredits;
			}
			m_iCreditCounterWinValue = GetTotalWinAmount();
			// Arms the one-time free-spin music fade-in that UpdateFreeSpinsPayingOutState checks.
			m_fFreeSpinsMusicFadeInTimer = PhantomUtil.PhantomGetTimeMS();
			m_bShouldDoFreeSpinMusicFadeIn = true;
		}

		/// <summary>
		/// Stops the payout loop unless payouts are showing with nothing left to pay, so the loop
		/// can play out after a completed count-up. The coin sprays are always stopped.
		/// </summary>
		public override void StopCreditCounterLoop()
		{
			if (m_eGameState != GameStates.SHOWING_PAYOUTS || m_i64CreditsToPayout != 0)
			{
				payoutMusic.Stop();
			}

			pCoinSpray[0].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
			pCoinSpray[1].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
			pCoinSpray[2].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
		}

		/// <summary>
		/// Steps back one chart, wrapping from chart 0 to the last chart.
		/// </summary>
		public override void DoShowPreviousPaychart()
		{
			if (--m_iCurrentPaychartIndex < 0)
			{
				m_iCurrentPaychartIndex = m_iNumberOfPaycharts - 1;
			}
			m_pMenuPreviousButtonSound.Play();
		}

		/// <summary>
		/// From the reels view this opens the charts at index 0; inside the charts it steps forward
		/// and wraps to 0 after the last chart.
		/// </summary>
		public override void DoShowNextPaychart()
		{
			if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
			{
				SlotEventDispatcher.Broadcast(new SlotEventShowPaycharts());
				m_eRenderState = RenderStates.SHOWING_PAYCHARTS;
				m_iCurrentPaychartIndex = 0;
				m_pMenuButtonSound.Play();
			}
			else
			{
				if (++m_iCurrentPaychartIndex >= m_iNumberOfPaycharts)
				{
					m_iCurrentPaychartIndex = 0;
				}
				m_pMenuNextButtonSound.Play();
			}
		}

		public override void DoClosePaycharts()
		{
			SlotEventDispatcher.Broadcast(new SlotEventClosePaycharts());
			m_eRenderState = RenderStates.SHOWING_REELS;
			m_iCurrentPaychartIndex = 0;
			m_pMenuExitButtonSound.Play();
		}

		/// <summary>
		/// Draws back to front in the listed order, so later calls cover earlier ones.
		/// RenderSymbolsSecondLayer follows the paylines, so second-layer symbol animations appear
		/// above them. With drawSlotInPaycharts off and charts open, the reels are skipped but the
		/// highlighter is still updated to keep its timing. RenderTopPillars is called last in
		/// every view.
		/// </summary>
		public override void Draw()
		{
			if (m_eRenderState == RenderStates.SHOWING_BONUS)
			{
				RenderBonusRound();
			}
			else
			{
				if (drawSlotInPaycharts || m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
				{
					RenderReelPlateLayer();
					RenderCaseDenomination();
					RenderGameLogoAndInfoBanners();
					RenderSlotCaseButtons();
					RenderPreSymbolLayer();
					RenderSymbolsLayer();
					RenderSavedSymbolsLayer();
					RenderSymbolOverlayLayer();
					RenderPaylineLayer();
					RenderPaylineOverlayLayer();
					RenderSymbolsSecondLayer();
					RenderCreditAndBetInformation();
					RenderDashboardInformationText();
					RenderGameOverlay();
				}
				else
				{
					highlighter.Update();
				}

				if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
				{
					PhantomRect originalDrawRegion = DrawUtils.GetUnscaledDrawRegionRect();
					if (useHelpScreenSubRegion)
					{
						DrawUtils.SetDrawRegion(helpScreenSubRegion);
					}
					RenderPaycharts();
					if (useHelpScreenSubRegion)
					{
						DrawUtils.SetDrawRegion(originalDrawRegion);
					}
				}
			}

			RenderTopPillars();
		}

		/// <summary>
		/// Draws the background, then the page for the current index: 0 to 6 map to payglass1
		/// through payglass7, and any other index shows only background and panel. Then it draws
		/// the button panel and the hover art for whichever hit area holds the mouse.
		/// </summary>
		public override void RenderPaycharts()
		{
			paychartBackgroundTexture.Draw(paychartBackgroundDrawRect, null);

			if (m_iCurrentPaychartIndex == 0)
			{
				payglass1Drawable.Draw(paychartDrawRect, null);
			}
			else if (m_iCurrentPaychartIndex == 1)
			{
				payglass2Drawable.Draw(paychartDrawRect, null);
			}
			else if (m_iCurrentPaychartIndex == 2)
			{
				payglass3Drawable.Draw(paychartDrawRect, null);
			}
			else if (m_iCurrentPaychartIndex == 3)
			{
				payglass4Drawable.Draw(paychartDrawRect, null);
			}
			else if (m_iCurrentPaychartIndex == 4)
			{
				payglass5Drawable.Draw(paychartDrawRect, null);
			}
			else if (m_iCurrentPaychartIndex == 5)
			{
				payglass6Drawable.Draw(paychartDrawRect, null);
			}
			else if (m_iCurrentPaychartIndex == 6)
			{
				payglass7Drawable.Draw(paychartDrawRect, null);
			}

			paychartPanel.Draw(paychartButtonPanelDrawRect, null);

			PhantomPoint p = PhantomUtil.GetCurrentMouseCoord();

			if (paychartPrevButtonMORect.Contains(p))
			{
				paychartPrevButton.Draw(paychartPrevButtonMODrawRect, null);
			}
			else if (paychartReturnButtonMORect.Contains(p))
			{
				paychartReturnButton.Draw(paychartReturnButtonMODrawRect, null);
			}
			else if (paychartNextButtonMORect.Contains(p))
			{
				paychartNextButton.Draw(paychartNextButtonMODrawRect, null);
			}
		}

		/// <summary>
		/// Before a new spin, ends any big-win presentation. Its samples and sprites fade out over
		/// 250 ms, all coin sprays stop, and winning-symbol sounds still playing fade out.
		/// </summary>
		public override void PreSpinCleanUp()
		{
			base.PreSpinCleanUp();

			bShowingBigWin = false;
			bigWinSound.SetFadeOut(250f);
			m_pSampleSuperBigWin.SetFadeOut(250f);
			m_pSampleMegaBigWin.SetFadeOut(250f);

			for (int i = 0; i < 3; i++)
			{
				m_pBigWinSprite[i].ClearActionsQueue();
				m_pBigWinSprite[i].QueueFade(PhantomUtil.PhantomGetTimeMS(), 0.0f, 250f);
			}

			pCoinSpray[0].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
			pCoinSpray[1].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
			pCoinSpray[2].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
			miniCoinSpraySprite.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());

			if (m_pSampleWinningWild.IsPlaying())
			{
				m_pSampleWinningWild.SetFadeOut(250f);
			}
			if (m_pSampleWinningSymbol.IsPlaying())
			{
				m_pSampleWinningSymbol.SetFadeOut(250f);
			}
		}

		/// <summary>
		/// Fades free-spin music in if it is stopped, mid-fade or silent. If no free-spin sample
		/// exists yet, it is started instead.
		/// </summary>
		public void ContinueFreeSpinMusic()
		{
			if (m_pSampleFreeSpinMusic != null)
			{
				if (!m_pSampleFreeSpinMusic.IsPlaying() || m_pSampleFreeSpinMusic.IsFading() || m_pSampleFreeSpinMusic.GetVolume() <= 0 || m_pSampleFreeSpinMusic.GetVolume() <= 0)
				{
					m_pSampleFreeSpinMusic.SetFadeIn(1000f, 100f, 2);
				}
			}
			else
			{
				StartFreeSpinMusic();
			}
		}

		/// <summary>
		/// When a reel lands, any anticipation glow stops and fades from its current level to 0
		/// over 150 ms.
		/// </summary>
		public override void HandleReelLandedEvent(int reel, int row)
		{
			base.HandleReelLandedEvent(reel, row);
			bDoingAnticipation = false;
			m_pReelAnticipationSprite.ClearActionsQueue();
			m_pReelAnticipationSprite.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
			m_pReelAnticipationSprite.QueueFade(PhantomUtil.PhantomGetTimeMS(), m_pReelAnticipationSprite.GetFadeLevel(), 0.0f, 150f);
		}

		/// <summary>
		/// reel is 1-based here, so reel 1 plays anticipationSound[0]. All anticipation sounds stop
		/// first so only one plays, and spin music fades out. The glow is placed on that reel at
		/// row 2's midpoint shifted by half a symbol height, then fades in over 150 ms and starts
		/// animating.
		/// </summary>
		public virtual void DoReelAnticipation(int reel)
		{
			for (int i = 0; i < 4; i++)
			{
				anticipationSound[i].Stop();
			}

			anticipationSound[reel - 1].Play();
			bDoingAnticipation = true;
			anticipationReel = reel;
			spinMusic.SetFadeOut(100f);
			m_pReelAnticipationSprite.SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(reel, 2, m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition(reel, 2, m_eSlotType).y + (SlotUtilityFunctions.GetSymbolHeight(m_eSlotType) / 2));
			m_pReelAnticipationSprite.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0.0f, 1.0f, 150f);
			m_pReelAnticipationSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
		}

		/// <summary>
		/// Draws every reel position 0..5 that is not invisible, while the reel's fade is not
		/// complete. Alpha follows the reel fade and is clamped to 0..1; for example, 75 ms into a
		/// 150 ms fade-in gives 0.5. Animating symbols in rows 1 to the row count use
		/// RenderSymbolAnimation unless they belong to the second layer. All others draw as still
		/// images clipped to the reel window.
		/// </summary>
		public override void RenderSymbolsLayer()
		{
			int i = 0;
			int j = 0;

			float curXPos = 0.0f;
			float curYPos = 0.0f;

			RenderTransform rt = new RenderTransform();

			for (i = 0; i < 5; i++)
			{
				for (j = 0; j < 6; j++)
				{
					if (slotReels[i].iFadeState != ReelFadeStates.FADE_COMPLETE && slotReels[i].slotSymbolAnimStates[j] != SymbolAnimStates.INVISIBLE)
					{
						if (slotReels[i].iFadeState == ReelFadeStates.FADE_IN)
						{
							rt.color.a = (PhantomUtil.PhantomGetTimeMS() - slotReels[i].fFadeTimer) / slotReels[i].fFadeLength;
						}
						else if (slotReels[i].iFadeState == ReelFadeStates.FADE_OUT)
						{
							rt.color.a = 1.0f - (PhantomUtil.PhantomGetTimeMS() - slotReels[i].fFadeTimer) / slotReels[i].fFadeLength;
						}
						else
						{
							rt.color.a = 1.0f;
						}

						if (rt.color.a > 1.0f)
						{
							rt.color.a = 1.0f;
						}
						else if (rt.color.a < 0.0f)
						{
							rt.color.a = 0.0f;
						}

						PhantomPoint p = SlotUtilityFunctions.GetSymbolMidPosition(i, j, m_eSlotType);
						curXPos = p.x;
						// fCurrentYOffset shifts the whole reel while it scrolls.
						curYPos = p.y + (slotReels[i].fCurrentYOffset);

						if (slotReels[i].slotSymbolAnimStates[j] == SymbolAnimStates.ANIMATING && j >= 1 && j <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType))
						{
							if (!SymbolAnimatesOnSecondLayer(slotReels[i].slotSymbolTypes[j]))
							{
								RenderSymbolAnimation(slotReels[i].slotSymbolTypes[j], i, j);
							}
						}
						else
						{
							DrawUtils.SetClipRect(SlotUtilityFunctions.GetSlotReelsClipRect(m_eSlotType));
							animatingSymbols[slotReels[i].slotSymbolTypes[j]].DrawMid(curXPos, curYPos, false, rt);
							DrawUtils.UnSetClipRect();
						}
					}
				}
			}
		}

		/// <summary>
		/// Second pass over the same positions. It draws only the animating symbols that
		/// SymbolAnimatesOnSecondLayer selects, which RenderSymbolsLayer skipped, and Draw calls it
		/// after the payline layers.
		/// </summary>
		public virtual void RenderSymbolsSecondLayer()
		{
			int i = 0;
			int j = 0;

			RenderTransform rt = new RenderTransform();

			for (i = 0; i < 5; i++)
			{
				for (j = 0; j < 6; j++)
				{
					if (slotReels[i].iFadeState != ReelFadeStates.FADE_COMPLETE && slotReels[i].slotSymbolAnimStates[j] != SymbolAnimStates.INVISIBLE)
					{
						if (slotReels[i].iFadeState == ReelFadeStates.FADE_IN)
						{
							rt.color.a = (PhantomUtil.PhantomGetTimeMS() - slotReels[i].fFadeTimer) / slotReels[i].fFadeLength;
						}
						else if (slotReels[i].iFadeState == ReelFadeStates.FADE_OUT)
						{
							rt.color.a = 1.0f - (PhantomUtil.PhantomGetTimeMS() - slotReels[i].fFadeTimer) / slotReels[i].fFadeLength;
						}
						else
						{
							rt.color.a = 1.0f;
						}

						if (rt.color.a > 1.0f)
						{
							rt.color.a = 1.0f;
						}
						else if (rt.color.a < 0.0f)
						{
							rt.color.a = 0.0f;
						}

						if (slotReels[i].slotSymbolAnimStates[j] == SymbolAnimStates.ANIMATING && j >= 1 && j <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType))
						{
							if (SymbolAnimatesOnSecondLayer(slotReels[i].slotSymbolTypes[j]))
							{
								RenderSymbolAnimation(slotReels[i].slotSymbolTypes[j], i, j);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// After the base adds a payline, plays the sample for the new count: count - 1, shifted
		/// down by 50 above 50, then wrapped by 30. For example, 35 lines plays lineSamples[4]
		/// (line05) and 60 lines plays lineSamples[9] (line10). Also switches to the play button.
		/// </summary>
		public override void DoBetOnePayline()
		{
			base.DoBetOnePayline();

			m_iMaxRepeatPlayState = 1;

			if (m_pLineBetSound == null)
			{
				m_pLineBetSound = new PhantomSample();
			}

			if (m_iPaylinesBetCount > 50)
			{
				m_pLineBetSound = lineSamples[(m_iPaylinesBetCount - 50 - 1) % 30];
			}
			else
			{
				m_pLineBetSound = lineSamples[(m_iPaylinesBetCount - 1) % 30];
			}
			m_pLineBetSound.Play();
		}

		/// <summary>
		/// Same case switch and sound mapping, applied after the base removes a payline.
		/// </summary>
		public override void DoBetOneLessPayline()
		{
			base.DoBetOneLessPayline();

			m_iMaxRepeatPlayState = 1;

			if (m_pLineBetSound == null)
			{
				m_pLineBetSound = new PhantomSample();
			}

			if (m_iPaylinesBetCount > 50)
			{
				m_pLineBetSound = lineSamples[(m_iPaylinesBetCount - 50 - 1) % 30];
			}
			else
			{
				m_pLineBetSound = lineSamples[(m_iPaylinesBetCount - 1) % 30];
			}
			m_pLineBetSound.Play();
		}

		/// <summary>
		/// The restricted index is read before the base call, so the sample matches the per-line
		/// step from before this change. The index must be within 0..4 for linemechSamples.
		/// </summary>
		public override void DoBetOneCredit()
		{
			int betMultiplier = GetBetPerLineRestrictedIndex();
			base.DoBetOneCredit();

			m_iMaxRepeatPlayState = 1;

			if (CONFIG_playBetChangeSamples)
			{
				if (m_pBetPerLineSound == null)
				{
					m_pBetPerLineSound = new PhantomSample();
				}

				m_pBetPerLineSound = linemechSamples[betMultiplier];
				m_pBetPerLineSound.Play();
			}
		}

		/// <summary>
		/// Same ordering as DoBetOneCredit: the index is taken before the base lowers the per-line
		/// bet.
		/// </summary>
		public override void DoBetOneLessCredit()
		{
			int betMultiplier = GetBetPerLineRestrictedIndex();
			base.DoBetOneLessCredit();

			m_iMaxRepeatPlayState = 1;

			if (CONFIG_playBetChangeSamples)
			{
				if (m_pBetPerLineSound == null)
				{
					m_pBetPerLineSound = new PhantomSample();
				}

				m_pBetPerLineSound = linemechSamples[betMultiplier];
				m_pBetPerLineSound.Play();
			}
		}

		/// <summary>
		/// Resets all symbols to idle, then animates those in the current winning line. For a
		/// STANDARD line, the row on each of the first winningSymbolCount reels comes from the
		/// payline shape, and only symbols of the winning type or wilds animate. A scatter line
		/// animates each listed position. An out-of-range line index leaves everything idle.
		/// </summary>
		public override void SetAllWinningSymbolsToAnimate()
		{
			SetAllSymbolsState(SymbolStates.IDLE);

			if (m_iCurrentWinningLineIndex >= 0 && m_iCurrentWinningLineIndex < currentWinningLines.Size())
			{
				int i;
				int row;
				SlotSymbolPosition ssp;
				WinningLineInfo wli = currentWinningLines[m_iCurrentWinningLineIndex];

				if (wli.winningLineType == WinningLineTypes.STANDARD)
				{
					for (i = 0; i < wli.winningSymbolCount; i++)
					{
						row = SlotUtilityFunctions.GetPaylineShape(wli.paylineIndex, m_eSlotType).paylineIndexes[i];
						if (wli.IsWinningSymbolType(slotReels[i].GetReelSymbol(row)) || slotReels[i].GetReelSymbol(row) == GetWildSymbol())
						{
							slotReels[i].SetSymbolToAnimate(row);
						}
					}
				}
				else if (wli.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
				{
					for (i = 0; i < wli.symbolsOfInterest.Size(); i++)
					{
						ssp = wli.symbolsOfInterest[i];
						slotReels[ssp.reel].SetSymbolToAnimate(ssp.row);
					}
				}
			}
		}

		/// <summary>
		/// Moves to the next winning line, wrapping to 0 and marking all lines shown after the
		/// last. The symbol sound is stopped and replayed only while lines remain unshown, so it
		/// goes quiet from the wrap onward.
		/// </summary>
		public override void AdvanceWinningLines()
		{
			int oldIndex = m_iCurrentWinningLineIndex;
			if (++m_iCurrentWinningLineIndex >= currentWinningLines.Size())
			{
				m_iCurrentWinningLineIndex = 0;
				m_bShownAllWinningPaylines = true;
			}

			if (m_iCurrentWinningLineIndex != oldIndex)
			{
				m_bChangedPaylines = true;
			}

			paylineRenderer.SetLastPaylineChangedTime();
			SetAllWinningSymbolsToAnimate();
			RestartSymbolAnimations();
			m_pSampleWinningSymbol.Stop();

			if (!m_bShownAllWinningPaylines)
			{
				PlayWinningSymbolSound();
			}
		}

		/// <summary>
		/// During payouts, advances the line display once m_fPaylineCycleRate ms have passed and no
		/// non-looping symbol animation is still running, so each one-shot animation plays to its
		/// end. With no winning lines, marks all lines as shown and returns.
		/// </summary>
		public override void UpdatePaylineLayer()
		{
			if (m_eGameState == GameStates.SHOWING_PAYOUTS || m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
			{
				if (currentWinningLines.Size() < 1)
				{
					m_bShownAllWinningPaylines = true;
					return;
				}

				bool isAnimating = false;

				for (int i = 0; i < m_iNumberOfReels; i++)
				{
					for (int j = 0; j < 6; j++)
					{
						if (slotReels[i].slotSymbolAnimStates[j] == SymbolAnimStates.ANIMATING)
						{
							if (!animatingSymbols[GetSymbolImageIndex(i, j)].Loops() && animatingSymbols[GetSymbolImageIndex(i, j)].IsAnimating())
							{
								isAnimating = true;
								// break leaves only the row loop and the reel loop continues,
								// which does not change the result.
								break;
							}
						}
					}
				}

				if (!isAnimating && PhantomUtil.PhantomGetTimeMS() - m_fPaylineChangedTimer > m_fPaylineCycleRate)
				{
					AdvanceWinningLines();
					m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
					SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(currentWinningLines, m_iCurrentWinningLineIndex, false));
				}
			}
		}

		public override void PlayWinningSymbolSound()
		{
			base.PlayWinningSymbolSound();
		}

		/// <summary>
		/// Finishes a payout at once. It stops symbol, bang-up and big-win sounds, resumes
		/// free-spin music, and moves all pending credits into the free-spin win or credits as well
		/// as the win meter. When nothing was pending, CheckPayoutStatus runs instead.
		/// </summary>
		public override void AwardRemainingCredits()
		{
			m_pSampleWinningSymbol.Stop();
			m_pSampleWinningWild.Stop();
			StopCreditCounterLoop();
			bigWinSound.SetFadeOut(100f);
			m_pSampleSuperBigWin.SetFadeOut(100f);
			m_pSampleMegaBigWin.SetFadeOut(100f);

			if (IsDoingFreeSpins)
			{
				m_bShouldDoFreeSpinMusicFadeIn = false;
				ContinueFreeSpinMusic();
			}

			if (m_i64CreditsToPayout > 0)
			{
				if (IsDoingFreeSpins)
				{
					m_i64FreeSpinWinAmount += m_i64CreditsToPayout;
					m_bShownAllWinningPaylines = true;
				}
				else
				{
					m_iCredits += m_i64CreditsToPayout;
				}
				m_iWinAmount += m_i64CreditsToPayout;
				m_i64CreditsToPayout = 0;
				m_bShownAllWinningPaylines = true;
			}
			else
			{
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// 60% of spins stop after 125 ms, 30% after a whole number from 125 to 200 (the int
		/// overload excludes 201), and 10% after 200 ms. Slow-down adds 1500 ms and reel 0 adds
		/// 1000 ms; for example, reel 0 with a roll of 30 takes 125 + 1000 = 1125 ms.
		/// </summary>
		public override float GetReelSpinDuration(int reel)
		{
			float reelTime = 0f;

			int rand = UnityEngine.Random.Range(0, 100);
			if (rand < 60)
			{
				reelTime = 125f;
			}
			else if (rand < 90)
			{
				reelTime = UnityEngine.Random.Range(125, 201);
			}
			else
			{
				reelTime = 200f;
			}

			if (slotReels[reel].bDoingReelSlowDown)
			{
				reelTime += 1500f;
			}

			if (reel == 0)
			{
				reelTime += 1000f;
			}
			return reelTime;
		}

		/// <summary>
		/// Updates reels and saved reels, then chains stopping: reel 0 may always stop, and each
		/// later reel only once the one before it is done, so reels stop left to right.
		/// </summary>
		public override void UpdateGameObjects()
		{
			for (int i = 0; i < GAME_REEL_COUNT; i++)
			{
				if (slotReels[i] != null)
				{
					slotReels[i].Update();
				}

				if (m_SavedReels[i] != null)
				{
					m_SavedReels[i].Update();
				}
			}

			slotReels[0].SetOKToStopSpinning(true);
			for (int i = 0; i < GAME_REEL_COUNT - 1; i++)
			{
				if (slotReels[i].IsDoneSpinning())
				{
					slotReels[i + 1].SetOKToStopSpinning(true);
				}
			}

			for (int i = 0; i < animatingSymbolCount; i++)
			{
				animatingSymbols[i].Update();
			}
		}

		/// <summary>
		/// Computes the win of the reels as they stand, using the base payout methods. A positive
		/// win becomes the dashboard offset. The winning lines are cleared before and after, so
		/// nothing from this calculation is left displayed.
		/// </summary>
		public virtual void SetFreeSpinWinOffset()
		{
			ClearWinningLines();
			base.DoPaylinePayouts();
			base.SetScatterPayout();
			if (GetTotalWinAmount() > 0)
			{
				iFreeSpinWinOffset = GetTotalWinAmount();
				bHasFreeSpinWinOffset = true;
			}
			ClearWinningLines();
		}

		public virtual void ClearFreeSpinWinOffset()
		{
			iFreeSpinWinOffset = 0;
			bHasFreeSpinWinOffset = false;
		}

		/// <summary>
		/// Always 1, so payouts in this class apply no multiplier.
		/// </summary>
		public override int GetMultiplierForPayout()
		{
			return 1;
		}

		/// <summary>
		/// Opening the insert-money dialog also ends any big-win display, fading each tier's sprite
		/// over 250 ms.
		/// </summary>
		public override void DoShowInsertMoney()
		{
			base.DoShowInsertMoney();
			bShowingBigWin = false;

			for (int i = 0; i < 3; i++)
			{
				if (m_pBigWinSprite[i] != null)
				{
					m_pBigWinSprite[i].ClearActionsQueue();
					m_pBigWinSprite[i].QueueFade(PhantomUtil.PhantomGetTimeMS(), 0.0f, 250f);
				}
			}
		}

		/// <summary>
		/// Expects a SlotEventChangeDenomButtonState; the cast throws InvalidCastException for any
		/// other event type.
		/// </summary>
		public override void HandleChangeDenomButtonState(SlotEvent e)
		{
			changeDenomButton.SetVisible(((SlotEventChangeDenomButtonState)e).visible);
		}

		/// <summary>
		/// On Android, regaining focus also notifies the highlighter.
		/// </summary>
		public override void OnApplicationFocus(bool focus)
		{
			base.OnApplicationFocus(focus);
			if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
			{
				if (focus && highlighter != null)
				{
					highlighter.OnApplicationFocus();
				}
			}
		}

		/// <summary>
		/// Cash/credits display toggles only when OkToFireBetOneLessCredit is true; this handler
		/// reuses that gate.
		/// </summary>
		public virtual void HandleCreditsOrCashButtonEvent(ButtonEvent e)
		{
			if (OkToFireBetOneLessCredit())
			{
				ShowAsCash = !ShowAsCash;
			}
		}

		/// <summary>
		/// After the transition time (5 ms with insta spins), leaves free-spin mode. The end event
		/// carries m_i64FreeSpinWinAmount and is sent before the reels, offset, pending credits and
		/// win meter are reset.
		/// </summary>
		public override void UpdateTransitionOutOfFreeSpinMode()
		{
			float transitionDuration = GetTransitionOutOfFreeSpinsDuration();
			if (bInstaSpinsEnabled)
			{
				transitionDuration = 5f;
			}

			if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > transitionDuration)
			{
				// Setting this through the property also switches the highlighter out of free-spin
				// mode.
				IsDoingFreeSpins = false;
				AdjustFreeSpinStats();
				SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(m_i64FreeSpinWinAmount, (int)m_eCurrentDenomination, bDreamWorld, m_iLastFreeSpinsID));
				ClearWinningLines();
				InitReelProbs();
				RestoreSavedReels();
				ClearFreeSpinWinOffset();
				m_i64CreditsToPayout = 0;
				m_iWinAmount = 0;
				StopFreeSpinMusic();
				m_bPaidOutThisSpin = false;
				CheckPayoutStatus();
			}
		}
	}
}
