/*
 * Keeps the client's lobby state (current lobby data, the lobby list, slot-to-index and
 * game-to-lobby maps, milestones, quest status and friends' progress), filled from messages it
 * subscribes to on Client in the constructor and unsubscribes in OnDispose. A login response sets
 * the current lobby ID, builds the lobby list and game map, and arms a one-shot analytics handler
 * for the next lobby response. A lobby response then replaces the lobby data, rebuilds the slot
 * index map and stores milestones; spin and game-load responses later refresh milestones and
 * broadcast an update event. A clear-data event resets most of this state. The class also sends
 * analytics for lobby clicks, responses and impressions, and requests milestone and collectible
 * popups.
 */
using RENNOTIA.Client.F88.Managers;
using RENNOTIA.Shared;
using RENNOTIA.Shared.Analytics;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88LobbyManager : BaseManager
    {
        public const string ASSET_NAME = "LobbyManager";

        public const string DEFAULT_PREVIEW = "default";

        public const string PREVIOUS_SLOT_NOT_FOUND_WARNING = "Didn't find user's slot from lastGameID, setting user position to lobby start";

        /// <summary>
        /// Filled with _currentLobbyID in UpdateCollectblesAmount to build the message of the
        /// reported handled exception.
        /// </summary>
        public const string ERROR_PREFIX_LOBBY_DATA_NOT_FOUND = "[F88LobbyManager] - UpdateCollectblesAmount- lobby data was not found in dictionary for current lobby {0}";

        /// <summary>
        /// CountingService timer started in OnLobbyLoadStarted and read as loading_time in
        /// SendLobbyLoadedAnalytics.
        /// </summary>
        public const string LOADING_TIME_LOBBY = "LobbyLoad";
        public const string LOADING_TIME_FROM_FACEBOOK_LOGIN_DONE = "FromFacebookLoginDone";
        public const string LOADING_TIME_FROM_LOBBY_RESPONSE = "FromLobbyResponse";
        /// <summary>
        /// Started by SendGotoLobbyClickEvent; HandleLobbyResponse reads it instead of the login
        /// timer when the load mark is "lobby_load".
        /// </summary>
        public const string LOADING_TIME_FROM_LOBBY_CLICKED = "FromLobbyClicked";
        /// <summary>
        /// Default timer read by HandleLobbyResponse and SendLobbyResponseAnalyticsEvent.
        /// </summary>
        public const string LOADING_TIME_FROM_LOGIN_DONE = "FromLoginDone";
        /// <summary>
        /// Counter set to 0 in SendLobbyLoadedAnalytics and reported as lobby_load_counter in the
        /// click and impression events.
        /// </summary>
        public const string COUNTER_LOBBY_LOAD = "LobbyLoadCounter";
        public const string TIMER_KEY_LOBBY_LOADING_TIME = "lobby_loading_time";

        /// <summary>
        /// Position passed to GameActionsService.GoToLobby when a lobby gate is clicked.
        /// </summary>
        public const int LOBBY_POSITION_START = 1000;
        public const int LOBBY_POSITION_END = -1000;

        /// <summary>
        /// Set to the lobby list's count on login.
        /// </summary>
        public int NumberOfLobbies;
        /// <summary>
        /// Slot ID to position in the current lobby's slot list; rebuilt on each lobby response,
        /// extended by a hidden slot, null before the first lobby response and after a clear.
        /// </summary>
        private Dictionary<int, int> _slotIDToIndex;
        /// <summary>
        /// Taken from the player's LastLobbyId on login and on each lobby response, or set through
        /// SetLobbyID; used whenever the client is not in the Slot state.
        /// </summary>
        private int _currentLobbyID;
        private bool _shouldShowMilestonePopup = false;
        private Coroutine m_RandomBirdSoundsCoroutine;

        /// <summary>
        /// MilestonesDataDictionary is created here, so the Clear and Add calls in the handlers
        /// have a target; the other collections stay null until their messages arrive.
        /// </summary>
        public F88LobbyManager()
        {
            Client.LobbyManager = this;

            MilestonesDataDictionary = new Dictionary<int, List<F88MilestonesData>>();

            Client.Add<F88LobbyResponse>(HandleLobbyResponse, int.MaxValue);

            // SendLobbyResponseAnalyticsEvent is not added here; HandleLoginResponse adds it for
            // the next lobby response.
            Client.Add<F88LoginResponse>(HandleLoginResponse, int.MaxValue);
            Client.Add<F88FriendsProgressData>(HandleFriendsProgress, 0);

            Client.Add<LobbyGameState.LoadStarted>(OnLobbyLoadStarted, uint.MaxValue);
            Client.Add<LobbyGameState.LoadCompleted>(OnLobbyLoadCompleted, uint.MaxValue);

            Client.Add<F88HiddenSlotData>(HandleHiddenSlot, uint.MaxValue);

            Client.Add<RestartGameState.ClearDataEvent>(OnClearDataEvent, uint.MaxValue);

            Client.Add<F88SpinResponse>(HandleSpinResponse, uint.MaxValue);
            Client.Add<F88LevelupFeatureData>(HandleLevelupEvent, uint.MaxValue);

            Client.Add<SlotGameState.LoadCompleted>(OnSlotLoadCompleted, uint.MaxValue);

            Client.Add<F88GameLoadResponse>(HandleGameLoadResponse, uint.MaxValue);
            Client.Add<F88LobbyViewController.GoToLobbyEvent>(HandleGoToLobbyClick, uint.MaxValue);
        }

        /// <summary>
        /// Removes all twelve handlers added in the constructor.
        /// </summary>
        protected override void OnDispose()
        {
            Client.Remove<F88LobbyResponse>(HandleLobbyResponse);
            Client.Remove<F88LoginResponse>(HandleLoginResponse);
            Client.Remove<F88FriendsProgressData>(HandleFriendsProgress);

            Client.Remove<LobbyGameState.LoadStarted>(OnLobbyLoadStarted);
            Client.Remove<LobbyGameState.LoadCompleted>(OnLobbyLoadCompleted);

            Client.Remove<F88HiddenSlotData>(HandleHiddenSlot);

            Client.Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);

            Client.Remove<F88SpinResponse>(HandleSpinResponse);
            Client.Remove<F88LevelupFeatureData>(HandleLevelupEvent);

            Client.Remove<SlotGameState.LoadCompleted>(OnSlotLoadCompleted);

            Client.Remove<F88GameLoadResponse>(HandleGameLoadResponse);
            Client.Remove<F88LobbyViewController.GoToLobbyEvent>(HandleGoToLobbyClick);

            // Also removes the one-shot handler, which is still registered if a login arrived but
            // no lobby response followed.
            Client.Remove<F88LobbyResponse>(SendLobbyResponseAnalyticsEvent);
        }

        /// <summary>
        /// True when any lobby in the list names slotID as its HiddenSlotID; false when the list is
        /// null or empty.
        /// </summary>
        public bool IsHiddenSlot(int slotID)
        {
            if (LobbiesDataList == null || LobbiesDataList.Count <= 0)
            {
                return false;
            }

            var hiddenLobby = LobbiesDataList.FirstOrDefault(l => l.HiddenSlotID == slotID);

            return hiddenLobby != null;
        }

        /// <summary>
        /// Hidden-slot ownership is checked first, then GameToLobbyID; -1 when neither has the slot
        /// or the lobby list is null or empty. Example: slot 42 is not hidden but is listed in
        /// lobby 3's Games, giving 3.
        /// </summary>
        public int GetSlotLobbyID(int slotID)
        {
            if (LobbiesDataList == null || LobbiesDataList.Count <= 0)
            {
                return -1;
            }

            var hiddenLobby = LobbiesDataList.FirstOrDefault(l => l.HiddenSlotID == slotID);

            int lobbyID = hiddenLobby != null ? hiddenLobby.ID : -1;

            if (lobbyID == -1)
            {
                lobbyID = GameToLobbyID.ContainsKey(slotID) ? GameToLobbyID[slotID] : -1;
            }

            return lobbyID;
        }

        /// <summary>
        /// In the Slot state the lobby comes from the loaded slot's ID through GameToLobbyID;
        /// otherwise, or with ignoreState, the stored ID is returned.
        /// </summary>
        public int GetLobbyID(bool ignoreState = false)
        {
            if (ignoreState || !Client.IsCurrentState(eGameState.Slot))
            {
                return _currentLobbyID;
            }

            var slotData = ((SlotGameState)Client.GetCurrentState()).SlotData;

            return GetGameLobbyID(slotData.ID);
        }

        public void SetLobbyID(int lobbyID)
        {
            _currentLobbyID = lobbyID;
        }

        /// <summary>
        /// FirstOrDefault on the key/value pairs yields a default pair when slotID is absent, so an
        /// unknown slot gives 0 here rather than the -1 of GetSlotLobbyID.
        /// </summary>
        public int GetGameLobbyID(int slotID)
        {
            return GameToLobbyID.Where(s => s.Key == slotID).FirstOrDefault().Value;
        }

        /// <summary>
        /// Non-positive amounts are ignored; the amount is added to the lobby in LobbiesDataList
        /// whose ID equals _currentLobbyID.
        /// </summary>
        public void UpdateCollectblesAmount(int collectbleAmount)
        {
            if (collectbleAmount <= 0)
            {
                return;
            }

            F88BaseLobbyData currentLobby = LobbiesDataList.FirstOrDefault(lobby => lobby.ID == _currentLobbyID);

            // No matching lobby: a debug log plus a Crittercism handled exception, and nothing is
            // added.
            if (currentLobby == null)
            {
                string errorMessage = ERROR_PREFIX_LOBBY_DATA_NOT_FOUND.Formato(_currentLobbyID);
                F88LoggingUtil.DebugLog(nameof(F88LobbyManager), nameof(UpdateCollectblesAmount), "lobby data not found");
                Crittercism.LogHandledException(new System.Exception(errorMessage));
                return;
            }

            currentLobby.CollectbleAmountCollected += collectbleAmount;
        }

        /// <summary>
        /// Returns 0 when the map is null or lacks the slot, which is also the index of the first
        /// slot.
        /// </summary>
        public int GetSlotIndex(int slotID)
        {
            if (_slotIDToIndex == null || !_slotIDToIndex.ContainsKey(slotID))
            {
                return 0;
            }

            return _slotIDToIndex[slotID];
        }

        public bool CollectiblesAvailable()
        {
            // Compares underlying enum values, so any status numbered at or above QuestStarted
            // counts as available.
            return (int)CurrentLobbyQuestStatus >= (int)F88LobbySubManager.CollectibleQuestStatus.QuestStarted;
        }

        /// <summary>
        /// True when the manifest holds any of four asset names; for lobby 5 these are "Lobby_5",
        /// "Lobby_5_Phases", "Lobby_5_Phase_0" and "Lobby5View".
        /// </summary>
        public bool IsLobbyAvailable(int lobbyID)
        {
            //New slots is separated in mulitple asset bundles
            return Client.Assets.Manifest.HasClientAsset("Lobby_{0}".Formato(lobbyID)) ||
                   Client.Assets.Manifest.HasClientAsset("Lobby_{0}_Phases".Formato(lobbyID)) ||
                   Client.Assets.Manifest.HasClientAsset("Lobby_{0}_Phase_0".Formato(lobbyID)) ||
                   Client.Assets.Manifest.HasClientAsset("Lobby{0}View".Formato(lobbyID));
        }

        /// <summary>
        /// Starts the lobby-click timer that HandleLobbyResponse reads to time a lobby load begun
        /// by a click.
        /// </summary>
        public void SendGotoLobbyClickEvent(string buttonName, string origin, int lobbyId, string impressionId)
        {
            Client.CountingService.StartNewTimer(LOADING_TIME_FROM_LOBBY_CLICKED);

            F88AnalyticsEvent e = new F88AnalyticsEvent("LobbyIconClicked");

            e.SetProperty("lobby_id", lobbyId);
            e.SetProperty("origin", origin);
            e.SetProperty("location", Client.AnalyticsService.Location);

            e.SetProperty("lobby_load_counter", Client.CountingService.GetCounter(COUNTER_LOBBY_LOAD));

            // impression_id and button are set on the broadcast event only when they are not
            // empty.
            if (!impressionId.IsNothing())
            {
                e.SetProperty("impression_id", impressionId);
            }

            if (!buttonName.IsNothing())
            {
                e.SetProperty("button", buttonName);
            }

            Client.Broadcast(e);

            // The Redshift copy always carries the button, even when empty, and a fixed "_" phase.
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                var eventData = new Dictionary<string, object>();
                eventData.Add("lobby_id", lobbyId);
                eventData.Add("button", buttonName);
                eventData.Add("lobby_origin", origin);
                eventData.Add("lobby_phase", "_");
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.LobbyIconClicked, eventData);
            }
        }

        /// <summary>
        /// Reports a lobby impression once the lobby is shown.
        /// </summary>
        public void SendLobbyLoadedAnalytics()
        {
            Client.CountingService.StartNewOrUpdateCounter(COUNTER_LOBBY_LOAD, 0);

            // Example: progress level 0, quest NotStarted and lobby 1 is reported as phase 3;
            // progress level 4 elsewhere is reported as 5.
            int lobbyPhase = CurrentLobbyProgressLevel;

            if (CurrentLobbyQuestStatus == F88LobbySubManager.CollectibleQuestStatus.NotStarted && _currentLobbyID == 1)
            {
                lobbyPhase = 2;
            }

            lobbyPhase++; //Server starts at 0

            F88AnalyticsEvent e = new F88AnalyticsEvent("LobbyImpression");

            e.SetProperty("lobby_phase", lobbyPhase);
            // Needs a milestone list stored under the current lobby ID, as the dictionary indexer
            // in ShouldLoadPhaseTransition throws KeyNotFoundException otherwise.
            e.SetProperty("lobby_change", ShouldLoadPhaseTransition());

            string origin = Client.AnalyticsService.LobbyLoadData.Origin ?? "none";
            e.SetProperty("origin", origin);

            e.SetProperty("teak_launch", Client.NotificationsService.IsLaunchedFromNotification ? "teak" : "_");
            e.SetProperty("loading_time", Client.CountingService.GetLoadingTime(LOADING_TIME_LOBBY, true));
            e.SetProperty("lobby_load_counter", Client.CountingService.GetCounter(COUNTER_LOBBY_LOAD));
            e.SetProperty("challenge_set", Client.ChallengeManager.CurrentChallengeSet != null ? Client.ChallengeManager.CurrentChallengeSet.Id : 0);

            F88LoggingUtil.DebugLog("F88LobbyManager", "SendLobbyLoadedAnalytics", "mid_function");

            // With feature data, a preview slot whose Phase is "new" reports "new", any other
            // preview slot "preview", and no preview slot "promo" with the promo slot's game ID;
            // without feature data the default label is used.
            var slotData = Client.SlotFeatureManager.FeatureData;

            if (slotData != null)
            {
                bool isPreviewValid = slotData.PreviewSlot != null;
                string previewType = isPreviewValid ? (slotData.PreviewSlot.Phase == "new" ? "new" : "preview") : "promo";
                e.SetProperty("preview_icon", previewType);
                e.SetProperty("preview_slot_type", isPreviewValid ? slotData.PreviewSlot.GameID : slotData.PromoSlot.GameID);
            }
            else
            {
                e.SetProperty("preview_icon", DEFAULT_PREVIEW);
            }

            //Challenges
            if (Client.ChallengeManager.IsFeatureActive)
            {
                e.SetProperty("active_challenges", Client.ChallengeManager.ActiveChallengeCount);
                e.SetProperty("active_progress_bonus", Client.ChallengeManager.IsBonusChallengeActive);
            }

            Client.Broadcast(e);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                var eventData = new Dictionary<string, object>();
                eventData.Add("lobby_phase", lobbyPhase);
                eventData.Add("button", Client.AnalyticsService.LobbyLoadData.Button);
                eventData.Add("ms_to_load", Client.CountingService.GetLoadingTime(TIMER_KEY_LOBBY_LOADING_TIME, true).ToRedshiftTimeFormat());
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.LobbyImpression, eventData);
            }
        }

        public bool ShouldShowMilestone()
        {
            return _shouldShowMilestonePopup;
        }

        /// <summary>
        /// Throws KeyNotFoundException when no milestones are stored for the lobby from GetLobbyID.
        /// </summary>
        public List<F88MilestonesData> GetCurrentMilestoneDataList()
        {
            return MilestonesDataDictionary[GetLobbyID()];
        }

        /// <summary>
        /// The first "LobbyLevelReached" milestone whose value equals the current lobby level
        /// decides: true while it is unclaimed. Example: level 3 with an unclaimed milestone of
        /// value 3 gives true; no match gives false.
        /// </summary>
        public bool ShouldLoadPhaseTransition()
        {
            List<F88MilestonesData> lobbyMilestoneData = MilestonesDataDictionary[GetLobbyID()];

            for (int i = 0; i < lobbyMilestoneData.Count; i++)
            {
                if (lobbyMilestoneData[i].MilestoneType == "LobbyLevelReached" && CurrentLobbyData.LobbyLevel == lobbyMilestoneData[i].MilestoneValue)
                {
                    return !lobbyMilestoneData[i].Claimed;
                }
            }
            return false;
        }

        #region Event Handlers

        /// <summary>
        /// Sends the player to the gate's lobby at the start position, tagging the analytics with
        /// origin "gate" and the clicked button.
        /// </summary>
        private void HandleGoToLobbyClick(F88LobbyViewController.GoToLobbyEvent data)
        {
            Dictionary<string, object> goToLobbyAnalytics = new Dictionary<string, object>();
            goToLobbyAnalytics.Add("origin", "gate");
            goToLobbyAnalytics.Add("button", data.ButtonName);

            Client.GameActionsService.GoToLobby(data.LobbyID, LOBBY_POSITION_START, goToLobbyAnalytics, false, true);
        }

        /// <summary>
        /// Marks as Open each slot of the current lobby whose ID appears among the level-up's
        /// unlocked slots; unlocked slots from other lobbies change nothing here.
        /// </summary>
        private void HandleLevelupEvent(F88LevelupFeatureData data)
        {
            if (data == null || data.RewardData == null || data.RewardData.UnlockedSlots == null || CurrentLobbyData == null)
            {
                return;
            }

            foreach (var levelUpSlots in data.RewardData.UnlockedSlots.SlotData)
            {
                // After a lobby response CurrentSlotDataList is this same list, so the status
                // change shows through both.
                foreach(var slot in CurrentLobbyData.SlotData)
                {
                    if(slot.ID == levelUpSlots.ID)
                    {
                        slot.Status = SlotStatus.Open;
                    }
                }
            }
        }

        /// <summary>
        /// The hidden slot gets the next free index; with 12 lobby slots it gets 12. A lobby
        /// response must have built the map first, and a repeated slot ID makes Dictionary.Add
        /// throw.
        /// </summary>
        private void HandleHiddenSlot(F88HiddenSlotData hiddenSlotData)
        {
            HiddenSlotData = hiddenSlotData;
            _slotIDToIndex.Add(HiddenSlotData.ID, _slotIDToIndex.Count);
        }

        private void HandleLoginResponse(F88LoginResponse loginResponse)
        {
            //We need to set the last known lobby as our current lobby. This will be used in Lobby load.
            _currentLobbyID = Client.F88Player.LastLobbyId;

            // Also fills LobbiesDataList, so GetSlotLobbyID and IsHiddenSlot work before any lobby
            // response.
            InitGameToLobbyDictionary(loginResponse);

            // Arms the one-shot analytics handler for the lobby response that follows this login.
            Client.Add<F88LobbyResponse>(SendLobbyResponseAnalyticsEvent, uint.MaxValue);
        }

        private void SendLobbyResponseAnalyticsEvent(F88LobbyResponse lobbyResponse)
        {
            // Unsubscribes before the Redshift check, so it runs once per login whether or not
            // Redshift is enabled.
            Client.Remove<F88LobbyResponse>(SendLobbyResponseAnalyticsEvent);

            if (!Client.AnalyticsService.RedshiftEnabled)
            {
                return;
            }

            float loadTime = Client.CountingService.GetLoadingTime(LOADING_TIME_FROM_LOGIN_DONE);

            var eventData = new Dictionary<string, object>();
            eventData.Add("ms_since_previous", loadTime.ToRedshiftTimeFormat());
            eventData.Add("ms_since_start", Client.CountingService.GetLoadingTime("FromLoadStart").ToRedshiftTimeFormat());
            Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.LoadingLobbyReponse, eventData);

        }

        /// <summary>
        /// Replaces the lobby state wholesale with the server's lobby data.
        /// </summary>
        private void HandleLobbyResponse(F88LobbyResponse lobbyResponse)
        {
            CurrentLobbyData = lobbyResponse.LobbyData;
            LobbiesDataList = lobbyResponse.MainLobbyChaptersData.ChapterData.LobbiesListData;
            CurrentSlotDataList = lobbyResponse.LobbyData.SlotData;
            CurrentLobbyProgressLevel = lobbyResponse.LobbyData.LobbyLevel;
            // Set before UpdateMilestonesDataLists, which keys milestones by GetLobbyID and so
            // reads this field outside the Slot state.
            _currentLobbyID = Client.F88Player.LastLobbyId;

            UpdateMilestonesDataLists(lobbyResponse.LobbyData.MilestonesesDataList);

            // Index i is the slot's position in the server's list; a repeated slot ID would make
            // Add throw.
            _slotIDToIndex = new Dictionary<int, int>();

            for (int i = 0; i < CurrentSlotDataList.Count; i++)
            {
                _slotIDToIndex.Add(CurrentSlotDataList[i].ID, i);
            }

            Client.CountingService.StartNewTimer(LOADING_TIME_FROM_LOBBY_RESPONSE);
            F88AnalyticsEvent e = new F88AnalyticsEvent("LobbyResponse");

            string origin = Client.AnalyticsService.AppLaunchOrigin;
            // Login-based timing is the default; the "lobby_load" branch below switches to
            // click-based timing and the current location as origin.
            string countKey = LOADING_TIME_FROM_LOGIN_DONE;

            e.SetProperty("load_mark", Client.AnalyticsService.LobbyLoadData.LoadMark);
            e.SetProperty("previous_location", Client.AnalyticsService.LobbyLoadData.PreviousLocation);
            e.SetProperty("teak_launch", Client.NotificationsService.IsLaunchedFromNotification ? "teak" : "_");
            e.SetProperty("load_target", F88Client.Instance.ShouldLaunchToSlot() ? "slot_{0}".Formato(F88Client.Instance.Slots.LaunchToSlotID) : "lobby_{0}".Formato(F88Client.Instance.F88Player.LastLobbyId));

            if (Client.AnalyticsService.LobbyLoadData.LoadMark == "lobby_load")
            {
                origin = Client.AnalyticsService.Location;
                countKey = LOADING_TIME_FROM_LOBBY_CLICKED;

                // For a lobby_load, teak_launch and load_target set above are overwritten with
                // "_".
                e.SetProperty("teak_launch", "_");
                e.SetProperty("load_target", "_");
            }

            e.SetProperty("origin", origin);
            e.SetProperty("loading_time", Client.CountingService.GetLoadingTime(countKey));

            Client.Broadcast(e);

        }

        /// <summary>
        /// Stores the list under GetLobbyID, which in the Slot state is the loaded slot's lobby.
        /// The dictionary is cleared when that key already exists, so Add cannot hit a duplicate,
        /// but entries for other lobbies otherwise remain.
        /// </summary>
        private void UpdateMilestonesDataLists(List<F88MilestonesData> milestones)
        {
            int currentLobbyID = GetLobbyID();

            if (MilestonesDataDictionary.ContainsKey(currentLobbyID))
            {
                MilestonesDataDictionary.Clear();
            }

            MilestonesDataDictionary.Add(currentLobbyID, milestones);

            // A null or empty list resets the quest to NotStarted.
            if (milestones == null || milestones.Count == 0)
            {
                CurrentLobbyQuestStatus = F88LobbySubManager.CollectibleQuestStatus.NotStarted;
                return;
            }

            // The last start or end milestone in list order wins: [Start, End] gives QuestEnded,
            // [End, Start] gives QuestStarted; other types leave the status as it was.
            for (int i = 0; i < milestones.Count; i++)
            {
                F88MilestonesData data = milestones[i];

                switch (data.MilestoneType)
                {
                    case "LobbyQuestStart":
                        CurrentLobbyQuestStatus = F88LobbySubManager.CollectibleQuestStatus.QuestStarted;
                        break;
                    case "LobbyQuestEnd":
                        CurrentLobbyQuestStatus = F88LobbySubManager.CollectibleQuestStatus.QuestEnded;
                        break;
                }
            }
        }

        /// <summary>
        /// Starts the LobbyLoad timer and opens a "Lobby Load" transaction that
        /// OnLobbyLoadCompleted closes for the same lobby ID.
        /// </summary>
        private void OnLobbyLoadStarted(LobbyGameState.LoadStarted eventData)
        {
            Client.CountingService.StartNewTimer(LOADING_TIME_LOBBY);

            Client.Broadcast(F88CrittercismTransactionEvent.CreateInstance(
                    "Lobby Load",
                    TransactionStates.Begin,
                    eActionSourceType.Service,
                    true,
                    eventData.State.LobbyID
                    ));
        }

        private void OnLobbyLoadCompleted(LobbyGameState.LoadCompleted eventData)
        {
            Client.Broadcast(F88CrittercismTransactionEvent.CreateInstance(
                    "Lobby Load",
                    TransactionStates.End,
                    eActionSourceType.Service,
                    false,
                    eventData.State.LobbyID
                    ));
        }

        /// <summary>
        /// Levels in the message replace their lists; levels not in the message are kept.
        /// </summary>
        private void HandleFriendsProgress(F88FriendsProgressData friendsProgress)
        {
            if (FriendsProgressByLevel == null)
            {
                FriendsProgressByLevel = new Dictionary<int, List<F88BasePlayer>>();
            }

            foreach (int progressLevel in friendsProgress.Friends.Keys)
            {
                List<F88BasePlayer> friendsAtLevel = new List<F88BasePlayer>();
                List<F88FacebookData.FBFriendData> friendInfo = friendsProgress.Friends[progressLevel];

                // Only friends found in Facebook's playing list are kept; their shared player
                // objects get the gift flag and this level, so a friend listed at two levels ends
                // with the last one processed.
                foreach (F88FacebookData.FBFriendData friend in friendInfo)
                {
                    if (!Client.Facebook.PlayingFriendList.ContainsKey(friend.Friend_ID))
                    {
                        continue;
                    }

                    F88BasePlayer playingFriendData = Client.Facebook.PlayingFriendList[friend.Friend_ID];

                    playingFriendData.GiftAvailable = friend.GiftAvailable;
                    playingFriendData.PlayerLevel = progressLevel;
                    friendsAtLevel.Add(playingFriendData);
                }

                if (FriendsProgressByLevel.ContainsKey(progressLevel))
                {
                    FriendsProgressByLevel[progressLevel] = friendsAtLevel;
                }
                else
                {
                    FriendsProgressByLevel.Add(progressLevel, friendsAtLevel);
                }
            }
        }
        #endregion Event Handlers

        public class FocusOnSlotEvent
        {
            public int SlotId;

            public FocusOnSlotEvent(int slotId)
            {
                SlotId = slotId;
            }
        }

        public F88LobbyData CurrentLobbyData { get; private set; }

        public F88HiddenSlotData HiddenSlotData { get; private set; }

        public List<F88SlotData> CurrentSlotDataList { get; private set; }

        public List<F88BaseLobbyData> LobbiesDataList { get; private set; }

        public Dictionary<int, List<F88MilestonesData>> MilestonesDataDictionary { get; private set; }

        public Dictionary<int, List<F88BasePlayer>> FriendsProgressByLevel { get; private set; }

        /// <summary>
        /// Built on login from each lobby's Games; a game listed in two lobbies makes Add throw.
        /// </summary>
        public Dictionary<int, int> GameToLobbyID { get; private set; }

        public F88LobbySubManager.CollectibleQuestStatus CurrentLobbyQuestStatus { get; private set; }

        public int CurrentLobbyProgressLevel { get; private set; }

        /// <summary>
        /// Requests the lobby's milestone popup with the phase, amount and milestone ID.
        /// </summary>
        public void ShowMilestonePopup(string questStatus, int milestoneId, string lobbyId, long amount = 0)
        {
            var data = new Dictionary<string, object>();

            data["Phase"] = questStatus;
            // Integer division on a long: 250 becomes 2.
            data["Amount"] = amount / 100;
            data["MilestoneID"] = milestoneId;

            // "LobbyQuestEnd" gives -11, "LobbyQuestPhase" -5, any other status 0.
            int questIndex = 0;

            switch (questStatus)
            {
                case "LobbyQuestEnd":
                    questIndex = -11;
                    break;
                case "LobbyQuestPhase":
                    questIndex = -5;
                    break;
            }

            // lobbyId must be numeric, as int.Parse throws FormatException otherwise.
            var milestonePopupName = LobbyDefinitions.GetLobbyAssetData(int.Parse(lobbyId)).MilestonePopupName;

            Client.Broadcast(new F88PopupRequest(milestonePopupName, questIndex, data, false));
        }

        private void OnSlotLoadCompleted(SlotGameState.LoadCompleted eventData)
        {
            // Stops the collectible manager's background sounds once a slot has loaded.
            Client.CollectibleManager.SubManager.ToggleBackgroundSounds(false);
        }

        /// <summary>
        /// Milestones are refreshed, and the update broadcast, only when the spin response carries
        /// a milestone list.
        /// </summary>
        private void HandleSpinResponse(F88SpinResponse response)
        {
            if(response.SpinResponesData != null && response.SpinResponesData.MilestonesesDataList != null)
            {
                UpdateMilestonesDataLists(response.SpinResponesData.MilestonesesDataList);
                Client.Broadcast(new F88UpdateMilestoneDataEvent());
            }
        }

        /// <summary>
        /// Same refresh as for spins, driven by a game-load response.
        /// </summary>
        private void HandleGameLoadResponse(F88GameLoadResponse response)
        {
            if (response.GameData == null || response.GameData.MilestonesesDataList == null)
            {
                return;
            }

            UpdateMilestonesDataLists(response.GameData.MilestonesesDataList);
            Client.Broadcast(new F88UpdateMilestoneDataEvent());
        }

        /// <summary>
        /// Unlike ShowMilestonePopup, the amount is passed unscaled; an unknown game ID maps to
        /// lobby 0 through GetGameLobbyID.
        /// </summary>
        public void ShowCollectibleDonePopup(int gameID, int milestoneID, long amount)
        {
            var data = new Dictionary<string, object>();

            data.Add("GameID", gameID);
            data.Add("Amount", amount);
            data.Add("MilestoneID", milestoneID);

            int lobbyID = Client.LobbyManager.GetGameLobbyID(gameID);

            var collectiblePopupName = LobbyDefinitions.GetLobbyAssetData(lobbyID).CollectiblePopupName;
            Client.Broadcast(new F88PopupRequest(collectiblePopupName, data, false));
        }

        /// <summary>
        /// LobbiesDataList, GameToLobbyID, HiddenSlotData and _currentLobbyID survive the clear;
        /// the milestone dictionary is emptied rather than nulled so later Add calls still work.
        /// </summary>
        private void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
        {
            CurrentLobbyQuestStatus = F88LobbySubManager.CollectibleQuestStatus.NotStarted;
            CurrentLobbyProgressLevel = 0;

            MilestonesDataDictionary.Clear();

            CurrentLobbyData = null;
            CurrentSlotDataList = null;
            FriendsProgressByLevel = null;

            _slotIDToIndex = null;
        }

        /// <summary>
        /// Lobbies with null Games are skipped. Example: lobby 2 with Games [10, 11] adds 10→2 and
        /// 11→2.
        /// </summary>
        private void InitGameToLobbyDictionary(F88LoginResponse loginResponse)
        {
            LobbiesDataList = loginResponse.MainLobbyChaptersData.ChapterData.LobbiesListData;

            NumberOfLobbies = LobbiesDataList.Count;

            GameToLobbyID = new Dictionary<int, int>();

            foreach (F88BaseLobbyData lobbyData in LobbiesDataList)
            {
                if (lobbyData.Games == null)
                {
                    continue;
                }

                foreach (int gameID in lobbyData.Games)
                {
                    GameToLobbyID.Add(gameID, lobbyData.ID);
                }
            }
        }
    }
}
