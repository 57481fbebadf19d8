/*
 * Drives the social zone popup's collect tab. It fills a grid with pooled card views built from
 * the social zone manager's card list and keeps the collect-all button and counters in step with
 * it. It also claims the eligible cards in one request and sends analytics on show, on clicks and
 * on exit. Start subscribes the handlers that OnDestroy removes. OnPopupEnterStart opens the tab
 * named in the popup's extra data, and OnPopupExitEnd sends the exit analytics and returns every
 * card to the pool. A collect-all adds a one-shot handler that rebuilds the grid from the card
 * list the manager sends back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RENNOTIA.Client;
using RENNOTIA.Shared;
using RENNOTIA.Shared.Analytics;
using System.Linq;

namespace RENNOTIA.Client.F88
{
    public class F88SocialZoneViewController : F88BasePopupController
    {
        public const string ANIMATOR_COLLECT_ALL_TRIGGER = "Popup_CollectAll";
        /// <summary>
        /// Set with SetBool rather than fired with SetTrigger like the other two names, and set to
        /// true whenever the grid or the manager's card list is empty.
        /// </summary>
        public const string ANIMATOR_NO_GIFTS_TRIGGER = "Popup_NoGifts";
        public const string ANIMATOR_INVITE_TRIGGER = "Popup_Invite";
        /// <summary>
        /// Filled with the number of claimed cards, so three cards give "3 GIFTS WORTH:".
        /// </summary>
        public const string COLLECT_ALL_GIFT_AMOUNT_FORMAT = "{0} GIFTS WORTH:";
        /// <summary>
        /// Passed as the pool size when the card pool is set up in Start.
        /// </summary>
        public const int MAX_INVITE_CARDS = 20;

        private const string EVENT_SOCIAL_ZONE_IMPRESSION = "SocialZoneImpression";
        private const string TIMER_TIME_IN_SOCIALZONE_POPUP = "time_in_socialzone_popup";

        /// <summary>
        /// Only Collect builds content; choosing Give hides the collect tab and shows nothing else
        /// from this class.
        /// </summary>
        public enum SocialTabType
        {
            NONE = -1,
            Collect = 0,
            Give = 1
        }

        [Header("Collect")]
        [SerializeField]
        private GameObject m_CollectTab;
        [SerializeField]
        private GameObject m_CollectTabGrid;
        [SerializeField]
        private ScrollRect m_CollectTabScroll;
        [SerializeField]
        private Text m_CollectAllGiftAmount;
        [SerializeField]
        private Countable m_CollectAllOverlayAmount;
        [SerializeField]
        private Countable m_EligibleGiftCounter;
        [SerializeField]
        private Button m_CollectAllButton;
        [SerializeField]
        private F88SocialCardViewController m_SocialCardPrefab;
        [SerializeField]
        private GameObject m_InvitePanel;
        [SerializeField]
        private Countable m_AcceptedInviteAmountText;

        /// <summary>
        /// Set when CreateSocialCard builds an expired card and cleared when RemoveExpiredGifts
        /// tells the manager those gifts were seen. This gives one such call per rebuild that
        /// contains expired cards.
        /// </summary>
        private bool m_ExpiredGiftInList = false;
        private bool m_UpdateListOnNextEvent = false;
        /// <summary>
        /// Card views chosen by the latest collect-all, kept so that OnClaimAllSuccess can play the
        /// claim on each of them.
        /// </summary>
        private List<F88SocialCardViewController> m_CardViewList;

        /// <summary>
        /// NONE at the start and end of each showing. SwitchTab sets it before building a tab, and
        /// UpdateCollectTabContents needs that because it does nothing while the value is NONE.
        /// </summary>
        public SocialTabType CurrentTab
        {
            get;
            private set;
        }

        protected void Start()
        {
            CurrentTab = SocialTabType.NONE;
            Client.Add<RestartGameState.ClearDataEvent>(OnClearDataEvent);
            Client.Add<F88FacebookMergeEvent>(HandleMergeEvent);
            Client.Add<F88SocialZoneManager.F88Event_EligibleGiftUpdate>(HandleEligibleAmountEvent);
            Client.Add<F88SocialZoneManager.F88Event_CollectTabCardUpdate>(HandleSocialZoneCardUpdate);
            Client.Add<F88SocialZoneManager.F88Event_CardHideFinished>(HandleCardHideFinished);

            // The pool is set up here, before the popup is entered and before any rebuild asks it
            // for cards.
            F88MasterPooler.InitPool<F88SocialCardViewController>(m_SocialCardPrefab, MAX_INVITE_CARDS);
        }

        protected override void OnPopupEnterStart()
        {
            Client.CountingService.StartNewTimer(TIMER_TIME_IN_SOCIALZONE_POPUP);
            Client.SocialZone.ResetAnalyticsCounters();

            // With null the handler returns at its first check; the tab switch below sets up the
            // grid and the button.
            HandleSocialZoneCardUpdate(null);
            // The popup's extra data must hold the tab to open under this key.
            SwitchTab((SocialTabType)PopupExtraData["SocialTabType"]);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> data = new Dictionary<string, object>();

                // element_count is the length of the manager's full card list. It can be larger
                // than the grid, because CreateSocialCard drops some cards when social features
                // are off.
                data.Add("element_count", Client.SocialZone.CurrentSocialCardData.Count);

                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SocialZoneImpression, data);
            }
            
        }

        protected override void OnPopupExitEnd()
        {
            // Runs before ResetData empties the grid, so total_gifts_left and
            // invite_accepted_left are counted from the cards still shown.
            BroadcastExitAnalyticsEvent();
            ResetData();
            CurrentTab = SocialTabType.NONE;
        }

        protected void OnDestroy()
        {
            Client.Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
            Client.Remove<F88FacebookMergeEvent>(HandleMergeEvent);
            Client.Remove<F88SocialZoneManager.F88Event_EligibleGiftUpdate>(HandleEligibleAmountEvent);
            Client.Remove<F88SocialZoneManager.F88Event_CollectTabCardUpdate>(HandleSocialZoneCardUpdate);
            Client.Remove<F88SocialZoneManager.F88Event_CardHideFinished>(HandleCardHideFinished);
        }

        /// <summary>
        /// One-shot handler added by OnCollectAllButtonClicked. It hides the loader, takes itself
        /// off the event, and rebuilds the grid from the card list the manager sent after the
        /// claim.
        /// </summary>
        private void HandleDataListUpdate(F88SocialZoneManager.F88Event_CollectTabCardUpdate data)
        {
            Client.Broadcast(new F88QuickLoaderEvent(false));
            Client.Remove<F88SocialZoneManager.F88Event_CollectTabCardUpdate>(HandleDataListUpdate);
            UpdateCollectTabContents(data.CardData);
        }

        /// <summary>
        /// Runs the full exit path, which includes the exit analytics and the grid reset, before
        /// closing, so no cards from before the clear stay in the grid.
        /// </summary>
        private void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
        {
            OnPopupExitStart();
            OnPopupExitEnd();
            Close();
        }

        private void HandleMergeEvent(F88FacebookMergeEvent data)
        {
            if (transform != null)
            {
                Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Coin_Explosion, transform.position);
            }
            Hide(0.0f);
        }

        /// <summary>
        /// After a card hides, expired cards still in the grid are closed. The empty overlay is
        /// decided from the manager's card list, not from the grid.
        /// </summary>
        private void HandleCardHideFinished(F88SocialZoneManager.F88Event_CardHideFinished data)
        {
            RemoveExpiredCards();
            if (Client.SocialZone.CurrentSocialCardData.Count == 0)
            {
                PopupAnimator.SetBool(ANIMATOR_NO_GIFTS_TRIGGER, true);
            }
        }

        private void ResetData()
        {
            ResetCollectTab();
        }

        /// <summary>
        /// time_in_popup reads the timer started in OnPopupEnterStart. The second analytics event
        /// sends the string "_" for both element fields.
        /// </summary>
        public void OnCloseButtonClicked()
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("time_in_popup", Client.CountingService.GetLoadingTime(TIMER_TIME_IN_SOCIALZONE_POPUP, true));
            Client.SocialZone.BroadcastButtonClickAnalyticEvent("exit", data);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> redshiftData = new Dictionary<string, object>();

                redshiftData.Add("element_count", "_");
                redshiftData.Add("element_amount", "_");

                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SocialZoneClickExit, redshiftData);
            }

            Hide(0.0f);
        }

        private void SetupCollectTab()
        {
            UpdateCollectTabContents(Client.SocialZone.CurrentSocialCardData);
            m_AcceptedInviteAmountText.UpdateNumber(Client.SocialZone.BonusForAcceptedInvites);
            // Scrolls to the top, since a normalized vertical position of 1 is the top end of a
            // ScrollRect.
            m_CollectTabScroll.normalizedPosition = Vector2.one;
            // The invite panel shows only while social features are on.
            m_InvitePanel.SetActive(Client.Facebook.ShowSocialFeatures);
        }

        private void ResetCollectTab()
        {
            // The loop always takes child 0, so it ends only if F88MasterPooler.Return takes each
            // card out of the grid. Every child must carry a F88SocialCardViewController.
            while (m_CollectTabGrid.transform.childCount > 0)
            {
                F88MasterPooler.Return(m_CollectTabGrid.transform.GetChild(0).GetComponent<F88SocialCardViewController>());
            }
        }

        private void CheckForNoGiftsOverlay()
        {
            // Only ever turns the overlay on. The grid is empty here when there were no cards or
            // when CreateSocialCard filtered all of them out.
            if (m_CollectTabGrid.transform.childCount == 0)
            {
                PopupAnimator.SetBool(ANIMATOR_NO_GIFTS_TRIGGER, true);
            }
        }

        private void HandleEligibleAmountEvent(F88SocialZoneManager.F88Event_EligibleGiftUpdate data)
        {
            m_EligibleGiftCounter.UpdateNumber(data.Amount);
        }


        /// <summary>
        /// Claims, in one request, the friend gifts allowed by RemainingEligibleGifts plus any
        /// hermit gifts met before that limit, walking the grid in order. With 2 eligible and cards
        /// Friend, Hermit, Friend, Friend, the third card brings the count to 2 and the next pass
        /// stops, so three cards are claimed. With 0 eligible the loop stops at the first child, so
        /// not even hermit gifts are claimed and the early return below runs.
        /// </summary>
        public void OnCollectAllButtonClicked()
        {
            // The loader and the one-shot handler are set up before the request, so the manager's
            // card update after the claim rebuilds the grid and hides the loader.
            Client.Broadcast(new F88QuickLoaderEvent(true));
            Client.Add<F88SocialZoneManager.F88Event_CollectTabCardUpdate>(HandleDataListUpdate);
            int eligibleCounter = 0;
            var claimList = new List<F88SocialCardData>();
            m_CardViewList = new List<F88SocialCardViewController>();

            foreach (Transform child in m_CollectTabGrid.transform)
            {
                if (eligibleCounter >= Client.SocialZone.RemainingEligibleGifts)
                {
                    break;
                }

                F88SocialCardViewController childCard = child.GetComponent<F88SocialCardViewController>();
                F88SocialCardData card = childCard.CardData;

                // Other card types, such as accepted invites and expired gifts, are neither
                // claimed nor counted.
                switch (card.Type)
                {
                    case F88SocialCardType.FriendGift:
                        eligibleCounter++;
                        m_CardViewList.Add(childCard);
                        claimList.Add(card);
                        break;
                    case F88SocialCardType.HermitGift:
                        m_CardViewList.Add(childCard);
                        claimList.Add(card);
                        break;
                }
            }

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> data = new Dictionary<string, object>();
                data.Add("element_count", claimList.Count);
                data.Add("element_amount", "_");

                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SocialZoneClickCollectSendAll, data);
            }

            // On an empty list the loader shown above is hidden and the handler added above is
            // taken off.
            if (claimList.Count == 0)
            {
                Client.Broadcast(new F88QuickLoaderEvent(false));
                Client.Remove<F88SocialZoneManager.F88Event_CollectTabCardUpdate>(HandleDataListUpdate);
                return;
            }

            m_CollectAllGiftAmount.text = string.Format(COLLECT_ALL_GIFT_AMOUNT_FORMAT, claimList.Count);
            // Both callbacks run later, and OnClaimAllSuccess uses the m_CardViewList filled
            // above.
            Client.SocialZone.CollectAllCards("social_zone_Collect_all", claimList.ToArray(), OnClaimAllSuccess, OnClaimAllFail);
        }

        /// <summary>
        /// Rebuilds the grid from the given list. It returns every card to the pool, resets the
        /// manager's gift counters and counts the new cards by type into them, then updates the
        /// eligible counter, the empty overlay and the collect-all button from those counts.
        /// SystemGift and ConnectFB cards are shown but not counted.
        /// </summary>
        public void UpdateCollectTabContents(List<F88SocialCardData> cardData)
        {
            if (CurrentTab == SocialTabType.NONE)
            {
                return;
            }

            // Clearing first stops cards from piling up across rebuilds, and the gift counters are
            // reset before the count below.
            ResetCollectTab();
            Client.SocialZone.ResetCurrentGiftsCounter();
            for (var i = 0; i < cardData.Count; i++)
            {
                F88SocialCardViewController card = CreateSocialCard(cardData[i]);

                // CreateSocialCard returns null for cards hidden while social features are off;
                // those are neither placed nor counted.
                if (card == null)
                {
                    continue;
                }
                
                card.transform.SetParent(m_CollectTabGrid.transform);
                // SetParent keeps the world scale by default, so the local scale is set back to
                // one to match the grid.
                card.transform.localScale = Vector3.one;

                switch (card.CardData.Type)
                {
                    case F88SocialCardType.FriendGift:
                        Client.SocialZone.CurrentGiftCounters.NumberOfGifts++;
                        break;
                    case F88SocialCardType.HermitGift:
                        Client.SocialZone.CurrentGiftCounters.NumberOfHermitGifts++;
                        break;
                    case F88SocialCardType.AcceptedInvite:
                        Client.SocialZone.CurrentGiftCounters.NumberOfAcceptedInvites++;
                        break;
                    case F88SocialCardType.ExpiredGift:
                        Client.SocialZone.CurrentGiftCounters.NumberOfExpiredGifts++;
                        break;
					default:
						break; 
                }
            }
            BroadcastImpressionAnalyticEvent("gift");
            

            m_EligibleGiftCounter.UpdateNumber(Client.SocialZone.RemainingEligibleGifts);
            CheckForNoGiftsOverlay();
            // NumberOfGifts counts only friend gifts, so a grid holding only hermit gifts hides
            // the collect-all button.
            ToggleCollectAllButtonVisibility(Client.SocialZone.CurrentGiftCounters.NumberOfGifts);
            RemoveExpiredGifts();
        }

        private void RemoveExpiredGifts()
        {
            if (m_ExpiredGiftInList)
            {
                m_ExpiredGiftInList = false;
                Client.SocialZone.SetExpiredGiftsAsSeen();
            }
        }

        /// <summary>
        /// The button is shown to a logged-in user with at least one friend gift, but it can be
        /// pressed only while RemainingEligibleGifts is above zero, so it can be visible and
        /// disabled at once.
        /// </summary>
        private void ToggleCollectAllButtonVisibility(int numberOfGifts)
        {
            m_CollectAllButton.gameObject.SetActive(ShouldShowCollectAllButton(numberOfGifts));
            m_CollectAllButton.interactable = (Client.SocialZone.RemainingEligibleGifts > 0);
        }

        private bool ShouldShowCollectAllButton(int numberOfGifts)
        {
            if (!Client.Facebook.IsLoggedIn)
            {
                return false;
            }

            if (numberOfGifts == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// collectedAmount is divided as a long, so the fraction is dropped: 12345 shows as 123.
        /// </summary>
        private void OnClaimAllSuccess(long collectedAmount)
        {
            m_CollectAllOverlayAmount.UpdateNumber(collectedAmount / 100);
            PopupAnimator.SetTrigger(ANIMATOR_COLLECT_ALL_TRIGGER);
            foreach (F88SocialCardViewController childCard in m_CardViewList)
            {
                childCard.OnCardClaim(0);
            }
        }

        /// <summary>
        /// Only the loader is hidden; the grid and counters stay as they were.
        /// </summary>
        private void OnClaimAllFail()
        {
            Client.Broadcast(new F88QuickLoaderEvent(false));
        }

        /// <summary>
        /// With social features off, only hermit, system and connect cards are built, and any other
        /// type returns null without touching the pool. Each built card comes from the pool and
        /// goes back to it in ResetCollectTab.
        /// </summary>
        private F88SocialCardViewController CreateSocialCard(F88SocialCardData cardData)
        {
            if (!Client.Facebook.ShowSocialFeatures &&
                cardData.Type != F88SocialCardType.HermitGift &&
                cardData.Type != F88SocialCardType.SystemGift &&
                cardData.Type != F88SocialCardType.ConnectFB)
            {
                return null;
            }

            if (cardData.Type == F88SocialCardType.ExpiredGift)
            {
                m_ExpiredGiftInList = true;
            }

            F88SocialCardViewController card = F88MasterPooler.Get<F88SocialCardViewController>();
            card.UpdateVisuals(cardData);

            return card;
        }

        private void RemoveExpiredCards()
        {
            GameObject currentGameObject;

            // Walking from the last child keeps the remaining indices valid if closing a card
            // takes it out of the grid.
            for (var i = m_CollectTabGrid.transform.childCount - 1; i >= 0; i--)
            {
                currentGameObject = m_CollectTabGrid.transform.GetChild(i).gameObject;
                F88SocialCardViewController card = currentGameObject.GetComponent<F88SocialCardViewController>();

                if (card.CardData.Type == F88SocialCardType.ExpiredGift)
                {
                    card.CloseCard();
                }
            }
        }

        /// <summary>
        /// element_amount is the number currently shown by the accepted-invite counter, cast to
        /// long.
        /// </summary>
        public void OnInviteButtonClicked()
        {
            Client.SocialZone.BroadcastButtonClickAnalyticEvent("invite");
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Dictionary<string, object> data = new Dictionary<string, object>();

                data.Add("element_count", 1);
                data.Add("element_amount", (long)m_AcceptedInviteAmountText.CurrentNumber);

                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.SocialZoneClickSendInvite, data);
            }

            Client.SocialZone.InviteFriends("social_zone_invite_button", OnInviteCompleted);
        }

        private void OnInviteCompleted()
        {
            PopupAnimator.SetTrigger(ANIMATOR_INVITE_TRIGGER);
        }
       
        /// <summary>
        /// Does nothing when asked for the tab that is already open. Otherwise it clears the open
        /// tab's cards and sets CurrentTab before building, so UpdateCollectTabContents runs. The
        /// collect tab object is shown only for Collect.
        /// </summary>
        public void SwitchTab(SocialTabType newTab)
        {
            if (newTab == CurrentTab)
            {
                return;
            }

            if (CurrentTab != SocialTabType.NONE)
            {
                ResetData();
            }

            CurrentTab = newTab;

            m_CollectTab.SetActive((newTab == SocialTabType.Collect));

            switch (newTab)
            {
                case SocialTabType.Collect:
                    SetupCollectTab();
                    break;
                case SocialTabType.Give:
                    break;
            }
        }

        /// <summary>
        /// Only refreshes the collect-all button, counting the friend gifts in the sent list; it
        /// does not rebuild the grid. It ignores null and any tab other than Collect.
        /// </summary>
        private void HandleSocialZoneCardUpdate(F88SocialZoneManager.F88Event_CollectTabCardUpdate eventData)
        {
            if (eventData == null)
            {
                return;
            }

            if(CurrentTab != SocialTabType.Collect)
            {
                return;
            }

            ToggleCollectAllButtonVisibility(eventData.CardData.Count(cardData => cardData.Type == F88SocialCardType.FriendGift));
        }

        /// <summary>
        /// Each count property is added only when the manager reports gifts of that kind, so a
        /// missing kind leaves the property out instead of sending 0.
        /// </summary>
        private void BroadcastImpressionAnalyticEvent(string origin)
        {
            F88AnalyticsEvent analyticsData = new F88AnalyticsEvent(EVENT_SOCIAL_ZONE_IMPRESSION);
            analyticsData.SetProperty("location", Client.AnalyticsService.Location);
            analyticsData.SetProperty("on_launch", false);

            if (Client.SocialZone.HasFriendsGifts())
            {
                analyticsData.SetProperty("gifts_waiting", Client.SocialZone.CurrentGiftCounters.NumberOfGifts);
            }

            if (Client.SocialZone.HasHermitGifts())
            {
                analyticsData.SetProperty("hermit_gifts_waiting", Client.SocialZone.CurrentGiftCounters.NumberOfHermitGifts);
            }

            if (Client.SocialZone.HasInvitesWaiting())
            {
                analyticsData.SetProperty("invite_accepted_waiting", Client.SocialZone.CurrentGiftCounters.NumberOfAcceptedInvites);
            }

            if (Client.SocialZone.HasExpiredGifts())
            {
                analyticsData.SetProperty("gifts_expired", Client.SocialZone.CurrentGiftCounters.NumberOfExpiredGifts);
            }

            Client.Broadcast(analyticsData);
        }

        /// <summary>
        /// Hermit, friend and system gifts count together as gifts left, and accepted invites count
        /// as invites left; other card types are not counted. The manager's counters are sent only
        /// as whether each one is above zero.
        /// </summary>
        private void BroadcastExitAnalyticsEvent()
        {
            F88AnalyticsEvent analyticsData = new F88AnalyticsEvent("SocialCenterExit");

            analyticsData.SetProperty("eligible_gifts_left", Client.SocialZone.RemainingEligibleGifts);

            int numberOfGifts = 0;
            int numberOfInvites = 0;

            F88SocialZoneManager.AnalyticsCounters counter = Client.SocialZone.CurrentAnalyticCounters;

            foreach (Transform child in m_CollectTabGrid.transform)
            {
                F88SocialCardViewController childObject = child.GetComponent<F88SocialCardViewController>();
                switch(childObject.CardData.Type)
                {
                    case F88SocialCardType.HermitGift:
                    case F88SocialCardType.FriendGift:
                    case F88SocialCardType.SystemGift:
                        numberOfGifts++;
                        break;
                    case F88SocialCardType.AcceptedInvite:
                        numberOfInvites++;
                        break;
                    default:
                        break;

                }
            }
            analyticsData.SetProperty("total_gifts_left", numberOfGifts);
            analyticsData.SetProperty("invite_accepted_left", numberOfInvites);


            analyticsData.SetProperty("invite_sent", counter.InvitesSent > 0);
            analyticsData.SetProperty("gifts_collected", counter.GiftsCollected > 0);
            analyticsData.SetProperty("hermit_gifts_collected", counter.HermitGiftCollected > 0);
            analyticsData.SetProperty("gifts_sent", counter.GiftsSent > 0);
            analyticsData.SetProperty("invite_accepted_collected", counter.InviteAcceptedCollected > 0);
            // Time.time is in seconds, so this is the number of seconds since the popup entry time
            // stored in the counters.
            analyticsData.SetProperty("time_in_social", Time.time - counter.PopupEnterTime);
            
            Client.Broadcast(analyticsData);
        }
    }
}
