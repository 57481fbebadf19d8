/*
 * Extends the base slot celebrations with public wrappers around protected countup, payout-level,
 * main-area and win-meter celebration methods, and changes how the credit counter loop ends.
 * StopCreditCounterLoop stops the counter loop. During free spins it then adjusts the free-spin
 * music and stinger. Otherwise it fades the base-game celebration sample and plays the level's
 * stinger once. IsAnyBonusActive is set from outside and suppresses the free-spin counter fade and
 * stinger, and IsCounterLoop forces looping for one bang-up sample index.
 */
using Unity.IL2CPP.CompilerServices;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FireballIIAfterburn
{
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class FireBallIIAfterBurnCelebrations : HydraSlotCelebrations
	{

        /// <summary>
        /// Backing field for IsAnyBonusActive. It starts false, so free-spin stop handling fades
        /// the counter music and may queue the stinger until something sets it.
        /// </summary>
        private bool _bIsAnyBonusActive;



        public FireBallIIAfterBurnCelebrations( bool showingCash )
            : base( showingCash )
		{
		}

        public float GetCountupDurationPublic(long betAmount, long totalWinAmount)
        {
            return GetCountupDuration(betAmount, totalWinAmount);
        }
        public void SetCelebrationLevel(long credits, long betAmount)
        {
            // Stores the payout threshold of these credits against the bet. StopCreditCounterLoop
            // uses this level to pick the celebration sample and the stinger, so set it before the
            // loop is stopped.
            iCurrentCelebrationLevel = GetPayoutThreshold(betAmount, credits);
        }

        public void TriggerHandleMainAreaCelebrations()
        {
            this.HandleMainAreaCelebrations();
        }

        public void TriggerHandleWinMeterCelebrations()
        {
            this.HandleWinMeterCelebrations();
        }

        public long GetCurrentValueForAccumulator()
        {
            return m_Accumulator_winAmount.GetCurrentValue();
        }

        public override void StopCreditCounterLoop()
        {
            // Captured once so that every sound queued below in this method shares one time base.
            float fTimeMS = PhantomUtil.PhantomGetTimeMS();

            // Stop the slot counter loop.
            if (this.m_pSlotCounterLoop != null)
            {
                this.m_pSlotCounterLoop.Stop();
            }

            if (m_bDoingFreeSpins)
            {
                if (pSprite_FreeSpinMusicController != null && pSprite_FreeSpinCounterController != null)
                {
                    if (!IsAnyBonusActive)
                        FadeOutFreeSpinMusicCounter(500f);

                    FadeInFreeSpinMusic(500f);

                    // The stinger is queued 250 ms after now, and only when its controller has
                    // finished its queued actions, so it does not stack on a stinger that is still
                    // playing.
                    if (!IsAnyBonusActive && pSample_FreeSpinsStinger != null && pSprite_FreeSpinStingerController != null
                        && pSprite_FreeSpinStingerController.ActionsComplete())
                    {
                        pSprite_FreeSpinStingerController.QueuePlaySound(fTimeMS + 250f, pSample_FreeSpinsStinger, false);
                    }
                }
            }
            else if (pSprite_BaseCountersController != null)
            {
                PhantomSample pCelebSample = GetCelebrationSample(iCurrentCelebrationLevel);

                PhantomSample pStinger = GetCelebrationStinger(iCurrentCelebrationLevel);
                if (pCelebSample != null)
                {
                    // The fade is skipped when trailing bang-up audio is allowed and the
                    // accumulator has stopped adjusting. Otherwise the sample fades only if a
                    // countup duration was set.
                    if (playTrailingAudioForBangups && !m_Accumulator_winAmount.IsAdjusting())
                    {
                        // Trailing audio is playing and the counter is no longer active. Do nothing.
                    }
                    else if (fCurrentCountUpDuration > 0)
                    {
                        pSprite_Timer.QueueFadeOutSound(fTimeMS, fBangupFadeOutDuration, pCelebSample, false);
                    }
                }
                if (ShouldPlayStinger && !HasStingerPlayed)
                {
                    if (pSprite_BaseStingersController != null && pStinger != null && pSprite_BaseStingersController.ActionsComplete())
                    {
                        // This prevents sound from getting cut off since we blank the counter text before this.
                        if (!pStinger.IsPlaying())
                        {
                            pSprite_Timer.QueuePlaySound(fTimeMS, pStinger);
                            // The dummy action lasts the sample's length, which keeps
                            // ActionsComplete false on this controller until the stinger ends.
                            // HasStingerPlayed then blocks a replay on later calls.
                            pSprite_BaseStingersController.QueueDummyAction(fTimeMS, pStinger.GetSampleLength());
                            HasStingerPlayed = true;
                        }
                    }
                }
            }
        }

        protected override bool IsCounterLoop(int iCelebrationLevel)
        {
            // Bang-up sample index 1 always counts as a loop, whatever the celebration level.
            // Other indices use the base rule.
            if (iBangupSampleIndex == 1)
            {
                return true;
            }
            return base.IsCounterLoop(iCelebrationLevel);
        }

        public bool IsAnyBonusActive
        {
            get { return _bIsAnyBonusActive; }
            set { _bIsAnyBonusActive = value; }
        }   


    }
}
