/*
 * Maps the xp_boost record from server JSON: a tutorial flag plus a boost holding its remaining
 * seconds and a multiplier per int key.
 */
using Newtonsoft.Json;
using RENNOTIA.Foundation;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// Opt-in, so only members marked JsonProperty are read or written.
	/// </summary>
	[JsonObject ("xp_boost", MemberSerialization = MemberSerialization.OptIn)]
	public class F88XpBoostFeatureData : SGRecordKeyObject
	{
		[JsonProperty ("boost")]
		public XpBoostData Boost;

		[JsonProperty ("tutorial")]
		public bool IsTutorial;
	}

	public class XpBoostData
	{
		[JsonProperty ("seconds_left")]
		public long SecondsLeft;

		/// <summary>
		/// Keys are ints, each mapped to that entry's boost multiplier.
		/// </summary>
		[JsonProperty ("games")]
		public Dictionary<int, SlotData> GamesBoostDictionary;
	}

	public class SlotData
	{
		[JsonProperty ("multiplier")]
		public float Multiplier;
	}
}
