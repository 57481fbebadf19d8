/*
 * Holds the tournaments section of the client configuration, filled from JSON by the property
 * names in the attributes. The controller reads it to decide whether events are handled at all and
 * whether a new widget opens during a slot load.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88.Tournaments
{
    public class TournamentsConfigData
    {

        [JsonProperty("enabled")]
        public bool Enabled { get; set; }

        [JsonProperty("theme")]
        public string ThemeName { get; set; }

        [JsonProperty("open_on_slot_load")]
        public bool OpenOnSlotLoad { get; set; }

        [JsonProperty("open_on_start_event")]
        public bool AutoOpenOnStartEvent { get; set; }

        [JsonProperty("prize_pool_switch_delay")]
        public float PrizePoolSwitchDelay { get; set; }

        [JsonProperty("enable_prize_pool_switch")]
        public bool EnablePrizePoolSwitch { get; set; }

        public TournamentsConfigData()
        {
        }
    }
}
