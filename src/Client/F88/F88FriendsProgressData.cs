/*
 * Reads friends grouped by level; JSON object keys are parsed into the int dictionary keys.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{
	[JsonObject("friends_progress", MemberSerialization = MemberSerialization.OptIn)]
	class F88FriendsProgressData : SGRecordKeyObject
	{
		[JsonProperty("friends_by_level")]
		public Dictionary<int, List<F88FacebookData.FBFriendData>> Friends;
	}
}
