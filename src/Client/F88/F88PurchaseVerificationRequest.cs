/*
 * Sends a store purchase for server verification. The receipt object becomes the post body, and
 * the JSON fields carry player, session, token, shop and device identifiers plus a check key built
 * from the token. Timeout and retry counts come from the game settings entry named for this
 * request type.
 */
using System;
using Newtonsoft.Json;
#pragma warning disable 219

namespace RENNOTIA.Client.F88
{
    public class F88PurchaseVerificationRequest : F88ServerRequest<F88PurchaseVerificationResponse>
	{
		const string END_POINT = "/shop/verify/mobile/{player_id}";
        const string REQUEST_TYPE = "F88PurchaseVerificationRequest";

		string m_token;
		string m_shopKey;
		string m_deviceType;
		string m_CreatedAt;
		string m_DeviceIdFormat;

		public F88PurchaseVerificationRequest()
		{
			EndPoint = END_POINT;
            // Looks up timeout settings under "F88PurchaseVerificationRequest" and falls back to
            // the default entry; it runs in the constructor so the values are in place before
            // sending.
            SetTimeoutParameters(REQUEST_TYPE);
		}

		public F88PurchaseVerificationReceipt Receipt
		{
			get
			{
				// Receipt is a typed view over PostData; if PostData holds another type, this
				// returns null.
				return PostData as F88PurchaseVerificationReceipt;
			}
			set
			{
				PostData = value;
			}
		}

		[JsonProperty("player_id")]
		public string PlayerId
		{
			get
			{
				return Client.F88Player.ID.ToString();
			}
		}

		[JsonProperty("key", Order = 0)]
		public string Key
		{
			get
			{
				// Token is never null here, because its getter returns an empty string for an
				// unset token.
				var s = Client.Server.ServerPurchaseKey + PlayerId + Token;
				var key = s.Md5Sum();
				return key;
			}
		}

        [JsonProperty("session_token")]
        public string SessionToken
        {
            get { return Client.F88Player.SessionToken; }
        }

        [JsonProperty("token")]
        public string Token
        {
            get { return m_token != null ? m_token : string.Empty; }
            set { m_token = value; }
        }

        [JsonProperty("shop_key")]
		public string ShopKey
		{
			get
			{
				return m_shopKey ?? string.Empty;
			}

			set
			{
				m_shopKey = value;
			}
		}

		[JsonProperty("device_type")]
		public string DeviceType
		{
			get
			{
				return m_deviceType;
			}

			set
			{
				m_deviceType = value;
			}
		}

		[JsonProperty("created_at")]
		public string CreatedAt
		{
			get
			{
				// Each read rebuilds the timestamp from the current local time, so a value
				// assigned through the setter is replaced on the next read.
				m_CreatedAt = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ssZzz00");
				return m_CreatedAt;
			}
			set
			{
				m_CreatedAt = value;
			}
		}

		[JsonProperty("device_id_format")]
		public string DeviceIdFormat
		{
			get
			{
				// Also recomputed on every read: Kindle devices report "android_id" and all others
				// "gps_adid".
				m_DeviceIdFormat = Device.IsKindle() ? "android_id" : "gps_adid";
				return m_DeviceIdFormat;
			}
			set
			{
				m_DeviceIdFormat = value;
			}
		}

		[JsonProperty("device_id")]
		public string DeviceId
		{
			get { return Device.GetDeviceAdvertisingIdentifier(); }
		}

		[JsonProperty("advertiser_id")]
		public string AdvertiserID
		{
			get
			{
				return Client.F88Player.AdvertiserID;
			}
		}

		[JsonProperty("adid")]
		public string ADID
		{
			get
			{
				return Client.AdjustService.GetAdjustId();
			}
		}
        
    }
}
