/*
 * Reads a queue of scripted spins from JSON, each an array of reel stop values.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
	[JsonObject("scripted_spins", MemberSerialization = MemberSerialization.OptIn)]
	public class F88ScriptedSpinsFeatureData : SGRecordKeyObject
	{
		[JsonProperty("queued_spins")]
		public List<F88ScriptedSpinData> QueuedSpins;
	}
	public class F88ScriptedSpinData
	{
		[JsonProperty("reel_stops")]
		public int[] ReelStops;
	}
}
