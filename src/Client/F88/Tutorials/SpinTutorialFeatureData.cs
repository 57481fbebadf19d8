/*
 * Opt-in JSON feature data: "show" turns the spin-button tutorial on, and "text" holds its message
 * strings.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88.Tutorials
{
    [JsonObject("spin_button_tutorial", MemberSerialization = MemberSerialization.OptIn)]
    public class SpinTutorialFeatureData : SGKeyObject
    {
        [JsonProperty("show")]
        public bool Show;
        [JsonProperty("text")]
        public string[] Text;

    }
}
