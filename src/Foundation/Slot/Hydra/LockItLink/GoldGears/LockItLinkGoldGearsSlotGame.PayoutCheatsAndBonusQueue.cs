/*
 * Runs several parts of the slot's spin cycle: the fly-to-tally animation, clearing the chest
 * credit sprites, stopping stacked reels one after another, crediting wins while the celebration
 * accumulator counts up, choosing which bonus rounds are queued before and after payout, and a
 * debug cheat menu that passes forced symbols or multipliers to the math model. Bonus rounds are
 * BonusInformation objects built once in SetupBonusInformationObjects, which the two queue methods
 * append to the caller's queue. State carries between calls: SetSlotToPayout sets
 * _bPreventBankrollIncrement, and UpdatePayingOutState reads it on each later frame of the payout.
 */
#define DEBUG_ON
using Phantom;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.GoldGears
{
#pragma warning disable 618
    public partial class LockItLinkGoldGearsSlotGame : OriginalIPSlotGame2015HD, IBonusController
#pragma warning restore 618
    {
        /// <summary>
        /// Queues a fly-to-tally animation on one shared sprite starting at fTime and returns its
        /// total length so the caller can schedule what follows. The move runs the full 666. The
        /// scale grows from 2.0 to 2.3 over the first 166 and then shrinks to 0 over the remaining
        /// 500, so both end together. Example with fTime = 1000: growth runs 1000–1166, shrinking
        /// runs 1166–1666, the move ends at 1666, and the hide is queued at 1666.
        /// </summary>
        private float MoveChestOutlineToSmallTally(float fTime, PhantomPoint point_Start, PhantomPoint point_End)
        {
            float fDelay = 666;
            float fNudgeDuration = 166;
            // The nudge plus the shrink must add up to fDelay so that the shrink ends exactly when
            // the move does.
            float fDuration = fDelay - fNudgeDuration;
            float fInitialScale = 2.0f;
            float fFinalScale = 2.3f;

            // Shows the sprite at the start; the matching call at fTime + fDelay with 0 hides it
            // again once it has reached the tally.
            _sprite_FeatureSymbolFliesToMiniTally.QueueFadeFromCurrent(fTime, 1, 0);
            _sprite_FeatureSymbolFliesToMiniTally.QueueStartAnimation(fTime);
            _sprite_FeatureSymbolFliesToMiniTally.QueueMove(fTime, point_Start, point_End, fDelay);
            _sprite_FeatureSymbolFliesToMiniTally.QueueScale(fTime, fInitialScale, fFinalScale, fNudgeDuration);
            // Starts where the first scale step ends and from the same 2.3, so the sprite does not
            // jump in size between the two steps.
            _sprite_FeatureSymbolFliesToMiniTally.QueueScale(fTime + fNudgeDuration, fFinalScale, 0, fDuration);
            _sprite_FeatureSymbolFliesToMiniTally.QueueFadeFromCurrent(fTime + fDelay, 0, 0);

            return fDelay;
        }

        /// <summary>
        /// Resets the per-cell credit text and its shadow to hidden, empty and unscaled, drops the
        /// banner sprite references, and sets every accumulated jackpot type to -1. The shadow
        /// array is read with the same i and j as the credit array, so it must have the same shape
        /// or an index error results.
        /// </summary>
        private void ClearChestSprites()
        {
            int i = 0;

            for (i = 0; i < _sprite_CreditValuesOnHearts.Length; i++)
            {
                for (int j = 0; j < _sprite_CreditValuesOnHearts[i].Length; j++)
                {
                    _sprite_CreditValuesOnHearts[i][j].SetFadeLevel(0);
                    _sprite_CreditValuesOnHearts[i][j].SetText(string.Empty);
                    _sprite_CreditValuesOnHearts[i][j].SetScale(1);
                    _sprite_CreditValuesShadow[i][j].SetFadeLevel(0);
                }
            }

            for (i = 0; i < sprite_JackpotSymbolFeatureBannerInitial.Length; i++)
            {
                sprite_JackpotSymbolFeatureBannerInitial[i] = null;
            }

            for (i = 0; i < _iAccumulatedJackpotTypes.Length; i++)
            {
                _iAccumulatedJackpotTypes[i] = -1;
            }
        }

        /// <summary>
        /// Clears the per-reel flags that CheckToStopNextReel uses. Run this before a new streak of
        /// stacked spins: a reel whose flag is still true never hands its stop on to the next reel.
        /// </summary>
        private void ResetReelCheckArray()
        {
            for (int i = 0; i < _bReelCheckedAfterStopping.Length; i++)
            {
                _bReelCheckedAfterStopping[i] = false;
            }
        }

        /// <summary>
        /// Called each update through CheckingToStopSpinStreakReels. Walks the reels of reel set 2
        /// from left to right. A reel that has stopped or is locked, and has not been handled yet,
        /// stops the stacked reels of the reel to its right and is then flagged, so each reel hands
        /// on its stop once. Example: reel 0 has stopped and reels 1–4 spin. This pass stops reel
        /// 1. A later pass sees reel 1 stopped and stops reel 2, and so on.
        /// </summary>
        private void CheckToStopNextReel()
        {
            int i;

            HydraReelSet stackedReelSet = GetReelSet(2);

            // Set once per pass and never reset inside the loop. Once a locked reel is found with
            // a still-spinning left neighbour, no reel further right hands on its stop in this
            // pass.
            bool bPreviousReelDone = true;

            for (i = 0; i < stackedReelSet.GetNumberOfReels(); i++)
            {
                if (stackedReelSet.IsReelDoneSpinning(i) || stackedReelSet.GetReel(i).GetIsReelLocked())
                {
                    if (i > 0)
                    {
                        // A locked reel counts as finished. It must still wait for the reel to its
                        // left, or the chain would skip past a reel that is still spinning.
                        if (stackedReelSet.GetReel(i).GetIsReelLocked() && !stackedReelSet.IsReelDoneSpinning(i - 1))
                        {
                            bPreviousReelDone = false;
                        }
                    }

                    if (!_bReelCheckedAfterStopping[i] && bPreviousReelDone)
                    {
                        _bReelCheckedAfterStopping[i] = true;
                        // The last reel has no reel to its right, so it only records its flag.
                        if (i < stackedReelSet.GetNumberOfReels() - 1)
                        {
                            StopSpinsStreakStackedReels(i + 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops every stacked sub-reel in column iReelID. Reel set 2 must be a
        /// HydraStackedReelsReelSet and its reel a HydraStackedSlotReel. Otherwise the `as` casts
        /// give null and the calls throw.
        /// </summary>
        public virtual void StopSpinsStreakStackedReels(int iReelID)
        {
            int i;
            var handlerSet = GetReelSet(2) as HydraStackedReelsReelSet;

            for (i = 0; i < (handlerSet.GetReel(iReelID) as HydraStackedSlotReel).GetNumberOfStackedReels(); i++)
            {
                // When the landed count equals 14, each sub-reel gets the longer 1500 value
                // instead of 75, and the anticipation sample's Play is called once per sub-reel in
                // the column.
                if (_iNumLandedFeatureSymbolsInLockItLinkFeature == 14)
                {
                    _assetMap_GoldGears.sample_GGHeart14AnticipationReel5.Play();
                    handlerSet.StopStackedReel(iReelID, i, 1500);
                }
                else
                {
                    handlerSet.StopStackedReel(iReelID, i, 75);
                }
            }
        }

        /// <summary>
        /// Cascading reel stops apply only while the main bonus is in substate 14.
        /// </summary>
        private void CheckingToStopSpinStreakReels()
        {
            if (_iMainBonusSubstate == 14)
            {
                CheckToStopNextReel();
            }
        }

        /// <summary>
        /// Called each frame while paying out. The accumulator is read before and after its update.
        /// In the base game, the difference is added to m_iCredits each frame, so credits climb
        /// with the displayed amount; for example, 120 to 150 adds 30. During free spins, the
        /// running total minus iFreeSpinWinOffset is stored instead. Once the accumulator stops
        /// adjusting, or insta spins are on, the finished-payout event is sent and the payout
        /// status is checked after the post-pay delay.
        /// </summary>
        public override void UpdatePayingOutState()
        {
            if (bInstaSpinsEnabled)
            {
                // Insta spins skip the per-payline display by marking every payline as already
                // shown.
                m_bShownAllWinningPaylines = true;
                m_fStateUpdateTimer = 0.0f; //start wait for each payline in anon
            }

            // Must be read before UpdateAccumulator, so that the difference below covers only this
            // frame's step.
            long prevWinAmount = pSlotCelebrationManager.GetCurrentValue();

            pSlotCelebrationManager.UpdateAccumulator();

            if (IsDoingFreeSpins)
            {
                if (!bInstaSpinsEnabled)
                {
                    m_i64FreeSpinWinAmount = pSlotCelebrationManager.GetCurrentValue() - iFreeSpinWinOffset;
                }
            }
            else
            {
                long winDiff = pSlotCelebrationManager.GetCurrentValue() - prevWinAmount;
                // On a spin where SetSlotToPayout set the prevent flag, the shown win still counts
                // up, but nothing is added to m_iCredits.
                m_iCredits += _bPreventBankrollIncrement == true ? 0 : winDiff;
            }

            // when we've done all the bonus crap, check for the payout state here
            if (!pSlotCelebrationManager.IsWinAmountAdjusting() || bInstaSpinsEnabled)
            {
                // The flag makes the event go out once per payout, not on every frame that reaches
                // this branch.
                if (!m_bBroadcastedFinishedPayout)
                {
                    SlotEventDispatcher.Broadcast(new SlotEventFinishedPayout(-1, pSlotCelebrationManager.GetCurrentValue(), GetTotalBetAmount(true), m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed()));
                    m_bBroadcastedFinishedPayout = true;
                }

                if (!m_bShownAllWinningPaylines)
                {
                    m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS(); //start wait for each payline in anon
                }

                if (m_bNeedToCheckPayoutStatus)
                {
                    // Forced to 0 for insta spins, so the finish check is not held back by the
                    // usual post-pay delay.
                    float fPostPayDelayTime = GetPostPayDelayTime();

                    if (bInstaSpinsEnabled)
                    {
                        fPostPayDelayTime = 0;
                    }

                    if (NeedToFinishPayoutState(fPostPayDelayTime))
                        CheckPayoutStatus();
                }
            }
        }

        /// <summary>
        /// Takes a custom path when the trigger count is 3 outside free spins; every other spin
        /// goes to the base class. The custom path runs the payout steps itself and ends by
        /// starting the state timer, like the base flow.
        /// </summary>
        public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
        {
            // This decides whether the spin triggers the free spins bonus
            if (m_nBonusTriggerSoundsPlayed == 3 && IsDoingFreeSpins == false)
            {
                // Do NOT contribute to the bankroll on a bonus-triggering spin
                _bPreventBankrollIncrement = true;

                // Stop controllers to proceed with our custom WinReveal
                m_bPaidOutThisSpin = true;
                m_bDoingSkillStop = false;

                // Payline and scatter payouts are set before GetTotalWinAmount is read, so the
                // total includes both.
                if (bDoPaylinePayouts)
                    DoPaylinePayouts();

                if (bDoScatterPayouts)
                    SetScatterPayout();

                //Anticheat
                if (CONFIG_AntiCheatEnabled)
                {
                    valueTracker_BetPerLine.DoComparisonOnValue(betPerLineTrackerHandle, m_iBetPerLine);
                    slotAnalytics.RecordIsSpinClean(betPerLineTrackerHandle.GetIsSecure());
                }

                long totalWinAmount = GetTotalWinAmount();

                if (bDoWeNeedToSetTempWinningLines)
                    SetTempWinningLines();

                SetFreeSpinWinOffset();

                if (!IsDoingFreeSpins)
                    UpdateSessionStats(PaidForSpin());

                // A total of 0 or less goes to HandleLosingSpin.
                if (totalWinAmount > 0)
                {
                    HandleWinningSpin(totalWinAmount);
                }
                else
                {
                    HandleLosingSpin();
                }

                m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS(); //start wait for each payline in anon
            }
            else
            {
                base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);
            }
        }

        private PhantomSample GetBorderSample()
        {
            return _assetMap_GoldGears.sample_GGDrawBorder;
        }

        private PhantomSample GetLockSample()
        {
            return _assetMap_GoldGears.sample_GGLock;
        }

        private PhantomSample GetLockAllSample()
        {
            return _assetMap_GoldGears.sample_GGLock15Count;
        }

        /// <summary>
        /// Queued on a dummy sprite so the music starts at fTime in the animation timeline; the
        /// true argument plays it as a loop.
        /// </summary>
        private void RespinFeatureMusicStart(float fTime)
        {
            _sprite_DummyForAudio.QueuePlaySound(fTime, _assetMap_GoldGears.sample_GGLockItMusicLoop, true);
        }

        /// <summary>
        /// Fades the same sample object that RespinFeatureMusicStart started, so the fade acts on
        /// that loop.
        /// </summary>
        private void RespinFeatureMusicStop(float fTime)
        {
            _sprite_DummyForAudio.QueueFadeOutSound(fTime, 250, _assetMap_GoldGears.sample_GGLockItMusicLoop, false);
        }

        public override PhantomSample GetIntroMusic()
        {
            return _assetMap_GoldGears.sample_GGIntro;
        }

        public override PhantomSample GetStoryboardMusicSample()
        {
            return _assetMap_GoldGears.sample_GGStoryboard;
        }

        public override PhantomSample GetAmbientStoryboardMusicSample()
        {
            return _assetMap_GoldGears.sample_GGStoryboardAmb;
        }


        #region CheatWindowStuff

        /// <summary>
        /// Calls the base setup first, then adds the three custom cheats. The index read straight
        /// after the LIL gaff button is added is the one DoLockItLinkFeatureGaff recolours. Adding
        /// cheats between these calls changes which button it refers to.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            pCheatWindow.AddCustomCheat("1 Free Spin", CheatSetFreeSpinsToOne, true);
            pCheatWindow.AddCustomCheat("Force Feature", CheatForceJackpotSymbol, true);
            pCheatWindow.AddCustomCheat("Gaff LIL", DoLockItLinkFeatureGaff, true);

            _iCheatButtonIndex = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(_iCheatButtonIndex, _bCheatGaffLockItLinkSpin);

            CheatInitFreeSpins();
            InitPickemMenu();
        }

        /// <summary>
        /// Builds the pick-em page from the label array, with every label button routed to
        /// SetFeatureSymbolTypeForNextSpin and Set and Clear appended last. Buttons 0 and 1 (the
        /// title and the first empty label) are made inactive; the rest start active. It also
        /// resets the cheat selection to none with a multiplier of 1.
        /// </summary>
        private void InitPickemMenu()
        {
            _sCHEATFeatureSymbolTypes = new string[] { "Feature Symbol Types", string.Empty, "Grand", "Major", "Minor", "Mini", "1x", "2x", "3x", "4x", "5x", "10x", "15x", "20x", "50x", string.Empty, "100x" };
            _bIsCheatingFeatureSymbolType = false;
            _iCHEATFeatureSymbolId = -1;
            _iCHEATMultValue = 1;

            pCheatWindow.AddPickemCheatWindow();

            for (var i = 0; i < _sCHEATFeatureSymbolTypes.Length; i++)
            {
                pCheatWindow.AddPickemCheatButton(_sCHEATFeatureSymbolTypes[i], SetFeatureSymbolTypeForNextSpin, 0, false);
                if (i < 2)
                {
                    pCheatWindow.SetPickemButtonActive(0, i, false);
                }
                else
                {
                    pCheatWindow.SetPickemButtonActive(0, i, true);
                }
            }

            pCheatWindow.AddPickemCheatButton("Set", Set, -1, true);
            pCheatWindow.AddPickemCheatButton("Clear", Clear, -1, true);
        }

        /// <summary>
        /// Turns a button's eventID into a symbol id as cellID - (C - 13) + 14, minus 1 for buttons
        /// past C, where C is CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID. Example: C - 1
        /// gives 26, C gives 27, C + 1 gives 27 and C + 2 gives 28, so the buttons after C keep
        /// consecutive ids. The chosen button is then deactivated and all the others reactivated to
        /// mark the selection.
        /// </summary>
        private void SetFeatureSymbolTypeForNextSpin(ButtonEvent e)
        {
            var ShiftCellIDToEnumsID = CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID - 13;
            var JackpotEnumsStartingID = 14;
            var BlankWindowFix = 0;
            var cellID = e.eventID;

            if (cellID > CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID)
            {
                BlankWindowFix = 1;
            }
            _iCHEATFeatureSymbolId = cellID - ShiftCellIDToEnumsID + JackpotEnumsStartingID - BlankWindowFix;
            TurnOnAllFeatureSymbolButtons();
            pCheatWindow.SetPickemButtonActive(0, cellID, false);
        }

        private void TurnOnAllFeatureSymbolButtons()
        {
            for (var i = 2; i < _sCHEATFeatureSymbolTypes.Length; i++)
            {
                pCheatWindow.SetPickemButtonActive(0, i, true);
            }
        }

        /// <summary>
        /// Acts only on pick-em window 0. Ids from 0 up to below _iMultOffset go to the math model
        /// as a forced feature symbol. Ids at or above it select _ints_Multipliers[id -
        /// _iMultOffset]; for example, an id of _iMultOffset + 2 uses entry 2. An id of -1 means
        /// nothing was picked, and then nothing happens and the menu stays open.
        /// </summary>
        protected override void Set(ButtonEvent e)
        {
            var activeWindow = pCheatWindow.GetActiveWindow();

            if (activeWindow == 0)
            {
                if (_iCHEATFeatureSymbolId > -1 && _iCHEATFeatureSymbolId < _iMultOffset)
                {
                    _bIsCheatingFeatureSymbolType = true;
                    (mathModel as LockItLinkGoldGearsMathModel).SetCheatedFeatureSymbol(_bIsCheatingFeatureSymbolType, _iCHEATFeatureSymbolId);
                    TurnOnAllFeatureSymbolButtons();
                    pCheatWindow.HidePickemCheatMenu();
                }
                else if (_iCHEATFeatureSymbolId > -1)
                {
                    _iCHEATMultValue = _ints_Multipliers[_iCHEATFeatureSymbolId - _iMultOffset];
                    (mathModel as LockItLinkGoldGearsMathModel).SetCheatedMultiplierFearureSymbol(true, _iCHEATMultValue);
                    TurnOnAllFeatureSymbolButtons();
                    pCheatWindow.HidePickemCheatMenu();
                }
            }
        }

        /// <summary>
        /// Sends the off flag to the math model together with the current id before resetting the
        /// id to -1, so the model receives the last selection. Unlike Set, it leaves the menu open.
        /// </summary>
        private void Clear(ButtonEvent e)
        {
            var activeWindow = pCheatWindow.GetActiveWindow();

            if (activeWindow == 0)
            {
                _bIsCheatingFeatureSymbolType = false;
                (mathModel as LockItLinkGoldGearsMathModel).SetCheatedFeatureSymbol(_bIsCheatingFeatureSymbolType, _iCHEATFeatureSymbolId);
                _iCHEATFeatureSymbolId = -1;
                _iCHEATMultValue = 1;
                TurnOnAllFeatureSymbolButtons();
            }
        }

        private void CheatSetFreeSpinsToOne(ButtonEvent e)
        {
            SetNumberOfFreeSpins(1);
        }

        private void CheatASymbol(ButtonEvent e)
        {
            CheatSymbol(3);
        }

        private void CheatBonusSymbol(ButtonEvent e)
        {
            CheatSymbol((int)LakitaSymbols.BONUS_FREE_SPIN);
        }

        /// <summary>
        /// Runs CheatSymbol once for each of the three wild variants, in this order; each call
        /// rebuilds the stops for the current reel set.
        /// </summary>
        private void CheatWildSymbol(ButtonEvent e)
        {
            CheatSymbol((int)LakitaSymbols.WILD_TOP);
            CheatSymbol((int)LakitaSymbols.WILD1);
            CheatSymbol((int)LakitaSymbols.WILD_BOTTOM);
        }

        /// <summary>
        /// Flips the LIL gaff flag and recolours its button, so the button's colour shows whether
        /// the gaff is on.
        /// </summary>
        private void DoLockItLinkFeatureGaff(ButtonEvent e)
        {
            _bCheatGaffLockItLinkSpin = !_bCheatGaffLockItLinkSpin;
            PhantomLog.Debug("Gaff Lock It Link Feature == " + _bCheatGaffLockItLinkSpin);
            pCheatWindow.SetCheatTextColor(_iCheatButtonIndex, _bCheatGaffLockItLinkSpin);
        }

        /// <summary>
        /// For each reel of the current reel set, picks a random stop that lands iSymbolIndex,
        /// moves the reel there at once, and hands the stops, one per reel, to CheatAllReels before
        /// arming the cheat. The stops array has room for 5 reels.
        /// </summary>
        private void CheatSymbol(int iSymbolIndex)
        {
            int i;
            int[][] cs_stops_1_wild = new int[5][];

            HydraReelSet currentReelSet = (GetAppropriateReelSet());
            for (i = 0; i < currentReelSet.GetNumberOfReels(); i++)
            {
                cs_stops_1_wild[i] = new int[1];
                cs_stops_1_wild[i][0] = currentReelSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(iSymbolIndex);
                currentReelSet.GetReel(i).SetReelPosition(cs_stops_1_wild[i][0]);
            }
            currentReelSet.CheatAllReels(cs_stops_1_wild);
            currentReelSet.SetReelsToCheat();
        }

        /// <summary>
        /// Computes, for reel sets 0 and 1 and five reels each, a random stop landing
        /// BONUS_FREE_SPIN, and passes them to the cheat window. This runs once at setup, so the
        /// same stops are used each time the free-spin cheat is used.
        /// </summary>
        private void CheatInitFreeSpins()
        {
            int iReelCount = 0;
            int iReelSetCount = 0;
            int[][][] cs_stops_1_wild = new int[2][][];

            for (iReelSetCount = 0; iReelSetCount < 2; iReelSetCount++)
            {
                cs_stops_1_wild[iReelSetCount] = new int[5][];

                for (iReelCount = 0; iReelCount < 5; iReelCount++)
                {
                    cs_stops_1_wild[iReelSetCount][iReelCount] = new int[1];
                    cs_stops_1_wild[iReelSetCount][iReelCount][0] = GetReelSet(iReelSetCount).GetReel(iReelCount).GetRandomReelStopForDesiredLandingSymbol((int)LakitaSymbols.BONUS_FREE_SPIN);
                }
            }

            pCheatWindow.ActivateFreeSpinCheat(cs_stops_1_wild);
        }

        /// <summary>
        /// Each press moves the forced heart symbol one step around the cycle -1, 13, 14, 15, 16,
        /// 17, -1 and updates the button text to match. After the switch, the value is always
        /// written to the math model, so a value outside the cycle is written back unchanged.
        /// </summary>
        private void CheatForceJackpotSymbol(ButtonEvent e)
        {
            LockItLinkGoldGearsMathModel goldGearsMathModel = mathModel as LockItLinkGoldGearsMathModel;

            switch (_iCurrentForcedJackpotHeartSymbol)
            {
                case -1:
                {
                    _iCurrentForcedJackpotHeartSymbol = 13; // SYM_PROG_HEART_REGULAR (set cheat text in next case)
                    pCheatWindow.SetCheatTextColor(_iJackpotCheatButtonIndex, true);
                    pCheatWindow.SetCheatText(_iJackpotCheatButtonIndex, "Force Regular");
                    break;
                }
                case 13:
                {
                    _iCurrentForcedJackpotHeartSymbol = 14; // SYM_PROG_HEART_GRAND (set cheat text in next case)
                    pCheatWindow.SetCheatText(_iJackpotCheatButtonIndex, "Force Grand");
                    break;
                }
                case 14:
                {
                    _iCurrentForcedJackpotHeartSymbol = 15; // SYM_PROG_HEART_MAJOR (set cheat text in next case)
                    pCheatWindow.SetCheatTextColor(_iJackpotCheatButtonIndex, true);
                    pCheatWindow.SetCheatText(_iJackpotCheatButtonIndex, "Force Major");
                    break;
                }
                case 15:
                {
                    _iCurrentForcedJackpotHeartSymbol = 16; // SYM_PROG_HEART_MINOR (set cheat text in next case)
                    pCheatWindow.SetCheatTextColor(_iJackpotCheatButtonIndex, true);
                    pCheatWindow.SetCheatText(_iJackpotCheatButtonIndex, "Force Minor");
                    break;
                }
                case 16:
                {
                    _iCurrentForcedJackpotHeartSymbol = 17; // SYM_PROG_HEART_MINI (set cheat text in next case)
                    pCheatWindow.SetCheatTextColor(_iJackpotCheatButtonIndex, true);
                    pCheatWindow.SetCheatText(_iJackpotCheatButtonIndex, "Force Mini");
                    break;
                }
                case 17:
                {
                    _iCurrentForcedJackpotHeartSymbol = -1; // No cheat
                    pCheatWindow.SetCheatTextColor(_iJackpotCheatButtonIndex, false);
                    pCheatWindow.SetCheatText(_iJackpotCheatButtonIndex, "Force Crown");
                    break;
                }
            }

            goldGearsMathModel.CHEAT_iProgHeartToLand = _iCurrentForcedJackpotHeartSymbol;
        }
        #endregion


        #region BonusTriggered
        /// <summary>
        /// Builds the bonus rounds to run before payout, in order: base rounds, Grand, Major, the
        /// nudge round, the Lock It feature, then the free-spin entry or retrigger. The queue runs
        /// in that order. Before the nudge and feature checks, the grid's cell lists are copied
        /// into the local containers.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);

            if (_bDoingGrandJackpot)
            {
                AddGrandJackpotBonusToQueue(theQueue);
            }

            if (_bDoingMajorJackpot)
            {
                AddMajorJackpotBonusToQueue(theQueue);
            }

            CopyCellContainerList(_lock_It_Link_Grid.AddedCells, _addedCellContainers);

            // The consolidated list can be null, and then the copy into _allCellContainers is
            // skipped.
            if (_lock_It_Link_Grid.ConsolidatedCurrentAndAddedCells != null)
            {
                CopyCellContainerList(_lock_It_Link_Grid.ConsolidatedCurrentAndAddedCells, _allCellContainers);
            }

            if (AreThereAnyWildSymbolsInPayingPayline())
            {
                AddNudgeFeatureToQueue(theQueue);
            }

            // Resets the selection and all-locked flags and sets the starting spin count before
            // the feature is queued, so it begins from a fresh state.
            if (ShouldDoLockItFeature())
            {
                SetInitialNumberOfLockSpin();
                _bComingFromSelection = false;
                _bAllReelsLocked = false;
                SetWinningLinesForFeature(_bonusInfo_LockItLink_Anytime);
                theQueue.Add(_bonusInfo_LockItLink_Anytime);
            }

            // The same count of 3 that SetSlotToPayout checks. In free spins it adds 6 spins and
            // queues a retrigger. Otherwise it queues the entry transition, the free spins, and
            // the exit transition.
            if (m_nBonusTriggerSoundsPlayed == 3)
            {
                if (IsDoingFreeSpins)
                {
                    AdjustNumberOfFreeSpins(6, true);
                    theQueue.Add(_bonusInfo_FreeSpinRetrigger);
                }
                else
                {
                    ResetFeatureSymbolAnticipationVariables();
                    SetWinningLinesForBonus(_bonusInfo_FreeSpinsTransInEnter, GetReelSet(0), (int)LakitaSymbols.BONUS_FREE_SPIN);
                    theQueue.Add(_bonusInfo_FreeSpinsTransInEnter);

                    // The inner exit transition goes into the free-spin round's own task queue
                    // rather than the outer queue, so it runs as part of that round.
                    _bonusInfo_FreeSpin.m_TaskQueue.PushBack(_bonusInfo_FreeSpinsTransInExit);

                    theQueue.Add(_bonusInfo_FreeSpin);

                    theQueue.Add(_bonusInfo_FreeSpinsTransOutExit);
                }
            }
        }

        /// <summary>
        /// Creates the bonus objects that the queue methods add by reference, so this must run
        /// before AddPrePayBonusRoundsToQueue or AddPostPayBonusRoundsToQueue. The two
        /// transition-out objects set no task type here.
        /// </summary>
        private void SetupBonusInformationObjects()
        {
            _bonusInfo_FreeSpinBuzzer = new BonusInformation();
            _bonusInfo_FreeSpinBuzzer.iUniqueID = 7;
            _bonusInfo_FreeSpinBuzzer.eTaskType = BonusRoundTasks.BONUS;
            _bonusInfo_FreeSpinBuzzer.bNeedsToShowPaylineInfo = false;
            _bonusInfo_FreeSpinBuzzer.fTimeToShowTriggered = 0;
            _bonusInfo_FreeSpinBuzzer.fTimeToTransitionOutOf = 0;

            _bonusInfo_FreeSpinsTransInEnter = new BonusInformation();
            _bonusInfo_FreeSpinsTransInEnter.iUniqueID = 10;
            _bonusInfo_FreeSpinsTransInEnter.bNeedsToShowPaylineInfo = false;
            _bonusInfo_FreeSpinsTransInEnter.fTimeToShowTriggered = 3000;
            _bonusInfo_FreeSpinsTransInEnter.fTimeToTransitionOutOf = 0;
            _bonusInfo_FreeSpinsTransInEnter.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            _bonusInfo_FreeSpinsTransInExit = new BonusInformation();
            _bonusInfo_FreeSpinsTransInExit.iUniqueID = 12;
            _bonusInfo_FreeSpinsTransInExit.bNeedsToShowPaylineInfo = false;
            _bonusInfo_FreeSpinsTransInExit.fTimeToShowTriggered = 0;
            _bonusInfo_FreeSpinsTransInExit.fTimeToTransitionOutOf = 0;
            _bonusInfo_FreeSpinsTransInExit.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            _bonusInfo_FreeSpinsTransOutEnter = new BonusInformation();
            _bonusInfo_FreeSpinsTransOutEnter.iUniqueID = 11;
            _bonusInfo_FreeSpinsTransOutEnter.fTimeToShowTriggered = 0;
            _bonusInfo_FreeSpinsTransOutEnter.fTimeToTransitionOutOf = 0;

            _bonusInfo_FreeSpinsTransOutExit = new BonusInformation();
            _bonusInfo_FreeSpinsTransOutExit.iUniqueID = 13;
            _bonusInfo_FreeSpinsTransOutExit.fTimeToShowTriggered = 0;
            _bonusInfo_FreeSpinsTransOutExit.fTimeToTransitionOutOf = 0;

            _bonusInfo_FreeSpin = new BonusInformation();
            _bonusInfo_FreeSpin.iUniqueID = 0;
            _bonusInfo_FreeSpin.eTaskType = BonusRoundTasks.FREE_SPINS;
            _bonusInfo_FreeSpin.bNeedsToShowPaylineInfo = true;
            _bonusInfo_FreeSpin.fTimeToShowTriggered = 0;
            _bonusInfo_FreeSpin.fTimeToTransitionOutOf = 0;
            // Matches the 6 spins that AddPrePayBonusRoundsToQueue adds on a retrigger.
            _bonusInfo_FreeSpin.iFreeSpinCount = 6;
            _bonusInfo_FreeSpin.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            _bonusInfo_FreeSpinRetrigger = new BonusInformation();
            BonusInformationFactory.CreateGenericInfo(_bonusInfo_FreeSpinRetrigger, 14, 0, 0);
            _bonusInfo_FreeSpinRetrigger.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            _bonusInfo_FreeSpinRetrigger.bNeedsToShowPaylineInfo = true;
            _bonusInfo_FreeSpinRetrigger.bAddPaylinePayoutsEvent = false;

            _bonusInfo_GrandJackpot = new BonusInformation();
            _bonusInfo_GrandJackpot.iUniqueID = 8;
            _bonusInfo_GrandJackpot.eTaskType = BonusRoundTasks.BONUS;
            _bonusInfo_GrandJackpot.bNeedsToShowPaylineInfo = true;
            _bonusInfo_GrandJackpot.fTimeToShowTriggered = 0;
            _bonusInfo_GrandJackpot.fTimeToTransitionOutOf = 0;

            _bonusInfo_MajorJackpot = new BonusInformation();
            _bonusInfo_MajorJackpot.iUniqueID = 9;
            _bonusInfo_MajorJackpot.eTaskType = BonusRoundTasks.BONUS;
            _bonusInfo_MajorJackpot.bNeedsToShowPaylineInfo = true;
            _bonusInfo_MajorJackpot.fTimeToShowTriggered = 0;
            _bonusInfo_MajorJackpot.fTimeToTransitionOutOf = 0;
            _bonusInfo_MajorJackpot.bNeedToShowTriggeredText = true;

            _bonusInfo_LockItLink_Anytime = new BonusInformation();
            _bonusInfo_LockItLink_Anytime.iUniqueID = 5;
            _bonusInfo_LockItLink_Anytime.bNeedsToShowPaylineInfo = true;
            _bonusInfo_LockItLink_Anytime.bNeedToShowTriggeredText = true;
            _bonusInfo_LockItLink_Anytime.fTimeToShowTriggered = 0;
            _bonusInfo_LockItLink_Anytime.fTimeToTransitionOutOf = 0;
            _bonusInfo_LockItLink_Anytime.eTaskType = BonusRoundTasks.BONUS;
        }

        /// <summary>
        /// After a free spin's payout, queues the exit transition once the free-spin count has
        /// reached 0.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);

            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
            {
                theQueue.Add(_bonusInfo_FreeSpinsTransOutEnter);
            }
        }

        public void EndBonus()
        {
            _iMainBonusSubstate = 9;
        }

        /// <summary>
        /// Returns true if any symbol within the winning part of any dummy payline is wild. Only
        /// the first winningSymbolCount symbols of each line are checked. Reel set 0 is used in the
        /// base game and reel set 1 in free spins. The scan does not stop at the first wild, so its
        /// result depends only on whether one exists.
        /// </summary>
        private bool AreThereAnyWildSymbolsInPayingPayline()
        {
            int i, j;

            bool bWasThisADoubleSymbol = false;
            HydraReelSet handlerSet = GetReelSet(IsDoingFreeSpins == false ? 0 : 1);
            PhantomArrayList<WinningLineInfo> paylineInfo = handlerSet.GetDummyPaylines(0, 0, false);
            WinningLineInfo lineInfo;
            PhantomArrayList<HydraSymbol> arrayOfSymbols;
            HydraSymbol symbol;

            for (i = 0; i < paylineInfo.Size(); i++)
            {
                lineInfo = paylineInfo.At(i);
                arrayOfSymbols = lineInfo.GetSymbolsInPayline();
                for (j = 0; j < lineInfo.winningSymbolCount; j++)
                {
                    symbol = arrayOfSymbols.At(j);
                    if (symbol.SymbolIsWild())
                    {
                        bWasThisADoubleSymbol = true;
                    }
                }
            }

            return bWasThisADoubleSymbol;
        }

        /// <summary>
        /// Unlike the cached bonus objects, this builds a new BonusInformation with ID 1 on each
        /// call.
        /// </summary>
        private void AddNudgeFeatureToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation chargeInfo = new BonusInformation();
            chargeInfo.bNeedsToShowPaylineInfo = true;
            BonusInformationFactory.CreateGenericInfo(chargeInfo, 1, 0, 0);
            chargeInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(chargeInfo, theQueue);
        }

        private void AddGrandJackpotBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            AddBonusToQueue(_bonusInfo_GrandJackpot, theQueue);
        }

        /// <summary>
        /// The win of the current free spin alone; for example, 500 total minus 320 previous gives
        /// 180.
        /// </summary>
        private long GetSingleSpinWinAmountDuringFreeSpins()
        {
            long lSpinWinAmount = 0;
            lSpinWinAmount = m_i64FreeSpinWinAmount - _long_PreviousWinAmount;
            return lSpinWinAmount;
        }

        public void AddMajorJackpotBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            AddBonusToQueue(_bonusInfo_MajorJackpot, theQueue);
        }

        /// <summary>
        /// Runs the base setup, then adds sounds for two bonus IDs. The anytime main bonus fades
        /// free-spin music when in free spins and plays the trigger sample unless insta spins are
        /// on. The free-spin entry stops ambient music and plays the bonus-symbol animation.
        /// </summary>
        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();

            if (GetCurrentBonusID() == (int)BonusTypes.MAIN_BONUS_AT_ANY_SPIN)
            {
                if (IsDoingFreeSpins)
                {
                    pSlotCelebrationManager.FadeOutFreeSpinMusic(0, 0);
                }

                if (!bInstaSpinsEnabled)
                {
                    _assetMap_GoldGears.sample_GGHeartTrigger.Play();
                }
            }
            else if (GetCurrentBonusID() == (int)BonusTypes.FREE_SPIN_TRANSITION_IN)
            {
                StopAmbientAndStoryboardMusic(250);
                PlayBonusAnimation();
            }
        }

        /// <summary>
        /// Only the free-spin entry transition swaps in its own sample; every other bonus uses the
        /// base choice.
        /// </summary>
        public override PhantomSample GetTriggeredFeatureSample(int triggeringSymbol)
        {
            if (GetCurrentBonusID() == (int)BonusTypes.FREE_SPIN_TRANSITION_IN)
            {
                return _assetMap_GoldGears.sample_GGBonus;
            }
            else
            {
                return base.GetTriggeredFeatureSample(triggeringSymbol);
            }
        }

        /// <summary>
        /// Scans five reels and rows 1 to 3 of reel set 0, or reel set 1 in free spins. For each
        /// BONUS_FREE_SPIN symbol found, it plays the pay and particle animations. All of them
        /// share one start time, so they play in sync.
        /// </summary>
        private void PlayBonusAnimation()
        {
            int iReels = 0;
            int iRows = 0;

            float fAnimationTime = PhantomUtil.PhantomGetTimeMS();

            HydraReelSet handlerSet = GetReelSet(IsDoingFreeSpins ? 1 : 0);

            for (iReels = 0; iReels < 5; iReels++)
            {
                for (iRows = 1; iRows <= 3; iRows++)
                {
                    HydraSymbol symbol = handlerSet.GetHydraSymbolImage(iReels, iRows);

                    if (symbol.GetIndex() == (int)LakitaSymbols.BONUS_FREE_SPIN)
                    {
                        PlayAECompPayAnimation(fAnimationTime, _sprite_Symbol_Bonus_Pay_Anim, symbol);
                        PlayParticlePayAnimation(fAnimationTime, _sprite_Symbol_Bonus_Pay_Anim_Efx, symbol);
                    }
                }
            }
        }
        #endregion

        public override void TransitionOutOfFreeSpins()
        {
            base.TransitionOutOfFreeSpins();
        }
    }
}
