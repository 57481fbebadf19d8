/*
 * Collects the hourly bonus; the player ID is read from the client when the request is serialized,
 * not when it is built.
 */
using Newtonsoft.Json;
#pragma warning disable 219

namespace RENNOTIA.Client.F88
{
	public class F88HourlyCollectRequest : F88ServerRequest<F88HourlyCollectResponse>
	{
		const string END_POINT = "/hourly_bonus/collect/{player_id}";

		public F88HourlyCollectRequest()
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
