/*
 * Claims a featured-slot preview reward for one game and phase; player_id and session_token come
 * from the non-generic base, which also fixes the response type.
 */
using Newtonsoft.Json;
using UnityEngine;
using F88;
using RENNOTIA.Client.F88;
#pragma warning disable 219


namespace RENNOTIA.Client.F88
{
    public class F88ClaimPreviewPopupRequest : F88ServerRequest
    {
        public const string END_POINT = "/featured_slots/preview/claim/{game_id}/{phase}/{player_id}";

        [JsonProperty("game_id")]
        public int GameID;

        [JsonProperty("phase")]
        public string Phase;

        /// <summary>
        /// gameID and phase are kept in fields whose JSON names match the endpoint's placeholders.
        /// </summary>
        public F88ClaimPreviewPopupRequest(int gameID, string phase)
        {
            EndPoint = END_POINT;
            GameID = gameID;
            Phase = phase;
        }
    }

}
