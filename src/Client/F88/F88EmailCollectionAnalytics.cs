/*
 * Builds and sends email-collection popup analytics in two forms. An F88AnalyticsEvent is always
 * broadcast through the client, and when Redshift is enabled a parameter dictionary is also sent
 * to the analytics service. The impression call creates an impression id under a fixed key, and
 * the click, invalid and coin-source calls read it back, so they carry the id of the latest
 * impression. Reward value properties are added only when the model's current data has a positive
 * reward, and SendRewards sends nothing otherwise.
 */
using RENNOTIA.Client.F88.Analytics;
using RENNOTIA.Shared.Analytics;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{
    public class F88EmailCollectionAnalytics
    {
        private const string EVENT_POPUP_IMPRESSION = "CollectEmailSendPopupImpression";
        private const string EVENT_POPUP_INVALID = "CollectEmailPopupEmailInvalid";
        private const string EVENT_POPUP_CLICKED = "CollectEmailPopupClicked";
        private const string EVENT_COIN_SOURCE = "CoinSourceCollectEmailPopup";

        private const string PROPERTY_ON_LAUNCH = "on_launch";
        private const string PROPERTY_REWARD = "reward";
        private const string REDIRECTS_VALUE_REWARD = "reward";
        private const string REWARD_VALUE_COINS = "coins";
        private const string PROPERTY_REDIRECTS_TO = "redirects_to";
        private const string PROPERTY_BUTTON = "button";
        private const string EMAIL_COLLECTION_IMPRESSION_KEY = "email_collection_popup";
        /// <summary>
        /// The broadcast event stores on_launch as "yes" or "no", while the Redshift dictionary
        /// stores the raw bool.
        /// </summary>
        private const string APP_LAUNCH_YES = "yes";
        private const string APP_LAUNCH_NO = "no";

        private IF88Client _client;
        private F88EmailCollectionModel _model;

        public F88EmailCollectionAnalytics(IF88Client client, F88EmailCollectionModel model)
        {
            _client = client;
            _model = model;
        }

        public void SendPopupImpression()
        {
            F88AnalyticsEvent eventAd = CreateBasicEvent(EVENT_POPUP_IMPRESSION);
            _client.Broadcast(eventAd);

            if (_client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> eventParams = CreateBasicDictionary();
                // CreateImpression registers a new id under the key, and the later calls fetch it
                // with GetImpression.
                eventParams.Add("impression_id", AnalyticsService.CreateImpression(EMAIL_COLLECTION_IMPRESSION_KEY));
                _client.AnalyticsService.SendEvent(SGAnalyticsEventIds.Email_collection_imp, eventParams);
            }
        }

        public void SendPopupClicked(string buttonName)
        {
            F88AnalyticsEvent eventAd = CreateBasicEvent(EVENT_POPUP_CLICKED);
            eventAd.SetProperty(PROPERTY_BUTTON, buttonName);
            _client.Broadcast(eventAd);

            if (_client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> eventParams = CreateBasicDictionary();
                eventParams.Add(PROPERTY_BUTTON, buttonName);

                eventParams.Add("impression_id", AnalyticsService.GetImpression(EMAIL_COLLECTION_IMPRESSION_KEY));
                _client.AnalyticsService.SendEvent(SGAnalyticsEventIds.Email_collection_click, eventParams);
            }
        }

        public void SendPopupEmailInvalid()
        {
            F88AnalyticsEvent eventAd = CreateBasicEvent(EVENT_POPUP_INVALID);
            _client.Broadcast(eventAd);

            if (_client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> eventParams = CreateBasicDictionary();
                eventParams.Add("impression_id", AnalyticsService.GetImpression(EMAIL_COLLECTION_IMPRESSION_KEY));
                _client.AnalyticsService.SendEvent(SGAnalyticsEventIds.Email_field_validation, eventParams);
            }
        }

        public void SendRewards()
        {
            if(EmailCollectionHasValue())
            {
                SendCoinSource();
            }
        }

        /// <summary>
        /// addLocation is false only for the coin-source event.
        /// </summary>
        private F88AnalyticsEvent CreateBasicEvent(string eventName, bool addLocation = true)
        {
            F88AnalyticsEvent analyticsEvent = new F88AnalyticsEvent(eventName);
            analyticsEvent.SetProperty(PROPERTY_ON_LAUNCH, _client.AnalyticsService.OnLaunch ? APP_LAUNCH_YES : APP_LAUNCH_NO);
            // Unlike the dictionary, the broadcast event always carries reward and redirects_to,
            // even when no reward value exists.
            analyticsEvent.SetProperty(PROPERTY_REWARD, REWARD_VALUE_COINS);
            analyticsEvent.SetProperty(PROPERTY_REDIRECTS_TO, REDIRECTS_VALUE_REWARD);

            if (EmailCollectionHasValue())
            {
                // Value is added only when the reward is positive, via NoCents on the cents
                // amount.
                analyticsEvent.SetProperty("value", _model.CurrentData.RewardInCents.NoCents());
            }

            if(addLocation)
            {
                analyticsEvent.SetProperty("location", _client.AnalyticsService.Location);
            }
            
            return analyticsEvent;
        }

        private Dictionary<string, object> CreateBasicDictionary()
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();

            parameters.Add(PROPERTY_ON_LAUNCH, _client.AnalyticsService.OnLaunch);

            if (EmailCollectionHasValue())
            {
                parameters.Add("value", _model.CurrentData.RewardInCents.NoCents());
                parameters.Add(PROPERTY_REWARD, REWARD_VALUE_COINS);
                parameters.Add(PROPERTY_REDIRECTS_TO, REDIRECTS_VALUE_REWARD);
            }

            return parameters;
        }

        private void SendCoinSource()
        {
            F88AnalyticsEvent coinSourceEvent = CreateBasicEvent(EVENT_COIN_SOURCE, false);
            
            _client.Broadcast(coinSourceEvent);

            if (_client.AnalyticsService.RedshiftEnabled)
            {
                // Built from scratch rather than with CreateBasicDictionary, so it has no
                // on_launch entry; it is reached only when the reward is positive.
                Dictionary<string, object> parameters = new Dictionary<string, object>();

                parameters.Add("amount", _model.CurrentData.RewardInCents.NoCents());
                parameters.Add("impression_id", AnalyticsService.GetImpression(EMAIL_COLLECTION_IMPRESSION_KEY));
                parameters.Add("inflow_outflow", "inflow");

                _client.AnalyticsService.SendEvent(SGAnalyticsEventIds.CoinSourceEmailCollection, parameters);
            }
        }

        private bool EmailCollectionHasValue()
        {
            // A null model, null data, or a zero or negative reward all count as no value.
            return (_model != null && _model.CurrentData != null && _model.CurrentData.RewardInCents > 0);
        }
    }
}
