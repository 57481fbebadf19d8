/*
 * Shows the hourly bonus panel as either a countdown to the next bonus or a collect state, with
 * the displayed amount scaled by the active boost multiplier. Start seeds the view from the
 * manager's last update, then subscribes to update events, collect responses and boost start/end
 * events; OnDestroy removes the same subscriptions. Each update, boost change or timer expiry
 * passes through SetupTimer, which picks countdown or collect and calls SetView to switch panels,
 * animator flag, background and labels. A press broadcasts a collect request, and the matching
 * response sends analytics, plays the coin effect and stores the old credit total.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{
	public class F88HourlyBonusViewController : F88MonoBehaviour
	{
		/// <summary>
		/// The boost formats take the multiplier as their argument, so a multiplier of 2 renders
		/// "X2 FREE COINS!" and "COLLECT X2 BONUS".
		/// </summary>
		public const string FREE_COINS = "FREE COINS";
		public const string FORMAT_FREE_COINS_BOOST = "X{0} FREE COINS!";
		public const string COLLECT_BONUS = "COLLECT BONUS";
		public const string FORMAT_COLLECT_BONUS_BOOST = "COLLECT X{0} BONUS";

		[SerializeField]
		private GameObject _timerPanel;

		[SerializeField]
		private GameObject _collectPanel;

		[SerializeField]
		private Button _collectButton;

		[SerializeField]
		private CountableTimer _timer;

		[SerializeField]
		private Countable _bonusAmount;

		[SerializeField]
		private Animator _animator;

		[SerializeField]
		private Transform _coinEffectPosition;

		[SerializeField]
		private GameObject _normalBG;

		[SerializeField]
		private GameObject _boostedBG;

		[SerializeField]
		private Text _freeCoinsText;

		[SerializeField]
		private Text	_collectBonusText;
        
		private bool _isCounting;
		/// <summary>
		/// A value of 1 means no boost; any value above 1 scales displayed and reported amounts and
		/// selects the boosted graphics and text.
		/// </summary>
		private float _boostMultipler = 1;

		/// <summary>
		/// Kept so a boost starting or ending can rebuild the view from the last server data
		/// without waiting for a new update event.
		/// </summary>
		private F88HourlyBonusUpdateEvent lastHourlyBonusUpdateEvent = null;

		const string ANIMATOR_COLLECT_BONUS_PARAM = "IsReadyToCollect";

		public List<GameObject> additionalGraphicsGameobjects;

		[System.Serializable]
		private class HourlyBonusGraphics
		{
			public Sprite blurSprite;
			public Sprite backgroundSprite;
		}
		protected virtual void Start()
		{
			_collectButton.interactable = true;

			if (Client.HourlyBonusManager.HourlyBonusUpdateData != null)
			{
				HandleHourlyBonusData(Client.HourlyBonusManager.HourlyBonusUpdateData);
			}

			// The multiplier must be set before the amount is rescaled, because SetupTimer reads
			// _boostMultipler at call time.
			if(Client.HourlyBonusManager.HourlyBonusData.BoostData != null && Client.HourlyBonusManager.IsBoostActive)
			{
				_boostMultipler = Client.HourlyBonusManager.HourlyBonusData.BoostData.Multiplier;
				// Applied a second time so the amount is scaled by the boost multiplier; this call
				// is skipped while HourlyBonusUpdateData is null.
				if (Client.HourlyBonusManager.HourlyBonusUpdateData != null)
					HandleHourlyBonusData(Client.HourlyBonusManager.HourlyBonusUpdateData);
			}

			Client.Add<F88HourlyCollectResponse>(HandleCollectResponse, uint.MaxValue);
			Client.Add<F88HourlyBonusUpdateEvent>(HandleHourlyBonusData, uint.MaxValue);
			Client.HourlyBonusManager.HourlyBonusBoostStartedEvent += HandleHourlyBonusBoostStarted;
			Client.HourlyBonusManager.HourlyBonusBoostEndedEvent += HandleHourlyBonusBoostEnded;
		}

		/// <summary>
		/// Every subscription made in Start is removed here, so none of these handlers runs after
		/// the view is destroyed.
		/// </summary>
		protected virtual void OnDestroy()
		{
			Client.Remove<F88HourlyCollectResponse>(HandleCollectResponse);
			Client.Remove<F88HourlyBonusUpdateEvent>(HandleHourlyBonusData);
			Client.HourlyBonusManager.HourlyBonusBoostStartedEvent -= HandleHourlyBonusBoostStarted;
			Client.HourlyBonusManager.HourlyBonusBoostEndedEvent -= HandleHourlyBonusBoostEnded;
		}

		public void OnHourlyBonusButtonPress()
		{
			// The button stays non-interactive while the request is pending and is re-enabled when
			// it completes or throws.
			_collectButton.interactable = false;
            
			var request = ScriptableObject.CreateInstance<F88HourlyCollectRequest>();
			request.OnComplete.AddListener
			(
				() =>
				{
					_collectButton.interactable = true;
				}
			);

			request.OnException.AddListener
			(
				(ex) =>
				{
					_collectButton.interactable = true;
				}
			);

			Client.Broadcast(request);
		}

		public void PlayCoinEffect()
		{
			Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Coin_Flow,
				_coinEffectPosition.position);
		}

		private void SetupTimer(System.DateTime endTime, long amount)
		{
			// The cast truncates toward zero, so 1500 at ×2 gives 3000 and 1001 at ×1.5 gives
			// 1501.
			amount = (long)(amount * _boostMultipler);
            
			// An end time in the future means the bonus is still cooling down; an end time now or
			// in the past shows the collect state with the amount.
			if (endTime > System.DateTime.UtcNow)
			{
				_timer.StartCounting(endTime);
				_timer.OnTimerDone += OnTimerEnded;
				SetView(true);
			}
			else
			{
				// Negative amounts are shown as 0.
				_bonusAmount.UpdateNumber(amount < 0 ? 0 : amount, -1);
				SetView(false);
			}
		}

		void HandleHourlyBonusBoostStarted(F88HourlyBonusFeatureData.HourlyBoostData data)
		{
			_boostMultipler = data.Multiplier;
			// Without a stored update there is nothing to redraw, and the new multiplier only
			// takes effect on the next update.
			if(lastHourlyBonusUpdateEvent != null)
				HandleHourlyBonusData(lastHourlyBonusUpdateEvent);
		}

		void HandleHourlyBonusBoostEnded(F88HourlyBonusFeatureData.HourlyBoostData data)
		{
			_boostMultipler = 1;
			if(lastHourlyBonusUpdateEvent != null)
				HandleHourlyBonusData(lastHourlyBonusUpdateEvent);
		}

		private void HandleCollectResponse(F88HourlyCollectResponse response)
		{
			F88AnalyticsEvent collectHourlyBonusEventData = new F88AnalyticsEvent("CoinSourceHourlyBonus");
			// Uses the same scaling and truncation as SetupTimer, so the reported coins match the
			// amount shown, e.g. 500 at ×1.5 reports 750.
			long amount = (long)(Client.HourlyBonusManager.HourlyBonusData.AmountNoCents * _boostMultipler);
			collectHourlyBonusEventData.SetProperty("coins_awarded", amount);
			if (_boostMultipler > 1) collectHourlyBonusEventData.SetProperty("hourly_boost", _boostMultipler);
			if (!string.IsNullOrEmpty(response.Data.LastCollectTime))
				collectHourlyBonusEventData.SetProperty("last_hourly_collect", response.Data.LastCollectTime);
            
			Client.Broadcast(collectHourlyBonusEventData);
			// The two dictionary events are sent only when the analytics service reports Redshift
			// as enabled; the broadcast event above is sent in every case.
			if (Client.AnalyticsService.RedshiftEnabled)
			{
				Dictionary<string, object> newRedshiftEvent = new Dictionary<string, object>();
				newRedshiftEvent.Add("booster", (_boostMultipler > 1).ToString());
				newRedshiftEvent.Add("amount", amount);
				newRedshiftEvent.Add("empty_value_0", "_");
				newRedshiftEvent.Add("empty_value_1", "_");
				Client.AnalyticsService.SendEvent(RENNOTIA.Shared.Analytics.SGAnalyticsEventIds.HourlyBonusClaim, newRedshiftEvent);

				Dictionary<string, object> coinSourceHourlyBonusEvent = new Dictionary<string, object>();
				coinSourceHourlyBonusEvent.Add("amount", amount);
				coinSourceHourlyBonusEvent.Add("last_hourly_collect", response.Data.LastCollectTime);
				coinSourceHourlyBonusEvent.Add("inflow_outflow", "inflow");
				Client.AnalyticsService.SendEvent(RENNOTIA.Shared.Analytics.SGAnalyticsEventIds.CoinSourceHourlyBonus, coinSourceHourlyBonusEvent);
			}
			PlayCoinEffect();
            
			// Stores the pre-collect credit total from the response on the player.
			Client.F88Player.OldCredits = response.Data.OldCredits;
		}

		private void HandleHourlyBonusData(F88HourlyBonusUpdateEvent data)
		{
			lastHourlyBonusUpdateEvent = data;
			SetupTimer(data.EndTime, data.Amount);
		}

		/// <summary>
		/// Called when the countdown finishes, via the OnTimerDone subscription made in SetupTimer.
		/// </summary>
		private void OnTimerEnded(CountableTimer timer)
		{
			_timer.StopCounting(string.Empty);
             
			// UtcNow is never later than UtcNow when SetupTimer checks it, so this call always
			// takes the collect branch, using the manager's current amount.
			SetupTimer(System.DateTime.UtcNow,Client.HourlyBonusManager.HourlyBonusData.AmountNoCents);
		}
        
		/// <summary>
		/// isTimer true shows the countdown panel; false shows the collect panel, sets the
		/// animator's ready flag and enables the button component.
		/// </summary>
		private void SetView(bool isTimer)
		{
			SetBoostGraphics(_boostMultipler > 1);
			SetBoostText(_boostMultipler > 1, _boostMultipler);

			_timerPanel.SetActive(isTimer);
			_collectPanel.SetActive(!isTimer);
			_animator.SetBool(ANIMATOR_COLLECT_BONUS_PARAM, !isTimer);
			_collectButton.enabled = !isTimer;
		}

		private void SetBoostGraphics(bool isBoost)
		{
			_normalBG.SetActive(!isBoost);
			_boostedBG.SetActive(isBoost);

			// Each extra object is shown only while a boost is active.
			foreach(GameObject go in additionalGraphicsGameobjects)
			{
				go.SetActive(isBoost);
			}
		}

		private void SetBoostText(bool isBoost, float Multiplier)
		{
			_freeCoinsText.text = isBoost ? string.Format(FORMAT_FREE_COINS_BOOST, Multiplier) : FREE_COINS;
			_collectBonusText.text = isBoost ? string.Format(FORMAT_COLLECT_BONUS_BOOST, Multiplier) : COLLECT_BONUS;
		}
	}
}
