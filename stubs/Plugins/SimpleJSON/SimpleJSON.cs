// Stand-in of the SimpleJSON library (namespace SimpleJSON): a JSON node tree whose parsing and writing
// are done by Json.NET (Newtonsoft.Json.Linq). Only what the callers use: JSON.Parse, the string indexer,
// Value, AsObject and the key/value enumeration of an object node.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
	/// <summary>
	/// A node of a parsed JSON document, wrapping a Json.NET token.
	/// </summary>
	public class JSONNode
	{
		internal readonly JToken Token;

		internal JSONNode(JToken token)
		{
			Token = token;
		}

		internal static JSONNode Wrap(JToken token)
		{
			if (token == null)
			{
				return null;
			}
			if (token.Type == JTokenType.Object)
			{
				return new JSONClass((JObject)token);
			}
			return new JSONNode(token);
		}

		/// <summary>
		/// The child under aKey of an object node; null when the key is missing or this is not an object.
		/// </summary>
		public virtual JSONNode this[string aKey]
		{
			get
			{
				JObject obj = Token as JObject;
				if (obj == null)
				{
					return null;
				}
				JToken child;
				return obj.TryGetValue(aKey, out child) ? Wrap(child) : null;
			}
		}

		/// <summary>
		/// The text of a value node (numbers and booleans as they are written in JSON), or the JSON text of
		/// an object or array node.
		/// </summary>
		public virtual string Value
		{
			get
			{
				JValue value = Token as JValue;
				if (value == null)
				{
					return ToString();
				}
				switch (value.Type)
				{
					case JTokenType.Null:
					case JTokenType.Undefined:
						return string.Empty;
					case JTokenType.Boolean:
						return (bool)value.Value ? "true" : "false";
					case JTokenType.String:
						return (string)value.Value;
					default:
						return System.Convert.ToString(value.Value, CultureInfo.InvariantCulture);
				}
			}
		}

		/// <summary>
		/// This node as an object node, or null when it is not a JSON object.
		/// </summary>
		public virtual JSONClass AsObject
		{
			get { return this as JSONClass; }
		}

		public override string ToString()
		{
			return Token.ToString(Formatting.None);
		}
	}

	/// <summary>
	/// An object node: enumerates its members as key/node pairs.
	/// </summary>
	public class JSONClass : JSONNode, IEnumerable<KeyValuePair<string, JSONNode>>
	{
		internal JSONClass(JObject obj) : base(obj)
		{
		}

		public IEnumerator<KeyValuePair<string, JSONNode>> GetEnumerator()
		{
			foreach (JProperty property in ((JObject)Token).Properties())
			{
				yield return new KeyValuePair<string, JSONNode>(property.Name, Wrap(property.Value));
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public static class JSON
	{
		/// <summary>
		/// Parses JSON text (dates are kept as text). Null, empty or malformed text gives null.
		/// </summary>
		public static JSONNode Parse(string aJSON)
		{
			if (string.IsNullOrEmpty(aJSON))
			{
				return null;
			}
			try
			{
				using (JsonTextReader reader = new JsonTextReader(new StringReader(aJSON)))
				{
					reader.DateParseHandling = DateParseHandling.None;
					return JSONNode.Wrap(JToken.Load(reader));
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}
	}
}
