/*
 * Tells the server that the current player accepted promo notifications, sending only the player
 * ID on top of the base request fields.
 */
using Newtonsoft.Json;
using UnityEngine;

#pragma warning disable 219

namespace RENNOTIA.Client.F88
{
	public class F88PromoNotificationsServerRequest : F88ServerRequest<F88PromoNotificationsResponse>
	{
		const string END_POINT = "/notifications_request/accepted/{player_id}";

		public F88PromoNotificationsServerRequest() : base()
		{
			EndPoint = END_POINT;
		}

		[JsonProperty("player_id")]
		public string PlayerId
		{
			get { return Client.F88Player.ID.ToString(); }
		}
	}
}
