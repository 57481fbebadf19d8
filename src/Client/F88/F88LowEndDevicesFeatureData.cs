/*
 * Reads one flag from JSON under OptIn; IsLowEnd stays false when 'is_low_end' is absent.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
	[JsonObject("low_end_devices", MemberSerialization = MemberSerialization.OptIn)]
	public class F88LowEndDevicesFeatureData: SGRecordKeyObject
	{
		[JsonProperty("is_low_end")]
		public bool IsLowEnd = false;
	}
}
