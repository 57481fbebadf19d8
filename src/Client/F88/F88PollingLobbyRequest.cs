/*
 * Poll request used while the lobby is loaded. It serializes the player and current lobby IDs,
 * which are read from the client each time the request is serialized.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
	public class F88PollingLobbyRequest : F88ServerRequest<F88PollingResponse>
	{
		
		[JsonProperty("player_id")]
		public string Player
		{
			get
			{
				return Client.F88Player.ID.ToString();
			}
		}

		[JsonProperty("lobby_id")]
		public string Lobby
		{
			get
			{
				return Client.LobbyManager.GetLobbyID(false).ToString();
			}
		}

		
		#region Constructor & Finalizers

		private const string END_POINT = "/poll/{player_id}";
		public F88PollingLobbyRequest() : base()
		{
			// The endpoint template has a {player_id} placeholder, which matches the JSON name of
			// Player.
			EndPoint = END_POINT;
		}

		#endregion
	}
}
