/*
 * Keeps the client's slot events, keyed by slot ID, in line with the feature data the server
 * sends, and raises events when an entry appears, ends, unlocks or gains task progress.
 * UpdateFeatureData is the only entry point for server data. It ends the entries the server no
 * longer lists, then creates entries for new slot IDs, each with its own running timer, and then
 * copies status and progress onto entries still "Locked". An entry also ends when its timer
 * expires. The timer manager calls back with the entry's token, and the entry is looked up by that
 * token. Dispose ends every remaining entry and drops the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88.SlotEvents 
{
    /// <summary>
    /// Data model for the slot events feature.
    /// </summary>
    public class SlotEventsModel : ISlotEventsDataModel, IDisposable 
    {
        private const string LOG_REMOVING_SLOT_THAT_MISSING_FROM_PROTOCOL = "[SlotEvents] Removing event for slot {0} as its missing from protocol";
        private const string LOG_GOT_NEW_SLOT_EVENT = "[SlotEvents] Got new slot event for slot {0}";

        /// <summary>
        /// Each of these events passes only the affected slot ID, so subscribers read the details
        /// back through GetEventData.
        /// </summary>
        public event Action<int> OnNewSlotEvent;
        public event Action<int> OnEndSlotEvent;
        public event Action<int> OnUnlockedSlotEvent;
        public event Action<int> OnUnlockedOnPathSlotEvent;
        public event Action<int> OnUnlockProgressUpdateEvent;

        private IF88TimerManager _timer = null;
        private F88LobbyManager _lobby;

        public string LobbyButtonPrefabName { get; private set; }
        public float LobbySwitchIntervalConfig { get; private set; }
        public float SlotWigdetIdleInterval { get; private set; }
        public ISlotEventUpdateData UpdateData { get; private set; }

        /// <summary>
        /// Holds one entry per slot ID. Dispose sets it to null, so after disposal only the members
        /// that check for null can still be called.
        /// </summary>
        private Dictionary<int, SlotEventData> _slotEventsDictionary;
        private const string PROPERTY_SCHEDULED_EVENT = "scheduled_event";

        /// <summary>
        /// LobbyButtonPrefabName and the UpdateData texts stay unset until the first
        /// UpdateFeatureData call.
        /// </summary>
        public SlotEventsModel(SlotEventsConfigData config, IF88TimerManager timer, F88LobbyManager lobby)
        {
            _timer = timer;
            _lobby = lobby;

            SlotWigdetIdleInterval = config.WidgetIdleInterval;
            LobbySwitchIntervalConfig = config.SwitchInterval;

            _slotEventsDictionary = new Dictionary<int, SlotEventData>();
            UpdateData = new SlotEventUpdateData();
        }

        /// <summary>
        /// Cleanly terminates the ongoing state, for example when changing scenes.
        /// </summary>
        public void Dispose()
        {
            // Each pass ends the first remaining entry, and EndSlotEvent removes it from the
            // dictionary, so the count drops by one per pass and the loop stops. A foreach over
            // Values would throw, because the dictionary changes while it is being enumerated.
            // Subscribers get one OnEndSlotEvent per slot.
            while (_slotEventsDictionary.Values.Count > 0)
            {
                EndSlotEvent(_slotEventsDictionary.Values.ElementAt(0));
            }

            _slotEventsDictionary = null;
        }

        /// <summary>
        /// The order of the three steps matters. Cleanup and creation run first so that every
        /// SlotID in the server array is present when the dictionary is indexed in the update loop.
        /// A SlotID listed twice creates one entry and is then updated twice.
        /// </summary>
        public void UpdateFeatureData(SlotEventsFeatureData featureData)
        {
            LobbyButtonPrefabName = featureData.LobbyButtonPrefabAsset;

            if (featureData.UpdateData != null)
            {
                UpdateData.ButtonText = featureData.UpdateData.ButtonText;
                UpdateData.ContentText = featureData.UpdateData.ContentText;
                // TitleText must be non-null whenever UpdateData is sent, because ToUpper is
                // called on it.
                UpdateData.TitleText = featureData.UpdateData.TitleText.ToUpper();
            }

            CleanupFinishedSlotEvents(featureData.SlotEvents);
            CreateNewSlotEvents(featureData.SlotEvents);
            foreach (var serverData in featureData.SlotEvents)
            {
                UpdateSlotEventData(_slotEventsDictionary[serverData.SlotID], serverData);
            }
        }

        public ISlotEventData GetEventData(int slotID)
        {
            return _slotEventsDictionary.ContainsKey(slotID) ? _slotEventsDictionary[slotID] : null;
        }

        public ISlotEventData GetEventDataByIndex(int index)
        {
            // The index follows the dictionary's enumeration order, which .NET does not guarantee
            // to match insertion order. It is a position in the current set, not a stable server
            // order.
            if (_slotEventsDictionary == null || index >= _slotEventsDictionary.Count)
            {
                return null;
            }

            return _slotEventsDictionary.Values.ElementAt(index);
        }

        public ISlotEventData[] GetSlotEventsByLocation(string location)
        {
            var locationSlotEvents = new List<ISlotEventData>();
            if (_slotEventsDictionary != null)
            {
                foreach (var idDataPair in _slotEventsDictionary)
                {
                    // Every entry needs a non-null Locations array, or this check throws.
                    if (idDataPair.Value.Locations.Contains(location))
                    {
                        locationSlotEvents.Add(idDataPair.Value);
                    }
                }
            }

            return locationSlotEvents.ToArray();
        }

        public ISlotEventData GetTaskedSlotEvent()
        {
            // Returns the first entry that has a task, or null when none has one.
            return _slotEventsDictionary.Values.FirstOrDefault(se => se.HasTask);
        }

        public int GetEventCount()
        {
            if (_slotEventsDictionary == null)
            {
                return 0;
            }
            return _slotEventsDictionary.Count;
        }

        public bool ShouldCreateLobbyButton()
        {
            return _slotEventsDictionary != null && _slotEventsDictionary.Values.Any(se => se.Locations.Contains("bottom_bar"));
        }

        public bool ShouldCreateMissionWidget()
        {
            // Slot IDs of zero or below count as "no widget". For example, a widget event on slot
            // 0 makes GetWidgetSlotID return 0, which fails the "> 0" test.
            return GetWidgetSlotID() > 0;
        }

        public int GetWidgetSlotID()
        {
            if (_slotEventsDictionary == null)
            {
                return -1;
            }

            // When several entries list "widget", the first one in enumeration order is chosen.
            // When none does, the result is -1.
            var slotEventData = _slotEventsDictionary.Values.FirstOrDefault(se => se.Locations.Contains("widget"));
            return slotEventData != null ? slotEventData.SlotID : -1;
        }

        public ISlotEventData[] GetInfoPopupsToShowOnLogin()
        {
            return _slotEventsDictionary.Values.Where(se => se.ShowPopupOnLogin).ToArray();
        }

        public bool IsScheduledEvent(int slotID)
        {
            // The indexer throws KeyNotFoundException when slotID has no entry, so callers must
            // know that the slot is present.
            return _slotEventsDictionary[slotID].Trigger == PROPERTY_SCHEDULED_EVENT;
        }

        /// <summary>
        /// The timer manager calls this with the token of the timer that expired. The matching
        /// entry is found by a linear scan. A token that matches no entry, such as one whose event
        /// has already ended, is ignored.
        /// </summary>
        private void OnEventTimerEnded(string token)
        {
            SlotEventData slotEventData = null;

            foreach (var se in _slotEventsDictionary.Values)
            {
                if (se.TimerToken == token)
                {
                    slotEventData = se;
                    break;
                }
            }

            if (slotEventData != null)
            {
                EndSlotEvent(slotEventData);
            }
        }

        /// <summary>
        /// Cleanup slot events that are missing from the server data.
        /// </summary>
        private void CleanupFinishedSlotEvents(SlotEventServerData[] serverSlotEvents)
        {
            // Entries are collected first and ended afterwards, because EndSlotEvent removes them
            // from the dictionary and would break the enumeration.
            var eventsToClean = new List<SlotEventData>();

            foreach (var slotEvent in _slotEventsDictionary.Values)
            {
                if (!serverSlotEvents.Any(serverData => serverData.SlotID == slotEvent.SlotID))
                {
                    eventsToClean.Add(slotEvent);
                }
            }

            foreach (var eventToClean in eventsToClean)
            {
                EndSlotEvent(eventToClean);
            }
        }

        private void CreateNewSlotEvents(SlotEventServerData[] serverSlotEvents)
        {
            foreach (var serverData in serverSlotEvents)
            {
                // A slot that already has an entry keeps its existing SlotEventData and timer.
                // Only new slot IDs get a timer and raise OnNewSlotEvent.
                if (!_slotEventsDictionary.ContainsKey(serverData.SlotID)) {
                    _slotEventsDictionary.Add(serverData.SlotID, CreateNewSlotEvent(serverData));

                    if (OnNewSlotEvent != null)
                    {
                        OnNewSlotEvent(serverData.SlotID);
                    }
                }
            }
        }

        private void UpdateSlotEventData(SlotEventData modelData, SlotEventServerData serverData)
        {
            // The timer end time is refreshed from SecondsLeft for every entry, whatever its
            // status, so the local countdown follows the server.
            _timer.UpdateTimerEndTime(modelData.TimerToken, serverData.SecondsLeft);

            // Only "Locked" entries go further. Status is set here only to "Open" or
            // "OpenedByRank", so once an entry unlocks, later calls return at this point. Each
            // unlock event therefore fires at most once per entry.
            if (!modelData.IsActiveTask) {
                return;
            }

            if (serverData.Status == "Open")
            {
                modelData.Status = serverData.Status;
                if (OnUnlockedSlotEvent != null)
                {
                    OnUnlockedSlotEvent(modelData.SlotID);
                }
            }

            if (serverData.Status == "OpenedByRank")
            {
                modelData.Status = serverData.Status;
                if (OnUnlockedOnPathSlotEvent != null)
                {
                    OnUnlockedOnPathSlotEvent(modelData.SlotID);
                }
            }

            // This check still runs in the same call as an unlock, because IsActiveTask was tested
            // before Status changed. serverData.Task must be non-null for locked entries. For
            // example, a stored progress of 40 and a server progress of 55 stores 55 and raises
            // the event, while equal values do nothing.
            if (modelData.TaskProgress != serverData.Task.Progress)
            {
                modelData.TaskProgress = serverData.Task.Progress;
                if (OnUnlockProgressUpdateEvent != null)
                {
                    OnUnlockProgressUpdateEvent(modelData.SlotID);
                }
            }
        }

        private SlotEventData CreateNewSlotEvent(SlotEventServerData serverData)
        {
            // The timer calls OnEventTimerEnded when it expires, which ends the entry that holds
            // this token.
            var token = _timer.CreateTimer(serverData.SecondsLeft, eTimeFormatType.HoursMinutesSecondsPadded, null, OnEventTimerEnded, null);
            _timer.StartTimer(token);
            var data = new SlotEventData(serverData, token);
            return data;
        }

        private void EndSlotEvent(SlotEventData slotEvent)
        {
            // The entry is removed before OnEndSlotEvent is raised, so during that event
            // GetEventData returns null for the slot.
            _timer.StopTimer(slotEvent.TimerToken);
            _slotEventsDictionary.Remove(slotEvent.SlotID);

            if (OnEndSlotEvent != null)
            {
                OnEndSlotEvent(slotEvent.SlotID);
            }
        }

        /// <summary>
        /// A snapshot of the server entry taken when it is created. Later updates change only
        /// Status and TaskProgress. Fields such as TitleText and Locations keep their first values
        /// until the entry ends and is created again.
        /// </summary>
        private class SlotEventData : ISlotEventData
        {
            public SlotEventData(SlotEventServerData serverData, string timerToken)
            {
                TimerToken = timerToken;
                SlotID = serverData.SlotID;
                Status = serverData.Status;
                TitleText = serverData.TitleText;
                TaskImageAsset = serverData.ImageAsset;
                Locations = serverData.Locations;

                // Without a task, the task fields keep their defaults: 0, null and false.
                HasTask = serverData.Task != null;
                if (HasTask)
                {
                    TaskTarget = serverData.Task.Target;
                    TaskProgress = serverData.Task.Progress;
                    TaskType = serverData.Task.Type;
                    BetDrivenTask = serverData.Task.BetDriven;
                    TaskLocationType = serverData.Task.Location.Type;
                    // TaskLocationValues stays null when the location type is "none".
                    if (TaskLocationType != "none")
                    {
                        TaskLocationValues = serverData.Task.Location.Values;
                    }
                }

                // Popup, Button and Widget are read without null checks, so the server data must
                // always include them.
                ShowPopupOnLogin = serverData.Popup.ShowOnLogin;
                ShowPopupOnLoginFreq = serverData.Popup.ShowOnLoginFreq;
                PopupContentText = serverData.Popup.ContentText;
                PopupContentMissionText = serverData.Popup.ContentTextMission;
                PopupButtonText = serverData.Popup.ButtonText;
                PopupButtonMissionText = serverData.Popup.ButtonMissionText;

                LobbyButtonIsBoosted = serverData.Button.Boost;

                WidgetAsset = serverData.Widget.PrefabAsset;
                StartTime = serverData.StartTime;
                Trigger = serverData.Trigger;
            }

            public int SlotID { get; set; }
            public string TimerToken { get; set; }
            public string Status { get; set; }
            public string TitleText { get; set; }
            public string[] Locations { get; set; }

            /// <summary>
            /// "Locked" means the task is still running. UpdateSlotEventData and the widget both
            /// branch on this status string.
            /// </summary>
            public bool IsActiveTask
            {
                get { return Status == "Locked"; }
            }

            public string TaskImageAsset { get; set; }
            public long TaskTarget { get; set; }
            public long TaskProgress { get; set; }
            public string TaskType { get; set; }
            public bool BetDrivenTask { get; set; }
            public string TaskLocationType { get; set; }
            public string[] TaskLocationValues { get; set; }
            public bool HasTask { get; set; }

            public bool ShowPopupOnLogin { get; set; }
            public int ShowPopupOnLoginFreq { get; set; }
            public string PopupContentText { get; set; }
            public string PopupContentMissionText { get; set; }

            public string PopupButtonText { get; set; }
            public string PopupButtonMissionText { get; set; }

            public bool LobbyButtonIsBoosted { get; set; }
            public string WidgetAsset { get; set; }

            public string StartTime { get; set; }

            public string Trigger { get; set; }
        }

        /// <summary>
        /// A single instance is created in the constructor and filled in place, so anyone holding
        /// the UpdateData reference sees the new texts.
        /// </summary>
        private class SlotEventUpdateData : ISlotEventUpdateData
        {
            public SlotEventUpdateData()
            {
            }

            public string TitleText { get; set; }
            public string ContentText { get; set; }
            public string ButtonText { get; set; }
        }
    }
}
