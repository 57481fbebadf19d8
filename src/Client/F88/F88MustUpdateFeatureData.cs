/*
 * Reads the minimum version from JSON into an int change-event wrapper; Json.NET uses the private
 * setter because of JsonProperty.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
	[JsonObject("must_update", MemberSerialization = MemberSerialization.OptIn)]
	public class F88MustUpdateFeatureData : SGKeyObject
	{
		[JsonProperty("min_version")] public SGIntPropertyChangedEvent MinimumVersion { get; private set; }
	}
}
