/*
 * Shows the GDPR consent popup and records how the player answers. Entering marks the popup as
 * shown on the GDPR controller, logs an impression and puts the server-supplied body text in
 * place. Accept logs a click, sends the consent request to the server and hides at once. The
 * privacy policy and terms buttons each log a click and open their configured link when one is
 * set, leaving the popup open. The back button press is cancelled rather than closing the popup.
 */
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace RENNOTIA.Client.F88
{
    public class F88GdprPopupViewController : F88BasePopupController
    {
        private const string BUTTON_CLICKED_ACCEPT = "accept";
        private const string BUTTON_CLICKED_TERMS_OF_SERVICE = "term_of_service";
        private const string BUTTON_CLICKED_PRIVACY_POLICY = "privacy_policy";
        private const string REDIRECTS_TO_OUT_OF_APP = "out_off_app";

        #region InSpector Fields

        [SerializeField]
        private UnityEngine.UI.Text _bodyText;

        #endregion

        protected override void OnPopupEnterStart()
        {
            Client.GdprController.FireAnalyticsGdprPopupEvent("GDPRPopupImpression", true);
            Client.GdprController.DidShowPopup = true;

            // The "as" cast gives null when the entry holds another type, and Setup then keeps the
            // prefab's text.
            Setup(PopupExtraData["Data"] as F88GdprFeatureData);
        }

        protected override void OnBackPressed(F88BackButtonPressEvent backButtonPressEvent)
        {
            Client.Cancel(backButtonPressEvent);
        }

        public void OnAcceptClicked()
        {
            Client.GdprController.FireAnalyticsGdprPopupEvent("GDPRPopupClick", true,
                new F88GdprController.ButtonEventProperties()
                {
                    ButtonName = BUTTON_CLICKED_ACCEPT,
                    Redirects_to = BUTTON_CLICKED_ACCEPT
                });
            
            // The request type is a ScriptableObject, so it is created through CreateInstance
            // rather than new.
            Client.Broadcast(ScriptableObject.CreateInstance<F88GdprServerRequest>());
            Hide(0.0f);
        }

        public void OnPrivacyPolicyClicked()
        {
            Client.GdprController.FireAnalyticsGdprPopupEvent("GDPRPopupClick", true,
                new F88GdprController.ButtonEventProperties()
                {
                    ButtonName = BUTTON_CLICKED_PRIVACY_POLICY,
                    Redirects_to = REDIRECTS_TO_OUT_OF_APP
                });

            // The click is logged before this check, so it is recorded even when no URL is
            // configured and nothing opens.
            if (!String.IsNullOrEmpty(Client.GameSettings.PrivacyPolicyURL))
                Client.GameActionsService.GoToLink(Client.GameSettings.PrivacyPolicyURL);
        }

        public void OnTermsOfServiceClicked()
        {
            Client.GdprController.FireAnalyticsGdprPopupEvent("GDPRPopupClick", true,
                 new F88GdprController.ButtonEventProperties()
                 {
                     ButtonName = BUTTON_CLICKED_TERMS_OF_SERVICE,
                     Redirects_to = REDIRECTS_TO_OUT_OF_APP
                 });

            if (!String.IsNullOrEmpty(Client.GameSettings.TermOfServiceURL))
                Client.GameActionsService.GoToLink(Client.GameSettings.TermOfServiceURL);
        }

        #region Private Functions

        /// <summary>
        /// Replaces the body text only when data is non-null and its BodyText passes the IsNothing
        /// check; otherwise the text from the prefab stays.
        /// </summary>
        private void Setup(F88GdprFeatureData data)
        {
            if (data != null && !data.BodyText.IsNothing())
            {
                _bodyText.text = data.BodyText;
            }
        }

        #endregion
    }

}
