/*
 * Runs a five-reel, four-row slot game in which two nine-row "linked" reel sets decide which
 * positions on the playing reels turn wild. The game also has five-of-a-kind, free-games and
 * drop-zone pick bonuses. Setup goes through the base class's Init hooks, which build the asset
 * maps, symbols, four reel sets, sprites, bonus records and the pick bonus. Reel set 0 is the base
 * game, 1 is free games, and 2 and 3 are their linked sets. Reel-landed delegates count landings,
 * stop reels in order and schedule wild morphs. Bonus steps are then queued by numeric ID, and
 * most end through a timer that calls CheckPayoutStatus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.JewelOfTheDragon
{
    /// <summary>
    /// IL2CPP is told to leave out null, array-bounds and divide-by-zero checks for this class, so
    /// every reel, row and slot index used below must stay inside the fixed array sizes set up in
    /// the Init methods (5 reels, 4 rows, 3 drop-zone slots).
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class JewelOfTheDragonSlotGame : HydraReelSlotGame
    {
        #region Variables
        private JewelOfTheDragonMathModel       _mathModel;

        /// <summary>
        /// Indexed by symbol type 0 to 20. The main instances feed reel sets 0, 2 and 3, and the
        /// free instances feed only reel set 1, so art changed on one side does not show on the
        /// other.
        /// </summary>
        private JewelOfTheDragonSymbol[]        _symbols_Main;
        private JewelOfTheDragonSymbol[]        _symbols_Free;

        /// <summary>
        /// _rects_Reels is shared by reel sets 0 and 1, and _rects_LinkedReels by sets 2 and 3,
        /// because GetRectForReel and GetRectForLinkedReel ignore the set ID and index only by
        /// reel.
        /// </summary>
        private PhantomRect[]                   _rects_Reels;
        private PhantomRect[]                   _rects_LinkedReels;

        private PhantomSprite                   _sprite_Transition;
        private PhantomSprite                   _sprite_PressToStartIdle;
        private PhantomSprite                   _sprite_Tally;
        private PhantomSprite                   _sprite_TallyFontSprite;
        private PhantomSprite                   _sprite_FreeGamesRemainingFont;
        private PhantomSprite                   _sprite_FreeGamesRemainingMeter;
        private PhantomSprite                   _sprite_FreeGamesAmbient;
        private PhantomSprite                   _sprite_FreeGamesBackground;
        private PhantomSprite                   _sprite_FreeGamesCreditMeter;
        private PhantomSprite                   _sprite_FreeGamesCreditMeterFont;
        private PhantomSprite                   _sprite_ReelFrame;
        private PhantomSprite                   _sprite_HZDropper;
        private PhantomSprite                   _sprite_BaseGameBackground;
        private PhantomSprite                   _sprite_FiveOfAKind;
        private PhantomSprite                   _sprite_FiveOfAKindTwo;
        private PhantomSprite                   _sprite_BaseGameBackgroundAmbient;
        private PhantomSprite                   _sprite_Logo;
        private PhantomSprite                   _sprite_LogoAmbientParticle;
        private PhantomSprite                   _sprite_DragonIdle;
        private PhantomSprite                   _sprite_DragonJump;

        private PhantomSprite[]                 _sprites_BonusLandSpecks;
        private PhantomSprite[]                 _sprites_BonusFireStack;
        private PhantomSprite[]                 _sprites_BonusTriggerText;
        private PhantomSprite[]                 _sprites_BonusTriggerSpecks;
        private PhantomSprite[]                 _sprites_BaseGameSymbolPayAEComps;
        private PhantomSprite[]                 _sprites_BaseGameSymbolPayParticles;
        private PhantomSprite[]                 _sprites_FreeGameSymbolPayAnimations;
        private PhantomSprite[]                 _sprites_FreeGameWildSymbolPayAnimations;
        private PhantomSprite[]                 _sprites_DropZoneTrigger;
        private PhantomSprite[]                 _sprites_DropZoneTriggerPulse;
        private PhantomSprite[]                 _sprites_DropZoneTriggerSpecks;
        private PhantomSprite[]                 _sprites_DropZoneLandings;
        /// <summary>
        /// Indexed [reel][row - 1] over the 5 x 4 visible grid. Positions are set once in
        /// InitPostAssetVariables, so each sprite always sits over the same symbol slot for both
        /// the base and free sets.
        /// </summary>
        private PhantomSprite[][]               _sprites_WildMorph;
        private PhantomSprite[][]               _sprites_WildMorphFireParticles;
        private PhantomSprite[][]               _sprites_WildLoopParticles;

        /// <summary>
        /// Marks [reel][row - 1] positions that already carry a wild overlay during free games.
        /// HandleLinkedReelLandedEvent re-applies wild behavior to marked positions on every later
        /// free spin. The marks are cleared only by ResetSpinBasedVariables outside free games and
        /// when SwapReelsets leaves free games.
        /// </summary>
        private bool[][]                        _bSymbolPositionIsOverlayedWithWild;

        /// <summary>
        /// Number of reels that showed bonus landing feedback this spin. It is reset in
        /// ResetSpinBasedVariables and also selects which of the three landing sounds plays.
        /// </summary>
        private int                             _iBonusSymbolsLandedThisSpin;
        /// <summary>
        /// Counted drop-zone landings this spin. ShouldTriggerDropZone queues the drop-zone bonus
        /// only when this is exactly 3.
        /// </summary>
        private int                             _iDropZoneSymbolsLandedThisSpin;
        /// <summary>
        /// Row, 1 to 4, of the drop-zone symbol last found by JewelSymbolLandedOnReel. It only
        /// describes the current reel right after that call returns true.
        /// </summary>
        private int                             _iDropZoneRow;
        /// <summary>
        /// Stop of reel 0 of linked set 2, read at spin start and used as the base position when
        /// the nudge cheat moves the linked reels.
        /// </summary>
        private int                             _iDropZoneReelPosition;
        /// <summary>
        /// Cached estimated duration of the transition particle system. The intro and outro split
        /// their schedules at 40% and 60% of this value.
        /// </summary>
        private float                           _fTransitionDuration;
        /// <summary>
        /// Start time of the outro tally count-up. UpdateBonus reads it for bonus ID 6.
        /// </summary>
        private float                           _fTallyAcccumulatorStartTime;

        private bool                            _bCheatedMainHotZone;
        private bool                            _bClickedThroughIntro;

        /// <summary>
        /// Picks a reel spin sample without immediate repeats. StartStoryboardMusic plays the next
        /// index, and the last reel landing fades out the current one, so the two calls must refer
        /// to the same sample.
        /// </summary>
        private HydraRandomWithoutRepeat        _randomWithoutRepeat_ReelSpinSoundIndex;

        /// <summary>
        /// Both IDs stay -1 until InitAssetBundles passes them to HydraTime.InitializeTimer. Later
        /// StartTimer calls use the returned IDs to run CheckPayoutStatus or SwapReelsets.
        /// </summary>
        private int                             _iTimerIDCheckPayoutStatus         = -1;
        private int                             _iTimerIDSwapReelSets              = -1;

        private JewelOfTheDragonAssetMap        _assetMap_Game;
        private HydraVelranexPortraitAssetMap      _assetMap_Velranex;

        // -- Bonuses
        private BonusInformation                _bonusInfo_FiveOfAKind;
        /// <summary>
        /// Each record's ID, set in InitBonusInformation, is the value InitBonus and UpdateBonus
        /// switch on when the record reaches the front of the bonus queue.
        /// </summary>
        private BonusInformation                _bonusInfo_FreeGamesTrigger;
        private BonusInformation                _bonusInfo_FreeGamesIntro;
        private BonusInformation                _bonusInfo_FreeGames;
        private BonusInformation                _bonusInfo_FreeGamesOutro;
        private BonusInformation                _bonusInfo_DropZoneTrigger;
        private BonusInformation                _bonusInfo_DropZonePickem;
        private BonusInformation                _bonusInfo_DropZoneWilds;

        // -- Drop Zone Pickem Bonus
        private PhantomRect[]                   _rects_DropZone;
        /// <summary>
        /// Drop-zone positions that turn wild. AddPrePayBonusRoundsToQueue sets them before bonus 9
        /// runs HandleDropZoneLanding. Reel is zero-based and row one-based, since
        /// HandleDropZoneLanding indexes sprites with row - 1.
        /// </summary>
        private List<SlotSymbolPosition>        _ssp_WinningDropZonePositions;
        private HydraPickemBonus                _pickemBonus_DropZonePickem;
        private IPickemBonusMediaController     _mediaController_DropZonePickem;
        #endregion

        /// <summary>
        /// A blank sprite used only as a timer. HandleLinkedReelLandedEvent queues a 1000 ms dummy
        /// action on it, and while that action is pending the dragon jump is drawn in the symbol
        /// layer rather than the game overlay.
        /// </summary>
        private PhantomSprite                   _sprite_NudgeTimer;

        private int                             _iSetCheatID;
        /// <summary>
        /// When true, reel-dragging cheats apply to reel sets 0 and 1; when false, they apply to
        /// linked sets 2 and 3 (see IsSetEnabledForDragging).
        /// </summary>
        private bool                            _bCheatMain                 = true;
        /// <summary>
        /// Mirrors the model's force-nudge flag so SetupPostSpinVariables can switch it back off
        /// after a single spin.
        /// </summary>
        private bool                            _bCheatNudge                = false;
        private int                             _iNudgeCheatID;

        #region Constructors
        public JewelOfTheDragonSlotGame() { }
        #endregion

        #region Public Functions
        public override void Awake() {
            base.Awake();
        }

        public override bool CollectablesEnabled() { return true; }

        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo) {
            base.SetupCollectablesInfo(collectableInfo);
            
            // Main Game  -1 means it's endless for this set.
            collectableInfo.SetReelSetInfo(0, 20, -1);

            // Free Games
            collectableInfo.SetReelSetInfo(1, 20, 5);

            // The loop runs i = 0 to 5 inclusive, which gives six calls per set, and adds the same
            // filter to linked reel sets 2 and 3.
            for(int i =0;i <= 5;i++) {
                pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, i, 63);
                pSlotCollectablesManager.filterTableController.ReelFilterAdd(3, i, 63);
            }
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

            // The timers are registered here, before any bonus code can call StartTimer with these
            // IDs. InitializeTimer receives the previous ID and returns the one to keep.
            _iTimerIDSwapReelSets = HydraTime.InitializeTimer(_iTimerIDSwapReelSets, SwapReelsets);
            _iTimerIDCheckPayoutStatus = HydraTime.InitializeTimer(_iTimerIDCheckPayoutStatus, CheckPayoutStatus);

            // Both bundle names must be keys in pLoadedBundles, or the Dictionary indexer throws
            // KeyNotFoundException. Nearly every later Init step reads these two asset maps.
            _assetMap_Game = new JewelOfTheDragonAssetMap(pLoadedBundles["JewelOfTheDragon.unity3d"], stageWidth, stageHeight);
            _assetMap_Velranex = new HydraVelranexPortraitAssetMap(pLoadedBundles["VelranexPortrait.unity3d"], stageWidth, stageHeight);
        }

        public override void InitCelebrations() {
            base.InitCelebrations();
            // The celebration manager receives the idle dragon sprite and the game asset map.
            // RenderPreSymbolLayer, RenderGameOverlay and ResetSpinBasedVariables cast it back to
            // JewelOfTheDragonSlotCelebration, so it must stay that type.
            pSlotCelebrationManager = new JewelOfTheDragonSlotCelebration(
                ShowAsCash, _assetMap_Game, _sprite_DragonIdle
            );
            pSlotCelebrationManager.InitBaseSamples(_assetMap_Game.samples_Bangups, null);
            // The win amount and countup duration arrays have nine entries each and line up by
            // index.
            pSlotCelebrationManager.SetWinAmountsAndCountupDurations(GetWinAmounts(), GetBangupDurations());
            pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);
            pSlotCelebrationManager.InitFreeSpinSamples(null, _assetMap_Game.sample_CreditRackLoop_Key_of_E, _assetMap_Game.sample_CreditRackStop_Key_of_E);
            // Starts with the base-game hopper sounds. SwapReelsets calls this again on entering
            // or leaving free games.
            SetCoinAndBillCelebrations(false);
        }

        private void SetCoinAndBillCelebrations(bool bDoingFreeGames) {
            // The loop delay for every slot is the coin particle system's estimated duration plus
            // 600 ms. For example, an estimate of 2000 ms gives a delay of 2600 ms.
            float fDuration = _assetMap_Velranex.particle_Coins.GetEstimatedDuration() + 600;
            PhantomSample coinLoop = null;
            PhantomSample billLoop = null;
            int i;

            // In free games both loop samples are null, so the particles run without hopper
            // sounds. In the base game, slots 3 and 4 loop coins with the coin sample, and slots 5
            // to 9 loop coins and bills with the clap sample.
            if(bDoingFreeGames) {
                coinLoop = null;
                billLoop = null;
            }
            else {
                coinLoop = _assetMap_Game.sample_hopperCoins;
                billLoop = _assetMap_Game.sample_hopperCoinsClap;
            }

            pSlotCelebrationManager.AddMainParticleSystem(_assetMap_Velranex.particle_Coins, 3);
            pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(3, true, fDuration, coinLoop);
            pSlotCelebrationManager.SetForceStopLoopingParticleSample(true, 3);

            pSlotCelebrationManager.AddMainParticleSystem(_assetMap_Velranex.particle_Coins, 4);
            pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(4, true, fDuration, coinLoop);
            pSlotCelebrationManager.SetForceStopLoopingParticleSample(true, 4);

            for(i = 5;i < 10;i++) {
                pSlotCelebrationManager.SetForceStopLoopingParticleSample(true, i);
                pSlotCelebrationManager.AddMainParticleSystem(_assetMap_Velranex.particle_CoinsAndBills, i);
                pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(i, true, fDuration, billLoop);
            }
        }

        private float[] GetBangupDurations() {
            return new float[] { 699, 2611,  3215, 5088, 10176, 23035, 33740, 76606, (float)181604 };
        }

        private int[] GetWinAmounts() {
            return new int[] { 0 * 1, 5 * 1, 10 * 1, 15 * 1, 20 * 1, 40 * 1, 220 * 1, 1000 * 1, 10000000 };
        }

        public override void InitPreAssetVariables() {
            base.InitPreAssetVariables();

            // Forty paylines at one credit per line. SetWinningLinesForFreeSpins also multiplies
            // the scatter pay by the same 40.
            m_iBetPerLine = 1;
            m_iNumberOfPaylines = 40;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iNumberOfPaycharts = 6;

            // These four arrays hold one sprite per symbol of a winning line.
            // HandleShowWinningLine indexes them by the symbol's place in the line, so a line can
            // use at most five. They are only allocated here; InitPhantomSprites fills them and
            // relies on this allocation.
            _sprites_BaseGameSymbolPayAEComps = new PhantomSprite[5];
            _sprites_BaseGameSymbolPayParticles = new PhantomSprite[5];
            _sprites_FreeGameSymbolPayAnimations = new PhantomSprite[5];
            _sprites_FreeGameWildSymbolPayAnimations = new PhantomSprite[5];

            // Five reels by four rows, every entry starting false, which means no position carries
            // a wild overlay yet.
            _bSymbolPositionIsOverlayedWithWild = new bool[5][];
            for(int reelSetID = 0; reelSetID < 5; ++reelSetID) {
                _bSymbolPositionIsOverlayedWithWild[reelSetID] = new bool[4];
                for(int reelPositionID = 0; reelPositionID < 4; ++reelPositionID) {
                    _bSymbolPositionIsOverlayedWithWild[reelSetID][reelPositionID] = false;
                }
            }
        }

        protected override void InitCoords() {
            base.InitCoords();

            // Rect IDs 10 to 14 hold the five main reels, 3 to 7 the linked reels, and 29 to 31
            // the three drop-zone pick areas that InitPickem turns into buttons.
            _rects_Reels = new PhantomRect[5];
            _rects_Reels[0] = _assetMap_Game.Coords.GetRect(10);
            _rects_Reels[1] = _assetMap_Game.Coords.GetRect(11);
            _rects_Reels[2] = _assetMap_Game.Coords.GetRect(12);
            _rects_Reels[3] = _assetMap_Game.Coords.GetRect(13);
            _rects_Reels[4] = _assetMap_Game.Coords.GetRect(14);

            _rects_LinkedReels = new PhantomRect[5];
            _rects_LinkedReels[0] = _assetMap_Game.Coords.GetRect(3);
            _rects_LinkedReels[1] = _assetMap_Game.Coords.GetRect(4);
            _rects_LinkedReels[2] = _assetMap_Game.Coords.GetRect(5);
            _rects_LinkedReels[3] = _assetMap_Game.Coords.GetRect(6);
            _rects_LinkedReels[4] = _assetMap_Game.Coords.GetRect(7);

            //setup dropzone coords
            _rects_DropZone = new PhantomRect[3];
            _rects_DropZone[0] = _assetMap_Game.Coords.GetRect(29);
            _rects_DropZone[1] = _assetMap_Game.Coords.GetRect(30);
            _rects_DropZone[2] = _assetMap_Game.Coords.GetRect(31);

        }

        public override void InitMathModel() {
            base.InitMathModel();

            // The loader must be attached before InitMathVars runs. The payline configuration is
            // then built from a text asset and handed to the model, and both reel-set init methods
            // read it.
            mathModel = new JewelOfTheDragonMathModel();
            mathModel.SetMathLoader(_assetMap_Game.mathLoader);
            mathModel.InitMathVars();

            pPaylineConfigData = new PaylineConfigData(
                assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_40_Lines_5x4_Velranex")
            );

            (mathModel as JewelOfTheDragonMathModel).AddPaylineConfig(pPaylineConfigData);
        }

        protected override void InitSymbolLists() {
            base.InitSymbolLists();
            // Types 4 to 9 are paired below with the types 9 higher: 4 with 13, 5 with 14, up to 9
            // with 18.
            const int MAGIC_FOR_BOBBY = 9;

            JewelOfTheDragonSymbol jotdBase;
            JewelOfTheDragonSymbol jotdFree;
            PhantomRect reelSymboldRect = _assetMap_Game.Coords.GetRect(15);
            _symbols_Main = new JewelOfTheDragonSymbol[21];
            _symbols_Free = new JewelOfTheDragonSymbol[21];
            int symbolTypeIndex = 0;
            // Builds separate main and free instances of all 21 symbol types so that each reel set
            // can change its own symbol art and animations without touching the other.
            for(symbolTypeIndex = 0; symbolTypeIndex < 21; ++symbolTypeIndex) {
                jotdBase = new JewelOfTheDragonSymbol(symbolTypeIndex, null, reelSymboldRect.w, reelSymboldRect.h);
                jotdFree = new JewelOfTheDragonSymbol(symbolTypeIndex, null, reelSymboldRect.w, reelSymboldRect.h);
                // Types 10, 19 and 20 get no pay table. Type 20 is also made non-adjustable on the
                // main side.
                if(symbolTypeIndex != 20 && symbolTypeIndex != 19 && symbolTypeIndex != 10) {
                    jotdBase.SetSymbolPay(mathModel.GetHydraSymbolPays(symbolTypeIndex));
                    jotdFree.SetSymbolPay(mathModel.GetHydraSymbolPays(symbolTypeIndex));
                } else if(symbolTypeIndex == 20) {
                    jotdBase.SetIsAdjustable(false);
                }
                // Type 10 gets a landing animation instead of static art, and only on the main
                // side; the free instance of type 10 gets neither art nor animation here.
                if(symbolTypeIndex != 10) {
                    jotdBase.SetSpriteAsSymbolArt(_assetMap_Game.sprites_BaseStaticSymbols[symbolTypeIndex]);
                    jotdFree.SetSpriteAsSymbolArt(_assetMap_Game.sprites_FreeStaticSymbols[symbolTypeIndex]);
                }
                else {
                    jotdBase.SetAECompAsSymbolAnimation(_assetMap_Game.aeComp_Sym_Bonus_Land_AECompData);
                }

                // Types 13 to 18 each get their own clone of the drop-zone overlay animation,
                // disabled for now, so no two symbols share one animation instance.
                if (symbolTypeIndex >= 13 && symbolTypeIndex <= 18) {
                    jotdBase.SetAECompAsSymbolAnimation(_assetMap_Game.aeComp_DZ_Overlay_Trigger_AECompData.Clone());
                    jotdBase.SetAnimationEnabled(false);
                    jotdFree.SetAECompAsSymbolAnimation(_assetMap_Game.aeComp_DZ_Overlay_Trigger_AECompData.Clone());
                    jotdFree.SetAnimationEnabled(false);
                }
                _symbols_Main[symbolTypeIndex] = jotdBase;
                _symbols_Free[symbolTypeIndex] = jotdFree;
            }

            // Each of types 4 to 9 is registered as an any-pay partner of the type 9 higher and
            // the reverse, on the main symbols only; for example, 4 with 13 and 9 with 18.
            for(symbolTypeIndex = 4; symbolTypeIndex <= 9; symbolTypeIndex ++) {
                _symbols_Main[symbolTypeIndex].AddAnyPaySymbol(symbolTypeIndex + MAGIC_FOR_BOBBY);
                _symbols_Main[symbolTypeIndex + MAGIC_FOR_BOBBY].AddAnyPaySymbol(symbolTypeIndex);
            }

            // Types 0, 11 and 12 behave as wilds. Types 0 and 12 do so on both sides, and type 11
            // only on the main side. These are also the three types the wild morph writes into
            // reel positions.
            _symbols_Main[12].SetAECompAsSymbolAnimation(_assetMap_Game.aeComp_DZ_Sym_Wild_AECompData);
            _symbols_Main[12].SetWildBehavior(true, true);
            _symbols_Free[12].SetWildBehavior(true, true);
            _symbols_Main[0].SetWildBehavior(true, true);
            _symbols_Free[0].SetWildBehavior(true, true);
            _symbols_Main[0].SetAECompAsSymbolAnimation(_assetMap_Game.aeComp_BG_Sym_Wild_Pay_AECompData.Clone());
            _symbols_Main[11].SetWildBehavior(true, true);
            _symbols_Main[11].SetAECompAsSymbolAnimation(_assetMap_Game.aeComp_Sym_BonusWild_AECompData);
            _symbols_Main[20].SetIsAdjustable(false);
        }

        protected override void InitReelSets() {
            base.InitReelSets();
            // The call order fixes the list positions. Later code reads pListReelSets[2] and [3]
            // as the linked sets for the base and free games, and GetReelSet(0) and (1) as the
            // playing sets.
            InitReelSet(0, this.m_iBetPerLine, _symbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as JewelOfTheDragonMathModel).GetReelProbsForSet(0));
            InitReelSet(1, this.m_iBetPerLine, _symbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as JewelOfTheDragonMathModel).GetReelProbsForSet(1));
            SetFirstReelSpinDuration(400);
            InitLinkedReelSet(2, this.m_iBetPerLine, _symbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as JewelOfTheDragonMathModel).GetReelProbsForSet(2));
            InitLinkedReelSet(3, this.m_iBetPerLine, _symbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as JewelOfTheDragonMathModel).GetReelProbsForSet(3));
        }

        public override void InitPhantomSprites() {
            base.InitPhantomSprites();
            _sprite_NudgeTimer = new PhantomSprite();
            _sprite_ReelFrame = _assetMap_Game.CreateReelFrame();
            _sprite_HZDropper = _assetMap_Game.CreateHZDropper();
            _sprite_BaseGameBackground = _assetMap_Game.CreateBaseGameBackground();
            _sprite_FiveOfAKind = _assetMap_Game.CreateFiveOfAKind();
            // A second five-of-a-kind sprite drawn additively over the first; PlayFiveOfAKind
            // fades and flashes it on its own schedule.
            _sprite_FiveOfAKindTwo = _assetMap_Game.CreateFiveOfAKind();
            _sprite_FiveOfAKindTwo.SetAdditive(true);
            _sprite_BaseGameBackgroundAmbient = _assetMap_Game.CreateBaseGameBackgroundAmbient();
            _sprite_BaseGameBackgroundAmbient.StartAnimation();
            _sprite_Logo = _assetMap_Game.CreateLogo();
            _sprite_Logo.StartAnimation();
            _sprite_LogoAmbientParticle = _assetMap_Game.CreateLogoAmbientParticle();
            _sprite_LogoAmbientParticle.StartAnimation();
            _sprite_DragonIdle = _assetMap_Game.CreateDragonIdle();
            _sprite_DragonIdle.StartAnimation();
            _sprite_DragonJump = _assetMap_Game.CreateDragonJump();

            _sprites_WildMorph = new PhantomSprite[5][];
            _sprites_WildMorphFireParticles = new PhantomSprite[5][];
            _sprites_WildLoopParticles = new PhantomSprite[5][];

            _sprites_DropZoneLandings = new PhantomSprite[5];

            _sprites_BonusLandSpecks = new PhantomSprite[5];
            _sprites_BonusFireStack = new PhantomSprite[5];
            _sprites_BonusTriggerText = new PhantomSprite[5];
            _sprites_BonusTriggerSpecks = new PhantomSprite[5];
            for(int i = 0; i < 5; ++i) {
                _sprites_BaseGameSymbolPayAEComps[i] = _assetMap_Game.CreateBaseGameSymbolPayAEComp();
                _sprites_BaseGameSymbolPayParticles[i] = _assetMap_Game.CreateBaseGameSymbolPayParticle();
                _sprites_FreeGameSymbolPayAnimations[i] = _assetMap_Game.CreateSpriteFGSymbolPayAnimation();
                _sprites_FreeGameWildSymbolPayAnimations[i] = _assetMap_Game.CreateSpriteFGSymbolPayAnimation();

                _sprites_WildMorph[i] = new PhantomSprite[4];
                _sprites_WildMorphFireParticles[i] = new PhantomSprite[4];
                _sprites_WildLoopParticles[i] = new PhantomSprite[4];
                for(int j = 0; j < 4; ++j) {
                    _sprites_WildMorph[i][j] = _assetMap_Game.CreateSpriteWildMorphAnimation();
                    _sprites_WildMorphFireParticles[i][j] = _assetMap_Game.CreateSpriteWildMorphFireParticle();
                    _sprites_WildLoopParticles[i][j] = _assetMap_Game.CreateSpriteWildLoopParticle();
                }
                _sprites_BonusLandSpecks[i] = _assetMap_Game.CreateBonusLandSpecks();
                _sprites_BonusFireStack[i] = _assetMap_Game.CreateBonusFireStack();
                _sprites_BonusTriggerText[i] = _assetMap_Game.CreateBonusTriggerText();
                _sprites_BonusTriggerSpecks[i] = _assetMap_Game.CreateBonusTriggerSpecks();
                //drop zone overlay particles
                _sprites_DropZoneLandings[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_DZ_Overlay_Trigger_AECompData.Clone(), new PhantomPoint(), 1f);
                // Each reel gets its own clone of the drop-zone overlay animation, hidden at fade
                // 0 until HandleReelLandedEvent fades it in over a landing on that reel.
                _sprites_DropZoneLandings[i].SetFadeLevel(0f);
            }

            // Three trigger sprite groups, one each for reels 1 to 3, positioned by
            // PlayDropZoneTrigger.
            _sprites_DropZoneTrigger = new PhantomSprite[3];
            _sprites_DropZoneTriggerPulse = new PhantomSprite[3];
            _sprites_DropZoneTriggerSpecks = new PhantomSprite[3];
            for(int i =0;i < 3;++i) {
                _sprites_DropZoneTrigger[i] = _assetMap_Game.CreateDropZoneTrigger();
                _sprites_DropZoneTriggerPulse[i] = _assetMap_Game.CreateDropZoneTriggerPulse();
                _sprites_DropZoneTriggerSpecks[i] = _assetMap_Game.CreateDropZoneOverlayTriggerSpecks();
            }

            _sprite_TallyFontSprite = _assetMap_Game.CreateTallyFontSprite();
            // The tally font and free-games credit font are limited to the widths of rects 24 and
            // 25.
            _sprite_TallyFontSprite.SetDrawWithinWidth(_assetMap_Game.Coords.GetRect(24).w);
            _sprite_FreeGamesRemainingFont = _assetMap_Game.CreateFG_RemainingFontSprite();
            _sprite_Transition = _assetMap_Game.CreateTransition();
            _sprite_PressToStartIdle = _assetMap_Game.CreatePressToStartIdle();
            _sprite_Tally = _assetMap_Game.CreateTally();
            _sprite_FreeGamesRemainingMeter = _assetMap_Game.CreateFreeGamesRemainingMeter();
            _sprite_FreeGamesAmbient = _assetMap_Game.CreateFreeGamesAmbient();
            _sprite_FreeGamesAmbient.StartAnimation();
            _sprite_FreeGamesBackground = _assetMap_Game.CreateFreeGamesBackground();
            _sprite_FreeGamesCreditMeter = _assetMap_Game.CreateFreeGamesCreditMeter();
            _sprite_FreeGamesCreditMeterFont = _assetMap_Game.CreateFreeGamesCreditMeterFont();
            _sprite_FreeGamesCreditMeterFont.SetDrawWithinWidth(_assetMap_Game.Coords.GetRect(25).w);
        }

        public override void InitPostAssetVariables() {
            base.InitPostAssetVariables();
            // The bonus records and pick bonus need the rects and sprites made by earlier Init
            // steps. The wild sprite positions below need the reel sets.
            InitBonusInformation();
            InitPickem();

            for(int i = 0; i < 5; ++i) {
                for(int j = 0; j < 4; ++j) {
                    // Reel-set rows are one-based, so array index j maps to row j + 1. Sets 0 and
                    // 1 share reel rectangles, so these positions fit whichever set is playing.
                    _sprites_WildMorph[i][j].SetMidPosition(
                        GetAppropriateReelSet().GetSymbolMidPosition(i, j + 1)
                    );
                    _sprites_WildMorphFireParticles[i][j].SetMidPosition(
                        GetAppropriateReelSet().GetSymbolMidPosition(i, j + 1)
                    );
                    _sprites_WildLoopParticles[i][j].SetMidPosition(
                        GetAppropriateReelSet().GetSymbolMidPosition(i, j + 1)
                    );
                }
            }
            // Only linked set 2 is randomized here; sets 1 and 3 are randomized when SwapReelsets
            // enters free games.
            pListReelSets[2].RandomizeReels();
            _randomWithoutRepeat_ReelSpinSoundIndex = new HydraRandomWithoutRepeat(0, _assetMap_Game.samples_ReelSpin.Length);
            // This needs the transition sprite, so InitPhantomSprites must run before this method.
            _fTransitionDuration = _sprite_Transition.GetParticleSystem().GetEstimatedDuration();
        }

        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs) {
            base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

            HydraReelSet reelSet = new HydraReelSet(ShowAsCash);
            // Only set IDs 0 and 2 start active and visible. InitReelSets calls this override for
            // 0 and 1, so the free set starts hidden and inactive.
            bool bIsBaseGameSet = (iSetID == 0 || iSetID == 2);
            int i = 0;

            reelSet.SetNumberOfReels(5);
            reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);

            // reelset configuration
            reelSet.SetReelSetID(iSetID);
            reelSet.AttachPaylineShapes(paylines);
            reelSet.AttachPaylineColors(paylineColors);
            reelSet.SetBetPerLine(betPerLine);
            reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

            for(i = 0; i < 5; ++i) {
                // Each reel has four visible rows, and its rectangle comes from _rects_Reels by
                // reel index.
                HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], 4, GetRectForReel(iSetID, i));
                reelSet.Add(reel);
            }

            reelSet.AttachResortWinningLinesDelegate(new HydraReelSet.DelegateResortWinningLines(this.ResortWinningLines));

            reelSet.AttachPaylineRenderer(new HydraPaylineRenderer(null, null));

            reelSet.SetIsActive(bIsBaseGameSet);
            reelSet.SetIsVisible(bIsBaseGameSet);

            reelSet.SetDoBroadcastLineInfo(true);
            reelSet.SetMathModel(this.mathModel as JewelOfTheDragonMathModel);
            reelSet.Init();
            pListReelSets.Add(reelSet);
        }

        protected void InitLinkedReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs) {
            HydraReelSet reelSet = new HydraLinkedReelSet(ShowAsCash);
            int i = 0;


            reelSet.SetNumberOfReels(5);
            // Landings go to HandleLinkedReelLandedEvent, which reacts only to reel 4 and does not
            // stop further reels itself.
            reelSet.AttachHandleReelLandedEventDelegate(HandleLinkedReelLandedEvent);
            reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);

            // reelset configuration
            reelSet.SetReelSetID(iSetID);
            reelSet.AttachPaylineShapes(paylines);
            reelSet.AttachPaylineColors(paylineColors);
            reelSet.SetBetPerLine(betPerLine);
            reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

            for (i = 0; i < 5; ++i) {
                // Each linked reel has nine rows because HandleLinkedReelLandedEvent reads row + 5
                // - nudge. With no nudge, visible rows 1 to 4 map to linked rows 6 to 9; a nudge
                // of 2 maps them to 4 to 7.
                JewelOfTheDragonLinkedSlotReel reel = new JewelOfTheDragonLinkedSlotReel(i, symbols, reelProbs[i], 9, GetRectForLinkedReel(iSetID, i));
                reel.SetStandardReelSpinSpeed(0.00175f);
                reelSet.Add(reel);
            }

            reelSet.AttachResortWinningLinesDelegate(new HydraReelSet.DelegateResortWinningLines(this.ResortWinningLines));

            reelSet.AttachPaylineRenderer(new HydraPaylineRenderer(null, null));

            // Only set 2 starts active. SwapReelsets later switches sets 2 and 3 together with 0
            // and 1.
            if (iSetID == 2) {
                reelSet.SetIsActive(true);
                reelSet.SetIsVisible(true);
            } else {
                reelSet.SetIsActive(false);
                reelSet.SetIsVisible(false);
            }

            // totem reel specific configuration
            (reelSet.GetReel(0) as JewelOfTheDragonLinkedSlotReel).SetSlotReelsAsChildren(
                (reelSet.GetReel(1) as JewelOfTheDragonLinkedSlotReel),
                (reelSet.GetReel(2) as JewelOfTheDragonLinkedSlotReel),
                (reelSet.GetReel(3) as JewelOfTheDragonLinkedSlotReel),
                (reelSet.GetReel(4) as JewelOfTheDragonLinkedSlotReel)
            );

            // Linked sets do not broadcast line info; only the playing sets do.
            reelSet.SetDoBroadcastLineInfo(false);
            reelSet.SetMathModel(this.mathModel as JewelOfTheDragonMathModel);
            reelSet.Init();
            pListReelSets.Add(reelSet);
        }

        private void InitBonusInformation() {
            _bonusInfo_FiveOfAKind = new BonusInformation();
            // Five of a kind uses unique ID 1 with zero timing. The other records get IDs 3 to 9
            // from the factory, and InitBonus and UpdateBonus switch on exactly these IDs.
            _bonusInfo_FiveOfAKind.iUniqueID = 1;
            _bonusInfo_FiveOfAKind.fTimeToShowTriggered = 0;
            _bonusInfo_FiveOfAKind.fTimeToTransitionOutOf = 0;

            _bonusInfo_FreeGamesTrigger = new BonusInformation();
            BonusInformationFactory.CreateGenericInfo(_bonusInfo_FreeGamesTrigger, 3, 0, 0);

            _bonusInfo_FreeGamesIntro = new BonusInformation();
            BonusInformationFactory.CreateGenericInfo(_bonusInfo_FreeGamesIntro, 4, 0, 0);

            _bonusInfo_FreeGames = new BonusInformation();
            BonusInformationFactory.CreateGenericFreeSpinsInfo(_bonusInfo_FreeGames, 5, 0, 0);
            _bonusInfo_FreeGames.m_bSetPayoutTasks = true;
            // Eight free spins. SwapReelsets also writes "8" on the remaining meter, so the two
            // values must change together.
            _bonusInfo_FreeGames.iFreeSpinCount = 8;
            _bonusInfo_FreeGames.fTimeToTransitionOutOf = 0;

            _bonusInfo_FreeGamesOutro = new BonusInformation();
            BonusInformationFactory.CreateGenericInfo(_bonusInfo_FreeGamesOutro, 6, 0, 0);

            _bonusInfo_DropZoneTrigger = new BonusInformation();
            BonusInformationFactory.CreateGenericInfo(_bonusInfo_DropZoneTrigger, 7, 0, 0);

            _bonusInfo_DropZonePickem = new BonusInformation();
            BonusInformationFactory.CreateGenericInfo(_bonusInfo_DropZonePickem, 8, 0, 0);

            _bonusInfo_DropZoneWilds = new BonusInformation();
            BonusInformationFactory.CreateGenericInfo(_bonusInfo_DropZoneWilds, 9, 0, 0);
        }

        protected override float GetTransitionOutOfFreeSpinModeDuration() { return 500; }

        public override void InitPaycharts() {
            base.InitPaycharts();
            m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_ButtonClick);
            m_pPaychartObject.SetPayglassDrawRect(_assetMap_Game.Coords.GetRect(1));
        }

        public override PhantomSample GetIntroMusic() { return _assetMap_Game.sample_JOTD_Intro; }

        public override void StartStoryboardMusic(float fFadeInTime) {
            base.StartStoryboardMusic(fFadeInTime);

            // Only the base game starts a reel spin sample. The last reel landing later fades out
            // the same sample through GetCurrentIndex.
            if(!IsDoingFreeSpins) {
                _assetMap_Game.samples_ReelSpin[_randomWithoutRepeat_ReelSpinSoundIndex.GetNextIndex()].Play();
            }
        }

        protected override HydraPaychart GetNewHydraPaychart() {
            return new HydraOnDemandPaychart("JewelOfTheDragon");
        }

        public override void HandleNextPaychart(SlotEvent e) {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e) {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e) {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }
        #endregion

        #region Protected Functions
        /// <summary>
        /// The set ID is ignored, so sets 0 and 1 use the same rectangles, and so do sets 2 and 3.
        /// </summary>
        private PhantomRect GetRectForReel(int iSetID, int iReelID) { return _rects_Reels[iReelID]; }
        private PhantomRect GetRectForLinkedReel(int iSetID, int iReelID) { return _rects_LinkedReels[iReelID]; }
        #endregion

        #region Delegated Functions
        /// <summary>
        /// Called by sets 0 and 1 as each reel lands. Reels stop in order because each landing asks
        /// the next reel to stop after 150 ms. The landing of reel 2 also starts stopping the
        /// matching linked set.
        /// </summary>
        public override void HandleReelLandedEvent(int iSetID, int iReelID) {
            HydraReelSet     reelSet_Temp = GetReelSet(iSetID);
            bool             isLastReel   = (iReelID == 4);

            _assetMap_Game.sample_reelstop.Play();

            // Play "reel landing" feedback
            if(reelSet_Temp.GetNumberOfSymbolsOnReel(iReelID, 10) > 0 && (5 - iReelID) + _iBonusSymbolsLandedThisSpin >= 3) {
                _iBonusSymbolsLandedThisSpin++;
                PlayAppropriateBonusLandingSound();
                // The first landing animation of that symbol starts 375 ms after the stop.
                reelSet_Temp.GetHydraSymbolImage(iReelID, reelSet_Temp.GetSymbolRowOnReel(iReelID, 10)).GetAECompSymbolAnimations()[0].QueueStartAnimation(HydraTime.Time + 375);
            }

            // Counts a jewel landing only in an unbroken run from reel 1: on reel 1 it needs 0
            // counted, on reel 2 it needs 1, on reel 3 it needs 2. Reel 0 can never satisfy the
            // sum and reel 4 is excluded, so at most three landings are counted.
            if(iReelID <= 3 && JewelSymbolLandedOnReel(reelSet_Temp, iReelID) && (4 - iReelID) + _iDropZoneSymbolsLandedThisSpin == 3 ) {
                _iDropZoneSymbolsLandedThisSpin++;
                // After the increment the count is 1 to 3, and it selects the anticipation sample.
                // _iDropZoneRow was just set as a side effect of JewelSymbolLandedOnReel.
                _assetMap_Game.samples_DZ_Anticipation[_iDropZoneSymbolsLandedThisSpin].Play();
                _sprites_DropZoneLandings[iReelID].SetMidPosition(reelSet_Temp.GetSymbolMidPosition(iReelID, _iDropZoneRow));
                // The overlay fades in at 375 ms, plays, and fades back to 0 once its animation
                // duration has passed.
                _sprites_DropZoneLandings[iReelID].QueueFade(HydraTime.Time + 375, 0f, 1f, 0f);
                _sprites_DropZoneLandings[iReelID].QueueStartAnimation(HydraTime.Time + 375);
                _sprites_DropZoneLandings[iReelID].QueueFade(HydraTime.Time + 375 + _sprites_DropZoneLandings[iReelID].GetAEComp().GetAnimationDuration(-1, -1, -1), 1f, 0f, 0f);
            }

            if (!isLastReel) {
                reelSet_Temp.StopReel(iReelID + 1, 150);
            }
            else {
                // The last reel fades out, over 500 ms, the spin sample started in
                // StartStoryboardMusic.
                _assetMap_Game.samples_ReelSpin[_randomWithoutRepeat_ReelSpinSoundIndex.GetCurrentIndex()].SetFadeOut(500);
            }

            // Linked set 3 is stopped in free games and set 2 otherwise. Only its reel 0 is
            // stopped, and that reel holds reels 1 to 4.
            if(iReelID == 2) {
                if(iSetID == 1 || iSetID == 0) {
                    GetReelSet(IsDoingFreeSpins ? 3 : 2).StopReel(0, 150);
                }
            }
        }

        /// <summary>
        /// Scans rows 1 to 4 from the top and returns at the first symbol of type 12 to 18, storing
        /// that row in _iDropZoneRow. On false, the field keeps its old value.
        /// </summary>
        private bool JewelSymbolLandedOnReel(HydraReelSet reelSet_Temp, int iReelID) {
            int symbolAtIndex;
            for(int row = 1; row <= 4; ++row) {
                symbolAtIndex = reelSet_Temp.GetSymbolImageIndex(iReelID, row);
                for(int jdSymb = 12; jdSymb <= 18; ++jdSymb) {
                    if(symbolAtIndex == jdSymb) {
                        _iDropZoneRow = row;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// This is called after the count is increased, so the count is never 0 here. Counts of 3
        /// or more fall to the default sound.
        /// </summary>
        private void PlayAppropriateBonusLandingSound() {
            switch(_iBonusSymbolsLandedThisSpin) {
                case 1:
                    _assetMap_Game.sample_newant1.Play();
                    break;
                case 2:
                    _assetMap_Game.sample_newant2.Play();
                    break;
                default:
                    _assetMap_Game.sample_newant3.Play();
                    break;
            }
        }

        /// <summary>
        /// Only the landing of reel 4 does anything. When the model asks for a nudge, the dragon
        /// jumps, every linked reel shifts forward by the nudge amount, and each visible position
        /// whose offset linked row shows type 20 becomes a wild on the playing set.
        /// </summary>
        private void HandleLinkedReelLandedEvent(int iSetID, int iReelID) {
            if(iReelID == 4) {
                float fDuration_WildMorph = _sprites_WildMorph[0][0].GetAEComp().GetAnimationDuration(-1, -1, -1);
                float fDuration_DragonJump = _sprite_DragonJump.GetAEComp().GetAnimationDuration(-1, -1, -1);
                int iNumWildSymbols = 0;
                bool hadWildSymbol = false;
                HydraReelSet reelSet_Play = GetAppropriateReelSet();
                bool                      bNudge              = (mathModel as JewelOfTheDragonMathModel).ShouldWeNudgeHotzone();
                HydraReelSet              reelSet_Nudge       = IsDoingFreeSpins ? pListReelSets[3] : pListReelSets[2];
                float                     fCurrentTime        = PhantomUtil.PhantomGetTimeMS();
                float                     fCurrentTimeExplicit;
                int                       iNudgeAmount;

                if(bNudge) {
                    // With a nudge, fCurrentTimeExplicit is 2500 ms ahead of now. The linked reels
                    // shift at 1850 ms and the morphs start at 2850 ms, after the reels have
                    // moved.
                    fCurrentTimeExplicit = PhantomUtil.PhantomGetTimeMS() + 1000 + 1500;
                    iNudgeAmount = (mathModel as JewelOfTheDragonMathModel).GetNudgeAmount();
                    _sprite_DragonIdle.QueueFadeFromCurrent(fCurrentTime, 0f, 0f);
                    _sprite_DragonIdle.QueueStopAnimation(fCurrentTime);

                    _sprite_DragonJump.QueueFadeFromCurrent(fCurrentTime, 1f, 0f);
                    // The jump sound plays 650 ms in. The idle dragon hides while the jump plays
                    // and returns once the jump animation's duration has passed.
                    _sprite_DragonJump.QueuePlaySound(fCurrentTime + 650, _assetMap_Game.sample_DragonJump);
                    // This 1000 ms dummy action keeps the jump in the symbol layer at first (see
                    // RenderSymbolsLayer and RenderGameOverlay).
                    _sprite_NudgeTimer.QueueDummyAction(fCurrentTime, 1000f);
                    _sprite_DragonJump.QueueStartAnimation(fCurrentTime);
                    _sprite_DragonJump.QueueFadeFromCurrent(fCurrentTime + fDuration_DragonJump, 0f, 0f);
                    _sprite_DragonIdle.QueueFadeFromCurrent(fCurrentTime + fDuration_DragonJump, 1f, 0f);
                    _sprite_DragonIdle.QueueStartAnimation(fCurrentTime + fDuration_DragonJump);
                }
                else {
                    fCurrentTimeExplicit = PhantomUtil.PhantomGetTimeMS();
                    iNudgeAmount = 0;
                }

                for(int reel = 0; reel < 5; ++reel) {
                    
                    if(bNudge) {
                        // The shift runs at half the reel's standard spin speed.
                        reelSet_Nudge.GetReel(reel).QueueShift(fCurrentTime + 350 + 1500, iNudgeAmount, ReelSpinDirections.FORWARDS, reelSet_Nudge.GetReel(reel).fStandardReelSpinSpeed / 2f);
                    }

                    for(int row = 1; row <= 4; ++row) {

                        // A position turns wild when the linked reel shows type 20 at the offset
                        // row, or, in free games, when it is already marked. For example, with a
                        // nudge of 1, visible row 2 reads linked row 6.
                        if(reelSet_Nudge.GetSymbolImageIndex(reel, row + 5 - iNudgeAmount) == 20 || (IsDoingFreeSpins && _bSymbolPositionIsOverlayedWithWild[reel][row - 1])) {
                            // Only unmarked positions count toward iNumWildSymbols, which decides
                            // whether the drop sound plays. Marked positions are still made wild
                            // again.
                            if(!IsDoingFreeSpins || (IsDoingFreeSpins && !_bSymbolPositionIsOverlayedWithWild[reel][row - 1])) {
                                iNumWildSymbols++;
                            }
                            hadWildSymbol = true;
                            reelSet_Play.GetReel(reel).GetReelSymbol(row).SetWildBehavior(true, true);

                            // Every wild pushes the end of the spin to the morph base time plus
                            // the morph duration plus 500 ms.
                            DelayEndOfSpin = fCurrentTimeExplicit + fDuration_WildMorph + 500;

                            // New wilds get the morph and fire animations. Positions already
                            // marked in free games skip them and keep their loop particles.
                            if(!IsDoingFreeSpins || !_bSymbolPositionIsOverlayedWithWild[reel][row - 1]) {
                                _sprites_WildMorph[reel][row - 1].QueueFadeFromCurrent(fCurrentTimeExplicit + 350, 1f, 0f);
                                _sprites_WildMorph[reel][row - 1].QueueStartAnimation(fCurrentTimeExplicit + 350);
                                _sprites_WildMorphFireParticles[reel][row - 1].QueueStartAnimation(fCurrentTimeExplicit + 350);
                            }

                            // Base-game morphs fade out when their animation ends. In free games
                            // the position is marked and loop particles start, so the wild carries
                            // into later free spins.
                            if(!IsDoingFreeSpins) {
                                _sprites_WildMorph[reel][row - 1].QueueFadeFromCurrent(fCurrentTimeExplicit + 350 + fDuration_WildMorph, 0f, 0f);
                            }
                            else {
                                _bSymbolPositionIsOverlayedWithWild[reel][row - 1] = true;
                                _sprites_WildLoopParticles[reel][row - 1].QueueStartAnimation(fCurrentTimeExplicit + 350);
                            }

                            // Set the reel symbol in later on so the delay works
                            if(reelSet_Play.GetSymbolImageIndex(reel, row) == 10) {
                                // Type 10 becomes 11 here; the branches below turn types 12 to 18
                                // into 12 and anything else into 0. With insta spins the type
                                // changes at once. Otherwise the change is queued at the morph
                                // start plus the morph duration, or at the morph start during a
                                // skill stop.
                                if(!bInstaSpinsEnabled) {
                                    pHydraActionQueue.AddAction(new HydraSlotGameActionSetSymbolType(fCurrentTimeExplicit + 350 + (m_bDoingSkillStop? 0 : fDuration_WildMorph), 0, 0, GetCurrentReelSetID(), reel, row, 11));
                                }
                                else {
                                    reelSet_Play.SetSymbolType(reel, row, 11);
                                }
                            }
                            else if(reelSet_Play.GetSymbolImageIndex(reel, row) >= 12 && reelSet_Play.GetSymbolImageIndex(reel, row) <= 18) {
                                if(!bInstaSpinsEnabled) {
                                    pHydraActionQueue.AddAction(new HydraSlotGameActionSetSymbolType(fCurrentTimeExplicit + 350 + (m_bDoingSkillStop ? 0 : fDuration_WildMorph), 0, 0, GetCurrentReelSetID(), reel, row, 12));
                                }
                                else {
                                    reelSet_Play.SetSymbolType(reel, row, 12);
                                }
                            }
                            else {
                                if(!bInstaSpinsEnabled) {
                                    pHydraActionQueue.AddAction(new HydraSlotGameActionSetSymbolType(fCurrentTimeExplicit + 350 + (m_bDoingSkillStop ? 0 : fDuration_WildMorph), 0, 0, GetCurrentReelSetID(), reel, row, 0));
                                }
                                else {
                                    reelSet_Play.SetSymbolType(reel, row, 0);
                                }
                            }
                        }
                    }
                }

                // The drop sound plays only if at least one new position turned wild.
                if(hadWildSymbol && iNumWildSymbols > 0) {
                    _sprite_HZDropper.QueuePlaySound(fCurrentTimeExplicit + 350, _assetMap_Game.sample_JewelDragon04);
                }
            }
        }

        /// <summary>
        /// Bonus 9 turns each winning drop-zone position into a wild at once. It uses the same type
        /// mapping as the linked-reel wilds: 10 to 11, 12 to 18 to 12, else 0. The morph fades out
        /// after its duration, and the type changes at that point, or at once during a skill stop
        /// or with insta spins.
        /// </summary>
        private void HandleDropZoneLanding() {
            HydraReelSet reelSet_Play = GetAppropriateReelSet();
            float fCurrentTime = HydraTime.Time;
            float fDuration_WildMorph = _sprites_WildMorph[0][0].GetAEComp().GetAnimationDuration(-1, -1, -1);
            _assetMap_Game.sample_JewelDragon04.Play();
            int reel, row;

            for(int i = 0; i < _ssp_WinningDropZonePositions.Count; ++i) {
                reel = _ssp_WinningDropZonePositions[i].reel;
                row = _ssp_WinningDropZonePositions[i].row;

                // Type 10 becomes 11, types 12 to 18 become 12, and anything else becomes 0.
                int iOutputSymbol = reelSet_Play.GetSymbolImageIndex(reel, row) == 10
                                    ? 11
                                    : reelSet_Play.GetSymbolImageIndex(reel, row) >= 12 && reelSet_Play.GetSymbolImageIndex(reel, row) <= 18
                                    ? 12
                                    : 0;

                reelSet_Play.GetReel(reel).GetReelSymbol(row).SetWildBehavior(true, true);

                _sprites_WildMorph[reel][row - 1].QueueFadeFromCurrent(fCurrentTime, 1f, 0f);
                _sprites_WildMorph[reel][row - 1].QueueStartAnimation(fCurrentTime);
                _sprites_WildMorphFireParticles[reel][row - 1].QueueStartAnimation(fCurrentTime);
                _sprites_WildMorph[reel][row - 1].QueueFadeFromCurrent(fCurrentTime + fDuration_WildMorph, 0f, 0f);

                if(!bInstaSpinsEnabled) {
                    pHydraActionQueue.AddAction(new HydraSlotGameActionSetSymbolType(fCurrentTime + (m_bDoingSkillStop? 0 : fDuration_WildMorph), 0, 0, GetCurrentReelSetID(), reel, row, iOutputSymbol));
                }
                else {
                    reelSet_Play.SetSymbolType(reel, row, iOutputSymbol);
                }
            }
        }
        #endregion

        #region Render Functions
        /// <summary>
        /// Updates the background, frame and pay sprites each frame. The logo, dropper and
        /// free-games ambient are drawn in this layer too, but UpdateGameOverlayLayer updates them.
        /// </summary>
        public override void UpdatePreSymbolLayer() {
            base.UpdatePreSymbolLayer();

            _sprite_BaseGameBackgroundAmbient.Update();
            _sprite_BaseGameBackground.Update();
            _sprite_FreeGamesBackground.Update();
            _sprite_FreeGamesCreditMeter.Update();
            _sprite_FreeGamesCreditMeterFont.Update();
            _sprite_ReelFrame.Update();

            for(int i = 0; i < 5; ++i) {
                _sprites_BaseGameSymbolPayAEComps[i].Update();
                _sprites_BaseGameSymbolPayParticles[i].Update();
                _sprites_FreeGameSymbolPayAnimations[i].Update();
                _sprites_FreeGameWildSymbolPayAnimations[i].Update();
            }
        }

        /// <summary>
        /// Updates every wild overlay, drop-zone trigger and landing sprite each frame, whether or
        /// not it is currently visible.
        /// </summary>
        public override void UpdateSymbolOverlayLayer() {
            base.UpdateSymbolOverlayLayer();

            for(int reel = 0; reel < 5; ++reel) {
                for(int row = 0; row < 4; ++row) {
                    _sprites_WildMorph[reel][row].Update();
                    _sprites_WildMorphFireParticles[reel][row].Update();
                    _sprites_WildLoopParticles[reel][row].Update();
                }
            }

            for(int trigIdx = 0; trigIdx < 3; ++trigIdx) {
                _sprites_DropZoneTrigger[trigIdx].Update();
                _sprites_DropZoneTriggerPulse[trigIdx].Update();
                _sprites_DropZoneTriggerSpecks[trigIdx].Update();
            }

            for(int i = 0; i < _sprites_DropZoneLandings.Length; ++i) {
                _sprites_DropZoneLandings[i].Update();
            }
        }

        /// <summary>
        /// Both backgrounds are drawn every frame; the fade levels set in SwapReelsets decide which
        /// one shows.
        /// </summary>
        public override void RenderPreSymbolLayer() {
            base.RenderPreSymbolLayer();
            _sprite_FreeGamesBackground.Draw();
            _sprite_BaseGameBackground.Draw();
            _sprite_ReelFrame.Draw();
            _sprite_BaseGameBackgroundAmbient.Draw();
            _sprite_FreeGamesAmbient.Draw();
            for(int i = 0; i < 5; ++i) {
                _sprites_BaseGameSymbolPayAEComps[i].Draw();
                _sprites_BaseGameSymbolPayParticles[i].Draw();
                _sprites_FreeGameSymbolPayAnimations[i].Draw();
            }

            // During a big-win celebration the dropper and logo are drawn here, beneath the reels.
            // Otherwise RenderGameOverlay draws them above, so each appears in exactly one layer
            // per frame.
            if((pSlotCelebrationManager as JewelOfTheDragonSlotCelebration).DoingBigWinCelebration()) {
                _sprite_HZDropper.Draw();
                _sprite_Logo.Draw();
                _sprite_LogoAmbientParticle.Draw();
            }
            (pSlotCelebrationManager as JewelOfTheDragonSlotCelebration).DrawBigWin();
        }

        /// <summary>
        /// The idle dragon is drawn under the reels. The jump is drawn here only while the nudge
        /// timer still has actions, and in RenderGameOverlay after that.
        /// </summary>
        public override void RenderSymbolsLayer() {
            _sprite_DragonIdle.Draw();
            if (!_sprite_NudgeTimer.ActionsComplete()) {
                _sprite_DragonJump.Draw();
            }
            // Draw symbols
            DrawUtils.AddClipRect(_assetMap_Game.Coords.GetRect(2));
            // During the drop-zone pick bonus (ID 8), its bricks go under the linked reels inside
            // the clip of rect 2. The clip is removed before the playing sets 0 and 1 are drawn.
            if(GetCurrentBonusID() == 8) {
                (_mediaController_DropZonePickem as JewelOfTheDragonPickemMediaController).DrawDropZoneBricks();
            }
            pListReelSets[2].Render();
            pListReelSets[3].Render();
            DrawUtils.RemoveLastClipRectAdded();
            pListReelSets[0].Render();
            pListReelSets[1].Render();
        }

        public override void RenderSymbolOverlayLayer() {
            base.RenderSymbolOverlayLayer();
            for(int i = 0; i < 5; ++i) {
                for(int j = 0; j < 4; ++j) {
                    // Loop particles for marked wilds show only in free games.
                    if(IsDoingFreeSpins) {
                        _sprites_WildLoopParticles[i][j].Draw();
                    }
                    _sprites_WildMorph[i][j].Draw();
                    _sprites_WildMorphFireParticles[i][j].Draw();
                }
                _sprites_FreeGameWildSymbolPayAnimations[i].Draw();
            }

            for(int i = 0; i < _sprites_DropZoneLandings.Length; ++i) {
                _sprites_DropZoneLandings[i].Draw();
            }

            for(int trigIdx = 0; trigIdx < 3; ++trigIdx) {
                _sprites_DropZoneTrigger[trigIdx].Draw();
                _sprites_DropZoneTriggerPulse[trigIdx].Draw();
                _sprites_DropZoneTriggerSpecks[trigIdx].Draw();
            }
        }

        /// <summary>
        /// The nudge timer needs updating each frame so its dummy action can complete and the
        /// dragon jump moves to the overlay layer.
        /// </summary>
        public override void UpdateGameObjects() {
            base.UpdateGameObjects();
            _sprite_NudgeTimer.Update();
        }

        public override void UpdateGameOverlayLayer() {
            base.UpdateGameOverlayLayer();

            // In free games, the credit rack loop is muted whenever the celebration meter is not
            // counting.
            if(IsDoingFreeSpins) {
                if(!pSlotCelebrationManager.IsWinAmountAdjusting()) {
                    _assetMap_Game.sample_CreditRackLoop_Key_of_E.SetVolume(0);
                }
            }

            _sprite_Transition.Update();
            _sprite_PressToStartIdle.Update();
            _sprite_Tally.Update();
            _sprite_TallyFontSprite.Update();
            _pickemBonus_DropZonePickem.Update();
            _sprite_FreeGamesRemainingFont.Update();
            _sprite_FreeGamesRemainingMeter.Update();
            _sprite_FreeGamesAmbient.Update();
            _sprite_DragonIdle.Update();
            _sprite_DragonJump.Update();
            _sprite_FiveOfAKind.Update();
            _sprite_FiveOfAKindTwo.Update();
            _sprite_HZDropper.Update();
            _sprite_Logo.Update();
            _sprite_LogoAmbientParticle.Update();
        }

        public override void RenderGameOverlay() {
            base.RenderGameOverlay();
            _sprite_FiveOfAKind.Draw();
            _sprite_FiveOfAKindTwo.Draw();
            _sprite_Tally.Draw();
            _sprite_TallyFontSprite.Draw();
            _sprite_FreeGamesRemainingMeter.Draw();
            _sprite_FreeGamesRemainingFont.Draw();
            _sprite_PressToStartIdle.Draw();
            if(!(pSlotCelebrationManager as JewelOfTheDragonSlotCelebration).DoingBigWinCelebration()) {
                _sprite_HZDropper.Draw();
                _sprite_Logo.Draw();
                _sprite_LogoAmbientParticle.Draw();
            }
            // In free games, the credit meter text follows the celebration's current value every
            // frame. The meter sprites are drawn in both modes, and their fade levels hide them in
            // the base game.
            if(IsDoingFreeSpins) {
                _sprite_FreeGamesCreditMeterFont.SetText(
                    HydraUtil.GetFormattedNumberStringFromPennies(pSlotCelebrationManager.GetCurrentValue(),
                    true, m_iBetPerLine >= 100, true, 1, ShowAsCash)
                );
            }

            _sprite_FreeGamesCreditMeter.Draw();
            _sprite_FreeGamesCreditMeterFont.Draw();

            // This is the complement of the check in RenderSymbolsLayer, so the jump is drawn in
            // exactly one layer per frame.
            if(_sprite_NudgeTimer.ActionsComplete()) {
                _sprite_DragonJump.Draw();
            }

            // The transition and pick bonus are drawn last, over everything else.
            _sprite_Transition.Draw();
            _pickemBonus_DropZonePickem.Draw();
        }

        /// <summary>
        /// Keeps the normal game layers drawing while a bonus round is active.
        /// </summary>
        public override void RenderBonusRound() {
            base.RenderBonusRound();
            RenderGameLayers();
        }

        /// <summary>
        /// For each winning symbol, j is its place in the line and picks the matching pay sprite.
        /// Type 11 shows particles. Type 0 shows particles plus a free-games wild flash. Type 10
        /// shows nothing here. Other types show a 250 ms fade in and out in free games, or the pay
        /// animation, particles and scale bounce in the base game.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e) {
            base.HandleShowWinningLine(e);
            SlotEventShowWinningLine eShowLine = e as SlotEventShowWinningLine;

            WinningLineInfo lineToShow = eShowLine.winningLines.At(eShowLine.currentShowingIndex);
            PhantomArrayList<HydraSymbol> symbols = lineToShow.GetSymbolsInPayline();
            for(int j = 0; j < lineToShow.winningSymbolCount; ++j) {
                int id = (symbols[j] as JewelOfTheDragonSymbol).GetIndex();
                PhantomPoint midPos = symbols[j].GetMidPosition();

                switch(id) {
                    case 11:
                        _sprites_BaseGameSymbolPayParticles[j].SetMidPosition(midPos);
                        _sprites_BaseGameSymbolPayParticles[j].SetFadeLevel(1f);
                        _sprites_BaseGameSymbolPayParticles[j].StartAnimation();
                        break;
                    case 0:
                        if(IsDoingFreeSpins) {
                            _sprites_FreeGameWildSymbolPayAnimations[j].SetMidPosition(midPos);
                            // Fades up over 250 ms, then back down over the next 250 ms.
                            _sprites_FreeGameWildSymbolPayAnimations[j].QueueFade(PhantomUtil.PhantomGetTimeMS(), 1, 250f);
                            _sprites_FreeGameWildSymbolPayAnimations[j].QueueFade(PhantomUtil.PhantomGetTimeMS() + 250f, 0, 250f);
                        }
                        _sprites_BaseGameSymbolPayParticles[j].SetMidPosition(midPos);
                        _sprites_BaseGameSymbolPayParticles[j].SetFadeLevel(1f);
                        _sprites_BaseGameSymbolPayParticles[j].StartAnimation();
                        break;
                    case 10:
                        break;
                    default:
                        if(IsDoingFreeSpins) {
                            _sprites_FreeGameSymbolPayAnimations[j].SetMidPosition(midPos);
                            _sprites_FreeGameSymbolPayAnimations[j].QueueFade(PhantomUtil.PhantomGetTimeMS(), 1f, 250f);
                            _sprites_FreeGameSymbolPayAnimations[j].QueueFade(PhantomUtil.PhantomGetTimeMS() + 250f, 0f, 250f);
                        }
                        else {
                            _sprites_BaseGameSymbolPayAEComps[j].SetMidPosition(midPos);
                            _sprites_BaseGameSymbolPayAEComps[j].SetFadeLevel(1f);
                            _sprites_BaseGameSymbolPayAEComps[j].StartAnimation();

                            _sprites_BaseGameSymbolPayParticles[j].SetMidPosition(midPos);
                            _sprites_BaseGameSymbolPayParticles[j].SetFadeLevel(1f);
                            _sprites_BaseGameSymbolPayParticles[j].StartAnimation();

                            SetScalingBounceForSymbol(symbols[j]);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Stops and hides the free-games pay flashes so none linger after payline cycling ends.
        /// PlayFreeGamesOutro calls this first.
        /// </summary>
        protected override void EndPaylineCycling() {
            base.EndPaylineCycling();
            for(int i = 0; i < 5; ++i) {
                _sprites_FreeGameSymbolPayAnimations[i].ClearActionsQueue();
                _sprites_FreeGameSymbolPayAnimations[i].SetFadeLevel(0f);
                _sprites_FreeGameWildSymbolPayAnimations[i].ClearActionsQueue();
                _sprites_FreeGameWildSymbolPayAnimations[i].SetFadeLevel(0f);
            }
        }

        /// <summary>
        /// Queues four scale steps on the symbol's first AE animation, which must exist: up to 1.1
        /// over 7 frames, down to 1.05 over 3, held for 30, and back to 1.0 over 15. That is 55
        /// frames, about 1833 ms at 30 fps.
        /// </summary>
        private void SetScalingBounceForSymbol(HydraSymbol symbolToScale) {
            float fTime = HydraTime.Time; // There is no good delegate for pay lines
            float dC; // frames of ease out, the first part of the bounce pay
            float dE; // frames of ease out, the second part of the bounce pay
            float dD; // frames of linear scale, between bounce parts
            float dAnim; // derived field

            dC = 7.0f;
            dE = 10.0f - dC;
            dD = 40.0f - (dC + dE);
            dAnim = 55.0f - (dC + dE + dD);
            PhantomSprite animToScale = symbolToScale.GetAECompSymbolAnimations()[0];

            // Part 1, frame 0 -> frame 7
            animToScale.QueueScale(fTime, 1f, 1.1f, ConvertFramesToTime(dC));
            fTime += ConvertFramesToTime(dC);

            // Part 2 frame 7 -> frame 10
            animToScale.QueueScale(fTime, 1.1f, 1.05f, ConvertFramesToTime(dE));
            fTime += ConvertFramesToTime(dE);

            // hold, frame 10 -> 40
            animToScale.QueueScale(fTime, 1.05f, 1.05f, ConvertFramesToTime(dD));
            fTime += ConvertFramesToTime(dD);


            // step to smallest size - frame 40 -> frame 55
            animToScale.QueueScale(fTime, 1.05f, 1.00f, ConvertFramesToTime(dAnim));
        }

        /// <summary>
        /// Converts frames at 30 per second to milliseconds; for example, 7 frames is 7 x 1000 /
        /// 30, about 233.3 ms.
        /// </summary>
        private float ConvertFramesToTime(float frames) { return ((1.0f / 30.0f) * 1000f * (float)frames); }

        /// <summary>
        /// Free games use set 1 and the base game set 0; the linked sets are never returned.
        /// </summary>
        private int GetCurrentReelSetID() {
            return IsDoingFreeSpins ? 1 : 0;
        }

        private HydraReelSet GetAppropriateReelSet() {
            return GetReelSet(IsDoingFreeSpins ? 1 : 0);
        }
        #endregion

        #region Bonus Functions
        protected override void ResetSpinBasedVariables() {
            base.ResetSpinBasedVariables();
            // The linked set's cheat state and reel 0 stop are read before this spin starts.
            _bCheatedMainHotZone = GetReelSet(2).GetIsCheating();
            _iDropZoneReelPosition = GetReelSet(2).GetReel(0).GetReelPosition();
            if(!IsDoingFreeSpins) {
                HydraReelSet reelSet_Nudge = GetReelSet(2);
                
                // In the base game, when the model plans a nudge and set 2 is cheated, each of set
                // 2's five reels is cheated to the reel 0 stop plus the model's offset for that
                // stop, then all of them spin for 2500 ms.
                if((mathModel as JewelOfTheDragonMathModel).GoingToNudgeHotZone() && _bCheatedMainHotZone) {
                    for(int i = 0; i <= 4; ++i) {
                        reelSet_Nudge.GetReel(i).SetReelToCheat(_iDropZoneReelPosition +
                            (mathModel as JewelOfTheDragonMathModel).GetOffsetGivenReelstop(_iDropZoneReelPosition));
                    }
                    reelSet_Nudge.SetReelsToCheat();
                    reelSet_Nudge.SpinAllReels(2500, mathModel);
                }
            }
            // Landing counters start at zero so the checks in HandleReelLandedEvent begin fresh
            // each spin.
            _iBonusSymbolsLandedThisSpin = 0;
            _iDropZoneSymbolsLandedThisSpin = 0;
            _sprite_FiveOfAKind.SetFadeLevel(0f);
            _sprite_FiveOfAKindTwo.SetFadeLevel(0f);
            _sprite_FreeGamesRemainingFont.SetText(m_iNumberOfFreeSpins.ToString());

            for(int i = 0; i < 5; ++i) {
                _sprites_BaseGameSymbolPayAEComps[i].SetFadeLevel(0f);
                _sprites_BaseGameSymbolPayParticles[i].SetFadeLevel(0f);
            }

            // Wild marks are cleared only outside free games, so they persist from one free spin
            // to the next.
            if(!IsDoingFreeSpins) {
                for(int i = 0; i < 5; ++i) {
                    for(int j = 0; j < 4; ++j) {
                        _bSymbolPositionIsOverlayedWithWild[i][j] = false;
                    }
                }
            }

            (pSlotCelebrationManager as JewelOfTheDragonSlotCelebration).StopBigWin();
            _sprite_NudgeTimer.ClearActionsQueue();
        }

        public override void SetupPostSpinVariables() {
            base.SetupPostSpinVariables();
            // Force nudge lasts one spin. After the spin the flag drops, the button colour
            // follows, and the model's toggle is flipped back.
            if(_bCheatNudge) {
                _bCheatNudge = false;
                pCheatWindow.SetCheatTextColor(_iNudgeCheatID, _bCheatNudge);
                (mathModel as JewelOfTheDragonMathModel).ToggleForceNudgeCheat();
            }
        }

        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
            base.AddPrePayBonusRoundsToQueue(theQueue);
            // The order each spin is: five of a kind (base game only), then free-games trigger,
            // intro and games, then the three drop-zone steps.
            if(ShouldTriggerFiveOfAKind() && !IsDoingFreeSpins) { AddBonusToQueue(_bonusInfo_FiveOfAKind, theQueue); }

            if(ShouldTriggerFreeSpins()) {
                AddBonusToQueue(_bonusInfo_FreeGamesTrigger, theQueue);
                AddBonusToQueue(_bonusInfo_FreeGamesIntro, theQueue);
                AddBonusToQueue(_bonusInfo_FreeGames, theQueue);
                // Builds the scatter lines from set 0 now, while the triggering symbols are still
                // on the reels.
                SetWinningLinesForFreeSpins();
            }

            if(ShouldTriggerDropZone()) {
                // Uses the first pattern from the model and passes it, with the drop-zone indices,
                // to the media controller before the pick bonus starts.
                _ssp_WinningDropZonePositions = (mathModel as JewelOfTheDragonMathModel).GetDropZonePattern()[0];
                (_mediaController_DropZonePickem as JewelOfTheDragonPickemMediaController).PassInShapesandDropZoneID(
                    _ssp_WinningDropZonePositions, (mathModel as JewelOfTheDragonMathModel).GetDropZoneIndices()
                );
                AddBonusToQueue(_bonusInfo_DropZoneTrigger, theQueue);
                AddBonusToQueue(_bonusInfo_DropZonePickem, theQueue);
                AddBonusToQueue(_bonusInfo_DropZoneWilds, theQueue);
            }
        }

        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
            base.AddPostPayBonusRoundsToQueue(theQueue);
            // The outro is queued only on the free spin that leaves zero spins.
            if(IsDoingFreeSpins && m_iNumberOfFreeSpins == 0) {
                AddBonusToQueue(_bonusInfo_FreeGamesOutro, theQueue);
            }
        }

        public override void InitBonus() {
            base.InitBonus();

            // Most bonuses wait for their own animation, then call CheckPayoutStatus through the
            // timer, or call it at once with insta spins. The intro (4) instead waits for a click
            // in UpdateBonus, and the pick bonus (8) waits for its own finish.
            switch(GetCurrentBonusID()) {
                case 1:
                    PlayFiveOfAKind();
                    if (!bInstaSpinsEnabled) {
                        // 1170 ms covers the five-of-a-kind timeline of 34 frames, about 1133 ms.
                        HydraTime.StartTimer(1170f, false, _iTimerIDCheckPayoutStatus);
                    } else {
                        CheckPayoutStatus();
                    }
                    break;
                case 3:
                    PlayFreeGamesTrigger();
                    if (!bInstaSpinsEnabled) {
                        HydraTime.StartTimer(2232f, false, _iTimerIDCheckPayoutStatus);
                    } else {
                        CheckPayoutStatus();
                    }
                    break;
                case 4:
                    PlayFreeGamesIntro();
                    _bClickedThroughIntro = false;
                    if (!bInstaSpinsEnabled) {
                        // The reel sets swap at 40% of the transition, the same moment
                        // PlayFreeGamesIntro fades in the credit meter.
                        HydraTime.StartTimer(_fTransitionDuration * 0.4f, false, _iTimerIDSwapReelSets);
                    } else {
                        SwapReelsets();
                    }
                    break;
                case 6:
                    float fDuration = PlayFreeGamesOutro();
                    if (!bInstaSpinsEnabled) {
                        // The swap fires 0.6 of a transition before the end, when
                        // PlayFreeGamesOutro queues the meter and tally fades. With a 1000 ms
                        // transition, the outro lasts 6333.32 ms and the swap fires at 5733.32 ms.
                        HydraTime.StartTimer(fDuration - _fTransitionDuration * 0.6f, false, _iTimerIDSwapReelSets);
                        HydraTime.StartTimer(fDuration, false, _iTimerIDCheckPayoutStatus);
                    } else {
                        SwapReelsets();
                        CheckPayoutStatus();
                    }
                    break;
                case 7:
                    PlayDropZoneTrigger();
                    if (!bInstaSpinsEnabled) {
                        // 2250 ms is the 2000 ms trigger-and-alarm time plus the 250 ms fade in
                        // PlayDropZoneTrigger.
                        HydraTime.StartTimer(2250, false, _iTimerIDCheckPayoutStatus);
                    } else {
                        CheckPayoutStatus();
                    }
                    break;
                case 8:
                    _pickemBonus_DropZonePickem.ResetState();
                    break;
                case 9:
                    HandleDropZoneLanding();
                    if (!bInstaSpinsEnabled) {
                        HydraTime.StartTimer(1000f, false, _iTimerIDCheckPayoutStatus);
                    } else {
                        CheckPayoutStatus();
                    }
                    break;
            }
        }

        public override void UpdateBonus() {
            base.UpdateBonus();

            switch(GetCurrentBonusID()){         
                case 4:
                    // Any mouse release, or insta spins or auto click, ends the intro.
                    // _bClickedThroughIntro makes EndOfFreeGamesIntro run once per intro.
                    if(bInstaSpinsEnabled || bAutoClickEnabled || PhantomUtil.IsMouseButtonUp()) {
                        if(!_bClickedThroughIntro) {
                            _bClickedThroughIntro = true;
                            EndOfFreeGamesIntro();
                        }
                    }
                    break;
                case 5:
                    break;
                case 6:
                    // Counts the tally from 0 up to the free-spin win over 4500 ms, matching the
                    // alarm length in PlayFreeGamesOutro. 2250 ms in shows half the win, and times
                    // before the start clamp to 0.
                    float fTimePerc = (HydraTime.Time - _fTallyAcccumulatorStartTime) / 4500f;
                    if(fTimePerc > 1f) { fTimePerc = 1f; }
                    if(fTimePerc < 0f) { fTimePerc = 0f; }
                    _sprite_TallyFontSprite.SetText(
                        HydraUtil.GetFormattedNumberStringFromPennies(
                            (long)(m_i64FreeSpinWinAmount * fTimePerc),
                            true, m_iBetPerLine >= 100, true, 1, ShowAsCash
                        )
                    );
                    break;
                case 8:
                    _pickemBonus_DropZonePickem.UpdateBonus();
                    // When the pick bonus finishes, insta or auto play first broadcasts the
                    // bonus-ended event, then the payout check runs.
                    if(_pickemBonus_DropZonePickem.IsFinished()) {
                        if(bInstaSpinsEnabled || bAutoClickEnabled) {
                            SlotEventDispatcher.Broadcast(
                                new SlotEventBonusEnded(1, m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, 408)
                            );
                        }
                        CheckPayoutStatus();
                    }
                    break;
            }

            // The game layers keep updating during every bonus.
            UpdateGameLayers();
        }

        private void InitPickem() {
            HydraPhantomButtonPalette hydraPhantomButtonPalette = new HydraPhantomButtonPalette();

            for (int i = 0; i < 3; i++) {
                // One button per drop-zone rect, with event IDs 0 to 2 in rect order.
                HydraPhantomButton hydraPhantomButton = new HydraPhantomButton(_rects_DropZone[i], _rects_DropZone[i].Center(), null, null, null, null);
                hydraPhantomButton.SetEventID(i);
                hydraPhantomButtonPalette.AddButton(hydraPhantomButton, false);
            }

            _mediaController_DropZonePickem = new JewelOfTheDragonPickemMediaController(_assetMap_Game);

            // The insta spin and auto click flags are read once here, when the pick bonus is
            // built.
            _pickemBonus_DropZonePickem = new HydraPickemBonus(_mediaController_DropZonePickem, hydraPhantomButtonPalette, bInstaSpinsEnabled, bInstaSpinsEnabled || bAutoClickEnabled);
        }

        public override void DoSkillStop() {
            HydraReelSet reelSet_Do = null;
            if(OkayToDoSkillStop()) {
                for(int i = 0; i < pListReelSets.Size(); ++i) {
                    reelSet_Do = pListReelSets.At(i);
                    if(reelSet_Do != null && reelSet_Do.GetIsActive() && reelSet_Do.OkayToDoSkillStop()) {
                        // Setting m_bDoingSkillStop makes queued wild type changes use no morph
                        // delay.
                        m_bDoingSkillStop = true;
                        // Linked sets 2 and 3 stop with no delay through the HydraLinkedReelSet
                        // overload; the other sets use m_fSkillStopDelay.
                        if(i != 2 && i != 3) {
                            reelSet_Do.DoSkillStop(m_fSkillStopDelay);
                        }
                        else {
                            (reelSet_Do as HydraLinkedReelSet).DoSkillStop(0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Three counted landings can only come from reels 1, 2 and 3 in turn, so this is true only
        /// when each of those reels showed a type 12 to 18 symbol.
        /// </summary>
        private bool ShouldTriggerDropZone() {
            return _iDropZoneSymbolsLandedThisSpin == 3;
        }

        /// <summary>
        /// Counts types 10 and 11 together on set 0 and needs at least three; it never triggers
        /// inside free games.
        /// </summary>
        private bool ShouldTriggerFreeSpins() {
            return !IsDoingFreeSpins && (GetNumberOfSymbols(0, 10) + GetNumberOfSymbols(0, 11) >= 3);
        }

        /// <summary>
        /// Uses the dummy paylines for the current bet. Any normal payline with five winning
        /// symbols triggers.
        /// </summary>
        private bool ShouldTriggerFiveOfAKind() {
            PhantomArrayList<WinningLineInfo> paylines = GetAppropriateReelSet().GetDummyPaylines(GetTotalBetAmount(), m_iBetPerLine, IsDoingFreeSpins);
            for (int i = 0; i < paylines.Size(); ++i) {
                WinningLineInfo lineInfo = paylines.At(i);
                if (lineInfo.winningSymbolCount == 5 && lineInfo.winningLineType == WinningLineTypes.NORMAL_PAYLINE) {
                    return true;
                }
            }
            return false;
        }

        private void PlayFiveOfAKind() {
            PhantomPoint gemsMidPos = _assetMap_Game.Coords.GetMidPoint(16);
            PhantomPoint offScreenPos = _assetMap_Game.Coords.GetMidPoint(17);

            float fCurrentTime = HydraTime.Time;

            // key frames of the animation
            const float FIVE_OF_A_KIND_FADE_DURATION = 4f;
            const float FIVE_OF_A_KIND_SCALE_UP_DURATION = 5f;
            const float FIVE_OF_A_KIND_HOLD_WHITE_DURATION = 6f;
            const float FIVE_OF_A_KIND_STATIC_DURATION = 8f;
            const float FIVE_OF_A_KIND_FADE_IN_DURATION = 25f;
            const float FIVE_OF_A_KIND_SCALE_FADE_OUT_DURATION = 28f;
            const float FIVE_OF_A_KIND_SHRINK_TO_CENTER_DURATION = 29f;
            const float FIVE_OF_A_KIND_SHRINK_TO_CENTER_DURATION_END = 34f;

            // The constants are key frames, and each segment is the gap to the next: scale up 5
            // frames, grow 1, settle 2, shove aside 17, flash 3, recoil 1, disappear 5. That is 34
            // frames in all, about 1133 ms.
            float fTotalFrames = 0f;
            fTotalFrames += FIVE_OF_A_KIND_SCALE_UP_DURATION;
            float fGrowFrames = FIVE_OF_A_KIND_HOLD_WHITE_DURATION - fTotalFrames;
            fTotalFrames += fGrowFrames;
            float fSettleFrames = FIVE_OF_A_KIND_STATIC_DURATION - fTotalFrames;
            fTotalFrames += fSettleFrames;
            float fShoveToSideFrames = FIVE_OF_A_KIND_FADE_IN_DURATION - fTotalFrames;
            fTotalFrames += fShoveToSideFrames;
            float fFlashFrames = FIVE_OF_A_KIND_SCALE_FADE_OUT_DURATION - fTotalFrames;
            fTotalFrames += fFlashFrames;
            float fRecoilFrames = FIVE_OF_A_KIND_SHRINK_TO_CENTER_DURATION - fTotalFrames;
            fTotalFrames += fRecoilFrames;
            float fDisappearFrames = FIVE_OF_A_KIND_SHRINK_TO_CENTER_DURATION_END - fTotalFrames;

            float fDuration_ScaleUp = ConvertFramesToTime(FIVE_OF_A_KIND_SCALE_UP_DURATION);
            float fDuration_Grow = ConvertFramesToTime(fGrowFrames);
            float fDuration_Settle = ConvertFramesToTime(fSettleFrames);
            float fDuration_ShoveToSide = ConvertFramesToTime(fShoveToSideFrames);
            float fDuration_Flash = ConvertFramesToTime(fFlashFrames);
            float fDuration_Recoil = ConvertFramesToTime(fRecoilFrames);
            float fDuration_Disappear = ConvertFramesToTime(fDisappearFrames);

            _assetMap_Game.sample_FiveOfAKind_C.Play();
            _sprite_FiveOfAKind.SetFadeLevel(1f);
            _sprite_FiveOfAKind.SetMidPosition(gemsMidPos);

            _sprite_FiveOfAKindTwo.SetFadeLevel(1f);
            _sprite_FiveOfAKindTwo.SetMidPosition(gemsMidPos);

            _sprite_FiveOfAKind.QueueScale(fCurrentTime, 0, 1, fDuration_ScaleUp);
            _sprite_FiveOfAKind.QueueMotionBlurOn(fCurrentTime, 4, 2);

            _sprite_FiveOfAKindTwo.QueueMotionBlurOn(fCurrentTime, 4, 2);
            _sprite_FiveOfAKindTwo.QueueScale(fCurrentTime, 0, 1, fDuration_ScaleUp);
            // The additive copy fades out at frame 4, flashes back in during the flash segment,
            // then drops to 0 for the recoil.
            _sprite_FiveOfAKindTwo.QueueFade(fCurrentTime + ConvertFramesToTime(FIVE_OF_A_KIND_FADE_DURATION), 1f, 0f, 0);
            fCurrentTime += fDuration_ScaleUp;
            _sprite_FiveOfAKind.QueueMotionBlurOff(fCurrentTime);
            _sprite_FiveOfAKindTwo.QueueMotionBlurOff(fCurrentTime);
            _sprite_FiveOfAKind.QueueScale(fCurrentTime, 1, 1.1f, fDuration_Grow);
            fCurrentTime += fDuration_Grow;
            _sprite_FiveOfAKind.QueueScale(fCurrentTime, 1.1f, 1f, fSettleFrames);
            fCurrentTime += fDuration_Settle;
            // Both sprites slide from the centre of rect 16 toward the centre of rect 17 while
            // growing to 1.05.
            _sprite_FiveOfAKind.QueueMove(fCurrentTime, gemsMidPos, offScreenPos, fDuration_ShoveToSide);
            _sprite_FiveOfAKind.QueueScale(fCurrentTime, 1, 1.05f, fDuration_ShoveToSide);

            _sprite_FiveOfAKindTwo.QueueMove(fCurrentTime, gemsMidPos, offScreenPos, fDuration_ShoveToSide);
            _sprite_FiveOfAKindTwo.QueueScale(fCurrentTime, 1, 1.05f, fDuration_ShoveToSide);
            
            fCurrentTime += fDuration_ShoveToSide;
            _sprite_FiveOfAKind.QueueScale(fCurrentTime, 1.05f, 1.1f, fDuration_Flash);

            _sprite_FiveOfAKindTwo.QueueScale(fCurrentTime, 1.05f, 1.1f, fDuration_Flash);
            _sprite_FiveOfAKindTwo.QueueFade(fCurrentTime, 0f, 1f, fDuration_Flash);
            fCurrentTime += fDuration_Flash;

            _sprite_FiveOfAKindTwo.QueueFade(fCurrentTime, 0f, 0f, fDuration_Recoil);
            _sprite_FiveOfAKind.QueueScale(fCurrentTime, 1.1f, 1.05f, fDuration_Recoil);
            _sprite_FiveOfAKindTwo.QueueScale(fCurrentTime, 1.1f, 1.05f, fDuration_Recoil);

            fCurrentTime += fDuration_Recoil;
            _sprite_FiveOfAKind.QueueScale(fCurrentTime, 1.05f, 0, fDuration_Disappear);
            _sprite_FiveOfAKindTwo.QueueScale(fCurrentTime, 1.05f, 0, fDuration_Disappear);
            _sprite_FiveOfAKind.QueueMotionBlurOn(fCurrentTime, 4, 2);
            _sprite_FiveOfAKindTwo.QueueMotionBlurOn(fCurrentTime, 4, 2);
            fCurrentTime += fDuration_Disappear;
            _sprite_FiveOfAKind.QueueMotionBlurOff(fCurrentTime);
            _sprite_FiveOfAKindTwo.QueueMotionBlurOff(fCurrentTime);
        }

        private void PlayDropZoneTrigger() {
            const float DURATION_TRIGGER_AND_ALARM = 2000;
            float fCurrentTime = HydraTime.Time + DURATION_TRIGGER_AND_ALARM;
            HydraReelSet reelSet_Pay = GetReelSet(0);
            _assetMap_Game.sample_ProgressiveAlarm_5Sec.SetCurrentPosMS(0);
            _assetMap_Game.sample_ProgressiveAlarm_5Sec.Play();
            // Reels 1 to 3 map to trigger sprites 0 to 2. Each sprite sits on that reel's
            // drop-zone symbol in set 0 and fades out over 250 ms after 2000 ms, and the alarm
            // fades with them.
            for(int i = 1; i < 4; ++i) {
                HydraSymbol hSymb = reelSet_Pay.GetHydraSymbolImage(i, GetJewelRowOnReel(reelSet_Pay, i));
                _sprites_DropZoneTrigger[i - 1].SetMidPosition(hSymb.GetMidPosition());
                _sprites_DropZoneTriggerPulse[i - 1].SetMidPosition(hSymb.GetMidPosition());
                _sprites_DropZoneTriggerSpecks[i - 1].SetMidPosition(hSymb.GetMidPosition());
                _sprites_DropZoneTrigger[i - 1].SetFadeLevel(1f);
                _sprites_DropZoneTriggerPulse[i - 1].SetFadeLevel(1f);
                _sprites_DropZoneTriggerSpecks[i - 1].SetFadeLevel(1f);
                _sprites_DropZoneTrigger[i - 1].StartAnimation();
                _sprites_DropZoneTriggerPulse[i - 1].StartAnimation();
                _sprites_DropZoneTriggerSpecks[i - 1].StartAnimation();
                _sprites_DropZoneTrigger[i - 1].QueueFade(fCurrentTime, 1f, 0f, 250);
                _sprites_DropZoneTriggerPulse[i - 1].QueueFade(fCurrentTime, 1f, 0f, 250);
                _sprites_DropZoneTriggerSpecks[i - 1].QueueFade(fCurrentTime, 1f, 0f, 250);
            }
            _sprites_DropZoneTrigger[0].QueueFadeOutSound(fCurrentTime, 250, _assetMap_Game.sample_ProgressiveAlarm_5Sec, true);
        }

        /// <summary>
        /// Returns the first row, 1 to 4, holding a type 12 to 18 symbol, and throws when the reel
        /// has none. Callers therefore need such a symbol on that reel of the given set.
        /// </summary>
        private int GetJewelRowOnReel(HydraReelSet reelSet, int iReel) {
            int symbolAtIndex = 0;
            for(int row = 1; row <= 4; ++row) {
                symbolAtIndex = reelSet.GetSymbolImageIndex(iReel, row);
                if(symbolAtIndex >= 12 && symbolAtIndex <= 18) {
                    return row;
                }
            }
            throw new Exception("Jewel Symbol Not Found");
        }

        private void PlayFreeGamesTrigger() {
            HydraReelSet reelSet_Pay = GetReelSet(0);
            _assetMap_Game.sample_FG_IntroAlarm.Play();
            // The reel frame sprite schedules the free-games audio to start once the intro alarm's
            // length has passed.
            _sprite_ReelFrame.QueuePlaySound(HydraTime.Time + _assetMap_Game.sample_FG_IntroAlarm.GetSampleLength(), _assetMap_Game.sample_FG_Audio, true);
            for(int i = 0; i < 5; ++i) {
                JewelOfTheDragonSymbol tempJewelSymbol;
                // Reels with exactly one type 10 symbol swap in the trigger animation plus specks,
                // fire and text art. Reels with exactly one type 11 symbol get the bonus wild
                // animation instead.
                if(reelSet_Pay.GetNumberOfSymbolsOnReel(i, 10) == 1) {
                    tempJewelSymbol = reelSet_Pay.GetHydraSymbolImage(i, reelSet_Pay.GetSymbolRowOnReel(i, 10)) as JewelOfTheDragonSymbol;
                    tempJewelSymbol.SetSymbolAsDirty();
                    tempJewelSymbol.ClearListOfAECompsAsSymbolsAnimations();
                    tempJewelSymbol.SetAECompAsSymbolAnimation(_assetMap_Game.aeComp_Sym_Bonus_Trigger_AECompData);
                    tempJewelSymbol.SetSpriteAsSymbolArt(_sprites_BonusTriggerSpecks[i]);
                    tempJewelSymbol.SetSpriteAsSymbolArt(_sprites_BonusFireStack[i]);
                    tempJewelSymbol.SetSpriteAsSymbolArt(_sprites_BonusTriggerText[i]);
                    _sprites_BonusTriggerSpecks[i].QueueStopAnimation(3000);
                    _sprites_BonusFireStack[i].QueueStopAnimation(3000);
                    _sprites_BonusTriggerText[i].QueueStopAnimation(3000);
                    tempJewelSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                }else if(reelSet_Pay.GetNumberOfSymbolsOnReel(i, 11) == 1) {
                    tempJewelSymbol = reelSet_Pay.GetHydraSymbolImage(i, reelSet_Pay.GetSymbolRowOnReel(i, 11)) as JewelOfTheDragonSymbol;
                    tempJewelSymbol.SetSymbolAsDirty();
                    tempJewelSymbol.ClearListOfAECompsAsSymbolsAnimations();
                    tempJewelSymbol.SetAECompAsSymbolAnimation(_assetMap_Game.aeComp_Sym_BonusWild_AECompData);
                    tempJewelSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                }
            }
        }

        /// <summary>
        /// Free games cycle winning lines every 500 ms, the base game every 1500 ms.
        /// </summary>
        public override float GetPaylineCycleInterval() {
            return IsDoingFreeSpins ? 500 : 1500;
        }

        private void PlayFreeGamesIntro() {
            float fCurrentTime = HydraTime.Time;
            _sprite_PressToStartIdle.SetFadeLevel(0);
            _sprite_Transition.SetFadeLevel(1f);
            _sprite_Transition.StartAnimation();
            // At 40% of the transition (400 ms of a 1000 ms one) the credit meter and
            // press-to-start fade in. The press-to-start loop starts 250 ms later, and the
            // transition hides at the full duration.
            fCurrentTime += _fTransitionDuration * 0.4f;
            _sprite_FreeGamesCreditMeter.QueueFade(fCurrentTime, 0f, 1f, 250f);
            _sprite_FreeGamesCreditMeterFont.QueueFade(fCurrentTime, 0f, 1f, 250f);
            _sprite_FreeGamesCreditMeterFont.SetText(
                HydraUtil.GetFormattedNumberStringFromPennies(
                0,
                true, m_iBetPerLine >= 100, true, 1, ShowAsCash)
            );
            _sprite_PressToStartIdle.SetScale(1f);
            _sprite_PressToStartIdle.QueueFade(fCurrentTime, 0f, 1f, 250f);
            _sprite_PressToStartIdle.QueueStartAnimation(fCurrentTime + 250);
            fCurrentTime += _fTransitionDuration * 0.6f;
            _sprite_Transition.QueueFade(fCurrentTime, 1f, 0f, 0);
        }

        private void EndOfFreeGamesIntro() {
            // iFramesPlayed holds the frames left until the loop's end frame. The exit waits that
            // many frames at 30 fps so the loop finishes its cycle first.
            int iFramesPlayed = _sprite_PressToStartIdle.GetAEComp().GetEndFrame() - _sprite_PressToStartIdle.GetAEComp().GetCurrentFrame();
            float fCurrentTime = HydraTime.Time;
            PhantomPoint kvPos_PressToStartIdle = _assetMap_Game.Coords.GetMidPoint(19);
            PhantomPoint kvPos_PressToStartEnd = _assetMap_Game.Coords.GetMidPoint(21);
            _assetMap_Game.sample_JD_FX_PressToStart_02.Play();
            fCurrentTime += iFramesPlayed * 1000f / 30f;
            _sprite_PressToStartIdle.QueueStopAnimation(fCurrentTime);
            // After that wait comes a squash to 0.95, a stretch to 1.05, and a blurred move and
            // shrink to 0, each 166.66 ms (5 frames).
            _sprite_PressToStartIdle.QueueScale(fCurrentTime, 1f, 0.95f, 166.66f);
            fCurrentTime += 166.66f;
            _sprite_PressToStartIdle.QueueScale(fCurrentTime, 0.95f, 1.05f, 166.66f);
            fCurrentTime += 166.66f;
            _sprite_PressToStartIdle.QueueMotionBlurOn(fCurrentTime, 3, 4);
            _sprite_PressToStartIdle.QueueMove(fCurrentTime, kvPos_PressToStartIdle, kvPos_PressToStartEnd, 166.66f);
            _sprite_PressToStartIdle.QueueScale(fCurrentTime, 1.05f, 0f, 166.66f);
            fCurrentTime += 166.66f;
            _sprite_PressToStartIdle.QueueMotionBlurOff(fCurrentTime);
            _sprite_PressToStartIdle.QueueMove(fCurrentTime, kvPos_PressToStartEnd, new PhantomPoint(.5f, .5f), 166.66f);
            _sprite_Transition.SetFadeLevel(0);
            // The payout check fires after the remaining loop frames plus 750 ms; for example, 15
            // frames left gives 500 + 750 = 1250 ms.
            HydraTime.StartTimer(750f + iFramesPlayed * 1000 / 30f, false, _iTimerIDCheckPayoutStatus);
        }

        private float PlayFreeGamesOutro() {
            EndPaylineCycling();
            float fCurrentTime = HydraTime.Time;
            
            // -- Stop the sample to avoid overlap
            _assetMap_Game.sample_FG_Audio.SetFadeOut(250);

            _assetMap_Game.sample_FG_Outro.Play();
            // The tally pops in from 0 to 1.05 and settles to 1 over 333.32 ms. The count-up then
            // runs 4500 ms under the alarm, and 500 ms pass before the transition. The return
            // value is the total, e.g. 6333.32 ms with a 1000 ms transition.
            _sprite_TallyFontSprite.SetText("0");
            _sprite_Tally.SetFadeLevel(1f);
            _sprite_Tally.QueueScale(fCurrentTime, 0f, 1.05f, 166.66f);
            fCurrentTime += 166.66f;
            _sprite_Tally.QueueScale(fCurrentTime, 1.05f, 1f, 166.66f);
            _sprite_TallyFontSprite.QueueFade(fCurrentTime, 0f, 1f, 166.66f);
            fCurrentTime += 166.66f;
            _assetMap_Game.sample_ProgressiveAlarm_5Sec.SetCurrentPosMS(0);
            // UpdateBonus reads this start time for the count-up.
            _fTallyAcccumulatorStartTime = fCurrentTime;
            _sprite_Tally.QueuePlaySound(fCurrentTime, _assetMap_Game.sample_ProgressiveAlarm_5Sec);
            fCurrentTime += 4500;
            _sprite_Tally.QueueStopSound(fCurrentTime, _assetMap_Game.sample_ProgressiveAlarm_5Sec);
            fCurrentTime += 500;
            _sprite_Transition.SetFadeLevel(1f);
            _sprite_Transition.QueueStartAnimation(fCurrentTime);
            fCurrentTime += _fTransitionDuration * 0.4f;
            _sprite_FreeGamesCreditMeter.QueueFade(fCurrentTime, 1f, 0f, 0f);
            _sprite_FreeGamesCreditMeterFont.QueueFade(fCurrentTime, 1f, 0f, 0f);
            _sprite_Tally.QueueFade(fCurrentTime, 1f, 0f, 0f);
            _sprite_TallyFontSprite.QueueFade(fCurrentTime, 1f, 0f, 0f);
            fCurrentTime += _fTransitionDuration * 0.6f;
            return fCurrentTime - HydraTime.Time;
        }

        private void SwapReelsets() {
            // The active state of set 0 decides the direction, so each call toggles between modes:
            // the intro timer enters free games and the outro timer leaves them.
            bool bIsDoingBaseGame = GetReelSet(0).GetIsActive();
            float f_BaseGameVisibility = bIsDoingBaseGame ? 0f : 1f;
            float f_FreeGameVisibility = bIsDoingBaseGame ? 1f : 0f;
            // The argument is true when entering free games, which removes the hopper sounds from
            // the coin and bill loops.
            SetCoinAndBillCelebrations(bIsDoingBaseGame);
            int i = 0;
            int j = 0;
            if(bIsDoingBaseGame) {
                // Entering free games randomizes the free set and its linked set and starts the
                // free-spin music.
                pListReelSets[1].RandomizeReels();
                pListReelSets[3].RandomizeReels();
                pSlotCelebrationManager.StartFreeSpinMusic();
            }
            else {
                // reset anything needed for starting the game over
                for(i = 0; i < 5; ++i) {
                    // Leaving free games clears every wild mark and its sprites, restores bonus
                    // symbol art on set 0 for the payout, and stops the music.
                    for(j = 0; j < 4; ++j) {
                        _sprites_WildMorph[i][j].SetFadeLevel(0f);
                        _bSymbolPositionIsOverlayedWithWild[i][j] = false;
                        _sprites_WildLoopParticles[i][j].StopAnimation();
                    }
                }
                SetBonusSymbolsForPayingOut();
                pSlotCelebrationManager.StopFreeSpinMusic();
            }
            _sprite_BaseGameBackground.SetFadeLevel(f_BaseGameVisibility);
            _sprite_BaseGameBackgroundAmbient.SetFadeLevel(f_BaseGameVisibility);
            _sprite_Logo.SetFadeLevel(f_BaseGameVisibility);
            _sprite_LogoAmbientParticle.SetFadeLevel(f_BaseGameVisibility);
            _sprite_DragonIdle.SetFadeLevel(f_BaseGameVisibility);
            _sprite_FreeGamesBackground.SetFadeLevel(f_FreeGameVisibility);
            _sprite_FreeGamesAmbient.SetFadeLevel(f_FreeGameVisibility);
            _sprite_FreeGamesRemainingFont.SetFadeLevel(f_FreeGameVisibility);
            // Resets the remaining count text to 8, matching iFreeSpinCount in
            // InitBonusInformation.
            _sprite_FreeGamesRemainingFont.SetText("8");
            _sprite_FreeGamesRemainingMeter.SetFadeLevel(f_FreeGameVisibility);
            // Sets 0 and 2 switch together, always opposite to sets 1 and 3.
            GetReelSet(0).SetIsActive(!bIsDoingBaseGame);
            GetReelSet(0).SetIsVisible(!bIsDoingBaseGame);
            GetReelSet(2).SetIsActive(!bIsDoingBaseGame);
            GetReelSet(2).SetIsVisible(!bIsDoingBaseGame);
            GetReelSet(1).SetIsActive(bIsDoingBaseGame);
            GetReelSet(1).SetIsVisible(bIsDoingBaseGame);
            GetReelSet(3).SetIsActive(bIsDoingBaseGame);
            GetReelSet(3).SetIsVisible(bIsDoingBaseGame);
        }

        /// <summary>
        /// Gives each set 0 reel with exactly one type 10 symbol the trigger animation with specks
        /// and fire art, without starting it.
        /// </summary>
        private void SetBonusSymbolsForPayingOut() {
            HydraReelSet reelSet_Pay = GetReelSet(0);
            for(int i = 0; i < 5; ++i) {
                if(reelSet_Pay.GetNumberOfSymbolsOnReel(i, 10) == 1) {
                    JewelOfTheDragonSymbol tempJewelSymbol = reelSet_Pay.GetHydraSymbolImage(i, reelSet_Pay.GetSymbolRowOnReel(i, 10)) as JewelOfTheDragonSymbol;
                    tempJewelSymbol.SetSymbolAsDirty();
                    tempJewelSymbol.ClearListOfAECompsAsSymbolsAnimations();
                    tempJewelSymbol.SetAECompAsSymbolAnimation(_assetMap_Game.aeComp_Sym_Bonus_Trigger_AECompData);
                    tempJewelSymbol.SetSpriteAsSymbolArt(_sprites_BonusTriggerSpecks[i]);
                    tempJewelSymbol.SetSpriteAsSymbolArt(_sprites_BonusFireStack[i]);
                }
            }
        }

        protected virtual void SetWinningLinesForFreeSpins() {
            PhantomArrayList<HydraSymbol> bonusSymbols = new PhantomArrayList<HydraSymbol>();
            HydraSymbol hSymbol = null;
            int iSetID = 0;
            int iReel = 0;
            int iRow = 0;
            BonusInformation bonusInfo = _bonusInfo_FreeGames;
            WinningLineInfo fs_line = new WinningLineInfo();

            // Scans every visible row of set 0 (rows are one-based). Each type 10 or 11 symbol is
            // recorded in both the bonus record's line and a separate scatter line, and gets the
            // bonus pay animation.
            for(iReel = 0; iReel < pListReelSets.At(iSetID).GetNumberOfReels(); iReel++) {
                for(iRow = 1; iRow < pListReelSets.At(iSetID).GetNumberOfVisibleRowsForReel(iReel) + 1; iRow++) {
                    hSymbol = pListReelSets.At(iSetID).GetHydraSymbolImage(iReel, iRow);
                    if(hSymbol.GetIndex() == 10 || hSymbol.GetIndex() == 11) {
                        bonusInfo.line.AddSymbolOfInterest(iReel, iRow);
                        bonusInfo.line.SetWinningHydraSymbol(hSymbol);
                        fs_line.AddSymbolOfInterest(iReel, iRow);
                        fs_line.SetWinningHydraSymbol(hSymbol);

                        hSymbol.ClearListOfAECompsAsSymbolsAnimations();
                        hSymbol.SetSymbolAsDirty();
                        hSymbol.SetAECompAsSymbolAnimation(_assetMap_Game.aeComp_Sym_Bonus_Pay_AECompData);
                        (hSymbol as JewelOfTheDragonSymbol).SetSpriteAsSymbolArt(_sprites_BonusLandSpecks[iReel]);
                        (hSymbol as JewelOfTheDragonSymbol).SetSpriteAsSymbolArt(_sprites_BonusFireStack[iReel]);
                        bonusSymbols.Add(hSymbol);
                    }
                }
            }

            fs_line.winningLineType = WinningLineTypes.SCATTER;
            fs_line.winningSymbolCount = bonusSymbols.Size();
            fs_line.SetSymbolsInPayline(bonusSymbols);
            fs_line.iReelSet = iSetID;
            // Scatter pay is bet per line x 40 x the type 10 pay entry at index count - 1; with 3
            // symbols at 1 per line it is 40 x pays[2]. This runs only after
            // ShouldTriggerFreeSpins has counted at least three type 10 or 11 symbols on set 0.
            fs_line.creditsWon = (m_iBetPerLine * 40 * (mathModel as JewelOfTheDragonMathModel).GetHydraSymbolPays(10)[bonusSymbols.Size() - 1]);
            fs_line.text = "Scatter paid: " + HydraUtil.GetFormattedNumberStringFromPennies(fs_line.creditsWon, true, m_iBetPerLine >= 100, true, 0, ShowAsCash);

            bonusInfo.line.winningSymbolCount = bonusSymbols.Size();
            bonusInfo.line.SetSymbolsInPayline(bonusSymbols);
            bonusInfo.line.iReelSet = iSetID;

            // Both lines are added to set 0 only when the bonus record asks for payline info.
            if(bonusInfo.bNeedsToShowPaylineInfo) {
                pListReelSets.At(iSetID).AddWinningLine(bonusInfo.line);
                pListReelSets.At(iSetID).AddWinningLine(fs_line);
            }
        }

        protected override void InitCheatWindow() {
            base.InitCheatWindow();
            // Four free-game cheat entries of five reels with one stop each; only entry 0 gets
            // stops here.
            int[][][] VW_QuickFreeGameCheats = new int[4][][];
            VW_QuickFreeGameCheats[0] = new int[5][];
            VW_QuickFreeGameCheats[1] = new int[5][];
            VW_QuickFreeGameCheats[2] = new int[5][];
            VW_QuickFreeGameCheats[3] = new int[5][];
            VW_QuickFreeGameCheats[0][0] = new int[1]; VW_QuickFreeGameCheats[0][1] = new int[1]; VW_QuickFreeGameCheats[0][2] = new int[1]; VW_QuickFreeGameCheats[0][3] = new int[1]; VW_QuickFreeGameCheats[0][4] = new int[1];
            VW_QuickFreeGameCheats[1][0] = new int[1]; VW_QuickFreeGameCheats[1][1] = new int[1]; VW_QuickFreeGameCheats[1][2] = new int[1]; VW_QuickFreeGameCheats[1][3] = new int[1]; VW_QuickFreeGameCheats[1][4] = new int[1];
            VW_QuickFreeGameCheats[2][0] = new int[1]; VW_QuickFreeGameCheats[2][1] = new int[1]; VW_QuickFreeGameCheats[2][2] = new int[1]; VW_QuickFreeGameCheats[2][3] = new int[1]; VW_QuickFreeGameCheats[2][4] = new int[1];
            VW_QuickFreeGameCheats[3][0] = new int[1]; VW_QuickFreeGameCheats[3][1] = new int[1]; VW_QuickFreeGameCheats[3][2] = new int[1]; VW_QuickFreeGameCheats[3][3] = new int[1]; VW_QuickFreeGameCheats[3][4] = new int[1];

            VW_QuickFreeGameCheats[0][0][0] = 8;
            VW_QuickFreeGameCheats[0][1][0] = 34;
            VW_QuickFreeGameCheats[0][2][0] = 40;
            VW_QuickFreeGameCheats[0][3][0] = 58;
            VW_QuickFreeGameCheats[0][4][0] = 7;
            pCheatWindow.ActivateFreeSpinCheat(VW_QuickFreeGameCheats);

            // Each button index is read right after its AddCustomCheat call, so the order of these
            // pairs matters.
            pCheatWindow.AddCustomCheat("Cheat Set: Main",   HandleCheatSet,     true);
            _iSetCheatID = pCheatWindow.GetLastCustomButtonIndex();
            
            pCheatWindow.AddCustomCheat("Force Nudge",   HandleCheatNudge,   true);
            _iNudgeCheatID = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(_iNudgeCheatID, false);

            pCheatWindow.AddCustomCheat("Trigger Drop Zone", HandleCheatTriggerDropZone, false);
        }

        /// <summary>
        /// Toggles whether reel dragging cheats the playing sets or the linked sets, and relabels
        /// the button to match.
        /// </summary>
        private void HandleCheatSet(ButtonEvent e) {
            _bCheatMain = !_bCheatMain;
            pCheatWindow.SetCheatText(_iSetCheatID, _bCheatMain ? "Cheat Set: Main" : "Cheat Set: HotZone");
        }

        /// <summary>
        /// ToggleForceNudgeCheat returns the new state, which sets the button colour.
        /// </summary>
        private void HandleCheatNudge(ButtonEvent e) {
            _bCheatNudge = (mathModel as JewelOfTheDragonMathModel).ToggleForceNudgeCheat();
            pCheatWindow.SetCheatTextColor(_iNudgeCheatID, _bCheatNudge);
        }

        /// <summary>
        /// Forces reels 1, 2 and 3 of set 0 to land types 17, 18 and 13, all in the 12 to 18 range,
        /// so the landing count reaches 3. Reels 0 and 4 go to stop 0.
        /// </summary>
        private void HandleCheatTriggerDropZone(ButtonEvent e) {
            HydraReelSet reelSet_Main = GetReelSet(0);

            reelSet_Main.GetReel(0).SetReelToCheat(0);
            reelSet_Main.GetReel(4).SetReelToCheat(0);
            
            reelSet_Main.GetReel(0).SetReelPosition(0);
            reelSet_Main.GetReel(4).SetReelPosition(0);
            
            int reelPos = reelSet_Main.GetReel(1).GetRandomReelStopForDesiredLandingSymbol(17);
            reelSet_Main.GetReel(1).SetReelToCheat(reelPos);
            reelSet_Main.GetReel(1).SetReelPosition(reelPos);

            reelPos = reelSet_Main.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(18);
            reelSet_Main.GetReel(2).SetReelToCheat(reelPos);
            reelSet_Main.GetReel(2).SetReelPosition(reelPos);

            reelPos = reelSet_Main.GetReel(3).GetRandomReelStopForDesiredLandingSymbol(13);
            reelSet_Main.GetReel(3).SetReelToCheat(reelPos);
            reelSet_Main.GetReel(3).SetReelPosition(reelPos);

            reelSet_Main.CheatAllReels(reelSet_Main.GetAllReelPositions());
            reelSet_Main.SetReelsToCheat();
        }

        /// <summary>
        /// Main mode allows sets 0 and 1; the other mode allows linked sets 2 and 3.
        /// </summary>
        private bool IsSetEnabledForDragging(int iSet) {
            return _bCheatMain? iSet == 0 || iSet == 1 : iSet == 2 || iSet == 3;
        }

        protected override void HandleDraggingReels(PhantomPoint mousePos) {
            bool okay = false;
            fCheatLastYPos = mousePos.y;
            cheatReel[0] = -1;
            cheatReel[1] = -1;
            int i = 0;
            int j = 0;
            // Finds the reel under the mouse in an active set that IsSetEnabledForDragging allows.
            // The break leaves only the reel loop, so if two sets match, the later set wins. With
            // no match, cheatReel stays at -1 and dragging is not started here.
            for(i = 0; i < pListReelSets.Size(); i++) {
                if(pListReelSets[i].GetIsActive() && IsSetEnabledForDragging(i)) { //Only Cheat on active set
                    for(j = 0; j < pListReelSets[i].GetNumberOfReels(); j++) {
                        if(pListReelSets[i].GetClipRectForReel(j).Contains(mousePos)) {
                            cheatReel[0] = i;
                            cheatReel[1] = j;
                            okay = true;
                            break;
                        }
                    }
                }
            }
            if(okay) {
                bIsCheatingReels = true;
                fCheatLastYPos = mousePos.y;
            }
        }

        public override void HandleToggleCheating(SlotEvent e) {
            base.HandleToggleCheating(e);
            // Once the model exists, it receives the global cheating flag each time cheating is
            // toggled.
            if(mathModel != null) {
                (mathModel as JewelOfTheDragonMathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
            }
        }
        #endregion
    }
}
