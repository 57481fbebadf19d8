/*
 * Runs a five-reel, 30-payline slot game with two reel sets: set 0 for base spins and set 1 for
 * free spins, swapped by SwitchToSet whenever free or normal spins are calibrated. Setup flows
 * through the base class's Init hooks in order: asset bundles build the asset maps, the math model
 * loads from the game map, symbol lists and reel sets are built from both, and then sprites and
 * samples are created. After each spin, the pre-pay and post-pay hooks queue BonusInformation
 * entries tagged by iUniqueID. InitBonus and UpdateBonus dispatch on that ID to per-bonus
 * Init/Update pairs, and each pair calls CheckPayoutStatus once its sprite actions, the
 * _sprite_Dummy wait, the touch flag or the _Bonus helper reports done. State shared across these
 * steps includes _Bonus for the locked wild reels in free spins, bonusLine for the scatter line,
 * and the pooled overlay animations shown while winning lines cycle.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GauchosGold
{
    /// <summary>
    /// With these IL2CPP options off, the generated code for this class skips null, array-bounds
    /// and divide-by-zero checks, so every index into the fixed arrays and five-entry pools below
    /// must stay in range.
    /// </summary>
    [global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class GauchosGoldSlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// Source of coords, samples, fonts, symbol tile maps, AE comp data and the math loader. It
        /// is created in InitAssetBundles, and almost every later Init hook reads it, so it must
        /// exist first.
        /// </summary>
        private GauchosGoldAssetMap _assetMap_Game;

        /// <summary>
        /// Used in this class only to supply the particle systems for celebration tiers 1 and 2.
        /// </summary>
        private HydraVelranexAssetMap _assetMap_Velranex;

        /// <summary>
        /// Created on the first storyboard music request, with a range sized to samples_S_ReelSpin,
        /// and used to pick the index of the next reel-spin music sample.
        /// </summary>
        private HydraRandomWithoutRepeat _randomWithoutRepeat_Storyboard;

        /// <summary>
        /// One symbol array per reel set, each holding 11 symbols indexed by symbol ID;
        /// InitSymbolLists fills both rows.
        /// </summary>
        private HydraSymbol[][] _symbols_Game = new HydraSymbol[2][];

        /// <summary>
        /// Drawn in RenderCelebrations rather than in the overlay, so it shows with the celebration
        /// layer.
        /// </summary>
        private PhantomSprite _sprite_JackpotWinner;

        private PhantomSprite _sprite_JackpotMajor;

        private PhantomSprite _sprite_JackpotMinor;

        /// <summary>
        /// Refers to either _sprite_JackpotMajor or _sprite_JackpotMinor while a jackpot bonus is
        /// showing, and is null otherwise; EndPaylineCycling stops it and clears it.
        /// </summary>
        private PhantomSprite _sprite_JackpotActive;

        private PhantomSprite _sprite_FiveOfAKind;

        private PhantomSprite _sprite_TransIn;

        private PhantomSprite _sprite_TransOut;

        private PhantomSprite _sprite_TransInParticle;

        private PhantomSprite _sprite_PressSpinToStart;

        /// <summary>
        /// Shows the free spin total during the outro transition; it is created empty at fade 0 and
        /// hidden again in UpdateTransOutBBonus.
        /// </summary>
        private PhantomSprite _sprite_TallyText;

        /// <summary>
        /// The major and minor labels hold the jackpot pay for the current bet; SetBetPerLine
        /// refreshes them, and SwitchToSet hides them while set 1 is active.
        /// </summary>
        private PhantomSprite _sprite_JackpotMajorTallyText;

        private PhantomSprite _sprite_JackpotMinorTallyText;

        /// <summary>
        /// The plain reel frames are drawn in the overlay layer with layer 0 disabled; the Bot
        /// clones keep all layers and are drawn in the reel plate layer. Each pair shows its FG or
        /// BG version depending on IsDoingFreeSpins.
        /// </summary>
        private PhantomSprite _sprite_BGReels;

        private PhantomSprite _sprite_FGReels;

        private PhantomSprite _sprite_BGReelsBot;

        private PhantomSprite _sprite_FGReelsBot;

        /// <summary>
        /// A clone of the free spin background that fades in at the start of the in and out
        /// transitions and fades out once they finish.
        /// </summary>
        private PhantomSprite _sprite_FGTransBKG;

        /// <summary>
        /// Holds the wild pool sprites used by the winning line being shown; HandleShowWinningLine
        /// rebuilds it for each line.
        /// </summary>
        private List<PhantomSprite> _sprites_WildsToClean = new List<PhantomSprite>();

        /// <summary>
        /// The scatter line kept by SetWinningLinesForBonus when its bonus shows payline info;
        /// InitTransOutBBonus adds it back to set 0's winning lines.
        /// </summary>
        private WinningLineInfo bonusLine;

        /// <summary>
        /// Set when the touch-to-start bonus begins and cleared on release, so
        /// UpdateTouchToStartBonus proceeds only while a start is pending.
        /// </summary>
        private bool _bWaitingForTouchToStart;

        /// <summary>
        /// Index of the cheat button whose label and color follow the forced jackpot choice; it is
        /// captured right after that button is added.
        /// </summary>
        private int _iCheatForceJackpotChoicesID;

        /// <summary>
        /// Paybox color given to every scatter line built in SetWinningLinesForBonus.
        /// </summary>
        private readonly PhantomColor _color_BonusWinningLine = new PhantomColor(0.99215686f, 0.54901963f, 0f, 1f);

        /// <summary>
        /// Coord rect ID for each reel index, read by GetRectForReel: reel 0 uses rect 24 and reel
        /// 4 uses rect 20.
        /// </summary>
        private readonly int[] _iReelRectCoordIDs = new int[] { 24, 23, 22, 21, 20 };

        /// <summary>
        /// Passed to the celebration manager with null win amounts; the values come in equal
        /// adjacent pairs.
        /// </summary>
        private readonly float[] _fCountupDurations = new float[]
        {
            669f,
            669f,
            2611f,
            2611f,
            3215f,
            3215f,
            5088f,
            5088f,
            10176f,
            10176f,
            23035f,
            23035f,
            33740f,
            33740f,
            76606f,
            76606f,
            181604f,
            181604f
        };

        /// <summary>
        /// Free spin feature helper holding the bullseye meters and the full-reel wilds that lock
        /// reels; SwitchToSet resets it on return to set 0.
        /// </summary>
        private GauchosGoldBonus _Bonus = new GauchosGoldBonus();

        /// <summary>
        /// Never drawn. Dummy actions queued on it act as wait timers for several bonuses, and
        /// because UpdateGameObjects updates it every frame, its ActionsComplete check can turn
        /// true.
        /// </summary>
        private PhantomSprite _sprite_Dummy = new PhantomSprite();

        /// <summary>
        /// The three pools each get five sprites in InitSymbolLists, indexed by the symbol's
        /// position in a winning line (0 to 4).
        /// </summary>
        private List<PhantomSprite> _sprites_MainBonusPool = new List<PhantomSprite>();

        private List<PhantomSprite> _sprites_MainWildPool = new List<PhantomSprite>();

        private List<PhantomSprite> _sprites_MainAPool = new List<PhantomSprite>();

        /// <summary>
        /// Pool sprites currently animating over a winning line; they are updated and drawn every
        /// frame until EndPaylineCycling clears their queues and empties the list.
        /// </summary>
        private List<PhantomSprite> _sprites_ActivePooledInstances = new List<PhantomSprite>();

        /// <summary>
        /// Each timer ID stays -1 until InitPreAssetVariables passes it to
        /// HydraTime.InitializeTimer and stores the returned ID.
        /// </summary>
        private int _iTransInTimerID = -1;

        private int _iTransOutATimerID = -1;

        private int _iTransOutBTimerID = -1;

        private int _iTransOutBTallyObscuredTimerID = -1;

        private int _iStartFreeSpinMusicTimerID = -1;

        private int _iStopFreeSpinSoundTimerID = -1;
        protected override void Dispose()
        {
            // Guarded so that disposing before InitAssetBundles has run skips the map cleanup but
            // still reaches base.Dispose.
            if (_assetMap_Game != null)
            {
                _assetMap_Game.ClearInstanceReferences();
            }
            base.Dispose();
        }

        public override float GetYCoordForTheTopOfDashboard()
        {
            // The dashboard top is the height of coord rect 1 of the game map.
            return _assetMap_Game.Coords.GetRect(1).h;
        }

        public override void SetBetPerLine(long lNewBetPerLineAmount)
        {
            // The base call runs first because the jackpot labels below are computed from the
            // updated m_iBetPerLine.
            base.SetBetPerLine(lNewBetPerLineAmount);
            // Stops here when no math model exists yet, leaving the labels as they were.
            if (mathModel == null)
            {
                return;
            }
            // Jackpot pay index 2 is the major jackpot and 1 the minor. Each is scaled by bet per
            // line; for example, a pay of 500 at a bet per line of 20 gives 10000.
            long majorPay = (mathModel as GauchosGoldMathModel).GetJackpotPay(2) * m_iBetPerLine;
            long minorPay = (mathModel as GauchosGoldMathModel).GetJackpotPay(1) * m_iBetPerLine;
            // The third argument is true only when the bet per line is at least 100. All jackpot
            // and tally text in this class uses the same formatting call.
            string majorText = HydraUtil.GetFormattedNumberStringFromPennies(majorPay, true, m_iBetPerLine >= 100L, false, 1, true);
            string minorText = HydraUtil.GetFormattedNumberStringFromPennies(minorPay, true, m_iBetPerLine >= 100L, false, 1, true);
            _sprite_JackpotMajorTallyText.SetText(majorText);
            _sprite_JackpotMinorTallyText.SetText(minorText);
        }

        public override PhantomSample GetIntroMusic()
        {
            // The same outro sample also plays when free spins end, in InitTransOutABonus.
            return _assetMap_Game.sample_HHH_Music_FX_Outro;
        }

        public override PhantomSample GetStoryboardMusicSample()
        {
            if (_randomWithoutRepeat_Storyboard == null)
            {
                // The range covers every index of samples_S_ReelSpin, so the lookup below always
                // lands inside the array.
                _randomWithoutRepeat_Storyboard = new HydraRandomWithoutRepeat(0, _assetMap_Game.samples_S_ReelSpin.Length);
            }
            return _assetMap_Game.samples_S_ReelSpin[_randomWithoutRepeat_Storyboard.GetNextIndex()];
        }

        public override void StartStoryboardMusic(float fFadeInTime)
        {
            // A new sample is picked on every start, and the base class then plays it through
            // m_pSampleStoryBoardMusic.
            m_pSampleStoryBoardMusic = GetStoryboardMusicSample();
            base.StartStoryboardMusic(fFadeInTime);
        }

        /// <summary>
        /// Fades out every reel-spin sample still playing instead of only the one last picked, and
        /// does not call the base.
        /// </summary>
        public override void StopStoryboardMusic(float fFadeOutTime)
        {
            for (int i = 0; i < _assetMap_Game.samples_S_ReelSpin.Length; i++)
            {
                PhantomSample phantomSample = _assetMap_Game.samples_S_ReelSpin[i];
                if (phantomSample.IsPlaying())
                {
                    phantomSample.SetFadeOut(fFadeOutTime);
                }
            }
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // Both bundle keys must be present; the dictionary indexer throws KeyNotFoundException
            // for a missing key.
            _assetMap_Game = new GauchosGoldAssetMap(pLoadedBundles["GauchosGold.unity3d"], stageWidth, stageHeight);
            _assetMap_Velranex = new HydraVelranexAssetMap(pLoadedBundles["VelranexProView.unity3d"], stageWidth, stageHeight);
        }

        public override void InitMathModel()
        {
            base.InitMathModel();
            // Must run after InitAssetBundles, because the loader comes from _assetMap_Game.
            mathModel = new GauchosGoldMathModel();
            mathModel.SetMathLoader(_assetMap_Game.mathLoader_Game);
            mathModel.InitMathVars();
        }

        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            // All 30 lines are always bet, since the bet count is copied from the line count.
            m_iNumberOfPaylines = 30;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            // Timers are registered here, before any asset is loaded, so the IDs are valid by the
            // time bonuses start them.
            _iTransInTimerID = HydraTime.InitializeTimer(_iTransInTimerID, null);
            _iTransOutATimerID = HydraTime.InitializeTimer(_iTransOutATimerID, null);
            _iTransOutBTimerID = HydraTime.InitializeTimer(_iTransOutBTimerID, null);
            _iTransOutBTallyObscuredTimerID = HydraTime.InitializeTimer(_iTransOutBTallyObscuredTimerID, null);
            _iStartFreeSpinMusicTimerID = HydraTime.InitializeTimer(_iStartFreeSpinMusicTimerID, null);
            _iStopFreeSpinSoundTimerID = HydraTime.InitializeTimer(_iStopFreeSpinSoundTimerID, null);
        }

        protected override void EndPaylineCycling()
        {
            base.EndPaylineCycling();
            // Stops the jackpot banner animation and drops the reference, so UpdateGameObjects and
            // RenderGameOverlay stop touching it.
            if (_sprite_JackpotActive != null)
            {
                _sprite_JackpotActive.StopAnimation();
                _sprite_JackpotActive = null;
            }
            if (_assetMap_Game.sample_BigWin_01.IsPlaying())
            {
                _assetMap_Game.sample_BigWin_01.SetFadeOut(200f);
            }
            if (_assetMap_Game.sample_BigWin_01.IsPlaying())
            {
                _assetMap_Game.sample_BigWin_01.SetFadeOut(200f);
            }
            // Clears each pooled sprite's queued actions before the list is emptied, so a reused
            // pool sprite starts from a clean queue the next time TrackPooledInstance picks it.
            for (int i = 0; i < _sprites_ActivePooledInstances.Count; i++)
            {
                if (_sprites_ActivePooledInstances[i] != null)
                {
                    _sprites_ActivePooledInstances[i].ClearActionsQueue();
                }
            }
            _sprites_ActivePooledInstances.Clear();
        }

        protected override void InitPaylineConfigData()
        {
            base.InitPaylineConfigData();
            // Replaces whatever config the base set with the game map's payline data, which
            // InitReelSets reads for shapes and colors.
            pPaylineConfigData = _assetMap_Game.paylineConfigData_Game;
        }

        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();
            // Builds both symbol rows. Symbols 0, 1 and 2, plus symbol 10 in set 0 only, use the
            // unclipped variant with its render behavior; every other symbol uses a plain
            // HydraSymbol sized to coord rect 25. For example, in set 1 symbol 10 is plain,
            // because the i != 1 test fails.
            for (int i = 0; i < 2; i++)
            {
                _symbols_Game[i] = new HydraSymbol[11];
                HydraSymbol hydraSymbol;
                for (int j = 0; j < 11; j++)
                {
                    if (j == 0 || j == 1 || j == 2 || (i != 1 && j == 10))
                    {
                        hydraSymbol = new HydraSymbolUnclipped(j, _assetMap_Game.animTileMaps_Symbols[i][j], _assetMap_Game.Coords.GetRect(25).w, _assetMap_Game.Coords.GetRect(25).h, true, _assetMap_Game.GetRectForSet());
                        hydraSymbol.SetRenderBehavior(true, true);
                    }
                    else
                    {
                        hydraSymbol = new HydraSymbol(j, _assetMap_Game.animTileMaps_Symbols[i][j], _assetMap_Game.Coords.GetRect(25).w, _assetMap_Game.Coords.GetRect(25).h);
                    }
                    hydraSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(j));
                    // Every symbol also gets symbol 0's pays as its wild-only pay.
                    hydraSymbol.SetWildOnlySymbolPay(mathModel.GetHydraSymbolPays(0));
                    // Symbol 10 is a bonus and scatter symbol that never acts as a wild; in set 1
                    // its pays are replaced with five zeros, so it pays nothing in free spins.
                    if (j == 10)
                    {
                        hydraSymbol.SetIsBonusSymbol(true);
                        hydraSymbol.SetIsScatterSymbol(true);
                        hydraSymbol.SetWildBehavior(false, false);
                        if (i == 1)
                        {
                            hydraSymbol.SetSymbolPay(new int[5]);
                        }
                    }
                    else if (j == 0)
                    {
                        // Symbol 0 is the only symbol given wild behavior.
                        hydraSymbol.SetWildBehavior(true, true);
                    }
                    _symbols_Game[i][j] = hydraSymbol;
                }
            }
            // The clip rect is set on the shared BG bonus comp data before the pool clones below
            // are made from it.
            _assetMap_Game.aeComp_BG_Sym_BONUS_AECompData.CreateRelativeClipRect(_assetMap_Game.Coords.GetRect(25));
            // The free spin bonus symbol animates with its own clone of the FG bonus comp.
            _symbols_Game[1][10].SetAECompAsSymbolAnimation(_assetMap_Game.aeComp_FG_Sym_BONUS_AECompData.Clone());
            // One sprite of each kind per position in a five-symbol winning line, which matches
            // how HandleShowWinningLine indexes the pools.
            for (int k = 0; k < 5; k++)
            {
                PhantomSprite item = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_BG_Sym_BONUS_AECompData.Clone(), new PhantomPoint(0f, 0f), 1f);
                _sprites_MainBonusPool.Add(item);
                PhantomSprite item2 = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_FG_Sym_Wild_AECompData.Clone(), new PhantomPoint(0f, 0f), 1f);
                _sprites_MainWildPool.Add(item2);
                PhantomSprite item3 = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_BG_Sym_A_AECompData.Clone(), new PhantomPoint(0f, 0f), 1f);
                _sprites_MainAPool.Add(item3);
            }
        }

        protected override void InitReelSets()
        {
            base.InitReelSets();
            for (int i = 0; i < 2; i++)
            {
                // Set i uses symbol row i and the math model's reel probabilities for set i; both
                // sets share the payline shapes and colors.
                InitReelSet(i, m_iBetPerLine, _symbols_Game[i], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as GauchosGoldMathModel).GetReelProbsForSet(i));
            }
        }

        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            // Builds five reels of three rows each and appends the set to pListReelSets, so calls
            // must come in set-ID order for GetReelSet(i) to return set i.
            base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
            HydraReelSet hydraReelSet = new HydraReelSet(true);
            // Only set 0 starts active, visible and broadcasting line info; SwitchToSet moves
            // these flags later.
            bool active = iSetID == 0;
            hydraReelSet.SetNumberOfReels(5);
            // Every reel landing routes to HandleReelLandedEvent, which chains the stop of the
            // next reel.
            hydraReelSet.AttachHandleReelLandedEventDelegate(new HydraReelSet.DelegateHandleReelLandedEvent(HandleReelLandedEvent));
            hydraReelSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(GetMultiplierForPayout));
            hydraReelSet.SetReelSetID(iSetID);
            hydraReelSet.AttachPaylineShapes(paylines);
            hydraReelSet.AttachPaylineColors(paylineColors);
            hydraReelSet.SetBetPerLine(betPerLine);
            hydraReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            hydraReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
            for (int i = 0; i < 5; i++)
            {
                // Reel i takes its probabilities from reelProbs[i] and its rect from
                // _iReelRectCoordIDs[i].
                HydraSlotReel hydraSlotReel = new HydraSlotReel(i, symbols, reelProbs[i], 3, GetRectForReel(i), true);
                hydraSlotReel.SetUseDirectSymbolSizeOption(true);
                hydraSlotReel.SetReelStopSound(_assetMap_Game.sample_reelstop);
                hydraReelSet.Add(hydraSlotReel);
            }
            hydraReelSet.AttachPaylineRenderer(CreatePaylineRenderer());
            hydraReelSet.SetIsActive(active);
            hydraReelSet.SetIsVisible(active);
            hydraReelSet.SetDoBroadcastLineInfo(active);
            hydraReelSet.Init();
            pListReelSets.Add(hydraReelSet);
        }

        public override void InitCelebrations()
        {
            base.InitCelebrations();
            // Three celebration thresholds are set. Tiers 1 and 2 loop their main particle systems
            // with a 2500 ms delay and both use the same win exclamation sample.
            pSlotCelebrationManager = new HydraSlotCelebrations(ShowAsCash);
            pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);
            pSlotCelebrationManager.SetThreshold(0, 0f);
            pSlotCelebrationManager.SetThreshold(1, 10f);
            pSlotCelebrationManager.SetThreshold(2, 75f);
            pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(1, true, 2500f, null);
            pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(2, true, 2500f, null);
            pSlotCelebrationManager.AddMainParticleSystem(_assetMap_Velranex.pParticle_Coins, 1);
            pSlotCelebrationManager.AddMainParticleSystem(_assetMap_Velranex.pParticle_CoinsAndBills, 2);
            pSlotCelebrationManager.SetWinAmountsAndCountupDurations(null, _fCountupDurations);
            pSlotCelebrationManager.InitBaseSamples(_assetMap_Game.samples_Rack, null);
            pSlotCelebrationManager.InitFreeSpinSamples(_assetMap_Game.sample_CashBurst_3_Loop_b, _assetMap_Game.sample_SJSFGRack, _assetMap_Game.sample_credit_end);
            pSlotCelebrationManager.InitCelebrationCountupFont(_assetMap_Game.font_Tally, _assetMap_Game.Coords.GetRect(26));
            pSlotCelebrationManager.SetWinExclamationSample(_assetMap_Game.sample_BigWin_01, 1);
            pSlotCelebrationManager.SetWinExclamationSample(_assetMap_Game.sample_BigWin_01, 2);
        }

        protected override void InitBaseGameCoords()
        {
            base.InitBaseGameCoords();
            // Base coord slot 0 is replaced with the full unit rect.
            pList_HydraBaseCoords.ReplaceAt(0, new PhantomRect(0f, 0f, 1f, 1f));
        }

        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
            // Both reel plates share the reel plate center. The base plate starts at fade 1 and
            // the free spin plate at fade 0.
            spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_BG_Bkg_AECompData, GetReelPlateDrawRect().Center(), 1f);
            spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_FG_Bkg_AECompData, GetReelPlateDrawRect().Center(), 0f);
            _sprite_FGTransBKG = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_FG_Bkg_AECompData.Clone(), GetReelPlateDrawRect().Center(), 0f);
            _sprite_JackpotWinner = _assetMap_Game.CreateSpriteJackpotWinner();
            _sprite_JackpotMinor = _assetMap_Game.CreateSpriteJackpot(false);
            _sprite_JackpotMajor = _assetMap_Game.CreateSpriteJackpot(true);
            _sprite_FiveOfAKind = _assetMap_Game.CreateSpriteFiveOfAKind();
            _sprite_TransIn = _assetMap_Game.CreateSpriteTransIn();
            _sprite_TransOut = _assetMap_Game.CreateSpriteTransOut();
            _sprite_TransInParticle = _assetMap_Game.CreateSpriteTransInParticle();
            _sprite_PressSpinToStart = _assetMap_Game.CreateSpritePressSpinToStart();
            _sprite_BGReels = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_BG_Reel_AECompData, new PhantomPoint(0.5f, 0.5f), 1f);
            _sprite_FGReels = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_FG_Reel_AECompData, new PhantomPoint(0.5f, 0.5f), 1f);
            _sprite_BGReelsBot = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_BG_Reel_AECompData.Clone(), new PhantomPoint(0.5f, 0.5f), 1f);
            _sprite_FGReelsBot = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_FG_Reel_AECompData.Clone(), new PhantomPoint(0.5f, 0.5f), 1f);
            // Layer 0 is disabled only on the overlay copies; the Bot clones keep it and are drawn
            // in the reel plate layer instead.
            _sprite_BGReels.GetAEComp().SetLayerDisabled(0, true);
            _sprite_FGReels.GetAEComp().SetLayerDisabled(0, true);
            // The tally text is centered in rect 26 and limited to its width; it starts invisible
            // until the outro transition sets its text.
            PhantomRect rect = _assetMap_Game.Coords.GetRect(26);
            _sprite_TallyText = new PhantomSprite();
            _sprite_TallyText.CreateFromText(string.Empty, _assetMap_Game.font_Tally);
            _sprite_TallyText.SetMidPosition(rect.Center());
            _sprite_TallyText.SetDrawWithinWidth(rect.w);
            _sprite_TallyText.SetFadeLevel(0f);
            // Same jackpot label calculation as in SetBetPerLine, repeated here because the label
            // sprites are created by this method.
            long majorPay = (mathModel as GauchosGoldMathModel).GetJackpotPay(2) * m_iBetPerLine;
            long minorPay = (mathModel as GauchosGoldMathModel).GetJackpotPay(1) * m_iBetPerLine;
            string majorText = HydraUtil.GetFormattedNumberStringFromPennies(majorPay, true, m_iBetPerLine >= 100L, false, 1, true);
            string minorText = HydraUtil.GetFormattedNumberStringFromPennies(minorPay, true, m_iBetPerLine >= 100L, false, 1, true);
            rect = _assetMap_Game.Coords.GetRect(19);
            _sprite_JackpotMajorTallyText = new PhantomSprite();
            _sprite_JackpotMajorTallyText.CreateFromText(majorText, _assetMap_Game.font_Progressive);
            _sprite_JackpotMajorTallyText.SetMidPosition(rect.Center());
            _sprite_JackpotMajorTallyText.SetDrawWithinWidth(rect.w);
            _sprite_JackpotMajorTallyText.SetFadeLevel(1f);
            rect = _assetMap_Game.Coords.GetRect(18);
            _sprite_JackpotMinorTallyText = new PhantomSprite();
            _sprite_JackpotMinorTallyText.CreateFromText(minorText, _assetMap_Game.font_Progressive);
            _sprite_JackpotMinorTallyText.SetMidPosition(rect.Center());
            _sprite_JackpotMinorTallyText.SetDrawWithinWidth(rect.w);
            _sprite_JackpotMinorTallyText.SetFadeLevel(1f);
            // Lock order i uses the reel rect from GetCoordForReelInLockOrder, so position 0 is
            // rect 20, which is reel 4 in _iReelRectCoordIDs, and position 3 is rect 23, which is
            // reel 1.
            for (int i = 0; i < _Bonus.points_FullReelPositionsInLockOrder.Length; i++)
            {
                _Bonus.points_FullReelPositionsInLockOrder[i] = _assetMap_Game.Coords.GetMidPoint(GetCoordForReelInLockOrder(i));
            }
            for (int j = 0; j < _Bonus.sprites_FullReelWilds.Length; j++)
            {
                _Bonus.sprites_FullReelWilds[j] = _assetMap_Game.CreateSpriteFullReelWildIdle(GetCoordForReelInLockOrder(j));
            }
            for (int k = 0; k < _Bonus.sprites_FGLockedMeter.Length; k++)
            {
                _Bonus.sprites_FGLockedMeter[k] = _assetMap_Game.CreateSpriteFGMeterLocked(GetCoordForMeterInLockOrder(k));
            }
            // Builds a 4 by 4 bullseye grid. Row l is a lock position and column m is a bullseye
            // slot, with coords 2 + 4l + m; for example l=1, m=2 gives 8, and the grid spans
            // coords 2 to 17. The outer array must already hold at least four rows.
            for (int l = 0; l < 4; l++)
            {
                _Bonus.sprites_MeterBullseye[l] = new PhantomSprite[4];
                for (int m = 0; m < 4; m++)
                {
                    _Bonus.sprites_MeterBullseye[l][m] = _assetMap_Game.CreateSpriteFGBullseye(GetCoordForBullseye(l, m));
                }
            }
            _Bonus.sprite_FullReelWildIntro = _assetMap_Game.CreateSpriteFullReelWildIntro();
        }

        public override void InitPhantomSamples()
        {
            base.InitPhantomSamples();
            // Hands the fill and wild-reel sounds to _Bonus, which plays them during the feature.
            _Bonus.sample_TargetFill = _assetMap_Game.sample_PW_TargetFill;
            _Bonus.sample_WildReel = _assetMap_Game.sample_WilldReelWinner_09;
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            // The paychart is built on demand from the game name string.
            return new HydraOnDemandPaychart("GauchosGold");
        }

        public override void InitPaycharts()
        {
            m_pPaychartObject = GetNewHydraPaychart();
            // The full unit rect returned by GetPaychartDrawRect makes the paychart cover the
            // whole screen.
            m_pPaychartObject.SetPayglassDrawRect(GetPaychartDrawRect());
        }

        public override PhantomRect GetPaychartDrawRect()
        {
            return new PhantomRect(0f, 0f, 1f, 1f);
        }

        public override void HandleShowPaycharts(SlotEvent e)
        {
            base.HandleShowPaycharts(e);
            // Each paychart navigation handler plays the shared button click after the base has
            // handled the event.
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            base.HandleReturnToGamePaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            base.HandleReelLandedEvent(iSetID, iReelID);
            HydraReelSet reelSet = GetReelSet(iSetID);
            // Chains stops from left to right: when reel n lands, reel n+1 stops at once unless
            // _Bonus reports it locked. For example, reel 2 landing stops reel 3. LockWildReels
            // locks reels from the right end inward, so the chain ends where the locked reels
            // begin.
            bool isLastReel = iReelID == reelSet.GetNumberOfReels() - 1;
            if (!isLastReel && !_Bonus.IsReelLocked(iReelID + 1))
            {
                reelSet.StopReel(iReelID + 1, 0f);
            }
            // Runs after the stop chain, so landing sounds and animations follow each reel as it
            // lands.
            HandleAnySymbolLanding(reelSet, iReelID);
        }

        /// <summary>
        /// For each winning symbol, chooses between blinking it with queued fades and covering it
        /// with a pooled animation. In free spins every symbol except 10 blinks. In base spins,
        /// symbols 0, 1 and 10 get pool sprites and the rest blink. For example, a base line with a
        /// wild, then an A, then symbol 5 uses wild pool[0], A pool[1], and blinks the third
        /// symbol.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            base.HandleShowWinningLine(e);
            float fTimeMS = PhantomUtil.PhantomGetTimeMS();
            float fStartFade = 1f;
            float fEndFade = 0f;
            float fFadeDelayMS = 0f;
            int iFadeSteps = 4;
            bool bFadeOut = true;
            SlotEventShowWinningLine slotEventShowWinningLine = e as SlotEventShowWinningLine;
            WinningLineInfo winningLineInfo = slotEventShowWinningLine.winningLines.At(slotEventShowWinningLine.currentShowingIndex);
            PhantomArrayList<HydraSymbol> symbolsInPayline = winningLineInfo.GetSymbolsInPayline();
            List<HydraSymbol> fadingSymbols = new List<HydraSymbol>();
            // Both lists are rebuilt for each shown line, so only the current line's pool sprites
            // are updated and drawn.
            _sprites_WildsToClean.Clear();
            _sprites_ActivePooledInstances.Clear();
            for (int i = 0; i < winningLineInfo.winningSymbolCount; i++)
            {
                HydraSymbol hydraSymbol = symbolsInPayline.At(i);
                // A symbol blinks if it is not 10 and either free spins are on or it is neither 0
                // nor 1. Symbol 10 in free spins fails both branches and gets no treatment here.
                if (hydraSymbol.GetIndex() != 10 && (IsDoingFreeSpins || (hydraSymbol.GetIndex() != 1 && hydraSymbol.GetIndex() != 0)))
                {
                    fadingSymbols.Add(hydraSymbol);
                }
                else if (!IsDoingFreeSpins)
                {
                    if (hydraSymbol.GetIndex() == 10)
                    {
                        // The pool index is the symbol's position in the payline, not its reel,
                        // and can be at most 4 with five-entry pools.
                        TrackPooledInstance(_sprites_MainBonusPool[i], hydraSymbol);
                    }
                    else if (hydraSymbol.GetIndex() == 1)
                    {
                        TrackPooledInstance(_sprites_MainAPool[i], hydraSymbol);
                    }
                    else if (hydraSymbol.GetIndex() == 0)
                    {
                        TrackPooledInstance(_sprites_MainWildPool[i], hydraSymbol);
                        PhantomSprite item = _sprites_MainWildPool[i];
                        _sprites_WildsToClean.Add(item);
                    }
                }
            }
            // Four fade steps of 200 ms alternate between 1→0 and 0→1, starting at t, t+250, t+500
            // and t+750. Each blinking symbol ends fully visible after about 950 ms.
            for (int j = 0; j < iFadeSteps; j++)
            {
                fStartFade = (bFadeOut ? 1f : 0f);
                fEndFade = (bFadeOut ? 0f : 1f);
                for (int k = 0; k < fadingSymbols.Count; k++)
                {
                    fadingSymbols[k].AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(fTimeMS, 200f, fStartFade, fEndFade, fFadeDelayMS));
                }
                bFadeOut = !bFadeOut;
                fTimeMS += 250f;
            }
        }

        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            // Free spin trigger cheat stops are rerolled each spin, so the cheat lands on freshly
            // picked stops.
            CheatInitFreeSpinsTriggersStops();
        }

        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            pCheatWindow.AddCustomCheat("Find Wilds", new HydraPhantomButton.HandleButtonEvent(CheatFindWilds), true);
            pCheatWindow.AddCustomCheat(GetCheatForcedJackpotString(), new HydraPhantomButton.HandleButtonEvent(CheatForceJackpot), true);
            // The index is read right after the jackpot cheat is added, so it refers to that
            // button; it starts in the inactive color.
            _iCheatForceJackpotChoicesID = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(_iCheatForceJackpotChoicesID, false);
            pCheatWindow.AddCustomCheat("Hide Symbols", new HydraPhantomButton.HandleButtonEvent(CheatToggleSymbolVisibility), true);
            CheatInitFreeSpinsTriggersStops();
        }

        /// <summary>
        /// Plays landing feedback for symbol 10 on the reel that just landed and does nothing when
        /// that reel has none. In free spins, each visible symbol 10 animates unless insta spins
        /// are on, and one sound plays for the reel.
        /// </summary>
        private void HandleAnySymbolLanding(HydraReelSet reelSet, int iReelID)
        {
            if (reelSet.GetNumberOfSymbolsOnReel(iReelID, 10) == 0)
            {
                return;
            }
            if (IsDoingFreeSpins)
            {
                // Visible rows are numbered from 1, so the loop runs to the row count inclusive.
                for (int i = 1; i <= reelSet.GetNumberOfVisibleRowsForReel(iReelID); i++)
                {
                    HydraSymbol hydraSymbolImage = reelSet.GetHydraSymbolImage(iReelID, i);
                    if (hydraSymbolImage.GetIndex() == 10)
                    {
                        if (!bInstaSpinsEnabled)
                        {
                            hydraSymbolImage.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                        }
                    }
                }
                _assetMap_Game.sample_CherryRed_Wild_1.Play();
                return;
            }
            // reelsToLand counts this reel and every reel to its right. A sound plays while enough
            // of them remain to reach three scatters. For example, with 5 reels and no earlier
            // sounds, reel 0 gives 5 ≥ 3 and plays sample 0; reel 3 gives 2 < 3 and stays silent
            // unless a sound already played, in which case 2 + 1 = 3 and sample 1 plays.
            int reelsToLand = reelSet.GetNumberOfReels() - iReelID;
            if (reelsToLand + m_nBonusTriggerSoundsPlayed >= 3)
            {
                if (!bInstaSpinsEnabled)
                {
                    // The sample index is capped at 2, so any later trigger sounds reuse the third
                    // sample.
                    _assetMap_Game.samples_newant_02[Math.Min(m_nBonusTriggerSoundsPlayed, 2)].Play();
                }
                // The counter still advances during insta spins, which keeps the threshold math
                // the same even when no sound plays.
                m_nBonusTriggerSoundsPlayed++;
            }
        }

        private HydraPaylineRenderer CreatePaylineRenderer()
        {
            return new GauchosGoldPaylineRenderer(null, null);
        }

        private PhantomRect GetRectForReel(int iReelID)
        {
            // Maps the reel index through _iReelRectCoordIDs, so iReelID must be between 0 and 4.
            return _assetMap_Game.Coords.GetRect(_iReelRectCoordIDs[iReelID]);
        }

        /// <summary>
        /// For both sets, picks one random stop per reel that lands symbol 10 and registers the
        /// stops as the free spin cheat.
        /// </summary>
        private void CheatInitFreeSpinsTriggersStops()
        {
            int[][][] reelStops = new int[2][][];
            for (int i = 0; i < 2; i++)
            {
                reelStops[i] = new int[5][];
                HydraReelSet reelSet = GetReelSet(i);
                for (int j = 0; j < reelStops[i].Length; j++)
                {
                    reelStops[i][j] = new int[1];
                    reelStops[i][j][0] = reelSet.GetReel(j).GetRandomReelStopForDesiredLandingSymbol(10);
                }
            }
            pCheatWindow.ActivateFreeSpinCheat(reelStops);
        }

        /// <summary>
        /// Immediately moves every reel of both sets to a random stop that lands symbol 0 and marks
        /// the reels to cheat, without waiting for the next spin.
        /// </summary>
        private void CheatFindWilds(ButtonEvent e)
        {
            int[][][] reelStops = new int[2][][];
            for (int i = 0; i < 2; i++)
            {
                reelStops[i] = new int[5][];
                HydraReelSet reelSet = GetReelSet(i);
                for (int j = 0; j < reelStops[i].Length; j++)
                {
                    HydraSlotReel reel = reelSet.GetReel(j);
                    reelStops[i][j] = new int[1];
                    reelStops[i][j][0] = reelSet.GetReel(j).GetRandomReelStopForDesiredLandingSymbol(0);
                    reel.SetReelPosition(reelStops[i][j][0]);
                    reel.SetReelToCheat(reelStops[i][j][0]);
                }
                reelSet.CheatAllReels(reelSet.GetAllReelPositions());
                reelSet.SetReelsToCheat();
            }
        }

        private void CheatForceJackpot(ButtonEvent e)
        {
            // Cycles the forced jackpot choice -1 → 0 → 1 → 2 → -1; the button shows as active for
            // any value other than -1.
            if ((mathModel as GauchosGoldMathModel).iCheatJackpotType + 1 > 2)
            {
                (mathModel as GauchosGoldMathModel).iCheatJackpotType = -1;
            }
            else
            {
                (mathModel as GauchosGoldMathModel).iCheatJackpotType++;
            }
            pCheatWindow.SetCheatTextColor(_iCheatForceJackpotChoicesID, (mathModel as GauchosGoldMathModel).iCheatJackpotType != -1);
        }

        /// <summary>
        /// Toggles visibility of every visible symbol in set 0 only. A symbol at fade 0.5 or below
        /// goes to 1, anything above goes to 0, and the change is instant because the duration is
        /// 0.
        /// </summary>
        private void CheatToggleSymbolVisibility(ButtonEvent e)
        {
            HydraReelSet reelSet = GetReelSet(0);
            for (int i = 0; i < 5; i++)
            {
                for (int j = 1; j < reelSet.GetNumberOfVisibleRowsForReel(i) + 1; j++)
                {
                    HydraSymbol hydraSymbolImage = reelSet.GetHydraSymbolImage(i, j);
                    float fadeLevel = hydraSymbolImage.pSprite_Controller.GetFadeLevel();
                    float fEndAlpha = (fadeLevel <= 0.5f) ? 1f : 0f;
                    hydraSymbolImage.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(HydraTime.Time, 0f, fadeLevel, fEndAlpha, 0f));
                }
            }
        }

        private HydraReelSet GetAppropriateReelSet()
        {
            // Set 1 while free spins run, set 0 otherwise.
            return GetReelSet(IsDoingFreeSpins ? 1 : 0);
        }

        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> bonuses_Queue)
        {
            base.AddPrePayBonusRoundsToQueue(bonuses_Queue);
            // A base spin with at least three symbol 10s on set 0 queues, in order: trans-in A (ID
            // 2), the free spins bonus (ID 1), which carries its own nested tasks, and trans-out B
            // (ID 5).
            if (!IsDoingFreeSpins && GetAppropriateReelSet().GetTotalNumberOfSymbolsOnReels(10, false) >= 3)
            {
                AddTransInABonusRoundToQueue(bonuses_Queue);
                AddFreeSpinsBonusRoundToQueue(bonuses_Queue);
                AddTransOutBBonusRoundToQueue(bonuses_Queue);
            }
            // The jackpot and five-of-a-kind checks run after the free spin check, so a single
            // spin can queue all of these; five-of-a-kind is skipped during insta spins.
            if (ShouldTriggerJackpot())
            {
                AddJackpotBonusRoundToQueue(bonuses_Queue);
            }
            if (ShouldTriggerFiveOfAKind() && !bInstaSpinsEnabled)
            {
                AddFiveOfAKindBonusRoundToQueue(bonuses_Queue);
            }
        }

        protected override void PostSpinCleanup()
        {
            base.PostSpinCleanup();
            // After the base cleanup, every visible row of the locked reels in set 1 is rewritten
            // to symbol 0.
            SetSymbolsInLockedWildReels();
        }

        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> bonuses_Queue)
        {
            base.AddPostPayBonusRoundsToQueue(bonuses_Queue);
            // During free spins, when the count has reached zero, only trans-out A (ID 3) is
            // queued, and it goes to GetRelevantTaskQueue rather than bonuses_Queue. Otherwise any
            // visible symbol 10 queues the feature, which gets ID 8 because free spins are
            // running.
            if (IsDoingFreeSpins)
            {
                if (m_iNumberOfFreeSpins == 0)
                {
                    AddTransOutABonusRoundToQueue(GetRelevantTaskQueue());
                    return;
                }
                if (GetAppropriateReelSet().GetTotalNumberOfSymbolsOnReels(10, true) > 0)
                {
                    AddFreeSpinFeatureToQueue(bonuses_Queue);
                }
            }
        }

        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();
            // Entering free spins switches to set 1 and randomizes its reels; returning to normal
            // spins switches to set 0 without randomizing.
            SwitchToSet(1, true);
        }

        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();
            SwitchToSet(0, false);
        }

        /// <summary>
        /// These three transitions last 0 ms; the visible transitions are handled by the trans-in
        /// and trans-out bonuses instead.
        /// </summary>
        protected override float GetTransitionOutOfBonusRoundDuration()
        {
            return 0f;
        }

        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 0f;
        }

        protected override float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            return 0f;
        }

        /// <summary>
        /// Only the target set is active, visible and broadcasting. Every set unlocks its reels,
        /// and only the target set, and only when randomizing, passes true to EndPaylineCycle and
        /// randomizes its reels.
        /// </summary>
        private void SwitchToSet(int iSwitchToSetID, bool bShouldRandomizeReels)
        {
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                bool isTargetSet = i == iSwitchToSetID;
                HydraReelSet reelSet = GetReelSet(i);
                reelSet.SetIsActive(isTargetSet);
                reelSet.SetIsVisible(isTargetSet);
                reelSet.SetDoBroadcastLineInfo(isTargetSet);
                reelSet.EndPaylineCycle(isTargetSet && bShouldRandomizeReels);
                reelSet.ResetAllLockedReels();
                if (isTargetSet && bShouldRandomizeReels)
                {
                    reelSet.RandomizeReels();
                }
            }
            bool isBaseSet = iSwitchToSetID == 0;
            // The jackpot labels show only on set 0, and _Bonus is reset only when returning to
            // it, so locked reels and meters persist throughout free spins.
            _sprite_JackpotMajorTallyText.SetFadeLevel(isBaseSet ? 1f : 0f);
            _sprite_JackpotMinorTallyText.SetFadeLevel(isBaseSet ? 1f : 0f);
            if (isBaseSet)
            {
                _Bonus.Reset();
            }
        }

        /// <summary>
        /// ID 6 only raises the touch flag; the bonus then waits in UpdateTouchToStartBonus for a
        /// release.
        /// </summary>
        protected void AddFreeGamesTouchToStartBonusToQueue(PhantomArrayList<BonusInformation> bonuses_Queue)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.bHideHUDItems = false;
            bonusInformation.bNeedsToShowPaylineInfo = false;
            bonusInformation.bNeedToShowTriggeredText = false;
            bonusInformation.fTimeToShowTriggered = 0f;
            bonusInformation.fTimeToTransitionOutOf = 0f;
            bonusInformation.eTaskType = BonusRoundTasks.BONUS;
            bonusInformation.iUniqueID = 6;
            bonusInformation.m_bUsePayoutTaskQueue = false;
            AddBonusToQueue(bonusInformation, bonuses_Queue);
        }

        /// <summary>
        /// ID 1 carries its own task queue: trans-in B (ID 4), touch to start (ID 6), then the
        /// feature, which gets ID 9 because free spins are not yet running when it is queued. The
        /// spin count comes from the math model based on how many symbol 10s are visible.
        /// </summary>
        protected void AddFreeSpinsBonusRoundToQueue(PhantomArrayList<BonusInformation> bonuses_Queue)
        {
            HydraReelSet appropriateReelSet = GetAppropriateReelSet();
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.bHideHUDItems = false;
            bonusInformation.bNeedsToShowPaylineInfo = true;
            bonusInformation.bNeedToShowTriggeredText = true;
            bonusInformation.eTaskType = BonusRoundTasks.FREE_SPINS;
            bonusInformation.iUniqueID = 1;
            bonusInformation.fTimeToShowTriggered = 0f;
            bonusInformation.fTimeToTransitionOutOf = 0f;
            bonusInformation.m_bUsePayoutTaskQueue = true;
            bonusInformation.iFreeSpinCount = mathModel.GetNumberOfInitialFreeSpins(appropriateReelSet.GetTotalNumberOfSymbolsOnReels(10, true));
            bonusInformation.line.winningLineType = WinningLineTypes.BONUS;
            bonusInformation.line.iReelSet = 0;
            AddTransInBBonusRoundToQueue(bonusInformation.m_TaskQueue);
            AddFreeGamesTouchToStartBonusToQueue(bonusInformation.m_TaskQueue);
            AddFreeSpinFeatureToQueue(bonusInformation.m_TaskQueue);
            // SetWinningLinesForBonus replaces line with a new WinningLineInfo and keeps only the
            // winningLineType set above. Because this bonus shows payline info, the line is also
            // stored in bonusLine.
            SetWinningLinesForBonus(bonusInformation, GetAppropriateReelSet(), 10);
            AddBonusToQueue(bonusInformation, bonuses_Queue);
        }

        /// <summary>
        /// ID 2 shows the triggered state for 500 ms with the scatter line from set 0.
        /// </summary>
        private void AddTransInABonusRoundToQueue(PhantomArrayList<BonusInformation> bonuses_Queue)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.iUniqueID = 2;
            bonusInformation.fTimeToShowTriggered = 500f;
            bonusInformation.fTimeToTransitionOutOf = 0f;
            bonusInformation.line.winningLineType = WinningLineTypes.BONUS;
            SetWinningLinesForBonus(bonusInformation, GetReelSet(0), 10);
            AddBonusToQueue(bonusInformation, bonuses_Queue);
        }

        /// <summary>
        /// ID 4 has no setup of its own; its update waits on the dummy wait that trans-in A queued.
        /// </summary>
        private void AddTransInBBonusRoundToQueue(PhantomArrayList<BonusInformation> bonuses_Queue)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.iUniqueID = 4;
            bonusInformation.fTimeToShowTriggered = 0f;
            bonusInformation.fTimeToTransitionOutOf = 0f;
            bonusInformation.line.winningLineType = WinningLineTypes.BONUS;
            AddBonusToQueue(bonusInformation, bonuses_Queue);
        }

        protected void AddTransOutABonusRoundToQueue(PhantomArrayList<BonusInformation> bonuses_Queue)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.iUniqueID = 3;
            // ID 3 holds the triggered state for 3000 ms, or 0 ms during insta spins.
            bonusInformation.fTimeToShowTriggered = (bInstaSpinsEnabled ? 0f : 3000f);
            bonusInformation.fTimeToTransitionOutOf = 0f;
            AddBonusToQueue(bonusInformation, bonuses_Queue);
        }

        protected void AddTransOutBBonusRoundToQueue(PhantomArrayList<BonusInformation> bonuses_Queue)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.iUniqueID = 5;
            bonusInformation.fTimeToShowTriggered = 0f;
            bonusInformation.fTimeToTransitionOutOf = 0f;
            AddBonusToQueue(bonusInformation, bonuses_Queue);
        }

        /// <summary>
        /// ID 7 adds its line to the active set's winning lines; the pay is set later in
        /// InitJackpotBonus.
        /// </summary>
        private void AddJackpotBonusRoundToQueue(PhantomArrayList<BonusInformation> bonuses_Queue)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.bNeedsToShowPaylineInfo = true;
            bonusInformation.bNeedToShowTriggeredText = false;
            bonusInformation.bNeedToShowFreeSpinsRemainText = false;
            bonusInformation.fTimeToShowTriggered = 0f;
            bonusInformation.fTimeToTransitionOutOf = 0f;
            bonusInformation.iUniqueID = 7;
            HydraReelSet appropriateReelSet = GetAppropriateReelSet();
            appropriateReelSet.AddWinningLine(bonusInformation.line);
            AddBonusToQueue(bonusInformation, bonuses_Queue);
        }

        private void AddFreeSpinFeatureToQueue(PhantomArrayList<BonusInformation> bonuses_Queue)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.eTaskType = BonusRoundTasks.BONUS;
            // The ID is chosen when the entry is queued, not when it runs: 8 if queued during free
            // spins, 9 if queued inside the trigger bonus.
            bonusInformation.iUniqueID = (IsDoingFreeSpins ? 8 : 9);
            bonusInformation.fTimeToShowTriggered = 0f;
            bonusInformation.fTimeToTransitionOutOf = 0f;
            bonusInformation.bNeedsToShowPaylineInfo = false;
            bonusInformation.line.winningLineType = WinningLineTypes.BONUS;
            AddBonusToQueue(bonusInformation, bonuses_Queue);
        }

        /// <summary>
        /// ID 0 is the five-of-a-kind celebration; it waits on its own sprite's actions in
        /// UpdateFiveOfAKindBonus.
        /// </summary>
        private void AddFiveOfAKindBonusRoundToQueue(PhantomArrayList<BonusInformation> bonuses_Queue)
        {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.bNeedToShowTriggeredText = false;
            bonusInformation.bNeedToShowFreeSpinsRemainText = false;
            bonusInformation.fTimeToShowTriggered = 0f;
            bonusInformation.fTimeToTransitionOutOf = 0f;
            bonusInformation.iUniqueID = 0;
            AddBonusToQueue(bonusInformation, bonuses_Queue);
        }

        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();
            // The intro plays when trans-in A is triggered; InitTransInABonus then times the free
            // spin music to start when this sample ends.
            if (GetCurrentBonusID() == 2)
            {
                _assetMap_Game.sample_HHH_FX_Intro.Play();
            }
        }

        public override void InitBonus()
        {
            base.InitBonus();
            // IDs not listed here, such as the free spins bonus ID 1, get only the base behavior
            // from this override.
            switch (GetCurrentBonusID())
            {
                case 0:
                    InitFiveOfAKindBonus();
                    break;
                case 7:
                    InitJackpotBonus();
                    break;
                case 8:
                    InitFreeSpinFeatureBonus(8);
                    break;
                case 9:
                    InitFreeSpinFeatureBonus(9);
                    break;
                case 2:
                    InitTransInABonus();
                    break;
                case 3:
                    InitTransOutABonus();
                    break;
                case 4:
                    InitTransInBBonus();
                    break;
                case 5:
                    InitTransOutBBonus();
                    break;
                case 6:
                    InitTouchToStartBonus();
                    break;
            }
        }

        private void InitJackpotBonus()
        {
            // The bonus win is the current jackpot pay times bet per line; for example, 250 at a
            // bet of 5 gives 1250.
            m_i64BonusWinAmount = (mathModel as GauchosGoldMathModel).GetCurrentJackpotPay() * m_iBetPerLine;
            bool isMajorJackpot = (mathModel as GauchosGoldMathModel).GetMysteryJackpotType() == 2;
            if (!bInstaSpinsEnabled)
            {
                // Visuals are skipped during insta spins, but the 2000 ms dummy wait below is
                // always queued, so the payout is always delayed.
                _sprite_JackpotActive = (isMajorJackpot ? _sprite_JackpotMajor : _sprite_JackpotMinor);
                // The banner animation is queued to start 1000 ms after now.
                _sprite_JackpotActive.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS() + 1000f);
                _assetMap_Game.sample_WoHo.Play();
                _sprite_JackpotWinner.SetFadeLevel(1f);
                _sprite_JackpotWinner.SetScale(1.5f);
                _sprite_JackpotWinner.GetAEComp().SetPlaybackInfo(0, 24, 12f, false, 0f, 0, 0);
                _sprite_JackpotWinner.StartAnimation();
            }
            _sprite_Dummy.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 2000f);
        }

        private void InitFiveOfAKindBonus()
        {
            _sprite_FiveOfAKind.SetFadeLevel(1f);
            _sprite_FiveOfAKind.StartAnimation();
            _assetMap_Game.sample_WoHo.Play();
        }

        private void InitFreeSpinFeatureBonus(int iBonusID)
        {
            // ID 9 reads set 0, where the triggering spin landed, and ID 8 reads set 1. The
            // visible symbol 10 count is passed on as landed bullseyes.
            HydraReelSet reelSet = GetReelSet(iBonusID == 9 ? 0 : 1);
            // _Bonus calls LockWildReels whenever it locks another full-reel wild.
            _Bonus.SetOnWildReelLockedHandler(new Action(LockWildReels));
            _Bonus.bInstaSpinsEnabled = bInstaSpinsEnabled;
            _Bonus.HandleLandedBullseyes(reelSet.GetTotalNumberOfSymbolsOnReels(10, true));
        }

        private void InitTransInABonus()
        {
            // Time left in the intro sample, used below so that free spin music starts when the
            // intro ends.
            float a = _assetMap_Game.sample_HHH_FX_Intro.GetSampleLength() - _assetMap_Game.sample_HHH_FX_Intro.GetCurrentPosMS();
            if (!bInstaSpinsEnabled)
            {
                // The free spin win offset is captured here; trans-out A later adds it to the
                // displayed total.
                SetFreeSpinWinOffset();
                EndPaylineCycling();
                _sprite_FGTransBKG.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 1f, 250f);
                _assetMap_Game.sample_WelcomeToTheBullseyeFreeGames_01.Play();
                _assetMap_Game.sample_CherryRed_Wild_1.Play();
                HydraTime.StartTimer(a, false, _iStartFreeSpinMusicTimerID, new Action(pSlotCelebrationManager.StartFreeSpinMusic));
                _sprite_TransIn.SetCurrentTile(0);
                _sprite_TransIn.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 1f, 250f);
                _sprite_TransIn.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS() + 50f);
                // The particle animation is queued twice: once now and again 250 ms later.
                _sprite_TransInParticle.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
                _sprite_TransInParticle.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS() + 250f);
                // The 5000 ms dummy wait gates both this bonus and the following trans-in B.
                // During insta spins nothing is queued on the dummy here.
                _sprite_Dummy.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 5000f);
            }
        }

        private void InitTransInBBonus()
        {
        }

        private void InitTransOutABonus()
        {
            if (!bInstaSpinsEnabled)
            {
                EndPaylineCycling();
                _sprite_FGTransBKG.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 1f, 250f);
                _sprite_TransOut.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 1f, 250f);
                _sprite_TransOut.StartAnimation();
                _sprite_TallyText.SetFadeLevel(1f);
                // The displayed total is the free spin win plus the offset captured at trans-in.
                string tallyText = HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, true, m_iBetPerLine >= 100L, false, 1, true);
                _sprite_TallyText.SetText(tallyText);
                _assetMap_Game.sample_CongratulationsAndThanksForPlaying_05.Play();
                _assetMap_Game.sample_HHH_Music_FX_Outro.Play();
                pSlotCelebrationManager.StopFreeSpinMusic(250f);
                // The dummy wait lasts for whatever remains of the outro sample, so the next step
                // begins as the outro finishes.
                _sprite_Dummy.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), _assetMap_Game.sample_HHH_Music_FX_Outro.GetSampleLength() - _assetMap_Game.sample_HHH_Music_FX_Outro.GetCurrentPosMS());
            }
        }

        private void InitTransOutBBonus()
        {
            // Puts the stored scatter line back onto set 0 after free spins.
            GetReelSet(0).AddWinningLine(bonusLine);
        }

        private void InitTouchToStartBonus()
        {
            _bWaitingForTouchToStart = true;
        }

        public override void UpdateBonus()
        {
            base.UpdateBonus();
            switch (GetCurrentBonusID())
            {
                case 0:
                    UpdateFiveOfAKindBonus();
                    break;
                case 7:
                    UpdateJackpotBonus();
                    break;
                case 8:
                // Both feature IDs share one update; the only difference between them was the reel
                // set read in InitFreeSpinFeatureBonus.
                case 9:
                    UpdateFreeSpinFeatureBonus();
                    break;
                case 2:
                    UpdateTransInABonus();
                    break;
                case 3:
                    UpdateTransOutABonus();
                    break;
                case 4:
                    UpdateTransInBBonus();
                    break;
                case 5:
                    UpdateTransOutBBonus();
                    break;
                case 6:
                    UpdateTouchToStartBonus();
                    break;
            }
        }

        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();
            // Each layer method draws or updates only the FG or only the BG copy, chosen by
            // IsDoingFreeSpins at that moment.
            if (IsDoingFreeSpins)
            {
                _sprite_FGReelsBot.Draw();
                return;
            }
            _sprite_BGReelsBot.Draw();
        }

        public override void UpdateReelPlateLayer()
        {
            base.UpdateReelPlateLayer();
            if (IsDoingFreeSpins)
            {
                _sprite_FGReelsBot.Update();
                return;
            }
            _sprite_BGReelsBot.Update();
        }

        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();
            if (IsDoingFreeSpins)
            {
                _sprite_FGReels.Update();
                return;
            }
            _sprite_BGReels.Update();
        }

        /// <summary>
        /// The jackpot payout waits for the 2000 ms dummy wait from InitJackpotBonus to finish.
        /// </summary>
        private void UpdateJackpotBonus()
        {
            if (!_sprite_Dummy.ActionsComplete())
            {
                return;
            }
            CheckPayoutStatus();
        }

        private void UpdateFiveOfAKindBonus()
        {
            // The overlay is hidden only after its own animation actions finish.
            if (!_sprite_FiveOfAKind.ActionsComplete())
            {
                return;
            }
            _sprite_FiveOfAKind.SetFadeLevel(0f);
            CheckPayoutStatus();
        }

        private void UpdateFreeSpinFeatureBonus()
        {
            // _Bonus is updated every frame, and the payout check runs only once it reports
            // finished.
            _Bonus.UpdateBonus();
            if (_Bonus.IsFinished())
            {
                CheckPayoutStatus();
            }
        }

        private void UpdateTransInABonus()
        {
            if (!_sprite_Dummy.ActionsComplete())
            {
                return;
            }
            CheckPayoutStatus();
        }

        /// <summary>
        /// Waits on the dummy wait left over from trans-in A, then hides the transition art, shows
        /// the start prompt, and fades the background out over 500 ms.
        /// </summary>
        private void UpdateTransInBBonus()
        {
            if (!_sprite_Dummy.ActionsComplete())
            {
                return;
            }
            _sprite_TransIn.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1f, 0f, 0f);
            _sprite_PressSpinToStart.SetFadeLevel(1f);
            _sprite_PressSpinToStart.StartAnimation();
            _sprite_FGTransBKG.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1f, 0f, 500f);
            CheckPayoutStatus();
        }

        private void UpdateTransOutABonus()
        {
            if (!_sprite_Dummy.ActionsComplete())
            {
                return;
            }
            CheckPayoutStatus();
        }

        /// <summary>
        /// Waits on any dummy wait still pending, such as the outro wait from trans-out A, then
        /// hides the tally and transition art and fades the background out over 500 ms.
        /// </summary>
        private void UpdateTransOutBBonus()
        {
            if (!_sprite_Dummy.ActionsComplete())
            {
                return;
            }
            _sprite_TallyText.SetFadeLevel(0f);
            _sprite_TallyText.ClearActionsQueue();
            _sprite_TransOut.SetFadeLevel(0f);
            _sprite_TransOut.ClearActionsQueue();
            _sprite_FGTransBKG.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1f, 0f, 500f);
            CheckPayoutStatus();
        }

        private void UpdateTouchToStartBonus()
        {
            // Proceeds only when a start is pending and either the mouse button has been released
            // or insta spins are on. With insta spins on, the mouse test is skipped entirely.
            if (!_bWaitingForTouchToStart || (!PhantomUtil.IsMouseButtonUp() && !bInstaSpinsEnabled))
            {
                return;
            }
            _sprite_PressSpinToStart.SetFadeLevel(0f);
            _bWaitingForTouchToStart = false;
            CheckPayoutStatus();
        }

        public override void RenderBonusRound()
        {
            // Game layers are updated and rendered before the base bonus render, so bonus visuals
            // draw over the reels.
            UpdateGameLayers();
            RenderGameLayers();
            base.RenderBonusRound();
        }

        public override void UpdateGameObjects()
        {
            base.UpdateGameObjects();
            if (_sprite_JackpotActive != null)
            {
                _sprite_JackpotActive.Update();
            }
            // Pool sprites are updated here and drawn in RenderGameOverlay, which keeps the two
            // lists in step.
            for (int i = 0; i < _sprites_ActivePooledInstances.Count; i++)
            {
                _sprites_ActivePooledInstances[i].Update();
            }
            _sprite_TallyText.Update();
            _sprite_JackpotWinner.Update();
            _sprite_JackpotMajorTallyText.Update();
            _sprite_JackpotMinorTallyText.Update();
            _Bonus.UpdateSprites();
            _sprite_FiveOfAKind.Update();
            _sprite_TransInParticle.Update();
            _sprite_TransOut.Update();
            _sprite_TransIn.Update();
            _sprite_PressSpinToStart.Update();
            _sprite_FGTransBKG.Update();
            // When cheats are enabled, the forced jackpot button label and color are refreshed
            // every frame so that changes in the math model show up.
            if (PhantomGame.CONFIG_IsCheatingEnabled)
            {
                pCheatWindow.SetCheatText(_iCheatForceJackpotChoicesID, GetCheatForcedJackpotString());
                pCheatWindow.SetCheatTextColor(_iCheatForceJackpotChoicesID, (mathModel as GauchosGoldMathModel).iCheatJackpotType != -1);
            }
            // The dummy is updated last so that its wait timers keep advancing even while no bonus
            // is running.
            _sprite_Dummy.Update();
        }

        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            // Later draws land on top: reel frame, pooled animations, jackpot labels and banner,
            // the _Bonus visuals, five-of-a-kind, the transition background and art, the start
            // prompt, the tally, and the particles last.
            if (IsDoingFreeSpins)
            {
                _sprite_FGReels.Draw();
            }
            else
            {
                _sprite_BGReels.Draw();
            }
            for (int i = 0; i < _sprites_ActivePooledInstances.Count; i++)
            {
                _sprites_ActivePooledInstances[i].Draw();
            }
            _sprite_JackpotMajorTallyText.Draw();
            _sprite_JackpotMinorTallyText.Draw();
            if (_sprite_JackpotActive != null)
            {
                _sprite_JackpotActive.Draw();
            }
            _Bonus.Draw();
            _sprite_FiveOfAKind.Draw();
            _sprite_FGTransBKG.Draw();
            _sprite_TransOut.Draw();
            _sprite_TransIn.Draw();
            _sprite_PressSpinToStart.Draw();
            _sprite_TallyText.Draw();
            _sprite_TransInParticle.Draw();
        }

        protected override void RenderCelebrations()
        {
            base.RenderCelebrations();
            _sprite_JackpotWinner.Draw();
        }

        public override string GetBonusPaidText(long credits)
        {
            // Only the jackpot bonus gets the custom prefix; every other bonus uses the base text.
            if (GetCurrentBonusID() == 7)
            {
                return "JACKPOT " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100L, false, 1, true);
            }
            return base.GetBonusPaidText(credits);
        }

        /// <summary>
        /// Scans every visible row (numbered from 1) for iSymbolType and records each match as a
        /// symbol of interest. The winning symbol ends up being the last match found. For example,
        /// matches at (0,2), (2,1) and (4,3) give a count of 3, and the symbol at (4,3) becomes the
        /// winning symbol.
        /// </summary>
        private void SetWinningLinesForBonus(BonusInformation bonusInfo, HydraReelSet reelSet, int iSymbolType)
        {
            PhantomArrayList<HydraSymbol> phantomArrayList = new PhantomArrayList<HydraSymbol>();
            HydraSymbol hydraSymbol = null;
            WinningLineInfo winningLineInfo = new WinningLineInfo();
            winningLineInfo.winningLineType = bonusInfo.line.winningLineType;
            for (int i = 0; i < reelSet.GetNumberOfReels(); i++)
            {
                for (int j = 1; j < reelSet.GetNumberOfVisibleRowsForReel(i) + 1; j++)
                {
                    hydraSymbol = reelSet.GetHydraSymbolImage(i, j);
                    if (hydraSymbol.GetIndex() == iSymbolType)
                    {
                        winningLineInfo.AddSymbolOfInterest(i, j);
                        winningLineInfo.SetWinningHydraSymbol(hydraSymbol);
                        phantomArrayList.Add(hydraSymbol);
                    }
                }
            }
            winningLineInfo.winningSymbolCount = phantomArrayList.Size();
            winningLineInfo.SetSymbolsInPayline(phantomArrayList);
            winningLineInfo.payboxColor = _color_BonusWinningLine;
            winningLineInfo.iReelSet = reelSet.GetReelSetID();
            // Only bonuses that show payline info update bonusLine, which preserves the free spin
            // trigger line for trans-out B.
            if (bonusInfo.bNeedsToShowPaylineInfo)
            {
                bonusLine = winningLineInfo;
            }
            bonusInfo.line = winningLineInfo;
        }

        private bool ShouldTriggerFiveOfAKind()
        {
            // Uses the active set's dummy paylines at the current total bet, and returns true for
            // the first normal payline with five winning symbols.
            PhantomArrayList<WinningLineInfo> dummyPaylines = GetAppropriateReelSet().GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
            for (int i = 0; i < dummyPaylines.Size(); i++)
            {
                WinningLineInfo winningLineInfo = dummyPaylines.At(i);
                if (winningLineInfo.winningSymbolCount == 5 && winningLineInfo.winningLineType == WinningLineTypes.NORMAL_PAYLINE)
                {
                    return true;
                }
            }
            return false;
        }

        private bool ShouldTriggerJackpot()
        {
            // Jackpots trigger only in base spins, and only when both the mystery type and the
            // current pay are positive.
            if (!IsDoingFreeSpins && (mathModel as GauchosGoldMathModel).GetMysteryJackpotType() > 0 && (mathModel as GauchosGoldMathModel).GetCurrentJackpotPay() > 0)
            {
                return true;
            }
            return false;
        }

        private void OnFinishedCongratulationsSound()
        {
            _assetMap_Game.sample_HHH_Music_FX_Outro.Play();
        }

        private string GetCheatForcedJackpotString()
        {
            string prefix = "Trigger Jackpot : ";
            // Label values match the cheat cycle; any other value shows the bare prefix.
            switch ((mathModel as GauchosGoldMathModel).iCheatJackpotType)
            {
                case -1:
                    return prefix + "Unset";
                case 0:
                    return prefix + "None";
                case 1:
                    return prefix + "Minor";
                case 2:
                    return prefix + "Major";
                default:
                    return prefix;
            }
        }

        private void LockWildReels()
        {
            // Always works on set 1 and locks the rightmost FullReelWildsLocked reels. For
            // example, with 5 reels and 2 locked wilds, the first locked reel is 3, so reels 4 and
            // 3 are locked.
            HydraReelSet hydraReelSet = pListReelSets.At(1);
            int firstLockedReel = hydraReelSet.GetNumberOfReels() - _Bonus.FullReelWildsLocked;
            for (int i = hydraReelSet.GetNumberOfReels() - 1; i >= firstLockedReel; i--)
            {
                hydraReelSet.GetReel(i).SetReelLocked(true);
            }
        }

        private void SetSymbolsInLockedWildReels()
        {
            int reel = 0;
            int row = 0;
            HydraReelSet hydraReelSet = pListReelSets.At(1);
            // Uses the same range as LockWildReels. With no locked wilds, the first locked reel is
            // 5 and neither loop runs.
            int firstLockedReel = hydraReelSet.GetNumberOfReels() - _Bonus.FullReelWildsLocked;
            reel = hydraReelSet.GetNumberOfReels() - 1;
            while (reel >= firstLockedReel)
            {
                row = 1;
                while (row < hydraReelSet.GetNumberOfVisibleRowsForReel(reel) + 1)
                {
                    hydraReelSet.SetSymbolType(reel, row, 0);
                    row++;
                }
                reel--;
            }
        }

        /// <summary>
        /// Resets the sprite to its first tile, centers it on the symbol and shows it; the instance
        /// is drawn and updated until EndPaylineCycling clears the list.
        /// </summary>
        private void TrackPooledInstance(PhantomSprite instance, HydraSymbol symbol_WinningInPayline)
        {
            _sprites_ActivePooledInstances.Add(instance);
            instance.SetCurrentTile(0);
            instance.SetMidPosition(symbol_WinningInPayline.GetMidPosition());
            instance.SetFadeLevel(1f);
            instance.StartAnimation();
        }

        /// <summary>
        /// Lock positions 0, 1 and 2 map to meter coords 27, 28 and 29; any other value, including
        /// negatives, maps to 30.
        /// </summary>
        private static int GetCoordForMeterInLockOrder(int iFullReelWildsLocked)
        {
            if (iFullReelWildsLocked == 0)
            {
                return 27;
            }
            if (iFullReelWildsLocked == 1)
            {
                return 28;
            }
            if (iFullReelWildsLocked == 2)
            {
                return 29;
            }
            return 30;
        }

        /// <summary>
        /// Lock positions 0 to 3 map to rects 20 to 23, which are reels 4 down to 1 in
        /// _iReelRectCoordIDs, in the same right-to-left order that LockWildReels uses.
        /// </summary>
        private static int GetCoordForReelInLockOrder(int iFullReelWildsLocked)
        {
            if (iFullReelWildsLocked == 0)
            {
                return 20;
            }
            if (iFullReelWildsLocked == 1)
            {
                return 21;
            }
            if (iFullReelWildsLocked == 2)
            {
                return 22;
            }
            return 23;
        }

        /// <summary>
        /// Four coords per meter row, offset by 2; for example, row 3 slot 3 gives 17.
        /// </summary>
        private static int GetCoordForBullseye(int iFullReelWildsLocked, int iBullseyesAlreadyDrawnOnMeter)
        {
            return 2 + iFullReelWildsLocked * 4 + iBullseyesAlreadyDrawnOnMeter;
        }

        public override bool CollectablesEnabled()
        {
            return true;
        }

        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            // Both reel sets are registered with the same second value and different third values.
            base.SetupCollectablesInfo(collectableInfo);
            collectableInfo.SetReelSetInfo(0, 15, -1);
            collectableInfo.SetReelSetInfo(1, 15, 1);
        }
    }
}
