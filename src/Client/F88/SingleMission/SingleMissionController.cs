/*
 * Runs the single-mission feature on the client. After login it stores the mission config, and on
 * the first feature data it builds the model and analytics and subscribes to lobby, slot, bet and
 * spin events. Each batch of server events is parsed into typed objects, queued, and drained by
 * one coroutine that passes each event to the model and waits for its completion callback before
 * taking the next. Start, ongoing, progress and switch events also create or extend a countdown
 * timer whose expiry ends the mission, and start and ongoing events load the widget prefab into
 * the layout when none exists. Ending a mission gives OnFeatureDispose to the model as its
 * callback, and that method cancels pending loads, stops the coroutine, removes the widget and
 * listeners, and resets the controller so the next feature data initialises it again.
 */
using RENNOTIA.Client.F88.Config;
using RENNOTIA.Client.F88.Feature;
using RENNOTIA.Client.F88.Layout;
using RENNOTIA.Foundation.Slot;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.F88.SingleMission
{
    public class SingleMissionController : F88BaseFeatureController<SingleMissionFeatureData> 
    {
        /// <summary>
        /// Fallback prefab, used when the manifest lacks the requested one and as the last retry
        /// after a load error; GetWidgetTheme also compares against it.
        /// </summary>
        public const string ASSET_DEFAULT_WIDGET_PREFAB = "SingleMissionWidget";
        public const string WIDGET_ERROR_MESSAGE = "SingleMissionWidget component not existing in game object";

        /// <summary>
        /// Theme name reported by GetWidgetTheme when the mission uses the fallback prefab.
        /// </summary>
        private const string WIDGET_DEFAULT_THEME = "default";

        private const string LOGS_ASSET_REQUEST_CANCELLED_FORMAT = "[SingleMission] - Asset request '{0}' has cancelled";

        private SingleMissionModel _model;
        private SingleMissionWidget _widget;
        private SingleMissionAnalytics _analytics;

        private readonly LayoutController _layoutController;

        /// <summary>
        /// True from the first feature data until dispose; it keeps InitMembers and
        /// RegisterListeners from running twice and tells the post-login popup handler whether
        /// _model exists.
        /// </summary>
        private bool _isInitiated;

        /// <summary>
        /// Replaced on every login response; InitMembers gives the model whatever value is held at
        /// that moment.
        /// </summary>
        private SingleMissionConfigData _configData;

        /// <summary>
        /// Parsed events waiting for ProcessEventQueue, shared across batches; set to null on
        /// dispose.
        /// </summary>
        private Queue<BaseSingleMissionEventData> _eventQueue;

        private Coroutine _processQueueCoroutine;

        /// <summary>
        /// Token of the mission countdown, kept across events so SetupTimer can extend the same
        /// timer rather than create a new one.
        /// </summary>
        private string _timerToken;

        /// <summary>
        /// True while a widget prefab load is in flight, so ShouldCreateSingleMissionWidget refuses
        /// to start a second load.
        /// </summary>
        private bool _isCreatingWidget;
        /// <summary>
        /// Pending load, kept so dispose can cancel it and name it in the breadcrumb; both the
        /// success and the error handler clear it.
        /// </summary>
        private SGAssetServiceLoadRequest _assetRequest;

        public SingleMissionController(IF88Client client, LayoutController layoutCtrl) : base(client) 
        {
            _layoutController = layoutCtrl;
            // This is the only subscription made in the constructor, and only OnFeatureDispose
            // removes it.
            Client.Add<F88LoginResponse>(OnLoginResponse);
        }

        #region Private Methods
        /// <summary>
        /// These handlers use _model without null checks, so they are registered only from
        /// OnFeatureDataReceived, after InitMembers.
        /// </summary>
        private void RegisterListeners()
        {
            Client.Add<LobbyGameState.LoadCompleted>(OnLobbyLoadComplete);
            Client.Add<SlotGameState.LoadCompleted>(OnSlotLoadComplete);
            Client.Add<LobbyGameState.UnloadCompleted>(OnLobbyUnloadCompleted);
            Client.Add<SlotGameState.UnloadStarted>(OnSlotUnloadStarted);
            Client.Slots.Interface.OnTotalBetUpdated.AddListener(OnBetChanged);
            Client.Slots.Interface.OnSpinStarted.AddListener(OnSpinStarted);
            Client.Slots.Interface.OnSpinSubmitted.AddListener(OnSpinEnded);
        }

        private void InitMembers()
        {
            _model = new SingleMissionModel(Client, _configData);
            _analytics = new SingleMissionAnalytics(Client, _model);
            _eventQueue = new Queue<BaseSingleMissionEventData>();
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

        /// <summary>
        /// Also removes both one-shot popup handlers, in case the feature ends while one of them is
        /// still waiting.
        /// </summary>
        private void UnregisterListeners()
        {
            Client.Remove<LobbyGameState.LoadCompleted>(OnLobbyLoadComplete);
            Client.Remove<SlotGameState.LoadCompleted>(OnSlotLoadComplete);
            Client.Remove<F88CompletedShowingPopupsEvent>(OnPopupsCompletedEventPostLogin);
            Client.Remove<F88CompletedShowingPopupsEvent>(OnPopupsCompletedEventPostSlot);
            Client.Remove<LobbyGameState.UnloadCompleted>(OnLobbyUnloadCompleted);
            Client.Remove<SlotGameState.UnloadStarted>(OnSlotUnloadStarted);
            Client.Slots.Interface.OnTotalBetUpdated.RemoveListener(OnBetChanged);
            Client.Slots.Interface.OnSpinStarted.RemoveListener(OnSpinStarted);
            Client.Slots.Interface.OnSpinSubmitted.RemoveListener(OnSpinEnded);
        }

        #region Overrides
        protected override void OnFeatureDispose()
        {
            Client.Remove<F88LoginResponse>(OnLoginResponse);

            // A pending widget load is cancelled and logged, and the creating flag is reset along
            // with it.
            if (_assetRequest != null)
            {
                Client.Crittercism.CallLeaveBreadcrumb(LOGS_ASSET_REQUEST_CANCELLED_FORMAT.Formato(_assetRequest.name), eActionSourceType.Service);
                _assetRequest.Cancel();
                _assetRequest = null;
                _isCreatingWidget = false;
            }

            // The coroutine is stopped and its reference cleared, so the next batch starts a new one.
            if (_processQueueCoroutine != null)
            {
                Client.StopCoroutine(_processQueueCoroutine);
                _processQueueCoroutine = null;
            }

            // The coroutine is stopped before DisposeMembers sets _eventQueue to null, because
            // ProcessEventQueue reads that queue on every pass.
            DestroyWidget();

            UnregisterListeners();

            DisposeMembers();

            // Lets the next feature data run InitMembers and RegisterListeners again.
            _isInitiated = false;
        }

        /// <summary>
        /// Does nothing without a widget. It is called on lobby unload, at the start of slot
        /// unload, before every CreateWidget and on dispose, and it also clears _isCreatingWidget.
        /// </summary>
        private void DestroyWidget()
        {
            if (_widget == null)
            {
                return;
            }

            // The widget leaves the layout and loses its click subscription before its game object
            // is destroyed.
            _layoutController.RemoveWidget(_widget.GetComponent<F88PrioritizedWidget>());
            _isCreatingWidget = false;
            _widget.WidgetClicked -= WidgetClickedEvent;
            _widget.DestroyGameObject();
            _widget = null;
        }

        protected override void OnFeatureDataReceived(SingleMissionFeatureData eventData)
        {
            // Model, analytics, queue and listeners are built lazily on the first batch, not in
            // the constructor.
            if (!_isInitiated)
            {
                InitMembers();
                RegisterListeners();

                _isInitiated = true;
            }

            // An empty batch only leaves a breadcrumb, and any coroutine already draining the
            // queue keeps running.
            if (eventData.EventQueue == null || eventData.EventQueue.Length <= 0)
            {
                string errorMessage = "[SingleMission] Got empty or null event queue.";
                Client.Crittercism.CallLeaveBreadcrumb(errorMessage, eActionSourceType.Service);
                return;
            }

            for (int i = 0; i < eventData.EventQueue.Length; i++)
            {
                FeatureEvent data = eventData.EventQueue[i];

                // Each event is parsed on its own, so a malformed one is logged and dropped while
                // the rest of the batch is still queued.
                try
                {
                    BaseSingleMissionEventData parsedEvent = SingleMissionEventFactory.ParseEvent(data);

                    if (parsedEvent == null)
                    {
                        // ParseEvent returns null for an unknown event type; throwing here sends
                        // that case to the same log path as a payload that fails to parse.
                        throw new Exception("Got null parsed event");
                    }

                    _eventQueue.Enqueue(parsedEvent);
                }
                catch (Exception exc)
                {
                    Exception excForCrit = new Exception("[SingleMission] Error parsing event:\nType: {0}\nPayload: {1}\nExc: {2}".Formato(data.EventType, data.Payload.ToString(), exc.ToString()));
                    Client.Crittercism.CallLogHandledException(excForCrit);
                }
            }

            // A new batch replaces the running coroutine, so only one drains the queue and an event
            // whose handler never calls back does not hold up the new ones.
            if (_processQueueCoroutine != null)
            {
                Client.StopCoroutine(_processQueueCoroutine);
            }

            // Events the stopped run had not yet dequeued stay in the shared queue, so the new run
            // handles them first and then the events just added.
            _processQueueCoroutine = Client.StartCoroutine(ProcessEventQueue());
        }

        /// <summary>
        /// Takes one event at a time, calls its handler with a callback that sets a local flag, and
        /// yields until that flag is set.
        /// </summary>
        private IEnumerator ProcessEventQueue()
        {
            while (_eventQueue.Count > 0)
            {
                bool finished = false;

                BaseSingleMissionEventData currentEvent = _eventQueue.Dequeue();
                // ParseEvent only builds objects for these six types, so every dequeued event
                // matches a case.
                switch (currentEvent.EventType)
                {
                    case SingleMissionEventFactory.EVENT_MISSION_START:
                        {
                            // A mission start is reported to analytics only once the model signals
                            // that the setup is done; the ongoing case below reports nothing.
                            HandleMissionDataEvent(currentEvent as MissionEventData, () => 
                            {
                                finished = true;
                                _analytics.ReportMissionStarted();
                            });
                        }
                        break;
                    case SingleMissionEventFactory.EVENT_MISSION_ONGOING:
                        {
                            HandleMissionDataEvent(currentEvent as MissionEventData, () => 
                            {
                                finished = true;
                            });
                        }
                        break;
                    case SingleMissionEventFactory.EVENT_MISSION_PROGRESS_UPDATE:
                        {
                            HandleMissionProgressEvent(currentEvent as MissionProgressEventData, () =>
                            {
                                finished = true;
                            });
                            break;
                        }
                    case SingleMissionEventFactory.EVENT_MISSION_COMPLETED:
                        {
                            HandleMissionCompletedEvent(currentEvent as MissionCompletedEventData, () =>
                            {
                                finished = true;
                            });
                            break;
                        }
                    case SingleMissionEventFactory.EVENT_MISSION_END:
                        {
                            HandleMissionEndEvent(currentEvent as MissionEndEventData, () => 
                            {
                                finished = true;
                            });
                            break;
                        }
                    case SingleMissionEventFactory.EVENT_MISSION_SWITCH:
                        {
                            HandleMissionSwitchEvent(currentEvent as MissionSwitchEventData, () => 
                            {
                                finished = true;
                            });
                            break;
                        }
                }

                // The coroutine resumes only after the handler's callback has run, so a later
                // event never starts while an earlier one is unfinished.
                yield return new WaitUntil(() => finished);
            }

            // Cleared on a normal finish, so dispose and the next batch see that nothing is
            // running.
            _processQueueCoroutine = null;
        }

        private void HandleMissionDataEvent(MissionEventData eventData, Action callback)
        {
            // The timer is set up first because SetupNewWidget reads the seconds left from
            // _timerToken when it places the widget in the layout.
            SetupTimer(eventData);

            if (ShouldCreateSingleMissionWidget())
            {
                // Mission setup and widget-init analytics wait for the load; the load callback
                // also runs when no widget could be made, so the event still completes.
                CreateWidget(eventData.PrefabAsset, () => 
                {
                    SetupMission(eventData, callback);
                    _analytics.ReportWidgetInit();
                });
            }
            else
            {
                // When a widget already exists, a load is in progress or the layout view is
                // missing, the mission is set up at once without a new widget.
                SetupMission(eventData, callback);
            }
        }

        private void SetupMission(MissionEventData eventData, Action callback)
        {
            _model.SetupNewMission(eventData, callback);
        }

        private void HandleMissionProgressEvent(MissionProgressEventData eventData, Action callback)
        {
            // A progress update can carry a new seconds-left value, so the countdown is extended
            // here as well.
            SetupTimer(eventData);

            _model.UpdateMissionProgress(eventData, callback);
        }

        private void HandleMissionCompletedEvent(MissionCompletedEventData eventData, Action callback)
        {
            _model.CompleteMission(eventData, callback);

            // Completion is reported right away, without waiting for the model's callback.
            _analytics.ReportMissionCompleted();
        }

        private void HandleMissionEndEvent(MissionEndEventData eventData, Action callback)
        {
            // The queue callback is not passed on; the model gets OnFeatureDispose instead, which
            // stops this coroutine and tears the feature down when invoked.
            _model.EndMission(OnFeatureDispose);
        }

        private void HandleMissionSwitchEvent(MissionSwitchEventData eventData, Action callback)
        {
            // A switch keeps the current widget and only refreshes the timer and the model.
            SetupTimer(eventData);

            _model.SwitchMission(eventData, callback);

            _analytics.ReportMissionStarted();
        }

        #endregion // overrides

        #region Event Handlers
        private void OnLoginResponse(F88LoginResponse response)
        {
            // Stored before any feature data is handled, so InitMembers can pass it to the model.
            _configData = response.Config.SingleMission;

            // A one-shot handler that removes itself when popups finish; each login adds it again.
            Client.Add<F88CompletedShowingPopupsEvent>(OnPopupsCompletedEventPostLogin);
        }

        private void OnPopupsCompletedEventPostLogin(F88CompletedShowingPopupsEvent eventData)
        {
            Client.Remove<F88CompletedShowingPopupsEvent>(OnPopupsCompletedEventPostLogin);

            // Before the first feature data there is no model, so the event is consumed and
            // ignored.
            if (_isInitiated)
            {
                _model.FinishedShowingPopupsInLobby();
            }
        }

        private void OnLobbyLoadComplete(LobbyGameState.LoadCompleted eventData)
        {
            _model.LobbyLoadFinished();
        }

        private void OnLobbyUnloadCompleted(LobbyGameState.UnloadCompleted eventData)
        {
            DestroyWidget();
        }

        private void OnSlotLoadComplete(SlotGameState.LoadCompleted eventData)
        {
            // The model decides whether a widget belongs in this slot and supplies its prefab.
            if (_model.ShouldCreateWidget())
            {
                CreateWidget(_model.PrefabAsset, () => 
                {
                    // The load callback also runs when the prefab had no widget component or every
                    // load failed, so the rest is skipped without a widget.
                    if (_widget == null)
                    {
                        return;
                    }

                    // The handler is added before the popup wait is requested, so it is in place
                    // whenever the completion event is raised.
                    Client.Add<F88CompletedShowingPopupsEvent>(OnPopupsCompletedEventPostSlot);

                    Client.PopupManager.WaitForPopups();

                    _widget.UpdateWidgetData();
                });
            }

            // This runs immediately and does not wait for the widget load started above.
            _model.SlotLoadFinished();
        }

        private void OnPopupsCompletedEventPostSlot(F88CompletedShowingPopupsEvent eventData)
        {
            Client.Remove<F88CompletedShowingPopupsEvent>(OnPopupsCompletedEventPostSlot);

            _model.FinishedShowingPopupsInSlot();
        }

        private void OnSlotUnloadStarted(SlotGameState.UnloadStarted eventData)
        {
            DestroyWidget();
        }

        private void OnBetChanged(long newTotalBet)
        {
            _model.BetChanged(newTotalBet);
        }

        private void OnSpinStarted(SlotEventSpinStarted eventData)
        {
            // Widget input is locked from spin start until the spin is submitted.
            if (_widget != null)
            {
                _widget.SetInputLocking(true);
            }
        }

        private void OnSpinEnded(bool spinSubmitted)
        {
            if (_widget != null)
            {
                _widget.SetInputLocking(false);
            }
        }

        private void OnFeatureTimeout(string token)
        {
            // The timer can expire after the feature has already been disposed, and by then _model
            // is null.
            if (_model == null) { return; }

            _model.EndMission(OnFeatureDispose);
        }

        private void WidgetClickedEvent()
        {
            _analytics.ReportWidgetClicked();
        }
        #endregion // event handlers 

        #region Helpers

        /// <summary>
        /// Reuses the current countdown when a token is held and the timer manager still knows it,
        /// and otherwise creates one that calls OnFeatureTimeout on expiry.
        /// </summary>
        private void SetupTimer(BaseSingleMissionEventData eventData)
        {
            if (!_timerToken.IsNothing() && Client.TimerManager.TimerTokenExists(_timerToken))
            {
                Client.TimerManager.UpdateTimerEndTime(_timerToken, eventData.SecondsLeft);
            }
            else
            {
                _timerToken = Client.TimerManager.CreateTimer(eventData.SecondsLeft, eTimeFormatType.HoursMinutesSecondsPadded, null, OnFeatureTimeout);
            }

            // Both paths start the timer, and the model receives the token so the widget and
            // GetTimer read the same countdown.
            Client.TimerManager.StartTimer(_timerToken);
            _model.UpdateTimerToken(_timerToken);
        }

        private bool ShouldCreateSingleMissionWidget()
        {
            // Needs no widget, no load in flight and a created layout view.
            return _widget == null && !_isCreatingWidget && _layoutController.IsLayoutViewCreated();
        }

        private void CreateWidget(string prefabName, Action callback)
        {
            // Any old widget is removed first; this also resets _isCreatingWidget before it is set
            // again below.
            DestroyWidget();

            // A prefab missing from the manifest is replaced by the default before any request is
            // made.
            if (!Client.Assets.Manifest.HasClientAsset(prefabName))
            {
                prefabName = ASSET_DEFAULT_WIDGET_PREFAB;
            }

            _isCreatingWidget = true;
            _assetRequest = Client.CreateAsset(prefabName,
                (go, i) =>
                {
                    SetupNewWidget(go, i, callback);
                },
                (error) =>
                {
                    OnWidgetCreationError(error, prefabName, callback);
                });

            // Name used in the breadcrumb if dispose cancels this request.
            _assetRequest.name = "Single mission widget";
        }

        private void SetupNewWidget(GameObject widgetGO, int instanceCount, Action callback)
        {
            // The request has finished, so dispose no longer has anything to cancel.
            _assetRequest = null;
            _widget = widgetGO.GetComponent<SingleMissionWidget>();
            // Clears _isCreatingWidget and runs the callback without a widget, so the queued event
            // still finishes.
            if (_widget == null)
            {
                Client.Crittercism.CallLogHandledException(new Exception(WIDGET_ERROR_MESSAGE));
                _isCreatingWidget = false;
                if (callback != null)
                {
                    callback();
                }
                return;
            }

            _widget.WidgetClicked += WidgetClickedEvent;

            _widget.Setup(_model);

            // Reads the countdown set up by the handler before the load, and passes it to the
            // layout along with the widget.
            long timeLeft = Client.TimerManager.GetTimerSecondsLeft(_timerToken);

            _layoutController.AddWidget(widgetGO.GetComponent<F88PrioritizedWidget>(), "SingleMission", timeLeft);
            _isCreatingWidget = false;

            if (callback != null)
            {
                callback();
            }
        }

        /// <summary>
        /// Retries once with the default prefab; if the default prefab fails, the callback runs
        /// without a widget.
        /// </summary>
        private void OnWidgetCreationError(Exception e, string prefabName, Action callback)
        {
            // Load state is cleared so that the retry below starts from a clean slate.
            _assetRequest = null;
            _isCreatingWidget = false;
            Client.Crittercism.LeaveBreadcrumb("[SingleMission] Failed to load widget asset \"{0}\"".Formato(prefabName));
            string loggingMessage = "SingleMission Controller, OnWidgetCreationError, errorCode = {0}, message: {1}".Formato(22, e.Message);
            Exception excForLog = new Exception(loggingMessage);
            F88LoggingUtil.DebugLog("F88SingleMissionController",
                                        "OnWidgetCreationError",
                                        "Error_creating_widget_{0}".Formato(22),
                                        excForLog,
                                        string.Empty);

            // Example: prefab "A" fails, so the default prefab is requested; if the default then
            // fails, prefabName equals the default and the callback runs without a widget.
            if (prefabName != ASSET_DEFAULT_WIDGET_PREFAB)
            {
                CreateWidget(ASSET_DEFAULT_WIDGET_PREFAB, callback);
            }
            else if (callback != null)
            {
                callback();
            }
        }

        #endregion // helpers

        #endregion // Private Methods

        #region Public Methods
        /// <summary>
        /// Each public getter returns null before the first feature data and after dispose, when
        /// the model or analytics is gone.
        /// </summary>
        public string GetMissionUniqueId() 
        {
            return _analytics == null ? null : _analytics.UniqueID; 
        }

        public double? GetMissionProgress() 
        {
            return _model == null ? null : _model.GetMissionProgress();
        }

        public string GetTrigger() 
        {
            return _analytics == null ? null : _analytics.GetTrigger(); 
        }

        public string GetMissionType() 
        {
            return _model == null ? null : _model.MissionType; 
        }

        public string GetSetID() 
        {
            return _model == null ? null : _model.MissionSetID.ToString(); 
        }

        public string GetMissionID() 
        {
            return _model == null ? null : _model.MissionID.ToString(); 
        }

        public string GetMissionTarget() 
        { 
            return _model == null ? null : _model.MissionTarget.ToString(); 
        }

        public string GetToolTipTitle() 
        { 
            return _model == null ? null : _model.TooltipTitle; 
        }

        public string GetToolTipText() 
        { 
            return _model == null ? null : _model.TooltipText; 
        }

        public string GetTimer() 
        { 
            // Uses the F88Client.Instance timer manager with the model's stored token rather than
            // this controller's Client.
            return _model == null ? null : F88Client.Instance.TimerManager.GetTimerTimeLeft(_model.TimerToken); 
        }

        public string GetTargetLoaction() 
        { 
            return _analytics == null ? null : _analytics.GetTaskLocation(); 
        }

        public string GetReward() 
        { 
            return _model == null ? null : _model.CoinRewardNoCents.ToString(); 
        }

        public string GetWidgetTheme() 
        { 
            // Example: PrefabAsset "SingleMissionWidget" gives "default", and any other prefab
            // name is returned as it is.
            return _model == null ? null : _model.PrefabAsset != ASSET_DEFAULT_WIDGET_PREFAB ? _model.PrefabAsset : WIDGET_DEFAULT_THEME;
        }

        public string GetMissionQueue() 
        { 
            return _model == null ? null : (_model.MultipleMissionQueue.ToString()); 
        }
        #endregion // Public Methods
    }
}
