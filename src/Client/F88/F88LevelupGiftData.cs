/*
 * JSON models for level-up gifts. Each gift has an id, an unlock level, a state string compared
 * against the three STATE constants, and rewards whose amounts arrive in cents.
 */
namespace RENNOTIA.Client.F88
{
    // System
    using Newtonsoft.Json;
    using System;

    public class F88LevelupGiftData : IEquatable<F88LevelupGiftData>
    {
        public const string STATE_CLOSED = "closed";
        public const string STATE_OPEN = "open";
        public const string STATE_CLAIMED = "claimed";

        [JsonProperty("id")] public int Id;
        [JsonProperty("unlock_level")] public int UnlockLevel;
        [JsonProperty("state")] public string State;
        [JsonProperty("rewards")] public F88LevelupGiftRewardData[] Rewards;

        /// <summary>
        /// Equality is by Id alone, so two gift objects with different states or rewards are equal
        /// when their ids match.
        /// </summary>
        public bool Equals(F88LevelupGiftData other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return Id == other.Id;
        }
    }

    public class F88LevelupGiftRewardData
    {
        public const string TYPE_COINS = "get_coins";

        [JsonProperty("type")]
        public string Type;

        [JsonProperty("value")]
        public long ValueWithCents;

        public long Value
        {
            // Integer division truncates the cents, so 12399 cents gives 123.
            get { return (ValueWithCents / 100); }
        }
    }
}
