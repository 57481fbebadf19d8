/*
 * Shows the total bet and enables the bet up and down buttons only where a step that way is
 * possible. Start shows the current bet and subscribes to bet, spin and load notifications, which
 * OnDestroy removes. Buttons go off when a spin starts. When it is submitted, the min and max bet
 * flags set them again, unless auto or free spins are running. Each click steps the per-line bet
 * through BetAmounts and sends analytics.
 */
using System;
using RENNOTIA.Shared.Analytics;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
	public class TotalBetToggle : F88MonoBehaviour
	{
		[SerializeField]
		private F88DynamicFontSize _betAmount;

		[SerializeField]
		private Button m_IncreaseButton;

		[SerializeField]
		private Button m_DecreaseButton;

		private const string BET_UP = "up";
		private const string BET_DOWN = "down";

		/// <summary>
		/// Holds -1 until the first bet update stores a value.
		/// </summary>
		private long mLastBet = -1;

		private void Start()
		{
			// Set our Bet
			HandleTotalBetUpdated(Client.Slots.Interface.TotalBet);

			// Subscribe to events
			Client.Slots.Interface.OnTotalBetUpdated.AddListener(HandleTotalBetUpdated);
			Client.Slots.Interface.OnSpinStarted.AddListener(HandleSpinStarted);
			Client.Slots.Interface.OnSpinSubmitted.AddListener(HandleSpinSubmitted);
			Client.Slots.Interface.OnSpinEnded.AddListener(HandleSpinEnded);
			Client.Add<F88CompletedShowingPopupsEvent>(HandleCompleteShowingPopups, uint.MaxValue);
			// After a game load completes, the display and button states are refreshed again.
			Client.Add<SlotGameState.LoadCompleted>(SetHandlesOnStart, uint.MaxValue);
		}

		private void SetHandlesOnStart(SlotGameState.LoadCompleted data)
		{
			HandleTotalBetUpdated(Client.Slots.Interface.TotalBet);
		}

		private void HandleSpinStarted(RENNOTIA.Foundation.Slot.SlotEventSpinStarted eventData)
		{
			m_IncreaseButton.interactable = false;
			m_DecreaseButton.interactable = false;
		}

		private void HandleSpinSubmitted(bool success)
		{
			if (Client.Slots.Interface.IsAutoSpinning == false && Client.Slots.Interface.IsDoingFreeSpins == false)
			{
				m_IncreaseButton.interactable = !Client.Slots.Interface.IsMaxBet;
				m_DecreaseButton.interactable = !Client.Slots.Interface.IsMinBet;
			}
		}

		private void HandleSpinEnded()
		{
		}

		private void HandleCompleteShowingPopups(F88CompletedShowingPopupsEvent args)
		{
		}

		public void OnDestroy()
		{
			Client.Slots.Interface.OnTotalBetUpdated.RemoveListener(HandleTotalBetUpdated);
			Client.Slots.Interface.OnSpinStarted.RemoveListener(HandleSpinStarted);
			Client.Slots.Interface.OnSpinSubmitted.RemoveListener(HandleSpinSubmitted);
			Client.Slots.Interface.OnSpinEnded.RemoveListener(HandleSpinEnded);
			Client.Remove<F88CompletedShowingPopupsEvent>(HandleCompleteShowingPopups);
			Client.Remove<SlotGameState.LoadCompleted>(SetHandlesOnStart);
		}

		public void OnDecreaseClicked()
		{
			// IndexOf returns -1 when the per-line bet is not in BetAmounts; that takes the first
			// branch, so the bet is left unchanged.
			int curBetIndex = Array.IndexOf(Client.Slots.Interface.BetAmounts, Client.Slots.Interface.BetPerLine);
            
			// Disable the decrease button if the bet is already at the min value
			if (curBetIndex <= 0) 
			{	
				m_DecreaseButton.interactable = false;
			}
			else
			{
				// Decrease the bet, which will automatically update the displayed value
				m_DecreaseButton.interactable = true;
				Client.Slots.Interface.DecrementBet();
			}

			// Sent on every click, including clicks where the bet was already at its limit.
			SendBetChangeAnalyticsEvent(BET_DOWN);
		}

		public void OnIncreaseClicked()
		{
			// Here -1 is below the last index, so a bet missing from BetAmounts is still
			// incremented.
			int curBetIndex = Array.IndexOf(Client.Slots.Interface.BetAmounts, Client.Slots.Interface.BetPerLine);
            
			// Disable the increase button if the bet is already at maximum value for this game
			if (curBetIndex >= Client.Slots.Interface.BetAmounts.Length - 1) 
			{
				m_IncreaseButton.interactable = false;
			}
			else
			{
				// Increase the bet, which will automatically update the displayed value
				m_IncreaseButton.interactable = true;
				Client.Slots.Interface.IncrementBet();
			}

			SendBetChangeAnalyticsEvent(BET_UP);
		}

		public void EnableDisableBetArrowToggles(bool In_Enabled)
		{
			m_IncreaseButton.interactable = In_Enabled;
			m_DecreaseButton.interactable = In_Enabled;

			// Enabling brings back the min and max limits rather than leaving both buttons on.
			if (In_Enabled)
			{
				m_IncreaseButton.interactable = !Client.Slots.Interface.IsMaxBet;
				m_DecreaseButton.interactable = !Client.Slots.Interface.IsMinBet;
			}
		}

		private void HandleTotalBetUpdated(long totalBet)
		{
			mLastBet = totalBet;
			// Integer division drops the last two digits before formatting with group separators:
			// 1234567 shows as 12,345.
			_betAmount.Text = string.Format("{0:#,###0}", totalBet / 100);

			m_IncreaseButton.interactable = !Client.Slots.Interface.IsMaxBet;
			m_DecreaseButton.interactable = !Client.Slots.Interface.IsMinBet;
		}

		private void SendBetChangeAnalyticsEvent(string betChangeUpDown)
		{
			// Create Analytics Event
			var analyticsEvent = new F88AnalyticsEvent("BottomBarSlotBetChangeClicked");
			analyticsEvent.SetProperty("location", Client.AnalyticsService.Location);
			analyticsEvent.SetProperty("up/down", betChangeUpDown);
			// This placeholder is what is sent when jackpots are off or have no config.
			analyticsEvent.SetProperty("jackpot_eligible", "_");
			// Checks if Jackpot Enabled
			if (Client.ConfigData.JackpotsConfigData != null && Client.ConfigData.JackpotsConfigData.Enabled)
			{
				// Setting the name..if no eligiblity then sets it to "not eligible"
				var jackpotName = Client.FeatureControllers.Jackpots.GetHighestEligibilityPoolName();
				// An empty pool name is reported as not_eligible.
				analyticsEvent.SetProperty("jackpot_eligible", jackpotName != string.Empty ? jackpotName : "not_eligible");
			}

			Client.Broadcast(analyticsEvent);

			// The second event carries no location, and when jackpots are off it has no
			// jackpot_eligible entry at all.
			if (Client.AnalyticsService.RedshiftEnabled)
			{
				// Create Analytics Event
				var redshiftProperties = new System.Collections.Generic.Dictionary<string, object>();
				redshiftProperties.Add("up/down", betChangeUpDown);
				// Checks if Jackpot Enabled
				if (Client.ConfigData.JackpotsConfigData != null && Client.ConfigData.JackpotsConfigData.Enabled)
				{
					// Setting the name..if no eligiblity then sets it to "not eligible"
					var jackpotName = Client.FeatureControllers.Jackpots.GetHighestEligibilityPoolName();
					redshiftProperties.Add("jackpot_eligible", jackpotName != string.Empty ? jackpotName : "not_eligible");
				}

				Client.AnalyticsService.SendEvent(SGAnalyticsEventIds.BottomBarSlotBetChangeClicked, redshiftProperties);
			}
		}
	}
}
