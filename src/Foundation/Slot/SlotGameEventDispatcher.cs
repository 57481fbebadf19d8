namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Keeps its own copy of every listener it adds to SlotEventDispatcher, so one Dispose call can
	/// remove them all together.
	/// </summary>
	public class SlotGameEventDispatcher
	{
		private static SlotGameEventDispatcher _eventDispatcher = null;

		private System.Collections.Generic.List<SlotEventDispatcher.EventHandler> _eventHandlers_Current =
			new System.Collections.Generic.List<SlotEventDispatcher.EventHandler>();

		private OnDisposeDelegate _OnDisposeDelegates;

		public delegate void OnDisposeDelegate();

		public static void AddOnDisposeDelegate(OnDisposeDelegate onDisposeDelegate)
		{
			GetInstance()._OnDisposeDelegates += onDisposeDelegate;
		}

		private static SlotGameEventDispatcher GetInstance()
		{
			if (_eventDispatcher == null)
			{
				_eventDispatcher = new SlotGameEventDispatcher();
				_eventDispatcher.Init();
			}
			return _eventDispatcher;
		}

		private void Init()
		{
			_eventHandlers_Current.Clear();
			// Fills slots 0 through 89 with null so any event type cast to int in that range can
			// index the list directly.
			while (_eventHandlers_Current.Count <= 89)
			{
				_eventHandlers_Current.Add(null);
			}
		}

		/// <summary>
		/// Add a listener for a given slot event type.
		/// </summary>
		/// <param name="eventType">Event type.</param>
		/// <param name="eventHandler">Event handler.</param>
		public static void AddSlotEventListener(SlotEventTypes eventType, SlotEventDispatcher.EventHandler eventHandler)
		{
			var listeners = GetInstance()._eventHandlers_Current;
			// Listeners for one event type are chained into a single multicast delegate kept in
			// that type's slot.
			listeners[(int)eventType] = (SlotEventDispatcher.EventHandler)
				System.Delegate.Combine(listeners[(int)eventType], eventHandler);

			// Also registers with SlotEventDispatcher, so RemoveSlotGameEvents can later remove
			// exactly what was added here.
			SlotEventDispatcher.AddSlotEventListener(eventType, eventHandler);
		}

		/// <summary>
		/// Dispose of references and subscriptions to the event dispatcher.
		/// </summary>
		public static void Dispose()
		{
			if (_eventDispatcher != null)
			{
				// Dispose callbacks run once and are then cleared, so a second Dispose does not
				// run them again.
				if (GetInstance()._OnDisposeDelegates != null)
				{
					GetInstance()._OnDisposeDelegates();
					GetInstance()._OnDisposeDelegates = null;
				}
				RemoveSlotGameEvents();
			}
		}

		/// <summary>
		/// Remove all EventHandlers from the EventDispatcher.
		/// Remove references to the EventDispatcher from SlotGameEventListener.
		/// Cannot remove SlotEventListener set by other objects used by slot UI.
		/// </summary>
		private static void RemoveSlotGameEvents()
		{
			var eventHandlers = GetInstance()._eventHandlers_Current;
			
			if (eventHandlers != null)
			{
				var numEvents = eventHandlers.Count;

				for (var i = 0; i < numEvents; ++i) 
				{
					// Removes the combined delegate for each type; listeners added to
					// SlotEventDispatcher directly by other code stay registered.
					SlotEventDispatcher.RemoveSlotEventListener((SlotEventTypes)i, eventHandlers[i]);
				}
				eventHandlers.Clear();
			}

			// Let the garbage collector handle cleaning up the listeners.
			_eventDispatcher = null;
		}
	} // class
} // namespace
