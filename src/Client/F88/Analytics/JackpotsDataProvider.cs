/*
 * Supplies jackpot analytics values by reading eligibility, set ID and theme from the jackpots
 * feature controller at lookup time. It reports itself enabled only when the jackpots config
 * exists and is switched on.
 */
using RENNOTIA.Client.F88.Jackpots;
using RENNOTIA.Shared.Slot.Jackpots;
using System.Collections.Generic;

using DataItemProviders = System.Collections.Generic.Dictionary<string, System.Func<object>>;

namespace RENNOTIA.Client.F88.Analytics
{
	public class JackpotsDataProvider : BaseDataProvider
	{
		/// <summary>
		/// Eligibility is a bool, so it needs a lambda to box into Func&lt;object&gt;.
		/// </summary>
		private readonly DataItemProviders _dataDictionary = new DataItemProviders()
		{
			{"jackpot_eligible", () => GetJackpotEligible()},
			{"jackpot_set_id", GetJackpotSetId},
			{"jackpot_theme", GetJackpotTheme},
		};

		public JackpotsDataProvider()
		{
		}

		protected override object GetValue(string key)
		{
			return _dataDictionary[key]();
		}

		protected override bool ContainsKey(string key)
		{
			return _dataDictionary != null && _dataDictionary.ContainsKey(key);
		}

		protected override bool IsEnabled()
		{
			// Each link is null-checked, so missing config reads as disabled rather than throwing.
			return F88Client.Instance.ConfigData != null && F88Client.Instance.ConfigData.JackpotsConfigData != null && F88Client.Instance.ConfigData.JackpotsConfigData.Enabled;
		}

		private static bool GetJackpotEligible()
		{
			var highestEligibilityPoolName = F88Client.Instance.FeatureControllers.Jackpots.GetHighestEligibilityPoolName();
			// Eligible means a pool name was found that IsNothing does not flag.
			return highestEligibilityPoolName.IsNothing() == false;
		}

		private static string GetJackpotSetId()
		{
			return F88Client.Instance.FeatureControllers.Jackpots.GetCurrentSetId();
		}

		private static string GetJackpotTheme()
		{
			string result = null;
			IJackpotModel model = F88Client.Instance.FeatureControllers.Jackpots.Model;
			if (model != null && model.Theme != null)
			{
				// Picks the prefab name for the current game state; at most one branch assigns,
				// and any other state or a blank name leaves null.
				if (F88Client.Instance.GetCurrentGameState() == eGameState.Lobby && model.Theme.LobbyContainerPrefabName.IsNothing() == false)
				{
					result = model.Theme.LobbyContainerPrefabName;
				}
				if (F88Client.Instance.GetCurrentGameState() == eGameState.Slot && model.Theme.SlotContainerPrefabName.IsNothing() == false)
				{
					result = model.Theme.SlotContainerPrefabName;
				}
			}
			return result;
		}
	}
}
