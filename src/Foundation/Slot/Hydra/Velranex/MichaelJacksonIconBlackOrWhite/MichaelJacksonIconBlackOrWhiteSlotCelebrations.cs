/*
 * Extends the base slot celebrations with win-text animations for the top tiers and with
 * game-specific handling of the credit counting sound. The constructor builds the big and colossal
 * win composite sprites with fade 0, and Update and DrawMainAreaCelebrations tick and draw them
 * every frame. HandleMainAreaCelebrations shows one of them according to the celebration level,
 * and StopMainAreaCelebrations hides it again. PlayCelebrationSample arms the counter timer and
 * the stinger flag. StopCreditCounterLoop reads these when counting ends and takes either the
 * free-spin sound path or the base-game one.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite
{
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	public class MichaelJacksonIconBlackOrWhiteSlotCelebrations : HydraSlotCelebrations
	{
		/// <summary>
		/// Asset map passed to the constructor; it supplies the coordinates and the win-text
		/// composite data.
		/// </summary>
		MichaelJacksonIconBlackOrWhiteAssetMap _assetMap_Game = null;
		
		PhantomSprite _sprite_SoundHandler = null;
		PhantomSprite _sprite_BigWinAEComp = null;
		PhantomSprite _sprite_ColossalWinAEComp = null;

		PhantomSample _sample_BigWinBaseBangupLoop = null;
		PhantomSample _sample_BigWinBaseBangupEnd = null;

		/// <summary>
		/// Set from outside; while it is false, HandleMainAreaCelebrations starts no win-text
		/// animation.
		/// </summary>
		bool _bCanDoBigWin = false;
		/// <summary>
		/// When true, the base-game celebration sample fades through a queued action on the timer
		/// sprite instead of being faded directly.
		/// </summary>
		public bool DoingRandomWildFeature{ get; set; } = false;

		public bool CanDoBigWin
		{
			get{ return _bCanDoBigWin; }
			set { _bCanDoBigWin = value; }
		}

		/// <summary>
		/// When this is true, the win accumulator is idle and the bangup index is 3 or more,
		/// StopCreditCounterLoop skips both the sample fade-out and the stinger.
		/// </summary>
		public bool LeavingFreeSpins { get; set; } = false;

		public override void StopCreditCounterLoop()
		{
			float fTimeNowMS = PhantomUtil.PhantomGetTimeMS();

			if ( m_pSlotCounterLoop != null )
			{
				m_pSlotCounterLoop.Stop();
			}

			// During free spins the counter music fades out over 500 ms while the free-spin music
			// fades back in. The free-spin stinger plays only if its controller has no pending
			// action.
			if ( m_bDoingFreeSpins )
			{
				if ( pSprite_FreeSpinMusicController != null && pSprite_FreeSpinCounterController != null )
				{
						FadeOutFreeSpinMusicCounter( 500.0f );

					FadeInFreeSpinMusic( 500.0f );

						if ( pSample_FreeSpinsStinger != null && pSprite_FreeSpinStingerController != null && pSprite_FreeSpinStingerController.ActionsComplete() )	// Only play this if there is counting!
						{
							pSprite_FreeSpinStingerController.QueuePlaySound( fTimeNowMS, pSample_FreeSpinsStinger, false );
						}
					}
				}
			else
			{
			// Play Credit Counting Stinger
			if ( pSprite_BaseCountersController != null )
			{
				PhantomSample pCurrentCelebrationSample = GetCelebrationSample( iCurrentCelebrationLevel );
				PhantomSample pCurrentCelebrationStinger = GetCelebrationStinger( iCurrentCelebrationLevel );

				// Set when leaving free spins while bangups continue, and it also blocks the
				// stinger below.
				bool bIgnoringStingerFadeOut = false;

				//fadeout our current sample
				if(pCurrentCelebrationSample != null)
				{
					//if we are leaving the free spins, we need to ramp our our banging up anyway
					if(LeavingFreeSpins && !m_Accumulator_winAmount.IsAdjusting() && iBangupSampleIndex >= 3)
					{
						bIgnoringStingerFadeOut = true;
					}
					//otherwise if we aren't adjusting the counter, and our celebrations aren't bangups, we need to fade out asap
					else if ( fCurrentCountUpDuration > 0 )
					{
						// Only a positive count-up duration means PlayCelebrationSample made the
						// sample audible, so only then is it faded.
						if(DoingRandomWildFeature)
						{
							pSprite_Timer.QueueFadeOutSound( fTimeNowMS, fBangupFadeOutDuration, pCurrentCelebrationSample );
						}
						else
						{
							pCurrentCelebrationSample.SetFade( fBangupFadeOutDuration, 100.0f );
						}
					}
				}

				// The stinger plays at most once per celebration, because HasStingerPlayed is
				// cleared only by PlayCelebrationSample.
				if ( ShouldPlayStinger && !HasStingerPlayed && pSprite_BaseStingersController != null 
					&& pCurrentCelebrationStinger != null && !bIgnoringStingerFadeOut )
				{
					//stops stinger
					pCurrentCelebrationStinger.Stop();
	
					if ( pSprite_BaseStingersController.ActionsComplete() && !pCurrentCelebrationStinger.IsPlaying() ) 	// Only play this if there is counting!
					{
						pSprite_Timer.QueuePlaySound( fTimeNowMS, pCurrentCelebrationStinger );
						// Keeping the stingers controller busy for the stinger's length makes
						// later calls see it as not complete, so the stinger cannot be queued
						// again while it plays.
						pSprite_BaseStingersController.QueueDummyAction( fTimeNowMS, pCurrentCelebrationStinger.GetSampleLength() );
						HasStingerPlayed = true;
					}						
				}
			}
			}
		}

		/// <summary>
		/// Always uses the first counter sample whatever the celebration level, and raises it to
		/// full volume only for a positive count-up duration. The counters controller then holds a
		/// dummy action for that duration, and the stingers controller is cleared so that a new
		/// stinger can queue.
		/// </summary>
		protected override void PlayCelebrationSample()
		{
			float fTimeNowMS = PhantomUtil.PhantomGetTimeMS();

			HasStingerPlayed = false;
			if ( pSamples_BaseCounters != null )
			{
				//assuming the index of start stop gets sent in order and also forcing index 0
				PhantomSample pCurrentCelebrationSample = pSamples_BaseCounters[0];

				if ( ShouldPlayCelebrationSample( pCurrentCelebrationSample ) )
				{
					pCurrentCelebrationSample.SetVolume( 100.0f );
				}

				pSprite_BaseCountersController.ClearActionsQueue();
				pSprite_BaseStingersController.ClearActionsQueue();
				pSprite_BaseCountersController.QueueDummyAction( fTimeNowMS, fCurrentCountUpDuration );
			}
		}

		/// <summary>
		/// Ignores the sample and depends only on the count-up duration; for example, 0 ms gives
		/// false.
		/// </summary>
		protected override bool ShouldPlayCelebrationSample( PhantomSample sample_Celebration )
		{
			return ( fCurrentCountUpDuration > 0 ) ;
		}

		public int GetBangupSampleIndex()
		{
			return iBangupSampleIndex;
		}

		protected override void HandleMainAreaCelebrations()
		{
			base.HandleMainAreaCelebrations();

			if( m_bDoingFreeSpins == false && CanDoBigWin )
			{
				// Levels from SUPER_WIN up to but not including COLOSSAL_WIN share the big-win
				// text. Only COLOSSAL_WIN itself shows the colossal text, and any other level
				// shows neither.
				if(iCurrentCelebrationLevel >= (int)CelebrationLevel.SUPER_WIN && iCurrentCelebrationLevel < (int)CelebrationLevel.COLOSSAL_WIN)
				{
					_sprite_BigWinAEComp.SetFadeLevel( 1.0f );
					_sprite_BigWinAEComp.StartAnimation();
				}
				else if ( iCurrentCelebrationLevel == (int)CelebrationLevel.COLOSSAL_WIN)
				{
					_sprite_ColossalWinAEComp.SetFadeLevel( 1.0f );
					_sprite_ColossalWinAEComp.StartAnimation();
				}

			
			}
		}

		protected override void StopMainAreaCelebrations()
		{
			base.StopMainAreaCelebrations();

			// Hides the text by the same level ranges, whatever the free-spin state or
			// CanDoBigWin, by setting fade to 0 and stopping the animation.
			if ( iCurrentCelebrationLevel >= (int)CelebrationLevel.SUPER_WIN && iCurrentCelebrationLevel < (int)CelebrationLevel.COLOSSAL_WIN )
			{
				_sprite_BigWinAEComp.SetFadeLevel( 0.0f );
				_sprite_BigWinAEComp.StopAnimation();
			}
			else if ( iCurrentCelebrationLevel == (int)CelebrationLevel.COLOSSAL_WIN )
			{
				_sprite_ColossalWinAEComp.SetFadeLevel( 0.0f );
				_sprite_ColossalWinAEComp.StopAnimation();
			}
		}

		public MichaelJacksonIconBlackOrWhiteSlotCelebrations ( MichaelJacksonIconBlackOrWhiteAssetMap assetMap_Game, bool showingCash ) : base( showingCash )
		{
			_assetMap_Game = assetMap_Game;

			_sprite_SoundHandler	= new PhantomSprite();

			// Both win-text sprites share this point and start at fade 0, so they stay invisible
			// until a celebration raises their fade.
			PhantomPoint pPoint = _assetMap_Game.Coords.GetMidPoint( 2 );

			_sprite_BigWinAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_Celebration_WinText_BigWin_AECompData, pPoint, 0.0f );
			_sprite_ColossalWinAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_Celebration_WinText_ColossalWin_AECompData, pPoint, 0.0f );
		}

		// Bangups
		public void StartBangups()
		{
			// Loops every base counter sample at once, and StopBangups stops all of them.
			if ( pSamples_BaseCounters != null )
			{
				for ( int i = 0; i < pSamples_BaseCounters.Length; i++ )
				{
					pSamples_BaseCounters[i].Loop();
				}
			}
		}

		public void StopBangups()
		{
			if ( pSamples_BaseCounters != null )
			{
				for ( int i = 0; i < pSamples_BaseCounters.Length; i++ )
				{
					pSamples_BaseCounters[i].Stop();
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
			// Win text is drawn before the base celebrations, so those draw on top.
			_sprite_BigWinAEComp.Draw();
			_sprite_ColossalWinAEComp.Draw();
			base.DrawMainAreaCelebrations();
		}
	}
}
