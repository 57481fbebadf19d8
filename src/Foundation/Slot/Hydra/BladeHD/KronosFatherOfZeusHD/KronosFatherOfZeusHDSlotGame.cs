/*
 * Runs one five-reel slot game on top of HydraBladeSlotGameHD. It builds the symbol tables and
 * five reel sets: the base set, the free-spin set, a four-column stacked respin grid and two
 * hidden anticipation copies. It also sets up celebrations, sprites and bonus logic, then reacts
 * to reel landings. When reel 0 of the base or free-spin set lands three or more Symbols.BONUS,
 * the landing handler schedules TriggerRespin. UpdateBonus then steps iBonusSubstate through the
 * grid's spins, detours through the wheel bonus whenever Symbols.PROGRESSIVEBONUS lands, and
 * finally copies the grid onto the base reels before payout. Waits are queued on pSprite_GameTimer
 * and polled with ActionsComplete, and are mostly not queued with insta spins on; per-spin fields
 * such as iBonusSymbolCount and bDoingRespin are cleared in ResetSpinBasedVariables.
 */
using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.KronosFatherOfZeusHD {

    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    // NOTE: main class for Kronos & Father of Zeus HD game
    public partial class KronosFatherOfZeusHDSlotGame : HydraBladeSlotGameHD {
        #region Constant value declaration
        /// <summary>
        /// Named 0, 1 and 0.5 values used throughout as fade levels, zero delays and half-symbol
        /// offsets, so that every timing call below reads the same constants.
        /// </summary>
        private const float _FLOAT0                             = 0.0f;
        private const float _FLOAT1                             = 1.0f;
        private const float _FLOAT_HALF                         = 0.5f;
        #endregion

        /// <summary>
        /// Symbol tables indexed by symbol id 0 to 18, one for the base reels and the respin grid,
        /// one for free spins. InitSymbolLists fills them and later code edits entries in place:
        /// TransferRespinSymbolsToReelSet gives Symbols.BONUS the pays of Symbols.QUEEN2 and
        /// ResetSpinBasedVariables puts the original pays back on the next spin.
        /// </summary>
        private HydraSymbol[] pSymbols_Main;
        private HydraSymbol[] pSymbols_Free;
        /// <summary>
        /// Five symbols for the wheel bonus, built from pAE_BonusSymbols in InitSymbolLists and
        /// handed to the wheel in InitPostAssetVariables, so InitSymbolLists has to run before
        /// InitPostAssetVariables or the wheel receives a null array.
        /// </summary>
        private HydraSymbol[] pSymbols_Bonus;

        /// <summary>
        /// Source of every texture, comp, sample, font and coordinate this game reads; almost every
        /// method dereferences it, so nothing here may run before InitAssetBundles assigns it.
        /// </summary>
        private KronosFatherOfZeusHDAssetMap assetMap_KronosFatherOfZeusHD;

        /// <summary>
        /// Game-specific win stack over a 5 by 4 grid of cells; it is disabled while paycharts or a
        /// big win are shown and enabled again when they end, and its event listeners are removed
        /// in Dispose.
        /// </summary>
        private KronosFatherOfZeusHDWinstack pKronosWinstack;

        /// <summary>
        /// Durations in this block are milliseconds: they are added to
        /// PhantomUtil.PhantomGetTimeMS() or passed to HydraTime timers next to such values.
        /// </summary>
        protected const float fSymbolShadowOffset = 0.000f;
        /// <summary>
        /// Largest scale a winning symbol reaches, passed to the payline renderer through
        /// GetWinningSymbolMaxScale.
        /// </summary>
        protected const float fWinningSymbolMaxScale = 1.06f;
        /// <summary>
        /// Minimum gap between a reel landing and the start of its bonus-hit sprite; it is also the
        /// floor of the wait before anticipation starts, where a longer bonus-hit animation
        /// replaces it.
        /// </summary>
        protected const float fWaitForReelDebounceDuration = 350.0f;
        protected const float fFreeAwardedScaleTime = 500.0f;

        /// <summary>
        /// Base time a held reel keeps spinning during anticipation. HandleReelLandedEvent adds the
        /// larger of the bonus-hit length and fWaitForReelDebounceDuration, so with no hit
        /// animation the hold is 2800 + 350 = 3150 ms.
        /// </summary>
        protected const float fAnticipationDuration = 2800.0f;
        /// <summary>
        /// Delay before the next reel stops in the ordinary left-to-right stop chain of the base
        /// and anticipation sets, and of the respin grid's reel-level landings when anticipation is
        /// off.
        /// </summary>
        protected const float fReelStopDuration = 250.0f;
        /// <summary>
        /// Gap between the four-reel lightning that opens a respin spin and the single-reel
        /// lightning that follows, so the two strikes do not overlap.
        /// </summary>
        protected const float fRespinFourReelsLightningDuration = 800.0f;

        /// <summary>
        /// Respin grid stop timing: column 0 stops after fRespinFirstReelStopDuration and each
        /// later column 500 ms more in SpinRespinReels, while fRespinReelStopDuration is the delay
        /// used when a landed column re-stops the next unlocked one.
        /// </summary>
        protected const float fRespinReelStopDuration = 500.0f;
        protected const float fRespinFirstReelStopDuration = 1300.0f;
        /// <summary>
        /// Factor applied to each of a respin sub-reel's three default bounce heights in
        /// InitRespinReelSet, giving a smaller bounce than the base reels.
        /// </summary>
        protected const float fRespinReelBounceScale = 0.6f;
        protected const float fRespinExitBackgroundTransitionTime = 2000.0f;

        /// <summary>
        /// Length of each half of the white flash when the respin exits, and the free-spin exit
        /// transition length reported by GetTransitionOutOfFreeSpinModeDuration.
        /// </summary>
        protected const float fReelsTransitionDuration = 250.0f;
        /// <summary>
        /// Stagger between the sub-reels of one respin column, passed to the stacked reel set in
        /// InitRespinReelSet.
        /// </summary>
        protected const float fDelayBetweenStackedReels = 60.0f;

        protected const float fBonusTransitionOffset = 500;
        /// <summary>
        /// Scale the bonus guarantee banner is created with; it sits at the mid point of coordinate
        /// 0 and is only faded in and out, never rescaled.
        /// </summary>
        protected const float fBonusGuaranteeBigScale = 1.6f;
        /// <summary>
        /// Respin count the grid starts with in TriggerRespin; a spin that lands Symbols.QUEEN2 or
        /// Symbols.PROGRESSIVEBONUS raises the total by one, at most once per spin.
        /// </summary>
        protected const int fNumberOfFreeRespinsAwarded = 3;
        protected const float fBackgroundCrossFadeDuration = 500.0f;
        /// <summary>
        /// Reused as a general one-second step: the big win backdrop colour cycle, the fly-off move
        /// and scale, the hold of the bonus guarantee banner, the respin lightning sound fade and
        /// the length of the respin symbol idle action.
        /// </summary>
        protected const float fBigWinColorRotateDuration = 1000.0f;

        // Sprite declartion.
        protected PhantomSprite pSprite_Cloud_Orange;
        protected PhantomSprite pSprite_Cloud_Blue;
        protected PhantomSprite pSprite_Cloud_BluePink;
        protected PhantomSprite pSprite_Cloud_BigWin;

        protected PhantomSprite pSprite_AnticipationSmokeLeft;
        protected PhantomSprite pSprite_AnticipationSmokeRight;
        protected PhantomSprite pSprite_AnticipationSparkles;

        /// <summary>
        /// Reel frame, visible in the base and free games and faded out for the respin;
        /// UpdateScalingSprites copies pSprite_ScalingControl's scales onto it every frame.
        /// </summary>
        protected PhantomSprite pSprite_Frame;
        /// <summary>
        /// Backdrop for the respin grid, faded in by TriggerRespin and out in the
        /// TRANSITION_RESPIN_EXIT step.
        /// </summary>
        protected PhantomSprite pSprite_Respin_Grid;

        /// <summary>
        /// Award panel driven by the free-spin entry and retrigger sequences through different
        /// playback settings and layers; the zoom sprite plays before it and
        /// pSprite_FontFreeSpinsAwarded shows the spin count on top.
        /// </summary>
        protected PhantomSprite pSprite_FreeSpinsAwarded;
        protected PhantomSprite pSprite_FreeSpinsAwardedZoom;

        protected PhantomSprite pSprite_Anticipation;
        protected PhantomSprite pSprite_Lighting_FullScreen;
        protected PhantomSprite pSprite_ClickToStart;
        
        /// <summary>
        /// Reel 0 comps: Grow plays at the respin trigger when three or more Symbols.BONUS land on
        /// reel 0, and TriggerRespin swaps it for the Idle loop, which stays until the respin
        /// exits.
        /// </summary>
        protected PhantomSprite pSprite_Reel1KronosGrow;
        protected PhantomSprite pSprite_Reel1KronosIdle;

        /// <summary>
        /// Respin counter panel; pSprite_FontRespinMeter1 shows the current spin number and
        /// pSprite_FontRespinMeter2 the total, both refreshed whenever either value changes.
        /// </summary>
        protected PhantomSprite pSprite_RespinMeter;

        /// <summary>
        /// Full-screen lightning into and out of the wheel bonus during the respin;
        /// pSprite_TRN_BWIntro_Enter is the big win intro whose hit layers receive up to five
        /// fly-off symbols.
        /// </summary>
        protected PhantomSprite pSprite_BonusReelTransition;
        protected PhantomSprite pSprite_BonusReelTransitionOut;
        protected PhantomSprite pSprite_TRN_BWIntro_Enter;

        /// <summary>
        /// pSprite_ThreeSymbolYellowKronos is placed on reel 0 when exactly three Symbols.BONUS
        /// land there and plays before the reel is shifted by one symbol.
        /// </summary>
        protected PhantomSprite pSprite_BonusGuarantee;
        protected PhantomSprite pSprite_ThreeSymbolYellowKronos;

        /// <summary>
        /// Full-stage flash faded in and out around the respin exit and the big win end;
        /// RenderCelebrations draws it after the celebrations so it covers them.
        /// </summary>
        protected PhantomSprite pSprite_WhiteBox;
        
        // Lightning sprite
        private KronosFatherOfZeusHDLightning kLightning_Reel1KronosLightning;
        /// <summary>
        /// Lightning effects, each wrapping two particle sprites. FourReel strikes the grid at each
        /// respin spin, OneReelAllVersions moves to the respin column due to stop next, the reel 0
        /// effect plays at the trigger and ThreeSymbolYellow plays with the three-symbol
        /// adjustment.
        /// </summary>
        private KronosFatherOfZeusHDLightning kLightning_FourReel;
        private KronosFatherOfZeusHDLightning kLightning_OneReelAllVersions;
        private KronosFatherOfZeusHDLightning kLightning_ThreeSymbolYellow;

        // Lightning and other sprite lists
        private PhantomArrayList<KronosFatherOfZeusHDLightning> pList_RespinSymbolHitLightningSprites;

        /// <summary>
        /// Colour type given to respin lightning. It starts at 0, takes the wheel bonus's ColorType
        /// after each wheel round and returns to COLOR_TYPE_ORANGE when the respin ends.
        /// </summary>
        private int iLightningColor;

        /// <summary>
        /// Short-lived sprites. Bonus hits are cleared at each spin reset, respin hits and their
        /// lightning when the respin exits, fly-offs at big win end, and grow sprites once the grow
        /// bonus finishes; the layer methods update and draw every entry each frame.
        /// </summary>
        private PhantomArrayList<PhantomSprite> pList_BonusHitSprites;
        private PhantomArrayList<PhantomSprite> pList_RespinSymbolHitSprites;
        private PhantomArrayList<PhantomSprite> pList_BigWinFlyOffSymbols;
        private PhantomArrayList<PhantomSprite> pList_SYM_Kronos_Grow;

        // Bonus symbol.
        private int iBonusSymbolCount;
        /// <summary>
        /// Set when reel 4 adds a counted bonus symbol; AddPrePayBonusRoundsToQueue then queues a
        /// wait of one bonus-hit animation so that hit finishes before the free-spin steps start.
        /// </summary>
        private bool bIsReel5Bonus;
        /// <summary>
        /// Step counter shared by the respin state machine (BonusRespinSubState values), the
        /// free-spin entry sequence (0 to 5) and the retrigger sequence
        /// (KronosFatherOfZeusHDFreeSpinsSubstate values); each sets it when it starts, so they
        /// must not run at the same time.
        /// </summary>
        private int iBonusSubstate;

        // Anticipation
        private int iAnticipationReelId;
        /// <summary>
        /// Reel held back for anticipation, always the reel after the one that just landed;
        /// ShowAnticipationReel reads it to reveal that anticipation reel and pick the smoke clip
        /// rects.
        /// </summary>
        private int iAnticipationTimer;
        /// <summary>
        /// Hold time computed when anticipation starts; HandleAnticipationReelLandedEvent reuses it
        /// for every following reel while m_bDoingAnticipation stays set.
        /// </summary>
        private float fNextAnticipationReelStopDuration;
        /// <summary>
        /// Clip rects for the left and right anticipation smoke, chosen in ShowAnticipationReel and
        /// applied in RenderGameOverlay only while the matching smoke sprite is visible.
        /// </summary>
        private PhantomRect iAnticipationLeftSideClipRect;
        private PhantomRect iAnticipationRightSideClipRect;

        // Wheel bonus
        private KronosFatherOfZeusHDWheelBonus pWheelBonus;

        // Respin
        private bool bReturnFromRespin;
        /// <summary>
        /// bDoingRespin makes HandleReelLandedEvent return at once, so the reels TriggerRespin
        /// stops abruptly do not count bonus hits or start anticipation. bReturnFromRespin, set at
        /// respin exit, tells the next spin reset and HandleLosingSpin to undo the respin's
        /// changes.
        /// </summary>
        private bool bDoingRespin;
        /// <summary>
        /// Extra delay before the respin trigger effects. AdjustThreeKronosOnReelOne sets it when
        /// reel 0 holds exactly three Symbols.BONUS, and it is reset to zero at every spin reset.
        /// </summary>
        private float fDelayBeforeTriggeringRespinBonus;
        /// <summary>
        /// Decided in SetupPostSpinVariables from reel 0's final stop: false when three or more
        /// Symbols.BONUS will show there, which blocks skill stops on the base and free-spin sets
        /// for that spin.
        /// </summary>
        private bool bGameAllowSkillStop;

        /// <summary>
        /// Respin meter values. iRespinBoltCount counts Symbols.PROGRESSIVEBONUS locked in the last
        /// spin and sizes the wheel round. bRespinBoltOrKronosFound lets the total grow only once
        /// per spin. bRespinInit stays false until TriggerRespin has finished, and the INIT step
        /// waits for it.
        /// </summary>
        private int iRespinCurrentCount;
        private int iRespinTotalCount;
        private int iRespinBoltCount;
        private bool bRespinBoltOrKronosFound;
        private bool bRespinInit;

        /// <summary>
        /// Created fresh in each TriggerRespin; chooses every sub-reel's stop in SpinRespinReels
        /// and decides the end of the respin, unless the disable-logic cheat is on.
        /// </summary>
        private KronosFatherOfZeusHDRespinLogic pRespinLogic;

        // Big win
        private int iBigWinBackdropColorTimer;
        /// <summary>
        /// Big win backdrop colour cycle: the id of the timer that calls RotateBigWinBackdropColor,
        /// and the current index into its five-colour table.
        /// </summary>
        private int iBigWinColorIdx;

        // Infotext
        private HydraInfotext pInfotext_Base;

        /// <summary>
        /// Normalised stage centre, used as the start position of particle sprites that are moved
        /// into place later.
        /// </summary>
        private PhantomPoint _CENTER = new PhantomPoint(0.5f, 0.5f);
        protected PhantomSprite pSprite_RespinLogo = new PhantomSprite();
        /// <summary>
        /// Never drawn; used only as an action queue. States queue dummy actions, sounds and sound
        /// fades on it and move on once ActionsComplete() reports the queue finished.
        /// </summary>
        protected PhantomSprite pSprite_GameTimer = new PhantomSprite();
        protected PhantomSprite pSprite_FontFreeSpinsAwarded = new PhantomSprite();
        protected PhantomSprite pSprite_FontRespinMeter1 = new PhantomSprite();
        protected PhantomSprite pSprite_FontRespinMeter2 = new PhantomSprite();
        
        // HACK : Fix for HG-331
        private bool bIsCollactablesEnabled = true;

        // variables
        private float fSymbolHeight;
        /// <summary>
        /// Respin column whose first sub-reel landing has been handled this spin, or -1 before any.
        /// HandleReelLandedEventForStackedReels compares against it so its per-column work runs
        /// once per column.
        /// </summary>
        private int iCurrentRespinReel = -1;

        // Global reelframe scaling
        private PhantomSprite pSprite_ScalingControl = new PhantomSprite();

        /// <summary> 
        /// TRUE to track bonus wheel jackpots, FALSE otherwise.
        /// </summary>
        public bool bTrackJackpotFrequencies;

        /// <summary>
        /// Cheat button indexes and state. iCheatBonusWheelJackpotIdx runs from -1 (off) through
        /// the jackpot types and is passed to the math model each time it changes.
        /// </summary>
        protected int iCheatBonusWheelButtonIdx;
        protected int iCheatBonusWheelJackpotIdx = -1;

        protected int iCheatRespinPauseButtonIdx;
        protected int iCheatDisableRespinLogicButtonIdx;

        protected int iCheatTotalPaylinesButtonIdx;

        /// <summary>
        /// bCheatRespinPause keeps the INIT step from starting another respin spin;
        /// bCheatDisableRespinLogic bypasses pRespinLogic, forcing blank stops and ending by count;
        /// bCheatTotalPaylinesStay is pushed to both line-paying reel sets.
        /// </summary>
        protected bool bCheatRespinPause;
        protected bool bCheatDisableRespinLogic;
        protected bool bCheatTotalPaylinesStay;

        #region Delegates
        /// <summary>  
        /// A delegate to handle a big win.
        /// </summary>
        public delegate void DelegateHandleBigWin(int state, int level);
        #endregion

        /// <summary> 
        /// Default constructor.
        /// </summary>
        public KronosFatherOfZeusHDSlotGame() {
        }

        /// <summary> 
        /// TRUE if the game has post spin data support, FALSE otherwise. 
        /// </summary>   
        public override bool HasPostSpinDataSupport {
            get { return true; }
        }

        /// <summary> 
        /// Gets the intro music sound. 
        /// </summary>
        ///
        /// <returns> 
        /// The intro music.
        /// </returns>
        public override PhantomSample GetIntroMusic() {
            return assetMap_KronosFatherOfZeusHD.pSample_PROG_WHEEL_AWARDv2;
        }

        /// <summary> 
        /// Collectables enabled.
        /// </summary>
        ///
        /// <returns> 
        /// true if it succeeds, false if it fails. 
        /// </returns>
        public override bool CollectablesEnabled() {
            // Always true here; collectables are actually switched through
            // pSlotCollectablesManager.bEnabled, which TriggerRespin turns off and
            // ResetSpinBasedVariables restores after a respin.
            return true;
        }

        /// <summary> 
        /// Sets up the collectables information.
        /// </summary>
        ///
        /// <param name="collectableInfo"> Information describing the collectable. </param>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo) {
            // After the base setup, registers reel set info for sets 0 and 1. It then adds filter
            // entries: table 2 receives every (r, c) pair with both values from 0 to 3, and tables
            // 3 and 4 each receive value 63 for c from 0 to 4.
            base.SetupCollectablesInfo(collectableInfo);

            collectableInfo.SetReelSetInfo(0, 20, -1);
            collectableInfo.SetReelSetInfo(1, 20, 92);

            //Four queen symbol.
            for (int r = 0; r < 4; r++)
            {
                for (int c = 0; c < 4; c++)
                {
                    pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, r, c);
                }
            }

            //Jackpot symbol
            for (int c = 0; c < 5; c++)
            {
                pSlotCollectablesManager.filterTableController.ReelFilterAdd(3, c, 63);
                pSlotCollectablesManager.filterTableController.ReelFilterAdd(4, c, 63);
            }
            
        }

        /// <summary> 
        /// Initialises the pre asset variables.
        /// </summary>
        public override void InitPreAssetVariables() {
            // Base defaults first, then this game's line setup: 40 paylines all bet, the
            // configured default bet per line, a feature bet of 35, and free-spin wins reported as
            // BONUS line types.
            base.InitPreAssetVariables();

            m_iNumberOfPaylines = 40;
            m_iPaylinesBetCount = m_iNumberOfPaylines;

            m_iBetPerLine = (long)SlotGame.CONFIG_defaultBetPerLine;
            m_iFeatureBet = 35;
            m_iPaylinesBetCount = m_iNumberOfPaylines;

            freeSpinsLineType = WinningLineTypes.BONUS;
        }

        /// <summary> 
        /// Initialises the post asset variables.
        /// </summary>
        public override void InitPostAssetVariables() {
            base.InitPostAssetVariables();

            // Needs the asset map, the math model and pSymbols_Bonus, so InitAssetBundles,
            // InitMathModel and InitSymbolLists must already have run.
            pWheelBonus = new KronosFatherOfZeusHDWheelBonus(assetMap_KronosFatherOfZeusHD, (mathModel as KronosFatherOfZeusHDMathModel), pSymbols_Bonus, ShowAsCash);
            // The win stack gets the 5 by 4 cells from GetWinstackCells plus the grid overlay
            // texture at coordinate 67's mid point, and is reset before first use.
            pKronosWinstack = new KronosFatherOfZeusHDWinstack(GetWinstackCells(), assetMap_KronosFatherOfZeusHD.pTexture_WintackGridOverlay, assetMap_KronosFatherOfZeusHD.coordLoader.GetMidPoint(67));
            pKronosWinstack.Reset(true);
            // Storyboard music selector created with the bounds 0 and 8.
            pStoryboardMusicSelector = new RandomWithoutRepeat(0, 8);

            // First respin lightning colour; later colours come from the wheel bonus.
            iLightningColor = 0;
        }

        /// <summary>  
        /// Initialises the asset bundles.
        /// </summary>
        ///
        /// <param name="pLoadedBundles"> The loaded bundles. </param>
        /// <param name="stageWidth">     Width of the stage. </param>
        /// <param name="stageHeight">    Height of the stage. </param>
        public override void InitAssetBundles(System.Collections.Generic.Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // The bundle key must be present in pLoadedBundles, since the Dictionary indexer
            // throws KeyNotFoundException for a missing key and the asset map would never be
            // built.
            assetMap_KronosFatherOfZeusHD = new KronosFatherOfZeusHDAssetMap(pLoadedBundles["KronosFatherOfZeusHD.unity3d"], stageWidth, stageHeight);
        }

        /// <summary> 
        /// Initialises the payline configuration data. 
        /// </summary>
        protected override void InitPaylineConfigData() {
            // Payline shapes and colours come from the shared base asset map's 40-line text asset,
            // not from this game's bundle, and are later read by GetSlotSymbolPositionsForPayline.
            pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_40_Lines_Blade"));
        }

        /// <summary> 
        /// Initialises the HUD coordinates array. 
        /// </summary>
        protected override void InitCoords() {
            base.InitCoords();

            #region coordinate assignment
            // Slot 0 of the base coordinates covers the whole stage in normalised units.
            pList_HydraBaseCoords[0] = new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);
            // Reel frame rect from coordinate 0, centred vertically with y = (1 - h) / 2; a height
            // of 0.8 gives y = 0.1. The clone keeps this first entry unaffected by the edits
            // below.
            PhantomRect _rect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(0);

            _rect.y = (1.0f - _rect.h) / 2.0f;
            pList_HydraBladeCoords[0] = _rect.Clone();

            // The second entry is a zero-height rect at y + h, which is 0.9 in the example above;
            // it is the edited rect itself, with no further change after this point.
            _rect.y += _rect.h;
            _rect.h = 0.0f;
            pList_HydraBladeCoords[1] = _rect; // game reel top shelf;

            // scaling vars
            InitScalingVariables();
            #endregion
            
        }

        /// <summary> 
        /// Initialises the math model.
        /// </summary> 
        public override void InitMathModel() {
            base.InitMathModel();

            // The math model must exist before InitSymbolLists reads symbol pays and InitReelSets
            // reads reel probabilities from it.
            mathModel = new KronosFatherOfZeusHDMathModel();
            mathModel.SetMathLoader(assetMap_KronosFatherOfZeusHD.mathLoader);
            mathModel.InitMathVars();
        }

        /// <summary> 
        /// Initialises the symbol lists.
        /// </summary>
        protected override void InitSymbolLists() {
            #region Assigning Symbols
            // Coordinate 23 gives the one symbol size used for every main and free symbol; its
            // height is kept in fSymbolHeight for grow-sprite offsets and the three-symbol trigger
            // delay.
            PhantomRect _rectSymbol = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(23);
            fSymbolHeight = _rectSymbol.h;

            // Main reel symbol
            pSymbols_Main = new HydraSymbol[19];
            // For each of the 19 ids: a regular animation when the asset map has one, otherwise an
            // AE comp on an empty tile map, with an overlay comp added for ids 9 and 0.
            pSymbols_Free = new HydraSymbol[19];
            
            // Setup the symbol map and the hydra symbols
            for (int i = 0; i < 19; i++) {
                HydraSymbol m_Symbol;

                #region pSymbols_Main

                // symbols multi-dimensional array, based on animation or not
                if (assetMap_KronosFatherOfZeusHD.pAnims_MainSymbols[i] != null) {
                    // This symbol uses a regular animation
                    m_Symbol = new HydraSymbol(i, assetMap_KronosFatherOfZeusHD.pAnims_MainSymbols[i], _rectSymbol.w, _rectSymbol.h);
                }
                else {
                    // This symbol uses an After-Effect comp
                    if (i == 13) {
                        // Id 13 in the main table uses the unclipped symbol variant; the free
                        // table has no such case and uses the plain type for every id.
                        m_Symbol = new HydraSymbolUnclipped(i, new AnimatingTileMap(), _rectSymbol.w, _rectSymbol.h, false);
                    }
                    else {
                        m_Symbol = new HydraSymbol(i, new AnimatingTileMap(), _rectSymbol.w, _rectSymbol.h);
                    }

                    // Overlay comps are added after the main comp, so ids 9 and 0 carry two comps;
                    // an id with neither an animation nor a comp keeps only the empty tile map.
                    if (assetMap_KronosFatherOfZeusHD.pAE_MainSymbols[i] != null) {
                        m_Symbol.SetAECompAsSymbolAnimation(assetMap_KronosFatherOfZeusHD.pAE_MainSymbols[i]);

                        if (i == 9) {
                            m_Symbol.SetAECompAsSymbolAnimation(assetMap_KronosFatherOfZeusHD.ae_Sym_Kronos_Winning_1_Overlay);
                        }
                        else if (i == 0) {
                            m_Symbol.SetAECompAsSymbolAnimation(assetMap_KronosFatherOfZeusHD.ae_BG_SYM_WildOverlay);
                        }
                    }
                }

                // Pays come from the math model by id, so both tables pay the same per id until
                // TransferRespinSymbolsToReelSet swaps the Symbols.BONUS entries.
                m_Symbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                pSymbols_Main[i] = m_Symbol;

                #endregion

                #region pSymbols_Free

                // symbols multi-dimensional array, based on animation or not
                if (assetMap_KronosFatherOfZeusHD.pAnims_FreeSymbols[i] != null) {
                    // This symbol uses a regular animation
                    m_Symbol = new HydraSymbol(i, assetMap_KronosFatherOfZeusHD.pAnims_FreeSymbols[i], _rectSymbol.w, _rectSymbol.h);
                }
                else {
                    // This symbol uses an After-Effect comp
                    m_Symbol = new HydraSymbol(i, new AnimatingTileMap(), _rectSymbol.w, _rectSymbol.h);

                    if (assetMap_KronosFatherOfZeusHD.pAE_FreeSymbols[i] != null) {
                        m_Symbol.SetAECompAsSymbolAnimation(assetMap_KronosFatherOfZeusHD.pAE_FreeSymbols[i]);

                        if (i == 9) {
                            m_Symbol.SetAECompAsSymbolAnimation(assetMap_KronosFatherOfZeusHD.ae_Sym_Kronos_Winning_1_Overlay);
                        }
                        else if (i == 0) {
                            m_Symbol.SetAECompAsSymbolAnimation(assetMap_KronosFatherOfZeusHD.ae_BG_SYM_WildOverlay);
                        }
                    }
                }
                m_Symbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                pSymbols_Free[i] = m_Symbol;

                #endregion
                
            }// i

            // Payline and symbol pay control variables
            pSymbols_Main[(int)Symbols.BONUS].SetRenderBehavior(true, true);
            pSymbols_Main[(int)Symbols.QUEEN4].SetRenderBehavior(true, true);
            pSymbols_Main[(int)Symbols.WILD].SetRenderBehavior(true, true);
            pSymbols_Main[(int)Symbols.QUEEN2].SetRenderBehavior(true, true); 

            // WILD and SCATTER get wild behaviour and QUEEN4 is flagged as the bonus symbol that
            // HandleBonusHit and SetTriggerBonusPayline look for; above, BONUS, QUEEN4, WILD and
            // QUEEN2 get the same render behaviour.
            pSymbols_Main[(int)Symbols.WILD].SetWildBehavior(true, false);
            pSymbols_Main[(int)Symbols.QUEEN4].SetIsBonusSymbol(true);
            pSymbols_Main[(int)Symbols.SCATTER/*5JACKPOT*/].SetWildBehavior(true,false);

            // The free table repeats the wild and bonus flags but gives render behaviour only to
            // QUEEN4 and WILD.
            pSymbols_Free[(int)Symbols.QUEEN4].SetRenderBehavior(true, true);
            pSymbols_Free[(int)Symbols.WILD].SetRenderBehavior(true, true);

            pSymbols_Free[(int)Symbols.WILD].SetWildBehavior(true, false);
            pSymbols_Free[(int)Symbols.QUEEN4].SetIsBonusSymbol(true);
            pSymbols_Free[(int)Symbols.SCATTER/*5JACKPOT*/].SetWildBehavior(true, false);

            // create bonus symbols
            pSymbols_Bonus = new HydraSymbol[5];
            // Five wheel symbols sized by coordinate 39, each animated only by its comp from
            // pAE_BonusSymbols.
            PhantomRect _rectBonusSymbol = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(39);
            for (int i = 0; i < 5; i++) {
                HydraSymbol m_Symbol;
                m_Symbol = new HydraSymbol(i, new AnimatingTileMap(), _rectBonusSymbol.w, _rectBonusSymbol.h);
                m_Symbol.SetAECompAsSymbolAnimation(assetMap_KronosFatherOfZeusHD.pAE_BonusSymbols[i]);
                pSymbols_Bonus[i] = m_Symbol;

            }

            // clip rectangle of reel 2 and 3 (Kronos grow)
            assetMap_KronosFatherOfZeusHD.ae_BG_SYM_Kronos_GROW_2.CreateRelativeClipRect(assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(24));
            // Clip rects for the grow comps: the two-tall comp uses coordinate 24, the three-tall
            // one 25 and the four-tall one reel 0's rect, the same rect InitPhantomSprites clips
            // the reel 0 grow sprite to.
            assetMap_KronosFatherOfZeusHD.ae_BG_SYM_Kronos_GROW_3.CreateRelativeClipRect(assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(25));
            assetMap_KronosFatherOfZeusHD.ae_BG_SYM_Kronos_GROW_4.CreateRelativeClipRect(GetRectForReel(0));

            #endregion
        }

        /// <summary> 
        /// Initialises the reel sets. 
        /// </summary>
        protected override void InitReelSets() {
            // Each call appends to pListReelSets, so the order here decides every set's list
            // position. Later code reads positions 0 and 2 directly and also reads through
            // KronosFatherOfZeusHDReelSetIndexes, so the order must stay: normal, free spins,
            // respin grid, then the two anticipation sets.
            InitReelSet((int)KronosFatherOfZeusHDReelSetIndexes.NORMAL, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as KronosFatherOfZeusHDMathModel).GetReelProbsForSet((int)KronosFatherOfZeusHDReelSetIndexes.NORMAL));
            InitReelSet((int)KronosFatherOfZeusHDReelSetIndexes.FREESPINS, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as KronosFatherOfZeusHDMathModel).GetReelProbsForSet((int)KronosFatherOfZeusHDReelSetIndexes.FREESPINS));

            // Only the normal set starts active and visible; ToggleReelSet also turns on its line
            // broadcasting, and broadcasting is then turned on for the free-spin set as well.
            ToggleReelSet((int)KronosFatherOfZeusHDReelSetIndexes.NORMAL, true);

            pListReelSets.At((int)KronosFatherOfZeusHDReelSetIndexes.NORMAL).SetDoBroadcastLineInfo(true);
            pListReelSets.At((int)KronosFatherOfZeusHDReelSetIndexes.FREESPINS).SetDoBroadcastLineInfo(true);

            #region INIT RESPIN SET - int iSetID = 2;

            // The respin grid uses the main symbol table with the BONUS set's reel probabilities.
            InitRespinReelSet((int)KronosFatherOfZeusHDReelSetIndexes.BONUS, m_iBetPerLine, pSymbols_Main, (mathModel as KronosFatherOfZeusHDMathModel).GetReelProbsForSet((int)KronosFatherOfZeusHDReelSetIndexes.BONUS));

            // Anticipation sets.
            InitAnticipationReelSet((int)KronosFatherOfZeusHDReelSetIndexes.ANTICIPATION_BG, m_iBetPerLine, pSymbols_Main, (mathModel as KronosFatherOfZeusHDMathModel).GetReelProbsForSet(0));
            // The anticipation sets use the probabilities of sets 0 and 1, so their strips match
            // the normal and free-spin reels they copy; the resets then place each one stop behind
            // its source.
            InitAnticipationReelSet((int)KronosFatherOfZeusHDReelSetIndexes.ANTICIPATION_FG, m_iBetPerLine, pSymbols_Free, (mathModel as KronosFatherOfZeusHDMathModel).GetReelProbsForSet(1));

            ResetAnticipationReelSet((int)KronosFatherOfZeusHDReelSetIndexes.ANTICIPATION_BG);
            ResetAnticipationReelSet((int)KronosFatherOfZeusHDReelSetIndexes.ANTICIPATION_FG);

            #endregion
        }

        /// <summary> 
        /// Initialises the reel set with the given ID, bet per line, symbols, paylines, payline colours 
        /// and reel probabilities. Also does some symbol-specific setup. 
        /// </summary>  
        /// <param name="iSetID">           Setd Identifier. </param>
        /// <param name="betPerLine">       The bet per line. </param>
        /// <param name="symbols">          The symbols. </param>
        /// <param name="paylines">         The paylines. </param>
        /// <param name="paylineColors">    The paylines colours. </param>
        /// <param name="reelProbs">        The reel probabilities. </param>
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs) {
            // instantiate the reel set
            HydraReelSet reelSet = new KronosFatherOfZeusHDReelSet(ShowAsCash);

            // attach & set 
            reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            // Every normal and free-spin landing goes through HandleReelLandedEvent, which counts
            // bonus hits, chains the next stop, runs anticipation and detects the respin trigger.
            // The set starts inactive and hidden; InitReelSets enables the one in use.
            reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            reelSet.SetReelSetID(iSetID);
            reelSet.AttachPaylineShapes(paylines);
            reelSet.AttachPaylineColors(paylineColors);
            reelSet.SetBetPerLine(betPerLine);
            reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            reelSet.AttachPaylineRenderer(GetPaylineRenderer());
            reelSet.SetIsActive(false);
            reelSet.SetIsVisible(false);
            reelSet.SetDoBroadcastLineInfo(false);
            

            // add reels
            for (int i = 0; i < 5; i++) {
                // Five reels, each placed on its own rect from GetRectForReel and scaling toward
                // the centre of the reel frame coordinate set in InitCoords.
                HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], 4, GetRectForReel(i), true);
                reel.SetMinimumScalePosition(pList_HydraBladeCoords[0].Center());
                reel.SetUseDirectSymbolSizeOption(true);
                reelSet.Add(reel);
            }
            
            
            // init reel set
            reelSet.Init();
            // Appending here fixes this set's position in pListReelSets.
            pListReelSets.Add(reelSet);
            
        }

        /// <summary> 
        /// Gets the payline renderer.
        /// </summary>
        ///
        /// <returns> 
        /// The payline renderer.
        /// </returns>
        private HydraPaylineRenderer GetPaylineRenderer() {

            // The renderer scales winning symbols about x 0.5 and coordinate 0's y, with no shadow
            // offset. It is built with m_fPaylineCycleRate * 0.3, which SetPaylineCycleRate then
            // replaces with GetPaylineCycleInterval().
            PhantomPoint _voidShadowOffset = new PhantomPoint(0.0f, 0.0f);
            PhantomPoint _paylineScalePositionRatio = new PhantomPoint(0.5f, (assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(0).y));
            HydraSymbolScalingPaylineRenderer _tmpRenderer = new HydraSymbolScalingPaylineRenderer(GetGlobalReelframeScale, pWinstack, GetWinningSymbolMaxScale(), m_fPaylineCycleRate * 0.3f, _paylineScalePositionRatio, null, null, assetMap_KronosFatherOfZeusHD.pTexture_SymShadows[0], _voidShadowOffset);

             
            // allow more than one cloned symbol to animate if more than one payline simultaneously display the same symbol, i.e. for Bonus
            _tmpRenderer.SetShouldAllClonedSymbolsAnimate(true);

            // set the payline cycle rate
            _tmpRenderer.SetPaylineCycleRate(GetPaylineCycleInterval());
            // Each of the 19 main symbols gets its own shadow texture as its void texture,
            // replacing shadow 0 passed to the constructor; every reel set calls this method and
            // gets its own renderer.
            for (int i = 0; i < 19; i++) {
                _tmpRenderer.SetCustomVoidTextureForSymbol(pSymbols_Main[i], assetMap_KronosFatherOfZeusHD.pTexture_SymShadows[i]);
            }

            return _tmpRenderer;
        }

        /// <summary> 
        /// Initialises the celebrations. 
        /// </summary>
        public override void InitCelebrations() {
            // instantiate the celebrations
            pSlotCelebrationManager = new KronosFatherOfZeusHDSlotCelebrations(ShowAsCash, bCountupFreeSpinsInstantly);

            // add bangups & stingers
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetBangups(assetMap_KronosFatherOfZeusHD.pSamples_LiquidBangUps);
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetStingers(assetMap_KronosFatherOfZeusHD.pSamples_LiquidStingers);

            // add arrays of particles & beams
            (pSlotCelebrationManager as KronosFatherOfZeusHDSlotCelebrations).AddMainParticleSystemSprite(GetBigWinCoinSpraySprite(), (int)KronosFatherOfZeusHDSlotCelebrations.MainParticleSystemIndexes.COIN_SPRAY);

            // The celebration manager is configured in several steps here: particles and beams,
            // fader and fonts, meter art and sounds, the scaling control sprite so celebrations
            // follow the reel frame, the big win word and flame assets, and HandleBigWinEvent as
            // the delegate that drives this game's big win visuals.
            pSlotCelebrationManager.AddMainParticleSystem(assetMap_KronosFatherOfZeusHD.pParticle_BW_FireWorksTrail, (int)KronosFatherOfZeusHDSlotCelebrations.MainParticleSystemIndexes.BIG_WIN);
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetUsingWinMeter(true);
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).InitBigWinBeams(null);

            // initialise the big win background fader sprite
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).InitBigWinFaderSprite(assetMap_KronosFatherOfZeusHD.pTexture_Dummy, 0.75f);
      

            // set the win meter font
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetBigWinFont(assetMap_KronosFatherOfZeusHD.pFont_BigWin_Tally, assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(43));

            // init the win meter glow sprite sprite
            (pSlotCelebrationManager as KronosFatherOfZeusHDSlotCelebrations).InitBigWinMeterGlowAndFlashSprite(PhantomSpriteFactory.CreateParticleSprite(assetMap_KronosFatherOfZeusHD.pParticle_FG_Tally_Lightning, assetMap_KronosFatherOfZeusHD.coordLoader.GetMidPoint(43), 1.0f, true, true));

            // add the big win meter background texture and countup rect
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).AddBigWinMeterBackgroundTextureAndCountupRect(pAssetMap_Blade.pTexture_BigWinMeter, pList_HydraBladeCoords[16], pList_HydraBladeCoords[17]);

            // init the big win coin sounds
            PhantomSample[] bigWinCoinSounds = pAssetMap_Blade.pSample_Coins;
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetBigWinSounds(bigWinCoinSounds[0], bigWinCoinSounds[1], bigWinCoinSounds[2]);

            // set scaling control sprite
            (pSlotCelebrationManager as KronosFatherOfZeusHDSlotCelebrations).SetScalingControlSprite(GetGlobalReelframeScalingSprite());

            // Huge win big win words 
            (pSlotCelebrationManager as KronosFatherOfZeusHDSlotCelebrations).InitBigWinWordAssets(assetMap_KronosFatherOfZeusHD.pSamples_BW_Words, assetMap_KronosFatherOfZeusHD.sBigWin_Words, assetMap_KronosFatherOfZeusHD.pFont_BigWinOverlay, assetMap_KronosFatherOfZeusHD.coordLoader.GetMidPoint(0));

            // add fire flames to Big Win celebration
            (pSlotCelebrationManager as KronosFatherOfZeusHDSlotCelebrations).InitBigWinFireFlames(assetMap_KronosFatherOfZeusHD.ae_FG_FireBowls_AECompData, assetMap_KronosFatherOfZeusHD.pParticle_BW_FireFlames);

            // add handle bigwin delegate
            (pSlotCelebrationManager as KronosFatherOfZeusHDSlotCelebrations).SetBigWinDelegate(HandleBigWinEvent);

            // add fire sounds
            (pSlotCelebrationManager as KronosFatherOfZeusHDSlotCelebrations).SetKrononsBigWinSounds(assetMap_KronosFatherOfZeusHD.pSample_ELECTRICITY_20_SEC, assetMap_KronosFatherOfZeusHD.pSample_KSOZ_FireworkLoop);

            // set clear assets delay
            (pSlotCelebrationManager as KronosFatherOfZeusHDSlotCelebrations).SetBigWinClearAssetsDelay(250.0f);

            // init Free Spins samples
            pSlotCelebrationManager.InitFreeSpinSamples(assetMap_KronosFatherOfZeusHD.pSample_FS_MUSIC_EDIT_2_RmnDnsty, null, null);
            
        }

        /// <summary> 
        /// Gets the big win coin spray sprite.
        /// </summary>
        ///
        /// <returns> 
        /// The big win coin spray sprite.
        /// </returns>
        private PhantomSprite GetBigWinCoinSpraySprite() {
            // create the animating particles sprite for the coin spray
            PhantomSprite _coinSpraySprite = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_CEL_Attach_CoinSpin_AECompData, 1.0f);
            // Layer 0 of the coin spin comp is replaced by the coin spray particles, and attached
            // layers are set to animate together so the spray runs alongside the comp.
            _coinSpraySprite.GetAEComp().ReplaceLayerWithPhantomSprite(0, CreateParticlesSprite(assetMap_KronosFatherOfZeusHD.pParticle_BW_CoinSpray, 1.0f), false);
            _coinSpraySprite.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            return _coinSpraySprite;
        }

        /// <summary> 
        /// Initialises the phantom sprites. 
        /// </summary>
        public override void InitPhantomSprites() {
            base.InitPhantomSprites();



            // create white box
            pSprite_WhiteBox = new PhantomSprite();
            // The white box covers the whole stage and stays invisible until a flash is queued on
            // it.
            pSprite_WhiteBox.CreateFromPhantomTexture(assetMap_HydraBase.pTexture_whiteBox);
            pSprite_WhiteBox.SetScale(1.0f);
            pSprite_WhiteBox.SetDesiredDimensions(1.0f, 1.0f);
            pSprite_WhiteBox.SetFadeLevel(0.0f);
            pSprite_WhiteBox.SetMidPositionXY(0.5f, 0.5f);

            // respin logo
            pSprite_RespinLogo.CreateFromPhantomTexture(assetMap_KronosFatherOfZeusHD.pTexture_RespinLogo);
            // The respin logo sits at coordinate 68, the same point as the base infotexts;
            // TriggerRespin fades it in as it disables the infotexts.
            pSprite_RespinLogo.SetMidPosition(assetMap_KronosFatherOfZeusHD.coordLoader.GetMidPoint(68));
            pSprite_RespinLogo.SetFadeLevel(0.0f);
            
            // The frame and the orange clouds are created fully visible for the base game; every
            // other comp sprite made through CreateAnimatingAECompSprite starts at fade 0 and is
            // faded in when used.
            pSprite_Frame = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_PLT_Bkg_Frame, 1.0f);
            
            // respin grid
            pSprite_Respin_Grid = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_PLT_FG_Bkg_Frame);

            // Bonus lightning transition 1
            pSprite_BonusReelTransition = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_TRN_Lightning_Respin_BnsReel);

            // Bonus lightning transition 2
            pSprite_BonusReelTransitionOut = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_Respin_Fullscreen_LightningExit);

            // Three symbol
            pSprite_ThreeSymbolYellowKronos = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_SYM_KronosHit_02);

            // Cloud
            pSprite_Cloud_Orange = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_Bkg_PLT_BG_Clouds, 1.0f);
            pSprite_Cloud_BluePink = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_Bkg_PLT_GradientClouds);
            pSprite_Cloud_Blue = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_Bkg_PLT_Respin_Clouds);
            pSprite_Cloud_BigWin = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_Bkg_PLT_BigWinClouds);
            // The big win clouds start tinted with the first colour of RotateBigWinBackdropColor's
            // table, matching iBigWinColorIdx = 0, so the first colour shift starts from the
            // colour already shown.
            pSprite_Cloud_BigWin.SetColor(new PhantomColor(118.0f/255.0f, 192.0f/255.0f, 67.0f/255.0f, 1.0f));
            pSprite_Cloud_BigWin.SetFadeLevel(0.0f);

            iBigWinColorIdx = 0;
            
            // Anticiation Smoke
            pSprite_AnticipationSmokeLeft = CreateParticlesSprite(assetMap_KronosFatherOfZeusHD.pParticle_AnticipationSmokeLeft);
            pSprite_AnticipationSmokeRight = CreateParticlesSprite(assetMap_KronosFatherOfZeusHD.pParticle_AnticipationSmokeRight);
            pSprite_AnticipationSparkles = CreateParticlesSprite(assetMap_KronosFatherOfZeusHD.pParticle_AnticipationSparkles);

            // Free spins
            pSprite_FreeSpinsAwarded = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_FreeSpinsAwarded);
            // The anticipation sprite is built from a clone of the anticipation comp rather than
            // the shared asset.
            pSprite_Anticipation = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_BonusAnticipation.Clone());
            pSprite_FreeSpinsAwardedZoom = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_FreeSpinsAwardedZoom);
            pSprite_Lighting_FullScreen = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_Lightning_FullScreen);
            pSprite_ClickToStart = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_FreeSpinsAwarded_ClickToStart);

            // Respin meter
            pSprite_RespinMeter = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_FG_RespinMeter);

            // Reel 1 Kronos
            pSprite_Reel1KronosGrow = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_BG_SYM_Kronos_GROW_4);
            // Grow and idle sprites are centred on reel 0's rect, and the grow sprite is clipped
            // to it so the growing art stays inside the reel.
            pSprite_Reel1KronosGrow.SetMidPosition(GetRectForReel(0).Center());
            pSprite_Reel1KronosGrow.GetAEComp().CreateRelativeClipRect(GetRectForReel(0));

            pSprite_Reel1KronosIdle = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_Kronos_Sym_A_4HighGrowLoop);
            pSprite_Reel1KronosIdle.SetMidPosition(GetRectForReel(0).Center());

            pSprite_TRN_BWIntro_Enter = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_TRN_Intro_Enter);

            // Text sprites start empty and invisible; their text is set when the free-spin award
            // or the respin meter is shown.
            pSprite_FontFreeSpinsAwarded.CreateFromText("", assetMap_KronosFatherOfZeusHD.pFont_FreeGamesAwarded);
            pSprite_FontFreeSpinsAwarded.SetMidPosition(assetMap_KronosFatherOfZeusHD.coordLoader.GetMidPoint(33));
            pSprite_FontFreeSpinsAwarded.SetFadeLevel(0.0f);

            pSprite_FontRespinMeter1.CreateFromText("", assetMap_KronosFatherOfZeusHD.pFont_FG_Respin_Tally);
            pSprite_FontRespinMeter1.SetMidPosition(assetMap_KronosFatherOfZeusHD.coordLoader.GetMidPoint(34));
            // Each respin meter number is kept within the width of its own coordinate, 34 or 35.
            pSprite_FontRespinMeter1.SetDrawWithinWidth(assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(34).w);
            pSprite_FontRespinMeter1.SetFadeLevel(0.0f);
            pSprite_FontRespinMeter2.CreateFromText("", assetMap_KronosFatherOfZeusHD.pFont_FG_Respin_Tally);
            pSprite_FontRespinMeter2.SetMidPosition(assetMap_KronosFatherOfZeusHD.coordLoader.GetMidPoint(35));
            pSprite_FontRespinMeter2.SetDrawWithinWidth(assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(35).w);
            pSprite_FontRespinMeter2.SetFadeLevel(0.0f);

            pSprite_BonusGuarantee = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_Blade.pTexture_BonusGuarantee, _CENTER, 0.0f);
            pSprite_BonusGuarantee.SetMidPosition(assetMap_KronosFatherOfZeusHD.coordLoader.GetMidPoint(0));
            pSprite_BonusGuarantee.SetScale(fBonusGuaranteeBigScale);

            // The sprite lists start empty and are filled at run time by the landing and bonus
            // handlers.
            pList_BonusHitSprites = new PhantomArrayList<PhantomSprite>();
            pList_RespinSymbolHitSprites = new PhantomArrayList<PhantomSprite>();
            pList_RespinSymbolHitLightningSprites = new PhantomArrayList<KronosFatherOfZeusHDLightning>();
            pList_BigWinFlyOffSymbols = new PhantomArrayList<PhantomSprite>();
            pList_SYM_Kronos_Grow = new PhantomArrayList<PhantomSprite>();

            // Init lightning
            InitLightningSprites();
        }

        /// <summary>
        /// Initialises the lightning sprites
        /// </summary>
        private void InitLightningSprites() {
            // Each effect wraps two particle sprites made from separate clones of one particle
            // system, so they animate on their own. One-reel and four-reel lightning start at the
            // stage centre and are moved when used; the reel 0 effects start on reel 0's centre.
            kLightning_OneReelAllVersions = new KronosFatherOfZeusHDLightning(
                PhantomSpriteFactory.CreateParticleSprite(assetMap_KronosFatherOfZeusHD.pParticle_Lightning_1Reel.Clone(), _CENTER, 0.0f, true, true),
                PhantomSpriteFactory.CreateParticleSprite(assetMap_KronosFatherOfZeusHD.pParticle_Lightning_1Reel.Clone(), _CENTER, 0.0f, true, true));
            

            kLightning_FourReel = new KronosFatherOfZeusHDLightning(PhantomSpriteFactory.CreateParticleSprite(assetMap_KronosFatherOfZeusHD.pParticle_Lightning_4Reel.Clone(), _CENTER, 0.0f, true, true), PhantomSpriteFactory.CreateParticleSprite(assetMap_KronosFatherOfZeusHD.pParticle_Lightning_4Reel.Clone(), _CENTER, 0.0f, true, true));

            kLightning_Reel1KronosLightning = new KronosFatherOfZeusHDLightning(PhantomSpriteFactory.CreateParticleSprite(assetMap_KronosFatherOfZeusHD.pParticle_Sym_BonusTriggered_HIT_4Symbol.Clone(), GetRectForReel(0).Center(), 0.0f, true, true), PhantomSpriteFactory.CreateParticleSprite(assetMap_KronosFatherOfZeusHD.pParticle_Sym_BonusTriggered_HIT_4Symbol.Clone(), GetRectForReel(0).Center(), 0.0f, true, true));
            kLightning_ThreeSymbolYellow = new KronosFatherOfZeusHDLightning(PhantomSpriteFactory.CreateParticleSprite(assetMap_KronosFatherOfZeusHD.pParticle_LightningHit_02.Clone(), GetRectForReel(0).Center(), 0.0f, true, true), PhantomSpriteFactory.CreateParticleSprite(assetMap_KronosFatherOfZeusHD.pParticle_LightningHit_02.Clone(), GetRectForReel(0).Center(), 0.0f, true, true));
            kLightning_ThreeSymbolYellow.SetColorType(KronosFatherOfZeusHDLightning.COLOR_TYPE_YELLOW);
            // The three-symbol lightning is fixed to the yellow colour type and hidden until
            // AdjustThreeKronosOnReelOne shows it.
            kLightning_ThreeSymbolYellow.SetFadeLevel(0.0f);

        }

        #region Paychart initialisation
        /// <summary> 
        /// Gets a new hydra paychart.
        /// </summary>
        ///
        /// <returns> 
        /// The new hydra paychart.
        /// </returns>
        protected override HydraPaychart GetNewHydraPaychart() {
            // The paychart is loaded on demand by this game's name.
            return new HydraOnDemandPaychart("KronosFatherOfZeusHD");
        }

        /// <summary> 
        /// Initialises the paycharts. 
        /// </summary>
        public override void InitPaycharts() {
            base.InitPaycharts();

            // The payglass area comes from coordinate 70.
            m_pPaychartObject.SetPayglassDrawRect(assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(70));
        }
        #endregion

        #region Infotext initialisation
        /// <summary>
        /// Initialises the infotexts.
        /// </summary> 
        public override void InitInfotexts() {

            // Infotext collection created with the values 1 and 3 and checked for updates when a
            // spin starts.
            pInfotext_Base = new HydraInfotext(1, 3);

            // handles transition in
            pInfotext_Base.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);

            // add infotexts (strings) to the collection, this will be scaled the same as the paychart and involve the same delegate, it is designed to work with the paycharts
            int idx;
            // All four infotext textures are placed at coordinate 68's mid point, so they share
            // one spot on screen, and none has transition delegates.
            int[] rectIndexes = new int[4] { 68, 68, 68, 68 };
            for (idx = 0; idx < rectIndexes.Length; idx++) {
                PhantomPoint _displayPt = assetMap_KronosFatherOfZeusHD.coordLoader.GetMidPoint(rectIndexes[idx]);

                pInfotext_Base.AddInfotextSpriteAndTransitionDelegates(
                    PhantomSpriteFactory.CreateTextureSprite(assetMap_KronosFatherOfZeusHD.pTexture_InfoTexts[idx], _displayPt, 1.0f),
                    null, null);
                
            }
        }
        #endregion

        #region Bonus
        /// <summary> 
        /// Initialises the bonus depending on the bonus id. 
        /// </summary>
        public override void InitBonus() {
            // Only the respin and grow bonuses need setup here; other ids, such as
            // BONUS_ID_NORMAL_PAY, are handled entirely in UpdateBonus.
            base.InitBonus();

            switch (GetCurrentBonusID()) {
                case KronosFatherOfZeusHDMathModel.BONUS_ID_RESPIN: // FG Respin Logo
                    // NOTE: Bonus is controlled in Update() mainly 
                    iBonusSubstate = (int)BonusRespinSubState.INIT;
                    break;
                case KronosFatherOfZeusHDMathModel.BONUS_ID_PRE_PAY_GROW_KORNOS: // Grow Korons Symbols

                    // NOTE: Bonus is controlled in Update() mainly
                    InitBonusGrowKronosPrePay();
                    break;
            }
        }

        /// <summary> 
        /// Updates the bonus depending on the bonus id. 
        /// </summary>
        public override void UpdateBonus() {
            // Base update first, then the step for the current bonus id, then UpdateGameLayers
            // every frame whatever the id.
            base.UpdateBonus();

            float time = PhantomUtil.PhantomGetTimeMS();

            switch (GetCurrentBonusID()) {
                case KronosFatherOfZeusHDMathModel.BONUS_ID_RESPIN: // FG Respin Logo

                    // The respin grid, cast to the stacked type it was built as in
                    // InitRespinReelSet; every sub-state below reads or drives it.
                    HydraStackedReelsReelSet _reelset = (pListReelSets.At((int)KronosFatherOfZeusHDReelSetIndexes.BONUS)) as HydraStackedReelsReelSet;

                    switch (iBonusSubstate) {
                        ////////////////////////////////////////////////////////////////////////////////
                        case (int)BonusRespinSubState.INIT: {                                                
                                // Waits until the whole grid has stopped, the game timer queue has
                                // finished and TriggerRespin has run; only then does it choose
                                // between a wheel round, the end of the respin or another spin.
                                if (_reelset.AllReelsAreDoneSpinning() && pSprite_GameTimer.ActionsComplete() && bRespinInit) {
                          

                                    // Bolts from the last spin go to the wheel first. Layer 7 of
                                    // the transition comp is disabled and the dummy action holds
                                    // the state until 500 ms before the comp ends; a 3000 ms comp
                                    // keeps the state waiting 2500 ms.
                                    if (iRespinBoltCount > 0) {                                    
                                        iBonusSubstate = (int)BonusRespinSubState.PRERESPIN;

                                        float lightningTextureTime = pSprite_BonusReelTransition.GetAEComp().GetAnimationDuration() - 500.0f;

                                        pSprite_BonusReelTransition.GetAEComp().SetLayerDisabled(7, true);
                                        pSprite_BonusReelTransition.QueueFade(time, 0.0f, 1.0f, _FLOAT0);
                                        pSprite_BonusReelTransition.QueueStartAnimation(time);

                                        assetMap_KronosFatherOfZeusHD.pSample_RESPIN_LIGHTNING_FX.Play();
                                        if (!bInstaSpinsEnabled) pSprite_GameTimer.QueueDummyAction(time + lightningTextureTime, _FLOAT0);
                                    }
                                    else if (IsLightningRespinDone()) { // finished
                                        // IsLightningRespinDone decides the end: under the
                                        // disable-logic cheat it compares the counts, otherwise it
                                        // asks pRespinLogic.
                                        iBonusSubstate = (int)BonusRespinSubState.EXIT_RESPIN;                                        
                                    }
                                    else { // continue
                                        // HACK : Fix for HG-329
                                        // NOTE: force hide lighting BEFORE spinning start for preventing 
                                        // hide lightning AFTER spinning start but BEFORE finished spinning.
                                        bool isSpinning = false;

                                        // INIT is polled every frame, so a new spin is started
                                        // only when no respin column is spinning; without this
                                        // check a spin could be started on top of one already
                                        // running.
                                        for (int index = 0; index < _reelset.GetNumberOfReels(); index++) {
                                            isSpinning = isSpinning || _reelset.GetReel(index).IsSpinning();
                                        }

                                        if (!isSpinning) {

                                            // The first unlocked column from 0 is where the
                                            // single-reel lightning goes; -1 means every column is
                                            // locked, so the meter is forced full and the respin
                                            // exits without another spin.
                                            int reelId = GetFirstUnlockedReelFromRespinReelset(0);

                                            // While paused by the cheat, visible one-reel
                                            // lightning is removed and nothing else happens, so
                                            // the state stays in INIT until the pause is lifted.
                                            if (bCheatRespinPause && kLightning_OneReelAllVersions.GetFadeLevel() > _FLOAT0) {
                                                kLightning_OneReelAllVersions.StopAnimation();
                                                kLightning_OneReelAllVersions.SetFadeLevel(_FLOAT0);
                                            }

                                            if (reelId == -1) {
                                                iRespinCurrentCount = iRespinTotalCount;
                                                iRespinBoltCount = 0;
                                                iCurrentRespinReel = -1;

                                                iBonusSubstate = (int)BonusRespinSubState.EXIT_RESPIN;
                                            }
                                            else if (!bCheatRespinPause) {
                                                // increment respin counter
                                                iRespinCurrentCount++;
                                                // New spin: the bolt count, the handled column and
                                                // the found flag are cleared so the total can grow
                                                // once more, and both meters are refreshed; on the
                                                // second of three spins they read 2 and 3.
                                                iRespinBoltCount = 0;
                                                iCurrentRespinReel = -1;

                                                // init total count
                                                bRespinBoltOrKronosFound = false;
                                                // Cleared so DoSkillStop can stop the grid again on
                                                // this spin.
                                                m_bDoingSkillStop = false;

                                                // force to update the meter value 
                                                pSprite_FontRespinMeter1.SetText(iRespinCurrentCount.ToString());
                                                pSprite_FontRespinMeter2.SetText(iRespinTotalCount.ToString());

                                                // kick off the respin
                                                SpinRespinReels();

                                                // choose a color for the lightning
                                                kLightning_FourReel.SetColorType(iLightningColor);

                                                // play only once after respin started
                                                kLightning_FourReel.QueueFade(time, _FLOAT0, 1.0f, 1.0f);
                                                // Four-reel lightning and the long sound start now;
                                                // the one-reel lightning over the first unlocked
                                                // column follows 800 ms later.
                                                kLightning_FourReel.QueueStartAnimation(time);
                                                assetMap_KronosFatherOfZeusHD.pSample_RESPIN_LIGHTNING_LONG.Play();

                                                // randomize one reel lightning
                                                RandomizeOneReelLightning(reelId);

                                                // play delayed by 800ms after spinning started
                                                kLightning_OneReelAllVersions.QueueFade(time + fRespinFourReelsLightningDuration, _FLOAT0, 1.0f, 1.0f);
                                                kLightning_OneReelAllVersions.QueueStartAnimation(time + fRespinFourReelsLightningDuration);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        ////////////////////////////////////////////////////////////////////////////////
                        case (int)BonusRespinSubState.PRERESPIN:
                            // Once the transition has run, it fades out 500 ms later, the grid and
                            // its clouds are hidden, and the wheel is activated with one entry per
                            // bolt at the current bet per line.
                            if (pSprite_GameTimer.ActionsComplete()) {
                                pSprite_BonusReelTransition.QueueFade(time + 500.0f, 1.0f, 0.0f, _FLOAT0);
                                pSprite_BonusReelTransition.QueueStopAnimation(time + 500.0f);

                                _reelset.SetIsVisible(false);
                                pSprite_Cloud_Blue.SetVisible(false);
                                pWheelBonus.ActivateBonusReel(iRespinBoltCount, m_iBetPerLine);

                                iBonusSubstate = (int)BonusRespinSubState.WHEELBONUS;
                            }
                            break;
                        ////////////////////////////////////////////////////////////////////////////////
                        case (int)BonusRespinSubState.WHEELBONUS:
                            // The wheel's logic runs here each frame until it reports inactive;
                            // its graphics are updated and drawn in the overlay layer methods.
                            if (pWheelBonus.GetActiveState()) {
                                pWheelBonus.UpdateLogic();
                            }
                            else { // finished
                                // Exit lightning; the timer holds until 500 ms before its comp
                                // ends, as on the way in.
                                float lightningInTextureTime = pSprite_BonusReelTransitionOut.GetAEComp().GetAnimationDuration() - 500.0f;

                                pSprite_BonusReelTransitionOut.QueueFade(time, _FLOAT0, 1.0f, _FLOAT0);
                                pSprite_BonusReelTransitionOut.QueueStartAnimation(time);

                                assetMap_KronosFatherOfZeusHD.pSample_RESPIN_LIGHTNING_FX.Play();
                                if (!bInstaSpinsEnabled) pSprite_GameTimer.QueueDummyAction(time + lightningInTextureTime, _FLOAT0);

                                iBonusSubstate = (int)BonusRespinSubState.POSTRESPIN;
                            }
                            break;
                        ////////////////////////////////////////////////////////////////////////////////
                        case (int)BonusRespinSubState.POSTRESPIN:
                            // TransferJackpotsToRespinReelSet reads the wheel's last results and
                            // runs before DeactivateBonusReel. The grid then returns, lightning
                            // takes the wheel's colour, and INIT resumes with the bolts cleared so
                            // the next pass checks for the end or another spin.
                            if (pSprite_GameTimer.ActionsComplete()) {
                                pSprite_BonusReelTransitionOut.QueueFade(time + 500.0f, 1.0f, 0.0f, _FLOAT0);
                                pSprite_BonusReelTransitionOut.QueueStopAnimation(time + 500.0f);

                                // reset bolt
                                iRespinBoltCount = 0;

                                // TRANSFER_JACKPOTS
                                TransferJackpotsToRespinReelSet();
                                pWheelBonus.DeactivateBonusReel();

                                _reelset.SetIsVisible(true);
                                pSprite_Cloud_Blue.SetVisible(true);
                                iLightningColor = pWheelBonus.ColorType;

                                iBonusSubstate = (int)BonusRespinSubState.INIT;
                            }
                            break;
                        ////////////////////////////////////////////////////////////////////////////////
                        case (int)BonusRespinSubState.EXIT_RESPIN: {
                                // transition for returning to base game
                                float _TRANS_TIME = fReelsTransitionDuration;

                                // NOTE : Only 2 transitions for exiting respin exactly
                                pSprite_WhiteBox.QueueFade(time, 0.0f, 1.0f, _TRANS_TIME);
                                pSprite_WhiteBox.QueueFade(time + _TRANS_TIME, 1.0f, 0.0f, _TRANS_TIME);

                                // The backdrop switch is queued at the peak of the white flash
                                // (time + 250), so the change from respin clouds to the resumed
                                // mode's clouds happens behind the flash.
                                if (IsDoingFreeSpins) {
                                    pSprite_Cloud_BluePink.QueueFade(time + _TRANS_TIME, 0.0f, 1.0f, _FLOAT0);
                                } else {
                                    pSprite_Cloud_Orange.QueueFade(time + _TRANS_TIME, 0.0f, 1.0f, _FLOAT0);
                                }
                                pSprite_Cloud_Blue.QueueFade(time + _TRANS_TIME, 1.0f, 0.0f, _FLOAT0);

                                // With insta spins no wait is queued and TRANSITION_RESPIN_EXIT
                                // can run as soon as the queue is empty.
                                if (!bInstaSpinsEnabled)
                                    pSprite_GameTimer.QueueDummyAction(time + _TRANS_TIME, _FLOAT0);

                                // Stop lighting sound
                                if (m_bDoingSkillStop)
                                    pSprite_GameTimer.QueueFadeOutSound(time, fBigWinColorRotateDuration, assetMap_KronosFatherOfZeusHD.pSample_RESPIN_LIGHTNING_LONG, false);

                                iBonusSubstate = (int)BonusRespinSubState.TRANSITION_RESPIN_EXIT;
                            }
                            break;
                        ////////////////////////////////////////////////////////////////////////////////
                        case (int)BonusRespinSubState.TRANSITION_RESPIN_EXIT:
                            // Final step: respin visuals are torn down, the current mode's reel
                            // set comes back, the grid's symbols are written onto it, winning
                            // Symbols.BONUS runs get their split animations, any bonus guarantee
                            // is added, the flags are cleared and payout starts. The transfer must
                            // come first, since the next two calls read the reel set's symbols and
                            // lines.
                            if (pSprite_GameTimer.ActionsComplete()) {
                                kLightning_OneReelAllVersions.ClearActionQueue();
                                kLightning_OneReelAllVersions.StopAnimation();
                                kLightning_OneReelAllVersions.SetFadeLevel(_FLOAT0);

                                _reelset.SetIsActive(false);
                                _reelset.SetIsVisible(false);

                                // NOTE: lightning sound for respin transition out 
                                assetMap_KronosFatherOfZeusHD.pSample_RESPIN_END_HHSR_FX.Play();

                                // start normal reelset
                                HydraReelSet _baseReelset = (pListReelSets.At(GetAppropriateReelSetId())) as HydraReelSet;
                                _baseReelset.SetIsActive(true);
                                _baseReelset.SetIsVisible(true);

                                // transition back to base game
                                pSprite_Frame.QueueFade(time, 0.0f, 1.0f, _FLOAT0);

                                pInfotext_Base.SetEnabled(true);

                                pSprite_RespinLogo.QueueFade(time, 1.0f, 0.0f, _FLOAT0);
                                pSprite_Respin_Grid.QueueFade(time, 1.0f, 0.0f, _FLOAT0);

                                pSprite_RespinMeter.QueueFade(time, 1.0f, 0.0f, _FLOAT0);
                                pSprite_RespinMeter.QueueStopAnimation(time);

                                pSprite_FontRespinMeter1.QueueFade(time, 1.0f, 0.0f, _FLOAT0);
                                pSprite_FontRespinMeter2.QueueFade(time, 1.0f, 0.0f, _FLOAT0);

                                pSprite_Reel1KronosIdle.QueueStopAnimation(time);
                                pSprite_Reel1KronosIdle.QueueFade(time, 1.0f, 0.0f, _FLOAT0);
                                pList_RespinSymbolHitSprites.Clear();
                                pList_RespinSymbolHitLightningSprites.Clear();

                                // transfer symbols to normal reelset
                                TransferRespinSymbolsToReelSet();

                                // update symbol on paylines
                                UpdateKronosSymbolAnimationsOnPaylines();

                                // give bonus guarantee if applicable
                                CheckBonusGuaranteeAfterRespinFeature(time);

                                // Lightning returns to orange for the next respin;
                                // bReturnFromRespin tells the next spin reset to restore the
                                // Symbols.BONUS pays and collectables, and HandleLosingSpin to
                                // bring free-spin music back.
                                iLightningColor = KronosFatherOfZeusHDLightning.COLOR_TYPE_ORANGE;
                                bReturnFromRespin = true;
                                bDoingRespin = false;
                                bRespinInit = false;
                                
                                CheckPayoutStatus();
                            }
                            break;
                    }
                    break;
                ////////////////////////////////////////////////////////////////////////////////
                case KronosFatherOfZeusHDMathModel.BONUS_ID_NORMAL_PAY:
                    // The placeholder bonus queued by AddDummyActionToQueue does nothing here
                    // except go to payout; its wait comes from the triggered time set when it was
                    // queued.
                    CheckPayoutStatus();
                    break;
                ////////////////////////////////////////////////////////////////////////////////
                case KronosFatherOfZeusHDMathModel.BONUS_ID_PRE_PAY_GROW_KORNOS:
                    UpdateBonusGrowKronosPrePay();
                    break;
            }
            UpdateGameLayers();
        }

        /// <summary>
        /// Initialises the bonus triggered.
        /// </summary>
        public override void InitBonusTriggered() {
            // For id 93 a bell plays and winning lines are cleared first; for ids 93, 97 and 92
            // the first queued bonus's line, if there is one and a win stack exists, is shown on
            // the win stack.
            if (GetCurrentBonusID() == 93) {
                pAssetMap_Blade.pSample_Bells.Play();
                TransInClearWinningLines();

                // replace only Winning Line with "Free Spins Triggered"
                if (m_CurrentBonusStack.Size() > 0) {
                    WinningLineInfo _line = m_CurrentBonusStack[0].line;

                    if (pWinstack != null) {
                        pWinstack.SetBonusToDisplay(_line);
                    }
                }
            }
            else if (GetCurrentBonusID() == 97 || GetCurrentBonusID() == 92) {
                if (m_CurrentBonusStack.Size() > 0) {
                    WinningLineInfo _line = m_CurrentBonusStack[0].line;

                    if (pWinstack != null) {
                        pWinstack.SetBonusToDisplay(_line);
                    }
                }
            }
        }

        /// <summary>
        /// Initials Bonus Grow Kronos Prepay
        /// </summary>
        private void InitBonusGrowKronosPrePay() {
            // Grow bonus setup: each reel's rows 1 to 4 are scanned for runs of winning
            // Symbols.BONUS, and a grow comp sized to the run is placed over every run of two or
            // more.
            float time = PhantomUtil.PhantomGetTimeMS();

            float kronosGrowAnimationDuration = 0.0f;

            // add bonus overlay for kronos 
            HydraReelSet _reelset = (pListReelSets.At(GetAppropriateReelSet())) as HydraReelSet;
            HydraSlotReel _reel;

            PhantomArrayList<SlotSymbolPosition> winningSymbolPositions = GetWinningSymbolPositions();

            for (int r = 0; r < 5; r++) {
                _reel = _reelset.GetReel(r);

                // row moves on by the run length, so a run is handled once; a Symbols.BONUS that
                // is not on a winning line gives size 0 and moves on one row.
                for (int row = 1; row <= 4;) {
                    if (_reel.GetSymbolImageIndex(row) == (int)Symbols.BONUS) {
                        PhantomSprite _symSprite = null;

                        // Example: rows 2, 3 and 4 hold winning BONUS symbols. The scan from row 2
                        // returns 3, the top symbol gets the single winning comp, a three-tall
                        // grow sprite is centred one symbol height below row 2 (on row 3), and row
                        // jumps to 5, ending that reel.
                        int kronosSizeOnReel = GetRespinKronosSizeOnReel(_reel, row, winningSymbolPositions, (int)Symbols.BONUS);

                        PhantomPoint _growSymbolPos = _reelset.GetSymbolMidPosition(r, row);

                        if (kronosSizeOnReel >= 2) {
                            HydraSymbol _hydraSymbol = _reel.GetReelSymbol(row);
                            _hydraSymbol.ClearListOfAECompsAsSymbolsAnimations();
                            _hydraSymbol.SetAECompAsSymbolAnimation(assetMap_KronosFatherOfZeusHD.ae_Sym_Kronos_Winning_1);
                            _hydraSymbol.SetSymbolAsDirty();

                        }

                        switch (kronosSizeOnReel) {
                            case 0: // Kronos only occupied by one row
                            case 1: // // Kronos only occupied by one row
                                ++row;
                                break;
                            case 2: // Kronos only occupied by two rows
                                _symSprite = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_BG_SYM_Kronos_GROW_2.Clone(), _FLOAT1);
                                // A two-symbol run is centred half a symbol height below its top
                                // symbol; three and four symbols use one and one-and-a-half
                                // heights.
                                _symSprite.SetMidPositionXY(_growSymbolPos.x, _growSymbolPos.y + (fSymbolHeight * _FLOAT_HALF));
                                row += 2;
                                break;
                            case 3: // Kronos only occupied by three rows
                                _symSprite = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_BG_SYM_Kronos_GROW_3.Clone(), _FLOAT1);
                                _symSprite.SetMidPositionXY(_growSymbolPos.x, _growSymbolPos.y + (fSymbolHeight));
                                row += 3;
                                break;
                            case 4: // Kronos only occupied by four rows
                                _symSprite = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_BG_SYM_Kronos_GROW_4.Clone(), _FLOAT1);
                                _symSprite.SetMidPositionXY(_growSymbolPos.x, _growSymbolPos.y + (fSymbolHeight * 1.5f));
                                row += 4;
                                break;
                        }

                        if (_symSprite != null) {
                            // Only the last grow sprite's half length is kept, so the wait below
                            // lasts half of the last comp created, not the longest one.
                            kronosGrowAnimationDuration = _symSprite.GetAEComp().GetAnimationDuration()* 0.5f;
                            _symSprite.StartAnimation();
                            pList_SYM_Kronos_Grow.Add(_symSprite);
                        }

                    }
                    else {
                        row++;
                    }
                }
            }


            // The grow sound plays only when a grow sprite was made; with none, the dummy action
            // is queued at the current time and the update can continue at once.
            if (kronosGrowAnimationDuration != _FLOAT0) {
                assetMap_KronosFatherOfZeusHD.pSample_WILD_ANIM_5.Play();
            }
            
            if (!bInstaSpinsEnabled) pSprite_GameTimer.QueueDummyAction(time + kronosGrowAnimationDuration, _FLOAT0);
        }

        /// <summary>
        /// Updates Bonus Grow Kronos Prepay
        /// </summary>
        private void UpdateBonusGrowKronosPrePay() {
            // Polled each frame; once the wait ends the grow sprites are dropped, the multi-part
            // winning animations are applied and payout starts.
            if (pSprite_GameTimer.ActionsComplete()) {

                if (pList_SYM_Kronos_Grow.Size() > 0) pList_SYM_Kronos_Grow.Clear();

                UpdateKronosSymbolAnimationsOnPaylines();
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Checks Bonus Guarantee After Respin Feature
        /// </summary>
        /// <param name="time">Time</param>
        private void CheckBonusGuaranteeAfterRespinFeature(float time) {
            // After a respin, if line wins plus jackpots are below one total bet, a line tops the
            // win up. The top-up is the total bet minus the line wins and jackpots. For example, a
            // total bet of 40 with 15 in line wins and no jackpots adds 25.
            if (GetDummyTotalWinAmount() + GetJackpotWinAmount() < GetTotalBetAmount(true)) {
                WinningLineInfo _line = new WinningLineInfo();
                _line.creditsWon = GetTotalBetAmount(true) - GetDummyTotalWinAmount() - GetJackpotWinAmount();
                _line.text = "Bonus Guarantee Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(_line.creditsWon, true, (int)m_iBetPerLine >= 100, false, 1, ShowAsCash);

                (pListReelSets.At(GetAppropriateReelSetId())).AddWinningLine(_line);

                // The banner fades in 1000 ms after the given time with its sound and fades out
                // 1000 ms after that; the guarantee line itself is added to the current mode's
                // reel set at once.
                time += fBigWinColorRotateDuration;
                pSprite_BonusGuarantee.QueueFade(time, 0.0f, 1.0f, 500.0f);
                pSprite_BonusGuarantee.QueuePlaySound(time, assetMap_KronosFatherOfZeusHD.pSample_BonusGuarantee);

                time += fBigWinColorRotateDuration;
                pSprite_BonusGuarantee.QueueFade(time, 1.0f, 0.0f, 500.0f);
                
            }
        }

        /// <summary>
        /// Gets the jack pot win amount from hydrareelset
        /// </summary>
        /// <returns> Jackpot win amount </returns>
        private long GetJackpotWinAmount() {
            // Sums creditsWon over every current winning line whose winning symbol is
            // Symbols.SCATTER, the symbol TransferJackpotsToRespinReelSet gives its jackpot lines;
            // lines of 500 and 2000 give 2500.
            long jackpotWinAmount = 0;
            HydraReelSet _reelset = (pListReelSets.At(GetAppropriateReelSetId())) as HydraReelSet;

            PhantomArrayList<WinningLineInfo> currentWinningLines = _reelset.GetCurrentWinningLines();            

            for (int index = 0; index < currentWinningLines.Size(); index++) {
                if (currentWinningLines.At(index).GetWinningSymbol() == (int)Symbols.SCATTER /*5JACKPOT*/) {
                    jackpotWinAmount += currentWinningLines.At(index).creditsWon;
                }
            }

            return jackpotWinAmount;
        }

        #endregion

        #region Bonus Round Queue and Game Update Logic

        /// <summary>
        /// Per-spin reset. The current mode's anticipation set is activated and shown, placed one
        /// stop behind the visible reels, and has its reels hidden. Any respin changes to pays and
        /// collectables are undone, and the bonus counters, respin flags, bonus-hit sprites and
        /// trigger delay are cleared.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {

            base.ResetSpinBasedVariables();
            pListReelSets.At(GetAppropriateAnticipationReelSetId()).SetIsActive(true);
            pListReelSets.At(GetAppropriateAnticipationReelSetId()).SetIsVisible(true);
            ResetAnticipationReelSet(GetAppropriateAnticipationReelSetId());

            SetAllAnticipationReelsInvisible(GetAppropriateAnticipationReelSetId());
            // Only after a respin: TransferRespinSymbolsToReelSet gave Symbols.BONUS the pays of
            // Symbols.QUEEN2 in both tables and TriggerRespin saved and cleared collectables. Both
            // are restored here before bReturnFromRespin is cleared.
            if (bReturnFromRespin)
            {
                pSymbols_Main[(int)Symbols.BONUS].SetSymbolPay(mathModel.GetHydraSymbolPays((int)Symbols.BONUS));
                pSymbols_Free[(int)Symbols.BONUS].SetSymbolPay(mathModel.GetHydraSymbolPays((int)Symbols.BONUS));
                pSlotCollectablesManager.bEnabled = bIsCollactablesEnabled;
            }
            iBonusSymbolCount = 0;
            bIsReel5Bonus = false;
            bReturnFromRespin = false;
            bDoingRespin = false;
            pList_BonusHitSprites.Clear();

            fDelayBeforeTriggeringRespinBonus = _FLOAT0;
        }

        #region Reel Spinning and Stopping Logic

        /// <summary>
        /// Every set receives the current insta flag even when inactive, so a set activated later
        /// spins with the right setting; only active sets spin, the anticipation set among them
        /// after the reset. Analytics are recorded once per spin.
        /// </summary>
        public override void SpinActiveReels() {
            for (int i = 0; i < pListReelSets.Size(); i++) {
                pListReelSets.At(i).m_bInstaSpinsEnabled = bInstaSpinsEnabled;

                if (pListReelSets.At(i).GetIsActive()) {
                    pListReelSets.At(i).SpinAllReels(fFirstReelSpinDuration, mathModel);
                }
            }

            RecordSlotAnalyticsThisSpin();
        }

        /// <summary>
        /// Once no visible reel is spinning, the anticipation set is switched off again until the
        /// next spin reset.
        /// </summary>
        public override void ClearOverlaysAndSetSymbolTypes()
        {
            if (!AreAnyReelsSpinning())
            {
                pListReelSets.At(GetAppropriateAnticipationReelSetId()).SetIsActive(false);
                pListReelSets.At(GetAppropriateAnticipationReelSetId()).SetIsVisible(false);
            }
        }

        #endregion

        #region Free Spins Mode Functionality

        /// <summary>
        /// The backdrop swaps to the free-spin clouds at once and any full-screen lightning is
        /// removed; the base version is not called.
        /// </summary>
        public override void FadeToFreeSpinReelPlate(float fDuration) {
            float time = PhantomUtil.PhantomGetTimeMS();

            pSprite_Cloud_Orange.QueueFade(time, _FLOAT1, _FLOAT0, _FLOAT0);
            pSprite_Cloud_BluePink.QueueFade(time, _FLOAT0, _FLOAT1, _FLOAT0);

            pSprite_Lighting_FullScreen.QueueFade(time, _FLOAT1, _FLOAT0, _FLOAT0);
            pSprite_Lighting_FullScreen.QueueStopAnimation(time);
        }

        /// <summary>
        /// After the base handling, spin settings are recalibrated for normal play and the backdrop
        /// swaps back to the orange clouds at once.
        /// </summary>
        public override void FadeBackToBaseReelPlate(float fDuration) {
            base.FadeBackToBaseReelPlate(fDuration);

            float time = PhantomUtil.PhantomGetTimeMS();

            CalibrateNormalSpins();

            pSprite_Cloud_Orange.QueueFade(time, _FLOAT0, _FLOAT1, _FLOAT0);
            pSprite_Cloud_BluePink.QueueFade(time, _FLOAT1, _FLOAT0, _FLOAT0);

            pSprite_Lighting_FullScreen.QueueFade(time, _FLOAT1, _FLOAT0, _FLOAT0);
            pSprite_Lighting_FullScreen.QueueStopAnimation(time);
        }

        /// <summary>
        /// Enforces a free-spin minimum of five total bets, with i64BonusGuaranteeOffset counted
        /// toward it. With a total bet of 40 and an offset of 50, a win of 100 becomes 150 so the
        /// two reach 200. The raised amount is stored and paid on a trigger line added to the
        /// normal set.
        /// </summary>
        protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line) {
            if (m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < (5 * GetTotalBetAmount(true)))
                m_i64FreeSpinWinAmount = (5 * GetTotalBetAmount(true)) - i64BonusGuaranteeOffset;

            line.creditsWon = m_i64FreeSpinWinAmount;
            line.text = GetFreeSpinsPaidText(line.creditsWon);
            line.winningLineType = freeSpinsLineType;

            SetTriggerBonusPayline(line, 0);

            pListReelSets[(int)KronosFatherOfZeusHDReelSetIndexes.NORMAL].AddWinningLine(line);
        }
        #endregion

        #region Bonus Round Queue Functionality

        /// <summary>
        /// Queue order is respin, then grow, then the optional wait for a reel-4 hit, then the
        /// free-spin steps. The respin is skipped while the respin bonus itself is current, so it
        /// is not queued twice.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
            if (GetCurrentBonusID() != KronosFatherOfZeusHDMathModel.BONUS_ID_RESPIN) {

                if (GetIsReelFilledWithKronos(GetAppropriateReelSetId(), (int)KronosFatherOfZeusHDReelIndexes.REEL0)) {
                    BonusInformation _bonus = new BonusInformation();
                    _bonus.bHideHUDItems = false;
                    _bonus.bNeedsToShowPaylineInfo = false;
                    _bonus.bNeedToShowTriggeredText = false;
                    _bonus.eTaskType = BonusRoundTasks.BONUS;
                    _bonus.iUniqueID = KronosFatherOfZeusHDMathModel.BONUS_ID_RESPIN;
                    _bonus.fTimeToShowTriggered = _FLOAT0;
                    _bonus.fTimeToTransitionOutOf = _FLOAT0;
                    _bonus.m_bUsePayoutTaskQueue = false;
                    _bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                    AddBonusToQueue(_bonus, theQueue);
                }
            }

            if (ShouldWeGrowKronosSymbols()) {
                AddBonusKronosGrowToQueue(theQueue);
            }

            // Three or more counted bonus symbols start free spins, or retrigger them when already
            // in free spins; bHasRetriggered then keeps AddPostPayBonusRoundsToQueue from queuing
            // the exit this spin.
            if (iBonusSymbolCount >= 3) {
                if (bIsReel5Bonus) {
                    AddDummyActionToQueue(theQueue);
                }
                if (IsDoingFreeSpins) {
                    bHasRetriggered = true;
                    AddRetriggerBonusToQueue(theQueue);
                }
                else {
                    AddTransInBonusToQueue(theQueue);
                    AddFreeSpinsBonusToQueue(theQueue);
                }
            }
        }

        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
            // The exit is queued only after the last free spin and only when this spin did not
            // retrigger.
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered) {
                AddTransOutBonusToQueue(theQueue);
            }
        }

        protected override float GetTransitionOutOfFreeSpinModeDuration() {
            return fReelsTransitionDuration;
        }

        #endregion

        #region Helper Functions

        #region Reel Stops Logic
        /// <summary>
        /// The respin grid is skipped, so base logic that waits for reels ignores a spinning grid;
        /// any other active set with a spinning reel makes the result true.
        /// </summary>
        protected override bool AreAnyReelsSpinning() {
            bool retVal = false;

            for (int i = 0; i < pListReelSets.Size(); i++) {
                if (i != (int)KronosFatherOfZeusHDReelSetIndexes.BONUS) {
                    if (pListReelSets[i].GetIsActive() && pListReelSets[i].AnyReelIsSpinning()) {
                        retVal = true;
                    }
                }
                
            }

            return retVal;
        }
        #endregion

        #region Handle EndLossingSpin
        /// <summary>
        /// Before base payout, the current mode's dummy paylines are turned into summary lines by
        /// AddTotalLinesPayWinningLines, which is only called with at least one line because it
        /// reads the first entry.
        /// </summary>
        public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout) {
            HydraReelSet _reelset = pListReelSets.At(GetAppropriateReelSet());

            PhantomArrayList<WinningLineInfo> _lines = _reelset.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, false);

            if (_lines.Size() > 0) {
                AddTotalLinesPayWinningLines(_lines);
            }

            base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);
        }
        #endregion

        #region Resort Winning Lines
        public override PhantomArrayList<WinningLineInfo> ResortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines) {
            // Sorts in place by winning symbol id, ascending, and returns the same list;
            // AddTotalLinesPayWinningLines relies on equal symbols being adjacent after this.
            pList_Lines.Sort(SortWinningLinesBySymbol);

            return pList_Lines;
        }

        #endregion

        #region Bonus Round Queue Functionality for Kronos Grow
        /// <summary>
        /// Queues the grow bonus with the triggered and transition-out times that
        /// GetTimeToShowTriggeredForBonus and the base class give for its id.
        /// </summary>
        private void AddBonusKronosGrowToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation _bonus = new BonusInformation();
            _bonus.bHideHUDItems = false;
            _bonus.bNeedsToShowPaylineInfo = false;
            _bonus.bNeedToShowTriggeredText = false;
            _bonus.eTaskType = BonusRoundTasks.BONUS;
            _bonus.iUniqueID = KronosFatherOfZeusHDMathModel.BONUS_ID_PRE_PAY_GROW_KORNOS;
            _bonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(_bonus.iUniqueID);
            _bonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(_bonus.iUniqueID);
            _bonus.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue(_bonus, theQueue);
        }
        #endregion
        #endregion

        #region Functions for Skill Stops
        /// <summary>
        /// Reads reel 0's final stop before it lands: visible rows 1 to iVisibleRowCount map to
        /// stops (iFinalReelStop + row) mod iMaxReelStop. A final stop of 98 on a 100-stop strip
        /// gives rows 1 to 4 at stops 99, 0, 1 and 2.
        /// </summary>
        public override void SetupPostSpinVariables() {
            base.SetupPostSpinVariables();

            HydraReelSet _reelset = (pListReelSets.At(GetAppropriateReelSetId())) as HydraReelSet;

            HydraSlotReel _reel0 = _reelset.GetReel((int)KronosFatherOfZeusHDReelIndexes.REEL0);

            int numberOfVisibleCells = _reel0.iVisibleRowCount;
            int reelStop;
            int index;
            int kronosCount = 0;
            for (index = 1; index <= numberOfVisibleCells; index++) {
                reelStop = HydraUtil.Mod((_reel0.iFinalReelStop + (index)), _reel0.iMaxReelStop);

                if (_reel0.GetSymbolIDAtReelStop(reelStop) == (int)Symbols.BONUS) {
                    kronosCount++;
                }
            }

            // Three or more Symbols.BONUS there means the respin will trigger on landing, so skill
            // stops are barred on the line-paying sets this spin.
            bGameAllowSkillStop = (kronosCount >= 3) ? false : true;
        }

        /// <summary>
        /// Skill stop is allowed only while reels spin or a bonus runs (the respin grid spins
        /// during DOING_BONUS), when none is already in progress, and only when enabled in config.
        /// </summary>
        public override bool OkayToDoSkillStop() {
            bool okay = true;

            if ((m_eGameState != GameStates.SPINNING_REELS && m_eGameState != GameStates.DOING_BONUS) ||
                m_bDoingSkillStop || !SlotGame.CONFIG_enableSkillStops) {
                okay = false;
            }

            return okay;
        }

        /// <summary>
        /// The respin grid can be skill stopped whenever it reports it can; the base and free-spin
        /// sets also need bGameAllowSkillStop. Both use m_fSkillStopDelay and set
        /// m_bDoingSkillStop.
        /// </summary>
        public override void DoSkillStop() {
            HydraReelSet _reelset = null;

            if (OkayToDoSkillStop()) {
                for (int i = 0; i < pListReelSets.Size(); i++) {

                    if (i == (int)KronosFatherOfZeusHDReelSetIndexes.BONUS) {
                        HydraStackedReelsReelSet _reelsetRespin = pListReelSets.At(i) as HydraStackedReelsReelSet;

                        if (_reelsetRespin != null && _reelsetRespin.GetIsActive() && _reelsetRespin.OkayToDoSkillStop()) {
                            m_bDoingSkillStop = true;
                            _reelsetRespin.DoSkillStop(m_fSkillStopDelay);
                        }
                    }
                    else {
                        _reelset = pListReelSets.At(i);

                        if (_reelset != null && _reelset.GetIsActive() && _reelset.OkayToDoSkillStop() && bGameAllowSkillStop) {
                            m_bDoingSkillStop = true;
                            _reelset.DoSkillStop(m_fSkillStopDelay); // skill stop unless the first reel holds three or more Kronos
                        }
                    }
                    


                }
            }
        }
        #endregion

        /// <summary>
        /// TriggerRespin faded out the free-spin music; a losing spin that ends a respin during
        /// free spins fades it back in before the base handling.
        /// </summary>
        protected override void HandleLosingSpin()
        {
            // HACK : Fix for HG-191
            if (IsDoingFreeSpins && bReturnFromRespin) pSlotCelebrationManager.FadeInFreeSpinMusic();
            base.HandleLosingSpin();
        }
        #region Handle reel land
        /// <summary>
        /// Landing handler for the base and free-spin sets. Every landing plays the stop sound and
        /// ends the anticipation loop sample; during a respin nothing else runs. Reel 0 with three
        /// or more Symbols.BONUS starts the respin trigger; any other landing counts bonus hits,
        /// chains the next stop and runs or ends anticipation.
        /// </summary>
        public override void HandleReelLandedEvent(int reelSetID, int reelID) {
            HydraReelSet _reelset = GetReelSet(reelSetID);
            float time = PhantomUtil.PhantomGetTimeMS();
            pAssetMap_Blade.pSample_ReelStop.Play();

            // HACK : Fix for HG-93
            if (assetMap_KronosFatherOfZeusHD.pSample_LiquidAnticipationWW2.IsPlaying()) {
                assetMap_KronosFatherOfZeusHD.pSample_LiquidAnticipationWW2.Stop();
            }

            // HACK : Fix for HG-287                    
            if (bDoingRespin) {
                return;
            }

            #region KronosFatherOfZeus - Trigger Respin
            // Trigger timeline from now t with adjustment delay d and lightning length L: reel 0
            // grow and lightning at t + d, full-screen lightning at t + d + L - 200, TriggerRespin
            // after 400 + d + L - 200. With d = 0 and L = 1000 that is 800 ms and 1200 ms; insta
            // spins trigger after 15 ms.
            if (reelID == 0 && GetIsReelFilledWithKronos(reelSetID, reelID)) {
                // Runs before bDoingRespin is set; with exactly three symbols it queues the reel
                // shift and sets fDelayBeforeTriggeringRespinBonus, which the lines below add to
                // the timeline.
                AdjustThreeKronosOnReelOne(reelSetID, reelID);

                bDoingRespin = true;
                // delay animation by sym adjustment animation length
                time += fDelayBeforeTriggeringRespinBonus;

                if (!bInstaSpinsEnabled)
                    pSprite_GameTimer.QueuePlaySound(time, assetMap_KronosFatherOfZeusHD.pSample_RESPIN_ZEUS_HIT_1);

                pSprite_Reel1KronosGrow.QueueStartAnimation(time);
                pSprite_Reel1KronosGrow.QueueFade(time, _FLOAT0, _FLOAT1, _FLOAT0);

                kLightning_Reel1KronosLightning.QueueFade(time, _FLOAT0, _FLOAT1, _FLOAT0);
                kLightning_Reel1KronosLightning.QueueStartAnimation(time);

                float lightningAnimationLength = kLightning_Reel1KronosLightning.GetAnimationDuration();

                kLightning_Reel1KronosLightning.QueueFade(time + lightningAnimationLength, _FLOAT1, _FLOAT0, _FLOAT0);
                kLightning_Reel1KronosLightning.QueueStopAnimation(time + lightningAnimationLength);

                if (!bInstaSpinsEnabled)
                    pSprite_GameTimer.QueuePlaySound(time + lightningAnimationLength, assetMap_KronosFatherOfZeusHD.pSample_RESPIN_LIGHTNING_FX);

                float reelScrollAnimationLength = lightningAnimationLength - 200.0f; // reel clamp swing animation length is 200 ms	

                time += reelScrollAnimationLength;

                pSprite_Lighting_FullScreen.QueueFade(time, _FLOAT0, _FLOAT1, _FLOAT0);
                pSprite_Lighting_FullScreen.QueueStartAnimation(time);
                pSprite_GameTimer.QueuePlaySound(time, assetMap_KronosFatherOfZeusHD.pSample_RESPIN_LIGHTNING_LONG);

                HydraTime.StartTimer(
                    bInstaSpinsEnabled ? 15.0f : 
                        // WaitFor3Kronos + reelScrollAnimationLength + lightningBackgroundOutDuration
                        400.0f + fDelayBeforeTriggeringRespinBonus + reelScrollAnimationLength,
                    false, -1, TriggerRespin);

            }
            #endregion
            #region KronosFatherOfZeus - Normal flow
            else {

                // handle a bonus hit below:
                float animationLength = HandleBonusHit(reelSetID, reelID);

                // traverses symbols on this reel (current: search for three queen4(bonus) on reel and stop next reel)
                if (reelID < _reelset.GetNumberOfReels()-1) {
                    // Two counted bonus symbols with reels left to land start anticipation on the
                    // next reel, or move it there. tmp_Time waits for the bonus-hit animation, at
                    // least 350 ms. If anticipation already runs, the previous held reel is hidden
                    // and its effects are restarted; otherwise music stops and the screen dims.
                    if (iBonusSymbolCount >= 2) {
                        iAnticipationReelId = reelID + 1;
                        float tmp_Time = time + (animationLength > fWaitForReelDebounceDuration ? animationLength : fWaitForReelDebounceDuration);
                        if (m_bDoingAnticipation) {
                            SetAnticipationReelVisibility(GetAppropriateAnticipationReelSetId(), reelID, false);
                            pSprite_Anticipation.StopAnimation();
                            pSprite_Anticipation.SetFadeLevel(_FLOAT0);

                            pSprite_AnticipationSmokeLeft.StopAnimation();
                            pSprite_AnticipationSmokeLeft.KillParticles();

                            pSprite_AnticipationSmokeRight.StopAnimation();
                            pSprite_AnticipationSmokeRight.KillParticles();

                            pSprite_AnticipationSparkles.StopAnimation();
                            pSprite_AnticipationSparkles.KillParticles();
                        }
                        else {
                            StopStoryboardMusic(250.0f);

                            (pListReelSets.At(GetAppropriateAnticipationReelSetId()) as KronosFatherOfZeusHDAnticipationReelSet).DimScreenQueueFade(tmp_Time, _FLOAT0, 0.5f, 500.0f);
                            m_bDoingAnticipation = true;
                        }

                        // The effects are moved to the held reel's centre at once but only faded
                        // in and started at tmp_Time.
                        pSprite_Anticipation.QueueFade(tmp_Time, _FLOAT0, _FLOAT1, _FLOAT0);
                        pSprite_Anticipation.SetMidPosition(GetRectForReel(iAnticipationReelId).Center());

                        pSprite_AnticipationSmokeLeft.QueueFade(tmp_Time, _FLOAT0, _FLOAT1, _FLOAT0);
                        pSprite_AnticipationSmokeLeft.SetMidPosition(GetRectForReel(iAnticipationReelId).Center());

                        pSprite_AnticipationSmokeRight.QueueFade(tmp_Time, _FLOAT0, 1.0f, _FLOAT0);
                        pSprite_AnticipationSmokeRight.SetMidPosition(GetRectForReel(iAnticipationReelId).Center());

                        pSprite_AnticipationSparkles.QueueFade(tmp_Time, _FLOAT0, 1.0f, _FLOAT0);
                        pSprite_AnticipationSparkles.SetMidPosition(GetRectForReel(iAnticipationReelId).Center());

                        pSprite_Anticipation.QueuePlaySound(tmp_Time, assetMap_KronosFatherOfZeusHD.pSample_LiquidAnticipationWW2);
                        pSprite_Anticipation.QueueStartAnimation(tmp_Time);

                        pSprite_AnticipationSmokeLeft.QueueStartAnimation(tmp_Time);
                        pSprite_AnticipationSmokeRight.QueueStartAnimation(tmp_Time);
                        pSprite_AnticipationSparkles.QueueStartAnimation(tmp_Time);

                        // The held reel stops after 2800 ms plus the same wait, e.g. 2800 + 1000
                        // when the hit animation lasts 1000 ms; later held reels reuse that value.
                        // ShowAnticipationReel reveals the anticipation copy after 650 ms, or 15
                        // ms with insta spins.
                        fNextAnticipationReelStopDuration = fAnticipationDuration + (animationLength > fWaitForReelDebounceDuration ? animationLength : fWaitForReelDebounceDuration);
                        _reelset.StopReel(iAnticipationReelId, fNextAnticipationReelStopDuration);
                        iAnticipationTimer = HydraTime.StartTimer(bInstaSpinsEnabled ? 15.0f : 650.0f, false, -1, ShowAnticipationReel);

                    }
                    else {
                        // Ordinary chain: each landing stops the next reel after 250 ms.
                        _reelset.StopReel(reelID + 1, fReelStopDuration);
                    }
                }

                // When fifth reel stop, anticipation stop
                if (reelID == 4 && m_bDoingAnticipation) {
                    // On the last reel the reveal timer is cancelled in case it has not fired,
                    // pending effect actions are dropped, and all effects and the dim fade out at
                    // once.
                    HydraTime.StopTimer(iAnticipationTimer, false);
                    m_bDoingAnticipation = false;

                    pSprite_Anticipation.ClearActionsQueue();
                    pSprite_AnticipationSmokeLeft.ClearActionsQueue();
                    pSprite_AnticipationSmokeRight.ClearActionsQueue();
                    pSprite_AnticipationSparkles.ClearActionsQueue();

                    pSprite_Anticipation.QueueStopAnimation(time);
                    pSprite_Anticipation.QueueFade(time, _FLOAT1, _FLOAT0, _FLOAT0);
                    pSprite_AnticipationSmokeLeft.QueueStopAnimation(time);
                    pSprite_AnticipationSmokeLeft.QueueFade(time, _FLOAT1, _FLOAT0, _FLOAT0);
                    pSprite_AnticipationSmokeRight.QueueStopAnimation(time);
                    pSprite_AnticipationSmokeRight.QueueFade(time, _FLOAT1, _FLOAT0, _FLOAT0);
                    pSprite_AnticipationSparkles.QueueStopAnimation(time);
                    pSprite_AnticipationSparkles.QueueFade(time, _FLOAT1, _FLOAT0, _FLOAT0);

                    (pListReelSets.At(GetAppropriateAnticipationReelSetId()) as KronosFatherOfZeusHDAnticipationReelSet).DimScreenClearActionsQueue();
                    (pListReelSets.At(GetAppropriateAnticipationReelSetId()) as KronosFatherOfZeusHDAnticipationReelSet).DimScreenQueueFade(time, _FLOAT1, _FLOAT0, _FLOAT0);

                    SetAnticipationReelVisibility(GetAppropriateAnticipationReelSetId(), reelID, false);
                }
 
            }
            #endregion

        }
        #endregion

        #region Update/Render Background, ReelPlate & Symbol

        /// <summary>
        /// Reel plate sprites are neither updated nor drawn while insta spins are on.
        /// </summary>
        public override void UpdateReelPlateLayer() {
            if (!bInstaSpinsEnabled) {
                pSprite_Cloud_Orange.Update();
                pSprite_Cloud_Blue.Update();
                pSprite_Cloud_BluePink.Update();
                pSprite_Cloud_BigWin.Update();

                pSprite_Frame.Update();
                pSprite_Respin_Grid.Update();

                pSprite_RespinMeter.Update();
                pSprite_FontRespinMeter1.Update();
                pSprite_FontRespinMeter2.Update();

                pSprite_RespinLogo.Update();
            }
        }

        /// <summary>
        /// Draw order is clouds, frame, respin grid, meter and its two numbers, then the respin
        /// logo on top.
        /// </summary>
        public override void RenderReelPlateLayer() {
            if (!bInstaSpinsEnabled) {
                pSprite_Cloud_Orange.Draw();
                pSprite_Cloud_Blue.Draw();
                pSprite_Cloud_BluePink.Draw();
                pSprite_Cloud_BigWin.Draw();

                pSprite_Frame.Draw();
                pSprite_Respin_Grid.Draw();
                
                pSprite_RespinMeter.Draw();
                pSprite_FontRespinMeter1.Draw();
                pSprite_FontRespinMeter2.Draw();

                pSprite_RespinLogo.Draw();
            }
        }

        /// <summary>
        /// Symbol overlay layer: bonus hits, the reel 0 grow, idle and lightning, then respin hit
        /// sprites and their lightning; RenderSymbolOverlayLayer draws in the same order.
        /// </summary>
        public override void UpdateSymbolOverlayLayer() {

            for (int ii = 0; ii < pList_BonusHitSprites.Size(); ii++) {
                pList_BonusHitSprites.At(ii).Update();
            }

            pSprite_Reel1KronosGrow.Update();
            pSprite_Reel1KronosIdle.Update();
            kLightning_Reel1KronosLightning.Update();

            for (int ii = 0; ii < pList_RespinSymbolHitSprites.Size(); ii++) {
                pList_RespinSymbolHitSprites.At(ii).Update();
            }

            for (int ii = 0; ii < pList_RespinSymbolHitLightningSprites.Size(); ii++) {
                pList_RespinSymbolHitLightningSprites.At(ii).Update();
            }
        }

        public override void RenderSymbolOverlayLayer() {
            for (int ii = 0; ii < pList_BonusHitSprites.Size(); ii++) {
                pList_BonusHitSprites.At(ii).Draw();
            }

            pSprite_Reel1KronosGrow.Draw();
            pSprite_Reel1KronosIdle.Draw();
            kLightning_Reel1KronosLightning.Draw();

            for (int ii = 0; ii < pList_RespinSymbolHitSprites.Size(); ii++) {
                pList_RespinSymbolHitSprites.At(ii).Draw();
            }

            for (int ii = 0; ii < pList_RespinSymbolHitLightningSprites.Size(); ii++) {
                pList_RespinSymbolHitLightningSprites.At(ii).Draw();
            }
        }
        #endregion

        #region Update/Render InfoBar Layer
        /// <summary>
        /// updates infotext
        /// </summary>
        protected override void UpdateInfotext() {
            base.UpdateInfotext();
            pInfotext_Base.Update();
        }

        public override void RenderGameLogoAndInfoBanners() {
            base.RenderGameLogoAndInfoBanners();
            pInfotext_Base.Draw();
        }

        #endregion

        #region Update/Render Game Overlay

        /// <summary>
        /// The game timer is updated every frame in every mode, so queued waits always progress;
        /// anticipation and award sprites are updated only without insta spins.
        /// </summary>
        public override void UpdateGameOverlayLayer() {
            base.UpdateGameOverlayLayer();

            if (!bInstaSpinsEnabled) {
                pSprite_AnticipationSmokeLeft.Update();
                pSprite_AnticipationSmokeRight.Update();
                pSprite_Anticipation.Update();
                pSprite_AnticipationSparkles.Update();
                pSprite_FreeSpinsAwardedZoom.Update();
                pSprite_FreeSpinsAwarded.Update();
            }
            
            pSprite_GameTimer.Update();
            pSprite_FontFreeSpinsAwarded.Update();
            pSprite_ClickToStart.Update();

            kLightning_FourReel.Update();
            kLightning_OneReelAllVersions.Update();
            
            pWheelBonus.UpdateGraphics();
            pKronosWinstack.Update();
            
            pSprite_BonusReelTransition.Update();
            pSprite_BonusReelTransitionOut.Update();
            pSprite_Lighting_FullScreen.Update();
            pSprite_TRN_BWIntro_Enter.Update();

            // Big win feature sprites.
            for (int ii = 0; ii < pList_BigWinFlyOffSymbols.Size(); ii++) {
                pList_BigWinFlyOffSymbols.At(ii).Update();
            }

            for (int ii = 0; ii < pList_SYM_Kronos_Grow.Size(); ii++) {
                pList_SYM_Kronos_Grow.At(ii).Update();
            }

            pSprite_BonusGuarantee.Update();
            pSprite_ThreeSymbolYellowKronos.Update();
            kLightning_ThreeSymbolYellow.Update();

            pSprite_WhiteBox.Update();
        }

        public override void RenderGameOverlay() {
            base.RenderGameOverlay();

            // Smoke is clipped to the side rects chosen in ShowAnticipationReel only while
            // visible, with the clip set and unset around each draw so it does not reach other
            // sprites; the award panel is clipped to coordinate 69 the same way.
            if (pSprite_AnticipationSmokeLeft.GetFadeLevel() > _FLOAT0) {
                DrawUtils.SetClipRect(iAnticipationLeftSideClipRect);
            }
            pSprite_AnticipationSmokeLeft.Draw();
            if (pSprite_AnticipationSmokeLeft.GetFadeLevel() > _FLOAT0) {
                DrawUtils.UnSetClipRect();
            }

            if (pSprite_AnticipationSmokeRight.GetFadeLevel() > _FLOAT0) {
                DrawUtils.SetClipRect(iAnticipationRightSideClipRect);
            }
            pSprite_AnticipationSmokeRight.Draw();
            if (pSprite_AnticipationSmokeRight.GetFadeLevel() > _FLOAT0) {
                DrawUtils.UnSetClipRect();
            }

            pSprite_Anticipation.Draw();
            pSprite_AnticipationSparkles.Draw();

            pSprite_FreeSpinsAwardedZoom.Draw();
            if (pSprite_FreeSpinsAwarded.GetFadeLevel() > _FLOAT0) {
                DrawUtils.SetClipRect(assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(69));
            }
            pSprite_FreeSpinsAwarded.Draw();
            if (pSprite_FreeSpinsAwarded.GetFadeLevel() > _FLOAT0) {
                DrawUtils.UnSetClipRect();
            }

            // With insta spins these sprites still update but are not drawn.
            if (!bInstaSpinsEnabled) {
                pSprite_FontFreeSpinsAwarded.Draw();
                pSprite_ClickToStart.Draw();

                kLightning_FourReel.Draw();
                kLightning_OneReelAllVersions.Draw();
                pWheelBonus.DrawGraphics();
                pKronosWinstack.Draw();

                pSprite_BonusReelTransition.Draw();
                pSprite_BonusReelTransitionOut.Draw();
                pSprite_Lighting_FullScreen.Draw();
                pSprite_TRN_BWIntro_Enter.Draw();
            }

            for (int ii = 0; ii < pList_BigWinFlyOffSymbols.Size(); ii++) {
                pList_BigWinFlyOffSymbols.At(ii).Draw();
            }

            for (int ii = 0; ii < pList_SYM_Kronos_Grow.Size(); ii++) {
                pList_SYM_Kronos_Grow.At(ii).Draw();
            }

            pSprite_BonusGuarantee.Draw();
            pSprite_ThreeSymbolYellowKronos.Draw();
            kLightning_ThreeSymbolYellow.Draw();
        }

        /// <summary>
        /// The white box is drawn after the celebrations so its flashes cover the big win visuals.
        /// </summary>
        protected override void RenderCelebrations() {
            base.RenderCelebrations();
            pSprite_WhiteBox.Draw();
        }

        #endregion

        #region Update Game Logic
        /// <summary>
        /// Updates the game.
        /// </summary>
        public override void UpdateGame() {
            base.UpdateGame(); // May have already updated the reel plate and background, but will always also update the scaling sprites if using them

            UpdateScalingSprites();
        }

        /// <summary>
        /// Updates scaling Sprites
        /// </summary>
        private void UpdateScalingSprites() {
            // The frame copies the scaling control's x, y and uniform scales every frame, so it
            // follows any scaling the celebrations apply to the reel area.
            if (pSprite_ScalingControl != null) {
                pSprite_ScalingControl.Update();

                pSprite_Frame.SetXScale(pSprite_ScalingControl.GetXScale());
                pSprite_Frame.SetYScale(pSprite_ScalingControl.GetYScale());
                pSprite_Frame.SetScale(pSprite_ScalingControl.GetScale());
            }
        }

        /// <summary>
        ///  Determines if Game does clicks to continue.
        /// </summary>
        ///
        /// <returns>
        ///  true if it succeeds, false if it fails.
        /// </returns>
        protected override bool GameDoesClickToContinue() {
            return false;
        }

        #region Bonus Update functions
        #region Init/Update FREE SPINS
        /// <summary>
        /// Initializes free spins transition in
        /// </summary>
        protected override void InitFSTransIn() {
            // Entry to free spins: the first wait lasts the length of the bell sample played by
            // InitBonusTriggered, and the entry sequence restarts at step 0.
            base.InitFSTransIn();
            float delayTime = pAssetMap_Blade.pSample_Bells.GetSampleLength();

            iBonusSubstate = 0;
            if (!bInstaSpinsEnabled)
                pSprite_GameTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), delayTime);
        }

        /// <summary>
        /// Updates Free Spins Tran sIn
        /// </summary>
        protected override void UpdateFSTransIn() {
            // Bonus transition in timer
            if (pSprite_GameTimer.ActionsComplete()) {

                float time = PhantomUtil.PhantomGetTimeMS();

                // Each step runs once the timer has finished. Step 0 zooms in with intro music;
                // step 1 shows the award panel, count and click prompt; step 2 switches playback;
                // step 3 waits for a mouse release, then starts music and full-screen lightning
                // for its length plus 100 ms; step 4 plays a sound and starts payout. Step 5 has
                // no case.
                switch (iBonusSubstate) {
                    case 0:
                        iBonusSubstate = 1;

                        pSprite_FreeSpinsAwardedZoom.QueueFade(time, 0.0f, 1.0f, _FLOAT0);
                        pSprite_FreeSpinsAwardedZoom.QueueStartAnimation(time);

                        if (!bInstaSpinsEnabled) {
                            float zoomOutAnimLength = pSprite_FreeSpinsAwardedZoom.GetAEComp().GetAnimationDuration();

                            pSprite_GameTimer.QueuePlaySound(time, assetMap_KronosFatherOfZeusHD.pSample_FS_INTRO_RmnDnsty, true);
                            pSprite_GameTimer.QueueDummyAction(time, zoomOutAnimLength);
                        }
                        break;
                    case 1:
                        iBonusSubstate = 2;

                        // The awarded layer is shown and the retriggered layer hidden; the
                        // retrigger path sets the opposite, so each path sets both layers itself.
                        pSprite_FreeSpinsAwarded.GetAEComp().SetLayerDisabled((int)KronosFatherOfZeusHDFreespinIndexes.LAYER37_FREESPINS_AWARDED, false);
                        pSprite_FreeSpinsAwarded.GetAEComp().SetLayerDisabled((int)KronosFatherOfZeusHDFreespinIndexes.LAYER38_FREESPINS_RETRIGGERED, true);
                        pSprite_FreeSpinsAwarded.GetAEComp().SetPlaybackInfo(0, 11, 30.0f, false, 0.0f, 0, 0);

                        pSprite_FreeSpinsAwardedZoom.QueueFade(time, 1.0f, 0.0f, _FLOAT0);
                        pSprite_FreeSpinsAwarded.QueueFade(time, 0.0f, 1.0f, _FLOAT0);
                        pSprite_FreeSpinsAwarded.QueueStartAnimation(time);

                        // The count comes from the math model's initial spins for
                        // iBonusSymbolCount, which counts at most one bonus symbol per reel.
                        pSprite_FontFreeSpinsAwarded.SetText(GetNumberOfFreeSpinsAwarded().ToString());
                        pSprite_FontFreeSpinsAwarded.QueueFade(time, 0.0f, 1.0f, _FLOAT0);

                        pSprite_ClickToStart.QueueFade(time, 0.0f, 1.0f, _FLOAT0);
                        pSprite_ClickToStart.QueueStartAnimation(time);

                        float startLoopTime = 400.0f;

                        if (!bInstaSpinsEnabled) {
                            pSprite_GameTimer.QueueDummyAction(time, startLoopTime);
                        }
                        break;
                    case 2:
                        iBonusSubstate = 3;

                        pSprite_FreeSpinsAwarded.QueueStopAnimation(time);
                        pSprite_FreeSpinsAwarded.GetAEComp().SetPlaybackInfo(12, 95, 30.0f, true, _FLOAT0, 0, 12);
                        pSprite_FreeSpinsAwarded.QueueStartAnimation(time);
                        break;
                    case 3:
                        if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled) {
                            iBonusSubstate = 4;

                            pSprite_FreeSpinsAwarded.QueueStopAnimation(time);
                            pSprite_FreeSpinsAwarded.QueueFade(time, 1.0f, 0.0f, _FLOAT0);
                            pSprite_FreeSpinsAwarded.GetAEComp().SetPlaybackInfo(0, 11, 30.0f, false, 0.0f, 0, 0);

                            pSprite_FontFreeSpinsAwarded.QueueFade(time, 1.0f, 0.0f, _FLOAT0);

                            pSprite_ClickToStart.QueueStopAnimation(time);
                            pSprite_ClickToStart.QueueFade(time, 1.0f, 0.0f, _FLOAT0);

                            if (!bInstaSpinsEnabled)
                                pSprite_GameTimer.QueueFadeOutSound(time, 250.0f, assetMap_KronosFatherOfZeusHD.pSample_FS_INTRO_RmnDnsty, false);

                            pSlotCelebrationManager.StartFreeSpinMusic();

                            pSprite_Lighting_FullScreen.QueueFade(time, 0.0f, 1.0f, 0f);
                            pSprite_Lighting_FullScreen.QueueStartAnimation(time);

                            float animationLength = pSprite_Lighting_FullScreen.GetAEComp().GetAnimationDuration();

                            if (!bInstaSpinsEnabled) {
                                pSprite_GameTimer.QueueDummyAction(time, animationLength + 100.0f);
                            }
                        }
                        break;
                    case 4:
                        iBonusSubstate = 5;

                        assetMap_KronosFatherOfZeusHD.pSample_RESPIN_LIGHTNING_FX.Play();

                        CheckPayoutStatus();
                        break;
                }
            }
        }
        #endregion

        #region Init/Update FREE SPINS OUT
        /// <summary>
        /// Initializes free spins transition out
        /// </summary>
        protected override void InitFSTransOut() {
            // Exit from free spins: full-screen lightning and a sound start now, music stops over
            // 250 ms, and the timer holds for the lightning's length plus 100 ms.
            float time = PhantomUtil.PhantomGetTimeMS();

            pSprite_Lighting_FullScreen.QueueFade(time, 0.0f, 1.0f, 0f);
            pSprite_Lighting_FullScreen.QueueStartAnimation(time);

            assetMap_KronosFatherOfZeusHD.pSample_Lightning1.Play();

            float lightningAnimLength = pSprite_Lighting_FullScreen.GetAEComp().GetAnimationDuration();
            pSlotCelebrationManager.StopFreeSpinMusic(250.0f);

            float delayLightningAnimLength = 100.0f;
            if (!bInstaSpinsEnabled) pSprite_GameTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), lightningAnimLength + delayLightningAnimLength);
        }

        /// <summary>
        /// Updates Free Spins Trans out
        /// </summary>
        protected override void UpdateFSTransOut() {
            // Bonus transition out (FG Normal Pay)
            if (pSprite_GameTimer.ActionsComplete()) {

                // The banner shows when free-spin winnings plus the offset are under five total
                // bets, the same test AddFreeSpinWinInfoToRelevantPaylineList uses to raise the
                // amount. It fades in now and out 1000 ms later, and payout starts without waiting
                // for it.
                bUseBonusGuarantee = (m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset) < 5 * GetTotalBetAmount(true);

                if (bUseBonusGuarantee) {
                    float time = PhantomUtil.PhantomGetTimeMS();
                    pSprite_BonusGuarantee.QueueFade(time, 0.0f, 1.0f, 500.0f);
                    pSprite_BonusGuarantee.QueuePlaySound(time, assetMap_KronosFatherOfZeusHD.pSample_BonusGuarantee);

                    time += fBigWinColorRotateDuration;
                    pSprite_BonusGuarantee.QueueFade(time, 1.0f, 0.0f, 500.0f);
                }

                CheckPayoutStatus();
            }
        }
        #endregion

        #region Init/Update FREE SPINS RETRIGGER
        /// <summary>
        /// Initializes free spins retrigger
        /// </summary>
        protected override void InitFSRetrigger() {
            // Retrigger: the zoom plays first; then INIT_RETRIGGER swaps in the retrigger layer
            // and the new spin count and waits a fixed time, and WAIT_RETRIGGER hides the panel
            // and continues to payout.
            base.InitFSRetrigger();
            float time = PhantomUtil.PhantomGetTimeMS();
            pSprite_FreeSpinsAwardedZoom.QueueFade(time, 0.0f, 1.0f, _FLOAT0);
            pSprite_FreeSpinsAwardedZoom.QueueStartAnimation(time);


            if (!bInstaSpinsEnabled) {
                float zoomOutAnimLength = pSprite_FreeSpinsAwardedZoom.GetAEComp().GetAnimationDuration();
                pSprite_GameTimer.QueueDummyAction(time, zoomOutAnimLength);
            }

            iBonusSubstate = (int)KronosFatherOfZeusHDFreeSpinsSubstate.INIT_RETRIGGER;
        }

        /// <summary>
        /// Updates free spins retrigger
        /// </summary>
        protected override void UpdateFSRetrigger() {
            if (pSprite_GameTimer.ActionsComplete()) {
                float time = PhantomUtil.PhantomGetTimeMS();

                switch (iBonusSubstate) {
                    case (int)KronosFatherOfZeusHDFreeSpinsSubstate.INIT_RETRIGGER:
                        pSprite_FreeSpinsAwardedZoom.QueueFade(time, 1.0f, 0.0f, _FLOAT0);

                        pSprite_FreeSpinsAwarded.QueueFade(time, 0.0f, 1.0f, _FLOAT0);
                        pSprite_FreeSpinsAwarded.GetAEComp().SetPlaybackInfo(12, 95, 30.0f, false, _FLOAT0, 0, 12);
                        pSprite_FreeSpinsAwarded.QueueStartAnimation(time);

                        pSprite_FreeSpinsAwarded.GetAEComp().SetLayerDisabled((int)KronosFatherOfZeusHDFreespinIndexes.LAYER37_FREESPINS_AWARDED, true);
                        pSprite_FreeSpinsAwarded.GetAEComp().SetLayerDisabled((int)KronosFatherOfZeusHDFreespinIndexes.LAYER38_FREESPINS_RETRIGGERED, false);

                        // The retrigger count comes from the math model for the current
                        // iBonusSymbolCount.
                        pSprite_FontFreeSpinsAwarded.SetText(GetNumberOfRetriggerSpinsAwarded().ToString());
                        pSprite_FontFreeSpinsAwarded.QueueFade(time, 0.0f, 1.0f, _FLOAT0);


                        iBonusSubstate = (int)KronosFatherOfZeusHDFreeSpinsSubstate.WAIT_RETRIGGER;

                        float waitingAniDuration = 2766.6667f;

                        if (!bInstaSpinsEnabled) {
                            pSprite_GameTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), waitingAniDuration);
                        }
                        break;
                    case (int)KronosFatherOfZeusHDFreeSpinsSubstate.WAIT_RETRIGGER:
                        pSprite_FreeSpinsAwarded.QueueStopAnimation(time);
                        pSprite_FreeSpinsAwarded.QueueFade(time, 1.0f, 0.0f, _FLOAT0);
                        pSprite_FreeSpinsAwarded.GetAEComp().SetPlaybackInfo(0, 11, 30.0f, false, _FLOAT0, 0, 0);

                        pSprite_FontFreeSpinsAwarded.QueueFade(time, 1.0f, 0.0f, _FLOAT0);

                        CheckPayoutStatus();
                        break;
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Gets the time to show triggered for bonus.
        /// </summary>
        ///
        /// <param name="iBonusID"> Identifier for the bonus unique The bonus. </param>
        ///
        /// <returns>
        /// The time to show triggered for bonus.
        /// </returns>
        protected override float GetTimeToShowTriggeredForBonus(int iBonusID) {
            // Ids 92, 93 and 95 show no triggered time, 94 shows 250 ms and every other id 10 ms.
            float iReturnVal;

            switch (iBonusID) {
                case 92:
                case 95:
                    iReturnVal = _FLOAT0;
                    break;
                case 93:
                    iReturnVal = _FLOAT0;
                    break;
                case 94:
                    iReturnVal = 250.0f;
                    break;
                default:
                    iReturnVal = 10.0f;
                    break;
            }

            return iReturnVal;
        }

        #region Free Spins Win Amount
        /// <summary>
        /// Gets the number of free spins awarded
        /// </summary>
        ///
        /// <returns>
        /// The number of free spins awarded.
        /// </returns>
        protected override int GetNumberOfFreeSpinsAwarded() {
            // The count depends on how many bonus symbols HandleBonusHit counted this spin, at
            // most one per reel.
            return (mathModel as KronosFatherOfZeusHDMathModel).GetNumberOfInitialFreeSpins(iBonusSymbolCount);
        }

        /// <summary>
        /// Gets the number of retrigger spins awarded
        /// </summary>
        ///
        /// <returns>
        /// The number of retrigger spins awarded.
        /// </returns>
        protected override int GetNumberOfRetriggerSpinsAwarded() {
            return (mathModel as KronosFatherOfZeusHDMathModel).GetNumberOfRetriggerFreeSpins(iBonusSymbolCount);
        }

        /// <summary>
        /// Gets the global reelframe scaling sprite
        /// </summary>
        ///
        /// <returns>
        /// The global reelframe scaling sprite.
        /// </returns>
        protected override PhantomSprite GetGlobalReelframeScalingSprite() {
            return pSprite_ScalingControl;
        }

        /// <summary> 
        /// Gets the winning symbol maximum scale. 
        /// </summary>
        ///
        /// <returns> 
        /// The winning symbol maximum scale. 
        /// </returns>
        protected override float GetWinningSymbolMaxScale() {
            return fWinningSymbolMaxScale;
        }
        #endregion
        #endregion
        #endregion

        #region Paycharts
        /// <summary>
        /// Paycharts hide the infotext and clear and disable the win stack; returning re-enables
        /// both, but the stack's earlier contents stay cleared.
        /// </summary>
        public override void HandleShowPaycharts(SlotEvent e) {
            pInfotext_Base.SetEnabled(false);
            pKronosWinstack.Reset(true);
            pKronosWinstack.Enabled = false;
        }

        public override void HandleNextPaychart(SlotEvent e) {
            assetMap_HydraBase.pSample_helpNext[1].Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e) {
            assetMap_HydraBase.pSample_helpPrevious[1].Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e) {
            assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
            pInfotext_Base.SetEnabled(true);
            pKronosWinstack.Enabled = true;
        }
        #endregion

        #region Feature - Big Win
        /// <summary>
        /// Handles a big win triggered
        /// </summary>
        /// <param name="bigWinState">Big win state</param>
        /// <param name="bigWinLevel">Big win level</param>
        public void HandleBigWinEvent(int bigWinState, int bigWinLevel) {

            // Reached through the delegate registered in InitCelebrations, with the state and
            // level the celebrations report.
            float time = PhantomUtil.PhantomGetTimeMS();

            #region EVENT_BIGWIN_START
            // While a big win shows, cloned symbols stop animating together and the infotext and
            // win stack are off; BIGWIN_END turns the first back on, and BigWinCleanup the other
            // two.
            if (bigWinState == KronosFatherOfZeusHDSlotCelebrations.BIGWIN_START) {
                (pListReelSets.At(GetAppropriateReelSetId()).GetPaylineRenderer() as HydraSymbolScalingPaylineRenderer).SetShouldAllClonedSymbolsAnimate(false);
                pInfotext_Base.SetEnabled(false);

                pKronosWinstack.Enabled = false;

                // Big win feature 100x or Huge Win.
                if (bigWinLevel >= KronosFatherOfZeusHDSlotCelebrations.HUGEBIGWIN) {
                    // For huge wins the top-paying line's winning symbols fly off: each matching
                    // symbol gets a sprite (Symbols.BONUS a static texture, others a comp clone or
                    // an animation), grows from 1 to 2.3 and moves to coordinate 40 over 1000 ms.
                    // A line with no credits sends nothing.
                    WinningLineInfo _line = pListReelSets.At(GetAppropriateReelSetId()).GetHighestPayingPayline();
                    
                    if (_line.creditsWon > 0) {
                        PhantomArrayList<HydraSymbol> symbolsInPayline = _line.GetSymbolsInPayline();
                        
                        for (int index = 0; index < symbolsInPayline.Size(); index++) {
                            int symbolIndex = symbolsInPayline.At(index).GetIndex();
                            if (symbolIndex == _line.GetWinningSymbol()) {
                                PhantomSprite symSprite = new PhantomSprite();

                                if (symbolIndex == (int)Symbols.BONUS) { // Kronos symbol
                                    symSprite = new PhantomSprite(assetMap_KronosFatherOfZeusHD.pTexture_KronosSymbol);
                                    symSprite.SetMidPosition(symbolsInPayline.At(index).GetMidPosition());
                                }
                                else if (assetMap_KronosFatherOfZeusHD.pAE_MainSymbols[symbolIndex] != null) {
                                    symSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.pAE_MainSymbols[symbolIndex].Clone(), symbolsInPayline.At(index).GetMidPosition(), 1.0f);
                                }
                                else {
                                    symSprite = new PhantomSprite(assetMap_KronosFatherOfZeusHD.pAnims_MainSymbols[symbolIndex]);
                                    symSprite.SetMidPosition(symbolsInPayline.At(index).GetMidPosition());
                                    
                                }

                                symSprite.QueueScale(time, 1.0f, 2.3f, fBigWinColorRotateDuration);

                                PhantomPoint _center = assetMap_KronosFatherOfZeusHD.coordLoader.GetMidPoint(40);

                                symSprite.QueueMoveFromCurrentPosition(time, _center, fBigWinColorRotateDuration);
                                pList_BigWinFlyOffSymbols.Add(symSprite);

                                // Passing the list size after the add numbers the symbols 1, 2, 3
                                // in payline order, which picks the intro comp's hit layers.
                                AddSymbolToBigWinTransition(symSprite, pList_BigWinFlyOffSymbols.Size());
                            }
                        }
                    }
                }

                // Big win word overlay appeare from bigWinLevel >= 2(3x).
                if (bigWinLevel >= KronosFatherOfZeusHDSlotCelebrations.BIGWIN) {

                    pSprite_TRN_BWIntro_Enter.QueuePlaySound(time, assetMap_KronosFatherOfZeusHD.pSample_LiquidBigWinFlyby3B_3kDip);
                    // Huge wins start the intro 1000 ms later so the fly-off finishes first. The
                    // intro fades out over 1000 ms after its length and then stops; time moves
                    // past the intro so the backdrop change below follows it.
                    if (bigWinLevel >= KronosFatherOfZeusHDSlotCelebrations.HUGEBIGWIN) {
                        time += fBigWinColorRotateDuration;
                    }

                    pSprite_TRN_BWIntro_Enter.QueueStartAnimation(time);
                    pSprite_TRN_BWIntro_Enter.QueueFade(time, _FLOAT0, _FLOAT1, _FLOAT0);

                    float bigWinTransitionDuration = pSprite_TRN_BWIntro_Enter.GetAEComp().GetAnimationDuration();
                    pSprite_TRN_BWIntro_Enter.QueueFade(time + bigWinTransitionDuration, _FLOAT1, _FLOAT0, fBigWinColorRotateDuration);
                    pSprite_TRN_BWIntro_Enter.QueueStopAnimation(time + bigWinTransitionDuration + fBigWinColorRotateDuration);

                    time += bigWinTransitionDuration;

                }

                // change backdrop
                if (IsDoingFreeSpins) {
                    pSprite_Cloud_BluePink.QueueFade(time, _FLOAT1, _FLOAT0, _FLOAT0);
                }
                else {
                    pSprite_Cloud_Orange.QueueFade(time, _FLOAT1, _FLOAT0, _FLOAT0);
                }

                // The backdrop changes to the big win clouds, and a timer with a 1000 ms period
                // calls RotateBigWinBackdropColor until BIGWIN_END stops it.
                pSprite_Cloud_BigWin.QueueFade(time, _FLOAT0, _FLOAT1, _FLOAT0);

                // start color rotate
                iBigWinBackdropColorTimer = HydraTime.StartTimer(fBigWinColorRotateDuration, true, -1, RotateBigWinBackdropColor);

                
            } 
            #endregion
            #region EVENT_BIGWIN_END
            else if (bigWinState == KronosFatherOfZeusHDSlotCelebrations.BIGWIN_END) {
                (pListReelSets.At(GetAppropriateReelSetId()).GetPaylineRenderer() as HydraSymbolScalingPaylineRenderer).SetShouldAllClonedSymbolsAnimate(true);

                // End: BigWinCleanup runs after 250 ms; the white box flashes in and out over 250
                // ms each; at its peak the mode's clouds return and the big win clouds go. Their
                // queues are cleared first so leftover actions from the start cannot undo this.
                float bigWinCleanupTimeOut = 250.0f;
                HydraTime.StartTimer(bigWinCleanupTimeOut, false, -1, BigWinCleanup);

                pSprite_WhiteBox.QueueFade(time, _FLOAT0, _FLOAT1, bigWinCleanupTimeOut);
                pSprite_WhiteBox.QueueFade(time + bigWinCleanupTimeOut, _FLOAT1, _FLOAT0, bigWinCleanupTimeOut);

                // switch back backdrop
                if (IsDoingFreeSpins) {
                    pSprite_Cloud_BluePink.ClearActionsQueue();
                    pSprite_Cloud_BluePink.QueueFade(time + bigWinCleanupTimeOut, _FLOAT0, _FLOAT1, _FLOAT0);
                }
                else {
                    pSprite_Cloud_Orange.ClearActionsQueue();
                    pSprite_Cloud_Orange.QueueFade(time + bigWinCleanupTimeOut, _FLOAT0, _FLOAT1, _FLOAT0);
                }

                pSprite_Cloud_BigWin.ClearActionsQueue();
                pSprite_Cloud_BigWin.QueueFade(time + bigWinCleanupTimeOut, _FLOAT1, _FLOAT0, _FLOAT0);

                // stop color rotate
                HydraTime.StopTimer(iBigWinBackdropColorTimer, false);

                // stop & clear fly off sprites
                pSprite_TRN_BWIntro_Enter.ClearActionsQueue();
                pSprite_TRN_BWIntro_Enter.QueueStopAnimation(time);
                pSprite_TRN_BWIntro_Enter.QueueFadeFromCurrent(time, _FLOAT0, _FLOAT0);
                pSprite_TRN_BWIntro_Enter.QueueStopSound(time, assetMap_KronosFatherOfZeusHD.pSample_LiquidBigWinFlyby3B_3kDip);

                pList_BigWinFlyOffSymbols.Clear();
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Rotate big win backdrop color
        /// </summary>
        private void RotateBigWinBackdropColor() {
            // Five colours; each call shifts the clouds from the current entry to the next over
            // 1000 ms, wrapping from 4 to 0. It only acts while the big win clouds are visible, so
            // the index does not move while they are hidden.
            PhantomColor[] colorOffset = new PhantomColor[5] {
                new PhantomColor(118.0f / 255.0f, 192.0f / 255.0f, 67.0f / 255.0f, 1.0f),
                new PhantomColor(236.0f / 255.0f, 89.0f / 255.0f, 36.0f / 255.0f, 1.0f),
                new PhantomColor(50.0f / 255.0f, 181.0f / 255.0f, 94.0f / 255.0f, 1.0f),
                new PhantomColor(218.0f / 255.0f, 214.0f / 255.0f, 32.0f / 255.0f, 1.0f),
                new PhantomColor(196.0f / 255.0f, 32.0f / 255.0f, 38.0f / 255.0f, 1.0f)
            };

            if (pSprite_Cloud_BigWin.GetFadeLevel() > _FLOAT0) {
                int srcIdx = iBigWinColorIdx++;
                if (iBigWinColorIdx >= 5) iBigWinColorIdx = 0;

                pSprite_Cloud_BigWin.QueueColorShift(PhantomUtil.PhantomGetTimeMS(), colorOffset[srcIdx], colorOffset[iBigWinColorIdx], fBigWinColorRotateDuration);

            }
            

        }

        /// <summary>
        /// Normalizes the sprites for big win
        /// </summary>
        private void BigWinCleanup() {
            // Restores the infotext and the win stack after the big win; the win stack's grid area
            // fade is called before it is enabled.
            pInfotext_Base.SetEnabled(true);

            pKronosWinstack.FadeGridArea(false, _FLOAT0);
            pKronosWinstack.Enabled = true;
        }

        /// <summary>
        /// Adds the symbols to the transition that flies off to the win meter
        /// </summary>
        /// <param name="symbolSprite"> The sprite which will fly in </param>
        /// <param name="count"> The number of which this is a way for us to handle </param>
        private void AddSymbolToBigWinTransition(PhantomSprite symbolSprite, int count) {

            // Only counts 1 to 5 have layers; further symbols still fly off through
            // pList_BigWinFlyOffSymbols but are not attached to the intro.
            int layerIndex = -1;

            switch (count) {
                case 1: layerIndex = (int)KronosFatherOfZeusHDBigWinIndexes.LAYER35_HIT1; break;
                case 2: layerIndex = (int)KronosFatherOfZeusHDBigWinIndexes.LAYER36_HIT2; break;
                case 3: layerIndex = (int)KronosFatherOfZeusHDBigWinIndexes.LAYER37_HIT3; break;
                case 4: layerIndex = (int)KronosFatherOfZeusHDBigWinIndexes.LAYER38_HIT4; break;
                case 5: layerIndex = (int)KronosFatherOfZeusHDBigWinIndexes.LAYER39_HIT5; break;
            }

            if (layerIndex != -1) {
                pSprite_TRN_BWIntro_Enter.GetAEComp().ReplaceLayerWithPhantomSprite(layerIndex, symbolSprite, false);
            }
        }

        #region Cheat functions
        protected override void InitCheatWindow() {
            base.InitCheatWindow();

            // Free-spin cheat stops: for list positions 0 and 1, reels 0, 2 and 4 stop on random
            // Symbols.QUEEN4 stops and reels 1 and 3 on stop 0; three bonus symbols are enough for
            // HandleBonusHit to reach three. The other three table entries stay at stop 0.
            int[][][] freeSpinCheatStops = new int[5][][];
            for (int i = 0; i < 5; i++) {
                freeSpinCheatStops[i] = new int[5][];
                for (int j = 0; j < 5; j++) {
                    freeSpinCheatStops[i][j] = new int[1];
                }
            }

            HydraReelSet _reelset = pListReelSets.At(0);

            freeSpinCheatStops[0][0][0] = _reelset.GetReel(0).GetRandomReelStopForDesiredLandingSymbol((int)Symbols.QUEEN4);
            freeSpinCheatStops[0][1][0] = 0;
            freeSpinCheatStops[0][2][0] = _reelset.GetReel(2).GetRandomReelStopForDesiredLandingSymbol((int)Symbols.QUEEN4);
            freeSpinCheatStops[0][3][0] = 0;
            freeSpinCheatStops[0][4][0] = _reelset.GetReel(4).GetRandomReelStopForDesiredLandingSymbol((int)Symbols.QUEEN4);

            _reelset = pListReelSets.At(1);

            freeSpinCheatStops[1][0][0] = _reelset.GetReel(0).GetRandomReelStopForDesiredLandingSymbol((int)Symbols.QUEEN4);
            freeSpinCheatStops[1][1][0] = 0;
            freeSpinCheatStops[1][2][0] = _reelset.GetReel(2).GetRandomReelStopForDesiredLandingSymbol((int)Symbols.QUEEN4);
            freeSpinCheatStops[1][3][0] = 0;
            freeSpinCheatStops[1][4][0] = _reelset.GetReel(4).GetRandomReelStopForDesiredLandingSymbol((int)Symbols.QUEEN4);

            pCheatWindow.ActivateFreeSpinCheat(freeSpinCheatStops);

            // Toggle cheats store their button index right after being added so
            // CheatRefreshButtons can relabel and recolour them; the refresh at the end sets their
            // first labels.
            pCheatWindow.AddCustomCheat("Find Kronos", CheatFindKronos, true);

            // Bonus cheat
            pCheatWindow.AddCustomCheat("Jackpot: ", CheatBonusWheelJackpot, true);
            iCheatBonusWheelButtonIdx = pCheatWindow.GetLastCustomButtonIndex();

            // Respin cheat
            // Additional, enable or disable Respin until Respin finished
            pCheatWindow.AddCustomCheat("Disable Respin Logic", CheatDisableRespinLogic, true);
            iCheatDisableRespinLogicButtonIdx = pCheatWindow.GetLastCustomButtonIndex();

            // Additional, enable or disable Respin animation while spinning
            pCheatWindow.AddCustomCheat("Respin Pause", CheatRespinPause, true);
            iCheatRespinPauseButtonIdx = pCheatWindow.GetLastCustomButtonIndex();

            // Additional cheat:Set TotalPaylines stop if selcect this
            pCheatWindow.AddCustomCheat("Total Paylines STAY", CheatTotalPaylinesStay, true);
            iCheatTotalPaylinesButtonIdx = pCheatWindow.GetLastCustomButtonIndex();

            // bank roll cheat
            pCheatWindow.AddCustomCheat("Kill Bankroll", CheatKillBankRoll, false);
            pCheatWindow.AddCustomCheat("Kill Free Spins", CheatKillFreeSpins, true);

            CheatRefreshButtons();
        }

        private void CheatFindKronos(ButtonEvent e) {
            // Lands Symbols.BONUS on every reel of the current mode: each reel is moved to a
            // random matching stop now and the same stops are set as cheat stops; the array setup
            // assumes five reels.
            HydraReelSet _reelset = pListReelSets.At(GetAppropriateReelSetId());

            int[][] stops = new int[_reelset.GetNumberOfReels()][];

            stops[0] = new int[1];
            stops[1] = new int[1];
            stops[2] = new int[1];
            stops[3] = new int[1];
            stops[4] = new int[1];

            for (int r = 0; r < _reelset.GetNumberOfReels(); r++) {
                stops[r][0] = _reelset.GetReel(r).GetRandomReelStopForDesiredLandingSymbol((int)Symbols.BONUS);
                _reelset.GetReel(r).SetReelPosition(stops[r][0]);
            }

            _reelset.CheatAllReels(stops);
            _reelset.SetReelsToCheat();
        }
        private void CheatBonusWheelJackpot(ButtonEvent e) {
            // Cycles -1, 0, 1 and so on up to JACKPOT_TYPE_COUNT - 1, then back to -1 (off),
            // passing each value to the math model.
            iCheatBonusWheelJackpotIdx++;
            if (iCheatBonusWheelJackpotIdx >= KronosFatherOfZeusHDMathModel.JACKPOT_TYPE_COUNT) iCheatBonusWheelJackpotIdx = -1;
            (mathModel as KronosFatherOfZeusHDMathModel).SetBonusWheelCheat(iCheatBonusWheelJackpotIdx);
            CheatRefreshButtons();
        }

        private void CheatDisableRespinLogic(ButtonEvent e) {
            bCheatDisableRespinLogic = !bCheatDisableRespinLogic;
            CheatRefreshButtons();
        }

        private void CheatRespinPause(ButtonEvent e) {
            // Pausing also turns on the disable-logic cheat; unpausing leaves that cheat on.
            bCheatRespinPause = !bCheatRespinPause;
            
            if (bCheatRespinPause) {
                bCheatDisableRespinLogic = true;
            }

            CheatRefreshButtons();
        }

        private void CheatTotalPaylinesStay(ButtonEvent e) {
            bCheatTotalPaylinesStay = !bCheatTotalPaylinesStay;
            (pListReelSets.At((int)KronosFatherOfZeusHDReelSetIndexes.NORMAL) as KronosFatherOfZeusHDReelSet).SetTotalPaylinesStay(bCheatTotalPaylinesStay);
            (pListReelSets.At((int)KronosFatherOfZeusHDReelSetIndexes.FREESPINS) as KronosFatherOfZeusHDReelSet).SetTotalPaylinesStay(bCheatTotalPaylinesStay);
            CheatRefreshButtons();
        }

        private void CheatKillBankRoll(ButtonEvent e) {
            // Sets credits to the maximum total bet amount.
            m_iCredits = GetMaxTotalBetAmount(true);
        }

        private void CheatRefreshButtons() {

            // The names table has five entries indexed by the wheel cheat index, so that index
            // must stay below five when it is not -1; each button's colour shows whether its cheat
            // is on.
            string[] bonusWheelContent = new string[5] { "Mini", "Minor", "Major", "Mega", "Kronos" };
            string strWheelText = iCheatBonusWheelJackpotIdx == -1 ? "OFF" : bonusWheelContent[iCheatBonusWheelJackpotIdx];
            pCheatWindow.SetCheatText(iCheatBonusWheelButtonIdx, "Jackpot: " + strWheelText);

            if (iCheatBonusWheelJackpotIdx == -1) pCheatWindow.SetCheatTextColor(iCheatBonusWheelButtonIdx, false); else pCheatWindow.SetCheatTextColor(iCheatBonusWheelButtonIdx, true);
            if (!bCheatDisableRespinLogic) pCheatWindow.SetCheatTextColor(iCheatDisableRespinLogicButtonIdx, false); else pCheatWindow.SetCheatTextColor(iCheatDisableRespinLogicButtonIdx, true);
            if (!bCheatRespinPause) pCheatWindow.SetCheatTextColor(iCheatRespinPauseButtonIdx, false); else pCheatWindow.SetCheatTextColor(iCheatRespinPauseButtonIdx, true);

            if (!bCheatTotalPaylinesStay) pCheatWindow.SetCheatTextColor(iCheatTotalPaylinesButtonIdx, false); else pCheatWindow.SetCheatTextColor(iCheatTotalPaylinesButtonIdx, true);
        }

        private void CheatKillFreeSpins(ButtonEvent e)
        {
            // While reels spin free spins drop to 0, otherwise to 1, leaving one spin to play.
            if (AreAnyReelsSpinning())
            {
                SetNumberOfFreeSpins(0);
            }
            else
            {
                SetNumberOfFreeSpins(1);
            }
        }

        // cheat (when Respin Logic off)
        private void CheatResetNextSpinToBlank() {
            // With the respin logic bypassed, every unlocked sub-reel is cheated to the math
            // model's blank respin stop; locked sub-reels keep their symbols.
            HydraStackedReelsReelSet _reelset = (pListReelSets.At((int)KronosFatherOfZeusHDReelSetIndexes.BONUS)) as HydraStackedReelsReelSet;
            int reelId, subReelId;
            int reelStop = (mathModel as KronosFatherOfZeusHDMathModel).GetRespinReelStopForBlank();

            for (reelId = 0; reelId < _reelset.GetNumberOfReels(); reelId++) {
                HydraStackedSlotReel _stackedReel = ((_reelset.GetReel(reelId) as HydraStackedSlotReel));

                for (subReelId = 0; subReelId < _stackedReel.GetNumberOfStackedReels(); subReelId++) {
                    HydraSlotReel _subReel = _stackedReel.GetSubReel(subReelId);

                    if (!_subReel.GetIsReelLocked()) {
                        _subReel.SetReelToCheat(reelStop);
                    }
                }
            }
        }
        #endregion

        #region Generic functions
        /// <summary>
        /// Initializes a animating AE comp sprite
        /// </summary>
        ///
        /// <param name="anim"> The AE composition animation. </param>
        /// <param name="fade"> The fade. </param>
        ///
        /// <returns>
        ///  PhantomeSprite.
        /// </returns>
        private PhantomSprite CreateAnimatingAECompSprite(AnimatingAEComposition anim, float fade = _FLOAT0) {
            // Every comp sprite starts at the stage centre with scale 1 and the given fade, which
            // is 0 unless passed.
            PhantomSprite phantomSprite = new PhantomSprite();
            PhantomPoint _point = new PhantomPoint(_FLOAT_HALF, _FLOAT_HALF);

            phantomSprite.CreateFromAnimatingAEComposition(anim);

            phantomSprite.SetMidPosition(_point);
            phantomSprite.SetScale(_FLOAT1);
            phantomSprite.SetFadeLevel(fade);

            return phantomSprite;
        }

        /// <summary>
        /// Creates particles sprite
        /// </summary>
        ///
        /// <param name="particles"> The particles. </param>
        /// <param name="fade">      The fade. </param>
        ///
        /// <returns>
        /// .
        /// </returns>
        private PhantomSprite CreateParticlesSprite(PhantomParticleSystem particles, float fade = _FLOAT0) {
            // The particle sprite starts at the stage centre; its fade is set to 1 and then to the
            // requested value, so the requested value is what remains.
            PhantomSprite _phantomSprite = new PhantomSprite();
            PhantomPoint _point = new PhantomPoint(_FLOAT_HALF, _FLOAT_HALF);

            _phantomSprite.CreateFromParticleSystem(particles);
            _phantomSprite.SetMidPosition(_point);

            _phantomSprite.SetFadeLevel(_FLOAT1);
            _phantomSprite.SetFadeLevel(fade);

            return _phantomSprite;
        }

        /// <summary>
        /// Toggle reelset
        /// </summary>
        ///
        /// <param name="iSetID">     Identifier for the new i set. </param>
        /// <param name="isEnabled"> true to enable, false to disable. </param>
        private void ToggleReelSet(int iSetID, bool isEnabled) {
            // Active state, visibility and line broadcasting switch together for the given set.
            pListReelSets.At(iSetID).SetIsActive(isEnabled);
            pListReelSets.At(iSetID).SetIsVisible(isEnabled);
            pListReelSets.At(iSetID).SetDoBroadcastLineInfo(isEnabled);
        }

        /// <summary>
        /// Gets rectangle for reel
        /// </summary>
        ///
        /// <param name="iReelID"> Identifier for the reel. </param>
        ///
        /// <returns>
        /// the rect for reel.
        /// </returns>
        private PhantomRect GetRectForReel(int iReelID) {
            // Reels 0 to 4 map to coordinates 15 to 19; any other id returns an empty rect.
            PhantomRect rect;
            rect = new PhantomRect();
                        

            switch (iReelID) {
                case 0: rect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(15); break;
                case 1: rect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(16); break;
                case 2: rect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(17); break;
                case 3: rect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(18); break;
                case 4: rect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(19); break;
            }
            return rect;
        }

        /// <summary>
        /// Gets rectangle for anticipation reel
        /// </summary>
        ///
        /// <param name="iReelId"> Identifier for the reel. </param>
        ///
        /// <returns>
        /// the rect for reel.
        /// </returns>
        private PhantomRect GetRectForAnticipationReel(int iReelId) {
            // Anticipation reels 0 to 4 use coordinates 3 to 7; any other id returns an empty
            // rect.
            PhantomRect rect;
            rect = new PhantomRect();

            switch (iReelId) {
                case 0: rect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(3); break;
                case 1: rect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(4); break;
                case 2: rect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(5); break;
                case 3: rect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(6); break;
                case 4: rect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(7); break;
            }
            return rect;
        }

        
        /// <summary>
        /// Gets a PhantomRect for Rectangle For Respin Reel
        /// </summary>
        /// <param name="iReelId"> Ieel idnex </param>
        /// <returns>Rectangle of Respin Reel</returns>
        private PhantomRect GetRectForRespinReel(int iReelId) {
            // Respin columns 0 to 3 use coordinates 16 to 19, the rects of base reels 1 to 4, so
            // the grid lies over those four base reels.
            PhantomRect rect;
            rect = new PhantomRect();

            switch (iReelId) {
                case 0: rect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(16); break;
                case 1: rect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(17); break;
                case 2: rect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(18); break;
                case 3: rect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(19); break;
            }
            return rect;
        }

        /// <summary>
        /// Returns the rect for respin sub reel.
        /// </summary>
        /// <param name="iReelId">Reel id.</param>
        /// <param name="iSubReelId">Sub reel id.</param>
        /// <returns>Rectangle.</returns>
        private PhantomRect GetRectForRespinSubReel(int iReelId, int iSubReelId) {
            // A sub-reel rect is one symbol (coordinate 23) centred on row iSubReelId + 1 of base
            // reel iReelId + 1 in list position 0. A symbol 0.1 wide and 0.2 tall centred at (0.5,
            // 0.4) gives a rect starting at (0.45, 0.3).
            HydraReelSet _reelset = pListReelSets.At(0);
            PhantomRect _symRect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(23);               // Symbol size.           
            HydraSlotReel _reel = _reelset.GetReel(iReelId + 1);                                        // Base reel.
            PhantomPoint _pt = _reel.GetSymbolMidPosition(iSubReelId + 1);                              // Symbol position.
            _pt.x = _pt.x - (_symRect.w / 2.0f);
            _pt.y = _pt.y - (_symRect.h / 2.0f);
            PhantomRect _rect = new PhantomRect(_pt.x, _pt.y, _symRect.w, _symRect.h);
            return _rect;
        }

        /// <summary>
        /// Gets appropriate reel set (either normal or free spins, but not initial anticipation)
        /// </summary>
        ///
        /// <returns>
        /// Reel set ID.
        /// </returns>
        private int GetAppropriateReelSetId() {

            // Free-spin set during free spins, normal set otherwise.
            return IsDoingFreeSpins ? (int)KronosFatherOfZeusHDReelSetIndexes.FREESPINS : (int)KronosFatherOfZeusHDReelSetIndexes.NORMAL;
        }

        /// <summary>
        /// Gets appropriate anticipation reel set (either normal or free spins)
        /// </summary>
        ///
        /// <returns>
        /// Anticipation reel set ID.
        /// </returns>
        private int GetAppropriateAnticipationReelSetId() {
            return IsDoingFreeSpins ? (int)KronosFatherOfZeusHDReelSetIndexes.ANTICIPATION_FG : (int)KronosFatherOfZeusHDReelSetIndexes.ANTICIPATION_BG;
        }

        /// <summary>
        /// Checks whether the reel set provided is a "normal" reel set
        /// </summary>
        ///
        /// <param name="reelSetId"> The reel set identifier. </param>
        ///
        /// <returns>
        /// true if it is, false otherwise.
        /// </returns>
        private bool IsNormalReelSet(int reelSetId) {
            // True for the two line-paying sets only.
            if (reelSetId == (int)KronosFatherOfZeusHDReelSetIndexes.NORMAL || reelSetId == (int)KronosFatherOfZeusHDReelSetIndexes.FREESPINS) {
                return true;
            }

            return false;
        }
        #endregion


        #region Bonus hit functions
        /// <summary>
        /// Manages the drawing and updating of the bonus hit animations
        /// </summary> 
        ///
        /// <param name="reelSetId"> Identifier for the reel set. </param> 
        /// <param name="reelId">    Identifier for the reel. </param> 
        private float HandleBonusHit(int reelSetId, int reelId) {
            // Counts bonus symbols on a landed reel and queues hit sprites. A symbol counts only
            // if three can still be reached: iBonusSymbolCount + 1 + (4 - reelId) >= 3. Reel 3
            // with none counted gives 0 + 1 + 1 = 2 and is ignored; reel 4 with two gives 3.
            // Returns the hit length, or 0.
            HydraReelSet reelSet = pListReelSets.At(reelSetId);
            HydraSlotReel reel = reelSet.GetReel(reelId);

            int row = 0;
            float animationDuration = _FLOAT0;


            for (row = 1; row < reelSet.GetNumberOfVisibleRowsForReel(reelId) + 1; row++) {
                HydraSymbol pSymbol = reelSet.GetHydraSymbolImage(reelId, row);
                int iReelSetCorrection = 4 - reelId;

                if (pSymbol.IsBonusSymbol() && iBonusSymbolCount + 1 + iReelSetCorrection >= 3) {

                    PhantomSprite symSprite;
                    PhantomPoint center = reel.GetSymbolMidPosition(row);

                    // After the increment the inner test repeats the outer one, so each counted
                    // symbol gets a sprite; the break then ends the row scan, so at most one
                    // symbol is counted per reel.
                    iBonusSymbolCount++;

                    symSprite = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_BonusHit.Clone());
                    animationDuration = assetMap_KronosFatherOfZeusHD.ae_BonusHit.GetAnimationDuration();
                    symSprite.SetMidPosition(center);

                    float time = PhantomUtil.PhantomGetTimeMS();

                    if (iBonusSymbolCount + (4 - reelId) >= 3) {
                        if (reelId == (int)KronosFatherOfZeusHDReelIndexes.REEL4) {
                            bIsReel5Bonus = true;
                        }
                        // this determines the time before the sprite starts playing. So if a retrigger condition is detected, it should not be immediately
                        
                        time += fWaitForReelDebounceDuration;
                        // The hit sprite fades in, starts and plays the trigger sound together,
                        // then stops and hides one animation length later; it is kept in
                        // pList_BonusHitSprites until the next spin reset.
                        symSprite.QueueFade(time, _FLOAT0, 1.0f, _FLOAT0);
                        symSprite.QueueStartAnimation(time);
                        symSprite.QueuePlaySound(time, assetMap_KronosFatherOfZeusHD.pSample_LiquidTriggersV2_1);
                        symSprite.QueueStopAnimation(time + animationDuration);
                        symSprite.QueueFade(time + animationDuration, 1.0f, 0.0f, _FLOAT0);

                        

                        pList_BonusHitSprites.Add(symSprite);
                        break;
                    }
                }

            }

            return animationDuration;

        }

        /// <summary>
        /// Adds a dummy action to queue
        /// </summary>
        ///
        /// <param name="theQueue"> A queue holding all of the bonus information. </param>
        private void AddDummyActionToQueue(PhantomArrayList<BonusInformation> theQueue) {
            // Placeholder bonus whose triggered time is one bonus-hit animation, so a hit on the
            // last reel finishes before free spins begin; UpdateBonus sends it straight to payout.
            BonusInformation _bonus = new BonusInformation();
            _bonus.bHideHUDItems = false;
            _bonus.bNeedsToShowPaylineInfo = false;
            _bonus.bNeedToShowTriggeredText = false;
            _bonus.eTaskType = BonusRoundTasks.BONUS;
            _bonus.iUniqueID = KronosFatherOfZeusHDMathModel.BONUS_ID_NORMAL_PAY; // this bonus doesn't actually do anything
            _bonus.fTimeToShowTriggered = assetMap_KronosFatherOfZeusHD.ae_BonusHit.GetAnimationDuration();
            _bonus.fTimeToTransitionOutOf = _FLOAT0;
            _bonus.m_bUsePayoutTaskQueue = false;
            AddBonusToQueue(_bonus, theQueue);
        }
        #endregion

        /// <summary>
        /// Sets the triggering bonus payline's prize
        /// </summary>
        ///
        /// <param name="line">   Payline information. </param>
        /// <param name="reelId"> Reel id for the preview. </param>
        private void SetTriggerBonusPayline(WinningLineInfo line, int reelId) {
            // Builds the free-spin trigger line: winning symbol Symbols.QUEEN4, a fixed paybox
            // colour, and every bonus symbol in rows 1 to ROW_VISIBLE_COUNT of all five reels as
            // symbols of interest. reelId selects the reel set in pListReelSets, not a reel.
            PhantomArrayList<HydraSymbol> symbolList = new PhantomArrayList<HydraSymbol>();
            line.payboxColor = new PhantomColor(0.98f, _FLOAT0, 0.482f, _FLOAT1);
            line.AddWinningSymbol((int)Symbols.QUEEN4);
            for (int r = 0; r < 5; r++) {
                for (int row = 1; row <= (int)KronosFatherOfZeusHDRowIndexes.ROW_VISIBLE_COUNT; row++) {
                    HydraSymbol bonusSym = pListReelSets.At(reelId).GetHydraSymbolImage(r , row);
                    if (bonusSym.IsBonusSymbol()) {
                        line.AddSymbolOfInterest(r, row);
                        symbolList.Add(pListReelSets.At(reelId).GetHydraSymbolImage(r, row));
                    }
                }
            }
            
            line.SetSymbolsInPayline(symbolList);
            line.winningSymbolCount = symbolList.Size();
        }

        /// <summary>
        /// Initialises the anticipation reels (set needs to be visible, need away to animate changes in visibility per frame).
        /// </summary>
        ///
        /// <param name="iSetID">      Identifier for the i set. </param>
        /// <param name="betPerLine">  The bet per line. </param>
        /// <param name="symbols">     The symbols. </param>
        /// <param name="reelProbs">   The reel probabilities. </param>
        private void InitAnticipationReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] reelProbs) {
            int r;
            
            // A coloured box scaled 20 times over a unit size at fade 0 is handed to the
            // anticipation set, which fades it to dim the screen during anticipation.
            PhantomSprite pSprite_Anticipation = new PhantomSprite(assetMap_HydraBase.pTexture_coloredBox);
            pSprite_Anticipation.SetScale(20.0f);
            pSprite_Anticipation.SetDesiredDimensions(1.0f, 1.0f);
            pSprite_Anticipation.SetFadeLevel(_FLOAT0);
            HydraReelSet reelSet = new KronosFatherOfZeusHDAnticipationReelSet(pSprite_Anticipation);
            // Anticipation reel landings only chain the next reel's stop; they never count bonuses
            // or trigger anything.
            reelSet.AttachHandleReelLandedEventDelegate(HandleAnticipationReelLandedEvent);
            reelSet.SetReelSetID(iSetID);
            reelSet.SetBetPerLine(betPerLine);
            reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            reelSet.SetIsActive(false);
            reelSet.SetIsVisible(false);
            reelSet.SetDoBroadcastLineInfo(false);

            for (r = 0; r < 5; r++) {
                HydraSlotReel reel = new HydraSlotReel(r, symbols, reelProbs[r], 6, GetRectForAnticipationReel(r), true);
                reel.SetUseDirectSymbolSizeOption(true);
                reelSet.Add(reel);
            }

            reelSet.Init();
            pListReelSets.Add(reelSet);
        }

        /// <summary>
        /// Reset anticipation reelset so it is always one stop behind the main reelset. to be used in Reset.SpinBasedVariables()
        /// </summary>
        ///
        /// <param name="reelSetId"> The anticipation reel set identifier. </param>
        private void ResetAnticipationReelSet(int reelSetId) {
            // Places each anticipation reel one stop before its visible source reel, so a normal
            // reel at stop 37 puts its copy at 36; ids other than the two anticipation sets change
            // nothing.
            for (int r = 0; r < 5; r++) {
                switch (reelSetId) {
                    case (int)KronosFatherOfZeusHDReelSetIndexes.ANTICIPATION_BG: {
                        int anticipation_visibleReelStop = pListReelSets.At((int)KronosFatherOfZeusHDReelSetIndexes.NORMAL).GetReel(r).GetReelPosition();
                        pListReelSets.At(reelSetId).GetReel(r).SetReelPosition(anticipation_visibleReelStop - 1);
                        break;
                    }

                    case (int)KronosFatherOfZeusHDReelSetIndexes.ANTICIPATION_FG: {
                        int anticipation_visibleReelStop = pListReelSets.At((int)KronosFatherOfZeusHDReelSetIndexes.FREESPINS).GetReel(r).GetReelPosition();
                        pListReelSets.At(reelSetId).GetReel(r).SetReelPosition(anticipation_visibleReelStop - 1);
                        break;
                    }
                }

            }
        }

        /// <summary>
        /// Sets the anticipation reels to not be visible (each spin start) 
        /// </summary>
        ///
        /// <param name="reelSetId"> The anticipation reel set identifier. </param>
        private void SetAllAnticipationReelsInvisible(int reelSetId) {
            // Hides all five reels of an anticipation set; other ids are ignored.
            if ((reelSetId == (int)KronosFatherOfZeusHDReelSetIndexes.ANTICIPATION_BG) || (reelSetId == (int)KronosFatherOfZeusHDReelSetIndexes.ANTICIPATION_FG)) {
                int r;
                HydraReelSet reelSet = pListReelSets.At(reelSetId);

                for (r = 0; r < 5; r++) {
                    reelSet.GetReel(r).SetInvisible();
                }
            }
        }

        /// <summary>
        /// Sets the anticipation reels visibility
        /// </summary>
        ///
        /// <param name="reelSetId">   The anticipation reel set identifier. </param>
        /// <param name="reelId">      The reel identifier. </param>
        /// <param name="isVisibile"> Indicates if the reels is visible. </param>
        private void SetAnticipationReelVisibility(int reelSetId, int reelId, bool isVisibile) {
            // Shows or hides one reel of an anticipation set; other ids are ignored.
            if ((reelSetId == (int)KronosFatherOfZeusHDReelSetIndexes.ANTICIPATION_BG) || (reelSetId == (int)KronosFatherOfZeusHDReelSetIndexes.ANTICIPATION_FG)) {
                HydraReelSet reelSet = pListReelSets.At(reelSetId);

                if (isVisibile) {
                    reelSet.GetReel(reelId).SetVisible();
                }
                else {
                    reelSet.GetReel(reelId).SetInvisible();
                }
            }
        }

        /// <summary>
        /// Shows the anticipation reel once the anticipation timer has elapsed
        /// </summary>
        private void ShowAnticipationReel() {
            // Fired by the timer from HandleReelLandedEvent; reveals the held reel's anticipation
            // copy and picks smoke clip rects. Only reels 2, 3 and 4 can be held, because at most
            // one bonus symbol counts per reel and two are needed, so any other id is logged as an
            // error.
            SetAnticipationReelVisibility(GetAppropriateAnticipationReelSetId(), iAnticipationReelId, true);

            switch (iAnticipationReelId) {
                case (int)KronosFatherOfZeusHDReelIndexes.REEL2:
                    iAnticipationLeftSideClipRect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(13);
                    iAnticipationRightSideClipRect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(12);
                    break;
                case (int)KronosFatherOfZeusHDReelIndexes.REEL3:
                    iAnticipationLeftSideClipRect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(11);
                    iAnticipationRightSideClipRect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(10);
                    break;
                case (int)KronosFatherOfZeusHDReelIndexes.REEL4:
                    iAnticipationLeftSideClipRect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(9);
                    iAnticipationRightSideClipRect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(8);
                    break;
                default:
                    PhantomLog.Error("Invalid aniticaption reel ID is found: " + iAnticipationReelId, new object[0]);
                    break;
            }

            
        }

        /// <summary>
        /// Handles being notified that a reel has landed
        /// </summary>
        ///
        /// <param name="reelSetID"> The reel set identifier. </param>
        /// <param name="reelID">    The reel identifier. </param>
        private void HandleAnticipationReelLandedEvent(int reelSetID, int reelID) {
            // Chains the next stop with the anticipation hold while anticipation runs, otherwise
            // 250 ms; the respin grid uses this as its reel-level landing handler too.
            HydraReelSet reelSet = GetReelSet(reelSetID);

            if (reelID < reelSet.GetNumberOfReels() - 1) {
                if (m_bDoingAnticipation) {
                    reelSet.StopReel(reelID + 1, fNextAnticipationReelStopDuration);
                }
                else {
                    reelSet.StopReel(reelID + 1, fReelStopDuration);
                }
            }

        }

        /// <summary>
        /// Return if reel has filled with 3 or more Kronos on it.
        /// </summary>
        /// <param name="iReelSetID">Reel set index</param>
        /// <param name="iReelID">Reel index</param>
        /// <returns>Return true if Kronos >= 3</returns>
        private bool GetIsReelFilledWithKronos(int iReelSetID, int iReelID) {
            // True when GetNumberOfSymbolsOnReel finds three or more Symbols.BONUS on the given
            // reel.
            int numKronos = GetNumberOfSymbolsOnReel(iReelSetID, iReelID, (int)Symbols.BONUS);
            bool isReelFilledWithKronos = false;

            if (numKronos >= 3) {
                isReelFilledWithKronos = true;
            }

            return isReelFilledWithKronos;
        }

        /// <summary>
        /// Adjust animation when Kronos is just three.
        /// </summary>
        /// <param name="iReelSetID">Reel set index</param>
        /// <param name="iReelID">Reel index</param>
        private void AdjustThreeKronosOnReelOne(int iReelSetID, int iReelID) {
            // With exactly three: the yellow hit and lightning play at row 3, or at row 4 when it
            // holds BONUS, and once the lightning ends the reel shifts one symbol (backwards then,
            // else forwards). The trigger delay becomes the lightning length plus fSymbolHeight *
            // 1152: 600 ms and 0.25 give 888 ms.
            if (GetNumberOfSymbolsOnReel(iReelSetID, iReelID, (int)Symbols.BONUS) == 3) {
                float time = PhantomUtil.PhantomGetTimeMS();

                ReelSpinDirections adjustReelDir = ReelSpinDirections.FORWARDS;
                PhantomPoint lightningPos = GetSymbolMidPosition(iReelSetID, iReelID, (int)KronosFatherOfZeusHDRowIndexes.ROW3);

                if (GetSymbolImageIndex(iReelSetID, iReelID, (int)KronosFatherOfZeusHDRowIndexes.ROW4) == (int)Symbols.BONUS) {
                    adjustReelDir = ReelSpinDirections.BACKWARDS;
                    lightningPos = GetSymbolMidPosition(iReelSetID, iReelID, (int)KronosFatherOfZeusHDRowIndexes.ROW4);
                }

                // adjust symbols
                pSprite_ThreeSymbolYellowKronos.SetMidPosition(lightningPos);
                pSprite_ThreeSymbolYellowKronos.SetFadeLevel(_FLOAT1);
                pSprite_ThreeSymbolYellowKronos.QueueStartAnimation(time);

                // queue lightning
                kLightning_ThreeSymbolYellow.SetMidPosition(lightningPos);
                kLightning_ThreeSymbolYellow.SetFadeLevel(_FLOAT1);
                kLightning_ThreeSymbolYellow.QueueStartAnimation(time);

                assetMap_KronosFatherOfZeusHD.pSample_ELECTRICITY_SHORTER.Play();

                // offset time by lightning
                time += kLightning_ThreeSymbolYellow.GetAnimationDuration();

                // adjust reel by 1 symbol
                pListReelSets.At(iReelSetID).GetReel(iReelID).QueueShift(time, 1, adjustReelDir, 0.001f);

                // deactivate overlays by fade
                pSprite_ThreeSymbolYellowKronos.QueueFade(time, 1.0f, 0.0f, _FLOAT0);
                kLightning_ThreeSymbolYellow.QueueFade(time, 1.0f, 0.0f, _FLOAT0);

                // apply time offset to trigger respin
                fDelayBeforeTriggeringRespinBonus = kLightning_ThreeSymbolYellow.GetAnimationDuration() +  (fSymbolHeight * 1152);
            }
        }
        
        /// <summary>
        /// Transitions into the respin mode
        /// </summary> 
        private void TriggerRespin() {
            // HACK : Fix for HG-331
            // NOTE: store collactable state before enable transition due to do not effect by new state
            bIsCollactablesEnabled = pSlotCollectablesManager.bEnabled;
            // The current collectables state is saved before they are switched off, and the spin
            // reset after the respin writes it back.
            pSlotCollectablesManager.bEnabled = false;

            int reelId;

            float time = PhantomUtil.PhantomGetTimeMS();

            // HACK : Fix for HG-134
            // NOTE: (Respin) Fadeout(1.0 ~ 0.0) BG Freespin music, (Normal) Stop BG music
            if (IsDoingFreeSpins) pSlotCelebrationManager.FadeOutFreeSpinMusic(500.0f, 0);
            else StopStoryboardMusic(250.0f);

            // stop normal/antecipation reelset gently
            for (reelId = 1; reelId < 5; reelId++) {
                // Reels 1 to 4 of the visible and anticipation sets are stopped with no delay,
                // since reel 0 has landed, and the visible set is deactivated and hidden; their
                // landings return early because bDoingRespin is set.
                pListReelSets.At(GetAppropriateReelSetId()).StopReel(reelId, _FLOAT0);
                pListReelSets.At(GetAppropriateAnticipationReelSetId()).StopReel(reelId, _FLOAT0);
            }
            pListReelSets.At(GetAppropriateReelSetId()).SetIsActive(false);
            pListReelSets.At(GetAppropriateReelSetId()).SetIsVisible(false);

            // transition to respin / start reelset
            pSprite_Frame.QueueFade(time, 1.0f, 0.0f, _FLOAT0);

            // The infotext is turned off and the respin logo fades in at the same coordinate.
            pInfotext_Base.SetEnabled(false);

            pSprite_RespinLogo.QueueFade(time, 0.0f, 1.0f, _FLOAT0);
            HydraStackedReelsReelSet _reelset = (pListReelSets.At((int)KronosFatherOfZeusHDReelSetIndexes.BONUS)) as HydraStackedReelsReelSet;

            // All columns start unlocked; sub-reels are locked as Symbols.QUEEN2 runs and
            // Symbols.PROGRESSIVEBONUS land.
            for (reelId = 0; reelId < _reelset.GetNumberOfReels(); reelId++) {
                (_reelset.GetReel(reelId) as HydraStackedSlotReel).SetReelLocked(false);
            }
            _reelset.SetIsActive(true);
            _reelset.SetIsVisible(true);

            pSprite_Respin_Grid.QueueFade(time, 0.0f, 1.0f, _FLOAT0);

            pSprite_RespinMeter.QueueFade(time, 0.0f, 1.0f, _FLOAT0);
            pSprite_RespinMeter.QueueStartAnimation(time);

            // The meter starts at 1 of fNumberOfFreeRespinsAwarded, i.e. 1 of 3, with no bolts
            // counted and the found flag clear.
            iRespinCurrentCount = 1;
            iRespinTotalCount = fNumberOfFreeRespinsAwarded;
            iRespinBoltCount = 0;
            bRespinBoltOrKronosFound = false;

            pSprite_FontRespinMeter1.SetText(iRespinCurrentCount.ToString());
            pSprite_FontRespinMeter1.QueueFade(time, 0.0f, 1.0f, _FLOAT0);
            pSprite_FontRespinMeter2.SetText(iRespinTotalCount.ToString());
            pSprite_FontRespinMeter2.QueueFade(time, 0.0f, 1.0f, _FLOAT0);

            if (IsDoingFreeSpins) {
                pSprite_Cloud_BluePink.QueueFade(time, _FLOAT1, _FLOAT0, _FLOAT0);
            } else {
                pSprite_Cloud_Orange.QueueFade(time, _FLOAT1, _FLOAT0, _FLOAT0);
            }
            
            pSprite_Cloud_Blue.QueueFade(time, 0.0f, 1.0f, _FLOAT0);

            // New respin logic for each respin; with the disable-logic cheat on, unlocked
            // sub-reels are cheated to blank before the first spin.
            pRespinLogic = new KronosFatherOfZeusHDRespinLogic(mathModel as KronosFatherOfZeusHDMathModel);

            if (bCheatDisableRespinLogic) {
                CheatResetNextSpinToBlank();
            }

            // Cleared so the grid can be skill stopped during its first spin.
            m_bDoingSkillStop = false;
            SpinRespinReels();

            // choose a color for the lightning
            kLightning_FourReel.SetColorType(iLightningColor);

            kLightning_FourReel.QueueFade(time, _FLOAT0, 1.0f, 1.0f);
            kLightning_FourReel.QueueStartAnimation(time);
            assetMap_KronosFatherOfZeusHD.pSample_RESPIN_LIGHTNING_LONG.Play();

            // The one-reel lightning starts over column 0 for the first spin, 800 ms after the
            // four-reel strike.
            RandomizeOneReelLightning((int)KronosFatherOfZeusHDReelIndexes.REEL0);

            // play delayed by 800ms after spinning started
            kLightning_OneReelAllVersions.QueueFade(time + fRespinFourReelsLightningDuration, _FLOAT0, 1.0f, 1.0f);
            kLightning_OneReelAllVersions.QueueStartAnimation(time + fRespinFourReelsLightningDuration);

            // show animation on kornos symbol
            pSprite_Reel1KronosGrow.QueueStopAnimation(time);
            pSprite_Reel1KronosGrow.QueueFade(time, 1.0f, 0.0f, _FLOAT0);

            // Reel 0 switches from the grow comp to its idle loop for the whole respin;
            // TRANSITION_RESPIN_EXIT stops and hides it.
            pSprite_Reel1KronosIdle.QueueStartAnimation(time);
            pSprite_Reel1KronosIdle.QueueFade(time, 0.0f, 1.0f, _FLOAT0);
            
            // The full-screen lightning from the trigger fades out 200 ms after the respin starts.
            pSprite_Lighting_FullScreen.QueueFade(time + 200.0f, 1.0f, 0.0f, _FLOAT0);
            pSprite_Lighting_FullScreen.QueueStopAnimation(time + 200.0f);

            // Set last, so the INIT step in UpdateBonus only acts on a finished setup.
            bRespinInit = true;
        }

        /// <summary>
        /// Spin the reels (from the head)
        /// </summary> 
        private void SpinRespinReels() {
            // Normal path: the respin logic sets prizes, every sub-reel spins toward its chosen
            // stop, then column c stops after 1300 + 500 × c ms: 1300, 1800, 2300 and 2800, or 1
            // ms each with insta spins. The cheat path spins every column through the math model.
            HydraStackedReelsReelSet _reelset = (pListReelSets.At((int)KronosFatherOfZeusHDReelSetIndexes.BONUS)) as HydraStackedReelsReelSet;
            int duration = 0;

          
            // randomize stops
            if (!bCheatDisableRespinLogic) {
                pRespinLogic.SetPrizesForNextSpin();

                for (int r = 0; r < _reelset.GetNumberOfReels(); r++) {
                    HydraStackedSlotReel _stackedReel = (_reelset.GetReel(r) as HydraStackedSlotReel);

                    for (int ir = 0; ir < _stackedReel.GetNumberOfStackedReels(); ir++) {
                        int finalStop = pRespinLogic.GetStopForSubReel(r, ir);
                        HydraSlotReel _subReel = (_stackedReel).GetSubReel(ir);

                        _subReel.SpinReel(PhantomUtil.PhantomGetTimeMS(), _reelset.GetReelSpinDuration(r), finalStop, _stackedReel.iSpinDirection);
                    }
                }

                // kick off reels
                for (duration = 0; duration < _reelset.GetNumberOfReels(); duration++) {
                    if (duration == (int)KronosFatherOfZeusHDReelIndexes.REEL0) {
                        _reelset.StopReel(duration, bInstaSpinsEnabled ? 1.0f : fRespinFirstReelStopDuration);
                    }
                    else {
                        _reelset.StopReel(duration, bInstaSpinsEnabled ? 1.0f : fRespinFirstReelStopDuration + 500.0f * duration);
                    }
                }
            }
            else { // use when only on loop test for Respin
                _reelset.SpinAllReels(fRespinFirstReelStopDuration, mathModel);
            }
        }

        /// <summary>
        /// Initialises the respin reelset
        /// </summary>
        ///
        /// <param name="iSetID">      Identifier for the i set. </param>
        /// <param name="betPerLine">  The bet per line. </param>
        /// <param name="symbols">     The symbols. </param>
        /// <param name="reelProbs">   The reel probabilities. </param>
        private void InitRespinReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] reelProbs) {
            int r;

            HydraStackedReelsReelSet reelSet = new HydraStackedReelsReelSet(true);
            // REEL_COUNT - 1 columns; each is a stacked reel with REEL_VISIBLE_COUNT sub-reels.
            reelSet.SetNumberOfReels((int)(KronosFatherOfZeusHDReelIndexes.REEL_COUNT - 1));
            reelSet.AttachHandleReelLandedEventDelegate(HandleAnticipationReelLandedEvent);
            reelSet.SetReelSetID(iSetID);
            reelSet.SetBetPerLine(betPerLine);
            reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

            int[][] paylines = new int[0][];
            int[][] respinReelProbs = new int[4][]; 
            // The first strip of the BONUS set's probabilities is shared by all four columns and
            // their sub-reels.
            for (int i = 0; i < respinReelProbs.Length; i++)
            {
                respinReelProbs[i] = (mathModel as KronosFatherOfZeusHDMathModel).GetReelProbsForSet((int)KronosFatherOfZeusHDReelSetIndexes.BONUS)[0];
            }

            reelSet.AttachPaylineShapes(paylines);

            for (r = 0; r < 4; r++) {
                HydraStackedSlotReel reel = new HydraStackedSlotReel(r, symbols, respinReelProbs[r], 4, GetRectForRespinReel(r));
                reel.SetNumberOfStackedReels((int)((KronosFatherOfZeusHDRowIndexes.REEL_VISIBLE_COUNT)));

                for (int rr = 0; rr < 4; rr++) {
                    // Each sub-reel reports its landing through the handler for its column, skips
                    // the wind-up, spins at 0.004 and bounces at 0.6 of its default heights.
                    HydraSlotReel _subReel = new HydraSlotReel(rr, symbols, respinReelProbs[r], 1, GetRectForRespinSubReel(r, rr), true);
                    _subReel.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForStackedReel(r));

                    _subReel.SetBounceEnabled(true);
                    _subReel.SetBounceHeight(_subReel.fBounceHeight[0] * fRespinReelBounceScale, _subReel.fBounceHeight[1] * fRespinReelBounceScale, _subReel.fBounceHeight[2] * fRespinReelBounceScale);

                    _subReel.SetDoesReelWindUpBeforeSpinning(false);
                    _subReel.SetStandardReelSpinSpeed(0.004f);

                    reel.AttachSlotReel(rr, _subReel);
                }

                // The mapping is set after all sub-reels are attached, and the column is marked
                // stacked as it is added.
                reel.SetMappingForAttachedReels();
                reelSet.Add(reel);
                reelSet.SetReelIsStacked(r);
            }

            reelSet.SetIsActive(false);
            reelSet.SetIsVisible(false);
            reelSet.SetDoBroadcastLineInfo(false);

            reelSet.SetDelayBetweenStackedReels(fDelayBetweenStackedReels);
            reelSet.Init();
            pListReelSets.Add(reelSet);
        }

        /// <summary>
        /// Helper function used to return the respective "HandleReelLandForStackedReel" method based on a reel index
        /// </summary>
        ///
        /// <param name="iReelID"> Identifier for the reel. </param>
        ///
        /// <returns>
        /// A handler to the "HandleReelLandForStackedReel" method custom to this stacked reel.
        /// </returns>
        public HydraSlotReel.DelegateHandleReelLandedEvent GetHandlerFunctionForStackedReel(int iReelID) {
            // Returns the landing handler for columns 0 to 3, or null for any other id.
            HydraSlotReel.DelegateHandleReelLandedEvent returnDelegate = null;

            switch (iReelID) {
                case (int)KronosFatherOfZeusHDReelIndexes.REEL0:
                    returnDelegate = HandleReelLandedEventForFirstReel;
                    break;
                case (int)KronosFatherOfZeusHDReelIndexes.REEL1:
                    returnDelegate = HandleReelLandedEventForSecondReel;
                    break;
                case (int)KronosFatherOfZeusHDReelIndexes.REEL2:
                    returnDelegate = HandleReelLandedEventForThirdReel;
                    break;
                case (int)KronosFatherOfZeusHDReelIndexes.REEL3:
                    returnDelegate = HandleReelLandedEventForFourthReel;
                    break;
            }

            return returnDelegate;
        }

        #region Stacked Reel Stop Handlers
        /// <summary>
        /// Each wrapper fixes the reel set and the column, since a sub-reel delegate passes only
        /// the sub-reel id to the shared handler.
        /// </summary>
        private void HandleReelLandedEventForFirstReel(int iSubReelID) {
            HandleReelLandedEventForStackedReels((int)KronosFatherOfZeusHDReelSetIndexes.BONUS, (int)KronosFatherOfZeusHDReelIndexes.REEL0, iSubReelID);
        }

        private void HandleReelLandedEventForSecondReel(int iSubReelID) {
            HandleReelLandedEventForStackedReels((int)KronosFatherOfZeusHDReelSetIndexes.BONUS, (int)KronosFatherOfZeusHDReelIndexes.REEL1, iSubReelID);
        }

        private void HandleReelLandedEventForThirdReel(int iSubReelID) {
            HandleReelLandedEventForStackedReels((int)KronosFatherOfZeusHDReelSetIndexes.BONUS, (int)KronosFatherOfZeusHDReelIndexes.REEL2, iSubReelID);
        }

        private void HandleReelLandedEventForFourthReel(int iSubReelID) {
            HandleReelLandedEventForStackedReels((int)KronosFatherOfZeusHDReelSetIndexes.BONUS, (int)KronosFatherOfZeusHDReelIndexes.REEL3, iSubReelID);
        }

        private void HandleReelLandedEventForStackedReels(int iSetID, int iReelID, int iSubReelID) {
            // Runs on every sub-reel landing. Once per column per spin it moves the lightning and
            // stops the next unlocked column; then it may raise the respin total, marks new
            // Symbols.QUEEN2 runs in this column, and once the whole grid has stopped it locks new
            // Symbols.PROGRESSIVEBONUS and counts bolts.
            HydraStackedReelsReelSet _reelset = (pListReelSets.At(iSetID)) as HydraStackedReelsReelSet;
            HydraStackedSlotReel _reel = (_reelset.GetReel(iReelID)) as HydraStackedSlotReel;
            HydraSlotReel _subReel = (_reel.GetSubReel(iSubReelID));

            float time = PhantomUtil.PhantomGetTimeMS();

            if (iCurrentRespinReel != iReelID) {
                kLightning_OneReelAllVersions.StopAnimation();
                kLightning_OneReelAllVersions.SetFadeLevel(0);

                iCurrentRespinReel = iReelID;

                pAssetMap_Blade.pSample_ReelStop.Play();

                // The next column to stop is the first unlocked one after this column, skipping
                // locked columns; the value is a column index.
                if (iReelID < _reelset.GetNumberOfReels() - 1) {
                    int activeSubReel = GetFirstUnlockedReelFromRespinReelset(iReelID + 1);

                    if (activeSubReel != -1) {
                        _reelset.StopReel(activeSubReel, fRespinReelStopDuration);
                        
                        RandomizeOneReelLightning(activeSubReel);

                        // NOTE : HG-330
                        kLightning_OneReelAllVersions.QueueFade(time, 0.0f, 1.0f, _FLOAT0);
                        kLightning_OneReelAllVersions.QueueStartAnimation(time);
                    }
                }
            }

            int symSpriteId = (_subReel.GetSymbolImageIndex(1));

            // The first Symbols.QUEEN2 or Symbols.PROGRESSIVEBONUS of a spin adds one to the total
            // and updates the meter at once, so a total of 3 becomes 4; later hits that spin only
            // play their sounds.
            if (symSpriteId == (int)Symbols.QUEEN2 || symSpriteId == (int)Symbols.PROGRESSIVEBONUS) {
                if (!bRespinBoltOrKronosFound) {
                    bRespinBoltOrKronosFound = true;
                    iRespinTotalCount++;
                    pSprite_FontRespinMeter2.SetText(iRespinTotalCount.ToString());
                }

                if (symSpriteId == (int)Symbols.QUEEN2) {
                    assetMap_KronosFatherOfZeusHD.pSample_RESPIN_ZEUS_HIT_1.Play();
                }
                else {
                    assetMap_KronosFatherOfZeusHD.pSample_RESPIN_PROG_HIT.Play();
                }
            }

            // Bigger delay between symbols.
            time += 300.0f;

            // HACK: Fix for HG-91
            // Kronos replaced by stacked reel.
            if (_subReel.IsDoneSpinning()) {

                // Each unlocked Symbols.QUEEN2 run in the column, up to three long, gets a hit
                // comp and lightning sized to its length at its last sub-reel; every symbol in it
                // queues the idle action and is locked. ii then skips the run, so four in a column
                // form a run of three and then a run of one.
                bool hasPlayLightningSound = false;

                for (int ii = 0; ii < _reel.GetNumberOfStackedReels(); ii++) {
                    HydraSlotReel _subRel = _reel.GetSubReel(ii);
                    int stackedKronosSize = GetStackedKronosSizeForRespinReel(_reel, ii);

                    if (stackedKronosSize == 0) {
                        continue;
                    }
                    else {
                        HydraSlotReel _lastBonusSubReel = _reel.GetSubReel(ii + (stackedKronosSize - 1));
                        PhantomPoint _kronosTopSymbolPos = _lastBonusSubReel.GetSymbolMidPosition(1);


                        // Lightning animation according to stacked Kronos size.
                        PhantomSprite _phantomSprite;
                        KronosFatherOfZeusHDLightning phantomSpriteLightning;
                        float lightningDuration;

                        // Sizes 2 and 3 use their own comps; size 1 and any other size fall to the
                        // default case.
                        switch (stackedKronosSize) {
                            case 2:
                                lightningDuration = assetMap_KronosFatherOfZeusHD.ae_SYM_KronosHit_01.GetAnimationDuration();
                                _phantomSprite = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_SYM_KronosHit_01.Clone());
                                _phantomSprite.SetMidPosition(_kronosTopSymbolPos);
                                phantomSpriteLightning = new KronosFatherOfZeusHDLightning(
                                    PhantomSpriteFactory.CreateParticleSprite(assetMap_KronosFatherOfZeusHD.pParticle_LightningHit_01.Clone(), _kronosTopSymbolPos, _FLOAT0, true, true),
                                    PhantomSpriteFactory.CreateParticleSprite(assetMap_KronosFatherOfZeusHD.pParticle_LightningHit_01.Clone(), _kronosTopSymbolPos, _FLOAT0, true, true));
                                break;
                            case 3:
                                lightningDuration = assetMap_KronosFatherOfZeusHD.ae_SYM_KronosHit_02.GetAnimationDuration();
                                _phantomSprite = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_SYM_KronosHit_02.Clone());
                                _phantomSprite.SetMidPosition(_kronosTopSymbolPos);
                                phantomSpriteLightning = new KronosFatherOfZeusHDLightning(
                                    PhantomSpriteFactory.CreateParticleSprite(assetMap_KronosFatherOfZeusHD.pParticle_LightningHit_02.Clone(), _kronosTopSymbolPos, _FLOAT0, true, true),
                                    PhantomSpriteFactory.CreateParticleSprite(assetMap_KronosFatherOfZeusHD.pParticle_LightningHit_02.Clone(), _kronosTopSymbolPos, _FLOAT0, true, true));
                                break;
                            default:
                            case 1:
                                lightningDuration = assetMap_KronosFatherOfZeusHD.ae_SYM_KronosHit_00.GetAnimationDuration();
                                _phantomSprite = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_SYM_KronosHit_00.Clone());
                                _phantomSprite.SetMidPosition(_kronosTopSymbolPos);
                                phantomSpriteLightning = new KronosFatherOfZeusHDLightning(
                                    PhantomSpriteFactory.CreateParticleSprite(assetMap_KronosFatherOfZeusHD.pParticle_LightningHit_00.Clone(), _kronosTopSymbolPos, _FLOAT0, true, true),
                                    PhantomSpriteFactory.CreateParticleSprite(assetMap_KronosFatherOfZeusHD.pParticle_LightningHit_00.Clone(), _kronosTopSymbolPos, _FLOAT0, true, true));
                                break;
                        }

                        // NOTE : HG-326
                        _phantomSprite.SetFadeLevel(0.0f);

                        // symbol trigger animation
                        _phantomSprite.QueueFade(time, 0.0f, 1.0f, _FLOAT0);
                        _phantomSprite.QueueStartAnimation(time);
                        _phantomSprite.QueueFade(time + lightningDuration, 1.0f, 0.0f, _FLOAT0);
                        _phantomSprite.QueueStopAnimation(time + lightningDuration);

                        // lightning animation
                        phantomSpriteLightning.SetColorType(iLightningColor);

                        phantomSpriteLightning.QueueFade(time, 0.0f, 1.0f, _FLOAT0);
                        phantomSpriteLightning.QueueStartAnimation(time);
                        phantomSpriteLightning.QueueFade(time + lightningDuration, 1.0f, 0.0f, _FLOAT0);
                        phantomSpriteLightning.QueueStopAnimation(time + lightningDuration);

                        // The electricity sound plays once per landing however many runs are
                        // found.
                        if (!hasPlayLightningSound) {
                            assetMap_KronosFatherOfZeusHD.pSample_ELECTRICITY_SHORTER.Play();
                            hasPlayLightningSound = true;
                        }
                        
                        // Show symbol win animation.
                        PhantomRect _symRect = assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(23);
                        for (int jj = 0; jj < stackedKronosSize; jj++) {
                            int realSubReelId = ii + jj;
                            HydraSlotReel _reelStacked = _reel.GetSubReel(realSubReelId);
                            HydraSymbol _sym = _reelStacked.GetReelSymbol(1);

                            bool renderBursts = false;
                            // Only the run symbol on sub-reel 0 renders bursts.
                            if (realSubReelId == 0) {
                                renderBursts = true;
                            }

                            // The idle action starts 100 ms before the hit comp ends and runs for
                            // 1000 ms with clones of the idle and overlay comps.
                            _sym.AddHydraActionToQueue(new KronosFatherOfZeusHDRespinKronosSymbolAction(time + lightningDuration - 100.0f, fBigWinColorRotateDuration, assetMap_KronosFatherOfZeusHD.ae_SYM_KronosIdle.Clone(), assetMap_KronosFatherOfZeusHD.ae_SYM_KronosIdle_Overlay.Clone(), _symRect, renderBursts));

                            _reel.SetStackedReelLocked(realSubReelId, true);
                        }

                        pList_RespinSymbolHitSprites.Add(_phantomSprite);
                        pList_RespinSymbolHitLightningSprites.Add(phantomSpriteLightning);

                        ii = (ii + (stackedKronosSize - 1));
                    }
                }
            }

            // Once the grid has stopped, each unlocked Symbols.PROGRESSIVEBONUS gets a bolt comp,
            // holds the timer until 500 ms before the bolt ends, adds one bolt and is locked; the
            // INIT step then sees iRespinBoltCount above 0 and starts the wheel.
            if (_reelset.AllReelsAreDoneSpinning()) {
                
                // 2. find Progressive Bonus
                // NOTE : Do not play sound if not landed!!!
                for (int r = 0; r < _reelset.GetNumberOfReels(); r++) {
                    HydraStackedSlotReel _stackedReel = (_reelset.GetReel(r) as HydraStackedSlotReel);

                    for (int ir = 0; ir < _stackedReel.GetNumberOfStackedReels(); ir++) {
                        _subReel = (_stackedReel).GetSubReel(ir);

                        // if symbol is progressive bonus
                        if (!_subReel.GetIsReelLocked() && _subReel.GetSymbolImageIndex(1) == (int)Symbols.PROGRESSIVEBONUS) {
                            // play sprite for lightning
                            float lightningAnimDuration;
                            PhantomPoint _growSymbolPos = _subReel.GetSymbolMidPosition(1);
                            PhantomSprite _symSprite = CreateAnimatingAECompSprite(assetMap_KronosFatherOfZeusHD.ae_Bg_Sym_ProgTriggerBolt.Clone());

                            _symSprite.SetMidPosition(_growSymbolPos);
                            _symSprite.QueueFade(time, 0.0f, 1.0f, _FLOAT0);
                            _symSprite.QueueStartAnimation(time);
                            assetMap_KronosFatherOfZeusHD.pSample_ELECTRICITY_SHORTER.Play();

                            lightningAnimDuration = assetMap_KronosFatherOfZeusHD.ae_Bg_Sym_ProgTriggerBolt.GetAnimationDuration() - 500;

                            if (!bInstaSpinsEnabled) {
                                pSprite_GameTimer.QueueDummyAction(time + lightningAnimDuration, _FLOAT0);
                            }

                            pList_RespinSymbolHitSprites.Add(_symSprite);
                            iRespinBoltCount++;
                            _stackedReel.SetStackedReelLocked(ir, true);
                        }
                    }
                }

                // HACK : Fix for HG-90
                // Cheat !!! freeze all respin reels if bCheatDisableRespinLogic true
                if (bCheatDisableRespinLogic) {
                    CheatResetNextSpinToBlank();
                }
            }
        }

        private int GetStackedKronosSizeForRespinReel(HydraStackedSlotReel stackedReel, int subReelId) {
            // Length of the unlocked Symbols.QUEEN2 run starting at subReelId; it ends at a locked
            // sub-reel, another symbol, the column end or a length of three.
            int stackedKronosSize = 0;

            for (int r = subReelId; r < stackedReel.GetNumberOfStackedReels(); r++) {
                HydraSlotReel _subReel = stackedReel.GetSubReel(r);

                if (!_subReel.GetIsReelLocked() && _subReel.GetSymbolImageIndex(1) == (int)Symbols.QUEEN2) {
                    stackedKronosSize++;
                    if (stackedKronosSize == 3) {
                        break;
                    }
                }
                else {
                    break;
                }
            }

            return stackedKronosSize;
        }

        private int GetFirstUnlockedReelFromRespinReelset(int startReelId) {
            // First unlocked column at or after startReelId in list position 2, or -1. This method
            // and TransferRespinSymbolsToReelSet read position 2 while other code uses the BONUS
            // index, so both must name the respin grid.
            int r;
            int rId = -1;
            HydraStackedReelsReelSet _reelset = (pListReelSets.At(2)) as HydraStackedReelsReelSet;

            for (r = startReelId; r < _reelset.GetNumberOfReels(); r++) {
                if (!_reelset.GetReel(r).GetIsReelLocked()) {
                    rId = r;
                    break;
                }
            }

            return rId;
        }

        /// <summary>
        /// Transfers respin symbols to reels set
        /// </summary> 
        private void TransferRespinSymbolsToReelSet() {
            // Copies the grid onto the current mode's reels: column r, sub-reel ir maps to reel r
            // + 1, row ir + 1. Symbols.SCATTER keeps a clone of its jackpot comp, Symbols.QUEEN2
            // becomes Symbols.BONUS and Symbols.QUEEN3 is copied; any other symbol leaves the reel
            // unchanged.
            HydraStackedReelsReelSet _reelset = (pListReelSets.At(2)) as HydraStackedReelsReelSet;
            HydraReelSet _normalReelSet = (pListReelSets.At(GetAppropriateReelSetId())) as HydraReelSet;

            // Symbols.BONUS now pays as Symbols.QUEEN2 in both tables until
            // ResetSpinBasedVariables restores it after the respin.
            pSymbols_Main[(int)Symbols.BONUS].SetSymbolPay(mathModel.GetHydraSymbolPays((int)Symbols.QUEEN2));
            pSymbols_Free[(int)Symbols.BONUS].SetSymbolPay(mathModel.GetHydraSymbolPays((int)Symbols.QUEEN2));

            for (int r = 0; r < _reelset.GetNumberOfReels(); r++) {
                HydraStackedSlotReel _stackedReel = (_reelset.GetReel(r) as HydraStackedSlotReel);

                for (int ir = 0; ir < _stackedReel.GetNumberOfStackedReels(); ir++) {
                    int imageId = _stackedReel.GetSubReel(ir).GetSymbolImageIndex(1);

                    if (imageId == (int)Symbols.SCATTER) { // Jackpot symbol
                        _normalReelSet.SetSymbolType(r + 1, ir + 1, imageId);
                        HydraSymbol _src = _stackedReel.GetSubReel(ir).GetReelSymbol(1);
                        HydraSymbol _dest = _normalReelSet.GetReel(r + 1).GetReelSymbol(ir + 1);

                        AnimatingAEComposition _comp = _src.GetAECompSymbolAnimations().At(0).GetAEComp();
                        _dest.SetAECompAsSymbolAnimation(_comp.Clone());
                    }
                    else if (imageId == (int)Symbols.QUEEN2) { // Kronos Symbol
                        _normalReelSet.SetSymbolType(r + 1, ir + 1, (int)Symbols.BONUS);
                    }
                    else if (imageId == (int)Symbols.QUEEN3) { // Queen Symbol
                        _normalReelSet.SetSymbolType(r + 1, ir + 1, imageId);
                    }

                }
            }

            // Set Respin Reel 0 to respin kronos blank
            _normalReelSet.SetSymbolType(0, 1, (int)Symbols.BONUS);
            // With the line above, rows 1 to 4 of reel 0 all become Symbols.BONUS, the same symbol
            // that triggered the respin on that reel.
            _normalReelSet.SetSymbolType(0, 2, (int)Symbols.BONUS);
            _normalReelSet.SetSymbolType(0, 3, (int)Symbols.BONUS);
            _normalReelSet.SetSymbolType(0, 4, (int)Symbols.BONUS);
            

            // Set Reel 1-5 to respin kronos blank
            for (int r = 0; r < 5; r++) {
                // Rows VISIBLE0 and VISIBLE5 of all five reels become Symbols.QUEEN3.
                _normalReelSet.SetSymbolType(r, (int)KronosFatherOfZeusHDVisibleRowIndexes.VISIBLE0, (int)Symbols.QUEEN3);
                _normalReelSet.SetSymbolType(r, (int)KronosFatherOfZeusHDVisibleRowIndexes.VISIBLE5, (int)Symbols.QUEEN3);
            }
        }

        /// <summary>
        /// Updates kronos symbol animation on paylines
        /// </summary>
        private void UpdateKronosSymbolAnimationsOnPaylines() {
            // Gives each winning Symbols.BONUS run on the current reel set a split comp, top to
            // bottom: a run of 2 gets parts 2_1 and 2_2, 3 gets 3_1 to 3_3, and 4 gets 4_1 to 4_4.
            // Runs of one, or symbols not on a winning line, keep their animation.
            HydraReelSet _reelset = pListReelSets.At(GetAppropriateReelSet());
            HydraSlotReel _reel;

            PhantomArrayList<SlotSymbolPosition> winningSymbolPositions = GetWinningSymbolPositions();
            int r, row;
            int symId = (int)Symbols.BONUS;

            for (r = 0; r < 5; r++) {
                _reel = _reelset.GetReel(r);

                for (row = 1; row <= (int)KronosFatherOfZeusHDRowIndexes.ROW_VISIBLE_COUNT;) {
                    if (_reel.GetSymbolImageIndex(row) == symId) {
                        HydraSymbol _symImage = _reel.GetReelSymbol(row);

                        switch (GetRespinKronosSizeOnReel(_reel, row, winningSymbolPositions, symId)) {
                            case 0:
                            case 1:
                                ++row;
                                break;
                            case 2: // add animation for 2-sized kronos
                                _symImage = _reelset.GetReel(r).GetReelSymbol(row);
                                _symImage.ClearListOfAECompsAsSymbolsAnimations();
                                _symImage.SetAECompAsSymbolAnimation(assetMap_KronosFatherOfZeusHD.ae_Sym_Kronos_Winning_2_1);
                                _symImage.SetSymbolAsDirty();

                                _symImage = _reelset.GetReel(r).GetReelSymbol(row + 1);
                                _symImage.ClearListOfAECompsAsSymbolsAnimations();
                                _symImage.SetAECompAsSymbolAnimation(assetMap_KronosFatherOfZeusHD.ae_Sym_Kronos_Winning_2_2);
                                _symImage.SetSymbolAsDirty();

                                row += 2;
                                break;
                            case 3: // add animation for 3-sized kronos
                                _symImage = _reelset.GetReel(r).GetReelSymbol(row);
                                _symImage.ClearListOfAECompsAsSymbolsAnimations();
                                _symImage.SetAECompAsSymbolAnimation(assetMap_KronosFatherOfZeusHD.ae_Sym_Kronos_Winning_3_1);
                                _symImage.SetSymbolAsDirty();

                                _symImage = _reelset.GetReel(r).GetReelSymbol(row + 1);
                                _symImage.ClearListOfAECompsAsSymbolsAnimations();
                                _symImage.SetAECompAsSymbolAnimation(assetMap_KronosFatherOfZeusHD.ae_Sym_Kronos_Winning_3_2);
                                _symImage.SetSymbolAsDirty();

                                _symImage = _reelset.GetReel(r).GetReelSymbol(row + 2);
                                _symImage.ClearListOfAECompsAsSymbolsAnimations();
                                _symImage.SetAECompAsSymbolAnimation(assetMap_KronosFatherOfZeusHD.ae_Sym_Kronos_Winning_3_3);
                                _symImage.SetSymbolAsDirty();

                                row += 3;
                                break;
                            case 4: // add animation for 4-sized kronos
                                _symImage = _reelset.GetReel(r).GetReelSymbol(row);
                                _symImage.ClearListOfAECompsAsSymbolsAnimations();
                                _symImage.SetAECompAsSymbolAnimation(assetMap_KronosFatherOfZeusHD.ae_Sym_Kronos_Winning_4_1);
                                _symImage.SetSymbolAsDirty();

                                _symImage = _reelset.GetReel(r).GetReelSymbol(row + 1);
                                _symImage.ClearListOfAECompsAsSymbolsAnimations();
                                _symImage.SetAECompAsSymbolAnimation(assetMap_KronosFatherOfZeusHD.ae_Sym_Kronos_Winning_4_2);
                                _symImage.SetSymbolAsDirty();

                                _symImage = _reelset.GetReel(r).GetReelSymbol(row + 2);
                                _symImage.ClearListOfAECompsAsSymbolsAnimations();
                                _symImage.SetAECompAsSymbolAnimation(assetMap_KronosFatherOfZeusHD.ae_Sym_Kronos_Winning_4_3);
                                _symImage.SetSymbolAsDirty();

                                _symImage = _reelset.GetReel(r).GetReelSymbol(row + 3);
                                _symImage.ClearListOfAECompsAsSymbolsAnimations();
                                _symImage.SetAECompAsSymbolAnimation(assetMap_KronosFatherOfZeusHD.ae_Sym_Kronos_Winning_4_4);
                                _symImage.SetSymbolAsDirty();

                                row += 4;
                                break;
                        }
                    }
                    else {
                        row++;
                    }
                }
            }
        }

        /// <summary>
        /// Get kornos size on reel (Return size exists on winning line)
        /// </summary>
        /// <param name="reel">HydraReel object</param>
        /// <param name="rowId">Row number</param>
        /// <param name="totalSymbolPositions">Winnign positions</param>
        /// <param name="symbolIdToCheck">Symbol id to Check</param>
        /// <returns>Kornos size</returns>
        private int GetRespinKronosSizeOnReel(HydraSlotReel reel, int rowId, PhantomArrayList<SlotSymbolPosition> totalSymbolPositions, int symbolIdToCheck) {
            // Counts consecutive rows from rowId whose symbol has the given id and whose position
            // is in the winning positions; stops at the first miss or after ROW_VISIBLE_COUNT.
            int kronosSize = 0;

            for (int row = rowId; row <= (int)KronosFatherOfZeusHDRowIndexes.ROW_VISIBLE_COUNT; row++) {
                HydraSymbol _symImage = reel.GetReelSymbol(row);

                if (_symImage.GetIndex() == symbolIdToCheck && totalSymbolPositions.Contains(_symImage.SymbolPosition))
                {
                    kronosSize++;
                }
                else {
                    break;
                }
            }

            return kronosSize;
        }

        /// <summary>
        /// Return whether should we grow kornos symbol
        /// </summary>
        /// <returns>Return true when more than one winning line pays on kronos symbols</returns>
        private bool ShouldWeGrowKronosSymbols() {
            // Never during the respin bonus. A single dummy line returns false; otherwise true
            // when two or more lines win on Symbols.BONUS, so three lines of which two pay BONUS
            // return true.
            if (GetCurrentBonusID() == KronosFatherOfZeusHDMathModel.BONUS_ID_RESPIN) {
                return false;
            }

            PhantomArrayList<WinningLineInfo> _lines = pListReelSets.At(GetAppropriateReelSet()).GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, false);

            if (_lines.Count == 1) {
                return false;
            }

            int matchedLines = 0;
            for (int i = 0; i < _lines.Size(); i++) {
                if (_lines.At(i).GetWinningSymbol() == (int)Symbols.BONUS) {
                    matchedLines++;
                }
            }

            return matchedLines > 1;
        }

        /// <summary>
        /// Gets all winning symbol positions from winning lines
        /// </summary>
        /// <returns>Vector of Winning Symbol Positions</returns>
        private PhantomArrayList<SlotSymbolPosition> GetWinningSymbolPositions() {
            // Positions on every dummy payline of the current mode, without duplicates. Forward
            // lines take shape entries 0 to count - 1; backward lines count down from
            // ROW_VISIBLE_COUNT for the same number; shape entry i gives reel i and its row.
            HydraReelSet _reelset = pListReelSets.At(GetAppropriateReelSet());
            PhantomArrayList<WinningLineInfo> _lines = _reelset.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, false);

            PhantomArrayList<SlotSymbolPosition> symbolPositions = new PhantomArrayList<SlotSymbolPosition>();

            for (int i = 0; i < _lines.Size(); i++) {
                WinningLineInfo _winningLine = _lines.At(i);
                PhantomArrayList<SlotSymbolPosition> positionsForAPayline = GetSlotSymbolPositionsForPayline(_winningLine.paylineIndex);

                if (_winningLine.isBackwardPayline) {
                    for (int ii = (int)KronosFatherOfZeusHDRowIndexes.ROW_VISIBLE_COUNT; ii >= (int)KronosFatherOfZeusHDRowIndexes.ROW_VISIBLE_COUNT + 1 - _winningLine.winningSymbolCount; ii--) {
                        SlotSymbolPosition pos = positionsForAPayline.At(ii);
                        if (!symbolPositions.Contains(pos)) symbolPositions.Add(pos);
                    }
                }
                else {
                    for (int ii = (int)KronosFatherOfZeusHDRowIndexes.ROW0; ii < _winningLine.winningSymbolCount; ii++) {
                        SlotSymbolPosition pos = positionsForAPayline.At(ii);
                        if (!symbolPositions.Contains(pos)) symbolPositions.Add(pos);
                    }
                }
            }
            return symbolPositions;
        }

        /// <summary>
        /// Randomize one reel lightning (for respin reelset)
        /// </summary> 
        ///
        /// <param name="respinReelId"> Identifier for the respin reel. </param> 
        private void RandomizeOneReelLightning(int respinReelId) {
            // Moves the one-reel lightning to the x centre of respin column respinReelId, applies
            // the current colour and hides it; callers queue its fade-in.
            kLightning_OneReelAllVersions.SetMidPositionX(GetRectForRespinReel(respinReelId).Center().x);
            kLightning_OneReelAllVersions.SetColorType(iLightningColor);
            kLightning_OneReelAllVersions.SetFadeLevel(_FLOAT0);
        }

        #region Transfer jackpot wheel results to reelset
        /// <summary>
        /// Transfers jackpot collected to reelset
        /// </summary>
        private void TransferJackpotsToRespinReelSet() {
            // Each Symbols.PROGRESSIVEBONUS in the grid, in column then sub-reel order, becomes
            // Symbols.SCATTER and takes the next wheel result. It shows the amount as tally text
            // on the jackpot's layer, plays a win overlay and adds a jackpot line at base position
            // (r + 1, ir + 1). Converted symbols no longer match, so later wheel rounds only read
            // new ones.
            HydraStackedReelsReelSet _reelset = pListReelSets.At((int)KronosFatherOfZeusHDReelSetIndexes.BONUS) as HydraStackedReelsReelSet;

            int r, ir;
            int[] jackpots = pWheelBonus.GetListOfJackpotsFromLastActivation();
            int jackpotListPos = -1;

            string[] jackpotName = new string[5] { "MINI", "MINOR", "MAJOR", "MEGA", "KRONOS" };
            int[] layerIdx = new int[5] {
                (int)KronosFatherOfZeusHDJackpotIndexes.LAYER11_MINI_JACKPOT,
                (int)KronosFatherOfZeusHDJackpotIndexes.LAYER12_MINOR_JACKPOT,
                (int)KronosFatherOfZeusHDJackpotIndexes.LAYER10_MAJOR_JACKPOT,
                (int)KronosFatherOfZeusHDJackpotIndexes.LAYER9_MEGA_JACKPOT,
                (int)KronosFatherOfZeusHDJackpotIndexes.LAYER13_KRONOS
            };
            int[] layerIdx2 = new int[5] {
                (int)KronosFatherOfZeusHDJackpotIndexes.LAYER14_MINI_JACKPOT_WL,
                (int)KronosFatherOfZeusHDJackpotIndexes.LAYER15_MINOR_JACKPOT_WL,
                (int)KronosFatherOfZeusHDJackpotIndexes.LAYER13_MAJOR_JACKPOT_WL,
                (int)KronosFatherOfZeusHDJackpotIndexes.LAYER12_MEGA_JACKPOT_WL,
                (int)KronosFatherOfZeusHDJackpotIndexes.LAYER16_KRONOS_WL
            };

            for (r = 0; r < _reelset.GetNumberOfReels(); r++) {
                HydraStackedSlotReel _stackedReel = (_reelset.GetReel(r) as HydraStackedSlotReel);

                for (ir = 0; ir < _stackedReel.GetNumberOfStackedReels(); ir++) {
                    int imageId = _stackedReel.GetSubReel(ir).GetSymbolImageIndex(1);

                    if (imageId == (int)Symbols.PROGRESSIVEBONUS) {
                        // set jackpot symbol
                        _stackedReel.GetSubReel(ir).SetSymbolType(1, (int)Symbols.SCATTER);
                        HydraSymbol _sym = _stackedReel.GetSubReel(ir).GetReelSymbol(1);

                        // setup sprite
                        PhantomSprite pSprite = new PhantomSprite();

                        jackpotListPos++;
                        // jackpotAmt picks the name and both layers, so it must be 0 to 4. The
                        // amount is the wheel amount times the bet per line: 50 at a bet per line
                        // of 10 pays 500.
                        int jackpotAmt = jackpots[jackpotListPos];

                        AnimatingAEComposition _comp = _sym.GetAECompSymbolAnimations().At(0).GetAEComp();

                        long amount = (long)(mathModel as KronosFatherOfZeusHDMathModel).GetBonusWheelWinAmount(jackpotAmt) * m_iBetPerLine;

                        // Track jackpot calculation for speedymode           
                        if (bInstaSpinsEnabled && bTrackJackpotFrequencies) {
                            // With insta spins and tracking on, each jackpot is broadcast as a
                            // bonus-ended event, with its type offset by FREE_SPIN_JACKPOT_OFFSET.
                            SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(amount, m_eCurrentDenomination, false, IsDoingFreeSpins,jackpotAmt + (int)SlotAnalyticsManager.FREE_SPIN_JACKPOT_OFFSET));
                        }

                        string coinsStr = HydraUtil.GetFormattedNumberStringFromPennies(amount, true, (int)m_iBetPerLine >= 100, false, 1, ShowAsCash);

                        // The top jackpot type uses its own tally font; every other type uses the
                        // white one.
                        if (jackpotAmt == (int)KronosFatherOfZeusHDJackpotTypes.JACKPOT_KRONOS) {
                            pSprite.CreateFromText(coinsStr, assetMap_KronosFatherOfZeusHD.pFont_Jackpot_Tally);
                        }
                        else {
                            pSprite.CreateFromText(coinsStr, assetMap_KronosFatherOfZeusHD.pFont_White_Jackpot_Tally);
                        }

                        pSprite.SetDrawWithinWidth(assetMap_KronosFatherOfZeusHD.coordLoader.GetRect(21).w);

                        _comp.ReplaceLayerWithPhantomSprite((int)KronosFatherOfZeusHDJackpotIndexes.PHANTOMSPRITE_PLACE_HOLDER_FOR_PAYBOX, pSprite, false);

                        // All five jackpot layers are disabled and the chosen one enabled again,
                        // in the symbol comp here and in the win overlay below.
                        for (int js = 0; js < layerIdx.Length; js++) _comp.SetLayerDisabled(layerIdx[js], true);
                        _comp.SetLayerDisabled(layerIdx[jackpotAmt], false);

                        // setup Win Animation.
                        float time = PhantomUtil.PhantomGetTimeMS();
                        float _winAnimDuration = assetMap_KronosFatherOfZeusHD.ae_Bg_Sym_Megaminormajor_JackpotOverlay.GetAnimationDuration();

                        AnimatingAEComposition _winComp = assetMap_KronosFatherOfZeusHD.ae_Bg_Sym_Megaminormajor_JackpotOverlay.Clone();
                        _winComp.ReplaceLayerWithPhantomSprite((int)KronosFatherOfZeusHDJackpotIndexes.PHANTOMSPRITE_PLACE_HOLDER_FOR_WINLINE_COINS, pSprite, false);

                        for (int js = 0; js < layerIdx2.Length; js++) _winComp.SetLayerDisabled(layerIdx2[js], true);
                        _winComp.SetLayerDisabled(layerIdx2[jackpotAmt], false);

                        PhantomSprite _winSprite = CreateAnimatingAECompSprite(_winComp);

                        _winSprite.SetMidPosition(_sym.GetMidPosition());
                        _winSprite.QueueFade(time, _FLOAT0, _FLOAT1, _FLOAT0);
                        _winSprite.QueueStartAnimation(time);
                        _winSprite.QueueFade(time + _winAnimDuration, _FLOAT1, _FLOAT0, _FLOAT0);
                        _winSprite.QueueStopAnimation(time + _winAnimDuration);

                        pList_RespinSymbolHitSprites.Add(_winSprite);

                        WinningLineInfo wl = new WinningLineInfo();
                        wl.AddWinningSymbol((int)Symbols.SCATTER);
                        wl.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition((r + 1), (ir + 1)));
                        wl.creditsWon = amount;
                        wl.text = jackpotName[jackpotAmt] + " Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(wl.creditsWon, true, (int)m_iBetPerLine >= 100, false, 1, ShowAsCash);
                        pListReelSets.At(GetAppropriateReelSetId()).AddWinningLine(wl);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Adds a payline displaying the total prize of lines that merged by symbol
        ///
        /// </summary>
        ///
        /// <param name="paylines"> The paylines. </param>
        private void AddTotalLinesPayWinningLines(PhantomArrayList<WinningLineInfo> paylines) {
            // Two passes over the sorted lines. If they win on more than one symbol, a combined
            // line first lists every distinct winning symbol with SCATTER as its symbol. Then each
            // group sharing a symbol becomes one line: symbol 3 paying 10 and 20 and symbol 7
            // paying 5 give "2 lines pay 30" and "1 lines pay 5". Summary creditsWon stays 0.
            HydraReelSet _reelset = pListReelSets.At(GetAppropriateReelSet());
            ResortWinningLines(paylines);
            PhantomArrayList<HydraSymbol> _tmpSym;
            WinningLineInfo _paylines;
            WinningLineInfo _tmpPaylines;
            HydraSymbol _symbol;
            PhantomArrayList<SlotSymbolPosition> _tmpSymbolPos;

            // traverse through all lines to determine if the "total lines pay" combined symbol payline should be added
            if (IsMoreThanOneWinningSymbolOnPaylines(paylines)) {
                PhantomArrayList<HydraSymbol> _addedSymbols = new PhantomArrayList<HydraSymbol>();
                _paylines = new WinningLineInfo();
                _paylines.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                _paylines.paylineIndex = -1;
                _paylines.creditsWon = 0;
                _paylines.SetWinningHydraSymbol(pSymbols_Main[(int)Symbols.SCATTER]);

                for (int i = 0; i < paylines.Size(); i++) {
                    _tmpPaylines = paylines.At(i);
                    _tmpSymbolPos = GetSlotSymbolPositionsForPayline(_tmpPaylines.paylineIndex);
                    _tmpSym = _tmpPaylines.GetSymbolsInPayline();

                    // j indexes both the line's symbols and its shape entries from reel 0, and
                    // each HydraSymbol is added only once.
                    for (int j = 0; j < _tmpPaylines.winningSymbolCount; j++) {
                        _symbol = _tmpSym.At(j);
                        if (!_addedSymbols.Contains(_symbol)) {
                            SlotSymbolPosition _tmpPosition = _tmpSymbolPos.At(j);

                            _addedSymbols.Add(_symbol);
                            _paylines.AddWinningSymbol(_symbol.GetIndex());
                            _paylines.AddSymbolOfInterest(_tmpPosition.reel, _tmpPosition.row);
                            _paylines.AddSlotSymbolPositionForWinningSymbol(_tmpPosition);
                        }
                    }
                }

                _paylines.SetSymbolsInPayline(_addedSymbols);
                _paylines.winningSymbolCount = _addedSymbols.Size();
                _paylines.payboxColor = new PhantomColor(0.98f, _FLOAT0, 0.482f, _FLOAT1);
                _paylines.bUsePayboxes = false;
                _reelset.AddWinningLine(_paylines);
            }

            int iCurrentSymbol = -1;
            int iNumberOfMergedLines = 0;
            long iTotalCredits = 0;
            PhantomArrayList<HydraSymbol> addedSymbols = new PhantomArrayList<HydraSymbol>();
            WinningLineInfo line = null;

            // This takes all the different paylines and merges them together
            for (int i = 0; i < paylines.Size(); i++) {
                _tmpPaylines = paylines.At(i);
                // traverse through all lines to determine if the "total lines pay" combined symbol/line prize payline should be added
                if (iCurrentSymbol != _tmpPaylines.GetWinningSymbol()) {
                    // Add the current element before starting to work on a new one
                    if (line != null) {
                        line.SetSymbolsInPayline(addedSymbols);
                        line.text = iNumberOfMergedLines.ToString() + " lines pay " + HydraUtil.GetFormattedNumberStringFromPennies(iTotalCredits, true, (int)m_iBetPerLine >= 100, false, 1, ShowAsCash);
                        line.winningSymbolCount = addedSymbols.Size();
                        line.payboxColor = new PhantomColor(0.98f, _FLOAT0, 0.482f, _FLOAT1);
                        line.bUsePayboxes = false;
                        _reelset.AddWinningLine(line);
                    }
                    
                    // A new group starts with the line's winning symbol and empty totals; the
                    // previous group was added just above.
                    iCurrentSymbol = _tmpPaylines.GetWinningSymbol();
                    line = new WinningLineInfo();
                    line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                    line.paylineIndex = -1;
                    line.creditsWon = 0;
                    line.SetWinningHydraSymbol(_tmpPaylines.GetWinningHydraSymbol());
                    iNumberOfMergedLines = 0;
                    iTotalCredits = 0;
                    addedSymbols = new PhantomArrayList<HydraSymbol>();
                }

                iTotalCredits += _tmpPaylines.creditsWon;
                ++iNumberOfMergedLines;
                
                
                _tmpSymbolPos = GetSlotSymbolPositionsForPayline(_tmpPaylines.paylineIndex);
                _tmpSym = _tmpPaylines.GetSymbolsInPayline();
                for (int j = 0; j < _tmpPaylines.winningSymbolCount; j++) {
                    _symbol = _tmpSym.At(j);
                    if (!addedSymbols.Contains(_symbol)) {
                        SlotSymbolPosition _tmpPosition = _tmpSymbolPos.At(j);

                        addedSymbols.Add(_symbol);
                        line.AddWinningSymbol(_symbol.GetIndex());
                        line.AddSymbolOfInterest(_tmpPosition.reel, _tmpPosition.row);
                        line.AddSlotSymbolPositionForWinningSymbol(_tmpPosition);
                    }
                }

            }

            // Add the final element we were working on to the list
            line.SetSymbolsInPayline(addedSymbols);
            line.text = iNumberOfMergedLines.ToString() + " lines pay " + HydraUtil.GetFormattedNumberStringFromPennies(iTotalCredits, true, (int)m_iBetPerLine >= 100, false, 1, ShowAsCash);
            line.winningSymbolCount = addedSymbols.Size();
            line.payboxColor = new PhantomColor(0.98f, _FLOAT0, 0.482f, _FLOAT1);
            line.bUsePayboxes = false;
            _reelset.AddWinningLine(line);
        }

        /// <summary>
        /// Returns -1 if a < b, 0 if a == b, and 1 if a > b (to facilitate grouping of paylines with common winning symbols)
        /// </summary>
        ///
        /// <param name="a"> The WinningLineInfo to process. </param>
        /// <param name="b"> The WinningLineInfo to process. </param>
        ///
        /// <returns>
        /// An int.
        /// </returns>
        private int SortWinningLinesBySymbol(WinningLineInfo a, WinningLineInfo b) {
            // Ascending by winning symbol id, for the in-place sort in ResortWinningLines.
            if (a.GetWinningSymbol() < b.GetWinningSymbol()) return -1;
            else if (a.GetWinningSymbol() > b.GetWinningSymbol()) return 1;
            else return 0;
        }

        /// <summary>
        /// Determines if Will be multiple winning symbols in the set of paylines
        /// </summary> 
        ///
        /// <param name="paylines"> The paylines. </param> 
        ///
        /// <returns>
        /// true if it succeeds, false if it fails.
        /// </returns>
        private bool IsMoreThanOneWinningSymbolOnPaylines(PhantomArrayList<WinningLineInfo> paylines) {
            // Compares each line's winning symbol with the first one and stops at the first
            // difference; it reads entry 0, so the list must not be empty.
            bool IsMoreThanOneWinningSymbolOnPaylines = false;

            int iP;
            int firstWinningSymbol = paylines.At(0).GetWinningSymbol();
            for (iP = 1; iP < paylines.Size(); iP++) {
                int tmpSym = paylines.At(iP).GetWinningSymbol();
                if (firstWinningSymbol != tmpSym) {
                    IsMoreThanOneWinningSymbolOnPaylines = true;
                    break;
                }
            }

            return IsMoreThanOneWinningSymbolOnPaylines;
        }

        /// <summary>
        /// Gets the positions of the symbols on a payline
        /// </summary>
        ///
        /// <param name="iPaylineIndex"> Index of the payline. </param>
        ///
        /// <returns>
        /// The slot symbol positions for payline.
        /// </returns>
        private PhantomArrayList<SlotSymbolPosition> GetSlotSymbolPositionsForPayline(int iPaylineIndex) {
            // Payline shape entry i gives reel i and its row; a negative index, as on summary
            // lines, gives an empty list.
            PhantomArrayList<SlotSymbolPosition> positions = new PhantomArrayList<SlotSymbolPosition>();

            if (iPaylineIndex > -1) {
                int[][] lines = pPaylineConfigData.GetPaylineShapes();

                int[] paylineShape = lines[iPaylineIndex];
                for (int i = 0; i < paylineShape.Length; i++) {
                    positions.Add(new SlotSymbolPosition(i, paylineShape[i]));
                }
            }

            return positions;
        }

        /// <summary>
        /// Return whether is lightning respin done
        /// NOTE : Very important in terms of game flow
        /// </summary>
        /// <returns>True if done else false</returns>
        private bool IsLightningRespinDone() {
            // Under the cheat the respin ends when the current count reaches the total; otherwise
            // the respin logic decides.
            if (bCheatDisableRespinLogic) {
                return iRespinCurrentCount == iRespinTotalCount ? true : false;
            }
            else {
                return pRespinLogic.IsLightningRespinDone();
            }
        }

        #endregion
        #region Wintstack
        public WinstackGridCell[][] GetWinstackCells() {
            // 5 by 4 cells placed by coordinate names built from reel and row digits, e.g.
            // "Winstack_23" for reel 2, row 3; both plates use the same texture at the same point.
            PhantomTexture winstackTex = assetMap_KronosFatherOfZeusHD.pTexture_WintackCell;
            WinstackGridCell[][] cells = new WinstackGridCell[5][];
            for (int reel = 0; reel < cells.Length; reel++) {
                cells[reel] = new WinstackGridCell[4];
                for (int sym = 0; sym < cells[reel].Length; sym++) {
                    PhantomSprite reelPlate = PhantomSpriteFactory.CreateTextureSprite(winstackTex, assetMap_KronosFatherOfZeusHD.coordLoader.GetMidPoint("Winstack_" + reel.ToString() + sym.ToString()), 1.0f);
                    PhantomSprite symPlate = PhantomSpriteFactory.CreateTextureSprite(winstackTex, assetMap_KronosFatherOfZeusHD.coordLoader.GetMidPoint("Winstack_" + reel.ToString() + sym.ToString()), 1.0f);
                    cells[reel][sym] = new WinstackGridCell(reelPlate, symPlate);
                }
            }
            return cells;
        }
        protected override void Dispose() {
            // The win stack's event listeners are removed before the base class disposes the game.
            pKronosWinstack.RemoveSlotEventListeners();
            base.Dispose();
        }

        #endregion //Wintstack
    }
}
