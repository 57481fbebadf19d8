/*
 * Shows one challenge reward card and switches between locked, unlocked and claimed visuals
 * according to the reward's State string. Setup stores the reward, the bonus challenge and the
 * action callback, hides every child object, then fills the coin labels and turns on the objects
 * for the current state. When UpdateRewardData receives a "claimed" reward, it only stores the
 * data and fires the animator's Switch trigger. The animation is expected to call
 * OnAnimationSwitchEvent, which runs Setup and shows the nested challenge card for the bonus
 * challenge. Clicking an unlocked card asks the challenge manager to claim the reward.
 */
using RENNOTIA.Shared.Analytics;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
    public class F88ChallengeRewardCardVC : F88MonoBehaviour
    {
        #region private variables
        [Header("Text Fields")]
        [SerializeField]
        private Countable m_RewardLockedAmountLabel;

        [SerializeField]
        private Countable m_RewardUnlockedAmountLabel;

        [Header("Toggled Objects")]
        [SerializeField]
        private GameObject m_RewardCardVisuals;

        [SerializeField]
        private GameObject m_LockedStateVisuals;

        [SerializeField]
        private GameObject m_UnlockedStateVisuals;

        [SerializeField]
        private F88ChallengeCardVC m_ChallengeCard;

        /// <summary>
        /// Hashed once per instance so that SetTrigger does not hash the string on each call.
        /// </summary>
        private readonly int ANIMATOR_TRIGGER_SWITCH_ANIMATION = Animator.StringToHash("Switch");
        private Animator m_Animator;

        /// <summary>
        /// Kept so that the deferred Setup in OnAnimationSwitchEvent can pass the callback on to
        /// the nested challenge card.
        /// </summary>
        private UnityAction m_ChallengeActionInvokeEvent;
        #endregion

        #region public variables
        public F88ChallengeSetRewardData ChallengeRewardData { get; protected set; }
        public F88ChallengeData BonusChallengeData { get; protected set; }
        #endregion
        #region public methods

        protected void Awake()
        {
            // The Animator must sit on the same GameObject, because the claimed path of
            // UpdateRewardData uses it directly.
            m_Animator = GetComponent<Animator>();
        }

        public void UpdateRewardData(F88ChallengeSetRewardData rewardData, UnityAction challengeActionInvokeEvent = null)
        {
            // For a claimed reward the visuals are not rebuilt here; the rebuild waits until the
            // Switch animation calls OnAnimationSwitchEvent.
            if (rewardData.State == "claimed")
            {
                m_Animator.SetTrigger(ANIMATOR_TRIGGER_SWITCH_ANIMATION);
                ChallengeRewardData = rewardData;
                m_ChallengeActionInvokeEvent = challengeActionInvokeEvent;
            }
            else
            {
                // Other states rebuild at once and keep whatever bonus challenge data was stored
                // earlier.
                Setup(rewardData, BonusChallengeData, challengeActionInvokeEvent);
            }
        }

        public void UpdateBonusChallengeData(F88ChallengeData challengeData, UnityAction challengeActionInvokeEvent = null)
        {
            // Reuses the stored reward, so reward data must already have been set, because Setup
            // reads its Type and State.
            Setup(ChallengeRewardData, challengeData, challengeActionInvokeEvent);
        }

        public void Setup(F88ChallengeSetRewardData rewardData, F88ChallengeData challengeData, UnityAction challengeActionInvokeEvent = null)
        {
            // Everything is hidden first, so that after SetupState only the objects for the
            // current state are active.
            Reset();
            ChallengeRewardData = rewardData;
            BonusChallengeData = challengeData;
            m_ChallengeActionInvokeEvent = challengeActionInvokeEvent;
            SetupLabels(rewardData);
            SetupState(rewardData);
        }

        public virtual void OnClick()
        {
            // Only "unlocked" leads to a claim; "locked", "claimed" and any other state do
            // nothing.
            switch (ChallengeRewardData.State)
            {
                case "locked":
                case "claimed":
                    break;
                case "unlocked":
                    ClaimReward(ChallengeRewardData);
                    break;
            }
        }
        #endregion
        #region private methods

        /// <summary>
        /// Functions called from the reward card animation
        /// </summary>
        public void OnAnimationSwitchEvent()
        {
            Setup(ChallengeRewardData, BonusChallengeData, m_ChallengeActionInvokeEvent);
        }

        private void Reset()
        {
            m_RewardCardVisuals.gameObject.SetActive(false);
            m_LockedStateVisuals.gameObject.SetActive(false);
            m_UnlockedStateVisuals.gameObject.SetActive(false);
            m_ChallengeCard.gameObject.SetActive(false);
        }

        private void SetupLabels(F88ChallengeSetRewardData rewardData)
        {
            if (rewardData.Type == "get_coins")
            {
                // Integer division by 100 drops the cents; for example, a Value of 12345 is shown
                // as 123.
                m_RewardUnlockedAmountLabel.UpdateNumber(rewardData.Value / 100, -1);
                m_RewardLockedAmountLabel.UpdateNumber(rewardData.Value / 100, -1);
            }
            else
            {
                // Rewards that are not coins hide both amount labels; Reset does not touch these
                // labels.
                m_RewardLockedAmountLabel.gameObject.SetActive(false);
                m_RewardUnlockedAmountLabel.gameObject.SetActive(false);
            }
        }

        private void SetupState(F88ChallengeSetRewardData rewardData)
        {
            // Any other state string leaves all four objects hidden after Reset.
            switch (rewardData.State)
            {
                case "locked":
                    SetupLockedState(rewardData);
                    break;
                case "unlocked":
                    SetupUnlockedState(rewardData);
                    break;
                case "claimed":
                    SetupClaimedState(rewardData);
                    break;
            }
        }

        private void SetupLockedState(F88ChallengeSetRewardData rewardData)
        {
            m_RewardCardVisuals.gameObject.SetActive(true);
            m_LockedStateVisuals.gameObject.SetActive(true);
        }

        private void SetupUnlockedState(F88ChallengeSetRewardData rewardData)
        {
            m_RewardCardVisuals.gameObject.SetActive(true);
            m_UnlockedStateVisuals.gameObject.SetActive(true);
        }

        private void SetupClaimedState(F88ChallengeSetRewardData rewardData)
        {
            // A claimed reward replaces the reward visuals with the challenge card, built from the
            // stored bonus challenge and callback.
            m_ChallengeCard.gameObject.SetActive(true);
            m_ChallengeCard.Setup(BonusChallengeData, false, m_ChallengeActionInvokeEvent, null, false);
        }

        private void ClaimReward(F88ChallengeSetRewardData rewardData)
        {
            Client.ChallengeManager.ClaimReward();
        }
        #endregion
    }
}
