/*
 * JSON-mapped popup settings: popups_config entries plus layers, defaulting to 2.
 */
namespace RENNOTIA.Client.F88
{
	using Newtonsoft.Json;

    public class F88PopupsConfigObject
	{
		[JsonProperty("popups_config")]
		public F88PopupConfig[] PopupsConfig;
		[JsonProperty("layers")]
		public int Layers = 2;
	}
}
