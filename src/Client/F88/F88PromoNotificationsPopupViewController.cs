/*
 * Runs the soft prompt that asks the player to allow push notifications before the system
 * permission dialog. Entry caches the feature data and logs an impression. Yes sends a server
 * request and starts the system registration, while Yes, No and Close each log a click with their
 * own action name and hide the popup. Every impression and click goes out twice: as a broadcast
 * event, and as a direct analytics event when Redshift is enabled. The impression ID created on
 * entry is stored under a fixed key and read back by the click events, linking each click to its
 * impression.
 */
using UnityEngine;
using RENNOTIA.Shared.Analytics;

namespace RENNOTIA.Client.F88
{
    public class F88PromoNotificationsPopupViewController : F88BasePopupController
    {
        /// <summary>
        /// Key under which the impression ID is created on entry and later fetched by the click
        /// events.
        /// </summary>
        private const string NOTIFICATIONS_POPUP_IMPRESSION_KEY = "notifications_popup_impression_key";
        /// <summary>
        /// Cached on entry, but the analytics methods read the trigger from the feature manager
        /// directly rather than from this field.
        /// </summary>
        private F88PromoNotificationsFeatureData _promoNotificationsFeatureData = null;
        private int _numberOfHermitGifts;

        protected override void OnPopupEnterStart()
        {
            _promoNotificationsFeatureData = Client.FeatureManager.PromoNotificationsFeatureData;
            
            if (_promoNotificationsFeatureData != null)
            {
                // Keeps its earlier value when no feature data exists.
                _numberOfHermitGifts = _promoNotificationsFeatureData.NumberOfHermitGiftsCollected;
            }

            //Send the analytics event to indicate we have shown the popup
            BroadcastPromptImpressionAnalyticsEvent();
        }

        #region Public functions for instance the OnClick event for Close button
        public void OnYesButtonClicked()
        {
            // Create the Server Request
            Client.Broadcast(new F88PromoNotificationsServerRequest());
            //Let the user see the permission pop up
            Client.NotificationsService.RegisterForPushNotifications();

            // Logged after the server request and permission registration have started, and before
            // the popup hides.
            BroadcastClickedPromptAnalyticsEvent("yes");

            Hide(0.0f);
        }

        public void OnNoButtonClicked()
        {           
            BroadcastClickedPromptAnalyticsEvent("no");
            Hide(0.0f);
        }

        public void OnCloseButtonClicked()
        {
            BroadcastClickedPromptAnalyticsEvent("dismiss");
            Hide(0.0f);
        }
        #endregion
        
        #region Private Functions

        private void BroadcastPromptImpressionAnalyticsEvent()
        {
            //MPARS
            F88AnalyticsEvent PushPromptImpressionEvent = new F88AnalyticsEvent("SoftPromptPopupImpression");
            PushPromptImpressionEvent.SetProperty("location", Client.AnalyticsService.Location);
            PushPromptImpressionEvent.SetProperty("trigger", Client.FeatureManager.PromoNotificationsFeatureData.Trigger);
            Client.Broadcast (PushPromptImpressionEvent);

            //Redshift
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                var eventProperties = new System.Collections.Generic.Dictionary<string, object>();
                eventProperties.Add("action", "impression");
                // Creates the impression ID that BroadcastClickedPromptAnalyticsEvent later
                // fetches with GetImpression under the same key.
                eventProperties.Add("impression_id", RENNOTIA.Client.F88.Analytics.AnalyticsService.CreateImpression(NOTIFICATIONS_POPUP_IMPRESSION_KEY));
                eventProperties.Add("trigger", Client.FeatureManager.PromoNotificationsFeatureData.Trigger);
                eventProperties.Add("button", "_");
                eventProperties.Add("loading_time", LoadingTime);
                // Zero on the impression; the click event fills this with the time measured since
                // the popup started.
                eventProperties.Add("loading_sequence_time", 0f);

                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.PushSoftPromptPopupInteraction, eventProperties);
            }
        }

        private void BroadcastClickedPromptAnalyticsEvent(string button_text)
        {
            //MPARS
            F88AnalyticsEvent PushPromptClickEvent = new F88AnalyticsEvent("SoftPromptPopupClicked");
            // The action is "yes", "no" or "dismiss", depending on which button handler called in.
            PushPromptClickEvent.SetProperty("action", button_text);
            PushPromptClickEvent.SetProperty("location", Client.AnalyticsService.Location);
            PushPromptClickEvent.SetProperty("trigger", Client.FeatureManager.PromoNotificationsFeatureData.Trigger);
            Client.Broadcast(PushPromptClickEvent);


            //Redshift
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                var eventProperties = new System.Collections.Generic.Dictionary<string, object>();
                eventProperties.Add("action", "clicked");
                // Reads back the ID created at impression time, so a click logged without an
                // earlier impression has no ID of its own.
                eventProperties.Add("impression_id", RENNOTIA.Client.F88.Analytics.AnalyticsService.GetImpression(NOTIFICATIONS_POPUP_IMPRESSION_KEY));
                eventProperties.Add("button", button_text);
                eventProperties.Add("trigger", Client.FeatureManager.PromoNotificationsFeatureData.Trigger);
                eventProperties.Add("loading_time", LoadingTime);
                // Taken from the timer keyed to the popup's start, so it covers how long the
                // prompt was up before the player chose.
                eventProperties.Add("loading_sequence_time", Client.CountingService.GetLoadingTime(TimerKeySincePopupStart, true));

                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.PushSoftPromptPopupInteraction, eventProperties);
            }
        }

        #endregion
    }
}
