/*
 * Server request to claim either one challenge or a whole set's reward. The constructor chosen
 * sets the endpoint, and the ids are serialized as challenge_set_id and challenge_id.
 */
using RENNOTIA.Client.F88;

namespace RENNOTIA.Client.F88
{
	public sealed class F88ChallengesClaimRequest : F88ServerRequest
	{
		public const string CHALLENGE_ENDPOINT = "/challenges/claim/challenge/{player_id}/{challenge_set_id}/{challenge_id}";
		public const string REWARD_ENDPOINT = "/challenges/claim/challenge_set/{player_id}/{challenge_set_id}";

		[Newtonsoft.Json.JsonProperty("challenge_set_id")]
		public int ChallengeSetId;

		[Newtonsoft.Json.JsonProperty("challenge_id")]
		public int ChallengeId;

		public F88ChallengesClaimRequest (int challengeSetId, int challengeId)
		{
			EndPoint = CHALLENGE_ENDPOINT;
			ChallengeSetId = challengeSetId;
			ChallengeId = challengeId;
		}

		/// <summary>
		/// Set-reward claims leave ChallengeId at 0.
		/// </summary>
		public F88ChallengesClaimRequest (int challengeSetId)
		{
			EndPoint = REWARD_ENDPOINT;
			ChallengeSetId = challengeSetId;
		}
	}
}
