/*
 * Runs the bonus and presentation steps of this slot game: the Wheel, the Trickster and Wheel of
 * Death free-spin transitions, the Trickster symbol upgrade, big-win celebrations and the
 * stacked-symbol intro. Small builders push BonusInformation entries with fixed IDs into the bonus
 * queue, and InitBonus and UpdateBonus dispatch on the current bonus ID to a matching Init/Update
 * pair. Multi-step bonuses run as substates through SwitchToSubstate and UpdateMyBonuses, with
 * enter, exit and update callbacks looked up by substate number. Most steps schedule sprite and
 * sound actions against the millisecond clock, then queue a dummy action at the step's end time,
 * and their Update waits for pSprite_BonusDummyAction to finish before calling CheckPayoutStatus
 * or switching substate. Insta-spins skip most visuals, and a few steps then queue no dummy action
 * at all.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlreVel
{
    public partial class AlreVelSlotGame : HydraReelSlotGame
    {
        // =====================================================================
        // Bonus Queue Builders
        // =====================================================================

        private void AddWheelOfDeathSpinWheelBonusToQueue (PhantomArrayList <BonusInformation> theQueue)
        {
            // Queues bonus ID 109, which InitBonus routes to InitWheelOfDeathSpinWheelBonus. It
            // shows the triggered text but no free-spins-remaining text and no payline info, and
            // both timing fields are zero. The four builders below differ from this one only in
            // their ID and in whether the triggered text is shown.
            BonusInformation kBonusInfo = new BonusInformation();
            kBonusInfo.bNeedToShowTriggeredText = true;
            kBonusInfo.bNeedToShowFreeSpinsRemainText = false;
            kBonusInfo.bNeedsToShowPaylineInfo = false;
            kBonusInfo.iUniqueID = 109;
            kBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            kBonusInfo.fTimeToShowTriggered = 0f;
            kBonusInfo.fTimeToTransitionOutOf = 0f;

            AddBonusToQueue(kBonusInfo, theQueue);
        }

        private void AddWheelOfDeathRetriggerBonusToQueue (PhantomArrayList <BonusInformation> theQueue)
        {
            // ID 108 dispatches to the Wheel of Death retrigger Init/Update pair. Like 109, it is
            // one of the two builders here that shows the triggered text.
            BonusInformation kBonusInfo = new BonusInformation();
            kBonusInfo.bNeedToShowTriggeredText = true;
            kBonusInfo.bNeedToShowFreeSpinsRemainText = false;
            kBonusInfo.bNeedsToShowPaylineInfo = false;
            kBonusInfo.iUniqueID = 108;
            kBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            kBonusInfo.fTimeToShowTriggered = 0f;
            kBonusInfo.fTimeToTransitionOutOf = 0f;

            AddBonusToQueue(kBonusInfo, theQueue);
        }

        private void AddTricksterSymbolUpgradeToTheQueue (PhantomArrayList <BonusInformation> theQueue)
        {
            // ID 107 is the Trickster symbol upgrade, which runs substates 201 and 202. It shows
            // no triggered text.
            BonusInformation kBonusInfo = new BonusInformation();
            kBonusInfo.bNeedToShowTriggeredText = false;
            kBonusInfo.bNeedToShowFreeSpinsRemainText = false;
            kBonusInfo.bNeedsToShowPaylineInfo = false;
            kBonusInfo.iUniqueID = 107;
            kBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            kBonusInfo.fTimeToShowTriggered = 0f;
            kBonusInfo.fTimeToTransitionOutOf = 0f;

            AddBonusToQueue(kBonusInfo, theQueue);
        }

        private void AddStackedSymAnimationsToTheQueue (PhantomArrayList <BonusInformation> theQueue)
        {
            // ID 110 runs the stacked-symbol intro animation, InitSymStackAnimBonus.
            BonusInformation kBonusInfo = new BonusInformation();
            kBonusInfo.bNeedToShowTriggeredText = false;
            kBonusInfo.bNeedToShowFreeSpinsRemainText = false;
            kBonusInfo.bNeedsToShowPaylineInfo = false;
            kBonusInfo.iUniqueID = 110;
            kBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            kBonusInfo.fTimeToShowTriggered = 0f;
            kBonusInfo.fTimeToTransitionOutOf = 0f;

            AddBonusToQueue(kBonusInfo, theQueue);
        }

        private void AddBigWinBonusToTheQueue (PhantomArrayList <BonusInformation> theQueue)
        {
            // ID 111 runs the big-win celebration, InitBigWinBonus, which reads lBigWinAmount.
            // That amount must already be set when this bonus starts.
            BonusInformation kBonusInfo = new BonusInformation();
            kBonusInfo.bNeedToShowTriggeredText = false;
            kBonusInfo.bNeedToShowFreeSpinsRemainText = false;
            kBonusInfo.bNeedsToShowPaylineInfo = false;
            kBonusInfo.iUniqueID = 111;
            kBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            kBonusInfo.fTimeToShowTriggered = 0f;
            kBonusInfo.fTimeToTransitionOutOf = 0f;

            AddBonusToQueue(kBonusInfo, theQueue);
        }

        // =====================================================================
        // InitBonus / UpdateBonus -- dispatch per bonus
        // =====================================================================

        public override void InitBonus()
        {
            // Each ID listed here has a matching case in UpdateBonus, so the Init and Update
            // halves of one bonus always pair up. An ID with no case falls through to the base
            // class in both methods.
            switch (GetCurrentBonusID())
            {
                case 100: InitWheelBonus(); break;
                case 110: InitSymStackAnimBonus(); break;
                case 111: InitBigWinBonus(); break;
                case 101: InitTricksterFreeSpinsTransInBonus(); break;
                case 107: InitTricksterSymbolUpgradeBonus(); break;
                case 103: InitTricksterFreeSpinsTransOutBonus(); break;
                case 104: InitWheelOfDeathFreeSpinsTransInBonus(); break;
                case 106: InitWheelOfDeathFreeSpinsTransOutBonus(); break;
                case 112: InitUniversalTallytBonus(); break;
                case 113: InitJackpotWheel(); break;
                case 108: InitWheelOfDeathRetriggerBonus(); break;
                case 109: InitWheelOfDeathSpinWheelBonus(); break;
                case 114: InitBoxBonus(); break;
                default: base.InitBonus(); break;
            }
        }

        public override void UpdateBonus()
        {
            // Called repeatedly while a bonus is current. Substate-driven bonuses (100, 107, 109)
            // forward to UpdateMyBonuses, and the rest poll their own completion.
            switch (GetCurrentBonusID())
            {
                case 100: UpdateWheelBonus(); break;
                case 110: UpdateSymStackAnimBonus(); break;
                case 111: UpdateBigWinBonus(); break;
                case 101: UpdateTricksterFreeSpinsTransInBonus(); break;
                case 107: UpdateTricksterSymbolUpgradeBonus(); break;
                case 103: UpdateTricksterFreeSpinsTransOutBonus(); break;
                case 104: UpdateWheelOfDeathFreeSpinsTransInBonus(); break;
                case 106: UpdateWheelOfDeathFreeSpinsTransOutBonus(); break;
                case 112: UpdateUniversalTallytBonus(); break;
                case 113: UpdateJackpotWheel(); break;
                case 108: UpdateWheelOfDeathRetriggerBonus(); break;
                case 109: UpdateWheelOfDeathSpinWheelBonus(); break;
                case 114: UpdateBoxBonus(); break;
                default: base.UpdateBonus(); break;
            }
        }

        private void UpdateMyBonuses()
        {
            // A substate of -1 means no substate is running, so the bonus goes straight to payout
            // checking. Any other value must have an entry in bonusUpdateFuncs, because the lookup
            // is not guarded the way the enter and exit lookups are.
            if (nCurrentSubstate != -1)
            {
                bonusUpdateFuncs[nCurrentSubstate]();
            }
            else
            {
                CheckPayoutStatus();
            }
        }

        private void SwitchToSubstate(int nStateToBecome)
        {
            // The exit callback of the old substate and the enter callback of the new one get the
            // same timestamp, so enter methods schedule from one shared start time. Enter and exit
            // entries are optional and are skipped when absent. Switching to -1 only runs the old
            // substate's exit, and switching to the current substate runs its exit and enter
            // again.
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (bonusExitFuncs.ContainsKey(nCurrentSubstate))
            {
                bonusExitFuncs[nCurrentSubstate](fTime);
            }

            nCurrentSubstate = nStateToBecome;

            if (bonusEnterFuncs.ContainsKey(nCurrentSubstate))
            {
                bonusEnterFuncs[nCurrentSubstate](fTime);
            }
        }

        // =====================================================================
        // Reel set switching
        // =====================================================================

        public override void CalibrateFreeSpins()
        {
            // bReelsetsSwitched is shared with CalibrateNormalSpins. A call that finds it set only
            // clears it and leaves the reel sets as they are. A call that finds it clear does the
            // swap and sets it. Example: a free-spin calibrate with the flag clear swaps the sets
            // and sets the flag, so the next calibrate of either kind only clears the flag.
            base.CalibrateFreeSpins();

            if (bReelsetsSwitched)
            {
                bReelsetsSwitched = false;
            }
            else
            {
                // Set 0 is hidden during free spins. Free-spins ID 102 uses set 1, and any other
                // ID uses set 2. The shown set's reels are randomized so it does not open on a
                // stale layout.
                ToogleReelSet(0, false);

                if (freeSpinsId == 102)
                {
                    ToogleReelSet(1, true);
                    pListReelSets.At(1).RandomizeReels();
                }
                else
                {
                    ToogleReelSet(2, true);
                    pListReelSets.At(2).RandomizeReels();
                }

                bReelsetsSwitched = true;
            }
        }

        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();

            if (bReelsetsSwitched)
            {
                bReelsetsSwitched = false;
            }
            else
            {
                // This restores set 0 and hides whichever free-spin set matches freeSpinsId. It
                // relies on freeSpinsId being unchanged since the free-spin swap, so that the set
                // hidden now is the one shown then.
                ToogleReelSet(0, true);

                if (freeSpinsId == 102)
                {
                    ToogleReelSet(1, false);
                }
                else
                {
                    ToogleReelSet(2, false);
                }

                bReelsetsSwitched = true;
            }
        }

        private void ToogleReelSet(int iSetId, bool bActive)
        {
            // Activity, visibility and payline-info broadcasting are switched together, so an
            // inactive set neither draws nor reports line wins.
            pListReelSets.At(iSetId).SetIsActive(bActive);
            pListReelSets.At(iSetId).SetIsVisible(bActive);
            pListReelSets.At(iSetId).SetDoBroadcastLineInfo(bActive);
        }

        // =====================================================================
        // Big Win celebrations
        // =====================================================================

        private void InitBigWinBonus()
        {
            // The level is derived from the total bet and lBigWinAmount by the celebration
            // manager. Level 1 plays the big-win sprite, 2 or more plays the huge-win sprite with
            // particles, and any other level plays nothing but still queues the closing dummy
            // action at the current time.
            int nBigWinLevel = ((AlreVelCelebrations)pSlotCelebrationManager)
                .GetSlotCelebrationLevel(GetTotalBetAmount(true), lBigWinAmount);
            float fTimeToStartPlaying = PhantomUtil.PhantomGetTimeMS();

            // With insta-spins the method returns before any action is queued, including the dummy
            // action that UpdateBigWinBonus waits on.
            if (bInstaSpinsEnabled)
            {
                return;
            }

            if (nBigWinLevel == 1)
            {
                if (!IsDoingFreeSpins)
                {
                    // In the base game, ambience is briefly faded around the celebration. During
                    // free spins it is left alone, and only the sample choice differs.
                    pAmbienceController_BaseGame.FadeInThenFadeOutAmbientSample();
                }

                pSprite_BigWin.SetFadeLevel(1f);
                pSprite_BigWin.StartAnimation();

                if (IsDoingFreeSpins)
                {
                    pAssetMap.pSample_Kooza_FG_BigWin.Play();
                }
                else
                {
                    pAssetMap.pSample_Kooza_BG_BigWin.Play();
                }

                // The timeline ends when the big-win animation ends. At that point the sprite is
                // faded out instantly and stopped, and the dummy action below completes the bonus.
                fTimeToStartPlaying += pSprite_BigWin.GetAEComp().GetAnimationDuration();

                pSprite_BigWin.QueueFade(fTimeToStartPlaying, 1f, 0f, 0f);
                pSprite_BigWin.QueueStopAnimation(fTimeToStartPlaying);
            }
            else if (nBigWinLevel >= 2)
            {
                if (!IsDoingFreeSpins)
                {
                    // The huge win stops base-game ambient music outright instead of ducking it.
                    pAmbienceController_BaseGame.StopAmbientMusic();
                }

                pSprite_HugeWin.SetFadeLevel(1f);
                pSprite_HugeWinParticle.SetFadeLevel(1f);
                pSprite_HugeWin.StartAnimation();
                pSprite_HugeWinParticle.StartAnimation();

                if (IsDoingFreeSpins)
                {
                    pSprite_BonusDummySound.QueueFadeInSound(fTimeToStartPlaying, 10f,
                        pAssetMap.pSample_Kooza_FG_HugeWin, false, 100);
                }
                else
                {
                    pSprite_BonusDummySound.QueueFadeInSound(fTimeToStartPlaying, 10f,
                        pAssetMap.pSample_Kooza_BG_HugeWin, false, 100);
                }

                // The huge win runs for a fixed 5000 ms, then takes 250 ms to fade. Example:
                // started at 10000 ms, the fade and the sound fade-out begin at 15000, and
                // particles are killed and both animations stopped at 15250. The dummy action,
                // queued at 15000, lets the payout check start while the fade is still running.
                float fDummyEventTime = 5000;
                fTimeToStartPlaying += fDummyEventTime;

                pSprite_HugeWin.QueueFade(fTimeToStartPlaying, 1f, 0f, 250f);
                pSprite_HugeWinParticle.QueueFade(fTimeToStartPlaying, 1f, 0f, 250f);
                pSprite_HugeWinParticle.QueueKillParticles(fTimeToStartPlaying + 250f);

                pSprite_HugeWin.QueueStopAnimation(fTimeToStartPlaying + 250f);
                pSprite_HugeWinParticle.QueueStopAnimation(fTimeToStartPlaying + 250f);

                if (IsDoingFreeSpins)
                {
                    pSprite_BonusDummySound.QueueFadeOutSound(fTimeToStartPlaying,
                        100, pAssetMap.pSample_Kooza_FG_HugeWin, false);
                }
                else
                {
                    pSprite_BonusDummySound.QueueFadeOutSound(fTimeToStartPlaying,
                        100, pAssetMap.pSample_Kooza_BG_HugeWin, false);
                }
            }
            // This is shared by every level. fTimeToStartPlaying still equals the start time when
            // no level branch ran.
            pSprite_BonusDummyAction.QueueDummyAction(fTimeToStartPlaying, 1f);
        }

        private void UpdateBigWinBonus()
        {
            if (pSprite_BonusDummyAction.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        // =====================================================================
        // Stacked symbol pre-roll animation
        // =====================================================================

        private void InitSymStackAnimBonus()
        {
            // Nothing is queued unless the reels hold stacked symbols and insta-spins are off. In
            // that case the update sees only the dummy action's state.
            if (ReelsContainStackedSymbols() && !bInstaSpinsEnabled)
            {
                float fTimeToStartPlaying = PhantomUtil.PhantomGetTimeMS();
                // The end time is the duration of the intro composition at index 1, whatever the
                // sizes of the stacks being animated.
                float fTimeWhenDone = PhantomUtil.PhantomGetTimeMS() +
                    (pAssetMap.pAEComps_StackedSymbolAnimsIntros[1]).GetAnimationDuration();

                foreach (AlreVelSymbolAnimationStack kStackAnim in pList_introAnimStacks)
                {
                    // Only stacks taller than one symbol get the intro animation, but every stack
                    // is marked as played so its intro is not repeated.
                    if (kStackAnim.GetStackSize() > 1)
                    {
                        (kStackAnim.GetStackAnimationIntro()).QueueFade(
                            fTimeToStartPlaying, 0f, 1f, 0f
                        );
                        (kStackAnim.GetStackAnimationIntro()).QueueStartAnimation(
                            fTimeToStartPlaying
                        );
                    }

                    kStackAnim.SetHasAnimationIntroPlayed(true);
                }

                pSprite_BonusDummySound.QueuePlaySound(
                    fTimeToStartPlaying, pAssetMap.pSample_Kooza_BG_WildExpand, false
                );
                pSprite_BonusDummyAction.QueueDummyAction(fTimeWhenDone, 1f);
            }
        }

        private void UpdateSymStackAnimBonus()
        {
            if (pSprite_BonusDummyAction.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        // =====================================================================
        // Wheel Bonus
        // =====================================================================

        private void InitWheelBonus()
        {
            // Landing spot 8 is the one that lights the jackpot wheel highlight. Every other spot
            // turns it off.
            SetupBonusWheelStrips(iWheelLandingSpot);

            if (iWheelLandingSpot == 8)
            {
                TurnJackpotWheelHighlightOn(true);
            }
            else
            {
                TurnJackpotWheelHighlightOn(false);
            }

            // Substate 101 is the transition in, and 102 waits for the player's press. The update
            // methods below then advance 102 to 103 after the press, 103 to 104 after the spin,
            // and leave 104 through CheckPayoutStatus.
            if (bBoxPickTriggeredBonus)
            {
                // Skip trans-in animation when entering via box bonus
                SwitchToSubstate(102);
            }
            else
            {
                SwitchToSubstate(101);
            }
        }

        private void UpdateWheelBonus()
        {
            UpdateMyBonuses();
        }

        private void EnterWheelTransInSubstate(float startTime)
        {
            // The kite animation and its fade-in start 3500 ms after entry, and the transition
            // sample is started 700 ms earlier so its lead-in lines up. Example: entry at 0 gives
            // sound at 2800 and the kite at 3500.
            float fDelayBeforeStartingAnimation = 3500;
            float fSamplePreRoll = 700f;

            if (!bInstaSpinsEnabled)
            {
                pSprite_KiteTansition.QueueStartAnimation(startTime + fDelayBeforeStartingAnimation);
                pSprite_KiteTansition.QueueFade(startTime + fDelayBeforeStartingAnimation, 0f, 1f, 0f);
                pSprite_BonusDummySound.QueueFadeInSound(startTime + fDelayBeforeStartingAnimation - fSamplePreRoll, 10f,
                    pAssetMap.pSample_Kooza_Wheel_TransIn, false, 100);

                // The step ends when the kites fully cover the screen, at start + 3500 +
                // fKiteTransistionFullCoverageTime. The hidden bonus symbols are revealed at that
                // same moment, behind the kites. With insta-spins nothing is queued here.
                pSprite_BonusDummyAction.QueueDummyAction(startTime + fKiteTransistionFullCoverageTime + fDelayBeforeStartingAnimation, 1f);

                // Unveil the hidden bonus symbols behind the kite transition
                foreach (HydraSymbol kSymbol in pList_HiddenBonusSymbols)
                {
                    kSymbol.pSprite_Controller.QueueFade(startTime + fKiteTransistionFullCoverageTime + fDelayBeforeStartingAnimation, 0f, 1f, 0f);
                }
            }
        }

        private void UpdateWheelTransInSubstate()
        {
            if (pSprite_BonusDummyAction.ActionsComplete())
            {
                SwitchToSubstate(102);
            }
        }

        private void EnterWheelPressToSpinSubstate(float startTime)
        {
            for (int i = 0; i < iNumWheelSymsToTriggerBonus; i++)
            {
                // This clears the land and trigger sprites left from the trigger, for the first
                // iNumWheelSymsToTriggerBonus entries. Pending trigger actions are cleared as
                // well, so none fire later.
                pSprite_Wheel_Bonus_Sym_Land[i].SetFadeLevel(0f);
                pSprite_Wheel_Bonus_Sym_Trigger[i].StopAnimation();
                pSprite_Wheel_Bonus_Sym_Trigger[i].ClearActionsQueue();
                pSprite_Wheel_Bonus_Sym_Trigger[i].SetFadeLevel(0f);
            }

            float fWaitDelay = 1000f;

            if (!bInstaSpinsEnabled)
            {
                pSprite_Wheel_Spin.SetFadeLevel(1f);
                pSprite_Wheel_Overlay.SetFadeLevel(1f);
                // The wait loop is queued as a looping sound. It keeps playing until the press
                // handler fades it out.
                pSprite_BonusDummySound.QueueFadeInSound(startTime, 10f,
                    pAssetMap.pSample_Kooza_Wheel_WaitLoopA, true, 100);

                pSprite_Wheel_PressToSpin.SetFadeLevel(1f);
                pSprite_Wheel_PressToSpin.StartAnimation();

                // Presses are ignored until this 1000 ms timer sets bPressToSpin, so a click left
                // over from triggering cannot spin the wheel at once. Insta-spins enable the press
                // immediately.
                HydraTime.StartTimer(fWaitDelay, false, -1, AllowPressToSpin);
            }
            else
            {
                AllowPressToSpin();
            }
        }

        private void AllowPressToSpin()
        {
            bPressToSpin = true;
        }

        private void UpdateWheelPressToSpinSubstate()
        {
            // Insta-spins count as a press on every update. The spin still only starts once
            // bPressToSpin is true.
            if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
            {
                if (bPressToSpin)
                {
                    float timeNow = PhantomUtil.PhantomGetTimeMS();
                    pSprite_Wheel_PressToSpin.StopAnimation();
                    pSprite_Wheel_PressToSpin.SetFadeLevel(0f);
                    pSprite_BonusDummySound.QueueFadeOutSound(timeNow, 10f,
                        pAssetMap.pSample_Kooza_Wheel_WaitLoopA, false);

                    pAssetMap.pSample_Kooza_Wheel_Touch.Play();
                    // The flag is cleared after the switch, so it stays false until a later
                    // press-to-spin entry arms it again.
                    SwitchToSubstate(103);
                    bPressToSpin = false;
                }
            }
        }

        private void EnterWheelSpinSubstate(float startTime)
        {
            float fDelayBeforeDummyEvent = 2000;

            // The whole spin is timed from the wheel animation's duration. Example with
            // spinDuration 8000 and start 0: SpinUp2 at 4800, SpinUp1 fades out at 7500, the stop
            // sample at 7600, and the dummy action ends the step at 10000, 2000 ms after the wheel
            // stops.
            float spinDuration = (pSprite_Wheel_Spin.GetAEComp()).GetAnimationDuration();
            if (!bInstaSpinsEnabled)
            {
                pSprite_Wheel_Spin.StartAnimation();
                pSprite_BonusDummySound.QueueFadeInSound(startTime, 10f,
                    pAssetMap.pSample_Kooza_Wheel_SpinUp1, false, 100);

                float start2Offset = 4800;
                pSprite_BonusDummySound.QueueFadeInSound(startTime + start2Offset,
                    10f, pAssetMap.pSample_Kooza_Wheel_SpinUp2, false, 100);

                pSprite_BonusDummyAction.QueueDummyAction(startTime + spinDuration + fDelayBeforeDummyEvent, 1f);

                float postRollSampleOffset = 400;
                pSprite_BonusDummySound.QueueFadeInSound(startTime + spinDuration - postRollSampleOffset,
                    10f, pAssetMap.pSample_Kooza_JPWheel_Stop, false, 100);

                pSprite_BonusDummySound.QueueFadeOutSound(startTime + spinDuration - postRollSampleOffset - 100,
                    10f, pAssetMap.pSample_Kooza_Wheel_SpinUp1, false);
            }
        }

        private void UpdateWheelSpinSubstate()
        {
            if (pSprite_BonusDummyAction.ActionsComplete())
            {
                SwitchToSubstate(104);
            }
        }

        private void EnterWheelTransOutSubstate(float startTime)
        {
            if (!bInstaSpinsEnabled)
            {
                // When freeSpinsId is 100 the kites are skipped and the dummy action is queued at
                // the entry time. Otherwise the dummy action is pushed back to the kites'
                // full-coverage time, so the wheel is hidden behind them.
                if (freeSpinsId != 100) // Only do kite transitions on base and trickster free spins transitions
                {
                    pSprite_KiteTansition.StopAnimation();
                    pSprite_KiteTansition.SetFadeLevel(1f);
                    pSprite_KiteTansition.StartAnimation();
                    pAssetMap.pSample_Kooza_Kite_TransOut.Play();

                    // We want to make sure that wheel symbols are covered by the kites, as sometimes this doesn't happen with WoD
                    startTime += fKiteTransistionFullCoverageTime;
                }

                pSprite_BonusDummyAction.QueueDummyAction(startTime, 1f);
            }
        }
        
        private void UpdateWheelTransOutSubstate()
        {
            if (pSprite_BonusDummyAction.ActionsComplete())
            {
                // The wheel is hidden here, after the dummy action completes, which in the kite
                // case is when the kites cover it.
                pSprite_Wheel_Spin.SetFadeLevel(0f);
                pSprite_Wheel_Overlay.SetFadeLevel(0f);
                pSprite_Wheel_Spin.StopAnimation();

                // Only a positive wheel win is added to the bonus win amount, so a zero or
                // negative lWheelWinAmount leaves m_i64BonusWinAmount unchanged.
                if (lWheelWinAmount > 0)
                {
                    m_i64BonusWinAmount += lWheelWinAmount;
                }

                CheckPayoutStatus();
            }
        }

        // =====================================================================
        // Trickster free spins TRANS IN
        // =====================================================================

        private void InitTricksterFreeSpinsTransInBonus()
        {
            float fTimeToStartPlaying = PhantomUtil.PhantomGetTimeMS();

            if (!bInstaSpinsEnabled)
            {
                pSprite_TricksterBackground.SetFadeLevel(1f);
                pSprite_TricksterReelBackground.SetFadeLevel(1f);
                pSprite_TricksterReelLayout.SetFadeLevel(1f);
                pSprite_TricksterIntroBackground.SetFadeLevel(1f);
                pSprite_TricksterIntro.SetFadeLevel(1f);
                pSprite_TricksterMainInfoText.SetFadeLevel(1f);
            }

            // Base info text and the reel frame are hidden, and the reel sets are swapped, even
            // with insta-spins, so the free-spin board is in place however the transition is
            // shown.
            HideBaseInfoText();

            pReel_frame.SetFadeLevel(0f);

            CalibrateFreeSpins();

            // The timeline starts when the kite animation has fewer than
            // fKiteTransistionFullCoverageTime + 1000 ms left. Example: a 4000 ms kite with 1500
            // ms coverage gives an offset of 1500.
            float fKiteOffset = pSprite_KiteTansition.GetAnimatingComposition().GetAnimationDuration() - fKiteTransistionFullCoverageTime
                - 1000; // Offset by 1000 MS to sync press backs of the music and the asset
            fTimeToStartPlaying += fKiteOffset;

            if (!bInstaSpinsEnabled)
            {
                pSprite_BonusDummySound.QueuePlaySound(fTimeToStartPlaying, pAssetMap.pSample_Kooza_TFG_TransIn);
                // StartTimer takes a delay relative to now. The music therefore starts 250 ms
                // before the trans-in sample ends, at offset + sample length - 250.
                HydraTime.StartTimer(fKiteOffset + pAssetMap.pSample_Kooza_TFG_TransIn.GetSampleLength() - 250f,
                    false, -1, StartFreeSpinMusic);
            }

            // The bonus ends when the trans-in sample ends, not when the intro animation does.
            // Example: offset 1500 and a 9000 ms sample end the step at 10500, while the intro
            // starts at 4000, begins fading at 10000 and stops at 12500.
            float fTimeNow = fTimeToStartPlaying + pAssetMap.pSample_Kooza_TFG_TransIn.GetSampleLength();

            fTimeToStartPlaying += 2500;

            if (!bInstaSpinsEnabled)
            {
                pSprite_TricksterIntro.QueueStartAnimation(fTimeToStartPlaying);
            }

            fTimeToStartPlaying += 6000;

            float fFadeOutDuration = 2500;
            
            if (!bInstaSpinsEnabled)
            {
                pSprite_TricksterIntro.QueueFade(fTimeToStartPlaying, 1f, 0f, fFadeOutDuration);
                pSprite_TricksterIntroBackground.QueueStartAnimation(fTimeToStartPlaying);

                fTimeToStartPlaying += fFadeOutDuration;

                pSprite_TricksterIntroBackground.QueueFade(fTimeToStartPlaying, 1f, 0f, 0f);
                pSprite_TricksterIntroBackground.QueueStopAnimation(fTimeToStartPlaying);
                pSprite_TricksterIntro.QueueStopAnimation(fTimeToStartPlaying);

                pSprite_BonusDummyAction.QueueDummyAction(fTimeNow, 1f);
            }
        }

        private void StartFreeSpinMusic()
        {
            // Free-spins ID 102 gets the Trickster loop and celebration samples. Any other ID
            // fades out the Wheel of Death trans-in sample and uses the wheel loop. Either way the
            // manager must be given its samples before StartFreeSpinMusic is called.
            if (freeSpinsId == 102)
            {
                pSlotCelebrationManager.InitFreeSpinSamples(pAssetMap.pSample_Kooza_TFG_Loop,
                    pAssetMap.pSample_Kooza_TFG_CR_Sync, pAssetMap.pSample_Kooza_TFG_CR_Stop
                );
            }
            else
            {
                pSprite_BonusDummySound.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(),
                    100, pAssetMap.pSample_Kooza_WOFFG_TransIn, false
                );

                pSlotCelebrationManager.InitFreeSpinSamples(pAssetMap.pSample_Kooza_Wheel_Loop,
                    pAssetMap.pSample_Kooza_WOFFG_CR_Sync, pAssetMap.pSample_Kooza_WOFFG_CR_Stop1
                );
            }

            pSlotCelebrationManager.StartFreeSpinMusic();
        }

        private void UpdateTricksterFreeSpinsTransInBonus()
        {
            if (pSprite_BonusDummyAction.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        // =====================================================================
        // Trickster Symbol Upgrade bonus (substates 201,202)
        // =====================================================================

        private void InitTricksterSymbolUpgradeBonus()
        {
            // Clearing the click-through flag here matters because substate 202 decides from it
            // whether to play its own closing animation.
            bDoingClickThrough = false;
            // Layers 1 and 2 of the upgrade info-text composition are replaced with sprites of the
            // symbol being upgraded and its replacement, so the text shows the actual symbols.
            pSprite_TricksterUpgradeInfoText.GetAEComp().ReplaceLayerWithPhantomSprite(1,
                pSprite_SymbolBeingUpgradedForInfotext, false);
            pSprite_TricksterUpgradeInfoText.GetAEComp().ReplaceLayerWithPhantomSprite(2,
                pSprite_SymbolToUpgradeToForInfotext, false);

            SwitchToSubstate(201);
        }

        private void UpdateTricksterSymbolUpgradeBonus()
        {
            UpdateMyBonuses();
        }

        private void EnterTricksterSymbolUpgradeAnimations(float startTime)
        {
            float nEventTime = startTime;

            // With insta-spins nothing is queued. The substate update then depends only on the
            // dummy action's state.
            if (bInstaSpinsEnabled)
            {
                return;
            }

            // The timeline, measured from the start: overlay darkens to 0.75 at 0, main info text
            // fades at 2000, upgrade animation at 4000, symbol select at 7000, animation fades at
            // 9000, and info text appears at 9000 + ANTICIPATION_DELAY. After a second
            // ANTICIPATION_DELAY come the shatter, particles 500 later, the transform 800 later,
            // and the dummy action 1000 after that. That makes the total 11300 + 2 ×
            // ANTICIPATION_DELAY.
            pSprite_TricksterReelsBlackOverlay.QueueFade(nEventTime, 0, 0.75f, ANTICIPATION_DELAY);

            pSprite_BonusDummySound.QueuePlaySound(nEventTime, pAssetMap.pSample_Kooza_TFG_Upgrade_1_TrGlow);
            nEventTime += 2000;

            pSprite_TricksterMainInfoText.QueueFade(nEventTime, 1f, 0f, 500f);
            pSprite_BonusDummySound.QueuePlaySound(nEventTime, pAssetMap.pSample_Kooza_TFG_Upgrade_2_TrVanish);
            nEventTime += 2000;

            pSprite_TricksterSymbolUpgradeAnim.QueueFade(nEventTime, 0f, 1f, 0f);
            pSprite_TricksterSymbolUpgradeAnim.QueueStartAnimation(nEventTime);

            pSprite_TricksterSymbolUpgradeAnimParticle.QueueFade(nEventTime, 0f, 1f, 0f);
            pSprite_TricksterSymbolUpgradeAnimParticle.QueueStartAnimation(nEventTime);

            pSprite_BonusDummySound.QueuePlaySound(nEventTime, pAssetMap.pSample_Kooza_TFG_Upgrade_3_Trickster23);
            nEventTime += 1000;
            nEventTime += 2000;

            pSprite_BonusDummySound.QueuePlaySound(nEventTime, pAssetMap.pSample_Kooza_TFG_Upgrade_4_SymbolSelect);
            foreach (HydraSymbol symbol in pList_SymbolsToUpgrade)
            {
                symbol.pSprite_Controller.QueueFade(nEventTime, 0f, 1f, 0f);
            }

            nEventTime += 2000;

            pSprite_BonusDummySound.QueuePlaySound(nEventTime, pAssetMap.pSample_Kooza_TFG_Upgrade_5_SymbolAppear);
            
            pSprite_TricksterSymbolUpgradeAnim.QueueFade(nEventTime, 1f, 0f, 500f);
            pSprite_TricksterSymbolUpgradeAnimParticle.QueueFade(nEventTime, 1f, 0f, 500f);
            nEventTime += ANTICIPATION_DELAY;

            pSprite_TricksterSymbolUpgradeAnim.QueueStopAnimation(nEventTime);
            pSprite_TricksterSymbolUpgradeAnimParticle.QueueStopAnimation(nEventTime);
            pSprite_TricksterSymbolUpgradeAnimParticle.QueueKillParticles(nEventTime);

            pSprite_TricksterUpgradeInfoText.QueueFade(nEventTime, 0f, 1f, 500f);
            pSprite_BonusDummySound.QueuePlaySound(nEventTime, pAssetMap.pSample_Kooza_TFG_Upgrade_9_TextAppear);
            nEventTime += ANTICIPATION_DELAY;

            pSprite_BonusDummySound.QueuePlaySound(nEventTime, pAssetMap.pSample_Kooza_TFG_Upgrade_6_SymbolShatter_A);
            nEventTime += 500;
            
            pSprite_TricksterSymbolUpgradeParticle.QueueFade(nEventTime, 0f, 1f, 0f);
            pSprite_TricksterSymbolUpgradeParticle.QueueStartAnimation(nEventTime);
            nEventTime += 800;

            pSprite_BonusDummySound.QueuePlaySound(nEventTime, pAssetMap.pSample_Kooza_TFG_Upgrade_7_SymbolTransform);
            // pList_SymbolsToUpgradeTo is read with the same index as pList_SymbolsToUpgrade, so
            // it must be at least as long. Each old symbol is hidden and its replacement shown at
            // the same instant.
            for (int i = 0; i < pList_SymbolsToUpgrade.Count; i++)
            {
                pList_SymbolsToUpgrade[i].pSprite_Controller.QueueFade(nEventTime, 1f, 0f, 0f);
                pList_SymbolsToUpgradeTo[i].pSprite_Controller.QueueFade(nEventTime, 0f, 1f, 0f);
            }
            nEventTime += 1000;

            pSprite_BonusDummyAction.QueueDummyAction(nEventTime, 1f);
        }

        private void UpdateTricksterSymbolUpgradeAnimations()
        {
            // A click skips the remaining animation. The flag tells substate 202 to skip its
            // closing fades and to force every sprite to its final state.
            if (DidUserClickThrough())
            {
                bDoingClickThrough = true;
                SwitchToSubstate(202);
            }

            if (pSprite_BonusDummyAction.ActionsComplete())
            {
                SwitchToSubstate(202);
            }
        }

        private void EnterTricksterSymbolUpgradeChangeSymbols(float targetTime)
        {
            float nEventTime = targetTime;

            // Every position listed in symbolsToUpgrade (reel index to symbol-index keys) becomes
            // the type of the first replacement symbol, so the list must not be empty. The reel
            // data changes on both paths, so a click-through still yields the upgraded board.
            int nSymToUpgradeTo = pList_SymbolsToUpgradeTo[0].GetIndex();
            HydraReelSet kCurrentReelSet = GetCurrentReelSet();
            foreach (int reelIndex in symbolsToUpgrade.Keys)
            {
                foreach (int symIndex in symbolsToUpgrade[reelIndex].Keys)
                {
                    kCurrentReelSet.SetSymbolType(reelIndex, symIndex, nSymToUpgradeTo);
                }
            }

            // The overlay fade-back and the recomputed lBigWinAmount happen only without
            // click-through. On a click-through lBigWinAmount keeps its earlier value.
            if (!bDoingClickThrough)
            {
                pSprite_BonusDummySound.QueuePlaySound(nEventTime, pAssetMap.pSample_Kooza_TFG_Upgrade_8_TrReappear);
                pSprite_TricksterReelsBlackOverlay.QueueFade(nEventTime, 0.75f, 0, ANTICIPATION_DELAY);
                nEventTime += ANTICIPATION_DELAY;

                for (int i = 0; i < pList_SymbolsToUpgrade.Count; i++)
                {
                    pList_SymbolsToUpgradeTo[i].pSprite_Controller.QueueFade(nEventTime, 1f, 0f, 0f);
                }

                lBigWinAmount = GetDummyTotalWinAmount();

                if (!bInstaSpinsEnabled)
                {
                    pSprite_BonusDummyAction.QueueDummyAction(nEventTime, 1f);
                }
            }
        }

        private void UpdateTricksterSymbolUpgradeChangeSymbols()
        {
            if (bDoingClickThrough || DidUserClickThrough())
            {
                // This snaps every sprite touched by the upgrade to its end state and clears their
                // pending actions, so nothing scheduled by substate 201 fires late. The upgrade
                // info text is the only sprite left visible. Clearing the dummy-action and sound
                // queues drops the remaining timeline too.
                pSprite_TricksterReelsBlackOverlay.ClearActionsQueue();
                pSprite_TricksterReelsBlackOverlay.SetFadeLevel(0f);

                pSprite_TricksterMainInfoText.ClearActionsQueue();
                pSprite_TricksterMainInfoText.SetFadeLevel(0f);

                pSprite_TricksterSymbolUpgradeAnim.ClearActionsQueue();
                pSprite_TricksterSymbolUpgradeAnim.SetFadeLevel(0f);
                pSprite_TricksterSymbolUpgradeAnim.StopAnimation();

                pSprite_TricksterSymbolUpgradeAnimParticle.ClearActionsQueue();
                pSprite_TricksterSymbolUpgradeAnimParticle.SetFadeLevel(0f);
                pSprite_TricksterSymbolUpgradeAnimParticle.StopAnimation();
                pSprite_TricksterSymbolUpgradeAnimParticle.KillParticles();

                pSprite_TricksterUpgradeInfoText.ClearActionsQueue();
                pSprite_TricksterUpgradeInfoText.SetFadeLevel(1f);

                pSprite_TricksterSymbolUpgradeParticle.ClearActionsQueue();
                pSprite_TricksterSymbolUpgradeParticle.SetFadeLevel(0f);
                pSprite_TricksterSymbolUpgradeParticle.StopAnimation();
                pSprite_TricksterSymbolUpgradeParticle.KillParticles();

                for (int i = 0; i < pList_SymbolsToUpgrade.Count; i++)
                {
                    pList_SymbolsToUpgrade[i].pSprite_Controller.ClearActionsQueue();
                    pList_SymbolsToUpgrade[i].pSprite_Controller.SetFadeLevel(0f);

                    pList_SymbolsToUpgradeTo[i].pSprite_Controller.ClearActionsQueue();
                    pList_SymbolsToUpgradeTo[i].pSprite_Controller.SetFadeLevel(0f);
                }

                pSprite_BonusDummySound.ClearActionsQueue();
                pSprite_BonusDummyAction.ClearActionsQueue();

                // Substate -1 ends the substate chain, so on later updates UpdateMyBonuses calls
                // CheckPayoutStatus.
                SwitchToSubstate(-1);
            }

            if (pSprite_BonusDummyAction.ActionsComplete())
            {
                SwitchToSubstate(-1);
            }
        }

        private bool DidUserClickThrough()
        {
            // Any mouse-button release in the frame counts as a click-through, wherever it lands.
            if (PhantomUtil.IsMouseButtonUp())
            {
                return true;
            }

            return false;
        }

        // =====================================================================
        // Trickster free spins TRANS OUT
        // =====================================================================

        private void InitTricksterFreeSpinsTransOutBonus()
        {
            EndPaylineCycling();
            float fTimeToStartPlaying = PhantomUtil.PhantomGetTimeMS();

            // iFreeSpinWinOffset is folded into the free-spin win. The big-win amount adds the
            // payline wins from before the bonus, while the universal tally gets only the
            // free-spin part. Example: free-spin win 500, offset 20, prior payline wins 30 give
            // 520 free-spin win, 550 big win and 520 tally.
            m_i64FreeSpinWinAmount += iFreeSpinWinOffset;
            lBigWinAmount = m_i64FreeSpinWinAmount;
            lBigWinAmount += lPaylineWinsBeforeBonus;
            lUniversalTallyWinAmount = m_i64FreeSpinWinAmount;

            if (!bInstaSpinsEnabled)
            {
                // The dummy action is due immediately, so the bonus completes on the next update
                // unless insta-spins skip it.
                pSprite_BonusDummyAction.QueueDummyAction(fTimeToStartPlaying, 1f);
            }
        }

        private void UpdateTricksterFreeSpinsTransOutBonus()
        {
            if (pSprite_BonusDummyAction.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        // =====================================================================
        // Wheel of Death free spins TRANS IN
        // =====================================================================

        private void InitWheelOfDeathFreeSpinsTransInBonus()
        {
            // The box land and trigger sprites are cleared for the first
            // iNumWheelSymsToTriggerBonus entries. That count must not exceed the length of the
            // box sprite arrays.
            for (int i = 0; i < iNumWheelSymsToTriggerBonus; i++)
            {
                pSprite_Box_Bonus_Sym_Land[i].SetFadeLevel(0f);
                pSprite_Box_Bonus_Sym_Trigger[i].ClearActionsQueue();
                pSprite_Box_Bonus_Sym_Trigger[i].StopAnimation();
                pSprite_Box_Bonus_Sym_Trigger[i].SetFadeLevel(0f);
            }

            // The Wheel of Death type is reset, and the free-game count is written into its font
            // before the intro shows it.
            nWheelOfDeathType = 0;
            pSprite_WheelOfDeathNumberOfFreeGamesFont.SetText(nNumberOfFreeSpins.ToString());

            float fTimeToStartPlaying = PhantomUtil.PhantomGetTimeMS();

            if (!bInstaSpinsEnabled)
            {
                pSprite_WheelOfDeathBackground.SetFadeLevel(1f);
                pSprite_WheelOfDeathReelLayout.SetFadeLevel(1f);
                pSprite_WheelOfDeathReelsBlackBackground.SetFadeLevel(1f);
                pSprite_WheelOfDeathReelsBlackBackgroundForIntro.SetFadeLevel(1f);

                pSprite_WheelOfDeathMeterMultiplierInfotext.SetFadeLevel(1f);
                pSprite_WheelOfDeathNumberOfFreeGamesInfoText.SetFadeLevel(1f);

                pSprite_WheelOfDeathFireBackground.SetFadeLevel(1f);
                pSprite_WheelOfDeathFireBackground.StartAnimation();

                pSprite_WheelOfDeathFireBackgroundForIntro.SetFadeLevel(1f);
                pSprite_WheelOfDeathFireBackgroundForIntro.StartAnimation();

                pSprite_WheelOfDeathIntroAnim.SetFadeLevel(1f);
            }

            pReel_frame.SetFadeLevel(0f);

            HideBaseInfoText();

            CalibrateFreeSpins();

            // Unlike the Trickster intro, there is no extra 1000 ms here. The intro starts when
            // fKiteTransistionFullCoverageTime remains in the kite animation. Example: a 4000 ms
            // kite with 1500 coverage starts the intro at 2500 and ends the step at 7400.
            float fKiteOffset = pSprite_KiteTansition.GetAnimatingComposition().GetAnimationDuration() - fKiteTransistionFullCoverageTime;
            fTimeToStartPlaying += fKiteOffset;

            if (!bInstaSpinsEnabled)
            {
                pSprite_BonusDummySound.QueuePlaySound(fTimeToStartPlaying, pAssetMap.pSample_Kooza_WOFFG_TransIn);
                pSprite_WheelOfDeathIntroAnim.QueueStartAnimation(fTimeToStartPlaying);
            }

            float fWheelSummaryDuration = 4900;
            fTimeToStartPlaying += fWheelSummaryDuration;

            // The intro's hide and stop are queued even with insta-spins, so the intro sprite is
            // cleared at the same time either way.
            pSprite_WheelOfDeathIntroAnim.QueueFade(fTimeToStartPlaying, 1f, 0f, 0f);
            pSprite_WheelOfDeathIntroAnim.QueueStopAnimation(fTimeToStartPlaying);

            if (!bInstaSpinsEnabled)
            {
                pSprite_BonusDummyAction.QueueDummyAction(fTimeToStartPlaying, 1f);
            }
        }

        private void UpdateWheelOfDeathFreeSpinsTransInBonus()
        {
            if (pSprite_BonusDummyAction.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        // =====================================================================
        // Spin Wheel X Bonus (substate 501)
        // =====================================================================

        private void InitWheelOfDeathSpinWheelBonus()
        {
            // Substate 501 runs through the substate tables, and UpdateMyBonuses moves to payout
            // once the substate becomes -1.
            SwitchToSubstate(501);
        }

        private void UpdateWheelOfDeathSpinWheelBonus()
        {
            UpdateMyBonuses();
        }
    }
}
