/*
 * Runs the Nine Suns win celebrations on top of HydraSlotCelebrations. It adds a big-win graphic
 * sprite and big-win and bangup sounds supplied through SetBangup. A private sprite,
 * soundTimerSprite, serves as a timed sound queue. PlayPayingOutSound starts the count-up audio by
 * mode and celebration level, and StopCreditCounterLoop ends it. Queued sounds only fire because
 * Update ticks soundTimerSprite. AddBigWinGraphic must run before HandleMainAreaTextures, which
 * reads the graphic's animation duration without a null check.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.NineSuns
{
	public class NineSunsCelebrations : HydraSlotCelebrations
	{
		/// <summary>
		/// Never drawn; it exists only to hold timed sound actions, which run when Update calls its
		/// Update.
		/// </summary>
		private PhantomSprite soundTimerSprite;
		
		private PhantomSprite pSprite_BigWin_Graphic;
    	protected PhantomSample pSample_BigWin;
        protected PhantomSample pSample_BigWinMusicLoop;
        protected PhantomSample pSample_BangupLoop;
        protected PhantomSample pSample_BangupStinger;
		
		/// <summary>
		/// Enables the counter loop mode that PlayPayingOutSound checks through IsCounterLoop.
		/// </summary>
		public NineSunsCelebrations(bool showingCash) : base(showingCash)
        {
			soundTimerSprite = new PhantomSprite();
		    SetUsesCounterloop(true);
        }
		
		/// <summary>
		/// Supplies the samples the sound queue uses; until it is called they are null, and the
		/// queue is handed null samples.
		/// </summary>
		public void SetBangup(PhantomSample BigWin, PhantomSample Loop, PhantomSample Stinger)
		{
			pSample_BigWin = BigWin;
			pSample_BangupLoop = Loop;
			pSample_BangupStinger = Stinger;
		}
		
		override public void InitFreeSpinSamples(PhantomSample pSample_FSMusic, PhantomSample pSample_Bangup, PhantomSample pSample_Stinger)
		{			
			base.InitFreeSpinSamples(pSample_FSMusic, pSample_Bangup, pSample_Stinger);
		}
		
		public void AddPickemCreditsToDashboard(long credits, float duration, float startTime)
		{
			AddToAccumulator(credits, duration, startTime);
		}
			
		/// <summary>
		/// Ends an accumulation by awarding whatever credits are still pending rather than
		/// discarding them.
		/// </summary>
		public void KillAccumulator()
		{
			AwardRemainingCredits();
		}
		
		/// <summary>
		/// In free spins this fades the counter music out over 500 ms. It queues the stinger 250 ms
		/// later, but only if the stinger controller has no unfinished actions, so stingers never
		/// stack. Otherwise it clears the sound queue first, so a bangup loop still pending from
		/// PlayPayingOutSound cannot start after the stop.
		/// </summary>
		override public void StopCreditCounterLoop()
		{
            float fTimeNow = PhantomUtil.PhantomGetTimeMS();
			
			if (m_pSlotCounterLoop != null)
			{
				m_pSlotCounterLoop.Stop();
			}
			
			// Counting up is finished, so stop the slot loop and fade stuff out...
            if (m_bDoingFreeSpins)
            {
				if (pSprite_FreeSpinMusicController != null && pSprite_FreeSpinCounterController != null)
				{
					FadeOutFreeSpinMusicCounter(500.0f);
				
					if (pSample_FreeSpinsStinger != null && pSprite_FreeSpinStingerController != null)
					{
						if (pSprite_FreeSpinStingerController.ActionsComplete())
						{
							pSprite_FreeSpinStingerController.QueuePlaySound(fTimeNow + 250.0f, pSample_FreeSpinsStinger, false);
						}
					}
				}
            }
            else
            {
				soundTimerSprite.ClearActionsQueue();
				soundTimerSprite.QueueStopSound(fTimeNow, pSample_BigWin);
				soundTimerSprite.QueueStopSound(fTimeNow, pSample_BangupLoop);
				soundTimerSprite.QueuePlaySound(fTimeNow, pSample_BangupStinger, false);
			
            }
		}
		
		/// <summary>
		/// Counter-loop levels of 1 or more play the big-win sample now and start the looping
		/// bangup 6000 ms later; level 0 starts the loop at once. Other levels play the level's
		/// celebration sample and hold the base counters controller busy for that count-up
		/// duration.
		/// </summary>
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			float fTimeNow = PhantomUtil.PhantomGetTimeMS();
			
			if (m_bDoingFreeSpins)
			{
				
				FadeInFreeSpinMusicCounter(50.0f);
				FadeOutFreeSpinMusic(500.0f, (int)GetFreeSpinMusicVolumeDuringCountup());
				
			}
			else if (IsCounterLoop(iCurrentCelebrationLevel))
			{
				if (iCurrentCelebrationLevel >= 1)
				{
				    soundTimerSprite.QueuePlaySound(fTimeNow, pSample_BigWin, false);
					soundTimerSprite.QueuePlaySound(fTimeNow + 6000.0f, pSample_BangupLoop, true);
				}
				else
				{
					soundTimerSprite.QueuePlaySound(fTimeNow, pSample_BangupLoop, true);
				}
			}
			else
			{
				// In the countup already here, so just play the sample
				PhantomSample pSoundCelebrate = GetCelebrationSample(iCurrentCelebrationLevel);
				
				if (pSoundCelebrate != null)
				{
					pSoundCelebrate.Play();
					
		            if (pSprite_BaseCountersController != null)
					{
						pSprite_BaseCountersController.ClearActionsQueue();
						
						if (pSprite_BaseStingersController != null)
						{
						    pSprite_BaseStingersController.ClearActionsQueue();
						}
						
						// The dummy action keeps the controller busy for
						// fCountupDurations[iBangupSampleIndex] ms, delaying anything queued after
						// it.
						pSprite_BaseCountersController.QueueDummyAction(fTimeNow, fCountupDurations[iBangupSampleIndex]);
					}
				}
			}
		}
		
		protected override void HandleMainAreaTextures()
		{
			float fTimeNow = PhantomUtil.PhantomGetTimeMS();
			
			if (pSprite_CelebrationCountup != null)
			{
				pSprite_CelebrationCountup.ClearActionsQueue();
				// The count-up text is centred in celebration rectangle 2 and fits its width. Its
				// fade-in starts once the big-win animation's duration has passed, so the amount
				// appears as the animation ends.
				pSprite_CelebrationCountup.SetMidPosition(pList_CelebrationRects[2].Center());
				pSprite_CelebrationCountup.SetDrawWithinWidth(pList_CelebrationRects[2].w);
				pSprite_CelebrationCountup.QueueFade(fTimeNow + pSprite_BigWin_Graphic.GetAnimatingComposition().GetAnimationDuration(), 0.0f, 1.0f, 0.0f);
			}
		}
		
		protected override void HandleMainAreaCelebrations()
		{
			// Level 0 wins get no main-area celebration at all, neither the big-win animation nor
			// the base handling.
			if (iCurrentCelebrationLevel >= 1)
			{
				StartBigWinAnimation();
				
				base.HandleMainAreaCelebrations();
			}
		}
		
		protected override void HandleMainAreaParticles()
		{
			base.HandleMainAreaParticles();
		}
		
        /// <summary>
        /// The base stops first, then the big-win graphic fades out and its samples stop.
        /// </summary>
        public override void StopCelebrations()
        {
			base.StopCelebrations();
			
            StopBigWinAnimation();
            StopBigWinSamples();
        }
        
        protected override void StopMainAreaCelebrations()
        {
			float fTimeNow = PhantomUtil.PhantomGetTimeMS();
			
			if (pSprite_CelebrationCountup != null)
			{
				pSprite_CelebrationCountup.ClearActionsQueue();
				// A zero-length fade from 1 to 0 hides the count-up immediately.
				pSprite_CelebrationCountup.QueueFade(fTimeNow, 1.0f, 0.0f, 0.0f);
			}
        }
		
		protected virtual void StartBigWinAnimation()
        {
			float fTimeNow = PhantomUtil.PhantomGetTimeMS();
			
            if (pSample_BigWin != null)
            {
                pSample_BigWin.Play();
            }

            if (pSprite_BigWin_Graphic != null)
            {
                pSprite_BigWin_Graphic.QueueFade(fTimeNow, 0.0f, 1.0f, 0.0f);
                pSprite_BigWin_Graphic.QueueStartAnimation(fTimeNow);
            }
        }

        protected virtual void StopBigWinAnimation()
        {
			float fTimeNow = PhantomUtil.PhantomGetTimeMS();
			
            if (pSprite_BigWin_Graphic != null)
            {
                pSprite_BigWin_Graphic.QueueFade(fTimeNow, 1.0f, 0.0f, 0.0f);
            }
        }
		
		protected virtual void StopBigWinSamples()
		{
			if (pSample_BigWin != null)
			{
				pSample_BigWin.Stop();
			}
			
			if (pSample_BigWinMusicLoop != null)
			{
				pSample_BigWinMusicLoop.Stop();
			}
		}
        
        /// <summary>
        /// The sprite is centred at (0.5, 0.5) and starts at fade level 0, so it stays invisible
        /// until StartBigWinAnimation fades it in. Calling this again replaces the previous sprite.
        /// </summary>
        public virtual void AddBigWinGraphic(AnimatingAEComposition pTilemap)
        {
            pSprite_BigWin_Graphic = new PhantomSprite();
            pSprite_BigWin_Graphic.CreateFromAnimatingAEComposition(pTilemap);
            pSprite_BigWin_Graphic.SetMidPosition(new PhantomPoint(0.5f, 0.5f));
            pSprite_BigWin_Graphic.SetFadeLevel(0.0f);
        }
		
		public override void DrawMainAreaCelebrations()
		{
            // Drawn before the base draw call, so the base's main-area output is drawn on top of
            // the big-win graphic.
            if (pSprite_BigWin_Graphic != null)
            {
                pSprite_BigWin_Graphic.Update();
                pSprite_BigWin_Graphic.Draw();
            }
			
            base.DrawMainAreaCelebrations();
		}
		
		public override void Update()
		{
			base.Update();
			// Ticks the sound queue each frame; without this, sounds queued by PlayPayingOutSound
			// and StopCreditCounterLoop would never play or stop.
			soundTimerSprite.Update();
		}
	}
}
