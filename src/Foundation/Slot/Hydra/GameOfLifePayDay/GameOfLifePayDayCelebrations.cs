using System.Xml.Serialization;
using NorbeLia.Janus;


namespace RENNOTIA.Foundation.Slot.Hydra.GameOfLifePayDay
{
	/// <summary>
	/// Game of Life | Pay Day-specific celebration overrides
	/// </summary>
	public class GameOfLifePayDayCelebrations : HydraSlotCelebrations 
	{
		private bool	bQuickBangup;
        
		public GameOfLifePayDayCelebrations( bool showingCash) : base( showingCash )
		{
			bQuickBangup = false;
		}
		
		/// Game of Life | Pay Day version of 'HandleSlotPaidOut' which does not reveal the 'Celebrate' button
		/// when a payout is displayed; instead, that button is revealed when a 'non-Rec' change has been made
		/// to the pay charts (thereby indicating that the celebrations for the player's win have completed)

        override protected void HandleSlotPaidOut(
        			int               gameType,
                    long              credits,
                    long              betAmount, 
                    SlotMachineDenominations denom,
                    bool              bDreamWorld,
                    bool			  bDoingFreeSpins,
					bool			  bPaidForSpin ) 
        {
        	// The celebration level is set before the accumulator starts, because
        	// StopCreditCounterLoop later reads it to pick the fade-out sample and stinger.
        	iCurrentCelebrationLevel = GetPayoutThreshold( betAmount, credits );
        	float currTimeMS = (float)PhantomUtil.PhantomGetTimeMS();

        	// Only the part of the win beyond lPrePayOffset is added to the count-up, and the
        	// offset is cleared straight after so it is never subtracted from a later payout.
        	AddToAccumulator( credits - lPrePayOffset, GetCountupDuration( betAmount, credits - lPrePayOffset ), currTimeMS );
			lPrePayOffset = 0;

        	// if automatic celebrations are turned "off," don't actually revel the 'Celebrate' button
            if( GetShowCelebrations() )
            {
            	HandleMainAreaCelebrations();
            	HandleWinMeterCelebrations();
            }
                
			PlayPayingOutSound( bDoingFreeSpins );
        }

        public void SetQuickBangUp(bool bQuick)
        {
			bQuickBangup = bQuick;
        }

		override protected float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			// Resetting the sample index here applies to both quick and normal count-ups, so no
			// bangup tail is chosen on either path.
			iBangupSampleIndex = 0;	// 'bangup tail' audio should not be included during mini-celebrations
				
			// While quick bangup is set, the count-up lasts 20 ms and the paying-out sound is
			// skipped; StopCelebrations clears the flag so it never carries into the next win.
			if(bQuickBangup)
			{
				// do a mini-bangup countup...
				return 20.0f;	//Effectively ZERO transition time since we are not displaying 'celebration bonus' counters.
			}
			else
			{
				return base.GetCountupDuration(betAmount, totalWinAmount);
			}
		}

		override public void StopCelebrations()
		{
			base.StopCelebrations();
			// The flag is cleared after the base stop, so the base stop still runs with the quick
			// setting in force.
			SetQuickBangUp(false);
		}

		override protected void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			if(bQuickBangup == false)
			{
				base.PlayPayingOutSound(m_bDoingFreeSpins);
			}
		}

		/// Game of Life | Pay Day uses a different method to stop the 'rolling' celebration audio while in
		/// 'Regular' mode; during 'Free Spins' mode, the overridden method is simply a copy of the base class's
		/// (ie, there is no functional difference)
		public override void StopCreditCounterLoop()
		{
			float currTimeMS	=	(float)( PhantomUtil.PhantomGetTimeMS() );
			
			if( m_pSlotCounterLoop != null )
			{
				m_pSlotCounterLoop.Stop();
			}
			
			if( m_bDoingFreeSpins )
			{
				// In free spins both the music and counter controllers must exist; the stinger is
				// queued 250 ms later and only when its controller is idle, so stingers never
				// stack.
				if( pSprite_FreeSpinMusicController != null && pSprite_FreeSpinCounterController != null )
				{
					if(bQuickBangup == false)
					{
						FadeOutFreeSpinMusicCounter( 500 );
					}

					if( pSample_FreeSpinsStinger != null && pSprite_FreeSpinStingerController != null && pSprite_FreeSpinStingerController.ActionsComplete() )
					{
						pSprite_FreeSpinStingerController.QueuePlaySound( currTimeMS + 250, pSample_FreeSpinsStinger, false );
					}
				}
			}
			else
			{
				// queue up 'big win' sound
				if( pSprite_BaseCountersController != null )
				{
					PhantomSample celebrationSample = GetCelebrationSample( iCurrentCelebrationLevel ) as PhantomSample;
					PhantomSample stinger = GetCelebrationStinger( iCurrentCelebrationLevel ) as PhantomSample;

					// The celebration sample is faded out unless trailing audio is wanted and the
					// count-up has already finished.
					if ( celebrationSample != null && (!playTrailingAudioForBangups || m_Accumulator_winAmount.IsAdjusting()) )
					{
						pSprite_Timer.QueueFadeOutSound( currTimeMS, fBangupFadeOutDuration, celebrationSample, false );
					}
					
					// Game of Life | Pay Day's customization to the Bangup audio
					if ( pSprite_BaseStingersController != null && !pSprite_BaseCountersController.ActionsComplete() && pSprite_BaseStingersController.ActionsComplete() )
					{
						if ( stinger != null )
						{
							pSprite_Timer.QueuePlaySound( currTimeMS, stinger );
							pSprite_BaseStingersController.QueueDummyAction( currTimeMS, stinger.GetSampleLength() );
						}
					}
				}
			}
		}
		
	}
}
