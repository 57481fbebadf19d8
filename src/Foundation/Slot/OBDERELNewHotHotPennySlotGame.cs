using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENNOTIA.Foundation.Slot
{
	// base class
	public abstract class OBDERELNewHotHotPennySlotGame : OBDERELFiveReelSlotGame
	{
		/// <summary>
		/// Bundle looked up by name in InitAssetBundles; every texture, tile map, font image and
		/// sound this class loads comes out of it.
		/// </summary>
		private PhantomAssetBundle bundle;
		
		/// <summary>
		/// Bonus IDs stored in BonusInformation.iUniqueID and compared with GetCurrentBonusID to
		/// pick the branch in InitBonus, UpdateBonus, PaidForSpin, HandleInput, skill stop and reel
		/// spin code.
		/// </summary>
		protected const int FREE_SPINS = 0;
		protected const int BONUS_HOT_HOT_PENNY_RESPIN = 1;
		protected const int BONUS_HOT_HOT_PENNY_PICKEM = 2;
		protected const int BONUS_FREE_SPINS_RETRIGGER = 3;

		/// <summary>
		/// Steps of the pick bonus held in hhpSubGameState. InitBonus moves 0 to 1; UpdateBonus
		/// then moves 1 to 2 to 3 to 4 and back to 0, each move waiting until pSprHHPTimerDummy
		/// reports its queued wait complete.
		/// </summary>
		protected const int HHP_INITIAL_STATE = 0;
		protected const int HHP_PICKEM_POPUP_APPEARS_AND_EXPLODES = 1;
		protected const int HHP_WAITING_FOR_PICK = 2;
		protected const int HHP_FINAL_POPUP_APPEARS_AND_EXPLODES = 3;
		protected const int HHP_END_PICKEM = 4;
		
		/// <summary>
		/// Slot indexes into m_pHHPMovieClipSprite. InitPhantomSprites fills each slot with a
		/// sprite on the matching tile map, and GetHHPMovieEndFrame returns the last frame per
		/// slot. Much of the code indexes the array with the bare number, so slot 7 here is
		/// PICKED_SPINS and slot 4 is the static empty popup texture, which has no end frame.
		/// </summary>
		protected const int POPUP_EXPLODES = 0;
		protected const int POPUP_FIRE_TOP = 1;
		protected const int POPUP_FIRE_MID = 2;
		protected const int POPUP_FIRE_BOT = 3;
		protected const int EMPTY_POPUP_APPEARS = 4;
		protected const int RESPIN_TEXT = 5;
		protected const int RESPIN_REELS_FIRE = 6;
		protected const int PICKED_SPINS = 7;
		protected const int PICKED_COIN = 8;
		protected const int PENNY_AND_POPUP_APPEARS = 9;
		protected const int PENNY_CIRCLES_PICK = 10;
		protected const int PENNY_IDLE_ON_POPUP = 11;
		protected const int PENNY_IDLE_ON_REELS = 12;
		protected const int PENNY_IDLE_ON_PICK = 13;
		protected const int HOT_HOT_MODE_ACTIVATE_REELS = 14;
		protected const int HOT_HOT_MODE_ACTIVATE_LOGO = 15;
		/// <summary>
		/// Sizes m_pHHPMovieClipSprite and bounds the per-frame update loop in
		/// UpdateGameOverlayLayer and the setup loop in InitHotHotPennyMovieClips; every slot below
		/// it must hold a sprite before those loops run.
		/// </summary>
		protected const int HHP_MOVIE_COUNT = 16;
		
		/// <summary>
		/// Filled in InitAssetBundles with ten textures and, at the same index in JsonText, the
		/// asset name each was loaded under.
		/// </summary>
		protected UnityEngine.Texture2D[] JsonTexture = new UnityEngine.Texture2D[10];
		protected string[] JsonText = new string[10];
		
		/// <summary>
		/// One sprite per movie-clip slot, created in InitPhantomSprites; slot 7 is reassigned on
		/// each spin-prize pick to one of the two pSprPickedSpins sprites.
		/// </summary>
		protected PhantomSprite[] m_pHHPMovieClipSprite = new PhantomSprite[OBDERELNewHotHotPennySlotGame.HHP_MOVIE_COUNT];
		/// <summary>
		/// One flame sprite per reel, built in InitHotHotPennyMovieClips at the middle row of its
		/// reel; InitBonus shows it on reels that hold a bonus symbol during the respin,
		/// UpdateGameOverlayLayer loops it and SetSymbolTypesAndRemoveOverlays hides it.
		/// </summary>
		protected PhantomSprite[] m_pHHPRespinFlamesSprite = new PhantomSprite[5];
		
		/// <summary>
		/// Indexed [box row, state]: rows 0 to 2 are the three penny boxes on the right of the pick
		/// board, and the states are normal (0), gray (1) and lit (2), matching the texture names
		/// loaded for each column in InitAssetBundles.
		/// </summary>
		protected PhantomSprite[,] pSprCoinRewardsBackground = new PhantomSprite[3, 3];
		/// <summary>
		/// Indexed [box row, state] with state 0 colored and state 1 gray; each row owns its own
		/// pair so rows fade independently.
		/// </summary>
		protected PhantomSprite[,] pSprCoinRewardsEquals = new PhantomSprite[3, 2];
		/// <summary>
		/// Indexed [coin row, state] with state 0 colored and 1 gray; row r uses coin texture r+1.
		/// </summary>
		protected PhantomSprite[,] pSprCoinRewardsCoins = new PhantomSprite[3, 2];
		/// <summary>
		/// Two reveal sprites on the same Picked_Spins tile map; HandleHotHotPickemEvent takes one
		/// by the index rwrPickedSpins returns and puts it in movie-clip slot 7.
		/// </summary>
		protected PhantomSprite[] pSprPickedSpins = new PhantomSprite[2];
		/// <summary>
		/// psprite1 to psprite3 are the overlays shown for spin prizes 0, 1 and 2, which add 1, 2
		/// and 3 spins; CoinAsset and PickAsset are the tiles shown under a picked penny or spin
		/// prize, and the Grey pair are shown for unpicked tiles at the end of the bonus.
		/// </summary>
		protected PhantomTexture psprite1, psprite2, psprite3, GreyCoin, GreySpinsPickAsset, PickAsset, CoinAsset;
		
		/// <summary>
		/// Five slots each, but InitPhantomTextures fills only indexes 0 to 3, which InitButtons
		/// passes to the PhantomButton constructors.
		/// </summary>
		protected PhantomTexture[] prevButtonTextures = new PhantomTexture[5];
		protected PhantomTexture[] exitButtonTextures = new PhantomTexture[5];
		protected PhantomTexture[] nextButtonTextures = new PhantomTexture[5];
		
		/// <summary>
		/// Source images for the red and blue PhantomFonts and the pick board background, all
		/// loaded in InitAssetBundles.
		/// </summary>
		protected UnityEngine.Texture2D t2d_RedFont;
		protected UnityEngine.Texture2D t2d_WhiteFont;
		protected UnityEngine.Texture2D t2d_BlueFont;
		protected UnityEngine.Texture2D t2d_HHP_Background;
		protected UnityEngine.Texture2D[] t2d_HHPMovies_PennyCirclePopup;
		
		/// <summary>
		/// Static tally-board image used by movie-clip slot 4, the empty popup.
		/// </summary>
		protected PhantomTexture pTextureEmptyPopup;
		
		/// <summary>
		/// Animated tile maps built in InitAssetBundles from the bundle's JSON data on a 1280x720
		/// layout; InitPhantomSprites wraps each in a movie-clip sprite.
		/// </summary>
		protected PhantomTileMap pTilemapPopupExplodes, pTilemapPopupFire, pTilemapEmptyPopup, pTilemapRespinText,
			pTilemapRespinReelFire, pTilemapPickedSpins, pTilemapPickedCoin, pTilemapPennyCirclePopup, pTilemapPennyIdleOnPopup,
			pTilemapPennyIdleOnReels, pTilemapPennyIdleOnPicks, pTilemapActivateReels, pTilemapActivateLogo;

		/// <summary>
		/// Red and blue fonts are built in InitPhantomFonts from bundle images; the white font
		/// comes from GetGameSpecificWhiteFont.
		/// </summary>
		protected PhantomFont pFontRed, pFontWhite, pFontBlue;
		
		/// <summary>
		/// Only touched by DoSkillStop, which clears its queue and stops its animation when it is
		/// not null.
		/// </summary>
		protected PhantomSprite m_pAnticipationSprite;
		/// <summary>
		/// Sprite with empty text used as a timer: QueueDummyAction schedules a wait, and
		/// ActionsComplete and ActionsQueueEmpty tell InitBonus, UpdateBonus and
		/// HandleHotHotPickemEvent whether that wait has run out.
		/// </summary>
		protected PhantomSprite pSprHHPTimerDummy;
		/// <summary>
		/// Timer sprite for the hot hot mode toggle; ToggleHotHotMode queues a 1000 ms wait on it
		/// and UpdateGameOverlayLayer advances it each frame.
		/// </summary>
		protected PhantomSprite pSprHHModeTimerSprite;
		
		/// <summary>
		/// Numbers on the tally popup that opens the pick bonus: initial free spins in red, picks
		/// in blue and the scatter credits line in white.
		/// </summary>
		protected PhantomSprite pSprPopupFreeSpins;
		protected PhantomSprite pSprPopupPicks;
		protected PhantomSprite pSprPopupCredits;
		
		/// <summary>
		/// Reel frame overlay that fades in when hot hot mode turns on and out when it turns off;
		/// drawn in RenderReelPlateLayer.
		/// </summary>
		protected PhantomSprite pSprHHPReelFrameGlow;

		
		/// <summary>
		/// Labels on the opening tally popup, faded in one after another by InitBonus and faded out
		/// together before the pick board appears.
		/// </summary>
		protected PhantomSprite m_pTallyScreenSpins_Sprite,
				m_pTallyScreenAndPicks_Sprite,
				m_pTallyScreenPlusBox_Sprite,
				m_pTallyScreenBonusSymbol_Sprite;
		/// <summary>
		/// Pick board background cut from t2d_HHP_Background in InitPhantomSprites; faded in at the
		/// end of the opening sequence and out in HHP_FINAL_POPUP_APPEARS_AND_EXPLODES.
		/// </summary>
		protected PhantomSprite pSprBonusBackground;
		/// <summary>
		/// Banner above the pick grid, faded with the board.
		/// </summary>
		protected PhantomSprite m_pPickTilesTopOverlay_Sprite;
		/// <summary>
		/// Text and label sprites on the pick board and the closing tally; the four meter sprites
		/// have their text rewritten each frame in RenderBonusRound.
		/// </summary>
		protected PhantomSprite m_pHHPBonusMeterPickSprite,
				m_pHHPBonusMeterSpinSprite,
				m_pHHPBonusMeterBetSprite,
				m_pHHPBonusMeterWonSprite,
				hhpFirstPennyFont_Sprite,
				hhpSecondPennyFont_Sprite,
				hhpThirdPennyFont_Sprite,
				m_pHHPTallyFSLabelSprite,
				m_pHHPTallyFSLabelTextSprite,
				pSprMoreFreeSpins,
				pSprMoreFreeSpinsText,
				pSprBonusWon,
				pSprBonusWonText;

		/// <summary>
		/// Twenty-five buttons over the pick grid; index i is the same grid cell as
		/// pListPickemTiles[i], pListPickemPrizes[i] and rHotHotPennyBonusTileRect[i].
		/// </summary>
		protected PhantomArrayList<PhantomButton> pListPickemButtons = new PhantomArrayList<PhantomButton>();
		/// <summary>
		/// Tile covers drawn above the revealed prizes, so a prize stays hidden until its cover
		/// fades out.
		/// </summary>
		protected PhantomArrayList<PhantomSprite> pListPickemTiles = new PhantomArrayList<PhantomSprite>();
		/// <summary>
		/// Sprites revealed under picked or leftover tiles; cleared at the start of each pick bonus
		/// and added to on every reveal.
		/// </summary>
		protected PhantomArrayList<PhantomSprite> pListPickemPrizeSprites = new PhantomArrayList<PhantomSprite>();
		/// <summary>
		/// Prize code per grid cell from the math model: 0, 1 and 2 are spin prizes worth 1, 2 and
		/// 3 spins, and 3 is a penny whose value depends on how many pennies were found before it.
		/// </summary>
		protected PhantomArrayList<int> pListPickemPrizes = new PhantomArrayList<int>();
		
		/// <summary>
		/// Sounds loaded from the bundle in InitAssetBundles, each into its own PhantomSample.
		/// </summary>
		protected PhantomSample pSample_hhpMusicLoop, pSample_hhpEnUsOutro_01, pSample_hhpRespin2, pSample_hhpSlam3,
			pSample_hhpTransition, pSample_hhpEnUsInstruct3, pSample_hhpEnUsInstruct6, pSample_hhpEnUsInstruct4,
			pSample_hhpEnUsInstruct5, pSample_hhpPoof, pSample_hhpTouch, pSample_Douse1, pSample_IntroMusic,
			pSample_OutroMusic, pSample_ReelStop;

		/// <summary>
		/// Atlas that InitPhantomTextures slices into 194x74 pixel cells, read as a 1024x256 image,
		/// for the paytable buttons.
		/// </summary>
		protected UnityEngine.Texture2D textureHelpButtonsAtlas;

		/// <summary>
		/// Paytable navigation buttons; HandleInput updates them and RenderPaycharts draws them,
		/// both inside the help sub-region when useHelpScreenSubRegion is set.
		/// </summary>
		protected PhantomButton prevButton, exitButton, nextButton;

		/// <summary>
		/// Created over 0 to 2 in InitPostAssetVariables; its GetNextIndex selects which
		/// pSprPickedSpins sprite plays each spin-prize reveal.
		/// </summary>
		protected RandomWithoutRepeat rwrPickedSpins;
		
		// held from game to game
		protected bool bShowFreeSpinsRemainingText = false;
		/// <summary>
		/// Gates every bonus trigger in AddPrePayBonusRoundsToQueue and
		/// AddPostPayBonusRoundsToQueue; ToggleHotHotMode flips it and sets m_iFeatureBet to 10
		/// when on and 0 when off.
		/// </summary>
		protected Boolean bHotHotModeActive = false;
	
		/// <summary>
		/// Current step of the pick bonus, one of the HHP_ constants.
		/// </summary>
		protected int hhpSubGameState = OBDERELNewHotHotPennySlotGame.HHP_INITIAL_STATE;
		/// <summary>
		/// Picks left; set to the bonus symbol count when the pick bonus starts, lowered once per
		/// pick, and shown on the pick meter.
		/// </summary>
		protected int iNumberOfPicks = 0;
		/// <summary>
		/// Spins won in the current pick bonus; added to the free spins through
		/// AdjustNumberOfFreeSpins when the bonus ends, and shown on the board added to the initial
		/// spins.
		/// </summary>
		protected int iNumberOfExtraSpins = 0;
		/// <summary>
		/// Pennies found so far; after each increment it is the 1-based penny number passed to
		/// GetRedHotFSAdditionalPennyValue, and minus one it is the penny box row to light.
		/// </summary>
		protected int iNumberOfPenniesPicked = 0;

		/// <summary>
		/// Set when a free-spin retrigger is queued and cleared in PreSpinCleanUp.
		/// </summary>
		protected bool bRetriggered = false;
		
		/// <summary>
		/// Forces the pick bonus in AddPostPayBonusRoundsToQueue; in the instant path of InitBonus
		/// it fixes the picks at 3 and stores the spin total in m_i64BonusWinAmount instead of
		/// adding spins.
		/// </summary>
		public bool bTestingHHPPickemGame;
		
		/// <summary>
		/// Symbol saved per reel and visible row (row index minus 1) before the respin; -1 marks a
		/// cell with nothing saved, and SetSymbolTypesAndRemoveOverlays writes saved values back.
		/// </summary>
		protected int[,] iSymbolTypes = new int[5,3];
		/// <summary>
		/// Static symbol sprites drawn over held reels during the respin; filled in InitBonus,
		/// drawn in RenderGameOverlay and cleared when the respin ends.
		/// </summary>
		protected PhantomArrayList<PhantomSprite> pListOverlaySprites = new PhantomArrayList<PhantomSprite>();
		/// <summary>
		/// Pick grid as a 5x5 set of normalized rects, each 80x74 pixels on a 1280x720 layout, with
		/// columns 90 px apart from x = 300 and rows 80 px apart from y = 80. Index = row * 5 +
		/// column, so index 7 is row 1, column 2, with its corner at (480, 160) px.
		/// </summary>
		protected PhantomRect[] rHotHotPennyBonusTileRect = new PhantomRect[] {
			new PhantomRect( (float)300/(float)1280, (float)80/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)390/(float)1280, (float)80/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)480/(float)1280, (float)80/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)570/(float)1280, (float)80/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)660/(float)1280, (float)80/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)300/(float)1280, (float)160/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)390/(float)1280, (float)160/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)480/(float)1280, (float)160/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)570/(float)1280, (float)160/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)660/(float)1280, (float)160/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)300/(float)1280, (float)240/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)390/(float)1280, (float)240/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)480/(float)1280, (float)240/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)570/(float)1280, (float)240/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)660/(float)1280, (float)240/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)300/(float)1280, (float)320/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)390/(float)1280, (float)320/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)480/(float)1280, (float)320/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)570/(float)1280, (float)320/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)660/(float)1280, (float)320/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)300/(float)1280, (float)400/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)390/(float)1280, (float)400/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)480/(float)1280, (float)400/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)570/(float)1280, (float)400/(float)720, (float)80/(float)1280, (float)74/(float)720),
			new PhantomRect( (float)660/(float)1280, (float)400/(float)720, (float)80/(float)1280, (float)74/(float)720)
		};
		
		/// <summary>
		/// Layout size that pixel positions are divided by to get the normalized coordinates the
		/// sprite API takes, e.g. 450 / 1280 = 0.3516.
		/// </summary>
		protected const float SCREEN_WIDTH = 1280f;
		protected const float SCREEN_HEIGHT = 720f;
		
		// this game has not expected a single scatter payout. Instead, the handler will set it during a pickem game
		// subsequently, the scatter payout will take place just after a pickem game
		// we also sometimes want to override the attempt to do a scatter payout. We know that we don't want to do
		// so if we are in a pickem bonus game
		protected bool bNeedsToDoScatterPayout = true;
		
		/// <summary>
		/// Static flag defaulting to false.
		/// </summary>
		public static bool CONFIG_usingJPSCFormat = false;
		
		/// <summary>
		/// Protected and empty: the class is abstract, and all setup happens in the Init overrides.
		/// </summary>
		protected OBDERELNewHotHotPennySlotGame()
		{
		}
		
		// one time init called by awake
		public override void Awake()
		{
			base.Awake();
		}
		
		// public API Start
		public override void Start()
		{
			base.Start();
		}
		
		// per game init, called whenever new themes are started
		public override void Init()
		{
			base.Init();
		}
		
		/// <summary>
		/// Runs before assets load for each theme; resetting hhpSubGameState means a new theme
		/// never starts in the middle of a pick bonus.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			
			hhpSubGameState = HHP_INITIAL_STATE;
		}

    #region INIT
    /// <summary>
    /// Throws KeyNotFoundException from the dictionary lookup if the named bundle was not loaded,
    /// before anything else here runs.
    /// </summary>
    public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
    {
      base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
      bundle = pLoadedBundles["OBDERELNewHotHotPennyBaseClass.unity3d"];
      
      // Ten textures loaded under numbered names; JsonText below keeps the same name at the same
      // index.
      JsonTexture[0] = (UnityEngine.Texture2D)bundle.Load("OBDERELHotHotPennySlotGame0", typeof( UnityEngine.Texture2D ));
      JsonTexture[1] = (UnityEngine.Texture2D)bundle.Load("OBDERELHotHotPennySlotGame1", typeof( UnityEngine.Texture2D ));
      JsonTexture[2] = (UnityEngine.Texture2D)bundle.Load("OBDERELHotHotPennySlotGame2", typeof( UnityEngine.Texture2D ));
      JsonTexture[3] = (UnityEngine.Texture2D)bundle.Load("OBDERELHotHotPennySlotGame3", typeof( UnityEngine.Texture2D ));
      JsonTexture[4] = (UnityEngine.Texture2D)bundle.Load("OBDERELHotHotPennySlotGame4", typeof( UnityEngine.Texture2D ));
      JsonTexture[5] = (UnityEngine.Texture2D)bundle.Load("OBDERELHotHotPennySlotGame5", typeof( UnityEngine.Texture2D ));
      JsonTexture[6] = (UnityEngine.Texture2D)bundle.Load("OBDERELHotHotPennySlotGame6", typeof( UnityEngine.Texture2D ));
      JsonTexture[7] = (UnityEngine.Texture2D)bundle.Load("OBDERELHotHotPennySlotGame7", typeof( UnityEngine.Texture2D ));
      JsonTexture[8] = (UnityEngine.Texture2D)bundle.Load("OBDERELHotHotPennySlotGame8", typeof( UnityEngine.Texture2D ));
      JsonTexture[9] = (UnityEngine.Texture2D)bundle.Load("OBDERELHotHotPennySlotGame9", typeof( UnityEngine.Texture2D ));
      
      JsonText[0] = "OBDERELHotHotPennySlotGame0";
      JsonText[1] = "OBDERELHotHotPennySlotGame1";
      JsonText[2] = "OBDERELHotHotPennySlotGame2";
      JsonText[3] = "OBDERELHotHotPennySlotGame3";
      JsonText[4] = "OBDERELHotHotPennySlotGame4";
      JsonText[5] = "OBDERELHotHotPennySlotGame5";
      JsonText[6] = "OBDERELHotHotPennySlotGame6";
      JsonText[7] = "OBDERELHotHotPennySlotGame7";
      JsonText[8] = "OBDERELHotHotPennySlotGame8";
      JsonText[9] = "OBDERELHotHotPennySlotGame9";
      
      // Each tile map is described by a named entry in the bundle's JSON data and laid out for a
      // 1280x720 screen.
      pTilemapActivateReels = new PhantomTileMap(bundle.GetJsonData(), "HotBet_Reel_Flame", 1280, 720);
      pTilemapActivateLogo = new PhantomTileMap(bundle.GetJsonData(), "HotBet_Title", 1280, 720);
      pTilemapPickedSpins = new PhantomTileMap(bundle.GetJsonData(), "Picked_Spins", 1280, 720);
      pTilemapPickedCoin = new PhantomTileMap(bundle.GetJsonData(), "Picked_Coin", 1280, 720);
      pTilemapRespinText = new PhantomTileMap(bundle.GetJsonData(), "Respin_Text_Anim", 1280, 720);
      pTilemapPopupFire = new PhantomTileMap(bundle.GetJsonData(), "Tally_Fire", 1280, 720);
      
      // Static labels for the opening and closing tally popups; InitPhantomSprites positions and
      // hides them.
      m_pTallyScreenSpins_Sprite = new PhantomSprite( new PhantomTexture(bundle.GetJsonData(), "mhhp_tallySpinsTexture", 1280, 720) );
      pSprMoreFreeSpins = new PhantomSprite(new PhantomTexture(bundle.GetJsonData(), "mhhp_tallyMoreFsAwardedTexture", 1280, 720));
      m_pTallyScreenPlusBox_Sprite = new PhantomSprite(new PhantomTexture(bundle.GetJsonData(), "mhhp_tallyPlusTexture", 1280, 720));
      m_pHHPTallyFSLabelSprite = new PhantomSprite(new PhantomTexture(bundle.GetJsonData(), "mhhp_tallyFsAwardedTexture", 1280, 720));
      pSprBonusWon = new PhantomSprite(new PhantomTexture(bundle.GetJsonData(), "mhhp_tallyBonusWonTexture", 1280, 720));
      m_pPickTilesTopOverlay_Sprite = new PhantomSprite(new PhantomTexture(bundle.GetJsonData(), "mhhp_pickemTopBannerTexture", 1280, 720));
      m_pTallyScreenAndPicks_Sprite = new PhantomSprite(new PhantomTexture(bundle.GetJsonData(), "mhhp_tallyAndPicksAwardedTexture", 1280, 720));
      
      // these boxes with coins appear on the right of the screen and reveal cumulative totals as the user picks from the
      // grid of hidden objects
      for (int i = 0; i < 3; i++)
      {
	    // Each row gets its own sprite objects even though the textures share names, so fading one
	    // box does not fade the others.
	    pSprCoinRewardsBackground[i, 0] = new PhantomSprite(new PhantomTexture(bundle.GetJsonData(), "mhhp_collectedPenniesBoxTexture", 1280, 720));
		pSprCoinRewardsBackground[i, 1] = new PhantomSprite(new PhantomTexture(bundle.GetJsonData(), "mhhp_collectedPenniesBoxTexture_Gray", 1280, 720));
		pSprCoinRewardsBackground[i, 2] = new PhantomSprite(new PhantomTexture(bundle.GetJsonData(), "mhhp_collectedPenniesBoxTexture_Lit", 1280, 720));
        pSprCoinRewardsEquals[i, 1] = new PhantomSprite(new PhantomTexture(bundle.GetJsonData(), "mhhp_equalFsTexture_Gray", 1280, 720));
        pSprCoinRewardsEquals[i, 0] = new PhantomSprite(new PhantomTexture(bundle.GetJsonData(), "mhhp_equalFsTexture", 1280, 720));
      }
      
      // the gray versions will be used with the lit backgrounds before the player makes a selection, the colored versions
      // revealed during selection
      pSprCoinRewardsCoins[0,1] = new PhantomSprite(new PhantomTexture(bundle.GetJsonData(), "mhhp_coinTexture_1_Gray", 1280, 720));
      // Column 1 holds the gray coin and column 0 the colored one; coin row r uses texture number
      // r+1.
      pSprCoinRewardsCoins[0,0] = new PhantomSprite(new PhantomTexture(bundle.GetJsonData(), "mhhp_coinTexture_1", 1280, 720));
      pSprCoinRewardsCoins[1,1] = new PhantomSprite(new PhantomTexture(bundle.GetJsonData(), "mhhp_coinTexture_2_Gray", 1280, 720));
      pSprCoinRewardsCoins[1,0] = new PhantomSprite(new PhantomTexture(bundle.GetJsonData(), "mhhp_coinTexture_2", 1280, 720));
      pSprCoinRewardsCoins[2,1] = new PhantomSprite(new PhantomTexture(bundle.GetJsonData(), "mhhp_coinTexture_3_Gray", 1280, 720));
      pSprCoinRewardsCoins[2,0] = new PhantomSprite(new PhantomTexture(bundle.GetJsonData(), "mhhp_coinTexture_3", 1280, 720));
      
      // these will be revealed on the grid where the player picks
      psprite1 = new PhantomTexture(bundle.GetJsonData(), "mhhp_spinsPlusTexture1", 1280, 720);
      psprite2 = new PhantomTexture(bundle.GetJsonData(), "mhhp_spinsPlusTexture2", 1280, 720);
      psprite3 = new PhantomTexture(bundle.GetJsonData(), "mhhp_spinsPlusTexture3", 1280, 720);
      
      // Tiles revealed on the grid: CoinAsset under a picked penny, PickAsset under a picked spin
      // prize, and the gray pair under tiles never picked.
      CoinAsset = new PhantomTexture(bundle.GetJsonData(), "mhhp_pennyTileTexture", 1280, 720);
      GreyCoin = new PhantomTexture(bundle.GetJsonData(), "mhhp_pennyTileTexture_Gray", 1280, 720);
      GreySpinsPickAsset = new PhantomTexture(bundle.GetJsonData(), "mhhp_spinsTileTexture_Gray", 1280, 720);
      PickAsset = new PhantomTexture(bundle.GetJsonData(), "mhhp_spinsTileTexture", 1280, 720);
      // Glow frame around the reels shown while hot hot mode is on.
      pSprHHPReelFrameGlow = new PhantomSprite(new PhantomTexture(bundle.GetJsonData(), "HotBet_ReelFrames", 1280, 720));
      pTilemapPennyIdleOnPicks = new PhantomTileMap(bundle.GetJsonData(), "Penny_Idle_Loop_Pick", 1280, 720);
      pTilemapPennyIdleOnReels = new PhantomTileMap(bundle.GetJsonData(), "Penny_Idle_Loop_Reels", 1280, 720);
      pTilemapRespinReelFire = new PhantomTileMap(bundle.GetJsonData(), "Respin_Reel_Fire", 1280, 720);
      pTilemapPopupExplodes = new PhantomTileMap(bundle.GetJsonData(), "Tally_Explode", 1280, 720);
      pTextureEmptyPopup = new PhantomTexture(bundle.GetJsonData(), "tallyboard", 1280, 720);
      pTilemapPennyIdleOnPopup = new PhantomTileMap(bundle.GetJsonData(), "Penny_Idle_Loop_Tally", 1280, 720);
      pTilemapPennyCirclePopup = new PhantomTileMap(bundle.GetJsonData(), "Penny_Pick_Circle", 1280, 720);

      
      // note that some games use _Red, some _White, some _Blue
      t2d_RedFont = (UnityEngine.Texture2D)bundle.Load("Tally_BonusWonAndSpinsFont_67x122", typeof( UnityEngine.Texture2D ));
      t2d_WhiteFont = (UnityEngine.Texture2D)bundle.Load("Tally_Credit_Font", typeof( UnityEngine.Texture2D ));
      t2d_BlueFont = (UnityEngine.Texture2D)bundle.Load("Tally_Picks_Font_67x122", typeof( UnityEngine.Texture2D ));
      t2d_HHP_Background = (UnityEngine.Texture2D)bundle.Load("HHP_Background", typeof( UnityEngine.Texture2D ));
      // Sets the inherited payline texture; InitPhantomTextures wraps it in obderelPayline, which
      // InitAllOtherAssets passes to the payline renderer.
      obderelPaylineTexture = (UnityEngine.Texture2D)bundle.Load("PaylineColorsHHP", typeof( UnityEngine.Texture2D ));
      
      // Music loop for the pick bonus: queued in InitBonus, faded out on the closing popup and
      // stopped in HHP_END_PICKEM.
      pSample_hhpMusicLoop = new PhantomSample();
      pSample_hhpMusicLoop.LoadSound(bundle, "hhp_music_loop");
      pSample_hhpEnUsOutro_01 = new PhantomSample();
      pSample_hhpEnUsOutro_01.LoadSound(bundle, "en_US_outro_01");
      pSample_hhpRespin2 = new PhantomSample();
      pSample_hhpRespin2.LoadSound(bundle, "hhp_respin2");
      pSample_hhpSlam3 = new PhantomSample();
      pSample_hhpSlam3.LoadSound(bundle, "hhp_slam3");
      pSample_hhpTransition = new PhantomSample();
      pSample_hhpTransition.LoadSound(bundle, "hhp_transition");
      pSample_hhpEnUsInstruct3 = new PhantomSample();
      pSample_hhpEnUsInstruct3.LoadSound(bundle, "en_US_instruct_03");
      pSample_hhpEnUsInstruct6 = new PhantomSample();
      pSample_hhpEnUsInstruct6.LoadSound(bundle, "en_US_instruct_06");
      pSample_hhpEnUsInstruct4 = new PhantomSample();
      pSample_hhpEnUsInstruct4.LoadSound(bundle, "en_US_instruct_04");
      pSample_hhpEnUsInstruct5 = new PhantomSample();
      pSample_hhpEnUsInstruct5.LoadSound(bundle, "en_US_instruct_05");
      pSample_hhpPoof = new PhantomSample();
      pSample_hhpPoof.LoadSound(bundle, "hhp_poof");
      pSample_hhpTouch = new PhantomSample();
      pSample_hhpTouch.LoadSound(bundle, "hhp_touch");
      pSample_Douse1 = new PhantomSample();
      pSample_Douse1.LoadSound(bundle, "douse1");
      pSample_IntroMusic = new PhantomSample();
      pSample_IntroMusic.LoadSound(bundle, "hhsj_music_intro");
      pSample_OutroMusic = new PhantomSample();
      pSample_OutroMusic.LoadSound(bundle, "hhp_music_outro");
      pSample_ReelStop = new PhantomSample();
      pSample_ReelStop.LoadSound(bundle, "REEL_STOP_01");
    }

    /// <summary>
    /// Builds the paytable page textures and slices the help-button atlas; obderelPayline here
    /// depends on obderelPaylineTexture from InitAssetBundles.
    /// </summary>
    public override void InitPhantomTextures()
    {
      base.InitPhantomTextures();
      
      PhantomPoint reelPlateSize = new PhantomPoint();
      reelPlateSize.x = SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType);
      reelPlateSize.y = SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType);
      
      // All eleven paytable pages are cut with the same UV rect; RenderPaycharts draws the page
      // whose number matches m_iCurrentPaychartIndex.
      PhantomRect payglassExtractRect = SlotUtilityFunctions.GetPayGlassExtractUVRect(m_eSlotType);
      payglass1Drawable = new PhantomTexture(payglass1Texture, 1.0f, 1.0f, payglassExtractRect);
      payglass2Drawable = new PhantomTexture(payglass2Texture, 1.0f, 1.0f, payglassExtractRect);
      payglass3Drawable = new PhantomTexture(payglass3Texture, 1.0f, 1.0f, payglassExtractRect);
      payglass4Drawable = new PhantomTexture(payglass4Texture, 1.0f, 1.0f, payglassExtractRect);
      payglass5Drawable = new PhantomTexture(payglass5Texture, 1.0f, 1.0f, payglassExtractRect);
      payglass6Drawable = new PhantomTexture(payglass6Texture, 1.0f, 1.0f, payglassExtractRect);
      payglass7Drawable = new PhantomTexture(payglass7Texture, 1.0f, 1.0f, payglassExtractRect);
      payglass8Drawable = new PhantomTexture(payglass8Texture, 1.0f, 1.0f, payglassExtractRect);
      payglass9Drawable = new PhantomTexture(payglass9Texture, 1.0f, 1.0f, payglassExtractRect);
      payglass10Drawable = new PhantomTexture(payglass10Texture, 1.0f, 1.0f, payglassExtractRect);
      payglass11Drawable = new PhantomTexture(payglass11Texture, 1.0f, 1.0f, payglassExtractRect);
      
      // Each button texture is one 194x74 cell: the UV origin is (column * 194 / 1024, row * 74 /
      // 256) and its screen size is 194/1280 by 74/720. exitButtonTextures[0] uses column 3, row
      // 1, so u = 582/1024 = 0.568 and v = 74/256 = 0.289.
      float buttonWidthInPixels = 194;
      float buttonHeightInPixels = 74;
      exitButtonTextures[0] = new PhantomTexture(textureHelpButtonsAtlas, buttonWidthInPixels/SCREEN_WIDTH, buttonHeightInPixels/SCREEN_HEIGHT, new PhantomRect(buttonWidthInPixels*3/1024, buttonHeightInPixels*1/256, buttonWidthInPixels/1024, buttonHeightInPixels/256));
      exitButtonTextures[1] = new PhantomTexture(textureHelpButtonsAtlas, buttonWidthInPixels/SCREEN_WIDTH, buttonHeightInPixels/SCREEN_HEIGHT, new PhantomRect(buttonWidthInPixels*4/1024, buttonHeightInPixels*1/256, buttonWidthInPixels/1024, buttonHeightInPixels/256));
      exitButtonTextures[2] = new PhantomTexture(textureHelpButtonsAtlas, buttonWidthInPixels/SCREEN_WIDTH, buttonHeightInPixels/SCREEN_HEIGHT, new PhantomRect(buttonWidthInPixels*0/1024, buttonHeightInPixels*2/256, buttonWidthInPixels/1024, buttonHeightInPixels/256));
      exitButtonTextures[3] = new PhantomTexture(textureHelpButtonsAtlas, buttonWidthInPixels/SCREEN_WIDTH, buttonHeightInPixels/SCREEN_HEIGHT, new PhantomRect(buttonWidthInPixels*1/1024, buttonHeightInPixels*2/256, buttonWidthInPixels/1024, buttonHeightInPixels/256));

      // Next uses row 0, columns 0 to 3; previous uses row 0 column 4, then row 1 columns 0 to 2;
      // exit uses row 1 columns 3 and 4, then row 2 columns 0 and 1.
      nextButtonTextures[0] = new PhantomTexture(textureHelpButtonsAtlas, buttonWidthInPixels/SCREEN_WIDTH, buttonHeightInPixels/SCREEN_HEIGHT, new PhantomRect(buttonWidthInPixels*0/1024, buttonHeightInPixels*0/256, buttonWidthInPixels/1024, buttonHeightInPixels/256));
      nextButtonTextures[1] = new PhantomTexture(textureHelpButtonsAtlas, buttonWidthInPixels/SCREEN_WIDTH, buttonHeightInPixels/SCREEN_HEIGHT, new PhantomRect(buttonWidthInPixels*1/1024, buttonHeightInPixels*0/256, buttonWidthInPixels/1024, buttonHeightInPixels/256));
      nextButtonTextures[2] = new PhantomTexture(textureHelpButtonsAtlas, buttonWidthInPixels/SCREEN_WIDTH, buttonHeightInPixels/SCREEN_HEIGHT, new PhantomRect(buttonWidthInPixels*2/1024, buttonHeightInPixels*0/256, buttonWidthInPixels/1024, buttonHeightInPixels/256));
      nextButtonTextures[3] = new PhantomTexture(textureHelpButtonsAtlas, buttonWidthInPixels/SCREEN_WIDTH, buttonHeightInPixels/SCREEN_HEIGHT, new PhantomRect(buttonWidthInPixels*3/1024, buttonHeightInPixels*0/256, buttonWidthInPixels/1024, buttonHeightInPixels/256));

      prevButtonTextures[0] = new PhantomTexture(textureHelpButtonsAtlas, buttonWidthInPixels/SCREEN_WIDTH, buttonHeightInPixels/SCREEN_HEIGHT, new PhantomRect(buttonWidthInPixels*4/1024, buttonHeightInPixels*0/256, buttonWidthInPixels/1024, buttonHeightInPixels/256));
      prevButtonTextures[1] = new PhantomTexture(textureHelpButtonsAtlas, buttonWidthInPixels/SCREEN_WIDTH, buttonHeightInPixels/SCREEN_HEIGHT, new PhantomRect(buttonWidthInPixels*0/1024, buttonHeightInPixels*1/256, buttonWidthInPixels/1024, buttonHeightInPixels/256));
      prevButtonTextures[2] = new PhantomTexture(textureHelpButtonsAtlas, buttonWidthInPixels/SCREEN_WIDTH, buttonHeightInPixels/SCREEN_HEIGHT, new PhantomRect(buttonWidthInPixels*1/1024, buttonHeightInPixels*1/256, buttonWidthInPixels/1024, buttonHeightInPixels/256));
      prevButtonTextures[3] = new PhantomTexture(textureHelpButtonsAtlas, buttonWidthInPixels/SCREEN_WIDTH, buttonHeightInPixels/SCREEN_HEIGHT, new PhantomRect(buttonWidthInPixels*2/1024, buttonHeightInPixels*1/256, buttonWidthInPixels/1024, buttonHeightInPixels/256));

      // Wraps the bundle's payline image as a drawable for OBDERELPaylineRenderer.
      obderelPayline = new PhantomTexture(obderelPaylineTexture);
    }
    
    /// <summary>
    /// Only computes the reel plate size into a local after the base call.
    /// </summary>
    public override void InitPhantomTileMaps()
    {
      base.InitPhantomTileMaps();
      
      PhantomPoint reelPlateSize = new PhantomPoint();
      reelPlateSize.x = SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType);
      reelPlateSize.y = SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType);

    }
    
    public override void InitAnimatingTileMaps()
    {
      base.InitAnimatingTileMaps();
    }
    
    /// <summary>
    /// Fonts must exist before InitPhantomSprites, which builds text sprites on all three.
    /// </summary>
    public override void InitPhantomFonts()
    {
      base.InitPhantomFonts();
      
      // Cell size 67x122 and a count of 13 matching the thirteen characters added below: dollar
      // sign, comma, period and the ten digits; text holding any other character is not in this
      // set.
      pFontRed = new PhantomFont(t2d_RedFont, 67, 122, 13, 1024f, 128f);
      pFontRed.AddCharacter('$', 53);
      pFontRed.AddCharacter(',', 34);
      pFontRed.AddCharacter('.', 37);
      pFontRed.AddCharacter('0', 64);
      pFontRed.AddCharacter('1', 49);
      pFontRed.AddCharacter('2', 63);
      pFontRed.AddCharacter('3', 63);
      pFontRed.AddCharacter('4', 66);
      pFontRed.AddCharacter('5', 64);
      pFontRed.AddCharacter('6', 60);
      pFontRed.AddCharacter('7', 62);
      pFontRed.AddCharacter('8', 62);
      pFontRed.AddCharacter('9', 59);
      
      // Same character set and per-character values as the red font, so a string in either color
      // takes the same number of glyphs.
      pFontBlue = new PhantomFont(t2d_BlueFont, 67, 122, 13, 1024f, 128f);
      pFontBlue.AddCharacter('$', 53);
      pFontBlue.AddCharacter(',', 34);
      pFontBlue.AddCharacter('.', 37);
      pFontBlue.AddCharacter('0', 64);
      pFontBlue.AddCharacter('1', 49);
      pFontBlue.AddCharacter('2', 63);
      pFontBlue.AddCharacter('3', 63);
      pFontBlue.AddCharacter('4', 66);
      pFontBlue.AddCharacter('5', 64);
      pFontBlue.AddCharacter('6', 60);
      pFontBlue.AddCharacter('7', 62);
      pFontBlue.AddCharacter('8', 62);
      pFontBlue.AddCharacter('9', 59);

      // Left to the subclass; the base getter returns null, and the credits, meter and penny label
      // sprites built next use this font.
      pFontWhite = GetGameSpecificWhiteFont();
    }
    
    public override void InitPhantomTexts()
    {
      base.InitPhantomTexts();
    }
    
    /// <summary>
    /// Creates or places every bonus-screen sprite and sets most to fade 0, so each stays hidden
    /// until a queued fade in InitBonus or UpdateBonus brings it in.
    /// </summary>
    public override void InitPhantomSprites()
    {
      base.InitPhantomSprites();
      // Text-less red sprite used only for its action queue as the pick bonus timer.
      pSprHHPTimerDummy = new PhantomSprite(string.Empty, pFontRed);

      // red
      pSprHHModeTimerSprite = new PhantomSprite(string.Empty, pFontRed);
      
      // Positions are pixel values divided by the 1280x720 layout; this one is centered at 450 x
      // 150 px.
      pSprPopupFreeSpins = new PhantomSprite(string.Empty, pFontRed);
      pSprPopupFreeSpins.SetMidPositionXY(450f/SCREEN_WIDTH, 150.0f/SCREEN_HEIGHT);
      pSprPopupFreeSpins.SetFadeLevel(0.0f);
      
      pSprPopupPicks = new PhantomSprite(string.Empty, pFontBlue);
      pSprPopupPicks.SetMidPositionXY(450f/SCREEN_WIDTH, 270.0f/SCREEN_HEIGHT);
      pSprPopupPicks.SetFadeLevel(0.0f);
      
      pSprPopupCredits = new PhantomSprite(string.Empty, pFontWhite);
      pSprPopupCredits.SetMidPositionXY(600f/SCREEN_WIDTH, 410.0f/SCREEN_HEIGHT);
      pSprPopupCredits.SetFadeLevel(0.0f);
      
      m_pTallyScreenSpins_Sprite.SetFadeLevel(0.0f);
      m_pTallyScreenSpins_Sprite.SetMidPositionXY(0.5f, 140f/720f);
      m_pTallyScreenAndPicks_Sprite.SetFadeLevel(0.0f);
      m_pTallyScreenAndPicks_Sprite.SetMidPositionXY(650f/SCREEN_WIDTH, 270.0f/SCREEN_HEIGHT);
      m_pTallyScreenPlusBox_Sprite.SetFadeLevel(0.0f);
      m_pTallyScreenPlusBox_Sprite.SetMidPositionXY(640f/SCREEN_WIDTH, 395.0f/SCREEN_HEIGHT);
      
      // Background drawn 802 px wide and 560 px high on the layout, cut from a sub-rect of
      // t2d_HHP_Background, and centered at 641 x 290 px.
      pSprBonusBackground = new PhantomSprite(new PhantomTexture(t2d_HHP_Background, 802f/1280f, (561f-1f)/720f, new PhantomRect(1f/1024f, 1f/1024f, 500f/640f, 600f/1024f)));
      pSprBonusBackground.SetMidPositionXY(641.0f/SCREEN_WIDTH, 290f/720f);
      pSprBonusBackground.SetFadeLevel(0.0f);
      
      m_pPickTilesTopOverlay_Sprite.SetMidPositionXY(0.42105263f, 0.06818182f);
      m_pPickTilesTopOverlay_Sprite.SetFadeLevel(0.0f);
      
      // Four meters on the right of the board: picks left and total spins at y = 400 and 450 px in
      // the left column, bet and won in the right column at x = 942 px.
      m_pHHPBonusMeterPickSprite = new PhantomSprite(string.Empty, pFontWhite);
      m_pHHPBonusMeterPickSprite.SetMidPositionXY(834f/SCREEN_WIDTH, 400.0f/SCREEN_HEIGHT);
      m_pHHPBonusMeterPickSprite.SetFadeLevel(0.0f);
      
      m_pHHPBonusMeterSpinSprite = new PhantomSprite(string.Empty, pFontWhite);
      m_pHHPBonusMeterSpinSprite.SetMidPositionXY(834f/SCREEN_WIDTH, 450.0f/SCREEN_HEIGHT);
      m_pHHPBonusMeterSpinSprite.SetFadeLevel(0.0f);
      
      m_pHHPBonusMeterBetSprite = new PhantomSprite(string.Empty, pFontWhite);
      m_pHHPBonusMeterBetSprite.SetMidPositionXY(942f/SCREEN_WIDTH, 400.0f/SCREEN_HEIGHT);
      m_pHHPBonusMeterBetSprite.SetFadeLevel(0.0f);
      
      m_pHHPBonusMeterWonSprite = new PhantomSprite(string.Empty, pFontWhite);
      m_pHHPBonusMeterWonSprite.SetMidPositionXY(942f/SCREEN_WIDTH, 450.0f/SCREEN_HEIGHT);
      m_pHHPBonusMeterWonSprite.SetFadeLevel(0.0f);
      
      // Labels beside the three penny boxes hold the fixed text "5", "10" and "30" set here.
      hhpFirstPennyFont_Sprite = new PhantomSprite("5", pFontWhite);
      hhpFirstPennyFont_Sprite.SetMidPositionXY(933f/SCREEN_WIDTH, 246.0f/SCREEN_HEIGHT);
      hhpFirstPennyFont_Sprite.SetFadeLevel(0.0f);
      
      hhpSecondPennyFont_Sprite = new PhantomSprite("10", pFontWhite);
      hhpSecondPennyFont_Sprite.SetMidPositionXY(933f/SCREEN_WIDTH, 290.0f/SCREEN_HEIGHT);
      hhpSecondPennyFont_Sprite.SetFadeLevel(0.0f);
      
      hhpThirdPennyFont_Sprite = new PhantomSprite("30", pFontWhite);
      hhpThirdPennyFont_Sprite.SetMidPositionXY(933f/SCREEN_WIDTH, 335.0f/SCREEN_HEIGHT);
      hhpThirdPennyFont_Sprite.SetFadeLevel(0.0f);

      // Box row i sits at y = 246 + 44i px, i.e. 246, 290 and 334 px; all three states of a row
      // share one position so switching state is only a fade swap.
      for (int i = 0; i < 3; i++)
      {
        // background
        pSprCoinRewardsBackground[i,0].SetMidPositionXY(906f/SCREEN_WIDTH, (246f+i*44f)/SCREEN_HEIGHT);
        pSprCoinRewardsBackground[i,0].SetFadeLevel(0.0f);
        pSprCoinRewardsBackground[i,1].SetMidPositionXY(906f/SCREEN_WIDTH, (246f+i*44f)/SCREEN_HEIGHT);
        pSprCoinRewardsBackground[i,1].SetFadeLevel(0.0f);
        pSprCoinRewardsBackground[i,2].SetMidPositionXY(906f/SCREEN_WIDTH, (246f+i*44f)/SCREEN_HEIGHT);
        pSprCoinRewardsBackground[i,2].SetFadeLevel(0.0f);
        pSprCoinRewardsEquals[i,0].SetMidPositionXY(950f/SCREEN_WIDTH, (246f+i*44f)/SCREEN_HEIGHT);
        pSprCoinRewardsEquals[i,0].SetFadeLevel(0.0f);
        pSprCoinRewardsEquals[i,1].SetMidPositionXY(950f/SCREEN_WIDTH, (246f+i*44f)/SCREEN_HEIGHT);
        pSprCoinRewardsEquals[i,1].SetFadeLevel(0.0f);
      }
        // Coins sit to the left of their boxes at y 246, 290 and 335 px, each row 13 px further
        // left (876, 863, 850); gray and colored versions share a position.
        pSprCoinRewardsCoins[0,0].SetMidPositionXY(876f/SCREEN_WIDTH, 246f/SCREEN_HEIGHT);
        pSprCoinRewardsCoins[0,0].SetFadeLevel(0.0f);
        pSprCoinRewardsCoins[0,1].SetMidPositionXY(876f/SCREEN_WIDTH, 246f/SCREEN_HEIGHT);
        pSprCoinRewardsCoins[0,1].SetFadeLevel(0.0f);
        pSprCoinRewardsCoins[1,0].SetMidPositionXY(863f/SCREEN_WIDTH, 290f/SCREEN_HEIGHT);
        pSprCoinRewardsCoins[1,0].SetFadeLevel(0.0f);
        pSprCoinRewardsCoins[1,1].SetMidPositionXY(863f/SCREEN_WIDTH, 290f/SCREEN_HEIGHT);
        pSprCoinRewardsCoins[1,1].SetFadeLevel(0.0f);
        pSprCoinRewardsCoins[2,0].SetMidPositionXY(850f/SCREEN_WIDTH, 335f/SCREEN_HEIGHT);
        pSprCoinRewardsCoins[2,0].SetFadeLevel(0.0f);
        pSprCoinRewardsCoins[2,1].SetMidPositionXY(850f/SCREEN_WIDTH, 335f/SCREEN_HEIGHT);
        pSprCoinRewardsCoins[2,1].SetFadeLevel(0.0f);

      // Closing tally label and its red spin total, filled in
      // HHP_FINAL_POPUP_APPEARS_AND_EXPLODES.
      m_pHHPTallyFSLabelSprite.SetMidPositionXY(0.5131579f, 0.45454547f);
      m_pHHPTallyFSLabelSprite.SetFadeLevel(0.0f);
      
      m_pHHPTallyFSLabelTextSprite = new PhantomSprite(string.Empty, pFontRed);
      m_pHHPTallyFSLabelTextSprite.SetMidPositionXY(0.5131579f, 0.24242425f);
      m_pHHPTallyFSLabelTextSprite.SetFadeLevel(0.0f);
      
      // Retrigger popup text, set here to the fixed string "8"; InitBonus fades it with
      // pSprMoreFreeSpins for the retrigger.
      pSprMoreFreeSpinsText = new PhantomSprite("8", pFontRed);
      pSprMoreFreeSpinsText.SetMidPositionXY(0.5f, 0.24242425f);
      pSprMoreFreeSpinsText.SetFadeLevel(0.0f);
      
      pSprMoreFreeSpins.SetMidPositionXY(0.5f, 0.42424244f);
      pSprMoreFreeSpins.SetFadeLevel(0.0f);
      
      pSprBonusWonText = new PhantomSprite(string.Empty, pFontRed);
      pSprBonusWonText.SetMidPositionXY(0.5f, 0.4090909f);
      pSprBonusWonText.SetFadeLevel(0.0f);
      
      pSprBonusWon.SetMidPositionXY(0.5f, 0.22727273f);
      pSprBonusWon.SetFadeLevel(0.0f);
      
      // Centered on reel 2, row 2, the middle of the five reels and the three visible rows.
      pSprHHPReelFrameGlow.SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(2, 2, m_eSlotType));
      pSprHHPReelFrameGlow.SetFadeLevel(0.0f);
      
      
      // Two sprites on one tile map, so two spin reveals can be held at once.
      for (int i = 0; i < 2; i++)
      {
        pSprPickedSpins[i] = new PhantomSprite(pTilemapPickedSpins);
      }

      // Slot 0 is the explosion clip used for both transitions, drawn at 2.2x; slots 9 and 10
      // share the penny circle tile map, and slot 4 is the static empty popup.
      m_pHHPMovieClipSprite[0] = new PhantomSprite(pTilemapPopupExplodes);
      m_pHHPMovieClipSprite[0].SetScale( 2.2f );
      m_pHHPMovieClipSprite[1] = new PhantomSprite(pTilemapPopupFire);
      m_pHHPMovieClipSprite[2] = new PhantomSprite(pTilemapPopupFire);
      m_pHHPMovieClipSprite[3] = new PhantomSprite(pTilemapPopupFire);
      // The only slot built on a static texture; its visibility is set once in
      // InitHotHotPennyMovieClips and it is shown and hidden by fades.
      m_pHHPMovieClipSprite[4] = new PhantomSprite(pTextureEmptyPopup);
      m_pHHPMovieClipSprite[5] = new PhantomSprite(pTilemapRespinText);
      m_pHHPMovieClipSprite[6] = new PhantomSprite(pTilemapRespinReelFire);
      m_pHHPMovieClipSprite[7] = new PhantomSprite(pTilemapPickedSpins);
      m_pHHPMovieClipSprite[8] = new PhantomSprite(pTilemapPickedCoin);
      m_pHHPMovieClipSprite[9] = new PhantomSprite(pTilemapPennyCirclePopup);
      m_pHHPMovieClipSprite[10] = new PhantomSprite(pTilemapPennyCirclePopup);
      m_pHHPMovieClipSprite[11] = new PhantomSprite(pTilemapPennyIdleOnPopup);
      m_pHHPMovieClipSprite[12] = new PhantomSprite(pTilemapPennyIdleOnReels);
      m_pHHPMovieClipSprite[13] = new PhantomSprite(pTilemapPennyIdleOnPicks);
      m_pHHPMovieClipSprite[14] = new PhantomSprite(pTilemapActivateReels);
      m_pHHPMovieClipSprite[15] = new PhantomSprite(pTilemapActivateLogo);
    }
    
    /// <summary>
    /// Puts this class's three paytable buttons on one row under the reel plate.
    /// </summary>
    public override void InitButtons()
    {
      base.InitButtons();
      
      // Buttons sit at the reel plate's center x and at 0.32 of its width to each side, all at y =
      // 526 px; both rects handed to each button are identical.
      PhantomPoint reelPlateMid = new PhantomPoint(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x, 
													SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y);
      
      float reelPlateWidth = SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType);

	  PhantomRect prevButtonMORect = PhantomUtil.CreateRectFromCenterCoord( reelPlateMid.x - reelPlateWidth * 0.32f, 526f/720f, (194f/1280f), (74f/1280f) );
      PhantomRect prevButtonMO2Rect = PhantomUtil.CreateRectFromCenterCoord( reelPlateMid.x - reelPlateWidth * 0.32f, 526f/720f, (194f/1280f), (74f/1280f) );
      PhantomRect exitButtonMORect = PhantomUtil.CreateRectFromCenterCoord( reelPlateMid.x , 526f/720f, (194f/1280f), (74f/1280f) );
      PhantomRect exitButtonMO2Rect = PhantomUtil.CreateRectFromCenterCoord( reelPlateMid.x , 526f/720f, (194f/1280f), (74f/1280f) );
      PhantomRect nextButtonMORect = PhantomUtil.CreateRectFromCenterCoord( reelPlateMid.x + reelPlateWidth * 0.32f, 526f/720f, (194f/1280f), (74f/1280f) );
      PhantomRect nextButtonMO2Rect = PhantomUtil.CreateRectFromCenterCoord( reelPlateMid.x + reelPlateWidth * 0.32f, 526f/720f, (194f/1280f), (74f/1280f) );
      // Zero-size rect written over the inherited paytable button rects below, so input is handled
      // by prevButton, exitButton and nextButton.
      PhantomRect zeroSizeRect = new PhantomRect(0f, 0f, 0f, 0f);

      // Each button takes texture indexes 0 to 3 sliced in InitPhantomTextures and routes its
      // event to a handler that fires the matching SlotAction.
      prevButton = new PhantomButton(prevButtonMORect, prevButtonMO2Rect, prevButtonTextures[0], prevButtonTextures[1], prevButtonTextures[2], prevButtonTextures[3]);
      prevButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(HandlePrevButtonEvent);
      paychartPrevButtonMORect = zeroSizeRect;
      
      exitButton = new PhantomButton(exitButtonMORect, exitButtonMO2Rect, exitButtonTextures[0], exitButtonTextures[1], exitButtonTextures[2], exitButtonTextures[3]);
      exitButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(HandleExitButtonEvent);
      paychartReturnButtonMORect = zeroSizeRect;
      
      nextButton = new PhantomButton(nextButtonMORect, nextButtonMO2Rect, nextButtonTextures[0], nextButtonTextures[1], nextButtonTextures[2], nextButtonTextures[3]);
      nextButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(HandleNextButtonEvent);
      paychartNextButtonMORect = zeroSizeRect;
    }
    #endregion //INIT
    
    /// <summary>
    /// Runs once sprites and textures exist: builds the payline renderer, then positions movie
    /// clips and builds the grid buttons, tiles and prize order.
    /// </summary>
    public override void InitAllOtherAssets()
    {
      base.InitAllOtherAssets();
      
      // Uses obderelPayline from InitPhantomTextures and the line count set before this point.
      paylineRenderer = new OBDERELPaylineRenderer(obderelPayline, obderelInnerPaybox, obderelOuterPaybox, obderelPaylineAnimationTileMap, m_eSlotType, m_iNumberOfPaylines);

	  InitializeAnticipationGraphics();

      // Must come after InitPhantomSprites because it positions sprites created there and creates
      // the respin flame sprites.
      InitHotHotPennyMovieClips();
      // The subclass must return at least three button textures and 25 tile textures, or indexing
      // throws.
      SetupPickemButtons(GetPickemButtonTextures());
      SetupPickemTiles(GetPickemTileTextures());
      // Needs GetMathModel to return a model; the base getter returns null.
      SetupPickemPrizes();
    }
    
 
    /// <summary>
    /// Runs after all assets exist, since ToggleHotHotMode uses movie clips, the logo sprite and
    /// sounds.
    /// </summary>
    public override void InitPostAssetVariables()
    {
      base.InitPostAssetVariables();
      
      // -1 marks every cell as having no saved symbol, so SetSymbolTypesAndRemoveOverlays skips
      // it.
      for (int i = 0; i < 5; i++)
      {
        for (int j = 0; j < 3; j++)
        {
          iSymbolTypes[i,j] = -1;
        }
      }

      // bHotHotModeActive starts false, so this first call switches the mode on, sets
      // m_iFeatureBet to 10 and bets every payline, unless free spins are running, in which case
      // the toggle returns at once.
      ToggleHotHotMode();
      
      // Picker over 0 to 2, used as an index into the two pSprPickedSpins sprites.
      rwrPickedSpins = new RandomWithoutRepeat(0, 2);
    }

    /// <summary>
    /// Every caller in this class dereferences the result, so a subclass has to return a model.
    /// </summary>
    protected virtual WMSHHPMathClass GetMathModel()
    {
      return null;
    }

    /// <summary>
    /// Replaces the prize list with a newly ordered one; called at setup and again at the start of
    /// each pick bonus, so each bonus gets its own layout.
    /// </summary>
    public void SetupPickemPrizes()
    {
      pListPickemPrizes = GetMathModel().GetRandomOrderOfPickemPrizes();
    }

    /// <summary>
    /// Builds 25 buttons, one per grid rect, from texture indexes 0 to 2 with no fourth texture.
    /// They start disabled and hidden until UpdateBonus enables them after the opening sequence,
    /// and all route to HandleHotHotPickemEvent, which finds the clicked one by scanning.
    /// </summary>
    public void SetupPickemButtons(PhantomTexture[] buttonTextures)
    {
      pListPickemButtons.Clear();

      for (int i = 0; i < 25; i++)
      {
        PhantomButton tempButton = new PhantomButton(rHotHotPennyBonusTileRect[i], rHotHotPennyBonusTileRect[i], buttonTextures[0], buttonTextures[1], buttonTextures[2], null);
        tempButton.SetEnabled(false);
        tempButton.SetVisible(false);
        tempButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(this.HandleHotHotPickemEvent);
        pListPickemButtons.Add(tempButton);
      }
    }
    
    /// <summary>
    /// Tile i gets tileTextures[i] and is centered on grid rect i, hidden until UpdateBonus fades
    /// the grid in.
    /// </summary>
    public void SetupPickemTiles(PhantomTexture[] tileTextures)
    {
      pListPickemTiles.Clear();
      for (int i = 0; i < 25; i++)
      {
        PhantomSprite tempSprite = new PhantomSprite(tileTextures[i]);
        tempSprite.SetMidPosition(rHotHotPennyBonusTileRect[i].Center());
        tempSprite.SetFadeLevel(0.0f);
        pListPickemTiles.Add(tempSprite);
      }
    }

    /// <summary>
    /// Subclass hooks; the base returns null, and SetupPickemButtons and SetupPickemTiles index the
    /// result without a check.
    /// </summary>
    public virtual PhantomTexture[] GetPickemButtonTextures()
    {
      return null;
    }
    
    public virtual PhantomTexture[] GetPickemTileTextures()
    {
      return null;
    }
    
    /// <summary>
    /// The returned font is used for credits, meters and penny labels.
    /// </summary>
    public virtual PhantomFont GetGameSpecificWhiteFont()
    {
      return null;
    }
    
    /// <summary>
    /// Empty hook for subclasses.
    /// </summary>
    public virtual void ToggleFontLocations(bool bGoingIntoFreeSpins)
    {
    }

	// for games with an anticipation animation defined for 5oak, initialize graphics here
	public void InitializeAnticipationGraphics() 
	{
	}

    /// <summary>
    /// The pick bonus trigger plays the intro music; other bonuses fall back to the base sound.
    /// </summary>
    public override PhantomSample GetTriggeredFeatureSoundFilename(int triggeringSymbol)
    {
      if (GetCurrentBonusID() == BONUS_HOT_HOT_PENNY_PICKEM)
      {
        return pSample_IntroMusic;
      }
    
      return base.GetTriggeredFeatureSoundFilename(triggeringSymbol);
    }
	
	// bonus games that can be trigged by symbols pay before base game payouts
    // such bonus games will have the form of a BonusRoundInformation struct,
    // which we are to populate and add to this task queue
    protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> pQueue)
    {
      // Nothing is queued outside hot hot mode.
      if (bHotHotModeActive)
      {
		// Outside free spins and test modes, exactly five bonus symbols queue the pick bonus and
		// then free spins, so the pick bonus runs with 5 picks before the spins start.
		if (!IsDoingFreeSpins && !bTestFreeSpins && !bTestingHHPPickemGame)
		{
		  // Five is handled here, before line pays; two to four are handled after pay by
		  // AddPostPayBonusRoundsToQueue.
		  if (GetTotalNumberOfSymbolsOnReels(GetBonusSymbol()) == 5)
		  {
			// Broadcasts the special event with arguments (0, 1) for the five-symbol trigger.
			SlotEventDispatcher.Broadcast( new SlotEventSlotSpecialEvent(0, 1) );
			BonusInformation pSymbolShowAndBonusTrigger = new BonusInformation();
			pSymbolShowAndBonusTrigger.eTaskType = BonusRoundTasks.BONUS;
			pSymbolShowAndBonusTrigger.iUniqueID = OBDERELNewHotHotPennySlotGame.BONUS_HOT_HOT_PENNY_PICKEM;
			// Times are in ms: 2300 to show the trigger and 2000 to leave it, cut to 5 each when
			// bInstaSpinsEnabled is set.
			pSymbolShowAndBonusTrigger.fTimeToShowTriggered = ((bInstaSpinsEnabled)? 5f:2300f);
			pSymbolShowAndBonusTrigger.fTimeToTransitionOutOf = ((bInstaSpinsEnabled)? 5f:2000f);
			pSymbolShowAndBonusTrigger.m_bUsePayoutTaskQueue = false;
			pSymbolShowAndBonusTrigger.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType);
			pSymbolShowAndBonusTrigger.line.AddWinningSymbol(GetBonusSymbol());
			pSymbolShowAndBonusTrigger.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			pSymbolShowAndBonusTrigger.bNeedsToShowPaylineInfo = false;
			// Rows 1 to 3 are the visible rows; every bonus symbol in them is marked so it
			// animates while the trigger shows.
			for (int i = 0; i < 5; i++)
			{
			  for (int j = 1; j < 4; j++)
			  {
				if (GetSymbolImageIndex(i, j) == GetBonusSymbol())
				{
				  pSymbolShowAndBonusTrigger.line.AddSymbolOfInterest(i, j);
				} 
			  }
			}
			
			// Queued first, so the pick bonus runs before the free spins queued next.
			AddBonusToQueue(pSymbolShowAndBonusTrigger, pQueue);
			
			// Free spins entry: counted through the payout task queue and shows payline info, with
			// the initial count from the math model.
			BonusInformation pFreeSpinsInfo = new BonusInformation();
			pFreeSpinsInfo.bHideHUDItems = false;
			pFreeSpinsInfo.bNeedsToShowPaylineInfo = true;
			pFreeSpinsInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
			pFreeSpinsInfo.iUniqueID = OBDERELNewHotHotPennySlotGame.FREE_SPINS;
			pFreeSpinsInfo.fTimeToShowTriggered = 0.0f;
			pFreeSpinsInfo.fTimeToTransitionOutOf = ((bInstaSpinsEnabled)? 5f:3000f);
			pFreeSpinsInfo.m_bUsePayoutTaskQueue = true;
			// The initial count only; spins won in the pick bonus are added later by
			// AdjustNumberOfFreeSpins.
			pFreeSpinsInfo.iFreeSpinCount = GetMathModel().GetRegularInitialSpins();
			pFreeSpinsInfo.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType);
			pFreeSpinsInfo.line.AddWinningSymbol(GetBonusSymbol());
			pFreeSpinsInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			for (int i = 0; i < 5; i++)
			{
			  for (int j = 1; j < 4; j++)
			  {
				if (GetSymbolImageIndex(i, j) == GetBonusSymbol())
				{
				  pFreeSpinsInfo.line.AddSymbolOfInterest(i, j);
				} 
			  }
			}
			
			// Goes into the queue passed in, after the pick bonus entry.
			AddBonusToQueue(pFreeSpinsInfo, pQueue);
		  }
		}
		
		// can't retrigger a pickem game, can only do so by getting another 5 scatters in hot hot penny mode
		else if ( (IsDoingFreeSpins) && 
		          (GetTotalNumberOfSymbolsOnReels(GetBonusSymbol()) == 5) )
		{
	      // Reached during free spins with five bonus symbols, which includes bTestFreeSpins or
	      // test-pick cases when free spins are running; it queues a retrigger, never a new pick
	      // bonus.
	      bRetriggered = true;
		  
		  // Retrigger with zero show and transition time; InitBonus adds the spins and shows the
		  // popup.
		  BonusInformation pFreeSpinsRetrigger = new BonusInformation();
		  pFreeSpinsRetrigger.eTaskType = BonusRoundTasks.BONUS;
		  pFreeSpinsRetrigger.iUniqueID = OBDERELNewHotHotPennySlotGame.BONUS_FREE_SPINS_RETRIGGER;
		  pFreeSpinsRetrigger.fTimeToShowTriggered = 0f;
		  pFreeSpinsRetrigger.fTimeToTransitionOutOf = 0.0f;
		  pFreeSpinsRetrigger.m_bUsePayoutTaskQueue = false;
		  pFreeSpinsRetrigger.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType);
		  pFreeSpinsRetrigger.line.AddWinningSymbol(GetBonusSymbol());
		  pFreeSpinsRetrigger.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		  pFreeSpinsRetrigger.bNeedsToShowPaylineInfo = false;
		  for (int i = 0; i < 5; i++)
		  {
		    for (int j = 1; j < 4; j++)
		    {
			  if (GetSymbolImageIndex(i, j) == GetBonusSymbol())
			  {
			    pFreeSpinsRetrigger.line.AddSymbolOfInterest(i, j);
			  } 
		    }
		  }
		  
		  // Added to GetRelevantTaskQueue rather than the queue passed in.
		  AddBonusToQueue(pFreeSpinsRetrigger, GetRelevantTaskQueue());
		}
      }
    }
    
    // bonus games that can be trigged by symbols pay after base game payouts
    // such bonus games will have the form of a BonusRoundInformation struct,
    // which we are to populate and add to this task queue
    protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
    {
      // Nothing is queued outside hot hot mode.
      if (bHotHotModeActive)
      {
        // supports testing this game type from the inserted money screen
        if (bTestingHHPPickemGame)
        {
          // Test path: queues the pick bonus without checking the reels; InitBonus then counts
          // picks from the bonus symbols showing.
          BonusInformation pSymbolShowAndBonusTrigger = new BonusInformation();
          pSymbolShowAndBonusTrigger.eTaskType = BonusRoundTasks.BONUS;
          pSymbolShowAndBonusTrigger.iUniqueID = OBDERELNewHotHotPennySlotGame.BONUS_HOT_HOT_PENNY_PICKEM;
          pSymbolShowAndBonusTrigger.fTimeToShowTriggered = ((bInstaSpinsEnabled)? 5f:2300f);
          pSymbolShowAndBonusTrigger.fTimeToTransitionOutOf = ((bInstaSpinsEnabled)? 5f:2000f);
          pSymbolShowAndBonusTrigger.m_bUsePayoutTaskQueue = false;
          pSymbolShowAndBonusTrigger.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType);
          pSymbolShowAndBonusTrigger.line.AddWinningSymbol(GetBonusSymbol());
          pSymbolShowAndBonusTrigger.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
          pSymbolShowAndBonusTrigger.bNeedsToShowPaylineInfo = false;
          for (int i = 0; i < 5; i++)
          {
            for (int j = 1; j < 4; j++)
            {
              if (GetSymbolImageIndex(i, j) == GetBonusSymbol())
              {
                pSymbolShowAndBonusTrigger.line.AddSymbolOfInterest(i, j);
              } 
            }
          }
          
          AddBonusToQueue(pSymbolShowAndBonusTrigger, theQueue);
        }
        // don't "trigger" if you have less than 2 scatters, i.e. don't do anything when retriggering,
        // because the retrigger is handled in the Pay Before state.
        else if (GetTotalNumberOfSymbolsOnReels(GetBonusSymbol()) > 1 && GetTotalNumberOfSymbolsOnReels(GetBonusSymbol()) < 5)
        {
		  // Two to four bonus symbols start a respin instead of a scatter payout. Clearing this
		  // flag makes SetScatterPayout skip the scatter pay; UpdateBonus sets it back once the
		  // respin has landed, and PreSpinCleanUp resets it before each spin.
		  bNeedsToDoScatterPayout = false;
		  // Respin entry with 500 ms to show and 2000 to leave (5 each when bInstaSpinsEnabled is
		  // set); no symbols of interest are added.
		  BonusInformation pNoSkillStopSkillStopSymbolsRespin = new BonusInformation();
		  pNoSkillStopSkillStopSymbolsRespin.eTaskType = BonusRoundTasks.BONUS;
		  pNoSkillStopSkillStopSymbolsRespin.iUniqueID = OBDERELNewHotHotPennySlotGame.BONUS_HOT_HOT_PENNY_RESPIN;
		  pNoSkillStopSkillStopSymbolsRespin.fTimeToShowTriggered = ((bInstaSpinsEnabled)? 5f:500f);
		  pNoSkillStopSkillStopSymbolsRespin.fTimeToTransitionOutOf = ((bInstaSpinsEnabled)? 5f:2000f);
		  pNoSkillStopSkillStopSymbolsRespin.m_bUsePayoutTaskQueue = false;
		  pNoSkillStopSkillStopSymbolsRespin.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType);
		  pNoSkillStopSkillStopSymbolsRespin.line.AddWinningSymbol(GetBonusSymbol());
		  pNoSkillStopSkillStopSymbolsRespin.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		  pNoSkillStopSkillStopSymbolsRespin.bNeedsToShowPaylineInfo = false;
		  
		  // Five symbols never reach here, since that case is queued before pay.
		  AddBonusToQueue(pNoSkillStopSkillStopSymbolsRespin, theQueue);
        }
      }
    }

    /// <summary>
    /// Linear scan that returns true if any element equals iCandidate; an empty list gives false.
    /// </summary>
    private bool VectorHas(PhantomArrayList<int> v, int iCandidate)
    {
      bool b = false;
      for (int i = 0; i < v.Size(); i++)
      {
        if (v[i] == iCandidate)
        {
          b = true;
        }
      }
      
      return b;
    }
    
    /// <summary>
    /// Starts the current bonus. The respin holds the reels that show a bonus symbol and spins the
    /// rest; the pick bonus either settles at once when bInstaSpinsEnabled is set or queues the
    /// opening popup sequence; the retrigger adds spins and queues a short popup.
    /// </summary>
    public override void InitBonus()
    {
      // Base time that every queued action in this call is offset from.
      float currentTimeMS = PhantomUtil.PhantomGetTimeMS();
      
      // Respin setup.
      if (GetCurrentBonusID() == BONUS_HOT_HOT_PENNY_RESPIN)
      {
        // A skill stop left over from the triggering spin would otherwise cut the respin short.
        m_bDoingSkillStop = false;
        
        // Clears old saved symbols and overlays so only reels held by this respin are restored
        // when it ends.
        for (int i = 0; i < 5; i++)
        {
          for (int j = 0; j < 3; j++)
          {
            iSymbolTypes[i,j] = -1;
          }
        }
        pListOverlaySprites.Clear();
        
        // Slot 5 plays its 8 frames at 16 fps, 500 ms, and UpdateGameOverlayLayer restarts it each
        // time it reaches the end frame.
        if (!bInstaSpinsEnabled)
        {
          // fire that begins the respin... "Respin Reels Fire"
	      m_pHHPMovieClipSprite[5].SetVisible(true);        
          m_pHHPMovieClipSprite[5].QueueTileMapAnimation(currentTimeMS, 0, GetHHPMovieEndFrame(5), 16.0f);
        }
        
        // Reels with at least one bonus symbol are held; SetAllReelsToSpin, called below, spins
        // only reels with none.
        for (int i = 0; i < 5; i++)
        {
          if (GetNumberOfSymbolsOnReel(i, GetBonusSymbol(), false) > 0)
          {
            if (!bInstaSpinsEnabled)
            {
              // glow around the reel strip... "Respin Reel Fire"
              m_pHHPRespinFlamesSprite[i].SetVisible(true);
              // Slot 6's end frame sets the flame length; UpdateGameOverlayLayer loops each flame
              // while it is visible.
              m_pHHPRespinFlamesSprite[i].QueueTileMapAnimation(currentTimeMS, 0, GetHHPMovieEndFrame(6), 16.0f);
            }
            
            // Saves all three visible symbols of a held reel, not only the bonus ones.
            for (int j = 1; j < 4; j++)
            {
              // Stored at row index j-1, so row 1 maps to index 0.
              iSymbolTypes[i,j-1] = slotReels[i].GetReelSymbol(j);
              
              if (!bInstaSpinsEnabled)
              {
                // by default, the scatters show up gray
                PhantomSprite tempSprite = new PhantomSprite(GetStaticSymbolTilemap());
                // Each overlay shows the symbol's static tile from the subclass tile map, at the
                // same cell, so a held reel looks still while the game changes its symbols.
                tempSprite.SetCurrentTile(GetStaticTileForSymbol(slotReels[i].GetReelSymbol(j)));
                tempSprite.SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(i,j, m_eSlotType));
                pListOverlaySprites.Add(tempSprite);
              }
            }
          }
        }
        
        // Subclass hook; the symbols are put back by SetSymbolsToNormal when the respin ends.
        SetSymbolsToBlue();
        
        // During the respin this spins only reels without a bonus symbol.
        SetAllReelsToSpin();
        
        // Stopped in UpdateBonus when every reel has stopped.
        pSample_hhpRespin2.Play();
      }
      
      else if (GetCurrentBonusID() == BONUS_HOT_HOT_PENNY_PICKEM)
      {
        // this will populate the list of pickem prizes in a random order
        SetupPickemPrizes();
        
        // there will be a list of sprites for the currently-uncovered pickem tiles
        pListPickemPrizeSprites.Clear();
        
        // how many extra spins have we been awarded so far
        iNumberOfExtraSpins = 0;
        
        // # of scatters that triggered hot hot pickem game = # of picks
        iNumberOfPicks = GetTotalNumberOfSymbolsOnReels(GetBonusSymbol());
        
        // # of pennies revealed during this pickem game
        iNumberOfPenniesPicked = 0;

        // Instant path: picks random distinct cells and tallies the prizes at once, with no board
        // shown. Example with 3 picks landing on prizes 0, 3 and 2: 1 spin, then the first penny's
        // value from the math model, then 3 spins.
        if (bInstaSpinsEnabled)
        {
          // choose the chosen prize sprites
          PhantomArrayList<int> pCurrentlyPicked = new PhantomArrayList<int>();
          
          // The test always plays three picks.
          if (bTestingHHPPickemGame)
          {
            iNumberOfPicks = 3;
          }

          // Each pass picks one unused cell; the picks come from the bonus symbol count, which is
          // at most 15 on five reels of three rows, under the 25 cells.
          while (iNumberOfPicks > 0)
          {
            int iCurrentNumber = 0;
            // Draws again until the index is not in pCurrentlyPicked; Random.Range(0, 25) returns
            // 0 to 24.
            do
            {
              // choose a candidate number for an individual pickem prize for which to calculate the payout
              iCurrentNumber = UnityEngine.Random.Range(0,25);
            } while ( (pCurrentlyPicked.Size() > 0) && (VectorHas(pCurrentlyPicked, iCurrentNumber)) );
            
            // store this whichever-th pickem choice that we have examined so we won't examine it again to get numbers
            pCurrentlyPicked.Add(iCurrentNumber);
            
            // Prize 3 is a penny; its spin value depends on how many pennies have been found, e.g.
            // the second penny adds GetRedHotFSAdditionalPennyValue(2).
            if (pListPickemPrizes[iCurrentNumber] == 3)
            {
              // hot hot pickem penny
              iNumberOfPenniesPicked++;
              iNumberOfExtraSpins += GetMathModel().GetRedHotFSAdditionalPennyValue(iNumberOfPenniesPicked);
            }
            else
            {
              // Spin prizes 0, 1 and 2 add 1, 2 and 3 spins.
              switch (pListPickemPrizes[iCurrentNumber])
              {
              case 0:
                iNumberOfExtraSpins += 1;
                break;
                
              case 1:
                iNumberOfExtraSpins += 2;
                break;
              
              case 2:
                iNumberOfExtraSpins += 3;
                break;
              }
            }
            
            // The loop ends when picks reach zero.
            iNumberOfPicks--;
          }

          // if we are doing a gambling test that does the pickem game, override our # of extra spins with the corresponding
          // number of pickem picks
          if (bTestingHHPPickemGame)
          {
            // In the test, the spin total is stored as the bonus win.
            m_i64BonusWinAmount = iNumberOfExtraSpins;
          }
          
          // Resets the sub-state so a later pick bonus starts fresh, then reports the bonus done.
          hhpSubGameState = OBDERELNewHotHotPennySlotGame.HHP_INITIAL_STATE;
          CheckPayoutStatus();
      
          if (!bTestingHHPPickemGame)
          {
            // Spins are added outside the test only.
            AdjustNumberOfFreeSpins(iNumberOfExtraSpins, true);
          }
          
          // The queued animation path below is skipped entirely.
          return;
        }
      
        // start the penny idle
        m_pHHPMovieClipSprite[PENNY_IDLE_ON_REELS].QueuePlaySound(currentTimeMS, pSample_hhpMusicLoop, true);
        // Hides the idle penny on the reels for the length of the bonus; ToggleHotHotMode and the
        // bonus end bring it back.
        m_pHHPMovieClipSprite[PENNY_IDLE_ON_REELS].SetVisible(false); //turnoff penny idle in reels when pickem ends
        // clear away the penny and toss the popup off the screen
        m_pHHPMovieClipSprite[9].SetVisible(true);
        // Penny circle clip, 12 frames at 16 fps, 750 ms.
        m_pHHPMovieClipSprite[9].QueueTileMapAnimation(currentTimeMS, 0, GetHHPMovieEndFrame(9), 16.0f);
        // Clip length in ms is 1000 * end frame / 16; here it moves the clock 750 ms past the
        // start.
        currentTimeMS += 1000 * GetHHPMovieEndFrame(9) / 16.0f;
        // When the circle ends it and the empty popup fade out, and the idle penny on the popup
        // starts, looped by RenderBonusRound.
        m_pHHPMovieClipSprite[9].QueueFade(currentTimeMS, 1.0f, 0.0f);
        m_pHHPMovieClipSprite[4].QueueFade(currentTimeMS, 1.0f, 0.0f);
        // Slot 11 loops while the opening popups play.
        m_pHHPMovieClipSprite[11].QueueVisible(currentTimeMS, true);
        m_pHHPMovieClipSprite[11].QueueTileMapAnimation(currentTimeMS, 0, GetHHPMovieEndFrame(11), 16.0f);
        
        // make the popup bulge into existence
        currentTimeMS = currentTimeMS + 500f;
        // 500 ms later the first popup slams in with the initial free spins.
        m_pHHPMovieClipSprite[1].QueuePlaySound(currentTimeMS, pSample_hhpSlam3, false);
        m_pHHPMovieClipSprite[1].QueueVisible(currentTimeMS, true);
        m_pHHPMovieClipSprite[1].QueueTileMapAnimation(currentTimeMS, 0, GetHHPMovieEndFrame(1), 16.0f);
        m_pTallyScreenSpins_Sprite.QueueFade(currentTimeMS, 0.0f, 1.0f, 500f);
        // Shows the initial spin count from the math model.
        pSprPopupFreeSpins.SetText(GetMathModel().GetRegularInitialSpins().ToString());
        pSprPopupFreeSpins.QueueFade(currentTimeMS, 0.0f, 1.0f, 500f);
        // now have the popup persist and put "spins" under it
        currentTimeMS += 1000 * GetHHPMovieEndFrame(1) / 16.0f;
        // After slot 1's 10 frames (625 ms), slot 2 replaces it with the picks label.
        m_pHHPMovieClipSprite[2].QueuePlaySound(currentTimeMS, pSample_hhpSlam3, false);
        m_pHHPMovieClipSprite[1].QueueVisible(currentTimeMS, false);
        m_pHHPMovieClipSprite[2].QueueVisible(currentTimeMS, true);
        m_pHHPMovieClipSprite[2].QueueTileMapAnimation(currentTimeMS, 0, GetHHPMovieEndFrame(2), 16.0f);
        m_pTallyScreenAndPicks_Sprite.QueueFade(currentTimeMS, 0.0f, 1.0f, 500f);
        // Picks shown equal the number of bonus symbols on the reels, the same value
        // iNumberOfPicks was set to.
        pSprPopupPicks.SetText(GetTotalNumberOfSymbolsOnReels(GetBonusSymbol()).ToString());
        pSprPopupPicks.QueueFade(currentTimeMS, 0.0f, 1.0f, 500f);
        
        // ok so one more time...
        currentTimeMS += 1000 * GetHHPMovieEndFrame(2) / 16.0f;
        // After another 625 ms, slot 3 replaces slot 2 with the scatter credits line.
        m_pHHPMovieClipSprite[3].QueuePlaySound(currentTimeMS, pSample_hhpSlam3, false);
        m_pHHPMovieClipSprite[2].QueueVisible(currentTimeMS, false);
        m_pHHPMovieClipSprite[3].QueueVisible(currentTimeMS, true);
        m_pHHPMovieClipSprite[3].QueueTileMapAnimation(currentTimeMS, 0, GetHHPMovieEndFrame(3), 16.0f);
        m_pTallyScreenPlusBox_Sprite.QueueFade(currentTimeMS, 0.0f, 1.0f, 500f);
        m_pTallyScreenBonusSymbol_Sprite.QueueFade(currentTimeMS, 0.0f, 1.0f, 500f);
        // Credits for the scatter pay as a display string; GetScatterPayout needs at least one
        // bonus symbol showing.
        string temp = PhantomSlotUtil.GetCreditsString(GetScatterPayout(), m_eCurrentDenomination, !CONFIG_usingCredits, m_iBetPerLine < 100, CONFIG_usingCredits, m_iBetPerLine);
        // Text reads as the symbol count, then " S  = ", the credits string and " C".
        pSprPopupCredits.SetText(GetTotalNumberOfSymbolsOnReels(GetBonusSymbol()).ToString() + " S  = " + temp + " C");
        // Moves the bonus symbol sprite 9 px left for each character beyond six in the credits
        // string: a 5-character string puts it at 556.5 px, an 8-character one at 529.5 px.
        m_pTallyScreenBonusSymbol_Sprite.SetMidPosition( 547.5f/SCREEN_WIDTH - ((float)(temp.Length - 6) * 9f)/SCREEN_WIDTH, 410.0f/SCREEN_HEIGHT );
        pSprPopupCredits.QueueFade(currentTimeMS, 0.0f, 1.0f, 500f);
        
        // shrink the new popup... let it glow (make sure the penny is already disabled)
        currentTimeMS += 1000 * GetHHPMovieEndFrame(3) / 16.0f;
        // Slot 3 ends after its 625 ms; the tally stays on screen for 2500 ms more.
        m_pHHPMovieClipSprite[3].QueueVisible(currentTimeMS, false);
        
        // hold this for a bit
        currentTimeMS = currentTimeMS + 2500f;
        
        // get ready for pickem... get rid of the test stuff
        m_pTallyScreenSpins_Sprite.QueueFade(currentTimeMS, 1.0f, 0.0f, 500f);
        // All tally labels fade out over 500 ms together.
        m_pTallyScreenAndPicks_Sprite.QueueFade(currentTimeMS, 1.0f, 0.0f, 500f);
        m_pTallyScreenPlusBox_Sprite.QueueFade(currentTimeMS, 1.0f, 0.0f, 500f);
        m_pTallyScreenBonusSymbol_Sprite.QueueFade(currentTimeMS, 1.0f, 0.0f, 500f);
        pSprPopupCredits.QueueFade(currentTimeMS, 1.0f, 0.0f, 500f);
        pSprPopupPicks.QueueFade(currentTimeMS, 1.0f, 0.0f, 500f);
        pSprPopupFreeSpins.QueueFade(currentTimeMS, 1.0f, 0.0f, 500f);
        // throw another popup onto the screen and have it explode (do not put it up until test data is faded off)
        
        currentTimeMS = currentTimeMS + 500f;
        // Keeps the empty popup at fade 0 while the explosion plays.
        m_pHHPMovieClipSprite[4].QueueFade(currentTimeMS, 0.0f, 0.0f);
        m_pHHPMovieClipSprite[0].QueueVisible(currentTimeMS, true);
        // Slot 0's explosion, 5 frames at 16 fps, 312.5 ms; the transition sound starts 500 ms in.
        m_pHHPMovieClipSprite[0].QueueTileMapAnimation(currentTimeMS, 0, GetHHPMovieEndFrame(0), 16.0f);
        m_pHHPMovieClipSprite[0].QueuePlaySound(currentTimeMS + 500f, pSample_hhpTransition, false);
        
        // give the respin a bit of a head start
        currentTimeMS = currentTimeMS + 812f;
        
        // wait for the explosion popup to finish before revealing the pickem tiles
        pSprHHPTimerDummy.QueueDummyAction(currentTimeMS, 500f);
        // The state changes now, but UpdateBonus moves on only once the 500 ms dummy wait queued
        // above has run; the buttons stay disabled until then.
        hhpSubGameState = OBDERELNewHotHotPennySlotGame.HHP_PICKEM_POPUP_APPEARS_AND_EXPLODES;

        // hide the main idle penny
        m_pHHPMovieClipSprite[11].QueueVisible(currentTimeMS, false);
        // unveil the pickem board
        pSprBonusBackground.QueueFade(currentTimeMS, 0.0f, 1.0f, 0.0f);
        // Board parts appear at once (fade length 0) at the same moment.
        m_pPickTilesTopOverlay_Sprite.QueueFade(currentTimeMS, 0.0f, 1.0f, 0.0f);
        m_pHHPBonusMeterPickSprite.QueueFade(currentTimeMS, 0.0f, 1.0f, 0.0f);
        m_pHHPBonusMeterSpinSprite.QueueFade(currentTimeMS, 0.0f, 1.0f, 0.0f);
        m_pHHPBonusMeterBetSprite.QueueFade(currentTimeMS, 0.0f, 1.0f, 0.0f);
        m_pHHPBonusMeterWonSprite.QueueFade(currentTimeMS, 0.0f, 1.0f, 0.0f);
        hhpFirstPennyFont_Sprite.QueueFade(currentTimeMS, 0.0f, 1.0f, 0.0f);
        hhpSecondPennyFont_Sprite.QueueFade(currentTimeMS, 0.0f, 1.0f, 0.0f);
        hhpThirdPennyFont_Sprite.QueueFade(currentTimeMS, 0.0f, 1.0f, 0.0f);
        
        // Only the normal (column 0) box, equals and coin show at the start; gray and lit versions
        // come in as picks go.
        for (int i = 0; i < 3; i++)
        {
          pSprCoinRewardsBackground[i,0].QueueFade(currentTimeMS, 0.0f, 1.0f, 0.0f);
          pSprCoinRewardsEquals[i,0].QueueFade(currentTimeMS, 0.0f, 1.0f, 0.0f);
          pSprCoinRewardsCoins[i,0].QueueFade(currentTimeMS, 0.0f, 1.0f, 0.0f);
        }

        // Idle penny on the pick board, looped by RenderBonusRound each time it reaches its end
        // frame.
        m_pHHPMovieClipSprite[PENNY_IDLE_ON_PICK].QueueVisible(currentTimeMS, true);
        m_pHHPMovieClipSprite[PENNY_IDLE_ON_PICK].QueueTileMapAnimation(currentTimeMS, 0, GetHHPMovieEndFrame(PENNY_IDLE_ON_PICK), 16f);

        // Returns so the retrigger branch below is not checked.
        return;
      }
      
      else if (GetCurrentBonusID() == BONUS_FREE_SPINS_RETRIGGER)
      {
        // Hot hot mode uses the red hot retrigger count, otherwise the regular one.
        int addSpins = GetMathModel().GetRedHotRetriggerSpins();
        if (!bHotHotModeActive)
        {
          addSpins = GetMathModel().GetRegularRetriggerSpins();
        }

        // Spins are added before any animation, so the instant path below only has to report
        // completion.
        AdjustNumberOfFreeSpins(addSpins, true);

        // When bInstaSpinsEnabled is set there is no popup; the retrigger ends here.
        if (bInstaSpinsEnabled)
        {
          CheckPayoutStatus();
          return;
        }
        
        // Shows the empty popup at once and fades the "more free spins" art and text in over 500
        // ms.
        m_pHHPMovieClipSprite[4].SetFadeLevel(1.0f);
        pSprMoreFreeSpins.QueueFade(currentTimeMS, 0.0f, 1.0f, 500f);
        pSprMoreFreeSpinsText.QueueFade(currentTimeMS, 0.0f, 1.0f, 500f);
        
        // Holds the popup for 2000 ms, then fades everything out over 500 ms.
        currentTimeMS = currentTimeMS + 2000;
        pSprMoreFreeSpins.QueueFade(currentTimeMS, 1.0f, 0.0f, 500f);
        pSprMoreFreeSpinsText.QueueFade(currentTimeMS, 1.0f, 0.0f, 500f);

        m_pHHPMovieClipSprite[4].QueueFade(currentTimeMS, 1.0f, 0.0f, 500f);
        
        // A second fade on slot 4 with no length given, queued at the same time.
        m_pHHPMovieClipSprite[4].QueueFade(currentTimeMS, 1.0f, 0.0f);
        // A 1 ms wait at the end; UpdateBonus calls CheckPayoutStatus once the dummy's actions are
        // complete.
        pSprHHPTimerDummy.QueueDummyAction(currentTimeMS, 1f);
      }
    }
    
    /// <summary>
    /// Handles a click on any grid button. Clicks are dropped while the pick timer still runs,
    /// which spaces picks at least 1000 ms apart, or when no picks are left. The clicked cell is
    /// revealed, its prize tallied, and penny boxes that can no longer be lit are grayed.
    /// </summary>
    public void HandleHotHotPickemEvent(ButtonEvent e)
    {
      // ignore picks while the pick dummy action still has queued functions,
      // or when no picks are left
      if (!pSprHHPTimerDummy.ActionsComplete())
      {
        // The previous pick's wait has not run out.
        return;
      }
      
      // No picks left; the board is being cleared by UpdateBonus.
      if (iNumberOfPicks == 0)
      {
        return;
      }
      
      // Base time for this pick's reveal actions.
      float currentTimeMS = PhantomUtil.PhantomGetTimeMS();
      // Scans every button because the event does not say which one fired; each button reporting
      // WasClicked is handled.
      for (int i = 0; i < pListPickemButtons.Size(); i++)
      {
        if (pListPickemButtons[i].WasClicked())
        {
          pSample_hhpTouch.Play();
          
          // Poof plays 100 ms after the touch sound.
          m_pHHPMovieClipSprite[8].QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 100f, pSample_hhpPoof, false);
          
          // make this button invisible
          pListPickemButtons[i].SetEnabled(false);
          // Disabled and hidden buttons count as picked; UpdateBonus reveals only buttons that are
          // still enabled.
          pListPickemButtons[i].SetVisible(false);
          
          // fade off this tile
          
          pListPickemTiles[i].QueueFade(currentTimeMS, 1.0f, 0.0f, 500f);
          
          // Penny prize.
          if (pListPickemPrizes[i] == 3)
          {
            // Reveals play at the tile center, scaled to 0.85.
            PhantomPoint pointToFireRevealMovieClip = rHotHotPennyBonusTileRect[i].Center();
            // reveal coin
            m_pHHPMovieClipSprite[8].SetMidPosition(pointToFireRevealMovieClip);
            m_pHHPMovieClipSprite[8].SetScale(0.85f);
            m_pHHPMovieClipSprite[8].SetFadeLevel(1.0f);
            // Slot 8 plays 17 frames at 16 fps, about 1062 ms.
            m_pHHPMovieClipSprite[8].QueueTileMapAnimation(currentTimeMS, 0, GetHHPMovieEndFrame(8), 16.0f);
            PhantomSprite tempSprite = new PhantomSprite(CoinAsset);
            tempSprite.SetFadeLevel(0.0f);
            tempSprite.SetScale(0.85f);
            tempSprite.SetMidPosition(pointToFireRevealMovieClip);
            // The coin tile appears at once 437 ms in, 7 frames at 16 fps, under the reveal clip.
            tempSprite.QueueFade(currentTimeMS + 437f, 0.0f, 1.0f, 0.0f);
            pListPickemPrizeSprites.Add(tempSprite);
            
            // determine whether this is the first, second... ,etc penny in this test and add extra spin prize
            // accordingly
            iNumberOfPenniesPicked++;
            // Penny count goes up first, so the first penny asks for value 1, the second for 2.
            iNumberOfExtraSpins += GetMathModel().GetRedHotFSAdditionalPennyValue(iNumberOfPenniesPicked);
            
            // Lights the box for this penny: row 0 for the first, row 1 for the second; a fourth
            // penny would index past the three rows.
            pSprCoinRewardsBackground[iNumberOfPenniesPicked-1,0].QueueFade(currentTimeMS, 1.0f, 0.0f, 0.0f);
            pSprCoinRewardsBackground[iNumberOfPenniesPicked-1,2].QueueFade(currentTimeMS, 0.0f, 1.0f, 0.0f);
          }
          else
          {
            // Spin prize.
            PhantomPoint pointToFireRevealMovieClip = rHotHotPennyBonusTileRect[i].Center();
            // Slot 7 now refers to whichever of the two reveal sprites rwrPickedSpins chose;
            // UpdateGameOverlayLayer fades slot 7 to 0 once its actions finish.
            m_pHHPMovieClipSprite[7] = pSprPickedSpins[rwrPickedSpins.GetNextIndex()];
            m_pHHPMovieClipSprite[7].SetMidPosition(pointToFireRevealMovieClip);
            m_pHHPMovieClipSprite[7].SetScale(0.85f);
            m_pHHPMovieClipSprite[7].SetFadeLevel(1.0f);
            m_pHHPMovieClipSprite[7].QueueTileMapAnimation(currentTimeMS + 100f, 0, GetHHPMovieEndFrame(7), 16.0f);
            // Spin tile appears 437.5 ms in under the reveal clip.
            PhantomSprite tempSprite = new PhantomSprite(PickAsset);
            tempSprite.SetFadeLevel(0.0f);
            tempSprite.SetScale(0.85f);
            tempSprite.SetMidPosition(pointToFireRevealMovieClip);
            tempSprite.QueueFade(currentTimeMS + 437.5f, 0.0f, 1.0f, 0.0f);
            pListPickemPrizeSprites.Add(tempSprite);

            // Prizes 0, 1 and 2 pick the +1, +2 or +3 overlay and add that many spins.
            switch (pListPickemPrizes[i])
            {
            case 0:
              tempSprite = new PhantomSprite(psprite1);
              iNumberOfExtraSpins += 1;
              break;
              
            case 1:
              tempSprite = new PhantomSprite(psprite2);
              iNumberOfExtraSpins += 2;
              break;
            
            case 2:
              tempSprite = new PhantomSprite(psprite3);
              iNumberOfExtraSpins += 3;
              break;
            }
            // The overlay sits 15 px above the tile center and fades in over slot 7's 21 frames,
            // 1312.5 ms.
            tempSprite.SetFadeLevel(0.0f);
            // changed the mid position a bit
            tempSprite.SetMidPosition(pointToFireRevealMovieClip.x, pointToFireRevealMovieClip.y - 15f/720f);
            tempSprite.SetScale(0.85f);
            tempSprite.QueueFade(currentTimeMS, 0.0f, 1.0f, 1000f * GetHHPMovieEndFrame(7) / 16f);
            pListPickemPrizeSprites.Add(tempSprite);
          }
          
          // One pick used.
          iNumberOfPicks--;
          
          // Picks left plus pennies found is the most pennies this bonus can still reach, so the
          // box at that row can no longer be lit and is grayed. With 3 picks: a spin prize first
          // gives 2 + 0 = 2, graying the third box; a penny next gives 1 + 1 = 2 again; a spin
          // prize last gives 0 + 1 = 1, graying the second box.
          if (iNumberOfPicks + iNumberOfPenniesPicked < 3)
          {
            pSprCoinRewardsBackground[iNumberOfPicks + iNumberOfPenniesPicked,0].QueueFade(currentTimeMS, 1.0f, 0.0f, 0f);
            pSprCoinRewardsBackground[iNumberOfPicks + iNumberOfPenniesPicked,1].QueueFade(currentTimeMS, 0.0f, 1.0f, 0f);
            pSprCoinRewardsEquals[iNumberOfPicks + iNumberOfPenniesPicked,0].QueueFade(currentTimeMS, 1.0f, 0.0f, 0f);
            pSprCoinRewardsEquals[iNumberOfPicks + iNumberOfPenniesPicked,1].QueueFade(currentTimeMS, 0.0f, 1.0f, 0f);
            pSprCoinRewardsCoins[iNumberOfPicks + iNumberOfPenniesPicked,0].QueueFade(currentTimeMS, 1.0f, 0.0f, 0f);
            pSprCoinRewardsCoins[iNumberOfPicks + iNumberOfPenniesPicked,1].QueueFade(currentTimeMS, 0.0f, 1.0f, 0f);
          }
        }
      }
      
      // wait for the picking to stop before hiding the picked tiles (wait 2s for last pick)
      if (iNumberOfPicks > 0)
      {
        // Picks remain: a 1000 ms wait before the next click is accepted.
        pSprHHPTimerDummy.QueueDummyAction(currentTimeMS, 1000f);
      }
      else
      {
        // Last pick: 2000 ms so its reveal plays before UpdateBonus uncovers the remaining tiles.
        pSprHHPTimerDummy.QueueDummyAction(currentTimeMS, 2000f);
      }

      // play sounds for tile pickings

      if (iNumberOfPicks == 1)
      {
        // One pick left plays its own prompt.
        pSample_hhpEnUsInstruct6.Play();
      }
      else if (iNumberOfPicks > 1)
      {
        // Random.Range(0, 3) returns 0 to 2, choosing one of three prompts.
        switch (UnityEngine.Random.Range(0,3))
        {
        case 0:
          pSample_hhpEnUsInstruct3.Play();
          break;
        
        case 1:
          pSample_hhpEnUsInstruct4.Play();
          break;
        
        case 2:
         pSample_hhpEnUsInstruct5.Play();
          break;
        }
      }
    }
    
    /// <summary>
    /// Draws the whole pick bonus screen back to front each frame, updating each sprite's queued
    /// actions just before drawing it.
    /// </summary>
    public override void RenderBonusRound()
    {
      // this is the big background image, which is not uniform,
      // which is why we don't subsequently use it to build the tiles
      pSprBonusBackground.Update();
      // Background first, so everything else sits on it.
      pSprBonusBackground.Draw();
      
      // these boxes will accumulate pennies as the boxes are selected
      for (int i = 0; i < 3; i++)
      {
        for (int j = 0; j < 3; j++)
        {
          // All three states of each box are drawn; only the one faded in shows.
          pSprCoinRewardsBackground[i,j].Update();
          pSprCoinRewardsBackground[i,j].Draw();
        }
        
        for (int j = 0; j < 2; j++)
        {
          pSprCoinRewardsEquals[i,j].Update();
          pSprCoinRewardsEquals[i,j].Draw();
          pSprCoinRewardsCoins[i,j].Update();
          pSprCoinRewardsCoins[i,j].Draw();
        }
      }

      // this is the "pick" banner above the grid
      m_pPickTilesTopOverlay_Sprite.Update();
      // Banner over the grid.
      m_pPickTilesTopOverlay_Sprite.Draw();
      
      // these are the various text readouts on the right hand side of the grid
      // these will evaluate to the # of picks left, and the total # of spins
      m_pHHPBonusMeterPickSprite.SetText(iNumberOfPicks.ToString());
      // Meter text is rewritten every frame from the current counters.
      m_pHHPBonusMeterPickSprite.Update();
      m_pHHPBonusMeterPickSprite.Draw();
      // Total spins shown is the initial count plus spins won so far.
      m_pHHPBonusMeterSpinSprite.SetText((GetMathModel().GetRegularInitialSpins()+iNumberOfExtraSpins).ToString());
      m_pHHPBonusMeterSpinSprite.Update();
      m_pHHPBonusMeterSpinSprite.Draw();
      
      // offsets to the right are a function of padding the text before it and then having it flow to the right
      // from a fixed point
      m_pHHPBonusMeterBetSprite.SetText( PhantomSlotUtil.GetCreditsString(GetTotalBetAmount(), m_eCurrentDenomination, !CONFIG_usingCredits, 
																				m_iBetPerLine < 100, CONFIG_usingCredits, m_iBetPerLine) );
      // Text wider than 5 units is squeezed horizontally to fit: a width of 6.25 gives an x scale
      // of 0.8; narrower text keeps scale 1.
      if (m_pHHPBonusMeterBetSprite.GetCurrentTextWidth() > 5f)
      {
        // Same clamp for the won meter below, which shows the scatter pay.
        m_pHHPBonusMeterBetSprite.SetXScale( 5f / m_pHHPBonusMeterBetSprite.GetCurrentTextWidth() );
      }
      else
      {
        m_pHHPBonusMeterBetSprite.SetXScale(1f);
      }
      m_pHHPBonusMeterBetSprite.Update();
      m_pHHPBonusMeterBetSprite.Draw();

      m_pHHPBonusMeterWonSprite.SetText( PhantomSlotUtil.GetCreditsString( GetScatterPayout(), m_eCurrentDenomination, !CONFIG_usingCredits, 
																					m_iBetPerLine < 100, CONFIG_usingCredits, m_iBetPerLine) );
      if (m_pHHPBonusMeterWonSprite.GetCurrentTextWidth() > 5f)
      {
        m_pHHPBonusMeterWonSprite.SetXScale( 5f / m_pHHPBonusMeterWonSprite.GetCurrentTextWidth() );
      }
      else
      {
        m_pHHPBonusMeterWonSprite.SetXScale(1f);
      }
      m_pHHPBonusMeterWonSprite.Update();
      m_pHHPBonusMeterWonSprite.Draw();

      // these are sprites to correspond with the coin rewards
      hhpFirstPennyFont_Sprite.Update();
      // Fixed labels beside the penny boxes.
      hhpFirstPennyFont_Sprite.Draw();
      hhpSecondPennyFont_Sprite.Update();
      hhpSecondPennyFont_Sprite.Draw();
      hhpThirdPennyFont_Sprite.Update();
      hhpThirdPennyFont_Sprite.Draw();

	  // the revealed contents of the picked tiles
      for (int i = 0; i < pListPickemPrizeSprites.Size(); i++)
      {
        // Revealed prizes are drawn before the buttons and tile covers, so a prize is hidden until
        // its cover fades out.
        pListPickemPrizeSprites[i].Update();
        pListPickemPrizeSprites[i].Draw();
      }
      
      // these are the invisible buttons over the tiles
      for (int i = 0; i < pListPickemButtons.Size(); i++)
      {
	    // Buttons are drawn between the prizes and the covers.
	    pListPickemButtons[i].Update();
	    pListPickemButtons[i].Draw();
      }
      
      // these are the tile covers
      for (int i = 0; i < pListPickemTiles.Size(); i++)
      {
	    // Covers last among the grid layers, over the prizes.
	    pListPickemTiles[i].Update();
	    pListPickemTiles[i].Draw();
      }

      // Idle penny on the board; when it reaches its end frame it is queued again from frame 0,
      // which makes it loop.
      m_pHHPMovieClipSprite[PENNY_IDLE_ON_PICK].Update();
      if (m_pHHPMovieClipSprite[PENNY_IDLE_ON_PICK].GetCurrentTile() == GetHHPMovieEndFrame(PENNY_IDLE_ON_PICK))
      {
        m_pHHPMovieClipSprite[PENNY_IDLE_ON_PICK].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, GetHHPMovieEndFrame(PENNY_IDLE_ON_PICK), 16.0f);
      }
      m_pHHPMovieClipSprite[PENNY_IDLE_ON_PICK].Draw();

      // the following sprites will selectively be made visible based on certain conditions of
      // pickem gameplay
      
      m_pHHPMovieClipSprite[0].Update();
      // Explosion clip used for both the opening and closing transitions.
      m_pHHPMovieClipSprite[0].Draw();
      
      m_pHHPMovieClipSprite[9].Update();
      m_pHHPMovieClipSprite[9].Draw();

      m_pHHPMovieClipSprite[4].Update(); //empty popup with penny and symbols
      m_pHHPMovieClipSprite[4].Draw();
      
      // Popup penny loops the same way as the board penny.
      m_pHHPMovieClipSprite[11].Update(); //pickem penny
      if (m_pHHPMovieClipSprite[11].GetCurrentTile() == GetHHPMovieEndFrame(11))
      {
        m_pHHPMovieClipSprite[11].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, GetHHPMovieEndFrame(11), 16.0f);
      }
      m_pHHPMovieClipSprite[11].Draw();
      
      // the tally before the pickem board
      m_pTallyScreenSpins_Sprite.Update();
      // Opening tally labels; they show only while their queued fades hold them visible.
      m_pTallyScreenSpins_Sprite.Draw();
      m_pTallyScreenAndPicks_Sprite.Update();
      m_pTallyScreenAndPicks_Sprite.Draw();
      m_pTallyScreenPlusBox_Sprite.Update();
      m_pTallyScreenPlusBox_Sprite.Draw();
      m_pTallyScreenBonusSymbol_Sprite.Update();
      m_pTallyScreenBonusSymbol_Sprite.Draw();
      
      // Numbers on the opening tally.
      pSprPopupCredits.Update();
      pSprPopupCredits.Draw();
      pSprPopupFreeSpins.Update();
      pSprPopupFreeSpins.Draw();
      pSprPopupPicks.Update();
      pSprPopupPicks.Draw();

	  // these are the explosions of sprites on intro to pickem game
      m_pHHPMovieClipSprite[1].Update();
      // The three popup slams, drawn over the tally labels.
      m_pHHPMovieClipSprite[1].Draw();
      m_pHHPMovieClipSprite[2].Update();
      m_pHHPMovieClipSprite[2].Draw();
      m_pHHPMovieClipSprite[3].Update();
      m_pHHPMovieClipSprite[3].Draw();
      
      // reveal animations as a tile is selected
      m_pHHPMovieClipSprite[8].Update();
      // Reveal clips for picked tiles, drawn above the grid.
      m_pHHPMovieClipSprite[8].Draw();
      m_pHHPMovieClipSprite[7].Update();
      m_pHHPMovieClipSprite[7].Draw();
      
      // Closing tally, drawn last, above everything else.
      m_pHHPTallyFSLabelSprite.Update();
      m_pHHPTallyFSLabelSprite.Draw();
      m_pHHPTallyFSLabelTextSprite.Update();
      m_pHHPTallyFSLabelTextSprite.Draw();
    }
    
    /// <summary>
    /// Empty hook called before the pick bonus is queued at the end of a respin.
    /// </summary>
    public virtual void SetBonusSymbolPlaybackInfo()
    {
    }
    
    /// <summary>
    /// Advances the current bonus each frame. The respin waits for every reel to stop, then queues
    /// follow-on bonuses and reports done; the pick bonus walks hhpSubGameState; the retrigger
    /// waits for its timer.
    /// </summary>
    public override void UpdateBonus()
    {
      // Runs first so the timer sprites and movie clips advance even while the bonus screen is
      // showing.
      UpdateGameOverlayLayer();
      // Base time for queued actions in this call.
      float currentTimeMS = PhantomUtil.PhantomGetTimeMS();
      
      // Respin: nothing happens until every reel has stopped.
      if (GetCurrentBonusID() == BONUS_HOT_HOT_PENNY_RESPIN)
      {
        if (AllReelsDoneSpinning())
        {
          // Ends the respin loop sound and the respin text clip.
          pSample_hhpRespin2.Stop();
          
          // stop the "fire flames" around the main reel strips
          m_pHHPMovieClipSprite[5].SetVisible(false);

          // Puts the saved symbols back on the held reels and drops the overlays and flames.
          SetSymbolTypesAndRemoveOverlays();

          // Subclass hook undoing SetSymbolsToBlue.
          SetSymbolsToNormal();

          // do additional payout and bonus function if retriggered
          if ( (!IsDoingFreeSpins) && (!bTestFreeSpins) )
          {
            // Outside free spins, three or more bonus symbols after the respin queue the pick
            // bonus, free spins and a payout. Holding 2 and landing 1 more gives 3, so the pick
            // bonus starts with 3 picks.
            if (GetTotalNumberOfSymbolsOnReels(GetBonusSymbol()) > 2)
            {
              // Subclass hook, run before the pick bonus is queued.
              SetBonusSymbolPlaybackInfo();
              BonusInformation pSymbolShowAndBonusTrigger = new BonusInformation();
              pSymbolShowAndBonusTrigger.eTaskType = BonusRoundTasks.BONUS;
              pSymbolShowAndBonusTrigger.iUniqueID = OBDERELNewHotHotPennySlotGame.BONUS_HOT_HOT_PENNY_PICKEM;
              pSymbolShowAndBonusTrigger.fTimeToShowTriggered = ((bInstaSpinsEnabled)? 5f:2300f);
              pSymbolShowAndBonusTrigger.fTimeToTransitionOutOf = ((bInstaSpinsEnabled)? 5f:2000f);
              pSymbolShowAndBonusTrigger.m_bUsePayoutTaskQueue = false;
              pSymbolShowAndBonusTrigger.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType);
              pSymbolShowAndBonusTrigger.line.AddWinningSymbol(GetBonusSymbol());
              pSymbolShowAndBonusTrigger.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
              pSymbolShowAndBonusTrigger.bNeedsToShowPaylineInfo = false;
              for (int i = 0; i < 5; i++)
              {
                for (int j = 1; j < 4; j++)
                {
                  if (GetSymbolImageIndex(i, j) == GetBonusSymbol())
                  {
                    pSymbolShowAndBonusTrigger.line.AddSymbolOfInterest(i, j);
                  } 
                }
              }
              
              // Queued on the relevant queue, ahead of the free spins entry below.
              AddBonusToQueue(pSymbolShowAndBonusTrigger, GetRelevantTaskQueue());
              
              // The special event is broadcast only when all five bonus symbols are showing.
              if (GetTotalNumberOfSymbolsOnReels(GetBonusSymbol()) == 5)
              {
                SlotEventDispatcher.Broadcast( new SlotEventSlotSpecialEvent(0, 1) );
              }
              
              // Free spins entry built the same way as in AddPrePayBonusRoundsToQueue.
              BonusInformation pFreeSpinsInfo = new BonusInformation();
              pFreeSpinsInfo.bHideHUDItems = false;
              pFreeSpinsInfo.bNeedsToShowPaylineInfo = true;
              pFreeSpinsInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
              pFreeSpinsInfo.iUniqueID = OBDERELNewHotHotPennySlotGame.FREE_SPINS;
              pFreeSpinsInfo.fTimeToShowTriggered = 0.0f;
              pFreeSpinsInfo.fTimeToTransitionOutOf = ((bInstaSpinsEnabled)? 5f:3000f);
              pFreeSpinsInfo.m_bUsePayoutTaskQueue = true;
              // Initial spins from the math model; picks add more later.
              pFreeSpinsInfo.iFreeSpinCount = GetMathModel().GetRegularInitialSpins();
              pFreeSpinsInfo.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType);
              pFreeSpinsInfo.line.AddWinningSymbol(GetBonusSymbol());
              pFreeSpinsInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
              for (int i = 0; i < 5; i++)
              {
                for (int j = 1; j < 4; j++)
                {
                  if (GetSymbolImageIndex(i, j) == GetBonusSymbol())
                  {
                    pFreeSpinsInfo.line.AddSymbolOfInterest(i, j);
                  } 
                }
              }
              
              AddBonusToQueue(pFreeSpinsInfo, GetRelevantTaskQueue());
              
              // Payout task that pays scatter and bonus-only wins but not payline wins.
              BonusInformation pCommitResultState = new BonusInformation();
              pCommitResultState.eTaskType = BonusRoundTasks.PAYOUT;
              pCommitResultState.bAddPaylinePayoutsEvent = false;
              pCommitResultState.bAddScatterPayoutsEvent = true;
              pCommitResultState.bAddBonusOnlyPayoutEvent = true;
              AddBonusToQueue(pCommitResultState, GetRelevantTaskQueue());
            }
            else
            {
              // Fewer than three: the current bonus entry is told to include scatter pays, so the
              // respin's scatter still pays.
              m_CurrentBonusStack.Last().bAddScatterPayoutsEvent = true;
            }
          }
          else if (!bTestFreeSpins)
          {
            // In free spins, three or more bonus symbols after the respin retrigger instead of
            // starting a pick bonus.
            if (GetTotalNumberOfSymbolsOnReels(GetBonusSymbol()) > 2)
            {
		  		// Marked so PreSpinCleanUp clears it on the next spin.
		  		bRetriggered = true;
              
              BonusInformation pFreeSpinsRetrigger = new BonusInformation();
              pFreeSpinsRetrigger.eTaskType = BonusRoundTasks.BONUS;
              pFreeSpinsRetrigger.iUniqueID = OBDERELNewHotHotPennySlotGame.BONUS_FREE_SPINS_RETRIGGER;
              pFreeSpinsRetrigger.fTimeToShowTriggered = 0f;
              pFreeSpinsRetrigger.fTimeToTransitionOutOf = 0.0f;
              pFreeSpinsRetrigger.m_bUsePayoutTaskQueue = false;
              pFreeSpinsRetrigger.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType);
              pFreeSpinsRetrigger.line.AddWinningSymbol(GetBonusSymbol());
              pFreeSpinsRetrigger.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
              pFreeSpinsRetrigger.bNeedsToShowPaylineInfo = false;
              // Unlike the pre-pay retrigger, this one also pays scatters.
              pFreeSpinsRetrigger.bAddScatterPayoutsEvent = true;
              for (int i = 0; i < 5; i++)
              {
                for (int j = 1; j < 4; j++)
                {
                  if (GetSymbolImageIndex(i, j) == GetBonusSymbol())
                  {
                    pFreeSpinsRetrigger.line.AddSymbolOfInterest(i, j);
                  } 
                }
              }
              
              // Queued on the relevant queue.
              AddBonusToQueue(pFreeSpinsRetrigger, GetRelevantTaskQueue());
            }
          }
          else
          {
            // Test free spins: only the scatter pay is added.
            m_CurrentBonusStack.Last().bAddScatterPayoutsEvent = true;
          }
          // Undoes the clear in AddPostPayBonusRoundsToQueue so later scatter pays go through.
          bNeedsToDoScatterPayout = true;
          
          // in the case of respins, the "respin symbols explode off the edge of the screen" --> triggered by an event
          // after the reels have finished stopping. This is problematic because the explosion (timer'ed) will not have
          // completed by the time the screen fade, and therefore the check payout condition will fire while
          // WantsToFireGameOverlayCompletion is false. Thus, we simply remove the fading to black state of the screen
          // immediately upon pickem...
          PhantomArrayList<BonusInformation> pTaskQueue = GetRelevantTaskQueue();
          // Removes every queued task whose ID equals GetTransOutBonusID; the i-- after RemoveAt
          // re-checks the slot the next element shifted into.
          for (int i = 0; i < pTaskQueue.Size(); i++)
          {
            if (pTaskQueue[i].iUniqueID == GetTransOutBonusID())
            {
              pTaskQueue.RemoveAt(i);
              i--;
            }
          }
          
          // Reports the respin done once its follow-on tasks are queued.
          CheckPayoutStatus();
        }
      }
      
      //////////////////////////////////////////////////////////////////////////////////////////////////////////////////
      //////////////////////////////////////////////////////////////////////////////////////////////////////////////////
      // this is where all the action happens relating to the pickem game: picking a tile, popping it off the screen, etc.
      else if (GetCurrentBonusID() == BONUS_HOT_HOT_PENNY_PICKEM)
      {
        // after pickem game popup... nothing revealed... select tiles can be interacted with now
        if (hhpSubGameState == HHP_PICKEM_POPUP_APPEARS_AND_EXPLODES && pSprHHPTimerDummy.ActionsQueueEmpty() &&
                  pSprHHPTimerDummy.ActionsComplete())
        {
          // Opening sequence done: the 25 covers fade in over 500 ms and the buttons go live.
          for (int i = 0; i < pListPickemTiles.Size(); i++)
          {
            pListPickemTiles[i].QueueFade(currentTimeMS, 0.0f, 1.0f, 500f);
          }
          // Every button is enabled, which also marks every cell as not yet picked.
          for (int i = 0; i < pListPickemButtons.Size(); i++)
          {
            pListPickemButtons[i].SetEnabled(true);
            pListPickemButtons[i].SetVisible(true);
          }
          // Clicks are now handled by HandleHotHotPickemEvent.
          hhpSubGameState = OBDERELNewHotHotPennySlotGame.HHP_WAITING_FOR_PICK;
        }
        
        // pickem game scoreboard reveal
        else if (hhpSubGameState == HHP_WAITING_FOR_PICK && pSprHHPTimerDummy.ActionsComplete())
        {
          // Waits for picks to run out and for the last pick's 2000 ms wait to finish.
          if (iNumberOfPicks == 0)
          {
            // get rid of the covers
            for (int i = 0; i < pListPickemButtons.Size(); i++)
            {
              // Buttons still enabled are the cells never picked; each is revealed in gray.
              if (pListPickemButtons[i].GetEnabled())
              {
                pListPickemButtons[i].SetEnabled(false);
                pListPickemButtons[i].SetVisible(false);
                
                // fade off this tile
                pListPickemTiles[i].QueueFade(currentTimeMS, 1.0f, 0.0f, 500f);

                // Unpicked penny shows the gray coin.
                if (pListPickemPrizes[i] == 3)
                {
                  PhantomPoint pointToFireRevealMovieClip = rHotHotPennyBonusTileRect[i].Center();
                  
                  // Gray coin fades in over 500 ms at the tile center.
                  PhantomSprite tempSprite = new PhantomSprite(GreyCoin);
                  tempSprite.SetFadeLevel(0.0f);
                  tempSprite.SetScale(0.85f);
                  tempSprite.SetMidPosition(pointToFireRevealMovieClip);
                  tempSprite.QueueFade(currentTimeMS, 0.0f, 1.0f, 500f);
                  pListPickemPrizeSprites.Add(tempSprite);
                }
                else
                {
                  PhantomPoint pointToFireRevealMovieClip = rHotHotPennyBonusTileRect[i].Center();
                  
                  // Unpicked spin prize shows the gray spins tile and its +1, +2 or +3 overlay.
                  PhantomSprite tempSprite = new PhantomSprite(GreySpinsPickAsset);
                  tempSprite.SetFadeLevel(0.0f);
                  tempSprite.SetMidPosition(pointToFireRevealMovieClip);
                  tempSprite.QueueFade(currentTimeMS, 0.0f, 1.0f, 500f);
                  pListPickemPrizeSprites.Add(tempSprite);

                  // Prize code selects the overlay as in HandleHotHotPickemEvent, but no spins are
                  // added.
                  switch (pListPickemPrizes[i])
                  {
                  case 0:
                    tempSprite = new PhantomSprite(psprite1);
                    break;
                    
                  case 1:
                    tempSprite = new PhantomSprite(psprite2);
                    break;
                  
                  case 2:
                    tempSprite = new PhantomSprite(psprite3);
                    break;
                  }
                  
                  // The overlay sits 15 px above the tile center.
                  tempSprite.SetFadeLevel(0.0f);
                  tempSprite.SetScale(0.85f);
                  // changed the mid position a bit
                  tempSprite.SetMidPosition(pointToFireRevealMovieClip.x, pointToFireRevealMovieClip.y - 15f/720f);
                  tempSprite.QueueFade(currentTimeMS, 0.0f, 1.0f, 500f);
                  pListPickemPrizeSprites.Add(tempSprite);
                }
              }
            }
            
            // this wait is for a fade to complete
            pSprHHPTimerDummy.QueueDummyAction(currentTimeMS, 1.5f*1000f);
            // Wait 1500 ms for the reveals, then show the closing popup.
            hhpSubGameState = HHP_FINAL_POPUP_APPEARS_AND_EXPLODES;
          }
        }
        
        // once picks tally to 0, and aftet the uncovering animation is complete, the popup appears 
        else if (hhpSubGameState == HHP_FINAL_POPUP_APPEARS_AND_EXPLODES && pSprHHPTimerDummy.ActionsComplete())
        {
          // Closing popup: voice, outro music and the final spin total.
          pSample_hhpEnUsOutro_01.Play();
          // display the popup with free spins, cash won, and bonus won
          
          m_pHHPMovieClipSprite[4].SetFadeLevel(1.0f);
          
          // Loop music fades out over 100 ms as the outro starts.
          m_pHHPMovieClipSprite[4].QueueFadeOutSound(currentTimeMS, 100f, pSample_hhpMusicLoop, false);
          m_pHHPMovieClipSprite[4].QueuePlaySound(currentTimeMS, pSample_OutroMusic, false);
          // Total is initial spins plus spins won; a model giving 10 initial spins and picks
          // adding 6 shows 16.
          m_pHHPTallyFSLabelTextSprite.SetText( (GetMathModel().GetRegularInitialSpins()+iNumberOfExtraSpins).ToString() );
          m_pHHPTallyFSLabelTextSprite.QueueFade(currentTimeMS, 0.0f, 1.0f, 500f);
          m_pHHPTallyFSLabelSprite.QueueFade(currentTimeMS, 0.0f, 1.0f, 500f);

          // transition back to base game
          currentTimeMS = currentTimeMS + 2500f;
          // Held 2500 ms, then faded over 500 ms.
          m_pHHPTallyFSLabelTextSprite.QueueFade(currentTimeMS, 1.0f, 0.0f, 500f);
          m_pHHPTallyFSLabelSprite.QueueFade(currentTimeMS, 1.0f, 0.0f, 500f);

          currentTimeMS = currentTimeMS + 500f;
          // Popup hidden and the explosion transition played as at the opening.
          m_pHHPMovieClipSprite[4].QueueFade(currentTimeMS, 0.0f, 0.0f);
          m_pHHPMovieClipSprite[0].QueueVisible(currentTimeMS, true);
          m_pHHPMovieClipSprite[0].QueueTileMapAnimation(currentTimeMS, 0, GetHHPMovieEndFrame(0), 16.0f);
          m_pHHPMovieClipSprite[0].QueuePlaySound(currentTimeMS + 500f, pSample_hhpTransition, false);
          // A 1 ms wait queued 600 ms ahead; HHP_END_PICKEM needs it both complete and gone from
          // the queue before ending the bonus.
          pSprHHPTimerDummy.QueueDummyAction(currentTimeMS + 600f, 1.0f);

          // give the base game a bit of a head start to coincide with the transition
          currentTimeMS = currentTimeMS + 812f;
          
          // Set now; the visual change-over below is queued 812 ms ahead.
          hhpSubGameState = HHP_END_PICKEM;
          
          // Swaps the idle penny from the board back to the reels.
          m_pHHPMovieClipSprite[13].QueueVisible(currentTimeMS, false); // Penny Idle Loop Pick off when transition get off
          m_pHHPMovieClipSprite[12].QueueVisible(currentTimeMS, true); // Penny Idle Loop Reels on when transition off
          
          // Board parts drop out at once (fade length 0).
          pSprBonusBackground.QueueFade(currentTimeMS, 1.0f, 0.0f, 0.0f);
          m_pPickTilesTopOverlay_Sprite.QueueFade(currentTimeMS, 1.0f, 0.0f, 0.0f);
          m_pHHPBonusMeterPickSprite.QueueFade(currentTimeMS, 1.0f, 0.0f, 0.0f);
          m_pHHPBonusMeterSpinSprite.QueueFade(currentTimeMS, 1.0f, 0.0f, 0.0f);
          m_pHHPBonusMeterBetSprite.QueueFade(currentTimeMS, 1.0f, 0.0f, 0.0f);
          m_pHHPBonusMeterWonSprite.QueueFade(currentTimeMS, 1.0f, 0.0f, 0.0f);
          hhpFirstPennyFont_Sprite.QueueFade(currentTimeMS, 1.0f, 0.0f, 0.0f);
          hhpSecondPennyFont_Sprite.QueueFade(currentTimeMS, 1.0f, 0.0f, 0.0f);
          hhpThirdPennyFont_Sprite.QueueFade(currentTimeMS, 1.0f, 0.0f, 0.0f);
          
          // All box states, equals and coins are hidden, whichever was showing.
          for (int i = 0; i < 3; i++)
          {
            for (int j = 0; j < 3; j++)
            {
              pSprCoinRewardsBackground[i,j].QueueFade(currentTimeMS, 1.0f, 0.0f, 0.0f);
            }       

            for (int j = 0; j < 2; j++)
            {
              pSprCoinRewardsEquals[i,j].QueueFade(currentTimeMS, 1.0f, 0.0f, 0.0f);
              pSprCoinRewardsCoins[i,j].QueueFade(currentTimeMS, 1.0f, 0.0f, 0.0f);
            }
          }

          // Revealed prizes hidden too; the list is cleared when the next pick bonus starts.
          for (int i = 0; i < pListPickemPrizeSprites.Size(); i++)
          {
            pListPickemPrizeSprites[i].QueueFade(currentTimeMS, 1.0f, 0.0f, 0.0f);
          }
        }
        
        else if (hhpSubGameState == HHP_END_PICKEM && pSprHHPTimerDummy.ActionsComplete() && pSprHHPTimerDummy.ActionsQueueEmpty())
        {
          // Ends the bonus: music stopped, sub-state reset for the next pick bonus, completion
          // reported and the won spins added to the free spins.
          pSample_hhpMusicLoop.Stop();
          
          hhpSubGameState = OBDERELNewHotHotPennySlotGame.HHP_INITIAL_STATE;
          CheckPayoutStatus();
      
          // Adds the spins from the picks; the initial spins came with the queued free spins
          // entry.
          AdjustNumberOfFreeSpins(iNumberOfExtraSpins, true);
        }
      }
      else if (GetCurrentBonusID() == BONUS_FREE_SPINS_RETRIGGER)
      {
        // Retrigger ends when the popup's 1 ms wait has run.
        if (pSprHHPTimerDummy.ActionsComplete())
        {
          CheckPayoutStatus();
        }
      }
    }

    /// <summary>
    /// ID of the queued task that the respin's end removes from the task queue; subclasses override
    /// the base value of 0.
    /// </summary>
    public virtual int GetTransOutBonusID()
    {
      return 0;
    }
    
    // Helper function that returns true once no reel is spinning
    public bool AllReelsDoneSpinning()
    {
      // True only when none of the five reels is spinning.
      bool allReelsDone = true;
      for (int i = 0; i < 5; i++)
      {
        if ( slotReels[i].IsSpinning() )
        {
          allReelsDone = false;
        }
      }
      return allReelsDone;
    }

    /// <summary>
    /// Subclass hooks bracketing the respin.
    /// </summary>
    public virtual void SetSymbolsToBlue()
    {
    }

    public virtual void SetSymbolsToNormal()
    {
    }

    /// <summary>
    /// Writes saved symbols back to the visible rows of held reels, skipping cells marked -1, hides
    /// every reel's flames and drops all overlays.
    /// </summary>
    public void SetSymbolTypesAndRemoveOverlays()
    {
      // revert from spark flash to original reel state
      for (int i = 0; i < 5; i++)
      {
        for (int j = 1; j < 4; j++)
        {
          if (iSymbolTypes[i,j-1] != -1)
          {
            slotReels[i].SetSymbolType(j, iSymbolTypes[i,j-1]);
          }
        }
        m_pHHPRespinFlamesSprite[i].SetVisible(false);
      }
      
      pListOverlaySprites.Clear();
    }

    // game spec for overriding
    public virtual int GetStaticTileForSymbol(int symbol)
    {
      // Subclass hook giving the static tile for a symbol; used for respin overlays.
      return -1;
    }
    
    /// <summary>
    /// Subclass hook giving the tile map those overlays draw from.
    /// </summary>
    public virtual PhantomTileMap GetStaticSymbolTilemap()
    {
      return null;
    }

    // can't pay before spin because we use scatter payout for the re-spin in HHP bonus game
    public override bool PaidForSpin()
    {
      // The respin is reported as unpaid so its scatter pay is not counted as a paid spin in
      // payout events and session stats.
      if (GetCurrentBonusID() == BONUS_HOT_HOT_PENNY_RESPIN)
      {
        return false;
      }
      
      return base.PaidForSpin();
    }

    // toggles the raised-bet hot hot mode on or off
    protected void ToggleHotHotMode()
    {
      // Start time for the toggle animations.
      float currentTimeMS = PhantomUtil.PhantomGetTimeMS();

      // The mode cannot change during free spins.
      if (IsDoingFreeSpins)
      {
        return;
      }
      
      // Switching off: the feature bet goes to 0 and the sidelines and logo play backwards before
      // hiding.
      if (bHotHotModeActive)
      {
        bHotHotModeActive = false;
        // Removes the extra feature bet that FireAction adds into the max bet.
        m_iFeatureBet = 0;
        
        // take away the sidelines
        m_pHHPMovieClipSprite[14].QueueBackwardsTileMapAnimation(currentTimeMS, 0, GetHHPMovieEndFrame(14), 16.0f);
        // Slot 14 hides after its 8 frames at 16 fps, 500 ms; the logo in slot 15 after 10 frames,
        // 625 ms.
        m_pHHPMovieClipSprite[14].QueueVisible(currentTimeMS + 1000f * GetHHPMovieEndFrame(14)/16.0f, false);
        
        // take away the logo
        m_pHHPMovieClipSprite[15].QueueBackwardsTileMapAnimation(currentTimeMS, 0, GetHHPMovieEndFrame(15), 16.0f);
        m_pHHPMovieClipSprite[15].QueueVisible(currentTimeMS + 1000f * GetHHPMovieEndFrame(15)/16.0f, false);

        // Logo banner fades out over half the logo clip length, 312.5 ms.
        GetGameSpecificLogoBannerSprite().QueueFade(currentTimeMS, 1.0f, 0.0f, 500f * GetHHPMovieEndFrame(15)/16.0f);
        
        pSprHHPReelFrameGlow.QueueFade(currentTimeMS, 1.0f, 0.0f, 1000f * GetHHPMovieEndFrame(14)/16.0f);

        m_pHHPMovieClipSprite[12].SetVisible(false); //pickem idle off when you deactivate pickem mode
        
        pSample_Douse1.Play();
      }
      else
      {
        // Switching on: feature bet 10 and every payline bet.
        bHotHotModeActive = true;
        m_iFeatureBet = 10;
        // Hot hot mode bets all lines, so DoBetOnePayline and DoBetOneLessPayline switch it off
        // before changing the line count.
        m_iPaylinesBetCount = m_iNumberOfPaylines;
        
        // set up the sidelines
        m_pHHPMovieClipSprite[14].SetVisible(true);
        m_pHHPMovieClipSprite[14].QueueTileMapAnimation(currentTimeMS, 0, GetHHPMovieEndFrame(14), 16.0f);

        //set up the center reels thing 
        m_pHHPMovieClipSprite[15].SetVisible(true);
        m_pHHPMovieClipSprite[15].QueueTileMapAnimation(currentTimeMS, 0, GetHHPMovieEndFrame(15), 16.0f);
        GetGameSpecificLogoBannerSprite().QueueFade(currentTimeMS, 0.0f, 1.0f, 500f);
        
        //turn on the pickem idle when you activate pickem mode
        m_pHHPMovieClipSprite[12].QueueVisible(currentTimeMS + 500f, true);
        // The reel idle penny starts 500 ms after the sidelines.
        m_pHHPMovieClipSprite[12].QueueTileMapAnimation(currentTimeMS + 500f, 0, GetHHPMovieEndFrame(12), 16f);

        // Glow fades in over the sidelines' 500 ms.
        pSprHHPReelFrameGlow.QueueFade(currentTimeMS, 0.0f, 1.0f, 1000f * GetHHPMovieEndFrame(14)/16.0f);
        
        // Poof plays on switching on; douse plays on switching off.
        pSample_hhpPoof.Play();
      }
      
      // wait for the animation to complete before considering the toggle is complete
      pSprHHModeTimerSprite.QueueDummyAction(currentTimeMS, 1000f);
    }
    
    /// <summary>
    /// Subclass hooks; UpdateGameOverlayLayer, ToggleHotHotMode and RenderReelPlateLayer call
    /// methods on the results without a check.
    /// </summary>
    public virtual PhantomSprite GetGameSpecificLogoBannerSprite()
    {
      return null;
    }
    
    public virtual PhantomSprite GetGameSpecificFreeSpinsRemainingSprite()
    {
      return null;
    }
    
    // returns the scatter pay
    public long GetScatterPayout()
    {
      // Pay per bonus symbol count times the total bet: 3 symbols reads symbolPays[bonus, 2].
      // Needs at least one bonus symbol showing, since count - 1 is the column index.
      return (symbolPays[GetBonusSymbol(), GetTotalNumberOfSymbolsOnReels(GetBonusSymbol())-1] * GetTotalBetAmount(false));
    }

    public override void UpdateSlot()
    {
      // Only the base update runs.
      base.UpdateSlot();
      
      if (IsDoingFreeSpins)
      {
        if ( (m_pSampleFreeSpinMusic != null) && (ShouldFreeSpinMusicLoopOnEnd()) )
        {
        }
      }
    }
    
    /// <summary>
    /// Always returns true.
    /// </summary>
    public bool ShouldFreeSpinMusicLoopOnEnd()
    {
      return true;
    }

    // phantom method
    public override void RenderSlotCaseButtons()
    {
    }
    
    /// <summary>
    /// For the pick bonus, the scatter win is stored as a free spin offset before the base trigger
    /// setup runs.
    /// </summary>
    public override void InitBonusTriggered()
    {
      if (GetCurrentBonusID() == BONUS_HOT_HOT_PENNY_PICKEM)
      {
        SetFreeSpinWinOffset();
      }
      base.InitBonusTriggered();
    }

    // phantom method SetCreditsAndBetText
    public override void RenderCreditAndBetInformation()
    {
      // Shows the remaining free spins while the flag is set and hides the text otherwise; credit
      // and bet text are not drawn here.
      if (bShowFreeSpinsRemainingText)
      {
        freeSpinsRemainingText.SetText( m_iNumberOfFreeSpins.ToString() );
        // Text is fit within 0.0658 of the screen width.
        freeSpinsRemainingText.DrawWithinWidth(0.065789476f);
        freeSpinsRemainingText.SetFadeLevel(1.0f);
      }
      else
      {
        freeSpinsRemainingText.SetFadeLevel(0.0f);
      }
    }
    
    /// <summary>
    /// Message priority: the current winning line's text while showing payouts, "BONUS!" on either
    /// trigger, "Good Luck!" while base reels spin, a fixed line during free spins, and empty
    /// otherwise.
    /// </summary>
    public override void RenderDashboardInformationText()
    {
      // Needs at least one winning line, because the current index is read from the list.
      if ( m_eGameState == GameStates.SHOWING_PAYOUTS && currentWinningLines.Size() >= 1 )
      {
        SetMessageText( currentWinningLines[m_iCurrentWinningLineIndex].text, currentWinningLines[m_iCurrentWinningLineIndex].payboxColor );
      }
      else if ( m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED )
      {
        SetMessageText("BONUS!", new PhantomColor(1, 1, 1, 1));
      }
      else if ( m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED )
      {
        SetMessageText("BONUS!", new PhantomColor(1, 1, 1, 1));
      }
      else if ( m_eGameState == GameStates.SPINNING_REELS && !IsDoingFreeSpins)
      {
        // Free spins are checked later, so spinning in free spins falls through to the free spins
        // line.
        SetMessageText("Good Luck!", new PhantomColor(1, 1, 1, 1));
      }
      else if ( IsDoingFreeSpins )
      {
        SetMessageText("Bonus Reels In Play", new PhantomColor(1, 1, 1, 1));
      }    
      else 
      {
        SetMessageText(string.Empty, new PhantomColor(1, 1, 1, 1));
      }
   }
    
    /// <summary>
    /// Pay texts use the same credits formatting as the rest of the class.
    /// </summary>
    public override string GetFreeSpinsPaidText(long credits)
    {
      return "Free Spins Pay " + PhantomSlotUtil.GetCreditsString(credits, m_eCurrentDenomination, !CONFIG_usingCredits, m_iBetPerLine < 100, CONFIG_usingCredits, m_iBetPerLine);
    }
    
    public override string GetBonusPaidText(long credits)
    {
      return "Bonus Pay " + PhantomSlotUtil.GetCreditsString(credits, m_eCurrentDenomination, !CONFIG_usingCredits, m_iBetPerLine < 100, CONFIG_usingCredits, m_iBetPerLine);
    }
    
    public override string GetLinePayText(int paylineIndex, long creditsWon)
    {
      return "Line " + paylineIndex + " Pays " + PhantomSlotUtil.GetCreditsString(creditsWon, m_eCurrentDenomination, !CONFIG_usingCredits, m_iBetPerLine < 100, CONFIG_usingCredits, m_iBetPerLine);
    }
    
    /// <summary>
    /// Advances timers, movie clips, respin flames and overlays each frame and keeps the looping
    /// clips looping.
    /// </summary>
    public override void UpdateGameOverlayLayer()
    {
      // Loop restarts are queued from this time.
      float currentTimeMS = PhantomUtil.PhantomGetTimeMS();
      
      // hot hot pickem unique things to each pickem game
      pSprHHModeTimerSprite.Update();
      
      // hot hot pickem dummy action upon pressing spin
      pSprHHPTimerDummy.Update();
      
      // update the frame that changes colors to make it intuiteive that the mode is toggled
      pSprHHPReelFrameGlow.Update();
      
      // hot hot pickem timer uses this to recycle the coins
      if (m_pHHPMovieClipSprite[7].ActionsComplete())
      {
        // Slot 7 is the last spin reveal sprite; once its actions finish it is faded to 0 so it
        // does not stay on the board.
        m_pHHPMovieClipSprite[7].SetFadeLevel(0.0f);
      }
      
      // Every slot up to HHP_MOVIE_COUNT must hold a sprite here.
      for (int i = 0; i < HHP_MOVIE_COUNT; i++)
      {
        m_pHHPMovieClipSprite[i].Update();
      }
      
      // loop the respin flames
      for (int i = 0; i < 5; i++)
      {
        // Each flame restarts from frame 0 when it reaches slot 6's end frame, making it loop.
        m_pHHPRespinFlamesSprite[i].Update();
        if (m_pHHPRespinFlamesSprite[i].GetCurrentTile() == GetHHPMovieEndFrame(6))
        {
          m_pHHPRespinFlamesSprite[i].QueueTileMapAnimation(currentTimeMS, 0, GetHHPMovieEndFrame(6), 16.0f);
        }
      }
      
      // The reel idle penny restarts two frames before its end frame, at tile 13 of 15.
      if (m_pHHPMovieClipSprite[12].GetCurrentTile() == GetHHPMovieEndFrame(12) - 2)
      {
        m_pHHPMovieClipSprite[12].QueueTileMapAnimation(currentTimeMS, 0, GetHHPMovieEndFrame(12), 16.0f);
      }
      
      // Respin text restarts at its end frame.
      if (m_pHHPMovieClipSprite[5].GetCurrentTile() == GetHHPMovieEndFrame(5))
      {
        m_pHHPMovieClipSprite[5].QueueTileMapAnimation(currentTimeMS, 0, GetHHPMovieEndFrame(5), 16.0f);
      }
      
      // Respin overlays advance their queued actions.
      for (int i = 0; i < pListOverlaySprites.Size(); i++)
      {
        pListOverlaySprites[i].Update();
      }
      
      // logo
      if ( GetGameSpecificLogoBannerSprite().ActionsComplete() )
      {
        // Once the logo's queued fade has finished, its fade and the reel idle penny's are pinned
        // to the mode: fully shown when on, hidden when off.
        if (bHotHotModeActive)
        {
          GetGameSpecificLogoBannerSprite().SetFadeLevel(1f);
          m_pHHPMovieClipSprite[12].SetFadeLevel(1f); //pickem idle true when you  activate pickem mode
        }
        else
        {
          GetGameSpecificLogoBannerSprite().SetFadeLevel(0f);
          m_pHHPMovieClipSprite[12].SetFadeLevel(0f); //turnoff pickem idle when you deactivate pickem mode
        }
      }
      // Updated every frame whether or not its actions are done.
      GetGameSpecificLogoBannerSprite().Update();
      
      // free spins remaining text
      GetGameSpecificFreeSpinsRemainingSprite().Update();
    }
    
    /// <summary>
    /// Draws the base-game overlays: anticipation, respin overlays and flames, five-of-a-kind art,
    /// popups, explosion and retrigger text, and fades payout music back in after a big win.
    /// </summary>
    public override void RenderGameOverlay()
    {
      int i = 0;
      
      // Anticipation is drawn squashed to 0.88 height at the middle row of the anticipating reel.
      if (bDoingAnticipation)
      {
        RenderTransform transform = new RenderTransform();
        transform.yScale = 0.88f;
        anticipationAnimatingTileMap.Update();
        anticipationAnimatingTileMap.DrawMid( SlotUtilityFunctions.GetSymbolMidPosition(anticipationReel, 2, m_eSlotType), transform );
      }
      
      // put the "skill stop" symbols behind the explosion animation
      for (i = 0; i < pListOverlaySprites.Size(); i++)
      {
        pListOverlaySprites[i].Draw();
      }
      
      // the flames that wrap around the reels during a respin
      for (i = 0; i < 5; i++)
      {
        // Flames are drawn after the overlays so they wrap the held reels.
        m_pHHPRespinFlamesSprite[i].Draw();
      }
      
      // the respin text animation
      m_pHHPMovieClipSprite[5].Draw();
      
      // Drawn every frame.
      fiveOfAKindSprite.Draw();
      
      // The first of the three timed checks to pass sets bigWinSoundDone and fades payout music in
      // over 250 ms; the others then do nothing.
      if (bShowingBigWin)
      {
        // After 8000 ms and only while the big win sound is playing.
        if (bigWinTimer + 8000.0f < PhantomUtil.PhantomGetTimeMS() && bigWinSound.IsPlaying() && !bigWinSoundDone)
        {
          bigWinSoundDone = true;
          payoutMusic.SetFadeIn(250.0f);
        }
        // The 7000 ms check needs only the flag clear, so the music fades back in about 7 s after
        // the big win starts.
        if (bigWinTimer + 7000.0f < PhantomUtil.PhantomGetTimeMS() && !bigWinSoundDone)
        {
          bigWinSoundDone = true;
          payoutMusic.SetFadeIn(250.0f);
        }
        // After 37000 ms, with the flag clear.
        if (bigWinTimer + 37000.0f < PhantomUtil.PhantomGetTimeMS() && !bigWinSoundDone)
        {
          bigWinSoundDone = true;
          payoutMusic.SetFadeIn(250.0f);
        }
      }
      
      // Empty popup then the explosion over it.
      m_pHHPMovieClipSprite[4].Update(); //empty popup with penny and symbols
      m_pHHPMovieClipSprite[4].Draw();

      m_pHHPMovieClipSprite[0].Update();
      m_pHHPMovieClipSprite[0].Draw();
      
      // these are the colored "more free spins" text that overlays the gray background
      pSprMoreFreeSpinsText.Update();
      // Retrigger and bonus-won popup parts, shown only while their queued fades hold them
      // visible.
      pSprMoreFreeSpinsText.Draw();
      pSprMoreFreeSpins.Update();
      pSprMoreFreeSpins.Draw();
      pSprBonusWonText.Update();
      pSprBonusWonText.Draw();
      pSprBonusWon.Update();
      pSprBonusWon.Draw();
      m_pHHPMovieClipSprite[2].Update();
      m_pHHPMovieClipSprite[2].Draw();
    }
    
    /// <summary>
    /// Adds the hot hot glow, sidelines, logo or free spins counter, and the idle penny above the
    /// base reel plate.
    /// </summary>
    public override void RenderReelPlateLayer()
    {
      // Base plate first; the glow and sidelines sit on top of it.
      base.RenderReelPlateLayer();
      
      // the glowing reel frame shown in hot hot mode
      pSprHHPReelFrameGlow.Draw();
      
      // renders the tapering sidelines coming out of either side of the reel reel
      m_pHHPMovieClipSprite[14].Draw();

      // The logo shows in the base game; the free spins remaining sprite replaces it during free
      // spins.
      if (!IsDoingFreeSpins)
      {
        GetGameSpecificLogoBannerSprite().Draw();
      
        m_pHHPMovieClipSprite[15].Draw();
      }
      else
      {
        GetGameSpecificFreeSpinsRemainingSprite().Draw();
      }
      
      // The reel idle penny draws in every mode; UpdateGameOverlayLayer sets its fade to 0 when
      // hot hot mode is off.
      m_pHHPMovieClipSprite[12].Draw(); //pickem idle idle loop on all other times
    }
    
    /// <summary>
    /// Blocks all input during the respin; otherwise runs base input and, on the paytable screen,
    /// updates this class's buttons.
    /// </summary>
    public override void HandleInput()
    {
      // do not allow input during the respin bonus
      if (GetCurrentBonusID() == BONUS_HOT_HOT_PENNY_RESPIN)
      {
        return;
      }

      // Base input first.
      base.HandleInput();

      // Buttons are hit-tested inside the help sub-region that Draw also uses, then the previous
      // region is put back.
      if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
      {
        // Saved so the region can be restored after the buttons update.
        PhantomRect oldDrawRegion = DrawUtils.GetUnscaledDrawRegionRect();
        if (useHelpScreenSubRegion)
        {
          DrawUtils.SetDrawRegion(helpScreenSubRegion);
        }

        prevButton.Update();
        exitButton.Update();
        nextButton.Update();
        
        if (useHelpScreenSubRegion)
        {
          DrawUtils.SetDrawRegion(oldDrawRegion);
        }
      }
    }
    
    /// <summary>
    /// Draws the current paytable page over the reel plate, then the three buttons.
    /// </summary>
    public override void RenderPaycharts()
    {
      PhantomRect currentPaychartRect = SlotUtilityFunctions.GetReelPlateDrawRect(m_eSlotType);
      // Shortened by 1/18 of the screen height, 40 px of 720.
      currentPaychartRect.h -= (1.0f/18.0f);

      // Pages 0 to 10 map to payglass1 to payglass11; any other index draws only the buttons.
      if (m_iCurrentPaychartIndex == 0)
      {
        payglass1Drawable.Draw(currentPaychartRect, null);
      }
      else if (m_iCurrentPaychartIndex == 1)
      {
        payglass2Drawable.Draw(currentPaychartRect, null);
      }
      else if (m_iCurrentPaychartIndex == 2)
      {
        payglass3Drawable.Draw(currentPaychartRect, null);
      }
      else if (m_iCurrentPaychartIndex == 3)
      {
        payglass4Drawable.Draw(currentPaychartRect, null);
      }
      else if (m_iCurrentPaychartIndex == 4)
      {
        payglass5Drawable.Draw(currentPaychartRect, null);
      }
      else if (m_iCurrentPaychartIndex == 5)
      {
        payglass6Drawable.Draw(currentPaychartRect, null);
      }
      else if (m_iCurrentPaychartIndex == 6)
      {
        payglass7Drawable.Draw(currentPaychartRect, null);
      }
      else if (m_iCurrentPaychartIndex == 7)
      {
        payglass8Drawable.Draw(currentPaychartRect, null);
      }
      else if (m_iCurrentPaychartIndex == 8)
      {
        payglass9Drawable.Draw(currentPaychartRect, null);
      }
      else if (m_iCurrentPaychartIndex == 9)
      {
        payglass10Drawable.Draw(currentPaychartRect, null);
      }
      else if (m_iCurrentPaychartIndex == 10)
      {
        payglass11Drawable.Draw(currentPaychartRect, null);
      }
      prevButton.Draw();
      exitButton.Draw();
      nextButton.Draw();
    }
    
    public override void PreSpinCleanUp()
    {
      base.PreSpinCleanUp();
     
      // Per-spin flags reset before the next spin.
      bRetriggered = false; 
     
      // A skill stop from the last spin must not carry into this one.
      m_bDoingSkillStop = false;
      
      bShowingBigWin = false;
      
      // Winning symbol sounds still playing fade out over 250 ms.
      if (m_pSampleWinningWild != null && m_pSampleWinningWild.IsPlaying())
      {
        m_pSampleWinningWild.SetFadeOut(250f);
      }
      if (m_pSampleWinningSymbol != null && m_pSampleWinningSymbol.IsPlaying())
      {
        m_pSampleWinningSymbol.SetFadeOut(250f);
      }
      
      // reset for another pickem game
      bNeedsToDoScatterPayout = true;
    }
    
    public override void HandleReelLandedEvent(int reel, int row)
    {
      base.HandleReelLandedEvent(reel, row);
      
      // Any landing ends the current anticipation and its sound.
      bDoingAnticipation = false;
      if (anticipationSound != null && !bInstaSpinsEnabled)
      {
        anticipationSound.Stop();
      }
      
      // during a respin, anticipate the next reel that is still spinning
      if (GetCurrentBonusID() == BONUS_HOT_HOT_PENNY_RESPIN)
      {
        // During the respin, the first reel to the right of the one that landed that is still
        // spinning gets anticipation; reel 4 has none to its right.
        if ( (reel < 4) && (!bInstaSpinsEnabled) )
        {
          for (int i = reel + 1; i < 5; i++)
          {
            if (slotReels[i].IsSpinning())
            {
              // Only the nearest spinning reel is chosen.
              DoReelAnticipation(i);
              break;
            }
          }
        }
      }
    }

    public override bool OkayToDoSkillStop()
    {
      // Skill stop is not allowed during the respin.
      if (GetCurrentBonusID() == BONUS_HOT_HOT_PENNY_RESPIN)
      {
        return false;
      }

      bool okayToStop = true;
      // Otherwise allowed only while reels spin and no skill stop is already running.
      if (m_eGameState != GameStates.SPINNING_REELS || m_bDoingSkillStop)
      {
        okayToStop = false;
      }
      return okayToStop;
    }

    public override void DoSkillStop()
    {
      if ( OkayToDoSkillStop() )
      {
          // Set first so OkayToDoSkillStop refuses a second stop and GetReelSpinDuration returns
          // 0.
          m_bDoingSkillStop = true;
        for (int i = 0; i < 5; i++)
        {
          // Next stop wraps around the strip: final 38, adjust 2 and 40 stops give (38 + 2) % 40 =
          // 0.
          slotReels[i].iNextReelStop = (slotReels[i].iFinalReelStop + SlotUtilityFunctions.GetSlotAdjustCount(m_eSlotType)) % slotReels[i].iMaxReelStop;
          slotReels[i].bOKToStopSpinning = true;
          // Ends every reel's spin time now.
          slotReels[i].fReelSpinEndTime = PhantomUtil.PhantomGetTimeMS();
        }
        
        // Anticipation animation, if any, is stopped immediately.
        if (m_pAnticipationSprite != null)
        {
          m_pAnticipationSprite.ClearActionsQueue();
          m_pAnticipationSprite.QueueStopAnimation( PhantomUtil.PhantomGetTimeMS() );
        }
      }
    }

    /// <summary>
    /// Empty input hooks for subclasses.
    /// </summary>
    public virtual void OnMouseMove()
    {
    }

    public virtual void OnMouseButtonUp()
    {
    }

    public virtual void OnMouseButtonDown()
    {
    }
    
    public virtual void OnKeyPressed(uint keyCode, bool bShift, bool bCtrl, bool bAlt)
    {
    }
    
    /// <summary>
    /// Centers and hides every movie clip, creates the five flame sprites, then places the clips
    /// that do not sit at screen center.
    /// </summary>
    public void InitHotHotPennyMovieClips()
    {
      for (int i = 0; i < OBDERELNewHotHotPennySlotGame.HHP_MOVIE_COUNT; i++)
      {
        m_pHHPMovieClipSprite[i].SetMidPositionXY(0.5f, 0.5f);
        m_pHHPMovieClipSprite[i].SetVisible(false);
        // Flames are created once, while visiting slot 6, since they use its tile map.
        if (i == 6)
        {
          for (int j = 0; j < 5; j++)
          {
            // Each flame sits at the middle row of its reel.
            m_pHHPRespinFlamesSprite[j] = new PhantomSprite(pTilemapRespinReelFire);
            PhantomPoint tempMidCoord = SlotUtilityFunctions.GetSymbolMidPosition(j,2, m_eSlotType);
            m_pHHPRespinFlamesSprite[j].SetMidPosition(tempMidCoord);
            m_pHHPRespinFlamesSprite[j].SetVisible(false);
          }
        }
      }

      // Sidelines at 635 x 285 px; the logo centered across the top.
      m_pHHPMovieClipSprite[14].SetMidPosition(635.0f / 1280.0f, 285.0f / 720.0f);
      m_pHHPMovieClipSprite[15].SetMidPosition(0.5f, 0.121212125f);

      m_pHHPMovieClipSprite[12].SetMidPosition(0.7105263f, 0.09848485f);
      m_pHHPMovieClipSprite[13].SetMidPosition(870.0f / 1280.0f, 75.0f / 720f);
      
      // Empty popup is left visible at fade 0, so later fades alone show and hide it.
      m_pHHPMovieClipSprite[4].SetMidPosition(0.5f, 275.0f/720f);
      m_pHHPMovieClipSprite[4].SetVisible(true);
      m_pHHPMovieClipSprite[4].SetFadeLevel(0.0f);
      
      // spikes into the reels
      m_pHHPMovieClipSprite[1].SetMidPosition(0.5f, 125f/720f);
      // The three slams stack at 125, 250 and 360 px, matching the tally label rows.
      m_pHHPMovieClipSprite[2].SetMidPosition(0.5f, 250f/720f);
      m_pHHPMovieClipSprite[3].SetMidPosition(0.5f, 360f/720f);
      
      // the opening transition
      m_pHHPMovieClipSprite[5].SetMidPosition(0.5f, 75f/720f);
      
      m_pHHPMovieClipSprite[9].SetMidPosition(750.0f/1280.0f, 180f/720f);
      m_pHHPMovieClipSprite[11].SetMidPosition(840.0f/1280.0f, 160f/720f);
    }
    
    /// <summary>
    /// Last frame for each movie-clip slot; at 16 fps a clip lasts 1000 * end / 16 ms, so slot 7
    /// with 21 frames runs 1312.5 ms. Slot 4 and any unknown slot give 0.
    /// </summary>
    public int GetHHPMovieEndFrame(int clipNum)
    {
      int endFrame = 0;
      
      switch (clipNum)
      {
      case 0:
        endFrame = 5;
        break;
      case 1:
        endFrame = 10;
        break;
      case 2:
        endFrame = 10;
        break;
      case 3:
        endFrame = 10;
        break;
      case 5:
        endFrame = 8;
        break;
      case 6:
        endFrame = 8;
        break;
      case 7:
        endFrame = 21;
        break;
      case 8:
        endFrame = 17;
        break;
      case 9:
        endFrame = 12;
        break;
      case 10:
        endFrame = 11;
        break;
      case 11:
        endFrame = 14;
        break;
      case 12:
        endFrame = 15;
        break;
      case 13:
        endFrame = 14;
        break;
      case 14:
        endFrame = 8;
        break;
      case 15:
        endFrame = 10;
        break;
      
      default:
        break;
      }
      
      return endFrame;
    }
    
    /// <summary>
    /// Maps a slot action to what the current state allows, trying actions in a fixed order: bet or
    /// spin first, then skill stop, then paying out what is left.
    /// </summary>
    public override void FireAction (SlotActions action)
    {
      // Captured before the action runs, for the insufficient-funds checks.
      long currentTotalBetAmount = GetTotalBetAmount();
      // Max bet plus the feature bet: with a max of 5 per line, 20 lines bet, 1 line per bet and a
      // feature bet of 10, (5 * 20 / 1) + 10 * 5 = 150.
      long currentMaxBetAmount = GetMaxBetPerLine() * m_iPaylinesBetCount/m_iLinesPerBet + m_iFeatureBet * GetMaxBetPerLine();

      switch(action)
      {
      case SlotActions.MAX_BET:
        // During free spins max bet behaves like repeat bet: spin, skill stop, or pay out what is
        // left.
        if (IsDoingFreeSpins)
        {
          if ( OkToFireRepeatBet() )
          {
            DoPlayRepeatBet();
          }
          else if ( OkayToDoSkillStop() )                  
          {
            DoSkillStop();
          }
          else if ( m_eGameState == GameStates.SHOWING_PAYOUTS )           
          {
            AwardRemainingCredits();        
          }
          else if ( m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND )    
          {
            StopFiveOfAKindAnim();
            AwardRemainingCredits();        
          }
        }
        else if ( OkToFireMaxBet() )
        {
          // Max bet; HandleMaxBetButtonEvent has already switched hot hot mode on.
          DoMaxBet();
        }
        else if ( OkayToDoSkillStop() )                  
        {
          DoSkillStop();
        }
        else if ( m_eGameState == GameStates.SHOWING_PAYOUTS )           
        {
          AwardRemainingCredits();
          // After paying out, a balance below the max bet including the feature bet raises
          // insufficient funds.
          if ( m_iCredits < currentMaxBetAmount )
          {
            SlotEventDispatcher.Broadcast( new SlotEventInsufficientFundsBet() );
          }
        }
        else if ( m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND )
        {
          StopFiveOfAKindAnim();
          AwardRemainingCredits();        
        }
        else if ( m_iCredits < (GetMaxBetPerLine() * m_iNumberOfPaylines) ) // insufficient credits
        {
          // Insufficient funds is only broadcast while placing bets or showing payouts.
          if (m_eGameState == GameStates.PLACING_BETS || m_eGameState == GameStates.SHOWING_PAYOUTS)
          {
            SlotEventDispatcher.Broadcast( new SlotEventInsufficientFundsBet() );
          }
        }
        break;
      
      case SlotActions.PLAY_REPEAT_BET:
        if ( OkToFireRepeatBet() )
        {
          DoPlayRepeatBet();
        }
        else if ( OkayToDoSkillStop() )                  
        {
          DoSkillStop();
        }
        else if ( m_eGameState == GameStates.SHOWING_PAYOUTS )           
        {
          AwardRemainingCredits();
          // No insufficient funds warning during free spins.
          if ( m_iCredits < currentTotalBetAmount && !IsDoingFreeSpins )
          {
            SlotEventDispatcher.Broadcast( new SlotEventInsufficientFundsBet() );
          }
        }
        else if ( m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND )
        {
          StopFiveOfAKindAnim();
          AwardRemainingCredits();        
        }
        else if ( m_iCredits < GetTotalBetAmount() && m_eGameState == GameStates.PLACING_BETS)
        {
          SlotEventDispatcher.Broadcast( new SlotEventInsufficientFundsBet() );
        }
        break;
      
      case SlotActions.BET_ONE_CREDIT:
        if ( OkToFireBetOneCredit() )
        {
          DoBetOneCredit();
        }
        else if ( m_eGameState == GameStates.SHOWING_PAYOUTS )           
        {
          AwardRemainingCredits();        
        }
        else if ( m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND )
        {
          StopFiveOfAKindAnim();
          AwardRemainingCredits();        
        }
        break;
      
      case SlotActions.BET_ONE_PAYLINE:
        if ( OkToFireBetOnePayline() )
        {
          // If the last spin and its countup are done, the board goes back to placing bets and the
          // win is cleared before the payline count changes.
          if (IsCountupAndSpinCompleted())
          {
            m_eGameState = GameStates.PLACING_BETS;
            ClearWinningLines();
            SetAllSymbolsState(SymbolStates.IDLE);
            m_iWinAmount = 0;
          }
          DoBetOnePayline();
        }
        else if ( m_eGameState == GameStates.SHOWING_PAYOUTS )           
        {
          AwardRemainingCredits();        
        }
        else if ( m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND )
        {
          StopFiveOfAKindAnim();
          AwardRemainingCredits();        
        }
        break;
      
      case SlotActions.BET_ONE_LESS_CREDIT:
        if ( OkToFireBetOneLessCredit() )
        {
          DoBetOneLessCredit();
        }
        else if ( m_eGameState == GameStates.SHOWING_PAYOUTS )           
        {
          AwardRemainingCredits();        
        }
        else if ( m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND )
        {
          StopFiveOfAKindAnim();
          AwardRemainingCredits();        
        }
        break;
      
      case SlotActions.BET_ONE_LESS_PAYLINE:
        if ( OkToFireBetOneLessPayline() )
        {
          if (IsCountupAndSpinCompleted())
          {
            m_eGameState = GameStates.PLACING_BETS;
            ClearWinningLines();
            SetAllSymbolsState(SymbolStates.IDLE);
            m_iWinAmount = 0;
          }
          DoBetOneLessPayline();
        }
        else if ( m_eGameState == GameStates.SHOWING_PAYOUTS )           
        {
          AwardRemainingCredits();        
        }
        else if ( m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND )
        {
          StopFiveOfAKindAnim();
          AwardRemainingCredits();        
        }
        break;

      case SlotActions.SHOW_PREVIOUS_PAYCHART:
        if ( OkToShowOrChangePaychart() )
        {
          DoShowPreviousPaychart();
        }
        break;
          
      // Shows the next page, as SHOW_NEXT_PAYCHART does.
      case SlotActions.SHOW_PAYCHART:
        if ( OkToShowOrChangePaychart() )
        {
          DoShowNextPaychart();
        }
        break;
      
      case SlotActions.SHOW_NEXT_PAYCHART:
        if ( OkToShowOrChangePaychart() )
        {
          DoShowNextPaychart();
        }
        break;
    
      case SlotActions.CLOSE_PAYCHARTS:
        if ( OkToShowOrChangePaychart() )
        {
          DoClosePaycharts();
        }
        break;
      
      case SlotActions.SHOW_INSERT_MONEY:
        if ( OkToShowInsertMoneyDiaglogue() )
        {
          DoShowInsertMoney();
        }
        break;

      case SlotActions.FINISH_PAYOUTS:
        // Pays any remaining credits at once.
        AwardRemainingCredits();
        break;

      case SlotActions.CASH_OUT:
      // Both cash-out actions share the check; the force flag is passed through.
      case SlotActions.FORCE_CASH_OUT:
        if ( OkToFireCashOut() )
        {
          DoCashOut( action == SlotActions.FORCE_CASH_OUT );
        }
        break;
      }
    }
    
    /// <summary>
    /// Steps the game state, then the layers for the current render state.
    /// </summary>
    public override void UpdateGameState()
    {
      int i = 0;
      // Symbol animations are skipped when bInstaSpinsEnabled is set.
      if (!bInstaSpinsEnabled)
      {
        for (i = 0; i < animatingSymbolCount; i++)
        {
          animatingSymbols[i].Update();
        }
      }

      // Free spins payouts use their own update, which adds to the free spin win instead of
      // credits.
      switch(m_eGameState)
      {
        case GameStates.INSERTING_MONEY:
          break;

        case GameStates.PLACING_BETS:
          UpdatePlacingBetsState();
          break;

        case GameStates.SHOWING_PAYOUTS:
          if ( IsDoingFreeSpins )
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

      switch(m_eRenderState)
      {
        case RenderStates.SHOWING_REELS:
		  // Reel layers are not updated at all when bInstaSpinsEnabled is set.
		  if (!bInstaSpinsEnabled)
		  {
            UpdateReelPlateLayer();
            UpdatePreSymbolLayer();
            UpdateSymbolsLayer();
            UpdateSavedSymbolsLayer();
            UpdateSymbolOverlayLayer();
            UpdatePaylineLayer();
            UpdatePaylineOverlayLayer();
            UpdateGameOverlayLayer();
		  }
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

        // The bonus screen steps only the current bonus.
        case RenderStates.SHOWING_BONUS:
          UpdateBonus();
          break;
      }
    }

    /// <summary>
    /// After the bail time, free spins end: stats are adjusted, the end event is broadcast, the
    /// base reels come back and payout state is cleared.
    /// </summary>
    public override void UpdateTransitionOutOfFreeSpinMode()
    {
      // 3000 ms, or 5 ms when bInstaSpinsEnabled is set.
      float bailLength = (bInstaSpinsEnabled)? 5f:3000f;
      if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > bailLength)
      {
        // Cleared first so calls made below see the base game.
        IsDoingFreeSpins = false;

        // Free spin stats are settled before the end event reports m_i64FreeSpinWinAmount.
        AdjustFreeSpinStats();
        
        SlotEventDispatcher.Broadcast( new SlotEventFreeSpinsEnded( m_i64FreeSpinWinAmount, (int)m_eCurrentDenomination, bDreamWorld, m_iLastFreeSpinsID ) );

        ClearWinningLines();

        InitReelProbs();

        // Base reels come back after the reel probabilities are reset.
        RestoreSavedReels();

        m_i64CreditsToPayout = 0;

        m_iWinAmount = 0;

        ClearFreeSpinWinOffset();

        StopFreeSpinMusic();

        m_bPaidOutThisSpin = false;
        
        // Reported done only after every field is reset.
        CheckPayoutStatus();
      }
    }

    public override void DoReelAnticipation(int reel)
    {
      base.DoReelAnticipation(reel);

      // No anticipation sound during the respin, which has its own loop sound.
      if (GetCurrentBonusID() != OBDERELNewHotHotPennySlotGame.BONUS_HOT_HOT_PENNY_RESPIN)
      {
        if (anticipationSound != null)
        {
          anticipationSound.Play();
        }
      }
      
      // Read by RenderGameOverlay to draw the anticipation over this reel.
      bDoingAnticipation = true;
      anticipationReel = reel;
      
      PhantomPoint sidePosition = SlotUtilityFunctions.GetSymbolMidPosition(reel, 3, m_eSlotType);
      sidePosition.y -= (2f/33f);
      
      // Spin music fades out over 100 ms during anticipation.
      if (spinMusic != null)
      {
        spinMusic.SetFadeOut(100.0f);
      }
    }
    
    /// <summary>
    /// Draws each reel's six symbol rows with a fade alpha from the reel's fade state; animating
    /// symbols in visible rows are drawn by RenderSymbolAnimation unless they belong to the second
    /// layer.
    /// </summary>
    public override void RenderSymbolsLayer()
    {
      int i = 0;
      int j = 0;
      float x = 0;
      float y = 0;

      RenderTransform transform = new RenderTransform();
      for (i = 0; i < 5; i++)
      {
        for (j = 0; j < 6; j++)
        {
          // Reels whose fade state is NO_FADE and invisible symbols are skipped here.
          if (slotReels[i].iFadeState == ReelFadeStates.NO_FADE || slotReels[i].slotSymbolAnimStates[j] == SymbolAnimStates.INVISIBLE)
          {
            continue;
          }
          else if (slotReels[i].iFadeState == ReelFadeStates.FADE_IN)
          {
            // Alpha is elapsed over length: 250 ms into a 1000 ms fade-in gives 0.25; fade-out
            // gives 0.75 at the same point.
            transform.color.a = (PhantomUtil.PhantomGetTimeMS() - slotReels[i].fFadeTimer) / slotReels[i].fFadeLength;
          }
          else if (slotReels[i].iFadeState == ReelFadeStates.FADE_OUT)
          {
            transform.color.a = 1.0f - ((PhantomUtil.PhantomGetTimeMS() - slotReels[i].fFadeTimer) / slotReels[i].fFadeLength);
          }
          else
          {
            transform.color.a = 1.0f;
          }

          // Clamped to 0 to 1, since elapsed time can pass the fade length.
          if (transform.color.a > 1.0f)
          {
            transform.color.a = 1.0f;
          }
          else if (transform.color.a < 0.0f)
          {
            transform.color.a = 0.0f;
          }

          // Y includes the reel's current scroll offset.
          PhantomPoint point = SlotUtilityFunctions.GetSymbolMidPosition(i,j, m_eSlotType);
          x = point.x;
          y = point.y + slotReels[i].fCurrentYOffset;
          
          // Only rows 1 to the row count animate; the rows above and below are drawn static.
          if (slotReels[i].slotSymbolAnimStates[j] == SymbolAnimStates.ANIMATING &&
              (j >= 1 && j <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType)))
          {
            if (!SymbolAnimatesOnSecondLayer(slotReels[i].slotSymbolTypes[j]))
            {
              RenderSymbolAnimation(slotReels[i].slotSymbolTypes[j], i, j);
            }
          }
          else
          {
            //draw the symbol
            DrawUtils.SetClipRect(SlotUtilityFunctions.GetSlotReelsClipRect(m_eSlotType));

            // Static symbols are clipped to the reel window so rows scrolling out are cut off.
            animatingSymbols[slotReels[i].slotSymbolTypes[j]].DrawMid(x,y,false,transform);
            
            DrawUtils.UnSetClipRect();
          }
        }
      }
    }
    
    /// <summary>
    /// Paytable buttons fire the same actions as the keys, so the OkToShowOrChangePaychart checks
    /// apply.
    /// </summary>
    public virtual void HandlePrevButtonEvent(ButtonEvent e)
    {
      FireAction(SlotActions.SHOW_PREVIOUS_PAYCHART);
    }

    public virtual void HandleExitButtonEvent(ButtonEvent e)
    {
      FireAction(SlotActions.CLOSE_PAYCHARTS);
    }
    
    public void HandleNextButtonEvent(ButtonEvent e)
    {
      FireAction(SlotActions.SHOW_NEXT_PAYCHART);
    }

    // open bet
    public override void HandleMaxBetButtonEvent(ButtonEvent e)
    {
      // this will toggle hot hot mode
      if (!bHotHotModeActive)
      {
        // Max bet switches hot hot mode on before the base bet runs.
        ToggleHotHotMode();
      }
      
      base.HandleMaxBetButtonEvent(e);
    }
    
    // open bet line
    public override void DoBetOnePayline()
    {
      // this will toggle hot hot mode
      if (bHotHotModeActive)
      {
        // Any payline change first switches hot hot mode off and removes the feature bet.
        ToggleHotHotMode();
      }

      // Changing lines always returns to placing bets.
      if (m_eGameState != GameStates.PLACING_BETS)
      {
        m_eGameState = GameStates.PLACING_BETS;
      }

      // Wraps: with 20 lines, 20 goes to 1.
      m_iPaylinesBetCount++;
      if (m_iPaylinesBetCount > m_iNumberOfPaylines)
      {
        m_iPaylinesBetCount = 1;
      }
      
      // Marks the change so solid paylines show and symbols go idle.
      m_bIncreasedPaylineBetCount = true;
      m_bShowingSolidPaylines = true;
      SetAllSymbolsState(SymbolStates.IDLE);
      m_iMaxRepeatPlayState = 1;
      
      // this will toggle hot hot mode
      if ( (m_iPaylinesBetCount == m_iNumberOfPaylines) && (!bHotHotModeActive) )
      {
        // Reaching the full count switches hot hot mode back on; with 20 lines, going from 19 to
        // 20 turns it on and pressing again turns it off and wraps to 1.
        ToggleHotHotMode();
      }
    }
    
    // open bet line
    public override void DoBetOneLessPayline()
    {
      // this will toggle hot hot mode
      if (bHotHotModeActive)
      {
        // Off first, as in DoBetOnePayline.
        ToggleHotHotMode();
      }

      if (m_eGameState != GameStates.PLACING_BETS)
      {
        m_eGameState = GameStates.PLACING_BETS;
      }

      // Wraps: 1 goes to the full count, which switches hot hot mode on below.
      m_iPaylinesBetCount--;
      if (m_iPaylinesBetCount < 1)
      {
        m_iPaylinesBetCount = m_iNumberOfPaylines;
      }
      
      m_bIncreasedPaylineBetCount = true;
      m_bShowingSolidPaylines = true;
      SetAllSymbolsState(SymbolStates.IDLE);
      m_iMaxRepeatPlayState = 1;
      
      // this will toggle hot hot mode
      if ( (m_iPaylinesBetCount == m_iNumberOfPaylines) && (!bHotHotModeActive) )
      {
        // Landing on the full count switches the mode on.
        ToggleHotHotMode();
      }
    }
    
    // hhp
    public override void SetAllWinningSymbolsToAnimate()
    {
      // No symbol animation when bInstaSpinsEnabled is set.
      if (bInstaSpinsEnabled)
      {
       return;
      }
      // All symbols go idle before the current winning line's symbols are set to animate.
      SetAllSymbolsState(SymbolStates.IDLE);

	  // Only runs when the index points into the list.
	  if ((m_iCurrentWinningLineIndex >= 0) && (m_iCurrentWinningLineIndex < currentWinningLines.Size()))
      {
        int i = 0;
		int iCachedRow = 0;
		SlotSymbolPosition slotsp;
        WinningLineInfo currentWinLine = currentWinningLines[m_iCurrentWinningLineIndex];
  
        // Payline win: walks reels 0 to the win count, using the payline shape for the row on each
        // reel.
        if (currentWinLine.winningLineType == WinningLineTypes.PAYLINE)
        {
          for (i = 0; i < currentWinLine.winningSymbolCount; i++)
          {
            // Row on reel i comes from the payline's shape.
            iCachedRow = SlotUtilityFunctions.GetPaylineShape(currentWinLine.paylineIndex, m_eSlotType).paylineIndexes[i];
            
            // Animates the symbol when it matches the winning type or is wild.
            if ( (currentWinLine.IsWinningSymbolType(slotReels[i].GetReelSymbol(iCachedRow))) || 
                    (slotReels[i].GetReelSymbol(iCachedRow) == GetWildSymbol()) )
            {
              slotReels[i].SetSymbolToAnimate(iCachedRow);
            }
          }
        }
        else if (currentWinLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
        {
          // Scatter or bonus win: animates every listed cell.
          for (i = 0; i < currentWinLine.symbolsOfInterest.Size(); i++)
          {
            slotsp = currentWinLine.symbolsOfInterest[i];
            slotReels[slotsp.reel].SetSymbolToAnimate(slotsp.row);
          }
        }
      }
    }
    
    // hhp
    public override void AdvanceWinningLines()
    {
      // Saved to tell whether the line really changed.
      int previousIndex = m_iCurrentWinningLineIndex;
      
      // Wraps to 0 after the last line and records that every line has been shown.
      if (++m_iCurrentWinningLineIndex >= currentWinningLines.Size())
      {
        m_iCurrentWinningLineIndex = 0;
        m_bShownAllWinningPaylines = true;
      }

      // A single winning line wraps to itself and is not flagged as changed.
      if (m_iCurrentWinningLineIndex != previousIndex)
      {
        m_bChangedPaylines = true;
      }

      // Renderer timing and symbol animation reset for the new line.
      paylineRenderer.SetLastPaylineChangedTime();

      SetAllWinningSymbolsToAnimate();
      
      RestartSymbolAnimations();

      // need to take down the payout volume since we are counting the payout to 0 and we are
      // ducking the volume in this method
      m_pSampleWinningSymbol.Stop();
      
      // only play the symbol sound until all paylines have been shown
      if (!m_bShownAllWinningPaylines)
      {
        // After the first full pass, symbol sounds stop.
        PlayWinningSymbolSound();
      }
    }

    // hhp
    public override void UpdatePaylineLayer()
    {
      // Only cycles lines while showing payouts or five of a kind.
      if (m_eGameState == GameStates.SHOWING_PAYOUTS || m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
      {
        // No lines: everything counts as shown.
        if ( currentWinningLines.Size() < 1 )
        {
          m_bShownAllWinningPaylines = true;
          return;
        }

        // A non-looping symbol animation still playing holds the current line.
        bool blockPaylines = false;
  
        for (int reel = 0; reel < m_iNumberOfReels; reel++)
        {
          for (int row = 0; row < 6; row++)
          {
            // Checks all six rows of every reel.
            if (slotReels[reel].slotSymbolAnimStates[row] == SymbolAnimStates.ANIMATING &&
                !animatingSymbols[GetSymbolImageIndex(reel, row)].Loops() &&
                animatingSymbols[GetSymbolImageIndex(reel, row)].IsAnimating())
            {
              blockPaylines = true;
              break;
            }
          }
        }
  
        // Advances once nothing blocks and the cycle interval has passed since the last change.
        if (!blockPaylines &&
            (PhantomUtil.PhantomGetTimeMS() - m_fPaylineChangedTimer > m_fPaylineCycleRate))
        {
          // Timer reset and the new line broadcast.
          AdvanceWinningLines();
          m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
          SlotEventDispatcher.Broadcast( new SlotEventShowWinningLine(currentWinningLines, m_iCurrentWinningLineIndex, false) );
        }
      }
    }
    
    // hhp
    public override void PlayWinningSymbolSound()
    {
      // Forwards to the base.
      base.PlayWinningSymbolSound();
    }
    
    // hhp
    public override void AwardRemainingCredits()
    {
      // Stops win sounds and the counter loop before paying.
      m_pSampleWinningSymbol.Stop();
      m_pSampleWinningWild.Stop();
      
      StopCreditCounterLoop();
      
      bigWinSound.SetFadeOut(100f);
      
      // In free spins, the free spin music resumes and its volume is faded for the bang-up.
      if (IsDoingFreeSpins)
      {
        m_bShouldDoFreeSpinMusicFadeIn = false;
        ContinueFreeSpinMusic();
        PhantomSample fsms = GetFreeSpinMusicSoundFilename();
        if (fsms != null)
        {
          fsms.SetFade(250.0f, GetFreeSpinMusicVolumeDuringBangup(), 100);
        }
      }

      // Remaining credits are paid in one step; in free spins they go to the free spin win instead
      // of the balance.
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
        // Nothing left: payout status is checked at once.
        CheckPayoutStatus();
      }
    }
    
    // hhp
    public override float GetReelSpinDuration(int reel)
    {
      // Base time: 60% of rolls give 125 ms, 30% give 125 to 200 ms and 10% give 200 ms. Example:
      // reel 0 in the respin rolling 160 ms gets 160 + 1000 + 1500 = 2660 ms.
      float retVal = 0f;
      // Random.Range(0, 100) returns 0 to 99.
      int j = UnityEngine.Random.Range(0,100);
      
      if (j < 60)
      {
        retVal = 125f;
      }
      else if (j < 90)
      {
        // Integer Random.Range excludes its top value, so this gives 125 to 200.
        retVal = UnityEngine.Random.Range(125,201);
      }
      else
      {
        retVal = 200f;
      }
      
      // A reel slowing down gets 1500 ms more.
      if (slotReels[reel].bDoingReelSlowDown)
      {
        retVal += 1500f;
      }

      // Reel 0 always gets 1000 ms more.
      if (reel == 0)
      {
        retVal += 1000f;
      }
      
      // Skill stop ends the spin now, whatever was added above.
      if (m_bDoingSkillStop)
      {
        return 0.0f;
      }
      
      // Anticipation or the respin adds 1500 ms.
      if (bDoingAnticipation || GetCurrentBonusID() == OBDERELNewHotHotPennySlotGame.BONUS_HOT_HOT_PENNY_RESPIN)
      {
        retVal += 1500f;
      }

      return retVal;
    }
    
    // hhp
    public override void UpdateGameObjects()
    {
      // Updates reels and symbol animations and sets which reels may stop.
      int symbol_i = 0;
      
      // Reel updates are skipped when bInstaSpinsEnabled is set.
      if (!bInstaSpinsEnabled)
      {
        for (symbol_i = 0; symbol_i < 5; symbol_i++)
        {
          if (slotReels[symbol_i] != null)
          {
            slotReels[symbol_i].Update();
          }
          
          if (m_SavedReels[symbol_i] != null)
          {
            m_SavedReels[symbol_i].Update();
          }
        }
      }
      
      // always ok to stop spinning reel 0
      slotReels[0].SetOKToStopSpinning(true);
      
      // during the respin, a reel may stop only once every reel to its left has stopped
      if (GetCurrentBonusID() == OBDERELNewHotHotPennySlotGame.BONUS_HOT_HOT_PENNY_RESPIN)
      {
        // Respin: a reel may stop only when every reel to its left has stopped, unless a skill
        // stop is running.
        for (symbol_i = m_iNumberOfReels - 1; symbol_i >= 1; symbol_i--)
        {
          bool bReelToLeftStillSpinning = false;
          
          // Checks every reel to the left, not only the next one.
          for (int i = symbol_i - 1; i >= 0; i--)
          {
            if (slotReels[i].IsSpinning() && !m_bDoingSkillStop)
            {
              bReelToLeftStillSpinning = true;
            }
          }
            
          // Reel 0 was allowed to stop above.
          slotReels[symbol_i].SetOKToStopSpinning(!bReelToLeftStillSpinning);
        }
      }
      else
      {
        // Normal spin: reel i+1 may stop once reel i is done, so reels stop left to right.
        for (symbol_i = 0; symbol_i < 4; symbol_i++)
        {
          if (slotReels[symbol_i].IsDoneSpinning())
          {
            slotReels[symbol_i + 1].SetOKToStopSpinning(true);
          }
        }
      }

      // Symbol animations are skipped when bInstaSpinsEnabled is set.
      if (!bInstaSpinsEnabled)
      {
        for (symbol_i = 0; symbol_i < animatingSymbolCount; symbol_i++)
        {
          animatingSymbols[symbol_i].Update();
        }
      }
    }

    // hhp
    public override void SetScatterPayout()
    {
      // Skipped while a respin is pending; UpdateBonus sets the flag back once the respin lands.
      if (bNeedsToDoScatterPayout)
      {
        base.SetScatterPayout();
      }
      else
      {
        return;
      }
    }

    // hhp
    // stores the scatter win so it can be awarded as part of the free spins
    public override void SetFreeSpinWinOffset()
    {
      // Lines are cleared before and after so the scatter win is stored as an offset without
      // showing as a winning line.
      ClearWinningLines();
      // Calls the base directly, bypassing the bNeedsToDoScatterPayout gate in SetScatterPayout.
      base.SetScatterPayout();
      // Only a positive win is stored as the offset.
      if (GetTotalWinAmount() > 0)
      {
        iFreeSpinWinOffset = GetTotalWinAmount();
        bHasFreeSpinWinOffset = true;
      }
      ClearWinningLines();
    }

    //hhp
    // hhp is a 1x multiplier for win payouts
    public override int GetMultiplierForPayout()
    {
      // Always 1.
      return 1;
    }

    // hhp
    public override void HandleChangeDenomButtonState(SlotEvent e)
    {
    }

    
    // hhp
    public override void UpdatePayingOutState()
    {
      // Pays the full amount at once when bInstaSpinsEnabled is set, then falls into the check
      // below with nothing left.
      if (bInstaSpinsEnabled)
      {
        m_fCreditPaidOutTimer = 0.0f;
        
        m_iWinAmount += m_i64CreditsToPayout;
        m_iCredits += m_i64CreditsToPayout;
        m_i64CreditsToPayout = 0;
        m_bShownAllWinningPaylines = true;
        m_fStateUpdateTimer = 0f;
      }

      // Pays in ticks at least 15 ms apart.
      if (PhantomUtil.PhantomGetTimeMS() - m_fCreditPaidOutTimer > 15)
      {
        // Each tick pays the gap between a target curve and the balance.
        if (m_i64CreditsToPayout > 0)
        {
          long tempAmt = m_i64CreditsToPayout;
          float percent = 0.0f;
          
          // Percent is elapsed time over m_fFreeSpinsMusicFadeInDelay from PlayPayingOutSound; a
          // delay of 0 leaves tempAmt at the whole remaining amount.
          if (m_fFreeSpinsMusicFadeInDelay > 0.0f)
          {
            percent = (PhantomUtil.PhantomGetTimeMS() - m_fCreditCounterStartTime) / m_fFreeSpinsMusicFadeInDelay;
          }
          
          // Clamped to 0 to 1.
          if (percent > 1.0f)
          {
            percent = 1.0f;
          }
          else if (percent < 0.0f)
          {
            percent = 0.0f;
          }
          
          if (m_fFreeSpinsMusicFadeInDelay > 0.0f)
          {
            // Target is start + percent * win. With start 1000, win 400, delay 900 and 450 ms
            // elapsed, the target is 1200; a balance of 1150 pays 50 this tick.
            tempAmt = (long)UnityEngine.Mathf.Floor(percent * m_iCreditCounterWinValue+ m_iCreditCounterStartValue - m_iCredits);
          }
          
          // At 100 or more per line, each tick pays at least 100 and a multiple of 100: 250
          // becomes 200.
          if (m_iBetPerLine >= 100)
          {
            if (tempAmt < 100)
            {
              tempAmt = 100;
            }

            tempAmt -= tempAmt % 100;
          }

          // Never pays more than what is left.
          if (m_i64CreditsToPayout >= tempAmt)
          {
            m_iWinAmount += tempAmt;
            m_iCredits += tempAmt;
            m_i64CreditsToPayout -= tempAmt;
          }
          else
          {
            m_iWinAmount += m_i64CreditsToPayout;
            m_iCredits += m_i64CreditsToPayout;
            m_i64CreditsToPayout = 0;
          }
          
          // Marks the last payout.
          m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
        }

        // All paid: coin spray and counter loop stop, and payout status is checked if a check is
        // pending.
        if (m_i64CreditsToPayout == 0)
        {
          if (pCoinSpray != null)
          {
            pCoinSpray.QueueStopAnimation( PhantomUtil.PhantomGetTimeMS() );
          }
          
          bShowingWinAnimation = false;
          
          StopCreditCounterLoop();
          // Restarts the state timer while paylines are still cycling.
          if (!m_bShownAllWinningPaylines)
          {

            m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
          }
          
          if (m_bNeedToCheckPayoutStatus)
          {
            CheckPayoutStatus();
          }
        }
        
        // Tick time.
        m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
      }
    }
    
    // hhp - also per-game but must live in the abstract base class
    public override void UpdateFreeSpinsPayingOutState()
    {

      // Same as UpdatePayingOutState, but adding to the free spin win instead of the balance.
      if (bInstaSpinsEnabled)
      {
        m_fCreditPaidOutTimer = 0.0f;
        m_iWinAmount += m_i64CreditsToPayout;
        m_i64FreeSpinWinAmount += m_i64CreditsToPayout;
        m_i64CreditsToPayout = 0;
        m_bShownAllWinningPaylines = true;
        m_fStateUpdateTimer = 0f;
      }
      
      // Ticks at least 15 ms apart.
      if ( PhantomUtil.PhantomGetTimeMS() - m_fCreditPaidOutTimer > 15)
      {
        if (m_i64CreditsToPayout > 0)
        {
          long tempAmt = m_i64CreditsToPayout;
            
          // Percent computed before checking the delay; it is used only when the delay is above 0.
          float percent = (PhantomUtil.PhantomGetTimeMS() - m_fCreditCounterStartTime) / m_fFreeSpinsMusicFadeInDelay;
          
          if (percent > 1.0f)
          {
            percent = 1.0f;
          }
          else if (percent < 0.0f)
          {
            percent = 0.0f;
          }
          
          if (m_fFreeSpinsMusicFadeInDelay > 0.0f)
          {
            // Target is measured against the free spin win instead of the balance.
            tempAmt = (long)UnityEngine.Mathf.Floor(percent * m_iCreditCounterWinValue + m_iCreditCounterStartValue - m_i64FreeSpinWinAmount);
          }
          
          // Hundreds rule as in the base payout.
          if (m_iBetPerLine >= 100)
          {
            if (tempAmt < 100)
            {
              tempAmt = 100;
            }
            tempAmt -= tempAmt % 100;
          }
          

          
          // Never pays more than what is left.
          if (m_i64CreditsToPayout >= tempAmt)
          {
            m_iWinAmount += tempAmt;
            m_i64FreeSpinWinAmount += tempAmt;
            m_i64CreditsToPayout -= tempAmt;
          }
          else
          {
            m_iWinAmount += m_i64CreditsToPayout;

            m_i64FreeSpinWinAmount += m_i64CreditsToPayout;
            m_i64CreditsToPayout = 0;
          }
          
          m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
        }
        else
        {
          // All paid: coin spray and counter loop stop.
          if (pCoinSpray != null)
          {
            pCoinSpray.QueueStopAnimation ( PhantomUtil.PhantomGetTimeMS() );
          }
          
          bShowingWinAnimation = false;
          StopCreditCounterLoop();
          if (!m_bShownAllWinningPaylines)
          {
            m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
          }
          // Once status is checked, the free spin music fades back in, but only once per payout.
          if (m_bNeedToCheckPayoutStatus)
          {
            
            CheckPayoutStatus();

            if(m_bShouldDoFreeSpinMusicFadeIn)
            {
            	m_bShouldDoFreeSpinMusicFadeIn = false;
                            
              PhantomSample fsms = GetFreeSpinMusicSoundFilename();
             

              if (fsms != null)
              {
                float cycle = PhantomUtil.PhantomGetTimeMS();
                PhantomLog.Debug("cycle " + cycle.ToString());
                
                // Fades over 250 ms between the bang-up volume and 100.
                fsms.SetFade(250, GetFreeSpinMusicVolumeDuringBangup(), 100);
              }

            }
              
          }
        }
        
        // Tick time.
        m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
      }
    }

    // hhp - also per-game but must live in the abstract base class
    public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
    {
      // Marks this spin as paid before pays are computed.
      m_bPaidOutThisSpin = true;
      
      // Payline pays, then scatter pays, which SetScatterPayout may skip.
      if (bDoPaylinePayouts)
      {
        DoPaylinePayouts();
      }
      
      if (bDoScatterPayouts)
      {
        SetScatterPayout();
      }
      
      // Instant spins skip celebration and go straight to the countup.
      if (!bInstaSpinsEnabled)
      {
        bool fiveOfAKind = false;
        
        // Big win at 25x total bet or more. With a bet of 50, a 1500 win (30x) plays the big win
        // sound; a 6000 win (120x) sets the big win flag without it.
        if (GetTotalWinAmount() >= (25 * GetTotalBetAmount()))
        {
          bShowingBigWin = true;
          bigWinTimer = PhantomUtil.PhantomGetTimeMS();
          bigWinSoundDone = false;
          // No sound at 100x or more.
          if (GetTotalWinAmount() >= (250 * GetTotalBetAmount()))
          {
            // no fanfare for this level
          }
           else if (GetTotalWinAmount() >= (100 * GetTotalBetAmount()))
          {
            // no fanfare for this level
          }
          else
          {
            // Sound only between 25x and 100x.
            if (bigWinSound != null)
            {
              bigWinSound.Play();
            }
          }
        }
        else
        {
          // Five-of-a-kind art is checked only when the win is not big: any payline win with five
          // symbols.
          for (int i = 0; i < currentWinningLines.Size(); i++)
          {
            WinningLineInfo tempLine = currentWinningLines[i];
            
            if ((tempLine.winningLineType == WinningLineTypes.PAYLINE) &&
                (tempLine.winningSymbolCount == 5))
            {
              fiveOfAKind = true;
              break;
            }
          }
        }
        
        // Shows the first winning line when anything won.
        if (GetTotalWinAmount() > 0 || currentWinningLines.Size() > 0)
        {
          m_iCurrentWinningLineIndex = 0;
          SlotEventDispatcher.Broadcast( new SlotEventShowWinningLine(currentWinningLines, m_iCurrentWinningLineIndex, false) );
        }

        // Normal wins count up; five of a kind enters its own state and animates first.
        if (!fiveOfAKind)
        {
          StartCountup();
        }
        else
        {
          StartFiveOfAKindAnim();
          m_eGameState = GameStates.SHOWING_FIVE_OF_A_KIND;
          m_iCurrentWinningLineIndex = 0;
          m_bShownAllWinningPaylines = false;
          m_bChangedPaylines = true;
          m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
          
          paylineRenderer.SetLastPaylineChangedTime();

          SetAllWinningSymbolsToAnimate();

          RestartSymbolAnimations();
          
          PlayWinningSymbolSound();
        }
      }
      else
      {
        // Instant spins count up at once.
        StartCountup();
      }
    }

    // hhp
    public override void StartCountup()
    {
      // In free spins with winning lines, free spin music ducks to the bang-up volume.
      if (IsDoingFreeSpins && currentWinningLines.Size() > 0)
      {
        PhantomSample fsms = GetFreeSpinMusicSoundFilename();
        if (fsms != null)
        {
          fsms.SetFade(250, 100.0f, GetFreeSpinMusicVolumeDuringBangup());
        }
      }
      
      // Payout event carries the win, bet, denomination, free spins flag and whether the spin was
      // paid.
      SlotEventDispatcher.Broadcast( new SlotEventPayout( GetTotalWinAmount(), GetTotalBetAmount(), (int)m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed(), null, false, null) );
      
      long totalWin = GetTotalWinAmount();
      
      // Adds to what is already owed.
      m_i64CreditsToPayout += totalWin;
      
      // Winning and losing spin handlers by total win.
      if (GetTotalWinAmount() > 0)
      {
        HandleWinningSpin();
      }
      else if (GetTotalWinAmount() == 0)
      {
        HandleLosingSpin();
      }
      
      // Do not update session stats if doing free spins, always wait for spin to cost correctly based
      // on the session stats data provider
      if (!IsDoingFreeSpins)
      {
        // Session stats are updated only outside free spins.
        UpdateSessionStats(PaidForSpin());
      }

      if (m_i64CreditsToPayout > 0 || currentWinningLines.Size() > 0)
      {
        m_eGameState = GameStates.SHOWING_PAYOUTS;  
        m_iCurrentWinningLineIndex = 0;
        m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();

        m_bShownAllWinningPaylines = false;
        m_bChangedPaylines = true;
        m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();

        paylineRenderer.SetLastPaylineChangedTime();

        SlotEventDispatcher.Broadcast( new SlotEventShowWinningLine(currentWinningLines, m_iCurrentWinningLineIndex, false) );
        
        if (!bInstaSpinsEnabled)
        {
          SetAllWinningSymbolsToAnimate();

          RestartSymbolAnimations();
          
          PlayWinningSymbolSound();
        }
 
        if (m_i64CreditsToPayout > 0)
        {
          if (!bInstaSpinsEnabled)
          {
            PlayPayingOutSound();
          }
        
          // During a big win the payout music is muted.
          if (bShowingBigWin)
          {
            payoutMusic.SetVolume(0);
          }
        }
      }
      else if (IsDoingFreeSpins)
      {
        // Free spins with nothing won stays in payouts with every line marked shown.
        m_eGameState = GameStates.SHOWING_PAYOUTS;
        m_bShownAllWinningPaylines = true;
      }
      else
      {
        // Base game with nothing won goes straight back to placing bets.
        m_eGameState = GameStates.PLACING_BETS;
        m_bShownAllWinningPaylines = true;
        CheckPayoutStatus();
      }
      
      // State timer reset.
      m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
      
      // check if total win is big enough to show the win animation
      if (totalWin > 100)
      {
        // Wins over 100 show the win animation.
        bShowingWinAnimation = true;
        bWinAnimFirstLoop = true;
        currentWinAnimFrame = 0;
      }
      
    }
    
    //hhp 
    public override void HandleDenomButton(ButtonEvent e)
    {
      // Cashes out the whole balance through a vetoable broadcast, sets credits to 0 and opens the
      // insert money screen.
      if (m_iCredits > 0)
      {
        SlotEventDispatcher.VetoableBroadcast( new SlotEventCashOut(m_iCredits, (int)m_eCurrentDenomination, bDreamWorld, false) );
        m_iCredits = 0;
      }

      DoShowInsertMoney();
    }
    
    // hhp
    public override void UpdateSpinningReelsState()
    {
      // After the base update, once all five reels stop the message clears and spin music fades
      // out over 100 ms, on each frame the reels stay stopped.
      base.UpdateSpinningReelsState();

      int reel = 0;

      bool allReelsDone = true;

      for (reel = 0; reel < 5; reel++)
      {
        if (slotReels[reel].IsSpinning())
        {
          allReelsDone = false;
        }
      }

      if (allReelsDone)
      {
        SetMessageText(string.Empty, new PhantomColor(1, 1, 1, 1));
        
        if (spinMusic != null)
        {
          spinMusic.SetFadeOut(100.0f);
        }
      }
    }

    // hhp
    public override void SetAllReelsToSpin()
    {
      // Respin: only reels with no bonus symbol spin, each 150 ms after the one before and landing
      // on a random stop; held reels keep their symbols.
      if (GetCurrentBonusID() == OBDERELNewHotHotPennySlotGame.BONUS_HOT_HOT_PENNY_RESPIN)
      {
        bool doReelAntic = true;
        // Anticipation is given once, to the first reel that spins.
        for (int i = 0; i < m_iNumberOfReels; i++)
        {
          if (GetNumberOfSymbolsOnReel(i, GetBonusSymbol(), false) == 0)
          {
            if (!bInstaSpinsEnabled)
            {
              // Spin start is staggered by reel index: reel 3 starts 450 ms after now.
              slotReels[i].SpinReel(PhantomUtil.PhantomGetTimeMS() + 150f*i, GetReelSpinDuration(i), SDRandomSingleton.Instance.IntRange(0, slotReels[i].GetNumberOfStops()), ReelSpinDirections.FORWARDS);
            }
            else
            {
              // When bInstaSpinsEnabled is set the reel jumps straight to a random stop.
              slotReels[i].SetReelPosition(SDRandomSingleton.Instance.IntRange(0, slotReels[i].GetNumberOfStops()));
            }
            
            
 
            // Only the first spinning reel triggers anticipation here.
            if (doReelAntic)
            {
              doReelAntic = false;
              DoReelAnticipation(i);
            }
          }
        }
      }
      else
      {
        base.SetAllReelsToSpin();
      }

      // Every reel is set to adjust when stopping.
      for (int i = 0; i < 5; i++)
      {
        slotReels[i].bAlwaysAdjustWhenStopping = true;
      }

      // Storyboard music plays on base spins only, not in free spins or the respin.
      if (!IsDoingFreeSpins && (GetCurrentBonusID() != OBDERELNewHotHotPennySlotGame.BONUS_HOT_HOT_PENNY_RESPIN) && storyboardOn)
      {
        spinMusic = GetStoryboardMusicFilename();
        if (spinMusic != null && !bInstaSpinsEnabled)
        {
          spinMusic.Play();
        }
      }
    }

    // hhp
    public override void StopFreeSpinMusic()
    {
      // Fades free spin music over 20 ms if it is playing.
      if (m_pSampleFreeSpinMusic != null && m_pSampleFreeSpinMusic.IsPlaying(0))
      {
        m_pSampleFreeSpinMusic.SetFadeOut(20, 100.0f, 4);
      }
    }

    // hhp
    // important thing for this method is that we set up m_fFreeSpinsMusicFadeInDelay inside of it,
    // for every game that wants the free spins music fading in at a time delay after the start of the payout
    public override void PlayPayingOutSound()
    {
      // Picks the counter loop or small pay sound from the win-to-bet ratio, then sets
      // m_fFreeSpinsMusicFadeInDelay, the countup length used by the paying-out updates.
      if (GetTotalBetAmount() > 0)
      {
        if (!IsDoingFreeSpins)
        {
          // Integer ratio of payout to bet: 40x or more uses the large loop, 10x or more the small
          // one; 450 on a bet of 50 gives 9.
          if (m_i64CreditsToPayout / GetTotalBetAmount() >= 40)
          {
            CreditCounterLoopTypes temp_loopType = CreditCounterLoopTypes.LARGE_JACKPOT;
            if (m_pSlotCounterLoop != null && GetCounterLoopSFXFilename(temp_loopType) != null)
            {
              m_pSlotCounterLoop.Start(GetCounterLoopSFXFilename(temp_loopType), GetStingerSFXFilename(temp_loopType),
                                                  GetCounterLoopBeatTime(temp_loopType));
            }
          }
          else if (m_i64CreditsToPayout / GetTotalBetAmount() >= 10)
          {
            CreditCounterLoopTypes temp_loopType = CreditCounterLoopTypes.SMALL_JACKPOT;
            if (m_pSlotCounterLoop != null && GetCounterLoopSFXFilename(temp_loopType) != null)
            {
              m_pSlotCounterLoop.Start(GetCounterLoopSFXFilename(temp_loopType), GetStingerSFXFilename(temp_loopType),
                                                  GetCounterLoopBeatTime(temp_loopType));
            }
          }
          else if (m_i64CreditsToPayout / GetTotalBetAmount() <= 1 && GetSmallPaySFXFilename() != null)
          {
            // 1x or less plays the small pay sound instead of a loop.
            m_pSampleSmallPay = GetSmallPaySFXFilename();
            m_pSampleSmallPay.Play();
            m_bPlayedSmallPaySound = true;
          }
          else
          {
            CreditCounterLoopTypes temp_loopType = CreditCounterLoopTypes.NORMAL;
            if (m_pSlotCounterLoop != null && GetCounterLoopSFXFilename(temp_loopType) != null)
            {
              m_pSlotCounterLoop.Start(GetCounterLoopSFXFilename(temp_loopType), GetStingerSFXFilename(temp_loopType),
                                       GetCounterLoopBeatTime(temp_loopType));
            }
            m_bPlayedCounterLoop = true;
          }
          
          // The celebration manager receives the countup length, balance, win and bet when the
          // delay is not zero.
          if (FiveReelSlotGame.pSlotCelebrationManager != null && !bInstaSpinsEnabled && m_fFreeSpinsMusicFadeInDelay != 0)
          {
            int tempNumber = 0;
            
            tempNumber = (int)m_iCredits;
            FiveReelSlotGame.pSlotCelebrationManager.SetPayoutDurationInfo(m_fFreeSpinsMusicFadeInDelay, tempNumber, (int)GetTotalWinAmount(), GetTotalBetAmount());
          }
        }
        else
        {
          // Free spins always use the normal loop.
          PhantomSample stinger, loopSFX;
          CreditCounterLoopTypes strongestLoopType = CreditCounterLoopTypes.NORMAL;
          loopSFX = GetCounterLoopSFXFilename(strongestLoopType);
          stinger = GetStingerSFXFilename(strongestLoopType);
          if (m_pSlotCounterLoop != null && loopSFX != null)
          {
            m_pSlotCounterLoop.Start(loopSFX, stinger, GetCounterLoopBeatTime(strongestLoopType));
          }
        }
      }
      
      // Ratio of win to bet per line drives the countup tier; m_iBetPerLine must not be 0.
      long i64WinRatioToBet = GetTotalWinAmount() / m_iBetPerLine;

      int iLoopTypeIndex = 0;
      // Tiers run 1 to 19 by ratio: a 1000 win at 10 per line is 100, above 97, so tier 8.
      if (i64WinRatioToBet > 10000000)
      {
        iLoopTypeIndex = 19;
      }
      else if (i64WinRatioToBet > 1500)
      {
        iLoopTypeIndex = 18;
      }
      else if (i64WinRatioToBet > 1250)
      {
        iLoopTypeIndex = 17;
      }
      else if (i64WinRatioToBet > 1000)
      {
        iLoopTypeIndex = 16;
      }
      else if (i64WinRatioToBet > 800)
      {
        iLoopTypeIndex = 15;
      }
      else if (i64WinRatioToBet > 520)
      {
        iLoopTypeIndex = 14;
      }
      else if (i64WinRatioToBet > 281)
      {
        iLoopTypeIndex = 13;
      }
      else if (i64WinRatioToBet > 241)
      {
        iLoopTypeIndex = 12;
      }
      else if (i64WinRatioToBet > 201)
      {
        iLoopTypeIndex = 11;
      }
      else if (i64WinRatioToBet > 161)
      {
        iLoopTypeIndex = 10;
      }
      else if (i64WinRatioToBet > 129)
      {
        iLoopTypeIndex = 9;
      }
      else if (i64WinRatioToBet > 97)
      {
        iLoopTypeIndex = 8;
      }
      else if (i64WinRatioToBet > 65)
      {
        iLoopTypeIndex = 7;
      }
      else if (i64WinRatioToBet > 41)
      {
        iLoopTypeIndex = 6;
      }
      else if (i64WinRatioToBet > 33)
      {
        iLoopTypeIndex = 5;
      }
      else if (i64WinRatioToBet > 25)
      {
        iLoopTypeIndex = 4;
      }
      else if (i64WinRatioToBet > 17)
      {
        iLoopTypeIndex = 3;
      }
      else if (i64WinRatioToBet > 9)
      {
        iLoopTypeIndex = 2;
      }
      else
      {
        iLoopTypeIndex = 1;
      }
      
      
      // increment the index if its a higher bet
      if ((m_iBetPerLine * m_iPaylinesBetCount) > (m_iNumberOfPaylines * GetMaxBetPerLine() * .6666667f))
      {
        // Bets above two thirds of max move one tier up; below one third, one down.
        iLoopTypeIndex++;
      }
      else if ((m_iBetPerLine * m_iPaylinesBetCount) < (m_iNumberOfPaylines * GetMaxBetPerLine() * (1.0f/3.0f)))
      {
        iLoopTypeIndex--;
      }
      
      // Clamp iLoopTypeIndex
      if (iLoopTypeIndex <= 0)
      {
        // Clamped to 1 to 19.
        iLoopTypeIndex = 1;
      }
      else if (iLoopTypeIndex > 19)
      {
        iLoopTypeIndex = 19;
      }
      
      // Tier to countup length in ms: tiers 1 and 2 give 0 (pay at once), tier 8 gives 2800 and
      // tier 19 gives 48000.
      switch (iLoopTypeIndex)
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
    
      // Start time and start value for the countup curve: the free spin win in free spins, the
      // balance otherwise.
      m_fCreditCounterStartTime = PhantomUtil.PhantomGetTimeMS();
      if (IsDoingFreeSpins)
      {
        m_iCreditCounterStartValue = m_i64FreeSpinWinAmount;
      }
      else
      {
        m_iCreditCounterStartValue = m_iCredits;
      }
      // Win recorded as the countup amount.
      m_iCreditCounterWinValue = GetTotalWinAmount();
      
      m_fFreeSpinsMusicFadeInTimer = PhantomUtil.PhantomGetTimeMS();
      // Lets the free spins payout fade music back in once after the countup.
      m_bShouldDoFreeSpinMusicFadeIn = true;
    }
    
    // hhp
    public override void StopCreditCounterLoop()
    {
      // Stops the counter loop, payout music and coin spray, each if present.
      if (m_pSlotCounterLoop != null)
      {
        m_pSlotCounterLoop.Stop();
      }
      
    	if(payoutMusic != null)
    	{
    		payoutMusic.Stop();
    	}

      
      if (pCoinSpray != null)
      {
       pCoinSpray.QueueStopAnimation( PhantomUtil.PhantomGetTimeMS() );
      }
    }
    
    // hhp
    public override void Draw()
    {
      // Bonus screen draws only the bonus round.
      if (m_eRenderState == RenderStates.SHOWING_BONUS)
      {
        RenderBonusRound();
        return;
      }
      else if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
      {
        // Base screen layers from reel plate to game overlay, in order.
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
        // On the paytable screen only the highlighter is updated here.
        highlighter.Update();
      }

      // Paytable pages are drawn inside the help sub-region, then the previous region is put back.
      if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
      {
        // Saved to restore after drawing.
        PhantomRect oldDrawRegion = DrawUtils.GetUnscaledDrawRegionRect();
        if (useHelpScreenSubRegion)
        {
          DrawUtils.SetDrawRegion(helpScreenSubRegion);
        }
        
        RenderPaycharts();
        
        if (useHelpScreenSubRegion)
        {
          DrawUtils.SetDrawRegion(oldDrawRegion);
        }
      }
    }

    // hhp
    // only the reel stop sound is supplied here; all other sounds are left to the game
    public override PhantomSample GetSlotSoundFilename(SoundTypes eSoundType)
    {
      // Only REEL_STOP returns a sound; every other type gives null.
      switch(eSoundType)
      {
      case SoundTypes.INTRO:
        return null;
        
      case SoundTypes.LARGE_JACKPOT:
        return null;
        
      case SoundTypes.LEVER_PULL:
        return null;
      
      case SoundTypes.REEL_STOP:
        return pSample_ReelStop;
        
      case SoundTypes.SMALL_JACKPOT:
        return null;

      default:
        return null;
      }
    }
  }
}
