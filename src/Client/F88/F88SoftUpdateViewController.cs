/*
 * Shows a soft update prompt. The update button sends the player to the store, and the later and X
 * buttons only dismiss the prompt; all three hide the popup. On entry, feature data is read from
 * PopupExtraData and used only to add a theme name to analytics. Impression and click events share
 * the base properties built in SetAnalyticsEventProperties.
 */
using DG.Tweening;
using RENNOTIA.Shared.Analytics;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
    public class F88SoftUpdateViewController : F88ThemedPopup
    {
        private const string SOFT_UPDATE_POPUP_NAME = "soft update";
        private const string VERSION_UPDATE = "version update";
        private const string UPDATE_BUTTON = "update";
        private const string LATER_BUTTON = "later";
        private const string X_BUTTON = "dismiss";
        private const int ANALYTICS_ON_LAUNCH_INDEX = 1;
        
        [SerializeField] private Text _titleText = null;
        [SerializeField] private Text _contentText = null;
       
        // Has the needed values from the server.
        private F88SoftUpdateFeatureData _softUpdateFeatureData;
        
        #region Life Cycle Events
        protected override void OnPopupEnterStart()
        {
            base.OnPopupEnterStart();
            // The as cast gives null when the value has another type; SetAnalyticsEventProperties
            // then leaves out the theme.
            _softUpdateFeatureData = PopupExtraData[POPUP_DATA] as F88SoftUpdateFeatureData;
            // Sent after the data is read so the impression can carry the theme.
            SendAnalyticsImpressionEvent();
        }
        #endregion
        
        #region Events
        public void OnUpdateButtonPress()
        {
            SendAnalyticsClickedEvent(UPDATE_BUTTON, VERSION_UPDATE);
            UpdateVersionByUrl();
        }
        
        public void OnLaterButtonPress()
        {
            // Later reports redirects_to as dismiss, the same as the X button, and clicked_button
            // tells the two apart.
            SendAnalyticsClickedEvent(LATER_BUTTON, X_BUTTON);
            Hide(0);
        }
        
        public void OnXButtonPress()
        {
            SendAnalyticsClickedEvent(X_BUTTON, X_BUTTON);
            Hide(0);
        }
        #endregion

        #region Private Methods
        private void UpdateVersionByUrl()
        {
            // The store is opened before the popup hides.
            Client.GameActionsService.GoToMarket();
            Hide(0);
        }
        
        #region Analytics
        private void SendAnalyticsImpressionEvent()
        {
            F88AnalyticsEvent ae = new F88AnalyticsEvent("FlexiblePopupImpression"); 
            SetAnalyticsEventProperties(ae, VERSION_UPDATE);
            Client.Broadcast(ae);
        }

        private void SendAnalyticsClickedEvent(string buttonName, string redirectToText)
        {
            F88AnalyticsEvent ae = new F88AnalyticsEvent("FlexiblePopupClicked"); 
            SetAnalyticsEventProperties(ae, redirectToText);
            ae.SetProperty("clicked_button", buttonName);
            Client.Broadcast(ae);
        }

        private void SetAnalyticsEventProperties(F88AnalyticsEvent ae, string redirectToText)
        {
            ae.SetProperty("location",string.Format("lobby_{0}",Client.LobbyManager.GetLobbyID()));
            ae.SetProperty("title", SOFT_UPDATE_POPUP_NAME);
            ae.SetProperty("redirects_to", redirectToText);
            // on_launch is always 1 for this popup's events.
            ae.SetProperty("on_launch", ANALYTICS_ON_LAUNCH_INDEX);
            // The theme is added only when data exists and has a non-empty theme name.
            if (_softUpdateFeatureData != null && !string.IsNullOrEmpty(_softUpdateFeatureData.ThemeName))
            {
                ae.SetProperty("theme", _softUpdateFeatureData.ThemeName);
            }
        }
        #endregion
        #endregion
    }
}
