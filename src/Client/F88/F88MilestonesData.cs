/*
 * Holds one lobby milestone as read from JSON, along with string constants that name the event
 * types a milestone can carry.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
    public class F88MilestonesData
    {
        public const string MILESTONE_TYPE_QUEST_START = "LobbyQuestStart";
        public const string MILESTONE_TYPE_QUEST_END = "LobbyQuestEnd";
		public const string MILESTONE_TYPE_QUEST_PHASE = "LobbyQuestPhase";
        public const string MILESTONE_TYPE_LEVEL_REACHED = "LobbyLevelReached";
        public const string MILESTONE_TYPE_ALL_GAME_COLLECTABLES_COLLECTED  = "AllGameCollectiblesCollected";

        [JsonProperty("id")]
        public int ID;

        [JsonProperty("name")]
        public string Name;

        /// <summary>
        /// Plain string, so any value deserializes, including one outside the constants above;
        /// MilestoneValue holds the number that goes with it.
        /// </summary>
        [JsonProperty("event_type")]
        public string MilestoneType;

        [JsonProperty("event_value")]
        public int MilestoneValue;

        [JsonProperty("lobby_id")]
        public string LobbyID;

        [JsonProperty("claimed")]
        public bool Claimed;

        /// <summary>
        /// Credit amount from the 'credits' key.
        /// </summary>
        [JsonProperty("credits")]
        public long Amount;

        [JsonProperty("show_popup")]
        public bool ShowPopUp;
    }
}
