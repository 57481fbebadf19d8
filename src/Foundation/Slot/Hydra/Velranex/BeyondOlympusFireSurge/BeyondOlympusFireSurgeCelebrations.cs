using Phantoms;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BeyondOlympusFireSurge
{
////////////////////////////////////////////////////////////////////////////////////////////////////
// BeyondOlympusFireSurgeCelebrations
////////////////////////////////////////////////////////////////////////////////////////////////////
	internal class BeyondOlympusFireSurgeCelebrations : HydraSlotCelebrations
	{
		/// <summary>
		/// This is a 1-based index into the count-up durations and bang-up samples, with a range of
		/// 1..18. GetCountupDuration sets it, and GetCelebrationSample reads it.
		/// </summary>
		int			_iBangUpIndex;
		PhantomSample _sample_BigWin;
		PhantomSample[]	_samples_Bangups;

		//////////////////////////////////////////////////////////////////////////////////////////////
		// Initialisation
		//////////////////////////////////////////////////////////////////////////////////////////////

		public BeyondOlympusFireSurgeCelebrations(bool showingCash) : base(showingCash)
		{
			SetPlayTrailingAudioForBangups(true);

			_sample_BigWin = new PhantomSample();
			// There are 18 empty slots until SetBangups replaces the array.
			_samples_Bangups = new PhantomSample[18];
		}

		////////////////////////////////////////////////////////////////////////////////////////////////
		// Hydra SlotCelebrations Overrides
		////////////////////////////////////////////////////////////////////////////////////////////////

		protected override bool IsCounterLoop(int celebrationLevel)
		{
			// Never loop our sounds
			return false;
		}

		// Override getting counter duration.
		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			// Picks the bang-up index from the win measured in multiples of the total bet, then
			// returns the matching duration in ms. For example, a 5x win gives index 5 and 2345
			// ms, a 20x win gives index 17 and 29800 ms, and a win of 0x gives index 1 and 350 ms.
			float fCountupDuration = 0.0f;
			int[] iarr_CountUpDurations = {
				350, 750, 1050, 1885, 2345, 3355, 4320, 6290, 6810, 7123,
				8350, 9800, 12920, 14800, 18260, 19800, 29800, 44800
			};
			// This uses integer division, so a 2.9x win counts as 2. A total bet of 0 would throw.
			// The betAmount parameter is not used.
			long _iNumberOfBets = totalWinAmount / GetTotalBetAmount();

			// Default for small wins
			_iBangUpIndex = 1;

			// Count up
			if (_iNumberOfBets >= 81)
			{
				// 81x and up
				_iBangUpIndex = 18;
			}
			else if (_iNumberOfBets >= 18)
			{
				// 18x and up
				_iBangUpIndex = 17;
			}
			else
			{
				// Walks down from NUM_LEVELS-1 to 2 and takes the highest index the win reaches.
				// Wins below 2x keep index 1.
				for (int i = ((int)BeyondOlympusFireSurgeGame.CELEBRATION_LEVEL.NUM_LEVELS-1); i >= 2; i--)
				{
					if (_iNumberOfBets >= i)
					{
						_iBangUpIndex = i;
						break;
					}
				}
			}

			// The index is 1-based, so subtract one to get the array slot.
			fCountupDuration = (float)iarr_CountUpDurations[_iBangUpIndex-1];

			return fCountupDuration;
		}

		// Override getting sample to play based on win size
		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
		{
			// The sample depends on the last computed bang-up index, not on the level argument.
			// Before GetCountupDuration has run there is none.
			int iCelebrationIndex = _iBangUpIndex-1;

			if (iCelebrationIndex >= 0 && _samples_Bangups[iCelebrationIndex] != null)
			{
				return _samples_Bangups[iCelebrationIndex];
			}
			else
			{
				return null;
			}
		}

		// Override to handle free spins music volume
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			if (m_bDoingFreeSpins)
			{
				FadeOutFreeSpinMusic(fFreeSpinsMusicFadeOutDuration, (int)GetFreeSpinMusicVolumeDuringCountup());
			}

			// Levels below 1 play the bang-up sample for the win size. Larger levels play the big
			// win sample instead.
			if (iCurrentCelebrationLevel < 1)
			{
				PhantomSample sampleCelebration = GetCelebrationSample(iCurrentCelebrationLevel);
				if (sampleCelebration != null)
				{
					sampleCelebration.Play();
				}
			}
			else
			{
				_sample_BigWin.Play();
			}
		}

		// Override here to fade out the current win meter bomb sound
		public override void StopCreditCounterLoop()
		{
			base.StopCreditCounterLoop();

			PhantomSample sampleCelebration = GetCelebrationSample(iCurrentCelebrationLevel);

			if (m_bDoingFreeSpins && _iBangUpIndex > 0)
			{
				//We delay turning up the free spins music because a lot of the bangups have sample lengths longer than
				//our counters
				//We only need to turn the music up when we expect there's actually audio to play in the remaining counter time
				if (playTrailingAudioForBangups == false || m_Accumulator_winAmount.IsAdjusting() == true)
				{
					// The free-spin music is faded back up over 500 ms while the bang-up sample
					// fades out.
					FadeInFreeSpinMusic(500);
					pSprite_Timer.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), fBangupFadeOutDuration, sampleCelebration,false);
				}				
			}
		}

		protected override void StopWinMeterCelebrations()
		{
			base.StopWinMeterCelebrations();

			// Fades out the particle loop sample for the current level, but only when both the
			// sprite and the sample exist.
			if (pSprite_ParticleLoopController[iCurrentCelebrationLevel] != null && pSample_ParticleLoopSamples[iCurrentCelebrationLevel] != null)
			{
				pSample_ParticleLoopSamples[iCurrentCelebrationLevel].SetFadeOut(250);
			}
		}

		//////////////////////////////////////////////////////////////////////////////////////////////
		// Set Functions
		//////////////////////////////////////////////////////////////////////////////////////////////

		public void SetBangups(PhantomSample[] pBangUps)
		{
			// The array is stored by reference. It must have at least as many entries as the
			// highest bang-up index, which is 18.
			_samples_Bangups = pBangUps;
		}

		public void SetBigWinSample(PhantomSample pBigWinSample)
		{
			_sample_BigWin = pBigWinSample;
		}

		//////////////////////////////////////////////////////////////////////////////////////////////
		// Public Functions for static call
		//////////////////////////////////////////////////////////////////////////////////////////////

		public float GetCountupDurationPublic(long betAmount, long totalWinAmount)
		{
			return GetCountupDuration(betAmount, totalWinAmount);
		}

		public void TriggerPlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			PlayPayingOutSound(m_bDoingFreeSpins);
		}

		public void TriggerHandleMainAreaCelebrations(long credits, long betAmount)
		{
			HandleMainAreaCelebrations();
		}

		public void TriggerHandleWinMeterCelebrations()
		{
			HandleWinMeterCelebrations();
		}

		public void StopAllBangups()
		{
			// Stop all the counters
			if (pSamples_BaseCounters != null)
			{
				// Every entry must be non-null, because each one is stopped without a check.
				for (int d = 0; d < pSamples_BaseCounters.Length; d++)
				{
					pSamples_BaseCounters[d].Stop();
				}
			}
		}

		public void TriggerAddToAccumulator(long credits, float fDuration, float fStartTime)
		{
			AddToAccumulator(credits, fDuration, fStartTime);
		}

		public void SetCelebrationLevel(long credits, long betAmount)
		{
			// Called after a win is known so that PlayPayingOutSound picks between bang-up and big
			// win.
			iCurrentCelebrationLevel = GetPayoutThreshold(betAmount, credits);
		}		
	}
}
