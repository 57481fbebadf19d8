/*
 * Shows the qualifying bets and live pool payouts for one jackpot slot and reports what the player
 * picks. On enter it reads the slot data and three callbacks from PopupExtraData. It then sets an
 * animator trigger, loads the slot mantle image, fills the pool views, wires the bet buttons,
 * creates one payout ticker per pool and reports an impression. Once that is done, LateUpdate
 * copies the ticker values into the pool payout counters every frame. Choosing a bet or closing
 * invokes the matching callback and hides the popup. Views are matched to data by their index
 * fields, not by array position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88.Jackpots
{
	/// <summary>
	/// The popup that shows the pool selection
	/// </summary>
	public class JackpotBetSelectorPopup : F88BasePopupController
	{
		/// <summary>
		/// The callbacks are untyped Delegates invoked with DynamicInvoke, so the number and types
		/// of arguments must match the delegates the caller stored. A mismatch throws only when the
		/// callback is invoked.
		/// </summary>
		private System.Delegate _onBetSelected;
		private System.Delegate _onBetImpression;
		private System.Delegate _onDismissCallback;

		//Logs
		private const string LOGS_CLASS_NAME = "JackpotBetSelectorPopup";

		private const string DISMISS_DEFAULT_NAME = "dismiss";
		/// <summary>
		/// Formatted with the jackpot type, so type 2 fires the trigger "Jackpot_2".
		/// </summary>
		private const string ANIMATOR_TRIGGER_JACKPOT_TYPE = "Jackpot_{0}";
		private const string CRITTERCISM_ERROR_MISSING_SLOT_IMAGE_REF = "[Jackpot] Missing mantle reference for slot id: {0}";
		private const string CRITTERCISM_ERROR_MISSING_SLOT_IMAGE_ASSET = "[Jackpot] Missing mantle asset for slot id: {0}";
		private const string CRITTERCISM_ERROR_MISSING_COMPONENT = "[Jackpot] Game object {0} has no {1} component. Setting default color";
		private const string CRITTERCISM_ERROR_MISSING_DATA = "[Jackpot] Missing pool data for click event. PoolID: {0}, Button: {1}";

		/// <summary>
		/// One inspector entry per pool type. GetPoolColor looks it up by PoolTypeID and falls back
		/// to white when none matches.
		/// </summary>
		[Serializable]
		public class PoolTypeColors
		{
			[SerializeField]
			private int _poolTypeID;

			[SerializeField]
			private Color _color;

			public int PoolTypeID { get { return _poolTypeID; } }
			public Color Color { get { return _color; } }
		}

		/// <summary>
		/// One bet button view. SetBets matches its Index against a qualifying bet's ViewBetIndex.
		/// </summary>
		[Serializable]
		public class PoolBets
		{
			[SerializeField]
			private int _index;

			[SerializeField]
			private Button _selectBetButton;

			[SerializeField]
			private Countable _eligibleBet;

			[SerializeField]
			private Text _betMutiplierValue;

			[SerializeField]
			private Text _betMutiplierDescription;

			public int Index { get { return _index; } }

			/// <summary>
			/// Setup our sub data
			/// </summary>
			public void Setup(JackpotQualifyingBetData betData, UnityAction<int, long> onClickCallback)
			{
				if (betData != null)
				{
					if (_betMutiplierValue)
					{
						_betMutiplierValue.text = betData.MultiplierText;
					}
					if (_betMutiplierDescription)
					{
						_betMutiplierDescription.text = betData.Text;
					}
					if (_eligibleBet)
					{
						// The counter shows the total bet for the bet's denomination, passed
						// through NoCents, rather than the raw denomination.
						long totalBetAmountWithLineBet = F88Client.Instance.Slots.GetTotalBetAmountGivenLineBet(betData.BetDenomination);
						_eligibleBet.UpdateNumber(totalBetAmountWithLineBet.NoCents(), -1.0f);
					}
					if (_selectBetButton)
					{
						// The lambda captures betData, so a click reports that bet's PoolID and
						// BetDenomination.
						_selectBetButton.onClick.AddListener(() => onClickCallback(betData.PoolID, betData.BetDenomination));
					}
				}
			}
		}

		/// <summary>
		/// One pool view. SetPoolsData and UpdatePayoutTickers match PoolIndex against the pool's
		/// PoolTypeId.
		/// </summary>
		[Serializable]
		public class PoolData
		{
			[SerializeField]
			private int _poolIndex;

			[SerializeField]
			private Text[] _poolName;

			[SerializeField]
			private Outline[] _poolNameOutline;

			[SerializeField]
			private Image[] _poolImages;

			[SerializeField]
			private Countable _currentPayout;

			public int PoolIndex { get { return _poolIndex; } }
			public Countable Payout { get { return _currentPayout; } }

			/// <summary>
			/// Null or empty arrays are skipped. Their elements aren't null-checked, so every entry
			/// must be assigned.
			/// </summary>
			public void Setup(IJackpotPoolDataModel poolData, Color color)
			{
				if (_poolName != null && _poolName.Length > 0)
				{
					for (int i = 0; i < _poolName.Length; i++)
					{
						_poolName[i].text = poolData.Name;
					}
				}

				if (_poolNameOutline != null && _poolNameOutline.Length > 0)
				{
					for (int i = 0; i < _poolNameOutline.Length; i++)
					{
						_poolNameOutline[i].effectColor = color;
					}
				}

				if (_poolImages != null && _poolImages.Length > 0)
				{
					for (int i = 0; i < _poolImages.Length; i++)
					{
						_poolImages[i].color = color;
					}
				}

				if (_currentPayout)
				{
					_currentPayout.UpdateNumber(poolData.CurrentPayout, -1);
				}
			}

			public void Destroy()
			{

			}
		}

		[SerializeField]
		private GameObject _slotGate;

		[SerializeField]
		private RawImage _slotMantle;

		[SerializeField]
		private GameObject _hiddenSlotGate;

		[SerializeField]
		private RawImage _hiddenSlotMantle;

		[SerializeField]
		private PoolBets[] _betData;

		[SerializeField]
		private PoolData[] _poolData;

		[SerializeField]
		private List<PoolTypeColors> _colors;

		private IJackpotSlotDataModel _jackpotSlotData;
		private IJackpotPoolDataModel[] _pools;
		private F88TickerManager _tickerManager;
		/// <summary>
		/// Gates LateUpdate until OnPopupEnterStart has created the tickers.
		/// </summary>
		private bool _initialized;

		#region Inherited Methods
		protected override void OnPopupEnterStart()
		{
			// The four keys are read with direct casts, so the caller must supply the slot data
			// and delegates (or null) under exactly these names.
			_jackpotSlotData = (IJackpotSlotDataModel)PopupExtraData["slot_data"];
			_onBetImpression = (Delegate)PopupExtraData["bet_impression_callback"];
			_onBetSelected = (Delegate)PopupExtraData["bet_selected_callback"];
			_onDismissCallback = (Delegate)PopupExtraData["bet_dismissed_callback"];

			// _pools and _tickerManager are assigned before the Set calls, because SetPoolsData,
			// SetPayoutTickers and OnBetButtonClicked read them.
			_pools = _jackpotSlotData.JackpotPools;
			_tickerManager = Client.TickerManager;

			SetPopupView();
			SetSlotImage();
			SetPoolsData();
			SetBets();
			SetPayoutTickers();

			if (_onBetImpression != null)
			{
				// The impression callback receives the jackpot type and the slot's full bet list.
				_onBetImpression.DynamicInvoke(
					_jackpotSlotData.JackpotType,
					_jackpotSlotData.GetAllBets()
				);
			}

			// Set last, so the first LateUpdate runs only after every ticker it reads has been
			// created.
			_initialized = true;
		}

		protected override void OnPopupExitStart()
		{
			// Walks the same min(views, pools) range that SetPoolsData used.
			for (int i = 0, len = Mathf.Min(_poolData.Length, _pools.Length); i < len; i++)
			{
				_poolData[i].Destroy();
			}
		}

		protected override void OnBackPressed(F88BackButtonPressEvent backButtonPressEvent)
		{
			// The back-button event is passed to Client.Cancel first, and the press is then
			// handled exactly like the close button.
			Client.Cancel(backButtonPressEvent);

			OnCloseButtonClicked();
		}
		#endregion


		public void OnCloseButtonClicked()
		{
			if (_onDismissCallback != null)
			{
				// The dismiss callback receives the jackpot type and the fixed name "dismiss".
				_onDismissCallback.DynamicInvoke(_jackpotSlotData.JackpotType, DISMISS_DEFAULT_NAME);
			}

			Hide();
		}

		void LateUpdate()
		{
			if (!_initialized)
			{
				return;
			}

			UpdatePayoutTickers();
		}

		private void SetBets()
		{
			// Bounded by the smaller count. With 4 qualifying bets and 3 bet views, only the first
			// 3 bets are considered. Each bet is placed in the view whose Index equals its
			// ViewBetIndex, and a bet with no matching view is skipped.
			for (int i = 0, len = Mathf.Min(_jackpotSlotData.QualifyingBetDatas.Length, _betData.Length); i < len; i++)
			{
				var betViewIndex = _jackpotSlotData.QualifyingBetDatas[i].ViewBetIndex;
				var bet = _betData.FirstOrDefault(b => b.Index == betViewIndex);
				if (bet != null)
				{
					bet.Setup(_jackpotSlotData.QualifyingBetDatas[i], OnBetButtonClicked);
				}
			}
		}

		private void SetPayoutTickers()
		{
			for (int i = 0; i < _pools.Length; i++)
			{
				var poolId = _pools[i].PoolTypeId;
				// The key has the form "SlotID_{slot}_PoolID_{poolType}", for example
				// "SlotID_12_PoolID_3". It must match the key UpdatePayoutTickers builds, and it
				// uses the same format as JackpotPoolWidget.FORMAT_POOL_TICKER_SUFFIX.
				_tickerManager.CreateTicker(
					"SlotID_{0}_PoolID_{1}".Formato(_jackpotSlotData.SlotID, poolId),
					_pools[i].CurrentPayout,
					_pools[i].RolloutPerSecond
					);
			}
		}

		private void UpdatePayoutTickers()
		{
			for (int i = 0; i < _pools.Length; i++)
			{
				// Runs every frame. The key must match the one SetPayoutTickers created.
				var value = _tickerManager.GetTickerValue("SlotID_{0}_PoolID_{1}".Formato(_jackpotSlotData.SlotID, _pools[i].PoolTypeId));
				var poolData = _poolData.FirstOrDefault(pbd => pbd.PoolIndex == _pools[i].PoolTypeId);
				if (poolData != null)
				{
					poolData.Payout.UpdateNumber(value.NoCents(), -1.0f);
				}
			}
		}

		private void SetPopupView()
		{
			PopupAnimator.SetTrigger(ANIMATOR_TRIGGER_JACKPOT_TYPE.Formato(_jackpotSlotData.JackpotType));
		}

		private void SetPoolsData()
		{
			if (_poolData == null)
			{
				return;
			}

			// Bounded by min(views, pools). A pool whose PoolTypeId has no view with that
			// PoolIndex is skipped.
			for (int i = 0, len = Mathf.Min(_poolData.Length, _pools.Length); i < len; i++)
			{
				var poolViewIndex = _pools[i].PoolTypeId;
				var pool = _poolData.FirstOrDefault(pd => pd.PoolIndex == poolViewIndex);
				if (pool != null)
				{
					pool.Setup(_pools[i], GetPoolColor(_pools[i]));
				}
			}
		}

		private Color GetPoolColor(IJackpotPoolDataModel poolData)
		{
			// A missing color entry is logged as a handled exception, and the pool is drawn in
			// white.
			var poolTypeColor = _colors.FirstOrDefault(c => c.PoolTypeID == poolData.PoolTypeId);
			if (poolTypeColor != null)
			{
				return poolTypeColor.Color;
			}
			else
			{
				Exception ex = new Exception(CRITTERCISM_ERROR_MISSING_COMPONENT.Formato(poolData.Name, "PoolTypeColors"));
				Client.Crittercism.CallLogHandledException(ex);
				return Color.white;
			}
		}

		private void OnBetButtonClicked(int poolID, long betDenomination)
		{
			// Looked up by PoolId, the id the bet data carries, not by PoolTypeId. If nothing
			// matches, the error is logged and the popup stays open.
			var poolData = _pools.FirstOrDefault(pd => pd.PoolId == poolID);
			if (poolData == null)
			{
				var exception = new Exception(CRITTERCISM_ERROR_MISSING_DATA.Formato(poolID, betDenomination));
				Client.Crittercism.CallLogHandledException(exception);
				return;
			}
			
			if (_onBetSelected != null)
			{
				// The callback receives the pool model, the jackpot type and the chosen
				// denomination, and then the popup hides.
				_onBetSelected.DynamicInvoke(poolData, _jackpotSlotData.JackpotType, betDenomination);
			}

			Hide();
		}

		private void SetSlotImage()
		{
			// Both mantle images are needed, because OnAssetCreated may fill either one and
			// OnAssetError disables both.
			if (!_hiddenSlotMantle || !_slotMantle)
			{
				return;
			}

			// For slot 12 this looks up "SlotGateMantle_12". An asset missing from the manifest
			// goes straight to OnAssetError without a load.
			var assetName = "SlotGateMantle_{0}".Formato(_jackpotSlotData.SlotID);
			if (Client.Assets.Manifest.HasClientAsset(assetName))
			{
				Client.LoadAsset(assetName, OnAssetCreated, OnAssetError);
			}
			else
			{
				OnAssetError(
					new Exception(
						CRITTERCISM_ERROR_MISSING_SLOT_IMAGE_ASSET.Formato(
							_jackpotSlotData.SlotID
						)
					)
				);
			}
		}

		private void OnAssetCreated(SGAssetManifestScriptableObject arg)
		{
			// The loaded asset must be an F88SpriteReference. A null reference is routed to the
			// same error path as a missing asset.
			var assetReference = (F88SpriteReference)arg.Asset.Asset;
			if (assetReference == null)
			{
				OnAssetError(
					new Exception(
						CRITTERCISM_ERROR_MISSING_SLOT_IMAGE_REF.Formato(
							_jackpotSlotData.SlotID
						)
					)
				);
				return;
			}

			// A hidden slot shows only the hidden gate, a normal slot only the normal gate, and
			// the texture goes to the matching mantle.
			var isHiddenSlot = Client.LobbyManager.IsHiddenSlot(_jackpotSlotData.SlotID);

			_hiddenSlotGate.SetActive(isHiddenSlot);
			_slotGate.SetActive(!isHiddenSlot);

			var mantle = isHiddenSlot ? _hiddenSlotMantle : _slotMantle;
			if (mantle)
			{
				mantle.gameObject.SetActive(true);
				mantle.texture = assetReference.Texture;
				mantle.enabled = true;
			}
		}

		private void OnAssetError(Exception ex)
		{
			F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, "OnAssetError", ex.Message,null, "Jackpot");

			Client.Crittercism.CallLogHandledException(ex);
			// On any failure both mantle images are disabled, so neither is drawn.
			_slotMantle.enabled = false;
			_hiddenSlotMantle.enabled = false;
		}
	}
}
