using RENNOTIA.Client;


using Newtonsoft.Json;

namespace RENNOTIA.Client
{
    /// <summary>
    /// Determines whether or not the user is eligible for cheating
    /// </summary>
    [JsonObject("cheatable")]
    public class SGCanCheatFeature : SGConfig
    {
        public SGCanCheatFeature()
        { }
    }
}
