/*
 * Builds the request that reports a pressed message button to the server. The player, message and
 * button values fill the placeholders of the same names in the endpoint path.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88.IAM
{
    public class IAMRequest : F88ServerRequest<IAMResponse>
    {
        private const string END_POINT = "/message/action/{player_id}/{message_id}/{button_id}";

        public IAMRequest()
        {
            EndPoint = END_POINT;
        }

        [JsonProperty("player_id")]
        public string Player { get { return Client.F88Player.ID.ToString(); } }

        [JsonProperty("message_id")]
        public int MessageID { get; set; }

        // Written when 0 too (a layout's own close, MessageLayout.DismissPopup), which the endpoint's path needs.
        [JsonProperty("button_id", DefaultValueHandling = DefaultValueHandling.Include)]
        public int ButtonID { get; set; }
    }
}
