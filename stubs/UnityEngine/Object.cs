// Stand-in of the Unity engine: UnityEngine.Object, the base of everything the engine owns.
// Null-equality as in Unity: a destroyed object compares equal to null and converts to false.
// Instantiate makes a deep copy (see Cloner.cs); Destroy takes effect at the end of the frame (Engine.RunFrame).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Flags]
	public enum HideFlags
	{
		None = 0,
		HideInHierarchy = 1,
		HideInInspector = 2,
		DontSaveInEditor = 4,
		NotEditable = 8,
		DontSaveInBuild = 16,
		DontUnloadUnusedAsset = 32,
		DontSave = 52,
		HideAndDontSave = 61
	}

	public class Object
	{
		static int s_NextId = 1;

		internal int m_InstanceId;
		internal bool m_Destroyed;
		internal bool m_DestroyPending;
		internal bool m_Destroying;
		string m_Name;

		public Object()
		{
			m_InstanceId = s_NextId++;
		}

		public virtual string name
		{
			get { return m_Name ?? string.Empty; }
			set { m_Name = value; }
		}

		public HideFlags hideFlags { get; set; }

		public int GetInstanceID()
		{
			return m_InstanceId;
		}

		internal Object CloneShallow()
		{
			Object o = (Object)MemberwiseClone();
			o.m_InstanceId = s_NextId++;
			o.m_Destroyed = false;
			o.m_DestroyPending = false;
			o.m_Destroying = false;
			return o;
		}

		internal static bool IsNull(Object o)
		{
			return (object)o == null || o.m_Destroyed;
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xn = IsNull(x);
			bool yn = IsNull(y);
			if (xn || yn)
			{
				return xn && yn;
			}
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals(object other)
		{
			if (other == null)
			{
				return IsNull(this);
			}
			Object o = other as Object;
			return (object)o != null && this == o;
		}

		public override int GetHashCode()
		{
			return m_InstanceId;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		// ---- Instantiate ----

		public static Object Instantiate(Object original)
		{
			return Cloner.Instantiate(original, null, false);
		}

		public static Object Instantiate(Object original, Transform parent)
		{
			return Cloner.Instantiate(original, parent, false);
		}

		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
		{
			return Cloner.Instantiate(original, parent, instantiateInWorldSpace);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Cloner.Instantiate(original, null, false);
			Cloner.Place(copy, position, rotation);
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
		{
			Object copy = Cloner.Instantiate(original, parent, false);
			Cloner.Place(copy, position, rotation);
			return copy;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Cloner.Instantiate(original, null, false);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return (T)Cloner.Instantiate(original, parent, false);
		}

		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
		{
			return (T)Cloner.Instantiate(original, parent, worldPositionStays);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Instantiate((Object)original, position, rotation);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			return (T)Instantiate((Object)original, position, rotation, parent);
		}

		// ---- Destroy ----

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj))
			{
				return;
			}
			Engine.ScheduleDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			Engine.DestroyNow(obj);
		}

		/// <summary>
		/// The allowDestroyingAssets argument is ignored in this stub, which treats every object
		/// alike; Unity refuses to destroy an asset through this call unless it is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			Engine.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
			{
				go = ((Component)target).gameObject;
			}
			if (go != null)
			{
				go.transform.root.gameObject.m_DontDestroyOnLoad = true;
			}
		}

		// ---- Find ----

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			Object[] all = FindObjectsOfType(typeof(T));
			T[] result = new T[all.Length];
			for (int i = 0; i < all.Length; i++)
			{
				result[i] = (T)all[i];
			}
			return result;
		}

		/// <summary>
		/// Only active scene GameObjects and the live components on them are searched here; Unity
		/// also returns other loaded objects of the type, such as ScriptableObject instances.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> result = new List<Object>();
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					result.Add(go);
				}
				foreach (Component c in go.m_Components)
				{
					if (!IsNull(c) && type.IsInstanceOfType(c))
					{
						result.Add(c);
					}
				}
			}
			return result.ToArray();
		}
	}
}
