/*
 * Builds a six-reel slot game with two reel sets, a main set and a mirrored free-spin set, on top
 * of HydraReelSlotGame. The Init* overrides load textures, fonts and tilemaps from the game's
 * asset bundle, place sprites at entries of pList_RBBaseCoords, and build reel sets whose
 * landed-reel handlers stop each following reel in turn. Bonus tasks are picked by ID in InitBonus
 * and advanced each frame by UpdateBonus. Timed steps store their progress in m_eSubGameState and
 * wait on the action queue of an invisible sprite before moving on. Every frame,
 * UpdateControlSprite copies the animated scale of pControlSprite_ReelScaling into
 * rt_ControlSprite, which symbols, heat meters and HUD sprites then follow.
 */
using UnityEngine;
using System.Collections.Generic;
namespace RENNOTIA.Foundation.Slot.Hydra.OBDERELReelBoost
{
    public abstract partial class OBDERELReelBoostSlotGame : HydraReelSlotGame
    {
        // Reelboost specific bonus types
       
        public const int REELBOOST_FREE_SPINS = 0;
        /// <summary>
        /// Bonus IDs compared against GetCurrentBonusID() in InitBonus, UpdateBonus and
        /// RenderBonusRound. Only the heat-meter and six-of-a-kind IDs are queued by
        /// AddPrePayBonusRoundsToQueue here; the transition and retrigger IDs reach InitBonus
        /// through whatever queues them elsewhere in the class.
        /// </summary>
        public const int REELBOOST_TRANS_IN   = 95;
        public const int REELBOOST_TRANS_OUT   = 96;
        public const int REELBOOST_RETRIGGER   = 97;
        public const int REELBOOST_6OAK_BONUS  = 98;
        public const int REELBOOST_HEAT_METER  = 99;

       
        /// <summary>
        /// Resting value of m_eSubGameState; each transition update sets it back to this value just
        /// before it calls CheckPayoutStatus.
        /// </summary>
        public const int SUBSTATE_INITIAL = 200;

        /// <summary>
        /// The transition-in code moves through WAITINGFORINPUT, then END, then CHECKPAYOUTSTATUS,
        /// then back to SUBSTATE_INITIAL. Each step waits until pSprite_TransitionDummy reports its
        /// actions complete.
        /// </summary>
        public const int SUBSTATE_TRANSIN_SCALEDOWN = 201;
        public const int SUBSTATE_TRANSIN_WAITINGFORINPUT = 202;
        public const int SUBSTATE_TRANSIN_FLIPREELS = 203;
        public const int SUBSTATE_TRANSIN_END = 204;
        public const int SUBSTATE_TRANSIN_CHECKPAYOUTSTATUS = 205;
       
        /// <summary>
        /// The transition-out code sets FLIPREELS in InitTransOutBonus, then END in
        /// UpdateTransOutBonus, and finally SUBSTATE_INITIAL; each step is gated on
        /// pSprite_TransitionDummy as well.
        /// </summary>
        public const int SUBSTATE_TRANSOUT_SCALEDOWN = 206;
        public const int SUBSTATE_TRANSOUT_TALLY = 207;
        public const int SUBSTATE_TRANSOUT_FLIPREELS = 208;
        public const int SUBSTATE_TRANSOUT_END = 209;
       

    // Game-specific variables

        protected const int REEL_SET_MAIN = 0;
        /// <summary>
        /// Reel-set IDs used to index pListReelSets. InitReelSet appends each set in call order, so
        /// the IDs match list positions only if set 0 is initialised before set 1.
        /// </summary>
        protected const int REEL_SET_FREE = 1;

        protected const int REEL_SET_MAX = 2;

		/// <summary>
		/// Public sub-state for the transition tasks. Only UpdateTransInBonus and
		/// UpdateTransOutBonus read it, and each branch also requires pSprite_TransitionDummy to be
		/// idle, so one state value may span several frames.
		/// </summary>
		public	int									m_eSubGameState = SUBSTATE_INITIAL;

        // Texture Data

        protected PhantomTexture					pTexture_ReelFrame;
        protected PhantomTexture					pTexture_PanelMeter;
        protected PhantomTexture					pTexture_BetMeter;
        protected PhantomTexture					pTexture_CreditsMeter;
        protected PhantomTexture					pTexture_WinMeter;
        protected PhantomTexture					pTexture_BigWinBackground;
        protected PhantomTexture					pTexture_WhiteBox;
        protected PhantomTexture					pTexture_BWBorderWhiteRight;
        protected PhantomTexture					pTexture_FSAwarded;
        protected PhantomTexture					pTexture_FSReelPlate;
        protected PhantomTexture					pTexture_6OAKind;
        protected PhantomTexture					pTexture_6OAKinds;
        protected PhantomTexture					pTexture_SpinRemaining;
        protected PhantomTexture					pTexture_SpinsRemaining;

        /// <summary>
        /// Overlays shown by the six-of-a-kind bonus: indices 0 to 2 are used for exactly 2, 3 and
        /// 4 six-symbol lines, and index 3 for any other count above 1.
        /// </summary>
        protected PhantomTexture[]					pTexture_6OAKindCount = new PhantomTexture[4];

         // Tilemap Data

        protected PhantomTileMap					pTilemap_PayDetailsGfx;
        protected PhantomTileMap					pTilemap_HeatMeter;
        protected PhantomTileMap					pTilemap_HeatMeterSparkle;
        protected PhantomTileMap					pTilemap_FSButton;

        /// <summary>
        /// Drives the animated free-spins start button. Animation starts when the transition-in
        /// shows and stops when the player clicks.
        /// </summary>
        protected AnimatingTileMap					pAnimTilemap_FSButton;

        // Tilemaps in multiple sets
        protected PhantomTileMap[]					pTilemap_GlowFrames = new PhantomTileMap[6];

        /// <summary>
        /// One glow animation per reel. The main anticipation frames use them in reel order; the
        /// free-spin frames use them in reverse, 5 minus the reel index.
        /// </summary>
        protected AnimatingTileMap[]					pAnimTilemap_GlowFrames = new AnimatingTileMap[6];
        
        // Sprite Data

        protected PhantomSprite						pSprite_HeatMeterSparkle;
        /// <summary>
        /// Has no texture and is never drawn; its queued dummy actions pace the heat-meter reveal.
        /// UpdateBonus updates it every frame during that bonus and reveals the next line only once
        /// its actions are complete.
        /// </summary>
        protected PhantomSprite						pSprite_PaylineTimer;

        // Main Sprites Sprites
        protected PhantomSprite						pSprite_ReelFrame;
        protected PhantomSprite						pSprite_PanelMeter;
        protected PhantomSprite						pSprite_BetMeter;
        protected PhantomSprite						pSprite_CreditsMeter;
        protected PhantomSprite						pSprite_WinMeter;
        protected PhantomSprite						pSprite_PayDetailsGfx;
        protected PhantomSprite						pSprite_WhiteBox;

        
        /// <summary>
        /// Glow overlays for the main reels. They stay invisible until
        /// DoReelAnticipationOnMainReelSet fades one in for a single reel.
        /// </summary>
        protected PhantomSprite[]					pSprite_AnticipationFrames = new PhantomSprite[6];

        protected PhantomSprite[]					pSprite_FSAnticipationFrames = new PhantomSprite[6];

        protected PhantomSprite						pSprite_BigWinBackground;

        /// <summary>
        /// Six heat-meter segments that all share one tilemap, tile i each, and one mid position.
        /// Each is drawn clipped to its own rect in heatMeterRects or FSHeatMeterRects, so only the
        /// filled part of each colour band shows.
        /// </summary>
        protected PhantomSprite[]					pSprite_HeatMeters = new PhantomSprite[6];

        /// <summary>
        /// Timer sprite for the six-of-a-kind bonus. UpdateBonus ends that bonus once this sprite's
        /// queued dummy action has finished.
        /// </summary>
        protected PhantomSprite						pSprite_6OAKindTimer;
        protected PhantomSprite						pSprite_6OAKind;
        protected PhantomSprite						pSprite_6OAKinds;


        protected PhantomSprite[]					pSprite_6OAKindCount = new PhantomSprite[4];

        /// <summary>
        /// Three single-character text sprites that together show a right-aligned number of up to
        /// three characters. SetPayDetailsFont writes them.
        /// </summary>
        protected PhantomSprite[]					pSprite_PayDetailsFont = new PhantomSprite[3];

        protected PhantomSprite						pSprite_FSAwarded;
        protected PhantomSprite						pSprite_FSA_Text;

        protected PhantomSprite						pSprite_FSButton;

        protected PhantomSprite						pSprite_FSReelPlate;
        protected PhantomSprite						pSprite_TallyFrame;
        protected PhantomSprite						pSprite_CreditsWonTally;
        protected PhantomSprite						pSprite_CreditsWonText;

        protected PhantomSprite						pSprite_RetriggerFrame;
        protected PhantomSprite						pSprite_RetriggerText;

        protected PhantomSprite						pSprite_SpinRemaining;
        protected PhantomSprite						pSprite_SpinsRemaining;
        protected PhantomSprite						pSprite_SpinsRemainingFont;

        // Dummy Sprites
        protected PhantomSprite						pSprite_TransitionDummy;        

        /// <summary>
        /// Text sprite with empty text that is used only as an animation driver. Scale and XScale
        /// tweens are queued on it, and UpdateControlSprite copies its current scales into
        /// rt_ControlSprite and onto the frame and HUD sprites.
        /// </summary>
        protected PhantomSprite						pControlSprite_ReelScaling;
        

        // PhantomArrayList Rects Data

        protected PhantomArrayList<PhantomRect>		pList_RBBaseCoords;
        protected PhantomArrayList<PhantomRect>		pList_RBPaychartCoords;
        /// <summary>
        /// Ten zero rects allocated in InitPreAssetVariables and passed to the celebrations manager
        /// in InitCelebrations through InitReelBoostCelebrationCoords.
        /// </summary>
        protected PhantomArrayList<PhantomRect>		pList_RBCelebrationCoords;

        // Points Data

        protected PhantomPoint						pPoint_BigWinBackground;
        protected PhantomPoint						pPoint_MenuOrig;
        protected PhantomPoint						pPoint_PayDetailsGfxOrig;
        protected PhantomPoint						pPoint_FSPayDetailsGfxOrig;
        protected PhantomPoint						pPoint_TallyFrameOrig;
        protected PhantomPoint						pPoint_CreditsWonTallyOrig;
        protected PhantomPoint						pPoint_CreditsWonTextOrig;

        /// <summary>
        /// Per-reel centres for the anticipation glow in main play, taken from base coords 8 to 13.
        /// </summary>
        protected PhantomPoint[]					pPoint_AnticipationFramesNonFS = new PhantomPoint[6];

        /// <summary>
        /// Per-reel centres used during free spins, taken from base coords 39 to 44.
        /// DoReelAnticipationOnFreeReelSet moves the free-spin frames here.
        /// </summary>
        protected PhantomPoint[]					pPoint_AnticipationFramesFS = new PhantomPoint[6];

        /// <summary>
        /// Positions of the three pay-detail digits in main play, from coords 16 to 18. The
        /// free-spin set uses coords 47 to 49. UpdateControlSprite picks between them according to
        /// IsDoingFreeSpins.
        /// </summary>
        protected PhantomPoint[]					pPoint_TiltedOrig = new PhantomPoint[3];
        protected PhantomPoint[]					pPoint_FSTiltedOrig = new PhantomPoint[3];

        // Button Data

        protected HydraPhantomButton				pHydraButton_Menu;

        // Font Data

        protected PhantomFont						pFont_WhiteFontImpact22;
        protected PhantomFont						pFont_WhiteFontBlackStroke42;

        protected PhantomFont						pFont_BlueFontImpact20;
        protected PhantomFont						pFont_BlueFontImpact42;
        protected PhantomFont						pFont_BlueFontImpact42Scaled;

        protected PhantomFont						pFont_YellowFontBlackStroke14;
        protected PhantomFont						pFont_YellowFontImpact85;
        protected PhantomFont						pFont_YellowFontImpact90;
        protected PhantomFont						pFont_GoldFontImpact125;

        // Bonus Round Data

        protected int[]                             iTotalPaylinesOfAKind = new int[6];
        protected int[]                             iSavedPaylinesOfAKind = new int[6];
        	

        /// <summary>
        /// Clip rects for the six heat-meter segments. Each starts with zero height at the bottom
        /// edge of its meter rect and grows upward by heatMeterH per revealed line. The stored copy
        /// is a snapshot taken at transition-in and put back at transition-out. The FS array is the
        /// same idea measured against base coord 57.
        /// </summary>
        protected PhantomRect[]						heatMeterRects = new PhantomRect[6];
        protected PhantomRect[]						storedHeatMeterRects = new PhantomRect[6];
        protected PhantomRect[]						FSHeatMeterRects = new PhantomRect[6];

        /// <summary>
        /// Lines for the current heat-meter or six-of-a-kind task, filled in InitBonus from
        /// GetDummyPaylines. For the heat meter the list is reversed before it is stepped through.
        /// </summary>
        protected PhantomArrayList<WinningLineInfo>   currentWinningLinesFound;

        protected bool                              bFSRetriggered = false;
        
        /// <summary>
        /// Set once every line has been revealed and the closing sound and fade have been queued.
        /// The timer's next completion then ends the heat-meter task.
        /// </summary>
        protected bool                              bHasPaylineTimerStarted = false;
        protected bool                              bWildTransferActivated = false;
        
        /// <summary>
        /// Cursor into currentWinningLinesFound for the heat-meter reveal. It also sets the sparkle
        /// tile.
        /// </summary>
        protected int                               currentPaylineShown = 0;

        /// <summary>
        /// Number of free spins captured at transition-in. It is shown again in the pay details at
        /// transition-out and whenever AdvanceWinningLines reaches a SPECIFIC_SYMBOLS line.
        /// </summary>
        protected int                               iNumberOfFreeSpinsWonReminder = 0;
        /// <summary>
        /// Delay queued on the payline timer between two heat-meter lines when the next line has no
        /// more symbols than the current one. When the next line has more symbols, 250 is used
        /// instead, so the meter pauses as it changes colour band.
        /// </summary>
        protected float                             heatMeterTimePerLine = 26f;

		public bool									bFreeSpinsTriggered;

        /// <summary>
        /// True from the end of transition-in until the start of UpdateTransOutBonus. While set,
        /// heat meters are positioned at coord 57 and the menu button's x is mirrored.
        /// </summary>
        protected bool                              bReelsReversedForFreeSpins = false;

        /// <summary>
        /// Full-height meter rects for main play and free spins. UpdateBonus divides
        /// heatMeterRect.h by the payline count to get the per-line step.
        /// </summary>
        protected PhantomRect						heatMeterRect;
        protected PhantomRect						FSHeatMeterRect;

        /// <summary>
        /// heatMeterY is the current top edge of the filled meter. It starts at the bottom edge and
        /// falls by heatMeterH per revealed line. For example, with a bottom edge at 0.9 and a step
        /// of 0.01, the top sits at 0.85 after five lines.
        /// </summary>
        protected float                             heatMeterY;
        protected float                             heatMeterH;

        /// <summary>
        /// Static switches shared by every instance of the game. Dispose sets them all back to
        /// true, so a change made for one session does not carry into the next.
        /// </summary>
        public static bool							CONFIG_bUseStandardHeatMeterBonus		= true;
        public static bool							CONFIG_bUseChangeDenomButton			= true;
        public static bool							CONFIG_bDisplayPanelMeter				= true;
        public static bool							CONFIG_bDisplaySpinsRemaining			= true;

        public static bool							CONFIG_bDisplayMenuButton				= true;
        public static bool							CONFIG_bDisplayMessageFont				= true;

        protected PhantomArrayList<PhantomRect>     pList_ReelBoostBaseCoords;
        
        /// <summary>
        /// Created in InitAssetBundles. The texture, font, tilemap, sprite, button and celebration
        /// setup all read from it, so InitAssetBundles must run before them.
        /// </summary>
        protected	OBDERELReelBoostAssetMap			assetMap_RB;

        /// <summary>
        /// Shared with every reel set through SetRenderTransformForSymbols, so symbols scale with
        /// the values UpdateControlSprite copies in each frame. The heat-meter drawing also reads
        /// globalScale from it.
        /// </summary>
        private RenderTransform					rt_ControlSprite = new RenderTransform();

        /// <summary>
        /// Holds whichever delegate GetHandlerFunctionForReelSet chose last; an unknown set ID
        /// returns the previous value.
        /// </summary>
        public  HydraReelSet.DelegateHandleReelLandedEvent handler;

        protected OBDERELReelBoostSlotGame() {}

		// Init Functions

        public override void InitPreAssetVariables() 
        {
            // Base variables come first. The coordinate lists are then sized with zero rects so
            // that later index-based writes and reads stay in range.
            base.InitPreAssetVariables();
		    SetBasePaylineCycleRate( 250 );

            pList_RBCelebrationCoords = new PhantomArrayList<PhantomRect>();
            pList_RBBaseCoords = new PhantomArrayList<PhantomRect>();
		    pList_RBPaychartCoords = new PhantomArrayList<PhantomRect>();

            for(int i=0;i<10;i++) // Enough for BigWin Celebration array Info
            {
                pList_RBCelebrationCoords.Add( new PhantomRect(0, 0, 0, 0));
            }

            // InitCoords, InitPhantomSprites, GetClipRectForReelOnSet and the transition code read
            // indices 0 through 67, so these 68 entries are the minimum.
            for(int i=0;i<68;i++) // Enough for ReelBoost Base array Info
            {
                pList_RBBaseCoords.Add( new PhantomRect(0, 0, 0, 0));
            }
             for(int i=0;i<7;i++) // Enough for ReelBoost paychart array Info
            {
                pList_RBPaychartCoords.Add( new PhantomRect(0, 0, 0, 0));
            }
        }

        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
                
            // Keeps the player from changing the number of paylines. The heat meter and pay
            // details assume m_iNumberOfPaylines stays fixed.
            bAllowLineChanging = false;
        }

        public override void InitAssetBundles( Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight )
        {
            base.InitAssetBundles( pLoadedBundles, stageWidth, stageHeight );

            // Takes the game bundle by its fixed key from the loaded set. A missing key makes the
            // dictionary indexer throw.
            assetMap_RB = new OBDERELReelBoostAssetMap(pLoadedBundles["OBDERELReelBoostSlotGame.unity3d"], stageWidth, stageHeight);
        }

        protected override void InitCoords()
        {
            // Base coordinates are set first, then each anchor point here is the centre of a
            // base-coord rect, so every later SetMidPosition depends on pList_RBBaseCoords already
            // holding final values.
            base.InitCoords();

            pPoint_MenuOrig			= pList_RBBaseCoords[27].Center();

            pPoint_TallyFrameOrig		= pList_RBBaseCoords[60].Center();
            pPoint_CreditsWonTallyOrig	= pList_RBBaseCoords[61].Center();
            pPoint_CreditsWonTextOrig	= pList_RBBaseCoords[62].Center();

            pPoint_TiltedOrig[0]			= pList_RBBaseCoords[16].Center();
            pPoint_TiltedOrig[1]			= pList_RBBaseCoords[17].Center();
            pPoint_TiltedOrig[2]			= pList_RBBaseCoords[18].Center();

            pPoint_FSTiltedOrig[0]		= pList_RBBaseCoords[47].Center();
            pPoint_FSTiltedOrig[1]		= pList_RBBaseCoords[48].Center();
            pPoint_FSTiltedOrig[2]		= pList_RBBaseCoords[49].Center();

            pPoint_PayDetailsGfxOrig		= pList_RBBaseCoords[14].Center();
            pPoint_FSPayDetailsGfxOrig	= pList_RBBaseCoords[45].Center();

            // A fixed point on what appears to be a 0-to-1 normalised layout, shared by the
            // big-win background and the white flash box.
            pPoint_BigWinBackground		= new PhantomPoint(0.5f, 0.4236111f);

            pPoint_AnticipationFramesNonFS[0] = pList_RBBaseCoords[8].Center();
		    pPoint_AnticipationFramesNonFS[1] = pList_RBBaseCoords[9].Center();
		    pPoint_AnticipationFramesNonFS[2] = pList_RBBaseCoords[10].Center();
		    pPoint_AnticipationFramesNonFS[3] = pList_RBBaseCoords[11].Center();
		    pPoint_AnticipationFramesNonFS[4] = pList_RBBaseCoords[12].Center();
		    pPoint_AnticipationFramesNonFS[5] = pList_RBBaseCoords[13].Center();

            pPoint_AnticipationFramesFS[0] = pList_RBBaseCoords[39].Center();
		    pPoint_AnticipationFramesFS[1] = pList_RBBaseCoords[40].Center();
		    pPoint_AnticipationFramesFS[2] = pList_RBBaseCoords[41].Center();
		    pPoint_AnticipationFramesFS[3] = pList_RBBaseCoords[42].Center();
		    pPoint_AnticipationFramesFS[4] = pList_RBBaseCoords[43].Center();
		    pPoint_AnticipationFramesFS[5] = pList_RBBaseCoords[44].Center();

            // All six segment rects start identical: the left edge and width of the full meter,
            // the y of its bottom edge (y + h), and zero height. For example, a meter rect of (x,
            // 0.2, w, 0.5) gives (x, 0.7, w, 0) for every segment.
            for(int i=0;i<6;i++)
            {
                heatMeterRects[i] = new PhantomRect( pList_RBBaseCoords[28].x,
                                                        pList_RBBaseCoords[28].y + pList_RBBaseCoords[28].h,
                                                        pList_RBBaseCoords[28].w,
                                                        0);

                FSHeatMeterRects[i] = new PhantomRect( pList_RBBaseCoords[57].x,
                                                            pList_RBBaseCoords[57].y + pList_RBBaseCoords[57].h,
                                                            pList_RBBaseCoords[57].w,
                                                            0);

            }
            
            // Full meter rects kept for UpdateBonus's step size. Only heatMeterRect.h is read for
            // that step.
            heatMeterRect = pList_RBBaseCoords[28];
            FSHeatMeterRect = pList_RBBaseCoords[57];

            // The fill starts at the bottom edge. ResetSpinBasedVariables and the skip path in
            // UpdateBonus restore the same value.
            heatMeterY = heatMeterRects[0].y;
        }

        public override void InitPhantomTexts()
        {
            // Adds nothing to the base set-up.
            base.InitPhantomTexts();
        }

        public override void InitPhantomTextures()
        {
            base.InitPhantomTextures();

            // Textures named here are fetched by JSON key from the asset map. The big-win
            // background and free-spins-awarded textures are read from asset-map fields instead.
            pTexture_PanelMeter              = assetMap_RB.GetPhantomTextureFromJSON("PanelMeter");
            pTexture_BetMeter                = assetMap_RB.GetPhantomTextureFromJSON("BetMeter");
            pTexture_CreditsMeter            = assetMap_RB.GetPhantomTextureFromJSON("CreditsMeter");
            pTexture_WinMeter                = assetMap_RB.GetPhantomTextureFromJSON("WinMeter");
            pTexture_ReelFrame               = assetMap_RB.GetPhantomTextureFromJSON("BaseReelFrame");
            pTexture_WhiteBox                = assetMap_RB.GetPhantomTextureFromJSON("WhiteSquare");
            pTexture_BWBorderWhiteRight      = assetMap_RB.GetPhantomTextureFromJSON("BWBorderWhiteRight");

            pTexture_BigWinBackground		 = assetMap_RB.pTexture_BigWinBackground;

            pTexture_FSAwarded			     = assetMap_RB.pTexture_FSAwarded;
            
            // The order matters: InitBonus maps 2, 3 and 4 six-symbol lines to indices 0, 1 and 2,
            // and larger counts to index 3.
            pTexture_6OAKindCount[0]         = assetMap_RB.GetPhantomTextureFromJSON("2_Overlay");
            pTexture_6OAKindCount[1]         = assetMap_RB.GetPhantomTextureFromJSON("3_Overlay");
            pTexture_6OAKindCount[2]         = assetMap_RB.GetPhantomTextureFromJSON("4_Overlay");
            pTexture_6OAKindCount[3]         = assetMap_RB.GetPhantomTextureFromJSON("Multiple_Overlay");

            pTexture_6OAKind                 = assetMap_RB.GetPhantomTextureFromJSON("6OfAKind_Overlay");
            pTexture_6OAKinds                = assetMap_RB.GetPhantomTextureFromJSON("6OfAKinds_Overlay");

            pTexture_SpinRemaining            = assetMap_RB.GetPhantomTextureFromJSON("SpinRemaining");
            pTexture_SpinsRemaining           = assetMap_RB.GetPhantomTextureFromJSON("SpinsRemaining");
        }

        public override void InitPhantomFonts()
        {
            base.InitPhantomFonts();

            // Copies font references out of the asset map. Sprites built later in
            // InitPhantomSprites take these fields, so this must run first.
            pFont_WhiteFontImpact22			= assetMap_RB.pFont_WhiteFontImpact22;
            pFont_WhiteFontBlackStroke42	= assetMap_RB.pFont_WhiteFontBlackStroke42;
            pFont_BlueFontImpact20			= assetMap_RB.pFont_BlueFontImpact20;
            pFont_BlueFontImpact42			= assetMap_RB.pFont_BlueFontImpact42;
            pFont_BlueFontImpact42Scaled	= assetMap_RB.pFont_BlueFontImpact42Scaled;
            pFont_YellowFontBlackStroke14	= assetMap_RB.pFont_YellowFontBlackStroke14;		
            pFont_YellowFontImpact85		= assetMap_RB.pFont_YellowFontImpact85;
            pFont_YellowFontImpact90		= assetMap_RB.pFont_YellowFontImpact90;
            pFont_GoldFontImpact125			= assetMap_RB.pFont_GoldFontImpact125;
        }

        public override void InitPhantomTileMaps()
        {
            base.InitPhantomTileMaps();
            // Tilemaps must be assigned before InitAnimatingTileMaps, which wraps
            // pTilemap_FSButton and the six glow tilemaps.
            pTilemap_PayDetailsGfx			= assetMap_RB.pTilemap_PayDetailsGfx;
            pTilemap_HeatMeter				= assetMap_RB.pTilemap_HeatMeter;
            pTilemap_HeatMeterSparkle		= assetMap_RB.pTilemap_HeatMeterSparkle;
            pTilemap_FSButton				= assetMap_RB.pTilemap_FSButton;

            pTilemap_GlowFrames[0]			= assetMap_RB.pTilemap_GlowFrames_01;
            pTilemap_GlowFrames[1]			= assetMap_RB.pTilemap_GlowFrames_02;
            pTilemap_GlowFrames[2]			= assetMap_RB.pTilemap_GlowFrames_03;
            pTilemap_GlowFrames[3]			= assetMap_RB.pTilemap_GlowFrames_04;
            pTilemap_GlowFrames[4]			= assetMap_RB.pTilemap_GlowFrames_05;
            pTilemap_GlowFrames[5]			= assetMap_RB.pTilemap_GlowFrames_06;
        }

        public override void InitAnimatingTileMaps()
        {
            base.InitAnimatingTileMaps();

            pAnimTilemap_FSButton = new AnimatingTileMap(pTilemap_FSButton, 0, 1, 2f);

            for(int i=0;i<6;i++)
            {
                // Each reel's glow animation wraps its own tilemap. The same arguments are used
                // for all six reels, so they animate alike.
                pAnimTilemap_GlowFrames[i] = new AnimatingTileMap(pTilemap_GlowFrames[i],pTilemap_GlowFrames[i], 0, 0, 20, 16f);
            }

        }

        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            // Both sprites start without a texture because they only carry queued timing actions.
            pSprite_TransitionDummy = new PhantomSprite();
            pSprite_PaylineTimer = new PhantomSprite();

            pSprite_ReelFrame  = new PhantomSprite(pTexture_ReelFrame);
            pSprite_ReelFrame.SetMidPosition(pList_RBBaseCoords[0].Center());

            pSprite_PanelMeter  = new PhantomSprite(pTexture_PanelMeter);
            pSprite_PanelMeter.SetMidPosition(pList_RBBaseCoords[19].Center());

            pSprite_BetMeter = new PhantomSprite(pTexture_BetMeter);
            pSprite_BetMeter.SetMidPosition(pList_RBBaseCoords[22].Center());

            pSprite_CreditsMeter = new PhantomSprite(pTexture_CreditsMeter);
            pSprite_CreditsMeter.SetMidPosition(pList_RBBaseCoords[21].Center());

            pSprite_WinMeter = new PhantomSprite(pTexture_WinMeter);
            pSprite_WinMeter.SetMidPosition(pList_RBBaseCoords[20].Center());

            for(int i=0;i<6;i++)
            {
                // The main glow frames start invisible on tile 0 at the main anticipation points.
                pSprite_AnticipationFrames[i] = new PhantomSprite(pAnimTilemap_GlowFrames[i]);
                pSprite_AnticipationFrames[i].SetFadeLevel(0);
                pSprite_AnticipationFrames[i].SetMidPosition(pPoint_AnticipationFramesNonFS[i]);
                pSprite_AnticipationFrames[i].SetCurrentTile(0);

                // The free-spin frames take the glow tilemap in reverse reel order. They also
                // start at the main points; DoReelAnticipationOnFreeReelSet moves them to the
                // free-spin points before use.
                pSprite_FSAnticipationFrames[i] = new PhantomSprite(pAnimTilemap_GlowFrames[5-i]);
                pSprite_FSAnticipationFrames[i].SetFadeLevel(0);
                pSprite_FSAnticipationFrames[i].SetMidPosition(pPoint_AnticipationFramesNonFS[i]);
                pSprite_FSAnticipationFrames[i].SetCurrentTile(0);

                // Every segment shares coord 28's centre and uses tile i. They start fully visible
                // and flipped horizontally. The flip is turned off for free spins and back on at
                // transition-out.
                pSprite_HeatMeters[i] = new PhantomSprite(pTilemap_HeatMeter);
                pSprite_HeatMeters[i].SetCurrentTile(i);
                pSprite_HeatMeters[i].SetMidPosition(pList_RBBaseCoords[28].Center());
                pSprite_HeatMeters[i].SetFadeLevel(1);
                pSprite_HeatMeters[i].SetHorizontalFlip(true);
            }

            pSprite_HeatMeterSparkle = new PhantomSprite(pTilemap_HeatMeterSparkle);
            pSprite_HeatMeterSparkle.SetFadeLevel(0);

            pSprite_PayDetailsGfx = new PhantomSprite(pTilemap_PayDetailsGfx);
            pSprite_PayDetailsGfx.SetMidPosition(pPoint_PayDetailsGfxOrig);
            pSprite_PayDetailsGfx.SetFadeLevel(1);
            
            // The three digits are spaced at the main tilted positions and drawn at 1.5 scale.
            // UpdateControlSprite keeps that 1.5 factor by multiplying the control sprite's x and
            // y scales.
            for(int i=0;i<3;i++)
            {
                pSprite_PayDetailsFont[i] = new PhantomSprite("", pFont_WhiteFontImpact22);
                pSprite_PayDetailsFont[i].SetMidPosition(pPoint_TiltedOrig[i]);
                pSprite_PayDetailsFont[i].SetScale(1.5f);
            }
            // Shows the payline count in this colour by default. ResetSpinBasedVariables and the
            // transition-in click use the same colour to restore the default.
            SetPayDetailsFont(m_iNumberOfPaylines.ToString(), new PhantomColor(0.9764706f, 0.8784314f, 0.30980393f, 1f));

            pSprite_BigWinBackground = new PhantomSprite(pTexture_BigWinBackground);
            pSprite_BigWinBackground.SetMidPosition(pPoint_BigWinBackground);
            pSprite_BigWinBackground.SetFadeLevel(0);
            pSprite_BigWinBackground.SetYScale(1.1f);

            // Placed at the reel-frame centre, coord 0. InterpolatePointsGlobally scales other
            // points about this mid position in UpdateControlSprite.
            pControlSprite_ReelScaling = new PhantomSprite("", pFont_WhiteFontImpact22);
            pControlSprite_ReelScaling.SetMidPosition(pList_RBBaseCoords[0].Center());

            pSprite_6OAKindTimer         = new PhantomSprite(); 
            pSprite_6OAKind              = new PhantomSprite(pTexture_6OAKind);
            pSprite_6OAKind.SetMidPosition(pList_RBBaseCoords[29].Center());
            pSprite_6OAKind.SetFadeLevel(0);
            
            pSprite_6OAKinds              = new PhantomSprite(pTexture_6OAKinds);
            pSprite_6OAKinds.SetMidPosition(pList_RBBaseCoords[29].Center());
            pSprite_6OAKinds.SetFadeLevel(0);

            for(int i=0;i<4;i++)
            {
                pSprite_6OAKindCount[i] = new PhantomSprite(pTexture_6OAKindCount[i]);
                pSprite_6OAKindCount[i].SetMidPosition(pList_RBBaseCoords[30].Center());
                pSprite_6OAKindCount[i].SetFadeLevel(0);
            }

            // Flash box centred with the big-win background and stretched 16 by 9.7 so it covers
            // the view. It starts transparent; transitions fade it up and down to hide changes.
            pSprite_WhiteBox = new PhantomSprite(pTexture_WhiteBox);
            pSprite_WhiteBox.SetFadeLevel(0);
            pSprite_WhiteBox.SetMidPosition(pPoint_BigWinBackground);
            pSprite_WhiteBox.SetXScale(16);
            pSprite_WhiteBox.SetYScale(9.7f);
            // Moves the "Multiple" overlay to coord 31. This overrides the coord-30 position given
            // to all four count overlays in the loop above.
            pSprite_6OAKindCount[3].SetMidPosition( pList_RBBaseCoords[31].Center() );

            pSprite_FSAwarded = new PhantomSprite(pTexture_FSAwarded);
            pSprite_FSAwarded.SetFadeLevel(0);
            pSprite_FSAwarded.SetMidPosition(pList_RBBaseCoords[58].Center());
            pSprite_FSA_Text = new PhantomSprite("", pFont_GoldFontImpact125);
            pSprite_FSA_Text.SetFadeLevel(0);
            pSprite_FSA_Text.SetMidPosition(pList_RBBaseCoords[59].Center());
            // Free-spin count text in the awarded panel, drawn at 0.7 scale. InitTransInBonus sets
            // its text.
            pSprite_FSA_Text.SetScale(0.7f);
            
            pSprite_FSButton = new PhantomSprite(pAnimTilemap_FSButton);
            pSprite_FSButton.SetFadeLevel(0);
            pSprite_FSButton.SetMidPosition(pList_RBBaseCoords[63].Center());

            pSprite_FSReelPlate = new PhantomSprite(pTexture_FSReelPlate);
            pSprite_FSReelPlate.SetFadeLevel(0);
            pSprite_FSReelPlate.SetYScale(1.05f);
            pSprite_FSReelPlate.SetMidPosition(0.5f, 0.43055555f);

            pSprite_TallyFrame = new PhantomSprite(assetMap_RB.pTexture_TallyFrame);
            pSprite_TallyFrame.SetMidPosition(pPoint_TallyFrameOrig);
            pSprite_TallyFrame.SetFadeLevel(0);

            pSprite_CreditsWonTally = new PhantomSprite(assetMap_RB.pTexture_CreditsWonTally);
            pSprite_CreditsWonTally.SetMidPosition(pPoint_CreditsWonTallyOrig);
            pSprite_CreditsWonTally.SetFadeLevel(0);

            pSprite_CreditsWonText = new PhantomSprite("", pFont_YellowFontImpact90);
            pSprite_CreditsWonText.SetMidPosition(pPoint_CreditsWonTextOrig);
            pSprite_CreditsWonText.SetFadeLevel(0);
            // Limits the credits-won text to this width so long amounts fit the tally frame.
            pSprite_CreditsWonText.SetDrawWithinWidth(0.1984375f);

            pSprite_RetriggerFrame = new PhantomSprite(assetMap_RB.pTexture_MoreSpinsAwarded);
            pSprite_RetriggerFrame.SetMidPosition(pList_RBBaseCoords[66].Center());
            pSprite_RetriggerFrame.SetFadeLevel(0);

            pSprite_RetriggerText = new PhantomSprite("", pFont_GoldFontImpact125);
            pSprite_RetriggerText.SetMidPosition(pList_RBBaseCoords[67].Center());
            pSprite_RetriggerText.SetFadeLevel(0);
            
            pSprite_SpinRemaining = new PhantomSprite(pTexture_SpinRemaining);
            pSprite_SpinRemaining.SetMidPosition(pList_RBBaseCoords[64].Center());
            pSprite_SpinRemaining.SetFadeLevel(0);
            
            pSprite_SpinsRemaining = new PhantomSprite(pTexture_SpinsRemaining);
            pSprite_SpinsRemaining.SetMidPosition(pList_RBBaseCoords[64].Center());
            pSprite_SpinsRemaining.SetFadeLevel(0);

            pSprite_SpinsRemainingFont = new PhantomSprite("", pFont_WhiteFontBlackStroke42);
            pSprite_SpinsRemainingFont.SetMidPosition(pList_RBBaseCoords[65].Center());
            pSprite_SpinsRemainingFont.SetFadeLevel(0);
        }

        public override void InitButtons()
        {
            base.InitButtons();

            // The menu button uses coord 27 for both its hit rect and centre, with the same
            // texture for all four states. Clicks go to HandleInputEvent under the control name
            // "MenuButton".
            PhantomRect rect = pList_RBBaseCoords[27];
            pHydraButton_Menu        = new HydraPhantomButton(rect, pPoint_MenuOrig,
                                    assetMap_RB.GetPhantomTextureFromJSON("MenuButton_02"),
                                    assetMap_RB.GetPhantomTextureFromJSON("MenuButton_02"),
                                    assetMap_RB.GetPhantomTextureFromJSON("MenuButton_02"),
                                    assetMap_RB.GetPhantomTextureFromJSON("MenuButton_02"));
            pHydraButton_Menu.buttonEventHandler = HandleInputEvent;
            pHydraButton_Menu.SetControlName("MenuButton");
            pHydraButton_Menu.SetEnabled(ENABLED && CONFIG_bDisplayMenuButton);
            pHydraButton_Menu.SetVisible(ENABLED && CONFIG_bDisplayMenuButton);
        }

        /// <summary>
        /// Returns 250 during free spins and 1500 otherwise. It also writes the same value as the
        /// base cycle rate on every call, so the rate follows the current mode.
        /// </summary>
        public override float GetPaylineCycleInterval()
        {
            if(IsDoingFreeSpins)
            {
                SetBasePaylineCycleRate(250);
                return 250;
            }
            else
            {
                SetBasePaylineCycleRate(1500);
                return 1500;
            }
        }

        /// <summary>
        /// Opens the paychart and plays the help sample from the menu button, except while the
        /// celebrations manager reports a big win in progress.
        /// </summary>
        protected void HandleInputEvent(ButtonEvent e)
        {
            if(e.controlName == "MenuButton")
            {
                if(!((OBDERELReelBoostSlotCelebrations)pSlotCelebrationManager).IsDoingBigWin())
                {
                    FireAction(SlotActions.SHOW_PAYCHART);
                    assetMap_HydraBase.pSample_help.Play();
                }
            }
        }

        protected override void InitBaseGameCoords()
        {
            // Replaces base entries 0 and 1 after the base values are set, so these rects win.
            base.InitBaseGameCoords();

            // Selected Winning Line Coords (Dashboard Message)	    
            pList_HydraBaseCoords[0]= new PhantomRect(0.125f, 0.016666668f, 0.75f, 0.8333333f);

            // Bet Counter (Dashboard Message)
            pList_HydraBaseCoords[1]= new PhantomRect(0.1953125f, 0.21944444f, 0.12578125f, 0.016666668f);
        }

        protected override void InitPaychartCoords()
        {
            base.InitPaychartCoords();

            // Three navigation buttons in one row at the same y and size, spaced along x for
            // previous, return and next.
            pList_HydraPaychartCoords[0] = new PhantomRect(0.37421876f, 0.73055553f, 0.07578125f, 0.10694444f);
            pList_HydraPaychartCoords[1] = new PhantomRect(0.46171874f, 0.73055553f, 0.07578125f, 0.10694444f);
            pList_HydraPaychartCoords[2] = new PhantomRect(0.55f, 0.73055553f, 0.07578125f, 0.10694444f);
        }

        public override void InitPaycharts()
        {
            // Builds a fresh paychart sized to the reel-plate draw rect and adds a button texture
            // behind each navigation slot. ActivateNavigationButton then binds slots 0, 1 and 2 to
            // previous, return-to-game and next.
            m_pPaychartObject = new HydraPaychart();
            m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());
            m_pPaychartObject.AddElementTexture(assetMap_RB.GetPhantomTextureFromJSON("Button"), pList_HydraPaychartCoords[0], 0, true, 1);
            m_pPaychartObject.AddElementTexture(assetMap_RB.GetPhantomTextureFromJSON("Button"), pList_HydraPaychartCoords[1], 0, true, 1);
            m_pPaychartObject.AddElementTexture(assetMap_RB.GetPhantomTextureFromJSON("Button"), pList_HydraPaychartCoords[2], 0, true, 1);

            m_pPaychartObject.ActivateNavigationButton(0, assetMap_RB.pTexture_PaychartNavigationButtons_Previous, pList_HydraPaychartCoords[0], pList_HydraPaychartCoords[0].Center(), assetMap_HydraBase.pSample_helpPrevious);
            m_pPaychartObject.ActivateNavigationButton(1, assetMap_RB.pTexture_PaychartNavigationButtons_ReturnToGame, pList_HydraPaychartCoords[1], pList_HydraPaychartCoords[1].Center(), assetMap_HydraBase.pSample_helpReturnToGame);
            m_pPaychartObject.ActivateNavigationButton(2, assetMap_RB.pTexture_PaychartNavigationButtons_Next, pList_HydraPaychartCoords[2], pList_HydraPaychartCoords[2].Center(), assetMap_HydraBase.pSample_helpNext);


            m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_help);
        }

        protected override void InitCelebrationCoords()
        {
            base.InitCelebrationCoords();

            // Entry 4 is the area every big-win title texture uses in InitCelebrations.
            pList_HydraCelebrationCoords[0] = new PhantomRect(0.29375f, 0.6958333f, 0.1578125f, 0.08888889f);
            pList_HydraCelebrationCoords[1] = new PhantomRect(0.41875f, 0.6597222f, 0.1578125f, 0.08888889f);
            pList_HydraCelebrationCoords[2] = new PhantomRect(0.215625f, 0.009722223f, 0.3140625f, 0.08888889f);

            pList_HydraCelebrationCoords[4] = new PhantomRect(0.25546876f, -0.016666668f, 0.496875f, 0.21111111f);
        }

        public override void InitCelebrations()
        {
            base.InitCelebrations();
            
            // Every later cast of pSlotCelebrationManager to OBDERELReelBoostSlotCelebrations in
            // this class relies on this assignment, so InitCelebrations must run before rendering,
            // bonuses or input handling.
            pSlotCelebrationManager = new OBDERELReelBoostSlotCelebrations(ShowAsCash);

            ((OBDERELReelBoostSlotCelebrations)pSlotCelebrationManager).InitReelBoostCelebrationCoords(pList_RBCelebrationCoords);
            ((OBDERELReelBoostSlotCelebrations)pSlotCelebrationManager).AddTallyMeter(assetMap_RB.pTilemap_BigWinMeter, pFont_YellowFontImpact90);
            ((OBDERELReelBoostSlotCelebrations)pSlotCelebrationManager).AddBigWinBorders(assetMap_RB.GetPhantomTextureFromJSON("BigWinBorderRight"), assetMap_RB.GetPhantomTextureFromJSON("BWBorderColorRight"));
            ((OBDERELReelBoostSlotCelebrations)pSlotCelebrationManager).AddMainTexture(assetMap_RB.GetPhantomTextureFromJSON("BigWin"), HydraSlotCelebrationsEnums.CELEBRATION_BIG_WIN, pList_HydraCelebrationCoords[4]);
            ((OBDERELReelBoostSlotCelebrations)pSlotCelebrationManager).AddMainTexture(assetMap_RB.GetPhantomTextureFromJSON("SuperBigWin"), HydraSlotCelebrationsEnums.CELEBRATION_SUPER_WIN, pList_HydraCelebrationCoords[4]);
            ((OBDERELReelBoostSlotCelebrations)pSlotCelebrationManager).AddMainTexture(assetMap_RB.GetPhantomTextureFromJSON("MegaBigWin"), HydraSlotCelebrationsEnums.CELEBRATION_MEGA_WIN, pList_HydraCelebrationCoords[4]);
            // Stars, coins and gems particle systems are bound to the big, super and mega win
            // levels.
            pSlotCelebrationManager.AddMainParticleSystem(assetMap_RB.pParticleStars, HydraSlotCelebrationsEnums.CELEBRATION_BIG_WIN);
            pSlotCelebrationManager.AddMainParticleSystem(assetMap_RB.pParticleCoins, HydraSlotCelebrationsEnums.CELEBRATION_SUPER_WIN);
            pSlotCelebrationManager.AddMainParticleSystem(assetMap_RB.pParticleGems, HydraSlotCelebrationsEnums.CELEBRATION_MEGA_WIN);

            ((OBDERELReelBoostSlotCelebrations)pSlotCelebrationManager).SetBigWinBackgroundSprite(pSprite_BigWinBackground);
            ((OBDERELReelBoostSlotCelebrations)pSlotCelebrationManager).SetWhiteBoxForFlash(pSprite_WhiteBox);
            ((OBDERELReelBoostSlotCelebrations)pSlotCelebrationManager).SetBigWinBorderTexture(pTexture_BWBorderWhiteRight);
            ((OBDERELReelBoostSlotCelebrations)pSlotCelebrationManager).SetControlSpriteForScaling(pControlSprite_ReelScaling);
            ((OBDERELReelBoostSlotCelebrations)pSlotCelebrationManager).SetBigWinSounds(assetMap_RB.pSample_REVISEDBigWinwFX, assetMap_RB.pSample_REVISEDSuperWinwFX, assetMap_RB.pSample_REVISEDMegaWinwFX);
            ((OBDERELReelBoostSlotCelebrations)pSlotCelebrationManager).SetBangups(assetMap_RB.pSample_BangUps);
            ((OBDERELReelBoostSlotCelebrations)pSlotCelebrationManager).SetStingers(assetMap_RB.pSample_Stingers);
        }

        protected override void InitReelSet(int reelSetID,
                                            long betPerLine,
                                            HydraSymbol[] symbols,
                                            int[][] paylines,
                                            PhantomColor[] paylineColors,
                                            int[][] reelProbs)
        {
            // The base runs first; this method then builds a new OBDERELReelBoostReelSet and
            // appends it, so the set's index in pListReelSets equals the number of sets added
            // before it.
            base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
            
            HydraReelSet hrs = new OBDERELReelBoostReelSet();
            // Binds this set's landed-reel handler and the payout-multiplier callback by reel-set
            // ID.
            hrs.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForReelSet(reelSetID));
            hrs.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            hrs.SetReelSetID(reelSetID);
            
            hrs.AttachPaylineShapes(paylines);
            hrs.AttachPaylineColors(paylineColors);
            if(CONFIG_bDisplayMessageFont)
            {
                hrs.SetMessageFont(assetMap_RB.pFont_YellowFontBlackStroke14);
            }
            hrs.SetBetPerLine(betPerLine);
            hrs.SetPaylinesBetCount(m_iPaylinesBetCount);

            // Set 0 takes its dashboard rect from coord 1 and builds six reels whose fourth
            // argument runs 2 to 7. Any other ID uses coord 32 and a fourth argument running 7
            // down to 2, so the free set's reels take those values in reverse order. Every reel
            // shares one minimum-scale point.
            if(reelSetID == 0)
            {
                hrs.SetDashboardMessageRect(pList_RBBaseCoords[1]);

                for(int i=0; i<6; i++)
                {
                    HydraSlotReel hr = new HydraSlotReel(i, symbols, reelProbs[i], (i+2), GetClipRectForReelOnSet(reelSetID,i),true);
                    hr.SetMinimumScalePosition(new PhantomPoint(0.5f, 0.43263888f));
                    hrs.Add(hr);
                }
            }
            else
            {
                hrs.SetDashboardMessageRect(pList_RBBaseCoords[32]);

                for(int i=0; i<6; i++)
                {
                    HydraSlotReel hr = new HydraSlotReel(i, symbols, reelProbs[i], (7-i), GetClipRectForReelOnSet(reelSetID,i),true);
                    hr.SetMinimumScalePosition(new PhantomPoint(0.5f, 0.43263888f));
                    hrs.Add(hr);
                }
            }

            // Symbols read their scale from rt_ControlSprite. The payline renderer is tied to the
            // same control sprite, so paylines shrink with the reels during transitions.
            hrs.SetRenderTransformForSymbols(rt_ControlSprite);

            HydraPaylineRenderer hpr = new HydraPaylineRenderer(assetMap_HydraBase.paylineDrawable, (PhantomTexture)null, pControlSprite_ReelScaling);
            hpr.SetPaylineThickness(12);
            hrs.AttachPaylineRenderer(hpr);
			
			// The free-spin set starts hidden, inactive and silent. UpdateTransInBonus swaps
			// activity and visibility between the sets, and the line-info broadcast is switched
			// separately at click time.
			if(reelSetID == REEL_SET_FREE) // Free Spins
			{
				hrs.SetIsActive(false);
				hrs.SetIsVisible(false);
				hrs.SetDoBroadcastLineInfo(false);
			}
			else
			{
				hrs.SetIsActive(true);
				hrs.SetIsVisible(true);
				hrs.SetDoBroadcastLineInfo(true);
			}		
			
            // Init runs before the set is added to the list, so the set is fully configured when
            // others see it.
            hrs.Init();
            pListReelSets.Add(hrs);
        }

        /// <summary>
        /// Picks the landed-reel handler by set ID and caches it in the public field. IDs other
        /// than main and free return whatever that field last held.
        /// </summary>
        public HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int reelSetID)
        {
            if(reelSetID == REEL_SET_MAIN)
            {
                handler = HandleReelLandedEventForMainSet;
            }
            else if(reelSetID == REEL_SET_FREE)
            {
                handler = HandleReelLandedEventForFreeSet;
            }
            return handler;
        }

        /// <summary>
        /// Maps reel 0 to 5 to base coords 2 to 7 for the main set, or 33 to 38 for any other set
        /// ID. A reel ID outside 0 to 5 falls through to an empty rect.
        /// </summary>
        public PhantomRect GetClipRectForReelOnSet(int reelSetID, int reelID)
        {
            if(reelSetID == REEL_SET_MAIN)
            {
                switch(reelID)
                {
                    case 0:
                          return pList_RBBaseCoords[2];
                    case 1:
                          return pList_RBBaseCoords[3];
                    case 2:
                          return pList_RBBaseCoords[4];
                    case 3:
                          return pList_RBBaseCoords[5];
                    case 4:
                          return pList_RBBaseCoords[6];
                    case 5:
                          return pList_RBBaseCoords[7];
                }
            }
            else 
            {
                switch(reelID)
                {
                    case 0:
                          return pList_RBBaseCoords[33];
                    case 1:
                          return pList_RBBaseCoords[34];
                    case 2:
                          return pList_RBBaseCoords[35];
                    case 3:
                          return pList_RBBaseCoords[36];
                    case 4:
                          return pList_RBBaseCoords[37];
                    case 5:
                          return pList_RBBaseCoords[38];
                }
            }

            return new PhantomRect(0, 0, 0, 0);
        }

        /// <summary>
        /// Called as each main reel lands. It plays the stop sound and, unless a skill stop is in
        /// progress, stops the next reel after 250. The delay drops to 0 when no payline can still
        /// win. For example, if reel 2 lands with no line still matching, reel 3 stops at once.
        /// When reel 5 lands, the anticipation sound is faded out.
        /// </summary>
        public virtual void HandleReelLandedEventForMainSet(int iSetID, int iReelId)
        {
            float reelToReelDelay = 250f;

            // update
            assetMap_HydraBase.pSample_reelstop.Play();

            // if I should start the next reel, then check to see if there
            // are any possible combinations left anyway before I start it
            if(!m_bDoingSkillStop && !AreAnyMorePaysPossible(iSetID, iReelId))
            {
                reelToReelDelay = 0;
            }

            if(!m_bDoingSkillStop)
            {
                // Reel 5 is the last of six, so only reels 0 to 4 pass the stop on.
                if(iReelId < 5)
				{
                    pListReelSets[iSetID].StopReel((iReelId+1),reelToReelDelay);
				}
            }

            // check for stopping animations
            if(m_bDoingAnticipation && iReelId == 5)
            {
                StopAnticipationSound();
            }
        }

        /// <summary>
        /// Free-set counterpart: it always chains the next reel after 250, with no skill-stop or
        /// remaining-pay check, and leaves the anticipation sound alone.
        /// </summary>
        public virtual void HandleReelLandedEventForFreeSet(int iSetID, int iReelID)
        {
            // update
            assetMap_HydraBase.pSample_reelstop.Play();

            if(iReelID < 5)
            {
                pListReelSets[iSetID].StopReel(iReelID+1, 250f);
            }
        }

        /// <summary>
        /// Sets the anticipation flag, which ResetSpinBasedVariables clears each spin. Outside free
        /// spins the glow frames are moved back to the main points first. Unless a skill stop is
        /// under way, it starts the anticipation sound and plays one reel's glow.
        /// </summary>
        public virtual void DoReelAnticipationOnMainReelSet(int reel)
        {
            m_bDoingAnticipation = true;

            // Move the sprite to the side that the reels are currently spinning.
            float fCurrTime = PhantomUtil.PhantomGetTimeMS();
                
            if(!IsDoingFreeSpins)
            {
                for(int i=0; i<6; i++)
                {
                    pSprite_AnticipationFrames[i].SetMidPosition(pPoint_AnticipationFramesNonFS[i]);
                }
            }

            if(!m_bDoingSkillStop)
            {
                PlayAnticipationSound();

                if(reel < 6)
                {
                    pSprite_AnticipationFrames[reel].SetFadeLevel(1.0f);
                    pSprite_AnticipationFrames[reel].QueueStartAnimation(fCurrTime);

                    // The glow plays for 1312 after queueing. The fade-out and the animation stop
                    // are then queued at the same moment.
                    fCurrTime += 1312f;
                    pSprite_AnticipationFrames[reel].QueueFade(fCurrTime, 1.0f, 0.0f, 1);	// Let it finish off for a bit
                    pSprite_AnticipationFrames[reel].QueueStopAnimation(fCurrTime);
                }
            }
        }	
        
        /// <summary>
        /// Passes 999 as the symbol limit, so no first symbol index up to 999 rules a line out. The
        /// check then reduces to whether any payline is still all one symbol, or wilds, across the
        /// reels already landed.
        /// </summary>
        public virtual bool AreAnyMorePaysPossible(int reelSet, int reel)
        {
            return HasPaysOfSymbolOrHigherStillGoing(reelSet, reel, 999);
        }

        /// <summary>
        /// Checks reels 0 to reel minus 1 of each payline. The first non-wild symbol fixes the
        /// index to match, and a line is rejected if that index is greater than symbol. Returns
        /// true at the first line that still matches or shows only wilds. For example, with reel 2
        /// and a line reading wild then index 4, the match index becomes 4, 999 is not less than 4,
        /// so it returns true. With reel 0 the first payline returns true; with no paylines it
        /// returns false.
        /// </summary>
        public virtual bool HasPaysOfSymbolOrHigherStillGoing(int reelSet, int reel, int symbol)
        {
	        // Reset at the top of each payline iteration; these initial values only cover the
	        // declaration.
	        bool bMatching			= true;
	        int iMatchingSymbolId	= -1;
	        int[] pShape;
	        HydraSymbol hSymbol;

	        // loop through all of the paylines in the machine
	        for(int i=0; i<GetNumberOfPaylines(); i++)
	        {
		        // assume this payline will match
		        bMatching = true;

		        // reset the matching symbol id
		        iMatchingSymbolId = -1;

		        // get the shape for this payline
		        pShape = pListReelSets[reelSet].GetPaylineShape(i);

		        // Only reels already landed are checked, so j stops before the reel being stopped.
		        for(int j=0; j<reel; j++)
		        {
			        // find out the actual hydrasymbol that will be used hear
			        hSymbol = pListReelSets[reelSet].GetHydraSymbolImage(j, pShape[j]);

			        // if the matching symbol id hasnt been set and we are not comparing against a wild
			        if(iMatchingSymbolId == -1 && !hSymbol.SymbolIsWild())
			        {
                        // Get Symbol Index of this symbol and set matchCheck
                        iMatchingSymbolId = hSymbol.GetIndex(); 
                        // check to see if the symbol that we are comparing against is matched
                        if(symbol < iMatchingSymbolId)
                        {
                            // The first real symbol ranks beyond the limit, so this line cannot
                            // produce a pay of the wanted kind.
                            bMatching = false;
                        }
	        }
			        else
			        {
				        // Once a line has failed it stays failed for its remaining reels. Wilds
				        // that come before the first real symbol also reach this branch and keep
				        // the line matching.
				        if(bMatching)
				        {
					        if(hSymbol.SymbolIsWild() || (iMatchingSymbolId == hSymbol.GetIndex()))
					        {
						        // they match
						        bMatching = true;		
					        }
					        else
					        {
						        bMatching = false;
					        }
				        }
			        }
		        }

                // If there was a match, then return TRUE, otherwise, keep looping 
                if(bMatching || iMatchingSymbolId == -1)
                {
                    // An all-wild prefix counts as still possible because no symbol has been fixed
                    // yet.
                    return true;
                }
	        }

            // If no match was found, then return FALSE
            return false;            
        }

        /// <summary>
        /// Free-set counterpart of DoReelAnticipationOnMainReelSet. During free spins it moves the
        /// reversed glow frames to the free-spin points before running the same 1312 glow on one
        /// reel.
        /// </summary>
        public virtual void DoReelAnticipationOnFreeReelSet(int reel)
        {
            m_bDoingAnticipation = true;

            float fCurrTime = PhantomUtil.PhantomGetTimeMS();
            if(IsDoingFreeSpins)	// Shift the sprite to the side that the reels are currently spinning.
            {
                for(int i=0; i<6; i++)
                {
                    pSprite_FSAnticipationFrames[i].SetMidPosition(pPoint_AnticipationFramesFS[i]);
                }
            }

            if(!m_bDoingSkillStop)
            {
                PlayAnticipationSound();
                
                
                if(reel < 6)
                {
						pSprite_FSAnticipationFrames[reel].SetFadeLevel(1.0f);
						pSprite_FSAnticipationFrames[reel].QueueStartAnimation(fCurrTime);
						
						fCurrTime += 1312f;
						pSprite_FSAnticipationFrames[reel].QueueFade(fCurrTime, 1.0f, 0.0f, 1);	// Let it finish off for a bit
						pSprite_FSAnticipationFrames[reel].QueueStopAnimation(fCurrTime);
                }
            }
        }

        /// <summary>
        /// Starts the anticipation loop only if it is not already sounding, so anticipation on
        /// several reels in a row does not restart it.
        /// </summary>
        public virtual void PlayAnticipationSound()
        {
            if(!assetMap_RB.pSample_ANTICIPATION.IsPlaying())
            {
                assetMap_RB.pSample_ANTICIPATION.Play();
            }
        }

        /// <summary>
        /// Fades the loop out over 150 rather than cutting it. PostSpinCleanup applies the same
        /// fade after every spin.
        /// </summary>
        public virtual void StopAnticipationSound()
        {
            assetMap_RB.pSample_ANTICIPATION.SetFadeOut(150);
        }

        /// <summary>
        /// Linear blend from the min point toward the max point. A scale of 0 gives min and 1 gives
        /// max. For example, max (1, 1), min (0, 0) and a scale of 0.5 give (0.5, 0.5).
        /// </summary>
        private PhantomPoint InterpolatePoints(PhantomPoint pPoint_Max, PhantomPoint pPoint_Min, float fInterpScale)
        {
            return new PhantomPoint( pPoint_Min.x + (pPoint_Max.x - pPoint_Min.x) * fInterpScale,
                                        pPoint_Min.y + (pPoint_Max.y - pPoint_Min.y) * fInterpScale );
        }

        // Render Functions

        public override void RenderReelPlateLayer()
        {
            // Draws back to front: free-spin plate, big-win background, flash box, reel frame, six
            // clipped heat-meter segments, the sparkle during the heat-meter bonus, then the meter
            // panel and the spins-remaining group when their config flags are on. Moving a call
            // changes what covers what.
            base.RenderReelPlateLayer();

            pSprite_FSReelPlate.Update();
            pSprite_FSReelPlate.Draw();

            ((OBDERELReelBoostSlotCelebrations)pSlotCelebrationManager).RenderBigWinBackgroundLayer();

            pSprite_WhiteBox.Update();
            pSprite_WhiteBox.Draw();

            pSprite_ReelFrame.Update();
            pSprite_ReelFrame.Draw();

            for(int i=0;i<6;i++)
            {
                PhantomPoint pPoint_Current;
                PhantomPoint pPoint_Min = pList_RBBaseCoords[0].Center();

                // Position follows the mirror flag, while the clip rect follows IsDoingFreeSpins.
                // Both switch at the end of transition-in, but at different moments of the same
                // transition.
                if(bReelsReversedForFreeSpins)
                {
                    pPoint_Current		= pList_RBBaseCoords[57].Center();
                }
                else
                {
                    pPoint_Current		= pList_RBBaseCoords[28].Center();
                }

                PhantomPoint pPoint_Interpolated = pPoint_Current;

                PhantomRect clipToRect = heatMeterRects[i];

                if(IsDoingFreeSpins)
                {
                    clipToRect = FSHeatMeterRects[i];
                }

                // While the reels are scaled, the meter's centre and clip rect are scaled about
                // the reel-frame centre by the same global scale as the symbols. For example, at
                // 0.55 during transition-in, a point halfway from the frame centre to the meter
                // ends up 0.55 of the way out.
                if(rt_ControlSprite.globalScale != 1)
                {
                    pPoint_Interpolated = PhantomUtil.InterpolatePointsGlobally(pPoint_Current, pPoint_Min, rt_ControlSprite.globalScale);

                    if(!IsDoingFreeSpins)
                    {
                        clipToRect = PhantomUtil.GetGlobalScaledRect(heatMeterRects[i], pPoint_Min, rt_ControlSprite.globalScale);
                    }
                    else
                    {
                        clipToRect = PhantomUtil.GetGlobalScaledRect(FSHeatMeterRects[i], pPoint_Min, rt_ControlSprite.globalScale);
                    }
                }

                pSprite_HeatMeters[i].SetMidPosition(pPoint_Interpolated);
                pSprite_HeatMeters[i].SetScale(rt_ControlSprite.globalScale);

                // The clip is set only around this sprite's draw, so each segment shows just its
                // filled rect and later layers draw unclipped.
                DrawUtils.SetClipRect(clipToRect);
                pSprite_HeatMeters[i].Update();
                pSprite_HeatMeters[i].Draw();
                DrawUtils.UnSetClipRect();

            }
            
            // The sparkle marks the meter's top edge and is drawn only while the heat-meter bonus
            // is the current task.
            if(GetCurrentBonusID() == REELBOOST_HEAT_METER)
            {
                pSprite_HeatMeterSparkle.Update();
                pSprite_HeatMeterSparkle.Draw();
            }

            if(CONFIG_bDisplayPanelMeter)
            {
                pSprite_PanelMeter.Update();
                pSprite_PanelMeter.Draw();
                pSprite_BetMeter.Update();
                pSprite_BetMeter.Draw();
                pSprite_CreditsMeter.Update();
                pSprite_CreditsMeter.Draw();
                pSprite_WinMeter.Update();
                pSprite_WinMeter.Draw();
            }

            if(CONFIG_bDisplaySpinsRemaining)
            {
                pSprite_SpinRemaining.Update();
                pSprite_SpinRemaining.Draw();

                pSprite_SpinsRemaining.Update();
                pSprite_SpinsRemaining.Draw();

                pSprite_SpinsRemainingFont.Update();
                pSprite_SpinsRemainingFont.Draw();
            }
        }

        public override void RenderDashboardInformationText()
        {
            // The pay-details graphic is drawn under its three digits, after the base dashboard
            // text.
            base.RenderDashboardInformationText();

            pSprite_PayDetailsGfx.Update();
            pSprite_PayDetailsGfx.Draw();

            for(int i=0;i<3;i++)
            {
                pSprite_PayDetailsFont[i].Update();
                pSprite_PayDetailsFont[i].Draw();
            }
        }

        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            // The transition dummy is updated here every frame but never drawn. This update is
            // what advances its queued actions, so the transition states can progress.
            pSprite_TransitionDummy.Update();
           
            ((OBDERELReelBoostSlotCelebrations)pSlotCelebrationManager).RenderBigWinForegroundLayer();

            // The big-win foreground comes first, then the menu button, anticipation glows,
            // six-of-a-kind overlays and the transition panels above it.
            pHydraButton_Menu.Update();
            pHydraButton_Menu.Draw(null);

            for(int i=0;i<6;i++)
            {
                pSprite_AnticipationFrames[i].Update();
                pSprite_AnticipationFrames[i].Draw();

                pSprite_FSAnticipationFrames[i].Update();
                pSprite_FSAnticipationFrames[i].Draw();
            }
            for(int i=0;i<4;i++)
            {
                pSprite_6OAKindCount[i].Update();
                pSprite_6OAKindCount[i].Draw();
            }

            pSprite_6OAKind.Update();
            pSprite_6OAKind.Draw();
            pSprite_6OAKinds.Update();
            pSprite_6OAKinds.Draw();
            
            // Like the transition dummy, this timer is only updated, never drawn, so the
            // six-of-a-kind bonus can tell when its overlays have finished.
            pSprite_6OAKindTimer.Update();

            pSprite_FSAwarded.Update();
            pSprite_FSAwarded.Draw();

            pSprite_FSA_Text.Update();
            pSprite_FSA_Text.Draw();

            pSprite_FSButton.Update();
            pSprite_FSButton.Draw();

            pSprite_TallyFrame.Update();
            pSprite_TallyFrame.Draw();
            pSprite_CreditsWonTally.Update();
            pSprite_CreditsWonTally.Draw();
            pSprite_CreditsWonText.Update();
            pSprite_CreditsWonText.Draw();

            pSprite_RetriggerFrame.Update();
            pSprite_RetriggerFrame.Draw();
            pSprite_RetriggerText.Update();
            pSprite_RetriggerText.Draw();
        }

        /// <summary>
        /// Builds one list per reel set. Inactive sets get an empty list. Lines from active sets
        /// are grouped by symbol count in ascending order from 3 to 6, and any other count is left
        /// out. For example, counts 5, 3, 6, 3 come out as 3, 3, 5, 6.
        /// </summary>
        public override PhantomArrayList<PhantomArrayList<WinningLineInfo>> GetWinningPaylines()
        {
            PhantomArrayList<PhantomArrayList<WinningLineInfo>> currentWinningLines = new PhantomArrayList<PhantomArrayList<WinningLineInfo>>();
            
            currentWinningLines.Clear();
            
            for(int i=0;i<pListReelSets.Size();i++)
            {
                currentWinningLines.Add(new PhantomArrayList<WinningLineInfo>());

                if(pListReelSets[i].GetIsActive())
                {
                    PhantomArrayList<WinningLineInfo> paylinesForSet = pListReelSets[i].GetCurrentWinningLines();

                    for(int j=3;j<=6;j++)
                    {
                        for(int p=0; p<paylinesForSet.Size(); p++)
                        {
                            if(paylinesForSet[p].winningSymbolCount == j)
                            {
                                currentWinningLines[i].Add(paylinesForSet[p]);
                            }
                        }
                    }
                }
            
            }

            return currentWinningLines;
        }

        public override void AwardRemainingCredits()
        {
            // Credits are awarded by the base first, then only the main-game big-win celebration
            // is stopped.
            base.AwardRemainingCredits();

            if(!IsDoingFreeSpins)	// For Main game, stop bigwin celebrations when money is awarded to prevent 
            {				// slight mismatch in total pay vs money awarded for the tally
                ((OBDERELReelBoostSlotCelebrations)pSlotCelebrationManager).StopBigWinCelebration();
            }
        }

        protected override void ResetSpinBasedVariables()
        {
            // Runs at each new spin. It puts back full free-spin music volume, clears the
            // retrigger and anticipation flags, empties every heat-meter segment and count, hides
            // the sparkle and restores the default pay-details display.
            base.ResetSpinBasedVariables();

		    if( IsDoingFreeSpins ) // Free Spins
		    {
			    ((OBDERELReelBoostSlotCelebrations)pSlotCelebrationManager).SetFreeSpinMusicVolume(100);
		    }

            bFSRetriggered          = false;
            m_bDoingAnticipation	= false;

            // Rebuilds the same zero-height segment rects as InitCoords, so the meter starts empty
            // on every spin.
            for(int i=0;i<6;i++)
            {
                heatMeterRects[i] = new PhantomRect( pList_RBBaseCoords[28].x,
                                                        pList_RBBaseCoords[28].y + pList_RBBaseCoords[28].h,
                                                        pList_RBBaseCoords[28].w,
                                                        0);

                FSHeatMeterRects[i] = new PhantomRect( pList_RBBaseCoords[57].x,
                                                            pList_RBBaseCoords[57].y + pList_RBBaseCoords[57].h,
                                                            pList_RBBaseCoords[57].w,
                                                            0);

                iTotalPaylinesOfAKind[i] = 0;
            }

            heatMeterY = heatMeterRects[0].y;

            pSprite_HeatMeterSparkle.ClearActionsQueue();
            pSprite_HeatMeterSparkle.SetFadeLevel(0);

            currentPaylineShown = 0;

            // Restores the default payline-count display and tile 0 after a spin that left a line
            // count or free-spin count showing.
            SetPayDetailsFont(m_iNumberOfPaylines.ToString(), new PhantomColor(0.9764706f, 0.8784314f, 0.30980393f, 1f));
            pSprite_PayDetailsGfx.SetCurrentTile(0);

            // During free spins the counter shows m_iNumberOfFreeSpins. A value of 1 shows the
            // singular overlay and 0 the plural one; any other value leaves the current overlay
            // fades as they are.
            if(IsDoingFreeSpins)
            {
                pSprite_SpinsRemainingFont.SetText(m_iNumberOfFreeSpins.ToString());

                if(m_iNumberOfFreeSpins == 1)
                {
                    pSprite_SpinsRemaining.SetFadeLevel(0);
                    pSprite_SpinRemaining.SetFadeLevel(1);
                }
                else if(m_iNumberOfFreeSpins == 0)
                {
                    pSprite_SpinsRemaining.SetFadeLevel(1);
                    pSprite_SpinRemaining.SetFadeLevel(0);
                }
            }
        }

        protected override void PostSpinCleanup()
        {
            // The anticipation loop is faded out after every spin, even if the last reel's handler
            // did not stop it.
            base.PostSpinCleanup();

            assetMap_RB.pSample_ANTICIPATION.SetFadeOut(150);
        }

        /// <summary>
        /// Returns 0 here. InitTransInBonus shows whatever this returns in the pay details, the
        /// spins counter and the awarded panel, and keeps it as the reminder value.
        /// </summary>
        public virtual int GetNumberOfFreeSpinsWon()
        {
            return 0;
        }

        /// <summary>
        /// Scans every reel, rows 1 through the number of visible rows, for bonus symbols. Each
        /// position found is recorded as a symbol of interest. The line's count is the number
        /// found, and its winning symbol is the last one found. The line is added to the set and
        /// stored on the bonus info as a SPECIFIC_SYMBOLS line, which AdvanceWinningLines later
        /// treats as a free-spin display.
        /// </summary>
        protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int _iSetID)
        {
            PhantomArrayList<HydraSymbol> symbolsInPayline = new PhantomArrayList<HydraSymbol>();
            HydraSymbol symbolInSet = null;
            int _iReelSetID = _iSetID;

            WinningLineInfo winningLine = new WinningLineInfo();
            winningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            for(int j=0; j < pListReelSets[_iReelSetID].GetNumberOfReels(); j++)
            {
                for(int k=1; k < pListReelSets[_iReelSetID].GetNumberOfVisibleRowsForReel(j)+1; k++)	
                {
                    symbolInSet = pListReelSets[_iReelSetID].GetHydraSymbolImage(j, k);

                    if(symbolInSet.IsBonusSymbol())
                    {
                        winningLine.AddSymbolOfInterest(j,k);
                        winningLine.SetWinningHydraSymbol(symbolInSet);
                        symbolsInPayline.Add(symbolInSet);
                    }
                }
            }

            winningLine.winningSymbolCount = symbolsInPayline.Size();
            winningLine.SetSymbolsInPayline(symbolsInPayline);

            pListReelSets[_iReelSetID].AddWinningLine(winningLine);

            pBonusInfo.line = winningLine;
        }

        /// <summary>
        /// Returns false here. AddPrePayBonusRoundsToQueue queues the six-of-a-kind bonus only
        /// while this is false.
        /// </summary>
        protected virtual bool GetIsBonusTriggered()
        {
            return false;
        }

        /// <summary>
        /// Queues the heat-meter task first when its config flag is set, then the six-of-a-kind
        /// task when the payout level for the dummy win is 0 and no bonus is triggered. Neither
        /// task is queued while insta-spins are on, so the rest of the payout runs without their
        /// displays.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            if(CONFIG_bUseStandardHeatMeterBonus)
            {
                BonusInformation pBonus = new BonusInformation();
                pBonus.eTaskType = BonusRoundTasks.BONUS;
                pBonus.iUniqueID = REELBOOST_HEAT_METER;
                pBonus.fTimeToShowTriggered = 0;
                pBonus.m_bUsePayoutTaskQueue = false;
                pBonus.bHideHUDItems =false;
                pBonus.bNeedsToShowPaylineInfo = false;
                pBonus.bNeedToShowTriggeredText = false;
                
                if(!bInstaSpinsEnabled)
                {
                    AddBonusToQueue(pBonus, theQueue);
                }
            }
		
			if(((OBDERELReelBoostSlotCelebrations)pSlotCelebrationManager).GetPayoutLevel(GetTotalBetAmount(true), GetDummyTotalWinAmount()) == 0 && !GetIsBonusTriggered())
			{
				// Add the 6OfAK Bonus
				BonusInformation pBonus = new BonusInformation();
                pBonus.eTaskType = BonusRoundTasks.BONUS;
                pBonus.iUniqueID = REELBOOST_6OAK_BONUS;
                pBonus.fTimeToShowTriggered = 0;
                pBonus.m_bUsePayoutTaskQueue = false;
                pBonus.bHideHUDItems =false;
                
                pBonus.bNeedsToShowPaylineInfo = false;
                pBonus.bNeedToShowTriggeredText = false;
                
                if(!bInstaSpinsEnabled)
                {
                    AddBonusToQueue(pBonus,theQueue);
                }
			}
        }

        public override void InitBonus()
        {
            // One start time is shared by every branch; each branch queues its fades and timer
            // actions from it.
            float fCurrTime = PhantomUtil.PhantomGetTimeMS();
		
            if( GetCurrentBonusID() == REELBOOST_TRANS_IN ) // Trans In
            {
                InitTransInBonus();
            }
            else if( GetCurrentBonusID() == REELBOOST_TRANS_OUT) // Trans Out
		    {
                InitTransOutBonus();              
            }
            else if( GetCurrentBonusID() == REELBOOST_RETRIGGER) // Retrigger
		    {
                InitRetriggerBonus();
            }
		    else if( GetCurrentBonusID() == REELBOOST_HEAT_METER) // Heat Meter
		    {
			    
                // Takes the active set's dummy paylines for the current bet. An empty list calls
                // CheckPayoutStatus, then the rest of this setup still runs on the empty list.
                if(IsDoingFreeSpins)
                {
                    currentWinningLinesFound = pListReelSets[REEL_SET_FREE].GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
                }
                else
                {
                    currentWinningLinesFound = pListReelSets[REEL_SET_MAIN].GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
                }
			
                if(currentWinningLinesFound.Size() == 0)
			    {
				    CheckPayoutStatus();
			    }

                PhantomArrayList<WinningLineInfo> reverseWinningLines = new PhantomArrayList<WinningLineInfo>();
                reverseWinningLines.Clear();
                WinningLineInfo pCurr;

                // Rebuilds the list in reverse. For example, lines A, B, C are stepped through as
                // C, B, A, so UpdateBonus reveals them from the end of the original order.
                for(int i=currentWinningLinesFound.Size()-1; i >= 0; i--)
                {
                    pCurr = currentWinningLinesFound[i];
                    reverseWinningLines.Add(pCurr);
                }

                currentWinningLinesFound = reverseWinningLines;

                PhantomArrayList<HydraSymbol> symbolsInPayline = new PhantomArrayList<HydraSymbol>();
                
                // Wild symbols on each line begin their normal-payline animation before the reveal
                // starts. Null entries are skipped.
                for(int i=0; i < currentWinningLinesFound.Size(); i++)
                {
                    symbolsInPayline = currentWinningLinesFound[i].GetSymbolsInPayline();

                    for(int j=0;j<(currentWinningLinesFound[i]).winningSymbolCount;j++)
                    {
                        if(symbolsInPayline[j] != null && symbolsInPayline[j].SymbolIsWild())
                        {
                            symbolsInPayline[j].StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                        }
                    }
                }

                // The first line is revealed once the 250 timer action finishes. The sparkle
                // starts on tile 0 and fades in over 250 after that delay, in step with the first
                // line.
                currentPaylineShown = 0;
                pSprite_PaylineTimer.QueueDummyAction(fCurrTime, 250);

                pSprite_HeatMeterSparkle.SetCurrentTile(0);

                fCurrTime += 250f;

                pSprite_HeatMeterSparkle.QueueFade(fCurrTime, 0, 1, 250);
                bHasPaylineTimerStarted = false;
            }
            else if( GetCurrentBonusID() == REELBOOST_6OAK_BONUS ) // 6OfAK
            {

                // Counts lines with all six symbols matching. None hands control straight back to
                // CheckPayoutStatus. Otherwise an overlay fades in over 250, holds until 1000
                // after the start, and fades out over 250. The timer finishes at 1250, which lets
                // UpdateBonus end the task.
                int iSixOfAKeCount = 0;
                if(IsDoingFreeSpins)
                {
                    currentWinningLinesFound = pListReelSets[REEL_SET_FREE].GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
                }
                else
                {
                    currentWinningLinesFound = pListReelSets[REEL_SET_MAIN].GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
                }
			    
			    for(int i=0; i < currentWinningLinesFound.Size(); i++)
                {
                    if(currentWinningLinesFound[i].winningSymbolCount == 6)
                    {
                        iSixOfAKeCount++;
                    }
                }
                
			    if(iSixOfAKeCount == 0)
			    {
				    CheckPayoutStatus();
			    }
			    else
			    {
				    // More than one six-symbol line shows the plural overlay with a count badge.
				    // For example, 3 lines use badge index 1; 5 or more fall back to index 3.
				    if(iSixOfAKeCount > 1)
				    {
					    pSprite_6OAKinds.QueueFade(fCurrTime, 0, 1, 250);
					    int iSpriteIndex = 3;
					    switch(iSixOfAKeCount)
					    {
					    case 2:
						    iSpriteIndex = 0;
						    break;
					    case 3:
						    iSpriteIndex = 1;
						    break;
					    case 4:
						    iSpriteIndex = 2;
						    break;
					    }
					    pSprite_6OAKindCount[iSpriteIndex].QueueFade(fCurrTime, 0, 1, 250);
                        fCurrTime += 1000;
					    pSprite_6OAKinds.QueueFade(fCurrTime, 1, 0, 250);
					    pSprite_6OAKindCount[iSpriteIndex].QueueFade(fCurrTime, 1, 0, 250);
					    fCurrTime += 250;
					    pSprite_6OAKindTimer.QueueDummyAction(fCurrTime, 1);
				    }
				    else
				    {
                        pSprite_6OAKind.QueueFade(fCurrTime, 0, 1, 250);
                        fCurrTime += 1000;
                        pSprite_6OAKind.QueueFade(fCurrTime, 1, 0, 250);
					    fCurrTime += 250;
					    pSprite_6OAKindTimer.QueueDummyAction(fCurrTime, 1);
				    }
			    }
            }
        }

        public virtual void InitTransInBonus()
        {
			// Stops the main payline cycle and snapshots the current segment rects, so
			// UpdateTransOutBonus can restore the meter when free spins end.
			if(!bInstaSpinsEnabled)
			{
				pListReelSets[REEL_SET_MAIN].EndPaylineCycle(false);
                for(int i=0;i<6;i ++)
                {
                    storedHeatMeterRects[i] = heatMeterRects[i];
                }
			}

            float fCurrTime = PhantomUtil.PhantomGetTimeMS();

            // The free-spin count is captured before any display uses it. Later displays read this
            // reminder.
            iNumberOfFreeSpinsWonReminder = GetNumberOfFreeSpinsWon();
			if(!bInstaSpinsEnabled)
			{
				// Shows the awarded spin count on the pay details with tile 5, fades in the
				// awarded panel and the animated start button, and shrinks the reels to 0.55 over
				// 1200. The dummy action at the end of that shrink gates the waiting-for-input
				// state.
				SetPayDetailsFont(GetNumberOfFreeSpinsWon().ToString(), new PhantomColor(0.16862746f, 0.8745098f, 1.0f, 1));
				pSprite_PayDetailsGfx.SetCurrentTile(5);

                pSprite_FSAwarded.QueueFade(fCurrTime, 0, 1, 250);
                pSprite_SpinsRemainingFont.SetText(GetNumberOfFreeSpinsWon().ToString());
                pSprite_FSA_Text.SetText(GetNumberOfFreeSpinsWon().ToString());
                pSprite_FSA_Text.QueueFade(fCurrTime, 0, 1, 250);
                pSprite_FSButton.QueueFade(fCurrTime, 0, 1, 250);
                pSprite_FSButton.QueueStartAnimation(fCurrTime);

				pControlSprite_ReelScaling.QueueScale(fCurrTime, 1f, 0.55f, 1200);
				fCurrTime += 1200f;

                pSprite_TransitionDummy.QueueDummyAction(fCurrTime, 1);
			}			
			// These run in both modes. The main set stops broadcasting line info, the main-game
			// counts are saved, and the state moves to waiting for input.
			SetFreeSpinWinOffset();
			pListReelSets[REEL_SET_MAIN].SetDoBroadcastLineInfo(false);
			SavePaylinesOfAKind();
			m_eSubGameState = SUBSTATE_TRANSIN_WAITINGFORINPUT;
        }

		/// <summary>
		/// Copies the current counts into the saved array, one entry per symbol count.
		/// </summary>
		private void SavePaylinesOfAKind()
		{
			for(int i=0;i<iSavedPaylinesOfAKind.Length;i++)
            {
                iSavedPaylinesOfAKind[i] = iTotalPaylinesOfAKind[i];
            }
		}

		/// <summary>
		/// Copies the saved counts back so the main game shows its pre-free-spin totals again.
		/// </summary>
		private void RestorePaylinesOfAKind()
		{
            for(int i=0; i<iSavedPaylinesOfAKind.Length; i++)
            {
                iTotalPaylinesOfAKind[i] = iSavedPaylinesOfAKind[i];
            }
		}


		/// <summary>
		/// Queues a move to a new x for all three digits and the graphic over the given time. Each
		/// sprite keeps its current y, read when the move is queued.
		/// </summary>
		private void MovePayDetailsHorizontally(float fXPosition, float fStartTime, float fDuration)
		{
            PhantomPoint pPoint = new PhantomPoint(fXPosition, 0);

            for(int i=0;i<3;i++)
            {
                pPoint.y = pSprite_PayDetailsFont[i].GetMidPosition().y;
                pSprite_PayDetailsFont[i].QueueMove(fStartTime, pPoint, fDuration);
            }

            pPoint.y = pSprite_PayDetailsGfx.GetMidPosition().y;
            pSprite_PayDetailsGfx.QueueMove(fStartTime, pPoint, fDuration);
		}

		/// <summary>
		/// Queues a move of one digit from the given origin to the given x, keeping the origin's y.
		/// </summary>
		private void MovePayDetailHorizontallyFromPoint(	int index,
															PhantomPoint pPointOrigin, 
															float fXPosition, 
															float fStartTime, 
															float fDuration)
		{
			PhantomPoint pPoint_B = new PhantomPoint(fXPosition, pPointOrigin.y);
			
            pPoint_B.y = pPointOrigin.y;
			pSprite_PayDetailsFont[index].QueueMove(fStartTime, pPointOrigin, pPoint_B, fDuration);		
		}

        /// <summary>
        /// Each branch runs only once pSprite_TransitionDummy has no pending actions, so each state
        /// waits for the previous animation to finish.
        /// </summary>
        public virtual void UpdateTransInBonus()
        {
            float fCurrTime = PhantomUtil.PhantomGetTimeMS();

		    if(m_eSubGameState == SUBSTATE_TRANSIN_WAITINGFORINPUT
                && pSprite_TransitionDummy.ActionsComplete()) // Waiting for Input
		    {
			    // Continues on mouse-button release, or at once when insta-spins are on. In insta
			    // mode none of the animation below is queued and the state still advances.
			    if( PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled )
			    {
					if(!bInstaSpinsEnabled)
					{
	                    assetMap_RB.pSample_StartButton.Play();

                        // The free set starts broadcasting line info, the pay details return to
                        // the default payline count, and free-spin music starts at full volume.
                        pListReelSets[REEL_SET_FREE].SetDoBroadcastLineInfo(true);
					    SetPayDetailsFont(m_iNumberOfPaylines.ToString(), new PhantomColor(0.9764706f, 0.8784314f, 0.30980393f, 1f));
					    pSprite_PayDetailsGfx.SetCurrentTile(0);

					    ((OBDERELReelBoostSlotCelebrations)pSlotCelebrationManager).StartFreeSpinMusic();
					    ((OBDERELReelBoostSlotCelebrations)pSlotCelebrationManager).SetFreeSpinMusicVolume(100);
					
					    pSprite_FSAwarded.SetFadeLevel(0);
					    pSprite_FSA_Text.SetText("");
					    pSprite_FSA_Text.SetFadeLevel(0);
	                    pSprite_FSButton.SetFadeLevel(0);
	                    pSprite_FSButton.ClearActionsQueue();
	                    pSprite_FSButton.QueueStopAnimation(fCurrTime);
				
					    // The reels squash horizontally to 0 over 600 while pay details and heat
					    // meters are hidden at once. At the 600 mark the flash box fades in over
					    // 150 and the free-spin plate appears, and the dummy action there gates
					    // the END state.
					    float fDuration = 600f;
					    pControlSprite_ReelScaling.QueueXScale(fCurrTime, pControlSprite_ReelScaling.GetXScale(), 0f, fDuration);

					    FadePayDetails(fCurrTime, 1f, 0.0f, 0f);
                        FadeHeatMeters(fCurrTime, 1, 0, 0);

					    fCurrTime += fDuration;
					
					    pSprite_WhiteBox.QueueFade(fCurrTime, 0, 1, 150);
					    pSprite_FSReelPlate.QueueFade(fCurrTime, 0f, 1f, 1f);

					    pSprite_TransitionDummy.QueueDummyAction(fCurrTime, 1);	// Dummy
                    }
					m_eSubGameState = SUBSTATE_TRANSIN_END;
			    }
		    }
		    else if(m_eSubGameState == SUBSTATE_TRANSIN_END
                && pSprite_TransitionDummy.ActionsComplete()) // Transition End
		    {
			    // Runs under the white flash. It mirrors the frame, sparkle and heat meters, and
			    // hides and disables the menu button.
			    bReelsReversedForFreeSpins = true;
			    
                pSprite_HeatMeterSparkle.SetHorizontalFlip(true);
			    pSprite_ReelFrame.SetHorizontalFlip(true);

			    pHydraButton_Menu.SetFadeLevel(0f);
                pHydraButton_Menu.SetEnabled(false);
				
				float fDuration = 0;
				if(!bInstaSpinsEnabled)
				{
	                // From the start time t: spins-remaining text fades in and the flash fades out
	                // over 150. At t+150 the meters move to the free-spin coords 50 to 53 and the
	                // reels scale back to 1 over 600. Pay details and heat meters return at t+850,
	                // 100 after the scale ends; the dummy action sits at t+750.
	                pSprite_SpinsRemainingFont.QueueFade(fCurrTime, 0, 1, 150);
	                pSprite_SpinsRemaining.QueueFade(fCurrTime, 0, 1, 150);

				    pSprite_WhiteBox.QueueFade(fCurrTime, 1f, 0f, 150);

				    fCurrTime += 150;

                    for(int i=0;i<6;i++)
                    {
                        pSprite_HeatMeters[i].SetHorizontalFlip(false);
                    }
				    pSprite_PanelMeter.SetMidPosition(pList_RBBaseCoords[50].Center());
				    pSprite_BetMeter.SetMidPosition(pList_RBBaseCoords[53].Center());
				    pSprite_WinMeter.SetMidPosition(pList_RBBaseCoords[51].Center());
				    pSprite_CreditsMeter.SetMidPosition(pList_RBBaseCoords[52].Center());

				    fDuration = 600;
				
				    pControlSprite_ReelScaling.QueueXScale(fCurrTime, pControlSprite_ReelScaling.GetXScale(), 1f, fDuration); 
				    pControlSprite_ReelScaling.QueueScale(fCurrTime, pControlSprite_ReelScaling.GetScale(), 1f, fDuration);
				}
			    // The main set is switched off and hidden and the free set shown and made active.
			    // This runs in insta mode too.
			    pListReelSets[REEL_SET_MAIN].SetIsActive(false);
			    pListReelSets[REEL_SET_MAIN].SetIsVisible(false);

			    pListReelSets[REEL_SET_FREE].SetIsActive(true);
			    pListReelSets[REEL_SET_FREE].SetIsVisible(true);

				if(!bInstaSpinsEnabled)
				{
				    fCurrTime += fDuration;
			
				    FadePayDetails(fCurrTime + 100f, 0f, 1f, 0f);
                    FadeHeatMeters(fCurrTime + 100f, 0, 1, 0);
                    pSprite_TransitionDummy.QueueDummyAction(fCurrTime, 1);	// Dummy
				}

			    m_eSubGameState = SUBSTATE_TRANSIN_CHECKPAYOUTSTATUS;
		    }
		    else if(m_eSubGameState == SUBSTATE_TRANSIN_CHECKPAYOUTSTATUS
                && pSprite_TransitionDummy.ActionsComplete())
		    {
			    // The sub-state is reset before CheckPayoutStatus so a later transition starts
			    // from the initial value.
			    m_eSubGameState = SUBSTATE_INITIAL;
                CheckPayoutStatus();
		    }
        }

        /// <summary>
        /// Queues the same fade on all three digits and the graphic. Callers in this class pass a
        /// duration of 0 to switch visibility at the given time.
        /// </summary>
        private void FadePayDetails(float fStartTime, float fStartFade, float fEndFade, float fDuration)
        {
            for(int i=0;i<3;i++)
            {
                pSprite_PayDetailsFont[i].QueueFade(fStartTime, fStartFade, fEndFade, fDuration);
            }
            pSprite_PayDetailsGfx.QueueFade(fStartTime, fStartFade, fEndFade, fDuration);
        }

        /// <summary>
        /// Same pattern for every heat-meter segment. Callers here also pass 0 to hide or show them
        /// at a set moment.
        /// </summary>
        private void FadeHeatMeters(float fStartTime, float fStartFade, float fEndFade, float fDuration)
        {
            for(int i=0;i<pSprite_HeatMeters.Length;i++)
            {
                pSprite_HeatMeters[i].QueueFade(fStartTime, fStartFade, fEndFade, fDuration);
            }
        }

        public virtual void InitTransOutBonus()
        {
            // Both times start at now. The second one is moved to the end of the reel squash and
            // used for the gate dummy action.
            float fCurrTime = PhantomUtil.PhantomGetTimeMS();
			float fRetriggeredInitTime = fCurrTime;

			EndPaylineCycling();
			if(!bInstaSpinsEnabled)
			{
				// Sets the tally to the free-spin total plus its offset, formatted in the current
				// denomination as credits or cash according to the config.
				pSprite_CreditsWonText.SetText(PhantomSlotUtil.GetCreditsString(iFreeSpinWinOffset + m_i64FreeSpinWinAmount, (SlotMachineDenominations)m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine));

				pControlSprite_ReelScaling.ClearActionsQueue();

                // Tally panels fade in over 250. At +1500 the reels shrink to 0.65 over 1000. At
                // +2400 the amount text fades, the reels squash horizontally to 0 over 300, and
                // meters and pay details are hidden. The flash starts at +2600 and ends at +2800,
                // where the gate dummy action is placed.
                pSprite_TallyFrame.QueueFade(fCurrTime, 0, 1, 250);
                pSprite_CreditsWonTally.QueueFade(fCurrTime, 0, 1, 250);
                pSprite_CreditsWonText.QueueFade(fCurrTime, 0, 1, 250);
				fCurrTime += 1500f;

		        pControlSprite_ReelScaling.QueueScale(fCurrTime, pControlSprite_ReelScaling.GetScale(), 0.65f, 1000);
				fCurrTime += 900f;

                pSprite_CreditsWonText.QueueFade(fCurrTime, 1, 0, 125);

		        pControlSprite_ReelScaling.QueueXScale(fCurrTime, pControlSprite_ReelScaling.GetScale(), 0f, 300);
			
				// Make the heat meters and pay details disappear

                FadeHeatMeters(fCurrTime, 1, 0, 0);
				FadePayDetails(fCurrTime, 1.0f, 0.0f, 0f);
				
				fCurrTime += 400f; // Delay other stuff to start before reel is 0%

				fRetriggeredInitTime = fCurrTime;

                pSprite_WhiteBox.QueueFade(fCurrTime - 200, 0, 1, 200);

				fCurrTime += 1000;

                pSprite_TransitionDummy.QueueDummyAction(fRetriggeredInitTime, 1);
			}

			// The free set stops broadcasting and its payline cycle ends in both modes. The state
			// then waits for the reels to be flipped back.
			pListReelSets[1].SetDoBroadcastLineInfo(false);
			pListReelSets[1].EndPaylineCycle();
            
            m_eSubGameState = SUBSTATE_TRANSOUT_FLIPREELS;
        }

		/// <summary>
		/// Reports 10 when insta-spins are on and 1100 otherwise.
		/// </summary>
		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			if(bInstaSpinsEnabled)
				return 10f;
			
			return 1100f;
		}
        public virtual void UpdateTransOutBonus()
        {
            float fCurrTime = PhantomUtil.PhantomGetTimeMS();

		    if(m_eSubGameState == SUBSTATE_TRANSOUT_FLIPREELS
                && pSprite_TransitionDummy.ActionsComplete())
		    {
			    // Clears the mirroring, restores the saved main-game counts, shows the free-spin
			    // count on the hidden pay details with tile 5, and puts back the heat-meter rects
			    // snapshotted at transition-in.
			    bReelsReversedForFreeSpins = false; // flip reels back
			    pSprite_ReelFrame.SetHorizontalFlip(false);
			    pSprite_HeatMeterSparkle.SetHorizontalFlip(false);
			    
                RestorePaylinesOfAKind();
			
			    SetPayDetailsFont(iNumberOfFreeSpinsWonReminder.ToString(), new PhantomColor(0.16862746f, 0.8745098f, 1.0f, 1));

                FadePayDetails(fCurrTime, 0, 0, 0);

			    pSprite_PayDetailsGfx.SetCurrentTile(5);

                for(int i=0;i<6;i++)
                {
                    heatMeterRects[i] = storedHeatMeterRects[i];
                }
			
			    pListReelSets[REEL_SET_MAIN].SetDoBroadcastLineInfo(true);
				if(!bInstaSpinsEnabled)
				{
	                // Hides the spins-remaining text, mirrors the heat meters again and re-enables
	                // the menu button under the same rule as InitButtons.
	                pSprite_SpinsRemainingFont.QueueFade(fCurrTime, 1, 0, 150);
	                pSprite_SpinsRemaining.QueueFade(fCurrTime, 1, 0, 150);
				
	                for(int i=0;i<6;i++)
	                {
	                    pSprite_HeatMeters[i].SetHorizontalFlip(true);
	                }
				    pHydraButton_Menu.SetFadeLevel(1);
				    pHydraButton_Menu.SetEnabled(ENABLED && CONFIG_bDisplayMenuButton);
				}
			    // The main set is shown and made active again, the free set hidden and stopped,
			    // the meters moved back to their main coords 19 to 22, and the tally panels
			    // cleared.
			    pListReelSets[0].SetIsActive(true);
			    pListReelSets[0].SetIsVisible(true);
			    pListReelSets[REEL_SET_FREE].SetIsActive(false);
			    pListReelSets[REEL_SET_FREE].SetIsVisible(false);

			    pSprite_PanelMeter.SetMidPosition(pList_RBBaseCoords[19].Center());
			    pSprite_BetMeter.SetMidPosition(pList_RBBaseCoords[22].Center());
			    pSprite_WinMeter.SetMidPosition(pList_RBBaseCoords[20].Center());
			    pSprite_CreditsMeter.SetMidPosition(pList_RBBaseCoords[21].Center());
 
			    pSprite_TallyFrame.SetFadeLevel(0);
			    pSprite_CreditsWonTally.SetFadeLevel(0);
			    pSprite_CreditsWonText.SetFadeLevel(0);

				if(!bInstaSpinsEnabled)
				{
				    // The flash fades out as the reels grow back to full size over 1000. Heat
				    // meters and pay details reappear at 1400, after the growth ends. The gate
				    // dummy action is queued at the start time.
				    pSprite_WhiteBox.QueueFade(fCurrTime, 1, 0, 200);

				    pSprite_FSReelPlate.SetFadeLevel(0);

				    // Make the reel scale start growing back
				
				    pControlSprite_ReelScaling.ClearActionsQueue();
				    pControlSprite_ReelScaling.QueueScale(fCurrTime, pControlSprite_ReelScaling.GetScale(), 1f, 1000);
				    pControlSprite_ReelScaling.QueueXScale(fCurrTime, pControlSprite_ReelScaling.GetXScale(), 1f, 1000);

				    pSprite_TransitionDummy.QueueDummyAction(fCurrTime, 1);

				    fCurrTime += 1400;

				    // Show PayDetails and heatmeters again

                    FadeHeatMeters(fCurrTime, 0, 1, 0);
				    FadePayDetails(fCurrTime, 0.0f, 1.0f, 0f);
				}
			
			    m_eSubGameState = SUBSTATE_TRANSOUT_END;
            }
		    else if(m_eSubGameState == SUBSTATE_TRANSOUT_END
                && pSprite_TransitionDummy.ActionsComplete())
		    {
			    // The sub-state is reset before the payout queue continues.
			    m_eSubGameState = SUBSTATE_INITIAL;
			    
                CheckPayoutStatus();
		    }
        }

        public virtual void InitRetriggerBonus()
        {
            float fCurrTime = PhantomUtil.PhantomGetTimeMS();
		
			// Show Retrigger animation
			if(!bInstaSpinsEnabled)
			{
	            // The retrigger frame and text fade in over 300, hold, and fade out over 300
	            // starting at 3000, where the gate dummy action also sits. The spins counter then
	            // shows the updated free-spin total. Insta mode queues nothing.
	            pSprite_RetriggerFrame.QueueFade(fCurrTime, 0, 1, 300);
	            pSprite_RetriggerText.QueueFade(fCurrTime, 0, 1, 300);
				fCurrTime += 3000f;
	            pSprite_RetriggerFrame.QueueFade(fCurrTime, 1, 0, 300);
	            pSprite_RetriggerText.QueueFade(fCurrTime, 1, 0, 300);

	            pSprite_TransitionDummy.QueueDummyAction(fCurrTime, 1);
	            pSprite_SpinsRemainingFont.SetText(m_iNumberOfFreeSpins.ToString());
			}
        }

        public virtual void UpdateRetriggerBonus()
        {
            // Hands control back to CheckPayoutStatus once the retrigger animation's gate action
            // has finished.
            if(pSprite_TransitionDummy.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        public override void RenderBonusRound()
        {
            // For this class's five bonus IDs, redraws the full game layer stack in normal play
            // order, so reels, meters and HUD stay on screen during the task. Other IDs draw
            // nothing here.
            int currentBonusID = GetCurrentBonusID();

            if(currentBonusID == REELBOOST_TRANS_IN
                || currentBonusID == REELBOOST_TRANS_OUT
                || currentBonusID == REELBOOST_RETRIGGER
                || currentBonusID == REELBOOST_HEAT_METER
                || currentBonusID == REELBOOST_6OAK_BONUS)
            {
                RenderReelPlateLayer();
                RenderGameLogoAndInfoBanners();
                RenderPreSymbolLayer();
                RenderSymbolsLayer();
                RenderSymbolOverlayLayer();
                RenderPaylineLayer();
                RenderPaylineOverlayLayer();
                RenderCreditAndBetInformation();
                RenderDashboardInformationText();
                RenderGameOverlay();
            }
        }

        public override void RenderSymbolsLayer()
        {
            base.RenderSymbolsLayer();
        }


        public override void UpdateGame()
        {
            // The base update runs first, then the control sprite's scale is pushed to everything
            // that follows it, every frame.
            base.UpdateGame();
            UpdateControlSprite();
        }

        public virtual void UpdateControlSprite()
        {
            // Advances the control sprite's queued tweens and copies its x, y and global scales
            // into the render transform the reel sets use for symbols.
            if(pControlSprite_ReelScaling != null)
            {
                pControlSprite_ReelScaling.Update();

                rt_ControlSprite.xScale = pControlSprite_ReelScaling.GetXScale();
                rt_ControlSprite.yScale = pControlSprite_ReelScaling.GetYScale();
                rt_ControlSprite.globalScale = pControlSprite_ReelScaling.GetScale();
            }

            // THIS IS ON 1280 x 720
            pSprite_ReelFrame.SetXScale(pControlSprite_ReelScaling.GetXScale());
            pSprite_ReelFrame.SetYScale(pControlSprite_ReelScaling.GetYScale());
            pSprite_ReelFrame.SetScale(pControlSprite_ReelScaling.GetScale());

            pHydraButton_Menu.SetXScale(pControlSprite_ReelScaling.GetXScale());
            pHydraButton_Menu.SetYScale(pControlSprite_ReelScaling.GetYScale());
            pHydraButton_Menu.SetScale(pControlSprite_ReelScaling.GetScale());

            // When the reels are mirrored, the menu button's home x is mirrored as 1280 minus the
            // original x. It is then pulled toward the control sprite's centre by the global
            // scale, like the other HUD items.
            float stageWidth = 1280;
            if(bReelsReversedForFreeSpins)
            {
                pHydraButton_Menu.SetMidPosition(PhantomUtil.InterpolatePointsGlobally( new PhantomPoint(stageWidth - pPoint_MenuOrig.x, pPoint_MenuOrig.y),
                                                                        pControlSprite_ReelScaling.GetMidPosition(), rt_ControlSprite.globalScale));
            }
            else
            {
                pHydraButton_Menu.SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pPoint_MenuOrig, pControlSprite_ReelScaling.GetMidPosition(), rt_ControlSprite.globalScale));
            }
		
            // Main play anchors the pay details to the main tilted points, free spins to the
            // free-spin ones. The digits' x and y scales are 1.5 times the control scales to keep
            // their base size of 1.5.
            if(!IsDoingFreeSpins)
            {
                for(int i=0;i<3;i++)
                {
                    pSprite_PayDetailsFont[i].SetXScale(pControlSprite_ReelScaling.GetXScale() * 1.5f);
                    pSprite_PayDetailsFont[i].SetYScale(pControlSprite_ReelScaling.GetYScale() * 1.5f);
                    pSprite_PayDetailsFont[i].SetScale(pControlSprite_ReelScaling.GetScale());
                    pSprite_PayDetailsFont[i].SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pPoint_TiltedOrig[i], pControlSprite_ReelScaling.GetMidPosition(), rt_ControlSprite.globalScale));
                }

                pSprite_PayDetailsGfx.SetXScale(pControlSprite_ReelScaling.GetXScale());
                pSprite_PayDetailsGfx.SetYScale(pControlSprite_ReelScaling.GetYScale());
                pSprite_PayDetailsGfx.SetScale(pControlSprite_ReelScaling.GetScale());
                pSprite_PayDetailsGfx.SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pPoint_PayDetailsGfxOrig, pControlSprite_ReelScaling.GetMidPosition(), rt_ControlSprite.globalScale));
            }
            else
            {
                for(int i=0;i<3;i++)
                {
                    pSprite_PayDetailsFont[i].SetXScale(pControlSprite_ReelScaling.GetXScale() * 1.5f);
                    pSprite_PayDetailsFont[i].SetYScale(pControlSprite_ReelScaling.GetYScale() * 1.5f);
                    pSprite_PayDetailsFont[i].SetScale(pControlSprite_ReelScaling.GetScale());
                    pSprite_PayDetailsFont[i].SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pPoint_FSTiltedOrig[i], pControlSprite_ReelScaling.GetMidPosition(), rt_ControlSprite.globalScale));

                }

                pSprite_PayDetailsGfx.SetXScale(pControlSprite_ReelScaling.GetXScale());
                pSprite_PayDetailsGfx.SetYScale(pControlSprite_ReelScaling.GetYScale());
                pSprite_PayDetailsGfx.SetScale(pControlSprite_ReelScaling.GetScale());
                pSprite_PayDetailsGfx.SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pPoint_FSPayDetailsGfxOrig, pControlSprite_ReelScaling.GetMidPosition(), rt_ControlSprite.globalScale));
            }

            // The tally frame, tally panel and credits text follow the same scaling about the
            // control sprite's centre, so they shrink with the reels during transition-out.
            pSprite_TallyFrame.SetXScale(pControlSprite_ReelScaling.GetXScale());
            pSprite_TallyFrame.SetYScale(pControlSprite_ReelScaling.GetYScale());
            pSprite_TallyFrame.SetScale(pControlSprite_ReelScaling.GetScale());
            pSprite_TallyFrame.SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pPoint_TallyFrameOrig, pControlSprite_ReelScaling.GetMidPosition(), rt_ControlSprite.globalScale));

            pSprite_CreditsWonTally.SetXScale(pControlSprite_ReelScaling.GetXScale());
            pSprite_CreditsWonTally.SetYScale(pControlSprite_ReelScaling.GetYScale());
            pSprite_CreditsWonTally.SetScale(pControlSprite_ReelScaling.GetScale());
            pSprite_CreditsWonTally.SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pPoint_CreditsWonTallyOrig, pControlSprite_ReelScaling.GetMidPosition(), rt_ControlSprite.globalScale));

            pSprite_CreditsWonText.SetXScale(pControlSprite_ReelScaling.GetXScale());
            pSprite_CreditsWonText.SetYScale(pControlSprite_ReelScaling.GetYScale());
            pSprite_CreditsWonText.SetScale(pControlSprite_ReelScaling.GetScale());
            pSprite_CreditsWonText.SetMidPosition(PhantomUtil.InterpolatePointsGlobally(pPoint_CreditsWonTextOrig, pControlSprite_ReelScaling.GetMidPosition(), rt_ControlSprite.globalScale));
           
            pSprite_ReelFrame.Update();
        }

        public override void UpdateBonus()
        {
            // The previous count stays 0 for the first line of a reveal, which the colour-band
            // tests below use to spot the first line.
            int iWinningLineCount = 0;
            int iPrevWinningLineCount = 0;

            // Per-line meter step. For example, a meter height of 0.4 with 100 paylines gives
            // 0.004, so a full set of lines fills the whole meter.
            heatMeterH = heatMeterRect.h / m_iNumberOfPaylines;

            if(GetCurrentBonusID() == REELBOOST_TRANS_IN) // Trans In
            {
                UpdateTransInBonus();
            }
            else if(GetCurrentBonusID() == REELBOOST_TRANS_OUT) // Trans Out
            {
                UpdateTransOutBonus();
            }
            else if(GetCurrentBonusID() == REELBOOST_RETRIGGER) // Retrigger
            {									
                UpdateRetriggerBonus();
            }
            else if(GetCurrentBonusID() == REELBOOST_HEAT_METER) // Heat Meter
            {
                // The timer is updated here rather than in a render pass, so the reveal pace
                // depends on this call each frame.
                pSprite_PaylineTimer.Update();
				
				if(bInstaSpinsEnabled)
				{
					CheckPayoutStatus();
					
					return;
				}
				
                // A press skips the animated reveal. It silences the colour loops, plays the
                // closing sound, empties the meter and counts, then applies every remaining line
                // in one pass and ends the task.
                if(PhantomUtil.IsMouseButtonDown())
                {
                    assetMap_RB.pSample_HEATSHIELD_BLUE.Stop();
                    assetMap_RB.pSample_HEATSHIELD_GREEN.Stop();
                    assetMap_RB.pSample_HEATSHIELD_ORANGE.Stop();
                    assetMap_RB.pSample_HEATSHIELD_RED.Stop();
                    assetMap_RB.pSample_HEATSHIELD_YELLOW.Stop();

                    assetMap_RB.pSample_HEATSHIELD_END.Play();

                    pSprite_HeatMeterSparkle.SetFadeLevel(0);

                    for(int i=0;i<6;i++)
                    {
                        heatMeterRects[i] = new PhantomRect( pList_RBBaseCoords[28].x,
                                                                pList_RBBaseCoords[28].y + pList_RBBaseCoords[28].h,
                                                                pList_RBBaseCoords[28].w,
                                                                0);

                        FSHeatMeterRects[i] = new PhantomRect( pList_RBBaseCoords[57].x,
                                                                    pList_RBBaseCoords[57].y + pList_RBBaseCoords[57].h,
                                                                    pList_RBBaseCoords[57].w,
                                                                    0);

                        iTotalPaylinesOfAKind[i] = 0;
                    }

                    heatMeterY = heatMeterRects[0].y;
                    currentPaylineShown = 0;

                    // Only BONUS-type lines fill the meter; other lines just move the cursor on.
                    while(currentPaylineShown < currentWinningLinesFound.Size())
                    {
                        if((currentWinningLinesFound[currentPaylineShown]).winningLineType == WinningLineTypes.BONUS)
                        {
                            iWinningLineCount = (currentWinningLinesFound[currentPaylineShown]).winningSymbolCount;

                            // Counts are indexed by symbol count minus one, while segments use
                            // symbol count minus three. For example, a 5-symbol line increments
                            // count index 4 and grows segment 2.
                            iTotalPaylinesOfAKind[iWinningLineCount-1]++;

                            if(currentPaylineShown > 0)
                            {
                                iPrevWinningLineCount = (currentWinningLinesFound[currentPaylineShown - 1]).winningSymbolCount;
                            }

                            if(!IsDoingFreeSpins)
                            {
                                pListReelSets[REEL_SET_MAIN].CreatePayline(currentWinningLinesFound[currentPaylineShown]);
                            }
                            else
                            {
                                pListReelSets[REEL_SET_FREE].CreatePayline(currentWinningLinesFound[currentPaylineShown]);
                            }

                            // When the count rises from a non-zero previous count, the new
                            // colour's segment is moved to the current top so it starts where the
                            // last band ended.
                            if(iWinningLineCount > iPrevWinningLineCount && iPrevWinningLineCount != 0)
                            {
                                if(!IsDoingFreeSpins)
                                {
                                    heatMeterRects[iWinningLineCount-3].y = heatMeterY;
                                }
                                else
                                {
                                    FSHeatMeterRects[iWinningLineCount-3].y = heatMeterY;
                                }
                            }

                            // Timer actions are queued even in this instant pass. They make no
                            // visible difference because the task ends below.
                            if(currentPaylineShown < currentWinningLinesFound.Size()-1)
                            {
                                if(iWinningLineCount < (currentWinningLinesFound[currentPaylineShown + 1]).winningSymbolCount)
                                {
                                    pSprite_PaylineTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 250);
                                }
                                else
                                {
                                    pSprite_PaylineTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), heatMeterTimePerLine);
                                }
                            }

                            // Raises the top by one step, then extends the current segment up to
                            // it. For example, with a bottom edge of 0.9 and a step of 0.01, a
                            // first 3-symbol line gives segment 0 y 0.89 and h 0.01. A following
                            // 4-symbol line gives segment 1 y 0.88 and h 0.01.
                            heatMeterY -= heatMeterH;

                            if(!IsDoingFreeSpins)
                            {
                                heatMeterRects[iWinningLineCount-3].y = heatMeterY;
                                heatMeterRects[iWinningLineCount-3].h += heatMeterH;
                            }
                            else
                            {
                                FSHeatMeterRects[iWinningLineCount-3].y = heatMeterY;
                                FSHeatMeterRects[iWinningLineCount-3].h += heatMeterH;
                            }

                            // Tiles 1 to 4 stand for 3 to 6 symbols. Tile 0 is the default payline
                            // view and tile 5 the free-spin view.
                            int iGfxTileIndex = 0;
                            switch(iWinningLineCount)
                            {
                                case 3:
                                iGfxTileIndex = 1;
                                    break;
                                case 4:
                                iGfxTileIndex = 2;
                                    break;
                                case 5:
                                iGfxTileIndex = 3;
                                    break;
                                case 6:
                                iGfxTileIndex = 4;
                                    break;
                            }

                            SetPayDetailsFont(iTotalPaylinesOfAKind[iWinningLineCount-1].ToString(), GetPayDetailsColor(iWinningLineCount));
                            pSprite_PayDetailsGfx.SetCurrentTile(iGfxTileIndex);
                        }
                        currentPaylineShown++;
                    }

                    // After the instant pass, payout continues without the closing sparkle fade or
                    // ClearWinningLines.
                    CheckPayoutStatus();
                }
                else if(pSprite_PaylineTimer.ActionsComplete())
                {
                    // Reveals one line per timer completion until the list runs out.
                    if(currentPaylineShown < currentWinningLinesFound.Size())
                    {
                        if(currentWinningLinesFound[currentPaylineShown].winningLineType == WinningLineTypes.BONUS)
                        {
                            iWinningLineCount = (currentWinningLinesFound[currentPaylineShown]).winningSymbolCount;

                            iTotalPaylinesOfAKind[iWinningLineCount-1]++;

                            if(currentPaylineShown > 0)
                            {
                                iPrevWinningLineCount = (currentWinningLinesFound[currentPaylineShown - 1]).winningSymbolCount;
                            }
                            else
                            {
                                // The first line of the reveal starts the loop sound for its band:
                                // green for 3, yellow for 4, orange for 5, red for 6.
                                switch(iWinningLineCount)
                                {
                                    case 3:
                                        assetMap_RB.pSample_HEATSHIELD_GREEN.Play();
                                        break;
                                    case 4:
                                        assetMap_RB.pSample_HEATSHIELD_YELLOW.Play();
                                        break;
                                    case 5:
                                        assetMap_RB.pSample_HEATSHIELD_ORANGE.Play();
                                        break;
                                    case 6:
                                        assetMap_RB.pSample_HEATSHIELD_RED.Play();
                                        break;		
                                }
                            }

                            if(!IsDoingFreeSpins)
                            {
                                pListReelSets[REEL_SET_MAIN].CreatePayline(currentWinningLinesFound[currentPaylineShown]);
                            }
                            else
                            {
                                pListReelSets[REEL_SET_FREE].CreatePayline(currentWinningLinesFound[currentPaylineShown]);
                            }

                            // The band sound also restarts when the count rises, or when the
                            // previous line was not a BONUS line. In either case the new segment
                            // starts at the current top.
                            if(iWinningLineCount > iPrevWinningLineCount && iPrevWinningLineCount != 0 ||
                                (currentPaylineShown>0 && currentWinningLinesFound[currentPaylineShown - 1].winningLineType != WinningLineTypes.BONUS) )
                            {
                                switch(iWinningLineCount)
                                {
                                    case 3:
                                        assetMap_RB.pSample_HEATSHIELD_GREEN.Play();
                                        break;
                                    case 4:
                                        assetMap_RB.pSample_HEATSHIELD_YELLOW.Play();
                                        break;
                                    case 5:
                                        assetMap_RB.pSample_HEATSHIELD_ORANGE.Play();
                                        break;
                                    case 6:
                                        assetMap_RB.pSample_HEATSHIELD_RED.Play();
                                        break;			
                                }

                                if(!IsDoingFreeSpins)
                                {
                                    heatMeterRects[iWinningLineCount-3].y = heatMeterY;
                                }
                                else
                                {
                                    FSHeatMeterRects[iWinningLineCount-3].y = heatMeterY;
                                }
                            }

                            // The delay before the next line is 250 if that line has more symbols,
                            // which gives a pause at each colour change, and heatMeterTimePerLine
                            // otherwise. The last line queues nothing, so the next completion goes
                            // to the closing branch.
                            if(currentPaylineShown < currentWinningLinesFound.Size()-1)
                            {
                                if(iWinningLineCount < (currentWinningLinesFound[currentPaylineShown + 1]).winningSymbolCount)
                                {
                                    pSprite_PaylineTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 250);
                                }
                                else
                                {
                                    pSprite_PaylineTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), heatMeterTimePerLine);
                                }
                            }

                            heatMeterY -= heatMeterH;

                            // Spreads 40 sparkle tiles over the payline count. For example, with
                            // 100 paylines the divisor is 2.5, so line index 10 uses tile 4 and
                            // index 99 uses tile 39.
                            int HSTileIndex = (int)(currentPaylineShown / (m_iNumberOfPaylines / 40f));
                            pSprite_HeatMeterSparkle.SetCurrentTile(HSTileIndex);
                            // The sparkle sits on the meter's new top edge, centred on segment 0's
                            // x, and the current segment grows by one step.
                            if(!IsDoingFreeSpins)
                            {
                                pSprite_HeatMeterSparkle.SetMidPositionXY( heatMeterRects[0].Center().x, heatMeterY);
                                heatMeterRects[iWinningLineCount-3].y = heatMeterY;
                                heatMeterRects[iWinningLineCount-3].h += heatMeterH;
                            }
                            else
                            {
                                pSprite_HeatMeterSparkle.SetMidPositionXY( FSHeatMeterRects[0].Center().x, heatMeterY);
                                FSHeatMeterRects[iWinningLineCount-3].y = heatMeterY;
                                FSHeatMeterRects[iWinningLineCount-3].h += heatMeterH;
                            }

                            int iGfxTileIndex = 0;
                            switch(iWinningLineCount)
                            {
                                case 3:
                                    iGfxTileIndex = 1;
                                    break;
                                case 4:
                                    iGfxTileIndex = 2;
                                    break;
                                case 5:
                                    iGfxTileIndex = 3;
                                    break;
                                case 6:
                                    iGfxTileIndex = 4;
                                    break;
                            }

                            SetPayDetailsFont(iTotalPaylinesOfAKind[iWinningLineCount-1].ToString(), GetPayDetailsColor(iWinningLineCount));
                            pSprite_PayDetailsGfx.SetCurrentTile(iGfxTileIndex);
                        }
                        currentPaylineShown++;
                    }
                    else if(!bHasPaylineTimerStarted)
                    {
                        // After the last line, the loops are silenced, the closing sound plays and
                        // the sparkle fades over 250. A final 100 timer action is queued so the
                        // next completion ends the task.
                        assetMap_RB.pSample_HEATSHIELD_BLUE.Stop();
                        assetMap_RB.pSample_HEATSHIELD_GREEN.Stop();
                        assetMap_RB.pSample_HEATSHIELD_ORANGE.Stop();
                        assetMap_RB.pSample_HEATSHIELD_RED.Stop();
                        assetMap_RB.pSample_HEATSHIELD_YELLOW.Stop();
                        assetMap_RB.pSample_HEATSHIELD_END.Play();
						
						pSprite_HeatMeterSparkle.ClearActionsQueue();
						pSprite_HeatMeterSparkle.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1,0,250 );

                        bHasPaylineTimerStarted = true;
                        pSprite_PaylineTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 100);
                    }
                    else
                    {
                        // The revealed paylines are cleared before payout continues, so they do
                        // not stay drawn over the next step.
                        ClearWinningLines();

                        CheckPayoutStatus();

                    }
                }
            }
            else if( GetCurrentBonusID() == REELBOOST_6OAK_BONUS ) // 6OfAK
            {
                // Ends the six-of-a-kind display once its overlay timer has finished. If none were
                // found, InitBonus already called CheckPayoutStatus.
                if(pSprite_6OAKindTimer.ActionsComplete())
                {
                    CheckPayoutStatus();
                }
            }
        }

        public override long GetTotalBetAmount(bool includeFeatureBet)
        {
            long lTotalBetAmount = 0;
            // The total bet is always 100 times the bet per line, whatever the flag or the payline
            // count. For example, a bet of 5 per line gives 500.
            lTotalBetAmount = 100L * m_iBetPerLine;

            return lTotalBetAmount;
        }

        public override long GetMaxTotalBetAmount(bool includeFeatureBet)
        {
            long lMaxTotalBetAmount = 0;
            // The maximum uses the same fixed factor of 100 applied to the largest bet per line.
            lMaxTotalBetAmount = 100L * GetMaxBetPerLine();
            return lMaxTotalBetAmount;
        }

        public virtual void SetPayDetailsFont(string textInput, PhantomColor colorInput)
        {
            // Right-aligns the text to three characters and spreads one character per digit
            // sprite. For example, "7" shows as two blanks then 7. Text longer than three shows
            // only its first three characters, as in "1234" showing "123". All digits take the
            // same colour.
            textInput = textInput.PadLeft(3);

            for(int i=0;i<3;i++)
            {
                pSprite_PayDetailsFont[i].SetText(textInput.Substring(i, 1));
                pSprite_PayDetailsFont[i].SetColor(colorInput);
            }
        }

        /// <summary>
        /// Returns a fully transparent colour here, so the line counts written by UpdateBonus and
        /// AdvanceWinningLines are invisible unless this is overridden.
        /// </summary>
        public virtual PhantomColor GetPayDetailsColor(int matchingSymbolCount)
        {
            return new PhantomColor(0, 0, 0, 0);
        }

        public override void AdvanceWinningLines()
        {
            // Runs after the base has moved m_iCurrentWinningLineIndex. It then points the pay
            // details at the line now shown in the active set's list, ignoring an index past the
            // end.
            base.AdvanceWinningLines();

            int iGfxTileIndex = 0;
            WinningLineInfo pWinningLine;

            PhantomArrayList<WinningLineInfo> pCurrentWinLines;
            if(!IsDoingFreeSpins)
            {
                pCurrentWinLines = pListReelSets[REEL_SET_MAIN].GetCurrentWinningLines();
            }
            else
            {
                pCurrentWinLines = pListReelSets[REEL_SET_FREE].GetCurrentWinningLines();
            }

            if(m_iCurrentWinningLineIndex < pCurrentWinLines.Size())
            {
                pWinningLine = pCurrentWinLines[m_iCurrentWinningLineIndex];

                // Shows the revealed-line count for this line's symbol count on the matching tile.
                // For example, a 6-symbol line shows iTotalPaylinesOfAKind[5] on tile 4.
                int tempInt = (pWinningLine).winningSymbolCount;
                switch(tempInt)
                {
                    case 3:
                        iGfxTileIndex = 1;
                        break;
                    case 4:
                        iGfxTileIndex = 2;
                        break;
                    case 5:
                        iGfxTileIndex = 3;
                        break;
                    case 6:
                        iGfxTileIndex = 4;
                        break;
                }

                SetPayDetailsFont(iTotalPaylinesOfAKind[tempInt-1].ToString(), GetPayDetailsColor(tempInt));
                pSprite_PayDetailsGfx.SetCurrentTile(iGfxTileIndex);
					
				// Lines built by SetWinningLinesForBonus replace that with the remembered
				// free-spin count on tile 5.
				if(pWinningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS) // Free Spin symbol win
				{
					SetPayDetailsFont( iNumberOfFreeSpinsWonReminder.ToString(), new PhantomColor(0.16862746f, 0.8745098f, 1.0f, 1));
					pSprite_PayDetailsGfx.SetCurrentTile(5);
				}
            }
        }

        public override void StopStoryboardMusic(float fFadeOutTime)
        {
    	    // Fades the storyboard music only when a sample exists and its first channel is
    	    // playing, so a stopped or absent sample is left untouched.
    	    if(m_pSampleStoryBoardMusic != null && m_pSampleStoryBoardMusic.IsPlaying(0))
            {
                m_pSampleStoryBoardMusic.SetFadeOut(fFadeOutTime, -1, 8);
            }
        }

        protected override void Dispose()
        {
            // The base is disposed first, then every static config flag is set back to true so a
            // later game instance starts from the defaults.
            base.Dispose();

            CONFIG_bUseStandardHeatMeterBonus		= true;
            CONFIG_bUseChangeDenomButton			= true;
            CONFIG_bDisplayPanelMeter				= true;
            CONFIG_bDisplaySpinsRemaining			= true;
            CONFIG_bDisplayMenuButton				= true;
            CONFIG_bDisplayMessageFont				= true;
        }
    }
}
