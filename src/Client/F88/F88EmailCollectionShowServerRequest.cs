using Newtonsoft.Json;

namespace RENNOTIA.Client.F88 {
    /// <summary>
    /// Server request that will have the server 'show_popup' (the lobby email collection popup).
    /// For non lobby email collection popup for now.
    /// </summary>
    public class F88EmailCollectionShowServerRequest : F88ServerRequest<F88ServerResponse> {

        private const string SHOW_POPUP_END_POINT = "/email_collection/show_popup/{player_id}";

        /// <summary>
        /// The "{player_id}" placeholder in the endpoint is paired by name with the PlayerId
        /// property below.
        /// </summary>
        public F88EmailCollectionShowServerRequest() {
            EndPoint = SHOW_POPUP_END_POINT;
        }

        /// <summary>
        /// This is read from the player at the moment of serialization, not stored when the request
        /// is built.
        /// </summary>
        [JsonProperty("player_id")]
        public int PlayerId => Client.F88Player.ID;
    }
}
