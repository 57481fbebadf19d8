/*
 * Deserialises the server's answer to a button action: which message it refers to, whether the
 * action was accepted, and the actions to carry out.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88.IAM
{
    public class IAMResponse : F88ServerResponse
    {
        [JsonProperty("message_response")]
        public MessageClaimReponse Data;
    }

    [System.Serializable]
    public class MessageClaimReponse
    {
        [JsonProperty("message_id")]
        public int MessageID;

        [JsonProperty("accepted")]
        public bool Accepted;

        [JsonProperty("actions")]
        public MessageActionData[] Actions;
    }
}
