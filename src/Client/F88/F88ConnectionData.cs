using Newtonsoft.Json;
namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// F88 Connection Data.
	/// </summary>
	public class F88ConnectionData
	{
        /// <summary>
        /// False when the key is absent, so a missing value reads as not in safe mode.
        /// </summary>
        [JsonProperty("safe_mode")]
        public bool InSafeMode;
	}
}
