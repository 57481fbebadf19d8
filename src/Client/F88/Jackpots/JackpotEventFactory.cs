/*
 * Turns raw jackpot FeatureEvents into typed event objects and defines the JSON keys their
 * constructors read. IsSupportedEvent checks a type string against five event names. TryParseEvent
 * switches on the same five names and builds the matching BaseJackpotsEventData subclass, whose
 * constructor parses the payload with the keys here. Nested data is parsed by JackpotSlotData,
 * JackpotPoolData, JackpotTheme and JackpotQualifyingBetData, which share these constants, so
 * changing a key changes every parser that reads it.
 */
namespace RENNOTIA.Client.F88.Jackpots {
    /// <summary>
    /// Parses event objects coming in from the Push plugin and returns parsed results
    /// </summary>
    public static class JackpotEventFactory {
        /// <summary>
        /// Event type names, compared with FeatureEvent.EventType by both methods below.
        /// </summary>
        public const string EVENT_JACKPOT_ONGOING = "jackpot.ongoing";
        public const string EVENT_JACKPOT_UPDATE = "jackpot.updated";
        public const string EVENT_JACKPOT_GAMELOAD = "jackpot.gameLoad";
        public const string EVENT_JACKPOT_OTHER_WIN = "jackpot.otherWin";
        public const string EVENT_JACKPOT_SELF_WIN = "jackpot.selfWin";

        /// <summary>
        /// KEY_THEME names the optional theme object, and the four prefab keys are read inside it
        /// by JackpotTheme; pool_asset_name is read from a slot object by JackpotSlotData.
        /// </summary>
        public const string KEY_THEME = "theme";
        public const string KEY_THEME_SLOT_PREFAB_NAME = "slot_jackpot_prefab_name";
        public const string KEY_THEME_LOBBY_PREFAB_NAME = "lobby_jackpot_prefab_name";
        public const string KEY_THEME_SLOT_CONTAINER_PREFAB_NAME = "slot_container_prefab_name";
        public const string KEY_THEME_LOBBY_CONTAINER_PREFAB_NAME = "lobby_container_prefab_name";
        public const string KEY_THEME_JACKPOT_POOL_NAME = "pool_asset_name";

        /// <summary>
        /// Slot, pool and qualifying-bet keys; note that KEY_WINNER_NAME maps to "win_text" and
        /// KEY_BET maps to "line_bet".
        /// </summary>
        public const string KEY_SLOTS_DATA = "slots";
        public const string KEY_SLOT_DATA = "slot";
        public const string KEY_POOL_ID = "pool_id";
        public const string KEY_POOL_NAME = "pool_name";
        public const string KEY_POOL_TYPE_ID = "pool_type_id";
        public const string KEY_NAME = "name";
        public const string KEY_CURRENT_PAYOUT = "current_payout";
        public const string KEY_ROLLUP = "rollup_per_sec";
        public const string KEY_MINIMUM_BET = "minimum_bet";
        public const string KEY_SLOT_ID = "slot_id";
        public const string KEY_JACKPOT_TYPE = "jackpot_type";
        public const string KEY_JACKPOT_POOLS = "jackpot_pools";
        public const string KEY_WINNER_NAME = "win_text";
        public const string KEY_BET = "line_bet";
        public const string KEY_QUALIFYING_BETS_DATA = "qualifying_bets_data";
        public const string KEY_VIEW_BET_INDEX = "view_bet_index";
        public const string KEY_MULTIPLIER_TEXT = "multiplier_text";
        public const string KEY_TEXT = "text";
        public const string KEY_POOL_DURATION = "pool_duration";
        /// <summary>
        /// SET_ID and PAYOUT lack the KEY_ prefix but are used the same way, by the self-win and
        /// ongoing parsers.
        /// </summary>
        public const string SET_ID = "set_id";
        public const string PAYOUT = "payout";


        /// <summary>
        /// Plain string equality, so the check is case-sensitive: "jackpot.gameload" is not
        /// supported.
        /// </summary>
        public static bool IsSupportedEvent(string eventType) {
            return eventType == EVENT_JACKPOT_ONGOING
                || eventType == EVENT_JACKPOT_UPDATE
                || eventType == EVENT_JACKPOT_GAMELOAD
                || eventType == EVENT_JACKPOT_OTHER_WIN
                || eventType == EVENT_JACKPOT_SELF_WIN;
        }

        /// <summary>
        /// Tries to parse feature event object
        /// </summary>
        /// <param name="featureEvent"> Event object to parse </param>
        /// <param name="result"> Location for parsed object count return</param>
        /// <returns> Returns If the parse was successful. </returns>
        public static bool TryParseEvent(FeatureEvent featureEvent, out BaseJackpotsEventData result) {
            result = null;
            // Each case passes the whole event to a subclass constructor, which reads EventType
            // through the base class and parses Payload itself; an exception from a malformed
            // payload reaches the caller.
            switch (featureEvent.EventType) {
                case EVENT_JACKPOT_ONGOING:
                    result = new JackpotsOngoingEventData(featureEvent);
                    break;
                case EVENT_JACKPOT_UPDATE:
                    result = new JackpotsUpdateEventData(featureEvent);
                    break;
                case EVENT_JACKPOT_GAMELOAD:
                    result = new JackpotGameLoadEventData(featureEvent);
                    break;
                case EVENT_JACKPOT_OTHER_WIN:
                    result = new JackpotsOtherWinEventData(featureEvent);
                    break;
                case EVENT_JACKPOT_SELF_WIN:
                    result = new JackpotSelfWinEventData(featureEvent);
                    break;
                default:
                    throw null;
            }

            // Reached only after one of the five cases has built a result, so a true return always
            // comes with a non-null result.
            return true;
        }
    }
}
