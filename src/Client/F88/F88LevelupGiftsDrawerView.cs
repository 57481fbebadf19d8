/*
 * Runs the level-up gifts drawer: a track that shows a fixed-size window of gifts, one per chest
 * view, a player level marker placed between them, and a drawer opened and closed by animator
 * triggers. Setup registers the countdown timer and builds the window from the first unclaimed
 * gift; UpdateGiftStatus and UpdatePlayerLevel then keep the chests and the marker current. When
 * every visible chest is claimed, the drawer closes and plays a transition, and TransitionSet
 * rebuilds the window on the next set. A set transition or destruction requested while a chest
 * animation plays is held in _giftAnimationEnded until a chest reports that its animation has
 * finished.
 */
using Jacovone;
using Newtonsoft.Json.Utilities;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
    public class F88LevelupGiftsDrawerView : F88MonoBehaviour, IF88LevelupGiftsView
    {
        [SerializeField] private Text _timerLabel;

        [SerializeField] private Transform _playerLabelForground;
        [SerializeField] private Transform _playerLabelBackground;
        [SerializeField] private Text _playerLevelLabelForground;
        [SerializeField] private Text _playerLevelLabelBackground;

        [SerializeField] private GameObject _pathStartPosition;
        [SerializeField] private GameObject _pathEndPosition;

        /// <summary>
        /// These are the chest views in track order. The array length is the window size, and chest
        /// i shows GiftData[_currentVisibleGiftSetIndex + i].
        /// </summary>
        [SerializeField] private F88LevelupGiftsChestView[] _giftViews;

        [SerializeField] private CanvasGroup _drawerCanvasGroup;

        [SerializeField] private PathMagic _giftParticles;
        [SerializeField] private ParticleSystem _giftSparks;

        public int CurrentPlayerLevel { get { return (int)Client.F88Player.Level.Value; } }
        public int VisibleGiftSetSize { get { return _giftViews.Length; } }
        public F88LevelupGiftData[] GiftData { get { return Client.FeatureControllers.LevelupGifts.FeatureSet.Gifts; } }

        private Animator _animator;
        private readonly int ANIMATOR_TRIGGER_OPEN_DRAWER = Animator.StringToHash("drawer_open");
        private readonly int ANIMATOR_TRIGGER_CLOSE_DRAWER = Animator.StringToHash("drawer_close");
        private readonly int ANIMATOR_TRIGGER_GIFT_TRANSITION = Animator.StringToHash("gift_transition");
        private readonly int ANIMATOR_BOOL_CLAIM_GLOW = Animator.StringToHash("show_glow");

        private UnityAction<F88LevelupGiftData> _giftClaimCallback;

        private bool _isDrawerOpen;
        private bool _isDrawerLocked;
        private bool _isPlayingGiftAnimation;

        /// <summary>
        /// Holds at most one deferred action, which runs when a chest reports that its animation
        /// ended. A later deferral replaces an earlier one.
        /// </summary>
        private UnityAction _giftAnimationEnded;

        /// <summary>
        /// This is the index in GiftData of the first visible gift. After SetupGiftViews it is a
        /// multiple of VisibleGiftSetSize.
        /// </summary>
        private int _currentVisibleGiftSetIndex;

        private F88LevelupGiftsAnalytics _analytics;

        public void Setup(string timerToken, UnityAction<F88LevelupGiftData> giftClaimCallback, F88LevelupGiftsAnalytics analytics)
        {
            _isDrawerOpen = false;
            _isDrawerLocked = false;

            _giftClaimCallback = giftClaimCallback;

            Client.TimerManager.RegisterTimer(timerToken, OnTimerUpdate);

            _animator = GetComponent<Animator>();
            _analytics = analytics;

            SetupGiftViews(GiftData);
        }

        public void UpdateGiftStatus(F88LevelupGiftData giftData)
        {
            var newGiftIndex = GiftData.IndexOf(giftData);

            if (newGiftIndex < 0) // theoretically shouldn't happen
                return;

            if (newGiftIndex < _currentVisibleGiftSetIndex || newGiftIndex >= _currentVisibleGiftSetIndex + _giftViews.Length) // Shouldn't happen either but if we get response in the middle of a transition and index got reassigned
                return;

            // Maps the gift's index in GiftData to its chest slot. For example, a window start of
            // 3 and gift index 4 give chest 1.
            var giftView = _giftViews[newGiftIndex - _currentVisibleGiftSetIndex];
            giftView.UpdateState(giftData.State);

            // The chest's state is stored before this check, so the updated chest is counted. When
            // the whole window is claimed, the view update is skipped, because the set transition
            // replaces these chests.
            if (AreAllGiftViewsClaimed())
            {
                // The "indicator_update" close event is sent only when gifts beyond this window
                // are still unclaimed.
                if (!AreAllGiftsClaimed())
                    _analytics.SendViewIndicatorClosedEvent("indicator_update");

                StartTransitionToNewSet();
            }
            else
            {
                giftView.UpdateView(giftData.State);
            }

            if (AreAnyVisibleGiftsOpen())
            {
                SetGlowIndicator(true);
                // Sorting goes behind character when drawer closes
                SetPlayerLabelSortingForground(false);
            }
        }

        public void UpdatePlayerLevel(int level)
        {
            SetPlayerLabelLevel(level);

            var position = -1f;

            // default values are start/end of the track
            var leftLevel = -1;
            var rightLevel = -1;
            var leftPosition = -1f;
            var rightPosition = -1f;

            int steps;

            // which two gifts are pawn placed between?
            int giftViewIndex = -1;
            // Finds the first visible gift whose unlock level is above the given level. The marker
            // sits just to the left of that gift.
            for (int i = 0; i < _giftViews.Length; i++)
            {
                if (GiftData[_currentVisibleGiftSetIndex + i].UnlockLevel > level)
                {
                    giftViewIndex = i;
                    break;
                }
            }

            // player is above full set
            if (giftViewIndex < 0)
            {
                // Past the last visible gift, the segment runs to the path end and is treated as
                // spanning VisibleGiftSetSize levels. For example, a last unlock level of 30 with
                // 3 chests gives a right level of 33, split into 2 steps.
                leftLevel = GiftData[_currentVisibleGiftSetIndex + VisibleGiftSetSize - 1].UnlockLevel;
                leftPosition = _giftViews[VisibleGiftSetSize - 1].transform.position.x;
                rightLevel = leftLevel + VisibleGiftSetSize;
                rightPosition = _pathEndPosition.transform.position.x;
                steps = 2;
            }
            // player is between start and first gift
            else if (giftViewIndex == 0)
            {
                rightLevel = GiftData[_currentVisibleGiftSetIndex].UnlockLevel;
                rightPosition = _giftViews[0].transform.position.x;

                // For the first window, the left level is the feature's starting level. Otherwise
                // it is the last gift of the previous window; that chest is not shown, so the path
                // start stands in for its position.
                leftLevel = _currentVisibleGiftSetIndex > 0 ? GiftData[_currentVisibleGiftSetIndex - 1].UnlockLevel :
                                                              Client.FeatureControllers.LevelupGifts.PlayerStartingLevel;
                leftPosition = _pathStartPosition.transform.position.x;
                steps = 4;
            }
            // other position on track
            else
            {
                leftLevel = GiftData[_currentVisibleGiftSetIndex + giftViewIndex - 1].UnlockLevel;
                leftPosition = _giftViews[giftViewIndex - 1].transform.position.x;

                rightLevel = GiftData[_currentVisibleGiftSetIndex + giftViewIndex].UnlockLevel;
                rightPosition = _giftViews[giftViewIndex].transform.position.x;
                // Between two visible chests, the segment is split into 5 steps.
                steps = 5;
            }

            // GetPawnPositionOnTrack reads CurrentPlayerLevel, not the level argument, when it
            // computes the fraction along the segment.
            position = GetPawnPositionOnTrack(leftPosition, rightPosition, leftLevel, rightLevel, steps);
            SetPlayerLabelPosition(position);
        }

        /// <summary>
        /// Locks the gift interface to prevent opening the drawer and to disable enter/exit animations.
        /// Should be called together with segmentInterrupted event from Client 
        /// </summary>
        public void LockInterface()
        {
            // The drawer is closed before the lock is set. CloseDrawer does not check the lock,
            // and OpenDrawer refuses to open while it is locked.
            CloseDrawer();
            _isDrawerLocked = true;
        }

        public void UnlockInterface()
        {
            _isDrawerLocked = false;
        }

        public void ToggleVisibility(bool show)
        {
            if (_drawerCanvasGroup == null)
                return;

            // The drawer is closed both when showing and when hiding, so the drawer is always
            // closed after a visibility change.
            CloseDrawer();

            _drawerCanvasGroup.alpha = show ? 1f : 0f;
            _drawerCanvasGroup.interactable = show;
        }

        public void DestroySelf()
        {
            // Destruction waits for the running chest animation; OnGiftAnimationPlaying(false)
            // calls this method again once it ends.
            if (_isPlayingGiftAnimation)
            {
                _giftAnimationEnded = DestroySelf;
                return;
            }

            _giftAnimationEnded = null;
            Destroy(gameObject);
        }

        public F88PrioritizedWidget GetPrioritizedWidget()
        {
            return transform.GetComponent<F88PrioritizedWidget>();
        }

        public void ActivateGiftParticles()
        {
            _giftParticles.Play();
            _giftSparks.gameObject.SetActive(true);
        }

        public void DeactivateGiftParticles()
        {
            _giftParticles.Stop();
            _giftSparks.gameObject.SetActive(false);
        }

        public void LabelClicked()
        {
            if (_isDrawerOpen)
                CloseDrawer();
            else // if drawer is closed 
                OpenDrawer();
        }

        public void TransitionSet()
        {
            // Rebuilds the window from the first unclaimed gift, then places the marker within the
            // new set.
            SetupGiftViews(GiftData);
            UpdatePlayerLevel(CurrentPlayerLevel);
        }

        private void OnGiftClaim(int giftIndex)
        {
            if (_giftClaimCallback != null)
                _giftClaimCallback(GiftData[_currentVisibleGiftSetIndex + giftIndex]);
        }

        private void OnGiftAnimationPlaying(bool playing)
        {
            _isPlayingGiftAnimation = playing;

            // While any visible gift is open, the marker stays behind the character. Otherwise it
            // moves behind during chest animations and returns to the front when they end.
            if (!AreAnyVisibleGiftsOpen())
                SetPlayerLabelSortingForground(!playing);

            // specific case when last gift from a set is clicked and panel tries to transition before this is called
            if (!playing && _giftAnimationEnded != null)
                _giftAnimationEnded();
        }

        private void OnTimerUpdate(string token, string time)
        {
            _timerLabel.text = time;
        }


        private void SetPlayerLabelSortingForground(bool forground)
        {
            _playerLabelForground.gameObject.SetActive(forground);
            _playerLabelBackground.gameObject.SetActive(!forground);
        }


        private bool AreAllGiftViewsClaimed()
        {
            // all views are already claimed or feature is downloaded as all claimed
            return _giftViews.All((F88LevelupGiftsChestView gift) =>
            {
                return gift.CurrentState == "claimed";
            });
        }

        private bool AreAllGiftsClaimed()
        {
            return GiftData.All((F88LevelupGiftData gift) =>
            {
                return gift.State == "claimed";
            });
        }

        private void StartTransitionToNewSet()
        {
            // A transition requested during a chest animation is stored and retried when the
            // animation ends, so the claim animation can finish first.
            if (_isPlayingGiftAnimation)
            {
                _giftAnimationEnded = StartTransitionToNewSet;
                return;
            }

            _giftAnimationEnded = null;
            _isDrawerOpen = false;

            // The flag is cleared here rather than through CloseDrawer, so the "bar_closed"
            // analytics event is not sent. The close and transition triggers are then set
            // together.
            _animator.SetTrigger(ANIMATOR_TRIGGER_CLOSE_DRAWER);
            _animator.SetTrigger(ANIMATOR_TRIGGER_GIFT_TRANSITION);
        }

        private bool AreAnyVisibleGiftsOpen()
        {
            return _giftViews.Any((F88LevelupGiftsChestView gift) =>
            {
                return gift.CurrentState == "open";
            });
        }

        private void SetGlowIndicator(bool enable)
        {
            // The glow is turned on only while the drawer is closed; turning it off always goes
            // through.
            if (enable && _isDrawerOpen)
                return;

            _animator.SetBool(ANIMATOR_BOOL_CLAIM_GLOW, enable);
        }

        private void SetPlayerLabelPosition(float newX)
        {
            _playerLabelForground.SetX(newX);
            _playerLabelBackground.SetX(newX);
        }

        private void SetPlayerLabelLevel(int level)
        {
            _playerLevelLabelForground.text = level.ToString();
            _playerLevelLabelBackground.text = level.ToString();
        }

        private void SetupGiftViews(F88LevelupGiftData[] giftsData)
        {
            _currentVisibleGiftSetIndex = -1;
            for (int i = 0; i < giftsData.Length; i++)
            {
                if (giftsData[i].State != "claimed")
                {
                    // Rounds down to the start of the window that holds the first unclaimed gift.
                    // For example, a window size of 3 and a first unclaimed index of 4 give start
                    // 3, which shows gifts 3 to 5. GiftData must hold a full window from that
                    // start, or the setup loop reads past its end.
                    _currentVisibleGiftSetIndex= (i / VisibleGiftSetSize) * VisibleGiftSetSize;
                    break;
                }
            }

            if (_currentVisibleGiftSetIndex == -1)
                throw new ArgumentException("[LevelupGifts] Got fully claimed set in feature");

            for (int i = 0; i < _giftViews.Length; i++)
            {
                _giftViews[i].Setup(giftsData[_currentVisibleGiftSetIndex + i], OnGiftClaim, OnGiftAnimationPlaying, _analytics);
            }

            if (AreAnyVisibleGiftsOpen())
            {
                SetGlowIndicator(true);
                SetPlayerLabelSortingForground(false);
            }
        }

        private void OpenDrawer()
        {
            if (_isDrawerOpen || _isDrawerLocked)
                return;

            _isDrawerOpen = true;

            _animator.SetTrigger(ANIMATOR_TRIGGER_OPEN_DRAWER);
            SetGlowIndicator(false);

            _analytics.SendViewIndicatorOpenedEvent();
        }

        private void CloseDrawer()
        {
            if (!_isDrawerOpen)
                return;

            // The event is sent only for an actual close, because a closed drawer returns above.
            _analytics.SendViewIndicatorClosedEvent("bar_closed");

            _isDrawerOpen = false;

            _animator.SetTrigger(ANIMATOR_TRIGGER_CLOSE_DRAWER);
            // After closing, the glow comes back only if some visible gift is open.
            SetGlowIndicator(AreAnyVisibleGiftsOpen());
        }


        private float GetPawnPositionOnTrack(float firstPosition, float lastPosition, int firstLevel, int lastLevel, int numberOfSteps)
        {
            // InverseLerp clamps the level to 0..1, and the floor snaps the marker to one of
            // numberOfSteps + 1 points. For example, levels 10 to 20 at x 0 to 100 with 5 steps
            // and level 15 give 0.5, floor(2.5) = 2, and x = 40.
            float lerpInput = Mathf.InverseLerp(firstLevel, lastLevel, CurrentPlayerLevel);
            var discreteLerpInput = Mathf.FloorToInt(lerpInput * numberOfSteps); // do not allow smaller steps of inputs between points

            return firstPosition + (lastPosition - firstPosition) * ((float) discreteLerpInput / numberOfSteps);
        }
    }
}
