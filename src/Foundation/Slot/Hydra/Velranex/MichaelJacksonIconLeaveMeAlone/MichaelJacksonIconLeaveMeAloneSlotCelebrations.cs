/*
 * Adds big-win and colossal-win text animations, bangup counter sample control and stinger
 * handling on top of the shared celebration logic. The constructor builds both text compositions
 * from the asset map, and Update and DrawMainAreaCelebrations then tick and draw them every frame
 * alongside the base. HandleMainAreaCelebrations shows a composition only outside free spins while
 * CanDoBigWin is set. StopCreditCounterLoop reads the caller-set flags DoingRandomWildFeature and
 * LeavingFreeSpins to choose how the bangup ends and whether a stinger plays.
 */
using System.Collections;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone
{
	[ Il2CppSetOption( Option.NullChecks, false ) ]
	[ Il2CppSetOption( Option.ArrayBoundsChecks, false ) ]
	[ Il2CppSetOption( Option.DivideByZeroChecks, false ) ]
	public partial class MichaelJacksonIconLeaveMeAloneSlotCelebrations : HydraSlotCelebrations
	{
		private MichaelJacksonIconLeaveMeAloneAssetMap _assetMap_Game;

		private PhantomSprite _sprite_SoundHandler;
		private PhantomSprite _sprite_BigWinAEComp;
		private PhantomSprite _sprite_ColossalWinAEComp;

		private PhantomSample _sample_BigWinBaseBangupLoop;
		private PhantomSample _sample_BigWinBaseBangupEnd;
		private bool _bCanDoBigWin;

		public MichaelJacksonIconLeaveMeAloneSlotCelebrations( MichaelJacksonIconLeaveMeAloneAssetMap assetMap_Game, bool showingCash ) : base( showingCash )
		{
			_assetMap_Game = assetMap_Game;

			_sprite_SoundHandler = new PhantomSprite();
			
			// Both compositions are created at this same point, so the big-win and colossal-win
			// text occupy one shared position on screen.
			PhantomPoint midPoint = _assetMap_Game.Coords.GetMidPoint( 1 );
			
			_sprite_BigWinAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_Celebration_WinText_BigWin_AECompData, midPoint, 0 );
			_sprite_ColossalWinAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_Celebration_WinText_ColossalWin_AECompData, midPoint, 0 );
		}

		public bool DoingRandomWildFeature { get; set; }
		public bool CanDoBigWin{
			get{ return _bCanDoBigWin; } 
			set{ _bCanDoBigWin = value;  }  
		}
		public bool LeavingFreeSpins { get; set; }
		
		protected override void PlayCelebrationSample()
		{
			float fTimeNow_ms = PhantomUtil.PhantomGetTimeMS();

			HasStingerPlayed = false;

			if ( pSamples_BaseCounters != null )
			{
				// Only the first base counter sample is touched here, and it is set to full volume
				// only when the count-up duration is positive.
				PhantomSample sample_BaseBangup = pSamples_BaseCounters[ 0 ];

				if ( ShouldPlayCelebrationSample( sample_BaseBangup ) )
				{
					sample_BaseBangup.SetVolume(100f);
				}
			
				// Queue up a wait so that CheckState can handle it.
				pSprite_BaseCountersController.ClearActionsQueue();

				// Clear out any leftover celebrations a little earlier
				pSprite_BaseStingersController.ClearActionsQueue();

				pSprite_BaseCountersController.QueueDummyAction( fTimeNow_ms, fCurrentCountUpDuration );
			}
		}

		protected override bool ShouldPlayCelebrationSample( PhantomSample sample_Celebration )
		{
			// The sample argument is ignored; a count-up duration of zero or less suppresses the
			// sample.
			return fCurrentCountUpDuration > 0;
		}

		public override void StopCreditCounterLoop()
		{
			float fTimeNow_ms = PhantomUtil.PhantomGetTimeMS();

			if ( m_pSlotCounterLoop != null )
			{
				m_pSlotCounterLoop.Stop();
			}

			if ( m_bDoingFreeSpins )
			{
				if ( pSprite_FreeSpinMusicController != null && pSprite_FreeSpinCounterController != null )
				{
					// The counter music and the free spin music cross-fade over the same 500 ms,
					// so one rises as the other falls.
					FadeOutFreeSpinMusicCounter( 500f );
					FadeInFreeSpinMusic( 500f );
					
					// The stinger is queued only while its controller is idle, so it cannot
					// restart over itself.
					if ( pSample_FreeSpinsStinger != null && pSprite_FreeSpinStingerController != null && pSprite_FreeSpinStingerController.ActionsComplete() )
					{
						pSprite_FreeSpinStingerController.QueuePlaySound( fTimeNow_ms, pSample_FreeSpinsStinger );
					}
				}
			}
			else
			{
				if ( pSprite_BaseCountersController != null )
				{
					PhantomSample sample_Celebration = GetCelebrationSample( iCurrentCelebrationLevel );
					PhantomSample sample_Stinger = GetCelebrationStinger( iCurrentCelebrationLevel );
					
					bool skipBangup = false;

					if ( sample_Celebration != null )
					{
						// Once free spins are being left, the accumulator has settled and the
						// bangup index is 3 or more, the bangup is left running so the big-win
						// bangup can fade in; skipBangup also blocks the stinger below.
						if ( LeavingFreeSpins && !m_Accumulator_winAmount.IsAdjusting() && iBangupSampleIndex >= 3 )
						{
							// Skip bangup to fade into bigwin bangup.
							skipBangup = true;
						}
						else
						{
							if ( fCurrentCountUpDuration > 0 )
							{
								// During the random wild feature the fade is queued on the timer
								// sprite instead of being applied directly to the sample.
								if ( DoingRandomWildFeature )
								{
									pSprite_Timer.QueueFadeOutSound( fTimeNow_ms, fBangupFadeOutDuration, sample_Celebration );
								}
								else
								{
									sample_Celebration.SetFade( fBangupFadeOutDuration, 100f );
								}
							}
						}
					}

					// HasStingerPlayed is cleared in PlayCelebrationSample, so at most one stinger
					// plays per celebration, and the dummy action lasting the stinger's length
					// keeps the controller busy until it ends.
					if ( ShouldPlayStinger && !HasStingerPlayed && pSprite_BaseStingersController != null && sample_Stinger != null && !skipBangup )
					{
						sample_Stinger.Stop();

						// Make sure can play stinger right now.
						if ( pSprite_BaseStingersController.ActionsComplete() && !sample_Stinger.IsPlaying() )
						{
							pSprite_Timer.QueuePlaySound( fTimeNow_ms, sample_Stinger );
							pSprite_BaseStingersController.QueueDummyAction( fTimeNow_ms, sample_Stinger.GetSampleLength() );

							HasStingerPlayed = true;
						}
					}
				}
			}
		}

		public int GetBangupSampleIndex()
		{
			return iBangupSampleIndex;
		}

		protected override void HandleMainAreaCelebrations()
		{
			base.HandleMainAreaCelebrations();

			if  ( !m_bDoingFreeSpins && CanDoBigWin )
			{
				// Levels 2 and 3 show the big-win text and level 4 shows the colossal-win text;
				// for example level 3 gives big win, while level 1 or 5 shows nothing.
				if ( iCurrentCelebrationLevel >= 2 && iCurrentCelebrationLevel < 4  )
				{
					_sprite_BigWinAEComp.SetFadeLevel( 1f );
					_sprite_BigWinAEComp.StartAnimation();
				}
				else if ( iCurrentCelebrationLevel == 4 )
				{
					_sprite_ColossalWinAEComp.SetFadeLevel( 1f );
					_sprite_ColossalWinAEComp.StartAnimation();
				}
			}
		}

		protected override void StopMainAreaCelebrations()
		{
			base.StopMainAreaCelebrations();

			// Unlike the start, this does not check free spins or CanDoBigWin, so it hides
			// whichever composition the current level maps to even if it was never shown.
			if ( iCurrentCelebrationLevel >= 2 && iCurrentCelebrationLevel < 4 )
			{
				_sprite_BigWinAEComp.SetFadeLevel( 0f );
				_sprite_BigWinAEComp.StopAnimation();
			}
			else if ( iCurrentCelebrationLevel == 4 )
			{
				_sprite_ColossalWinAEComp.SetFadeLevel( 0f );
				_sprite_ColossalWinAEComp.StopAnimation();
			}
		}

		public void StartBangups()
		{
			if ( pSamples_BaseCounters != null )
			{
				for ( int i=0; i<pSamples_BaseCounters.Length; i++ )
				{
					pSamples_BaseCounters[ i ].Loop( 0f );
				}
			}
		}

		public void StopBangups()
		{
			if ( pSamples_BaseCounters != null )
			{
				for ( int i=0; i<pSamples_BaseCounters.Length; i++ )
				{
					pSamples_BaseCounters[ i ].Stop();
				}
			}
		}

		public override void Update()
		{
			base.Update();

			_sprite_SoundHandler.Update();
			_sprite_BigWinAEComp.Update();
			_sprite_ColossalWinAEComp.Update();
		}

		public override void DrawMainAreaCelebrations()
		{
			// These are drawn before the base celebrations, so anything the base draws lands on
			// top of them.
			_sprite_BigWinAEComp.Draw();
			_sprite_ColossalWinAEComp.Draw();

			base.DrawMainAreaCelebrations();
		}

	}
}
