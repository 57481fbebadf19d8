/*
 * Runs one five-reel, three-row slot game on top of HydraReelSlotGame, with two reel sets: set 0
 * for base spins and set 1 for free spins. The Init* overrides build, in the order the base class
 * calls them, the asset maps, math model, symbols, reel sets, sprites, celebrations and infotexts.
 * During a spin, the reel-landed callback stops the reels one after another, counts symbol 9 and
 * bonus symbol 8, and drives landing effects, anticipation and the two progressive win meters.
 * After the pays, bonus rounds are queued as BonusInformation entries keyed by BONUS_IDS.
 * InitBonus and UpdateBonus then dispatch to Init/Update pairs that mostly wait on
 * pSprite_BonusTimer before calling CheckPayoutStatus. The pick-em bonus runs its own substate
 * machine, and its result in iLastPrizeValue and bIsWildPicked sets the number of free spins.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Error;
using RENNOTIA.Foundation.Slot.EventSystem;
using RENNOTIA.Foundation.Slot.Interpreter;
using RENNOTIA.Foundation.Slot.Payout;
using Unity.IL2CPP.CompilerServices;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitVolcano {

    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public partial class QuickHitVolcanoSlotGame : HydraReelSlotGame {
        /// <summary>
        /// Reads from assetMapQHVolcano, which stays null until InitAssetBundles has run, so
        /// nothing may ask for the intro music before the bundles are loaded.
        /// </summary>
        public override PhantomSample GetIntroMusic()
        {
            return assetMapQHVolcano.pSample_QHV_Intro;
        }

        /// <summary>
        /// Both arrays are indexed by symbol id and filled in InitSymbolLists. The main set uses
        /// ids 0 to 9. The free set has one more slot because it adds id 10, which is configured
        /// there as a scatter that also behaves as a wild.
        /// </summary>
        private HydraSymbol[] pSymbols_Main = new HydraSymbol[10];
        private HydraSymbol[] pSymbols_Free = new HydraSymbol[11];

        /// <summary>
        /// Holds every texture, composition, particle, sample, font and coordinate rect used below;
        /// almost every method dereferences it, so it must be created before anything else here
        /// runs.
        /// </summary>
        private QuickHitVolcanoAssetMap assetMapQHVolcano;

        /// <summary>
        /// Points to the same object as mathModel, only typed as QuickHitVolcanoMathModel. It is
        /// assigned at the end of InitMathModel, and InitInterpreterData and InitSymbolLists rely
        /// on it already being set.
        /// </summary>
        private QuickHitVolcanoMathModel pMathModelQHVolcano;
        private HydraVelranexAssetMap pAssetMap_Velranex;

        public CoordLoader pCoordLoader;
        public MathLoader pMathLoader;

        /// <summary>
        /// These sprites are created in InitPhantomSprites and stay null before that. The render
        /// and update overrides draw or tick them without null checks, so those overrides may run
        /// only after sprite initialisation.
        /// </summary>
        private PhantomSprite pSprite_ReelPlate;
        private PhantomSprite pSprite_ReelFrame;
        private PhantomSprite pSprite_ForeGroundFrame;
        private PhantomSprite pSprite_AmbientAnimation;
        private PhantomSprite pSprite_PickemAmbientAnimation;
        private PhantomSprite pSprite_BigWinAnimation;
        private PhantomSprite pSprite_PickemBackground;
        private PhantomSprite pSprite_PickemParticleVolcano;
        private PhantomSprite pSprite_FSReelPlate;
        private PhantomSprite pSprite_FSReelFrame;
        private PhantomSprite pSprite_FSIntro;
        private PhantomSprite pSprite_FSOutro;
        private PhantomSprite pSprite_FSTallyYouWon;
        private PhantomSprite pSprite_FSParticleVolcano;
        private PhantomSprite pSprite_BonusTimer;
        private PhantomSprite pSprite_ProgMeter_WinnerAnimLeft;
        private PhantomSprite pSprite_ProgMeter_WinnerAnimRight;

        /// <summary>
        /// These particle sprites are injected into composition layers with
        /// ReplaceLayerWithPhantomSprite. Once injected, they play and fade together with their
        /// host composition as well as through the calls made on them directly.
        /// </summary>
        private PhantomSprite pSprite_ParticlePickemIntro;
        private PhantomSprite pSprite_ParticleFSintro;
        private PhantomSprite pSprite_ParticlePickemPrizePick;
        private PhantomSprite pSprite_ParticlePickemPrizePickFire;
        private PhantomSprite pSprite_ParticleWinMeterLeft;
        private PhantomSprite pSprite_ParticleWinMeterRight;

        private PhantomSprite pSprite_ParticleFSTallyYouWon;
        private PhantomSprite pSprite_ParticleFSAmbient;
        private PhantomSprite pSprite_ParticleFSOutro;

        /// <summary>
        /// Base-game loop music. StartStoryboardMusic fades it in only outside free spins,
        /// StopAllAmbientSounds stops it, and UpdateGameObjects ticks it every frame.
        /// </summary>
        private AmbientMusicController pAmbienceController_BaseGame;

        /// <summary>
        /// Cycles two special-event entries, both of which share one placeholder sprite. The
        /// visible work happens in ShowInfotext and HideInfotext, which receive the entry index 0
        /// or 1.
        /// </summary>
        private SpecialEventInfotext pInfoText_Base;
        protected HydraInfotext pInfoText_FreeSpin;

        /// <summary>
        /// Each side cycles three entries, re-checked when a spin ends. Showing entry N calls
        /// ChangeTileLeft or ChangeTileRight with N, which switches the progressive tier displayed
        /// on that side.
        /// </summary>
        private HydraInfotext pInfotext_LeftProgressive;
        private HydraInfotext pInfotext_RightProgressive;

        /// <summary>
        /// Created at construction so they exist before InitPhantomSprites. Several of them are
        /// never drawn and act only as action queues: pSprite_Timer, pSprite_dummyBonusTimer and
        /// pSprite_BonusTimerBigWin time events through QueueDummyAction and ActionsComplete, and
        /// pSprite_Sounds schedules sound playback.
        /// </summary>
        private PhantomSprite pSprite_dummyBonusTimer = new PhantomSprite();
        private PhantomSprite pSprite_BonusTimerBigWin = new PhantomSprite();
        private PhantomSprite pSprite_Timer = new PhantomSprite();
        private PhantomSprite pSprite_BonusAnticipation = new PhantomSprite();
        private PhantomSprite pSprite_ParticleBigWin = new PhantomSprite();
        private PhantomSprite pSprite_LeftProgBG = new PhantomSprite();
        private PhantomSprite pSprite_RightProgBG = new PhantomSprite();
        private PhantomSprite pSprite_LeftProgressiveText = new PhantomSprite();
        private PhantomSprite pSprite_RightProgressiveText = new PhantomSprite();
        private PhantomSprite pSprite_PickemWinText = new PhantomSprite();
        private PhantomSprite pSprite_FSAwardedText = new PhantomSprite();
        private PhantomSprite pSprite_FSRegtriggerParticle = new PhantomSprite();
        private PhantomSprite pSprite_FSRemainingText = new PhantomSprite();
        private PhantomSprite pSprite_FSTotalWinText = new PhantomSprite();
        private PhantomSprite pSprite_Sounds = new PhantomSprite();
        /// <summary>
        /// The two-element arrays are indexed by infotext entry, 0 or 1, matching the
        /// iInfotextIndex passed to ShowInfotext and HideInfotext.
        /// </summary>
        private PhantomSprite[] pSprite_LogoInfoTextIntro = new PhantomSprite[2];
        private PhantomSprite[] pSprite_LogoInfoTextOutro = new PhantomSprite[2];
        private PhantomSprite[] pSprite_Particle_InfoText = new PhantomSprite[2];
        /// <summary>
        /// The five-element arrays are indexed by reel id 0 to 4. Each reel owns one landing
        /// composition and one triggered composition, with a particle embedded in each.
        /// </summary>
        private PhantomSprite[] pSprite_SymbolBonusLandingParticle = new PhantomSprite[5];
        private PhantomSprite[] pSprite_SymbolBonusTriggeredParticle = new PhantomSprite[5];
        private PhantomSprite[] pSprites_BonusLanding = new PhantomSprite[5];
        private PhantomSprite[] pSprites_BonusTriggered = new PhantomSprite[5];
        /// <summary>
        /// Indexed as [side, tier], where side 0 is the left meter and side 1 the right. All three
        /// tiers of a side sit at the same point, and SetProgressiveAeComp keeps exactly one of
        /// them visible.
        /// </summary>
        private PhantomSprite[,] pSprites_Progressive_ProgQH59 = new PhantomSprite[2, 3];
        /// <summary>
        /// Indexed as [reel][row]. Each reel gets four slots, but only rows 1 to 3 are positioned,
        /// faded, updated and drawn, matching the visible rows used by the reel code.
        /// </summary>
        private PhantomSprite[][] pSprites_DarkSymbolOverlays = new PhantomSprite[5][];

        /// <summary>
        /// Milliseconds between one reel landing and the next reel being told to stop. It also
        /// delays the quick-hit landing sound.
        /// </summary>
        private float fDefaultReelStopDelay;
        private bool bPlayQHLanded;

        /// <summary>
        /// These counters hand out the next free clone from the matching aeComp_ array, so several
        /// winning instances of one symbol each animate their own composition. They go back to 0 in
        /// StopSymbolParticles. iQuickHitInRow serves both id 9 and id 10.
        /// </summary>
        private int iQuickHitInRow;
        private int iSymSeven_Single;
        private int iSymSeven_Double;
        private int iSymSeven_Triple;
        private int iSymBar_Five;
        private int iSym_Bar;
        private int iSym_Hibiscus;
        private int iSym_Ohelo;
        private int iSym_Wild;
        private int iSym_Bonus;

        /// <summary>
        /// Each winning symbol instance needs its own composition. The array sizes cap the
        /// instances per evaluation at 27 for quick-hit symbols, 10 for each regular symbol and 5
        /// for bonus symbols, and InitAEComps fills each slot with a clone.
        /// </summary>
        private AnimatingAEComposition[] aeComp_QuickHit = new AnimatingAEComposition[27];
        private AnimatingAEComposition[] aeComp_QuickHitWild = new AnimatingAEComposition[27];
        private AnimatingAEComposition[] aeComp_SymSeven_Single = new AnimatingAEComposition[10];
        private AnimatingAEComposition[] aeComp_SymSeven_Double = new AnimatingAEComposition[10];
        private AnimatingAEComposition[] aeComp_SymSeven_Triple = new AnimatingAEComposition[10];
        private AnimatingAEComposition[] aeComp_Bar5Anim = new AnimatingAEComposition[10];
        private AnimatingAEComposition[] aeComp_BarAnim = new AnimatingAEComposition[10];
        private AnimatingAEComposition[] aeComp_Hibiscus = new AnimatingAEComposition[10];
        private AnimatingAEComposition[] aeComp_Ohelo = new AnimatingAEComposition[10];
        private AnimatingAEComposition[] aeComp_Wild = new AnimatingAEComposition[10];
        private AnimatingAEComposition[] aeComp_BonusNormal = new AnimatingAEComposition[5];

        /// <summary>
        /// Running count of symbol 9 on the visible rows of reels that have landed this spin.
        /// HandleQuickHitSymbolLanded adds to it, ResetSpinBasedVariables zeroes it, and
        /// ShowWinMeterText reads it once reel 4 lands.
        /// </summary>
        private int iNumberOfQuickHitSymbol;

        /// <summary>
        /// pList_BonusSymbols and pList_SymbolPositions are filled together in
        /// PlayBonusHitAnimation. PlayBonusTriggeredAnimation pairs them by index to replay each
        /// triggered sprite where its bonus symbol landed.
        /// </summary>
        private List<PhantomSprite> pList_BonusSymbols = new List<PhantomSprite>();
        private List<PhantomSprite> pList_AnticipationSprites = new List<PhantomSprite>();
        private List<PhantomPoint> pList_SymbolPositions = new List<PhantomPoint>();
        /// <summary>
        /// Every symbol whose animation AddSymbolParticles replaced with a clone.
        /// HandleShowWinningLine uses this list to put each symbol's default composition back
        /// before the next full evaluation.
        /// </summary>
        private List<HydraSymbol> ListOfWiningSymbols = new List<HydraSymbol>();
        /// <summary>
        /// Three draw layers filled by ShowAllWinningSymbols and drawn above the dark overlays in
        /// RenderSymbolOverlayLayer, in the order first, second, third. ClearDarkOverlays empties
        /// all three.
        /// </summary>
        private PhantomArrayList<HydraSymbol> pList_SymbolsOnOverlayLayer = new PhantomArrayList<HydraSymbol>();
        private PhantomArrayList<HydraSymbol> pList_SymbolsOnOverlayLayer_SecondLayer = new PhantomArrayList<HydraSymbol>();
        private PhantomArrayList<HydraSymbol> pList_OverSizedSymbols_ThridLayer = new PhantomArrayList<HydraSymbol>();

        /// <summary>
        /// Screen positions in this game are normalised to 0..1, so this point is the middle of the
        /// view and serves as the default pivot for full-screen sprites.
        /// </summary>
        private PhantomPoint pPoint_Mid = new PhantomPoint(.5f, .5f);
        /// <summary>
        /// Passed as the start delay for the bonus anticipation launched when reel 2 lands.
        /// </summary>
        private float fBounceDuration = 150f;

        /// <summary>
        /// Pay multipliers copied from symbol 9's pay table in InitSymbolLists, one per meter tier.
        /// The displayed amount is multiplier × total bet.
        /// </summary>
        private long[] i64LeftProgressiveMultipliers = new long[3];
        private long[] i64RightProgressiveMultipliers = new long[3];

        /// <summary>
        /// False at the start of each win-display cycle. The first HandleShowWinningLine call does
        /// the full symbol setup and sets it to true, and ClearWinningLines clears it again.
        /// </summary>
        private bool isOneCyclecompleted;

        /// <summary>
        /// pBaseGameRect clips the symbol overlay layer. The two meter rects clip the left and
        /// right winner animations. pRect_AllReels is the bounding box of all five reel clip rects.
        /// </summary>
        private PhantomRect pBaseGameRect;
        private PhantomRect rectWinMeterLeft = new PhantomRect();
        private PhantomRect rectWinMeterRight = new PhantomRect();
        private PhantomRect pRect_AllReels;

        /// <summary>
        /// pList_PickemObjs holds the twenty buttons in their fixed on-screen order. The duplicate
        /// list holds the same objects, shuffled, and is consumed from the front to reveal buttons
        /// a few at a time in random order.
        /// </summary>
        private PhantomArrayList<HydraPickemObject> pList_PickemObjs;
        private PhantomArrayList<HydraPickemObject> pList_PickemObjs_DuplicateJustForGenerationPurposes;
        /// <summary>
        /// Parallel to pList_PickemObjs by index: one prize-texture sprite per button, made visible
        /// only through the Show Prizes toggle.
        /// </summary>
        private PhantomArrayList<PhantomSprite> pList_CheatPrizeSprites;

        private PhantomSprite pSprite_PickemWild = new PhantomSprite();

        /// <summary>
        /// Prize type of the most recent pick: 0 to 4 for the free-spin tiers, 5 for the wild, and
        /// -1 before any pick. Once the pick-em ends it holds the tier that reached three picks,
        /// and GetNumberOfFreeSpinsFromPickem reads it.
        /// </summary>
        private int iLastPrizeValue;
        /// <summary>
        /// Picks collected per prize type 0 to 4, capped at 3. Reaching 3 ends the pick-em, and
        /// each count also indexes the next red indicator to light.
        /// </summary>
        private int[] iPrizePickedCounts;
        private int iShowPickCheatId;

        /// <summary>
        /// Pick-em substate: 0 initial, 6 revealing buttons, 1 waiting for a pick, 2 revealing a
        /// pick, 3 evaluating it, 4 end. 5 is idle; no update case handles it, so the pick-em does
        /// nothing while in 5.
        /// </summary>
        private int iPickemSubstate;

        /// <summary>
        /// One flag per button, true until the button is picked. EnterWaitForPickSubstate enables
        /// only buttons still flagged, and SetPrizeVisibility shows prize sprites only on them.
        /// </summary>
        private bool[] bIsPickemUnpicked;
        private bool bIsWildPicked;
        private bool bIsShowPickEnabled;

        /// <summary>
        /// Indexed as [prize type 0..4][pick 0..2]. Lighting indicator [t][n] marks the (n+1)th
        /// pick of type t.
        /// </summary>
        private PhantomSprite[][] pSprites_RedPickedIndicators;
        /// <summary>
        /// Button ids picked per prize type. A wild pick is added to all five type lists, and
        /// EnterPickemEndSubstate uncovers the buttons listed for the winning type.
        /// </summary>
        private PhantomArrayList<int>[] pLists_PickedIds;
        private PhantomArrayList<PhantomPoint>[] pLists_PickedCenterPoints;
        private PhantomArrayList<PhantomSprite> pList_WinningPickCelebrations;
        private PhantomSprite[] pSprites_ButtonCovers;

        /// <summary>
        /// Chooses which wipe RenderGameOverlay applies to the pick-em layer: false reveals it
        /// during the pick-em intro, true wipes it away during the free-spin intro.
        /// </summary>
        private bool bIsFSTransIn;
        /// <summary>
        /// numberOfFreeSpinsDone is the spin number shown in free spins. nTotalFreeSpins is the
        /// awarded total, grown by each retrigger.
        /// </summary>
        private int numberOfFreeSpinsDone = 0;
        private int nTotalFreeSpins = 0;
        /// <summary>
        /// Cycles 0, 1, 2 once per spin in ResetSpinBasedVariables. Starting at -1 makes the first
        /// spin 0. When it is 2, ShowWinMeterText advances the meter tier flags before checking
        /// them.
        /// </summary>
        private int iThirdSpin = -1;
        private int iCounter = 2;

        /// <summary>
        /// Tier flags for the meters. The left meter celebrates at 5, 7 or 9 quick-hit symbols and
        /// the right at 6, 8 or 5. ChangeLeftProgressiveTextIndex and
        /// ChangeRightProgressiveTextIndex set exactly one flag per side for indexes 0 to 2.
        /// </summary>
        private bool is5OnLeft;
        private bool is5OnRight;
        private bool is6OnRight;
        private bool is7OnLeft;
        private bool is8OnRight;
        private bool is9OnLeft;
        /// <summary>
        /// Tier index most recently shown on each meter, recorded by ChangeTileRight and
        /// ChangeTileLeft.
        /// </summary>
        private int iCurrentRightIndex = 0;
        private int iCurrentLeftIndex = 0;

        /// <summary>
        /// Set in SetupPostSpinVariables when three or more bonus symbols land in the base game,
        /// and cleared in ResetSpinBasedVariables. While set, reel 0 stops after 5000 ms, the
        /// anticipation particle is drawn and a skill stop cuts the movie short.
        /// </summary>
        private bool bGonnaDoAPrecognition = false;

        private PhantomSprite pSprite_VolcanoMovie;
        private PhantomSprite pSprite_ParticleFreeGameAnticipation;

        /// <summary>
        /// Never drawn. Their fade level, animated through QueueFade, serves as a 0..1 wipe value
        /// that RenderGameOverlay turns into clip rects for the pick-em layer and the free-spin
        /// outro.
        /// </summary>
        private PhantomSprite pSprite_ClipRectTranIn = new PhantomSprite();
        private PhantomSprite pSprite_ClipRectTransOut = new PhantomSprite();

        public QuickHitVolcanoSlotGame() {
        }

        /// <summary>
        /// Runs before any asset exists, so it only sets plain values and allocates the pick-em
        /// bookkeeping that later code indexes without null checks.
        /// </summary>
        public override void InitPreAssetVariables() {
            base.InitPreAssetVariables();
            
            // All 30 lines are always bet, so the bet count equals the line count.
            this.m_iNumberOfPaylines = 30;
            this.m_iPaylinesBetCount = this.m_iNumberOfPaylines;
            this.m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;

            this.fDefaultReelStopDelay = 150f;

            // Starting in the idle substate keeps UpdatePickemBonus inert until InitPickemBonus
            // switches to substate 0.
            this.iPickemSubstate = 5;

            pSprite_BonusTimer = new PhantomSprite();

            pList_PickemObjs = new PhantomArrayList<HydraPickemObject>();
            pList_PickemObjs_DuplicateJustForGenerationPurposes = new PhantomArrayList<HydraPickemObject>();
            pList_CheatPrizeSprites = new PhantomArrayList<PhantomSprite>();

            this.bIsWildPicked = false;
            this.iPrizePickedCounts = new int[5];
            this.bIsPickemUnpicked = new bool[20];

            this.pLists_PickedCenterPoints = new PhantomArrayList<PhantomPoint>[5];
            this.pLists_PickedIds = new PhantomArrayList<int>[19];
            this.pSprites_RedPickedIndicators = new PhantomSprite[5][];

            // Checks of bInstaSpinsEnabled throughout skip purely visual work, such as setting
            // text, when spins are run without presentation.
            if( !bInstaSpinsEnabled ) {
                pSprite_PickemWinText.SetText( "0" );
            }

            // The per-type lists must exist before the reset helpers below call Clear on them, so
            // allocation comes first.
            for( int i = 0; i < pLists_PickedCenterPoints.Length; ++i ) {
                this.pLists_PickedCenterPoints[i] = new PhantomArrayList<PhantomPoint>();
            }

            for( int i = 0; i < pLists_PickedIds.Length; ++i ) {
                this.pLists_PickedIds[i] = new PhantomArrayList<int>();
            }

            this.ResetPickemPrizePickedCount();
            this.ResetPickemButtonPickedArray();
            this.ResetPickedCenterPointsArray();
            this.ResetPickedIndicesArray();

            // Selects the older interpreter path in the base class. InitInterpreterData still
            // installs the contracted interpreter for this game.
            this.UseLegacyInterpreter = true;
        }

        /// <summary>
        /// Both bundles are read with the Dictionary indexer, so a missing key throws
        /// KeyNotFoundException instead of leaving an asset map null.
        /// </summary>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

            this.assetMapQHVolcano = new QuickHitVolcanoAssetMap(pLoadedBundles["QuickHitVolcano.unity3d"],
                                                                 stageWidth, stageHeight);
            this.pAssetMap_Velranex = new HydraVelranexAssetMap(pLoadedBundles["VelranexProView.unity3d"],
                                                          stageWidth, stageHeight);
        }

        public override void InitPostAssetVariables() {
            base.InitPostAssetVariables();

            {
                // Arms the recurring one-second timer. UpdateGameObjects re-arms it every time it
                // completes and broadcasts a special event each time. In insta mode it is never
                // armed.
                float fStartTime = PhantomUtil.PhantomGetTimeMS();
                if( !bInstaSpinsEnabled ) {
                    pSprite_Timer.QueueDummyAction( fStartTime + 1000f, 0f );
                }
            }

            // The controller and its fader both take the base game loop sample. The numeric
            // arguments are passed as they stand to AmbientMusicController and
            // ContinuousPlayAmbientFader.
            this.pAmbienceController_BaseGame = new AmbientMusicController(this.assetMapQHVolcano.pSample_QHV_BaseGameLoop,
                                                                           2000f, 2000f, true, 100, 15000f, true);
            this.pAmbienceController_BaseGame.FadeController =
                new ContinuousPlayAmbientFader(assetMapQHVolcano.pSample_QHV_BaseGameLoop, 100, true);

            // Coordinate rects are fetched by index. 7 clips the symbol overlay layer, and 16 and
            // 20 are the left and right win meters, whose centres also place the winner
            // animations.
            this.pBaseGameRect = this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetRect(7);
            this.rectWinMeterLeft = assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetRect(16);
            this.rectWinMeterRight = assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetRect(20);
        }

        // Call AddPaylineConfig() in here.
        public override void InitMathModel() {
            // Must complete before InitSymbolLists, which reads symbol pays, before InitReelSets,
            // which reads reel probabilities, and before InitInterpreterData, which reads
            // pMathModelQHVolcano.
            base.InitMathModel();

            // The loader is attached before InitMathVars is called, and the payline configuration
            // is added only afterwards, in that order.
            this.mathModel = new QuickHitVolcanoMathModel();
            (this.mathModel as QuickHitVolcanoMathModel).SetMathLoader(assetMapQHVolcano.pMathLoader_QuickHitVolcano);
            (this.mathModel as QuickHitVolcanoMathModel).InitMathVars();

            (this.mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMapQHVolcano.pcd_QuickHitVolcano);
            (this.mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMapQHVolcano.pcd_QuickHitVolcano);

            // Tells the base game to evaluate pays through a payout evaluator. Each reel set gets
            // the same flag in InitReelSet.
            this.UsesPayoutEvaluator = true;

            this.pMathModelQHVolcano = (this.mathModel as QuickHitVolcanoMathModel);
        }

        public override void InitInterpreterData() {
            // The generator produces frame sequences from the math model and evaluates them with a
            // QuickHitVolcanoPayoutEvaluator built from the same loader and payline configs, so
            // both stay consistent with the reel sets.
            ContractedFrameSequenceGenerator generator = new ContractedFrameSequenceGenerator(this.pMathModelQHVolcano);
            generator.SetPayoutEvaluator(new QuickHitVolcanoPayoutEvaluator(this.pMathModelQHVolcano.Loader, this.pMathModelQHVolcano.PayLineConfigDataList));
            this.Interpreter = new RENNOTIA.Foundation.Slot.Interpreter.ContractedSlotGameInterpreter(generator);
        }

        protected override void InitBaseGameCoords() {
            // pRect_AllReels is computed only after the base class sets up its coordinates.
            // InitSymbolLists reads it when it builds unclipped symbols.
            base.InitBaseGameCoords();
            this.pRect_AllReels = this.CalculateRectForAllReels();
        }

        /// <summary>
        /// Builds the symbols in two passes, i = 0 for the base set and i = 1 for the free set.
        /// Each id gets its pay from the math model and its default animation ae_Symbols[j]. It is
        /// stored only when that set has a tilemap for the id. Fixed ids then receive their roles.
        /// </summary>
        protected override void InitSymbolLists() {
            base.InitSymbolLists();

            HydraSymbol pSymbol;

            PhantomRect _symbolrect = assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetRect(10);

            for (int i = 0; i < 2; ++i) {
                bool _isMainSymbols = (i == 0);
                int _symbolCount = _isMainSymbols ? this.pSymbols_Main.Length : this.pSymbols_Free.Length;
                for (int j = 0; j < _symbolCount; ++j) {
                    // Ids 0, 4, 5, 8, 9 and 10 are candidates for HydraSymbolUnclipped, which
                    // draws past the reel clip within pRect_AllReels. The others get a
                    // tilemap-backed HydraSymbol.
                    if ((j == 9) || j == 4 || j == 0 || j == 8 || j == 5 || j == 10) {
                        pSymbol = new HydraSymbolUnclipped(j, null, _symbolrect.w, _symbolrect.h, true, pRect_AllReels);
                    } else {
                        pSymbol = new HydraSymbol(j, _isMainSymbols ? assetMapQHVolcano.pAnimTilemaps_Main[j] : assetMapQHVolcano.pAnimTilemaps_Free[j], _symbolrect.w, _symbolrect.h);
                    }

                    // The instance actually kept is this plain HydraSymbol with no tilemap; it
                    // gets its look from the AE composition set below.
                    pSymbol = new HydraSymbol(j, null, _symbolrect.w, _symbolrect.h);
                    // The default render flags apply to every symbol. Wild, bonus and scatter ids
                    // override them below with (true, true).
                    pSymbol.SetRenderBehavior(false, true);
                    pSymbol.SetSymbolPay((this.mathModel as QuickHitVolcanoMathModel).GetHydraSymbolPays(j));
                    pSymbol.SetAECompAsSymbolAnimation(assetMapQHVolcano.ae_Symbols[j]);

                    // A null tilemap leaves that array slot null. The role setup below indexes 0,
                    // 8 and 9 in the base set and 8 and 10 in the free set directly, so those
                    // tilemaps must exist.
                    if (_isMainSymbols) {
                        if (assetMapQHVolcano.pAnimTilemaps_Main[j] != null) {
                            this.pSymbols_Main[j] = pSymbol;
                        }
                    } else {
                        if (assetMapQHVolcano.pAnimTilemaps_Free[j] != null) {
                            this.pSymbols_Free[j] = pSymbol;
                        }
                    }
                }
            }

            // Base set roles: 0 is the wild, 8 the bonus that starts pick-em and free spins, and 9
            // the scatter whose pay table comes from GetQuickHitPay.
            this.pSymbols_Main[0].SetWildBehavior(true, true);
            this.pSymbols_Main[0].SetRenderBehavior(true, true);
            this.pSymbols_Main[8].SetRenderBehavior(true, true);
            this.pSymbols_Main[8].SetWildBehavior(false, false);
            this.pSymbols_Main[8].SetIsBonusSymbol(true);
            this.pSymbols_Main[9].SetRenderBehavior(true, true);
            this.pSymbols_Main[9].SetIsScatterSymbol(true);
            this.pSymbols_Main[9].SetWildBehavior(false, false);
            this.pSymbols_Main[9].SetSymbolPay(pMathModelQHVolcano.GetQuickHitPay());

            // Free set roles: 8 is the bonus used for retriggers, and 10 is a scatter that is also
            // wild. The free set has no id 9 setup here.
            this.pSymbols_Free[8].SetRenderBehavior(true, true);
            this.pSymbols_Free[8].SetWildBehavior(false, false);
            this.pSymbols_Free[8].SetIsBonusSymbol(true);
            this.pSymbols_Free[10].SetRenderBehavior(true, true);
            this.pSymbols_Free[10].SetIsScatterSymbol(true);
            this.pSymbols_Free[10].SetWildBehavior(true, true);

            // The left tiers take symbol 9's pay for 5, 7 and 9 symbols, and the right takes 6 and
            // 8. The third right tier reuses the 5-symbol pay, matching is5OnRight in
            // ShowWinMeterText. For example, a 5-symbol pay of 20 at a total bet of 300 displays
            // 6000.
            this.i64LeftProgressiveMultipliers[0] = this.pSymbols_Main[9].GetSymbolPay(5);
            this.i64LeftProgressiveMultipliers[1] = this.pSymbols_Main[9].GetSymbolPay(7);
            this.i64LeftProgressiveMultipliers[2] = this.pSymbols_Main[9].GetSymbolPay(9);

            this.i64RightProgressiveMultipliers[0] = this.pSymbols_Main[9].GetSymbolPay(6);
            this.i64RightProgressiveMultipliers[1] = this.pSymbols_Main[9].GetSymbolPay(8);
            this.i64RightProgressiveMultipliers[2] = this.i64LeftProgressiveMultipliers[0];
        }

        public override void InitPaylineRenderer() {
            base.InitPaylineRenderer();
            // pPaylineConfigData must be set here, because InitReelSets reads its shapes and
            // colours.
            this.pPaylineConfigData = this.assetMapQHVolcano.pcd_QuickHitVolcano;
        }

        /// <summary>
        /// Builds every sprite the game draws. Sprites created with fade 1 are visible at once, and
        /// those created with fade 0 stay hidden until a queued fade reveals them. Several
        /// particles are injected into composition layers so they play inside their host.
        /// </summary>
        public override void InitPhantomSprites() {
            base.InitPhantomSprites();

            pSprite_ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapQHVolcano.aeComp_ReelPlate, pPoint_Mid, 1f);
            pSprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapQHVolcano.aeComp_ReelFrame, pPoint_Mid, 1f);
            pSprite_ForeGroundFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapQHVolcano.aeComp_ForeGroundFrame, pPoint_Mid, 1f);
            pSprite_FSReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapQHVolcano.aeComp_FSReelPlate, pPoint_Mid, 1f);
            pSprite_FSReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapQHVolcano.aeComp_FSReelFrame, pPoint_Mid, 1f);
            pSprite_BigWinAnimation = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapQHVolcano.aeComp_BigWin, pPoint_Mid, 1f);
            // The big-win particle becomes layer 9 of the big-win composition, yet ShowBigWin
            // still starts it separately at its own delay.
            pSprite_ParticleBigWin = PhantomSpriteFactory.CreateParticleSprite(assetMapQHVolcano.pParticle_BigWin, pPoint_Mid, 1f, true, true);
            pSprite_BigWinAnimation.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(9, this.pSprite_ParticleBigWin, false);
            pSprite_AmbientAnimation = PhantomSpriteFactory.CreateParticleSprite(assetMapQHVolcano.pParticle_BG_Ambient, pPoint_Mid, 1f, true, true);
            // The background ambient particle starts at load and loops for the life of the game.
            // RenderReelPlateLayer draws it only outside free spins.
            pSprite_AmbientAnimation.StartAnimation();

            // Cloned so this background's playback state is separate from the asset map's
            // instance, which EnterInitialSubstate uses to read the intro duration.
            pSprite_PickemBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapQHVolcano.aeComp_PickemIntro.Clone(), pPoint_Mid, 0f);
            pSprite_ParticlePickemIntro = PhantomSpriteFactory.CreateParticleSprite(assetMapQHVolcano.pParticle_PickemTrans, pPoint_Mid, 1f, true, true);
            pSprite_PickemAmbientAnimation = PhantomSpriteFactory.CreateParticleSprite(assetMapQHVolcano.pParticle_PickemBG_Ambient, pPoint_Mid, 0f, true, true);
            pSprite_PickemBackground.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(15, pSprite_PickemAmbientAnimation, false);
            pSprite_PickemParticleVolcano = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapQHVolcano.aeComp_PickemParticleVolcano, pPoint_Mid, 0f);
            pSprite_PickemParticleVolcano.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(0, this.pSprite_ParticlePickemIntro, false);
            pSprite_ParticlePickemPrizePick = PhantomSpriteFactory.CreateParticleSprite(assetMapQHVolcano.pParticle_PickemRevealPrize, pPoint_Mid, 1f, true, true);
            pSprite_ParticlePickemPrizePickFire = PhantomSpriteFactory.CreateParticleSprite(assetMapQHVolcano.pParticle_PickemRevealPrizeFire, pPoint_Mid, 1f, true, true);

            // Prize texture 5 is the wild, matching prize value 5 in HandleObjectPicked. This
            // sprite is the wild that MovePickemWild flies to the counter.
            this.pSprite_PickemWild = PhantomSpriteFactory.CreateTextureSprite(this.assetMapQHVolcano.pTextures_BonusPickemPrizes[5], this.pPoint_Mid, 0f);

            this.pSprite_LogoInfoTextIntro[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapQHVolcano.aeComps_InfoTextsIntro[0], this.pPoint_Mid, 1f);
            this.pSprite_Particle_InfoText[0] = PhantomSpriteFactory.CreateParticleSprite(assetMapQHVolcano.pParticle_InfoText1, pPoint_Mid, 1f, true, true);

            this.pSprite_LogoInfoTextIntro[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapQHVolcano.aeComps_InfoTextsIntro[1], this.pPoint_Mid, 0f);
            this.pSprite_Particle_InfoText[1] = PhantomSpriteFactory.CreateParticleSprite(assetMapQHVolcano.pParticle_InfoText2, pPoint_Mid, 1f, true, true);

            this.pSprite_LogoInfoTextOutro[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapQHVolcano.aeComps_InfoTextsOutro[0], this.pPoint_Mid, 0f);
            this.pSprite_LogoInfoTextOutro[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapQHVolcano.aeComps_InfoTextsOutro[1], this.pPoint_Mid, 0f);

            // Meter boxes sit at rects 17 (left) and 13 (right), and the amount texts at 15 and
            // 19. The texts start empty and are filled by ChangeLeftProgressiveText and
            // ChangeRightProgressiveText.
            this.pSprite_LeftProgBG = PhantomSpriteFactory.CreateTextureSprite(this.assetMapQHVolcano.pTexture_ProgMeterBox, this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetRect(17).Center(), 1f);
            pSprite_RightProgBG = PhantomSpriteFactory.CreateTextureSprite(this.assetMapQHVolcano.pTexture_ProgMeterBox, this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetRect(13).Center(), 1f);
            pSprite_LeftProgressiveText = PhantomSpriteFactory.CreateFontSprite(assetMapQHVolcano.pFont_Progressive, this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetRect(15).Center(), 1f, string.Empty, 1f);
            pSprite_RightProgressiveText = PhantomSpriteFactory.CreateFontSprite(assetMapQHVolcano.pFont_Progressive, this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetRect(19).Center(), 1f, string.Empty, 1f);

            // Each side clones its particle, so the left and right celebrations can play
            // independently, and injects it into its own winner composition, layer 3 on the right
            // and layer 2 on the left.
            this.pSprite_ParticleWinMeterRight = PhantomSpriteFactory.CreateParticleSprite(assetMapQHVolcano.pParticle_ProgMeterWinnerRight.Clone(), this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetRect(20).Center(), 0.0f, true, true);
            pSprite_ProgMeter_WinnerAnimRight = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapQHVolcano.aeComp_ProgMeter_WinnerAnim, this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetRect(20).Center(), 0f);
            this.pSprite_ProgMeter_WinnerAnimRight.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(3, this.pSprite_ParticleWinMeterRight, false);

            this.pSprite_ParticleWinMeterLeft = PhantomSpriteFactory.CreateParticleSprite(assetMapQHVolcano.pParticle_ProgMeterWinnerLeft.Clone(), this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetRect(16).Center(), 0.0f, true, true);
            pSprite_ProgMeter_WinnerAnimLeft = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapQHVolcano.aeComp_ProgMeter_WinnerAnim, this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetRect(16).Center(), 0.0f);
            this.pSprite_ProgMeter_WinnerAnimLeft.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(2, this.pSprite_ParticleWinMeterLeft, false);

            // A single anticipation particle at rect 4. LaunchAnticipation reuses this one sprite
            // for every launch.
            this.pSprite_BonusAnticipation = PhantomSpriteFactory.CreateParticleSprite(this.assetMapQHVolcano.pParticle_BonusSymbolAnticipation.Clone(), this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetRect(4).Center(), 1f, true, true);
            // The full-view movie is centred on frame 0 of layer 25 of the reel frame composition,
            // so it lines up with the frame art.
            pSprite_VolcanoMovie = PhantomSpriteFactory.CreateMovieSprite("BGTransition", new PhantomPoint(), 0f, this.assetMapQHVolcano.viewWidth, this.assetMapQHVolcano.viewHeight, 60f, 1);
            PhantomAfterEffectsFrameInfoDef _FSBGPosition = pSprite_ReelFrame.GetAnimatingAEComp().GetLayer(25).GetFrame(0);
            pSprite_VolcanoMovie.SetMidPositionXY(_FSBGPosition.xPos, _FSBGPosition.yPos);
            pSprite_ParticleFreeGameAnticipation = PhantomSpriteFactory.CreateParticleSprite(this.assetMapQHVolcano.pParticleFreeGameAnticipation.Clone(), this.pPoint_Mid, 0f, true, true);

            // Gives each reel its own cloned landing and triggered compositions, with particles
            // positioned at the centre of that reel's clip rect. PlayBonusHitAnimation later moves
            // the compositions onto the landed symbol.
            for (int i = 0; i < 5; i++) {
                this.pSprites_BonusLanding[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMapQHVolcano.aeComp_SymbolScatter_Landing.Clone(), new PhantomPoint(), 0f);
                this.pSprites_BonusTriggered[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMapQHVolcano.aeComp_SymbolScatter_Bonus.Clone(), new PhantomPoint(), 0f);
                this.pSprite_SymbolBonusLandingParticle[i] = PhantomSpriteFactory.CreateParticleSprite(this.assetMapQHVolcano.pParticle_SymScatter_Landing[i], this.GetClipRectForReelOnSet(this.GetAppropriateReelSet(), i).Center(), 1f, true, true);
                this.pSprites_BonusLanding[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(4, this.pSprite_SymbolBonusLandingParticle[i], false);
                this.pSprite_SymbolBonusTriggeredParticle[i] = PhantomSpriteFactory.CreateParticleSprite(this.assetMapQHVolcano.pParticle_SymScatter_Bonus[i], this.GetClipRectForReelOnSet(this.GetAppropriateReelSet(), i).Center(), 1f, true, true);
                this.pSprites_BonusTriggered[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(2, this.pSprite_SymbolBonusTriggeredParticle[i], false);
            }

            // InitAEComps needs assetMapQHVolcano's particle arrays, and CreateButtonCoverSprites
            // needs the base asset map's coloured box, both loaded by now.
            InitAEComps();
            CreateButtonCoverSprites();
            this.pList_WinningPickCelebrations = this.assetMapQHVolcano.GetWinningPickCelebrations();

            // Type t's three indicators use coordinate indexes 42 + 3t to 44 + 3t, so type 0 uses
            // 42 to 44 and type 4 uses 54 to 56. The per-type id lists for types 0 to 4 are also
            // recreated here.
            for (int i = 0; i < this.pSprites_RedPickedIndicators.Length; ++i) {
                this.pSprites_RedPickedIndicators[i] = new PhantomSprite[3];
                this.pLists_PickedIds[i] = new PhantomArrayList<int>();

                for (int j = 0; j < this.pSprites_RedPickedIndicators[i].Length; ++j) {
                    int visualIndex = 42 + j + 3 * i;

                    this.pSprites_RedPickedIndicators[i][j] = new PhantomSprite();
                    this.pSprites_RedPickedIndicators[i][j] = PhantomSpriteFactory.CreateTextureSprite(this.assetMapQHVolcano.pTexture_PickemCheckMarkerActive,
                                                                                                       this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetMidPoint(visualIndex),
                                                                                                       0.0f);
                }
            }

            // The pick-em counter and the total-win text share pFont_Pickem. The awarded and
            // remaining counters use pFont_FreeSpin. All four start hidden and empty.
            pSprite_PickemWinText = PhantomSpriteFactory.CreateFontSprite(assetMapQHVolcano.pFont_Pickem, this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetRect(57).Center(), 0f, string.Empty, 1f);
            pSprite_FSRemainingText = PhantomSpriteFactory.CreateFontSprite(assetMapQHVolcano.pFont_FreeSpin, this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetRect(12).Center(), 0f, string.Empty, 1f);
            pSprite_FSAwardedText = PhantomSpriteFactory.CreateFontSprite(assetMapQHVolcano.pFont_FreeSpin, this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetRect(11).Center(), 0f, string.Empty, 1f);
            pSprite_FSTotalWinText = PhantomSpriteFactory.CreateFontSprite(assetMapQHVolcano.pFont_Pickem, this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetRect(21).Center(), 0f, string.Empty, 1f);
            // Placed on the awarded-spins text, so a retrigger flares at the counter that
            // CountupAwardText updates.
            pSprite_FSRegtriggerParticle = PhantomSpriteFactory.CreateParticleSprite(this.assetMapQHVolcano.pParticle_PickemRevealPrizeFire, this.pSprite_FSAwardedText.GetMidPosition(), 0f, true, true);

            // One dark box per reel position, sized from the symbol rect 10 minus a small inset so
            // neighbouring boxes leave a gap. ShowAllWinningSymbols fades them to 0.5 and
            // ClearDarkOverlays fades them back to 0.
            for (int i = 0; i < 5; i++) {
                this.pSprites_DarkSymbolOverlays[i] = new PhantomSprite[4];
                for (int j = 0; j <= 3; j++) {
                    this.pSprites_DarkSymbolOverlays[i][j] = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, new PhantomPoint(), 1f);
                    this.pSprites_DarkSymbolOverlays[i][j].SetDesiredDimensions(this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetRect(10).w - 0.0087890625f, this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetRect(10).h - 0.004340278f);
                    this.pSprites_DarkSymbolOverlays[i][j].SetFadeLevel(0f);
                }
            }

            // Side 0 (left) is centred on rect 18 and side 1 (right) on rect 14. All three tier
            // compositions of a side are stacked, and SetProgressiveAeComp picks the visible one.
            for (int i = 0; i < 2; ++i) {
                for (int j = 0; j < 3; ++j) {
                    int rectIndex = i == 0 ? 18 : 14;
                    PhantomPoint midpoint = assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetMidPoint(rectIndex);

                    this.pSprites_Progressive_ProgQH59[i, j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMapQHVolcano.aeComps_Progressive_ProgQH59[i, j], midpoint, 1f);
                }
            }

            pSprite_FSIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapQHVolcano.aeComp_FSIntro, pPoint_Mid, 0f);
            pSprite_FSOutro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapQHVolcano.aeComp_FSOutro, pPoint_Mid, 0f);
            pSprite_ParticleFSintro = PhantomSpriteFactory.CreateParticleSprite(assetMapQHVolcano.pParticle_PickemTrans, pPoint_Mid, 1f, true, true);
            // The transition particle goes into layer 55 of the free-spin intro, and the free-spin
            // ambient particle into layer 15 of the free-spin reel plate, so both play with their
            // hosts.
            this.pSprite_FSIntro.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(55, this.pSprite_ParticleFSintro, false);
            this.pSprite_ParticleFSAmbient = PhantomSpriteFactory.CreateParticleSprite(assetMapQHVolcano.pParticle_FSAmbient, pPoint_Mid, 1, true, true);
            this.pSprite_FSReelPlate.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(15, this.pSprite_ParticleFSAmbient, false);
            this.pSprite_ParticleFSOutro = PhantomSpriteFactory.CreateParticleSprite(assetMapQHVolcano.pParticle_FSTransOut, pPoint_Mid, 1f, true, true);
            pSprite_FSParticleVolcano = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapQHVolcano.aeComp_FSParticleVolcano, pPoint_Mid, 0f);
            this.pSprite_FSParticleVolcano.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(0, this.pSprite_ParticleFSOutro, false);
            pSprite_FSTallyYouWon = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapQHVolcano.aeComp_FSTallyYouWon, pPoint_Mid, 0f);
            this.pSprite_ParticleFSTallyYouWon = PhantomSpriteFactory.CreateParticleSprite(this.assetMapQHVolcano.pParticle_FSTallyYouWon, this.pPoint_Mid, 0f, true, true);
            this.pSprite_FSTallyYouWon.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(19, this.pSprite_ParticleFSTallyYouWon, false);

            // Hands the base reel plate to the base class through spriteReelPlate.
            spriteReelPlate = pSprite_ReelPlate;
        }

        /// <summary>
        /// Clones one composition per possible simultaneous winner and injects a cloned particle
        /// into a fixed layer of each. The asset map's particle arrays are indexed with the same i,
        /// so they need at least as many entries as these arrays.
        /// </summary>
        private void InitAEComps() {
            for (int i = 0; i < 5; i++) {
                this.aeComp_BonusNormal[i] = this.assetMapQHVolcano.aeComp_SymbolScatter_Normal.Clone();
                this.aeComp_BonusNormal[i].ReplaceLayerWithPhantomSprite(4, PhantomSpriteFactory.CreateParticleSprite(assetMapQHVolcano.pParticle_SymScatter_Normal[i].Clone(), pPoint_Mid, 0f, true, true), false);
            }

            for (int i = 0; i < 10; i++) {
                this.aeComp_SymSeven_Single[i] = this.assetMapQHVolcano.aeComp_Symbol_SymSeven_Single.Clone();
                this.aeComp_SymSeven_Single[i].ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateParticleSprite(this.assetMapQHVolcano.pParticle_SymSeven_Single[i].Clone(), this.pPoint_Mid, 1f, true, true), false);
                this.aeComp_SymSeven_Double[i] = this.assetMapQHVolcano.aeComp_Symbol_SymSeven_Double.Clone();
                this.aeComp_SymSeven_Double[i].ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateParticleSprite(this.assetMapQHVolcano.pParticle_SymSeven_Double[i].Clone(), this.pPoint_Mid, 1f, true, true), false);
                this.aeComp_SymSeven_Triple[i] = this.assetMapQHVolcano.aeComp_Symbol_SymSeven_Triple.Clone();
                this.aeComp_SymSeven_Triple[i].ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateParticleSprite(this.assetMapQHVolcano.pParticle_SymSeven_Triple[i].Clone(), this.pPoint_Mid, 1f, true, true), false);
                this.aeComp_Bar5Anim[i] = this.assetMapQHVolcano.aeComp_Symbol_SymBarFive.Clone();
                this.aeComp_Bar5Anim[i].ReplaceLayerWithPhantomSprite(11, PhantomSpriteFactory.CreateParticleSprite(this.assetMapQHVolcano.pParticle_SymBar_Five[i].Clone(), this.pPoint_Mid, 1f, true, true), false);
                this.aeComp_Bar5Anim[i].ReplaceLayerWithPhantomSprite(4, PhantomSpriteFactory.CreateParticleSprite(this.assetMapQHVolcano.pParticle_SymBar_BG[i].Clone(), this.pPoint_Mid, 1f, true, true), false);
                this.aeComp_BarAnim[i] = this.assetMapQHVolcano.aeComp_Symbol_SymBar.Clone();
                this.aeComp_BarAnim[i].ReplaceLayerWithPhantomSprite(4, PhantomSpriteFactory.CreateParticleSprite(this.assetMapQHVolcano.pParticle_SymBar_BG[i].Clone(), this.pPoint_Mid, 1f, true, true), false);
                this.aeComp_Hibiscus[i] = this.assetMapQHVolcano.aeComp_Symbol_SymHibiscus.Clone();
                this.aeComp_Hibiscus[i].ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateParticleSprite(this.assetMapQHVolcano.pParticle_SymHibiscus[i].Clone(), this.pPoint_Mid, 1f, true, true), false);
                this.aeComp_Ohelo[i] = this.assetMapQHVolcano.aeComp_Symbol_SymOhelo.Clone();
                this.aeComp_Ohelo[i].ReplaceLayerWithPhantomSprite(4, PhantomSpriteFactory.CreateParticleSprite(this.assetMapQHVolcano.pParticle_SymOhelo[i].Clone(), this.pPoint_Mid, 1f, true, true), false);
                this.aeComp_Wild[i] = this.assetMapQHVolcano.aeComp_SymbolWild.Clone();
                // The wild composition carries three particles, in layers 11, 13 and 12, each
                // taken from its own per-instance array.
                this.aeComp_Wild[i].ReplaceLayerWithPhantomSprite(11, PhantomSpriteFactory.CreateParticleSprite(this.assetMapQHVolcano.pParticle_SymWild_Lava[i].Clone(), this.pPoint_Mid, 1f, true, true), false);
                this.aeComp_Wild[i].ReplaceLayerWithPhantomSprite(13, PhantomSpriteFactory.CreateParticleSprite(this.assetMapQHVolcano.pParticle_SymWild_Red[i].Clone(), this.pPoint_Mid, 1f, true, true), false);
                this.aeComp_Wild[i].ReplaceLayerWithPhantomSprite(12, PhantomSpriteFactory.CreateParticleSprite(this.assetMapQHVolcano.pParticle_SymWild_Purple[i].Clone(), this.pPoint_Mid, 1f, true, true), false);
            }

            // Loops to aeComp_QuickHit.Length (27) for both quick-hit arrays, so both shine
            // particle arrays need 27 entries.
            for (int i = 0; i < aeComp_QuickHit.Length; ++i) {
                this.aeComp_QuickHit[i] = this.assetMapQHVolcano.aeComp_Symbol_QuickHitJackpot.Clone();
                this.aeComp_QuickHit[i].ReplaceLayerWithPhantomSprite(16, PhantomSpriteFactory.CreateParticleSprite(this.assetMapQHVolcano.pParticle_SymQuickHit_Shine[i].Clone(), this.pPoint_Mid, 1f, true, true), false);
                this.aeComp_QuickHitWild[i] = this.assetMapQHVolcano.aeComp_Symbol_QuickHitWildJackpot.Clone();
                this.aeComp_QuickHitWild[i].ReplaceLayerWithPhantomSprite(18, PhantomSpriteFactory.CreateParticleSprite(this.assetMapQHVolcano.pParticle_SymQuickHitWild_Shine[i].Clone(), this.pPoint_Mid, 1f, true, true), false);
            }
        }

        /// <summary>
        /// Creates twenty covers, one on each pick-em button rect 22 + i, hidden at fade 0 and
        /// scaled by 2.2. Calling it again, as ResetPickemElementsAndGraphics does, replaces the
        /// whole array and so hides every cover.
        /// </summary>
        private void CreateButtonCoverSprites() {
            CoordLoader pCoordLoader = this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano;
            this.pSprites_ButtonCovers = new PhantomSprite[20];

            for (int i = 0; i < this.pSprites_ButtonCovers.Length; ++i) {
                this.pSprites_ButtonCovers[i] = new PhantomSprite();
                this.pSprites_ButtonCovers[i] = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, pCoordLoader.GetMidPoint(22 + i), 0.0f);
                this.pSprites_ButtonCovers[i].SetScale(2.2f);
            }
        }

        /// <summary>
        /// Set 1 (free) while free spins run and set 0 otherwise. Most per-spin code uses this to
        /// address the active reels.
        /// </summary>
        protected int GetAppropriateReelSet() {
            if (IsDoingFreeSpins) {
                return 1;
            }

            return 0;
        }

        protected override void InitReelSets() {
            base.InitReelSets();
            // The reel sets must be created in id order: InitReelSet appends to pListReelSets, and
            // the rest of the game reaches set N through pListReelSets.At(N).
            this.InitReelSet(0, m_iBetPerLine, pSymbols_Main, this.pPaylineConfigData.GetPaylineShapes(), this.pPaylineConfigData.GetPaylineColors(), (mathModel as HydraPhantomMathModel).GetReelProbsForSet(0));
            this.InitReelSet(1, m_iBetPerLine, pSymbols_Free, this.pPaylineConfigData.GetPaylineShapes(), this.pPaylineConfigData.GetPaylineColors(), (mathModel as HydraPhantomMathModel).GetReelProbsForSet(1));
        }

        /// <summary>
        /// Builds a complete HydraReelSet with five reels of three rows, each clipped to its reel
        /// rect. It wires the landed-reel and multiplier delegates back into this class and sets up
        /// paylines and reel stop sounds. Set 1 starts inactive and hidden until InitTransInBonus
        /// swaps it in.
        /// </summary>
        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs) {
            base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
            HydraReelSet pReelSet = new HydraReelSet(true);
            HydraPaylineRendererHD pPaylineRenderer = new HydraPaylineRendererHD(this.assetMap_HydraBase.paylineDrawable, null);

            // Every reel stop in this set calls HandleReelLandedEvent, which chains the stop of
            // the following reel.
            pReelSet.AttachHandleReelLandedEventDelegate(this.HandleReelLandedEvent);
            pReelSet.AttachGetMultiplierForPayoutDelegate(this.GetMultiplierForPayout);
            pReelSet.AttachPaylineRenderer(pPaylineRenderer);
            pReelSet.AttachPaylineShapes(paylines);

            pReelSet.SetReelSetID(reelSetID);
            pReelSet.SetBetPerLine(betPerLine);
            pReelSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);
            pReelSet.SetUseConstantPaylineCycleRate(false);
            pReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);

            for (int i = 0; i < 5; ++i) {
                HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], 3, this.GetClipRectForReelOnSet(reelSetID, i), true);
                // The secondary clip spans the full view width, x 0 to 1, with the reel's own
                // vertical extent.
                reel.SetSecondaryClipRect(new PhantomRect(0, this.GetClipRectForReelOnSet(reelSetID, i).y, 1, this.GetClipRectForReelOnSet(reelSetID, i).h));
                reel.SetReelStopSound(this.assetMapQHVolcano.pSample_QHVReelStop[i]);
                pReelSet.Add(reel);
            }

            pReelSet.SetMathModel(mathModel as QuickHitVolcanoMathModel);
            pReelSet.UsesPayoutEvaluator = true;
            pReelSet.Init();

            pReelSet.SetDoBroadcastLineInfo(true);

            // Only set 0 starts visible. InitTransInBonus and UpdateTransOutBonus flip the two
            // sets together.
            if (reelSetID == 1) {
                pReelSet.SetIsActive(false);
                pReelSet.SetIsVisible(false);
            }

            this.pListReelSets.Add(pReelSet);
        }

        public override void InitCelebrations() {
            // The celebration manager receives the big-win composition, its sample and its
            // particle. The celebration level it tracks gates ShowBigWin.
            this.pSlotCelebrationManager = new QuickHitVolcanoCelebrations(this.ShowAsCash, pSprite_BigWinAnimation, assetMapQHVolcano.pSample_QHV_BigWin, pSprite_ParticleBigWin);

            this.SetMainBangups();

            // Adds two looping widget particle systems, at levels 1 and 2, with thresholds 10 and
            // 50 as the manager defines them.
            PhantomParticleSystem _widgetParticleSystem = this.pAssetMap_Velranex.pParticle_GlowCoins;
            _widgetParticleSystem.SetLoopFlag(true);
            this.pSlotCelebrationManager.AddMainParticleSystem(_widgetParticleSystem, 1);
            this.pSlotCelebrationManager.SetThreshold(1, 10f);

            PhantomParticleSystem _widgetParticleSystem2 = this.pAssetMap_Velranex.pParticle_GlowCoinsAndGems;
            _widgetParticleSystem2.SetLoopFlag(true);
            this.pSlotCelebrationManager.AddMainParticleSystem(_widgetParticleSystem2, 2);
            this.pSlotCelebrationManager.SetThreshold(2, 50f);
            this.pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(0f);
        }

        /// <summary>
        /// Sets up bang-up audio and count-up timing. The two arrays are parallel, twelve entries
        /// each, so threshold k pairs with duration k: for example threshold 97 pairs with 8800 ms
        /// and threshold 2500 with 40010 ms.
        /// </summary>
        private void SetMainBangups() {
            float[] _basePickGameCountupDurations = new float[] {
                605f,
                1572f,
                4618f,
                8800f,
                12009f,
                15567f,
                19287f,
                24380f,
                36884f,
                43366f,
                40010f,
                108015f,
            };

            int[] _countupThresholds = new int[] {
                0,
                25,
                41,
                97,
                161,
                241,
                520,
                1250,
                1500,
                1800,
                2500,
                10000000,
            };

            this.pSlotCelebrationManager.InitBaseSamples(assetMapQHVolcano.pSample_QHVBangUp, null);
            PhantomSample _freespinLoop = this.assetMapQHVolcano.pSample_QHV_FS_Loop;
            PhantomSample _freespinBangUpLoop = this.assetMapQHVolcano.pSample_QHV_FS_BangUpLoop;
            PhantomSample _freespinMediumPayoutOutro = this.assetMapQHVolcano.pSample_QHV_FS_StopStinger;
            this.pSlotCelebrationManager.InitFreeSpinSamples(_freespinLoop, _freespinBangUpLoop, _freespinMediumPayoutOutro);

            // The arrays must keep equal length and the same order, because entries are paired by
            // position.
            this.pSlotCelebrationManager.SetWinAmountsAndCountupDurations(_countupThresholds, _basePickGameCountupDurations);
            this.pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);
        }

        /// <summary>
        /// Builds five paychart pages from the asset map, with a payglass covering the full
        /// normalised view.
        /// </summary>
        public override void InitPaycharts() {
            base.InitPaycharts();

            this.m_pPaychartObject.SetPayglassDrawRect(new PhantomRect(0f, 0f, 1f, 1f));
            this.m_pPaychartObject.SetPaychartOpenSound(this.assetMap_HydraBase.pSample_ButtonClick);

            for (int i = 0; i < 5; ++i) {
                PhantomSprite paychartPageSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMapQHVolcano.aeComp_PaychartPages[i], this.pPoint_Mid, 1f);
                this.m_pPaychartObject.AddPaychartPageSprite(paychartPageSprite);
            }
        }

        /// <summary>
        /// Only plays the click sound. The base implementation is not called.
        /// </summary>
        public override void HandleNextPaychart(SlotEvent e) {
            this.assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e) {
            this.assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e) {
            this.assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        /// <summary>
        /// Two special-event entries share one placeholder sprite and animate through ShowInfotext
        /// and HideInfotext. Each progressive infotext has three entries, one per tier, re-checked
        /// on SPIN_ENDED. Showing an entry switches the tier, and hiding it does nothing.
        /// </summary>
        public override void InitInfotexts() {
            base.InitInfotexts();

            PhantomSprite pSprite_SpecialEventInfotext;

            // The constructor arguments are passed as they stand. The last one is the same value
            // UpdateGameObjects broadcasts in its recurring SlotEventSlotSpecialEvent.
            pInfoText_Base = new SpecialEventInfotext(1, 15, 1569076);
            pSprite_SpecialEventInfotext = new PhantomSprite();
            pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(pSprite_SpecialEventInfotext, this.ShowInfotext, this.HideInfotext);
            pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(pSprite_SpecialEventInfotext, this.ShowInfotext, this.HideInfotext);

            pInfotext_LeftProgressive = new HydraInfotext(1, 3);
            pInfotext_LeftProgressive.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_ENDED);
            PhantomSprite pProgressiveSprite = new PhantomSprite();
            pInfotext_LeftProgressive.AddInfotextSpriteAndTransitionDelegates(pProgressiveSprite, this.ChangeTileLeft, this.DoNothing);
            pInfotext_LeftProgressive.AddInfotextSpriteAndTransitionDelegates(pProgressiveSprite, this.ChangeTileLeft, this.DoNothing);
            pInfotext_LeftProgressive.AddInfotextSpriteAndTransitionDelegates(pProgressiveSprite, this.ChangeTileLeft, this.DoNothing);
            pInfotext_RightProgressive = new HydraInfotext(1, 3);
            pInfotext_RightProgressive.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_ENDED);
            pProgressiveSprite = new PhantomSprite();
            pInfotext_RightProgressive.AddInfotextSpriteAndTransitionDelegates(pProgressiveSprite, this.ChangeTileRight, this.DoNothing);
            pInfotext_RightProgressive.AddInfotextSpriteAndTransitionDelegates(pProgressiveSprite, this.ChangeTileRight, this.DoNothing);
            pInfotext_RightProgressive.AddInfotextSpriteAndTransitionDelegates(pProgressiveSprite, this.ChangeTileRight, this.DoNothing);
        }

        /// <summary>
        /// The logo intro appears and animates at fStartTime, and its particle fades in at once but
        /// starts only after the intro duration. The intro duration is returned as the transition
        /// time.
        /// </summary>
        private float ShowInfotext(PhantomSprite pSprite, float fStartTime, int iInfotextIndex) {
            float fAnimationDuration = this.assetMapQHVolcano.aeComps_InfoTextsIntro[iInfotextIndex].GetAnimationDuration(-1) - 0f;

            this.pSprite_LogoInfoTextIntro[iInfotextIndex].QueueFade(fStartTime, 0f, 1f, 0f);
            this.pSprite_LogoInfoTextIntro[iInfotextIndex].QueueStartAnimation(fStartTime);

            this.pSprite_Particle_InfoText[iInfotextIndex].QueueFade(fStartTime, 0f, 1f, 0f);
            this.pSprite_Particle_InfoText[iInfotextIndex].QueueStartAnimation(fStartTime + fAnimationDuration);

            return fAnimationDuration;
        }

        /// <summary>
        /// Swaps the intro for the outro composition and fades the particle out. It returns the
        /// outro duration plus 300 ms, so the infotext waits that long before its next step.
        /// </summary>
        private float HideInfotext(PhantomSprite pSprite, float fStartTime, int iInfotextIndex) {
            float fAnimationDuration = this.assetMapQHVolcano.aeComps_InfoTextsOutro[iInfotextIndex].GetAnimationDuration(-1) - 0f;

            this.pSprite_LogoInfoTextIntro[iInfotextIndex].QueueFade(fStartTime, 1f, 0f, 0f);
            this.pSprite_LogoInfoTextOutro[iInfotextIndex].QueueFade(fStartTime, 0f, 1f, 0f);
            this.pSprite_LogoInfoTextOutro[iInfotextIndex].QueueStartAnimation(fStartTime);

            this.pSprite_Particle_InfoText[iInfotextIndex].QueueFade(fStartTime, 1f, 0f, 0f);
            fAnimationDuration += 300f;

            return fAnimationDuration;
        }

        /// <summary>
        /// Records the tier now shown on the left and refreshes its amount and composition.
        /// Returning 0 means the change takes no transition time.
        /// </summary>
        private float ChangeTileLeft(PhantomSprite pSprite, float fStartTime, int iIndex) {
            this.iCurrentLeftIndex = iIndex;
            ChangeLeftProgressiveText(iIndex);

            return 0f;
        }
        private void ChangeLeftProgressiveText(int iIndex) {
            // The amount is the tier multiplier times the current total bet, so SetBetPerLine
            // calls this again to keep it current.
            long i64CoinInAmount = this.i64LeftProgressiveMultipliers[iIndex] * this.GetTotalBetAmount(false);
            int iSide = 0;
            if(!bInstaSpinsEnabled) {
                this.pSprite_LeftProgressiveText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(i64CoinInAmount, true, this.m_iBetPerLine >= 100L, false, 1, true));
            }
            // The tier composition changes even in insta mode; only the text update is skipped
            // there.
            this.SetProgressiveAeComp(this.pSprites_Progressive_ProgQH59[iSide, iIndex], iSide);
            ChangeLeftProgressiveTextIndex(iIndex);
        }
        /// <summary>
        /// Sets exactly one left tier flag: index 0 to 5 symbols, 1 to 7, 2 to 9. Any other index
        /// leaves the flags unchanged.
        /// </summary>
        private void ChangeLeftProgressiveTextIndex(int iIndex) {
            switch (iIndex) {
                case 0:
                    this.is5OnLeft = true;
                    this.is7OnLeft = false;
                    this.is9OnLeft = false;
                    break;
                case 1:
                    this.is5OnLeft = false;
                    this.is7OnLeft = true;
                    this.is9OnLeft = false;
                    break;
                case 2:
                    this.is5OnLeft = false;
                    this.is7OnLeft = false;
                    this.is9OnLeft = true;
                    break;
            }
        }

        private float ChangeTileRight(PhantomSprite pSprite, float fStartTime, int iIndex) {
            this.iCurrentRightIndex = iIndex;
            ChangeRightProgressiveText(iIndex);

            return 0f;
        }
        private void ChangeRightProgressiveText(int iIndex) {
            long i64CoinInAmount = this.i64RightProgressiveMultipliers[iIndex] * this.GetTotalBetAmount(false);
            int iSide = 1;
            if(!bInstaSpinsEnabled) {
                this.pSprite_RightProgressiveText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(i64CoinInAmount, true, this.m_iBetPerLine >= 100L, false, 1, true));
            }
            this.SetProgressiveAeComp(this.pSprites_Progressive_ProgQH59[iSide, iIndex], iSide);
            ChangeRightProgressiveTextIndex(iIndex);
        }
        /// <summary>
        /// Sets exactly one right tier flag: index 0 to 6 symbols, 1 to 8, 2 to 5.
        /// </summary>
        private void ChangeRightProgressiveTextIndex(int iIndex) {
            switch (iIndex) {
                case 0:
                    this.is6OnRight = true;
                    this.is8OnRight = false;
                    this.is5OnRight = false;
                    break;
                case 1:
                    this.is6OnRight = false;
                    this.is8OnRight = true;
                    this.is5OnRight = false;
                    break;
                case 2:
                    this.is6OnRight = false;
                    this.is8OnRight = false;
                    this.is5OnRight = true;
                    break;
            }
        }

        /// <summary>
        /// Hides all three tier compositions of the given side, then shows and restarts the one
        /// passed in, which must belong to the same side.
        /// </summary>
        private void SetProgressiveAeComp(PhantomSprite pSprite, int side) {
            for (int i = 0; i < 3; i++) {
                this.pSprites_Progressive_ProgQH59[side, i].SetFadeLevel(0f);
            }
            pSprite.SetFadeLevel(1f);
            pSprite.StartAnimation();
            iCounter = 0;
        }

        /// <summary>
        /// Hide delegate for the progressive tiles; returning 0 makes leaving a tile instant.
        /// </summary>
        private float DoNothing(PhantomSprite pSprite, float fStartTime, int iIndex) {
            return 0f;
        }

        /// <summary>
        /// Keeps both meter amounts in step with the bet. The guard skips the refresh while any of
        /// the four objects is still unset, for example before InitPhantomSprites and InitInfotexts
        /// have run.
        /// </summary>
        public override void SetBetPerLine(long lNewBetPerLineAmount) {
            base.SetBetPerLine(lNewBetPerLineAmount);

            if (this.pSprite_LeftProgressiveText != null && this.pSprite_RightProgressiveText != null && this.pInfotext_LeftProgressive != null && this.pInfotext_RightProgressive != null) {
                this.ChangeLeftProgressiveText(this.pInfotext_LeftProgressive.GetCurrentlyShownInfotextIndex());
                this.ChangeRightProgressiveText(this.pInfotext_RightProgressive.GetCurrentlyShownInfotextIndex());
            }
        }

        public override void StartStoryboardMusic(float fFadeInTime) {
            base.StartStoryboardMusic(fFadeInTime);
            // During free spins the base ambient stays silent.
            if (!this.IsDoingFreeSpins) {
                this.pAmbienceController_BaseGame.FadeInThenFadeOutAmbientSample();
            }
        }

        protected override void StopAllAmbientSounds() {
            base.StopAllAmbientSounds();
            this.pAmbienceController_BaseGame.StopAmbientMusic();
        }

        /// <summary>
        /// The set id is ignored, so both reel sets share the same clip rects: reel r uses
        /// coordinate rect 1 + r, giving rects 1 to 5.
        /// </summary>
        private PhantomRect GetClipRectForReelOnSet(int iSetID, int iReelID) {
            return this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetRect(1 + iReelID);
        }

        /// <summary>
        /// Installs a pay table for mixed combinations, with one or two partner symbols. Passing -1
        /// as the second partner adds only the first.
        /// </summary>
        private void SetSymbolMixedPay(HydraSymbol pSymbol, int[] iMixedPays, int AnyPaySymbol1, int AnyPaySymbol2) {
            pSymbol.SetAnySymbolPay(iMixedPays);
            pSymbol.AddAnyPaySymbol(AnyPaySymbol1);
            if (AnyPaySymbol2 > -1) {
                pSymbol.AddAnyPaySymbol(AnyPaySymbol2);
            }
        }

        public override void PreSpinCleanUp() {
            base.PreSpinCleanUp();
            // The value -1 clears the base field for the new spin, and the symbol animations from
            // the previous spin stop before the reels move.
            this.fFirstReelSpinDuration = -1f;
            StopSymbolParticles();
        }

        /// <summary>
        /// Counts bonus symbols on the active set before the first reel stops. Three or more
        /// outside free spins start the precognition: the movie plays and reel 0 is held for 5000
        /// ms. Otherwise reel 0 stops after 500 ms, and HandleReelLandedEvent stops each later reel
        /// in turn.
        /// </summary>
        public override void SetupPostSpinVariables() {
            base.SetupPostSpinVariables();

            int _symbolIDToCheck = 8;
            int reelSetId = this.GetAppropriateReelSet();

            HydraReelSet pReelSet = this.pListReelSets.At(reelSetId);
            int _scatterCount = GetSymbolsLanded(_symbolIDToCheck, pReelSet);
            var isFreeSpins = this.IsDoingFreeSpins;
            if (_scatterCount >= 3 && !isFreeSpins) {
                this.bGonnaDoAPrecognition = true;
                this.ShowVideo();
                pReelSet.GetReel(0).Stop(5000f);
            }
            if (!this.bGonnaDoAPrecognition){
                pReelSet.GetReel(0).Stop(500f);
            }
        }

        /// <summary>
        /// Counts matches over rows 1 to the reel's visible row count, which in this game are the
        /// on-screen rows. Several matches on one reel each count.
        /// </summary>
        private int GetSymbolsLanded(int nSymbolIdToCheck, HydraReelSet pSet) {
            HydraSymbol pSymbol;
            int _scatterCount = 0;

            for (int i = 0; i < pSet.GetNumberOfReels(); i++) {
                for (int j = 1; j <= pSet.GetNumberOfVisibleRowsForReel(i); j++) {
                    pSymbol = pSet.GetHydraSymbolImage(i, j);

                    if (pSymbol.GetIndex() == nSymbolIdToCheck) {
                        _scatterCount++;
                    }
                }
            }

            return _scatterCount;
        }

        /// <summary>
        /// Precognition timeline from t: the sound plays at t, the particle fades in at t + 100,
        /// and the movie fades in over 500 ms from t + 500. The particle stops at t + 4500 and the
        /// movie at t + 5000, matching the 5000 ms hold on reel 0.
        /// </summary>
        private void ShowVideo() {
            if (!bInstaSpinsEnabled) {
                float fStartTime = PhantomUtil.PhantomGetTimeMS();

                float VideoDuration = 5000f;
                float ParticleEmitDelay = 500f;
                float fadeEmitDelay = 100f;

                this.pSprite_VolcanoMovie.ClearActionsQueue();
                this.pSprite_ParticleFreeGameAnticipation.ClearActionsQueue();

                this.pSprite_VolcanoMovie.QueueFade(fStartTime + ParticleEmitDelay, 0f, 1f, 500f);
                this.pSprite_ParticleFreeGameAnticipation.QueueFade(fStartTime + fadeEmitDelay, 0f, 1f, 0f);
                this.pSprite_Sounds.QueuePlaySound(fStartTime, assetMapQHVolcano.pSample_QHV_PreCog);
                this.pSprite_VolcanoMovie.StartAnimation();
                this.pSprite_ParticleFreeGameAnticipation.StartAnimation();
                fStartTime += VideoDuration;

                this.pSprite_ParticleFreeGameAnticipation.QueueStopAnimation(fStartTime - ParticleEmitDelay);
                this.pSprite_VolcanoMovie.QueueStopAnimation(fStartTime);
            }
        }

        /// <summary>
        /// Called for each reel as it lands. It counts quick-hit symbols, plays bonus effects on
        /// reels 1 to 3, checks the win meters after reel 4, and then stops the next reel. Reel 0's
        /// stop comes from SetupPostSpinVariables, and the rest follow from this chain.
        /// </summary>
        public override void HandleReelLandedEvent(int reelSetID, int reelID) {
            base.HandleReelLandedEvent(reelSetID, reelID);

            HydraReelSet pReelSet;
            bool _isLastReelStopping;
            float fAdditionalDelay = this.fDefaultReelStopDelay;

            pReelSet = this.pListReelSets.At(reelSetID);
            _isLastReelStopping = (reelID == 4);

            this.HandleQuickHitSymbolLanded(reelSetID, reelID);

            for (int i = 1; i <= 3; i++) {
                // m_nBonusTriggerSoundsPlayed counts bonus hits already shown, and
                // PlayBonusHitAnimation raises it. For a reel to show a hit, the earlier reels
                // must already have shown one each. With bonuses on reels 1, 2 and 3, the count
                // goes 1, 2, 3 and reel 3 also plays the triggered animation.
                if (this.GetSymbolImageIndex(reelSetID, reelID, i) == 8 /* BONUS SYMBOL */&& reelID>0 && reelID<4) {
                    if(reelID == 1||(reelID == 2 && m_nBonusTriggerSoundsPlayed > 0 )|| (reelID == 3 && m_nBonusTriggerSoundsPlayed > 1 )) {
                        this.PlayBonusHitAnimation(reelID, i);
                    }
                    if(reelID == 3 && m_nBonusTriggerSoundsPlayed > 2 ) {
                        PlayBonusTriggeredAnimation(reelID, i);
                    }

                    // On reel 2, with two hits already shown in a base game and no skill stop,
                    // anticipation launches, and reel 3 is stopped with the extra delay further
                    // down.
                    if (!this.IsDoingFreeSpins && reelID == 2 && !m_bDoingSkillStop && m_nBonusTriggerSoundsPlayed > 1) {
                        this.pList_AnticipationSprites.Clear();
                        this.LaunchAnticipation(reelSetID, reelID, false, fBounceDuration);
                    }
                }
            }

            if (_isLastReelStopping) {
                iCounter = iCounter++ % 3;
                if (iCounter > 3) {
                    iCounter = 1;
                }
                // Runs once per spin, after the last reel, when iNumberOfQuickHitSymbol is final.
                ShowWinMeterText();
            }

            if (!_isLastReelStopping) {
                // The anticipation case holds reel 3 for 150 + 1390 = 1540 ms instead of the usual
                // 150 ms.
                if (!this.IsDoingFreeSpins && reelID == 2 && !m_bDoingSkillStop && m_nBonusTriggerSoundsPlayed > 1) {
                    pReelSet.StopReel(3, fAdditionalDelay + 1390f);
                } else {
                    pReelSet.StopReel(reelID + 1, fAdditionalDelay);
                }
            }
        }

        /// <summary>
        /// Decides which meter celebrates from the quick-hit count and the current tier flags. On
        /// spins where iThirdSpin is 2 with five or more symbols, each side's flags first move to
        /// its next tier. For example, left index 0 with seven symbols sets is7OnLeft, so the left
        /// meter plays.
        /// </summary>
        private void ShowWinMeterText() {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();

            if (iThirdSpin == 2 && iNumberOfQuickHitSymbol >= 5) {
                ChangeRightProgressiveTextIndex((iCurrentRightIndex + 1) % 3);
                ChangeLeftProgressiveTextIndex((iCurrentLeftIndex + 1) % 3);
            }

            // Counts with no case, 10 and above or below 5, play no meter celebration.
            switch (this.iNumberOfQuickHitSymbol) {
                case 5:
                    if (this.is5OnLeft) {
                        this.ShowLeftWinMeterText(fStartTime);
                    }

                    if (this.is5OnRight) {
                        this.ShowRightWinMeterText(fStartTime);
                    }

                    break;
                case 6:
                    if (this.is6OnRight) {
                        this.ShowRightWinMeterText(fStartTime);
                    }
                    break;
                case 7:
                    if (this.is7OnLeft) {
                        this.ShowLeftWinMeterText(fStartTime);
                    }
                    break;
                case 8:
                    if (this.is8OnRight) {
                        this.ShowRightWinMeterText(fStartTime);
                    }
                    break;
                case 9:
                    if (this.is9OnLeft) {
                        this.ShowLeftWinMeterText(fStartTime);
                    }
                    break;
                case 10:
                    break;
            }
        }

        /// <summary>
        /// Hides the amount, plays the right winner composition and its particle, and queues fades
        /// timed at the end of that composition's duration.
        /// </summary>
        private void ShowRightWinMeterText(float fTime) {
            if(!bInstaSpinsEnabled) {
                this.pSprite_RightProgressiveText.SetFadeLevel(0f);
                this.pSprite_ProgMeter_WinnerAnimRight.SetFadeLevel(1f);
                this.pSprite_ParticleWinMeterRight.SetFadeLevel(1f);
                this.pSprite_ProgMeter_WinnerAnimRight.StartAnimation();
                this.pSprite_ParticleWinMeterRight.StartAnimation();
                this.pSprite_RightProgressiveText.QueueFade(fTime + this.pSprite_ProgMeter_WinnerAnimRight.GetAEComp().GetAnimationDuration(-1, -1, -1.0f), 1f, 0f);
                this.pSprite_ProgMeter_WinnerAnimRight.QueueFade(fTime + this.pSprite_ProgMeter_WinnerAnimRight.GetAEComp().GetAnimationDuration(-1, -1, -1.0f), 0.0f, 0.0f);
                this.pSprite_ParticleWinMeterRight.QueueFade(fTime + this.pSprite_ProgMeter_WinnerAnimRight.GetAEComp().GetAnimationDuration(-1, -1, -1.0f), 0.0f, 0.0f);
            }
        }

        private void ShowLeftWinMeterText(float fTime) {
            if(!bInstaSpinsEnabled) {
                this.pSprite_LeftProgressiveText.SetFadeLevel(0f);
                this.pSprite_ProgMeter_WinnerAnimLeft.SetFadeLevel(1f);
                this.pSprite_ParticleWinMeterLeft.SetFadeLevel(1f);
                this.pSprite_ProgMeter_WinnerAnimLeft.StartAnimation();
                this.pSprite_ParticleWinMeterLeft.StartAnimation();
                this.pSprite_LeftProgressiveText.QueueFade(fTime + this.pSprite_ProgMeter_WinnerAnimLeft.GetAEComp().GetAnimationDuration(-1, -1, -1.0f), 1f, 0f);
                this.pSprite_ProgMeter_WinnerAnimLeft.QueueFade(fTime + this.pSprite_ProgMeter_WinnerAnimLeft.GetAEComp().GetAnimationDuration(-1, -1, -1.0f), 0.0f, 0.0f);
                this.pSprite_ParticleWinMeterLeft.QueueFade(fTime + this.pSprite_ProgMeter_WinnerAnimLeft.GetAEComp().GetAnimationDuration(-1, -1, -1.0f), 0.0f, 0.0f);
            }
        }

        /// <summary>
        /// Adds every symbol 9 on this reel's rows 1 to 3 to the spin total, except during a skill
        /// stop. At most one landing sound per reel plays, fDefaultReelStopDelay after landing.
        /// </summary>
        public void HandleQuickHitSymbolLanded(int reelSetID, int reelID) {
            this.bPlayQHLanded = false;

            for (int i = 1; i <= 3; i++) {
                if (this.pListReelSets.At(reelSetID).GetReel(reelID).GetHydraSymbolOnRow(i).GetIndex() == 9 && !m_bDoingSkillStop) {
                    this.iNumberOfQuickHitSymbol++;
                    this.bPlayQHLanded = true;
                }
            }

            if (this.bPlayQHLanded && !m_bDoingSkillStop) {
                this.pSprite_Sounds.QueuePlaySound(HydraTime.Time + this.fDefaultReelStopDelay, this.assetMapQHVolcano.pSample_QHV_QHSymbolLanding);
            }
        }

        protected override void PostSpinCleanup() {
            base.PostSpinCleanup();

            // Hides the landing and triggered compositions of every reel once the spin is cleaned
            // up.
            this.StopBonusHitAnimation();
        }

        /// <summary>
        /// On the first line shown in a cycle, it restores default animations on previously swapped
        /// symbols and rebuilds the full win presentation. Later lines only fade the dark overlays
        /// out over 50 ms. The symbols on the current line are always set to full opacity.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e) {
            base.HandleShowWinningLine(e);

            if( bInstaSpinsEnabled ) {
                return;
            }

            SlotEventShowWinningLine _showEvent = e as SlotEventShowWinningLine;
            WinningLineInfo _showLineInfo = _showEvent.winningLines.At( _showEvent.currentShowingIndex );

            PhantomArrayList<HydraSymbol> _arraySymbols = _showLineInfo.GetSymbolsInPayline();
            for( int i = 0; i < _showLineInfo.winningSymbolCount; ++i ) {
                HydraSymbol pSymbol = _arraySymbols.At( i );
                pSymbol.pSprite_Controller.SetFadeLevel( 1f );
            }

            if( !this.isOneCyclecompleted ) {
                foreach( HydraSymbol item in this.ListOfWiningSymbols ) {
                    item.ClearListOfAECompsAsSymbolsAnimations();
                    item.SetAECompAsSymbolAnimation( this.assetMapQHVolcano.ae_Symbols[item.GetIndex()] );
                }

                ShowAllWinningSymbols();
                this.isOneCyclecompleted = true;
            } else {
                this.ClearDarkOverlays( 50f );
            }
        }

        /// <summary>
        /// Dims every visible position with a dark overlay at 0.5 and lifts symbols above it into
        /// layer lists. Symbols on a winning payline get a cloned animation. Non-winning scatters
        /// are lifted only with three or more on the reels. Non-winning bonus and wild symbols are
        /// shaded with an overlay texture.
        /// </summary>
        private void ShowAllWinningSymbols() {
            HydraReelSet pReelSet = this.pListReelSets.At(this.IsDoingFreeSpins ? 1 : 0);
            HydraSymbol pSymbol;
            float fStartTime = PhantomUtil.PhantomGetTimeMS();
            float fAlphaDuration = 100f;

            PhantomArrayList<int> idsToRemove = new PhantomArrayList<int>();

            int scatterCountOnReels = 0;
            // Counts scatter id 10 in free spins and id 9 in the base game, across all five reels.
            for( int i = 0; i < 5; ++i ) {
                scatterCountOnReels += pReelSet.GetNumberOfSymbolsOnReel( i, this.IsDoingFreeSpins ? pSymbols_Free[10].GetIndex() : pSymbols_Main[9].GetIndex() );

            }
            this.ListOfWiningSymbols.Clear();

            // Called before the per-position checks below, which ask this reel set which positions
            // its winning paylines cross.
            pReelSet.GetDummyPaylines(this.GetTotalBetAmount(true), this.m_iBetPerLine, this.IsDoingFreeSpins);

            for (int i = 0; i < pReelSet.GetNumberOfReels(); ++i) {
                for (int j = 1; j <= pReelSet.GetReel(i).GetNumberOfVisibleRows(); ++j) {
                    pSymbol = pReelSet.GetHydraSymbolImage(i, j);
                    if (pReelSet.DoesAnyWinningPaylineCrossSymbolPosition(i, j, true)) {
                        this.AddSymbolParticles(pSymbol);

                        // Symbols flagged for the second layer draw after the first layer list in
                        // RenderSymbolOverlayLayer.
                        if (pSymbol.DoesSymbolRenderOnSecondLayer()) {
                            this.pList_SymbolsOnOverlayLayer_SecondLayer.Add(pSymbol);
                        } else {
                            this.pList_SymbolsOnOverlayLayer.Add(pSymbol);
                        }

                    } else {
                        if (pSymbol.GetIndex() == 9 || pSymbol.GetIndex() == 10 ) {
                            if(scatterCountOnReels >= 3) {
                                this.pList_SymbolsOnOverlayLayer_SecondLayer.Add(pSymbol);
                                this.AddSymbolParticles(pSymbol);
                            }
                            
                        }
         
                        if (pSymbol.GetIndex() == 8) {
                            PhantomSprite OverlaySprite = PhantomSpriteFactory.CreateTextureSprite(this.assetMapQHVolcano.pTexture_FreeGamesOverlay, pSymbol.GetMidPosition(), 1f);
                            OverlaySprite.SetFadeLevel(0.7F);
                            pSymbol.AddOverlayAnimationSprite(OverlaySprite);
                            this.pList_OverSizedSymbols_ThridLayer.Add(pSymbol);
                            // IndexOf straight after Add records where this bonus symbol sits in
                            // the third-layer list, so its overlay can be cleared below.
                            idsToRemove.Add(pList_OverSizedSymbols_ThridLayer.IndexOf(pSymbol));
                        }else if (pSymbol.GetIndex() == 0) {
                            PhantomSprite OverlaySprite = PhantomSpriteFactory.CreateTextureSprite(this.assetMapQHVolcano.pTexture_WildOverlay, new PhantomPoint(pSymbol.GetMidPosition().x, pSymbol.GetMidPosition().y), 1f);
                            OverlaySprite.SetFadeLevel(0.7F);
                            pSymbol.AddOverlayAnimationSprite(OverlaySprite);
                            pList_OverSizedSymbols_ThridLayer.Add(pSymbol);
                        }
                    }
                    this.pSprites_DarkSymbolOverlays[i][j].SetMidPosition(pReelSet.GetSymbolMidPosition(i, j));
                    this.pSprites_DarkSymbolOverlays[i][j].QueueFade(fStartTime, 0f, 0.5f, fAlphaDuration);
                }

            }

            // Three or more non-winning bonus symbols lose their shading overlay again, so a
            // triggering set of bonus symbols stays unshaded. With two, the 0.7 shading stays.
            if (idsToRemove.Count >= 3)
            {
                for (int i = 0; i < idsToRemove.Count; i++)
                {
                    pList_OverSizedSymbols_ThridLayer[idsToRemove.At(i)].ClearOverlayAnimationSprites();
                }
            }
            
        }

        /// <summary>
        /// Fades rows 1 to 3 from their current level to 0 over the given time, strips overlay
        /// textures from third-layer symbols and empties all three layer lists. A duration of 0
        /// makes the fade immediate, as in ResetSpinBasedVariables.
        /// </summary>
        private void ClearDarkOverlays(float fadeOutDuration) {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();

            for (int i = 0; i < 5; ++i) {
                for (int j = 1; j <= 3; ++j) {
                    this.pSprites_DarkSymbolOverlays[i][j].ClearActionsQueue();
                    this.pSprites_DarkSymbolOverlays[i][j].QueueFadeFromCurrent(fStartTime, 0f, fadeOutDuration);
                }
            }

            for (int i = 0; i < pList_OverSizedSymbols_ThridLayer.Count; i++)
            {
                pList_OverSizedSymbols_ThridLayer[i].ClearOverlayAnimationSprites();
            }

            this.pList_SymbolsOnOverlayLayer.Clear();
            this.pList_SymbolsOnOverlayLayer_SecondLayer.Clear();
            this.pList_OverSizedSymbols_ThridLayer.Clear();
        }

        public override void ClearWinningLines() {
            base.ClearWinningLines();
            // The argument is a fade value, not a set id: every visible symbol of reel set 0 goes
            // back to full opacity, and the next win display starts a fresh cycle.
            this.GetAllSymbolsFromReelSet(1);
            this.isOneCyclecompleted = false;
        }

        public override void HandleSpinStarted(SlotEvent e) {
            base.HandleSpinStarted(e);

            // The bonus hit lists are rebuilt reel by reel as this spin lands, so leftovers from
            // the last spin are dropped here.
            this.pList_BonusSymbols.Clear();
            this.pList_SymbolPositions.Clear();

            this.pSprite_FSRegtriggerParticle.SetFadeLevel(0f);
            this.pSprite_FSRegtriggerParticle.StopAnimation();

            int i = 0;
            for (i = 0; i < 5; i++) {
                this.pSprite_SymbolBonusLandingParticle[i].ClearActionsQueue();
                this.pSprite_SymbolBonusTriggeredParticle[i].ClearActionsQueue();
            }
        }

        /// <summary>
        /// Always reads reel set 0 and sets rows 1 to 3 of each reel's slotSymbols to the given
        /// fade level.
        /// </summary>
        private void GetAllSymbolsFromReelSet(float fadeValue) {
            int i = 0;
            int j = 0;
            HydraReelSet pReelSet = GetReelSet(0);
            for (j = 0; j < 5; j++) {
                HydraSymbol[] symbols = pReelSet.GetReel(j).slotSymbols;
                for (i = 1; i <= 3; i++) {
                    symbols[i].pSprite_Controller.SetFadeLevel(fadeValue);
                }
            }
        }

        /// <summary>
        /// Resets every clone counter to 0, so the next evaluation hands out clones from the start
        /// again, and stops every cloned composition so none keeps animating on a reused clone.
        /// </summary>
        public void StopSymbolParticles() {
            this.iQuickHitInRow = 0;
            this.iSymSeven_Single = 0;
            this.iSymSeven_Double = 0;
            this.iSymSeven_Triple = 0;
            this.iSymBar_Five = 0;
            this.iSym_Bar = 0;
            this.iSym_Hibiscus = 0;
            this.iSym_Ohelo = 0;
            this.iSym_Wild = 0;
            this.iSym_Bonus = 0;

            this.StopSymbolAnimations();
            for (int i = 0; i < this.aeComp_SymSeven_Triple.Length; i++) {
                this.aeComp_SymSeven_Triple[i].StopAnimating();
                this.aeComp_SymSeven_Double[i].StopAnimating();
                this.aeComp_SymSeven_Single[i].StopAnimating();
                this.aeComp_BarAnim[i].StopAnimating();
                this.aeComp_Bar5Anim[i].StopAnimating();
                this.aeComp_Hibiscus[i].StopAnimating();
                this.aeComp_Ohelo[i].StopAnimating();
                this.aeComp_Wild[i].StopAnimating();
            }
            for (int i = 0; i < this.aeComp_QuickHit.Length; ++i) {
                this.aeComp_QuickHit[i].StopAnimating();
                this.aeComp_QuickHitWild[i].StopAnimating();
            }
            for (int i = 0; i < 5; i++) {
                this.aeComp_BonusNormal[i].StopAnimating();
            }
        }

        /// <summary>
        /// Swaps the symbol's animation for the next unused clone of its type and starts it. Ids
        /// map as follows: 1 triple seven, 2 double, 3 single, 4 bar five, 5 bar, 6 hibiscus, 7
        /// ohelo, 0 wild, 9 quick hit, 10 quick-hit wild, 8 bonus. Two winning 6s use
        /// aeComp_Hibiscus[0] and [1].
        /// </summary>
        public void AddSymbolParticles(HydraSymbol currentSymbol) {
            // Every symbol passed in is recorded, including ids with no case, so
            // HandleShowWinningLine can restore its default animation later.
            this.ListOfWiningSymbols.Add(currentSymbol);
            switch (currentSymbol.GetIndex()) {
                case 1:
                    currentSymbol.ClearListOfAECompsAsSymbolsAnimations();
                    currentSymbol.SetAECompAsSymbolAnimation(this.aeComp_SymSeven_Triple[this.iSymSeven_Triple]);
                    currentSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                    iSymSeven_Triple++;
                    break;
                case 2:
                    currentSymbol.ClearListOfAECompsAsSymbolsAnimations();
                    currentSymbol.SetAECompAsSymbolAnimation(this.aeComp_SymSeven_Double[this.iSymSeven_Double]);
                    currentSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                    this.iSymSeven_Double++;
                    break;
                case 3:
                    currentSymbol.ClearListOfAECompsAsSymbolsAnimations();
                    currentSymbol.SetAECompAsSymbolAnimation(this.aeComp_SymSeven_Single[this.iSymSeven_Single]);
                    currentSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                    this.iSymSeven_Single++;
                    break;
                case 4:
                    currentSymbol.ClearListOfAECompsAsSymbolsAnimations();
                    currentSymbol.SetAECompAsSymbolAnimation(this.aeComp_Bar5Anim[this.iSymBar_Five]);
                    currentSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                    this.iSymBar_Five++;
                    break;
                case 5:
                    currentSymbol.ClearListOfAECompsAsSymbolsAnimations();
                    currentSymbol.SetAECompAsSymbolAnimation(this.aeComp_BarAnim[this.iSym_Bar]);
                    currentSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                    this.iSym_Bar++;
                    break;
                case 6:
                    currentSymbol.ClearListOfAECompsAsSymbolsAnimations();
                    currentSymbol.SetAECompAsSymbolAnimation(this.aeComp_Hibiscus[this.iSym_Hibiscus]);
                    currentSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                    this.iSym_Hibiscus++;
                    break;
                case 7:
                    currentSymbol.ClearListOfAECompsAsSymbolsAnimations();
                    currentSymbol.SetAECompAsSymbolAnimation(this.aeComp_Ohelo[this.iSym_Ohelo]);
                    currentSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                    this.iSym_Ohelo++;
                    break;
                case 0:
                    currentSymbol.ClearListOfAECompsAsSymbolsAnimations();
                    currentSymbol.SetAECompAsSymbolAnimation(this.aeComp_Wild[this.iSym_Wild]);
                    currentSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                    this.iSym_Wild++;
                    break;
                case 9:
                    currentSymbol.ClearListOfAECompsAsSymbolsAnimations();
                    currentSymbol.SetAECompAsSymbolAnimation(this.aeComp_QuickHit[this.iQuickHitInRow]);
                    currentSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                    this.iQuickHitInRow++;
                    break;
                case 10:
                    currentSymbol.ClearListOfAECompsAsSymbolsAnimations();
                    currentSymbol.SetAECompAsSymbolAnimation(this.aeComp_QuickHitWild[this.iQuickHitInRow]);
                    currentSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                    this.iQuickHitInRow++;
                    break;
                case 8:
                    currentSymbol.ClearListOfAECompsAsSymbolsAnimations();
                    currentSymbol.SetAECompAsSymbolAnimation(this.aeComp_BonusNormal[this.iSym_Bonus]);
                    currentSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                    this.iSym_Bonus++;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Hides the queued triggered-bonus sprites and empties the list, which also stops them
        /// being drawn and updated.
        /// </summary>
        public void StopSymbolAnimations() {
            foreach (PhantomSprite current in this.pList_BonusSymbols) {
                current.SetFadeLevel(0f);
            }
            this.pList_BonusSymbols.Clear();
        }

        protected override void HandleDraggingReels(PhantomPoint mousePos) {
            base.HandleDraggingReels(mousePos);
            StopSymbolAnimations();
        }

        public override float GetYCoordForTheTopOfDashboard() {
            // The dashboard top is the height of coordinate rect 0.
            return this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetRect(0).h;
        }

        /// <summary>
        /// Bounding box from reel 0's top-left to reel 4's bottom-right. For example, reel 0 at
        /// (0.1, 0.2) and reel 4 at x 0.7, w 0.15, y 0.2, h 0.5 give the rect (0.1, 0.2, 0.75,
        /// 0.5).
        /// </summary>
        private PhantomRect CalculateRectForAllReels() {
            const int _reelCount = 5;
            PhantomPoint _topLeftPoint = new PhantomPoint(GetClipRectForReelOnSet(0, 0).x, GetClipRectForReelOnSet(0, 0).y);
            PhantomPoint _bottomRightPoint = new PhantomPoint(GetClipRectForReelOnSet(0, _reelCount - 1).x + GetClipRectForReelOnSet(0, _reelCount - 1).w, GetClipRectForReelOnSet(0, _reelCount - 1).y + GetClipRectForReelOnSet(0, _reelCount - 1).h);
            return new PhantomRect( _topLeftPoint.x, _topLeftPoint.y, _bottomRightPoint.x - _topLeftPoint.x, _bottomRightPoint.y - _topLeftPoint.y);
        }

        /// <summary>
        /// The three infotexts listen for slot events themselves, so they must be detached along
        /// with the game's own listeners.
        /// </summary>
        public override void RemoveSlotEventListeners() {
            base.RemoveSlotEventListeners();
            this.pInfoText_Base.RemoveSlotEventListeners();
            this.pInfotext_LeftProgressive.RemoveSlotEventListeners();
            this.pInfotext_RightProgressive.RemoveSlotEventListeners();
        }

        /// <summary>
        /// Plays the landing composition on this symbol 350 ms after landing, with the hit sound
        /// picked by the number of hits so far, so the sample array needs one entry per hit. In the
        /// base game it also queues this reel's triggered sprite and the symbol position for
        /// PlayBonusTriggeredAnimation.
        /// </summary>
        private void PlayBonusHitAnimation(int reelID, int rowID) {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            fTime += 350.0f;

            PhantomPoint _symbolPos = this.GetSymbolMidPosition(this.GetAppropriateReelSet(), reelID, rowID);

            if (!this.IsDoingFreeSpins) {
                this.pList_BonusSymbols.Add(pSprites_BonusTriggered[reelID]);
            }

            this.pSprites_BonusLanding[reelID].QueueFade(fTime, 0f, 1, 0f);
            this.pSprites_BonusLanding[reelID].SetMidPosition(this.GetSymbolMidPosition(this.GetAppropriateReelSet(), reelID, rowID));
            this.pSprites_BonusLanding[reelID].QueueStartAnimation(fTime);

            this.pSprite_Sounds.QueuePlaySound(fTime, this.assetMapQHVolcano.pSample_QHVBonusTrigger[m_nBonusTriggerSoundsPlayed]);
            this.pSprite_SymbolBonusLandingParticle[reelID].ClearActionsQueue();
            this.pSprite_SymbolBonusLandingParticle[reelID].SetFadeLevel(0f);
            this.pSprite_SymbolBonusLandingParticle[reelID].QueueFade(fTime, 0f, 1f, 5f);
            this.pSprite_SymbolBonusLandingParticle[reelID].QueueStartAnimation(fTime);
            this.pList_SymbolPositions.Add(_symbolPos);
            // Raising the count is what unlocks the next reel's hit check in
            // HandleReelLandedEvent.
            m_nBonusTriggerSoundsPlayed++;
        }

        /// <summary>
        /// Replays every queued triggered sprite at its stored position 550 ms from now. The
        /// triggered sound follows one-eighth of the way into the triggered composition. In free
        /// spins no sprites are queued, so only the sound plays.
        /// </summary>
        private void PlayBonusTriggeredAnimation(int reelID, int rowID) {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            fTime = fTime + 350.0f + 200.0f;
            for (int i = 0; i < this.pList_BonusSymbols.Count; i++) {

                this.pList_BonusSymbols[i].QueueFade(fTime, 0f, 1, 0f);
                this.pList_BonusSymbols[i].SetMidPosition(this.pList_SymbolPositions[i]);
                this.pList_BonusSymbols[i].QueueStartAnimation(fTime);
            }
            fTime += pSprites_BonusTriggered[reelID].GetAnimatingComposition().GetAnimationDuration(-1) / 8;
            this.pSprite_Sounds.QueuePlaySound(fTime, this.assetMapQHVolcano.pSample_QHV_BonusTriggered);
        }

        /// <summary>
        /// Clears each reel's pending landing and triggered actions, then stops and hides both at
        /// once.
        /// </summary>
        private void StopBonusHitAnimation() {
            int i;
            float fStartTime = PhantomUtil.PhantomGetTimeMS();
            for (i = 0; i < 5; i++) {
                pSprites_BonusLanding[i].ClearActionsQueue();
                pSprites_BonusLanding[i].QueueStopAnimation(fStartTime);
                pSprites_BonusLanding[i].QueueFade(fStartTime, 1f, 0f, 0f);

                pSprites_BonusTriggered[i].ClearActionsQueue();
                pSprites_BonusTriggered[i].QueueStopAnimation(fStartTime);
                pSprites_BonusTriggered[i].QueueFade(fStartTime, 1f, 0f, 0f);
            }
        }

        /// <summary>
        /// Reuses the single pSprite_BonusAnticipation: it starts after fDelay, stops 1000 ms later
        /// and plays the anticipation sound at the start. Each call adds the same sprite to
        /// pList_AnticipationSprites again, so HandleReelLandedEvent clears that list first.
        /// </summary>
        public void LaunchAnticipation(int reelSetID, int reelID, bool QHAnt, float fDelay = 0f) {
            if (!bInstaSpinsEnabled) {
                float fTime = PhantomUtil.PhantomGetTimeMS();
                fTime += fDelay;

                PhantomSprite pParticleSprite = new PhantomSprite();
                pParticleSprite = this.pSprite_BonusAnticipation;
                pParticleSprite.QueueStartAnimation(fTime);
                pParticleSprite.QueueStopAnimation(fTime + 1000);

                this.pList_AnticipationSprites.Add(pParticleSprite);

                this.pSprite_Sounds.QueuePlaySound(fTime, this.assetMapQHVolcano.pSample_QHV_Anticipation);
            }
        }

        /// <summary>
        /// Maps the winning tier to spins: 0 gives 7, 1 gives 8, 2 gives 10, 3 gives 12, 4 gives
        /// 15. A wild picked during the pick-em adds 5, so tier 2 with a wild gives 15. Any other
        /// value, such as -1 before a win, gives 0, plus 5 with a wild.
        /// </summary>
        private int GetNumberOfFreeSpinsFromPickem() {
            int nbOfFreeSpins = 0;
            switch (this.iLastPrizeValue) {
                case 0:
                    nbOfFreeSpins = 7;
                    break;
                case 1:
                    nbOfFreeSpins = 8;
                    break;
                case 2:
                    nbOfFreeSpins = 10;
                    break;
                case 3:
                    nbOfFreeSpins = 12;
                    break;
                case 4:
                    nbOfFreeSpins = 15;
                    break;
            }

            if (bIsWildPicked) {
                nbOfFreeSpins += 5;

            }

            return nbOfFreeSpins;
        }

        public override void DoSkillStop() {
            base.DoSkillStop();

            // On a skill stop during precognition, the movie stops now, the particle fades and is
            // killed, and the pending sound queue is cleared and faded.
            if (bGonnaDoAPrecognition) {
                pSprite_VolcanoMovie.ClearActionsQueue();
                pSprite_VolcanoMovie.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
                pSprite_ParticleFreeGameAnticipation.ClearActionsQueue();
                pSprite_ParticleFreeGameAnticipation.QueueFade(pSprite_ParticleFreeGameAnticipation.GetFadeLevel(), 0, 250);
                pSprite_ParticleFreeGameAnticipation.QueueKillParticles(PhantomUtil.PhantomGetTimeMS());
                pSprite_Sounds.ClearActionsQueue();
                pSprite_Sounds.QueueFade(pSprite_Sounds.GetFadeLevel(), 0, 250);
            }
        }

        protected override float GetTransitionOutOfFreeSpinModeDuration() {
            return 20;
        }

        /// <summary>
        /// The count comes from the finished pick-em, so this relies on the pick-em bonus
        /// completing before free spins trigger.
        /// </summary>
        public override void TriggerFreeSpins() {
            base.TriggerFreeSpins();

            SetNumberOfFreeSpins(GetNumberOfFreeSpinsFromPickem());
        }

        /// <summary>
        /// The displayed total starts at the pick-em result, and the math model switches to reel
        /// set 1 for free spins.
        /// </summary>
        public override void CalibrateFreeSpins() {
            base.CalibrateFreeSpins();

            this.nTotalFreeSpins = GetNumberOfFreeSpinsFromPickem();
            (this.mathModel as QuickHitVolcanoMathModel).UpdateActiveReelSetInMathModel(1);
        }

        /// <summary>
        /// Normal spins point the math model back at reel set 0.
        /// </summary>
        public override void CalibrateNormalSpins() {
            base.CalibrateNormalSpins();

            (this.mathModel as QuickHitVolcanoMathModel).UpdateActiveReelSetInMathModel(0);
        }

        /// <summary>
        /// Queues a big win when the win reaches ten times the total bet (for example 3000 on a bet
        /// of 300), preceded by a bell big win in the base game. Three or more bonus symbols then
        /// queue a retrigger in free spins, or in the base game the full chain of pick-em intro,
        /// pick-em, free spins and return.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
            base.AddPrePayBonusRoundsToQueue(theQueue);

            HydraReelSet pSet;
            int i = 0;

            if (this.GetDummyTotalWinAmount() >= (this.GetTotalBetAmount(true) * 10)) {
                if (!IsDoingFreeSpins) {
                    this.AddBellBigWinToQueue(theQueue);
                }
                this.AddBigWinToQueue(theQueue);
            }

            for (i = 0; i < 2; i++) {
                pSet = this.pListReelSets.At(i);
                if (pSet.GetIsActive() && pSet.GetTotalNumberOfSymbolsOnReels(8, true) > 2) {
                        // In insta mode with base-game-only testing, the bonus chain is skipped
                        // entirely.
                        if(bInstaSpinsEnabled && bTestBaseGameOnly) {
                            break;
                        }

                    if (this.IsDoingFreeSpins) {
                        this.AddRetriggerBonusToQueue(theQueue);
                    } else {
                        this.AddPickemTransInBonusToQueue(theQueue, assetMapQHVolcano.pSample_QHV_PickemTransIn.GetSampleLength());
                        this.AddPickemBonusToQueue(theQueue);
                        this.AddFreeSpinsBonusToQueue(theQueue);
                        this.AddTransOutBonusCompleteToQueue(theQueue);
                    }
                }
            }
        }

        /// <summary>
        /// Once free spins have run out with no retrigger on set 1 (two or fewer bonus symbols),
        /// the tally and the transition back are queued.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
            base.AddPostPayBonusRoundsToQueue(theQueue);

            HydraReelSet pSet = this.pListReelSets.At(1);
            if (this.IsDoingFreeSpins && this.m_iNumberOfFreeSpins == 0 && pSet.GetTotalNumberOfSymbolsOnReels(8, true) <= 2) {
                this.AddTallyBonusToQueue(theQueue);
                this.AddTransOutBonusToQueue(theQueue);
            }
        }

        private void AddBellBigWinToQueue(PhantomArrayList<BonusInformation> theQueue) {

            BonusInformation _bellBigWin = new BonusInformation();

            _bellBigWin.bNeedToShowTriggeredText = true;
            _bellBigWin.bNeedToShowFreeSpinsRemainText = false;
            _bellBigWin.bNeedsToShowPaylineInfo = false;
            _bellBigWin.iUniqueID = (int)QuickHitVolcanoMathModel.BONUS_IDS.BELLBIGWIN;
            _bellBigWin.eTaskType = BonusRoundTasks.BONUS;
            _bellBigWin.fTimeToShowTriggered = 0f;
            // In the base game this bonus lasts as long as the bonus-triggered sample.
            _bellBigWin.fTimeToTransitionOutOf = IsDoingFreeSpins ? 0f : assetMapQHVolcano.pSample_QHV_BonusTriggered.GetSampleLength();

            AddBonusToQueue(_bellBigWin, theQueue);
        }

        private void AddBigWinToQueue(PhantomArrayList<BonusInformation> theQueue) {

            BonusInformation _bigWin = new BonusInformation();

            _bigWin.bNeedToShowTriggeredText = true;
            _bigWin.bNeedToShowFreeSpinsRemainText = false;
            _bigWin.bNeedsToShowPaylineInfo = false;
            _bigWin.iUniqueID = (int)QuickHitVolcanoMathModel.BONUS_IDS.BIGWIN;
            _bigWin.eTaskType = BonusRoundTasks.BONUS;
            _bigWin.fTimeToShowTriggered = 0f;
            // The big-win bonus lasts for the big-win composition's duration.
            _bigWin.fTimeToTransitionOutOf = this.pSprite_BigWinAnimation.GetAnimatingComposition().GetAnimationDuration(-1);

            AddBonusToQueue(_bigWin, theQueue);
        }

        /// <summary>
        /// Plays only above celebration level 1. The particle starts once the bonus-triggered
        /// sample has finished plus 100 ms.
        /// </summary>
        private void ShowBigWin() {
            if (this.pSlotCelebrationManager.GetCurrentCelebrationLevel() > 1) {
                float fTime = PhantomUtil.PhantomGetTimeMS();
                this.pSprite_BigWinAnimation.QueueStartAnimation(fTime);
                this.pSprite_ParticleBigWin.QueueStartAnimation(fTime + assetMapQHVolcano.pSample_QHV_BonusTriggered.GetSampleLength() + 100f);
            }
        }

        private void AddPickemTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue, float fTimeToShowTriggered)
        {
            BonusInformation bonusInfo;

            bonusInfo = new BonusInformation();
            bonusInfo.bNeedsToShowPaylineInfo = true;
            bonusInfo.bNeedToShowTriggeredText = true;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            // Shows the trigger for one-eighth of the length passed in, which the caller takes
            // from the pick-em transition sample.
            bonusInfo.fTimeToShowTriggered = fTimeToShowTriggered / 8;
            bonusInfo.fTimeToTransitionOutOf = 0f;
            bonusInfo.iUniqueID = (int)QuickHitVolcanoMathModel.BONUS_IDS.PICKEMTRANSIN;

            theQueue.Add(bonusInfo);
        }

        private void AddPickemBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation bonusInfo;

            bonusInfo = new BonusInformation();
            bonusInfo.bNeedsToShowPaylineInfo = true;
            bonusInfo.bNeedToShowTriggeredText = true;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            bonusInfo.fTimeToShowTriggered = 0f;
            bonusInfo.fTimeToTransitionOutOf = 0f;
            bonusInfo.iUniqueID = (int)QuickHitVolcanoMathModel.BONUS_IDS.PICKEM;

            theQueue.Add(bonusInfo);
        }

        private void AddFreeSpinTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.bNeedsToShowPaylineInfo = false;
            bonusInfo.bNeedToShowTriggeredText = true;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            bonusInfo.fTimeToShowTriggered = 0f;
            bonusInfo.fTimeToTransitionOutOf = 0f;
            bonusInfo.iUniqueID = (int)QuickHitVolcanoMathModel.BONUS_IDS.TRANSIN;
            this.AddBonusToQueue(bonusInfo, theQueue);
        }

        /// <summary>
        /// The spin count is left at 0 here; TriggerFreeSpins sets it from the pick-em result. The
        /// bonus line is built from set 0's bonus symbols and typed BONUS, and the free-spin intro
        /// runs from this bonus's own task queue.
        /// </summary>
        private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation bonusInfo;

            bonusInfo = new BonusInformation();
            bonusInfo.bNeedsToShowPaylineInfo = true;
            bonusInfo.bNeedToShowTriggeredText = true;
            bonusInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
            bonusInfo.fTimeToShowTriggered = 0f;
            bonusInfo.fTimeToTransitionOutOf = 0f;
            bonusInfo.iFreeSpinCount = 0;
            bonusInfo.iUniqueID = (int)QuickHitVolcanoMathModel.BONUS_IDS.FREESPINS;
            bonusInfo.m_bUsePayoutTaskQueue = true;
            SetWinningLinesForBonus(bonusInfo, 0);
            bonusInfo.line.winningLineType = WinningLineTypes.BONUS;

            this.AddFreeSpinTransInBonusToQueue(bonusInfo.m_TaskQueue);

            this.AddBonusToQueue(bonusInfo, theQueue);
        }

        /// <summary>
        /// Builds its line from set 1, the free reels. Because payline info is off, the line is
        /// stored on the bonus but not added to the reel set.
        /// </summary>
        private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation bonusInfo;

            bonusInfo = new BonusInformation();
            bonusInfo.bNeedsToShowPaylineInfo = false;
            bonusInfo.bNeedToShowTriggeredText = true;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            bonusInfo.fTimeToShowTriggered = 0f;
            bonusInfo.fTimeToTransitionOutOf = 0f;
            bonusInfo.iUniqueID = (int)QuickHitVolcanoMathModel.BONUS_IDS.RETRIGGER;
            bonusInfo.m_bUsePayoutTaskQueue = true;
            SetWinningLinesForBonus(bonusInfo, 1);
            this.AddBonusToQueue(bonusInfo, theQueue);
        }

        private void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation bonusInfo;

            bonusInfo = new BonusInformation();
            bonusInfo.bNeedsToShowPaylineInfo = false;
            bonusInfo.bNeedToShowTriggeredText = true;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            bonusInfo.fTimeToShowTriggered = 0f;
            bonusInfo.fTimeToTransitionOutOf = 0f;
            bonusInfo.iUniqueID = (int)QuickHitVolcanoMathModel.BONUS_IDS.TRANSOUT;
            this.AddBonusToQueue(bonusInfo, theQueue);
        }

        private void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation bonusInfo;

            bonusInfo = new BonusInformation();
            bonusInfo.bNeedToShowTriggeredText = false;
            bonusInfo.bNeedToShowFreeSpinsRemainText = false;
            bonusInfo.bNeedsToShowPaylineInfo = false;
            bonusInfo.iUniqueID = (int)QuickHitVolcanoMathModel.BONUS_IDS.TALLY;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            bonusInfo.fTimeToShowTriggered = 0f;
            // The tally and transition-complete bonuses hold short fixed transition times of 30
            // and 10.
            bonusInfo.fTimeToTransitionOutOf = 30f;
            this.AddBonusToQueue(bonusInfo, theQueue);
        }

        private void AddTransOutBonusCompleteToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation bonusInfo;

            bonusInfo = new BonusInformation();
            bonusInfo.bNeedsToShowPaylineInfo = false;
            bonusInfo.bNeedToShowTriggeredText = true;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            bonusInfo.fTimeToShowTriggered = 0f;
            bonusInfo.fTimeToTransitionOutOf = 10f;
            bonusInfo.iUniqueID = (int)QuickHitVolcanoMathModel.BONUS_IDS.TRANSOUTCOMPLETE;
            this.AddBonusToQueue(bonusInfo, theQueue);
        }

        public override void InitBonusTriggered() {
            base.InitBonusTriggered();

            // Only the pick-em intro needs work at trigger time: the trigger sound fades out over
            // a second while the transition sound starts.
            if (this.GetCurrentBonusID() == (int)QuickHitVolcanoMathModel.BONUS_IDS.PICKEMTRANSIN) {
                this.InitPickemTransInBonusTriggered();
            }
        }

        private void InitPickemTransInBonusTriggered() {
            float _startTime = PhantomUtil.PhantomGetTimeMS();

            pSprite_Sounds.QueueFadeOutSound(_startTime, 1000f, assetMapQHVolcano.pSample_QHV_BonusTriggered, false);
            pSprite_Sounds.QueuePlaySound(_startTime, assetMapQHVolcano.pSample_QHV_PickemTransIn);
        }

        /// <summary>
        /// Routes each queued bonus to its initialiser by BONUS_IDS. BIGWIN has no initialiser
        /// here, and its update only waits on pSprite_BonusTimer.
        /// </summary>
        public override void InitBonus() {
            base.InitBonus();

            float fStartTime = PhantomUtil.PhantomGetTimeMS();

            switch (this.GetCurrentBonusID()) {
                case (int)QuickHitVolcanoMathModel.BONUS_IDS.BELLBIGWIN:
                    this.assetMapQHVolcano.pSample_QHV_BonusTriggered.Play();
                    if (!bInstaSpinsEnabled) {
                        pSprite_BonusTimer.QueueDummyAction(fStartTime, 0f);
                    }
                    break;

                case (int)QuickHitVolcanoMathModel.BONUS_IDS.PICKEMTRANSIN:
                    this.InitPickemTransInBonus();
                    break;

                case (int)QuickHitVolcanoMathModel.BONUS_IDS.PICKEM:
                    this.InitPickemBonus();
                    break;

                case (int)QuickHitVolcanoMathModel.BONUS_IDS.TRANSIN:
                    this.InitTransInBonus();
                    break;

                case (int)QuickHitVolcanoMathModel.BONUS_IDS.RETRIGGER:
                    this.InitRetriggerBonus();
                    break;

                case (int)QuickHitVolcanoMathModel.BONUS_IDS.TALLY:
                    this.InitTallyBonus();
                    break;

                case (int)QuickHitVolcanoMathModel.BONUS_IDS.TRANSOUT:
                    this.InitTransOutBonus();
                    break;

                case (int)QuickHitVolcanoMathModel.BONUS_IDS.TRANSOUTCOMPLETE:
                    this.InitTransOutBonusComplete();
                    break;
            }
        }

        /// <summary>
        /// Each frame, routes to the current bonus's update. Each update waits for its own
        /// condition, usually pSprite_BonusTimer running empty, and then calls CheckPayoutStatus to
        /// let the base class move on.
        /// </summary>
        public override void UpdateBonus() {
            base.UpdateBonus();

            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            int infoID = this.GetCurrentBonusID();

            switch (infoID) {
                // The bell's zero-length timer finishes at once. The big win is then shown, the
                // timer is re-armed for half the big-win duration, and CheckPayoutStatus is called
                // in the same pass.
                case (int)QuickHitVolcanoMathModel.BONUS_IDS.BELLBIGWIN:
                    if (this.pSprite_BonusTimer.ActionsComplete()) {
                        this.ShowBigWin();
                        if (!bInstaSpinsEnabled) {
                            this.pSprite_BonusTimer.QueueDummyAction(fCurrentTime, pSprite_BigWinAnimation.GetAnimatingComposition().GetAnimationDuration(-1) / 2);
                        }
                        this.CheckPayoutStatus();
                    }
                    break;
                case (int)QuickHitVolcanoMathModel.BONUS_IDS.BIGWIN:
                    if (this.pSprite_BonusTimer.ActionsComplete()) {
                        this.CheckPayoutStatus();
                    }
                    break;
                case (int)QuickHitVolcanoMathModel.BONUS_IDS.PICKEMTRANSIN:
                    this.UpdatePickemTransInBonus();
                    break;
                case (int)QuickHitVolcanoMathModel.BONUS_IDS.PICKEM:
                    this.UpdatePickemBonus();
                    break;
                case (int)QuickHitVolcanoMathModel.BONUS_IDS.TRANSIN:
                    this.UpdateTransInBonus();
                    break;
                case (int)QuickHitVolcanoMathModel.BONUS_IDS.RETRIGGER:
                    this.UpdateRetriggerBonus();
                    break;
                case (int)QuickHitVolcanoMathModel.BONUS_IDS.TALLY:
                    this.UpdateTallyBonus();
                    break;
                case (int)QuickHitVolcanoMathModel.BONUS_IDS.TRANSOUT:
                    this.UpdateTransOutBonus();
                    break;
                case (int)QuickHitVolcanoMathModel.BONUS_IDS.TRANSOUTCOMPLETE:
                    this.UpdateTransOutBonusComplete();
                    break;
            }
        }

        /// <summary>
        /// Starts the pick-em music loop, fades the counter in after 2 s, hides the foreground
        /// frame, and enters substate 0, which builds the buttons.
        /// </summary>
        private void InitPickemBonus() {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();

            this.pSprite_Sounds.QueuePlaySound(fStartTime, this.assetMapQHVolcano.pSample_QHV_PickemBGLoop, true);
            this.pSprite_PickemWinText.QueueFade(fStartTime + 2000f, 0f, 1f, 20f);
            pSprite_ForeGroundFrame.QueueFade(fStartTime + 50f,1f,0f,10f);
            this.SwitchToSubstate(0);
        }

        /// <summary>
        /// Normal order: 0 (intro), 6 (buttons appear), 1 (wait), 2 (reveal), 3 (evaluate), then
        /// back to 1, or to 4 (end) once a type has three picks. Substate 5 has no case, so the
        /// machine rests there.
        /// </summary>
        private void UpdatePickemBonus() {
            switch (this.iPickemSubstate) {
                case 0:
                    this.UpdateInitialSubstate();
                    break;

                case 6:
                    GeneratingButtonsSubstate();
                    break;

                case 1:
                    this.UpdateWaitForPickSubstate();
                    break;

                case 2:
                    this.UpdatePickRevealSubstate();
                    break;

                case 3:
                    this.UpdatePickEvaluateSubstate();
                    break;

                case 4:
                    this.UpdatePickemEndSubstate();
                    break;
            }
        }

        /// <summary>
        /// Starts the pick-em background and particles and wipes them in: pSprite_ClipRectTranIn
        /// fades from 1 to 0 over 1300 ms after a 50 ms delay. It also resets the spin counter and
        /// arms a short timer that ends this bonus.
        /// </summary>
        private void InitPickemTransInBonus() {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();
            float fClipRectAnimationDelay = 50.0f;

            // With this flag false, RenderGameOverlay clips the pick-em layer to x from fade to 1,
            // so it grows in from the right edge: a fade of 0.25 shows x 0.25 to 1.
            this.bIsFSTransIn = false;

            this.pSprite_PickemBackground.ClearActionsQueue();
            this.pSprite_PickemWinText.ClearActionsQueue();

            this.pSprite_ClipRectTranIn.SetFadeLevel(1f);
            this.pSprite_PickemWinText.SetFadeLevel(0f);
            this.pSprite_ClipRectTranIn.QueueFade(fStartTime + fClipRectAnimationDelay, 1, 0f, 1300f);

            this.pSprite_ParticlePickemIntro.QueueFade(fStartTime, 0f, 1, 0f);
            this.pSprite_ParticlePickemIntro.StartAnimation();

            this.pSprite_PickemBackground.QueueFade(fStartTime, 0f, 1, 0f);
            this.pSprite_PickemBackground.QueueStartAnimation(fStartTime);

            this.pSprite_PickemAmbientAnimation.QueueFade(fStartTime, 0f, 1, 3f);
            this.pSprite_PickemAmbientAnimation.StartAnimation();

            this.pSprite_PickemParticleVolcano.QueueFade(fStartTime, 0f, 1, 0f);
            this.pSprite_PickemParticleVolcano.QueueStartAnimation(fStartTime);

            this.numberOfFreeSpinsDone = 0;

            if (!bInstaSpinsEnabled) {
                this.pSprite_FSRemainingText.SetText("1");

                fStartTime += fClipRectAnimationDelay;
                pSprite_BonusTimer.QueueDummyAction(fStartTime, 1f);
            }
        }

        private void UpdatePickemTransInBonus() {
            if (this.pSprite_BonusTimer.ActionsComplete()) {
                this.CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Plays the free-spin intro, wipes the pick-em layer away, counts up the awarded spins,
        /// then fades in the remaining counter and stops the pick-em loop. It also swaps the reel
        /// sets so set 1 is active and randomised.
        /// </summary>
        private void InitTransInBonus() {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();
            int iNumReelSets = 0;
            bool bVisibility = false;
            HydraReelSet pSet;
            float fDuration = this.pSprite_FSIntro.GetAnimatingComposition().GetAnimationDuration(-1);

            // With this flag true, the pick-em clip becomes x 0 to fade. As the fade falls from 1
            // to 0 over 1600 ms, the pick-em shrinks toward the left edge: a fade of 0.5 leaves
            // the left half.
            this.bIsFSTransIn = true;

            pSprite_ClipRectTranIn.SetFadeLevel(1f);
            pSprite_ClipRectTranIn.QueueFade(fStartTime, 1, 0, 1600);

            this.pSprite_PickemBackground.QueueFade(fStartTime + fDuration, 1f, 0f, 500f);
            this.pSprite_PickemWinText.QueueFade(fStartTime, 1f, 0f, 10f);

            this.pSprite_ParticleFSintro.QueueFade(fStartTime, 0f, 1, 0f);
            this.pSprite_ParticleFSintro.StartAnimation();

            this.pSprite_Sounds.QueuePlaySound(fStartTime, this.assetMapQHVolcano.pSample_QHV_FS_TransIn);
            this.pSprite_FSIntro.QueueFade(fStartTime, 0f, 1, 0f);
            this.pSprite_FSIntro.QueueStartAnimation(fStartTime);

            this.pSprite_ParticleFSAmbient.QueueFade(fStartTime, 0f, 1, fDuration);
            this.pSprite_ParticleFSAmbient.StartAnimation();

            this.pSprite_FSAwardedText.QueueFade(fStartTime, 0f, 1, fDuration);
            // The returned time is when the count-up ends, so the remaining counter and the music
            // stop follow it.
            fStartTime = this.CountupAwardText( fStartTime, this.pSprite_FSAwardedText, this.m_iNumberOfFreeSpins );

            this.pSprite_FSRemainingText.QueueFade(fStartTime, 0f, 1, fDuration);

            this.pSprite_Sounds.QueueStopSound(fStartTime, this.assetMapQHVolcano.pSample_QHV_PickemBGLoop);

            if (!bInstaSpinsEnabled) {
                this.pSprite_BonusTimer.QueueDummyAction(fStartTime, 1f);
            }

            for (iNumReelSets = 0; iNumReelSets < 2; iNumReelSets++) {
                pSet = this.pListReelSets.At(iNumReelSets);

                bVisibility = iNumReelSets == 0;
                pSet.SetIsActive(!bVisibility);
                pSet.SetIsVisible(!bVisibility);
                pSet.SetDoBroadcastLineInfo(!bVisibility);

                if (bVisibility == false) {
                    pSet.RandomizeReels();
                }
            }
        }

        /// <summary>
        /// Refreshes both counters every frame. In insta mode the intro's actions are cleared so
        /// ActionsComplete passes at once. When the intro ends, the pick-em state is reset for next
        /// time and free-spin music starts.
        /// </summary>
        private void UpdateTransInBonus() {
            if(!bInstaSpinsEnabled) {
                this.pSprite_FSAwardedText.SetText(this.m_iNumberOfFreeSpins.ToString());
                this.pSprite_FSRemainingText.SetText(this.numberOfFreeSpinsDone.ToString());
            } else {
                pSprite_FSIntro.ClearActionsQueue();
            }

            if (this.pSprite_FSIntro.ActionsComplete()) {
                float fStartTime = PhantomUtil.PhantomGetTimeMS();

                ResetPickemElementsAndGraphics(fStartTime);
                this.pSlotCelebrationManager.StartFreeSpinMusic();

                this.CheckPayoutStatus();
            }
        }

        private void InitRetriggerBonus() {
            this.pSprite_FSRegtriggerParticle.SetFadeLevel(1f);
            this.pSprite_FSRegtriggerParticle.StartAnimation();
        }

        /// <summary>
        /// Does all its work in one pass: it adds the pick-em result again to the total, counts up
        /// the new total, grants the same number of extra spins and calls CheckPayoutStatus. For
        /// example, a pick-em worth 10 spins takes the total from 10 to 20.
        /// </summary>
        private void UpdateRetriggerBonus() {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();
            int nbOfFreeSpinsToAdd = this.GetNumberOfFreeSpinsFromPickem();
            nTotalFreeSpins += nbOfFreeSpinsToAdd;

            fStartTime = this.CountupAwardText(fStartTime, this.pSprite_FSAwardedText, nTotalFreeSpins);

            AdjustNumberOfFreeSpins( nbOfFreeSpinsToAdd, true );

            this.CheckPayoutStatus();
        }

        /// <summary>
        /// Stops payline cycling on the free reels, shows the win banner with the total win 500 ms
        /// later, stops the free-spin music and plays the transition sound. The bonus waits 4.5 s.
        /// </summary>
        private void InitTallyBonus() {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();
            HydraReelSet pSet = this.pListReelSets.At(1);

            pSet.EndPaylineCycle();

            this.pSprite_FSTallyYouWon.QueueFade(fStartTime, 0f, 1, 0f);
            this.pSprite_FSTallyYouWon.QueueStartAnimation(fStartTime);

            this.pSprite_ParticleFSTallyYouWon.QueueFade(fStartTime, 0f, 1, 0f);
            this.pSprite_ParticleFSTallyYouWon.QueueStartAnimation(fStartTime);

            this.pSprite_FSTotalWinText.QueueFade(fStartTime + 500f, 0f, 1, 1f);
            if(!bInstaSpinsEnabled) {
                this.pSprite_FSTotalWinText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, m_iBetPerLine >= 100, false, 1, true));
            }
            this.pSlotCelebrationManager.StopFreeSpinMusic(fStartTime);
            this.pSprite_Sounds.QueueStopSound(fStartTime, this.assetMapQHVolcano.pSample_QHV_FS_Loop);
            this.pSprite_Sounds.QueuePlaySound(fStartTime, this.assetMapQHVolcano.pSample_QHV_FS_TransOut);

            if (!bInstaSpinsEnabled) {
                this.pSprite_BonusTimer.QueueDummyAction(fStartTime + 4500, 0f);
            }

        }

        private void UpdateTallyBonus() {
            if (this.pSprite_BonusTimer.ActionsComplete()) {
                if(!bInstaSpinsEnabled) {
                    this.pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 1);
                }
                this.CheckPayoutStatus();
            }
        }

        /// <summary>
        /// The outro wipe fades pSprite_ClipRectTransOut from 0 to 1 over 1550 ms, starting 100 ms
        /// in. RenderGameOverlay clips the outro to x 0 to fade, so it is revealed left to right.
        /// The timer ends the bonus after 1400 ms.
        /// </summary>
        private void InitTransOutBonus() {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();
            float fClipAnimationDuration = 1550.0f;

            this.pSprite_ClipRectTransOut.SetFadeLevel(0f);
            this.pSprite_ClipRectTransOut.QueueFade(fStartTime + 100, 0, 1, fClipAnimationDuration);


            this.pSprite_FSOutro.ClearActionsQueue();
            this.pSprite_FSOutro.QueueFade(fStartTime, 0f, 1, 0f);
            this.pSprite_FSOutro.QueueStartAnimation(fStartTime);

            this.pSprite_ParticleFSOutro.QueueFade(fStartTime, 0f, 1, 0f);
            this.pSprite_ParticleFSOutro.StartAnimation();

            this.pSprite_FSParticleVolcano.QueueFade(fStartTime, 0f, 1, 0f);
            this.pSprite_FSParticleVolcano.QueueStartAnimation(fStartTime);

            this.pSlotCelebrationManager.StopFreeSpinMusic(150f);

            if (!bInstaSpinsEnabled) {
                this.pSprite_BonusTimer.QueueDummyAction(fStartTime + 1400f, 1);
            }
        }

        /// <summary>
        /// Once the timer finishes, set 0 is made active and visible again and set 1 is hidden with
        /// its payline cycle ended, mirroring the swap in InitTransInBonus.
        /// </summary>
        private void UpdateTransOutBonus() {
            int iNumReelSets = 0;
            bool bVisibility = false;

            if (this.pSprite_BonusTimer.ActionsComplete()) {
                for (iNumReelSets = 0; iNumReelSets < 2; iNumReelSets++) {
                    HydraReelSet pSet = this.pListReelSets.At(iNumReelSets);

                    bVisibility = iNumReelSets == 0;
                    pSet.SetIsActive(bVisibility);
                    pSet.SetIsVisible(bVisibility);
                    pSet.SetDoBroadcastLineInfo(bVisibility);

                    if (iNumReelSets == 1) {
                        pSet.EndPaylineCycle();
                    }
                }

                this.pSprite_ParticleFSTallyYouWon.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1, 0, 0);

                this.CheckPayoutStatus();
            }

        }

        /// <summary>
        /// Restores the foreground frame hidden by InitPickemBonus, then holds the return for 2.5
        /// s.
        /// </summary>
        private void InitTransOutBonusComplete() {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();

            if (!bInstaSpinsEnabled) {
                this.pSprite_BonusTimer.QueueDummyAction(fStartTime + 2500f, 0f);
            }

            this.pSprite_ForeGroundFrame.SetFadeLevel(1f);
        }

        private void UpdateTransOutBonusComplete() {
            if (this.pSprite_BonusTimer.ActionsComplete()) {
                this.CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Always exits the old substate, then enters the new one, then stores it, so the handlers
        /// see both states. In insta mode, entering the wait state immediately clicks a random
        /// enabled button. That loop only ends if at least one button is enabled.
        /// </summary>
        private void SwitchToSubstate(int iSubstateToBecome) {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();

            this.ExitCurrentSubstate(this.iPickemSubstate, iSubstateToBecome, fStartTime);
            this.EnterNewSubstate(this.iPickemSubstate, iSubstateToBecome, fStartTime);
            this.iPickemSubstate = iSubstateToBecome;

            if (bInstaSpinsEnabled && this.iPickemSubstate == (int)QuickHitVolcanoMathModel.PICK_SUBSTATES.WAIT_FOR_PICK) {
                HydraPickemObject pPickemObject;
                do {
                    int _index = SDRandomSingleton.Instance.IntRange(0, this.pList_PickemObjs.Size());
                    pPickemObject = this.pList_PickemObjs.At(_index);
                } while (!pPickemObject.GetButtonEnabled());

                pPickemObject.Handle_AutomatedClick();
            }
        }

        /// <summary>
        /// Substates 5 and 6 have no enter handler, so entering them only changes iPickemSubstate.
        /// </summary>
        private void EnterNewSubstate(int iExitingSubstate, int iSubstateToBecome, float fStartTime) {
            switch (iSubstateToBecome) {
                case 0:
                    this.EnterInitialSubstate(iExitingSubstate, fStartTime);
                    return;

                case 1:
                    this.EnterWaitForPickSubstate(iExitingSubstate, fStartTime);
                    return;

                case 2:
                    this.EnterPickRevealSubstate(iExitingSubstate, fStartTime);
                    return;

                case 3:
                    this.EnterPickEvaluateSubstate(iExitingSubstate, fStartTime);
                    return;

                case 4:
                    this.EnterPickemEndSubstate(iExitingSubstate, fStartTime);
                    return;
            }
        }

        private void ExitCurrentSubstate(int iExitingSubstate, int iSubstateToBecome, float fStartTime) {
            switch (iExitingSubstate) {
                case 0:
                    this.ExitInitialSubstate(iSubstateToBecome, fStartTime);
                    return;

                case 1:
                    this.ExitWaitForPickSubstate(iSubstateToBecome, fStartTime);
                    return;

                case 2:
                    this.ExitPickRevealSubstate(iSubstateToBecome, fStartTime);
                    return;

                case 3:
                    this.ExitPickEvaluateSubstate(iSubstateToBecome, fStartTime);
                    return;

                case 4:
                    this.ExitPickemEndSubstate(iSubstateToBecome, fStartTime);
                    return;
            }
        }

        /// <summary>
        /// Builds the twenty buttons from the shuffled prize list, which needs at least twenty
        /// entries, on rects 22 to 41. Each button gets a hidden cheat sprite, cloned prize, intro
        /// and idle compositions, and the shared reveal composition. The list used for reveal order
        /// is then shuffled repeatedly, and the timer waits for the intro.
        /// </summary>
        private void EnterInitialSubstate(int iExitingSubstate, float fStartTime) {
            PhantomArrayList<Int32> _generatedPrizes = this.CreatePickemPrizes();
            this.iLastPrizeValue = -1;

            this.bIsWildPicked = false;

            for (int i = 0; i < 20; ++i) {
                int _prizeValue = _generatedPrizes.At(i);
                PhantomRect _pickemRect = assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetRect(22 + i);

                HydraPickemObject _pickem = new HydraPickemObject(_pickemRect, this.HandleObjectPicked, _prizeValue, i);

                PhantomSprite _prizeSprite = new PhantomSprite();
                _prizeSprite = PhantomSpriteFactory.CreateTextureSprite(this.assetMapQHVolcano.pTextures_BonusPickemPrizes[_prizeValue], _pickemRect.Center(), 0f);
                this.pList_CheatPrizeSprites.Add(_prizeSprite);

                _pickem.AddPrizeAnimation(this.assetMapQHVolcano.pAnims_BonusPickemPrizes[_prizeValue].Clone());
                _pickem.AddUnpickedTexture(this.assetMapQHVolcano.pTextures_BonusPickemPrizes[_prizeValue]);
                _pickem.AddIntroAnimation(this.assetMapQHVolcano.aeComp_PrizeButtonIntro.Clone());
                _pickem.AddOverlayAEComp(this.assetMapQHVolcano.aeComp_PrizeButtonIdle.Clone());

                // The reveal composition is not cloned, so all twenty buttons reference the same
                // instance with the same injected particles.
                AnimatingAEComposition _revealAE = assetMapQHVolcano.aeComp_PrizeButtonReveal;
                _revealAE.ReplaceLayerWithPhantomSprite(4, this.pSprite_ParticlePickemPrizePick, false);
                _revealAE.ReplaceLayerWithPhantomSprite(3, this.pSprite_ParticlePickemPrizePickFire, false);

                _pickem.AddRevealAEComp(_revealAE);

                this.pList_PickemObjs.Add(_pickem);
                this.pList_PickemObjs_DuplicateJustForGenerationPurposes.Add(_pickem);
            }

            for (int i = 17; i < 45; ++i) {
                this.pList_PickemObjs_DuplicateJustForGenerationPurposes.Shuffle();
            }

            this.iLastPrizeValue = -1;

            if(!bInstaSpinsEnabled) {
                this.pSprite_PickemWinText.SetText(0.ToString());
            }

            if (!bInstaSpinsEnabled) {
                this.pSprite_BonusTimer.QueueDummyAction( fStartTime, this.assetMapQHVolcano.aeComp_PickemIntro.GetAnimationDuration( -1 ) );
            }
        }

        /// <summary>
        /// Reveals one or two buttons per batch, since UnityEngine.Random.Range(int, int) excludes
        /// its upper bound, taken from the front of the shuffled queue. The 50 ms dummy timer paces
        /// batches, so twenty buttons take between ten and twenty batches.
        /// </summary>
        private void ActivatePickemButtons() {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();
            
            float pickemAppearDelayPerPick = 50.0f;
            int _amountToActivate = UnityEngine.Random.Range(1, 3);

            for( int i = 0; i < _amountToActivate; ++i ) {
                if (this.pList_PickemObjs_DuplicateJustForGenerationPurposes.Count == 0) {
                    break;
                }

                HydraPickemObject pPickemObject = this.pList_PickemObjs_DuplicateJustForGenerationPurposes.At(0);
                pPickemObject.ActivateButtonVisually(fStartTime + pickemAppearDelayPerPick);
                
                this.pList_PickemObjs_DuplicateJustForGenerationPurposes.PopFront();
            }

            this.pSprite_Sounds.QueuePlaySound(fStartTime, this.assetMapQHVolcano.pSample_QHV_ButtonIntro);

            if (!bInstaSpinsEnabled) {
                this.pSprite_dummyBonusTimer.QueueDummyAction(fStartTime, pickemAppearDelayPerPick);
            }
        }

        private void UpdateInitialSubstate() {
            if (this.pSprite_BonusTimer.ActionsComplete()) {
                this.SwitchToSubstate(6);
            }
        }

        /// <summary>
        /// Each time the pacing timer finishes, another batch appears. When the queue is empty,
        /// cheat visibility is applied and picking opens.
        /// </summary>
        private void GeneratingButtonsSubstate() {
            if(pSprite_dummyBonusTimer.ActionsComplete()) {
                if(pList_PickemObjs_DuplicateJustForGenerationPurposes.Count > 0) {
                    ActivatePickemButtons();
                }else {
                    this.SetPrizeVisibility(this.bIsShowPickEnabled);
                    this.SwitchToSubstate(1);
                }
            }
        }

        private void ExitInitialSubstate(int iSubstateToBecome, float fStartTime) {
        }

        /// <summary>
        /// Only unpicked buttons are enabled, so a picked button cannot be chosen twice.
        /// </summary>
        private void EnterWaitForPickSubstate(int iExitingSubstate, float fStartTime) {
            for (int i = 0; i < this.pList_PickemObjs.Size(); ++i) {
                HydraPickemObject pEachPickemObject = this.pList_PickemObjs.At(i);
                pEachPickemObject.SetButtonEnabled(this.bIsPickemUnpicked[i]);
            }
        }

        private void UpdateWaitForPickSubstate() {
        }

        /// <summary>
        /// Every button is disabled while a pick is revealed and evaluated.
        /// </summary>
        private void ExitWaitForPickSubstate(int iSubstateToBecome, float fStartTime) {
            for (int i = 0; i < this.pList_PickemObjs.Size(); ++i) {
                HydraPickemObject pickemObject = this.pList_PickemObjs.At(i);
                pickemObject.SetButtonEnabled(false);
            }
        }

        /// <summary>
        /// The reveal lasts 1500 ms before evaluation.
        /// </summary>
        private void EnterPickRevealSubstate(int iExitingSubstate, float fStartTime) {
            if(!bInstaSpinsEnabled) {
                this.pSprite_BonusTimer.QueueDummyAction(fStartTime + 1500, 1f);
            }
        }

        private void UpdatePickRevealSubstate() {
            if (this.pSprite_BonusTimer.ActionsComplete()) {
                this.SwitchToSubstate(3);
            }
        }

        private void ExitPickRevealSubstate(int iSubstateToBecome, float fStartTime) {
        }

        /// <summary>
        /// A wild (5) lights the next indicator of every type still under three. Any other pick
        /// lights one on its own type. For example, counts [2,0,1,0,0] become [3,1,2,1,1] after a
        /// wild.
        /// </summary>
        private void EnterPickEvaluateSubstate(int iExitingSubstate, float fStartTime) {
            if (this.iLastPrizeValue == 5) {
                for (int i = 0; i < this.iPrizePickedCounts.Length; ++i) {
                    if (this.iPrizePickedCounts[i] < 3) {
                        this.pSprites_RedPickedIndicators[i][this.iPrizePickedCounts[i]].SetFadeLevel(1f);
                        ++this.iPrizePickedCounts[i];
                    }
                }
            } else {
                if (this.iPrizePickedCounts[this.iLastPrizeValue] < 3) {
                    this.pSprites_RedPickedIndicators[this.iLastPrizeValue][this.iPrizePickedCounts[this.iLastPrizeValue]].SetFadeLevel(1f);
                    ++this.iPrizePickedCounts[this.iLastPrizeValue];
                }
            }
        }

        /// <summary>
        /// Any type with three picks ends the pick-em; if several qualify, the highest index wins
        /// because the loop keeps the last match. Otherwise picking continues. In the example
        /// above, type 0 wins with a wild picked, giving 7 + 5 = 12 spins.
        /// </summary>
        private void UpdatePickEvaluateSubstate() {
            int newSubstateId = 1;

            if (this.pSprite_BonusTimer.ActionsComplete()) {
                for (int i = 0; i < this.iPrizePickedCounts.Length; ++i) {
                    if (this.iPrizePickedCounts[i] > 2) {
                        this.iLastPrizeValue = i;
                        newSubstateId = 4;
                    }
                }

                this.SwitchToSubstate(newSubstateId);
            }
        }

        private void ExitPickEvaluateSubstate(int iSubstateToBecome, float fStartTime) {
        }

        /// <summary>
        /// Reveals every unpicked prize and dims all covers to 0.5, then uncovers the buttons
        /// picked for the winning type. It stops the ambient, plays the matching celebration and
        /// counts up the spin award. The timer ends 3 s after the count-up.
        /// </summary>
        private void EnterPickemEndSubstate(int iExitingSubstate, float fStartTime) {

            float fPickDuration = fStartTime;

            for (int i = 0; i < this.pList_PickemObjs.Size(); ++i) {
                HydraPickemObject _pickObject = pList_PickemObjs.At(i);
                _pickObject.ShowUnpicked(fPickDuration);
            }

            for (int i = 0; i < pSprites_ButtonCovers.Length; ++i) {
                pSprites_ButtonCovers[i].SetFadeLevel(0.5f);
            }

            for (int i = 0; i < pLists_PickedIds[this.iLastPrizeValue].Size(); ++i) {
                int _pickId = pLists_PickedIds[this.iLastPrizeValue].At(i);
                pSprites_ButtonCovers[_pickId].SetFadeLevel(0);
            }

            this.pSprite_PickemAmbientAnimation.StopAnimation();
            this.pSprite_PickemAmbientAnimation.QueueFade(fStartTime, 1f, 0f, 0f);

            this.pList_WinningPickCelebrations.At(this.GetIndexForPickemTotalWin(this.iLastPrizeValue)).SetFadeLevel(1f);
            this.pList_WinningPickCelebrations.At(this.GetIndexForPickemTotalWin(this.iLastPrizeValue)).StartAnimation();
            this.pSprite_Sounds.QueuePlaySound(fStartTime, this.assetMapQHVolcano.pSample_QHV_PickemPopUp);

            fStartTime = this.CountupAwardText(fStartTime, this.pSprite_PickemWinText, GetNumberOfFreeSpinsFromPickem());

            fStartTime += 3000f;
            if (!bInstaSpinsEnabled) {
                this.pSprite_BonusTimer.QueueDummyAction(fStartTime, 100f);
            }
        }

        /// <summary>
        /// Selects the celebration: tiers 0 to 3 map to 0 to 3 without a wild and to 3 to 6 with
        /// one. Tier 4 maps to 5, or 7 with a wild. Any other value is used unchanged.
        /// </summary>
        private int GetIndexForPickemTotalWin(int iLastValue) {
            int _totalWinIndex = iLastValue;

            switch (iLastValue) {
                case 0:
                    _totalWinIndex = this.bIsWildPicked ? 3 : 0;
                    break;
                case 1:
                    _totalWinIndex = this.bIsWildPicked ? 4 : 1;
                    break;
                case 2:
                    _totalWinIndex = this.bIsWildPicked ? 5 : 2;
                    break;
                case 3:
                    _totalWinIndex = this.bIsWildPicked ? 6 : 3;
                    break;
                case 4:
                    _totalWinIndex = this.bIsWildPicked ? 7 : 5;
                    break;
                default:
                    _totalWinIndex = iLastValue;
                    break;
            }

            return _totalWinIndex;
        }

        private void UpdatePickemEndSubstate() {
            if (this.pSprite_BonusTimer.ActionsComplete()) {
                this.SwitchToSubstate(5);
            }
        }

        /// <summary>
        /// Leaving the end substate for idle is what hands the pick-em bonus back to the base
        /// class.
        /// </summary>
        private void ExitPickemEndSubstate(int iSubstateToBecome, float fStartTime) {
            this.CheckPayoutStatus();
        }

        /// <summary>
        /// Prize types come from the math model's pick field in order and are shuffled here, so
        /// their placement on screen is random.
        /// </summary>
        private PhantomArrayList<Int32> CreatePickemPrizes() {
            int i = 0;
            PhantomArrayList<Int32> _list = new PhantomArrayList<Int32>();

            PhantomPickemPrizeList _list2 = (this.mathModel as QuickHitVolcanoMathModel).GetRawFSPickField();
            for (i = 0; i < _list2.prizes.Count; ++i) {
                _list.Add(_list2.prizes[i].iPrizeType);
            }

            _list.Shuffle();

            return _list;
        }

        /// <summary>
        /// Shows unpicked prizes at half opacity when enabled and hides them otherwise. Picked
        /// buttons keep their current state.
        /// </summary>
        private void SetPrizeVisibility(bool bIsVisible) {
            for (int i = 0; i < this.pList_PickemObjs.Size(); ++i) {
                float pCheatFade = (bIsVisible ? 0.5f : 0.0f);

                if (this.bIsPickemUnpicked[i]) {
                    this.pList_CheatPrizeSprites.At(i).SetFadeLevel(pCheatFade);
                }
            }
        }

        /// <summary>
        /// Called by a HydraPickemObject when clicked. It marks the button picked and files its id
        /// and centre under its prize type, or under every type for a wild, which also flies the
        /// wild sprite. It plays the pick sound for the value, so six samples are needed, and moves
        /// to the reveal substate.
        /// </summary>
        private void HandleObjectPicked(int iID, int iValue, float fRevealDuration) {
            this.iLastPrizeValue = iValue;
            this.bIsPickemUnpicked[iID] = false;

            PhantomPoint _pickCenterPoint;
            _pickCenterPoint = new PhantomPoint();

            PhantomPoint _destinationPoint = new PhantomPoint(0.78f, 0.19f);

            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (iValue != 5) {
                this.pLists_PickedCenterPoints[iValue].PushBack(this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetMidPoint(22 + iID));
                this.pLists_PickedIds[iValue].PushBack(iID);
            } else {
                this.bIsWildPicked = true;
                for (int i = 0; i < this.pLists_PickedCenterPoints.Length; ++i) {
                    this.pLists_PickedCenterPoints[i].PushBack(this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetMidPoint(22 + iID));
                    this.pLists_PickedIds[i].PushBack(iID);

                    _pickCenterPoint = this.assetMapQHVolcano.pCoordLoader_QuickHitVolcano.GetMidPoint(22 + iID);

                    this.MovePickemWild(_pickCenterPoint, _destinationPoint, fTime);
                }
            }

            this.pSprite_Sounds.QueuePlaySound(fTime, this.assetMapQHVolcano.pSample_QHV_PickemBtnClicked[iValue]);
            this.SwitchToSubstate(2);
        }

        /// <summary>
        /// Fades the wild in, moves it to (0.78, 0.19) over 220 ms, fades it out, and counts the
        /// win text up to the current award, which now includes the wild bonus.
        /// </summary>
        private void MovePickemWild(PhantomPoint pPoint_WildPosition, PhantomPoint pPoint_EndWildPosition, float fTime) {

            this.pSprite_PickemWild.QueueFade(fTime, 0f, 1f, 0f);
            this.pSprite_PickemWild.QueueMove(fTime, pPoint_WildPosition, pPoint_EndWildPosition, 220f);
            this.pSprite_PickemWild.QueueFade(fTime + 220f, 1f, 0f, 10f);
            fTime = this.CountupAwardText(fTime, this.pSprite_PickemWinText, GetNumberOfFreeSpinsFromPickem());
        }

        /// <summary>
        /// Toggles cheat prize visibility and reflects the state in the cheat button's text colour.
        /// </summary>
        private void HandleShowPrizes(ButtonEvent e) {
            this.bIsShowPickEnabled = !this.bIsShowPickEnabled;
            this.SetPrizeVisibility(this.bIsShowPickEnabled);
            this.pCheatWindow.SetCheatTextColor(iShowPickCheatId, this.bIsShowPickEnabled);
        }

        /// <summary>
        /// Queues one text change per value from 1 to winAmount and returns the time after the last
        /// step. The step is 156.25 ms up to 3, 80 ms up to 15, 60 ms up to 20, 100 ms up to 100,
        /// and 9 ms above that. For example, 10 finishes 800 ms later. A winAmount of 0 or less
        /// queues nothing.
        /// </summary>
        protected float CountupAwardText( float fTime, PhantomSprite pSpriteText, int winAmount, bool isString = false ) {
            int i = 0;
            float fCountupDurationPerIncrement;

            if( winAmount <= 3 ) {
                fCountupDurationPerIncrement = 1500f / 9.6f;
            } else if( winAmount <= 15 ) {
                fCountupDurationPerIncrement = 1200f / 15;
            } else if( winAmount <= 20 ) {
                fCountupDurationPerIncrement = 1200f / 20;
            } else if( winAmount <= 100 ) {
                fCountupDurationPerIncrement = 100f;
            } else {
                fCountupDurationPerIncrement = 9f;
            }

            for( i = 1; i <= winAmount; i++ ) {
                if( isString ) {
                    // With isString set, each step is formatted as a currency amount in pennies
                    // instead of a plain count.
                    pSpriteText.QueueChangeText( fTime, HydraUtil.GetFormattedNumberStringFromPennies( i, true, this.m_iBetPerLine >= 100L, true, this.GetTotalBetDivisor() ) );
                } else {
                    pSpriteText.QueueChangeText( fTime, i.ToString() );
                }

                fTime += fCountupDurationPerIncrement;
            }

            return fTime;
        }

        /// <summary>
        /// Builds a SPECIFIC_SYMBOLS line holding the first bonus symbol found on each reel of the
        /// given set. The break stops after one per reel. The line is stored on the bonus and added
        /// to the set only when payline info is requested.
        /// </summary>
        private void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetID) {
            PhantomArrayList<HydraSymbol> symbolsInPayline = new PhantomArrayList<HydraSymbol>();
            HydraSymbol pSymbol = null;
            HydraReelSet pSet = this.pListReelSets.At(iSetID);
            int i;
            int j;
            WinningLineInfo bonusLine = new WinningLineInfo();

            bonusLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            for (i = 0; i < pSet.GetNumberOfReels(); ++i) {
                for (j = 1; j < pSet.GetNumberOfVisibleRowsForReel(i) + 1; ++j) {
                    pSymbol = pSet.GetHydraSymbolImage(i, j);

                    if (pSymbol.IsBonusSymbol()) {
                        bonusLine.AddSymbolOfInterest(i, j);
                        bonusLine.SetWinningHydraSymbol(pSymbol);
                        symbolsInPayline.Add(pSymbol);
                        break;
                    }
                }
            }

            bonusLine.winningSymbolCount = symbolsInPayline.Size();
            bonusLine.SetSymbolsInPayline(symbolsInPayline);
            bonusLine.payboxColor = new PhantomColor(0.99215686f, 0.54901963f, 0f, 1f);


            if (pBonusInfo.bNeedsToShowPaylineInfo) {
                pSet.AddWinningLine(bonusLine);
            }

            pBonusInfo.line = bonusLine;
        }

        public override void RenderReelPlateLayer() {
            base.RenderReelPlateLayer();
            // The base game draws the ambient particle and frame, and free spins draw their own
            // plate and frame instead.
            if (!this.IsDoingFreeSpins) {
                this.pSprite_AmbientAnimation.Draw();
                this.pSprite_ReelFrame.Draw();
            } else {
                this.pSprite_FSReelPlate.Draw();
                this.pSprite_FSReelFrame.Draw();
            }
        }

        public override void RenderPreSymbolLayer() {
            base.RenderPreSymbolLayer();
            
        }

        /// <summary>
        /// Draws, in order: the base or free-spin heads-up display, the pick-em layer under its
        /// wipe clip, then the precognition movie, big win and free-spin intro, the outro under its
        /// own clip, and the volcano particle. In insta mode nothing here is drawn.
        /// </summary>
        public override void RenderGameOverlay() {
            base.RenderGameOverlay();

            if(bInstaSpinsEnabled) {
                return;
            }

            if(!IsDoingFreeSpins) {
                this.pSprite_ForeGroundFrame.Draw();
                this.pSprite_LeftProgBG.Draw();
                this.pSprite_RightProgBG.Draw();
                this.pSprite_LeftProgressiveText.Draw();
                this.pSprite_RightProgressiveText.Draw();

                int index = 0;
                for (index = 0; index < 2; index++) {
                    this.pSprite_LogoInfoTextIntro[index].Draw();
                    this.pSprite_LogoInfoTextOutro[index].Draw();
                }

                this.pInfotext_LeftProgressive.Draw();
                this.pInfotext_RightProgressive.Draw();

                // Each winner animation is clipped to its meter rect, so it cannot spill outside
                // the meter.
                DrawUtils.SetClipRect(this.rectWinMeterLeft);
                this.pSprite_ProgMeter_WinnerAnimLeft.Draw();
                DrawUtils.UnSetClipRect();

                DrawUtils.SetClipRect(this.rectWinMeterRight);
                this.pSprite_ProgMeter_WinnerAnimRight.Draw();
                DrawUtils.UnSetClipRect();

                for (index = 0; index < 2; index++) {
                    for (int j = 0; j < 3; j++) {
                        this.pSprites_Progressive_ProgQH59[index, j].Draw();
                    }
                }
                for (index = 0; index < 2; index++) {
                    this.pSprite_Particle_InfoText[index].Draw();
                }
            } else {
                this.pSprite_FSAwardedText.Draw();
                this.pSprite_FSRemainingText.Draw();
                this.pSprite_FSTallyYouWon.Draw();
                this.pSprite_FSTotalWinText.Draw();

                this.pSprite_FSRegtriggerParticle.Draw();
            }
            // Before the free-spin intro the clip is x from f to 1 (f is the wipe fade). During it
            // the clip is x 0 to f. With f at 1 and the flag false, the width is 0 and the pick-em
            // layer is fully hidden.
            DrawUtils.SetClipRect(new PhantomRect(this.bIsFSTransIn ? 0f : this.pSprite_ClipRectTranIn.GetFadeLevel(), 0f, this.bIsFSTransIn ? this.pSprite_ClipRectTranIn.GetFadeLevel() : (1f - this.pSprite_ClipRectTranIn.GetFadeLevel()), 1f));
            this.pSprite_PickemBackground.Draw();
            this.pSprite_PickemWinText.Draw();

            int i = 0;
            for (i = 0; i < this.pList_PickemObjs.Size(); ++i) {
                this.pList_PickemObjs.At(i).Draw();
            }

            for (i = 0; i < this.pList_CheatPrizeSprites.Size(); ++i) {
                this.pList_CheatPrizeSprites.At(i).Draw();
            }

            for (i = 0; i < this.pSprites_ButtonCovers.Length; ++i) {
                this.pSprites_ButtonCovers[i].Draw();
            }

            for (i = 0; i < this.pSprites_RedPickedIndicators.Length; ++i) {
                for (int j = 0; j < this.pSprites_RedPickedIndicators[i].Length; ++j) {
                    this.pSprites_RedPickedIndicators[i][j].Draw();
                }
            }

            this.pSprite_PickemWild.Draw();

            foreach (PhantomSprite pPickCelebration in this.pList_WinningPickCelebrations) {
                pPickCelebration.Draw();
            }

            DrawUtils.UnSetClipRect();
            if(!bInstaSpinsEnabled) {
                this.pSprite_VolcanoMovie.Draw();
            }
            // The anticipation particle is drawn only while precognition is active for this spin.
            if(bGonnaDoAPrecognition) {
                this.pSprite_ParticleFreeGameAnticipation.Draw();
            }
            this.pSprite_BigWinAnimation.Draw();
            this.pSprite_FSIntro.Draw();
            // The outro shows only as far as the wipe fade: a fade of 0.4 reveals the left 40
            // percent.
            DrawUtils.SetClipRect(new PhantomRect(0f, 0f, this.pSprite_ClipRectTransOut.GetFadeLevel(), 1));
            this.pSprite_FSOutro.Draw();
            DrawUtils.UnSetClipRect();
            this.pSprite_FSParticleVolcano.Draw();
        }

        public override void RenderBonusRound() {
            base.RenderBonusRound();

            this.RenderGameLayers();
        }

        /// <summary>
        /// Anticipation draws unclipped. Everything else is clipped to the base game rect:
        /// triggered sprites, landing and triggered compositions, the dark overlays on rows 1 to 3,
        /// then the three symbol layers, so winning symbols sit above the dimming.
        /// </summary>
        public override void RenderSymbolOverlayLayer() {
            base.RenderSymbolOverlayLayer();

            HydraSymbol pSymbol;
            int i;
            int j;

            foreach (PhantomSprite sprite in this.pList_AnticipationSprites) {
                sprite.Draw();
            }

            DrawUtils.SetClipRect(this.pBaseGameRect);
            foreach (PhantomSprite pDarkOverlay in this.pList_BonusSymbols) {
                pDarkOverlay.Draw();
            }

            for (i = 0; i < 5; ++i) {
                this.pSprites_BonusLanding[i].Draw();
                this.pSprites_BonusTriggered[i].Draw();
            }
            for (i = 0; i < 5; ++i) {
                for (j = 1; j <= 3; ++j) {
                    this.pSprites_DarkSymbolOverlays[i][j].Draw();
                }
            }
            for (i = 0; i < this.pList_SymbolsOnOverlayLayer.Size(); ++i) {
                pSymbol = this.pList_SymbolsOnOverlayLayer.At(i);
                pSymbol.Draw(pSymbol.GetRenderTransform());
            }

            for (i = 0; i < this.pList_SymbolsOnOverlayLayer_SecondLayer.Size(); ++i) {
                pSymbol = this.pList_SymbolsOnOverlayLayer_SecondLayer.At(i);
                pSymbol.Draw(pSymbol.GetRenderTransform());
            }

            for (i = 0; i < this.pList_OverSizedSymbols_ThridLayer.Size(); ++i) {
                pSymbol = this.pList_OverSizedSymbols_ThridLayer.At(i);
                pSymbol.Draw(pSymbol.GetRenderTransform());
            }

            DrawUtils.UnSetClipRect();
        }

        /// <summary>
        /// Ticks the frame and plate compositions every frame, whether or not each is currently
        /// drawn.
        /// </summary>
        public override void UpdateReelPlateLayer() {
            base.UpdateReelPlateLayer();
            this.pSprite_ReelFrame.Update();
            this.pSprite_ForeGroundFrame.Update();
            this.pSprite_BigWinAnimation.Update();
            this.pSprite_FSReelPlate.Update();
            this.pSprite_FSReelFrame.Update();
        }

        /// <summary>
        /// Ticks every timer and sprite. A timer's queued actions advance only here, so
        /// ActionsComplete checks in the bonus updates depend on this running each frame.
        /// </summary>
        public override void UpdateGameObjects() {
            base.UpdateGameObjects();

            this.pSprite_BonusTimer.Update();
            this.pSprite_Timer.Update();
            this.pSprite_dummyBonusTimer.Update();
            this.pSprite_BonusTimerBigWin.Update();
            this.pSprite_ProgMeter_WinnerAnimLeft.Update();
            this.pSprite_ProgMeter_WinnerAnimRight.Update();
            this.pSprite_VolcanoMovie.Update();
            this.pSprite_ParticleFreeGameAnticipation.Update();
            // Re-arms itself one second ahead and broadcasts a special event with the same first
            // value pInfoText_Base was constructed with.
            if(pSprite_Timer.ActionsComplete() && !bInstaSpinsEnabled) {
                pSprite_Timer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS() + 1000, 0);
                const int _IntensifiedTimerActiveId = -1232356346;
                SlotEventDispatcher.Broadcast
                (
                    new SlotEventSlotSpecialEvent
                    (
                        1569076
                      , _IntensifiedTimerActiveId
                    )
                );
            }

            pSprite_PickemBackground.Update();
            this.pSprite_FSParticleVolcano.Update();
            this.pSprite_Sounds.Update();
            this.pAmbienceController_BaseGame.Update();
            this.pSprite_AmbientAnimation.Update();

            this.pSprite_Particle_InfoText[0].Update();
            this.pSprite_Particle_InfoText[1].Update();

            this.pSprite_LeftProgBG.Update();
            this.pSprite_RightProgBG.Update();
            this.pSprite_LeftProgressiveText.Update();
            this.pSprite_RightProgressiveText.Update();
            for (int j = 0; j < 2; j++) {
                for (int k = 0; k < 3; k++) {
                    this.pSprites_Progressive_ProgQH59[j, k].Update();
                }
            }
            this.pInfoText_Base.Update();

            for (int j = 0; j < 2; j++) {
                this.pSprite_LogoInfoTextIntro[j].Update();
                this.pSprite_LogoInfoTextOutro[j].Update();
            }

            // In insta mode the progressive infotexts and free-spin presentation sprites are not
            // ticked, so their queued actions do not advance.
            if(!bInstaSpinsEnabled) {
                this.pInfotext_LeftProgressive.Update();
                this.pInfotext_RightProgressive.Update();

                this.pSprite_FSIntro.Update();
                this.pSprite_FSOutro.Update();
                this.pSprite_FSAwardedText.Update();
                this.pSprite_FSRegtriggerParticle.Update();
                this.pSprite_FSRemainingText.Update();
                this.pSprite_FSTotalWinText.Update();
                this.pSprite_FSTallyYouWon.Update();
            }

            for (int j = 0; j < 5; ++j) {
                this.pSprites_BonusLanding[j].Update();
                this.pSprites_BonusTriggered[j].Update();
            }

            this.pSprite_PickemWinText.Update();
            this.pSprite_PickemWild.Update();

            for (int i = 0; i < this.pList_PickemObjs.Size(); ++i) {
                HydraPickemObject pickem = this.pList_PickemObjs.At(i);
                // Pushes the current insta-mode flag into every button each frame before it
                // updates.
                pickem.SetInstaSpinsEnabled(bInstaSpinsEnabled);
                pickem.Update();
            }

            for (int i = 0; i < this.pSprites_RedPickedIndicators.Length; ++i) {
                for (int j = 0; j < this.pSprites_RedPickedIndicators[i].Length; ++j) {
                    this.pSprites_RedPickedIndicators[i][j].Update();
                }
            }

            for (int i = 0; i < this.pSprites_ButtonCovers.Length; ++i) {
                this.pSprites_ButtonCovers[i].Update();
            }

            foreach (PhantomSprite pCelebration in this.pList_WinningPickCelebrations) {
                pCelebration.Update();
            }

            this.pSprite_ClipRectTranIn.Update();
            this.pSprite_ClipRectTransOut.Update();
        }

        /// <summary>
        /// Ticks the overlay-layer sprites, including dark overlay rows 1 to 3, matching what
        /// RenderSymbolOverlayLayer draws.
        /// </summary>
        public override void UpdateSymbolOverlayLayer() {
            base.UpdateSymbolOverlayLayer();

            foreach (PhantomSprite pDarkOverlay in this.pList_BonusSymbols) {
                pDarkOverlay.Update();
            }

            foreach (PhantomSprite sprite in this.pList_AnticipationSprites) {
                sprite.Update();
            }
            
            for (int i = 0; i < 5; ++i) {
                for (int j = 1; j <= 3; ++j) {
                    this.pSprites_DarkSymbolOverlays[i][j].Update();
                }
            }
        }

        /// <summary>
        /// Clears per-spin state: bonus sprites, dark overlays and layers (at once), precognition,
        /// bonus hit count and quick-hit counts. It advances iThirdSpin through 0, 1, 2, hides the
        /// tally, and in free spins advances the shown spin number.
        /// </summary>
        protected override void ResetSpinBasedVariables() {
            base.ResetSpinBasedVariables();
            this.StopSymbolAnimations();
            this.ClearDarkOverlays(0.0f);
            this.bGonnaDoAPrecognition = false;
            m_nBonusTriggerSoundsPlayed = 0;
            this.iQuickHitInRow = 0;
            this.bPlayQHLanded = false;
            this.iNumberOfQuickHitSymbol = 0;

            this.iThirdSpin += 1;
            this.iThirdSpin %= 3;

            this.pSprite_FSTallyYouWon.SetFadeLevel(0f);
            this.pSprite_FSTotalWinText.SetFadeLevel(0f);
            if (this.IsDoingFreeSpins) {
                // The spin number only increases while it has not passed nTotalFreeSpins.
                if (this.numberOfFreeSpinsDone <= this.nTotalFreeSpins) {
                    this.numberOfFreeSpinsDone++;
                }
                if(!bInstaSpinsEnabled) {
                    this.pSprite_FSRemainingText.SetText(string.Empty + this.numberOfFreeSpinsDone.ToString());
                }
            }
        }

        private void ResetPickemPrizePickedCount() {
            for (int i = 0; i < this.iPrizePickedCounts.Length; ++i) {
                this.iPrizePickedCounts[i] = 0;
            }
        }

        private void ResetPickemButtonPickedArray() {
            for (int i = 0; i < this.bIsPickemUnpicked.Length; ++i) {
                this.bIsPickemUnpicked[i] = true;
            }
        }

        private void ResetPickedCenterPointsArray() {
            for (int i = 0; i < this.pLists_PickedCenterPoints.Length; ++i) {
                this.pLists_PickedCenterPoints[i].Clear();
            }
        }

        private void ResetPickedIndicesArray() {
            for (int i = 0; i < this.pLists_PickedIds.Length; ++i) {
                this.pLists_PickedIds[i].Clear();
            }
        }

        /// <summary>
        /// Drops the buttons and cheat sprites so the next pick-em rebuilds them, and clears all
        /// pick bookkeeping. It recreates the covers hidden, hides the indicators and celebrations,
        /// resets the outro wipe and counter, and returns the spin number to 0.
        /// </summary>
        private void ResetPickemElementsAndGraphics(float fStartTime) {
            this.pList_PickemObjs.Clear();
            this.pList_CheatPrizeSprites.Clear();

            this.ResetPickemPrizePickedCount();
            this.ResetPickemButtonPickedArray();
            this.ResetPickedCenterPointsArray();
            this.ResetPickedIndicesArray();

            this.CreateButtonCoverSprites();

            for (int i = 0; i < this.pSprites_RedPickedIndicators.Length; ++i) {
                for (int j = 0; j < this.pSprites_RedPickedIndicators[i].Length; ++j) {
                    this.pSprites_RedPickedIndicators[i][j].SetFadeLevel(0f);
                }
            }

            foreach (PhantomSprite pPickCelebration in this.pList_WinningPickCelebrations) {
                pPickCelebration.QueueFade(fStartTime, 1f, 0f, 10f);
            }

            this.pSprite_ClipRectTransOut.SetFadeLevel(0f);
            this.pSprite_PickemWinText.QueueFade(fStartTime, 1f, 0f, 0f);
            if(!bInstaSpinsEnabled) {
                this.pSprite_PickemWinText.SetText("0");
            }
            this.numberOfFreeSpinsDone = 0;
        }

        public override bool CollectablesEnabled() {
            // Opts this game into collectables; SetupCollectablesInfo describes both reel
            // configurations.
            return true;
        }

        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo) {
            base.SetupCollectablesInfo(collectableInfo);

            // Normal spin reel config information
            collectableInfo.SetReelSetInfo((int)MathLoader.ReelConfigDataType.NORMAL
                  , 15
                  , -1);
            // FreeSpin reel config information
            collectableInfo.SetReelSetInfo((int)MathLoader.ReelConfigDataType.NORMAL + 1
                  , 15
                  , 3);

            return;
        }

        /// <summary>
        /// Adds the Show Prizes and Kill FS buttons and colours the prize button from the current
        /// toggle. It also passes a nested test-amount table to the free-spin cheat as it stands.
        /// </summary>
        protected override void InitCheatWindow() {
            base.InitCheatWindow();

            const string _PrizesName = "Show Prizes";
            const string _KillFSLabel = "Kill FS";
            pCheatWindow.AddCustomCheat(_PrizesName, this.HandleShowPrizes, true);
            pCheatWindow.AddCustomCheat(_KillFSLabel, this.CheatKillFS, true);

            this.iShowPickCheatId = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(this.iShowPickCheatId, this.bIsShowPickEnabled);

            int[][][] i64TestAmounts =  {
                new int[][] { new int[] { (int) HydraGameType.NORMAL_SPIN },
                              new int[] { 6 },
                              new int[] { 25 },
                              new int[] { 23 },
                              new int[] { (int) HydraGameType.NORMAL_SPIN }
                            }
            };
            pCheatWindow.ActivateFreeSpinCheat(i64TestAmounts);
        }

        /// <summary>
        /// While free spins remain, it sets the remaining count to 1 so the round ends after the
        /// next spin.
        /// </summary>
        private void CheatKillFS(ButtonEvent e) {
            if(FreeSpinsRemain()) {
                SetNumberOfFreeSpins(1);
            }
        }

        /// <summary>
        /// The movie sprite's own pointers are released before the base class disposes the rest.
        /// </summary>
        protected override void Dispose() {
            if(pSprite_VolcanoMovie != null) {
                pSprite_VolcanoMovie.nullPointers();
            }
            base.Dispose();
        }
    }
}
