/*
 * Email-collection settings read by Newtonsoft.Json; only the three opted-in fields are mapped:
 * popup flag, session spin count and reward in cents.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
    [JsonObject("email_collection", MemberSerialization = MemberSerialization.OptIn)]
    public class F88EmailCollectionData: SGRecordKeyObject
    {
        [JsonProperty("show_popup")]
        public bool ShowPopup;

        [JsonProperty("number_of_spins_in_session")]
        public int NumberOfSpins;

        [JsonProperty("reward")]
        public long RewardInCents;
    }
}
