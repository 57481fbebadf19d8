/*
 * Reads the promo notification settings from JSON: whether to prompt, a count of collected gifts
 * and a trigger string.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
	[JsonObject("notifications_request", MemberSerialization = MemberSerialization.OptIn)]
	public class F88PromoNotificationsFeatureData : SGRecordKeyObject 
	{
		[JsonProperty("prompt")]
		public bool IsPromoActive { get; set; }

		[JsonProperty("hermit_collects")]
		public int NumberOfHermitGiftsCollected { get; set; }

		[JsonProperty("trigger")]
		public string Trigger { get; set; }
	}
}
