/*
 * Fetches one lobby for the current player. The lobby ID is fixed at construction, while the
 * player ID and session token are read from the client at serialization time.
 */
using Newtonsoft.Json;
#pragma warning disable 219


namespace RENNOTIA.Client.F88
{
    public class F88LobbyRequest : F88ServerRequest<F88LobbyResponse>
	{
		const string END_POINT = "/lobby/get/{player_id}/{lobby_id}";

		int _lobbyID;

		/// <summary>
		/// The ID is kept in a field and exposed read-only through LobbyID.
		/// </summary>
		public F88LobbyRequest(int lobbyID)
		{
			_lobbyID = lobbyID;
			EndPoint = END_POINT;
        }

        [JsonProperty("player_id")]
        public string PlayerId
        {
            get { return Client.F88Player.ID.ToString(); }
        }

        [JsonProperty("session_token")]
        public string SessionToken
        {
            get { return Client.F88Player.SessionToken; }
        }

        [JsonProperty("lobby_id")]
        public int LobbyID
        {
            get { return _lobbyID; }
        }
	}
}
