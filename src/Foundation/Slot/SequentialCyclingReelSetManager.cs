/*
 * Collects the winning lines of the active reel sets it holds and shows them one at a time through
 * an optional payline renderer, broadcasting each line as it is shown. PopulatePaylineList or
 * SetPaylineList fills the list. SetPaylinesToCycle then shows the first line and starts a delay
 * on a timer sprite, and UpdatePaylineCycling, called each frame, steps to the next line whenever
 * the delay ends. EndPaylineCycling clears the list and marks every line shown so that a new cycle
 * can start.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Used by SequentialCyclingReelSets to house all the reelsets hat contribute wins in teh current spin, and cycle through them all using its CyclePayline Calls.
    /// </summary>
    public class SequentialCyclingReelSetManager
    {
        /// <summary>
        /// -1 while idle; otherwise the position in _winningLineInfos of the line being shown.
        /// </summary>
        private int _iCurrentPaylineIndex;
        private bool _bHasShownAllWinningLines;
        private bool _bIsCycling;

        private PhantomSprite _sprite_Timer;

        private PhantomArrayList<WinningLineInfo> _winningLineInfos;
        private List<HydraReelSet> _reelSets;
        private HydraPaylineRenderer _paylineRenderer;

        public SequentialCyclingReelSetManager()
        {
            _iCurrentPaylineIndex = -1;
            // Starting in the "all shown" state lets the first SetPaylinesToCycle call begin a
            // cycle.
            _bHasShownAllWinningLines = true;
            _bIsCycling = true;

            _sprite_Timer = new PhantomSprite();

            _reelSets = new List<HydraReelSet>();

            _winningLineInfos = new PhantomArrayList<WinningLineInfo>();
        }

        public void SetPaylineRenderer(HydraPaylineRenderer paylineRenderer)
        {
            _paylineRenderer = paylineRenderer;
        }

        public void AddReelSet(HydraReelSet set)
        {
            _reelSets.Add(set);
        }

        public void PopulatePaylineList()
        {

            for (int i = 0; i < _reelSets.Count; i++)
            {
                HydraReelSet set = _reelSets[i];
                // Appends without clearing, so calling this twice lists each line twice until the
                // list is cleared.
                if (set.GetIsActive())
                {
                    _winningLineInfos.AddRange(set.GetCurrentWinningLines());
                }
            }
        }

        public virtual void SetPaylineList(PhantomArrayList<WinningLineInfo> winningLines)
        {

            _winningLineInfos.Clear();
            _winningLineInfos.AddRange(winningLines);
        }

        public void SetPaylinesToCycle(float fDelay)
        {
            // Ignored while a cycle is still in progress. It reads entry 0, so the list must
            // already hold at least one line.
            if (_bHasShownAllWinningLines)
            {
                _iCurrentPaylineIndex = 0;
                _bHasShownAllWinningLines = false;
                _bIsCycling = true;

                CreatePayline(_winningLineInfos.At(_iCurrentPaylineIndex));
                BroadcastWinningLine();

                _sprite_Timer.ClearActionsQueue();
                // A dummy action that starts now and lasts fDelay; UpdatePaylineCycling waits for
                // it to complete.
                _sprite_Timer.QueueDummyAction(HydraTime.Time, fDelay); // Delay on Paylines
            }
        }

        /// <summary>
        /// Updates _sprite_Timer so we can cycle paylines.
        /// </summary>
        public void UpdatePaylineCycling(float fDelay)
        {
            //This is for Payline Cycling ^^^^^^ 

            _sprite_Timer.Update();

            // Example with three lines: SetPaylinesToCycle shows index 0, and each completed delay
            // then shows index 1 and index 2. The next completed delay moves the index to 3, past
            // the end, which marks all lines shown and stops further steps.
            if (_bIsCycling && _sprite_Timer.ActionsComplete() && !_bHasShownAllWinningLines)
            {
                _iCurrentPaylineIndex++;

                if (_iCurrentPaylineIndex > (_winningLineInfos.Size() - 1))
                {
                    _bHasShownAllWinningLines = true;
                }
                else
                {
                    CreatePayline(_winningLineInfos.At(_iCurrentPaylineIndex));
                    BroadcastWinningLine();
                }

                // A new delay is queued even after the last step; the all-shown flag keeps it from
                // advancing anything.
                _sprite_Timer.QueueDummyAction(HydraTime.Time, fDelay);
            }
        }

        /// <summary>
        /// If there is a Payline Renderer, it creates a payline of the given WinningLineInfo.
        /// </summary>
        public void CreatePayline(WinningLineInfo winningLineInfo)
        {
            if (_paylineRenderer != null)
            {
                _paylineRenderer.Reset();
                _paylineRenderer.CreatePayline(winningLineInfo);
            }
        }

        public void EndPaylineCycling()
        {
            // Returns to the idle index and flags, but _bIsCycling stays false until the next
            // SetPaylinesToCycle.
            _iCurrentPaylineIndex = -1;

            _sprite_Timer.ClearActionsQueue();
            _winningLineInfos.Clear();

            _bIsCycling = false;
            _bHasShownAllWinningLines = true;

            if (_paylineRenderer != null)
            {
                _paylineRenderer.Reset();
                _paylineRenderer.ClearHackVariables();
            }
        }

        private void BroadcastWinningLine()
        {
            // Passes the whole list together with the current index, so listeners can look up the
            // line being shown.
            SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(_winningLineInfos, _iCurrentPaylineIndex, false));
        }

        //------------------------------------------------
        // ACCESSORS
        //------------------------------------------------
        public bool GetHasShownAllPaylines()
        {
            return _bHasShownAllWinningLines;
        }

        //------------------------------------------------
        // RENDERING
        //------------------------------------------------
        public void RenderPreSymbolLayer()
        {
            if (_paylineRenderer != null)
            {
                _paylineRenderer.RenderPreSymbolsLayer();
            }
        }

        public void RenderPaylineLayer()
        {
            if (_paylineRenderer != null)
            {
                _paylineRenderer.Draw();
                // Draws before updating, so each frame shows the renderer's state from the
                // previous update.
                _paylineRenderer.Update();
            }
        }

        //------------------------------------------------
        // STATE
        //------------------------------------------------
        public void Clear()
        {
            // Drops the reel sets and lines and deinitializes the renderer. The cycling flags and
            // the timer are left as they are; EndPaylineCycling resets those.
            _reelSets.Clear();
            _winningLineInfos.Clear();

            if (_paylineRenderer != null)
            {
                _paylineRenderer.DeInit();
            }
        }
    }
}
