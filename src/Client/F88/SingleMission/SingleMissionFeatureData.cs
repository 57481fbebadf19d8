/*
 * Feature message whose opt-in "event_queue" field holds the raw events the controller parses.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client.F88.SingleMission
{
    [JsonObject("single_mission_feature", MemberSerialization = MemberSerialization.OptIn)]
    public class SingleMissionFeatureData : SGKeyObject
    {
        [JsonProperty("event_queue")]
        public FeatureEvent[] EventQueue;
    }
}
