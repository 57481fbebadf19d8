/*
 * Reads whether to show the privacy-policy popup and its body text; only members marked
 * JsonProperty are serialized.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
    [JsonObject("gdpr_privacy_policy", MemberSerialization = MemberSerialization.OptIn)]
    public class F88GdprFeatureData : SGRecordKeyObject
    {
        [JsonProperty("show_popup")]
        public bool Show;
        [JsonProperty("body_text")]
        public string BodyText;
    }
}
