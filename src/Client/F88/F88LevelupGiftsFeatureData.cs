/*
 * Server payload for the feature. OptIn serialization maps only the four JsonProperty fields, and
 * any of them may be absent in a given payload.
 */
namespace RENNOTIA.Client.F88
{
    // System
    using Newtonsoft.Json;

    [JsonObject("level_up_gifts", MemberSerialization = MemberSerialization.OptIn)]
    public class F88LevelupGiftsFeatureData : SGRecordKeyObject
    {
        [JsonProperty("gift_set")]
        public F88LevelupGiftsSetData LevelupSetupData;

        [JsonProperty("progress")]
        public F88LevelupGiftsSetData LevelupGiftsChange;

        [JsonProperty("claim")]
        public F88LevelupGiftsUnclaimedData LevelupGiftsClaim;

        /// <summary>
        /// When true, the model tries the tutorial popup after handling any gift set in the same
        /// payload.
        /// </summary>
        [JsonProperty("tutorial")]
        public bool IsTutorial;
    }
}
