/*
 * Reads the hourly bonus record with its time left, amount and optional boost, and defines a plain
 * event object carrying an end time, an amount and a multiplier.
 */
using System;
using Newtonsoft.Json;
using RENNOTIA;
using RENNOTIA.Client.Messages;

namespace RENNOTIA.Client.F88
{
    [JsonObject("hourly_bonus", MemberSerialization = MemberSerialization.OptIn)]
    public class F88HourlyBonusFeatureData : SGRecordKeyObject
    {
        [JsonProperty("seconds_remaining")]
        public float SecondsLeft;

        [JsonProperty("bonus_amount")]
        public long Amount;

        [JsonProperty("boost")]
        public HourlyBoostData BoostData;

        /// <summary>
        /// Integer division drops the last two digits, so 12345 gives 123; it has no JsonProperty,
        /// so it is never serialized.
        /// </summary>
        public long AmountNoCents { get { return Amount / 100; } }

        public class HourlyBoostData
        {
            [JsonProperty("multiplier")]
            public float Multiplier;
            [JsonProperty("seconds_left")]
            public long SecondsLeft;
            [JsonProperty("tutorial")]
            public bool IsTutorial;
        }
    }

    public class F88HourlyBonusUpdateEvent
    {
        public DateTime EndTime;
        public long Amount;
        public float BoostMultiplier;
    }
}
