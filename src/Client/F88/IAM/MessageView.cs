/*
 * Turns model updates into popups. Each OnDataUpdated builds one asset request for the layouts of
 * every queued message. When that request completes, the queue is drained and messages whose
 * layout did not load are skipped. Each remaining message downloads its content image and then
 * asks the popup manager to show it. Button clicks from shown popups come back to the callback
 * given to the constructor, and Dispose removes the model subscription.
 */
using System;
using RENNOTIA.Client.F88.Services;
using RENNOTIA.Client.F88.Handlers;
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88.IAM
{
    public class MessageView : IDisposable
    {
        public delegate void ActionClickedDelegate(Message message, MessageButtonData buttonData, Dictionary<string, object> additionalEventData);

        /// <summary>
        /// Keys of the extra data handed to the popup. MessageViewPopup reads the model, the
        /// message and the callback by these keys.
        /// </summary>
        public const string POPUP_MODEL_DATA = "model_data";
        public const string POPUP_MESSAGE_ID = "popup_message_id";
        public const string POPUP_MESSAGE = "popup_message";
        public const string POPUP_ACTION_CALLBACK = "popup_action";

        private IMessageModelData _modelData;
        private UnityEngine.Events.UnityAction<Message, MessageButtonData, Dictionary<string, object>> _onButtonClick;

        public MessageView(IMessageModelData data, UnityEngine.Events.UnityAction<Message, MessageButtonData, Dictionary<string, object>> onButtonClick)
        {
            _onButtonClick = onButtonClick;
            _modelData = data;
            _modelData.OnDataUpdated += OnDataUpdatedEvent;
        }

        public void Dispose()
        {
            _modelData.OnDataUpdated -= OnDataUpdatedEvent;
        }

        private void OnDataUpdatedEvent()
        {
            SGAssetServiceLoadRequest requestLoadMessageLayout = UnityEngine.ScriptableObject.CreateInstance<SGAssetServiceLoadRequest>();
            requestLoadMessageLayout.name = "IAM layout asset request";

            // GetMessages returns a copy, so queuing the loads does not consume the queue.
            foreach (Message msg in _modelData.GetMessages())
            {
                requestLoadMessageLayout.Add(new SGAssetServiceLoadRequest.Item(msg.AssetName,
                    forceCached: true, popCount: 1, inGame: true, onSuccessAction: (GameObject obj, int index) =>
                {
                    // The success callback stores the loaded layout on its message. The completion
                    // handler relies on these callbacks having run before it.
                    OnLayoutLoadDone(obj, msg);
                }));
            }

            requestLoadMessageLayout.OnComplete.AddListener(OnLoadMessageLayoutsDone);
            F88Client.Instance.Broadcast(requestLoadMessageLayout);
        }

        private void OnLayoutLoadDone(UnityEngine.GameObject obj, Message data)
        {
            MessageLayout layout = obj.GetComponent<MessageLayout>();
            // Stays null when the prefab has no MessageLayout component, which makes the message
            // be skipped later.
            data.Content.Layout = layout;
        }

        private void OnLoadMessageLayoutsDone()
        {
            while (_modelData.HasMessages)
            {
                Message message = _modelData.GetNextMessage();

                // The message has already been dequeued, so a skipped message is dropped for good.
                if (message.Content.Layout == null)
                {
                    string error = "Skipping message id {0} because layout {1} wan't found.".Formato(message.ID, message.AssetName);
                    F88Client.Instance.Crittercism.CallLeaveBreadcrumb(error);
                    continue;
                }

                // The texture must arrive before the popup is shown, because
                // MessageLayout.SetupView builds its sprite from it.
                AssetDownloadHandler.DownloadAssetFromURL(message.Content.RelativeAssetUrl,
                    (Texture2D asset) =>
                    {
                        OnDownloadCompleted(asset, message);
                    },
                    OnDownloadError);
            }
        }

        private void OnDownloadError(Exception error)
        {
            // A failed download is only logged. The message is already out of the queue, so no
            // popup is shown for it.
            F88Client.Instance.Crittercism.CallLogHandledException(error);
        }

        private void OnDownloadCompleted(Texture2D asset, Message message)
        {
            message.Content.Texture = asset;

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add(POPUP_MODEL_DATA, _modelData);
            data.Add(POPUP_MESSAGE, message);
            // Wrapped in ActionClickedDelegate because the popup stores the callback as a plain
            // Delegate and invokes it dynamically.
            data.Add(POPUP_ACTION_CALLBACK, new ActionClickedDelegate(OnButtonClick));

            // The message's group name is passed as the popup to show. It is one of the IAM popup
            // names whose priorities the model cached.
            F88Client.Instance.PopupManager.ShowPopup(new F88PopupRequest(message.GroupPriority, data, false));
        }

        private void OnButtonClick(Message message, MessageButtonData buttonData, Dictionary<string, object> additionalEventData)
        {
            if (_onButtonClick != null)
            {
                _onButtonClick(message, buttonData, additionalEventData);
            }
        }
    }
}
