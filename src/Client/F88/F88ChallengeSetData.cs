/*
 * Holds one challenge set as received: its id, the seconds remaining, the regular challenges,
 * set-level rewards and a separate bonus challenge.
 */
namespace RENNOTIA.Client.F88
{
	[System.Serializable]
	public class F88ChallengeSetData
	{
		[Newtonsoft.Json.JsonProperty("id")]
		public int Id;
		
		[Newtonsoft.Json.JsonProperty("seconds_left")]
		public long SecondsLeft;
		
		[Newtonsoft.Json.JsonProperty("challenges")]
		public F88ChallengeData[] Challenges;
		
		[Newtonsoft.Json.JsonProperty("rewards")]
		public F88ChallengeSetRewardData[] Rewards;
		
		[Newtonsoft.Json.JsonProperty("bonus_challenge")]
		public F88ChallengeData BonusChallenge;
	}
}
