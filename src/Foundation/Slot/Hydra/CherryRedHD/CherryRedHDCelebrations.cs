/*
 * Extends the slot celebrations with a big-win composition sprite and replaces how the level, the
 * countup length and the count-up sounds are chosen. Each win is sorted into level 0 or 1 by its
 * multiple of the bet. Reaching level 1 fades the big-win sprite in and starts it, and stopping
 * the celebrations fades it out. A one-shot flag, set when free spins end or through
 * SetNextCountupBeInstant, makes the next countup take zero time and sets the bangup index to -1,
 * which silences the celebration sample and stinger. SetBigWinAEComp must be called before Update,
 * drawing or any celebration, since those use the sprite without a null check.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.CherryRedHD
{
	public class CherryRedHDCelebrations : HydraSlotCelebrations
	{
		protected bool bShouldNextCountupBeInstant;
		
		protected PhantomSprite pSprite_BigWin;
		
		public CherryRedHDCelebrations( bool bShowingCash ) : base( bShowingCash ) { }
		
		public void SetBigWinAEComp( AnimatingAEComposition bigWin )
		{
			// The sprite starts fully faded out with its mid position at 0.5, 0.5, and
			// HandleMainAreaTextures fades it in at level 1.
			pSprite_BigWin = new PhantomSprite ();
			pSprite_BigWin.CreateFromAnimatingAEComposition (bigWin);
			pSprite_BigWin.SetFadeLevel (0.0f);
			pSprite_BigWin.SetMidPositionXY (0.5f, 0.5f);
		}
		
		public override void Update()
		{
			base.Update ();
			pSprite_BigWin.Update ();
		}
		
		public override void DrawMainAreaCelebrations()
		{
			base.DrawMainAreaCelebrations ();
			pSprite_BigWin.Draw ();
		}
		
		protected override void HandleMainAreaTextures()
		{
			base.HandleMainAreaTextures ();
			
			if (iCurrentCelebrationLevel == 1)
			{
				float fTimeNow = PhantomUtil.PhantomGetTimeMS();
				pSprite_BigWin.QueueFadeFromCurrent (fTimeNow, 1, 0);
				pSprite_BigWin.QueueStartAnimation (fTimeNow);
			}
		}

		protected override void StopMainAreaCelebrations()
		{
			base.StopMainAreaCelebrations ();
			float fTimeNow = PhantomUtil.PhantomGetTimeMS();
			pSprite_BigWin.QueueFadeFromCurrent (fTimeNow, 0.0f, 0);
			pSprite_BigWin.QueueStopAnimation (fTimeNow);
		}
		
		protected override void InitThresholdLevels ()
		{
			base.InitThresholdLevels ();
			// GetPayoutThreshold reads only fThresholds[1].
			fThresholds[0] = 0.0f;
			fThresholds[1] = 25.0f;
		}
		
		protected override int GetPayoutThreshold (long betAmount, long winAmount)
		{
			int iLevel = 0;
			
			// The level comes from the win divided by the bet: a bet of 100 and a win of 2500 give
			// 25.0 and level 1, and a win of 2400 gives 24.0 and level 0. A zero bet makes the
			// float division infinity or NaN, both fail the < test, and the result is level 1.
			float fWinAmount = (float) winAmount / (float) betAmount;
			
			if (fWinAmount < fThresholds[1] ) 			{ iLevel = 0; }
			else 										{ iLevel = 1; }
			
			return iLevel;
		}
		
		protected override void HandleFreeSpinsEnded (SlotEvent e)
		{
			base.HandleFreeSpinsEnded (e);
			bShouldNextCountupBeInstant = true;
		}

		protected override float GetCountupDuration( long betAmount, long totalWinAmount )
		{
			// The flag is cleared on use, so each setting makes only one countup instant.
			if ( bShouldNextCountupBeInstant )
			{
				iBangupSampleIndex = -1;
				bShouldNextCountupBeInstant = false;
				
				return 0.0f;
			}
			
			return base.GetCountupDuration( betAmount, totalWinAmount );
		}
		
		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
		{
			// The first counter sample is used whatever the level. An index of -1 from an instant
			// countup yields null.
			return ( pSamples_BaseCounters != null && iBangupSampleIndex != -1 ? pSamples_BaseCounters[0] : null );
		}
		
		protected override PhantomSample GetCelebrationStinger(int iCelebrationLevel)
		{
			return ( pSamples_BaseStingers != null && iBangupSampleIndex != -1 ? pSamples_BaseStingers[0] : null );
		}
		
		protected override void PlayPayingOutSound( bool m_bDoingFreeSpins )
		{
			float time = PhantomUtil.PhantomGetTimeMS ();
			
			if ( m_bDoingFreeSpins )
			{
				// The counter music fades in over 50 and the free-spin music fades out over 100,
				// to the volume from GetFreeSpinMusicVolumeDuringCountup cast to int.
				FadeInFreeSpinMusicCounter( 50.0f );
				FadeOutFreeSpinMusic( 100.0f, (int) GetFreeSpinMusicVolumeDuringCountup() );
			}

			if ( IsCounterLoop( iCurrentCelebrationLevel ) )
			{
				PhantomSample sampleCounter = GetCounterLoop( (int) iCurrentCelebrationLevel );
				PhantomSample sampleStinger = GetStinger( (int) iCurrentCelebrationLevel );
				
				if ( m_pSlotCounterLoop != null && sampleCounter != null )
				{
					m_pSlotCounterLoop.Start( sampleCounter, sampleStinger, GetCounterLoopBeatTime( (int) iCurrentCelebrationLevel ) );
				}
			}
			else
			{
				// GetCelebrationSample returns null when iBangupSampleIndex is -1, so the array
				// index used for the dummy action below is never -1.
				PhantomSample sampleCounter = GetCelebrationSample(iCurrentCelebrationLevel);
					
				if ( sampleCounter != null )
				{
					sampleCounter.Play();
					
					if ( pSprite_BaseCountersController != null )
					{
						pSprite_BaseCountersController.ClearActionsQueue();
						
						if ( pSprite_BaseStingersController != null )
						{
							pSprite_BaseStingersController.ClearActionsQueue();
						}
							
						// The dummy action lasts as long as the countup. StopCreditCounterLoop
						// checks this controller's ActionsComplete to tell whether the countup was
						// cut short.
						pSprite_BaseCountersController.QueueDummyAction( time, fCountupDurations[iBangupSampleIndex] );
					}
				}
			}
		}
		
		public override void StopCreditCounterLoop()
		{
			float time = PhantomUtil.PhantomGetTimeMS ();
			
			if ( m_pSlotCounterLoop != null )
			{
				m_pSlotCounterLoop.Stop();
			}
			
			// Reverses the countup fades over 500 and queues the free-spin stinger 250 later, but
			// only while the stinger controller is idle, so stingers do not stack.
			if ( m_bDoingFreeSpins && pSprite_FreeSpinMusicController != null && pSprite_FreeSpinCounterController != null )
			{
				FadeOutFreeSpinMusicCounter( 500.0f );
				FadeInFreeSpinMusic( 500.0f );
				
				if ( pSample_FreeSpinsStinger != null && pSprite_FreeSpinStingerController != null && pSprite_FreeSpinStingerController.ActionsComplete() )
				{
					pSprite_FreeSpinStingerController.QueuePlaySound( time + 250.0f, pSample_FreeSpinsStinger, false );
				}
			}
			
			if ( pSprite_BaseCountersController != null )
			{
				PhantomSample sampleCounter = GetCelebrationSample(iCurrentCelebrationLevel);
				PhantomSample sampleStinger = GetCelebrationStinger(iCurrentCelebrationLevel);
				
				if ( sampleCounter != null )
				{
					// The counter sample fades out unless trailing bangup audio is on and the
					// accumulator has finished adjusting.
					if ( ( ! playTrailingAudioForBangups ) || m_Accumulator_winAmount.IsAdjusting() )
					{
						pSprite_Timer.QueueFadeOutSound( time, fBangupFadeOutDuration, sampleCounter, false );
					}
				}
				
				// The stinger plays only when the countup's dummy action is still pending, meaning
				// the countup stopped early, and no stinger is already queued. Its own dummy
				// action, lasting the sample's length, blocks a repeat.
				if ( pSprite_BaseStingersController != null && !pSprite_BaseCountersController.ActionsComplete() && pSprite_BaseStingersController.ActionsComplete() && sampleStinger != null)
				{
					pSprite_Timer.QueuePlaySound ( time, sampleStinger );
					pSprite_BaseStingersController.QueueDummyAction( time, sampleStinger.GetSampleLength () );
				}
			}
		}
		
		public override float GetFreeSpinMusicVolumeDuringCountup()
		{
			return 1.0f;
		}
		
		public void SetNextCountupBeInstant( bool bNextCountupIsInstant )
		{
			bShouldNextCountupBeInstant = bNextCountupIsInstant;
		}
	}	
}
