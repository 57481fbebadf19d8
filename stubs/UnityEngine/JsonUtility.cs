// Stand-in of the Unity engine: JsonUtility (JSON to an object's public fields).
using System.Text.Json;

namespace UnityEngine
{
	public static class JsonUtility
	{
		static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions { IncludeFields = true };

		public static T FromJson<T>(string json)
		{
			return JsonSerializer.Deserialize<T>(json, s_Options);
		}
	}
}
