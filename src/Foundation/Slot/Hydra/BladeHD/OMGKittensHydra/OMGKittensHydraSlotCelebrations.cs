using UnityEngine;

using RENNOTIA.Foundation.Slot.Hydra.BladeHD.OMGKittensHydra;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.OMGKittensHydra
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	// OMGKittens
	public class OMGKittensHydraSlotCelebrations : HydraBladeSlotCelebrationsHD
	{
		/// <summary>
		/// Stops the free-spin stinger from playing again when StopCreditCounterLoop is called more
		/// than once during a countup.
		/// </summary>
		private	bool		bHasPlayedStinger;
		
		public OMGKittensHydraSlotCelebrations( bool showingCash, bool countupFreeSpinsInstantly )
			: base( showingCash, countupFreeSpinsInstantly )
		{
			bCountupFreeSpinsInstantly = countupFreeSpinsInstantly;
			bIsSpoofingFreeSpinOffsetCountup = false;
		}
		
	
		protected override void PlayPayingOutSound( bool m_bDoingFreeSpins )
		{
				float time =  PhantomUtil.PhantomGetTimeMS();
				// Each new payout clears the flag so its own stinger can play.
				bHasPlayedStinger = false;
				
				// NOTE: Any sounds played here won't stop the freespins counter loop at the end
				
				// Play Bonus Game Audio
				if( m_bDoingFreeSpins )
				{
					FadeInFreeSpinMusicCounter( 50.0f );
					
					FadeOutFreeSpinMusic( 500.0f, (int) GetFreeSpinMusicVolumeDuringCountup() );
				}
				// Play Counter Loop
				else if( IsCounterLoop( iCurrentCelebrationLevel ) )
				{
					PhantomSample pSample_CounterLoop 	= GetCounterLoop( iCurrentCelebrationLevel );
					PhantomSample pSample_Stinger		= GetStinger( iCurrentCelebrationLevel );
					
					if( m_pSlotCounterLoop != null && pSample_CounterLoop != null )
					{
						m_pSlotCounterLoop.Start( pSample_CounterLoop, pSample_Stinger, GetCounterLoopBeatTime( iCurrentCelebrationLevel ) );
					}
				}
				else
				{
					PhantomSample pSample = GetCelebrationSample( iCurrentCelebrationLevel );
					
					// Play Bangup Sounds
					if( pSample != null )
					{
						pSprite_Timer.QueuePlaySound( time, pSample );
						
						// SlotCounter will stop at the end of this sample
						if( pSprite_BaseCountersController != null )
						{
							pSprite_BaseCountersController.ClearActionsQueue();
							
							// SlotCounter will stop stingers at the end of this sample
							if( pSprite_BaseStingersController != null )
							{
								pSprite_BaseStingersController.ClearActionsQueue();								
							}

							// The counter controller's queued dummy action takes as long as the
							// countup, and while it runs the countup counts as not yet finished.
							pSprite_BaseCountersController.QueueDummyAction(time, fCountupDurations[ iBangupSampleIndex ] );
						}
					}
				}
		}
		
		public override void StopCreditCounterLoop ()
		{
			float time = PhantomUtil.PhantomGetTimeMS();

			if (m_pSlotCounterLoop != null)
				m_pSlotCounterLoop.Stop ();

			if (m_bDoingFreeSpins) 
			{
				// FreeSpins, stop importing music and play stinger
				if( pSprite_FreeSpinMusicController != null && pSprite_FreeSpinCounterController != null )
				{
					if( !bHasPlayedStinger )
					{
						FadeOutFreeSpinMusicCounter( 500.0f );
						if( pSample_FreeSpinsStinger != null )
						{
							if(pSprite_FreeSpinStingerController != null)
							{
								// The stinger is queued only when nothing is queued on its
								// controller, 250 ms later so the counter music can begin fading
								// first.
								if(pSprite_FreeSpinStingerController.ActionsComplete())
								{
									bHasPlayedStinger = true;
									pSprite_FreeSpinStingerController.QueuePlaySound( time + 250, pSample_FreeSpinsStinger, false );
								}
							}
						}
					}
				}
			} 
			else 
			{
				// Base Game

				if( pSprite_BaseCountersController != null )
				{

					// Mute current bangups

					
					PhantomSample pSample = GetCelebrationSample( iCurrentCelebrationLevel );
					PhantomSample pStinger = GetCelebrationStinger( iCurrentCelebrationLevel );
					if( pSample != null )
					{
						// Unless trailing audio is allowed, the bangup fades out over 150 ms, and
						// it fades anyway while the win amount is still moving.
						if(!playTrailingAudioForBangups || m_Accumulator_winAmount.IsAdjusting())
							pSprite_Timer.QueueFadeOutSound( time, 150.0f, pSample, false );
					}
					
					// If they still aren't done then mute the bangup and play the stinger
					if( pSprite_BaseStingersController != null && !pSprite_BaseCountersController.ActionsComplete() )
					{
						if( pSprite_BaseStingersController.ActionsComplete() && pStinger != null )
						{
							pSprite_Timer.QueuePlaySound( time, pStinger );
							pSprite_BaseStingersController.QueueDummyAction( time, pStinger.GetSampleLength() );
		
						}
					}
					
				}
			}

			// Big Win, Super Win, Mega Win all use an an extra sample. 
			// Check for different scenarios where that sample can be stopped or the "Big", "Super" and "Mega"
			// voice overs can be split up appropriately

			// BIG WIN LOGIC
			if (iBangupIndex > 0) 
			{
				// At the first big-win tier, a bangup stopped within 1100 ms is ended and replaced
				// by its stinger.
				if (iBangupIndex < 2) 
				{
					// If the player is about to stop a sample that has not played very long, then stop it entirely
					if (		pSample_Bangups[ iBangupIndex - 1 ] != null 
							&&	pSample_Bangups[ iBangupIndex - 1 ].IsPlaying()
							&&	pSample_Bangups[ iBangupIndex - 1 ].GetCurrentPosMS() <= 1100.0f)
					{
						// Stop the sample and play the stinger immediately
						pSample_Bangups[ iBangupIndex - 1 ].Stop();

						if (pSample_Stingers[ iBangupIndex - 1 ] != null)
						{
							pSample_Stingers[ iBangupIndex - 1 ].Play();
						}
					}

				} 
				else 
				{
					if (pSample_Bangups [iBangupIndex - 1] != null)
					{
						// If the player is still waiting for a sample to finish playing, then stop the sample and move on
						if (pSample_Bangups [iBangupIndex - 1].IsPlaying ()) 
						{
							pSample_Bangups[ iBangupIndex - 1 ].Stop();

							if(pSample_Stingers [iBangupIndex - 1] != null)
							{
								pSample_Stingers [iBangupIndex - 1].Play ();
							}
						} else 
						{
							// If the sample has finished playing and another sample is queued
							if(!pSprite_Timer.ActionsComplete())
							{
								// The bangup finished but another is queued, so the queue is
								// cleared to stop it playing after the skip.
								pSprite_Timer.ClearActionsQueue();
							}
						}
					}
				}			
			}

			// Undo any rebasing that was done for the freespins sample
			if (m_bDoingFreeSpins) {
				if( pSample_FreeSpinsMusic != null )
					pSample_FreeSpinsMusic.SetVolume( 100.0f );
			}  
		}
		
		public void SetHasPlayedStinger( bool bInput )
		{
			bHasPlayedStinger = bInput;
		}
		
		protected override void HandleMainAreaTextures()
		{
			float time = PhantomUtil.PhantomGetTimeMS();
			float fFadeDuration = 400.0f;
			float fPauseTime = fBigWinPauseBeforeElevatingTime;
			float fHoldTime = GetCelebrationLevelHoldTime( fPauseTime );

			if( iCurrentCelebrationLevel >= 1 )
			{
				// The meter effects at level 2 and higher start after the hold time.
				time += iCurrentCelebrationLevel >= 2 ? fHoldTime : 0.0f;

				if( iCurrentCelebrationLevel >= 2 )
				{
					if( pSprite_WinMeterFlash != null && pSprite_BigWinMeterBackground != null && pSprite_BigWinCountupText != null && bUseWinMeter )
					{
						time += 1000.0f;
						pSprite_WinMeterFlash.QueueMove( time, pRects_WinMeterFlashPositions[ 0 ].Center(), pRects_WinMeterFlashPositions[ 1 ].Center(), fFadeDuration * 2.0f );

						if( pSprite_WinMeterGlow != null )
						{
							CycleBigWinGlow( time );
						}

						pSprite_WinMeterFlash.QueueScale( time, pSprite_WinMeterFlash.GetScale(), fWinMeterFlashScales[ 1 ], fFadeDuration * 2.0f );
						time += fFadeDuration * 2.0f;

						pSprite_WinMeterFlash.QueueFade( time, 1.0f, 0.0f, fFadeDuration );
						pSprite_BigWinCountupText.QueueFade( time, 0.0f, 1.0f, fFadeDuration );
						pSprite_BigWinMeterBackground.QueueFade( time, 0.0f, 1.0f, fFadeDuration );
					}
					else
					{
						time += 1000.0f;
						// Both branches add the same time so the level-3 step keeps the same start
						// with or without a win meter.
						time += fFadeDuration * 2.0f;
					}

					// The 1000 ms already added is taken off here, so level 3 and higher still
					// total one hold time.
					time += iCurrentCelebrationLevel >= 3 ? fHoldTime - 1000.0f : 0.0f;
				}
			}
		}
	}
}
