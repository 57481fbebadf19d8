/*
 * Rate-us settings read from JSON: a version exclusion flag, a minimum level and win multiplier,
 * reward values for rating and for feedback, and the answers offered for ticking.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
	[JsonObject("rate_us", MemberSerialization = MemberSerialization.OptIn)]
	public class F88RateUsFeatureData : SGRecordKeyObject
	{
		/// <summary>
		/// Popup name only; no JSON key is attached to it.
		/// </summary>
		public const string RATE_UP_POPUP = "RateUsPopup";
		[JsonProperty("excluded_version")]
		public bool IsExcludedVersion = false;

		[JsonProperty("min_level")]
		public int MinLevel;

		[JsonProperty("min_win_multiplier")]
		public int MinLevelMultiplier;

        [JsonProperty("rate_us_reward_value")]
        public long RateRewardValue;

        [JsonProperty("feedback_reward_value")]
        public long FeedBackRewardValue;

        [JsonProperty("checkable_answers")]
        public List<string> CheckableAnswers;
    }
}
