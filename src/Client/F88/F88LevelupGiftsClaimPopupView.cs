/*
 * Shows the pop-up for claiming all pending level-up gifts at once. On entry it reads the
 * unclaimed data, the analytics object and the claim callback from PopupExtraData, shows the total
 * and sends an impression event. A claim click sends analytics, invokes the callback with the
 * total in cents, plays a coin explosion and hides the pop-up. The back button is blocked, so
 * claiming is the only way out.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
	public class F88LevelUpGiftsClaimPopupView : F88BasePopupController
	{
		public F88LevelupGiftsUnclaimedData LevelupGiftsUnclaimedData { get; private set; }

		[SerializeField] private Countable _rewardText;
		[SerializeField] private Button _claimButton;

		private Delegate _claimCallback;

		private F88LevelupGiftsAnalytics _analytics;

		protected override void OnPopupShow(F88ErrorPopupData popupServerData = null)
		{
			base.OnPopupShow(popupServerData);

			// Disable back button permanently on this popup
			Client.Remove<F88BackButtonPressEvent>(OnBackPressed);
		}

		protected override void OnPopupEnterStart()
		{
			// All three keys must be present with the expected types, or the cast fails before the
			// button is wired.
			LevelupGiftsUnclaimedData = (F88LevelupGiftsUnclaimedData)PopupExtraData["LevelUpGiftsClaim"];

			_analytics = (F88LevelupGiftsAnalytics)PopupExtraData["analytics"];

			_rewardText.UpdateNumber(LevelupGiftsUnclaimedData.TotalReward, -1);
			_claimCallback = (Delegate)PopupExtraData["LevelUpGiftsClaimCallback"];

			_claimButton.onClick.AddListener(HandleClaimClickEvent);

			SendImpressionEvent(LevelupGiftsUnclaimedData);
		}

		protected override void OnBackPressed(F88BackButtonPressEvent backButtonPressEvent)
		{
			Client.Cancel(backButtonPressEvent);
		}

		private void HandleClaimClickEvent()
		{
			// The listener is removed first, so extra clicks while the pop-up hides do nothing and
			// the claim runs once per entry.
			_claimButton.onClick.RemoveListener(HandleClaimClickEvent);

			_analytics.SendAllGiftsClaimedEvent(LevelupGiftsUnclaimedData);

			if (_claimCallback != null)
			{
				// DynamicInvoke passes the cents value as the only argument, so the stored
				// delegate must take exactly one parameter of that value's type.
				_claimCallback.DynamicInvoke(LevelupGiftsUnclaimedData.TotalRewardInCents);
			}

			Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Coin_Explosion, transform.position, default(Quaternion), null);

			Hide(0.0f);
		}

		public void SendImpressionEvent(F88LevelupGiftsUnclaimedData data)
		{
			_analytics.SendUnclaimedGiftsPopupImpressionEvent(data);
		}
	}
}
