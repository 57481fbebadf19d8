/*
 * Holds game-wide settings from the server: URLs, asset and manifest locations, timeouts,
 * analytics switches and per-request retry settings. No MemberSerialization is set, so public
 * members are read, and JsonProperty lets Json.NET fill the private setters.
 */
using Newtonsoft.Json;
using RENNOTIA;

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// F88 Game Settings
    /// </summary>
    public class F88GameSettingsData
    {
        [JsonProperty("auto_login")]
        public bool AutoLogin { get; private set; }

		[JsonProperty("facebook_safe_mode_enabled")]
		public bool FacebookSafeModeEnabled { get; private set; }

        [JsonProperty("products_list_version")]
        public int ProductsListVersion { get; private set; }

        [JsonProperty("server_version")]
        public string ServerVersion { get; private set; }

        [JsonProperty("referer_active")]
        public bool Referer { get; private set; }

        [JsonProperty("uuid")]
        public string UUID { get; private set; }

        [JsonProperty("store_url")]
        public string StoreUrl { get; private set; }

		[JsonProperty("terms_of_service_url")]
		public string TermOfServiceURL;

		[JsonProperty("privacy_policy_url")]
		public string PrivacyPolicyURL;

		[JsonProperty("support_page_url")]
		public string SupportPageURL;
        
		[JsonProperty("cdn_server")]
		public string CDNServer { get; private set; }
        
		[JsonProperty("facebook_page_url")]
		public string FacebookPageUrl;

		[JsonProperty("facebook_reg_coins_amount")]
		public long FacebookRegCoinsAmount { get; private set; }

		/// <summary>
		/// Key spellings here mix camelCase and snake_case; each attribute string must match the
		/// server's key, or that value stays at its default.
		/// </summary>
		[JsonProperty("clientAssetsUri")]
		public string ClientAssetURI { get; private set; }
        
        [JsonProperty("clientManifest")]
        public string ClientManifestFilename { get; private set; }
        
        [JsonProperty("slotsAssetsUri")]
		public string SlotAssetURI { get; private set; }
        
        [JsonProperty("slotsManifest")]
        public string SlotManifestFilename { get; private set; }
        
        [JsonProperty("slotsStreamingAssetServer")]
		public string SlotStreamingAssetUri { get; private set; }

		/// <summary>
		/// A float, so fractional seconds can be sent.
		/// </summary>
		[JsonProperty("fb_timeout_sec")]
		public float FBTimeoutInSec { get; private set; }
        
        /// <summary>
        /// Null when the key is absent; each entry pairs a request type string with a timeout and a
        /// retry count, none of which are checked here.
        /// </summary>
        [JsonProperty("request_settings")]
        public RequestSetting[] RequestTimeoutSettings;

		/// <summary>
		/// Unlike most members, these last settings have public setters, so other code may change
		/// them after loading.
		/// </summary>
		[JsonProperty("asset_lifetime_in_hours")]
		public int AssetLifetimeInHours { get; set; }

        [JsonProperty("loading_analytics_enabled")]
        public bool LoadingAnalyticsEnabled { get; set; }
        
        [JsonProperty("redshift_analytics_enabled")]
        public bool RedshiftAnalyticsEnabled { get; set; }
        
        [JsonProperty("upsight_analytics_enabled")]
        public bool UpsightAnalyticsEnabled { get; set; }
    }

    /// <summary>
    /// The fields keep the lowercase names of their keys.
    /// </summary>
    public class RequestSetting
    {
        [JsonProperty("type")]
        public string type;
        
        [JsonProperty("timeout")]
        public int timeout;
        
        [JsonProperty("retries")]
        public int retries;
    }
}
