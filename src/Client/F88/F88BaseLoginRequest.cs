/*
 * Builds the body of a player login call. Each property reads its value live from the device,
 * PlayerPrefs or the client singleton whenever the request is serialized, and subclasses add the
 * fields for a specific kind of login.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;
#pragma warning disable 219

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// OptIn writes only members marked JsonProperty, so the Client helper stays out of the
    /// payload.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class F88BaseLoginRequest : F88ServerRequest<F88LoginResponse>
    {
        const string END_POINT = "/player/login/{uuid}";

        public F88BaseLoginRequest()
        {
            EndPoint = END_POINT;
        }

        protected IF88Client Client
        {
            get { return F88Client.Instance; }
        }

        [JsonProperty("uuid")]
        public string UUID
        {
            get { return Device.GetUUID(); }
        }

        [JsonProperty("version")]
        protected string Version
        {
            // Dots are stripped, so a client version of "1.2.3" is sent as "123".
            get { return Client.Version.Replace(".", string.Empty); }
        }

        [JsonProperty("referrer")]
        public string Referrer { get; set; }

        [JsonProperty("device_id")]
        public string DeviceId
        {
            get { return Device.GetDeviceAdvertisingIdentifier(); }
        }

        [JsonProperty("ip_address")]
        public string IPAddress
        {
            get { return Network.player.ipAddress; }
        }

        [JsonProperty("is_new_install")]
        protected bool IsNewInstall
        {
            // True when the "AppInstalledFlag" key is absent or holds 0, since GetInt then returns
            // the default 0.
            get { return  PlayerPrefs.GetInt("AppInstalledFlag", 0) == 0; }
        }

        [JsonProperty("adid")]
        public string ADID
        {
            get { return Client.AdjustService.GetAdjustId(); }
        }
    }
}
