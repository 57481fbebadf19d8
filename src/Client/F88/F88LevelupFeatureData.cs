/*
 * Reads the level-up record: new level, levels gained, bet amounts, collectibles, rewards and
 * boost data.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{

    [JsonObject("level_up", MemberSerialization = MemberSerialization.OptIn)]
    public class F88LevelupFeatureData : SGRecordKeyObject
    {
        [JsonProperty("level")]
        public int Level;
        [JsonProperty("gained_levels")]
        public int GainedLevels;
        [JsonProperty("bet_amounts")]
        public long[] BetAmounts;
        [JsonProperty("collectibles")]
        public F88LevelupCollectiblesData CollectiblesData;
        /// <summary>
        /// JSON keys arrive as strings and are parsed to long; a key that does not parse makes
        /// deserialization fail.
        /// </summary>
        [JsonProperty("collectible_chances")]
        public Dictionary<long, float> CollectibleChances;
        [JsonProperty("rewards")]
        public F88LevelupRewardData RewardData;
        [JsonProperty("boosted")]
        public bool IsBoosted;
        [JsonProperty("boost")]
        public F88LevelUpBoostData BoostData;
    }
}
