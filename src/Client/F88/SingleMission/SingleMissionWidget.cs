/*
 * Displays the active mission and plays its lifecycle animations. Setup subscribes the widget to a
 * data model's events. Each mission event sets an animator trigger and stores the caller's
 * callback, which AnimationFinished, called from the animation, runs once, so the model's caller
 * waits for the animation to end. UpdateWidgetData loads the mission image with one fallback,
 * re-registers the countdown timer, and redraws progress, estimates and tooltip text. The tooltip
 * counts as open while its timer coroutine reference is set; clicks, the show event, the timeout
 * and paychart changes open or close it through that reference.
 */
using UnityEngine;
using System;
using UnityEngine.Events;
using System.Collections;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88.SingleMission
{
    public class SingleMissionWidget : F88MonoBehaviour
    {
        #region Properties
        /// <summary>
        /// Raised from WidgetClickedEvent before the tooltip is toggled.
        /// </summary>
        public event Action WidgetClicked;

        //read only
        public string AssetName { get { return name; } }

        //controlled visibility
        public bool IsVisible { get; private set; }
        /// <summary>
        /// Mirrors the canvas group's interactable flag, inverted.
        /// </summary>
        public bool IsLocked { get; private set; }
        #endregion Properties

        #region Components
        [Header("Components")]
        [SerializeField] private Animator _animator = null;
        [SerializeField] private CanvasGroup _canvasGroup = null;
        [SerializeField] private Button _tooltipButton = null;
        #endregion Components

        #region Text Labels
        [Header("Text Labels")]
        [SerializeField] private Countable _progressTextLabel = null;
        [SerializeField] private Countable _estimateTextLabel = null;
        [SerializeField] private Text _timerTextLabel = null;
        [SerializeField] private Text _tooltipTitleTextLabel = null;
        [SerializeField] private Text _tooltipTextTextLabel = null;
        [SerializeField] private Countable _rewardTextLabel = null;
        #endregion Text Labels

        #region Graphics
        [Header("Graphic Elements")]
        [SerializeField] private Image _progressFillImage = null;
        [SerializeField] private Image _estimateFillImage = null;
        [SerializeField] private RawImage _missionContentImage = null;
        [SerializeField] private Image _estimateBackPanel = null;
        #endregion Graphics

        #region Private Variables
        private ISingleMissionDataModel _model = null;
        /// <summary>
        /// Callback stored by a mission handler until its animation ends. AnimationFinished runs it
        /// and clears it, and a later mission event replaces any pending one.
        /// </summary>
        private Action _animationCompleteEvent = null;
        /// <summary>
        /// Set while the tooltip is open and cleared by CloseTooltip. HandleShowTooltipEvent and
        /// WidgetClickedEvent use it as the open flag.
        /// </summary>
        private Coroutine _tooltipTimerCoroutine = null;
        /// <summary>
        /// Earliest realtimeSinceStartup value, in seconds, at which the next idle wiggle may play.
        /// </summary>
        private float _nextWiggleTime = 0f;
        /// <summary>
        /// Limits each refresh to one fallback image load.
        /// </summary>
        private bool _imageFallbackRequested = false;
        #endregion Private Variables

        #region ANIMATOR STATES
        private const string ANIMATOR_TRIGGER_ENTER = "enter";
        private const string ANIMATOR_TRIGGER_EXIT = "exit";
        private const string ANIMATOR_TRIGGER_SWITCH = "switch";
        private const string ANIMATOR_TRIGGER_OPEN_TOOLTIP = "open_tooltip";
        private const string ANIMATOR_TRIGGER_CLOSE_TOOLTIP = "close_tooltip";
        private const string ANIMATOR_TRIGGER_COMPLETE = "complete";
        private const string ANIMATOR_TRIGGER_WIGGLE = "wiggle";
        #endregion ANIMATOR_STATES

        #region MISC CONSTANTS
        private const string FORMAT_IMAGE_ASSET = "SingleMission_{0}";
        private const string TEXT_TIMER_COMPLETED = "COMPLETED";
        #endregion MISC CONSTANTS

        #region Setup/Teardown
        public void Setup(ISingleMissionDataModel model)
        {
            _model = model;
            RegisterEventHandlers();
        }

        private void OnDestroy()
        {
            UnregisterEventHandlers();
            // OnDestroy reads _model, so Setup must have run before the widget is destroyed.
            Client.TimerManager.UnregisterTimer(_model.TimerToken, UpdateTimerLabel);
            if (_tooltipTimerCoroutine != null)
                StopCoroutine(_tooltipTimerCoroutine);
        }
        #endregion Setup/Teardown

        #region Event Handlers
        private void RegisterEventHandlers()
        {
            _model.NewMissionEvent += HandleNewMissionEvent;
            _model.ProgressUpdateEvent += HandleMissionProgressEvent;
            _model.MissionCompletedEvent += HandleMissionCompletedEvent;
            _model.MissionEndedEvent += HandleMissionEndedEvent;
            _model.MissionSwitchEvent += HandleMissionSwitchEvent;
            _model.ShowTooltipEvent += HandleShowTooltipEvent;
            _model.ShowEstimatesEvent += OnSetEstimates;
            _model.UpdateEstimatesEvent += UpdateEstimates;
            Client.Slots.Interface.OnIsViewingPaychartsUpdated.AddListener(HandleSlotPaychartsEnter);
        }

        private void UnregisterEventHandlers()
        {
            _model.NewMissionEvent -= HandleNewMissionEvent;
            _model.ProgressUpdateEvent -= HandleMissionProgressEvent;
            _model.MissionCompletedEvent -= HandleMissionCompletedEvent;
            _model.MissionEndedEvent -= HandleMissionEndedEvent;
            _model.MissionSwitchEvent -= HandleMissionSwitchEvent;
            _model.ShowTooltipEvent -= HandleShowTooltipEvent;
            _model.ShowEstimatesEvent -= OnSetEstimates;
            _model.UpdateEstimatesEvent -= UpdateEstimates;
            Client.Slots.Interface.OnIsViewingPaychartsUpdated.RemoveListener(HandleSlotPaychartsEnter);
        }
        #endregion Event Handlers

        #region Public API
        // methods
        public void SetVisibility(bool visible)
        {
            IsVisible = visible;
            // Only alpha changes here; input stays governed by SetInputLocking.
            _canvasGroup.alpha = visible ? 1 : 0;
        }

        public void SetInputLocking(bool locked)
        {
            IsLocked = locked;
            _canvasGroup.interactable = !locked;
        }

        public void UpdateWidgetData()
        {
            // Estimates are visible only for a bet-driven mission while a slot is the current
            // state.
            SetEstimates(_model.BetDrivenMission && Client.IsCurrentState(eGameState.Slot));
            // Cleared before loading, so every refresh again allows one fallback.
            _imageFallbackRequested = false;
            SetupImage(_model.ImageAsset);
            SetupTimer();
            UpdateProgress();
            UpdateEstimates();
            UpdateTooltip();
        }

        public void CheckForWiggle()
        {
            if (!Client.IsCurrentState(eGameState.Slot))
                return;
            if (_model == null)
                return;
            // Example: with an interval of 30 and a wiggle at 100 s, nothing plays again until 130
            // s.
            if (Time.realtimeSinceStartup < _nextWiggleTime)
                return;
            _animator.SetTrigger(ANIMATOR_TRIGGER_WIGGLE);
            _nextWiggleTime = Time.realtimeSinceStartup + _model.ConfigData.WidgetIdleAnimationInterval;
        }
        #endregion Public API

        #region Animation Callbacks
        public void WidgetClickedEvent()
        {
            // The button stays disabled until StartedTooltipAnimation or FinishedTooltipAnimation
            // re-enables it, so a click cannot retrigger while the tooltip animates.
            if (_tooltipButton != null)
                _tooltipButton.interactable = false;

            if (WidgetClicked != null)
                WidgetClicked();
            // A click toggles the tooltip: it closes an open tooltip, otherwise it asks the
            // animator to open one.
            if (_tooltipTimerCoroutine != null)
            {
                CloseTooltip();
                return;
            }
            HandleShowTooltipEvent();
        }

        public void StartedTooltipAnimation()
        {
            if (_tooltipButton != null)
                _tooltipButton.interactable = true;
            // Restarts the timeout on every open animation, replacing any timer still running.
            if (_tooltipTimerCoroutine != null)
                StopCoroutine(_tooltipTimerCoroutine);
            _tooltipTimerCoroutine = StartCoroutine(TooltipShowTimer(_model.ConfigData.TooltipShowTime));
        }

        public void AnimationFinished()
        {
            if (_animationCompleteEvent != null)
                _animationCompleteEvent();
            // Cleared after the call, so one animation runs a callback at most once.
            _animationCompleteEvent = null;
        }

        public void FinishedTooltipAnimation()
        {
            if (_tooltipButton != null)
                _tooltipButton.interactable = true;
        }

        public void UpdateDataWhileSwitching()
        {
            // Refreshes the widget from the model, which SwitchMission has already updated.
            UpdateWidgetData();
        }
        #endregion Animation Callbacks

        #region Mission Callbacks
        private void HandleNewMissionEvent(Action finishedCallback)
        {
            // No animation is involved, so the callback runs immediately after the refresh.
            UpdateWidgetData();
            if (finishedCallback != null) finishedCallback();
        }

        private void HandleMissionProgressEvent(Action finishedCallback)
        {
            UpdateProgress();
            UpdateEstimates();

            if (finishedCallback != null) finishedCallback();
        }

        private void HandleMissionCompletedEvent(Action finishedCallback)
        {
            // Only coin rewards are animated. For an empty array or another reward type, a
            // breadcrumb is logged and the callback runs at once without the complete animation.
            if (_model.MissionRewards == null || _model.MissionRewards.Length <= 0)
            {
                var msg = "[SingleMission] Mission rewards array is empty, not showing reward";
                Client.Crittercism.CallLeaveBreadcrumb(msg, eActionSourceType.Service);
                if (finishedCallback != null) finishedCallback();
                return;
            }

            if (_model.MissionRewards[0].RewardType != "get_coins")
            {
                var msg = string.Format("[SingleMission] Mission rewards is not get_coins but {0}, not showing reward", _model.MissionRewards[0].RewardType);
                Client.Crittercism.CallLeaveBreadcrumb(msg, eActionSourceType.Service);
                if (finishedCallback != null) finishedCallback();
                return;
            }
            // Stops the countdown before writing the completed text, so a timer tick cannot
            // overwrite it.
            Client.TimerManager.UnregisterTimer(_model.TimerToken, UpdateTimerLabel);
            _timerTextLabel.text = TEXT_TIMER_COMPLETED;

            _rewardTextLabel.UpdateNumber(_model.MissionRewards[0].AmountNoCents, -1f);
            _animator.SetTrigger(ANIMATOR_TRIGGER_COMPLETE);
            // The callback waits for AnimationFinished at the end of the complete animation.
            _animationCompleteEvent = finishedCallback;
        }

        private void HandleMissionEndedEvent(Action finishedCallback)
        {
            _animator.SetTrigger(ANIMATOR_TRIGGER_EXIT);
            _animationCompleteEvent = finishedCallback;
        }

        private void HandleMissionSwitchEvent(Action finishedCallback)
        {
            _animator.SetTrigger(ANIMATOR_TRIGGER_SWITCH);
            _animationCompleteEvent = finishedCallback;
        }
        #endregion Mission Callbacks

        #region Event Callbacks
        private void OnSetEstimates(bool show)
        {
            SetEstimates(show);
            UpdateEstimates();
        }

        private void UpdateTimerLabel(string token, string time)
        {
            _timerTextLabel.text = time;
        }

        private void HandleShowTooltipEvent()
        {
            // Ignored while the tooltip is open, so repeated triggers do not replay the open
            // animation.
            if (_tooltipTimerCoroutine != null)
                return;
            _animator.SetTrigger(ANIMATOR_TRIGGER_OPEN_TOOLTIP);
        }

        private void HandleSlotPaychartsEnter(bool notUsed)
        {
            // Any change in paychart viewing closes the tooltip; the flag value is ignored.
            CloseTooltip();
        }

        private IEnumerator TooltipShowTimer(float timeout)
        {
            yield return new WaitForSeconds(timeout);
            // Checks the reference after the wait in case the tooltip was closed another way
            // meanwhile.
            if (_tooltipTimerCoroutine == null)
                yield break;
            CloseTooltip();
        }

        private void CloseTooltip()
        {
            // Does nothing when closed, so the close trigger fires only for an open tooltip;
            // clearing the reference marks it closed.
            if (_tooltipTimerCoroutine == null)
                return;
            _animator.SetTrigger(ANIMATOR_TRIGGER_CLOSE_TOOLTIP);
            StopCoroutine(_tooltipTimerCoroutine);
            _tooltipTimerCoroutine = null;
        }
        #endregion Event Callbacks

        #region Update Contents
        private void UpdateProgress()
        {
            // Example: progress 30 of target 120 gives 0.25, so the label shows 25.
            var ratio = (float)_model.MissionProgress / (float)_model.MissionTarget;
            ratio = Mathf.Clamp01(ratio);

            _progressTextLabel.UpdateNumber((int)(ratio * 100), -1);

            // The fill is mapped from 0..1 to 0.1..0.9, so 0.25 becomes a fill of 0.3.
            ratio = ratio * 0.8f + 0.1f;
            _progressFillImage.fillAmount = ratio;
        }

        private void UpdateTooltip()
        {
            _tooltipTextTextLabel.text = _model.TooltipText;
            _tooltipTitleTextLabel.text = _model.TooltipTitle.ToUpper();
        }

        private void UpdateEstimates()
        {
            // Estimates apply only to bet-driven missions; other missions leave the estimate
            // elements untouched.
            if (!_model.BetDrivenMission) return;

            // Projects progress after one more bet at the current total. Example: progress 30, bet
            // 10, target 120 gives 0.333, a label of 33 and a fill of about 0.367.
            var ratio = (float)(_model.MissionProgress + _model.CurrentBet) / (float)_model.MissionTarget;
            ratio = Mathf.Clamp01(ratio);

            _estimateTextLabel.UpdateNumber((int)(ratio * 100), -1);

            ratio = ratio * 0.8f + 0.1f;
            _estimateFillImage.fillAmount = ratio;
        }

        private void SetupImage(string assetName)
        {
            // The asset name is built from the given name by FORMAT_IMAGE_ASSET; failures go to
            // OnImageLoadError, which may retry once with MissionType.
            Client.LoadAsset(
                string.Format(FORMAT_IMAGE_ASSET, assetName), 
                OnImageLoaded, 
                OnImageLoadError
            );
        }

        private void OnImageLoaded(SGAssetManifestScriptableObject loadedObject)
        {
            var sprite = loadedObject.Asset.Asset as F88SpriteReference;
            // A loaded object without a sprite reference is treated as a load failure, so the
            // fallback path still applies.
            if (sprite == null)
            {
                OnImageLoadError(new Exception("Sprite Reference missing from loaded object " + loadedObject.name));
                return;
            }
            _missionContentImage.texture = sprite.Texture;
        }

        /// <summary>
        /// Falls back to the asset named after MissionType. If that one fails as well, no further
        /// load is made.
        /// </summary>
        private void OnImageLoadError(Exception e)
        {
            Client.Crittercism.CallLogHandledException(e);
            if (_imageFallbackRequested)
                return;
            _imageFallbackRequested = true;
            SetupImage(_model.MissionType);
        }

        private void SetupTimer()
        {
            // Unregistering first keeps repeated refreshes from leaving an earlier registration of
            // this handler for the same token.
            Client.TimerManager.UnregisterTimer(_model.TimerToken, UpdateTimerLabel);
            Client.TimerManager.RegisterTimer(_model.TimerToken, UpdateTimerLabel);
        }

        private void SetEstimates(bool enable)
        {
            // The back panel, fill and label are toggled together so the estimate never shows
            // partly.
            _estimateBackPanel.gameObject.SetActive(enable);
            _estimateFillImage.gameObject.SetActive(enable);
            _estimateTextLabel.gameObject.SetActive(enable);
        }
        #endregion Update Contents
    }
}
