/*
 * Adds this game's audio and particle behaviour to the shared slot celebration sequence, and turns
 * a win-to-bet ratio into a celebration level. Each override runs the base step first. Outside
 * free spins it then drives two ambient music controllers: the one passed to the constructor, and
 * a second one that SetAmbientMusicController must supply before any payout sound plays or
 * main-area celebrations stop.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlreVel
{
	public class AlreVelCelebrations : HydraSlotCelebrations
	{
		private AlreVelAssetMap pAssetMap = null; //Local class members.
		private PhantomSample pSample_BaseGameStinger = null;
		AmbientMusicController controller = null;
		private AmbientMusicController pAmbientMusicController;

		// Constructor
		public AlreVelCelebrations (bool showingCash, AlreVelAssetMap assetMap_KCDS, AmbientMusicController _controller) : base (showingCash)
		{
			//Set the local class members.
			pAssetMap = assetMap_KCDS;
			// The stinger is read from the asset map here, so assetMap_KCDS must be non-null at
			// construction.
			pSample_BaseGameStinger = pAssetMap.pSample_Kooza_BG_CR_Stop;
			controller = _controller;
		}

		protected override void PlayPayingOutSound (bool m_bDoingFreeSpins)
		{
			base.PlayPayingOutSound (m_bDoingFreeSpins);

			if (!m_bDoingFreeSpins) {
				//Start the ambient sound.
				controller.FadeInThenFadeOutAmbientSample ();
				//Start the ambient music.
			
				pAmbientMusicController.PlayBackDurationBeforeFadingOut = 50000f;
				pAmbientMusicController.FadeInThenFadeOutAmbientSample ();
			}
		}

		public override void StopCreditCounterLoop ()
		{
			base.StopCreditCounterLoop ();

			if (!m_bDoingFreeSpins) {
				// m_bDoingFreeSpins here is the base class field, since this method has no
				// parameter of that name.
				pSample_BaseGameStinger.Play ();
				controller.StopAmbientMusic ();
			}
		}

		protected override void StopMainAreaCelebrations ()
		{
			base.StopMainAreaCelebrations ();
			pAmbientMusicController.PlayBackDurationBeforeFadingOut = 4000f;
			pAmbientMusicController.FadeInThenFadeOutAmbientSample ();
		}

		void PlayDelayedBangup ()
		{
			controller.FadeInThenFadeOutAmbientSample ();
		}

		public void SetAmbientMusicController (AmbientMusicController ambientMusicController)
		{
			pAmbientMusicController = ambientMusicController;
		}

		public int GetSlotCelebrationLevel (long betAmount, long winAmount)
		{
			return GetPayoutThreshold (betAmount, winAmount);
		}

		protected override int GetPayoutThreshold (long betAmount, long winAmount)
		{
			int iAward = 0;

			// Example: a win of 500 on a bet of 100 gives 5.000001 after the nudge. Ratios below
			// fThresholds[1] give 0, ratios at or above fThresholds[9] give 9, and otherwise the
			// level is one less than the index of the first threshold above the ratio.
			float fRatio = ((float)winAmount / (float)betAmount);
			// The nudge makes a ratio that lands exactly on a threshold, but computes a hair below
			// it, still reach that level.
			fRatio += (float)0.000001; // avoid floating point rounding evils
			if (fRatio < fThresholds [0]) {
				//No celebration.
				iAward = 0;
			} else if (fRatio < fThresholds [1]) {
				iAward = 0;
			} else if (fRatio < fThresholds [2]) {
				iAward = 1;
			} else if (fRatio < fThresholds [3]) {
				iAward = 2;
			} else if (fRatio < fThresholds [4]) {
				iAward = 3;
			} else if (fRatio < fThresholds [5]) {
				iAward = 4;
			} else if (fRatio < fThresholds [6]) {
				iAward = 5;
			} else if (fRatio < fThresholds [7]) {
				iAward = 6;
			} else if (fRatio < fThresholds [8]) {
				iAward = 7;
			} else if (fRatio < fThresholds [9]) {
				iAward = 8;
			} else {
				iAward = 9;
			}
			return (iAward);
		}

		protected override void HandleMainAreaParticles ()
		{
			// Main-area particles are skipped entirely during free spins.
			if (!m_bDoingFreeSpins) {
				base.HandleMainAreaParticles ();
			}
		}


	}
}
