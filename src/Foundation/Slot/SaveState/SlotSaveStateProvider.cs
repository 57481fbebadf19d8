/*
 * Keeps the latest save-state string for each total bet amount, handing out changed states for
 * saving and stored states for restoring. GetNextSlotSaveState converts the given sender, which
 * finishes it. It then returns the new string only when it differs from the one stored for that
 * bet, and returns null otherwise.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.SaveState
{
    public class SlotSaveStateProvider
    {
        public SlotSaveStateProvider()
        {
        }

        // getter-setters
        public string GetNextSlotSaveState(SlotSaveStateSender slotSaveStateSender, long lTotalBetAmount)
        {
            if (slotSaveStateSender == null)
            {
                return null;
            }

            // The lookup is created lazily, so saving works after Clear and before any
            // SetSaveStates call.
            if (_saveStateLookup == null)
            {
                _saveStateLookup = new Dictionary<long, string>();
            }

            string currentState = slotSaveStateSender.ToBase64String();

            string sSaveStateString = null;

            PhantomLog.Debug(
                "[SlotSaveStateProvider] Saving data - Total Bet Amount: " + lTotalBetAmount + ", State: " + currentState);

            if (_saveStateLookup.TryGetValue(lTotalBetAmount, out sSaveStateString))
            {
                if (sSaveStateString == currentState)
                {
                    // Unchanged state for this bet returns null, but the sender has still been
                    // consumed.
                    return null;
                }
                else
                {
                    _saveStateLookup[lTotalBetAmount] = currentState;
                }
            }
            else
            {
                _saveStateLookup.Add(lTotalBetAmount, currentState);
            }

            return currentState;
        }

        public SlotSaveStateReceiver GetSlotSaveStateFromPlayerBet(long lTotalBetAmount)
        {
            string stateString = string.Empty;
            // A missing map, a missing bet or an empty stored string all return null; otherwise
            // each call makes a new receiver from the stored string.
            if (_saveStateLookup == null || !_saveStateLookup.TryGetValue(lTotalBetAmount, out stateString) || stateString == string.Empty)
            {
                return null;
            }

            PhantomLog.Debug("[SlotSaveStateProvider] Setting data - Total Bet Amount: " + lTotalBetAmount + ", State: " + stateString);

            SlotSaveStateReceiver receiver = new SlotSaveStateReceiver(stateString);
            return receiver;
        }

        // misc
        public void SetSaveStates(Dictionary<long, string> denomSaveStates)
        {
            // Keeps the caller's dictionary itself, so later saves write into it.
            _saveStateLookup = denomSaveStates;
        }

        public void Clear()
        {
            _saveStateLookup = null;
        }

        // members
        private Dictionary<long, string> _saveStateLookup;
    }
}
