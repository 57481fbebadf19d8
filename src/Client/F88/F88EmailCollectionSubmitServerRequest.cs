using System.Collections.Generic;
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88 {
    /// <summary>
    /// Server request that will have the server 'submit' the player entered email address (for the lobby email collection popup)
    /// </summary>
    public class F88EmailCollectionSubmitServerRequest : F88ServerRequest<F88EmailCollectionSubmitServerResponse> {

        private const string SUBMIT_EMAIL_END_POINT = "/email_collection/submit/{player_id}";
        private const string KEY_EMAIL = "email";

        private Dictionary<string, string> _email;

        /// <summary>
        /// The email is sent as-is in a one-key post body. The popup validates the format before it
        /// calls in here.
        /// </summary>
        public F88EmailCollectionSubmitServerRequest(string email) {
            EndPoint = SUBMIT_EMAIL_END_POINT;
            _email = new Dictionary<string, string> {
                {KEY_EMAIL, email }
            };
        }

        /// <summary>
        /// Filled into the "{player_id}" placeholder of the endpoint, and read live from the
        /// current player.
        /// </summary>
        [JsonProperty("player_id")]
        public int PlayerId => Client.F88Player.ID;

        /// <summary>
        /// The body holds only the email. The player id travels in the endpoint path.
        /// </summary>
        public override object PostData => _email;

    }

    /// <summary>
    /// Response for the server request above.
    /// </summary>
    public class F88EmailCollectionSubmitServerResponse : F88ServerResponse { }

}
