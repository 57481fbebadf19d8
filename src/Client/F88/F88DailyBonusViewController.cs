/*
 * Drives the daily bonus popup. On entry it subscribes to collect, clear-data and Facebook events,
 * then Setup reads the feature manager's daily bonus data to fill the friend and return cards, the
 * slider fills, the amount counters and the animator's Facebook flags. The card setup passes pick
 * the highlighted card indices that the fills and the highlight animation read later, so they must
 * run first. Claiming broadcasts a collect request, and both its completion and its error close
 * the popup; the collect response only sends analytics and stores old credits. On exit the
 * subscriptions are removed, and when the exit ends the coin effect plays and the bonus data is
 * deleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using RENNOTIA.Client.F88.Analytics;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
    public class F88DailyBonusViewController : F88BasePopupController
    {
        [Header("General")]
        [SerializeField] private CurvedText _dailyBonusSubTitleText;
        [SerializeField] private Transform _coinEffectPosition;

        [SerializeField] Button _sendGiftButton;
        [SerializeField] Button _claimButton;

        [Header("Friends Bonus")]
        [SerializeField] SliderRangeController _friendDragonFill;
        /// <summary>
        /// Friend cards pair by index with FriendsBonus.Bonuses. Each card shows a range from its
        /// threshold up to one below the next card's threshold, and the last card has no upper
        /// bound.
        /// </summary>
        [SerializeField] F88DailyBonusCardViewController[] _friendCards;

        [Header("Return Bonus")]
        [SerializeField] SliderRangeController _returnDragonFill;
        /// <summary>
        /// Return cards pair by index with ReturnBonus.Bonuses, whose thresholds are compared with
        /// the consecutive day count.
        /// </summary>
        [SerializeField] F88DailyBonusCardViewController[] _returnCards;

        [Header("Scroll")]
        [SerializeField] Countable _dailyBonusBase;
        [SerializeField] Countable _friendsBonus;
        [SerializeField] Countable _returnBonus;
        [SerializeField] Countable _totalBonus;

        const string ANIMATOR_FACEBOOK_BOOL = "Facebook";
        const string ANIMATOR_FACEBOOK_FRIENDS_PERMISSION_BOOL = "FriendsPermission";
        const string DAILY_BONUS_TITLE_SUB_TEXT = "COLLECT EVEN MORE BY PLAYING TOMORROW";
        const string VALUE_TITLE = "Daily Bonus";

        /// <summary>
        /// Used for more than error tagging: it is also the gift origin, the invite origin, both
        /// button-click analytics keys and the upgrade source.
        /// </summary>
        const string ERROR_DAILY_BONUS = "daily_bonus";
        const int MAX_FACEBOOK_INVITE = 50;

        const int APP_LAUNCH_TRUE = 1;
        const int APP_LAUNCH_FALSE = 0;

        Animator _animator;
        F88DailyBonusFeatureData _data;
        /// <summary>
        /// SetupReturnCards and SetupFriendCards choose these indices, and an index keeps its last
        /// value when no card matches. The fills and StartHighlightedCardsAnimation use them to
        /// index the card arrays.
        /// </summary>
        int m_HighlightedReturnCardIndex;
        int m_HighlightedFriendCardIndex;

        /// <summary>
        /// Formato fills this with the consecutive day count for the impression's category
        /// property.
        /// </summary>
        const string FORMAT_CATEGORY = "{0}_days_consecutive";

        /// <summary>
        /// The Facebook sign-in event sets this and its cancel event clears it. When the next popup
        /// entry finds it set, it resets the return card labels before Setup runs.
        /// </summary>
        bool _didUpgradeToFacebook = false;

        protected override void OnPlayEnterSound()
        {
            AudioController.Play(F88SoundManager.SoundType.PopupOpen_DailyBonus.ToString());
        }

        protected override void OnPopupEnterStart()
        {
            if (_didUpgradeToFacebook)
            {
                _didUpgradeToFacebook = false;
                ResetAllReturnCards();
            }

            SendImpressionAnalytics();
            // _animator must be fetched here, before Setup sets its bools. Each subscription below
            // is removed by a matching call in OnPopupExitStart.
            _animator = GetComponent<Animator>();
            Client.Add<F88DailyCollectResponse>(OnCollectResponse);
            Client.Add<RestartGameState.ClearDataEvent>(OnClearDataEvent);
            Client.Add<F88FacebookMergeEvent>(HandleFacebookMergeEvent);
            Client.Add<F88FacebookSignInEvent>(HandleFacebookSignInEvent);
            Client.Add<F88FacebookCancelSignInEvent>(HandleFacebookCancelSignInEvent);

            Setup();
        }

        private void SendImpressionAnalytics()
        {
            // Money values go out in dollars through GetDollarValue, and on_launch is always sent
            // as 1 here.
            var impressionAnalytics = new F88AnalyticsEvent("DailyBonusImpression");
            var dailyBonusData = Client.FeatureManager.DailyBonusFeatureData;

            impressionAnalytics.SetProperty("category", FORMAT_CATEGORY.Formato(dailyBonusData.ReturnBonus.ConsecutiveDays));
            impressionAnalytics.SetProperty("location", Client.AnalyticsService.Location);
            impressionAnalytics.SetProperty("title", VALUE_TITLE);
            impressionAnalytics.SetProperty("on_launch", APP_LAUNCH_TRUE);
            impressionAnalytics.SetProperty("value", GetDollarValue(dailyBonusData.TotalAmount));
            impressionAnalytics.SetProperty("friends_count", dailyBonusData.FriendsBonus.FriendsAmount);

            Client.Broadcast(impressionAnalytics);
            // The Redshift event adds the popup's load time and the whole-unit total amount. It is
            // sent only when Redshift analytics is on.
            if (Client.AnalyticsService.RedshiftEnabled)
            {
	            var parameters = new Dictionary<string, object>();
				parameters.Add("booster", false);
				parameters.Add("ms_to_load", Client.CountingService.GetLoadingTime("DailyBonusPopupLoad", true).ToRedshiftTimeFormat());
				parameters.Add("amount", dailyBonusData.TotalAmount.NoCents());

				Client.AnalyticsService.SendEvent(Shared.Analytics.SGAnalyticsEventIds.DailyBonusImpression, parameters);
            }
        }

        protected override void OnPopupExitStart()
        {
            Client.Remove<F88DailyCollectResponse>(OnCollectResponse);
            Client.Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
            Client.Remove<F88FacebookMergeEvent>(HandleFacebookMergeEvent);
            Client.Remove<F88FacebookSignInEvent>(HandleFacebookSignInEvent);
            Client.Remove<F88FacebookCancelSignInEvent>(HandleFacebookCancelSignInEvent);

            // Turns off the quick loader that OnCollectButtonClicked turns on.
            Client.Broadcast(new F88QuickLoaderEvent(false));
        }

        protected override void OnPopupExitEnd()
        {
            // Runs after the exit ends: it plays the coin fountain at the marked position and
            // deletes the bonus data, so any later Setup needs the feature manager to hold new
            // data.
            Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Coin_Fountain, _coinEffectPosition.position, default(Quaternion));
            Client.FeatureManager.DeleteDailyBonusFeatureData();
        }

        #region Setup

        /// <summary>
        /// WaitForDailyBonusDataUpdate also calls this after a Facebook merge. It re-enables the
        /// claim button and relies on OnPopupEnterStart having already set _animator.
        /// </summary>
        public void Setup()
        {
            F88DailyBonusFeatureData dailyBonusData = Client.FeatureManager.DailyBonusFeatureData;

            _claimButton.interactable = true;

            // Card setup comes before the fills and the highlight animation because it picks the
            // highlighted indices they read.
            SetupFriendCards(dailyBonusData.FriendsBonus);
            SetupReturnCards(dailyBonusData.ReturnBonus);
            SetupSendGiftState();
            UpdateTitleSubTextIfExceededNumberOfConsecutiveDaysPlayed(dailyBonusData.ReturnBonus);
            SetupScroll(dailyBonusData);
            UpdateFriendsFill(dailyBonusData.FriendsBonus);
            UpdateReturnFill(dailyBonusData.ReturnBonus);
            StartHighlightedCardsAnimation();

            // Safe mode clears both animator flags. Otherwise the Facebook flag follows the login
            // state, and without friends permission the config chooses which flag to clear: the
            // permission flag when PlayWithFriendsEnable is on, the Facebook flag when it is off.
            if (Client.ConnectionData.InSafeMode)
            {
                _animator.SetBool(ANIMATOR_FACEBOOK_BOOL, false);
                _animator.SetBool(ANIMATOR_FACEBOOK_FRIENDS_PERMISSION_BOOL, false);
            }
            else
            {
                _animator.SetBool(ANIMATOR_FACEBOOK_BOOL, Client.Facebook.IsLoggedIn);

                Client.Facebook.PrintHasFriendsPermissionToLog();

                if (Client.Facebook.HasFriendsPermission())
                {
                    _animator.SetBool(ANIMATOR_FACEBOOK_FRIENDS_PERMISSION_BOOL, true);
                }
                else
                {
                    var playWithFriendsAbVariant = Client.ConfigData.DailyBonus.PlayWithFriendsEnable ? ANIMATOR_FACEBOOK_FRIENDS_PERMISSION_BOOL : ANIMATOR_FACEBOOK_BOOL;

                    _animator.SetBool(playWithFriendsAbVariant, false);
                }
            }
        }

        public void UpdateTitleSubTextIfExceededNumberOfConsecutiveDaysPlayed(F88DailyBonusReturnData returnData)
        {
            // The sub text is blank once the consecutive days reach the number of return bonuses;
            // for example, 7 days with 7 bonuses gives an empty string.
            _dailyBonusSubTitleText.text = returnData.ConsecutiveDays >= Client.FeatureManager.DailyBonusFeatureData.ReturnBonus.Bonuses.Count ? string.Empty : DAILY_BONUS_TITLE_SUB_TEXT;
        }

        public void UpdateReturnFill(F88DailyBonusReturnData returnData)
        {
            // Past the last card the slider is full. Otherwise it reaches the end of the
            // highlighted card: index 2 of 7 cards gives 3/7, about 0.43, and the 1f forces float
            // division.
            if (returnData.ConsecutiveDays >= _returnCards.Length)
            {
                _returnDragonFill.MaxRange = 1f;
                return;
            }
            _returnDragonFill.MaxRange = (m_HighlightedReturnCardIndex + 1f) / _returnCards.Length;
        }

        public void UpdateFriendsFill(F88DailyBonusFriendsData friendData)
        {
            if (friendData.FriendsAmount >= friendData.Bonuses[friendData.Bonuses.Count - 1].Threshold)
            {
                _friendDragonFill.MaxRange = 1f;
            }
            // This assignment decides the final range. Non-Facebook players get an empty slider,
            // and Facebook players get the fraction up to the highlighted friend card; index 1 of
            // 4 cards gives 0.5.
            _friendDragonFill.MaxRange = Client.Facebook.IsLoginAsFacebook() ? (m_HighlightedFriendCardIndex + 1f) / _friendCards.Length : 0;
        }

        #endregion

        #region Buttons

        public void HandleSendGiftsClicked()
        {
            if (Client.Facebook.IsLoginAsFacebook())
            {
                // The button stays disabled until SendGiftToAllFriends invokes the last callback,
                // which re-enables it. Non-Facebook players get no action.
                _sendGiftButton.interactable = false;
                F88SocialCardData card = new F88SocialCardData("0", F88SocialCardType.NONE, null);
                Client.SocialZone.SendGiftToAllFriends(ERROR_DAILY_BONUS, card, null, () => { _sendGiftButton.interactable = true; });
            }
        }

        public void HandlePlayWithFriendsClicked()
        {
            Client.Facebook.RequestFacebookFriendsPermission();
        }

        public void HandleInviteClicked()
        {
            if (Client.Facebook.IsLoginAsFacebook())
            {
                // The invite starts only for Facebook logins, and handleInviteSuccessEvent
                // receives the invited ids.
                Client.FacebookManager.SendFacebookInvite(handleInviteSuccessEvent);
            }
        }

        private void handleInviteSuccessEvent(string[] ids)
        {
            // The ids are passed to the social zone first, and their count becomes the
            // invites_sent property.
            int inviteCnt = ids.Length;
            F88SocialZoneRequest.SendInviteToFriends(ids);

            var inviteSentAnalyticEvent = new F88AnalyticsEvent("InviteSent");
            inviteSentAnalyticEvent.SetProperty("origin", ERROR_DAILY_BONUS);
            inviteSentAnalyticEvent.SetProperty("invites_sent", inviteCnt);
            Client.Broadcast(inviteSentAnalyticEvent);
        }

        public void StartHighlightedCardsAnimation()
        {
            // Friend cards are highlighted only for Facebook logins, while the return card at its
            // highlighted index is always highlighted.
            if (Client.GetPlayerLoginMethod() == LoginMethod.Facebook)
            {
                _friendCards[m_HighlightedFriendCardIndex].UpdateSelectedHighlightedCardColor();
            }

            _returnCards[m_HighlightedReturnCardIndex].UpdateSelectedHighlightedCardColor();
        }

        public void OnCollectButtonClicked()
        {
            // Disabling the claim button blocks repeat requests, including those from
            // OnBackPressed, until Setup enables it again. The quick loader shows while the
            // request runs.
            _claimButton.interactable = false;
            Client.Broadcast(new F88QuickLoaderEvent(true));

            F88DailyCollectRequest webRequest = new F88DailyCollectRequest();

            webRequest.OnComplete.AddListener(OnClaimComplete);
            webRequest.OnException.AddListener(OnClaimError);
            Client.Broadcast(webRequest);
        }

        public void OnClaimComplete()
        {
            // Both a successful claim and OnClaimError end here, so the popup hides either way.
            Hide(0.7f);
        }

        public void OnClaimError(Exception e)
        {
            // Error code 13 is used for the log message, the handled exception report and both
            // silent error events. The failure is reported without showing an error popup, and the
            // loader is turned off before this popup hides.
            string errorMessage = "Show_Error_Popup_ErrorCode_{0}_Message_{1}_ExceptionMessage_{2}".Formato(13, "We're experiencing an issue in the game. Please try again shortly.", e.Message);
            var exception = new Exception(errorMessage);
            F88LoggingUtil.DebugLog("F88ErrorPopup", "Show", errorMessage, null);
            Client.Crittercism.CallLogHandledException(exception);

            var silentErrorEvent = new F88AnalyticsEvent("SilentError");
            silentErrorEvent.SetProperty("error_type", ERROR_DAILY_BONUS);
            silentErrorEvent.SetProperty("error_id", 13);
            silentErrorEvent.SetProperty("reason_data", e.Message);
            Client.Broadcast(silentErrorEvent);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
                var parameters = new Dictionary<string, object>();
                parameters.Add("error_category", ERROR_DAILY_BONUS);
                parameters.Add("error_reason", 13);
                parameters.Add("reason_data", e.Message);

                Client.AnalyticsService.SendEvent(Shared.Analytics.SGAnalyticsEventIds.SilentError, parameters);
            }

            Client.Broadcast(new F88QuickLoaderEvent(false));
            OnClaimComplete();
        }

        private void ShowRestartError(int errorCode, Exception e)
        {
            // Builds a restart message whose restart action switches to RestartGameState with the
            // code and whose other action hides this popup at once.
            var errorData = F88Errors.RestartMessage(errorCode, e.Message, OnRestartGameAfterError, OnRetryCollectFail);
            F88ErrorPopup.Show(errorData);
        }

        private void OnRetryCollect(int errorCode)
        {
            OnCollectButtonClicked();
        }

        private void OnRetryCollectFail(int errorCode)
        {
            Hide(0);
        }

        private void OnRestartGameAfterError(int errorCode)
        {
            Client.SwitchGameState(new RestartGameState(), errorCode:errorCode);
        }

        public void FacebookIncentiveClicked()
        {
            // The bonus data is deleted before the upgrade, so after a merge
            // WaitForDailyBonusDataUpdate waits for replacement data before it rebuilds the popup.
            Client.FacebookManager.SendButtonClickAnalytics(ERROR_DAILY_BONUS, ERROR_DAILY_BONUS);
            Client.FeatureManager.DeleteDailyBonusFeatureData();
            Client.FacebookManager.UpgradeToFacebook(ERROR_DAILY_BONUS);
        }



        #endregion

		#region UI CALLBACKS
		protected override void OnBackPressed(F88BackButtonPressEvent backButtonPressEvent)
		{
			// The back press is cancelled here. It claims only while the claim button is enabled,
			// so presses during a pending request do nothing more.
			Client.Cancel(backButtonPressEvent);

			if (_claimButton.interactable)
			    OnCollectButtonClicked();
		}
		#endregion

        #region Private Methods

        /// <summary>
        /// Needs at least as many Bonuses as cards. With thresholds 0, 5 and 10 the cards cover
        /// 0-4, 5-9 and 10 and up, so 7 friends highlights index 1.
        /// </summary>
        private void SetupFriendCards(F88DailyBonusFriendsData friendData)
        {
            List<F88DailyBonusThresholdData> bonuses = friendData.Bonuses;

            for (int cardIndex = 0; cardIndex < _friendCards.Length; cardIndex++)
            {
                bool isHighlighted;

                if (cardIndex + 1 < _friendCards.Length)
                {
                    var start = bonuses[cardIndex].Threshold;
                    var end = bonuses[cardIndex + 1].Threshold - 1;
                    _friendCards[cardIndex].SetupCard(start, end, GetDollarValue(bonuses[cardIndex].Bonus));

                    isHighlighted = InRange(start, end, friendData.FriendsAmount);
                }
                else
                {
                    _friendCards[cardIndex].SetupCard(bonuses[cardIndex].Threshold.ToString(), GetDollarValue(bonuses[cardIndex].Bonus));

                    // The last card's range runs up to int.MaxValue, so any count at or above its
                    // threshold matches.
                    isHighlighted = InRange(bonuses[cardIndex].Threshold, int.MaxValue, friendData.FriendsAmount);
                }

                if (isHighlighted)
                {
                    m_HighlightedFriendCardIndex = cardIndex;
                }
            }
        }

        private void SetupReturnCards(F88DailyBonusReturnData returnData)
        {
            for (int cardIndex = 0; cardIndex < _returnCards.Length; cardIndex++)
            {
                _returnCards[cardIndex].SetupCard(returnData.Bonuses[cardIndex].Threshold.ToString(), GetDollarValue(returnData.Bonuses[cardIndex].Bonus));

                // A card is highlighted when its threshold equals the day count, or, once the
                // count exceeds the card count, when its threshold equals the card count. With 5
                // cards and 8 days, the card with threshold 5 is highlighted.
                bool isHighlighted = returnData.Bonuses[cardIndex].Threshold == returnData.ConsecutiveDays || // Still within range
                                     (returnData.ConsecutiveDays >= _returnCards.Length + 1 && returnData.Bonuses[cardIndex].Threshold == _returnCards.Length); // Beyond last card
                if (isHighlighted)
                {
                    m_HighlightedReturnCardIndex = cardIndex;
                }
            }
        }

        private void SetupSendGiftState()
        {
            if (Client.GetPlayerLoginMethod() == LoginMethod.Facebook)
            {
                var eligibleIds = new List<F88BasePlayer>();
                // The send-gift button is enabled only when at least one eligible Facebook friend
                // comes back. Other login methods leave its state unchanged.
                Client.SocialZone.GetEligibleFBFriends(ref eligibleIds);

                _sendGiftButton.interactable = eligibleIds.Count > 0;
            }
        }

        private void ResetAllReturnCards()
        {
            // Relabels each return card with its index and the current bonus in dollars. It reads
            // Bonuses from the feature manager, so that data must be present.
            for (int cardIndex = 0; cardIndex < _returnCards.Length; cardIndex++)
            {
                _returnCards[cardIndex].SetupCard(cardIndex.ToString(), GetDollarValue(Client.FeatureManager.DailyBonusFeatureData.ReturnBonus.Bonuses[cardIndex].Bonus));
            }
        }

        #endregion

        #region Event Responses

        private void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
        {
            // Calls OnPopupExitStart directly to drop the subscriptions and hide the loader before
            // the data is deleted and the popup closes.
            OnPopupExitStart();
            Client.FeatureManager.DeleteDailyBonusFeatureData();
            Close();
        }

        private void HandleFacebookMergeEvent(F88FacebookMergeEvent data)
        {
            // Waits in a coroutine that polls each frame while the bonus data is null.
            StartCoroutine(WaitForDailyBonusDataUpdate());
        }

        private void HandleFacebookSignInEvent(F88FacebookSignInEvent data)
        {
            _didUpgradeToFacebook = true;
        }

        private void HandleFacebookCancelSignInEvent(F88FacebookCancelSignInEvent data)
        {
            _didUpgradeToFacebook = false;
        }

        private IEnumerator WaitForDailyBonusDataUpdate()
        {
            // Polling has no time limit. Once data exists, it plays the coin effect and reruns
            // Setup.
            while (Client.FeatureManager.DailyBonusFeatureData == null)
            {
                yield return null;
            }

            Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Coin_Fountain, _coinEffectPosition.position, default(Quaternion));

            Setup();
        }

        #endregion

        #region Scroll
        private void SetupScroll(F88DailyBonusFeatureData data)
        {
            // Each counter receives its value in dollars from GetDollarValue.
            _dailyBonusBase.UpdateNumber(GetDollarValue(data.LevelBonus.Amount), -1f);
            _friendsBonus.UpdateNumber(GetDollarValue(data.FriendsBonus.Amount), -1f);
            _returnBonus.UpdateNumber(GetDollarValue(data.ReturnBonus.Amount), -1f);
            _totalBonus.UpdateNumber(GetDollarValue(data.TotalAmount), -1f);
        }
        #endregion

        #region Logic

        /// <summary>
        /// Both bounds are inclusive: InRange(5, 9, 9) is true and InRange(5, 9, 10) is false.
        /// </summary>
        private bool InRange(int min, int max, int value)
        {
            return value >= min && value <= max;
        }

        private int GetDollarValue(int value)
        {
            // Integer division drops the cents, so 12345 becomes 123; the decimal overload keeps
            // them and gives 123.45.
            return value / 100;
        }

        private decimal GetDollarValue(decimal value)
        {
            return value / 100;
        }

        #endregion

        #region Analytics

        public void OnCollectResponse(F88DailyCollectResponse response)
        {
            var claimDailyAnalytic = new F88AnalyticsEvent("DailyBonusCollected");
            // coins_awarded is the response's credits minus the player's current credits, in whole
            // dollars. OldCredits is set from the response only after the analytics are sent.
            claimDailyAnalytic.SetProperty("coins_awarded", GetDollarValue(response.Data.PlayerCredits.Value - Client.F88Player.Credits.Value));
            Client.Broadcast(claimDailyAnalytic);

            if (Client.AnalyticsService.RedshiftEnabled)
            {
	            var parameters = new Dictionary<string, object>();
	            parameters.Add("booster", false);
	            // The Redshift claim and coin-source events both report the total counter's
	            // current number cast to long.
	            parameters.Add("amount", (long)_totalBonus.CurrentNumber);

	            Client.AnalyticsService.SendEvent(Shared.Analytics.SGAnalyticsEventIds.DailyBonusClaim, parameters);

				var additionalParameter = new Dictionary<string, object>();
				additionalParameter.Add("amount", (long)_totalBonus.CurrentNumber);
				additionalParameter.Add("inflow_outflow", "inflow");

				Client.AnalyticsService.SendEvent(Shared.Analytics.SGAnalyticsEventIds.CoinSourceDailyBonus, additionalParameter);
            }

            Client.F88Player.OldCredits = response.Data.OldCredits;
        }
        #endregion
    }
}
