/*
 * Picks a count-up duration and a bang-up sound tier from how many times the total bet a win is,
 * plays that sound or a big-win sound at payout, and fades free-spin music out and back in around
 * it. GetCountupDuration stores the tier in iBangupIndex, which GetCelebrationSample,
 * PlayPayingOutSound and StopCreditCounterLoop read later, so the duration must be computed before
 * any sound is chosen. Sounds are supplied through the setters, and outside callers can start and
 * stop the coin sprites directly.
 */
using Loki;
using P5GL.Hydra.Prefabs.Credits;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkEurekaReelBlast
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class LockItLinkEurekaReelBlastCelebrations : HydraSlotCelebrations
	{
		/// <summary>
		/// Holds tier 1 to 18 once a duration has been computed; at 0, GetCelebrationSample returns
		/// null.
		/// </summary>
		public int iBangupIndex = 0;

		private PhantomSample sample_BigWin;

		private PhantomSample sample_FreeSpinMusic;

		private PhantomSample[] samples_Bangups;

		public LockItLinkEurekaReelBlastCelebrations(bool bShowingCash)
			: base(bShowingCash)
		{
			sample_BigWin = new PhantomSample();
			sample_FreeSpinMusic = new PhantomSample();
			// One slot per tier, read at tier minus one; SetBangups replaces the whole array and
			// entries may be null.
			samples_Bangups = new PhantomSample[18];
			SetPlayTrailingAudioForBangups(true);
		}

		protected override void InitVariables()
		{
			base.InitVariables();
		}

		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			// Integer division truncates, so a win of 950 on a total bet of 100 gives a multiple
			// of 9.
			long lWinMultiple = totalWinAmount / GetTotalBetAmount();
			iBangupIndex = 0;
			// Thresholds rise by one from 2 to 16, then jump to 18 and 20: 17 maps to tier 16 and
			// 19 to tier 17, and any multiple below 2, including zero, maps to tier 1.
			if (lWinMultiple >= 20)
			{
				iBangupIndex = 18;
			}
			else if (lWinMultiple >= 18)
			{
				iBangupIndex = 17;
			}
			else if (lWinMultiple >= 16)
			{
				iBangupIndex = 16;
			}
			else if (lWinMultiple >= 15)
			{
				iBangupIndex = 15;
			}
			else if (lWinMultiple >= 14)
			{
				iBangupIndex = 14;
			}
			else if (lWinMultiple >= 13)
			{
				iBangupIndex = 13;
			}
			else if (lWinMultiple >= 12)
			{
				iBangupIndex = 12;
			}
			else if (lWinMultiple >= 11)
			{
				iBangupIndex = 11;
			}
			else if (lWinMultiple >= 10)
			{
				iBangupIndex = 10;
			}
			else if (lWinMultiple >= 9)
			{
				iBangupIndex = 9;
			}
			else if (lWinMultiple >= 8)
			{
				iBangupIndex = 8;
			}
			else if (lWinMultiple >= 7)
			{
				iBangupIndex = 7;
			}
			else if (lWinMultiple >= 6)
			{
				iBangupIndex = 6;
			}
			else if (lWinMultiple >= 5)
			{
				iBangupIndex = 5;
			}
			else if (lWinMultiple >= 4)
			{
				iBangupIndex = 4;
			}
			else if (lWinMultiple >= 3)
			{
				iBangupIndex = 3;
			}
			else if (lWinMultiple >= 2)
			{
				iBangupIndex = 2;
			}
			else
			{
				iBangupIndex = 1;
			}
			// Indexed by tier minus one: multiple 9 gives tier 9 and returns 6625.
			float[] fBangupDurations = new float[18]
			{
				310f,
				770f,
				1030f,
				1880f,
				2300f,
				3340f,
				4290f,
				6280f,
				6625f,
				7130f,
				8350f,
				9730f,
				12920f,
				14800f,
				18248f,
				19800f,
				29800f,
				44800f
			};
			return fBangupDurations[iBangupIndex - 1];
		}

		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
		{
			// Uses the last computed tier and ignores iCelebrationLevel.
			if (iBangupIndex > 0 && samples_Bangups[iBangupIndex - 1] != null)
			{
				return samples_Bangups[iBangupIndex - 1];
			}
			return null;
		}

		protected override void HandleMainAreaParticles()
		{
			base.HandleMainAreaParticles();
			float pTimeDelta = PhantomUtil.PhantomGetTimeMS();
			if (pMainAreaAward_Sprite[iCurrentCelebrationLevel] != null)
			{
				pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(pTimeDelta);
			}
		}

		protected override void StopMainAreaCelebrations()
		{
			base.StopMainAreaCelebrations();
			// Stopping and also clearing the queue keeps queued start animations from running
			// after the celebration ends.
			for (int i = 0; i < 10; i++)
			{
				if (pMainAreaAward_Sprite[i] != null)
				{
					pMainAreaAward_Sprite[i].StopAnimation();
					pMainAreaAward_Sprite[i].ClearActionsQueue();
				}
			}
		}

		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			// Fade out free-spin music before the win sound starts so they do not overlap; it is
			// paused, not stopped, so StopCreditCounterLoop fades it back in where it was.
			pSprite_Timer.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), fBangupFadeOutDuration, sample_FreeSpinMusic, true);
			// Level 0 plays the tier's bang-up; every higher level plays the single big-win
			// sample.
			if (iCurrentCelebrationLevel < 1)
			{
				PhantomSample celebrationSample = GetCelebrationSample(iCurrentCelebrationLevel);
				if (celebrationSample != null)
				{
					celebrationSample.Play();
				}
			}
			else
			{
				sample_BigWin.Play();
			}
		}

		public override void StopCreditCounterLoop()
		{
			base.StopCreditCounterLoop();
			PhantomSample sample = GetCelebrationSample(iCurrentCelebrationLevel);
			// Only in free spins with a computed tier: the bang-up is faded out when trailing
			// audio is off or the meter is still counting, otherwise it is left to finish, and the
			// paused free-spin music is faded back in either way.
			if (m_bDoingFreeSpins && iBangupIndex > 0)
			{
				if (!playTrailingAudioForBangups || m_Accumulator_winAmount.IsAdjusting())
				{
					pSprite_Timer.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), fBangupFadeOutDuration, sample);
				}
				pSprite_Timer.QueueFadeInSound(PhantomUtil.PhantomGetTimeMS(), fBangupFadeOutDuration, sample_FreeSpinMusic, true, 100);
			}
		}

		public void SetBangups(PhantomSample[] pBangUps)
		{
			samples_Bangups = pBangUps;
		}

		public void SetBigWinSample(PhantomSample pBigWinSample)
		{
			sample_BigWin = pBigWinSample;
		}

		public void SetFreeLoopMusic(PhantomSample pFreeSpinMusicSample)
		{
			sample_FreeSpinMusic = pFreeSpinMusicSample;
		}

		public float GetBangUpDuration(long winAmount)
		{
			// Reuses the tier table, so calling this also overwrites iBangupIndex and changes
			// which sample plays next.
			return GetCountupDuration(GetTotalBetAmount(), winAmount);
		}

		public void AddToWinMeter(long credits, float fDuration, float fStartTime)
		{
			// Stored so the base class sees the length of the active count-up.
			fCurrentCountUpDuration = fDuration;
			m_Accumulator_winAmount.Add(credits, fCurrentCountUpDuration, fStartTime);
		}

		public void StartCoinCelebrationManually(long winAmount)
		{
			float pTimeDelta = PhantomUtil.PhantomGetTimeMS();
			// The threshold result is used directly as an index into the award sprites.
			iCurrentCelebrationLevel = GetPayoutThreshold(GetTotalBetAmount(), winAmount);
			if (pMainAreaAward_Sprite[iCurrentCelebrationLevel] != null)
			{
				pMainAreaAward_Sprite[iCurrentCelebrationLevel].QueueStartAnimation(pTimeDelta);
			}
		}

		public void StopCoinCelebrationManually()
		{
			// Same cleanup as StopMainAreaCelebrations, but without calling the base.
			for (int i = 0; i < 10; i++)
			{
				if (pMainAreaAward_Sprite[i] != null)
				{
					pMainAreaAward_Sprite[i].StopAnimation();
					pMainAreaAward_Sprite[i].ClearActionsQueue();
				}
			}
		}
	}
}
