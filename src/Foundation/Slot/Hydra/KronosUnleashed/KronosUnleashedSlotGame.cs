/*
 * Runs a five-reel slot game on eight reel sets: 0 for the base game, 1 for free spins, 2 to 6 for
 * stacked respin grids of 8 to 12 rows, and 7 for a two-reel jackpot wheel. The Init overrides
 * build assets, math, symbols, reel sets and bonus helpers, and InitPostAssetVariables needs what
 * the others made. HandleReelLandedEvent stops the reels one by one and drives bonus landing,
 * anticipation and the Kronos nudge into respins. The bonus-queue hooks schedule rounds by id, and
 * InitBonus and UpdateBonus dispatch on those ids, calling CheckPayoutStatus to move on. Each
 * frame UpdateGameObjects advances sprites, timers and deferred flags, and the Render overrides
 * draw layered overlays.
 */
using RENNOTIA.Foundation.Patterns.Tasks;
using RENNOTIA.Foundation.Slot.Collectables;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Interpreter;
using RENNOTIA.Foundation.Slot.Hydra.P31;
using RENNOTIA.Foundation.Slot.Hydra.WickedRespin;
using RENNOTIA.Foundation.Slot.Overlay;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.KronosUnleashed
{
    /// <summary>
    /// The implementation of the KronosUnleashed game.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class KronosUnleashedSlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// Built in InitAssetBundles from the first game-specific bundle. Nearly every other Init
        /// method reads coordinates, textures, compositions and samples from it, so
        /// InitAssetBundles has to run first.
        /// </summary>
        private KronosUnleashedAssetMap _assetMap_KU;

        /// <summary>
        /// Indexed by reel set id 0 to 6. Sets 0 and 1 get 13 HydraSymbols each, and sets 2 to 6
        /// get five KronosUnleashedRespinHydraSymbols each. InitReelSets hands each array to the
        /// matching reel set.
        /// </summary>
        private HydraSymbol[][] _symbols_BaseAndRespin;
        /// <summary>
        /// Ten symbols for jackpot reel set 7, filled by InitJackpotSymbols. Those at indices 5 to
        /// 9 carry a font sprite as their animation.
        /// </summary>
        private KronosUnleashedRespinHydraSymbol[] _symbols_Jackpot;
        /// <summary>
        /// A variety of sprites.
        /// <para>several will be manipulated through the course of the game</para>
        /// </summary>
        #region Sprites
        // ============================ BASE GAME STUFF =======================================
        private PhantomPoint _point_CenterScreen;
        /// <summary>
        /// Three scroll points set in InitPostAssetVariables: index 0 is the coordinate 3 midpoint,
        /// 1 is the screen centre and 2 is the coordinate 2 midpoint. Each background sprite always
        /// moves from waypoint n to n + 1, so its current waypoint index stays at 0 or 1.
        /// </summary>
        private PhantomPoint[] _points_BkgWaypoints;
        /// <summary>
        /// There are two sprites per background texture, BG for the base game and FG for free
        /// spins. Each pair leapfrogs across the waypoints, and UpdateBaseGameBackground queues the
        /// next leg once both sprites have finished.
        /// </summary>
        private PhantomSprite _sprite_BG_Bkg_01;
        private PhantomSprite _sprite_BG_Bkg_02;
        private PhantomSprite _sprite_FG_Bkg_01;
        private PhantomSprite _sprite_FG_Bkg_02;
        /// <summary>
        /// Kronos idle animation, started in InitPhantomSprites and drawn on the reel plate layer
        /// whenever the respin feature is not running.
        /// </summary>
        private PhantomSprite _sprite_BG_Kronos_Idle;
        /// <summary>
        /// Reel frame, drawn in RenderPreSymbolLayer only while the respin feature is not
        /// occurring.
        /// </summary>
        private PhantomSprite _sprite_ReelFrame_8Tall;
        /// <summary>
        /// Big-win background particle. It is handed to the celebration manager and to the respin
        /// feature, and it is drawn on the reel plate layer only in the base game outside respins.
        /// </summary>
        private PhantomSprite _sprite_CEL_BigWinBkgOverlay;
        /// <summary>
        /// Arrow animation and dimming box for the Kronos nudge on reel 0. NudgeKronosSymbols
        /// positions, sizes and fades both of them in and out.
        /// </summary>
        private PhantomSprite _sprite_KronosNudge_ReelsArrows;
        private PhantomSprite _sprite_KronosNudge_BlackBox;
        /// <summary>
        /// Anticipation particle that DoReelAnticipation moves to the centre of the reel being held
        /// back. The black box behind it fades to 0.7 during anticipation and is set back to 0 when
        /// the last reel lands.
        /// </summary>
        private PhantomSprite _sprite_Anticipation;
        private PhantomSprite _sprite_AnticipationBlackBox;
        /// <summary>
        /// Transition into and out of free spins. Its composition is the asset map's own instance,
        /// with layers 0 to 3 replaced by the shared frame-stack sprite. The transition methods
        /// turn those layers off and on at set times.
        /// </summary>
        private PhantomSprite _sprite_Transition;
        private PhantomSprite _sprite_TransitionEFX;
        private PhantomSprite _sprite_TransitionFrameStack;
        /// <summary>
        /// Press-to-start prompt. InitFreeSpinsTransInABonus shows it and the click that starts the
        /// transition hides it. Its layer 2 holds _sprite_PressToStartAttachParticle.
        /// </summary>
        private PhantomSprite _sprite_PressToStart;
        private PhantomSprite _sprite_PressToStartAttachParticle;
        /// <summary>
        /// Free-spins background overlay and Kronos particle. Both are drawn on the reel plate
        /// layer only during free spins, although the particle is updated on every frame.
        /// </summary>
        private PhantomSprite _sprite_FGBkgOverlay;
        private PhantomSprite _sprite_FGKronosEFX;
        /// <summary>
        /// A sprite with no image, used only to schedule sounds through its action queue.
        /// UpdateGameObjects updates it on every frame.
        /// </summary>
        private PhantomSprite _sprite_Sounds;

        // ============================ TIMERS =======================================
        private PhantomSprite _sprite_ClickToContinueTimer;
        /// <summary>
        /// These timer sprites draw nothing. QueueDummyAction sets a delay, and the matching update
        /// method polls ActionsComplete() to know when a step of a transition or of the nudge
        /// sequence may go ahead. Each timer is updated on every frame in UpdateGameObjects or in
        /// UpdateKronosNudgeAndPreRespinFeature.
        /// </summary>
        private PhantomSprite _sprite_FreeSpinsTransInATimer;
        private PhantomSprite _sprite_FreeSpinsTransInBTimer;
        private PhantomSprite _sprite_FreeSpinsTransOutATimer;
        private PhantomSprite _sprite_FreeSpinsTransOutBTimer;
        private PhantomSprite _sprite_KronosNudgeTimer;
        private PhantomSprite _sprite_PreRespinFeatureTimer;

        // ============================ RESPIN / WINSTACK STUFF =======================================
        private PhantomSprite _sprite_GiantPinkBox;
        /// <summary>
        /// Both pink boxes are built in InitPhantomSprites at scale 40 and updated on every frame
        /// in UpdateGameObjects.
        /// </summary>
        private PhantomSprite _sprite_GiantPinkBox2;
        #endregion

        // ============================ SPRITE ARRAYS =======================================
        private PhantomSprite[] _sprites_MovingBkgs;
        /// <summary>
        /// Five how-to-play texts. Only the one at iCurrentInfoText is updated and drawn, and
        /// ResetSpinBasedVariables cross-fades to the next one every third base-game spin.
        /// </summary>
        private PhantomSprite[] _sprites_InfoTexts;
        /// <summary>
        /// One per reel. Each is a cloned land composition with a cloned bonus particle in layer 6,
        /// so every reel can play its own landing effect at the same time.
        /// </summary>
        private PhantomSprite[] _sprites_BonusLandAnimation;
        /// <summary>
        /// One per reel, played while a payline containing that reel's bonus symbol is shown.
        /// RenderBonusSymbolAnimations clips it when fewer than three bonus pieces were counted on
        /// the reel.
        /// </summary>
        private PhantomSprite[] _sprites_BonusPayAnimations;
        /// <summary>
        /// Number of bonus pieces (ids 10 to 12) visible on each reel.
        /// SetupAndQueueBonusSymbolForPayline counts them the first time a reel's pay animation
        /// starts, and ClearOverlaysAndResetPayVariables resets them to 0.
        /// </summary>
        private int[] _iNumBnsSymsLandedPerReel;

        // ============================ BOXING BONUS STUFF =======================================
        private KronosUnleashedBonusBox[] _bonusBoxes;
        /// <summary>
        /// Cleared when a spin press during the respin feature starts the respin trans-out instead
        /// of a spin. UpdateGameObjects sets it back once the trans-out ends and the spin has been
        /// issued, so presses made in between are ignored.
        /// </summary>
        private bool _bCanSpinButtonBePressed = true;

        // ============================ NUMERICAL VARIABLES =======================================
        private int iBGBkg01CurrentWaypoint;
        /// <summary>
        /// Waypoint indices for the two base-game and the two free-spins background sprites. Each
        /// pair starts one waypoint apart, at 1 and 0. Each index is toggled with (n + 1) % 2
        /// whenever both sprites of the pair finish a leg.
        /// </summary>
        private int iBGBkg02CurrentWaypoint;
        private int iFGBkg01CurrentWaypoint;
        private int iFGBkg02CurrentWaypoint;

        // ============================ FREESPIN NUDGING BONUS =======================================
        private KronosUnleashedFreeSpinsNudgingBonus _FSNudgingBonus;

        // ============================ BOXING BONUS STUFF =======================================
        private KronosUnleashedBoxingBonus _boxingBonus;

        // ============================ SOUND / MUSIC THINGS ==================================
        private RandomWithoutRepeat _random_ReelSpinMusic;

        // ============================ BONUS INFO CONTAINERS =======================================
        private BonusInformation _bonusInformation_freeSpins;

        // ============================ CELEBRATION THINGS ==================================
        private int iCurrentInfoText;
        /// <summary>
        /// Counts base-game spins since the info text last changed. At 3 the text advances and this
        /// counter is reset to 0.
        /// </summary>
        private int iInfoTextSpinCounter;

        // ============================ BONUS RELATED VARIABLES ==================================
        private int _iBonusSymbolCount;
        /// <summary>
        /// Number of reels on which a bonus landing animation was queued this spin. It picks the
        /// next liquid-trigger sample, and once it reaches 2 the following reel gets anticipation.
        /// It is reset to 0 at the start of each spin.
        /// </summary>
        private int _iBonusSoundTracker;
        /// <summary>
        /// Rows of reel 0 without Kronos when the nudge happens: 8 minus the Kronos count, so 2 for
        /// six Kronos and 1 for seven. It sets both the shift distance and the height of the nudge
        /// black box.
        /// </summary>
        private int _iNonKronosCount;
        /// <summary>
        /// FORWARDS when row 1 of reel 0 holds Kronos, which leaves the gaps at the bottom;
        /// otherwise BACKWARDS. It is read when the reel 0 shift is queued.
        /// </summary>
        private ReelSpinDirections _spinDir_KronosNudge;
        /// <summary>
        /// The bonus id 7 entry, created by AddRespinBonusToQueue each time the respin feature
        /// starts.
        /// </summary>
        private BonusInformation _bonusInformation_RespinFeature;
        /// <summary>
        /// Base-game payline wins that UpdatePaylineGroupingBonus records before and after the
        /// free-spins nudge when free spins trigger. InitFreeSpinsTransInABonus adds both into
        /// iFreeSpinWinOffset, and UpdateFreeSpinsTransOutBBonus shows the pre-nudge amount as a
        /// line of its own.
        /// </summary>
        private long _lPreNudgeWinAmount;
        private long _lPostNudgeWinAmount;

        // ============================ RESPIN WINSTACK ====================================
        private PhantomPoint[][][] _points_WinStackDots;  // 3D array because we need to separate the winstack configuration by reelset

        // ============================ BACKGROUND / WAYPOINT STUFF ==================================
        private float fBackgroundScale;
        /// <summary>
        /// Milliseconds for one background leg between two waypoints. InitPreAssetVariables sets it
        /// to 40000.
        /// </summary>
        private float fBackgroundScrollDuration;

        // ============================ SYMBOL SCALING STUFF ==================================
        private float[] _fSymbolXScaleFactors;
        /// <summary>
        /// Per-reel X and per-row Y direction factors for the payline pulse. Reels 0 to 4 map to -2
        /// to 2, and rows 1 to 8 (index row - 1) map to -4 to -1 and then 1 to 4, skipping 0. The
        /// pulse code multiplies them by 0.01 and 0.004, so reel 0 row 1 moves by (-0.02, -0.016)
        /// and reel 4 row 8 moves by (0.02, 0.016), away from the grid centre.
        /// </summary>
        private float[] _fSymbolYScaleFactors;

        // ============================ BOOLEANS FOR TIMING AND FLAG SETTING ==================================
        private bool _bHasClickedToTransition;
        /// <summary>
        /// Set when three or more bonus reels land during free spins and a boxing bonus is queued.
        /// It stops AddPostPayBonusRoundsToQueue from ending free spins on that spin.
        /// </summary>
        private bool _bHasRetriggered;
        /// <summary>
        /// Armed by NudgeKronosSymbols and consumed once by UpdateKronosNudgeAndPreRespinFeature,
        /// which queues the reel 0 shift when _sprite_KronosNudgeTimer completes.
        /// </summary>
        private bool _bCanNudgeKronosSymbols;
        /// <summary>
        /// Armed by NudgeKronosSymbols. When _sprite_PreRespinFeatureTimer completes,
        /// UpdateKronosNudgeAndPreRespinFeature calls InitializeRespinFeature, which clears this
        /// flag so the feature starts only once.
        /// </summary>
        private bool _bCanTriggerRespinFeature;
        /// <summary>
        /// Decided in SetupPostSpinVariables from reel 0 of the current base or free-spins set.
        /// While it is true, skill stop is refused, reels after reel 0 skip the landed handling,
        /// payline display and tall-Kronos setup are skipped, and no payline grouping or free-spins
        /// bonus is queued. UpdateBonus clears it when the respin feature completes.
        /// </summary>
        private bool _bRespinFeatureWillOccur;
        /// <summary>
        /// Set by DoPlayRepeatBet or DoMaxBet when pressed during the respin feature.
        /// UpdateGameObjects then waits for the respin trans-out to end before it issues the spin.
        /// </summary>
        private bool _bShouldUpdateTransOutBonus;
        /// <summary>
        /// Records which button started that trans-out, so UpdateGameObjects issues the same kind
        /// of spin afterwards.
        /// </summary>
        private bool _bWasSpinAMaxBetButtonPress;
        /// <summary>
        /// True while the respin trans-out runs as bonus 8 at the end of free spins. Spin presses
        /// then go straight to the base handlers, and InitFreeSpinsTransOutABonus skips its own
        /// transition animation.
        /// </summary>
        private bool _bIsRespinTransOutThroughPostPay;
        /// <summary>
        /// Set by AddPrePayBonusRoundsToQueue when three or more bonus reels trigger free spins
        /// from the base game. While it is set, SubmitPayout and AdvanceGameToShowingPayouts do
        /// nothing, and UpdateGameObjects and UpdatePaylineGroupingBonus run the fake base-game
        /// payout. InitFreeSpinsTransInABonus clears it.
        /// </summary>
        private bool _bHasFreeSpinsTriggered;
        /// <summary>
        /// Makes the early end of the fake payout in UpdateGameObjects run only once.
        /// UpdatePaylineGroupingBonus clears it each time it runs with free spins triggered.
        /// </summary>
        private bool _bHasCalledCheckPayoutStatusOnce;
        /// <summary>
        /// True when a PAYOUT bonus has been inserted for base-game wins around the free-spins
        /// nudge. UpdateGameObjects ends a fake payout only while this is set.
        /// </summary>
        private bool _bDoingPayoutBonus;
        /// <summary>
        /// Tells UpdatePaylineGroupingBonus whether the amount it computes is the pre-nudge or the
        /// post-nudge win. UpdateBonus sets it to false when the nudge bonus ends and the second
        /// payout is queued.
        /// </summary>
        private bool _bIsPreNudge;

        // ============================ TALL KRONOS STUFF ==================================
        private List<bool> _bIsTallKronosQueued;
        /// <summary>
        /// Three Kronos expand animations, indexed by Kronos symbol id minus 1 and drawn clipped to
        /// reel 0. Index 0 plays when the respin feature is triggered, and it is also handed to the
        /// respin feature.
        /// </summary>
        private PhantomSprite[] _sprites_KronosExpand;
        /// <summary>
        /// _sprites_TallKronos[type][n - 1] is the animation for a run of n stacked Kronos symbols
        /// of id type + 1, for n from 1 to 12. SetSlotToPayout clones from it for each run it
        /// finds.
        /// </summary>
        private PhantomSprite[][] _sprites_TallKronos;
        /// <summary>
        /// For each reel and for rows 1 to 12, holds the index in _tallKronosSymbols of the run
        /// covering that cell, or -1. SetSlotToPayout fills it, and it is reset to -1 each spin.
        /// </summary>
        private int[][] _iIndexOfTallKronosForThisSymbol;
        /// <summary>
        /// One overlay per run of Kronos symbols found by SetSlotToPayout. _bIsTallKronosQueued
        /// holds a flag at the same index, so each run is queued once per shown payline.
        /// </summary>
        private List<KronosUnleashedTallKronosSymbol> _tallKronosSymbols;
        /// <summary>
        /// Symbol images whose static sprite was faded to 0 while an overlay animates over them.
        /// ClearOverlaysAndResetPayVariables fades them back to 1 and empties the list.
        /// </summary>
        private List<HydraSymbol> _symbols_StaticSymsToFadeBackIn;

        // ============================ SPRITE ARRAYS ==================================
        private PhantomArrayList<WinningLineInfo> _winningLines_BaseGame;
        /// <summary>
        /// Winning-line snapshots for free spins and respins. ShouldDoPaylineGroupingBonus
        /// refreshes them and InitPaylineGroupingBonus reads them; _winningLines_BaseGame plays the
        /// same part for the base game.
        /// </summary>
        private PhantomArrayList<WinningLineInfo> _winningLines_FreeGame;
        private PhantomArrayList<WinningLineInfo> _winningLines_Respins;

        // 2D array - 1 for each max symbol on the screen
        private bool[][] bIsSymbolInGroupPayline;

        // 2D array of animating sprites
        private PhantomSprite[][] _sprites_SymbolAnimations;
        private PhantomSprite[][] _sprites_WildSymAnimations;
        /// <summary>
        /// One winstack background for each of five configurations. Configuration 0 serves the
        /// 8-row grids of reel sets 0 to 2, and configurations 1 to 4 serve reel sets 3 to 6.
        /// </summary>
        private PhantomSprite[] _sprites_WinStackBG;
        /// <summary>
        /// Indexed [configuration][reel]; each dot marks the row of the shown payline on one of the
        /// five reels.
        /// </summary>
        private PhantomSprite[][] _sprites_WinStackDots;

        // ============================ RESPIN STUFF ==================================
        private HydraSlotReel.DelegateHandleReelLandedEvent[] _handleReelLandedDelegatesForStackedReel;
        /// <summary>
        /// One landing delegate and one bounce delegate per column of the stacked respin sets. Each
        /// wrapper adds its fixed column index, because the sub reel only reports a row.
        /// </summary>
        private HydraSlotReel.DelegateOnBounceFinished[] _onBounceFinishedDelegatesForStackedReel;

        // ============================ REEL RECTs ==================================
        private PhantomRect[][] _rects_StackedColumns;
        /// <summary>
        /// The [set][reel][row] rect of each single-row sub reel for sets 0 to 6, with rows counted
        /// from 0, built by InitilizeRespinReelSetsReelRects.
        /// </summary>
        private PhantomRect[][][] _rects_StackedSubReels;
        /// <summary>
        /// List copies of the column rects and of the sub-reel start and end rects, passed to the
        /// respin feature in InitPostAssetVariables.
        /// </summary>
        private List<List<PhantomRect>> _listRects_StackedColumns;
        /// <summary>
        /// For set k, these hold the rect of each sub reel id in set k (the start) and the rect at
        /// the same reel and row in set k + 1 (the end); set 6 ends on itself. Sub reel ids here
        /// run row by row, five per row.
        /// </summary>
        private List<List<PhantomRect>> _listRects_StackedSubReelsStartLocations;
        private List<List<PhantomRect>> _listRects_StackedSubReelsEndLocations;
        /// <summary>
        /// Coordinate id of the symbol size for reel sets 0 to 6, the same ids
        /// InitBaseAndRespinSymbols sizes symbols with. GetEndPositionForRespinSymbols indexes it
        /// by reel set id, so that id must be 0 to 6.
        /// </summary>
        private int[] _iSymbolSizeCoordForReelsets = { 11, 11, 26, 86, 146, 206, 266 };  // size of our symbols, we use a different coord for each reelset to preserve dimensions

        // ============================ BONUSES AND COMMON SET OF HELPER METHODS ==================================
        private KronosUnleashedRespinFeature _respinFeature;
        /// <summary>
        /// Helpers built in InitPostAssetVariables. The expand, pay-upgrade and jackpot-wheel
        /// bonuses are also handed to _respinFeature, and the jackpot wheel receives the landing
        /// and bounce events of reel set 7.
        /// </summary>
        private KronosUnleashAdjacentExpandBonus _expandBonus;
        private KronosUnleashPayUgradeBonus _payUpgradeBonus;
        private KronosUnleashedJackpotWheelBonus _jackpotWheelBonus;

        // ============================ FREE SPINS NUDGE FEATURE ==================================
        private List<KronosUnleashedBonusNudgeSymbol> _list_BonusNudgeSymbols;
        /// <summary>
        /// Reels the math model picks for the free-spins nudge. They are computed only on base-game
        /// spins with three or more bonus reels.
        /// </summary>
        private Queue<int> _queue_ReelsToNudge;

        // ============================ RENDER TRANSFORMS ==================================
        private RenderTransform[] _renderTransforms_ReelScaleControllersForEachReelSet;

        #region Cheats
        // ============================ NUMERIC VALUES ==================================
        private int[] _iRowCountByReelSet = { 8, 8, 8, 9, 10, 11, 12 };
        /// <summary>
        /// Sub reel count for each reel set 0 to 6, equal to the row count in _iRowCountByReelSet
        /// times five reels, so 9 rows give 45. The two tables have to stay in step: the start and
        /// end rect lists are sized from this one, while their ids are built from the row table.
        /// </summary>
        private int[] _iSubReelIDCountPerSet = { 40, 40, 40, 45, 50, 55, 60 }; // num rows * num cols (8 * 5 or 9 * 5 or 12 * 5)

        // ============================ BONUS NUDGING ==================================
        private bool[] _bIsBonusSymbolQueued = new bool[5];
        /// <summary>
        /// Per-reel direction for the bonus-nudge cheat, true meaning TOP. All start true in
        /// InitPreAssetVariables and flip when the paired pick button is pressed.
        /// </summary>
        private bool[] _bCHEATNudgeReelForward;

        // ============================ TOGGLE PAUSE CHEATS ==================================
        private bool _bTogglePuaseRespins = true;
        /// <summary>
        /// Cheat button index of the respins toggle, -1 until InitCheatWindow records it.
        /// </summary>
        private int _iTogglePauseRespinsButtonID = -1;

        /// <summary>
        /// Jackpot toggle state and its cheat button. InitCheatWindow sets the state to false after
        /// it adds the button.
        /// </summary>
        private bool _bTogglePauseJackpot = true;
        private int _iTogglePauseJackpotButtonID = -1;
        #endregion

        /// <summary>
        /// The default constructor for this class.  It does nothing.
        /// </summary>
        public KronosUnleashedSlotGame()
        {

        }

        /// <summary>
        /// The base is called first, then the game asset map is built from the bundle keyed by
        /// SlotInfo.GameSpecificBundles[0]. The dictionary indexer throws KeyNotFoundException if
        /// that bundle was not loaded.
        /// </summary>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            _assetMap_KU = new KronosUnleashedAssetMap(pLoadedBundles[SlotInfo.GameSpecificBundles[0]], stageWidth, stageHeight);
        }

        /// <summary>
        /// Creates the math model and loads its variables.
        /// </summary>
        public override void InitMathModel()
        {
            base.InitMathModel();

            this.mathModel = new KronosUnleashedMathModel();
            this.mathModel.SetMathLoader(_assetMap_KU.mathLoader_KronosUnleashed);
            ((KronosUnleashedMathModel)this.mathModel).InitMathVars();

        }

        protected override void InitPaylineConfigData()
        {
            base.InitPaylineConfigData();
            // Payline shapes and colours come from this text asset, and every reel set and
            // GetSlotSymbolPositionsForPayline read them.
            this.pPaylineConfigData = new PaylineConfigData(_assetMap_KU.GetTextAssetData("KronosUnleashed_PaylineConfiguration"));
        }

        /// <summary>
        /// Builds every sprite this class draws. It reads fBackgroundScale and iCurrentInfoText,
        /// which InitPreAssetVariables sets. SetupWildSymAnimations takes positions from the
        /// current reel set, so the reel sets must already exist when this runs.
        /// </summary>
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            // center of the screen
            _point_CenterScreen = _assetMap_KU.Coords.GetMidPoint(0);

            _sprite_Sounds = new PhantomSprite();
            _sprite_ClickToContinueTimer = new PhantomSprite();
            _sprite_FreeSpinsTransInATimer = new PhantomSprite();
            _sprite_FreeSpinsTransInBTimer = new PhantomSprite();
            _sprite_FreeSpinsTransOutATimer = new PhantomSprite();
            _sprite_FreeSpinsTransOutBTimer = new PhantomSprite();
            _sprite_KronosNudgeTimer = new PhantomSprite();
            _sprite_PreRespinFeatureTimer = new PhantomSprite();

            // One frame-stack sprite is shared by layers 0 to 3 of the transition composition. The
            // composition is not cloned, so these changes apply to the asset map's instance.
            // UpdateFreeSpinsTransInABonus and InitFreeSpinsTransOutABonus fade _sprite_Transition
            // to 1 and start it, and the trans-in B and trans-out B updates fade it back to 0.
            _sprite_TransitionFrameStack = new PhantomSprite(_assetMap_KU._animTilemap_Framestack);
            AnimatingAEComposition aeComp;
            {
                // BASE->FG AND FG->BASE STUFF
                aeComp = _assetMap_KU._aeComp_Trans_To_FG_AECompData; // aeComp is not cloned
                for (int i = 0; i <= 3; i++)
                {
                    aeComp.ReplaceLayerWithPhantomSprite(i, _sprite_TransitionFrameStack, false);
                }
                aeComp.SetAttachedLayersToAnimateSimultaneously(true);

                // transition to/from freespins
                _sprite_Transition = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, _point_CenterScreen, 0f);

                // sprite that plays on top of the transition aecomp
                _sprite_TransitionEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_KU._particle_Trans_to_FG, _point_CenterScreen);

                // PRESS TO START STUFF
                _sprite_PressToStartAttachParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_KU._particle_FG_PressToStart, new PhantomPoint(0, 0));
                aeComp = _assetMap_KU._aeComp_FG_PressToStart_AECompData;
                // Layer 2 gets the particle and layer 1 is tinted opaque black, both on the asset
                // map's own composition.
                aeComp.ReplaceLayerWithPhantomSprite(2, _sprite_PressToStartAttachParticle, false); // note that we don't clone values that we manipulate directly
                aeComp.SetColorForLayer(1, new PhantomColor(0, 0, 0, 1));
                aeComp.SetAttachedLayersToAnimateSimultaneously(true);

                // telling the player to press to continue into free spins
                _sprite_PressToStart = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, _point_CenterScreen, 0f);

                // ANTICIPATION SPRITES
                // This is a sprite that's behind the reel frame and fades in during anticipation
                _sprite_AnticipationBlackBox = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, _assetMap_KU.Coords.GetMidPoint(10), 0f);
                // Sized to coordinate rect 10. DoReelAnticipation fades it to 0.7, and
                // HandleReelLandedEvent sets it back to 0.
                _sprite_AnticipationBlackBox.SetDesiredDimensions(_assetMap_KU.Coords.GetRect(10).w,
                    _assetMap_KU.Coords.GetRect(10).h);

                // This is the anticipation particle - it's placed on the reel that's currently finishing
                _sprite_Anticipation = PhantomSpriteFactory.CreateParticleSprite(_assetMap_KU._particle_Anticipation, new PhantomPoint(0, 0));

                // Two sprites per background texture at scale fBackgroundScale (2.005). Each pair
                // leapfrogs across the waypoints in UpdateBaseGameBackground.
                _sprite_BG_Bkg_01 = new PhantomSprite(_assetMap_KU._texture_BG_Bkg);
                _sprite_BG_Bkg_01.SetScale(fBackgroundScale);
                _sprite_BG_Bkg_02 = new PhantomSprite(_assetMap_KU._texture_BG_Bkg);
                _sprite_BG_Bkg_02.SetScale(fBackgroundScale);

                _sprite_FG_Bkg_01 = new PhantomSprite(_assetMap_KU._texture_FG_Bkg);
                _sprite_FG_Bkg_01.SetScale(fBackgroundScale);
                _sprite_FG_Bkg_02 = new PhantomSprite(_assetMap_KU._texture_FG_Bkg);
                _sprite_FG_Bkg_02.SetScale(fBackgroundScale);

                _sprite_FGBkgOverlay = PhantomSpriteFactory.CreateTextureSprite(_assetMap_KU._texture_FG_BkgOverlay, _assetMap_KU.Coords.GetMidPoint(13), 1f);
                _sprite_FGBkgOverlay.SetScale(fBackgroundScale);

                _sprite_FGKronosEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_KU._particle_FG_Kronos, _point_CenterScreen);

                // Started here and left running; only whether it is drawn depends on free spins.
                _sprite_FGKronosEFX.StartAnimation();

                // Holds the two background sprites of the current mode in draw order. The
                // free-spins transitions swap in the FG or the BG pair, and
                // UpdateBaseGameBackground reorders the pair on each leg.
                _sprites_MovingBkgs = new PhantomSprite[2];
                _sprites_MovingBkgs[0] = _sprite_BG_Bkg_01;
                _sprites_MovingBkgs[1] = _sprite_BG_Bkg_02;

                _sprite_BG_Kronos_Idle = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_KU._aeComp_BG_Kronos_Idle_AECompData, _point_CenterScreen, 1f);
                _sprite_BG_Kronos_Idle.StartAnimation();

                _sprite_ReelFrame_8Tall = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_KU._aeComp_ReelFrame_8_Tall_AECompData, _point_CenterScreen, 1f);
                _sprite_CEL_BigWinBkgOverlay = PhantomSpriteFactory.CreateParticleSprite(_assetMap_KU._particle_CEL_BigWinBkgOverlay, _point_CenterScreen);

                // Kronos Nudging
                _sprite_KronosNudge_ReelsArrows = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_KU._aeComp_BG_Reels_Arrows_AECompData, _point_CenterScreen, 0f);
                // Dimming box behind the nudge arrows, sized for each nudge by GetBlackBoxRect.
                _sprite_KronosNudge_BlackBox = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, _point_CenterScreen, 0f);

                // Kronos Symbol Expansion / triggering feature
                _sprites_KronosExpand = new PhantomSprite[3];
                PhantomSprite sprite_KronosAttach;
                // Three expand sprites, one per Kronos type, centred on reel 0. In all three
                // cases, layer 3 holds a sprite built from aeComps_KronosAttach[0].
                for (int i = 0; i < 3; i++)
                {
                    _sprites_KronosExpand[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_KU.aeComps_KronosExpand[i], GetRectForReel(0).Center(), 0f);
                    sprite_KronosAttach = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_KU.aeComps_KronosAttach[0], _point_CenterScreen, 1f);
                    _sprites_KronosExpand[i].GetAEComp().ReplaceLayerWithPhantomSprite(3, sprite_KronosAttach, false);
                    _sprites_KronosExpand[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                }

                _sprite_Sounds = new PhantomSprite();

                // ===================== INFO TEXTS =====================
                // these are the little blurbs that show up when playing the game that explain how to play
                _sprites_InfoTexts = new PhantomSprite[5];
                // All info texts sit at the coordinate 4 midpoint, and the current one is faded to
                // 1 just after this loop.
                for (int i = 0; i < _sprites_InfoTexts.Length; i++)
                {
                    _sprites_InfoTexts[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_KU._textures_InfoTexts[i], _assetMap_KU.Coords.GetMidPoint(4), 0f);
                }
                _sprites_InfoTexts[iCurrentInfoText].SetFadeLevel(1f);

                // ===================== SYMBOL ANIMATIONS =====================
                _sprites_BonusLandAnimation = new PhantomSprite[5];
                _sprites_SymbolAnimations = new PhantomSprite[5][];
                _iIndexOfTallKronosForThisSymbol = new int[5][];
                PhantomSprite spriteToUse = null;
                // For each reel, a cloned bonus particle goes into layer 6 of a cloned land
                // composition, so each reel's landing effect plays on its own. The per-position
                // arrays are indexed by row starting at 1. _sprites_SymbolAnimations[i] has nine
                // slots, with 1 to 8 filled and slot 0 left null.
                // _iIndexOfTallKronosForThisSymbol[i] has 13 slots, with rows 1 to 12 set to -1.
                for (int i = 0; i < 5; i++)
                {
                    // Bonus Symbol Animations
                    // this makes an animation that's attached to a specific reel and animates when that respective reel's bonus symbol lands
                    spriteToUse = PhantomSpriteFactory.CreateParticleSprite(_assetMap_KU._particle_BG_Sym_Bonus.Clone(), new PhantomPoint(0, 0));
                    AnimatingAEComposition aeCompForPayline = _assetMap_KU._aeComp_Sym_Bonus_Land_AECompData.Clone();
                    aeCompForPayline.ReplaceLayerWithPhantomSprite(6, spriteToUse, false);
                    aeCompForPayline.SetAttachedLayersToAnimateSimultaneously(true);
                    _sprites_BonusLandAnimation[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeCompForPayline, new PhantomPoint(0, 0), 0f);

                    // Symbol Animatons
                    _sprites_SymbolAnimations[i] = new PhantomSprite[9];
                    _iIndexOfTallKronosForThisSymbol[i] = new int[13];
                    for (int j = 1; j <= 12; j++)
                    {
                        // Placeholders exist only for rows 1 to 8, while the index table covers
                        // the 12 rows of the tallest respin grid.
                        if (j <= 8)
                        {
                            _sprites_SymbolAnimations[i][j] = new PhantomSprite();
                            _sprites_SymbolAnimations[i][j].SetVisible(false);
                        }

                        _iIndexOfTallKronosForThisSymbol[i][j] = -1;
                    }
                }

                SetupWildSymAnimations();
                SetupBonusSymAnimations();

                InitWinstackSprites();

                // to test the scale changes when reel sets change
                _sprite_GiantPinkBox = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_whiteBox, _point_CenterScreen, 1f);
                _sprite_GiantPinkBox.SetColor(new PhantomColor(0.9647059f, 0, 1, 1));
                _sprite_GiantPinkBox.SetScale(40f);

                _sprite_GiantPinkBox2 = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_whiteBox, _point_CenterScreen, 1f);
                _sprite_GiantPinkBox2.SetColor(new PhantomColor(0.023529412f, 0, 1, 1));
                _sprite_GiantPinkBox2.SetScale(40f);
            }
        }

        /// <summary>
        /// Clip rect for the bonus pay animation. It takes the x, y and width of coordinate rect
        /// 11, and its height is that rect's height plus twice the height of rect 581; heights of
        /// 0.1 and 0.05 would give 0.2. SetupBonusSymAnimations uses it as the relative clip.
        /// </summary>
        private PhantomRect GetBonusPayAnimationRelativeClipRect()
        {
            PhantomRect normalSymbolDims = _assetMap_KU.Coords.GetRect(11);
            PhantomRect bonusSymbolDims = _assetMap_KU.Coords.GetRect(581);
            float newHeight = normalSymbolDims.h + (2f * (bonusSymbolDims.h));

            return new PhantomRect(normalSymbolDims.x, normalSymbolDims.y, normalSymbolDims.w, newHeight);
        }

        /// <summary>
        /// Builds the winstack backgrounds and dots for five configurations, each with five dots,
        /// plus the dot positions. Configuration i has 8 + i rows. The position for reel j at row k
        /// (counted from 0) is the midpoint of coordinate GetStartingGridCoord(i) + j × (8 + i) +
        /// k. For configuration 1, reel 2, row 3, that is 368 + 18 + 3 = 389.
        /// </summary>
        private void InitWinstackSprites()
        {
            // 5 represents the number of reelsets that we'll be using winstacks with
            _sprites_WinStackBG = new PhantomSprite[5];
            _sprites_WinStackBG[0] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_KU._textures_WinStack[0], _assetMap_KU.Coords.GetMidPoint(326), 0f);
            _sprites_WinStackBG[1] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_KU._textures_WinStack[1], _assetMap_KU.Coords.GetMidPoint(367), 0f);
            _sprites_WinStackBG[2] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_KU._textures_WinStack[2], _assetMap_KU.Coords.GetMidPoint(413), 0f);
            _sprites_WinStackBG[3] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_KU._textures_WinStack[3], _assetMap_KU.Coords.GetMidPoint(464), 0f);
            _sprites_WinStackBG[4] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_KU._textures_WinStack[4], _assetMap_KU.Coords.GetMidPoint(520), 0f);

            _sprites_WinStackDots = new PhantomSprite[5][];
            for (int i = 0; i < _sprites_WinStackDots.Length; i++)
            {
                _sprites_WinStackDots[i] = new PhantomSprite[5];

                for (int j = 0; j < _sprites_WinStackDots[i].Length; j++)
                {
                    _sprites_WinStackDots[i][j] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_KU._textures_WinStackDots[i], new PhantomPoint(0, 0), 0f);
                }
            }

            _points_WinStackDots = new PhantomPoint[5][][];

            // This is 3 dimensional because each ID (1-5) represents the following reel sets respectively (base, respin, respin, respin, respin)
            for (int i = 0; i < 5; i++)
            {
                _points_WinStackDots[i] = new PhantomPoint[5][];

                for (int j = 0; j < 5; j++)
                {
                    int relativeSymSize = 8 + i; // 8 for Base, + 1 for every respin iteration
                    _points_WinStackDots[i][j] = new PhantomPoint[relativeSymSize];

                    for (int k = 0; k < relativeSymSize; k++)
                    {
                        _points_WinStackDots[i][j][k] = _assetMap_KU.Coords.GetMidPoint(GetStartingGridCoord(i) + (j * relativeSymSize) + k);
                    }
                }
            }
        }

        /// <summary>
        /// First dot coordinate for each configuration, one past the background coordinate
        /// InitWinstackSprites uses for it. Any id other than 0 to 3 gets 521.
        /// </summary>
        private int GetStartingGridCoord(int iGridID)
        {
            if (iGridID == 0)
            {
                return 327;
            }
            if (iGridID == 1)
            {
                return 368;
            }
            if (iGridID == 2)
            {
                return 414;
            }
            if (iGridID == 3)
            {
                return 465;
            }

            // default
            return 521;
        }

        /// <summary>
        /// Adds front and mid particles to layers 10 and 4 of the asset map's wild composition.
        /// Then, for reels 0 to 4 and rows 1 to 8, it builds a cloned sprite at that cell's
        /// midpoint in the current reel set with fade 0. Slot 0 of each row array stays null, so
        /// every loop over these arrays starts at row 1.
        /// </summary>
        private void SetupWildSymAnimations()
        {
            // Wild Symbol Animations
            HydraReelSet reelSet = GetReelSet(GetCurrentReelsetID());
            _sprites_WildSymAnimations = new PhantomSprite[5][];
            // Generate the effects for the Wild symbol; these get added to the wild symbol animation and shown when we hit a payline with said symbol
            PhantomSprite spriteToUse_frontEffect = PhantomSpriteFactory.CreateParticleSprite(_assetMap_KU._particle_BG_Sym_Wild_Front, new PhantomPoint(0, 0));
            PhantomSprite spriteToUse_midEffect = PhantomSpriteFactory.CreateParticleSprite(_assetMap_KU._particle_BG_Sym_Wild_Mid, new PhantomPoint(0, 0));
            _assetMap_KU._aeComp_Sym_Wild_AECompData.ReplaceLayerWithPhantomSprite(10, spriteToUse_frontEffect, true);
            _assetMap_KU._aeComp_Sym_Wild_AECompData.ReplaceLayerWithPhantomSprite(4, spriteToUse_midEffect, true);

            for (int i = 0; i < _sprites_WildSymAnimations.Length; i++)
            {
                _sprites_WildSymAnimations[i] = new PhantomSprite[9];
                for (int j = 1; j < _sprites_WildSymAnimations[i].Length; j++)
                {
                    _sprites_WildSymAnimations[i][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_KU._aeComp_Sym_Wild_AECompData, new PhantomPoint(0, 0), 1f).Clone();
                    _sprites_WildSymAnimations[i][j].SetMidPosition(reelSet.GetSymbolMidPosition(i, j));
                    _sprites_WildSymAnimations[i][j].SetFadeLevel(0f);
                }
            }
        }

        /// <summary>
        /// For each reel, builds a cloned pay composition clipped by
        /// GetBonusPayAnimationRelativeClipRect, with a cloned bonus particle in layer 7. It also
        /// allocates the per-reel bonus piece counts.
        /// </summary>
        private void SetupBonusSymAnimations()
        {
            // bonus pay animation sprites
            _sprites_BonusPayAnimations = new PhantomSprite[5];
            _iNumBnsSymsLandedPerReel = new int[5];
            for (int i = 0; i < 5; i++)
            {
                PhantomSprite bonusAnimationSprite = PhantomSpriteFactory.CreateParticleSprite(_assetMap_KU._particle_BG_Sym_Bonus.Clone(), new PhantomPoint(0, 0));
                AnimatingAEComposition animation = _assetMap_KU._aeComp_Sym_Bonus_Pay_AECompData.Clone();
                animation.CreateRelativeClipRect(GetBonusPayAnimationRelativeClipRect());
                animation.ReplaceLayerWithPhantomSprite(7, bonusAnimationSprite, true);
                animation.SetAttachedLayersToAnimateSimultaneously(true);

                _sprites_BonusPayAnimations[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(animation, new PhantomPoint(0, 0), 0f);
            }
        }

        /// <summary>
        /// For each of three Kronos types and run lengths 1 to 12, builds the tall Kronos animation
        /// from aeComps_TallKronos[type][length - 1]. Every entry after the first gets a relative
        /// clip rect whose height is increased by a coordinate 11 height on each step. A clone of
        /// that type's attach sprite goes into the layer listed in iLayerCounts: layer 2 for length
        /// 3, layer 3 for length 4, and layer 1 otherwise. This method also creates the empty
        /// tall-Kronos lists, so it must run before the first ResetSpinBasedVariables.
        /// </summary>
        private void SetupTallKronosSymAnimations()
        {
            int iCounter = 0;
            int iPowerupIndex = 0;
            int[] iLayerCounts = { 1, 1, 2, 3, 1, 1, 1, 1, 1, 1, 1, 1 };
            _tallKronosSymbols = new List<KronosUnleashedTallKronosSymbol>();
            _bIsTallKronosQueued = new List<bool>();
            _sprites_TallKronos = new PhantomSprite[3][];

            for (iCounter = 0; iCounter < 3; iCounter++)
            {
                _sprites_TallKronos[iCounter] = new PhantomSprite[12];
                PhantomSprite kronosAttachToganator = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_KU.aeComps_KronosAttach[iCounter], new PhantomPoint(0, 0), 1f);
                PhantomRect powerupRelativeRect = _assetMap_KU.Coords.GetRect(11);

                for (iPowerupIndex = 0; iPowerupIndex < 12; iPowerupIndex++)
                {
                    _sprites_TallKronos[iCounter][iPowerupIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_KU.aeComps_TallKronos[iCounter][iPowerupIndex], new PhantomPoint(0, 0), 0f);

                    // the first symbol doesn't have a clip rect, all others have clip rects because they must scale properly
                    if (iPowerupIndex > 0)
                    {
                        powerupRelativeRect.h += (_assetMap_KU.Coords.GetRect(11).h);
                        _sprites_TallKronos[iCounter][iPowerupIndex].GetAEComp().CreateRelativeClipRect(powerupRelativeRect);
                    }

                    _sprites_TallKronos[iCounter][iPowerupIndex].GetAEComp().ReplaceLayerWithPhantomSprite(iLayerCounts[iPowerupIndex], kronosAttachToganator.Clone(), false);
                    _sprites_TallKronos[iCounter][iPowerupIndex].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                }
            }
        }

        /// <summary>
        /// Builds the symbol arrays that InitReelSets consumes, and the tall Kronos sprites that
        /// InitPostAssetVariables hands to the bonuses.
        /// </summary>
        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();

            InitBaseAndRespinSymbols();
            InitJackpotSymbols();
            SetupTallKronosSymAnimations();
        }

        private void InitBaseAndRespinSymbols()
        {
            // symbolDimens holds the symbol rect for each reel set 0 to 6 (coordinates 11, 11, 26,
            // 86, 146, 206 and 266). All symbols in a set share its width and height.
            PhantomRect[] smallSymbolDimens = { _assetMap_KU.Coords.GetRect(11), _assetMap_KU.Coords.GetRect(11) };
            PhantomRect[] mediumSymbolDimens = { _assetMap_KU.Coords.GetRect(26) };
            PhantomRect[] largeSymbolDimens = { _assetMap_KU.Coords.GetRect(86), _assetMap_KU.Coords.GetRect(146), _assetMap_KU.Coords.GetRect(206), _assetMap_KU.Coords.GetRect(266) };
            PhantomRect[] symbolDimens = { smallSymbolDimens[0], smallSymbolDimens[1], mediumSymbolDimens[0], largeSymbolDimens[0], largeSymbolDimens[1], largeSymbolDimens[2], largeSymbolDimens[3] };

            this._symbols_BaseAndRespin = new HydraSymbol[7][];
            for (int i = 0; i < 7; i++)
            {
                // Sets 0 and 1 get 13 plain symbols, and sets 2 to 6 get five respin symbols each.
                if (i == 0 || i == 1)
                {
                    this._symbols_BaseAndRespin[i] = new HydraSymbol[13];
                }
                else if (i == 2 || i == 3 || i == 4 || i == 5 || i == 6)
                {
                    this._symbols_BaseAndRespin[i] = new KronosUnleashedRespinHydraSymbol[5];
                }

                AnimatingTileMap tileMap;
                HydraSymbol symbol_new;
                for (int j = 0; j < this._symbols_BaseAndRespin[i].Length; j++)
                {
                    if (i == 0 || i == 1)
                    {
                        tileMap = _assetMap_KU._animTilemaps_Main[j];
                    }
                    else
                    {
                        // Respin sets take their tile maps from _animTilemaps_Respin[set - 2], one
                        // array per respin set.
                        tileMap = _assetMap_KU._animTilemaps_Respin[i - 2][j];
                    }

                    if (i == 0 || i == 1)
                    {
                        symbol_new = new HydraSymbol(j, tileMap, symbolDimens[i].w, symbolDimens[i].h);
                    }
                    else
                    {
                        symbol_new = new KronosUnleashedRespinHydraSymbol(j, tileMap, symbolDimens[i].w, symbolDimens[i].h);
                    }

                    // In the respin sets, symbols 2 and 3 read their pays from math-model index j
                    // + 11, which is 13 and 14. Every other symbol reads its pays from its own
                    // index.
                    bool zoomieSymbol = i >= 2 && (j == 2 || j == 3);
                    symbol_new.SetSymbolPay(mathModel.GetHydraSymbolPays(zoomieSymbol ? j + 11 : j));

                    // Ids 10 to 12 in sets 0 and 1 are the three pieces of the tall bonus symbol.
                    // Each one is flagged as bonus, made non-wild and given pieces 10 to 12. Wilds
                    // are id 0 in sets 0 and 1 and id 4 in sets 2 to 6.
                    if (IsBonusSymbol(i, j))
                    {
                        symbol_new.SetIsBonusSymbol(true);
                        symbol_new.SetRenderBehavior(true, true);
                        symbol_new.SetWildBehavior(false, false);
                        SetTallSymbol(symbol_new, 10, 12);
                    }
                    if (IsWildSymbol(i, j))
                    {
                        symbol_new.SetWildBehavior(true, true);
                    }

                    this._symbols_BaseAndRespin[i][j] = symbol_new;
                }
            }
        }

        private void InitJackpotSymbols()
        {
            PhantomRect jackpotSymbolDimens = _assetMap_KU.Coords.GetRect(321);
            this._symbols_Jackpot = new KronosUnleashedRespinHydraSymbol[10];

            // All jackpot symbols use coordinate rect 321 and get an empty pay array.
            for (int i = 0; i < this._symbols_Jackpot.Length; i++)
            {
                AnimatingTileMap tileMap = _assetMap_KU._animTilemaps_Jackpot[i];
                KronosUnleashedRespinHydraSymbol symbol_new = new KronosUnleashedRespinHydraSymbol(i, tileMap, jackpotSymbolDimens.w, jackpotSymbolDimens.h);
                symbol_new.SetSymbolPay(new int[0]);

                // the wedges get a font sprite attached as their symbol animation
                if (i >= 5 && i <= 9)
                {
                    // Ids 5 to 9 use the asset map's wedge composition itself rather than a clone.
                    // Each pass puts a new empty font sprite, limited to layer 1's width, into
                    // that same layer 1.
                    AnimatingAEComposition aeCompAnimation = _assetMap_KU._aeComp_Jackpot_WheelWedge_AECompData;
                    float getWidth = aeCompAnimation.GetLayer(1).GetWidth();
                    PhantomSprite spriteToUse = PhantomSpriteFactory.CreateFontSprite(_assetMap_KU.font_JP_White, new PhantomPoint(0, 0), 1f, string.Empty);
                    spriteToUse.SetDrawWithinWidth(getWidth);
                    aeCompAnimation.ReplaceLayerWithPhantomSprite(1, spriteToUse, false);
                    symbol_new.SetAECompAsSymbolAnimation(aeCompAnimation);
                }

                this._symbols_Jackpot[i] = symbol_new;
            }
        }

        private bool IsRespinKronosSymbol(int iSymbolType)
        {
            bool bIsRespinKronosSym = false;
            // Symbol ids 1, 2 and 3 are the Kronos types in the respin sets; the base and
            // free-spins sets use only 1.
            if (iSymbolType == 1 || iSymbolType == 2 || iSymbolType == 3)
            {
                bIsRespinKronosSym = true;
            }
            return bIsRespinKronosSym;
        }

        /// <summary>
        /// basically taking advantage that ints are just numbers and that logos are all in a row
        /// </summary>        
        private void SetTallSymbol(HydraSymbol symbol, int iStartSymbolType, int iEndSymbolType)
        {
            // Adds every id from start to end inclusive as a tall piece, so 10 to 12 gives three
            // pieces.
            for (int i = iStartSymbolType; i <= iEndSymbolType; i++)
            {
                symbol.AddTallSymbolPiece(i);
            }
        }

        /// <summary>
        /// Builds the reel sets in id order and appends each one to pListReelSets: 0 and 1 as
        /// normal reels, 2 to 6 as stacked respin grids, and 7 as the jackpot wheel. The delegate
        /// arrays and the stacked rects are made first, because InitRespinReelSet reads both. Each
        /// of sets 0 to 6 then gets its own RenderTransform, which UpdateGameObjects passes to the
        /// respin feature on every frame.
        /// </summary>
        protected override void InitReelSets()
        {
            base.InitReelSets();

            _handleReelLandedDelegatesForStackedReel = new HydraSlotReel.DelegateHandleReelLandedEvent[]
            {
                HandleReelLandedEventForFirstRespinReel,
                HandleReelLandedEventForSecondRespinReel,
                HandleReelLandedEventForThirdRespinReel,
                HandleReelLandedEventForFourthRespinReel,
                HandleReelLandedEventForFifthRespinReel,
            };

            // on bounce finished delegates
            _onBounceFinishedDelegatesForStackedReel = new HydraSlotReel.DelegateOnBounceFinished[]
            {
                OnBounceFinishedForFirstRespinReel,
                OnBounceFinishedForSecondRespinReel,
                OnBounceFinishedForThirdRespinReel,
                OnBounceFinishedForFourthRespinReel,
                OnBounceFinishedForFifthRespinReel,
            };

            // init base and free spin reel sets normally
            for (int i = 0; i <= 1; i++)
            {
                this.InitReelSet(i, m_iBetPerLine,
                    this._symbols_BaseAndRespin[i], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(),
                    ((KronosUnleashedMathModel)this.mathModel).GetReelProbsForSet(i));
            }

            InitilizeRespinReelSetsReelRects();

            // Respin sets have five reels stacked 8, 9, 10, 11 and 12 rows high, with 60, 70, 80,
            // 90 and 100 paylines.
            this.InitRespinReelSet(2, 5, 8, 60, m_iBetPerLine, (KronosUnleashedRespinHydraSymbol[])this._symbols_BaseAndRespin[2], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((KronosUnleashedMathModel)this.mathModel).GetReelProbsForSet(2));
            this.InitRespinReelSet(3, 5, 9, 70, m_iBetPerLine, (KronosUnleashedRespinHydraSymbol[])this._symbols_BaseAndRespin[3], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((KronosUnleashedMathModel)this.mathModel).GetReelProbsForSet(3));
            this.InitRespinReelSet(4, 5, 10, 80, m_iBetPerLine, (KronosUnleashedRespinHydraSymbol[])this._symbols_BaseAndRespin[4], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((KronosUnleashedMathModel)this.mathModel).GetReelProbsForSet(4));
            this.InitRespinReelSet(5, 5, 11, 90, m_iBetPerLine, (KronosUnleashedRespinHydraSymbol[])this._symbols_BaseAndRespin[5], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((KronosUnleashedMathModel)this.mathModel).GetReelProbsForSet(5));
            this.InitRespinReelSet(6, 5, 12, 100, m_iBetPerLine, (KronosUnleashedRespinHydraSymbol[])this._symbols_BaseAndRespin[6], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((KronosUnleashedMathModel)this.mathModel).GetReelProbsForSet(6));

            this.InitJackpotReelset(7, m_iBetPerLine, this._symbols_Jackpot, null, null, ((KronosUnleashedMathModel)this.mathModel).GetReelProbsForSet(7));

            _renderTransforms_ReelScaleControllersForEachReelSet = new RenderTransform[7];
            for (int i = 0; i < 7; i++)
            {
                _renderTransforms_ReelScaleControllersForEachReelSet[i] = new RenderTransform();
            }
            GetReelSet(0).SetRenderTransformForSymbols(_renderTransforms_ReelScaleControllersForEachReelSet[0]);
            GetReelSet(1).SetRenderTransformForSymbols(_renderTransforms_ReelScaleControllersForEachReelSet[1]);
            ((KronosUnleashedStackedReelsReelSet)GetReelSet(2)).SetRenderTransformForSymbols(_renderTransforms_ReelScaleControllersForEachReelSet[2]);
            ((KronosUnleashedStackedReelsReelSet)GetReelSet(3)).SetRenderTransformForSymbols(_renderTransforms_ReelScaleControllersForEachReelSet[3]);
            ((KronosUnleashedStackedReelsReelSet)GetReelSet(4)).SetRenderTransformForSymbols(_renderTransforms_ReelScaleControllersForEachReelSet[4]);
            ((KronosUnleashedStackedReelsReelSet)GetReelSet(5)).SetRenderTransformForSymbols(_renderTransforms_ReelScaleControllersForEachReelSet[5]);
            ((KronosUnleashedStackedReelsReelSet)GetReelSet(6)).SetRenderTransformForSymbols(_renderTransforms_ReelScaleControllersForEachReelSet[6]);
        }

        /// <summary>
        /// Init reels 0-1
        /// </summary>
        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            // Builds a five-reel, eight-row set for id 0 or 1, using the reel rects at coordinates
            // 5 to 9. Only set 0 starts active, visible and broadcasting line info, and
            // CalibrateFreeSpins and CalibrateNormalSpins switch between the two sets. Landed
            // events go to HandleReelLandedEvent.
            base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

            // 1) create hydra reel set and hydra slot reels from the passed through arguments
            KronosUnleashedReelSet reelSet_New = new KronosUnleashedReelSet(ShowAsCash);
            bool isInitialReelSet = reelSetID == 0;

            reelSet_New.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            reelSet_New.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            reelSet_New.SetReelSetID(reelSetID);
            reelSet_New.AttachPaylineShapes(paylines);
            reelSet_New.AttachPaylineColors(paylineColors);
            reelSet_New.SetBetPerLine(betPerLine);
            reelSet_New.SetPaylinesBetCount(m_iPaylinesBetCount);
            reelSet_New.SetNumberOfReels(5);
            reelSet_New.SetMathModel(this.mathModel);
            reelSet_New.AttachPaylineRenderer(GetPaylineRenderer());
            reelSet_New.SetIsActive(isInitialReelSet);
            reelSet_New.SetIsVisible(isInitialReelSet);
            reelSet_New.SetDoBroadcastLineInfo(isInitialReelSet);

            HydraSlotReel slotReel_New;

            for (int i = 0; i < 5; i++)
            {
                slotReel_New = new HydraSlotReel(
                    i,
                    this._symbols_BaseAndRespin[reelSetID],
                    reelProbs[i], 8,
                    GetRectForReel(i),
                    true);

                slotReel_New.fStandardReelSpinSpeed = 1.55E-03f;
                reelSet_New.Add(slotReel_New);
            }

            reelSet_New.Init();
            pListReelSets.Add(reelSet_New);
        }

        /// <summary>
        /// Init reels 2+
        /// </summary>        
        private void InitRespinReelSet(int iSetID, int iNumberOfReels, int iNumberOfStackedSubReels, int iNumberOfPaylines, long betPerLine, KronosUnleashedRespinHydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            // Each column is a HydraStackedSlotReel holding one single-row sub reel per row. Sub
            // reel (column, row) spins on strip reelProbs[GetSubReelIDFromPosition(column, row,
            // rows)], so reelProbs needs one strip per cell; in the 9-row set, column 2 row 4 uses
            // strip 22. Sub reels skip the wind-up and report landing and bounce through their
            // column's delegate. The set starts inactive and hidden.
            int i = 0;
            HydraStackedReelsReelSet reelSet_New = new KronosUnleashedStackedReelsReelSet(iNumberOfPaylines, ShowAsCash);

            int iSubReelID = 0;

            reelSet_New.SetReelSetID(iSetID);
            reelSet_New.AttachPaylineShapes(paylines);
            reelSet_New.AttachPaylineColors(paylineColors);
            reelSet_New.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            reelSet_New.AttachPaylineRenderer(GetPaylineRenderer());
            reelSet_New.SetBetPerLine(betPerLine);
            reelSet_New.SetPaylinesBetCount(m_iPaylinesBetCount);
            reelSet_New.SetNumberOfReels(iNumberOfReels);

            for (i = 0; i < iNumberOfReels; i++)
            {
                HydraStackedSlotReel reel_New = new HydraStackedSlotReel(i, symbols, reelProbs[i], iNumberOfStackedSubReels, this._rects_StackedColumns[iSetID][i]);

                // apply the symbols
                reel_New.SetNumberOfStackedReels(iNumberOfStackedSubReels);
                iSubReelID = 0;

                for (iSubReelID = 0; iSubReelID < iNumberOfStackedSubReels; iSubReelID++)
                {
                    HydraSlotReel subReel_New = new HydraSlotReel(iSubReelID, symbols,
                        reelProbs[GetSubReelIDFromPosition(i, iSubReelID, iNumberOfStackedSubReels)],
                        1, this._rects_StackedSubReels[iSetID][i][iSubReelID], true);

                    // attach handle reel landed event
                    subReel_New.AttachHandleReelLandedEventDelegate(this._handleReelLandedDelegatesForStackedReel[i]);

                    // attach on bounce finished delegate
                    subReel_New.AttachOnBounceFinishedDelegate(this._onBounceFinishedDelegatesForStackedReel[i]);
                    subReel_New.bBounceDisabled = false;

                    subReel_New.SetDoesReelWindUpBeforeSpinning(false);
                    subReel_New.fStandardReelSpinSpeed = 9E-04f;
                    subReel_New.fSlowDownAmount = 7E-05f;

                    // attach the reel to the parent
                    reel_New.AttachSlotReel(iSubReelID, subReel_New);
                }

                // call this method after attaching the reels
                reel_New.SetMappingForAttachedReels();

                reelSet_New.Add(reel_New);
                ((KronosUnleashedStackedReelsReelSet)reelSet_New).SetReelIsStacked(i);
            }

            reelSet_New.SetUseStackedReelIndex(true);
            ((KronosUnleashedStackedReelsReelSet)reelSet_New).SetDelayBetweenStackedReels(0f);
            reelSet_New.Init();

            pListReelSets.Add(reelSet_New);

            reelSet_New.SetIsActive(false);
            reelSet_New.SetIsVisible(false);
        }

        /// <summary>
        /// Two seven-row reels at coordinates 319 and 320, with no payline shapes or colours.
        /// Landing and bounce go to the jackpot wheel bonus, and the set starts inactive, hidden
        /// and not broadcasting line info.
        /// </summary>
        private void InitJackpotReelset(
        int reelSetID,
        long betPerLine,
        KronosUnleashedRespinHydraSymbol[] symbols,
        int[][] paylines,
        PhantomColor[] paylineColors,
        int[][] reelProbs)
        {
            HydraReelSet reelSet_New = new HydraReelSet(ShowAsCash);

            reelSet_New.AttachHandleReelLandedEventDelegate(HandleReelLandedForJackpotReelset);
            reelSet_New.AttachOnBounceFinishedDelegate(OnBounceFinishedForJackpotReelset);
            reelSet_New.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            reelSet_New.SetReelSetID(reelSetID);
            reelSet_New.AttachPaylineShapes(paylines);
            reelSet_New.AttachPaylineColors(paylineColors);
            reelSet_New.SetBetPerLine(betPerLine);
            reelSet_New.SetPaylinesBetCount(m_iPaylinesBetCount);
            reelSet_New.SetShouldStopAnimationsWhenCyclingPaylines(true);
            reelSet_New.SetIsActive(false);
            reelSet_New.SetIsVisible(false);
            reelSet_New.SetDoBroadcastLineInfo(false);

            HydraSlotReel reel_New;
            PhantomRect reelRect;
            for (int i = 0; i < 2; i++)
            {
                reelRect = GetRectForJackpotReel(i);
                reel_New = new HydraSlotReel(i, symbols, reelProbs[i], 7, reelRect, true);

                reel_New.SetSlowDownAmount(2.2E-04f);
                reel_New.SetStandardReelSpinSpeed(2.5E-04f);
                reel_New.fBouncePixelsPerSecond = 7.5E-06f;
                reel_New.SetBounceHeight(0.024f, 0.001f, 0f);
                reel_New.SetDoesReelWindUpBeforeSpinning(false);

                reelSet_New.Add(reel_New);
            }

            reelSet_New.Init();
            pListReelSets.Add(reelSet_New);
        }

        /// <summary>
        /// Column-major id: row + column × height. Column 1, row 3 of an 8-row grid is 11.
        /// </summary>
        private int GetSubReelIDFromPosition(int iColumn, int iRow, int iScreenHeight)
        {
            return iRow + (iColumn * iScreenHeight);
        }

        /// <summary>
        /// Bounding rect of a stacked column, from the top-left of sub reel 0 to the bottom-right
        /// of the last sub reel. With the first at y 0.1 and the last at y 0.8 with height 0.1, the
        /// column is 0.8 tall. The row count must be at least 1.
        /// </summary>
        private PhantomRect GetRectForStackedReel(int iSetID, int iReelID, int iNumberOfStackedSubReels)
        {
            PhantomPoint tallReelSetTopLeft = new PhantomPoint(this._rects_StackedSubReels[iSetID][iReelID][0].x,
                this._rects_StackedSubReels[iSetID][iReelID][0].y);
            PhantomPoint tallReelSetBottomRight = new PhantomPoint(this._rects_StackedSubReels[iSetID][iReelID][iNumberOfStackedSubReels - 1].x + this._rects_StackedSubReels[iSetID][iReelID][iNumberOfStackedSubReels - 1].w,
                this._rects_StackedSubReels[iSetID][iReelID][iNumberOfStackedSubReels - 1].y + this._rects_StackedSubReels[iSetID][iReelID][iNumberOfStackedSubReels - 1].h);

            return new PhantomRect(tallReelSetTopLeft.x, tallReelSetTopLeft.y, tallReelSetBottomRight.x - tallReelSetTopLeft.x, tallReelSetBottomRight.y - tallReelSetTopLeft.y);
        }

        /// <summary>
        /// Handle reel landed event for the stacked respin reels
        /// </summary> 
        private void HandleReelLandedEventForFirstRespinReel(int iRowID)
        {
            // These five wrappers fix the column index at 0 to 4, because a sub reel's landed
            // delegate passes only its row. All of them forward to the respin feature.
            HandleReelLandedEventForStackedReels(0, iRowID);
        }

        private void HandleReelLandedEventForSecondRespinReel(int iRowID)
        {
            HandleReelLandedEventForStackedReels(1, iRowID);
        }

        private void HandleReelLandedEventForThirdRespinReel(int iRowID)
        {
            HandleReelLandedEventForStackedReels(2, iRowID);
        }

        private void HandleReelLandedEventForFourthRespinReel(int iRowID)
        {
            HandleReelLandedEventForStackedReels(3, iRowID);
        }

        private void HandleReelLandedEventForFifthRespinReel(int iRowID)
        {
            HandleReelLandedEventForStackedReels(4, iRowID);
        }

        /// <summary>
        /// On bounce finished for the stacked respin reels
        /// </summary>        
        private void OnBounceFinishedForFirstRespinReel(int iRowID)
        {
            // The same pattern, for the bounce-finished events of columns 0 to 4.
            OnBounceFinishedForStackedReels(0, iRowID);
        }

        private void OnBounceFinishedForSecondRespinReel(int iRowID)
        {
            OnBounceFinishedForStackedReels(1, iRowID);
        }

        private void OnBounceFinishedForThirdRespinReel(int iRowID)
        {
            OnBounceFinishedForStackedReels(2, iRowID);
        }

        private void OnBounceFinishedForFourthRespinReel(int iRowID)
        {
            OnBounceFinishedForStackedReels(3, iRowID);
        }

        private void OnBounceFinishedForFifthRespinReel(int iRowID)
        {
            OnBounceFinishedForStackedReels(4, iRowID);
        }

        private void HandleReelLandedForJackpotReelset(int iReelsetID, int iReelID)
        {
            // Jackpot wheel events go straight to the jackpot bonus created in
            // InitPostAssetVariables.
            _jackpotWheelBonus.HandleReelLanded(iReelsetID, iReelID);
        }

        private void OnBounceFinishedForJackpotReelset(int iReelsetID, int iReelID)
        {
            _jackpotWheelBonus.OnBounceFinished(iReelsetID, iReelID);
        }

        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();

            // 60 paylines, all of them bet, and a feature bet of 40.
            m_iNumberOfPaylines = 60;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iFeatureBet = 40L;


            // Picks the reel-spin music index from 0 to 9 without repeating the previous pick.
            _random_ReelSpinMusic = new RandomWithoutRepeat(0, 9);

            // waypoint stuff
            this.iBGBkg01CurrentWaypoint = 1;
            // Each pair starts one waypoint apart, so one sprite enters from waypoint 0 while the
            // other leaves the centre.
            this.iBGBkg02CurrentWaypoint = 0;
            this.iFGBkg01CurrentWaypoint = 1;
            this.iFGBkg02CurrentWaypoint = 0;

            fBackgroundScale = 2.005f;
            fBackgroundScrollDuration = 40000f;

            iCurrentInfoText = 0;
            iInfoTextSpinCounter = 0;


            // init symbol scale values
            _fSymbolXScaleFactors = new float[5];
            _fSymbolXScaleFactors[0] = -2;
            _fSymbolXScaleFactors[1] = -1;
            _fSymbolXScaleFactors[2] = 0;
            _fSymbolXScaleFactors[3] = 1;
            _fSymbolXScaleFactors[4] = 2;

            _fSymbolYScaleFactors = new float[8];
            _fSymbolYScaleFactors[0] = -4;
            _fSymbolYScaleFactors[1] = -3;
            _fSymbolYScaleFactors[2] = -2;
            _fSymbolYScaleFactors[3] = -1;
            _fSymbolYScaleFactors[4] = 1;
            _fSymbolYScaleFactors[5] = 2;
            _fSymbolYScaleFactors[6] = 3;
            _fSymbolYScaleFactors[7] = 4;

            // misc
            bIsSymbolInGroupPayline = new bool[5][];
            for (int i = 0; i < 5; i++)
            {
                bIsSymbolInGroupPayline[i] = new bool[13];
            }
            _symbols_StaticSymsToFadeBackIn = new List<HydraSymbol>();
            _bCHEATNudgeReelForward = new bool[5];
            for (int i = 0; i < 5; i++)
            {
                _bCHEATNudgeReelForward[i] = true;
            }
        }

        /// <summary>
        /// Init celebrations!
        /// </summary>
        public override void InitCelebrations()
        {
            base.InitCelebrations();

            // SetWinAmountsAndCountupDurations receives 21 win multiples and 21 durations side by
            // side. The first two durations are the lengths of the two bang-up samples and the
            // rest are fixed milliseconds, so at position 10 the pair is 10 and 7741. The
            // celebration manager also gets the big-win overlay, the info texts and the current
            // info-text index.
            float[] baseSampleLengths = {
                        _assetMap_KU.samples_BangUps[0].GetSampleLength(),
                        _assetMap_KU.samples_BangUps[1].GetSampleLength(),
                        759f,
                        1139f,
                        1518f,
        2120f,
                        2495f,
                        3253f, 4081f, 6037f, 7741f, 10838f, 12387f, 15096f, 17200f, 19751f, 28915f, 31619f, 42045f, 47345f, 51780f};

            int[] winAmountsPerMultiple = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 12, 15, 20, 25, 30, 40, 50, 75, 100, 200 };
            pSlotCelebrationManager = new KronosUnleashedCelebrations(ShowAsCash, _assetMap_KU, iCurrentInfoText);
            ((KronosUnleashedCelebrations)pSlotCelebrationManager).SetBigWinAssets(this._sprite_CEL_BigWinBkgOverlay, this._sprites_InfoTexts);
            pSlotCelebrationManager.InitBaseSamples(_assetMap_KU.samples_BangUps, _assetMap_KU.samples_Stingers);
            pSlotCelebrationManager.SetWinAmountsAndCountupDurations(winAmountsPerMultiple, baseSampleLengths);

            pSlotCelebrationManager.InitFreeSpinSamples(_assetMap_KU.sample_MUSIC_FREESPIN_KRONOS, _assetMap_KU.sample_ZEUS_BANGUP, _assetMap_KU.sample_ZEUS_BANGUP_END);
        }

        /// <summary>
        /// Creates the bonus helpers and starts the background scroll. It reads
        /// _sprites_BonusLandAnimation, _sprites_TallKronos, _sprites_KronosExpand, the stacked
        /// rect lists and reel sets 0 and 7, so it has to run after InitPhantomSprites,
        /// InitSymbolLists and InitReelSets.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();

            float iTime = PhantomUtil.PhantomGetTimeMS();
            this._FSNudgingBonus = new KronosUnleashedFreeSpinsNudgingBonus(_assetMap_KU, this._sprites_BonusLandAnimation);
            this._boxingBonus = new KronosUnleashedBoxingBonus(this.assetMap_HydraBase, this._assetMap_KU, GetReelSet(0));

            _points_BkgWaypoints = new PhantomPoint[3];
            _points_BkgWaypoints[0] = _assetMap_KU.Coords.GetMidPoint(3);
            _points_BkgWaypoints[1] = _point_CenterScreen;
            _points_BkgWaypoints[2] = _assetMap_KU.Coords.GetMidPoint(2);

            _sprite_BG_Bkg_01.SetMidPosition(_points_BkgWaypoints[iBGBkg01CurrentWaypoint]);
            _sprite_BG_Bkg_02.SetMidPosition(_points_BkgWaypoints[iBGBkg02CurrentWaypoint]);

            _sprite_FG_Bkg_01.SetMidPosition(_points_BkgWaypoints[iFGBkg01CurrentWaypoint]);
            _sprite_FG_Bkg_02.SetMidPosition(_points_BkgWaypoints[iFGBkg02CurrentWaypoint]);

            // Only the base-game pair starts moving here. The free-spins pair is placed but first
            // moves in InitFreeSpinsTransInBBonus.
            _sprite_BG_Bkg_01.QueueMove(iTime, _points_BkgWaypoints[iBGBkg01CurrentWaypoint], _points_BkgWaypoints[iBGBkg01CurrentWaypoint + 1], fBackgroundScrollDuration);
            _sprite_BG_Bkg_02.QueueMove(iTime, _points_BkgWaypoints[iBGBkg02CurrentWaypoint], _points_BkgWaypoints[iBGBkg02CurrentWaypoint + 1], fBackgroundScrollDuration);

            _bonusBoxes = new KronosUnleashedBonusBox[5];

            for (int i = 0; i < 5; i++)
            {
                _bonusBoxes[i] = new KronosUnleashedBonusBox();
            }

            // The expand, pay-upgrade and jackpot-wheel bonuses are created before the respin
            // feature, because the respin feature takes all three.
            this._payUpgradeBonus = new KronosUnleashPayUgradeBonus(this._assetMap_KU, (KronosUnleashedMathModel)this.mathModel, this._sprites_TallKronos);
            this._expandBonus = new KronosUnleashAdjacentExpandBonus(this._assetMap_KU);
            this._jackpotWheelBonus = new KronosUnleashedJackpotWheelBonus(this._assetMap_KU, this.assetMap_HydraBase, (KronosUnleashedMathModel)this.mathModel, GetReelSet(7), bInstaSpinsEnabled);
            this._respinFeature = new KronosUnleashedRespinFeature(this._assetMap_KU, this.assetMap_HydraBase, this.pListReelSets, (KronosUnleashedMathModel)this.mathModel,
                                                                                                   this._sprite_CEL_BigWinBkgOverlay, this._sprites_TallKronos, this._sprites_KronosExpand[0],
                                                                                                    this._listRects_StackedColumns, this._listRects_StackedSubReelsStartLocations, this._listRects_StackedSubReelsEndLocations,
                                                                                                   _expandBonus, this._payUpgradeBonus, this._jackpotWheelBonus,
                                                                                                   this._sprite_Transition, this._sprite_TransitionEFX, bInstaSpinsEnabled);
        }

        /// <summary>
        /// Fills _rects_StackedSubReels and _rects_StackedColumns for all sets 0 to 6 from the
        /// asset map's sub-reel coordinates, then copies them into lists. The start and end lists
        /// pair each sub reel id of set k with its rect in set k and with the rect at the same reel
        /// and row in set k + 1; set 6 pairs with itself.
        /// </summary>
        private void InitilizeRespinReelSetsReelRects()
        {
            // start with the sub reel rects for every reelset
            _rects_StackedSubReels = new PhantomRect[7][][]; // 7 total reelsets
            _rects_StackedColumns = new PhantomRect[7][];

            for (int k = 0; k < 7; k++)
            {
                _rects_StackedSubReels[k] = new PhantomRect[5][]; // 5 reels
                _rects_StackedColumns[k] = new PhantomRect[5];

                for (int j = 0; j < 5; j++)
                {
                    _rects_StackedSubReels[k][j] = new PhantomRect[_iRowCountByReelSet[k]]; // 8, 8, 8, 9, 10, 11, 12 (num rows per set)

                    for (int i = 0; i < _iRowCountByReelSet[k]; i++)
                    {
                        _rects_StackedSubReels[k][j][i] = _assetMap_KU.Coords.GetRect(_assetMap_KU.GetSubReelRectCoordFromReelAndRow(k, j, i));
                    }

                    _rects_StackedColumns[k][j] = GetRectForStackedReel(k, j, _iRowCountByReelSet[k]);
                }
            }


            _listRects_StackedColumns = new List<List<PhantomRect>>(7);
            for (int k = 0; k < 7; k++)
            {
                _listRects_StackedColumns.Add(new List<PhantomRect>(5));

                for (int j = 0; j < 5; j++)
                {
                    _listRects_StackedColumns[k].Add(_rects_StackedColumns[k][j]);
                }
            }

            _listRects_StackedSubReelsStartLocations = new List<List<PhantomRect>>(7);
            _listRects_StackedSubReelsEndLocations = new List<List<PhantomRect>>(7);
            for (int k = 0; k < 7; k++)
            {
                _listRects_StackedSubReelsStartLocations.Add(new List<PhantomRect>(_iSubReelIDCountPerSet[k]));

                for (int i = 0; i < _iSubReelIDCountPerSet[k]; i++)
                {
                    _listRects_StackedSubReelsStartLocations[k].Add(GetSubReelRectFromSubReelID(k, i, true));
                }
            }

            for (int k = 0; k < 7; k++)
            {
                _listRects_StackedSubReelsEndLocations.Add(new List<PhantomRect>(_iSubReelIDCountPerSet[k]));

                for (int i = 0; i < _iSubReelIDCountPerSet[k]; i++)
                {
                    _listRects_StackedSubReelsEndLocations[k].Add(GetSubReelRectFromSubReelID(k, i, false));
                }
            }
        }

        /// <summary>
        /// Builds the id order row by row, five reels per row, so id n is reel n % 5 and row n / 5
        /// (counted from 0); in set 3, id 12 is reel 2, row 2. This order differs from the
        /// column-major GetSubReelIDFromPosition. The end rect comes from set iSetID + 1, except
        /// that set 6 uses itself.
        /// </summary>
        private PhantomRect GetSubReelRectFromSubReelID(int iSetID, int iSubReelID, bool bGettingStartLocations)
        {
            PhantomRect rect;
            List<SlotSymbolPosition> ids = new List<SlotSymbolPosition>();
            for (int j = 0; j < _iRowCountByReelSet[iSetID]; j++)
            {
                for (int i = 0; i < 5; i++)
                {
                    ids.Add(new SlotSymbolPosition(i, j));
                }
            }

            if (bGettingStartLocations)
            {
                rect = _rects_StackedSubReels[iSetID][ids[iSubReelID].reel][ids[iSubReelID].row];
            }
            else
            {
                if (iSetID != 6)
                {
                    rect = _rects_StackedSubReels[iSetID + 1][ids[iSubReelID].reel][ids[iSubReelID].row];
                }
                else
                {
                    rect = _rects_StackedSubReels[6][ids[iSubReelID].reel][ids[iSubReelID].row];
                }
            }

            return rect;
        }



        /// <summary>
        /// Init the paycharts and set the payglass draw rect.
        /// </summary>
        public override void InitPaycharts()
        {
            base.InitPaycharts();

            // The payglass is drawn inside coordinate rect 1.
            this.m_pPaychartObject.SetPayglassDrawRect(GetPaychartDrawRect());
        }

        public override PhantomRect GetPaychartDrawRect()
        {
            return _assetMap_KU.Coords.GetRect(1);
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
        }

        public override void HandleOpenPaycharts()
        {
            base.HandleOpenPaycharts();
        }


        public override void HandleClosePaycharts(SlotEvent e)
        {
            base.HandleClosePaycharts(e);
            // After the base handling, this and the next two handlers play element 1 of the
            // matching help sample array, for return, next and previous.
            assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
        }


        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);
            assetMap_HydraBase.pSample_helpNext[1].Play();
        }


        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);
            assetMap_HydraBase.pSample_helpPrevious[1].Play();
        }

        /// <summary>
        /// Returns only 0 or 1; unlike GetAppropriateReelSetID, it ignores the respin sets.
        /// </summary>
        private int GetCurrentReelsetID()
        {
            return (this.IsDoingFreeSpins ? 1 : 0);
        }

        /// <summary>
        /// Reset variables that deal with any/all board interactions.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            // Per-spin reset. Besides clearing counters and overlays, it re-creates the free-spins
            // cheat stops. On base-game spins it rotates the info text: every third spin the
            // current text fades out over 500 ms and the next one fades in, wrapping from 4 to 0.
            // The tall Kronos index table goes back to -1 for rows 1 to 12, and the queued-flags
            // list is emptied.
            base.ResetSpinBasedVariables();

            this._iBonusSymbolCount = 0;
            this._iBonusSoundTracker = 0;

            float iTime = PhantomUtil.PhantomGetTimeMS();
            float fFadeTime = 500f;

            this.GenerateFreeSpinsCheat();

            if (!this.IsDoingFreeSpins)
            {
                this.iInfoTextSpinCounter++;

                if (this.iInfoTextSpinCounter >= 3)
                {
                    _sprites_InfoTexts[this.iCurrentInfoText].QueueFade(iTime, 1f, 0f, fFadeTime);

                    this.iCurrentInfoText++;
                    if (this.iCurrentInfoText >= 5)
                    {
                        this.iCurrentInfoText = 0;
                    }

                    ((KronosUnleashedCelebrations)this.pSlotCelebrationManager).SetCurrentInfoText(this.iCurrentInfoText);

                    _sprites_InfoTexts[this.iCurrentInfoText].QueueFade(iTime, 0f, 1f, fFadeTime);
                    iInfoTextSpinCounter = 0;
                }
            }

            this.ClearOverlaysAndResetPayVariables();

            for (int i = 0; i < 5; i++)
            {
                _bonusBoxes[i].Reset();
            }

            for (int i = 0; i < 5; i++)
            {
                for (int j = 1; j <= 12; j++)
                {
                    _iIndexOfTallKronosForThisSymbol[i][j] = -1;
                }
            }

            _bIsTallKronosQueued.Clear();

            KillBonusLandAnimations();
        }

        /// <summary>
        /// Clears every payline overlay. It hides and drops the tall Kronos overlays, stops and
        /// hides the bonus pay and wild animations, and restores static symbols that were hidden
        /// under overlays. It also zeroes the bonus piece counts and the grouping flags for rows 1
        /// to 12, and kills the landing animations. It is called each spin, when reels are dragged,
        /// and when payouts or trans-outs end.
        /// </summary>
        private void ClearOverlaysAndResetPayVariables()
        {
            // for which it exists, fade the tallKronosSymbol down, reset the _tallKronosSymbols to an empty list
            foreach (KronosUnleashedTallKronosSymbol kronosSymbol in _tallKronosSymbols)
            {
                if (kronosSymbol != null)
                {
                    kronosSymbol.pSprite.SetFadeLevel(0f);
                }
            }
            _tallKronosSymbols.Clear();

            // fade the payline bonuses down
            foreach (PhantomSprite bonusSymPayAnimations in _sprites_BonusPayAnimations)
            {
                bonusSymPayAnimations.StopAnimation();
                bonusSymPayAnimations.SetFadeLevel(0f);

            }

            // fade wild syms down
            foreach (PhantomSprite[] wildSymAnimations in _sprites_WildSymAnimations)
            {
                for (int i = 1; i <= 8; i++)
                {
                    wildSymAnimations[i].StopAnimation();
                    wildSymAnimations[i].SetFadeLevel(0f);
                }
            }

            // reactivate visibility of static symbols that have been knocked off
            foreach (HydraSymbol symbol in _symbols_StaticSymsToFadeBackIn)
            {
                symbol.pSprite_Controller.SetFadeLevel(1f);
            }
            _symbols_StaticSymsToFadeBackIn.Clear();


            for (int i = 0; i < 5; i++)
            {
                _iNumBnsSymsLandedPerReel[i] = 0;
                for (int j = 1; j <= 12; j++)
                {
                    bIsSymbolInGroupPayline[i][j] = false;
                }
            }


            KillBonusLandAnimations();
        }

        public override bool OkayToDoSkillStop()
        {
            // Skill stop is refused whenever _bRespinFeatureWillOccur is set, on top of the base
            // conditions.
            return base.OkayToDoSkillStop() && !_bRespinFeatureWillOccur;
        }

        /// <summary>
        /// This is where we decide if the respin feature is going to occur this spin.
        /// </summary>
        public override void SetupPostSpinVariables()
        {
            // The decision is made once per spin and is read by the landing, payout, payline and
            // bonus-queue code.
            _bRespinFeatureWillOccur = RespinFeatureWillOccur();
        }

        /// <summary>
        /// Counts symbol 1 in rows 1 to 8 of reel 0 of the base or free-spins set; six or more
        /// means the respin feature will follow. With six Kronos and two other symbols it returns
        /// true, and with five Kronos it returns false.
        /// </summary>
        private bool RespinFeatureWillOccur()
        {
            int i;
            HydraReelSet baseSet = GetReelSet(GetCurrentReelsetID());
            int iNumKronosOnReelOne = 0;
            for (i = 1; i <= 8; i++)
            {
                if (baseSet.GetSymbolImageIndex(0, i) == 1)
                {
                    iNumKronosOnReelOne++;
                }
            }
            return iNumKronosOnReelOne >= 6;
        }

        protected override void PostSpinCleanup()
        {
            base.PostSpinCleanup();

            KillBonusLandAnimations();
        }

        /// <summary>
        /// clear actions queue; set fade level to 0; stop action
        /// </summary>
        private void KillBonusLandAnimations()
        {
            // The action queue is cleared first, so no pending fade or start brings a landing
            // animation back after it is hidden.
            for (int i = 0; i < 5; i++)
            {
                _sprites_BonusLandAnimation[i].ClearActionsQueue();
                _sprites_BonusLandAnimation[i].SetFadeLevel(0f);
                _sprites_BonusLandAnimation[i].StopAnimation();
            }
        }

        /// <summary>
        /// Handles all the stuff that happens when a reel lands
        /// </summary>
        public override void HandleReelLandedEvent(int iReelSetID, int iReelID)
        {
            // Each landed reel stops the next one, so this handler sequences the whole spin. It
            // plays the stop sound, starts a bonus landing effect and starts anticipation after
            // two bonus reels. On reel 0 it chooses between the Kronos nudge and stopping reel 1.
            base.HandleReelLandedEvent(iReelSetID, iReelID);

            HydraReelSet reelSet = GetReelSet(iReelSetID);
            bool bIsLastReel = iReelID == reelSet.GetNumberOfReels() - 1;
            int iKronosCount = 0;
            int iSoundTrackerMax = 2;
            int rowNumber;
            float iTime = PhantomUtil.PhantomGetTimeMS();

            // When the respin feature will occur, only reel 0 is handled, and its nudge path does
            // not stop reel 1 here.
            if (iReelID > 0 && this._bRespinFeatureWillOccur) // no need to keep going if we don't have to
            {
                return;
            }

            // play the reel stop sound if the respin feature isn't occurring
            if (!_respinFeature.IsFeatureOccuring()) _sprite_Sounds.QueuePlaySound(iTime, _assetMap_KU.sample_ReelStopBB3v2);

            // Bonus landing is checked only while three bonus reels can still be reached: always
            // on reels 0 to 2, and on later reels while the reel index minus the bonus count is at
            // most 2. Reel 3 after one bonus reel gives 3 - 1 = 2 and is checked; reel 4 after one
            // bonus reel gives 3 and is skipped.
            if (iReelID < 3 || iReelID - _iBonusSoundTracker <= iSoundTrackerMax)
            {
                for (rowNumber = 1; rowNumber <= 8; rowNumber++)
                {
                    // The first row holding a bonus piece (10 to 12) sets the position, and the
                    // break below limits this to one effect per reel.
                    if (reelSet.GetSymbolImageIndex(iReelID, rowNumber) >= 10 && reelSet.GetSymbolImageIndex(iReelID, rowNumber) <= 12)
                    {
                        PhantomPoint position;
                        // The effect is centred on the middle piece 11: piece 10 sits one row
                        // above it and piece 12 one row below.
                        if (reelSet.GetSymbolImageIndex(iReelID, rowNumber) == 10)
                        {
                            position = reelSet.GetSymbolMidPosition(iReelID, rowNumber + 1);
                        }
                        else if (reelSet.GetSymbolImageIndex(iReelID, rowNumber) == 11)
                        {
                            position = reelSet.GetSymbolMidPosition(iReelID, rowNumber);
                        }
                        else
                        {
                            position = reelSet.GetSymbolMidPosition(iReelID, rowNumber - 1);
                        }

                        _sprites_BonusLandAnimation[iReelID].SetMidPosition(position);
                        _sprites_BonusLandAnimation[iReelID].QueueFade(iTime + 350f, 0f, 1f, 0f);
                        _sprites_BonusLandAnimation[iReelID].QueueStartAnimation(iTime + 350f);
                        if (!bInstaSpinsEnabled) _sprite_Sounds.QueuePlaySound(iTime + 350f, _assetMap_KU.sample_liquidtriggers[_iBonusSoundTracker]);

                        // The end of the spin is held back until the landing composition has
                        // played, counted from the 350 ms delay.
                        DelayEndOfSpin = iTime + 350f + _assetMap_KU._aeComp_Sym_Bonus_Land_AECompData.GetAnimationDuration();
                        _sprites_BonusLandAnimation[iReelID].GetAEComp().GetLayer(6).GetReplacementSprite().QueueStopAnimation(DelayEndOfSpin);

                        // This count picks the next liquid-trigger sample, so that array is
                        // indexed up to the number of bonus reels minus one.
                        _iBonusSoundTracker++;
                        break;
                    }
                }
            }

            // After two bonus reels, the next reel gets anticipation, which also stops that reel
            // after a delay.
            if (_iBonusSoundTracker >= 2 && !bIsLastReel)
            {
                DoReelAnticipation(iReelSetID, iReelID + 1, iTime + 350f);
            }

            // Anticipation is torn down when the last reel lands.
            if (bIsLastReel || (_sprite_AnticipationBlackBox.GetFadeLevel() > 0 && iReelID == 4))
            {
                m_bDoingAnticipation = false;
                _sprite_Anticipation.StopAnimation();
                _sprite_AnticipationBlackBox.ClearActionsQueue();
                _sprite_AnticipationBlackBox.SetFadeLevel(0f);
                _sprite_Sounds.QueueStopSound(iTime, _assetMap_KU.sample_LiquidAnticipationWW2);
            }

            // Unless anticipation has already scheduled it, the next reel is stopped here. On reel
            // 0 the Kronos count decides whether the nudge runs instead; iKronosCount stays 0 on
            // later reels, so only reel 0 can trigger it.
            if (!bIsLastReel && !m_bDoingAnticipation)
            {
                if (iReelID == 0)
                {
                    iKronosCount = reelSet.GetNumberOfSymbolsOnReel(0, 1); // will always be the first reel
                }
                if (DidTriggerRespinFeature(reelSet, iReelID, iKronosCount))
                {
                    NudgeKronosSymbols(reelSet, iKronosCount, iTime);
                }
                else
                {
                    reelSet.StopReel(iReelID + 1);
                }
            }
        }
        private void HandleReelLandedEventForStackedReels(int iReelID, int iRowID)
        {
            _respinFeature.HandleReelLandedForStackedReels(iReelID, iRowID);
        }

        private void OnBounceFinishedForStackedReels(int iReelID, int iRowID)
        {
            _respinFeature.OnBounceFinishedForStackedReels(iReelID, iRowID);
        }

        /// <summary>
        /// determine if the user is qualified for respins
        /// </summary>
        private bool DidTriggerRespinFeature(HydraReelSet pSet, int iReelID, int iKronosCount)
        {
            // Only reel 0 with six or more Kronos triggers, matching RespinFeatureWillOccur.
            return (iReelID == 0 && iKronosCount >= 6);
        }

        /// <summary>
        /// Builds the lead-in to the respin feature on a timeline that starts 350 ms after landing.
        /// With six or seven Kronos the nudge plays first: the arrows and box fade in at +250, the
        /// arrow animation plays twice and fades, and 250 ms later the nudge timer fires and the
        /// shift is queued. The expand animation then also waits for the shift duration. With eight
        /// Kronos the expand starts at +350 directly. The pre-respin timer fires 1000 ms after the
        /// expand starts.
        /// </summary>
        private void NudgeKronosSymbols(HydraReelSet pSet, int iKronosCount, float fTime)
        {
            fTime += 350f;

            // Make animations and such
            if (iKronosCount == 6 || iKronosCount == 7)
            {
                _iNonKronosCount = 8 - iKronosCount;

                bool bFlipArrow = false;
                int iBlackBoxSymbolRowStart = 1; // default to down
                PhantomPoint newArrowsPosition = pSet.GetSymbolMidPosition(0, GetArrowSymbolRow(iKronosCount, bFlipArrow));

                _spinDir_KronosNudge = ReelSpinDirections.BACKWARDS;

                // If row 1 holds Kronos, the gaps are at the bottom: the arrow is flipped, the box
                // starts at the arrow row, and the reel moves FORWARDS. Otherwise the box starts
                // at row 1 and the reel moves BACKWARDS.
                if (GetSymbolImageIndex(GetCurrentReelsetID(), 0, 1) == 1) // if the first symbol on the first reel is a kronos
                {
                    bFlipArrow = true; // DIRECTIONAL
                    iBlackBoxSymbolRowStart = GetArrowSymbolRow(iKronosCount, bFlipArrow);
                    newArrowsPosition = pSet.GetSymbolMidPosition(0, iBlackBoxSymbolRowStart);

                    _spinDir_KronosNudge = ReelSpinDirections.FORWARDS;
                }

                PhantomRect rectForBlackBox = GetBlackBoxRect(pSet, iKronosCount, iBlackBoxSymbolRowStart, _iNonKronosCount);

                fTime += 250f;
                _sprite_KronosNudge_ReelsArrows.SetVerticalFlip(bFlipArrow);
                _sprite_KronosNudge_ReelsArrows.SetMidPosition(newArrowsPosition);
                _sprite_KronosNudge_ReelsArrows.QueueFade(fTime, 0f, 1f, 100f);
                _sprite_KronosNudge_ReelsArrows.QueueStartAnimation(fTime);

                _sprite_KronosNudge_BlackBox.SetDesiredDimensions(rectForBlackBox.w, rectForBlackBox.h);
                _sprite_KronosNudge_BlackBox.SetMidPositionXY(rectForBlackBox.x, rectForBlackBox.y);
                _sprite_KronosNudge_BlackBox.QueueFade(fTime, 0f, 0.75f, 100f);

                // SFX
                _sprite_Sounds.QueuePlaySound(fTime, _assetMap_KU.sample_NUDGE_ARROW_APPEAR);

                fTime += _sprite_KronosNudge_ReelsArrows.GetAEComp().GetAnimationDuration();
                _sprite_KronosNudge_ReelsArrows.QueueStartAnimation(fTime);
                fTime += _sprite_KronosNudge_ReelsArrows.GetAEComp().GetAnimationDuration();
                _sprite_KronosNudge_ReelsArrows.QueueStopAnimation(fTime);
                _sprite_KronosNudge_ReelsArrows.QueueFade(fTime, 1f, 0f, 100f);
                _sprite_KronosNudge_BlackBox.QueueFade(fTime, 0.75f, 0f, 100f);

                fTime += 250f; // final extra animation time
                // The nudge timer completes at this time, and UpdateKronosNudgeAndPreRespinFeature
                // then queues the shift.
                _sprite_KronosNudgeTimer.QueueDummyAction(fTime, 0f);
                _bCanNudgeKronosSymbols = true;

                fTime += pSet.GetReel(0).GetShiftDuration();
            }
            _sprites_KronosExpand[0].QueueFade(fTime, 0f, 1f, 0f);
            _sprites_KronosExpand[0].QueueStartAnimation(fTime);

            // SFX
            _sprite_Sounds.QueuePlaySound(fTime, _assetMap_KU.sample_RESPIN_ZEUS_HIT_1);

            _sprite_Sounds.QueuePlaySound(fTime, _assetMap_KU.sample_RESPIN_AWARDED_ZEUS_GROW);

            fTime += 1000f;
            _sprite_PreRespinFeatureTimer.QueueDummyAction(fTime, 0f);
            _bCanTriggerRespinFeature = true;
        }

        /// <summary>
        /// Returns the row that the kronos transform indicator arrow's "tip" should point to
        /// </summary>        
        private int GetArrowSymbolRow(int iKronosCount, bool bFlipArrow)
        {
            // Row table: unflipped, six Kronos give row 2 and seven give row 1; flipped, six give
            // row 7 and seven give row 8.
            int iBlackBoxSymbolRowStart;
            if (!bFlipArrow)
            {
                iBlackBoxSymbolRowStart = iKronosCount == 6 ? 2 : 1;
            }
            else
            {
                iBlackBoxSymbolRowStart = iKronosCount == 6 ? 7 : 8;
            }
            return iBlackBoxSymbolRowStart;
        }

        /// <summary>
        /// The black box should be placed behind the nudging Kronos symbols, and it should be sized and 
        /// positioned to consume the symbols that don't have Kronos in them (or will not have Kronos in them)
        /// </summary>        
        private PhantomRect GetBlackBoxRect(HydraReelSet pSet, int iKronosCount, int iBlackBoxSymbolRowStart, int iNonKronosCount)
        {
            // The rect's x and y hold its centre, which NudgeKronosSymbols passes to
            // SetMidPositionXY. For six Kronos the centre lies halfway between the start row and
            // the next one, and the box is two symbols tall. For seven, the centre sits on the
            // start row and the box is one symbol tall. Unflipped with six Kronos, the box covers
            // rows 1 and 2.
            float newMidPointXCoord = pSet.GetSymbolMidPosition(0, iBlackBoxSymbolRowStart).x;
            float newMidPointYCoord = iKronosCount == 6 ? (pSet.GetSymbolMidPosition(0, iBlackBoxSymbolRowStart).y + pSet.GetSymbolMidPosition(0, iBlackBoxSymbolRowStart + 1).y) / 2f :
                pSet.GetSymbolMidPosition(0, iBlackBoxSymbolRowStart).y;
            float newWidth = _assetMap_KU.Coords.GetRect(11).w;
            float newHeight = _assetMap_KU.Coords.GetRect(11).h * iNonKronosCount;

            return new PhantomRect(newMidPointXCoord, newMidPointYCoord, newWidth, newHeight);
        }

        /// <summary>
        /// Start the anticipation on the given reel and delay its stop.
        /// </summary>
        /// <param name="iReelSetID"></param>
        /// <param name="iReelID"></param>
        /// <param name="fTime"></param>
        private void DoReelAnticipation(int iReelSetID, int iReelID, float fTime)
        {
            // Does nothing during a skill stop. Otherwise the particle jumps to the centre of the
            // reel in 0 ms, old particles are cleared, the box fades from its current level to 0.7
            // over 150 ms, and the reel is stopped 1500 ms later. The anticipation sound is
            // stopped when the last reel lands.
            if (this.m_bDoingSkillStop)
            {
                return;
            }
            m_bDoingAnticipation = true;
            _sprite_Anticipation.QueueMove(fTime, _sprite_Anticipation.GetMidPosition(), GetRectForReel(iReelID).Center(), 0f);
            _sprite_Anticipation.QueueKillParticles(fTime);
            _sprite_Anticipation.QueueStartAnimation(fTime);
            _sprite_AnticipationBlackBox.QueueFade(fTime, _sprite_AnticipationBlackBox.GetFadeLevel(), 0.7f, 150f);
            GetReelSet(iReelSetID).StopReel(iReelID, 1500f);
            _sprite_Sounds.QueuePlaySound(fTime, _assetMap_KU.sample_LiquidAnticipationWW2);
        }

        /// <summary>
        /// Return multiplier for payout
        /// </summary>
        /// <returns></returns>
        public override int GetMultiplierForPayout()
        {
            return base.GetMultiplierForPayout();
        }

        public PhantomPoint CreateMinScaleForPaylineRenderer(bool bIsBaseSet, float iNumberOfReels)
        {
            // Builds a rect at half the x of coordinate rect 5 and half the y of rect 9, as wide
            // as rect 9 times the reel count, and returns its centre. With rect 9 at 0.1 wide,
            // five reels give a width of 0.5.
            PhantomRect paylineDrawRect = _assetMap_KU.Coords.GetRect(5);
            PhantomRect pc_DrawRect = _assetMap_KU.Coords.GetRect(9);

            PhantomRect newPaylineRenderedRect = new PhantomRect(paylineDrawRect.x * 0.5f, pc_DrawRect.y * 0.5f, pc_DrawRect.w * iNumberOfReels, pc_DrawRect.h);

            return newPaylineRenderedRect.Center();
        }

        private float GetGlobalScale()
        {
            // Returns the scale a newly made sprite starts with.
            PhantomSprite dummySprite = new PhantomSprite();
            return dummySprite.GetScale();
        }

        private HydraPaylineRenderer GetPaylineRenderer()
        {
            // Each reel set gets its own renderer.
            HydraPaylineRendererHD renderer = new HydraPaylineRendererHD(null, null);
            return renderer;
        }

        /// <summary>
        /// This is the part where we copy over Kronos Symbols onto a payline to cover requiring different animations when the symbols are all stacked for said animations
        /// </summary>
        public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
        {
            // Before the base payout, and unless the respin feature will occur, turns each
            // vertical run of the Kronos id on the active set into one tall overlay. The id
            // searched for, held in iKronosSymbolCount, is 1 on sets 0 and 1 and the respin
            // feature's current Kronos id otherwise. For a run of id 1 on reel 0, rows 3 to 5,
            // sprite [0][2] is cloned and centred halfway between rows 3 and 5, and rows 3, 4 and
            // 5 map to its index.
            int iSymbolCounter = 0;
            int iKronosSymbolCount = this.GetAppropriateReelSetID() < 2 ? 1 : this._respinFeature.iCurrentKronosSymbol;

            if (!_bRespinFeatureWillOccur)
            {
                HydraReelSet pSlotSet = this.pListReelSets[GetAppropriateReelSetID()];

                // Turn into Kronos Symbols
                for (int symReel = 0; symReel < 5; symReel++)
                {
                    for (int symRow = 1; symRow <= pSlotSet.GetNumberOfVisibleRowsForReel(symReel); symRow++)
                    {
                        if (pSlotSet.GetSymbolImageIndex(symReel, symRow) == iKronosSymbolCount)
                        {
                            int iKronosStartRow = symRow;
                            int iNumConsecutiveKronosSymbols = GetNumberOfConsecutiveKronosSymbols(this.GetAppropriateReelSetID(), symReel, iKronosStartRow, iKronosSymbolCount);
                            PhantomPoint topKronosSymbolCenter = pSlotSet.GetSymbolMidPosition(symReel, iKronosStartRow);
                            PhantomPoint bottomKronosSymbolCenter = pSlotSet.GetSymbolMidPosition(symReel, iKronosStartRow + (iNumConsecutiveKronosSymbols - 1));
                            float symbolBufferHeight = (bottomKronosSymbolCenter.y + topKronosSymbolCenter.y) / 2;
                            PhantomPoint payBufferCenter = new PhantomPoint(topKronosSymbolCenter.x, symbolBufferHeight);

                            // get sprite to use
                            PhantomSprite spriteToUse = _sprites_TallKronos[iKronosSymbolCount - 1][iNumConsecutiveKronosSymbols - 1].Clone();
                            // fScaleValues is indexed by visible rows minus 8, so 8 rows use entry
                            // 0 and 12 rows use entry 4.
                            spriteToUse.SetScale(_assetMap_KU.fScaleValues[pSlotSet.GetNumberOfVisibleRowsForReel(symReel) - 8]);
                            spriteToUse.SetMidPosition(payBufferCenter);
                            spriteToUse.SetFadeLevel(1f);

                            // add to list
                            this._tallKronosSymbols.Add(new KronosUnleashedTallKronosSymbol(iKronosStartRow, iNumConsecutiveKronosSymbols, spriteToUse, payBufferCenter, this._assetMap_KU));
                            this._bIsTallKronosQueued.Add(false);

                            for (int i = iKronosStartRow; i <= iKronosStartRow + iNumConsecutiveKronosSymbols - 1; i++)
                            {
                                _iIndexOfTallKronosForThisSymbol[symReel][i] = iSymbolCounter;
                            }
                            // Skips the rest of the run, and the loop increment then moves past
                            // it.
                            symRow += (iNumConsecutiveKronosSymbols - 1);

                            iSymbolCounter++;
                        }
                    }
                }

                // reset the fades to 0
                _sprites_KronosExpand[iKronosSymbolCount - 1].SetFadeLevel(0f);
                _sprites_KronosExpand[iKronosSymbolCount - 1].StopAnimation();
            }

            // Respin overlays are cleaned up before the base payout runs.
            if (this._respinFeature.IsFeatureOccuring())
            {
                this._respinFeature.CleanupOverlays(false);
            }

            base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);
        }

        /// <summary>
        /// Counts the run that starts at iFirstRow, which is expected to hold iSymbolID, down to
        /// the first different symbol or the last visible row. Rows 3, 4 and 5 of id 1 with id 7 at
        /// row 6 give 3. The result is at least 1.
        /// </summary>
        private int GetNumberOfConsecutiveKronosSymbols(int iReelSetID, int iReel, int iFirstRow, int iSymbolID)
        {
            HydraReelSet pSet = GetReelSet(iReelSetID);
            int iCount = 1;

            for (int i = iFirstRow + 1; i <= pSet.GetNumberOfVisibleRowsForReel(iReel); i++)
            {
                if (pSet.GetSymbolImageIndex(iReel, i) == iSymbolID)
                {
                    iCount++;
                }
                else
                {
                    break;
                }
            }

            return iCount;
        }

        /// <summary>
        /// Skips the payout submission while free spins have been triggered.
        /// </summary>
        protected override void SubmitPayout(long lWinAmount, InterpreterSpinData spinData = null, bool bForceSubmit = false)
        {
            // Payouts are held back while free spins have just triggered; the base-game win goes
            // through the fake payout celebration instead.
            if (!_bHasFreeSpinsTriggered)
            {
                base.SubmitPayout(lWinAmount, spinData, bForceSubmit);
            }
        }

        /// <summary>
        /// Skips advancing to the payouts while free spins have been triggered.
        /// </summary>
        public override void AdvanceGameToShowingPayouts()
        {
            if (!_bHasFreeSpinsTriggered)
            {
                base.AdvanceGameToShowingPayouts();
            }
        }


        /// <summary>
        /// Handles the animations of the symbols on the winning line being shown
        /// </summary>        
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            // don't show the paylines when the respin feature is about to occur
            if (_bRespinFeatureWillOccur) return;

            // After the base call, every cell of an AGGREGATION or SPECIFIC_SYMBOLS line is routed
            // to an overlay. Kronos (id 1, or 2 and 3 in respin sets) goes to its tall overlay
            // once per run, and id 4 in respin sets to the jackpot overlay. Bonus pieces go to the
            // reel's pay animation once per reel, wilds to the wild animation, and anything else
            // to a per-cell animation. Other line types only affect the winstack.
            base.HandleShowWinningLine(e);
            SlotEventShowWinningLine eWinningLine = (SlotEventShowWinningLine)e;

            SlotSymbolPosition symbolPosition;

            HydraReelSet baseReelSet = GetReelSet(GetAppropriateReelSetID());
            WinningLineInfo currentWinningLine = eWinningLine.winningLines.At(eWinningLine.currentShowingIndex);
            // Queued flags are cleared for each line shown, so every line queues its overlays
            // again.
            ResetPaylineFlags();

            // With insta spins, a line from another reel set is not animated.
            if (bInstaSpinsEnabled && baseReelSet.GetReelSetID() != currentWinningLine.iReelSet)
            {
                return;
            }

            float iTime = PhantomUtil.PhantomGetTimeMS();

            for (int j = 0; j < currentWinningLine.winningSymbolCount; j++)
            {
                if (currentWinningLine.winningLineType == WinningLineTypes.AGGREGATION || currentWinningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
                {
                    symbolPosition = currentWinningLine.GetSymbolsInPayline()[j].SymbolPosition;
                }
                else if (currentWinningLine.winningLineType == WinningLineTypes.BONUS)
                {
                    symbolPosition = currentWinningLine.symbolsOfInterest[j];
                }
                else
                {
                    symbolPosition = new SlotSymbolPosition(j, baseReelSet.GetPaylineShape(currentWinningLine.paylineIndex)[j]);
                }
                int symReel = symbolPosition.reel;
                int symRow = symbolPosition.row;

                if (currentWinningLine.winningLineType == WinningLineTypes.AGGREGATION || currentWinningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
                {
                    // Cells marked -1 are skipped.
                    if (symReel != -1 && symRow != -1)
                    {
                        if (baseReelSet.GetSymbolImageIndex(symReel, symRow) == 1 || (baseReelSet.GetReelSetID() > 1 && baseReelSet.GetSymbolImageIndex(symReel, symRow) == 2) ||
                            (baseReelSet.GetReelSetID() > 1 && baseReelSet.GetSymbolImageIndex(symReel, symRow) == 3))
                        {
                            // Relies on SetSlotToPayout having mapped this cell to a run index.
                            if (!this._bIsTallKronosQueued[this._iIndexOfTallKronosForThisSymbol[symReel][symRow]])
                            {
                                // fade the respin feature tall kronos down on the first
                                if (this._respinFeature.GetTallKronosSpriteOnReelOne().GetFadeLevel() > 0f)
                                {
                                    // The respin feature's reel-one tall Kronos fades out over 10
                                    // ms before the payline overlay plays.
                                    this._respinFeature.GetTallKronosSpriteOnReelOne().QueueFadeFromCurrent(iTime, 0f, 10f);
                                }
                                SetupAndQueueTallKronosForPayline(baseReelSet, iTime, this._iIndexOfTallKronosForThisSymbol[symReel][symRow], symReel);
                            }
                        }
                        else if (baseReelSet.GetReelSetID() > 1 && baseReelSet.GetSymbolImageIndex(symReel, symRow) == 4)
                        {
                            // queue jackpot symbol stuff
                            SetupAndQueueJackpotSymbolForPayline(baseReelSet, iTime, symReel, symRow);
                        }
                        else if (baseReelSet.IsSymbolBonus(symReel, symRow))
                        {
                            if (!this._bIsBonusSymbolQueued[symReel])
                            {
                                SetupAndQueueBonusSymbolForPayline(baseReelSet, iTime, symReel, symRow);
                            }
                        }
                        else if (baseReelSet.IsSymbolWild(symReel, symRow))
                        {
                            SetupAndQueueWildSymbolForPayline(baseReelSet, iTime, symReel, symRow);
                        }
                        else
                        {
                            // Generic symbols take their cell from the symbol object rather than
                            // from the computed position.
                            HydraSymbol symbol_Winner = currentWinningLine.GetSymbolsInPayline()[j];

                            symReel = symbol_Winner.SymbolPosition.reel;
                            symRow = symbol_Winner.SymbolPosition.row;

                            DoPayAnimationActions(iTime, symbol_Winner, _sprites_SymbolAnimations[symReel][symRow], symReel, symRow, baseReelSet.GetReelSetID());
                        }
                    }
                }
            }

            // Now do the winstack stuff
            if (currentWinningLine.winningLineType == WinningLineTypes.ANTICIPATION)
            {
                // ANTICIPATION lines show the winstack dots, and every other type hides them.
                ShowWinstackForWinningLine(currentWinningLine);
            }
            else
            {
                this.ResetWinstackSprites();
            }
        }

        private void ShowWinstackForWinningLine(WinningLineInfo line)
        {
            // Places one dot per reel on the payline's row. Configuration 1 to 4 is chosen for
            // reel sets 3 to 6 and configuration 0 otherwise, matching the grid height. The shape
            // is counted from 1, hence the -1: a shape value of 10 on reel 2 in reel set 4 puts
            // that dot at _points_WinStackDots[2][2][9].
            int[] iWhatTheShitLineIndex = new int[5];
            {
                HydraReelSet reelSet = GetReelSet(GetAppropriateReelSetID());
                int[] aShape = reelSet.GetPaylineShape(line.paylineIndex);
                for (int i = 0; i < aShape.Length; i++)
                {
                    int shapeValue = aShape[i];
                    iWhatTheShitLineIndex[i] = shapeValue;
                }
            }

            int iBGIndex;
            if (GetReelSet(GetAppropriateReelSetID()).GetReelSetID() == 3)
            {
                iBGIndex = 1;
            }
            else if (GetReelSet(GetAppropriateReelSetID()).GetReelSetID() == 4)
            {
                iBGIndex = 2;
            }
            else if (GetReelSet(GetAppropriateReelSetID()).GetReelSetID() == 5)
            {
                iBGIndex = 3;
            }
            else if (GetReelSet(GetAppropriateReelSetID()).GetReelSetID() == 6)
            {
                iBGIndex = 4;
            }
            else
            {
                iBGIndex = 0;
            }

            // loop through reel dots
            for (int i = 0; i < _points_WinStackDots[iBGIndex].Length; i++)
            {
                _sprites_WinStackDots[iBGIndex][i].SetMidPosition(_points_WinStackDots[iBGIndex][i][iWhatTheShitLineIndex[i] - 1]);
            }

            // enable visibility
            _sprites_WinStackBG[iBGIndex].SetFadeLevel(1f);
            for (int i = 0; i < 5; i++)
            {
                _sprites_WinStackDots[iBGIndex][i].SetFadeLevel(1f);
            }
        }

        private void ResetPaylineFlags()
        {
            for (int i = 0; i < 5; i++)
            {
                _bIsBonusSymbolQueued[i] = false; // resetting this boolean because we're moving into all the paylines
            }
            for (int i = 0; i < this._bIsTallKronosQueued.Count; i++)
            {
                _bIsTallKronosQueued[i] = false; // resetting this boolean because we're moving into all the paylines
            }
        }

        /// <summary>
        /// Pulses a wild overlay 700 ms out and 700 ms back, moving it by the reel and row factors
        /// and scaling it to 1.09. The first time, while the overlay is not yet animating, it also
        /// shows the overlay, hides the static symbol and records it for restoring. Later lines
        /// only add another pulse. Rows must be 1 to 8 to fit the eight Y factors.
        /// </summary>
        private void SetupAndQueueWildSymbolForPayline(HydraReelSet reelSet_Set, float fTime, int iSymReel, int iSymRow)
        {
            PhantomSprite spriteToAnimate = _sprites_WildSymAnimations[iSymReel][iSymRow];
            PhantomPoint startPoint = spriteToAnimate.GetMidPosition();
            PhantomPoint endPoint = spriteToAnimate.GetMidPosition();
            endPoint.x += _fSymbolXScaleFactors[iSymReel] * 0.01f;
            endPoint.y += _fSymbolYScaleFactors[iSymRow - 1] * 0.004f;

            if (!spriteToAnimate.GetAEComp().IsAnimating())
            {
                // set some stuff to fade in
                spriteToAnimate.SetFadeLevel(1f);
                reelSet_Set.GetHydraSymbolImage(iSymReel, iSymRow).pSprite_Controller.SetFadeLevel(0f);
                _symbols_StaticSymsToFadeBackIn.Add(reelSet_Set.GetHydraSymbolImage(iSymReel, iSymRow));

                spriteToAnimate.QueueStartAnimation(fTime);
            }

            spriteToAnimate.QueueMove(fTime, startPoint, endPoint, 700f);
            spriteToAnimate.QueueMove(fTime + 700, endPoint, startPoint, 700f);
            spriteToAnimate.QueueScale(fTime, 1, 1.09f, 700f);
            spriteToAnimate.QueueScale(fTime + 700f, 1.09f, 1, 700f);
        }

        /// <summary>
        /// Places the reel's pay animation on the middle bonus piece, as on landing. On the first
        /// start it counts every bonus piece in rows 1 to 8, hides their static images and records
        /// them. The pulse moves the sprite 9% further from the centre of reel set 0's clip rect,
        /// so a sprite 0.2 right of centre moves 0.018 right. The reel is then marked so that later
        /// cells of the same line skip it.
        /// </summary>
        private void SetupAndQueueBonusSymbolForPayline(HydraReelSet reelSet_Set, float fTime, int iSymReel, int iSymRow)
        {
            PhantomSprite spriteToAnimate = _sprites_BonusPayAnimations[iSymReel];
            if (!spriteToAnimate.GetAEComp().IsAnimating())
            {
                if (reelSet_Set.GetSymbolImageIndex(iSymReel, iSymRow) == 10)
                {
                    spriteToAnimate.SetMidPosition(reelSet_Set.GetSymbolMidPosition(iSymReel, iSymRow + 1));
                }
                else if (reelSet_Set.GetSymbolImageIndex(iSymReel, iSymRow) == 11)
                {
                    spriteToAnimate.SetMidPosition(reelSet_Set.GetSymbolMidPosition(iSymReel, iSymRow));
                }
                else
                {
                    spriteToAnimate.SetMidPosition(reelSet_Set.GetSymbolMidPosition(iSymReel, iSymRow - 1));
                }

                spriteToAnimate.SetFadeLevel(1f);
                for (int j = 1; j <= 8; j++)
                {
                    if (reelSet_Set.IsSymbolBonus(iSymReel, j))
                    {
                        // Counts pieces, not symbols: a full bonus symbol adds 3, and one lying
                        // partly outside rows 1 to 8 adds fewer.
                        _iNumBnsSymsLandedPerReel[iSymReel]++;
                        reelSet_Set.GetHydraSymbolImage(iSymReel, j).pSprite_Controller.SetFadeLevel(0f);
                        _symbols_StaticSymsToFadeBackIn.Add(reelSet_Set.GetHydraSymbolImage(iSymReel, j));
                    }
                }

                spriteToAnimate.QueueStartAnimation(fTime);
            }

            PhantomPoint startPoint = spriteToAnimate.GetMidPosition();
            PhantomPoint endPoint = spriteToAnimate.GetMidPosition();
            PhantomPoint offsetFromCenterScreenToCurrentSymbol = endPoint.Difference(pListReelSets[0].GetClipRect().Center());
            PhantomPoint offsetForEndpoint = new PhantomPoint(offsetFromCenterScreenToCurrentSymbol.x * 1.09f, offsetFromCenterScreenToCurrentSymbol.y * 1.09f);

            PhantomPoint differenceBetweenOldAndNewOffset = offsetForEndpoint.Difference(offsetFromCenterScreenToCurrentSymbol);
            endPoint = endPoint.Add(differenceBetweenOldAndNewOffset);

            spriteToAnimate.QueueMove(fTime, startPoint, endPoint, 700f);
            spriteToAnimate.QueueMove(fTime + 700, endPoint, startPoint, 700f);
            spriteToAnimate.QueueScale(fTime, 1, 1.09f, 700f);
            spriteToAnimate.QueueScale(fTime + 700f, 1.09f, 1, 700f);

            _bIsBonusSymbolQueued[iSymReel] = true;
        }

        /// <summary>
        /// Pulses a tall Kronos overlay around its run. The base scale comes from fScaleValues for
        /// the reel's row count and grows by 9%, and the end position comes from
        /// GetEndPositionForRespinSymbols using the run's middle row. On the first start, the
        /// static images of the run are hidden and recorded and the overlay is allowed to render.
        /// </summary>
        private void SetupAndQueueTallKronosForPayline(HydraReelSet reelSet_Set, float fTime, int iIndexOfTallKronos, int iSymReel)
        {
            KronosUnleashedTallKronosSymbol kTKS = _tallKronosSymbols[iIndexOfTallKronos];
            float fEquivalentMidRowID = (kTKS.iFirstRow + kTKS.iLastRow) / 2f;
            float iScaleValue = _assetMap_KU.fScaleValues[reelSet_Set.GetNumberOfVisibleRowsForReel(iSymReel) - 8];
            float fTallKronosScale = iScaleValue * 1.09f;
            float iScaleDifference = fTallKronosScale - iScaleValue;

            // move the tall Kronos symbol while animating it
            PhantomPoint pos_Start = kTKS.pSprite.GetMidPosition();
            PhantomPoint pos_End = GetEndPositionForRespinSymbols(reelSet_Set.GetReelSetID(), iSymReel, fEquivalentMidRowID, pos_Start, iScaleDifference);
            // only start the animation when it isn't already animating
            if (!kTKS.pSprite.GetAEComp().IsAnimating())
            {
                for (int iTKSsymbol = kTKS.iFirstRow; iTKSsymbol < (kTKS.iFirstRow + kTKS.iNumSymbols); iTKSsymbol++)
                {
                    // set the base game symbol images to have a fade level = 0
                    reelSet_Set.GetHydraSymbolImage(iSymReel, iTKSsymbol).pSprite_Controller.SetFadeLevel(0f);
                    _symbols_StaticSymsToFadeBackIn.Add(reelSet_Set.GetHydraSymbolImage(iSymReel, iTKSsymbol));
                }
                kTKS.CanRender = true;
                kTKS.pSprite.QueueStartAnimation(fTime);
            }

            kTKS.pSprite.QueueMove(fTime, pos_Start, pos_End, 700f);
            kTKS.pSprite.QueueMove(fTime + 700, pos_End, pos_Start, 700f);
            kTKS.pSprite.QueueScale(fTime, iScaleValue, fTallKronosScale, 700f);
            kTKS.pSprite.QueueScale(fTime + 700f, fTallKronosScale, iScaleValue, 700f);

            _bIsTallKronosQueued[iIndexOfTallKronos] = true;
        }

        /// <summary>
        /// Moves a point away from the grid centre by the extra size gained in scaling. The x
        /// offset is (reel - 2) symbol widths and the y offset is (middle row - centre row) symbol
        /// heights, each times fScaleDiff. In an 8-row grid the centre row is 4.5, so a run over
        /// rows 1 to 3 (middle row 2) moves by -2.5 heights times fScaleDiff.
        /// </summary>
        private PhantomPoint GetEndPositionForRespinSymbols(int iReelSetID, int iReelID, float fEquivalentMidRowID, PhantomPoint point_Start, float fScaleDiff)
        {
            float newXPoint, newYPoint;

            // rows are 1 indexed, so the middle row is (rows + 1) / 2
            float iTotalSymbolRows = (GetReelSet(iReelSetID).GetNumberOfVisibleRowsForReel(iReelID) + 1) / 2f;
            float iSymbolWidth, iSymbolHeight;
            iSymbolWidth = _assetMap_KU.Coords.GetRect(_iSymbolSizeCoordForReelsets[iReelSetID]).w;
            iSymbolHeight = _assetMap_KU.Coords.GetRect(_iSymbolSizeCoordForReelsets[iReelSetID]).h;

            newXPoint = ((iReelID - 2) * (iSymbolWidth * fScaleDiff)) + (point_Start.x);
            newYPoint = ((fEquivalentMidRowID - iTotalSymbolRows) * (iSymbolHeight * fScaleDiff)) + (point_Start.y);

            PhantomPoint pos_End = new PhantomPoint(newXPoint, newYPoint);
            return pos_End;
        }

        /// <summary>
        /// Move and scale the jackpot symbol overlays for the payline
        /// </summary>
        private void SetupAndQueueJackpotSymbolForPayline(HydraReelSet reelSet_Set, float fTime, int iSymReel, int iSymRow)
        {
            // get the original symbol image:
            HydraSymbol symbol = reelSet_Set.GetHydraSymbolImage(iSymReel, iSymRow);

            // get our scales
            float iScaleValue = _assetMap_KU.fScaleValues[reelSet_Set.GetNumberOfVisibleRowsForReel(iSymReel) - 8];
            // The jackpot overlay uses the same 9% pulse as the tall Kronos, moving the respin
            // feature's blank and gold-font sprites for this cell together; the font runs at half
            // scale. There is no animating check here, so each shown line queues another pulse.
            float fTallKronosScale = iScaleValue * 1.09f;
            float iScaleDifference = fTallKronosScale - iScaleValue;

            // get our points
            PhantomPoint startPoint = symbol.GetMidPosition();
            PhantomPoint endPoint = GetEndPositionForRespinSymbols(reelSet_Set.GetReelSetID(), iSymReel, iSymRow, startPoint, iScaleDifference);

            // fade the set image down
            symbol.pSprite_Controller.SetFadeLevel(0f);
            _symbols_StaticSymsToFadeBackIn.Add(reelSet_Set.GetHydraSymbolImage(iSymReel, iSymRow));

            // move back and forth
            this._respinFeature.sprites_JackpotBlank[iSymReel][iSymRow - 1].QueueMove(fTime, startPoint, endPoint, 700f);
            this._respinFeature.sprites_JackpotBlank[iSymReel][iSymRow - 1].QueueMove(fTime + 700, endPoint, startPoint, 700f);
            this._respinFeature.sprites_JackpotGoldFont[iSymReel][iSymRow - 1].QueueMove(fTime, startPoint, endPoint, 700f);
            this._respinFeature.sprites_JackpotGoldFont[iSymReel][iSymRow - 1].QueueMove(fTime + 700, endPoint, startPoint, 700f);

            // scale up and down
            this._respinFeature.sprites_JackpotBlank[iSymReel][iSymRow - 1].QueueScale(fTime, iScaleValue, fTallKronosScale, 700f);
            this._respinFeature.sprites_JackpotBlank[iSymReel][iSymRow - 1].QueueScale(fTime + 700f, fTallKronosScale, iScaleValue, 700f);
            this._respinFeature.sprites_JackpotGoldFont[iSymReel][iSymRow - 1].QueueScale(fTime, iScaleValue * 0.5f, fTallKronosScale * 0.5f, 700f);
            this._respinFeature.sprites_JackpotGoldFont[iSymReel][iSymRow - 1].QueueScale(fTime + 700f, fTallKronosScale * 0.5f, iScaleValue * 0.5f, 700f);
        }

        protected override void EndPaylineCycling()
        {
            // When payline cycling ends, the per-cell animations and the winstack are put away.
            base.EndPaylineCycling();

            ResetPayAnimations();

            // hide the winstack sprites
            ResetWinstackSprites();
        }

        /// <summary>
        /// Kronos and bonus symbols return early because their overlays handle them. Other symbols
        /// copy their tile map into the per-cell sprite and hide the symbol, while symbol 0 instead
        /// pulses its own first composition animation. The pulse uses the same 700 ms out and back
        /// with the reel and row factors, so the row must be 1 to 8.
        /// </summary>
        private void DoPayAnimationActions(float fTime, HydraSymbol symbol_Winning, PhantomSprite sprite, int iReelID, int iRowID, int iReelSetID)
        {
            PhantomPoint startPoint = symbol_Winning.GetMidPosition();
            PhantomPoint endPoint = symbol_Winning.GetMidPosition();
            endPoint.x += _fSymbolXScaleFactors[iReelID] * 0.01f;
            endPoint.y += _fSymbolYScaleFactors[iRowID - 1] * 0.004f;

            // leave the kronos and bonus symbols where they are; they are handled by their overlays
            if (symbol_Winning.GetIndex() == 1 || (iReelSetID > 1 && symbol_Winning.GetIndex() == 2) || (iReelSetID > 1 && symbol_Winning.GetIndex() == 3) || symbol_Winning.IsBonusSymbol())
            {
                return; // no more needed
            }

            if (symbol_Winning.GetIndex() != 0)
            {
                sprite.SetAnimatingTileMap(symbol_Winning.GetAnimatingComposition() as AnimatingTileMap);
                symbol_Winning.SetVisibility(false);
            }
            else
            {
                // there are animations attached to the symbols that need to be able to move with the symbol on a payline
                sprite = symbol_Winning.GetAECompSymbolAnimations()[0];
            }
            sprite.SetVisible(true);

            sprite.SetMidPosition(startPoint);

            sprite.QueueStartAnimation(fTime);
            sprite.QueueMove(fTime, startPoint, endPoint, 700f);
            sprite.QueueMove(fTime + 700, endPoint, startPoint, 700f);
            sprite.QueueScale(fTime, 1, 1.09f, 700f);
            sprite.QueueScale(fTime + 700f, 1.09f, 1, 700f);
        }

        /// <summary>
        /// Only visible per-cell sprites are reset. The symbol image's actions end and it is shown
        /// again, and the sprite is stopped, rescaled to 1, emptied and hidden.
        /// </summary>
        private void ResetPayAnimations()
        {
            for (int i = 0; i < 5; i++)
            {
                for (int j = 1; j <= 8; j++)
                {
                    if (_sprites_SymbolAnimations[i][j].GetVisible())
                    {
                        pListReelSets[GetAppropriateReelSetID()].GetHydraSymbolImage(i, j).EndAllActions();
                        pListReelSets[GetAppropriateReelSetID()].GetHydraSymbolImage(i, j).SetVisibility(true);
                        _sprites_SymbolAnimations[i][j].ClearActionsQueue();
                        _sprites_SymbolAnimations[i][j].StopAnimation();
                        _sprites_SymbolAnimations[i][j].SetScale(1);
                        _sprites_SymbolAnimations[i][j].SetAnimatingTileMap(null);
                        _sprites_SymbolAnimations[i][j].SetVisible(false);
                    }
                }
            }
        }

        private void ResetWinstackSprites()
        {
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    this._sprites_WinStackDots[i][j].SetFadeLevel(0f);
                }
            }
            for (int i = 0; i < 5; i++)
            {
                this._sprites_WinStackBG[i].SetFadeLevel(0f);
            }
        }

        /// <summary>
        /// As a side effect, refreshes the winning-line snapshot for the current mode, then decides
        /// whether to group. In respins it groups when the set is active and there is more than one
        /// line, or one line whose paylineIndex is not 1000. Elsewhere any dummy payline is enough.
        /// </summary>
        private bool ShouldDoPaylineGroupingBonus()
        {
            HydraReelSet baseReelSet = GetReelSet(GetAppropriateReelSetID());
            bool bShouldDoPaylineGroupingBonus = false;
            if (this._respinFeature.IsFeatureOccuring())
            {
                this._winningLines_Respins = this._respinFeature.GetWinningLinesFromFeature();
            }
            else if (this.IsDoingFreeSpins)
            {
                this._winningLines_FreeGame = baseReelSet.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
            }
            else
            {
                this._winningLines_BaseGame = baseReelSet.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
            }

            if (this._respinFeature.IsFeatureOccuring())
            {
                var winningLinesFromFeature = this._winningLines_Respins;
                bShouldDoPaylineGroupingBonus = baseReelSet.GetIsActive() && (winningLinesFromFeature.Count > 1 || (winningLinesFromFeature.Count == 1 && winningLinesFromFeature.At(0).paylineIndex != 1000));
            }
            else
            {
                PhantomArrayList<WinningLineInfo> dummyPaylines = IsDoingFreeSpins ? _winningLines_FreeGame : _winningLines_BaseGame;
                bShouldDoPaylineGroupingBonus = baseReelSet.GetIsActive() && dummyPaylines.Count > 0;
            }

            return bShouldDoPaylineGroupingBonus;
        }

        /// <summary>
        /// Once every line has been shown and the first is the aggregated line, it is dropped
        /// before the base advances. Respin sets drop a second one, because
        /// InitPaylineGroupingBonus inserts the aggregated line twice there.
        /// </summary>
        public override void AdvanceWinningLines()
        {
            HydraReelSet reelSetInQuestion = GetReelSet(GetAppropriateReelSetID());
            if (reelSetInQuestion.GetIsActive() &&
                (reelSetInQuestion.GetCurrentWinningLines().Size() > 0) &&
                (reelSetInQuestion.GetCurrentWinningLines().First().winningLineType == WinningLineTypes.AGGREGATION) &&
                this.HasShownAllWinningPaylines())
            {
                reelSetInQuestion.GetCurrentWinningLines().RemoveAt(0);
                if (this.GetAppropriateReelSetID() > 1)
                {
                    reelSetInQuestion.GetCurrentWinningLines().RemoveAt(0);
                }
            }

            base.AdvanceWinningLines();
        }

        /// <summary>
        /// Schedule bonuses accordingly.
        /// </summary>        
        /// <param name="theQueue">The queue.</param>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Resets the per-spin bonus flags, counts bonus reels, then queues rounds. A base-game
            // spin with three or more bonus reels first asks for the nudge symbols and reels.
            // Payline grouping is queued when the respin feature won't occur and there are wins,
            // except on a base-game trigger without nudges. ShouldDoPaylineGroupingBonus also
            // refreshes _winningLines_BaseGame, which the trigger branch below reads.
            base.AddPrePayBonusRoundsToQueue(theQueue);

            this._bHasFreeSpinsTriggered = false;
            this._bHasRetriggered = false;
            this._bDoingPayoutBonus = false;
            this._iBonusSymbolCount = GetNumberOfBonusSymbolsOnReelset();

            HydraReelSet pSet = GetReelSet(GetAppropriateReelSetID());

            if (!IsDoingFreeSpins && this._iBonusSymbolCount >= 3)
            {
                this._list_BonusNudgeSymbols = _FSNudgingBonus.GetBonusNudgeSymbols(pSet);
                this._queue_ReelsToNudge = ((KronosUnleashedMathModel)this.mathModel).GetReelsToNudgeForBonus(this._list_BonusNudgeSymbols);
            }

            if (!_bRespinFeatureWillOccur && ShouldDoPaylineGroupingBonus())
            {
                if (IsDoingFreeSpins || this._iBonusSymbolCount < 3 || _queue_ReelsToNudge.Count != 0)
                {
                    AddPaylineGroupingBonusToQueue(theQueue, false);
                }
            }

            if (this._iBonusSymbolCount >= 3 && !_bRespinFeatureWillOccur && !_respinFeature.IsFeatureOccuring()) // prevent boxing bonus if we're on respins
            {
                // During free spins the boxing bonus adds spins and counts as a retrigger.
                if (IsDoingFreeSpins)
                {
                    AddBoxingBonusToQueue(theQueue);
                    this._bHasRetriggered = true;
                }
                else
                {
                    #region Celebration_Stuff
                    // On a base-game trigger, the nudge amounts are reset and the count-up
                    // duration is fetched. A PAYOUT bonus for the pre-nudge wins is inserted when
                    // a base ANTICIPATION line exists and nudges are queued. The rounds are then
                    // queued in this order: nudge (6), boxing (0), trans-in A (1), free spins (5,
                    // carrying trans-in B) and trans-out B (4).
                    this._bHasFreeSpinsTriggered = true;

                    // reset these pre/post nudge payouts; the pre-nudge will be automatically added to the free spins win amount
                    _lPreNudgeWinAmount = 0;
                    _lPostNudgeWinAmount = 0;
                    (pSlotCelebrationManager as KronosUnleashedCelebrations).GetCountUpDurationFromBase(GetTotalBetAmount(true), GetTotalWinAmount());
                    if (_winningLines_BaseGame.Count > 1 && (_winningLines_BaseGame.At(1).winningLineType == WinningLineTypes.ANTICIPATION) ||
                                                        (_winningLines_BaseGame.Count == 1 && _winningLines_BaseGame.At(0).winningLineType == WinningLineTypes.ANTICIPATION))
                    {
                        if (IsDoingFreeSpins || _iBonusSymbolCount < 3 || _queue_ReelsToNudge.Count != 0)
                        {
                            // check to see how much base game money was won and store that for later
                            _bDoingPayoutBonus = true;
                            _bIsPreNudge = true;
                            AddPayoutBonusToQueue();
                        }

                    }
                    #endregion

                    AddFreeSpinsNudgingBonusToQueue(theQueue);
                    AddBoxingBonusToQueue(theQueue);
                    AddFreeSpinsTransInABonusToQueue(theQueue);
                    AddFreeSpinsBonusToQueue(theQueue);
                    AddFreeSpinsTransOutBBonusToQueue(theQueue);
                }
            }
        }

        /// <summary>
        /// Sums creditsWon of the ANTICIPATION-type base lines only, so lines of 50 and 30 give 80.
        /// </summary>
        private long GetBaseGamePaylineWinAmount()
        {
            long paylineWinnings = 0L;

            for (int i = 0; i < this._winningLines_BaseGame.Count; i++)
            {
                if (this._winningLines_BaseGame.At(i).winningLineType == WinningLineTypes.ANTICIPATION)
                {
                    paylineWinnings += this._winningLines_BaseGame.At(i).creditsWon;
                }
            }

            return paylineWinnings;
        }

        /// <summary>
        /// This method is the master call of all the queueing of bonus rounds to occur<br />
        /// post pay.  As a result, generally, you'll
        /// just see a bunch of calls to the method families<br />
        /// AddBonusToQueue() and AddModified(*)BonusToQueue()<br />
        /// placed in here.    
        /// This method is called when:
        /// <para>After the base game regular pay lines have paid out credits.</para>
        /// <para>After each post-free spin game round has paid out.</para>
        /// Override this method to add your bonus round info to the que.<br />
        /// Depending on the order your bonus rounds are added to the queue
        /// here, they will be shown in that order (especially in the case of
        /// post pay bonus rounds).
        /// <para>The SlotInterpreter at this point is in:</para>
        /// SlotInterpreter.InterpreterState_ShowingPayouts
        /// </summary>
        /// <param name="theQueue">The queue.</param>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // On the last free spin without a retrigger, trans-out A is queued. If the respin
            // feature is still active, the respin trans-out (8) follows and the post-pay path is
            // flagged.
            base.AddPostPayBonusRoundsToQueue(theQueue);
            _bIsRespinTransOutThroughPostPay = false;

            // we always do free spins trans out A, regardless of the win amount
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !_bHasRetriggered)
            {
                AddFreeSpinsTransOutABonusToQueue(theQueue);
                if (this._respinFeature.bIsInRespinFeature)
                {
                    _bIsRespinTransOutThroughPostPay = true;
                    AddRespinTransOutBonusToQueue(theQueue);
                }
            }
        }
        /// <summary>
        /// Id 100, with no payline info or trigger text. Inserting at the front makes it run next,
        /// as the nudge bonus and trans-out B use it.
        /// </summary>
        private void AddPaylineGroupingBonusToQueue(PhantomArrayList<BonusInformation> theQueue, bool bShouldInsertInFront = false)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.iUniqueID = 100;
            bonusInformation.bNeedsToShowPaylineInfo = false;
            bonusInformation.bNeedToShowTriggeredText = false;
            bonusInformation.fTimeToShowTriggered = 0;
            bonusInformation.fTimeToTransitionOutOf = 0;
            if (!bShouldInsertInFront)
            {
                AddBonusToQueue(bonusInformation, theQueue);
            }
            else
            {
                theQueue.PushFront(bonusInformation);
            }
        }

        private void AddRespinBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Id 7, with a payout task queue and a BONUS line. InitializeRespinFeature adds it to
            // the relevant task queue.
            this._bonusInformation_RespinFeature = new BonusInformation();
            BonusInformationFactory.CreateGenericInfo(this._bonusInformation_RespinFeature, 7, 0f, 0f);
            this._bonusInformation_RespinFeature.bNeedsToShowPaylineInfo = true;
            this._bonusInformation_RespinFeature.m_bUsePayoutTaskQueue = true;
            this._bonusInformation_RespinFeature.line.winningLineType = WinningLineTypes.BONUS;
            AddBonusToQueue(this._bonusInformation_RespinFeature, theQueue);
        }

        /// <summary>
        /// Get the bonus sample to play based on the symbol that triggered the<br />
        /// bonus round (selected by player - like transform symbols in Vault of<br />
        /// the Dwarven King).
        /// </summary>
        /// <param name="triggeringSymbol">The triggering symbol.</param>
        /// <returns></returns>
        public override PhantomSample GetTriggeredFeatureSample(int triggeringSymbol)
        {
            // The boxing bonus (id 0) plays the medium bell, whose length is also its
            // fTimeToShowTriggered.
            int iBonusID = GetCurrentBonusID();
            if (iBonusID == 0)
            {
                return _assetMap_KU.sample_BellMedium1;
            }
            return base.GetTriggeredFeatureSample(triggeringSymbol);
        }

        /// <summary>
        /// Basic method of all BonusRound implementations.  This method
        /// is called to let the BonusRound know it's about to run on the screen, and
        /// it must init itself based on the fact it is about to be run.<br />
        /// <br />
        /// Depending on the bonus, this method's behavior can be completely
        /// different than other types of bonuses, so it's hard to summarize accurately.
        /// <para>
        /// Generally, it is called directly after some sample based
        /// on what the BonusRound is about to start.  It is usually also
        /// called directly after the ProcessCurrentBonusConditions method
        /// has been called.  You can override this method to setup
        /// variables and do calculations based on how the math for the
        /// feature works.
        /// </para>
        /// The SlotInterpreter at this point will be looping in:<br />
        /// SlotInterpreter.InterpreterState_Bonusing
        /// </summary>
        public override void InitBonus()
        {
            // Dispatches on the bonus id queued by the Add methods. Id 7 has nothing to set up
            // here, because InitializeRespinFeature has already initialised the feature.
            switch (GetCurrentBonusID())
            {
                case 100:
                    this.InitPaylineGroupingBonus();
                    break;
                case 0:
                    // The boxes are built from the current grid before the boxing bonus reads
                    // them.
                    CreateBoxingFeatureBoxes();
                    this._boxingBonus.InitBonus(this._bonusBoxes, this._iBonusSymbolCount, GetReelSet(GetCurrentReelsetID()));
                    break;
                case 7:
                    break;
                case 6:
                    this._FSNudgingBonus.InitBonus(GetReelSet(GetCurrentReelsetID()), _winningLines_BaseGame, this._bonusInformation_freeSpins, GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins, this._list_BonusNudgeSymbols, this._queue_ReelsToNudge);
                    break;
                case 1:
                    this.InitFreeSpinsTransInABonus();
                    break;
                case 2:
                    this.InitFreeSpinsTransInBBonus();
                    break;
                case 3:
                    this.InitFreeSpinsTransOutABonus();
                    break;
                case 4:
                    this.InitFreeSpinsTransOutBBonus();
                    break;
                case 8:
                    // The post-pay respin trans-out starts with InitTransOut(true), while a spin
                    // press starts it with false.
                    this._respinFeature.InitTransOut(true);
                    break;
            }
        }

        /// <summary>
        /// Basic method of all BonusRound implementations.  This method
        /// is called everytime the BonusRound state loops, and must
        /// update all sprites and contents based on whether or not
        /// they wish to stop showing it.
        /// <para>
        /// Generally, this method will be called while something is
        /// displayed, so that your bonus sprites can be
        /// updated every frame.<br />
        /// 
        /// You'll want to call updates on all of your sprites in this
        /// method, and include some logic like if ( SomeSprite.ActionsComplete()){...do other stuff...}
        /// to continue populating the action queue as necessary
        /// to keep animations going instead of stopping when<br />
        /// the action queue runs out.
        /// </para>
        /// The SlotInterpreter at this point will be looping in:<br />
        /// SlotInterpreter.InterpreterState_Bonusing
        /// </summary>
        public override void UpdateBonus()
        {
            // Only the cases that set bBonusIsDone reach the CheckPayoutStatus at the end. Payline
            // grouping, the transitions and the respin trans-out call it themselves when they
            // finish.
            bool bBonusIsDone = false;
            switch (GetCurrentBonusID())
            {
                case 100:
                    this.UpdatePaylineGroupingBonus();
                    break;
                case 0: // boxing bonus
                    if ((this._boxingBonus.UpdateBonusAndCheckIfBonusIsDone()))
                    {
                        if (IsDoingFreeSpins)
                        {
                            // Spins won in the boxing bonus are added to the running free spins.
                            AdjustNumberOfFreeSpins(this._boxingBonus.iNumberOfSpinsCount, true);
                        }
                        bBonusIsDone = true;
                    }
                    break;
                case 7: // respin feature
                    this._respinFeature.UpdateBonusStates();
                    if (_respinFeature.IsFeatureComplete())
                    {
                        // The respin feature is over, so the will-occur flag is cleared and
                        // free-spin music resumes if free spins are running.
                        this._bRespinFeatureWillOccur = false;
                        bBonusIsDone = true;
                        if (IsDoingFreeSpins)
                        {
                            this.pSlotCelebrationManager.StartFreeSpinMusic();
                        }
                    }
                    break;
                case 6:
                    if (this._FSNudgingBonus.CheckToSeeIfBonusCanEnd())
                    {
                        // With more than one base line after the nudge, grouping goes to the front
                        // of the queue and a PAYOUT bonus is placed behind it for the post-nudge
                        // wins.
                        if (this._winningLines_BaseGame.Count > 1)
                        {
                            this.AddPaylineGroupingBonusToQueue(m_BonusQueue, true);
                            this.AddPayoutBonusToQueue();
                            this._bIsPreNudge = false;
                            this._bDoingPayoutBonus = true;
                        }
                        bBonusIsDone = true;
                    }
                    break;
                case 1:
                    UpdateFreeSpinsTransInABonus();
                    break;
                case 2:
                    UpdateFreeSpinsTransInBBonus();
                    break;
                case 3:
                    UpdateFreeSpinsTransOutABonus();
                    break;
                case 4:
                    UpdateFreeSpinsTransOutBBonus();
                    break;
                case 8:
                    if (_respinFeature.HasTransOutEnded())
                    {
                        this.DoEndOfRespinTransOutActions();
                        CheckPayoutStatus();
                    }
                    break;
            }
            if (bBonusIsDone)
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Builds one AGGREGATION line from all winning lines of the current mode, adding each cell
        /// once through bIsSymbolInGroupPayline. Jackpot lines (paylineIndex 1001) take the respin
        /// feature's winning jackpot cells, and BONUS lines use symbolsOfInterest. Other lines use
        /// reel i, or 4 - i for backward lines, with the row taken from the payline shape. The line
        /// goes to the front; base and free sets then add per-symbol total lines, while respin sets
        /// insert it a second time.
        /// </summary>
        private void InitPaylineGroupingBonus()
        {
            int i, x, y;
            HydraReelSet pSet = GetReelSet(GetAppropriateReelSetID());

            PhantomArrayList<WinningLineInfo> paylineLookupSource;
            WinningLineInfo concatenatedWinningLine = new WinningLineInfo();
            HydraSymbol winningSymbol;
            PhantomArrayList<HydraSymbol> concatenatedLine = new PhantomArrayList<HydraSymbol>();
            if (this._respinFeature.IsFeatureOccuring())
            {
                paylineLookupSource = this._winningLines_Respins;
            }
            else
            {
                paylineLookupSource = IsDoingFreeSpins ? this._winningLines_FreeGame : this._winningLines_BaseGame;
            }


            // add all winning lines symbols to an aggregator line
            foreach (WinningLineInfo currentWinningLine in paylineLookupSource)
            {
                if (currentWinningLine.GetSymbolsInPayline() != null)
                {
                    if (currentWinningLine.paylineIndex == 1001) // it's the jackpot line
                    {
                        PhantomArrayList<SlotSymbolPosition> jackpotWinningSymbols = _respinFeature.GetWinningJackpotSymbols();
                        for (i = 0; i < jackpotWinningSymbols.Count; i++)
                        {
                            SlotSymbolPosition jWinningSym = jackpotWinningSymbols.At(i);
                            winningSymbol = pSet.GetHydraSymbolImage(jWinningSym.reel, jWinningSym.row);

                            if (!bIsSymbolInGroupPayline[jWinningSym.reel][jWinningSym.row])
                            {
                                concatenatedLine.Add(winningSymbol);
                                winningSymbol.SetSymbolAsDirty();

                                winningSymbol.SymbolPosition.reel = jWinningSym.reel;
                                winningSymbol.SymbolPosition.row = jWinningSym.row;

                                bIsSymbolInGroupPayline[jWinningSym.reel][jWinningSym.row] = true; // we don't want to include a symbol twice
                            }
                        }
                    }
                    else
                    {
                        for (i = 0; i < currentWinningLine.winningSymbolCount; i++)
                        {
                            winningSymbol = currentWinningLine.GetSymbolsInPayline()[i];
                            if (currentWinningLine.isBackwardPayline)
                            {
                                // On a backward payline the first symbol maps to reel 4 and the
                                // third to reel 2.
                                x = (currentWinningLine.winningLineType == WinningLineTypes.BONUS) ? currentWinningLine.symbolsOfInterest[i].reel : 4 - i;
                            }
                            else
                            {
                                x = (currentWinningLine.winningLineType == WinningLineTypes.BONUS) ? currentWinningLine.symbolsOfInterest[i].reel : i;
                            }

                            y = (currentWinningLine.winningLineType == WinningLineTypes.BONUS) ? currentWinningLine.symbolsOfInterest[i].row : pSet.GetPaylineShape(currentWinningLine.paylineIndex)[x];

                            if (this._respinFeature.IsFeatureOccuring())
                            {
                                if (winningSymbol.GetIndex() == 4 && !this._respinFeature.bIsJackpotSymbol[x][y])
                                {
                                    pSet.SetSymbolType(x, y, this._respinFeature.iCurrentKronosSymbol); // set as Kronos Symbol because this is based on a Respin and there is a jackpot symbol
                                }
                            }

                            if (!bIsSymbolInGroupPayline[x][y])
                            {
                                concatenatedLine.Add(winningSymbol);
                                winningSymbol.SetSymbolAsDirty();

                                winningSymbol.SymbolPosition.reel = x;
                                winningSymbol.SymbolPosition.row = y;

                                bIsSymbolInGroupPayline[x][y] = true; // we don't want to include a symbol twice
                            }
                        }
                    }
                }
            }

            concatenatedWinningLine.SetSymbolsInPayline(concatenatedLine);
            concatenatedWinningLine.paylineIndex = -1;
            concatenatedWinningLine.winningLineType = WinningLineTypes.AGGREGATION;
            concatenatedWinningLine.winningSymbolCount = concatenatedLine.Count;
            pSet.GetCurrentWinningLines().Insert(0, concatenatedWinningLine);

            if (pSet.GetReelSetID() <= 1) // Base and FS
            {
                AddTotalLinesPayWinningLines(pSet.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, false));
            }
            else
            {
                pSet.GetCurrentWinningLines().Insert(0, concatenatedWinningLine);
            }

        }


        /// <summary>
        /// Adds one winning line per winning symbol, summing up the lines that pay for it.
        /// </summary>        
        private void AddTotalLinesPayWinningLines(PhantomArrayList<WinningLineInfo> paylines)
        {
            // Sorts the lines by winning symbol, then walks them in runs of the same symbol and
            // makes one SPECIFIC_SYMBOLS line per run, with its total and line count. Each symbol
            // is kept once, by reference, and its cell comes from the payline shape by position.
            // Three lines of symbol 5 paying 10, 10 and 20 become one line reading 3 lines pay 40,
            // formatted.
            HydraReelSet pSlotSet = GetReelSet(GetAppropriateReelSetID());

            this.ResortWinningLines(paylines);

            PhantomArrayList<HydraSymbol> winningSymbolsInLine;
            WinningLineInfo newLineToPay = null;
            WinningLineInfo currentWinningLine;
            HydraSymbol currentWinningSymbol;
            PhantomArrayList<SlotSymbolPosition> pSet_slotSymPositions;
            int i;
            int iSym = -1;
            int iTotalPaylines = 0;
            long iTotalWin = 0;
            PhantomArrayList<HydraSymbol> pList_symbolsInPayline = new PhantomArrayList<HydraSymbol>();

            // add total lines winning line info
            newLineToPay = null;
            for (i = 0; i < paylines.Size(); i++)
            {
                currentWinningLine = paylines.At(i);
                if (iSym != currentWinningLine.GetWinningSymbol())
                {
                    // A change of symbol closes the previous run, and the last run is closed after
                    // the loop.
                    if (newLineToPay != null)
                    {
                        newLineToPay.SetSymbolsInPayline(pList_symbolsInPayline);
                        newLineToPay.text = iTotalPaylines.ToString() + " lines pay " + HydraUtil.GetFormattedNumberStringFromPennies(iTotalWin, true, m_iBetPerLine >= 100L, false, 1, ShowAsCash);
                        newLineToPay.winningSymbolCount = pList_symbolsInPayline.Size();
                        newLineToPay.payboxColor = new PhantomColor(250f / 255f, 0f, 123f / 255f, 1);
                        newLineToPay.bUsePayboxes = false;
                        pSlotSet.AddWinningLine(newLineToPay);
                    }
                    iSym = currentWinningLine.GetWinningSymbol();
                    newLineToPay = new WinningLineInfo();
                    newLineToPay.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                    newLineToPay.paylineIndex = -1;
                    newLineToPay.creditsWon = 0;
                    newLineToPay.SetWinningHydraSymbol(currentWinningLine.GetWinningHydraSymbol());
                    iTotalPaylines = 0;
                    iTotalWin = 0;
                    pList_symbolsInPayline = new PhantomArrayList<HydraSymbol>();
                }
                iTotalWin += currentWinningLine.creditsWon;
                iTotalPaylines++;
                pSet_slotSymPositions = GetSlotSymbolPositionsForPayline(currentWinningLine.paylineIndex);
                winningSymbolsInLine = currentWinningLine.GetSymbolsInPayline();

                for (int j = 0; j < currentWinningLine.winningSymbolCount; j++)
                {
                    currentWinningSymbol = winningSymbolsInLine.At(j);
                    if (!pList_symbolsInPayline.Contains(currentWinningSymbol))
                    {
                        SlotSymbolPosition sympos = pSet_slotSymPositions.At(j);
                        pList_symbolsInPayline.Add(currentWinningSymbol);
                        newLineToPay.AddWinningSymbol(currentWinningSymbol.GetIndex());
                        newLineToPay.AddSymbolOfInterest(sympos.reel, sympos.row);
                        newLineToPay.AddSlotSymbolPositionForWinningSymbol(sympos);
                    }
                }
            }//end for loop adding up paylines

            if (newLineToPay != null)
            {
                newLineToPay.SetSymbolsInPayline(pList_symbolsInPayline);
                newLineToPay.text = iTotalPaylines.ToString() + " lines pay " + HydraUtil.GetFormattedNumberStringFromPennies(iTotalWin, true, m_iBetPerLine >= 100L, false, 1, ShowAsCash);
                newLineToPay.winningSymbolCount = pList_symbolsInPayline.Size();
                newLineToPay.payboxColor = new PhantomColor(250f / 255f, 0f, 123f / 255f, 1);
                newLineToPay.bUsePayboxes = false;
                pSlotSet.AddWinningLine(newLineToPay);
            }
        }


        /// <summary>
        /// Sorts the list it is given and returns that same list.
        /// </summary>
        public override PhantomArrayList<WinningLineInfo> ResortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines)
        {
            // sort the winning lines by their winning symbol so lines of the same symbol are next to each other
            pList_Lines.Sort(SortWinningLinesBySymbol);
            return pList_Lines;
        }

        private int SortWinningLinesBySymbol(WinningLineInfo a, WinningLineInfo b)
        {
            // Ascending by winning symbol; equal symbols compare as 0.
            if (a.GetWinningSymbol() < b.GetWinningSymbol())
            {
                return -1;
            }
            if (a.GetWinningSymbol() > b.GetWinningSymbol())
            {
                return 1;
            }
            return 0;
        }

        private PhantomArrayList<SlotSymbolPosition> GetSlotSymbolPositionsForPayline(int iPaylineIndex)
        {
            // Returns reel i and row shape[i] for each reel of the payline, or an empty list for a
            // negative index such as the aggregated line's -1.
            PhantomArrayList<SlotSymbolPosition> pList_SymPositions = new PhantomArrayList<SlotSymbolPosition>();
            if (iPaylineIndex > -1)
            {
                int[][] paylineShapes = pPaylineConfigData.GetPaylineShapes();
                int[] pShapeToPay = paylineShapes[iPaylineIndex];
                for (int i = 0; i < pShapeToPay.Length; i++)
                {
                    pList_SymPositions.Add(new SlotSymbolPosition(i, pShapeToPay[i]));
                }
            }
            return pList_SymPositions;
        }

        /// <summary>
        /// Update the total win amounts for the payline grouping bonus, or fake<br />
        /// payline grouping bonus if it is allowed in the situation (such as<br />
        /// free spins mode, etc).
        /// </summary>
        private void UpdatePaylineGroupingBonus()
        {
            // With free spins triggered, the ANTICIPATION-line base wins are stored as the
            // pre-nudge or post-nudge amount and celebrated as a fake payout. The once-guard is
            // then cleared so UpdateGameObjects can end that payout.
            if (this._bHasFreeSpinsTriggered)
            {
                long paylineWinnings = GetBaseGamePaylineWinAmount();

                if (this._bIsPreNudge)
                {
                    this._lPreNudgeWinAmount = paylineWinnings;
                }
                else
                {
                    this._lPostNudgeWinAmount = paylineWinnings;
                }

                (pSlotCelebrationManager as KronosUnleashedCelebrations).DoCelebrationActionsForFakePayout(GetTotalBetAmount(true), paylineWinnings);
                this._bHasCalledCheckPayoutStatusOnce = false;
            }

            CheckPayoutStatus();
        }

        private bool IsBonusSymbol(int iSet, int iSymbolType)
        {
            // Bonus pieces are ids 10 to 12 and exist only in sets 0 and 1.
            return (iSet == 0 || iSet == 1) && (iSymbolType == 10 || iSymbolType == 11 || iSymbolType == 12);
        }

        private bool IsWildSymbol(int iSet, int iSymbolType)
        {
            // Wilds are id 0 in sets 0 and 1 and id 4 in the respin sets.
            return (iSet <= 1 && iSymbolType == 0) || (iSet >= 2 && iSymbolType == 4);
        }

        private PhantomRect GetRectForReel(int iReel)
        {
            // Reels 0 to 4 use coordinate rects 5 to 9; any other index throws
            // IndexOutOfRangeException.
            int[] reelIDs = { 5, 6, 7, 8, 9 };
            return _assetMap_KU.Coords.GetRect(reelIDs[iReel]);
        }

        private PhantomRect GetRectForJackpotReel(int iReel)
        {
            // Jackpot reels 0 and 1 use coordinate rects 319 and 320.
            int[] reelIDs = { 319, 320 };
            return _assetMap_KU.Coords.GetRect(reelIDs[iReel]);
        }

        /// <summary>
        /// Returns the scaled height of a tall Kronos symbol covering the given number of symbols.
        /// </summary>        
        private float GetTallKronosSymbolHeight(int iNumSymbols)
        {
            // 1.09 times n symbol heights, so three symbols 0.1 tall give 0.327.
            return 1.09f * (_assetMap_KU.Coords.GetRect(11).h * iNumSymbols);
        }

        /// <summary>
        /// This method updates all of the existing, newly added, and
        /// transformed slot game objects in the HydraSlotGame's pGameObjects
        /// container.<br />
        /// <br />
        /// You may override this method, but should always call the default
        /// method when you wish to add additional functionality after
        /// the object has been constructed.<br />
        /// <br />
        /// The SlotInterpreter is in any state while this method is called.<br />
        /// It is called from the SlotGame.UpdateScreen() method.
        /// </summary>
        public override void UpdateGameObjects()
        {
            // Advances every sprite and timer, then handles two deferred steps: ending the fake
            // base-game payout once, and issuing a spin after the respin trans-out.
            base.UpdateGameObjects();

            UpdateBaseGameBackground();

            _sprite_ReelFrame_8Tall.Update();
            // The nudging bonus is null until InitPostAssetVariables runs.
            if (this._FSNudgingBonus != null)
            {
                _FSNudgingBonus.UpdateGameObjects();
            }
            _boxingBonus.UpdateGameObjects();
            _respinFeature.UpdateGameObjects();
            _respinFeature.UpdateControlSpriteAndReelSetMovers(_renderTransforms_ReelScaleControllersForEachReelSet);
            _sprite_CEL_BigWinBkgOverlay.Update();
            _sprite_KronosNudge_ReelsArrows.Update();
            _sprite_KronosNudge_BlackBox.Update();
            for (int iKronosType = 0; iKronosType < 3; iKronosType++)
            {
                _sprites_KronosExpand[iKronosType].Update();
            }
            _sprite_Sounds.Update();
            _sprite_Anticipation.Update();
            _sprite_AnticipationBlackBox.Update();

            // Free Spins Transitions
            _sprite_Transition.Update();
            _sprite_TransitionEFX.Update();
            _sprite_PressToStart.Update();

            // Timers
            _sprite_ClickToContinueTimer.Update();
            _sprite_FreeSpinsTransInATimer.Update();
            _sprite_FreeSpinsTransInBTimer.Update();
            _sprite_FreeSpinsTransOutATimer.Update();
            _sprite_FreeSpinsTransOutBTimer.Update();

            // info text
            _sprites_InfoTexts[iCurrentInfoText].Update();



            for (int i = 0; i < 5; i++)
            {
                _sprites_BonusLandAnimation[i].Update();
                _sprites_BonusPayAnimations[i].Update();
                for (int j = 1; j <= 8; j++)
                {
                    _sprites_SymbolAnimations[i][j].Update();
                    _sprites_WildSymAnimations[i][j].Update();
                }
            }


            for (int i = 0; i < 5; i++)
            {
                _sprites_WinStackBG[i].Update();
            }

            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    _sprites_WinStackDots[i][j].Update();
                }
            }

            // Kronos Nudge and Pre Respin Feature stuff
            this.UpdateKronosNudgeAndPreRespinFeature();

            // pink box sprites
            _sprite_GiantPinkBox.Update();
            _sprite_GiantPinkBox2.Update();


            // done here because we want to do this before the normal payouts can be called
            if (this._bHasFreeSpinsTriggered)
            {
                this.pSlotCelebrationManager.UpdateAccumulator();

                // The fake payout ends once all base lines have been shown or on mouse release.
                // Any count-up still running is cut short with its credits awarded, cycling ends,
                // overlays are cleared, and the payout status advances.
                if (this._bDoingPayoutBonus && !this._bHasCalledCheckPayoutStatusOnce)
                {
                    if (this.GetReelSet(0).GetCurrentWinningLineIndex() > this.GetReelSet(0).GetCurrentWinningLines().Size() - 1 || PhantomUtil.IsMouseButtonUp())
                    {
                        this._bHasCalledCheckPayoutStatusOnce = true;
                        if (((KronosUnleashedCelebrations)this.pSlotCelebrationManager).IsWinAmountAdjusting())
                        {
                            this.pSlotCelebrationManager.StopCelebrations();
                            this.pSlotCelebrationManager.AwardRemainingCredits();
                        }
                        this.GetReelSet(0).EndPaylineCycle(false);
                        ResetPayAnimations();
                        ResetWinstackSprites();
                        ClearOverlaysAndResetPayVariables();
                        this.CheckPayoutStatus();
                    }
                }
            }

            // After a spin press during respins, the spin is issued only once the trans-out
            // finishes. It goes through the base methods, so the respin check in this class's
            // overrides is not hit again.
            if (this._bShouldUpdateTransOutBonus && this._respinFeature.HasTransOutEnded())
            {
                DoEndOfRespinTransOutActions();

                if (this._bWasSpinAMaxBetButtonPress)
                {
                    base.DoMaxBet();
                }
                else
                {
                    base.DoPlayRepeatBet();
                }
                this._bCanSpinButtonBePressed = true;
                this._bShouldUpdateTransOutBonus = false;
            }
        }

        /// <summary>
        /// Leaves respin mode: cycling ends on the current set, overlays are cleared, and both
        /// respin flags are lowered.
        /// </summary>
        private void DoEndOfRespinTransOutActions()
        {
            this.GetReelSet(GetAppropriateReelSetID()).EndPaylineCycle(true);
            this.ClearOverlaysAndResetPayVariables();
            this._respinFeature.bIsInRespinFeature = false;
            this._bIsRespinTransOutThroughPostPay = false;
        }



        private void UpdateKronosNudgeAndPreRespinFeature()
        {
            // With insta spins the timers are ignored. The nudge shift takes priority and returns,
            // so the respin feature can start at the earliest on the next frame. The shift moves
            // reel 0 by _iNonKronosCount rows, with 6.67E-04 times that count as its last
            // argument.
            float fTime = PhantomUtil.PhantomGetTimeMS();

            _sprite_KronosNudgeTimer.Update();
            _sprite_PreRespinFeatureTimer.Update();
            if (_sprite_KronosNudgeTimer.ActionsComplete() || bInstaSpinsEnabled)
            {
                if (this._bCanNudgeKronosSymbols)
                {
                    this._bCanNudgeKronosSymbols = false;
                    GetReelSet(GetCurrentReelsetID()).GetReel(0).QueueShift(fTime, this._iNonKronosCount, this._spinDir_KronosNudge, 6.67E-04f * this._iNonKronosCount);
                    return;
                }
            }
            if (_sprite_PreRespinFeatureTimer.ActionsComplete() || bInstaSpinsEnabled)
            {
                if (this._bCanTriggerRespinFeature)
                {
                    this.pSlotCelebrationManager.StopFreeSpinMusic(150);
                    InitializeRespinFeature(fTime);
                }
            }
        }

        private void InitializeRespinFeature(float fTime)
        {
            // The flag is cleared first, so this runs only once. The respin bonus is queued and
            // initialised before the transition, and the math model switches to respin mode. The
            // cheat window then gets stop 0 for every reel of sets 2 to 6 (five reels each) and
            // set 7 (two reels); entries 0 and 1 stay null.
            this._bCanTriggerRespinFeature = false;
            AddRespinBonusToQueue(GetRelevantTaskQueue());
            this._respinFeature.InitBonus(IsDoingFreeSpins, GetTotalBetAmount(true), m_iBetPerLine, ShowAsCash); // init the bonus before anything regarding celeb or other bonus stuff
            this._respinFeature.BonusStateTransitionIntoRespins(fTime);
            ((KronosUnleashedMathModel)this.mathModel).SetRespinFeature();

            // cheat for the respin feature reel sets
            int iCounter = 0;
            int[][][] iArray2 = new int[8][][];
            int i = 0;
            for (i = 2; i <= 7; i++)
            {
                int j;
                if (i == 7)
                {
                    j = 2;
                }
                else
                {
                    j = 5;
                }
                iArray2[i] = new int[j][];
                for (iCounter = 0; iCounter < j; iCounter++)
                {
                    iArray2[i][iCounter] = new int[] { 0 };
                }
            }
            this.pCheatWindow.ActivateFreeSpinCheat(iArray2);
        }

        // for nudge and respin bonus delays
        private void DontDoAnything()
        {

        }

        /// <summary>
        /// Advances the moving backgrounds of the current mode. When both finish a leg, each
        /// waypoint toggles: the sprite that reached waypoint 2 restarts at 0, and the other
        /// continues from the centre. The sprite now at waypoint 1 goes first in
        /// _sprites_MovingBkgs, so it is drawn beneath the other. The tall Kronos overlays are
        /// updated here as well.
        /// </summary>
        private void UpdateBaseGameBackground()
        {
            // normal bkg stuffs (reel frames above this stuff)
            for (int i = 0; i < this._sprites_MovingBkgs.Length; i++)
            {
                _sprites_MovingBkgs[i].Update();
            }

            if (IsDoingFreeSpins)
            {
                _sprite_FGBkgOverlay.Update();
            }
            _sprite_FGKronosEFX.Update();
            _sprite_BG_Kronos_Idle.Update();

            // background animation movers
            if (!IsDoingFreeSpins && _sprite_BG_Bkg_01.ActionsComplete() && _sprite_BG_Bkg_02.ActionsComplete())
            {
                float fTime = PhantomUtil.PhantomGetTimeMS();

                // iterate through background sprite waypoints
                iBGBkg01CurrentWaypoint = (iBGBkg01CurrentWaypoint + 1) % 2;
                iBGBkg02CurrentWaypoint = (iBGBkg02CurrentWaypoint + 1) % 2;

                _sprites_MovingBkgs[0] = iBGBkg01CurrentWaypoint == 1 ? _sprite_BG_Bkg_01 : _sprite_BG_Bkg_02;
                _sprites_MovingBkgs[1] = iBGBkg01CurrentWaypoint == 1 ? _sprite_BG_Bkg_02 : _sprite_BG_Bkg_01;

                // move backgrounds around in a loop
                _sprite_BG_Bkg_01.QueueMove(fTime, _points_BkgWaypoints[iBGBkg01CurrentWaypoint], _points_BkgWaypoints[iBGBkg01CurrentWaypoint + 1], fBackgroundScrollDuration);
                _sprite_BG_Bkg_02.QueueMove(fTime, _points_BkgWaypoints[iBGBkg02CurrentWaypoint], _points_BkgWaypoints[iBGBkg02CurrentWaypoint + 1], fBackgroundScrollDuration);
            }
            else if (IsDoingFreeSpins && _sprite_FG_Bkg_01.ActionsComplete() && _sprite_FG_Bkg_02.ActionsComplete())
            {
                float fTime = PhantomUtil.PhantomGetTimeMS();

                // iterate through background sprite waypoints
                iFGBkg01CurrentWaypoint = (iFGBkg01CurrentWaypoint + 1) % 2;
                iFGBkg02CurrentWaypoint = (iFGBkg02CurrentWaypoint + 1) % 2;

                _sprites_MovingBkgs[0] = iFGBkg01CurrentWaypoint == 1 ? _sprite_FG_Bkg_01 : _sprite_FG_Bkg_02;
                _sprites_MovingBkgs[1] = iFGBkg01CurrentWaypoint == 1 ? _sprite_FG_Bkg_02 : _sprite_FG_Bkg_01;

                // move backgrounds around in a loop
                _sprite_FG_Bkg_01.QueueMove(fTime, _points_BkgWaypoints[iFGBkg01CurrentWaypoint], _points_BkgWaypoints[iFGBkg01CurrentWaypoint + 1], fBackgroundScrollDuration);
                _sprite_FG_Bkg_02.QueueMove(fTime, _points_BkgWaypoints[iFGBkg02CurrentWaypoint], _points_BkgWaypoints[iFGBkg02CurrentWaypoint + 1], fBackgroundScrollDuration);
            }

            // for the tall Kronos syms, update them as long as they exist
            for (int i = 0; i < this._tallKronosSymbols.Count; i++)
            {
                if (_tallKronosSymbols[i] != null)
                {
                    _tallKronosSymbols[i].pSprite.Update();
                }
            }
        }

        /// <summary>
        /// This method renders objects in the HydraSlotGame's<br />
        /// pGameObjects.RenderLayerPlates container.<br />
        /// <br />
        /// You may override this method, but should always call the default<br />
        /// method when you wish to add additional functionality after<br />
        /// the object has been constructed.<br />
        /// <br />
        /// The SlotInterpreter is in any state while this method is called.<br />
        /// It is called from the SlotGame.RenderScreen() method.
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            // Backgrounds and the Kronos idle animation are hidden during the respin feature,
            // which always draws its own plate layer.
            base.RenderReelPlateLayer();

            // bkg stuff
            if (!this._respinFeature.IsFeatureOccuring())
            {
                for (int i = 0; i < this._sprites_MovingBkgs.Length; i++)
                {
                    _sprites_MovingBkgs[i].Draw();
                }

                if (IsDoingFreeSpins)
                {
                    // Free spins draw the FG overlay and particle, and the base game draws the
                    // big-win overlay.
                    _sprite_FGBkgOverlay.Draw();
                    _sprite_FGKronosEFX.Draw();
                }
                else
                {
                    _sprite_CEL_BigWinBkgOverlay.Draw();
                }

                _sprite_BG_Kronos_Idle.Draw();
            }



            // always render the respin feature's reel plate layer
            _respinFeature.RenderReelPlateLayer();
        }

        /// <summary>
        /// This method renders objects in the HydraSlotGame's<br />
        /// pGameObjects.RenderLayerLogoAndInfoBanners container.<br />
        /// <br />
        /// You may override this method, but should always call the default<br />
        /// method when you wish to add additional functionality after<br />
        /// the object has been constructed.<br />
        /// <br />
        /// The SlotInterpreter is in any state while this method is called.<br />
        /// It is called from the SlotGame.RenderScreen() method.
        /// </summary>
        public override void RenderGameLogoAndInfoBanners()
        {
            base.RenderGameLogoAndInfoBanners();
            // The info text is hidden while the respin feature runs; the feature draws its own on
            // every frame.
            if (!this._respinFeature.IsFeatureOccuring())
            {
                _sprites_InfoTexts[iCurrentInfoText].Draw();
            }
            this._respinFeature.RenderInfoText();
        }

        /// <summary>
        /// This method renders objects in the HydraSlotGame's<br />
        /// pGameObjects.RenderLayerPreSymbols container.<br />
        /// <br />
        /// You may override this method, but should always call the default<br />
        /// method when you wish to add additional functionality after<br />
        /// the object has been constructed.<br />
        /// <br />
        /// The SlotInterpreter is in any state while this method is called.<br />
        /// It is called from the SlotGame.RenderScreen() method.
        /// </summary>
        public override void RenderPreSymbolLayer()
        {
            base.RenderPreSymbolLayer();
            // The boxing boxes and the reel frame are hidden while the respin feature runs; the
            // feature draws its own pre-symbol layer on every frame.
            if (!this._respinFeature.IsFeatureOccuring())
            {
                this._boxingBonus.RenderBelowReelFrame();
                _sprite_ReelFrame_8Tall.Draw();
            }
            this._respinFeature.RenderPreSymbolLayer();
        }

        /// <summary>
        /// This method renders objects in the HydraSlotGame's<br />
        /// pGameObjects.RenderLayerSymbolOverlay container.<br />
        /// <br />
        /// You may override this method, but should always call the default<br />
        /// method when you wish to add additional functionality after<br />
        /// the object has been constructed.<br />
        /// <br />
        /// The SlotInterpreter is in any state while this method is called.<br />
        /// It is called from the SlotGame.RenderScreen() method.
        /// </summary>
        public override void RenderSymbolOverlayLayer()
        {
            // Draw order sets the stacking, from the bottom up: the nudge and boxing bonuses, tall
            // Kronos overlays, per-cell, wild and bonus pay animations, and the anticipation box.
            // Next come landing effects clipped to their reels, the winstack, the nudge box and
            // arrows, and the expand sprites clipped to reel 0. Last come the respin tall Kronos,
            // the anticipation particle, and then the respin overlays.
            base.RenderSymbolOverlayLayer();
            if (this._FSNudgingBonus != null)
            {
                this._FSNudgingBonus.RenderSymbolOverlayLayer();
            }

            this._boxingBonus.RenderOverReelFrame();


            for (int k = 0; k < this._tallKronosSymbols.Count; k++)
            {
                if (_tallKronosSymbols[k] != null)
                {
                    if (_tallKronosSymbols[k].CanRender || this._respinFeature.IsFeatureOccuring())
                    {
                        // A one-symbol overlay is clipped to coordinate rect 582, scaled with the
                        // sprite and shifted up by the height of rect 583. Longer runs are drawn
                        // unclipped.
                        if (_tallKronosSymbols[k].iNumSymbols == 1) // single symbols are clipped
                        {
                            // clip the rect so that we clip the view of the top symbol
                            PhantomRect clippingRectForKronosSymbol = _assetMap_KU.Coords.GetRect(582);
                            clippingRectForKronosSymbol.w *= _tallKronosSymbols[k].pSprite.GetScale();
                            clippingRectForKronosSymbol.h *= _tallKronosSymbols[k].pSprite.GetScale();
                            clippingRectForKronosSymbol.x = _tallKronosSymbols[k].pSprite.GetMidPositionX() - (0.5f * clippingRectForKronosSymbol.w);
                            clippingRectForKronosSymbol.y = _tallKronosSymbols[k].pSprite.GetMidPositionY() - (0.5f * clippingRectForKronosSymbol.h) - _assetMap_KU.Coords.GetRect(583).h;
                            DrawUtils.AddClipRect(clippingRectForKronosSymbol);
                            _tallKronosSymbols[k].pSprite.Draw();
                            DrawUtils.RemoveLastClipRectAdded();
                        }
                        else
                        {
                            _tallKronosSymbols[k].pSprite.Draw();
                        }
                    }
                }
            }

            for (int i = 0; i < 5; i++)
            {
                for (int j = 1; j <= 8; j++)
                {
                    _sprites_SymbolAnimations[i][j].Draw();
                    _sprites_WildSymAnimations[i][j].Draw();
                }

                RenderBonusSymbolAnimations(i);
            }

            _sprite_AnticipationBlackBox.Draw();

            for (int i = 0; i < 5; i++)
            {
                // Each landing effect is clipped to its own reel.
                DrawUtils.AddClipRect(GetRectForReel(i));
                _sprites_BonusLandAnimation[i].Draw();
                DrawUtils.RemoveLastClipRectAdded();
            }

            for (int j = 0; j < 5; j++)
            {
                _sprites_WinStackBG[j].Draw();
            }

            for (int j = 0; j < 5; j++)
            {
                for (int k = 0; k < 5; k++)
                {
                    _sprites_WinStackDots[j][k].Draw();
                }
            }

            _sprite_KronosNudge_BlackBox.Draw();
            _sprite_KronosNudge_ReelsArrows.Draw();

            DrawUtils.SetClipRect(GetRectForReel(0));
            for (int i = 0; i < 3; i++)
            {
                _sprites_KronosExpand[i].Draw();
            }
            DrawUtils.RemoveLastClipRectAdded();

            // The respin feature's tall Kronos is drawn only while the jackpot wheel asks for
            // respin overlays.
            if (_jackpotWheelBonus.bRenderRespinOverlays)
            {
                _respinFeature.RenderTallKronosSymbol();
            }

            _sprite_Anticipation.Draw();

            // render respin overlays
            if (this._respinFeature.HasFeatureStarted())
            {
                this._respinFeature.RenderSymbolOverlayLayer();
            }
        }

        private void RenderBonusSymbolAnimations(int iReelID)
        {
            // With fewer than three bonus pieces counted on the reel, the pay animation is clipped
            // to reel set 0's clip rect, scaled by the sprite's scale about its centre. A full
            // symbol is drawn unclipped.
            PhantomSprite spriteToRender = _sprites_BonusPayAnimations[iReelID];
            if (spriteToRender.GetFadeLevel() > 0)
            {
                if (_iNumBnsSymsLandedPerReel[iReelID] < 3)
                {
                    PhantomRect rectForBoxedCoords = pListReelSets.At(0).GetClipRect();
                    PhantomPoint midPoint_ReelSet = rectForBoxedCoords.Center();
                    rectForBoxedCoords = rectForBoxedCoords.CreateRectFromCenterCoord(midPoint_ReelSet.x, midPoint_ReelSet.y, rectForBoxedCoords.w * spriteToRender.GetScale(),
                        rectForBoxedCoords.h * spriteToRender.GetScale());

                    DrawUtils.AddClipRect(rectForBoxedCoords);
                    _sprites_BonusPayAnimations[iReelID].Draw();
                    DrawUtils.RemoveLastClipRectAdded();
                }
                else
                {
                    _sprites_BonusPayAnimations[iReelID].Draw();
                }
            }
        }

        /// <summary>
        /// This method renders objects in the HydraSlotGame's<br />
        /// pGameObjects.RenderLayerGameOverlay container.<br />
        /// <br />
        /// You may override this method, but should always call the default<br />
        /// method when you wish to add additional functionality after<br />
        /// the object has been constructed.<br />
        /// <br />
        /// The SlotInterpreter is in any state while this method is called.<br />
        /// It is called from the SlotGame.RenderScreen() method.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            // The press-to-start prompt is hidden during respins, and the transitions and the
            // respin overlay are drawn last, on top.
            if (!this._respinFeature.IsFeatureOccuring())
            {
                _sprite_PressToStart.Draw();
            }

            // transitions draw last
            _sprite_Transition.Draw();
            _sprite_TransitionEFX.Draw();


            this._respinFeature.RenderGameOverlay();
        }

        protected override void HandleDraggingReels(PhantomPoint mousePos)
        {
            base.HandleDraggingReels(mousePos);

            // Dragging reels while the active set is not cycling paylines clears the pay overlays.
            if (!pListReelSets.At(GetAppropriateReelSetID()).CyclePaylines)
            {
                ClearOverlaysAndResetPayVariables();
            }
        }

        protected override void InitCheatWindow()
        {
            // Adds the debug cheat buttons. In pick window 0 each reel has an add button followed
            // by a direction button; the handlers read even event ids as adding reel id / 2 and
            // odd ids as toggling reel (id - 1) / 2, so Reel 3 is 4 and its TOP is 5. Window 1
            // offers four powerups with ids 0 to 3. The toggle states are set to false after their
            // buttons exist, so the text colours match.
            base.InitCheatWindow();

            this.GenerateFreeSpinsCheat();

            this.pCheatWindow.AddCustomCheat("Wild Symbols", (e) =>
            {
                CheatSymbol(0);
            }, true);
            this.pCheatWindow.AddCustomCheat("Kronos Symbols", (e) =>
            {
                CheatSymbol(1);
            }, true);
            this.pCheatWindow.AddCustomCheat("Bonus Symbols", (e) =>
            {
                CheatSymbol(11);
            }, true);
            this.pCheatWindow.AddCustomCheat("Set Free Spins to 1", CheatKillFreeSpins, true);
            this.pCheatWindow.AddCustomCheat("Toggle Gaff Respins", this.TogglePauseRespins, true);
            _iTogglePauseRespinsButtonID = this.pCheatWindow.GetLastCustomButtonIndex();
            _bTogglePuaseRespins = false;
            this.pCheatWindow.SetCheatTextColor(_iTogglePauseRespinsButtonID, this._bTogglePuaseRespins);

            this.pCheatWindow.AddCustomCheat("Toggle Gaff Jackpot", this.TogglePauseJackpot, true);
            _iTogglePauseJackpotButtonID = this.pCheatWindow.GetLastCustomButtonIndex();
            _bTogglePauseJackpot = false;
            this.pCheatWindow.SetCheatTextColor(_iTogglePauseJackpotButtonID, this._bTogglePauseJackpot);

            this.pCheatWindow.AddPickemCheatWindow();

            this.pCheatWindow.AddPickemCheatButton("Reel 1", this.CheatBonusNudgeAddReel, 0, false);
            this.pCheatWindow.AddPickemCheatButton("TOP", this.CheatBonusNudgeToggleDirection, 0, false);

            this.pCheatWindow.AddPickemCheatButton("Reel 2", this.CheatBonusNudgeAddReel, 0, false);
            this.pCheatWindow.AddPickemCheatButton("TOP", this.CheatBonusNudgeToggleDirection, 0, false);

            this.pCheatWindow.AddPickemCheatButton("Reel 3", this.CheatBonusNudgeAddReel, 0, false);
            this.pCheatWindow.AddPickemCheatButton("TOP", this.CheatBonusNudgeToggleDirection, 0, false);

            this.pCheatWindow.AddPickemCheatButton("Reel 4", this.CheatBonusNudgeAddReel, 0, false);
            this.pCheatWindow.AddPickemCheatButton("TOP", this.CheatBonusNudgeToggleDirection, 0, false);
            
            this.pCheatWindow.AddPickemCheatButton("Reel 5", this.CheatBonusNudgeAddReel, 0, false);
            this.pCheatWindow.AddPickemCheatButton("TOP", this.CheatBonusNudgeToggleDirection, 0, false);
            
            this.pCheatWindow.AddPickemCheatWindow();
            this.pCheatWindow.AddPickemCheatButton("Expand", this.CheatAddForcedPowerupToList, 1, false);
            this.pCheatWindow.AddPickemCheatButton("Row Increase", this.CheatAddForcedPowerupToList, 1, false);
            this.pCheatWindow.AddPickemCheatButton("Jackpot", this.CheatAddForcedPowerupToList, 1, false);
            this.pCheatWindow.AddPickemCheatButton("Pay Upgrade", this.CheatAddForcedPowerupToList, 1, false);

            this.pCheatWindow.AddPickemCheatButton("Clear", Remove, -1, true);
            this.pCheatWindow.AddPickemCheatButton("Set", Set, -1, true);
            this.pCheatWindow.AddPickemCheatButton("Prev", Prev, -1, true);
            this.pCheatWindow.AddPickemCheatButton("Next", Next, -1, true);
        }

        private void GenerateFreeSpinsCheat()
        {
            // For sets 0 and 1 and each reel, picks a random stop that lands symbol 11, the middle
            // bonus piece, and registers the stops as the free-spins cheat. This is rebuilt on
            // every spin.
            int iReelNum = 0;
            int[][][] fspins = new int[2][][];
            int i = 0;
            for (i = 0; i < 2; i++)
            {
                fspins[i] = new int[5][];
                for (iReelNum = 0; iReelNum < 5; iReelNum++)
                {
                    fspins[i][iReelNum] = new int[1];
                    fspins[i][iReelNum][0] = GetReelSet(i).GetReel(iReelNum).GetRandomReelStopForDesiredLandingSymbol(11);
                }
            }

            this.pCheatWindow.ActivateFreeSpinCheat(fspins);
        }

        /// <summary>
        /// Picks a stop that lands the symbol on every reel of the active set, moves the reels
        /// there at once and registers the stops.
        /// </summary>
        private void CheatSymbol(int iSymbolID)
        {
            int iReelNum;
            int[][] logoHit = new int[5][];
            HydraReelSet pSet = GetReelSet(GetAppropriateReelSetID());
            for (iReelNum = 0; iReelNum < pSet.GetNumberOfReels(); iReelNum++)
            {
                logoHit[iReelNum] = new int[1];
                logoHit[iReelNum][0] = pSet.GetReel(iReelNum).GetRandomReelStopForDesiredLandingSymbol(iSymbolID);
                pSet.GetReel(iReelNum).SetReelPosition(logoHit[iReelNum][0]);
            }
            pSet.CheatAllReels(logoHit);
            pSet.SetReelsToCheat();
        }

        private void CheatKillFreeSpins(ButtonEvent e)
        {
            // Only cuts a running free-spins session with more than one spin left down to 1.
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins > 1)
            {
                SetNumberOfFreeSpins(1);
            }
        }

        private void TogglePauseRespins(ButtonEvent e)
        {
            this._bTogglePuaseRespins = !this._bTogglePuaseRespins;
            this._respinFeature.SetGaffingCheat(this._bTogglePuaseRespins);
            this.pCheatWindow.SetCheatTextColor(this._iTogglePauseRespinsButtonID, this._bTogglePuaseRespins);
        }

        private void TogglePauseJackpot(ButtonEvent e)
        {
            this._bTogglePauseJackpot = !this._bTogglePauseJackpot;
            this._jackpotWheelBonus.SetGaffingCheat(this._bTogglePauseJackpot);
            this.pCheatWindow.SetCheatTextColor(this._iTogglePauseJackpotButtonID, this._bTogglePauseJackpot);
        }

        private void CheatBonusNudgeAddReel(ButtonEvent e)
        {
            int reelToAdd = e.eventID / 2; // buttons alternate add reel, toggle direction
            // A reel can be picked at most twice.
            if (GetCheatedReelNudgeCount(reelToAdd) < 2)
            {
                ((KronosUnleashedMathModel)this.mathModel).queue_CHEATReelsToNudgeForBonus.Enqueue(reelToAdd);
                this.pCheatWindow.AddPickemPickedText((reelToAdd + 1).ToString());
            }
        }

        private void CheatBonusNudgeToggleDirection(ButtonEvent e)
        {
            // The direction button sits one id after its reel's add button.
            int reelToToggle = (e.eventID - 1) / 2;
            this._bCHEATNudgeReelForward[reelToToggle] = !_bCHEATNudgeReelForward[reelToToggle];
            string buttonDir = _bCHEATNudgeReelForward[reelToToggle] ? "TOP" : "BOT";
            this.pCheatWindow.SetPickemButtonText(0, e.eventID, buttonDir);
        }

        private int GetCheatedReelNudgeCount(int iReel)
        {
            int iNudgeCount = 0;
            foreach (int iReelVal in ((KronosUnleashedMathModel)this.mathModel).queue_CHEATReelsToNudgeForBonus)
            {
                if (iReelVal == iReel)
                {
                    iNudgeCount++;
                }
            }
            return iNudgeCount;
        }

        private void ClearBonusNudgePicks()
        {
            this.pCheatWindow.ResetTextOnWindow(0);
            ((KronosUnleashedMathModel)this.mathModel).queue_CHEATReelsToNudgeForBonus.Clear();
        }

        /// <summary>
        /// Empties the forced powerup sequence, stops forcing, zeroes each count, and re-enables
        /// the buttons that were disabled when their maximum was reached.
        /// </summary>
        private void ClearPowerupPicks()
        {
            this.pCheatWindow.ResetTextOnWindow(1);
            this._respinFeature.list_CHEATPowerupSequence.Clear();
            this._respinFeature.bCHEATIsForcingPowerups = false;
            for (int i = 0; i < this._respinFeature.iCHEATNumPowerupsPicked.Length; i++)
            {
                this._respinFeature.iCHEATNumPowerupsPicked[i] = 0;
                this.pCheatWindow.SetPickemButtonActive(1, i, true);
            }
        }

        /// <summary>
        /// Lands symbol 11 on each reel at a position set by its pick count and direction. One
        /// nudge gives position 1 (TOP) or 8, two give 0 or 9, and none gives 4. The stops are
        /// applied at once, and the math model is told to use the cheated nudges.
        /// </summary>
        private void SetReelstopsToBonusNudgeCheat()
        {
            int iReelCount = 0, iReelPos;
            int[][] iResultPayline = new int[5][];

            HydraReelSet hydraReelSet = GetReelSet(GetAppropriateReelSetID());
            for (iReelCount = 0; iReelCount < hydraReelSet.GetNumberOfReels(); iReelCount++)
            {
                int iNudgeCount = GetCheatedReelNudgeCount(iReelCount);
                if (iNudgeCount == 1)
                {
                    iReelPos = _bCHEATNudgeReelForward[iReelCount] ? 1 : 8;
                }
                else if (iNudgeCount == 2)
                {
                    iReelPos = _bCHEATNudgeReelForward[iReelCount] ? 0 : 9;
                }
                else
                {
                    iReelPos = 4;
                }


                iResultPayline[iReelCount] = new int[1];
                iResultPayline[iReelCount][0] = hydraReelSet.GetReel(iReelCount).GetRandomReelStopForDesiredLandingSymbolInPosition(11, iReelPos);
                hydraReelSet.GetReel(iReelCount).SetReelPosition(iResultPayline[iReelCount][0]);
            }
            hydraReelSet.CheatAllReels(iResultPayline);
            hydraReelSet.SetReelsToCheat();

            pCheatWindow.ResetTextOnWindow(0);
            ((KronosUnleashedMathModel)this.mathModel).bCHEATBonusNudging = true;
        }

        private void CheatAddForcedPowerupToList(ButtonEvent e)
        {
            // Each pick raises that powerup's count, and at the math model's maximum its button is
            // disabled. The pick is appended to the forced sequence.
            int eventID = e.eventID;
            string controlName = e.controlName;
            this._respinFeature.bCHEATIsForcingPowerups = true;
            this._respinFeature.iCHEATNumPowerupsPicked[eventID]++;

            if (this._respinFeature.iCHEATNumPowerupsPicked[eventID] == ((KronosUnleashedMathModel)this.mathModel).iMaxPowerupsAllowed[eventID])
            {
                pCheatWindow.SetPickemButtonActive(1, eventID, false);
            }
            this._respinFeature.list_CHEATPowerupSequence.Add(eventID);
            pCheatWindow.AddPickemPickedText(controlName);
        }

        protected override void Set(ButtonEvent e)
        {
            // Set acts only on the nudge window, while Remove clears whichever window is active.
            if (pCheatWindow.GetActiveWindow() == 0)
            {
                SetReelstopsToBonusNudgeCheat();
            }
        }

        protected override void Remove(ButtonEvent e)
        {
            if (pCheatWindow.GetActiveWindow() == 0)
            {
                ClearBonusNudgePicks();
            }
            else if (pCheatWindow.GetActiveWindow() == 1)
            {
                ClearPowerupPicks();
            }
        }


        private int GetAppropriateReelSetID()
        {
            // Returns the respin feature's current set while it is active, otherwise 1 in free
            // spins and 0 in the base game. It reads _respinFeature, so it needs
            // InitPostAssetVariables to have run.
            if (this._respinFeature.bIsInRespinFeature)
            {
                return this._respinFeature.iCurrentRespinReelsetID;
            }
            if (IsDoingFreeSpins)
            {
                return 1;
            }
            return 0;
        }

        private int GetNumberOfBonusSymbolsOnReelset()
        {
            // Counts reels, not pieces: a reel with any bonus piece in rows 1 to 8 adds one, so
            // the result is 0 to 5. A full bonus on reel 0 and a partial one on reel 2 give 2.
            int i, j;
            int iBonusSymCount = 0;
            HydraReelSet baseReelSet = GetReelSet(GetAppropriateReelSetID());
            for (i = 0; i < 5; i++)
            {
                for (j = 1; j <= 8; j++)
                {
                    HydraSymbol currentSymbol = baseReelSet.GetHydraSymbolImage(i, j);
                    if (currentSymbol.GetIndex() >= 10 && currentSymbol.GetIndex() <= 12)
                    {
                        iBonusSymCount++;
                        break;
                    }
                }
            }

            return iBonusSymCount;
        }

        /// <summary>
        /// Assign two symbol images  to each box for the boxing bonus (top and bottom row of syms)<br />
        /// only want the boxes to be small enough to align at the top and bottom of the bonus row<br />
        /// but tall enough to encompass more than one row if the next row has a bonus sym as well<br />
        /// Another factor to remember is that the boxes can only have a width of one symbol image, 
        /// so vertically separate symbols will need multiple boxes to cover them.
        /// </summary>
        private void CreateBoxingFeatureBoxes()
        {
            // On each reel, the first piece 10 or 12 found sets the box rows: piece 10 at row j
            // covers j to j + 2, capped at 8, and piece 12 covers j - 2, capped at 1, up to j. The
            // open box takes the reel as its left edge if that is unset and widens its rows. It
            // closes on this reel unless the next reel has a bonus piece at the lower or upper
            // row. Box fields start at -1 from Reset in ResetSpinBasedVariables.
            HydraReelSet pSet = GetReelSet(GetAppropriateReelSetID());
            int i, j;
            int rowID_Lower, rowID_Upper;
            int iCurrentBonusBox = 0;
            for (i = 0; i < 5; i++)
            {
                for (j = 1; j <= 8; j++)
                {
                    if (pSet.GetSymbolImageIndex(i, j) == 10 || pSet.GetSymbolImageIndex(i, j) == 12)
                    {
                        if (pSet.GetSymbolImageIndex(i, j) == 10)
                        {
                            rowID_Lower = j;
                            rowID_Upper = (j + 2 > 8 ? 8 : j + 2);
                        }
                        else
                        {
                            rowID_Lower = (j - 2 < 1 ? 1 : j - 2);
                            rowID_Upper = j;
                        }

                        if (_bonusBoxes[iCurrentBonusBox].symbolPosition_TopLeft.reel == -1)
                        {
                            _bonusBoxes[iCurrentBonusBox].symbolPosition_TopLeft.reel = i;
                        }
                        if ((_bonusBoxes[iCurrentBonusBox].symbolPosition_TopLeft.row == -1) || (rowID_Lower < _bonusBoxes[iCurrentBonusBox].symbolPosition_TopLeft.row))
                        {
                            _bonusBoxes[iCurrentBonusBox].symbolPosition_TopLeft.row = rowID_Lower;
                        }
                        if ((_bonusBoxes[iCurrentBonusBox].symbolPosition_BottomRight.row == -1) || (rowID_Upper > _bonusBoxes[iCurrentBonusBox].symbolPosition_BottomRight.row))
                        {
                            _bonusBoxes[iCurrentBonusBox].symbolPosition_BottomRight.row = rowID_Upper;
                        }
                        if (i < 4)
                        {
                            if (!pSet.GetHydraSymbolImage(i + 1, rowID_Lower).IsBonusSymbol() && !pSet.GetHydraSymbolImage(i + 1, rowID_Upper).IsBonusSymbol())
                            {
                                _bonusBoxes[iCurrentBonusBox].symbolPosition_BottomRight.reel = i;
                                iCurrentBonusBox++;
                            }
                        }
                        else
                        {
                            _bonusBoxes[iCurrentBonusBox].symbolPosition_BottomRight.reel = i;
                        }
                        break;
                    }
                }
            }
        }

        private void AddBoxingBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.eTaskType = BonusRoundTasks.BONUS;
            bonusInformation.iUniqueID = 0;
            // Its trigger time matches the bell that GetTriggeredFeatureSample plays for id 0.
            bonusInformation.fTimeToShowTriggered = _assetMap_KU.sample_BellMedium1.GetSampleLength();
            bonusInformation.fTimeToTransitionOutOf = 0;
            AddBonusToQueue(bonusInformation, theQueue);
        }

        private void AddFreeSpinsNudgingBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.eTaskType = BonusRoundTasks.BONUS;
            bonusInformation.iUniqueID = 6;
            bonusInformation.fTimeToShowTriggered = 0;
            bonusInformation.fTimeToTransitionOutOf = 0;
            AddBonusToQueue(bonusInformation, theQueue);
        }

        private void AddFreeSpinsTransInABonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.eTaskType = BonusRoundTasks.BONUS;
            bonusInformation.iUniqueID = 1;
            bonusInformation.fTimeToShowTriggered = 0;
            bonusInformation.fTimeToTransitionOutOf = 0;
            AddBonusToQueue(bonusInformation, theQueue);
        }

        private void AddFreeSpinsTransInBBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.eTaskType = BonusRoundTasks.BONUS;
            bonusInformation.iUniqueID = 2;
            bonusInformation.fTimeToShowTriggered = 0;
            bonusInformation.fTimeToTransitionOutOf = 0;
            AddBonusToQueue(bonusInformation, theQueue);
        }

        private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Free spins (id 5) carry trans-in B (id 2) in their own task queue. iFreeSpinCount is
            // 1 here, and CalibrateFreeSpins sets the count from the boxing bonus.
            this._bonusInformation_freeSpins = new BonusInformation();
            this._bonusInformation_freeSpins.bNeedsToShowPaylineInfo = true;
            this._bonusInformation_freeSpins.bNeedToShowTriggeredText = true;
            this._bonusInformation_freeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
            this._bonusInformation_freeSpins.iUniqueID = 5;
            this._bonusInformation_freeSpins.fTimeToShowTriggered = 0;
            this._bonusInformation_freeSpins.fTimeToTransitionOutOf = 0;
            this._bonusInformation_freeSpins.m_bUsePayoutTaskQueue = true;
            this._bonusInformation_freeSpins.iFreeSpinCount = 1;
            this._bonusInformation_freeSpins.line.winningLineType = WinningLineTypes.BONUS;

            AddFreeSpinsTransInBBonusToQueue(this._bonusInformation_freeSpins.m_TaskQueue);
            AddBonusToQueue(this._bonusInformation_freeSpins, theQueue);
        }

        private void AddFreeSpinsTransOutABonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.eTaskType = BonusRoundTasks.BONUS;
            bonusInformation.iUniqueID = 3;
            bonusInformation.fTimeToShowTriggered = 0;
            bonusInformation.fTimeToTransitionOutOf = 0;
            AddBonusToQueue(bonusInformation, theQueue);
        }

        private void AddFreeSpinsTransOutBBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.eTaskType = BonusRoundTasks.BONUS;
            bonusInformation.iUniqueID = 4;
            bonusInformation.fTimeToShowTriggered = 0;
            bonusInformation.fTimeToTransitionOutOf = 0;
            AddBonusToQueue(bonusInformation, theQueue);
        }

        private void AddRespinTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.eTaskType = BonusRoundTasks.BONUS;
            bonusInformation.iUniqueID = 8;
            bonusInformation.fTimeToShowTriggered = 0;
            bonusInformation.fTimeToTransitionOutOf = 0;
            AddBonusToQueue(bonusInformation, theQueue);
        }

        /// <summary>
        /// Adds every bonus piece in rows 1 to 8 as a symbol of interest, and the last one found
        /// becomes the winning symbol. The line is added to the set only when payline info is to be
        /// shown.
        /// </summary>
        private void SetWinningLinesForBonus(BonusInformation bonusInformation)
        {
            int i = 0, j = 0;
            PhantomArrayList<HydraSymbol> symbolsOfInterest = new PhantomArrayList<HydraSymbol>();
            HydraSymbol currentSymbol;
            HydraReelSet pSet = GetReelSet(GetAppropriateReelSetID());
            for (i = 0; i < pSet.GetNumberOfReels(); i++)
            {
                for (j = 1; j <= 8; j++)
                {
                    currentSymbol = pSet.GetHydraSymbolImage(i, j);
                    if (currentSymbol.GetIndex() >= 10 && currentSymbol.GetIndex() <= 12)
                    {
                        bonusInformation.line.AddSymbolOfInterest(i, j);
                        bonusInformation.line.SetWinningHydraSymbol(currentSymbol);
                        symbolsOfInterest.Add(currentSymbol);
                    }
                }
            }
            bonusInformation.line.winningSymbolCount = symbolsOfInterest.Size();
            bonusInformation.line.SetSymbolsInPayline(symbolsOfInterest);
            bonusInformation.line.iReelSet = pSet.GetReelSetID();

            if (bonusInformation.bNeedsToShowPaylineInfo)
            {
                pSet.AddWinningLine(bonusInformation.line);
            }
        }

        /// <summary>
        /// Handle child game specific rendering for showing a bonus round.
        /// </summary>
        public override void RenderBonusRound()
        {
            base.RenderBonusRound();
            this.RenderGameLayers();
        }

        /// <summary>
        /// Get the sample for the intro music.
        /// </summary>
        /// <returns></returns>
        public override PhantomSample GetIntroMusic()
        {
            return _assetMap_KU.sample_BIGWIN_FANFARE;
        }

        /// <summary>
        /// Get the sample for a storyboard music track - the default for this is just to<br />
        /// use the default spin sample.  You may override the spin sample in<br />
        /// this method to make the storyboard music something unique.
        /// </summary>
        /// <returns></returns>
        public override PhantomSample GetStoryboardMusicSample()
        {
            // Reel-spin music is picked without repeats from index 0 to 9.
            return _assetMap_KU.samples_ReelSpinMusic[_random_ReelSpinMusic.GetNextIndex()];
        }

        /// <summary>
        /// Actually activate the logic for starting the storyboard music - typically<br />
        /// you'll extend this method to have some activation logic if you<br />
        /// are doing something interesting with storyboard music.
        /// </summary>
        /// <param name="fFadeInTime">The f fade in time.</param>
        public override void StartStoryboardMusic(float fFadeInTime)
        {
            // The current storyboard music is stopped before a new track is chosen.
            m_pSampleStoryBoardMusic.Stop();
            m_pSampleStoryBoardMusic = GetStoryboardMusicSample(); // grab one of our songs
            base.StartStoryboardMusic(fFadeInTime);
        }

        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            // Both durations for leaving free-spin mode are zero; the trans-out bonuses time the
            // transition.
            return 0f;
        }

        protected override float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            return 0f;
        }

        public override void CalibrateFreeSpins()
        {
            // The free-spin count comes from the boxing bonus. Set 1 then replaces set 0, set 0's
            // cycling ends, and set 1's reels are randomised.
            base.CalibrateFreeSpins();

            SetNumberOfFreeSpins(this._boxingBonus.iNumberOfSpinsCount);

            HydraReelSet baseReelSet = GetReelSet(0);
            HydraReelSet freeSpinReelSet = GetReelSet(1);
            SwitchReelSets(baseReelSet, freeSpinReelSet);

            baseReelSet.EndPaylineCycle(false);

            freeSpinReelSet.RandomizeReels();
        }

        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();

            // Switches back to set 0, resets the per-cell animations and ends set 1's cycling.
            HydraReelSet baseReelSet = GetReelSet(0);
            HydraReelSet freeSpinReelSet = GetReelSet(1);
            SwitchReelSets(freeSpinReelSet, baseReelSet);
            ResetPayAnimations();
            freeSpinReelSet.EndPaylineCycle(true);
        }

        private void SwitchReelSets(HydraReelSet reelSet_Old, HydraReelSet reelSet_New)
        {
            reelSet_New.SetIsActive(true);
            reelSet_New.SetIsVisible(true);
            reelSet_New.SetDoBroadcastLineInfo(true);
            reelSet_Old.SetIsActive(false);
            reelSet_Old.SetIsVisible(false);
            reelSet_Old.SetDoBroadcastLineInfo(false);
        }

        private void InitFreeSpinsTransInABonus()
        {
            // The free-spins win starts at the pre-nudge plus post-nudge base wins. The prompt and
            // intro music start, and clicks are accepted 1000 ms later.
            float fTime = PhantomUtil.PhantomGetTimeMS();

            this._bHasClickedToTransition = false;
            this._bHasFreeSpinsTriggered = false;

            // freespin win offset gets the pre and post nudge because we split the payline bonus in half when kronos nudging happens
            iFreeSpinWinOffset = this._lPreNudgeWinAmount + this._lPostNudgeWinAmount;
            pSlotCelebrationManager.ResetWinOffset();

            KillBonusLandAnimations();
            _sprite_PressToStart.SetFadeLevel(1f);
            _sprite_PressToStart.StartAnimation();
            _sprite_Sounds.QueuePlaySound(fTime, _assetMap_KU.sample_MUSIC_FREESPIN_INTRO, true);
            _sprite_FreeSpinsTransInATimer.QueueDummyAction(fTime, 1000.0f);
        }

        private void UpdateFreeSpinsTransInABonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            // On the first click after the timer, or at once with insta spins, layers 0 to 3 are
            // hidden now, shown at +350 ms and hidden again at +750 ms, and the transition starts
            // at +350 ms. After 1633 ms the next bonus may run.
            if (_sprite_FreeSpinsTransInATimer.ActionsComplete())
            {
                if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
                {
                    if (!this._bHasClickedToTransition)
                    {
                        this._bHasClickedToTransition = true;
                        _sprite_Sounds.QueueFadeOutSound(fTime, 250f, _assetMap_KU.sample_MUSIC_FREESPIN_INTRO, false);
                        for (int i = 0; i <= 3; i++)
                        {
                            _sprite_Transition.QueueDisableAECompLayer(fTime, i, true);
                            _sprite_Transition.QueueDisableAECompLayer(fTime + 350f, i, false);
                            _sprite_Transition.QueueDisableAECompLayer(fTime + 350f + 400f, i, true);
                        }
                        _sprite_PressToStart.SetFadeLevel(0f);
                        _sprite_Transition.SetFadeLevel(1f);
                        _sprite_Transition.QueueStartAnimation(fTime + 350f);
                        _sprite_TransitionEFX.QueueStartAnimation(fTime + 350f);

                        _sprite_Sounds.QueuePlaySound(fTime, _assetMap_KU.sample_FS_KRONOS_TRANS);
                        _sprite_ClickToContinueTimer.QueueDummyAction(fTime, 1633f); // 2273 - 640
                        return;
                    }
                }
            }

            if (_sprite_ClickToContinueTimer.ActionsComplete() && this._bHasClickedToTransition)
            {
                CheckPayoutStatus();
            }
        }

        private void InitFreeSpinsTransInBBonus()
        {
            // Resets the boxing state, restarts the free-spins backgrounds from their first
            // waypoints and starts free-spin music. It then waits out the rest of the transition:
            // its duration minus the 1633 ms already spent in trans-in A.
            float fTime = PhantomUtil.PhantomGetTimeMS();

            _boxingBonus.ResetBonusVariables();
            this.iFGBkg01CurrentWaypoint = 1;
            this.iFGBkg02CurrentWaypoint = 0;
            _sprite_FG_Bkg_01.SetMidPosition(_points_BkgWaypoints[iFGBkg01CurrentWaypoint]);
            _sprite_FG_Bkg_02.SetMidPosition(_points_BkgWaypoints[iFGBkg02CurrentWaypoint]);
            _sprite_FG_Bkg_01.QueueMove(fTime, _points_BkgWaypoints[iFGBkg01CurrentWaypoint], _points_BkgWaypoints[iFGBkg01CurrentWaypoint + 1], fBackgroundScrollDuration);
            _sprite_FG_Bkg_02.QueueMove(fTime, _points_BkgWaypoints[iFGBkg02CurrentWaypoint], _points_BkgWaypoints[iFGBkg02CurrentWaypoint + 1], fBackgroundScrollDuration);

            this._sprites_MovingBkgs[0] = _sprite_FG_Bkg_01;
            this._sprites_MovingBkgs[1] = _sprite_FG_Bkg_02;

            pSlotCelebrationManager.StartFreeSpinMusic();
            this._sprite_FreeSpinsTransInBTimer.QueueDummyAction(fTime, this._assetMap_KU._aeComp_Trans_To_FG_AECompData.GetAnimationDuration() - 1633f);
        }

        /// <summary>
        /// When the transition animation is complete, hide it and move on
        /// </summary>
        private void UpdateFreeSpinsTransInBBonus()
        {
            // When the wait ends, the transition is hidden and the round moves on.
            if (_sprite_FreeSpinsTransInBTimer.ActionsComplete())
            {
                _sprite_Transition.SetFadeLevel(0f);
                this.CheckPayoutStatus();
            }
        }

        private void InitFreeSpinsTransOutABonus()
        {
            // Ends free-spin cycling and hides the winstack. Unless the respin trans-out already
            // handles the transition, the transition plays here with a 1633 ms wait; otherwise the
            // wait is 0.
            float fTime = PhantomUtil.PhantomGetTimeMS();
            float fTimeForNextBonus = 0;

            HydraReelSet pSlotSet = GetReelSet(1);
            pSlotSet.EndPaylineCycle(true);


            ResetWinstackSprites();

            // the respin trans out handles its own transition, otherwise play the free spins transition
            if (!this._bIsRespinTransOutThroughPostPay)
            {
                for (int i = 0; i <= 3; i++)
                {
                    _sprite_Transition.QueueDisableAECompLayer(fTime, i, true);
                    _sprite_Transition.QueueDisableAECompLayer(fTime + 350f, i, false);
                    _sprite_Transition.QueueDisableAECompLayer(fTime + 350f + 400f, i, true);
                }
                _sprite_Transition.SetFadeLevel(1f);
                _sprite_Transition.QueueStartAnimation(fTime + 350f);
                _sprite_TransitionEFX.QueueStartAnimation(fTime + 350f);

                _sprite_Sounds.QueuePlaySound(fTime, _assetMap_KU.sample_FS_KRONOS_TRANS);
                _sprite_Sounds.QueuePlaySound(fTime, _assetMap_KU.sample_Lightning2);
                fTimeForNextBonus = 1633f; // 2273 - 640
            }
            KillBonusLandAnimations();
            pSlotCelebrationManager.StopFreeSpinMusic(150);
            _sprite_FreeSpinsTransOutATimer.QueueDummyAction(fTime, fTimeForNextBonus);
        }

        private void UpdateFreeSpinsTransOutABonus()
        {
            if (_sprite_FreeSpinsTransOutATimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        private void InitFreeSpinsTransOutBBonus()
        {
            // Clears overlays, restarts the base backgrounds from their first waypoints, and waits
            // out the rest of the transition.
            float fTime = PhantomUtil.PhantomGetTimeMS();

            this.iBGBkg01CurrentWaypoint = 1;
            this.iBGBkg02CurrentWaypoint = 0;

            ClearOverlaysAndResetPayVariables();
            _sprite_BG_Bkg_01.SetMidPosition(_points_BkgWaypoints[iBGBkg01CurrentWaypoint]);
            _sprite_BG_Bkg_02.SetMidPosition(_points_BkgWaypoints[iBGBkg02CurrentWaypoint]);
            _sprite_BG_Bkg_01.QueueMove(fTime, _points_BkgWaypoints[iBGBkg01CurrentWaypoint], _points_BkgWaypoints[iBGBkg01CurrentWaypoint + 1], fBackgroundScrollDuration);
            _sprite_BG_Bkg_02.QueueMove(fTime, _points_BkgWaypoints[iBGBkg02CurrentWaypoint], _points_BkgWaypoints[iBGBkg02CurrentWaypoint + 1], fBackgroundScrollDuration);

            this._sprites_MovingBkgs[0] = _sprite_BG_Bkg_01;
            this._sprites_MovingBkgs[1] = _sprite_BG_Bkg_02;

            this._sprite_FreeSpinsTransOutBTimer.QueueDummyAction(fTime, this._assetMap_KU._aeComp_Trans_To_FG_AECompData.GetAnimationDuration() - 1633f);
        }

        private void UpdateFreeSpinsTransOutBBonus()
        {
            // Recomputes the base lines and pays at least five times the total bet for free spins:
            // with a total bet of 40 and 150 won, the line and the win are raised to 200. The
            // free-spins line goes in front of the base lines, a pre-nudge line goes before it
            // when one was recorded, and payline grouping runs next.
            if (this._sprite_FreeSpinsTransOutBTimer.ActionsComplete())
            {
                WinningLineInfo winningLine_PrePayLineGrouping;
                HydraReelSet reelSet_Base = GetReelSet(0);

                this._sprite_Transition.SetFadeLevel(0f);

                // calculate the base game paylines again
                this._winningLines_BaseGame = reelSet_Base.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
                reelSet_Base.ClearWinningLines();

                // pay the minimum free spins win if less was won
                if (m_i64FreeSpinWinAmount < (5L * GetTotalBetAmount(true)))
                {
                    this._bonusInformation_freeSpins.line.creditsWon = 5L * GetTotalBetAmount(true);
                    this._bonusInformation_freeSpins.line.text = "Free Spins Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(this._bonusInformation_freeSpins.line.creditsWon, true, m_iBetPerLine >= 100L, false, 1, ShowAsCash);
                    m_i64FreeSpinWinAmount = 5L * GetTotalBetAmount(true);
                }

                //  need this line for the free spins win amount to be added to basegame
                reelSet_Base.AddWinningLine(this._bonusInformation_freeSpins.line); // FREE SPINS AWARDED PAYLINE
                this._winningLines_BaseGame.Insert(0, this._bonusInformation_freeSpins.line);

                if (this._lPreNudgeWinAmount > 0)
                {
                    // push the pre nudge line before the free spins line so we can show the win
                    winningLine_PrePayLineGrouping = new WinningLineInfo();
                    winningLine_PrePayLineGrouping.winningLineType = WinningLineTypes.BONUS;
                    winningLine_PrePayLineGrouping.creditsWon = _lPreNudgeWinAmount;
                    winningLine_PrePayLineGrouping.text = "Pre Bonus Nudge Line Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(_lPreNudgeWinAmount, true, m_iBetPerLine >= 100L, false, 1, ShowAsCash);
                    reelSet_Base.AddWinningLine(winningLine_PrePayLineGrouping);
                    this._winningLines_BaseGame.Insert(0, winningLine_PrePayLineGrouping);
                }

                if (this._winningLines_BaseGame.Count > 0)
                {
                    AddPaylineGroupingBonusToQueue(m_BonusQueue, true);
                }
                CheckPayoutStatus();
            }
        }

        private void AddPayoutBonusToQueue()
        {
            // A PAYOUT bonus for payline and scatter wins, inserted at index 1 so it follows the
            // entry at index 0.
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.eTaskType = BonusRoundTasks.PAYOUT;
            bonusInformation.bAddPaylinePayoutsEvent = true;
            bonusInformation.bAddScatterPayoutsEvent = true;
            bonusInformation.bAddBonusOnlyPayoutEvent = false;
            m_BonusQueue.Insert(1, bonusInformation);
        }

        public override void DoPlayRepeatBet()
        {
            // During the respin feature, unless it is ending through post-pay, a spin press starts
            // the trans-out and blocks further presses. UpdateGameObjects issues the repeat bet
            // when the trans-out ends.
            if (this._bCanSpinButtonBePressed)
            {
                if (!this._respinFeature.bIsInRespinFeature || this._bIsRespinTransOutThroughPostPay)
                {
                    base.DoPlayRepeatBet();
                }
                else
                {
                    this._bCanSpinButtonBePressed = false;
                    this._respinFeature.InitTransOut(false);
                    this._bShouldUpdateTransOutBonus = true;
                    this._bWasSpinAMaxBetButtonPress = false;
                }
            }
        }

        public override void DoMaxBet()
        {
            // Same gate as DoPlayRepeatBet; UpdateGameObjects issues the max bet when the
            // trans-out ends.
            if (this._bCanSpinButtonBePressed)
            {
                if (!this._respinFeature.bIsInRespinFeature || this._bIsRespinTransOutThroughPostPay)
                {
                    base.DoMaxBet();
                }
                else
                {
                    this._bCanSpinButtonBePressed = false;
                    this._respinFeature.InitTransOut(false);
                    this._bShouldUpdateTransOutBonus = true;
                    this._bWasSpinAMaxBetButtonPress = true;
                }
            }
        }

        public override bool CollectablesEnabled()
        {
            return true;
        }

        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);

            int iSetID;
            int iNumSymbolsPerReelSet = 0;
            // Registers each of sets 0 to 7 with a cell count of reels × rows of reel 0 (5 × 10 =
            // 50 for set 4, 2 × 7 = 14 for the jackpot) and its bonus id. It adds symbol filters 0
            // to 4 for the respin sets and 0 to 9 for the jackpot set.
            for (iSetID = 0; iSetID <= 7; iSetID++)
            {
                iNumSymbolsPerReelSet = (pListReelSets).At(iSetID).GetNumberOfReels() * (pListReelSets).At(iSetID).GetNumberOfVisibleRowsForReel(0);
                collectableInfo.SetReelSetInfo(iSetID, iNumSymbolsPerReelSet, GetBonusIDForReelSet(iSetID));

                if (iSetID >= 1)
                {
                    if (iSetID == 2 || iSetID == 3 || iSetID == 4 || iSetID == 5 || iSetID == 6)
                    {
                        this.pSlotCollectablesManager.filterTableController.SymbolFilterAdd(iSetID, 0);
                        this.pSlotCollectablesManager.filterTableController.SymbolFilterAdd(iSetID, 1);
                        this.pSlotCollectablesManager.filterTableController.SymbolFilterAdd(iSetID, 2);
                        this.pSlotCollectablesManager.filterTableController.SymbolFilterAdd(iSetID, 3);
                        this.pSlotCollectablesManager.filterTableController.SymbolFilterAdd(iSetID, 4);
                    }
                }

                if (iSetID == 7)
                {
                    this.pSlotCollectablesManager.filterTableController.SymbolFilterAdd(iSetID, 0);
                    this.pSlotCollectablesManager.filterTableController.SymbolFilterAdd(iSetID, 1);
                    this.pSlotCollectablesManager.filterTableController.SymbolFilterAdd(iSetID, 2);
                    this.pSlotCollectablesManager.filterTableController.SymbolFilterAdd(iSetID, 3);
                    this.pSlotCollectablesManager.filterTableController.SymbolFilterAdd(iSetID, 4);
                    this.pSlotCollectablesManager.filterTableController.SymbolFilterAdd(iSetID, 5);
                    this.pSlotCollectablesManager.filterTableController.SymbolFilterAdd(iSetID, 6);
                    this.pSlotCollectablesManager.filterTableController.SymbolFilterAdd(iSetID, 7);
                    this.pSlotCollectablesManager.filterTableController.SymbolFilterAdd(iSetID, 8);
                    this.pSlotCollectablesManager.filterTableController.SymbolFilterAdd(iSetID, 9);
                }
            }
        }

        private int GetBonusIDForReelSet(int iSetID)
        {
            // Set 1 maps to free spins (5) and sets 2 to 6 to the respin feature (7). Set 0, set 7
            // and any other id map to -1.
            switch (iSetID)
            {
                case 0:
                    break;
                case 1:
                    return 5;
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                    return 7;
            }
            return -1;
        }
    }
}
