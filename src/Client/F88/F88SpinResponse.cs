using RENNOTIA.Foundation;
using System.Collections.Generic;
using RENNOTIA.Foundation.Server;
using Newtonsoft.Json;
using RENNOTIA.Client;

namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// This class encapsulates the response received from the TORDELOR server upon a spin
	/// </summary>
	public class F88SpinResponse : F88ServerResponse
	{
		/// <summary>
		/// Throws if the spin key is missing, since SpinResponesData is then null.
		/// </summary>
		public bool IsValidSpin { get { return this.SpinResponesData.IsValidSpin; } }

		[JsonProperty("spin")]
		public SpinResponesData SpinResponesData { get; private set; }
		
		public override string ToString()
		{
			return string.Format("[F88SpinResponse: IsValidSpin={0}]", IsValidSpin);
		}
	}

	/// <summary>
	/// Spin responses data.
	/// </summary>
	public class SpinResponesData
	{
		[JsonProperty("milestones")]
		public List<F88MilestonesData> MilestonesesDataList;

		#region Json Parsers

		/// <summary>
		/// Gets a value indicating whether this server response is a valid spin.
		/// An invalid spin means a serious error in the slot logic that server could not acertain.
		/// Do not use Response data in the event of an invalid Spin
		/// </summary>
		public bool IsValidSpin {
			get;
			private set;
		}

		/// <summary>
		/// Inverts the server flag: bad_spin true gives IsValidSpin false. With the key absent,
		/// IsValidSpin stays false. A false flag is its type's default, which the client's settings
		/// (DefaultValueHandling.Ignore) would skip, so this member always takes the value sent.
		/// </summary>
		[JsonProperty("bad_spin", DefaultValueHandling = DefaultValueHandling.Include)]
		private bool BadSpin
		{
			get
			{
				return !IsValidSpin;
			}
			set
			{
				IsValidSpin = !value;
			}
		}
		#endregion
	}
}
