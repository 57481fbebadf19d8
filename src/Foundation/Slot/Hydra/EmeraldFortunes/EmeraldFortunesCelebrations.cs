/*
 * Adjusts the base slot celebrations so that win count-up audio fits the free-spin music.
 * Free-spin music and the free-spin intro sample fade out while a payout plays, and
 * StopCreditCounterLoop fades the free-spin music back in. A dummy action queued on the counters
 * controller at payout start is later checked by StopCreditCounterLoop, which uses it to tell
 * whether the count-up ended early and a stinger should play. Public wrappers make two protected
 * base methods callable from other classes.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.EmeraldFortunes
{
    public class EmeraldFortunesCelebrations : HydraSlotCelebrations
    {
        /// <summary>
        /// Set through InitFSIntroMusic. That call must come before any free-spin payout, because
        /// PlayPayingOutSound calls IsPlaying on this sample without a null check.
        /// </summary>
        PhantomSample _sample_FSIntro;

        public EmeraldFortunesCelebrations (bool _bShowAsCash) : base(_bShowAsCash)
        {
        }

        /// <summary>
        /// Public wrapper that exposes the protected base GetCountupDuration unchanged.
        /// </summary>
        public float GetCountupDurationPublic (long betAmount, long totalWinAmount)
        {
            return GetCountupDuration(betAmount, totalWinAmount);
        }

        public void PlayPayingOutSoundPublic (bool m_bDoingFreeSpins)
        {
            PlayPayingOutSound (m_bDoingFreeSpins);
        }

        public void InitFSIntroMusic (PhantomSample sample)
        {
            _sample_FSIntro = sample;
        }

        /// <summary>
        /// The start time is taken once so that every queued action is timed from the same moment.
        /// </summary>
        protected override void PlayPayingOutSound (bool m_bDoingFreeSpins) 
        {
            float startTime = PhantomUtil.PhantomGetTimeMS();
            
            if(m_bDoingFreeSpins) 
            {
                FadeOutFreeSpinMusic(50f, 0);

                if(_sample_FSIntro.IsPlaying()) {
                    _sample_FSIntro.SetFadeOut(50f);
                }
            }
            
            // A counter-loop level hands its loop and stinger to m_pSlotCounterLoop. Any other
            // level plays a single celebration sample, which loops when bDoesBangupLoop is set.
            if (IsCounterLoop (iCurrentCelebrationLevel))
            {
                PhantomSample pCounterLoop = GetCounterLoop(iCurrentCelebrationLevel);
                PhantomSample pStinger = GetStinger(iCurrentCelebrationLevel);
                
                if(m_pSlotCounterLoop != null && pCounterLoop != null)
                {
                    m_pSlotCounterLoop.Start (pCounterLoop, pStinger, GetCounterLoopBeatTime(iCurrentCelebrationLevel));
                }
            }
            else 
            {
                PhantomSample pCelebrationSample = GetCelebrationSample(iCurrentCelebrationLevel);
                
                if (pCelebrationSample != null) 
                {
                    if (!bDoesBangupLoop) 
                    {
                        pCelebrationSample.Play();
                    }
                    else 
                    {
                        pCelebrationSample.Loop();
                    }
                    
                    if (pSprite_BaseCountersController != null) 
                    {
                        pSprite_BaseCountersController.ClearActionsQueue();
                        if (pSprite_BaseStingersController != null) 
                        {
                            pSprite_BaseStingersController.ClearActionsQueue();
                        }
                        // The queues are cleared first so that earlier actions do not extend the
                        // timing. This dummy action lasts for the count-up duration, and
                        // StopCreditCounterLoop later uses ActionsComplete on it.
                        pSprite_BaseCountersController.QueueDummyAction(startTime, fCountupDurations[iBangupSampleIndex]);
                    }
                }
            }
        }

        /// <summary>
        /// Here m_bDoingFreeSpins is the inherited field, because this override takes no parameter.
        /// </summary>
        public override void StopCreditCounterLoop () 
        {
            if(m_bDoingFreeSpins) 
            {
                FadeInFreeSpinMusic(50f);
            }

            float startTime = PhantomUtil.PhantomGetTimeMS();
            
            if (m_pSlotCounterLoop != null) 
            {
                m_pSlotCounterLoop.Stop ();
            }
            
            PhantomSample pCelebrationSample = GetCelebrationSample (iCurrentCelebrationLevel);
            PhantomSample pCelebrationStinger = GetCelebrationStinger (iCurrentCelebrationLevel);
            
            if(pCelebrationSample != null) 
            {
                // The bang-up sample fades out unless trailing audio is enabled and the win
                // accumulator has already stopped adjusting. In that case the sample is left to
                // finish on its own.
                if(!playTrailingAudioForBangups || m_Accumulator_winAmount.IsAdjusting()) 
                {
                    pSprite_Timer.QueueFadeOutSound(startTime, fBangupFadeOutDuration, pCelebrationSample, false);
                }
            }
            // The stinger plays only when the count-up action has not yet finished, meaning the
            // count-up was cut short, and no earlier stinger is still pending. Queuing a dummy
            // action for the stinger's length blocks a repeat until it ends.
            if (pSprite_BaseStingersController != null && 
                !pSprite_BaseCountersController.ActionsComplete() &&
                pSprite_BaseStingersController.ActionsComplete() && 
                pCelebrationStinger != null) 
            {
                pSprite_Timer.QueuePlaySound (startTime, pCelebrationStinger);
                pSprite_BaseStingersController.QueueDummyAction (startTime, pCelebrationStinger.GetSampleLength ());
            }
        }

        /// <summary>
        /// Stops each base counter sample in turn and does nothing when the array is null.
        /// </summary>
        public void StopAllBangups ()
        {
            if(pSamples_BaseCounters != null) 
            {
                for(int i = 0; i < pSamples_BaseCounters.Length; i++) 
                {
                    pSamples_BaseCounters[i].Stop ();
                }
            }
        }
    }
}
