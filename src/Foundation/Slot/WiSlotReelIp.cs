/*
 * Models one slot reel as a six-slot window of symbol ids scrolling over a strip of symbol ids.
 * SpinReel arms a spin, and repeated Update calls step a state machine through waiting, wind-up,
 * spinning, bouncing and stopped, or through shifting after StartShift. Each Update moves
 * fCurrentYOffset by elapsed time and feeds strip symbols into the window each time a full symbol
 * height is crossed. Landing needs the end time passed, bOKToStopSpinning set and a minimum number
 * of steps moved, and then reelLandedHandler is called. Fade state and per-slot animation flags
 * are kept alongside for callers to read.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace RENNOTIA.Foundation.Slot
{
	public class WiSlotReelIp
	{
		public const int INVALID_REEL_INDEX = -1;

		public int 							iBounceCount;
		public float 						fSlotSymbolHeight;
		/// <summary>
		/// Stays null until InitReelStrip runs, so SetReelPosition, the spinning and shifting steps
		/// and the strip queries need it loaded first.
		/// </summary>
		public int[] 						iReelStrip;
		/// <summary>
		/// Window of six symbol ids; GetSymbolCountOnReel only counts slots 1 through the row
		/// count.
		/// </summary>
		public int[] 						slotSymbolTypes;
		public SymbolAnimStates[] 			slotSymbolAnimStates;
		public ReelStates 					iState;
		public float 						fSpinPixelsPerSecond;
		public float 						fBouncePixelsPerSecond;
		public float 						lastUpdateTimeMS;
		public ReelSpinDirections 			iSpinDirection;
		public float 						fCurrentYOffset;
		public float 						fAmountMoved;
		public int 							iReelIdx;
		/// <summary>
		/// Strip index the window is keyed to: after SetReelPosition(idx), slot i shows strip[(idx
		/// + i) % iMaxReelStop].
		/// </summary>
		public int 							iNextReelStop;
		/// <summary>
		/// Target stop for the current spin or shift; spinning lands when iNextReelStop reaches it.
		/// </summary>
		public int 							iFinalReelStop;
		public float 						fReelSpinStartTime;
		public float 						fReelSpinEndTime;
		public int 							iMaxReelStop;
		public bool 						bAlwaysAdjustWhenStopping;
		public bool 						bOKToStopSpinning;
		public bool 						bHasMadeReelAdjustment;
		public int 							iCurrentBounce;
		public float 						fFadeTimer;
		public float 						fFadeLength;
		public ReelFadeStates 				iFadeState;

		public bool 						bDoingReelSlowDown;
		public float 						fReelSlowDownStartTime;
		public float 						fReelSlowDownDuration;
		public float 						fSlowDownAmount;

		public float						fStandardReelSpinSpeed;

		public int							iStopsToShift;
		public int							iShiftedCount;

		public bool							bBounceDisabled;
		public bool							bMovedMinimumStops;
		public int							iMinimumStopsToMovePerSpin;
		public int							iNumStopsMovedThisSpin;

		//Event Handlers
		public delegate void 				HandleReelLandedEvent(int reel, int row);
		public HandleReelLandedEvent 		reelLandedHandler = null;

		private SlotGameDisplayConfiguration	displayConfiguration = null;

		public WiSlotReelIp( int reelIdx, int reelStopCount, SlotGameDisplayConfiguration configuration, HandleReelLandedEvent landingHandlerFunction )
		{
			displayConfiguration = configuration;
			fSlotSymbolHeight = displayConfiguration.GetSymbolHeight();
			reelLandedHandler = landingHandlerFunction;

			iState = ReelStates.STOPPED;
			iSpinDirection = ReelSpinDirections.FORWARDS;
			iReelIdx = reelIdx;

			slotSymbolTypes = new int[ 6 ];
			slotSymbolAnimStates = new SymbolAnimStates[ 6 ];
			for( int i = 0; i < 6; i++ )
			{
				slotSymbolTypes[i] = i;
				slotSymbolAnimStates[i] = SymbolAnimStates.STOPPED;
			}

			lastUpdateTimeMS = PhantomUtil.PhantomGetTimeMS();

			fStandardReelSpinSpeed = displayConfiguration.GetReelSpinSpeed();
			fSpinPixelsPerSecond = fStandardReelSpinSpeed;
			fBouncePixelsPerSecond = displayConfiguration.GetReelBounceSpeed();
			iBounceCount = 3;

			iMaxReelStop = reelStopCount;

			bOKToStopSpinning = true;
			bHasMadeReelAdjustment = false;
			bAlwaysAdjustWhenStopping = false;
			iCurrentBounce = 0;

			fCurrentYOffset = 0.0f;

			iReelStrip = null;

			// With lastUpdateTimeMS at 0, the first Update sees a huge elapsed time, which the
			// clamp in Update caps at 1000.
			lastUpdateTimeMS = 0;
			iNextReelStop = 0;
			iFinalReelStop = 0;
			fReelSpinStartTime = 0.0f;
			fReelSpinEndTime = 0.0f;

			iFadeState = ReelFadeStates.VISIBLE;

			bDoingReelSlowDown = false;
			fReelSlowDownStartTime = PhantomUtil.PhantomGetTimeMS();
			fReelSlowDownDuration = 3000.0f;
			fSlowDownAmount = 0.0027500f;
			iStopsToShift = 0;
			iShiftedCount = 0;
			bMovedMinimumStops = false;

			bBounceDisabled = false;

			// Example: 3 rows gives 4, so each spin must feed at least 4 strip symbols before it
			// may land.
			iMinimumStopsToMovePerSpin = displayConfiguration.GetSlotRowCount() + 1;
		}

		public void SetBounceEnabled( bool bEnabled ) { bBounceDisabled = !bEnabled; }

		public virtual void SetReelPosition( int idx )
		{
			for( int i = 0; i < 6; i++ )
				slotSymbolTypes[i] = iReelStrip[ ( ( idx + i ) % iMaxReelStop ) ];

			iNextReelStop = idx % iMaxReelStop;
		}

		public virtual int GetReelPosition()
		{
			return GetReelPosition( 0 );
		}

		public virtual int GetReelPosition( int offset )
		{
			// Wraps both ways. Example: iNextReelStop 2, offset -5, 20 stops gives -3, then 17.
			int ret = iNextReelStop + offset;
			while( ret < 0 )
				ret += iMaxReelStop;
			while( ret >= iMaxReelStop )
				ret -= iMaxReelStop;

			return ret;
		}

		public virtual void InitReelStrip( int[] reelStrip, int reelStripSize )
		{
			if( iReelStrip != null )
				iReelStrip = null;

			// Copies the first reelStripSize entries and resets the position to stop 0. The window
			// is not refilled until the next SetReelPosition or spin step.
			iReelStrip = new int[ reelStripSize ];
			for( int i = 0; i < reelStripSize; i++ )
				iReelStrip[i] = reelStrip[i];

			iNextReelStop = 0;
			iMaxReelStop = reelStripSize;
		}

		public virtual int GetNumberOfStops()
		{
			return iMaxReelStop;
		}

		public virtual void Update()
		{
			int i;

			// Elapsed time since the last Update, clamped to 0..1000, so a backwards clock or a
			// long pause moves the reel by at most one second's worth.
			float lastUpdateTime = Mathf.Min( Mathf.Max( 0.0f, ( PhantomUtil.PhantomGetTimeMS() - lastUpdateTimeMS ) ), 1000.0f );

			int iNumberOffsets = 0;
			bool createdNewSlotSymbol = false;

			switch( iState )
			{
			case ReelStates.WAITING_TO_START_SPIN:
				// Stays idle until the start time given to SpinReel has passed.
				if( PhantomUtil.PhantomGetTimeMS() > fReelSpinStartTime )
				{
					iState = ReelStates.WINDING_UP;
					break;
				}
				break;

			case ReelStates.WINDING_UP:
				if( iSpinDirection == ReelSpinDirections.FORWARDS )
				{
					// Wind-up pulls the reel the opposite way at a third of spin speed until it
					// passes half a symbol height. It then steps iNextReelStop once, with wrap.
					fCurrentYOffset -= lastUpdateTime * ( fSpinPixelsPerSecond / 3.0f );
					if( fCurrentYOffset < ( fSlotSymbolHeight / -2.0f ) )
					{
						iState = ReelStates.SPINNING;

						if( --iNextReelStop < 0 )
							iNextReelStop = iMaxReelStop - 1;
					}
				}
				else if( iSpinDirection == ReelSpinDirections.BACKWARDS )
				{
					fCurrentYOffset += lastUpdateTime * ( fSpinPixelsPerSecond / 3.0f );
					if( fCurrentYOffset > ( fSlotSymbolHeight / 2.0f ) )
					{
						iState = ReelStates.SPINNING;

						if( ++iNextReelStop >= iMaxReelStop )
							iNextReelStop = 0;
					}
				}
				break;
			case ReelStates.SPINNING:
				if( iSpinDirection == ReelSpinDirections.FORWARDS )
				{
					fCurrentYOffset += lastUpdateTime * fSpinPixelsPerSecond;
					fAmountMoved += lastUpdateTime * fSpinPixelsPerSecond;

					if( bDoingReelSlowDown )
					{
						float amountTimeElapsed = PhantomUtil.PhantomGetTimeMS() - fReelSlowDownStartTime;
						// Slow-down lowers speed linearly from the standard speed over
						// fReelSlowDownDuration. Example: halfway through, speed is
						// fStandardReelSpinSpeed - 0.5 * fSlowDownAmount.
						float percentFinished = Math.Min( Math.Max( 0.0f, ( amountTimeElapsed / fReelSlowDownDuration ) ), 1 );

						fSpinPixelsPerSecond = fStandardReelSpinSpeed - (fSlowDownAmount * percentFinished);
					}

					// A loop, not an if, so a long frame can feed several symbols in one Update.
					while( fCurrentYOffset >= fSlotSymbolHeight )
					{
						createdNewSlotSymbol = false;

						fCurrentYOffset -= fSlotSymbolHeight;

						// Forward motion moves each symbol down one slot and feeds
						// strip[iNextReelStop] into slot 0.
						for( i = 5; i > 0; i-- )
						{
							slotSymbolTypes[i] = slotSymbolTypes[i-1];
						}
						slotSymbolTypes[0] = iReelStrip[ iNextReelStop ];

						// Landing is only considered once the end time has passed, stopping is
						// allowed and the minimum step count has been met.
						if( PhantomUtil.PhantomGetTimeMS() > fReelSpinEndTime && bOKToStopSpinning && bMovedMinimumStops )
						{
							// On landing, slot 0 holds strip[iFinalReelStop] and slot i holds
							// strip[final + i], the same window SetReelPosition(final) would give.
							if( iNextReelStop == iFinalReelStop && ( bHasMadeReelAdjustment || !bAlwaysAdjustWhenStopping ) )
							{
									bDoingReelSlowDown = false;
									iState = ReelStates.BOUNCING;
									reelLandedHandler(iReelIdx, 0);
									iCurrentBounce = 0;
									fCurrentYOffset = 0;
									// Leaves the while loop so any leftover offset feeds no
									// further symbols; the offset was already zeroed for the
									// bounce.
									break;
							}
							else if( !bHasMadeReelAdjustment )
							{
								// The jump puts the reel a fixed distance before the target.
								// Example: final 7, adjust count 4, 20 stops gives 11, so strip
								// 11, 10, 9, 8 and then 7 are fed before landing.
								iNextReelStop = ( iFinalReelStop + displayConfiguration.GetSlotAdjustCount() ) % iMaxReelStop;
								bHasMadeReelAdjustment = true;
								// Marking the step as handled skips the decrement below, so the
								// next fed symbol is strip[iNextReelStop] at the jump target.
								createdNewSlotSymbol = true;
							}
						}

						if( !createdNewSlotSymbol )
						{
							if( --iNextReelStop < 0 )
								iNextReelStop = iMaxReelStop - 1;

							// Only normal steps count toward the minimum; a step with the
							// adjustment jump does not.
							if( ++iNumStopsMovedThisSpin >= iMinimumStopsToMovePerSpin )
								bMovedMinimumStops = true;
						}
					}
				}
				else if( iSpinDirection == ReelSpinDirections.BACKWARDS )
				{
					fCurrentYOffset -= lastUpdateTime * fSpinPixelsPerSecond;
					fAmountMoved -= lastUpdateTime * fSpinPixelsPerSecond;

					if( bDoingReelSlowDown )
					{
						float amountTimeElapsed = PhantomUtil.PhantomGetTimeMS() - fReelSlowDownStartTime;
						float percentFinished = Math.Min( Math.Max( 0.0f, ( amountTimeElapsed / fReelSlowDownDuration ) ), 1 );

						fSpinPixelsPerSecond = fStandardReelSpinSpeed - (fSlowDownAmount * percentFinished);
					}

					while( fCurrentYOffset < -fSlotSymbolHeight )
					{
						createdNewSlotSymbol = false;

						fCurrentYOffset += fSlotSymbolHeight;

						// Backward motion moves each symbol up one slot, and iNextReelStop counts
						// upward.
						for( i = 0; i < 5; i++ )
						{
							slotSymbolTypes[i] = slotSymbolTypes[i+1];
						}
						// Backward spins feed the new symbol into the last slot, index 5.
						slotSymbolTypes[5] = iReelStrip[ iNextReelStop ];

						if( PhantomUtil.PhantomGetTimeMS() > fReelSpinEndTime && bOKToStopSpinning && bMovedMinimumStops )
						{
							if( iNextReelStop == iFinalReelStop && ( bHasMadeReelAdjustment || !bAlwaysAdjustWhenStopping ) )
							{
									bDoingReelSlowDown = false;
									iState = ReelStates.BOUNCING;
									reelLandedHandler(iReelIdx, 0);
									iCurrentBounce = 0;
									fCurrentYOffset = 0;
									break;
							}
							else if( !bHasMadeReelAdjustment )
							{
								// If the reel already sits on the target, it keeps its stop and
								// only marks the adjustment as made.
								if( iNextReelStop != iFinalReelStop )
								{
									int reel = 0;

									// The target minus the adjust count, wrapped. Example: final
									// 2, adjust count 4, 20 stops gives 20 + (2 - 4) = 18, so 18,
									// 19, 0, 1 and then 2 are fed.
									if( iFinalReelStop > ( displayConfiguration.GetSlotAdjustCount() - 1 ) )
										reel = iFinalReelStop - displayConfiguration.GetSlotAdjustCount();

									else
										reel = iMaxReelStop + ( iFinalReelStop - displayConfiguration.GetSlotAdjustCount() );

									iNextReelStop = reel;
								}

								bHasMadeReelAdjustment = true;
								createdNewSlotSymbol = true;
							}
						}

						if( !createdNewSlotSymbol )
						{
							if( ++iNextReelStop >= iMaxReelStop )
								iNextReelStop = 0;

							if( ++iNumStopsMovedThisSpin >= iMinimumStopsToMovePerSpin )
								bMovedMinimumStops = true;
						}
					}
				}

				break;
			case ReelStates.BOUNCING:
			{
				// Speed multiplier drops 4, 3, 2, 1 over the four bounce phases, so each swing is
				// slower than the last.
				iNumberOffsets = 4 - iCurrentBounce;

				// Jumps straight to STOPPED at offset 0. Setting iCurrentBounce to 4 matches none
				// of the phase branches below, so nothing moves this frame.
				if( bBounceDisabled )
				{
					iCurrentBounce = 4;
					fCurrentYOffset = 0.0f;
					iState = ReelStates.STOPPED;
				}

				if( iSpinDirection == ReelSpinDirections.FORWARDS )
				{
					// Forward phases: out to bounce height 0, back to height 1, out to height 2,
					// then back to 0 and stopped. Each overshoot is clamped to its target before
					// the phase advances.
					if( iCurrentBounce == 0 )
					{
						fCurrentYOffset += lastUpdateTime * ( fBouncePixelsPerSecond * iNumberOffsets );

						if( fCurrentYOffset > displayConfiguration.GetReelBounceHeight(iCurrentBounce) ) //give some extra wigglybits
						{
							fCurrentYOffset = displayConfiguration.GetReelBounceHeight(iCurrentBounce); //set to the bounce height incase we went over.
							iCurrentBounce++;
						}
					}
					else if( iCurrentBounce == 1 )
					{
						fCurrentYOffset -= lastUpdateTime * ( fBouncePixelsPerSecond * iNumberOffsets );

						if( fCurrentYOffset < displayConfiguration.GetReelBounceHeight(iCurrentBounce) )
						{
							fCurrentYOffset = displayConfiguration.GetReelBounceHeight(iCurrentBounce);
							iCurrentBounce++;
						}
					}
					else if( iCurrentBounce == 2 )
					{
						fCurrentYOffset += lastUpdateTime * ( fBouncePixelsPerSecond * iNumberOffsets );

						if( fCurrentYOffset > displayConfiguration.GetReelBounceHeight(iCurrentBounce) )
						{
							fCurrentYOffset = displayConfiguration.GetReelBounceHeight(iCurrentBounce);
							iCurrentBounce++;
						}
					}
					else if( iCurrentBounce == 3 )
					{
						fCurrentYOffset -= lastUpdateTime * ( fBouncePixelsPerSecond * iNumberOffsets );

						if( fCurrentYOffset < 0.0f )
						{
							fCurrentYOffset = 0.0f;
							iState = ReelStates.STOPPED;
						}
					}
				}
				else if( iSpinDirection == ReelSpinDirections.BACKWARDS )
				{
					// Mirrors the forward bounce with negated heights.
					if( iCurrentBounce == 0 )
					{
						fCurrentYOffset -= lastUpdateTime * ( fBouncePixelsPerSecond * iNumberOffsets );

						if( fCurrentYOffset < ( -displayConfiguration.GetReelBounceHeight(iCurrentBounce) ) ) //give some extra wigglybits
						{
							fCurrentYOffset = -displayConfiguration.GetReelBounceHeight(iCurrentBounce);
							iCurrentBounce++;
						}
					}
					else if( iCurrentBounce == 1 )
					{
						fCurrentYOffset += lastUpdateTime * ( fBouncePixelsPerSecond * iNumberOffsets );

						if( fCurrentYOffset > ( -displayConfiguration.GetReelBounceHeight(iCurrentBounce) ) )
						{
							fCurrentYOffset = -displayConfiguration.GetReelBounceHeight(iCurrentBounce);
							iCurrentBounce++;
						}
					}
					else if( iCurrentBounce == 2 )
					{
						fCurrentYOffset -= lastUpdateTime * ( fBouncePixelsPerSecond * iNumberOffsets );

						if( fCurrentYOffset < ( -displayConfiguration.GetReelBounceHeight(iCurrentBounce) ) )
						{
							fCurrentYOffset = -displayConfiguration.GetReelBounceHeight(iCurrentBounce);
							iCurrentBounce++;
						}
					}
					else if( iCurrentBounce == 3 )
					{
						fCurrentYOffset += lastUpdateTime * ( fBouncePixelsPerSecond * iNumberOffsets );

						if( fCurrentYOffset > 0.0f )
						{
							fCurrentYOffset = 0.0f;
							iState = ReelStates.STOPPED;
						}
					}
				}
				break;
			}
			case ReelStates.SHIFTING:
				{
					if( iSpinDirection == ReelSpinDirections.FORWARDS )
					{
						fCurrentYOffset += lastUpdateTime * fSpinPixelsPerSecond;

						// Rereads the symbol height each frame while shifting, as the display
						// configuration may report a new value.
						fSlotSymbolHeight = displayConfiguration.GetSymbolHeight();
						if( fCurrentYOffset > fSlotSymbolHeight )
						{
							fCurrentYOffset -= fSlotSymbolHeight;
							if( fCurrentYOffset < 0 )
								fCurrentYOffset = 0.0f;

							// While shifting, iFinalReelStop moves one stop per step and
							// iNextReelStop stays put.
							if( --iFinalReelStop < 0 )
								iFinalReelStop = iMaxReelStop - 1;

							for( i = 5; i > 0; i-- )
								slotSymbolTypes[i] = slotSymbolTypes[i-1];

							slotSymbolTypes[0] = iReelStrip[ iNextReelStop ];

							// Ends when the count reaches exactly iStopsToShift after the
							// increment, so StartShift needs a count of at least 1.
							if( ++iShiftedCount == iStopsToShift )
							{
								fCurrentYOffset = 0.0f;
								iState = ReelStates.STOPPED;
								reelLandedHandler(iReelIdx, 0);
							}
						}
					}
					else if( iSpinDirection == ReelSpinDirections.BACKWARDS )
					{
						fCurrentYOffset -= lastUpdateTime * fSpinPixelsPerSecond;

						if( fCurrentYOffset < -fSlotSymbolHeight )
						{
							fCurrentYOffset += fSlotSymbolHeight;
							for( i = 0; i < 5; i++ )
								slotSymbolTypes[i] = slotSymbolTypes[i+1];

							slotSymbolTypes[5] = iReelStrip[ iFinalReelStop ];

							if( ++iShiftedCount == iStopsToShift )
							{
								iState = ReelStates.STOPPED;
								fCurrentYOffset = 0.0f;
								reelLandedHandler(iReelIdx, 0);
							}
						}
					}
					break;
				}
			}

			switch( iFadeState )
			{
			case ReelFadeStates.FADE_OUT:
				// A fade finishes once fFadeLength has elapsed since SetToFadeIn or SetToFadeOut
				// stamped fFadeTimer.
				if( (PhantomUtil.PhantomGetTimeMS() - fFadeTimer) >= fFadeLength )
					iFadeState = ReelFadeStates.INVISIBLE;
				break;
			case ReelFadeStates.FADE_IN:
				if( (PhantomUtil.PhantomGetTimeMS() - fFadeTimer) >= fFadeLength )
					iFadeState = ReelFadeStates.VISIBLE;
				break;
			}

			// Stamped after all state work, so the next Update measures its elapsed time from
			// here.
			lastUpdateTimeMS = PhantomUtil.PhantomGetTimeMS();
		}

		public virtual int GetReelSymbol( int pos )
		{
			return slotSymbolTypes[pos];
		}

		public virtual int GetSymbolOnReelAt( int pos )
		{
			return iReelStrip[ pos ];
		}

		public virtual void SpinReel( float startTime, float spinDuration, int reelStopIdx, ReelSpinDirections direction )
		{
			iState = ReelStates.WAITING_TO_START_SPIN;

			iSpinDirection = direction;
			fReelSpinStartTime = startTime;
			// The spin may not land before startTime + spinDuration. bOKToStopSpinning is also
			// cleared below, so a caller must later call SetOKToStopSpinning(true).
			fReelSpinEndTime = startTime + spinDuration;
			bMovedMinimumStops = false;
			iNumStopsMovedThisSpin = 0;

			iFinalReelStop = reelStopIdx;
			bHasMadeReelAdjustment = false;

			bOKToStopSpinning = false;

			bDoingReelSlowDown = false;
			fSpinPixelsPerSecond = fStandardReelSpinSpeed;
		}

		public virtual void SetOKToStopSpinning( bool bVal )
		{
			// Only the false-to-true change pulls the end time to now, so the reel may land on its
			// next step regardless of the remaining spin duration.
			if( !bOKToStopSpinning && bVal )
				fReelSpinEndTime = PhantomUtil.PhantomGetTimeMS();
			bOKToStopSpinning = bVal;
		}

		public virtual void Stop( float delay )
		{
			fReelSpinStartTime = PhantomUtil.PhantomGetTimeMS();
			// Moves the end time to delay from now and clears the adjustment, so the approach jump
			// toward the target happens again.
			fReelSpinEndTime = fReelSpinStartTime + delay;
			bHasMadeReelAdjustment = false;
		}

		public virtual bool IsSpinning()
		{
			return iState != ReelStates.STOPPED;
		}

		public virtual bool IsDoneSpinning()
		{
			// Counts bouncing as done, since the landed symbols no longer change while bouncing;
			// IsSpinning is still true then.
			return (	iState == ReelStates.STOPPED ||
					iState == ReelStates.BOUNCING);
		}

		public virtual bool IsShifting()
		{
			return iState != ReelStates.STOPPED;
		}

		public virtual void SetSymbolToAnimate( int pos )
		{
			slotSymbolAnimStates[pos] = SymbolAnimStates.ANIMATING;
		}

		public virtual void SetSymbolInvisible( int pos )
		{
			slotSymbolAnimStates[pos] = SymbolAnimStates.INVISIBLE;
		}

		public virtual bool IsAnimating( int pos )
		{
			return slotSymbolAnimStates[ pos ] == SymbolAnimStates.ANIMATING;
		}

		public virtual void StopSymbolAnimation( int pos )
		{
			slotSymbolAnimStates[pos] = SymbolAnimStates.STOPPED;
		}

		public virtual void StopAllSymbolAnimations()
		{
			for( int i = 0; i < 6; i++ )
				slotSymbolAnimStates[i] = SymbolAnimStates.STOPPED;
		}

		public virtual void SetToFadeIn( float fDuration )
		{
			fFadeLength = fDuration;
			fFadeTimer = PhantomUtil.PhantomGetTimeMS();
			iFadeState = ReelFadeStates.FADE_IN;
		}

		public virtual void SetToFadeOut( float fDuration )
		{
			fFadeLength = fDuration;
			fFadeTimer = PhantomUtil.PhantomGetTimeMS();
			iFadeState = ReelFadeStates.FADE_OUT;
		}

		public virtual void SetVisible()
		{
			iFadeState = ReelFadeStates.VISIBLE;
		}

		public virtual void SetInvisible()
		{
			iFadeState = ReelFadeStates.INVISIBLE;
		}

		public virtual void SetSymbolType( int pos, int type )
		{
			slotSymbolTypes[pos] = type;
		}

		public virtual int GetSymbolCountOnReel( int symbolType )
		{
			int count = 0;
			for( int row = 1; row <= displayConfiguration.GetSlotRowCount(); row++ )
			{
				if( slotSymbolTypes[ row ] == symbolType )
					++count;
			}

			return count;
		}

		public virtual void StartSpeedUp()
		{
			// Keeping the old speed as the initial speed until the StartSlowDown() method is called.
		}

		public virtual void StartSlowDown( float duration )
		{
			// Ignored once stopping is allowed. Otherwise the end time is pushed to the end of the
			// slow-down, so the reel cannot land before speed finishes dropping.
			if( bOKToStopSpinning )
				return;

			bDoingReelSlowDown = true;
			fReelSlowDownDuration = duration;
			fReelSlowDownStartTime = PhantomUtil.PhantomGetTimeMS();
			fReelSpinEndTime = PhantomUtil.PhantomGetTimeMS() + fReelSlowDownDuration;
		}

		public virtual void StartSlowDown()
		{
			if( bOKToStopSpinning )
				return;

			bDoingReelSlowDown = true;
			fReelSlowDownDuration = 3000.0f;
			fReelSlowDownStartTime = PhantomUtil.PhantomGetTimeMS();
			fReelSpinEndTime = PhantomUtil.PhantomGetTimeMS() + fReelSlowDownDuration;
		}

		public virtual void StartShift( int numStopsToShift, ReelSpinDirections direction )
		{
			iState = ReelStates.SHIFTING;
			iSpinDirection = direction;
			iStopsToShift = numStopsToShift;
			iShiftedCount = 0;

			int stopIdx = 0;
			fReelSpinStartTime = PhantomUtil.PhantomGetTimeMS();

			if( iSpinDirection == ReelSpinDirections.BACKWARDS )
			{
				// Refills the slots below the last visible row from the strip at iNextReelStop +
				// row. Example: next 10, last visible row 3, 20 stops loads strip 14 and 15 into
				// slots 4 and 5; backwards then sets final to 16 and next to 11.
				stopIdx = ((iNextReelStop + displayConfiguration.GetLastVisibleRow(iReelIdx) + 1) % iMaxReelStop);
				for( int row = (displayConfiguration.GetLastVisibleRow(iReelIdx) + 1); row < 6; row++ )
				{
					stopIdx = ( iNextReelStop + row) % iMaxReelStop;
					slotSymbolTypes[row] = iReelStrip[ stopIdx ];
				}

				iFinalReelStop = ( stopIdx + 1 ) % iMaxReelStop;
				iNextReelStop = ( iNextReelStop + 1 ) % iMaxReelStop;
			}
			else
			{
				stopIdx = ((iNextReelStop + displayConfiguration.GetLastVisibleRow(iReelIdx) + 1) % iMaxReelStop);
				for( int row = (displayConfiguration.GetLastVisibleRow(iReelIdx) + 1); row < 6; row++ )
				{
					stopIdx = ( iNextReelStop + row) % iMaxReelStop;
					slotSymbolTypes[row] = iReelStrip[ stopIdx ];
				}

				// Forward shifts step the stop back once before moving, matching the forward
				// decrement in spinning.
				if( --iNextReelStop < 0 )
					iNextReelStop = iMaxReelStop - 1;
			}

			// Shifts run at a fifth of the standard spin speed.
			fSpinPixelsPerSecond = fStandardReelSpinSpeed / 5;
		}

		public virtual bool IsSymbolInvisible( int pos )
		{
			return slotSymbolAnimStates[pos] == SymbolAnimStates.INVISIBLE;
		}

		public int GetLastInstanceOf( int symbolValue )
		{
			int lastInstance = -1;

			if( iMaxReelStop > 0 )
			{
				// Scans from the end of the strip and returns -1 when no stop matches or the strip
				// is empty.
				for( int i = iMaxReelStop - 1; i > -1; i-- )
				{
					if( iReelStrip[ i ] == symbolValue )
					{
						lastInstance = i;
						break;
					}
				}
			}

			return lastInstance;
		}

		public int GetFirstUnmatchingSymbol( int startIndex, params int[] anythingButTheseSymbols )
		{
			int nextDifferentSymbol = -1;

			// Scans from stop 0 and returns the first stop whose symbol is not in the list, or -1
			// when every stop matches.
			for( int i = 0; i < iMaxReelStop; i++ )
			{
				if( Array.IndexOf<int>( anythingButTheseSymbols, iReelStrip[ i ] ) == -1 )
				{
					nextDifferentSymbol = i;
					break;
				}
			}

			return nextDifferentSymbol;
		}

		#region testing

		public override string ToString ()
		{
			string display = "Stop: " + iNextReelStop + "; Max: " + iMaxReelStop + "; list-> ";
			// Needs a loaded strip and lists every stop as index:symbol.
			for (int i = 0; i < iReelStrip.Length; i++) 
			{
				display += (i + ":" + iReelStrip[i] + ", ");
			}
			return display;
		}

		#endregion

		#region Landing
		public PhantomArrayList<int> GetPossibleReelStopsForDesiredLandingSymbol( int reel, int iDesiredSymbol, bool bSpinningBackwards )
		{
			PhantomArrayList<int> landingStops = new PhantomArrayList<int>();

			// Collects, in stop order, every stop index from which SymbolLandsGivenReelStop
			// reports the symbol.
			for ( int idx = 0; idx < GetNumberOfStops(); idx++ )
			{
				if ( SymbolLandsGivenReelStop ( reel, idx, iDesiredSymbol, bSpinningBackwards ) )
				{
					landingStops.Add( idx );
				}
			}

			return landingStops;
		}

		public bool SymbolLandsGivenReelStop( int reel, int reelStop, int iDesiredSymbol, bool bSpinningBackwards )
		{
			bool ret = false;
			/* In reality, these aren't all landing symbols */
			int column;
			// True if the symbol appears in any visible row, not just one landing row. reel only
			// selects the visible row count.
			for( int row = 1; row <= displayConfiguration.GetVisibleRowCount(reel); row++ )
			{
				if( bSpinningBackwards )
				{
					// Adding the stop count before subtracting keeps the index non-negative before
					// the modulo. Example: 20 stops, stop 1, 3 rows checks 0, 19, 18; forward,
					// stop 19 checks 0, 1, 2.
					column = GetNumberOfStops() + reelStop - row;
				}
				else
				{
					column = row + reelStop;
				}

				column %= GetNumberOfStops();
				
				if( iReelStrip[ column ] == iDesiredSymbol )
				{
					ret = true;
				}
			}

			return ret;
		}
		#endregion
	}
}
