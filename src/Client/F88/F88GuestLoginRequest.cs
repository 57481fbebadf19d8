/*
 * Guest form of the player login: the caller sets the account ID and signature after construction,
 * and the device duid is added to the base login fields.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
    public class F88GuestLoginRequest : F88BaseLoginRequest
    {
        public F88GuestLoginRequest()
        {
        }

        /// <summary>
        /// Account object. It's contain: for who server how go our user
        /// </summary>
        [JsonProperty("account_id")]
        public string Id { get; set;}

        [JsonProperty("signature")]
        public string Signature { get; set;}

        //Needed a Get DUID to replace UUID

        [JsonProperty("duid")]
        public string PlayerDUID
        {
            get { return Device.GetDUID(); }
        }
    }
}
