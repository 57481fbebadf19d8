using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Server;
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// This class encapsulates the response received from the TORDELOR server upon a redeem
	/// </summary>
	public class F88RedeemResponse : F88ServerResponse
	{
		public bool IsValidRedeem { get; private set; }

		/// <summary>
		/// Inverts the server flag: bad_redeem true gives IsValidRedeem false. With the key absent,
		/// IsValidRedeem stays false.
		/// </summary>
		[JsonProperty("bad_redeem")]
		private bool BadRedeem 
		{
			get
			{
				return !IsValidRedeem;
			}
			set
			{
				IsValidRedeem = !value;
			}
		}
	}
}
