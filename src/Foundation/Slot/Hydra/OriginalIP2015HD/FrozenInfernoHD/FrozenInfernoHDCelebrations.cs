using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.FrozenInfernoHD
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class FrozenInfernoHDCelebrations : OriginalIPSlotCelebrations2015HD
    {
        public FrozenInfernoHDCelebrations(bool showingCash, int iGraphicsMode) : base(showingCash, iGraphicsMode)
        {
        }

        public override void StopCreditCounterLoop()
        {
            // One timestamp anchors every queued fade and sound below, so they stay in step with
            // each other.
            float playTime = PhantomUtil.PhantomGetTimeMS();

            // Stops the counting loop before any fades or stingers are queued.
            if (m_pSlotCounterLoop != null)
            {
                m_pSlotCounterLoop.Stop();
            }

            if (m_bDoingFreeSpins)
            {
                if (pSprite_FreeSpinMusicController != null && pSprite_FreeSpinCounterController != null)
                {
                    // Fade out music, fade in stinger               
                    FadeOutFreeSpinMusicCounter(250);

                    if (pSample_FreeSpinsStinger != null)
                    {
                        if (pSprite_FreeSpinStingerController != null && pSprite_FreeSpinStingerController.ActionsComplete())
                        {
                            // Delayed by the same 250 ms as the music fade, so the stinger
                            // starts once the fade-out ends. It is queued only when the
                            // stinger controller has no pending actions, which keeps a second
                            // stinger from overlapping.
                            pSprite_FreeSpinStingerController.QueuePlaySound(playTime + 250, pSample_FreeSpinsStinger, false);
                        }
                    }
                }
            }
            else
            {
                if (pSprite_BaseCountersController != null)
                {
                    PhantomSample pCounterSample = this.GetCelebrationSample(iCurrentCelebrationLevel);
                    PhantomSample pStingerSample = this.GetCelebrationStinger(iCurrentCelebrationLevel);

                    if (pCounterSample != null)
                    {
                        // With trailing audio on, the counter sample keeps playing to its end
                        // unless the win amount is still counting up.
                        if (!playTrailingAudioForBangups || m_Accumulator_winAmount.IsAdjusting())
                        {
                            pSprite_Timer.QueueFadeOutSound(playTime, fBangupFadeOutDuration, pCounterSample, false);
                        }
                    }

                    if (pSprite_BaseStingersController != null // stingers are available for this game
                        && !pSprite_BaseCountersController.ActionsComplete() // counter controller has it's bottom line animating
                        && pSprite_BaseStingersController.ActionsComplete()) // stinger controller is not currently playing, appearing, or disappearing a stinger
                    {
                        // play the stinger from the begining, and specify that the controller finishes when the stinger finishes playing
                        if (pStingerSample != null)
                        {
                            pSprite_Timer.QueuePlaySound(playTime, pStingerSample);
                            // A dummy action as long as the sample keeps this controller busy
                            // until the stinger ends.
                            pSprite_BaseStingersController.QueueDummyAction(playTime, pStingerSample.GetSampleLength());
                        }
                    }
                }
            }
        }
    }
}
