/*
 * Holds the server's collectible-rewards record: a flag saying whether to claim it, plus a list of
 * per-game reward amounts that Newtonsoft.Json reads.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using RENNOTIA;
using RENNOTIA.Client.Messages;

namespace RENNOTIA.Client.F88
{
    [JsonObject("collectible_rewards", MemberSerialization = MemberSerialization.OptIn)]
    public class F88CollectibleDoneFeatureData : SGRecordKeyObject
    {
        [JsonProperty("to_claim")]
        public bool ShouldClaimFeature;
        /// <summary>
        /// The list is kept in the order it arrives; nothing here sorts it.
        /// </summary>
        [JsonProperty("sorted_rewards")]
        public List<F88CollectibleRewardDataElement> SortedRewardData;
    }

    public class F88CollectibleRewardDataElement
    {
        [JsonProperty("game_id")]
        public int GameID;
        [JsonProperty("reward")]
        public long RewardAmount;
    }
}
