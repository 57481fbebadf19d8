using System;
using System.Collections;
using System.Collections.Generic;

using Newtonsoft.Json.Utilities;

using RENNOTIA.Client.F88;
using RENNOTIA.Client.F88.Jackpots;

using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88.Jackpots
{
	/// <summary>
	/// The class that handles implementation of Jackpots Feature
	/// </summary>
	public class JackpotController : F88BaseFeatureController<JackpotFeatureData>
	{
		#region CONSTANTS
		/// <summary>
		/// Key used for setting slot data on popup
		/// </summary>
		public const string POPUP_SLOT_DATA = "slot_data";

		/// <summary>
		/// Key used for setting callback for dismissing popup on popup
		/// </summary>
		public const string POPUP_DISMISSED_CALLBACK = "bet_dismissed_callback";

		/// <summary>
		/// Key used for setting callback for bet selected event on popup
		/// </summary>
		public const string POPUP_BET_SELECTED_CALLBACK = "bet_selected_callback";

		/// <summary>
		/// Key used for setting callback for impression popup
		/// </summary>
		public const string POPUP_BET_IMPRESSION_CALLBACK = "bet_impression_callback";

		/// <summary>
		/// Class name used for logs
		/// </summary>
		private const string LOGS_CLASS_NAME = "JackpotController";

		/// <summary>
		/// Format of log message that indicates player interaction on jackpot drawer
		/// specifically on picking slot on a drawer
		/// </summary>
		private const string LOGS_GO_TO_SLOT_FORMAT = "[Jackpot] - Go to slot {0}";

		/// <summary>
		/// Format of log message that indicated asset downloading of jackpot widget has been cancelled
		/// </summary>
		private const string LOGS_ASSET_REQUEST_CANCELLED_FORMAT = "[Jackpot] - Asset request '{0}' has cancelled";

		/// <summary>
		/// Format of log message that indicated player interaction on bet selector popup
		/// </summary>
		private const string LOGS_BET_SELECTOR_CLICKED_FORMAT = "[Jackpot] - Bet selector clicked on value: {0}";

		/// <summary>
		/// Exception message reported when received empty feature data
		/// </summary>
		private const string CRITTERSISM_ERROR_EMPTY_FEATURE_DATA = "[Jackpot] - ERROR: Got empty or null event queue";

		/// <summary>
		/// Exception message foramt reported when failed to parse JSON Data
		/// </summary>
		private const string CRITTERSISM_ERROR_PARSING_EVENT_FORMAT = "[Jackpot] - ERROR: Parsing event:\nType: {0}\nPayload: {1}\nExc: {2}";

		/// <summary>
		/// Exception message format logged when asset is missing from database
		/// </summary>
		private const string CRITTERSISM_ERROR_MISSING_WIDGET_FORMAT = "[Jackpot] - ERROR: Widget Asset \"{0}\" is missing, creating default asset";

		/// <summary>
		/// Exception message format reported when received event is not on the list of supported events
		/// </summary>
		private const string CRITTERSISM_ERROR_NOTSUPPORTED_JACKPOT_EVENT = "[Jackpot] - ERROR: Event {0} data contains unsupported event type";
		#endregion

		#region MEMBER VARIABLES
		/// <summary>
		/// Reference to the current jackpot model
		/// </summary>
		private JackpotModel _currentModel;

		/// <summary>
		/// Reference to the widget
		/// </summary>
		private JackpotBaseContainerWidget _currentView;

		/// <summary>
		/// Reference to Layout Controller
		/// </summary>
		private LayoutController _layoutController;

		/// <summary>
		/// Container for Jackpot Widget in Slot
		/// </summary>
		private Transform _slotBootomBarWidgetLocation;

		/// <summary>
		/// Reference to Jackpot Analytics
		/// </summary>
		private JackpotAnalytics _analytics;

		/// <summary>
		/// FIFO Queue of jackpot events
		/// </summary>
		private Queue<BaseJackpotsEventData> _eventQueue;

		/// <summary>
		/// Flag to prevent duplicated widgets
		/// </summary>
		private bool _isCreatingWidget;

		/// <summary>
		/// flag to indicate if this is first jackpot event received
		/// </summary>
		private bool _firstEvent = true;

		/// <summary>
		/// Flag indicating that qualified bet tooltips can show once bet changes
		/// </summary>
		private bool _shouldShowEligibleTooltips;

		/// <summary>
		/// Request for downloading jackpot widget
		/// </summary>
		private SGAssetServiceLoadRequest _assetRequest;

		/// <summary>
		/// Reference to processing func
		/// </summary>
		private Coroutine _processQueueCoroutine;

		/// <summary>
		/// Flag indicating that the processing coroutine is running
		/// </summary>
		private bool _isProcessingQueue;
		#endregion
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="client">Reference to Client</param>
		/// <param name="layoutCtrl">Reference to layout controller</param>
		public JackpotController(IF88Client client, LayoutController layoutCtrl)
						: base(client)
		{
			// The model is created before the analytics object because the analytics is built
			// around it; both must exist before listeners are registered.
			_currentModel = new JackpotModel(client);
			_analytics = new JackpotAnalytics(_currentModel);
			_eventQueue = new Queue<BaseJackpotsEventData>();
			_layoutController = layoutCtrl;

			// Listeners are registered with uint.MaxValue as the priority argument for every
			// message type; removing them again happens only in UnregisterListeners during feature
			// dispose.
			RegisterListeners();
		}

		/// <summary>
		/// Gets current set id of jackpot 
		/// </summary>
		public string CurrentSetId
		{
			// SetID is an int, so this is never empty while the model exists; it is null only
			// after dispose.
			get { return (_currentModel == null) ? null : _currentModel.SetID.ToString(); }
		}

		public IJackpotModel Model
		{
			get { return _currentModel; }
		}

		/// <summary>
		/// - Register listeners
		/// </summary>
		private void RegisterListeners()
		{
			Client.Add<F88LoginResponse>(OnLoginResponse, uint.MaxValue);
			Client.Add<LobbyGameState.UnloadCompleted>(OnLobbyUnloadCompleted, uint.MaxValue);
			Client.Add<SlotGameState.UnloadCompleted>(OnSlotUnloadCompleted, uint.MaxValue);
			Client.Add<F88SlotBottomBarViewController.SlotBottomBarCreatedEvent>(OnSlotBottomBarCreated, uint.MaxValue);
		}

		/// <summary>
		/// - Unregister listeners
		/// </summary>
		private void UnregisterListeners()
		{
			Client.Remove<F88LoginResponse>(OnLoginResponse);
			Client.Remove<LobbyGameState.UnloadCompleted>(OnLobbyUnloadCompleted);
			Client.Remove<SlotGameState.UnloadCompleted>(OnSlotUnloadCompleted);
			Client.Remove<F88SlotBottomBarViewController.SlotBottomBarCreatedEvent>(OnSlotBottomBarCreated);
			// The bet listener is added only when the bet selector popup is shown, so it is
			// removed here as well as on slot unload.
			Client.Slots.Interface.OnTotalBetUpdated.RemoveListener(OnBetChanged);
		}

		/// <summary>
		/// Destroys all members
		/// </summary>
		private void DisposeMembers()
		{
			// The widget is destroyed first because DestroyWidget reads the model-backed view and
			// the layout controller before members are nulled.
			DestroyWidget();
			if (_currentModel != null)
			{
				_currentModel.Dispose();
				_currentModel = null;
			}

			if (_analytics != null)
			{
				_analytics.Dispose();
				_analytics = null;
			}

			// The queue is set to null after clearing, so any later OnFeatureDataReceived on this
			// instance would throw on Enqueue.
			_eventQueue.Clear();
			_eventQueue = null;
		}

		/// <summary>
		/// Destroy Widget
		/// </summary>
		private void DestroyWidget()
		{
			if (_currentView == null)
			{
				return;
			}

			UnregisterViewListeners();
			// The widget is registered with the layout controller only for the lobby, so it is
			// removed from it only while in the lobby state.
			if (Client.IsCurrentState(eGameState.Lobby))
			{
				_layoutController.RemoveWidget(_currentView.GetComponent<F88PrioritizedWidget>());
			}

			// Clearing the flag lets IsCurrentWidgetValid report false so the next ongoing or game
			// load event builds a new widget.
			_isCreatingWidget = false;
			_currentView.Destroy();
			_currentView.DestroyGameObject();
			_currentView = null;
		}

		/// <summary>
		/// Called when data has been received to model.
		/// </summary>
		/// <param name="eventData">The feature event containing the data specific to this feature for this client.</param>
		protected override void OnFeatureDataReceived(JackpotFeatureData eventData)
		{
			// Feature data is ignored entirely when jackpots are disabled or have no config, so
			// nothing is queued and no widget is created.
			if (Client.ConfigData.JackpotsConfigData == null || !Client.ConfigData.JackpotsConfigData.Enabled)
			{
				return;
			}

			// An empty or missing event list is reported as a handled exception rather than
			// thrown, and no processing coroutine is started.
			if (eventData.EventQueue == null || eventData.EventQueue.Length <= 0)
			{
				Exception exception = new Exception(CRITTERSISM_ERROR_EMPTY_FEATURE_DATA);
				F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, "OnFeatureDataReceived", CRITTERSISM_ERROR_EMPTY_FEATURE_DATA, null, "Jackpot");
				Client.Crittercism.CallLogHandledException(exception);
				return;
			}

			for (int i = 0; i < eventData.EventQueue.Length; i++)
			{
				FeatureEvent featureData = eventData.EventQueue[i];
				// Unsupported event types are reported and skipped; the remaining events in the
				// same batch are still parsed.
				if (!JackpotEventFactory.IsSupportedEvent(featureData.EventType))
				{
					string exMessage = CRITTERSISM_ERROR_NOTSUPPORTED_JACKPOT_EVENT.Formato(featureData.EventType);
					Exception exception = new Exception(exMessage);
					F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, "OnFeatureDataReceived", exMessage, null, "Jackpot");
					Client.Crittercism.CallLogHandledException(exception);
					continue;
				}

				// A parse failure on one event is reported with its type and payload and does not
				// stop later events from being queued.
				try
				{
					BaseJackpotsEventData eventResult = null;
					if (JackpotEventFactory.TryParseEvent(featureData, out eventResult))
					{
						_eventQueue.Enqueue(eventResult);
					}
				}
				catch (Exception ex)
				{
					string exMessage = CRITTERSISM_ERROR_PARSING_EVENT_FORMAT.Formato(featureData.EventType, featureData.Payload.ToString(), ex.ToString());
					Exception exception = new Exception(exMessage);
					F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, "OnFeatureDataReceived", exMessage, null, "Jackpot");
					Client.Crittercism.CallLogHandledException(exception);
				}
			}

			// A coroutine is started only when none is running; a running one picks up the newly
			// queued events.
			if (!_isProcessingQueue)
			{
				_processQueueCoroutine = Client.StartCoroutine(ProcessEventQueue());
			}
		}

		/// <summary>
		/// Handles the dispose of the feature and all child members.
		/// </summary>
		protected override void OnFeatureDispose()
		{
			if (_assetRequest != null)
			{
				// A pending widget download is cancelled so its completion callback cannot set up
				// a widget after the members are disposed.
				Client.Crittercism.CallLeaveBreadcrumb(LOGS_ASSET_REQUEST_CANCELLED_FORMAT.Formato(_assetRequest.name), eActionSourceType.Service);
				_assetRequest.Cancel();
				_assetRequest = null;
			}

			if (_processQueueCoroutine != null)
			{
				Client.StopCoroutine(_processQueueCoroutine);
			}

			_isProcessingQueue = false;

			// Reset so the first widget created after the feature comes back reports the jackpot
			// init analytics again.
			_firstEvent = true;
			UnregisterListeners();
			DisposeMembers();
		}

		/// <summary>
		/// Gets name of pool that has highest elibility level
		/// </summary>
		/// <returns>Name of Pool</returns>
		public string GetHighestEligibilityPoolName()
		{
			return _currentModel == null ? string.Empty : _currentModel.GetHighestEligibilityPoolName();
		}

		/// <summary>
		/// Gets current Set ID
		/// </summary>
		/// <returns>Set ID if there is any</returns>
		public string GetCurrentSetId()
		{
			// Converts an empty set id into null for callers.
			return CurrentSetId.IsNothing() ? null : CurrentSetId;
		}

		/// <summary>
		/// Checks if there is jackpot available for current specified slot
		/// </summary>
		/// <param name="slotID">Requested slot ID</param>
		/// <returns>True if available otherwise false</returns>
		public bool IsJackpotAvailable(int slotID)
		{
			if (_currentModel == null || _currentModel.SlotFeatureDictionary == null)
			{
				return false;
			}

			// Returns false when no model or slot data has been set up yet, before any ongoing or
			// game load event.
			return _currentModel.GetSlotDataByID(slotID) != null;
		}
		#region LISTENERS
		/// <summary>
		/// Listener for login response
		/// </summary>
		/// <param name="response">data passed into listener</param>
		private void OnLoginResponse(F88LoginResponse response)
		{
			_currentModel.ConfigData = response.Config.JackpotsConfigData;
			if (_currentModel.ConfigData != null)
			{
				F88LoggingUtil.UpdateFeatureLogStatus("Jackpot", _currentModel.ConfigData.EnableLogs);
			}
		}

		/// <summary>
		/// Listener for slot bottom bar creation event
		/// </summary>
		/// <param name="obj">data passed into listener</param>
		private void OnSlotBottomBarCreated(F88SlotBottomBarViewController.SlotBottomBarCreatedEvent obj)
		{
			// Remembered so a slot widget created later is parented to the bottom bar; an existing
			// widget is moved there immediately.
			_slotBootomBarWidgetLocation = obj.Controller.SpecialFeatureTransform;
			if (_currentView != null)
			{
				_currentView.transform.SetParent(_slotBootomBarWidgetLocation, false);
			}
		}

		/// <summary>
		/// Listener for lobby unloading event
		/// </summary>
		/// <param name="eventData">data passed into listener</param>
		private void OnLobbyUnloadCompleted(LobbyGameState.UnloadCompleted eventData)
		{
			DestroyWidget();
		}

		/// <summary>
		/// Listener for slot unloading event
		/// </summary>
		/// <param name="eventData">data passed into listener</param>
		private void OnSlotUnloadCompleted(SlotGameState.UnloadCompleted eventData)
		{
			// Stops eligibility updates from a slot that is no longer loaded and resets tooltips
			// so the first bet change in the next slot does not show them.
			Client.Slots.Interface.OnTotalBetUpdated.RemoveListener(OnBetChanged);
			_shouldShowEligibleTooltips = false;
			DestroyWidget();
		}

		/// <summary>
		/// Listener for bet change event
		/// </summary>
		/// <param name="newTotalBet">new total bet</param>
		private void OnBetChanged(long newTotalBet)
		{
			if (!Client.IsCurrentState(eGameState.Slot))
			{
				return;
			}

			int slotID = ((SlotGameState)Client.GetCurrentState()).SlotData.ID;
			// Bet changes for slots without jackpot data are ignored.
			if (_currentModel == null || !_currentModel.SlotFeatureDictionary.ContainsKey(slotID))
			{
				return;
			}

			_currentModel.SlotFeatureDictionary[slotID].UpdatePoolEligibleState(newTotalBet, _shouldShowEligibleTooltips);
			// The first bet update after the popup only sets eligibility silently; later ones may
			// show eligible tooltips.
			_shouldShowEligibleTooltips = true;
		}

		/// <summary>
		/// Listener for first drawer initialization event
		/// </summary>
		private void OnFirstDrawerInit()
		{
			if (_analytics == null)
			{
				return;
			}

			_analytics.ReportJackpotInit();
		}

		/// <summary>
		/// Listener for drawer open and close events
		/// </summary>
		/// <param name="isSetToOpen">flag indicating if drawer is opened</param>
		private void OnDrawerStateSet(bool isSetToOpen)
		{
			if (_analytics == null)
			{
				return;
			}

			_analytics.ReportDrawerStateSet(isSetToOpen);
		}

		/// <summary>
		/// Listener for drawer slot click event
		/// </summary>
		/// <param name="slotId">slot id that is clicked</param>
		private void OnDrawerSlotClicked(int slotId)
		{
			// Unlike the other analytics listeners, this one does not check for a disposed
			// analytics object.
			_analytics.ReportDrawerSlotClicked(slotId);
			F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, "OnDrawerSlotClicked", LOGS_GO_TO_SLOT_FORMAT.Formato(slotId), null, "Jackpot");
			Client.GameActionsService.GoToSlot(slotId, "jackpot_drawer");
		}

		/// <summary>
		/// Event invoked when bet selector popup has shown
		/// </summary>
		/// <param name="jackpotType">type of jackpot shown on popup</param>
		private void OnBetSelectorPopupEntered(string jackpotType, long[] betDenoms)
		{
			if (_analytics == null)
			{
				return;
			}

			_analytics.ReportBetSelectorImpression(jackpotType, betDenoms);
			// Bet tracking starts only once the bet selector has been shown for the current slot.
			Client.Slots.Interface.OnTotalBetUpdated.AddListener(OnBetChanged);
		}

		/// <summary>
		/// Event invoked when player seleted bet from popup
		/// </summary>
		/// <param name="poolData">pool data linked to selected bet</param>
		/// <param name="jackpotType">type of jackpot</param>
		/// <param name="betDenomination">bet denominator</param>
		private void OnBetSelectorClicked(IJackpotPoolDataModel poolData, string jackpotType, long betDenomination)
		{
			// The popup passes a line bet denomination; analytics and logs use the total bet
			// derived from it.
			long totalBet = F88Client.Instance.Slots.GetTotalBetAmountGivenLineBet(betDenomination);
			_analytics.ReportBetSelectorClicked(poolData, jackpotType, totalBet.ToString());
			F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, "OnBetSelectorClicked", LOGS_BET_SELECTOR_CLICKED_FORMAT.Formato(totalBet.ToString()), null, "Jackpot");
			OnBetSelected(betDenomination);
		}

		/// <summary>
		/// Event invoke when player clicked dismiss button in bet selection popup
		/// </summary>
		/// <param name="jackpotType">type of jackpot</param>
		/// <param name="buttonName">button name that triggered event</param>
		private void OnBetSelectorDismissClicked(string jackpotType, string buttonName)
		{
			_analytics.ReportBetSelectorClicked(null, jackpotType, buttonName);
			// Dismissing keeps the current bet but still refreshes pool eligibility against it.
			OnBetChanged(F88Client.Instance.Slots.Interface.TotalBet);
			F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, "OnBetSelectorDismissClicked", LOGS_BET_SELECTOR_CLICKED_FORMAT.Formato("dismiss"), null, "Jackpot");
		}

		/// <summary>
		/// Helper function that executes bet on selected value
		/// </summary>
		/// <param name="betDenomination">bet denominator</param>
		private void OnBetSelected(long betDenomination)
		{
			// A denomination not offered by the slot's bet list is ignored and the bet is left
			// unchanged.
			int index = Client.Slots.Interface.BetAmounts.IndexOf(betDenomination);
			if (index < 0)
			{
				return;
			}

			long betValue = F88Client.Instance.Slots.GetTotalBetAmountGivenLineBet(betDenomination);
			// SetBet would not change anything when the bet is already this value, so eligibility
			// is refreshed directly instead.
			if (betValue == F88Client.Instance.Slots.Interface.TotalBet)
			{
				OnBetChanged(betValue);
				return;
			}
			
			Client.Slots.Interface.SetBet(index);
		}
		#endregion

		#region EVENT PROCESSING
		/// <summary>
		/// Event processing coroutine
		/// </summary>
		/// <returns>Coroutine</returns>
		private IEnumerator ProcessEventQueue()
		{
			_isProcessingQueue = true;
			if (_eventQueue == null)
			{
				yield return null;
			}

			// Events are handled one at a time in arrival order; each handler must invoke its
			// callback, or the queue stalls at that event.
			while (_eventQueue.Count > 0)
			{
				bool finished = false;
				BaseJackpotsEventData currentEvent = _eventQueue.Dequeue();
				switch (currentEvent.EventType)
				{
					case "jackpot.ongoing":
						HandleEventJackpotOngoing(currentEvent as JackpotsOngoingEventData, () => { finished = true; });
						break;
					case "jackpot.gameLoad":
						HandleEventJackpotGameLoad(currentEvent as JackpotGameLoadEventData, () => { finished = true; });
						break;
					case "jackpot.updated":
						HandleEventJackpotUpdate(currentEvent as JackpotsUpdateEventData, () => { finished = true; });
						break;
					case "jackpot.otherWin":
						HandleEventJackpotOtherWin(currentEvent as JackpotsOtherWinEventData, () => { finished = true; });
						break;
					case "jackpot.selfWin":
						HandleEventJackpotSelfWin(currentEvent as JackpotSelfWinEventData, () => { finished = true; });
						break;
					// Unknown types skip the wait and move straight to the next event.
					default:
						continue;
				}

				// wait until current event has finished running
				yield return new WaitUntil(() => finished);
			}

			_isProcessingQueue = false;
		}

		/// <summary>
		/// Handles jackpot ongoing event type
		/// </summary>
		/// <param name="eventData">Ongoing event data</param>
		/// <param name="callback">Event Callback</param>
		private void HandleEventJackpotOngoing(JackpotsOngoingEventData eventData, Action callback)
		{
			SetupJackpot(eventData, () =>
			{
				// The widget is built only if none exists or is being built, preventing a
				// duplicate from a second ongoing event.
				if (!IsCurrentWidgetValid())
				{
					CreateLobbyWidget(callback);
				}
				else
				{
					callback.Invoke();
				}
			});
		}

		/// <summary>
		/// Handles jackpot game load event type
		/// </summary>
		/// <param name="eventData">Game load event data</param>
		/// <param name="callback">Event callback</param>
		private void HandleEventJackpotGameLoad(JackpotGameLoadEventData eventData, Action callback)
		{
			SetupJackpot(eventData, () =>
			{
				if (!IsCurrentWidgetValid())
				{
					CreateSlotWidget(callback);
				}
				else
				{
					callback.Invoke();
				}
			});
		}

		/// <summary>
		/// Handles jackpot update event type
		/// </summary>
		/// <param name="eventData">Update event data</param>
		/// <param name="callback">Event callback</param>
		private void HandleEventJackpotUpdate(JackpotsUpdateEventData eventData, Action callback)
		{
			// Updates only touch slots already present in the model; the callback runs after all
			// pools are updated.
			_currentModel.UpdateJackpots(eventData, callback);
		}

		/// <summary>
		/// Handles jackpot other win event type
		/// </summary>
		/// <param name="eventData">Other win data</param>
		/// <param name="callback">Event callback</param>
		private void HandleEventJackpotOtherWin(JackpotsOtherWinEventData eventData, Action callback)
		{
			_currentModel.JackpotOtherWin(eventData);
			callback.Invoke();
		}

		/// <summary>
		/// Handles jackpot self win event type
		/// </summary>
		/// <param name="eventData">Self win data</param>
		/// <param name="callback">Event callback</param>
		private void HandleEventJackpotSelfWin(JackpotSelfWinEventData eventData, Action callback)
		{
			_analytics.ReportJackpotWinner(eventData.SetID, eventData.PoolId, eventData.JackpotType, eventData.Payout, eventData.PoolDuration, eventData.PoolName);
			callback.Invoke();
		}
		#endregion

		#region WIDGET CREATION
		/// <summary>
		/// Helper method for setting up jackpot from event type ongoing
		/// </summary>
		/// <param name="eventData">Event data</param>
		/// <param name="callback">Event callback</param>
		private void SetupJackpot(JackpotsOngoingEventData eventData, Action callback)
		{
			_currentModel.SetupNewJackpots(eventData, callback);
		}

		/// <summary>
		/// Helper method for setting up jackpot from event type game load
		/// </summary>
		/// <param name="eventData">Event data</param>
		/// <param name="callback">Event callback</param>
		private void SetupJackpot(JackpotGameLoadEventData eventData, Action callback)
		{
			_currentModel.SetupNewJackpots(eventData, callback);
			// The popup is opened only when the game load event carries qualifying bets for its
			// slot, after the model has been rebuilt for that slot.
			if (_currentModel.HasValidQualifyingBets(eventData.Slot.SlotID))
			{
				OpenBetSelectorPopup();
			}
		}

		/// <summary>
		/// Helper method for opening bet selector popup
		/// </summary>
		private void OpenBetSelectorPopup()
		{
			Dictionary<string, object> popupInfo = new Dictionary<string, object>();
			// The popup is only offered while a slot is loaded, since it needs the current slot's
			// jackpot data.
			if (!Client.IsCurrentState(eGameState.Slot))
			{
				return;
			}

			int slotID = ((SlotGameState)Client.GetCurrentState()).SlotData.ID;
			// Assumes the current slot has an entry, which holds when called right after a game
			// load for that slot.
			popupInfo.Add(POPUP_SLOT_DATA, _currentModel.SlotFeatureDictionary[slotID]);
			popupInfo.Add(POPUP_BET_IMPRESSION_CALLBACK, (BetSelectorPopupImpressionDelegate)OnBetSelectorPopupEntered);
			popupInfo.Add(POPUP_BET_SELECTED_CALLBACK, (BetSelectorPopupClickedDelegate)OnBetSelectorClicked);
			popupInfo.Add(POPUP_DISMISSED_CALLBACK, (BetSelectorPopupDismissClickedDelegate)OnBetSelectorDismissClicked);
			Client.Broadcast(new F88PopupRequest(F88PopupManager.PopupNames.JackpotBetSelector.ToString(), 0, popupInfo));
		}

		/// <summary>
		/// Helper method to validate if there is widget object active
		/// </summary>
		/// <returns>True if widget is active otherwise false</returns>
		private bool IsCurrentWidgetValid()
		{
			return _currentView != null || _isCreatingWidget;
		}

		/// <summary>
		/// Creates jackpot widget for slot
		/// </summary>
		/// <param name="callback">connects to event that needs method to execute when widget is finished processing</param>
		/// <param name="useDefault">flag to use default widget asset</param>
		private void CreateSlotWidget(Action callback, bool useDefault = false)
		{
			JackpotTheme theme = _currentModel.Theme;
			string prefabName = "JackpotSlotContainer";
			// When useDefault is true the theme prefab is skipped and the built-in container is
			// loaded directly.
			if (!useDefault)
			{
				if (theme != null && !theme.SlotContainerPrefabName.IsNothing())
				{
					prefabName = theme.SlotContainerPrefabName;
				}

				// A theme prefab missing from the manifest falls back to the default container
				// before any download is tried.
				if (!Client.Assets.Manifest.HasClientAsset(prefabName))
				{
					string exMessage = CRITTERSISM_ERROR_MISSING_WIDGET_FORMAT.Formato(prefabName);
					Exception exception = new Exception(exMessage);
					F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, "CreateSlotWidget", exMessage, exception, "Jackpot");
					prefabName = "JackpotSlotContainer";
				}
			}

			// Set before the request so events arriving during the download see a widget in
			// progress and do not request another.
			_isCreatingWidget = true;
			_assetRequest = Client.CreateAsset(prefabName, (go, i) => { SetupNewSlotWidget(go, callback); }, (e) => { OnSlotWidgetCreationError(e, prefabName, callback); });
			_assetRequest.name = "Create Jackpot Slot Widget";
		}

		/// <summary>
		/// Creates jackpot widget for lobby
		/// </summary>
		/// <param name="callback">connects to event that needs method to execute when widget is finished processing</param>
		/// <param name="useDefault">flag to use default widget asset</param>
		private void CreateLobbyWidget(Action callback, bool useDefault = false)
		{
			JackpotTheme theme = _currentModel.Theme;
			string prefabName = "JackpotLobbyContainer";
			if (!useDefault)
			{
				if (theme != null && !theme.LobbyContainerPrefabName.IsNothing())
				{
					prefabName = theme.LobbyContainerPrefabName;
				}

				if (!Client.Assets.Manifest.HasClientAsset(prefabName))
				{
					string exMessage = CRITTERSISM_ERROR_MISSING_WIDGET_FORMAT.Formato(prefabName);
					Exception exception = new Exception(exMessage);
					F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, "CreateLobbyWidget", exMessage, exception, "Jackpot");
					prefabName = "JackpotLobbyContainer";
				}
			}

			_isCreatingWidget = true;
			_assetRequest = Client.CreateAsset(prefabName, (go, i) => { SetupNewLobbyWidget(go, callback); }, (e) => { OnLobbyWidgetCreationError(e, prefabName, callback); });
			_assetRequest.name = "Create Jackpot Lobby Widget";
		}
		/// <summary>
		/// Event invoked when prefab requested to download has any problem
		/// </summary>
		/// <param name="ex">Exception the event</param>
		/// <param name="prefabName">prefab asset name</param>
		/// <param name="callback">action to be called after attempt to create asset</param>
		private void OnLobbyWidgetCreationError(Exception ex, string prefabName, Action callback)
		{
			F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, "OnLobbyWidgetCreationError", ex.Message, ex, "Jackpot");
			Client.Crittercism.CallLogHandledException(ex);
			_assetRequest = null;
			// If even the default lobby container fails, the event callback is still invoked, so
			// the queue moves on.
			if (prefabName == "JackpotLobbyContainer")
			{
				_isCreatingWidget = false;
				if (callback != null)
				{
					callback();
				}
				return;
			}

			CreateLobbyWidget(callback, true);
		}

		/// <summary>
		/// Event invoked when prefab requested to download has any problem
		/// </summary>
		/// <param name="ex">Exception the event</param>
		/// <param name="prefabName">prefab asset name</param>
		/// <param name="callback">action to be called after attempt to create asset</param>
		private void OnSlotWidgetCreationError(Exception ex, string prefabName, Action callback)
		{
			F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, "OnSlotWidgetCreationError", ex.Message, ex, "Jackpot");
			_assetRequest = null;
			// Same as the lobby case: failure of the default slot container still invokes the
			// event callback.
			if (prefabName == "JackpotSlotContainer")
			{
				_isCreatingWidget = false;
				if (callback != null)
				{
					callback();
				}
				return;
			}

			CreateSlotWidget(callback, true);
		}

		/// <summary>
		/// Processing new slot widget for event callback
		/// </summary>
		/// <param name="widgetGameObject">connects to event that needs method to execute when widget is finished processing</param>
		private void SetupNewSlotWidget(GameObject widgetGameObject, Action callback)
		{
			_assetRequest = null;
			SetupWidget(widgetGameObject, callback);
			// Parented after setup; if the bottom bar has not been created yet,
			// OnSlotBottomBarCreated moves it later.
			widgetGameObject.transform.SetParent(_slotBootomBarWidgetLocation, false);
		}
		
		/// <summary>
		/// Processing new lobby widget for event callback
		/// </summary>
		/// <param name="widgetGameObject">connects to event that needs method to execute when widget is finished processing</param>
		private void SetupNewLobbyWidget(GameObject widgetGameObject, Action callback)
		{
			_assetRequest = null;
			SetupWidget(widgetGameObject, callback);
			// This reads the view set in SetupWidget, so it assumes setup found a
			// JackpotBaseContainerWidget.
			_layoutController.AddWidget(
				_currentView.GetComponent<F88PrioritizedWidget>(),
				"Jackpot");
		}

		/// <summary>
		/// Setting up new widget event
		/// </summary>
		/// <param name="widgetGameObject">new widget game object</param>
		/// <param name="callback">function to be executed after widget has been created</param>
		private void SetupWidget(GameObject widgetGameObject, Action callback)
		{
			// A download that finishes after the feature was disposed is discarded instead of
			// being shown.
			if (_currentModel == null)
			{
				GameObject.Destroy(widgetGameObject);
				return;
			}

			_currentView = widgetGameObject.GetComponent<JackpotBaseContainerWidget>();
			if (_currentView == null)
			{
				// Returning here leaves the creating flag set and does not invoke the callback.
				return;
			}

			RegisterViewListeners();
			_currentView.Setup(_currentModel);
			if (_firstEvent)
			{
				_firstEvent = false;
				OnFirstDrawerInit();
			}

			_isCreatingWidget = false;
			if (callback != null)
			{
				callback();
			}
		}
		#endregion

		#region VIEW LISTENERS
		/// <summary>
		/// Register view listeners
		/// </summary>
		private void RegisterViewListeners()
		{
			if (_currentView == null)
			{
				return;
			}

			_currentView.OnDrawerStateSetEvent += OnDrawerStateSet;
			_currentView.OnDrawerSlotClickedEvent += OnDrawerSlotClicked;
		}

		/// <summary>
		/// Unregister view listeners
		/// </summary>
		private void UnregisterViewListeners()
		{
			if (_currentView == null)
			{
				return;
			}

			_currentView.OnDrawerStateSetEvent -= OnDrawerStateSet;
			_currentView.OnDrawerSlotClickedEvent -= OnDrawerSlotClicked;
		}
		#endregion

		#region EVENT DELEGATES
		/// <summary>
		/// Delegate event that occurs when bet selector popup is impressed
		/// </summary>
		/// <param name="jackpotType">purchase type of jackpot</param>
		public delegate void BetSelectorPopupImpressionDelegate(string jackpotType, long[] betDenoms);

		/// <summary>
		/// Delegate event occuring when bet in selector pop up is clicked
		/// </summary>
		/// <param name="poolData">pool data attached to selected bet</param>
		/// <param name="jackpotType">jackpot purchase type of jackpot pool</param>
		/// <param name="betDenomination">bet denomination</param>
		public delegate void BetSelectorPopupClickedDelegate(IJackpotPoolDataModel poolData, string jackpotType, long betDenomination);

		/// <summary>
		/// Delegate event occuring when player chose to close bet selection popup
		/// </summary>
		/// <param name="jackpotType">purchase type of jackpot</param>
		/// <param name="butonName">button name that it was clicked</param>
		public delegate void BetSelectorPopupDismissClickedDelegate(string jackpotType, string butonName);
		#endregion
	}
}
