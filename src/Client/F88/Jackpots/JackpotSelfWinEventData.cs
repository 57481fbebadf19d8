/*
 * Parses a jackpot.selfWin payload into pool id, set id, pool duration, jackpot type, payout and
 * pool name.
 */
using Newtonsoft.Json.Linq;

namespace RENNOTIA.Client.F88.Jackpots {
    public class JackpotSelfWinEventData : BaseJackpotsEventData {
        public readonly int PoolId;
        public readonly int SetID;
        public readonly long PoolDuration;
        public readonly string JackpotType;
        public readonly long Payout;
        public readonly string PoolName;

        public JackpotSelfWinEventData(FeatureEvent featureEvent) : base(featureEvent) {
            JObject payload = featureEvent.Payload;
            // Every key is required here and set id is cast to int, while JackpotIAMMessageParser
            // reads the same set_id and payout keys as optional longs.
            PoolId = (int) payload.SelectToken(JackpotEventFactory.KEY_POOL_ID);
            SetID = (int) payload.SelectToken(JackpotEventFactory.SET_ID);
            PoolDuration = (long) payload.SelectToken(JackpotEventFactory.KEY_POOL_DURATION);
            JackpotType = payload.SelectToken(JackpotEventFactory.KEY_JACKPOT_TYPE).ToString();
            Payout = (long) payload.SelectToken(JackpotEventFactory.PAYOUT);
            PoolName = payload.SelectToken(JackpotEventFactory.KEY_POOL_NAME).ToString();
        }
    }
}
