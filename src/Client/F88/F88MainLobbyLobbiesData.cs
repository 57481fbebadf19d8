/*
 * Maps chapter JSON for the main lobby: a wrapper holds one chapter, and each chapter holds an id,
 * a name and a list of base lobby records. A base lobby carries its game ids, state, collectible
 * count and a hidden game id, and F88LobbyData extends it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{
    public class F88BaseLobbyData
    {
        [JsonProperty("id")]
        public int ID;

        [JsonProperty("name")]
        public string Name;

        [JsonProperty("game_ids")]
        public int[] Games;

        [JsonProperty("state")]
        public LobbyState State;

        [JsonProperty("collectibles_amount")]
        public int CollectbleAmountCollected;


		[JsonProperty("hidden_game_id")]
		public int HiddenSlotID;
    }

    public class F88MainLobbyChaptersData
    {
        [JsonProperty("chapter")]
        public F88ChapterData ChapterData;
    }

    public class F88ChapterData
    {
        [JsonProperty("id")]
        public int ID;

        [JsonProperty("name")]
        public string Name;

        [JsonProperty("lobby_list")]
        public List<F88BaseLobbyData> LobbiesListData;
    }
}
