/*
 * Maps the server's Facebook-merge reply. It holds whether the server says to switch accounts and
 * the uuid to switch to.
 */
using UnityEngine;
using RENNOTIA.Foundation;
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{		
    public class F88FacebookMergeResponse : F88ServerResponse
    {
        [JsonProperty("switch_account")]
        public F88FacebookMergeResponseData MergeData;
    }

    public class F88FacebookMergeResponseData
    {
        [JsonProperty("is_switch")]
        public bool FacebookAccountExists;
        [JsonProperty("new_uuid")]
        public string NewUUID;
    }
}
