/*
 * Jackpots feature object whose one opt-in member is the event_queue array of FeatureEvents.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88.Jackpots {
    [JsonObject("jackpots_feature", MemberSerialization = MemberSerialization.OptIn)]
    public class JackpotFeatureData : SGKeyObject {
        [JsonProperty("event_queue")]
        public FeatureEvent[] EventQueue;
    }
}
