/*
 * Shows the GDPR popup when GDPR feature data arrives through the client's event subscriptions,
 * and builds the analytics events for that popup. The constructor registers this controller on the
 * client and subscribes HandleGdprConfigData, and the finalizer removes that subscription. The
 * handler ignores null data, returns while the public DidShowPopup flag is set, and otherwise
 * queues the popup only if the client's GDPR config is enabled.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{
    public class F88GdprController
    {
        /// <summary>
        /// SetupGdprPopup stores the feature data under this key in the popup's data dictionary.
        /// </summary>
        public const string POPUP_DATA_KEY = "Data";
       
        public bool DidShowPopup;

		private IF88Client _client;
		public class ButtonEventProperties
		{

			public ButtonEventProperties()
			{

			}
			public string ButtonName { get; set; }
			public string Redirects_to { get; set; }
		}
        public F88GdprController(IF88Client client)
        {
            _client = client;

            _client.GdprController = this;

            _client.Add<F88GdprFeatureData>(HandleGdprConfigData, uint.MaxValue);
        }

        ~F88GdprController()
        {
            _client.Remove<F88GdprFeatureData>(HandleGdprConfigData);
        }

		private void SetupGdprPopup (F88GdprFeatureData gdprData)
		{
			var popupData = new Dictionary<string, object>();
			popupData.Add(POPUP_DATA_KEY, gdprData);

			_client.PopupManager.ShowPopup(new F88PopupRequest(F88PopupManager.PopupNames.Gdpr.ToString(), popupData, false, -1));
		}

		/// <summary>
		/// Handles the config ready to launch data.
		/// </summary>
		/// <param name="gdprConfigData">The Config data.</param>
		private void HandleGdprConfigData(F88GdprFeatureData gdprConfigData)
		{
			if (gdprConfigData == null)
            {
                return;
            }

            // While this flag is true, every later delivery of GDPR data is ignored.
            if (DidShowPopup == true )
            {
                return;
            }

            if (_client.ConfigData.GdprConfigData.Enabled == true)
            {
                SetupGdprPopup(gdprConfigData);
            }
		}

        public void FireAnalyticsGdprPopupEvent(
            string eventType,
            bool isAppLaunch = true,
			ButtonEventProperties buttonProperties = null)
        {            
            var analyticsEvent = new F88AnalyticsEvent(eventType);

            // isAppLaunch defaults to true, so the event reports "yes" unless the caller passes
            // false.
            analyticsEvent.SetProperty("on_launch", isAppLaunch ? "yes" : "no");
            analyticsEvent.SetProperty("location", _client.AnalyticsService.Location);

            // With button properties the event records the button and its redirect target. Without
            // them it records the time since start as loading_time, so a plain impression and a
            // button press produce different property sets.
            if (buttonProperties != null)
            {
                analyticsEvent.SetProperty("button", buttonProperties.ButtonName);
                analyticsEvent.SetProperty("redirects_to", buttonProperties.Redirects_to);
            }
            else
            {
                analyticsEvent.SetProperty("loading_time", _client.CountingService.GetTimeSinceStart());
            }

            _client.Broadcast(analyticsEvent);
        }
    }
}
