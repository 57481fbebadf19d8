/*
 * Chooses the win-celebration audio and count-up length for this game from how many times the
 * total bet was won. GetCountupDuration turns the win into a bangup index from 1 to 18 and a
 * duration in milliseconds, and stores that index in iBangupIndex. GetCelebrationSample,
 * PlayPayingOutSound and StopCreditCounterLoop all read that stored index, so the count-up
 * duration has to be requested before any bangup sample can be found. Wins at the BIG level or
 * higher play the single big-win sample instead of a bangup.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondEternity {
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class DiamondEternityCelebrations : HydraSlotCelebrations {
		// the current bangup sample being played

		private int iBangupIndex;

		// assetMap references
		PhantomSample pSample_BigWin = new PhantomSample();

		/// <summary>
		/// Bangup index k is stored in slot k-1, so the 18 indices fill the whole array. SetBangups
		/// swaps in the caller's array as it is.
		/// </summary>
		PhantomSample[] pSample_Bangups = new PhantomSample[18];

		public DiamondEternityCelebrations(bool showingCash) : base(showingCash) {
			// StopCreditCounterLoop reads this flag. With it on, a free-spin bangup is faded only
			// while the win accumulator is still moving, so a count that has finished lets its
			// sample play to the end.
			this.SetPlayTrailingAudioForBangups(true);
		}

		/// <summary>
		/// Returning false for every level means no celebration level is treated as a looping
		/// counter.
		/// </summary>
		protected override bool IsCounterLoop(int celebrationLevel) {
			return false;
		}

		protected override void InitVariables() {
			base.InitVariables();
		}

		protected override void InitThresholdLevels() {
			// BIG starts at 20. The count-up ladder below also reaches its top index at a
			// multiplier of 20.
			fThresholds[(int)CelebrationLevel.BIG] = 20.0f;

			fThresholds[(int)CelebrationLevel.MEGA] = 3e22f;	//effectively disables the MEGA threshold
		}

		/// <summary>
		/// Public wrapper, so callers outside the class hierarchy can get the payout threshold
		/// level that the base class computes.
		/// </summary>
		public virtual int GetPayoutLevel(long betAmount, long winAmount) {
			return this.GetPayoutThreshold(betAmount, winAmount);
		}

		protected override float GetCountupDuration(long betAmount, long totalWinAmount) {
			float fBangupCountupDuration = 0.0f;

			// Integer division drops the fraction. A win of 1250 on a total bet of 100 gives 12,
			// and a win of 1299 also gives 12.
			long winMultiplier = totalWinAmount / this.GetTotalBetAmount();

			// Cleared before the ladder runs, so a stale index from an earlier win is never kept.
			this.iBangupIndex = 0;

			// Each multiplier maps to its own index from 2 to 16. After that 17 shares index 16,
			// 18 and 19 give index 17, and 20 or more gives 18. Anything below 2, including a zero
			// win, falls through to index 1.
			if (winMultiplier >= 20) {
				this.iBangupIndex = 18;
			} else if (winMultiplier >= 18) {
				this.iBangupIndex = 17;
			} else if (winMultiplier >= 16) {
				this.iBangupIndex = 16;
			} else if (winMultiplier >= 15) {
				this.iBangupIndex = 15;
			} else if (winMultiplier >= 14) {
				this.iBangupIndex = 14;
			} else if (winMultiplier >= 13) {
				this.iBangupIndex = 13;
			} else if (winMultiplier >= 12) {
				this.iBangupIndex = 12;
			} else if (winMultiplier >= 11) {
				this.iBangupIndex = 11;
			} else if (winMultiplier >= 10) {
				this.iBangupIndex = 10;
			} else if (winMultiplier >= 9) {
				this.iBangupIndex = 9;
			} else if (winMultiplier >= 8) {
				this.iBangupIndex = 8;
			} else if (winMultiplier >= 7) {
				this.iBangupIndex = 7;
			} else if (winMultiplier >= 6) {
				this.iBangupIndex = 6;
			} else if (winMultiplier >= 5) {
				this.iBangupIndex = 5;
			} else if (winMultiplier >= 4) {
				this.iBangupIndex = 4;
			} else if (winMultiplier >= 3) {
				this.iBangupIndex = 3;
			} else if (winMultiplier >= 2) {
				this.iBangupIndex = 2;
			} else {
				this.iBangupIndex = 1;
			}

			// Every index from 1 to 18 has a case, so the 0.0f starting value is never returned.
			// For example, a multiplier of 12 gives index 12 and a count-up of 9730 ms.
			switch (this.iBangupIndex) {
			case 1:
				fBangupCountupDuration = 310.0f;
				break;
			case 2:
				fBangupCountupDuration = 770.0f;
				break;
			case 3:
				fBangupCountupDuration = 1030.0f;
				break;
			case 4:
				fBangupCountupDuration = 1880.0f;
				break;
			case 5:
				fBangupCountupDuration = 2300.0f;
				break;
			case 6:
				fBangupCountupDuration = 3340.0f;
				break;
			case 7:
				fBangupCountupDuration = 4290.0f;
				break;
			case 8:
				fBangupCountupDuration = 6280.0f;
				break;
			case 9:
				fBangupCountupDuration = 6625.0f;
				break;
			case 10:
				fBangupCountupDuration = 7130.0f;
				break;
			case 11:
				fBangupCountupDuration = 8350.0f;
				break;
			case 12:
				fBangupCountupDuration = 9730.0f;
				break;
			case 13:
				fBangupCountupDuration = 12920.0f;
				break;
			case 14:
				fBangupCountupDuration = 14800.0f;
				break;
			case 15:
				fBangupCountupDuration = 18248.0f;
				break;
			case 16:
				fBangupCountupDuration = 19800.0f;
				break;
			case 17:
				fBangupCountupDuration = 29800.0f;
				break;
			case 18:
				fBangupCountupDuration = 44800.0f;
				break;
			}

			return fBangupCountupDuration;
		}

		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel) {
			// iBangupIndex is 1-based and stays 0 until GetCountupDuration has run: no sample then.
			if (this.iBangupIndex > 0 && this.pSample_Bangups[this.iBangupIndex - 1] != null) {
				return this.pSample_Bangups[this.iBangupIndex - 1];
			} else {
				return null;
			}
		}

		public void SetBangups(PhantomSample[] pBangUps) {
			this.pSample_Bangups = pBangUps;
		}

		public void SetBigWinSample(PhantomSample pBigWinSample) {
			this.pSample_BigWin = pBigWinSample;
		}

		/// <summary>
		/// Below BIG, the bangup chosen by the last count-up is played, and nothing plays if that
		/// slot is null. At BIG and above, the big-win sample plays instead.
		/// </summary>
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins) {
			if (this.iCurrentCelebrationLevel < (int)CelebrationLevel.BIG) {
				PhantomSample pPhantomSample = GetCelebrationSample(this.iCurrentCelebrationLevel);
				if (pPhantomSample != null) {
					pPhantomSample.Play();
				}
			} else {
				this.pSample_BigWin.Play();
			}
		}

		public override void StopCreditCounterLoop() {
			base.StopCreditCounterLoop();

			PhantomSample pPhantomSample = GetCelebrationSample(this.iCurrentCelebrationLevel);

			// m_bDoingFreeSpins here is the inherited member, not the PlayPayingOutSound
			// parameter. The fade happens only if a count-up has set an index.
			if (m_bDoingFreeSpins && this.iBangupIndex > 0) {
				if (!playTrailingAudioForBangups || m_Accumulator_winAmount.IsAdjusting()) {
					this.pSprite_Timer.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), fBangupFadeOutDuration, pPhantomSample, false);
				}
			}
		}

		protected override void StopWinMeterCelebrations() {
			base.StopWinMeterCelebrations();

			// The particle loop sample for the current level gets a 250 ms fade-out, but only when
			// both the loop controller and its sample exist for that level.
			if (this.pSprite_ParticleLoopController[this.iCurrentCelebrationLevel] != null && this.pSample_ParticleLoopSamples[this.iCurrentCelebrationLevel] != null) {
				this.pSample_ParticleLoopSamples[this.iCurrentCelebrationLevel].SetFadeOut(250);
			}
		}
	}
}
