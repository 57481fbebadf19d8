/*
 * Holds the state of the one active mission and passes each change to listeners through events.
 * Incoming mission data arrives through SetupNewMission, SwitchMission, UpdateMissionProgress and
 * CompleteMission. These copy fields into the read-only properties and then raise an event
 * carrying the caller's finishedCallback, so the listener decides when the caller's sequence
 * continues. Slot-load, lobby-load, bet and popup notifications raise estimate and tooltip events,
 * gated by the config flags. ShouldCreateWidget combines the client's current game state with the
 * mission's task location to decide whether the mission belongs on the current screen.
 */
using System;
using System.Linq;

namespace RENNOTIA.Client.F88.SingleMission
{
    public class SingleMissionModel : IDisposable, ISingleMissionDataModel
    {
        #region Events
        /// <summary>
        /// Each mission event hands the caller's completion callback to the handler; if no handler
        /// is attached, the callback is not invoked by this class.
        /// </summary>
        public event Action<Action> NewMissionEvent;
        public event Action<Action> ProgressUpdateEvent;
        public event Action<Action> MissionCompletedEvent;
        public event Action<Action> MissionEndedEvent;
        public event Action<Action> MissionSwitchEvent;
        public event Action<bool> ShowEstimatesEvent;
        public event Action ShowTooltipEvent;
        public event Action UpdateEstimatesEvent;
        #endregion Events

        private readonly IF88Client _client;
        /// <summary>
        /// Total bet recorded at slot load and after each BetChanged; BetChanged compares the new
        /// bet against it to tell an increase from a decrease.
        /// </summary>
        private long _lastTotalBet;

        public SingleMissionModel(IF88Client client, SingleMissionConfigData configData)
        {
            _client = client;
            ConfigData = configData;
        }

        #region Mission Data
        public ISingleMissionConfigData ConfigData { get; private set; }
        public int MissionSetID { get; private set; }
        public int MissionID { get; private set; }
        public string MissionType { get; private set; }
        public string EventTrigger { get; private set; }
        public string TimerToken { get; private set; }
        public string ImageAsset { get; private set; }
        public string PrefabAsset { get; private set; }
        public string TooltipTitle { get; private set; }
        public string TooltipText { get; private set; }
        public long MissionTarget { get; private set; }
        public long MissionProgress { get; private set; }
        public bool BetDrivenMission { get; private set; }
        public MissionRewardData[] MissionRewards { get; private set; }
        public long StartTime { get; private set; }
        public bool MultipleMissionQueue { get; private set; }
        public MissionTaskLocation TaskLocation { get; private set; }

        public long CoinRewardNoCents
        {
            get
            {
                // Only the first reward counts: the result is 0 when the array is null or empty,
                // or when the first reward's type is not "get_coins".
                if (MissionRewards == null || MissionRewards.Length <= 0) return 0;
                return MissionRewards[0].RewardType == "get_coins" ? MissionRewards[0].AmountNoCents : 0;
            }
        }

        /// <summary>
        /// Read from the slot interface on every access rather than cached, so estimates always use
        /// the bet shown at that moment.
        /// </summary>
        public long CurrentBet { get { return _client.Slots.Interface.TotalBet; } }
        #endregion Mission Data

        public void Dispose()
        {

        }

        #region Setters
        public void UpdateTimerToken(string token)
        {
            TimerToken = token;
        }

        /// <summary>
        /// Copies every mission field from the incoming data before raising NewMissionEvent, so
        /// handlers read a fully updated model.
        /// </summary>
        public void SetupNewMission(MissionEventData missionData, Action finishedCallback)
        {
            //read in data
            MissionSetID = missionData.EventID;
            MissionID = missionData.MissionID;
            MissionType = missionData.MissionType;
            EventTrigger = missionData.Trigger;
            ImageAsset = missionData.ImageAsset;
            PrefabAsset = missionData.PrefabAsset;
            TooltipTitle = missionData.TooltipTitle;
            TooltipText = missionData.TooltipText;
            MissionTarget = missionData.MissionTarget;
            MissionProgress = missionData.MissionProgress;
            BetDrivenMission = missionData.BetDriven;
            MultipleMissionQueue = missionData.MultipleMissionQueue;
            StartTime = missionData.StartTime;
            TaskLocation= missionData.TaskLocation;
            MissionRewards = missionData.Rewards;
            //send out event
            if (NewMissionEvent != null)
                NewMissionEvent(finishedCallback);
        }

        public void UpdateMissionProgress(MissionProgressEventData missionData, Action finishedCallback)
        {
            MissionProgress = missionData.MissionProgress;
            if (ProgressUpdateEvent != null)
                ProgressUpdateEvent(finishedCallback);
        }

        public void CompleteMission(MissionCompletedEventData missionData, Action finishedCallback)
        {
            MissionRewards = missionData.Rewards;
            if (MissionCompletedEvent != null)
                MissionCompletedEvent(finishedCallback);
        }

        public void EndMission(Action finishedCallback)
        {
            if (MissionEndedEvent != null)
                MissionEndedEvent(finishedCallback);
        }

        public void SwitchMission(MissionSwitchEventData missionData, Action finishedCallback)
        {
            //read in data
            MissionSetID = missionData.EventID;
            MissionID = missionData.MissionID;
            MissionType = missionData.MissionType;
            EventTrigger = missionData.Trigger;
            ImageAsset = missionData.ImageAsset;
            TooltipTitle = missionData.TooltipTitle;
            TooltipText = missionData.TooltipText;
            MissionTarget = missionData.MissionTarget;
            MissionProgress = missionData.MissionProgress;
            BetDrivenMission = missionData.BetDriven;
            MultipleMissionQueue = missionData.MultipleMissionQueue;
            StartTime = missionData.StartTime;
            TaskLocation = missionData.TaskLocation;
            MissionRewards = missionData.Rewards;
            // The check runs after the new data is stored because it reads the new TaskLocation.
            // If the mission does not belong on the current screen, MissionEndedEvent fires
            // instead of MissionSwitchEvent, with the same callback.
            if (!ShouldCreateWidget())
            {
                if (MissionEndedEvent != null)
                    MissionEndedEvent(finishedCallback);
                return;
            }
            if (MissionSwitchEvent != null)
                MissionSwitchEvent(finishedCallback);
        }
        #endregion Setters

        #region Event Handlers
        public void SlotLoadFinished()
        {
            // Resets the bet baseline when a slot loads, so the first BetChanged compares against
            // that slot's starting bet; estimates are shown only for bet-driven missions.
            _lastTotalBet = _client.Slots.Interface.TotalBet;
            if (ShowEstimatesEvent != null)
                ShowEstimatesEvent(BetDrivenMission);
        }

        public void LobbyLoadFinished()
        {
            // In the lobby, estimates are always hidden, whatever the mission type.
            if (ShowEstimatesEvent != null)
                ShowEstimatesEvent(false);
        }

        public void BetChanged(long newTotalBet)
        {
            // Estimates refresh on every call, even when the bet did not change.
            if (UpdateEstimatesEvent != null)
                UpdateEstimatesEvent();
            // Example: baseline 100 and new bet 50 with ShowTooltipOnBetDecrease set raises the
            // tooltip. The two checks cannot both pass, so at most one tooltip is raised per call,
            // and an equal bet raises none.
            if (ConfigData.ShowTooltipOnBetDecrease && newTotalBet < _lastTotalBet)
            {
                if (ShowTooltipEvent != null)
                    ShowTooltipEvent();
            }
            if (ConfigData.ShowTooltipOnBetIncrease && newTotalBet > _lastTotalBet)
            {
                if (ShowTooltipEvent != null)
                    ShowTooltipEvent();
            }
            // The baseline is updated only after both comparisons, so they use the previous bet.
            _lastTotalBet = newTotalBet;
        }

        public void FinishedShowingPopupsInSlot()
        {
            if (!ConfigData.ShowTooltipOnSlotLoad) return;
            if (ShowTooltipEvent != null)
                ShowTooltipEvent();
        }

        public void FinishedShowingPopupsInLobby()
        {
            if (!ConfigData.ShowTooltipAfterLogin) return;
            if (ShowTooltipEvent != null)
                ShowTooltipEvent();
        }
        #endregion Event Handlers

        #region Convenience Functions
        /// <summary>
        /// Outside the slot state the answer is always true. In a slot, a "slot" location matches
        /// the slot ID as text against Values, and a "lobby" location first maps the slot ID to its
        /// lobby ID. A missing lobby mapping gives false, and any other location type gives true.
        /// Example: slot 42 with type "slot" and Values containing "42" gives true.
        /// </summary>
        public bool ShouldCreateWidget()
        {
            // Not checking slot here, always check
            if (!_client.IsCurrentState(eGameState.Slot))
                return true;

            // The cast relies on the current state object being a SlotGameState whenever the slot
            // state is current.
            var state = (SlotGameState)_client.GetCurrentState();
            int slotId = state.SlotData.ID;
            switch (TaskLocation.Type)
            {
                case "slot":
                    return TaskLocation.Values.Contains(slotId.ToString());
                case "lobby":
                    if (!_client.LobbyManager.GameToLobbyID.ContainsKey(slotId)) return false;
                    return TaskLocation.Values.Contains(_client.LobbyManager.GameToLobbyID[slotId].ToString());
            }
            return true;
        }

        /// <summary>
        /// Returns progress as a fraction rounded to two places, or null when the target is zero.
        /// Example: 37 of 150 is 0.2466..., which rounds to 0.25. The value is not clamped, so
        /// progress above the target gives more than 1.
        /// </summary>
        public double? GetMissionProgress()
        {
            if (MissionTarget != 0)
                return Math.Round(((float)MissionProgress / (float)MissionTarget), 2);
            return null;
        }
        #endregion Convenience Functions
    }
}
