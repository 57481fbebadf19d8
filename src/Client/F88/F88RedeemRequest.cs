/*
 * Redeems credits for the current player; the amount is fixed at construction and signed into a
 * check key.
 */
using Newtonsoft.Json;
using UnityEngine;
using F88;
using RENNOTIA.Client.F88;

namespace RENNOTIA.Client.F88
{
    public class F88RedeemRequest : F88ServerRequest<F88RedeemResponse>
    {
        const string END_POINT = "/player/redeem/credits/{player_id}";

        public F88RedeemRequest(long amount)
        {
            Amount = amount;
            EndPoint = END_POINT;
        }

        [JsonProperty("player_id")]
        public string PlayerID
        {
            get { return Client.F88Player.ID.ToString();}
        }

        [JsonProperty("amount")]
        public long Amount { get; private set; }


		[JsonProperty("key", Order = 3)]
		protected string Key
		{
			get
			{
                // For player 7 redeeming 500 after 1200 lifetime spins, the string hashed is the
                // fixed prefix followed by "75001200".
                var s = "YOUR_REQUEST_KEY_SECRET" + Client.F88Player.ID + Amount + Client.F88Player.TotalLifetimeSpins;
				return s.Md5Sum();
			}
		}
    }
}
