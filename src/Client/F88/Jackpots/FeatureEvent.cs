/*
 * Jackpot push event: a type string plus its raw JSON payload object.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RENNOTIA.Client.F88.Jackpots {
    public class FeatureEvent {
        [JsonProperty("type")]
        public string EventType;
        [JsonProperty("payload")]
        public JObject Payload;
    }
}
