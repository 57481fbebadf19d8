/*
 * Links the current player to a Facebook account, sending the same token, friend count, duid and
 * check key as the Facebook login, with the friend-list keys as the post body.
 */
using System.Linq;
using Newtonsoft.Json;
using RENNOTIA.Client.F88;


namespace RENNOTIA.Client.F88
{
    public class F88FacebookMergeRequest : F88ServerRequest<F88FacebookMergeResponse>
	{
		const string FB_MERGE_ENDPOINT = "/connect/facebook/{player_id}";
		
		public F88FacebookMergeRequest(){}

		public F88FacebookMergeRequest(string endPoint)
		{
            // Sets the merge endpoint, whose {player_id} slot matches the PlayerID property's JSON
            // name.
            EndPoint = FB_MERGE_ENDPOINT;
		}

		[JsonProperty("access_token")]
		public string AccessToken
		{
			get { return Client.Facebook.AccessToken; }
		}

		[JsonProperty("player_id")]
		public string PlayerID
		{
			get { return Client.F88Player.ID.ToString(); }
		}

		[JsonProperty("playing_friends")]
		public int PlayingFriendsNumber
		{
			get { return Client.Facebook.PlayingFriendList.Count; }
		}

		[JsonProperty("duid")]
		public string PlayerDUID
		{
			get { return Device.GetDUID();}
		}

		[JsonProperty("key")]
		public string Key
		{
			get
			{   
				// Same scheme as the login key: Md5Sum of the Facebook user ID with the friend
				// count appended.
				return (Client.Facebook.UserId + Client.Facebook.PlayingFriendList.Count.ToString()).Md5Sum();
			}
		}

        public override object PostData
		{
            get { return Client.Facebook.PlayingFriendList.Keys.ToList();}
		}
    }
}
