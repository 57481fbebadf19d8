/*
 * Runs in-app messages. Received message queues go into a MessageModelData that a MessageView
 * renders, and the view's button presses come back to OnButtonClick. A click broadcasts an
 * IAMRequest claim, subscribes once for its IAMResponse and runs each of the button's actions in
 * order; Collect_Coins, Direct_To_Slot and Link lead to coin-source analytics, slot navigation or
 * opening a URL. The impression event sets UniqueID, the loading time and the popup-start timer,
 * and the click and coin-source events reuse them, so the impression must be fired first for all
 * three to describe the same popup. The analytics methods, the queue handler and the click
 * handlers return early while the IAM config is missing or disabled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using RENNOTIA.Client.F88.Services;
using RENNOTIA.Client.F88.Service.Config;
using RENNOTIA.Client.F88.IAM;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Shared.Analytics;

namespace RENNOTIA.Client.F88.IAM
{	
	public class InAppMessagingService : IInAppMessagingService, IDisposable
	{
        // LOGS
        private const string LOGS_CLASS_NAME  = "InAppMessagingService";
        private const string GO_TO_SLOT_ACTION = "[IAM] - Action: Go to slot to slot ID: {0}";
        private const string GO_TO_LINK_ACTION = "[IAM] - Action: Go to Link: {0}";
        private const string IAM_GO_TO_SLOT_DISABLED = "[IAM] - Go to slot is disabled via config";
   
        /*Exception messages*/
        private const string MESSAGE_CLAIM_ERROR_FORMAT = "System message claim - ERROR : {0}";
        private const string MESSAGE_CLAIM_ERROR_NO_REASON = "No Reason";
        /// <summary>
        /// Logged as a breadcrumb when an action type string cannot be parsed; the action is then
        /// treated as Dismiss.
        /// </summary>
        private const string MESSAGE_ACTION_PARSE_ERROR_FORMAT = "Couldn't parse message action {0}. Using default dismiss action instead.";
        /*Timer Keys*/
        private const string TIMER_KEY_FROM_POPUP_START = "IamPopupStart";        
        //Analytics messages
        private const string SUFFIX_COIN_SOURCE_MESSAGE_TYPE = "{0}_popup";
        
        private const string PROPERTY_PARAMETER = "parameter";
        private const string VALUE_IN_APP_MESSAGE = "in_app_message";


		/// <summary>
		/// Set on each impression and reused by the click and coin-source events and by the
		/// slot_origin_unique_id pair sent on slot navigation.
		/// </summary>
		private string _uniqueID;

		/// <summary>
		/// True from a login response until the lobby starts unloading. Base events report it as
		/// "yes"/"no", while the Redshift payloads send bool.ToString(), i.e. "True"/"False".
		/// </summary>
		private bool _loginFlagOn;

		private MessageView _view;

	    private MessageModelData _model;

		private string UniqueID
		{
			get 
			{
				return _uniqueID; 
			}

			set 
			{ 
				_uniqueID = value; 
			}
		}

	    /// <summary>
	    /// Time since start captured at impression; click events send it again so both rows carry
	    /// the same value.
	    /// </summary>
	    private float _popupLoadingTime;
        public bool IAMActive
        {
            // Each level is null-checked, so a missing config or IAM section reads as disabled
            // instead of throwing.
            get { return Client.ConfigData != null && Client.ConfigData.IAMConfig != null && Client.ConfigData.IAMConfig.Enabled; }
        }

	    private IF88Client Client { get; set; }

        public InAppMessagingService(IF88Client client)
		{
			Client = client;

		    _model = new MessageModelData();

		    // The view gets the shared model and OnButtonClick as its callback, which is how
		    // button presses reach this service.
		    _view = new MessageView(_model, OnButtonClick);

            Client.Add<F88LoginResponse>(OnLoginResponse, uint.MaxValue);

            Client.Add<MessagesQueueSystemData>(OnMessagesReceivedEvent, uint.MaxValue);

			Client.Add<RestartGameState.ClearDataEvent>(OnClearDataEvent, uint.MaxValue);
		}

        /// <summary>
        /// Removes only the three subscriptions made in the constructor.
        /// </summary>
        public void Dispose()
        {
            Client.Remove<F88LoginResponse>(OnLoginResponse);

            Client.Remove<MessagesQueueSystemData>(OnMessagesReceivedEvent);

            Client.Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
        }

        public void FireImpressionAnalyticsEvent(Message message = null, Dictionary<string, object> eventData = null)
        {
			// A null message returns before UniqueID is regenerated, so later events keep the
			// previous popup's ID.
			if (!IAMActive || message == null)
            {
                return;
            }

			_popupLoadingTime = Client.CountingService.GetTimeSinceStart();

			// Concatenates the player ID, message ID and current UTC time, then passes the string
			// to Md5Sum. The time makes the ID differ for each impression of the same message.
			UniqueID = string.Concat(Client.F88Player.ID, message.ID.ToString(), DateTime.UtcNow).Md5Sum();

            var analyticsEvent = GetBaseIAMEvent("IAMPopupImpression", message);
			analyticsEvent.SetProperty("loading_time", _popupLoadingTime);
            analyticsEvent.SetProperty("message_type", message.MessageType);

            // The click event reads this timer with false and the coin-source event with true.
            Client.CountingService.StartNewTimer(TIMER_KEY_FROM_POPUP_START);

            // Collects the caller's pairs for the Redshift payload. Dictionary.Add throws on a
            // duplicate key, so caller data that already contains a key added below, such as
            // "action" or "popup_unique_id", makes the Redshift branch throw.
            var eventAux = new Dictionary<string, object>();
            if(eventData != null)
            {
                foreach (var kvpData in eventData)
                {
                    analyticsEvent.SetProperty(kvpData.Key, kvpData.Value);

                    eventAux.Add(kvpData.Key, kvpData.Value);
                }
            }

            Client.Broadcast(analyticsEvent);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                eventAux.Add("action", "impression");
                eventAux.Add("on_login", _loginFlagOn.ToString());
                eventAux.Add("origin_id", message.OriginID);
                eventAux.Add("popup_unique_id", UniqueID);
				eventAux.Add("loading_time", _popupLoadingTime);
                // The sequence timer has just started, so the impression sends 0, and "_" stands
                // for the button because nothing has been clicked yet.
                eventAux.Add("loading_sequence_time", 0f);
                eventAux.Add("button", "_");
                eventAux.Add("message_type", message.MessageType);

                // The caller's "value" is sent a second time under "amount".
                if (eventData != null && eventData.ContainsKey("value"))
                {
                    eventAux.Add("amount", eventData["value"]);
                }
                
                // Missing parameter and parameter2 keys are filled with "_", so both keys always
                // reach the payload.
                if (eventData == null || !eventData.ContainsKey(PROPERTY_PARAMETER))
                {
                    eventAux.Add(PROPERTY_PARAMETER, "_");
                }

                if (eventData == null || !eventData.ContainsKey("parameter2"))
                {
                    eventAux.Add("parameter2", "_");
                }

                // A caller can choose the Redshift event by passing an SGAnalyticsEventIds under
                // "redshift_event_id". Any other type, or no such key, falls back to
                // IAMPopupInteraction. The key itself is still copied into the payload.
                var redShiftEventID  = eventData != null && eventData.ContainsKey("redshift_event_id") && eventData["redshift_event_id"] is SGAnalyticsEventIds ? 
                    (SGAnalyticsEventIds) eventData["redshift_event_id"]
                    : SGAnalyticsEventIds.IAMPopupInteraction;

                Client.AnalyticsService.SendEvent(redShiftEventID, eventAux);
            }
        }

        /// <summary>
        /// Unlike the impression method, eventData is enumerated and indexed directly, so it must
        /// not be null here.
        /// </summary>
        public void FireClickAnalyticsEvent(Message message, Dictionary<string, object> eventData)
        {
            if (!IAMActive)
            {
                return;
            }

            // Click time is measured on the timer started at impression.
            float loadingSequenceTime = Client.CountingService.GetLoadingTime(TIMER_KEY_FROM_POPUP_START, false);

            var analyticsEvent = GetBaseIAMEvent("IAMPopupClicked", message);
            analyticsEvent.SetProperty("click_time", loadingSequenceTime);
            analyticsEvent.SetProperty("message_type", message.MessageType);

            var eventAux = new Dictionary<string, object>();
            foreach (var kvpData in eventData)
            {
                analyticsEvent.SetProperty(kvpData.Key, kvpData.Value);

                eventAux.Add(kvpData.Key, kvpData.Value);
            }

            Client.Broadcast(analyticsEvent);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                eventAux.Add("action", "clicked");
                eventAux.Add("on_login", _loginFlagOn.ToString());
                eventAux.Add("origin_id", message.OriginID);
                eventAux.Add("popup_unique_id", UniqueID);
				eventAux.Add("loading_time", _popupLoadingTime);
				eventAux.Add("loading_sequence_time", loadingSequenceTime);
                eventAux.Add("message_type", message.MessageType);

                if (eventData.ContainsKey("value"))
                {
                    eventAux.Add("amount", eventData["value"]);
                }

                if (!eventData.ContainsKey(PROPERTY_PARAMETER))
                {
                    eventAux.Add(PROPERTY_PARAMETER, "_");
                }

                if (!eventData.ContainsKey("parameter2"))
                {
                    eventAux.Add("parameter2", "_");
                }

                var redShiftEventID  = eventData.ContainsKey("redshift_event_id") && eventData["redshift_event_id"] is SGAnalyticsEventIds ? 
                    (SGAnalyticsEventIds) eventData["redshift_event_id"]
                    : SGAnalyticsEventIds.IAMPopupInteraction;

                Client.AnalyticsService.SendEvent(redShiftEventID, eventAux);
            }
        }

        /// <summary>
        /// When Redshift is enabled, eventData must contain "value", or the indexer throws.
        /// HandleAction always supplies it.
        /// </summary>
        public void FireCoinSourceAnalyticsEvent(Message message, Dictionary<string, object> eventData)
        {
            if (!IAMActive)
            {
                return;
            }

            var analyticsEvent = GetBaseIAMEvent("IAMPopupCoinSource", message);
            // The message type is formatted into SUFFIX_COIN_SOURCE_MESSAGE_TYPE here and again
            // for popup_type below.
            analyticsEvent.SetProperty("message_type", SUFFIX_COIN_SOURCE_MESSAGE_TYPE.Formato(message.MessageType));
            analyticsEvent.SetProperty("click_time", Client.CountingService.GetLoadingTime(TIMER_KEY_FROM_POPUP_START, true));

            var eventAux = new Dictionary<string, object>();
            foreach (var kvpData in eventData)
            {
                analyticsEvent.SetProperty(kvpData.Key, kvpData.Value);

                eventAux.Add(kvpData.Key, kvpData.Value);
            }

            Client.Broadcast(analyticsEvent);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                eventAux.Add("amount", eventData["value"]);
                eventAux.Add("popup_type", SUFFIX_COIN_SOURCE_MESSAGE_TYPE.Formato(message.MessageType));
                eventAux.Add("origin_id", message.OriginID);
                eventAux.Add("popup_value", message.OriginID);
                eventAux.Add("popup_action", VALUE_IN_APP_MESSAGE);
                eventAux.Add("inflow_outflow", "inflow");

                // The coin-source event ID can be overridden the same way through
                // "redshift_coin_source_event_id", defaulting to CoinSourcePromotion.
                var redShiftEventID = eventData.ContainsKey("redshift_coin_source_event_id")
                                      && eventData["redshift_coin_source_event_id"] is SGAnalyticsEventIds
                                          ? (SGAnalyticsEventIds)eventData["redshift_coin_source_event_id"]
                                          : SGAnalyticsEventIds.CoinSourcePromotion;

                Client.AnalyticsService.SendEvent(redShiftEventID, eventAux);
            }
        }

        /// <summary>
        /// Properties shared by every IAM bus event. Location is read from F88Client.Instance, not
        /// from the injected Client.
        /// </summary>
        private F88AnalyticsEvent GetBaseIAMEvent(string eventName, Message message)
        {
            var analyticsEvent = new F88AnalyticsEvent(eventName);

            // PROPERTIES    
            analyticsEvent.SetProperty("popup_unique_id", UniqueID);
            analyticsEvent.SetProperty("on_login", _loginFlagOn ? "yes" : "no");
            analyticsEvent.SetProperty("location", F88Client.Instance.AnalyticsService.Location);
            analyticsEvent.SetProperty("origin_id", message.OriginID);
            analyticsEvent.SetProperty("feature_specific", "_");
                        
            return analyticsEvent;
        }

        /// <summary>
        /// Actions run in array order. If one type fails to parse, it is logged and run as Dismiss,
        /// and the remaining actions still run. The model receives each action before HandleAction
        /// reacts to it.
        /// </summary>
        private void HandleMessageButtonActions(Message message, MessageActionData[] buttonDataActions, string buttonText, Dictionary<string, object> additionalEventData)
        {
            foreach (var action in buttonDataActions)
            {
                GameActionsService.eActionType currentActionType = GameActionsService.eActionType.Dismiss;

                try
                {
                    // If Parse throws, currentActionType keeps its Dismiss default.
                    currentActionType = action.Type.Parse<GameActionsService.eActionType>();
                }
                catch (Exception)
                {
                    Client.Crittercism.CallLeaveBreadcrumb(MESSAGE_ACTION_PARSE_ERROR_FORMAT.Formato(action.Type), eActionSourceType.Service);
                }

                _model.HandleGameAction(currentActionType, action.Value);

                HandleAction(message, action, currentActionType, buttonText, additionalEventData);
            }
        }

        private void HandleAction(Message message, MessageActionData actionData, GameActionsService.eActionType actionType, string buttonText, Dictionary<string, object> additionalEventData)
        {
            switch (actionType)
            {
                case GameActionsService.eActionType.Dismiss:
                    break;
                // Coin analytics use the message ID, the whole-number value and the button text.
                // Matching keys in additionalEventData overwrite these; for example, an extra
                // "button" entry replaces the button text.
                case GameActionsService.eActionType.Collect_Coins:
                    // A value that is not an integer sends no coin-source analytics; the later
                    // actions still run.
                    if (!long.TryParse(actionData.Value, out long coinValue))
                    {
                        break;
                    }

                    var analyticsEventData = new Dictionary<string, object>();
                    analyticsEventData.Add("message_id", message.ID);
                    analyticsEventData.Add("value", coinValue.NoCents());
                    analyticsEventData.Add("button", buttonText);

                    foreach (var additionalData in additionalEventData)
                    {
                        if (analyticsEventData.ContainsKey(additionalData.Key))
                        {
                            analyticsEventData[additionalData.Key] = additionalData.Value;
                        } else
                        {
                            analyticsEventData.Add(additionalData.Key, additionalData.Value);
                        }
                    }

                    FireCoinSourceAnalyticsEvent(message, analyticsEventData);
                    break;
                // Navigation happens only when the value parses as an int, the slot is available
                // and the player is not already in it. Otherwise nothing happens and no log is
                // written.
                case GameActionsService.eActionType.Direct_To_Slot:
                    int slotID;

                    if (int.TryParse(actionData.Value, out slotID))
                    {
                        if (Client.Slots.IsSlotAvailable(slotID) && !Client.Slots.IsInSlot(slotID))
                        {
                            F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, "HandleAction", GO_TO_SLOT_ACTION.Formato(slotID), null, string.Empty);

                            var eventAdditionalPairs = new Dictionary<string, object>();

                            eventAdditionalPairs.Add("message_id", message.ID);
                            eventAdditionalPairs.Add("slot_origin_unique_id", UniqueID);

                            // The caller's message_type becomes the navigation origin, or the
                            // empty string if it is absent.
                            var origin = additionalEventData.ContainsKey("message_type")
                                             ? additionalEventData["message_type"].ToString()
                                             : string.Empty;

                            Client.GameActionsService.GoToSlot(slotID, origin, impressionId: string.Empty, additionEventPairs: eventAdditionalPairs);
                        }
                    }

                    break;
                case GameActionsService.eActionType.Link:
                    if (!actionData.Value.IsNothing())
                    {
                        F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, "HandleAction", GO_TO_LINK_ACTION.Formato(actionData.Value), null, string.Empty);

                        // Exact case-sensitive string comparison. Only a link identical to the
                        // configured store URL is reported as "update_app"; every other link is
                        // "link".
                        var origin = actionData.Value.Equals(
                            Client.GameSettings.StoreUrl
                        )
                            ? "update_app"
                            : "link";

                        Client.GameActionsService.GoToLink(actionData.Value, origin);
                    }

                    break;
                default:                    
                    break;
            }
        }

        /// <summary>
        /// Each login also subscribes to the lobby unload event, and that handler removes its own
        /// subscription when it clears the flag.
        /// </summary>
        private void OnLoginResponse(F88LoginResponse data)
        {
            _loginFlagOn = true;
            Client.Add<LobbyGameState.UnloadStarted>(OnLobbyUnloadingResponse, uint.MaxValue);
        }

        private void OnLobbyUnloadingResponse(LobbyGameState.UnloadStarted data)
        {
            _loginFlagOn = false;
            Client.Remove<LobbyGameState.UnloadStarted>(OnLobbyUnloadingResponse);
        }

		/// <summary>
		/// The handler removes itself first, so each click's subscription handles exactly one
		/// response.
		/// </summary>
		private void OnIAMResponseEvent(IAMResponse response)
		{
			Client.Remove<IAMResponse>(OnIAMResponseEvent);

            if (!IAMActive)
            {
                return;
            }

			if (response.IsOk)
			{
				return;
			}

			// A failed claim is logged with its reason, and the popup is then dismissed.
			var e = new Exception(MESSAGE_CLAIM_ERROR_FORMAT.Formato(response.ErrorReason));
			Client.Crittercism.CallLogHandledException(e);

            // NOTE: this IAM request don't warrant showing any error.
		    Client.GameActionsService.DismissPopup();
		}

        private void OnMessagesReceivedEvent(MessagesQueueSystemData data)
        {
            if (!IAMActive)
            {
                return;
            }

            // The received queue replaces the model's data.
            _model.SetData(data.MessagesQueue);
        }

        private void OnClearDataEvent(RestartGameState.ClearDataEvent data)
        {
        }

        /// <summary>
        /// Raises the on button click event. When a button is pressed on the message. 
        /// </summary>
        /// <param name="buttonData">Button data.</param>
        /// <param name="message">Message data.</param>
        private void OnButtonClick(Message message, MessageButtonData buttonData, Dictionary<string, object> additionalEventData)
        {
            if (!IAMActive)
            {
                return;
            }

            // Subscribing before the request is broadcast means a response delivered during
            // Broadcast is still caught.
            Client.Add<IAMResponse>(OnIAMResponseEvent, uint.MaxValue);

            var request = ScriptableObject.CreateInstance<IAMRequest>();
            request.MessageID = message.ID;
            request.ButtonID = buttonData.ID;
            Client.Broadcast(request);

            // The button's actions run right after the claim is sent and do not wait for the
            // response.
            HandleMessageButtonActions(message, buttonData.Actions, buttonData.Text, additionalEventData);
        }
    }
}
