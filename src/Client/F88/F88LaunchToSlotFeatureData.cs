/*
 * Reads the id of the slot named in the launch-to-slot record.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
    [JsonObject("launch_to_slot", MemberSerialization = MemberSerialization.OptIn)]
    public class F88LaunchToSlotFeatureData : SGRecordKeyObject
    {
        [JsonProperty("slot_id")]
        public int SlotID;
    }
}
