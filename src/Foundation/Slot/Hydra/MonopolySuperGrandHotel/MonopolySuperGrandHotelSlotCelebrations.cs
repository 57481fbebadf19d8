/*
 * Adds a big-win presentation on top of the base slot celebrations: an intro animation, a reversed
 * copy used as an outro, two mirrored money-spray particle sprites, and layered music and voice
 * samples. SetBigWinAssets must run before any celebration, update or draw, because every override
 * uses the sprites and sample arrays it builds. HandleMainAreaCelebrations starts the intro and
 * sounds for celebration level 1 or higher outside free spins. StopCelebrations switches to the
 * outro, fades the win amount and schedules closing sounds. A plain sprite's action queue times
 * the delayed sounds, and Update and Draw drive all the sprites each frame.
 */
using System.Timers;
using Sg.Math;

namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
	public class MonopolySuperGrandHotelSlotCelebrations : HydraSlotCelebrations
	{
		private const float		_FLOAT0 		= 0f;
		private const float		_FLOAT1			= 1f;
		private const float 	_FLOAT_HALF 	= 0.5f;

		private PhantomSprite _sprite_BigWinIntro;
		private PhantomSprite _sprite_BigWinOutro;
		private PhantomSprite _sprite_BigWinMoneySpray;
		private PhantomSprite _sprite_BigWinMoneySprayFlipped;
		/// <summary>
		/// Updated each frame but never drawn; each method that schedules sounds clears its queue
		/// first so stale cues cannot fire.
		/// </summary>
		private PhantomSprite _sprite_SoundTimer;
		/// <summary>
		/// Indices 0 to 4 are used directly, so the array needs at least five samples.
		/// </summary>
		private PhantomSample[] _samples_BigWin;
		private PhantomSample[] _samples_BigWinVoice;
		/// <summary>
		/// Remembered so StopCelebrations stops the same voice line that HandleMainAreaCelebrations
		/// started.
		/// </summary>
		private int _iCurrentBigWinVoiceIndex;
		private HydraRandomWithoutRepeat _randomVoiceIndex;
		/// <summary>
		/// Delays the payout sound and lengthens the count-up by the same amount.
		/// </summary>
		private float _fWinningSymbolSampleDuration;
		private PhantomPoint _CENTER = new PhantomPoint(0.5f, 0.5f);
		
		public MonopolySuperGrandHotelSlotCelebrations(bool bShowingCash) : base(bShowingCash)
		{
	
		}
		public float WinningSymbolSampleDuration
		{
			set { _fWinningSymbolSampleDuration = value; }
		}
		
		public void SetBigWinAssets(AnimatingAEComposition aeBigWin, PhantomParticleSystem partBigWin, PhantomSample[] samplesBigWin, PhantomSample[] samples_BigWinVoice)
		{
			_sprite_BigWinIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeBigWin.Clone(), _CENTER, _FLOAT0); // Clone since it may be used for Free Spin Intro and Outro
			_sprite_BigWinOutro = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeBigWin.Clone(), _CENTER, _FLOAT0); // Clone since we need two closes, mainly due to the need for two draws at once
			// The outro plays this composition with flipped playback; StopCelebrations sets it to
			// its end frame before starting it.
			_sprite_BigWinOutro.GetAEComp().FlipPlayback();
			
			_sprite_BigWinMoneySpray = PhantomSpriteFactory.CreateParticleSprite(partBigWin, _CENTER, _FLOAT1, true, true);
			_sprite_BigWinMoneySprayFlipped = PhantomSpriteFactory.CreateParticleSprite(partBigWin.Clone(), _CENTER, _FLOAT1, true, true);
			// A negative X scale makes this spray a horizontal mirror of the first one.
			_sprite_BigWinMoneySprayFlipped.SetXScale(-_FLOAT1);
			
			_samples_BigWin = samplesBigWin;
			_samples_BigWinVoice = samples_BigWinVoice;
			_randomVoiceIndex = new HydraRandomWithoutRepeat( 0 , samples_BigWinVoice.Length ) ;
			
			// this is just a sprite that we use for its timer		
			// NOTE: we must initialise it AFTER the sample buffers have uploaded to the sound system
			_sprite_SoundTimer = new PhantomSprite();
		}

		protected override void HandleMainAreaCelebrations()
		{
			base.HandleMainAreaCelebrations();
			// Only big wins in the base game get the extra presentation; free spins skip it.
			if ( iCurrentCelebrationLevel >= 1 && !m_bDoingFreeSpins )
			{
				// Play the generic Money DA on top of our Big Win
                float flTime = PhantomUtil.PhantomGetTimeMS() + _sprite_BigWinIntro.GetAEComp().GetAnimationDuration(-1, -1, -1f );
				

				_iCurrentBigWinVoiceIndex =  _randomVoiceIndex.GetNextIndex() ;
				_samples_BigWinVoice[_iCurrentBigWinVoiceIndex].Play();
				
				_samples_BigWin[0].Play();
				_samples_BigWin[1].Play();
				
				_sprite_SoundTimer.ClearActionsQueue();
				// Sample 2 is cued for when sample 0 ends and sample 3 for when sample 1 ends.
				_sprite_SoundTimer.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + _samples_BigWin[0].GetSampleLength() , _samples_BigWin[2] , true ) ;
				_sprite_SoundTimer.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + _samples_BigWin[1].GetSampleLength() , _samples_BigWin[3] , true ) ;

				// Layer 7 hosts the win amount sprite. The intro shows it while the outro's layer
				// is disabled and emptied, so the amount is not drawn twice.
				_sprite_BigWinIntro.GetAEComp().SetLayerDisabled(7, false);
				_sprite_BigWinIntro.GetAEComp().ReplaceLayerWithPhantomSprite(7, this.pSprite_WinAmount, false);
				_sprite_BigWinIntro.SetFadeLevel(_FLOAT1);
				_sprite_BigWinIntro.StartAnimation();
				_sprite_BigWinOutro.GetAEComp().SetLayerDisabled(7, true);
				_sprite_BigWinOutro.GetAEComp().ReplaceLayerWithPhantomSprite(7, null, false);
				
				_sprite_BigWinMoneySpray.QueueStartAnimation(flTime);
				_sprite_BigWinMoneySprayFlipped.QueueStartAnimation(flTime);
				
				// Drops any queued win amount fade so the amount stays fully visible during the
				// big win.
				pSprite_WinAmountControl.ClearActionsQueue();
				SetWinAmountFadeLevel(_FLOAT1);
			}
		}
		public override void StopCelebrations()
		{
			base.StopCelebrations();
			if ( iCurrentCelebrationLevel >= 1 && !m_bDoingFreeSpins )
			{
				float flTime = PhantomUtil.PhantomGetTimeMS();
				
				_sprite_SoundTimer.ClearActionsQueue();
				// Timeline from stop time T: sample 2 fades over 5000 ms, sample 3 stops at T,
				// sample 4 plays at T+3000, and the outro starts at T+1000. With outro duration D,
				// the outro and win amount fade out at T+1000+D.
				_sprite_SoundTimer.QueueFadeOutSound(flTime, 5000f , _samples_BigWin[2] , false ) ;
				_sprite_SoundTimer.QueueStopSound(flTime, _samples_BigWin[3]);
				_samples_BigWinVoice[_iCurrentBigWinVoiceIndex].Stop();
				_samples_BigWin[1].Stop();
				_samples_BigWin[0].Stop();
				
				_sprite_SoundTimer.QueuePlaySound(flTime + 3000f, _samples_BigWin[4]);
				
				flTime += 1000f;
				
				_sprite_BigWinIntro.ClearActionsQueue();
				_sprite_BigWinIntro.SetFadeLevel(_FLOAT0);
				_sprite_BigWinIntro.GetAEComp().SetLayerDisabled(7, true);
				_sprite_BigWinIntro.GetAEComp().ReplaceLayerWithPhantomSprite(7, null, false);
				
				_sprite_BigWinOutro.ClearActionsQueue();
				_sprite_BigWinOutro.GetAEComp().SetCurrentFrame(_sprite_BigWinOutro.GetAEComp().GetEndFrame());
				_sprite_BigWinOutro.SetFadeLevel(_FLOAT1);
				_sprite_BigWinOutro.GetAEComp().SetLayerDisabled(7, false);
				_sprite_BigWinOutro.GetAEComp().ReplaceLayerWithPhantomSprite(7, this.pSprite_WinAmount, false);
				_sprite_BigWinOutro.QueueStartAnimation(flTime);
				_sprite_BigWinOutro.QueueFade(flTime+_sprite_BigWinOutro.GetAEComp().GetAnimationDuration(-1, -1, -1f), _FLOAT1, _FLOAT0, _FLOAT0);
				
				// Clearing the queues also cancels a spray start still pending if the stop comes
				// before the intro ends.
				_sprite_BigWinMoneySpray.ClearActionsQueue();
				_sprite_BigWinMoneySpray.StopAnimation();
				_sprite_BigWinMoneySprayFlipped.ClearActionsQueue();
				_sprite_BigWinMoneySprayFlipped.StopAnimation();
				
				pSprite_WinAmountControl.ClearActionsQueue();
				QueueFadeWinAmount(flTime+_sprite_BigWinOutro.GetAEComp().GetAnimationDuration(-1, -1, -1f), _FLOAT1, _FLOAT0, _FLOAT0);
			}
		}
		public void StopAllBigWinSounds()
		{
			// Clearing first keeps queued cues, such as sample 4 from StopCelebrations, from
			// starting after this fade.
			_sprite_SoundTimer.ClearActionsQueue();
			// Make sure all big win sounds are stopped in the case of an early exit
			for(int i = 0; i < _samples_BigWin.Length; ++i)
			{
				if(_samples_BigWin[i].IsPlaying())
				{
					// Fades over 300 ms from the sample's current volume.
					_samples_BigWin[i].SetFadeOut(300f, _samples_BigWin[i].GetVolume(), 8);
				} 
			}
			
			for(int j = 0; j < _samples_BigWinVoice.Length; ++j)
			{
				if(_samples_BigWinVoice[j].IsPlaying())
				{
					_samples_BigWinVoice[j].SetFadeOut(300f, _samples_BigWinVoice[j].GetVolume(), 8);
				} 
			}
			
		}
		
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			// The payout loop is held back until the winning symbol sample has had time to play.
			float flTime = PhantomUtil.PhantomGetTimeMS() + _fWinningSymbolSampleDuration;
			
			PhantomSample pCelebrationSample = GetCelebrationSample(iCurrentCelebrationLevel);
			if (pCelebrationSample != null)
			{
				_sprite_SoundTimer.QueuePlaySound(flTime, pCelebrationSample, true);
				

				if (pSprite_BaseCountersController != null)
				{
					pSprite_BaseCountersController.ClearActionsQueue();
					if (pSprite_BaseStingersController != null)
					{
						pSprite_BaseStingersController.ClearActionsQueue();
					}
					// Keeps the counters controller busy for the count-up duration.
					// StopCreditCounterLoop reads ActionsComplete to tell whether the count-up is
					// still running.
					pSprite_BaseCountersController.QueueDummyAction(flTime , fCountupDurations[iBangupSampleIndex]);
				}
			}
			
		}

		public override void StopCreditCounterLoop()
		{
			float flTime = PhantomUtil.PhantomGetTimeMS();

			if (pSprite_BaseCountersController != null)
			{
				PhantomSample pCelebrationSample = GetCelebrationSample(iCurrentCelebrationLevel);
				PhantomSample pCelebrationStinger = GetCelebrationStinger(iCurrentCelebrationLevel);

				if (pCelebrationSample != null)
				{
					_sprite_SoundTimer.ClearActionsQueue();
					// Clearing the sound timer cancels a payout loop that has not started yet,
					// while the fade is queued on pSprite_Timer.
					pSprite_Timer.QueueFadeOutSound(flTime, fBangupFadeOutDuration, pCelebrationSample, false);
				}
					
				if (pSprite_BaseStingersController != null)
				{
					// The stinger plays only when the count-up is cut short and no stinger is
					// running. The dummy action marks the stinger controller busy for the sample's
					// length, so a repeated call does not layer a second one.
					if (!pSprite_BaseCountersController.ActionsComplete() && (pSprite_BaseStingersController.ActionsComplete() == true) && (pCelebrationStinger != null))
					{
						pSprite_Timer.QueuePlaySound(flTime, pCelebrationStinger);
						pSprite_BaseStingersController.QueueDummyAction(flTime, pCelebrationStinger.GetSampleLength());
					}
				}
			}
		}
		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			// Matches the count-up to the payout sound's delayed start.
			return base.GetCountupDuration(betAmount, totalWinAmount) + _fWinningSymbolSampleDuration;
		}
		
		public override void Update()
		{
			base.Update();
			
			_sprite_SoundTimer.Update();
			_sprite_BigWinIntro.Update();
			_sprite_BigWinOutro.Update();
			_sprite_BigWinMoneySpray.Update();
			_sprite_BigWinMoneySprayFlipped.Update();
			pSprite_WinAmount.Update();
		}
		
		public override void DrawMainAreaCelebrations()
		{
			// Draw order puts the sprays behind the intro and outro, then the base celebrations,
			// with the win amount on top.
			_sprite_BigWinMoneySpray.Draw();
			_sprite_BigWinMoneySprayFlipped.Draw();
			_sprite_BigWinIntro.Draw();
			_sprite_BigWinOutro.Draw();
			base.DrawMainAreaCelebrations();
			pSprite_WinAmount.Draw();
		}
		protected override void UpdateWinAmount()
		{
			// Update the WinAmount display
			if(pSprite_WinAmount != null)
			{
				// The third argument is true only when the bet per line is 100 or more.
				pSprite_WinAmount.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_Accumulator_winAmount.GetCurrentValue() , true , (m_iBetPerLine >= 100) , true , 1 , m_bShowWinAsCash));
			}
		}
	}
}
