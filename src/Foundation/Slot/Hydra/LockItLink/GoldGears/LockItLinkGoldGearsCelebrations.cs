/*
 * Customizes the base slot celebrations for the Lock-It Link feature. It installs its own
 * win-amount accumulator and adds a big-win frame sprite that fades in with the win amount and is
 * cleared with the win meter. It also suppresses that fade, and changes the payout sound choice,
 * while Lock-It free spins run unless a Lock-It celebration is flagged. Outside code sets this
 * state through SetIsCelebratingLockIt and SetDoingBigWin. It can also drive the bangup sound by
 * hand through PlayBangupManually and KillBangup, which queue on a private sprite that
 * UpdateMainAreaParticleSystems ticks each frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.GoldGears
{
	public class LockItLinkGoldGearsCelebrations :  OriginalIPSlotCelebrations2015HD 
	{

		/// <summary>
		/// When true, free spins are treated like the base game for the win-amount fade and the
		/// payout sound.
		/// </summary>
		bool _bIsCelebratingLockIt;
		bool _bIsDoingLockItLinkFeature;
		/// <summary>
		/// Fade length, in the same time units as the PhantomGetTimeMS timestamps it is added to.
		/// </summary>
		const float _WIN_AMOUNT_FADE_DURATION = 500.0f;

		/// <summary>
		/// Never drawn; its action queue only schedules the manual bangup sounds, so it must be
		/// updated every frame for those sounds to fire.
		/// </summary>
		PhantomSprite _sprite_SoundDummy		= new PhantomSprite();
		public PhantomSprite _sprite_WinAmount = new PhantomSprite();
		public PhantomSprite _sprite_BigWinFrame = new PhantomSprite();

        /// <summary>
        /// Starts true, so remaining credits are reported unless a caller turns big win off.
        /// </summary>
        bool _bDoingBigWin = true;

		public LockItLinkGoldGearsCelebrations( bool showingCash,int iGraphicsMode ) : base(showingCash,iGraphicsMode) 
		{
			_bIsCelebratingLockIt = false;
		}

		protected override void InitVariables ()
		{
			base.InitVariables ();
			// Runs after base.InitVariables so that this accumulator, bound to _sprite_WinAmount,
			// is the one left in place, and the cash display flag is copied onto it.
			m_Accumulator_winAmount = new CreditAccumulator( _sprite_WinAmount );
			m_Accumulator_winAmount.ShowAsCash = m_bShowWinAsCash;
		}
        public void SetDoingBigWin(bool bShouldWeCelebrate)
        {
            _bDoingBigWin = bShouldWeCelebrate;
        }

        /// <summary>
        /// The base award always runs; with big win off, the caller is simply told 0 credits were
        /// awarded.
        /// </summary>
        public override long AwardRemainingCredits()
        {
            long result = base.AwardRemainingCredits();
            if (_bDoingBigWin == false)
                result = 0;
            return result;
        }

        /// <summary>
        /// The parameter shadows the field. The base receives true only during free spins outside a
        /// Lock-It celebration; a base-game win or a Lock-It celebration passes false.
        /// </summary>
        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {

            bool bIsDoingBaseGameSound = false;
            if (m_bDoingFreeSpins && _bIsCelebratingLockIt == false)
                bIsDoingBaseGameSound = true;
            base.PlayPayingOutSound(bIsDoingBaseGameSound);
        }

		protected override void HandleMainAreaParticles ()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			base.HandleMainAreaParticles();

			// Fades the win amount and frame in from 0 to 1, but only when celebration effects are
			// allowed and the current level has an award sprite.
			if (ShouldPlayCelebrationParticles() && pMainAreaAward_Sprite[iCurrentCelebrationLevel] != null && _bIsDoingLockItLinkFeature == false) 
			{
                QueueFadeWinAmount(fCurrentTime, 0f, 1f, _WIN_AMOUNT_FADE_DURATION);
                _sprite_BigWinFrame.QueueFade(fCurrentTime,0f, 1f, _WIN_AMOUNT_FADE_DURATION);
            }
		}

		public void SetIsCelebratingLockIt(bool bCelebrating)
		{
			_bIsCelebratingLockIt = bCelebrating;
		}

        /// <summary>
        /// True in the base game, or during free spins while a Lock-It celebration is flagged.
        /// </summary>
        private bool ShouldPlayCelebrationParticles()
        {
            bool result = false;
         
            // we are not doing Lock-It Link
            if ((!m_bDoingFreeSpins )
			// We are doing Lock-It Link but should be doing them
			|| (_bIsCelebratingLockIt == true) )
                result = true;

            return result;
            // so if we are doing the LLock-ItLink Freespins we dont want to play them.
        }



		/// <summary>
		/// Exposes the protected base AddToAccumulator to outside callers.
		/// </summary>
		public void CallAddToAccumulator(long credits, float fDuration, float fStartTime)
		{
			base.AddToAccumulator(credits, fDuration, fStartTime );

		}



        /// <summary>
        /// Only levels 1 to 9 get a sample; level 0, negatives and 10 or more return null, which
        /// the callers here treat as no sound.
        /// </summary>
        protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            PhantomSample result = null;
            if (iCelebrationLevel > 0 && iCelebrationLevel < 10)
                result = base.GetCelebrationSample(iCelebrationLevel);

            return result;
        }

		/// <summary>
		/// Returns the countup duration and queues the bangup sample twice: once at now plus the
		/// delay and again when the countup ends. For example, a delay of 500 with a countup of
		/// 2000 queues it at now+500 and now+2500.
		/// </summary>
		public float PlayBangupManually(long betAmount, long creditsWon, float fDelayBangupStart)
        {
            float fTimeOfBangup = GetCountupDuration(betAmount, creditsWon);
            PhantomSample pSound = GetCelebrationSample(iBangupSampleIndex);

            // Queue it on the dummy sprite because the instance is not set up for playing the Bangup Sound
            if (pSound != null)
            {
                _sprite_SoundDummy.QueuePlaySound(HydraTime.Time + fDelayBangupStart, pSound);
                _sprite_SoundDummy.QueuePlaySound(HydraTime.Time + fDelayBangupStart + fTimeOfBangup, pSound);
            }

            return fTimeOfBangup;

        }

        public void KillBangup()
        {
            // Dont want to play spinningup or bangup anymore. 
            _sprite_SoundDummy.ClearActionsQueue();

            // The queue is cleared first, so pending manual plays are dropped before a stop is
            // queued for the current time.
            if (GetCelebrationSample(iBangupSampleIndex) != null)
            {
                _sprite_SoundDummy.QueueStopSound(HydraTime.Time, GetCelebrationSample(iBangupSampleIndex));
            }

        }

		protected override void StopWinMeterCelebrations()
		{
			// Queues are cleared before the fades are zeroed, so a pending fade cannot bring the
			// win amount or frame back.
			pSprite_WinAmountControl.ClearActionsQueue();

			SetWinAmountFadeLevel (0.0f);
			_sprite_BigWinFrame.ClearActionsQueue();
			_sprite_BigWinFrame.SetFadeLevel(0.0f);

			// Walks all ten award-level slots, skipping empty ones, and kills their particles.
			for (int i = 0; i < 10; i++) 
			{
				if (pMainAreaAward_Sprite[i] != null) 
				{
					pMainAreaAward_Sprite[i].ClearActionsQueue();
					pMainAreaAward_Sprite[i].KillParticles ();
				}
			}

			base.StopWinMeterCelebrations();
		}

        protected override void UpdateMainAreaParticleSystems()
        {
            base.UpdateMainAreaParticleSystems();
            _sprite_SoundDummy.Update();
        }

		protected override void UpdateWinAmount()
		{
			// Both texts come from the same accumulator value, but the bet-per-line test is
			// inverted (under 100 versus 100 or more) and the fourth formatting flag differs.
			if( pSprite_CelebrationCountup != null )
			{
				pSprite_CelebrationCountup.SetText( HydraUtil.GetFormattedNumberStringFromPennies( m_Accumulator_winAmount.GetCurrentValue(), true, m_iBetPerLine < 100, false, 1, m_bShowWinAsCash ) );
			}

			if( pSprite_WinAmount != null )
			{
				pSprite_WinAmount.SetText( HydraUtil.GetFormattedNumberStringFromPennies( m_Accumulator_winAmount.GetCurrentValue(), true, m_iBetPerLine >= 100, true, 1, m_bShowWinAsCash ) );
			}
			
			// The pulse scale is applied only while bPulsing is set.
			if( pSinScaleMod != null && pSprite_WinAmount != null && bPulsing )
			{
				pSinScaleMod.Update( pSprite_WinAmount );
			}
		}

        public void SetWinFontMidPositionDynamically(PhantomRect pRect_BigWin)
        {
            pSprite_WinAmount.SetMidPosition(pRect_BigWin.Center());
            _sprite_BigWinFrame.SetMidPosition(pRect_BigWin.Center());
        }

        public void EndPulseScaleOnWinFont()
        {
            pSprite_WinAmount.EndPulseScale(1.0f);
        }

		public override void StopCreditCounterLoop ()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			// Local snapshot of the free-spin flag, read by the checks below.
			bool m_bDoingFreeSpins = this.m_bDoingFreeSpins;

			if (m_pSlotCounterLoop != null)
			{
				m_pSlotCounterLoop.Stop();
			}

			// In free spins, the counter music hands over to the free-spin music, and the stinger
			// is queued 250 later only if its controller has no pending actions.
			if( m_bDoingFreeSpins )
			{
				if( pSprite_FreeSpinMusicController != null && pSprite_FreeSpinCounterController != null )
				{
                    FadeOutFreeSpinMusicCounter(_WIN_AMOUNT_FADE_DURATION);

					FadeInFreeSpinMusic( _WIN_AMOUNT_FADE_DURATION );

					if( pSample_FreeSpinsStinger != null && pSprite_FreeSpinStingerController != null && pSprite_FreeSpinStingerController.ActionsComplete() )
					{
						pSprite_FreeSpinStingerController.QueuePlaySound( fCurrentTime + 250.0f, pSample_FreeSpinsStinger ,false);
					}
				}
			}
			else if (pSprite_BaseCountersController != null )
			{
				PhantomSample pCelebrationSample = GetCelebrationSample( iCurrentCelebrationLevel );
				PhantomSample pStinger = GetCelebrationStinger( iCurrentCelebrationLevel );

				// The bangup fades out only if a countup was actually running.
				if (pCelebrationSample != null && fCurrentCountUpDuration > 0.0f)
				{
					pSprite_Timer.QueueFadeOutSound(fCurrentTime,fBangupFadeOutDuration, pCelebrationSample, false  );
				}

				// Setting HasStingerPlayed blocks a second play on later calls. The dummy action
				// keeps the stinger controller busy for the sample's length, so its
				// ActionsComplete check holds off overlaps.
				if (ShouldPlayStinger && HasStingerPlayed == false && pSprite_BaseStingersController != null && pStinger != null && 
				    pSprite_BaseStingersController.ActionsComplete() && pStinger.IsPlaying() == false) 
				{
						pSprite_Timer.QueuePlaySound (fCurrentTime, pStinger);
						pSprite_BaseStingersController.QueueDummyAction (fCurrentTime, pStinger.GetSampleLength ());
						HasStingerPlayed = true;
				}
			}
		}

		public override void DrawWinMeterCelebrations ()
		{
			// The frame is updated and drawn before the base, so the base's win meter is drawn
			// after it.
			_sprite_BigWinFrame.Update ();
			_sprite_BigWinFrame.Draw ();
			base.DrawWinMeterCelebrations ();
		}


	}
}
