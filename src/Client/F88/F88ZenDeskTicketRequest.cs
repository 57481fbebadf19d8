/*
 * Builds a request that files a support ticket for the current player. The constructor copies the
 * name, contact details, message and version fields into a ZendeskTicketData. PostData returns
 * that object, so the request body uses its JSON key names.
 */
using Newtonsoft.Json;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Server;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
	public class F88ZendeskTicketRequest : F88ServerRequest<F88ZendeskTicketResponse>   
	{
		/// <summary>
		/// The player_id placeholder matches the JSON name of PlayerId below.
		/// </summary>
		public const string END_POINT = "/zendesk/add_ticket/{player_id}";
		
		[JsonProperty("player_id")]
		public string PlayerId { get { return Client.F88Player.ID.ToString(); } }
		
		public ZendeskTicketData TicketData;
		
		/// <summary>
		/// The body is the ticket only; the player ID sits in the endpoint, not in this payload.
		/// </summary>
		public override object PostData
		{
			get { return TicketData; }
		}
		
		public F88ZendeskTicketRequest (string name, string email, string subject, string body, string version, string systemVersion, string device) : base()
		{
			EndPoint = END_POINT;
			TicketData = new ZendeskTicketData();
			TicketData.Name = name;
			TicketData.Email = email;
			TicketData.Subject = subject;
			TicketData.Body = body;
			TicketData.GameVersion = version;
			TicketData.systemVersion = systemVersion;
			TicketData.Device = device;
		}
	}

	public class ZendeskTicketData
	{
		[JsonProperty("name")]
		public string Name;
		
		[JsonProperty("email")]
		public string Email;
		
		[JsonProperty("subject")]
		public string Subject;
		
		[JsonProperty("body")]
		public string Body;

		[JsonProperty("version")]
		public string GameVersion;

		/// <summary>
		/// This key is mixed case, unlike the lowercase keys around it.
		/// </summary>
		[JsonProperty("OSVersion")]
		public string systemVersion;

		[JsonProperty("device")]
		public string Device;
	}
}
