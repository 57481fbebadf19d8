/*
 * Parses a jackpot.otherWin payload, keeping only the win_text string, which is required.
 */
using Newtonsoft.Json.Linq;

namespace RENNOTIA.Client.F88.Jackpots {
    public class JackpotsOtherWinEventData : BaseJackpotsEventData {
        public readonly string WinText;

        public JackpotsOtherWinEventData(FeatureEvent featureEvent) : base(featureEvent) {
            JObject payload = featureEvent.Payload;
            WinText = payload.SelectToken(JackpotEventFactory.KEY_WINNER_NAME).ToString();
        }
    }
}
