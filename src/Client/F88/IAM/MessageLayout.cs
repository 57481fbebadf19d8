/*
 * A prefab component that renders one in-app message. SetupView fills the image, texts, timer,
 * action buttons and two click areas from the message content, then shows the layout and starts
 * listening to the model's game actions. Every user choice (an action button, a click area, or a
 * close or back action) goes out through one click callback, carrying the message, the chosen
 * button data and extra analytics data. Game actions coming back from the model decide when the
 * hosting popup is told to hide, through the hide callback. The object stays inactive until
 * SetupView runs.
 */
using System.Linq;
using System.Collections.Generic;
using RENNOTIA.Client.F88.Services;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace RENNOTIA.Client.F88.IAM
{
    public class MessageLayout : SGMonoBehaviour
    {
        private const string BUTTON_LENGTH_ERROR_FORMAT = "Layout {0} has {1} button/s while data configured {2} button/s";
        private const string CRITTERCISM_UNSUPPORTED_ACTION = "[IAM] - Message action type not supported in UI: {0}";

        [SerializeField]
        private Button _xButton;

        [SerializeField]
        private CountableTimer _timer;

        [SerializeField]
        private GameObject _timerParent;

        [SerializeField]
        private Image _contentImage;

        [SerializeField]
        private Button _popupClickArea;

        [SerializeField]
        private Button _screenClickArea;

        [SerializeField]
        private Text _title;

        [SerializeField]
        private Text _subtitle;

        [SerializeField]
        private Text _body;

        [SerializeField]
        private Text _footer;

        [SerializeField]
        private Transform _coinEffectPosition;

        [SerializeField]
        private ButtonCompenents[] _actionButtons;

        protected Message _message;

        /// <summary>
        /// Built anew by GetAdditionalData on each read, so changes made to a returned dictionary
        /// are not kept.
        /// </summary>
        public Dictionary<string, object> AdditionalEventData
        {
            get
            {
                return GetAdditionalData();
            }
        }

        private UnityEngine.Events.UnityAction<Message, MessageButtonData, Dictionary<string, object>> _onButtonClick;

        private IMessageModelData _modelData;
        private UnityEngine.Events.UnityAction _onHidePopup;

        /// <summary>
        /// Kept hidden until SetupView activates it, so a freshly loaded layout never shows with
        /// unset content.
        /// </summary>
        private void Awake()
        {
            gameObject.SetActive(false);
        }

        private void OnDestroy()
        {
            // Only SetupView subscribes, so the model is still null if setup never ran.
            if (_modelData != null)
            {
                _modelData.GameActionOccured -= OnGameActionEvent;
            }
        }

        public void SetupView(IMessageModelData modelData, Message message, UnityEngine.Events.UnityAction<Message, MessageButtonData, Dictionary<string, object>> onButtonClick = null, UnityEngine.Events.UnityAction onHidePopup = null)
        {
            _modelData = modelData;
            _message = message;

            MessageContentData content = message.Content;
            _onButtonClick = onButtonClick;
            _onHidePopup = onHidePopup;

            // Requires Content.Texture to be loaded already. The sprite covers the whole texture,
            // with its pivot at the bottom-left corner (Vector2.zero).
            _contentImage.sprite = Sprite.Create(content.Texture, new UnityEngine.Rect(0, 0, content.Texture.width, content.Texture.height), Vector2.zero);

            // The close button, timer and texts are optional in a layout prefab, so each is
            // null-checked and shown only when the content asks for it.
            if (_xButton != null)
            {
                _xButton.gameObject.SetActive(content.ShowXButton);
            }

            if (_timer != null && _timerParent != null)
            {
                _timerParent.gameObject.SetActive(content.ShowTimer);
            
                if (content.ShowTimer == true)
                {
                    _timer.StartCounting(content.SecondsLeft);
                }
            }

            SetText(_title, content.Title);
            SetText(_subtitle, content.Subtitle);
            SetText(_body, content.Body);
            SetText(_footer, content.Footer);
            SetupLayoutButtons(content.ButtonsData);
            SetupSelectionClickAction(content.PopupClickAction, content.ButtonsData, _popupClickArea);
            SetupSelectionClickAction(content.ScreenClickAction, content.ButtonsData, _screenClickArea);

            // The scale is reset before showing, because the popup reparents the layout just
            // before this call.
            transform.localScale = Vector3.one;
            gameObject.SetActive(true);

            // Subscribed last, once the content is in place, so a game action only reaches a
            // layout that is fully set up. OnDestroy removes the subscription.
            _modelData.GameActionOccured += OnGameActionEvent;

            // Hook for subclasses to add their own content after the base setup is done.
            OnSetupView();
        }

        public void OnCloseAction(Button button)
        {
            // Disabled first, so a second tap on the same button cannot send another dismiss.
            button.interactable = false;
            DismissPopup(button.name);
        }

        public void DismissPopup(string buttonName)
        {
            if (_onButtonClick == null)
            {
                return;
            }

            // A synthetic button with ID 0 and a single Dismiss action stands for any close that
            // is not one of the data buttons. The button name becomes its text for the click
            // analytics.
            MessageButtonData data = new MessageButtonData()
            {
                ID = 0,
                Text = buttonName,
                Actions = new MessageActionData[] { new MessageActionData() { Type = GameActionsService.eActionType.Dismiss.ToString() }}
            };

            _onButtonClick(_message, data, GetAdditionalData());
        }

        public void PerformDefaultAction()
        {
            // The first layout button is the default. First throws InvalidOperationException if
            // the layout has no action buttons.
            ButtonCompenents button = _actionButtons.First();
            button.PerformActions();
        }

        /// <summary>
        /// Raised by the model for each game action. Dismiss, slot redirect and link actions just
        /// hide the popup, and coin collection plays the coin effect first. Any other action is
        /// reported as a handled exception and still hides the popup.
        /// </summary>
        private void OnGameActionEvent(GameActionsService.eActionType action, string value)
        {
            switch (action)
            {
                case GameActionsService.eActionType.Dismiss:
                case GameActionsService.eActionType.Direct_To_Slot:
                case GameActionsService.eActionType.Link:
                    if (_onHidePopup != null)
                    {
                        _onHidePopup();
                    }
                    break;
                case GameActionsService.eActionType.Collect_Coins:
                    OnCreditsUpdated();
                    break;
                default:
                    string crittercismMessage = CRITTERCISM_UNSUPPORTED_ACTION.Formato(action.ToString());
                    Client.CrittercismService.LogHandledException(new System.Exception(crittercismMessage));
                    if (_onHidePopup != null)
                    {
                        _onHidePopup();
                    }
                    break;
            }
        }

        private void SetupLayoutButtons(MessageButtonData[] buttonsData)
        {
            if (buttonsData == null)
            {
                return;
            }

            // A count mismatch is only logged as a breadcrumb. For example, a layout with 2
            // buttons and data for 3 wires the first 2, while data for 1 wires one button and
            // hides the second.
            if (buttonsData.Length != _actionButtons.Length)
            {
                string message = BUTTON_LENGTH_ERROR_FORMAT.Formato(gameObject.name, _actionButtons.Length, buttonsData.Length);
                F88Client.Instance.Crittercism.CallLeaveBreadcrumb(message);
            }

            int length = Mathf.Min(buttonsData.Length, _actionButtons.Length);

            for (int index = 0; index < length; ++index)
            {
                // Each layout button forwards through the shared click callback, adding the extra
                // analytics data as it is at click time.
                _actionButtons[index].Setup(_message, buttonsData[index], (Message message, MessageButtonData buttonData) => { _onButtonClick(message, buttonData, GetAdditionalData()); });
            }

            for (int index = length; index < _actionButtons.Length; ++index)
            {
                _actionButtons[index].GameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Configures a tap area. "cta" acts as the first data button, "dismiss" closes like the X
        /// button, and "none" leaves the area visible but disabled. Any other value leaves the area
        /// enabled, with no listener added here.
        /// </summary>
        private void SetupSelectionClickAction(string clickAction, MessageButtonData[] buttonsData, Button button)
        {
            button.interactable = true;
            button.gameObject.SetActive(true);

            switch (clickAction)
            {
                case "cta":
                    // Without a callback or button data, the area stays enabled but gets no
                    // listener, so taps on it do nothing.
                    if (_onButtonClick == null || buttonsData == null)
                    {
                        return;
                    }
                    button.onClick.AddListener(() =>
                    {
                        // The area disables itself on the first tap, so the first button's data is
                        // sent only once.
                        button.interactable = false;
                        MessageButtonData data = buttonsData.First();
                        _onButtonClick(_message, data, GetAdditionalData());
                    });
                    break;
                    
                case "dismiss":
                    button.onClick.AddListener(() => { OnCloseAction(button); });
                    break;

                case "none":
                    button.interactable = false;
                    break;
            }
        }

        private string GetText(Text component)
        {
            return component != null ? component.text : string.Empty;
        }

        private void SetText(Text component, string text)
        {
            if (component == null)
            {
                return;
            }

            // An empty text hides its label, so unused lines collapse out of the layout.
            component.gameObject.SetActive(!text.IsNothing());

            if (text.IsNothing() == false)
            {
                component.text = text.ApplyLineBreak();
            }
        }

        private void OnCreditsUpdated()
        {
            // With no effect position set, this returns before the hide callback, so the popup
            // stays open.
            if (_coinEffectPosition == null)
            {
                return;
            }

            F88Client.Instance.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Coin_Explosion_Bigger, _coinEffectPosition.position);

            if (_onHidePopup != null)
            {
                _onHidePopup();
            }
        }

        protected virtual void OnSetupView()
        {
        }

        /// <summary>
        /// Subclasses override this to add analytics fields; the base adds none. The popup merges
        /// these fields over its own, so a key such as message_id returned here replaces the
        /// popup's value.
        /// </summary>
        protected virtual Dictionary<string, object> GetAdditionalData()
        {
            return new Dictionary<string, object>();
        }

        /// <summary>
        /// One action button, together with the images it tints and the texts it labels from a
        /// button's data.
        /// </summary>
        [System.Serializable]
        private class ButtonCompenents
        {
            [SerializeField]
            private Button _button;
            [SerializeField]
            private Image[] _images;
            [SerializeField]
            private Text[] _texts;

            private Message _message;
            private MessageButtonData _messageButtonData;
            private UnityEngine.Events.UnityAction<Message, MessageButtonData> _onButtonClick;

            public GameObject GameObject { get { return _button.gameObject; } }

            public void Setup(Message message, MessageButtonData data, UnityEngine.Events.UnityAction<Message, MessageButtonData> onButtonClick = null)
            {
                _message = message;
                _messageButtonData = data;
                _onButtonClick = onButtonClick;

                // A hex string that does not parse leaves every image with its prefab colour.
                if (data.ColorHex.IsNothing() == false)
                {
                    foreach (Image image in _images)
                    {
                        if (image == null)
                        {
                            continue;
                        }

                        Color color;
                        if (ColorUtility.TryParseHtmlString(data.ColorHex, out color))
                        {
                            image.color = color;
                        }
                    }
                }

                // Empty button text keeps the prefab's own label.
                if (data.Text.IsNothing() == false)
                {
                    foreach (Text text in _texts)
                    {
                        if (text == null)
                        {
                            continue;
                        }
                        text.text = data.Text;
                    }
                }

                // Re-enabled here, because PerformActions disables the button after a click.
                _button.interactable = true;
                _button.gameObject.SetActive(true);
                _button.onClick.AddListener(PerformActions);
            }

            public void PerformActions()
            {
                // Disabled before forwarding, so further taps do nothing until Setup runs again.
                _button.interactable = false;

                if (_onButtonClick != null)
                {
                    _onButtonClick(_message, _messageButtonData);
                }
            }
        }
    }
}
