using Newtonsoft.Json;
using RENNOTIA.Client;
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// This class encapsulates the lobby response received from the TORDELOR server.
	/// </summary>
	public class F88LobbyResponse : F88ServerResponse
	{
		[JsonProperty("lobby")]
		public F88LobbyData LobbyData;
        
        /// <summary>
        /// Also sent in the login response under the same key.
        /// </summary>
        [JsonProperty("main_lobby")]
        public F88MainLobbyChaptersData MainLobbyChaptersData;
	}
}
