/*
 * JSON message shape: a "type" string and a "payload" kept as an untyped JObject.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RENNOTIA.Client.F88
{
    public class FeatureEvent
    {
        [JsonProperty("type")]
        public string EventType;

        [JsonProperty("payload")]
        public JObject Payload;
    }
}
