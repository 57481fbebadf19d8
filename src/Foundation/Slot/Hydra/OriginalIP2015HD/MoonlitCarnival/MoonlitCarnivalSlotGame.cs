/*
 * Runs a five-reel, 50-line slot that uses four reel sets: 0 for the base game, 2 for free games,
 * and 1 and 3 as the respin copies of each. The framework calls the Init overrides to build the
 * asset map, math model, symbols, reel sets, sprites, celebrations and timers, and calls the
 * Update and Render overrides every frame to advance and draw sprites layer by layer. As reels
 * land, HandleReelLandedEvent records bonus symbols and poster landings in shared per-spin fields.
 * UpdateSpinningReelsState then either locks wilds and respins, or ends the spin.
 * AddPrePayBonusRoundsToQueue turns the same fields into queued bonus rounds, which InitBonus and
 * UpdateBonus play through, using HydraTime timers to call CheckPayoutStatus or swap reel sets
 * when each animation ends. ResetSpinBasedVariables clears that state before the next spin.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.MoonlitCarnival
{
    /// <summary>
    /// The three Il2CppSetOption attributes turn off the null, array-bounds and divide-by-zero
    /// checks that IL2CPP inserts for this class. The fixed sizes used throughout (five reels, rows
    /// 1 to 4, three bonus sprite sets, 24 symbols) are therefore what keep every index in range.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class MoonlitCarnivalSlotGame : OriginalIPSlotGame2015HD
    {
        //
        // ##:    Member Variables
        //        These are variables which are global to this class and
        //        mostly act as references to pre-existing instances provided
        //        by other systems - like the symbols created which are
        //        referenced to create symbols on reels when a reel set is made.
        //
        #region Member Variables

        MoonlitCarnivalSymbol[] _symbols_Main;
        /// <summary>
        /// Each array holds 24 symbols indexed by symbol image index. _symbols_Main feeds reel sets
        /// 0 and 1 and _symbols_Free feeds reel sets 2 and 3, so the base and free-game symbols are
        /// separate objects and can be configured independently.
        /// </summary>
        MoonlitCarnivalSymbol[] _symbols_Free;

        /// <summary>
        /// Five reel rectangles read from coordinate rects 2 to 6. GetRectForReel ignores the reel
        /// set ID, so all four reel sets lay their reels out in these same rectangles.
        /// </summary>
        PhantomRect[] _rects_Reels;

        // IN-GAME ART

        // BASE GAME AND FREE GAMES
        PhantomSprite _sprite_BaseGameReelFrame;
        
        /// <summary>
        /// Set to null by KillGameIntro once the intro ends, which is why UpdateIntroAnimations and
        /// RenderGameOverlay test it for null before use.
        /// </summary>
        PhantomSprite _sprite_IntroMovie;

        PhantomSprite _sprite_BaseGameBackground;
        PhantomSprite _sprite_BaseGameBackgroundAmbient;
        /// <summary>
        /// Particle effect started when reel 4 is held back for anticipation in
        /// HandleReelLandedEvent, and stopped when the last reel lands.
        /// </summary>
        PhantomSprite _sprite_Anticipation;

        PhantomSprite _sprite_FreeGamesReelFrame;
        PhantomSprite _sprite_FreeGamesBackground;
        PhantomSprite _sprite_FreeGamesBackgroundAmbient;
        PhantomSprite _sprite_FreeGamesTicketsAmbient;

        PhantomSprite _sprite_FreeSpinsIntroEnter;
        PhantomSprite _sprite_FreeSpinsCurtainsOpen;
        PhantomSprite _sprite_FreeSpinsIntroIdle;
        PhantomSprite _sprite_FreeSpinsIntroIdleParticle;
         
        PhantomSprite _sprite_FreeSpinsOutroEnter;
        PhantomSprite _sprite_FreeSpinsOutroIdle;
        PhantomSprite _sprite_FreeSpinsOutroIdleParticle;
        PhantomSprite _sprite_FreeSpinsOutroFont;
        PhantomSprite _sprite_FreeSpinsOutroExit;
        PhantomSprite _sprite_FreeSpinsOutroExitCurtains;
        
        /// <summary>
        /// Shown by NudgeReelFive whenever reel 4 is shifted to complete a poster.
        /// </summary>
        PhantomSprite _sprite_NudgeParticle;
        
        // BONUS SNAKE AND STRONGMAN SYMBOLS ON REELS AND PAY VARIANTS
        PhantomSprite _sprite_BonusSnakeLanding;
        PhantomSprite _sprite_BonusSnakePay;
        PhantomSprite _sprite_FeatureSnakeLanding;
        PhantomSprite _sprite_FeatureSnakePay;
        PhantomSprite _sprite_BonusStrongmanLanding;
        PhantomSprite _sprite_BonusStrongmanPay;
        PhantomSprite _sprite_FeatureStrongmanLanding;
        PhantomSprite _sprite_FeatureStrongmanPay;
        /// <summary>
        /// Positioned and scaled by PlayFiveXMultiplierAtPosition on a winning line while
        /// GetMultiplierForPayout returns more than 1.
        /// </summary>
        PhantomSprite _sprite_FiveXMultiplier;
        PhantomSprite _sprite_StrongmanAnticipation;
        PhantomSprite _sprite_FGOutroExitParticle;

        /// <summary>
        /// These sword arrays hold one sprite per reel and are indexed by reel ID 0 to 4 in every
        /// loop that uses them.
        /// </summary>
        PhantomSprite[] _sprites_SwordPaysParticle;
        PhantomSprite[] _sprites_SwordPays;
       
        PhantomSprite[] _sprites_SwordLandingParticles;
        PhantomSprite[] _sprites_SwordLandings;

        /// <summary>
        /// These bonus arrays hold three sprites, one for each of reels 0 to 2; the update, render
        /// and reset loops only walk indexes 0 to 2.
        /// </summary>
        PhantomSprite[] _sprites_BonusLandings;
        PhantomSprite[] _sprites_BonusPays;
        PhantomSprite[] _sprites_BonusPayParticles;

        /// <summary>
        /// A pool indexed by _iNumberOfLockedWildsInUse; SaveWildsToArray takes the next free slot
        /// for each newly locked wild.
        /// </summary>
        PhantomSprite[] _sprites_LockedWilds;
        PhantomSprite[] _sprites_SwordTransitions;
        PhantomSprite[] _sprites_SwordTransitionParticles;
        PhantomSprite[] _sprites_LockedAnimations;

        
        /// <summary>
        /// Sprites currently shown over locked wild positions. SaveWildsToArray adds two entries
        /// per locked position, a wild and its animation. The layer methods update and draw
        /// whatever is in the list, and ResetSpinBasedVariables empties it.
        /// </summary>
        List<PhantomSprite> _sprites_LockedSymbols;

        MoonlitCarnivalAssetMap _assetMap_Game;

        /// <summary>
        /// Caches the number of dummy paylines for the current respin. GetDummyPayoutForThisRespin
        /// fills it once; clearing _bGotRespinResult forces a recount.
        /// </summary>
        long _lRespinResult = 0;
        bool _bGotRespinResult = false;

        int _iNumberOfRespins = 0;
        /// <summary>
        /// Stays true until LockWilds runs. While it is true, landed reels do not receive locked
        /// wilds, and the reel-4 anticipation stop may be used.
        /// </summary>
        bool _bIsFirstRespin = false;

        /// <summary>
        /// The intro flags are tested in UpdateIntroAnimations and UpdateBonus so that a click is
        /// acted on only once per screen.
        /// </summary>
        bool _bDoingIntroMovie = false;
        bool _bClickedThroughIntro = false;
        bool _bClickedThroughOutro = false;

        /// <summary>
        /// Counts bonus-symbol landings during a spin, plus partial or full poster landings on reel
        /// 4. Values of 2 and 3 drive anticipation and the free-game triggers.
        /// UpdateSpinningReelsState forces it back to 1 when it starts a respin.
        /// </summary>
        int _iNumberOfBonusSymbolsLanded = 0;

        /// <summary>
        /// These flags are set as posters land on reel 4. The snake lady poster sets the sword
        /// swallower flag, and both flags feed AddPrePayBonusRoundsToQueue and
        /// GetMultiplierForPayout.
        /// </summary>
        bool _bLandedSwordSwallowerThisSpin = false;
        bool _bLandedStrongmanThisSpin = false;
        bool _bLostDuringStrongmanFreespins = false;

        /// <summary>
        /// Toggled by a cheat button. While it is true, UpdateSpinningReelsState returns before
        /// starting a respin, so the game waits on the landed reels.
        /// </summary>
        bool _bPauseRespins = false;
        /// <summary>
        /// Records which free-game mode was triggered: 1 is set with the strongman free games and 2
        /// with the sword swallower free games. It decides which BonusInformation receives the
        /// end-of-free-games line.
        /// </summary>
        int _iFreeSpinBonusID = 0;

        /// <summary>
        /// Next free slot in the locked wild sprite pools. It is reset to 0 only when respins end
        /// in UpdateSpinningReelsState and in InitPreAssetVariables.
        /// </summary>
        int _iNumberOfLockedWildsInUse = 0;

        /// <summary>
        /// Indexed [reel][row], with six rows per reel. A value of -1 means the position is not
        /// locked and 0 means a wild is locked there. Only rows 1 to 4 are set to -1, so rows 0 and
        /// 5 keep the array default of 0, and SwapReelsetsForRespins reads that 0 as a locked
        /// index.
        /// </summary>
        int[][] _iLockedSymbolIndexes;

        /// <summary>
        /// Button indexes returned by the cheat window, kept so the button text can be rewritten
        /// when the cheat is used.
        /// </summary>
        int _iSnakeLadyCheatButtonIndex;
        int _iForceBonusToggleCheatButtonIndex;

        /// <summary>
        /// Built in InitBonusInformation; each bonus ID matches a case in the InitBonus and
        /// UpdateBonus switches.
        /// </summary>
        BonusInformation _bonusInfo_FreeGamesTrigger;
        BonusInformation _bonusInfo_FreeGamesIntro;
        BonusInformation _bonusInfo_FreeGamesStrongman;
        BonusInformation _bonusInfo_FreeGamesSwordSwallower;
        BonusInformation _bonusInfo_FreeGamesOutro;
        BonusInformation _bonusInfo_ReelNudge;
        BonusInformation _bonusInfo_SwordSwallower;
        BonusInformation _bonusInfo_Dummy;

        /// <summary>
        /// Timer IDs start at -1 and are filled by HydraTime.InitializeTimer in
        /// InitPostAssetVariables.
        /// </summary>
        int _iTimerForMakingGameVisible = -1;
        int _iTimerIDCheckPayoutStatus = -1;
        int _iTimerIDSwapReelSetsForFreeGames = -1;
        int _iTimerIDSwapReelSetsForRespins = -1;

        /// <summary>
        /// The nudge and sword swallower timers both end in CheckPayoutStatus. The dummy timer has
        /// no callback and serves only as a delay that UpdateSpinningReelsState polls.
        /// </summary>
        int _iTimerNudge = -1;
        int _iTimerSwordSwallower = -1;
        int _iTimerDummy = -1;

        /// <summary>
        /// Derived from the symbol height in InitPostAssetVariables. It moves art for the two-row
        /// bonus symbol pair down to sit between the rows.
        /// </summary>
        float _fYOffsetForHalfASymbol = 0;
        /// <summary>
        /// Length of the free-spins intro transition animation, used to schedule curtains, reel-set
        /// swaps and click gating.
        /// </summary>
        float _fTransitionDuration = 0f;
        /// <summary>
        /// The intro and outro screens ignore clicks until HydraTime.Time passes this value.
        /// </summary>
        float _fTimeToAllowClick = 0f;
        /// <summary>
        /// Time at which RenderPaylineLayer starts shrinking the clip over the sword landing
        /// sprites; LandSwordWilds writes it.
        /// </summary>
        float _fTimeToStartClippingSwordLandings;

        #endregion // End Member Variables

        //
        // ##:    Primary Functions
        //        The following functions represent the primary control
        //        layer for this slot game
        //
        #region Primary Functions
        public MoonlitCarnivalSlotGame()
        {
        }

        public override void Awake()
        {
            base.Awake();
        }

        /// <summary>
        /// Checks if this game uses collectables, returns true or false
        /// </summary>
        /// <returns>True if this game has collectables, false otherwise</returns>
        public override bool CollectablesEnabled()
        {
            return true;
        }

        /// <summary>
        /// Sets collectable info for each of the four reel sets. All four get 20 as the middle
        /// argument; the last argument is -1 for set 0, 1 for set 1, and 2 for both free-game sets
        /// 2 and 3.
        /// </summary>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            collectableInfo.SetReelSetInfo(0, 20, -1);
            collectableInfo.SetReelSetInfo(1, 20, 1);
            collectableInfo.SetReelSetInfo(2, 20, 2);
            collectableInfo.SetReelSetInfo(3, 20, 2);
        }
        #endregion // End Primary Functions

        //
        // ##:    InitDependentVariables
        //        Simple getters / setters or other variables we wish
        //        to read or set off of values derived by other areas
        //        of the game - often used to allow us to cheaply swap
        //        and switch out certain behaviors
        #region InitDependentVariables

        /// <summary>
        /// Initializes the asset bundles for the game, spefically the Hydra
        /// bundle and the game specific bundle. These can be added manually here
        /// or are typically added via the game attribute within the
        /// game package xml file
        /// </summary>
        /// <param name="pLoadedBundles">The loaded bundles.</param>
        /// <param name="stageWidth">Width of the stage.</param>
        /// <param name="stageHeight">Height of the stage.</param>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            // The base call loads the shared bundles first. The game asset map built next is read
            // by nearly every later Init method here, so it must exist before coords, math,
            // symbols and sprites are set up.
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

            // The game-specific asset bundle is the 0th index in the Game Specific bundle list
            _assetMap_Game = new MoonlitCarnivalAssetMap(pLoadedBundles[SlotInfo.GameSpecificBundles[0]], stageWidth, stageHeight);
        }

        /// <summary>
        /// Initializes the pay line configuration data.
        /// </summary>
        protected override void InitPaylineConfigData()
        {
            // The super version of this function loads in the file data for the payline config - the xml which defines payline shapes.
            base.InitPaylineConfigData();

            // Replaces the base payline data with the 50-line, 5x4 layout, which matches the 50
            // paylines set in InitPreAssetVariables. The math model must receive it before it can
            // score lines on the reels.
            pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_50_Lines_5x4"));

            // Add the pay-line configuration to the math model so the model will know how to assess and calculate results on regular reels.
            ((MoonlitCarnivalMathModel)mathModel).AddPaylineConfig(pPaylineConfigData);
        }

        /// <summary>
        /// Initializes timers, the half-symbol offset, the transition duration,
        /// the intro wait time and the bonus information.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            // The base call runs first so that shared timers and variables exist before the game
            // adds its own.
            base.InitPostAssetVariables();

            // Each InitializeTimer call takes the current ID, which is -1 the first time, and
            // returns the ID to store. The bound callback fires when that timer is later started
            // with HydraTime.StartTimer and finishes.
            _iTimerForMakingGameVisible = HydraTime.InitializeTimer(_iTimerForMakingGameVisible, SetItemsToVisibleAfterIntroMovie);
            _iTimerIDCheckPayoutStatus = HydraTime.InitializeTimer(_iTimerIDCheckPayoutStatus, CheckPayoutStatus);
            _iTimerIDSwapReelSetsForFreeGames = HydraTime.InitializeTimer(_iTimerIDSwapReelSetsForFreeGames, SwapReelsetsForFreeGames);
            _iTimerIDSwapReelSetsForRespins = HydraTime.InitializeTimer(_iTimerIDSwapReelSetsForRespins, SwapReelsetsForRespins);

            // The nudge and sword swallower rounds both simply wait out their animation and then
            // call CheckPayoutStatus, so they share the same callback.
            _iTimerNudge = HydraTime.InitializeTimer(_iTimerNudge, CheckPayoutStatus);
            _iTimerSwordSwallower = HydraTime.InitializeTimer(_iTimerSwordSwallower, CheckPayoutStatus);

            // A null callback makes this timer a pure delay. UpdateSpinningReelsState starts it
            // after a nudge and returns early until IsTimerFinished reports it done.
            _iTimerDummy = HydraTime.InitializeTimer(_iTimerDummy, null);
            
            // Half the symbol height from coordinate rect 7, less a small constant. This depends
            // on the game asset map, so it cannot run before InitAssetBundles.
            _fYOffsetForHalfASymbol = (_assetMap_Game.Coords.GetRect(7).h / 2) - 0.004340278f;

            // Reads the duration from the sprite made in InitPhantomSprites, so sprite creation
            // has to come before this method.
            _fTransitionDuration = _sprite_FreeSpinsIntroEnter.GetAEComp().GetAnimationDuration(-1, -1, -1.0f);

            // Shows the intro for the movie's full length plus 500 ms.
            SetIntroWaitTime(_sprite_IntroMovie.GetAEComp().GetAnimationDuration(-1, -1, -1.0f) + 500);
            InitBonusInformation();
        }

        /// <summary>
        /// Creates every bonus round the game can queue. IDs 3, 4, 5, 6, 7 and 9 match the
        /// InitBonus cases for trigger, intro, outro, nudge, sword swallower and dummy. IDs 1 and 2
        /// are the two free-game modes: strongman with 10 free spins and sword swallower with 5.
        /// Both free-game modes set payout tasks and have no transition-out time.
        /// </summary>
        private void InitBonusInformation()
        {
            _bonusInfo_FreeGamesTrigger = new BonusInformation();
            BonusInformationFactory.CreateGenericInfo(_bonusInfo_FreeGamesTrigger, 3, 0, 0);
            _bonusInfo_FreeGamesIntro = new BonusInformation();
            BonusInformationFactory.CreateGenericInfo(_bonusInfo_FreeGamesIntro, 4, 0, 0);
            _bonusInfo_FreeGamesStrongman = new BonusInformation();
            BonusInformationFactory.CreateGenericFreeSpinsInfo(_bonusInfo_FreeGamesStrongman, 1, 0f, 0f);
            _bonusInfo_FreeGamesStrongman.m_bSetPayoutTasks = true;
            _bonusInfo_FreeGamesStrongman.iFreeSpinCount = 10;
            _bonusInfo_FreeGamesStrongman.fTimeToTransitionOutOf = 0;
            _bonusInfo_FreeGamesSwordSwallower = new BonusInformation();
            BonusInformationFactory.CreateGenericFreeSpinsInfo(_bonusInfo_FreeGamesSwordSwallower, 2, 0f, 0f);
            _bonusInfo_FreeGamesSwordSwallower.m_bSetPayoutTasks = true;
            _bonusInfo_FreeGamesSwordSwallower.iFreeSpinCount = 5;
            _bonusInfo_FreeGamesSwordSwallower.fTimeToTransitionOutOf = 0;
            _bonusInfo_FreeGamesOutro = new BonusInformation();
            BonusInformationFactory.CreateGenericInfo(_bonusInfo_FreeGamesOutro, 5, 0, 0);
            _bonusInfo_ReelNudge = new BonusInformation();
            BonusInformationFactory.CreateGenericInfo(_bonusInfo_ReelNudge, 6, 0f, 0f);
            _bonusInfo_SwordSwallower = new BonusInformation();
            BonusInformationFactory.CreateGenericInfo(_bonusInfo_SwordSwallower, 7, 0f, 0f);
            _bonusInfo_Dummy = new BonusInformation();
            BonusInformationFactory.CreateGenericInfo(_bonusInfo_Dummy, 9, 0, 0);
        }



        /// <summary>
        /// Initializes the celebrations manager.
        /// </summary>
        public override void InitCelebrations()
        {
            // Builds the shared 2015HD celebration manager with the game's display mode, then adds
            // this game's win sounds by tier.
            pSlotCelebrationManager = new OriginalIPSlotCelebrations2015HD(ShowAsCash, HydraReelSlotGame.CONFIG_GraphicsMode);
            ((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).SetThresholds(GetCelebrationThresholds());
            ((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).AddAssetMap(assetMap_OIPBase);
            ((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).AddEffects(HydraReelSlotGame.CONFIG_GraphicsMode);
            ((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).AddCelebrationWinSamples(assetMap_OIPBase.pSample_CelebrationWins);
            // Sets the sine scale modifier used by the celebration manager.
            pSlotCelebrationManager.SetSinScaleModifier(750f, 1.0f, 1.1f);

            // Each sample object pairs loop sounds with optional stinger sounds. The boolean is
            // true only for the tiers that have stingers.
            OriginalIPSlotCelebrationsSample microSample = new OriginalIPSlotCelebrationsSample(new PhantomSample[] {
                _assetMap_Game.sample_DCMicroPay,
            }, null, false);
            
            OriginalIPSlotCelebrationsSample smallSample = new OriginalIPSlotCelebrationsSample(_assetMap_Game.samples_SmallPays, null, false);

            OriginalIPSlotCelebrationsSample xSample = new OriginalIPSlotCelebrationsSample(_assetMap_Game.samples_CounterLoops, new PhantomSample[] {
                _assetMap_Game.sample_DCStinger,
            }, true);

            OriginalIPSlotCelebrationsSample sSample = new OriginalIPSlotCelebrationsSample(new PhantomSample[] {
                _assetMap_Game.sample_DCSmallJackLoop,
            }, new PhantomSample[] {
                _assetMap_Game.sample_DCSmallJackStinger
            }, true);

            OriginalIPSlotCelebrationsSample lSample = new OriginalIPSlotCelebrationsSample(new PhantomSample[] {
                _assetMap_Game.sample_DCLargeJackLoop,
            }, new PhantomSample[] {
                _assetMap_Game.sample_DCLargeJackStinger
            }, true);

            OriginalIPSlotCelebrations2015HD casted = pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD;

            casted.InitFreeSpinSamples(_assetMap_Game.sample_DCBonusLoop, _assetMap_Game.sample_DCBonusCounterLoop, _assetMap_Game.sample_DCBonusCounterStinger);
            // Maps celebration tiers to samples: tier 1 micro, tier 2 small, tiers 3 to 5 counter
            // loops, tiers 6 and 7 small jack, tiers 8 and 9 large jack. Because one object is
            // shared by several tiers, changing xSample affects tiers 3, 4 and 5 together.
            casted.AddCelebrationSample(1, microSample);
            casted.AddCelebrationSample(2, smallSample);
            casted.AddCelebrationSample(3, xSample);
            casted.AddCelebrationSample(4, xSample);
            casted.AddCelebrationSample(5, xSample);
            casted.AddCelebrationSample(6, sSample);
            casted.AddCelebrationSample(7, sSample);
            casted.AddCelebrationSample(8, lSample);
            casted.AddCelebrationSample(9, lSample);
            casted.AddCelebrationVoiceSamples(assetMap_OIPBase.pSample_CelebrationVoice[3]);
            // Turns off win meter celebrations and passes an 18-entry table as the second
            // argument, with null for the first.
            casted.SetWinMeterCelebrationsActive(false);
            float[] amounts = new float[]{ 450f, 450f, 2000f, 2000f, 2000f, 2400f, 4800f, 8200f, 9600f, 12000f, 14400f, 16000f, 24000f, 32000f, 40000f, 38400f, 57600f, 76800f };
            casted.SetWinAmountsAndCountupDurations(null, amounts);
        }

        /// <summary>
        /// Initializes the game pre-asset variables - some of which are
        /// only valid (can only be accessed) at this stage of the initialization
        /// pipeline / pathway.
        /// </summary>
        public override void InitPreAssetVariables()
        {
            // Values here apply before assets load and reset the respin state, so the first spin
            // starts with no locked wilds.
            base.InitPreAssetVariables();

            _bPauseRespins = false;
            _bIsFirstRespin = true;
            _iNumberOfLockedWildsInUse = 0;
            // One credit per line on all 50 lines; the paylines bet count follows the number of
            // paylines.
            m_iBetPerLine = 1;
            m_iNumberOfPaylines = 50;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iNumberOfPaycharts = 3;

            // Builds the locked-index table of five reels with six rows each and marks rows 1 to 4
            // as unlocked (-1). ResetSpinBasedVariables rebuilds it the same way at every spin.
            _iLockedSymbolIndexes = new int[5][];
            for (int i = 0; i < 5; i++)
            {
                _iLockedSymbolIndexes[i] = new int[6];
                for (int j = 1; j <= 4; j++)
                {
                    _iLockedSymbolIndexes[i][j] = -1;
                }
            }
        }
        #endregion // End InitDependentVariables

        //
        // ##:    InitCoords -> RectCoordInfo and CoordInfo
        //        Reads the reel rectangles from the game's coordinates.
        #region InitCoords
        protected override void InitCoords()
        {
            // The base call must run first. The five reel rectangles come from coordinate rects 2
            // to 6 in reel order, and every reel set reads them through GetRectForReel.
            base.InitCoords();

            _rects_Reels = new PhantomRect[5];
            _rects_Reels[0] = _assetMap_Game.Coords.GetRect(2);
            _rects_Reels[1] = _assetMap_Game.Coords.GetRect(3);
            _rects_Reels[2] = _assetMap_Game.Coords.GetRect(4);
            _rects_Reels[3] = _assetMap_Game.Coords.GetRect(5);
            _rects_Reels[4] = _assetMap_Game.Coords.GetRect(6);
        }
        #endregion // End InitCoords

        //
        // ##:    InitMathModel
        //        The math models curated values, along with the
        //        derived implementation loader to let the game know how
        //        to consume and read those files
        #region InitMathModel
        public override void InitMathModel()
        {
            // Replaces the model with MoonlitCarnivalMathModel. Many methods below cast mathModel
            // to that type, so this assignment must not change. Its loader comes from the game
            // asset map.
            base.InitMathModel();
            mathModel = new MoonlitCarnivalMathModel();
            mathModel.SetMathLoader(_assetMap_Game.mathLoader);

            mathModel.InitMathVars();
        }
        #endregion // End InitMathModel

        //
        // ##:    InitSymbolLists and InitReelSet
        //
        //        InitSymbolLists: This is the process of creating all symbols
        //                         and does not concern itself with what the
        //                         symbols look like.
        //
        //        InitReelSet: Given a list of symbols and assumptions about the
        //                     game at this stage, SGI assembles the instances
        //                     of the symbols in an appropriate container and
        //                     sets them up as they will be at game reset.
        //
        #region InitSymbolLists
        protected override void InitSymbolLists()
        {
            // Builds the 24 base and 24 free symbols with pays from the math model, sized by
            // coordinate rect 7. It then gives symbols 18 and 19 offset art and sets the wild,
            // render and bonus flags for each group.
            base.InitSymbolLists();
            MoonlitCarnivalSymbol mainSymbol, freeSymbol;

            // Coordinate rect 7 supplies the width and height of a single symbol.
            PhantomRect r = _assetMap_Game.Coords.GetRect(7);

            _symbols_Main = new MoonlitCarnivalSymbol[24];
            _symbols_Free = new MoonlitCarnivalSymbol[24];
            int i = 0;
            
            // Two separate objects are made for each index, so later calls on one array do not
            // change the symbol in the other.
            for (i = 0; i < 24; ++i)
            {
                mainSymbol = new MoonlitCarnivalSymbol(i, null, r.w, r.h);
                freeSymbol = new MoonlitCarnivalSymbol(i, null, r.w, r.h);

                mainSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                freeSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));

                // Symbols 18 and 19 are skipped here because they receive art with a vertical
                // offset after the loop.
                if (i != 18 && i != 19)
                {
                    mainSymbol.SetSpriteAsSymbolArt(_assetMap_Game.sprites_BaseStaticSymbols[i]);
                    freeSymbol.SetSpriteAsSymbolArt(_assetMap_Game.sprites_FreeStaticSymbols[i]);
                }
                _symbols_Main[i] = mainSymbol;
                _symbols_Free[i] = freeSymbol;
            }

            // Symbol 18 gets its static art with an offset and then a particle; symbol 19 gets
            // only offset art. The free-game versions also use the base static art for these two
            // symbols.
            _symbols_Main[18].SetSpriteAsSymbolArtWithOffset(_assetMap_Game.sprites_BaseStaticSymbols[18], new PhantomPoint(0, .004340278f));
            _symbols_Main[18].SetSpriteAsSymbolArt(_assetMap_Game.CreateSymbolAParticle());
            _symbols_Main[19].SetSpriteAsSymbolArtWithOffset(_assetMap_Game.sprites_BaseStaticSymbols[19], new PhantomPoint(0, .004340278f));

            _symbols_Free[18].SetSpriteAsSymbolArtWithOffset(_assetMap_Game.sprites_BaseStaticSymbols[18], new PhantomPoint(0, .004340278f));
            _symbols_Free[18].SetSpriteAsSymbolArt(_assetMap_Game.CreateSymbolAParticle());
            _symbols_Free[19].SetSpriteAsSymbolArtWithOffset(_assetMap_Game.sprites_BaseStaticSymbols[19], new PhantomPoint(0, .004340278f));

            // Symbol 0 gets a wild pay particle and wild behavior in both sets. ApplyWildsToReel
            // writes 0 into locked positions, so this is the symbol that locked wilds become.
            _symbols_Main[0].SetSpriteAsSymbolArt(_assetMap_Game.CreateWildPayParticle());
            _symbols_Free[0].SetSpriteAsSymbolArt(_assetMap_Game.CreateWildPayParticle());

            _symbols_Main[0].SetWildBehavior(true, true);
            _symbols_Free[0].SetWildBehavior(true, true);

            // SWORDS
            _symbols_Main[20].SetWildBehavior(true, true);
            // Render behavior is set on symbol 20 in both arrays; the other sword symbols (21 to
            // 23) only get wild behavior.
            _symbols_Main[20].SetRenderBehavior(true, true);
            _symbols_Free[20].SetRenderBehavior(true, true);
            _symbols_Main[21].SetWildBehavior(true, true);
            _symbols_Main[22].SetWildBehavior(true, true);
            _symbols_Main[23].SetWildBehavior(true, true);

            _symbols_Free[20].SetWildBehavior(true, true);
            _symbols_Free[21].SetWildBehavior(true, true);
            _symbols_Free[22].SetWildBehavior(true, true);
            _symbols_Free[23].SetWildBehavior(true, true);

            // SNAKE LADIES
            _symbols_Main[14].SetWildBehavior(true, true);
            _symbols_Main[15].SetWildBehavior(true, true);
            _symbols_Main[16].SetWildBehavior(true, true);
            _symbols_Main[17].SetWildBehavior(true, true);

            _symbols_Free[14].SetWildBehavior(true, true);
            _symbols_Free[15].SetWildBehavior(true, true);
            _symbols_Free[16].SetWildBehavior(true, true);
            _symbols_Free[17].SetWildBehavior(true, true);

            // STRONGMAN
            _symbols_Main[10].SetWildBehavior(true, true);
            _symbols_Main[11].SetWildBehavior(true, true);
            _symbols_Main[12].SetWildBehavior(true, true);
            _symbols_Main[13].SetWildBehavior(true, true);

            _symbols_Free[10].SetWildBehavior(true, true);
            _symbols_Free[11].SetWildBehavior(true, true);
            _symbols_Free[12].SetWildBehavior(true, true);
            _symbols_Free[13].SetWildBehavior(true, true);

            // Symbols 18 and 19 are flagged as bonus symbols and explicitly set not wild. Symbol
            // 19 also gets render behavior. HandleReelLandedEvent counts a bonus landing only when
            // a reel shows both 18 and 19.
            _symbols_Main[18].SetIsBonusSymbol(true);
            _symbols_Main[18].SetWildBehavior(false, false);
            _symbols_Main[19].SetRenderBehavior(true, true);
            _symbols_Main[19].SetIsBonusSymbol(true);
            _symbols_Main[19].SetWildBehavior(false, false);

            _symbols_Free[18].SetIsBonusSymbol(true);
            _symbols_Free[18].SetWildBehavior(false, false);
            _symbols_Free[19].SetRenderBehavior(true, true);
            _symbols_Free[19].SetIsBonusSymbol(true);
            _symbols_Free[19].SetWildBehavior(false, false);
        }

        protected override void InitReelSets()
        {
            // Reel sets 0 and 1 use the main symbols and sets 2 and 3 the free symbols. Each uses
            // reel probabilities of the same index from the math model. Reels are added in this
            // order, so the list index equals the reel set ID that GetReelSet uses.
            base.InitReelSets();

            InitReelSet(0, m_iBetPerLine, _symbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(),
                        ((MoonlitCarnivalMathModel)mathModel).GetReelProbsForSet(0));
            InitReelSet(1, m_iBetPerLine, _symbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(),
                        ((MoonlitCarnivalMathModel)mathModel).GetReelProbsForSet(1));
            InitReelSet(2, m_iBetPerLine, _symbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(),
                        ((MoonlitCarnivalMathModel)mathModel).GetReelProbsForSet(2));
            InitReelSet(3, m_iBetPerLine, _symbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(),
                        ((MoonlitCarnivalMathModel)mathModel).GetReelProbsForSet(3));
            
            // Sets the first reel's spin duration to 1000.
            SetFirstReelSpinDuration(1000);
        }
        
        #endregion // End InitSymbolLists

        //
        // ##:    InitPhantomSprites
        //        Handles creation of all game sprites
        //
        #region InitPhantomSprites

        public override void InitPhantomSprites()
        {
            // Creates every sprite from the game asset map. InitPostAssetVariables reads the intro
            // movie and transition sprites, so this method must run before it.
            base.InitPhantomSprites();

            _sprite_IntroMovie = _assetMap_Game.CreateIntroMovie();
            _sprite_BaseGameReelFrame = _assetMap_Game.CreateReelFrame();
            _sprite_BaseGameBackground = _assetMap_Game.CreateBaseGameBackground();
            _sprite_BaseGameBackgroundAmbient = _assetMap_Game.CreateBaseGameBackgroundAmbient();
            _sprite_Anticipation = _assetMap_Game.CreateAnticipation();
            _sprite_FreeSpinsCurtainsOpen = _assetMap_Game.CreateFreeSpinsCurtainsOpen();
            _sprite_FreeSpinsIntroIdle = _assetMap_Game.CreateFreeSpinsIntroIdle();
            _sprite_FreeSpinsIntroIdleParticle = _assetMap_Game.CreateFreeSpinsIntroIdleParticle();
            // The outro font sprite is created first because the outro enter, idle and exit
            // sprites are built from it.
            _sprite_FreeSpinsOutroFont = _assetMap_Game.CreateFreeSpinsOutroFont();
            _sprite_FreeSpinsOutroEnter = _assetMap_Game.CreateFreeSpinsOutroEnter(_sprite_FreeSpinsOutroFont);
            _sprite_FreeSpinsOutroIdle = _assetMap_Game.CreateFreeSpinsOutroIdle(_sprite_FreeSpinsOutroFont);
            _sprite_FreeSpinsOutroIdleParticle = _assetMap_Game.CreateFreeSpinsOutroIdleParticle();
            _sprite_FreeSpinsOutroExit = _assetMap_Game.CreateFreeSpinsOutroExit(_sprite_FreeSpinsOutroFont);
            _sprite_FreeSpinsOutroExitCurtains = _assetMap_Game.CreateFreeSpinsOutroExitCurtains();
            _sprite_FreeGamesReelFrame = _assetMap_Game.CreateFreeSpinsReelFrame();
            _sprite_FreeGamesBackground = _assetMap_Game.CreateFreeSpinsBackground();
            _sprite_FreeGamesBackgroundAmbient = _assetMap_Game.CreateFreeGamesBackgroundAmbient();
            _sprite_FreeGamesTicketsAmbient = _assetMap_Game.CreateFreeGamesTicketsAmbient();
            _sprite_BonusSnakeLanding = _assetMap_Game.CreateBonusSnakeLanding();
            _sprite_BonusSnakePay = _assetMap_Game.CreateBonusSnakePay();
            _sprite_FeatureSnakeLanding = _assetMap_Game.CreateFeatureSnakeLanding();
            _sprite_FeatureSnakePay = _assetMap_Game.CreateFeatureSnakePay();
            _sprite_BonusStrongmanLanding = _assetMap_Game.CreateBonusStrongmanLanding();
            _sprite_BonusStrongmanPay = _assetMap_Game.CreateBonusStrongmanPay();
            _sprite_FeatureStrongmanLanding = _assetMap_Game.CreateFeatureStrongmanLanding();
            _sprite_FeatureStrongmanPay = _assetMap_Game.CreateFeatureStrongmanPay();
            _sprite_FiveXMultiplier = _assetMap_Game.CreateFiveXMultiplier();
            _sprite_StrongmanAnticipation = _assetMap_Game.CreateStrongmanAnticipation();
            _sprite_FGOutroExitParticle = _assetMap_Game.CreateFGOutroExit();
            _sprite_NudgeParticle = _assetMap_Game.CreateNudgeParticle();
            _sprites_LockedSymbols = new List<PhantomSprite>();

            // The free-game ambient animations are started at load, so they are already running
            // whenever SwapReelsetsForFreeGames raises their fade level.
            _sprite_FreeGamesBackgroundAmbient.StartAnimation();
            _sprite_FreeGamesTicketsAmbient.StartAnimation();

            _sprites_BonusLandings = new PhantomSprite[3];
            _sprites_BonusPays = new PhantomSprite[3];
            _sprites_BonusPayParticles = new PhantomSprite[3];
            // The free-spins intro enter sprite comes from CreateTransition. Its duration becomes
            // _fTransitionDuration, which times the whole intro and outro.
            _sprite_FreeSpinsIntroEnter = _assetMap_Game.CreateTransition();
            _sprites_LockedWilds = _assetMap_Game.CreateLockedWilds();
            _sprites_SwordTransitionParticles = _assetMap_Game.CreateSwordTransitionParticles();
            _sprites_SwordTransitions = _assetMap_Game.CreateSwordTransitions(_sprites_SwordTransitionParticles);
            _sprites_LockedAnimations = _assetMap_Game.CreateLockedAnimations();
            // One bonus landing, pay and pay-particle sprite for each of reels 0 to 2.
            for (int i = 0; i < 3; i++)
            {
                _sprites_BonusLandings[i] = _assetMap_Game.CreateBonusLanding();
                _sprites_BonusPays[i] = _assetMap_Game.CreateBonusPay();
                _sprites_BonusPayParticles[i] = _assetMap_Game.CreateBonusPayParticle();
            }

            _sprites_SwordPays = _assetMap_Game.CreateSwordPays();
            _sprites_SwordPaysParticle = _assetMap_Game.CreateSwordPayParticles();
            _sprites_SwordLandingParticles = _assetMap_Game.CreateSwordLandingParticles();
            _sprites_SwordLandings = _assetMap_Game.CreateSwordLandings();

            // The sword pay sprites are placed once at the centre of each reel's rectangle and are
            // not moved again.
            for (int reelID = 0; reelID < 5; reelID++)
            {
                _sprites_SwordPays[reelID].SetMidPosition(GetRectForReel(0, reelID).Center());
                _sprites_SwordPaysParticle[reelID].SetMidPosition(GetRectForReel(0, reelID).Center());
            }
        }

        /// <summary>
        /// Fades in the base background, ambient and reel frame, starts the ambient animation, and
        /// shows reel set 0, which InitReelSet created hidden. It is bound to the visibility timer,
        /// and RenderGameOverlay calls it once the intro passes frame 12.
        /// </summary>
        private void SetItemsToVisibleAfterIntroMovie()
        {
            _sprite_BaseGameReelFrame.SetFadeLevel(1);
            _sprite_BaseGameBackground.SetFadeLevel(1);
            _sprite_BaseGameBackgroundAmbient.SetFadeLevel(1);
            _sprite_BaseGameBackgroundAmbient.StartAnimation();
            GetReelSet(0).SetIsVisible(true);
        }

        #endregion // End InitPhantomSprites

        //
        // ##:    InitReelSet and InitPaygraphs
        //        Reel set initialization, and initialization of the paygraphs
        //        in the game.
        //
        #region InitReelSets

        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines,
            PhantomColor[] paylineColors, int[][] reelProbs)
        {
            // Creates a five-reel set whose reels each take four rows and the shared rectangle
            // from GetRectForReel. It attaches the landing and multiplier delegates so reel events
            // come back to HandleReelLandedEvent and GetMultiplierForPayout.
            base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
            HydraReelSet iReelSet = new HydraReelSet(true);
            // Only reel set 0 starts active. Sets 1 to 3 become active only through
            // SwapReelsetsForRespins and SwapReelsetsForFreeGames.
            bool bIsActive = iSetID == 0;
            int ir = 0;
            iReelSet.SetNumberOfReels(5);
            iReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            iReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            iReelSet.SetReelSetID(iSetID);
            iReelSet.AttachPaylineShapes(paylines);
            iReelSet.AttachPaylineColors(paylineColors);
            iReelSet.SetBetPerLine(betPerLine);
            iReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            for (ir = 0; ir < 5; ++ir)
            {
                MoonlitCarnivalSlotReel iReel = new MoonlitCarnivalSlotReel(ir, symbols, reelProbs[ir], 4, GetRectForReel(iSetID, ir), true);
                iReelSet.Add(iReel);
            }

            iReelSet.AttachResortWinningLinesDelegate(ResortWinningLines);

            iReelSet.AttachPaylineRenderer(GetPaylineRenderer());

            iReelSet.SetIsActive(bIsActive);
            // Every set starts hidden; reel set 0 is shown after the intro by
            // SetItemsToVisibleAfterIntroMovie.
            iReelSet.SetIsVisible(false);

            iReelSet.SetDoBroadcastLineInfo(true);
            iReelSet.SetMathModel((MoonlitCarnivalMathModel)mathModel);
            iReelSet.Init();
            pListReelSets.Add(iReelSet);
        }
        
        HydraPaylineRenderer GetPaylineRenderer()
        {
            HydraPaylineRendererHD paylineRenderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable,
                assetMap_HydraBase.payboxDrawable);
            paylineRenderer.SetPaylineThickness(8);
            return paylineRenderer;
        }
        #endregion // End InitReelSets

        #region Intro Screen

        /// <summary>
        /// Blocks input during the intro movie; KillGameIntro broadcasts the matching enable event.
        /// </summary>
        protected override void StartGameIntro()
        {
            base.StartGameIntro();
            float time = HydraTime.Time;
            SlotEventDispatcher.Broadcast(new SlotEventDisableInput());
            _bDoingIntroMovie = true;

            _sprite_IntroMovie.QueueStartAnimation(time);
            // Queues a dummy action as long as the intro music. UpdateIntroAnimations waits on
            // ActionsComplete, so it also waits for this action.
            _sprite_IntroMovie.QueueDummyAction(time, _assetMap_Game.sample_DCIntro.GetSampleLength());
        }

        public override PhantomSample GetIntroMusic()
        {
            return _assetMap_Game.sample_DCIntro;
        }

        public override PhantomSample GetStoryboardMusicSample()
        {
            return _assetMap_Game.sample_DCStoryboard;
        }

        public override PhantomSample GetAmbientStoryboardMusicSample()
        {
            return _assetMap_Game.sample_DCStoryboardAmb;
        }

        /// <summary>
        /// Ends the intro, stops and hides the movie, re-enables input, and releases the sprite by
        /// setting the field to null. Ambient and storyboard music start only if they have not
        /// started yet, guarded by bStartedAmbStoryboardMusic, and the intro music fades out over
        /// the same time.
        /// </summary>
        private void KillGameIntro()
        {
            float time = HydraTime.Time;
            _bDoingIntroMovie = false;
            _sprite_IntroMovie.QueueStopAnimation(time);
            _sprite_IntroMovie.SetFadeLevel(0);
            SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
            _sprite_IntroMovie.nullPointers();
            _sprite_IntroMovie = null;
            if (!bStartedAmbStoryboardMusic)
            {
                StartAmbientAndStoryboardMusic(fInitialAmbientFadeInTime);
                pSprite_SoundFadeInAmbientController.ClearActionsQueue();
                bStartedAmbStoryboardMusic = true;
            }
            GetIntroMusic().SetFadeOut(fInitialAmbientFadeInTime);
        }

        /// <summary>
        /// Runs every frame from UpdateGameOverlayLayer. The intro ends when its actions complete,
        /// on a mouse-up, or at once under auto-click or insta-spins. After KillGameIntro nulls the
        /// sprite, the second check skips the update.
        /// </summary>
        private void UpdateIntroAnimations()
        {
            if (_bDoingIntroMovie)
            {
                if (_sprite_IntroMovie.ActionsComplete() || PhantomUtil.IsMouseButtonUp() || bAutoClickEnabled || bInstaSpinsEnabled)
                {
                    KillGameIntro();
                }
            }
            if (_sprite_IntroMovie != null)
            {
                _sprite_IntroMovie.Update();
            }
        }
        #endregion

        /// <summary>
        /// The set ID is not used, so the answer depends only on the reel index 0 to 4.
        /// </summary>
        private PhantomRect GetRectForReel(int iSetID, int iReelID)
        {
            return _rects_Reels[iReelID];
        }

        /// <summary>
        /// Returns 500 as the duration of the transition out of free-spin mode.
        /// </summary>
        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 500;
        }

        #region Paytable

        public override void InitPaycharts()
        {
            // Payglass art is drawn inside coordinate rect 1.
            base.InitPaycharts();
            m_pPaychartObject.SetPayglassDrawRect(_assetMap_Game.Coords.GetRect(1));
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
        }

        public override void HandleOpenPaycharts()
        {
            // Each paychart handler defers to the base class and then plays the shared
            // button-press sound.
            base.HandleOpenPaycharts();
            assetMap_OIPBase.pSample_ButtonPressed.Play();
        }

        public override void HandleClosePaycharts(SlotEvent e)
        {
            base.HandleClosePaycharts(e);
            assetMap_OIPBase.pSample_ButtonPressed.Play();
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);
            assetMap_OIPBase.pSample_ButtonPressed.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);
            assetMap_OIPBase.pSample_ButtonPressed.Play();
        }
        #endregion

        #region Update/Draw
        public override void UpdatePreSymbolLayer()
        {
            base.UpdatePreSymbolLayer();
            _sprite_BaseGameBackground.Update();
            _sprite_BaseGameBackgroundAmbient.Update();
        }

        /// <summary>
        /// Both the base and free backgrounds are drawn every frame. Their fade levels, set in
        /// SwapReelsetsForFreeGames and SetItemsToVisibleAfterIntroMovie, decide which one shows.
        /// The free backgrounds are advanced in UpdateGameOverlayLayer, not here.
        /// </summary>
        public override void RenderPreSymbolLayer()
        {
            base.RenderPreSymbolLayer();
            _sprite_BaseGameBackground.Draw();
            _sprite_BaseGameBackgroundAmbient.Draw();
            _sprite_FreeGamesBackground.Draw();
            _sprite_FreeGamesBackgroundAmbient.Draw();

        }

        /// <summary>
        /// Advances the frames, intro and outro sprites and the nudge particle, then updates the
        /// intro movie last so KillGameIntro can run within the same frame.
        /// </summary>
        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();
            _sprite_BaseGameReelFrame.Update();
            _sprite_FreeGamesReelFrame.Update();
            _sprite_FreeGamesBackground.Update();
            _sprite_FreeGamesBackgroundAmbient.Update();
            _sprite_FreeGamesTicketsAmbient.Update();
            _sprite_Anticipation.Update();

            _sprite_FreeSpinsIntroEnter.Update();
            _sprite_FreeSpinsCurtainsOpen.Update();
            _sprite_FreeSpinsIntroIdle.Update();
            _sprite_FreeSpinsIntroIdleParticle.Update();
            _sprite_FreeSpinsOutroEnter.Update();
            _sprite_FreeSpinsOutroIdle.Update();
            _sprite_FreeSpinsOutroIdleParticle.Update();
            _sprite_FreeSpinsOutroFont.Update();
            _sprite_FreeSpinsOutroExit.Update();
            _sprite_FGOutroExitParticle.Update();
            _sprite_FreeSpinsOutroExitCurtains.Update();
            _sprite_NudgeParticle.Update();
            UpdateIntroAnimations();
        }

        /// <summary>
        /// Advances poster, bonus, sword and locked-symbol sprites. The fixed loops of 3 and 5
        /// match the array sizes built in InitPhantomSprites.
        /// </summary>
        public override void UpdatePaylineLayer()
        {
            base.UpdatePaylineLayer();
            _sprite_BonusSnakeLanding.Update();
            _sprite_BonusSnakePay.Update();
            _sprite_FeatureSnakeLanding.Update();
            _sprite_FeatureSnakePay.Update();
            _sprite_BonusStrongmanLanding.Update();
            _sprite_BonusStrongmanPay.Update();
            _sprite_FeatureStrongmanLanding.Update();
            _sprite_FeatureStrongmanPay.Update();
            _sprite_FiveXMultiplier.Update();
            _sprite_StrongmanAnticipation.Update();

            for (int i = 0; i < 3; ++i)
            {
                _sprites_BonusLandings[i].Update();
                _sprites_BonusPays[i].Update();
                _sprites_BonusPayParticles[i].Update();
            }

            for (int i = 0; i < 5; i++)
            {
                _sprites_SwordPays[i].Update();
                _sprites_SwordPaysParticle[i].Update();
                _sprites_SwordLandings[i].Update();
                _sprites_SwordLandingParticles[i].Update();
                _sprites_SwordTransitions[i].Update();
            }

            for (int i = 0; i < _sprites_LockedSymbols.Count; ++i)
            {
                _sprites_LockedSymbols[i].Update();
            }
        }

        /// <summary>
        /// Draws from bottom to top: bonus sprites clipped to reels 0 to 2, swords, posters, locked
        /// symbols, reel frames, anticipation, base paylines, then the free-game tickets and the
        /// multiplier above everything.
        /// </summary>
        public override void RenderPaylineLayer()
        {
            int iReelID;
            PhantomRect r;
            float now = HydraTime.Time;

            // Each bonus sprite is clipped to its own reel, so animation that spills past a reel's
            // edges is cut off.
            for (iReelID = 0; iReelID < 3; ++iReelID)
            {
                DrawUtils.SetClipRect(GetRectForReel(0, iReelID));
                _sprites_BonusLandings[iReelID].Draw();
                _sprites_BonusPays[iReelID].Draw();
                DrawUtils.UnSetClipRect();
            }

            for (iReelID = 0; iReelID < 5; ++iReelID)
            {
                _sprites_SwordPays[iReelID].Draw();
                _sprites_SwordPaysParticle[iReelID].Draw();

                // Sword landings are drawn only during bonus 7, under a clip that shrinks as time
                // passes.
                if (GetCurrentBonusID() == 7)
                {
                    // Fraction of the clip left, clamped at 0. For example, 250 ms after
                    // _fTimeToStartClippingSwordLandings the value is 1 - 250/1000 = 0.75, so the
                    // clip height is 75% of the reel's height. After 1000 ms it is 0 and nothing
                    // of the landing shows.
                    float delta = 1f - ((now - _fTimeToStartClippingSwordLandings) / 1000f);
                    if (delta < 0f)
                    {
                        delta = 0f;
                    }
                    r = _assetMap_Game.Coords.GetRect(2 + iReelID);
                    // Before clipping starts, the clip height is set to 1. The clip keeps y at 0
                    // in both cases and only its height changes.
                    if (now < _fTimeToStartClippingSwordLandings)
                    {
                        r.h = 1f;
                    }
                    else
                    {
                        r.h = r.h * delta;
                    }
                    r.y = 0f;

                    DrawUtils.SetClipRect(r);
                    _sprites_SwordLandings[iReelID].Draw();
                    DrawUtils.UnSetClipRect();
                }
                _sprites_SwordTransitions[iReelID].Draw();
                _sprites_SwordLandingParticles[iReelID].Draw();
            }

            _sprite_BonusSnakeLanding.Draw();
            _sprite_FeatureSnakeLanding.Draw();
            _sprite_BonusStrongmanLanding.Draw();
            _sprite_FeatureStrongmanLanding.Draw();

            // The strongman and snake pay sprites are clipped to reel 4's rectangle, the column
            // where LandedAStrongmanPosterPartially and LandedASnakeLadyPosterPartially look for
            // posters.
            DrawUtils.SetClipRect(GetRectForReel(0, 4));
            _sprite_BonusSnakePay.Draw();
            _sprite_FeatureSnakePay.Draw();
            _sprite_BonusStrongmanPay.Draw();
            _sprite_FeatureStrongmanPay.Draw();
            DrawUtils.UnSetClipRect();

            for (iReelID = 0; iReelID < _sprites_LockedSymbols.Count; ++iReelID)
            {
                _sprites_LockedSymbols[iReelID].Draw();
            }

            // The reel frames are drawn after the locked symbols, so the frames sit over them.
            _sprite_BaseGameReelFrame.Draw();
            _sprite_FreeGamesReelFrame.Draw();

            _sprite_Anticipation.Draw();
            _sprite_StrongmanAnticipation.Draw();

            // The base paylines are drawn after the frames and anticipation, so lines appear over
            // them, while the tickets ambient and 5x multiplier are drawn on top.
            base.RenderPaylineLayer();

            _sprite_FreeGamesTicketsAmbient.Draw();
            _sprite_FiveXMultiplier.Draw();
        }

        /// <summary>
        /// Draws the intro movie and the free-spins intro layers over the game.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            if (_sprite_IntroMovie != null)
            {
                // Shows the base game once the intro reaches frame 13, instead of waiting for the
                // movie to end. The fade-level check makes SetItemsToVisibleAfterIntroMovie run
                // once, because after it runs the background is at fade 1.
                if (_sprite_IntroMovie.GetAEComp().GetCurrentFrame() > 12)
                {
                    if (_sprite_BaseGameBackground.GetFadeLevel() == 0)
                    {

                        SetItemsToVisibleAfterIntroMovie();

                    }
                }
                _sprite_IntroMovie.Draw();
            }

            _sprite_FreeSpinsCurtainsOpen.Draw();
            _sprite_FreeSpinsIntroEnter.Draw();
            _sprite_FreeSpinsIntroIdle.Draw();
            _sprite_FreeSpinsIntroIdleParticle.Draw();
            _sprite_NudgeParticle.Draw();
        }

        /// <summary>
        /// The outro sprites are drawn after the base celebrations, so the end-of-free-games screen
        /// covers any win celebration.
        /// </summary>
        protected override void RenderCelebrations()
        {
            base.RenderCelebrations();
            _sprite_FreeSpinsOutroEnter.Draw();
            _sprite_FreeSpinsOutroIdle.Draw();
            _sprite_FreeSpinsOutroIdleParticle.Draw();
            _sprite_FreeSpinsOutroExitCurtains.Draw();
            _sprite_FreeSpinsOutroExit.Draw();
            _sprite_FGOutroExitParticle.Draw();
        }
        #endregion

        #region Reel methods
        /// <summary>
        /// Called when a snake lady poster lands or is nudged into place. It marks the spin as a
        /// sword swallower spin, which AddPrePayBonusRoundsToQueue and GetMultiplierForPayout read.
        /// The base game shows the feature landing sprite and free games show the bonus version.
        /// </summary>
        private void HandleSnakeLadyPosterLanding(float fTime)
        {
            _bLandedSwordSwallowerThisSpin = true;

            _sprite_FeatureSnakeLanding.QueuePlaySound(fTime, _assetMap_Game.sample_DCTrigSnakewoman);

            if (!IsDoingFreeSpins)
            {
                _sprite_FeatureSnakeLanding.QueueFade(fTime, 0, 1, 0);
                _sprite_FeatureSnakeLanding.QueueStartAnimation(fTime);
            }
            else
            {
                _sprite_BonusSnakeLanding.QueueFade(fTime, 0, 1, 0);
                _sprite_BonusSnakeLanding.QueueStartAnimation(fTime);
            }
        }

        /// <summary>
        /// The flag is always set, but the animation is skipped when dummy paylines show any
        /// winning line and fewer than three bonus landings were counted. In that case the spin
        /// pays normally without the poster celebration.
        /// </summary>
        private void HandleStrongmanPosterLanding(float fTime)
        {
            _bLandedStrongmanThisSpin = true;

            if (GetActiveReelSet().GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins).Count > 0 && _iNumberOfBonusSymbolsLanded != 3)
            {
                return;
            }

            _sprite_FeatureStrongmanLanding.QueuePlaySound(fTime, _assetMap_Game.sample_DCTrigStrongman);


            if (!IsDoingFreeSpins)
            {
                _sprite_FeatureStrongmanLanding.QueueFade(fTime, 0, 1, 0);
                _sprite_FeatureStrongmanLanding.QueueStartAnimation(fTime);
            }
            else
            {
                _sprite_BonusStrongmanLanding.QueueFade(fTime, 0, 1, 0);
                _sprite_BonusStrongmanLanding.QueueStartAnimation(fTime);
            }
        }

        /// <summary>
        /// Handles the reel landed event, symbols line up, lock is activated for any clumps landed within a few frames and start next reel.
        /// </summary>
        /// <param name="iSetID">The reel set</param>
        /// <param name="iReelID">The reel number within that set.</param>
        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            // Called once per reel as it lands. It counts bonus and poster landings into the
            // shared per-spin fields, then either holds reel 4 for anticipation or chains the next
            // reel's stop. On the last reel it adds reel-4 poster landings to the count.
            HydraReelSet currentReelSet = GetReelSet(iSetID);
            bool bLandedLastReel = iReelID == 4;
            float now = HydraTime.Time;

            assetMap_OIPBase.pSample_ReelStop.Play();

            // Row 1 is the top visible row, so a poster counts as fully landed when its top symbol
            // (14 for snake lady, 10 for strongman) sits there.
            if (currentReelSet.GetSymbolImageIndex(iReelID, 1) == 14)
            {
                HandleSnakeLadyPosterLanding(now);
            }
            if (currentReelSet.GetSymbolImageIndex(iReelID, 1) == 10)
            {
                HandleStrongmanPosterLanding(now);
            }

            // From the second respin on, positions saved by SaveWildsToArray are turned back into
            // wilds on each reel as it lands.
            if (!_bIsFirstRespin)
            {
                ApplyWildsToReel(iReelID);
            }

            // A bonus landing needs both halves, 18 and 19, on the same reel, and is counted only
            // outside free games. It counts on reel 0, or on a later reel only after reel 0 has
            // started the count.
            if (currentReelSet.GetNumberOfSymbolsOnReel(iReelID, 18) > 0 && currentReelSet.GetNumberOfSymbolsOnReel(iReelID, 19) > 0 && !IsDoingFreeSpins)
            {
                if (iReelID == 0 || _iNumberOfBonusSymbolsLanded > 0)
                {
                    // The sprite is centred on symbol 18's row, moved down half a symbol so it
                    // covers the 18/19 pair. If 18 is not visible, row 0 is used.
                    int iBonusRowOnReel = currentReelSet.GetSymbolRowOnReel(iReelID, 18);
                    if (iBonusRowOnReel == -1)
                    {
                        iBonusRowOnReel = 0;
                    }
                    PhantomPoint pos = currentReelSet.GetSymbolMidPosition(iReelID, iBonusRowOnReel);
                    pos.y += _fYOffsetForHalfASymbol;
                    _sprites_BonusLandings[iReelID].SetMidPosition(pos);
                    // The landing animation starts 375 ms after the reel lands.
                    _sprites_BonusLandings[iReelID].QueueFade(now + 375, 0, 1, 0);
                    _sprites_BonusLandings[iReelID].QueueStartAnimation(now + 375);
                    ++_iNumberOfBonusSymbolsLanded;

                    // The second landing plays a distinct trigger sound; the first and any later
                    // landing play the first sound.
                    if (_iNumberOfBonusSymbolsLanded == 2)
                    {
                        _assetMap_Game.sample_DCBonusTrig2.Play();
                    }
                    else
                    {
                        _assetMap_Game.sample_DCBonusTrig1.Play();
                    }
                }
            }

            // With two bonus landings after reel 3 on a first spin, reel 4 is held for the
            // anticipation particle's estimated duration, and its sound plays. Otherwise the
            // normal stop chain below runs.
            if (iReelID == 3 && _iNumberOfBonusSymbolsLanded == 2 && _bIsFirstRespin)
            {
                currentReelSet.StopReel(4, _sprite_Anticipation.GetPhantomParticleSystem().GetEstimatedDuration());
                _sprite_Anticipation.StartAnimation();
                _assetMap_Game.sample_DCAnticipation.Play();
            }
            else
            {
                if (!bLandedLastReel)
                {
                    // The respin sets 1 and 3 do not chain stops here, because
                    // UpdateSpinningReelsState gives reels 1 to 4 their own staggered stop times
                    // when it starts a respin.
                    if (iSetID == 3 || iSetID == 1)
                    {

                    }
                    else
                    {
                        // In sets 0 and 2 each landing stops the next reel 200 ms later, so the
                        // reels land left to right.
                        currentReelSet.StopReel(iReelID + 1, 200);
                    }

                }
                else
                {

                    // On the last reel, a poster that shows only part of itself still counts as a
                    // bonus landing and marks a strongman spin.
                    if (LandedAStrongmanPosterPartially())
                    {
                        _bLandedStrongmanThisSpin = true;
                        _iNumberOfBonusSymbolsLanded++;
                    }

                    // A full poster on row 1 of reel 4 also adds a landing unless the reel is
                    // locked. UpdateSpinningReelsState locks reel 4 only when it holds strongman
                    // on row 1, and sets the count to 1 at the same time.
                    if (currentReelSet.GetReel(4).GetSymbolImageIndex(1) == 10 || currentReelSet.GetReel(4).GetSymbolImageIndex(1) == 14)
                    {
                        if (!currentReelSet.GetReel(4).GetIsReelLocked())
                        {
                            ++_iNumberOfBonusSymbolsLanded;
                        }
                    }
                    // The anticipation particle and sound stop here, and the sound is rewound so
                    // the next anticipation starts from the beginning.
                    _sprite_Anticipation.StopAnimation();
                    _assetMap_Game.sample_DCAnticipation.Stop();
                    _assetMap_Game.sample_DCAnticipation.SetCurrentPosMS(0);
                }
            }
        }

        /// <summary>
        /// For each row 1 to 4 marked 0 in the locked table, puts a wild back on the landed reel.
        /// Bonus symbols 18 and 19 keep their image but become wild. Any other symbol is changed to
        /// symbol 0: through the action queue 375 ms later (at once on a skill stop), or
        /// immediately under insta-spins or auto-click.
        /// </summary>
        private void ApplyWildsToReel(int iReelID)
        {
            for (int i = 1; i <= 4; i++)
            {
                if (_iLockedSymbolIndexes[iReelID][i] == 0)
                {
                    if (!bInstaSpinsEnabled && !bAutoClickEnabled)
                    {
                        if (GetActiveReelSet().GetReel(iReelID).GetSymbolImageIndex(i) == 18 || GetActiveReelSet().GetReel(iReelID).GetSymbolImageIndex(i) == 19)
                        {
                            HydraSymbol symbol = GetActiveReelSet().GetHydraSymbolImage(iReelID, i);
                            symbol.SetSymbolAsDirty();
                            symbol.SetWildBehavior(true, true);
                        }
                        else
                        {
                            pHydraActionQueue.AddAction(new HydraSlotGameActionSetSymbolType(HydraTime.Time + (m_bDoingSkillStop ? 0 : 375), 0, 0, GetActiveReelSetID(), iReelID, i, 0));
                        }
                    }
                    else
                    {
                        if (GetActiveReelSet().GetReel(iReelID).GetSymbolImageIndex(i) == 18 || GetActiveReelSet().GetReel(iReelID).GetSymbolImageIndex(i) == 19)
                        {
                            HydraSymbol symbol = GetActiveReelSet().GetHydraSymbolImage(iReelID, i);
                            symbol.SetSymbolAsDirty();
                            symbol.SetWildBehavior(true, true);
                        }
                        else
                        {
                            SetSymbolType(GetActiveReelSetID(), iReelID, i, 0);
                        }
                    }
                }
            }
        }

        protected override void ResetSpinBasedVariables()
        {
            // Clears all per-spin state before a new spin: respin counters and cache, the reel-4
            // lock, bonus counts, poster flags, feature sprites, the locked-index table and the
            // locked sprite list.
            base.ResetSpinBasedVariables();
            _iNumberOfRespins = 0;
            _bGotRespinResult = false;
            // Unlocks reel 4 of whichever set is active, since UpdateSpinningReelsState may have
            // locked it during the last respins.
            GetActiveReelSet().GetReel(4).SetReelLocked(false);
            _bIsFirstRespin = true;
            _iNumberOfBonusSymbolsLanded = 0;
            _bLandedSwordSwallowerThisSpin = false;
            // In strongman free games (mode 1) every spin starts flagged as a strongman spin, so
            // every free spin can enter the respin path in UpdateSpinningReelsState.
            _bLandedStrongmanThisSpin = IsDoingFreeSpins && _iFreeSpinBonusID == 1;
            _sprite_FiveXMultiplier.SetFadeLevel(0);
            for (int i = 0; i < 3; ++i)
            {
                _sprites_BonusLandings[i].SetFadeLevel(0);
                _sprites_BonusPays[i].SetFadeLevel(0);
                _sprites_BonusPayParticles[i].SetFadeLevel(0);
            }

            for (int i = 0; i < 5; i++)
            {
                _sprites_SwordPays[i].SetFadeLevel(0);
                _sprites_SwordPaysParticle[i].SetFadeLevel(0);
                ResetSnakeLadyAndStrongmanTallSymbolSprites();

                // A new six-row array is made for each reel. Rows 1 to 4 are set to -1 and rows 0
                // and 5 stay 0, as in InitPreAssetVariables.
                _iLockedSymbolIndexes[i] = new int[6];
                for (int j = 1; j <= 4; j++)
                {
                    _iLockedSymbolIndexes[i][j] = -1;
                }
            }

            // The sprites are only removed from the list; their fade levels are left as they were.
            _sprites_LockedSymbols.Clear();
        }

        private void ResetSnakeLadyAndStrongmanTallSymbolSprites()
        {
            _sprite_BonusSnakePay.SetFadeLevel(0);
            _sprite_FeatureSnakePay.SetFadeLevel(0);
            _sprite_FeatureSnakeLanding.SetFadeLevel(0);
            _sprite_BonusSnakeLanding.SetFadeLevel(0);
            _sprite_BonusStrongmanLanding.SetFadeLevel(0);
            _sprite_BonusStrongmanPay.SetFadeLevel(0);
            _sprite_FeatureStrongmanLanding.SetFadeLevel(0);
            _sprite_FeatureStrongmanPay.SetFadeLevel(0);
        }
        #endregion

        #region Bonus Methods

        /// <summary>
        /// Starts the current bonus round. Each case runs its animation and then calls
        /// CheckPayoutStatus or swaps reel sets when a timer ends. Under insta-spins the timer is
        /// skipped and the callback is called at once.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();

            switch (GetCurrentBonusID())
            {
                case 3: // Trigger
                    // Trigger: plays the bonus pay animations on reels 0 to 2 and stops ambient
                    // music over 250 ms, then ends the round after 1500 ms.
                    PlayFreeGamesTrigger();
                    _assetMap_Game.sample_DCBonus.Play();
                    StopAmbientAndStoryboardMusic(250);

                    if (!bInstaSpinsEnabled)
                    {
                        HydraTime.StartTimer(1500, false, _iTimerIDCheckPayoutStatus);
                    }
                    else
                    {
                        CheckPayoutStatus();
                    }
                    break;
                case 4: // Intro
                    // Intro: the reel sets swap at 80% of the transition, behind the intro art.
                    // Clicks are allowed once PlayFreeGamesIntro's duration has passed;
                    // UpdateBonus handles the click.
                    _bClickedThroughIntro = false;
                    ResetSnakeLadyAndStrongmanTallSymbolSprites();
                    _assetMap_Game.sample_DCBonusIntro.Loop();
                    _sprite_BaseGameBackground.QueuePlaySound(HydraTime.Time + 750, _assetMap_Game.sample_DCBonusIntroEnter);
                    _fTimeToAllowClick = PlayFreeGamesIntro() + HydraTime.Time;

                    if (!bInstaSpinsEnabled)
                    {
                        HydraTime.StartTimer(_fTransitionDuration * .8f, false, _iTimerIDSwapReelSetsForFreeGames);
                    }
                    else
                    {
                        SwapReelsetsForFreeGames();
                    }
                    break;
                case 5: // Outro
                    // Outro: sets the total free-game win on the outro font and swaps back to the
                    // base reels at 120% of the transition length.
                    EndPaylineCycling();
                    _assetMap_Game.sample_DCBonusOutro.Play();
                    ResetSnakeLadyAndStrongmanTallSymbolSprites();
                    _bClickedThroughOutro = false;
                    _sprite_FreeSpinsOutroFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
                    _sprite_FreeSpinsOutroFont.SetFadeLevel(1);
                    _fTimeToAllowClick = PlayFreeGamesOutro() + HydraTime.Time;

                    if (!bInstaSpinsEnabled)
                    {
                        HydraTime.StartTimer(_fTransitionDuration * 1.2f, false, _iTimerIDSwapReelSetsForFreeGames);
                    }
                    else
                    {
                        SwapReelsetsForFreeGames();
                    }
                    break;
                case 6: // Nudge Reel 5
                    // Nudge: waits out the 1750 ms that NudgeReelFive returns, then the timer
                    // calls CheckPayoutStatus.
                    if (!bInstaSpinsEnabled)
                    {
                        HydraTime.StartTimer(NudgeReelFive(), false, _iTimerNudge);
                    }
                    else
                    {
                        NudgeReelFive();
                        CheckPayoutStatus();
                    }
                    break;
                case 7: // Sword Swallower
                    // Sword swallower: the timer length is whatever LandSwordWilds returns; it is
                    // 0 if no reels get swords.
                    if (!bInstaSpinsEnabled)
                    {
                        HydraTime.StartTimer(LandSwordWilds(), false, _iTimerSwordSwallower);
                    }
                    else
                    {
                        LandSwordWilds();
                        CheckPayoutStatus();
                    }
                    break;
                case 9: // Dummy
                    // Dummy: waits 3500 ms before CheckPayoutStatus.
                    if (!bInstaSpinsEnabled)
                    {
                        HydraTime.StartTimer(3500, false, _iTimerIDCheckPayoutStatus);
                    }
                    else
                    {
                        CheckPayoutStatus();
                    }
                    break;
            }
        }

        /// <summary>
        /// Records new wilds in the locked table. On the first respin it also moves play to the
        /// respin set, 1 or 3. Clearing _bIsFirstRespin afterwards makes HandleReelLandedEvent
        /// start applying locked wilds on later landings.
        /// </summary>
        private void LockWilds()
        {
            SaveWildsToArray();
            if (_bIsFirstRespin)
            {
                SwapReelsetsForRespins();
            }
            _bIsFirstRespin = false;
        }

        /// <summary>
        /// Finds each wild (symbol 0) in rows 1 to 4 of the active set that is not yet locked. It
        /// records it in the locked table and shows the next wild and animation sprites from the
        /// pool at that symbol's centre. For example, three wilds on the first respin use slots 0
        /// to 2 and add six list entries; one new wild next respin uses slot 3. Wilds already
        /// locked are skipped.
        /// </summary>
        private void SaveWildsToArray()
        {
            int iSymbolValue;
            int r, c;
            HydraReelSet currentReelSet = GetActiveReelSet();
            for (c = 0; c < 5; ++c)
            {
                for (r = 1; r <= 4; ++r)
                {
                    iSymbolValue = currentReelSet.GetSymbolImageIndex(c, r);
                    if (iSymbolValue == 0 && _iLockedSymbolIndexes[c][r] == -1)
                    {
                        _iLockedSymbolIndexes[c][r] = iSymbolValue;
                        _sprites_LockedWilds[_iNumberOfLockedWildsInUse].SetMidPosition(currentReelSet.GetSymbolMidPosition(c, r));
                        _sprites_LockedWilds[_iNumberOfLockedWildsInUse].SetFadeLevel(1);

                        _sprites_LockedAnimations[_iNumberOfLockedWildsInUse].SetMidPosition(currentReelSet.GetSymbolMidPosition(c, r));
                        _sprites_LockedAnimations[_iNumberOfLockedWildsInUse].SetFadeLevel(1);
                        _sprites_LockedAnimations[_iNumberOfLockedWildsInUse].StartAnimation();
                        _sprites_LockedSymbols.Add(_sprites_LockedWilds[_iNumberOfLockedWildsInUse]);
                        _sprites_LockedSymbols.Add(_sprites_LockedAnimations[_iNumberOfLockedWildsInUse]);
                        _iNumberOfLockedWildsInUse++;
                    }
                }
            }
        }

        /// <summary>
        /// Plays sword drops on the reels the math model picks and turns each chosen reel into
        /// sword symbols 20 to 23. It returns how long the sequence lasts. The model receives true
        /// unless reel 4 shows symbol 14 on row 1.
        /// </summary>
        private float LandSwordWilds()
        {
            bool[] clumpLandedPerReel = ((MoonlitCarnivalMathModel)mathModel).GetFullWildReelsForSwordSwallowerFeature(!(GetActiveReelSet().GetReel(4).GetSymbolImageIndex(1) == 14));
            int c;
            int r;

            float now = HydraTime.Time;
            float movementDuration = 550;
            float particleDelay = 1000;
            float transitionDelay = 250;

            // Both sounds are queued on reel 0's sprite once, whichever reels get swords, at the
            // end of the drop and 1000 ms after it.
            _sprites_SwordLandings[0].QueuePlaySound(now + movementDuration, _assetMap_Game.sample_DCSwordDrop);
            _sprites_SwordLandings[0].QueuePlaySound(now + movementDuration + particleDelay, _assetMap_Game.sample_DCSwordWildOverlay);

            for (c = 0; c < 5; ++c)
            {
                if (clumpLandedPerReel[c])
                {
                    // The clock restarts for each chosen reel, so all sword reels animate together
                    // rather than one after another.
                    now = HydraTime.Time;
                    _sprites_SwordLandings[c].SetMidPosition(_assetMap_Game.Coords.GetMidPoint(8 + c));
                    _sprites_SwordLandingParticles[c].SetMidPosition(_assetMap_Game.Coords.GetMidPoint(8 + c));
                    _sprites_SwordLandings[c].SetFadeLevel(1);
                    _sprites_SwordLandingParticles[c].SetFadeLevel(1);


                    // Timeline for one reel, starting at 0: move to the reel centre over 550 ms,
                    // start the animation at 550, start the transition and fade the particles at
                    // 1550, begin clipping at 2050, and fade out at 3050.
                    _sprites_SwordLandings[c].QueueMove(now, GetRectForReel(0, c).Center(), movementDuration);
                    _sprites_SwordLandingParticles[c].QueueMove(now, GetRectForReel(0, c).Center(), movementDuration);
                    now += movementDuration;
                    _sprites_SwordLandings[c].QueueStartAnimation(now);
                    _sprites_SwordLandingParticles[c].QueueStartAnimation(now);

                    now += particleDelay;
                    _sprites_SwordLandingParticles[c].QueueFade(now, 1, 0, 0);
                    _sprites_SwordTransitions[c].QueueFade(now, 0, 1, 0);
                    _sprites_SwordTransitions[c].QueueStartAnimation(now);
                    _fTimeToStartClippingSwordLandings = now + 500;
                    now += (transitionDelay + 1250);
                    _sprites_SwordTransitions[c].QueueFade(now, 1, 0, 0);

                    _sprites_SwordLandings[c].QueueFade(now, 1, 0, 0);
                    // Row r becomes symbol 20 + r - 1. In normal play the change is queued at 3050
                    // - 1250 + (5 - r) * 250 ms: row 4 at 2050, when clipping starts, and row 1
                    // last at 2800. The swords are therefore revealed from the bottom up as the
                    // clip shrinks toward the top.
                    for (r = 1; r <= 4; ++r)
                    {
                        if (!bInstaSpinsEnabled && !bAutoClickEnabled)
                        {
                            pHydraActionQueue.AddAction(new HydraSlotGameActionSetSymbolType(now - 1250f + ((5 - r) * 250f), 0, 0, GetActiveReelSet().GetReelSetID(), c, r, 20 + r - 1));
                        }
                        else
                        {
                            SetSymbolType(GetActiveReelSet().GetReelSetID(), c, r, 20 + r - 1);
                        }
                    }
                }
            }
            // Under insta-spins or auto-click in the base game, a bonus-ended event is broadcast
            // straight away with code 199.
            if (bInstaSpinsEnabled || bAutoClickEnabled)
            {
                if (!IsDoingFreeSpins)
                {
                    SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(GetDummyTotalWinAmount(), m_eCurrentDenomination, bDreamWorld, false, 199));
                }
            }
            // The return value is measured from the last chosen reel's clock, so it is 0 when no
            // reel was chosen.
            return now - HydraTime.Time;
        }

        /// <summary>
        /// Returns a count of dummy paylines, not a win amount. The value is cached until
        /// _bGotRespinResult is cleared, which happens at spin reset and after each respin starts.
        /// </summary>
        private long GetDummyPayoutForThisRespin()
        {
            if (!_bGotRespinResult)
            {
                _lRespinResult = GetActiveReelSet().GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins).Count;
                _bGotRespinResult = true;
            }
            return _lRespinResult;
        }

        /// <summary>
        /// Runs once all reels have stopped. A partial strongman poster is nudged first. Otherwise
        /// a strongman spin with no winning lines and fewer than three bonus landings respins with
        /// wilds locked, and any other outcome ends the spin and moves to payouts.
        /// </summary>
        public override void UpdateSpinningReelsState()
        {
            if (!AreAnyReelsSpinning())
            {
                // When a partial strongman poster shows, reel 4 is nudged and the poster animation
                // is queued 1 s later. The dummy timer then holds the branch below for 1750 ms (0
                // under insta-spins).
                if (LandedAStrongmanPosterPartially())
                {
                    NudgeReelFive();
                    HandleStrongmanPosterLanding(HydraTime.Time + 1000);
                    HydraTime.StartTimer(bInstaSpinsEnabled ? 0 : 1750, false, _iTimerDummy);
                }
                else
                {
                    if (!HydraTime.IsTimerFinished(_iTimerDummy))
                    {
                        return;
                    }

                    // The respin rule: a strongman spin, zero dummy paylines, and fewer than three
                    // bonus landings.
                    if (_bLandedStrongmanThisSpin && GetDummyPayoutForThisRespin() == 0 && _iNumberOfBonusSymbolsLanded < 3)
                    {
                        if (_bPauseRespins)
                        {
                            return;
                        }

                        LockWilds();
                        // The count restarts at 1 for the respin, so the reel-4 poster already
                        // held counts as one landing.
                        _iNumberOfBonusSymbolsLanded = 1;
                        if (GetActiveReelSet().GetReel(4).GetSymbolImageIndex(1) == 10)
                        {
                            // Reel 4 is locked only when strongman sits on row 1, so a full poster
                            // stays in place while the other reels respin.
                            GetActiveReelSet().GetReel(4).SetReelLocked(true);
                        }
                        GetActiveReelSet().SpinAllReels(100, mathModel);
                        // Reels 1 to 4 get stop times of 100 + 250 * i ms: 350, 600, 850 and 1100.
                        // The respin sets do not chain stops in HandleReelLandedEvent.
                        for (int i = 1; i < 5; ++i)
                        {
                            GetActiveReelSet().StopReel(i, 100 + 50 * i * 5);
                        }
                        // Under insta-spins, each unlocked reel of the active set is landed at
                        // once through the same landing, bounce and event calls a normal stop
                        // makes.
                        if (bInstaSpinsEnabled)
                        {
                            for (int j = 0; j < pListReelSets.Size(); j++)
                            {
                                if (pListReelSets[j].GetIsActive())
                                {
                                    for (int k = 0; k < pListReelSets[j].GetNumberOfReels(); k++)
                                    {
                                        if (!GetActiveReelSet().GetReel(k).GetIsReelLocked())
                                        {
                                            pListReelSets[j].GetReel(k).InstaSpinHandleReelLandedEvent(k);
                                            pListReelSets[j].HandleReelLandedEvent(k);
                                            pListReelSets[j].OnBounceFinished(k);
                                        }
                                    }
                                }
                            }
                        }
                        _iNumberOfRespins++;
                        // Clearing the cache makes the next pass recount dummy paylines for the
                        // new respin.
                        _bGotRespinResult = false;
                        _assetMap_Game.sample_DCStrongManLosingSpin.Play();
                        _sprite_StrongmanAnticipation.SetFadeLevel(1);
                        _sprite_StrongmanAnticipation.StartAnimation();

                        for (int i = 0; i < 3; ++i)
                        {
                            _sprites_BonusLandings[i].SetFadeLevel(0);
                            _sprites_BonusPays[i].SetFadeLevel(0);
                            _sprites_BonusPayParticles[i].SetFadeLevel(0);
                        }
                    }
                    else
                    {
                        _sprite_StrongmanAnticipation.StopAnimation();

                        // When respins happened, reel 4 is unlocked and play swaps back to the
                        // base or free set with the locked wilds restored. The pool is reset and
                        // the locked sprites fade out over 250 ms.
                        if (_bLandedStrongmanThisSpin && !_bIsFirstRespin)
                        {
                            GetActiveReelSet().GetReel(4).SetReelLocked(false);
                            SwapReelsetsForRespins();
                            _iNumberOfLockedWildsInUse = 0;
                            for (int i = 0; i < _sprites_LockedSymbols.Count; ++i)
                            {
                                _sprites_LockedSymbols[i].QueueFade(HydraTime.Time, 1, 0, 250);
                            }
                        }

                        PostSpinCleanup();
                        SlotEventDispatcher.Broadcast(new SlotEventSpinEnded());

                        if (!bInstaSpinsEnabled)
                        {
                            StopStoryboardMusic(2000);
                        }
                        // Under insta-spins or auto-click, a base-game strongman spin broadcasts a
                        // bonus-ended event with code 198.
                        if (bInstaSpinsEnabled || bAutoClickEnabled)
                        {
                            if (!IsDoingFreeSpins && _bLandedStrongmanThisSpin)
                            {
                                SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(GetDummyTotalWinAmount(), m_eCurrentDenomination, bDreamWorld, false, 198));
                            }
                        }
                        // The game state is set and winning lines are cleared before
                        // CheckPayoutStatus, so payouts are evaluated on the final reels.
                        m_eGameState = GameStates.SHOWING_PAYOUTS;
                        ClearWinningLines();
                        CheckPayoutStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first active set checked in order 0 to 3. It throws if none is active, so
        /// any method that runs during a reel-set swap depends on one set being active.
        /// </summary>
        private HydraReelSet GetActiveReelSet()
        {
            if (GetReelSet(0).GetIsActive())
            {
                return GetReelSet(0);
            }
            if (GetReelSet(1).GetIsActive())
            {
                return GetReelSet(1);
            }
            if (GetReelSet(2).GetIsActive())
            {
                return GetReelSet(2);
            }
            if (GetReelSet(3).GetIsActive())
            {
                return GetReelSet(3);
            }
            throw (new Exception("No active reel set in bonus: " + GetCurrentBonusID()));
        }

        /// <summary>
        /// Uses the same order and exception as GetActiveReelSet, but returns the index. Queued
        /// symbol changes use this index.
        /// </summary>
        private int GetActiveReelSetID()
        {
            if (GetReelSet(0).GetIsActive())
            {
                return 0;
            }
            if (GetReelSet(1).GetIsActive())
            {
                return 1;
            }
            if (GetReelSet(2).GetIsActive())
            {
                return 2;
            }
            if (GetReelSet(3).GetIsActive())
            {
                return 3;
            }
            throw (new Exception("No active reel set in bonus: " + GetCurrentBonusID()));
        }

        /// <summary>
        /// In free games, pays are multiplied by 5 on a sword swallower spin or when strongman sits
        /// on row 1 of reel 4. Every other case uses the base multiplier.
        /// </summary>
        public override int GetMultiplierForPayout()
        {
            if (IsDoingFreeSpins)
            {
                if (_bLandedSwordSwallowerThisSpin || GetActiveReelSet().GetSymbolImageIndex(4, 1) == 10)
                {
                    return 5;
                }
            }
            return base.GetMultiplierForPayout();
        }

        /// <summary>
        /// Shifts reel 4 so a partly visible poster fills the column and plays the nudge effects.
        /// It returns the fixed 1750 ms that InitBonus and UpdateSpinningReelsState wait for.
        /// </summary>
        private float NudgeReelFive()
        {
            HydraSlotReel reelFive = GetActiveReelSet().GetReel(4);
            _assetMap_Game.sample_DCNudge.Play();
            _sprite_NudgeParticle.StartAnimation();
            _sprite_NudgeParticle.SetFadeLevel(1);
            // If the poster top (14) is visible at row r, the reel shifts backwards r - 1 steps;
            // top at row 3 gives a shift of 2, bringing it to row 1. If only the bottom (17) is
            // visible at row r, the reel shifts forward 4 - r steps; bottom at row 2 gives a shift
            // of 2, to row 4.
            if (reelFive.GetSymbolCountOnReel(14, true) == 1)
            {
                if (!bInstaSpinsEnabled)
                {
                    reelFive.QueueShift(HydraTime.Time, reelFive.GetSymbolRowOnReel(14) - 1, ReelSpinDirections.BACKWARDS, reelFive.fStandardReelSpinSpeed / 2);
                }
                else
                {
                    // Insta-spins skip the shift animation and set the final stop plus the same
                    // offset directly.
                    reelFive.SetReelPosition(reelFive.iFinalReelStop + reelFive.GetSymbolRowOnReel(14) - 1);
                }
            }
            else if (reelFive.GetSymbolCountOnReel(17, true) == 1)
            {
                if (!bInstaSpinsEnabled)
                {
                    reelFive.QueueShift(HydraTime.Time, 4 - reelFive.GetSymbolRowOnReel(17), ReelSpinDirections.FORWARDS, reelFive.fStandardReelSpinSpeed / 2);
                }
                else
                {
                    reelFive.SetReelPosition(reelFive.iFinalReelStop - (4 - reelFive.GetSymbolRowOnReel(17)));
                }
            }
            // The strongman poster (10 top, 13 bottom) is checked separately with the same shift
            // rules as the snake lady poster.
            if (reelFive.GetSymbolCountOnReel(10, true) == 1)
            {
                if (!bInstaSpinsEnabled)
                {
                    reelFive.QueueShift(HydraTime.Time, reelFive.GetSymbolRowOnReel(10) - 1, ReelSpinDirections.BACKWARDS, reelFive.fStandardReelSpinSpeed / 2);
                }
                else
                {
                    reelFive.SetReelPosition(reelFive.iFinalReelStop + reelFive.GetSymbolRowOnReel(10) - 1);
                }
            }
            else if (reelFive.GetSymbolCountOnReel(13, true) == 1)
            {
                if (!bInstaSpinsEnabled)
                {
                    reelFive.QueueShift(HydraTime.Time, 4 - reelFive.GetSymbolRowOnReel(13), ReelSpinDirections.FORWARDS, reelFive.fStandardReelSpinSpeed / 2);
                }
                else
                {
                    reelFive.SetReelPosition(reelFive.iFinalReelStop - (4 - reelFive.GetSymbolRowOnReel(13)));
                }
            }
            return 1750;
        }

        /// <summary>
        /// Handles clicks on the intro and outro screens; each acts once, after _fTimeToAllowClick.
        /// Auto-click and insta-spins count as a click. UpdateGameLayers runs at the end on every
        /// call.
        /// </summary>
        public override void UpdateBonus()
        {
            base.UpdateBonus();
            switch (GetCurrentBonusID())
            {
                case 4: // Intro
                    if (PhantomUtil.IsMouseButtonUp() || bAutoClickEnabled || bInstaSpinsEnabled)
                    {
                        // On the intro the click plays the exit, restarts the intro sound, and
                        // starts free-spin music. PlayFreeGamesIntroExit then ends the round
                        // through the payout timer.
                        if (!_bClickedThroughIntro && HydraTime.Time > _fTimeToAllowClick)
                        {
                            _bClickedThroughIntro = true;

                            PlayFreeGamesIntroExit();
                            _assetMap_Game.sample_DCBonusIntro.Stop();
                            _assetMap_Game.sample_DCBonusIntroEnter.SetCurrentPosMS(0);
                            _sprite_BaseGameBackground.QueuePlaySound(HydraTime.Time + 1500, _assetMap_Game.sample_DCBonusIntroEnter);
                            pSlotCelebrationManager.StartFreeSpinMusic();
                        }
                    }
                    break;
                case 5: // Outro
                    if (PhantomUtil.IsMouseButtonUp() || bAutoClickEnabled || bInstaSpinsEnabled)
                    {
                        // On the outro the click plays the exit. CheckPayoutStatus waits for the
                        // exit's duration (at once under insta-spins).
                        if (HydraTime.Time > _fTimeToAllowClick && !_bClickedThroughOutro)
                        {
                            _bClickedThroughOutro = true;
                            float exitDuration = PlayFreeGamesOutroExit();
                            if (!bInstaSpinsEnabled)
                            {
                                HydraTime.StartTimer(exitDuration, false, _iTimerIDCheckPayoutStatus);
                            }
                            else
                            {
                                CheckPayoutStatus();
                            }
                        }
                    }
                    break;
            }

            UpdateGameLayers();
        }

        /// <summary>
        /// Plays the bonus pay animation on reels 0 to 2 of reel set 0 that show exactly one 18 or
        /// one 19. The sprite sits half a symbol plus a small constant below symbol 18's row and
        /// fades after 3000 ms.
        /// </summary>
        private void PlayFreeGamesTrigger()
        {
            int iReelID;
            HydraReelSet reel1 = GetReelSet(0);
            for (iReelID = 0; iReelID < 3; ++iReelID)
            {
                _sprites_BonusLandings[iReelID].SetFadeLevel(0);
                if (reel1.GetNumberOfSymbolsOnReel(iReelID, 18) == 1 || reel1.GetNumberOfSymbolsOnReel(iReelID, 19) == 1)
                {
                    int iBonusRowOnReel = reel1.GetSymbolRowOnReel(iReelID, 18);
                    if (iBonusRowOnReel == -1)
                    {
                        iBonusRowOnReel = 0;
                    }
                    MoonlitCarnivalSymbol symbol = reel1.GetHydraSymbolImage(iReelID, iBonusRowOnReel) as MoonlitCarnivalSymbol;
                    PhantomPoint pos = symbol.GetMidPosition();
                    pos.y += _fYOffsetForHalfASymbol + .004340278f;
                    _sprites_BonusPays[iReelID].SetMidPosition(pos);
                    _sprites_BonusPays[iReelID].SetFadeLevel(1);
                    _sprites_BonusPays[iReelID].StartAnimation();
                    _sprites_BonusPayParticles[iReelID].SetMidPosition(pos);
                    _sprites_BonusPayParticles[iReelID].SetFadeLevel(1);
                    _sprites_BonusPayParticles[iReelID].StartAnimation();
                    _sprites_BonusPayParticles[iReelID].QueueStopAnimation(3000);
                    _sprites_BonusPays[iReelID].QueueFade(HydraTime.Time + 3000, 1, 0, 0);
                }
            }
        }

        /// <summary>
        /// Times the intro against _fTransitionDuration T. The enter sprite starts now, the
        /// curtains open at T/2, and the idle art and particles appear at T, when the enter sprite
        /// fades. With T = 2000 the curtains open at 1000 and idle shows at 2000. InitBonus swaps
        /// reel sets at 0.8T = 1600, behind the curtains. Returns T, which InitBonus adds to the
        /// clock to gate clicks.
        /// </summary>
        private float PlayFreeGamesIntro()
        {
            float now = HydraTime.Time;
            float reelsetSwapTime = now + (_fTransitionDuration * .5f);
            float freeSpinsOpenTime = now + _fTransitionDuration;

            _sprite_FreeSpinsIntroEnter.SetFadeLevel(1);
            _sprite_FreeSpinsIntroEnter.StartAnimation();

            _sprite_FreeSpinsCurtainsOpen.QueueStartAnimation(reelsetSwapTime);
            _sprite_FreeSpinsCurtainsOpen.QueueFade(reelsetSwapTime, 0, 1, 0);

            _sprite_FreeSpinsIntroIdle.QueueStartAnimation(freeSpinsOpenTime);
            _sprite_FreeSpinsIntroIdle.QueueFade(freeSpinsOpenTime, 0, 1, 0);

            _sprite_FreeSpinsIntroIdleParticle.QueueStartAnimation(freeSpinsOpenTime);
            _sprite_FreeSpinsIntroIdleParticle.QueueFade(freeSpinsOpenTime, 0, 1, 0);

            now = now + _fTransitionDuration;
            _sprite_FreeSpinsIntroEnter.QueueFade(now, 1, 0, 0);
            return _fTransitionDuration;
        }

        /// <summary>
        /// Plays the enter and curtain sprites again after FlipPlayback and removes the idle art.
        /// It then ends the intro round after 750 ms plus the enter animation's length.
        /// </summary>
        private void PlayFreeGamesIntroExit()
        {
            assetMap_OIPBase.pSample_ClickToStart.Play();
            _sprite_FreeSpinsIntroEnter.GetAEComp().FlipPlayback();
            _sprite_FreeSpinsIntroEnter.StartAnimation();

            _sprite_FreeSpinsCurtainsOpen.GetAEComp().FlipPlayback();
            _sprite_FreeSpinsCurtainsOpen.StartAnimation();

            _sprite_FreeSpinsIntroIdleParticle.StopAnimation();
            _sprite_FreeSpinsIntroEnter.StopAnimation();
            _sprite_FreeSpinsIntroIdle.QueueFade(HydraTime.Time + _fTransitionDuration, 1, 0, 250);
            if (!bInstaSpinsEnabled)
            {
                HydraTime.StartTimer(750 + _sprite_FreeSpinsIntroEnter.GetAEComp().GetAnimationDuration(-1, -1, -1.0f), false, _iTimerIDCheckPayoutStatus);
            }
            else
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Calls FlipPlayback again on the two intro sprites that PlayFreeGamesIntroExit flipped,
        /// so each free-game cycle flips them twice, and hides them. The outro enter plays, then
        /// hands over to the idle art. Returns its length plus 250 ms for click gating.
        /// </summary>
        private float PlayFreeGamesOutro()
        {
            float now = HydraTime.Time;
            float duration = _sprite_FreeSpinsOutroEnter.GetAEComp().GetAnimationDuration(-1, -1, -1.0f);
            pSlotCelebrationManager.StopFreeSpinMusic(250);
            _assetMap_Game.sample_DCBonusOutroEnter.Play();
            _sprite_FreeSpinsIntroEnter.GetAEComp().FlipPlayback();
            _sprite_FreeSpinsCurtainsOpen.GetAEComp().FlipPlayback();
            _sprite_FreeSpinsIntroEnter.SetFadeLevel(0);
            _sprite_FreeSpinsCurtainsOpen.SetFadeLevel(0);
            _sprite_FreeSpinsOutroEnter.SetFadeLevel(1);
            _sprite_FreeSpinsOutroEnter.StartAnimation();
            now += duration;
            _sprite_FreeSpinsOutroEnter.QueueFade(now, 1, 0, 0);
            _sprite_FreeSpinsOutroIdle.QueueFade(now, 0, 1, 0);
            _sprite_FreeSpinsOutroIdle.QueueStartAnimation(now);
            return duration + 250;
        }

        /// <summary>
        /// Fades the outro idle into the exit, particle and curtains together, fades them all out
        /// after the exit animation's length, and hides the sword pays. Returns that length for the
        /// payout timer.
        /// </summary>
        private float PlayFreeGamesOutroExit()
        {
            float now = HydraTime.Time;
            float duration = _sprite_FreeSpinsOutroExit.GetAEComp().GetAnimationDuration(-1, -1, -1.0f);
            _assetMap_Game.sample_DCBonusOutroExit.Play();
            _sprite_FreeSpinsOutroIdle.QueueFade(now, 1, 0, 0);
            _sprite_FreeSpinsOutroExit.QueueFade(now, 0, 1, 0);
            _sprite_FreeSpinsOutroExit.QueueStartAnimation(now);
            _sprite_FGOutroExitParticle.QueueFade(now, 0, 1, 0);
            _sprite_FGOutroExitParticle.QueueStartAnimation(now);
            _sprite_FreeSpinsOutroExitCurtains.QueueFade(now, 0, 1, 0);
            _sprite_FreeSpinsOutroExitCurtains.QueueStartAnimation(now);

            now += duration;
            _sprite_FreeSpinsOutroExitCurtains.QueueFade(now, 1, 0, 0);
            _sprite_FreeSpinsOutroExit.QueueFade(now, 1, 0, 0);
            _sprite_FGOutroExitParticle.QueueFade(now, 1, 0, 0);
            for (int i = 0; i < 5; ++i)
            {
                _sprites_SwordPays[i].SetFadeLevel(0);
                _sprites_SwordPaysParticle[i].SetFadeLevel(0);
            }

            return now - HydraTime.Time;
        }

        /// <summary>
        /// Reads the per-spin landing state to queue pre-pay rounds: sword swallower drops, the
        /// reel-4 nudge, and the free-game trigger, intro and mode.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);
            // Despite its name, the local flag records whether the sword swallower round has been
            // queued here, so the free-game rule below does not queue it twice.
            bool bLandedStrongmanThisSpin = false;

            if (_bLandedSwordSwallowerThisSpin && _iNumberOfBonusSymbolsLanded != 3)
            {
                AddBonusToQueue(_bonusInfo_SwordSwallower, theQueue);
                bLandedStrongmanThisSpin = true;
            }

            // A partial snake lady poster queues a nudge and the poster animation 1 s later. With
            // fewer than two bonus landings it also queues the sword swallower round.
            if (LandedASnakeLadyPosterPartially())
            {
                _bLandedSwordSwallowerThisSpin = true;
                AddBonusToQueue(_bonusInfo_ReelNudge, theQueue);
                HandleSnakeLadyPosterLanding(HydraTime.Time + 1000);
                if (_iNumberOfBonusSymbolsLanded < 2)
                {
                    AddBonusToQueue(_bonusInfo_SwordSwallower, theQueue);
                    bLandedStrongmanThisSpin = true;
                }
            }

            // In sword swallower free games (bonus ID 2) every spin queues the sword swallower
            // round, unless it was queued above.
            if (IsDoingFreeSpins && GetCurrentBonusID() == 2 && !bLandedStrongmanThisSpin)
            {
                AddBonusToQueue(_bonusInfo_SwordSwallower, theQueue);
            }

            // Sword swallower free games trigger on three landings with a snake lady spin, or on a
            // partial snake lady poster plus two bonus landings. For example, 18/19 on reels 0 and
            // 1 plus part of the poster on reel 4 is enough.
            if ((_iNumberOfBonusSymbolsLanded == 3 && _bLandedSwordSwallowerThisSpin) || (LandedASnakeLadyPosterPartially() && _iNumberOfBonusSymbolsLanded == 2))
            {
                AddBonusToQueue(_bonusInfo_FreeGamesTrigger, theQueue);
                AddBonusToQueue(_bonusInfo_FreeGamesIntro, theQueue);
                AddBonusToQueue(_bonusInfo_FreeGamesSwordSwallower, theQueue);
                _iFreeSpinBonusID = 2;
            }
            // Strongman free games follow the same rule with the strongman flag and poster, and
            // set mode 1.
            if ((_iNumberOfBonusSymbolsLanded == 3 && _bLandedStrongmanThisSpin) || (LandedAStrongmanPosterPartially() && _iNumberOfBonusSymbolsLanded == 2))
            {

                AddBonusToQueue(_bonusInfo_FreeGamesTrigger, theQueue);
                AddBonusToQueue(_bonusInfo_FreeGamesIntro, theQueue);
                AddBonusToQueue(_bonusInfo_FreeGamesStrongman, theQueue);
                _iFreeSpinBonusID = 1;
            }
        }

        /// <summary>
        /// True when reel 4 does not show strongman's top (10) on row 1 but shows 10 or the poster
        /// bottom (13) somewhere, meaning the poster landed partly visible.
        /// </summary>
        private bool LandedAStrongmanPosterPartially()
        {
            HydraSlotReel reelFive = GetActiveReelSet().GetReel(4);
            if (reelFive.GetSymbolImageIndex(1) != 10 && reelFive.GetSymbolCountOnReel(10, true) + reelFive.GetSymbolCountOnReel(13, true) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The same test for the snake lady poster, using 14 for its top and 17 for its bottom.
        /// </summary>
        private bool LandedASnakeLadyPosterPartially()
        {
            HydraSlotReel reelFive = GetActiveReelSet().GetReel(4);
            if (reelFive.GetSymbolImageIndex(1) != 14 && reelFive.GetSymbolCountOnReel(14, true) + reelFive.GetSymbolCountOnReel(17, true) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the line shown when free games end from reel set 0. For each reel showing symbol
        /// 18 it adds that position, gives the symbol below the bonus pay animation, and adds a
        /// double-height dummy symbol centred half a symbol lower. The line's count equals the
        /// number of dummies.
        /// </summary>
        private void SetWinningLinesForFreeSpins()
        {
            int j = 0;
            int y = 0;
            PhantomArrayList<HydraSymbol> listDummySymbols = new PhantomArrayList<HydraSymbol>();
            HydraSymbol testSymbol, paySym, dummySym;
            PhantomRect symbolRect = _assetMap_Game.Coords.GetRect(7);
            // Mode 2 writes into the sword swallower info; any other mode writes into the
            // strongman info.
            BonusInformation freeSpinsBonusInfo = (_iFreeSpinBonusID == 2) ? _bonusInfo_FreeGamesSwordSwallower : _bonusInfo_FreeGamesStrongman;

            HydraReelSet currentSpinList = pListReelSets.At(0);

            for (j = 0; j < currentSpinList.GetNumberOfReels(); j++)
            {
                if (currentSpinList.GetNumberOfSymbolsOnReel(j, 18) > 0)
                {
                    y = currentSpinList.GetSymbolRowOnReel(j, 18);
                    testSymbol = currentSpinList.GetHydraSymbolImage(j, y);
                    paySym = currentSpinList.GetHydraSymbolImage(j, y + 1);

                    freeSpinsBonusInfo.line.AddSymbolOfInterest(j, y);
                    freeSpinsBonusInfo.line.SetWinningHydraSymbol(testSymbol);
                    paySym.ClearListOfAECompsAsSymbolsAnimations();
                    paySym.SetSymbolAsDirty();
                    paySym.SetAECompAsSymbolAnimationWithOffset(_assetMap_Game.aeComp_Sym_Bonus_Pay_AECompData, new PhantomPoint(0, -.006076389f - _fYOffsetForHalfASymbol));
                    dummySym = new HydraSymbol(18, (AnimatingComposition)null, symbolRect.w, symbolRect.h * 2);
                    dummySym.SetMidPosition(testSymbol.GetMidPosition().Add(new PhantomPoint(0, symbolRect.h / 2)));
                    listDummySymbols.Add(dummySym);
                    freeSpinsBonusInfo.line.AddSymbolOfInterest(j, y);
                }
            }

            freeSpinsBonusInfo.line.winningSymbolCount = listDummySymbols.Size();
            freeSpinsBonusInfo.line.SetSymbolsInPayline(listDummySymbols);
            freeSpinsBonusInfo.line.iReelSet = currentSpinList.GetReelSetID();
            if (freeSpinsBonusInfo.bNeedsToShowPaylineInfo)
            {
                currentSpinList.AddWinningLine(freeSpinsBonusInfo.line);
            }
        }

        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);
            // When free games are running and no free spins remain, the end line is built and the
            // outro is queued after this spin's pays.
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
            {
                SetWinningLinesForFreeSpins();
                AddBonusToQueue(_bonusInfo_FreeGamesOutro, theQueue);
            }
        }

        /// <summary>
        /// Swaps between the base (0 or 2) and respin (1 or 3) reel sets, carrying the
        /// symbols over and restoring locked wilds when swapping back.
        /// </summary>
        private void SwapReelsetsForRespins()
        {
            // Going from base to respin, the respin set is randomized and then given all six rows
            // of every reel from the base set. Coming back, locked positions are written into the
            // base set and every other position is copied from the respin set. The base set and
            // the respin set then swap active and visible.
            bool activeIsBase = GetReelSet(0).GetIsActive() || GetReelSet(2).GetIsActive();
            int r, c;
            // The free-game pair (2 and 3) is used while free games run, otherwise the base pair
            // (0 and 1).
            int sourceIndex = IsDoingFreeSpins ? 2 : 0;


            HydraReelSet source = GetReelSet(sourceIndex);
            HydraReelSet dest = IsDoingFreeSpins ? GetReelSet(3) : GetReelSet(1);
            if (activeIsBase)
            {
                dest.RandomizeReels();
                for (c = 0; c < 5; ++c)
                {
                    for (r = 0; r < 6; ++r)
                    {
                        dest.SetSymbolType(c, r, source.GetSymbolImageIndex(c, r));
                    }
                }
            }
            else
            {
                for (c = 0; c < 5; ++c)
                {
                    for (r = 0; r < 6; ++r)
                    {
                        if (_iLockedSymbolIndexes[c][r] != -1)
                        {
                            source.SetSymbolType(c, r, _iLockedSymbolIndexes[c][r]);
                        }
                        else
                        {
                            source.SetSymbolType(c, r, dest.GetSymbolImageIndex(c, r));
                        }
                    }
                }
            }
            source.SetIsActive(!activeIsBase);
            source.SetIsVisible(!activeIsBase);
            dest.SetIsActive(activeIsBase);
            dest.SetIsVisible(activeIsBase);
        }

        /// <summary>
        /// Swaps the reel sets for free games.
        /// </summary>
        private void SwapReelsetsForFreeGames()
        {
            // Toggles between reel sets 0 and 2 and fades the matching background, ambient and
            // frame art. Going into free games, set 2 is randomized first. The intro calls this to
            // enter free games and the outro to leave them.
            bool activeIsBase = GetReelSet(0).GetIsActive();
            float baseFade = (activeIsBase ? 0f : 1f);
            float freeFade = (activeIsBase ? 1f : 0f);
            int sourceIndex = 2;
            if (activeIsBase)
            {
                pListReelSets[sourceIndex].RandomizeReels();
            }
            _sprite_BaseGameBackground.SetFadeLevel(baseFade);
            _sprite_BaseGameBackgroundAmbient.SetFadeLevel(baseFade);
            _sprite_BaseGameReelFrame.SetFadeLevel(baseFade);

            _sprite_FreeGamesBackground.SetFadeLevel(freeFade);
            _sprite_FreeGamesBackgroundAmbient.SetFadeLevel(freeFade);
            _sprite_FreeGamesReelFrame.SetFadeLevel(freeFade);
            _sprite_FreeGamesTicketsAmbient.SetFadeLevel(freeFade);

            GetReelSet(0).SetIsActive(!activeIsBase);
            GetReelSet(0).SetIsVisible(!activeIsBase);
            GetReelSet(sourceIndex).SetIsActive(activeIsBase);
            GetReelSet(sourceIndex).SetIsVisible(activeIsBase);
        }
        
        /// <summary>
        /// Adds game-specific pay animations for each symbol of the winning line being shown. The
        /// symbol's position in the line is used as its reel index.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            base.HandleShowWinningLine(e);

            SlotEventShowWinningLine showWinningSlotEvent = e as SlotEventShowWinningLine;
            WinningLineInfo line = showWinningSlotEvent.winningLines.At(showWinningSlotEvent.currentShowingIndex);
            int symbol;
            // Play pay animations for the symbols of the line where needed.
            for (int i = 0; i < line.winningSymbolCount; ++i)
            {
                symbol = line.GetSymbolsInPayline().At(i).GetIndex();
                // For symbol 18 at line positions 0 or 2, the 19 on that reel is animated as well,
                // if it is visible.
                if (symbol == 18)
                {
                    if (i == 0 || i == 2)
                    {
                        int row = GetActiveReelSet().GetSymbolRowOnReel(i, 19);
                        if (row >= 0)
                        {
                            GetActiveReelSet().GetHydraSymbolImage(i, row).StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                        }
                    }
                }

                // On a three-symbol line with a multiplier above 1, the 5x sprite is shown on the
                // middle symbol.
                if (GetMultiplierForPayout() > 1 && line.winningSymbolCount == 3 && i == 1)
                {
                    PlayFiveXMultiplierAtPosition(line.GetSymbolsInPayline().At(i).GetMidPosition());
                }
                // A sword symbol starts the pay sprite and particle of its reel.
                if (symbol >= 20 && symbol <= 23)
                {
                    _sprites_SwordPays[i].SetFadeLevel(1);
                    _sprites_SwordPaysParticle[i].SetFadeLevel(1);
                    _sprites_SwordPays[i].StartAnimation();
                    _sprites_SwordPaysParticle[i].StartAnimation();
                }
                else if (symbol >= 14 && symbol <= 17)
                {
                    // Poster pays use the feature sprite in the base game and the bonus sprite in
                    // free games. Each has its particles killed 1.5 s later on layers 4, or 6 and
                    // 7.
                    if (!IsDoingFreeSpins)
                    {
                        _sprite_FeatureSnakePay.SetFadeLevel(1);
                        _sprite_FeatureSnakePay.StartAnimation();
                        _sprite_FeatureSnakePay.GetAEComp().GetLayer(4).GetReplacementSprite().QueueKillParticles(HydraTime.Time + 1500);
                    }
                    else
                    {
                        _sprite_BonusSnakePay.SetFadeLevel(1);
                        _sprite_BonusSnakePay.StartAnimation();
                        _sprite_BonusSnakePay.GetAEComp().GetLayer(6).GetReplacementSprite().QueueKillParticles(HydraTime.Time + 1500);
                        _sprite_BonusSnakePay.GetAEComp().GetLayer(7).GetReplacementSprite().QueueKillParticles(HydraTime.Time + 1500);
                    }

                    if (GetMultiplierForPayout() > 1)
                    {
                        PlayFiveXMultiplierAtPosition(line.GetSymbolsInPayline().At(i).GetMidPosition());
                    }
                }
                else if (symbol >= 10 && symbol <= 13)
                {
                    if (!IsDoingFreeSpins)
                    {
                        _sprite_FeatureStrongmanPay.SetFadeLevel(1);
                        _sprite_FeatureStrongmanPay.StartAnimation();
                        _sprite_FeatureStrongmanPay.GetAEComp().GetLayer(4).GetReplacementSprite().QueueKillParticles(HydraTime.Time + 1500);
                    }
                    else
                    {
                        _sprite_BonusStrongmanPay.SetFadeLevel(1);
                        _sprite_BonusStrongmanPay.StartAnimation();
                        _sprite_BonusStrongmanPay.GetAEComp().GetLayer(6).GetReplacementSprite().QueueKillParticles(HydraTime.Time + 1500);
                        _sprite_BonusStrongmanPay.GetAEComp().GetLayer(7).GetReplacementSprite().QueueKillParticles(HydraTime.Time + 1500);
                    }

                    if (GetMultiplierForPayout() > 1)
                    {
                        PlayFiveXMultiplierAtPosition(line.GetSymbolsInPayline().At(i).GetMidPosition());
                    }
                }
            }
        }
        
        /// <summary>
        /// Times the 5x pop to the payline cycle interval I. It scales from 0 to 1.15 over I/6,
        /// settles to 1 over I/12, and fades at I. With I = 3000 that is 0 to 500 ms growing, 500
        /// to 750 settling, and hidden at 3000.
        /// </summary>
        private void PlayFiveXMultiplierAtPosition(PhantomPoint point_Symbol)
        {
            _sprite_FiveXMultiplier.SetMidPosition(point_Symbol);
            _sprite_FiveXMultiplier.SetFadeLevel(1);
            _sprite_FiveXMultiplier.QueueScale(HydraTime.Time, 0, 1.15f, GetPaylineCycleInterval() / 6);
            _sprite_FiveXMultiplier.QueueScale(HydraTime.Time + (GetPaylineCycleInterval() / 6f), 1.15f, 1, GetPaylineCycleInterval() / 12);
            _sprite_FiveXMultiplier.QueueFade(HydraTime.Time + GetPaylineCycleInterval(), 1, 0, 0);
        }
        #endregion

        #region Cheats
        /// <summary>
        /// While reel cheating is active, hides the bonus and snake sprites and finds the reel
        /// under the mouse. The loop leaves iReelID at 5 when the mouse is over no reel.
        /// </summary>
        public override void HandleCheatInput()
        {
            base.HandleCheatInput();
            if (!bIsCheatingReels)
            {
                return;
            }

            int iReelID;

            for (int i = 0; i < 3; ++i)
            {
                _sprites_BonusLandings[i].SetFadeLevel(0);
                _sprites_BonusPays[i].SetFadeLevel(0);
                _sprites_BonusPayParticles[i].SetFadeLevel(0);
            }
            for (iReelID = 0; iReelID < 5; iReelID++)
            {
                if (PhantomUtil.GetCurrentMouseCoord().x >= GetRectForReel(0, iReelID).x)
                {
                    if (PhantomUtil.GetCurrentMouseCoord().x <= (GetRectForReel(0, iReelID).x + GetRectForReel(0, iReelID).w))
                    {
                        break;
                    }
                }
            }
            _sprite_BonusSnakePay.SetFadeLevel(0);
            _sprite_FeatureSnakePay.SetFadeLevel(0);
            _sprite_FeatureSnakeLanding.SetFadeLevel(0);
            _sprite_BonusSnakeLanding.SetFadeLevel(0);

            if (iReelID == 5)
            {
                return;
            }
        }

        /// <summary>
        /// Registers the free-spin cheat with a table of two bonuses by five reels by one value.
        /// Only the first bonus's values are filled; the second stays 0. Then the custom buttons
        /// are added and their indexes kept for relabelling.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            int iCheatWheelBonusCount = 2;

            int[][][] grandmotherAveragesPerReelPerClump = new int[iCheatWheelBonusCount][][];

            for (int h = 0; h < iCheatWheelBonusCount; ++h)
            {
                grandmotherAveragesPerReelPerClump[h] = new int[5][];
                for (int r = 0; r < 5; ++r)
                {
                    grandmotherAveragesPerReelPerClump[h][r] = new int[1]{
                        0 // FG Spins
                    };
                }
            }

            grandmotherAveragesPerReelPerClump[0][0][0] = 37;
            grandmotherAveragesPerReelPerClump[0][1][0] = 22;
            grandmotherAveragesPerReelPerClump[0][2][0] = 41;
            grandmotherAveragesPerReelPerClump[0][3][0] = 16;
            grandmotherAveragesPerReelPerClump[0][4][0] = 120;

            pCheatWindow.ActivateFreeSpinCheat(grandmotherAveragesPerReelPerClump);
            pCheatWindow.AddCustomCheat("Number of Swords to cheat: 0", HandleCheatSnakeLady, true);
            _iSnakeLadyCheatButtonIndex = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Clump Bonus: Random", CheatToggleClumpBonusID, true);
            _iForceBonusToggleCheatButtonIndex = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Set Free Spins to 1", CheatSetFreeSpinsToOne, true);
            pCheatWindow.AddCustomCheat("Toggle Pause Respins", CheatToggleRespins, true);
        }

        /// <summary>
        /// Flips _bPauseRespins, which UpdateSpinningReelsState checks before starting a respin.
        /// </summary>
        private void CheatToggleRespins(ButtonEvent e)
        {
            _bPauseRespins = !_bPauseRespins;
        }

        /// <summary>
        /// Leaves one free spin in the current free games.
        /// </summary>
        private void CheatSetFreeSpinsToOne(ButtonEvent e)
        {
            m_iNumberOfFreeSpins = 1;
        }

        /// <summary>
        /// The math model cycles the forced poster; 0 is labelled strongman, 1 snake lady and -1
        /// random.
        /// </summary>
        private void CheatToggleClumpBonusID(ButtonEvent e)
        {
            switch (((MoonlitCarnivalMathModel)mathModel).ToggleForceClumpSymbol())
            {
                case 0:
                    pCheatWindow.SetCheatText(_iForceBonusToggleCheatButtonIndex, "Clump Bonus: Strongman");
                    break;
                case 1:
                    pCheatWindow.SetCheatText(_iForceBonusToggleCheatButtonIndex, "Clump Bonus: Snake Lady");
                    break;
                case -1:
                    pCheatWindow.SetCheatText(_iForceBonusToggleCheatButtonIndex, "Clump Bonus: Random");
                    break;
            }
        }

        /// <summary>
        /// Advances the math model's cheat sword count, places reels 0 to 4 of set 0 at positions
        /// 1, 0, 1, 0 and 120, and applies the cheat to all reels. A count of 5 outside free games
        /// is advanced once more, and the button shows the final count.
        /// </summary>
        private void HandleCheatSnakeLady(ButtonEvent e)
        {
            int iSwordsSet = ((MoonlitCarnivalMathModel)mathModel).SetSwordCountForCheating();

            HydraReelSet reelSet1 = GetReelSet(0);
            reelSet1.GetReel(0).SetReelToCheat(1);
            reelSet1.GetReel(1).SetReelToCheat(0);
            reelSet1.GetReel(0).SetReelPosition(1);
            reelSet1.GetReel(1).SetReelPosition(0);

            reelSet1.GetReel(2).SetReelToCheat(1);
            reelSet1.GetReel(3).SetReelToCheat(0);
            reelSet1.GetReel(2).SetReelPosition(1);
            reelSet1.GetReel(3).SetReelPosition(0);

            int iPosition = 120;
            reelSet1.GetReel(4).SetReelToCheat(iPosition);
            reelSet1.GetReel(4).SetReelPosition(iPosition);
            reelSet1.CheatAllReels(reelSet1.GetAllReelPositions());
            reelSet1.SetReelsToCheat();
            if (iSwordsSet == 5 && !IsDoingFreeSpins)
            {
                iSwordsSet = ((MoonlitCarnivalMathModel)mathModel).SetSwordCountForCheating();
            }
            pCheatWindow.SetCheatText(_iSnakeLadyCheatButtonIndex, "Number of Swords to cheat: " + iSwordsSet);
        }
        #endregion
    }
}
