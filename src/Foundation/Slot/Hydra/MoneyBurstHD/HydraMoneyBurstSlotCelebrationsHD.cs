/*
 * Runs a big-win celebration on top of the shared slot celebrations: an intro animation that hands
 * off to a looping one, a delayed fade-in of the win counter, and a repeating fireworks burst with
 * timed rocket and explosion sounds. AddTallyMeter must run before StartBigWinAnimation, because
 * the big-win sprites are used there without null checks. bDisplayingBigWin pairs
 * StartBigWinAnimation with StopMainAreaCelebrations. bFireworksPlaying lets Update restart the
 * fireworks each time their queued actions finish, until StopFireworks clears it. Update and
 * DrawMainAreaCelebrations tick and draw the three sprites after the base class does.
 */
using UnityEngine;
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurstHD
{
    public class HydraMoneyBurstSlotCelebrationsHD : HydraSlotCelebrations
    {
        /// <summary>
        /// Intro sprite built in AddTallyMeter; it stays at fade level 0 until StartBigWinAnimation
        /// queues it in.
        /// </summary>
        protected PhantomSprite pSprite_BigWin = null;
        protected PhantomSprite pSprite_BigWinLoop = null;
        
        //The fireworks that play after the big win animation
        protected PhantomSprite pSprite_Fireworks = null;
        
        //Samples, Bangup is the default sound to play when incrementing the win state counter
        protected PhantomSample pSample_Bangup = null;
        protected PhantomSample pSample_Stinger = null;
        protected PhantomSample pSample_BigWin = null;
        protected PhantomSample pSample_RocketLaunch = null;
        protected PhantomSample pSample_Explosion1 = null;
        protected PhantomSample pSample_Explosion2 = null;
        protected PhantomSample pSample_Explosion3 = null;

        /// <summary>
        /// Set by StartFireworks and cleared by StopFireworks and InitFireworks; Update reads it to
        /// decide whether a finished fireworks cycle is replayed.
        /// </summary>
        private bool bFireworksPlaying = false;
        protected int iBangupIndex = 0;
        /// <summary>
        /// True from StartBigWinAnimation until StopMainAreaCelebrations; a second start then
        /// changes nothing, and a stop with no start returns early.
        /// </summary>
        protected bool bDisplayingBigWin = false;

        public HydraMoneyBurstSlotCelebrationsHD(bool showingCash) : base(showingCash)
        {
        }

        protected override bool IsCounterLoop(int celebrationLevel)
        {
            // Every level reports a looping counter, and the loop sample is the bangup from
            // GetCelebrationSample whatever the level.
            return true;
        }

        protected override PhantomSample GetCounterLoop(int iCelebrationLevel)
        {
            return GetCelebrationSample(iCelebrationLevel);
        }

        /// <summary>
        /// Only index 1 is assigned here; the other entries of fThresholds are left as they are.
        /// </summary>
        protected override void InitThresholdLevels()
        {
            //Yep, the simple level one which is the actual winning of coins no matter how small.
            fThresholds[1] = 25.0f;
        }

        protected override PhantomSample GetCelebrationStinger(int iCelebrationLevel)
        {
            // The same stinger serves every level; it is null until SetStinger is called.
            return pSample_Stinger;
        }

        protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            // The level is ignored; the result is null until SetBangup supplies a sample.
            if (pSample_Bangup != null)
            {
                return pSample_Bangup;
            }

            return null;
        }

        public void SetBangup(PhantomSample pBangUp)
        {
            pSample_Bangup = pBangUp;
        }

        public void SetStinger(PhantomSample pStinger)
        {
            pSample_Stinger = pStinger;
        }

        public void SetBigWinSounds(PhantomSample pBigWin)
        {
            // A null argument is ignored, so an earlier big-win sound is kept, unlike SetBangup
            // and SetStinger, which store null as given.
            if (pBigWin != null)
            {
                pSample_BigWin = pBigWin;
            }
        }

        public virtual int GetPayoutLevel(long betAmount, long winAmount)
        {
            return GetPayoutThreshold(betAmount, winAmount);
        }

        protected override void HandleMainAreaCelebrations()
        {
            // During free spins the base main-area handling is skipped entirely.
            if (!m_bDoingFreeSpins)
            {
                base.HandleMainAreaCelebrations();
            }
        }

        public virtual float StartBigWinAnimation()
        {
            float fNow = PhantomUtil.PhantomGetTimeMS();

            // Already showing: returns the current time without queuing the animation or sound
            // again.
            if (bDisplayingBigWin)
            {
                return fNow;
            }


            if (pSample_BigWin != null)
            {
                pSample_BigWin.Play();
            }

            if (m_bDoingFreeSpins)
            {
                // The free-spin music fade here is undone in StopCreditCounterLoop, which restarts
                // it and sets volume back to 100.
                FadeOutFreeSpinMusic(150.000f, 25);
            }

            pSprite_BigWin.QueueFade(fNow, 1.000f, 0.000f);
            pSprite_BigWin.QueueStartAnimation(fNow);
            // The loop takes over at the moment the intro ends: with fNow 10000 and a 2000 ms
            // intro, the intro shows from 10000, hides at 12000, and the loop fades in and starts
            // at 12000.
            pSprite_BigWin.QueueFade(fNow + pSprite_BigWin.GetAnimatingComposition().GetAnimationDuration(), 0.000f, 0.000f);
            pSprite_BigWinLoop.QueueFade(fNow + pSprite_BigWin.GetAnimatingComposition().GetAnimationDuration(), 1.000f, 0.000f);
            pSprite_BigWinLoop.QueueStartAnimation(fNow + pSprite_BigWin.GetAnimatingComposition().GetAnimationDuration());


            // The counter and fireworks start a fixed 3000 ms after the start, whatever the intro
            // length; the caller receives this later time, not the start time.
            fNow += 3000.0f;

            //New BigWin Counter Object after animation completes!
            if (pSprite_CelebrationCountup != null)
            {
                // Earlier queued actions are cleared so they cannot run after this fade is queued.
                pSprite_CelebrationCountup.ClearActionsQueue();
                pSprite_CelebrationCountup.QueueFade(fNow, 0.000f, 1.000f, 250.000f);
            }

            StartFireworks(fNow);

            bDisplayingBigWin = true;
            return fNow;
        }

        protected virtual void StartFireworks(float fTime)
        {
            if (pSprite_Fireworks != null)
            {
                // Set before queuing so Update keeps replaying the cycle once it ends.
                bFireworksPlaying = true;

                pSprite_Fireworks.QueueFade(fTime, 1.000f, 0.000f);
                pSprite_Fireworks.QueueStartAnimation(fTime);

                // Timeline for start time T: launches at T, T+2900 and T+5900, each explosion 1170
                // ms after its launch, at T+1170, T+4070 and T+7070.
                pSprite_Fireworks.QueuePlaySound(fTime, pSample_RocketLaunch);
                pSprite_Fireworks.QueuePlaySound(fTime + 1170.000f, pSample_Explosion1);
                fTime += 2900.000f;
                pSprite_Fireworks.QueuePlaySound(fTime, pSample_RocketLaunch);
                pSprite_Fireworks.QueuePlaySound(fTime + 1170.000f, pSample_Explosion2);
                fTime += 3000.000f;
                pSprite_Fireworks.QueuePlaySound(fTime, pSample_RocketLaunch);
                pSprite_Fireworks.QueuePlaySound(fTime + 1170.000f, pSample_Explosion3);
            }
        }

        protected virtual void StopFireworks()
        {
            if (pSprite_Fireworks != null)
            {
                float fNow = PhantomUtil.PhantomGetTimeMS();


                bFireworksPlaying = false;
                // Clearing the queue drops launches and explosions not yet fired; the 150 ms
                // fade-outs below cover sounds already playing.
                pSprite_Fireworks.ClearActionsQueue();
                pSprite_Fireworks.QueueStopAnimation(fNow);
                pSprite_Fireworks.QueueFade(fNow, 0.000f, 0.000f);

                pSample_RocketLaunch.SetFadeOut(150.000f);
                pSample_Explosion1.SetFadeOut(150.000f);
                pSample_Explosion2.SetFadeOut(150.000f);
                pSample_Explosion3.SetFadeOut(150.000f);

            }

        }

        public override void StopCreditCounterLoop()
        {
            base.StopCreditCounterLoop();

            // Outside free spins this stops leftover free-spin music, clears the timer sprite's
            // queue, and swaps a still-playing bangup for the stinger.
            if (!m_bDoingFreeSpins)
            {
                
                if (pSample_FreeSpinsMusic != null && pSample_FreeSpinsMusic.IsPlaying())
                {
                    pSample_FreeSpinsMusic.Stop();
                }

                if (GetCelebrationSample(iCurrentCelebrationLevel) != null)
                {
                    if (!pSprite_Timer.ActionsQueueEmpty())
                    {
                        pSprite_Timer.ClearActionsQueue();
                    }

                    // The stinger plays only if the bangup was still sounding when the counter
                    // stopped.
                    if (GetCelebrationSample(iCurrentCelebrationLevel).IsPlaying())
                    {
                        GetCelebrationSample(iCurrentCelebrationLevel).Stop();

                        if (GetCelebrationStinger(iCurrentCelebrationLevel) != null)
                        {
                            GetCelebrationStinger(iCurrentCelebrationLevel).Play();
                        }

                    }
                }

            }
            else
            {
                // In free spins the music is restarted and brought back to full volume after the
                // big-win fade.
                StartFreeSpinMusic();

                //Revert back our freespins music
                if (pSample_FreeSpinsMusic != null)
                {
                    pSample_FreeSpinsMusic.SetVolume(100.000f);
                }
            }

        }

        protected override void StopMainAreaCelebrations()
        {
            float fNow = PhantomUtil.PhantomGetTimeMS();

            // Without a big win there is nothing to hide; StopFireworks is skipped as well.
            if (!bDisplayingBigWin)
            {
                return;
            }

            if (pSample_BigWin != null)
            {
                if (pSample_BigWin.IsPlaying())
                {
                   pSample_BigWin.Stop();
                }
                
            }

            pSprite_BigWin.ClearActionsQueue();
            pSprite_BigWin.QueueStopAnimation(fNow + 0.00f);
            pSprite_BigWin.QueueFade(fNow + 0.00f, 0.000f, 0.000f);

            pSprite_BigWinLoop.ClearActionsQueue();
            pSprite_BigWinLoop.QueueStopAnimation(fNow + 0.00f);
            pSprite_BigWinLoop.QueueFade(fNow + 0.00f, 0.000f, 0.000f);

            // The counter fades out 500 ms after the big-win sprites vanish.
            fNow += 500.000f;

            if (pSprite_CelebrationCountup != null)
            {
                pSprite_CelebrationCountup.ClearActionsQueue();
                pSprite_CelebrationCountup.QueueFade(fNow + 0.00f, 1.000f, 0.000f, 250.000f);
            }

            bDisplayingBigWin = false;

            // Clears bFireworksPlaying, so Update stops restarting the fireworks.
            StopFireworks();

        }

        public virtual void InitFireworks(AssetMap assetMap)
        {
            bFireworksPlaying = false;
            if (assetMap != null)
            {
                // The map must be a HydraMoneyBurstAssetMapHD; it supplies the particle effect and
                // all four fireworks sounds.
                HydraMoneyBurstAssetMapHD fireworksAssoc = (assetMap as HydraMoneyBurstAssetMapHD);

                pSprite_Fireworks = new PhantomSprite(fireworksAssoc.pParticle_CoinBurst);
                pSprite_Fireworks.SetMidPosition(0.500000f, 0.500000f);
                // Hidden until StartFireworks queues it in at fade level 1.
                pSprite_Fireworks.SetFadeLevel(0.000000f);

                //Grab our assetMap and get our fireworks sounds
                pSample_RocketLaunch = fireworksAssoc.pSample_RocketLaunch;
                pSample_Explosion1 = fireworksAssoc.pSample_Explosion1;
                pSample_Explosion2 = fireworksAssoc.pSample_Explosion2;
                pSample_Explosion3 = fireworksAssoc.pSample_Explosion3;

            }
        }

        public void AddTallyMeter(AnimatingAEComposition ae_BigWin_Intro, AnimatingAEComposition ae_BigWin_Loop)
        {
            // Both sprites start invisible at screen centre; the intro's animation duration later
            // decides when the loop takes over.
            pSprite_BigWin = new PhantomSprite(ae_BigWin_Intro);
            pSprite_BigWin.SetFadeLevel(0.000f);
            pSprite_BigWin.SetMidPosition(0.5f, 0.5f);

            pSprite_BigWinLoop = new PhantomSprite(ae_BigWin_Loop);
            pSprite_BigWinLoop.SetMidPosition(0.5f, 0.5f);
            pSprite_BigWinLoop.SetFadeLevel(0.000f);
        }

        public override void DrawMainAreaCelebrations()
        {
            //Do the standard Draws in HydraSlotCelebrations class.
            base.DrawMainAreaCelebrations();

            // Drawn after the base celebrations, in the order intro, loop, fireworks.
            if (pSprite_BigWin != null)
            {
                pSprite_BigWin.Draw();
            }

            if (pSprite_BigWinLoop != null)
            {
                pSprite_BigWinLoop.Draw();
            }

            if (pSprite_Fireworks != null)
            {
                pSprite_Fireworks.Draw();
            }
        }

        public override void Update()
        {
            base.Update();

            if (pSprite_BigWin != null)
            {
                pSprite_BigWin.Update();
            }

            if (pSprite_BigWinLoop != null)
            {
                pSprite_BigWinLoop.Update();
            }

            if (pSprite_Fireworks != null)
            {
                pSprite_Fireworks.Update();
                // When the last queued action is done (the final explosion at T+7070), a new cycle
                // starts at the current time while bFireworksPlaying holds, giving a continuous
                // display.
                if (pSprite_Fireworks.ActionsComplete())
                {
                    //fireworks always repeat when they are supposed to be playing, which is anytime in BigWin CA.
                    if (bFireworksPlaying)
                    {
                        StartFireworks(PhantomUtil.PhantomGetTimeMS());
                    }
                }
            }
        }

    }
}
