/*
 * Reports the rating a player chose in the rate-us prompt, with the user's input and rating as
 * fields and a check key built from player data.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;
using F88;
using RENNOTIA.Client.F88;

namespace RENNOTIA.Client.F88
{
    public class F88RateUsClaimRequest : F88ServerRequest
    {
        const string END_POINT = "/rate_us/clicked/{UserInput}/{player_id}/{rating}";

        public F88RateUsClaimRequest(string userInput, int rating)
        {
            UserInput = userInput;
            Rating = rating;
            EndPoint = END_POINT;
        }

        [JsonProperty("key", Order = 3)]
        protected string Key
		{
			get
			{
				// Md5Sum of a fixed string, the player ID, the dot-free version and the player's
				// lifetime spin count; the rating and user input are not part of it.
				var s = "YOUR_REQUEST_KEY_SECRET" + Client.F88Player.ID + Version + Client.F88Player.TotalLifetimeSpins;
				return s.Md5Sum();
			}
		}

        [JsonProperty("UserInput")]
        public string UserInput { get; set; }

        [JsonProperty("version")]
        protected string Version
		{
			get
			{
				return Client.Version.Replace(".", string.Empty);
			}
			
		}

        [JsonProperty("rating")]
        protected int Rating { get; set; }
    }
}
