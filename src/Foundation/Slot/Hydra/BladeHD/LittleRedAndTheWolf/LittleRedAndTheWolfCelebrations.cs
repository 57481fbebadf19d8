/*
 * Adjusts free-spin celebration audio: it chooses, per payout and per spin, whether the base class
 * gets a bangup and stinger sample, and plays or cuts them short when the credit counter is
 * stopped. The three samples passed to InitFreeSpinSamples are kept here so they can be handed to
 * the base class again with some of them set to null. Two flags share state across calls:
 * isStingerDone is set on PAYOUT and cleared on FINISHED_PAYOUT or after a click plays the
 * stinger, and bHasPlayedStinger allows one queued free-spin stinger per payout.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.LittleRedAndTheWolf
{
	public class LittleRedAndTheWolfCelebrations : HydraBladeSlotCelebrationsHD
	{

		#region Variables
		/// <summary>
		/// Reset in PlayPayingOutSound and set when HanfleStingerFS queues a stinger, so the
		/// stinger is queued at most once per payout.
		/// </summary>
		private bool bHasPlayedStinger;
		private PhantomSample pSample_JW_FSBangup;
		private PhantomSample pSample_JW_FreeSpinStingers;
		private PhantomSample pSample_JW_FreeSpinMusic;
		/// <summary>
		/// True between a PAYOUT event and FINISHED_PAYOUT; decides whether the next spin's stinger
		/// is cleared and whether a click plays it.
		/// </summary>
		private bool isStingerDone = false;
		#endregion

		public LittleRedAndTheWolfCelebrations(bool showingCash, bool countupFreeSpinsInstantly)
			: base(showingCash, countupFreeSpinsInstantly)
		{
		}

		public override void InitFreeSpinSamples(PhantomSample pSample_FSMusic, PhantomSample pSample_Bangup, PhantomSample pSample_Stinger)
		{
			pSample_JW_FSBangup = pSample_Bangup;
			pSample_JW_FreeSpinStingers = pSample_Stinger;
			pSample_JW_FreeSpinMusic = pSample_FSMusic;
			base.InitFreeSpinSamples(pSample_FSMusic, pSample_Bangup, pSample_Stinger);
		}

		/// <summary>
		/// Play stuff when there is a win
		/// </summary>
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			bHasPlayedStinger = false;
			if (m_bDoingFreeSpins)
			{
				if (0 == iCurrentCelebrationLevel)
				{
					// At celebration level 0 the base class gets both bangup and stinger; at
					// higher levels both are null, so the base class plays its own celebration
					// audio instead of these.
					base.InitFreeSpinSamples(pSample_JW_FreeSpinMusic, pSample_JW_FSBangup, pSample_JW_FreeSpinStingers);
				}
				else
				{
					base.InitFreeSpinSamples(pSample_JW_FreeSpinMusic, null, null);
				}
			}

			base.PlayPayingOutSound(m_bDoingFreeSpins);

			// Runs after the base call so the music fade applies to what the base class just
			// started; levels from BIG upward fade the free-spin music out.
			if (m_bDoingFreeSpins && pSample_FreeSpinsMusic != null && (iCurrentCelebrationLevel >= (int)HydraCelebrationLevel.BIG))
			{
				//fade out music for big and enormous
				FadeOutFreeSpinMusic(0f, 0);
			}
		}

		protected override void HandleSlotEvent(SlotEvent e)
		{
			if (e.eventType == SlotEventTypes.FINISHED_PAYOUT)
			{
				isStingerDone = false;
			}
			if (e.eventType == SlotEventTypes.PAYOUT)
			{
				isStingerDone = true;
			}
			// SPIN_STARTED and FREE_SPINS_ENDED do the same thing: if the payout stinger is
			// already marked done, the stinger is set to null so the next celebration does not
			// repeat it.
			if (e.eventType == SlotEventTypes.SPIN_STARTED)
			{
				if (this.m_bDoingFreeSpins)
				{
					if (this.isStingerDone)
					{
						SetFreeSpinStinger(null);
						base.InitFreeSpinSamples(pSample_JW_FreeSpinMusic, pSample_JW_FSBangup, null);   
					}
					else
					{
						SetFreeSpinStinger(pSample_JW_FreeSpinStingers);
						base.InitFreeSpinSamples(pSample_JW_FreeSpinMusic, pSample_JW_FSBangup, pSample_JW_FreeSpinStingers);
					}
				}
			}
			else if (e.eventType == SlotEventTypes.FREE_SPINS_ENDED)
			{
				if (this.m_bDoingFreeSpins)
				{
					if (this.isStingerDone)
					{
						SetFreeSpinStinger(null);
						base.InitFreeSpinSamples(pSample_JW_FreeSpinMusic, pSample_JW_FSBangup, null);   
					}
					else
					{
						SetFreeSpinStinger(pSample_JW_FreeSpinStingers);
						base.InitFreeSpinSamples(pSample_JW_FreeSpinMusic, pSample_JW_FSBangup, pSample_JW_FreeSpinStingers);
					}
				}
			}
				
			// Runs last so the base class sees the samples chosen above.
			base.HandleSlotEvent(e);
		}

		/// <summary>
		/// Sets up the free-spin samples for the current level, stops the counter loop, then either
		/// handles the free-spin stinger or fades the base-game celebration, cuts short the bangup
		/// and finally puts free-spin music back to full volume.
		/// </summary>
		public override void StopCreditCounterLoop()
		{
			if (this.m_bDoingFreeSpins)
			{
				if (0 == iCurrentCelebrationLevel)
				{
					base.InitFreeSpinSamples(pSample_JW_FreeSpinMusic, pSample_JW_FSBangup, pSample_JW_FreeSpinStingers);
				}
				else
				{
					base.InitFreeSpinSamples(pSample_JW_FreeSpinMusic, pSample_JW_FSBangup, null);
				}
			}

			float fCurrentTimeMS = PhantomUtil.PhantomGetTimeMS();

			if (m_pSlotCounterLoop != null)
			{
				m_pSlotCounterLoop.Stop();
			}

			if (m_bDoingFreeSpins)
			{
				HanfleStingerFS();
			}
			else if (pSprite_BaseCountersController != null)
			{
				PhantomSample pSample_CelebrationSample = GetCelebrationSample(iCurrentCelebrationLevel);
				PhantomSample pSample_Stinger = GetCelebrationStinger(iCurrentCelebrationLevel);

				// The celebration sample is faded out over 150 ms unless trailing audio is on and
				// the win amount has finished counting.
				if (pSample_CelebrationSample != null
					&& (!playTrailingAudioForBangups || m_Accumulator_winAmount.IsAdjusting())
				   )
				{
					pSprite_Timer.QueueFadeOutSound(fCurrentTimeMS, 150, pSample_CelebrationSample, false);    //fast fade out
				}

				if (pSprite_BaseStingersController != null)
				{
					// A stinger is queued only while the counters are still running and no earlier
					// stinger is active; the dummy action keeps the stinger controller busy for
					// the sample's length.
					if (!pSprite_BaseCountersController.ActionsComplete()
						&& pSprite_BaseStingersController.ActionsComplete()
						&& pSample_Stinger != null)
					{
						pSprite_Timer.QueuePlaySound(fCurrentTimeMS, pSample_Stinger);
						pSprite_BaseStingersController.QueueDummyAction(fCurrentTimeMS, pSample_Stinger.GetSampleLength());
					}
				}
			}

			if (iBangupIndex > 0)
			{
				// For the first bangup (index 1) the stinger replaces it only if it has played
				// 1100 ms or less: stopped at 900 ms it is cut and the stinger plays, while at
				// 1500 ms it keeps playing.
				if (iBangupIndex < 2)
				{
					if (pSample_Bangups[iBangupIndex - 1] != null && pSample_Bangups[iBangupIndex - 1].IsPlaying())
					{
						//if the bangup has played no more than 1.1s, stop it and play stinger
						if (pSample_Bangups[iBangupIndex - 1].GetCurrentPosMS() <= 1100f)
						{
							pSample_Bangups[iBangupIndex - 1].Stop();
							if (pSample_Stingers[iBangupIndex - 1] != null)
							{
								pSample_Stingers[iBangupIndex - 1].Play();
							}
						}
					}
				}
				else if (pSample_Bangups[iBangupIndex - 1] != null)
				{
					if (pSample_Bangups[iBangupIndex - 1].IsPlaying())
					{
						//stop the bangup and play its stinger
						pSample_Bangups[iBangupIndex - 1].Stop();
						if (pSample_Stingers[iBangupIndex - 1] != null)
						{
							pSample_Stingers[iBangupIndex - 1].Play();
						}
					}
					else if (!pSprite_Timer.ActionsComplete())
					{
						//Stop the current timer action (the queued up sample)
						pSprite_Timer.ClearActionsQueue();
					}
				}
			}

			if (m_bDoingFreeSpins && pSample_FreeSpinsMusic != null)
			{
				pSample_FreeSpinsMusic.SetVolume(100f);
			}
		}

		/// <summary>
		/// Fades the free-spin counter music and, if the stinger controller is idle, queues the
		/// stinger 100 ms later; bHasPlayedStinger stops it from being queued twice before the next
		/// payout.
		/// </summary>
		private void HanfleStingerFS()
		{
			if (pSprite_FreeSpinMusicController != null && pSprite_FreeSpinCounterController != null && !bHasPlayedStinger)
			{
				//fade out music in overlay
				FadeOutFreeSpinMusicCounter(0f);

				//Play a stinger after the counter fades out...
				if (pSample_FreeSpinsStinger != null && pSprite_FreeSpinStingerController != null
					&& pSprite_FreeSpinStingerController.ActionsComplete())
				{
					bHasPlayedStinger = true;
					float fCurrentTimeMS = PhantomUtil.PhantomGetTimeMS();
					pSprite_FreeSpinStingerController.QueuePlaySound(fCurrentTimeMS + 100f, pSample_FreeSpinsStinger, false);
				}
			}
		}

		public override void Update()
		{
			base.Update();

			// A click during free spins after a payout plays the stinger once; clearing the flag
			// keeps further clicks from replaying it.
			if (PhantomUtil.IsMouseButtonDown() && m_bDoingFreeSpins && isStingerDone && pSample_FreeSpinsStinger != null)
			{
				pSample_FreeSpinsStinger.Play();
				isStingerDone = false;
			}
		}

	}
}
