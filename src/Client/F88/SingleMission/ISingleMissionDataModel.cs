/*
 * Single mission data contract: events for new, progressing, completed, ended and switched
 * missions, each handing its listeners an Action; tooltip and estimate events; and read-only
 * mission, reward, bet, location and config values.
 */
using System;

namespace RENNOTIA.Client.F88.SingleMission
{
    public interface ISingleMissionDataModel
    {
        /// <summary>
        /// The Action argument is supplied by whoever raises the event.
        /// </summary>
        event Action<Action> NewMissionEvent;
        event Action<Action> ProgressUpdateEvent;
        event Action<Action> MissionCompletedEvent;
        event Action<Action> MissionEndedEvent;
        event Action<Action> MissionSwitchEvent;
        event Action ShowTooltipEvent;
        event Action<bool> ShowEstimatesEvent;
        event Action UpdateEstimatesEvent;

        int MissionSetID { get; }
        int MissionID { get; }
        string TimerToken { get; }
        string ImageAsset { get; }
        string PrefabAsset { get; }
        string TooltipTitle { get; }
        string TooltipText { get; }
        long MissionTarget { get; }
        long MissionProgress { get; }
        string MissionType { get; }
        string EventTrigger { get; }
        bool BetDrivenMission { get; }
        long StartTime { get; }
        bool MultipleMissionQueue { get; }
        MissionRewardData[] MissionRewards { get; }
        long CoinRewardNoCents { get; }
        long CurrentBet { get; }
        ISingleMissionConfigData ConfigData { get; }
        MissionTaskLocation TaskLocation { get; }

        /// <summary>
        /// GetMissionProgress returns a nullable double, so a caller must handle the case with no
        /// value.
        /// </summary>
        double? GetMissionProgress();
    }
}
