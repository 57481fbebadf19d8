/*
 * Popup controller that hosts a message layout. On entry it takes the model, message and click
 * callback from the popup's extra data, reparents and sets up the layout, listens for dismiss
 * broadcasts and sends an impression event. Layout clicks are reported as click analytics and then
 * forwarded to the stored callback, and back presses follow the message's back action. On exit the
 * layout object is destroyed, so each show needs a freshly loaded layout.
 */
using System.Linq;
using System.Collections.Generic;
using RENNOTIA.Client.F88.Services;
using UnityEngine;

namespace RENNOTIA.Client.F88.IAM
{
    public class MessageViewPopup : F88BasePopupController
    {
        [SerializeField]
        private Transform _layoutPlaceHolder;

        private System.Delegate _onButtonClick;
        private Message _message;
        private IMessageModelData _modelData;

        protected override void OnPopupEnterStart()
        {
            // The casts expect the values MessageView stores under these keys.
            _modelData = (IMessageModelData)PopupExtraData[MessageView.POPUP_MODEL_DATA];
            _message = (Message)PopupExtraData[MessageView.POPUP_MESSAGE];
            _onButtonClick = (System.Delegate)PopupExtraData[MessageView.POPUP_ACTION_CALLBACK];

            // The layout is moved under the placeholder before SetupView, which then resets its
            // scale and activates it.
            _message.Content.Layout.transform.SetParent(_layoutPlaceHolder);

            // Game actions that close the message end here, by hiding this popup.
            _message.Content.Layout.SetupView(_modelData, _message, OnButtonClick, onHidePopup:() => 
            {
                DismissPopup();
            });

            ((ISGBroadcaster)F88Client.Instance).Add<GameActionsService.OnDismissPopup>(DismissPopup);
            // Read after SetupView, so a subclass layout's extra data reflects the message that
            // was set up.
            SendImpressionAnalyticEvent(_message.Content.Layout.AdditionalEventData);
        }

        protected override void OnBackPressed(F88BackButtonPressEvent backButtonPressEvent)
        {
            Client.Cancel(backButtonPressEvent);

            if (_message == null || gameObject == null)
            {
                return;
            }

            // "cta" acts as the first layout button, and "dismiss" sends the layout's synthetic
            // close with the text "dismiss". "none" or any other value ignores the press.
            switch(_message.Content.BackClickAction)
            {
                case "cta":
                    _message.Content.Layout.PerformDefaultAction();
                    break;

                case "dismiss":
                    _message.Content.Layout.DismissPopup("dismiss");
                    break;

                case "none":
                default:
                    return;
            }
        }

        protected override void OnPopupExitEnd()
        {
            // Destroying the layout also removes its model subscription, through its OnDestroy.
            Destroy(_message.Content.Layout.gameObject);
        }

        /// <summary>
        /// The optional argument lets this serve both as the broadcast handler and as the layout's
        /// hide callback.
        /// </summary>
        private void DismissPopup(GameActionsService.OnDismissPopup arg = null)
        {
            Hide();
        }

        private void OnButtonClick(Message message, MessageButtonData buttonData, Dictionary<string, object> additionalEventData)
        {
            // Stays null unless a coin action carries a numeric value; only then does the click
            // event get a value field.
            long? value = null;
            // Action types are matched in lowercase against the enum name. A value that doesn't
            // parse is left out of the click analytics.
            MessageActionData actionData = buttonData.Actions.FirstOrDefault((MessageActionData a) => a.Type == GameActionsService.eActionType.Collect_Coins.ToString().ToLower());

            if (actionData != null && long.TryParse(actionData.Value, out long parsedValue))
            {
                value = parsedValue;
            }

            SendClickAnalyticEvent(buttonData.Text, additionalEventData, value);

            if (_onButtonClick != null)
            {
                // DynamicInvoke is used because the callback is stored untyped, so these arguments
                // must match ActionClickedDelegate.
                _onButtonClick.DynamicInvoke(message, buttonData, additionalEventData);
            }
        }

        private void SendImpressionAnalyticEvent(Dictionary<string, object> additionalEventData)
        {
            Dictionary<string, object> eventData = new Dictionary<string, object>();
            eventData.Add("message_id", _message.ID);

            // Only the first coin value found across the buttons is reported. Actions with empty
            // or unparseable values are skipped.
            foreach(MessageButtonData buttonData in _message.Content.ButtonsData)
            {
                MessageActionData actionData = buttonData.Actions.FirstOrDefault((MessageActionData a) => a.Type == GameActionsService.eActionType.Collect_Coins.ToString().ToLower());

                if (actionData == null || !long.TryParse(actionData.Value, out long coinValue))
                {
                    continue;
                }

                // The loop stops at the first coin value, so the event has a single value field.
                // For example, coin buttons worth 500 and 1000 report only the first.
                eventData.Add("value", coinValue.NoCents());
                break;
            }

            // Layout data overrides fields of the same name; for example, a layout that returns
            // message_id replaces the popup's own value.
            foreach (KeyValuePair<string, object> kv in additionalEventData)
            {
                if (eventData.ContainsKey(kv.Key))
                {
                    eventData[kv.Key] = kv.Value;
                    continue;
                }
                eventData.Add(kv.Key, kv.Value);
            }

            F88Client.Instance.MessagingService.FireImpressionAnalyticsEvent(_message, eventData);
        }

        private void SendClickAnalyticEvent(string buttonName, Dictionary<string, object> additionalEventData, long? value = null)
        {
            Dictionary<string, object> eventData = new Dictionary<string, object>();

            eventData.Add("message_id", _message.ID);
            eventData.Add("button", buttonName);

            if (value != null)
            {
                eventData.Add("value", value.Value.NoCents());
            }

            // Same merge rule as the impression event: the layout's fields win over button, value
            // and message_id.
            foreach (KeyValuePair<string, object> kv in additionalEventData)
            {
                if (eventData.ContainsKey(kv.Key))
                {
                    eventData[kv.Key] = kv.Value;
                    continue;
                }
                eventData.Add(kv.Key, kv.Value);
            }

            F88Client.Instance.MessagingService.FireClickAnalyticsEvent(_message, eventData);
        }
    }
}
