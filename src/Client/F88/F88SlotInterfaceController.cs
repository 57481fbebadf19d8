/*
 * Bridges the shared slot game interface to serialized UnityEvents, converting enum states to ints
 * so that listeners wired in the inspector can react. Awake subscribes to the interface's three
 * events, Start replays their current values so listeners begin in sync, and OnDestroy removes the
 * same handlers.
 */
using RENNOTIA.Client.F88;
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
    public class F88SlotInterfaceController : F88MonoBehaviour
    {
        [SerializeField] protected SGIntEvent OnStateChange;
        [SerializeField] protected SGIntEvent OnSpinStateChange;
        [SerializeField] protected SGIntEvent OnFreeSpinsRemainingUpdated;

        protected void Awake()
        {
            SGSlotGameInterface ifc = Client.Slots.Interface;
            ifc.OnStateChanged.AddListener(HandleStateChanged);
            ifc.OnSpinStateChanged.AddListener(HandleSpinStateChanged);
            ifc.OnFreeSpinsRemainingUpdated.AddListener(HandleFreeSpinsRemainingUpdated);
        }

        protected virtual void Start()
        {
            SGSlotGameInterface ifc = Client.Slots.Interface;
            // No earlier state is known at this point, so the current state is passed as both the
            // previous and the new one.
            HandleStateChanged(ifc.State, ifc.State);
            HandleSpinStateChanged(ifc.SpinState);
            HandleFreeSpinsRemainingUpdated(ifc.FreeSpinsRemaining);
        }

        /// <summary>
        /// Removes exactly the handlers added in Awake; a subclass overriding this needs to call
        /// the base to keep that pairing.
        /// </summary>
        protected virtual void OnDestroy()
        {
            SGSlotGameInterface ifc = Client.Slots.Interface;
            ifc.OnStateChanged.RemoveListener(HandleStateChanged);
            ifc.OnSpinStateChanged.RemoveListener(HandleSpinStateChanged);
            ifc.OnFreeSpinsRemainingUpdated.RemoveListener(HandleFreeSpinsRemainingUpdated);
        }

        protected virtual void HandleStateChanged(SGSlotGameState previousState, SGSlotGameState state)
        {
            OnStateChange.Invoke((int)state);
        }

        protected virtual void HandleSpinStateChanged(SGSlotGameSpinState state)
        {
            OnSpinStateChange.Invoke((int)state);
        }

        /// <summary>
        /// A null count is not forwarded, so listeners keep the last value they received.
        /// </summary>
        protected virtual void HandleFreeSpinsRemainingUpdated(int? remaining)
        {
            if (remaining.HasValue)
            {
                OnFreeSpinsRemainingUpdated.Invoke(remaining.Value);
            }
        }
    }
}
