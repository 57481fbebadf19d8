// Stand-in of the Unity engine: AssetBundle (+ AssetBundleRequest, AssetBundleCreateRequest, AssetBundleManifest,
// Hash128). A bundle is a plain zip archive whose entries are laid out as Assets/Resources is (see Resources.cs:
// X.prefab.json prefabs, text and .bytes files as TextAsset, art as placeholders). GetAllAssetNames gives the entry
// paths in lower case; LoadAsset takes an entry path, the path without extension or the bare asset name.
// The manifest of a set of bundles is an entry "AssetBundleManifest.json" in a bundle:
//   { "bundles": { "<bundle name>": { "hash": "<32 hex digits>", "dependencies": ["<bundle name>", …] }, … } }
// and is read with bundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest").
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text.Json;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		readonly ZipStore m_Store;

		AssetBundle(ZipStore store, string name)
		{
			m_Store = store;
			this.name = name;
		}

		public static AssetBundle LoadFromFile(string path)
		{
			return LoadFromFile(path, 0u, 0ul);
		}

		public static AssetBundle LoadFromFile(string path, uint crc)
		{
			return LoadFromFile(path, crc, 0ul);
		}

		/// <summary>
		/// The crc argument is never checked in this stub, unlike Unity, which reports an error and
		/// loads nothing when a non-zero crc does not match the content.
		/// </summary>
		public static AssetBundle LoadFromFile(string path, uint crc, ulong offset)
		{
			if (!File.Exists(path))
			{
				Debug.LogError("Unable to open archive file: " + path);
				return null;
			}
			byte[] data = File.ReadAllBytes(path);
			if (offset > 0)
			{
				byte[] rest = new byte[data.Length - (int)offset];
				Array.Copy(data, (int)offset, rest, 0, rest.Length);
				data = rest;
			}
			return Open(data, Path.GetFileName(path));
		}

		public static AssetBundle LoadFromMemory(byte[] binary)
		{
			return Open(binary, string.Empty);
		}

		/// <summary>
		/// The crc is ignored here too, where Unity rejects content whose CRC-32 does not match a
		/// non-zero crc.
		/// </summary>
		public static AssetBundle LoadFromMemory(byte[] binary, uint crc)
		{
			return Open(binary, string.Empty);
		}

		/// <summary>
		/// The bundle is loaded synchronously before the request is built, unlike Unity, which
		/// loads it in the background and completes the request later; the same holds for
		/// LoadFromFileAsync.
		/// </summary>
		public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary)
		{
			return new AssetBundleCreateRequest(LoadFromMemory(binary));
		}

		public static AssetBundleCreateRequest LoadFromFileAsync(string path)
		{
			return new AssetBundleCreateRequest(LoadFromFile(path));
		}

		static AssetBundle Open(byte[] data, string name)
		{
			try
			{
				return new AssetBundle(new ZipStore(data), name);
			}
			catch (InvalidDataException e)
			{
				Debug.LogError("Failed to decompress data for the AssetBundle '" + name + "': " + e.Message);
				return null;
			}
		}

		public bool Contains(string name)
		{
			return m_Store.FindEntry(name, typeof(Object), true) != null;
		}

		public string[] GetAllAssetNames()
		{
			List<string> names = new List<string>();
			foreach (string e in m_Store.Entries)
			{
				names.Add(e.ToLowerInvariant());
			}
			return names.ToArray();
		}

		public Object LoadAsset(string name)
		{
			return LoadAsset(name, typeof(Object));
		}

		public T LoadAsset<T>(string name) where T : Object
		{
			return LoadAsset(name, typeof(T)) as T;
		}

		public Object LoadAsset(string name, Type type)
		{
			return m_Store.Load(name, type, true);
		}

		public AssetBundleRequest LoadAssetAsync(string name)
		{
			return LoadAssetAsync(name, typeof(Object));
		}

		public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object
		{
			return LoadAssetAsync(name, typeof(T));
		}

		/// <summary>
		/// The asset is loaded at once, on the calling thread, unlike Unity's asynchronous asset
		/// load.
		/// </summary>
		public AssetBundleRequest LoadAssetAsync(string name, Type type)
		{
			Object asset = LoadAsset(name, type);
			return new AssetBundleRequest(asset, asset != null ? new[] { asset } : new Object[0]);
		}

		public Object[] LoadAllAssets()
		{
			return m_Store.LoadAll(string.Empty, typeof(Object));
		}

		public Object[] LoadAllAssets(Type type)
		{
			return m_Store.LoadAll(string.Empty, type);
		}

		public T[] LoadAllAssets<T>() where T : Object
		{
			Object[] all = m_Store.LoadAll(string.Empty, typeof(T));
			T[] result = new T[all.Length];
			for (int i = 0; i < all.Length; i++)
			{
				result[i] = (T)all[i];
			}
			return result;
		}

		public AssetBundleRequest LoadAllAssetsAsync()
		{
			Object[] all = LoadAllAssets();
			return new AssetBundleRequest(all.Length > 0 ? all[0] : null, all);
		}

		// unloadAllLoadedObjects: also destroy the assets loaded from this bundle.
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects)
			{
				m_Store.DestroyLoaded();
			}
			Engine.DestroyNow(this);
		}

		sealed class ZipStore : AssetStore
		{
			readonly Dictionary<string, byte[]> m_Files = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

			internal ZipStore(byte[] data)
			{
				using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
				{
					foreach (ZipArchiveEntry e in zip.Entries)
					{
						if (e.FullName.EndsWith("/") || e.FullName.EndsWith(".meta", StringComparison.OrdinalIgnoreCase))
						{
							continue;
						}
						using (Stream s = e.Open())
						using (MemoryStream m = new MemoryStream())
						{
							s.CopyTo(m);
							m_Files[e.FullName.Replace('\\', '/')] = m.ToArray();
						}
					}
				}
			}

			protected override IEnumerable<string> ListEntries()
			{
				return m_Files.Keys;
			}

			protected internal override byte[] Read(string entry)
			{
				return m_Files[entry];
			}
		}
	}

	public class AssetBundleRequest : AsyncOperation
	{
		readonly Object m_Asset;
		readonly Object[] m_All;

		internal AssetBundleRequest(Object asset, Object[] all)
		{
			m_Asset = asset;
			m_All = all;
			SetDone();
		}

		public Object asset
		{
			get { return m_Asset; }
		}

		public Object[] allAssets
		{
			get { return m_All; }
		}
	}

	public class AssetBundleCreateRequest : AsyncOperation
	{
		readonly AssetBundle m_Bundle;

		internal AssetBundleCreateRequest(AssetBundle bundle)
		{
			m_Bundle = bundle;
			SetDone();
		}

		public AssetBundle assetBundle
		{
			get { return m_Bundle; }
		}
	}

	public class AssetBundleManifest : Object
	{
		readonly Dictionary<string, KeyValuePair<Hash128, string[]>> m_Bundles = new Dictionary<string, KeyValuePair<Hash128, string[]>>();

		internal static AssetBundleManifest Parse(string json)
		{
			AssetBundleManifest m = new AssetBundleManifest();
			m.name = "AssetBundleManifest";
			JsonDocumentOptions options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
			using (JsonDocument doc = JsonDocument.Parse(json, options))
			{
				JsonElement bundles;
				if (!doc.RootElement.TryGetProperty("bundles", out bundles))
				{
					return m;
				}
				foreach (JsonProperty b in bundles.EnumerateObject())
				{
					JsonElement v;
					Hash128 hash = b.Value.TryGetProperty("hash", out v) ? Hash128.Parse(v.GetString()) : new Hash128();
					List<string> deps = new List<string>();
					if (b.Value.TryGetProperty("dependencies", out v))
					{
						foreach (JsonElement d in v.EnumerateArray())
						{
							deps.Add(d.GetString());
						}
					}
					m.m_Bundles[b.Name] = new KeyValuePair<Hash128, string[]>(hash, deps.ToArray());
				}
			}
			return m;
		}

		public string[] GetAllAssetBundles()
		{
			return new List<string>(m_Bundles.Keys).ToArray();
		}

		public Hash128 GetAssetBundleHash(string assetBundleName)
		{
			KeyValuePair<Hash128, string[]> b;
			return m_Bundles.TryGetValue(assetBundleName, out b) ? b.Key : new Hash128();
		}

		public string[] GetDirectDependencies(string assetBundleName)
		{
			KeyValuePair<Hash128, string[]> b;
			return m_Bundles.TryGetValue(assetBundleName, out b) ? (string[])b.Value.Clone() : new string[0];
		}

		public string[] GetAllDependencies(string assetBundleName)
		{
			List<string> result = new List<string>();
			Stack<string> todo = new Stack<string>(GetDirectDependencies(assetBundleName));
			while (todo.Count > 0)
			{
				string d = todo.Pop();
				if (d == assetBundleName || result.Contains(d))
				{
					continue;
				}
				result.Add(d);
				foreach (string dd in GetDirectDependencies(d))
				{
					todo.Push(dd);
				}
			}
			return result.ToArray();
		}
	}

	// A 128-bit hash, written as 32 hex digits.
	public struct Hash128 : IEquatable<Hash128>
	{
		readonly ulong m_U64_0;
		readonly ulong m_U64_1;

		public Hash128(ulong u64_0, ulong u64_1)
		{
			m_U64_0 = u64_0;
			m_U64_1 = u64_1;
		}

		public bool isValid
		{
			get { return m_U64_0 != 0 || m_U64_1 != 0; }
		}

		public static Hash128 Parse(string hashString)
		{
			string s = (hashString ?? string.Empty).PadRight(32, '0');
			return new Hash128(Convert.ToUInt64(s.Substring(0, 16), 16), Convert.ToUInt64(s.Substring(16, 16), 16));
		}

		public override string ToString()
		{
			return m_U64_0.ToString("x16") + m_U64_1.ToString("x16");
		}

		public bool Equals(Hash128 other)
		{
			return m_U64_0 == other.m_U64_0 && m_U64_1 == other.m_U64_1;
		}

		public override bool Equals(object obj)
		{
			return obj is Hash128 h && Equals(h);
		}

		public override int GetHashCode()
		{
			return m_U64_0.GetHashCode() ^ m_U64_1.GetHashCode();
		}

		public static bool operator ==(Hash128 a, Hash128 b)
		{
			return a.Equals(b);
		}

		public static bool operator !=(Hash128 a, Hash128 b)
		{
			return !a.Equals(b);
		}
	}
}
