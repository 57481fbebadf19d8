/*
 * Registration bonus data from JSON: the amount already received, plus the Facebook and guest
 * bonus amounts.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
	[JsonObject("registration_incentive", MemberSerialization = MemberSerialization.OptIn)]
	public class F88RegistrationIncentiveData : SGRecordKeyObject
	{
		/// <summary>
		/// Integer division by 100, so a Facebook bonus of 1250 gives 12; a null Bonuses throws.
		/// </summary>
		public long FacebookIncentiveNoCents { get { return Bonuses.Facebook / 100; } }

		[JsonProperty("bonus_received")]
		public long BonusReceived;

		[JsonProperty("bonuses")]
		public F88RegistrationIncentiveBonuses Bonuses;
	}

	public class F88RegistrationIncentiveBonuses
	{
		[JsonProperty("facebook")]
		public long Facebook;

		[JsonProperty("guest")]
		public long Guest;
	}

	public class F88RegistrationIncentiveAlreadyClaimed
	{
		[JsonProperty("facebook")]
		public long Facebook;
	}
}
