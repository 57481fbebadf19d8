/*
 * Shows the current winning lines one at a time on a timer. SetPaylinesToCycle shows the first
 * line and queues a timer action. Once that action completes, UpdatePaylineCycle stops the old
 * line, advances the index and shows the next, until every line has been shown. Showing a line
 * animates its symbols, rebuilds the payline renderer for it, updates the message text and sets
 * how long the line stays. During free spins the hold time is always the fixed delay, and
 * specific-symbol lines get no extra time.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using Object = UnityEngine.Object;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.XReels.PrincessSnow
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class PrincessSnowReelSet : HydraStackedReelsReelSet
    {
        /// <summary>
        /// Changed only through SetDoingFreeSpin and false until then.
        /// </summary>
        private bool bDoingFreeSpin;

        public PrincessSnowReelSet(bool bShowAsCash = true)
            : base(bShowAsCash)
        {

        }

        public override void SetPaylinesToCycle(float delay)
        {
            float currentTime = PhantomUtil.PhantomGetTimeMS();

            bCyclePaylines = true;
            fPaylineCycleDelay = delay;
            iCurrentWinningLineIndex = 0;
            bShownAllWinningPaylines = false;
            // Unless invisible symbols are to be rendered, every reel has ConstrainRendering
            // switched on for the whole cycle.
            if (!this.bRenderInvisibleSymbolsWhenPaylineCycling)
            {
                for (int index = 0; index < pListReels.Size(); index++)
                {
                    if (!pListReels.At(index).ConstrainRendering)
                        pListReels.At(index).ConstrainRendering = true;
                }
            }

            // Starts at the fixed delay and is replaced below by the line's longest animation when
            // the cycle rate is not constant.
            float cycleTime = fPaylineCycleDelay;

            if (pCurrentWinningLines.Size() > 0)
            {
                if (this.bShouldAnimateAllWinningSymbolsAtOnce)
                {
                    this.StartAllWinningSymbolAnimations(currentTime);
                }


                WinningLineInfo line = GetLine(iCurrentWinningLineIndex);
                AnimateLine(line);

                if (this.paylineRenderer != null)
                {
                    // Reset comes before CreatePayline so that the saved positions and sprite
                    // counts of the previous line are cleared first.
                    this.paylineRenderer.Reset();
                    this.paylineRenderer.CreatePayline(line);
                }

                //Update the message
                SetMessageText(line.text, line.payboxColor);

                if (!this.bUseConstantPaylineCycleRate && !bDoingFreeSpin)
                {
                    cycleTime = GetAnimationDurationFromPayline(line);
                }

                // Clearing the queue leaves the newly queued action as the only one, so
                // UpdatePaylineCycle waits for this line's time alone.
                pSprite_PaylineCycleTimer.ClearActionsQueue();

                if (!bDoingFreeSpin && line.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
                {
                    // For example, a specific-symbol line with a 1500 longest animation is held
                    // for 1800.
                    cycleTime += 300f; // 300 to give more time to see the psecific symbol queue
                }

                pSprite_PaylineCycleTimer.QueueDummyAction(currentTime, cycleTime);
            }

            if (this.bBroadcastLineInfo && this.iCurrentWinningLineIndex < this.pCurrentWinningLines.Size())
            {
                // Listeners are told which line index is now showing.
                SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(this.pCurrentWinningLines, this.iCurrentWinningLineIndex, false));
            }
        }

        public override void UpdatePaylineCycle()
        {
            float currentTime = PhantomUtil.PhantomGetTimeMS();
            // Does nothing until the current line's timer action has finished.
            if (this.bCyclePaylines && pSprite_PaylineCycleTimer.ActionsComplete())
            {
                WinningLineInfo line;

                // Skips stopping animations when the index is -1 or already past the last line.
                if (pCurrentWinningLines.Size() > 0 && iCurrentWinningLineIndex != -1 && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
                {
                    line = GetLine(iCurrentWinningLineIndex);

                    if (this.bStopSymbolAnimationsWhenCyclingPaylines)
                    {
                        StopAnimatingLine(line);
                    }
                }

                // The index advances before the bounds check, so with three lines the third
                // completion takes it to 3.
                iCurrentWinningLineIndex++;

                if (this.bBroadcastLineInfo && iCurrentWinningLineIndex < this.pCurrentWinningLines.Size())
                {
                    SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(this.pCurrentWinningLines, this.iCurrentWinningLineIndex, false));
                }

                // An index of 3 with three lines marks every line as shown, and no further line is
                // shown.
                if (iCurrentWinningLineIndex > pCurrentWinningLines.Size() - 1)
                {
                    bShownAllWinningPaylines = true;
                }

                if (!bShownAllWinningPaylines)
                {
                    if (this.bShouldAnimateAllWinningSymbolsAtOnce)
                    {
                        this.StartAllWinningSymbolAnimations(currentTime);
                    }

                    line = GetLine(iCurrentWinningLineIndex);
                    AnimateLine(line);

                    if (this.paylineRenderer != null)
                    {
                        this.paylineRenderer.Reset();
                        this.paylineRenderer.CreatePayline(line);
                    }

                    //Update the message
                    SetMessageText(line.text, line.payboxColor);

                    // Uses the same timing rule as SetPaylinesToCycle, so the first line and later
                    // lines are held alike.
                    float cycleTime = fPaylineCycleDelay;
                    if (!this.bUseConstantPaylineCycleRate && !bDoingFreeSpin)
                    {
                        cycleTime = GetAnimationDurationFromPayline(line);
                    }

                    if (!bDoingFreeSpin && line.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
                    {
                        cycleTime += 300f; // 300 to give more time to see the psecific symbol queue
                    }

                    pSprite_PaylineCycleTimer.QueueDummyAction(currentTime, cycleTime);

                }
            }
        }

        public void SetDoingFreeSpin(bool _bDoingFreeSpin)
        {
            bDoingFreeSpin = _bDoingFreeSpin;
        }

        private void StopAnimatingLine(WinningLineInfo tempLine)
        {
            tempLine.StopSymbolAnimations();
        }

        private void AnimateLine(WinningLineInfo tempLine)
        {
            tempLine.SetAllWinningSymbolsToAnimate();
        }

        private WinningLineInfo GetLine(int iCurrentWinningLineIndex)
        {
            return pCurrentWinningLines[iCurrentWinningLineIndex];
        }

        private float GetAnimationDurationFromPayline(WinningLineInfo tempLine)
        {
            return tempLine.GetLongestAnimationInPayline();
        }
    }
}
