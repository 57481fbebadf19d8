/*
 * Runs the tournament feature on the client. Incoming feature data is parsed into typed events,
 * queued, and handled in arrival order. Each handler refreshes a countdown timer and updates the
 * shared model, which then calls back into widget validation. Validation loads a themed widget
 * asset asynchronously, falls back to the default theme, and registers the widget with the layout
 * controller. Slot load and unload notifications control automatic opening and tear the widget
 * down. Widget events go to analytics, and dispose clears its flags first so that a widget
 * arriving late is thrown away.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.F88.Tournaments
{
	public class TournamentsController : F88BaseFeatureController<TournamentsFeatureData>
	{
		/// <summary>
		/// ASSET PREFIX SLOT WIDGET NAME
		/// TournamentSlotWidget_{0} 
		/// {0} := Theme
		/// </summary>
		public const string ASSET_PREFIX_SLOT_WIDGET_NAME = "TournamentSlotWidget_{0}";

		/// <summary>
		/// ASSET PREFIX LOBBY WIDGET NAME
		/// TournamentLobbyWidget_{0} 
		/// {0} := Theme
		/// </summary>
		public const string ASSET_PREFIX_LOBBY_WIDGET_NAME = "TournamentLobbyWidget_{0}";

		/// <summary>
		/// ASSET PREFIX NAME
		/// TournamentPlayer_{0} 
		/// {0} := Theme
		/// </summary>
		public const string ASSET_PREFIX_PLAYER_NAME = "TournamentPlayer_{0}";

		/// <summary>
		/// ASSET DEFAULT THEME NAME
		/// </summary>
		public const string ASSET_DEFAULT_THEME = "default";

		private const string FEATURE_NAME = "Tournaments";

		private const string LOG_FORMAT = "[{0}] {1}";

		private const string LOG_FORMAT_EXTENDED = "[{0}] {1} {2}";

        /// <summary>
        /// Shared with analytics and handed to each widget in Setup; the handlers change it and
        /// pass ValidateWidgetInitiated as their completion callback.
        /// </summary>
        private TournamentsModel _model;

        private TournamentsWidget _widget;

        private TournamentsAnalytics _analytics;

        // Event queue
        Queue<BaseTournamentsEventData> _eventQueue;

        // Widget holders
        LayoutController _layoutController;

        // Timers
        private string _timerToken;

        // Flags
        private bool _isCreatingWidget;

        private bool _widgetSpawnable;

        /// <summary>
        /// Null when either the client config or its tournaments section is missing, so every
        /// caller checks before reading a field.
        /// </summary>
        private TournamentsConfigData ConfigData
        {
            get { return Client.ConfigData != null && Client.ConfigData.Tournaments != null ? Client.ConfigData.Tournaments : null; }
        }

        /// <summary>
        /// True only between a slot's load start and load completion; a widget created in that
        /// window may open on creation, and SetupNewWidget clears the flag after one use.
        /// </summary>
        private bool _slotLoad;

		/// <summary>
		/// Set in InitMembers and cleared on dispose; SetupNewWidget checks it because asset
		/// loading finishes asynchronously and may complete after the feature is disposed.
		/// </summary>
		private bool _initialized;

		public ITournamentsDataModel Model { get { return _model; } }

        public string CurrentWidgetStatus { get { return _widget == null ? null : _widget.GetStatus(); } }

		public string WidgetStatus { get { return _widget != null ? _widget.GetStatus() : null; } }

		/// <summary>
		/// Reads the token the model received from SetupTimer; gives 0 when the model holds no
		/// token or the timer manager no longer knows it.
		/// </summary>
		public long Countdown
		{
			get
			{
				long result = 0;

				if (_model.TimerToken != null && Client.TimerManager.TimerTokenExists(_model.TimerToken))
				{
					result = Client.TimerManager.GetTimerSecondsLeft(_model.TimerToken);
				}

				return result;
			}
		}

		public TournamentsController(IF88Client client, LayoutController layoutController) : base(client)
		{
			_layoutController = layoutController;

			InitMembers();

			RegisterListeners();
		}

		private void RegisterListeners()
		{
			Client.Add<SlotGameState.UnloadStarted>(OnSlotUnloadStarted, uint.MaxValue);
			Client.Add<SlotGameState.LoadStarted>(OnSlotLoadStarted, uint.MaxValue);
			Client.Add<SlotGameState.LoadCompleted>(OnSlotLoadCompleted, uint.MaxValue);
		}

		private void UnregisterListeners()
		{
			Client.Remove<SlotGameState.UnloadStarted>(OnSlotUnloadStarted);
			Client.Remove<SlotGameState.LoadStarted>(OnSlotLoadStarted);
			Client.Remove<SlotGameState.LoadCompleted>(OnSlotLoadCompleted);
		}

		private void InitMembers()
		{
			_model = new TournamentsModel();

			_analytics = new TournamentsAnalytics(_model);

			_eventQueue = new Queue<BaseTournamentsEventData>();

			_initialized = true;
		}

		/// <summary>
		/// Removes the widget from the layout and unsubscribes its events before destroying it, so
		/// the destroyed widget can no longer report to analytics; resetting _isCreatingWidget lets
		/// a later validation create a replacement.
		/// </summary>
		private void DestroyWidget()
		{
			if (_widget == null)
				return;

			_layoutController.RemoveWidget(_widget.GetComponent<F88PrioritizedWidget>());
			_isCreatingWidget = false;

			_widget.WidgetClicked -= WidgetClickedEvent;
			_widget.OnTournamentStarted -= TournamentStartedEvent;
			_widget.OnWidgetStateSet -= WidgetPanelStateEvent;

			_widget.DestroyGameObject();

			_widget = null;
		}

		/// <summary>
		/// Flags are cleared before anything is torn down, so an asset load still in flight reaches
		/// SetupNewWidget with _initialized false and is destroyed instead of attached.
		/// </summary>
		protected override void OnFeatureDispose()
		{
			_initialized = false;
			_slotLoad = false;
			_isCreatingWidget = false;

			DestroyWidget();

			UnregisterListeners();

			DisposeMembers();
		}

		private void DisposeMembers()
		{
			if (_model != null)
			{
				_model.Dispose();
				_model = null;
			}

			if (_analytics != null)
			{
				_analytics.Dispose();
				_analytics = null;
			}

			_eventQueue = null;
		}

		protected override void OnFeatureDataReceived(TournamentsFeatureData eventData)
		{
			// With a missing or disabled config the feature data is ignored entirely; nothing is
			// queued or handled.
			if (ConfigData == null || !ConfigData.Enabled)
				return;

			// A missing or empty queue is logged as an error and nothing is processed.
			if (eventData.EventQueue == null || eventData.EventQueue.Length <= 0)
			{
				string error = LOG_FORMAT.Formato(FEATURE_NAME, "Got empty or null event queue.");
				F88LoggingUtil.DebugLog("TournamentsController", "OnFeatureDataReceived", error, new Exception(error), string.Empty);
				return;
			}

			for (int i = 0; i < eventData.EventQueue.Length; ++i)
			{
				FeatureEvent featureEvent = eventData.EventQueue[i];

				// Each event is parsed on its own, so a malformed payload is logged and skipped
				// without dropping the events after it; a missing required key makes the parse
				// throw into this catch.
				try
				{
					BaseTournamentsEventData eventResult = TournamentsEventFactory.ParseEvent(featureEvent);

					if (eventResult == null)
					{
						// ParseEvent returns null for an unrecognized type, which lands in the
						// same error log as a parse failure.
						throw new Exception("Got null parsed event");
					}

					_eventQueue.Enqueue(eventResult);
				}

				catch (Exception e)
				{
					string error = LOG_FORMAT.Formato(FEATURE_NAME, ("Error parsing event:\n" +
													   "Type: {0}\n" +
													   "Payload: {1}\n" +
													   "Exc: {2}").Formato(
													   featureEvent.EventType,
													   featureEvent.Payload.ToString(),
													   e.ToString()));

					Exception customEx = new Exception(error);
					F88LoggingUtil.DebugLog("TournamentsController", "OnFeatureDataReceived", error, customEx, string.Empty);
				}
			}

            // Handles the events that parsed, in arrival order; if three events arrive and the
            // middle one fails, the first and third are still applied.
            ProcessEventQueue();
		}

		public int? GetTournamentId()
		{
			// Null once the model has been disposed; otherwise the model's own value.
			return _model != null ? (int?)_model.GetTournamentId() : null;
		}

        private void ProcessEventQueue()
        {
            // Drains the queue completely; an event whose type has no case here is dequeued and
            // has no effect. The as casts match because ParseEvent builds the concrete class for
            // each type string.
            while (_eventQueue.Count > 0)
            {
                BaseTournamentsEventData currentEvent = _eventQueue.Dequeue();

                switch (currentEvent.EventType)
                {
                    case TournamentsEventFactory.EVENT_TOURNAMENT_START:
					{
						HandleTournamentStartedDataEvent(currentEvent as TournamentStartEventData);
                        break;
					}

                    case TournamentsEventFactory.EVENT_TOURNAMENT_JOINED:
					{
						HandleTournamentJoinedDataEvent(currentEvent as TournamentPlayerJoinedEventData);
                        break;
					}

                    case TournamentsEventFactory.EVENT_TOURNAMENT_ONGOING:
					{
						HandleTournamentUpdateDataEvent(currentEvent as TournamentOngoingEventData);
                        break;
					}

                    case TournamentsEventFactory.EVENT_TOURNAMENT_END:
					{
						HandleTournamentEndedDataEvent(currentEvent as TournamentEndedEventData);
                        break;
					}

                    case TournamentsEventFactory.EVENT_TOURNAMENT_WINNER:
					{
						HandleTournamentWinnerDataEvent(currentEvent as TournamentWinnerEventData);
						break;
					}

                    case TournamentsEventFactory.EVENT_TOURNAMENT_COOLDOWN:
                    {
                        HandleTournamentCooldownDataEvent(currentEvent as TournamentCooldownEventData);
                        break;
                    }
                }
            }
        }

		/// <summary>
		/// The start, joined, ongoing and cooldown handlers refresh the countdown before updating
		/// the model; ended and winner events leave the timer as it is.
		/// </summary>
		private void HandleTournamentStartedDataEvent(TournamentStartEventData eventData)
        {
            SetupTimer(eventData.SecondsLeft);
            SetupTournament(eventData, ValidateWidgetInitiated);
        }

		private void HandleTournamentJoinedDataEvent(TournamentPlayerJoinedEventData eventData)
        {
            SetupTimer(eventData.SecondsLeft);
            // Unlike the other model updates, joining passes no callback, so it never leads to
            // widget creation by itself.
            _model.JoinPlayerToTournament(eventData);
        }

		private void HandleTournamentUpdateDataEvent(TournamentOngoingEventData eventData)
        {
            SetupTimer(eventData.SecondsLeft);
            _model.UpdateTournamentData(eventData, ValidateWidgetInitiated);
        }

		private void HandleTournamentEndedDataEvent(TournamentEndedEventData eventData)
        {
            _model.EndTournament(eventData, ValidateWidgetInitiated);
        }

		private void HandleTournamentWinnerDataEvent(TournamentWinnerEventData eventData)
		{
			// Winner events only report to analytics; they change neither the model nor the
			// widget.
			_analytics.ReportTournamentWinner();
		}

        private void HandleTournamentCooldownDataEvent(TournamentCooldownEventData eventData)
        {
			SetupTimer(eventData.SecondsLeft);
            _model.StartCooldown(eventData, ValidateWidgetInitiated);
        }

		private void SetupTournament(TournamentStartEventData eventData, Action callback)
        {
			_model.StartNewTournament(eventData, callback);
        }

		/// <summary>
		/// Runs as the model's completion callback after the start, ongoing, ended and cooldown
		/// updates, so it is reached repeatedly; the early returns keep it to at most one widget
		/// existing or loading at a time.
		/// </summary>
		private void ValidateWidgetInitiated()
		{
			// Check if we should create a new widget
			if (!_model.ShouldCreateWidget())
				return;

			// Check if there is already a widget
			if (HasWidget())
				return;

			// The event theme is used only when a slot widget asset exists for it; a theme "x"
			// with no TournamentSlotWidget_x asset falls back to "default".
			string themeName = _model.Theme != null && Client.Assets.Manifest.HasClientAsset(ASSET_PREFIX_SLOT_WIDGET_NAME.Formato(_model.Theme)) ? _model.Theme : ASSET_DEFAULT_THEME;

			CreateWidget(themeName);
		}

		private bool HasWidget()
		{
			return _widget != null || _isCreatingWidget;
		}

        /// <summary>
        /// Also entered from OnWidgetCreationError for the default-theme retry, which is why the
        /// model is checked again here.
        /// </summary>
        private void CreateWidget(string themeName)
        {
			// Check again if we should create a widget, if we don't it means the tournament has ended
			if (!_model.ShouldCreateWidget())
                return;

            string widgetName = ASSET_PREFIX_SLOT_WIDGET_NAME.Formato(themeName);

            // Check if the asset exists
            if (!Client.Assets.Manifest.HasClientAsset(widgetName))
                return;

            // Set before the asynchronous load so that HasWidget blocks a second load until
            // SetupNewWidget or OnWidgetCreationError clears it; when the asset is missing the
            // method returns before this line and nothing is created.
            _isCreatingWidget = true;

            // The index argument of the success callback is ignored.
            Client.CreateAsset(widgetName, (go, i) => SetupNewWidget(go), (e) => OnWidgetCreationError(e, themeName));
        }

        private void SetupNewWidget(GameObject widgetGO)
        {
			_widget = widgetGO.GetComponent<TournamentsWidget>();
				
			if (!_initialized)
			{
				_widget.DestroyGameObject();
				_widget = null;
				return;
			}

			_widget.WidgetClicked += WidgetClickedEvent;
			_widget.OnTournamentStarted += TournamentStartedEvent;
			_widget.OnWidgetStateSet += WidgetPanelStateEvent;

			// The widget opens on creation only when the config allows it and it is created during
			// a slot load; clearing _slotLoad afterwards keeps a later widget in the same load
			// from opening.
			_widget.Setup(_model, ConfigData.OpenOnSlotLoad && _slotLoad);
			_layoutController.AddWidget(_widget.GetComponent<F88PrioritizedWidget>(), FEATURE_NAME, 0);

			_isCreatingWidget = false;
			_slotLoad = false;
        }

		/// <summary>
		/// Clears the loading flag and retries once with the default theme; if the default asset
		/// itself fails, themeName equals the default and the chain stops.
		/// </summary>
		private void OnWidgetCreationError(Exception e, string themeName)
        {
            _isCreatingWidget = false;

            Client.Crittercism.LeaveBreadcrumb(LOG_FORMAT.Formato(FEATURE_NAME, "Failed to load widget asset \"{0}\"".Formato(ASSET_PREFIX_SLOT_WIDGET_NAME.Formato(themeName))));
            
			string message = "[TournamentsController] OnWidgetCreationError, errorCode = {0}, message: {1}".Formato(
				22,
				e.Message);

			F88LoggingUtil.DebugLog("TournamentsController", "OnWidgetCreationError", 
            	"Error_creating_widget_{0}".Formato(22),
            	new Exception(message), string.Empty);

            // Try to create the default widget
            if (themeName != ASSET_DEFAULT_THEME)
                CreateWidget(ASSET_DEFAULT_THEME);
        }

		/// <summary>
		/// Unloading a slot removes the widget; a new one is created only when a later model update
		/// runs ValidateWidgetInitiated.
		/// </summary>
		private void OnSlotUnloadStarted(SlotGameState.UnloadStarted eventData)
		{
			DestroyWidget();
		}

		private void OnSlotLoadStarted(SlotGameState.LoadStarted eventData)
		{
			_slotLoad = true;
		}

		private void OnSlotLoadCompleted(SlotGameState.LoadCompleted eventData)
		{
			_slotLoad = false;
		}

        private void WidgetClickedEvent(string status, string buttonName)
        {
            _analytics.ReportWidgetClicked(status, buttonName);
        }

        private void WidgetPanelStateEvent(string status, bool isOpened)
        {
            _analytics.ReportWidgetPanelState(status, isOpened);
        }

        private void TournamentStartedEvent(string status)
        {
            _analytics.ReportTournamentStarted(status);
        }

        /// <summary>
        /// Clearing the stored token makes SetupTimer create a fresh timer next time; the model is
        /// then put into its calculating state and a poll is requested.
        /// </summary>
        private void OnTournamentTimeEnd(string token)
        {
            _timerToken = string.Empty;

            if (_model == null)
                return;

            _model.StartCalculating();
            Client.PollingService.SendPollRequest();
        }

        /// <summary>
        /// Non-positive values are ignored and leave any running timer as it is. A timer that still
        /// exists has its end time moved rather than being replaced, so the model keeps the same
        /// token. Otherwise a new timer in the HoursMinutesSecondsPadded format is created and
        /// started, with OnTournamentTimeEnd as its completion callback.
        /// </summary>
        private void SetupTimer(long secondsLeft)
        {
            if (secondsLeft <= 0)
                return;

            if (!_timerToken.IsNothing() && Client.TimerManager.TimerTokenExists(_timerToken))
            {
                Client.TimerManager.UpdateTimerEndTime(_timerToken, secondsLeft);
            }
            else
            {
				_timerToken = Client.TimerManager.CreateTimer(secondsLeft, eTimeFormatType.HoursMinutesSecondsPadded, null, OnTournamentTimeEnd);
                Client.TimerManager.StartTimer(_timerToken);
            }

            _model.UpdateTimerToken(_timerToken);
        }
    }
}
