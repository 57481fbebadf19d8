/*
 * Answers app-load analytics keys with values read live from the client at lookup time. The map
 * holds the value getters, and the base class decides whether a key is looked up.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88.Analytics
{
	public class AppLoadDataProvider : BaseDataProvider
	{
		#region Constants
        private const string VALUE_STANDARD = "standard";
		#endregion
		
		#region Dictionaries
		private readonly Dictionary<string, Func<object>> _dataDictionary = new Dictionary<string, Func<object>>
		{			
			{"app_load_unique_id", GetLoadUniqueID},			
			{"game_state", GetGameState},
			{"load_target", GetLoadTarget},
            {"app_load_origin", GetAppLoadOrigin},
            {"session_type", GetGameState},
            {"teak_launch", () => GetTeakLaunch()}
        };
		#endregion

		/// <summary>
		/// Gets the value of the key.
		/// </summary>
		/// <returns>The value.</returns>
		/// <param name="key">Key.</param>
		protected override object GetValue(string key)
		{
			return _dataDictionary[key]();
		}

		protected override bool ContainsKey(string key)
		{
			return _dataDictionary != null && _dataDictionary.ContainsKey(key);
		}

		#region private logic

		private static string GetLoadUniqueID()
		{
			return F88Client.Instance.AnalyticsService.AppLoadData.LoadUniqueId;
		}

		private static string GetGameState() 
		{
            return F88Client.Instance.AnalyticsService.AppLaunchOrigin;
		}
		
        private static string GetAppLoadOrigin()
        {
            return VALUE_STANDARD;
        }

	    private static string GetLoadTarget()
		{
	        // Reports the slot target when the client should launch to a slot, and the player's
	        // last lobby otherwise.
	        return F88Client.Instance.ShouldLaunchToSlot() ? "slot_{0}".Formato(F88Client.Instance.Slots.LaunchToSlotID) : "lobby_{0}".Formato(F88Client.Instance.F88Player.LastLobbyId);
	    }

		private static bool GetTeakLaunch()
		{
			return F88Client.Instance.NotificationsService.IsLaunchedFromNotification;
		}
		#endregion
	}
}
