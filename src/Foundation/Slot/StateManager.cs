using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// A state machine: each state id may have an init handler (run on entering the state), an
    /// update handler (run by UpdateState) and an end handler (run on leaving it). States follow
    /// an order list, which AdvanceState walks.
    /// </summary>
    public class StateManager
    {
        public const int STATE_TYPE_INIT = 0;
        public const int STATE_TYPE_UPDATE = 1;
        public const int STATE_TYPE_END = 2;

        private const int STATE_NONE = -1;

        private readonly Dictionary<int, Action>[] pDict_Handlers =
        {
            new Dictionary<int, Action>(),
            new Dictionary<int, Action>(),
            new Dictionary<int, Action>(),
        };
        private List<int> pList_StateOrder = new List<int>();

        public StateManager()
        {
            CurrentState = STATE_NONE;
        }

        /// <summary>
        /// The current state id; -1 before any state is set.
        /// </summary>
        public int CurrentState { get; private set; }

        /// <summary>
        /// Sets the handler of one kind (STATE_TYPE_INIT, _UPDATE or _END) for a state; null removes it.
        /// </summary>
        public void AddStateIDToStateType(int iStateType, int iStateID, Action handler)
        {
            if (handler == null)
            {
                pDict_Handlers[iStateType].Remove(iStateID);
            }
            else
            {
                pDict_Handlers[iStateType][iStateID] = handler;
            }
        }

        public void AddStateToOrder(int iStateID)
        {
            pList_StateOrder.Add(iStateID);
        }

        public void SetStateOrder(List<int> stateOrder)
        {
            pList_StateOrder = new List<int>(stateOrder);
        }

        /// <summary>
        /// Leaves the current state (its end handler runs) and enters the given one (its init handler runs).
        /// </summary>
        public void SetState(int iStateID)
        {
            Run(STATE_TYPE_END, CurrentState);
            CurrentState = iStateID;
            Run(STATE_TYPE_INIT, CurrentState);
        }

        /// <summary>
        /// Moves to the state after the current one in the order list; from the last state, or a
        /// state not in the list, it stays where it is.
        /// </summary>
        public void AdvanceState()
        {
            int iIndex = pList_StateOrder.IndexOf(CurrentState);
            if (CurrentState == STATE_NONE && pList_StateOrder.Count > 0)
            {
                SetState(pList_StateOrder[0]);
            }
            else if (iIndex >= 0 && iIndex + 1 < pList_StateOrder.Count)
            {
                SetState(pList_StateOrder[iIndex + 1]);
            }
        }

        /// <summary>
        /// Goes back to the first state of the order list, running its init handler only when asked;
        /// the current state's end handler does not run.
        /// </summary>
        public void ResetStateToFirst(bool bRunInit)
        {
            CurrentState = pList_StateOrder.Count > 0 ? pList_StateOrder[0] : STATE_NONE;
            if (bRunInit)
            {
                Run(STATE_TYPE_INIT, CurrentState);
            }
        }

        /// <summary>
        /// Runs the current state's update handler.
        /// </summary>
        public void UpdateState()
        {
            Run(STATE_TYPE_UPDATE, CurrentState);
        }

        private void Run(int iStateType, int iStateID)
        {
            Action handler;
            if (iStateID != STATE_NONE && pDict_Handlers[iStateType].TryGetValue(iStateID, out handler))
            {
                handler();
            }
        }
    }
}
