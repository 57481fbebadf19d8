/*
 * Runs a five-reel slot game on top of HydraReelSlotGame. Its Init overrides load the asset map,
 * build the symbol sets and reel sets, and create the bonus-round objects, sprite layers and cheat
 * buttons. Each spin passes through overrides such as SpinActiveReels, HandleReelLandedEvent
 * (which chains the reel stops), ClearOverlaysAndSetSymbolTypes and AddPrePayBonusRoundsToQueue.
 * That last one picks the bonuses and stores the wheel's free-game prize in _iFreeSpinsRoundWon,
 * which doubles as a reel set ID and steers most free-spin branches. Bonus-round objects wait in
 * _bonusRounds, which InitBonus and UpdateBonus work from the front.
 */
using System;
using System.Collections.Generic;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin
{
    /// <summary>
    /// Tells IL2CPP to leave out its generated null, array-bounds and divide-by-zero checks for
    /// this class, so indexes into the three-element sprite and sample arrays must be kept in range
    /// by the game logic itself.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.
        Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.
                                 NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.
        Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.
                                 ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.
        Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.
                                 DivideByZeroChecks, false)]
    public class DragonSpinSlotGame :
        HydraReelSlotGame
    {
        /// <summary>
        /// Game-specific assets built in InitAssetBundles. The math model, coordinates, samples,
        /// sprites and render layers all come from it, so InitAssetBundles must run before any
        /// other Init override that reads it.
        /// </summary>
        private DragonSpinAssetMap _assetMap_Game;
        /// <summary>
        /// Set to Base_SetID in InitReelSets and not assigned again in this class. It names the
        /// reel set that is scanned for bonus-wheel symbols and for the picture-pay and wheel
        /// triggers.
        /// </summary>
        private int _iCurrentlyActiveReelSet;
        /// <summary>
        /// Ambient loop for the base game, created in InitCelebrations. StartStoryboardMusic,
        /// StopStoryboardMusic, UpdateTimers and InitBonus all use it, so InitCelebrations must
        /// have run before any of them.
        /// </summary>
        private AmbientMusicController ambientMusicController_Base;
        #region asset variables and sprites
        /// <summary>
        /// One renderer instance shared by every reel set except the overlay Bonus_SetID. It is
        /// created in InitPaylineConfigData with null arguments and gets its sprites in
        /// InitSymbolOverlayLayer and InitGameOverlayLayer.
        /// </summary>
        private DragonSpinPaylineRenderer _paylineRenderer;
        /// <summary>
        /// Tint of the five reel backgrounds in the base game. CalibrateFreeSpins swaps in
        /// _COLOR_LW_REELS or _COLOR_RW_REELS for the wilds prizes, and
        /// SwitchingReelSetsFromBasegameBackToNormalSpinsWithDelegates puts this one back.
        /// </summary>
        private PhantomColor _COLOR_REELS;
        private PhantomColor _COLOR_RW_REELS;
        private PhantomColor _COLOR_LW_REELS;
        /// <summary>
        /// Five reel background sprites, where index i sits behind reel i. They are also handed to
        /// the reel-blast round in InitReelBlastBaseSprites.
        /// </summary>
        private PhantomSprite[] _sprites_ReelFrameBG;
        /// <summary>
        /// Three landing-effect sprites, where index i is used for reel i+1. samples_DS_BG_Ant and
        /// _sprites_BonusTrigger follow the same pairing.
        /// </summary>
        private PhantomSprite[] _sprites_BonusLanding;
        /// <summary>
        /// Three trigger-effect sprites. InitBonusTriggered places index i over the bonus-wheel
        /// symbol on reel i+1.
        /// </summary>
        private PhantomSprite[] _sprites_BonusTrigger;
        /// <summary>
        /// Texture sprite at the centre of coordinate rect 0, sized 1 by 1.
        /// HandlePrecognitionAnimation fades it in, and InitBonusTriggered uses it to queue the
        /// second trigger sample.
        /// </summary>
        private PhantomSprite _sprite_BlackBoxBackground;
        /// <summary>
        /// Reel frame sprite. It fades out during the wheel bonus in InitBonus, is set back to full
        /// fade in CalibrateFreeSpins, and is passed to the reel-blast round.
        /// </summary>
        private PhantomSprite _sprite_ReelFrame;
        /// <summary>
        /// The logo, pearl, sheen and explosion sprites form the base-game logo group. The pearl
        /// controller and the wheel bonus get references to them, and
        /// SetBaseGamePearlSpritesVisibility hides or shows all four together around free spins.
        /// </summary>
        private PhantomSprite _sprite_Logo;
        private PhantomSprite _sprite_Logo_Pearl;
        /// <summary>
        /// Additive copy of the logo that is drawn over it. The repeating PearlSheenAnimation timer
        /// fades it in and out, and the wheel trigger stops that timer and zeroes its fade.
        /// </summary>
        private PhantomSprite _sprite_Sheen_Logo;
        private PhantomSprite _sprite_Logo_Explosion;
        /// <summary>
        /// Text sprite that shows texture_InfoTextA in the base game. For the wilds prizes
        /// SetBonusReelInPlayTexture re-textures, moves and scales it; for the other prize it is
        /// hidden with fade 0.
        /// </summary>
        private PhantomSprite _sprite_LinesInPlay;
        /// <summary>
        /// Reel plate rect whose height RenderGameOverlay overwrites every frame from the tally
        /// round's ClipPosition.y, just before it clips the TallyData layer.
        /// </summary>
        private PhantomRect rect_TallyBkgClip;
        /// <summary>
        /// Clip rect for the jackpot meters. During PearlLanding, RenderGameOverlay sets its height
        /// from the pickem round's YPositionOfClip; queuing the pearl-move bonus restores the
        /// height from rect_JackpotTallyOrigin.
        /// </summary>
        private PhantomRect rect_JackpotTallyClip;
        /// <summary>
        /// Clone of the starting jackpot clip rect, read only so its height can be copied back.
        /// </summary>
        private PhantomRect rect_JackpotTallyOrigin;
        #endregion
        /// <summary>
        /// Started for 150 at the start of each free spin in SpinActiveReels. During free spins,
        /// DoSkillStop does nothing until this timer reports finished.
        /// </summary>
        private HydraTimer _timer_SkillStopping;
        #region bonus stuff
        /// <summary>
        /// Bonus ID taken from GetCurrentBonusID in InitBonusTriggered. InitBonus and
        /// RenderGameOverlay branch on it, and it keeps the last bonus until the next trigger.
        /// </summary>
        private int _iCurrentBonus;
        /// <summary>
        /// Queue of round objects, run front first by InitBonus and UpdateBonus. Entries are added
        /// in the same order as their BonusInformation, so each info and its object line up. The
        /// Delay and free-games infos are queued with no object here, and InitBonus does not touch
        /// this list for Delay.
        /// </summary>
        private List<IDragonSpinBonusRound> _bonusRounds;
        /// <summary>
        /// Free-game prize picked by the math model when the wheel bonus triggers. It is also used
        /// directly as a reel set ID by pListReelSets.At and SetActiveReelSet, so each wilds prize
        /// value must equal the ID of its reel set.
        /// </summary>
        private int _iFreeSpinsRoundWon;
        /// <summary>
        /// Reusable bonus descriptions, filled once in InitBonusObjects and queued again each time
        /// their bonus triggers.
        /// </summary>
        private BonusInformation _bonusInfo_PicturePay;
        private BonusInformation _bonusInfo_PearlMove;
        private BonusInformation _bonusInfo_WheelSpin;
        private BonusInformation _bonusInfo_FreeGames;
        private BonusInformation _bonusInfo_Tally;
        private BonusInformation _bonusInfo_Delay;
        /// <summary>
        /// Round objects built once in InitBonusObjects. The same instances are added to
        /// _bonusRounds again each time their bonus triggers.
        /// </summary>
        private DragonSpinPicturePay _bonusRound_PicturePay;
        private DragonSpinPearlController _bonusRound_PearlController;
        private DragonSpinWheelBonus _bonusRound_WheelSpin;
        private DragonSpinPlacingWildBonus _bonusRound_PlacingWilds;
        private DragonSpinReelBlastBonusRound _bonusRound_ReelBlast;
        /// <summary>
        /// Media controllers for the two wilds prizes. AddPrePayBonusRoundsToQueue plugs one of
        /// them into _bonusRound_PlacingWilds as its MediaController.
        /// </summary>
        private DragonSpinLockingWildMediaController _mediaController_Locking;
        private DragonSpinRainingWildMediaController _mediaController_Raining;
        private DragonSpinJackpotPickemBonusRound _bonusRound_JackpotPickem;
        private DragonSpinTallyBonusRound _bonusRound_Tally;
        #endregion
        /// <summary>
        /// Symbol sets indexed by the five IDs passed to CreateSymbolsForRegularSet. Reel sets
        /// reach them through GetReelSetID, not by their own ID.
        /// </summary>
        private HydraSymbol[][] _symbols;

        /// <summary>
        /// Cheat-window button indexes returned by CreateCustomCheatButton. They are used later to
        /// change each button's text and colour.
        /// </summary>
        private int _iCheatID_ToggleOverlay;
        /// <summary>
        /// Symbol index for the picture-pay cheat. It stays at -1 until the first press, which
        /// moves it to 0.
        /// </summary>
        private int _iCheatedSymbol;
        private int _iCheatID_CycledSymbol;
        private int _iCheatID_ToggleFourByThree;
        private int _iCheatedID_CycleWheelPrize;
        private int _iCheatID_ForcePearl;
        private int _iCheated_WheelPrize;
        private int _iCheateID_Raining;
        private int _iCheatID_Locking;
        private int _iCheatID_JackpotWon;
        /// <summary>
        /// One stop position per reel, copied into the free-spin cheat table by GenerateFreeSpins.
        /// </summary>
        private int[] _iCheatStops;
        /// <summary>
        /// Passed to the math model along with the picture-pay cheat. It starts true to match its
        /// button, which is created switched on.
        /// </summary>
        private bool _bIsFourByThree;
        /// <summary>
        /// Wheel-prize cheat flags passed to FreeGamePick. CycleWheelPrize leaves at most one of
        /// them true.
        /// </summary>
        private bool _bShouldFireReelBlast;
        private bool _bShouldFireLockingwilds;
        private bool _bShouldFireRainingWilds;
        /// <summary>
        /// State of the pearl-landing cheat cycle in CycleForcePearlLanding, holding one of the
        /// ReelsDragonSpin values.
        /// </summary>
        private int _iCheatedPearlReel;
        /// <summary>
        /// Jackpot cheat level: -1 means none is forced, and 0 to 4 step through the levels in
        /// CycleJackpotCheats.
        /// </summary>
        private int _iCheatedJackpotLevel;
        /// <summary>
        /// Wilds count shared by the raining and locking cheats. The raining cycle keeps it between
        /// 2 and 10; the locking cycle caps it by the free spins left.
        /// </summary>
        private int _iCheatedWilds;
        /// <summary>
        /// Count of reels landed so far this spin that hold a bonus-wheel symbol. GetReelStopDelay
        /// raises it, ResetSpinBasedVariables resets it to 0, and it is compared with the reel ID
        /// to pick anticipation effects.
        /// </summary>
        private int iBonusSymbolsLanded;
        /// <summary>
        /// Set by a precognition animation and held until the next spin's reset. While it is set,
        /// OkayToDoSkillStop refuses.
        /// </summary>
        private bool bPrecogAnimating;

        /// <summary>
        /// Does nothing beyond the base constructor; all setup happens in the Init overrides.
        /// </summary>
        public DragonSpinSlotGame():base()
        {
        }
        /// <summary>
        /// Keeps the base handling, then builds the game asset map from the bundle keyed
        /// DragonSpin.unity3d. The dictionary indexer throws KeyNotFoundException if that bundle
        /// was not loaded.
        /// </summary>
        public override void InitAssetBundles(
            Dictionary<string, PhantomAssetBundle> pLoadedBundles,
            int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            _assetMap_Game = new DragonSpinAssetMap(
                pLoadedBundles["DragonSpin.unity3d"],
                stageWidth, stageHeight);
        }
        /// <summary>
        /// Sets bet and cheat defaults before any assets exist: 30 paylines, all of them bet, a
        /// feature bet of 20, the configured default bet per line, and a first-reel spin duration
        /// of 750 that SpinActiveReels later overwrites.
        /// </summary>
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();

            m_iNumberOfPaylines = 30;
            m_iFeatureBet = 20;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
            fFirstReelSpinDuration = 750.0f;
            // -1 marks the picture-pay, pearl and jackpot cheats as off.
            _iCheatedSymbol = -1;
            _iCheatedPearlReel = -1;
            _iCheatedJackpotLevel = -1;
            _iCheated_WheelPrize = 0;
            _iCheatedWilds = 0;
            _bIsFourByThree = true;
            _bShouldFireReelBlast = false;
            _bShouldFireLockingwilds = false;
            _bShouldFireRainingWilds = false;
            // Allocates a timer and keeps the timer object itself, so later code starts and polls
            // it without going through the handle.
            int hTimerSkillStopping = HydraTime.InitializeTimer();
            _timer_SkillStopping =
                HydraTime.GetHydraTimerByID(hTimerSkillStopping);
        }
        /// <summary>
        /// Runs once assets are loaded. It copies the reel plate rect for the tally clip and sets
        /// up the jackpot clip rect and its origin.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            _assetMap_Game.SetUpSpinningBar(new int[]{1,0,2});
            rect_TallyBkgClip = _assetMap_Game.Coords.GetRect((int)GameCoordinateOptions.ReelPlate);
            // The origin is cloned so that AddPrePayBonusRoundsToQueue can restore the height
            // after RenderGameOverlay has been rewriting this rect.
            rect_JackpotTallyClip = new PhantomRect(.001f, .001f, 1f, 1f);
            rect_JackpotTallyOrigin = rect_JackpotTallyClip.Clone();
        }

        /// <summary>
        /// Builds the bonus descriptions and round objects, then appends the reel-blast reel sets.
        /// It reads _symbols, pListReelSets positions 0 and 1, and mathModel, so InitSymbolLists,
        /// InitReelSets and InitMathModel must have run first. InitPhantomSprites calls it before
        /// building any sprite layer, because those layers call into these objects.
        /// </summary>
        private void InitBonusObjects()
        {
            _bonusRounds = new List<IDragonSpinBonusRound>();
            _bonusInfo_PicturePay = new BonusInformation();
            _bonusInfo_PearlMove = new BonusInformation();
            _bonusInfo_FreeGames = new BonusInformation();
            _bonusInfo_WheelSpin = new BonusInformation();
            _bonusInfo_Tally = new BonusInformation();
            _bonusInfo_Delay = new BonusInformation();
            // Every generic info gets its bonus ID here. WheelSpin and Delay are the only ones
            // given a nonzero first float value: 1750 and 1000.
            BonusInformationFactory.CreateGenericInfo(
                _bonusInfo_PicturePay, (int)BonusRoundsDragonSpin.PicturePay,
                0f, 0f);
            BonusInformationFactory.CreateGenericInfo(
                _bonusInfo_PearlMove, (int)BonusRoundsDragonSpin.Pearl,
                0f, 0f);
            BonusInformationFactory.CreateGenericInfo(
                _bonusInfo_WheelSpin, (int)BonusRoundsDragonSpin.WheelLanding,
                1750f, 0f);
            BonusInformationFactory.CreateGenericInfo(
                _bonusInfo_Tally, (int)BonusRoundsDragonSpin.ScatterTally,
                0f, 0f);
            BonusInformationFactory.CreateGenericInfo(
                _bonusInfo_Delay, (int)BonusRoundsDragonSpin.Delay,
                1000f, 0f);
            // The free-games info is made by the free-spins factory and then given the number of
            // initial spins that the math model grants.
            BonusInformationFactory.CreateGenericFreeSpinsInfo(
                _bonusInfo_FreeGames,
                (int)BonusRoundsDragonSpin.InitialFreeSpinAward);
            _bonusInfo_FreeGames.iFreeSpinCount =
                _assetMap_Game.mathModel.GetNumberOfInitialFreeSpins(
                    (int)
                    BonusRoundsDragonSpin.
                    InitialFreeSpinAward);

            _bonusRound_PicturePay = new DragonSpinPicturePay(_assetMap_Game, bInstaSpinsEnabled);
            // The pearl controller is handed the reel set at list position 1, and the reel-blast
            // round gets the sets at positions 0 and 1, as InitReelSets left them.
            _bonusRound_PearlController = new DragonSpinPearlController(_assetMap_Game, pListReelSets.At(1), bInstaSpinsEnabled);
            _bonusRound_PlacingWilds = new DragonSpinPlacingWildBonus();
            _bonusRound_ReelBlast = new DragonSpinReelBlastBonusRound(_assetMap_Game, pListReelSets.At(0), pListReelSets.At(1), bInstaSpinsEnabled);

            _bonusRound_WheelSpin = new DragonSpinWheelBonus(
                assetMap_HydraBase, _assetMap_Game, bInstaSpinsEnabled);
            _bonusRound_JackpotPickem =
                new DragonSpinJackpotPickemBonusRound(_assetMap_Game,
                                                        _assetMap_Game.mathModel,
                                                        bInstaSpinsEnabled,
                                                        assetMap_HydraBase.pTexture_coloredBox);
            _bonusRound_Tally=new DragonSpinTallyBonusRound(_assetMap_Game,assetMap_HydraBase, 25, 10);
            _mediaController_Locking = new DragonSpinLockingWildMediaController(_assetMap_Game);
            _mediaController_Raining = new DragonSpinRainingWildMediaController(_assetMap_Game);
            // Free spins reel sets
            int numPaylines = 0;

            // Payline shapes and colours are read again from the same text asset and passed to
            // each multi reel set below.
            pPaylineConfigData =
                new PaylineConfigData(_assetMap_Game.GetTextAssetData("DragonSpinPaylineConfigData"));
            // Index 7 builds the tall main set, and the lower indexes starting at
            // ReelBlast_1x_SetID build multi sets. They are appended after the sets from
            // InitReelSets, and other code fetches them with pListReelSets.At(ID), which treats
            // the ID as a list position.
            for (int i = (int) SlotReelSetDragonSpin.ReelBlast_1x_SetID; i < 8; ++i)
            {
                if (i < 7)
                {
                    pListReelSets.Add(
                    _bonusRound_ReelBlast.InitMultiReelSet(
                        i, m_iBetPerLine, m_iPaylinesBetCount, _symbols[GetReelSetID(i)],
                        pPaylineConfigData.GetPaylineShapes(),
                        pPaylineConfigData.GetPaylineColors(),
                        (mathModel as HydraPhantomMathModel).
                            GetReelProbsForSet(i), numPaylines));

                    // The count passed to each multi set grows by 30, so successive sets receive
                    // 0, 30, 60 and so on.
                    numPaylines += 30;
                }
                else
                {
                    // The tall set is created under ReelBlast_Main_SetID and receives the whole
                    // math model in addition to its reel probabilities.
                    pListReelSets.Add(
                        _bonusRound_ReelBlast.InitTallReelSet(
                            (int)SlotReelSetDragonSpin.
                            ReelBlast_Main_SetID, m_iBetPerLine,
                            m_iPaylinesBetCount,
                            _symbols[GetReelSetID(i)],
                            (mathModel as HydraPhantomMathModel).
                                GetReelProbsForSet(i),
                            mathModel as HydraPhantomMathModel));
                }

            }
        }

        /// <summary>
        /// Keeps the pickem round's bet per line and total bet in step with the game, because that
        /// round holds its own copies, first set in InitGameOverlayLayer.
        /// </summary>
        public override void SetBetPerLine(long lNewBetPerLineAmount)
        {
            base.SetBetPerLine(lNewBetPerLineAmount);

            _bonusRound_JackpotPickem.BetPerLine = m_iBetPerLine;
            _bonusRound_JackpotPickem.TotalBetAmount = GetTotalBetAmount(true);
        }

        /// <summary>
        /// Configures the celebration manager and the base ambient music. The manager is
        /// constructed as DragonSpinsCelebrations, so the casts to that type below always succeed.
        /// </summary>
        public override void InitCelebrations()
        {
            // The nine win amounts pair by position with the nine countup durations. For example,
            // the amount 25 goes with 2165, and 1000 goes with 80172.
            int[] aThreshholds =
            {0, 25, 97, 161, 281, 520, 800, 1000, 10000000};
            float[] aDurations = {959.0f, 2165.0f, 2600.0f, 4381.0f, 9707.0f, 26107.0f, 35000.0f, 80172.0f, 160922.0f};

            PhantomSample[] aLowResBangup =
            {
                _assetMap_Game.sample_DS_BG_CR_V2
            };
            PhantomSample[] aLowResBangDown =
            {
                _assetMap_Game.sample_DS_BG_CR_End_V2
            };
            PhantomSample[] aBangOutSamples =
            {
                _assetMap_Game.sample_Tally_TransOut_Bangup_Low,
                _assetMap_Game.sample_Tally_TransOut_Bangup_Med,
                _assetMap_Game.sample_Tally_TransOut_Bangup_Mega
            };
            HydraSlotCelebrations slotCelebrationManager = new DragonSpinsCelebrations(ShowAsCash);
            slotCelebrationManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);

            slotCelebrationManager.SetThreshold(0, 0f);
            slotCelebrationManager.SetThreshold(1, 10f);
            slotCelebrationManager.SetThreshold(2, 25f);

            slotCelebrationManager.SetWinAmountsAndCountupDurations(aThreshholds, aDurations);
            slotCelebrationManager.SetBangupFadeOutDuration(1500f);
            slotCelebrationManager.InitBaseSamples(aLowResBangup, aLowResBangDown);
            slotCelebrationManager.SetDoesBangupLoop(true);

            // Both coin particle systems are set to loop and are registered under the BaseCoins
            // and BaseBlingin IDs.
            _assetMap_Game.particle_Coins.SetLoops(true);
            _assetMap_Game.particle_CoinsAndGems.SetLoops(true);

            slotCelebrationManager.AddMainParticleSystem(_assetMap_Game.particle_Coins, ((int) ParticleSystemDragonSpin.BaseCoins));
            slotCelebrationManager.AddMainParticleSystem(_assetMap_Game.particle_CoinsAndGems, ((int) ParticleSystemDragonSpin.BaseBlingin));

            slotCelebrationManager.SetDoesBangupLoop(true);
            slotCelebrationManager.SetBetPerLine(m_iBetPerLine);

            (slotCelebrationManager as DragonSpinsCelebrations).InitFreeSpinSamples(_assetMap_Game.sample_DS_LW_FGLoop,_assetMap_Game.sample_RB_FG_CreditSync, _assetMap_Game.sample_RB_FG_CreditStop);
            (slotCelebrationManager as DragonSpinsCelebrations).SetTransOutOfFreeSpinsBangUps(aBangOutSamples,_assetMap_Game.sample_RaDS_FG_Rackjamb_Out);
            // Handed to the base only after every setting above, including the free-spin samples,
            // has been applied.
            pSlotCelebrationManager = slotCelebrationManager;
            ambientMusicController_Base = new AmbientMusicController(_assetMap_Game.sample_DS_BG_loop_V2, 500f, 5000f);
            // The controller's default fader is replaced with a continuous-play fader for the same
            // loop sample.
            ambientMusicController_Base.FadeController = new ContinuousPlayAmbientFader(_assetMap_Game.sample_DS_BG_loop_V2);
        }

        /// <summary>
        /// Swaps in the asset map's math model. Later casts of mathModel to DragonSpinMathModel and
        /// HydraPhantomMathModel act on this object.
        /// </summary>
        public override void InitMathModel()
        {
            base.InitMathModel();
            mathModel = _assetMap_Game.mathModel;
        }

        /// <summary>
        /// Creates the shared payline renderer with null arguments. Its sprites are added later, in
        /// InitSymbolOverlayLayer and InitGameOverlayLayer.
        /// </summary>
        protected override void InitPaylineConfigData()
        {
            base.InitPaylineConfigData();
            _paylineRenderer = new DragonSpinPaylineRenderer(null, null);
        }

        #region HydraSymbol creation
        /* HydraSymbols are the things that get added to the reels.
         * 
         * HydraSymbols will be symbol images that are loaded from bundles
         */

        protected override void InitSymbolLists()
        {
            // Builds five symbol sets, one for each ID passed below. The LW_SetID slot uses the
            // wheel-landing symbol size and the others use the regular size. CreateTallSymbols
            // runs last because it decorates one of these sets.
            _symbols = new HydraSymbol[5][];
            PhantomRect coordinatesRectForRegularSymbolSet =
                _assetMap_Game.Coords.GetRect((
                    int)SymbolCoordsRectsDragonSpin.RegularReelSets_All);
            PhantomRect coordinatesRectBonusWheel =
                _assetMap_Game.Coords.GetRect((
                    int)SymbolCoordsRectsDragonSpin.WheelLandingSymbols_All);

            CreateSymbolsForRegularSet((int) SlotReelSetDragonSpin.Base_SetID,
                                       coordinatesRectForRegularSymbolSet.h,
                                       coordinatesRectForRegularSymbolSet.w);

            CreateSymbolsForRegularSet((int) SlotReelSetDragonSpin.Bonus_SetID,
                       coordinatesRectForRegularSymbolSet.h,
                       coordinatesRectForRegularSymbolSet.w);

            CreateSymbolsForRegularSet((int) SlotReelSetDragonSpin.RW_SetID,
                                       coordinatesRectForRegularSymbolSet.h,
                                       coordinatesRectForRegularSymbolSet.w);
            CreateSymbolsForRegularSet((int) SlotReelSetDragonSpin.LW_SetID,
                                       coordinatesRectBonusWheel.h,
                                       coordinatesRectBonusWheel.w);
            CreateSymbolsForRegularSet((int) SlotReelSetDragonSpin.ReelBlast_1x_SetID,
                           coordinatesRectForRegularSymbolSet.h,
                           coordinatesRectForRegularSymbolSet.w);
            CreateTallSymbols();
        }

        /// <summary>
        /// Fills _symbols[iReelSetID] with one HydraSymbol per symbol type, using that set's tile
        /// maps and the given size. Every symbol starts with render behaviour off, animation off
        /// and fading controlled by the reel set; the bonus-wheel, blank and wild types then get
        /// their own settings.
        /// </summary>
        private void CreateSymbolsForRegularSet(int iReelSetID,
            float fSymbolHeight,
            float fSymbolWidth)
        {
            int iSymbolCount = (int) SymbolTypesDragonSpin.TotalSymbolTypes;
            HydraSymbol symbol = null;
            // Assigning a new array replaces any symbols built earlier for this ID.
            _symbols[iReelSetID] = new HydraSymbol[iSymbolCount];
            for (int i = 0; i < iSymbolCount; ++i)
            {
                symbol =
                    new HydraSymbol(i,
                                    _assetMap_Game.animatingTileMaps_symbols[
                                        iReelSetID][i], fSymbolWidth,
                                    fSymbolHeight);
                symbol.SetRenderBehavior(false, false);
                // Pays come from the math model by symbol index.
                symbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                symbol.SetAnimationEnabled(false);
                symbol.SetReelSetAlsoControlsFadeLevel(true);

                // Only the bonus-wheel symbol gets a hit animation plus the scatter and bonus
                // flags. SetupPostSpinVariables finds it through IsBonusSymbol.
                if (i == ((int) SymbolTypesDragonSpin.BonusWheelSymbol))
                {
                    AnimatingAEComposition symbolHitComposition =
                        _assetMap_Game.GetAeComposition(
                            "BG_SYM_BNS_Pay_AECompData");
                    symbol.SetAECompAsSymbolAnimation(symbolHitComposition);
                    symbol.SetRenderBehavior(true, true);
                    symbol.SetIsScatterSymbol(true);
                    symbol.SetIsBonusSymbol(true);
                    symbol.SetWildBehavior(false, false);
                }
                else if (i == ((int) SymbolTypesDragonSpin.BlankSymbol))
                {
                    symbol.SetRenderBehavior(false, false);
                    // The blank symbol's pays are overwritten with those of math model entry 12.
                    symbol.SetSymbolPay(mathModel.GetHydraSymbolPays(12));
                    symbol.SetAnimationEnabled(false);
                    symbol.SetWildBehavior(false, false);
                }
                else if (i == ((int) SymbolTypesDragonSpin.WildSymbol))
                {
                    // Wilds get both wild flags; every other type keeps the defaults set above.
                    symbol.SetWildBehavior(true, true);
                }

                _symbols[iReelSetID][i] = symbol;
            }
        }

        /// <summary>
        /// Gives each of the first five symbols, in the set that GetReelSetID maps
        /// ReelBlast_Main_SetID to, a Clone of the tall-symbol composition at the same index. The
        /// loop variable reel indexes symbols in that set, and symbols from index 5 up are left as
        /// they are.
        /// </summary>
        private void CreateTallSymbols()
        {
            HydraSymbol symbol;

            AnimatingAEComposition animComp;
            for (int reel = 0;
                reel < _symbols[GetReelSetID((int) SlotReelSetDragonSpin.ReelBlast_Main_SetID)].
                Length;
                ++reel)
            {
                symbol =
                    _symbols[
                        GetReelSetID((int) SlotReelSetDragonSpin.ReelBlast_Main_SetID)]
                    [reel];
                if (reel < 5)
                {
                    animComp =
                        _assetMap_Game.aecomp_TallSymbols[reel].Clone();

                    symbol.SetAECompAsSymbolAnimation(animComp);
                }
            }
        }


        /// <summary>
        /// Maps a reel set ID to the _symbols slot whose images that set uses. RW_SetID shares
        /// Base_SetID's images, LW_SetID uses Bonus_SetID's, the three multi reel-blast sets use
        /// RW_SetID's, Bonus_SetID uses ReelBlast_1x_SetID's, and any other ID uses LW_SetID's. For
        /// example, the LW reel set draws from the slot that CreateSymbolsForRegularSet filled for
        /// Bonus_SetID at the regular size.
        /// </summary>
        private int GetReelSetID(int iReelSetID)
        {
            switch (iReelSetID)
            {
                case ((int) SlotReelSetDragonSpin.Base_SetID):
                case ((int) SlotReelSetDragonSpin.RW_SetID):
                    return (int) SlotReelSetDragonSpin.Base_SetID;
                case ((int) SlotReelSetDragonSpin.LW_SetID):
                    return (int) SlotReelSetDragonSpin.Bonus_SetID;
                case ((int) SlotReelSetDragonSpin.ReelBlast_1x_SetID):
                case ((int) SlotReelSetDragonSpin.ReelBlast_2x_SetID):
                case ((int) SlotReelSetDragonSpin.ReelBlast_3x_SetID):
                    return (int) SlotReelSetDragonSpin.RW_SetID;
                case ((int) SlotReelSetDragonSpin.Bonus_SetID):
                    return (int) SlotReelSetDragonSpin.ReelBlast_1x_SetID;
                default:
                    return (int) SlotReelSetDragonSpin.LW_SetID;
            }
        }
        #endregion

        /// <summary>
        /// Builds reel sets for IDs 0 through LW_SetID in ID order; the reel-blast sets are added
        /// later in InitBonusObjects. The loop bound of 8 also covers those later IDs, but nothing
        /// is built for them here.
        /// </summary>
        protected override void InitReelSets()
        {
            _iCurrentlyActiveReelSet = (int) SlotReelSetDragonSpin.Base_SetID;

            pPaylineConfigData =
                new PaylineConfigData(_assetMap_Game.GetTextAssetData("DragonSpinPaylineConfigData"));
            for (int i = 0; i < 8; ++i)
            {
                if (i <= (int) SlotReelSetDragonSpin.LW_SetID)
                {
                    InitReelSet(i, m_iBetPerLine,
                                _symbols[GetReelSetID(i)],
                                pPaylineConfigData.GetPaylineShapes(),
                                pPaylineConfigData.GetPaylineColors(),
                                (mathModel as DragonSpinMathModel).
                                    GetReelProbsForSet(i));
                }

            }
            // Leaves the overlay Bonus_SetID active and visible after building.
            // ResetSpinBasedVariables and the overlay cheat change its active flag later.
            pListReelSets.At((int) SlotReelSetDragonSpin.Bonus_SetID).SetIsActive(true);
            pListReelSets.At((int) SlotReelSetDragonSpin.Bonus_SetID).SetIsVisible(true);
        }
        /// <summary>
        /// Builds one five-reel set with three rows per reel and appends it to pListReelSets.
        /// Base_SetID and Bonus_SetID start active and visible, and the rest start hidden until a
        /// free-game prize switches them on. Bonus_SetID is the overlay: it gets no payline
        /// renderer, clears its winning lines and does not broadcast line info.
        /// </summary>
        protected override void InitReelSet(int reelSetID,
                                            long betPerLine,
                                            HydraSymbol[] symbols,
                                            int[][] paylines,
                                            PhantomColor[] paylineColors,
                                            int[][] reelProbs)
        {
            bool bIsRegularReelSet =
                reelSetID == (int) SlotReelSetDragonSpin.Base_SetID
                || reelSetID == (int) SlotReelSetDragonSpin.Bonus_SetID;
            bool bIsOverlayReelSet =
                reelSetID == (int) SlotReelSetDragonSpin.Bonus_SetID;

            // Bounce height as a fraction: 28/576, about 0.049.
            float bounceHeight = 28f/576f;
            HydraReelSet theNewReelSet = new HydraReelSet(true);
            theNewReelSet.SetNumberOfReels(5);
            theNewReelSet.AttachHandleReelLandedEventDelegate(
                HandleReelLandedEvent);
            theNewReelSet.AttachOnBounceFinishedDelegate(
                OnBounceFinished);
            theNewReelSet.AttachPaylineShapes(paylines);
            theNewReelSet.AttachPaylineColors(paylineColors);
            theNewReelSet.SetReelSetID(reelSetID);
            theNewReelSet.SetBetPerLine(betPerLine);
            theNewReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            theNewReelSet.AttachGetMultiplierForPayoutDelegate(
                GetMultiplierForPayout);
            // Every set except the overlay shares the one payline renderer.
            if (reelSetID != (int) SlotReelSetDragonSpin.Bonus_SetID)
            {
                theNewReelSet.AttachPaylineRenderer(GetPaylineRenderer());
            }

            // The overlay's resort delegate empties the list, while every other set sorts its
            // lines by credits.
            if (bIsOverlayReelSet)
            {
                theNewReelSet.AttachResortWinningLinesDelegate(
                ScrapMyWinningLinesAndReturnNothing);
            }
            else
            {
                theNewReelSet.AttachResortWinningLinesDelegate(
                    ResortWinningLines);
            }

            // The five reels the set was given above: GetNumberOfReels counts the reels added,
            // none yet.
            for (int i = 0;
                i < 5;
                ++i)
            {
                // Reel i takes its own probability row reelProbs[i], three visible rows and the
                // rect Reel1 + i, so the reel rect coordinate IDs must be consecutive.
                HydraSlotReel hydraNewReel =
                    new HydraSlotReel(i, symbols, reelProbs[i],
                                          3, _assetMap_Game.Coords.
                                                       GetRect((int)
                                                       SymbolCoordsRectsDragonSpin.
                                                           Reel1 + i),
                                          true);
                // Overlay reels get no stop sound. Every other set gets sample_Set3_ReelStop_1,
                // whichever branch of the condition applies.
                if (reelSetID != (int) SlotReelSetDragonSpin.Bonus_SetID)
                {
                    hydraNewReel.SetReelStopSound(bIsRegularReelSet ?
                                                      _assetMap_Game.sample_Set3_ReelStop_1:
                                                      _assetMap_Game.sample_Set3_ReelStop_1);
                }

                hydraNewReel.SetBounceHeight(bounceHeight, 0, 0);
                hydraNewReel.SetBounceEnabled(true);
                hydraNewReel.SetStandardReelSpinSpeed(2.2f/1000f);
                hydraNewReel.SetDoesReelWindUpBeforeSpinning(false);
                hydraNewReel.SetUseDirectSymbolSizeOption(true);
                hydraNewReel.SetAlwaysAdjustReelWhenStopping(true);
                theNewReelSet.Add(hydraNewReel);
            }
            // Fading starts out steered by the render transform. InitBonus and the return to base
            // spins switch this off on the base set before fading single symbols.
            theNewReelSet.SetFadingControlledByRenderTransform(true);
            theNewReelSet.SetIsActive(bIsRegularReelSet);
            theNewReelSet.SetIsVisible(bIsRegularReelSet);
            // Only non-overlay sets broadcast line info.
            theNewReelSet.SetDoBroadcastLineInfo(!bIsOverlayReelSet);

            theNewReelSet.SetMathModel(_assetMap_Game.mathModel);
            theNewReelSet.UsesPayoutEvaluator = false;
            theNewReelSet.Init();
            // Appending sets the reel set's list position, which other code uses as its ID.
            pListReelSets.Add(theNewReelSet);
        }

        /// <summary>
        /// Returns the shared renderer built in InitPaylineConfigData.
        /// </summary>
        private HydraPaylineRenderer GetPaylineRenderer()
        {
            return _paylineRenderer;
        }

        /// <summary>
        /// Copies the lines into a new list and sorts that copy with SortHighestToLowest. The
        /// caller's list keeps its order, though both lists hold the same WinningLineInfo objects.
        /// </summary>
        public override PhantomArrayList<WinningLineInfo> ResortWinningLines(
            PhantomArrayList<WinningLineInfo> pList_Lines)
        {
            PhantomArrayList<WinningLineInfo> pNewWinningLines =
                new PhantomArrayList<WinningLineInfo>();
            PhantomArrayList<WinningLineInfo> pSortThese =
                pList_Lines;
            for (int i = 0;
                i < pSortThese.Count;
                ++i)
            {
                pNewWinningLines.Add(pSortThese[i]);
            }
            pNewWinningLines.Sort(SortHighestToLowest);
            return pNewWinningLines;
        }

        // The overlay reel set reports no winning lines of its own
        private PhantomArrayList<WinningLineInfo> ScrapMyWinningLinesAndReturnNothing(
            PhantomArrayList<WinningLineInfo> pList_Lines)
        {
            // Clears the caller's list in place and returns the same instance, so anything else
            // holding that list also sees it empty.
            pList_Lines.Clear();
            return pList_Lines;
        }

        /// <summary>
        /// Orders by creditsWon from high to low, then by paylineIndex from low to high. For
        /// example, lines worth 50 and 20 sort with 50 first, and two 20-credit lines on paylines 3
        /// and 7 sort with payline 3 first.
        /// </summary>
        private int SortHighestToLowest(
            WinningLineInfo firstWinningLine,
            WinningLineInfo secondWinningLine)
        {
            if (firstWinningLine.creditsWon > secondWinningLine.creditsWon)
            {
                return -1;
            }
            else if (firstWinningLine.creditsWon
                     < secondWinningLine.creditsWon)
            {
                return 1;
            }
            else if (firstWinningLine.paylineIndex
                     < secondWinningLine.paylineIndex)
            {
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Chains the reel stops: when reel N lands, reel N+1 of the same set is stopped after the
        /// GetReelStopDelay wait, until the last reel has landed. When the next reel is index 5,
        /// which only happens in a set of more than five reels, reel 1 of the set at list position
        /// 1 is also stopped with the same delay.
        /// </summary>
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            HydraReelSet curReelSet =
                GetReelSet(reelSetID);
            int currentReel =
                reelID + 1;
            // Called before the last-reel test, so bonus symbols on the final reel are still
            // counted.
            float delay = GetReelStopDelay(reelSetID, reelID);
            if (currentReel != curReelSet.GetNumberOfReels())
            {
                if (currentReel == 5)
                {
                    pListReelSets.At(1).StopReel(1, delay);
                }
                curReelSet.StopReel(currentReel, delay);
            }
        }

        /// <summary>
        /// Returns the wait before the next reel is stopped: 250 normally, or 1700 when reel 2
        /// lands as the second reel holding a bonus-wheel symbol. Each landed reel holding one
        /// raises iBonusSymbolsLanded, and outside a skill stop that reel's anticipation sound
        /// plays when the new count equals its ID. Trace: reel 0 empty, reels 1 and 2 each holding
        /// one gives counts 1 and 2, so reel 1 plays samples_DS_BG_Ant[0], and reel 2 plays [1] and
        /// returns 1700.
        /// </summary>
        private float GetReelStopDelay(int reelSetID, int iReelID)
        {
            HydraReelSet curReelSet =
                GetReelSet(reelSetID);
            float stopDelay = 250f;
            int onTheThisReelInTheSymbol =
                curReelSet.GetNumberOfSymbolsOnReel(iReelID,
                                                    (int) SymbolTypesDragonSpin.BonusWheelSymbol);
            if (onTheThisReelInTheSymbol > 0)
            {
                iBonusSymbolsLanded++;
                if (iBonusSymbolsLanded == iReelID && !m_bDoingSkillStop)
                {
                    // The count is at least 1 here, so iReelID is at least 1 and the sample index
                    // iReelID - 1 is at least 0.
                    _assetMap_Game.samples_DS_BG_Ant[iReelID - 1].Play();
                }

                // Extending the delay when landing on the wheel reel
                if (iBonusSymbolsLanded == 2 && iReelID == 2)
                {
                    stopDelay = 1700f;
                }
            }
            return stopDelay;
        }

        /// <summary>
        /// Runs when the bounce ends on a reel that passes the same count test as GetReelStopDelay,
        /// outside a skill stop. The bonus-wheel symbol there is faded out, and the reel's landing
        /// sprite is moved onto it, faded in and animated. Once the sprite's animation duration has
        /// passed, a second fade is queued on the symbol, and the sprite fades out 50 later. A row
        /// of -1 means this reel holds no such symbol.
        /// </summary>
        public override void OnBounceFinished(int iReelSetID,
                                              int iReelID)
        {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();

            HydraReelSet set = GetReelSet(iReelSetID);
            int row = set.GetSymbolRowOnReel(iReelID,
                                             (int)
                                             SymbolTypesDragonSpin.
                                                 BonusWheelSymbol);
            if(row != -1 && iBonusSymbolsLanded == iReelID && !m_bDoingSkillStop)
            {
                set.GetHydraSymbolImage(iReelID,
                                          row).
                    AddHydraActionToQueue(new
                                              HydraSymbolActionFadeSymbol(
                                              fStartTime, .0f, 1f, .0f,
                                              1f));

                _sprites_BonusLanding[iReelID-1].SetMidPosition(set.GetSymbolMidPosition(iReelID, row));
                _sprites_BonusLanding[iReelID-1].QueueFade(fStartTime, 0, 1);
                _sprites_BonusLanding[iReelID-1].QueueStartAnimation(fStartTime);
                // fStartTime advances only after the first fades and the animation start are
                // queued. Those begin now; the follow-up fades begin after the animation duration.
                fStartTime += _sprites_BonusLanding[iReelID-1].GetAEComp().GetAnimationDuration(-1, -1, -1);
                set.GetHydraSymbolImage(iReelID, row).AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(fStartTime, 0f, 0f, 1, 1));
                _sprites_BonusLanding[iReelID-1].QueueFade(fStartTime +50f, 1, 0);
            }
        }

        /// <summary>
        /// Resets state for each spin: it clears the landing count and the precognition flag,
        /// empties the pearl positions that ClearOverlaysAndSetSymbolTypes fills, and stops the
        /// picture-pay sound. In the base game it also turns the overlay set back on if the toggle
        /// cheat left it off. During raining or locking wild free spins it returns the wilds cheat
        /// to its starting value (2 or 0) and resets that button.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            iBonusSymbolsLanded = 0;
            bPrecogAnimating = false;
            _bonusRound_PearlController.symbolPositions_Pearls.Clear();
            _bonusRound_PicturePay.StopSound();
            if (!IsDoingFreeSpins)
            {
                if (
                    !pListReelSets.At((int) SlotReelSetDragonSpin.Bonus_SetID).GetIsActive
                        ())
                {
                    pListReelSets.At((int) SlotReelSetDragonSpin.Bonus_SetID).SetIsActive(true);
                    pCheatWindow.SetCheatTextColor(_iCheatID_ToggleOverlay, true);
                    pCheatWindow.SetCheatText(_iCheatID_ToggleOverlay, "Toggle Overlay ReelSet On");
                }
            }
            else if (_iFreeSpinsRoundWon ==(int) BonusPrizesDragonSpin.Prize_RW_Multi)
            {
                _iCheatedWilds = 2;
                pCheatWindow.SetCheatTextColor(_iCheateID_Raining, false);
                pCheatWindow.SetCheatText(_iCheateID_Raining,
                                          "Cycle Raining # Of Wilds");
            }
            else if (_iFreeSpinsRoundWon ==(int) BonusPrizesDragonSpin.Prize_LW_Multi)
            {
                _iCheatedWilds = 0;
                pCheatWindow.SetCheatTextColor(_iCheatID_Locking, false);
                pCheatWindow.SetCheatText(_iCheatID_Locking,
                                          "Cycle Locking # Of Wilds");
            }
        }

        /// <summary>
        /// A skill stop needs the base to allow it, no precognition animation running, and the
        /// reel-blast round to allow it.
        /// </summary>
        public override bool OkayToDoSkillStop()
        {
            bool bShouldSkillStop = base.OkayToDoSkillStop();
            return bShouldSkillStop
                   && !bPrecogAnimating
                   && _bonusRound_ReelBlast.OkayToDoSkillStop();
        }

        /// <summary>
        /// In free spins, OkayToDoSkillStop is checked, then the stop waits for the 150 timer from
        /// SpinActiveReels. It then tells the placing-wilds round (for any prize but ReelBlast) or
        /// the reel-blast round, before the base stop. In the base game the base stop runs, then
        /// for reels 1 to 3 the bonus-symbol actions, landing sprites and anticipation sounds
        /// started by GetReelStopDelay and OnBounceFinished are cut off.
        /// </summary>
        public override void DoSkillStop()
        {
            if (IsDoingFreeSpins && OkayToDoSkillStop())
            {
                if (_timer_SkillStopping.IsFinished())
                {
                    if (_iFreeSpinsRoundWon != (int) BonusPrizesDragonSpin.Prize_ReelBlast)
                    {
                        _bonusRound_PlacingWilds.DoSkillStop(
                            HydraTime.Time);
                        base.DoSkillStop();
                    }
                    else if (_iFreeSpinsRoundWon == (int) BonusPrizesDragonSpin.Prize_ReelBlast)
                    {
                        _bonusRound_ReelBlast.DoSkillStop();
                        base.DoSkillStop();
                    }
                }
            }
                // Base only
            else if (!IsDoingFreeSpins)
            {
                base.DoSkillStop();
                // Stop scatter animations
                int i;
                HydraReelSet bonusSet =
                    pListReelSets.At(
                        _iCurrentlyActiveReelSet);
                // Index i here stands for reel i+1, the same pairing used by _sprites_BonusLanding
                // and samples_DS_BG_Ant.
                for (i = 0;
                    i < 3;
                    ++i)
                {
                    int row = bonusSet.GetSymbolRowOnReel((i + 1),
                                             (int)
                                             SymbolTypesDragonSpin.
                                                 BonusWheelSymbol);
                    if (row != -1)
                    {
                        bonusSet.GetHydraSymbolImage(
                        i+1, row).EndAllActions();
                    }
                    _sprites_BonusLanding[i].ClearActionsQueue();
                    _sprites_BonusLanding[i].SetFadeLevel(0);
                    _assetMap_Game.samples_DS_BG_Ant[i].Stop();
                }
            }
        }

        /// <summary>
        /// In the base game the ambient controller takes over and fFadeInTime is not used; free
        /// spins go to the base music handling.
        /// </summary>
        public override void StartStoryboardMusic(float fFadeInTime)
        {
            if (!IsDoingFreeSpins)
            {
                ambientMusicController_Base.FadeController.StopPreviousFade();
                ambientMusicController_Base.FadeInAmbience();
            }
            else
            {
                base.StartStoryboardMusic(fFadeInTime);
            }
        }

        /// <summary>
        /// The base game fades the ambience out over 12000, whatever value fFadeOutTime holds.
        /// </summary>
        public override void StopStoryboardMusic(float fFadeOutTime)
        {
            if (!IsDoingFreeSpins)
            {
                FadeOutAmbientMusic(12000);
            }
            else
            {
                base.StopStoryboardMusic(fFadeOutTime);
            }
        }

        /// <summary>
        /// Cancels any fade still in progress before starting a new one. A positive duration fades
        /// over that time; 0 or less uses the controller's own fade-out.
        /// </summary>
        private void FadeOutAmbientMusic(float fDuration=0f)
        {
            ambientMusicController_Base.FadeController.StopPreviousFade();
            if(fDuration > 0)
            {
                ambientMusicController_Base.FadeOutAmbienceOverDuration(fDuration);
            }
            else
            {
                ambientMusicController_Base.FadeOutAmbience();
            }
        }

        /// <summary>
        /// Scatter pays here include the feature bet.
        /// </summary>
        public override bool DoesScatterIncludeFeatureBet()
        {
            return true;
        }

        /// <summary>
        /// Starts the spin for every active reel set, then records analytics. The first active set
        /// spins with a chosen duration and blocks later sets from doing the same. In the base
        /// game, if that first set is list position 0 it also starts position 1, and no other set
        /// spins. In free spins the wilds prizes reset the placing-wilds round and use its start
        /// duration, ReelBlast uses the reel-blast round's duration, and later active sets spin
        /// with -1.
        /// </summary>
        public override void SpinActiveReels()
        {
            bool bCanSpinFast = true;
            bool bPlayedReelStopLo = false;

            for (int i = 0; i < pListReelSets.Size(); ++i)
            {
                // Every set gets the current insta-spin flag on each spin, whether it is active or
                // not.
                pListReelSets[i].m_bInstaSpinsEnabled = bInstaSpinsEnabled;
                if (pListReelSets[i].GetIsActive())
                {
                    if (bCanSpinFast)
                    {
                        if (!IsDoingFreeSpins)
                        {
                            bCanSpinFast = false;
                            // The base game always uses 500, replacing the 750 set in
                            // InitPreAssetVariables.
                            fFirstReelSpinDuration = 500f;
                            pListReelSets[i].
                                SpinAllReels(fFirstReelSpinDuration,
                                             mathModel);
                            // Trace: with positions 0 and 1 active, i = 0 spins both. At i = 1 the
                            // first branch is closed and the else-if needs free spins, so position
                            // 1 is not spun twice.
                            if (i == 0)
                            {
                                pListReelSets[1].
                                    SpinAllReels(fFirstReelSpinDuration,
                                                 mathModel);
                            }
                        }
                        else
                        {
                            // Restarted for each active set that reaches this branch; DoSkillStop
                            // waits on it.
                            _timer_SkillStopping.StartTimer(150f, false);
                            if (
                                _iFreeSpinsRoundWon==(int)BonusPrizesDragonSpin.Prize_LW_Multi)
                            {
                                bCanSpinFast = false;
                                // Locking wilds come from the math model's list for the upcoming
                                // spin number, m_iNumberOfFreeSpins + 1, and are placed on the
                                // prize's reel set. Start returns the first-reel duration that the
                                // set then spins with.
                                _bonusRound_PlacingWilds.
                                    ResetSpin(_assetMap_Game.mathModel.
                                                  GetLockingWildList(
                                                      m_iNumberOfFreeSpins +
                                                      1),
                                              pListReelSets.At(
                                                  _iFreeSpinsRoundWon));
                                fFirstReelSpinDuration =
                                    _bonusRound_PlacingWilds.Start(
                                        HydraTime.Time);
                                pListReelSets[i].
                                    SpinAllReels(fFirstReelSpinDuration,
                                                 mathModel);
                            }
                            else if (
                                _iFreeSpinsRoundWon==(int)BonusPrizesDragonSpin.Prize_RW_Multi)
                            {
                                bCanSpinFast = false;
                                // Raining wilds use a fresh exploding-wild list from the math
                                // model instead.
                                _bonusRound_PlacingWilds.
                                    ResetSpin(_assetMap_Game.mathModel.
                                                  CreateExplodingWildList(),
                                              pListReelSets.At(
                                                  _iFreeSpinsRoundWon));
                                fFirstReelSpinDuration =
                                    _bonusRound_PlacingWilds.Start(
                                        HydraTime.Time);
                                pListReelSets[i].
                                    SpinAllReels(fFirstReelSpinDuration,
                                                 mathModel);
                            }
                            else
                            {
                                // For ReelBlast the duration depends on the free spins count, and
                                // the round is reset once per call, however many sets pass through
                                // here.
                                fFirstReelSpinDuration =
                                    _bonusRound_ReelBlast.
                                        GetFirstReelSpinDuration(
                                            m_iNumberOfFreeSpins);
                                if (!bPlayedReelStopLo)
                                {
                                    bPlayedReelStopLo = true;
                                    _bonusRound_ReelBlast.
                                        ResetSpin();
                                }
                                // The main tall set ends this branch. If it is still spinning, its
                                // reel 0 is stopped after the duration; otherwise it starts
                                // spinning. Other reel-blast sets met before it start with -1 only
                                // when idle.
                                if (pListReelSets[i].GetReelSetID() == (int) SlotReelSetDragonSpin.ReelBlast_Main_SetID)
                                {
                                    bCanSpinFast = false;
                                    if (pListReelSets[i].AnyReelIsSpinning())
                                    {
                                        pListReelSets[i].StopReel(0,
                                                                  fFirstReelSpinDuration);
                                    }
                                    else
                                    {
                                        pListReelSets[i].
                                            SpinAllReels(fFirstReelSpinDuration,
                                                         mathModel);
                                    }
                                }
                                else if (!pListReelSets[i].
                                              AnyReelIsSpinning())
                                {
                                    pListReelSets[i].SpinAllReels(-1f,
                                                                  mathModel);
                                }
                            }
                        }
                    }
                    else if(IsDoingFreeSpins)
                    {
                        // In free spins, active sets after the first spin with -1.
                        pListReelSets[i].SpinAllReels(-1f, mathModel);
                    }
                }
            }
            RecordSlotAnalyticsThisSpin();
        }

        /// <summary>
        /// Lets the reel-blast round clean up before a spin, but only during ReelBlast free spins.
        /// </summary>
        public override void PreSpinCleanUp()
        {
            base.PreSpinCleanUp();
            if (IsDoingFreeSpins
                && _iFreeSpinsRoundWon ==(int)BonusPrizesDragonSpin.Prize_ReelBlast)
            {
                _bonusRound_ReelBlast.PreSpinCleanUp();
            }
        }

        /// <summary>
        /// After each spin the pearl cheat is set to TwoPearls and cycled once. In
        /// CycleForcePearlLanding that moves it to None, labelled No Pearls, with both math-model
        /// pearl cheats off. The jackpot cheat goes back to random.
        /// </summary>
        protected override void PostSpinCleanup()
        {
            base.PostSpinCleanup();
            _iCheatedPearlReel = (int)ReelsDragonSpin.TwoPearls;
            _iCheatedJackpotLevel = -1;
            SetCheatJackpotButtonTextAndColor("Random Jackpot");
            CycleForcePearlLanding(null);
            if (IsDoingFreeSpins
                &&
                _iFreeSpinsRoundWon ==
                (int) BonusPrizesDragonSpin.Prize_ReelBlast)
            {
                _bonusRound_ReelBlast.PostSpinCleanup();
            }

        }

        /* Define what symbols land on the overlay reelset. */
        public override void ClearOverlaysAndSetSymbolTypes()
        {
            int reel,
                row,
                i;
            HydraReelSet set;
            // In the base game only reels 0 and 4 are scanned. A base cell showing OverlaySymbol
            // gets the symbol the math model picks for that reel, while the overlay set gets
            // OverlaySymbol with the watermark animation in the same cell, and the cell is
            // recorded for the pearl controller. Every other scanned cell gets type OverlaySymbol
            // + 1 on the overlay set.
            if (!IsDoingFreeSpins)
            {
                set =
                    pListReelSets.At((int) SlotReelSetDragonSpin.Base_SetID);
                for (i = 0; i < 2; ++i)
                {
                    // For i = 0 the reel is 0, and for i = 1 it is 4; rows run from 1 as in the
                    // other visible-row loops. Trace: an overlay at reel 4, row 2 sets base cell
                    // (4,2) to GetSymbolUnderOverlay(4) and adds position (4,2).
                    for (reel = (i == 0) ? 0 : 4, row = 1;
                        row <
                        set.GetNumberOfVisibleRowsForReel(reel) + 1;
                        ++row)
                    {
                        HydraSymbol symbol =
                            set.GetHydraSymbolImage(reel, row);
                        symbol.SetAnimationEnabled(false);
                        if (symbol.GetIndex() == ((int) SymbolTypesDragonSpin.OverlaySymbol))
                        {
                            int
                                iRandomBaseSymbol = 0;
                            iRandomBaseSymbol =
                                _assetMap_Game.mathModel.
                                    GetSymbolUnderOverlay(reel);
                            SetSymbolType(
                            (int) SlotReelSetDragonSpin.Base_SetID,
                            reel, row, iRandomBaseSymbol);
                            SetSymbolType(
                            (int) SlotReelSetDragonSpin.Bonus_SetID,
                            reel, row,
                            (int) SymbolTypesDragonSpin.OverlaySymbol);
                            HydraSymbol
                                sparkleSymbol =
                                    pListReelSets.At(
                                        (int) SlotReelSetDragonSpin.Bonus_SetID).GetHydraSymbolImage(reel, row);
                            // Marked dirty and given the watermark composition, with its animation
                            // left disabled.
                            sparkleSymbol.SetSymbolAsDirty();
                            sparkleSymbol.SetAECompAsSymbolAnimation(_assetMap_Game.GetAeComposition(_assetMap_Game.string_BG_SYM_Watermark_AECompData));
                            sparkleSymbol.SetAnimationEnabled(false);
                            _bonusRound_PearlController.
                                symbolPositions_Pearls.Add(
                                    new SlotSymbolPosition(reel,
                                                           row));
                        }
                        else
                        {
                            SetSymbolType(
                            (int) SlotReelSetDragonSpin.Bonus_SetID,
                            reel, row,
                            (int) SymbolTypesDragonSpin.OverlaySymbol +
                            1);
                        }
                    }
                }
            }
            else if(_iFreeSpinsRoundWon != (int)BonusPrizesDragonSpin.Prize_ReelBlast)
            {
                // Wilds free spins hand the prize's reel set to the placing-wilds round; ReelBlast
                // free spins change no symbols here.
                set = pListReelSets.At(_iFreeSpinsRoundWon);
                _bonusRound_PlacingWilds.ClearSymbolOverlayAndSetSymbolTypes(set);
            }
        }

        /// <summary>
        /// Adds a free-spin line only when the running free-spin win is above 0. During ReelBlast
        /// the line is also added to Base_SetID's winning lines.
        /// </summary>
        protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
        {
            if (m_i64FreeSpinWinAmount > 0)
            {
                base.AddFreeSpinWinInfoToRelevantPaylineList(line);
                if (_iFreeSpinsRoundWon == (int) BonusPrizesDragonSpin.Prize_ReelBlast)
                {
                    GetReelSet((int) SlotReelSetDragonSpin.Base_SetID).AddWinningLine(line);
                }
            }
        }

        /// <summary>
        /// Queues bonuses in this order: Delay for a ReelBlast free spin; then, in the base game,
        /// picture pay, pearl move (followed by jackpot pickem when that triggers), and finally
        /// wheel spin followed by free games. Each round object goes into _bonusRounds right after
        /// its info, so both queues keep the same order.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            if (IsDoingFreeSpins && _iFreeSpinsRoundWon == (int)BonusPrizesDragonSpin.Prize_ReelBlast)
            {
                AddBonusToQueue(_bonusInfo_Delay, theQueue);
            }
            if (!IsDoingFreeSpins)
            {
                if (_bonusRound_PicturePay.ShouldTriggerPicturePay(pListReelSets.At(_iCurrentlyActiveReelSet)))
                {
                    AddBonusToQueue(_bonusInfo_PicturePay, theQueue);
                    _bonusRounds.Add(_bonusRound_PicturePay);
                }

                if (_bonusRound_PearlController.ShouldTriggerPearlMoveBonus())
                {
                    // Resets the jackpot clip height before the pearl move, because
                    // RenderGameOverlay rewrites it during PearlLanding.
                    rect_JackpotTallyClip.h = rect_JackpotTallyOrigin.h;
                    AddBonusToQueue(_bonusInfo_PearlMove, theQueue);
                    _bonusRounds.Add(_bonusRound_PearlController);
                    HydraReelSet overlaySet = pListReelSets.At((int) SlotReelSetDragonSpin.Bonus_SetID);
                    HydraReelSet baseSet = pListReelSets.At((int) SlotReelSetDragonSpin.Base_SetID);
                    // Pickem is checked against the overlay set. If it fires, it is given both
                    // sets and the pearl controller is flagged; UpdateBonus clears that flag when
                    // PearlLanding finishes.
                    if (_bonusRound_JackpotPickem.DidTrigger(overlaySet))
                    {
                       _bonusRound_PearlController.SetPickemTriggeredBoolean(true);
                        BonusInformation jackpotBonus =
                            _bonusRound_JackpotPickem.
                                CreateBonusInformation(
                                    overlaySet, baseSet);
                        AddBonusToQueue(jackpotBonus, theQueue);
                        _bonusRounds.Add(_bonusRound_JackpotPickem);
                    }
                }

                if (_bonusRound_WheelSpin.ShouldTriggerWheelBonus(pListReelSets.At(_iCurrentlyActiveReelSet)))
                {
                    AddBonusToQueue(_bonusInfo_WheelSpin, theQueue);
                    _bonusRounds.Add(_bonusRound_WheelSpin);

                    // The math model picks the prize, taking into account whichever
                    // CycleWheelPrize flag is set. The result serves both as the prize and as the
                    // free-spin reel set ID.
                    _iFreeSpinsRoundWon = ((DragonSpinMathModel) mathModel).FreeGamePick(_bShouldFireRainingWilds,
                                                                                         _bShouldFireReelBlast,
                                                                                         _bShouldFireLockingwilds);
                    _bonusRound_WheelSpin.SetFreeGamePick(
                        _iFreeSpinsRoundWon);
                    // The logo sheen timer is stopped and the sheen cleared;
                    // SwitchReelPlateGraphicsFromFSBackToBaseGame starts the timer again.
                    HydraTime.StopTimer((int) HydraTimerIDsDragonSpin.PearlSheenAnimation);
                    _sprite_Sheen_Logo.ClearActionsQueue();
                    _sprite_Sheen_Logo.SetFadeLevel(0);
                    switch (_iFreeSpinsRoundWon)
                    {
                        // Raining wilds reset on every spin, while locking wilds
                        // (bShouldResetOnSpin false) stay across spins. Each prize gets its own
                        // media controller and its matching cheat starting value, 2 or 0.
                        case ((int)BonusPrizesDragonSpin.Prize_RW_Multi):
                            _bonusRound_PlacingWilds.
                                bShouldResetOnSpin = true;
                            _bonusRound_PlacingWilds.
                                MediaController =
                                _mediaController_Raining;
                            _bonusRound_PlacingWilds.
                                ResetBonus();
                            _iCheatedWilds = 2;
                            pCheatWindow.
                            SetCheatTextColor(_iCheateID_Raining, false);
                        pCheatWindow.
                            SetCheatText(_iCheateID_Raining,
                                         "Cycle Raining # Of Wilds");
                            break;

                        case ((int)BonusPrizesDragonSpin.Prize_LW_Multi):
                            _bonusRound_PlacingWilds.
                                bShouldResetOnSpin = false;
                            _bonusRound_PlacingWilds.
                                MediaController =
                                _mediaController_Locking;
                            _bonusRound_PlacingWilds.
                                ResetBonus();
                            _iCheatedWilds = 0;
                        pCheatWindow.
                            SetCheatTextColor(_iCheatID_Locking, false);
                        pCheatWindow.
                            SetCheatText(_iCheatID_Locking,
                                         "Cycle Locking # Of Wilds");
                            break;
                        // ReelBlast switches payline particles off until the return to base spins
                        // switches them back on.
                        case ((int)BonusPrizesDragonSpin.Prize_ReelBlast):
                            _paylineRenderer.
                                SwitchPaylineParticles(false);
                            break;
                    }

                    // The free-games info carries the prize as its unique ID, plus a winning line
                    // built from the bonus-wheel symbols.
                    AddBonusToQueue(_bonusInfo_FreeGames, theQueue);
                    _bonusInfo_FreeGames.iUniqueID = _iFreeSpinsRoundWon;
                    AddWinningLineToBonus(_bonusInfo_FreeGames,
                        (int)SymbolTypesDragonSpin.
                        BonusWheelSymbol);
                }
            }
        }

        /// <summary>
        /// After the base post-pay bonuses, the tally and its round object are queued once no free
        /// spins remain.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
            {
                AddBonusToQueue(_bonusInfo_Tally, theQueue);
                _bonusRounds.Add(_bonusRound_Tally);
            }
        }

        /// <summary>
        /// Builds the scatter line for a bonus by scanning the visible cells of reel set 0 and
        /// recording each bonus-wheel symbol, then adds that line to set 0. Trace: bonus-wheel
        /// symbols on reels 1, 2 and 3 give three symbols of interest, a winningSymbolCount of 3,
        /// and the reel 3 symbol as the winning symbol, because each symbol found overwrites the
        /// previous one.
        /// </summary>
        private void AddWinningLineToBonus(
            BonusInformation bonus,
            int iSymbolIndexOfWinningLine, int iReelSet = 0)
        {
            int i,
                j;
            bool bIsWinningSymbolType = false;
            HydraSymbol symbol;
            PhantomArrayList<HydraSymbol> theSymbols =
                new PhantomArrayList<HydraSymbol>();
            HydraReelSet curSymbolSet =
                GetReelSet(0);
            for (i = 0; i < curSymbolSet.GetNumberOfReels();
                ++i)
            {
                for (j = 1; j < curSymbolSet.GetNumberOfVisibleRowsForReel(i) + 1; ++j)
                {
                    symbol =
                        curSymbolSet.GetHydraSymbolImage(i, j);
                    bIsWinningSymbolType =
                        false;
                    switch (symbol.GetIndex())
                    {
                        default:
                            break;
                        case ((int) SymbolTypesDragonSpin.BonusWheelSymbol):
                        bIsWinningSymbolType = true;
                        break;
                    }
                    if (bIsWinningSymbolType)
                    {
                        bonus.line.
                            AddSymbolOfInterest(i, j);
                        bonus.line.
                            SetWinningHydraSymbol(symbol);
                        bonus.line.winningSymbolTypes.
                            Add(symbol.GetIndex());
                        theSymbols.Add(symbol);
                    }
                }
            }
            // The count is the number of symbols found, not the number of reels.
            bonus.line.SetSymbolsInPayline(theSymbols);
            bonus.line.winningSymbolCount = theSymbols.Size();
            curSymbolSet.AddWinningLine(bonus.line);
        }

        /// <summary>
        /// Starts the current bonus. The tally first receives the free-spin win, the bet values,
        /// the celebration manager, and the delegate that returns to base reel sets. Delay has no
        /// round object and goes straight to CheckPayoutStatus; every other bonus starts
        /// _bonusRounds[0]. PearlLanding stops the ambient music and computes the jackpot value,
        /// and ReelBlastTally fades in the free-game reels.
        /// </summary>
        public override void InitBonus()
        {
            if (_iCurrentBonus == (int)BonusRoundsDragonSpin.ScatterTally)
            {
                EndPaylineCycling();
                _bonusRound_Tally.lCreditsWon = m_i64FreeSpinWinAmount;
                _bonusRound_Tally.SetupNecessaryTallyVariables(m_iBetPerLine,
                                                GetTotalBetAmount(true),
                                                (pSlotCelebrationManager as DragonSpinsCelebrations));
                _bonusRound_Tally.SwitchReelSetsFromFreespinsToBaseGameDelegate = SwitchingReelSetsFromBasegameBackToNormalSpinsWithDelegates;
            }
            if (_iCurrentBonus == (int) BonusRoundsDragonSpin.Delay)
            {
                CheckPayoutStatus();
            }
            else
            {
                _bonusRounds[0].BeginBonus(HydraTime.Time);
            }
            if (_iCurrentBonus == ((int)BonusRoundsDragonSpin.PearlLanding))
            {
                ambientMusicController_Base.StopAmbientMusic();
                _bonusRound_JackpotPickem.
                    CalculateFinalJackpotValue(m_iBetPerLine, m_iBetPerLine);
            }
            else if(_iCurrentBonus == ((int)BonusRoundsDragonSpin.ReelBlastTally))
            {
                _bonusRound_ReelBlast.FadeInFreeGameReels();
            }
            // WheelLanding fades the jackpot meters from 1000, then the reel frame and all 15 base
            // symbols from 1500 over 500. Render-transform fading is switched off on the base set
            // first, because these fades go through each symbol's own sprite controller.
            if (_iCurrentBonus == ((int) BonusRoundsDragonSpin.WheelLanding))
            {
                int j = 0,
                    i = 0;
                float fCurTime = 1500f;
                _bonusRound_JackpotPickem.QueueFadeOnMeters(HydraTime.Time +1000f, 0, 500.0f);
                _sprite_ReelFrame.QueueFade(HydraTime.Time + fCurTime, 1f, 0f, 500f);
                for (i = 0; i < 5; ++i)
                {
                    for (j = 1;
                        j <= 3;
                        ++j)
                    {
                        pListReelSets.At((int) SlotReelSetDragonSpin.Base_SetID).SetFadingControlledByRenderTransform(false);
                        pListReelSets.At((int) SlotReelSetDragonSpin.Base_SetID).GetHydraSymbolImage(i, j).pSprite_Controller.QueueFade(HydraTime.Time + fCurTime, 1f, 0f, 500f);
                    }
                }
            }
        }

        /// <summary>
        /// Runs each bonus frame: it updates the game layers and the head round, then the jackpot
        /// and NoClipWin layers. When the head round finishes it is removed and CheckPayoutStatus
        /// moves on. If PearlLanding is the current bonus, the bonus win becomes the pickem's base
        /// jackpot times bet per line (for example 500 × 2 = 1000), and the pearl controller is
        /// reset.
        /// </summary>
        public override void UpdateBonus()
        {
            UpdateGameLayers();
            _bonusRounds[0].UpdateBonusLogic();
            UpdateLayer((int) SpriteLayersDragonSpin.JackpotMeters);
            UpdateLayer((int) SpriteLayersDragonSpin.JackpotGrandPrize);
            UpdateLayer((int) SpriteLayersDragonSpin.NoClipWin);
            UpdateLayer((int) SpriteLayersDragonSpin.JackpotMajorMinorMini);
            if (_bonusRounds[0].IsFinished)
            {
                _bonusRounds.RemoveAt(0);
                if (GetCurrentBonusID()==((int)BonusRoundsDragonSpin.PearlLanding))
                {
                    m_i64BonusWinAmount = _bonusRound_JackpotPickem.CurrentJackpotBaseWinAmount*m_iBetPerLine;
                    _bonusRound_PearlController.SetPickemTriggeredBoolean(false);
                    _bonusRound_PearlController.ResetPearlLevel();
                }
                CheckPayoutStatus();
            }
        }
        #region Initializing sprites
        /// <summary>
        /// Builds the bonus objects first, because every layer init below calls into them, then
        /// builds the layers in order. InitReelBlastBaseSprites comes last because it takes the
        /// reel frame and reel background sprites made by the earlier steps.
        /// </summary>
        public override void InitPhantomSprites()
        {
            InitBonusObjects();
            base.InitPhantomSprites();
            InitReelPlateLayer();
            InitSymbolUnderlayLayer();
            InitSymbolsLayer();
            InitSymbolOverlayLayer();
            InitGameOverlayLayer();
            InitReelBlastBaseSprites();
        }

        /// <summary>
        /// The sprites added directly here go into the ReelPlate list in this order, which
        /// DrawLayer follows: black box, animated plate, then lines-in-play text, with the wilds
        /// backgrounds set up in between.
        /// </summary>
        private void InitReelPlateLayer()
        {
            _sprite_BlackBoxBackground = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, _assetMap_Game.Coords.GetRect(0).Center());
            _sprite_BlackBoxBackground.SetDesiredDimensions(1,1);
            _assetMap_Game.sprites_Rendering[(int) SpriteLayersDragonSpin.ReelPlate].Add(_sprite_BlackBoxBackground);

            spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aecomp_BG_Bkg_AECompData,
                _assetMap_Game.Coords.GetMidPoint((int) GameCoordinateOptions.ReelPlate));
            _assetMap_Game.sprites_Rendering[(int) SpriteLayersDragonSpin.ReelPlate].Add(spriteReelPlate);

            #region mediaController background sprites
            _mediaController_Raining.InitReelplateLayer();
            _mediaController_Locking.InitReelplateLayer();
            #endregion

            _sprite_LinesInPlay = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_InfoTextA,
                                                _assetMap_Game.Coords.GetMidPoint((int) GameCoordinateOptions.LinesInPlay));
            _assetMap_Game.sprites_Rendering[(int) SpriteLayersDragonSpin.ReelPlate].Add(_sprite_LinesInPlay);

            _bonusRound_PearlController.InitPearlLevelSparkleSprite();

            _sprite_Logo_Explosion = _assetMap_Game.CreatePhantomSpriteFromAsset("Pearl_Trans_Blast",
                (int)PhantomSpriteLayers.Action1, (int)SpriteLayersDragonSpin.ReelPlate,
                0,
                _assetMap_Game.Coords.GetMidPoint((int)GameCoordinateOptions.BonusRound_Jackpot_Pearl));

            _sprite_Logo_Pearl =
                _assetMap_Game.CreatePhantomSpriteFromAsset("BG_Pearl",
                    (int)PhantomSpriteLayers.Action2, (int)SpriteLayersDragonSpin.ReelPlate, 1f,
                    _assetMap_Game.Coords.GetMidPoint(
                        (int)GameCoordinateOptions.BonusRound_Jackpot_Pearl));
            _sprite_Logo_Pearl.SetScale(2);

            _bonusRound_PearlController.InitPearlLevelFlameSprites();


            _sprite_Logo =
                _assetMap_Game.CreatePhantomSpriteFromAsset("BG_Logo_Text",
                    (int)PhantomSpriteLayers.Action2,
                    (int)SpriteLayersDragonSpin.ReelPlate, 1f,
                    _assetMap_Game.Coords.GetMidPoint(
                        (int)GameCoordinateOptions.LogoPosition));
            _sprite_Logo.SetScale(1.42f);

            _sprite_Sheen_Logo = _assetMap_Game.CreatePhantomSpriteFromAsset("BG_Logo_Text", (int)PhantomSpriteLayers.Action2, (int)SpriteLayersDragonSpin.ReelPlate, 0f, _assetMap_Game.Coords.GetMidPoint((int)GameCoordinateOptions.LogoPosition));
            _sprite_Sheen_Logo.SetScale(1.42f);
            _sprite_Sheen_Logo.SetAdditive(true);
            _bonusRound_PearlController.SetPointerSprites(_sprite_Logo_Pearl,_sprite_Logo, _sprite_Logo_Explosion, _sprite_Sheen_Logo);
            _bonusRound_WheelSpin.AttachStaticLogoSprites(
                _sprite_Logo, _sprite_Logo_Pearl);

            // Repeating 12000 timer under the PearlSheenAnimation ID. The wheel trigger stops it,
            // and the return to base spins starts it again.
            HydraTime.StartTimer(12000f, true,(int)HydraTimerIDsDragonSpin.PearlSheenAnimation,StartPearlLogoSheenAnimatic);
        }

        /// <summary>
        /// One sheen pass: a fade to 1 starts now, and a fade back to 0 is queued 677 later.
        /// </summary>
        private void StartPearlLogoSheenAnimatic()
        {
            float fStartTime = HydraTime.Time;
            _sprite_Sheen_Logo.QueueFade(fStartTime, 0, 1f, 833f);
            _sprite_Sheen_Logo.QueueFade(fStartTime + 677f, 1f, 0, 834);
        }
        
        /// <summary>
        /// The colours are made before the reel backgrounds that use them. There is one background
        /// per reel at ReelFrame_1 + i, so those coordinate IDs must be consecutive.
        /// </summary>
        private void InitSymbolUnderlayLayer()
        {
            _sprites_ReelFrameBG = new PhantomSprite[5];
            _COLOR_REELS = _assetMap_Game.CreateColor(255, 1, 2);
            _COLOR_LW_REELS = _assetMap_Game.CreateColor(217, 8, 5);
            _COLOR_RW_REELS = _assetMap_Game.CreateColor(123, 122, 122);
            for (int i = 0; i < 5; ++i)
            {
                _sprites_ReelFrameBG[i] =
                    _assetMap_Game.CreatePhantomSpriteFromAsset(
                        "Reel",
                        (int) PhantomSpriteLayers.Action2,
                        (int) SpriteLayersDragonSpin.SymbolUnderlay, 1f,
                        _assetMap_Game.Coords.GetMidPoint(
                            (int) GameCoordinateOptions.ReelFrame_1 + i));
                _sprites_ReelFrameBG[i].SetColor(_COLOR_REELS);
                _sprites_ReelFrameBG[i].SetScale(2f);
            }

        }

        /// <summary>
        /// Only the two wilds media controllers add sprites to the symbols layer here.
        /// </summary>
        private void InitSymbolsLayer()
        {
            _mediaController_Locking.InitSymbolsLayer();
            _mediaController_Raining.InitSymbolsLayer();
        }

        /// <summary>
        /// Builds the reel frame, then three landing and three trigger sprites at the origin with
        /// fade 0. OnBounceFinished and InitBonusTriggered move them onto bonus symbols before
        /// showing them.
        /// </summary>
        private void InitSymbolOverlayLayer()
        {
            int i;

            _sprite_ReelFrame = _assetMap_Game.CreatePhantomSpriteFromAsset(_assetMap_Game.string_Reel_Frame_AECompData, 0, 3, 1f,
                _assetMap_Game.Coords.GetRect(0).Center());

            _sprites_BonusLanding = new PhantomSprite[3];
            _sprites_BonusTrigger = new PhantomSprite[3];
            for (i = 0; i < 3; ++i)
            {
                _sprites_BonusLanding[i] =
                    _assetMap_Game.CreatePhantomSpriteFromAsset(
                        _assetMap_Game.string_BG_SYM_BNS_Land_AECompData,
                        0,
                        (int) SpriteLayersDragonSpin.SymbolOverlay, 0f,
                        new PhantomPoint());
                _sprites_BonusTrigger[i] =
                    _assetMap_Game.CreatePhantomSpriteFromAsset(
                        _assetMap_Game.
                            string_BG_SYM_BNS_Trigger_AECompData,
                        0,
                        (int) SpriteLayersDragonSpin.SymbolOverlay, 0f,
                        new PhantomPoint());
            }

            _mediaController_Locking.InitSymbolOverlayLayer();
            _bonusRound_PearlController.InitSymbolOverlaySprites();
            _mediaController_Raining.InitSymbolOverlayLayer();

            // The payline renderer's sprites come last, after the media controllers and the pearl
            // sprites.
            _paylineRenderer.InitPaylineSprites(_assetMap_Game);
        }

        /// <summary>
        /// Builds the overlay sprites for the pickem, wheel, payline pearls, picture pay and tally.
        /// It also gives the pickem the current bet values, which SetBetPerLine keeps in step
        /// afterwards.
        /// </summary>
        private void InitGameOverlayLayer()
        {
            // This inits JPMs sprites
            _bonusRound_JackpotPickem.InitJackpotMetersSprites();
            _bonusRound_JackpotPickem.BetPerLine = m_iBetPerLine;
            _bonusRound_JackpotPickem.TotalBetAmount = GetTotalBetAmount(true);
            _bonusRound_WheelSpin.InitPhantomSprites();

            _paylineRenderer.InitPearlAnimations(_assetMap_Game);

            _bonusRound_PicturePay.InitPhantomSprites();

            _bonusRound_Tally.InitGameOverlayLayer();
        }
        #endregion

        #region Drawing the game
        /// <summary>
        /// Draws only the game's ReelPlate layer; the base version is not called.
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            DrawLayer((int) SpriteLayersDragonSpin.ReelPlate);
        }

        public override void RenderPreSymbolLayer()
        {
            base.RenderPreSymbolLayer();
            DrawLayer((int) SpriteLayersDragonSpin.SymbolUnderlay);
        }

        /// <summary>
        /// Renders every reel set except the overlay. RenderSymbolOverlayLayer draws the overlay
        /// after the SymbolOverlay sprites, so overlay symbols appear above the landing effects.
        /// </summary>
        public override void RenderSymbolsLayer()
        {
            for (int i = 0; i < pListReelSets.Size(); ++i)
            {
                if (
                    i != (int) SlotReelSetDragonSpin.Bonus_SetID)
                {
                    pListReelSets[i].Render();
                }
            }
            DrawLayer((int) SpriteLayersDragonSpin.Symbols);
        }

        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();
            DrawLayer((int) SpriteLayersDragonSpin.SymbolOverlay);
            pListReelSets[(int) SlotReelSetDragonSpin.Bonus_SetID].Render();
        }

        /// <summary>
        /// Draw order: paylines; the skill-win layer clipped to the SkillStop rect during the wheel
        /// bonus; the jackpot layers during PearlLanding, or otherwise the tally layer clipped by
        /// the tally position; and the info UI last. Each AddClipRect is matched by a
        /// RemoveLastClipRectAdded, so the clip stack ends where it started.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            DrawLayer((int) SpriteLayersDragonSpin.Paylines);
            if (_iCurrentBonus ==
                (int) BonusRoundsDragonSpin.WheelLanding)
            {
                DrawUtils.SetClipRect(
                    _assetMap_Game.Coords.GetRect(
                        (int)GameCoordinateOptions.SkillStop));
                DrawLayer((int) SpriteLayersDragonSpin.SkillWin);
                DrawUtils.UnSetClipRect();
            }
            if (_iCurrentBonus == (int) BonusRoundsDragonSpin.PearlLanding)
            {
                // The meter clip follows the pickem round's YPositionOfClip. Inside it, each
                // NoClipWin sprite i is drawn under an extra clip at JackpotMeterClip_1 + i, so
                // that layer must hold no more sprites than there are meter clip rects.
                rect_JackpotTallyClip.h = _bonusRound_JackpotPickem.YPositionOfClip;
                DrawUtils.AddClipRect(rect_JackpotTallyClip);
                DrawLayer((int) SpriteLayersDragonSpin.JackpotMeters);
                for (int i = 0;
                    i <
                    _assetMap_Game.sprites_Rendering[
                        (int) SpriteLayersDragonSpin.NoClipWin].Count;
                    ++i)
                {
                    DrawUtils.
                        AddClipRect(
                            _assetMap_Game.Coords.GetRect(
                                (int)
                                GameCoordinateOptions.JackpotMeterClip_1 +
                                i));
                    _assetMap_Game.
                        sprites_Rendering[
                            (int) SpriteLayersDragonSpin.NoClipWin][i].
                        Draw();
                    DrawUtils.RemoveLastClipRectAdded();
                }
                DrawLayer((int) SpriteLayersDragonSpin.JackpotGrandPrize);
                DrawLayer((int) SpriteLayersDragonSpin.JackpotMajorMinorMini);
                DrawUtils.RemoveLastClipRectAdded();
            }

            if(_iCurrentBonus != (int)BonusRoundsDragonSpin.PearlLanding)
            {
                // The tally clip height is refreshed every frame before clipping.
                rect_TallyBkgClip.h = _bonusRound_Tally.ClipPosition.y;
                DrawUtils.SetClipRect(rect_TallyBkgClip);
                DrawLayer((int)SpriteLayersDragonSpin.TallyData);
                DrawUtils.UnSetClipRect();
            }

            DrawLayer((int) SpriteLayersDragonSpin.InfoUI);
        }

        /// <summary>
        /// Bonus frames draw the base bonus output first, then the game layers.
        /// </summary>
        public override void RenderBonusRound()
        {
            base.RenderBonusRound();
            RenderGameLayers();
        }

        #endregion
        #region Update the game

        /// <summary>
        /// The update methods mirror the render methods layer for layer.
        /// </summary>
        public override void UpdateReelPlateLayer()
        {
            UpdateLayer((int) SpriteLayersDragonSpin.ReelPlate);
        }

        public override void UpdatePreSymbolLayer()
        {
            base.UpdatePreSymbolLayer();
            UpdateLayer((int) SpriteLayersDragonSpin.SymbolUnderlay);
        }

        public override void UpdateSymbolsLayer()
        {
            base.UpdateSymbolsLayer();
            UpdateLayer((int) SpriteLayersDragonSpin.Symbols);
        }

        public override void UpdateSymbolOverlayLayer()
        {
            base.UpdateSymbolOverlayLayer();
            UpdateLayer((int) SpriteLayersDragonSpin.SymbolOverlay);
        }

        /// <summary>
        /// The jackpot and NoClipWin layers are not updated here; UpdateBonus updates them.
        /// </summary>
        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();
            UpdateLayer((int) SpriteLayersDragonSpin.Paylines);
            UpdateLayer((int) SpriteLayersDragonSpin.SkillWin);
            UpdateLayer((int)SpriteLayersDragonSpin.TallyData);
            UpdateLayer((int) SpriteLayersDragonSpin.InfoUI);
        }

        /// <summary>
        /// Timers tick the ambient music fades, the locking media controller and the DebugLayer
        /// sprites.
        /// </summary>
        protected override void UpdateTimers()
        {
            base.UpdateTimers();
            ambientMusicController_Base.Update();
            _mediaController_Locking.UpdateTimers();
            UpdateLayer((int) SpriteLayersDragonSpin.DebugLayer);
        }

        /// <summary>
        /// Draws a layer's sprites in list order, so the order in which sprites are added is their
        /// stacking order within the layer.
        /// </summary>
        private void DrawLayer(int iLayer)
        {
            for (int i = 0;
                i < _assetMap_Game.sprites_Rendering[iLayer].Count; ++i)
            {
                _assetMap_Game.sprites_Rendering[iLayer][i].Draw();
            }
        }

        /// <summary>
        /// Updates a layer's sprites in list order.
        /// </summary>
        private void UpdateLayer(int iLayer)
        {
            for (int i = 0;
                i < _assetMap_Game.sprites_Rendering[iLayer].Count; ++i)
            {
                _assetMap_Game.sprites_Rendering[iLayer][i].Update();
            }
        }

        #endregion

        #region paychart stuff

        /// <summary>
        /// The paychart draws in the Payglass rect and plays the click sound when opened.
        /// </summary>
        public override void InitPaycharts()
        {
            base.InitPaycharts();
            m_pPaychartObject.SetPayglassDrawRect(
                _assetMap_Game.Coords.GetRect(
                    (int) GameCoordinateOptions.Payglass));
            m_pPaychartObject.SetPaychartOpenSound(
                assetMap_HydraBase.pSample_ButtonClick);
        }

        /// <summary>
        /// On-demand paychart keyed by the game name string.
        /// </summary>
        protected override HydraPaychart GetNewHydraPaychart()
        {
            return
                new HydraOnDemandPaychart("DragonSpin");
        }

        /// <summary>
        /// Each paychart navigation plays the click sound after the base handling.
        /// </summary>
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

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            base.HandleReturnToGamePaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        #endregion

        #region Collectables
        public override bool CollectablesEnabled()
        {
            return true;
        }

        /// <summary>
        /// Every reel set gets 15 as its show-at-spin value plus a third value: -1 for Base_SetID
        /// and Bonus_SetID, or another reel set ID for the rest. The ReelBlastHighPayline filter is
        /// then added for reels 0 to 4 on the multi, RW, LW and Bonus sets, and for reel 0 alone on
        /// the tall main set.
        /// </summary>
        protected override void SetupCollectablesInfo(
            CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            int tempShowAtSpin = 15;
            collectableInfo.
                SetReelSetInfo(
                (int) SlotReelSetDragonSpin.Base_SetID, tempShowAtSpin,
                -1);
            collectableInfo.
                SetReelSetInfo(
                (int) SlotReelSetDragonSpin.Bonus_SetID, tempShowAtSpin,
                -1);
            collectableInfo.
                SetReelSetInfo(
                    (int)
                    SlotReelSetDragonSpin.LW_SetID,
                    tempShowAtSpin, (int) SlotReelSetDragonSpin.LW_SetID);
            collectableInfo.
                SetReelSetInfo(
                    (int)
                    SlotReelSetDragonSpin.RW_SetID,
                    tempShowAtSpin, (int) SlotReelSetDragonSpin.ReelBlast_1x_SetID);
            collectableInfo.
                SetReelSetInfo(
                (int) SlotReelSetDragonSpin.ReelBlast_Main_SetID,
                tempShowAtSpin, (int) SlotReelSetDragonSpin.ReelBlast_2x_SetID);
            collectableInfo.
                SetReelSetInfo(
                (int) SlotReelSetDragonSpin.ReelBlast_1x_SetID,
                tempShowAtSpin, (int) SlotReelSetDragonSpin.ReelBlast_2x_SetID);
            collectableInfo.
                SetReelSetInfo(
                (int) SlotReelSetDragonSpin.ReelBlast_2x_SetID,
                tempShowAtSpin, (int) SlotReelSetDragonSpin.ReelBlast_2x_SetID);
            collectableInfo.
                SetReelSetInfo(
                (int) SlotReelSetDragonSpin.ReelBlast_3x_SetID,
                tempShowAtSpin, (int) SlotReelSetDragonSpin.ReelBlast_2x_SetID);
            for (int j = 0;
                j < 5;
                ++j)
            {
                pSlotCollectablesManager.filterTableController.
                    ReelFilterAdd((int) SlotReelSetDragonSpin.ReelBlast_1x_SetID, j,
                                  (int)
                                      CollectableTypesDragonSpin.
                                      ReelBlastHighPayline);
                pSlotCollectablesManager.filterTableController.
                    ReelFilterAdd((int) SlotReelSetDragonSpin.ReelBlast_2x_SetID, j,
                                  (int)
                                      CollectableTypesDragonSpin.
                                      ReelBlastHighPayline);
                pSlotCollectablesManager.filterTableController.
                    ReelFilterAdd((int) SlotReelSetDragonSpin.ReelBlast_3x_SetID, j,
                                  (int)
                                      CollectableTypesDragonSpin.
                                      ReelBlastHighPayline);
                pSlotCollectablesManager.filterTableController.
                    ReelFilterAdd((int) SlotReelSetDragonSpin.RW_SetID, j,
                                  (int)
                                      CollectableTypesDragonSpin.
                                      ReelBlastHighPayline);
                pSlotCollectablesManager.filterTableController.
                    ReelFilterAdd((int) SlotReelSetDragonSpin.LW_SetID, j,
                                  (int)
                                      CollectableTypesDragonSpin.
                                      ReelBlastHighPayline);
            }
            pSlotCollectablesManager.filterTableController.
                ReelFilterAdd((int) SlotReelSetDragonSpin.ReelBlast_Main_SetID, 0,
                              (int)
                                  CollectableTypesDragonSpin.
                                  ReelBlastHighPayline);

            for (int j = 0;
                j < 5;
                ++j)
            {
                pSlotCollectablesManager.filterTableController.
                    ReelFilterAdd((int) SlotReelSetDragonSpin.Bonus_SetID, j,
                                  (int)
                                      CollectableTypesDragonSpin.
                                      ReelBlastHighPayline);
            }
        }

        #endregion

        #region Cheats
        /// <summary>
        /// GenerateFreeSpins runs first, so the free-spin cheat table is in place before the custom
        /// buttons. The raining and locking buttons work during spins, and the overlay and
        /// four-by-three buttons start switched on.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            GenerateFreeSpins();
            _iCheatID_ToggleOverlay = CreateCustomCheatButton("Toggle Overlay ReelSet On", ToggleOverlayReelSetOff, false, true);
            _iCheatID_CycledSymbol = CreateCustomCheatButton("Cycle Picture pay", CyclePicturePaySymbol);
            _iCheatID_ToggleFourByThree = CreateCustomCheatButton("Four By Three On", ToggleFourByThreeOn, false, true);
            _iCheatedID_CycleWheelPrize = CreateCustomCheatButton("Cycle Wheel Prize", CycleWheelPrize);
            _iCheatID_ForcePearl = CreateCustomCheatButton("No Pearls", CycleForcePearlLanding);
            _iCheatID_JackpotWon = CreateCustomCheatButton("Random Jackpot", CycleJackpotCheats);
            _iCheateID_Raining = CreateCustomCheatButton("Cycle Raining # Of Wilds", CycleRainingWilds, true);
            _iCheatID_Locking = CreateCustomCheatButton("Cycle Locking # Of Wilds", CycleLockingWilds, true);
        }

        /// <summary>
        /// Acts only during locking-wild free spins. The count steps up and wraps to 0 past a cap
        /// that shrinks as free spins run out: 7 with 1 spin left, 4 with 2, 2 with 3 to 5, and 0
        /// with none. Other spin counts leave the stepped value as it is. Trace with 2 left: 0, 1,
        /// 2, 3, 4, then 0. The math model receives the count and whether it is nonzero.
        /// </summary>
        private void CycleLockingWilds(ButtonEvent e)
        {
            if (IsDoingFreeSpins
                && _iFreeSpinsRoundWon
                ==(int)BonusPrizesDragonSpin.Prize_LW_Multi)
            {
                _iCheatedWilds++;
                switch (m_iNumberOfFreeSpins)
                {
                    case 1:
                        if (_iCheatedWilds > 7)
                        {
                            _iCheatedWilds = 0;
                        }
                        break;
                    case 2:
                        if (_iCheatedWilds > 4)
                        {
                            _iCheatedWilds = 0;
                        }
                        break;
                    case 3:
                    case 4:
                    case 5:
                        if (_iCheatedWilds > 2)
                        {
                            _iCheatedWilds = 0;
                        }
                        break;
                    case 0:
                        _iCheatedWilds = 0;
                        break;
                }
                _assetMap_Game.mathModel.CheatLockingWilds(_iCheatedWilds,
                                                           _iCheatedWilds !=
                                                           0);
                pCheatWindow.SetCheatTextColor(_iCheatID_Locking, (_iCheatedWilds != 0));
                pCheatWindow.SetCheatText(_iCheatID_Locking, _iCheatedWilds ==
                                                                   0
                                                                       ?
                                                                           "Cycle Locking # Of Wilds"
                                                                           :
                                                                               _iCheatedWilds.
                                                                               ToString());
            }
        }

        /// <summary>
        /// Acts only during raining-wild free spins. It steps the count and keeps it between 2 and
        /// 10: from 10 it goes to 11, which is sent back to 2. The cheat counts as on above 2, and
        /// the button shows the number from 3 up.
        /// </summary>
        private void CycleRainingWilds(ButtonEvent e)
        {
            if (IsDoingFreeSpins
                && _iFreeSpinsRoundWon
                ==(int)BonusPrizesDragonSpin.Prize_RW_Multi)
            {
                _iCheatedWilds++;
                PhantomLog.Debug("_iCheatedWilds: " + _iCheatedWilds);
                if (_iCheatedWilds > 10
                    || _iCheatedWilds < 2)
                {
                    _iCheatedWilds = 2;
                }
                PhantomLog.Debug("After if: " + _iCheatedWilds);
                _assetMap_Game.mathModel.CheatExplodingWilds(_iCheatedWilds,
                                                             _iCheatedWilds >
                                                             2);
                pCheatWindow.SetCheatTextColor(_iCheateID_Raining, (_iCheatedWilds > 2));
                pCheatWindow.SetCheatText(_iCheateID_Raining, _iCheatedWilds
                                                              < 3
                                                              ?
                                                                  "Cycle Raining # Of Wilds"
                                                              :
                                                                  _iCheatedWilds.
                                                                      ToString());
            }
        }

        /// <summary>
        /// Cycles 0, 1, 2, 3 and back to 0, setting only the locking, raining or reel-blast flag,
        /// or none of them at 0. FreeGamePick reads the flags on the next wheel trigger.
        /// </summary>
        private void CycleWheelPrize(ButtonEvent e)
        {
            string theText = String.Empty;
            _iCheated_WheelPrize++;
            if (_iCheated_WheelPrize > 3)
            {
                _iCheated_WheelPrize = 0;
            }
            switch (_iCheated_WheelPrize)
            {
                case 1:
                    theText = "Locking Wilds";
                    _bShouldFireLockingwilds = true;
                    _bShouldFireRainingWilds = false;
                    _bShouldFireReelBlast = false;
                    break;
                case 2:
                    theText = "Raining Wilds";
                    _bShouldFireRainingWilds = true;
                    _bShouldFireLockingwilds = false;
                    _bShouldFireReelBlast = false;
                    break;
                case 3:
                    theText = "Reel Blast";
                    _bShouldFireReelBlast = true;
                    _bShouldFireRainingWilds = false;
                    _bShouldFireLockingwilds = false;
                    break;
                default:
                    theText = "Cycle Wheel Prize";
                    _bShouldFireLockingwilds = false;
                    _bShouldFireRainingWilds = false;
                    _bShouldFireReelBlast = false;
                    break;
            }
            pCheatWindow.SetCheatTextColor(_iCheatedID_CycleWheelPrize, (_iCheated_WheelPrize != 0));
            pCheatWindow.SetCheatText(_iCheatedID_CycleWheelPrize, theText);
        }

        /// <summary>
        /// Builds the free-spin cheat table with one slot per reel set ID up to
        /// ReelBlast_Main_SetID. Each set below Main gets one stop per reel, based on its reel
        /// count, and sets 0 to 3 are filled from _iCheatStops reel by reel; the Main slot stays
        /// null. It reads pListReelSets for every ID below Main, so those sets must exist when
        /// InitCheatWindow runs, and set 0 may have at most five reels.
        /// </summary>
        private void GenerateFreeSpins()
        {
            int[][][] iFreespinSpecialOnPrizes =
                new
                int[(int)SlotReelSetDragonSpin.ReelBlast_Main_SetID
                    +1][][];
            _iCheatStops = new[]
                            {
                                0, 127, 131, 129, 0
                            };

            int i,
                j;
            for (i = 0;
                i <
                (int) SlotReelSetDragonSpin.ReelBlast_Main_SetID;
                ++i)
            {
                iFreespinSpecialOnPrizes[i] =
                    new
                        int[pListReelSets.At(i).
                                GetNumberOfReels()][];

                for (j = 0;
                    j < iFreespinSpecialOnPrizes[i].Length;
                    ++j)
                {
                    iFreespinSpecialOnPrizes[i][j] =
                        new int[1];
                }
            }
            for (j = 0;
                j < iFreespinSpecialOnPrizes[0].Length;
                ++j)
            {
                iFreespinSpecialOnPrizes[0][j][0] = _iCheatStops[j];
                iFreespinSpecialOnPrizes[1][j][0] = _iCheatStops[j];
                iFreespinSpecialOnPrizes[2][j][0] = _iCheatStops[j];
                iFreespinSpecialOnPrizes[3][j][0] = _iCheatStops[j];
            }
            pCheatWindow.ActivateFreeSpinCheat(iFreespinSpecialOnPrizes);
        }

        /// <summary>
        /// Adds the button, colours it according to bIsButtonOn, and returns the index the cheat
        /// window assigned it.
        /// </summary>
        private int CreateCustomCheatButton(
            string sTextForButton,
            HydraPhantomButton.HandleButtonEvent newCheat,
            bool bActiveOnSpin=false, bool bIsButtonOn=false)
        {
            pCheatWindow.AddCustomCheat(sTextForButton, newCheat, bActiveOnSpin);
            int iLastButtonIndex =
                pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(iLastButtonIndex, bIsButtonOn);
            return iLastButtonIndex;
        }

        /// <summary>
        /// Base game only: flips the overlay set's active flag and labels the button with the state
        /// it now has.
        /// </summary>
        private void ToggleOverlayReelSetOff(ButtonEvent e)
        {
            if (!IsDoingFreeSpins
                && pListReelSets.At(1) != null)
            {
                bool bTurnOn = !pListReelSets.At((int) SlotReelSetDragonSpin.Bonus_SetID).
                                    GetIsActive();
                pListReelSets.At(
                    (int) SlotReelSetDragonSpin.Bonus_SetID).
                    SetIsActive(
                        bTurnOn);
                pCheatWindow.SetCheatTextColor(_iCheatID_ToggleOverlay, bTurnOn);
                pCheatWindow.SetCheatText(_iCheatID_ToggleOverlay,
                                          (bTurnOn ?
                                                       "Toggle Overlay ReelSet On"
                                          : "Toggle Overlay ReelSet Off"));
            }
        }

        /// <summary>
        /// Cycles -1, 0, 1, 2, 3, 4 and back to -1, with the labels Mega, Maxi, Major, Minor, Mini
        /// and Random Jackpot. A level from 0 to 4 goes to CheatJackpotPrize; at -1 the math
        /// model's GetJackpotPrizeList is called instead.
        /// </summary>
        private void CycleJackpotCheats(ButtonEvent e)
        {
            string theText = "Random Jackpot";
            switch (_iCheatedJackpotLevel)
            {
                case (-1):
                    theText = "Mega";
                    _iCheatedJackpotLevel = 0;
                    break;
                case 0:
                    theText = "Maxi";
                    _iCheatedJackpotLevel = 1;
                    break;
                case 1:
                    theText = "Major";
                    _iCheatedJackpotLevel = 2;
                    break;
                case 2:
                    theText = "Minor";
                    _iCheatedJackpotLevel = 3;
                    break;
                case 3:
                    theText = "Mini";
                    _iCheatedJackpotLevel = 4;
                    break;
                case 4:
                    _iCheatedJackpotLevel = -1;
                    break;
            }
            if(_iCheatedJackpotLevel == -1)
            {
                _assetMap_Game.mathModel.GetJackpotPrizeList();
            }
            else
            {
                _assetMap_Game.mathModel.CheatJackpotPrize(_iCheatedJackpotLevel, true);
            }
            SetCheatJackpotButtonTextAndColor(theText);
        }

        private void SetCheatJackpotButtonTextAndColor(string sText)
        {
            pCheatWindow.SetCheatTextColor(_iCheatID_JackpotWon, (_iCheatedJackpotLevel != -1));
            pCheatWindow.SetCheatText(_iCheatID_JackpotWon,sText);
        }

        /// <summary>
        /// Turns the forced jackpot off, then steps through None, ReelOne, ReelFour, TwoPearls and
        /// back to None. The two reel steps ask the math model to land one overlay symbol on that
        /// reel; TwoPearls instead forces the jackpot and sets the pickem's bForceTrigger. The
        /// button is lit for any of those three steps.
        /// </summary>
        private void CycleForcePearlLanding(ButtonEvent e)
        {
            string theText = "No Pearls";
            _assetMap_Game.mathModel.ForceJackpotCheat(false);
            bool bShouldCheatOntoReels = false;
            bool bShouldCheatJackpot = false;
            switch (_iCheatedPearlReel)
            {
                case (int) ReelsDragonSpin.None:
                    theText = "Pearl Reel One";
                    _iCheatedPearlReel =
                        (int) ReelsDragonSpin.ReelOne;
                    bShouldCheatOntoReels = true;
                    break;
                case (int) ReelsDragonSpin.ReelOne:
                    theText = "Pearl Reel Five";
                    _iCheatedPearlReel =
                        (int) ReelsDragonSpin.ReelFour;
                    bShouldCheatOntoReels = true;
                    break;
                case (int) ReelsDragonSpin.ReelFour:
                    theText = "Two Pearls";
                    _iCheatedPearlReel =
                        (int) ReelsDragonSpin.TwoPearls;
                    bShouldCheatJackpot = true;
                    _bonusRound_JackpotPickem.bForceTrigger = true;
                    break;
                case (int) ReelsDragonSpin.TwoPearls:
                    _iCheatedPearlReel =
                        (int) ReelsDragonSpin.None;
                    break;
            }
            _assetMap_Game.mathModel.
                LandOneOverlaySymbolCheat(bShouldCheatOntoReels,
                                          _iCheatedPearlReel);
            _assetMap_Game.mathModel.ForceJackpotCheat(bShouldCheatJackpot);
            pCheatWindow.SetCheatTextColor(_iCheatID_ForcePearl, bShouldCheatOntoReels || bShouldCheatJackpot);
            pCheatWindow.SetCheatText(_iCheatID_ForcePearl, theText);
        }

        /// <summary>
        /// Tells the math model not to land a single overlay symbol, passing reel -1.
        /// </summary>
        private void TogglePearlOnBothReels(ButtonEvent e)
        {
            _assetMap_Game.mathModel.LandOneOverlaySymbolCheat(false, -1);
        }

        /// <summary>
        /// Steps the picture-pay symbol through DrgonSpinSymbols, wrapping to 0 at
        /// TotalSymbolTypes; from the initial -1, the first press gives 0. Every symbol except
        /// Bonus is cheated; Bonus also clears the button colour. The four-by-three flag is passed
        /// along with it.
        /// </summary>
        private void CyclePicturePaySymbol(ButtonEvent e)
        {
            string theText = String.Empty;
            _iCheatedSymbol++;
            if (_iCheatedSymbol
                >= (int) DrgonSpinSymbols.TotalSymbolTypes)
            {
                _iCheatedSymbol = 0;
            }
            switch (_iCheatedSymbol)
            {
                case ((int) DrgonSpinSymbols.Wild):
                    theText = "Wild";
                    break;
                case ((int) DrgonSpinSymbols.FirePhantomAnimal):
                    theText = "Fire Dragon";
                    break;
                case ((int) DrgonSpinSymbols.WaterPhantomAnimal):
                    theText = "Water Dragon";
                    break;
                case ((int) DrgonSpinSymbols.AirPhantomAnimal):
                    theText = "Air Dragon";
                    break;
                case ((int) DrgonSpinSymbols.EarthPhantomAnimal):
                    theText = "Earth Dragon";
                    break;
                case ((int) DrgonSpinSymbols.Ace):
                    theText = "Ace";
                    break;
                case ((int) DrgonSpinSymbols.King):
                    theText = "King";
                    break;
                case ((int) DrgonSpinSymbols.Queen):
                    theText = "Queen";
                    break;
                case ((int) DrgonSpinSymbols.Jack):
                    theText = "Jack";
                    break;
                case ((int) DrgonSpinSymbols.Ten):
                    theText = "Ten";
                    break;
                default:
                    theText = "Cycle Picture pay";
                    break;
            }
            pCheatWindow.SetCheatTextColor(_iCheatID_CycledSymbol, (_iCheatedSymbol != (int) DrgonSpinSymbols.Bonus));
            pCheatWindow.SetCheatText(_iCheatID_CycledSymbol, theText);
            _assetMap_Game.mathModel.SetPicturetoCheat(
                _iCheatedSymbol, _bIsFourByThree,
                _iCheatedSymbol != (int) DrgonSpinSymbols.Bonus);
        }

        /// <summary>
        /// Flips the flag used by the next picture-pay cheat press and recolours its button.
        /// </summary>
        private void ToggleFourByThreeOn(ButtonEvent e)
        {
            _bIsFourByThree = !_bIsFourByThree;
            pCheatWindow.SetCheatTextColor(_iCheatID_ToggleFourByThree, _bIsFourByThree);
        }
        #endregion

        public override PhantomSample GetIntroMusic()
        {
            return _assetMap_Game.sample_DS_Intro;
        }

        /// <summary>
        /// In credits mode the text is formatted with the penny denomination and the bet per line.
        /// In cash mode it is formatted from pennies, passing whether bet per line is 100 or more.
        /// </summary>
        public override string GetFreeSpinsPaidText(long credits)
        {
            if (!ShowAsCash)
            {
                return "Feature Pays: "
                       + PhantomSlotUtil.GetCreditsString(credits,
                                                          SlotMachineDenominations.
                                                              PENNY,ShowAsCash,
                                                          false,
                                                          !SlotGame.
                                                               CONFIG_usingCredits,
                                                          m_iBetPerLine);
            }
            return "Feature Pays: " +
                   HydraUtil.
                       GetFormattedNumberStringFromPennies(credits, true,
                                                           m_iBetPerLine>=100);
        }

        /// <summary>
        /// Records the current bonus ID for InitBonus and the render code. For the wheel, reels 1
        /// to 3 each get their trigger sprite placed on their bonus-wheel symbol, faded in,
        /// animated, and faded out after the animation length; each pass also plays the first
        /// trigger sample and queues the second after the first's length. The reel plate switches
        /// to the prize after 4000, and the tally switches it back after 5000.
        /// </summary>
        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();
            float fStartTimeOfTrigger = PhantomUtil.PhantomGetTimeMS();
            _iCurrentBonus = GetCurrentBonusID();
            HydraReelSet baseSet =
                pListReelSets.At(
                    _iCurrentlyActiveReelSet);
            int row,
                i;
            // Trigger sprite 0's animation length is used for all three sprites.
            float triggerIntroAnimDuration =
                _sprites_BonusTrigger[0].GetAEComp().
                    GetAnimationDuration(-1, -1, -1f);
            if (_iCurrentBonus ==
                (int) BonusRoundsDragonSpin.WheelLanding)
            {
                for (int reel = 0;
                    reel < 3;
                    reel++)
                {
                    _assetMap_Game.samples_FGFeatureTrigger[0].Play();
                    _sprite_BlackBoxBackground.QueuePlaySound(
                        fStartTimeOfTrigger
                        + _assetMap_Game.samples_FGFeatureTrigger[0].GetSampleLength(),
                        _assetMap_Game.samples_FGFeatureTrigger[1], true);
                    row = baseSet.GetSymbolRowOnReel(reel+1,(int)SymbolTypesDragonSpin.BonusWheelSymbol);
                    _sprites_BonusTrigger[reel].SetMidPosition(baseSet.GetSymbolMidPosition(reel + 1, row));
                    _sprites_BonusTrigger[reel].QueueFade(fStartTimeOfTrigger, 0, 1f);
                    _sprites_BonusTrigger[reel].QueueStartAnimation(fStartTimeOfTrigger);
                    _sprites_BonusTrigger[reel].QueueFade(fStartTimeOfTrigger + triggerIntroAnimDuration, 1f, 0);
                }
                HydraTime.StartTimer(4000,false,-1,SwitchReelPlateDuringWheelBonusForFreeSpins);
            }
            if (_iCurrentBonus ==
                (int) BonusRoundsDragonSpin.ScatterTally)
            {
                HydraTime.StartTimer(5000, false, -1, SwitchReelPlateGraphicsFromFSBackToBaseGame);
            }
        }

        /// <summary>
        /// The wilds prizes replace the reel plate animation and show the reels-in-play text and
        /// their background animations; locking wilds also switch the wild symbol animation.
        /// ReelBlast only hides the lines-in-play text. The logo group is hidden in every case.
        /// </summary>
        private void SwitchReelPlateDuringWheelBonusForFreeSpins()
        {
            switch (_iFreeSpinsRoundWon)
            {
                case (int) BonusPrizesDragonSpin.Prize_LW_Multi:
                    spriteReelPlate.SetAnimatingAEComp(_assetMap_Game.aecomp_LW_Bkg_AECompData);
                    SetBonusReelInPlayTexture();

                    _paylineRenderer.SwitchWildSymbolAnimation(_assetMap_Game, true);
                    _mediaController_Locking.
                        QueueFadeLockingwildBackgroundAnimations(
                            HydraTime.Time, 0, true);
                    break;
                case (int) BonusPrizesDragonSpin.Prize_RW_Multi:
                    spriteReelPlate.SetAnimatingAEComp(_assetMap_Game.aecomp_RW_Bkg_AECompData);
                    SetBonusReelInPlayTexture();
                    _mediaController_Raining.
                        QueueFadeOnBackgroundAnimations(
                            HydraTime.Time, 0, true);
                    break;
                default:

                    _sprite_LinesInPlay.SetFadeLevel(0);
                    break;
            }
            SetBaseGamePearlSpritesVisibility(false);
        }

        private void SetBonusReelInPlayTexture()
        {
            _sprite_LinesInPlay.SetPhantomTexture(_assetMap_Game.texture_BNS_ReelsInPlay);
            _sprite_LinesInPlay.SetMidPosition(_assetMap_Game.Coords.
                                                          GetMidPoint(
                                                              (int)
                                                              GameCoordinateOptions.
                                                                  DragonWheelInPlayText));
            _sprite_LinesInPlay.SetScale(1.25f);
        }

        /// <summary>
        /// Undoes the prize's look from SwitchReelPlateDuringWheelBonusForFreeSpins and, for
        /// ReelBlast, resets the reel-blast round. It then restores the lines-in-play text and the
        /// base plate, shows the logo group, and restarts the 12000 sheen timer.
        /// </summary>
        private void SwitchReelPlateGraphicsFromFSBackToBaseGame()
        {
            switch (_iFreeSpinsRoundWon)
            {
                // LW
                case (int) BonusPrizesDragonSpin.Prize_LW_Multi:
                    _mediaController_Locking.
                        QueueFadeLockingwildBackgroundAnimations(
                            HydraTime.Time, 0, false);
                    _paylineRenderer.SwitchWildSymbolAnimation(_assetMap_Game, false);
                    break;
                // RW
                case (int) BonusPrizesDragonSpin.Prize_RW_Multi:
                    _mediaController_Raining.
                        QueueFadeOnBackgroundAnimations(
                            HydraTime.Time, 0, false);
                    break;
                    // ReelBlast
                default:
                    _sprite_LinesInPlay.SetFadeLevel(1);
                    _bonusRound_ReelBlast.ResetReelBlastBonus();
                    break;
            }
            _sprite_LinesInPlay.SetScale(1);
            _sprite_LinesInPlay.SetPhantomTexture((_assetMap_Game.texture_InfoTextA));
            _sprite_LinesInPlay.SetMidPosition(_assetMap_Game.Coords.
                                                  GetMidPoint(
                                                      (int)
                                                      GameCoordinateOptions.
                                                          LinesInPlay));
            spriteReelPlate.SetAnimatingAEComp(_assetMap_Game.aecomp_BG_Bkg_AECompData);
            SetBaseGamePearlSpritesVisibility(true);
            HydraTime.StartTimer(12000f, true, (int)HydraTimerIDsDragonSpin.PearlSheenAnimation, StartPearlLogoSheenAnimatic);
        }

        /// <summary>
        /// Shows or hides the four logo sprites and the pearl controller's background particles
        /// together.
        /// </summary>
        private void SetBaseGamePearlSpritesVisibility(bool bVisible)
        {
            _sprite_Logo.SetVisible(bVisible);
            _sprite_Sheen_Logo.SetVisible(bVisible);
            _sprite_Logo_Pearl.SetVisible(bVisible);
            _sprite_Logo_Explosion.SetVisible(bVisible);
            _bonusRound_PearlController.SetLogoPearlBackgroundParticleVisibility(bVisible);
        }

        /// <summary>
        /// Base game only: counts, in m_nBonusTriggerSoundsPlayed, the reels from reel 1 onward
        /// that hold a bonus symbol in order. A reel adds one only when the count is one less than
        /// its index. With the count at 0 and bonus symbols on reels 1, 2 and 3, it ends at 3; a
        /// second symbol on the same reel adds nothing.
        /// </summary>
        public override void SetupPostSpinVariables()
        {
            base.SetupPostSpinVariables();
            int reel,
                row;
            HydraReelSet baseSet = GetReelSet((int)SlotReelSetDragonSpin.Base_SetID);
            if (!IsDoingFreeSpins)
            {
                for (reel = 0;
                    reel < 5;
                    reel++)
                {
                    for (row = 0;
                        row < 3;
                        row++)
                    {
                        if (baseSet.GetHydraSymbolImage(reel, row + 1).IsBonusSymbol()
                            && (m_nBonusTriggerSoundsPlayed + 1) == reel)
                        {
                            m_nBonusTriggerSoundsPlayed++;
                        }
                    }
                }
                // UnityEngine.Random.Range(0, 100) returns 0 to 99, and 71 of those values are at
                // most 70, so at 3 or more the precognition plays about 71% of the time and blocks
                // skill stop for the rest of the spin.
                if (m_nBonusTriggerSoundsPlayed >= 3
                    && UnityEngine.Random.Range(0, 100) <= 70)
                {
                    HandlePrecognitionAnimation(HydraTime.Time);
                    bPrecogAnimating = true;
                }
            }
        }

        /// <summary>
        /// Starting at fTime, the black box fades in, while the logo and sheen scale from 1.4 to
        /// 1.2 over 500, to 1.6 over 1000, then back to 1.4 over 500, ending 2000 after the start.
        /// </summary>
        private void HandlePrecognitionAnimation(float fTime)
        {
            _sprite_BlackBoxBackground.QueueFade(fTime, 0, 1);
            _sprite_Logo.QueueScale(fTime, 1.4f, 1.2f, 500);
            _sprite_Sheen_Logo.QueueScale(fTime, 1.4f, 1.2f, 500);
            fTime += 500;
            _sprite_Logo.QueueScale(fTime, 1.2f, 1.6f, 1000);
            _sprite_Sheen_Logo.QueueScale(fTime, 1.2f, 1.6f, 1000);
            fTime += 1000;
            _sprite_Logo.QueueScale(fTime, 1.6f, 1.4f, 500);
            _sprite_Sheen_Logo.QueueScale(fTime, 1.6f, 1.4f, 500);
        }

        /// <summary>
        /// Picks the free-spin music, counter and stinger for the prize (raining wilds also start
        /// ambient sounds) and starts the music. For the wilds prizes, the base and overlay sets
        /// are deactivated and hidden but still broadcast, the prize's set is activated, shown and
        /// randomised, the reel backgrounds are tinted, and the reel frame is shown. ReelBlast
        /// switches no reel sets here.
        /// </summary>
        public override void CalibrateFreeSpins()
        {
            switch (_iFreeSpinsRoundWon)
            {
                case (int) BonusPrizesDragonSpin.Prize_RW_Multi:
                    _mediaController_Raining.ToggleAmbientSounds(HydraTime.Time, true);
                    pSlotCelebrationManager.
                        SetFreeSpinsMusic(_assetMap_Game.sample_DS_RW_Freegames_V3);
                    pSlotCelebrationManager.
                        SetFreeSpinsCounter(_assetMap_Game.sample_DS_FGCreditrack_V2);
                    pSlotCelebrationManager.
                        SetFreeSpinStinger(_assetMap_Game.sample_DS_FG_CR_End_v2);
                    break;
                case (int) BonusPrizesDragonSpin.Prize_LW_Multi:
                    pSlotCelebrationManager.
                        SetFreeSpinsMusic(_assetMap_Game.sample_DS_LW_FGLoop);
                    pSlotCelebrationManager.
                        SetFreeSpinsCounter(_assetMap_Game.sample_DS_FGCreditrack_V2);
                    pSlotCelebrationManager.
                        SetFreeSpinStinger(_assetMap_Game.sample_DS_FG_CR_End_v2);
                    break;
                default:
                    pSlotCelebrationManager.
                        SetFreeSpinsMusic(_assetMap_Game.sample_RB_FG_Loop);
                    pSlotCelebrationManager.
                        SetFreeSpinsCounter(_assetMap_Game.sample_RB_FG_CreditSync);
                    pSlotCelebrationManager.
                        SetFreeSpinStinger(_assetMap_Game.sample_RB_FG_CreditStop);
                    break;
            }
            pSlotCelebrationManager.StartFreeSpinMusic();

            if (_iFreeSpinsRoundWon !=(int)BonusPrizesDragonSpin.Prize_ReelBlast)
            {
                SetActiveReelSet((int) SlotReelSetDragonSpin.Base_SetID, false, false, true, false);
                SetActiveReelSet((int) SlotReelSetDragonSpin.Bonus_SetID, false, false, true, false);
                SetActiveReelSet(_iFreeSpinsRoundWon, true, true,true, true);
                for (int i = 0; i < 5; ++i )
                {
                    _sprites_ReelFrameBG[i].SetColor(_iFreeSpinsRoundWon == (int)BonusPrizesDragonSpin.Prize_LW_Multi ? _COLOR_LW_REELS : _COLOR_RW_REELS);
                }
                _sprite_ReelFrame.SetFadeLevel(1);
            }

        }

        /// <summary>
        /// Does nothing. The return to base reel sets happens in
        /// SwitchingReelSetsFromBasegameBackToNormalSpinsWithDelegates, which the tally calls.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
        }

        /// <summary>
        /// 10 with insta spins, otherwise 0.
        /// </summary>
        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return bInstaSpinsEnabled ? 10f : 0f;
        }

        /// <summary>
        /// Called by the tally round through its delegate. It restores full fade on all 15 base
        /// symbols faded out by InitBonus and reactivates the base and overlay sets. It deactivates
        /// the prize's sets (all four reel-blast sets for ReelBlast, after turning payline
        /// particles back on), stops the raining ambience, fades the jackpot meters back from 500,
        /// and restores the base reel tint.
        /// </summary>
        private void SwitchingReelSetsFromBasegameBackToNormalSpinsWithDelegates()
        {
            EndPaylineCycling();
            int reel = 0;
            for (;
                reel < 5;
                ++reel)
            {
                for (int row = 1;
                    row <= 3;
                    ++row)
                {
                    pListReelSets.At((int) SlotReelSetDragonSpin.Base_SetID).
                        SetFadingControlledByRenderTransform(false);
                    pListReelSets.At((int) SlotReelSetDragonSpin.Base_SetID).
                        GetHydraSymbolImage(reel, row).pSprite_Controller.
                        SetFadeLevel(1);
                }
            }
            SetActiveReelSet((int) SlotReelSetDragonSpin.Base_SetID, true, true, true);
            SetActiveReelSet((int) SlotReelSetDragonSpin.Bonus_SetID, true, true, true);

            if (_iFreeSpinsRoundWon ==(int)BonusPrizesDragonSpin.Prize_ReelBlast)
            {
                _paylineRenderer.SwitchPaylineParticles(true);
                SetActiveReelSet((int) SlotReelSetDragonSpin.ReelBlast_Main_SetID, false,
                                 false, false);
                SetActiveReelSet((int)SlotReelSetDragonSpin.ReelBlast_3x_SetID, false,
                             false, false);
                SetActiveReelSet((int)SlotReelSetDragonSpin.ReelBlast_2x_SetID, false,
                             false, false);
                SetActiveReelSet((int)SlotReelSetDragonSpin.ReelBlast_1x_SetID, false,
                             false, false);
            }
            else
            {
                if (_iFreeSpinsRoundWon ==
                    (int)BonusPrizesDragonSpin.Prize_RW_Multi)
                {
                    _mediaController_Raining.ToggleAmbientSounds(HydraTime.Time, false);
                }
                SetActiveReelSet(_iFreeSpinsRoundWon, false,
                                 false, false);
            }
            _bonusRound_JackpotPickem.QueueFadeOnMeters(HydraTime.Time + 500f, 1f, .0f);
            for (reel = 0;
                reel < 5;
                ++reel)
            {
                 _sprites_ReelFrameBG[reel].SetColor(_COLOR_REELS);
            }
        }

        /// <summary>
        /// Sets the active, visible and broadcast flags on the set at list position iReelSetID, and
        /// randomises its reels only when asked.
        /// </summary>
        private void SetActiveReelSet(int iReelSetID, bool bIsActive, bool bIsVisible, bool bShouldBroadcastWinningLines = true, bool bShouldRandomize = false)
        {
            pListReelSets.At(iReelSetID).SetIsActive(bIsActive);
            pListReelSets.At(iReelSetID).SetIsVisible(bIsVisible);
            pListReelSets.At(iReelSetID).SetDoBroadcastLineInfo(bShouldBroadcastWinningLines);
            if(bShouldRandomize)
            {
                pListReelSets.At(iReelSetID).RandomizeReels();
            }
        }

        /// <summary>
        /// During ReelBlast free spins, the reel-blast round sees the win before the base handles
        /// it.
        /// </summary>
        protected override void HandleWinningSpin(
            long lWinAmount)
        {
            if (IsDoingFreeSpins
                && _iFreeSpinsRoundWon ==
                (int) BonusPrizesDragonSpin.Prize_ReelBlast)
            {
                _bonusRound_ReelBlast.HandleWinningSpin(lWinAmount);
            }

            base.HandleWinningSpin(lWinAmount);
        }

        /// <summary>
        /// During ReelBlast free spins, the reel-blast round follows the base when payline cycling
        /// starts.
        /// </summary>
        protected override void StartPaylineCycling(int iSetID)
        {
            base.StartPaylineCycling(iSetID);

            if (IsDoingFreeSpins
                && _iFreeSpinsRoundWon ==
                (int) BonusPrizesDragonSpin.Prize_ReelBlast)
            {
                _bonusRound_ReelBlast.StartPaylineCycling(iSetID);
            }
        }

        /// <summary>
        /// During ReelBlast free spins, the reel-blast round follows the base when payline cycling
        /// ends.
        /// </summary>
        protected override void EndPaylineCycling()
        {
            base.EndPaylineCycling();

            if (IsDoingFreeSpins
                && _iFreeSpinsRoundWon ==
                (int) BonusPrizesDragonSpin.Prize_ReelBlast)
            {
                _bonusRound_ReelBlast.EndPaylineCycling();
            }
        }

        /// <summary>
        /// During ReelBlast free spins, the reel-blast objects update each frame after the base.
        /// </summary>
        public override void UpdateGameObjects()
        {
            base.UpdateGameObjects();

            if (IsDoingFreeSpins
                && _iFreeSpinsRoundWon ==
                (int) BonusPrizesDragonSpin.Prize_ReelBlast)
            {
                _bonusRound_ReelBlast.UpdateGameObjects();
            }
        }

        /// <summary>
        /// Pays lines for every active set except the tall main reel-blast set; the base version is
        /// not called.
        /// </summary>
        protected override void DoPaylinePayouts()
        {
            for (int i = 0;
                i < pListReelSets.Size();
                i++)
            {
                if (pListReelSets[i].GetIsActive()
                    && i !=
                    (int) SlotReelSetDragonSpin.ReelBlast_Main_SetID)
                {
                    pListReelSets[i].DoPaylinePayouts();
                }
            }
        }

        /// <summary>
        /// Gives the reel-blast round the reel frame, the five reel backgrounds and the shared
        /// payline renderer. It needs InitSymbolUnderlayLayer and InitSymbolOverlayLayer to have
        /// created those sprites first.
        /// </summary>
        public void InitReelBlastBaseSprites()
        {
            List<PhantomSprite> oldReelFrameBgSprites = new List<PhantomSprite>();
            oldReelFrameBgSprites.Add(_sprite_ReelFrame);
            for (int i = 0; i < 5; ++i)
            {
                oldReelFrameBgSprites.Add(_sprites_ReelFrameBG[i]);
            }
            _bonusRound_ReelBlast.SetPostInitAssets(oldReelFrameBgSprites, _paylineRenderer);

        }
    }
}
