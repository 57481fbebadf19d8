/*
 * Routes slot events to listeners through one process-wide instance. For each event type it keeps
 * a multicast handler delegate and a multicast vetoer delegate, in lists indexed by the type's
 * integer value. Listeners register and unregister per type. Broadcast invokes a type's handlers
 * unconditionally, while VetoableBroadcast first asks VetoableResult to poll that type's vetoers
 * and delivers the event only when they allow it. GetInstance creates and initializes the instance
 * on first use, and DeInit drops it so the next call starts with empty slots.
 */
using System;

namespace RENNOTIA.Foundation.Slot
{
   
    public class SlotEventDispatcher
    {

        /// <summary>
        /// Signature for listeners; all handlers for one type are combined into a single multicast
        /// delegate.
        /// </summary>
        public delegate void EventHandler(SlotEvent e);

        /// <summary>
        /// Signature for vetoers, each returning a vote that VetoableResult tallies.
        /// </summary>
        public delegate VetoVote EventVetoer(SlotEvent e);

        protected bool bInitted;

        /// <summary>
        /// Lazily created by GetInstance and reset to null by DeInit.
        /// </summary>
        protected static SlotEventDispatcher m_Instance;

        /// <summary>
        /// One slot per event type, indexed by (int)SlotEventTypes; a null slot means that type has
        /// no handlers.
        /// </summary>
        protected PhantomArrayList<SlotEventDispatcher.EventHandler> m_EventHandlers = new PhantomArrayList<SlotEventDispatcher.EventHandler>();

        protected PhantomArrayList<SlotEventDispatcher.EventVetoer> m_EventVetoers = new PhantomArrayList<SlotEventDispatcher.EventVetoer>();

        public static SlotEventDispatcher GetInstance()
        {
            // The first call builds the instance and runs Init, so every slot exists before any
            // registration indexes into the lists.
            if (SlotEventDispatcher.m_Instance == null)
            {
                SlotEventDispatcher.m_Instance = new SlotEventDispatcher();
                SlotEventDispatcher.m_Instance.Init();
            }
            return SlotEventDispatcher.m_Instance;
        }

        /// <summary>
        /// Goes through GetInstance, so calling this with no instance first creates one only to
        /// clear it. Afterwards the next GetInstance builds a fresh, empty dispatcher.
        /// </summary>
        public static void DeInit()
        {
            SlotEventDispatcher.GetInstance().m_EventHandlers.Clear();
            SlotEventDispatcher.GetInstance().m_EventVetoers.Clear();
            SlotEventDispatcher.GetInstance().bInitted = false;
            SlotEventDispatcher.m_Instance = null;
        }

        public void Init()
        {
            m_EventHandlers.Clear();
            // Pads each list with 90 null slots (indices 0 through 89), so event type values must
            // fall in that range to be registered or broadcast.
            while (m_EventHandlers.Size() <= 89)
            {
                m_EventHandlers.PushBack(null);
            }

            m_EventVetoers.Clear();
            while (m_EventVetoers.Size() <= 89)
            {
                m_EventVetoers.PushBack(null);
            }

            bInitted = true;
        }

        public static void DebugAllActiveListeners()
        {
            string str = "All Currently Active Handlers\n";
            // Null slots are skipped; each non-null slot prints as one entry built from its
            // delegate's Target and Method.
            foreach(EventHandler hdlr in GetInstance().m_EventHandlers)
            {
                if(hdlr != null)
                {
                    str += hdlr.Target.ToString() + ", " + hdlr.Method.ToString() + "\n";
                }
            }
            PhantomLog.Debug(str);

            str = "All Currently Active Vetoes\n";
            foreach (EventVetoer vtr in GetInstance().m_EventVetoers)
            {
                if (vtr != null)
                {
                    str += vtr.Target.ToString() + ", " + vtr.Method.ToString() + "\n";
                }
            }
            PhantomLog.Debug(str);
        }

        public static void AddSlotEventListener(SlotEventTypes myType, EventHandler handler)
        {
            // Removing before combining keeps the handler from being registered twice for the same
            // type. Adding it again moves it to the end of the invocation order instead of
            // duplicating it.
            GetInstance().m_EventHandlers[(int)myType] = (EventHandler)Delegate.Remove(GetInstance().m_EventHandlers[(int)myType], handler);
            GetInstance().m_EventHandlers[(int)myType] = (EventHandler)Delegate.Combine(GetInstance().m_EventHandlers[(int)myType], handler);
        }

        /// <summary>
        /// Removes a slot event listener.  
        /// </summary>
		public static void RemoveSlotEventListener(SlotEventTypes myType, EventHandler handler)
        {
            // Removing a handler that is not registered leaves the slot unchanged; removing the
            // last one leaves the slot null.
            GetInstance().m_EventHandlers[(int)myType] = (EventHandler)Delegate.Remove(GetInstance().m_EventHandlers[(int)myType], handler);
        }

        public static void AddSlotEventListener(SlotEventTypes myType, EventHandler handler, EventVetoer vetoer)
        {
            GetInstance().m_EventHandlers[(int)myType] = (EventHandler)Delegate.Remove(GetInstance().m_EventHandlers[(int)myType], handler);
            GetInstance().m_EventHandlers[(int)myType] = (EventHandler)Delegate.Combine(GetInstance().m_EventHandlers[(int)myType], handler);
            // The vetoer gets the same remove-then-combine treatment, so it is registered for this
            // type at most once.
            GetInstance().m_EventVetoers[(int)myType] = (EventVetoer)Delegate.Remove(GetInstance().m_EventVetoers[(int)myType], vetoer);
            GetInstance().m_EventVetoers[(int)myType] = (EventVetoer)Delegate.Combine(GetInstance().m_EventVetoers[(int)myType], vetoer);
        }

        public static void RemoveSlotEventListener(SlotEventTypes myType, EventHandler handler, EventVetoer vetoer)
        {
            GetInstance().m_EventHandlers[(int)myType] = (EventHandler)Delegate.Remove(GetInstance().m_EventHandlers[(int)myType], handler);
            GetInstance().m_EventVetoers[(int)myType] = (EventVetoer)Delegate.Remove(GetInstance().m_EventVetoers[(int)myType], vetoer);
        }

        public static void RemoveAllSlotEventListeners(EventHandler handler)
        {
            // Scans every type's slot, so one call detaches the handler wherever it was
            // registered.
            for (int i = 0; i < GetInstance().m_EventHandlers.Size(); i++)
            {
                GetInstance().m_EventHandlers[i] = (EventHandler)Delegate.Remove(GetInstance().m_EventHandlers[i], handler);
            }
        }

        public static void RemoveAllSlotEventVetoers(EventVetoer vetoer)
        {
            for (int i = 0; i < GetInstance().m_EventVetoers.Size(); i++)
            {
                GetInstance().m_EventVetoers[i] = (EventVetoer)Delegate.Remove(GetInstance().m_EventVetoers[i], vetoer);
            }
        }

        public static VetoResult Broadcast(SlotEvent e)
        {
            int numListeners = 0;

            // Vetoers are not consulted here; the result depends only on whether the type has
            // handlers.
            if (GetInstance().m_EventHandlers[(int)e.eventType] != null)
            {
                // Count how many registered listeners there are
                numListeners = GetInstance().m_EventHandlers[(int)e.eventType].GetInvocationList().Length;
            }

            // If no listeners, then return
            if (numListeners == 0)
            {
                return VetoResult.NO_LISTENERS;
            }

            // Send event to any event listeners
            if (GetInstance().m_EventHandlers[(int)e.eventType] != null)
            {
                // Handlers run synchronously in registration order, each receiving the same event
                // object.
                GetInstance().m_EventHandlers[(int)e.eventType](e);
            }

            return VetoResult.ALLOWED;
        }

        public static VetoResult VetoableBroadcast(SlotEvent e)
        {
            VetoResult result = VetoResult.DENIED;
            // The event reaches handlers only when the vote comes back ALLOWED; DENIED and
            // NO_LISTENERS are returned without invoking anything.
            result = VetoableResult(e);

            if (result == VetoResult.ALLOWED)
            {
                // Send event to any event listeners
                if (GetInstance().m_EventHandlers[(int)e.eventType] != null)
                {
                    GetInstance().m_EventHandlers[(int)e.eventType](e);
                }
            }

            return result;
        }

        public static VetoResult VetoableResult(SlotEvent e)
        {
            // Starts as DENIED, so a type with no vetoers, or whose vetoers return neither ALLOW
            // nor DENY, is denied.
            VetoResult result = VetoResult.DENIED;

            if (GetInstance().m_EventVetoers[(int)e.eventType] != null)
            {
                VetoVote vote;
                Delegate[] vetoers = GetInstance().m_EventVetoers[(int)e.eventType].GetInvocationList();

                // Vetoers are polled in registration order. The first DENY stops the loop and
                // denies, an ALLOW marks the result allowed, and other votes leave it as it was.
                // Votes ALLOW then DENY give DENIED; ALLOW then any other vote gives ALLOWED.
                foreach (SlotEventDispatcher.EventVetoer vetoer in vetoers)
                {
                    vote = vetoer(e);

                    if (vote == VetoVote.DENY)
                    {
                        result = VetoResult.DENIED;
                        break;
                    }
                    else if (vote == VetoVote.ALLOW)
                    {
                        result = VetoResult.ALLOWED;
                    }
                }
            }

            int numListeners = 0;

            if (GetInstance().m_EventHandlers[(int)e.eventType] != null)
            {
                numListeners = GetInstance().m_EventHandlers[(int)e.eventType].GetInvocationList().Length;
            }

            // Checked after the vetoers have run, so a type with no handlers reports NO_LISTENERS
            // whatever the vetoers voted.
            if (numListeners == 0)
            {
                result = VetoResult.NO_LISTENERS;
            }

            return result;
        }
    }
}
