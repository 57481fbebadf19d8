/*
 * Runs a five-reel, four-visible-row slot game by overriding hooks of the base slot class, with a
 * main reel set (id 0) and a free-spin reel set (id 1). Its setup overrides depend on each other's
 * results: the asset map feeds the math model, the math model's pays feed the symbols, and the
 * symbols feed the reel sets. During a spin, HandleReelLandedEvent stops each reel in turn. Bonus
 * entries are then queued, and the init and update delegates for each one are looked up by the
 * current bonus id. Features share per-cell state in bWildAtSpot and n1Talls. Art-less sprites act
 * as timers, which the update delegates poll before calling CheckPayoutStatus to hand control
 * back.
 */
using System.Collections.Generic;
using RENNOTIA.FoundationSlots.OBDEREL_MaxBet;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.CheersAndBeers
{
    /// <summary>
    /// Tells IL2CPP not to emit its null, array-bounds and divide-by-zero checks for this class, so
    /// an out-of-range reel or row index here is not caught by those generated checks in IL2CPP
    /// builds.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class CheersAndBeersSlotGame : OriginalIPSlotGame2015HD
    {
        #region Components and Sprites
        /// <summary>
        /// Built in InitAssetBundles from the first bundle named in SlotInfo. InitMathModel reads
        /// its math loader, and nearly every later setup step reads art, sounds or coordinates from
        /// it, so it must exist before those overrides run.
        /// </summary>
        CheersAndBeersAssetMap assetMap_CheersTwo;
        /// <summary>
        /// Read from the coordinate data in InitSymbolLists. Its width and height size every
        /// HydraSymbol, and half its height is the offset GetMidPointForTwoTall uses to centre a
        /// pay animation across two rows.
        /// </summary>
        PhantomRect pRect_SymbolRect;

        /// <summary>
        /// Shared anchor for full-screen comps, particles and timers that are drawn around the
        /// middle of the stage rather than over one symbol.
        /// </summary>
        PhantomPoint pPoint_WorldMid = new PhantomPoint(0.5f, 0.5f);
        /// <summary>
        /// Parking point for per-reel sprites that are created before they have a symbol to sit on.
        /// Each one is moved with SetMidPosition when it actually plays.
        /// </summary>
        PhantomPoint pPoint_OffScreen = new PhantomPoint(2, 2);

        /// <summary>
        /// The base celebration manager cast to the 2015 HD type in InitCelebrations.
        /// ResetSpinBasedVariables hands it a voice set each spin, and GetTimeRemainingOnBigWinVOs
        /// reads its current level.
        /// </summary>
        OriginalIPSlotCelebrations2015HD originalIPCelebrations;

        /// <summary>
        /// Indexed [reel set][symbol index], where 0 is the main game and 1 is free spins.
        /// InitSymbolLists fills 19 symbols per set, and InitReelSets hands each row to
        /// InitReelSet.
        /// </summary>
        HydraSymbol[][] pSymbols = new HydraSymbol[2][];

        // Backgrounds & Other Overlays
        PhantomSprite pSprite_BlueBKG;
        /// <summary>
        /// The BG/FG pairs below are picked by IsDoingFreeSpins at draw and update time: BG art for
        /// the main game, FG art during free spins.
        /// </summary>
        PhantomSprite pSprite_ReelFrame;
        PhantomSprite pSprite_FGReelFrame;
        PhantomSprite pSprite_BGBackground;
        PhantomSprite pSprite_FGBackground;
        PhantomSprite pSprite_AmbientAnimation;
        PhantomSprite pSprite_FGAmbientAnimation;
        PhantomSprite pSprite_Intro;

        // Bonus Sprites
        PhantomSprite pSprite_FreeSpinsTransIn = new PhantomSprite();
        /// <summary>
        /// These initializers are replaced in InitPhantomSprites. Each transition plays an enter
        /// comp that waits for a click, then an exit comp that fades itself out once its own length
        /// has passed.
        /// </summary>
        PhantomSprite pSprite_FreeSpinsTransInEnd = new PhantomSprite();
        PhantomSprite pSprite_FreeSpinsTransOut = new PhantomSprite();
        PhantomSprite pSprite_FreeSpinsTransOutEnd = new PhantomSprite();


        // Timers and Sound
        PhantomSprite pSprite_Sounds = new PhantomSprite();
        /// <summary>
        /// Sprites with no art that serve as timers. An Init step queues a dummy action the length
        /// of an animation, and the matching Update step polls ActionsComplete before going on.
        /// pSprite_Sounds and pSprite_Dummy also carry delayed sound plays.
        /// </summary>
        PhantomSprite pSprite_IntroTimer = new PhantomSprite();
        PhantomSprite pSprite_DummierTimer = new PhantomSprite();
        PhantomSprite pSprite_ExpandingWildsTimer = new PhantomSprite();
        PhantomSprite pSprite_MysteryFeatureTimer = new PhantomSprite();
        /// <summary>
        /// Rendered inside both outro comps, because InitPhantomSprites puts it in place of layer
        /// 35. InitFreeSpinsTransOut sets its text to the free-spin win.
        /// </summary>
        PhantomSprite pSprite_TallyFont = new PhantomSprite();
        PhantomSprite pSprite_FullReelAnticipation = new PhantomSprite();
        PhantomSprite pSprite_ClinkingBeers = new PhantomSprite();
        PhantomSprite pSprite_Dummy = new PhantomSprite();

        // Tap Pays
        PhantomSprite[] pSprites_TapLand = new PhantomSprite[5];
        /// <summary>
        /// The per-reel arrays hold one sprite per reel. A reel can therefore show only one of each
        /// effect at a time: when two cells on a reel qualify, the last one positioned wins.
        /// </summary>
        PhantomSprite[] pSprites_TapActivate = new PhantomSprite[5];
        PhantomSprite[] pSprites_TapStreams = new PhantomSprite[5];

        // Bottle Pays
        PhantomSprite[] pSprites_BottleLand = new PhantomSprite[5];

        // Symbol Pays
        PhantomSprite[] pSprites_BonusLand = new PhantomSprite[5];

        /// <summary>
        /// Pay animations for the two-tall A and B symbols and for their one-tall halves.
        /// HandleShowWinningLine picks between them using n1Talls.
        /// </summary>
        PhantomSprite[] pSprites_APay = new PhantomSprite[5];
        PhantomSprite[] pSprites_BPay = new PhantomSprite[5];
        PhantomSprite[] pSprites_1TAPay = new PhantomSprite[5];
        PhantomSprite[] pSprites_1TBPay = new PhantomSprite[5];

        // Beer Fill Sprites
        PhantomSprite[] pSprites_BeerFill = new PhantomSprite[5];
        /// <summary>
        /// Beer fill comp plus its particles and foam, one per reel. Each foam sprite is drawn
        /// inside its fill comp in place of layer 3.
        /// </summary>
        PhantomSprite[] pSprites_BeerFillParticles = new PhantomSprite[5];
        PhantomSprite[] pSprites_BeerFillFoam = new PhantomSprite[5];

        // Bonus Pays

        // these are the splash twinkles over the bonus symbols after the 3rd appears
        PhantomSprite[] pSprites_BonusPay = new PhantomSprite[5];

        // this are the swirly colors over the bonus symbol once it has been transformed
        PhantomSprite[] pSprites_BonusWildPay = new PhantomSprite[5];

        // this is the darkened fade out that happens behind the bonus symbols
        PhantomSprite[] pSprites_BonusPayTrigger = new PhantomSprite[5];

        /// <summary>
        /// Grids indexed [reel][row]. Only rows 1 to 4 are filled, and index 0 of each inner array
        /// stays null, which is why every loop over them starts at 1. They hold the static wild
        /// texture, the animated wild comp and the 2x badge.
        /// </summary>
        PhantomSprite[][] pSprites_WildOverlay = new PhantomSprite[5][];
        PhantomSprite[][] pSprites_WildAnimOverlay = new PhantomSprite[5][];
        PhantomSprite[][] pSprites_Wild2x = new PhantomSprite[5][];

        // Beer Sprites
        PhantomSprite pSprites_BeerSlide;
        /// <summary>
        /// Particle and comp pair for the mystery-feature beer slide. The comp's animation length
        /// sets how long pSprite_MysteryFeatureTimer waits.
        /// </summary>
        PhantomSprite pSprites_BeerSlideComp;
        /// <summary>
        /// A plain placeholder sprite per reel until a bottle lands. HandleReelLandedEvent then
        /// points the slot at one of that reel's pSprites_BeerSpin variants, so later updates and
        /// draws drive the chosen variant.
        /// </summary>
        PhantomSprite[] pSprites_CurrentBottlesSpinning = new PhantomSprite[5];
        /// <summary>
        /// Indexed [reel][orientation 0..3][direction 0..1], matching nBottleOrientations and
        /// nBottleDirection and the comp table in the asset map.
        /// </summary>
        PhantomSprite[][][] pSprites_BeerSpin = new PhantomSprite[5][][];


        // Bonus Variables
        BonusInformation bInfoTransIn;
        /// <summary>
        /// Set by AddFreeSpinsBonus when the bonus is queued. InitBonusWildSwitch later passes them
        /// to SetWinningLinesForBonus, so queueing must come before that init runs.
        /// </summary>
        BonusInformation bInfoFreeSpins;


        /// <summary>
        /// While true, RenderGameOverlay calls UpdateGameIntro each frame. UpdateGameIntro clears
        /// it when the intro ends or is clicked through.
        /// </summary>
        bool bPlayingIntro = false;
        /// <summary>
        /// Set in SetupPostSpinVariables when the math model reports a mystery feature.
        /// UpdateGameObjects polls UpdateMysteryFeatureBonus until FinishMysteryFeatureAnimations
        /// clears it.
        /// </summary>
        bool bDoingMysteryFeatureBonus = false;
        /// <summary>
        /// Limits the bonus-anticipation voice line to one per spin. It is reset in
        /// ResetSpinBasedVariables.
        /// </summary>
        bool bPlayedAnticipationVO = false;
        /// <summary>
        /// Allows the idle conversation in UpdateGame. It is cleared on spin, on win, while the
        /// intro plays and while paycharts are open, and set again after payouts, after the intro
        /// and when paycharts close.
        /// </summary>
        bool bShouldPlayIdle = false;
        /// <summary>
        /// Arms the 500 ms follow-up wait once per spinning-wilds bonus. The Init sets it and the
        /// first completed Update pass clears it.
        /// </summary>
        bool bShouldDummierTimerBeSet = true;
        /// <summary>
        /// Overwritten every intro frame with that frame's mouse-up state, so it records only
        /// whether this frame's click ended the intro.
        /// </summary>
        bool bIntroWasClickedThrough = false;

        /// <summary>
        /// Per-reel flag set by SetWinningLinesForBonus when that reel holds a bonus or wild-bonus
        /// cell. AnimateBonusSymbolPays animates only flagged reels, and ResetSpinBasedVariables
        /// clears it only outside free spins.
        /// </summary>
        bool[] bReelTriggeredBonus = new bool[5];
        /// <summary>
        /// Indexed [reel][row], rows 1 to 4. It marks cells that are, or are about to become, wild
        /// in the current feature: mystery wilds, spinning-bottle wilds and expanding-wild reels.
        /// The spinning-wilds bonus converts marked cells, and pay animations are skipped on them
        /// during free spins.
        /// </summary>
        bool[][] bWildAtSpot = new bool[5][];
        /// <summary>
        /// Set for a reel when a mystery wild landed on its tap cell. UpdateExpandingWildsBonus
        /// then gives that tap cell the 2x behaviour along with the other marked cells.
        /// </summary>
        bool[] bBeerOnTap = new bool[5];
        /// <summary>
        /// Set when a bottle symbol lands on the reel and reset each spin.
        /// </summary>
        bool[] bBottleOnReelDone = new bool[5];

        /// <summary>
        /// Index of the bottle voice line last queued, kept to avoid an immediate repeat.
        /// EndSpinningWildAnimationsAndSounds indexes with it, so InitFreeSpinsSpinningWilds must
        /// have run first.
        /// </summary>
        int iSpinningBottleLastSoundPlayed = -1;
        int iSpinningBottleSoundVersion = -1;
        int iExpandingWildsVOChosen = -1;
        int iLastExpandingWildsVOChosen = -1;
        int iIdleVOChosen = -1;
        int iLastIdleVOChosen = -1;
        int iConversationVOChosen = -1;
        int iLastConversationVOChosen = -1;
        int iMidWinVOChosen = -1;
        int iLastMidWinVOChosen = -1;
        int iMysteryVOChosen = -1;
        int iLastMysteryVOChosen = -1;
        /// <summary>
        /// Alternates 0 and 1 on each free-spin outro to pick one of two tally voice lines.
        /// </summary>
        int iBonusTallyVOChosen = 0;
        /// <summary>
        /// iBonusCount indexes pSamples_CBonusTrigs and drives anticipation. iTapCount indexes
        /// pSamples_CClinks. Both count landings within one spin and are reset in
        /// ResetSpinBasedVariables.
        /// </summary>
        int iBonusCount = 0;
        int iTapCount = 0;
        /// <summary>
        /// Drawn 0 or 1 each spin. A value of 1 picks the pSamples_NormCelebrations voice set and 0
        /// picks pSamples_SpecialCelebrations. GetTimeRemainingOnBigWinVOs must read the same
        /// choice so it measures the set that was handed to the celebrations.
        /// </summary>
        int iRandomCelebration;
        /// <summary>
        /// Millisecond timestamps from PhantomGetTimeMS. UpdateGame compares them to gate idle
        /// conversations.
        /// </summary>
        float fLastIdleConversation = 0;
        float fTimeLastSpin = 0;
        /// <summary>
        /// Extra delay in milliseconds before a five-of-a-kind or mid-win voice line is queued in
        /// StartCountup.
        /// </summary>
        float fWaitForFivePay = 500f;

        /// <summary>
        /// Buttons per cheat pickem window. The same 20 appears as a literal in InitCheatWindow and
        /// SelectConfig.
        /// </summary>
        const int CHEAT_WINDOW_PARTITION = 20;
        /// <summary>
        /// -1 lets the math model draw mystery-wild positions. Any other value indexes
        /// iWildConfigsForProto, and InitMysteryFeatureBonus passes that entry to
        /// GetCheatListOfMysteryWildLocations.
        /// </summary>
        int iMystCheatConfig = -1;
        /// <summary>
        /// Cheat configurations for the mystery feature, one pickem button each. Button i lands in
        /// window i/20, capped at window 3, so entries from 60 on all go to the fourth window.
        /// </summary>
        int[] iWildConfigsForProto = new int[] { 1, 4096, 8192, 64, 8, 2304, 5120, 2080, 132096, 263232, 26, 98308, 1344, 35200, 917505, 132130, 202, 524737, 598064, 8517, 36916, 169993, 67236, 855072, 102488, 305159, 52294, 38060, 819285, 862369, 85218, 138403, 367904, 669905, 563621, 793630, 179777, 157426, 103783, 806307, 208594, 302702, 72446, 327206, 857574, 255724, 834621, 768653, 179503, 818973, 636409, 1038691, 994789, 196586, 1017831, 785622, 130295, 716479, 507355, 991183, 781551, 245743, 777711, 1029615, 769775, 523759, 777983, 507391, 770031, 507903, 770047, 1031679, 523775, 1048559, 1048063, 1032191, 524287, 1048575 };
        #endregion // end Components and Sprites

        #region variables Used in Spin Logic
        /// <summary>
        /// Per reel, the row of a tall symbol's remaining half that was re-skinned as a one-tall
        /// symbol, or -1 for none. Only one row per reel is kept, so a later Set1TallOfSymbol call
        /// on the same reel overwrites it.
        /// </summary>
        int[] n1Talls = new int[5];
        /// <summary>
        /// Per reel, an orientation index 0 to 3 for the spinning bottle. It picks both the
        /// neighbour pattern and the trigger comp. SetupPostSpinVariables sets it each free spin
        /// from the math model.
        /// </summary>
        int[] nBottleOrientations = new int[5];
        /// <summary>
        /// Per reel, 0 or 1, picking which of the two trigger comps plays for that orientation.
        /// </summary>
        int[] nBottleDirection = new int[5];

        /// <summary>
        /// Left empty until InitPostAssetVariables fills four patterns. Each pattern has three
        /// (reel, row) offsets around a bottle: 0 is the column, 1 is the row, and 2 and 3 are the
        /// two diagonals.
        /// </summary>
        SlotSymbolPosition[][] sPosForOrientations = new SlotSymbolPosition[0][];

        /// <summary>
        /// Mystery-wild cells for the current spin. InitMysteryFeatureBonus replaces the list,
        /// InitBonusWildSwitch removes the cells it converts, and ResetSpinBasedVariables clears
        /// it.
        /// </summary>
        List<SlotSymbolPosition> list_MysteryWildPositions = new List<SlotSymbolPosition>();

        delegate void BonusFunction();
        /// <summary>
        /// Eight slots indexed by GetCurrentBonusID. InitBonus and UpdateBonus skip null slots, so
        /// a bonus without an update delegate must finish within its init.
        /// </summary>
        BonusFunction[] myBonusInitFunctions = new BonusFunction[8];
        BonusFunction[] myBonusUpdateFunctions = new BonusFunction[8];
        #endregion // end variables Used in Spin Logic

        /// <summary>
        /// Handed to the base class in InitPostAssetVariables through SetGameEncouragementText.
        /// </summary>
        string[] sEncouragementTexts = new string[] {
            "Norm!",
            "Slide me one of those beers!",
            "What do you say, Cliffy?",
            "A reason to live, give me another beer!",
            "My butt cheeks are on that bar stool.",
            "Boy meets beer. Boy drinks beer. Boy meets another beer.",
        };
        public CheersAndBeersSlotGame()
            : base()
        {

        }
        public override bool CollectablesEnabled()
        {
            return true;
        }
        /// <summary>
        /// Gives reel set 0 and reel set 1 the same count of 20, with -1 as the third argument for
        /// the main set and 0 for the free set.
        /// </summary>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            int halfOfTotalPicks = 20;
            collectableInfo.SetReelSetInfo(0, halfOfTotalPicks, -1);
            collectableInfo.SetReelSetInfo(1, halfOfTotalPicks, 0);
        }
        /// <summary>
        /// Base bundles load first. The game's own map is then built from the bundle named first in
        /// SlotInfo.AssetBundleNames, using the stage size passed in.
        /// </summary>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

            // INIT baseAssetMap XML COMPONENTS
            assetMap_CheersTwo = new CheersAndBeersAssetMap(pLoadedBundles[SlotInfo.AssetBundleNames[0]], stageWidth, stageHeight);
        }
        /// <summary>
        /// Replaces whatever model the base set with this game's model. SetMathLoader must come
        /// before InitMathVars so the variables are read from this game's loader.
        /// </summary>
        public override void InitMathModel()
        {
            base.InitMathModel();

            mathModel = new CheersAndBeersMathModel();
            mathModel.SetMathLoader(assetMap_CheersTwo.pMathLoader);
            mathModel.InitMathVars();
        }

        /// <summary>
        /// Runs once the assets exist. It wires the bonus delegate tables, starts the intro, resets
        /// the one-tall markers and builds the bottle orientation patterns.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            // Set up Functions for all bonuses.
            myBonusInitFunctions[(int)BonusList.EXPANDING_WILDS] = InitExpandingWildsBonus;
            myBonusInitFunctions[(int)BonusList.MYSTERY_FEATURE] = InitMysteryFeatureBonus;
            myBonusInitFunctions[(int)BonusList.FREE_SPINS_DELAY] = InitFreeSpinsDelay;
            myBonusInitFunctions[(int)BonusList.FREE_SPINS_TRANS_IN] = InitFreeSpinsTransIn;
            myBonusInitFunctions[(int)BonusList.FREE_SPINS_TRANS_OUT] = InitFreeSpinsTransOut;
            myBonusInitFunctions[(int)BonusList.BONUS_WILD_SWITCH] = InitBonusWildSwitch;
            myBonusInitFunctions[(int)BonusList.SPINNING_WILDS] = InitFreeSpinsSpinningWilds;

            // FREE_SPINS_DELAY and BONUS_WILD_SWITCH get no update delegate. Their init methods
            // call CheckPayoutStatus themselves, so the bonus ends as soon as it starts.
            myBonusUpdateFunctions[(int)BonusList.EXPANDING_WILDS] = UpdateExpandingWildsBonus;
            myBonusUpdateFunctions[(int)BonusList.MYSTERY_FEATURE] = UpdateMysteryFeatureBonus;
            myBonusUpdateFunctions[(int)BonusList.FREE_SPINS_TRANS_IN] = UpdateFreeSpinsTransIn;
            myBonusUpdateFunctions[(int)BonusList.FREE_SPINS_TRANS_OUT] = UpdateFreeSpinsTransOut;
            myBonusUpdateFunctions[(int)BonusList.SPINNING_WILDS] = UpdateFreeSpinsSpinningWilds;

            SetGameEncouragementText(sEncouragementTexts);
            // The intro timer is queued inside InitGameIntro, and bPlayingIntro is then set so
            // RenderGameOverlay begins polling UpdateGameIntro.
            InitGameIntro();
            bPlayingIntro = true;

            // -1 on every reel means no one-tall half is recorded, which HandleShowWinningLine
            // treats as plain two-tall pays.
            n1Talls[0] = n1Talls[1] = n1Talls[2] = n1Talls[3] = n1Talls[4] = -1;

            // Offsets are (reel, row). Example: orientation 2 around a bottle at reel 2, row 2
            // covers (1,1), (2,2) and (3,3). AnimateWildOverlayForOrientationAtTime drops any cell
            // outside reels 0 to 4 or rows 1 to 4.
            sPosForOrientations = new SlotSymbolPosition[][] {
            new SlotSymbolPosition[] { new SlotSymbolPosition(0, -1), new SlotSymbolPosition(0, 0), new SlotSymbolPosition(0, 1) },
            new SlotSymbolPosition[] { new SlotSymbolPosition(-1, 0), new SlotSymbolPosition(0, 0), new SlotSymbolPosition(1, 0)},
            new SlotSymbolPosition[] { new SlotSymbolPosition(-1, -1), new SlotSymbolPosition(0, 0), new SlotSymbolPosition(1, 1)},
            new SlotSymbolPosition[] { new SlotSymbolPosition(-1, 1), new SlotSymbolPosition(0, 0), new SlotSymbolPosition(1, -1)}
            };
        }

        /// <summary>
        /// Called from InitBonusTriggered while the trans-in entry shows its triggered state, which
        /// AddFreeSpinsBonus sets to 3000 ms unless insta-spins is on. It stops the base music,
        /// shows the bonus-symbol pays and plays one random intro voice line after silencing the
        /// others.
        /// </summary>
        void InitFreeSpinsTransInTriggered()
        {
            assetMap_CheersTwo.pSample_CBonus.Play();
            StopAmbientAndStoryboardMusic(250.0f);
            AnimateBonusSymbolPays();
            EndAllVOs();
            assetMap_CheersTwo.pSamples_BonusIntro[UnityEngine.Random.Range(0, assetMap_CheersTwo.pSamples_BonusIntro.Length)].Play();
        }
        /// <summary>
        /// Starts the free-spins enter comp and the looping intro music, clears every wild mark,
        /// and in normal mode queues a wait for the comp's length. UpdateFreeSpinsTransIn then
        /// waits on that timer.
        /// </summary>
        void InitFreeSpinsTransIn()
        {


            int iReel = 0, iRow = 0;
            float now = PhantomUtil.PhantomGetTimeMS();
            assetMap_CheersTwo.pSample_CBonusMusicIntro.Loop();

            pSprite_FreeSpinsTransIn.SetCurrentTile(0);
            pSprite_FreeSpinsTransIn.SetFadeLevel(1.0f);
            pSprite_FreeSpinsTransIn.QueueStartAnimation(now);
            // Rows 1 to 4 only. Row 0 of bWildAtSpot is never used, so free spins open with no
            // cell marked wild from the base game.
            for (iReel = 0; iReel < 5; iReel++)
            {
                for (iRow = 1; iRow <= 4; iRow++)
                {
                    bWildAtSpot[iReel][iRow] = false;
                }
            }

            if (!bInstaSpinsEnabled)
            {
                pSprite_Dummy.QueueDummyAction(now, pSprite_FreeSpinsTransIn.GetAEComp().GetAnimationDuration());
            }
        }
        /// <summary>
        /// Each frame, waits until the dummy timer has finished and then for a click (or
        /// insta-spins). After that it swaps the intro loop for free-spin music, runs the exit
        /// comp, plays a spin-count voice line, clears pay animations and returns control.
        /// </summary>
        void UpdateFreeSpinsTransIn()
        {
            if (pSprite_Dummy.ActionsComplete())
            {
                if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
                {
                    // Uses the same count as AddFreeSpinsBonus: bonus plus wild-bonus symbols on
                    // the main set. For example, two of one and one of the other gives 3, which
                    // the math model maps to a free-spin total.
                    int iRealSpinNum = mathModel.GetNumberOfInitialFreeSpins(GetMainReelSet().GetTotalNumberOfSymbolsOnReels(17 /* BONUS SYMBOL */) + GetMainReelSet().GetTotalNumberOfSymbolsOnReels(18 /* WILD BONUS SYMBOL*/));
                    float now = PhantomUtil.PhantomGetTimeMS();
                    
                    pSlotCelebrationManager.StartFreeSpinMusic();
                    assetMap_CheersTwo.pSample_CBonusMusicIntro.Stop();
                    assetMap_OIPBase.pSample_ClickToStart.Play();
                   
                    pSprite_FreeSpinsTransIn.SetFadeLevel(0.0f);

                    pSprite_FreeSpinsTransInEnd.SetCurrentTile(0);
                    pSprite_FreeSpinsTransInEnd.SetFadeLevel(1.0f);
                    pSprite_FreeSpinsTransInEnd.QueueStartAnimation(now);
                    pSprite_FreeSpinsTransInEnd.QueueFade(now + pSprite_FreeSpinsTransInEnd.GetAEComp().GetAnimationDuration(), 1.0f, 0.0f, 0.0f);
                    // Only totals of 10, 20 and 40 have voice lines. Any other total plays no
                    // line, and each of the three picks a random take from its array.
                    if (iRealSpinNum == 10)
                    {
                        assetMap_CheersTwo.pSamples_TenFreeSpins[UnityEngine.Random.Range(0, assetMap_CheersTwo.pSamples_TenFreeSpins.Length)].Play();
                    }
                    else if (iRealSpinNum == 20)
                    {
                        assetMap_CheersTwo.pSamples_TwentyFreeSpins[UnityEngine.Random.Range(0, assetMap_CheersTwo.pSamples_TwentyFreeSpins.Length)].Play();
                    }
                    else if (iRealSpinNum == 40)
                    {
                        assetMap_CheersTwo.pSamples_FortyFreeSpins[UnityEngine.Random.Range(0, assetMap_CheersTwo.pSamples_FortyFreeSpins.Length)].Play();
                    }

                    ResetAllPayAnimations();
                    // Returns control to the base flow so the queued free-spin entry can start.
                    CheckPayoutStatus();
                }
            }
        }
        /// <summary>
        /// After the base work, hides and silences the main set, shuffles and clears the free set,
        /// ends any payline cycling on it, and makes it the active, visible set that broadcasts
        /// line info.
        /// </summary>
        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();
            HydraReelSet pSet_Main = GetMainReelSet();
            HydraReelSet pSet_Free = GetFreeReelSet();
            pSet_Main.SetIsActive(false);
            pSet_Main.SetIsVisible(false);
            pSet_Main.SetDoBroadcastLineInfo(false);
            pSet_Free.RandomizeReels();
            pSet_Free.ClearWinningLines();
            pSet_Free.EndPaylineCycle(true);
            pSet_Free.SetIsActive(true);
            pSet_Free.SetIsVisible(true);
            pSet_Free.SetDoBroadcastLineInfo(true);
        }
        /// <summary>
        /// Reverses CalibrateFreeSpins: the free set goes inactive and hidden and the main set
        /// takes over line broadcasting. Unlike the free-spin path, it leaves the main set's reels
        /// and lines as they were.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();
            HydraReelSet pSet_Main = GetMainReelSet();
            HydraReelSet pSet_Free = GetFreeReelSet();
            pSet_Free.SetIsActive(false);
            pSet_Free.SetIsVisible(false);
            pSet_Free.SetDoBroadcastLineInfo(false);
            pSet_Main.SetIsActive(true);
            pSet_Main.SetIsVisible(true);
            pSet_Main.SetDoBroadcastLineInfo(true);
        }

        /// <summary>
        /// Every mystery-wild cell that sits on a plain bonus symbol becomes a wild-bonus symbol.
        /// Its animated overlay is dropped and the cell leaves the list, so later mystery cleanup
        /// no longer treats it as a wild.
        /// </summary>
        void InitBonusWildSwitch()
        {
            int i = 0;
            for (i = 0; i < list_MysteryWildPositions.Count; i++)
            {
                if (GetMainReelSet().GetSymbolImageIndex(list_MysteryWildPositions[i].reel, list_MysteryWildPositions[i].row) == 17)
                {
                    GetMainReelSet().SetSymbolType(list_MysteryWildPositions[i].reel, list_MysteryWildPositions[i].row, (int)DataSymbolTypes.WILD_BONUS_SYMBOL);
                    pSprites_WildAnimOverlay[list_MysteryWildPositions[i].reel][list_MysteryWildPositions[i].row].ClearActionsQueue();
                    pSprites_WildAnimOverlay[list_MysteryWildPositions[i].reel][list_MysteryWildPositions[i].row].SetFadeLevel(0);
                    // Stepping i back after RemoveAt makes the loop re-check the element that
                    // shifted into slot i. For example, with list [A, B], removing A at 0 moves B
                    // to 0, and i goes -1 then 0, so B is still checked.
                    list_MysteryWildPositions.RemoveAt(i);
                    i--;
                }
            }

            // Bonus lines are built only when free spins are triggered. This uses the
            // BonusInformation objects that AddFreeSpinsBonus stored when it queued them earlier
            // in the same pre-pay pass.
            if (ShouldDoFreeSpins())
            {
                SetWinningLinesForBonus(bInfoTransIn, GetMainReelSet(), 17);
                SetWinningLinesForBonus(bInfoFreeSpins, GetMainReelSet(), 17);
            }
            CheckPayoutStatus();
        }
        /// <summary>
        /// Shows the outro comp with the free-spin win in the tally font, ends payline cycling on
        /// the free set, and in normal mode waits for the comp's length. A tally voice line is
        /// queued 1500 ms in only for larger wins.
        /// </summary>
        void InitFreeSpinsTransOut()
        {
            float now = PhantomUtil.PhantomGetTimeMS();
            // The voice-line threshold is twice the total bet. For example, a total bet of 250
            // needs a free-spin win of at least 500.
            long lminRequiredWinForSound = GetTotalBetAmount(true) * 2;
            pSlotCelebrationManager.StopFreeSpinMusic(500.0f);
            assetMap_CheersTwo.pSample_CBonusMusicOutro.Play();
            pSprite_FreeSpinsTransOut.SetCurrentTile(0);
            pSprite_FreeSpinsTransOut.SetFadeLevel(1.0f);
            pSprite_FreeSpinsTransOut.QueueStartAnimation(now);

            // The win is formatted from pennies, with one of the flags depending on whether the
            // bet per line is at least 100.
            pSprite_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, (m_iBetPerLine >= 100), false, 1, true));
            GetFreeReelSet().EndPaylineCycle(false);
            if (!bInstaSpinsEnabled)
            {
                pSprite_Dummy.QueueDummyAction(now, pSprite_FreeSpinsTransOut.GetAEComp().GetAnimationDuration());
            }

            if (m_i64FreeSpinWinAmount >= lminRequiredWinForSound)
            {
                pSprite_Dummy.QueuePlaySound(now + 1500.0f, assetMap_CheersTwo.pSamples_BonusTally[iBonusTallyVOChosen]);
            }
            // Advances even when no line was played, so the two tally takes alternate by outro
            // rather than by played line.
            iBonusTallyVOChosen = (iBonusTallyVOChosen + 1) % 2;
        }
        /// <summary>
        /// Waits for the outro timer and then a click (or insta-spins). It then clears wild state,
        /// stops the outro music, swaps to the exit comp that fades itself out, and returns
        /// control.
        /// </summary>
        void UpdateFreeSpinsTransOut()
        {
            float now = PhantomUtil.PhantomGetTimeMS();
            if (pSprite_Dummy.ActionsComplete())
            {
                if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
                {
                    // Clears the wild marks and fades the animated overlays before the main game
                    // resumes.
                    ResetWildOverlay();
                    assetMap_CheersTwo.pSample_CBonusMusicOutro.Stop();
                    assetMap_OIPBase.pSample_ClickToStart.Play();
                    pSprite_FreeSpinsTransOut.SetFadeLevel(0.0f);

                    pSprite_FreeSpinsTransOutEnd.SetCurrentTile(0);
                    pSprite_FreeSpinsTransOutEnd.SetFadeLevel(1.0f);
                    pSprite_FreeSpinsTransOutEnd.QueueStartAnimation(now);
                    pSprite_FreeSpinsTransOutEnd.QueueFade(now + pSprite_FreeSpinsTransOutEnd.GetAEComp().GetAnimationDuration(), 1.0f, 0.0f, 0.0f);
                    CheckPayoutStatus();
                }
            }
        }

        /// <summary>
        /// Starts the spinning-bottle feature in free spins. On each reel holding a bottle symbol
        /// (16), the bottle's comp plays and then fades, and the bottle cell plus its in-bounds
        /// neighbours along that reel's orientation are marked wild and their overlays fade in near
        /// the end.
        /// </summary>
        void InitFreeSpinsSpinningWilds()
        {
            int i = 0, j = 0;

            int iBottlePlayed = UnityEngine.Random.Range(0, 5);
            int iChanceForConversation = UnityEngine.Random.Range(0, 100);
            float now = PhantomUtil.PhantomGetTimeMS();
            float fCurTime = 0;
            bShouldDummierTimerBeSet = true;

            // Avoids repeating the last bottle voice line. For example, if the last was 4 and 4 is
            // drawn again, 0 is used.
            if (iSpinningBottleLastSoundPlayed == iBottlePlayed)
            {
                iBottlePlayed = (iBottlePlayed + 1) % 5;
            }
            iSpinningBottleLastSoundPlayed = iBottlePlayed;
            iSpinningBottleSoundVersion = UnityEngine.Random.Range(0, 2);

            // The bottle voice line plays only on a draw above 35 out of 0 to 99, and only once a
            // conversation line and a mid-win line have each been chosen before and neither is
            // still playing.
            if (iChanceForConversation > 35 && iLastConversationVOChosen != -1 && !assetMap_CheersTwo.pSamples_Conversations[iLastConversationVOChosen].IsPlaying() &&
                                iLastMidWinVOChosen != -1 && !assetMap_CheersTwo.pSamples_NormSmallCelebrations[iLastMidWinVOChosen].IsPlaying())
            {
                EndAllVOs();
                pSprite_Sounds.QueuePlaySound(now, assetMap_CheersTwo.pSamples_SpinningWilds[iBottlePlayed][iSpinningBottleSoundVersion]);
            }

            for (i = 0; i < 5; i++)
            {
                // Value doesn't matter as it only checks if its > 0
                if (GetFreeReelSet().GetNumberOfSymbolsOnReel(i, 16) > 0)
                {
                    // The timing comes from this reel's orientation and direction comp. Because
                    // fCurTime is overwritten per bottle reel, the dummy wait at the end uses the
                    // duration of the last reel that had a bottle.
                    fCurTime = assetMap_CheersTwo.pAEComps_FG_BeerBottle_Triggers[nBottleOrientations[i]][nBottleDirection[i]].GetAnimationDuration();
                    pSprites_CurrentBottlesSpinning[i].QueueStartAnimation(now);
                    pSprites_CurrentBottlesSpinning[i].QueueFade(now + fCurTime, 1.0f, 0.0f, 0.0f);
                    // The landing comp fades out, and the overlays start fading in, 250 ms before
                    // the trigger comp ends. The neighbour overlays share that start time.
                    pSprites_BottleLand[i].QueueFade(now + fCurTime - 250.0f, 1.0f, 0.0f, 250.0f);

                    for (j = 1; j < 5; j++)
                    {
                        if (GetFreeReelSet().GetSymbolImageIndex(i, j) == 16)
                        {
                            SetSpinningWildOverlays(i, j, now + fCurTime - 250.0f);
                            bWildAtSpot[i][j] = true;
                            // Each case marks the two neighbours that the matching
                            // sPosForOrientations pattern would give, but only inside reels 0 to 4
                            // and rows 1 to 4. For example, a bottle at reel 2, row 1 with
                            // orientation 0 marks rows 1 and 2 only.
                            switch (nBottleOrientations[i])
                            {
                                case 0:
                                    if (j - 1 > 0)
                                    {
                                        SetSpinningWildOverlays(i, j - 1, now + fCurTime - 250.0f);
                                        bWildAtSpot[i][j - 1] = true;
                                    }
                                    if (j + 1 < 5)
                                    {
                                        SetSpinningWildOverlays(i, j + 1, now + fCurTime - 250.0f);
                                        bWildAtSpot[i][j + 1] = true;
                                    }
                                    break;
                                case 1:
                                    if (i - 1 > -1)
                                    {
                                        SetSpinningWildOverlays(i - 1, j, now + fCurTime - 250.0f);
                                        bWildAtSpot[i - 1][j] = true;
                                    }
                                    if (i + 1 < 5)
                                    {
                                        SetSpinningWildOverlays(i + 1, j, now + fCurTime - 250.0f);
                                        bWildAtSpot[i + 1][j] = true;
                                    }
                                    break;
                                case 2:
                                    if (i - 1 > -1 && j - 1 > 0)
                                    {
                                        SetSpinningWildOverlays(i - 1, j - 1, now + fCurTime - 250.0f);
                                        bWildAtSpot[i - 1][j - 1] = true;
                                    }
                                    if (i + 1 < 5 && j + 1 < 5)
                                    {
                                        SetSpinningWildOverlays(i + 1, j + 1, now + fCurTime - 250.0f);
                                        bWildAtSpot[i + 1][j + 1] = true;
                                    }
                                    break;
                                case 3:
                                    if (i + 1 < 5 && j - 1 > 0)
                                    {
                                        SetSpinningWildOverlays(i + 1, j - 1, now + fCurTime - 250.0f);
                                        bWildAtSpot[i + 1][j - 1] = true;
                                    }
                                    if (i - 1 > -1 && j + 1 < 5)
                                    {
                                        SetSpinningWildOverlays(i - 1, j + 1, now + fCurTime - 250.0f);
                                        bWildAtSpot[i - 1][j + 1] = true;
                                    }
                                    break;
                            }
                        }
                    }
                }
            }

            // Grow and spin sounds start together with the comps. In normal mode the dummy wait is
            // then queued for the last bottle comp's length.
            pSprite_Sounds.QueuePlaySound(now, assetMap_CheersTwo.pSample_CBottleGrow);
            pSprite_Sounds.QueuePlaySound(now, assetMap_CheersTwo.pSample_CBottleSpin);
            if (!bInstaSpinsEnabled)
            {
                pSprite_Dummy.QueueDummyAction(now, fCurTime);
            }
        }
        /// <summary>
        /// Stops the bottle voice line and the bottle sounds, and hides the spin and landing comps
        /// on every reel that still holds a bottle. Only overlays on bottle cells that were marked
        /// are hidden; neighbour overlays stay until other resets.
        /// </summary>
        void EndSpinningWildAnimationsAndSounds()
        {
            int i = 0, j = 0;

            // Indexes with the voice line and take chosen in InitFreeSpinsSpinningWilds, so this
            // must never run before that init.
            assetMap_CheersTwo.pSamples_SpinningWilds[iSpinningBottleLastSoundPlayed][iSpinningBottleSoundVersion].Stop();
            assetMap_CheersTwo.pSample_CBottleGrow.Stop();
            assetMap_CheersTwo.pSample_CBottleSpin.Stop();
            for (i = 0; i < 5; i++)
            {
                // Value doesn't matter as it only checks if its > 0
                if (GetFreeReelSet().GetNumberOfSymbolsOnReel(i, 16) > 0)
                {
                    pSprites_CurrentBottlesSpinning[i].ClearActionsQueue();
                    pSprites_CurrentBottlesSpinning[i].SetFadeLevel(0.0f);
                    pSprites_BottleLand[i].ClearActionsQueue();
                    pSprites_BottleLand[i].SetFadeLevel(0);

                    for (j = 1; j < 5; j++)
                    {
                        if (GetFreeReelSet().GetSymbolImageIndex(i, j) == 16 && bWildAtSpot[i][j])
                        {
                            pSprites_WildAnimOverlay[i][j].ClearActionsQueue();
                            pSprites_WildAnimOverlay[i][j].SetFadeLevel(0);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Fades the cell's animated wild overlay from 0 to 1 over 250 ms, starting at fTime.
        /// </summary>
        void SetSpinningWildOverlays(int iReel, int iRow, float fTime)
        {
            pSprites_WildAnimOverlay[iReel][iRow].QueueFade(fTime, 0.0f, 1.0f, 250.0f);
        }
        /// <summary>
        /// Before a cell becomes wild, re-skins the other half of a two-tall A (1 top, 2 bottom) or
        /// B (3 top, 4 bottom) as a one-tall symbol and records its row in n1Talls. For example, an
        /// A top at row 2 makes row 3 the one-tall. A top piece on row 4 or a bottom piece on row 1
        /// has no in-view partner and is left alone.
        /// </summary>
        void Set1TallOfSymbol(int iReel, int iRow, HydraReelSet pSet)
        {
            if (pSet.GetSymbolImageIndex(iReel, iRow) == 1 && iRow != 4)
            {
                HydraSymbol pSym_Bottom = pSet.GetHydraSymbolImage(iReel, iRow + 1);
                pSym_Bottom.SetAnimatingComposition(assetMap_CheersTwo.pAnims_1TASymbol);
                pSym_Bottom.SetSymbolAsDirty();
                n1Talls[iReel] = iRow + 1;
            }
            else if (pSet.GetSymbolImageIndex(iReel, iRow) == 2 && iRow != 1)
            {
                HydraSymbol pSym_Top = pSet.GetHydraSymbolImage(iReel, iRow - 1);
                pSym_Top.SetAnimatingComposition(assetMap_CheersTwo.pAnims_1TASymbol);
                pSym_Top.SetSymbolAsDirty();
                n1Talls[iReel] = iRow - 1;
            }
            else if (pSet.GetSymbolImageIndex(iReel, iRow) == 3 && iRow != 4)
            {
                HydraSymbol pSym_Bottom = pSet.GetHydraSymbolImage(iReel, iRow + 1);
                pSym_Bottom.SetAnimatingComposition(assetMap_CheersTwo.pAnims_1TBSymbol);
                pSym_Bottom.SetSymbolAsDirty();
                n1Talls[iReel] = iRow + 1;
            }
            else if (pSet.GetSymbolImageIndex(iReel, iRow) == 4 && iRow != 1)
            {
                HydraSymbol pSym_Top = pSet.GetHydraSymbolImage(iReel, iRow - 1);
                pSym_Top.SetAnimatingComposition(assetMap_CheersTwo.pAnims_1TBSymbol);
                pSym_Top.SetSymbolAsDirty();
                n1Talls[iReel] = iRow - 1;
            }
        }

        /// <summary>
        /// Once the bottle wait completes, ends the bottle effects, turns every marked cell on the
        /// free set into a wild (fixing tall halves first), and waits a further 500 ms before
        /// returning control. This block repeats each frame until that second wait ends.
        /// </summary>
        void UpdateFreeSpinsSpinningWilds()
        {
            int i = 0, j = 0;

            if (pSprite_Dummy.ActionsComplete())
            {
                EndSpinningWildAnimationsAndSounds();

                for (i = 0; i < 5; i++)
                {
                    for (j = 1; j < 5; j++)
                    {
                        if (bWildAtSpot[i][j])
                        {
                            Set1TallOfSymbol(i, j, GetFreeReelSet());
                            ChangeSymbolToWild(GetFreeReelSet(), i, j);
                        }
                    }
                }

                // The flag makes the 500 ms wait get queued only on the first completed frame
                // instead of being pushed back every frame.
                if (bShouldDummierTimerBeSet)
                {
                    pSprite_DummierTimer.QueueDummyAction(HydraTime.Time, 500.0f);
                    bShouldDummierTimerBeSet = false;
                }
                if (pSprite_DummierTimer.ActionsComplete())
                {
                    CheckPayoutStatus();
                }
            }

        }
        /// <summary>
        /// Marks and animates the cells of one orientation pattern around (iReel, iRow). Pattern
        /// cells outside reels 0 to 4 or rows 1 to 4 are skipped.
        /// </summary>
        void AnimateWildOverlayForOrientationAtTime(int iReel, int iRow, int iOrientation, float fTimeToStart)
        {
            int i = 0;
            for (i = 0; i < sPosForOrientations[iOrientation].Length; i++)
            {
                if (iReel + sPosForOrientations[iOrientation][i].reel > -1 && iReel + sPosForOrientations[iOrientation][i].reel < 5 &&
                    iRow + sPosForOrientations[iOrientation][i].row > 0 && iRow + sPosForOrientations[iOrientation][i].row < 5)
                {
                    bWildAtSpot[iReel + sPosForOrientations[iOrientation][i].reel][iRow + sPosForOrientations[iOrientation][i].row] = true;
                    // A fade starts only on an overlay that has nothing queued and is nearly
                    // invisible (below 0.05). This keeps a cell shared by two patterns from
                    // restarting its fade-in.
                    if (pSprites_WildAnimOverlay[iReel + sPosForOrientations[iOrientation][i].reel][iRow + sPosForOrientations[iOrientation][i].row].ActionsComplete() &&
                        pSprites_WildAnimOverlay[iReel + sPosForOrientations[iOrientation][i].reel][iRow + sPosForOrientations[iOrientation][i].row].GetFadeLevel() < 0.05f)
                    {
                        pSprites_WildAnimOverlay[iReel + sPosForOrientations[iOrientation][i].reel][iRow + sPosForOrientations[iOrientation][i].row].SetFadeLevel(0);
                        pSprites_WildAnimOverlay[iReel + sPosForOrientations[iOrientation][i].reel][iRow + sPosForOrientations[iOrientation][i].row].QueueFade(fTimeToStart, 0.0f, 1.0f, 150.0f);
                    }
                }
            }
        }

        /// <summary>
        /// For each reel flagged in bReelTriggeredBonus, plays a 2000 ms effect over its wild-bonus
        /// cells (18) and its bonus cells (17). Because each effect has one sprite per reel, a reel
        /// with two such cells ends up positioned on the lower one.
        /// </summary>
        void AnimateBonusSymbolPays()
        {
            float fNow = PhantomUtil.PhantomGetTimeMS();
            float fDuration = 2000f;
            int i = 0, j = 0;
            for (i = 0; i < 5; i++)
            {
                if (bReelTriggeredBonus[i])
                {
                    for (j = 1; j <= 4; j++)
                    {
                        if (GetMainReelSet().GetSymbolImageIndex(i, j) == 18)
                        {
                            pSprites_BonusWildPay[i].SetMidPosition(GetMainReelSet().GetSymbolMidPosition(i, j));
                            pSprites_BonusWildPay[i].QueueFade(fNow, 0.0f, 1.0f, 0.0f);
                            pSprites_BonusWildPay[i].QueueStartAnimation(fNow);
                            pSprites_BonusWildPay[i].QueueStopAnimation(fNow + fDuration);
                            pSprites_BonusWildPay[i].QueueFade(fNow + fDuration, 1.0f, 0.0f, 0.0f);
                        }
                        else if (GetMainReelSet().GetSymbolImageIndex(i, j) == 17)
                        {
                            pSprites_BonusPayTrigger[i].SetMidPosition(GetMainReelSet().GetSymbolMidPosition(i, j));
                            pSprites_BonusPayTrigger[i].QueueFade(fNow, 0.0f, 1.0f, 0.0f);
                            pSprites_BonusPayTrigger[i].QueueStartAnimation(fNow);
                            pSprites_BonusPayTrigger[i].QueueStopAnimation(fNow + fDuration);
                            pSprites_BonusPayTrigger[i].QueueFade(fNow + fDuration, 1.0f, 0.0f, 0.0f);

                            pSprites_BonusPay[i].SetMidPosition(GetMainReelSet().GetSymbolMidPosition(i, j));
                            pSprites_BonusPay[i].QueueStartAnimation(fNow);
                            // The twinkle particles are killed at the same time the animation
                            // stops, so none linger once the 2000 ms window ends.
                            pSprites_BonusPay[i].QueueKillParticles(fNow + fDuration);
                            pSprites_BonusPay[i].QueueStopAnimation(fNow + fDuration);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records the spin start so UpdateGame waits at least 20 s after a spin before an idle
        /// conversation.
        /// </summary>
        public override void SetAllReelsToSpin()
        {
            base.SetAllReelsToSpin();
            float now = PhantomUtil.PhantomGetTimeMS();
            fTimeLastSpin = now;
        }

        /// <summary>
        /// Clears the symbol pay effects once the base class stops cycling paylines, so no effect
        /// outlives its line.
        /// </summary>
        protected override void EndPaylineCycling()
        {
            base.EndPaylineCycling();
            ResetAllPayAnimations();
        }

        /// <summary>
        /// Clears queued actions and hides every pay effect, bonus effect and animated wild
        /// overlay. The bonus twinkles are particle systems, so they are killed instead of faded.
        /// </summary>
        void ResetAllPayAnimations()
        {
            int i = 0, j = 0;
            float now = PhantomUtil.PhantomGetTimeMS();
            for (i = 0; i < pSprites_BonusPay.Length; i++)
            {
                pSprites_BonusPay[i].ClearActionsQueue();
                pSprites_BonusPay[i].QueueKillParticles(now);
            }
            for (i = 0; i < pSprites_APay.Length; i++)
            {
                pSprites_APay[i].ClearActionsQueue();
                pSprites_APay[i].SetFadeLevel(0);
            }
            for (i = 0; i < pSprites_BPay.Length; i++)
            {
                pSprites_BPay[i].ClearActionsQueue();
                pSprites_BPay[i].SetFadeLevel(0);
            }
            for (i = 0; i < pSprites_1TAPay.Length; i++)
            {
                pSprites_1TAPay[i].ClearActionsQueue();
                pSprites_1TAPay[i].SetFadeLevel(0);
            }
            for (i = 0; i < pSprites_1TBPay.Length; i++)
            {
                pSprites_1TBPay[i].ClearActionsQueue();
                pSprites_1TBPay[i].SetFadeLevel(0);
            }
            for (i = 0; i < pSprites_BonusWildPay.Length; i++)
            {
                pSprites_BonusWildPay[i].ClearActionsQueue();
                pSprites_BonusWildPay[i].SetFadeLevel(0);
            }
            for (i = 0; i < pSprites_BonusPayTrigger.Length; i++)
            {
                pSprites_BonusPayTrigger[i].ClearActionsQueue();
                pSprites_BonusPayTrigger[i].SetFadeLevel(0);
            }
            for (i = 0; i < pSprites_WildAnimOverlay.Length; i++)
            {
                for (j = 1; j < pSprites_WildAnimOverlay[i].Length; j++)
                {
                    pSprites_WildAnimOverlay[i][j].ClearActionsQueue();
                    pSprites_WildAnimOverlay[i][j].SetFadeLevel(0);
                }
            }
        }

        /// <summary>
        /// Finds the row where symbol iSym sits on the reel and adds the reel's current vertical
        /// offset, so a landing effect follows the symbol while the reel is still settling.
        /// </summary>
        PhantomPoint GetRealPositionForSymbolOnReel(int reel, int iSym, HydraReelSet pSet)
        {
            return pSet.GetSymbolMidPosition(reel, pSet.GetSymbolRowOnReel(reel, iSym)).Add(new PhantomPoint(0, pSet.GetReel(reel).fCurrentYOffset));
        }

        /// <summary>
        /// Blocks input for the length of the intro comp, starts that comp, and queues the intro
        /// sound 750 ms in. In insta-spin mode no wait is put on the intro timer.
        /// </summary>
        void InitGameIntro()
        {
            bShouldPlayIdle = false;
            float now = PhantomUtil.PhantomGetTimeMS();
            pSprite_Sounds.QueuePlaySound(now + 750.0f, assetMap_CheersTwo.pSample_CIntro);
            SlotEventDispatcher.Broadcast(new SlotEventDisableInput());
            pSprite_Intro.StartAnimation();

            if (!bInstaSpinsEnabled)
            {
                pSprite_IntroTimer.QueueDummyAction(now, pSprite_Intro.GetAEComp().GetAnimationDuration());
            }
        }

        /// <summary>
        /// Ends the intro when its timer completes or on a click. A click also cuts the intro music
        /// and starts ambient music with a 150 ms fade. Either way, input returns and the idle
        /// clocks restart from now, so the first idle voice line is a full interval away.
        /// </summary>
        void UpdateGameIntro()
        {
            bIntroWasClickedThrough = PhantomUtil.IsMouseButtonUp();
            float now = PhantomUtil.PhantomGetTimeMS();
            if (pSprite_IntroTimer.ActionsComplete() || bIntroWasClickedThrough)
            {
                if (bIntroWasClickedThrough)
                {
                    GetIntroMusic().Stop();
                    StartAmbientAndStoryboardMusic(150.0f);
                }
                SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
                assetMap_CheersTwo.pSample_CIntro.Stop();
                pSprite_Intro.SetFadeLevel(0);
                bPlayingIntro = false;
                fLastIdleConversation = now;
                fTimeLastSpin = now;
                bShouldPlayIdle = true;
            }
        }

        #region Asset Initialization - Symbols, Payline stuff, etc
        /// <summary>
        /// Builds the 19 symbols for each reel set from the main or free animation maps. Pays come
        /// from the math model for indices below the wild-bonus symbol, while the wild-bonus index
        /// and above get zero pays and special rendering. Tall, wild and bonus behaviour follow
        /// from the symbol type.
        /// </summary>
        protected override void InitSymbolLists()
        {
            int i = 0, j = 0;
            base.InitSymbolLists();

            // GET SYMBOL RECT
            pRect_SymbolRect = (assetMap_CheersTwo.pCoordLoader.GetRect((int)SlotMachineCoordRect.SYMBOL_RECT));

            // INIT SYMBOLS
            for (j = 0; j < 2; j++)
            {
                bool bMainGame = (j == 0) ? true : false;
                pSymbols[j] = new HydraSymbol[19];
                for (i = 0; i < pSymbols[j].Length; i++)
                {
                    AnimatingTileMap pAMap = (bMainGame) ? assetMap_CheersTwo.pAnims_Main[i] : assetMap_CheersTwo.pAnims_Free[i];
                    HydraSymbol pSmb = new HydraSymbol(i, pAMap, pRect_SymbolRect.w, pRect_SymbolRect.h);
                    // Symbol types at or above WILD_BONUS_SYMBOL pay nothing on their own, and
                    // HandleShowWinningLine can still show them on a line.
                    if (i < (int)DataSymbolTypes.WILD_BONUS_SYMBOL)
                    {
                        pSmb.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                    }
                    else
                    {
                        pSmb.SetSymbolPay(new int[5] { 0, 0, 0, 0, 0 });
                        pSmb.SetRenderBehavior(true, true);
                    }

                    if (i == (int)DataSymbolTypes.TAP_SYMBOL)
                    {
                        pSmb.SetAECompAsSymbolAnimation(assetMap_CheersTwo.pAEComp_BG_SymTapLanding_AECompData);
                    }

                    // A and B are two-tall symbols made of pieces 1–2 and 3–4. Both pieces of a
                    // pair get the same piece list, so either half can be recognised as part of
                    // the tall symbol.
                    if (IsASymbol(i))
                    {
                        SetTallSymbol(pSmb, 1, 2);
                    }
                    if (IsBSymbol(i))
                    {
                        SetTallSymbol(pSmb, 3, 4);
                    }
                    if (IsWildSymbol(i))
                    {
                        pSmb.SetWildBehavior(true, true);
                        // Only symbol 0 gets the wild pay comp as its animation. The wild-bonus
                        // symbol keeps its own art while still acting wild.
                        if (i == 0)
                        {
                            pSmb.SetAECompAsSymbolAnimation(assetMap_CheersTwo.pAEComp_SymWILD_Pay);
                        }
                    }
                    if (IsBonusSymbol(i))
                    {
                        pSmb.SetIsBonusSymbol(true);
                    }
                    // Bottles and taps get the same render behaviour as the zero-pay symbols
                    // above, so their effects layer correctly over neighbours.
                    if (i == (int)DataSymbolTypes.BEER_BOTTLE_SYMBOL || i == (int)DataSymbolTypes.TAP_SYMBOL)
                    {
                        pSmb.SetRenderBehavior(true, true);
                    }

                    pSymbols[j][i] = pSmb;
                }
            }
        }
        /// <summary>
        /// Registers every piece index from start to end inclusive. For example, (1, 2) adds pieces
        /// 1 and 2. It also marks the symbol as not adjustable.
        /// </summary>
        void SetTallSymbol(HydraSymbol pSymbol, int iStartSymbolType, int iEndSymbolType)
        {
            int i = 0;
            for (i = iStartSymbolType; i <= iEndSymbolType; i++)
            {
                pSymbol.AddTallSymbolPiece(i);
            }
            pSymbol.SetIsAdjustable(false);

        }
        bool IsASymbol(int iSymbolType)
        {
            return (iSymbolType == 1 ||
                    iSymbolType == 2);
        }
        bool IsBSymbol(int iSymbolType)
        {
            return (iSymbolType == 3 ||
                    iSymbolType == 4);
        }
        bool IsWildSymbol(int iSymbolType)
        {
            return (iSymbolType == (int)DataSymbolTypes.WILD_SYMBOL || iSymbolType == (int)DataSymbolTypes.WILD_BONUS_SYMBOL);
        }
        bool IsTapSymbol(int iSymbolType)
        {
            return iSymbolType == (int)DataSymbolTypes.TAP_SYMBOL;
        }
        bool IsBonusSymbol(int iSymbolType)
        {
            return (iSymbolType == (int)DataSymbolTypes.BONUS_SYMBOL || iSymbolType == (int)DataSymbolTypes.WILD_BONUS_SYMBOL);
        }

        /// <summary>
        /// Loads the 50-line, 5x4 payline layout and bets on all of its lines, using the default
        /// bet per line from SlotGame.
        /// </summary>
        public override void InitPaylineRenderer()
        {
            base.InitPaylineRenderer();
            pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_50_Lines_5x4"));
            m_iNumberOfPaylines = pPaylineConfigData.GetPaylineShapes().Length;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
        }
        /// <summary>
        /// Builds both reel sets from the same payline data. Each set gets its own symbols and reel
        /// strip probabilities from the math model.
        /// </summary>
        protected override void InitReelSets()
        {
            base.InitReelSets();

            int i = 0;
            for (i = 0; i < 2; i++)
            {
                InitReelSet(i, m_iBetPerLine, pSymbols[i], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((mathModel as CheersAndBeersMathModel).GetReelProbsForSet(i)));
            }
        }
        /// <summary>
        /// iSetID is not read, so both reel sets share the same rectangles. For example, reel 0
        /// gets rect 5 and reel 4 gets rect 1.
        /// </summary>
        PhantomRect GetRectForReel(int iSetID, int iReelID)
        {
            // Reel rects are stored in reverse order in the coordinate data
            int[] iRectsForReels = new int[] { 5, 4, 3, 2, 1 };
            return assetMap_CheersTwo.pCoordLoader.GetRect(iRectsForReels[iReelID]);
        }
        /// <summary>
        /// Builds one reel set with this game's reel-landed and multiplier callbacks, adds its
        /// reels, and registers it in pListReelSets. Only set 0 starts active, visible and
        /// broadcasting; set 1 waits for CalibrateFreeSpins.
        /// </summary>
        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

            HydraReelSet pSet = new HydraReelSet(true);
            pSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            pSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            HydraSlotReel pReel;

            pSet.SetReelSetID(reelSetID);
            pSet.AttachPaylineShapes(paylines);
            pSet.AttachPaylineColors(paylineColors);
            pSet.SetBetPerLine(betPerLine);
            pSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            // The reel count comes from the payline shape width, while the loop that adds reels
            // uses NumberOfReels.NORMAL, so the two must agree.
            pSet.SetNumberOfReels(paylines[0].Length);
            pSet.SetUseConstantPaylineCycleRate(false);
            int i = 0;
            for (i = 0; i < (int)NumberOfReels.NORMAL; i++)
            {
                pReel = new HydraSlotReel(i, symbols, reelProbs[i], (int)NumberOfSymbolsOnReel.NORMAL, GetRectForReel(reelSetID, i), true);
                pReel.SetReelStopSound(assetMap_OIPBase.pSample_ReelStop);
                pSet.Add(pReel);
            }
            pSet.AttachPaylineRenderer(GetPaylineRenderer());
            bool bMainGame = (reelSetID == 0) ? true : false;

            pSet.SetIsActive(bMainGame);
            pSet.SetIsVisible(bMainGame);
            pSet.SetDoBroadcastLineInfo(bMainGame);
            pSet.Init();
            pListReelSets.Add(pSet);
        }
        HydraPaylineRenderer GetPaylineRenderer()
        {
            HydraPaylineRendererHD pRenderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
            pRenderer.SetPaylineThickness(8.0f);
            return pRenderer;
        }
        #endregion // Symbols, Payline stuff, etc

        #region Celebration Methods and HydraPaychart
        /// <summary>
        /// Maps each celebration tier to its sample set. The three big-win tiers share one
        /// loop-and-stinger set, small and medium jackpots share another, large and major jackpots
        /// share a third, and the win meter celebrations are switched off.
        /// </summary>
        public override void InitCelebrations()
        {
            base.InitCelebrations();
            OriginalIPSlotCelebrationsSample microCelebration = new OriginalIPSlotCelebrationsSample(new PhantomSample[] { assetMap_CheersTwo.pSample_CMicroPay }, null, false);
            OriginalIPSlotCelebrationsSample smallCelebrations = new OriginalIPSlotCelebrationsSample(assetMap_CheersTwo.pSamples_CSmallPays, null, false);
            OriginalIPSlotCelebrationsSample beerPays = new OriginalIPSlotCelebrationsSample(assetMap_CheersTwo.pSamples_CCounterLoops, new PhantomSample[] { assetMap_CheersTwo.pSample_CStinger }, true);
            OriginalIPSlotCelebrationsSample smallJackPays = new OriginalIPSlotCelebrationsSample(new PhantomSample[] { assetMap_CheersTwo.pSample_CSmallJackLoop }, new PhantomSample[] { assetMap_CheersTwo.pSample_CSmallJackStinger }, true);
            OriginalIPSlotCelebrationsSample largeJackPays = new OriginalIPSlotCelebrationsSample(new PhantomSample[] { assetMap_CheersTwo.pSample_CLargeJackLoop }, new PhantomSample[] { assetMap_CheersTwo.pSample_CLargeJackStinger }, true);


            originalIPCelebrations = (pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD);


            originalIPCelebrations.InitFreeSpinSamples(assetMap_CheersTwo.pSample_CBonusMusicLoop, assetMap_CheersTwo.pSample_CBonusMusicCounterLoop, assetMap_CheersTwo.pSample_CBonusMusicCounterStinger);
            originalIPCelebrations.AddCelebrationSample((int)CelebrationType.MICRO_CELEBRATION, microCelebration);
            originalIPCelebrations.AddCelebrationSample((int)CelebrationType.SMALL_CELEBRATION, smallCelebrations);
            originalIPCelebrations.AddCelebrationSample((int)CelebrationType.BIG_CELEBRATION_SMALL, beerPays);
            originalIPCelebrations.AddCelebrationSample((int)CelebrationType.BIG_CELEBRATION_MEDIUM, beerPays);
            originalIPCelebrations.AddCelebrationSample((int)CelebrationType.BIG_CELEBRATION_LARGE, beerPays);
            originalIPCelebrations.AddCelebrationSample((int)CelebrationType.JACKPOT_SMALL, smallJackPays);
            originalIPCelebrations.AddCelebrationSample((int)CelebrationType.JACKPOT_MEDIUM, smallJackPays);
            originalIPCelebrations.AddCelebrationSample((int)CelebrationType.JACKPOT_LARGE, largeJackPays);
            originalIPCelebrations.AddCelebrationSample((int)CelebrationType.JACKPOT_MAJOR, largeJackPays);

            originalIPCelebrations.SetWinMeterCelebrationsActive(false);
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
        }
        /// <summary>
        /// The payglass draws inside coordinate rect 9 of this game's map.
        /// </summary>
        public override void InitPaycharts()
        {
            base.InitPaycharts();
            m_pPaychartObject.SetPayglassDrawRect(assetMap_CheersTwo.pCoordLoader.GetRect(9));
        }
        #endregion // Celebration Methods and HydraPaychart

        /// <summary>
        /// Creates every sprite this class draws. Comps used once per reel or cell are cloned so
        /// each keeps its own animation state, and shared comps are used directly.
        /// </summary>
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            int i = 0, j = 0, k = 0;
            // The tally text is as wide as layer 35 of the outro comp, the same layer the font
            // sprite replaces below.
            float fAdjustedTexWidth = assetMap_CheersTwo.pAEComp_FG_TransOutroENTER_AECompData.GetLayer(35).GetDrawWidth();

            pSprite_BlueBKG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_BG_ReelFrame_Blue_BKG_AECompData, pPoint_WorldMid, 1.0f);
            pSprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_BG_ReelFrame_AECompData, pPoint_WorldMid, 1.0f);
            pSprite_FGReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_FG_ReelFrame_AECompData, pPoint_WorldMid, 1.0f);
            pSprite_BGBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_BG_Bkg12CutUp_AECompData, pPoint_WorldMid, 1.0f);
            pSprite_FGBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_FG_Bkg12CutUp_AECompData, pPoint_WorldMid, 1.0f);
            pSprite_AmbientAnimation = PhantomSpriteFactory.CreateParticleSprite(assetMap_CheersTwo.pParticle_BG_Ambient, pPoint_WorldMid);
            pSprite_AmbientAnimation.StartAnimation();
            pSprite_FGAmbientAnimation = PhantomSpriteFactory.CreateParticleSprite(assetMap_CheersTwo.pParticle_FG_Ambient, pPoint_WorldMid);
            pSprite_FGAmbientAnimation.StartAnimation();

            pSprite_FreeSpinsTransIn = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_FG_TransIntroENTER_AECompData, pPoint_WorldMid, 0.0f);
            pSprite_FreeSpinsTransInEnd = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_FG_TransIntroEXIT_AECompData, pPoint_WorldMid, 0.0f);
            pSprite_FreeSpinsTransOut = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_FG_TransOutroENTER_AECompData, pPoint_WorldMid, 0.0f);
            pSprite_FreeSpinsTransOutEnd = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_FG_TransOutroEXIT_AECompData, pPoint_WorldMid, 0.0f);

            pSprite_TallyFont = PhantomSpriteFactory.CreateFontSprite(assetMap_CheersTwo.pFont_GameFont, pPoint_WorldMid, 1.0f, "", fAdjustedTexWidth);
            pSprite_FullReelAnticipation = PhantomSpriteFactory.CreateParticleSprite(assetMap_CheersTwo.pParticle_Anticipation, pPoint_WorldMid);
            pSprite_ClinkingBeers = PhantomSpriteFactory.CreateParticleSprite(assetMap_CheersTwo.pParticle_ClinkingBeers, pPoint_WorldMid);
            // this has to happen after assignment because when the ReplaceLayerWithPhantomSprite does its magic, the AECompData is being cloned, so it can't.
            pSprite_FreeSpinsTransOut.GetAEComp().ReplaceLayerWithPhantomSprite(35, pSprite_TallyFont);
            pSprite_FreeSpinsTransOutEnd.GetAEComp().ReplaceLayerWithPhantomSprite(35, pSprite_TallyFont);

            pSprite_Intro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_IntroMovie_Animation_AECompData, pPoint_WorldMid, 1.0f);

            // Per-reel bonus effects, plus a plain placeholder in pSprites_CurrentBottlesSpinning
            // so updates and draws work before any bottle has landed.
            for (i = 0; i < 5; i++)
            {
                pSprites_BonusPay[i] = new PhantomSprite();
                pSprites_BonusPay[i].CreateFromParticleSystem(assetMap_CheersTwo.pParticle_SymBONUS_Pay.Clone());

                pSprites_BonusWildPay[i] = new PhantomSprite();
                pSprites_BonusWildPay[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_BG_SymBonusWildPay_AECompData.Clone(), new PhantomPoint(), 0);

                pSprites_BonusPayTrigger[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_BG_SymBonusPayTrigger_AECompData.Clone(), new PhantomPoint(), 0);

                pSprites_CurrentBottlesSpinning[i] = new PhantomSprite();
            }

            // FILL POST LINE ANIMATIONS
            for (j = 0; j < pSprites_BeerFill.Length; j++)
            {
                // Fill sprites sit at the centre of each main-set reel rect and are drawn clipped
                // to that reel in RenderSymbolOverlayLayer.
                pSprites_BeerFill[j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_FG_BeerReelFill_AECompData.Clone(), GetRectForReel(0, j).Center(), 0);
            }
            for (j = 0; j < pSprites_BeerFillParticles.Length; j++)
            {
                pSprites_BeerFillParticles[j] = PhantomSpriteFactory.CreateParticleSprite(assetMap_CheersTwo.pParticle_ReelFill.Clone(), GetRectForReel(0, j).Center());
            }
            for (j = 0; j < pSprites_BeerFillFoam.Length; j++)
            {
                pSprites_BeerFillFoam[j] = PhantomSpriteFactory.CreateParticleSprite(assetMap_CheersTwo.pParticle_ReelFillFoam.Clone(), GetRectForReel(0, j).Center(), 1.0f, false, true);
                // Each foam particle is put in place of layer 3 of its own fill comp, so it plays
                // inside the fill animation.
                pSprites_BeerFill[j].GetAEComp().ReplaceLayerWithPhantomSprite(3, pSprites_BeerFillFoam[j]);
            }
            pSprites_BeerSlide = PhantomSpriteFactory.CreateParticleSprite(assetMap_CheersTwo.pParticle_BeerSlide.Clone(), pPoint_WorldMid);
            pSprites_BeerSlideComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_BG_BeerSlide_AECompData, pPoint_WorldMid, 0);

            // Wild overlays
            for (j = 0; j < pSprites_WildOverlay.Length; j++)
            {
                // Row 0 is allocated but never filled, which is why every loop over these grids
                // starts at 1.
                pSprites_WildOverlay[j] = new PhantomSprite[5];
                pSprites_WildAnimOverlay[j] = new PhantomSprite[5];
                bWildAtSpot[j] = new bool[5];
                for (k = 1; k < pSprites_WildOverlay[j].Length; k++)
                {
                    bWildAtSpot[j][k] = false;
                    // Positions come from the main set's symbols. GetRectForReel gives both sets
                    // the same rects, so these overlays also line up in free spins.
                    PhantomPoint inpnt = GetReelSet(0).GetHydraSymbolImage(j, k).GetMidPosition();
                    pSprites_WildOverlay[j][k] = PhantomSpriteFactory.CreateTextureSprite(assetMap_CheersTwo.pTexture_WildSymbol, inpnt, 0.0f);
                    pSprites_WildAnimOverlay[j][k] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_SymWILD_Pay.Clone(), inpnt, 0.0f);
                }
            }
            for (j = 0; j < pSprites_Wild2x.Length; j++)
            {
                pSprites_Wild2x[j] = new PhantomSprite[5];
                for (k = 1; k < pSprites_Wild2x[j].Length; k++)
                {
                    PhantomPoint inpnt = GetReelSet(0).GetHydraSymbolImage(j, k).GetMidPosition();
                    pSprites_Wild2x[j][k] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_SymWILD_2x.Clone(), inpnt, 1.0f);
                }
            }
            for (j = 0; j < 5; j++)
            // PAY SYMBOLS
            {
                // Pay and landing sprites start parked and hidden. They are moved onto a symbol
                // when they play.
                pSprites_APay[j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_BG_SymAPay_AECompData.Clone(), pPoint_OffScreen, 0.0f);
                pSprites_BPay[j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_BG_SymBPay_AECompData.Clone(), pPoint_OffScreen, 0.0f);
                pSprites_1TAPay[j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_BG_SymAPay_1Tall_AECompData.Clone(), pPoint_OffScreen, 0.0f);
                pSprites_1TBPay[j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_BG_SymBPay_1Tall_AECompData.Clone(), pPoint_OffScreen, 0.0f);

                pSprites_TapLand[j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_BG_SymTapLanding_AECompData.Clone(), pPoint_OffScreen, 0.0f);
                pSprites_TapActivate[j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_BG_SymTapPay_AECompData.Clone(), pPoint_OffScreen, 0.0f);
                // Tap streams start at the reel centre and are moved onto the tap's landing sprite
                // in InitExpandingWildsBonus.
                pSprites_TapStreams[j] = PhantomSpriteFactory.CreateParticleSprite(assetMap_CheersTwo.pParticle_SymTap_Streams.Clone(), GetMainReelSet().GetClipRectForReel(j).Center());

                pSprites_BonusLand[j] = PhantomSpriteFactory.CreateParticleSprite(assetMap_CheersTwo.pParticle_SymBONUS_Land.Clone(), pPoint_OffScreen);

                pSprites_BottleLand[j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComp_FG_BeerBottleLanding_AECompData.Clone(), pPoint_OffScreen, 0.0f);
            }
            // Every orientation and direction comp is made for each reel. A landing only swaps
            // which one pSprites_CurrentBottlesSpinning points at.
            for (i = 0; i < 5; i++)
            {
                pSprites_BeerSpin[i] = new PhantomSprite[4][];
                for (j = 0; j < 4; j++)
                {
                    pSprites_BeerSpin[i][j] = new PhantomSprite[2];
                    for (k = 0; k < 2; k++)
                    {
                        pSprites_BeerSpin[i][j][k] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CheersTwo.pAEComps_FG_BeerBottle_Triggers[j][k], pPoint_OffScreen, 0.0f);
                    }
                }
            }
        }
        /// <summary>
        /// Plays an idle conversation once more than 46666 ms have passed since the last one and
        /// more than 20000 ms since the last spin. This needs the game to be idle between bets or
        /// showing payouts, idle voice lines to be allowed, and free spins to be off.
        /// </summary>
        public override void UpdateGame()
        {
            base.UpdateGame();
            float now = PhantomUtil.PhantomGetTimeMS();
            if (now - fLastIdleConversation > 46666f && now - fTimeLastSpin > 20000f)
            {
                if ((m_eGameState == GameStates.PLACING_BETS && m_eRenderState == RenderStates.BASE_WIN_RENDERING) ||
                    m_eGameState == GameStates.SHOWING_PAYOUTS)
                {
                    if (bShouldPlayIdle && !IsDoingFreeSpins)
                    {
                        iIdleVOChosen = UnityEngine.Random.Range(0, assetMap_CheersTwo.pSamples_IdleConversations.Length);
                        if (iIdleVOChosen == iLastIdleVOChosen)
                        {
                            // Moves off a repeated pick. The wrap size is the enum value, so it
                            // must match the length of the idle conversation array.
                            iIdleVOChosen = (iIdleVOChosen + 1) % (int)NumberOfRandomConversations.IDLE_CONVERSATIONS;
                        }
                        iLastIdleVOChosen = iIdleVOChosen;
                        // Each idle conversation has two takes, and one is picked at random.
                        pSprite_Sounds.QueuePlaySound(now, assetMap_CheersTwo.pSamples_IdleConversations[iIdleVOChosen][UnityEngine.Random.Range(0, 2)]);
                        fLastIdleConversation = now;
                    }
                }
            }
        }
        /// <summary>
        /// Re-enables idle conversations once a payout ends, undoing the block set in
        /// HandleWinningSpin.
        /// </summary>
        public override void HandleFinishedPayout(SlotEvent e)
        {
            base.HandleFinishedPayout(e);
            bShouldPlayIdle = true;
        }
        /// <summary>
        /// Advances every sprite that is not updated elsewhere. The intro, sounds and timer sprites
        /// must be ticked here for the polling in the update methods to see them finish.
        /// </summary>
        public override void UpdateGameObjects()
        {
            base.UpdateGameObjects();

            int i = 0, j = 0;
            pSprite_BlueBKG.Update();
            pSprite_ReelFrame.Update();
            pSprite_FGReelFrame.Update();
            pSprite_BGBackground.Update();
            pSprite_FGBackground.Update();
            pSprite_Intro.Update();
            pSprite_Sounds.Update();
            pSprite_IntroTimer.Update();
            pSprite_DummierTimer.Update();
            pSprite_ExpandingWildsTimer.Update();
            pSprite_MysteryFeatureTimer.Update();
            pSprite_Dummy.Update();
            // Only the ambient particles for the current mode are advanced; the other set is
            // paused.
            if (!IsDoingFreeSpins)
            {
                pSprite_AmbientAnimation.Update();
            }
            else
            {
                pSprite_FGAmbientAnimation.Update();
            }

            for (i = 0; i < 5; i++)
            {
                pSprites_BeerFill[i].Update();
                pSprites_BeerFillParticles[i].Update();
                pSprites_APay[i].Update();
                pSprites_BPay[i].Update();
                pSprites_1TAPay[i].Update();
                pSprites_1TBPay[i].Update();
                pSprites_TapLand[i].Update();
                pSprites_TapActivate[i].Update();
                pSprites_TapStreams[i].Update();
                pSprites_BottleLand[i].Update();
                pSprites_BonusLand[i].Update();
            }
            pSprites_BeerSlideComp.Update();
            pSprites_BeerSlide.Update();

            for (i = 0; i < pSprites_WildOverlay.Length; i++)
            {
                for (j = 1; j < pSprites_WildOverlay[i].Length; j++)
                {
                    pSprites_WildOverlay[i][j].Update();
                    pSprites_WildAnimOverlay[i][j].Update();
                }
            }

            for (j = 0; j < pSprites_CurrentBottlesSpinning.Length; j++)
            {
                pSprites_CurrentBottlesSpinning[j].Update();
            }

            for (i = 0; i < pSprites_Wild2x.Length; i++)
            {
                for (j = 1; j < pSprites_Wild2x[i].Length; j++)
                {
                    pSprites_Wild2x[i][j].Update();
                }
            }

            // The mystery feature runs during a spin rather than as a queued bonus, so it is
            // polled from here every frame.
            if (bDoingMysteryFeatureBonus)
            {
                UpdateMysteryFeatureBonus();
            }
        }

        /// <summary>
        /// Draws the mode's background first and then the blue backing on top of it.
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();
            if (!IsDoingFreeSpins)
            {
                pSprite_BGBackground.Draw();
            }
            else
            {
                pSprite_FGBackground.Draw();
            }
            pSprite_BlueBKG.Draw();
        }

        /// <summary>
        /// The free-spin ambient particles are drawn under the symbols; the base-game ambient is
        /// drawn later, over the frame.
        /// </summary>
        public override void RenderPreSymbolLayer()
        {
            base.RenderPreSymbolLayer();
            if (IsDoingFreeSpins)
            {
                pSprite_FGAmbientAnimation.Draw();
            }
        }

        /// <summary>
        /// Draws, in order, the symbol pays, bonus effects, wild overlays, tap effects, beer fills,
        /// anticipation, bottle landings, the reel frame, the beer slide and the spinning bottles.
        /// Later layers cover earlier ones.
        /// </summary>
        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();

            int i = 0, j = 0;
            // The pay effects follow the set in play, while tap and bonus landing effects always
            // use the main set and bottle landings always use the free set.
            HydraReelSet pSet = (IsDoingFreeSpins) ? GetFreeReelSet() : GetMainReelSet();

            // PAYS
            RenderSpriteArray(pSprites_APay, 0, pSet, false, true);
            RenderSpriteArray(pSprites_BPay, 0,  pSet, false, true);
            RenderSpriteArray(pSprites_1TAPay, 0,  pSet, false, true);
            RenderSpriteArray(pSprites_1TBPay, 0,  pSet, false, true);

            // Bonus pays are instantaneous
            RenderSpriteArray(pSprites_BonusPay, (int)BonusWildBeerSymbolTypes.NORMAL_WILD_BONUS, GetCurrentReelSet(), false, false);
            RenderSpriteArray(pSprites_BonusWildPay, (int)BonusWildBeerSymbolTypes.NORMAL_WILD_BONUS, GetCurrentReelSet(), false, false);
            RenderSpriteArray(pSprites_BonusPayTrigger,(int)BonusWildBeerSymbolTypes.NORMAL_WILD_BONUS, GetCurrentReelSet(), false, false);

            // Landing effects are repositioned each frame to follow their symbol while actions
            // remain, and are clipped to the reel.
            RenderSpriteArray(pSprites_BonusLand, (int)BonusWildBeerSymbolTypes.NORMAL_WILD_BONUS, GetMainReelSet(), true, true);

            // WILD OVERLAYS
            for (i = 0; i < pSprites_WildOverlay.Length; i++)
            {
                for (j = 1; j < pSprites_WildOverlay[i].Length; j++)
                {
                    // The static wild texture and the 2x badge are drawn only in the base game,
                    // with the texture clipped to its reel. The animated overlay is drawn in both
                    // modes.
                    if (!IsDoingFreeSpins)
                    {
                        DrawUtils.SetClipRect(GetRectForReel(0, i));
                        pSprites_WildOverlay[i][j].Draw();
                        DrawUtils.UnSetClipRect();
                        pSprites_Wild2x[i][j].Draw();
                    }
                    pSprites_WildAnimOverlay[i][j].Draw();
                }
            }

            RenderSpriteArray(pSprites_TapLand, (int)BonusWildBeerSymbolTypes.TAP_WILD, GetMainReelSet(), true, true);
            RenderSpriteArray(pSprites_TapActivate, (int)BonusWildBeerSymbolTypes.TAP_WILD, GetMainReelSet(), true, true);
            RenderSpriteArray(pSprites_TapStreams, (int)BonusWildBeerSymbolTypes.TAP_WILD, GetMainReelSet(), false, true);

            // Beer fills are drawn only in the base game, each clipped to its reel so the liquid
            // stays within the reel window.
            for (i = 0; i < pSprites_BeerFill.Length; i++)
            {
                DrawUtils.SetClipRect(GetRectForReel(0, i));
                if (!IsDoingFreeSpins)
                {
                    pSprites_BeerFill[i].Draw();
                    pSprites_BeerFillParticles[i].Draw();
                }
                DrawUtils.UnSetClipRect();
            }
            pSprite_FullReelAnticipation.Draw();
            // Bottle on the free spin reel
            RenderSpriteArray(pSprites_BottleLand, (int)BonusWildBeerSymbolTypes.SPINNING_WILD_BONUS, GetFreeReelSet(), true, true);

            if (!IsDoingFreeSpins)
            {
                pSprite_ReelFrame.Draw();
                pSprite_AmbientAnimation.Draw();
            }
            else
            {
                pSprite_FGReelFrame.Draw();
            }
            pSprites_BeerSlideComp.Draw();
            pSprites_BeerSlide.Draw();

            for (j = 0; j < pSprites_CurrentBottlesSpinning.Length; j++)
            {
                pSprites_CurrentBottlesSpinning[j].Draw();
            }
        }

        /// <summary>
        /// The bonus effects and anticipation particles are advanced here rather than in
        /// UpdateGameObjects.
        /// </summary>
        public override void UpdateSymbolOverlayLayer()
        {
            base.UpdateSymbolOverlayLayer();
            UpdateSpriteArray(pSprites_BonusPay);
            UpdateSpriteArray(pSprites_BonusWildPay);
            UpdateSpriteArray(pSprites_BonusPayTrigger);
            pSprite_FullReelAnticipation.Update();
        }
        /// <summary>
        /// Draws one sprite per reel. Landing sprites that are still busy are moved onto symbol
        /// iSym's current position, and clipping to the reel is optional.
        /// </summary>
        void RenderSpriteArray(PhantomSprite[] pSprites_ReelSpecificSprite, int iSym, HydraReelSet pSet, bool bLandingSym, bool bClipToReel)
        {
            for (int i = 0; i < pSprites_ReelSpecificSprite.Length; i++)
            {
                if (!pSprites_ReelSpecificSprite[i].ActionsComplete() && bLandingSym)
                {
                    pSprites_ReelSpecificSprite[i].SetMidPosition(GetRealPositionForSymbolOnReel(i, iSym, pSet));
                }
                if (bClipToReel)
                {
                    DrawUtils.SetClipRect(pSet.GetClipRectForReel(i));
                }
                pSprites_ReelSpecificSprite[i].Draw();
                if (bClipToReel)
                {
                    DrawUtils.UnSetClipRect();
                }
            }
        }
        void UpdateSpriteArray(PhantomSprite[] pSprites_Generic)
        {
            for (int i = 0; i < pSprites_Generic.Length; i++)
            {
                pSprites_Generic[i].Update();
            }
        }
        /// <summary>
        /// The intro update runs from this draw pass while bPlayingIntro is true, so it is driven
        /// once per rendered frame.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            pSprite_FreeSpinsTransIn.Draw();
            pSprite_FreeSpinsTransInEnd.Draw();
            pSprite_FreeSpinsTransOut.Draw();
            pSprite_FreeSpinsTransOutEnd.Draw();
            if (bPlayingIntro)
            {
                UpdateGameIntro();
            }
            pSprite_Intro.Draw();
            pSprite_ClinkingBeers.Draw();
        }

        /// <summary>
        /// The outro sprites advance only while they have queued actions, so they stop advancing on
        /// their final state.
        /// </summary>
        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();
            pSprite_FreeSpinsTransIn.Update();
            pSprite_FreeSpinsTransInEnd.Update();
            if (!pSprite_FreeSpinsTransOut.ActionsComplete())
            {
                pSprite_FreeSpinsTransOut.Update();
            }
            if (!pSprite_FreeSpinsTransOutEnd.ActionsComplete())
            {
                pSprite_FreeSpinsTransOutEnd.Update();
            }
            pSprite_ClinkingBeers.Update();
        }

        /// <summary>
        /// Resets per-spin counters, flags and effects and picks this spin's celebration voice set.
        /// It also rebuilds the free-spin cheat stops. Beer fills and bonus-reel flags are reset
        /// only outside free spins, so base-game fills stay visible through a free-spin round.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            int i = 0, j = 0;
            iBonusCount = 0;
            iTapCount = 0;
            float now = PhantomUtil.PhantomGetTimeMS();
            bPlayedAnticipationVO = false;
            for (i = 0; i < bBeerOnTap.Length; i++)
            {
                bBeerOnTap[i] = false;
            }
            for (i = 0; i < bBottleOnReelDone.Length; i++)
            {
                bBottleOnReelDone[i] = false;
            }

            // Fifty-fifty pick of the celebration voice set. The same value is read later by
            // GetTimeRemainingOnBigWinVOs.
            iRandomCelebration = UnityEngine.Random.Range(0, 2);
            if (iRandomCelebration == 1)
            {
                originalIPCelebrations.AddCelebrationVoiceSamples(assetMap_CheersTwo.pSamples_NormCelebrations);
            }
            else
            {
                originalIPCelebrations.AddCelebrationVoiceSamples(assetMap_CheersTwo.pSamples_SpecialCelebrations);
            }
            

            // BEER TAP WILDS
            // FILL POST LINE ANIMATIONS
            KillPayParticles(now);
            ResetAllPayAnimations();
            for (j = 0; j < 5; j++)
            {
                if (!IsDoingFreeSpins)
                {
                    pSprites_BeerFill[j].QueueFade(now, 0.5f, 0.0f, 0);
                    pSprites_BeerFillParticles[j].QueueStopAnimation(now);
                    pSprites_BeerFillParticles[j].QueueKillParticles(now);
                    pSprites_BeerFillFoam[j].QueueStopAnimation(now);
                    pSprites_BeerFillFoam[j].QueueKillParticles(now);
                    bReelTriggeredBonus[j] = false;
                }
                // Hides any tap activation that is still showing from an earlier expanding-wilds
                // bonus.
                if (pSprites_TapActivate[j].GetFadeLevel() > 0)
                {
                    pSprites_TapActivate[j].SetFadeLevel(0);
                }
            }

            ResetWildOverlay();
            list_MysteryWildPositions.Clear();

            n1Talls[0] = n1Talls[1] = n1Talls[2] = n1Talls[3] = n1Talls[4] = -1;

            // Fresh stops are drawn each spin, so the free-spin cheat offered in the cheat window
            // changes from spin to spin.
            GenerateFreeSpinsCheat();
        }

        /// <summary>
        /// Clears every wild mark and fades each animated overlay from where it is to 0 over 250
        /// ms. The static wild textures are dropped immediately, but only outside free spins.
        /// </summary>
        void ResetWildOverlay()
        {
            int i = 0, j = 0;
            float now = PhantomUtil.PhantomGetTimeMS();
            for (i = 0; i < 5; i++)
            {
                for (j = 1; j < 5; j++)
                {
                    bWildAtSpot[i][j] = false;
                    pSprites_WildAnimOverlay[i][j].QueueFadeFromCurrent(now, 0.0f, 250.0f);
                    if (!IsDoingFreeSpins)
                    {
                        pSprites_WildOverlay[i][j].ClearActionsQueue();
                        pSprites_WildOverlay[i][j].SetFadeLevel(0);
                    }
                }
            }
        }

        /// <summary>
        /// Mostly the same clearing as ResetAllPayAnimations, plus tap landings, bonus-landing
        /// particles and, outside free spins, the 2x badges. The animated wild overlays are not
        /// touched here.
        /// </summary>
        void KillPayParticles(float fTime)
        {
            int i = 0, j = 0;
            for (i = 0; i < pSprites_APay.Length; i++)
            {
                pSprites_APay[i].ClearActionsQueue();
                pSprites_APay[i].SetFadeLevel(0);
            }
            for (i = 0; i < pSprites_BPay.Length; i++)
            {
                pSprites_BPay[i].ClearActionsQueue();
                pSprites_BPay[i].SetFadeLevel(0);
            }
            for (i = 0; i < pSprites_1TAPay.Length; i++)
            {
                pSprites_1TAPay[i].ClearActionsQueue();
                pSprites_1TAPay[i].SetFadeLevel(0);
            }
            for (i = 0; i < pSprites_1TBPay.Length; i++)
            {
                pSprites_1TBPay[i].ClearActionsQueue();
                pSprites_1TBPay[i].SetFadeLevel(0);
            }
            for (i = 0; i < pSprites_BonusWildPay.Length; i++)
            {
                pSprites_BonusWildPay[i].ClearActionsQueue();
                pSprites_BonusWildPay[i].SetFadeLevel(0);
            }
            for (i = 0; i < pSprites_BonusPayTrigger.Length; i++)
            {
                pSprites_BonusPayTrigger[i].ClearActionsQueue();
                pSprites_BonusPayTrigger[i].SetFadeLevel(0);
            }
            for (i = 0; i < pSprites_TapLand.Length; i++)
            {
                pSprites_TapLand[i].ClearActionsQueue();
                pSprites_TapLand[i].SetFadeLevel(0);
            }
            for (i = 0; i < pSprites_BonusLand.Length; i++)
            {
                pSprites_BonusLand[i].ClearActionsQueue();
                pSprites_BonusLand[i].QueueKillParticles(fTime);
            }
            if (!IsDoingFreeSpins)
            {
                for (i = 0; i < pSprites_Wild2x.Length; i++)
                {
                    for (j = 1; j < pSprites_Wild2x[i].Length; j++)
                    {
                        pSprites_Wild2x[i][j].ClearActionsQueue();
                        pSprites_Wild2x[i][j].SetFadeLevel(0);
                    }
                }
            }
        }

        /// <summary>
        /// Makes sure no anticipation effect or sound carries past the end of a spin.
        /// </summary>
        protected override void PostSpinCleanup()
        {
            base.PostSpinCleanup();
            if (m_bDoingAnticipation)
            {
                StopAllAnticipations();
            }
        }

        /// <summary>
        /// Clears the anticipation flag along with the effect and sound. HandleReelLandedEvent
        /// relies on this reset to decide whether it should chain the next reel stop.
        /// </summary>
        protected void StopAllAnticipations()
        {
            float now = PhantomUtil.PhantomGetTimeMS();
            m_bDoingAnticipation = false;
            pSprite_FullReelAnticipation.ClearActionsQueue();
            pSprite_FullReelAnticipation.QueueStopAnimation(now);
            pSprite_FullReelAnticipation.SetFadeLevel(0);
            StopAllAnticipationSounds();
        }
        protected void StopAllAnticipationSounds()
        {
            assetMap_CheersTwo.pSample_CAnticipation.Stop();
        }

        /// <summary>
        /// Runs for every reel that lands. It plays tap, bottle and bonus landing effects, counts
        /// bonus symbols, starts anticipation when a bonus is within reach, and otherwise stops the
        /// next reel at once, which chains the stops across the set.
        /// </summary>
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            base.HandleReelLandedEvent(reelSetID, reelID);
            HydraReelSet reelSet = GetReelSet(reelSetID);
            bool bIsLastReel = (reelID + 1 >= reelSet.GetNumberOfReels()) ? true : false;
            float delay = 0;
            int i = 0;
            float now = PhantomUtil.PhantomGetTimeMS();

            // Anticipation is cleared first so that only this landing decides whether the next
            // reel is held back.
            StopAllAnticipations();
            // ANIMATION FOR TAP REEL
            for (i = 1; i <= reelSet.GetNumberOfVisibleRowsForReel(reelID); i++)
            {
                if (IsTapSymbol(reelSet.GetHydraSymbolImage(reelID, i).GetIndex()))
                {
                    pSprites_TapLand[reelID].SetCurrentTile(0);
                    pSprites_TapLand[reelID].QueueFade(now + 350.0f, 0.0f, 1.0f, 0);
                    pSprites_TapLand[reelID].SetMidPosition(reelSet.GetHydraSymbolImage(reelID, i).GetMidPosition());
                    pSprites_TapLand[reelID].QueueStartAnimation(now + 350.0f);
                    pSprite_Sounds.QueuePlaySound(now + 150, assetMap_CheersTwo.pSamples_CClinks[iTapCount]);

                    // Counts taps landed this spin so each tap plays the next clink sample. For
                    // example, a third tap uses pSamples_CClinks[2].
                    iTapCount++;
                }
                // ANIMATION FOR BOTTLES
                if (reelSet.GetSymbolImageIndex(reelID, i) == (int)DataSymbolTypes.BEER_BOTTLE_SYMBOL)
                {
                    // The bottle comp picked here depends on the orientation and direction that
                    // SetupPostSpinVariables stored for this reel.
                    bBottleOnReelDone[reelID] = true;
                    pSprites_CurrentBottlesSpinning[reelID] = pSprites_BeerSpin[reelID][nBottleOrientations[reelID]][nBottleDirection[reelID]];
                    pSprites_CurrentBottlesSpinning[reelID].SetCurrentTile(0);

                    pSprites_CurrentBottlesSpinning[reelID].QueueFade(now + 350.0f, 0.0f, 1.0f, 0);

                    pSprites_CurrentBottlesSpinning[reelID].SetMidPosition(reelSet.GetSymbolMidPosition(reelID, i));
                    pSprites_BottleLand[reelID].QueueFade(now + 350.0f, 0.0f, 1.0f, 0);
                    pSprites_BottleLand[reelID].QueueStartAnimation(now + 350.0f);
                    pSprite_Sounds.QueuePlaySound(now + 350.0f, assetMap_CheersTwo.pSamples_CBottleTrigs[reelID]);
                }
            }
            // ANIM FOR BONUS
            if (reelSet.GetNumberOfSymbolsOnReel(reelID, (int)DataSymbolTypes.BONUS_SYMBOL) > 0)
            {
                // Skips bonus landing effects and counting when the bonus can no longer reach
                // three. That is reel 3 with none before it, or reel 4 with at most one before it;
                // such a reel also does not add to iBonusCount.
                if (!(reelID == 3 && iBonusCount == 0) && !(reelID == 4 && iBonusCount <= 1))
                {
                    for (i = 1; i <= reelSet.GetNumberOfVisibleRowsForReel(reelID); i++)
                    {
                        if (IsBonusSymbol(reelSet.GetHydraSymbolImage(reelID, i).GetIndex()))
                        {
                            // A bonus landing where a mystery wild is already marked becomes a
                            // wild-bonus symbol (18) at once, and its overlay is dropped with a
                            // zero-length fade.
                            if (!bWildAtSpot[reelID][i])
                            {
                                pSprites_BonusLand[reelID].SetMidPosition(reelSet.GetHydraSymbolImage(reelID, i).GetMidPosition());
                                pSprites_BonusLand[reelID].QueueStartAnimation(now + 350.0f);
                            }
                            else
                            {
                                reelSet.SetSymbolType(reelID, i, 18);
                                pSprites_WildAnimOverlay[reelID][i].QueueFade(now, 1.0f, 0.0f, 0.0f);
                            }
                            pSprite_Sounds.QueuePlaySound(now + 150.0f, assetMap_CheersTwo.pSamples_CBonusTrigs[iBonusCount]);
                            // The bonus trigger sample follows the running count, so the first
                            // bonus plays sample 0, the second sample 1, and so on.
                            iBonusCount++;
                        }
                    }
                }
            }
            // Bonus anticipation
            if (reelID - iBonusCount < 3 && iBonusCount >= 2 && reelID < 4)
            {
                // The voice line is tied to the third bonus and plays once per spin.
                if (iBonusCount == 3 && !bPlayedAnticipationVO)
                {
                    EndAllVOs();
                    bPlayedAnticipationVO = true;
                    assetMap_CheersTwo.pSamples_BonusAnticipationVOs[UnityEngine.Random.Range(0, assetMap_CheersTwo.pSamples_BonusAnticipationVOs.Length)].Play();
                }
                // Example: bonuses on reels 0 and 1 give a count of 2 when reel 1 lands; 1 - 2 <
                // 3, so reel 2 is anticipated. Anticipation continues on later landings up to reel
                // 4 while the test holds.
                DoReelAnticipation(reelID + 1);
            }


            // While anticipation runs, DoReelAnticipation has already scheduled the next stop with
            // its own delay, so the immediate stop is skipped.
            if (!bIsLastReel && !m_bDoingAnticipation)
            {
                reelSet.StopReel(reelID + 1, delay);
            }
        }

        /// <summary>
        /// Holds the given main-set reel for 1500 ms with a full-reel effect and sound. It does
        /// nothing with insta-spins, during a skill stop, or past reel 4.
        /// </summary>
        void DoReelAnticipation(int iReel)
        {
            if (bInstaSpinsEnabled || m_bDoingSkillStop || iReel > 4)
            {
                return;
            }
            float now = PhantomUtil.PhantomGetTimeMS();
            m_bDoingAnticipation = true;

            pSprite_FullReelAnticipation.SetFadeLevel(1.0f);
            pSprite_FullReelAnticipation.SetMidPosition(GetMainReelSet().GetClipRectForReel(iReel).Center());
            pSprite_FullReelAnticipation.QueueStartAnimation(now);

            GetMainReelSet().StopReel(iReel, 1500f);
            PlayAnticipationSound();
        }
        protected void PlayAnticipationSound()
        {
            assetMap_CheersTwo.pSample_CAnticipation.Play();
        }

        /// <summary>
        /// Plays pay effects for the line being shown. Payline wins animate each winning cell by
        /// symbol kind, while bonus wins replay the bonus-symbol effect.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            base.HandleShowWinningLine(e);
            int i = 0;
            int iCurrentReelSetID = GetAppropriateReelSetID();
            int[] iPaylineShape;
            float now = PhantomUtil.PhantomGetTimeMS();

            SlotSymbolPosition sSymPos;
            PhantomPoint pPoint;

            SlotEventShowWinningLine pSlotEventShowWinningLine = e as SlotEventShowWinningLine;

            HydraReelSet pSet = GetReelSet(iCurrentReelSetID);
            WinningLineInfo wLine = pSlotEventShowWinningLine.winningLines.At(pSlotEventShowWinningLine.currentShowingIndex);
            // Clears the previous line's effects so only the current line is animated.
            ResetAllPayAnimations();
            if (wLine.winningLineType == WinningLineTypes.PAYLINE)
            {
                iPaylineShape = pSet.GetPaylineShape(wLine.paylineIndex);

                for (i = 0; i < wLine.winningSymbolCount; i++)
                {
                    // Payline cells are read reel by reel: reel i uses the row from the payline
                    // shape at index i, up to the winning count.
                    sSymPos = new SlotSymbolPosition(i, iPaylineShape[i]);

                    // Dont play pay animations if the wild is there. EXPANDING WILD
                    if (!bWildAtSpot[sSymPos.reel][sSymPos.row] || !IsDoingFreeSpins)
                    {
                        // B SYMBOL
                        if (IsBSymbol(pSet.GetSymbolImageIndex(sSymPos.reel, sSymPos.row)) && n1Talls[sSymPos.reel] == sSymPos.row)
                        {
                            pPoint = pSet.GetSymbolMidPosition(sSymPos.reel, sSymPos.row);
                            // A B piece whose row matches n1Talls is a one-tall half left by a
                            // wild, so it gets the one-tall pay centred on its own cell.
                            PlayPayAEComp(now, pSprites_1TBPay, sSymPos, pPoint, pSet);
                        }
                        else if (IsBSymbol(pSet.GetSymbolImageIndex(sSymPos.reel, sSymPos.row)))
                        {
                            // A full B symbol gets the two-tall pay centred between its two rows.
                            pPoint = GetMidPointForTwoTall(sSymPos, pSet, 3);
                            PlayPayAEComp(now, pSprites_BPay, sSymPos, pPoint, pSet);
                        }
                        // A SYMBOL

                        else if (IsASymbol(pSet.GetSymbolImageIndex(sSymPos.reel, sSymPos.row)) && n1Talls[sSymPos.reel] == sSymPos.row)
                        {
                            pPoint = pSet.GetSymbolMidPosition(sSymPos.reel, sSymPos.row);
                            PlayPayAEComp(now, pSprites_1TAPay, sSymPos, pPoint, pSet);
                        }
                        else if (IsASymbol(pSet.GetSymbolImageIndex(sSymPos.reel, sSymPos.row)))
                        {
                            pPoint = GetMidPointForTwoTall(sSymPos, pSet, 1);
                            PlayPayAEComp(now, pSprites_APay, sSymPos, pPoint, pSet);
                        }

                        else if (pSet.GetSymbolImageIndex(sSymPos.reel, sSymPos.row) == (int)DataSymbolTypes.WILD_BONUS_SYMBOL)
                        {
                            pPoint = pSet.GetSymbolMidPosition(sSymPos.reel, sSymPos.row);
                            PlayPayAEComp(now, pSprites_BonusWildPay, sSymPos, pPoint, pSet);
                        }
                    }
                    // 2X WILD
                    if (pSet.GetReel(sSymPos.reel).GetReelSymbol(sSymPos.row).GetPaylineMultiplier() == 2)
                    {
                        // Any cell with a 2x payline multiplier, set during expanding wilds, shows
                        // its 2x badge, even where the pay animation was skipped.
                        pSprites_Wild2x[sSymPos.reel][sSymPos.row].SetCurrentTile(0);
                        pSprites_Wild2x[sSymPos.reel][sSymPos.row].SetFadeLevel(1.0f);
                        pSprites_Wild2x[sSymPos.reel][sSymPos.row].QueueStartAnimation(now);
                    }
                }
            }
            else if (wLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
            {
                // Bonus wins are shown as a SPECIFIC_SYMBOLS line, so the bonus-symbol effect
                // stands in for per-cell pays.
                AnimateBonusSymbolPays();
            }
        }
        /// <summary>
        /// Moves half a symbol height from the given piece toward its partner. The top piece is
        /// moved by +h/2 and the bottom piece by -h/2, so the effect sits centred on both rows.
        /// </summary>
        PhantomPoint GetMidPointForTwoTall(SlotSymbolPosition sPos, HydraReelSet pSet, int iSymTop)
        {

            return pSet.GetSymbolImageIndex(sPos.reel, sPos.row) == iSymTop ? pSet.GetSymbolMidPosition(sPos.reel, sPos.row).Add(new PhantomPoint(0, pRect_SymbolRect.h / 2f)) :
                    pSet.GetSymbolMidPosition(sPos.reel, sPos.row).Add(new PhantomPoint(0, -pRect_SymbolRect.h / 2f));
        }


        /// <summary>
        /// Plays one reel's particle effect on a cell for the length of the A pay comp.
        /// </summary>
        void PlayPayParticles(float fTime, PhantomSprite[] pSprites, SlotSymbolPosition ssp, HydraReelSet pSet)
        {
            pSprites[ssp.reel].SetMidPosition(pSet.GetHydraSymbolImage(ssp.reel, ssp.row).GetMidPosition());
            pSprites[ssp.reel].QueueStartAnimation(fTime);
            pSprites[ssp.reel].QueueStopAnimation(fTime + assetMap_CheersTwo.pAEComp_BG_SymAPay_AECompData.GetAnimationDuration());
        }

        /// <summary>
        /// Places the reel's pay sprite, rewinds it, starts it at fTime and shows it at full
        /// opacity.
        /// </summary>
        void PlayPayAEComp(float fTime, PhantomSprite[] pSprites, SlotSymbolPosition ssp, PhantomPoint pPoint_Mid, HydraReelSet pSet)
        {
            pSprites[ssp.reel].SetMidPosition(pPoint_Mid);
            pSprites[ssp.reel].SetCurrentTile(0);
            pSprites[ssp.reel].QueueStartAnimation(fTime);
            pSprites[ssp.reel].SetFadeLevel(1);
        }

        /// <summary>
        /// Adds buttons for the game's symbol and feature cheats and four pickem windows of
        /// mystery-wild configurations, with random-reset and paging buttons.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            int i = 0;
            GenerateFreeSpinsCheat();
            pCheatWindow.AddCustomCheat("A Symbols", CheatASymbol);
            pCheatWindow.AddCustomCheat("B Symbols", CheatBSymbol);
            pCheatWindow.AddCustomCheat("Tap Wilds", CheatTapWilds);
            pCheatWindow.AddCustomCheat("Bottle Wilds", CheatBottleWilds);
            pCheatWindow.AddCustomCheat("Set Free Spins to 1", CheatKillFreeSpins);
            pCheatWindow.AddCustomCheat("Mystery Feature", CheatMysteryFeature);

            pCheatWindow.AddPickemCheatWindow();
            pCheatWindow.AddPickemCheatWindow();
            pCheatWindow.AddPickemCheatWindow();
            pCheatWindow.AddPickemCheatWindow();

            // Button i goes to window 0 for 0–19, window 1 for 20–39, window 2 for 40–59, and
            // window 3 for everything else.
            for (i = 0; i < iWildConfigsForProto.Length; i++)
            {
                if (i < 20)
                {
                    pCheatWindow.AddPickemCheatButton(i.ToString(), SelectConfig, 0);
                }
                else if (i >= 20 && i < 40)
                {
                    pCheatWindow.AddPickemCheatButton(i.ToString(), SelectConfig, 1);
                }
                else if (i >= 40 && i < 60)
                {
                    pCheatWindow.AddPickemCheatButton(i.ToString(), SelectConfig, 2);
                }
                else
                {
                    pCheatWindow.AddPickemCheatButton(i.ToString(), SelectConfig, 3);
                }
            }
            pCheatWindow.AddPickemCheatButton("Reset To Random", ResetToRandom);
            pCheatWindow.AddPickemCheatButton("Next", Next, -1, true);
            pCheatWindow.AddPickemCheatButton("Prev", Prev, -1, true);
        }
        void ResetToRandom(ButtonEvent e)
        {
            iMystCheatConfig = -1;
            pCheatWindow.ResetTextOnWindow(pCheatWindow.GetActiveWindow());
            ResetNonActiveWindowPickemText();
            pCheatWindow.AddPickemPickedText("Reset To Random Weight Table Draw");
        }
        /// <summary>
        /// Stores the chosen configuration and clears the picked text shown in the other windows.
        /// </summary>
        void SelectConfig(ButtonEvent e)
        {
            int iWindow = pCheatWindow.GetActiveWindow();
            int iID = e.eventID;
            // Example: event id 5 in window 2 selects configuration 45.
            iMystCheatConfig = iID + iWindow * 20;
            pCheatWindow.ResetTextOnWindow(iWindow);
            ResetNonActiveWindowPickemText();
            PhantomLog.Debug("ID: " + iMystCheatConfig + " Config: " + iWildConfigsForProto[iMystCheatConfig]);
            pCheatWindow.AddPickemPickedText(iMystCheatConfig.ToString());
        }

        /// <summary>
        /// Clears the picked text in every window except the active one, across all four windows.
        /// </summary>
        void ResetNonActiveWindowPickemText()
        {
            int i = 0;
            for (i = 0; i < 4; i++)
            {
                if (pCheatWindow.GetActiveWindow() != i)
                {
                    pCheatWindow.ResetTextOnWindow(i);
                }
            }
        }

        /// <summary>
        /// Builds forced stops for both reel sets. Reels 0 to 2 land a bonus symbol (17) and reels
        /// 3 and 4 are random, which gives the three bonuses ShouldDoFreeSpins needs.
        /// </summary>
        void GenerateFreeSpinsCheat()
        {
            int j = 0;
            int[][][] inptFreeSpins = new int[2][][];
            int i = 0;
            for (i = 0; i < 2; i++)
            {
                inptFreeSpins[i] = new int[5][];
                for (j = 0; j < 5; j++)
                {
                    inptFreeSpins[i][j] = new int[1];
                    if (j < 3)
                    {
                        inptFreeSpins[i][j][0] = GetReelSet(i).GetReel(j).GetRandomReelStopForDesiredLandingSymbol(17);
                    }
                    else
                    {
                        inptFreeSpins[i][j][0] = GetReelSet(i).GetReel(j).GetRandomReelStop();
                    }
                }
            }

            pCheatWindow.ActivateFreeSpinCheat(inptFreeSpins);
        }

        /// <summary>
        /// Forces every reel of the set in play to land an A top piece in row 1, giving a full line
        /// of A symbols.
        /// </summary>
        void CheatASymbol(ButtonEvent e)
        {
            int i = 0;
            int[][] inpt = new int[5][];
            HydraReelSet pSet = GetReelSet(GetAppropriateReelSetID());
            for (i = 0; i < pSet.GetNumberOfReels(); i++)
            {
                inpt[i] = new int[1];
                inpt[i][0] = pSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbolInPosition(1, 1);
                pSet.GetReel(i).SetReelPosition(inpt[i][0]);
            }
            pSet.CheatAllReels(inpt);
            pSet.SetReelsToCheat();
        }
        void CheatBSymbol(ButtonEvent e)
        {
            int i = 0;
            int[][] inpt = new int[5][];
            HydraReelSet pSet = GetReelSet(GetAppropriateReelSetID());
            for (i = 0; i < pSet.GetNumberOfReels(); i++)
            {
                inpt[i] = new int[1];
                inpt[i][0] = pSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbolInPosition(3, 1);
                pSet.GetReel(i).SetReelPosition(inpt[i][0]);
            }
            pSet.CheatAllReels(inpt);
            pSet.SetReelsToCheat();
        }
        /// <summary>
        /// Forces every main-set reel to land a tap symbol (15), which queues the expanding-wilds
        /// bonus.
        /// </summary>
        void CheatTapWilds(ButtonEvent e)
        {
            int i = 0;
            int[][] inpt = new int[5][];
            HydraReelSet pSet = GetReelSet(0);
            for (i = 0; i < pSet.GetNumberOfReels(); i++)
            {
                inpt[i] = new int[1];
                inpt[i][0] = pSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(15);
                pSet.GetReel(i).SetReelPosition(inpt[i][0]);
            }
            pSet.CheatAllReels(inpt);
            pSet.SetReelsToCheat();
        }
        /// <summary>
        /// Forces every free-set reel to land a bottle symbol (16) for the spinning-wilds bonus.
        /// </summary>
        void CheatBottleWilds(ButtonEvent e)
        {
            int i = 0;
            int[][] inpt = new int[5][];
            HydraReelSet pSet = GetReelSet(1);
            for (i = 0; i < pSet.GetNumberOfReels(); i++)
            {
                inpt[i] = new int[1];
                inpt[i][0] = pSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(16);
                pSet.GetReel(i).SetReelPosition(inpt[i][0]);
            }
            pSet.CheatAllReels(inpt);
            pSet.SetReelsToCheat();
        }
        /// <summary>
        /// Has an effect only during free spins, where it leaves one spin remaining.
        /// </summary>
        void CheatKillFreeSpins(ButtonEvent e)
        {
            if (IsDoingFreeSpins)
            {
                SetNumberOfFreeSpins(1);
            }
        }

        /// <summary>
        /// Toggles the model's forced mystery feature and colours the last custom button to show
        /// its state.
        /// </summary>
        void CheatMysteryFeature(ButtonEvent e)
        {
            (mathModel as CheersAndBeersMathModel).CheatForceMysteryFeature = !(mathModel as CheersAndBeersMathModel).CheatForceMysteryFeature;
            pCheatWindow.SetCheatTextColor(pCheatWindow.GetLastCustomButtonIndex(), (mathModel as CheersAndBeersMathModel).CheatForceMysteryFeature);
        }
        #region Spin Logic (TriggeredEvent)
        /// <summary>
        /// Starts the mystery feature right after the spin when the math model reports one. During
        /// free spins it also draws a bottle orientation and direction for every reel before any
        /// reel lands.
        /// </summary>
        public override void SetupPostSpinVariables()
        {
            base.SetupPostSpinVariables();
            int i = 0;
            if ((mathModel as CheersAndBeersMathModel).WillTriggerMysteryFeature(IsDoingFreeSpins))
            {
                InitMysteryFeatureBonus();
                bDoingMysteryFeatureBonus = true;
            }
            if (IsDoingFreeSpins)
            {
                for (i = 0; i < nBottleOrientations.Length; i++)
                {
                    nBottleOrientations[i] = (mathModel as CheersAndBeersMathModel).GetSpinningWildsLandingOrientation();
                    nBottleDirection[i] = UnityEngine.Random.Range(0, 2);
                }
            }
        }
        #endregion //  Spin Logic (TriggeredEvent)

        #region Undefined Area
        /// <summary>
        /// Marks the spin time. On roughly one losing spin in ten (draw 9 from 0–9), when no voice
        /// line is playing and outside free spins, it plays a conversation that is not the same as
        /// the last one.
        /// </summary>
        protected override void HandleLosingSpin()
        {
            base.HandleLosingSpin();
            float now = PhantomUtil.PhantomGetTimeMS();
            fTimeLastSpin = now;
            if (!AreAnyVOsPlaying() && UnityEngine.Random.Range(0, 10) == 9 && !IsDoingFreeSpins)
            {
                iConversationVOChosen = UnityEngine.Random.Range(0, assetMap_CheersTwo.pSamples_Conversations.Length);
                if (iConversationVOChosen == iLastConversationVOChosen)
                {
                    // Moves off a repeated pick, wrapping at the conversation count from the enum.
                    iConversationVOChosen = (iConversationVOChosen + 1) % (int)NumberOfRandomConversations.CONVERSATIONS;
                }
                iLastConversationVOChosen = iConversationVOChosen;
                assetMap_CheersTwo.pSamples_Conversations[iConversationVOChosen].Play();
            }
        }
        /// <summary>
        /// Queues at most one voice line for this win, and only when none is playing and
        /// insta-spins is off. A five-of-a-kind B wins over a five-of-a-kind A, which wins over a
        /// mid-range win.
        /// </summary>
        public override void StartCountup(long winAmount)
        {
            base.StartCountup(winAmount);
            float fTimeRemainingOnBigWins = 0;
            float now = PhantomUtil.PhantomGetTimeMS();
            if (!AreAnyVOsPlaying() && !bInstaSpinsEnabled)
            {
                fTimeRemainingOnBigWins = GetTimeRemainingOnBigWinVOs();
                if (FivePayOfNormExists())
                {
                    // Five-of-a-kind lines wait for any big-win voice line to finish, plus 500 ms.
                    pSprite_Dummy.QueuePlaySound(now + fTimeRemainingOnBigWins + fWaitForFivePay, assetMap_CheersTwo.pSamples_NormFivePays[UnityEngine.Random.Range(0, assetMap_CheersTwo.pSamples_NormFivePays.Length)]);
                }
                else if (FivePayOfCliffExists())
                {
                    pSprite_Dummy.QueuePlaySound(now + fTimeRemainingOnBigWins + fWaitForFivePay, assetMap_CheersTwo.pSamples_CliffFivePays[UnityEngine.Random.Range(0, assetMap_CheersTwo.pSamples_CliffFivePays.Length)]);
                }
                else if (WinIsMidRange(winAmount) && UnityEngine.Random.Range(0, 2) == 1)
                {
                    // Mid-range wins get a line only half the time, and it waits just the 500 ms.
                    iMidWinVOChosen = UnityEngine.Random.Range(0, assetMap_CheersTwo.pSamples_NormSmallCelebrations.Length);
                    if (iMidWinVOChosen == iLastMidWinVOChosen)
                    {
                        iMidWinVOChosen = (iMidWinVOChosen + 1) % (int)NumberOfRandomConversations.SMALL_CELEBRATIONS;
                    }
                    iLastMidWinVOChosen = iMidWinVOChosen;
                    pSprite_Dummy.QueuePlaySound(now + fWaitForFivePay, assetMap_CheersTwo.pSamples_NormSmallCelebrations[iMidWinVOChosen]);
                }
            }
        }
        /// <summary>
        /// Blocks idle conversations until HandleFinishedPayout allows them again.
        /// </summary>
        protected override void HandleWinningSpin(long lWinAmount)
        {
            base.HandleWinningSpin(lWinAmount);
            float now = PhantomUtil.PhantomGetTimeMS();
            fTimeLastSpin = now;
            bShouldPlayIdle = false;
        }

        /// <summary>
        /// The bounds are exclusive. For example, a total bet of 100 qualifies wins from 301 to
        /// 999.
        /// </summary>
        bool WinIsMidRange(long lWinAmount)
        {
            return lWinAmount > GetTotalBetAmount(true) * 3 && lWinAmount < GetTotalBetAmount(true) * 10;
        }
        /// <summary>
        /// Above the large big-win tier, returns the length of the celebration voice line for the
        /// current level from the set chosen this spin. Lower tiers return 0 and add no delay.
        /// </summary>
        float GetTimeRemainingOnBigWinVOs()
        {
            if (originalIPCelebrations.GetCurrentCelebrationLevel() > (int)CelebrationType.BIG_CELEBRATION_LARGE)
            {
                int iCelebrationLevelVOChosen = ConvertCelebrationLevel(originalIPCelebrations.GetCurrentCelebrationLevel());
                if (iRandomCelebration == 1)
                {
                    return assetMap_CheersTwo.pSamples_NormCelebrations[iCelebrationLevelVOChosen].GetSampleLength();
                }
                else
                {
                    return assetMap_CheersTwo.pSamples_SpecialCelebrations[iCelebrationLevelVOChosen].GetSampleLength();
                }
            }
            else
            {
                return 0f;
            }
        }


        /// <summary>
        /// Returns 0 for level 6 and |level - 10| otherwise. For example, level 12 gives index 2
        /// and level 8 also gives 2.
        /// </summary>
        int ConvertCelebrationLevel(int iLevel)
        {
            return UnityEngine.Mathf.Abs((iLevel == 6) ? 0 : iLevel - 10);
        }

        /// <summary>
        /// True if any sample in the listed voice groups is playing.
        /// </summary>
        bool AreAnyVOsPlaying()
        {
            bool bAreVOsPlaying = false;
            bAreVOsPlaying = bAreVOsPlaying || AreAnySoundsInArrayPlaying(assetMap_CheersTwo.pSamples_MysteryFeature);
            bAreVOsPlaying = bAreVOsPlaying || AreAnySoundsInArrayPlaying(assetMap_CheersTwo.pSamples_ExpandingWilds);
            bAreVOsPlaying = bAreVOsPlaying || AreAnySoundsIn2DArrayPlaying(assetMap_CheersTwo.pSamples_SpinningWilds);
            bAreVOsPlaying = bAreVOsPlaying || AreAnySoundsInArrayPlaying(assetMap_CheersTwo.pSamples_NormFivePays);
            bAreVOsPlaying = bAreVOsPlaying || AreAnySoundsInArrayPlaying(assetMap_CheersTwo.pSamples_CliffFivePays);
            bAreVOsPlaying = bAreVOsPlaying || AreAnySoundsInArrayPlaying(assetMap_CheersTwo.pSamples_NormSmallCelebrations);
            bAreVOsPlaying = bAreVOsPlaying || AreAnySoundsInArrayPlaying(assetMap_CheersTwo.pSamples_BonusAnticipationVOs);
            bAreVOsPlaying = bAreVOsPlaying || AreAnySoundsInArrayPlaying(assetMap_CheersTwo.pSamples_TenFreeSpins);
            bAreVOsPlaying = bAreVOsPlaying || AreAnySoundsInArrayPlaying(assetMap_CheersTwo.pSamples_TwentyFreeSpins);
            bAreVOsPlaying = bAreVOsPlaying || AreAnySoundsInArrayPlaying(assetMap_CheersTwo.pSamples_FortyFreeSpins);
            bAreVOsPlaying = bAreVOsPlaying || AreAnySoundsInArrayPlaying(assetMap_CheersTwo.pSamples_Conversations);
            bAreVOsPlaying = bAreVOsPlaying || AreAnySoundsIn2DArrayPlaying(assetMap_CheersTwo.pSamples_IdleConversations);
            return bAreVOsPlaying;
        }
        /// <summary>
        /// Stops every sample in the same voice groups AreAnyVOsPlaying checks.
        /// </summary>
        void EndAllVOs()
        {
            EndAllSoundsInArray(assetMap_CheersTwo.pSamples_MysteryFeature);
            EndAllSoundsInArray(assetMap_CheersTwo.pSamples_ExpandingWilds);
            EndAllSoundsIn2DArray(assetMap_CheersTwo.pSamples_SpinningWilds);
            EndAllSoundsInArray(assetMap_CheersTwo.pSamples_NormFivePays);
            EndAllSoundsInArray(assetMap_CheersTwo.pSamples_CliffFivePays);
            EndAllSoundsInArray(assetMap_CheersTwo.pSamples_BonusAnticipationVOs);
            EndAllSoundsInArray(assetMap_CheersTwo.pSamples_TenFreeSpins);
            EndAllSoundsInArray(assetMap_CheersTwo.pSamples_TwentyFreeSpins);
            EndAllSoundsInArray(assetMap_CheersTwo.pSamples_FortyFreeSpins);
            EndAllSoundsInArray(assetMap_CheersTwo.pSamples_Conversations);
            EndAllSoundsIn2DArray(assetMap_CheersTwo.pSamples_IdleConversations);
            EndAllSoundsInArray(assetMap_CheersTwo.pSamples_NormSmallCelebrations);
        }
        void EndAllSoundsInArray(PhantomSample[] pSamples)
        {
            int i = 0;
            for (i = 0; i < pSamples.Length; i++)
            {
                pSamples[i].Stop();
            }
        }
        void EndAllSoundsIn2DArray(PhantomSample[][] pSamples)
        {
            int i = 0;
            int j = 0;
            for (i = 0; i < pSamples.Length; i++)
            {
                for (j = 0; j < pSamples[i].Length; j++)
                {
                    pSamples[i][j].Stop();
                }
            }
        }
        bool AreAnySoundsInArrayPlaying(PhantomSample[] pSamples)
        {
            int i = 0;
            bool bSoundPlaying = false;
            for (i = 0; i < pSamples.Length; i++)
            {
                bSoundPlaying = bSoundPlaying || pSamples[i].IsPlaying();
            }
            return bSoundPlaying;
        }
        bool AreAnySoundsIn2DArrayPlaying(PhantomSample[][] pSamples)
        {
            int i = 0;
            int j = 0;
            bool bSoundPlaying = false;
            for (i = 0; i < pSamples.Length; i++)
            {
                for (j = 0; j < pSamples[i].Length; j++)
                {
                    bSoundPlaying = bSoundPlaying || pSamples[i][j].IsPlaying();
                }
            }
            return bSoundPlaying;
        }

        /// <summary>
        /// Asks the set in play for its dummy paylines at the current bet and reports whether any
        /// of them is a five-symbol line of B pieces (3 or 4).
        /// </summary>
        bool FivePayOfNormExists()
        {
            PhantomArrayList<WinningLineInfo> list_DummiesInWinningLines = GetCurrentReelSet().GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
            int i = 0;
            for (i = 0; i < list_DummiesInWinningLines.Size(); i++)
            {
                if (list_DummiesInWinningLines.At(i).winningSymbolCount == 5)
                {
                    if (list_DummiesInWinningLines.At(i).GetWinningSymbol() == 3 ||
                        list_DummiesInWinningLines.At(i).GetWinningSymbol() == 4)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same check as FivePayOfNormExists, but for A pieces (1 or 2).
        /// </summary>
        bool FivePayOfCliffExists()
        {
            PhantomArrayList<WinningLineInfo> list_DummiesInWinningLines = GetCurrentReelSet().GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
            int i = 0;
            for (i = 0; i < list_DummiesInWinningLines.Size(); i++)
            {
                if (list_DummiesInWinningLines.At(i).winningSymbolCount == 5)
                {
                    if (list_DummiesInWinningLines.At(i).GetWinningSymbol() == 1 ||
                        list_DummiesInWinningLines.At(i).GetWinningSymbol() == 2)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Spins every active reel set without calling the base version. It also records analytics
        /// for the spin.
        /// </summary>
        public override void SpinActiveReels()
        {
            bool bMysteryFeature = (mathModel as CheersAndBeersMathModel).WillTriggerMysteryFeature(IsDoingFreeSpins);
            bool bSpinningFirstReel = true;
            bShouldPlayIdle = false;
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                HydraReelSet weiner = GetReelSet(i);
                weiner.m_bInstaSpinsEnabled = bInstaSpinsEnabled;
                if (weiner.GetIsActive())
                {
                    // Only the first active set gets the timed first-reel spin. When a mystery
                    // feature is coming, every set gets -1, so the reels keep going until
                    // UpdateMysteryFeatureBonus stops reel 0 and the landing chain stops the rest.
                    if (bSpinningFirstReel && !bMysteryFeature)
                    {
                        bSpinningFirstReel = false;
                        weiner.SpinAllReels(fFirstReelSpinDuration, mathModel);
                    }
                    else
                    {
                        weiner.SpinAllReels(-1, mathModel);
                    }
                }
            }

            RecordSlotAnalyticsThisSpin();
        }
        /// <summary>
        /// Queues bonuses before pay in a fixed order: the bonus-wild switch on every spin, then
        /// expanding wilds if a tap landed, free spins if at least three bonuses landed, and
        /// spinning wilds if a bottle landed during free spins.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);
            // Queued first so its init can convert mystery wilds on bonus cells before free spins
            // count and show those cells.
            AddBonusWildBonus(theQueue);

            // EXPANDING WILDS

            if (DidExpandingWildsHappen())
            {
                AddExpandingWildsBonusToQueue(theQueue);
            }
            // FREE SPINS
            if (ShouldDoFreeSpins())
            {
                AddFreeSpinsBonus(theQueue);
            }

            // SPINNING WILDS

            if (IsDoingFreeSpins && SpinningWildIsOnReels())
            {
                AddSpinningWildsBonus(theQueue);
            }
        }
        /// <summary>
        /// Adds the free-spin outro after pays once the last free spin has been used.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);

            // FREE SPINS OUTRO
            if (ShouldDoFreeSpinsOutro())
            {
                AddFreeSpinsTransOutBonus(theQueue);
            }
        }
        /// <summary>
        /// Counts bottle symbols (16) on the free set, passing false where ShouldDoFreeSpins passes
        /// true.
        /// </summary>
        bool SpinningWildIsOnReels()
        {
            return GetFreeReelSet().GetTotalNumberOfSymbolsOnReels(16, false) > 0;
        }
        /// <summary>
        /// Queues three entries: the trans-in bonus, the free-spin task with the spin count from
        /// the math model, and a short delay bonus. The first two are kept in bInfoTransIn and
        /// bInfoFreeSpins for InitBonusWildSwitch.
        /// </summary>
        protected void AddFreeSpinsBonus(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bInfo = new BonusInformation();
            bInfo.bHideHUDItems = false;
            bInfo.bNeedsToShowPaylineInfo = false;
            bInfo.eTaskType = BonusRoundTasks.BONUS;
            bInfo.iUniqueID = 1;// (int)BonusList.FREE_SPINS_TRANS_IN;
            // Shows the triggered state for 3000 ms, during which InitFreeSpinsTransInTriggered
            // plays the bonus pays, or 0 ms with insta-spins.
            bInfo.fTimeToShowTriggered = bInstaSpinsEnabled ? 0 : 3000.0f;
            bInfo.fTimeToTransitionOutOf = 0;
            bInfo.m_bUsePayoutTaskQueue = false;
            bInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            bInfoTransIn = bInfo;
            AddBonusToQueue(bInfo, theQueue);

            BonusInformation bInfoFree = new BonusInformation();
            bInfoFree.eTaskType = BonusRoundTasks.FREE_SPINS;
            bInfoFree.iUniqueID = 0;// (int)BonusList.FREE_SPINS;
            bInfoFree.fTimeToShowTriggered = 0;
            bInfoFree.fTimeToTransitionOutOf = 0;
            bInfoFree.iFreeSpinCount = mathModel.GetNumberOfInitialFreeSpins(GetMainReelSet().GetTotalNumberOfSymbolsOnReels(17 /* BONUS SYMBOL */) + GetMainReelSet().GetTotalNumberOfSymbolsOnReels(18 /* WILD BONUS SYMBOL*/));
            bInfoFree.bNeedsToShowPaylineInfo = true;
            bInfoFree.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            bInfoFreeSpins = bInfoFree;
            AddBonusToQueue(bInfoFree, theQueue);

            // The delay entry waits 2000 ms (0 with insta-spins) and then ends at once through
            // InitFreeSpinsDelay.
            BonusInformation bInfoOutro = new BonusInformation();
            bInfoOutro.bHideHUDItems = false;
            bInfoOutro.eTaskType = BonusRoundTasks.BONUS;
            bInfoOutro.iUniqueID = 2;// (int)BonusList.FREE_SPINS_DELAY;
            bInfoOutro.fTimeToShowTriggered = bInstaSpinsEnabled ? 0 : 2000.0f;
            bInfoOutro.fTimeToTransitionOutOf = 0;
            AddBonusToQueue(bInfoOutro, theQueue);
        }
        void AddFreeSpinsTransOutBonus(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bInfo = new BonusInformation();
            bInfo.bHideHUDItems = false;
            bInfo.bNeedsToShowPaylineInfo = false;
            bInfo.eTaskType = BonusRoundTasks.BONUS;
            bInfo.iUniqueID = 3;// (int)BonusList.FREE_SPINS_TRANS_OUT;
            bInfo.fTimeToShowTriggered = 0;
            bInfo.fTimeToTransitionOutOf = 0;
            bInfo.m_bUsePayoutTaskQueue = false;
            bInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(bInfo, theQueue);
        }
        void AddBonusWildBonus(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bInfo = new BonusInformation();
            bInfo.bHideHUDItems = false;
            bInfo.bNeedsToShowPaylineInfo = false;
            bInfo.eTaskType = BonusRoundTasks.BONUS;
            bInfo.iUniqueID = 7;// (int)BonusList.BONUS_WILD_SWITCH;
            bInfo.fTimeToShowTriggered = 0;
            bInfo.fTimeToTransitionOutOf = 0;
            bInfo.m_bUsePayoutTaskQueue = false;
            bInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(bInfo, theQueue);
        }
        /// <summary>
        /// True as soon as any visible cell on the set in play holds a tap symbol.
        /// </summary>
        bool DidExpandingWildsHappen()
        {
            HydraReelSet pSet = GetReelSet(GetAppropriateReelSetID());
            int i = 0;
            int j = 0;
            // Loops to check for all tap symbols
            for (i = 0; i < 5; i++)
            {
                for (j = 1; j <= 4; j++)
                {
                    if (IsTapSymbol(pSet.GetHydraSymbolImage(i, j).GetIndex()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds one SPECIFIC_SYMBOLS line from every visible cell holding iSymbolType or a
        /// wild-bonus symbol, and flags each reel involved. The line is added to the set only when
        /// the bonus shows payline info, which is true for the free-spin entry and false for the
        /// trans-in entry.
        /// </summary>
        void SetWinningLinesForBonus(BonusInformation pBonusInfo, HydraReelSet pSet, int iSymbolType)
        {
            PhantomArrayList<HydraSymbol> bonusSymbols = new PhantomArrayList<HydraSymbol>();
            HydraSymbol symbol = null;
            int i, j;
            WinningLineInfo newLine = new WinningLineInfo();
            newLine.winningLineType = pBonusInfo.line.winningLineType;
            for (i = 0; i < pSet.GetNumberOfReels(); i++)
            {
                for (j = 1; j < pSet.GetNumberOfVisibleRowsForReel(i) + 1; j++)
                {
                    symbol = pSet.GetHydraSymbolImage(i, j);
                    if (symbol.GetIndex() == iSymbolType || symbol.GetIndex() == (int)DataSymbolTypes.WILD_BONUS_SYMBOL)
                    {
                        newLine.AddSymbolOfInterest(i, j);
                        newLine.SetWinningHydraSymbol(symbol);
                        bonusSymbols.Add(symbol);
                        bReelTriggeredBonus[i] = true;
                    }
                }
            }

            newLine.winningSymbolCount = bonusSymbols.Size();
            newLine.SetSymbolsInPayline(bonusSymbols);
            // An orange paybox marks the bonus cells.
            newLine.payboxColor = new PhantomColor(253 / 255f, 140 / 255f, 0 / 255f, 1);

            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                pSet.AddWinningLine(newLine);
            }
            pBonusInfo.line = newLine;
        }
        #endregion // Undefined Area

        #region Paychart Functions
        /// <summary>
        /// Opening the paychart blocks idle conversations; closing it allows them again and
        /// restarts both idle clocks from that moment.
        /// </summary>
        public override void HandleOpenPaycharts()
        {
            base.HandleOpenPaycharts();
            assetMap_HydraBase.pSample_ButtonClick.Play();
            bShouldPlayIdle = false;
        }
        public override void HandleClosePaycharts(SlotEvent e)
        {
            base.HandleClosePaycharts(e);
            float now = PhantomUtil.PhantomGetTimeMS();
            assetMap_HydraBase.pSample_ButtonClick.Play();
            bShouldPlayIdle = true;
            fLastIdleConversation = now;
            fTimeLastSpin = now;
        }
        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }
        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }
        #endregion // Paychart Functions

        #region Music Functions
        public override PhantomSample GetIntroMusic()
        {
            return assetMap_CheersTwo.pSample_CIntroPiano;
        }

        public override PhantomSample GetStoryboardMusicSample()
        {
            return assetMap_CheersTwo.pSample_CStoryboard;
        }
        public override PhantomSample GetAmbientStoryboardMusicSample()
        {
            return assetMap_CheersTwo.pSample_CStoryboardAmb;
        }
        /// <summary>
        /// Zero lengths make the base class change modes without fades; these comps and music
        /// handle the transitions themselves.
        /// </summary>
        public override float GetTransitionIntoFreeSpinsFadeDuration()
        {
            return 0;
        }
        protected override float GetTransitionOutOfBonusRoundDuration()
        {
            return 0;
        }

        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 0;
        }
        protected override float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            return 0;
        }

        #endregion // Music Functions
        /// <summary>
        /// Reel set 1 during free spins, 0 otherwise.
        /// </summary>
        protected int GetAppropriateReelSetID()
        {
            return (IsDoingFreeSpins) ? 1 : 0;
        }

        /// <summary>
        /// The dashboard top is the height of coordinate rect 0.
        /// </summary>
        public override float GetYCoordForTheTopOfDashboard()
        {
            return assetMap_CheersTwo.pCoordLoader.GetRect(0).h;
        }

        #region Bonus Management
        /// <summary>
        /// Counts bonus and wild-bonus symbols on the main set. For example, two bonus symbols and
        /// one wild bonus make 3, which triggers free spins unless they are already running.
        /// </summary>
        bool ShouldDoFreeSpins()
        {
            return GetMainReelSet().GetTotalNumberOfSymbolsOnReels(17, true) + GetMainReelSet().GetTotalNumberOfSymbolsOnReels(18, true) >= 3 && !IsDoingFreeSpins;
        }
        /// <summary>
        /// True when free spins are running and none remain.
        /// </summary>
        bool ShouldDoFreeSpinsOutro()
        {
            return (m_iNumberOfFreeSpins == 0 && IsDoingFreeSpins);
        }
        HydraReelSet GetCurrentReelSet()
        {
            return IsDoingFreeSpins ? GetFreeReelSet() : GetMainReelSet();
        }
        HydraReelSet GetMainReelSet()
        {
            return GetReelSet(0);
        }
        HydraReelSet GetFreeReelSet()
        {
            return GetReelSet(1);
        }

        #region Functions That Add Bonuses To Queue
        /// <summary>
        /// Each helper queues one bonus whose id selects its delegates in the init and update
        /// tables.
        /// </summary>
        void AddExpandingWildsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bInfo = new BonusInformation();
            bInfo.bHideHUDItems = false;
            bInfo.iUniqueID = 4;// (int)BonusList.EXPANDING_WILDS;
            bInfo.fTimeToShowTriggered = 0;
            bInfo.fTimeToTransitionOutOf = 0;
            AddBonusToQueue(bInfo, theQueue);
        }
        void AddSpinningWildsBonus(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bInfo = new BonusInformation();
            bInfo.bHideHUDItems = false;
            bInfo.iUniqueID = 6;// (int)BonusList.SPINNING_WILDS;
            bInfo.fTimeToShowTriggered = 0;
            bInfo.fTimeToTransitionOutOf = 0;
            AddBonusToQueue(bInfo, theQueue);
        }

        void AddMysteryFeatureBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bInfo = new BonusInformation();
            bInfo.bHideHUDItems = false;
            bInfo.iUniqueID = 5;// (int)BonusList.MYSTERY_FEATURE;
            bInfo.fTimeToShowTriggered = 0;
            bInfo.fTimeToTransitionOutOf = 0;
            AddBonusToQueue(bInfo, theQueue);
        }
        #endregion // Functions That Add Bonuses To Queue

        #region Bonus Functions Overrided From HydraSlotGame

        /// <summary>
        /// Runs the init delegate for the current bonus id, if there is one.
        /// </summary>
        public override void InitBonus()
        {
            if (myBonusInitFunctions[GetCurrentBonusID()] != null)
            {
                myBonusInitFunctions[GetCurrentBonusID()]();
            }
        }

        /// <summary>
        /// Only the free-spins trans-in has extra work while its triggered state is shown.
        /// </summary>
        public override void InitBonusTriggered()
        {
            BonusList bID = (BonusList)GetCurrentBonusID();
            switch (bID)
            {
                case BonusList.FREE_SPINS_TRANS_IN:

                    InitFreeSpinsTransInTriggered();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Updates the game layers and objects during bonuses before the bonus's own update
        /// delegate polls its timers.
        /// </summary>
        public override void UpdateBonus()
        {
            base.UpdateBonus();
            UpdateGameLayers();
            UpdateGameObjects();
            if (myBonusUpdateFunctions[GetCurrentBonusID()] != null)
            {
                myBonusUpdateFunctions[GetCurrentBonusID()]();
            }
        }
        #endregion // end Bonus Functions Overrided From HydraSlotGame

        #region Bonus Init, Update, and Clean Up Functions
        #region Expanding Wilds
        /// <summary>
        /// For each main-set reel with a tap, hides the tap symbol, plays its activation and
        /// streams, and fills the reel with beer from the tap's row. Wild overlays fade in row by
        /// row, and a wait of about 2500 ms is queued before UpdateExpandingWildsBonus converts the
        /// reel.
        /// </summary>
        void InitExpandingWildsBonus()
        {
            int i = 0;
            int iBaseTimeToLockInReels = 250; // Length of the beer rise
            int iBaseTimeToFizzInNewSymbols = 250; // Length of beer fizz
            int iChanceForConversation = UnityEngine.Random.Range(0, 100);
            float now = PhantomUtil.PhantomGetTimeMS();
            // 1500 ms plus 750 ms, so the fill sound starts fading at 2250 ms and the wait ends
            // about 250 ms later.
            float nowPlusRiseAndWait = now + 1500 + 750.0f;
            iExpandingWildsVOChosen = UnityEngine.Random.Range(0, assetMap_CheersTwo.pSamples_ExpandingWilds.Length);
            HydraReelSet pSet = GetReelSet(0);

            if (iExpandingWildsVOChosen == iLastExpandingWildsVOChosen)
            {
                // Moves off a repeated pick, wrapping over six lines.
                iExpandingWildsVOChosen = (iExpandingWildsVOChosen + 1) % 6;
            }
            iLastExpandingWildsVOChosen = iExpandingWildsVOChosen;

            // The expanding-wilds line plays only on a draw above 30, and only once a
            // conversation, a mid-win line and a mystery line have each been chosen before and
            // none of them is still playing.
            if (iChanceForConversation > 30 && iLastConversationVOChosen != -1 && !assetMap_CheersTwo.pSamples_Conversations[iLastConversationVOChosen].IsPlaying() &&
                    iLastMidWinVOChosen != -1 && !assetMap_CheersTwo.pSamples_NormSmallCelebrations[iLastMidWinVOChosen].IsPlaying() &&
                    iLastMysteryVOChosen != -1 && !assetMap_CheersTwo.pSamples_MysteryFeature[iLastMysteryVOChosen].IsPlaying())
            {
                EndAllVOs();
                assetMap_CheersTwo.pSamples_ExpandingWilds[iExpandingWildsVOChosen].Play();
            }

            for (i = 0; i < 5; i++)
            {
                if (pSet.GetNumberOfSymbolsOnReel(i, (int)DataSymbolTypes.TAP_SYMBOL) > 0)
                {
                    int iRow = GetMainReelSet().GetSymbolRowOnReel(i, (int)DataSymbolTypes.TAP_SYMBOL);
                    pSprites_TapLand[i].QueueFade(now, 1.0f, 0.0f, 500);
                    // The tap symbol is hidden while the activation plays in its place, and shown
                    // again in UpdateExpandingWildsBonus.
                    pSet.GetReel(i).GetReelSymbol(iRow).SetVisibility(false);
                    pSprites_TapActivate[i].SetCurrentTile(0);
                    pSprites_TapActivate[i].QueueStartAnimation(now);
                    pSprites_TapActivate[i].SetFadeLevel(1.0f);
                    pSprites_TapStreams[i].SetMidPosition(pSprites_TapLand[i].GetMidPosition());
                    pSprites_TapStreams[i].QueueStartAnimation(now + iBaseTimeToLockInReels);
                    // A tap lower on the reel fills sooner. For example, a tap at row 4 starts at
                    // now + 250 + 250 = now + 500, and a tap at row 1 starts at now + 1250.
                    pSprites_BeerFill[i].QueueFade(now + iBaseTimeToLockInReels + iBaseTimeToFizzInNewSymbols * (5 - iRow), 0.0f, 0.5f, 0.0f);
                    pSprites_BeerFill[i].QueueStartAnimation(now + iBaseTimeToLockInReels + iBaseTimeToFizzInNewSymbols * (5 - iRow));
                    pSprites_BeerFillParticles[i].QueueStartAnimation(now + iBaseTimeToLockInReels + iBaseTimeToFizzInNewSymbols * (5 - iRow));
                    pSprites_BeerFillFoam[i].QueueStartAnimation(now + iBaseTimeToLockInReels + iBaseTimeToFizzInNewSymbols * (5 - iRow));

                    // Spawn wilds on each tall symbol.
                    FadeInWildsOnReel(i, iBaseTimeToFizzInNewSymbols, now + iBaseTimeToLockInReels + iBaseTimeToFizzInNewSymbols * (5 - iRow));
                }
            }
            pSprite_Sounds.QueuePlaySound(now, assetMap_CheersTwo.pSample_CBeerFill);
            pSprite_Sounds.QueueFadeOutSound(nowPlusRiseAndWait, 250.0f, assetMap_CheersTwo.pSample_CBeerFill, false);
            if (!bInstaSpinsEnabled)
            {
                // With insta-spins no wait is queued. A click can also clear this wait through
                // HandleBonusInput.
                pSprite_ExpandingWildsTimer.QueueDummyAction(nowPlusRiseAndWait, 250.0f);
            }
        }
        /// <summary>
        /// Stops the expanding-wilds line and, on every tap reel, ends streams and particles, fades
        /// out the activation, restarts the foam, and holds the fill on a fixed tile at half
        /// opacity.
        /// </summary>
        void EndExpandingWildRelatedAnimationsAndSounds()
        {
            float now = PhantomUtil.PhantomGetTimeMS();
            int i = 0;
            HydraReelSet pSet = GetReelSet(0);
            assetMap_CheersTwo.pSamples_ExpandingWilds[iExpandingWildsVOChosen].Stop();

            for (i = 0; i < 5; i++)
            {
                if (pSet.GetNumberOfSymbolsOnReel(i, (int)DataSymbolTypes.TAP_SYMBOL) > 0)
                {
                    pSprites_TapStreams[i].ClearActionsQueue();
                    pSprites_TapStreams[i].QueueKillParticles(now);
                    pSprites_TapActivate[i].ClearActionsQueue();
                    pSprites_TapActivate[i].QueueFade(now, 1.0f, 0.0f, 500);
                    pSprites_BeerFill[i].ClearActionsQueue();
                    pSprites_BeerFill[i].SetCurrentTile(34);
                    pSprites_BeerFill[i].SetFadeLevel(0.5f);
                    pSprites_BeerFillParticles[i].ClearActionsQueue();
                    pSprites_BeerFillParticles[i].QueueKillParticles(now);
                    pSprites_BeerFillFoam[i].ClearActionsQueue();
                    pSprites_BeerFillFoam[i].QueueStartAnimation(now);
                    pSprites_BeerFill[i].SetCurrentTile(34);
                }
            }

            pSprite_Sounds.QueueStopSound(now, assetMap_CheersTwo.pSample_CBeerFill);
        }

        /// <summary>
        /// A click skips the expanding-wilds wait, or the spinning-wilds wait on pSprite_Dummy,
        /// while those features have symbols showing.
        /// </summary>
        public override void HandleBonusInput()
        {
            base.HandleBonusInput();
            if (DidExpandingWildsHappen() && PhantomUtil.IsMouseButtonUp())
            {
                pSprite_ExpandingWildsTimer.ClearActionsQueue();
            }
            if (SpinningWildIsOnReels() && PhantomUtil.IsMouseButtonUp())
            {
                pSprite_Dummy.ClearActionsQueue();
            }


        }

        /// <summary>
        /// After the wait, shows the hidden symbols again and turns every cell on each tap reel
        /// into a wild. Cells already marked wild, and a tap cell holding a mystery wild, also get
        /// a 2x payline and wild-only multiplier with the 2x badge. Then wild marks are cleared and
        /// control returns.
        /// </summary>
        void UpdateExpandingWildsBonus()
        {
            int i = 0, j = 0;
            int iSymAtSpot = (int)DataSymbolTypes.TAP_SYMBOL;
            float now = PhantomUtil.PhantomGetTimeMS();
            HydraReelSet pSet = GetReelSet(0);
            if (pSprite_ExpandingWildsTimer.ActionsComplete())
            {
                EndExpandingWildRelatedAnimationsAndSounds();

                for (i = 0; i < 5; i++)
                {
                    if (pSet.GetNumberOfSymbolsOnReel(i, (int)DataSymbolTypes.TAP_SYMBOL) > 0)
                    {
                        for (j = 1; j <= 4; j++)
                        {
                            iSymAtSpot = pSet.GetSymbolImageIndex(i, j);
                            HydraSymbol pSym = pSet.GetReel(i).GetReelSymbol(j);
                            pSym.SetVisibility(true);
                            if (bWildAtSpot[i][j] || (IsTapSymbol(iSymAtSpot) && bBeerOnTap[i]))
                            {
                                pSprites_Wild2x[i][j].SetFadeLevel(1.0f);
                                pSprites_Wild2x[i][j].QueueStartAnimation(now);
                                ChangeSymbolToWild(pSet, i, j);

                                // SET 2X behavior
                                pSym = pSet.GetReel(i).GetReelSymbol(j);
                                // The multiplier is set on the symbol fetched after the type
                                // change, so it lands on the wild that now occupies the cell.
                                pSym.SetPaylineMultiplierBehavior(2, true);
                                pSym.SetWildOnlyMultiplierBehavior(2, true);
                            }
                            else
                            {
                                ChangeSymbolToWild(pSet, i, j);
                            }
                        }
                    }
                }
                // The cells are now real wilds, so the marks and overlays are cleared before pays
                // are evaluated.
                ResetWildOverlay();
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Fades overlays in from row 4 up to row 1, each at fInterval * (5 - row) after
        /// fStartTime. For example, with start 500 and interval 250, row 4 begins at 750 and row 1
        /// at 1500.
        /// </summary>
        void FadeInWildsOnReel(int iReel, float fInterval, float fStartTime)
        {
            int i = 1;
            for (i = 4; i >= 1; i--)
            {
                if (GetMainReelSet().GetSymbolImageIndex(iReel, i) != 15 || !bWildAtSpot[iReel][i])
                {
                    pSprites_WildAnimOverlay[iReel][i].QueueFade(fStartTime + fInterval * (5 - i), 0.0f, 1.0f, fInterval);
                }
            }
        }

        void ChangeSymbolToWild(HydraReelSet pSet, int iReel, int iRow)
        {
            pSet.SetSymbolType(iReel, iRow, (int)DataSymbolTypes.WILD_SYMBOL);
        }
        /// <summary>
        /// Bonus and wild-bonus cells keep their type but act wild, so they still count toward the
        /// bonus totals that ShouldDoFreeSpins reads. Their static overlay is dropped, and any
        /// other cell becomes a plain wild.
        /// </summary>
        void ChangeSymbolToWildBehavior(HydraReelSet pSet, int iReel, int iRow)
        {
            if (pSet.GetSymbolImageIndex(iReel, iRow) == 17 || pSet.GetSymbolImageIndex(iReel, iRow) == 18)
            {
                pSet.GetReel(iReel).GetReelSymbol(iRow).SetWildBehavior(true, true);
                pSprites_WildOverlay[iReel][iRow].ClearActionsQueue();
                pSprites_WildOverlay[iReel][iRow].SetFadeLevel(0);
            }
            else
            {
                ChangeSymbolToWild(pSet, iReel, iRow);
            }
        }
        #endregion // Expanding Wilds

        #region Mystery Feature Wilds
        /// <summary>
        /// Gets this spin's mystery-wild cells (from the cheat configuration if one is picked),
        /// plays a fresh mystery line after silencing the rest, and marks each cell wild with its
        /// overlay fading in 500 ms later. It also starts the beer slide and clink effects and, in
        /// normal mode, waits for the slide comp's length.
        /// </summary>
        void InitMysteryFeatureBonus()
        {
            int i = 0, j = 0, k = 0;
            float now = PhantomUtil.PhantomGetTimeMS();
            float fWildStart = 0;
            list_MysteryWildPositions = (mathModel as CheersAndBeersMathModel).GetListOfMysteryWildLocations();
            iMysteryVOChosen = UnityEngine.Random.Range(0, assetMap_CheersTwo.pSamples_MysteryFeature.Length);

            // Cheating win config if enabled
            if (iMystCheatConfig >= 0)
            {
                list_MysteryWildPositions = (mathModel as CheersAndBeersMathModel).GetCheatListOfMysteryWildLocations(iWildConfigsForProto[iMystCheatConfig]);
            }
            if (iMysteryVOChosen == iLastMysteryVOChosen)
            {
                // Moves off a repeated pick, wrapping over three lines.
                iMysteryVOChosen = (iMysteryVOChosen + 1) % 3;
            }
            iLastMysteryVOChosen = iMysteryVOChosen;
            EndAllVOs();
            assetMap_CheersTwo.pSamples_MysteryFeature[iMysteryVOChosen].Play();
            for (i = 0; i < list_MysteryWildPositions.Count; i++)
            {
                j = list_MysteryWildPositions[i].reel;
                k = list_MysteryWildPositions[i].row;
                fWildStart = 500.0f;

                // ANIMATE SPRITES
                pSprites_WildAnimOverlay[j][k].QueueFade(now + fWildStart, 0.0f, 1.0f, 250.0f);
                bWildAtSpot[j][k] = true;

            }
            pSprites_BeerSlide.QueueStartAnimation(now);
            pSprites_BeerSlideComp.SetCurrentTile(0);
            pSprites_BeerSlideComp.SetFadeLevel(1.0f);
            pSprites_BeerSlideComp.QueueStartAnimation(now);
            
            pSprite_ClinkingBeers.QueueStartAnimation(now);
            pSprite_Sounds.QueuePlaySound(now, assetMap_CheersTwo.pSample_CBeerSlideStart);
            pSprite_Sounds.QueuePlaySound(now+200.0f, assetMap_CheersTwo.pSample_CBeerSlideLoop);
            if (!bInstaSpinsEnabled)
            {
                pSprite_MysteryFeatureTimer.QueueDummyAction(now, pSprites_BeerSlideComp.GetAEComp().GetAnimationDuration());
            }
        }
        /// <summary>
        /// Ends the slide, clink and loop sound early or on time, and snaps every mystery overlay
        /// to full so the wilds are visible when the reels stop.
        /// </summary>
        void FinishMysteryFeatureAnimations()
        {
            int i = 0, j = 0, k = 0;
            float now = PhantomUtil.PhantomGetTimeMS();
            pSprites_BeerSlide.ClearActionsQueue();
            pSprites_BeerSlide.QueueKillParticles(now);
            pSprites_BeerSlideComp.ClearActionsQueue();
            pSprites_BeerSlideComp.SetFadeLevel(0.0f);
            pSprite_ClinkingBeers.ClearActionsQueue();
            pSprite_ClinkingBeers.QueueKillParticles(now);
            for (i = 0; i < list_MysteryWildPositions.Count; i++)
            {
                j = list_MysteryWildPositions[i].reel;
                k = list_MysteryWildPositions[i].row;

                // ANIMATE SPRITES
                pSprites_WildAnimOverlay[j][k].ClearActionsQueue();
                pSprites_WildAnimOverlay[j][k].SetFadeLevel(1.0f);

            }
                pSprite_Sounds.QueueStopSound(now, assetMap_CheersTwo.pSample_CBeerSlideLoop);
            bDoingMysteryFeatureBonus = false;
        }
        /// <summary>
        /// After the base work, applies the mystery cells to the symbols and clears pay effects.
        /// </summary>
        public override void ClearOverlaysAndSetSymbolTypes()
        {
            base.ClearOverlaysAndSetSymbolTypes();
            ClearMysteryFeatureOverlays();
            ResetAllPayAnimations();
        }
        /// <summary>
        /// Applies each remaining mystery cell to the main set: fixes any tall half first, then
        /// either flags the reel's tap for 2x or makes the cell act as a wild.
        /// </summary>
        void ClearMysteryFeatureOverlays()
        {
            int i = 0, j = 0, k = 0;
            HydraReelSet pSet = GetReelSet(0);
            for (i = 0; i < list_MysteryWildPositions.Count; i++)
            {
                j = list_MysteryWildPositions[i].reel;
                k = list_MysteryWildPositions[i].row;
                Set1TallOfSymbol(j, k, pSet);
                if (IsTapSymbol(pSet.GetSymbolImageIndex(j, k)))
                {
                    bBeerOnTap[j] = true;
                }
                else
                {
                    ChangeSymbolToWildBehavior(pSet, j, k);
                }

            }
        }    
        /// <summary>
        /// During a skill stop, finishes the mystery feature at once instead of waiting for its
        /// timer.
        /// </summary>
        public override void DoSkillStop()
        {
            base.DoSkillStop();
            if (m_bDoingSkillStop)
            {
                FinishMysteryFeatureAnimations();
            }
        }
        /// <summary>
        /// Once the slide timer completes, finishes the feature and stops reel 0 with no delay.
        /// That first landing then chains the remaining stops through HandleReelLandedEvent.
        /// </summary>
        void UpdateMysteryFeatureBonus()
        {
            HydraReelSet pSet = GetReelSet(0);
            if (pSprite_MysteryFeatureTimer.ActionsComplete())
            {
                FinishMysteryFeatureAnimations();
                pSet.StopReel(0, 0.0f);
            }
        }
        #endregion // Mystery Feature Wilds

        #region Free Spins
        /// <summary>
        /// Needs no animation of its own: the 2000 ms triggered time set in AddFreeSpinsBonus is
        /// the whole delay, so it returns control straight away.
        /// </summary>
        void InitFreeSpinsDelay()
        {
            CheckPayoutStatus();
        }
        #endregion // Free Spins

        /// <summary>
        /// Keeps the math model's cheat flag in step with the global cheating setting each time it
        /// is toggled.
        /// </summary>
        public override void HandleToggleCheating(SlotEvent e)
        {
            base.HandleToggleCheating(e);
            if (mathModel != null)
            {
                (mathModel as CheersAndBeersMathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
            }
        }
        #endregion //Bonus Init, Update, and Clean Up Functions
        #endregion // Bonus Management
    }
}
