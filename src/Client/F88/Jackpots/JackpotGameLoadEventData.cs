/*
 * Parses a jackpot.gameLoad payload into an optional theme, one slot with its pools, and the
 * qualifying bet entries.
 */
using Newtonsoft.Json.Linq;

namespace RENNOTIA.Client.F88.Jackpots {
    public class JackpotGameLoadEventData : BaseJackpotsEventData {
        public readonly JackpotTheme Theme;
        public readonly JackpotSlotData Slot;
        public readonly JackpotQualifyingBetData[] BetDatas;

        public JackpotGameLoadEventData(FeatureEvent featureEvent) : base(featureEvent) {
            JObject payload = featureEvent.Payload;

            // Theme stays null when the payload has no theme key.
            JToken themeData = payload.SelectToken(JackpotEventFactory.KEY_THEME);
            if (themeData != null) {
                Theme = new JackpotTheme(themeData);
            }

            // The slot and qualifying_bets_data keys are required here; each bet entry becomes one
            // JackpotQualifyingBetData, kept in array order.
            Slot = new JackpotSlotData(payload.SelectToken(JackpotEventFactory.KEY_SLOT_DATA));
            JArray betDatas = (JArray) payload.SelectToken(JackpotEventFactory.KEY_QUALIFYING_BETS_DATA);
            BetDatas = new JackpotQualifyingBetData[betDatas.Count];

            for (int i = 0; i < betDatas.Count; i++) {
                BetDatas[i] = new JackpotQualifyingBetData(betDatas[i]);
            }
        }
    }
}
