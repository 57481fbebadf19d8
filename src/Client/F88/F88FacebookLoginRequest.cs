/*
 * Extends the base login with the Facebook session: the access token, friend count and a check key
 * go in the JSON fields, while the friend list itself goes out as the post body.
 */
using System.Linq;
using Newtonsoft.Json;
using RENNOTIA.Client.F88;

namespace RENNOTIA.Client.F88
{
    public class F88FacebookLoginRequest : F88BaseLoginRequest
    {
        /// <summary>
        /// EndPoint is left as the player login endpoint set by the base constructor.
        /// </summary>
        public F88FacebookLoginRequest()
        {
        }

        [JsonProperty("access_token")]
        public string AccessToken
        {
            get { 
                var token = Client.Facebook.AccessToken;
                return token; 
            }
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

        [JsonProperty("key")]
        public string Key
        {
            get
            {   
                // Md5Sum of the Facebook user ID followed by the friend count, so user "42" with 3
                // playing friends hashes "423".
                return (Client.Facebook.UserId + Client.Facebook.PlayingFriendList.Count.ToString()).Md5Sum();
            }
        }


        /// <summary>
        /// Needed a Get DUID to replace UUID
        /// </summary>
        [JsonProperty("duid")]
        public string PlayerDUID
        {
            get { return Device.GetDUID(); }
        }

        public override object PostData
        {
            // Only the keys of the playing-friend dictionary are posted, copied into a new list on
            // each read.
            get { return Client.Facebook.PlayingFriendList.Keys.ToList();}
        }
    }
}
