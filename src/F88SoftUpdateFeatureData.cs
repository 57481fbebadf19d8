/*
 * JSON data with the id "soft_update" and opt-in members, so only the "min_version" and "theme"
 * fields are read or written.
 */
using UnityEngine;
using Newtonsoft.Json;
using RENNOTIA;

[Newtonsoft.Json.JsonObject("soft_update", MemberSerialization = Newtonsoft.Json.MemberSerialization.OptIn)]

public class F88SoftUpdateFeatureData : SGKeyObject {

    [Newtonsoft.Json.JsonProperty("min_version")]
    public SGIntPropertyChangedEvent MinimumVersion;

    [Newtonsoft.Json.JsonProperty("theme")]
    public string ThemeName;
}
