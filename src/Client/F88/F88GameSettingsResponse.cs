/*
 * Maps a game-settings reply to its settings data and an asset manifest. The manifest setter is
 * private, so only Json.NET assigns it.
 */
using Newtonsoft.Json;
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.F88
{
	public class F88GameSettingsResponse : F88ServerResponse
	{
		[JsonProperty("game_settings")]
		public F88GameSettingsData GameSettingsData;

		[JsonProperty("manifest")]
		public SGAssetServiceManifest Manifest { get; private set; }
	}
}
