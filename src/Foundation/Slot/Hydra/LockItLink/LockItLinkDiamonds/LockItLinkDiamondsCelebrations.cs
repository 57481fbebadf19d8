/*
 * Extends the base slot celebrations so a lock-it feature can run its own win meter, big-win
 * frame, particles and bangup audio, including during free spins. Callers steer it through two
 * flags: bShouldCelebrateThisSpin zeroes the awarded total and skips particles, and
 * bIsCelebratingLockit makes the free-spin paths act like the base game. Sounds are queued on a
 * separate dummy sprite, which advances only when UpdateMainAreaParticleSystems updates it.
 * AddBigWinSamples and AddBigWinFrame supply the samples and frame sprite that the celebration and
 * stop paths use.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkDiamonds
{
    internal class LockItLinkDiamondsCelebrations : HydraSlotCelebrations
    {
		protected PhantomSample pSample_BigWin;
        protected PhantomSample pSample_Coins;
        /// <summary>
        /// Carries the queued big-win, coin and bangup sounds. KillBangup empties its whole queue.
        /// </summary>
        protected PhantomSprite pSprite_SoundDummy = new PhantomSprite();
		/// <summary>
		/// While true, HandleMainAreaParticles does not fade in the win amount and frame.
		/// </summary>
		private bool bDoingLockItFeature;
		private bool bIsCelebratingLockit;//We have to be celebrating the lockit feature even in free spins
        public PhantomSprite sprite_WinAmount = new PhantomSprite();
        public PhantomSprite sprite_BigWinFrame = new PhantomSprite();

        //Artistic Direction is to not have celebrations when the player's hearts are incremented on the main spin.
        private bool bShouldCelebrateThisSpin = true;

        public LockItLinkDiamondsCelebrations(bool showingCash) : base (showingCash)
        {
			bIsCelebratingLockit = false;
        }

        protected override void InitVariables()
        {
            base.InitVariables();
            // Replaces the accumulator with one bound to sprite_WinAmount. It must run after
            // base.InitVariables so that this accumulator is the one kept.
            m_Accumulator_winAmount = new CreditAccumulator(sprite_WinAmount);
        }

        public void SetShouldCelebrateThisSpin(bool bShouldWe)
        {
            bShouldCelebrateThisSpin = bShouldWe;
        }

        public override long AwardRemainingCredits()
        {
			// The base award runs whatever the flag says; only the returned total changes, so a
			// 500 award returns 0 when celebrations are off.
			long lTotalAward = base.AwardRemainingCredits();
            if (!bShouldCelebrateThisSpin)
            {
                lTotalAward = 0;
            }
            return lTotalAward;
        }


        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
			// A lock-it celebration during free spins passes false, so the base-game paying-out
			// sound is used: free spins true and lock-it true gives false.
			bool bShouldWe = m_bDoingFreeSpins && !bIsCelebratingLockit;
            base.PlayPayingOutSound(bShouldWe);
        }

        protected override void HandleMainAreaParticles()
        {
            // start particle animation                
            float timeMS = PhantomUtil.PhantomGetTimeMS();

            // Returns before anything is queued, so a suppressed spin gets no win-amount fade,
            // frame, sound or particles.
            if (!bShouldCelebrateThisSpin)
            {
                return;
            }

			// Particles play outside free spins, and during free spins only while a lock-it
			// celebration is running.
			if ( ShouldPlayCelebrationParticles() && pMainAreaAward_Sprite[iCurrentCelebrationLevel]!=null )
			{
				if(!bDoingLockItFeature)//DISABLE THIS DURING FEATURE, ONLY ENABLES AT END
				{
	                QueueFadeWinAmount(timeMS, 0, 1, 500);
	                sprite_BigWinFrame.QueueFade(timeMS, 0, 1, 500);
				}
                // The check uses the level's counter sample, but the sound played is
                // pSample_BigWin.
                if (GetCelebrationSample(iCurrentCelebrationLevel) != null)
                {
                    pSprite_SoundDummy.QueuePlaySound(timeMS, pSample_BigWin, true);
                }
                // cycle through qeue
                for (int i = 0; i < 200; i++)
                {
                    // Three restarts per pass, 2000 ms apart, over 200 passes: 600 restarts
                    // covering 1,200,000 ms. StopWinMeterCelebrations clears this queue.
                    pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(timeMS);
                    timeMS += 2000;
                    pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(timeMS);
                    timeMS += 2000;
                    pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(timeMS);
                    timeMS += 2000;
                }
            }
        }

		public void SetIsCelebratingLockit( bool bCelebrating )
		{
            bIsCelebratingLockit = bCelebrating;
        }

		private bool ShouldPlayCelebrationParticles()
		{
			return !m_bDoingFreeSpins || bIsCelebratingLockit;
		}

        public void PlayCoinSpray(float fTime)
        {
            // The level-1 main-area award sprite serves as the coin spray.
            pMainAreaAward_Sprite[1].QueueStartAnimation(fTime);
        }

        public void StopCoinSpray(float fTime)
        {
            pMainAreaAward_Sprite[1].QueueStopAnimation(fTime);
        }

        public void DrawWinMeterFont()
        {
            // The text follows the control sprite's fade, so it tracks the win amount's queued
            // fades.
            pSprite_WinAmount.SetFadeLevel(pSprite_WinAmountControl.GetFadeLevel());
            pSprite_WinAmount.SetText(HydraUtil.GetFormattedNumberStringFromPennies(
                                      m_Accumulator_winAmount.GetCurrentValue(), true,
                                      (m_iBetPerLine >= 100), true, 1, true));
            pSprite_WinAmount.Update();
            pSprite_WinAmount.Draw();
        }


        //This draws the win meter font even if not celebrating. This is for the LockItLinkDiamonds gameplay.
        public void RenderWinMeterFontUnconditionally()
        {
            // Forces full opacity on both the text and the frame, ignoring the control fade. The
            // frame is still drawn only by DrawWinMeterCelebrations.
            pSprite_WinAmount.SetFadeLevel(1f);
            sprite_BigWinFrame.SetFadeLevel(1f);
            pSprite_WinAmount.SetText(HydraUtil.GetFormattedNumberStringFromPennies(
                                      m_Accumulator_winAmount.GetCurrentValue(), true,
                                      (m_iBetPerLine >= 100), true, 1, true));
            pSprite_WinAmount.Update();
            pSprite_WinAmount.Draw();
        }



        public void HackAddToAccumulator(long credits, float fDuration, float fStartTime)
        {
            // Feeds the win meter directly. The accumulator counts up over fDuration starting at
            // fStartTime, and the text reads it on the next update or draw.
            m_Accumulator_winAmount.Add(credits, fDuration, fStartTime);
        }

		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
		{
			// iCelebrationLevel plays no part in the choice. iBangupSampleIndex's position within
			// iWinAmounts is scaled onto the counter samples: index 3 of 8 amounts with 4 samples
			// gives (int)(3/8f*4) = 1.
			if(pSamples_BaseCounters!=null)
			{
                //fancily differentiate the level of the running counter by the casino
                int iBangupSampleSelect = (int)(iBangupSampleIndex / (float)(iWinAmounts.Length) * pSamples_BaseCounters.Length);

                // An index out of range, a null entry or a missing array all give null.
                if (iBangupSampleSelect < pSamples_BaseCounters.Length && iBangupSampleSelect > -1 && pSamples_BaseCounters[iBangupSampleSelect] != null)
                {

                    return pSamples_BaseCounters[iBangupSampleSelect];
                }
			}
			return null;
		}


        //Meant to be called dynamically. Original argument abomination grody copied
		public float PlayBangupManually(long betAmount, long creditsWon, float fDelayBangupStart)
		{
			// Queues the counter sound at the delay and its stop at delay plus duration. It
			// returns that duration so the caller can time the matching count-up.
			float fDuration = GetCountupDuration(betAmount, creditsWon);
			PhantomSample pSample = GetCelebrationSample(iBangupSampleIndex);
			if(pSample!=null)
			{
				pSprite_SoundDummy.QueuePlaySound(HydraTime.Time + fDelayBangupStart, pSample);
				pSprite_SoundDummy.QueueStopSound(HydraTime.Time + fDelayBangupStart + fDuration, pSample);
			}
			return fDuration;
		}


		//Start and end Bangups manually. Other variations are complicated and probably broken
		public void KillBangup()
		{
			// Clearing the queue also drops any pending big-win or coin sounds. The current
			// counter sample is then stopped at once.
			pSprite_SoundDummy.ClearActionsQueue();
			if(GetCelebrationSample(iBangupSampleIndex)!=null)
			{
				pSprite_SoundDummy.QueueStopSound(HydraTime.Time, GetCelebrationSample(iBangupSampleIndex));
			}
		}



        protected override void StopWinMeterCelebrations()
        {
            // Queues are cleared before the fades are zeroed, so no pending fade can bring the
            // meter or frame back.
            pSprite_WinAmountControl.ClearActionsQueue();
            SetWinAmountFadeLevel(0);
            sprite_BigWinFrame.ClearActionsQueue();
            sprite_BigWinFrame.SetFadeLevel(0);

            // Only the first ten award sprites are checked, and null entries are skipped.
            for (int i = 0; i < 10; i++)
            {
                if (pMainAreaAward_Sprite[i] != null)
                {
                    pMainAreaAward_Sprite[i].ClearActionsQueue();
                    pMainAreaAward_Sprite[i].KillParticles();
                }
            }

            if (GetCelebrationSample(iCurrentCelebrationLevel) != null)
            {
                // Fades the big-win sound out over 250 ms.
                pSample_BigWin.SetFadeOut(250f);
            }

            if (pSample_Coins != null)
            {
                if (pSample_Coins.IsPlaying()) pSample_Coins.Stop();
            }

            base.StopWinMeterCelebrations();
        }

        public virtual void PlayCoinGemSound(float fTime, int iCelebrationLVL)
        {
            if (pSample_Coins != null)
            {
                    // The coin sound goes on the dummy's queue, so KillBangup cancels it if it has
                    // not started yet.
                    pSprite_SoundDummy.QueuePlaySound(fTime, pSample_Coins);
            }
        }

        public void AddBigWinSamples(PhantomSample pSample_BW, PhantomSample pSample_BW_Coins)
        {
            pSample_BigWin = pSample_BW;
            pSample_Coins = pSample_BW_Coins;
        }

        public void AddBigWinFrame(AnimatingAEComposition aeComp_BigWinBackground, PhantomPoint pPoint_BigWinBG)
        {
            // Replaces the empty frame sprite created when the field was initialized.
            sprite_BigWinFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_BigWinBackground, pPoint_BigWinBG, 0.0f); ;
        }

        protected override void UpdateMainAreaParticleSystems()
        {
            base.UpdateMainAreaParticleSystems();
            // The dummy's queued sounds advance only through this update.
            pSprite_SoundDummy.Update();
        }

        protected override void UpdateWinAmount()
        {
            if (pSprite_CelebrationCountup != null)
            {
                // The countup sprite and the win-amount sprite format the same accumulator value.
                // Each formatter gets a flag for whether the bet per line reaches 100, passed
                // inverted between them.
                pSprite_CelebrationCountup.SetText(PhantomSlotUtil.GetCreditsString(
                    m_Accumulator_winAmount.GetCurrentValue(),
                    SlotMachineDenominations.PENNY, m_bShowWinAsCash, false,
                    (m_iBetPerLine < 100), m_iBetPerLine));
            }
            if (pSprite_WinAmount != null)
            {
                pSprite_WinAmount.SetText(HydraUtil.GetFormattedNumberStringFromPennies(
                    m_Accumulator_winAmount.GetCurrentValue(), true,
                    (m_iBetPerLine >= 100), true, 1, true));
            }

            // Pulse scaling applies only while bPulsing is set and the modifier exists.
            if (pSinScaleMod != null && pSprite_WinAmount != null && bPulsing)
            {
                pSinScaleMod.Update(pSprite_WinAmount);
            }
        }

        public float GetCountupDurationAccessor(long totalWinAmount)
        {
            // Uses the current total bet, so a caller can size a count-up before starting it, for
            // example when feeding HackAddToAccumulator.
            return GetCountupDuration(GetTotalBetAmount(), totalWinAmount);
        }

        public void SetDoingLockItLinkFeature(bool bDoingLockItLink)
        {
            bDoingLockItFeature = bDoingLockItLink;
        }

        public void SetWinFontMidPositionDynamically(PhantomRect pRect_BigWin)
        {
            // The text and frame share the rect's center, so the frame stays aligned behind the
            // amount.
            pSprite_WinAmount.SetMidPosition(pRect_BigWin.Center());
            sprite_BigWinFrame.SetMidPosition(pRect_BigWin.Center());
        }

        public void SetPulseScaleOnWinFont(float fTime, float bottomScale, float topScale, float oscilationDuration, float delayBetweenPulses)
        {
            pSprite_WinAmount.SetPulseScale(fTime, bottomScale, topScale, oscilationDuration, delayBetweenPulses);
        }

        public void EndPulseScaleOnWinFont()
        {
            pSprite_WinAmount.EndPulseScale(1f);
        }

        //Just like the overridden base method, but treats a lockit celebration during free spins like the base game
        public override void StopCreditCounterLoop()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            // Free-spin music and stinger handling runs only when no lock-it celebration is in
            // progress; otherwise the base-game bangup and stinger path runs.
            bool bShouldDoFreeSpinsSounds = m_bDoingFreeSpins && !bIsCelebratingLockit;
            if (m_pSlotCounterLoop != null)
            {
                // The counter loop stops in both branches.
                m_pSlotCounterLoop.Stop();
            }

            if (bShouldDoFreeSpinsSounds)
            {
                if (pSprite_FreeSpinMusicController != null && pSprite_FreeSpinCounterController != null)
                {
                    FadeOutFreeSpinMusicCounter(500f);

                    if (pSample_FreeSpinsStinger != null && pSprite_FreeSpinStingerController != null)
                    {
                        // The stinger is queued 250 ms out, and only when its controller is idle,
                        // so repeated calls do not stack stingers.
                        if (pSprite_FreeSpinStingerController.ActionsComplete())
                        {
                            // we play a modern stinger now so we don't need to reset back to the original
                            pSprite_FreeSpinStingerController.QueuePlaySound(fTime  + 250f, pSample_FreeSpinsStinger);
                        }
                    }
                }
            }
            else
            {
                if (pSprite_BaseCountersController != null)
                {
                    PhantomSample pSample_Bangup = GetCelebrationSample(iCurrentCelebrationLevel);
                    PhantomSample pSample_Stinger = GetCelebrationStinger(iCurrentCelebrationLevel);
                    if (pSample_Bangup != null)
                    {
                        // Fades the bangup when trailing audio is off or the count-up is still
                        // running. Otherwise a finished bangup is left to play out.
                        if (!playTrailingAudioForBangups || m_Accumulator_winAmount.IsAdjusting())
                        {
                            pSprite_Timer.QueueFadeOutSound(fTime, fBangupFadeOutDuration, pSample_Bangup);
                        }
                    }

                    // The stinger plays only while the counters controller is busy and the
                    // stingers controller is idle.
                    if (pSprite_BaseStingersController != null && 
                        !pSprite_BaseCountersController.ActionsComplete() &&
                        pSprite_BaseStingersController.ActionsComplete() && 
                        pSample_Stinger != null)
                    {
                        pSprite_Timer.QueuePlaySound(fTime, pSample_Stinger);
                        // A dummy action lasting the sample's length keeps the stingers controller
                        // busy, so a second call in that window plays no second stinger.
                        pSprite_BaseStingersController.QueueDummyAction(fTime, pSample_Stinger.GetSampleLength());
                    }
                }
            }
        }

        public override void DrawWinMeterCelebrations()
        {
            // Drawn before the base, so anything the base draws appears over the frame.
            sprite_BigWinFrame.Update();
            sprite_BigWinFrame.Draw();
            base.DrawWinMeterCelebrations();
        }

    }


}
