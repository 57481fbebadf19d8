/*
 * Parses one qualifying-bet entry: a line bet amount, a view bet index, the pool id it qualifies
 * for, and two display strings.
 */
using Newtonsoft.Json.Linq;

namespace RENNOTIA.Client.F88.Jackpots {
    public class JackpotQualifyingBetData {
        public readonly long BetDenomination;
        public readonly int ViewBetIndex;
        public readonly int PoolID;
        public readonly string MultiplierText;
        public readonly string Text;

        /// <summary>
        /// All five keys are read without presence checks; the two texts use JToken.ToString, so a
        /// non-string value comes back as its JSON text.
        /// </summary>
        public JackpotQualifyingBetData(JToken BetQualifyingData) {
            BetDenomination = (long) BetQualifyingData.SelectToken(JackpotEventFactory.KEY_BET);
            ViewBetIndex = (int) BetQualifyingData.SelectToken(JackpotEventFactory.KEY_VIEW_BET_INDEX);
            PoolID = (int) BetQualifyingData.SelectToken(JackpotEventFactory.KEY_POOL_ID);
            MultiplierText = BetQualifyingData.SelectToken(JackpotEventFactory.KEY_MULTIPLIER_TEXT).ToString();
            Text = BetQualifyingData.SelectToken(JackpotEventFactory.KEY_TEXT).ToString();
        }
    }
}
