/*
 * Runs a two-stage rate-us popup. The player first picks a star rating. After a one second delay
 * the animator moves to a store-rating dialog for five stars, or to a feedback dialog for fewer
 * stars, and each path has its own coin reward. On entry, feature data from PopupExtraData fills
 * the reward labels and a grid of single-choice feedback answers. Button handlers set m_Origin,
 * m_Rating and m_ShouldGoToStore, and exit reads them to send the claim request, the coin effect,
 * the optional store redirect and the coin-source analytics.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using RENNOTIA.Shared.Analytics;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
    public class F88RateUsViewController : F88BasePopupController
    {
        /// <summary>
        /// Label for the five-star store-rating reward; its sibling below shows the feedback
        /// reward.
        /// </summary>
        [SerializeField] private Countable m_RateRewardValue = null;
        [SerializeField] private Countable m_FeedBackRewardValue = null;
        /// <summary>
        /// Template row that is cloned once per checkable answer; its first Text child receives the
        /// answer text, and it must carry a Toggle component.
        /// </summary>
        [SerializeField] private RectTransform m_FeedBackItemsExample = null;
        /// <summary>
        /// Holds every cloned answer toggle so only one answer is on at a time; OnSubmitButtonPress
        /// reads the selection back from this group.
        /// </summary>
        [SerializeField] private ToggleGroup m_ToggleGroup = null;
        [SerializeField] private GridLayoutGroup m_GridLayoutGroup = null;
        [SerializeField] private RectTransform m_coinEffectPosition = null;
        
        /// <summary>
        /// Star images in display order; OnStarClicked gives the first rating-count entries
        /// m_StarSprite, so a five-star click needs at least five entries here.
        /// </summary>
        [SerializeField] private Image[] m_StarImages = null;
        [SerializeField] private Sprite m_StarSprite = null;

        /// <summary>
        /// Each trigger name must match a trigger defined in the popup's animator controller for
        /// the dialog change to play.
        /// </summary>
        private const string ANIMATOR_FEEDBACK_LOW_TRIGGER = "FeedbackDialogLow";
        private const string ANIMATOR_FEEDBACK_MID_TRIGGER = "FeedbackDialogMid";
        private const string ANIMATOR_RATING_TRIGGER = "RatingDialog";
        
        /// <summary>
        /// Values of m_Origin; ORIGIN_RATE selects the rate reward in GetRewardAmount, and any
        /// other value, null included, selects the feedback reward.
        /// </summary>
        private const string ORIGIN_RATE = "rate_us";
        private const string ORIGIN_FEEDBACK = "feedback";
        /// <summary>
        /// Rating thresholds read by MoveToNextScreen: exactly five opens the rating dialog,
        /// exactly four the mid feedback dialog, and every other value the low one.
        /// </summary>
        private const int FOUR_STARS = 4;
        private const int FIVE_STARS = 5; 
        private const string LOBBY_PARAM = "lobby";
        
        /// <summary>
        /// Key under which the impression id is created on entry and then looked up by the later
        /// analytics events of this popup.
        /// </summary>
        private const string RATE_US_POPUP_IMPRESSION_KEY = "rate_us_popup_impression_key";

        private const string BUTTON_NAME_DISMISS = "dismiss";
        private const string BUTTON_NAME_RATE = "rate";
        private const string BUTTON_NAME_SUBMIT = "submit";
        private const string BUTTON_NAME_STARS = "stars";

        /// <summary>
        /// Star count chosen by the player, 1 to 5; -1 means no star was clicked, and it is sent
        /// unchanged in the claim request and click analytics.
        /// </summary>
        private int m_Rating = -1;
        private string m_ItemSelected;
        private F88RateUsFeatureData m_RateUsFeatureData;

        /// <summary>
        /// Null until a rating or feedback dialog opens; OnBackPressed treats null or empty as a
        /// state with nothing to claim.
        /// </summary>
        private string m_Origin;
        /// <summary>
        /// Set by the rate button and cleared by submit; OnPopupExitEnd reads it to decide whether
        /// to open the store.
        /// </summary>
        private bool m_ShouldGoToStore ;
        
        #region Life Cycle Events
        protected override void OnPopupEnterStart()
        {
            // Reset on every entry so a rating from an earlier showing of this instance does not
            // carry into the claim.
            m_Rating = -1;
            // The feature data is expected under the "Data" key; a value of another type becomes
            // null through the as cast, and the labels and answer list are then left as they are.
            HandleRateUsFeatuerDataRecieved(PopupExtraData["Data"] as F88RateUsFeatureData);
            // Runs after the data is stored because the impression's popup_value comes from
            // GetRewardAmount; m_Origin is still unset here, so the feedback reward is reported.
            BroadcastImpresionAnalyticsEvent();
        }
        
        protected override void OnPopupExitStart()
        {
            // The claim carries the origin and rating of whichever path was taken, for example
            // ("rate_us", 5) after a five-star rate, or (null, -1) if the popup closes before any
            // choice.
            Client.Broadcast(new F88RateUsClaimRequest(m_Origin, m_Rating));
            Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Coin_Fountain, m_coinEffectPosition.position);
        }

        protected override void OnPopupExitEnd()
        {
            // Set on every exit, whatever path the player took.
            Client.FeatureManager.RateUsFeatureData.IsExcludedVersion = true;
            
            // The store opens only after the exit animation ends, and only when the rate button
            // was the last of rate and submit to be pressed.
            if (m_ShouldGoToStore)
            {
                Client.GameActionsService.GoToMarket();
            }
            
            BroadcastCoinSourceAnalyticsEvent();
        }
        #endregion

        #region Handlers
        private void HandleRateUsFeatuerDataRecieved(F88RateUsFeatureData rateUsFeatureData)
        {

            m_RateUsFeatureData = rateUsFeatureData;
            
            if (m_RateUsFeatureData != null)
            {
                // Reward values are shown divided by 100, so a RateRewardValue of 50000 displays
                // as 500.
                m_RateRewardValue.UpdateNumber(rateUsFeatureData.RateRewardValue / 100);
                m_FeedBackRewardValue.UpdateNumber(rateUsFeatureData.FeedBackRewardValue / 100);
                
                if (rateUsFeatureData.CheckableAnswers != null)
                {
                    for (int lIndex = 0; lIndex < rateUsFeatureData.CheckableAnswers.Count; lIndex++)
                    {
                        // One clone per answer, in list order; an empty list adds no rows and
                        // leaves no toggle on.
                        GameObject cloneGO = Instantiate(m_FeedBackItemsExample.gameObject) as GameObject;
                        cloneGO.GetComponentsInChildren<Text>()[0].text = rateUsFeatureData.CheckableAnswers[lIndex];
                        // Scale is reset right after parenting because SetParent keeps world scale
                        // by default, which can change the local scale under a scaled grid.
                        cloneGO.transform.SetParent(m_GridLayoutGroup.transform);
                        cloneGO.transform.localScale = Vector3.one;
                        cloneGO.GetComponent<Toggle>().group = m_ToggleGroup;
                        
                        // Only the first answer starts on, so submit has a default selection
                        // whenever answers exist.
                        if (lIndex == 0)
                        {
                            cloneGO.GetComponent<Toggle>().isOn = true;
                        }
                    }
                }
            }
        }
        #endregion

        #region Events
        public void OnOpenRatingDialog()
        {
            // Setting the origin also enables the back button and makes GetRewardAmount report the
            // rate reward.
            m_Origin = ORIGIN_RATE;
            PopupAnimator.SetTrigger(ANIMATOR_RATING_TRIGGER);
        }
       
        public void OnStarClicked(int starIndex)
        {
            // starIndex is zero-based: index 4 gives a rating of 5, and index 3 gives 4.
            m_Rating = starIndex + 1;
            // Only the first m_Rating stars get the filled sprite; the stars beyond keep their
            // current sprite.
            for (var i = 0; i < m_Rating; i++)
            {
                m_StarImages[i].sprite = m_StarSprite;
            }
            // The reported coins follow the path about to open: the rate reward for five stars and
            // the feedback reward otherwise.
            BroadcastPopupClickAnalyticsEvent(m_Rating, BUTTON_NAME_STARS, m_Rating == FIVE_STARS ? m_RateUsFeatureData.RateRewardValue / 100 : m_RateUsFeatureData.FeedBackRewardValue / 100);
            // Runs as a coroutine so the filled stars stay visible for one second before the
            // dialog switches.
            StartCoroutine(MoveToNextScreen());
        }
        
        public IEnumerator MoveToNextScreen()
        {
            yield return new WaitForSeconds(1.0f);
            
            // Example: a rating of 3 falls through to the low feedback dialog, as do 1 and 2.
            if (m_Rating == FIVE_STARS)
            {
                OnOpenRatingDialog();
            }
            else if (m_Rating == FOUR_STARS)
            {
                OnOpenFeedBackDialog(ANIMATOR_FEEDBACK_MID_TRIGGER);
            }
            else
            {
                OnOpenFeedBackDialog(ANIMATOR_FEEDBACK_LOW_TRIGGER);
            }
        }

        public void OnOpenFeedBackDialog(string trigger)
        {
            m_Origin = ORIGIN_FEEDBACK;
            PopupAnimator.SetTrigger(trigger);
        }
        
        public void OnSubmitButtonPress()
        {
            m_ShouldGoToStore = false;
            string selectedValue = null;
            // ActiveToggles yields the toggles that are on; the group allows one, so the loop ends
            // with that toggle's label, or with null when none is on.
            foreach (var toggle in m_ToggleGroup.ActiveToggles())
            {
                if (toggle.isOn)
                {
                    selectedValue = toggle.GetComponentInChildren<Text>().text;
                }
            }
            BroadcastFeedbackClickAnalyticsEvent(BUTTON_NAME_SUBMIT, selectedValue, (int)m_RateUsFeatureData.FeedBackRewardValue.NoCents());
        }
        
        public void OnRateButtonPress()
        {
            // Only records the choice; the store opens later, in OnPopupExitEnd.
            m_ShouldGoToStore = true;
            BroadcastPopupClickAnalyticsEvent(m_Rating, BUTTON_NAME_RATE, (int) m_RateUsFeatureData.RateRewardValue.NoCents());
        }
        
        public void OnCloseButtonClicked()
        {
            // Dismiss reports the reward of the path shown, or the feedback reward if no dialog
            // has opened yet.
            BroadcastPopupClickAnalyticsEvent(m_Rating, BUTTON_NAME_DISMISS, GetRewardAmount());
            
            Hide(0);
        }
        #endregion
        
        #region Overrides
        protected override void OnBackPressed(F88BackButtonPressEvent backButtonPressEvent)
        {
            //Disable back button when not in a state that has a claimable.
            if (string.IsNullOrEmpty(m_Origin))
            {
                // Cancelling consumes the press, so while only the star picker is visible the base
                // handler never runs.
                Client.Cancel(backButtonPressEvent);
                return;
            }
            
            // Sends dismiss analytics and starts hiding before the base handler processes the
            // press.
            OnCloseButtonClicked();
            base.OnBackPressed(backButtonPressEvent);
        }
        #endregion
        //send the right amount for analytics
        private long GetRewardAmount()
        {
            // Any origin other than rate_us, null included, reports the feedback reward.
            return m_Origin == ORIGIN_RATE ? m_RateUsFeatureData.RateRewardValue.NoCents() : m_RateUsFeatureData.FeedBackRewardValue.NoCents();
        }
        
        #region Analytics Events
        private void BroadcastImpresionAnalyticsEvent()
        {
            var impressionAeData = new F88AnalyticsEvent("RateUsImpression");
            impressionAeData.SetProperty("location", Client.AnalyticsService.Location);
            impressionAeData.SetProperty(LOBBY_PARAM,string.Format("lobby_{0}",Client.F88Player.LastLobbyId));
            Client.Broadcast(impressionAeData);
            
            // This branch creates the impression id that the later click and coin-source events
            // fetch with GetImpression, so it must run before them.
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                var eventParams = new Dictionary<string, object>();
                eventParams.Add("action", "impression");
                eventParams.Add("impression_id", RENNOTIA.Client.F88.Analytics.AnalyticsService.CreateImpression(RATE_US_POPUP_IMPRESSION_KEY));
                eventParams.Add("popup_value", GetRewardAmount());
                eventParams.Add("button", "_");
                eventParams.Add("loading_time", LoadingTime);
                // The impression sends a fixed 0, while click events read the timer that runs
                // since popup start.
                eventParams.Add("loading_sequence_time", 0f);
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.RateUsPopupInteraction, eventParams); 
            }
        }

        private void BroadcastPopupClickAnalyticsEvent(int rating, string buttonName, long value)
        {
            var ae = new F88AnalyticsEvent("RateUsClicked");
            ae.SetProperty("location", Client.AnalyticsService.Location);
            ae.SetProperty("button", buttonName);
            ae.SetProperty("rating", rating);
            ae.SetProperty("total_coins", value);
            ae.SetProperty(LOBBY_PARAM,string.Format("lobby_{0}",Client.F88Player.LastLobbyId));
            Client.Broadcast(ae);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                var eventParams = new Dictionary<string, object>();
                eventParams.Add("action", "clicked");
                eventParams.Add("impression_id",  RENNOTIA.Client.F88.Analytics.AnalyticsService.GetImpression(RATE_US_POPUP_IMPRESSION_KEY));
                eventParams.Add("rating", rating);
                eventParams.Add("button", buttonName);
                // popup_value always carries the rate reward, even when total_coins above reported
                // the feedback reward.
                eventParams.Add("popup_value", m_RateUsFeatureData.RateRewardValue.NoCents());
                eventParams.Add("loading_time", LoadingTime);
                eventParams.Add("loading_sequence_time", Client.CountingService.GetLoadingTime(TimerKeySincePopupStart));
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.RateUsPopupInteraction, eventParams);
            }
        }
        
        private void BroadcastFeedbackClickAnalyticsEvent(string buttonName, string reason, int value)
        {
            F88AnalyticsEvent ae = new F88AnalyticsEvent("FeedbackClicked");
            ae.SetProperty("button_type", buttonName);
            ae.SetProperty("reason", reason);
            ae.SetProperty("total_coins",value);
            
            Client.Broadcast(ae);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                var eventParams = new Dictionary<string, object>();
                eventParams.Add("action", "clicked");
                eventParams.Add("impression_id",  RENNOTIA.Client.F88.Analytics.AnalyticsService.GetImpression(RATE_US_POPUP_IMPRESSION_KEY));
                eventParams.Add("button", buttonName);
                eventParams.Add("popup_value", m_RateUsFeatureData.FeedBackRewardValue.NoCents());
                eventParams.Add("loading_time", LoadingTime);
                eventParams.Add("loading_sequence_time", Client.CountingService.GetLoadingTime(TimerKeySincePopupStart));
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.RateUsPopupInteraction, eventParams); 
            }
        }
        
        private void BroadcastCoinSourceAnalyticsEvent()
        {
            F88AnalyticsEvent ae = new F88AnalyticsEvent("RateUsCoinSource");
            ae.SetProperty("origin", m_Origin);
            // The amount follows m_Origin as set by the last dialog opened, so it matches the
            // reward named in the claim request.
            ae.SetProperty("total_coins", GetRewardAmount());
            
            Client.Broadcast(ae);
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                var eventParams = new Dictionary<string, object>();
                eventParams.Add("amount", GetRewardAmount());
                eventParams.Add("impression_id", RENNOTIA.Client.F88.Analytics.AnalyticsService.GetImpression(RATE_US_POPUP_IMPRESSION_KEY));
                eventParams.Add("inflow_outflow", "inflow");
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.CoinSourceRateUs, eventParams);
            }
        }
        #endregion
    }
}
