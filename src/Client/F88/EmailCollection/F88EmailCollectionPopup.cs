/*
 * Drives the lobby email collection popup. On entry it reads the reward data and four callbacks
 * from PopupExtraData, shows the reward, wires the buttons and input field, and subscribes to the
 * submit server response and the controller's submit error event. Submitting text that fails
 * IsEmailAddressValid clears the field, turns the placeholder into an error message and disables
 * submit until editing ends. A server submit error restores interaction and shows the same
 * message. A server response plays the reward effects, fires the close callback and hides the
 * popup, while dismiss fires the dismissed and close callbacks and hides it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace RENNOTIA.Client.F88.EmailCollection {
    /// <summary>
    /// Popup controller for the lobby email collection.
    /// </summary>
    public class F88EmailCollectionPopup : F88BasePopupController {

        // refs
        [SerializeField] private InputField _emailInputField;
        [SerializeField] private Text _emailPlaceHolderText;
        [SerializeField] private Button _submitButton;
        [SerializeField] private Button _dismissButton;
        [SerializeField] private Gradient _submitButtonGradient;
        [SerializeField] private Image _submitButtonImage;
        [SerializeField] private Transform _screenEffectsPosition;
        [SerializeField] private Countable rewardAmountCountable;
        /// <summary>
        /// Taken from the submit image on entry; EnableSubmitButton writes its _ApplyShader float
        /// and skips that step while this is still null.
        /// </summary>
        private Material _submitButtonMaterial;

        // delegates
        private Delegate _onPopupShow;
        /// <summary>
        /// Each callback comes from PopupExtraData, is null-checked before use and is called
        /// through DynamicInvoke; only the submitted callback gets an argument, the field text.
        /// </summary>
        private Delegate _onPopupSubmitted;
        private Delegate _onPopupDismissed;
        private Delegate _onPopupClose;

        // consts
        public const string DISMISS_TEXT = "x";
        public const string SUBMIT_TEXT = "submit";
        private const string ERROR_TEXT = "* Invalid email address";
        private const string PLACEHOLDERTEXT = "Email address";
        /// <summary>
        /// Written to _ApplyShader: ON while the submit button is disabled, OFF while it is
        /// enabled.
        /// </summary>
        private const float SHADER_ON = 1f;
        private const float SHADER_OFF = 0f;
        private const string MATERIAL_PROPERTY_APPLY_SHADER = "_ApplyShader";

        // effect text size
        private const float TEXT_EFFECT_SIZE_DEFAULT_VALUE = 1f;
        /// <summary>
        /// Scale for the number effect: 0.6 in portrait, 1 in any other orientation.
        /// </summary>
        private const float TEXT_EFFECT_SIZE_RESIZE_VALUE = .6f;

        /// <summary>
        /// Placeholder colour for the normal prompt; m_ErrorTextColor goes with ERROR_TEXT.
        /// </summary>
        [SerializeField] private Color m_DefaultTextColor;
        [SerializeField] private Color m_ErrorTextColor;

        /// <summary>
        /// data is dereferenced without a check, so the email_collection_data entry must be
        /// present, while a null callback only skips that call.
        /// </summary>
        protected override void OnPopupEnterStart() {
            F88EmailCollectionData data = PopupExtraData["email_collection_data"] as F88EmailCollectionData;
            _onPopupShow = (Delegate) PopupExtraData["popup_on_show_callback"];
            _onPopupSubmitted = (Delegate) PopupExtraData["popup_submitted_callback"];
            _onPopupDismissed = (Delegate) PopupExtraData["popup_on_dismiss_callback"];
            _onPopupClose = (Delegate)PopupExtraData["popup_on_close_callback"];

            // Cached before the button setup below, so the first EnableSubmitButton call can reach
            // the shader.
            _submitButtonMaterial = _submitButtonImage.material;

            // display reward.
            rewardAmountCountable.UpdateNumber(data.RewardInCents.NoCents(), -1f);

            ((ISGBroadcaster)Client).Add<F88EmailCollectionSubmitServerResponse>(OnServerResponse, uint.MaxValue);

            // button assignments
            _submitButton.onClick.AddListener(OnSubmitPressed);
            _dismissButton.onClick.AddListener(OnDismissPressed);
            // reset the placeholder and submit button when editing ends.
            _emailInputField.onEndEdit.AddListener(OnEndEditEmail);

            // Paired with HandleSubmitError, which restores interaction after a failed server
            // submit.
            F88EmailCollectionController.EmailCollectionServerSubmitErrorEvent += HandleSubmitError;

            // setup button visual state
            OnEndEditEmail(string.Empty);
            // The OnEndEditEmail call above resets the placeholder; this then enables submit,
            // dismiss and the input field together.
            SetPopupInteraction(true);

            // The show callback fires last, once the popup is wired and interactive.
            if (_onPopupShow != null) {
                _onPopupShow.DynamicInvoke();
            }
        }

        private void OnSubmitPressed() {
            if (_onPopupSubmitted != null) {
                // The callback gets the raw text before validation, so it also fires for an
                // invalid address.
                _onPopupSubmitted.DynamicInvoke(_emailInputField.text);
            }
            // not submitting a valid email? show to screen.
            if (!F88EmailCollectionModel.IsEmailAddressValid(_emailInputField.text)) {
                ShowMailError();
                // Submit stays disabled until the field's end-edit event runs OnEndEditEmail.
                EnableSubmitButton(false);
            }
        }

        /// <summary>
        /// The dismissed callback runs before the close callback, and both run before Hide.
        /// </summary>
        private void OnDismissPressed() {
            if (_onPopupDismissed != null) {
                _onPopupDismissed.DynamicInvoke();
            }
            if (_onPopupClose != null) {
                _onPopupClose.DynamicInvoke();
            }
            Hide();
        }

        private void ShowMailError() {
            // email submitted failed
            _emailInputField.text = string.Empty;
            // Clearing the text lets the placeholder show, so the error colour and message appear
            // in its place.
            _emailInputField.placeholder.color = m_ErrorTextColor;
            _emailPlaceHolderText.text = ERROR_TEXT;
        }

        /// <summary>
        /// Runs on each end edit and once on entry with an empty string; the text argument is not
        /// read.
        /// </summary>
        private void OnEndEditEmail(string text) {
            _emailInputField.placeholder.color = m_DefaultTextColor;
            _emailPlaceHolderText.text = PLACEHOLDERTEXT;
            // only update submit button.
            EnableSubmitButton(true);
        }

        /// <summary>
        /// Any submit response is handled as success: reward effects, close callback, hide.
        /// </summary>
        private void OnServerResponse(F88EmailCollectionSubmitServerResponse response) {
            // if this popup is no longer active. ignore server response. otherwise it might break other things (e.g loading errors)
            if (gameObject == null || !gameObject.activeSelf) {
                return;
            }

            // trigger reward effect.
            if (_screenEffectsPosition != null) {
                // Coin burst at the effects anchor, followed by a number effect that shows the
                // counter's current value as a long.
                Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Coin_Explosion, _screenEffectsPosition);
                var screenOrientation = Device.GetCurrentOrientation();
                // For example, portrait gives 0.6 and landscape gives 1.
                var orientationScale = screenOrientation == ScreenOrientation.Portrait
                    ? TEXT_EFFECT_SIZE_RESIZE_VALUE : TEXT_EFFECT_SIZE_DEFAULT_VALUE;
                Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Number, _screenEffectsPosition.position, default(Quaternion), default(Transform), (long)rewardAmountCountable.CurrentNumber, orientationScale, -1, -1);
            }
            if (_onPopupClose != null) {
                _onPopupClose.DynamicInvoke();
            }

          
            Hide();
        }

        /// <summary>
        /// Keeps interactivity, gradient and shader in step: true enables the button and gradient
        /// and writes 0, while false writes 1.
        /// </summary>
        private void EnableSubmitButton(bool enable) {
            _submitButton.interactable = enable;
            _submitButtonGradient.enabled = enable;
            if (_submitButtonMaterial != null) {
                _submitButtonMaterial.SetFloat(MATERIAL_PROPERTY_APPLY_SHADER, enable ? SHADER_OFF : SHADER_ON);
            }
        }

        /// <summary>
        /// Interaction is restored before the error text is set, so the player can edit and
        /// resubmit.
        /// </summary>
        private void HandleSubmitError() {
            SetPopupInteraction(true);
            ShowMailError();
        }

        private void SetPopupInteraction(bool enable) {
            EnableSubmitButton(enable);
            _dismissButton.interactable = enable;
            _emailInputField.interactable = enable;
        }
    }
}
