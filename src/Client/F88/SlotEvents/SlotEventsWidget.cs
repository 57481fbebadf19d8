/*
 * Shows one slot event's mission widget: its title, task image, countdown, task progress and, for
 * bet-driven tasks, an estimate of progress that adds the current total bet. Setup binds the
 * widget to the data model and a slot ID, subscribes to progress updates and fills every element
 * from the model. The image load falls back to a slot-based asset and retries when it fails.
 * Animator events call the public handlers marked "receives event", which drive the exit callback,
 * click forwarding and the periodic wiggle.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88.SlotEvents
{

    public class SlotEventsWidget : F88MonoBehaviour
    {
        private const string LOG_IMAGE_NOT_EXIST_IN_CLIENT_EX = "[SlotEvents.Widget] Task image asset does not exist in client manifest {0}";
        private const string LOG_SPRITE_REF_NOT_EXIST_IN_LOADED_OBJECT_EX = "[SlotEvents.Widget] Sprite Reference missing from task image loaded object {0}";
        private const string LOG_CLASS_NAME = "SlotEventsWidget";
        private const string LOG_ERROR_CREATING_WIDGET_IMAGE = "Error_creating_widget_image";

        /// <summary>
        /// With the "&lt;=" test in OnImageLoadError, this allows three fallback attempts, at
        /// counter values 0, 1 and 2, before giving up.
        /// </summary>
        private const int LOAD_IMAGE_MAX_RETRIES = 2;

        #region Serialized Fields

        [Header("Components")]
        [SerializeField] private Animator _animator;
        [SerializeField] private CanvasGroup _canvasGroup;

        [Header("Graphic Elements")]
        [SerializeField] private Text _widgetTextLabel;

        [SerializeField]
        private RawImage _widgetContentImage;

        [SerializeField] private Text _timerTextLabel;

        [SerializeField] private Countable _estimateTextLabel;
        [SerializeField] private Countable _progressTextLabel;
        [SerializeField] private Image _progressFillImage;
        [SerializeField] private Image _estimateFillImage;
        [SerializeField] private Image _estimateBackPanel;

        #endregion

        #region Privates

        private ISlotEventsDataModel _model;
        private readonly int ANIMATOR_TRIGGER_EXIT_HASH = Animator.StringToHash("Exit");
        private readonly int ANIMATOR_TRIGGER_WIGGLE_HASH = Animator.StringToHash("Wiggle");
        private Action _animationCompleteEvent;
        private Action<int> _widgetClicked;
        /// <summary>
        /// Starts at 0, so the first CheckForWiggle call plays the wiggle at once.
        /// </summary>
        private float _nextWiggleTime = 0;
        private int _loadImageRetryCounter = 0;
        /// <summary>
        /// Kept so that OnDestroy can unregister the label callback.
        /// </summary>
        private string _timerToken;

        #endregion

        #region Properties
        public bool IsVisible { get; private set; }
        public bool IsLocked { get; private set; }
        public int SlotID { get; private set; }
        #endregion

        /// <summary>
        /// Must run before the other members are used. The model must hold data for slotID, because
        /// UpdateWidgetData reads its fields without a null check.
        /// </summary>
        public void Setup(ISlotEventsDataModel model, int slotID, Action<int> widgetClickedCallback)
        {
            _model = model;
            SlotID = slotID;
            _widgetClicked = widgetClickedCallback;

            RegisterEventHandlers();

            UpdateWidgetData();
        }

        private void RegisterEventHandlers()
        {
            _model.OnUnlockProgressUpdateEvent += HandleProgressUpdateEvent;
        }

        private void UnregisterEventHandlers()
        {
            _model.OnUnlockProgressUpdateEvent -= HandleProgressUpdateEvent;
        }

        private void OnDestroy()
        {
            UnregisterEventHandlers();
            // The token kept by SetupTimer is used, since by now the model may have dropped the
            // event or been disposed.
            if (_timerToken != null)
            {
                Client.TimerManager.UnregisterTimer(_timerToken, UpdateTimerLabel);
            }
        }

        /// <summary>
        /// The model raises this event for every slot, so updates for other slots are filtered out
        /// here.
        /// </summary>
        private void HandleProgressUpdateEvent(int slotID)
        {
            if (slotID != SlotID)
            {
                return;
            }

            UpdateProgress();
            UpdateEstimates();
        }

        public void SetVisibility(bool visible)
        {
            IsVisible = visible;
            // Only the alpha changes; whether the widget takes input is governed separately by
            // SetInputLocking.
            _canvasGroup.alpha = visible ? 1 : 0;
        }

        public void SetInputLocking(bool locked)
        {
            IsLocked = locked;
            _canvasGroup.interactable = !locked;
        }

        public void PlayExitAnimation(Action finishCallback)
        {
            // Only the latest callback is kept. ExitAnimationFinished calls it when the animation
            // reports that it has ended.
            _animationCompleteEvent = finishCallback;
            _animator.SetTrigger(ANIMATOR_TRIGGER_EXIT_HASH);
        }

        public void UpdateEstimates() // receives event
        {
            if (!_model.GetEventData(SlotID).BetDrivenTask)
            {
                return;
            }

            // Example: progress 600 plus a total bet of 100, over a target of 1000, gives 0.7. The
            // label then shows 70 and the fill is 0.66.
            var progress = (float)(_model.GetEventData(SlotID).TaskProgress + Client.Slots.Interface.TotalBet) / (float)_model.GetEventData(SlotID).TaskTarget;
            UpdateProgressUI(_estimateFillImage, _estimateTextLabel, progress);
        }

        public void UpdateWidgetData()
        {
            var modelData = _model.GetEventData(SlotID);

            SetEstimates(modelData.BetDrivenTask);

            SetupImage(modelData.TaskImageAsset);
            SetupTimer();

            UpdateProgress();
            UpdateEstimates();

            UpdateWidgetText();
        }

        private void SetEstimates(bool enable)
        {
            _estimateBackPanel.gameObject.SetActive(enable);
            _estimateFillImage.gameObject.SetActive(enable);
            _estimateTextLabel.gameObject.SetActive(enable);
        }

        private void SetupImage(string assetName)
        {
            // An empty asset name falls back to the slot's own circle asset, named from SlotID.
            if (assetName.IsNothing())
            {
                assetName = "SlotCircle_{0}".Formato(SlotID);
            }

            if (Client.Assets.Manifest.HasClientAsset(assetName))
            {
                Client.LoadAsset(assetName, OnImageLoaded, OnImageLoadError);
            }
            else
            {
                OnImageLoadError(new Exception(LOG_IMAGE_NOT_EXIST_IN_CLIENT_EX.Formato(assetName)));
            }
        }

        private void OnImageLoaded(SGAssetManifestScriptableObject loadedObject)
        { 
            // A loaded object that does not hold an F88SpriteReference is handled through the same
            // error path as a failed load.
            var spriteReference = loadedObject.Asset.Asset as F88SpriteReference;            

            if (spriteReference == null)
            {
                OnImageLoadError(new Exception(LOG_SPRITE_REF_NOT_EXIST_IN_LOADED_OBJECT_EX.Formato(loadedObject.Asset.Asset.name)));
                return;
            }

            _widgetContentImage.texture = spriteReference.Texture;
            // The counter resets on success, so a later failure starts again with the full number
            // of retries.
            _loadImageRetryCounter = 0;
        }

        private void OnImageLoadError(Exception e)
        {
            Client.Crittercism.CallLogHandledException(e);

            // Each retry loads the fallback asset. It happens only while that asset is in the
            // manifest and the counter is 2 or less. When the fallback itself is missing, the
            // first error ends the attempts.
            if (Client.Assets.Manifest.HasClientAsset("SlotCircle_{0}".Formato(SlotID)) && _loadImageRetryCounter <= LOAD_IMAGE_MAX_RETRIES)
            {
                ++_loadImageRetryCounter;
                F88LoggingUtil.DebugLog(LOG_CLASS_NAME, "OnImageLoadError", LOG_ERROR_CREATING_WIDGET_IMAGE, null, "SlotEvents");
                SetupImage("SlotCircle_{0}".Formato(SlotID));
            }
            else
            {
                _loadImageRetryCounter = 0;
            }
        }

        private void SetupTimer()
        {
            _timerToken = _model.GetEventData(SlotID).TimerToken;
            // Unregistering first keeps repeated UpdateWidgetData calls from registering the label
            // callback twice on the same timer.
            Client.TimerManager.UnregisterTimer(_timerToken, UpdateTimerLabel);
            Client.TimerManager.RegisterTimer(_timerToken, UpdateTimerLabel);
        }

        private void UpdateTimerLabel(string token, string time)
        {
            _timerTextLabel.text = time;
        }

        private void UpdateProgress()
        {
            var modelData = _model.GetEventData(SlotID);
            var progress = (float)modelData.TaskProgress / (float)modelData.TaskTarget;
            // Once the status is no longer "Locked", the bar shows full. For example, progress 30
            // of 120 shows 25% while locked, and 100% once unlocked.
            UpdateProgressUI(_progressFillImage, _progressTextLabel, modelData.Status == "Locked" ? progress : 1.0f);
        }

        private void UpdateProgressUI(Image image, Countable label, float progress)
        {
            // The label shows the clamped fraction as a whole percent, truncated. The fill is
            // mapped into 0.1 to 0.9: for example, 0 gives 0.1, 0.5 gives 0.5 and 1 gives 0.9.
            progress = Mathf.Clamp01(progress);
            label.UpdateNumber((int)(progress * 100), -1.0f);

            progress = progress * 0.8f + 0.1f;
            image.fillAmount = progress;
        }

        private void UpdateWidgetText()
        {
            _widgetTextLabel.text = _model.GetEventData(SlotID).TitleText;
        }

        public void WigdetClickedEvent() // receives event
        {
            if (_widgetClicked != null)
            {
                _widgetClicked(SlotID);
            }
        }

        public void ExitAnimationFinished() // receives event
        {
            if (_animationCompleteEvent != null)
            {
                _animationCompleteEvent();
            }
        }

        public void CheckForWiggle() // receives event
        {
            if (_model == null)
            {
                return;
            }
             
            // realtimeSinceStartup is not affected by Time.timeScale, so the wiggle interval holds
            // even while game time is paused or scaled.
            if (Time.realtimeSinceStartup < _nextWiggleTime)
            {
                return;
            }

            _animator.SetTrigger(ANIMATOR_TRIGGER_WIGGLE_HASH);
            // After a wiggle, further calls do nothing until SlotWigdetIdleInterval seconds have
            // passed.
            _nextWiggleTime = Time.realtimeSinceStartup + _model.SlotWigdetIdleInterval;
        }

    }
}
