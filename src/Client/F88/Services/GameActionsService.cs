using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Client.F88.Services;

namespace RENNOTIA.Client.F88.Services
{
    /// <summary>
    /// A class that centralises common actions that use system resources in a similar way, making it easier 
    /// to change the behaviour of these actions globally in the application just by changing how the service handles them.
    /// </summary>
	public class GameActionsService : IGameActionsService
	{
        #region Constants

        private const string CRITTERCISM_MISSING_SLOT_INFO_FORMAT = "Missing slot info for slot id: {0}";
        private const string STORE_URL_ERROR = "Missing store URL";
        private const string URL_ERROR = "Missing URL to open";
        private const string REDIRECT_EVENT_NAME = "RedirectToURL";

        #endregion

        #region Classes and Enums        

        /// <summary>
        /// Signals the popup manager that it needs to dismiss the popup on screen.
        /// </summary>
        public class OnDismissPopup {}

        /// <summary>
        /// The possible actions to be done by this service.
        /// </summary>
        public enum eActionType
        {
            Dismiss,
            Collect_Coins,
            Activate_Booster,
            Open_Store,
            Direct_To_Slot,
            Enter_Lobby,
            Facebook_Connect,
            Facebook_Like,
            YouTube_Like,
            Link
        }

        private class GoToSlotData
        {
            public int SlotID;
            public string Origin;
            public string ImpressionId;
            public Dictionary<string, object> AdditionEventPairs;

            public GoToSlotData(int slotID, string origin, string impressionId = null, Dictionary<string, object> additionEventPairs = null)
            {
                SlotID = slotID;
                Origin = origin;
                ImpressionId = impressionId;
                AdditionEventPairs = additionEventPairs;
            }
        }

        #endregion

		#region Private Properties

		private IF88Client Client { get; set; }

        private GoToSlotData _goToSlotData;

		#endregion

		#region Constructors/Destructors/Initializers

		public GameActionsService(IF88Client client)
		{
			Client = client;

			// Registered with uint.MaxValue as its priority; the handler unhooks this service on a
			// data-clear restart, so it must stay registered until then.
			Client.Add<RestartGameState.ClearDataEvent>(OnClearDataEvent, uint.MaxValue);
		}

		/// <summary>
		/// The finalizer only unhooks listeners; it runs on the garbage collector's schedule, so
		/// the registrations can outlive the last use of this service.
		/// </summary>
		~GameActionsService()
		{
			RemoveListeners();
		}

		#endregion


		#region Public Methods

        /// <summary>
        /// Requests that the current popup being shown be dismissed.
        /// </summary>
        public void DismissPopup()
        {
            Client.Broadcast(new OnDismissPopup());
        }
            
        /// <summary>
        /// Sends the user to a slot with the given id.
        /// </summary>
        /// <param name="slotID">Slot ID.</param>
        /// <param name="origin">The screen or feature the user is coming from.</param>
        public void GoToSlot(int slotID, string origin, string impressionId = null, Dictionary<string, object> additionEventPairs = null)
        {
            // Ignore the request if we are already in the same slot.
            if (Client.Slots.IsInSlot(slotID))
            {
                return;
            }

            var slotData = SlotGameInfoService.Instance.GetSlotData(slotID);

            if (slotData == null)
            {
                Client.Crittercism.CallLogHandledException(new Exception(CRITTERCISM_MISSING_SLOT_INFO_FORMAT.Formato(slotID)));
                return;
            }

            // Queued popups are cleared even when the switch is deferred behind a spin, so they
            // are gone before the transition happens.
            Client.PopupManager.ClearPopupQueues(false);

            // Checks if we are in the middle of a spin. Needs to defer transition until spin is over.
            if (Client.GetCurrentGameState() == eGameState.Slot
                && Client.Slots.Interface.IsSpinning)
            {
                _goToSlotData = new GoToSlotData(slotID, origin, impressionId, additionEventPairs);
                // The listener is removed in HandleOnSpinSubmitted once a spin is submitted, which
                // then retries GoToSlot with the stored arguments.
                Client.Slots.Interface.OnSpinSubmitted.AddListener(HandleOnSpinSubmitted);
            }
            else
            {
                var slotTimer = string.Empty;
                var originId = string.Empty;

                // Both optional keys fall back to an empty string when additionEventPairs is null
                // or lacks them, so slot-load analytics always gets non-null values.
                if (additionEventPairs != null && additionEventPairs.ContainsKey("slot_timer"))
                {
                    slotTimer = additionEventPairs["slot_timer"].ToString();
                }

                if (additionEventPairs != null && additionEventPairs.ContainsKey("slot_origin_unique_id"))
                {
                    originId = additionEventPairs["slot_origin_unique_id"].ToString();
                }

                // Load data is created before the state switch so the slot-load analytics can read
                // it while the new state loads.
                Client.AnalyticsService.CreateNewSlotLoadData(impressionId, origin, slotID, slotTimer, originId);
                Client.Slots.SendSlotClickedEvent(slotID, origin, additionEventPairs);
                Client.SwitchGameState(new SlotGameState(slotID), true);
            }
        }

        /// <summary>
        /// Sends the user to lobby with the given id.
        /// </summary>
        /// <param name="nextLobbyID">Lobby ID.</param>
        /// <param name="gameID">The next game ID</param>
        /// <param name="additionEventPairs">Optional key-value pairs to be sent to the redshift (and other analytics providers)</param>
        /// <param name="appLaunch">if set to <c>true</c> flags the lobby load as the app startup.</param>
        /// <param name="forceExit">if set to <c>true</c> forces the exit of the current game no matter what.</param>
        public void GoToLobby(int nextLobbyID, int gameID, Dictionary<string, object> additionEventPairs, bool appLaunch = false, bool forceExit = true)
        {
            string button = null;
            string origin = null;
            string impressionId = null;
            bool popup = false;

            if (additionEventPairs != null)
            {
                // A missing dictionary or key leaves the field null; values of any type are
                // converted with ToString.
                button = additionEventPairs.ContainsKey("button") ? additionEventPairs["button"].ToString() : null;
                origin = additionEventPairs.ContainsKey("origin") ? additionEventPairs["origin"].ToString() : null;
                impressionId = additionEventPairs.ContainsKey("impression_id") ? additionEventPairs["impression_id"].ToString() : null;
                // The "popup" entry must hold a boxed bool; any other type there throws an
                // InvalidCastException.
                popup = additionEventPairs.ContainsKey("popup") && ((bool)additionEventPairs["popup"] == true);
            }

            // Lobby load data is written on every call, including app launch and the early returns
            // below, so these fields are set even when no lobby switch happens.
            Client.AnalyticsService.LobbyLoadData.Origin = origin;
                
            Client.AnalyticsService.LobbyLoadData.PreviousLocation = Client.AnalyticsService.Location;
            Client.AnalyticsService.LobbyLoadData.ImpressionId = impressionId;
            Client.AnalyticsService.LobbyLoadData.Button = button;
            Client.AnalyticsService.LobbyLoadData.AppLaunch = appLaunch;
            Client.AnalyticsService.LobbyLoadData.OriginID = Client.AnalyticsService.GetOriginID(appLaunch, popup, impressionId);

            if (!appLaunch)
            {
                // The click is logged before the range check, so an out-of-range lobby id is still
                // recorded as a click.
                Client.LobbyManager.SendGotoLobbyClickEvent(button , origin, nextLobbyID, impressionId);
                                    
                // Lobby ids are 1-based: valid ids are 1 to LobbiesDataList.Count inclusive. With
                // 3 lobbies, 0 and 4 return here without switching state.
                if (nextLobbyID < 1 || nextLobbyID > Client.LobbyManager.LobbiesDataList.Count){
                    return;
                }

                var useGameId = Client.LobbyManager.GameToLobbyID.ContainsKey(gameID) && Client.LobbyManager.GameToLobbyID[gameID] == nextLobbyID;
                // gameID is kept only if it maps to this lobby or is already -1000; otherwise 1000
                // is used. For example, gameID 42 mapped to lobby 2 while going to lobby 3 gives
                // gotoID 1000.
                var gotoID = !useGameId && gameID != -1000 ? 1000 : gameID;
                        
                // Already in the target lobby and not inside a slot: only focus the slot and skip
                // reloading the lobby.
                if (Client.LobbyManager.GetLobbyID() == nextLobbyID && !Client.IsCurrentState(eGameState.Slot))
                {
                    Client.Broadcast(new F88LobbyManager.FocusOnSlotEvent(gotoID));
                    return;
                }

                Client.SlotFeatureManager.DeleteFeatureSlotData();
                Client.PopupManager.ClearPopupQueues(false);

                Client.F88Player.LastGameId = gameID;

                Client.LobbyManager.SetLobbyID(nextLobbyID);
                Client.AnalyticsService.ResetSlotLoadData();

                Client.Broadcast(ScriptableObject.CreateInstance<F88ChangeLobbyEvent>());
            }

            // On app launch the block above is skipped, so the lobby id is not set here and the
            // lobby analytics state is not reset.
            var currentState = Client.GetCurrentGameState();
            var loadMark = "spin_funnel";

            // Coming from the lobby or a slot marks "lobby_load"; any other state, such as
            // startup, keeps "spin_funnel".
            if (currentState == eGameState.Lobby || currentState == eGameState.Slot)
            {
                loadMark = "lobby_load";
            }

            Client.AnalyticsService.LobbyLoadData.LoadMark = loadMark;
            Client.SwitchGameState(new LobbyGameState(nextLobbyID, origin), forceExit);
        }

        /// <summary>
        /// Navigates to some link.
        /// </summary>
        /// <param name="link">Link.</param>
        /// <param name="redirectType">Redirect type.</param>
        public void GoToLink(string link, string redirectType = "")
        {
            if (string.IsNullOrEmpty(link))
            {
                Client.Crittercism.CallLogHandledException(new SGException(URL_ERROR));
                return;
            }

            // The default is an empty string, so by default no redirect event is sent; only a
            // non-empty redirect type sends one.
            if(redirectType != string.Empty)
            {
                SendURLEvent(redirectType, link.StandardizeText());
            }
                
            Application.OpenURL(link);
        }

        /// <summary>
        /// Navigates to the market URL for the game (collected from config).
        /// </summary>
        public void GoToMarket()
        {
            if (string.IsNullOrEmpty(Client.GameSettings.StoreUrl))
            {
                Client.Crittercism.CallLogHandledException(new SGException(STORE_URL_ERROR));
                return;
            }
            // The "update_app" event is sent here and GoToLink is called without a redirect type,
            // so the redirect is logged only once.
            SendURLEvent("update_app", Client.GameSettings.StoreUrl.StandardizeText());
            GoToLink(Client.GameSettings.StoreUrl);
        }

		#endregion

		#region Private Methods

        /// <summary>
        /// Sends an analytics event for tracking the "redirect_to_url" event type.
        /// </summary>
        /// <param name="redirectType">Redirect type.</param>
        /// <param name="url">URL.</param>
        private void SendURLEvent(string redirectType, string url)
        {
            // The Redshift event depends on RedshiftEnabled, but the broadcast F88AnalyticsEvent
            // below is always sent.
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> analyticsData = new Dictionary<string, object>
                {
                    {"redirect_type", redirectType},
                    {"url", url}
                };

                Client.AnalyticsService.SendEvent(RENNOTIA.Shared.Analytics.SGAnalyticsEventIds.RedirectToURL, analyticsData);
            }

            var analyticsEvent = new F88AnalyticsEvent(REDIRECT_EVENT_NAME);
            analyticsEvent.SetProperty("redirect_type", redirectType);
            analyticsEvent.SetProperty("url", url);
            analyticsEvent.SetProperty("location", Client.AnalyticsService.Location);
            Client.Broadcast(analyticsEvent);
        }

        /// <summary>
        /// Handles the on spin submitted.
        /// </summary>
        /// <param name="submitted">If set to <c>true</c> submitted.</param>
        private void HandleOnSpinSubmitted(bool submitted)
        {
            // A spin that was not submitted keeps the listener attached, so the deferred switch
            // waits for the next submitted spin.
            if (submitted)
            {
                // The listener is removed before GoToSlot runs so a retried deferral can add it
                // again without it being registered twice.
                Client.Slots.Interface.OnSpinSubmitted.RemoveListener(HandleOnSpinSubmitted);

                if (_goToSlotData == null)
                {
                    return;
                }

                var goToSlotData = _goToSlotData;

                // Cleared before the call; if GoToSlot defers again, it stores a new GoToSlotData
                // that is kept for the next submitted spin.
                _goToSlotData = null;

                GoToSlot(goToSlotData.SlotID, goToSlotData.Origin, goToSlotData.ImpressionId, goToSlotData.AdditionEventPairs);
            }
        }

        /// <summary>
        /// Removes the listeners.
        /// </summary>
        private void RemoveListeners()
        {
            Client.Slots.Interface.OnSpinSubmitted.RemoveListener(HandleOnSpinSubmitted);
            Client.Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
        }

        /// <summary>
        /// Clears the data event.
        /// </summary>
        /// <param name="eventData">Event data.</param>
        private void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
        {
            RemoveListeners();
        }

		#endregion
	}

}
