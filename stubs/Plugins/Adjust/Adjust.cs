// Stand-in of the Adjust SDK for Unity (namespace com.adjust.sdk): AdjustEvent, AdjustAttribution and
// AdjustUtils. The project holds other parts of this namespace in src/com/adjust/sdk (IAdjust, the enums, the
// success/failure results, and the stand-ins AdjustConfig and AdjustAndroid that need those src types).
// Nothing is sent anywhere: what is given is kept where a caller can read it back.
using System.Collections.Generic;
using Newtonsoft.Json;
using SimpleJSON;

namespace com.adjust.sdk
{
	public class AdjustEvent
	{
		public AdjustEvent(string eventToken)
		{
			this.eventToken = eventToken;
		}

		public string eventToken { get; private set; }
		public double? revenue { get; private set; }
		public string currency { get; private set; }

		public void setRevenue(double amount, string currency)
		{
			this.revenue = amount;
			this.currency = currency;
		}
	}

	/// <summary>
	/// Where the install came from, as the SDK reports it.
	/// </summary>
	public class AdjustAttribution
	{
		public AdjustAttribution()
		{
		}

		/// <summary>
		/// Reads the fields from the SDK's JSON text; text that does not parse leaves them null.
		/// </summary>
		public AdjustAttribution(string jsonString)
		{
			JSONNode jsonNode = JSON.Parse(jsonString);
			if (jsonNode == null)
			{
				return;
			}
			trackerName = AdjustUtils.GetJsonString(jsonNode, AdjustUtils.KeyTrackerName);
			trackerToken = AdjustUtils.GetJsonString(jsonNode, AdjustUtils.KeyTrackerToken);
			network = AdjustUtils.GetJsonString(jsonNode, AdjustUtils.KeyNetwork);
			campaign = AdjustUtils.GetJsonString(jsonNode, AdjustUtils.KeyCampaign);
			adgroup = AdjustUtils.GetJsonString(jsonNode, AdjustUtils.KeyAdgroup);
			creative = AdjustUtils.GetJsonString(jsonNode, AdjustUtils.KeyCreative);
		}

		public string trackerName { get; set; }
		public string trackerToken { get; set; }
		public string network { get; set; }
		public string campaign { get; set; }
		public string adgroup { get; set; }
		public string creative { get; set; }
	}

	public static class AdjustUtils
	{
		public static string KeyAdid = "adid";
		public static string KeyMessage = "message";
		public static string KeyTimestamp = "timestamp";
		public static string KeyEventToken = "eventToken";
		public static string KeyWillRetry = "willRetry";
		public static string KeyJsonResponse = "jsonResponse";
		public static string KeyTrackerName = "trackerName";
		public static string KeyTrackerToken = "trackerToken";
		public static string KeyNetwork = "network";
		public static string KeyCampaign = "campaign";
		public static string KeyAdgroup = "adgroup";
		public static string KeyCreative = "creative";

		/// <summary>
		/// The text under key, or null when the key is missing or its value is empty.
		/// </summary>
		public static string GetJsonString(JSONNode node, string key)
		{
			if (node == null)
			{
				return null;
			}
			JSONNode value = node[key];
			if (value == null || value.Value == string.Empty)
			{
				return null;
			}
			return value.Value;
		}

		/// <summary>
		/// Copies an object node into dictionary: nested objects become nested dictionaries, every other
		/// value its text.
		/// </summary>
		public static void WriteJsonResponseDictionary(JSONClass jsonObject, Dictionary<string, object> output)
		{
			if (jsonObject == null || output == null)
			{
				return;
			}
			foreach (KeyValuePair<string, JSONNode> pair in jsonObject)
			{
				JSONClass child = pair.Value == null ? null : pair.Value.AsObject;
				if (child != null)
				{
					Dictionary<string, object> childDictionary = new Dictionary<string, object>();
					WriteJsonResponseDictionary(child, childDictionary);
					output[pair.Key] = childDictionary;
				}
				else
				{
					output[pair.Key] = pair.Value == null ? null : pair.Value.Value;
				}
			}
		}

		/// <summary>
		/// The dictionary as compact JSON text; null gives null.
		/// </summary>
		public static string GetJsonResponseCompact(Dictionary<string, object> dictionary)
		{
			if (dictionary == null)
			{
				return null;
			}
			return JsonConvert.SerializeObject(dictionary, Formatting.None);
		}
	}
}
