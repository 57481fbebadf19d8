using Newtonsoft.Json;
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// Base class for the responses received from the TORDELOR server
	/// </summary>
	[JsonObject (MemberSerialization=MemberSerialization.OptIn)]
	public class F88ServerResponse : SGServerResponse
	{
		[JsonProperty("player")]
		public F88Player Player {get; private set;}
	}
}
