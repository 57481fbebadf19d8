// Stand-in of MiniJSON (namespace MiniJSON, and the copy shipped with the Facebook SDK, Facebook.MiniJSON):
// Json.Serialize / Json.Deserialize between JSON text and Dictionary<string, object> / List<object> /
// string / long / double / bool, with the text handled by Json.NET.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MiniJSON
{
	public class Json
	{
		/// <summary>
		/// JSON text of obj (dictionaries become objects, lists and arrays become arrays).
		/// </summary>
		public static string Serialize(object obj)
		{
			return JsonConvert.SerializeObject(obj, Formatting.None);
		}

		/// <summary>
		/// Objects become Dictionary&lt;string, object&gt;, arrays List&lt;object&gt;, integers long,
		/// other numbers double. Malformed text gives null.
		/// </summary>
		public static object Deserialize(string json)
		{
			if (json == null)
			{
				return null;
			}
			try
			{
				using (JsonTextReader reader = new JsonTextReader(new StringReader(json)))
				{
					reader.DateParseHandling = DateParseHandling.None;
					return ToPlain(JToken.Load(reader));
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		private static object ToPlain(JToken token)
		{
			switch (token.Type)
			{
				case JTokenType.Object:
					Dictionary<string, object> dict = new Dictionary<string, object>();
					foreach (JProperty property in ((JObject)token).Properties())
					{
						dict[property.Name] = ToPlain(property.Value);
					}
					return dict;
				case JTokenType.Array:
					List<object> list = new List<object>();
					foreach (JToken item in (JArray)token)
					{
						list.Add(ToPlain(item));
					}
					return list;
				case JTokenType.Integer:
					return System.Convert.ToInt64(((JValue)token).Value);
				case JTokenType.Float:
					return System.Convert.ToDouble(((JValue)token).Value);
				case JTokenType.Null:
				case JTokenType.Undefined:
					return null;
				default:
					return ((JValue)token).Value;
			}
		}
	}
}

namespace Facebook.MiniJSON
{
	/// <summary>
	/// The Facebook SDK's copy: the same calls as MiniJSON.Json.
	/// </summary>
	public class Json : global::MiniJSON.Json
	{
	}
}
