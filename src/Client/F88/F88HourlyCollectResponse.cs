/*
 * Deserializes the server's hourly-bonus payload and keeps the last collect time as the raw string
 * sent. When a "bankroll" object arrives, its private setter takes the player's current Credits
 * value as the backing number and applies the server value to it with Set. PlayerCredits returns
 * that backing number. If no bankroll was read, PlayerCredits falls back to the player's Credits
 * on first read. The earlier "credits" amount stays a separate long.
 */
using System;
using UnityEngine;
using RENNOTIA.Foundation;
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// This class encapsulates the response received from the TORDELOR server upon hourly collection success.
    /// </summary>
    public class F88HourlyCollectResponse: F88ServerResponse
    {
        [Serializable]
        public class HourlyBonusData
        {
            /// <summary>
            /// Null until the bankroll setter or the PlayerCredits getter first runs; both then
            /// share this reference.
            /// </summary>
            private SGBigNumber _bigNumber;

            /// <summary>
            /// Not parsed into a time type here, so a caller has to interpret the server's format.
            /// </summary>
            [JsonProperty("last_collect_time")]
            public string LastCollectTime;

            public SGBigNumber PlayerCredits
            {
                get
                {
                    if (_bigNumber == null)
                    {
                        _bigNumber = F88Client.Instance.F88Player.Credits;
                    }

                    return this._bigNumber;
                }
                private set
                {
                    if (!_bigNumber.Equals(value))
                    {
                        _bigNumber = value;
                    }
                }
            }

            /// <summary>
            /// Only Json.NET writes this. It binds the backing number first so that Set always has
            /// a target, then copies the server value into it.
            /// </summary>
            [JsonProperty("bankroll")]
            private SGBigNumberObj BigNumberCredits
            {
                set
                {                  
                    if(_bigNumber == null)
                    {
                        _bigNumber = F88Client.Instance.F88Player.Credits;
                        _bigNumber.Set(value);
                    }
                    else
                    {
                        _bigNumber.Set(value);
                    }
                }
            }

            [JsonProperty("credits")]
            public long OldCredits;
        }

        [JsonProperty("hourly_bonus")]
        public HourlyBonusData Data;
    }
}
