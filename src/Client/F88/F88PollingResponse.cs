/*
 * Poll reply whose optional poll_settings.interval sets the wait before the service's next poll.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
	public class F88PollingResponse : F88ServerResponse
	{
		[JsonProperty("poll_settings")]
		public PollSettingsData PollSettings;

		#region Nested classes
		public class PollSettingsData
		{
			[JsonProperty("interval")]
			public int Interval;
		}
		#endregion
	}
}
