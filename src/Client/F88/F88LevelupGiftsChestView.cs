/*
 * Drives one gift chest on the level-up reward path. Setup copies a gift's state, reward and
 * unlock level into the label texts and fires the matching animator trigger, then stores the claim
 * and animation callbacks. Clicks are routed by CurrentState. Animation events call the public
 * event methods, which forward playing and finished flags and send analytics. The owner must call
 * Setup before any click or animation event, because _animator, _analytics and the callbacks are
 * only assigned there.
 */
using System;
using Jacovone;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
    [RequireComponent(typeof(Animator))]
    public class F88LevelupGiftsChestView : F88MonoBehaviour
    {
        private const string FORMAT_UNLOCK_LEVEL = "Level {0}";
        private const string FORMAT_ANIMATOR_STATE_TRIGGER = "state_{0}";

        /// <summary>
        /// This is the chest's position within the owner's visible set, and it is passed back on
        /// claim. The drawer adds it to its window start, so it must match this chest's slot in the
        /// drawer's _giftViews array.
        /// </summary>
        [SerializeField] private int _indexOnPath;
        [SerializeField] private Text _rewardAmountLabel;
        [SerializeField] private Text _unlockLevelLabel;
        [SerializeField] private Transform _numberEffectAnchor;
        [SerializeField] private PathMagic _glowParticles;

        private Animator _animator;
        /// <summary>
        /// This is the coin amount shown by the number effect. It is set only when the first reward
        /// is coins; otherwise it keeps its earlier value, which is 0 on a new component.
        /// </summary>
        private long _giftCoinsReward;

        private readonly int ANIMATOR_TRIGGER_PREVIEW = Animator.StringToHash("gift_preview");
        private readonly int ANIMATOR_TRIGGER_CLAIM = Animator.StringToHash("gift_claim");

        private UnityAction<int> _onGiftClaim;
        private UnityAction<bool> _onAnimationPlaying;
        private F88LevelupGiftsAnalytics _analytics;

        public string CurrentState { get; private set; }

        public void Setup(F88LevelupGiftData giftData, UnityAction<int> giftClaimCallback, UnityAction<bool> animationPlayingCallback, F88LevelupGiftsAnalytics analytics)
        {
            _animator = GetComponent<Animator>();
            _analytics = analytics;

            // The state is stored before the view is driven, so later clicks see it. For example,
            // state "open" fires trigger "state_open" and starts the glow particles.
            UpdateState(giftData.State);
            UpdateView(giftData.State);
            UpdateGiftReward(giftData.Rewards);
            UpdateGiftLevel(giftData.UnlockLevel);

            _onGiftClaim = giftClaimCallback;
            _onAnimationPlaying = animationPlayingCallback;
        }

        /// <summary>
        /// Updates the state representation of the gift, without changes to the view
        /// </summary>
        public void UpdateState(string newState)
        {
            CurrentState = newState;
        }

        /// <summary>
        /// Updates the view representation of the gift (animations, particles)
        /// </summary>
        public void UpdateView(string newState)
        {
            _animator.SetTrigger(string.Format(FORMAT_ANIMATOR_STATE_TRIGGER, newState));

            SetPathParticlesActive(newState == "open");
        }

        public void GiftClicked()
        {
            // Any state other than "closed" and "open", such as "claimed", matches no case, so
            // clicking a claimed chest does nothing.
            switch (CurrentState)
            {
                case "closed":
                    _animator.SetTrigger(ANIMATOR_TRIGGER_PREVIEW);
                    break;
                case "open":
                    ClaimGift();
                    break;
            }
        }


        /// <summary>
        /// METHODS CALLED FROM ANIMATION EVENTS
        /// </summary>
        
        public void AnimationStarted()
        {
            if (_onAnimationPlaying != null)
                _onAnimationPlaying(true);
        }

        public void AnimationFinished()
        {
            if (_onAnimationPlaying != null)
                _onAnimationPlaying(false);
        }

        public void ShowNumberEffect()
        {
            // Plays a text effect at _numberEffectAnchor that carries the coin amount from the
            // last coin reward.
            Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Text, default(Vector3), default(Quaternion), _numberEffectAnchor, _giftCoinsReward);
        }

        public void AnimationClosedGiftFinished()
        {
            // Sends the reward label's formatted text rather than the numeric amount.
            _analytics.SendClosedGiftClickedEvent(_rewardAmountLabel.text);
        }

        /*
         * END ANIMATION EVENTS METHODS
         */


        public void SetPathParticlesActive(bool active)
        {
            if (active)
                _glowParticles.Play();
            else
                _glowParticles.Stop();
        }


        private void ClaimGift()
        {
            // The owner is told about the claim before the claim animation starts. This chest's
            // CurrentState is not changed here; it waits for the owner to call UpdateState.
            if (_onGiftClaim != null)
                _onGiftClaim(_indexOnPath);

            _animator.SetTrigger(ANIMATOR_TRIGGER_CLAIM);
        }

        private void UpdateGiftReward(F88LevelupGiftRewardData[] rewardData)
        {
            // Only the first reward is read, and only when it is a coin reward. In every other
            // case both the label and _giftCoinsReward are left unchanged.
            if (rewardData == null || rewardData.Length < 1)
                return;

            if (rewardData[0].Type != "get_coins")
                return;

            _giftCoinsReward = rewardData[0].Value;
            _rewardAmountLabel.text = Countable.FormatBigNumber(rewardData[0].Value);
        }

        private void UpdateGiftLevel(int level)
        {
            _unlockLevelLabel.text = string.Format(FORMAT_UNLOCK_LEVEL, level);
        }
    }
}
