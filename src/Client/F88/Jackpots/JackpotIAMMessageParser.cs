/*
 * Builds a JackpotIAMWinnerMessage from a winner payload. Each key is read with SelectToken, and a
 * missing key falls back to 0 for numbers and null for strings. No key is required, and set id is
 * read as a long.
 */
using Newtonsoft.Json.Linq;

namespace RENNOTIA.Client.F88.Jackpots {
    public class JackpotIAMMessageParser {
        private const string KEY_SET_ID = "set_id";
        private const string KEY_JACKPOT_TYPE = "jackpot_type";
        private const string KEY_POOL_ID = "pool_id";
        private const string KEY_POOL_NAME = "pool_name";
        private const string KEY_POOL_DURATION = "pool_duration";
        private const string KEY_PRIZE = "payout";

        /// <summary>
        /// Each field looks up its key twice, once to test for presence and once for the cast. For
        /// example, {"payout": 500} gives Prize 500, SetID 0, PoolDuration 0 and JackpotType null.
        /// </summary>
        public JackpotIAMWinnerMessage ParseWinnerMessage(JObject payload) {
            return new JackpotIAMWinnerMessage {
                SetID = payload.SelectToken(KEY_SET_ID) != null ? (long)payload.SelectToken(KEY_SET_ID) : default(long),
                JackpotType = payload.SelectToken(KEY_JACKPOT_TYPE) != null ? (string)payload.SelectToken(KEY_JACKPOT_TYPE) : null,
                PoolID = payload.SelectToken(KEY_POOL_ID) != null ? (long)payload.SelectToken(KEY_POOL_ID) : default(long),
                PoolName = payload.SelectToken(KEY_POOL_NAME) != null ? (string)payload.SelectToken(KEY_POOL_NAME) : null,
                PoolDuration = payload.SelectToken(KEY_POOL_DURATION) != null ? (long)payload.SelectToken(KEY_POOL_DURATION) : default(long),
                Prize = payload.SelectToken(KEY_PRIZE) != null ? (long)payload.SelectToken(KEY_PRIZE) : default(long)
            };
        }
    }

    public class JackpotIAMWinnerMessage {
        public long SetID;
        public string JackpotType;
        public long PoolID;
        public string PoolName;
        public long PoolDuration;
        public long Prize;
    }
}
