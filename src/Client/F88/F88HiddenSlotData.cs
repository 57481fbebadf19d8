/*
 * Reads the hidden-slot record: an id, a status, a name and tooltip text. ID and Status are
 * properties, while Name and ScrollToolTipText are plain fields.
 */
using Newtonsoft.Json;
using RENNOTIA;
using RENNOTIA.Client.Messages;

namespace RENNOTIA.Client.F88
{
    [JsonObject("hidden_slot", MemberSerialization = MemberSerialization.OptIn)]
    public class F88HiddenSlotData : SGRecordKeyObject, ISlotData
    {
        [JsonProperty("id")]
        public int ID { get; set; }
        [JsonProperty("status")]
        public SlotStatus Status { get; set; }

        [JsonProperty("name")]
        public string Name;
        [JsonProperty("scroll_tooltip_text")]
        public string ScrollToolTipText;
    }
}
