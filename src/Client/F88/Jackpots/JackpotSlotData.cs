/*
 * Parses one slot entry into its id, its jackpot type, an optional pool asset name and an array of
 * JackpotPoolData kept in source order.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace RENNOTIA.Client.F88.Jackpots {
    public class JackpotSlotData {
        public readonly int SlotID;
        public readonly string JackpotType;
        public readonly string PoolAssetName;
        public readonly JackpotPoolData[] JackpotPools;

        public JackpotSlotData(JToken slotData) {
            SlotID = (int)slotData.SelectToken(JackpotEventFactory.KEY_SLOT_ID);
            JackpotType = slotData.SelectToken(JackpotEventFactory.KEY_JACKPOT_TYPE).ToString();
            // PoolAssetName stays null, not empty, when pool_asset_name is absent, unlike the
            // empty-string defaults in JackpotTheme.
            if (slotData.SelectToken(JackpotEventFactory.KEY_THEME_JACKPOT_POOL_NAME) != null) {
                PoolAssetName = slotData.SelectToken(JackpotEventFactory.KEY_THEME_JACKPOT_POOL_NAME).ToString();
            }
            // jackpot_pools must be present; an empty array gives a zero-length JackpotPools.
            JArray jackpotPools = (JArray) slotData.SelectToken(JackpotEventFactory.KEY_JACKPOT_POOLS);
            JackpotPools = new JackpotPoolData[jackpotPools.Count];
            for (int i = 0; i < jackpotPools.Count; i++) {
                JackpotPools[i] = new JackpotPoolData(jackpotPools[i]);
            }
        }
    }
}
