using Newtonsoft.Json;
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// This class encapsulates the response received from the TORDELOR server upon successful login
	/// </summary>
	public class F88LoginResponse : F88ServerResponse
	{
		[JsonProperty("config")]
		public F88ConfigData Config {get; private set;}
		
		/// <summary>
		/// Same key and type as in the lobby response.
		/// </summary>
		[JsonProperty("main_lobby")]
		public F88MainLobbyChaptersData MainLobbyChaptersData;
        
        [JsonProperty("popups_config")]
        public F88PopupsConfigObject PopupsServerConfig;
        
        [JsonProperty("layout_config")]
        public F88LayoutConfig LayoutServerConfig;
	    
	    [JsonProperty("connection_data")]
	    public F88ConnectionData ConnectionData;
	}
}
