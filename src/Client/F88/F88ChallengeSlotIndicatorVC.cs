/*
 * Slot-screen widget that shows progress bars for the current challenge set and slides them in or
 * out through animator triggers. On Start it subscribes to challenge manager and lobby messages.
 * It then maps each challenge id to a progress bar, with the bonus challenge on its own bar and
 * regular challenges on list bars by index, sets every bar up and enables the active ones.
 * Set-update events repeat that show step; while the bonus challenge is active, only the bonus bar
 * stays enabled. Info and trophy clicks toggle the display, and a bool tracks whether it is shown.
 * Reaching the bonus objective sends analytics and later plays a coin effect, and a lobby load or
 * a kill signal destroys the widget.
 */
using System.Collections.Generic;
using RENNOTIA.Shared.Analytics;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
    public class F88ChallengeSlotIndicatorVC : F88ChallengeIndicatorVCBase
    {
        #region private variables

        [SerializeField]
        private Animator m_Animator;

        [SerializeField]
        private List<F88ChallengeSlotProgressBarVC> m_MissionsProgressBar;

        [SerializeField]
        private F88ChallengeSlotProgressBarVC m_BonusProgressBar;

        [SerializeField]
        private CanvasGroup m_ButtonsCanvasGroup;

        [SerializeField]
        private Transform m_CoinEffectPosition;

        /// <summary>
        /// Trigger hashes; whichever one is fired must exist as a trigger in the animator
        /// controller.
        /// </summary>
        private readonly int TRANSITION_ONE_CHALLENGE = Animator.StringToHash("OneChallenge");
        private readonly int TRANSITION_TWO_CHALLENGES = Animator.StringToHash("TwoChallenges");
        private readonly int TRANSITION_THREE_CHALLENGES = Animator.StringToHash("ThreeChallenges");
        private readonly int TRANSITION_HIDE_CHALLENGES = Animator.StringToHash("Hide");
        /// <summary>
        /// True while the bars are shown; it flips only when a trigger is actually fired.
        /// </summary>
        private bool m_ProgressBarInDisplay;

        /// <summary>
        /// Maps challenge ids to bars and is filled once in SetupChallengesData; later lookups need
        /// ids that were mapped there, or the indexer throws KeyNotFoundException.
        /// </summary>
        private Dictionary<int, F88ChallengeSlotProgressBarVC> m_CurrentActiveChallenges;
        #endregion

        #region protected methods
        protected virtual void Start()
        {
            Client.Add<LobbyGameState.LoadCompleted>(OnLobbyLoadCompleted);
            Client.Add<F88ChallengeManager.ChallengeSetUpdateEvent>(HandleChallengeUpdateEvent);
            Client.Add<F88ChallengeManager.KillSignal>(HandleKillSignal);
            Client.Add<F88ChallengeManager.BonusChallengeObjectiveReachedEvent>(HandleBonusObjectiveReachedEvent);
            // InitVariables must run before SetupChallengesData, which adds into the dictionary it
            // creates.
            InitVariables();
            SetupChallengesData();
        }

        protected virtual void OnDestroy()
        {
            Client.Remove<F88ChallengeManager.ChallengeSetUpdateEvent>(HandleChallengeUpdateEvent);
            Client.Remove<LobbyGameState.LoadCompleted>(OnLobbyLoadCompleted);
            Client.Remove<F88ChallengeManager.KillSignal>(HandleKillSignal);
            Client.Remove<F88ChallengeManager.BonusChallengeObjectiveReachedEvent>(HandleBonusObjectiveReachedEvent);
        }

        public void OnInfoClick()
        {
            // Clicks are ignored while auto-spinning or while a spin is in progress.
            if (Client.Slots.Interface.IsAutoSpinning || Client.Slots.Interface.IsSpinInProgress)
            {
                return;
            }
            // Besides toggling the bars, the info click opens the challenges popup and sends a
            // click analytics event.
            Client.ChallengeManager.OpenChallengesPopup("info");
            SendAnalyticClickedEvent("slot");
            ToggleProgressBar();
        }

        public void OnTrophyClick()
        {
            // The trophy click only toggles the bars, and only while the buttons canvas group is
            // interactable.
            if (!m_ButtonsCanvasGroup.interactable)
            {
                return;
            }
            ToggleProgressBar();
        }
        #endregion

        #region Event handlers

        private void HandleChallengeUpdateEvent(F88ChallengeManager.ChallengeSetUpdateEvent args)
        {
            // The event payload is not used; the data is read again from the manager's current
            // set.
            UpdateSlotIndicatorData(args);
        }

        private void OnLobbyLoadCompleted(LobbyGameState.LoadCompleted eventData)
        {
            // The widget is removed when the lobby finishes loading.
            Destroy(gameObject);
        }

        private void HandleKillSignal(F88ChallengeManager.KillSignal data)
        {
            Destroy(gameObject);
        }

        private void HandleBonusObjectiveReachedEvent(F88ChallengeManager.BonusChallengeObjectiveReachedEvent data)
        {
            // Subscribes a one-shot handler, so the coin effect waits until the popup sequence
            // reports that it is complete.
            Client.Add<F88CompletedShowingPopupsEvent>(HandlePopupCompletedEvent);
            SendBonusChallengeClaimEvent(data.Challenge);
        }

        private void HandlePopupCompletedEvent(F88CompletedShowingPopupsEvent data)
        {
            // The handler unsubscribes itself first, so one subscription plays the effect once.
            Client.Remove<F88CompletedShowingPopupsEvent>(HandlePopupCompletedEvent);
            Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Coin_Explosion, m_CoinEffectPosition);
        }
        #endregion

        #region private methods

        private void UpdateCanvasGroupState(bool isInteractable)
        {
            m_ButtonsCanvasGroup.interactable = isInteractable;
            m_ButtonsCanvasGroup.blocksRaycasts = isInteractable;
        }

        private void InitVariables()
        {
            m_CurrentActiveChallenges = new Dictionary<int, F88ChallengeSlotProgressBarVC>();
        }

        private void SetupChallengesData()
        {
            // The bonus challenge comes first, followed by the regular challenges.
            List<F88ChallengeData> allChallenges = new List<F88ChallengeData>();
            F88ChallengeData bonus = Client.ChallengeManager.CurrentChallengeSet.BonusChallenge;
            F88ChallengeData[] challenges = Client.ChallengeManager.CurrentChallengeSet.Challenges;
            allChallenges.Add(bonus);
            allChallenges.AddRange(challenges);

            //Map all challenges
            m_CurrentActiveChallenges.Add(bonus.Id, m_BonusProgressBar);
            for (int i = 0; i < challenges.Length; i++)
            {
                // Challenge i uses bar i, so the list needs at least as many bars as there are
                // challenges, and a repeated id makes Add throw.
                m_CurrentActiveChallenges.Add(challenges[i].Id, m_MissionsProgressBar[i]);
            }

            //Setup all challenges
            foreach (F88ChallengeData data in allChallenges)
            {
                // Setup on each bar records its id and draws its starting state.
                m_CurrentActiveChallenges[data.Id].Setup(data);
            }

            //Show active challenges
            ShowCurrentActiveChallenges(bonus, challenges);
        }

        private int GetChallengeAnimationTransition()
        {
            int amountChallenges = Client.ChallengeManager.CurrentChallengeSet.Challenges.Length;
            int transition = 0;

            // An active bonus challenge always uses the single-bar layout; counts other than 1 to
            // 3 leave 0, which ToggleProgressBar treats as no transition.
            if (Client.ChallengeManager.IsBonusChallengeActive || amountChallenges == 1)
            {
                transition = TRANSITION_ONE_CHALLENGE;
            }
            else if (amountChallenges == 2)
            {
                transition = TRANSITION_TWO_CHALLENGES;
            }
            else if (amountChallenges == 3)
            {
                transition = TRANSITION_THREE_CHALLENGES;
            }

            return transition;
        }

        private void UpdateSlotIndicatorData(F88ChallengeManager.ChallengeSetUpdateEvent args)
        {
            ShowCurrentActiveChallenges(Client.ChallengeManager.CurrentChallengeSet.BonusChallenge, Client.ChallengeManager.CurrentChallengeSet.Challenges);
        }

        private void DisableAllChallenges()
        {
            foreach (F88ChallengeSlotProgressBarVC challenge in m_CurrentActiveChallenges.Values)
            {
                challenge.Disable();
            }
        }

        private void ShowCurrentActiveChallenges(F88ChallengeData bonusChallenge, F88ChallengeData[] challenges)
        {
            if (Client.ChallengeManager.IsBonusChallengeActive)
            {
                // In bonus mode every mapped bar is disabled first, then only the bonus bar is
                // refreshed and enabled.
                DisableAllChallenges();
                m_CurrentActiveChallenges[bonusChallenge.Id].UpdateData(bonusChallenge);
                m_CurrentActiveChallenges[bonusChallenge.Id].Enable();
            }
            else
            {
                foreach (F88ChallengeData data in challenges)
                {
                    // In regular mode each regular bar is refreshed and enabled; other bars are
                    // not disabled here.
                    m_CurrentActiveChallenges[data.Id].UpdateData(data);
                    m_CurrentActiveChallenges[data.Id].Enable();
                }
            }
        }

        private void ToggleProgressBar()
        {
            int transition = 0;
            // Hiding always uses the Hide trigger; showing picks a layout trigger and, when
            // Redshift is enabled, sends a widget-clicked event.
            if (m_ProgressBarInDisplay)
            {
                transition = TRANSITION_HIDE_CHALLENGES;
            }
            else
            {
                transition = GetChallengeAnimationTransition();
                if (Client.AnalyticsService.RedshiftEnabled)
                {
                    Dictionary<string, object> eventParams = Client.ChallengeManager.GetChallengesAnalyticsBaseData();
                    Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.ChallengesWidgetClicked, eventParams);
                }
            }

            // With no matching layout, for example four regular challenges, no trigger fires and
            // the flag stays as it was.
            if (transition != 0)
            {
                m_Animator.SetTrigger(transition);
                m_ProgressBarInDisplay = !m_ProgressBarInDisplay;
            }
        }

        private void SendBonusChallengeClaimEvent(F88ChallengeData challenge)
        {
            F88AnalyticsEvent adEvent = new F88AnalyticsEvent("ChallengesBonusChallengeClaimEvent");
            adEvent.SetProperty("challenge_set_type", Client.ChallengeManager.CurrentChallengeSet.Id);
            adEvent.SetProperty("challenge_type", challenge.Id);
            // Requires at least one reward; the broadcast coin value uses integer division, so a
            // Value of 250075 becomes 2500.
            adEvent.SetProperty("coins", challenge.Rewards[0].Value / 100);
            Client.Broadcast(adEvent);

            // The Redshift path adds its own event and also reports the reward as a coin source
            // through the manager.
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> eventParams = Client.ChallengeManager.GetChallengesAnalyticsBaseData();
                eventParams.Add("amount", challenge.Rewards[0].Value.NoCents());

                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.ChallengesProgRewardClaimed, eventParams);
                Client.ChallengeManager.SendCoinsSourceEvent(challenge.Rewards[0].Value.NoCents(), false);
            }
        }
        #endregion
    }
}
