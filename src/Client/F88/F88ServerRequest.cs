/*
 * Two base classes for all calls to the game server. The generic one adds the session token,
 * connection type and bundle version to every payload and can load per-request timeout settings.
 * The non-generic one fixes the response type and adds the player ID. Every value is read from the
 * client singleton when serialized.
 */
using Newtonsoft.Json;
using RENNOTIA.Client.Serialization;
using RENNOTIA.Shared.SystemInfoPlus;
using System;
using System.Linq;

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// Use this base for requests that need no specific response type; it also redeclares
    /// session_token.
    /// </summary>
    public abstract class F88ServerRequest : F88ServerRequest<F88ServerResponse>
    {
        protected F88ServerRequest()
        {
        }

        // avoid protected access issues in regards to tests
        [JsonIgnore]
        protected IF88Client Client
        {
            get { return F88Client.Instance; }
        }

        [JsonProperty("player_id")]
        public string PlayerId
        {
            get { return Client.F88Player.ID.ToString(); }
        }

        [JsonProperty("session_token")]
        public string SessionToken
        {
            get { return Client.F88Player.SessionToken; }
        }
    }

    /// <summary>
    /// OptIn keeps only JsonProperty members in the JSON, so helpers such as Client are never sent.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class F88ServerRequest<T> : SGServerRequest<T> where T : ISGServerResponse
    {
        const string CONNECTION_TYPE_WIFI = "wifi";
        const string CONNECTION_TYPE_MOBILE = "mobile";
        const string DEFAULT_REQUEST_TYPE = "default";

        protected F88ServerRequest()
        {
        }

        // avoid protected access issues in regards to tests
        [JsonIgnore]
        protected IF88Client Client
        {
            get { return F88Client.Instance; }
        }

        [JsonProperty("session_token")]
        public string SessionToken
        {
            get { return Client.F88Player.SessionToken; }
        }

        [JsonProperty("connection_type")] 
        public string ConnectionType
        {
            // Sent as "wifi" only when the system info reports a WiFi connection; otherwise
            // "mobile".
            get { return SGSystemInfoPlus.Instance.IsWiFiConnected ? CONNECTION_TYPE_WIFI : CONNECTION_TYPE_MOBILE; }
        }

        [JsonProperty("bundle_version")]
        protected string BundleVersion
        {
            get { return Client.Version; }
        }

        protected void SetTimeoutParameters(string requestType)
        {
            // F88ServerConnection retrieves Timeout and Retries from the server Request parameters
            // ensure we have the correct settings in the request prior to loading 
            if (Client == null || Client.GameSettings == null || Client.GameSettings.RequestTimeoutSettings == null )
            {
                return;
            }

            // Looks for the entry whose type equals requestType and falls back to the "default"
            // entry; if neither exists, Timeout and Retries keep their current values. With only a
            // default entry of timeout 10 and retries 2, any request type gets 10 and 2.
            RequestSetting timeoutSetting = Client.GameSettings.RequestTimeoutSettings.FirstOrDefault(s => s.type == requestType) ?? Client.GameSettings.RequestTimeoutSettings.FirstOrDefault(s => s.type == DEFAULT_REQUEST_TYPE);

           
            if(timeoutSetting == null)
            {
                return;
            }

            Timeout = timeoutSetting.timeout;
            Retries = timeoutSetting.retries;
        }
    }
}
