/*
 * Collects the daily bonus for the current player, reading the player ID from the client singleton
 * when the request is serialized, not when it is built.
 */
using Newtonsoft.Json;
using UnityEngine;
using F88;
using RENNOTIA.Client.F88;
#pragma warning disable 219

namespace RENNOTIA.Client.F88
{
    public class F88DailyCollectRequest : F88ServerRequest<F88DailyCollectResponse>
	{
		public const string END_POINT= "/daily_bonus/collect/{player_id}";

		public F88DailyCollectRequest()
		{
			EndPoint = END_POINT;
		}

		[JsonProperty("player_id")]
		public string PlayerId
		{
			get
			{
				return F88Client.Instance.F88Player.ID.ToString();
			}
		}

	}
}
