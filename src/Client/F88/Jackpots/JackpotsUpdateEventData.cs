/*
 * Parses a jackpot.updated payload. It carries only the slots array, each entry parsed by
 * JackpotSlotData, with no set id or theme, unlike the ongoing event.
 */
using Newtonsoft.Json.Linq;

namespace RENNOTIA.Client.F88.Jackpots {
    public class JackpotsUpdateEventData : BaseJackpotsEventData {
        public readonly JackpotSlotData[] Slots;

        public JackpotsUpdateEventData(FeatureEvent featureEvent) : base(featureEvent) {
            JObject payload = featureEvent.Payload;
            JArray slots = (JArray) payload.SelectToken(JackpotEventFactory.KEY_SLOTS_DATA);
            Slots = new JackpotSlotData[slots.Count];
            for(int i = 0; i < slots.Count; i++) {
                Slots[i] = new JackpotSlotData(slots[i]);
            }
        }
    }
}
