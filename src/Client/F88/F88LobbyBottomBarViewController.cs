/*
 * Extends the bottom bar for the lobby with promo, gift, invite, quest map and hourly bonus
 * controls. Start runs the base setup first, then subscribes to slot download, loading back-press,
 * social zone, quest map tutorial, Facebook permission and hourly bonus events. OnDestroy releases
 * these before calling the base cleanup. The show and hide animation is driven by two animator
 * bools. Button handlers send analytics before opening popups, and the gift bubble is refreshed
 * from the social zone whenever cards or permissions change.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Shared.Analytics;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
    public class F88LobbyBottomBarViewController : F88BaseBottomBarViewController
    {
        private const string ANIMATOR_SHOW_LOBBY_IMMEDIATE = "ShowLobbyImmediate";

        private const string ANIMATOR_SHOW_LOBBY_ANIMATION = "ShowLobbyAnimation";

        public const string DEFAULT_PROMO_RIBBON_TEXT = "Coming Soon";

        private const string EVENT_SOCIAL_CENTER_CLICKED = "BottomBarSocialzoneButtonClicked";

        private const string EVENT_PROPERTY_GIFTS_INDICATOR = "gifts_indicator";

        private const string EVENT_PROPERTY_GIFTS_WAITING = "gifts_waiting";

        [SerializeField]
        private PromoButtonViewController _promoButton;
        
        [SerializeField]
        private Countable _giftButtonLabel;

        [SerializeField]
        private Countable _inviteButtonLabel;

        [SerializeField]
        private Button _questMapButton;

        [SerializeField]
        private CountableTimer _hourlyBonusTimer;


        protected override void Start()
        {
            _lastBankrollAmount = Client.F88Player.Credits.Value;
            // The base Start registers player value listeners and fills the labels, and it also
            // sets _lastBankrollAmount again from the credits.
            base.Start();
            Client.Add<F88SlotDownloadCompleted>(this.HandleSlotDownloadCompleted, uint.MaxValue);
            Client.Add<F88SloatLoadingBackPressEvent>(this.HandleSloatLoadingBackPressEvent, 0);
            Client.Add<F88SocialZoneManager.F88Event_CollectTabCardUpdate>(this.HandleSocialZoneCardUpdate, uint.MaxValue);
            Client.Add<F88QuestMapManager.TutorialButtonPressEvent>(this.HandleQuestMapButtonPress, uint.MaxValue);
            Client.Add<F88FacebookPermissionsAllowed>(this.HandleFacebookPermissionAllowedEvent,uint.MaxValue);
            Client.Add<F88HourlyBonusUpdateEvent>(this.HandleHourlyBonusUpdate, uint.MaxValue);
            // Applies hourly bonus data the manager already holds, so the timer starts without
            // waiting for the next update event.
            if (Client.HourlyBonusManager.HourlyBonusUpdateData != null)
            {
                HandleHourlyBonusUpdate(Client.HourlyBonusManager.HourlyBonusUpdateData);
            }
            (_questMapButton as Selectable).interactable = Client.QuestMapManager.IsQuestMapFeatureEnabled;
            // The handler ignores its argument, so passing null just sets the gift bubble's
            // initial state.
            HandleSocialZoneCardUpdate(null);
            _promoButton.Init();
        }
        
        protected override void OnDestroy()
        {
            // Lobby resources are released first, then the base removes its own subscriptions.
            _promoButton.Deinit();
            Client.Remove<F88SloatLoadingBackPressEvent>(this.HandleSloatLoadingBackPressEvent);
            Client.Remove<F88SlotDownloadCompleted>(this.HandleSlotDownloadCompleted);
            Client.Remove<F88SocialZoneManager.F88Event_CollectTabCardUpdate>(this.HandleSocialZoneCardUpdate);
            Client.Remove<F88QuestMapManager.TutorialButtonPressEvent>(this.HandleQuestMapButtonPress);
            Client.Remove<F88FacebookPermissionsAllowed>(this.HandleFacebookPermissionAllowedEvent);
            Client.Remove<F88HourlyBonusUpdateEvent>(this.HandleHourlyBonusUpdate);
            base.OnDestroy();
        }

        /// <summary>
        /// Both bools are always set to opposite values, so only one transition is requested. For
        /// example, show=true with immediate=false sets ShowLobbyAnimation true and
        /// ShowLobbyImmediate false.
        /// </summary>
        public void ShowLobbyBar(bool isShowLobbyBar, bool immediate = false)
        {
            if (immediate)
            {
                _animator.SetBool(ANIMATOR_SHOW_LOBBY_IMMEDIATE, isShowLobbyBar);
                _animator.SetBool(ANIMATOR_SHOW_LOBBY_ANIMATION, !isShowLobbyBar);
            }
            else
            {
                _animator.SetBool(ANIMATOR_SHOW_LOBBY_ANIMATION, isShowLobbyBar);
                _animator.SetBool(ANIMATOR_SHOW_LOBBY_IMMEDIATE, !isShowLobbyBar);
            }
        }

        protected override string GetBottomBarOrigin()
        {
            return "lobby";
        }

        public void HandleSendGiftClicked()
        {
            var dic = new Dictionary<string, object>();
            // Opens the social zone on its Collect tab, and the click is reported before the popup
            // request is broadcast.
            dic.Add("SocialTabType", F88SocialZoneViewController.SocialTabType.Collect);
            
            ReportSocialClickedAnalytics();
            
            HandleSocialButtonClicked(dic);
        }

        public void HandleInviteClicked()
        {
            
        }

        public void HandleQuestMapButtonClicked()
        {       
            SendQuestMapButtonClickedAnalyticsEvent();
            // Goes through the client singleton's popup manager directly rather than broadcasting
            // a request.
            F88Client.Instance.PopupManager.ShowPopup(new F88PopupRequest(F88PopupManager.PopupNames.QuestMap.ToString()));
        }

        public void UpdateHourlyTimer(DateTime endTime)
        {
            _hourlyBonusTimer.StartCounting(endTime); 
        }

        /// <summary>
        /// The hourly bonus manager's update (at login, poll and collect): the bar counts down to the next bonus while
        /// one is to come, as the hourly bonus view does.
        /// </summary>
        private void HandleHourlyBonusUpdate(F88HourlyBonusUpdateEvent data)
        {
            // An end time in the past leaves the timer as it is.
            if (data.EndTime > DateTime.UtcNow)
            {
                UpdateHourlyTimer(data.EndTime);
            }
        }

        public void UpdateSocialLabels(int giftCounter = 0, int inviteCounter = 0)
        {
            // Only the invite label is updated from these counters.
            _inviteButtonLabel.UpdateNumber(inviteCounter);
        }

        /// <summary>
        /// Once a slot finishes downloading, the lobby bar destroys itself.
        /// </summary>
        private void HandleSlotDownloadCompleted(F88SlotDownloadCompleted arg0)
        {
            Destroy(gameObject);
        }

        private void HandleSloatLoadingBackPressEvent(F88SloatLoadingBackPressEvent arg0)
        {
            // Backing out of slot loading brings the lobby bar back with the animated transition.
            ShowLobbyBar(true);
        }

        private void HandleSocialZoneCardUpdate(F88SocialZoneManager.F88Event_CollectTabCardUpdate unused)
        {
            UpdateGiftButtonBubble();
        }
        
       

        private void HandleFacebookPermissionAllowedEvent(F88FacebookPermissionsAllowed data)
        {
            UpdateGiftButtonBubble();
        }

        /// <summary>
        /// The bubble is the label's parent. It shows only when the social zone allows the
        /// indicator and the gift count is above 0, for example a count of 0 hides it. The number
        /// is updated either way.
        /// </summary>
        private void UpdateGiftButtonBubble()
        {
            _giftButtonLabel.transform.parent.gameObject.SetActive((Client.SocialZone.ShouldShowGiftIndicator && Client.SocialZone.GetGiftValueIndicator() > 0));
            _giftButtonLabel.UpdateNumber(Client.SocialZone.GetGiftValueIndicator());
        }
        
        private void ReportSocialClickedAnalytics()
        {
            var analyticsData = new F88AnalyticsEvent(EVENT_SOCIAL_CENTER_CLICKED);
            var giftsAvailable = Client.SocialZone.GetGiftValueIndicator();
            // With 3 gifts waiting, this sends gifts_indicator "yes" and gifts_waiting 3; with
            // none, it sends only "no".
            analyticsData.SetProperty(EVENT_PROPERTY_GIFTS_INDICATOR, giftsAvailable > 0 ? "yes" : "no");
            if (giftsAvailable > 0)
            {
                analyticsData.SetProperty(EVENT_PROPERTY_GIFTS_WAITING, giftsAvailable);
            }
            analyticsData.SetProperty("location", Client.AnalyticsService.Location);
            Client.Broadcast(analyticsData);
            
            // The Redshift event is sent in addition to the broadcast, and only when Redshift is
            // enabled.
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.BottomBarSocialzoneButtonClicked, null);
            }
        }

        private void SendQuestMapButtonClickedAnalyticsEvent()
        {
            var event_ = new F88AnalyticsEvent("BottomBarMapClicked");
            event_.SetProperty("location", Client.AnalyticsService.Location);
            Client.Broadcast(event_);
            if (Client.AnalyticsService.RedshiftEnabled)
            {
                Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.BottomBarMapClicked, null);
            }
        }

        /// <summary>
        /// A quest map tutorial press follows the same path as a real button click, analytics
        /// included.
        /// </summary>
        private void HandleQuestMapButtonPress(F88QuestMapManager.TutorialButtonPressEvent args)
        {
            HandleQuestMapButtonClicked();
        }
    }
}
