/*
 * Target for tournament feature data; with opt-in member serialization, only the event_queue array
 * is read from JSON.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RENNOTIA.Client.F88.Tournaments;

namespace RENNOTIA.Client.F88.Tournaments
{
    [JsonObject("tournament", MemberSerialization = MemberSerialization.OptIn)]
    public class TournamentsFeatureData : SGKeyObject
    {
        [JsonProperty("event_queue")]
        public FeatureEvent[] EventQueue;
    }
}
