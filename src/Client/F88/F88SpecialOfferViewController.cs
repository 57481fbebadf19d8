/*
 * Runs a one-item special offer popup in which the player taps a chest lock, picks one of six
 * spawned keys to reveal a mystery multiplier, and then buys the first store item. Flags record
 * whether the chest was opened and whether a key was chosen. These flags decide, on each popup
 * entry, whether the key sequence is replayed or the opened chest is shown at once. The back
 * button can close the popup only before a key is chosen. Animation events call the public methods
 * in sequence (chest opened, key reaching chest, claim). Tap timings and offer details go out as
 * analytics events, and a coin fountain plays when the popup closes after a purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{
	public class F88SpecialOfferViewController : F88BaseStoreController
	{
		public const string STORE_RESPONSE_STORE_TYPE = "first_time_buyers";

		public const int STORE_ITEM_TYPE_ONLY_CREDITS = 1;
		public const int STORE_ITEM_TYPE_CREDITS_AND_EXP = 3;

		public const int FIRST_KEY_INDEX = 0;
		public const int NUMBER_OF_KEY_BUTTONS = 6;

		public const string ANIMATOR_TRIGGER_KEY_CHOSEN = "ChestKeyChosenTrigger";
		public const string ANIMATOR_TRIGGER_THANK_YOU_OVERLAY = "ShowThankYouOverlay";
		public const string ANIMATOR_BOOLEAN_START_OPEN = "Chest_StartOpen";
		public const string ANIMATOR_BOOLEAN_EXCLUDE_EXP = "ExcludeExpAmount";
		public const string ANIMATOR_CHEST_OPEN_TRIGGER = "ChestOpenTrigger";

		public const string ANIMATION_SELECTED_KEY_INDEX = "KeyIndex";
		public const string ANIMATION_CLAIM_SELECTED = "Popup_Claim";
		public const string ANIMATOR_TRIGGER_HIDE_MULTIPLIER = "HideMultiplier";
		public const string PRICE_AMOUNT_STRING_FORMAT = "USD {0:0.00}";

		//******************************************* INSPECTOR ******************************************
		[SerializeField]
		private Countable m_CoinAmount;
		[SerializeField]
		private Countable m_ExpAmount;
		[SerializeField]
		private Text m_PriceAmount;
		[SerializeField]
		private Text m_Multiplier;
		[SerializeField]
		private Text m_PriceSubtitleText;
		[SerializeField]
		private Button m_PurchaseButton;
		[SerializeField]
		private Transform m_KeyPositionsParent;
		[SerializeField]
		private F88SpecialOfferKeyViewController m_KeyButtonPrefab;
		[SerializeField]
		private Transform m_CircleParticleEffectPosition;

		/// <summary>
		/// True once the chest has opened; when it is false, the offer shows base credits and
		/// analytics reports chest_close as true.
		/// </summary>
		bool m_ShowChestOpen;
		bool m_DidPurchase;
		/// <summary>
		/// Once true, the back button no longer closes the popup and the open-chest state survives
		/// closing the popup.
		/// </summary>
		bool m_DidChooseKey;

		/// <summary>
		/// Holds a start timestamp from Time.time and is briefly turned into an elapsed time just
		/// before each tap analytics event.
		/// </summary>
		float m_TimerTime;
		/// <summary>
		/// Stays -1 until a key is pressed; then it is the winning key's KeyID, which is passed to
		/// the animator when the winning animation event arrives.
		/// </summary>
		int m_SelectedKeyIndex = -1;

		F88StoreItemModel m_StoreItem;

		List<F88SpecialOfferKeyViewController> m_KeyButtons = new List<F88SpecialOfferKeyViewController>();

		protected void Start()
		{
			Client.Add<F88SpecialOfferWinningKeySelectedEvent>(HandleWinningAnimationDone, uint.MaxValue);

			Client.Add<F88BackButtonPressEvent>(HandleBackButtonPressedEvent, uint.MaxValue);
		}

		protected void OnDestroy()
		{
			Client.Remove<F88SpecialOfferWinningKeySelectedEvent>(HandleWinningAnimationDone);

			Client.Remove<F88BackButtonPressEvent>(HandleBackButtonPressedEvent);
		}

		protected override void OnPopupEnterStart()
		{
			base.OnPopupEnterStart();
			StartTapTimer();

			// When the config disables the key sequence, both flags are set so the chest opens
			// straight away with the boosted amounts.
			if (Client.ConfigData.GoldenStarterPackConfig != null &&
				Client.ConfigData.GoldenStarterPackConfig.DontShowKeySequence)
			{
				PopupAnimator.SetTrigger(ANIMATOR_TRIGGER_HIDE_MULTIPLIER);
				m_ShowChestOpen = true;
				m_DidChooseKey = true;
			}

			// Also true when the popup is reopened after a key was chosen earlier, because
			// OnPopupExitEnd keeps m_ShowChestOpen in that case.
			if(m_ShowChestOpen && m_DidChooseKey)
			{
				PopupAnimator.SetTrigger(ANIMATOR_BOOLEAN_START_OPEN);
			}

			// Requires CurrentStoreData to contain at least one item; only the first is used.
			m_StoreItem = CurrentStoreData.Items[FIRST_KEY_INDEX];
			// Base credits are shown until the chest has been opened, after which the boosted
			// credits are shown.
			UpdateOfferAmounts (m_ShowChestOpen == false);
		}

		protected override void OnPopupExitEnd()
		{
			if (m_DidPurchase)
			{
				// Cleared first so the fountain plays once per purchase.
				m_DidPurchase = false;

				Client.ScreenEffects.PlayEffect
				(
					F88ScreenEffects.EffectType.Coin_Fountain, // effectType
					new Vector3(0, 0, 10), //position
					default (Quaternion), //rotation
					null,  // parent
					0, // sortOrder
					1f, //scale
					-1, // overlayOrder
					-1 // stencilMask
				);
			}

			if (!m_DidChooseKey)
			{
				// With no key chosen, the next entry starts again from the closed chest.
				m_ShowChestOpen = false;
			}
		}

		void HandleBackButtonPressedEvent(F88BackButtonPressEvent data)
		{
			if(!m_DidChooseKey)
			{
				ClosePopupAndReset();
			}
		}

		public void OnChestOpened()
		{
			m_ShowChestOpen = true;
		}

		public void OnPopupPlayCircleParticleEffect()
		{
			Client.ScreenEffects.PlayEffect(F88ScreenEffects.EffectType.Particle_Explosion,
				m_CircleParticleEffectPosition.position);
		}

		public void OnPurchaseButtonClicked()
		{
			StoreItems[FIRST_KEY_INDEX].OnStoreItemClicked(null);
		}

		public void OnChestLockClicked()
		{
			PopupAnimator.SetTrigger(ANIMATOR_CHEST_OPEN_TRIGGER);
			// Converts the start time into seconds waited, e.g. entry at 10.0 and a tap at 13.5
			// give 3.5, then restarts the clock after the event so key selection is timed from
			// this tap.
			m_TimerTime = Time.time - m_TimerTime;
			BroadcastSpecialOfferChestTapAnalyticsEvent();
			CreateKeys();
			m_TimerTime = Time.time;
		}

		public void SetWinningKeyIndex(int In_Index)
		{
			PopupAnimator.SetInteger(ANIMATION_SELECTED_KEY_INDEX, In_Index);
		}

		public void ShowPurchaseComplete()
		{
			PopupAnimator.SetTrigger(ANIMATOR_TRIGGER_THANK_YOU_OVERLAY);
		}

		protected override void OnPurchaseComplete()
		{
			m_DidPurchase = true;

			PopupAnimator.SetTrigger(ANIMATION_CLAIM_SELECTED);
		}

		protected override void OnPurchaseFailed()
		{
			ShowPurchaseFailPoupup ();
		}

		public virtual void ShowPurchaseFailPoupup()
		{
			F88ErrorPopup.Show (F88Errors.PurchaseFailedMessage(null));
		}

		public void OnKeyButtonSelected()
		{
			// Elapsed time since the chest tap; the clock is not restarted here.
			m_TimerTime = Time.time - m_TimerTime;
			BroadcastSpecialOfferKeyClickedAnalyticsEvent();
		}

		public void HandleWinningAnimationDone(F88SpecialOfferWinningKeySelectedEvent args)
		{
			SetWinningKeyIndex (m_SelectedKeyIndex);
		}

		public void OnKeyReachingChest()
		{
			PopupAnimator.SetTrigger(ANIMATOR_TRIGGER_KEY_CHOSEN);
			UpdateOfferAmounts(false);
		}

		public void StartTapTimer()
		{
			m_TimerTime = Time.time;
		}

		void OnKeyButtonPressed(F88SpecialOfferKeyViewController keyObject)
		{
			m_DidChooseKey = true;
			int j = FIRST_KEY_INDEX;
			foreach (F88SpecialOfferKeyViewController keyButton in m_KeyButtons)
			{
				// The winner gets the item's mystery multiplier and all other keys get losing
				// multipliers.
				if (keyButton.KeyID == keyObject.KeyID)
				{
					keyObject.SetWinAnimation (m_StoreItem.MysteryMultiplier);
					m_SelectedKeyIndex = keyObject.KeyID;
					m_Multiplier.text = string.Format ("{0}X", m_StoreItem.MysteryMultiplier.ToString ());
				}
				else
				{
					// j advances only for losing keys, so with six keys the losing list is read at
					// indices 0 through 4 and must have at least five entries.
					keyButton.SetLoseAnimation (CurrentStoreData.SpecialOfferLosingMultipliers [j]);
					j++;
				}
			}
		}


		void CreateKeys()
		{
			// Keys are built only while the first slot has no children, so repeated chest taps do
			// not spawn a second set.
			if (m_KeyPositionsParent.GetChild(FIRST_KEY_INDEX).childCount == FIRST_KEY_INDEX)
			{
				m_KeyButtons.Clear();

				// Requires m_KeyPositionsParent to have at least six child slots; key i is placed
				// at slot i and given ID i.
				for (int i = FIRST_KEY_INDEX; i < NUMBER_OF_KEY_BUTTONS; i ++)
				{
					F88SpecialOfferKeyViewController newKeyButton =
						Instantiate<F88SpecialOfferKeyViewController>(m_KeyButtonPrefab);

					Transform newKeyButtonTransform = newKeyButton.transform;

					newKeyButtonTransform.SetParent(m_KeyPositionsParent.GetChild(i));
					newKeyButtonTransform.localScale = Vector3.one;
					newKeyButtonTransform.localPosition = Vector3.zero;
					newKeyButton.SetData(i, new UnityEngine.Events.UnityAction<F88SpecialOfferKeyViewController>(OnKeyButtonPressed));

					m_KeyButtons.Add(newKeyButton);
				}
			}
		}

		void ClosePopupAndReset()
		{
			this.Hide(0f);
			m_ShowChestOpen = false;
			m_DidChooseKey = false;
		}

		void UpdateOfferAmounts(bool showBase)
		{
			// Credits are divided by 100 for display, e.g. 250000 shows as 2500.
			m_CoinAmount.UpdateNumber(showBase ? m_StoreItem.BaseCredits / 100 : m_StoreItem.Credits / 100, 0.7f);
			m_PriceSubtitleText.text = string.Format("Only USD {0}", m_StoreItem.Cost);
		}

		protected override System.Collections.Generic.List<Pair<string, object>> GetExtraAnalyticsProperties()
		{
			System.Collections.Generic.List<Pair<string, object>> props = base.GetExtraAnalyticsProperties();
			// chest_close is true when the chest has not been opened.
			props.Add(new Pair<string, object>("chest_close", !m_ShowChestOpen));
			return props;
		}

		void BroadcastSpecialOfferChestTapAnalyticsEvent()
		{
			F88AnalyticsEvent specialOfferEnter = new F88AnalyticsEvent("SpecialOfferTapToOpenClicked");
			specialOfferEnter.SetProperty("time_to_tap", m_TimerTime);
			specialOfferEnter.SetProperty("store_id", CurrentStoreData.StoreId);
			specialOfferEnter.SetProperty("sale_status", CurrentStoreData.IsSale ? "sale" : "no_sale");
			// The price is sent scaled by 100 as a string.
			specialOfferEnter.SetProperty("pricepoint", (m_StoreItem.Cost * 100).ToString());
			Client.Broadcast(specialOfferEnter);
		}

		void BroadcastSpecialOfferKeyClickedAnalyticsEvent()
		{
			F88AnalyticsEvent specialOfferEnter = new F88AnalyticsEvent("SpecialOfferKeyClicked");
			specialOfferEnter.SetProperty("time_to_tap", m_TimerTime);
			specialOfferEnter.SetProperty("multiplier", m_Multiplier.text);
			specialOfferEnter.SetProperty("store_id", CurrentStoreData.StoreId);
			specialOfferEnter.SetProperty("sale_status", CurrentStoreData.IsSale ? "sale" : "no_sale");
			specialOfferEnter.SetProperty("pricepoint", (m_StoreItem.Cost * 100).ToString());
			Client.Broadcast(specialOfferEnter);
		}
	}
}
