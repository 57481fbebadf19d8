/*
 * Builds a request that sends a list of excluded friend IDs for gifting, inviting or asking for
 * help. The endpoint has placeholders whose names match the JSON names of Request and PlayerId.
 * The constructor stores the request kind and the player, and joins the IDs into one
 * comma-separated string. These members are private, so only serialization reads them.
 */
using Newtonsoft.Json;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Server;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88UpdateExcludedFriendsRequest : F88ServerRequest<F88ServerResponse>
    {
        public enum RequestType
        {
            [JsonProperty("gift")]
            Gift,
            [JsonProperty("invite")]
            Invite,
            [JsonProperty("ask_for_help")]
            AskForHelp
        }

        private const string END_POINT = "/friend/{request}/{player_id}";

        #region JsonProperties

        [JsonProperty("request")]
        private RequestType Request { get; set; }

        [JsonProperty("player_id")]
        private int PlayerId { get; set; }

        [JsonProperty("ids")]
        private string ToIds { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Adds or updates a list of excluded IDs.
        /// </summary>
        /// <param name="toIds"></param>
        public F88UpdateExcludedFriendsRequest(RequestType requestType, int playerId, string[] toIds)
        {
            this.EndPoint = END_POINT;
            this.PlayerId = playerId;
            this.Request = requestType;
            // For example, IDs "12" and "34" become "12,34". An empty array gives an empty string,
            // and a null array makes string.Join throw ArgumentNullException.
            this.ToIds = string.Join(",", toIds);                        
        }

        #endregion

    }
}
