/*
 * Opt-in serialization means only members marked JsonProperty are read or written; both shown
 * fields share the challenge-set shape.
 */
namespace RENNOTIA.Client.F88
{
	[Newtonsoft.Json.JsonObject(
		"challenges",
		MemberSerialization = Newtonsoft.Json.MemberSerialization.OptIn)]
	public class F88ChallengesFeatureData : SGRecordKeyObject
	{
		[Newtonsoft.Json.JsonProperty("challenge_set")]
		public F88ChallengeSetData ChallengeSet;
		
		[Newtonsoft.Json.JsonProperty("progress")]
		public F88ChallengeSetData ProgressUpdate;
	}
}
