/*
 * The set model serves both the initial gift_set and the progress payloads, while the unclaimed
 * model summarises an event's totals with amounts in cents.
 */
namespace RENNOTIA.Client.F88
{
    // System
    using Newtonsoft.Json;

    public class F88LevelupGiftsSetData
    {
        [JsonProperty("id")]
        public long ID;

        [JsonProperty("seconds_left")]
        public long SecondsLeft;

        [JsonProperty("event_timestamp")]
        public string EventTimestamp;

        [JsonProperty("gifts")]
        public F88LevelupGiftData[] Gifts;
    }

    public class F88LevelupGiftsUnclaimedData
    {
        [JsonProperty("event_timestamp")]
        public string EventTimestamp;

        [JsonProperty("total_reward")]
        public long TotalRewardInCents;

        [JsonProperty("total_gifts")]
        public long TotalGifts;

        [JsonProperty("total_unclaimed_gifts")]
        public long TotalUnclaimedGifts;

        /// <summary>
        /// Integer division drops the cents, so 150099 gives 1500.
        /// </summary>
        public long TotalReward { get { return TotalRewardInCents / 100; }  }
    }
}
