/*
 * Parses one jackpot pool object. Pool id, current payout and rollup per second are required,
 * while pool type, name and minimum bet are optional.
 */
using Newtonsoft.Json.Linq;

namespace RENNOTIA.Client.F88.Jackpots {
    public class JackpotPoolData {
        public readonly int PoolId;
        public readonly int PoolTypeId;
        public readonly string Name;
        /// <summary>
        /// Payout, rollup and eligibility are writable fields, unlike the readonly identity fields,
        /// so they can be changed after parsing.
        /// </summary>
        public long CurrentPayout;
        public long RolloutPerSecond;
        public readonly long MinBet;
        public bool IsEligible;

        public JackpotPoolData(JToken poolData) {

            PoolId = (int) poolData.SelectToken(JackpotEventFactory.KEY_POOL_ID);
            CurrentPayout = (long) poolData.SelectToken(JackpotEventFactory.KEY_CURRENT_PAYOUT);
            RolloutPerSecond = (long) poolData.SelectToken(JackpotEventFactory.KEY_ROLLUP);

            // An absent pool type gives 0, an absent name an empty string, and an absent minimum
            // bet 0.
            var poolTypeId = poolData.SelectToken(JackpotEventFactory.KEY_POOL_TYPE_ID);
            PoolTypeId = poolTypeId != null ? (int)poolTypeId : 0;

            JToken name = poolData.SelectToken(JackpotEventFactory.KEY_NAME);
            Name = name != null ? name.ToString() : string.Empty;

            JToken minBet = poolData.SelectToken(JackpotEventFactory.KEY_MINIMUM_BET);
            MinBet = minBet != null ? (long)poolData.SelectToken(JackpotEventFactory.KEY_MINIMUM_BET) : default(long);
        }
    }
}
