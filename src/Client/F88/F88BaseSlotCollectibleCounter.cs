/*
 * Manages the collectible counter widget shown during a slot game. Setup registers the counter
 * with the collectible manager, adds its prioritized widget to the layout controller, hooks
 * animator events that switch layout participation, subscribes to game events and hides the widget
 * at once. Initialize runs on slot load completion and is retried on milestone-claim responses. It
 * shows the counter only once collectibles are enabled, a texture exists, the lobby quest has
 * started and the widget is present. Unloading the slot or clearing data removes the widget and
 * destroys the object, whose OnDestroy drops the subscriptions.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using System.Collections.Generic;
namespace RENNOTIA.Client.F88
{
    public class F88BaseSlotCollectibleCounter : F88MonoBehaviour
    {
        #region Constants

        /// <summary>
        /// SetVisual appends the Immediate suffix to these, giving the four triggers Show,
        /// ShowImmediate, Hide and HideImmediate.
        /// </summary>
        private const string ANIMATOR_SHOW_TRIGGER = "Show";
        private const string ANIMATOR_HIDE_TRIGGER = "Hide";
        private const string ANIMATOR_IMMEDIATE_SUFFIX = "Immediate";


        private const string COLLECTIBLES_SLOT_WIGDET = "Collectibles";

        /// messages
        private const string COLLECTIBLE_TEXTURE_ERROR_MESSAGE = "Collectible texture is missing";
        private const string WIDGET_ERROR_MESSAGE = "Prioritized widget component not exsits on SlotCollectibleCounter";

        //Animator Event Keys
        private const string ANIMATOR_EVENT_IGNORE_LAYOUT = "IgnoreLayout";
        /// <summary>
        /// Names of the animator events registered in Setup; they toggle whether the layout system
        /// positions this widget.
        /// </summary>
        private const string ANIMATOR_EVENT_APPLY_LAYOUT = "ApplyLayout";

        #endregion

        #region Inspector Variables

        [SerializeField]
        private GameObject _collectibleSign;

        [SerializeField]
        protected RawImage _collectibleImage;

        [SerializeField]
        protected Countable _collectibleCounter;

        [SerializeField]
        protected RectTransform _collectibleDespawnPoint;

        [SerializeField]
        protected F88AnimatorController _animatorController;

        [SerializeField] protected LayoutElement _layoutElement;

        #endregion

        #region Member Variables

        /// <summary>
        /// Taken from a child in Setup; every SetVisual call, including the one at the end of
        /// Setup, needs it set.
        /// </summary>
        Animator _animator;

        /// <summary>
        /// Cached tween target; Vector2.zero marks it as not yet read.
        /// </summary>
        private Vector2 _screenPos;
        private Texture2D _collectibleTexture;
        private F88PrioritizedWidget _currentView;
        private LayoutController _layoutController;

        private bool _initialized;
        public bool Initialized { get { return _initialized; } }

        protected int _collectibleCount;
        protected int _collectibleTotal;

        #endregion

        #region Unity Methods

        protected virtual void Awake()
        {
            _collectibleCount = 0;
        }

        private void SetIgnoreLayout(string key)
        {
            // Unity's layout system skips an element with ignoreLayout set, so the animation can
            // move the widget freely. The key parameter only matches the callback signature
            // registered in Setup.
            _layoutElement.ignoreLayout = true;

        }

        private void SetApplyLayout(string key)
        {
            _layoutElement.ignoreLayout = false;
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Clears the initialized flag first, so popup events are ignored and quest events retry
        /// Initialize until it completes again.
        /// </summary>
        public void Setup()
        {
            _initialized = false;
            Client.CollectibleManager.SetSlotCounter(this);
            // Must be assigned before CreateView, which adds the widget to it.
            _layoutController = Client.FeatureControllers.LayoutController;
            CreateView();
            // Fetched before the SetVisual call below, which fires triggers on it.
            _animator = GetComponentInChildren<Animator>();
            _animatorController.Register(ANIMATOR_EVENT_IGNORE_LAYOUT, SetIgnoreLayout);
            _animatorController.Register(ANIMATOR_EVENT_APPLY_LAYOUT, SetApplyLayout);
            
            Client.Add<SlotGameState.LoadCompleted>(OnSlotLoadCompleted, uint.MaxValue);
            Client.Add<SlotGameState.UnloadStarted>(OnSlotUnloadStarted, uint.MaxValue);
            Client.Add<RestartGameState.ClearDataEvent>(OnClearDataEvent, uint.MaxValue);
            Client.Add<F88CompletedShowingPopupsEvent>(HandlePopupCompletedEvent, uint.MaxValue);
            Client.Add<F88MilestoneClaimResponse>(HandleQuestStartedResponseEvent, uint.MaxValue);

            // Starts hidden immediately; Initialize decides later whether to show it.
            SetVisual(false, true);

        }

        protected virtual void OnDestroy()
        {
            Client.Remove<SlotGameState.LoadCompleted>(OnSlotLoadCompleted);
            Client.Remove<SlotGameState.UnloadStarted>(OnSlotUnloadStarted);
            Client.Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
            Client.Remove<F88CompletedShowingPopupsEvent>(HandlePopupCompletedEvent);
            Client.Remove<F88MilestoneClaimResponse>(HandleQuestStartedResponseEvent);
            _animatorController.Unregister(ANIMATOR_EVENT_IGNORE_LAYOUT, SetIgnoreLayout);
            _animatorController.Unregister(ANIMATOR_EVENT_APPLY_LAYOUT, SetApplyLayout);
        }

        public virtual void SetupCounter(int current, int total)
        {
            _collectibleTotal = total;
            // Clamps the count to the total; for example, current 7 with total 5 stores 5.
            _collectibleCount = Mathf.Min(current, total);
            _collectibleCounter.UpdateCounter(_collectibleCount, _collectibleTotal);
        }

        protected void ToggleCounterSignVisibility(bool show)
        {
            _collectibleSign.SetActive(show);
        }

        public virtual void AddToCount()
        {
            // Increments without clamping. The sign hides once the count reaches or passes the
            // total; for example, 4 of 5 becomes 5 of 5 and the sign hides.
            _collectibleCount++;
            _collectibleCounter.UpdateNumber(_collectibleCount);
            if (_collectibleCount >= _collectibleTotal)
            {
                ToggleCounterSignVisibility(false);
            }

        }

        public Vector2 GetCollectibleTweenTarget()
        {
            // Reads the despawn point's world position on first use and caches it without z; a
            // point actually at (0,0) is read again on every call.
            if (_screenPos == Vector2.zero)
            {
                _screenPos = _collectibleDespawnPoint.transform.position;
            }

            return _screenPos;
        }

        public void Initialize()
        {
            // Each early return leaves _initialized false, so quest responses call Initialize
            // again; disabled collectibles are also animated hidden.
            if (!Client.CollectibleManager.IsCollectiblesEnabled())
            {
                SetVisual(false, false);

                return;
            }

            // The texture belongs to the collectible manager's current game.
            Texture2D collectibleTexture = Client.CollectibleManager.GetCollectibleTexture(Client.CollectibleManager.CurrentGameID);

            if (collectibleTexture == null)
            {
                Client.Crittercism.CallLogHandledException(new Exception(COLLECTIBLE_TEXTURE_ERROR_MESSAGE));
                return;
            }

            // Stored before the quest check, so a later SetVisual already has the texture.
            _collectibleTexture = collectibleTexture;
            // Stays hidden until the lobby quest starts. The claim-response handler calls
            // Initialize again while _initialized is still false.
            if (Client.LobbyManager.CurrentLobbyQuestStatus == F88LobbySubManager.CollectibleQuestStatus.NotStarted)
            {
                ///start quest not finished
                return;
            }

            if (_currentView == null)
            {
                Client.Crittercism.CallLogHandledException(new Exception(WIDGET_ERROR_MESSAGE));
                return;
            }
            SetVisual(true, false);

            _initialized = true;

        }

        public void SetVisual(bool show, bool immediate = false)
        {
            // All four triggers are reset first, so a trigger set by an earlier call and not yet
            // consumed cannot fire after this one.
            _animator.ResetTrigger(ANIMATOR_SHOW_TRIGGER);
            _animator.ResetTrigger(ANIMATOR_SHOW_TRIGGER + ANIMATOR_IMMEDIATE_SUFFIX);
            _animator.ResetTrigger(ANIMATOR_HIDE_TRIGGER);
            _animator.ResetTrigger(ANIMATOR_HIDE_TRIGGER + ANIMATOR_IMMEDIATE_SUFFIX);
            // Example: show false with immediate true sets the trigger "HideImmediate".
            String animatorState = show ? ANIMATOR_SHOW_TRIGGER : ANIMATOR_HIDE_TRIGGER;

            if (immediate)
            {
                animatorState += ANIMATOR_IMMEDIATE_SUFFIX;
            }

            // Reassigns the texture on every call; before Initialize stores one, this is null.
            _collectibleImage.texture = _collectibleTexture;
            _animator.SetTrigger(animatorState);

        }
        #endregion
        #region Client Broadcast Events

        private void HandleQuestStartedResponseEvent(F88MilestoneClaimResponse eventData)
        {
            // Before initialization, a claim response retries Initialize. Afterwards it re-shows
            // the counter only while no collectible has been counted and collectibles are enabled.
            if (!_initialized)
            {
                Initialize();
                return;
            }

            if (_collectibleCount == 0 && Client.CollectibleManager.IsCollectiblesEnabled())
            {
                SetVisual(true, false);
            }
        }

        private void HandlePopupCompletedEvent(F88CompletedShowingPopupsEvent arg)
        {
            // Ignored until Initialize has completed.
            if (!_initialized)
                return;

            SetVisual(true, false);
        }

        private void OnSlotLoadCompleted(SlotGameState.LoadCompleted eventData)
        {
            Initialize();
        }
        #endregion
        #region Widget Lifecycle

        private void CreateView()
        {
            if (_currentView == null)
            {
                // Looks for the widget on this same object only when none is cached yet.
                _currentView = base.gameObject.GetComponent<F88PrioritizedWidget>();
            }

            // Registered under the Collectibles key; the unload and clear-data handlers remove it
            // again.
            _layoutController.AddWidget(_currentView, COLLECTIBLES_SLOT_WIGDET);
        }

        protected virtual void OnSlotUnloadStarted(SlotGameState.UnloadStarted arg)
        {
            if (_currentView != null)
            {
                _layoutController.RemoveWidget(_currentView);
            }

            // The widget is removed from the layout controller first; destroying the object then
            // triggers OnDestroy, which unsubscribes from every event.
            Destroy(gameObject);
        }

        /// <summary>
        /// Same teardown as unloading a slot.
        /// </summary>
        protected virtual void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
        {
            if (_currentView != null)
            {
                _layoutController.RemoveWidget(_currentView);
            }

            Destroy(gameObject);
        }

        #endregion

        private string GetAnimationNameByCurrentLobby()
        {
            string returnString = string.Empty;

            switch (Client.LobbyManager.GetLobbyID())
            {
                case 1:
                    returnString = "Bird_Idle";

                    break;
                case 2:
                    returnString = "Crystal_Idle";
                    break;
                default:
                    break;
            }

            return returnString;
        }
    }
}
