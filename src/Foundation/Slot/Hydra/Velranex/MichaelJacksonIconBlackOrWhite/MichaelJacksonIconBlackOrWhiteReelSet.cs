/*
 * Cycles through the current winning paylines one at a time. Each line in turn gets its symbols
 * animated, its payline drawn and its message text shown for one interval. SetPaylinesToCycle
 * resets the cycle state and shows the first line. UpdatePaylineCycle, polled repeatedly, moves to
 * the next line each time the payline cycle timer sprite finishes its queued dummy action. The
 * interval comes from the game's payline renderer when one is set, and from the delay argument
 * otherwise.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite
{
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	public class MichaelJacksonIconBlackOrWhiteReelSet : HydraReelSet
	{
		// constructor
		public MichaelJacksonIconBlackOrWhiteReelSet( bool bShowAsCash ) : base( bShowAsCash )
		{
		}

		/// <summary>
		/// Must run before UpdatePaylineCycle, because it sets bCyclePaylines and the index 0 that
		/// the update relies on.
		/// </summary>
		public override void SetPaylinesToCycle( float delay )
		{
			float fTimeNowMS = PhantomUtil.PhantomGetTimeMS();

			bCyclePaylines = true;
			fPaylineCycleDelay = delay;
			iCurrentWinningLineIndex = 0;
			bShownAllWinningPaylines = false;

			// When invisible symbols should not be drawn during cycling, every reel is switched to
			// constrained rendering, and reels that are already constrained are left alone.
			if ( !bRenderInvisibleSymbolsWhenPaylineCycling )
			{
				for ( int i = 0; i < pListReels.Size(); i++ )
				{
					if ( !pListReels.At( i ).ConstrainRendering )
					{
						pListReels.At( i ).ConstrainRendering = true;
					}
				}
			}

			// Defaults to the delay argument and is replaced below by the renderer's interval when
			// a renderer exists. With an empty line list nothing is shown and no timer action is
			// queued, so the first update finds the timer idle and ends the cycle at once.
			float ftimeBetweenNewPaylineCycle = fPaylineCycleDelay;
			// Local reference for readability
			if ( pCurrentWinningLines.Size() > 0 )
			{
				if ( bShouldAnimateAllWinningSymbolsAtOnce )
				{
					StartAllWinningSymbolAnimations( fTimeNowMS );
				}

				WinningLineInfo winningLineInfo = pCurrentWinningLines[iCurrentWinningLineIndex] as WinningLineInfo;

				//Sets these winning symbols to be animated/shown
				winningLineInfo.SetAllWinningSymbolsToAnimate();

				// The renderer is cast to this game's payline renderer, and Reset clears the
				// payline drawn before so that only the current line is created.
				if ( paylineRenderer != null )
				{
					( paylineRenderer as MichaelJacksonIconBlackOrWhitePaylineRenderer ).Reset();
					( paylineRenderer as MichaelJacksonIconBlackOrWhitePaylineRenderer ).CreatePayline( winningLineInfo );
				}

				SetMessageText( winningLineInfo.text, winningLineInfo.payboxColor );

				if ( paylineRenderer != null )
				{
					ftimeBetweenNewPaylineCycle = ( paylineRenderer as MichaelJacksonIconBlackOrWhitePaylineRenderer ).GetPaylineCycleInterval();
				}

				// Clearing first drops any timer action left from an earlier cycle, so the first
				// line stays up for exactly one interval.
				pSprite_PaylineCycleTimer.ClearActionsQueue();
				pSprite_PaylineCycleTimer.QueueDummyAction( fTimeNowMS, ftimeBetweenNewPaylineCycle );
			}

			// Broadcast the first winning line
			if ( bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size() )
			{
				// The index check skips the broadcast when the list is empty.
				SlotEventDispatcher.Broadcast( new SlotEventShowWinningLine( pCurrentWinningLines, iCurrentWinningLineIndex, false ) );
			}
		}

		public override void UpdatePaylineCycle()
		{
			float fTimeNowMS = PhantomUtil.PhantomGetTimeMS();

			//Line Cycle
			if ( bCyclePaylines && pSprite_PaylineCycleTimer.ActionsComplete() )
			{
				WinningLineInfo winningLineInfo = null;
				// The range check guards the lookup of the outgoing line, for example once the
				// index has run past the end.
				if ( pCurrentWinningLines.Size() > 0 && iCurrentWinningLineIndex != -1 && iCurrentWinningLineIndex < pCurrentWinningLines.Size() )
				{
					winningLineInfo = pCurrentWinningLines[iCurrentWinningLineIndex] as WinningLineInfo;
					if ( bStopSymbolAnimationsWhenCyclingPaylines )
					{
						winningLineInfo.StopSymbolAnimations();
					}
				}

				iCurrentWinningLineIndex++;

				// Broadcast winning line every cycle
				if ( bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size() )
				{
					SlotEventDispatcher.Broadcast( new SlotEventShowWinningLine( pCurrentWinningLines, iCurrentWinningLineIndex, false ) );
				}

				if ( iCurrentWinningLineIndex > pCurrentWinningLines.Size() - 1 )
				{
					bShownAllWinningPaylines = true;
				}

				// The next line is shown and the timer requeued only while lines remain, so once
				// all lines are shown no new interval is queued.
				if ( !bShownAllWinningPaylines )
				{
					if ( bShouldAnimateAllWinningSymbolsAtOnce )
					{
						StartAllWinningSymbolAnimations( fTimeNowMS );
					}

					winningLineInfo = pCurrentWinningLines[iCurrentWinningLineIndex] as WinningLineInfo;
					winningLineInfo.SetAllWinningSymbolsToAnimate();

					if ( paylineRenderer != null )
					{
						( paylineRenderer as MichaelJacksonIconBlackOrWhitePaylineRenderer ).Reset();
						( paylineRenderer as MichaelJacksonIconBlackOrWhitePaylineRenderer ).CreatePayline( winningLineInfo );
					}

					SetMessageText( winningLineInfo.text, winningLineInfo.payboxColor );

					float ftimeBetweenNewPaylineCycle = fPaylineCycleDelay;
					// Local reference for readability

					if ( paylineRenderer != null )
					{
						ftimeBetweenNewPaylineCycle = ( paylineRenderer as MichaelJacksonIconBlackOrWhitePaylineRenderer ).GetPaylineCycleInterval();
					}

					// The queue is not cleared here because the previous interval has already
					// completed.
					pSprite_PaylineCycleTimer.QueueDummyAction( fTimeNowMS, ftimeBetweenNewPaylineCycle );
				}
			}
		}
	}
}
