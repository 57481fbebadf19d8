/*
 * Drives the sound and big-win visuals of win countups. PlayPayingOutSound starts the countup
 * audio for the current celebration level, and StopCreditCounterLoop ends it. The stop relies on
 * state the start leaves behind: bHasPlayedStinger is cleared at each start, and a dummy action on
 * the base counters controller shows whether the countup ran its full length.
 * HandleMainAreaTextures queues the staged big-win meter and award animations, each stage offset
 * by level hold times.
 */
using RENNOTIA.Phantom.Phantomization.AccumulatedCounters;
using Evterex.Hydra.PhantomEngine;
using RENNOTIA.Phantom.Phantomization;
using RENNOTIA.Phantom.Util;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.OMGPuppiesHydra
{
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class OMGPuppiesHydraSlotCelebrations : HydraBladeSlotCelebrationsHD
    {
        /// <summary>
        /// Repeats the base flag assignment and turns off spoofed free-spin offset countups.
        /// </summary>
        public OMGPuppiesHydraSlotCelebrations(bool showingCash, bool countupFreeSpinsInstantly) : base (showingCash, countupFreeSpinsInstantly)
        {
            bCountupFreeSpinsInstantly = countupFreeSpinsInstantly;
            bIsSpoofingFreeSpinOffsetCountup = false;
        }
        /// <summary>
        /// Set when the free-spin stinger is queued, so a later stop in the same countup does not
        /// queue it again.
        /// </summary>
        bool bHasPlayedStinger = false;

        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            float fCurrentTimeMS = PhantomUtil.PhantomGetTimeMS();
            bHasPlayedStinger = false;
            // In free spins, level 0 plays the free-spin counter track and lowers the free-spin
            // music to the countup volume over 500 ms, in place of a celebration sound.
            if (m_bDoingFreeSpins && iCurrentCelebrationLevel == 0)
            {
                FadeInFreeSpinMusicCounter(50f);
                FadeOutFreeSpinMusic(500f, (int)GetFreeSpinMusicVolumeDuringCountup());
            }
            else
            {
                // In free spins, higher levels fade the free-spin music down to 1 before the
                // celebration audio starts.
                if (m_bDoingFreeSpins)
                {
                    FadeOutFreeSpinMusic(500f, 1);
                }
                // Levels with a counter loop start that loop with its stinger and beat time; other
                // levels queue a one-shot sample.
                if ( IsCounterLoop(iCurrentCelebrationLevel) )
                {
                    PhantomSample pCounterLoopSample = GetCounterLoop(iCurrentCelebrationLevel);
                    PhantomSample pStingerSample = GetStinger(iCurrentCelebrationLevel);
                    if (m_pSlotCounterLoop != null && pCounterLoopSample != null)
                    {
                        m_pSlotCounterLoop.Start(pCounterLoopSample, pStingerSample, GetCounterLoopBeatTime(iCurrentCelebrationLevel));
                    }
                }
                else
                {
                    PhantomSample pSound = GetCelebrationSample(iCurrentCelebrationLevel);
                    if (pSound != null)
                    {
                        pSprite_Timer.QueuePlaySound(fCurrentTimeMS, pSound);
                        //If this is a big win, we can stop the counting animation when we get done,
                        //so don't fill it up for the entire length of the clip.
                        if (pSprite_BaseCountersController != null)
                        {
                            // Both controllers are cleared, and the counters controller gets a
                            // dummy action as long as the countup. StopCreditCounterLoop plays a
                            // stinger only while that action is still running and the stingers
                            // controller is idle.
                            pSprite_BaseCountersController.ClearActionsQueue();

                            if (pSprite_BaseStingersController != null)
                            {
                                pSprite_BaseStingersController.ClearActionsQueue();
                            }
                            pSprite_BaseCountersController.QueueDummyAction(fCurrentTimeMS, fCountupDurations[iBangupSampleIndex]);
                        }
                    }
                }
            }
        }
        //Modified to allow variation on the free spin and TW SFX 
        public override void StopCreditCounterLoop()
        {
            float fCurrentTimeMS = PhantomUtil.PhantomGetTimeMS();
            if (m_pSlotCounterLoop != null)
            {
                m_pSlotCounterLoop.Stop();
            }
            // In free spins, level 0 fades out the counter track and queues the stinger 250 ms
            // later. This happens once per countup, and only if the stinger controller is idle.
            if (m_bDoingFreeSpins && iCurrentCelebrationLevel == 0)
            {
                if (pSprite_FreeSpinMusicController != null &&
                    pSprite_FreeSpinCounterController != null && 
                    !bHasPlayedStinger)
                {
                    FadeOutFreeSpinMusicCounter(500f);
                    if (pSample_FreeSpinsStinger != null && 
                        pSprite_FreeSpinStingerController != null &&
                        pSprite_FreeSpinStingerController.ActionsComplete())
                    {
                        bHasPlayedStinger = true;
                        pSprite_FreeSpinStingerController.QueuePlaySound(
                            fCurrentTimeMS + 250f, pSample_FreeSpinsStinger, false);
                    }
                }
            }
            else if (pSprite_BaseCountersController != null)
            {
                PhantomSample pSound = GetCelebrationSample(iCurrentCelebrationLevel);
                PhantomSample pStinger = GetCelebrationStinger(iCurrentCelebrationLevel);

                if (pSound != null )
                {
                    // The sample fades out over 150 ms unless trailing audio is allowed and the
                    // accumulator has finished adjusting.
                    if (!playTrailingAudioForBangups || m_Accumulator_winAmount.IsAdjusting() )
                    {
                        pSprite_Timer.QueueFadeOutSound(fCurrentTimeMS, 150f, pSound, false);
                    }
                }

                // A stinger plays only when the countup was cut short. The stingers controller is
                // then kept busy for the stinger's length, so a second stinger can't overlap it.
                if (pSprite_BaseStingersController != null && 
                    (!pSprite_BaseCountersController.ActionsComplete() && pSprite_BaseStingersController.ActionsComplete()) &&
                     pStinger != null)
                {
                    pSprite_Timer.QueuePlaySound(fCurrentTimeMS, pStinger); 
                    pSprite_BaseStingersController.QueueDummyAction(
                        fCurrentTimeMS, pStinger.GetSampleLength());
                }
            }

            if (iBangupIndex > 0)
            {
                // Bangup index 1 is stopped, and its stinger played, only within its first 1100 ms
                // of playback. Later bangups are stopped whenever they are playing.
                if (iBangupIndex < 2)
                {
                    if (pSample_Bangups[iBangupIndex-1] != null && pSample_Bangups[iBangupIndex-1].IsPlaying() && pSample_Bangups[iBangupIndex-1].GetCurrentPosMS() <= 1100.0f)
                    {
                        pSample_Bangups[iBangupIndex-1].Stop();
                        if (pSample_Stingers[iBangupIndex-1] != null)
                        {
                            pSample_Stingers[iBangupIndex-1].Play();
                        }
                    }
                }
                else
                {
                    if (pSample_Bangups[iBangupIndex-1] != null)
                    {
                        if (pSample_Bangups[iBangupIndex-1].IsPlaying())
                        {
                            pSample_Bangups[iBangupIndex-1].Stop();
                            if (pSample_Stingers[iBangupIndex-1] != null)
                            {
                                pSample_Stingers[iBangupIndex-1].Play();
                            }
                        }
                        else
                        {
                            // A later bangup that is not playing has its pending timer actions
                            // dropped instead.
                            if (!pSprite_Timer.ActionsComplete())
                            {
                                pSprite_Timer.ClearActionsQueue();
                            }
                        }
                    }
                }
            }

            // During free spins, every stop ends by bringing the free-spin music back in.
            if (m_bDoingFreeSpins && pSample_FreeSpinsMusic != null)
            {
                FadeInFreeSpinMusic(50f);
            }
        }

        public void SetHasPlayedStinger(bool bInput)
        {
            bHasPlayedStinger = bInput;
        }

        /// <summary>
        /// All times are offsets from now, and level 1 queues nothing.
        /// </summary>
        protected override void HandleMainAreaTextures()
        {
            float fCurrentMS = PhantomUtil.PhantomGetTimeMS();
            float time = 400.0f;
            float fHoldTime = fBigWinPauseBeforeElevatingTime;
            float fLevelHoldTime = GetCelebrationLevelHoldTime(fHoldTime);
            if (iCurrentCelebrationLevel >= 1)
            {
                // Each level from 2 up waits one more hold time. With a 2000 ms hold at level 4,
                // the meter flash moves at +3000, the fades start at +3800, award 3 starts at
                // +4800, and award 4 and the screen fade start at +6800.
                fCurrentMS+= (iCurrentCelebrationLevel >= 2)?fLevelHoldTime:0f;

                if (iCurrentCelebrationLevel >= 2)
                {
                    if (pSprite_WinMeterFlash != null && pSprite_BigWinMeterBackground != null && pSprite_BigWinCountupText != null)
                    {
                        if (bUseWinMeter)
                        {
                            fCurrentMS += 1000f;
                            pSprite_WinMeterFlash.QueueMove(fCurrentMS, pRects_WinMeterFlashPositions[0].Center(), pRects_WinMeterFlashPositions[1].Center(), time * 2.0f);
                            if (pSprite_WinMeterGlow != null && bUseWinMeter)
                            {
                                CycleBigWinGlow(fCurrentMS);
                            }
                            pSprite_WinMeterFlash.QueueScale(fCurrentMS, pSprite_WinMeterFlash.GetScale(), fWinMeterFlashScales[1], time * 2.0f);

                            fCurrentMS += time * 2.0f;
                            pSprite_WinMeterFlash.QueueFade(fCurrentMS, 1.0f, 0.0f, time);
                            pSprite_BigWinCountupText.QueueFade(fCurrentMS, 0.0f, 1.0f, time);
                            pSprite_BigWinMeterBackground.QueueFade(fCurrentMS, 0.0f, 1.0f, time);
                        }
                        else
                        {
                            // Without the meter or its sprites, the same 1800 ms is still added,
                            // so later stages keep their timing.
                            fCurrentMS += 1000f;
                            fCurrentMS += time * 2.0f;
                        }
                    }
                    else
                    {
                        fCurrentMS += 1000f;
                        fCurrentMS += time * 2.0f;
                    }
                    // Level 3 waits the hold time minus the 1000 ms already spent before the meter
                    // stage.
                    fCurrentMS += (iCurrentCelebrationLevel >= 3) ? fLevelHoldTime - 1000f : 0f;
                    if (iCurrentCelebrationLevel >= 3)
                    {
                        if (pMainAreaAward_Sprite[3] != null)
                        {
                            pMainAreaAward_Sprite[3].QueueStartAnimation(fCurrentMS);
                        }
                        fCurrentMS += (iCurrentCelebrationLevel >= 4) ? fLevelHoldTime : 0f;

                        // Level 4 swaps award 3 for award 4, then fades the screen toward
                        // fScreenFadeTarget over 400 ms while the light beams cycle.
                        if (iCurrentCelebrationLevel >= 4)
                        {
                            if (pMainAreaAward_Sprite[3] != null)
                            {
                                pMainAreaAward_Sprite[3].QueueStopAnimation(fCurrentMS);
                            }
                            if (pMainAreaAward_Sprite[4] !=  null)
                            {
                                pMainAreaAward_Sprite[4].QueueStartAnimation(fCurrentMS);
                            }
                            pSprite_ScreenFader.QueueFade(fCurrentMS, 0f, fScreenFadeTarget, time);
                            CycleLightBeams(fCurrentMS);
                        }
                    }
                }
            }
        }
    }
}
