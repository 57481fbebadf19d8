/*
 * Records that the current player accepted the privacy policy; it derives from the generic base
 * with the plain response type, so it declares its own player_id field.
 */
using Newtonsoft.Json;
using UnityEngine;
using F88;
using RENNOTIA.Client.F88;
#pragma warning disable 219

namespace RENNOTIA.Client.F88
{
    public class F88GdprServerRequest : F88ServerRequest<F88ServerResponse>
    {
        const string END_POINT = "/gdpr_privacy_policy/accept/{player_id}";

        public F88GdprServerRequest()
        {
            EndPoint = END_POINT;
        }

        [JsonProperty("player_id")]
        public string Player
        {
            get { return Client.F88Player.ID.ToString(); }
        }
    }
}
