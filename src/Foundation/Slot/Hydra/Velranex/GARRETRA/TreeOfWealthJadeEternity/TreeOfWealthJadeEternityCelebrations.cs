/*
 * Drives the win count-up audio for one slot game. It picks a count-up length and bang-up sample
 * from the ratio of win to total bet, using a base table of 18 levels or, when the feature flag is
 * set, a feature table of 4 levels. GetCountupDuration sets iBangupIndex, which
 * GetCelebrationSample, PlayPayingOutSound and StopCreditCounterLoop then read, so it must run
 * first for the same win. During free spins the music is lowered to VolumeDuringFSBangups while a
 * count-up runs and raised back to DefaultFSMusicVolume by StopCelebrations; each volume change
 * made through SetFreeSpinsMusicVolume is gated by a replaceable delegate.
 */
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.TreeOfWealthJadeEternity
{
	
	public class TreeOfWealthJadeEternityCelebrations : HydraSlotCelebrations
	{
		public TreeOfWealthJadeEternityCelebrations (bool showingCash, bool countupFreeSpinsInstantly) : base(showingCash)
		{
			SetPlayTrailingAudioForBangups (true);
			bCountupFreeSpinsInstantly = countupFreeSpinsInstantly;
			bIsSpoofingFreeSpinOffsetCountup = false;

			// The gate defaults to ShouldChangeBangupVolume, which always returns true, so
			// free-spin volume changes go through until CanChangeFreeSpinsVolumeDelegate supplies
			// another function.
			func_canChangeFreeSpinsVolume = new System.Func<bool> (ShouldChangeBangupVolume);

			bComingOutOfFreeSPins = false;

			bGameIsInFeature = false;
		}

		public bool ShouldCountUpFreeSpinsInstantly {
			get{ return bCountupFreeSpinsInstantly; }
			set{ bCountupFreeSpinsInstantly = value; }
		}

		/// <summary>
		/// Write-only. A null value makes the next SetFreeSpinsMusicVolume call throw when it
		/// invokes the delegate.
		/// </summary>
		public System.Func<bool> CanChangeFreeSpinsVolumeDelegate {
			set {
				func_canChangeFreeSpinsVolume = value;
			}
		}

		/// <summary>
		/// Applied at the start of each count-up during free spins. Being a float field, it stays 0
		/// until set.
		/// </summary>
		public float VolumeDuringFSBangups {
			get{ return fVolumeDuringFSBangups; }
			set {
				fVolumeDuringFSBangups = value;
			}
		}

		public float DefaultFSMusicVolume {
			get{ return fDefaultFSMusicVolume; }
			set {
				fDefaultFSMusicVolume = value;
			}
		}

		public void SetBigWinSample (PhantomSample pBigWinSample)
		{
			this.pSample_BigWin = pBigWinSample;
		}

		public void SetBangups(PhantomSample[] pBangUps)
		{
			this.pSample_Bangups = pBangUps;
		}

		public void SetFeatureBangups(PhantomSample[] pBangUps)
		{
			this.pSample_Feature_Bangups = pBangUps;
		}

		/// <summary>
		/// Also creates the stinger controller sprite. Until this runs the controller stays null,
		/// so Update and the null checks in StopCreditCounterLoop and PlayCelebrationSample skip
		/// it.
		/// </summary>
		public void SetFeatureStingers(PhantomSample[] pBangUps)
		{
			this.pSamples_FeatureStingers = pBangUps;
			pSprite_FeatureStingersController = new PhantomSprite ();
		}



		private void SetFreeSpinsMusicVolume(float fVolume)
		{
			if (func_canChangeFreeSpinsVolume.Invoke ()) {
				pSample_FreeSpinsMusic.SetVolume (fVolume);
			}
		}

		private bool ShouldChangeBangupVolume()
		{
			return true;
		}

		public void SetComingOutOfFreeSpins (bool value)
		{
			bComingOutOfFreeSPins = value;
		}

		/// <summary>
		/// Must be set again before each feature win, because StopCreditCounterLoop clears the flag
		/// on every path.
		/// </summary>
		public void SetGameIsInFeature (bool value)
		{
			bGameIsInFeature = value;
		}

		public bool IsGameIsInFeature ()
		{
			return bGameIsInFeature;
		}

		/// <summary>
		/// Ignores the level argument and indexes by iBangupIndex minus one, because index 0 means
		/// no bang-up was chosen. For example, a base-game index of 5 returns pSample_Bangups[4].
		/// Returns null for index 0 or for an empty slot.
		/// </summary>
		protected override PhantomSample GetCelebrationSample (int iCelebrationLevel)
		{
			if (iBangupIndex > 0) {
				if (bGameIsInFeature) {
					if (pSample_Feature_Bangups [iBangupIndex - 1] != null) {
						return pSample_Feature_Bangups [iBangupIndex - 1];
					}
				} else {
					if (pSample_Bangups [iBangupIndex - 1] != null) {
						return pSample_Bangups [iBangupIndex - 1];
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Scales iBangupSampleIndex proportionally onto the stinger array, in the feature only.
		/// For example, with 8 win amounts and 4 stingers, a sample index of 5 gives (5 / 8) * 4 =
		/// 2.5, which the int cast truncates to 2.
		/// </summary>
		protected override PhantomSample GetCelebrationStinger(int iCelebrationLevel){
			if (this.pSamples_FeatureStingers != null && bGameIsInFeature) {
				int index = (int)((iBangupSampleIndex / (this.iWinAmounts.Length * 1.0f)) * this.pSamples_FeatureStingers.Length);
				if (this.pSamples_FeatureStingers [index] != null) {
					return this.pSamples_FeatureStingers [index];
				}
			}
			return null;
		}

		protected override void InitThresholdLevels ()
		{
			fThresholds [1] = 20f;

			fThresholds [2] = 3e22f;
		}

		/// <summary>
		/// Besides returning the duration, sets iBangupIndex from the win divided by the total bet.
		/// The division is on longs, so fractions are dropped: a win of 95 on a bet of 10 gives 9,
		/// which yields index 9 and a base-game duration of 6625.
		/// </summary>
		protected override float GetCountupDuration (long betAmount, long totalWinAmount)
		{
			float fReturnDuration = 0;

			long newAmount = totalWinAmount / GetTotalBetAmount ();

			// Reset first so no index from an earlier win survives. Both branches below then
			// assign a value of 1 or more.
			iBangupIndex = 0;

			if(m_bDoingFreeSpins && pSample_FreeSpinsMusic != null)
			{
				SetFreeSpinsMusicVolume (VolumeDuringFSBangups);
			}

			// Non Feature Bangups
			if (!bGameIsInFeature) {
				
				// Ratios 2 to 15 map one-to-one onto indices. Ratios 16 and 17 both give 16, 18
				// and 19 give 17, and 20 or more caps at 18. Anything below 2, including zero or a
				// negative ratio, gives 1.
				if (newAmount >= 20) {
					iBangupIndex = 18;
				} else if (newAmount >= 18) {
					iBangupIndex = 17;
				} else if (newAmount >= 16) {
					iBangupIndex = 16;
				} else if (newAmount >= 15) {
					iBangupIndex = 15;
				} else if (newAmount >= 14) {
					iBangupIndex = 14;
				} else if (newAmount >= 13) {
					iBangupIndex = 13;
				} else if (newAmount >= 12) {
					iBangupIndex = 12;
				} else if (newAmount >= 11) {
					iBangupIndex = 11;
				} else if (newAmount >= 10) {
					iBangupIndex = 10;
				} else if (newAmount >= 9) {
					iBangupIndex = 9;
				} else if (newAmount >= 8) {
					iBangupIndex = 8;
				} else if (newAmount >= 7) {
					iBangupIndex = 7;
				} else if (newAmount >= 6) {
					iBangupIndex = 6;
				} else if (newAmount >= 5) {
					iBangupIndex = 5;
				} else if (newAmount >= 4) {
					iBangupIndex = 4;
				} else if (newAmount >= 3) {
					iBangupIndex = 3;
				} else if (newAmount >= 2) {
					iBangupIndex = 2;
				} else {
					iBangupIndex = 1;
				}

				switch (iBangupIndex) {
				case 1:
					fReturnDuration = 310f;
					break;
				case 2:
					fReturnDuration = 770f;
					break;
				case 3:
					fReturnDuration = 1030f;
					break;
				case 4:
					fReturnDuration = 1880f;
					break;
				case 5:
					fReturnDuration = 2300f;
					break;
				case 6:
					fReturnDuration = 3340f;
					break;
				case 7:
					fReturnDuration = 4290f;
					break;
				case 8:
					fReturnDuration = 6280f;
					break;
				case 9:
					fReturnDuration = 6625f;
					break;
				case 10:
					fReturnDuration = 7130f;
					break;
				case 11:
					fReturnDuration = 8350f;
					break;
				case 12:
					fReturnDuration = 9730f;
					break;
				case 13:
					fReturnDuration = 12920f;
					break;
				case 14:
					fReturnDuration = 14800f;
					break;
				case 15:
					fReturnDuration = 18248f;
					break;
				case 16:
					fReturnDuration = 19800f;
					break;
				case 17:
					fReturnDuration = 29800f;
					break;
				case 18:
					fReturnDuration = 44800f;
					break;
				default:
					break;
				}
			} else // Feature Bangups
			{
				newAmount = totalWinAmount / GetTotalBetAmount ();
				if(m_bDoingFreeSpins && pSample_FreeSpinsMusic != null)
				{
					SetFreeSpinsMusicVolume (VolumeDuringFSBangups);
				}
				// Feature wins use four wide bands instead. For example, a ratio of 500 lies
				// between 28 and 1136, giving index 2 and a duration of 3000.
				if (newAmount >= 11363L) {
					iBangupIndex = 4;
				} else if (newAmount >= 1136L) {
					iBangupIndex = 3;
				} else if (newAmount >= 28L) {
					iBangupIndex = 2;
				} else {
					iBangupIndex = 1;
				}

				switch (iBangupIndex) {
				case 1:
					fReturnDuration = 1503f;
					break;
				case 2:
					fReturnDuration = 3000f;
					break;
				case 3:
					fReturnDuration = 4500f;
					break;
				case 4:
					fReturnDuration = 6000f;
					break;
				}
			}


			// The instant flag set by HandleFreeSpinsEnded survives only while the
			// coming-out-of-free-spins flag is set; otherwise it is cleared here. When it
			// survives, the count-up returns 1 instead of the table duration.
			if (!bComingOutOfFreeSPins) {
				bShouldNextCountupBeInstant = false;
			}

			if (bShouldNextCountupBeInstant) {
				return 1f;
			}
			return fReturnDuration;
		}

		protected override void PlayPayingOutSound (bool m_bDoingFreeSpins)
		{
			float audioStartTime = PhantomUtil.PhantomGetTimeMS ();
			PhantomSample pTrailingCelebrationSample = GetCelebrationStinger(iCurrentCelebrationLevel);
			// Below level 1 the bang-up sample plays unless the count-up is instant. At higher
			// levels in the base game the big-win sample plays instead, except when coming out of
			// free spins while no free spins are running.
			if(iCurrentCelebrationLevel < 1) 
			{
				PhantomSample pCelebrationSample = GetCelebrationSample (iCurrentCelebrationLevel);
				if(pCelebrationSample != null && !bShouldNextCountupBeInstant)
				{
					pCelebrationSample.Play ();
				}
			}				
			else if(!bGameIsInFeature)
			{
				if(!bComingOutOfFreeSPins || (bComingOutOfFreeSPins && m_bDoingFreeSpins))
				{
					pSample_BigWin.Play ();
				}
			}else //Feature Bangups
			{
				// In the feature the bang-up sample always plays. The stinger is queued only if it
				// has not played yet, the controller has finished its earlier actions, and the
				// stinger is not already sounding; a dummy action the length of the stinger
				// follows it on the controller.
				GetCelebrationSample (iCurrentCelebrationLevel).Play ();
				if (ShouldPlayStinger && HasStingerPlayed == false && pTrailingCelebrationSample != null) {
					if (pSprite_FeatureStingersController.ActionsComplete () && !pTrailingCelebrationSample.IsPlaying ()) {
						pSprite_FeatureStingersController.QueuePlaySound (audioStartTime, pTrailingCelebrationSample);
						pSprite_FeatureStingersController.QueueDummyAction (audioStartTime, pTrailingCelebrationSample.GetSampleLength ());
					}
				}
			}
		}

		/// <summary>
		/// In the feature this method handles the stop itself and does not call the base. Outside
		/// the feature it calls the base and, during free spins, also fades out the bang-up unless
		/// trailing audio is on and the accumulator has settled.
		/// </summary>
		public override void StopCreditCounterLoop ()
		{
			if (bGameIsInFeature) {
				PhantomSample pCelebrationSample = GetCelebrationSample (iCurrentCelebrationLevel);
				PhantomSample pTrailingCelebrationSample = GetCelebrationStinger (iCurrentCelebrationLevel);

				HasStingerPlayed = false;

				float audioStartTime = PhantomUtil.PhantomGetTimeMS ();
				if (m_pSlotCounterLoop != null) {
					m_pSlotCounterLoop.Stop ();
				}

				if (m_bDoingFreeSpins) {
					if (iBangupIndex > 0) {
						// When trailing audio is on and the win accumulator has stopped adjusting,
						// the bang-up plays out and the music fades back in over the sample's
						// asset duration. Otherwise the bang-up fades out, the music fades in
						// after that same fade span, and the stinger starts 250 after the stop
						// time.
						if (playTrailingAudioForBangups && !m_Accumulator_winAmount.IsAdjusting ()) {
							pSprite_Timer.QueueFadeInSound (audioStartTime, pCelebrationSample.GetAssetDuration (), pSample_FreeSpinsMusic, true, 100);
						} else {						
							pSprite_Timer.QueueFadeOutSound (PhantomUtil.PhantomGetTimeMS (), this.fBangupFadeOutDuration, pCelebrationSample, false);
							pSprite_Timer.QueueFadeInSound (audioStartTime + fBangupFadeOutDuration, fBangupFadeOutDuration, pSample_FreeSpinsMusic, true, 100);
							if (pTrailingCelebrationSample != null) {
								if (pSprite_FeatureStingersController != null && pSprite_FeatureStingersController.ActionsComplete ()) {
									pSprite_FeatureStingersController.QueuePlaySound (audioStartTime + 250, pTrailingCelebrationSample, false);
								}
							}
							HasStingerPlayed = true;
						}
					}
				} else {
					// Outside free spins a fade is queued only when a count-up duration was set,
					// and the sample is then stopped outright in either case.
					if (pCelebrationSample != null && !(playTrailingAudioForBangups && !m_Accumulator_winAmount.IsAdjusting ())) {
						if (fCurrentCountUpDuration > 0) {
							pSprite_Timer.QueueFadeOutSound (audioStartTime, this.fBangupFadeOutDuration, pCelebrationSample, false);
						}
					}
					if (pCelebrationSample != null) {
						pCelebrationSample.Stop ();
					}
					if (ShouldPlayStinger && HasStingerPlayed == false) {
						if (pSprite_FeatureStingersController != null && pTrailingCelebrationSample != null) {
							if (pSprite_FeatureStingersController.ActionsComplete () && !pTrailingCelebrationSample.IsPlaying ()) {
								// The stinger plays on the timer sprite, while the stinger
								// controller receives only a dummy action offset by 250.
								pSprite_Timer.QueuePlaySound (audioStartTime, pTrailingCelebrationSample);
								pSprite_FeatureStingersController.QueueDummyAction (audioStartTime + 250, pTrailingCelebrationSample.GetSampleLength ());
								HasStingerPlayed = true;
							}
						}
					}
				}
			} else {
				base.StopCreditCounterLoop ();

				PhantomSample pCelebrationSample = GetCelebrationSample (iCurrentCelebrationLevel);
				if (m_bDoingFreeSpins) {
					if (iBangupIndex > 0) {
						if (!(playTrailingAudioForBangups && !m_Accumulator_winAmount.IsAdjusting ())) {
							pSprite_Timer.QueueFadeOutSound (PhantomUtil.PhantomGetTimeMS (), this.fBangupFadeOutDuration, pCelebrationSample, false);
						}
					}
				}
			}
			// Cleared on every path, so the next win counts as base game unless SetGameIsInFeature
			// is called again.
			bGameIsInFeature = false;
		}

		/// <summary>
		/// In the feature no sample is played here. It resets the stinger-played flag, empties both
		/// controllers' queues, and occupies the base counters controller for
		/// fCurrentCountUpDuration.
		/// </summary>
		protected override void PlayCelebrationSample(){
			if (bGameIsInFeature) {
				float audioStartTime = PhantomUtil.PhantomGetTimeMS ();
				PhantomSample pCelebrationSample = GetCelebrationSample (iCurrentCelebrationLevel);
				HasStingerPlayed = false;
				if (pCelebrationSample != null) {

					if (pSprite_FeatureStingersController != null) {
						pSprite_FeatureStingersController.ClearActionsQueue ();
					}
					if (pSprite_BaseCountersController != null) {
						pSprite_BaseCountersController.ClearActionsQueue ();
						if (pSprite_FeatureStingersController != null) {
							pSprite_FeatureStingersController.ClearActionsQueue ();
						}
						pSprite_BaseCountersController.QueueDummyAction (audioStartTime, this.fCurrentCountUpDuration);
					}
				}
			} else {
				base.PlayCelebrationSample ();
			}
		}

		protected override void HandleMainAreaCelebrations ()
		{

			if (!bGameIsInFeature) {
				base.HandleMainAreaCelebrations ();
			} else {
				// In the feature the base handler is replaced by the texture and sample handlers
				// alone.
				HandleMainAreaTextures ();
				HandleMainAreaSamples ();
			}
		}

		public override void FadeOutFreeSpinMusicWithDelay(float fTime, float fFadeOutDuration, int endingVolume, bool bClearActionsQueue)
		{
			base.FadeOutFreeSpinMusicWithDelay (fTime, fFadeOutDuration, endingVolume, bClearActionsQueue);
			// After the base fade, also sets a fade on the music sample itself, with the same
			// duration.
			pSample_FreeSpinsMusic.SetFadeOut (fFadeOutDuration);
		}

		protected override void HandleFreeSpinsEnded(SlotEvent e)
		{
			base.HandleFreeSpinsEnded (e);
			// With instant free-spin count-ups enabled, the next count-up is flagged as instant.
			// GetCountupDuration honours the flag only while SetComingOutOfFreeSpins(true) is in
			// effect.
			if(bCountupFreeSpinsInstantly)
			{
				bShouldNextCountupBeInstant = true;
			}
			switch (e.eventType) {
				case SlotEventTypes.FREE_SPINS_ENDED: 
				// Only the FREE_SPINS_ENDED event type clears the bang-up index; other event types
				// routed here leave it as it is.
				iBangupIndex = 0;
				break;
			}
		}

		protected override void StopWinMeterCelebrations(){
			base.StopWinMeterCelebrations ();
			// Both per-level arrays are indexed by the current level, so each must hold an entry
			// at that index.
			if (pSprite_ParticleLoopController [iCurrentCelebrationLevel] != null && pSample_ParticleLoopSamples[iCurrentCelebrationLevel] != null) {
				pSample_ParticleLoopSamples [iCurrentCelebrationLevel].SetFadeOut (250);
			}
		}

		public override void StopCelebrations(){
			// In the feature the base stop runs; in the base game the three stop steps run
			// directly. Both paths then restore the free-spin music to its default volume.
			if (bGameIsInFeature) {
				base.StopCelebrations ();
				if (m_bDoingFreeSpins && pSample_FreeSpinsMusic != null) {
					SetFreeSpinsMusicVolume (fDefaultFSMusicVolume);
				}
			} else {
				StopWinMeterCelebrations ();
				StopMainAreaCelebrations ();
				StopCreditCounterLoop ();
				if (m_bDoingFreeSpins && pSample_FreeSpinsMusic != null) {
					SetFreeSpinsMusicVolume (fDefaultFSMusicVolume);
				}
			}
		}

		public override void Update ()
		{
			base.Update ();
			// Ticks the stinger controller, which SetFeatureStingers creates. If that was never
			// called, there is nothing to tick.
			if (pSprite_FeatureStingersController != null) {
				pSprite_FeatureStingersController.Update ();
			}
		}

		

		/// <summary>
		/// 0 means no bang-up was chosen. Otherwise it runs from 1 to 18 in the base game and from
		/// 1 to 4 in the feature, used as a one-based index into the matching sample array.
		/// </summary>
		protected int iBangupIndex;
		private PhantomSprite pSprite_FeatureStingersController;
		 
		protected bool bShouldNextCountupBeInstant;
		protected bool bIsSpoofingFreeSpinOffsetCountup;
		protected bool bCountupFreeSpinsInstantly;
		private bool bComingOutOfFreeSPins;
		private bool bGameIsInFeature;
		private System.Func<bool> func_canChangeFreeSpinsVolume;

		private float fVolumeDuringFSBangups;

		protected PhantomSample pSample_BigWin = new PhantomSample ();
		/// <summary>
		/// Sized to match the 18 base indices and 4 feature indices that GetCountupDuration can
		/// produce.
		/// </summary>
		protected PhantomSample[] pSample_Bangups = new PhantomSample[18];
		protected PhantomSample[] pSample_Feature_Bangups = new PhantomSample[4];
		protected PhantomSample[] pSamples_FeatureStingers = new PhantomSample[4];

		/// <summary>
		/// Restored by StopCelebrations. The value 100 matches the fade-in target used in
		/// StopCreditCounterLoop.
		/// </summary>
		private float fDefaultFSMusicVolume = 100;
	}
}
