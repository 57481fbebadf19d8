/*
 * Shows a server-driven system popup. On show it registers the back-button handler and fills the
 * title, message, error code, call-to-action and up to two buttons from an F88ErrorPopupData,
 * hiding each element whose data is empty. Each shown button hides the popup after running its
 * optional action. Closing the popup invokes the data's close callback with that same data object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
    public class F88SystemPopupViewController : F88BasePopupController
    {
        /// <summary>
        /// Placeholder token inside _errorCode's authored text that is replaced with the server's
        /// error code.
        /// </summary>
        private static string ERROR_CODE = @"<ErrorCode>";
        [SerializeField]
        Text _messageText;
        [SerializeField]
        Text _errorCode;
        [SerializeField]
        Text _call2Action;
        [SerializeField]
        Text _title;
        [SerializeField]
        List<Button> _buttons;
        [SerializeField]
        List<Text> _buttonsText;
        [SerializeField]
        Button _closeButton;
        /// <summary>
        /// Stored by SetupUI so OnPopupClosed can reach OnCloseAction; closing relies on the popup
        /// having been shown first.
        /// </summary>
        F88ErrorPopupData PopupServerData;

        protected override void OnPopupShow(F88ErrorPopupData popupServerData = null)
        {
            Client.Add<F88BackButtonPressEvent>(OnBackPressed, innerPriority: (uint)EventPriority.Default);

            SetupUI(popupServerData);
        }


        protected override void OnPopupClosed()
        {
            base.OnPopupClosed();

            // The stored data is passed back to its own close callback.
            PopupServerData.OnCloseAction.Invoke(PopupServerData, true);
        }


        private void SetupUI(F88ErrorPopupData popupServerData)
        {
            PopupServerData = popupServerData;
            if (!string.IsNullOrEmpty(popupServerData.Title))
            {
                // Titles are shown in upper case.
                _title.text = popupServerData.Title.ToUpper();
            }
            else
            {
                _title.gameObject.SetActive(false);
            }
            if (!string.IsNullOrEmpty(popupServerData.Message))
            {
                _messageText.text = popupServerData.Message;
            }
            else
            {
                _messageText.gameObject.SetActive(false);
            }
            if (!string.IsNullOrEmpty(popupServerData.ErrorCode))
            {
                // Replace works on the label's existing text, so the wording around the token
                // stays; if the token is missing, the label is unchanged.
                _errorCode.text = _errorCode.text.Replace(ERROR_CODE, popupServerData.ErrorCode);
            }
            else
            {
                _errorCode.gameObject.SetActive(false);
            }
            if (!string.IsNullOrEmpty(popupServerData.CallToAction))
            {
                _call2Action.text = popupServerData.CallToAction;
            }
            else
            {
                _call2Action.gameObject.SetActive(false);
            }
            // Index 0 is the main button and index 1 the optional one, so both _buttons and
            // _buttonsText need at least two entries.
            if (popupServerData.MainButtonData == null)
            {
                _buttons[0].gameObject.SetActive(false);
            }
            else
            {
                // One branch invokes MainButtonData's action with null and then hides; the other
                // only hides.
                if (popupServerData.Buttons[0].OnAction != null)
                {
                    _buttons[0].onClick.AddListener(() =>
                    {
                        popupServerData.MainButtonData.OnAction.Invoke(null);
                        Hide();
                    });
                }
                else
                {
                    _buttons[0].onClick.AddListener(() =>
                    {
                        Hide();
                    });
                }

                // Empty button text leaves the prefab's own label.
                if (!string.IsNullOrEmpty(popupServerData.MainButtonData.Text))
                {
                    _buttonsText[0].text = popupServerData.MainButtonData.Text;
                }

            }
            // The optional button follows the same pattern using index 1 and OptionalButtonData.
            if (popupServerData.OptionalButtonData == null)
            {
                _buttons[1].gameObject.SetActive(false);
            }
            else
            {
                if (popupServerData.Buttons[1].OnAction != null)
                {
                    _buttons[1].onClick.AddListener(() =>
                    {
                        popupServerData.OptionalButtonData.OnAction.Invoke(null);
                        Hide();
                    });
                }
                else
                {
                    _buttons[1].onClick.AddListener(() =>
                    {
                        Hide();
                    });
                }
                if (!string.IsNullOrEmpty(popupServerData.OptionalButtonData.Text))
                {
                    _buttonsText[1].text = popupServerData.OptionalButtonData.Text;
                }
            }
        }
    }
}
