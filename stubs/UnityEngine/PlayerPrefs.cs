// Stand-in of the Unity engine: PlayerPrefs, kept in the JSON file <Application.persistentDataPath>/PlayerPrefs.json
// (read on first use, written by Save() and when the frame loop sees Application.Quit).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> s_Values;

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
		}

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (s_Values == null)
				{
					s_Values = new Dictionary<string, JsonElement>();
					string path = FilePath;
					if (File.Exists(path))
					{
						try
						{
							s_Values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)) ?? s_Values;
						}
						catch (JsonException e)
						{
							Debug.LogWarning("PlayerPrefs: unreadable " + path + ": " + e.Message);
						}
					}
				}
				return s_Values;
			}
		}

		static void Put(string key, object value)
		{
			Values[key] = JsonSerializer.SerializeToElement(value);
		}

		public static void SetInt(string key, int value)
		{
			Put(key, value);
		}

		public static void SetFloat(string key, float value)
		{
			Put(key, value);
		}

		public static void SetString(string key, string value)
		{
			Put(key, value ?? string.Empty);
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int v) ? v : defaultValue;
		}

		public static float GetFloat(string key)
		{
			return GetFloat(key, 0f);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			// Accepts any stored number, so a key saved with SetInt reads back here, whereas Unity
			// returns the default for a key stored as another type.
			return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : defaultValue;
		}

		public static string GetString(string key)
		{
			return GetString(key, string.Empty);
		}

		public static string GetString(string key, string defaultValue)
		{
			return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			Values.Remove(key);
		}

		public static void DeleteAll()
		{
			Values.Clear();
		}

		public static void Save()
		{
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true }));
		}

		internal static void SaveIfLoaded()
		{
			if (s_Values != null)
			{
				Save();
			}
		}

		// Forgets what is in memory so the next call reads the file again (tests, a new persistentDataPath).
		public static void Reload()
		{
			s_Values = null;
		}
	}
}
