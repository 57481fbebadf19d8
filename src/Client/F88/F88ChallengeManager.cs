/*
 * Keeps the client's copy of the current challenge set, merges server updates into it, and drives
 * the popups, lobby and slot indicator widgets and analytics around it. Feature data messages flow
 * through HandleFeatureData. It either stores a full set or merges a partial progress update by Id
 * into the stored objects, then recomputes the public properties and broadcasts a
 * ChallengeSetUpdateEvent listing what changed. FeatureEndTime comes from the set's remaining
 * seconds; it gates the indicators and is polled in Update, which ends the feature by withdrawing
 * the pending challenges popup and broadcasting KillSignal. Subscriptions are made in Start and
 * undone in OnDestroy, and a one-shot pair of handlers opens the popup on the first feature data
 * after login.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Shared.Analytics;

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// A single manager registered on the client in Awake. Many members read CurrentChallengeSet
    /// without a null check, so they expect feature data carrying a challenge set to have arrived
    /// already.
    /// </summary>
    public class F88ChallengeManager : F88MonoBehaviour, IF88ChallengeManager
    {
        public const string ASSET_NAME = "ChallengeManager";
        /// <summary>
        /// Keys of the data dictionaries passed to the challenges popup and the challenge-completed
        /// popup.
        /// </summary>
        public const string POPUP_DATA_CHALLENGE_SET = "challenge_set";
        public const string POPUP_DATA_CHALLENGE = "challenge";
        public const string POPUP_DATA_BONUS_CHALLENGE = "bonus_challenge";
        public const string POPUP_DATA_CHALLENGE_INDEX = "challenge_index";

        /// <summary>
        /// Event types for SendChallengeSetAnalyticsEvent; only the impression type also creates
        /// the impression that challenge actions later read.
        /// </summary>
        public const string ANALYTICS_EVENT_TYPE_IMPRESSION = "impression";
        public const string ANALYTICS_EVENT_TYPE_CLOSE = "close";
        private const string ANALYTICS_EVENT_TYPE_ENDED = "ended";

        /// <summary>
        /// Reported as challenge_progress in the Redshift event sent by ClaimChallenge.
        /// </summary>
        public const string VALUE_ONE_HUNDRED = "100";

        /// <summary>
        /// Values for active_progress_bonus in SendChallengeClickedEvent, chosen by
        /// IsBonusChallengeActive.
        /// </summary>
        public const string ANALYTICS_CHALLENGE_TYPE_CHALLENGE = "challenge";
        public const string ANALYTICS_CHALLENGE_TYPE_BONUS_CHALLENGE = "active_bonus_challenge";

        /// <summary>
        /// Impression origins; ClaimChallenge passes the challenge-set origin to
        /// SendChallengeClaimEvent.
        /// </summary>
        public const string ANALYTICS_ORIGIN_CHALLENGE_SET= "challenge_set";
        public const string ANALYTICS_ORIGIN_CHALLENGE_COMPLETED = "challenge_completed";


        /// <summary>
        /// Key under which the challenges popup impression is created and later read by the slot
        /// and lobby navigation in InvokeChallengeAction.
        /// </summary>
        private const string CHALLENGE_POPUP_IMPRESSION_KEY_CHALLENGE_SET = "challenge_set_impression";
        private const string WIDGET_ERROR_MESSAGE = "Layout View component not existing in game object";
        private const string ASSET_NAME_CHALLENGE_LOBBY_INDICATOR = "ChallengeLobbyIndicator";
        private const string ASSET_NAME_CHALLENGE_SLOT_INDICATOR = "ChallengeSlotIndicatorLocator";
        private const string ACTION_BUTTON_NAME = "SelectionAreaButton";
        private const string LOGS_CLASS_NAME = "F88ChallengeManager";
        private const string LOGS_INVOKE_METHOD = "InvokeChallengeAction";
        /// <summary>
        /// Format strings for the debug logs in InvokeChallengeAction; {0} is the action type or
        /// the game ID.
        /// </summary>
        private const string CRITTERCISM_INVOKE_ACTION_FORMAT = "[Challenges] - Invoke Action: {0}";
        private const string CRITTERCISM_PROMO_SLOT_ID_FORMAT = "[Challenges] - Challenge action refers to promo slot: {0}";
        private const string CRITTERCISM_PREVIEW_SLOT_ID_FORMAT = "[Challenges] - Challenge action refers to preview slot: {0}";
        private const string CRITTERCISM_GO_TO_SLOT_ACTION = "[Challenges] - Action: Go to slot to slot ID: {0}";
        private const string CRITTERCISM_EMPTY_DATA_ERROR = "[Challenges] - Challenge Data is null or empty";

        private LayoutController _layoutController;
        /// <summary>
        /// Indicator widget currently added to the layout, or null; it is set in OnAssetCreated and
        /// removed when a lobby or slot starts loading.
        /// </summary>
        private F88PrioritizedWidget _currentView;
        /// <summary>
        /// GUID of the last challenges popup request, kept so that request can be withdrawn when
        /// the set's time runs out.
        /// </summary>
        private string _popupRequestUniqueID;

        public F88ChallengeSetData CurrentChallengeSet { get; private set; }
        /// <summary>
        /// Number of challenges in state started, or 1 while the bonus challenge is active;
        /// recomputed in UpdatePublicProperties.
        /// </summary>
        public int ActiveChallengeCount { get; private set; }
        /// <summary>
        /// Set true by UpdatePublicProperties when the end time lies in the future; cleared only by
        /// Update on expiry and by OnClearDataEvent.
        /// </summary>
        public bool IsFeatureActive { get; private set; }
        public bool IsBonusChallengeActive { get; private set; }
        /// <summary>
        /// UTC time at which the set ends, computed as now plus SecondsLeft each time feature data
        /// arrives.
        /// </summary>
        public DateTime FeatureEndTime { get; private set; }

        /// <summary>
        /// Concatenates the set Id with the player ID, so Id "abc" and player 42 give "abc42"; a
        /// challenge set must already be loaded.
        /// </summary>
        public string UniqueID => CurrentChallengeSet.Id + F88Client.Instance.F88Player.ID.ToString();

        protected void Awake()
        {
            // After this assignment Client.ChallengeManager resolves to this instance, which the
            // claim methods and analytics methods call back into.
            Client.ChallengeManager = this;
            _layoutController = Client.FeatureControllers.LayoutController;
        }

        /// <summary>
        /// Polls for expiry every frame. The end logic runs once per activation because
        /// IsFeatureActive is cleared first and stays false until new feature data sets it again.
        /// </summary>
        protected virtual void Update()
        {
            if (!IsFeatureActive)
            {
                return;
            }

            // The feature keeps running while the end time is now or later; only an end time
            // strictly in the past ends it.
            if (FeatureEndTime >= DateTime.UtcNow)
            {
                return;
            }

            IsFeatureActive = false;
            // CurrentChallengeSet is kept here, so the ended event still reports the expired set's
            // challenges and states.
            SendChallengeSetAnalyticsEvent(ANALYTICS_EVENT_TYPE_ENDED);
            HandleChallengeSetTimeEnded();
        }

        private void HandleChallengeSetTimeEnded()
        {
            // Withdraws the challenges popup opened most recently by OpenChallengesPopup if it is
            // still waiting; completed popups have no stored ID and are not withdrawn.
            Client.PopupManager.RemovePendingRequestIfExists(_popupRequestUniqueID);
            // KillSignal carries no data; OnClearDataEvent broadcasts the same signal when data is
            // cleared.
            Client.Broadcast(new KillSignal());
        }

        protected virtual void Start()
        {
            // HandleFeatureData is added without the uint.MaxValue argument that the other
            // handlers get; OnLoginResponse later removes itself after the first login response.
            Client.Add<F88ChallengesFeatureData>(HandleFeatureData);
            Client.Add<LobbyGameState.LoadStarted>(OnLobbyLoadStarted, uint.MaxValue);
            Client.Add<LobbyGameState.LoadCompleted>(OnLobbyLoadCompleted, uint.MaxValue);
            Client.Add<SlotGameState.LoadStarted>(OnSlotLoadStarted, uint.MaxValue);
            Client.Add<SlotGameState.LoadCompleted>(OnSlotLoadCompleted, uint.MaxValue);
            Client.Add<RestartGameState.ClearDataEvent>(OnClearDataEvent, uint.MaxValue);
            Client.Add<F88LoginResponse>(OnLoginResponse, uint.MaxValue);
        }

        protected virtual void OnDestroy()
        {
            // Every handler added in Start is removed here; HandleFeatureDataAfterLogin is removed
            // either by itself or by OnClearDataEvent.
            Client.Remove<F88ChallengesFeatureData>(HandleFeatureData);
            Client.Remove<LobbyGameState.LoadStarted>(OnLobbyLoadStarted);
            Client.Remove<LobbyGameState.LoadCompleted>(OnLobbyLoadCompleted);
            Client.Remove<SlotGameState.LoadStarted>(OnSlotLoadStarted);
            Client.Remove<SlotGameState.LoadCompleted>(OnSlotLoadCompleted);
            Client.Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
            Client.Remove<F88LoginResponse>(OnLoginResponse);
        }

        /// <summary>
        /// Opens the challenges popup with the whole current set and tracks its request ID. Each
        /// call replaces the tracked ID, so only the latest request is withdrawn on expiry.
        /// </summary>
        public void OpenChallengesPopup(string origin)
        {
            var data = new Dictionary<string, object>();
            data.Add("origin", origin);
            data.Add(POPUP_DATA_CHALLENGE_SET, CurrentChallengeSet);

            var popupRequest = new F88PopupRequest(F88PopupManager.PopupNames.Challenges.ToString(), data, false);
            _popupRequestUniqueID = Guid.NewGuid().ToString();
            popupRequest.PopupUniqueID = _popupRequestUniqueID;
            Client.PopupManager.ShowPopup(popupRequest);
        }

        public void OpenChallengeCompletedPopup(F88ChallengeData challengeData, string origin, bool bonusChallenge)
        {
            var data = new Dictionary<string, object>();
            data.Add(POPUP_DATA_BONUS_CHALLENGE, bonusChallenge);
            data.Add("origin", origin);
            data.Add(POPUP_DATA_CHALLENGE, challengeData);
            // The index is 1-based; see GetChallengeIndex.
            data.Add(POPUP_DATA_CHALLENGE_INDEX, GetChallengeIndex(challengeData));

            Client.PopupManager.ShowPopup(new F88PopupRequest(F88PopupManager.PopupNames.ChallengeCompleted.ToString(), data, false));
        }

        /// <summary>
        /// Creates the widget only while the feature is active; OnAssetCreated adds it to the
        /// layout, and a load failure is only logged.
        /// </summary>
        public void ShowLobbyIndicator()
        {
            if (IsFeatureActive)
            {
                Client.CreateAsset(ASSET_NAME_CHALLENGE_LOBBY_INDICATOR, OnAssetCreated, OnChallengeIndicatorLoadingFailed);
            }
        }

        public void ShowSlotIndicator()
        {
            if (IsFeatureActive)
            {
                Client.CreateAsset(ASSET_NAME_CHALLENGE_SLOT_INDICATOR, OnAssetCreated, OnChallengeIndicatorLoadingFailed);
            }
        }

        /// <summary>
        /// Claims one challenge. The request carries both the set Id and the challenge Id, while
        /// ClaimReward sends the set Id alone to claim the set's reward.
        /// </summary>
        public void ClaimChallenge(F88ChallengeData challengeData)
        {
            Client.Broadcast(new F88ChallengesClaimRequest(CurrentChallengeSet.Id, challengeData.Id));
            SendChallengeClaimEvent(challengeData, ANALYTICS_ORIGIN_CHALLENGE_SET);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                // Redshift receives the 1-based challenge index and progress "100"; the amount
                // comes from the challenge's first reward.
                var baseData = Client.ChallengeManager.GetChallengesAnalyticsBaseData(GetChallengeIndex(challengeData).ToString(), VALUE_ONE_HUNDRED);
                baseData.Add("amount", challengeData.Rewards[0].Value.NoCents());
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.ChallengesCompletedClicked, baseData);
            }
        }

        /// <summary>
        /// Claims the set's reward, read from the first entry of Rewards. That is the same entry
        /// whose claimed state makes IsBonusChallengeActive true.
        /// </summary>
        public void ClaimReward()
        {
            Client.Broadcast(new F88ChallengesClaimRequest(CurrentChallengeSet.Id));
            SendRewardClaimEvent(CurrentChallengeSet.Rewards[0]);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                var baseData = Client.ChallengeManager.GetChallengesAnalyticsBaseData();
                baseData.Add("amount", CurrentChallengeSet.Rewards[0].Value.NoCents());
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.ChallengesBigRewardClaimed, baseData);
            }
        }

        /// <summary>
        /// Sends the click analytics, then acts on the challenge's action type; dismiss and any
        /// type not listed do nothing further.
        /// </summary>
        public void InvokeChallengeAction(F88ChallengeData challengeData)
        {
            SendChallengeClickedEvent(challengeData);
            F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, LOGS_INVOKE_METHOD, CRITTERCISM_INVOKE_ACTION_FORMAT.Formato(challengeData.Action.Type), null, "Challenges");

            switch (challengeData.Action.Type)
            {
                case "enter_slot":
                    // The first element of the action value is the game ID. When the array is null
                    // or empty, the error is reported and game ID 0 goes into the checks below.
                    var gameIDArray = challengeData.Action.Value;
                    var gameID = 0;
                    if (gameIDArray != null && gameIDArray.Length > 0)
                    {
                        gameID = gameIDArray[0];
                    }
                    else
                    {
                        Client.Crittercism.LeaveBreadcrumb(CRITTERCISM_EMPTY_DATA_ERROR);
                        Client.Crittercism.LogHandledException(new Exception(CRITTERCISM_EMPTY_DATA_ERROR));
                    }
                    // Stops if the slot is unavailable or the player is already in that slot.
                    if (!Client.Slots.IsSlotAvailable(gameID) || Client.Slots.IsInSlot(gameID))
                    {
                        return;
                    }

                    // A game with no lobby mapping can only be opened as a promo slot; without
                    // promo slot data, the action ends here with no navigation.
                    if (!Client.LobbyManager.GameToLobbyID.TryGetValue(gameID, out int lobbyID))
                    {
                        if (Client.SlotFeatureManager.FeatureData != null && Client.SlotFeatureManager.FeatureData.PromoSlot != null) // the promo slot feature shares the promo slot id to be shown
                        {
                            F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, LOGS_INVOKE_METHOD, CRITTERCISM_PROMO_SLOT_ID_FORMAT.Formato(gameID), null, "Challenges");
                            var infoDataPromoSlot1 = new Dictionary<string, object>();
                            var impIDPromoSlot0 = F88.Analytics.AnalyticsService.GetImpression(CHALLENGE_POPUP_IMPRESSION_KEY_CHALLENGE_SET);
                            infoDataPromoSlot1.Add("slot_timer", (FeatureEndTime - DateTime.UtcNow.TimeOfDay).DateTimeToString());
                            infoDataPromoSlot1.Add("slot_origin_unique_id", impIDPromoSlot0);
                            Client.GameActionsService.GoToSlot(gameID, "challenges", impIDPromoSlot0, infoDataPromoSlot1);
                        }
                        return;
                    }

                    if (Client.SlotFeatureManager.FeatureData != null && Client.SlotFeatureManager.FeatureData.PreviewSlot != null)// the preview slot feature shares a slot to be previewed
                    {
                        F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, LOGS_INVOKE_METHOD, CRITTERCISM_PREVIEW_SLOT_ID_FORMAT.Formato(gameID), null, "Challenges");
                    }
                    // With DirectToSlotEnabled the slot opens straight away with the impression ID
                    // and remaining-time info. Otherwise the lobby found above opens with the game
                    // ID and an action dictionary tagged with origin challenges and the selection
                    // button name.
                    if (Client.ConfigData.ChallengesConfig.DirectToSlotEnabled)
                    {
                        F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, LOGS_INVOKE_METHOD, CRITTERCISM_GO_TO_SLOT_ACTION.Formato(gameID), null, "Challenges");
                        var infoDataPromoSlot = new Dictionary<string, object>();
                        var impIDPromoSlot1 = F88.Analytics.AnalyticsService.GetImpression(CHALLENGE_POPUP_IMPRESSION_KEY_CHALLENGE_SET);
                        infoDataPromoSlot.Add("slot_timer", (FeatureEndTime - DateTime.UtcNow.TimeOfDay).DateTimeToString());
                        infoDataPromoSlot.Add("slot_origin_unique_id", impIDPromoSlot1);
                        Client.GameActionsService.GoToSlot(gameID, "challenges", impIDPromoSlot1, infoDataPromoSlot);
                    }
                    else
                    {
                        var action = new Dictionary<string, object>();
                        action.Add("popup", true);
                        action.Add("origin", "challenges");
                        action.Add("button", ACTION_BUTTON_NAME);
                        action.Add("impression_id", F88.Analytics.AnalyticsService.GetImpression(CHALLENGE_POPUP_IMPRESSION_KEY_CHALLENGE_SET));
                        Client.GameActionsService.GoToLobby(lobbyID, gameID, action, false, true);
                    }

                    break;

                case "enter_lobby":
                    var lobbyIDArray = challengeData.Action.Value;
                    // Only the first value is used, as the lobby ID.
                    var lobbyId = lobbyIDArray[0];
                    if (!Client.LobbyManager.IsLobbyAvailable(lobbyId))
                    {
                        return;
                    }

                    var action2 = new Dictionary<string, object>();
                    action2.Add("popup", true);
                    action2.Add("origin", "challenges");
                    action2.Add("button", ACTION_BUTTON_NAME);
                    action2.Add("impression_id", F88.Analytics.AnalyticsService.GetImpression(CHALLENGE_POPUP_IMPRESSION_KEY_CHALLENGE_SET));
                    // Game ID -1 goes with lobby-only navigation, unlike the enter_slot branch,
                    // which passes the slot's game ID.
                    Client.GameActionsService.GoToLobby(lobbyId, -1, action2, false, true);
                    break;

                // Each shop action opens the matching store type with origin challenges and the
                // same two false flags.
                case "enter_shop_buy_coins":
                    Client.StoreManager.OpenStore(StoreTypes.buy_coins, "challenges", false, false);
                    break;

                case "enter_shop_out_of_coins":
                    Client.StoreManager.OpenStore(StoreTypes.out_of_coins, "challenges", false, false);
                    break;

                case "enter_shop_special_offer":
                    Client.StoreManager.OpenStore(StoreTypes.special_offer, "challenges", false, false);
                    break;

                case "enter_shop_first_time_buyers":
                    Client.StoreManager.OpenStore(StoreTypes.first_time_buyers, "challenges", false, false);
                    break;

                case "dismiss":
                    break;
            }
        }

        /// <summary>
        /// Returns the challenge's 1-based position in the current set, matched by Id. With three
        /// challenges, a match at array index 1 gives 2, and no match gives 4, one past the last
        /// position.
        /// </summary>
        public int GetChallengeIndex(F88ChallengeData challenge)
        {
            var i = 0;
            for (i = 0; i < CurrentChallengeSet.Challenges.Length; i++)
            {
                if (CurrentChallengeSet.Challenges[i].Id == challenge.Id)
                {
                    break;
                }
            }

            return i + 1;
        }

        /// <summary>
        /// Builds the common Redshift payload. "_" fills the challenge fields when no single
        /// challenge is involved, and timer is the time left until FeatureEndTime formatted by
        /// ToHHmmss.
        /// </summary>
        public Dictionary<string, object> GetChallengesAnalyticsBaseData(string challengeID = "_", string challengeProgress = "_")
        {
            return new Dictionary<string, object>()
            {
                { "challenge_id", challengeID },
                { "challenge_progress", challengeProgress },
                { "timer", (FeatureEndTime - DateTime.UtcNow).ToHHmmss() }
            };
        }

        private void OnChallengeIndicatorLoadingFailed(Exception e)
        {
            // Reports the load failure, then logs a wrapped exception that carries its message;
            // _currentView is left as it was.
            F88Client.Instance.Crittercism.CallLogHandledException(e);
            var errorText = "Challenge Manager, OnChallengeIndicatorLoadingFailed, errorCode = {0}, message: {1}".Formato(22, e.Message);
            var errorToSend = new Exception(errorText);
            F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, "OnChallengeIndicatorLoadingFailed", "Error_creating_widget_{0}".Formato(22), errorToSend);
        }

        /// <summary>
        /// One-shot: on the first login response it stops listening to logins and registers a
        /// handler for the next feature data message.
        /// </summary>
        private void OnLoginResponse(F88LoginResponse response)
        {
            Client.Remove<F88LoginResponse>(OnLoginResponse);
            Client.Add<F88ChallengesFeatureData>(HandleFeatureDataAfterLogin, uint.MaxValue);
        }

        /// <summary>
        /// Handles only the first feature data after login, in addition to HandleFeatureData, which
        /// still receives the same message.
        /// </summary>
        private void HandleFeatureDataAfterLogin(F88ChallengesFeatureData featureData)
        {
            Client.Remove<F88ChallengesFeatureData>(HandleFeatureDataAfterLogin);
            // Switches the Challenges log channel on or off from config.
            if (Client.ConfigData.ChallengesConfig != null)
            {
                F88LoggingUtil.UpdateFeatureLogStatus("Challenges", Client.ConfigData.ChallengesConfig.EnableLogs);
            }

            // The popup opens only when this message carries a full challenge set and config
            // allows it. The popup shows CurrentChallengeSet, which HandleFeatureData stores from
            // the same message.
            if (featureData.ChallengeSet != null && Client.ConfigData.ChallengesConfig.OpenPopupOnLogin)
            {
                OpenChallengesPopup("after_login");
            }
        }

        /// <summary>
        /// Entry point for server feature data: a full set replaces the stored one, a progress
        /// update is merged into it, and properties are recomputed on every message.
        /// </summary>
        private void HandleFeatureData(F88ChallengesFeatureData data)
        {
            ChallengeSetUpdateEvent challengeSetUpdateEvent = null;
            var firstTimeLogin = false;
            if (data.ChallengeSet != null)
            {
                // Read before the new set is stored, so it is true only for the first set since
                // start or since OnClearDataEvent cleared the set.
                firstTimeLogin = (CurrentChallengeSet == null);
                ProcessChallengeSetData(data.ChallengeSet);
            }

            if (data.ProgressUpdate != null)
            {
                challengeSetUpdateEvent = ProcessChallengeSetUpdate(data.ProgressUpdate);
            }

            // Runs after both steps, so the init analytics and the update broadcast see the new
            // end time and counts.
            UpdatePublicProperties();

            if (firstTimeLogin)
            {
                this.SendChallengesInitAnalyticsEvent();
            }

            if (challengeSetUpdateEvent != null)
            {
                // Broadcast last, once the properties are current; its lists hold the stored
                // challenge objects, not the update objects.
                Client.Broadcast(challengeSetUpdateEvent);
            }
        }

        private void SendChallengesInitAnalyticsEvent()
        {
            if (!Client.AnalyticsService.RedshiftEnabled) return;
            Dictionary<string, object> eventData = Client.ChallengeManager.GetChallengesAnalyticsBaseData();
            Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.ChallengesInit, eventData);
        }

        /// <summary>
        /// Removes the widget from the layout before destroying its object, then clears the
        /// reference so the load-completed handler can create a new one.
        /// </summary>
        private void OnLobbyLoadStarted(LobbyGameState.LoadStarted eventData)
        {
            if (_currentView == null)
            {
                return;
            }

            _layoutController.RemoveWidget(_currentView);
            Destroy(_currentView.gameObject);
            _currentView = null;
        }

        private void OnLobbyLoadCompleted(LobbyGameState.LoadCompleted eventData)
        {
            // Skips the indicator when no set is loaded or its end time has passed.
            if (!ChallengesFeatureShouldBeDisplayed())
            {
                return;
            }

            ShowLobbyIndicator(); // we want the feature to remain visible when it changes of lobby but it needs to be added to the layout again
        }

        /// <summary>
        /// Same teardown as for a lobby load, so only one indicator exists across lobby and slot
        /// changes.
        /// </summary>
        private void OnSlotLoadStarted(SlotGameState.LoadStarted eventData)
        {
            if (_currentView == null)
            {
                return;
            }

            _layoutController.RemoveWidget(_currentView);
            Destroy(_currentView.gameObject);
            _currentView = null;
        }

        private void OnSlotLoadCompleted(SlotGameState.LoadCompleted eventData)
        {
            if (!ChallengesFeatureShouldBeDisplayed())
            {
                return;
            }

            ShowSlotIndicator(); // we want the feature to remain visible when it changes of lobby but it needs to be added to the layout again
        }

        /// <summary>
        /// Drops the stored set and withdraws the pending after-login handler, so it cannot fire
        /// for data received after the restart.
        /// </summary>
        private void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
        {
            Client.Remove<F88ChallengesFeatureData>(HandleFeatureDataAfterLogin);
            CurrentChallengeSet = null;
            IsFeatureActive = false;
            Client.Broadcast(new KillSignal());
        }

        /// <summary>
        /// Callback for both indicators. The object needs an F88PrioritizedWidget component;
        /// without one the reference stays null and the error is reported.
        /// </summary>
        private void OnAssetCreated(UnityEngine.GameObject go, int instanceCount)
        {
            _currentView = go.GetComponent<F88PrioritizedWidget>();

            if (_currentView == null)
            {
                Client.Crittercism.CallLogHandledException(new Exception(WIDGET_ERROR_MESSAGE));
                return;
            }

            // Registers the widget under Challenges, using SecondsLeft as stored at the moment the
            // widget is created.
            _layoutController.AddWidget(_currentView, "Challenges", CurrentChallengeSet.SecondsLeft);
        }

        /// <summary>
        /// Stores the received set as it is; later progress updates modify this object in place.
        /// </summary>
        private void ProcessChallengeSetData(F88ChallengeSetData challengeSet)
        {
            CurrentChallengeSet = challengeSet;
        }

        /// <summary>
        /// Merges a partial set. Each section is applied only when present, and the event fields
        /// for absent sections stay null; SecondsLeft is always copied.
        /// </summary>
        private ChallengeSetUpdateEvent ProcessChallengeSetUpdate(F88ChallengeSetData challengeSet)
        {
            var challengeSetUpdateEvent = new ChallengeSetUpdateEvent();

            if (challengeSet.Challenges != null)
            {
                challengeSetUpdateEvent.UpdatedChallenges = ProcessChallengesUpdate(challengeSet.Challenges);
            }

            if (challengeSet.Rewards != null)
            {
                challengeSetUpdateEvent.UpdatedRewards = ProcessRewardsUpdate(challengeSet.Rewards);
            }

            if (challengeSet.BonusChallenge != null)
            {
                challengeSetUpdateEvent.UpdatedBonusChallenge = ProcessBonusUpdate(challengeSet.BonusChallenge);
            }

            CurrentChallengeSet.SecondsLeft = challengeSet.SecondsLeft;

            return challengeSetUpdateEvent;
        }

        /// <summary>
        /// Matches updates to stored challenges by Id and skips any not in the current set. Regular
        /// challenges may open the completed popup but never run the bonus objective flow.
        /// </summary>
        private List<F88ChallengeData> ProcessChallengesUpdate(F88ChallengeData[] challenges)
        {
            var updatedChallenges = new List<F88ChallengeData>();

            foreach (var challengeUpdate in challenges)
            {
                var currentChallenge = CurrentChallengeSet.Challenges.FirstOrDefault(challenge => challenge.Id == challengeUpdate.Id);

                if (currentChallenge == null)
                {
                    continue;
                }

                UpdateChallengeData(currentChallenge, challengeUpdate, true, false);
                updatedChallenges.Add(currentChallenge);
            }

            return updatedChallenges;
        }

        /// <summary>
        /// Only a non-null State is copied; a matched reward is still listed as updated when its
        /// State is null.
        /// </summary>
        private List<F88ChallengeSetRewardData> ProcessRewardsUpdate(F88ChallengeSetRewardData[] rewards)
        {
            var updatedRewards = new List<F88ChallengeSetRewardData>();

            foreach (var rewardUpdate in rewards)
            {
                var currentReward = CurrentChallengeSet.Rewards.FirstOrDefault(reward => reward.Id == rewardUpdate.Id);

                if (currentReward == null)
                {
                    continue;
                }

                if (rewardUpdate.State != null)
                {
                    currentReward.State = rewardUpdate.State;
                }

                updatedRewards.Add(currentReward);
            }

            return updatedRewards;
        }

        /// <summary>
        /// Returns null when the update names a different bonus challenge than the stored one,
        /// which leaves UpdatedBonusChallenge null.
        /// </summary>
        private F88ChallengeData ProcessBonusUpdate(F88ChallengeData bonusUpdate)
        {
            if (CurrentChallengeSet.BonusChallenge.Id != bonusUpdate.Id)
            {
                return null;
            }

            // For the bonus challenge, a completed state opens no popup; the started state
            // triggers BonusChallengeObjectiveReached instead.
            UpdateChallengeData(CurrentChallengeSet.BonusChallenge, bonusUpdate, false, true);

            return CurrentChallengeSet.BonusChallenge;
        }

        private void UpdatePublicProperties()
        {
            // The bonus challenge counts as active once the set's first reward is claimed, and
            // ActiveChallengeCount is then fixed at 1. Otherwise it counts started challenges, so
            // states started, completed, started give 2.
            IsBonusChallengeActive = CurrentChallengeSet.Rewards[0].State == "claimed";

            if (IsBonusChallengeActive)
            {
                ActiveChallengeCount = 1;
            }
            else
            {
                ActiveChallengeCount = 0;

                foreach (var challenge in CurrentChallengeSet.Challenges)
                {
                    if (challenge.State == "started")
                    {
                        ActiveChallengeCount++;
                    }
                }
            }

            // End time is now plus SecondsLeft, so 3600 gives one hour after this call. This
            // method can set IsFeatureActive but never clears it.
            FeatureEndTime = SecondsLeftToDateTime(CurrentChallengeSet.SecondsLeft);
            if (FeatureEndTime > DateTime.UtcNow && CurrentChallengeSet != null)
            {
                IsFeatureActive = true;
            }
        }

        /// <summary>
        /// Copies each non-null field of the update onto the stored challenge, so a null field
        /// means that field is unchanged.
        /// </summary>
        private void UpdateChallengeData(F88ChallengeData currentChallenge,
                                         F88ChallengeData challengeUpdate,
                                         bool showPopup,
                                         bool showCoinEffect)
        {
            if (challengeUpdate.Description != null)
            {
                currentChallenge.Description = challengeUpdate.Description;
            }

            if (challengeUpdate.Rewards != null)
            {
                currentChallenge.Rewards = challengeUpdate.Rewards;
            }

            if (challengeUpdate.ObjectiveValue != null)
            {
                currentChallenge.ObjectiveValue = challengeUpdate.ObjectiveValue;
            }

            if (challengeUpdate.CurrentValue != null)
            {
                currentChallenge.CurrentValue = challengeUpdate.CurrentValue;
            }

            if (challengeUpdate.Action != null)
            {
                currentChallenge.Action = challengeUpdate.Action;
            }

            if (challengeUpdate.State != null)
            {
                currentChallenge.State = challengeUpdate.State;

                // The completed popup receives the action type as its origin and opens only for
                // regular challenges.
                if (showPopup && currentChallenge.State == "completed")
                {
                    OpenChallengeCompletedPopup(currentChallenge, currentChallenge.Action.Type, false);
                }

                // For the bonus challenge, an update whose State arrives as started triggers the
                // objective-reached flow.
                if (showCoinEffect && currentChallenge.State == "started")
                {
                    BonusChallengeObjectiveReached(currentChallenge);
                }
            }
        }

        /// <summary>
        /// Opens the completed popup flagged as bonus, then broadcasts the challenge in a
        /// BonusChallengeObjectiveReachedEvent.
        /// </summary>
        private void BonusChallengeObjectiveReached(F88ChallengeData challenge)
        {
            OpenChallengeCompletedPopup(challenge, challenge.Action.Type, true);
            Client.Broadcast(new BonusChallengeObjectiveReachedEvent()
            {
                Challenge = challenge
            });
        }

        /// <summary>
        /// A negative secondsLeft yields a past time, which UpdatePublicProperties does not treat
        /// as active.
        /// </summary>
        private DateTime SecondsLeftToDateTime(long secondsLeft)
        {
            var utcNow = DateTime.UtcNow;
            utcNow = utcNow.AddSeconds(secondsLeft);
            return utcNow;
        }

        /// <summary>
        /// Unlike IsFeatureActive, this reads the set and end time directly; a set whose end time
        /// has passed is never displayed.
        /// </summary>
        private bool ChallengesFeatureShouldBeDisplayed()
        {
            bool featureShouldBeDisplayed = (CurrentChallengeSet != null);
            if (FeatureEndTime < DateTime.UtcNow)
            {
                featureShouldBeDisplayed = false;
            }

            return featureShouldBeDisplayed;
        }

        /// <summary>
        /// Payload of the update broadcast; a field is null when the matching section was absent.
        /// </summary>
        public class ChallengeSetUpdateEvent
        {
            public List<F88ChallengeData> UpdatedChallenges;
            public List<F88ChallengeSetRewardData> UpdatedRewards;
            public F88ChallengeData UpdatedBonusChallenge;
        }

        /// <summary>
        /// Broadcast when a bonus challenge update sets the state to started.
        /// </summary>
        public class BonusChallengeObjectiveReachedEvent
        {
            public F88ChallengeData Challenge;
        }

        public class KillSignal { }

        #region Analytics 

        /// <summary>
        /// Builds a popup analytics event from feature context and per-challenge properties, leaves
        /// a breadcrumb and broadcasts the event.
        /// </summary>
        public void SendChallengeSetAnalyticsEvent(string eventType)
        {
            F88AnalyticsEvent analyticsEvent;
            if (eventType == ANALYTICS_EVENT_TYPE_IMPRESSION)
            {
                analyticsEvent = new F88AnalyticsEvent("ChallengesPopupImpression");
                // The challenge actions read this impression when they leave the popup for a slot or lobby.
                F88.Analytics.AnalyticsService.CreateImpression(CHALLENGE_POPUP_IMPRESSION_KEY_CHALLENGE_SET);
            }
            else
            {
                analyticsEvent = new F88AnalyticsEvent("ChallengesPopupEvent");
            }

            analyticsEvent.SetProperty("event_type", eventType);
            analyticsEvent.SetProperty("origin", Client.Slots.IsPlayingSlot ? "slot" : "lobby");
            analyticsEvent.SetProperty("lobby_type", Client.LobbyManager.GetLobbyID(false));
            // slot_type is 0 when no slot is being played.
            analyticsEvent.SetProperty("slot_type", Client.Slots.IsPlayingSlot ? Client.CollectibleManager.CurrentGameID : 0);
            analyticsEvent.SetProperty("challenge_set_type", CurrentChallengeSet.Id);
            analyticsEvent.SetProperty("seconds_left", (FeatureEndTime - DateTime.UtcNow).TotalSeconds);
            analyticsEvent.SetProperty("big_reward_state", CurrentChallengeSet.Rewards[0].State);
            analyticsEvent.SetProperty("active_progress_bonus", IsBonusChallengeActive);

            // Per-challenge keys use 0-based array indices such as challenge_0_type, unlike the
            // 1-based GetChallengeIndex.
            for (int i = 0; i < CurrentChallengeSet.Challenges.Length; i++)
            {
                var currentChallenge = CurrentChallengeSet.Challenges[i];
                analyticsEvent.SetProperty("challenge_" + i + "_type", currentChallenge.Id);
                analyticsEvent.SetProperty("challenge_" + i + "_state", currentChallenge.State);
                // Progress in percent, using float division: 30 of 120 gives 25.
                analyticsEvent.SetProperty("challenge_" + i + "_progress", currentChallenge.CurrentValue.Value / (float)currentChallenge.ObjectiveValue.Value * 100);
            }

            Client.Crittercism.CallLeaveBreadcrumb(analyticsEvent.EventName, eActionSourceType.Analytics);
            Client.Broadcast(analyticsEvent);
        }

        /// <summary>
        /// Reports a tap on a challenge; InvokeChallengeAction calls it before acting.
        /// </summary>
        public void SendChallengeClickedEvent(F88ChallengeData challenge)
        {
            F88AnalyticsEvent analyticsEvent = new F88AnalyticsEvent("ChallengesChallengeClicked");
            analyticsEvent.SetProperty("active_progress_bonus", IsBonusChallengeActive ? ANALYTICS_CHALLENGE_TYPE_BONUS_CHALLENGE : ANALYTICS_CHALLENGE_TYPE_CHALLENGE);
            analyticsEvent.SetProperty("challenge_set_type", CurrentChallengeSet.Id);
            analyticsEvent.SetProperty("challenge_type", challenge.Id);
            analyticsEvent.SetProperty("challenge_progress", challenge.CurrentValue.Value / (float)challenge.ObjectiveValue.Value * 100);

            Client.Crittercism.CallLeaveBreadcrumb(analyticsEvent.EventName, eActionSourceType.Analytics);
            Client.Broadcast(analyticsEvent);
        }

        public void SendChallengeClaimEvent(F88ChallengeData challenge, string origin)
        {
            F88AnalyticsEvent analyticsEvent = new F88AnalyticsEvent("ChallengesChallengeClaimEvent");
            analyticsEvent.SetProperty("challenge_set_type", CurrentChallengeSet.Id);
            analyticsEvent.SetProperty("challenge_type", challenge.Id);
            analyticsEvent.SetProperty("impression_origin", origin);
            // The same type string goes into both the broadcast event and the Redshift event.
            var type = IsBonusChallengeActive ? "prog_bonus_challenge" : "challenge";
            analyticsEvent.SetProperty("type", type);
            analyticsEvent.SetProperty("coins", challenge.Rewards[0].Value / 100);

            Client.Crittercism.CallLeaveBreadcrumb(analyticsEvent.EventName, eActionSourceType.Analytics);
            Client.Broadcast(analyticsEvent);

            // redshift
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> eventData = new Dictionary<string, object>();
                eventData.Add("type", type);
                eventData.Add("challenge_set_type", CurrentChallengeSet.Id);
                eventData.Add("challenge_type", challenge.Id);
                eventData.Add("amount", challenge.Rewards[0].Value.NoCents());
                eventData.Add("inflow_outflow", "inflow");
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.CoinSourceChallenges, eventData);
            }
        }

        /// <summary>
        /// Reports the set reward claim, then reports the coin inflow as a big reward through
        /// SendCoinsSourceEvent.
        /// </summary>
        public void SendRewardClaimEvent(F88ChallengeSetRewardData reward)
        {
            F88AnalyticsEvent analyticsEvent = new F88AnalyticsEvent("ChallengesBigRewardClaimEvent");
            analyticsEvent.SetProperty("challenge_set_type", CurrentChallengeSet.Id);
            analyticsEvent.SetProperty("reward_type", reward.Id);
            analyticsEvent.SetProperty("coins", reward.Value / 100);

            Client.Crittercism.CallLeaveBreadcrumb(analyticsEvent.EventName, eActionSourceType.Analytics);
            Client.Broadcast(analyticsEvent);

            SendCoinsSourceEvent(reward.Value.NoCents(), true);
        }

        /// <summary>
        /// Sends to Redshift only; with bigReward false, the amount is labelled as a progress bonus
        /// challenge inflow.
        /// </summary>
        public void SendCoinsSourceEvent(long rewardPrize, bool bigReward = false)
        {
            // redshift
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                var type = bigReward ? "big_reward" : "prog_bonus_challenge";
                Dictionary<string, object> eventData = new Dictionary<string, object>();
                eventData.Add("type", type);
                eventData.Add("challenge_set_type", CurrentChallengeSet.Id);
                eventData.Add("amount", rewardPrize);
                eventData.Add("inflow_outflow", "inflow");
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.CoinSourceChallenges, eventData);
            }
        }

        #endregion

    }
}
