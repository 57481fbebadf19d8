/*
 * Parses a jackpot.ongoing payload: a required set id, an optional theme and the full slots array,
 * each slot parsed by JackpotSlotData.
 */
using Newtonsoft.Json.Linq;

namespace RENNOTIA.Client.F88.Jackpots {
    public class JackpotsOngoingEventData : BaseJackpotsEventData {
        public readonly JackpotTheme Theme;
        public readonly int SetID;
        public readonly JackpotSlotData[] Slots;
        
        public JackpotsOngoingEventData(FeatureEvent featureEvent) : base(featureEvent) {
            JObject payload = featureEvent.Payload;
            SetID = (int) payload.SelectToken(JackpotEventFactory.SET_ID);

            JToken themeData = payload.SelectToken(JackpotEventFactory.KEY_THEME);
            if (themeData != null) {
                Theme = new JackpotTheme(themeData);
            }

            // The slots key must be present; an empty array gives an empty Slots.
            JArray slots = (JArray) payload.SelectToken(JackpotEventFactory.KEY_SLOTS_DATA);
            Slots = new JackpotSlotData[slots.Count];

            for (int i = 0; i < slots.Count; i++) {
                Slots[i] = new JackpotSlotData(slots[i]);
            }
        }
    }
}
