/*
 * Fetches game settings both before and after a player exists. The endpoint is picked on each read
 * from whether the device already has a UUID, and the payload carries device and OS details.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;
using RENNOTIA.Client.Server;

namespace RENNOTIA.Client.F88
{
    public class F88GameSettingsRequest : F88ServerRequest<F88GameSettingsResponse>
	{
        const string ENDPOINT_NEW_USER = "/game/settings";
        const string ENDPOINT_EXISTING_USER = "/game/settings/{uuid}";

        public F88GameSettingsRequest()
        {            
        }

        public override string EndPoint
        {
            get
            {
                // A null or empty UUID means a first run, so the endpoint without the {uuid} slot
                // is used.
                string endPoint = string.IsNullOrEmpty(Device.GetUUID()) ? ENDPOINT_NEW_USER : ENDPOINT_EXISTING_USER;
                return endPoint;
            }
        }

        [JsonProperty("uuid")]
        public string UUID
        {
            get
            {
                return Device.GetUUID();
            }
        }

        [JsonProperty("uniqueid")]
        protected string UniqueId
        {
            get
            {
                return Client.UniqueId;
            }
        }

        [JsonProperty("os_version")]
        protected string OsVersion
        {
            get
            {

                // Escaped so that spaces and other reserved characters in an OS name such as
                // "Android OS 9" are sent as percent escapes.
                return System.Uri.EscapeUriString(SystemInfo.operatingSystem);
            }
        }
        /// <summary>
        /// Needed a Get DUID to replace UUID
        /// </summary>
        [JsonProperty("duid")]
        public string PlayerDUID
		{
			get { return Device.GetDUID(); }
		}
    }
}
