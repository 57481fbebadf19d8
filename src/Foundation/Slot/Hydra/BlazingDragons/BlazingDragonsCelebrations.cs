/*
 * Adapts the shared slot celebrations to this game. It changes the win meter text, free-game
 * music, paying-out sound and credit-counter stop, and adds public entry points for starting and
 * stopping GIG bang-ups and for adding pick credits to the meter. PlayBangupsForGIG stores the
 * payout level in iCurrentCelebrationLevel. StopBangupsForGIG and StopCreditCounterLoop read that
 * same field, so they act on whichever level was chosen most recently.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BlazingDragons
{
	public class BlazingDragonsCelebrations : HydraSlotCelebrations
	{
		public BlazingDragonsCelebrations(bool showingCash) : base(showingCash)
		{
		}

		/// <summary>
		/// Public wrapper that passes its inputs straight to the protected GetCountupDuration.
		/// </summary>
		public float GetCountupDurationPublic(long betAmount,long totalWinAmount)
		{
			return GetCountupDuration(betAmount, totalWinAmount);
		}

		protected override void UpdateWinAmount()
		{
			if(pSprite_WinAmount != null)
				pSprite_WinAmount.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_Accumulator_winAmount.GetCurrentValue(),true,m_iBetPerLine >= 100 ,true,1,true));
		}

		/// <summary>
		/// Feeds credits into the win accumulator so they count up over the given duration from
		/// startTime. It starts no celebration sound.
		/// </summary>
		public void AddPickemCreditsToDashboard(long credits, float duration, float startTime)
		{
			AddToAccumulator(credits, duration, startTime);
		}

		/// <summary>
		/// Hides the meter by setting its fade level to zero and then clears the accumulator,
		/// without calling the base version.
		/// </summary>
		public override void ResetWinAmount()
		{
			SetWinAmountFadeLevel(0.0f);
			m_Accumulator_winAmount.Reset();
		}

		public override void StartFreeSpinMusic()
		{
			// Sound track starts when entering free games and not when the first free game starts
            
			if(pSample_FreeSpinsCounter != null && !pSample_FreeSpinsCounter.IsPlaying(0)) 
			{
				// The loop starts only if the sample is not already playing, so a second call
				// while the track runs leaves it alone.
				pSample_FreeSpinsCounter.Loop(0f);
				pSample_FreeSpinsCounter.SetVolume(1f);
			}
		}

		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			// Counter-loop levels hand their loop sample, end stinger and beat time to
			// m_pSlotCounterLoop. Other levels play their celebration sample directly, once or
			// looped depending on bDoesBangupLoop.
			if (IsCounterLoop(iCurrentCelebrationLevel))
			{
				PhantomSample loopPayingOutSample = GetCounterLoop(iCurrentCelebrationLevel);
				PhantomSample stingerSample = GetStinger(iCurrentCelebrationLevel);

				if (m_pSlotCounterLoop != null && loopPayingOutSample != null)
				{
					m_pSlotCounterLoop.Start(
		 			   loopPayingOutSample,					// sample to play
					   stingerSample,    					// sample to play at the end of the payline.  Not looped.
					   GetCounterLoopBeatTime(iCurrentCelebrationLevel));
				}
			}
			else
			{
				PhantomSample celebrationSample = GetCelebrationSample(iCurrentCelebrationLevel);

				if (celebrationSample != null)
				{
					if(!bDoesBangupLoop)
					{
						celebrationSample.Play();
					}
					else
					{
						celebrationSample.Loop();
					}

					if (pSprite_BaseCountersController != null)
					{
						pSprite_BaseCountersController.ClearActionsQueue();

						if (pSprite_BaseStingersController != null)
						{
							pSprite_BaseStingersController.ClearActionsQueue();
						}

						// After both queues are cleared, a dummy action lasting the count-up time
						// is queued. StopCreditCounterLoop checks whether this action has finished
						// to tell whether the count-up was cut short.
						pSprite_BaseCountersController.QueueDummyAction(fCurrentTime, fCountupDurations[iBangupSampleIndex]);
					}
				}
			}
		}

		public void PlayBangupsForGIG(long betAmount, long credits)
		{
			iCurrentCelebrationLevel = GetPayoutThreshold(betAmount, credits);

			lPrePayOffset = 0;

			if (GetShowCelebrations())
			{
				HandleMainAreaCelebrations();
				HandleWinMeterCelebrations();
			}

			// The paying-out sound plays even when celebrations are hidden, with false passed as
			// the free-spin flag.
			PlayPayingOutSound(false);
		}

		public void StopBangupsForGIG()
		{
			PhantomSample celebrationSample = GetCelebrationSample(iCurrentCelebrationLevel);
			if (celebrationSample != null)
				celebrationSample.Stop();
		}

		public override void StopCreditCounterLoop()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			if (m_pSlotCounterLoop != null)
			{
				m_pSlotCounterLoop.Stop();
			}

			if (pSprite_BaseCountersController != null)
			{
				PhantomSample celebrationSample = GetCelebrationSample(iCurrentCelebrationLevel);
				PhantomSample celebrationStinger = GetCelebrationStinger(iCurrentCelebrationLevel);

				// The bang-up fades out unless trailing audio is enabled and the accumulator has
				// already finished counting.
				if (celebrationSample != null
				    && (!playTrailingAudioForBangups || m_Accumulator_winAmount.IsAdjusting()))
				{
						pSprite_Timer.QueueFadeOutSound(
							fCurrentTime,		
							fBangupFadeOutDuration,
							celebrationSample,		// Sample to stop
							false);
				}

				if (pSprite_BaseStingersController != null)
				{
					// A stinger plays only while the count-up dummy action is still running and no
					// earlier stinger is still timing out. Queuing a dummy action of the stinger's
					// length blocks a second stinger until this one ends.
					if (!pSprite_BaseCountersController.ActionsComplete())
					{
						if (pSprite_BaseStingersController.ActionsComplete())
						{
							if (celebrationStinger != null)
							{
								pSprite_Timer.QueuePlaySound(fCurrentTime, celebrationStinger);
								pSprite_BaseStingersController.QueueDummyAction(fCurrentTime, celebrationStinger.GetSampleLength());
							}
						}
					}
				}
			}
		}
	}
}
