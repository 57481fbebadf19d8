/*
 * Holds jackpot feature settings that Json.NET maps from snake_case keys. These are an enabled
 * flag, a logging flag, how long the winner and eligible tooltips stay up, and the eligible and
 * non-eligible tooltip texts.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client.F88.Jackpots {
    public class JackpotConfigData : IJackpotConfigData {

        #region properties
        [JsonProperty("enabled")]
        public bool Enabled { get; set; }

        [JsonProperty("enable_logs")]
        public bool EnableLogs { get; set; }

        [JsonProperty("winner_tooltip_show_time")]
        public float WinnerTooltipShowTime { get; set; }

        [JsonProperty("eligible_tooltip_show_time")]
        public float EligibleTooltipShowTime { get; set; }

        [JsonProperty("eligible_text")]
        public string EligibleTooltipText { get; set; }

        [JsonProperty("non_eligible_text")]
        public string NonEligibleTooltipText { get; set; }
        #endregion
    }
}
