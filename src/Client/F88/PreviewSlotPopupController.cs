/*
 * Runs the preview-slot popup for one slot feature. Start reads F88SlotFeatureData from the
 * popup's extra data and fills the image, labels, title, button text and title outline color from
 * its PreviewSlot. Entering reports an impression, and the impression id is created only when
 * Redshift is enabled. Either button disables both buttons, reports a click and broadcasts a claim
 * request for the slot's game and phase. Close claims and hides at once; the action button waits
 * for the claim to complete, then goes to the slot in preview phase or to its lobby otherwise, and
 * then hides.
 */
using System.Collections.Generic;
using RENNOTIA.Client.F88.Analytics;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Shared.Analytics;

namespace RENNOTIA.Client.F88
{    
    public class PreviewSlotPopupController : F88BasePopupController
    {	
        /// <summary>
        /// Used as the origin for both navigation calls in OnClaimRequestCompleted.
        /// </summary>
        public const string POPUP_IMPRESSION_KEY = "preview_popup";

        public const string POPUP_FEATURE_DATA = "FeatureData";

        private const string PREVIEW_SLOT_POPUP_IMPRESSION_KEY = "preview_slot_popup_impression_key";

        public const string SLOT_PHASE_PREVIEW = "preview";
        public const string SLOT_PHASE_PROMO = "promo";
        public const string SLOT_PHASE_NEW = "new";

        /// <summary>
        /// Phase template: phase "preview" is reported as "preview_slot".
        /// </summary>
        public const string PROPERTY_SLOT_PHASE = "{0}_slot";
        public const string PROPERTY_DISMISS = "dismiss";

        public const string APP_LAUNCH_YES = "yes";
        public const string APP_LAUNCH_NO = "no";

        //-------------------------------------------------        

        [SerializeField]
	    private Image m_PopupImage;
	    [SerializeField]
	    private Text m_PopupTitle;
        [SerializeField]
        private Text m_ButtonText;
        [SerializeField]
        private GameObject m_CollectibleLabel;
        [SerializeField]
        private GameObject m_LimitedTimeLabel;

        //---

        [SerializeField]
        private Button _actionButton;
        [SerializeField]
        private Button _exitButton;

        //-------------------------------------------------

        public F88SlotFeatureData FeatureData { get; private set; }
		
		protected virtual void Start()
		{
            FeatureData = PopupExtraData[POPUP_FEATURE_DATA] as F88SlotFeatureData;

            // Only "new" and "preview" set the image and labels; "promo" or any other phase keeps
            // the image and label states set in the prefab.
            switch (FeatureData.PreviewSlot.Phase)
            {
                case SLOT_PHASE_NEW:
                    {
                        m_PopupImage.sprite = FeatureData.PopupImage;
                        m_CollectibleLabel.SetActive(true);
                        m_LimitedTimeLabel.SetActive(false);
                    }
                    break;
                case SLOT_PHASE_PREVIEW:
                    {
                        m_PopupImage.sprite = FeatureData.PopupImage;
                        m_CollectibleLabel.SetActive(false);
                        m_LimitedTimeLabel.SetActive(true);
                    }
                    break;
            }
			
			m_PopupTitle.text = FeatureData.PreviewSlot.TextStrings.Title;
			m_ButtonText.text = FeatureData.PreviewSlot.TextStrings.Button;

			// Needs at least two Outline components on the title. TitleColor needs at least three
			// entries, used as red, green and blue with alpha fixed at 1.
			Outline[] outlines = m_PopupTitle.GetComponents<Outline>();
			// Hard-coded to 1 because Unity put the inbuilt outline
			// with whatever outline that have been added in the second
			// index of the component list.
			outlines[1].effectColor = new Color(
				FeatureData.PreviewSlot.TextStrings.TitleColor[0],
				FeatureData.PreviewSlot.TextStrings.TitleColor[1],
				FeatureData.PreviewSlot.TextStrings.TitleColor[2],
				1);

            // Re-enables both buttons, which either click disables.
            _actionButton.interactable = true;
            _exitButton.interactable = true;
        }

        protected override void OnPopupEnterStart()
        {
            ReportImpressionEvent();
        }

        /// <summary>
        /// The request carries the slot's game ID and phase. onComplete is attached only when
        /// given, so the close path sends the claim without waiting on it.
        /// </summary>
        private void ClaimPopup(UnityAction onComplete = null)
        {
            var request = new F88ClaimPreviewPopupRequest(
                FeatureData.PreviewSlot.GameID,
                FeatureData.PreviewSlot.Phase);

            if (onComplete != null)
            {
                request.OnComplete.AddListener(onComplete);
            }

            Client.Broadcast(request);
        }

        public void OnCloseButtonClicked()
        {
            // Disabling both buttons keeps a second click from sending another claim and click
            // event.
            _actionButton.interactable = false;
            _exitButton.interactable = false;

            ReportClickEvent(PROPERTY_DISMISS);

            // Hides right away instead of waiting for the claim to complete.
            ClaimPopup();
            Hide();
        }

        public void OnActionButtonClicked()
        {
            _actionButton.interactable = false;
            _exitButton.interactable = false;

            // The reported button value is the server-provided button label, not a fixed name.
            ReportClickEvent(FeatureData.PreviewSlot.TextStrings.Button);

            ClaimPopup(OnClaimRequestCompleted);
        }

        private void OnClaimRequestCompleted()
        {
            // Only preview phase goes straight to the slot; every other phase opens
            // PreviewSlot.LobbyID with the slot's GameID.
            if (FeatureData.PreviewSlot.Phase == SLOT_PHASE_PREVIEW)
            {
                // The same impression id is passed both as an argument and as
                // slot_origin_unique_id.
                Client.GameActionsService.GoToSlot(FeatureData.PreviewSlot.GameID
                                                   , POPUP_IMPRESSION_KEY
                                                   , RENNOTIA.Client.F88.Analytics.AnalyticsService.GetImpression(PREVIEW_SLOT_POPUP_IMPRESSION_KEY)
                                                   , new Dictionary<string, object>() { { "slot_origin_unique_id", RENNOTIA.Client.F88.Analytics.AnalyticsService.GetImpression(PREVIEW_SLOT_POPUP_IMPRESSION_KEY) } });
            }
            else
            {
                Dictionary<string, object> extraData = new Dictionary<string, object>();
                extraData.Add("popup", true);
                extraData.Add("origin", POPUP_IMPRESSION_KEY);
                extraData.Add("button", _actionButton.gameObject.name);
                // Both paths read the impression created by ReportImpressionEvent.
                extraData.Add("impression_id", RENNOTIA.Client.F88.Analytics.AnalyticsService.GetImpression(PREVIEW_SLOT_POPUP_IMPRESSION_KEY));
                Client.GameActionsService.GoToLobby(FeatureData.PreviewSlot.LobbyID, FeatureData.PreviewSlot.GameID, extraData);
            }

            // Hides only after the navigation call has been made.
            Hide();
        }

        protected override void OnBackPressed(F88BackButtonPressEvent backButtonPressEvent)
        {
            // Cancels the back event on the client, then runs the same path as the close button,
            // which reports a dismiss click, claims and hides.
            Client.Cancel(backButtonPressEvent);
            OnCloseButtonClicked();
        }

        private void ReportImpressionEvent()
        {
            F88AnalyticsEvent popupImpressionEvent = new F88AnalyticsEvent("PreviewSlotPopupImpression");
            popupImpressionEvent.SetProperty("phase", F88Extensions.Formato(PROPERTY_SLOT_PHASE, FeatureData.PreviewSlot.Phase));
            popupImpressionEvent.SetProperty("location", Client.AnalyticsService.Location);
            // The slot lookup may return null; slot_name and popup_value are then left out.
            SlotGameInfo slotInfo = SlotGameInfoService.Instance.GetSlotData(FeatureData.PreviewSlot.GameID);
            if (slotInfo != null)
            {
                // Spaces become underscores, so "Lucky Gems" is reported as "Lucky_Gems".
                popupImpressionEvent.SetProperty("slot_name", slotInfo.Name.Replace(" ", "_"));
            }
            popupImpressionEvent.SetProperty("on_launch", Client.AnalyticsService.OnLaunch ? APP_LAUNCH_YES : APP_LAUNCH_NO);
            popupImpressionEvent.SetProperty("redirects_to", F88Extensions.Formato("slot_{0}", FeatureData.PreviewSlot.GameID));
            Client.Broadcast(popupImpressionEvent);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> profileDict = new Dictionary<string, object>();
                profileDict.Add("action", "impression"); // clicked/impression
                // Creates the impression id that ReportClickEvent and OnClaimRequestCompleted read
                // back with GetImpression; it is created only inside this Redshift branch.
                profileDict.Add("impression_id", AnalyticsService.CreateImpression(PREVIEW_SLOT_POPUP_IMPRESSION_KEY));
                profileDict.Add("loading_time", LoadingTime);
                profileDict.Add("loading_sequence_time", 0f);
                profileDict.Add("button", F88AppConstants.ANALYTICS_VALUE_UNKNOWN); // close/go_to_slot/_ (for impression)
                if (slotInfo != null)
                {
                    // popup_value uses the looked-up slot's ID, while redirects_to uses
                    // PreviewSlot.GameID.
                    profileDict.Add("popup_value", F88Extensions.Formato("slot_{0}", slotInfo.ID));
                }
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.PreviewSlotPopupInteraction, profileDict);
            }
        }

        private void ReportClickEvent(string buttonText)
        {
            F88AnalyticsEvent popupClickEvent = new F88AnalyticsEvent("PreviewSlotPopupClicked");
            popupClickEvent.SetProperty("phase", F88Extensions.Formato(PROPERTY_SLOT_PHASE, FeatureData.PreviewSlot.Phase));
            popupClickEvent.SetProperty("location", Client.AnalyticsService.Location);
            popupClickEvent.SetProperty("button", buttonText);
            SlotGameInfo slotInfo = SlotGameInfoService.Instance.GetSlotData(FeatureData.PreviewSlot.GameID);
            if (slotInfo != null)
            {
                popupClickEvent.SetProperty("slot_name", slotInfo.Name.Replace(" ", "_"));
            }
            popupClickEvent.SetProperty("on_launch", Client.AnalyticsService.OnLaunch ? APP_LAUNCH_YES : APP_LAUNCH_NO);
            popupClickEvent.SetProperty("redirects_to", F88Extensions.Formato("slot_{0}", FeatureData.PreviewSlot.GameID));
            Client.Broadcast(popupClickEvent);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> profileDict = new Dictionary<string, object>();
                profileDict.Add("action", "clicked"); // clicked/impression
                profileDict.Add("impression_id", AnalyticsService.GetImpression(PREVIEW_SLOT_POPUP_IMPRESSION_KEY));
                profileDict.Add("button", buttonText); // close/go_to_slot/_ (for impression)
                profileDict.Add("loading_time", LoadingTime);
                // Clicks report the time since the popup started, where the impression reports 0.
                profileDict.Add("loading_sequence_time", Client.CountingService.GetLoadingTime(TimerKeySincePopupStart));
                if (slotInfo != null)
                {
                    profileDict.Add("popup_value", F88Extensions.Formato("slot_{0}", slotInfo.ID));
                }
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.PreviewSlotPopupInteraction, profileDict);
            }
        }
	}
}
