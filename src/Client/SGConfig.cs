/*
 * Abstract base for server-fed configuration records; since it opts in, only JsonProperty members
 * are read, and Enabled starts false.
 */
using RENNOTIA.Client;


using Newtonsoft.Json;

namespace RENNOTIA.Client
{
    [JsonObject("SGConfig_abstract", MemberSerialization = MemberSerialization.OptIn)]
    public abstract class SGConfig : SGRecordKeyObject
    {
        [JsonProperty("enabled")]
        public virtual bool Enabled { get; protected set; }

        public SGConfig()
        {
            Enabled = false;
        }
    }
}
