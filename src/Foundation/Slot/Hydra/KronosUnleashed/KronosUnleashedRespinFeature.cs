/*
 * Runs a Kronos respin bonus as a state machine driven once per frame. InitBonus resets the
 * counters, locks the tall Kronos column on reel sets 2 to 6 and arms `_iState`. UpdateBonusStates
 * then moves one state each time the dummy timer sprite's queued actions finish. It spins the
 * current respin reel set and collects landed symbols through OnBounceFinishedForStackedReels. It
 * reveals each landed power-up and hands control to the expand, row-increase, pay-upgrade or
 * jackpot-wheel path, then decides whether to spin again. At the end it totals paylines plus
 * jackpot credits and tops the win up to the total bet. The caller drives the update, render and
 * transition-out methods.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Unity;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.KronosUnleashed
{
    /// <summary>
    /// These IL2CPP options turn off the generated null, array-bounds and divide-by-zero checks for
    /// every method of the class. Indexes into the fixed-size overlay arrays below, such as a row
    /// past the 12 allocated per reel, are therefore not guaranteed to raise a managed exception.
    /// Keep row and reel values within the ranges the arrays were built for.
    /// </summary>
    [Il2CppSetOption( Option.NullChecks, false )]
    [Il2CppSetOption( Option.ArrayBoundsChecks, false )]
    [Il2CppSetOption( Option.DivideByZeroChecks, false )]
    public class KronosUnleashedRespinFeature
    {
        #region Constant Member Variables

        /// <summary>
        /// State values held in `_iState` and compared directly in UpdateBonusStates. The numeric
        /// order does not set the order of play. Each branch assigns its successor explicitly, and
        /// the reveal state loops back from the expand, row-increase and pay-upgrade states.
        /// </summary>
        private const int _STATE_INIT = 0;
        private const int _STATE_TRANS_IN_RESPIN = 1;

        private const int _STATE_SPIN_REELS_INIT = 2;
        private const int _STATE_SPIN_REELS_STOP = 3;
        private const int _STATE_GAFF_REELS = 4;
        private const int _STATE_DONE_SPINNING = 5;

        private const int _STATE_REVEAL_POWERUP = 6;
        private const int _STATE_POWERUP_EXPAND = 7;
        private const int _STATE_POWERUP_ROW_INCREASE_ANIM = 8;
        private const int _STATE_POWERUP_ROW_INCREASE_SWITCHREELSETS = 9;
        private const int _STATE_POWERUP_ROW_INCREASE_ADD_KRONOS = 10;
        private const int _STATE_POWERUP_JACKPOT = 11;
        /// <summary>
        /// Besides naming a state, this value (12) sets the per-reel row capacity of every overlay
        /// array in InitSymbolAnimations, CleanupOverlays and RenderSymbolOverlayLayer. Twelve
        /// matches the tallest respin set, so changing the number also resizes those arrays.
        /// </summary>
        private const int _STATE_POWERUP_PAY_INCREASE = 12;
		
        private const int _STATE_SHOULD_SPIN_AGAIN = 13;
        private const int _STATE_END = 14;
		private const int _STATE_FINISHED = 15;

		#endregion

		#region Member Variables
		
        private KronosUnleashedAssetMap _assetMap_Game;
        private HydraBaseAssetMap _assetMap_HydraBase;
        private KronosUnleashedMathModel _mathModel;

        /// <summary>
        /// -1 means idle: no branch of UpdateBonusStates matches until InitBonus sets
        /// `_STATE_INIT`, and the finished state puts it back to -1.
        /// </summary>
        private int _iState = -1;

        /// <summary>
        /// Stays null until GetTotalFeatureWinAmount replaces it with the current set's dummy
        /// paylines. The guarantee and jackpot lines are appended to that list, so both must run
        /// after the total is computed, as the end state does.
        /// </summary>
        private PhantomArrayList<WinningLineInfo> _pList_WinningLines;
        /// <summary>
        /// Jackpot positions use the power-up row plus one, the same offset used for
        /// `bIsJackpotSymbol` and for the symbol image grid in GetRespinSymbolOffOfReelSet.
        /// </summary>
        private PhantomArrayList<SlotSymbolPosition> _pList_JackpotSymbols;

        /// <summary>
        /// Both line infos are recreated by InitBonus, so credits from a previous feature do not
        /// carry over. The jackpot line accumulates wheel wins across several jackpot reveals
        /// within one feature.
        /// </summary>
        private WinningLineInfo _lineInfo_Jackpot;
        private WinningLineInfo _lineInfo_BonusGuarantee;


        private bool _bIsFeatureComplete;
        private bool _bHasRespinFeatureStarted;
        private bool _bIsLastSpinOfRespinFeature;
        private bool _bHasStartedFinalSpinMusic;
        private long _lTotalFeatureWinAmount;
        #endregion

        #region Animation Tracking Member Variables
        
        /// <summary>
        /// Compared for exact equality with the per-set maximum in AreAllSubReelsLocked.
        /// SetSubReelLockedOnSet increments it on every call, whether it locks or unlocks.
        /// InitBonus therefore overwrites it with 8 after its setup loop.
        /// </summary>
        private int _iCurrentNumberOfLockedReels = -1;
        /// <summary>
        /// Holds the power-up type last returned by BonusStateRevealNextPowerup. It is written
        /// before being read in the reveal state, and this start value matches none of the branches
        /// for types 0 to 3.
        /// </summary>
        private int _iCurrentRevealedPowerUp = -23; 
        /// <summary>
        /// One entry per reel set index 0 to 6. Each equals 5 reels times that set's row count in
        /// `_iRowCountByReelSet`. For example, set 2 gives 5 × 8 = 40 and set 6 gives 5 × 12 = 60.
        /// </summary>
        private int[] _iMaxNumberOfReelsPossibleToLockOnCurrentReelSet = new int[] { 40, 40, 40, 45, 50, 55, 60 };

        // These values represent the scale values that will take us from one reelset to the next during the respin feature.
        private float[] _fStartScaleValuesPerReelSet = new float[] { 1.000f, 1.000f, 1.000f, 0.94f, 0.86f, 0.80f, 0.74f };
        /// <summary>
        /// End scale for a set is the start scale of the next set. The tall Kronos graphic and the
        /// overlays scale from one to the other during a row increase, for example set 3 goes from
        /// 0.94 to 0.86 and set 4 then starts at 0.86. Set 6 has no successor, so its start and end
        /// are equal.
        /// </summary>
        private float[] _fEndScaleValuesPerReelSet = new float[]   { 0.94f , 0.94f , 0.94f, 0.86f, 0.80f, 0.74f, 0.74f };
        /// <summary>
        /// Rows per reel for each reel set index. Indexes 0 and 1 are the sets the feature is
        /// entered from, and 2 to 6 are the respin sets of 8 to 12 rows. The loops in
        /// BonusStateSpinReels, CheckToStopNextReel and DoRowIncreasePowerUpAnimations iterate by
        /// this table.
        /// </summary>
        private int[] _iRowCountByReelSet = new int[] { 8, 8, 8, 9 , 10, 11, 12 };

        /// <summary>
        /// Milliseconds passed as the spin length to SpinAllRespinReels on non-final spins. On the
        /// final spin it is also the base stop delay for sub-reels that do not get the slow bonus
        /// stop.
        /// </summary>
        protected float _fFirstReelSpin_Duration = 1500.0f;

        #endregion

        #region Respin Member Variables

        /// <summary>
        /// When true, the 700 ms transition timers are skipped and reels resolve immediately
        /// through InstaSpinReels. The end state also broadcasts bonus-ended events only in this
        /// mode.
        /// </summary>
        private bool _bInstaSpinsEnabled;
        public bool bIsInRespinFeature;
        /// <summary>
        /// Indexed first by reel set id. The inner lists are indexed by cell as reel + row × 5, the
        /// formula used wherever a start or end location is looked up.
        /// </summary>
        private List<List<PhantomRect>> _rects_StackedColumns;
        private List<List<PhantomRect>> _rects_StackedSubReelsStartLocations;
        private List<List<PhantomRect>> _rects_StackedSubReelsEndLocations;

        /// <summary>
        /// Midpoint the tall Kronos graphic is placed at for each reel set.
        /// SetMidPointsForLargeKronosGraphic computes it, and DoRowIncreasePowerUpAnimations moves
        /// the graphic from one set's point to the next.
        /// </summary>
        private PhantomPoint[] _points_TallKronosGraphicScalingPositionsPerSet;
        private PhantomRect _rect_CenterScreen;
        private PhantomPoint _point_TallKronosStartPos;

        /// <summary>
        /// Gate for every transition in UpdateBonusStates. A state that queues a dummy action on
        /// this sprite holds the machine there until the action's time has passed.
        /// </summary>
        private PhantomSprite _sprite_DummyBonusTimer;
        /// <summary>
        /// Separate timer for the row-increase Kronos fill. The add-Kronos state leaves only once
        /// the last queued symbol's 400 ms step has elapsed on this sprite.
        /// </summary>
        private PhantomSprite _sprite_DummyRowIncreaseKronosAdded;
        private PhantomSprite _sprite_CEL_BigWinBkgOverlay;
        private PhantomSprite _sprite_TallKronosFromBaseGame;
        private PhantomSprite _sprite_TallKronosForRespins;
        private PhantomSprite _sprite_Trans_To_RespinsAE;
        private PhantomSprite _sprite_Trans_To_RespinsEFX;
        private PhantomSprite _sprite_Respin_Bkg;
        private PhantomSprite _sprite_Respin_Bkg_Ambient;
        private PhantomSprite _sprite_Respin_Kronos_IdleAE;
        private PhantomSprite _sprite_Respin_Kronos_IdleEFX;
        private PhantomSprite _sprite_Respin_Kronos_TriggerAE;
        private PhantomSprite _sprite_Respin_InfoText;
        private PhantomSprite _sprite_Respin_Counter;
        private PhantomSprite _sprite_Respin_CounterFontRect_01;
        private PhantomSprite _sprite_Respin_CounterFontRect_02;
        private PhantomSprite _sprite_Respin_Sym_Spawn_EFX;
        private PhantomSprite _sprite_Respin_PU_CycleAE;
        private PhantomSprite _sprite_Respin_PU_SelectEFX;
        private PhantomSprite _sprite_Respin_PU_Select_LightningAE;
        private PhantomSprite _sprite_Respin_PU_Select_CurrentAE;
        private PhantomSprite _sprite_WhiteBox;
        private PhantomSprite _sprite_Text_ExtraRow;
        private PhantomSprite _sprite_LionHeadTransition;
        private PhantomSprite _sprite_LionHeadTransitionEFX;
        private PhantomSprite _sprite_Sounds;
        /// <summary>
        /// Carries the transition-out duration queued by InitTransOut, and HasTransOutEnded reports
        /// when it completes.
        /// </summary>
        private PhantomSprite _sprite_TransOutTimer;
        /// <summary>
        /// Four reel frames for the 9, 10, 11 and 12 row layouts, indexed by
        /// `_iNumberOfUpgradedRowsIndex` during row increases.
        /// </summary>
        private PhantomSprite[] _sprites_ReelFrames_ExpanderAE;
        /// <summary>
        /// Spin effects indexed directly by reel set id 0 to 6. BonusStateSpinReels starts the one
        /// for the current respin set.
        /// </summary>
        private PhantomSprite[] _sprites_ReelFrameSpinEFX;

        private PhantomSprite[][] _sprites_TallKronos;
        /// <summary>
        /// Indexed as [Kronos variant][reel][row], where the variant is `iCurrentKronosSymbol` - 1.
        /// Each of the three variants has its own face per cell, so a pay upgrade can switch which
        /// set is drawn.
        /// </summary>
        private PhantomSprite[][][] _sprites_KronosFace_SpecialClipped;
        private PhantomSprite[][] _sprites_KronosLands_FireFrame;
        private PhantomSprite[][] _sprites_KronosFireFrame_EFX;
        private PhantomSprite[][] _sprites_PowerUpOrbLands;
        private PhantomSprite[][] _sprites_PowerUpOrbAE;
        private PhantomSprite[][] _sprites_PowerUpSelect;
        private PhantomSprite[][] _sprites_SpecialClippedScaleReference;
        private PhantomSprite[][] _sprites_PowerUpLightningEFX;
        /// <summary>
        /// Public so the jackpot wheel bonus can reach them. InitSymbolAnimations hands these
        /// arrays to it through SetRespinOverlayPointerSprites.
        /// </summary>
        public	 PhantomSprite[][] sprites_JackpotBlank;
        public	 PhantomSprite[][] sprites_JackpotGoldFont;


        /// <summary>
        /// Power-ups landed in the current spin, appended in landing order by
        /// OnBounceFinishedForStackedReels. BonusStateRevealNextPowerup consumes it from the front,
        /// and the reveal state loops until it is empty.
        /// </summary>
        private List<SlotSymbolPosition> _slotSymPositions_NewlyLandedPowerupPositions;
        /// <summary>
        /// New bottom-row cells created by a row increase, one per reel. The add-Kronos state
        /// removes them from the front one at a time.
        /// </summary>
        private List<SlotSymbolPosition> _slotSymPositions_RowExpandNewlyAddedKronosSymbols;
        /// <summary>
        /// Power-ups revealed as jackpots during this spin. They are passed to the jackpot wheel
        /// together once all reveals are done, then cleared when the wheel ends.
        /// </summary>
        private List<SlotSymbolPosition> _slotSymPositions_NewlyLandedJackpotPowerups;

        private PhantomArrayList<HydraReelSet> _reelSets;

        /// <summary>
        /// One mover per row increase, filled at `_iNumberOfUpgradedRowsIndex`, so at most four of
        /// the five slots are used. Null slots are skipped by every loop that updates or resets
        /// them.
        /// </summary>
        private StackedReelsetMover[] _ReelsetMover_RespinReelSets;

        /// <summary>
        /// Seven scaling control sprites, but UpdateControlSpriteAndReelSetMovers reads and writes
        /// only the first five.
        /// </summary>
        private PhantomSprite[] _sprites_Control_ReelScalingPerSet;

        private KronosUnleashAdjacentExpandBonus _expandBonus;
        private KronosUnleashPayUgradeBonus _payUpgradeBonus;

        /// <summary>
        /// Active Kronos variant, 1 to 3. It is used minus one to index
        /// `_sprites_KronosFace_SpecialClipped`, and is pushed to reel sets 2 to 6 whenever it
        /// changes.
        /// </summary>
        public int iCurrentKronosSymbol;

        private KronosUnleashedJackpotWheelBonus _jackpotWheelBonus;

        /// <summary>
        /// Power-up currently being revealed. It is set by BonusStateRevealNextPowerup and read by
        /// the expand and jackpot paths afterwards.
        /// </summary>
        private SlotSymbolPosition _symbolPostion_currentPowerUp;

        /// <summary>
        /// Reel set the feature was entered from: 1 during free spins, otherwise 0. It is hidden on
        /// the way in and restored on the way out.
        /// </summary>
        private int _iReelsetID_TransitionIntoFeatureFrom;
        /// <summary>
        /// Current respin reel set, starting at 2 and advanced by DoRowIncreaseSwitchReelSets up to
        /// 6.
        /// </summary>
        public int iCurrentRespinReelsetID;
        /// <summary>
        /// Spins taken so far, incremented when a spin starts. The reveal path therefore uses it
        /// minus one as a zero-based index into the math sequence.
        /// </summary>
        private int _iCurrentRespinNum;
        /// <summary>
        /// Spin allowance, starting at 3. IncrementMaxSpinsOnMeter adds one for each spin that
        /// locks at least one new symbol.
        /// </summary>
        private int _iTotalNumRespins;
        /// <summary>
        /// Row increases done so far, 0 to 4. It selects the expander frame and mover slot, and it
        /// blocks further increases and math lookups once it reaches 4.
        /// </summary>
        private int _iNumberOfUpgradedRowsIndex;

        private long _lTotalBet;
        private long _lBetPerLine;

        /// <summary>
        /// Scale of the tall Kronos sprite as cloned in InitBonus, restored by
        /// TransitionGraphicsOut after row increases have shrunk it.
        /// </summary>
        protected float _fTallKronosInitialScaleValue;

        /// <summary>
        /// One flag per reel so CheckToStopNextReel issues the next reel's stop only once per spin.
        /// ResetReelCheckArray clears the flags at each spin start.
        /// </summary>
        private bool[] _bHasReelStopped_8TallReelSet;
        private bool _bIsDoingFreeSpins;
        private bool _bRespinFeatureIsOccuring;
        /// <summary>
        /// These two flags limit the spin-allowance increase to one per spin, however many symbols
        /// land. IncremetSpinCountOnMeter clears both when a spin starts.
        /// </summary>
        private bool _bFoundNewSymbolThisSpin;
        private bool _bIncrementMeterOnceAlready;
        /// <summary>
        /// While true, a spin request parks the machine in `_STATE_GAFF_REELS` until
        /// SetGaffingCheat(false) is called.
        /// </summary>
        private bool _bGaffReels;
        /// <summary>
        /// One-time init guard shared by the expand, jackpot and pay-upgrade states. Only one of
        /// those states is active at a time, and each clears the flag when its sub-bonus ends, so
        /// the next one initialises again.
        /// </summary>
        private bool _bHasInitBeenCalledOnce;
        private bool _bShowAsCash;

        /// <summary>
        /// Indexed as [reel][power-up row + 1], with 9 slots per reel. InitTransOut clears slots 1
        /// to 8.
        /// </summary>
        public bool[][] bIsJackpotSymbol;

        private Action _funcAction_AddPayoutBonusDelegate;

        #endregion

        #region Cheat Vars

        /// <summary>
        /// When true, revealed power-up types come from the CHEAT fields instead of the math model.
        /// The queued `list_CHEATPowerupSequence` is drawn first, then random picks from
        /// `_list_CHEATValidPowerupChoices`.
        /// </summary>
        public bool bCHEATIsForcingPowerups;
        public int[] iCHEATNumPowerupsPicked;
        public List<int> list_CHEATPowerupSequence;
        private List<int> _list_CHEATValidPowerupChoices;
        private int[] _iCHEATNumPoweurpsRevealed;

        #endregion

        #region Class Constructors/Destructors

        /// <summary>
        /// Stores references, wires the pay-upgrade callback, then builds arrays before graphics.
        /// InitGraphics depends on `_rect_CenterScreen` being set first, and on
        /// `_sprites_TallKronos` and `_jackpotWheelBonus` being assigned first.
        /// </summary>
        public KronosUnleashedRespinFeature(

            KronosUnleashedAssetMap assetMap_Game,
            HydraBaseAssetMap assetMap_HydraBase,
            PhantomArrayList<HydraReelSet> reelSets,
            KronosUnleashedMathModel mathModel,

			PhantomSprite sprite_CEL_BigWinBkgOverlay,
			PhantomSprite[][] sprites_TallKronos,
			PhantomSprite sprite_SymAGoldExpand,
            List<List<PhantomRect>> rects_StackedColumns,
            List<List<PhantomRect>> rects_StackedSubReelsStartLocations,
            List<List<PhantomRect>> rects_StackedSubReelsEndLocations,
            KronosUnleashAdjacentExpandBonus expandBonus,
            KronosUnleashPayUgradeBonus payUpgradeBonus,
            KronosUnleashedJackpotWheelBonus jackpotWheelBonus,
            PhantomSprite sprite_LionHeadTransition,
            PhantomSprite sprite_LionHeadTransitionEFX,
            bool bInstaSpinsEnabledIn
            )
        {
            _assetMap_Game = assetMap_Game;
            _assetMap_HydraBase = assetMap_HydraBase;
            _mathModel = mathModel;

            _reelSets = reelSets;
            _rects_StackedColumns = rects_StackedColumns;
            _rects_StackedSubReelsStartLocations = rects_StackedSubReelsStartLocations;
            _rects_StackedSubReelsEndLocations = rects_StackedSubReelsEndLocations;

			_sprite_CEL_BigWinBkgOverlay  = sprite_CEL_BigWinBkgOverlay;
			_sprites_TallKronos           = sprites_TallKronos;
			_sprite_TallKronosFromBaseGame = sprite_SymAGoldExpand;

            _expandBonus = expandBonus;
            _payUpgradeBonus = payUpgradeBonus;
            _jackpotWheelBonus = jackpotWheelBonus;
            // Lets the pay-upgrade bonus change the active Kronos variant while it runs.
            // SetCurrentKronosSymbol also pushes the new value to the respin reel sets.
            _payUpgradeBonus.SetSetCurrentKronosSymbolDelegate(SetCurrentKronosSymbol);

            _sprite_LionHeadTransition = sprite_LionHeadTransition;
            _sprite_LionHeadTransitionEFX = sprite_LionHeadTransitionEFX;

            // The order matters. InitArraysAndOtherObjects sets `_rect_CenterScreen` and the
            // tall-Kronos points, and nearly every sprite built in InitGraphics is positioned from
            // that rect.
            InitArraysAndOtherObjects();
            InitGraphics();
            _bInstaSpinsEnabled = bInstaSpinsEnabledIn;
        }

        /// <summary>
        /// Allocates the per-reel flags, the jackpot grid, the overlay position lists, the five
        /// mover slots and the seven scaling control sprites. It also resets the CHEAT state and
        /// computes the tall Kronos positions.
        /// </summary>
        private void InitArraysAndOtherObjects()
        {
            _pList_JackpotSymbols = new PhantomArrayList<SlotSymbolPosition>() ;
            _bRespinFeatureIsOccuring = false;
            _bHasReelStopped_8TallReelSet = new bool[5] { false, false, false, false, false };
            bIsJackpotSymbol = new bool[5][];
            for (int i = 0; i < 5; i++)
            {
                _bHasReelStopped_8TallReelSet[ i ] = false;
                // Nine slots so a power-up row offset by one still fits in the grid.
                bIsJackpotSymbol[ i ] = new bool[9] { false, false, false, false, false, false, false, false, false };
                for ( int j = 1; j <= 8; j++)
                {
                    bIsJackpotSymbol[ i ][ j ] = false;
                }
            }

            // Screen-centre rect, the default position for the transition, background, frame and
            // overlay sprites created afterwards.
            _rect_CenterScreen = _assetMap_Game.Coords.GetRect( 0 );
            _slotSymPositions_NewlyLandedPowerupPositions = new List<SlotSymbolPosition>();
            _slotSymPositions_RowExpandNewlyAddedKronosSymbols = new List<SlotSymbolPosition>();
            _slotSymPositions_NewlyLandedJackpotPowerups = new List<SlotSymbolPosition>();
            // Each mover slot stays null until a row increase creates a mover.
            _ReelsetMover_RespinReelSets = new StackedReelsetMover[5] { null, null, null, null, null };

            _sprites_Control_ReelScalingPerSet = new PhantomSprite[7];
            for ( int i = 0; i < 7; i++ )
            {
                _sprites_Control_ReelScalingPerSet[ i ] = new PhantomSprite();
            }

            bCHEATIsForcingPowerups = false;
            iCHEATNumPowerupsPicked = new int[ 4 ];
            list_CHEATPowerupSequence = new List<int>();
            _list_CHEATValidPowerupChoices = new List<int>();

            SetMidPointsForLargeKronosGraphic();
        }

        /// <summary>
        /// Computes one point per reel set from two coordinate midpoints. It keeps the top point's
        /// x and moves y down by half the straight-line distance between them. For example, with
        /// top (200, 100) and bottom (200, 500) the distance is 400 and the result is (200, 300).
        /// This equals the true midpoint only when both points share x.
        /// </summary>
        private void SetMidPointsForLargeKronosGraphic()
        {

            // Coordinate indexes for each set's top and bottom cells. Sets 0 to 2 share the same
            // pair, so their points coincide.
            int[] iIndexForRectsAtBeginning_Top = new int[] { 26, 26, 26, 86, 146, 206, 266 };
            int[] iIndexForRectsAtBeginning_Bottom = new int[] { 19, 19, 19, 79, 139, 199, 259 };
            _points_TallKronosGraphicScalingPositionsPerSet = new PhantomPoint[ 7 ];

            for ( int i = 0; i < 7; i++ )
            {
                PhantomPoint arrayItem;
                PhantomPoint pointFrom = _assetMap_Game.Coords.GetMidPoint( iIndexForRectsAtBeginning_Top[ i ] );
                PhantomPoint pointTo   = _assetMap_Game.Coords.GetMidPoint( iIndexForRectsAtBeginning_Bottom[ i ] );
                float fDistanceBetweenPoints = PhantomUtil.GetDistanceBetweenTwoPoints( pointFrom, pointTo );
                arrayItem = new PhantomPoint( ( pointFrom.x ), ( pointFrom.y + ( fDistanceBetweenPoints / 2 ) ) );
                _points_TallKronosGraphicScalingPositionsPerSet[ i ] = arrayItem;
            }
        }

        /// <summary>
        /// Creates the transition, background, Kronos idle and trigger, frame, counter, power-up
        /// cycle and select sprites. For several after-effects compositions it swaps a composition
        /// layer for a separate sprite and has those attached layers animate with the composition.
        /// </summary>
        private void InitGraphics()
        {
            /*******dummy graphics*******/
            _sprite_DummyBonusTimer = new PhantomSprite();
            _sprite_TransOutTimer = new PhantomSprite();
            _sprite_DummyRowIncreaseKronosAdded = new PhantomSprite();

            /******* Trans To Respins graphics  *******/
            PhantomSprite sprite_field2 = new PhantomSprite( _assetMap_Game._animTilemap_Framestack );
            _sprite_Trans_To_RespinsAE = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_Trans_To_Respins_AECompData, _rect_CenterScreen.Center(), 0.000f );
           
            // Layer 0 of the transition composition is driven by the framestack sprite created
            // just above.
            _sprite_Trans_To_RespinsAE.GetAEComp().ReplaceLayerWithPhantomSprite( 0, sprite_field2, false );
            _sprite_Trans_To_RespinsAE.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            
            _sprite_Trans_To_RespinsEFX = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Trans_to_Respins, _rect_CenterScreen.Center(), 1.000f, true, true );

            /******* Respin gameplay Base graphics  *******/
            _sprite_Respin_Bkg = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_Respin_Bkg, _rect_CenterScreen.Center(), 0.000f);
            _sprite_Respin_Bkg.SetDesiredDimensions( 2.000f, 2.000f );

            _sprite_Respin_Bkg_Ambient =    PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Respin_Bkg_Ambient, _rect_CenterScreen.Center(), 1.000f, true, true ); 
            
            /* Kronos Idle Animation */
            _sprite_Respin_Kronos_IdleAE = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_Respin_Kronos_Idle_AECompData, _assetMap_Game.Coords.GetMidPoint( 14 ), 0.000f );

            _sprite_Respin_Kronos_IdleEFX = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Respin_Kronos_Idle, _assetMap_Game.Coords.GetMidPoint( 14 ), 1.000f, true, true );

            PhantomSprite PTest = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Respin_Kronos_Trigger, new PhantomPoint() , 1.000f, true, true );

            _sprite_Respin_Kronos_TriggerAE = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_Respin_Kronos_Trigger_AECompData, _assetMap_Game.Coords.GetMidPoint( 14 ), 0.000f );

            // The trigger particle built above is attached as layer 0, so starting the trigger
            // animation also plays it.
            _sprite_Respin_Kronos_TriggerAE.GetAEComp().ReplaceLayerWithPhantomSprite( 0, PTest, false );
            _sprite_Respin_Kronos_TriggerAE.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            
            // Only the first frame is reset to tile 0 here. DoRowIncreasePowerUpAnimations resets
            // each later frame just before it fades in.
            _sprites_ReelFrames_ExpanderAE = new PhantomSprite[4] { null, null, null, null };
            _sprites_ReelFrames_ExpanderAE [ 0 ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_ReelFrame_9_Tall_AECompData, _rect_CenterScreen.Center(), 0.000f );
            _sprites_ReelFrames_ExpanderAE [ 1 ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_ReelFrame_10_Tall_AECompData, _rect_CenterScreen.Center(), 0.000f );
            _sprites_ReelFrames_ExpanderAE [ 2 ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_ReelFrame_11_Tall_AECompData, _rect_CenterScreen.Center(), 0.000f );
            _sprites_ReelFrames_ExpanderAE [ 3 ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_ReelFrame_12_Tall_AECompData, _rect_CenterScreen.Center(), 0.000f );
            _sprites_ReelFrames_ExpanderAE [ 0 ].SetCurrentTile( 0 );

            // Sets 0 to 2 all use the 8-row particle, so any of those ids starts an 8-row effect.
            _sprites_ReelFrameSpinEFX = new PhantomSprite[ 7 ];
            _sprites_ReelFrameSpinEFX [ 0 ] = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Respin_ReelFrame_8Tall, _rect_CenterScreen.Center(), 1.000f, true, true );
            _sprites_ReelFrameSpinEFX [ 1 ] = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Respin_ReelFrame_8Tall, _rect_CenterScreen.Center(), 1.000f, true, true );
            _sprites_ReelFrameSpinEFX [ 2 ] = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Respin_ReelFrame_8Tall, _rect_CenterScreen.Center(), 1.000f, true, true );
            _sprites_ReelFrameSpinEFX [ 3 ] = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Respin_ReelFrame_9Tall, _rect_CenterScreen.Center(), 1.000f, true, true );
            _sprites_ReelFrameSpinEFX [ 4 ] = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Respin_ReelFrame_10Tall, _rect_CenterScreen.Center(), 1.000f, true, true );
            _sprites_ReelFrameSpinEFX [ 5 ] = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Respin_ReelFrame_11Tall, _rect_CenterScreen.Center(), 1.000f, true, true );
            _sprites_ReelFrameSpinEFX [ 6 ] = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Respin_ReelFrame_12Tall, _rect_CenterScreen.Center(), 1.000f, true, true );

            _sprite_Respin_InfoText = PhantomSpriteFactory.CreateTextureSprite( _assetMap_Game._texture_Respin_InfoText, _assetMap_Game.Coords.GetMidPoint( 315 ), 0.000f);
            _sprite_Respin_Counter = PhantomSpriteFactory.CreateTextureSprite( _assetMap_Game._texture_Respin_Counter, _assetMap_Game.Coords.GetMidPoint( 316 ) , 0.000f);
            // Counter fonts start empty. InitBonus writes the spin count and allowance before they
            // are faded in.
            _sprite_Respin_CounterFontRect_01 = PhantomSpriteFactory.CreateFontSprite( _assetMap_Game.font_White_Jackpot_Tally, _assetMap_Game.Coords.GetMidPoint( 317 ), 0.000f, string.Empty, 1.000f);
            _sprite_Respin_CounterFontRect_02 = PhantomSpriteFactory.CreateFontSprite( _assetMap_Game.font_White_Jackpot_Tally, _assetMap_Game.Coords.GetMidPoint( 318 ), 0.000f, string.Empty, 1.000f);
            _sprite_Respin_Sym_Spawn_EFX = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Respin_Sym_Spawn_EFX, _assetMap_Game.Coords.GetMidPoint( 316 ), 1.000f , true, true );

            _sprite_Respin_PU_CycleAE = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_Respin_PU_Cycle_AECompData, _rect_CenterScreen.Center(), 0.000f );
            _sprite_Respin_PU_SelectEFX = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Respin_PU_Select, new PhantomPoint() , 1.000f, true, true );

            //Animation Table 1C
            PhantomSprite sprite_LightningField = new PhantomSprite( _assetMap_Game._animTilemap_Framestack );
            _sprite_Respin_PU_Select_LightningAE = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_Respin_PU_Select_Lightning_AECompData, _rect_CenterScreen.Center(), 0.000f );
            // The same lightning field sprite fills layers 0 to 3. EnableRandomLightningLayer
            // later leaves exactly one of them enabled.
            for ( int j = 0; j < 4; j++ )
            {
                _sprite_Respin_PU_Select_LightningAE.GetAEComp().ReplaceLayerWithPhantomSprite( j, sprite_LightningField, false );
            }
            _sprite_Respin_PU_Select_LightningAE.GetAEComp().SetAttachedLayersToAnimateSimultaneously( true );

            // Placeholder only. SetPowerUpOrbSelectSymbolOverlay replaces it with a clone of the
            // cell's select sprite on every reveal.
            _sprite_Respin_PU_Select_CurrentAE = new PhantomSprite();

            _sprite_WhiteBox = PhantomSpriteFactory.CreateTextureSprite( _assetMap_HydraBase.pTexture_whiteBox, _rect_CenterScreen.Center(), 0.000f );
            _sprite_WhiteBox.SetDesiredDimensions( 1.000f, 1.000f );

            //AnimationTable Ext Row Text
            PhantomSprite sprite_SlashParticle = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Respin_PU_Text_Extend.Clone(), _rect_CenterScreen.Center(), 1.000f, true, true );
            _sprite_Text_ExtraRow = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_Respin_PU_Text_Extend_AECompData, _rect_CenterScreen.Center(), 0.000f );
            _sprite_Text_ExtraRow.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            // Layer 2 of the extra-row text composition carries the slash particle.
            _sprite_Text_ExtraRow.GetAEComp().ReplaceLayerWithPhantomSprite( 2, sprite_SlashParticle, false );

            InitSymbolAnimations();

            _sprite_Sounds = new PhantomSprite();
            // Placeholder only. InitBonus replaces it with a clone of the tall Kronos frame each
            // time the feature starts.
            _sprite_TallKronosForRespins = new PhantomSprite();
        }

        /// <summary>
        /// Allocates every per-cell overlay as [reel 0..4][row 0..11], plus the three Kronos face
        /// variants. These arrays are indexed by reel and row throughout the feature, and power-up
        /// landings later replace some of their elements.
        /// </summary>
        private void InitSymbolAnimations()
        {
            _sprites_KronosFace_SpecialClipped = new PhantomSprite[3][][];
            _sprites_KronosFace_SpecialClipped[0] = new PhantomSprite[5][];
            _sprites_KronosFace_SpecialClipped[1] = new PhantomSprite[5][];
            _sprites_KronosFace_SpecialClipped[2] = new PhantomSprite[5][];
            _sprites_KronosLands_FireFrame = new PhantomSprite[5][];
            _sprites_KronosFireFrame_EFX = new PhantomSprite[5][];
            _sprites_PowerUpOrbLands = new PhantomSprite[5][];
            _sprites_PowerUpOrbAE = new PhantomSprite[5][];
            _sprites_PowerUpSelect = new PhantomSprite[5][];
            _sprites_SpecialClippedScaleReference = new PhantomSprite[5][];
            _sprites_PowerUpLightningEFX = new PhantomSprite[5][];
            sprites_JackpotBlank = new PhantomSprite[5][];
            sprites_JackpotGoldFont = new PhantomSprite[5][];
            for ( int i = 0; i < 5; i++ )
            {
                // Row capacity per reel, 12, enough for the tallest respin set.
                int iMaxSymbolCountForReel = _STATE_POWERUP_PAY_INCREASE;
                _sprites_KronosFace_SpecialClipped[0][i] = new PhantomSprite[iMaxSymbolCountForReel];
                _sprites_KronosFace_SpecialClipped[1][i] = new PhantomSprite[iMaxSymbolCountForReel];
                _sprites_KronosFace_SpecialClipped[2][i] = new PhantomSprite[iMaxSymbolCountForReel];
                _sprites_KronosLands_FireFrame[i] = new PhantomSprite[iMaxSymbolCountForReel];
                _sprites_KronosFireFrame_EFX[i] = new PhantomSprite[iMaxSymbolCountForReel];
                _sprites_PowerUpOrbLands[i] = new PhantomSprite[iMaxSymbolCountForReel];
                _sprites_PowerUpOrbAE[i] = new PhantomSprite[iMaxSymbolCountForReel];
                _sprites_PowerUpSelect[i] = new PhantomSprite[iMaxSymbolCountForReel];
                _sprites_SpecialClippedScaleReference[i] = new PhantomSprite[iMaxSymbolCountForReel];
                _sprites_PowerUpLightningEFX[i] = new PhantomSprite[iMaxSymbolCountForReel];
                sprites_JackpotBlank[ i ] = new PhantomSprite[ iMaxSymbolCountForReel ];
                sprites_JackpotGoldFont[ i ] = new PhantomSprite[ iMaxSymbolCountForReel ];
                for ( int j = 0; j < iMaxSymbolCountForReel; j++)
                {
                    for ( int k = 0; k < 3; k++ )
                    {
                        // Each face is cloned from the variant's first tall Kronos sprite, faded
                        // out and already animating. A later QueueFade to 1 then shows it
                        // mid-animation without a separate start call.
                        _sprites_KronosFace_SpecialClipped[ k ][ i ][ j ] = _sprites_TallKronos[ k ][ 0 ].Clone();

                        _sprites_KronosFace_SpecialClipped[ k ][ i ][ j ].SetFadeLevel( 0f );
                        _sprites_KronosFace_SpecialClipped[ k ][ i ][ j ].StartAnimation();
                    }

                    PhantomSprite particleTrailSprite = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Respin_Sym_A_Land_Trail.Clone(), new PhantomPoint(), 1.000f, false, true );
                    AnimatingAEComposition aeCompForKronosLandedIntoPosition_Field1 = _assetMap_Game._aeComp_Respin_Sym_A_Land_AECompData.Clone();

                    aeCompForKronosLandedIntoPosition_Field1.ReplaceLayerWithPhantomSprite( 0, particleTrailSprite, false );
                    aeCompForKronosLandedIntoPosition_Field1.SetAttachedLayersToAnimateSimultaneously( true );

                    _sprites_KronosLands_FireFrame[ i ][ j ] = PhantomSpriteFactory.CreateAnimatingAECompSprite( aeCompForKronosLandedIntoPosition_Field1, _rect_CenterScreen.Center(), 0.000f );

                    _sprites_KronosFireFrame_EFX[ i ][ j ] = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Respin_Sym_A_Land_Static.Clone(), _rect_CenterScreen.Center(), 1.000f, false, true );

                    // Taken from the asset map's pool. Each landing replaces it, and
                    // CleanupOverlays releases the pool, so these first instances are placeholders
                    // until a power-up lands.
                    PhantomSprite PhantomSpriteForPowerupLand = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game.GetNextPooledAECompFor_RespinsSymPUOrbLand(), _rect_CenterScreen.Center(), 1.000f );
                    PhantomSpriteForPowerupLand.SetVisible( false );
                    _sprites_PowerUpOrbLands[ i ][ j ] = PhantomSpriteForPowerupLand;

                    particleTrailSprite = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Respin_Sym_PU_Orb.Clone(), new PhantomPoint(), 1.000f, true, true );
                    AnimatingAEComposition animationTilemapForPowerupOrb_Field1 = _assetMap_Game._aeComp_Respins_Sym_PU_Orb_AECompData.Clone();

                    animationTilemapForPowerupOrb_Field1.ReplaceLayerWithPhantomSprite( 1, particleTrailSprite, false );
                    animationTilemapForPowerupOrb_Field1.SetAttachedLayersToAnimateSimultaneously( true );
                    
                    PhantomSprite powerupAECompSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite( animationTilemapForPowerupOrb_Field1, _rect_CenterScreen.Center(), 0.000f );
                    _sprites_PowerUpOrbAE[ i ][ j ] = powerupAECompSprite;
                    AnimatingAEComposition animationTilemapForPowerupSelect_Field2 = _assetMap_Game._aeComp_Respin_PU_Select_AECompData.Clone();
                    PhantomSprite powerupSelectSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite( animationTilemapForPowerupSelect_Field2, _rect_CenterScreen.Center(), 0.000f );
                    _sprites_PowerUpSelect[ i ][ j ] = powerupSelectSprite;
                    _sprites_PowerUpLightningEFX[ i ][ j ] = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Respins_Sym_PU_Orb_Land.Clone(), _rect_CenterScreen.Center(), 1.000f, true, true );

                    // Width of coordinate rect 325 caps how wide the jackpot amount text may draw.
                    float fLimitWidth = _assetMap_Game.Coords.GetRect( 325 ).w;
                    PhantomSprite sprite_Jackpot_Blank = PhantomSpriteFactory.CreateTextureSprite( _assetMap_Game._texture_JackpotBlank, new PhantomPoint() , 1.000f ).Clone();
                    PhantomSprite sprite_JackpotFont = PhantomSpriteFactory.CreateFontSprite( _assetMap_Game.font_Gold_Font, new PhantomPoint() , 1.000f, string.Empty, 1.0f ).Clone();
                    // Base font scale 0.5. The row-increase scaling multiplies by the same 0.5 so
                    // the text keeps its size relative to the cell.
                    sprite_JackpotFont.SetScale( 0.5f );
                    sprites_JackpotBlank[ i ][ j ] = sprite_Jackpot_Blank;
                    sprites_JackpotBlank[ i ][ j ].SetFadeLevel( 0.0f );
                    sprites_JackpotGoldFont[ i ][ j ] = sprite_JackpotFont;
                    sprites_JackpotGoldFont[ i ][ j ].SetFadeLevel( 0.0f );
                    sprites_JackpotGoldFont[ i ][ j ].SetDrawWithinWidth( fLimitWidth );

                    _sprites_SpecialClippedScaleReference[ i ][ j ] = new PhantomSprite();
                    _sprites_SpecialClippedScaleReference[ i ][ j ].SetScale( 1.000f );
                }
            }
            // The jackpot wheel bonus receives these three arrays, so it can position and reveal
            // the select and jackpot overlays of each cell.
            _jackpotWheelBonus.SetRespinOverlayPointerSprites( _sprites_PowerUpSelect, sprites_JackpotBlank, sprites_JackpotGoldFont );
        }

        #endregion

        #region Class Functions
        /// <summary>
        /// Returns true if the respin bonus feature has completed.
        /// </summary>
        public bool IsFeatureComplete()
        {
            // True from the frame after the finished state until the next InitBonus.
            return _bIsFeatureComplete;
        }

        public bool IsFeatureOccuring()
        {
            // True between TransitionGraphicsIn and TransitionGraphicsOut. RenderReelPlateLayer
            // uses it to decide whether to draw the big-win overlay.
            return _bRespinFeatureIsOccuring;
        }

        /// <summary>
        /// Initializes the bonus object with needed values from slot client.
        /// </summary>
        public void InitBonus( bool bIsDoingFreeSpins, long lTotalBet, long lBetPerLine, bool bShowAsCash )
        {
            // Resets the per-feature flags and line infos. This must run before each feature,
            // because the end state and the reveal path accumulate into these fields.
            _bIsFeatureComplete             = false;
            _bIsLastSpinOfRespinFeature     = false;
            _bHasStartedFinalSpinMusic      = false;
            _bIsDoingFreeSpins              = bIsDoingFreeSpins;
            bIsInRespinFeature              = true;
            _bShowAsCash                    = bShowAsCash;
            _lineInfo_Jackpot               = new WinningLineInfo();
            _lineInfo_BonusGuarantee        = new WinningLineInfo();
            _pList_JackpotSymbols.Clear();

            _iReelsetID_TransitionIntoFeatureFrom = _bIsDoingFreeSpins ? 1 : 0;
            // Every feature starts on the 8-row set 2, at spin 0 of 3, with Kronos variant 1.
            iCurrentRespinReelsetID                = 2;
            _iCurrentRespinNum                     = 0;
            _iTotalNumRespins                      = 3; 
            iCurrentKronosSymbol                   = 1;
            SetKronosSymbolIndicesOnReelSet();

            _iCurrentRevealedPowerUp               = -23;
            _iNumberOfUpgradedRowsIndex            = 0;

            // Initial text is "000" + "0" = "0000". After the first spin IncremetSpinCountOnMeter
            // writes just "1".
            _sprite_Respin_CounterFontRect_01.SetText( "000" + _iCurrentRespinNum.ToString() );
            _sprite_Respin_CounterFontRect_02.SetText( _iTotalNumRespins.ToString() );

            _lTotalBet = lTotalBet;
            _lBetPerLine = lBetPerLine;

            // The respin tall Kronos starts where the base game's tall Kronos sprite sits, so the
            // swap in TransitionGraphicsIn is seamless.
            _point_TallKronosStartPos = _sprite_TallKronosFromBaseGame.GetMidPosition();
            
            // Frame 7 of variant 0 is cloned and hidden until TransitionGraphicsIn fades it in and
            // hides the base game sprite.
            _sprite_TallKronosForRespins = _sprites_TallKronos[ 0 ][ 7 ].Clone();
            _sprite_TallKronosForRespins.SetMidPosition( _point_TallKronosStartPos );
            _sprite_TallKronosForRespins.SetFadeLevel( 0.000f );
            // Captured so TransitionGraphicsOut can undo the shrinking applied by row increases.
            _fTallKronosInitialScaleValue = _sprite_TallKronosForRespins.GetScale();
            // Sets 2 to 6 are prepared here. Reel 0 is locked on its first 8 rows (the tall Kronos
            // column), and every other cell starts unlocked. Only set 2's reel 0 gets Kronos symbols
            // set. Larger sets take their symbols from the row-increase copy.
            for ( int j = 2; j < 7 ; j++ )
            {
                for ( int i = 0; i <= 4; i++ )
                {
                    for (int k = 0; k < _iRowCountByReelSet[ j ]; k++)
                    {
                        if ( i == 0 && k < 8 )
                        {
                            ( ( _reelSets.At( iCurrentRespinReelsetID ).GetReel( 0 ) as HydraStackedSlotReel ).GetSubReel( k ) ).SetSymbolType( 1, 1 );
                            SetSubReelLockedOnSet( j, i, k, true );
                        }
                        else
                        {
                            SetSubReelLockedOnSet( j, i, k, false );
                        }
                    }
                }
            }

            // Clears movers left from a previous feature, so UpdateControlSpriteAndReelSetMovers
            // does not replay old row increases.
            for (int i = 0; i < 5; i++)
            {
                _ReelsetMover_RespinReelSets[ i ] = null;
            }

            // The loop above called SetSubReelLockedOnSet once per cell and bumped the counter each
            // time. The counter is reset here to the 8 locked cells of reel 0 on set 2.
            _iCurrentNumberOfLockedReels = 8;

            // All four power-up types become valid choices again, and the per-type reveal counts
            // start at zero for this feature.
            _list_CHEATValidPowerupChoices.Clear();
            for ( int i = 0; i < 4; i++ )
            {
                _list_CHEATValidPowerupChoices.Add( i );
            }
            _iCHEATNumPoweurpsRevealed = new int[ 4 ];

            // Arms the state machine. From here UpdateBonusStates advances as soon as the dummy
            // timer has no pending actions.
            _iState = _STATE_INIT;
        }

        /// <summary>
        /// Called per frame to evalutate castcade state and transition into the next state.
        /// </summary>
        public void UpdateBonusStates()
        {
            // Each call runs at most one branch because of the else-if chain, so every transition
            // takes at least one frame. The transition animation itself is not played here:
            // BonusStateTransitionIntoRespins is a separate public call.
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if ( _sprite_DummyBonusTimer.ActionsComplete() && _iState == _STATE_INIT ) // Transitioning IN
            {
                _iState = _STATE_TRANS_IN_RESPIN;
            }
            else if ( _sprite_DummyBonusTimer.ActionsComplete() && _iState == _STATE_TRANS_IN_RESPIN ) // Transitioning IN
            {
                _iState = _STATE_SPIN_REELS_INIT;

            }
            else if ( _sprite_DummyBonusTimer.ActionsComplete() && _iState == _STATE_SPIN_REELS_INIT ) // Start Spins
            {
                // With gaffing on, the spin is deferred. The gaff state loops back here once
                // `_bGaffReels` is false again.
                if ( _bGaffReels == true )
                {
                    _iState = _STATE_GAFF_REELS;
                }
                else
                {
                    // BonusStateSpinReels increments the spin counter. On a final spin it also
                    // queues dummy actions that hold the stop state until the slow stops finish.
                    BonusStateSpinReels( fTime );
                    _iState = _STATE_SPIN_REELS_STOP;
                }
            }
            else if ( _sprite_DummyBonusTimer.ActionsComplete() && _iState == _STATE_SPIN_REELS_STOP ) // Stop Spins after delay as they're set
            {
                // Polls the stop cascade every frame. Once no reel of the current set is spinning,
                // a 750 ms pause is queued before reveals start.
                CheckToStopNextReel();
                if ( _reelSets.At( iCurrentRespinReelsetID ).AnyReelIsSpinning() == false )
                {
                    _sprite_DummyBonusTimer.QueueDummyAction( fTime, 750.0f );
                    _iState = _STATE_DONE_SPINNING;
                }
            }
            else if ( _sprite_DummyBonusTimer.ActionsComplete() && _iState == _STATE_DONE_SPINNING ) // Dummy state to transition to _STATE_REVEAL_POWERUP
            {
                _iState = _STATE_REVEAL_POWERUP;
            }
            else if ( _sprite_DummyBonusTimer.ActionsComplete() && _iState == _STATE_REVEAL_POWERUP ) // Reveal powerups inter loop that may end on _STATE_POWERUP course.
            {
                // Each pass pops one power-up and queues its reveal animation on the dummy timer.
                // Expand (0), row increase (1) and pay increase (3) branch to their states, which
                // return here. A jackpot (2) stays in this state and is only recorded, so all
                // jackpots of a spin are played together after every reveal.
                if ( _slotSymPositions_NewlyLandedPowerupPositions.Count > 0 )
                {
                    _iCurrentRevealedPowerUp = BonusStateRevealNextPowerup( fTime );
                    if ( _iCurrentRevealedPowerUp == 0 )
                    {
                        _iState = _STATE_POWERUP_EXPAND;
                    }
                    else if ( _iCurrentRevealedPowerUp == 1 )
                    {
                        _iState = _STATE_POWERUP_ROW_INCREASE_ANIM;
                    }
                    else if ( _iCurrentRevealedPowerUp == 2 )
                    {
                        _slotSymPositions_NewlyLandedJackpotPowerups.Add( _symbolPostion_currentPowerUp );
                        // The grid is written at row + 1, matching the offset stored in
                        // `_pList_JackpotSymbols` on the next line.
                        bIsJackpotSymbol[ _symbolPostion_currentPowerUp.reel ][ _symbolPostion_currentPowerUp.row + 1 ] = true;
                        _pList_JackpotSymbols.Add( new SlotSymbolPosition( _symbolPostion_currentPowerUp.reel, _symbolPostion_currentPowerUp.row + 1 ) );
                    }
                    else if ( _iCurrentRevealedPowerUp == 3 )
                    {
                        _iState = _STATE_POWERUP_PAY_INCREASE;
                    }
                }
                else if ( _slotSymPositions_NewlyLandedPowerupPositions.Count == 0 )
                {
                    // Reached once every power-up of the spin has been revealed. The jackpot wheel
                    // runs at most once per spin, covering all recorded jackpots, before the
                    // spin-again check.
                    if ( _slotSymPositions_NewlyLandedJackpotPowerups.Count() > 0)
                    {
                        _iState = _STATE_POWERUP_JACKPOT;
                    }
                    else
                    {
                        _iState = _STATE_SHOULD_SPIN_AGAIN;
                    }

                }
            }
            else if ( _sprite_DummyBonusTimer.ActionsComplete() && _iState == _STATE_POWERUP_EXPAND )// Run Expand Bonus Adjacent State
            {
                // The first frame in this state starts the expand bonus on the current power-up.
                // Later frames poll it until it ends and then return to revealing.
                if ( _bHasInitBeenCalledOnce == false )
                {
                    _bHasInitBeenCalledOnce = true;
                    _expandBonus.InitBonus( _reelSets[ iCurrentRespinReelsetID ] as HydraStackedReelsReelSet, _sprites_KronosFace_SpecialClipped, _symbolPostion_currentPowerUp, iCurrentKronosSymbol );
                }
                else
                {
                    if ( _expandBonus.HasFeatureEnded() )
                    {
                        _bHasInitBeenCalledOnce = false;
                        _iState = _STATE_REVEAL_POWERUP;
                    }
                }
            }
            else if ( _sprite_DummyBonusTimer.ActionsComplete() && _iState == _STATE_POWERUP_ROW_INCREASE_ANIM ) // DoRowIncreasePowerUpAnimations
            {
                // A row increase runs in three states: queue the animations, switch to the taller
                // reel set, then fill the new bottom row with Kronos symbols one cell at a time.
                DoRowIncreasePowerUpAnimations( fTime );
                _iState = _STATE_POWERUP_ROW_INCREASE_SWITCHREELSETS;
            }
            else if ( _sprite_DummyBonusTimer.ActionsComplete() && _iState == _STATE_POWERUP_ROW_INCREASE_SWITCHREELSETS ) // DoRowIncreaseSwitchReelSets
            {
                DoRowIncreaseSwitchReelSets();
                _iState = _STATE_POWERUP_ROW_INCREASE_ADD_KRONOS;
            }
            else if ( _sprite_DummyBonusTimer.ActionsComplete() && _iState == _STATE_POWERUP_ROW_INCREASE_ADD_KRONOS) //DoRowIncreaseAddKronos
            {
                // Each pass adds one queued Kronos and queues a 400 ms dummy action. The five
                // cells of a new row therefore appear one after another about 400 ms apart.
                if ( _slotSymPositions_RowExpandNewlyAddedKronosSymbols.Count > 0 )
                {
                    DoRowIncreaseAddKronos( fTime );
                    _slotSymPositions_RowExpandNewlyAddedKronosSymbols.RemoveAt( 0 );
                }
                else
                {
                    // With the list empty, the state waits for the last 400 ms step on the
                    // separate Kronos timer before returning to reveals.
                    _slotSymPositions_RowExpandNewlyAddedKronosSymbols.Clear();
                    if ( _sprite_DummyRowIncreaseKronosAdded.ActionsComplete() )
                    {
                        _iState = _STATE_REVEAL_POWERUP;
                    }
                }
            }
            else if ( _sprite_DummyBonusTimer.ActionsComplete() && _iState == _STATE_POWERUP_JACKPOT ) // Run Jackpot Wheel Bonus State
            {
                // Respin music fades out over 2000 ms while the wheel plays. When the wheel ends,
                // the music fades back in: the final-spin track returns to 100 only if the
                // last-spin flag is set, otherwise to 0. The wheel's win is added to the jackpot
                // line and the jackpot list is cleared.
                if ( _bHasInitBeenCalledOnce == false )
                {
                    _bHasInitBeenCalledOnce = true;
                    _sprite_Sounds.QueueFadeOutSound( fTime, 2000.0f, _assetMap_Game.sample_RESPIN_MUSIC, true ) ;
                    _sprite_Sounds.QueueFadeOutSound( fTime, 2000.0f, _assetMap_Game.sample_RESPIN_MUSIC_FINAL_SPIN, true ) ;
                    _jackpotWheelBonus.InitBonus( _reelSets[ iCurrentRespinReelsetID ] as HydraStackedReelsReelSet, _slotSymPositions_NewlyLandedJackpotPowerups, _lTotalBet, _lBetPerLine, _bShowAsCash );
                }
                else
                {
                    if ( _jackpotWheelBonus.HasFeatureEnded() )
                    {
                        _bHasInitBeenCalledOnce = false;
                        _sprite_Sounds.QueueFadeInSound( fTime, 2000.0f, _assetMap_Game.sample_RESPIN_MUSIC, true, 100 );
                        _sprite_Sounds.QueueFadeInSound( fTime, 2000.0f, _assetMap_Game.sample_RESPIN_MUSIC_FINAL_SPIN, true, _bIsLastSpinOfRespinFeature ? 100 : 0 );
                        _lineInfo_Jackpot.creditsWon += _jackpotWheelBonus.GetTotalFeatureWinAmount();
                        _slotSymPositions_NewlyLandedJackpotPowerups.Clear();
                        _iState = _STATE_SHOULD_SPIN_AGAIN;
                    }
                }
                // Runs on every frame in this state, including the frame the wheel is initialised
                // and the frame it is found ended.
                _jackpotWheelBonus.UpdateBonus();
            }
            else if ( _sprite_DummyBonusTimer.ActionsComplete() && _iState == _STATE_POWERUP_PAY_INCREASE ) // Run Pay Upgrade Bonus State
            {
                // On the first frame the pay-upgrade bonus is started with the current variant.
                // When it reports done, the possibly upgraded variant is read back and pushed to
                // the reel sets.
                if ( _bHasInitBeenCalledOnce == false )
                {
                    _bHasInitBeenCalledOnce = true;
                    _payUpgradeBonus.InitBonus( iCurrentKronosSymbol, _sprite_TallKronosForRespins, _sprites_KronosFace_SpecialClipped );
                }
                else
                {
                    if ( _payUpgradeBonus.HasFeatureEnded( _reelSets[ iCurrentRespinReelsetID] as HydraStackedReelsReelSet ) == true )
                    {
                        _bHasInitBeenCalledOnce = false;
                        iCurrentKronosSymbol = _payUpgradeBonus.GetCurrentKronosSymbol();
                        SetKronosSymbolIndicesOnReelSet();
                        _iState = _STATE_REVEAL_POWERUP;
                    }
                }
            }
            else if ( _sprite_DummyBonusTimer.ActionsComplete() && _iState == _STATE_SHOULD_SPIN_AGAIN)// Should Spin Again State. Is it the last spin or are we done?
            {
                // IsItTheLastSpin is called for the flag it sets: with an allowance of 3, after
                // the second spin the counter is 2 = 3 - 1, so the third spin takes the final-spin
                // path. The flag stays set until the next InitBonus. Play continues only while
                // spins remain and the current set is not fully locked.
                bool bIsFullyLocked = AreAllSubReelsLocked();
                bool bIsItTheLastSpin = IsItTheLastSpin();
                if ( DoesPlayerHaveSpinsLeftInRespinMeter() == true && bIsFullyLocked == false )
                {
                    _iState = _STATE_SPIN_REELS_INIT;
                }
                else
                {
                    _iState = _STATE_END;
                }
            }
            else if ( _sprite_DummyBonusTimer.ActionsComplete() && _iState == _STATE_GAFF_REELS )// Reveal gaffing of reels
            {
                if ( _bGaffReels == false )
                {
                    _iState = _STATE_SPIN_REELS_INIT;
                }
            }
            else if ( _sprite_DummyBonusTimer.ActionsComplete() && _iState == _STATE_END ) // End of bonus state where conetnts are removed and callback data.
            {
                // The total must be computed before the guarantee and jackpot lines.
                // GetTotalFeatureWinAmount also creates `_pList_WinningLines`, which both of those
                // methods append to.
                ResetBonus();
                _lTotalFeatureWinAmount = GetTotalFeatureWinAmount();
                // With insta-spins on, a bonus-ended event is broadcast with the larger of the
                // feature win and the total bet, using code 107 during free spins and 7 otherwise.
                // For example, a win of 40 against a bet of 100 broadcasts 100.
                if ( _bInstaSpinsEnabled == true )
                {
                    if ( _bIsDoingFreeSpins == true )
                    {
                        if ( _lTotalFeatureWinAmount < _lTotalBet )
                        {
                            SlotEventDispatcher.Broadcast( new SlotEventBonusEnded( _lTotalBet, 1, false, _bIsDoingFreeSpins, 107 ) );
                        }
                        else
                        {
                            SlotEventDispatcher.Broadcast( new SlotEventBonusEnded( _lTotalFeatureWinAmount, 1, false, _bIsDoingFreeSpins, 107 ) );
                        }
                    }
                    else
                    {
                        if ( _lTotalFeatureWinAmount < _lTotalBet )
                        {
                            SlotEventDispatcher.Broadcast( new SlotEventBonusEnded( _lTotalBet, 1, false, _bIsDoingFreeSpins, 7 ) );
                        }
                        else
                        {
                            SlotEventDispatcher.Broadcast( new SlotEventBonusEnded( _lTotalFeatureWinAmount, 1, false, _bIsDoingFreeSpins, 7 ) );
                        }
                    }
                }

                // Tops the win up to the total bet. A win of 40 against a bet of 100 adds a
                // guarantee line of 60.
                if ( _lTotalFeatureWinAmount < _lTotalBet)
                {
                    AddWinningLineForBonusGuarantee();
                }
                // Jackpot credits get their own winning line. With insta-spins on they also get a
                // second broadcast with code 157 during free spins and 57 otherwise.
                if ( _lineInfo_Jackpot.creditsWon > 0 )
                {
                    AddWinningLineForJackpot();
                    if ( _bInstaSpinsEnabled == true )
                    {
                        if ( _bIsDoingFreeSpins == true )
                        {
                            SlotEventDispatcher.Broadcast( new SlotEventBonusEnded( _lineInfo_Jackpot.creditsWon, 1, false, _bIsDoingFreeSpins, 157 ) );
                        }
                        else
                        {
                            SlotEventDispatcher.Broadcast( new SlotEventBonusEnded( _lineInfo_Jackpot.creditsWon, 1, false, _bIsDoingFreeSpins, 57 ) );
                        }
                    }
                }

                // Both music tracks fade over 250 ms and are stopped when the fade ends. The HUD
                // fades out at the same time.
                _sprite_Sounds.QueueFadeOutSound( fTime, 250.0f, _assetMap_Game.sample_RESPIN_MUSIC, true ) ;
                _sprite_Sounds.QueueFadeOutSound( fTime, 250.0f, _assetMap_Game.sample_RESPIN_MUSIC_FINAL_SPIN, true ) ;
                _sprite_Sounds.QueueStopSound( fTime + 250.0f, _assetMap_Game.sample_RESPIN_MUSIC);
                _sprite_Sounds.QueueStopSound( fTime + 250.0f, _assetMap_Game.sample_RESPIN_MUSIC_FINAL_SPIN);
                _sprite_Sounds.QueuePlaySound( fTime, _assetMap_Game.sample_RESPIN_END_HHSR_FX );
                _sprite_Respin_InfoText.QueueFade( fTime, 1.000f, 0.000f, 0.000f );
                _sprite_Respin_Counter.QueueFade( fTime, 1.000f, 0.000f, 0.000f );
                _sprite_Respin_CounterFontRect_01.QueueFade( fTime, 1.000f, 0.000f, 0.000f );
                _sprite_Respin_CounterFontRect_02.QueueFade( fTime, 1.000f, 0.000f, 0.000f );

                // The finished state only marks completion on the next frame, so IsFeatureComplete
                // turns true one frame after the end work is queued.
                _iState = _STATE_FINISHED;
            }
            else if ( _sprite_DummyBonusTimer.ActionsComplete() && _iState == _STATE_FINISHED )// Bonus ended.
            {
                _bIsFeatureComplete = true;
                _iState = -1;
            }
        }

        /// <summary>
        /// Plays a 700 ms flash, then swaps reel sets and graphics in TransitionGraphicsIn. It uses
        /// a HydraTime timer (id 101) normally, or calls it at once with insta-spins. The
        /// zero-length dummy action leaves the state timer free.
        /// </summary>
        public void BonusStateTransitionIntoRespins( float fTime )
        {
            this._sprite_Trans_To_RespinsAE.QueueFade( fTime, 0.000f, 1.000f, 0.000f );
            this._sprite_Trans_To_RespinsAE.QueueStartAnimation( fTime );
            _sprite_Sounds.QueuePlaySound( fTime, _assetMap_Game.sample_RESPIN_LIGHTNING_FX );
            this._sprite_Trans_To_RespinsEFX.QueueStartAnimation( fTime );
            this._sprite_Trans_To_RespinsAE.QueueStopAnimation( fTime + 700.0f );
            this._sprite_Trans_To_RespinsAE.QueueFade( fTime + 700.0f, 1.000f, 0.000f, 0.000f );

            if ( _bInstaSpinsEnabled == false )
            {
                HydraTime.StartTimer( 700.0f, false, 101, TransitionGraphicsIn );
            }
            else
            {
                TransitionGraphicsIn();
            }
            _sprite_DummyBonusTimer.QueueDummyAction( fTime, 0 ); // Go next state immediately.
        }

        /// <summary>
        /// Stops reels 1 to 4 of the entry set and hides and deactivates it. It then activates the
        /// current respin set, shows the respin backdrop, Kronos idle and HUD, and starts both
        /// music tracks.
        /// </summary>
        private void TransitionGraphicsIn()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            _bRespinFeatureIsOccuring = true;
            for (int i = 1;i<5;i++)
            {
                _reelSets.At( _iReelsetID_TransitionIntoFeatureFrom ).StopReel( i , 0.0f );
            }
            _reelSets.At( _iReelsetID_TransitionIntoFeatureFrom ).SetIsActive( false );
            _reelSets.At( _iReelsetID_TransitionIntoFeatureFrom ).SetDoBroadcastLineInfo( false );
            _reelSets.At( _iReelsetID_TransitionIntoFeatureFrom ).SetIsVisible( false );

            _reelSets.At( iCurrentRespinReelsetID ).SetIsActive( true );
            _reelSets.At( iCurrentRespinReelsetID ).SetDoBroadcastLineInfo( true );
            _reelSets.At( iCurrentRespinReelsetID ).SetIsVisible( true );

            _bHasRespinFeatureStarted = true;
            _sprite_TallKronosFromBaseGame.SetFadeLevel( 0.000f );
            _sprite_TallKronosForRespins.SetFadeLevel( 1.000f );

            this._sprites_ReelFrames_ExpanderAE[ 0 ].QueueFade( fTime, 0.000f, 1.000f, 0.000f);
            
            this._sprite_Respin_Bkg.QueueFade( fTime, 0.000f, 1.000f, 0.000f );
            this._sprite_Respin_Bkg.QueueStartAnimation( fTime );
            this._sprite_Respin_Bkg_Ambient.QueueStartAnimation( fTime );
            
            this._sprite_Respin_Kronos_IdleAE.QueueFade( fTime, 0.000f, 1.000f, 0.000f );
            this._sprite_Respin_Kronos_IdleAE.QueueStartAnimation( fTime );
            this._sprite_Respin_Kronos_IdleEFX.QueueStartAnimation( fTime );

            this._sprite_Respin_InfoText.QueueFade( fTime, 0.000f, 1.000f, 0.000f );
            this._sprite_Respin_Counter.QueueFade( fTime, 0.000f, 1.000f, 0.000f );
            this._sprite_Respin_CounterFontRect_01.QueueFade( fTime, 0.000f, 1.000f, 0.000f );
            this._sprite_Respin_CounterFontRect_02.QueueFade( fTime, 0.000f, 1.000f, 0.000f );

            

            _sprite_Sounds.QueueFadeInSound( fTime, 0.0f, _assetMap_Game.sample_RESPIN_MUSIC, true, 100 ) ;
            // The final-spin track starts at volume 0 alongside the main track, so
            // BonusStateSpinReels and the jackpot path can later fade it up without restarting it.
            _sprite_Sounds.QueueFadeInSound( fTime, 0.0f, _assetMap_Game.sample_RESPIN_MUSIC_FINAL_SPIN, true, 00 ) ;
        }

        /// <summary>
        /// Starts one respin. Normal spins let SpinAllRespinReels stop the reels after
        /// `_fFirstReelSpin_Duration`. The final spin is started with -1 and then given explicit
        /// per-sub-reel stops, three of them slowed for suspense.
        /// </summary>
        private void BonusStateSpinReels( float fTime )
        {
            // Clears the per-reel stop flags so CheckToStopNextReel can cascade again on this
            // spin.
            ResetReelCheckArray();
            _sprite_Sounds.QueuePlaySound( fTime, _assetMap_Game.sample_RESPIN_LIGHTNING_FX );
            _sprites_ReelFrameSpinEFX[iCurrentRespinReelsetID].QueueStartAnimation( fTime );
            if ( _bIsLastSpinOfRespinFeature == false )
            {
                ( _reelSets.At( iCurrentRespinReelsetID ) as KronosUnleashedStackedReelsReelSet ).SpinAllRespinReels( _fFirstReelSpin_Duration, _mathModel, _iCurrentRespinNum );
            }
            else
            {
                // The final-spin music fades in over 3000 ms only on the first final-spin path of
                // the feature.
                if ( _bHasStartedFinalSpinMusic == false )
                {
                    _sprite_Sounds.QueueFadeInSound( fTime, 3000.0f, _assetMap_Game.sample_RESPIN_MUSIC_FINAL_SPIN, true, 100 ) ;
                    _bHasStartedFinalSpinMusic = true;
                }

                ( _reelSets.At( iCurrentRespinReelsetID ) as KronosUnleashedStackedReelsReelSet ).SpinAllRespinReels( -1, _mathModel, _iCurrentRespinNum );

                // Collects every unlocked sub-reel of the current set, with the index of its
                // middle symbol, reel and row.
                PhantomArrayList<TypedSymbolPosition> pList_LockedSubReelPositions = new PhantomArrayList<TypedSymbolPosition>() ;

                for ( int i = 0; i < _reelSets.At( iCurrentRespinReelsetID ).GetNumberOfReels(); i++ )
                {
                    HydraStackedSlotReel reel = ( _reelSets[ iCurrentRespinReelsetID ].GetReel( i ) as HydraStackedSlotReel );
                    for ( int j = 0; j < _iRowCountByReelSet[ iCurrentRespinReelsetID ]; j++ )
                    {
                        HydraSlotReel subReel = reel.GetSubReel( j );
                        if ( subReel.GetIsReelLocked() == false )
                        {
                            pList_LockedSubReelPositions.Add( new TypedSymbolPosition( subReel.GetReelSymbol( 1 ).GetIndex(), i, j ) );
                        }
                    }
                }
                // Shuffled so the three slow, bouncing stops fall on random cells.
                pList_LockedSubReelPositions.Shuffle();

                int iNumberOfBonusSymbolsOnReel = 0;
                int iReelID = 0;
                int iSubReelID = 0;
                // The branches below handle index values 1, 2 and 3, each choosing a different
                // bounce height for one of the three slow stops.
                RandomWithoutRepeat randWithoutRep = new RandomWithoutRepeat( 1, 4 );
                for ( int i = 0; i < pList_LockedSubReelPositions.Size(); i++ )
                {
                    int iType = pList_LockedSubReelPositions.At( i ).iType;
                    iReelID = pList_LockedSubReelPositions.At( i ).reel;
                    iSubReelID = pList_LockedSubReelPositions.At( i ).row;

                    HydraSlotReel subReelRespin = ( _reelSets[ iCurrentRespinReelsetID ].GetReel( iReelID ) as HydraStackedSlotReel ).GetSubReel( iSubReelID );

                    // The first three shuffled cells get the slow stop. The remaining cells stop
                    // at the normal stagger.
                    if ( iNumberOfBonusSymbolsOnReel < 3 )
                    {
                        int iIndex = randWithoutRep.GetNextIndex();

                        subReelRespin.fSlowDownAmount = 0.0007f;
                        if ( iIndex == 1 )
                        {
                            subReelRespin.SetBounceHeight( 0.065104164f, 0, 0 );
                        }
                        else if ( iIndex == 2 )
                        {
                            subReelRespin.SetBounceHeight( 0.032552082f, 0, 0 );
                        }
                        else if ( iIndex == 3 )
                        {
                            subReelRespin.SetBounceHeight( 0.048828125f, 0, 0 );
                        }

                        // Delay = 3000 + 500 × reel + (row + 1000) × position in the shuffled
                        // list. For position 0 on reel 2, row 5 that is 4000 ms. For position 1 on
                        // reel 0, row 3 it is 4003 ms, and for position 2 on reel 4, row 7 it is
                        // 7014 ms. The matching dummy actions keep the state machine waiting for
                        // the slowest stop.
                        subReelRespin.QueueSlowDown( fTime, 3000.0f + ( 500.0f * iReelID ) + ( ( iSubReelID + 1000.0f ) * i ) );
                        subReelRespin.Stop( 3000.0f + ( 500.0f * iReelID ) + ( ( iSubReelID + 1000.0f ) * i ) );

                        _sprite_DummyBonusTimer.QueueDummyAction( fTime, 3000.0f + ( 500.0f * iReelID ) + ( ( iSubReelID + 1000.0f ) * i ) );
                        iNumberOfBonusSymbolsOnReel++;
                    }
                    else
                    {
                        // Ordinary cells stop at 1500 + 500 × reel, for example 3000 ms on reel 3,
                        // well before the slow stops.
                        subReelRespin.Stop( _fFirstReelSpin_Duration + ( iReelID * 500.0f ) );
                    }
                }

            }
            // Counts the spin and clears the once-per-spin meter flags.
            // OnBounceFinishedForStackedReels can then extend the allowance once during this spin.
            IncremetSpinCountOnMeter();
            if ( _bInstaSpinsEnabled == true )
            {
                // With insta-spins, landing events are fired right away instead of waiting for the
                // reel animation.
                InstaSpinReels();
            }
        }

        /// <summary>
        /// For each unlocked sub-reel it calls the sub-reel's insta-land handler, then the reel
        /// set's landed handler for that reel, then this class's landed and bounce handlers. The
        /// bounce handler locks and records whatever landed.
        /// </summary>
        private void InstaSpinReels()
        {
            for ( int i = 0; i < _reelSets.At( iCurrentRespinReelsetID ).GetNumberOfReels(); i++ )
            {
                HydraStackedSlotReel reel = _reelSets.At( iCurrentRespinReelsetID ).GetReel( i ) as HydraStackedSlotReel;
                for ( int j = 0; j < reel.GetNumberOfStackedReels(); j++ )
                {
                    if ( reel.GetSubReel( j ).GetIsReelLocked() == false )
                    {
                        reel.GetSubReel( j ).InstaSpinHandleReelLandedEvent( j );
                        _reelSets.At( iCurrentRespinReelsetID ).HandleReelLandedEvent( i );
                        HandleReelLandedForStackedReels( i, j );
                        OnBounceFinishedForStackedReels( i, j );
                    }
                }
            }
        }

        /// <summary>
        /// Pops the first queued power-up and places the cycle, select and lightning sprites on it
        /// at the set's scale. It queues a timeline: a cycle and Kronos trigger at t, a white flash
        /// at t+534 for 166 ms, lightning at t+1750 and the chosen type shown at t+1950. The
        /// per-cell select appears after the select animation's length. It returns the type, and
        /// UpdateBonusStates branches on it.
        /// </summary>
        private int BonusStateRevealNextPowerup( float fTime )
        {
            _symbolPostion_currentPowerUp = _slotSymPositions_NewlyLandedPowerupPositions[ 0 ];
            int iReelID = _symbolPostion_currentPowerUp.reel;
            int iSymbolRow = _symbolPostion_currentPowerUp.row;
            HydraReelSet currentReelSet = _reelSets.At( iCurrentRespinReelsetID );

            _slotSymPositions_NewlyLandedPowerupPositions.RemoveAt( 0 );

            PhantomPoint mPosition = ( currentReelSet.GetReel( iReelID ) as HydraStackedSlotReel ).GetSubReel( iSymbolRow ).GetSymbolMidPosition( 1 );

            // Read from the set's image grid at row + 1. The select overlay below is created at
            // this symbol's position.
            KronosUnleashedRespinHydraSymbol respinSym = GetRespinSymbolOffOfReelSet( iCurrentRespinReelsetID, iReelID, iSymbolRow );

            _sprite_Respin_PU_CycleAE.SetMidPosition( mPosition );
            _sprite_Respin_PU_SelectEFX.SetMidPosition( mPosition );
            _sprite_Respin_PU_Select_LightningAE.SetMidPosition( mPosition );

            _sprite_Respin_PU_CycleAE.SetScale( _fStartScaleValuesPerReelSet[ iCurrentRespinReelsetID ] );
            _sprite_Respin_PU_SelectEFX.SetScale( _fStartScaleValuesPerReelSet[ iCurrentRespinReelsetID ] );
            _sprite_Respin_PU_Select_LightningAE.SetScale( _fStartScaleValuesPerReelSet[ iCurrentRespinReelsetID ] );

            // Replaces the cell's select sprite and re-clones `_sprite_Respin_PU_Select_CurrentAE`
            // from it, so both show this cell.
            SetPowerUpOrbSelectSymbolOverlay( respinSym, iReelID, iSymbolRow );
            _sprite_Respin_PU_Select_CurrentAE.SetMidPosition( mPosition );
            _sprite_Respin_PU_Select_CurrentAE.SetFadeLevel( 0.0f );

            EnableRandomLightningLayer( _symbolPostion_currentPowerUp.row );

            // The orb landing overlay is cleared and hidden right away. The orb after-effect fades
            // out, leaving the cycle animation on the cell.
            _sprites_PowerUpOrbLands[ iReelID ][ iSymbolRow ].ClearActionsQueue();
            _sprites_PowerUpOrbLands[ iReelID ][ iSymbolRow ].GetAEComp().GetLayer( 1 ).GetReplacementSprite().KillParticles();
            _sprites_PowerUpOrbLands[ iReelID ][ iSymbolRow ].SetFadeLevel( 0.000f );
            _sprites_PowerUpOrbLands[ iReelID ][ iSymbolRow ].SetVisible( false );
            _sprites_PowerUpOrbAE[ iReelID ][ iSymbolRow ].ClearActionsQueue();
            _sprites_PowerUpOrbAE[ iReelID ][ iSymbolRow ].QueueFade( fTime, 1.000f, 0.000f, 0.000f );

            _sprites_PowerUpSelect[ iReelID ][ iSymbolRow ].QueueFade( fTime, 1.000f, 0.000f, 0.000f);
            _sprites_PowerUpLightningEFX[ iReelID ][ iSymbolRow ].QueueKillParticles( fTime );
            
            _sprite_Respin_PU_CycleAE.QueueFade( fTime, 0.000f, 1.000f, 0.000f );
            _sprite_Respin_PU_CycleAE.QueueStartAnimation( fTime );
            _sprite_Sounds.QueuePlaySound( fTime, _assetMap_Game.sample_RESPIN_POWERUP_SYMBOL_SPIN );
            _sprite_Sounds.QueuePlaySound( fTime + 500.0f, _assetMap_Game.sample_spch_kronos );

            _sprite_Respin_Kronos_IdleAE.QueueFade( fTime, 1.000f, 0.000f, 0.000f );
            _sprite_Respin_Kronos_IdleAE.QueueStopAnimation( fTime );
            _sprite_Respin_Kronos_IdleEFX.QueueStopAnimation( fTime );
            _sprite_Respin_Kronos_TriggerAE.QueueFade( fTime, 0.000f, 1.000f, 0.000f );
            _sprite_Respin_Kronos_TriggerAE.QueueStartAnimation( fTime );

            float fStartFade = fTime + 534.0f;
            _sprite_WhiteBox.QueueFade( fStartFade, 0.000f, 1.000f, 0.000f );
            _sprite_WhiteBox.QueueFade( fStartFade, 1.000f, 0.000f, 166.0f );
            // Once the trigger animation's duration has elapsed, the trigger is faded and stopped
            // and the idle Kronos resumes.
            _sprite_Respin_Kronos_TriggerAE.QueueFade( fTime + _sprite_Respin_Kronos_TriggerAE.GetAEComp().GetAnimationDuration(-1,-1,-1f) , 1.000f, 0.000f, 0.000f );
            _sprite_Respin_Kronos_TriggerAE.QueueStopAnimation( fTime + _sprite_Respin_Kronos_TriggerAE.GetAEComp().GetAnimationDuration(-1,-1,-1f) );
            _sprite_Respin_Kronos_IdleAE.QueueFade( fTime + _sprite_Respin_Kronos_TriggerAE.GetAEComp().GetAnimationDuration(-1,-1,-1f) , 0.000f, 1.000f, 0.000f );
            _sprite_Respin_Kronos_IdleAE.QueueStartAnimation( fTime + _sprite_Respin_Kronos_TriggerAE.GetAEComp().GetAnimationDuration(-1,-1,-1f) );
            _sprite_Respin_Kronos_IdleEFX.QueueStartAnimation( fTime + _sprite_Respin_Kronos_TriggerAE.GetAEComp().GetAnimationDuration(-1,-1,-1f) );

            fTime += 1750.0f;
            _sprite_Respin_PU_Select_LightningAE.QueueFade( fTime, 0.000f, 1.000f, 0.000f );
            _sprite_Respin_PU_Select_LightningAE.QueueStartAnimation( fTime );
            _sprite_Respin_PU_Select_LightningAE.QueueFade( fTime + _sprite_Respin_PU_Select_LightningAE.GetAEComp().GetAnimationDuration(-1,-1,-1f), 1.000f, 0.000f, 0.000f );
            _sprite_Respin_PU_Select_LightningAE.QueueStopAnimation( fTime + _sprite_Respin_PU_Select_LightningAE.GetAEComp().GetAnimationDuration(-1,-1,-1f) );
            // Advances the base time by 200 ms, so the selected type is shown 1950 ms after the
            // reveal starts.
            fTime += 200.0f;


            // Maps a math outcome index to a power-up type: index 0 gives 0, 1 gives 0, 2 gives 3,
            // 3 gives 1, 4 gives 2 and 5 gives 0. Types match the branches in UpdateBonusStates: 0
            // expand, 1 row increase, 2 jackpot, 3 pay increase.
            int[] iCHEATPowerupTypeSequence = { 0, 0, 3, 1, 2, 0 };
            int  iMathPowerupOutcomeIndex = 0;
            // After four row increases the set is 12 rows tall and the math lookup is skipped, as
            // it is for a power-up landed by a random stop once the math's sequence has run out.
            // Outcome index 0 then gives an expand.
            if ( _iNumberOfUpgradedRowsIndex != 4 && _iCurrentRespinNum <= _mathModel.iRespinSequence.Count )
            {
                // The spin counter was already incremented when this spin started, so the first
                // spin (counter 1) reads sequence entry 0, addressed by the power-up's reel and
                // row.
                iMathPowerupOutcomeIndex = _mathModel.iRespinSequence[ _iCurrentRespinNum - 1 ][ _symbolPostion_currentPowerUp.reel ][ _symbolPostion_currentPowerUp.row ];
            }

            int iRevealedPowerup;
            if ( bCHEATIsForcingPowerups == true )
            {
                if ( list_CHEATPowerupSequence.Count > 0 )
                {
                    iRevealedPowerup = list_CHEATPowerupSequence[ 0 ];
                    list_CHEATPowerupSequence.RemoveAt( 0 );
                }
                else
                {
                    iRevealedPowerup = _list_CHEATValidPowerupChoices[ UnityEngine.Random.Range( 0, _list_CHEATValidPowerupChoices.Count ) ];
                }
                // Once a type has been revealed as often as the math model's maximum for it, it is
                // dropped from the random choices. Queued sequence entries are still taken as
                // given.
                _iCHEATNumPoweurpsRevealed[ iRevealedPowerup ]++;
                if ( _iCHEATNumPoweurpsRevealed[ iRevealedPowerup ] == _mathModel.iMaxPowerupsAllowed[ iRevealedPowerup ] )
                {
                    _list_CHEATValidPowerupChoices.Remove( iRevealedPowerup );
                }
            }
            else
            {
                iRevealedPowerup = iCHEATPowerupTypeSequence[ iMathPowerupOutcomeIndex ];
            }

            // Only the layer matching the revealed type stays enabled, on both the per-cell select
            // sprite and the shared current sprite. For example, type 2 disables layers 0, 1 and
            // 3.
            EnableAppropriatePowerupSelectionLayersForSprite( fTime, _symbolPostion_currentPowerUp, _sprites_PowerUpSelect[ iReelID ][ iSymbolRow ], iRevealedPowerup );
            EnableAppropriatePowerupSelectionLayersForSprite( fTime, _symbolPostion_currentPowerUp, _sprite_Respin_PU_Select_CurrentAE, iRevealedPowerup );
            
            _sprite_Respin_PU_CycleAE.QueueFade( fTime, 1.000f, 0.000f, 0.000f );
            _sprite_Respin_PU_CycleAE.QueueStopAnimation( fTime );
            _sprite_Sounds.QueueStopSound( fTime, _assetMap_Game.sample_RESPIN_POWERUP_SYMBOL_SPIN );
            _sprite_Respin_PU_SelectEFX.QueueStartAnimation( fTime );
            
            _sprite_Respin_PU_Select_CurrentAE.SetScale( _fStartScaleValuesPerReelSet[ iCurrentRespinReelsetID ] );
            _sprite_Respin_PU_Select_CurrentAE.QueueFade( fTime + 100.0f, 0.000f, 1.000f, 0.000f );
            _sprite_Respin_PU_Select_CurrentAE.QueueStartAnimation( fTime + 100.0f );
            ( _reelSets[ iCurrentRespinReelsetID ].GetReel( _symbolPostion_currentPowerUp.reel ) as HydraStackedSlotReel ).GetSubReel( _symbolPostion_currentPowerUp.row ).GetReelSymbol( 1 ).SetSymbolAsDirty();
            ( _reelSets[ iCurrentRespinReelsetID ].GetReel( _symbolPostion_currentPowerUp.reel ) as HydraStackedSlotReel ).GetSubReel( _symbolPostion_currentPowerUp.row ).GetReelSymbol( 1 ).pSprite_Controller.QueueFade( fTime + 100.0f, 1.000f, 0.000f, 0.000f );
            
            _sprites_PowerUpOrbLands[ iReelID ][ iSymbolRow ].QueueFade( fTime, 1.000f, 0.000f, 0.000f );
            _sprite_Sounds.QueuePlaySound( fTime, _assetMap_Game.sample_ZEUS_THROW_EFX_LIGHTNING );
            _sprite_Sounds.QueuePlaySound( fTime, _assetMap_Game.sample_POWERUP_LAND_END );
            // A jackpot reveal adds an extra electricity sound.
            if ( iRevealedPowerup == 2 )
            {
                _sprite_Sounds.QueuePlaySound( fTime , _assetMap_Game.sample_ELECTRICITY_SHORTER );
            }

            // The reveal ends after the select animation's duration. The per-cell select stays
            // visible, the shared one fades, and the dummy timer releases the state machine at
            // that time.
            fTime += _sprite_Respin_PU_Select_CurrentAE.GetAEComp().GetAnimationDuration(-1,-1,-1f);
            _sprites_PowerUpSelect[ iReelID ][ iSymbolRow ].QueueFade( fTime, 0.000f, 1.000f, 0.000f );
            _sprite_Respin_PU_Select_CurrentAE.QueueFade( fTime, 1.000f, 0.000f, 0.000f );
            _sprite_DummyBonusTimer.QueueDummyAction( fTime, 0 );
            return iRevealedPowerup;
        }

        /// <summary>
        /// At most four increases happen. Each one plays the extra-row title and grows the reel
        /// frame, then after a 500 ms delay moves and scales every cell overlay over 800 ms to its
        /// spot in the next taller set. It copies symbols and lock state into that set and queues
        /// one new bottom cell per reel for Kronos. It returns the time the sequence ends.
        /// </summary>
        private float DoRowIncreasePowerUpAnimations( float fTime )
        {
            float fDelayTime   = 500.0f;
            float fDurationSec = 800.0f;

            // After four increases nothing is animated, and only a zero-length dummy action is
            // queued, so the following states run straight through.
            if ( _iNumberOfUpgradedRowsIndex < 4 )
            {
                _sprite_Text_ExtraRow.QueueFade( fTime, 0.000f, 1.000f, 0.000f );
                _sprite_Text_ExtraRow.QueueStartAnimation( fTime );
                _sprite_Sounds.QueuePlaySound( fTime, _assetMap_Game.sample_POWERUP_TITLE );
                fTime += _sprite_Text_ExtraRow.GetAEComp().GetAnimationDuration(-1,-1,-1f);
                _sprite_Sounds.QueuePlaySound( fTime, _assetMap_Game.sample_POWERUP_ARRAY_EXPAND );
                // The first increase animates the 8-row frame that is already visible. Later
                // increases fade the previous frame out and a reset frame in.
                if ( _iNumberOfUpgradedRowsIndex == 0 )
                {
                    _sprites_ReelFrames_ExpanderAE[ _iNumberOfUpgradedRowsIndex ].QueueStartAnimation( fTime + fDelayTime );
                }
                else
                {
                    _sprites_ReelFrames_ExpanderAE[ _iNumberOfUpgradedRowsIndex ].SetCurrentTile( 0 );
                    _sprites_ReelFrames_ExpanderAE[ _iNumberOfUpgradedRowsIndex ].QueueFade( fTime, 0.000f, 1.000f, 0.000f );
                    _sprites_ReelFrames_ExpanderAE[ _iNumberOfUpgradedRowsIndex - 1 ].QueueFade( fTime, 1.000f, 0.000f, 0.000f ); //Fade out last border
                    _sprites_ReelFrames_ExpanderAE[ _iNumberOfUpgradedRowsIndex ].QueueStartAnimation( fTime + fDelayTime );
                }
                
                // The mover shifts the current set's columns toward the next set's columns and
                // moves sub-reels from start to end locations on the same timing as the overlays.
                _ReelsetMover_RespinReelSets[ _iNumberOfUpgradedRowsIndex ] = new StackedReelsetMover( _reelSets[ iCurrentRespinReelsetID ], _rects_StackedColumns[ iCurrentRespinReelsetID ], _rects_StackedColumns[ iCurrentRespinReelsetID + 1 ], _rects_StackedSubReelsStartLocations[ iCurrentRespinReelsetID ], _rects_StackedSubReelsEndLocations[ iCurrentRespinReelsetID ] );
                _ReelsetMover_RespinReelSets[ _iNumberOfUpgradedRowsIndex ].Start( fTime + fDelayTime, fDurationSec );

                for ( int k = 0; k < 5; k++ )
                {
                    // Overlays are stored per reel and row, while the location lists are flat, so
                    // cell (reel 2, row 3) maps to index 2 + 3 × 5 = 17.
                    for ( int i = 0; i < _reelSets[ iCurrentRespinReelsetID ].GetNumberOfVisibleRowsForReel( k ); i++ )
                    {
                        int iIndex = k + ( i * 5 );

                        _sprites_KronosFace_SpecialClipped[ iCurrentKronosSymbol - 1 ][ k ][ i ].QueueMove  ( fTime + fDelayTime, _rects_StackedSubReelsStartLocations[ iCurrentRespinReelsetID ][ iIndex ].Center(), _rects_StackedSubReelsEndLocations[ iCurrentRespinReelsetID ][ iIndex ].Center(), fDurationSec );
                        // The asset map scale table starts at set 2, so on set 3 each cell scales
                        // from entry 1 to entry 2.
                        _sprites_KronosFace_SpecialClipped[ iCurrentKronosSymbol - 1 ][ k ][ i ].QueueScale ( fTime + fDelayTime, _assetMap_Game.fScaleValues[ iCurrentRespinReelsetID - 2 ], _assetMap_Game.fScaleValues[ (iCurrentRespinReelsetID - 2) + 1 ], fDurationSec);

                        _sprites_SpecialClippedScaleReference[ k ][ i ].QueueScale( fTime + fDelayTime, _assetMap_Game.fScaleValues[ iCurrentRespinReelsetID - 2 ], _assetMap_Game.fScaleValues[ ( iCurrentRespinReelsetID - 2 ) + 1 ], fDurationSec );
                        
                        _sprites_KronosLands_FireFrame[ k ][ i ].QueueMove ( fTime + fDelayTime, _rects_StackedSubReelsStartLocations[ iCurrentRespinReelsetID ][ iIndex ].Center(), _rects_StackedSubReelsEndLocations[ iCurrentRespinReelsetID ][ iIndex ].Center(), fDurationSec );
                        _sprites_KronosLands_FireFrame[ k ][ i ].QueueScale( fTime + fDelayTime, _assetMap_Game.fScaleValues[ iCurrentRespinReelsetID - 2 ], _assetMap_Game.fScaleValues[ (iCurrentRespinReelsetID - 2) + 1 ], fDurationSec);

                        _sprites_KronosFireFrame_EFX[ k ][ i ].QueueMove ( fTime + fDelayTime, _rects_StackedSubReelsStartLocations[ iCurrentRespinReelsetID ][ iIndex ].Center(), _rects_StackedSubReelsEndLocations[ iCurrentRespinReelsetID ][ iIndex ].Center(), fDurationSec );
                        _sprites_KronosFireFrame_EFX[ k ][ i ].QueueScale( fTime + fDelayTime, _assetMap_Game.fScaleValues[ iCurrentRespinReelsetID - 2 ], _assetMap_Game.fScaleValues[ (iCurrentRespinReelsetID - 2) + 1 ], fDurationSec);

                        if ( _sprites_PowerUpOrbLands[ k ][ i ] != null )
                        {
                            _sprites_PowerUpOrbLands[ k ][ i ].QueueMove  ( fTime + fDelayTime, _rects_StackedSubReelsStartLocations[ iCurrentRespinReelsetID ][ iIndex ].Center(), _rects_StackedSubReelsEndLocations[ iCurrentRespinReelsetID ][ iIndex ].Center(), fDurationSec );
                            _sprites_PowerUpOrbLands[ k ][ i ].QueueScale( fTime + fDelayTime, _assetMap_Game.fScaleValues[ iCurrentRespinReelsetID - 2 ], _assetMap_Game.fScaleValues[ (iCurrentRespinReelsetID - 2) + 1 ], fDurationSec);
                        }
                        if ( _sprites_PowerUpOrbAE[ k ][ i ] != null )
                        {
                            _sprites_PowerUpOrbAE[ k ][ i ].QueueMove( fTime + fDelayTime, _rects_StackedSubReelsStartLocations[ iCurrentRespinReelsetID ][ iIndex ].Center(), _rects_StackedSubReelsEndLocations[ iCurrentRespinReelsetID ][ iIndex ].Center(), fDurationSec );
                            _sprites_PowerUpOrbAE[ k ][ i ].QueueScale( fTime + fDelayTime, _assetMap_Game.fScaleValues[ iCurrentRespinReelsetID - 2 ], _assetMap_Game.fScaleValues[ (iCurrentRespinReelsetID - 2) + 1 ], fDurationSec);
                        }
                        if ( _sprites_PowerUpSelect[ k ][ i ] != null )
                        {
                            _sprites_PowerUpSelect[ k ][ i ].QueueMove  ( fTime + fDelayTime, _rects_StackedSubReelsStartLocations[ iCurrentRespinReelsetID ][ iIndex ].Center(), _rects_StackedSubReelsEndLocations[ iCurrentRespinReelsetID ][ iIndex ].Center(), fDurationSec );
                            _sprites_PowerUpSelect[ k ][ i ].QueueScale( fTime + fDelayTime, _assetMap_Game.fScaleValues[ iCurrentRespinReelsetID - 2 ], _assetMap_Game.fScaleValues[ (iCurrentRespinReelsetID - 2) + 1 ], fDurationSec);
                        }
                        if ( _sprites_PowerUpLightningEFX[ k ][ i ] != null )
                        {
                            _sprites_PowerUpLightningEFX[ k ][ i ].QueueMove   ( fTime + fDelayTime, _rects_StackedSubReelsStartLocations[ iCurrentRespinReelsetID ][ iIndex ].Center(), _rects_StackedSubReelsEndLocations[ iCurrentRespinReelsetID ][ iIndex ].Center(), fDurationSec );
                            _sprites_PowerUpLightningEFX[ k ][ i ].QueueScale( fTime + fDelayTime, _assetMap_Game.fScaleValues[ iCurrentRespinReelsetID - 2 ], _assetMap_Game.fScaleValues[ (iCurrentRespinReelsetID - 2) + 1 ], fDurationSec );
                        }

                        if ( sprites_JackpotBlank[ k ][ i ] != null )
                        {
                            sprites_JackpotBlank[ k ][ i ].QueueMove( fTime + fDelayTime, _rects_StackedSubReelsStartLocations[ iCurrentRespinReelsetID ][ iIndex ].Center(), _rects_StackedSubReelsEndLocations[ iCurrentRespinReelsetID ][ iIndex ].Center(), fDurationSec );
                            sprites_JackpotBlank[ k ][ i ].QueueScale( fTime + fDelayTime, _assetMap_Game.fScaleValues[ iCurrentRespinReelsetID - 2 ], _assetMap_Game.fScaleValues[ ( iCurrentRespinReelsetID - 2 ) + 1 ], fDurationSec );
                        }
                        if ( sprites_JackpotGoldFont[ k ][ i ] != null )
                        {
                            sprites_JackpotGoldFont[ k ][ i ].QueueMove( fTime + fDelayTime, _rects_StackedSubReelsStartLocations[ iCurrentRespinReelsetID ][ iIndex ].Center(), _rects_StackedSubReelsEndLocations[ iCurrentRespinReelsetID ][ iIndex ].Center(), fDurationSec );
                            // Font scales keep the 0.5 base factor set in InitSymbolAnimations.
                            sprites_JackpotGoldFont[ k ][ i ].QueueScale( fTime + fDelayTime, _assetMap_Game.fScaleValues[ iCurrentRespinReelsetID - 2 ] * 0.5f, _assetMap_Game.fScaleValues[ ( iCurrentRespinReelsetID - 2 ) + 1 ] * 0.5f, fDurationSec );
                        }
                    }
                }
                // The impact sound plays 1000 ms after the frame grows, twice the move delay.
                _sprite_Sounds.QueuePlaySound( fTime + 2f*fDelayTime , _assetMap_Game.sample_POWERUP_EXTRAROW_GROW_IMPACT );

                // Snaps to the current set's point first, so the move starts from a known position
                // even if the sprite was displaced.
                _sprite_TallKronosForRespins.SetMidPosition( _points_TallKronosGraphicScalingPositionsPerSet[ iCurrentRespinReelsetID ] );
                _sprite_TallKronosForRespins.QueueMoveFromCurrentPosition( fTime + fDelayTime, _points_TallKronosGraphicScalingPositionsPerSet[ iCurrentRespinReelsetID + 1 ], fDurationSec );
                _sprite_TallKronosForRespins.QueueScale( fTime + fDelayTime, _fStartScaleValuesPerReelSet[ iCurrentRespinReelsetID ], _fEndScaleValuesPerReelSet[ iCurrentRespinReelsetID ], fDurationSec );

                _reelSets.At( iCurrentRespinReelsetID + 1 ).SetIsActive( true );

                // Copies each cell's middle symbol into the next set and blanks the symbols above
                // and below it. Locked cells stay locked. A power-up (index 4) is copied but faded
                // out, because its overlay sprites already show it.
                for ( int k = 0; k < _reelSets.At( iCurrentRespinReelsetID ).GetNumberOfReels(); k++ )
                {
                    for ( int i = 0; i < _iRowCountByReelSet[ iCurrentRespinReelsetID ]; i++ )
                    {
                        int iCurrentSymbolIndex = ( _reelSets.At( iCurrentRespinReelsetID ).GetReel( k ) as HydraStackedSlotReel ).GetSubReel( i ).GetReelSymbol( 1 ).GetIndex();

                        HydraSymbol newSymbol = ( ( _reelSets.At( iCurrentRespinReelsetID + 1 ).GetReel( k ) as HydraStackedSlotReel ).GetSubReel( i ).GetReelSymbol( 1 ) );
                        newSymbol.SetSymbolAsDirty();
                        ( _reelSets.At( iCurrentRespinReelsetID + 1 ).GetReel( k ) as HydraStackedSlotReel ).GetSubReel( i ).SetSymbolType( 0, 0 );
                        ( _reelSets.At( iCurrentRespinReelsetID + 1 ).GetReel( k ) as HydraStackedSlotReel ).GetSubReel( i ).SetSymbolType( 1, iCurrentSymbolIndex );
                        ( _reelSets.At( iCurrentRespinReelsetID + 1 ).GetReel( k ) as HydraStackedSlotReel ).GetSubReel( i ).SetSymbolType( 2, 0 );
                        if ( iCurrentSymbolIndex == 4 )
                        {
                            ( _reelSets.At( iCurrentRespinReelsetID + 1 ).GetReel( k ) as HydraStackedSlotReel ).GetSubReel( i ).GetReelSymbol( 1 ).SetSymbolAsDirty();
                            ( _reelSets.At( iCurrentRespinReelsetID + 1 ).GetReel( k ) as HydraStackedSlotReel ).GetSubReel( i ).GetReelSymbol( 1 ).pSprite_Controller.SetFadeLevel( 0.000f );
                        }

                        if ( ( _reelSets.At( iCurrentRespinReelsetID ).GetReel( k ) as HydraStackedSlotReel ).GetSubReel( i ).GetIsReelLocked() )
                        {
                            ( _reelSets.At( iCurrentRespinReelsetID + 1 ).GetReel( k ) as HydraStackedSlotReel ).GetSubReel( i ).SetReelLocked( true );
                        }


                        // On the last row of each reel the extra row below it is blanked and
                        // queued for a Kronos. For example, going from 8 to 9 rows, rows 0 to 7
                        // are copied and row 8 of all five reels is queued.
                        if ( ( i == _iRowCountByReelSet[ iCurrentRespinReelsetID ] - 1 ) )
                        {
                            ( _reelSets.At( iCurrentRespinReelsetID + 1 ).GetReel( k ) as HydraStackedSlotReel ).GetSubReel( i + 1 ).SetSymbolType( 0, 0 );
                            ( _reelSets.At( iCurrentRespinReelsetID + 1 ).GetReel( k ) as HydraStackedSlotReel ).GetSubReel( i + 1 ).SetSymbolType( 1, 0 );
                            ( _reelSets.At( iCurrentRespinReelsetID + 1 ).GetReel( k ) as HydraStackedSlotReel ).GetSubReel( i + 1 ).SetSymbolType( 2, 0 );

                            _slotSymPositions_RowExpandNewlyAddedKronosSymbols.Add( new SlotSymbolPosition( k, ( i + 1 ) ) );                          
                        }
                    }
                }
                _iNumberOfUpgradedRowsIndex++;

                // The returned time covers the move delay, its duration and a further 1000 ms.
                fTime += fDurationSec + fDelayTime + 1000.0f;
            }
            _sprite_DummyBonusTimer.QueueDummyAction( fTime, 0 );

            return fTime;
        }

        /// <summary>
        /// Makes the next set visible, active and broadcasting, then retires the current one. The
        /// check on set + 1 stops at set 6, the tallest.
        /// </summary>
        private void DoRowIncreaseSwitchReelSets()
        {
            if ( ( _iNumberOfUpgradedRowsIndex <= 4) && (iCurrentRespinReelsetID + 1 != 7) )
            {
                _sprite_Text_ExtraRow.SetFadeLevel( 0.0f );
                _reelSets.At( iCurrentRespinReelsetID + 1 ).SetIsVisible( true );
                _reelSets.At( iCurrentRespinReelsetID + 1 ).SetIsActive( true );
                _reelSets.At( iCurrentRespinReelsetID + 1 ).SetDoBroadcastLineInfo( true );
                
                _reelSets.At( iCurrentRespinReelsetID ).SetIsVisible( false );
                _reelSets.At( iCurrentRespinReelsetID ).SetIsActive( false );
                _reelSets.At( iCurrentRespinReelsetID ).SetDoBroadcastLineInfo( false );

                iCurrentRespinReelsetID++;
            }
        }

        /// <summary>
        /// Fills the next queued cell with the active Kronos and locks it. It plays the row-fill
        /// sound only for reel 0, so once per row, and builds fresh fire overlays for the cell. The
        /// face fades in at the new set's start location and scale. The lock is set on the sub-reel
        /// directly, so `_iCurrentNumberOfLockedReels` is not incremented for these cells.
        /// </summary>
        private void DoRowIncreaseAddKronos( float fTime )
        {
            if (_iNumberOfUpgradedRowsIndex <= 4)
            {
                int iReelID = _slotSymPositions_RowExpandNewlyAddedKronosSymbols[ 0 ].reel;
                int iSubRow = _slotSymPositions_RowExpandNewlyAddedKronosSymbols[ 0 ].row;

                if ( iReelID == 0 )
                {
                    _assetMap_Game.sample_POWERUP_EXTRAROW_5_HIT_FILL.Play();
                }

                HydraSlotReel reel = ( _reelSets.At( iCurrentRespinReelsetID ).GetReel( iReelID ) as HydraStackedSlotReel ).GetSubReel( iSubRow );
                reel.SetSymbolType( 1, iCurrentKronosSymbol );
                reel.SetReelLocked( true );

                KronosUnleashedRespinHydraSymbol symbol = reel.GetReelSymbol( 1 ) as KronosUnleashedRespinHydraSymbol;
                SetKronosLandsFireFrameOnSymbolOverlay( symbol, iReelID, iSubRow );
                SetKronosFireFrameOnSymbolOverlay( symbol, iReelID, iSubRow );
                float fScale = _fStartScaleValuesPerReelSet[ iCurrentRespinReelsetID ];

                int iArrayIndex = iReelID + ( iSubRow * 5 );
                PhantomPoint point = _rects_StackedSubReelsStartLocations[ iCurrentRespinReelsetID ][ iArrayIndex ].Center();

                _sprites_KronosFace_SpecialClipped[ iCurrentKronosSymbol - 1 ][ iReelID ][ iSubRow ].SetMidPosition( point );
                _sprites_KronosFace_SpecialClipped[ iCurrentKronosSymbol - 1 ][ iReelID ][ iSubRow ].SetScale( fScale );
                _sprites_KronosFace_SpecialClipped[ iCurrentKronosSymbol - 1 ][ iReelID ][ iSubRow ].QueueFade( fTime, 0.000f, 1.000f, 0.000f);

                _sprite_Respin_PU_SelectEFX.SetMidPosition( symbol.GetMidPosition() );
                _sprite_Respin_PU_SelectEFX.QueueStartAnimation( fTime );

                fTime += 400.0f;
            }

            _sprite_DummyBonusTimer.QueueDummyAction( fTime, 0 );
            _sprite_DummyRowIncreaseKronosAdded.QueueDummyAction( fTime, 0 );
        }

        /// <summary>
        /// UnityEngine.Random.Range with ints excludes the upper bound. Rows above 3 get layer 0 or
        /// 1, rows below 3 get layer 2 or 3, and row 3 may get any of 0 to 3. Exactly one layer is
        /// left enabled.
        /// </summary>
        private void EnableRandomLightningLayer( int iRow )
        {
            int iLayerToEnable;
            if ( iRow < 3 )
            {
                iLayerToEnable = UnityEngine.Random.Range( 2, 4 );
            }
            else if ( iRow > 3 )
            {
                iLayerToEnable = UnityEngine.Random.Range( 0, 2 );
            }
            else
            {
                iLayerToEnable = UnityEngine.Random.Range( 0, 4 );
            }

            for ( int i = 0; i < 4; i++ )
            {
                _sprite_Respin_PU_Select_LightningAE.GetAEComp().SetLayerDisabled( i, iLayerToEnable != i );
            }
        }

        private void EnableAppropriatePowerupSelectionLayersForSprite( float fTime, SlotSymbolPosition ssp_Current, PhantomSprite sprite, int iRevealedPowerup )
        {
            sprite.QueueDisableAECompLayer( fTime, 0, iRevealedPowerup != 0 );
            sprite.QueueDisableAECompLayer( fTime, 1, iRevealedPowerup != 1 );
            sprite.QueueDisableAECompLayer( fTime, 2, iRevealedPowerup != 2 );
            sprite.QueueDisableAECompLayer( fTime, 3, iRevealedPowerup != 3 );
        }

        /// <summary>
        /// For each reel after reel 0 it counts stopped sub-reels. After the row loop,
        /// `bShouldStopNextReel` is true only if all rows have stopped. The first time a reel is
        /// fully stopped it requests the stop of the next reel. Reel 0 is not counted, so its flag
        /// stays false and the cascade starts when reel 1 has fully stopped.
        /// </summary>
        private void CheckToStopNextReel()
        {
            int i, j;
            
            bool bShouldStopNextReel = false;
            int[] iNumberOfReelsStopped = new int[] { 0, 0, 0, 0, 0 };
            HydraReelSet respinReelSet = _reelSets.At( iCurrentRespinReelsetID );
            for ( i = 0; i < respinReelSet.GetNumberOfReels(); i++ )
            {
                for ( j = 0; j < _iRowCountByReelSet[ iCurrentRespinReelsetID ]; j++ )
                {
                    HydraSlotReel currentReelSegment = ( respinReelSet.GetReel( i ) as HydraStackedSlotReel ).GetSubReel( j );
                    if ( i > 0 && currentReelSegment.iState == ReelStates.STOPPED )
                    {
                        iNumberOfReelsStopped[ i ]++;
                    }
                    if ( iNumberOfReelsStopped[ i ] != _iRowCountByReelSet[ iCurrentRespinReelsetID ] )
                    {
                        bShouldStopNextReel = false;
                    }
                    else
                    {
                        bShouldStopNextReel = true;
                    }
                }
                if ( _bHasReelStopped_8TallReelSet[ i ] == false && bShouldStopNextReel == true )
                {
                    _bHasReelStopped_8TallReelSet[ i ] = true;
                    if ( i < respinReelSet.GetNumberOfReels() - 1 )
                    {
                        StopStackedReels( i + 1, false );
                    }
                }
            }
        }

        private void ResetReelCheckArray()
        {
            for ( int i = 0; i < _bHasReelStopped_8TallReelSet.Length; i++ )
            {
                _bHasReelStopped_8TallReelSet[ i ] = false;
            }
        }

        /// <summary>
        /// Stops each stacked sub-reel of a reel with a 50 argument. On the final spin it issues
        /// nothing, because BonusStateSpinReels has already queued that spin's stops.
        /// </summary>
        private void StopStackedReels( int iReelID, bool bDoSkillStop )
        {
            int i;
            HydraReelSet respinReelSet = _reelSets.At( iCurrentRespinReelsetID );
            for ( i = 0; i < ( respinReelSet.GetReel( iReelID ) as HydraStackedSlotReel ).GetNumberOfStackedReels() ; i++ )
            {
                if ( _bIsLastSpinOfRespinFeature == false )
                {
                    ( respinReelSet as HydraStackedReelsReelSet ).StopStackedReel( iReelID, i, 50f );
                }
            }
        }

        /// <summary>
        /// Plays either the 700 ms lightning flash or, after a post-pay bonus, the 1633 ms
        /// lion-head transition. It clears the jackpot grid and swaps graphics back after that
        /// length, or at once with insta-spins. HasTransOutEnded turns true when the same length
        /// has elapsed on the trans-out timer.
        /// </summary>
        public void InitTransOut( bool bTransOutThroughPostPayBonus )
        {
            int i , j ;
            float fTime = PhantomUtil.PhantomGetTimeMS();

            float fLengthOfAnimation;
            if ( !bTransOutThroughPostPayBonus )
            {
                _sprite_Trans_To_RespinsAE.QueueFade( fTime, 0.000f, 1.000f, 0.000f );
                _sprite_Trans_To_RespinsAE.QueueStartAnimation( fTime );
                _sprite_Sounds.QueuePlaySound( fTime, _assetMap_Game.sample_RESPIN_LIGHTNING_FX );
                _sprite_Trans_To_RespinsEFX.QueueStartAnimation( fTime );
                _sprite_Trans_To_RespinsAE.QueueStopAnimation( fTime + 700.0f );
                _sprite_Trans_To_RespinsAE.QueueFade( fTime + 700.0f, 1.000f, 0.000f, 0.000f );
                fLengthOfAnimation = 700.0f;
            }
            else
            {
                // Lion-head layers 0 to 3 are hidden at t, shown at t+350 when the animation
                // starts, and hidden again at t+750.
                for ( i = 0; i <= 3; i++ )
                {
                    _sprite_LionHeadTransition.QueueDisableAECompLayer( fTime, i, true );
                    _sprite_LionHeadTransition.QueueDisableAECompLayer( fTime + 350.0f, i, false );
                    _sprite_LionHeadTransition.QueueDisableAECompLayer( fTime + 350.0f + 400.0f, i, true );
                }
                _sprite_LionHeadTransition.SetFadeLevel( 1.000f );
                _sprite_LionHeadTransition.QueueStartAnimation( fTime + 350.0f );
                _sprite_LionHeadTransitionEFX.QueueStartAnimation( fTime + 350.0f );
                _sprite_Sounds.QueuePlaySound( fTime, _assetMap_Game.sample_FS_KRONOS_TRANS );
                _sprite_Sounds.QueuePlaySound( fTime, _assetMap_Game.sample_Lightning2 );
                fLengthOfAnimation = 1633.0f;
            }

            // Clears slots 1 to 8, the range written by power-up rows 0 to 7 offset by one.
            for ( i = 0; i < 5; i++ )
            {
                for ( j = 1; j <= 8; j++ )
                {
                    bIsJackpotSymbol[ i ][ j ] = false;
                }
            }

            if ( _bInstaSpinsEnabled == false)
            {
                HydraTime.StartTimer( fLengthOfAnimation, false, 103, TransitionGraphicsOut );
            }
            else
            {
                TransitionGraphicsOut();
            }

            _sprite_TransOutTimer.QueueDummyAction( fTime, fLengthOfAnimation );
        }

        public bool HasTransOutEnded()
        {
            bool bTransOutHasEnded = false;
            if ( _sprite_TransOutTimer.ActionsComplete() == true )
            {
                bTransOutHasEnded = true;
            }
            return bTransOutHasEnded;
        }

        /// <summary>
        /// Restores the entry set and disables all respin sets 2 to 6, not only the current one. It
        /// returns the tall Kronos to its start position and scale, rewinds the movers, stops the
        /// frame effects, fades the HUD and clears all cell overlays.
        /// </summary>
        private void TransitionGraphicsOut()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            _bRespinFeatureIsOccuring = false;
            _reelSets.At( _iReelsetID_TransitionIntoFeatureFrom ).SetIsActive( true );
            _reelSets.At( _iReelsetID_TransitionIntoFeatureFrom ).SetDoBroadcastLineInfo( true );
            _reelSets.At( _iReelsetID_TransitionIntoFeatureFrom ).SetIsVisible( true );
            for ( int i = 2; i < 7; i++ )
            {
                _reelSets.At( i ).SetIsActive( false );
                _reelSets.At( i ).SetDoBroadcastLineInfo( false );
                _reelSets.At( i ).SetIsVisible( false );
            }

            _bHasRespinFeatureStarted = false;
            _sprite_TallKronosForRespins.SetMidPosition( _point_TallKronosStartPos );
            _sprite_TallKronosForRespins.QueueFade( fTime, 1.000f, 0.000f, 0.000f );
            _sprite_TallKronosForRespins.QueueStopAnimation( fTime );
            _sprite_TallKronosForRespins.SetScale( _fTallKronosInitialScaleValue );

            for ( int i = 0; i < _ReelsetMover_RespinReelSets.Count(); i++ )
            {
                if ( _ReelsetMover_RespinReelSets[ i ] != null )
                {
                    _ReelsetMover_RespinReelSets[ i ].Reset();
                }
            }

            foreach ( PhantomSprite animationComp in _sprites_ReelFrameSpinEFX )
            {
                animationComp.QueueStopAnimation( fTime );
            }
            foreach ( PhantomSprite animationComp in _sprites_ReelFrames_ExpanderAE )
            {
                animationComp.SetFadeLevel( 0.000f );
                animationComp.SetCurrentTile( 0 );
            }

            this._sprite_Respin_Bkg.QueueFade( fTime, 1.000f, 0.000f, 0.000f );
            this._sprite_Respin_Bkg.QueueStopAnimation( fTime );
            this._sprite_Respin_Bkg_Ambient.QueueStopAnimation( fTime );

            this._sprite_Respin_Kronos_IdleAE.QueueFade( fTime, 1.000f, 0.000f, 0.000f );
            this._sprite_Respin_Kronos_IdleAE.QueueStopAnimation( fTime );
            this._sprite_Respin_Kronos_IdleEFX.QueueStopAnimation( fTime );

            this._sprite_Respin_InfoText.QueueFade( fTime, 1.000f, 0.000f, 0.000f );
            this._sprite_Respin_Counter.QueueFade( fTime, 1.000f, 0.000f, 0.000f );
            this._sprite_Respin_CounterFontRect_01.QueueFade( fTime, 1.000f, 0.000f, 0.000f );
            this._sprite_Respin_CounterFontRect_02.QueueFade( fTime, 1.000f, 0.000f, 0.000f );

            CleanupOverlays();

        }

        /// <summary>
        /// Releases the pooled orb graphics first, then clears queued actions and hides every
        /// overlay across all 5 × 12 cells. Jackpot overlays are kept when the argument is false.
        /// Orb landing sprites are set to null, so the next landing takes a new one from the pool.
        /// </summary>
        public void CleanupOverlays(bool bShouldCleanJackotOverlays = true)
        {
            _assetMap_Game.KillPooledGraphicsFor_RespinsSymPUOrbLand();
            for (int i = 0; i < 5; i++ )
            {
                for (int j = 0; j < _STATE_POWERUP_PAY_INCREASE; j++)
                {
                    for (int k = 0; k < 3; k++)
                    {
                        _sprites_KronosFace_SpecialClipped[ k ][ i ][ j ].ClearActionsQueue();
                        _sprites_KronosFace_SpecialClipped[ k ][ i ][ j ].SetFadeLevel( 0.0f );
                    }
                    _sprites_KronosLands_FireFrame[ i ][ j ].ClearActionsQueue();

                    _sprites_KronosFireFrame_EFX[ i ][ j ].ClearActionsQueue();

                    if ( _sprites_PowerUpOrbLands[ i ][ j ] != null )
                    {
                        _sprites_PowerUpOrbLands[ i ][ j ].ClearActionsQueue();
                    }    

                    _sprites_PowerUpOrbAE[ i ][ j ].ClearActionsQueue();
                    _sprites_PowerUpSelect[ i ][ j ].ClearActionsQueue();
                    _sprites_PowerUpLightningEFX[ i ][ j ].ClearActionsQueue();

                    if ( bShouldCleanJackotOverlays == true )
                    {
                        sprites_JackpotBlank[ i ][ j ].ClearActionsQueue();
                        sprites_JackpotGoldFont[ i ][ j ].ClearActionsQueue();

                        sprites_JackpotBlank[ i ][ j ].SetFadeLevel( 0.0f );
                        sprites_JackpotGoldFont[ i ][ j ].SetFadeLevel( 0.0f );
                    }

                    CleanUpAttachedSpritesOnSpeceficGraphic( i, j );
                    

                    _sprites_KronosLands_FireFrame[ i ][ j ].SetFadeLevel( 0.0f );
                    _sprites_KronosFireFrame_EFX[ i ][ j ].KillParticles();
                    _sprites_KronosFireFrame_EFX[ i ][ j ].SetFadeLevel( 0.0f );
                    
                    if ( _sprites_PowerUpOrbLands[ i ][ j ] != null )
                    {
                        _sprites_PowerUpOrbLands[ i ][ j ].StopAnimation();
                        _sprites_PowerUpOrbLands[ i ][ j ].SetFadeLevel( 0.000f );
                        _sprites_PowerUpOrbLands[ i ][ j ].SetVisible( false );
                        // Null marks the slot free. Render, move and replace code checks for null
                        // before touching it.
                        _sprites_PowerUpOrbLands[ i ][ j ] = null;
                    }
                    _sprites_PowerUpOrbAE[ i ][ j ].SetFadeLevel( 0.0f );
                    _sprites_PowerUpSelect[ i ][ j ].SetFadeLevel( 0.0f );
                    _sprites_PowerUpLightningEFX[ i ][ j ].KillParticles();
                    _sprites_PowerUpLightningEFX[ i ][ j ].SetFadeLevel( 0.0f );
                }
            }
           _sprite_Respin_PU_Select_CurrentAE.SetFadeLevel( 0.0f );
        }

        /// <summary>
        /// Stops the particle sprites attached inside a cell's compositions: the fire frame's layer
        /// 0 and the orb's layer 1. Only sprites that are present are touched.
        /// </summary>
        private void CleanUpAttachedSpritesOnSpeceficGraphic( int iReel, int iRow )
        {
            if ( _sprites_KronosLands_FireFrame[ iReel ][ iRow ].GetAEComp().GetLayer( 0 ).GetReplacementSprite() != null )
            {
                _sprites_KronosLands_FireFrame[ iReel ][ iRow ].GetAEComp().GetLayer( 0 ).GetReplacementSprite().KillParticles();
            }

            if ( _sprites_PowerUpOrbLands[ iReel ][ iRow ] != null )
            {
                if ( _sprites_PowerUpOrbLands[ iReel ][ iRow ].GetAEComp().GetLayer( 1 ).GetReplacementSprite() != null )
                {
                    _sprites_PowerUpOrbLands[ iReel ][ iRow ].GetAEComp().GetLayer( 1 ).GetReplacementSprite().ClearActionsQueue();
                    _sprites_PowerUpOrbLands[ iReel ][ iRow ].GetAEComp().GetLayer( 1 ).GetReplacementSprite().KillParticles();
                }
            }
            
            if ( _sprites_PowerUpOrbAE[ iReel ][ iRow ].GetAEComp().GetLayer( 1 ).GetReplacementSprite() != null )
            {
                _sprites_PowerUpOrbAE[ iReel ][ iRow ].GetAEComp().GetLayer( 1 ).GetReplacementSprite().KillParticles();
            }
        }

        /// <summary>
        /// Only respin sets 2 to 6 return a symbol, read from the image grid at row + 1. Any other
        /// set gives null, which RenderTallKronosSymbol uses to skip drawing.
        /// </summary>
        private KronosUnleashedRespinHydraSymbol GetRespinSymbolOffOfReelSet( int iSet, int iReel, int iSubReel )
        {
            KronosUnleashedRespinHydraSymbol kroRespSymbol;
            HydraStackedReelsReelSet reelSet = _reelSets.At( iSet ) as HydraStackedReelsReelSet;
            if ( iSet == 2 || iSet == 3 || iSet == 4 || iSet == 5 || iSet == 6 )
            {
                kroRespSymbol = reelSet.GetHydraSymbolImage( iReel, iSubReel + 1 ) as KronosUnleashedRespinHydraSymbol;
            }
            else
            {
                kroRespSymbol = null;
            }
            return kroRespSymbol;
        }

        /// <summary>
        /// Clears the once-per-spin meter flags at feature end.
        /// </summary>
        private void ResetBonus()
        {
            _bIncrementMeterOnceAlready = false;
			_bFoundNewSymbolThisSpin    = false;
		}
        
		/// <summary>
		/// Adds a bonus-type line for the jackpot total with payline index 1001, both to the
		/// feature's list and to the current reel set. `_pList_WinningLines` must already exist,
		/// which the end state ensures by computing the total first.
		/// </summary>
		private void AddWinningLineForJackpot()
		{
			string sWinText = HydraUtil.GetFormattedNumberStringFromPennies( _lineInfo_Jackpot.creditsWon, true, (_lBetPerLine >= 100) , false, 1, _bShowAsCash);
			_lineInfo_Jackpot.text = "Jackpot Pays: " + sWinText;
            _lineInfo_Jackpot.winningLineType = WinningLineTypes.BONUS;
            _lineInfo_Jackpot.paylineIndex = 1001;
			_pList_WinningLines.Add( _lineInfo_Jackpot );


            ( _reelSets[ iCurrentRespinReelsetID ] ).AddWinningLine( _lineInfo_Jackpot );
		}

        /// <summary>
        /// Replaces the winning list with the current set's dummy paylines and sums their credits,
        /// then adds the jackpot credits. For example, lines of 30 and 20 plus a 500 jackpot give
        /// 550.
        /// </summary>
        private long GetTotalFeatureWinAmount()
        {
            long lTotalFeatureWin = 0;
            _pList_WinningLines = _reelSets[ iCurrentRespinReelsetID ].GetDummyPaylines( _lTotalBet, _lBetPerLine, _bIsDoingFreeSpins );
            foreach ( WinningLineInfo winningLineInfo in _pList_WinningLines )
            {
                lTotalFeatureWin += winningLineInfo.creditsWon;
            }
            lTotalFeatureWin += _lineInfo_Jackpot.creditsWon;
            return lTotalFeatureWin;
        }

        /// <summary>
        /// Uses payline index 1000 and reads `_lTotalFeatureWinAmount`, so it must run after that
        /// field is set.
        /// </summary>
        private void AddWinningLineForBonusGuarantee()
        {
            _lineInfo_BonusGuarantee.creditsWon = _lTotalBet - _lTotalFeatureWinAmount;
            string sWinText = HydraUtil.GetFormattedNumberStringFromPennies( _lineInfo_BonusGuarantee.creditsWon, true, (_lBetPerLine >= 100), false, 1, _bShowAsCash );
            _lineInfo_BonusGuarantee.text = "Bonus Guarantee Pays: " + sWinText;
            _lineInfo_BonusGuarantee.winningLineType = WinningLineTypes.BONUS;
            _lineInfo_BonusGuarantee.paylineIndex = 1000;
            _pList_WinningLines.Add( _lineInfo_BonusGuarantee );


            ( _reelSets[ iCurrentRespinReelsetID ] ).AddWinningLine( _lineInfo_BonusGuarantee );
        }

        /// <summary>
        /// Updates the sub-bonuses and standalone sprites, including the three timer sprites.
        /// UpdateBonusStates only advances if this is called every frame.
        /// </summary>
        public void UpdateGameObjects()
        {
            _expandBonus.UpdateGameObjects();
            _payUpgradeBonus.UpdateGameObjects();
            _jackpotWheelBonus.UpdateGameObjects();

            _sprite_DummyBonusTimer.Update();
            _sprite_TransOutTimer.Update();
            _sprite_DummyRowIncreaseKronosAdded.Update();
            _sprite_Trans_To_RespinsAE.Update();
            _sprite_Trans_To_RespinsEFX.Update();
            _sprite_Respin_Bkg.Update();
            _sprite_Respin_Bkg_Ambient.Update();
            _sprite_Respin_Kronos_IdleAE.Update();
            _sprite_Respin_Kronos_IdleEFX.Update();
            _sprite_Respin_Kronos_TriggerAE.Update();
            _sprite_Respin_InfoText.Update();
            _sprite_Respin_Counter.Update();
            _sprite_Respin_CounterFontRect_02.Update();
            _sprite_Respin_CounterFontRect_01.Update();
            _sprite_Respin_Sym_Spawn_EFX.Update();
            _sprite_Respin_PU_CycleAE.Update();
            _sprite_Respin_PU_SelectEFX.Update();
            _sprite_Respin_PU_Select_LightningAE.Update();
            _sprite_Respin_PU_Select_CurrentAE.Update();
            _sprite_WhiteBox.Update();
            _sprite_Text_ExtraRow.Update();
            _sprite_TallKronosForRespins.Update();

            foreach (PhantomSprite animationComp in _sprites_ReelFrames_ExpanderAE)
            {
                animationComp.Update();
            }
            foreach (PhantomSprite animationComp in _sprites_ReelFrameSpinEFX)
            {
                animationComp.Update();
            }

            _sprite_Sounds.Update();
        }

        /// <summary>
        /// Advances any active reel set movers and copies the first five control sprites' scales
        /// into the render transforms. The passed array needs at least five entries.
        /// </summary>
        public void UpdateControlSpriteAndReelSetMovers( RenderTransform[] renderTransform_ControlSprite )
        {
            for ( int i = 0; i < 5; i++)
            {
                if ( _ReelsetMover_RespinReelSets[ i ] != null )
                {
                    _ReelsetMover_RespinReelSets[ i ].Update();
                }
            }
            for ( int i = 0; i < 5; i++)
            {
                if ( _sprites_Control_ReelScalingPerSet != null )
                {
                    _sprites_Control_ReelScalingPerSet[ i ].Update();
                    renderTransform_ControlSprite[ i ].xScale = _sprites_Control_ReelScalingPerSet[ i ].GetXScale();
                    renderTransform_ControlSprite[ i ].yScale = _sprites_Control_ReelScalingPerSet[ i ].GetYScale();
                    renderTransform_ControlSprite[ i ].globalScale = _sprites_Control_ReelScalingPerSet[ i ].GetScale();
                }
            }
        }

        /// <summary>
        /// Draws back to front: background, ambient effect, the big-win overlay while the feature
        /// runs, white flash, then the Kronos effect and animations. Reel frames are drawn only
        /// while the jackpot wheel allows respin overlays.
        /// </summary>
        public void RenderReelPlateLayer()
        {
            _sprite_Respin_Bkg.Draw();
            _sprite_Respin_Bkg_Ambient.Draw();
            if ( IsFeatureOccuring() == true )
            {
                _sprite_CEL_BigWinBkgOverlay.Draw();
            }
            _sprite_WhiteBox.Draw();
            _sprite_Respin_Kronos_IdleEFX.Draw();

            _sprite_Respin_Kronos_TriggerAE.Draw();
            _sprite_Respin_Kronos_IdleAE.Draw();

            if ( _jackpotWheelBonus.bRenderRespinOverlays == true )
            {
                foreach ( PhantomSprite animationComp in _sprites_ReelFrames_ExpanderAE )
                {
                    animationComp.Draw();
                }
            }
        }

        public void RenderPreSymbolLayer()
        {
            _jackpotWheelBonus.RenderPreSymbolLayer();
        }

        /// <summary>
        /// Clips drawing to a column eight symbols tall, starting at reel 0's top cell, so the tall
        /// Kronos never spills past its column. A 50-unit cell gives a 400-unit clip.
        /// </summary>
        public void RenderTallKronosSymbol()
        {
            if ( GetRespinSymbolOffOfReelSet( iCurrentRespinReelsetID, 0,0 ) != null)
            {
                KronosUnleashedRespinHydraSymbol symbol = GetRespinSymbolOffOfReelSet( iCurrentRespinReelsetID, 0, 0 );

                float fUsedWidth = symbol.GetRectAtCurrentPosition().w;
                float fUsedHeight = symbol.GetRectAtCurrentPosition().h * 8f;
                float fUsedX = symbol.GetRectAtCurrentPosition().x;
                float fUsedY = symbol.GetRectAtCurrentPosition().y;
                PhantomRect symbolRectBounds = new PhantomRect( fUsedX, fUsedY, fUsedWidth, fUsedHeight );
                DrawUtils.SetClipRect( symbolRectBounds );
                _sprite_TallKronosForRespins.Draw();
                DrawUtils.UnSetClipRect();
            }
        }

        public void RenderInfoText()
        {
            _sprite_Respin_InfoText.Draw();
            _sprite_Respin_Counter.Draw();
            _sprite_Respin_CounterFontRect_01.Draw();
            _sprite_Respin_CounterFontRect_02.Draw();
            _sprite_Respin_Sym_Spawn_EFX.Draw();
        }

        /// <summary>
        /// Draws the power-up cycle, then, while the jackpot wheel allows it, updates and draws
        /// each cell's overlays for the current set's rows. Fire effects are drawn for all 12 rows,
        /// followed by the extra-row text, both sub-bonuses and the power-up select sprites.
        /// </summary>
        public void RenderSymbolOverlayLayer()
        {
            _sprite_Respin_PU_CycleAE.Draw();

            if ( _jackpotWheelBonus.bRenderRespinOverlays == true )
            {
                int i;
                for ( int j = 0; j < _iRowCountByReelSet[ iCurrentRespinReelsetID ]; j++ ) 
                {

                    for ( i = 0; i < 5; i++ )
                    {
                        /* KronosFace Clipped begin*/
                        RenderSpecialClippedKronos( i, j );
                        _sprites_KronosLands_FireFrame[ i ][ j ].Update();
                        _sprites_KronosLands_FireFrame[ i ][ j ].Draw();
                        if ( _sprites_PowerUpOrbLands[ i ][ j ] != null )
                        {
                            _sprites_PowerUpOrbLands[ i ][ j ].Update();
                            _sprites_PowerUpOrbLands[ i ][ j ].Draw();
                        }
                        _sprites_PowerUpLightningEFX[ i ][ j ].Update();
                        _sprites_PowerUpLightningEFX[ i ][ j ].Draw();
                        _sprites_PowerUpOrbAE[ i ][ j ].Update();
                        _sprites_PowerUpOrbAE[ i ][ j ].Draw();
                        _sprites_PowerUpSelect[ i ][ j ].Update();
                        _sprites_PowerUpSelect[ i ][ j ].Draw();
                        sprites_JackpotBlank[ i ][ j ].Update();
                        sprites_JackpotBlank[ i ][ j ].Draw();
                        sprites_JackpotGoldFont[ i ][ j ].Update();
                        sprites_JackpotGoldFont[ i ][ j ].Draw();
                        _sprites_SpecialClippedScaleReference[ i ][ j ].Update();
                    }

                }
                for ( i = 0; i < 5; i++ )
                {
                    for ( int j = 0; j < _STATE_POWERUP_PAY_INCREASE; j++ )
                    {
                        _sprites_KronosFireFrame_EFX[ i ][ j ].Update();
                        _sprites_KronosFireFrame_EFX[ i ][ j ].Draw();
                    }
                }
                _sprite_Text_ExtraRow.Draw();
                _expandBonus.RenderGameObjects();
                _payUpgradeBonus.RenderGameObjects();
                _sprite_Respin_PU_Select_CurrentAE.Draw();
                _sprite_Respin_PU_SelectEFX.Draw();
                _sprite_Respin_PU_Select_LightningAE.Draw();
            }
        }

        /// <summary>
        /// Clips the face to its sub-reel, extended upward and taller by 45 × scale / 1152. At
        /// scale 1 that is 0.0390625, the scale being read from the reel's row-0 reference sprite.
        /// </summary>
        private void RenderSpecialClippedKronos( int iReel, int iRow )
        {
            HydraSlotReel symbolSlot = ( _reelSets.At( iCurrentRespinReelsetID ).GetReel( iReel ) as HydraStackedSlotReel ).GetSubReel( iRow );
            PhantomRect drawClippedRectGoldFont = new PhantomRect( symbolSlot.GetClipRect().x, symbolSlot.GetClipRect().y - ( ( 45.000f * _sprites_SpecialClippedScaleReference[ iReel ][ 0 ].GetScale() ) / 1152f ), symbolSlot.GetClipRect().w, symbolSlot.GetClipRect().h + ( ( _sprites_SpecialClippedScaleReference[ iReel ][ 0 ].GetScale() * 45.000f ) / 1152f ) );

            _sprites_KronosFace_SpecialClipped[ iCurrentKronosSymbol -1 ][ iReel ][ iRow ].Update();
            DrawUtils.AddClipRect( drawClippedRectGoldFont );
            _sprites_KronosFace_SpecialClipped[ iCurrentKronosSymbol - 1 ][ iReel ][ iRow ].Draw();
            DrawUtils.RemoveLastClipRectAdded();
        }

        /// <summary>
        /// Draws the jackpot wheel overlay, the transition flash and the reel frame spin effects
        /// above everything else.
        /// </summary>
        public void RenderGameOverlay()
        {
            _jackpotWheelBonus.RenderGameOverlayLayer();
            _sprite_Trans_To_RespinsAE.Draw();
            _sprite_Trans_To_RespinsEFX.Draw();
            foreach ( PhantomSprite animationComp in _sprites_ReelFrameSpinEFX )
            {
                animationComp.Draw();
            }
        }

        /// <summary>
        /// Builds a new fire-frame composition with its own trail particle at the symbol and
        /// replaces the cell's entry. The previous sprite is not stopped here.
        /// </summary>
        private void SetKronosLandsFireFrameOnSymbolOverlay( KronosUnleashedRespinHydraSymbol symbol, int iReel, int iSubRow )
        {
            PhantomSprite overlaySprite;
            PhantomSprite particleTrailSprite = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Respin_Sym_A_Land_Trail.Clone(), new PhantomPoint(), 1.000f, false, true );
            AnimatingAEComposition aeCompForKronosFireOverlay_Field1 = _assetMap_Game._aeComp_Respin_Sym_A_Land_AECompData.Clone();
            aeCompForKronosFireOverlay_Field1.ReplaceLayerWithPhantomSprite( 0, particleTrailSprite, false);
            aeCompForKronosFireOverlay_Field1.SetAttachedLayersToAnimateSimultaneously( true );
            overlaySprite = PhantomSpriteFactory.CreateAnimatingAECompSprite( aeCompForKronosFireOverlay_Field1, symbol.GetMidPosition(), 0.000f );

            _sprites_KronosLands_FireFrame[ iReel ][ iSubRow ] = overlaySprite;
        }

        private void SetKronosFireFrameOnSymbolOverlay( KronosUnleashedRespinHydraSymbol symbol, int iReel, int iSubReel )
        {
            PhantomSprite overlaySprite;

            overlaySprite = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Respin_Sym_A_Land_Static.Clone(), symbol.GetMidPosition(), 1.000f, false, true );

            _sprites_KronosFireFrame_EFX[ iReel ][ iSubReel ] = overlaySprite;
        }

        /// <summary>
        /// Creates the cell's select sprite at the symbol, scaled for the current set, and makes
        /// the shared current select sprite a clone of it.
        /// </summary>
        private void SetPowerUpOrbSelectSymbolOverlay( KronosUnleashedRespinHydraSymbol symbol, int iReel, int iSubReel )
        {
            AnimatingAEComposition animationTilemapForPowerupSelect_Field2 = _assetMap_Game._aeComp_Respin_PU_Select_AECompData.Clone();
            PhantomSprite clonedSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite( animationTilemapForPowerupSelect_Field2, symbol.GetMidPosition(), 0.000f );
            _sprites_PowerUpSelect[ iReel ][ iSubReel ] = clonedSprite;
            _sprites_PowerUpSelect[ iReel ][ iSubReel ].SetScale( _fStartScaleValuesPerReelSet[ iCurrentRespinReelsetID ] );
            _sprite_Respin_PU_Select_CurrentAE = _sprites_PowerUpSelect[ iReel ][ iSubReel ].Clone();
        }

        /// <summary>
        /// Releases the cell's previous orb sprite only when its layer 1 holds a particle, then
        /// takes a new composition from the pool. The sprite and its layer 1 particle are scaled
        /// for the current set.
        /// </summary>
        private void SetPowerUpOrbLandOnSymbolOverlay( KronosUnleashedRespinHydraSymbol symbol, int iReel, int iSubReel )
        {
            if ( _sprites_PowerUpOrbLands[ iReel ][ iSubReel ] != null )
            {
                if ( _sprites_PowerUpOrbLands[ iReel ][ iSubReel ].GetAEComp().GetLayer( 1 ).GetReplacementSprite() != null )
                {
                    _sprites_PowerUpOrbLands[ iReel ][ iSubReel ].GetAEComp().GetLayer( 1 ).GetReplacementSprite().KillParticles();
                    _sprites_PowerUpOrbLands[ iReel ][ iSubReel ].SetFadeLevel( 0.000f );
                    _sprites_PowerUpOrbLands[ iReel ][ iSubReel ].SetVisible( false );
                    _sprites_PowerUpOrbLands[ iReel ][ iSubReel ] = null;
                }
            }

            PhantomSprite clonedAnimatingAECompSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game.GetNextPooledAECompFor_RespinsSymPUOrbLand(), symbol.GetMidPosition(), 0.000f );
            
            _sprites_PowerUpOrbLands[ iReel ][ iSubReel ] =  clonedAnimatingAECompSprite;

            _sprites_PowerUpOrbLands[ iReel ][ iSubReel ].SetScale( _fStartScaleValuesPerReelSet[ iCurrentRespinReelsetID ] );

            _sprites_PowerUpOrbLands[ iReel ][ iSubReel ].GetAEComp().GetLayer( 1 ).GetReplacementSprite().SetScale( _fStartScaleValuesPerReelSet[ iCurrentRespinReelsetID ] );
        }

        private void SetPowerUpLightningEFXOnSymbolOverlay( KronosUnleashedRespinHydraSymbol symbol, int iReel, int iSubReel )
        {
            _sprites_PowerUpLightningEFX[ iReel ][ iSubReel ] = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Respins_Sym_PU_Orb_Land.Clone(), symbol.GetMidPosition(), 1.000f, true, true );
        }

        /// <summary>
        /// Each landing gets a new orb composition with its own particle in layer 1, replacing the
        /// cell's previous orb sprite.
        /// </summary>
        private void SetPowerUpOrbToSymbolOverlay( KronosUnleashedRespinHydraSymbol symbol, int iReel, int iSubReel )
        {
            PhantomSprite PtilemapLightning = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game._particle_Respin_Sym_PU_Orb.Clone(), new PhantomPoint(), 1.000f, true, true );
            AnimatingAEComposition animationTilemapForPowerupOrb_Field1 = _assetMap_Game._aeComp_Respins_Sym_PU_Orb_AECompData.Clone();
            animationTilemapForPowerupOrb_Field1.ReplaceLayerWithPhantomSprite( 1, PtilemapLightning, false );
            animationTilemapForPowerupOrb_Field1.SetAttachedLayersToAnimateSimultaneously( true );
            PhantomSprite PAECompLightedPowerUP = PhantomSpriteFactory.CreateAnimatingAECompSprite( animationTilemapForPowerupOrb_Field1, symbol.GetMidPosition(), 0.000f );
            _sprites_PowerUpOrbAE[ iReel ][ iSubReel ] = PAECompLightedPowerUP;
            _sprites_PowerUpOrbAE[ iReel ][ iSubReel ].SetScale( _fStartScaleValuesPerReelSet[ iCurrentRespinReelsetID ] );
        }
        /// <summary>
        /// Turns gaffing on or off. Setting it false releases the gaff state on the next frame.
        /// </summary>
        public void SetGaffingCheat( bool bGaffReels )
        {
            _bGaffReels = bGaffReels;
        }

        /// <summary>
        /// The counter is incremented on every call, whether the cell is locked or unlocked.
        /// </summary>
        private void SetSubReelLockedOnSet( int iSetID, int iReelID, int iSubReel, bool bShouldLock )
        {
            HydraReelSet reelSet = _reelSets.At( iSetID );
            _iCurrentNumberOfLockedReels++;
            ( reelSet.GetReel( iReelID ) as HydraStackedSlotReel ).GetSubReel( iSubReel ).SetReelLocked( bShouldLock );
        }

        public void HandleReelLandedForStackedReels( int iReelID, int iSubReel )
        {
        }

        /// <summary>
        /// Reads the landed middle symbol. Any non-blank symbol locks the cell and counts toward
        /// the lock total. Kronos symbols (1 to 3) play their landing, and a power-up (4) is queued
        /// for reveal and shown. A blank clears the cell's three symbol slots to 0. The first
        /// non-blank landing of a spin adds one spin to the allowance.
        /// </summary>
        public void OnBounceFinishedForStackedReels( int iReelID, int iSubReel )
        {
            HydraReelSet reelSet = _reelSets.At( iCurrentRespinReelsetID );
            int iSymbolIndex = (reelSet.GetReel( iReelID ) as HydraStackedSlotReel ).GetSubReel( iSubReel ).GetReelSymbol( 1 ).GetIndex();
            SlotSymbolPosition ssp_NewPowerupSym;
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if ( NonBlankSymbolLanded ( iSymbolIndex ) )
            {
                _bFoundNewSymbolThisSpin = true;
                
                SetSubReelLockedOnSet( iCurrentRespinReelsetID, iReelID, iSubReel, true );

                KronosUnleashedRespinHydraSymbol respinSym = GetRespinSymbolOffOfReelSet( iCurrentRespinReelsetID, iReelID, iSubReel );

                if ( KronosSymbolLanded( iSymbolIndex ) )
                {
                    DoKronosSymbolLandAnimations( respinSym, iReelID, iSubReel, fTime );
                }
		        else if ( PowerUpSymbolLanded( iSymbolIndex ) )
		        {
                    ssp_NewPowerupSym = new SlotSymbolPosition( iReelID, iSubReel );
                    _slotSymPositions_NewlyLandedPowerupPositions.Add( ssp_NewPowerupSym );

                    DoPowerUpSymbolLandAnimations( respinSym, iReelID, iSubReel , fTime );
		        }
            }
            else
            {
                for ( int i = 0; i < 3; i++ )
                {
                    ( _reelSets.At( iCurrentRespinReelsetID ).GetReel( iReelID ) as HydraStackedSlotReel ).GetSubReel( iSubReel ).SetSymbolType( i, 0 );
                }
            }

            if ( _bFoundNewSymbolThisSpin == true && _bIncrementMeterOnceAlready == false )
            {
                IncrementMaxSpinsOnMeter();
                _bIncrementMeterOnceAlready = true;

            }
        }

        private void DoKronosSymbolLandAnimations( KronosUnleashedRespinHydraSymbol symbol , int iReelID , int iSubReel, float fTime )
        {

            _sprite_Sounds.QueuePlaySound( fTime, _assetMap_Game.sample_RESPIN_ZEUS_HIT_1 );
            SetKronosLandsFireFrameOnSymbolOverlay( symbol, iReelID, iSubReel );
            SetKronosFireFrameOnSymbolOverlay( symbol, iReelID, iSubReel );

            
            float fScale = _fStartScaleValuesPerReelSet[ iCurrentRespinReelsetID ];

            int iArrayIndex = iReelID + ( iSubReel * 5 );
            PhantomPoint point = _rects_StackedSubReelsStartLocations[ iCurrentRespinReelsetID ][ iArrayIndex ].Center();

            _sprites_KronosFace_SpecialClipped[ iCurrentKronosSymbol - 1 ][ iReelID ][ iSubReel ].SetMidPosition( point );
            _sprites_KronosFace_SpecialClipped[ iCurrentKronosSymbol - 1 ][ iReelID ][ iSubReel ].QueueFade( fTime, 0.000f, 1.000f, 0.000f);
            _sprites_KronosFace_SpecialClipped[ iCurrentKronosSymbol - 1 ][ iReelID ][ iSubReel ].SetScale( fScale );
            _sprites_SpecialClippedScaleReference[ iReelID ][ iSubReel ].SetScale( fScale );

            _sprites_KronosLands_FireFrame[ iReelID ][ iSubReel ].SetMidPosition( point );
            _sprites_KronosLands_FireFrame[ iReelID ][ iSubReel ].SetScale( fScale );
            _sprites_KronosLands_FireFrame[ iReelID ][ iSubReel ].QueueFade( fTime, 0.000f, 1.000f, 0.000f);
            _sprites_KronosLands_FireFrame[ iReelID ][ iSubReel ].QueueStartAnimation( fTime );
                                  
                                      
            _sprites_KronosFireFrame_EFX[ iReelID ][ iSubReel ].SetMidPosition( point );
            _sprites_KronosFireFrame_EFX[ iReelID ][ iSubReel ].SetFadeLevel( 1.000f );
            _sprites_KronosFireFrame_EFX[ iReelID ][ iSubReel ].QueueStartAnimation( fTime );
            _sprites_KronosFireFrame_EFX[ iReelID ][ iSubReel ].SetScale( fScale );
            

        }

        private void DoPowerUpSymbolLandAnimations( KronosUnleashedRespinHydraSymbol symbol, int iReelID, int iSubReel , float fTime )
        {
            _sprite_Sounds.QueuePlaySound( fTime, _assetMap_Game.sample_RESPIN_POWERUP_LAND );
            _sprite_Sounds.QueuePlaySound( fTime, _assetMap_Game.sample_RESPIN_POWERUP_REEL_TEXT );
            
            SetPowerUpOrbLandOnSymbolOverlay( symbol, iReelID, iSubReel );
            SetPowerUpLightningEFXOnSymbolOverlay( symbol, iReelID, iSubReel );
            SetPowerUpOrbToSymbolOverlay( symbol, iReelID, iSubReel );
            
            int iArrayIndex = iReelID + ( iSubReel * 5 );
            PhantomPoint point = _rects_StackedSubReelsStartLocations[ iCurrentRespinReelsetID ][ iArrayIndex ].Center();
            
            _sprites_PowerUpOrbLands[ iReelID ][ iSubReel ].SetMidPosition( point );
            _sprites_PowerUpOrbLands[ iReelID ][ iSubReel ].SetVisible( true );
            _sprites_PowerUpOrbLands[ iReelID ][ iSubReel ].SetFadeLevel( 1.000f );
            _sprites_PowerUpOrbLands[ iReelID ][ iSubReel ].GetAEComp().GetLayer( 1 ).GetReplacementSprite().SetFadeLevel( 1.000f );
            _sprites_PowerUpOrbLands[ iReelID ][ iSubReel ].QueueStartAnimation( fTime );

            _sprites_PowerUpOrbAE[ iReelID ][ iSubReel ].QueueStartAnimation( fTime );
            
            _sprites_PowerUpLightningEFX[ iReelID ][ iSubReel ].SetMidPosition( point );
            _sprites_PowerUpLightningEFX[ iReelID ][ iSubReel ].SetFadeLevel( 1.000f );
            _sprites_PowerUpLightningEFX[ iReelID ][ iSubReel ].QueueStartAnimation( fTime );
            
            _sprites_PowerUpOrbAE[ iReelID ][ iSubReel ].SetMidPosition( point );

            _sprites_PowerUpOrbLands[ iReelID ][ iSubReel ].QueueFade( fTime + _sprites_PowerUpOrbLands[ iReelID ][ iSubReel ].GetAEComp().GetAnimationDuration(-1,-1,-1f), 1.000f, 0.000f, 0.000f );
            _sprites_PowerUpOrbAE[ iReelID ][ iSubReel ].QueueFade( fTime + _sprites_PowerUpOrbLands[ iReelID ][ iSubReel ].GetAEComp().GetAnimationDuration(-1,-1,-1f), 0.000f, 1.000f, 0.000f );


        }

        private bool NonBlankSymbolLanded ( int iSymbolIndex )
        {
            // Index 0 is blank.
            return iSymbolIndex != 0;
        }

        private bool KronosSymbolLanded( int iSymbolIndex )
        {
            // Indexes 1 to 3 are the three Kronos variants, which match `iCurrentKronosSymbol`.
            return (iSymbolIndex == 1 || iSymbolIndex == 2 || iSymbolIndex == 3);
        }

        private bool PowerUpSymbolLanded( int iSymbolIndex )
        {
            return (iSymbolIndex == 4);
        }

        /// <summary>
        /// Sets the last-spin flag when the counter reaches the allowance minus one. Once set, the
        /// flag is not cleared here.
        /// </summary>
        private bool IsItTheLastSpin()
        {
            if ( _iCurrentRespinNum == _iTotalNumRespins - 1)
            {
                _bIsLastSpinOfRespinFeature =  true;
            }
            return _bIsLastSpinOfRespinFeature;
        }

        private bool DoesPlayerHaveSpinsLeftInRespinMeter()
        {
            bool bCanPlayerKeepPlaying = false;
            // With an allowance of 3, spins continue while the counter is 0, 1 or 2.
            if ( _iCurrentRespinNum < _iTotalNumRespins)
            {
                bCanPlayerKeepPlaying = true;
            }
            return bCanPlayerKeepPlaying;
        }

        private bool AreAllSubReelsLocked()
        {
            bool bIsFullyLocked= false;
            // Exact equality. The set is treated as full only if the counter matches the current
            // set's maximum precisely.
            if ( _iCurrentNumberOfLockedReels == _iMaxNumberOfReelsPossibleToLockOnCurrentReelSet[ iCurrentRespinReelsetID ] )
            {
                bIsFullyLocked = true;
            }
            return bIsFullyLocked;
        }

        private void IncremetSpinCountOnMeter()
        {
            _bIncrementMeterOnceAlready = false;
            _bFoundNewSymbolThisSpin = false;
            // Displays the plain number, replacing the initial "0000".
            _iCurrentRespinNum++;
            _sprite_Respin_CounterFontRect_01.SetText( _iCurrentRespinNum.ToString() );
        }

        /// <summary>
        /// Extends the allowance, updates its display and plays the spawn effect on the counter.
        /// </summary>
        private void IncrementMaxSpinsOnMeter()
        {
            _iTotalNumRespins++;
            _sprite_Respin_CounterFontRect_02.SetText( _iTotalNumRespins.ToString() );
            _sprite_Respin_Sym_Spawn_EFX.QueueStartAnimation( PhantomUtil.PhantomGetTimeMS() );
        }

        private int GetNumberOfPaylinesForCurrentReelset()
        {
            // Sets 0 to 2 use 60 lines, and each taller set adds 10, up to 100 for set 6.
            int iNumberOfPaylines = 60;
            if ( iCurrentRespinReelsetID == 3 )
            {
                iNumberOfPaylines = 70;
            }
            else if ( iCurrentRespinReelsetID == 4 )
            {
                iNumberOfPaylines = 80;
            }
            else if ( iCurrentRespinReelsetID == 5 )
            {
                iNumberOfPaylines = 90;
            }
            else if ( iCurrentRespinReelsetID == 6 )
            {
                iNumberOfPaylines = 100;
            }

            return iNumberOfPaylines;
        }

        public void SetCurrentKronosSymbol( int iCurrentKronosSymbolFromBonus )
        {
            // Also reached through the delegate registered with the pay-upgrade bonus, so the reel
            // sets follow a variant change made mid-bonus.
            iCurrentKronosSymbol = iCurrentKronosSymbolFromBonus;
            SetKronosSymbolIndicesOnReelSet();
        }

        public bool HasFeatureStarted()
        {
            return _bHasRespinFeatureStarted;
        }

        public PhantomSprite GetTallKronosSpriteOnReelOne()
        {
            return _sprite_TallKronosForRespins;
        }

        public PhantomArrayList<WinningLineInfo> GetWinningLinesFromFeature()
        {
            // Null until the end state has computed the total.
            return _pList_WinningLines;
        }

        public PhantomArrayList<SlotSymbolPosition> GetWinningJackpotSymbols()
        {
            return _pList_JackpotSymbols;
        }

        /// <summary>
        /// Writes the active variant into each respin set 2 to 6, cast as
        /// `KronosUnleashedStackedReelsReelSet`.
        /// </summary>
        private void SetKronosSymbolIndicesOnReelSet()
        {
            for ( int i = 2; i <= 6; i++ )
            {
                ( _reelSets[ i ] as KronosUnleashedStackedReelsReelSet ).iCurrentKronosSymbolIndex = iCurrentKronosSymbol;
            }
        }
        #endregion
    }
}
