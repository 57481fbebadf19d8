/*
 * Shows one jackpot pool's name, color, eligibility and live payout, fed by a named ticker. Setup
 * stores the slot, pool and events, builds the ticker name, colors and names the views, creates
 * and starts the ticker and parents itself under the given transform. It then sets the animator
 * bools, subscribes to the shared events and pushes the model's payout into the ticker. Once set
 * up, each LateUpdate copies the ticker value into the counter. Eligibility events for this pool's
 * PoolId toggle the Eligible bool, update events resync the ticker from the model, and OnDestroy
 * unsubscribes.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88.Jackpots
{
	public class JackpotPoolWidget : F88MonoBehaviour
	{
		/// <summary>
		/// Slot 7 with pool type 2 gives "SlotID_7_PoolID_2". The bet selector popup builds its
		/// ticker keys with the same format.
		/// </summary>
		public const string FORMAT_POOL_TICKER_SUFFIX = "SlotID_{0}_PoolID_{1}";

		[SerializeField]
		private Text[] _poolNames;

		[SerializeField]
		private Countable _poolTicker;

		[SerializeField]
		private Image[] _poolImages;

		[SerializeField]
		private List<Outline> _textOutlines;

		[SerializeField]
		private Animator _poolAnimator;

		private readonly int ANIMATOR_TRIGGER_ELIGIBLE_HASH = Animator.StringToHash("Eligible");
		private readonly int ANIMATOR_TRIGGER_IMMEDIATE_HASH = Animator.StringToHash("Immediate");
		private readonly int ANIMATOR_TRIGGER_SHOW_GONG_HASH = Animator.StringToHash("ShowGong");

		private F88TickerManager _tickerManager;
		private bool _initialized;
		private IJackpotEvents _events;

		private int _slotId;
		private IJackpotPoolDataModel _poolData;
		private string _poolTickerName;

		public void Setup(int slotID, IJackpotPoolDataModel poolData, IJackpotEvents jackpotEvents, Transform parent, Color color, bool isInLobby)
		{
			_slotId = slotID;
			_poolData = poolData;
			_events = jackpotEvents;
			_tickerManager = F88Client.Instance.TickerManager;
			// The name is keyed by PoolTypeId, not PoolId.
			_poolTickerName = _poolData != null ? FORMAT_POOL_TICKER_SUFFIX.Formato(_slotId, _poolData.PoolTypeId) : string.Empty;

			SetColor(color);
			SetName();

			SetupPoolRollout();

			transform.SetParent(parent, false);

			if (_poolAnimator)
			{
				// In the lobby a pool starts eligible and shows the gong. Elsewhere both start
				// false until an eligibility event arrives.
				_poolAnimator.SetBool(ANIMATOR_TRIGGER_ELIGIBLE_HASH, isInLobby);
				_poolAnimator.SetBool(ANIMATOR_TRIGGER_SHOW_GONG_HASH, isInLobby);
			}

			// Subscribed before the first sync, so later pool updates also reach the ticker.
			RegisterEventHandlers();

			HandleJackpotUpdateEvent();

			_initialized = true;
		}

		void OnDestroy()
		{
			UnregisterEventHandlers();
		}

		void LateUpdate()
		{
			if (!_initialized)
			{
				return;
			}

			if (_tickerManager == null)
			{
				return;
			}

			var newPayout = _tickerManager.GetTickerValue(_poolTickerName);
			// A value of -1 is handled as the ticker being absent: it is recreated and restarted
			// from the model, and the counter skips this frame.
			if (newPayout == -1)
			{
				SetupPoolRollout();
				return;
			}

			_poolTicker.UpdateNumber(newPayout.NoCents(), -1.0f);
		}

		private void RegisterEventHandlers()
		{
			_events.JackpotPoolEligibleChangeEvent += HandleJackpotPoolEligibleChangeEvent;
			_events.JackpotUpdateEvent += HandleJackpotUpdateEvent;
		}

		private void UnregisterEventHandlers()
		{
			_events.JackpotPoolEligibleChangeEvent -= HandleJackpotPoolEligibleChangeEvent;
			_events.JackpotUpdateEvent -= HandleJackpotUpdateEvent;
		}

		private void HandleJackpotPoolEligibleChangeEvent(int poolID, bool isEligible, bool notUsedFlag)
		{
			// The events object is shared by every pool widget, so only the event for this pool's
			// PoolId is acted on. The third argument is ignored.
			if (poolID != _poolData.PoolId){ return; }

			if (_poolAnimator)
			{
				_poolAnimator.SetBool(ANIMATOR_TRIGGER_ELIGIBLE_HASH, isEligible);
			}
		}

		private void HandleJackpotUpdateEvent()
		{
			// Resets the ticker to the model's current payout and roll-up rate.
			_tickerManager.SetTickerValue(_poolTickerName, _poolData.CurrentPayout, _poolData.RolloutPerSecond);
		}

		private void SetColor(Color poolColor)
		{
			// Null arrays are treated as empty, and unassigned entries are skipped.
			foreach (Image poolImage in _poolImages ?? Enumerable.Empty<Image>())
			{
				if (poolImage)
				{
					poolImage.color = poolColor;
				}
			}
			foreach (Outline textOutline in _textOutlines ?? Enumerable.Empty<Outline>())
			{
				if (textOutline)
				{
					textOutline.effectColor = poolColor;
				}
			}
		}

		private void SetName()
		{
			foreach (Text poolName in _poolNames ?? Enumerable.Empty<Text>())
			{
				if (poolName)
				{
					poolName.text = _poolData.Name;
				}
			}
		}

		private void SetupPoolRollout()
		{
			// Both calls use the name built in Setup, so they need _tickerManager and _poolData to
			// be set first.
			_tickerManager.CreateTicker(_poolTickerName, _poolData.CurrentPayout, _poolData.RolloutPerSecond);
			_tickerManager.StartTicker(_poolTickerName);
		}

	}
}
