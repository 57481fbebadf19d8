using System;
using UnityEngine;
using DG.Tweening;
using RENNOTIA.Client.F88;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88.SlotEvents
{
	/// <summary>
	/// Logic for the Popup triggered by the player clicking on the SlotEventBonusLobbyButton. 
	/// </summary>
	public class SlotEventsInfoPopup : F88BasePopupController
	{
        //  Public Constants
        public const string POPUP_DATA_SLOT_EVENT				= "slot_event";
        public const string POPUP_DATA_CLICK_CALLBACK			= "click_callback";
        public const string POPUP_DATA_IMP_CALLBACK				= "imp_callback";
		public const string POPUP_DATA_FEATURE_MODEL			= "slot_event_model";
        public const string POPUP_DATA_POPUP_TYPE               = "popup_type";
        public const string BUTTON_DISMISS						= "dismiss";                                                // Button name reported when the popup is dismissed.
        public const string POPUP_SLOT_GATE_MANTLE              = "SlotGateMantle_{0}";											// Format for the gate mantle asset name of a slot.

        public enum ePopupType
        {
            info,
            unlocked,
            feature,
            update
        }

        //  Private constants.
        private const string POPUP_TIMER_PROPETY                = "-TIMER-";                                                // Format for timer to be countdown through.
        private const string POPUP_PROGRESS_FORMAT              = "{0}%";                                                   // Format for percentage of mission progress shown on text.
        private const float ANIMATON_BLEND_VALUE_CLOSE          = 0f;                                                       // Animation blend for when the popup is exited.
        private const float ANIMATON_BLEND_VALUE_BUTTON			= 1f;
        private const string DEFAULT_POPUP_BUTTON_OK			= "OK";                                                     // Text shown in button when pop-up is a mission.
        private const string DEFAULT_POPUP_BUTTON_PLAY_NOW      = "PLAY NOW!";                                              // Text shown in button when pop-up is NOT a mission.
        private const string DEFAULT_UPDATE_SCROLL_TEXT         = "UPDATE REQUIRED";                                        // Text shown at top of popup for update popup.
        private const string DEFAULT_UPDATE_CTA_TEXT            = "UPDATE";                                                 // Text shown on Ctafor the update popup.
        private const string DEFAULT_UPDATE_CONTENT_TEXT        = "This slot is available in the latest version";           // Text shown at the bottom of the popup.
        private const string LOG_ERROR_CREATING_POPUP_IMAGE     = "Error_creating_popup_image";                             // Message shown when error occours during the setup of the pop-up.
        private const string LOG_SHOWING_INFO_POPUP                 = "showing_slotEvent_info_popup";                           // Message shown in Logs when opening pop-up.
        private const string LOG_CLASS_NAME                 = "SlotEventsInfoPopup";                                    // Class name shown in Debug logs.
        private const string LOG_CLOSING_POPUP_EVENT_ENDED      = "closing_popup_because_event_ended";                      // Message shown when slot event ends during the segmented progress in the pop-up.
        private const string LOG_EXCEPTION_ASSET_NOT_EXIST_IN_CLIENT = "[SlotEvents.InfoPopup] Asset not exists in client manifest {0}";    // Message shown when asset does not exists in client manifest.   
        private const string LOG_MISSING_SPRITE_FROM_LOADED_OBJECT = "[SlotEvents.InfoPopup] Sprite Reference missing from loaded object {0}"; // Message shown when Sprite Reference is missing from the loaded game object.

        // Animator Parameters
        private readonly int ANIMATOR_FLOAT_EXIT_BLEND_HASH            = Animator.StringToHash("BlendExit");                                    // Animation blend for when the popup is exited.
        private readonly int ANIMATOR_NO_TASK_TRIGGER_HASH             = Animator.StringToHash("NoTaskPopup");                                  // Animator Parameter to indicate no task from backend on bottom bar.
        private readonly int ANIMATOR_INCOMPLETE_TASK_TRIGGER_HASH     = Animator.StringToHash("IncompleteTaskPopup");                          // Animator Parameter to indicate task is incomplete on slot event popup.
        private readonly int ANIMATOR_COMPLETED_TASK_TRIGGER_HASH      = Animator.StringToHash("CompletedTaskPopup");                           // Animator Parameter to indicate task is completed on slot event popup.
        private readonly int ANIMATOR_UPDATE_TRIGGER_HASH              = Animator.StringToHash("Update");                                       // Animator Parameter to indicate any information that should be shown in the update popup.

        //  Private Serialized Fields
        [SerializeField] private Text _titleText;                           // Field to store data for title text label.
        [SerializeField] private Text _buttonText;                          // Field to store data for button text label.
        [SerializeField] private Text _contentText;                         // Field to store data for content text label.
        [SerializeField] private Text _progressText;                        // Field to store data for progress text label.
        [SerializeField] private RawImage _contentImage;                    // Field to store the banner image from asset manifest.
        [SerializeField] private RawImage _hiddenContentImage;              // Field to store the banner image from asset manifest (for the hidden slots).
        [SerializeField] private GameObject _toriGate;                      // Field to store the Tori Gate game object that should appear in the pop-up during the completed, incomplete and unlocked states.
        [SerializeField] private GameObject _toriHiddenGate;                // Field to store the Tori Hidden game object that should appear in the pop-up.
        [SerializeField] private Material _greyScale;                       // Field to store the material used to apply the grayscale color to the provided image.
        [SerializeField] private Image _hiddenToriLeft;                     // Field to store the left gate image in hidden tori.
        [SerializeField] private Image _hiddenToriRight;                    // Field to store the right gate image in hidden tori.
        [SerializeField] private Image _toriLeft;                           // Field to store the left gate image in regular tori.
        [SerializeField] private Image _toriRight;                          // Field to store the right gate image in regular tori.
        [SerializeField] private Transform _okButtonParticlePos;            // Field to store the Ok button particle effect transform used on the animation.
        [SerializeField] private Transform _xButtonParticlePos;             // Field to store the X button particle effect transform used on the animation.
        
        //  Private Fields
        private ISlotEventData _slotEventData;                              // Field to store the information from a given slot event.
        private ISlotEventsDataModel _model;                                // Field to store the information from Slot Event Data model.
        private string _impressionKey;                                      // Field to store GUID that identifies the shown impression sent to Firehouse.
        private string _baseContentText;                                    // Field to store the text shown at the bottom of the Slot Event pop-up.
        private string _baseButtonText;                                     // Field to store the button text.
        private ePopupType _popupType;                                      // Field to store the type of pop-up triggered.
        private bool _isUpdatePopup;                                        // Field to Indicate if is an update pop-up.

        /// <inheritdoc />
        protected override void OnPopupEnterStart()
        {
            // The animator is frozen until FinishSetupPopup sets the speed back to 1, so no entry
            // animation plays before the image load succeeds or fails and the right trigger is
            // chosen.
            PopupAnimator.speed     = ANIMATON_BLEND_VALUE_CLOSE;                                    // Setting Speed to 0 (No animations)
			// A new key is made each time the popup opens, so the impression and any later click
			// on this popup report the same key.
			_impressionKey			= Guid.NewGuid().ToString();
			// These casts throw if a key is missing or holds another type, so the opener must
			// always supply the slot event, the model and the popup type.
			_slotEventData			= (ISlotEventData)PopupExtraData[POPUP_DATA_SLOT_EVENT];         // Information from pop-up (Extra data)
            _model                  = (ISlotEventsDataModel)PopupExtraData[POPUP_DATA_FEATURE_MODEL]; // Information from Data model (Extra data)
            _popupType              = (ePopupType)PopupExtraData[POPUP_DATA_POPUP_TYPE];              // Type of pop-up
            // Only the update type changes what the text and material setters do; info, unlocked
            // and feature all take the same non-update paths.
            _isUpdatePopup          = _popupType == ePopupType.update;                   
            
            // The text setters run before SetContentImage, since the image path can finish setup
            // at once and start the animator.
            SetTitleText();
            SetButtonText();
            SetContentText();
            SetContentImage();

            //  Notify callback of impression event.
            if (PopupExtraData.ContainsKey(POPUP_DATA_IMP_CALLBACK))
            {
                // The impression callback must take (slot id, impression key, popup type); a
                // delegate of any other signature makes this cast throw.
                Action<int, string, ePopupType> impressionCallback = (Action<int, string, ePopupType>)PopupExtraData[POPUP_DATA_IMP_CALLBACK];
                if (impressionCallback != null)
                {
                    impressionCallback(_slotEventData.SlotID, _impressionKey, _popupType);
                }
            }

            //  Added event handler when slot ends.
            _model.OnEndSlotEvent += HandleSlotEventEnded;
        }

        /// <summary>
        /// Invoked when the popup is exiting
        /// </summary>
        protected override void OnPopupExitStart()
        {
            //  Event handler is removed when popup exit animation is done.
            _model.OnEndSlotEvent -= HandleSlotEventEnded;

            //  Unregister the timer.
            Client.TimerManager.UnregisterTimer(_slotEventData.TimerToken, UpdateTimerText);
        }

        /// <summary>
        /// Configures the Title text
        /// </summary>
        private void SetTitleText()
        {             
            // In the update popup the title comes from the model's update data and falls back to a
            // fixed default, not to the slot event's title.
            if(!_isUpdatePopup)
            {
                _titleText.text = _slotEventData.TitleText; // Title text available only from backend.
            }
            else
            {
                //  If update data from backend is null or is nothing title text is shown as default; else shows title
                // text from pop-up. 
                if(_model.UpdateData == null || _model.UpdateData.TitleText.IsNothing())
                {
                    _titleText.text = DEFAULT_UPDATE_SCROLL_TEXT;
                }
                else
                {
                    _titleText.text = _model.UpdateData.TitleText;
                }
            }
        }

        /// <summary>
        /// Configures the text for the action button.
        /// </summary>
        private void SetButtonText()
        {            
            //  Update pop-up button text.
            if(_isUpdatePopup)
            {
                //  If update data from backend is null or is nothing button text is shown as default; else shows button
                // text from pop-up. 
                if (_model.UpdateData == null || _model.UpdateData.ButtonText.IsNothing())
                {
                    _baseButtonText = DEFAULT_UPDATE_CTA_TEXT;
                }
                else
                {
                    _baseButtonText = _model.UpdateData.ButtonText;
                }
            }
            else
            {
                //  Looks for the button text from the current status of the pop-up.
                _baseButtonText = _slotEventData.IsActiveTask ? _slotEventData.PopupButtonMissionText : _slotEventData.PopupButtonText;
            }

            //  Shows the text on button and verifies if what the text on the backend is null or nothing. Supposes that 
            // all the text from backend is null or nothing try to show the default text (level info).
            if (_baseButtonText.IsNothing())
            {
                // The fallback also follows IsActiveTask, so an active mission with no text shows
                // "OK" and every other case shows "PLAY NOW!".
                _buttonText.text = _slotEventData.IsActiveTask == true ? DEFAULT_POPUP_BUTTON_OK : DEFAULT_POPUP_BUTTON_PLAY_NOW;
            }
            else
            {
                _buttonText.text = _baseButtonText;
            }
        }
        
        /// <summary>
        /// Configures the Content text.
        /// </summary>
        private void SetContentText()
        {
            //  Update pop-up content text.
            if (_isUpdatePopup)
            {
                //  If update data from backend is null or is nothing content text is shown as default; else shows content
                // text from pop-up. 
                if (_model.UpdateData == null || _model.UpdateData.ContentText.IsNothing())
                {
                    _baseContentText = DEFAULT_UPDATE_CONTENT_TEXT;
                }
                else
                {
                    _baseContentText = _model.UpdateData.ContentText;
                }
            }
            else
            {
                //  Looks for the content text from the current status of the pop-up.
                _baseContentText = _slotEventData.HasTask == true && _slotEventData.IsActiveTask ? _slotEventData.PopupContentMissionText : _slotEventData.PopupContentText;
            }

            //  Verifies if content text of Slot Event popup is nothing; if it isn't then GameObject is active.
            _contentText.gameObject.SetActive(!_baseContentText.IsNothing());
            //  Only registers the timer if text on the bottom of the pop-up is not nothing. Else, only display nothing.
            if(!_baseContentText.IsNothing())
            {
                Client.TimerManager.RegisterTimer(_slotEventData.TimerToken, UpdateTimerText);
            }
        }

        /// <summary>
        /// Configures the timer on the bottom of the pop-up
        /// </summary>
        /// <param name="token">Token to be used for registering data from backend.</param>
        /// <param name="time">Time left until event ends.</param>
        private void UpdateTimerText(string token, string time)
        {
           // Every "-TIMER-" in the base text is replaced on each tick, e.g. "Ends in -TIMER-"
           // with time "2h" becomes "Ends in 2h"; text without the token never changes.
           _contentText.text = _baseContentText.Replace(POPUP_TIMER_PROPETY, time);
        }
        
        /// <summary>
        /// Configures the Content image.
        /// </summary>
        private void SetContentImage()
        {
            // The name is made from the slot id, e.g. slot 12 gives "SlotGateMantle_12", so it is
            // never empty and the else branch does not run.
            string assetName = POPUP_SLOT_GATE_MANTLE.Formato(_slotEventData.SlotID);
            //  Only tries to load image if there is an asset.
            if (!assetName.IsNothing())
            {
                LoadContentImage(assetName);
            }
            else
            {
                FinishSetupPopup(true);
            }
        }

        /// <summary>
        /// Load the content image for the pop-up.
        /// </summary>
        /// <param name="assetName">Name of the asset to be loaded.</param>
        private void LoadContentImage(string assetName)
        {
            //  Checks if client has asset to avoid crash.
            if (Client.Assets.Manifest.HasClientAsset(assetName))
            {
                // Each load result ends in FinishSetupPopup, through either the loaded or the
                // error callback, so the animator always gets its speed back.
                Client.LoadAsset(assetName, OnContentImageLoaded, OnContentImageLoadError);
            }
            else
            {
                OnContentImageLoadError(new Exception(LOG_EXCEPTION_ASSET_NOT_EXIST_IN_CLIENT.Formato(assetName)));
            }
        }

        /// <summary>
        /// Error tracking in case the pop-up image fails to load.
        /// </summary>
        /// <param name="e">Exception triggered.</param>
        private void OnContentImageLoadError(Exception e)
        {
            // Load failures are reported but not thrown, and the popup still opens, just without
            // the content image.
            Client.Crittercism.CallLogHandledException(e);
            F88LoggingUtil.DebugLog(LOG_CLASS_NAME, "OnContentImageLoadError", LOG_ERROR_CREATING_POPUP_IMAGE, null, "SlotEvents");
            FinishSetupPopup(true);
        }

        /// <summary>
        /// Loads the sprite from the assets manifest.
        /// </summary>
        /// <param name="loadedObject">Game object containing a sprite.</param>
        private void OnContentImageLoaded(SGAssetManifestScriptableObject loadedObject)
        {
            var bannerRef = loadedObject.Asset.Asset as F88SpriteReference;                         // Field to save the loaded sprite.
            if (bannerRef == null)
            {
                // A loaded asset that is not a sprite reference is treated like a failed load, so
                // the popup shows no image.
                OnContentImageLoadError(new Exception(LOG_MISSING_SPRITE_FROM_LOADED_OBJECT.Formato(loadedObject.Asset.Asset.name))); // If null shows debug log.
                return;
            }
            
            //  Checks if is a hidden slot or a active event and sets the mantle in UI.
            if (Client.LobbyManager.IsHiddenSlot(_slotEventData.SlotID))
            {
                _hiddenContentImage.texture     = bannerRef.Texture;
                // The material is set in both cases, so a reused popup clears any greyscale left
                // from an earlier update popup.
                _hiddenContentImage.material    = _isUpdatePopup ? _greyScale : null;              // if the popup is for update, game applies the necessary greyscale material.
                _hiddenToriLeft.material        = _isUpdatePopup ? _greyScale : null;              // if the popup is for update, game applies the necessary greyscale material.
                _hiddenToriRight.material       = _isUpdatePopup ? _greyScale : null;              // if the popup is for update, game applies the necessary greyscale material.
            }
            else
            {
                _contentImage.texture           = bannerRef.Texture;
                _contentImage.material          = _isUpdatePopup ? _greyScale : null;              // if the popup is for update, game applies the necessary greyscale material.
                _toriLeft.material              = _isUpdatePopup ? _greyScale : null;              // if the popup is for update, game applies the necessary greyscale material.
                _toriRight.material             = _isUpdatePopup ? _greyScale : null;              // if the popup is for update, game applies the necessary greyscale material.
            }

            FinishSetupPopup(false);
        }

        /// <summary>
        /// Last step for the pop-up setup, shows the necessary information on the pop-up if it isn´t for update.
        /// </summary>
        /// <param name="error">Bool to verify if it´s needed to finish the pop-up setup by a error or not.</param>
        private void FinishSetupPopup(bool error)
        {
            //  When the Slot Event Popup is triggered for mission true if it is, false otherwise.
            var isMissionPopup = _slotEventData.Status == "Locked";

            //  If there´s no error and it´s a mission, then shows the mission progress.
            if (!error && isMissionPopup)
            {
                // Progress is filled in only when the image loaded; after an image error the
                // progress text keeps its previous value.
                SetPopupMissonProgress(_slotEventData.SlotID);
            }

            //  Verifies if the slot where the event happens is a hidden slot and if it is shows the image
            // on the UI related to this kind of gate on pop-up.
            bool isHiddenSlot = Client.LobbyManager.IsHiddenSlot(_slotEventData.SlotID);
            _toriHiddenGate.SetActive(isHiddenSlot);
            _toriGate.SetActive(!isHiddenSlot);
            // After an error both content images are hidden, but the matching gate stays visible.
            _hiddenContentImage.gameObject.SetActive(isHiddenSlot && !error);
            _contentImage.gameObject.SetActive(!isHiddenSlot && !error);

            //  Chooses the UI for the Slot Event pop-up depending on the type on pop-up.
            if(_isUpdatePopup)                                                                      // Case the pop-up is for update.
            {
                // Exactly one state trigger is set per setup, and the animator speed below lets
                // that state play.
                PopupAnimator.SetTrigger(ANIMATOR_UPDATE_TRIGGER_HASH);                             // Animator parameter for update pop-up, it means that nothing
            }                                                                                       // else should be shown in the pop-up.
            else
            {
                if(!_slotEventData.HasTask)                                                         // Case the pop-up is not for update it can have a task or not. If dosen't
                {                                                                                   // has, shows icon no mission on UI.
                    PopupAnimator.SetTrigger(ANIMATOR_NO_TASK_TRIGGER_HASH);                        // Animator parameter for the feature, if has no from backend it
                }                                                                                   // means it's to promote the slot event. 
                else
                {
                    PopupAnimator.SetTrigger(isMissionPopup == true ? ANIMATOR_INCOMPLETE_TASK_TRIGGER_HASH : ANIMATOR_COMPLETED_TASK_TRIGGER_HASH);       // Animator parameter for mission, depending if be incomplete or not,
                }                                                                                                        // a specific trigger occours in the pop-up.
            }

            F88LoggingUtil.DebugLog(LOG_CLASS_NAME, "FinishSetupPopup", LOG_SHOWING_INFO_POPUP, null, "SlotEvents");
            //  Changes the _PopupAnimator speed to 1.
            PopupAnimator.speed = ANIMATON_BLEND_VALUE_BUTTON;
        }
        
        /// <summary>
        /// Configures the mission progress status on the pop-up, only for active missions.
        /// </summary>
        /// <param name="slotId">Int to identify the slot event mission.</param>
        private void SetPopupMissonProgress(int slotId)                                     
        {
            // The event data is fetched again from the model by slot id. A TaskTarget of 0 gives
            // Infinity or NaN; Clamp01 turns Infinity into 1.
            float progress = (float)_model.GetEventData(slotId).TaskProgress / (float)_model.GetEventData(slotId).TaskTarget;
            float normalizedProgress = Mathf.Clamp01(progress);
            // The value is truncated, not rounded, e.g. 7 of 9 is 0.777..., which shows "77%".
            _progressText.text = POPUP_PROGRESS_FORMAT.Formato((int)(normalizedProgress * 100));
        }

        /// <summary>
        /// Event handler for when the Slot Event is completed, the popup is closed.
        /// </summary>
        /// <param name="slotID">
        /// Slot id of the event ended.
        /// </param>
        private void HandleSlotEventEnded(int slotID)
        {
            // The model fires for every slot, so other slots' endings are ignored here.
            if (slotID != _slotEventData.SlotID)
            {
                return;
            }

            F88LoggingUtil.DebugLog(LOG_CLASS_NAME, "HandleSlotEventEnded", LOG_CLOSING_POPUP_EVENT_ENDED, null, "SlotEvents");

            // The Unity null check allows for the animator being destroyed when the event ends.
            if (PopupAnimator)
            {
                // The end of an event uses the same exit blend (0) as the close button.
                PopupAnimator.SetFloat(ANIMATOR_FLOAT_EXIT_BLEND_HASH, ANIMATON_BLEND_VALUE_CLOSE);     // Uses the close exit blend.
            }

            Hide(0f);
        }

        /// <summary>
        /// Logic that triggers the particle effect added to Ok button.
        /// </summary>
        private void OnShowParticleEffectsOk()
        {
            Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Particle_Explosion, _okButtonParticlePos);
        }

        /// <summary>
        /// Logic that triggers the particle effect added to X button.
        /// </summary>
        private void OnShowParticleEffectX()
        {
            Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Particle_Explosion, _xButtonParticlePos);
        }

        /// <summary>
        /// Invoked when the close button is clicked
        /// </summary>
        public void OnCloseButtonClicked()
        {
            //changes the blend of the exit door animation
            PopupAnimator.SetFloat(ANIMATOR_FLOAT_EXIT_BLEND_HASH, ANIMATON_BLEND_VALUE_CLOSE);    // Sets the Blend Exit animation depending on which animation is played in
                                                                                                   // the pop-up.
            Hide(0f);
            // The close button passes "dismiss" as the button name; the click callback must take
            // (slot id, impression key, button name, popup type).
            if (PopupExtraData.ContainsKey(POPUP_DATA_CLICK_CALLBACK))
            {
                var impressionCallback = (Action<int, string, string, ePopupType>)PopupExtraData[POPUP_DATA_CLICK_CALLBACK];
                if (impressionCallback != null)
                {
                    impressionCallback(_slotEventData.SlotID, _impressionKey, BUTTON_DISMISS, _popupType);
                }
            }
        }

        /// <summary>
        /// Invoked when the action button is clicked.
        /// </summary>
        public void OnButtonClicked(Text buttonText)
        {            
            //changes the blend of the exit door animation
            PopupAnimator.SetFloat(ANIMATOR_FLOAT_EXIT_BLEND_HASH, ANIMATON_BLEND_VALUE_BUTTON);  // Sets the Blend Exit animation depending on which animation is played in
                                                                                                  // the pop-up; however, only works setted to 1.
            Hide(0f);
            // Unlike the close button, this path does not check for a null callback, so a null
            // stored under the key throws here.
            if (PopupExtraData.ContainsKey(POPUP_DATA_CLICK_CALLBACK))
            {
                F88LoggingUtil.DebugLog(LOG_CLASS_NAME, "OnButtonClicked", "Invoke_Action", null, "SlotEvents");
                var impressionCallback = (Action<int, string, string, ePopupType>)PopupExtraData[POPUP_DATA_CLICK_CALLBACK]; // ActionCallBack that gets the name of button
                // The reported button name is the label's shown text, so it may be backend text or
                // one of the defaults.
                impressionCallback(_slotEventData.SlotID, _impressionKey, buttonText.text, _popupType);                      // and the impression keySlotId to send it to
            }                                                                                                                // the firehouse.
        }
    }
}
