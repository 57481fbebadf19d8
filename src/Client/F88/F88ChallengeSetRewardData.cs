/*
 * One set-level reward with its own locked, unlocked or claimed state; State is a plain string, so
 * values outside these constants deserialize without error.
 */
namespace RENNOTIA.Client.F88
{
	[System.Serializable]
	public class F88ChallengeSetRewardData
	{
		public const string STATE_LOCKED = "locked";
		public const string STATE_UNLOCKED = "unlocked";
		public const string STATE_CLAIMED = "claimed";
		
		public const string TYPE_GET_COINS = "get_coins";
		
		[Newtonsoft.Json.JsonProperty("id")]
		public int Id;
		
		[Newtonsoft.Json.JsonProperty("type")]
		public string Type;
		
		[Newtonsoft.Json.JsonProperty("value")]
		public long Value;
		
		[Newtonsoft.Json.JsonProperty("state")]
		public string State;
	}
}
