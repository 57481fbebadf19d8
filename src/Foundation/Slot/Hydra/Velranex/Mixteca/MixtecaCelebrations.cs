/*
 * Plays and stops this game's win-celebration audio on top of HydraSlotCelebrations.
 * PlayPayingOutSound picks one of two routes for the current celebration level: hand a counter
 * loop and its stinger to m_pSlotCounterLoop, or play or loop a single celebration sample while a
 * dummy action on the base counters controller marks how long the bang-up should run.
 * StopCreditCounterLoop then stops the loop, fades the celebration, and plays a stinger only if
 * that dummy action is still pending and no stinger is running. It also fades the free-spin music
 * down and back in.
 */
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra.MODULES.SLOT_CELEBRATIONS.SCRIPTS;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.Mixteca;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Mixteca
{
    public class MixtecaCelebrations : HydraSlotCelebrations
    {
        public MixtecaCelebrations(bool _bShowAsCash) : base(_bShowAsCash)
        {        
        }
        
        /// <summary>
        /// The parameter hides the inherited m_bDoingFreeSpins member, so the check below reads the
        /// argument, while StopCreditCounterLoop reads the member.
        /// </summary>
        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            float tickMS = PhantomUtil.PhantomGetTimeMS();
            
            if(IsCounterLoop(iCurrentCelebrationLevel))
            {
                PhantomSample CounterLoop = GetCounterLoop(iCurrentCelebrationLevel);
                PhantomSample Stinger = GetStinger(iCurrentCelebrationLevel);

                // Nothing is started if either the loop player or the loop sample for this level
                // is null.
                if(m_pSlotCounterLoop != null && CounterLoop != null)
                    m_pSlotCounterLoop.Start(CounterLoop, Stinger, GetCounterLoopBeatTime(iCurrentCelebrationLevel));
                
            }
            else
            {
                PhantomSample Celebration = GetCelebrationSample(iCurrentCelebrationLevel);

                if(m_bDoingFreeSpins)
                    FadeOutFreeSpinMusic(50f);
                

                if(Celebration != null)
                {
                    if(!bDoesBangupLoop)
                        Celebration.Play();
                    else
                        Celebration.Loop();

                    if(pSprite_BaseCountersController != null)
                    {
                        // Both queues are cleared so timing left from an earlier bang-up cannot
                        // delay the new dummy action or block the next stinger.
                        pSprite_BaseCountersController.ClearActionsQueue();

                        if(pSprite_BaseStingersController != null)
                            pSprite_BaseStingersController.ClearActionsQueue();

                        // The dummy action keeps the counters controller busy for the bang-up
                        // duration, which is looked up by iBangupSampleIndex rather than by the
                        // level. StopCreditCounterLoop reads ActionsComplete on this controller to
                        // tell whether the count was cut short.
                        pSprite_BaseCountersController.QueueDummyAction(tickMS, fCountupDurations[iBangupSampleIndex]);
                    }

                }
                
            }
        }
        
        public override void StopCelebrations()
        {
            base.StopCelebrations();
        }
        
        public float GetCountupDurationPublic(long betAmount, long totalWinAmount)
        {
            return GetCountupDuration(betAmount, totalWinAmount);
        }

        public void PlayBangUpPaying()
        {
            // Passing false means the free-spin music is never faded from this entry point.
            PlayPayingOutSound(false);
        }
        
        public int GetPayOutLevel(long betAmount, long winAmount)
        {
            return GetPayoutThreshold(betAmount, winAmount);
        }

        public override void StopCreditCounterLoop()
        {
            float tickMS = PhantomUtil.PhantomGetTimeMS();

            if(m_pSlotCounterLoop != null)
                m_pSlotCounterLoop.Stop();

            if(m_bDoingFreeSpins && pSprite_FreeSpinMusicController != null && pSprite_FreeSpinCounterController != null)
            {
                FadeOutFreeSpinMusicCounter(500f);

                // A new stinger is queued 250 ms from now only when the stinger controller has no
                // pending actions, so stingers do not stack.
                if(pSample_FreeSpinsStinger != null && pSprite_FreeSpinStingerController != null && pSprite_FreeSpinStingerController.ActionsComplete())
                {
                    pSprite_FreeSpinStingerController.QueuePlaySound(tickMS + 250f, pSample_FreeSpinsStinger);
                }
            }
            if(pSprite_BaseCountersController != null)
            {
                PhantomSample celebration = GetCelebrationSample(iCurrentCelebrationLevel);
                PhantomSample stinger = GetCelebrationStinger(iCurrentCelebrationLevel);

                // The celebration is faded unless trailing audio is enabled and the accumulator
                // has stopped adjusting. In that case the sample is left to play out.
                if(celebration != null && (!playTrailingAudioForBangups || m_Accumulator_winAmount.IsAdjusting()))
                {
                    pSprite_Timer.QueueFadeOutSound(tickMS, fBangupFadeOutDuration, celebration);
                }

                // The stinger plays only when the counters dummy action is unfinished and the
                // stinger controller is idle. The dummy action queued after it blocks a second
                // stinger for the sample's length.
                if(pSprite_BaseStingersController != null && !pSprite_BaseCountersController.ActionsComplete() && pSprite_BaseStingersController.ActionsComplete() && stinger != null)
                {
                    pSprite_Timer.QueuePlaySound(tickMS , stinger);
                    pSprite_BaseStingersController.QueueDummyAction(tickMS, stinger.GetSampleLength());
                }
            }
            if(m_bDoingFreeSpins)
            {
                FadeInFreeSpinMusic(250);
            }
        }
    }
}
