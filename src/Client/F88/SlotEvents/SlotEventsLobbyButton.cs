using System;
using UnityEngine;
using UnityEngine.UI;
using RENNOTIA.Client.F88;
using System.Linq;
using RENNOTIA.Client.F88.Util;
using DG.Tweening;

namespace RENNOTIA.Client.F88.SlotEvents
{
    /// <summary>
    /// Logic for the Slot Event Button at the bottom of the screen during lobby.
    /// </summary>
    public class SlotEventsLobbyButton : F88MonoBehaviour
    {
        //  Serialized fields
        [Header("Components")]
        [SerializeField] private Animator _animator;                                     //Field to store Animator.
        [SerializeField] private CanvasGroup _canvasGroup;                               //Field to store CanvasGroup.

        [Header("Graphic Elements")]
        [SerializeField] private Text _scrollTextLabel;                                  //Field to store scroll text label.
        [SerializeField] private Text _timerTextLabel;                                   //Field to store timer text label.
        [SerializeField] private RawImage _buttonContentImage;                           //Field to store the image from assets manifest corresponding to the slot gate.
        [SerializeField] private GameObject _buttonContentImageDefault;                  //Field to store the default circle icon in case the user does´nt have client assets.
        [SerializeField] private Image _progressFillImage;                               //Field to store the progress bar image.
        [SerializeField] private Material _greyScale;                                    //Field to store material that applies grayscale color to provided image.

        //  Animator Parameters
        private readonly int ANIMATOR_TRIGGER_SWITCH_HASH      = Animator.StringToHash("Switch");                     // Animator Parameter that triggers data exchange on bottom bar button between slot events.
        private readonly int ANIMATOR_TRIGGER_BOOST_HASH       = Animator.StringToHash("Boost");                      // Animator Parameter that triggers boosted mode on bottom bar button in case a slot event is prioritized to appear in event order change.
        private readonly int ANIMATOR_TRIGGER_EXIT_HASH        = Animator.StringToHash("Exit");                       // Animator Parameter that triggers exit animation on bottom bar button.

        //  Constants.
        private const string TIMER_TEXT_PLAY                   = "Play {0}";                                          //Text shown when slot event is not task.
        private const string TIMER_TEXT_UNLOCK                 = "Unlock {0}";                                        //Text shown when mission is active.
        private const int    LOAD_IMAGE_MAX_RETRIES            = 2;                                                   //Number of retries for loading bottom bar slot event image from asset manifest. In case retries are finished, the button is completed with a default image.
        private const string BOTTOM_BAR_LOCATION               = "bottom_bar";                                        //Refers to the location where the Bottom Bar Button appears.
        private const string LOG_MISSING_SPRITE_FROM_LOADED_OBJECT = "[SlotEvents.LobbyButton] Sprite Reference missing from loaded object {0}";    //Message shown when sprite reference is missing from loaded object.
        private const string LOG_ASSET_NOT_EXIST_IN_CLIENT_MANIFEST = "[SlotEvents.LobbyButton] Asset not exists in client manifest {0}";            //Message shown when asset does not exists in the client manifest.
        private const string LOG_CLASS_NAME                    = "SlotEventsLobbyButton";                             //Class name that appears in debug logs.
        private const string LOG_FAILED_TO_LOAD_ASSET          = "failed_to_load_lobyy_button_asset";                 //Message Shown when the sprite reference fails to load.
        private const string DEFAULT_UPDATE_SCROLL_TEXT        = "UPDATE REQUIRED";                                   //Text shown when slot is not available for user, meaning that app should be updated.

        //  Private Fields
        private ISlotEventsDataModel _model;                                             // Field to store Slot Events Data Model.
        private ISlotEventData _currentSlotEventData;                                    // Field to store the information of current slot event showed at the bottom bar.
        private ISlotEventData[] _slotsEventData;                                        // Field to store the information of all slots events to be showed at the bottom bar.
        private System.Action<int> _buttonClickedEvent;                                  // Field to store callback that is triggered when bottom bar button is clicked.
        private System.Action _animationCompleteEvent;                                   // Field to store callback triggered when bottom bar button is over showing.
        private float _nextSwitchTime;                                                   // Field to store the time between changes in slot events.
        private int _currentEventIndex;                                                  // Field to store the index of the current slot event showed on lobby.
        private bool _isSwitching;                                                       // Field to store to verify switching between events is not happening.
        private int _loadImageRetryCounter;                                              // Field to store the load image retry counter.

        //  Properties
        public bool IsVisible { get; private set; }                                      // Property to verify if bottom bar button is visible or not.
        public bool IsLocked { get; private set; }                                       // Property to verify if bottom bar button is locked or not, in case is tied to live ops in slot or not.  
        /// <summary>
        /// Use this for initialization
        /// </summary>
        /// <param name="model">Slot Events Model</param>
        /// <param name="buttonClickedCallback">Callback for the button being clicked.</param>
        public void Setup(ISlotEventsDataModel model, Action<int> buttonClickedCallback)
        {
            // The animator stays frozen until the first image load succeeds or fails; both paths
            // set the speed back to 1.
            _animator.speed = 0;                                                                                   // Animator speed on 0 means no animation at all.
            _model = model;
            _buttonClickedEvent = buttonClickedCallback;
            // The first automatic switch happens one interval after setup.
            _nextSwitchTime = Time.realtimeSinceStartup + _model.LobbySwitchIntervalConfig;                        // Sets the time between chages on bottom bar button in case there are more than one slot events.
            RegisterEventHandlers();
            
            _slotsEventData = _model.GetSlotEventsByLocation(BOTTOM_BAR_LOCATION);                                 // Only gets the slot events that should be displayed at the bottom bar.
            // This throws if the model has no bottom-bar events, so the caller must only set up
            // the button when at least one exists.
            _currentSlotEventData = _slotsEventData[0];                                                            // Gets the first event on bottom bar.

            UpdateData();
        }
        
        /// <summary>
        /// Initializes the data used in the button.
        /// </summary>
        private void UpdateData()
        {
            // The image load is started before the other setup calls, but the animator only runs
            // again when that load finishes, which may be later.
            SetupTimer();
            SetupImage(_currentSlotEventData.TaskImageAsset);
            SetupBoostedMode();
            SetupScrollText();
            UpdateProgress();
        }

        /// <summary>
        /// Adds the event handlers for event completed, unlocked, progress update, new event from backend or if player has transitioned on a slot that has a mission.
        /// </summary>
        private void RegisterEventHandlers()
        {
            _model.OnEndSlotEvent               += HandleEndSlotEvent;
            _model.OnUnlockedOnPathSlotEvent        += HandleUnlockOnPathSlotEvent;
            _model.OnUnlockedSlotEvent          += HandleUnlockSlotEvent;
            _model.OnUnlockProgressUpdateEvent  += HandleProgressUpdateSlotEvent;
            _model.OnNewSlotEvent               += HandleNewSlotEvent;
        }
        /// <summary>
        /// Removes the event handlers for event completed, unlocked, progress update, new event from backend or if player has transitioned on a slot that has a mission.
        /// </summary>
        private void UnregisterEventHandlers()
        {
            _model.OnEndSlotEvent               -= HandleEndSlotEvent;
            _model.OnUnlockedOnPathSlotEvent        -= HandleUnlockOnPathSlotEvent;
            _model.OnUnlockedSlotEvent          -= HandleUnlockSlotEvent;
            _model.OnUnlockProgressUpdateEvent  -= HandleProgressUpdateSlotEvent;
            _model.OnNewSlotEvent               -= HandleNewSlotEvent;
        }

        /// <summary>
        /// Unregister event handlers.
        /// </summary>
        void OnDestroy()
        {
            // OnDestroy unregisters the model handlers and the current event's timer.
            UnregisterEventHandlers();
            if (_currentSlotEventData != null)
                Client.TimerManager.UnregisterTimer(_currentSlotEventData.TimerToken, UpdateTimerText);
        }

        /// <summary>
        /// Event handler for when the Slot Event is completed.
        /// </summary>
        /// <param name="slotID">Int to identify which slot event is completed.</param>
        private void HandleEndSlotEvent(int slotID)
        {
            // The list is refreshed before the length check, so Update rotates through the new
            // list even when the ended event is not the one shown.
            _slotsEventData = _model.GetSlotEventsByLocation(BOTTOM_BAR_LOCATION);                                 // Updates the slot events information for bottom bar button.
            
            // With no events left, the ended event stays shown.
            if (_slotsEventData.Length <= 0)                                                                       // If _slotsEventData has nothing, code stop running.
                return;
            
            if (slotID != _currentSlotEventData.SlotID)                                                            // Compares the Slot ID of current slot event on bottom bar with the slot i sent
                return;                                                                                            // on the parameters. If different, end setup of button.

            // This always moves to the first remaining event and does not reset
            // _currentEventIndex, so the next rotation goes on from the old index.
            SwitchEvent(_slotsEventData.First());                                                                  // Gets the next event information for the slot event button.
        }
        
        /// <summary>
        /// Event handler for when the player transitions on a slot that has a mission.
        /// </summary>
        /// <param name="slotID">Int to identify the slot.</param>
        private void HandleUnlockOnPathSlotEvent(int slotID)
        {
            if (slotID != _currentSlotEventData.SlotID)
                return;

            UpdateProgress();                                                                                      // Update mission progress.
        }

        /// <summary>
        /// Event handler for when the Slot event triggers the unlock action.
        /// </summary>
        /// <param name="slotID">Int to identify slot event.</param>
        private void HandleUnlockSlotEvent(int slotID)
        {
            if (slotID != _currentSlotEventData.SlotID)                                                            // Verifies if current slot event corresponds the slot from the action.
                return;

            UpdateProgress();                                                                                      // Update mission progress.
        }

        /// <summary>
        /// Event handler for when the unlock progress of a Slot event is updated.
        /// </summary>
        /// <param name="slotID">Int to identify slot event.</param>
        private void HandleProgressUpdateSlotEvent(int slotID)
        {
            if (slotID != _currentSlotEventData.SlotID)                                                            // Verifies if current slot event corresponds the slot from the action.
                return;

            UpdateProgress();                                                                                      // Update mission progress.
        }

        /// <summary>
        /// Event handler for when a new slot event is added on backend data.
        /// </summary>
        /// <param name="slotId">Int to identify the new slot event loaded.</param>
        private void HandleNewSlotEvent(int slotId)
        {
            // Only the list is refreshed; the shown event stays until the next switch.
            _slotsEventData = _model.GetSlotEventsByLocation(BOTTOM_BAR_LOCATION);                                 // Updates the slot events information.
        }

        /// <summary>
        /// Switches the the event info shown in this button to the given event.
        /// </summary>
        private void SwitchEvent(ISlotEventData eventData)
        {
            // A switch asked for while another is running is dropped. The flag is cleared only by
            // the SwitchAnimationCompletedEvent animation event, so the animation must fire it or
            // switching stops for good.
            if (_isSwitching)                                                                                      // Verifies if there is already an switch method running.
                return;

            _isSwitching = true;

            // The old timer is removed before the current event changes, because after that only
            // the new token is known.
            Client.TimerManager.UnregisterTimer(_currentSlotEventData.TimerToken, UpdateTimerText);                // Unregister timer from backend.

            _currentSlotEventData = eventData;
            _nextSwitchTime = Time.realtimeSinceStartup + _model.LobbySwitchIntervalConfig;                        // Sets the time between chages on bottom bar button in case there are more than one slot events.

            // The UI is not updated here; the animation events SwitchEventImage and SwitchEventUI
            // update it partway through the switch.
            _animator.SetTrigger(ANIMATOR_TRIGGER_SWITCH_HASH);                                                    // Animator parameter that triggers the switch animation.
        }

        /// <summary>
        /// Sets the visibility of the button.
        /// </summary>
        public void SetVisibility(bool visible)
        {
            IsVisible = visible;
            // Only the alpha changes, so a hidden button still gets raycasts unless input is also
            // locked.
            _canvasGroup.alpha = visible ? 1 : 0;
        }
        
        /// <summary>
        /// Sets the interactive state of the button.
        /// </summary>
        public void SetInputLocking(bool locked)
        {
            IsLocked = locked;
            _canvasGroup.interactable = !locked;
        }

        /// <summary>
        /// Plays the exit animation of the button.
        /// </summary>
        public void PlayExitAnimation(Action finishCallback)
        {
            // Only one finish callback is kept; a later call replaces an earlier one that has not
            // yet run.
            _animationCompleteEvent = finishCallback;
            _animator.SetTrigger(ANIMATOR_TRIGGER_EXIT_HASH);                                                      // Animator parameter that triggers the exit animation.
        }

        /// <summary>
        /// Setup timer for the button.
        /// </summary>
        private void SetupTimer()
        {
            // Unregistering first keeps the same handler from being registered twice when the same
            // event's timer is set up again.
            Client.TimerManager.UnregisterTimer(_currentSlotEventData.TimerToken, UpdateTimerText);                // In case of switching only registers new timer info.
            Client.TimerManager.RegisterTimer(_currentSlotEventData.TimerToken, UpdateTimerText);                  // Register timer based on new event token.
        }

        /// <summary>
        /// Updates to display the given time left.
        /// </summary>
        /// <param name="token">Token to be used for registering data from backend.</param>
        /// <param name="time">Time left until event ends.</param>
        private void UpdateTimerText(string token, string time)
        {
            // An active task shows "Unlock <time>", anything else shows "Play <time>".
            _timerTextLabel.text = _currentSlotEventData.IsActiveTask ? TIMER_TEXT_UNLOCK.Formato(time) : TIMER_TEXT_PLAY.Formato(time);  // if task is active shows timer to unlock else shows time text playing event.
        }

        /// <summary>
        /// Configures the button image used.
        /// </summary>
        private void SetupImage(string assetName)
        {
            // An empty task image falls back to the slot's circle asset, e.g. slot 12 gives
            // "SlotCircle_12".
            if(assetName.IsNothing())                                                                              // If asset not provided, looks for the same image shown of the gate.
            {
                assetName = "SlotCircle_{0}".Formato(_currentSlotEventData.SlotID);
            }
            
            if(Client.Assets.Manifest.HasClientAsset(assetName))
            {
                Client.LoadAsset(assetName, OnImageLoaded, OnImageLoadError);
            }
            else
            {
                OnImageLoadError(new Exception(LOG_ASSET_NOT_EXIST_IN_CLIENT_MANIFEST.Formato(assetName)));       // In case asset not exists, sets error.
            }
        }

        /// <summary>
        /// Event handler for when the asset is loaded into the client manifest.
        /// </summary>
        /// <param name="loadedObject">SGAssetManifestScriptableObject to hold the asset loaded.</param>
        private void OnImageLoaded(SGAssetManifestScriptableObject loadedObject)
        {
            var bannerRef = loadedObject.Asset.Asset as F88SpriteReference;                                        // Asset to be loaded as texture sprite.
            
            if (bannerRef == null)
            {
                OnImageLoadError(new Exception(LOG_MISSING_SPRITE_FROM_LOADED_OBJECT.Formato(loadedObject.Asset.Asset.name))); // If null, returns error and shows debug log.
                return;
            }

            _buttonContentImageDefault.SetActive(false);
            _buttonContentImage.gameObject.SetActive(true);
            _buttonContentImage.texture = bannerRef.Texture;
            
            // The material is set on every load, so a slot that is available again clears the
            // greyscale from an earlier event.
            if (!SlotAvailable(_currentSlotEventData.SlotID))                                                      // In case event is a prmotion to slot not deployed on
            {                                                                                                      // app, applies grayscale color to image.
                _buttonContentImage.material = _greyScale;
            }
            else
            {
                _buttonContentImage.material = null;
            }

            // A success resets the retry count, so each event starts with the full number of
            // retries.
            _loadImageRetryCounter = 0;

            //  Changes the _animator speed to 1.
            _animator.speed = 1;
        }

        /// <summary>
        /// Error tracking in case the slot image fails to load.
        /// </summary>
        /// <param name="e">Exception triggered.</param>
        private void OnImageLoadError(Exception e)
        {
            //  Enables Crittercism error tracking.
            Client.Crittercism.CallLogHandledException(e);
            F88LoggingUtil.DebugLog(LOG_CLASS_NAME, "OnImageLoadError", LOG_FAILED_TO_LOAD_ASSET, null, "SlotEvents");

            // Because the check is <=, the fallback is tried up to three times (counter 0, 1, 2).
            // A failing fallback load calls this again, so the counter must bound the loop.
            if (Client.Assets.Manifest.HasClientAsset("SlotCircle_{0}".Formato(_currentSlotEventData.SlotID)) && _loadImageRetryCounter <= LOAD_IMAGE_MAX_RETRIES)  // In case of error try to restore image from assets manifest (bundle).
            {
                _loadImageRetryCounter++;
                SetupImage("SlotCircle_{0}".Formato(_currentSlotEventData.SlotID));
            }
            else                                                                                                        // In case image can´t be loaded from assets manifest (bundle).
            {
                // After retries run out the default circle is shown and the animator is started,
                // so a switch never stays frozen.
                _buttonContentImageDefault.gameObject.SetActive(true);                                                  // Shows the button without image, showing default circle.
                _buttonContentImage.gameObject.SetActive(false);
                _animator.speed = 1;
                _loadImageRetryCounter = 0;
            }
        }

        /// <summary>
        /// Configures the boosted state of the button.
        /// </summary>
        private void SetupBoostedMode()
        {
            _animator.SetBool(ANIMATOR_TRIGGER_BOOST_HASH, _currentSlotEventData.LobbyButtonIsBoosted);            // Changes boosted mode on button when switching an event.
        }

        /// <summary>
        /// Sets the text for the scrolling text label.
        /// </summary>
        private void SetupScrollText()
        {
            if (SlotAvailable(_currentSlotEventData.SlotID))                                                       // Verifies if event refers to a slot deployed on app.
            {
                _scrollTextLabel.text = _currentSlotEventData.TitleText;                                           // Title text available only from backend.
            }
            else
            {
                if(_model.UpdateData == null || _model.UpdateData.TitleText.IsNothing())                           // if event refers to slot not deployed it means user needs to update app.
                {                                                                                                  // If update data from backend is null or is nothing title text is shown as default; else shows title
                    _scrollTextLabel.text = DEFAULT_UPDATE_SCROLL_TEXT;                                            // text from pop-up. 
                }
                else
                {
                    _scrollTextLabel.text = _model.UpdateData.TitleText;
                }
            }
        }
        
        /// <summary>
        /// Update the progress bar in lobby for the current event mission status.
        /// </summary>
        private void UpdateProgress()
        {   
            // Tweens the fill from its current value to the task's progress over 0.5 s; an event
            // that is not locked shows full, as the slot widget does.
            DOTween.To(f => _progressFillImage.fillAmount = f, _progressFillImage.fillAmount, _currentSlotEventData.IsActiveTask ? (float)_currentSlotEventData.TaskProgress / (float)_currentSlotEventData.TaskTarget : 1f, 0.5f);           // Tweens the progress bar fill to the mission progress.
        }
        
        /// <summary>
        /// Verifies if slot provided has ever been deployed on client (iPhone, iPad, etc).
        /// </summary>
        /// <returns> Returns with status of availability (True or False).</returns>
        private bool SlotAvailable(int slotID) { return Client.Slots.IsSlotAvailable(slotID); }

        /// <summary>
        /// Use this for updates
        /// </summary>
        private void Update()
        {
            // With one or no events there is nothing to rotate, and no switch starts here.
            if (_slotsEventData == null || _slotsEventData.Length <= 1)                                                // If the slot events data for bottom bar is null or contains at most one slot event, method is finished.
                return;

            if (Time.realtimeSinceStartup <= _nextSwitchTime)                                                          // If the time is shorter than the one provided in the intervals configs, code is not processed.
                return;

            // The index wraps around, e.g. with 3 events it goes 0, 1, 2, 0.
            _currentEventIndex = (_currentEventIndex + 1) % _slotsEventData.Length;                                    // Increase the index for switching the slot event button.
            // While a switch is running SwitchEvent returns early, but the index has already
            // moved, so that event is skipped.
            SwitchEvent(_slotsEventData[_currentEventIndex]);                                                          // Switches to the following slot event in the data model for slot events that should be shown at the bottom bar.
        }

        /// <summary>
        /// To be triggered via an Animation CallEvent to notify other classes the button has been clicked.
        /// </summary>
        public void ButtonClickedEvent()
        {
            if (_buttonClickedEvent != null)
            {
                _buttonClickedEvent(_currentSlotEventData.SlotID);
            }
        }
        
        /// <summary>
        /// To be triggered via an Animation CallEvent to notify other classes the animation of the button being clicked has finished
        /// </summary>
        public void ExitAnimationFinished()
        {
            if (_animationCompleteEvent != null)
            {
                _animationCompleteEvent();
            }
        }

        /// <summary>
        /// Stops animator, allowing fade out fo animation on bottom bar
        /// </summary>
        private void SwitchEventImage()
        {
            // The animator is frozen partway through the switch until the new image loads or falls
            // back, so the animation does not go on with the old image.
            _animator.speed = 0;
            SetupImage(_currentSlotEventData.TaskImageAsset);
        }

        /// <summary>
        /// To be triggered via an Animation CallEvent to notify other classes the button is at the middle of the switch animation.
        /// </summary>
        private void SwitchEventUI()
        {
            SetupScrollText();
            SetupTimer();
            UpdateProgress();
            SetupBoostedMode();
        }

        /// <summary>
        /// To be triggered via an Animation CallEvent to notify other classes the animation of the switching animation on the button has finished.
        /// </summary>
        private void SwitchAnimationCompletedEvent()
        {
            _isSwitching = false;
        }
    }
}
