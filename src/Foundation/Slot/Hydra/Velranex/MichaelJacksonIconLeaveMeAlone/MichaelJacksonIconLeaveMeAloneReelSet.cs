using UnityEngine;
using System.Collections;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone
{
	[ Il2CppSetOption( Option.NullChecks, false ) ]
	[ Il2CppSetOption( Option.ArrayBoundsChecks, false ) ]
	[ Il2CppSetOption( Option.DivideByZeroChecks, false ) ]
	public class MichaelJacksonIconLeaveMeAloneReelSet : HydraReelSet
	{

		public MichaelJacksonIconLeaveMeAloneReelSet( bool bShowAsCash ) : base( bShowAsCash )
		{
		}

		/// <summary>
		/// Called by the state machine to start the payline cycling. 
		/// Will cycle through all the winning paylines currently on the game reelset (pCurrentWinningLines).
		/// Each payline will have a delay between cycles (fPaylineCycleDelay) that will give the game time 
		/// to display the payline. If no paylines are found, it will immedietly pass on to the next state.
		/// </summary>
		public override void SetPaylinesToCycle( float delay )
		{
			// Every timer action in this call is queued from this one timestamp, so the first
			// payline's delay starts counting now.
			float fTimeNow_ms = PhantomUtil.PhantomGetTimeMS();

			bCyclePaylines = true;
			fPaylineCycleDelay = delay;

			iCurrentWinningLineIndex = 0;
			bShownAllWinningPaylines = false;

			// Reels are constrained only when invisible symbols should stay hidden during cycling;
			// reels that are already constrained are left alone.
			if ( !bRenderInvisibleSymbolsWhenPaylineCycling )
			{
				for ( int i=0; i<pListReels.Size(); i++ )
				{
					if ( !pListReels.At( i ).ConstrainRendering )
					{
						pListReels.At( i ).ConstrainRendering = true;
					}
				}
			}
			
			// The delay passed in is used only when there are no winning lines or no payline
			// renderer; otherwise the renderer's cycle interval replaces it.
			float fFadeInDelay = fPaylineCycleDelay;
			
			if ( pCurrentWinningLines.Size() > 0 )
			{
				if ( bShouldAnimateAllWinningSymbolsAtOnce == true )
				{
					StartAllWinningSymbolAnimations( fTimeNow_ms );
				}

				// Index 0 is shown straight away, so the update loop starts by stopping line 0 and
				// advancing to line 1.
				WinningLineInfo lineInfo = pCurrentWinningLines[ iCurrentWinningLineIndex ];
				
				// Every symbol in the winning line should display its animation. This function will set that up.
				lineInfo.SetAllWinningSymbolsToAnimate();

				// The cast assumes this game's renderer; any other renderer type makes the cast
				// null.
				if ( paylineRenderer != null )
				{
					( paylineRenderer as MichaelJacksonIconLeaveMeAlonePaylineRenderer ).Reset();
					( paylineRenderer as MichaelJacksonIconLeaveMeAlonePaylineRenderer ).CreatePayline( lineInfo );
				}

				//sets the message text 
				SetMessageText( lineInfo.text, lineInfo.payboxColor );

				// Since the paylines will run different lengths of animation, it is necessary to set
				// the regular payline cycle delay based off of the current payine animation cycle length.
				if ( paylineRenderer != null )
				{
					fFadeInDelay = ( paylineRenderer as MichaelJacksonIconLeaveMeAlonePaylineRenderer ).GetPaylineCycleInterval();
				}

				// Clearing first stops a leftover wait from an earlier cycle from ending the first
				// line early.
				pSprite_PaylineCycleTimer.ClearActionsQueue();

				// Queue the sprite up for the fade in time.
				pSprite_PaylineCycleTimer.QueueDummyAction( fTimeNow_ms, fFadeInDelay );
			}

			// With no winning lines the index stays 0 and Size() is 0, so nothing is broadcast and
			// the timer stays empty, letting the update step advance at once.
			if ( bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size() )
			{
				SlotEventDispatcher.Broadcast( new SlotEventShowWinningLine( pCurrentWinningLines, iCurrentWinningLineIndex, false ) );
			}
		}

		/// <summary>
		/// Called every frame by the state machine if the payline cycling is active. Updates the
		/// symbol payline animations.
		/// </summary>
		public override void UpdatePaylineCycle()
		{
			float fTimeNow_ms = PhantomUtil.PhantomGetTimeMS();
			
			// Check if need to advance on to the next payline.
			if ( bCyclePaylines == true && pSprite_PaylineCycleTimer.ActionsComplete() == true )
			{
				// Stop the previous payline, if there was one.
				if ( pCurrentWinningLines.Size() > 0 && iCurrentWinningLineIndex != -1 && iCurrentWinningLineIndex < pCurrentWinningLines.Size() )
				{
					WinningLineInfo prevLineInfo = pCurrentWinningLines[ iCurrentWinningLineIndex ];

					if ( bStopSymbolAnimationsWhenCyclingPaylines )
					{					
						prevLineInfo.StopSymbolAnimations();
					}
				}		

				// Advance index and set next payline.
				iCurrentWinningLineIndex++;

				if ( bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size() )
				{
					SlotEventDispatcher.Broadcast( new SlotEventShowWinningLine( pCurrentWinningLines, iCurrentWinningLineIndex, false ) );
				}
			
				// Need to check if already cycled all paylines. Need to check if there are any cycling right now.
				if ( iCurrentWinningLineIndex > ( pCurrentWinningLines.Size() - 1 ) )
				{
					bShownAllWinningPaylines = true;
				}
			
				if ( !bShownAllWinningPaylines )
				{
					if ( bShouldAnimateAllWinningSymbolsAtOnce == true )
					{
						StartAllWinningSymbolAnimations( fTimeNow_ms );
					}

					// Since there are still paylines cycling then reset the fade time.
					WinningLineInfo lineInfo = pCurrentWinningLines[ iCurrentWinningLineIndex ];
					lineInfo.SetAllWinningSymbolsToAnimate();

					if ( paylineRenderer != null )
					{
						( paylineRenderer as MichaelJacksonIconLeaveMeAlonePaylineRenderer ).Reset();
						( paylineRenderer as MichaelJacksonIconLeaveMeAlonePaylineRenderer ).CreatePayline( lineInfo );
					}

                    SetMessageText(lineInfo.text, lineInfo.payboxColor);

					float fFadeInDelay = fPaylineCycleDelay;
					
					// Since the paylines will run different lengths of animation, it is necessary to set
					// the regular payline cycle delay based off of the current payine animation cycle length.
                    if ( paylineRenderer != null )
                    {
                        fFadeInDelay = (paylineRenderer as MichaelJacksonIconLeaveMeAlonePaylineRenderer).GetPaylineCycleInterval();
                    }
                    
					// The queue is not cleared here because ActionsComplete() was true when this
					// branch was entered.
					pSprite_PaylineCycleTimer.QueueDummyAction( fTimeNow_ms, fFadeInDelay );
				}
			}
		}
	}
}
