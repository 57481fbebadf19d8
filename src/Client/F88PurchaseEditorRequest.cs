/*
 * Builds a server request that credits an award to the current player. It sends the player id, the
 * award and a key. The key is the MD5 of a fixed prefix joined with the player id and award:
 * player 42 with award 500 hashes the prefix plus "42500".
 */
using Newtonsoft.Json;
using RENNOTIA.Client;
using RENNOTIA.Client.F88;

namespace RENNOTIA.Client
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class F88PurchaseEditorRequest : F88ServerRequest<SGServerResponse>
    {
        private const string PURCHASE_END_POINT_FORMAT = "/shop/verify/mobile/player_id?+token=";
        private const string SERVER_KEY = "";

        private string m_award;
        
        /// <summary>
        /// The player id and key are read from the client singleton each time they are serialized.
        /// </summary>
        protected IF88Client Client { get { return F88Client.Instance; } }

        [JsonProperty("player_id")]
        protected string PlayerId
        {
            get { return this.Client.F88Player.ID.ToString(); }
        }

        [JsonProperty("key")]
        protected string Key
        {
            get
            {
                // The key depends on the award, so it is only valid after the constructor has set
                // Award.
                return string.Format("{0}{1}{2}", SERVER_KEY, PlayerId, Award).Md5Sum();
            }
        }

        [JsonProperty("award")]
        protected string Award
        {
            get
            {
                return m_award;
            }

            set
            {
                m_award = value;
            }
        }

        public F88PurchaseEditorRequest(long award)
        {
            this.EndPoint = PURCHASE_END_POINT_FORMAT;
            Award = award.ToString();
        }
    }
}
