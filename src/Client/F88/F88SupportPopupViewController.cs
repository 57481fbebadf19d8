/*
 * Runs a support-ticket form popup. On entry it clears the four input fields, registers its
 * back-button handler and reports an impression. Submit validates every field, blocks input
 * through the animator, broadcasts a ticket request built from the form plus the client version
 * and device model, and listens for one response. That response unblocks input, plays a success or
 * failure animation and reports the result. Impression and click analytics go out as broadcast
 * events, and also to the analytics service when Redshift is enabled, where the click reuses the
 * impression id created on entry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Text.RegularExpressions;
using RENNOTIA.Client.F88.Analytics;
using RENNOTIA.Shared.Analytics;

namespace RENNOTIA.Client.F88
{
    public class F88SupportPopupViewController:F88BasePopupController
    {
        private const string ANIMATOR_FORM_GOOD_TRIGGER = "Form_Success";
        private const string ANIMATOR_FORM_BAD_TRIGGER = "Form_Failure";
        private const string ANIMATOR_BLOCK_INPUT_BOOL = "BlockInput";
        private const string EMAIL_REGEX = @".+@.+\.[^\.]+";
        private const string ANALYTICS_ACTION_SUBMIT = "submit";
        private const string ANALYTICS_ACTION_CLOSE = "close";
        private const string ANALYTICS_RESULT_SUCCESS = "success";
        private const string ANALYTICS_RESULT_FAILURE = "failure";
        private const string SUPPORT_POPUP_IMPRESSION_KEY = "support_popup_impression_key";
        private const string VALUE_OPEN_SUPPORT_TICKET = "open_support_ticket";
        
        /// <summary>
        /// These colors tint each input field's Image: default for valid or reset fields, error for
        /// fields that fail validation.
        /// </summary>
        [Header("Config")]
        [SerializeField]
        private Color m_DefaultLabelColor;
        [SerializeField]
        private Color m_ErrorLabelColor;

        [Header("Form")]
        [SerializeField]
        private InputField m_SubjectInput;
        [SerializeField]
        private InputField m_DetailsInput;
        [SerializeField]
        private InputField m_NameInput;
        [SerializeField]
        private InputField m_EmailInput;
        
        [Header("Response")]
        [SerializeField]
        private Countable m_TicketNumber;
        
        protected override void OnPopupEnterStart()
        {
            ResetForm();

            // Removing before adding keeps repeated entries from registering OnBackPressed more
            // than once.
            Client.Remove<F88BackButtonPressEvent>(OnBackPressed);
            Client.Add<F88BackButtonPressEvent>(OnBackPressed, 1073741822u);

            SendImpressionEvent();
        }
        
        public void OnSubmitClicked()
        {         
            // Stops before input is blocked or anything is sent; failing fields have already been
            // tinted with the error color.
            if (!VerifyForm())
            {
                return;
            }
            
            // Only OnSupportTicketResponse clears this flag.
            PopupAnimator.SetBool(ANIMATOR_BLOCK_INPUT_BOOL, true);

            // Arguments in order are name, email, subject, details, client version, the literal
            // "N/A" and the device model.
            F88ZendeskTicketRequest supportTicketRequest =
                new F88ZendeskTicketRequest(m_NameInput.text, m_EmailInput.text, m_SubjectInput.text,
                                            m_DetailsInput.text, Client.Version, "N/A", SystemInfo.deviceModel);
            // The response listener goes in before the request is broadcast, so it is in place
            // when the reply comes.
            Client.Add<F88ZendeskTicketResponse>(OnSupportTicketResponse);
            Client.Broadcast(supportTicketRequest);
            
            // A submit that fails validation returns earlier, so only submits that send a request
            // are reported as clicks.
            SendClickEvent(ANALYTICS_ACTION_SUBMIT);
        }
        
        public void OnCloseClicked()
        {
            Hide();

            SendClickEvent(ANALYTICS_ACTION_CLOSE);
        }

        private void OnSupportTicketResponse(F88ZendeskTicketResponse response)
        {
            // The handler removes itself, so each submit gets exactly one response handled, and
            // the next submit adds it again.
            Client.Remove<F88ZendeskTicketResponse>(OnSupportTicketResponse);
            
            PopupAnimator.SetBool(ANIMATOR_BLOCK_INPUT_BOOL, false);

            if (response.IsOk)
            {
                PopupAnimator.SetTrigger(ANIMATOR_FORM_GOOD_TRIGGER);
                // The ticket number is only updated on success; on failure the field keeps its
                // previous value.
                m_TicketNumber.UpdateNumber(response.Data.TicketId);

                SendTicketEvent(ANALYTICS_RESULT_SUCCESS, response.Data.TicketId.ToString());
            }
            else
            {
                PopupAnimator.SetTrigger(ANIMATOR_FORM_BAD_TRIGGER);
                
                // Failures report an empty ticket id.
                SendTicketEvent(ANALYTICS_RESULT_FAILURE, string.Empty);
            }
        }

        private bool VerifyForm()
        {
            // Each check is written before "&& verify", so it always runs and every field gets
            // colored. An empty subject and a bad email both turn red on the same submit.
            bool verify = true;
            verify = VerifyAndColorInputField(m_SubjectInput) && verify;
            verify = VerifyAndColorInputField(m_DetailsInput) && verify;
            verify = VerifyAndColorInputField(m_NameInput) && verify;
            verify = VerifyAndColorInputField(m_EmailInput, true) && verify;

            return verify;
        }

        private bool VerifyAndColorInputField(InputField field, bool isEmail = false)
        {
            // Non-email fields only need non-empty text, so a single space passes.
            bool verify = isEmail
                ? Regex.IsMatch(field.text, EMAIL_REGEX)
                : !string.IsNullOrEmpty(field.text);

            field.GetComponent<Image>().color = verify ? m_DefaultLabelColor : m_ErrorLabelColor;

            return verify;
        }
        
        private void ResetForm()
        {
            ResetField(m_SubjectInput);
            ResetField(m_DetailsInput);
            ResetField(m_NameInput);
            ResetField(m_EmailInput);
        }
        
        private void ResetField(InputField field)
        {
            field.GetComponent<Image>().color = m_DefaultLabelColor;
            field.text = string.Empty;
        }
        
        private void SendImpressionEvent()
        {
            F88AnalyticsEvent popupImpressionEvent = new F88AnalyticsEvent("SupportPopupImpression");
            // The origin is read from the popup's extra data under the "origin" key.
            popupImpressionEvent.SetProperty("origin", PopupExtraData["origin"].ToString());
            Client.Broadcast(popupImpressionEvent);
            
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> profileDict = new Dictionary<string, object>();
                profileDict.Add("action", "impression"); // clicked/impression
                // Creates the id that SendClickEvent later reads with GetImpression under the same
                // key.
                profileDict.Add("impression_id", AnalyticsService.CreateImpression(SUPPORT_POPUP_IMPRESSION_KEY));
                profileDict.Add("popup_value", VALUE_OPEN_SUPPORT_TICKET);
                profileDict.Add("button", F88AppConstants.ANALYTICS_VALUE_UNKNOWN); // submit/close/_ (for impression)
                profileDict.Add("loading_time", LoadingTime);
                // Impressions report 0 here, while clicks report the time since the popup started.
                profileDict.Add("loading_sequence_time", 0f);
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.ZendeskPopupInteraction, profileDict);
            }
        }

        private void SendClickEvent(string action)
        {
            F88AnalyticsEvent popupClickEvent = new F88AnalyticsEvent("SupportPopupClicked");
            popupClickEvent.SetProperty("origin", PopupExtraData["origin"].ToString());
            popupClickEvent.SetProperty("action", action);
            Client.Broadcast(popupClickEvent);
            
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> profileDict = new Dictionary<string, object>();
                profileDict.Add("action", "clicked"); // clicked/impression
                profileDict.Add("impression_id", AnalyticsService.GetImpression(SUPPORT_POPUP_IMPRESSION_KEY));
                profileDict.Add("popup_value", VALUE_OPEN_SUPPORT_TICKET);
                profileDict.Add("button", action); // close/submit - only clicked will have this field
                profileDict.Add("loading_time", LoadingTime);
                // Time measured with the popup's start timer key.
                profileDict.Add("loading_sequence_time", Client.CountingService.GetLoadingTime(TimerKeySincePopupStart));
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.ZendeskPopupInteraction, profileDict);
            }
        }
        
        private void SendTicketEvent(string result, string ticketId)
        {
            F88AnalyticsEvent popupClickEvent = new F88AnalyticsEvent("SupportTicketEvent");
            popupClickEvent.SetProperty("result", result);
            popupClickEvent.SetProperty("ticket_id", ticketId);
            Client.Broadcast(popupClickEvent);
        }
    }
}
