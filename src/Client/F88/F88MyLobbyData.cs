/*
 * Describes one lobby in full as read from JSON: F88LobbyData adds to the base lobby record its
 * level, its game records, collectibles with current and total counts per slot, and milestones.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{
    public class F88CollectibleData
    {
        [JsonProperty("id")]
        public int ID;

        [JsonProperty("name")]
        public string Name;

		[JsonProperty("slot_id")]
		public int SlotId;

        [JsonProperty("total_amount")]
        public int TotalAmount;

        [JsonProperty("current_amount")]
        public int CurrentAmount;
    }

    public class F88LevelData
    {
        [JsonProperty("level")]
        public int Level;

        /// <summary>
        /// Collectible progress for a level, as a whole-number percent.
        /// </summary>
        [JsonProperty("collectibles_percent")]
        public int Precent;
    }

    public class F88LobbyData : F88BaseLobbyData
    {
        [JsonProperty("level")]
        public int LobbyLevel;

        [JsonProperty("games")]
        public List<F88SlotData> SlotData;

        [JsonProperty("collectibles")]
        public List<F88CollectibleData> CollectibleDataList;

        [JsonProperty("milestones")]
        public List<F88MilestonesData> MilestonesesDataList;
    }
}
