/*
 * Holds one level-up's collectible details as read from JSON: two enable flags taken from separate
 * keys, per-id chances, and a single collectible's id, name, current count and total.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{
    public class F88LevelupCollectiblesData
    {
        [JsonProperty("collectibles_enabled")]
        public bool CollectiblesEnabled;

        [JsonProperty("is_collectibles_enabled")]
        public bool IsCollectiblesEnabled;

        /// <summary>
        /// Json.NET turns the JSON object's string keys into long ids, each mapped to a float
        /// chance.
        /// </summary>
        [JsonProperty("collectible_chances")]
        public Dictionary<long, float> CollectibleChances;

        [JsonProperty("collectible_id")]
        public int CollectibleID;

        [JsonProperty("collectible_name")]
        public string CollectibleName;

        [JsonProperty("collectible_current_amount")]
        public int CurrentCollectibleCount;

        [JsonProperty("collectible_total_amount")]
        public int TotalCollectibleAmount;
    }
}
