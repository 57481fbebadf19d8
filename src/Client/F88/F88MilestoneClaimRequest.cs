/*
 * Claims a milestone reward for the current player.
 */
using Newtonsoft.Json;
#pragma warning disable 219


namespace RENNOTIA.Client.F88
{
    public class F88MilestoneClaimRequest : F88ServerRequest<F88MilestoneClaimResponse>
	{
        const string END_POINT = "/milestone/claim/{player_id}/{milestone_id}";

        public F88MilestoneClaimRequest()
        {
               EndPoint = END_POINT;
        }

        [JsonProperty("player_id")]
        public string PlayerId
        {
            get { return Client.F88Player.ID.ToString(); }
        }

        /// <summary>
        /// Set by the caller after construction; an unset value stays at 0, the int default.
        /// </summary>
        [JsonProperty("milestone_id")]
        public int MilestoneID
        {   
            get;
            set;
        }
    }
}
