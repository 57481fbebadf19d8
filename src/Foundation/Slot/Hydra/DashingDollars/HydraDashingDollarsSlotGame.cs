using System.Collections.Generic;

using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.DashingDollars
{
    /// <summary>
    /// Base of the Dashing Dollars games (FrozenNorth, SouthernMagic): five reels of three rows, a
    /// main and a free-spin reel set. Dashing Dollar symbols land coins in the coin meter; with
    /// all coins in, a coin is flipped and a win starts the pick-dollar bonus (two rounds, one
    /// prize list each, from the game's math model). Bonus symbols start free spins, which can be
    /// retriggered. Before a bonus the spin's line wins can be shown as a dummy payout.
    /// </summary>
    public abstract class HydraDashingDollarsSlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// Called by the pick media controller: false while a prize is being revealed, true once
        /// its count-up has started.
        /// </summary>
        public delegate void DelegatePickemClickThrough(bool bClickThrough);

        /// <summary>
        /// Reel set ids; the games' REEL_SET_MAIN and REEL_SET_FREE (FrozenNorthSlotEnums,
        /// SouthernMagicSlotEnums).
        /// </summary>
        protected const int _DEFAULT_REEL_SET = 0;
        protected const int _FREE_SPIN_REEL_SET = 1;

        /// <summary>
        /// Five reels (the games' cheats build stops for 5 reels) of three visible rows (rows 1 to
        /// 3; SouthernMagic's tall wilds reach rows 0 and 4 off screen).
        /// </summary>
        protected const int _iGAME_NUMREELS = 5;
        protected const int _iGAME_NUMROWS = 3;

        /// <summary>
        /// Blink time of a main-game win, equal to its payline cycle. Only SouthernMagic reads it
        /// (FrozenNorth gives its own times), so it is SouthernMagic's PAYLINE_CYCLE_BASE.
        /// </summary>
        protected const float _GAME_BLINKYWINNYTIME = SouthernMagic.SouthernMagicSlotEnums.PAYLINE_CYCLE_BASE;

        /// <summary>
        /// Symbol count of the reel strips. Only SouthernMagic reads it (FrozenNorth sizes its own
        /// 29 symbols), so it is SouthernMagic's SYMBOL_COUNT.
        /// </summary>
        protected const int _iGAME_NOOFSYMBOLS = SouthernMagic.SouthernMagicSlotEnums.SYMBOL_COUNT;

        /// <summary>
        /// Both games use 50-line payline configurations (PaylineConfiguration_50_Lines_*).
        /// </summary>
        protected const int _iGAME_NUMPAYLINES = 50;

        /// <summary>
        /// Coins come from three reels each spin and each pick round offers seven prizes of which
        /// five are picked, over two rounds (the games' math models: iNumberOfReelsForCoinBonus,
        /// iNumberOfPickemPrizes, iNumberOfPickemPicks, iNumberOfPickemRounds).
        /// </summary>
        protected const int _iNUM_COINS = 3;
        protected const int _iNUM_PICKEM_DOLLARS = 7;
        protected const int _iNUM_PICKEM_PICKS = 5;
        protected const int _iNUM_PICKEM_ROUNDS = 2;

        /// <summary>
        /// Bonus ids of this family. 0 is the dummy payout (SouthernMagic's GetPaylineCycleInterval
        /// reads bonus 0 as the one cycling lines); SouthernMagic uses 6 and 7 for its own bonuses,
        /// so these keep clear of them.
        /// </summary>
        protected const int _BONUS_DUMMY_PAYOUT = 0;
        protected const int _BONUS_COIN_FLIP = 1;
        protected const int _BONUS_PICKEM = 2;
        protected const int _BONUS_FREE_SPINS_TRANS_IN = 3;
        protected const int _BONUS_FREE_SPINS = 4;
        protected const int _BONUS_FREE_SPINS_RETRIGGER = 5;
        protected const int _BONUS_FREE_SPINS_TRANS_OUT = 8;

        /// <summary>
        /// Key of the family's shared bundle in the loaded bundles. The project names it nowhere;
        /// this follows the family's coords document (DashingDollars_Base_Coords) and must be
        /// checked against the shipped bundle list.
        /// </summary>
        protected const string _DASHING_DOLLARS_BUNDLE = "DashingDollars.unity3d";

        private const float _FADE_DURATION = 500.0f;
        private const float _RETRIGGER_DURATION = 2000.0f;

        protected HydraDashingDollarsAssetMap _assetMap_DashingDollars;

        /// <summary>
        /// Screen centre: midpoint 1 of the family coords, as the pick media controller uses it.
        /// </summary>
        protected PhantomPoint _CENTER;

        protected PhantomSprite _sprite_DummyTimer = new PhantomSprite();
        protected PhantomSprite _sprite_CoinMeter;
        protected PhantomSprite[] _sprites_Coin;
        protected PhantomSprite _sprite_CoinThreeShine;
        protected PhantomSprite _sprite_CoinFlip;
        protected int _iNumCoinsLanded;

        protected PhantomSprite _sprite_FreeSpinsAwardedIntro;
        protected PhantomSprite _sprite_FreeSpinsAwardedLoop;
        protected PhantomSprite _sprite_FreeSpinsPressToStart;
        protected PhantomSprite _sprite_TransInShadow;

        protected HydraDashingDollarsMediaController _pickemMediaController;
        protected HydraPickemBonus _pickemBonus;
        private int _iPickemRound;
        private bool _bCoinFlipWon;
        private bool _bPickemClickThrough;

        private PhantomArrayList<WinningLineInfo> _dummyPayoutLines;
        private int _iDummyPayoutLineShown;
        private float _fDummyPayoutLineTime;

        protected HydraDashingDollarsSlotGame()
        {
        }

        #region Game specific
        protected abstract PhantomSprite GetFreeSpinsAwardedBannerIntro();
        protected abstract PhantomSprite GetFreeSpinsAwardedBannerLoop();
        protected abstract PhantomSprite GetFreeSpinsPressToStart();

        /// <summary>
        /// True when the coin flip awards the pick-dollar bonus.
        /// </summary>
        protected abstract bool GetCoinFlipResult();
        protected abstract bool IsDashingDollarSymbol(int symbolID);

        /// <summary>
        /// The prize list of pick round iRound (0 or 1).
        /// </summary>
        protected abstract PhantomPickemPrizeList GetPickemPrizeList(int iRound);

        protected abstract bool FreeSpinsConditionsMet();
        protected abstract bool RetriggerConditionMet();
        protected abstract int GetNumberOfFreeSpinsAwarded();
        protected abstract int GetNumberOfRetriggerSpinsAwarded();

        protected virtual PhantomSample GetFreeSpinSample()
        {
            return null;
        }

        protected virtual bool GameDoesDummyPayoutBeforeBonus()
        {
            return false;
        }

        protected virtual bool GameDoesRetriggerFreeSpins()
        {
            return false;
        }

        /// <summary>
        /// Called for each line the dummy payout shows.
        /// </summary>
        protected virtual void HandleShowDummyPayoutWinningLine(WinningLineInfo winningLine)
        {
        }

        /// <summary>
        /// Free-spin reel stops for the cheat window: [reel set][reel][row].
        /// </summary>
        protected virtual int[][][] Cheat_GetFreeSpinReelStops()
        {
            return HydraUtil.CreateActiveReelStops(2, _iGAME_NUMREELS);
        }
        #endregion

        #region Init
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            m_iNumberOfPaylines = _iGAME_NUMPAYLINES;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            _iNumCoinsLanded = 0;
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            _assetMap_DashingDollars = new HydraDashingDollarsAssetMap(pLoadedBundles[_DASHING_DOLLARS_BUNDLE], stageWidth, stageHeight);
            _CENTER = _assetMap_DashingDollars.Coords.GetMidPoint(1);
        }

        public override void InitCelebrations()
        {
            base.InitCelebrations();
            HydraDashingDollarsCelebrations celebrations = new HydraDashingDollarsCelebrations(ShowAsCash);
            celebrations.InitBaseSamples(_assetMap_DashingDollars.samples_Bangups);
            celebrations.InitFreeSpinSamples(GetFreeSpinSample());
            celebrations.AddBigWinGraphic(PhantomSpriteFactory.CreateParticleSprite(_assetMap_DashingDollars.part_BigWinCoins, _CENTER, 0.0f, true, true),
                                          _assetMap_DashingDollars.sample_Liquid_BigWinCoinsLoop);
            pSlotCelebrationManager = celebrations;
        }

        /// <summary>
        /// The reel area is rect 2 of the family coords (FrozenNorth clips its falling symbols to
        /// it); each reel is one fifth of it.
        /// </summary>
        protected virtual PhantomRect GetRectForReel(int iReelID)
        {
            PhantomRect allReels = _assetMap_DashingDollars.Coords.GetRect(2);
            float fReelWidth = allReels.w / _iGAME_NUMREELS;
            return new PhantomRect(allReels.x + fReelWidth * iReelID, allReels.y, fReelWidth, allReels.h);
        }

        protected virtual HydraReelSet InitReelSetGetNewReelSet(bool bShowAsCash)
        {
            return new HydraReelSet(bShowAsCash);
        }

        protected virtual HydraSlotReel InitReelSetGetNewSlotReel(int iReelID, HydraSymbol[] symbols, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn)
        {
            return new HydraSlotReel(iReelID, symbols, reelProbs, visibleRowCount, clipRectIn, true);
        }

        /// <summary>
        /// Every set starts off; the game's InitReelSets turns the main set on with ToggleReelSet.
        /// </summary>
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

            HydraReelSet reelSet = InitReelSetGetNewReelSet(ShowAsCash);
            reelSet.AttachHandleReelLandedEventDelegate(new HydraReelSet.DelegateHandleReelLandedEvent(HandleReelLandedEvent));
            reelSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(GetMultiplierForPayout));
            reelSet.AttachResortWinningLinesDelegate(new HydraReelSet.DelegateResortWinningLines(ResortWinningLines));
            reelSet.SetReelSetID(iSetID);
            reelSet.AttachPaylineShapes(paylines);
            reelSet.AttachPaylineColors(paylineColors);
            reelSet.SetBetPerLine(betPerLine);
            reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

            for (int i = 0; i < _iGAME_NUMREELS; i++)
            {
                reelSet.Add(InitReelSetGetNewSlotReel(i, symbols, reelProbs[i], _iGAME_NUMROWS, GetRectForReel(i)));
            }

            reelSet.AttachPaylineRenderer(new HydraDashingDollarsPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable));

            reelSet.SetIsActive(false);
            reelSet.SetIsVisible(false);
            reelSet.SetDoBroadcastLineInfo(false);

            reelSet.Init();
            pListReelSets.Add(reelSet);
        }

        protected void ToggleReelSet(int iSetID, bool isEnabled)
        {
            pListReelSets.At(iSetID).SetIsActive(isEnabled);
            pListReelSets.At(iSetID).SetIsVisible(isEnabled);
            pListReelSets.At(iSetID).SetDoBroadcastLineInfo(isEnabled);
        }

        protected virtual int GetAppropriateReelSet()
        {
            return IsDoingFreeSpins ? _FREE_SPIN_REEL_SET : _DEFAULT_REEL_SET;
        }

        /// <summary>
        /// The coin meter, its coins and the coin flip are comps and textures of the family
        /// bundle. Their places are not in the project's coords, so they are drawn at the screen
        /// centre like the family's other full-screen comps.
        /// </summary>
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            _sprite_CoinMeter = PhantomSpriteFactory.CreateTextureSprite(_assetMap_DashingDollars.texture_CoinMeter, _CENTER, 1.0f);
            _sprites_Coin = new PhantomSprite[_iNUM_COINS];
            for (int i = 0; i < _iNUM_COINS; i++)
            {
                _sprites_Coin[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DashingDollars.aeComp_Coin.Clone(), _CENTER, 0.0f);
            }
            _sprite_CoinThreeShine = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DashingDollars.aeComp_CoinThreeShine, _CENTER, 0.0f);
            _sprite_CoinFlip = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DashingDollars.aeComp_Coin.Clone(), _CENTER, 0.0f);

            _sprite_FreeSpinsAwardedIntro = GetFreeSpinsAwardedBannerIntro();
            _sprite_FreeSpinsAwardedLoop = GetFreeSpinsAwardedBannerLoop();
            _sprite_FreeSpinsPressToStart = GetFreeSpinsPressToStart();

            _sprite_TransInShadow = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, _CENTER, 0.0f);
            _sprite_TransInShadow.SetScale(20.0f);
        }

        /// <summary>
        /// Seven pick buttons side by side across the reel area, one symbol high (the dollars'
        /// places are not in the project's coords).
        /// </summary>
        protected virtual PhantomRect[] GetPickemButtonRects()
        {
            PhantomRect allReels = _assetMap_DashingDollars.Coords.GetRect(2);
            float fSymbolHeight = _assetMap_DashingDollars.Coords.GetRect(8).h;
            float fWidth = allReels.w / _iNUM_PICKEM_DOLLARS;
            PhantomRect[] rects = new PhantomRect[_iNUM_PICKEM_DOLLARS];
            for (int i = 0; i < _iNUM_PICKEM_DOLLARS; i++)
            {
                rects[i] = new PhantomRect(allReels.x + fWidth * i, allReels.y + (allReels.h - fSymbolHeight) * 0.5f, fWidth, fSymbolHeight);
            }
            return rects;
        }

        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();

            PhantomRect[] buttonRects = GetPickemButtonRects();
            HydraPhantomButtonPalette palette = new HydraPhantomButtonPalette();
            for (int i = 0; i < buttonRects.Length; i++)
            {
                palette.AddButton(new HydraPhantomButton(buttonRects[i], buttonRects[i].Center(), null, null, null, null), false);
            }

            _pickemMediaController = new HydraDashingDollarsMediaController(_assetMap_DashingDollars, assetMap_HydraBase.pTexture_coloredBox, buttonRects,
                                                                            _iNUM_PICKEM_PICKS, pSlotCelebrationManager, bInstaSpinsEnabled, ShowAsCash);
            _pickemMediaController.SetDelegatePickemClickThrough(SetPickemClickThrough);
            // Insta spins pick for the player.
            _pickemBonus = new HydraPickemBonus(_pickemMediaController, palette, bInstaSpinsEnabled, false);
        }

        /// <summary>
        /// Kept for the pick screen's input: nothing in the project reads it yet.
        /// </summary>
        private void SetPickemClickThrough(bool bClickThrough)
        {
            _bPickemClickThrough = bClickThrough;
        }

        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            pCheatWindow.ActivateFreeSpinCheat(Cheat_GetFreeSpinReelStops());
        }

        /// <summary>
        /// Forces the first-row stop of every reel of a set: stops[reel][0].
        /// </summary>
        protected void CheatSetMultiReelStops(int iReelSetID, int[][] stops)
        {
            HydraReelSet reelSet = GetReelSet(iReelSetID);
            for (int i = 0; i < reelSet.GetNumberOfReels() && i < stops.Length; i++)
            {
                reelSet.GetReel(i).SetReelPosition(stops[i][0]);
            }
            reelSet.CheatAllReels(stops);
            reelSet.SetReelsToCheat();
        }
        #endregion

        #region Sprite helpers
        protected void SetFadeSpriteArray(PhantomSprite[] sprites, float fFadeLevel)
        {
            if (sprites == null) { return; }
            for (int i = 0; i < sprites.Length; i++)
            {
                sprites[i].SetFadeLevel(fFadeLevel);
            }
        }

        protected void SpriteArrayUpdate(PhantomSprite[] sprites)
        {
            if (sprites == null) { return; }
            for (int i = 0; i < sprites.Length; i++)
            {
                sprites[i].Update();
            }
        }

        protected void SpriteArrayDraw(PhantomSprite[] sprites)
        {
            if (sprites == null) { return; }
            for (int i = 0; i < sprites.Length; i++)
            {
                sprites[i].Draw();
            }
        }
        #endregion

        #region Spin
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();

            // Coins count for one base spin; during free spins they stay as they were and come
            // back on the meter when the free spins end.
            if (!IsDoingFreeSpins)
            {
                _iNumCoinsLanded = 0;
                SetFadeSpriteArray(_sprites_Coin, 0.0f);
                _sprite_CoinThreeShine.SetFadeLevel(0.0f);
            }
        }

        /// <summary>
        /// Each landed reel stops the next one, so the reels stop in order. A main-game reel
        /// showing a Dashing Dollar symbol adds a coin to the meter.
        /// </summary>
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            base.HandleReelLandedEvent(reelSetID, reelID);
            if (reelID + 1 < pListReelSets[reelSetID].GetNumberOfReels())
            {
                pListReelSets[reelSetID].StopReel(reelID + 1);
            }

            if (reelSetID != _DEFAULT_REEL_SET || IsDoingFreeSpins || _iNumCoinsLanded >= _iNUM_COINS)
            {
                return;
            }

            if (IsDashingDollarSymbolOnReel(reelSetID, reelID))
            {
                float fTime = PhantomUtil.PhantomGetTimeMS();
                if (!bInstaSpinsEnabled)
                {
                    _sprites_Coin[_iNumCoinsLanded].QueueFade(fTime, 0.0f, 1.0f, 0.0f);
                    _sprites_Coin[_iNumCoinsLanded].QueueStartAnimation(fTime);
                    _assetMap_DashingDollars.sample_fx_coin_win.Play();
                }
                _iNumCoinsLanded++;

                if (_iNumCoinsLanded == _iNUM_COINS && !bInstaSpinsEnabled)
                {
                    _sprite_CoinThreeShine.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
                    _sprite_CoinThreeShine.QueueStartAnimation(fTime);
                }
            }
        }

        protected bool IsDashingDollarSymbolOnReel(int iSetID, int iReelID)
        {
            HydraReelSet reelSet = pListReelSets[iSetID];
            for (int iRow = 1; iRow <= reelSet.GetNumberOfVisibleRowsForReel(iReelID); iRow++)
            {
                if (IsDashingDollarSymbol(reelSet.GetHydraSymbolImage(iReelID, iRow).GetIndex()))
                {
                    return true;
                }
            }
            return false;
        }

        protected bool DashingDollarsTriggered()
        {
            return !IsDoingFreeSpins && _iNumCoinsLanded >= _iNUM_COINS;
        }

        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();
            ToggleReelSet(_DEFAULT_REEL_SET, false);
            ToggleReelSet(_FREE_SPIN_REEL_SET, true);
            SetFadeSpriteArray(_sprites_Coin, 0.0f);
            _sprite_CoinThreeShine.SetFadeLevel(0.0f);
        }

        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();
            ToggleReelSet(_FREE_SPIN_REEL_SET, false);
            ToggleReelSet(_DEFAULT_REEL_SET, true);
        }
        #endregion

        #region Bonus queue
        protected BonusInformation CreateNewBonus(int bonusID)
        {
            BonusInformation bonus = new BonusInformation();
            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = false;
            bonus.bNeedToShowTriggeredText = false;
            bonus.eTaskType = BonusRoundTasks.BONUS;
            bonus.iUniqueID = bonusID;
            bonus.fTimeToShowTriggered = 0.0f;
            bonus.fTimeToTransitionOutOf = 0.0f;
            bonus.m_bUsePayoutTaskQueue = false;
            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            return bonus;
        }

        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);

            if (!IsDoingFreeSpins)
            {
                bool bDashingDollars = DashingDollarsTriggered();
                bool bFreeSpins = FreeSpinsConditionsMet();

                if (GameDoesDummyPayoutBeforeBonus() && (bDashingDollars || bFreeSpins) && GetDummyTotalWinAmount() > 0)
                {
                    AddBonusToQueue(CreateNewBonus(_BONUS_DUMMY_PAYOUT), theQueue);
                }

                if (bDashingDollars)
                {
                    // The flip is decided now, so the pick bonus is queued only when it is won.
                    _bCoinFlipWon = GetCoinFlipResult();
                    AddBonusToQueue(CreateNewBonus(_BONUS_COIN_FLIP), theQueue);
                    if (_bCoinFlipWon)
                    {
                        BonusInformation pickem = CreateNewBonus(_BONUS_PICKEM);
                        pickem.bNeedsToShowPaylineInfo = true;
                        AddBonusToQueue(pickem, theQueue);
                    }
                }

                if (bFreeSpins)
                {
                    AddBonusToQueue(CreateNewBonus(_BONUS_FREE_SPINS_TRANS_IN), theQueue);

                    BonusInformation freeSpins = new BonusInformation();
                    BonusInformationFactory.CreateGenericFreeSpinsInfo(freeSpins, _BONUS_FREE_SPINS);
                    freeSpins.iFreeSpinCount = GetNumberOfFreeSpinsAwarded();
                    AddBonusToQueue(freeSpins, theQueue);
                }
            }
            else if (GameDoesRetriggerFreeSpins() && RetriggerConditionMet())
            {
                AddBonusToQueue(CreateNewBonus(_BONUS_FREE_SPINS_RETRIGGER), theQueue);
            }
        }

        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);

            // The last free spin ends with the trans-out, unless it just retriggered.
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
            {
                AddBonusToQueue(CreateNewBonus(_BONUS_FREE_SPINS_TRANS_OUT), theQueue);
            }
        }

        public override void InitBonus()
        {
            base.InitBonus();
            switch (GetCurrentBonusID())
            {
                case _BONUS_DUMMY_PAYOUT: InitDummyPayoutBonus(); break;
                case _BONUS_COIN_FLIP: InitCoinFlipBonus(); break;
                case _BONUS_PICKEM: InitPickemBonus(); break;
                case _BONUS_FREE_SPINS_TRANS_IN: InitTransInBonus(); break;
                case _BONUS_FREE_SPINS_RETRIGGER: InitFSRetrigger(); break;
                case _BONUS_FREE_SPINS_TRANS_OUT: InitTransOutBonus(); break;
            }
        }

        /// <summary>
        /// The bonuses play over the reels, so the game's layers (their sprites and the dummy
        /// timer) keep updating, and drawing, while one runs.
        /// </summary>
        public override void UpdateBonus()
        {
            UpdateGameLayers();
            switch (GetCurrentBonusID())
            {
                case _BONUS_DUMMY_PAYOUT: UpdateDummyPayoutBonus(); break;
                case _BONUS_PICKEM: UpdatePickemBonus(); break;
                case _BONUS_COIN_FLIP:
                case _BONUS_FREE_SPINS_TRANS_IN:
                case _BONUS_FREE_SPINS_RETRIGGER:
                case _BONUS_FREE_SPINS_TRANS_OUT:
                    UpdateTimedBonus();
                    break;
            }
        }

        /// <summary>
        /// Timed steps end once the dummy timer has run out (at once with insta spins, which queue
        /// nothing on it).
        /// </summary>
        private void UpdateTimedBonus()
        {
            if (_sprite_DummyTimer.ActionsComplete())
            {
                if (GetCurrentBonusID() == _BONUS_FREE_SPINS_TRANS_IN)
                {
                    _sprite_FreeSpinsAwardedIntro.SetFadeLevel(0.0f);
                    _sprite_FreeSpinsAwardedLoop.SetFadeLevel(0.0f);
                    _sprite_FreeSpinsPressToStart.SetFadeLevel(0.0f);
                    _sprite_TransInShadow.SetFadeLevel(0.0f);
                }
                else if (GetCurrentBonusID() == _BONUS_COIN_FLIP)
                {
                    _sprite_CoinFlip.SetFadeLevel(0.0f);
                }
                CheckPayoutStatus();
            }
        }

        private void InitDummyPayoutBonus()
        {
            _dummyPayoutLines = GetReelSet(GetAppropriateReelSet()).GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
            _iDummyPayoutLineShown = -1;
            ShowNextDummyPayoutLine();
        }

        private void ShowNextDummyPayoutLine()
        {
            HydraPaylineRenderer renderer = GetReelSet(GetAppropriateReelSet()).GetPaylineRenderer();
            renderer.Reset();
            _iDummyPayoutLineShown++;
            _fDummyPayoutLineTime = PhantomUtil.PhantomGetTimeMS();
            if (_dummyPayoutLines != null && _iDummyPayoutLineShown < _dummyPayoutLines.Size())
            {
                WinningLineInfo line = _dummyPayoutLines.At(_iDummyPayoutLineShown);
                renderer.CreatePayline(line);
                HandleShowDummyPayoutWinningLine(line);
            }
        }

        private void UpdateDummyPayoutBonus()
        {
            if (_dummyPayoutLines == null || _iDummyPayoutLineShown >= _dummyPayoutLines.Size())
            {
                CheckPayoutStatus();
                return;
            }
            if (bInstaSpinsEnabled || PhantomUtil.PhantomGetTimeMS() - _fDummyPayoutLineTime >= GetPaylineCycleInterval())
            {
                ShowNextDummyPayoutLine();
            }
        }

        private void InitCoinFlipBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (bInstaSpinsEnabled) { return; }

            _sprite_CoinFlip.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
            _sprite_CoinFlip.QueueStartAnimation(fTime);
            fTime += _sprite_CoinFlip.GetAEComp().GetAnimationDuration();
            if (_bCoinFlipWon)
            {
                _assetMap_DashingDollars.sample_music_dancing_dollars_intro.Play();
                fTime += _assetMap_DashingDollars.sample_music_dancing_dollars_intro.GetSampleLength();
            }
            _sprite_DummyTimer.QueueDummyAction(fTime, 0.0f);
        }

        private void InitPickemBonus()
        {
            _iPickemRound = 0;
            _pickemMediaController.TotalWinAmount = 0;
            _pickemMediaController.ThemeMusicStart(PhantomUtil.PhantomGetTimeMS());
            StartPickemRound();
        }

        private void StartPickemRound()
        {
            _bPickemClickThrough = false;
            _pickemMediaController.BetPerLine = m_iBetPerLine;
            _pickemMediaController.SetPickemPrizeList(GetPickemPrizeList(_iPickemRound));
            _pickemBonus.ResetState();
        }

        /// <summary>
        /// Plays the pick rounds one after another; their total is the bonus win.
        /// </summary>
        private void UpdatePickemBonus()
        {
            // Each pick's prize counts up on the win meter as it is won; credits take each step.
            long lCountedBefore = pSlotCelebrationManager.GetCurrentValue();
            pSlotCelebrationManager.UpdateAccumulator();
            _pickemBonus.UpdateBonus();
            _pickemBonus.Update();
            m_iCredits += pSlotCelebrationManager.GetCurrentValue() - lCountedBefore;
            if (!_pickemBonus.IsFinished())
            {
                return;
            }

            _iPickemRound++;
            if (_iPickemRound < _iNUM_PICKEM_ROUNDS)
            {
                StartPickemRound();
                return;
            }

            _pickemBonus.DeInit();
            m_i64BonusWinAmount += _pickemMediaController.TotalWinAmount;
            // The picks' win joins the spin's winning lines, which the payout after the bonus pays.
            WinningLineInfo pickemLine = m_CurrentBonusStack.Last().line.Clone();
            pickemLine.creditsWon = m_i64BonusWinAmount;
            pickemLine.text = GetBonusPaidText(m_i64BonusWinAmount);
            GetReelSet(_DEFAULT_REEL_SET).AddWinningLine(pickemLine);
            CheckPayoutStatus();
        }

        public override void RenderBonusRound()
        {
            RenderGameLayers();
            if (GetCurrentBonusID() == _BONUS_PICKEM)
            {
                _pickemBonus.Draw();
            }
        }

        /// <summary>
        /// Shows the awarded banner (intro, then its loop) over a shadow; the trans-in lasts until
        /// both have played.
        /// </summary>
        protected virtual void InitTransInBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            SetFreeSpinWinOffset();
            if (bInstaSpinsEnabled) { return; }

            _sprite_TransInShadow.QueueFade(fTime, 0.0f, 0.75f, _FADE_DURATION);
            _sprite_FreeSpinsAwardedIntro.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
            _sprite_FreeSpinsAwardedIntro.QueueStartAnimation(fTime);
            fTime += _sprite_FreeSpinsAwardedIntro.GetAEComp().GetAnimationDuration();

            _sprite_FreeSpinsAwardedIntro.QueueFade(fTime, 1.0f, 0.0f, 0.0f);
            _sprite_FreeSpinsAwardedLoop.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
            _sprite_FreeSpinsAwardedLoop.QueueStartAnimation(fTime);
            _sprite_FreeSpinsPressToStart.QueueFade(fTime, 0.0f, 1.0f, _FADE_DURATION);
            fTime += _sprite_FreeSpinsAwardedLoop.GetAEComp().GetAnimationDuration();

            _sprite_DummyTimer.QueueDummyAction(fTime, 0.0f);
        }

        protected virtual void InitFSRetrigger()
        {
            AdjustNumberOfFreeSpins(GetNumberOfRetriggerSpinsAwarded(), true);
            if (!bInstaSpinsEnabled)
            {
                _assetMap_DashingDollars.sample_fx_feature_trigger.Play();
                _sprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS() + _RETRIGGER_DURATION, 0.0f);
            }
        }

        protected virtual void InitTransOutBonus()
        {
            pSlotCelebrationManager.StopFreeSpinMusic(_FADE_DURATION);
            if (!bInstaSpinsEnabled)
            {
                _sprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS() + _FADE_DURATION, 0.0f);
            }
        }
        #endregion

        #region Update and render
        public override void UpdateGameLogoAndInfoBanners()
        {
            base.UpdateGameLogoAndInfoBanners();
            _sprite_DummyTimer.Update();
            _sprite_CoinMeter.Update();
            SpriteArrayUpdate(_sprites_Coin);
            _sprite_CoinThreeShine.Update();
        }

        public override void RenderGameLogoAndInfoBanners()
        {
            base.RenderGameLogoAndInfoBanners();
            _sprite_CoinMeter.Draw();
            SpriteArrayDraw(_sprites_Coin);
            _sprite_CoinThreeShine.Draw();
        }

        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();
            _sprite_CoinFlip.Update();
            _sprite_TransInShadow.Update();
            _sprite_FreeSpinsAwardedIntro.Update();
            _sprite_FreeSpinsAwardedLoop.Update();
            _sprite_FreeSpinsPressToStart.Update();
        }

        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            _sprite_CoinFlip.Draw();
            _sprite_TransInShadow.Draw();
            _sprite_FreeSpinsAwardedIntro.Draw();
            _sprite_FreeSpinsAwardedLoop.Draw();
            _sprite_FreeSpinsPressToStart.Draw();
        }
        #endregion
    }
}
