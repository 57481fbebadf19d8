using System;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.Montezuma
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class MontezumaReelSet : HydraReelSet
    {
        public MontezumaReelSet(bool bShowAsCash = true) : base(bShowAsCash)
        {
        }

        // <summary>
        // Tells the HydraWinstack to start cycling payline animations.
        // </summary>
        public override void SetPaylinesToCycle(float delay)
        {
            // Taken once, so the symbol animations and the timer action below share the same start
            // time.
            float elapsed = PhantomUtil.PhantomGetTimeMS() ;

            bCyclePaylines = true;
            fPaylineCycleDelay = delay;
            // Reset before the size check, so with no winning lines the index stays at 0. No timer
            // action is queued in that case.
            iCurrentWinningLineIndex = 0;
            bShownAllWinningPaylines = false;

            //Start the first cycle of paylines.
            float curDelay = fPaylineCycleDelay;

            if (pCurrentWinningLines.Size() > 0)
            {
                if (bShouldAnimateAllWinningSymbolsAtOnce)
                {
                    StartAllWinningSymbolAnimations(elapsed);
                }

                // Index is always 0 here, so this is the first winning line.
                WinningLineInfo payline = pCurrentWinningLines[iCurrentWinningLineIndex];

                if (paylineRenderer != null)
                {
                    paylineRenderer.Reset();
                    paylineRenderer.CreatePayline(payline);
                }

                SetMessageText(payline.text, payline.payboxColor);

                // With a variable rate, the first line stays up as long as its longest animation,
                // not the configured delay.
                if (!bUseConstantPaylineCycleRate)
                {
                    curDelay = payline.GetLongestAnimationInPayline();
                }
                // The queue is cleared so a timer left over from an earlier cycle cannot end this
                // line early.
                pSprite_PaylineCycleTimer.ClearActionsQueue();
                pSprite_PaylineCycleTimer.QueueDummyAction(elapsed, curDelay);
            }

            // The size check stops the broadcast when there are no winning lines.
            if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
            {
                SlotEventDispatcher.Broadcast( new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
            }
        }


        //Base-class ReelSet function overwritten to *not* show the winnings lines all at once when running through the list.
        public override void UpdatePaylineCycle()
        {
            float elapsed = PhantomUtil.PhantomGetTimeMS();

            //To handle cycling payline animations, the Math Model sets us up to cyle our paylines every X seconds.
            //Use our winstack's timer to handle playing each animation.
            if (bCyclePaylines && pSprite_PaylineCycleTimer.ActionsComplete())
            {
                //Cycle to the next payline.
                iCurrentWinningLineIndex++;

                // The line is broadcast before the end-of-list check, and only while the index
                // still points at a real line.
                if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
                {
                    SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
                }

                // With 3 lines, index 3 is past the last valid index, 2, so the cycle is marked
                // done.
                if (iCurrentWinningLineIndex > pCurrentWinningLines.Size() - 1)
                {
                    bShownAllWinningPaylines = true;
                }

                // Once every line has been shown, no new timer action is queued. Because of that,
                // this branch stops rendering lines.
                if (!bShownAllWinningPaylines)
                {
                    if (bShouldAnimateAllWinningSymbolsAtOnce)
                    {
                        StartAllWinningSymbolAnimations(elapsed);
                    }

                    //Get the the payline for the current index.
                    WinningLineInfo payline = pCurrentWinningLines[iCurrentWinningLineIndex];

                    if (paylineRenderer != null)
                    {
                        paylineRenderer.Reset();
                        paylineRenderer.CreatePayline(payline);
                    }
                    SetMessageText(payline.text, payline.payboxColor);

                    //Default delay time is the amount of time specified by the palyineCycleDelay value.  However if useConstantPaylineCycleRate is not specified, we will check to see
                    // if we have more time specified on the STORED symbols we animated within this payline, and use that instead.  We do this because if the payline had an animation that
                    // was longer than the PaylineCycleDelay, we would never see the entire animation play.
                    float delay = fPaylineCycleDelay;
                    if (!bUseConstantPaylineCycleRate)
                    {
                        delay = payline.GetLongestAnimationInPayline();
                    }
                    // The queue is not cleared here because the previous action has just
                    // completed. That leaves this as the only pending action.
                    pSprite_PaylineCycleTimer.QueueDummyAction(
                        elapsed,
                        delay
                    );
                }
            }
        }
    }
}
