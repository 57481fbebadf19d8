/*
 * Exposes the lobby load record held by AnalyticsService as three analytics keys, read fresh on
 * each lookup.
 */
using System;
using System.Collections.Generic;

using DataItemProviders = System.Collections.Generic.Dictionary<string, System.Func<object>>;

namespace RENNOTIA.Client.F88.Analytics
{
	public class LobbyDataProvider : BaseDataProvider
	{
		private const string VALUE_ON_LOGIN = "on_login";
		private const string VALUE_SESSION = "session";

		/// <summary>
		/// All three getters return strings, so the method groups convert directly without lambdas.
		/// </summary>
		private readonly DataItemProviders _dataDictionary = new DataItemProviders()
		{
			{"lobby_origin", GetLobbyOrigin},
			{"lobby_load_state", GetLobbyLoadState},
			{"lobby_origin_id", GetLobbyOriginID},
		};

		public LobbyDataProvider()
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

		private static string GetLobbyOrigin()
		{
			return F88Client.Instance.AnalyticsService.LobbyLoadData.Origin;
		}

		private static string GetLobbyLoadState()
		{
			// Turns the AppLaunch flag into a label: true gives on_login, false gives session.
			return F88Client.Instance.AnalyticsService.LobbyLoadData.AppLaunch ? VALUE_ON_LOGIN : VALUE_SESSION;
		}

		private static string GetLobbyOriginID()
		{
			return F88Client.Instance.AnalyticsService.LobbyLoadData.OriginID;
		}
	}
}
