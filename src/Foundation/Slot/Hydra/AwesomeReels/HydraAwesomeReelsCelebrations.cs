using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.AwesomeReels
{
    public class HydraAwesomeReelsCelebrations : HydraSlotCelebrations
    {
        protected bool bImmediatePayout = false;

        protected PhantomSprite pSprite_BigWin = new PhantomSprite();
        protected PhantomSprite pSprite_BigWinCoinSpray = new PhantomSprite();
        protected PhantomSprite pSprite_BigWinSparkle = new PhantomSprite();
        protected PhantomSprite pSprite_Winning = new PhantomSprite();
        protected PhantomSprite pSprite_WinningExit = new PhantomSprite();
        protected PhantomSprite pSprite_WinningCoinSpray = new PhantomSprite();

        protected PhantomSample pSample_BigWinVoice = new PhantomSample();
        protected PhantomSample pSample_WinningVoice = new PhantomSample();
        protected PhantomSample pSample_BigWinIntro = new PhantomSample();

        // Constructors.
        public HydraAwesomeReelsCelebrations(bool showingCash) : base(showingCash) { }
        public void InitializeBigWinCelebration(PhantomParticleSystem pPart_BigWin, PhantomParticleSystem pPart_BigWinCoinSpray, PhantomSample pSample_BigWinIntroInput, PhantomSample pSample_BigWin)
        {
            if (pPart_BigWin != null)
            {
                pSprite_BigWin.CreateFromParticleSystem( pPart_BigWin );
                pSprite_BigWin.SetFadeLevel( 0.0f );
                pSprite_BigWin.SetMidPosition( 0.5f, 0.5f );
            }

            if (pPart_BigWinCoinSpray != null)
            {
                pSprite_BigWinCoinSpray.CreateFromParticleSystem( pPart_BigWinCoinSpray );
                pSprite_BigWinCoinSpray.SetFadeLevel( 0.0f );
                pSprite_BigWinCoinSpray.SetMidPosition( 0.5f, 0.5f );
            }

            if (pSample_BigWin != null)
            {
                // Null inputs leave the default empty sample in place, so later Play and Stop
                // calls always have an object to act on.
                pSample_BigWinVoice = pSample_BigWin;
            }

            if (pSample_BigWinIntroInput != null)
            {
                pSample_BigWinIntro = pSample_BigWinIntroInput;
            }
        }

        public void InitializeWinningCelebration(AnimatingAEComposition pAEComp_Winning, AnimatingAEComposition pAEComp_WinningExit, PhantomParticleSystem pPart_WinningCoinSpray, PhantomParticleSystem pPart_BigWinSparkles, PhantomSample pSample_Winning)
        {
            if (pPart_BigWinSparkles != null)
            {
                pSprite_BigWinSparkle.CreateFromParticleSystem( pPart_BigWinSparkles );
                pSprite_BigWinSparkle.SetMidPosition( 0.5f, 0.5f );
            }

            if (pAEComp_Winning != null)
            {
                pSprite_Winning.CreateFromAnimatingAEComposition( pAEComp_Winning );
                pSprite_Winning.SetFadeLevel( 0.0f );
                pSprite_Winning.SetMidPosition( 0.5f, 0.5f );

                // Layer 8 of the Winning composition is replaced by the sparkle sprite, which is
                // why the sparkle sprite is neither updated nor drawn directly in this class.
                pSprite_Winning.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite( 8, pSprite_BigWinSparkle, false );
            }

            if (pAEComp_WinningExit != null)
            {
                pSprite_WinningExit.CreateFromAnimatingAEComposition( pAEComp_WinningExit );
                pSprite_WinningExit.SetFadeLevel( 0.0f );
                pSprite_WinningExit.SetMidPosition( 0.5f, 0.5f );
            }

            if (pPart_WinningCoinSpray != null)
            {
                pSprite_WinningCoinSpray.CreateFromParticleSystem( pPart_WinningCoinSpray );
                pSprite_WinningCoinSpray.SetFadeLevel( 0.0f );
                pSprite_WinningCoinSpray.SetMidPosition( 0.5f, 0.5f );
            }

            if (pSample_Winning != null)
            {
                pSample_WinningVoice = pSample_Winning;
            }
        }

        // Methods

        // Override update to include the celebration sprites.
        public override void Update()
        {
            base.Update(); // Base update first.

            pSprite_Winning.Update();
            pSprite_WinningExit.Update();
            pSprite_WinningCoinSpray.Update();

            pSprite_BigWin.Update();
            pSprite_BigWinCoinSpray.Update();
        }

        // Override draw to include the celebration sprites.
        public override void DrawMainAreaCelebrations()
        {
            base.DrawMainAreaCelebrations();

            // Draw everything after base.
            pSprite_Winning.Draw();
            pSprite_WinningExit.Draw();
            pSprite_WinningCoinSpray.Draw();

            pSprite_BigWin.Draw();
            pSprite_BigWinCoinSpray.Draw();
        }

        // Start the celebrations.
        protected override void HandleMainAreaParticles() // HAVEW TO USE OVERRIDE KEYWORD SINCE CALLED FROM BASE
        {
            float currentMS = PhantomUtil.PhantomGetTimeMS();

            // Separated this from the base class.
            base.HandleMainAreaParticles();

            // Level 1 plays the Winning composition for 3 seconds, then cross-fades it out while
            // the exit composition fades in. Level 2 uses the big win sprites with no timed exit.
            // With an immediate payout neither level queues anything here.
            if (iCurrentCelebrationLevel == 1 && !bImmediatePayout)
            {
                pSample_BigWinIntro.Play();
                pSample_WinningVoice.Play();

                pSprite_Winning.QueueFade( currentMS, 0.0f, 1.0f, 1.0f );
                pSprite_WinningCoinSpray.QueueFade( currentMS, 0.0f, 1.0f, 1.0f );

                pSprite_BigWinSparkle.QueueStartAnimation( currentMS );
                pSprite_Winning.QueueStartAnimation( currentMS );
                pSprite_WinningCoinSpray.QueueStartAnimation( currentMS );

                // All actions after this point are queued at start time plus 3000 ms, so they run
                // after the intro animation rather than at once.
                currentMS += 3000.0f;

                pSprite_Winning.QueueStopAnimation( currentMS );
                pSprite_Winning.QueueFade( currentMS, 1.0f, 0.0f, 1.0f );

                pSprite_WinningExit.QueueStartAnimation( currentMS );
                pSprite_WinningExit.QueueFade( currentMS, 0.0f, 1.0f, 1.0f );
            }
            else if (iCurrentCelebrationLevel == 2 && !bImmediatePayout)
            {
                pSample_BigWinIntro.Play();
                pSample_BigWinVoice.Play();

                pSprite_BigWin.QueueFade( currentMS, 0.0f, 1.0f, 1.0f );
                pSprite_BigWinCoinSpray.QueueFade( currentMS, 0.0f, 1.0f, 1.0f );

                pSprite_BigWin.QueueStartAnimation( currentMS );
                pSprite_BigWinCoinSpray.QueueStartAnimation( currentMS );
            }
        }

        public override void StopCelebrations()
        {
            base.StopCelebrations();

            float currentMS = PhantomUtil.PhantomGetTimeMS();

            // Must mirror the level and immediate-payout checks in HandleMainAreaParticles, so
            // only the sprites that were queued there are cleared and hidden.
            if (iCurrentCelebrationLevel == 1 && !bImmediatePayout)
            {
                pSample_BigWinIntro.Stop();

                // Clearing the queue first drops pending timed actions, such as the delayed exit
                // fade, so they cannot bring a sprite back after this stop.
                pSprite_Winning.ClearActionsQueue();
                pSprite_WinningExit.ClearActionsQueue();
                pSprite_WinningCoinSpray.ClearActionsQueue();
                pSprite_BigWinSparkle.ClearActionsQueue();

                pSprite_Winning.SetFadeLevel( 0.0f );
                pSprite_WinningExit.SetFadeLevel( 0.0f );
                pSprite_WinningCoinSpray.SetFadeLevel( 0.0f );

                pSprite_Winning.QueueStopAnimation( currentMS );
                pSprite_WinningExit.QueueStopAnimation( currentMS );
                pSprite_WinningCoinSpray.QueueStopAnimation( currentMS );
                pSprite_BigWinSparkle.QueueStopAnimation( currentMS );
            }
            else if (iCurrentCelebrationLevel == 2 && !bImmediatePayout)
            {
                pSample_BigWinIntro.Stop();

                pSprite_BigWin.ClearActionsQueue();
                pSprite_BigWinCoinSpray.ClearActionsQueue();

                pSprite_BigWin.SetFadeLevel( 0.0f );
                pSprite_BigWinCoinSpray.SetFadeLevel( 0.0f );

                pSprite_BigWin.QueueStopAnimation( currentMS );
                pSprite_BigWinCoinSpray.QueueStopAnimation( currentMS );
            }
        }

        public void SetImmediatePayout(bool bInput)
        {
            bImmediatePayout = bInput;
        }

        // Sound management
        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            // Awesome Reels has no free spin soundtrack, so we will
            // fade out any soundtrack that may be playing.
            if (m_bDoingFreeSpins == true)
            {
                // GetFreeSpinMusicVolumeDuringCountup returns 0, so the free-spin music fades
                // fully out over 500 ms.
                FadeOutFreeSpinMusic( 500.0f, (int)GetFreeSpinMusicVolumeDuringCountup() );
            }

            // Skip free spin check because Awesome Reels is custom.
            base.PlayPayingOutSound( false );
        }

        // Get the counter loop (always includes the coin dispenser loop)
        protected override PhantomSample GetCounterLoop(int iCelebrationLevel)
        {
            return GetCelebrationSample( iCelebrationLevel );
        }

        // Get the stinger that should be played when counting down
        protected override PhantomSample GetStinger(int iCelebrationLevel)
        {
            return GetCelebrationStinger( iCelebrationLevel );
        }

        // Always just bring the base music back up to max.
        public override float GetFreeSpinMusicVolumeDuringCountup()
        {
            return 0.0f;
        }

        // Override to get coin dispenser duration
        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            // Adjust the bangup sample based on the user's linebet
            long iPayout = (long)((totalWinAmount / GetTotalBetAmount()));
            // The loop below overwrites this only when the payout reaches some threshold, so a
            // payout under every entry in iWinAmounts stays at index 0.
            iBangupSampleIndex = 0;

            // Find the first elevator that is this level or smaller. (starting from the top)
            // - It is possible that it will fail to find a level and will remain set to the bottom level
            for ( int aSampleIndex = iWinAmounts.Length - 1; aSampleIndex >= 0; --aSampleIndex )
            {
                if (iPayout >= iWinAmounts[aSampleIndex])
                {
                    iBangupSampleIndex = aSampleIndex;
                    break;
                }
            }

            // Make the pay win level > 1 things in 'higher' levels if the user has bet max.
            if (betAmount > GetTotalMaxBet()*(2.0f/3.0f))
            {
                iBangupSampleIndex++;
            } // Make the pay win level > 1 things in 'lower' levels if the user has bet the minimum.
            else if (betAmount < GetTotalMaxBet()*(1.0f/3.0f))
            {
                iBangupSampleIndex--;
            }

            // Make sure we don't go above/below the available payout samples.
            if (iBangupSampleIndex <= 0)
            {
                iBangupSampleIndex = 0;
            }
            else if (iBangupSampleIndex > iWinAmounts.Length-1)
            {
                iBangupSampleIndex = iWinAmounts.Length-1;
            }

            // Set the sound duration.
            fCurrentCountUpDuration = fCountupDurations[iBangupSampleIndex];

            return fCurrentCountUpDuration;
        }

        // Override to iterate the win sound
        public override void StopCreditCounterLoop()
        {
            float currentMS = PhantomUtil.PhantomGetTimeMS();

            if (m_pSlotCounterLoop != null)
            {
                m_pSlotCounterLoop.Stop();
            }

            // Do a fade in for free spin music when we stop the counter loop.
            if (m_bDoingFreeSpins == true)
            {
                FadeInFreeSpinMusic( 500.0f );
            }

            if (pSprite_BaseCountersController != null)
            {
                PhantomSample thisSample = GetCelebrationSample( iCurrentCelebrationLevel );
                PhantomSample thisStinger = GetCelebrationStinger( iCurrentCelebrationLevel );

                if (thisSample != null)
                {
                    // Fade out the bangup unless trailing audio is kept and the counter has finished adjusting.
                    if (playTrailingAudioForBangups == false || m_Accumulator_winAmount.IsAdjusting() == true)
                    {
                        pSprite_Timer.QueueFadeOutSound( currentMS, fBangupFadeOutDuration, thisSample, false );
                    }
                }

                if (pSprite_BaseStingersController != null)
                {
                    // The stinger plays only while the counter actions are still running and no
                    // stinger is already active.
                    if (!pSprite_BaseCountersController.ActionsComplete() && pSprite_BaseStingersController.ActionsComplete())
                    {
                        if (thisStinger != null)
                        {
                            pSprite_Timer.QueuePlaySound( currentMS, thisStinger );

                            // Use stingers are non looping audio action in any case.
                            pSprite_BaseStingersController.QueueDummyAction( currentMS, thisStinger.GetSampleLength() );
                        }
                    }
                }
            }
        }
    }
}
