/*
 * Drives the lobby quest milestone popup shown at a quest's start or end phase. Entry turns off
 * button interaction through a broadcast event and checks the phase and milestone data. It then
 * logs a shown event for the phase and plays the end animation for the end phase. ClaimMilestone
 * hides the dismiss button, subscribes for the claim response and sends the claim; the response
 * handler logs the matching click, hides the popup and unsubscribes. Closing restores the dismiss
 * button, and two public methods switch bird animators on and off by index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.F88
{
    public class F88HermitMilestonePopup : F88BasePopupController
    {
        #region Constants
        private const string ANIMATOR_QUEST_END_TRIGGER = "QuestEnd";

        private const string POPUP_DATA_MILESTONE = "MilestoneID";
        private const string POPUP_DATA_PHASE = "Phase";

        private const string QUEST_PHASE_START = "LobbyQuestStart";
        private const string QUEST_PHASE_END = "LobbyQuestEnd";

        #endregion


        #region Inspector Variables

        [SerializeField]
        private Button _dismissButton;

        [SerializeField]
        private AnimatedCollectible[] _birdsAnimators;
        #endregion

        /// <summary>
        /// While the dismiss button is hidden, after a claim has been sent, the back press is left
        /// untouched. Otherwise it is cancelled and routed through the dismiss button's own click
        /// handlers.
        /// </summary>
        protected override void OnBackPressed(F88BackButtonPressEvent backButtonPressEvent)
        {
            if ( !_dismissButton.gameObject.activeSelf)
            {
                return;
            }

            Client.Cancel(backButtonPressEvent);
            _dismissButton.onClick.Invoke();
        }

        protected override void OnPopupEnterStart()
        {
            // Sent before the data check, so interaction is turned off even when the popup closes
            // for missing data.
            Client.Broadcast(new F88ButtonInteractableToggleEvent() { IsInteractable = false });

            if (!PopupDataExist(POPUP_DATA_PHASE, POPUP_DATA_MILESTONE))
            {
                Close();
                return;
            }

            // The phase is compared as text; a value matching neither constant shows the popup
            // with no analytics and no end trigger.
            if (PopupExtraData[POPUP_DATA_PHASE].ToString() == QUEST_PHASE_START)
            {
                BroadcastAnalyticsEvent("QuestStartedShown");
            }

            if(PopupExtraData[POPUP_DATA_PHASE].ToString() == QUEST_PHASE_END)
            {
                BroadcastAnalyticsEvent("QuestEndedShown");
                PopupAnimator.SetTrigger(ANIMATOR_QUEST_END_TRIGGER);
            }
        }

        protected override void OnPopupExitEnd()
        {
            _dismissButton.gameObject.SetActive(true);
        }

        protected override void OnPlayExitSound()
        {
        }

        public void ClaimMilestone()
        {
            _dismissButton.gameObject.SetActive(false);
            // Subscribed before the request is broadcast, so the handler is already registered
            // when the response is dispatched.
            Client.Add<F88MilestoneClaimResponse>(HandleMilestoneClaimResponse, uint.MaxValue);
            var claimRequest = new F88MilestoneClaimRequest() { MilestoneID = (int)PopupExtraData[POPUP_DATA_MILESTONE] };
            Client.Broadcast(claimRequest);
        }

        /// <summary>
        /// Indexes at or beyond the array length are ignored; a valid one shows that bird and sets
        /// its BirdState integer to 2.
        /// </summary>
        public void ActivateTransitionBird(int index)
        {
            if(_birdsAnimators.Length <= index)
            {
                return;
            }
            _birdsAnimators[index].gameObject.SetActive(true);
            _birdsAnimators[index].SetAnimationInt("BirdState", 2);
        }

        public void DeactivateTransitionBird(int index)
        {
            if (_birdsAnimators.Length <= index)
            {
                return;
            }
            _birdsAnimators[index].gameObject.SetActive(false);
        }

        private void BroadcastAnalyticsEvent(string In_EventName)
        {
            F88AnalyticsEvent questStartedShownEvent = new F88AnalyticsEvent(In_EventName);
            questStartedShownEvent.SetProperty("lobby_type", Client.LobbyManager.GetLobbyID(false));
            Client.Broadcast(questStartedShownEvent);
        }



        /// <summary>
        /// Unsubscribes at the end, so only the first claim response after ClaimMilestone is
        /// handled here, and the popup hides right away.
        /// </summary>
        private void HandleMilestoneClaimResponse(F88MilestoneClaimResponse response)
        {

            if (PopupExtraData[POPUP_DATA_PHASE].ToString() == QUEST_PHASE_START)
            {
                BroadcastAnalyticsEvent("QuestStartedClicked");
            }
            else if (PopupExtraData[POPUP_DATA_PHASE].ToString() == QUEST_PHASE_END)
            {
                BroadcastAnalyticsEvent("QuestEndedClicked");
            }
            Hide(0.0f);
            Client.Remove<F88MilestoneClaimResponse>(HandleMilestoneClaimResponse);
        }
    }
}
