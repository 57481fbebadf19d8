/*
 * Loads one game for the current player; the game ID is fixed at construction, while the player ID
 * is read from the client each time the request is serialized.
 */
using Newtonsoft.Json;
#pragma warning disable 219


namespace RENNOTIA.Client.F88
{
    public class F88GameLoadServerRequest : F88ServerRequest<F88GameLoadResponse>
	{
		const string END_POINT = "/game/load/{player}/{game}";

		string _gameID;

		public F88GameLoadServerRequest(int gameID)
		{
			EndPoint = END_POINT;
			// Converted once here, so the Game property returns the same string on every read.
			_gameID = gameID.ToString();
		}

		[JsonProperty("player")]
		public string Player
		{
			get { return Client.F88Player.ID.ToString(); }
		}

		[JsonProperty("game")]
		public string Game
		{
			get { return _gameID;}
		}
	}
}
