// Stand-in of the Unity engine: Resources (+ ResourceRequest), loading from a folder on disk.
//
// ROOT: Resources.RootPath if a caller set it; else the environment variable UNITY_RESOURCES; else the first
// folder "Assets/Resources" found from the current directory upward, then from the program's folder upward.
//
// A path names a file under the root without its extension ("Configuration/InitialConfig" finds
// Configuration/InitialConfig, Configuration/InitialConfig.txt, .bytes, .json …). Matching ignores case.
//   - X.prefab.json  -> a prefab: a GameObject asset (not in the scene; Instantiate puts a copy in the scene).
//   - X.asset.json   -> a ScriptableObject asset: { "type": "Namespace.ClassName" (optional: else the type asked for),
//                       "fields": { …as a prefab component's fields; "asset" references, no "ref" } }.
//                       Load<SomeComponent>(path) gives that component of the prefab's root.
//   - any other file -> TextAsset (text and bytes) when asked for TextAsset or Object;
//                       files .png/.jpg/.tga/.psd -> Texture2D, .wav/.mp3/.ogg -> AudioClip, .mat -> Material,
//                       .ttf/.otf -> Font when loaded as Object.
//   - art (any type of this assembly that is not GameObject, a component, TextAsset or ScriptableObject, e.g.
//     Texture2D, Sprite, AudioClip, Material, Font) -> a blank placeholder made with its parameterless
//     constructor (else its shortest one, numbers given as 1), named after the path, whether or not a file is
//     there; a texture read from a .png file gets the picture's width and height.
// Loaded assets are kept: loading the same path again returns the same object.
//
// PREFAB DESCRIPTION (X.prefab.json, JSON; comments and trailing commas allowed):
// {
//   "name": "Runner",                 // optional, default: the file name without .prefab.json
//   "tag": "Untagged", "layer": 0,    // optional
//   "active": true,                   // optional, default true
//   "rectTransform": false,           // optional: true gives the object a RectTransform
//   "position": [0, 0, 0],            // optional local position; "rotation": [x, y, z] Euler degrees; "scale": [1, 1, 1]
//   "components": [                   // in order; the Transform is always there
//     { "type": "Namespace.ClassName",      // full name (a short name is tried if the full one is not found)
//       "enabled": true,                     // optional, Behaviours only
//       "fields": {                          // set by name: fields of any visibility (private [SerializeField] too),
//         "speed": 2.5,                      //   or properties with a setter
//         "mode": "Fast",                    // enums by name or number
//         "offset": [1, 2, 0],               // structs/classes: [values in field order] or { "x": 1, "y": 2 }
//         "names": ["a", "b"],               // arrays and List<T>
//         "byId": { "Spin": 1 },             // Dictionary<K, V> and its subclasses: keys as text (enums by name)
//         "target": { "ref": "Child/Sub" },  // an object of this prefab by path from the root ("" = the root);
//         "button": { "ref": "Child", "component": "UnityEngine.UI.Button" },  // the field's type (or "component")
//                                            //   picks GameObject, Transform or a component of that object
//         "prefab": { "asset": "Prefabs/Other" },  // another asset loaded through Resources (in a bundle: the bundle's
//                                            //   asset of that name first)
//         "onClick": [                       // a UnityEvent: its persistent calls (see below)
//           { "target": "Child", "component": "Namespace.Type", "method": "HandleClicked" },
//           { "target": "", "component": "Namespace.Type", "method": "SetLevel", "argument": 3 } ]
//       } }
//   ],
//   "children": [ { …same shape… } ]
// }
// PERSISTENT CALLS: a UnityEvent field or settable property of a component (Button.onClick, Toggle.onValueChanged,
// InputField.onEndEdit / onValueChanged, Slider.onValueChanged, a script's own UnityEvent …) is given as the list of
// calls Unity saves with the prefab. Each names its target by path from the root ("" = the root), "component" (a type
// name as above; none: the GameObject itself) and "method" (any visibility, declared on the type or a base). With
// "argument" — a number (int/float/enum parameter), string, bool, or an object { "ref": …, "component": … } /
// { "asset": … } — the method takes that one value; without, the event's own arguments if the method takes them,
// else none. They run before the listeners added at run time; Instantiate points a copy's calls at its own objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		static FolderStore s_Store;

		// The folder assets are read from; null: found as described at the top of this file.
		public static string RootPath { get; set; }

		internal static string FindRoot()
		{
			if (!string.IsNullOrEmpty(RootPath))
			{
				return RootPath;
			}
			string env = Environment.GetEnvironmentVariable("UNITY_RESOURCES");
			if (!string.IsNullOrEmpty(env))
			{
				return env;
			}
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
			{
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					string candidate = Path.Combine(d.FullName, "Assets", "Resources");
					if (Directory.Exists(candidate))
					{
						return candidate;
					}
				}
			}
			return Path.Combine(Directory.GetCurrentDirectory(), "Assets", "Resources");
		}

		static FolderStore Store
		{
			get
			{
				string root = FindRoot();
				if (s_Store == null || s_Store.Root != root)
				{
					s_Store = new FolderStore(root);
				}
				return s_Store;
			}
		}

		public static Object Load(string path)
		{
			return Store.Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return Store.Load(path, typeof(T)) as T;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			return Store.Load(path, systemTypeInstance);
		}

		public static Object[] LoadAll(string path)
		{
			return Store.LoadAll(path, typeof(Object));
		}

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			return Store.LoadAll(path, systemTypeInstance);
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			Object[] all = Store.LoadAll(path, typeof(T));
			T[] result = new T[all.Length];
			for (int i = 0; i < all.Length; i++)
			{
				result[i] = (T)all[i];
			}
			return result;
		}

		public static ResourceRequest LoadAsync(string path)
		{
			return LoadAsync(path, typeof(Object));
		}

		public static ResourceRequest LoadAsync<T>(string path) where T : Object
		{
			return LoadAsync(path, typeof(T));
		}

		public static ResourceRequest LoadAsync(string path, Type type)
		{
			ResourceRequest r = new ResourceRequest();
			r.m_Asset = Load(path, type);
			r.SetDone();
			return r;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.SetDone();
			return op;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
		}
	}

	public class ResourceRequest : AsyncOperation
	{
		internal Object m_Asset;

		public Object asset
		{
			get { return m_Asset; }
		}
	}

	// A set of files laid out as Assets/Resources: a folder (Resources) or an archive (AssetBundle).
	internal abstract class AssetStore
	{
		readonly Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		List<string> m_Entries;

		protected abstract IEnumerable<string> ListEntries();

		// A folder is listed again on every lookup (files may be added while the program runs).
		protected virtual bool CacheEntries
		{
			get { return true; }
		}

		protected internal abstract byte[] Read(string entry);

		internal List<string> Entries
		{
			get
			{
				if (m_Entries == null || !CacheEntries)
				{
					m_Entries = new List<string>();
					foreach (string e in ListEntries())
					{
						m_Entries.Add(e.Replace('\\', '/'));
					}
					m_Entries.Sort(StringComparer.Ordinal);
				}
				return m_Entries;
			}
		}

		internal IEnumerable<Object> LoadedObjects
		{
			get { return m_Loaded.Values; }
		}

		internal static bool IsPrefab(string entry)
		{
			return entry.EndsWith(".prefab.json", StringComparison.OrdinalIgnoreCase);
		}

		internal static string AssetPath(string entry)
		{
			if (IsPrefab(entry))
			{
				return entry.Substring(0, entry.Length - ".prefab.json".Length);
			}
			if (entry.EndsWith(".asset.json", StringComparison.OrdinalIgnoreCase))
			{
				return entry.Substring(0, entry.Length - ".asset.json".Length);
			}
			int slash = entry.LastIndexOf('/');
			int dot = entry.LastIndexOf('.');
			return dot > slash + 1 ? entry.Substring(0, dot) : entry;
		}

		static string LastSegment(string path)
		{
			int slash = path.LastIndexOf('/');
			return slash < 0 ? path : path.Substring(slash + 1);
		}

		static bool WantsPrefab(Type type)
		{
			return type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || type.IsInterface;
		}

		internal static bool IsArt(Type type)
		{
			return typeof(Object).IsAssignableFrom(type) && type != typeof(Object) && type.Assembly == typeof(Object).Assembly
				&& type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type) && type != typeof(TextAsset)
				&& !typeof(ScriptableObject).IsAssignableFrom(type) && type != typeof(AssetBundle) && type != typeof(AssetBundleManifest);
		}

		static Type ArtTypeOf(string entry)
		{
			string ext = Path.GetExtension(entry).ToLowerInvariant();
			switch (ext)
			{
				case ".png":
				case ".jpg":
				case ".jpeg":
				case ".tga":
				case ".psd":
				case ".bmp":
				case ".gif":
					return TypeFinder.Find("UnityEngine.Texture2D");
				case ".wav":
				case ".mp3":
				case ".ogg":
				case ".aif":
					return TypeFinder.Find("UnityEngine.AudioClip");
				case ".mat":
					return TypeFinder.Find("UnityEngine.Material");
				case ".ttf":
				case ".otf":
					return TypeFinder.Find("UnityEngine.Font");
			}
			return null;
		}

		// The entry a name stands for: a path without extension, the entry itself, or (byShortName) a file name.
		internal string FindEntry(string path, Type type, bool byShortName)
		{
			path = path.Replace('\\', '/').Trim('/');
			string best = null;
			foreach (string e in Entries)
			{
				bool match = string.Equals(AssetPath(e), path, StringComparison.OrdinalIgnoreCase)
					|| string.Equals(e, path, StringComparison.OrdinalIgnoreCase)
					|| (byShortName && string.Equals(LastSegment(AssetPath(e)), path, StringComparison.OrdinalIgnoreCase));
				if (!match)
				{
					continue;
				}
				bool prefab = IsPrefab(e);
				if (WantsPrefab(type) ? prefab : (type == typeof(TextAsset) ? !prefab : true))
				{
					if (type == typeof(Object) && !prefab && best == null)
					{
						best = e;
						continue;
					}
					return e;
				}
			}
			return best;
		}

		internal Object Load(string path, Type type, bool byShortName = false)
		{
			if (path == null)
			{
				return null;
			}
			string entry = FindEntry(path, type, byShortName);
			if (entry == null)
			{
				if (IsArt(type))
				{
					return Placeholder(type, LastSegment(path.Replace('\\', '/').Trim('/')), "art:" + path);
				}
				return null;
			}
			return LoadEntry(entry, type);
		}

		internal Object LoadEntry(string entry, Type type)
		{
			string assetName = LastSegment(AssetPath(entry));
			if (IsPrefab(entry))
			{
				if (!(type == typeof(Object) || WantsPrefab(type)))
				{
					return null;
				}
				Object cached;
				if (!m_Loaded.TryGetValue(entry, out cached))
				{
					cached = PrefabReader.Read(Encoding.UTF8.GetString(Read(entry)), assetName, this);
					m_Loaded[entry] = cached;
				}
				GameObject go = (GameObject)cached;
				if (type == typeof(Object) || type == typeof(GameObject))
				{
					return go;
				}
				return go.GetComponent(type);
			}
			if (entry.EndsWith(".asset.json", StringComparison.OrdinalIgnoreCase) && (type == typeof(Object) || typeof(ScriptableObject).IsAssignableFrom(type)))
			{
				Object so = Cache(entry + "|asset", () => PrefabReader.ReadScriptableObject(Encoding.UTF8.GetString(Read(entry)), assetName, type, this));
				return type.IsInstanceOfType(so) ? so : null;
			}
			if (type == typeof(AssetBundleManifest))
			{
				return Cache(entry + "|manifest", () => AssetBundleManifest.Parse(Encoding.UTF8.GetString(Read(entry))));
			}
			if (type == typeof(TextAsset))
			{
				return Cache(entry + "|text", () => new TextAsset(assetName, Read(entry)));
			}
			if (type == typeof(Object))
			{
				Type art = ArtTypeOf(entry);
				if (art != null)
				{
					return Placeholder(art, assetName, entry + "|" + art.FullName, entry);
				}
				return Cache(entry + "|text", () => new TextAsset(assetName, Read(entry)));
			}
			if (IsArt(type))
			{
				return Placeholder(type, assetName, entry + "|" + type.FullName, entry);
			}
			return null;
		}

		Object Cache(string key, Func<Object> make)
		{
			Object o;
			if (!m_Loaded.TryGetValue(key, out o) || Object.IsNull(o))
			{
				o = make();
				m_Loaded[key] = o;
			}
			return o;
		}

		// A blank object of an art type; a texture made from a PNG file gets the picture's width and height.
		Object Placeholder(Type type, string assetName, string key, string entry = null)
		{
			return Cache(key, () =>
			{
				Object o = null;
				ConstructorInfo sized = type.GetConstructor(new[] { typeof(int), typeof(int) });
				if (entry != null && sized != null && entry.EndsWith(".png", StringComparison.OrdinalIgnoreCase))
				{
					byte[] png = Read(entry);
					if (png.Length >= 24 && png[1] == (byte)'P' && png[2] == (byte)'N' && png[3] == (byte)'G')
					{
						int w = (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19];
						int h = (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23];
						o = (Object)sized.Invoke(new object[] { w, h });
					}
				}
				if (o == null)
				{
					o = (Object)CreateBlank(type);
				}
				o.name = assetName;
				return o;
			});
		}

		internal static object CreateBlank(Type type)
		{
			try
			{
				return Activator.CreateInstance(type, true);
			}
			catch (MissingMethodException)
			{
			}
			ConstructorInfo best = null;
			foreach (ConstructorInfo c in type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (best == null || c.GetParameters().Length < best.GetParameters().Length)
				{
					best = c;
				}
			}
			if (best == null)
			{
				return RuntimeHelpers.GetUninitializedObject(type);
			}
			ParameterInfo[] ps = best.GetParameters();
			object[] args = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
			{
				Type pt = ps[i].ParameterType;
				if (pt == typeof(int) || pt == typeof(float) || pt == typeof(double) || pt == typeof(long))
				{
					args[i] = Convert.ChangeType(1, pt);
				}
				else
				{
					args[i] = pt.IsValueType ? Activator.CreateInstance(pt) : null;
				}
			}
			return best.Invoke(args);
		}

		internal Object[] LoadAll(string folder, Type type)
		{
			folder = (folder ?? string.Empty).Replace('\\', '/').Trim('/');
			string prefix = folder.Length == 0 ? string.Empty : folder + "/";
			List<Object> result = new List<Object>();
			foreach (string e in Entries.ToArray())
			{
				if (!e.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && !string.Equals(AssetPath(e), folder, StringComparison.OrdinalIgnoreCase))
				{
					continue;
				}
				Object o = LoadEntry(e, type);
				if (!Object.IsNull(o) && type.IsInstanceOfType(o))
				{
					result.Add(o);
				}
			}
			return result.ToArray();
		}

		internal void DestroyLoaded()
		{
			foreach (Object o in m_Loaded.Values)
			{
				Engine.DestroyNow(o);
			}
			m_Loaded.Clear();
		}
	}

	internal sealed class FolderStore : AssetStore
	{
		internal readonly string Root;

		internal FolderStore(string root)
		{
			Root = root;
		}

		protected override bool CacheEntries
		{
			get { return false; }
		}

		protected override IEnumerable<string> ListEntries()
		{
			if (!Directory.Exists(Root))
			{
				yield break;
			}
			foreach (string f in Directory.EnumerateFiles(Root, "*", SearchOption.AllDirectories))
			{
				if (f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase))
				{
					continue;
				}
				yield return Path.GetRelativePath(Root, f);
			}
		}

		protected internal override byte[] Read(string entry)
		{
			return File.ReadAllBytes(Path.Combine(Root, entry));
		}
	}

	// Builds a prefab (a GameObject asset, outside the scene) from its description; see the top of this file.
	internal static class PrefabReader
	{
		sealed class Context
		{
			public GameObject Root;
			// The store read from: a bundle's asset names its other assets first, as a bundle holds its assets' dependencies.
			public AssetStore Store;
			public readonly List<KeyValuePair<object, JsonElement>> Members = new List<KeyValuePair<object, JsonElement>>();
		}

		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static GameObject Read(string json, string defaultName, AssetStore store = null)
		{
			JsonDocumentOptions options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
			using (JsonDocument doc = JsonDocument.Parse(json, options))
			{
				Context ctx = new Context { Store = store is FolderStore ? null : store };
				ctx.Root = ReadObject(doc.RootElement, defaultName, null, ctx);
				foreach (KeyValuePair<object, JsonElement> m in ctx.Members)
				{
					SetMembers(m.Key, m.Value, ctx);
				}
				return ctx.Root;
			}
		}

		internal static ScriptableObject ReadScriptableObject(string json, string defaultName, Type asked, AssetStore store = null)
		{
			JsonDocumentOptions options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
			using (JsonDocument doc = JsonDocument.Parse(json, options))
			{
				JsonElement v;
				Type type = doc.RootElement.TryGetProperty("type", out v) ? TypeFinder.Find(v.GetString()) : asked;
				if (type == null || !typeof(ScriptableObject).IsAssignableFrom(type))
				{
					Debug.LogWarning("Asset " + defaultName + ": unknown ScriptableObject type");
					return null;
				}
				ScriptableObject.s_Loading = true;
				ScriptableObject so;
				try { so = ScriptableObject.CreateInstance(type); }
				finally { ScriptableObject.s_Loading = false; }
				so.name = defaultName;
				if (doc.RootElement.TryGetProperty("fields", out v) && v.ValueKind == JsonValueKind.Object)
				{
					SetMembers(so, v, new Context { Store = store is FolderStore ? null : store });
				}
				Engine.CallMessage(so, "Awake");
				Engine.CallMessage(so, "OnEnable");
				return so;
			}
		}

		static GameObject ReadObject(JsonElement e, string defaultName, Transform parent, Context ctx)
		{
			JsonElement v;
			string name = e.TryGetProperty("name", out v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultName;
			GameObject go = new GameObject(name, false);
			if (e.TryGetProperty("rectTransform", out v) && v.ValueKind == JsonValueKind.True)
			{
				go.ReplaceTransform(new RectTransform());
			}
			if (e.TryGetProperty("tag", out v) && v.ValueKind == JsonValueKind.String)
			{
				go.tag = v.GetString();
			}
			if (e.TryGetProperty("layer", out v) && v.ValueKind == JsonValueKind.Number)
			{
				go.layer = v.GetInt32();
			}
			if (e.TryGetProperty("active", out v) && v.ValueKind == JsonValueKind.False)
			{
				go.m_ActiveSelf = false;
			}
			Transform t = go.m_Transform;
			if (e.TryGetProperty("position", out v))
			{
				t.m_LocalPosition = (Vector3)Convert(v, typeof(Vector3), ctx);
			}
			if (e.TryGetProperty("rotation", out v))
			{
				t.m_LocalRotation = Transform.FromEuler((Vector3)Convert(v, typeof(Vector3), ctx));
			}
			if (e.TryGetProperty("scale", out v))
			{
				t.m_LocalScale = (Vector3)Convert(v, typeof(Vector3), ctx);
			}
			if (parent != null)
			{
				t.m_Parent = parent;
				parent.m_Children.Add(t);
			}
			if (e.TryGetProperty("components", out v) && v.ValueKind == JsonValueKind.Array)
			{
				foreach (JsonElement ce in v.EnumerateArray())
				{
					ReadComponent(go, ce, ctx);
				}
			}
			if (e.TryGetProperty("children", out v) && v.ValueKind == JsonValueKind.Array)
			{
				foreach (JsonElement child in v.EnumerateArray())
				{
					ReadObject(child, "GameObject", t, ctx);
				}
			}
			return go;
		}

		static void ReadComponent(GameObject go, JsonElement ce, Context ctx)
		{
			JsonElement v;
			string typeName = ce.TryGetProperty("type", out v) ? v.GetString() : null;
			Type type = TypeFinder.Find(typeName);
			if (type == null || !typeof(Component).IsAssignableFrom(type))
			{
				Debug.LogWarning("Prefab " + go.name + ": unknown component type " + typeName);
				return;
			}
			Component c = go.AddComponent(type);
			if (c is Behaviour b && ce.TryGetProperty("enabled", out v) && v.ValueKind == JsonValueKind.False)
			{
				b.m_Enabled = false;
			}
			if (ce.TryGetProperty("fields", out v) && v.ValueKind == JsonValueKind.Object)
			{
				ctx.Members.Add(new KeyValuePair<object, JsonElement>(c, v.Clone()));
			}
			if (ce.TryGetProperty("properties", out v) && v.ValueKind == JsonValueKind.Object)
			{
				ctx.Members.Add(new KeyValuePair<object, JsonElement>(c, v.Clone()));
			}
		}

		static void SetMembers(object target, JsonElement obj, Context ctx)
		{
			foreach (JsonProperty p in obj.EnumerateObject())
			{
				if (!SetMember(target, p.Name, p.Value, ctx))
				{
					Debug.LogWarning("Prefab: " + target.GetType().FullName + " has no field or settable property '" + p.Name + "'");
				}
			}
		}

		static bool SetMember(object target, string name, JsonElement value, Context ctx)
		{
			for (Type t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Members);
				if (f != null && !f.IsLiteral)
				{
					f.SetValue(target, Convert(value, f.FieldType, ctx));
					return true;
				}
			}
			for (Type t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				PropertyInfo p = t.GetProperty(name, Members);
				if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0)
				{
					p.SetValue(target, Convert(value, p.PropertyType, ctx));
					return true;
				}
			}
			return false;
		}

		static object Convert(JsonElement v, Type t, Context ctx)
		{
			Type nullable = Nullable.GetUnderlyingType(t);
			if (nullable != null)
			{
				if (v.ValueKind == JsonValueKind.Null)
				{
					return null;
				}
				t = nullable;
			}
			if (v.ValueKind == JsonValueKind.Null)
			{
				return t.IsValueType ? Activator.CreateInstance(t) : null;
			}
			JsonElement r;
			if (v.ValueKind == JsonValueKind.Object && v.TryGetProperty("ref", out r))
			{
				JsonElement comp;
				string compName = v.TryGetProperty("component", out comp) ? comp.GetString() : null;
				return ResolveRef(r.GetString() ?? string.Empty, compName, t, ctx);
			}
			if (v.ValueKind == JsonValueKind.Object && v.TryGetProperty("asset", out r))
			{
				Type load = typeof(Component).IsAssignableFrom(t) || t.IsInterface ? typeof(GameObject) : t;
				Object asset = ctx.Store?.FindEntry(r.GetString(), load, true) != null ? ctx.Store.Load(r.GetString(), load, true) : Resources.Load(r.GetString(), load);
				if (asset is GameObject g && t != typeof(GameObject) && t != typeof(Object))
				{
					return g.GetComponent(t);
				}
				return asset;
			}
			if (typeof(Events.UnityEventBase).IsAssignableFrom(t) && v.ValueKind == JsonValueKind.Array)
			{
				return ReadPersistentCalls(v, t, ctx);
			}
			if (t == typeof(string))
			{
				return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
			}
			if (t.IsEnum)
			{
				return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString(), true) : Enum.ToObject(t, v.GetInt64());
			}
			if (t == typeof(bool))
			{
				return v.ValueKind == JsonValueKind.String ? bool.Parse(v.GetString()) : v.GetBoolean();
			}
			if (t.IsPrimitive || t == typeof(decimal))
			{
				string text = v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
				return System.Convert.ChangeType(double.Parse(text, CultureInfo.InvariantCulture), t, CultureInfo.InvariantCulture);
			}
			if (t.IsArray && v.ValueKind == JsonValueKind.Array)
			{
				Type et = t.GetElementType();
				Array a = Array.CreateInstance(et, v.GetArrayLength());
				int i = 0;
				foreach (JsonElement item in v.EnumerateArray())
				{
					a.SetValue(Convert(item, et, ctx), i++);
				}
				return a;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && v.ValueKind == JsonValueKind.Array)
			{
				Type et = t.GetGenericArguments()[0];
				IList list = (IList)Activator.CreateInstance(t);
				foreach (JsonElement item in v.EnumerateArray())
				{
					list.Add(Convert(item, et, ctx));
				}
				return list;
			}
			Type dictionary = t;
			while (dictionary != null && !(dictionary.IsGenericType && dictionary.GetGenericTypeDefinition() == typeof(Dictionary<,>)))
			{
				dictionary = dictionary.BaseType;
			}
			if (dictionary != null && v.ValueKind == JsonValueKind.Object)
			{
				Type kt = dictionary.GetGenericArguments()[0];
				IDictionary map = (IDictionary)Activator.CreateInstance(t);
				foreach (JsonProperty item in v.EnumerateObject())
				{
					object key = kt.IsEnum ? Enum.Parse(kt, item.Name, true) : System.Convert.ChangeType(item.Name, kt, CultureInfo.InvariantCulture);
					map[key] = Convert(item.Value, dictionary.GetGenericArguments()[1], ctx);
				}
				return map;
			}
			if (v.ValueKind == JsonValueKind.Object)
			{
				object o = AssetStore.CreateBlank(t);
				SetMembers(o, v, ctx);
				return o;
			}
			if (v.ValueKind == JsonValueKind.Array)
			{
				object o = AssetStore.CreateBlank(t);
				List<FieldInfo> fields = new List<FieldInfo>();
				foreach (FieldInfo f in t.GetFields(Members))
				{
					if (!f.IsStatic && !f.IsLiteral)
					{
						fields.Add(f);
					}
				}
				int i = 0;
				foreach (JsonElement item in v.EnumerateArray())
				{
					if (i < fields.Count)
					{
						fields[i].SetValue(o, Convert(item, fields[i].FieldType, ctx));
					}
					i++;
				}
				return o;
			}
			throw new FormatException("Prefab: cannot read " + v.GetRawText() + " as " + t.FullName);
		}

		// A UnityEvent saved with its persistent calls: [ { "target": path, "component": type, "method": name, "argument": … } ].
		static Events.UnityEventBase ReadPersistentCalls(JsonElement calls, Type t, Context ctx)
		{
			Events.UnityEventBase e = (Events.UnityEventBase)AssetStore.CreateBlank(t);
			foreach (JsonElement call in calls.EnumerateArray())
			{
				JsonElement v;
				string path = call.TryGetProperty("target", out v) ? v.GetString() : string.Empty;
				string component = call.TryGetProperty("component", out v) ? v.GetString() : null;
				string method = call.GetProperty("method").GetString();
				Object target = (Object)ResolveRef(path, component, typeof(GameObject), ctx);
				if (Object.IsNull(target))
				{
					Debug.LogWarning("Prefab " + ctx.Root.name + ": no target '" + path + "' " + component + " for the call of " + method);
					continue;
				}
				bool hasArgument = call.TryGetProperty("argument", out v);
				object argument = null;
				if (hasArgument)
				{
					switch (v.ValueKind)
					{
						case JsonValueKind.Number: argument = v.GetDouble(); break;
						case JsonValueKind.String: argument = v.GetString(); break;
						case JsonValueKind.True:
						case JsonValueKind.False: argument = v.GetBoolean(); break;
						case JsonValueKind.Object: argument = Convert(v, typeof(Object), ctx); break;
					}
				}
				e.AddPersistentCall(target, method, argument, hasArgument);
			}
			return e;
		}

		static object ResolveRef(string path, string componentName, Type t, Context ctx)
		{
			path = path.Trim('/');
			Transform target = path.Length == 0 || path == "." ? ctx.Root.m_Transform : ctx.Root.m_Transform.Find(path);
			if (target == null)
			{
				Debug.LogWarning("Prefab " + ctx.Root.name + ": no object at '" + path + "'");
				return null;
			}
			GameObject go = target.m_GameObject;
			if (componentName != null)
			{
				Type ct = TypeFinder.Find(componentName);
				return ct != null ? go.GetComponent(ct) : null;
			}
			if (t == typeof(GameObject) || t == typeof(Object))
			{
				return go;
			}
			return go.GetComponent(t);
		}
	}
}
