/*
 * Extends the base celebrations with its own countup timing and audio. GetCountupDuration maps the
 * win-to-bet multiple onto one of 21 bangup indices and a fixed duration, and stores the index in
 * iBangupIndex. GetCelebrationSample and StopCreditCounterLoop later read that index to pick, and
 * then stop, the bangup sound and its stinger. SkipNextCountup forces the next countup to index 0
 * and the base duration. During free spins, the second music loop is paused when a countup starts
 * and faded back in when the counter loop stops.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.HighClass
{
	using Unity.IL2CPP.CompilerServices;

	[Il2CppSetOption( Option.NullChecks, false )]
	[Il2CppSetOption( Option.ArrayBoundsChecks, false )]
	[Il2CppSetOption( Option.DivideByZeroChecks, false )]
	public class HighClassCelebrations : HydraBladeSlotCelebrationsHD
	{
		private HighClassAssetMap pAssetMap;

		public HighClassCelebrations( bool bShowingCash, bool countupFreeSpinsInstantly, HighClassAssetMap _AssetMapHC ) :
			base( bShowingCash, countupFreeSpinsInstantly )
		{
			pAssetMap = _AssetMapHC;
		}

		/// <summary>
		/// Calls the base duration directly, bypassing this class's table;
		/// GetHighClassCountupDuration goes through the override instead.
		/// </summary>
		public float GetBaseClassCountupDuration( long betAmount, long totalWinAmount )
		{
			return base.GetCountupDuration( betAmount, totalWinAmount );
		}

		public int GetBaseClassPayoutThreshold( long betAmount, long winAmount )
		{
			return GetPayoutThreshold( betAmount, winAmount );
		}

		public long GetPrePayOffset()
		{
			return this.lPrePayOffset;
		}

		public void SkipNextCountup()
		{
			this.bShouldNextCountupBeInstant = true;
			iBangupIndex = 0; // set to instant win bangup
		}

		protected override float GetCountupDuration( long betAmount, long totalWinAmount )
		{
			// The base call runs for its side effects; its return value is kept only for an instant
			// countup, otherwise the table below replaces it.
			bool bInstant = this.bShouldNextCountupBeInstant;
			float baseTime = base.GetCountupDuration( betAmount, totalWinAmount );
			if ( m_bDoingFreeSpins ) { pAssetMap.pSample_HighClass_FSMusicLoop2.Pause(); }
			if ( bInstant )
			{
				iBangupIndex = 0;
				return baseTime;
			}

			// Integer division truncates, so a bet of 100 winning 2550 gives 25, which selects
			// index 14 and 17200 ms. A win below twice the bet falls to index 0 and 650 ms.
			long multiplier = totalWinAmount / betAmount;

			float time = 0.0f;

			if ( multiplier >= 200 ) { iBangupIndex = 20; }
			else if ( multiplier >= 100 ) { iBangupIndex = 19; }
			else if ( multiplier >= 75 ) { iBangupIndex = 18; }
			else if ( multiplier >= 50 ) { iBangupIndex = 17; }
			else if ( multiplier >= 40 ) { iBangupIndex = 16; }
			else if ( multiplier >= 30 ) { iBangupIndex = 15; }
			else if ( multiplier >= 25 ) { iBangupIndex = 14; }
			else if ( multiplier >= 22 ) { iBangupIndex = 13; }
			else if ( multiplier >= 19 ) { iBangupIndex = 12; }
			else if ( multiplier >= 15 ) { iBangupIndex = 11; }
			else if ( multiplier >= 12 ) { iBangupIndex = 10; }
			else if ( multiplier >= 10 ) { iBangupIndex = 9; }
			else if ( multiplier >= 9 ) { iBangupIndex = 8; }
			else if ( multiplier >= 8 ) { iBangupIndex = 7; }
			else if ( multiplier >= 7 ) { iBangupIndex = 6; }
			else if ( multiplier >= 6 ) { iBangupIndex = 5; }
			else if ( multiplier >= 5 ) { iBangupIndex = 4; }
			else if ( multiplier >= 4 ) { iBangupIndex = 3; }
			else if ( multiplier >= 3 ) { iBangupIndex = 2; }
			else if ( multiplier >= 2 ) { iBangupIndex = 1; }
			else { iBangupIndex = 0; }

			switch ( iBangupIndex )
			{
				case 0:
				default:
				{
					time = 650.0f;
				} break;
				case 1:
				{
					time = 1200.0f;
				} break;
				case 2:
				{
					time = 759.0f;
				} break;
				case 3:
				{
					time = 1139.0f;
				} break;
				case 4:
				{
					time = 1518.0f;
				} break;
				case 5:
				{
					time = 2120.0f;
				} break;
				case 6:
				{
					time = 2495.0f;
				} break;
				case 7:
				{
					time = 3253.0f;
				} break;
				case 8:
				{
					time = 4081.0f;
				} break;
				case 9:
				{
					time = 6037.0f;
				} break;
				case 10:
				{
					time = 7741.0f;
				} break;
				case 11:
				{
					time = 10838.0f;
				} break;
				case 12:
				{
					time = 12387.0f;
				} break;
				case 13:
				{
					time = 15096.0f;
				} break;
				case 14:
				{
					time = 17200.0f;
				} break;
				case 15:
				{
					time = 19751.0f;
				} break;
				case 16:
				{
					time = 28915.0f;
				} break;
				case 17:
				{
					time = 31619.0f;
				} break;
				case 18:
				{
					time = 42045.0f;
				} break;
				case 19:
				{
					time = 47345.0f;
				} break;
				case 20:
				{
					time = 51780.0f;
				} break;
			}

			// The big-win pause is set to the full countup time.
			this.fBigWinPauseBeforeElevatingTime = time;

			return time;
		}

		protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
		{
			// Picks the sample by the stored bangup index, not by the level argument; returns null
			// when no sample exists for that index.
			if ( iBangupIndex >= 0 && pSample_Bangups[iBangupIndex] != null )
			{
				return pSample_Bangups[iBangupIndex];
			}
			return null;
		}

        /// <summary>
        /// Stops the counter loop sound. In free spins it then fades the music counter over 500 ms
        /// and, if the stinger controller is idle, queues the stinger 250 ms later. In the base
        /// game it fades out the celebration sample and plays the celebration stinger, with a dummy
        /// action as long as the stinger keeping its controller busy.
        /// </summary>
        private void StopCreditCounterLoopFromBase()
		{
			float time = PhantomUtil.PhantomGetTimeMS();

			if ( m_pSlotCounterLoop != null )
			{
				m_pSlotCounterLoop.Stop();
			}

			if ( m_bDoingFreeSpins )
			{
				if ( pSprite_FreeSpinMusicController != null && pSprite_FreeSpinCounterController != null )
				{
					FadeOutFreeSpinMusicCounter( 500.0f );
					if ( pSample_FreeSpinsStinger != null && pSprite_FreeSpinStingerController != null && pSprite_FreeSpinStingerController.ActionsComplete() )
					{
						pSprite_FreeSpinStingerController.QueuePlaySound( time + 250.0f, pSample_FreeSpinsStinger, false );
					}
				}
			}
			else if ( pSprite_BaseCountersController != null ) 
			{
				PhantomSample pCelebrationSample	= GetCelebrationSample( iCurrentCelebrationLevel );
				PhantomSample pCelebrationStinger	= GetCelebrationStinger( iCurrentCelebrationLevel );

				// The sample is faded unless trailing audio is allowed and the win accumulator has
				// finished adjusting; in that case it plays on.
				if ( pCelebrationSample != null && ( !playTrailingAudioForBangups || m_Accumulator_winAmount.IsAdjusting() ) )
				{
					pSprite_Timer.QueueFadeOutSound( time, fBangupFadeOutDuration, pCelebrationSample , false );
				}

				if ( pSprite_BaseStingersController != null && pSprite_BaseCountersController.ActionsComplete() == false && pSprite_BaseStingersController.ActionsComplete() && pCelebrationStinger != null )
				{
					pSprite_Timer.QueuePlaySound( time, pCelebrationStinger );
					pSprite_BaseStingersController.QueueDummyAction( time, pCelebrationStinger.GetSampleLength() );
				}
			}
		}

        public override void StopCreditCounterLoop()
		{
			this.StopCreditCounterLoopFromBase();

			// At index 0, the bangup is cut and its stinger played only if it has played no more
			// than 1100 ms; after that it is left running.
			if ( this.iBangupIndex == 0 )
			{
				if ( pSample_Bangups[iBangupIndex] != null && pSample_Bangups[iBangupIndex].IsPlaying() && pSample_Bangups[iBangupIndex].GetCurrentPosMS() <= 1100.0f )
				{
					if ( iBangupIndex >= 14 ) { pSample_Bangups[iBangupIndex].SetFadeOut( 500.0f ); }
					else { pSample_Bangups[iBangupIndex].Stop(); }
					if ( pSample_Stingers[iBangupIndex] != null ) { pSample_Stingers[iBangupIndex].Play(); }
				}
			}
			else
			{
				if ( pSample_Bangups[iBangupIndex] != null )
				{
					if ( pSample_Bangups[iBangupIndex].IsPlaying() )
					{
						// Bangups from index 14 up fade over 500 ms, lower ones stop at once, and
						// the matching stinger then plays.
						if ( iBangupIndex >= 14 ) { pSample_Bangups[iBangupIndex].SetFadeOut( 500.0f ); }
						else { pSample_Bangups[iBangupIndex].Stop(); }
						if ( pSample_Stingers[iBangupIndex] != null ) { pSample_Stingers[iBangupIndex].Play(); }
					}
					else
					{
						// When the bangup is not playing, any actions still queued on the timer
						// sprite are dropped.
						if ( !pSprite_Timer.ActionsComplete() )
						{
							pSprite_Timer.ClearActionsQueue();
						}
					}
				}
			}

			// Undoes the pause made when the countup started.
			if ( m_bDoingFreeSpins ) { pAssetMap.pSample_HighClass_FSMusicLoop2.SetFadeIn( 500.0f ); }
		}

		public float GetHighClassCountupDuration( long betAmount, long totalWinAmount )
		{
			return GetCountupDuration( betAmount, totalWinAmount );
		}
	}
}
