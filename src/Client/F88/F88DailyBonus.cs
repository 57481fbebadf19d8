/*
 * Describes the daily bonus record as three parts, by player level, by return streak and by friend
 * count, each with its own amount, plus an overall total.
 */
using Newtonsoft.Json;
using RENNOTIA;
using System.Collections.Generic;
using RENNOTIA.Client.Messages;

namespace RENNOTIA.Client.F88
{
    [JsonObject("daily_bonus", MemberSerialization = MemberSerialization.OptIn)]
    public class F88DailyBonusFeatureData : SGRecordKeyObject
    {
        /// <summary>
        /// TotalAmount is read as sent; it is not summed from the parts here.
        /// </summary>
        [JsonProperty("total_amount")]
        public long TotalAmount;

        [JsonProperty("level_bonus")]
        public F88DailyBonusLevelData LevelBonus;

        [JsonProperty("return_bonus")]
        public F88DailyBonusReturnData ReturnBonus;

        [JsonProperty("friends_bonus")]
        public F88DailyBonusFriendsData FriendsBonus;
    }

    public class F88DailyBonusLevelData
    {
        [JsonProperty("player_level")]
        public int PlayerLevel;

        [JsonProperty("amount")]
        public long Amount;
    }

    /// <summary>
    /// Bonuses lists threshold-and-bonus pairs next to the current streak count and amount; this
    /// code does not pick a pair or compute Amount.
    /// </summary>
    public class F88DailyBonusReturnData
    {
        [JsonProperty("bonuses")]
        public List<F88DailyBonusThresholdData> Bonuses;

        [JsonProperty("consecutive_days")]
        public int ConsecutiveDays;

        [JsonProperty("amount")]
        public long Amount;
    }

    public class F88DailyBonusFriendsData
    {
        [JsonProperty("bonuses")]
        public List<F88DailyBonusThresholdData> Bonuses;

        [JsonProperty("friends_amount")]
        public int FriendsAmount;

        [JsonProperty("amount")]
        public long Amount;
    }
    /// <summary>
    /// Bonus is an int, while the amounts above are long.
    /// </summary>
    public class F88DailyBonusThresholdData
    {
        [JsonProperty("threshold")]
        public int Threshold;

        [JsonProperty("bonus")]
        public int Bonus;
    }
}
