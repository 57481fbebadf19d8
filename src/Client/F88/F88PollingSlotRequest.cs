/*
 * Poll request used in a slot game. It serializes the player ID and the current slot's game ID.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
	public class F88PollingSlotRequest : F88ServerRequest<F88PollingResponse>
	{
		
		[JsonProperty("player_id")]
		public string Player
		{
			get
			{
				return Client.F88Player.ID.ToString();
			}
		}

		[JsonProperty("game_id")]
		public string Game
		{
			get
			{
				// The cast throws unless the current state is a SlotGameState.
				return ((SlotGameState)Client.GetCurrentState()).SlotData.ID.ToString();
			}
		}

		
		#region Constructor & Finalizers

		private const string END_POINT = "/poll/{player_id}";
		public F88PollingSlotRequest() : base()
		{
			EndPoint = END_POINT;
		}

		#endregion
	}
}
