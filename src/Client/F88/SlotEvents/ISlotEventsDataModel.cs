/*
 * Slot event contracts: per-slot event data with timer token, status, task progress, login-popup
 * settings and texts, and a widget asset; updatable title, content and button texts; and a model
 * that raises int-carrying events for ended, new, unlocked and progressing slot events, with
 * lookups by slot ID, index or location.
 */
using System;

namespace RENNOTIA.Client.F88.SlotEvents
{
    public interface ISlotEventData
    {
        int SlotID { get; }
        string TimerToken { get; }
        string Status { get; }
        string TitleText { get; }
        bool IsActiveTask { get; }
        string[] Locations { get; }
        bool HasTask { get; }
        string TaskImageAsset { get; }
        long TaskTarget { get; }
        long TaskProgress { get; }
        string TaskType { get; }
        bool BetDrivenTask { get; }
        bool ShowPopupOnLogin { get; }
        int ShowPopupOnLoginFreq { get; }
        string PopupContentText { get; }
        string PopupContentMissionText { get; }
        string PopupButtonText { get; }
        string PopupButtonMissionText { get; }
        bool LobbyButtonIsBoosted { get; }
        string WidgetAsset { get; }
        /// <summary>
        /// StartTime is a string here, while ISingleMissionDataModel.StartTime is a long.
        /// </summary>
        string StartTime { get; }
        string Trigger { get; }
    }

    public interface ISlotEventUpdateData
    {
        string TitleText { get; set; }
        string ContentText { get; set; }
        string ButtonText { get; set; }
    }

    public interface ISlotEventsDataModel
    {
        event Action<int> OnEndSlotEvent;
        event Action<int> OnNewSlotEvent;
        event Action<int> OnUnlockedSlotEvent;
        event Action<int> OnUnlockedOnPathSlotEvent;
        event Action<int> OnUnlockProgressUpdateEvent;

        float LobbySwitchIntervalConfig { get; }
        float SlotWigdetIdleInterval { get; }
        ISlotEventUpdateData UpdateData { get; }

        ISlotEventData GetEventData(int slotID);
        ISlotEventData GetEventDataByIndex(int index);
        ISlotEventData[] GetSlotEventsByLocation(string location);
        /// <summary>
        /// GetEventCount together with GetEventDataByIndex lets a caller walk every event by index.
        /// </summary>
        int GetEventCount();
    }
}
