/*
 * Runs a slot-event feature on the client. A login response supplies the config, and server
 * feature data then builds a model and an analytics object. From these the controller builds two
 * pieces of UI from assets: an in-slot mission widget and a lobby bottom-bar button. It also shows
 * info popups. Game-state changes, spin and bet events, and model events (new, unlocked, ended)
 * decide when that UI is created, refreshed or torn down. Asset creation is asynchronous, so the
 * creating flags block duplicate requests and the load requests are kept so disposal can cancel
 * them. When the model reports no events left, the feature disposes itself and is rebuilt from the
 * next feature data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.F88.SlotEvents
{
    public class SlotEventsController : F88BaseFeatureController<SlotEventsFeatureData>
    {
        /// <summary>
        /// Tag searched in the scene to find the parent transform for the lobby button.
        /// </summary>
        private const string TAG_LOBBY_BUTTON_PARENT = "BottomBarRightButton";
        private const string LOGS_CLASS_NAME = nameof(SlotEventsController);
        private const string LOGS_FEATURE_NAME = "SlotEvents";
        private const string LAYOUT_CATEGORY_NAME = "SlotEvents";
        private const string LOC_BOTTOM_BAR_BUTTON = "bottom_bar_button";
        private const string LOC_SLOT_POPUP = "slot_event_popup";
        private const string BUTTON_DISMISS = "dismiss";
        /// <summary>
        /// Filled with the slot ID to name a gate asset that is preloaded when a new event arrives.
        /// </summary>
        private const string MANTLE_GATE_FORMAT = "SlotGateMantle_{0}";
        /// <summary>
        /// Log keys; the ones holding {0} are filled through Formato with an asset name or ID.
        /// </summary>
        private const string LOG_WIDGET_ASSET_NOT_EXIST = "creating_default_asset_because_widget_Asset_not_exists_in_client_{0}";
		private const string LOG_FAILED_LOAD_LOBBY_BUTTON_ASSET = "creating_default_asset_because_bottom_bar_Asset_not_exists_in_client_{0}";
		private const string LOG_LOAD_DEFAULT_LOBBY_BUTTON_ASSET = "creating_default_asset_after_error_loading_asset_{0}";
        private const string LOG_EXCEPTION_FEATURE_DATA = "Got exception handling feature event data\n{0}";
		private const string LOG_ERROR_LOADING_MISSION_ASSETS = "Failed to load button asset {0}";
		private const string LOG_ERROR_FEATURE_DATA = "Got_exception_handling_feature_event_data";
		private const string LOG_ERROR_LOADING_SLOT_ASSET = "SlotEvents_Error_load_asset";
		private const string LOG_ERROR_CREATING_WIDGET = "Error_creating_widget";
        private const string LOG_GO_TO_SLOT = "go_to_slot_{0}";
		private const string LOG_GO_TO_LOBBY = "go_to_lobby_{0}";
		private const string LOG_GO_TO_UPDATE_LINK = "update_URL_clicked";
		private const string UNKNOWN_ACTION_MESSAGE = "Unknown_action_type_occurs";

		#region Private Members

        /// <summary>
        /// True once the model and analytics exist and listeners are registered; handlers that
        /// dereference _model rely on it or on those listeners being active.
        /// </summary>
        private      bool                _isInitialized;
        private      LayoutController    _layoutController;            
        private      SlotEventsConfigData _configData;
        private      SlotEventsModel     _model;
        private      SlotEventsAnalytics _analytics;
        private      SlotEventsWidget    _widget;
        private      SlotEventsLobbyButton _lobbyButton;
        /// <summary>
        /// True from the moment a CreateAsset request is issued until its success or error callback
        /// runs; stops a second widget request in between.
        /// </summary>
        private      bool                _isCreatingWidget;
        private      bool                _isCreatingButton;
		/// <summary>
		/// Kept only while a request is in flight so OnFeatureDispose can cancel it; each callback
		/// clears it.
		/// </summary>
		private      SGAssetServiceLoadRequest _widgetAssetRequest;
		private      SGAssetServiceLoadRequest _buttonAssetRequest;

        #endregion

        #region F88BaseFeatureController Methods

        /// <summary>
        /// Only the login listener is added here; everything else waits for InitializeFeature,
        /// which needs the config that login delivers.
        /// </summary>
        public SlotEventsController(IF88Client client,LayoutController layoutControler) : base(client)
        {
            _layoutController = layoutControler;
            Client.Add<F88LoginResponse>(HandleLoginResponse);
        }

        /// <summary>
        /// Teardown order: drop listeners first, then remove UI at once without exit animations,
        /// dispose model and analytics, and cancel pending asset requests. The creating flags are
        /// reset with each cancel so a later initialization is not blocked.
        /// </summary>
        protected override void OnFeatureDispose()
        {
            UnregisterListeners();
            DestroyMissionWidget(-1, true);
            DestroyLobbyButton(true);

            if (_model != null)
            {
                _model.Dispose();
                _model = null;
            }

            if(_analytics != null)
            {
                _analytics.Dispose();
                _analytics = null;
            }

            // Cleared so the next OnFeatureDataReceived runs InitializeFeature again.
            _isInitialized  = false;

			if(_buttonAssetRequest != null)
			{
				_buttonAssetRequest.Cancel();
				_buttonAssetRequest = null;
				_isCreatingButton = false;
			}

			if(_widgetAssetRequest != null)
			{
				_widgetAssetRequest.Cancel();
				_widgetAssetRequest = null;
				_isCreatingWidget = false;
			}

        }

        /// <summary>
        /// The model must exist before RegisterListeners, because that method subscribes to the
        /// model's events.
        /// </summary>
        private void InitializeFeature()
        {
            _model = new SlotEventsModel(_configData, Client.TimerManager, Client.LobbyManager);
            _analytics = new SlotEventsAnalytics( _model, Client );

            RegisterListeners();

            _isInitialized = true;
        }

        private void RegisterListeners()
        {
            Client.Add<LobbyGameState.UnloadCompleted>(HandleLobbyUnloadCompleted);
            Client.Add<SlotGameState.LoadCompleted>(HandleSlotLoadCompleted);
            Client.Add<SlotGameState.UnloadStarted>(HandleSlotUnloadStarted);
            Client.Slots.Interface.OnSpinStarted.AddListener(HandleSpinStarted);
            Client.Slots.Interface.OnSpinSubmitted.AddListener(HandleSpinSubmitted);
            Client.Slots.Interface.OnTotalBetUpdated.AddListener(HandleBetChangedEvent);
            _model.OnEndSlotEvent += HandleSlotEventEnded;
            _model.OnNewSlotEvent += HandleNewSlotEvent;
            _model.OnUnlockedSlotEvent += HandleSlotUnlockedEvent;
            _model.OnUnlockedOnPathSlotEvent += HandleSlotUnlockedOnPathEvent;
        }

        private void UnregisterListeners()
        {
            // Also removes the login and one-shot post-login listeners, so after a dispose a later
            // login response no longer updates _configData.
            Client.Remove<F88LoginResponse>(HandleLoginResponse);
            Client.Remove<LobbyGameState.LoadCompleted>(HandlePostLoginLobbyLoad);
            Client.Remove<LobbyGameState.UnloadCompleted>(HandleLobbyUnloadCompleted);
            Client.Remove<SlotGameState.LoadCompleted>(HandleSlotLoadCompleted);
            Client.Remove<SlotGameState.UnloadStarted>(HandleSlotUnloadStarted);
            Client.Slots.Interface.OnSpinStarted.RemoveListener(HandleSpinStarted);
            Client.Slots.Interface.OnSpinSubmitted.RemoveListener(HandleSpinSubmitted);
            Client.Slots.Interface.OnTotalBetUpdated.RemoveListener(HandleBetChangedEvent);

            if(_model != null)
            {
                _model.OnEndSlotEvent -= HandleSlotEventEnded;
                _model.OnNewSlotEvent -= HandleNewSlotEvent;
                _model.OnUnlockedSlotEvent -= HandleSlotUnlockedEvent;
                _model.OnUnlockedOnPathSlotEvent -= HandleSlotUnlockedOnPathEvent;
            }
        }

        /// <summary>
        /// Writes "ongoing_objective" as yes or no, and adds the objective type and target only
        /// when the model has a tasked event.
        /// </summary>
        public void GetObjectiveDataAnalyitics(F88AnalyticsEvent analyticsEvent)
        {
            if(_model == null) return;
            ISlotEventData slotEvent = _model.GetTaskedSlotEvent(); 
            if(slotEvent == null){
                analyticsEvent.SetProperty( "ongoing_objective", "no" );
            }else{
                analyticsEvent.SetProperty( "ongoing_objective", "yes" );
                analyticsEvent.SetProperty( "objective", slotEvent.TaskType );
                analyticsEvent.SetProperty( "target", slotEvent.TaskTarget );
            }
        }

        /// <summary>
        /// Returns true only when a model exists and it has no tasked event; false when there is no
        /// model.
        /// </summary>
        public bool GetTaskedSlotEvent()
        {
            return _model != null ? _model.GetTaskedSlotEvent() == null : false;
        }

        /// <summary>
        /// Null when there is no model or no tasked event; otherwise the tasked event's target.
        /// </summary>
        public long? GetTarget()
        {
            long? thishhh = null;
            return _model != null && _model.GetTaskedSlotEvent() != null ? _model.GetTaskedSlotEvent().TaskTarget : thishhh;
        }

        public string GetObjective()
        {
            return _model != null && _model.GetTaskedSlotEvent() != null ? _model.GetTaskedSlotEvent().TaskType : null;
        }

        protected override void OnFeatureDataReceived(SlotEventsFeatureData eventData)
        {
            // Ignored if feature data arrives before a login response has set _configData, or if
            // that response had no SlotEvents config.
            if(_configData == null || !_configData.Enabled)
            {
                return;
            }

            // First valid feature data lazily builds the model; later data only updates it.
            if (!_isInitialized)
            {
                InitializeFeature();
            }

            // Any exception from the update or from starting asset creation is reported and
            // swallowed, so later feature data is still processed.
            try
            {
                _model.UpdateFeatureData(eventData);

                // The widget is only started when no widget exists or is loading, the layout view
                // exists and the model wants one.
                if (IsCreatingWidgetAvailable())
                {
                    int slotID = _model.GetWidgetSlotID();
                    CreateMissionWidget(slotID, _model.GetEventData(slotID).WidgetAsset);
                }

                if (IsCreatingLobbyButtonAvailable())
                {
                    CreateLobbyButton(_model.LobbyButtonPrefabName);
                }
            }
            catch (Exception e)
            {
                Client.Crittercism.CallLogHandledException(new Exception(LOG_EXCEPTION_FEATURE_DATA.Formato(e.Message)));
                F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, nameof(OnFeatureDataReceived), LOG_ERROR_FEATURE_DATA, null, LOGS_FEATURE_NAME);
            }
        }

        #endregion

        #region Listeners

        /// <summary>
        /// The config may be null when the response has no SlotEvents section;
        /// OnFeatureDataReceived then ignores all data.
        /// </summary>
        private void HandleLoginResponse(F88LoginResponse reponseData)
        {
            _configData = reponseData.Config.SlotEvents;
            // Registered on every login response and removed by the handler itself on the first
            // lobby load, so it acts once per login.
            Client.Add<LobbyGameState.LoadCompleted>(HandlePostLoginLobbyLoad);

            if (_configData != null)
            {
                F88LoggingUtil.UpdateFeatureLogStatus(LOGS_FEATURE_NAME, _configData.EnableLogs);
            }
        }

        private void HandlePostLoginLobbyLoad(LobbyGameState.LoadCompleted eventData)
        {
            Client.Remove<LobbyGameState.LoadCompleted>(HandlePostLoginLobbyLoad);

            // Without feature data received before the lobby loads, no login popups are shown.
            if (!_isInitialized) return;

            ISlotEventData[] slotEvents = _model.GetInfoPopupsToShowOnLogin();

            // A null array from the model is treated as empty, so no popups are shown.
            foreach(var slotEvent in slotEvents ?? Enumerable.Empty<ISlotEventData>())
            {
                ShowInfoPopup(slotEvent.SlotID);
            }
        }

        /// <summary>
        /// Leaving the lobby removes the button and also any widget immediately.
        /// </summary>
        private void HandleLobbyUnloadCompleted(LobbyGameState.UnloadCompleted eventData)
        {
            _analytics.OnLobbyUnloaded();
            ClearLobby();
        }

        private void HandleSlotLoadCompleted(SlotGameState.LoadCompleted eventData)
        {
			if (IsCreatingWidgetAvailable())
			{
				int slotID = _model.GetWidgetSlotID();
				CreateMissionWidget(slotID, _model.GetEventData(slotID).WidgetAsset);
			}
        }

        /// <summary>
        /// The widget belongs to a slot screen, so it is removed without animation as the slot
        /// starts unloading.
        /// </summary>
        private void HandleSlotUnloadStarted(SlotGameState.UnloadStarted eventData)
        {
            DestroyMissionWidget(-1, true);
        }

        /// <summary>
        /// Widget input stays locked from spin start until the spin is submitted.
        /// </summary>
        private void HandleSpinStarted(SlotEventSpinStarted eventData)
        {
            if(_widget != null)
            {
                _widget.SetInputLocking(true);
            }
        }

        private void HandleSpinSubmitted(bool spinSubmitted)
        {
            if(_widget != null)
            {
                _widget.SetInputLocking(false);
            }
        }

        /// <summary>
        /// A total-bet change refreshes the widget's estimates; it is ignored when no widget
        /// exists.
        /// </summary>
        private void HandleBetChangedEvent(long newTotalBet)
        {
            if(_widget != null) _widget.UpdateEstimates();
        }

        private void HandleWidgetClicked(int slotID)
        {
            _analytics.ReportWidgetClick(slotID, _model.GetEventData(slotID).IsActiveTask);
            ShowInfoPopup(slotID);
        }

        /// <summary>
        /// An unavailable slot shows the popup instead of navigating; GetPopupType then gives
        /// update unless the event is an active task.
        /// </summary>
        private void HandleBottomBarButtonClicked(int slotID)
        {
            _analytics.ReportLobbyButtonClick(slotID);

            if (!SlotAvailable(slotID))
            {
				F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, nameof(HandleBottomBarButtonClicked), LOG_GO_TO_UPDATE_LINK, null, LOGS_FEATURE_NAME);
                ShowInfoPopup(slotID);
            }
            else
            {
				F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, nameof(HandleBottomBarButtonClicked), LOG_GO_TO_SLOT.Formato(slotID), null, LOGS_FEATURE_NAME);
                Client.GameActionsService.GoToSlot(slotID, LOC_BOTTOM_BAR_BUTTON, null, _analytics.GetSlotEventAdditionalData(_model.GetEventData(slotID)));
            }
        }

        private void HandleInfoPopupImpressionCallback(int slotID, string impression, SlotEventsInfoPopup.ePopupType popupType)
        {
            _analytics.ReportInfoPopupImpression(slotID, impression, popupType.ToString());
        }

        /// <summary>
        /// Analytics for the click are reported first, even for the dismiss button and when the
        /// config is missing.
        /// </summary>
        private void HandleInfoPopupButtonClicked(int slotID, string impression, string button, SlotEventsInfoPopup.ePopupType popupType)
        {
            _analytics.ReportInfoPopupClick(slotID, impression, button, popupType.ToString());

            if (_configData == null) return;

            if(button == BUTTON_DISMISS)
            {
                return;
            }

            switch (popupType)
            {
                case SlotEventsInfoPopup.ePopupType.update:
                    HandleUpdateMode();
                  break;

                case SlotEventsInfoPopup.ePopupType.info:
                case SlotEventsInfoPopup.ePopupType.unlocked:
                case SlotEventsInfoPopup.ePopupType.feature:
                    HandleGoToSlot(slotID, impression);
                    break;

                default:
					F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, nameof(HandleInfoPopupButtonClicked), UNKNOWN_ACTION_MESSAGE, null, LOGS_FEATURE_NAME);
                    break;
            }
        }

        private void HandleUpdateMode()
        {
			F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, nameof(HandleInfoPopupButtonClicked), LOG_GO_TO_UPDATE_LINK, null, LOGS_FEATURE_NAME);
            Client.GameActionsService.GoToMarket();
        }

        /// <summary>
        /// With direct-to-slot on, navigation happens only when the event is not an active task.
        /// Otherwise the slot is mapped to its lobby, and a slot with no lobby entry does nothing.
        /// </summary>
        private void HandleGoToSlot(int slotID, string impression)
        {
            if (_configData.DirectToSlotEnabled)
            {
                var slot = _model.GetEventData(slotID);
                if (!slot.IsActiveTask){
                    F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, nameof(HandleInfoPopupButtonClicked), LOG_GO_TO_SLOT.Formato(slotID), null, LOGS_FEATURE_NAME);
                    Client.GameActionsService.GoToSlot(slotID, LOC_SLOT_POPUP, null, _analytics.GetSlotEventAdditionalData(_model.GetEventData(slotID)));
                }
            }
            else
            {
                int lobbyID;
                if (Client.LobbyManager.GameToLobbyID.TryGetValue(slotID, out lobbyID))
                {
                    F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, nameof(HandleBottomBarButtonClicked), LOG_GO_TO_LOBBY.Formato(lobbyID), null, LOGS_FEATURE_NAME);
                    // Boot data for the lobby load carries the origin, a popup flag and the
                    // impression ID from the popup.
                    var bootdata = new Dictionary<string, object>();
                    bootdata.Add("origin", LOC_BOTTOM_BAR_BUTTON);
                    bootdata.Add("popup", true);
                    bootdata.Add("impression_id", impression);
                    Client.GameActionsService.GoToLobby(lobbyID, slotID, bootdata, false, true);
                }
            }
        }

        /// <summary>
        /// Unlocks report completion analytics and show the popup for that slot.
        /// </summary>
        private void HandleSlotUnlockedEvent(int slotID)
        {
            // The widget may not exist when an unlock is reported, for example in the lobby.
            if(_widget != null) _widget.UpdateWidgetData();
            _analytics.ReportSlotEventMissionComplete(slotID);
            ShowInfoPopup(slotID);
        }

        /// <summary>
        /// An on-path unlock only refreshes an existing widget; no analytics or popup follow.
        /// </summary>
        private void HandleSlotUnlockedOnPathEvent(int slotID)
        {
            if(_widget != null) _widget.UpdateWidgetData();
        }

        /// <summary>
        /// Reports the new event, tries to create the widget and, in the lobby only, the button,
        /// then preloads the slot's images.
        /// </summary>
        private void HandleNewSlotEvent(int slotID)
        {
            _analytics.ReportSlotEventInit(slotID);

            if (IsCreatingWidgetAvailable())
            {
                int selectedID = _model.GetWidgetSlotID();
                CreateMissionWidget(selectedID, _model.GetEventData(selectedID).WidgetAsset);
            }

            if (Client.IsCurrentState(eGameState.Lobby) && IsCreatingLobbyButtonAvailable())
            {
                CreateLobbyButton(_model.LobbyButtonPrefabName);
            }

            ISlotEventData data = _model.GetEventData(slotID);
            // Default image name, for example slot 7 gives "SlotCircle_7". A non-empty
            // TaskImageAsset replaces it only when the client manifest holds that asset.
            string assetname = SlotEventServerData.SLOT_CIRCLE_FORMAT.Formato(slotID);
            if((!data.TaskImageAsset.IsNothing()) && Client.Assets.Manifest.HasClientAsset(data.TaskImageAsset)){
                assetname = data.TaskImageAsset;
            }
            Client.LoadAsset(assetname, OnSlotAssetLoaded, OnSlotAssetLoadException);
            Client.LoadAsset(MANTLE_GATE_FORMAT.Formato(slotID), OnSlotAssetLoaded, OnSlotAssetLoadException);
        }

        /// <summary>
        /// When the model has no events left, the whole feature is torn down, including its
        /// listeners, and later feature data rebuilds it.
        /// </summary>
        private void HandleSlotEventEnded(int slotID)
        {
            if (_model.GetEventCount() == 0)
            {
                OnFeatureDispose();
                return;
            }

            // Only removes the widget if it shows the ended slot; its exit animation plays first.
            DestroyMissionWidget(slotID);

            if(!_model.ShouldCreateLobbyButton())
            {
                // The button stays while the model still wants one for the remaining events.
                DestroyLobbyButton(true);
            }
        }
      
        #endregion

        #region Slot Event Widget

        /// <summary>
        /// A missing manifest entry falls back to the default widget prefab before loading, so the
        /// request targets an asset the client has.
        /// </summary>
        private void CreateMissionWidget(int slotID, string assetName)
        {
            if (_isCreatingWidget) return;

            if (!Client.Assets.Manifest.HasClientAsset(assetName))
            {
				F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, nameof(CreateMissionWidget), LOG_WIDGET_ASSET_NOT_EXIST.Formato(assetName), null, LOGS_FEATURE_NAME);
                assetName = SlotEventWidgetData.DEFAULT_PREFAB_NAME;
            }

            // Set before the request so a re-entrant call during loading returns early.
            _isCreatingWidget = true;

			_widgetAssetRequest = Client.CreateAsset(assetName, 
			(GameObject go, int id) => {
				SetupNewWidget(go, slotID);
			},
			(Exception e) => {
				OnWidgetCreationError(e, assetName, slotID);
			});
            _widgetAssetRequest.name = "Create Slots Event Widget";
        }

        /// <summary>
        /// Success callback of the widget request. If the feature was disposed or the slot's event
        /// is gone meanwhile, the loaded object is destroyed instead of shown.
        /// </summary>
        private void SetupNewWidget(GameObject go, int slotID)
        {
            _widgetAssetRequest = null;
            if(_model == null || _model.GetEventData(slotID) == null)
            {
                // Feature destroyed; widget still loaded since it uses an async call.
                DestroyMissionWidget(-1, true);
                GameObject.Destroy(go);
                _isCreatingWidget = false;
                return;
            }

            _widget = go.GetComponent<SlotEventsWidget>();
            _widget.Setup(_model, slotID, HandleWidgetClicked);           
            // The widget is placed in the layout only when it carries a prioritized-widget
            // component.
            var prioritized = _widget.GetComponent<F88PrioritizedWidget>();
            if (prioritized != null)
            {
                _layoutController.AddWidget(_widget.GetComponent<F88PrioritizedWidget>(), LAYOUT_CATEGORY_NAME, 0);
            }
            _isCreatingWidget = false;
        }

        /// <summary>
        /// Error callback: clears the in-flight state, reports the exception and retries once with
        /// the default prefab. A failing default does not retry.
        /// </summary>
        private void OnWidgetCreationError(Exception e, string assetName, int slotID)
        {
            _isCreatingWidget = false;
            _widgetAssetRequest = null;
            Client.Crittercism.CallLogHandledException(e);
            F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, nameof(OnWidgetCreationError), LOG_ERROR_CREATING_WIDGET, null, LOGS_FEATURE_NAME);
            if (assetName != SlotEventWidgetData.DEFAULT_PREFAB_NAME)
            {
                CreateMissionWidget(slotID, SlotEventWidgetData.DEFAULT_PREFAB_NAME);
            }
        }

        /// <summary>
        /// slotID -1 removes whatever widget exists; a non-negative ID removes it only if it shows
        /// that slot. Immediate skips the exit animation.
        /// </summary>
        private void DestroyMissionWidget(int slotID = -1, bool immediate = false)
        {
            if (_widget == null) return;

            if (slotID >= 0 && _widget.SlotID != slotID) return;

            if (immediate)
            {
                ClearWidget();
            }
            else
            {
                _widget.PlayExitAnimation(ClearWidget);
            }
        }

        /// <summary>
        /// Removes the widget from the layout before destroying its object, then clears the
        /// reference so creation checks pass again.
        /// </summary>
        private void ClearWidget()
        {
            var prioritized = _widget.GetComponent<F88PrioritizedWidget>();
            _layoutController.RemoveWidget(prioritized);
            prioritized.DestroyGameObject();
            _widget = null;
        }

        #endregion

        #region Slot Event Lobby Button

        /// <summary>
        /// Mirrors CreateMissionWidget: falls back to the default button prefab when the manifest
        /// lacks the asset, and allows one request at a time.
        /// </summary>
        private void CreateLobbyButton(string assetName)
        {
            if (_isCreatingButton) return;

            if (!Client.Assets.Manifest.HasClientAsset(assetName))
            {
				F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, nameof(CreateLobbyButton), LOG_FAILED_LOAD_LOBBY_BUTTON_ASSET.Formato(assetName), null, LOGS_FEATURE_NAME);
                assetName = SlotEventButtonData.DEFAULT_PREFAB_NAME;
            }

            _isCreatingButton = true;

			_buttonAssetRequest = Client.CreateAsset(assetName,
			(GameObject go, int id) => {
				SetupNewButton(go);
			},
			(Exception e) => {
				OnButtonCreationError(e, assetName);
			});
            _buttonAssetRequest.name = "Create Slots Event Button";
        }

        /// <summary>
        /// Success callback of the button request. The button is set up before its parent is looked
        /// up.
        /// </summary>
        private void SetupNewButton(GameObject go)
        {
            _buttonAssetRequest = null;
            _lobbyButton = go.GetComponent<SlotEventsLobbyButton>();
            _lobbyButton.Setup(_model, HandleBottomBarButtonClicked);

            var parent = GameObject.FindGameObjectWithTag(TAG_LOBBY_BUTTON_PARENT);
            // With no tagged parent in the scene, the new button is discarded and a later call may
            // create it again.
            if (parent == null)
            {
                GameObject.Destroy(go);
                _lobbyButton = null;
                _isCreatingButton = false;
                return;
            }
            _lobbyButton.transform.SetParent(parent.transform);
            // Resets position and scale after reparenting so the button sits at the parent's
            // origin at unit size.
            _lobbyButton.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            _lobbyButton.transform.localScale = Vector3.one;
            _isCreatingButton = false;
        }

        private void OnButtonCreationError(Exception e, string assetName)
        {
            _isCreatingButton = false;
			_buttonAssetRequest = null;
            Client.Crittercism.CallLogHandledException(e);
			F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, nameof(OnButtonCreationError), LOG_LOAD_DEFAULT_LOBBY_BUTTON_ASSET.Formato(assetName), null, LOGS_FEATURE_NAME);
            // Like the widget, a failure retries once with the default; if the default itself
            // fails, no further retry follows.
            if (assetName != SlotEventButtonData.DEFAULT_PREFAB_NAME)
            {
                CreateLobbyButton(SlotEventButtonData.DEFAULT_PREFAB_NAME);
            }
        }

        private void ClearLobby()
        {
            DestroyLobbyButton(true);
            DestroyMissionWidget(-1, true);
        }

        /// <summary>
        /// Immediate destroys at once; otherwise the button's exit animation runs and destroys it
        /// when finished.
        /// </summary>
        private void DestroyLobbyButton(bool immediate = false)
        {
            if (_lobbyButton == null) return;

            if (immediate)
            {
                OnButtonExitFinished();
            }
            else
            {
                _lobbyButton.PlayExitAnimation(OnButtonExitFinished);
            }
        }

        private void OnButtonExitFinished()
        {
            _lobbyButton.DestroyGameObject();
            _lobbyButton = null;
        }

        #endregion

        #region  Modals

        /// <summary>
        /// Popup data passes the model, the event, both callbacks and the popup type by string key
        /// to the popup manager through a broadcast request.
        /// </summary>
        private void ShowInfoPopup(int slotID)
        {
            var popupData = new Dictionary<string,object>();
            popupData.Add("slot_event_model",_model);
            popupData.Add("slot_event",_model.GetEventData(slotID));
            popupData.Add("click_callback",(Action<int, string, string, SlotEventsInfoPopup.ePopupType>)HandleInfoPopupButtonClicked);
            popupData.Add("imp_callback",(Action<int, string, SlotEventsInfoPopup.ePopupType>)HandleInfoPopupImpressionCallback);

            popupData.Add("popup_type", GetPopupType(_model.GetEventData(slotID)));

            var request = new F88PopupRequest(F88PopupManager.PopupNames.SlotEvents.ToString(), popupData);
            Client.Broadcast(request);
        }

        /// <summary>
        /// Example: an unavailable slot whose event is not an active task gives update. An event
        /// listing "bottom_bar" gives feature. Otherwise an active task gives info and an inactive
        /// one gives unlocked.
        /// </summary>
        private SlotEventsInfoPopup.ePopupType GetPopupType( ISlotEventData slotEvent)
        {
            if(!SlotAvailable(slotEvent.SlotID) && !slotEvent.IsActiveTask)
            {
                return SlotEventsInfoPopup.ePopupType.update;
            }

            if((slotEvent.Locations.Contains( SlotEventServerData.LOCATION_BOTTOM_BAR )))
            {
                return SlotEventsInfoPopup.ePopupType.feature;
            }

            return slotEvent.IsActiveTask ? SlotEventsInfoPopup.ePopupType.info : SlotEventsInfoPopup.ePopupType.unlocked;
        }

        private bool SlotAvailable(int slotID)
        {
            return Client.Slots.IsSlotAvailable(slotID);
        }

        #endregion

        #region Load Asset
        /// <summary>
        /// Wraps the load error message in a new exception for the handled-exception reporter, then
        /// writes a debug log.
        /// </summary>
        private void OnSlotAssetLoadException(Exception arg0)
        {
            Client.Crittercism.CallLogHandledException(new Exception(LOG_ERROR_LOADING_MISSION_ASSETS.Formato(arg0.Message)));
            F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, nameof(OnSlotAssetLoadException), LOG_ERROR_LOADING_SLOT_ASSET, null, LOGS_FEATURE_NAME);
        }

        private void OnSlotAssetLoaded(SGAssetManifestScriptableObject arg0)
        {
        }


        #endregion

        /// <summary>
        /// All four must hold: no request in flight, no existing widget, the layout view created,
        /// and the model asking for a widget.
        /// </summary>
        private bool IsCreatingWidgetAvailable()
        {
            return !_isCreatingWidget && _widget == null && _layoutController.IsLayoutViewCreated() && _model.ShouldCreateMissionWidget();
        }

        /// <summary>
        /// Only in the lobby state, and only when no button exists or is loading and the model asks
        /// for one.
        /// </summary>
        private bool IsCreatingLobbyButtonAvailable()
        {
            if (Client.GetCurrentGameState() != eGameState.Lobby) return false;
            return !_isCreatingButton && _lobbyButton == null && _model.ShouldCreateLobbyButton();
        }
    }
}
