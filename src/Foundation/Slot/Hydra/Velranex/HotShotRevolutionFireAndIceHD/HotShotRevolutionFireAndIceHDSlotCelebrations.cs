/*
 * Adds a big win presentation to the shared celebrations. SetBigWinAssets builds a centred
 * animation sprite, a fire particle sprite and a sound. A main area celebration of level 1 or
 * higher outside free spins plays the sound and fades both in, and a one second timer then shows
 * the amount. StopCelebrations cancels that timer and fades everything out half a second later.
 * DrawMainAreaCelebrations draws these sprites every frame, so SetBigWinAssets must run first.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotRevolutionFireAndIceHD
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class HotShotRevolutionFireAndIceHDSlotCelebrations : HydraSlotCelebrations {
		private PhantomPoint _CENTER = new PhantomPoint(0.5f, 0.5f);
		private const float _FLOAT0 = 0.0f, _FLOAT1 = 1.0f, _FLOAT_HALF = 0.5f;

		public bool isFiveOfKindPlaying = false;
		PhantomSprite pSprite_BigWin, pSprite_BigWin_Particle;
		PhantomSample pSample_BigWin;
		public bool forceStop;

		/// <summary>
		/// Timer handle kept so StopCelebrations can cancel the delayed text; -1 before the first
		/// big win.
		/// </summary>
		int iBigwinTimerID = -1;

		public HotShotRevolutionFireAndIceHDSlotCelebrations (bool bShowingCash) : base (bShowingCash) {
			// Eighteen countup lengths in milliseconds, read by the base GetCountupDuration.
			fCountupDurations = new float[] { 0.0f, 450.0f, 900.0f, 1200.0f, 1500.0f, 2400.0f, 2800.0f, 3500.0f, 
				3700.0f, 5400.0f, 6800.0f, 9800.0f, 15500.0f, 22250.0f, 28000.0f, 34000.0f, 39500.0f, 40650.0f };
		}

		public float GetCountupDurationPublic (long betAmount, long totalWinAmount) {
			return GetCountupDuration (betAmount, totalWinAmount);
		}

		public void SetBigWinAssets(AnimatingAEComposition aeBigWin, PhantomSample sampleBigWin, PhantomParticleSystem fireBigWin) {
			// Both sprites start fully faded out, so nothing shows until a big win fades them in.
			pSprite_BigWin = PhantomSpriteFactory.CreateAnimatingAECompSprite (aeBigWin, _CENTER, _FLOAT0);
			pSprite_BigWin_Particle = PhantomSpriteFactory.CreateParticleSprite (fireBigWin, _CENTER, _FLOAT0);
			this.pSample_BigWin = sampleBigWin;
		}

		protected override void HandleMainAreaCelebrations () {
			base.HandleMainAreaCelebrations ();

			if (iCurrentCelebrationLevel >= 1 && !m_bDoingFreeSpins) {
				float time = PhantomUtil.PhantomGetTimeMS ();

				pSample_BigWin.Play ();
				// The win amount text appears one second after the sound and animation start.
				iBigwinTimerID = HydraTime.StartTimer (1000.0f, false, iBigwinTimerID, ShowBigWinText);

				pSprite_BigWin.ClearActionsQueue ();
				pSprite_BigWin.QueueFade (time, _FLOAT0, _FLOAT1, 0.0f);
				pSprite_BigWin.QueueStartAnimation (time);

				pSprite_BigWin_Particle.ClearActionsQueue ();
				pSprite_BigWin_Particle.QueueFade (time, _FLOAT0, _FLOAT1, 0.0f);
				pSprite_BigWin_Particle.QueueStartAnimation (time);
			}
		}

		void ShowBigWinText () {
			if (GetShowCelebrations()) {
				SetWinAmountFadeLevel (1.0f);
			}
		}

		public override void StopCelebrations () {
			base.StopCelebrations ();

			if (iCurrentCelebrationLevel >= 1 && !m_bDoingFreeSpins) {
				HydraTime.StopTimer (iBigwinTimerID);

				float time = PhantomUtil.PhantomGetTimeMS ();
				time += 500.0f;

				pSample_BigWin.Stop ();

				pSprite_WinAmountControl.QueueFade (time, _FLOAT1, _FLOAT0, 0.0f);

				pSprite_BigWin.QueueStopAnimation (time);
				pSprite_BigWin.QueueFade (time, _FLOAT1, _FLOAT0, 0.0f);

				// Only the particle's queue is cleared, so the animation sprite's stop and fade
				// are added after whatever it already had queued.
				pSprite_BigWin_Particle.ClearActionsQueue ();
				pSprite_BigWin_Particle.QueueStopAnimation (time);
				pSprite_BigWin_Particle.QueueFade (time, _FLOAT1, _FLOAT0, 0.0f);
			}
		}

		public override void DrawMainAreaCelebrations () {
			base.DrawMainAreaCelebrations ();

			pSprite_BigWin.Update ();
			pSprite_BigWin.Draw ();

			pSample_BigWin.Update ();

			pSprite_WinAmount.Update ();
			pSprite_WinAmount.Draw ();

			pSprite_BigWin_Particle.Update ();
			pSprite_BigWin_Particle.Draw ();
		}

		public void PlayFreeSpinMusic(float fadeInDuration) {
			pSample_FreeSpinsMusic.SetFadeIn (fadeInDuration, 100.0f, 2);
		}

		protected override void UpdateWinAmount () {
			if (pSprite_WinAmount != null) {
				// The fourth argument is true only when m_iBetPerLine is at least 100.
				pSprite_WinAmount.SetText (HydraUtil.GetFormattedNumberStringFromPennies (m_Accumulator_winAmount.GetCurrentValue (), true, (m_iBetPerLine >= 100L), true, 1, true));
			}
		}

		public override void ResetWinAmount () {
			SetWinAmountFadeLevel (_FLOAT0);
			m_Accumulator_winAmount.Reset ();
		}
	}
}
