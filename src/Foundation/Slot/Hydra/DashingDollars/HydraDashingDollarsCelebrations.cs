/*
 * Extends the Hydra slot celebrations with an optional big-win coin sprite and looping sample,
 * plus public wrappers used by the Dashing Dollars media controller. The coin graphic is
 * registered through AddBigWinGraphic. HandleMainAreaCelebrations starts it, StopCelebrations
 * stops it and DrawMainAreaCelebrations updates and draws it, all guarded by null checks. The coin
 * start and stop happen only at celebration level 1 or higher and outside free spins. It also
 * overrides the paying-out sound and the counter-loop stop. These share the base counter and
 * stinger controllers: a dummy action queued on the counters controller marks a running countup,
 * and StopCreditCounterLoop reads that state to decide whether to play an end stinger.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.DashingDollars
{
    public class HydraDashingDollarsCelebrations : HydraSlotCelebrations
    {
        protected const float _FLOAT0 = 0.0f;
        protected const float _FLOAT1 = 1.0f; 

        /// <summary>
        /// Both fields stay null until AddBigWinGraphic is called; every use checks for null, so
        /// the class works without a coin graphic.
        /// </summary>
        protected PhantomSprite _sprite_BigWinCoins;
        protected PhantomSample _sample_BigWinCoins;

        public HydraDashingDollarsCelebrations(bool bShowingCash) : base(bShowingCash)
        {
            // Free-spin music fades out over 50 ms when a payout starts in free spins;
            // StopCreditCounterLoop fades it back in over the same 50 ms.
            fFreeSpinsMusicFadeOutDuration = 50.0f;
        }        

        /// <summary>
        /// Public wrappers over protected base members; the media controller uses
        /// GetCountupDurationPublic to time its own schedule before the countup starts.
        /// </summary>
        public float GetCountupDurationPublic(long betAmount, long totalWinAmount) { return GetCountupDuration(betAmount, totalWinAmount); }
        public void PlayPayingOutSoundPublic(bool m_bDoingFreeSpins) { PlayPayingOutSound(m_bDoingFreeSpins); }

        /// <summary>
        /// Computes the countup duration once, starts the paying-out sound, then starts the pre-pay
        /// countup from fTime for that duration. It returns the same duration so a caller can
        /// schedule around it; the media controller calls this from a timer with the current time
        /// and false.
        /// </summary>
        public float PlayCelebrationBangupAndDoCountup (float fTime, long betAmount, long totalWinAmount, bool m_bDoingFreeSpins = false)
        {
            float fCountupDuration = GetCountupDuration(betAmount, totalWinAmount);

            PlayPayingOutSound(m_bDoingFreeSpins);
            DoPrePayCountup(totalWinAmount, fCountupDuration, fTime);

            return fCountupDuration;
            
        }

        /// <summary>
        /// Replaces any previously stored sprite and sample; nothing plays until a qualifying
        /// celebration starts.
        /// </summary>
        public virtual void AddBigWinGraphic(PhantomSprite spriteBigWinCoins, PhantomSample sampleBigWinCoins)
        {
            _sprite_BigWinCoins = spriteBigWinCoins;
            _sample_BigWinCoins = sampleBigWinCoins;
        }

        /// <summary>
        /// Below level 1 or during free spins, neither the coins nor the base main-area celebration
        /// run.
        /// </summary>
        protected override void HandleMainAreaCelebrations()
        {
            if (iCurrentCelebrationLevel >= 1 && !m_bDoingFreeSpins)
            {
                StartBigWinAnimation();
                base.HandleMainAreaCelebrations();
            }
        }

        private void StartBigWinAnimation()
        {
            if (_sprite_BigWinCoins != null)
            {
                // Fade is forced to full before starting, so the coins show even if an earlier
                // state left the sprite faded.
                _sprite_BigWinCoins.SetFadeLevel(_FLOAT1);
                _sprite_BigWinCoins.StartAnimation();
            }

            if (_sample_BigWinCoins != null)
            {
                _sample_BigWinCoins.Loop();
            }
        }

        /// <summary>
        /// Runs the base stop first, then checks the same level and free-spin condition used at
        /// start, reading iCurrentCelebrationLevel after base.StopCelebrations has run.
        /// </summary>
        public override void StopCelebrations()
        {
            base.StopCelebrations();

            if (iCurrentCelebrationLevel >= 1 && !m_bDoingFreeSpins)
            {
                StopBigWinAnimation();
            }
        }

        private void StopBigWinAnimation()
        {
            if (_sprite_BigWinCoins != null)
            {
                _sprite_BigWinCoins.StopAnimation();
            }

            if (_sample_BigWinCoins != null)
            {
                _sample_BigWinCoins.Stop();
            }
        }

        /// <summary>
        /// The coin sprite is updated and drawn on every call once registered, whether or not it is
        /// animating, and it is drawn after the base content, so it appears on top.
        /// </summary>
        public override void DrawMainAreaCelebrations ()
        {
            base.DrawMainAreaCelebrations();
            if(_sprite_BigWinCoins != null)
            {
                _sprite_BigWinCoins.Update();
                _sprite_BigWinCoins.Draw();
            }
        }

        /// <summary>
        /// The m_bDoingFreeSpins parameter decides the free-spin music fade. After that, a
        /// counter-loop level starts the slot counter loop; any other level plays or loops the
        /// level's celebration sample.
        /// </summary>
        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            // Time is captured once so the dummy action below is queued from the moment the sound
            // starts.
            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (m_bDoingFreeSpins)
            {
                PlayFreeSpinsPayingOutSound();
            }

            if (IsCounterLoop(iCurrentCelebrationLevel))
            {
                PhantomSample pCounterLoop = GetCounterLoop(iCurrentCelebrationLevel);
                PhantomSample pCounterLoopStinger = GetStinger(iCurrentCelebrationLevel);

                // The counter loop starts only if both the loop controller and the level's loop
                // sample exist; a missing stinger is still passed through.
                if (m_pSlotCounterLoop != null && pCounterLoop != null)
                {
                    m_pSlotCounterLoop.Start(pCounterLoop, 
                                             pCounterLoopStinger,
                                             GetCounterLoopBeatTime(iCurrentCelebrationLevel));
                }
            }
            else
            {
                PhantomSample pCelebration = GetCelebrationSample(iCurrentCelebrationLevel);

                if (pCelebration != null)
                {
                    // bDoesBangupLoop chooses a one-shot play or a continuous loop of the
                    // celebration sample.
                    if (!bDoesBangupLoop) { pCelebration.Play(); }
                    else { pCelebration.Loop(); }

                    if (pSprite_BaseCountersController != null)
                    {
                        //these will still be running after being stopped in Set_Base Celebration
                        pSprite_BaseCountersController.ClearActionsQueue();
                        if(pSprite_BaseStingersController != null)
                        {
                            pSprite_BaseStingersController.ClearActionsQueue();
                        }

                        // The dummy action lasts fCountupDurations[iBangupSampleIndex], so the
                        // counters controller reports incomplete until the countup would end;
                        // StopCreditCounterLoop uses that to detect a countup cut short.
                        pSprite_BaseCountersController.QueueDummyAction(fTime, fCountupDurations[iBangupSampleIndex]);
                    }
                }
            }
        }

        public override void PlayFreeSpinsPayingOutSound()
        {
            // The countup volume is truncated to int before it is passed to the fade.
            FadeOutFreeSpinMusic(fFreeSpinsMusicFadeOutDuration, (int)GetFreeSpinMusicVolumeDuringCountup());
        }

        /// <summary>
        /// In free spins, fades the music back in; then stops the counter loop, fades out the
        /// bangup sample and may queue an end stinger.
        /// </summary>
        public override void StopCreditCounterLoop()
        {
            if (m_bDoingFreeSpins)
            {
                FadeInFreeSpinMusic(50.0f);
            }

            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (m_pSlotCounterLoop != null)
            {
                m_pSlotCounterLoop.Stop();
            }

            //sample in bangup
            PhantomSample pBangup = GetCelebrationSample(iCurrentCelebrationLevel);
            PhantomSample pBangupStinger = GetCelebrationStinger(iCurrentCelebrationLevel);
            if (pBangup != null)
            {
                // The bangup fades out unless trailing audio is enabled and the win amount has
                // finished adjusting, in which case it is left to play out.
                if (!playTrailingAudioForBangups || m_Accumulator_winAmount.IsAdjusting())
                {
                    pSprite_Timer.QueueFadeOutSound(fTime, fBangupFadeOutDuration, pBangup, false);
                }
            }

            //stinger played at the end of the bangup
            if (pSprite_BaseStingersController != null)
            {
                // The stinger is queued only while the counters controller still has its dummy
                // action, meaning the countup was stopped early, and while the stinger controller
                // is idle. The stinger's own dummy action then blocks a second stinger until its
                // length has elapsed.
                if (!pSprite_BaseCountersController.ActionsComplete() && pSprite_BaseStingersController.ActionsComplete())
                {
                    if (pBangupStinger != null)
                    {
                        pSprite_Timer.QueuePlaySound(fTime, pBangupStinger);
                        pSprite_BaseStingersController.QueueDummyAction(fTime, pBangupStinger.GetSampleLength());
                    }
                }
            }
        }

        /// <summary>
        /// Stops every sample in pSamples_BaseCounters; the media controller calls this after
        /// awarding the remaining credits of a countup that is still running.
        /// </summary>
        public void StopAllBangups()
        {
            if (pSamples_BaseCounters != null)
            {
                for (int i = 0; i < pSamples_BaseCounters.Length; i++)
                {
                    pSamples_BaseCounters[i].Stop();
                }
            }
        }
    }
}
