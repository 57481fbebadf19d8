/*
 * Per-popup settings read from JSON: the popup name, its base priority, the layer index it queues
 * on, and whether its asset is pooled.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
    public class F88PopupConfig
    {
        [JsonProperty("popup_name")]
        public string PopupName;

        [JsonProperty("priority")]
        public int Priority;

        [JsonProperty("layer")]
        public int Layer;

        [JsonProperty("pooled")]
        public bool Pooled;
    }
}
