/*
 * Reads the ticket id the server returns under zen_desk, beside the base player data.
 */
using Newtonsoft.Json;
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.F88
{
	public class F88ZendeskTicketResponse : F88ServerResponse
	{
		[JsonProperty("zen_desk")]
		public F88ZendeskResponseData Data;
	}

	public class F88ZendeskResponseData
	{
		[JsonProperty("ticket_id")]
		public long TicketId;
	}
}
