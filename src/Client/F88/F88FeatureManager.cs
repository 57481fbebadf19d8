/*
 * Holds feature data the server pushes to the client and reacts to some of it. Each data type
 * arrives as a broadcast event and is stored in a property, and daily bonus data and active promo
 * data also trigger a popup request. The StoreResponse analytics event is sent for the first store
 * response only, because its handler removes itself after one use. ClearDataEvent adds that
 * handler back so the next store response is reported again, and it also drops the daily bonus and
 * rate-us data. The constructor subscribes the handlers and OnDispose removes them.
 */
using System.Collections;
using System.Collections.Generic;
using RENNOTIA.Client.F88.Analytics;
using RENNOTIA.Shared.Analytics;
using RENNOTIA.Shared.Data;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
    public class F88FeatureManager : Managers.BaseManager
    {
        public const string ASSET_NAME = "FeatureManager";

        /// <summary>
        /// Key of the timer started when daily bonus data arrives, just before the popup request is
        /// broadcast.
        /// </summary>
        public const string TIMER_KEY_DAILY_BONUS_POPUP_LOAD = "DailyBonusPopupLoad";

        /// <summary>
        /// Null until their data event arrives; the daily bonus and rate-us data are set back to
        /// null on a clear-data restart.
        /// </summary>
        public F88RateUsFeatureData RateUsFeatureData { get; private set; }
        public F88PromoNotificationsFeatureData PromoNotificationsFeatureData { get; private set; }
        public F88DailyBonusFeatureData DailyBonusFeatureData { get; private set; }
        public F88HiddenSlotData HiddenSlotData;

        #region Constructor
        public F88FeatureManager() : base()
        {
            // Registers this instance on the client as its FeatureManager.
            Client.FeatureManager = this;
            ((ISGBroadcaster)Client).Add<F88DailyBonusFeatureData>(DailyBonusFeatureDataReceived);
            ((ISGBroadcaster)Client).Add<F88RateUsFeatureData>(HandleRateUsFeatureDataRecived, uint.MaxValue);
            ((ISGBroadcaster)Client).Add<F88PromoNotificationsFeatureData>(HandlePromoNotificationsFeatureDataRecived, uint.MaxValue);
            ((ISGBroadcaster)Client).Add<RestartGameState.ClearDataEvent>(OnClearDataEvent, uint.MaxValue);
            ((ISGBroadcaster)Client).Add<F88StoreDataServerResponse>(HandleStoreDataServerResponsed, uint.MaxValue);
            ((ISGBroadcaster)Client).Add<F88HiddenSlotData>(HandleHiddenSlotData, uint.MaxValue);
        }

        protected override void OnDispose()
        {
            ((ISGBroadcaster)Client).Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
            ((ISGBroadcaster)Client).Remove<F88DailyBonusFeatureData>(DailyBonusFeatureDataReceived);
            ((ISGBroadcaster)Client).Remove<F88RateUsFeatureData>(HandleRateUsFeatureDataRecived);
            ((ISGBroadcaster)Client).Remove<F88PromoNotificationsFeatureData>(HandlePromoNotificationsFeatureDataRecived);
            ((ISGBroadcaster)Client).Remove<F88StoreDataServerResponse>(HandleStoreDataServerResponsed);
            ((ISGBroadcaster)Client).Remove<F88HiddenSlotData>(HandleHiddenSlotData);
        }
        #endregion //Constructor

        /// <summary>
        /// Called when game restart is issued through settings
        /// </summary>
        private void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
        {
            ((ISGBroadcaster)Client).Add<F88StoreDataServerResponse>(HandleStoreDataServerResponsed, uint.MaxValue);

            // The store handler is added back before the data is cleared, so the next store
            // response after the restart is reported again.
            DeleteDailyBonusFeatureData();
            DeleteRateUsFeatureData();
        }

        /// <summary>
        /// Fire analytics event with the time taken from Load Start to Store Response
        /// </summary>
        private void HandleStoreDataServerResponsed(F88StoreDataServerResponse data)
        {
            ((ISGBroadcaster)Client).Remove<F88StoreDataServerResponse>(HandleStoreDataServerResponsed);

            // Time measured on the "FromLobbyResponse" timer, sent as loading_time and as this
            // step's time in the flag-gated event.
            float elapsedLoadingTime = Client.CountingService.GetLoadingTime("FromLobbyResponse", true);

            F88AnalyticsEvent storeResponseEvent = new F88AnalyticsEvent("StoreResponse");
            storeResponseEvent.SetProperty("origin", Client.AnalyticsService.AppLaunchOrigin);
            // "teak_launch" is "teak" when the app was launched from a notification, otherwise
            // "_".
            storeResponseEvent.SetProperty("teak_launch", Client.NotificationsService.IsLaunchedFromNotification ? "teak" : "_");
            storeResponseEvent.SetProperty("loading_time", elapsedLoadingTime);
            // load_target is built from the "slot_{0}" template with the launch slot id when the
            // client launches into a slot, otherwise from the "lobby_{0}" template with the
            // player's last lobby id.
            storeResponseEvent.SetProperty("load_target", F88Client.Instance.ShouldLaunchToSlot() ?
                "slot_{0}".Formato(new object[] { F88Client.Instance.Slots.LaunchToSlotID }):
                "lobby_{0}".Formato(new object[] { F88Client.Instance.F88Player.LastLobbyId }));
            Client.Broadcast(storeResponseEvent);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> dataForMessage = new Dictionary<string, object>();
                // Sends both this step's time and the time since the "FromLoadStart" timer, each
                // converted with the same time-format extension.
                dataForMessage.Add("ms_since_previous", elapsedLoadingTime.ToRedshiftTimeFormat());
                float elapsedTimeSinceLoadStart = Client.CountingService.GetLoadingTime("FromLoadStart", false);
                dataForMessage.Add("ms_since_start", elapsedTimeSinceLoadStart.ToRedshiftTimeFormat());
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.LoadingStoreResponse, dataForMessage);
            }
        }

        private void HandleHiddenSlotData(F88HiddenSlotData data)
        {
            HiddenSlotData = data;
        }

        private void HandleRateUsFeatureDataRecived(F88RateUsFeatureData data)
        {
            RateUsFeatureData = data;
        }

        private void HandlePromoNotificationsFeatureDataRecived(F88PromoNotificationsFeatureData data)
        {
            PromoNotificationsFeatureData = data;
            // The data is stored either way; the popup is requested only when the promo is active.
            if (PromoNotificationsFeatureData.IsPromoActive)
            {
                ((ISGMonoBehaviour)Client).StartCoroutine(RequestPromoPopup());
            }
        }

        private IEnumerator RequestPromoPopup()
        {
            // The popup request goes out two seconds after the promo data arrives, from a
            // coroutine started on the client.
            yield return new WaitForSeconds(2f);
            Client.Broadcast(new F88PopupRequest(F88PopupManager.PopupNames.PromoNotifications.ToString(),false));
        }

        private void DailyBonusFeatureDataReceived(F88DailyBonusFeatureData dailyBonusFeatureData)
        {
            // The data is stored before the timer starts and the popup request goes out.
            DailyBonusFeatureData = dailyBonusFeatureData;

            // Starts a timer to track the time between popup request and actual loading
            Client.CountingService.StartNewTimer(TIMER_KEY_DAILY_BONUS_POPUP_LOAD);

            Client.Broadcast(
                new F88PopupRequest(F88PopupManager.PopupNames.DailyBonus.ToString(), false));
        }

        public void DeleteDailyBonusFeatureData()
        {
            // Also called on a clear-data restart; callers must handle a null
            // DailyBonusFeatureData afterwards.
            DailyBonusFeatureData = null;
        }

        public void DeleteRateUsFeatureData()
        {
            RateUsFeatureData = null;
        }
        public bool IsLowEndDevice { get; set; }
        private void HandleLowEndDevicesFeatureData(F88LowEndDevicesFeatureData data)
        {
            IsLowEndDevice = data.IsLowEnd;
        }

    }
}
