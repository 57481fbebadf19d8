/*
 * JSON models for a player segment payload: lists of named numeric and string key/value pairs that
 * are applied as Teak player attributes.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// With opt-in serialization, only members marked JsonProperty are read or written.
    /// </summary>
    [JsonObject("teak_feature", MemberSerialization = MemberSerialization.OptIn)]
    public class F88TeakFeatureParameters : SGRecordKeyObject
    {
        [JsonProperty("segments")]
        public TeakSegment TeakSegments;
    }

    public class TeakSegment
    {
        [JsonProperty("int")]
        public TeakIntSegment[] IntSegments;

        [JsonProperty("string")]
        public TeakStringSegment[] StringSegments;
    }

    public class TeakIntSegment
    {
        [JsonProperty("key")]
        public string key;

        /// <summary>
        /// Entries under "int" are deserialized into a double.
        /// </summary>
        [JsonProperty("value")]
        public double value;
    }

    public class TeakStringSegment
    {
        [JsonProperty("key")]
        public string key;

        [JsonProperty("value")]
        public string value;
    }
}
