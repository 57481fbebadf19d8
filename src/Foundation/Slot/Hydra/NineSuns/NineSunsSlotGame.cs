/*
 * Drives a five-reel, nine-payline slot game with a base reel set (index 0), a free-spin reel set
 * (index 1) and a ten-sun pick'em stage that decides how many free spins and which wilds the free
 * spins get. Each reel landing counts scatter symbols; the count starts anticipation, plays
 * landing effects and, after the fifth reel, decides whether AddPrePayBonusRoundsToQueue chains
 * the scatter payline, pick'em transition in, pick'em, pick'em transition out and free-spin
 * stages. InitBonus and UpdateBonus both switch on GetCurrentBonusID. The per-stage updaters wait
 * on dummy actions queued on pSprite_BonusTimer, step through iBonusSubstate and call
 * CheckPayoutStatus to move on. Prizes come from the math model's list and are used from its end;
 * their totals in iNumFsFromPickem and iNumWildsinPickem are read when free spins start and end.
 * Drawing is split by layer, and the transitions are drawn through clip rects whose sizes are the
 * fade levels of helper sprites.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.NineSuns
{
    using System;
    using System.Collections.Generic;
    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// IL2CPP is told to leave out null, array-bounds and divide-by-zero checks for this class, so
    /// indexes into the fixed-size arrays below (3 chance slots, 5 reels, 10 suns) have no such
    /// runtime guard.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    /** Game-specific code (main logic and state handling). */
    
    public class NineSunsSlotGame : HydraReelSlotGame
    {
        #region Variables

        //Objects
        private NineSunsAssetMap assetMap_NS;

        //PickEm Objects
        private NineSunsPickemAnimator[] pickemAnimator;
        /// <summary>
        /// Pick'em IDs not yet revealed. The list is refilled with 0 to 9 when the pick'em starts
        /// and shrinks as each sun is picked or exploded at random; GetRandomAvailablePickem draws
        /// from it.
        /// </summary>
        private List<int> avaibalePickemsList;

        /// <summary>
        /// Base-game symbols, indexed by PSymbolValues, for reel set 0. pSymbols_Free holds the
        /// matching free-spin versions for reel set 1, and both arrays take their pays from the
        /// same math model entries.
        /// </summary>
        private HydraSymbol[] pSymbols_Main;
        private HydraSymbol[] pSymbols_Free;

        /// <summary>
        /// Mid point (0.5, 0.5), the default position of most sprites; its x and doubled y also
        /// mark where the transition particle starts its upward sweep.
        /// </summary>
        private PhantomPoint pPoint_Mid;

        /// <summary>
        /// Start of the sliding info texts: the x of coordinate 11 with y fixed at -0.1. pEndPoint
        /// is where they come to rest, and ShowNextInfoText and HideCurrentInfoText move the
        /// odd-indexed info texts between the two points.
        /// </summary>
        private PhantomPoint pStartPoint;
        private PhantomPoint pEndPoint;

        // constants
        private const float _FLOAT_ZERO = 0f;
        /// <summary>
        /// _FLOAT_ZERO and _FLOAT_ONE serve as fade levels and as zero durations, and in a few
        /// places they are numbers compared against ints and longs.
        /// </summary>
        private const float _FLOAT_ONE = 1f;

        //Sprites
        private PhantomSprite pSprite_ReelFrameFS;
        /// <summary>
        /// Base reel frame, also handed to the base class as spriteReelPlate.
        /// RequestToChangeReelFrame crossfades it with pSprite_ReelFrameFS when free spins start
        /// and end.
        /// </summary>
        private PhantomSprite pSrite_ReelPlateBG;
        private PhantomSprite pSprite_Nine_Sun_Logo_Anim;
        private PhantomSprite pSprite_PickEm_Static_Background;
        private PhantomSprite pSprite_PickEm_Animated_Background;
        private PhantomSprite pSprite_Anticipation;
        private PhantomSprite pSprite_FiveOfKind;
        private PhantomSprite pSprite_Anim_Aiming;
        private PhantomSprite pSprite_Anim_Shooting_Straight;
        private PhantomSprite pSprite_Anim_Shooting_Left;
        private PhantomSprite pSprite_Anim_Shooting_Right;
        private PhantomSprite pSprite_Pickem_Arrow_Transition;
        private PhantomSprite pSprite_Nine_Sun_Bonus_Static;
        private PhantomSprite pSprite_FS_Transition_Intro;
        private PhantomSprite pSprite_ClipRectTranIn;
        /// <summary>
        /// One explosion sprite per sun, indexed by pick'em ID. Each one has its own particle
        /// layer, so several suns can explode at the same time.
        /// </summary>
        private PhantomSprite[] pSprite_Pickem_Sun_Shoot;
        /// <summary>
        /// Not used for its image: its action queue schedules sounds at future times.
        /// </summary>
        private PhantomSprite pSprite_PlaySound;
        /// <summary>
        /// Timer only. Stages queue dummy actions on it and poll ActionsComplete to know when to
        /// enter the next substate, so clearing its queue ends the current wait at once.
        /// </summary>
        private PhantomSprite pSprite_BonusTimer;
        /// <summary>
        /// A coloured box scaled up 100 times; PlayFSTransition fades it to 0.6 behind the pick'em
        /// intro.
        /// </summary>
        private PhantomSprite pSprite_PickemBlackTint;
        private PhantomSprite pSprite_Sun_JumpingGlow;
        private PhantomSprite pSprite_Pickem_PressToSunPopUp;
        private PhantomSprite pSprite_Pickem_PressToSunPopUpGo;
        private PhantomSprite pSprite_Pickem_SunZoomingAnim;
        private PhantomSprite pSprite_Arrows_Remaining;
        private PhantomSprite pSprite_Transition_Scroll;
        private PhantomSprite pSprite_Transition_Arrow;
        private PhantomSprite pSprite_Pickem_Transout;
        private PhantomSprite pSprite_PickemTranOut_NumFS_Text;
        private PhantomSprite pSprite_PickemTranOut_FSAwarded;
        private PhantomSprite pSprite_PickemTranOut_WildAwarded;
        private PhantomSprite pSprite_PickemTranOut_Wild1;
        private PhantomSprite pSprite_PickemTranOut_Wild2;
        private PhantomSprite pSprite_PickemTranOut_Wild3;
        private PhantomSprite pSprite_Pickem_Credits_WonBanner;
        private PhantomSprite pSprite_Pickem_Credits_WonBanner_Face;
        private PhantomSprite pSprite_Pickem_TranOut_AccumulatorText;
        /// <summary>
        /// Counts up the all-suns award on pSprite_Pickem_TranOut_AccumulatorText, with the bang-up
        /// sounds attached. RenderGameOverlay draws that text only while the accumulator's value is
        /// above zero.
        /// </summary>
        private CreditAccumulator PickemCreditAccumulator;
        /// <summary>
        /// Number of WILD prizes in the current pick'em prize list. It is counted in
        /// InitPickemPrizeListAndReferenceList and read by InitFSTransIn to choose a bracket (cases
        /// 0 to 3) and by UpdatePickemTranOut to show the wilds label. It is set back to 0 only in
        /// UpdateFSTransOut.
        /// </summary>
        private int iNumWildsinPickem;
        /// <summary>
        /// Wild icons shown on the pick'em summary. This list and pSprites_Wild_FS_Bracket are
        /// cleared in InitPickemTransIn and refilled, in prize-list order, in
        /// InitPickemPrizeListAndReferenceList.
        /// </summary>
        private List<PhantomSprite> pSprites_Wild_PickEm;

        //FS Objects
        private List<PhantomSprite> pSprites_Wild_FS_Bracket;
        /// <summary>
        /// Still snapshots of the base and free reel symbols, indexed [reel][row], drawn during the
        /// free-spin transitions. Rows 0 to 3 get placeholder sprites at start-up, and StoreSymbols
        /// and InitFSTransOut replace rows 1 to 3. Index 4 of each reel is never assigned or read.
        /// </summary>
        private PhantomSprite[][] pSprites_BGSymbols;
        private PhantomSprite[][] pSprites_FGSymbols;
        private PhantomSprite pSprite_FSTouchToStart;
        private PhantomSprite pSprite_FSTouchToStartGlow;
        private PhantomSprite pSprite_FS_WildBracket1;
        private PhantomSprite pSprite_FS_WildBracket2;
        private PhantomSprite pSprite_FS_WildBracket3;
        private PhantomSprite pSprite_Bracket_WildA;
        private PhantomSprite pSprite_Bracket_WildC;
        private PhantomSprite pSprite_Bracket_WildE;
        private PhantomSprite pSprite_FSTransOut;
        private PhantomSprite pSprite_FSTransOut_Credit_Text;
        /// <summary>
        /// Base and free reel frames drawn only inside the transition-out clip rects in
        /// RenderGameOverlay; both start at fade 0.
        /// </summary>
        private PhantomSprite pSprite_BasePlate = new PhantomSprite();
        private PhantomSprite pSprite_FreePlate = new PhantomSprite();
        /// <summary>
        /// Never drawn. Its fade level f is read as a number that sets where the clip rects in
        /// RenderGameOverlay split the screen: the free plate draws in the band 0 to f and the base
        /// plate in the band f to 1.
        /// </summary>
        private PhantomSprite pSprite_TransitionController = new PhantomSprite();
        /// <summary>
        /// Selects the arrow-transition clip in RenderGameOverlay. The switch there handles only 47
        /// and 46, so the starting value 45 takes neither branch. PlayFSTransition and
        /// ChangeTransitionState set it from TransitionState values.
        /// </summary>
        private int _iTransitionDirection = 45;

        //Info Objects
        private List<HydraSymbol> pScattersLanded;
        /// <summary>
        /// Four info sprites at the bottom of the screen. Even indexes are animated logo-movement
        /// comps; odd indexes are textures that slide in from pStartPoint. ShowNextInfoText and
        /// HideCurrentInfoText pick how to animate each one from the parity of its index.
        /// </summary>
        private PhantomSprite[] pSprite_LogoInfoText;

        //Payline objects
        private PhantomSprite[] pSprite_Scatter_Landing;
        /// <summary>
        /// One per reel, placed on that reel's landed scatter. These carry smoke and sparkle
        /// particles on layers 16 and 17 and play once all five reels have landed with at least
        /// three scatters.
        /// </summary>
        private PhantomSprite[] pSprite_Scatter_Landing_Special;

        //Chances and its boolean objects
        private PhantomSprite[] pSprite_ChanceIndicator;
        /// <summary>
        /// Used-chance marks that share positions with pSprite_ChanceIndicator. When a pick is
        /// made, UpdatePickem hides both sprites at iChanceIndicator.
        /// </summary>
        private PhantomSprite[] pSprite_ChanceUsed;

        /// <summary>
        /// Revealed prize textures for picked suns, in ten slots: 0-3 for one-spin prizes, 4-5 for
        /// two-spin, 6 for three-spin and 7-9 for wilds A, C and E. The layout follows from the
        /// start values in ResetIndexForPickems and the fixed wild indexes in RevealUnPickedSuns.
        /// pSprite_Pickem_Unpicked_Values uses the same layout for suns that were never picked.
        /// </summary>
        private PhantomSprite[] pSprite_Pickem_Picked_Values;
        private PhantomSprite[] pSprite_Pickem_Unpicked_Values;

        /// <summary>
        /// Next texture index for each prize kind; one list serves picked reveals and the other
        /// unpicked reveals. Entries 0, 1 and 2 advance as one-, two- and three-spin textures are
        /// used.
        /// </summary>
        private List<NineSunsIndexManager> dPickemRevealTexture;
        private List<NineSunsIndexManager> dPickemUnpickedTexture;
        /// <summary>
        /// Prizes left for the unpicked suns. It holds the full set of ten (four 1s, two 2s, one 3,
        /// "A", "C", "E") as boxed ints and strings, minus each prize in the list.
        /// RevealUnPickedSuns takes entries from its end.
        /// </summary>
        private List<object> lPickemReferenceMapping;

        //Pickem Prizelist Object
        private PhantomPickemPrizeList pPickemPrizeList;        //A collection of all the prizes decided at start. This corresponds to the pickem prizes for the game
        /// <summary>
        /// Prizes not yet handed to a sun. It is decremented before it is used as an index, so
        /// prizes are taken from the last list entry towards the first.
        /// </summary>
        private int pPickemPrizeCount;

        //Sounds & scatter counting
        private const int _SPINS_BEFORE_CYCLING_INFO_TEXT = 1;
        private int symbolsOnReel_Scatter;
        /// <summary>
        /// Reels whose scatter landed below row 0 this spin. A count above 2 by the fifth reel,
        /// together with bIsSpecialScatterSymbolAnimated, queues the pick'em bonus chain.
        /// </summary>
        private int iNumberOfScatterLanded;
        /// <summary>
        /// Index of the next landing sound in pSample_BonusTrigger; it advances only when a landing
        /// sound actually plays.
        /// </summary>
        private int iBonusSoundCounter;
        /// <summary>
        /// Total scatter symbols on the reels landed so far this spin, counted per symbol rather
        /// than per reel. Once it reaches 2, each later landing starts anticipation on the next
        /// reel.
        /// </summary>
        private int iNumberOfScatterSymbolsForAnticipation;
        /// <summary>
        /// Current and next info-text indexes, each 0 to 3. They advance together modulo 4, so the
        /// next index stays one ahead.
        /// </summary>
        private int iPreviousIndex;
        private int iNextIndex;
        /// <summary>
        /// Post-spin counter; IsInfoTextChange returns true on every third call and resets it.
        /// </summary>
        private int iInfoTextIndex;

        //Bonus Substate Management
        private int iBonusSubstate=-1;

        //Chance Indicator Ensure Max 3 Triggers
        private int iChanceIndicator;

        /// <summary>
        /// Extra random suns still to explode after the current pick, at most 2. The
        /// iChanceIndicator field above counts the picks used (0 to 3) and indexes the chance
        /// sprites.
        /// </summary>
        private int iReExplodeCount;
        /// <summary>
        /// Index of the sun being animated, or -1 when no sun was hit this frame.
        /// </summary>
        private int iCurrentPickemID;
        /// <summary>
        /// Free spins won in the pick'em, summed as free-spin prizes are revealed. The value is
        /// shown on the summary, passed to SetNumberOfFreeSpins when the pick'em ends and passed to
        /// AdjustNumberOfFreeSpins in CalibrateFreeSpins.
        /// </summary>
        private int iNumFsFromPickem;
        /// <summary>
        /// The re-explode count as it stood when the pick was made. It is kept after
        /// iReExplodeCount counts down, so UpdatePickem can choose the archer reset delay.
        /// </summary>
        private int iIsReExplodeCountClone;
        private bool bInFSTransoutFireAnimation;  // defines whether fire animation of FS transout is complete
        /// <summary>
        /// Set once the archer has been reset after the final pick, so it is not reset again;
        /// cleared while picks remain.
        /// </summary>
        private bool isLastSunClicked;

        //Cheat Window Control
        int iOneFreeSpinCount = 0;
        /// <summary>
        /// Press counters for the cheat window pick'em buttons. Each string below repeats its prize
        /// character once per press.
        /// </summary>
        int iTwoFreeSpinCount = 0;
        int iThreeFreeSpinCount = 0;
        int iWildACount = 0;
        int iWildCCount = 0;
        int iWildECount = 0;
        string sOneFreeSpin = string.Empty;
        string sTwoFreeSpin = string.Empty;
        string sThreeFreeSpin = string.Empty;
        string sAWildSymbol = string.Empty;
        string sCWildSymbol = string.Empty;
        string sEWildSymbol = string.Empty;
        /// <summary>
        /// Indexes of the cheat buttons, -1 until InitCheatWindow records them.
        /// </summary>
        int iCheatPickem_1_FS_ButtonIdx = -1;
        int iCheatPickem_2_FS_ButtonIdx = -1;
        int iCheatPickem_3_FS_ButtonIdx = -1;
        int iCheatPickem_A_Wild_ButtonIdx = -1;
        int iCheatPickem_C_Wild_ButtonIdx = -1;
        int iCheatPickem_E_Wild_ButtonIdx = -1;
        /// <summary>
        /// Allowed prize patterns; the index of a pattern in this list becomes the math model's
        /// cheat pick'em ID.
        /// </summary>
        List<string> sPickemPattersList;

        //Booleans
        protected bool bHasRetriggered;
        private bool bSparkleSoundPlayed;           // Check for whether sound for scatter landing has been played
        private bool bIsEnabled;                    // Make the info text enabled or disabled
        private bool bIsSpecialScatterSymbolAnimated; // Defines whether scatter payline is triggered
        /// <summary>
        /// Set once the wild landing sound has played for a paying wild line; only spin resets
        /// during free spins clear it.
        /// </summary>
        private bool bIsWildSoundPlayed;
        #endregion

        #region Constructor

        /** Initialize an instance of this class. */
        public NineSunsSlotGame () : base ()
        {
        }

        #endregion

        #region Implementation

        /** Convenient place to do anything extra to the game instance. */
        public override void Awake ()
		{
            base.Awake();
        }

        /** Second step of initialization; should grab asset objects form specialized gameAssetMap class. */
        public override void InitAssetBundles( Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight )
        {
            // Base bundles are set up first. The game asset map is then built from the first
            // game-specific bundle. InitMathModel, InitSymbolLists and InitPhantomSprites all read
            // assetMap_NS, so it must exist before they run.
            base.InitAssetBundles( pLoadedBundles, stageWidth, stageHeight );
            assetMap_NS = new NineSunsAssetMap( pLoadedBundles[SlotInfo.GameSpecificBundles[0]], stageWidth, stageHeight );
        }

        /** Override so we can instantiate specialized math models. */
        public override void InitMathModel()
        {
            base.InitMathModel();

            // Replaces the model created by base.InitMathModel. The loader must be attached before
            // InitMathVars reads from it.
            mathModel = new NineSunsMathModel();
            mathModel.SetMathLoader( assetMap_NS.Math_Loader );
            ( mathModel as NineSunsMathModel).InitMathVars();
        }

        /** Convenient place for any other things needed to be set up within game instance. */
        public override void InitPreAssetVariables()
        {
            // A static default shared by every WinningLineInfo, set before the base initialisation
            // runs.
            WinningLineInfo.fDefaultAnimationDurationForSymbols = 1000f;
            base.InitPreAssetVariables();
            // Nine paylines, all of them bet, at the configured default bet per line.
            m_iNumberOfPaylines = 9;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;

            //Booleans
            bSparkleSoundPlayed = false;
            bIsEnabled = true;

            //Symbol Assignment
            pSymbols_Main = new HydraSymbol[12];
            // Twelve slots each. InitSymbolLists fills indexes up to PSymbolValues.MAX_TYPES, so
            // that value must not exceed 12.
            pSymbols_Free = new HydraSymbol[12];

            pPoint_Mid = new PhantomPoint(0.5f,0.5f);

            //Sprite Intitialization
            pSprite_Anticipation = new PhantomSprite();
            pSprite_FiveOfKind = new PhantomSprite();

            // The landing arrays are allocated here, but their entries are created later in
            // InitSymbolAeCompsAndParticle.
            pScattersLanded = new List<HydraSymbol>();
            pSprite_Scatter_Landing = new PhantomSprite[5];
            pSprite_Scatter_Landing_Special = new PhantomSprite[5];
            // Three chance slots, one for each pick the player gets.
            pSprite_ChanceIndicator = new PhantomSprite[3];
            pSprite_ChanceUsed = new PhantomSprite[3];

            pSprite_PlaySound = new PhantomSprite();
            pSprite_BonusTimer = new PhantomSprite();
            pSprite_Anim_Aiming = new PhantomSprite();
            pSprite_Pickem_Arrow_Transition = new PhantomSprite();
            pSprite_Anim_Shooting_Straight = new PhantomSprite();
            pSprite_Anim_Shooting_Left = new PhantomSprite();
            pSprite_Anim_Shooting_Right = new PhantomSprite();
            pSprite_Nine_Sun_Bonus_Static = new PhantomSprite();
            pSprite_FS_Transition_Intro = new PhantomSprite();

            pSprite_ClipRectTranIn = new PhantomSprite();
            // Ten entries, one per sun, filled in InitPhantomSprites.
            pSprite_Pickem_Sun_Shoot = new PhantomSprite[10];
            pSprite_PickemBlackTint = new PhantomSprite();
            pSprite_Sun_JumpingGlow = new PhantomSprite();
            pSprite_Pickem_PressToSunPopUp = new PhantomSprite();
            pSprite_Pickem_PressToSunPopUpGo = new PhantomSprite();
            pSprite_Pickem_SunZoomingAnim = new PhantomSprite();

            pSprite_PickemTranOut_NumFS_Text = new PhantomSprite();
            pSprite_PickemTranOut_FSAwarded = new PhantomSprite();
            pSprite_PickemTranOut_WildAwarded = new PhantomSprite();

            //Number Boxes
            iPreviousIndex = 0;
            // The next info text starts one ahead of the first, matching
            // ResetToFirstFrameToShowInfoText.
            iNextIndex = 1;
            iBonusSubstate = -1;
            iCurrentPickemID = -1;

            // One animator per sun; InitPhantomSprites creates them.
            pickemAnimator = new NineSunsPickemAnimator[10];

            // Capacity 6 matches the six entries ResetIndexForPickems adds.
            dPickemRevealTexture = new List<NineSunsIndexManager>(6);
            dPickemUnpickedTexture = new List<NineSunsIndexManager>(6);
            lPickemReferenceMapping = new List<object>();

            avaibalePickemsList = new List<int>();

            pSprites_Wild_FS_Bracket = new List<PhantomSprite>();
            pSprites_Wild_PickEm = new List<PhantomSprite>();

            // The pattern list is built here, before InitCheatWindow adds the buttons whose
            // handlers look patterns up in it.
            SetPickemScnariosForCheat();

        }

        /** Alternative location for setting up any extra variables. */
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
        }

        /** Replace base game slot symbols with game-specific code. */
        protected override void InitSymbolLists()
        {
            // Every symbol is built twice, once from the base tile maps and once from the
            // free-spin tile maps. Both are sized from coordinate 8 and paid from the same math
            // model entry. Special flags are then added to the bonus and wild symbols.
            base.InitSymbolLists();

            int iCount = 0;	// for-loop index/counter

            // rectangle dimensions for all symbols
            PhantomRect pRect = assetMap_NS.Coord_Loader.GetNewRect(8);

            for ( iCount = 0 ; iCount < (int)PSymbolValues.MAX_TYPES ; ++iCount )
            {
                HydraSymbol pSymbol_Main = new HydraSymbol( iCount, assetMap_NS.AnimTilemap_BG_Symbols[iCount], pRect.w, pRect.h);
                pSymbol_Main.SetSymbolPay( (mathModel as NineSunsMathModel).GetHydraSymbolPays(iCount) );
                // Plain symbols get an animation duration of 0; the wilds below set their own
                // durations.
                pSymbol_Main.SetAnimationDuration(0);
                pSymbols_Main[iCount] = pSymbol_Main;

                HydraSymbol pSymbol_Free = new HydraSymbol( iCount, assetMap_NS.AnimTilemap_FS_Symbols[iCount], pRect.w, pRect.h );
                pSymbol_Free.SetSymbolPay( (mathModel as NineSunsMathModel).GetHydraSymbolPays(iCount) );
                pSymbol_Free.SetAnimationDuration(0);
                pSymbols_Free[iCount] = pSymbol_Free;

                // The sun symbol animates with its own comp in the base set only; its free-spin
                // twin has animation turned off.
                if( iCount == (int) PSymbolValues.SYMBOL_MAIN_FREESPIN_BONUS )
                {
                    pSymbols_Main[iCount].SetAECompAsSymbolAnimation( assetMap_NS.AEComp_Sun_Symbol.Clone() );
                    pSymbols_Main[iCount].SetRenderBehavior(	true,
                                                                true );
                    pSymbols_Free[iCount].SetAnimationEnabled(false);
                }
            }

            // Free spin wild BONUS symbols
            pSymbols_Main[(int)PSymbolValues.SYMBOL_FREESPIN_BONUS].SetRenderBehavior( true,
                                                                                       true );
            // Marked as both bonus and scatter. SetWinningLinesForBonus (through IsBonusSymbol)
            // and GetIsFiveOfAKindOnReels depend on these flags.
            pSymbols_Main[(int)PSymbolValues.SYMBOL_FREESPIN_BONUS].SetIsBonusSymbol( true );
            pSymbols_Main[(int)PSymbolValues.SYMBOL_FREESPIN_BONUS].SetIsScatterSymbol( true );

            // This symbol's pays are replaced with those from math model entry 8, overriding the
            // pay set in the loop.
            pSymbols_Main[(int)PSymbolValues.SYMBOL_FREESPIN_BONUS].SetSymbolPay( (mathModel as NineSunsMathModel).GetHydraSymbolPays(8) );
            pSymbols_Main[(int)PSymbolValues.SYMBOL_FREESPIN_BONUS].SetAECompAsSymbolAnimation( assetMap_NS.AEComp_Scatter_Landing_Special );

            // Wilds A, C and E get their wild and bonus flags only in the free-spin set. Each one
            // animates with its own comp for the comp's length plus 500.
            pSymbols_Free[(int)PSymbolValues.SYMBOL_BONUS_WILD_A].SetRenderBehavior( true,	
                                                                                      true );
            pSymbols_Free[(int)PSymbolValues.SYMBOL_BONUS_WILD_A].SetIsBonusSymbol( true );
            pSymbols_Free[(int)PSymbolValues.SYMBOL_BONUS_WILD_A].SetWildBehavior( true, true );
            pSymbols_Free[(int)PSymbolValues.SYMBOL_BONUS_WILD_A].SetAnimationEnabled( true );
            pSymbols_Free[(int)PSymbolValues.SYMBOL_BONUS_WILD_A].SetAECompAsSymbolAnimation( assetMap_NS.pAEComp_Sym_WildA );
            pSymbols_Free[(int)PSymbolValues.SYMBOL_BONUS_WILD_A].SetAnimationDuration( assetMap_NS.pAEComp_Sym_WildA.GetAnimationDuration( -1, -1, -1f ) + 500.00f );

            pSymbols_Free[(int)PSymbolValues.SYMBOL_BONUS_WILD_C].SetRenderBehavior( true,
                                                                                      true );
            pSymbols_Free[(int)PSymbolValues.SYMBOL_BONUS_WILD_C].SetIsBonusSymbol( true );
            pSymbols_Free[(int)PSymbolValues.SYMBOL_BONUS_WILD_C].SetWildBehavior( true, true );
            pSymbols_Free[(int)PSymbolValues.SYMBOL_BONUS_WILD_C].SetAnimationEnabled( true );
            pSymbols_Free[(int)PSymbolValues.SYMBOL_BONUS_WILD_C].SetAECompAsSymbolAnimation( assetMap_NS.pAEComp_Sym_WildC );
            pSymbols_Free[(int)PSymbolValues.SYMBOL_BONUS_WILD_C].SetAnimationDuration( assetMap_NS.pAEComp_Sym_WildC.GetAnimationDuration( -1, -1, -1f ) + 500.00f );

            pSymbols_Free[(int)PSymbolValues.SYMBOL_BONUS_WILD_E].SetRenderBehavior( true, 
                                                                                      true );
            pSymbols_Free[(int)PSymbolValues.SYMBOL_BONUS_WILD_E].SetIsBonusSymbol( true );
            pSymbols_Free[(int)PSymbolValues.SYMBOL_BONUS_WILD_E].SetWildBehavior( true, true );
            pSymbols_Free[(int)PSymbolValues.SYMBOL_BONUS_WILD_E].SetAnimationEnabled( true );
            pSymbols_Free[(int)PSymbolValues.SYMBOL_BONUS_WILD_E].SetAECompAsSymbolAnimation( assetMap_NS.pAEComp_Sym_WildE );
            pSymbols_Free[(int)PSymbolValues.SYMBOL_BONUS_WILD_E].SetAnimationDuration( assetMap_NS.pAEComp_Sym_WildE.GetAnimationDuration( -1, -1, -1f ) + 500.00f );
        }

        /** Create physical PhantomSprite and PhantomMesh instances and store them here. */
        public override void InitPhantomSprites()
        {
            // Runs after InitPreAssetVariables, which allocates the landing, chance, sun-shoot and
            // animator arrays filled here.
            int iCount = 0;	// for-loop index/counter
            base.InitPhantomSprites();

            // "Additional Visual Graphics" bundle
            pSrite_ReelPlateBG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_NS.AEComp_ReelFrameBG, pPoint_Mid, _FLOAT_ONE);
            // The same instance is handed to the base class as its reel plate.
            spriteReelPlate = pSrite_ReelPlateBG;

            // Base and free plates start hidden; InitFSTransOut shows them for the transition out.
            pSprite_BasePlate = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_ReelFrameBG.Clone(), pPoint_Mid, _FLOAT_ZERO );
            pSprite_FreePlate = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_ReelFrameFS.Clone(), pPoint_Mid, _FLOAT_ZERO );

            //Init the array to store symbols to be faded in and out
            pSprites_BGSymbols = new PhantomSprite[5][];
            pSprites_FGSymbols = new PhantomSprite[5][];
            for (iCount = 0; iCount < 5; ++iCount)
            {
                pSprites_BGSymbols[iCount] = new PhantomSprite[5];
                pSprites_FGSymbols[iCount] = new PhantomSprite[5];
                // Only rows 0 to 3 get placeholders, so QueueFade and Update calls made before
                // StoreSymbols have an object to act on. Index 4 stays empty, and no loop in this
                // class reaches it.
                for (int i = 0; i < 4; ++i)
                {
                    pSprites_BGSymbols[iCount][i] = new PhantomSprite();
                    pSprites_FGSymbols[iCount][i] = new PhantomSprite();
                }
            }
            //Opacity Controller of Frame
            pSprite_TransitionController.SetFadeLevel(_FLOAT_ONE);
            // Particle Effects in 'Free Games Won and 5 of a Kind' win graphics
            pSprite_FiveOfKind = PhantomSpriteFactory.CreateParticleSprite(assetMap_NS.Particle_FiveOFKind, pPoint_Mid, _FLOAT_ONE, true, true);
                                   
            //Set up the sprite (or new/dynamic particle effect) for the anticipation vfx
            PhantomSprite ps = new PhantomSprite();
            // Two anticipation particle sprites are made, one from a Clone of the particle system
            // and one from the asset itself. They are placed into layers 10 and 11 of the
            // anticipation comp and set to animate together with it.
            PhantomSprite ps2 = new PhantomSprite();
            ps.CreateFromParticleSystem( assetMap_NS.Particle_Anticipation.Clone() );
            ps2.CreateFromParticleSystem( assetMap_NS.Particle_Anticipation );
            
            pSprite_Anticipation = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_Anticipation, pPoint_Mid, _FLOAT_ZERO );
            pSprite_Anticipation.GetAEComp().ReplaceLayerWithPhantomSprite(10, ps, false);
            pSprite_Anticipation.GetAEComp().ReplaceLayerWithPhantomSprite(11, ps2, false);
            pSprite_Anticipation.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            pSprite_PickEm_Static_Background = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_NS.AEComp_PickEm_Static_Background, pPoint_Mid, _FLOAT_ZERO);
            pSprite_PickEm_Animated_Background = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_NS.AEComp_PickEm_Animated_Background, pPoint_Mid, _FLOAT_ZERO);

            // Ten animators, each with a glow sprite at GetMidPointForPickEm(i). GetRectForPickEm
            // uses the same coordinate entries, so clicks line up with the drawn suns.
            for (iCount = 0; iCount < 10; iCount++)
            {
                pickemAnimator[iCount] = new NineSunsPickemAnimator(iCount, PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_NS.AEComp_PickEm_Sun_Glow, GetMidPointForPickEm(iCount), _FLOAT_ONE));
            }

            // Used marks start visible and indicators start hidden; InitPickemTransIn and
            // ResetPickemVariables later bring both up.
            for (iCount = 0; iCount < 3; iCount++)
            {
                pSprite_ChanceIndicator[iCount] = PhantomSpriteFactory.CreateTextureSprite(assetMap_NS.Texture_ChanceIndicator[iCount], GetMidPointForChanceIndicator(iCount), _FLOAT_ZERO);
                pSprite_ChanceUsed[iCount] = PhantomSpriteFactory.CreateTextureSprite(assetMap_NS.Texture_ChanceUsed[iCount], GetMidPointForChanceIndicator(iCount), _FLOAT_ONE);
            }

            // "9 Sun Begone" logo and the info texts
            pSprite_Nine_Sun_Logo_Anim = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_Nine_Sun_Logo_Anim, assetMap_NS.Coord_Loader.GetMidPoint(12), _FLOAT_ZERO );

            //Adjust the start point, end point and mid point with reference to pickem background
            pStartPoint = new PhantomPoint(assetMap_NS.Coord_Loader.GetMidPoint(11).x, -0.1f);
            pEndPoint = assetMap_NS.Coord_Loader.GetNewMidPoint(11);

            //Information sprite
            pSprite_LogoInfoText = new PhantomSprite[4];
            // Even slots reuse the logo-movement comp at coordinate 12; odd slots are info
            // textures parked at pStartPoint until they slide in.
            pSprite_LogoInfoText[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_Nine_Sun_Logo_Movement, assetMap_NS.Coord_Loader.GetMidPoint(12), _FLOAT_ZERO );
            pSprite_LogoInfoText[1] = PhantomSpriteFactory.CreateTextureSprite( assetMap_NS.Texture_Infotexts_BG[1], pStartPoint, _FLOAT_ZERO );
            pSprite_LogoInfoText[2] = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_Nine_Sun_Logo_Movement, assetMap_NS.Coord_Loader.GetMidPoint(12), _FLOAT_ZERO );
            pSprite_LogoInfoText[3] = PhantomSpriteFactory.CreateTextureSprite( assetMap_NS.Texture_Infotexts_BG[2], pStartPoint, _FLOAT_ZERO );

            //Archer Sprites
            pSprite_Anim_Aiming = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_Archer_Anim_Aiming, assetMap_NS.Coord_Loader.GetMidPoint(13), _FLOAT_ZERO );
            pSprite_Anim_Shooting_Straight = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_Archer_Anim_Shooting_Straight, assetMap_NS.Coord_Loader.GetMidPoint(13), _FLOAT_ZERO );
            pSprite_Anim_Shooting_Left = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_Archer_Anim_Shooting_Left, assetMap_NS.Coord_Loader.GetMidPoint(13), _FLOAT_ZERO );
            pSprite_Anim_Shooting_Right = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_Archer_Anim_Shooting_Right, assetMap_NS.Coord_Loader.GetMidPoint(13), _FLOAT_ZERO );
            //TranIn Clip Sprites
            pSprite_ClipRectTranIn.SetFadeLevel(_FLOAT_ZERO);
            pSprite_Pickem_Arrow_Transition = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_Pickem_Arrow_Transition, pPoint_Mid, _FLOAT_ZERO );
            pSprite_Transition_Scroll = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_Pickem_Arrow_TScroll, pPoint_Mid, _FLOAT_ZERO );
            pSprite_Transition_Arrow = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_ArrowTransition_Pickem_Arrow, pPoint_Mid, _FLOAT_ZERO );

            //Transition Particle into archer scene
            pSprite_FS_Transition_Intro = new PhantomSprite();
            // Transition particle. It sweeps from y 1.0 to -0.25 both when entering the pick'em
            // (ChangeTransitionState) and when leaving free spins (RequestToTransitionController).
            pSprite_FS_Transition_Intro.CreateFromParticleSystem(assetMap_NS.Particle_FS_Transition_Intro);

            pSprite_Nine_Sun_Bonus_Static = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_Nine_Sun_Bonus_Static, pPoint_Mid, _FLOAT_ZERO );

            //Pickem Archer Sprites
            PhantomSprite ps3 = new PhantomSprite();

            // Each explosion gets its own particle sprite, built from a Clone of the particle
            // system, in layer 5 of its own cloned comp.
            for (iCount = 0; iCount < 10; iCount++)
            {
                ps3 = new PhantomSprite();
                ps3.CreateFromParticleSystem( assetMap_NS.Particle_Pickem_SunShoot.Clone() );

                pSprite_Pickem_Sun_Shoot[iCount] = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_Pickem_Sun_Shoot.Clone(), pPoint_Mid, _FLOAT_ZERO );

                pSprite_Pickem_Sun_Shoot[iCount].GetAEComp().ReplaceLayerWithPhantomSprite( 5, ps3, false );
                pSprite_Pickem_Sun_Shoot[iCount].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            }

            pSprite_PickemBlackTint = PhantomSpriteFactory.CreateTextureSprite( assetMap_HydraBase.pTexture_coloredBox, pPoint_Mid, _FLOAT_ZERO );
            pSprite_PickemBlackTint.SetScale( 100f );
            // Starts at sun 0. UpdatePickem moves it along a parabola from one sun to another when
            // a sun explodes at random.
            pSprite_Sun_JumpingGlow = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_Sun_JumpingGlow, GetMidPointForPickEm(0), _FLOAT_ZERO );
            pSprite_Pickem_Picked_Values = new PhantomSprite[10];
            pSprite_Pickem_Unpicked_Values = new PhantomSprite[10];

            for (iCount = 0; iCount < 10; iCount++)
            {
                pSprite_Pickem_Picked_Values[iCount] = PhantomSpriteFactory.CreateTextureSprite( assetMap_NS.Texture_Pickem_Picked_Values[iCount], pPoint_Mid, _FLOAT_ZERO );
                pSprite_Pickem_Unpicked_Values[iCount] = PhantomSpriteFactory.CreateTextureSprite( assetMap_NS.Texture_Pickem_Unpicked_Values[iCount], pPoint_Mid, _FLOAT_ZERO );
            }

            pSprite_Pickem_Transout = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_PickEm_TransOut, pPoint_Mid, _FLOAT_ONE );
            pSprite_PickemTranOut_NumFS_Text = new PhantomSprite();
            pSprite_PickemTranOut_NumFS_Text.CreateFromText(string.Empty, assetMap_NS.pFont_Pickem);
            pSprite_PickemTranOut_NumFS_Text.SetMidPosition( assetMap_NS.Coord_Loader.GetMidPoint(37) );
            pSprite_PickemTranOut_NumFS_Text.SetDrawWithinWidth( assetMap_NS.Coord_Loader.GetRect(37).w );
            pSprite_PickemTranOut_NumFS_Text.SetFadeLevel(_FLOAT_ONE);
            pSprite_PickemTranOut_FSAwarded = PhantomSpriteFactory.CreateTextureSprite( assetMap_NS.Texture_Pickem_TransOutFSAwarded, assetMap_NS.Coord_Loader.GetMidPoint(30), _FLOAT_ONE );
            pSprite_PickemTranOut_WildAwarded = PhantomSpriteFactory.CreateTextureSprite( assetMap_NS.Texture_Pickem_TransOutWilds, assetMap_NS.Coord_Loader.GetMidPoint(31), _FLOAT_ONE );
            // The summary wild icons reuse the picked textures at slots 7, 8 and 9 (wilds A, C and
            // E).
            pSprite_PickemTranOut_Wild1 = PhantomSpriteFactory.CreateTextureSprite( pSprite_Pickem_Picked_Values[7].GetPhantomTexture() );
            pSprite_PickemTranOut_Wild2 = PhantomSpriteFactory.CreateTextureSprite( pSprite_Pickem_Picked_Values[8].GetPhantomTexture() );
            pSprite_PickemTranOut_Wild3 = PhantomSpriteFactory.CreateTextureSprite( pSprite_Pickem_Picked_Values[9].GetPhantomTexture() );
            pSprite_Pickem_Credits_WonBanner = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_Pickem_Credits_WonBanner, pPoint_Mid, _FLOAT_ONE );
            pSprite_Pickem_Credits_WonBanner_Face = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_Pickem_Credits_WonBanner_Face, pPoint_Mid, _FLOAT_ONE );
            pSprite_Pickem_TranOut_AccumulatorText = new PhantomSprite();
            pSprite_Pickem_TranOut_AccumulatorText.CreateFromText(string.Empty, assetMap_NS.pFont_Pickem);
            pSprite_Pickem_TranOut_AccumulatorText.SetMidPosition( assetMap_NS.Coord_Loader.GetMidPoint(38) );
            pSprite_Pickem_TranOut_AccumulatorText.SetDrawWithinWidth( assetMap_NS.Coord_Loader.GetRect(38).w );
            pSprite_Pickem_TranOut_AccumulatorText.SetFadeLevel(_FLOAT_ONE);
            // The accumulator writes its count-up into the text sprite above, using abbreviated
            // money strings.
            PickemCreditAccumulator = new CreditAccumulator(pSprite_Pickem_TranOut_AccumulatorText);
            PickemCreditAccumulator.AttachBangupAndStinger(assetMap_NS.pSample_NSbangup, assetMap_NS.pSample_NSbangup_Stinger);
            PickemCreditAccumulator.SetUsesAbbreviatedMoneyString(true);
            pSprite_Pickem_PressToSunPopUp = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AECOMP_Pickem_Press_To_Sun, pPoint_Mid, _FLOAT_ZERO );
            pSprite_Pickem_PressToSunPopUpGo = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AECOMP_Pickem_Press_To_Sun_Go, pPoint_Mid, _FLOAT_ZERO );

             // Possible new objects that has to be direct child of PhantomGame class as they can be triggered anytime
             pSprite_FSTouchToStart = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_FSTouchToStart, pPoint_Mid, _FLOAT_ZERO );
             pSprite_FSTouchToStartGlow = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_PTS_GLOW_BonusAnim, pPoint_Mid, _FLOAT_ZERO );
             pSprite_ReelFrameFS = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_ReelFrameFS, pPoint_Mid, _FLOAT_ONE );
             pSprite_FS_WildBracket1 = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.pAEComp_WildBracket_1, pPoint_Mid, _FLOAT_ZERO );
             pSprite_FS_WildBracket2 = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.pAEComp_WildBracket_2, pPoint_Mid, _FLOAT_ZERO );
             pSprite_FS_WildBracket3 = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.pAEComp_WildBracket_3, pPoint_Mid, _FLOAT_ZERO );
             // Bracket wild textures start hidden. InitPickemPrizeListAndReferenceList adds the
             // won ones to pSprites_Wild_FS_Bracket and positions them.
             pSprite_Bracket_WildA = PhantomSpriteFactory.CreateTextureSprite(assetMap_NS.Texture_FSBracket_Wild1);
             pSprite_Bracket_WildA.SetFadeLevel(_FLOAT_ZERO);
             pSprite_Bracket_WildC = PhantomSpriteFactory.CreateTextureSprite(assetMap_NS.Texture_FSBracket_Wild2);
             pSprite_Bracket_WildC.SetFadeLevel(_FLOAT_ZERO);
             pSprite_Bracket_WildE = PhantomSpriteFactory.CreateTextureSprite(assetMap_NS.Texture_FSBracket_Wild3);
             pSprite_Bracket_WildE.SetFadeLevel(_FLOAT_ZERO);
             pSprite_FSTransOut = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.pAecomp_FsTransOut, pPoint_Mid, _FLOAT_ZERO );
             // Text for the free-spin total. InitFSTransOut sets it, and UpdateFSTransOut and
             // RequestToTransitionController hide it.
             pSprite_FSTransOut_Credit_Text = new PhantomSprite();
             pSprite_FSTransOut_Credit_Text.CreateFromText(string.Empty, assetMap_NS.pFont_Pickem);
             pSprite_FSTransOut_Credit_Text.SetMidPosition(assetMap_NS.Coord_Loader.GetMidPoint(39));
             pSprite_FSTransOut_Credit_Text.SetDrawWithinWidth(assetMap_NS.Coord_Loader.GetRect(39).w);

             pSprite_Pickem_SunZoomingAnim = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_SunZoomingAnim, pPoint_Mid, _FLOAT_ONE ); 
             pSprite_Arrows_Remaining = PhantomSpriteFactory.CreateTextureSprite( assetMap_NS.Texture_Arrows_Remaining, assetMap_NS.Coord_Loader.GetMidPoint(40), _FLOAT_ZERO );

             // InitInfoText queues the first info animations, so it needs pSprite_LogoInfoText and
             // the logo sprite created above.
             InitInfoText();

             // The scatter landing sprites are created last, filling the arrays allocated in
             // InitPreAssetVariables.
             InitSymbolAeCompsAndParticle();
        }

        /** Additional steps in handling a new winning line. */
        protected override void HandleShowWinningLine( SlotEvent e )
        {
            base.HandleShowWinningLine( e );

            int iCount = 0;				// for-loop index/counter
            bool hasSunSymbol = false;	// whether winning line contains a "Sun" symbol or not
            float time = PhantomUtil.PhantomGetTimeMS();

            HydraReelSet pSet = GetAppropriteReelSet();
            // The line the event shows (the reel set showing it may not be the one for this spin's mode).
            SlotEventShowWinningLine pEvent = e as SlotEventShowWinningLine;
            // The line the payline cycle is showing now, taken from the event's list at its
            // current index.
            WinningLineInfo line = pEvent.winningLines.At(pEvent.currentShowingIndex);
            PhantomArrayList<HydraSymbol> symbols = line.GetPayingSymbolsInPayline();

            // The wild sound plays once. Its flag is cleared only by spin resets during free
            // spins, so in the base game it does not play again until then.
            if( line.ContainsAPayingWildSymbol() && !bIsWildSoundPlayed )
            {
                bIsWildSoundPlayed = true;
                assetMap_NS.pSample_WildSymbolLand.Play();
            }

            // prepare payboxes-to-be-drawn
            if ( line.winningLineType == WinningLineTypes.SCATTER ||
                 line.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS ||
                 line.winningLineType == WinningLineTypes.BONUS )
            {
                // if line is total scatter win - use lime green pay boxes (as opposed to bright fuschia)
                line.payboxColor = new PhantomColor( 0f, 1f, 0f, 1f );
            }

            // trigger ending animations
            for ( iCount = 0 ; iCount < symbols.Count ; ++iCount )
            {
                HydraSymbol symbol = symbols[iCount];
                // Sun symbols on the line restart their animation as a normal payline win, which
                // also sets up the sparkle sound below.
                if( symbol.GetIndex() == (int)PSymbolValues.SYMBOL_MAIN_FREESPIN_BONUS ) //Sun Symbol payline
                {
                    symbol.StartAnimation( WinningLineTypes.NORMAL_PAYLINE, false );
                    hasSunSymbol = true;
                }

                if( symbol.GetIndex() == (int)PSymbolValues.SYMBOL_FREESPIN_BONUS ) //payline scatter animation symbols
                {
                    for (iCount = 0; iCount < pSprite_Scatter_Landing_Special.Length; iCount++)
                    {
                        if( pListReelSets[0].GetSymbolRowOnReel(iCount, 8) > -1 )
                        {
                            pSprite_Scatter_Landing_Special[iCount].SetFadeLevel(_FLOAT_ONE);
                            AnimateScatter(time, iCount, pListReelSets[0].GetSymbolRowOnReel(iCount, 8), pListReelSets[0], pSprite_Scatter_Landing_Special);
                        }
                    }
                }
            }

            // Sound - ensure it's only played once
            if( hasSunSymbol && !bSparkleSoundPlayed)
            {
                // ResetSpinBasedVariables clears bSparkleSoundPlayed, so this sound plays at most
                // once per spin.
                assetMap_NS.pSample_sparkle.Play();
                bSparkleSoundPlayed =  true;
            }
        }

        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            HydraReelSet pReelset;
            int[][][] iStops;

            // Stops are indexed [reel set][reel][0], 2 sets by 5 reels. Each is filled with a
            // random stop that lands the free-spin bonus symbol, so the free-spin cheat puts that
            // symbol on every reel of both sets.
            iStops = HydraUtil.CreateActiveReelStops(2, 5);

            pReelset = pListReelSets.At(0);
            iStops[0][0][0]=pReelset.GetReel(0).GetRandomReelStopForDesiredLandingSymbol( (int) PSymbolValues.SYMBOL_FREESPIN_BONUS);
            iStops[0][1][0]=pReelset.GetReel(1).GetRandomReelStopForDesiredLandingSymbol( (int) PSymbolValues.SYMBOL_FREESPIN_BONUS);
            iStops[0][2][0]=pReelset.GetReel(2).GetRandomReelStopForDesiredLandingSymbol( (int) PSymbolValues.SYMBOL_FREESPIN_BONUS);
            iStops[0][3][0]=pReelset.GetReel(3).GetRandomReelStopForDesiredLandingSymbol( (int) PSymbolValues.SYMBOL_FREESPIN_BONUS);
            iStops[0][4][0]=pReelset.GetReel(4).GetRandomReelStopForDesiredLandingSymbol( (int) PSymbolValues.SYMBOL_FREESPIN_BONUS);

            pReelset = pListReelSets.At(1);
            iStops[1][0][0]=pReelset.GetReel(0).GetRandomReelStopForDesiredLandingSymbol( (int) PSymbolValues.SYMBOL_FREESPIN_BONUS);
            iStops[1][1][0]=pReelset.GetReel(1).GetRandomReelStopForDesiredLandingSymbol( (int) PSymbolValues.SYMBOL_FREESPIN_BONUS);
            iStops[1][2][0]=pReelset.GetReel(2).GetRandomReelStopForDesiredLandingSymbol( (int) PSymbolValues.SYMBOL_FREESPIN_BONUS);
            iStops[1][3][0]=pReelset.GetReel(3).GetRandomReelStopForDesiredLandingSymbol( (int) PSymbolValues.SYMBOL_FREESPIN_BONUS);
            iStops[1][4][0]=pReelset.GetReel(4).GetRandomReelStopForDesiredLandingSymbol( (int) PSymbolValues.SYMBOL_FREESPIN_BONUS);
            pCheatWindow.ActivateFreeSpinCheat(iStops);
            // Each prize button's index is read right after the button is added, so
            // CheatRefreshButtons can relabel it later.
            pCheatWindow.AddCustomCheat("1 Free Spins : ", new HydraPhantomButton.HandleButtonEvent(CheatPickemPrizeForFreeSpinOne), true);
            iCheatPickem_1_FS_ButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("2 Free Spins : ", new HydraPhantomButton.HandleButtonEvent(CheatPickemPrizeForFreeSpinTwo), true);
            iCheatPickem_2_FS_ButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("3 Free Spins : ", new HydraPhantomButton.HandleButtonEvent(CheatPickemPrizeForFreeSpinThree), true);
            iCheatPickem_3_FS_ButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Wild A : ", new HydraPhantomButton.HandleButtonEvent(CheatPickemPrizeForWildSymbol_A), true);
            iCheatPickem_A_Wild_ButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Wild C : ", new HydraPhantomButton.HandleButtonEvent(CheatPickemPrizeForWildSymbol_C), true);
            iCheatPickem_C_Wild_ButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Wild E : ", new HydraPhantomButton.HandleButtonEvent(CheatPickemPrizeForWildSymbol_E), true);
            iCheatPickem_E_Wild_ButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Kill Free Spins", new HydraPhantomButton.HandleButtonEvent(CheatKillFS), true);
            // A blank spacer button with a handler that does nothing.
            pCheatWindow.AddCustomCheat(" ", new HydraPhantomButton.HandleButtonEvent(DummyCheat), true);
            pCheatWindow.AddCustomCheat("Scatter With 5 Of A Kind", new HydraPhantomButton.HandleButtonEvent(ScatterWith5OfAKind), false);
            // Labels every prize button NONE before any press. It also sends the empty pattern,
            // which is not in the list, so the cheat pick'em ID starts at -1.
            CheatRefreshButtons();
        }
        #region dummy cheats
        /// <summary>
        /// Does nothing; it only gives the spacer button a handler.
        /// </summary>
        private void DummyCheat(ButtonEvent e)
        {

        }
        #endregion
        private void ScatterWith5OfAKind(ButtonEvent e)
        {
            // Applies only when no bonus stage is running (bonus ID -1).
            if (GetCurrentBonusID() == -1)
            {
                int i;
                int[][] stops;
                HydraReelSet set;
                set = pListReelSets.At(0);
                // Five reels with one fixed stop each. Base-set reel positions are moved to these
                // stops, and the same stops are passed as the cheat for the reel set now in play.
                stops = new int[5][];

                stops[0] = new int[1];
                stops[1] = new int[1];
                stops[2] = new int[1];
                stops[3] = new int[1];
                stops[4] = new int[1];

                stops[0][0] = 48;
                stops[1][0] = 44;
                stops[2][0] = 19;
                stops[3][0] = 53;
                stops[4][0] = 11;

                for (i = 0; i < 5; i++)
                {
                    set.GetReel(i).SetReelPosition(stops[i][0]);
                }
                this.GetAppropriteReelSet().CheatAllReels(stops);
                this.GetAppropriteReelSet().SetReelsToCheat();
            }
        }

        private void CheatKillFS(ButtonEvent e)
        {
            // Leaves one free spin rather than zero.
            if(this.FreeSpinsRemain() == true)
            {
                SetNumberOfFreeSpins(1);
            }
        }

        private void CheatPickemPrizeForFreeSpinOne(ButtonEvent e)
        {
            // Cycles through 0 to 4 presses. Each press adds one "1" to the label string, and the
            // fifth press wraps back to 0 and an empty string. Example: three presses give count 3
            // and "111".
            iOneFreeSpinCount++;
            if (iOneFreeSpinCount > 4)
            {
                iOneFreeSpinCount = 0;
                sOneFreeSpin = string.Empty;
            }
            else
            {
                sOneFreeSpin = sOneFreeSpin + "1";
            }

            this.CheatRefreshButtons();
        }

        private void CheatPickemPrizeForFreeSpinTwo(ButtonEvent e)
        {
            // The two-spin counter wraps after 2 presses, so its string is at most "22".
            iTwoFreeSpinCount++;
            if (iTwoFreeSpinCount > 2)
            {
                iTwoFreeSpinCount = 0;
                sTwoFreeSpin = string.Empty;
            }
            else
            {
                sTwoFreeSpin = sTwoFreeSpin + "2";
            }

            this.CheatRefreshButtons();
        }

        private void CheatPickemPrizeForFreeSpinThree(ButtonEvent e)
        {
            // The three-spin counter wraps after 1 press, so it toggles between "" and "3".
            iThreeFreeSpinCount++;
            if (iThreeFreeSpinCount > 1)
            {
                iThreeFreeSpinCount = 0;
                sThreeFreeSpin = string.Empty;
            }
            else
            {
                sThreeFreeSpin = sThreeFreeSpin + "3";
            }

            this.CheatRefreshButtons();
        }

        private void CheatPickemPrizeForWildSymbol_A(ButtonEvent e)
        {
            // Toggles the wild A string between "" and "A"; the C and E handlers below work the
            // same way.
            iWildACount++;
            if (iWildACount > 1)
            {
                iWildACount = 0;
                sAWildSymbol = string.Empty;
            }
            else
            {
                sAWildSymbol = "A";
            }

            this.CheatRefreshButtons();
        }

        private void CheatPickemPrizeForWildSymbol_C(ButtonEvent e)
        {
            iWildCCount++;
            if (iWildCCount > 1)
            {
                iWildCCount = 0;
                sCWildSymbol = string.Empty;
            }
            else
            {
                sCWildSymbol = "C";
            }

            this.CheatRefreshButtons();
        }

        private void CheatPickemPrizeForWildSymbol_E(ButtonEvent e)
        {
            iWildECount++;
            if (iWildECount > 1)
            {
                iWildECount = 0;
                sEWildSymbol = string.Empty;
            }
            else
            {
                sEWildSymbol = "E";
            }   

            this.CheatRefreshButtons();
        }

        private void CheatRefreshButtons()
        {
            // Relabels each button, then joins the strings in the fixed order 1s, 2s, 3s, A, C, E
            // and looks the result up. Example: three 1s, two 2s, one 3 and all three wilds give
            // "111223ACE", index 0. A combination not in the list gives -1.
            this.RefershCheatByPickem(iOneFreeSpinCount,iCheatPickem_1_FS_ButtonIdx,"1 Free Spins : ");
            this.RefershCheatByPickem(iTwoFreeSpinCount,iCheatPickem_2_FS_ButtonIdx,"2 Free Spins : ");
            this.RefershCheatByPickem(iThreeFreeSpinCount,iCheatPickem_3_FS_ButtonIdx,"3 Free Spins : ");
            this.RefershCheatByPickem(iWildACount,iCheatPickem_A_Wild_ButtonIdx,"Wild A : ");
            this.RefershCheatByPickem(iWildCCount,iCheatPickem_C_Wild_ButtonIdx,"Wild C : ");
            this.RefershCheatByPickem(iWildECount,iCheatPickem_E_Wild_ButtonIdx, "Wild E : ");
            string sCheatSelected = sOneFreeSpin + sTwoFreeSpin + sThreeFreeSpin + sAWildSymbol + sCWildSymbol + sEWildSymbol;
            this.SetPrickemPattern(sCheatSelected);
        }

        private void RefershCheatByPickem(int refCount, int refIndex, string refText)
        {
            // The int count is compared with the float zero constant. A zero count shows "NONE" in
            // one text colour; any other count shows the number in the other.
            if (refCount == _FLOAT_ZERO)
            {
                pCheatWindow.SetCheatText(refIndex, refText+"NONE ");
                pCheatWindow.SetCheatTextColor(refIndex, false);
            }
            else
            {
                pCheatWindow.SetCheatText(refIndex, refText+refCount);
                pCheatWindow.SetCheatTextColor(refIndex, true);
            }
        }

        private void SetPickemScnariosForCheat()
        {
            sPickemPattersList = new List<string>();
            // Each pattern lists prize characters in the same order CheatRefreshButtons joins
            // them. "111223" appears twice, and IndexOf returns the first one, index 8.
            string[] sPatterns = new string[] {"111223ACE",
                                                "1111223CE",
                                                "1111223AC",
                                                "1111223C",
                                                "1111223A",
                                                "1123ACE",
                                                "11123A",
                                                "11122A",
                                                "111223",
                                                "111223",
                                                "123AC",
                                                "123CE",
                                                "223AE",
                                                "1123A",
                                                "1123C",
                                                "1122E",
                                                "1111A",
                                                "1111C",
                                                "1111E",
                                                "11223",
                                                "11123",
                                                "13CE",
                                                "12AE",
                                                "123A",
                                                "123C",
                                                "122E",
                                                "111A",
                                                "111C",
                                                "111E",
                                                "1223",
                                                "1123",
                                                "23E",
                                                "12C",
                                                "23A",
                                                "22E",
                                                "13C",
                                                "22A",
                                                "223",
                                                "123"};
             for (int iCount = 0; iCount < sPatterns.Length; iCount++)
             {
                 sPickemPattersList.Add(sPatterns[iCount]);
             }
        }

        /// <summary>
        /// IndexOf gives -1 for any pattern that is not in the list.
        /// </summary>
        public void SetPrickemPattern(string sPattern)
        {
            (mathModel as NineSunsMathModel).bCheatPickemID =  sPickemPattersList.IndexOf(sPattern);
        }

        private void InitSymbolAeCompsAndParticle()
        {
            PhantomSprite smoke = new PhantomSprite();
            PhantomSprite sparkle = new PhantomSprite();

            int iCount = 0;
            // For each reel, new smoke and sparkle sprites are built from cloned particle systems
            // and placed into layers 16 and 17 of that reel's special landing comp, so each reel's
            // effect runs independently.
            for (iCount = 0; iCount < 5; iCount++)
            {
                smoke = new PhantomSprite();
                sparkle = new PhantomSprite();

                smoke.CreateFromParticleSystem(assetMap_NS.Particle_Nine_Sun_Symbol_Smoke.Clone());
                sparkle.CreateFromParticleSystem(assetMap_NS.Particle_Nine_Sun_Symbol_Sparkle.Clone());

                pSprite_Scatter_Landing[iCount] = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_Scatter_Landing.Clone(), pPoint_Mid, _FLOAT_ZERO );
                pSprite_Scatter_Landing_Special[iCount] = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_NS.AEComp_Scatter_Landing_Special.Clone(), pPoint_Mid, _FLOAT_ZERO );
                pSprite_Scatter_Landing_Special[iCount].GetAEComp().ReplaceLayerWithPhantomSprite(16, smoke, false);
                pSprite_Scatter_Landing_Special[iCount].GetAEComp().ReplaceLayerWithPhantomSprite(17, sparkle, false);
            }
        }

        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();
            // Adds the pick'em spins (with the flag true) after the base calibration, then clears
            // any scatter landing effects still queued.
            AdjustNumberOfFreeSpins(iNumFsFromPickem,true);

            //added cause the animation time ran out for this symbol.
            StopSymbolAeCompsAndPartices(); 
        }

        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();
            // Lets RenderGameOverlay draw the free-spin brackets again after a transition out.
            bInFSTransoutFireAnimation = false;
        }

        /** Most games perform same actions after spin for bonus round has completed. */
        protected override void PostSpinCleanup()
        {
            base.PostSpinCleanup();
            //Display the next info text if any of the condition becomes true
             if(bIsEnabled && (IsInfoTextChange() && !IsDoingFreeSpins))
             {
                // IsInfoTextChange advances its counter only when bIsEnabled is true, because of
                // short-circuit evaluation. During free spins it is still called, but the
                // !IsDoingFreeSpins test then sends control to the else branch.
                ShowNextInfoText();
             }
            else
            {
                // The logo animation is hidden after every cleanup that does not show a new info
                // text.
                pSprite_Nine_Sun_Logo_Anim.SetFadeLevel(_FLOAT_ZERO);
            }
        }

        /**
         * Function that is run when payout timeline is forced to end before completion (when user clicks mouse).
         *  Mainly used for visual and "cinematic" animations.
         */
        public override void DoSkillStop()
        {
            base.DoSkillStop();
            float fTime = PhantomUtil.PhantomGetTimeMS();

            // stop animations
            //if there is an anticipation playing and we are not doing the free spin bonus,
            //do the logic to stop the anticipation.
            bool bNotInFreeSpins = !IsDoingFreeSpins;
            bool bAnticipating = m_bDoingAnticipation;
            // Only the base game anticipates, so only then are the anticipation sprite and its
            // sound faded; the sound fades over 500.
            if( bNotInFreeSpins && bAnticipating )
            {
                FadeOutAnticipation( fTime );
                assetMap_NS.pSample_Anticipation.SetFadeOut(500f);
            }
        }

        public override void InitCelebrations()
        {
            base.InitCelebrations();
            NineSunsCelebrations rc = new NineSunsCelebrations(true);

            // Big Win, Slide In/Out sounds are handled in the NineSunsCelebrations file
            rc.SetBangup(assetMap_NS.pSample_CLASSIC_BIGWIN, assetMap_NS.pSample_Bangup, assetMap_NS.pSample_BangupEnd);

            // Free Spin Sounds are handled in the NineSunsCelbrations file
            rc.InitFreeSpinSamples(assetMap_NS.pSample_BackgroundMusic, assetMap_NS.pSample_NSbangup_FS, assetMap_NS.pSample_NSbangup_Stinger_FS);

            rc.SetPlayTrailingAudioForBangups(true);

            // Thresholds
            rc.SetThreshold(0, _FLOAT_ZERO);
            rc.SetThreshold(1, 25f);

            // Particle Effects for Regular and Free spins
            rc.AddMainParticleSystem(assetMap_HydraBase.pParticle_CoinSpray, 1);

            //add in countup count-up font
            rc.InitCelebrationCountupFont(assetMap_NS.pFont_CountUpFont, assetMap_NS.Coord_Loader.GetRect(29));

            // Big Win
            rc.AddBigWinGraphic(assetMap_NS.AEComp_BigWin);
            rc.SetFreeSpinMusicFadeInDuration (50);

            // The configured instance replaces the base celebration manager. SetBonusRoundCredit
            // later casts it back to NineSunsCelebrations to add pick'em credits.
            pSlotCelebrationManager = rc;
        }

        /** Instantiate any extras that paylines use; for games with different-looking paylines vs. defaults, specialized PaylineRenderer instances. */
        public override void InitPaylineRenderer()
        {
            //Only for setting up the base payline cycle renderer
            base.InitPaylineRenderer();
            // This config replaces the base one after base setup. InitReelSets reads payline
            // shapes and colours from it, so this must run first.
            pPaylineConfigData = assetMap_NS.PaylineConfig; 
        }

        /** Instantiate reel sets with game-specific symbols, shapes, etc. Can be customized in override if new data is to be used. */
        protected override void InitReelSets()
        {
            // Set 0 (base symbols) is added before set 1 (free symbols). InitReelSet appends, so
            // each set's list position equals its ID, which every pListReelSets.At(0) and At(1)
            // call depends on.
            InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as NineSunsMathModel).GetReelProbsForSet(0));
            InitReelSet(1, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as NineSunsMathModel).GetReelProbsForSet(1));
        }

        /** Initialize reel set. */
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            HydraReelSet pNewReelSet = new HydraReelSet(true);	// 'true' is whether this is main(normal) reelset or bonus reelset
            int iCount = 0;					// for-loop index/counter
            // Only set 0 starts active, visible and broadcasting line info; InitFSTransIn and
            // UpdateFSTransOut swap these flags between the sets.
            bool bIsMainReelSet = (iSetID==0);

            // Landing and multiplier callbacks are attached to both sets, so HandleReelLandedEvent
            // runs for the reels of either set.
            pNewReelSet.AttachHandleReelLandedEventDelegate(  new HydraReelSet.DelegateHandleReelLandedEvent( HandleReelLandedEvent ) );
            pNewReelSet.AttachGetMultiplierForPayoutDelegate( new HydraReelSet.DelegateGetMultiplierForPayout( GetMultiplierForPayout ) );

            // essentials
            pNewReelSet.SetReelSetID( iSetID );
            pNewReelSet.AttachPaylineShapes( paylines );
            pNewReelSet.AttachPaylineColors( paylineColors );
            pNewReelSet.SetBetPerLine( betPerLine );
            pNewReelSet.SetPaylinesBetCount( m_iPaylinesBetCount );
            pNewReelSet.SetUseConstantPaylineCycleRate( false );

            // Five reels, each built from the set's symbols and its own row of reel probabilities,
            // with its rectangle from GetRectForReel.
            for ( iCount = 0 ; iCount < 5 ; ++iCount )
            {
                HydraSlotReel pNewReel = new HydraSlotReel( iCount,
                        symbols,
                        reelProbs[iCount],
                        3,
                        GetRectForReel(iCount) );

                pNewReelSet.Add(pNewReel);
            }

            pNewReelSet.AttachPaylineRenderer( GetPaylineRenderer() );

            pNewReelSet.SetIsActive(bIsMainReelSet);                 // whether user input can modify reels
            pNewReelSet.SetIsVisible(bIsMainReelSet);                // whether reel set is render-able
            pNewReelSet.SetDoBroadcastLineInfo(bIsMainReelSet);      // whether reel set is able to send above parameters to other relevant objects
            // "Free Spins" text on symbols handle in "reel set"
            if( !bIsMainReelSet )
            {   // if bonus reelset
                // Only the free-spin set gets an encouragement message.
                pNewReelSet.SetEncouragementMessage( "Bonus Reels in Play!");
            }

            pNewReelSet.Init();

            pListReelSets.Add( pNewReelSet );
        }

        /**
         * Handles event caused when a reel lands (after being spun).
         *  Checks for bonus, applys anticipation, stops all currently revolving reels, and virtually stops reel.
         */
        public override void HandleReelLandedEvent( int reelSetID, int reelID )
        {
            base.HandleReelLandedEvent( reelSetID, reelID );

            // declarations
            float time = PhantomUtil.PhantomGetTimeMS();		// game time; to be used for animations
            assetMap_NS.pSample_ReelStop.Play ();           // play reel stop sound

            //if not doing free spins, this function checks the reel we just
            //landed on to see if one hit the bonus symbol
            if( !IsDoingFreeSpins ) 
            {
                // This reel's scatters are added before the anticipation test below, so a reel
                // that brings the total to 2 starts anticipation on the next reel.
                CheckForBonusLanding(reelSetID, reelID);
            }

            // Anticipation on this reel ends as soon as it lands.
            if( m_bDoingAnticipation )
            {
                m_bDoingAnticipation = false;
                FadeOutAnticipation (time);
            }

            //if we have two or more scatters AND we are on reels 1 through 4 (index 0 though 3), start 
            //an anticipation on the next reel unless this is the last reel.
            if ( !IsDoingFreeSpins && reelID < 4 && iNumberOfScatterSymbolsForAnticipation >= 2 && !m_bDoingSkillStop )
            {
                // Runs only for reels 0 to 3, because reel 4 has no next reel, and not during a
                // skill stop.
                m_bDoingAnticipation = true;
                assetMap_NS.pSample_Anticipation.Play ();

                DoAnticipationOnReel (reelID + 1);
            }
            // Each landing stops the next reel, so reels stop in order 0 to 4. The delay is 50
            // plus either 50 or, while anticipating, GetAnticipationStopDelay. Example: 100
            // normally and 2050 with anticipation.
            if(reelID < 4)
            {
            float reelCycleRate = 50f;		// default reel halting delay
            float animatonStop = m_bDoingAnticipation? GetAnticipationStopDelay() : reelCycleRate;
            pListReelSets[reelSetID].StopReel( reelID + 1, reelCycleRate + animatonStop );
            if ( m_bDoingAnticipation && reelID == 5 )
            {
                FadeOutAnticipation (time);
            }
            }

            //When we are not in the free spins, we want to start playing the scatter animation
            if ( !IsDoingFreeSpins )
            {
                // grab the landing symbol itself and play its vfx, "2 of __" text on screen, bonus "landing" sounds, etc.
                int landingSymbolRow = pListReelSets[reelSetID].GetSymbolRowOnReel( reelID, (int)PSymbolValues.SYMBOL_FREESPIN_BONUS );
                // Row 0 is not counted (GetSymbolRowOnReel gives -1 when the symbol is absent);
                // elsewhere in this class the visible rows are read as 1 to 3.
                if( landingSymbolRow > 0 )
                {
                    iNumberOfScatterLanded++;
                    
                    // The landed scatter's image, reel and row go to PlayScatterLandingAnimation,
                    // which decides whether the effect and sound play.
                    PlayScatterLandingAnimation( pListReelSets[reelSetID].GetHydraSymbolImage(reelID, landingSymbolRow), reelID, landingSymbolRow, pListReelSets[reelSetID]);
                }

                // once the last reel has landed on scatter symbols, play their big animations
                if ( reelID == 4 && iNumberOfScatterLanded > 2 )
                {
                    // The big animations start after the normal landing comp ends plus 100, on
                    // every reel holding the scatter. The trigger sound is queued 100 before them.
                    time += 100f + assetMap_NS.AEComp_Scatter_Landing.GetAnimationDuration(-1, -1, -1f);
                    for (int iCount = 0; iCount < pSprite_Scatter_Landing_Special.Length; iCount++)
                    {
                        if( pListReelSets[reelSetID].GetSymbolRowOnReel(iCount, (int)PSymbolValues.SYMBOL_FREESPIN_BONUS) > -1 )
                        {
                            AnimateScatter(time, iCount, pListReelSets[reelSetID].GetSymbolRowOnReel(iCount, (int)PSymbolValues.SYMBOL_FREESPIN_BONUS), pListReelSets[reelSetID], pSprite_Scatter_Landing_Special);
                        }
                    }
                    pSprite_PlaySound.QueuePlaySound( time - 100f, assetMap_NS.pSample_bonustriggeredB );
                    // AddPrePayBonusRoundsToQueue requires this flag, so the bonus chain is queued
                    // only when these animations were scheduled.
                    bIsSpecialScatterSymbolAnimated = true;
                }

                // Sound - stop the sound if the last scatter hasn't landed 
                if ( reelID == 4 && m_pSampleLeverPull != null && m_bDoingSkillStop )
                {
                    // During a skill stop the lever sound fades when the last reel lands. In free
                    // spins no lever sample is set, hence the null check.
                    m_pSampleLeverPull.SetFadeOut( 500f);
                }
            }
        }

        /** Same as base game, except that certain symbols are stopped from animating (bonuses and winning symbols). */
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();

            // scatters
            pScattersLanded.Clear(); // Cleanup Scatter lists
            // Scatter counters start from zero on every spin, before any reel lands.
            iNumberOfScatterLanded = 0;
            iBonusSoundCounter = 0;
            iNumberOfScatterSymbolsForAnticipation = 0;

            //sound checks    
            bSparkleSoundPlayed = false;

            StopSymbolAeCompsAndPartices();
            bIsSpecialScatterSymbolAnimated = false;
            iChanceIndicator = 0;
            // -1 is the start value UpdateBonusFiveOfAKind expects.
            iBonusSubstate = -1;
            if(IsDoingFreeSpins)
            {
                // During free spins the wild sound may play again on each spin; base-game spins
                // leave the flag as it was.
                bIsWildSoundPlayed = false;
            }

            //clean up said bonus symbols
            int i;
            int j;

            // Stops the animations on every visible row of whichever set is in play.
            HydraReelSet set = IsDoingFreeSpins ? pListReelSets.At(1) : pListReelSets.At(0);

            for(i = 0; i < set.GetNumberOfReels(); ++i)
            {
                for(j = 0; j < set.GetNumberOfVisibleRowsForReel(i); ++j)
                {
                    set.GetHydraSymbolImage(i,j).StopAnimation();
                }
            }
        }

        public void RequestToTransitionController()
        {
            // Second half of the free-spin transition out, called by the timer set in
            // InitFSTransOut. The symbol snapshots appear at once. The transition particle and the
            // controller's fade then move together from 1 to -0.25 over 1600, so the free band of
            // the clip shrinks from full height to nothing as the particle passes. After the sweep
            // all transition sprites are hidden.
            int iCount = 0;
            int jCount = 0;
            float fTime = PhantomUtil.PhantomGetTimeMS();         //Start Time for queues
            float fMoveTime = 1600.0f;

            //Call the Fade In/Out before it moves up for the FS visibility
            for (iCount = 0; iCount < 5; ++iCount)
            {
                for (jCount = 0; jCount < 4; ++jCount)
                {
                    // Zero-length fades from 0 to 1: the snapshots appear 10 after the start.
                    pSprites_BGSymbols[iCount][jCount].QueueFade(fTime + 10f, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);
                    pSprites_FGSymbols[iCount][jCount].QueueFade(fTime + 10f, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);
                }
            }
            // Keeps RenderGameOverlay from drawing the free-spin brackets in its free-spin branch
            // during this sweep.
            bInFSTransoutFireAnimation = true;
            pSprite_FS_Transition_Intro.QueueFadeFromCurrent(fTime, _FLOAT_ONE, _FLOAT_ZERO); 
            pSprite_FS_Transition_Intro.QueueStartAnimation(fTime);
            pSprite_FS_Transition_Intro.QueueMove(fTime, new PhantomPoint( pPoint_Mid.x, 2 * pPoint_Mid.y), new PhantomPoint( pPoint_Mid.x, -0.25f), fMoveTime);
            pSprite_FSTransOut.QueuePlaySound(fTime, assetMap_NS.pSample_FreeToBaseTransition2);
            
            //Frame Call
            pSprite_TransitionController.QueueFade(fTime + 10f, _FLOAT_ONE, -0.25f, fMoveTime);
            // Everything below happens when the sweep ends, 1610 after the start.
            fTime += fMoveTime + 10f;

            // Frame and Symbol Fade Out
            pSprite_BasePlate.QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
            pSprite_FreePlate.QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);

            for (iCount = 0; iCount < 5; ++iCount)
            {
                for (jCount = 0; jCount < 4; ++jCount)
                {
                    pSprites_BGSymbols[iCount][jCount].QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
                    pSprites_FGSymbols[iCount][jCount].QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
                }
            }
            pSprite_FSTransOut.QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
            pSprite_FSTransOut_Credit_Text.QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
            // Empties the credit text so the old total is not shown next time.
            pSprite_FSTransOut_Credit_Text.QueueChangeText(fTime,string.Empty);

            if (pSprites_Wild_FS_Bracket.Count > 0) // do not check with 'size'
            {
                for (iCount = 0; iCount < pSprites_Wild_FS_Bracket.Count; iCount++)
                {
                    // Bracket wilds fade out later, the trans-out comp length plus 1500 after the
                    // sweep ends.
                    pSprites_Wild_FS_Bracket[iCount].QueueFade(fTime + assetMap_NS.pAecomp_FsTransOut.GetAnimationDuration(-1, -1, -1f) + 1500f, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
                }
            }
            pSprite_FS_WildBracket1.QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
            pSprite_FS_WildBracket2.QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
            pSprite_FS_WildBracket3.QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
        }

        //remove the background so we can see through to the free spin game.
        private void HideBackgroundOverlay()
        {
            // Hides the plates and every symbol snapshot at once, so the live reels show through.
            float fTime = PhantomUtil.PhantomGetTimeMS();         //Start Time for queues
            pSprite_BasePlate.QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
            pSprite_FreePlate.QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);

            int iCount, jCount;

            for (iCount = 0; iCount < 5; ++iCount)
            {
                for (jCount = 0; jCount < 4; ++jCount)
                {
                    pSprites_BGSymbols[iCount][jCount].QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
                    pSprites_FGSymbols[iCount][jCount].QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
                }
            }
        }

        /** Draw the very top layer elements that are not part of background or game layers. */
        public override void RenderGameOverlay()
        {
            // call base method to cover default sprites
            base.RenderGameOverlay();

            //Anticipation
            pSprite_Anticipation.Draw();
            pSprite_FiveOfKind.Draw();
            pSprite_PlaySound.Draw();


            // Add PickEm Specific Layers
            if (GetCurrentBonusID() == (int)BonusStates.PICKEM_START)
            {
                // Pick'em intro: tint, bonus static, transition particle, arrows-left text and
                // chance marks.
                pSprite_PickemBlackTint.Draw();
                pSprite_Nine_Sun_Bonus_Static.Draw();
                pSprite_FS_Transition_Intro.Draw();
                pSprite_Arrows_Remaining.Draw();
                for (int iCount = 0; iCount < 3; iCount++)
                {
                    pSprite_ChanceUsed[iCount].Draw();
                    pSprite_ChanceIndicator[iCount].Draw();
                }
            }

            if (GetCurrentBonusID() == (int)BonusStates.PICKEM)
            {
                // Pick'em scene: background, archer poses, suns, revealed values, zoom and glow,
                // chance marks and explosions. The tint and bonus static are drawn last.
                pSprite_PickEm_Static_Background.Draw();
                pSprite_PickEm_Animated_Background.Draw();
                pSprite_Anim_Aiming.Draw();
                pSprite_Anim_Shooting_Straight.Draw();
                pSprite_Anim_Shooting_Left.Draw();
                pSprite_Anim_Shooting_Right.Draw();
                pSprite_Arrows_Remaining.Draw();
                for (int iCount = 0; iCount < 10; iCount++)
                {
                    pickemAnimator[iCount].Sprite_PickEm_Sun.Draw();
                }
                for (int iCount = 0; iCount < 10; iCount++)
                {
                    pSprite_Pickem_Picked_Values[iCount].Draw();
                    pSprite_Pickem_Unpicked_Values[iCount].Draw();
                }
                pSprite_Pickem_SunZoomingAnim.Draw();
                pSprite_Sun_JumpingGlow.Draw();
                for (int iCount = 0; iCount < 3; iCount++)
                {
                    pSprite_ChanceUsed[iCount].Draw();
                    pSprite_ChanceIndicator[iCount].Draw();
                }
                for (int iCount = 0; iCount < 10; iCount++)
                {
                    pSprite_Pickem_Sun_Shoot[iCount].Draw();
                }
                pSprite_PickemBlackTint.Draw();
                pSprite_Nine_Sun_Bonus_Static.Draw();
            }

            // Draw archer Transition Special overlay 
            if (GetCurrentBonusID() == (int)BonusStates.PICKEM_TRANOUT)
            {
                pSprite_PickEm_Static_Background.Draw();
                pSprite_PickEm_Animated_Background.Draw();
                pSprite_Anim_Aiming.Draw();
                pSprite_Anim_Shooting_Straight.Draw();
                pSprite_Anim_Shooting_Left.Draw();
                pSprite_Anim_Shooting_Right.Draw();
                pSprite_Arrows_Remaining.Draw();

                for (int iCount = 0; iCount < 10; iCount++)
                {
                    pickemAnimator[iCount].Sprite_PickEm_Sun.Draw();
                }
                for (int iCount = 0; iCount < 3; iCount++)
                {
                    pSprite_ChanceUsed[iCount].Draw();
                    pSprite_ChanceIndicator[iCount].Draw();
                }
                for (int iCount = 0; iCount < 10; iCount++)
                {
                    pSprite_Pickem_Picked_Values[iCount].Draw();
                    pSprite_Pickem_Unpicked_Values[iCount].Draw();
                }
                pSprite_Pickem_SunZoomingAnim.Draw();
                pSprite_Pickem_Credits_WonBanner_Face.Draw();
                pSprite_Pickem_Credits_WonBanner.Draw();
                // The accumulator text is drawn only once the count-up has a value above zero.
                if (PickemCreditAccumulator.GetCurrentValue() > _FLOAT_ZERO)
                {
                    pSprite_Pickem_TranOut_AccumulatorText.Draw();
                }
                for (int iCount = 0; iCount < 10; iCount++)
                {
                    pSprite_Pickem_Sun_Shoot[iCount].Draw();
                }
                pSprite_Pickem_Transout.Draw();
                pSprite_PickemTranOut_NumFS_Text.Draw();
                pSprite_PickemTranOut_FSAwarded.Draw();
                pSprite_PickemTranOut_WildAwarded.Draw();
                if (pSprites_Wild_PickEm.Count > 0) // do not check with 'size'
                {
                    for (int iCount = 0; iCount < pSprites_Wild_PickEm.Count; iCount++)
                    {
                        pSprites_Wild_PickEm[iCount].Draw();
                    }
                }
                pSprite_PickemBlackTint.Draw();
                pSprite_Nine_Sun_Bonus_Static.Draw();
            }

            // The arrow transition is drawn inside a clip sized by ClipRectTranIn's fade level: as
            // a width from x 0 while transitioning in, and as a height from y 0 while
            // transitioning out. Example: halfway through the 500 wipe in PlayFSTransition the
            // level is 0.5, so only the left half is drawn.
            switch(_iTransitionDirection)
            {
                // Transition In 
                case 47:
                    DrawUtils.AddClipRect( new PhantomRect(
                        0f,
                        _FLOAT_ZERO,
                        pSprite_ClipRectTranIn.GetFadeLevel(),
                        _FLOAT_ONE) );
                    break;
                // Transition Out
                case 46:
                    DrawUtils.AddClipRect( new PhantomRect(
                        _FLOAT_ZERO,
                        _FLOAT_ZERO,
                        _FLOAT_ONE,
                        pSprite_ClipRectTranIn.GetFadeLevel()) );
                    break;
            }
            pSprite_Pickem_Arrow_Transition.Draw();
            DrawUtils.RemoveLastClipRectAdded();
            pSprite_Transition_Scroll.Draw();
            pSprite_Transition_Arrow.Draw();
            pSprite_Pickem_PressToSunPopUp.Draw();
            pSprite_Pickem_PressToSunPopUpGo.Draw();

            // Free-spin overlay. The brackets are left out while bInFSTransoutFireAnimation is
            // set.
            if (GetCurrentBonusID() == (int)BonusStates.FS_TRANIN || GetCurrentBonusID() == (int)BonusStates.FREESPINS || IsDoingFreeSpins) 
            {
                if (!bInFSTransoutFireAnimation)
                {
                    pSprite_FS_WildBracket1.Draw();
                    pSprite_FS_WildBracket2.Draw();
                    pSprite_FS_WildBracket3.Draw();
                    if (pSprites_Wild_FS_Bracket.Count > 0) // do not check with 'size'
                    {
                        for (int iCount = 0; iCount < pSprites_Wild_FS_Bracket.Count; iCount++)
                        {
                            pSprites_Wild_FS_Bracket[iCount].Draw();
                        }
                    }
                }
                pSprite_FSTouchToStart.Draw();
                pSprite_FSTouchToStartGlow.Draw();
                pSprite_Pickem_Transout.Draw();
                pSprite_PickemTranOut_NumFS_Text.Draw();
                pSprite_PickemTranOut_FSAwarded.Draw();
                pSprite_PickemTranOut_WildAwarded.Draw();
                if (pSprites_Wild_PickEm.Count > 0) // do not check with 'size'
                {
                    for (int iCount = 0; iCount < pSprites_Wild_PickEm.Count; iCount++)
                    {
                        pSprites_Wild_PickEm[iCount].Draw();
                    }
                }
            }

            //Design to Implement Eight Different Sprites using Clip Rect.
            //0-Black BG; 1-BaseReelPlate; 2-FreeReelPlate; 3-4* BaseReelSymbols; 4-4* FreeReelSymbols; 5-FSTransOutAnimation
            if (GetCurrentBonusID() == (int)BonusStates.FS_TRANOUT || GetCurrentBonusID() == (int)BonusStates.NORMAL)
            {
                // The screen is split by the controller's fade level f. The base plate and base
                // snapshots draw in the band y f to 1; the free plate, free snapshots, brackets
                // and trans-out effects draw in the band 0 to f. Example: f 0.25 gives base 0.25
                // to 1 and free 0 to 0.25. Only rows 1 to 3 are drawn, and the snapshots are
                // updated here rather than in UpdateGameObjects.
                int iRenderCount;
                int jRenderCount;

                DrawUtils.AddClipRect( new PhantomRect(_FLOAT_ZERO,
                                                       pSprite_TransitionController.GetFadeLevel(),
                                                       _FLOAT_ONE,
                                                       _FLOAT_ONE - pSprite_TransitionController.GetFadeLevel() ));

                pSprite_BasePlate.Draw();

                for (iRenderCount = 0; iRenderCount < 5; ++iRenderCount)
                {
                    for (jRenderCount = 1; jRenderCount < 4; ++jRenderCount)
                    {
                        pSprites_BGSymbols[iRenderCount][jRenderCount].Update();
                        pSprites_BGSymbols[iRenderCount][jRenderCount].Draw();
                    }
                }
                DrawUtils.RemoveLastClipRectAdded();

                DrawUtils.AddClipRect( new PhantomRect(_FLOAT_ZERO,
                                                      _FLOAT_ZERO,
                                                      _FLOAT_ONE,
                                                      pSprite_TransitionController.GetFadeLevel() ));

                pSprite_FreePlate.Draw();

                for (iRenderCount = 0; iRenderCount < 5; ++iRenderCount)
                {
                    for (jRenderCount = 1; jRenderCount < 4; ++jRenderCount)
                    {
                        pSprites_FGSymbols[iRenderCount][jRenderCount].Update();
                        pSprites_FGSymbols[iRenderCount][jRenderCount].Draw();
                    }
                }

            	// While free spins are in play, the brackets are also drawn inside the free band.
            	if (GetCurrentBonusID() == (int)BonusStates.FS_TRANIN || GetCurrentBonusID() == (int)BonusStates.FREESPINS || IsDoingFreeSpins)
                {
                    pSprite_FS_WildBracket1.Draw();
                    pSprite_FS_WildBracket2.Draw();
                    pSprite_FS_WildBracket3.Draw();
                    if (pSprites_Wild_FS_Bracket.Count > 0) // do not check with 'size'
                    {
                        for (int iCount = 0; iCount < pSprites_Wild_FS_Bracket.Count; iCount++)
                        {
                            pSprites_Wild_FS_Bracket[iCount].Draw();
                        }
                    }
                }
                pSprite_FSTransOut.Draw();
                pSprite_FSTransOut_Credit_Text.Draw();

                DrawUtils.RemoveLastClipRectAdded();
            }
            // Drawn last and outside any clip, so the sweeping particle shows over both bands.
            pSprite_FS_Transition_Intro.Draw();
        }

        /** Plays the same sound for any reel set... for now. */
        public override PhantomSample GetIntroMusic()
        {
            return( assetMap_NS.pSample_NS_Intro );
        }

        /** Same as parent version, except that different reel-rolling sounds can be played; for now, gets a copy of parent's sounds. */
        public override void SetAllReelsToSpin()
        {
            // sound specify for normal spins/reels vs. bonus spin/reels (freespins)
            if( !IsDoingFreeSpins)
            {                                   // SoundEffect: Reelspin sound for Main reels
                // UnityEngine.Random.Range with int arguments excludes the upper bound, so every
                // index of the reel-spin sample array can be chosen.
                int randomNum = UnityEngine.Random.Range(0, assetMap_NS.pSample_REELSPIN.Length);
                m_pSampleLeverPull = assetMap_NS.pSample_REELSPIN[ randomNum ];
            }
            else
            {                               // SoundEffect: Reelspin sound for Free Spin reels
                    // No lever sound in free spins; HandleReelLandedEvent checks for null before
                    // fading it.
                    m_pSampleLeverPull = null;
            }

            // call Parent
            base.SetAllReelsToSpin();
        }

        public override  void UpdateGameObjects()
        {
            // Advances every sprite's queued actions each frame. The reel symbol snapshots are
            // updated while they are drawn in RenderGameOverlay instead.
            base.UpdateGameObjects();
            int i = 0;
            pSrite_ReelPlateBG.Update();
            pSprite_Anticipation.Update();
            pSprite_BasePlate.Update();
            pSprite_FreePlate.Update();
            pSprite_TransitionController.Update();

             if (pSprite_LogoInfoText != null)
              {
                  for (i = 0; i < 4; i++)
                  {
                     pSprite_LogoInfoText[i].Update();
                  }
              }
            pSprite_Nine_Sun_Logo_Anim.Update();


            for (i = 0; i < 5; i++)
            {
                pSprite_Scatter_Landing[i].Update();
                pSprite_Scatter_Landing_Special[i].Update();
            }

            pSprite_PickEm_Animated_Background.Update();
            pSprite_PickEm_Static_Background.Update();
            pSprite_Anim_Aiming.Update();
            pSprite_Anim_Shooting_Straight.Update();
            pSprite_Anim_Shooting_Left.Update();
            pSprite_Anim_Shooting_Right.Update();
            pSprite_ClipRectTranIn.Update();
            pSprite_Arrows_Remaining.Update();
            pSprite_Pickem_Arrow_Transition.Update();
            pSprite_Transition_Scroll.Update();
            pSprite_Transition_Arrow.Update();

            pSprite_FS_Transition_Intro.Update();

            for (i = 0; i < 10; i++)
            {
                pickemAnimator[i].Update();
                pSprite_Pickem_Sun_Shoot[i].Update();
            }
            for (i = 0; i < 3; i++)
            {
                pSprite_ChanceIndicator[i].Update();
            }
            pSprite_PickemBlackTint.Update();
            pSprite_Sun_JumpingGlow.Update();
            pSprite_FiveOfKind.Update();
            pSprite_PlaySound.Update();
            pSprite_BonusTimer.Update();
            pSprite_Nine_Sun_Bonus_Static.Update();
            pSprite_Pickem_Transout.Update();
            pSprite_PickemTranOut_NumFS_Text.Update();
            pSprite_PickemTranOut_FSAwarded.Update();
            pSprite_PickemTranOut_WildAwarded.Update();
            pSprite_FSTransOut.Update();
            pSprite_FSTransOut_Credit_Text.Update();
            pSprite_Pickem_Credits_WonBanner.Update();
            pSprite_Pickem_Credits_WonBanner_Face.Update();
            for (i = 0; i < 10; i++)
            {
                pSprite_Pickem_Picked_Values[i].Update();
                pSprite_Pickem_Unpicked_Values[i].Update();
            }
            pSprite_Pickem_SunZoomingAnim.Update();

            pSprite_ReelFrameFS.Update();
            pSprite_FSTouchToStart.Update();
            pSprite_FSTouchToStartGlow.Update();

            pSprite_Pickem_PressToSunPopUp.Update();
            pSprite_Pickem_PressToSunPopUpGo.Update();
            pSprite_FS_WildBracket1.Update();
            pSprite_FS_WildBracket2.Update();
            pSprite_FS_WildBracket3.Update();
            if (pSprites_Wild_FS_Bracket.Count > 0) // do not check with 'size'
            {
                for (int iCount = 0; iCount < pSprites_Wild_FS_Bracket.Count; iCount++)
                {
                    pSprites_Wild_FS_Bracket[iCount].Update();
                }
            }
            if (pSprites_Wild_PickEm.Count > 0) // do not check with 'size'
            {
                for (i = 0; i < pSprites_Wild_PickEm.Count; i++)
                {
                    pSprites_Wild_PickEm[i].Update();
                }
            }
        }

        /** Same as base version, except for additional PhantomSprite instances used in this game. */
		public override void RenderPreSymbolLayer()
        {
            //reelbackdrop
            base.RenderPreSymbolLayer();
            // Both frames are drawn every time; their fade levels, crossfaded by
            // RequestToChangeReelFrame, decide which one shows.
            pSprite_ReelFrameFS.Draw();
            pSrite_ReelPlateBG.Draw();

            // Add Info Sprites
            if (pSprite_LogoInfoText != null && !IsDoingFreeSpins)
            {
                // Info texts and the logo are left out during free spins.
                for (int i = 0; i < 4; i++)
                {
                    pSprite_LogoInfoText[i].Draw();
                }
            }
            if (!IsDoingFreeSpins)
            {
                pSprite_Nine_Sun_Logo_Anim.Draw();
            }
        }


        /** Same as base version, except for additional PhantomSprite instances used in this game. */
		public override void RenderSymbolsLayer()
        {
            base.RenderSymbolsLayer();
                            
            // Add symbol based/symbol specific layers here
            int i;
            // The landing effects are drawn after the base symbols layer.
            for (i = 0; i < 5; i++)
            {
                pSprite_Scatter_Landing[i].Draw();
                pSprite_Scatter_Landing_Special[i].Draw();
            }
        }

        /** Includes all sorts of game-specific cleanup if needed when reels are being manually reset (outside of new spin). */
        protected override void HandleDraggingReels(PhantomPoint mousePos)
        {
            base.HandleDraggingReels(mousePos);       

            // Scatter Sprites
            // Stops the symbol AeComps and symbol particles from being displayed past their time
            StopSymbolAeCompsAndPartices();           
        }

        /// <summary>
        /// Replaces a symbols with "Wild" symbol when symbol is clicked.
        /// </summary>
        private void ChangeSymbolToWild(int iReelID, int iRow, int iSymbolType)
        {
            // Only the free-spin set is changed.
            pListReelSets.At(1).SetSymbolType(iReelID, iRow, iSymbolType);
        }

        private void RequestToChangeReelFrame(float fTime, float duration,PhantomSprite rFrame1,PhantomSprite rFrame2)
        {
            // Crossfade: rFrame1 goes from 1 to 0 and rFrame2 from 0 to 1 over the same duration.
            // Example: 500 from the base frame to the free frame in InitFSTransIn, and 3000 back
            // in InitFSTransOut.
            rFrame1.QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, duration);
            rFrame2.QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, duration);
        }

        private void StoreSymbols()
        {
            int iCount = 0;
            int jCount = 0;

            // For rows 1 to 3 of every reel, builds new still sprites from the symbol tile maps of
            // both sets, each placed at its own set's symbol position. These replace the start-up
            // placeholders, and RenderGameOverlay draws them in place of the live reels during the
            // transitions.
            for (iCount = 0; iCount < 5; iCount++)
            {
                for (jCount = 1; jCount < 4; jCount++)
                {
                    int iBGSymbol = GetReelSet(0).GetSymbolImageIndex(iCount, jCount);
                    int iFGSymbol = GetReelSet(1).GetSymbolImageIndex(iCount, jCount);

                    pSprites_BGSymbols[iCount][jCount] = new PhantomSprite();

                    pSprites_BGSymbols[iCount][jCount].CreateFromAnimatingTileMap( assetMap_NS.AnimTilemap_BG_Symbols[iBGSymbol]);
                    pSprites_BGSymbols[iCount][jCount].SetMidPosition( GetSymbolMidPosition(0, iCount, jCount) );

                    pSprites_FGSymbols[iCount][jCount] = new PhantomSprite();

                    pSprites_FGSymbols[iCount][jCount].CreateFromAnimatingTileMap( assetMap_NS.AnimTilemap_FS_Symbols[iFGSymbol]);
                    pSprites_FGSymbols[iCount][jCount].SetMidPosition( GetSymbolMidPosition(1, iCount, jCount) );
                }
            }
        }
        #region BonusStates
        /** Start of FreeSpin Bonus. */
        private void InitFSTransIn()
        {
            // Free-spin transition in. It hides the base set, shows a randomised free set, takes
            // snapshots of both, queues the wild bracket, slides the pick'em summary away, plays
            // the touch-to-start prompt and swaps the music. Times from fTime: frames crossfade 0
            // to 500, summary slides 500 to 1500, bracket at 1500, retro music fades from 1500,
            // prompt at 1700, intro music at 1900. UpdateFSTransIn waits for input once substate 0
            // is set at the end.
            float fTime = PhantomUtil.PhantomGetTimeMS();
            int iCount = 0;
            float transitionState = 1000.0f;
            iBonusSubstate = -1;

            //Stop the Symbol AECOMPS, and stop showing them
            StopSymbolAeCompsAndPartices(); 

            //Disable the Logo and Descriptions at the bottom
            ShowHideInfoText(false);

            pSprite_Nine_Sun_Logo_Anim.SetFadeLevel(_FLOAT_ZERO);
            pListReelSets.At(0).SetIsActive(false);
            pListReelSets.At(0).SetIsVisible(false);
            pListReelSets.At(0).SetDoBroadcastLineInfo(false);

            // The free set is randomised before StoreSymbols, so the free snapshots match what the
            // free set shows.
            pListReelSets.At(1).RandomizeReels();
            pListReelSets.At(1).SetIsActive(true);
            pListReelSets.At(1).SetDoBroadcastLineInfo(true);
            pListReelSets.At(1).SetIsVisible(true);

            StoreSymbols();

            // One bracket per wild count: 1, 2 or 3 wilds show bracket 1, 2 or 3 from 1500 (1000 ×
            // 1.5) with a 100 fade. A count of 0 hides all three; any other count leaves them as
            // they were.
            switch (iNumWildsinPickem)
            {
                case 0:
                {
                    pSprite_FS_WildBracket1.SetFadeLevel(_FLOAT_ZERO);
                    pSprite_FS_WildBracket2.SetFadeLevel(_FLOAT_ZERO);
                    pSprite_FS_WildBracket3.SetFadeLevel(_FLOAT_ZERO);
                    break;
                }

                case 1:
                {
                    pSprite_FS_WildBracket1.QueueFade(fTime + (transitionState * 1.5f), _FLOAT_ZERO, _FLOAT_ONE, 100f);
                    pSprite_FS_WildBracket2.SetFadeLevel(_FLOAT_ZERO);
                    pSprite_FS_WildBracket3.SetFadeLevel(_FLOAT_ZERO);
                    pSprite_FS_WildBracket1.QueueStartAnimation(fTime + (transitionState * 1.5f));
                    break;
                }

                case 2:
                {
                    pSprite_FS_WildBracket1.SetFadeLevel(_FLOAT_ZERO);
                    pSprite_FS_WildBracket2.QueueFade(fTime + (transitionState * 1.5f), _FLOAT_ZERO, _FLOAT_ONE, 100f);
                    pSprite_FS_WildBracket3.SetFadeLevel(_FLOAT_ZERO);
                    pSprite_FS_WildBracket2.QueueStartAnimation(fTime + (transitionState * 1.5f));
                    break;
                }

                case 3:
                {
                    pSprite_FS_WildBracket1.SetFadeLevel(_FLOAT_ZERO);
                    pSprite_FS_WildBracket2.SetFadeLevel(_FLOAT_ZERO);
                    pSprite_FS_WildBracket3.QueueFade(fTime + (transitionState * 1.5f), _FLOAT_ZERO, _FLOAT_ONE, 100f);
                    pSprite_FS_WildBracket3.QueueStartAnimation(fTime + (transitionState * 1.5f));
                    break;
                }
            }

            if (pSprites_Wild_FS_Bracket.Count > 0) // do not check with 'size'
            {
                for (iCount = 0; iCount < pSprites_Wild_FS_Bracket.Count; iCount++)
                {
                    pSprites_Wild_FS_Bracket[iCount].QueueFade(fTime + (transitionState * 1.5f), _FLOAT_ZERO, _FLOAT_ONE, 1f);
                }
            }

            // Frame Call
            RequestToChangeReelFrame(fTime, 500.0f, pSrite_ReelPlateBG, pSprite_ReelFrameFS);
            // The summary pieces slide to x 1.5 from 500 over 1000; InitPickemTransIn puts them
            // back at their home positions.
            pSprite_Pickem_Transout.QueueMoveFromCurrentPosition(fTime + 500.0f, new PhantomPoint(1.5f, pSprite_Pickem_Transout.GetPosition().y), 1000f);
            pSprite_PickemTranOut_NumFS_Text.QueueMoveFromCurrentPosition(fTime + 500.0f, new PhantomPoint(1.5f, pSprite_PickemTranOut_NumFS_Text.GetPosition().y), 1000f);
            pSprite_PickemTranOut_FSAwarded.QueueMoveFromCurrentPosition(fTime + 500.0f, new PhantomPoint(1.5f, pSprite_PickemTranOut_FSAwarded.GetPosition().y), 1000f);
            pSprite_PickemTranOut_WildAwarded.QueueMoveFromCurrentPosition(fTime + 500.0f, new PhantomPoint(1.5f, pSprite_PickemTranOut_WildAwarded.GetPosition().y), 1000f);
            if (pSprites_Wild_PickEm.Count > 0) // do not check with 'size'
            {
                for (iCount = 0; iCount < pSprites_Wild_PickEm.Count; iCount++)
                {
                    pSprites_Wild_PickEm[iCount].QueueMoveFromCurrentPosition(fTime + 500.0f, new PhantomPoint(1.5f, pSprites_Wild_PickEm[iCount].GetPosition().y), 1000f);
                }
            }

            // The prompt may still be flipped from its last reverse playback, so it is flipped
            // back to play forward.
            if (pSprite_FSTouchToStart.IsAnimationPlaybackFlipped())
            {
                pSprite_FSTouchToStart.QueueFlipAnimationPlayback(fTime);
            }

            pSprite_FSTouchToStart.QueueFade(fTime + 1700.0f, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);
            pSprite_FSTouchToStart.QueueStartAnimation(fTime + 1700.0f);
            // The prompt hides when its animation ends, and the glow starts at that same moment.
            pSprite_FSTouchToStart.QueueFade(fTime + 1700.0f + pSprite_FSTouchToStart.GetAEComp().GetAnimationDuration(-1, -1, -1f), _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);

            pSprite_FSTouchToStartGlow.QueueFade(fTime + 1700.0f + pSprite_FSTouchToStart.GetAEComp().GetAnimationDuration(-1, -1, -1f),  _FLOAT_ZERO, _FLOAT_ONE , _FLOAT_ZERO);
            pSprite_FSTouchToStartGlow.QueueStartAnimation(fTime + 1700.0f + pSprite_FSTouchToStart.GetAEComp().GetAnimationDuration(-1, -1, -1f));

            pSprite_PlaySound.QueueFadeOutSound( fTime + 1500.0f, 700f, assetMap_NS.pSample_BackgroundMusicRetro, false );
            pSprite_PlaySound.QueueFadeInSound(	 fTime + 1900.0f, _FLOAT_ZERO, assetMap_NS.pSample_IntroMusic, true, 100 );    // 100ms fade duration
            // UpdateFSTransIn accepts input only after this 500 wait.
            pSprite_BonusTimer.QueueDummyAction(fTime, 500f);
            iBonusSubstate = 0;
        }

        // updater for Freespins - transitions in 
        private void UpdateFSTransIn()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            // Substate 0: once the timer is done, the snapshots are hidden every frame. A mouse-up
            // after the prompt has finished, or bInstaSpinsEnabled, then stops the intro music,
            // replays the prompt in reverse, starts free-spin music and queues a 500 wait.
            // Substate 1 then reports payout status once that wait ends.
            if (pSprite_BonusTimer.ActionsComplete() == true && iBonusSubstate == 0)
            {
                for (int iCount = 0; iCount < 5; iCount++)
                {
                    for (int jCount = 0; jCount < 4; jCount++)
                    {
                        pSprites_BGSymbols[iCount][jCount].SetFadeLevel(0f);
                        pSprites_FGSymbols[iCount][jCount].SetFadeLevel(0f);
                    }
                }
                bool bListenInput = (PhantomUtil.IsMouseButtonUp() == true && pSprite_FSTouchToStart.ActionsComplete()) || bInstaSpinsEnabled;
                if (bListenInput)
                {
                    pSprite_PlaySound.QueueStopSound(fTime, assetMap_NS.pSample_IntroMusic );
                    pSprite_BonusTimer.QueueDummyAction(fTime + 500f, _FLOAT_ZERO);
                    pSprite_FSTouchToStartGlow.QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
                    pSprite_FSTouchToStart.QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);
                    pSprite_FSTouchToStart.QueueFlipAnimationPlayback(fTime);
                    pSprite_FSTouchToStart.QueueStartAnimation(fTime);
                    fTime += 100f;
                    // free spin music starts here
                    pSlotCelebrationManager.StartFreeSpinMusic();
                    pSprite_FSTouchToStart.QueueDummyAction(fTime,_FLOAT_ZERO);
                    pSprite_FSTouchToStart.QueueFade(fTime + pSprite_FSTouchToStart.GetAEComp().GetAnimationDuration(-1, -1, -1f), _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);

                    iBonusSubstate = 1;
                }
            }
            else if (pSprite_BonusTimer.ActionsComplete() == true &&
                iBonusSubstate == 1)
            {
                CheckPayoutStatus();
            }
        }

        private void SetWinningLinesForBonus(BonusInformation pBonusInfo, int reelSetID)
        {
            // Builds a specific-symbols line from the first bonus symbol on each reel. It scans
            // rows 1 to the visible count inclusive and stops at the first hit, so each reel gives
            // at most one symbol. Example: bonus symbols on reels 0, 2 and 3 give a count of 3.
            PhantomArrayList<HydraSymbol> symbols = new PhantomArrayList<HydraSymbol>();
            HydraSymbol symbol = null;

            HydraReelSet pSet = pListReelSets.At(reelSetID);
            int j;
            int i;
            WinningLineInfo line = new WinningLineInfo();

            line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            for (i = 0; i < pSet.GetNumberOfReels(); ++i)
            {
                for (j = 1; j < pSet.GetNumberOfVisibleRowsForReel(i) + 1; ++j)
                {
                    symbol = pSet.GetHydraSymbolImage(i, j);
                    if (symbol.IsBonusSymbol())
                    {
                        line.AddSymbolOfInterest(i, j);
                        line.SetWinningHydraSymbol(symbol);
                        symbols.Add(symbol);
                        break;
                    }
                }
            }

            line.winningSymbolCount = symbols.Size();
            line.SetSymbolsInPayline(symbols);
            line.payboxColor = new PhantomColor(_FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ONE);

            // The line is always stored on the bonus info, but it is added to the reel set only
            // when the info asks for payline display.
            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                pSet.AddWinningLine(line);
            }
            pBonusInfo.line = line;
        }
        #endregion
        #region BonusQueue
        /**
         * Channel for AddPostPayBonusTasksToQueue()
         * Adds pickEm specific tasks to queue upon triggering; different from AddPrePayBonusRoundsToQueue() since queue is based on payout timeline
         */
        private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation info = new BonusInformation();
            // The free-spin task carries its own task queue holding the FS_TRANIN stage and is set
            // to use it (m_bUsePayoutTaskQueue). With bInstaSpinsEnabled, no time is spent
            // transitioning out.
            AddFSTransIn(info.m_TaskQueue);
            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = true;
            info.bNeedToShowTriggeredText = true;
            info.eTaskType = BonusRoundTasks.FREE_SPINS;
            info.iUniqueID = (int)BonusStates.FREESPINS;
            info.m_bUsePayoutTaskQueue = true;
            info.fTimeToShowTriggered = 10f;
            info.fTimeToTransitionOutOf = bInstaSpinsEnabled ? _FLOAT_ZERO : 1f;
            info.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            SetWinningLinesForBonus(info, 0);
            info.line.payboxColor = new PhantomColor(_FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ONE);
            AddBonusToQueue(info, theQueue);
        }

        //### FREE SPIN Animation Adds to Queue FSTransOut of last FS state.
        protected virtual void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // The transition-out stage shows no payline and no triggered text.
            BonusInformation info = new BonusInformation();
            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = false;
            info.bNeedToShowTriggeredText = false;
            info.eTaskType = BonusRoundTasks.BONUS;
            info.iUniqueID = (int)BonusStates.FS_TRANOUT;
            info.fTimeToShowTriggered = 1f;
            info.fTimeToTransitionOutOf = 1f;
            info.m_bUsePayoutTaskQueue = false;
            info.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(info, theQueue);
        }

        //###FREE SPIN transition that occurs at the END of Freespins round to shift back to Base-Game. 
        protected virtual void InitFSTransOut()
        {
            // First half of the free-spin transition out. It snapshots the free reels, shows both
            // plates, crossfades the frames over 3000, plays the trans-out comp and shows the
            // total win text at 1600. With D as the comp length, a timer calls
            // RequestToTransitionController after 1500 + D, while pSprite_BonusTimer finishes at
            // D, so UpdateFSTransOut runs first. Example with D 2000: the bonus timer ends at 2000
            // and the sweep starts at 3500.
            float fTime = PhantomUtil.PhantomGetTimeMS();
            // Brackets may draw again until RequestToTransitionController sets this flag.
            bInFSTransoutFireAnimation = false;

            //Storing Symbols in FreeSpin Version before SwitchingBack to BaseGame
            int iCount = 0;
            for (int jCount = 0; jCount < 5; ++jCount)
            {
                for (int iyCount = 1; iyCount < 4; ++iyCount)
                {
                    iCount = GetReelSet(1).GetSymbolImageIndex(jCount, iyCount);

                    pSprites_FGSymbols[jCount][iyCount] = new PhantomSprite();
                    pSprites_FGSymbols[jCount][iyCount].CreateFromAnimatingTileMap( assetMap_NS.AnimTilemap_FS_Symbols[iCount]);
                    pSprites_FGSymbols[jCount][iyCount].SetMidPosition(GetSymbolMidPosition(1, jCount, iyCount));
                    pSprites_FGSymbols[jCount][iyCount].SetFadeLevel(_FLOAT_ONE);
                    // The base snapshots taken by StoreSymbols when free spins began are shown
                    // again beside the new free snapshots.
                    pSprites_BGSymbols[jCount][iyCount].SetFadeLevel(_FLOAT_ONE);
                }
            }

            // At 1 the free band covers the whole split area, as the sweep starts from there.
            pSprite_TransitionController.SetFadeLevel(_FLOAT_ONE);
            pSprite_BasePlate.QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);
            pSprite_FreePlate.QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);

            //FrameTransition.
            this.RequestToChangeReelFrame(fTime, 3000f, pSprite_ReelFrameFS, pSrite_ReelPlateBG);
            pSprite_FSTransOut.QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);
            assetMap_NS.pSample_FreeToBaseTransition1.Play();
            pSprite_FSTransOut.QueueStartAnimation(fTime);

            pSprite_FSTransOut_Credit_Text.QueueFade(fTime + 1600.0f, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);

            // The text is formatted from the free-spin win plus iFreeSpinWinOffset before the
            // offset is added to the stored win, so the text and the stored value match.
            string sSpinWinAmount = HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
            pSprite_FSTransOut_Credit_Text.QueueChangeText(fTime+1600.0f,sSpinWinAmount);   

            // simply store the maximum bet amount while a reference to an animation's length (instead of hardcoding)
            m_i64FreeSpinWinAmount += iFreeSpinWinOffset;
            float fInvokeTime = 1500.0f + pSprite_FSTransOut.GetAEComp().GetAnimationDuration(-1, -1, -1f);

            HydraTime.StartTimer( fInvokeTime, false, -1, RequestToTransitionController );
            pSprite_BonusTimer.QueueDummyAction(fTime - 1500.0f + fInvokeTime, _FLOAT_ZERO);
        }
        //FREESPIN "transition" from round 1 to round 2 when freespins are awarded during freespins.
        //---------------------------------------------------------
        private void EndPaylineCyclingForMainSetWithoutClearingPaylines()
        {
            // Passing false ends the cycle but keeps the paylines.
            pListReelSets.At(0).EndPaylineCycle(false);
        }

        //Get UI Animations for Handling Animation after FreeSpins are COMPLETE and just before FreeSpin Payout Happens
        //Also Set the Information Texts to be UnVisible
        private void UpdateFSTransOut()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            // Once the bonus timer ends, reports payout status, makes set 0 active and visible
            // again and retires set 1. It also resets the pick'em counts and sprites, fades the
            // free-spin music over 1600 plus the comp length, and hides the trans-out comp and
            // credit text after the comp length. The info texts then show again.
            if (pSprite_BonusTimer.ActionsComplete() == true)
            {
                //should be set at here, if not we have a little bug that ocurred when
                //pickemed to fiveofakind to freespins
                CheckPayoutStatus();

                pListReelSets.At(0).SetIsActive(true);
                pListReelSets.At(0).SetIsVisible(true);
                pListReelSets.At(0).SetDoBroadcastLineInfo(true);
                EndPaylineCyclingForMainSetWithoutClearingPaylines();              

                pListReelSets.At(1).EndPaylineCycle();
                pListReelSets.At(1).ClearWinningLines();
                pListReelSets.At(1).SetIsActive(false);
                pListReelSets.At(1).SetDoBroadcastLineInfo(false);
                pListReelSets.At(1).SetIsVisible(false);

                // InitPickemPrizeListAndReferenceList only adds to iNumWildsinPickem, so the count
                // must return to 0 here before the next pick'em.
                iNumWildsinPickem = 0;
                iNumFsFromPickem = 0;
                ResetPickemVariables();

                assetMap_NS.pSample_BackgroundMusic.SetFadeOut(1600.0f + pSprite_FSTransOut.GetAEComp().GetAnimationDuration(-1, -1, -1f));
                pSprite_FSTransOut.QueueFade(fTime + pSprite_FSTransOut.GetAEComp().GetAnimationDuration(-1, -1, -1f), _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);

                pSprite_FSTouchToStart.ClearActionsQueue();
                pSprite_FSTouchToStart.SetFadeLevel( _FLOAT_ZERO );

                pSprite_FSTransOut_Credit_Text.QueueFade(fTime + pSprite_FSTransOut.GetAEComp().GetAnimationDuration(-1, -1, -1f), _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);

                //Set the Information Texts to Visible.
                ShowHideInfoText(true);
            }
        }
        #endregion
        //-----------------------------------------------------------
        //Check for Bonus Landings
        private void CheckForBonusLanding(int reelSetID, int reelID)
        {
                // Adds this reel's scatter symbols, so two on one reel add 2.
                iNumberOfScatterSymbolsForAnticipation += pListReelSets[reelSetID].GetNumberOfSymbolsOnReel(reelID, (int)PSymbolValues.SYMBOL_FREESPIN_BONUS);
        }

        /** Hides and stops animations for these objects. */
        private void StopSymbolAeCompsAndPartices()
        {
            int iCount = 0;
            for (iCount = 0; iCount < 5; iCount++)
            {
                // Clearing each queue first keeps pending fades from showing the effect again.
                pSprite_Scatter_Landing[iCount].ClearActionsQueue();
                pSprite_Scatter_Landing[iCount].SetFadeLevel( _FLOAT_ZERO );
                pSprite_Scatter_Landing[iCount].StopAnimation();
                pSprite_Scatter_Landing_Special[iCount].ClearActionsQueue();
                pSprite_Scatter_Landing_Special[iCount].SetFadeLevel( _FLOAT_ZERO );
                pSprite_Scatter_Landing_Special[iCount].StopAnimation();
            }
        }

        private void PlayScatterLandingAnimation(HydraSymbol pSymbol, int iReelID, int iRowID, HydraReelSet pSet)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            // Plays the landing effect and sound only while three scatters can still be reached.
            // iNumberOfScatterLanded already includes this scatter, so the test means reels left
            // (4 − reel) is at least scatters still needed (3 − landed). Example: a first scatter
            // on reel 2 gives 2 − 1 = 1, so it plays; a first scatter on reel 3 gives 2, so it is
            // skipped.
            if (iReelID - iNumberOfScatterLanded < 2)
            {
                AnimateScatter(fTime + 400.0f, iReelID, iRowID, pSet, pSprite_Scatter_Landing);
                PlayBonusLandingSound();
            }
            // Every scatter is recorded, whether or not it animated.
            pScattersLanded.Add(pSymbol);
        }

        private void AnimateScatter(float fTime, int iReelID, int iRowID, HydraReelSet pSet, PhantomSprite[] landingAnim)
        {
            PlayPayAnimation(fTime, landingAnim, iReelID, iRowID, pSet);
        }

        private void PlayPayAnimation(float fTime, PhantomSprite[] pSprites_ToPlay, int iReel, int iRow, HydraReelSet pSet)
        {
            // Moves this reel's effect onto the symbol, kills leftover particles, then starts the
            // effect and fades it in over 1.
            pSprites_ToPlay[iReel].SetMidPosition(pSet.GetSymbolMidPosition(iReel, iRow));
            pSprites_ToPlay[iReel].QueueKillParticles(fTime);
            pSprites_ToPlay[iReel].QueueStartAnimation(fTime);
            pSprites_ToPlay[iReel].QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ONE);
        }

        /** Play sound and increment count (for future sounds). */
        private void PlayBonusLandingSound()
        {
            // The counter picks a different sample for each landing that plays. It is reset each
            // spin, so the array needs one entry per landing that can play in a spin, up to five.
            assetMap_NS.pSample_BonusTrigger[iBonusSoundCounter].Play();
            iBonusSoundCounter++;
        }

        // setup faster payline cycle rate for bonus
        // "freespins" reel use default payline cycle rate
        private HydraPaylineRenderer GetPaylineRenderer()
        {
            // A new renderer is made on every call, so each reel set gets its own.
            NineSunsPaylineRenderer pRenderer = new NineSunsPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
            return pRenderer;
        }
        /** Setup dimension of each slot reel. */
        private PhantomRect GetRectForReel(int iReelID)
        {
            // Reels 0 to 4 take coordinate entries 3 to 7; any other ID gets the unit rectangle.
            switch (iReelID)
            {
                case 0: return assetMap_NS.Coord_Loader.GetNewRect(3);
                case 1: return assetMap_NS.Coord_Loader.GetNewRect(4);
                case 2: return assetMap_NS.Coord_Loader.GetNewRect(5);
                case 3: return assetMap_NS.Coord_Loader.GetNewRect(6);
                case 4: return assetMap_NS.Coord_Loader.GetNewRect(7);
                default: return new PhantomRect(_FLOAT_ZERO, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ONE);
            }
        }

        //Returns the Reelset to the HydraReelSet or FreespinReelSet based on Flag bIsDoingFreeSpins
        private HydraReelSet GetAppropriteReelSet()
        {
            return (pListReelSets.At(GetAppropriateReelSetID()));
        }
        //Gets appropiate ReelSetID
        //0-HydraReelSet; 1-Free Spins
        private int GetAppropriateReelSetID()
        {
            // Set 1 during free spins, set 0 otherwise.
            return (IsDoingFreeSpins ? 1 : 0);
        }

        //Once Pressed opens the Archer Scene and activates functions that is related to PickEm/Archer Scene
        //--------------------------------------------------------------------------------------------------------------------------
        private PhantomPoint GetMidPointForPickEm(int pickemCounter)
        {
            // Sun i maps to coordinate 24 − i for suns 0 to 5 and 23 − i for suns 6 to 9, skipping
            // entry 18. GetRectForPickEm uses the same mapping for click areas, so the two must
            // change together.
            switch(pickemCounter)
            {
            case 0:
                return assetMap_NS.Coord_Loader.GetMidPoint(24);
            case 1:
                return assetMap_NS.Coord_Loader.GetMidPoint(23);
            case 2:
                return assetMap_NS.Coord_Loader.GetMidPoint(22);
            case 3:
                return assetMap_NS.Coord_Loader.GetMidPoint(21);
            case 4:
                return assetMap_NS.Coord_Loader.GetMidPoint(20);
            case 5:
                return assetMap_NS.Coord_Loader.GetMidPoint(19);
            case 6:
                return assetMap_NS.Coord_Loader.GetMidPoint(17);
            case 7:
                return assetMap_NS.Coord_Loader.GetMidPoint(16);
            case 8:
                return assetMap_NS.Coord_Loader.GetMidPoint(15);
            case 9:
                return assetMap_NS.Coord_Loader.GetMidPoint(14);
            default:
                return new PhantomPoint();
            }
        }

        private PhantomRect GetRectForPickEm(int pickemCounter)
        {
            switch (pickemCounter)
            {
                case 0:
                    return assetMap_NS.Coord_Loader.GetRect(24);
                case 1:
                    return assetMap_NS.Coord_Loader.GetRect(23);
                case 2:
                    return assetMap_NS.Coord_Loader.GetRect(22);
                case 3:
                    return assetMap_NS.Coord_Loader.GetRect(21);
                case 4:
                    return assetMap_NS.Coord_Loader.GetRect(20);
                case 5:
                    return assetMap_NS.Coord_Loader.GetRect(19);
                case 6:
                    return assetMap_NS.Coord_Loader.GetRect(17);
                case 7:
                    return assetMap_NS.Coord_Loader.GetRect(16);
                case 8:
                    return assetMap_NS.Coord_Loader.GetRect(15);
                case 9:
                    return assetMap_NS.Coord_Loader.GetRect(14);
                default:
                    return new PhantomRect();
            }
        }

        private PhantomPoint GetMidPointForChanceIndicator(int pickemCounter)
        {
            // Chance slots 0 to 2 map to entries 27, 26 and 25; any other value maps to 24.
            switch (pickemCounter)
            {
                case 0:
                    return assetMap_NS.Coord_Loader.GetMidPoint(27);
                case 1:
                    return assetMap_NS.Coord_Loader.GetMidPoint(26);
                case 2:
                    return assetMap_NS.Coord_Loader.GetMidPoint(25);
                default:
                    return assetMap_NS.Coord_Loader.GetMidPoint(24);
            }
        }
        public override  void InitBonusTriggered()
        {
            base.InitBonusTriggered(); 
        }

        /**
         * Setup pickEm,transitions in & out, and FreeSpin states via bonus identifier
         */
        public override  void InitBonus()
        {
            // Sets up the stage for the current bonus ID; UpdateBonus has the matching per-frame
            // updater for each ID.
            base.InitBonus();

            switch (GetCurrentBonusID())
            {
                case (int)BonusStates.FIVE_OF_A_KIND:
                    InitBonusFiveOfAKind();
                    break;
                //Dummy Scatter Pay Line for Animation Playback.
                case (int)BonusStates.SCATTER_BONUS:
                    InitDummyScatterPayLine();
                   break;

                //Enables the animations for the transition into the transition of the PickEm.
                case (int)BonusStates.PICKEM_START:
                    // The transition runs first because InitPickemTransIn clears the wild lists
                    // that InitPickemPrizeListAndReferenceList then refills.
                    InitPickemTransIn();
                    InitPickemPrizeListAndReferenceList();
                    (mathModel as NineSunsMathModel).InitFreeSpinSymbols();
                    break;

                //Enables the animations for the PickEm, Archery Scene
                case (int)BonusStates.PICKEM:
                    // The pick'em substate starts at the PICKEM value, which UpdatePickem treats
                    // as its intro wait.
                    iBonusSubstate = (int)BonusStates.PICKEM;
                    InitPickem();
                    break;

                //Enables the transitions of the PickEm, Transition out where prize listing are revealed
                //Setting the Freespin Count for the Prize List, adding the wild on the freespin definitions
                //,flag pieces based on the pickemprize pickds.
                case (int)BonusStates.PICKEM_TRANOUT:
                    InitPickemTransOut();
                    break;

                //Transition in of the FreeSpins
                case (int)BonusStates.FS_TRANIN:
                    InitFSTransIn(); 
                    break;

                //Transition out of the FreeSpins
                case (int)BonusStates.FS_TRANOUT:
                     InitFSTransOut();
                    break;
            }
        }

        private void InitPickemPrizeListAndReferenceList()
        {
            // All ten suns become available again.
            avaibalePickemsList.Clear();
            int iCount;

            for (iCount = 0; iCount < 10; ++iCount)
            {
                avaibalePickemsList.Add(iCount);
            }

            // The prize list comes from the math model for this bonus; pPickemPrizeCount starts at
            // its full size.
            pPickemPrizeList = (mathModel as NineSunsMathModel).ppplPickemPrizes;
            pPickemPrizeCount = pPickemPrizeList.prizes.Count;

            for (iCount = 0; iCount < pPickemPrizeList.prizes.Count; iCount++)
            {
                // Each WILD prize adds 1 to iNumWildsinPickem. Values 0, 2 and 4 also add the A, C
                // or E bracket and summary icon; any other value adds only to the count.
                if (pPickemPrizeList.prizes[iCount].iPrizeType == (int)PickemPrizeTypes.WILD)
                {
                    iNumWildsinPickem++;
                    switch (pPickemPrizeList.prizes[iCount].iPrizeValue)
                    {
                        case 0:
                            {
                                pSprites_Wild_FS_Bracket.Add(pSprite_Bracket_WildA);
                                pSprites_Wild_PickEm.Add(pSprite_PickemTranOut_Wild1);
                                break;
                            }
                        case 2:
                            {
                                pSprites_Wild_FS_Bracket.Add(pSprite_Bracket_WildC);
                                pSprites_Wild_PickEm.Add(pSprite_PickemTranOut_Wild2);
                                break;
                            }
                           
                        case 4:
                            {
                                pSprites_Wild_FS_Bracket.Add(pSprite_Bracket_WildE);
                                pSprites_Wild_PickEm.Add(pSprite_PickemTranOut_Wild3);
                                break;
                            }
                    }
                }
                else
                {
                    continue;
                }
            }

            if (pSprites_Wild_FS_Bracket.Count > 0) // do not check with 'size'
            {
                for (iCount = 0; iCount < pSprites_Wild_FS_Bracket.Count; iCount++)
                {
                    // Brackets are placed at entries 41, 42 and 43 in list order.
                    pSprites_Wild_FS_Bracket[iCount].SetMidPosition(assetMap_NS.Coord_Loader.GetMidPoint(41 + iCount));
                }
            }

            if (pSprites_Wild_PickEm.Count > 0) // do not check with 'size'
            {
                // Summary icons are laid out by how many there are: one at entry 33; two at 36 and
                // 35; three at 34, 33 and 32.
                switch (pSprites_Wild_PickEm.Count)
                {
                    case 1:
                        {
                            pSprites_Wild_PickEm[0].SetMidPosition(assetMap_NS.Coord_Loader.GetMidPoint(33));
                            break;
                        }

                    case 2:
                        {
                            pSprites_Wild_PickEm[0].SetMidPosition(assetMap_NS.Coord_Loader.GetMidPoint(36));
                            pSprites_Wild_PickEm[1].SetMidPosition(assetMap_NS.Coord_Loader.GetMidPoint(35));
                            break;
                        }

                    case 3:
                        {
                            pSprites_Wild_PickEm[0].SetMidPosition(assetMap_NS.Coord_Loader.GetMidPoint(34));
                            pSprites_Wild_PickEm[1].SetMidPosition(assetMap_NS.Coord_Loader.GetMidPoint(33));
                            pSprites_Wild_PickEm[2].SetMidPosition(assetMap_NS.Coord_Loader.GetMidPoint(32));
                            break;
                        }
                }
            }
        }
                              
        /* Adds Additional Bonus Rounds to the Queue at the End of Payout Timeline for Base to Free spin 
         * DummyScatter, PickemTransINIntro, PickEmBonus,Pickem TransOut, FreeSpins
         */ 
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) 
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);
            
            //Check if it is free spins, and animate scatter landing if base game
            if (iNumberOfScatterLanded > 2 && bIsSpecialScatterSymbolAnimated && !IsDoingFreeSpins)
            {
                //Simple Scatter Landing Animations
                AddDummyScatterPayLineBonusToQueue(theQueue);

                //Intro Transitions of Archer Scene
                AddPickemTransInBonusInToQueue(theQueue);

                //Archer Scene
                AddPickemBonusToQueue(theQueue);

                //Archer Scene Transition Out.
                AddPickemTransOut(theQueue);
                // Stages are queued in the order they play: scatter payline, pick'em intro,
                // pick'em, pick'em summary, free spins.
                AddFreeSpinsBonusToQueue(theQueue);

                // Ends base payline cycling, keeping the lines, 2500 after the bonus stages are
                // queued.
                HydraTime.StartTimer( 2500.0f, false, -1, EndPaylineCyclingForMainSetWithoutClearingPaylines );
            }

            //We check to see by the middle of the spin, if we hit a five of a kind.
            //If we did, we will add a "bonus" award.
            if (GetIsFiveOfAKindOnReels())
            {
                // Five of a kind is checked separately from the scatter chain, so both can be
                // queued on the same spin.
                AddFiveOfAKindBonusToQueue(theQueue);
            }
        }


        /* Adds Payline Animation After Payout Timeline for Freespins
         * FreespinTransOut
         */
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) 
        {
            // The transition out is queued only at the end of free spins: no spins left and every
            // winning payline shown.
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == _FLOAT_ZERO && HasShownAllWinningPaylines())
            {
                AddTransOutBonusToQueue(theQueue);
            }
        }

        //Special Scatter Pay Line Handler
        //Dummy Scatter Pay Line 
        //--------------------------------------
        private float GetDummyPaylineDuration()
        {
            // Both landing comp lengths plus 400; InitPickem uses this as the longest wait before
            // the pick'em opens without input.
            return ( assetMap_NS.AEComp_Scatter_Landing.GetAnimationDuration(-1, -1, -1f) + assetMap_NS.AEComp_Scatter_Landing_Special.GetAnimationDuration(-1, -1, -1f) + 400f);
        }

        private void InitDummyScatterPayLine()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            // A short 400 wait, after which UpdateDummyScatterPayLine reports payout status.
            pSprite_BonusTimer.QueueDummyAction(fTime, 400f);
        }

        private void UpdateDummyScatterPayLine()
        {
            if (pSprite_BonusTimer.ActionsComplete() == true)
            {
                CheckPayoutStatus();
            }
        }

        /// INIT FUNCTIONS AND UPDATE FUNCTIONS START FROM HERE
        /// <summary>
        /// Initialises the Pickem/Arhcer Scene with its transitions into the Archer's Special Scene
        /// </summary>
        private void InitPickemTransIn()
        {
            // Clears both wild lists from the previous bonus before they are refilled. The summary
            // sprites are then hidden and returned to their home positions, because InitFSTransIn
            // slid them to x 1.5.
            pSprites_Wild_FS_Bracket.Clear();
            pSprites_Wild_PickEm.Clear();
            pSprite_Pickem_Arrow_Transition.SetFadeLevel(_FLOAT_ZERO);
            pSprite_PickEm_Static_Background.SetFadeLevel(_FLOAT_ZERO);
            pSprite_FS_Transition_Intro.SetFadeLevel(0f);
            float fTime = PhantomUtil.PhantomGetTimeMS();
            PlayFSTransition(fTime);
            pSprite_Pickem_Transout.SetFadeLevel(0f);
            pSprite_PickemTranOut_NumFS_Text.SetFadeLevel(0f);
            pSprite_PickemTranOut_FSAwarded.SetFadeLevel(0f);
            pSprite_PickemTranOut_WildAwarded.SetFadeLevel(0f);
            pSprite_Pickem_Transout.SetMidPosition(pPoint_Mid);
            pSprite_PickemTranOut_NumFS_Text.SetMidPosition(assetMap_NS.Coord_Loader.GetMidPoint(37));
            pSprite_PickemTranOut_FSAwarded.SetMidPosition(assetMap_NS.Coord_Loader.GetMidPoint(30));
            pSprite_PickemTranOut_WildAwarded.SetMidPosition(assetMap_NS.Coord_Loader.GetMidPoint(31));
            int iCount = 0;
            for (iCount = 0; iCount < 3; iCount++)
            {
                // Chance indicators fade in over 1.2 times the arrow transition length; used marks
                // fade in over the length itself.
                pSprite_ChanceIndicator[iCount].QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, (assetMap_NS.AEComp_Pickem_Arrow_Transition.GetAnimationDuration(-1, -1, -1f)) * 1.2f);
                pSprite_ChanceUsed[iCount].QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, assetMap_NS.AEComp_Pickem_Arrow_Transition.GetAnimationDuration(-1, -1, -1f));
            }
            if (pSprites_Wild_PickEm.Count > 0) // do not check with 'size'
            {
                switch (pSprites_Wild_PickEm.Count)
                {
                    case 1:
                    {
                        pSprites_Wild_PickEm[0].SetMidPosition(assetMap_NS.Coord_Loader.GetMidPoint(33));
                        break;
                    }

                    case 2:
                    {
                        pSprites_Wild_PickEm[0].SetMidPosition(assetMap_NS.Coord_Loader.GetMidPoint(36));
                        pSprites_Wild_PickEm[1].SetMidPosition(assetMap_NS.Coord_Loader.GetMidPoint(35));
                        break;
                    }

                    case 3:
                    {
                        pSprites_Wild_PickEm[0].SetMidPosition(assetMap_NS.Coord_Loader.GetMidPoint(34));
                        pSprites_Wild_PickEm[1].SetMidPosition(assetMap_NS.Coord_Loader.GetMidPoint(33));
                        pSprites_Wild_PickEm[2].SetMidPosition(assetMap_NS.Coord_Loader.GetMidPoint(32));
                        break;
                    }
                }
            }
        }

        private void FadeArcherShootAnimation(float fTime, bool isVisible)
        {
            // Instantly sets all three shooting poses to fade 1 or 0.
            float fVal = isVisible ? 1f : _FLOAT_ZERO;

            pSprite_Anim_Shooting_Straight.QueueFadeFromCurrent(fTime, fVal, _FLOAT_ZERO);
            pSprite_Anim_Shooting_Left.QueueFadeFromCurrent(fTime, fVal, _FLOAT_ZERO);
            pSprite_Anim_Shooting_Right.QueueFadeFromCurrent(fTime, fVal, _FLOAT_ZERO);
        }

        /// <summary>
        /// Starts the Transition of Free Spin Pickem, and Freespin of NINE SUNS BEGONE
        /// </summary>
        public void PlayFSTransition(float fTime)
        {
            // Wipe into the pick'em. With t as fTime and D as the arrow comp length: the scroll
            // and the clip wipe run from t to t + 500, the pick'em sprites and suns appear at t +
            // 500, aiming starts at t + 500 + 0.75 × (500 + D), and ChangeTransitionState runs
            // after 500 + D.
            int iCount = 0;

            float fMoveTime = 500.0f;

            for (iCount = 0; iCount < 10; ++iCount)
            {
                // Suns and revealed values are hidden at the start of the wipe.
                pickemAnimator[iCount].Sprite_PickEm_Sun.QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
            }

            for (iCount = 0; iCount < 10; ++iCount)
            {
                pSprite_Pickem_Picked_Values[iCount].QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
                pSprite_Pickem_Unpicked_Values[iCount].QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
            }

            pSprite_Transition_Scroll.QueueFadeFromCurrent(fTime, _FLOAT_ONE, _FLOAT_ONE);
            assetMap_NS.psample_BaseToArcherTransition.Play();
            // The scroll sweeps x 0 to 1 over 500 while ClipRectTranIn fades 0 to 1 over the same
            // 500, so the clip widens in step with the scroll.
            pSprite_Transition_Scroll.QueueMove(fTime, new PhantomPoint( _FLOAT_ZERO, pPoint_Mid.y ), new PhantomPoint( _FLOAT_ONE, pPoint_Mid.y ), fMoveTime);

            pSprite_Pickem_Arrow_Transition.ClearActionsQueue();
            _iTransitionDirection = (int)TransitionState.TRANSITION_IN;
            pSprite_Pickem_Arrow_Transition.QueueFadeFromCurrent(fTime, _FLOAT_ONE, _FLOAT_ONE);
            pSprite_Pickem_Arrow_Transition.QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);
            // The arrow transition starts now rather than at a queued time.
            pSprite_Pickem_Arrow_Transition.StartAnimation();

            pSprite_ClipRectTranIn.QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, fMoveTime);

            fTime += fMoveTime;

            // From t + 500 the scroll hides and the pick'em intro sprites appear.
            pSprite_Transition_Scroll.QueueFadeFromCurrent(fTime, _FLOAT_ZERO, _FLOAT_ZERO);

            pSprite_PickEm_Static_Background.QueueFadeFromCurrent(fTime, _FLOAT_ONE, _FLOAT_ONE);
            pSprite_Nine_Sun_Bonus_Static.QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);
            pSprite_Arrows_Remaining.QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);

            FadeArcherShootAnimation(fTime, false);
            pSprite_PickemBlackTint.QueueFade(fTime, _FLOAT_ZERO, 0.6f, 10f);
            // The arrow comp starts 200 before the wipe ends.
            pSprite_Transition_Arrow.QueueFadeFromCurrent(fTime - 200f, _FLOAT_ONE, _FLOAT_ONE);
            pSprite_Transition_Arrow.QueueStartAnimation(fTime - 200f);

            // Example with D 1000: fMoveTime becomes 1500, aiming starts at t + 1625 and the state
            // change runs at t + 1500.
            fMoveTime += assetMap_NS.AEComp_ArrowTransition_Pickem_Arrow.GetAnimationDuration(-1, -1, -1f);

            pSprite_Anim_Aiming.ClearActionsQueue();
            pSprite_Anim_Aiming.QueueFade(fTime + fMoveTime * 0.75f, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);
            pSprite_Anim_Aiming.QueueStartAnimation(fTime + fMoveTime * 0.75f);

            for (iCount = 0; iCount < 10; ++iCount)
            {
                pickemAnimator[iCount].Sprite_PickEm_Sun.QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);
            }

            HydraTime.StartTimer( fMoveTime, false, -1, ChangeTransitionState );
        }

        private void ChangeTransitionState()
        {
            // Switches the arrow clip to height mode. The transition particle sweeps up from y 1.0
            // to -0.25 over 1600 while ClipRectTranIn fades from 1 to -0.25, so the clipped height
            // shrinks with it. A 4000 wait is queued on the bonus timer after the sweep.
            float fTime = PhantomUtil.PhantomGetTimeMS();

            float fTransitionState = 1600.0f;

            _iTransitionDirection = (int)TransitionState.TRANSITION_OUT;

            pSprite_FS_Transition_Intro.QueueFadeFromCurrent(fTime, _FLOAT_ONE, _FLOAT_ZERO);
            pSprite_FS_Transition_Intro.QueueStartAnimation(fTime);
            pSprite_FS_Transition_Intro.QueueMove(fTime, new PhantomPoint(pPoint_Mid.x, 2 * pPoint_Mid.y), new PhantomPoint(pPoint_Mid.x, -0.25f), fTransitionState);

            pSprite_ClipRectTranIn.QueueFade(fTime + 10.0f, _FLOAT_ONE, -0.25f, fTransitionState);
            fTime += fTransitionState;
            pSprite_BonusTimer.QueueDummyAction(fTime, 4000.0f);
        }

        private void UpdatePickemTransIn()
        {
            // Reports payout status every frame without waiting on the bonus timer.
            CheckPayoutStatus();
        }

        private void ResetPickemVariables()
        {
            // Returns every sun to visible, animated, active and holding no prize. It then
            // rebuilds the texture indexes and the unpicked-prize pool, shows all chance sprites
            // and hides the summary items. It reads pPickemPrizeList, so
            // InitPickemPrizeListAndReferenceList must already have run for this bonus.
            iChanceIndicator = 0;
            isLastSunClicked = false;

            int iLoopCounter = 0;
            for (iLoopCounter = 0; iLoopCounter < 10; ++iLoopCounter)
            {
                pickemAnimator[iLoopCounter].Sprite_PickEm_Sun.SetFadeLevel( _FLOAT_ONE );
                pickemAnimator[iLoopCounter].Sprite_PickEm_Sun.StartAnimation();
                pickemAnimator[iLoopCounter].IsActive = true;
                // -1 marks a sun with no prize.
                pickemAnimator[iLoopCounter].PickemType = -1;
                pickemAnimator[iLoopCounter].PickemValue = -1;
            }

            //Reseting of Indexes
            ResetIndexForPickems(dPickemRevealTexture);
            ResetIndexForPickems(dPickemUnpickedTexture);

            InitializeReferenceMapForPickem();

            //Chance Indicator Boxes
            for (iLoopCounter = 0; iLoopCounter < 3; ++iLoopCounter)
            {
                pSprite_ChanceIndicator[iLoopCounter].SetFadeLevel(_FLOAT_ONE);
                pSprite_ChanceUsed[iLoopCounter].SetFadeLevel(_FLOAT_ONE);
            }

            pSprite_Sun_JumpingGlow.StartAnimation();

            // Prize List - Num for FS, Wild Symbol Indicator and the Bracket
            iNumFsFromPickem = 0;
            pSprite_PickemTranOut_NumFS_Text.SetFadeLevel( _FLOAT_ZERO );
            pSprite_PickemTranOut_FSAwarded.SetFadeLevel( _FLOAT_ZERO );
            pSprite_PickemTranOut_WildAwarded.SetFadeLevel( _FLOAT_ZERO );
            pSprite_PickemTranOut_Wild1.SetFadeLevel( _FLOAT_ZERO );
            pSprite_PickemTranOut_Wild2.SetFadeLevel( _FLOAT_ZERO );
            pSprite_PickemTranOut_Wild3.SetFadeLevel( _FLOAT_ZERO );

            if (pSprites_Wild_PickEm.Count > 0) // do not check with 'size'
            {
                for (iLoopCounter = 0; iLoopCounter < pSprites_Wild_PickEm.Count; iLoopCounter++)
                {
                    pSprites_Wild_PickEm[iLoopCounter].SetFadeLevel( _FLOAT_ZERO );
                }
            }

            PickemCreditAccumulator.Reset();           

            // The animated background restarts at 0; each reveal raises it by 0.1.
            pSprite_PickEm_Animated_Background.SetFadeLevel( _FLOAT_ZERO );
        }

        private void InitializeReferenceMapForPickem()
        {
            // List<object>.Remove compares with Equals, so a boxed int 1 removes the first boxed 1
            // and "A" removes the first "A". Example: prizes one-spin, one-spin, two-spin and wild
            // A leave 1, 1, 2, 3, "C", "E", ten entries minus four.
            lPickemReferenceMapping.Clear();

            lPickemReferenceMapping.Add(1);
            lPickemReferenceMapping.Add(1);
            lPickemReferenceMapping.Add(1);        
            lPickemReferenceMapping.Add(1);
            lPickemReferenceMapping.Add(2);
            lPickemReferenceMapping.Add(2);
            lPickemReferenceMapping.Add(3);

            lPickemReferenceMapping.Add("A");
            lPickemReferenceMapping.Add("C");
            lPickemReferenceMapping.Add("E");

            for (int iCount = 0; iCount < pPickemPrizeList.prizes.Count; iCount++)
            {
                if (pPickemPrizeList.prizes[iCount].iPrizeType == (int)PickemPrizeTypes.WILD)
                {
                    switch (pPickemPrizeList.prizes[iCount].iPrizeValue)
                    {
                        case 0:
                            {
                                lPickemReferenceMapping.Remove("A");                      
                                break;
                            }
                        case 2:
                            {
                                lPickemReferenceMapping.Remove("C");                
                                break;
                            }
                        case 4:
                            {
                                lPickemReferenceMapping.Remove("E");                  
                                break;
                            }
                    }
                }
                else
                {
                    // Non-wild prizes are removed by value; values outside 1 to 3 remove nothing.
                    switch (pPickemPrizeList.prizes[iCount].iPrizeValue)
                    {
                        case 1:
                            {
                                lPickemReferenceMapping.Remove(1);
                                break;
                            }
                        case 2:
                            {
                                lPickemReferenceMapping.Remove(2);     
                                break;
                            }
                        case 3:
                            {
                                lPickemReferenceMapping.Remove(3);
                                break;
                            }
                    }
                }
            }
        }


        private void ResetIndexForPickems(List<NineSunsIndexManager> indexerForPickem)
        {
            // Six entries whose starting IndexValue is the first texture of each group: 0 (one
            // spin), 4 (two spins), 6 (three spins), then 7, 8 and 9 (wilds). The constructor's 0
            // is overwritten.
            indexerForPickem.Clear();

            for (int iCount = 0; iCount < 6; ++iCount)
            {
                indexerForPickem.Add(new NineSunsIndexManager(iCount, 0));
            }

            indexerForPickem[0].IndexValue = 0;
            indexerForPickem[1].IndexValue = 4;
            indexerForPickem[2].IndexValue = 6;
            indexerForPickem[3].IndexValue = 7;
            indexerForPickem[4].IndexValue = 8;
            indexerForPickem[5].IndexValue = 9;
        }

        private void InitPickem()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            // Sets the intro substate and a wait of GetDummyPaylineDuration. UpdatePickem leaves
            // the intro on mouse-up, on bInstaSpinsEnabled, or when that wait ends.
            iBonusSubstate = (int)BonusStates.PICKEM;
            pSprite_BonusTimer.QueueDummyAction(fTime, GetDummyPaylineDuration());
            int iCount = 0;
            for (iCount = 0; iCount < 3; iCount++)
            {
                pSprite_ChanceIndicator[iCount].SetFadeLevel(_FLOAT_ONE);
                pSprite_ChanceUsed[iCount].SetFadeLevel(_FLOAT_ONE);
            }
            ResetPickemVariables();
        }

        private void DisplayTouchToSunPopUP(float fTime)
        {
            // The prompt appears 5000 after fTime, with its sound, unless HideTouchToSunPopUp or
            // DispablePopUps clears it first.
            pSprite_Pickem_PressToSunPopUp.QueueFade(fTime + 5000.0f, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);
            pSprite_Pickem_PressToSunPopUp.QueuePlaySound(fTime + 5000.0f, assetMap_NS.psample_TouchASun);
            pSprite_Pickem_PressToSunPopUp.QueueStartAnimation(fTime + 5000.0f);
        }

        private void HideTouchToSunPopUp(float fTime)
        {
            // Clearing the queue cancels a prompt still waiting to appear. If the prompt was
            // already visible, it is replaced by the "Go" animation, which hides itself when done.
            pSprite_Pickem_PressToSunPopUp.ClearActionsQueue();
            if (pSprite_Pickem_PressToSunPopUp.GetFadeLevel() > _FLOAT_ZERO)
            {
                pSprite_Pickem_PressToSunPopUp.SetFadeLevel(_FLOAT_ZERO);
                pSprite_Pickem_PressToSunPopUpGo.QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);
                pSprite_Pickem_PressToSunPopUpGo.QueueStartAnimation(fTime);
                pSprite_Pickem_PressToSunPopUpGo.QueueFade(fTime + pSprite_Pickem_PressToSunPopUpGo.GetAEComp().GetAnimationDuration(-1, -1, -1f), _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
            }
        }
        private void DispablePopUps()
        {
            // Hides the prompt without playing the "Go" animation.
            pSprite_Pickem_PressToSunPopUp.ClearActionsQueue();
            pSprite_Pickem_PressToSunPopUp.SetFadeLevel( _FLOAT_ZERO );
        }

        private void SetPickEmBackgroundSound()
        {
            // Called every frame during the intro substate; the retro loop is started only when it
            // is not already playing, so repeated calls do not restart it.
            assetMap_NS.pSample_BackgroundMusicRetro.SetFadeIn(_FLOAT_ZERO);
            if (assetMap_NS.pSample_BackgroundMusicRetro.IsPlaying(0) == false)
            {
                assetMap_NS.pSample_BackgroundMusicRetro.Stop();
                assetMap_NS.pSample_BackgroundMusicRetro.SetSampleType(1);
                assetMap_NS.pSample_BackgroundMusicRetro.Loop(100);
            }
        }

        private void OnPickemSlectionAnimateArcherShootAnimation(float fTime)
        {
            // Archer pose by sun: sun 0 gets the left pose, suns 6, 8 and 9 the right pose, all
            // others the straight pose.
            if (iCurrentPickemID == 0)
            {
                pSprite_Anim_Shooting_Left.SetFadeLevel( _FLOAT_ONE );
                pSprite_Anim_Shooting_Left.QueueStartAnimation(fTime);
                pSprite_Anim_Shooting_Left.QueuePlaySound(fTime, assetMap_NS.pSample_ArrowFired);
            }
            else if (iCurrentPickemID == 6 || iCurrentPickemID == 8 || iCurrentPickemID == 9)
            {
                pSprite_Anim_Shooting_Right.SetFadeLevel( _FLOAT_ONE );
                pSprite_Anim_Shooting_Right.QueueStartAnimation(fTime);
                pSprite_Anim_Shooting_Right.QueuePlaySound(fTime, assetMap_NS.pSample_ArrowFired);
            }
            else
            {
                pSprite_Anim_Shooting_Straight.SetFadeLevel( _FLOAT_ONE );
                pSprite_Anim_Shooting_Straight.QueueStartAnimation(fTime);
                pSprite_Anim_Shooting_Straight.QueuePlaySound(fTime, assetMap_NS.pSample_ArrowFired);
            }
        }

        private void UpdatePickem()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            // Input means a mouse-up this frame, or any frame while bInstaSpinsEnabled is set.
            bool bListenInput = PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled;

            switch (iBonusSubstate)
            {
                //Init
                case (int)BonusStates.PICKEM:
                    {
                        // Intro substate: keeps the pick'em music going until input or the intro
                        // wait ends.
                        SetPickEmBackgroundSound();
                        if (bListenInput || pSprite_BonusTimer.ActionsComplete() == true)
                        {
                            // On leaving the intro, the tint and bonus static are hidden, the
                            // prompt is queued for 5000 later, the timer is cleared, and picks are
                            // accepted.
                            iBonusSubstate = (int)States.DEFAULT;
                            pSprite_Nine_Sun_Bonus_Static.QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
                            pSprite_PickemBlackTint.QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
                            DisplayTouchToSunPopUP(fTime);
                            pSprite_BonusTimer.ClearActionsQueue();
                        }
                    }
                    break;

                //Pickem Screen for user input
                case (int)States.DEFAULT:
                    {
                        // GetSunFromClickPosition returns -1 unless an active sun was hit in this
                        // substate. Once the timer is free, a hit hides the prompt and the
                        // shooting poses and, while picks remain, puts the archer back to aiming.
                        iCurrentPickemID = GetSunFromClickPosition();
                        if (iCurrentPickemID != -1 && pSprite_BonusTimer.ActionsComplete() == true)
                        {
                            HideTouchToSunPopUp(fTime);
                            iBonusSubstate = (int)States.ACTION_ANIMS_PLAYING;    // action animations playing
                            FadeArcherShootAnimation(fTime, false);
                            if (iChanceIndicator <= 2 && !isLastSunClicked)
                            {
                                ResetArcher(fTime);
                            }
                        }
                    }
                    break;

                //User Input gave an effect to the screen
                case (int)States.ACTION_ANIMS_PLAYING:
                    {
                        //Check if iCurrentPickemID is valid, when pSprite_BonusTimer's actions is complete
                        if (iCurrentPickemID != -1 && pSprite_BonusTimer.ActionsComplete() == true)
                        {
                            // The pick is spent: the chance sprites at iChanceIndicator are
                            // hidden, aiming stops and the matching shooting pose plays.
                            DispablePopUps();
                            pSprite_ChanceIndicator[iChanceIndicator].QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
                            pSprite_ChanceUsed[iChanceIndicator].QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ZERO, _FLOAT_ZERO);
                            pSprite_Anim_Aiming.QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
                            OnPickemSlectionAnimateArcherShootAnimation(fTime);

                            // Extra random explosions = min(2, prizes left − picks left including
                            // this one), never below 0, so at least one prize stays for each later
                            // pick. Example: 9 prizes at the first pick gives min(2, 9 − 3) = 2; 4
                            // prizes gives 1; 3 prizes gives 0.
                            if (pPickemPrizeCount - (3 - iChanceIndicator) >= 2)
                            {
                                iReExplodeCount = 2;
                            }
                            else
                            {
                                iReExplodeCount = pPickemPrizeCount - (3 - iChanceIndicator);
                                if (iReExplodeCount < 0)
                                {
                                    iReExplodeCount = 0;
                                }
                            }

                            iIsReExplodeCountClone = iReExplodeCount;
                            // The counters advance before the prize is read, so this pick takes
                            // prizes[pPickemPrizeCount] after the decrement, the last unused
                            // entry.
                            iChanceIndicator++;
                            pPickemPrizeCount--;
                            pickemAnimator[iCurrentPickemID].Sprite_PickEm_Sun.QueuePlaySound(fTime, assetMap_NS.pSample_TouchSun);
                            avaibalePickemsList.Remove(pickemAnimator[iCurrentPickemID].PickemID);
                            pickemAnimator[iCurrentPickemID].PickemType = pPickemPrizeList.prizes[pPickemPrizeCount].iPrizeType;
                            pickemAnimator[iCurrentPickemID].PickemValue = pPickemPrizeList.prizes[pPickemPrizeCount].iPrizeValue;
                            pickemAnimator[iCurrentPickemID].DeactivateSun();
                            // The sun hides at 20% of the explosion length.
                            pickemAnimator[iCurrentPickemID].Sprite_PickEm_Sun.QueueFade(fTime + pSprite_Pickem_Sun_Shoot[iCurrentPickemID].GetAEComp().GetAnimationDuration(-1, -1, -1f) * 0.2f, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);

                            AnimateSunShootAnimation(fTime);
                            // The reveal starts at 75% of the explosion.
                            RevealPickem(fTime + pSprite_Pickem_Sun_Shoot[iCurrentPickemID].GetAEComp().GetAnimationDuration(-1, -1, -1f) * 0.75f);
                            iBonusSubstate = (int)States.WAITING_TO_BOOM;    // waiting to boom!

                            // A shorter wait (explosion + 200) when this was the last pick of a
                            // nine-prize list; otherwise explosion + 1000.
                            if (IsMissionAccomplished() && iChanceIndicator == 3 && pPickemPrizeCount <= 0)
                            {
                                pSprite_BonusTimer.QueueDummyAction(fTime, pSprite_Pickem_Sun_Shoot[iCurrentPickemID].GetAEComp().GetAnimationDuration(-1, -1, -1f) + 200f);
                            }
                            else
                            {
                                pSprite_BonusTimer.QueueDummyAction(fTime, pSprite_Pickem_Sun_Shoot[iCurrentPickemID].GetAEComp().GetAnimationDuration(-1, -1, -1f) + 1000f);
                            }
                        }
                    }
                    break;

                // Waiting to Boom!
                case (int)States.WAITING_TO_BOOM:
                    {
                        if (pSprite_BonusTimer.ActionsComplete() == true)
                        {
                            // Each pass with iReExplodeCount above 0 explodes one random available
                            // sun. The glow jumps from the last sun along a parabola over 1000,
                            // the explosion and its sound start at +900, and that sun takes the
                            // next prize from the end of the list.
                            if (iReExplodeCount > 0)
                            {
                                DispablePopUps();
                                int iReRandomAvailable = GetRandomAvailablePickem();
                                float fAnimDuration = pSprite_Pickem_Sun_Shoot[0].GetAEComp().GetAnimationDuration(-1, -1, -1f);
                                PhantomPoint oldPos = pickemAnimator[iCurrentPickemID].Sprite_PickEm_Sun.GetMidPosition().Clone();
                                PhantomPoint newPos = pickemAnimator[iReRandomAvailable].Sprite_PickEm_Sun.GetMidPosition().Clone();

                                pSprite_Sun_JumpingGlow.QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);
                                pSprite_Sun_JumpingGlow.QueueSkewedParabola(fTime, oldPos, newPos, -0.1f, 1000.0f);
                                pSprite_Sun_JumpingGlow.QueueStartAnimation(fTime + fAnimDuration);
                                pSprite_Sun_JumpingGlow.QueueFade(fTime + fAnimDuration, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
                                pSprite_PlaySound.QueuePlaySound(fTime, assetMap_NS.pSample_Sunflare);
                                iCurrentPickemID = iReRandomAvailable;
                                AnimateSunShootAnimation(fTime + 900.0f);
                                pSprite_PlaySound.QueuePlaySound(fTime + 900.0f, assetMap_NS.pSample_RandomSunExplosion1);
                                pickemAnimator[iCurrentPickemID].DeactivateSun();
                                pickemAnimator[iCurrentPickemID].Sprite_PickEm_Sun.QueueFade(fTime + pSprite_Pickem_Sun_Shoot[iCurrentPickemID].GetAEComp().GetAnimationDuration(-1, -1, -1f) * 0.5f, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
                                avaibalePickemsList.Remove(pickemAnimator[iCurrentPickemID].PickemID);
                                iReExplodeCount--;
                                pPickemPrizeCount--;

                                pickemAnimator[iCurrentPickemID].PickemType = pPickemPrizeList.prizes[pPickemPrizeCount].iPrizeType;
                                pickemAnimator[iCurrentPickemID].PickemValue = pPickemPrizeList.prizes[pPickemPrizeCount].iPrizeValue;

                                RevealPickem(fTime + pSprite_Pickem_Sun_Shoot[iCurrentPickemID].GetAEComp().GetAnimationDuration(-1, -1, -1f) * 0.75f);
                                pSprite_BonusTimer.QueueDummyAction(fTime, pSprite_Pickem_Sun_Shoot[iCurrentPickemID].GetAEComp().GetAnimationDuration(-1, -1, -1f) + 1000f);
                            }

                            // All three picks and all prizes used: go on to reveal the unpicked
                            // suns after a wait of 0 with all nine prizes, or 250 otherwise.
                            if (iChanceIndicator == 3 && pPickemPrizeCount == 0)
                            {
                                iBonusSubstate = (int)States.REVEAL_SUNS;
                                if (IsMissionAccomplished())
                                {
                                    pSprite_BonusTimer.QueueDummyAction(fTime, _FLOAT_ZERO);
                                }
                                else
                                {
                                    pSprite_BonusTimer.QueueDummyAction(fTime, 250f);
                                }
                            }
                            else if (iReExplodeCount > 0)
                            {
                                // More random explosions are pending, so this substate runs again
                                // when the new wait ends.
                                iBonusSubstate = (int)States.WAITING_TO_BOOM;
                            }
                            else
                            {
                                // The archer reset delay follows how many random explosions this
                                // pick had: 3100 for two, 2900 for one, none for zero.
                                // isLastSunClicked stays true only after the third pick, which
                                // keeps the archer from being reset again.
                                if (!isLastSunClicked)
                                {
                                    if (iIsReExplodeCountClone == 2)
                                    {
                                        FadeArcherShootAnimation(fTime + 3100f, false);
                                        ResetArcher(fTime + 3100f);
                                    }
                                    else if (iIsReExplodeCountClone == 1)
                                    {
                                        FadeArcherShootAnimation(fTime + 2900f, false);
                                        ResetArcher(fTime + 2900f);
                                    }
                                    else
                                    {
                                        FadeArcherShootAnimation(fTime, false);
                                        ResetArcher(fTime);
                                    }

                                    isLastSunClicked = true;
                                }
                                if (iChanceIndicator <= 2)
                                {
                                    isLastSunClicked = false;
                                }
                                // The prompt returns after the explosion length plus 1500, plus
                                // its own 5000 delay in DisplayTouchToSunPopUP.
                                DisplayTouchToSunPopUP(fTime + pSprite_Pickem_Sun_Shoot[iCurrentPickemID].GetAEComp().GetAnimationDuration(-1, -1, -1f) + 1500.0f);
                                iBonusSubstate = (int)States.DEFAULT;   // Default Back to Input state
                            }
                        }
                    }
                    break;
                case (int)States.REVEAL_SUNS:
                    {
                        if (pSprite_BonusTimer.ActionsComplete() == true)
                        {
                            // Unpicked suns are revealed before FINALIZE.
                            RevealUnPickedSuns();
                            iBonusSubstate = (int)States.FINALIZE;
                            if (IsMissionAccomplished())
                            {
                                pSprite_BonusTimer.QueueDummyAction(fTime, 1000f);
                            }
                            else
                            {
                                // Without all nine prizes, the wait is the explosion length plus
                                // 250 per unpicked sun. Example: 6 prizes leave 4 suns, adding
                                // 1000.
                                pSprite_BonusTimer.QueueDummyAction(fTime, pSprite_Pickem_Sun_Shoot[iCurrentPickemID].GetAEComp().GetAnimationDuration(-1, -1, -1f) + (10 - pPickemPrizeList.prizes.Count) * 250f);
                            }
                        }
                    }
                    break;
                // This substate does nothing.
                case (int)States.DISPLAY_ACHIEVEMENT:
                    break;
                case (int)States.FINALIZE:
                    {
                        if (pSprite_BonusTimer.ActionsComplete() == true)
                        {
                            if (IsMissionAccomplished())
                            {
                                // The award is iAchievementAward × total bet, counted up over 5000
                                // starting after the banner length.
                                SetBonusRoundCredit(
                                    ( mathModel as NineSunsMathModel ).iAchievementAward * GetTotalBetAmount(true),
                                    fTime + pSprite_Pickem_Credits_WonBanner.GetAEComp().GetAnimationDuration(-1, -1, -1f),
                                    5000f );

                            }

                            CheckPayoutStatus();
                        }
                    }
                    break;
            }
        }

        private bool IsMissionAccomplished()
        {
            // All nine prizes means a list of exactly nine; a null list counts as not all nine.
            return (pPickemPrizeList != null && pPickemPrizeList.prizes.Count == 9);
        }

        private void ResetArcher(float fTime)
        {
            // Clearing the aiming queue first means only this restart applies.
            pSprite_Anim_Aiming.ClearActionsQueue();
            pSprite_Anim_Aiming.QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);
            pSprite_Anim_Aiming.QueueStartAnimation(fTime);
        }

        private void RevealPickem(float fRevealTime)
        {
            // Picks the texture for the current sun's prize and adds free-spin values to
            // iNumFsFromPickem. It plays the zoom comp with a Clone of that texture in layer 0,
            // then fades the texture itself in at the sun when the zoom ends. Free-spin textures
            // step through their group: three one-spin reveals use slots 0, 1 and 2.
            PhantomPoint originalMidPoint = pickemAnimator[iCurrentPickemID].Sprite_PickEm_Sun.GetMidPosition();
            PhantomSprite revealThisItem;
            long iType = 0;

            if (pickemAnimator[iCurrentPickemID].PickemType == (int)PickemPrizeTypes.FREESPIN)
            {
                pSprite_Pickem_SunZoomingAnim.SetMidPosition(originalMidPoint);

                switch (pickemAnimator[iCurrentPickemID].PickemValue)
                {
                    case 1:
                    {
                        iType = dPickemRevealTexture[0].IndexValue;

                        // The counter advances only while the index read is inside the group's
                        // range: 0 to 3 here, 4 to 5 and 6 below.
                        if ( iType >= 0 && iType <= 3)
                        {
                            dPickemRevealTexture[0].IndexValue++;
                        }

                        iNumFsFromPickem += 1;
                        break;
                    }

                    case 2:
                    {
                        iType = dPickemRevealTexture[1].IndexValue;

                        if ( iType >= 4 && iType <= 5 )
                        {
                            dPickemRevealTexture[1].IndexValue++;
                        }

                        iNumFsFromPickem += 2;
                        break;
                    }

                    case 3:
                    {
                        iType = dPickemRevealTexture[2].IndexValue;

                        if (iType == 6)
                        {
                            dPickemRevealTexture[2].IndexValue++;
                        }

                        iNumFsFromPickem += 3;
                        break;
                    }
                }
            }
            else
            {

                // Wild prize values 0, 2 and 4 take their texture index from WildsInPickem; any
                // other value keeps index 0.
                switch (pickemAnimator[iCurrentPickemID].PickemValue)
                {
                    case 0:
                        iType = (int)WildsInPickem.A;
                        break;
                    case 2:
                        iType = (int)WildsInPickem.C;
                        break;
                    case 4:
                        iType = (int)WildsInPickem.E;
                        break;
                }
            }

            revealThisItem = pSprite_Pickem_Picked_Values[iType];
            pSprite_Pickem_SunZoomingAnim.SetFadeLevel(_FLOAT_ZERO);
            pSprite_Pickem_SunZoomingAnim.SetMidPosition(originalMidPoint);
            pSprite_Pickem_SunZoomingAnim.GetAEComp().ReplaceLayerWithPhantomSprite(0, revealThisItem.Clone(), false);
            pSprite_Pickem_SunZoomingAnim.QueueFadeFromCurrent(fRevealTime, _FLOAT_ONE, _FLOAT_ZERO);
            pSprite_Pickem_SunZoomingAnim.QueueStartAnimation(fRevealTime);
            pSprite_Pickem_SunZoomingAnim.QueueFade(fRevealTime + pSprite_Pickem_SunZoomingAnim.GetAEComp().GetAnimationDuration(-1, -1, -1f) + 300.0f, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
            revealThisItem.QueueFade(fRevealTime + pSprite_Pickem_SunZoomingAnim.GetAEComp().GetAnimationDuration(-1, -1, -1f), _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);
            revealThisItem.SetMidPosition(originalMidPoint);
            // The target is the fade level at call time plus 0.1.
            float fCurrentOpacity = pSprite_PickEm_Animated_Background.GetFadeLevel() + 0.1f;
            pSprite_PickEm_Animated_Background.QueueFadeFromCurrent(fRevealTime, fCurrentOpacity, _FLOAT_ZERO);
        }

        private void RevealUnPickedSuns()
        {
            // Pairs each still-active sun, in sun order, with the last entry of
            // lPickemReferenceMapping, one every 500. The pool holds ten minus the prize count,
            // and each prize took one sun, so once all prizes are used the two counts match.
            // Example with pool 1, 1, 2, 3, "C", "E": the suns show "E" (9), "C" (8), "3" (6), "2"
            // (4), "1" (0), "1" (1).
            int iCount;

            float fTime = PhantomUtil.PhantomGetTimeMS();

            for (iCount = 0; iCount < 10; iCount++)
            {
                if (pickemAnimator[iCount].IsActive)
                {
                    if (lPickemReferenceMapping.Count > 0)
                    {
                        // Entries are boxed ints or strings; ToString lets one switch on text
                        // handle both.
                        string sType = lPickemReferenceMapping[lPickemReferenceMapping.Count - 1].ToString();
                        long iTemp = -1;
                        switch (sType)
                        {
                            case "1":
                                // Post-increment: the current index is used, then the counter
                                // advances for the next sun of this kind.
                                iTemp = dPickemUnpickedTexture[0].IndexValue++;
                                break;
                            case "2":
                                iTemp = dPickemUnpickedTexture[1].IndexValue++;
                                break;
                            case "3":
                                iTemp = dPickemUnpickedTexture[2].IndexValue++;
                                break;
                            case "A":
                                iTemp = 7;
                                break;
                            case "C":
                                iTemp = 8;
                                break;
                            case "E":
                                iTemp = 9;
                                break;
                        }
                        fTime += 500;
                        pSprite_Pickem_Unpicked_Values[iTemp].QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);
                        pSprite_Pickem_Unpicked_Values[iTemp].SetMidPosition(pickemAnimator[iCount].Sprite_PickEm_Sun.GetMidPosition());
                        lPickemReferenceMapping.RemoveAt(lPickemReferenceMapping.Count - 1);
                        pickemAnimator[iCount].Sprite_PickEm_Sun.QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
                    }
                }
            }
        }

        private void AnimateSunShootAnimation(float fTime)
        {
            // Restarts the explosion for iCurrentPickemID at that sun's position and fades it in
            // over the whole comp length.
            pSprite_Pickem_Sun_Shoot[iCurrentPickemID].ClearActionsQueue();

            pSprite_Pickem_Sun_Shoot[iCurrentPickemID].QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, pSprite_Pickem_Sun_Shoot[iCurrentPickemID].GetAEComp().GetAnimationDuration(-1, -1, -1f));
            pSprite_Pickem_Sun_Shoot[iCurrentPickemID].SetMidPosition(pickemAnimator[iCurrentPickemID].Sprite_PickEm_Sun.GetMidPosition());
            pSprite_Pickem_Sun_Shoot[iCurrentPickemID].QueueStartAnimation(fTime);
            pSprite_Pickem_Sun_Shoot[iCurrentPickemID].QueuePlaySound(fTime, assetMap_NS.pSample_SunExplosion);
        }

        private int GetRandomAvailablePickem()
        {
            // A random entry of the available list is mapped back to the active animator with that
            // PickemID; -1 if none matches.
            int iRnd = SDRandomSingleton.Instance.IntRange(0, avaibalePickemsList.Count);
            int iPickemID = avaibalePickemsList[iRnd];

            for (int iLoopCounter = 0; iLoopCounter < 10; ++iLoopCounter)
            {
                if (pickemAnimator[iLoopCounter].IsActive)
                {
                    if (pickemAnimator[iLoopCounter].PickemID == iPickemID)
                        return iLoopCounter;
                }
            }

            return -1;
        }

        private int GetSunFromClickPosition()
        {
            // Returns the first active sun under a mouse-up, or the first active sun at all when
            // bInstaSpinsEnabled is set. A hit outside the DEFAULT substate returns -1.
            for (int iLoopCounter = 0; iLoopCounter < 10; ++iLoopCounter)
            {
                if (pickemAnimator[iLoopCounter].IsActive)
                {
                    if ((PhantomUtil.IsMouseButtonUp() && PhantomUtil.IsPointInRect(PhantomUtil.GetCurrentMouseCoord(), GetRectForPickEm(iLoopCounter))) || bInstaSpinsEnabled)
                    {
                        if (iBonusSubstate == (int)States.DEFAULT)
                            return iLoopCounter;
                        else
                            break;
                    }
                }
            }
            return -1;
        }

        private void InitPickemTransOut()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            // Hides the summary and banner items, sets INVALID and starts a 50 wait before
            // UpdatePickemTranOut's first phase.
            iBonusSubstate = (int)States.INVALID;
            pSprite_Pickem_Transout.SetFadeLevel( _FLOAT_ZERO );
            pSprite_Pickem_Credits_WonBanner.SetFadeLevel(_FLOAT_ZERO);
            pSprite_Pickem_Credits_WonBanner_Face.SetFadeLevel(_FLOAT_ZERO);
            pSprite_PickemTranOut_NumFS_Text.SetFadeLevel( _FLOAT_ZERO );
            pSprite_FSTouchToStart.SetFadeLevel( _FLOAT_ZERO );
            pSprite_PickemTranOut_FSAwarded.SetFadeLevel( _FLOAT_ZERO );
            pSprite_PickemTranOut_WildAwarded.SetFadeLevel( _FLOAT_ZERO );
            pSprite_BonusTimer.QueueDummyAction(fTime, 50f);
        }

        private void UpdatePickemTranOut()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (pSprite_BonusTimer.ActionsComplete() == true && iBonusSubstate == (int)States.INVALID)
            {
                // All nine prizes: the banner and face play and the award is stored in
                // m_i64BonusWinAmount. The accumulator counts up over 5000 from the end of the
                // banner, with its text fading in 1000 after the banner. The INTRO wait is the
                // banner length plus 5000, starting 1000 from now.
                if (IsMissionAccomplished())                 
                {
                    iBonusSubstate = (int)States.INTRO;
                    pSprite_Pickem_Credits_WonBanner.QueueFadeFromCurrent(fTime, _FLOAT_ONE, _FLOAT_ZERO);
                    pSprite_Pickem_Credits_WonBanner.QueueStartAnimation(fTime);
                    pSprite_Pickem_Credits_WonBanner_Face.QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, 100f);
                    pSprite_Pickem_Credits_WonBanner_Face.QueueStartAnimation(fTime + 50f);
                    pSprite_Pickem_Credits_WonBanner.QueuePlaySound(fTime, assetMap_NS.pSample_AllNineSunsRevealed);
                    m_i64BonusWinAmount = (mathModel as NineSunsMathModel).iAchievementAward * GetTotalBetAmount(true);

                    long triggeringBinValue = m_i64BonusWinAmount;
                    if (triggeringBinValue > _FLOAT_ZERO)
                    {
                        pSprite_Pickem_TranOut_AccumulatorText.QueueFade(fTime + pSprite_Pickem_Credits_WonBanner.GetAEComp().GetAnimationDuration(-1, -1, -1f) + 1000f, _FLOAT_ZERO, _FLOAT_ONE, 1f);
                    }
                    else
                    {
                        pSprite_Pickem_TranOut_AccumulatorText.SetFadeLevel(_FLOAT_ZERO);
                    }
                    PickemCreditAccumulator.Reset();
                    PickemCreditAccumulator.Add(triggeringBinValue, 5000f, fTime + pSprite_Pickem_Credits_WonBanner.GetAEComp().GetAnimationDuration(-1, -1, -1f));
                    pSprite_Pickem_Transout.QueuePlaySound(fTime + pSprite_Pickem_Credits_WonBanner.GetAEComp().GetAnimationDuration(-1, -1, -1f) + 5500.0f, assetMap_NS.psample_BaseToArcherTransition1);
                    pSprite_BonusTimer.QueueDummyAction(fTime + 1000f, pSprite_Pickem_Credits_WonBanner.GetAEComp().GetAnimationDuration(-1, -1, -1f) + 5000f);                
                }
                else
                {
                    // Otherwise this goes straight to FINALIZE with the summary. The trans-out
                    // comp plays now; after its length L come the free-spins label at +500, the
                    // number at +1000, the wilds label at +1500 when wilds were won, and icons
                    // from +2000 every 250 (three wilds: 2000, 2250, 2500). A wait of L + 500
                    // starts at +2500.
                    iBonusSubstate = (int)States.FINALIZE;      //FINALIZE

                    /// This channel is for no mission complete or 9 suns revealed
                    pSprite_Pickem_Transout.SetFadeLevel( _FLOAT_ONE );
                    pSprite_Pickem_Transout.QueuePlaySound(fTime + pSprite_Pickem_Transout.GetAEComp().GetAnimationDuration(-1, -1, -1f) * 0.075f, assetMap_NS.psample_BaseToArcherTransition1);
                    pSprite_Pickem_Transout.QueueStartAnimation(fTime);

                    fTime += pSprite_Pickem_Transout.GetAEComp().GetAnimationDuration(-1, -1, -1f);                        
                    pSprite_PickemTranOut_NumFS_Text.SetText(string.Empty + iNumFsFromPickem);

                    pSprite_PickemTranOut_FSAwarded.QueueFadeFromCurrent(fTime + 500.0f, _FLOAT_ONE, _FLOAT_ONE);
                    pSprite_PickemTranOut_FSAwarded.QueuePlaySound(fTime + 500.0f, assetMap_NS.psample_TextAppear);
                    pSprite_PickemTranOut_NumFS_Text.QueueFadeFromCurrent(fTime + 1000.0f, _FLOAT_ONE, _FLOAT_ONE);
                    pSprite_PickemTranOut_NumFS_Text.QueuePlaySound(fTime + 1000.0f, assetMap_NS.sample_AmountAppear);

                    if (iNumWildsinPickem > 0)
                    {
                        pSprite_PickemTranOut_WildAwarded.QueueFadeFromCurrent(fTime + 1500.0f, _FLOAT_ONE, _FLOAT_ONE);
                        pSprite_PickemTranOut_WildAwarded.QueuePlaySound(fTime + 1500.0f, assetMap_NS.psample_TextAppear);
                    }

                    if (pSprites_Wild_PickEm.Count > 0) // do not check with 'size'
                    {
                        for (int iCount = 0; iCount < pSprites_Wild_PickEm.Count; iCount++)
                        {
                            pSprites_Wild_PickEm[iCount].QueueFadeFromCurrent(fTime + (iCount * 250.0f) + 2000.0f, _FLOAT_ONE, _FLOAT_ONE);
                        }
                        pSprites_Wild_PickEm[0].QueuePlaySound(fTime + 2000.0f, assetMap_NS.sample_AmountAppear);
                    }
                    pSprite_BonusTimer.QueueDummyAction(fTime + 2500.0f, pSprite_Pickem_Transout.GetAEComp().GetAnimationDuration(-1, -1, -1f) + 500f);
                }
            }
            else if (iBonusSubstate == (int)States.INTRO && pSprite_BonusTimer.ActionsComplete() == true)
            {
                //This is mainly used for displaying the "Mission Accomplished" freespin receieved"
                iBonusSubstate = (int)States.FINALIZE;
                
                // End of INTRO: the same summary as above, except the wilds label always shows.
                pSprite_Pickem_Transout.SetFadeLevel( _FLOAT_ONE );
                pSprite_Pickem_Transout.QueueStartAnimation(fTime);
                fTime += pSprite_Pickem_Transout.GetAEComp().GetAnimationDuration(-1, -1, -1f);
                pSprite_PickemTranOut_NumFS_Text.SetText(string.Empty + iNumFsFromPickem);
                pSprite_PickemTranOut_FSAwarded.QueueFadeFromCurrent(fTime + 500.0f, _FLOAT_ONE, _FLOAT_ONE);
                pSprite_PickemTranOut_FSAwarded.QueuePlaySound(fTime + 500.0f, assetMap_NS.psample_TextAppear);
                pSprite_PickemTranOut_NumFS_Text.QueueFadeFromCurrent(fTime + 1000.0f, _FLOAT_ONE, _FLOAT_ONE);
                pSprite_PickemTranOut_NumFS_Text.QueuePlaySound(fTime + 1000.0f, assetMap_NS.sample_AmountAppear);
                pSprite_PickemTranOut_WildAwarded.QueueFadeFromCurrent(fTime + 1500.0f, _FLOAT_ONE, _FLOAT_ONE);
                pSprite_PickemTranOut_WildAwarded.QueuePlaySound(fTime + 1500.0f, assetMap_NS.psample_TextAppear);

                if (pSprites_Wild_PickEm.Count > 0) // do not check with 'size'
                {
                    for (int iCount = 0; iCount < pSprites_Wild_PickEm.Count; iCount++)
                    {
                        pSprites_Wild_PickEm[iCount].QueueFadeFromCurrent(fTime + (iCount * 250.0f) + 2000.0f, _FLOAT_ONE, _FLOAT_ONE);
                    }
                    pSprites_Wild_PickEm[0].QueuePlaySound(fTime + 2000.0f, assetMap_NS.sample_AmountAppear);
                }
                pSprite_BonusTimer.QueueDummyAction(fTime + 2500.0f, pSprite_Pickem_Transout.GetAEComp().GetAnimationDuration(-1, -1, -1f) + 500f);
            }
            else if (iBonusSubstate == (int)States.FINALIZE && pSprite_BonusTimer.ActionsComplete() == true)
            {
                // FINALIZE: sets the free spins to the pick'em total, hides the archer, reports
                // payout status and awards the rest of the accumulator.
                pSprite_Anim_Aiming.ClearActionsQueue();
                pSprite_Anim_Aiming.SetFadeLevel( _FLOAT_ZERO );
                SetNumberOfFreeSpins(iNumFsFromPickem);
                FadeArcherShootAnimation(fTime, false);
                CheckPayoutStatus();

                // part of plan to show pickem count of credits accumulate
                PickemCreditAccumulator.AwardRemainingCredits();
            }
        }

        public void SetBonusRoundCredit(long winAmount, float startTime, float fCountUpDuration)
        {
            // Adds the win to both the bonus and free-spin totals, and adds the whole bonus total,
            // not just winAmount, to iFreeSpinWinOffset. It then sends the win to the dashboard
            // count-up, starting after the banner length. Example: bonus 0 and a win of 300 give
            // bonus 300, free-spin total +300 and offset +300.
            float fTime = PhantomUtil.PhantomGetTimeMS() + pSprite_Pickem_Credits_WonBanner.GetAEComp().GetAnimationDuration(-1, -1, -1f);

            m_i64BonusWinAmount += winAmount;
            m_i64FreeSpinWinAmount += winAmount;
            iFreeSpinWinOffset += m_i64BonusWinAmount;

            ( pSlotCelebrationManager as NineSunsCelebrations ).AddPickemCreditsToDashboard( winAmount, fCountUpDuration, fTime );
        }

        public override void RenderBonusRound()
        {
            base.RenderBonusRound();
            RenderGameLayers();
        }
        public override void UpdateBonus()
        {
            base.UpdateBonus();
            switch (GetCurrentBonusID())
            {
                case (int)BonusStates.FIVE_OF_A_KIND:
                    UpdateBonusFiveOfAKind();
                    break;
                //Dummy Scatter Pay Line 
                case (int)BonusStates.SCATTER_BONUS:
                    UpdateDummyScatterPayLine();
                    break;
                //Init Pickem and Archer Scene
                case (int)BonusStates.PICKEM_START:
                    UpdatePickemTransIn();
                    break;
                //Pickem- of Screen Transition to Archer Scene
                case (int)BonusStates.PICKEM:
                    UpdatePickem();
                    break;
                //Main Screen TransOut
                case (int)BonusStates.PICKEM_TRANOUT:
                    UpdatePickemTranOut();
                    // The accumulator and the dashboard both advance every frame during the
                    // summary.
                    PickemCreditAccumulator.Update(SlotMachineDenominations.PENNY, true, m_iBetPerLine);
                    this.pSlotCelebrationManager.UpdateAccumulator();
                    break;
                //Initial Transition into Bonus Featured Game WildBracket - FreeSpins
                case (int)BonusStates.FS_TRANIN:
                    UpdateFSTransIn();
                    break;
                //FreeSpin TransOut into MainScreen - 3,2,1 Freespins
                case (int)BonusStates.FS_TRANOUT:
                    UpdateFSTransOut();
                    break;
            }
        }


        //*****************************************
        // Add Five of a kind
        //*****************************************

        private void AddFiveOfAKindBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Five of a kind shows no payline and spends no time transitioning out; its timing
            // comes from its own particle effect.
            BonusInformation info = this.GetBonusInfromationObject(BonusRoundTasks.BONUS, (int)BonusStates.FIVE_OF_A_KIND);          
            info.bNeedsToShowPaylineInfo = true;
            info.fTimeToShowTriggered = 50f;
            info.fTimeToTransitionOutOf = _FLOAT_ZERO;
            info.m_bUsePayoutTaskQueue = false;
            info.bNeedsToShowPaylineInfo = false;        
            AddBonusToQueue(info,theQueue);

        }

        protected void InitBonusFiveOfAKind()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            pSprite_FiveOfKind.QueueStartAnimation(fTime);
            pSprite_FiveOfKind.QueuePlaySound(fTime, assetMap_NS.pSample_FiveOfAKind);
            // The first wait ends at 60% of the particle's estimated duration.
            fTime += pSprite_FiveOfKind.GetPhantomParticleSystem().GetEstimatedDuration() * 0.6f;
            pSprite_BonusTimer.QueueDummyAction(fTime, 1f);
        }
        protected void UpdateBonusFiveOfAKind()
        {
            if (pSprite_BonusTimer.ActionsComplete() == true)
            {
                // Two passes. At -1 (set every spin by ResetSpinBasedVariables) the effect and
                // sound replay for the full duration and the substate moves to 1; the next
                // completion reports payout status.
                if (iBonusSubstate == -1)
                {
                    float fTime = PhantomUtil.PhantomGetTimeMS();
                    iBonusSubstate = 1;
                    pSprite_FiveOfKind.StopAnimation();
                    pSprite_FiveOfKind.QueueStopSound(fTime, assetMap_NS.pSample_FiveOfAKind);
                    pSprite_FiveOfKind.QueueStartAnimation(fTime);
                    pSprite_FiveOfKind.QueuePlaySound(fTime, assetMap_NS.pSample_FiveOfAKind);
                    fTime += pSprite_FiveOfKind.GetPhantomParticleSystem().GetEstimatedDuration();
                    pSprite_BonusTimer.QueueDummyAction(fTime, 1f);
                }
                else
                {
                    CheckPayoutStatus();
                }
            }

        }
        /// <summary>
        /// Checks the current reel set's paylines for a non-bonus five of a kind.
        /// </summary>
        /// <returns></returns>
        protected virtual  bool GetIsFiveOfAKindOnReels()
        {
            HydraReelSet pSet = GetAppropriteReelSet();
            // Dummy paylines for the current bet; a line whose winning symbol is not a bonus
            // symbol with a count of 5 or more means five of a kind.
            PhantomArrayList<WinningLineInfo> lines = pSet.GetDummyPaylines(GetTotalBetAmount(true),
                m_iBetPerLine,
                IsDoingFreeSpins);

            for (int i = 0; i < lines.Size(); i++)
            {
                WinningLineInfo line = lines.At(i);

                if (line.GetWinningHydraSymbol().IsBonusSymbol() == false &&
                    line.winningSymbolCount >= 5)
                {
                    return true;
                }

            }
            return false;
        }
        //Bonus Information for Queue. 
        //**********************************************
        private BonusInformation GetBonusInfromationObject( BonusRoundTasks taskType, int uniqueId)
        {
            // All flags off and all times zero; each caller sets only what it needs.
            return new BonusInformation()
            {
                eTaskType = taskType,
                iUniqueID = uniqueId,
                bHideHUDItems = false,
                bNeedsToShowPaylineInfo = false,
                m_bUsePayoutTaskQueue = false,
                fTimeToShowTriggered = _FLOAT_ZERO,
                fTimeToTransitionOutOf = _FLOAT_ZERO
            };
        }

        /// <summary>
        /// Adds Chance Animation into the Queue
        /// </summary>
        /// <param name="theQueue"></param>
        private void AddPickemTransInBonusInToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Pick'em intro stage with no payline display.
            BonusInformation info = this.GetBonusInfromationObject(BonusRoundTasks.BONUS, (int)BonusStates.PICKEM_START);
            info.bNeedsToShowPaylineInfo = false;
            AddBonusToQueue(info,theQueue);
        }

        /// <summary>
        /// Adds Arrow Animation into the Queue
        /// </summary>
        /// <param name="theQueue"></param>
        private void AddDummyScatterPayLineBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation info = this.GetBonusInfromationObject(BonusRoundTasks.BONUS, (int)BonusStates.SCATTER_BONUS);

            // The scatter payline stage shows its triggered state for 3500. Its line is built from
            // set 0's bonus symbols but is not added to the reel set.
            info.fTimeToShowTriggered = 3500f;
            info.fTimeToTransitionOutOf = _FLOAT_ZERO;
            info.m_bUsePayoutTaskQueue = false;
            info.bNeedsToShowPaylineInfo = false;
            info.bNeedToShowTriggeredText = false;
            info.line.payboxColor = new PhantomColor(_FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ONE);
            SetWinningLinesForBonus(info, 0);

            AddBonusToQueue(info,theQueue);
        }

        /// <summary>
        /// Adds Pickem Animations into the Queue
        /// </summary>
        /// <param name="theQueue"></param>
        private void AddPickemBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation info = this.GetBonusInfromationObject(BonusRoundTasks.BONUS, (int)BonusStates.PICKEM);
            // The pick'em stage hides the HUD, shows its triggered state for 3500 and takes 10 to
            // transition out.
            info.bHideHUDItems = true;
            info.fTimeToShowTriggered = 3500.0f;
            info.bNeedsToShowPaylineInfo = false;
            info.m_bUsePayoutTaskQueue = false;
            info.fTimeToTransitionOutOf = 10.0f;
            AddBonusToQueue(info,theQueue);

        }
        
        /// <summary>
        /// Adds Rewards and Prize Animations into the Queue
        /// </summary>
        /// <param name="theQueue"></param>
        private void AddPickemTransOut(PhantomArrayList<BonusInformation> theQueue)            //# ADDING BONUS TO THE QUEUE ## PICKEM TRANSOUT
        {
            BonusInformation info = this.GetBonusInfromationObject(BonusRoundTasks.BONUS, (int)BonusStates.PICKEM_TRANOUT);                      
            info.fTimeToShowTriggered = _FLOAT_ZERO;
            info.fTimeToTransitionOutOf = 1500.0f;
            info.bHideHUDItems = true;                                                           //Previously False. When Bonus is Triggered Normally its False, 
            //for Pickem, its true as its a multi-stage scenario.
            info.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            // The summary stage uses the payout task queue and hides the HUD.
            info.m_bUsePayoutTaskQueue = true;
            AddBonusToQueue(info,theQueue);

        }

        private void AddFSTransIn(PhantomArrayList<BonusInformation> theQueue)                 //# ADDING BONUS TO THE QUEUE ## FS TRANSIN          
        {
            BonusInformation info = this.GetBonusInfromationObject(BonusRoundTasks.BONUS, (int)BonusStates.FS_TRANIN); 
            // The free-spin transition in hides the HUD.
            info.bHideHUDItems = true;
            info.fTimeToShowTriggered = _FLOAT_ZERO;
            info.fTimeToTransitionOutOf = _FLOAT_ONE;
            AddBonusToQueue(info, theQueue);           
        }
        #region Information Texts
        private bool IsInfoTextChange() 
        {
            // The old value is compared: calls made at 0 and 1 return false, and the call made at
            // 2 returns true and resets, so true comes every third call.
            if (iInfoTextIndex++ == 2) 
            {
                iInfoTextIndex = 0;
                return true;
            }
            return false;
        }

        /**
         * Initializes the info text animations based on current index and adds to queue.
         */
        private void InitInfoText()
        {
            // Shows info text [iPreviousIndex], plays the logo animation once the movement comp
            // ends plus 700, and hides the logo after its own length.
            float fTime = PhantomUtil.PhantomGetTimeMS();

            // define and add to queue the following queue items
            pSprite_LogoInfoText[iPreviousIndex].QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);
            pSprite_LogoInfoText[iPreviousIndex].QueueStartAnimation(fTime);

            fTime += assetMap_NS.AEComp_Nine_Sun_Logo_Movement.GetAnimationDuration(-1, -1, -1f) + 700f;
            pSprite_Nine_Sun_Logo_Anim.QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);
            pSprite_Nine_Sun_Logo_Anim.QueueStartAnimation(fTime);

            fTime += assetMap_NS.AEComp_Nine_Sun_Logo_Anim.GetAnimationDuration(-1, -1, -1f);
            pSprite_Nine_Sun_Logo_Anim.QueueFadeFromCurrent(fTime, _FLOAT_ZERO, _FLOAT_ZERO);
        }

        /**Displays next info text. */
        private void ShowNextInfoText()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            // HideCurrentInfoText returns 1000; the next text starts after that delay.
            float fHideTime = HideCurrentInfoText();

            // Anim type 01: Aninmate and do stuffs
            if (iNextIndex % 2 == 0)
            {
                // An even next index gets the animated entry, followed by the logo animation.
                pSprite_LogoInfoText[iNextIndex].ClearActionsQueue();
                pSprite_LogoInfoText[iNextIndex].QueueFade(fTime + fHideTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);
                pSprite_LogoInfoText[iNextIndex].QueueStartAnimation(fTime + fHideTime);
                fTime += assetMap_NS.AEComp_Nine_Sun_Logo_Movement.GetAnimationDuration(-1, -1, -1f) + fHideTime + 100f;
                pSprite_Nine_Sun_Logo_Anim.QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);
                pSprite_Nine_Sun_Logo_Anim.QueueStartAnimation(fTime);
                fTime += assetMap_NS.AEComp_Nine_Sun_Logo_Anim.GetAnimationDuration(-1, -1, -1f);
                pSprite_Nine_Sun_Logo_Anim.QueueFadeFromCurrent(fTime, _FLOAT_ZERO, _FLOAT_ZERO);
            }
            // Anim type 02: Slide and stuffs
            else
            {
                // An odd next index slides from pStartPoint to 0.008 past pEndPoint in 1500, then
                // settles onto pEndPoint over 300.
                float fOffset = 0.008f;
                float fSlideDuration = 1500f;
                float fDampTime = 300f;

                PhantomPoint pMidPoint = pEndPoint.Clone();
                pMidPoint.y += fOffset;

                pSprite_LogoInfoText[iNextIndex].QueueMove(fTime + fHideTime, pStartPoint, pMidPoint, fSlideDuration);
                pSprite_LogoInfoText[iNextIndex].QueueMove(fTime + fHideTime + fSlideDuration, pMidPoint, pEndPoint, fDampTime);
            }

            // Both indexes advance together: (0,1) → (1,2) → (2,3) → (3,0).
            iPreviousIndex = (++iPreviousIndex) % 4;
            iNextIndex = (++iNextIndex) % 4;
        }

        /**Hides the current info text. */
        private float HideCurrentInfoText()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            float fAnimLength = 1000f;

            // Type 01: Transition
            if (iPreviousIndex % 2 == 0)
            {
                // An even current index plays in reverse, hides after 1000, then flips back so its
                // next forward play runs correctly.
                pSprite_LogoInfoText[iPreviousIndex].ClearActionsQueue();
                pSprite_LogoInfoText[iPreviousIndex].QueueFlipAnimationPlayback(fTime);
                pSprite_LogoInfoText[iPreviousIndex].QueueStartAnimation(fTime);
                pSprite_LogoInfoText[iPreviousIndex].QueueFade(fTime + fAnimLength, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);
                pSprite_LogoInfoText[iPreviousIndex].QueueFlipAnimationPlayback(fTime + fAnimLength);
            }
            // Type 02: Slide
            else
            {
                // An odd current index slides back to pStartPoint over 1000.
                pSprite_LogoInfoText[iPreviousIndex].QueueMoveFromCurrentPosition(fTime, pStartPoint, 1000f);
            }

            return fAnimLength;
        }

        /** 
         * Immediately shows or hides info texts (just for initializing sprite states; calling hide or show
         *  functions might not work at a particular moment.
         */
        private void ShowHideInfoText(bool isVisible)
        {
            float fFade = isVisible ? 1f : _FLOAT_ZERO;
            // Only the current pair is affected; ResetInfoText sets all four.
            pSprite_LogoInfoText[iPreviousIndex].SetFadeLevel(fFade);
            pSprite_LogoInfoText[iNextIndex].SetFadeLevel(fFade);
        }

        /** One-way street for enabling info texts. */
        private void SetInfoTextEnabled(bool bEnabled)
        {
            bIsEnabled = bEnabled;
        }

        private void ResetInfoText(bool isReset)
        {
            for (int iCount = 0; iCount < pSprite_LogoInfoText.Length; iCount++)
            {
                pSprite_LogoInfoText[iCount].SetFadeLevel(isReset ? 1f : _FLOAT_ZERO);
            }
        }

        private void ResetToFirstFrameToShowInfoText()
        {
            // Restarts from the first text with info texts enabled.
            iPreviousIndex = 0;
            iNextIndex = 1;
            iInfoTextIndex = 0;
            SetInfoTextEnabled(true);
            InitInfoText();
        }
        #endregion
        private void DoAnticipationOnReel(int iReelIDToAnticipate)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            int iReelSetToUse = GetAppropriateReelSetID();
            pSprite_Anticipation.ClearActionsQueue();

            // Anticipation is centred on row 2 of that reel, and the reel is told to stop after
            // GetAnticipationStopDelay.
            PhantomPoint pMidPoint = GetSymbolMidPosition(iReelSetToUse, iReelIDToAnticipate, 2);
            pSprite_Anticipation.SetMidPosition(pMidPoint);
            pSprite_Anticipation.QueueFade(fTime + 25.0f, _FLOAT_ZERO, _FLOAT_ONE, 100f);
            pSprite_Anticipation.QueueStartAnimation(fTime);
            pListReelSets[iReelSetToUse].StopReel(iReelIDToAnticipate, GetAnticipationStopDelay());
        }

        private void FadeOutAnticipation(float fTime)
        {
            // Instant during a skill stop, 150 otherwise; nothing is queued if the sprite is
            // already hidden.
            float fDuration = m_bDoingSkillStop ? _FLOAT_ZERO : 150f;
            pSprite_Anticipation.ClearActionsQueue();
            if (pSprite_Anticipation.GetFadeLevel() > _FLOAT_ZERO)
            {
                pSprite_Anticipation.QueueFade(fTime, pSprite_Anticipation.GetFadeLevel(), _FLOAT_ZERO, fDuration);
            }
        }

        private float GetAnticipationStopDelay()
        {
            // The same 2000 is used for the anticipation stop here and in HandleReelLandedEvent.
            return 2000f;
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart (SlotInfo.PaychartFolderName);
        }

        public override void InitPaycharts ()
        {
            // load in paylines
            m_pPaychartObject = GetNewHydraPaychart ();
            // The base version is not called; the paychart is created here with its draw rect from
            // coordinate entry 1.
            m_pPaychartObject.SetPayglassDrawRect (assetMap_NS.Coord_Loader.GetRect (1));
        }

        /**Handles the help section flow of the game*/
        public override void HandleShowPaycharts(SlotEvent e)
        {
            base.HandleShowPaycharts(e);
            assetMap_NS.pSample_SCREEN_BTN_HELP.Play ();
            // Info texts are hidden while the paycharts show; HandleReturnToGamePaychart shows
            // them again.
            ShowHideInfoText(false);
        }

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            base.HandleReturnToGamePaychart(e);
            assetMap_NS.pSample_HELPEND.Play ();
            ShowHideInfoText(true);
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);
            assetMap_NS.pSample_BUTTON_FORWARD.Play ();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);
            assetMap_NS.pSample_BUTTON_BACK.Play ();
        }

        public override bool CollectablesEnabled()
        {
            return (true);
        }

        protected override void SetupCollectablesInfo( CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo( collectableInfo);

            collectableInfo.SetReelSetInfo( 0, NineSunsCollectables.COLLECTABLE_FREE_SPIN_COUNT, -1);
            collectableInfo.SetReelSetInfo( 1, NineSunsCollectables.COLLECTABLE_FREE_SPIN_COUNT, 109);
        }

        public override void HandleToggleCheating(SlotEvent e)
        {
            base.HandleToggleCheating(e);

            // After the base toggle, the math model's cheat flag is set to the config value; this
            // is skipped when there is no math model.
            if (mathModel != null)
            {
                (mathModel as NineSunsMathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
            }
        }
        #endregion
    }
}
