/*
 * Holds the single-mission settings, filled by Json.NET from the JSON keys on each property: an
 * on/off switch, the moments that show the tooltip, the tooltip's display time and the widget's
 * idle animation interval. The controller stores it from the login response and hands it to the
 * model.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88.SingleMission
{
    public class SingleMissionConfigData : ISingleMissionConfigData
    {
        public SingleMissionConfigData()
        {

        }

        [JsonProperty("enabled")]
        public bool Enabled { get; set; }

        [JsonProperty("tooltip_widget_enters")]
        public bool ShowTooltipOnStart { get; set; }

        [JsonProperty("tooltip_after_login")]
        public bool ShowTooltipAfterLogin { get; set; }

        [JsonProperty("tooltip_game_load")]
        public bool ShowTooltipOnSlotLoad { get; set; }

        [JsonProperty("tooltip_bet_up")]
        public bool ShowTooltipOnBetIncrease { get; set; }

        [JsonProperty("tooltip_bet_down")]
        public bool ShowTooltipOnBetDecrease { get; set; }

        [JsonProperty("tooltip_bet_duration_sec")]
        public float TooltipShowTime { get; set; }

        [JsonProperty("widget_idle_interval")]
        public float WidgetIdleAnimationInterval { get; set; }
    }
}
