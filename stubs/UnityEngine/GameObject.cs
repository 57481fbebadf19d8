// Stand-in of the Unity engine: GameObject, a named node of the scene holding components; its Transform is
// always the first component. Objects made with `new GameObject` are in the scene; prefabs loaded by
// Resources/AssetBundle are assets (not in the scene, no messages) until instantiated.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_InScene;
		internal bool m_DontDestroyOnLoad;
		string m_Tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		public GameObject(string name, params Type[] components) : this(name, true)
		{
			foreach (Type t in components)
			{
				AddComponent(t);
			}
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			m_InScene = inScene;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (inScene)
			{
				Engine.Register(this);
			}
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public string tag
		{
			get { return m_Tag; }
			// Any string is accepted as a tag here, and null or empty becomes "Untagged". Unity
			// throws for a tag that is not defined in the tag settings.
			set { m_Tag = string.IsNullOrEmpty(value) ? "Untagged" : value; }
		}

		/// <summary>
		/// Unity requires a layer from 0 to 31 and rejects any other value, but this stub stores
		/// any int.
		/// </summary>
		public int layer { get; set; }

		public bool CompareTag(string tag)
		{
			// This is a plain string comparison, whereas Unity logs an error when the tag is not
			// defined.
			return m_Tag == tag;
		}

		public bool activeSelf
		{
			get { return m_ActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (m_Destroyed)
				{
					return false;
				}
				Transform p = m_Transform.m_Parent;
				return m_ActiveSelf && (p == null || p.m_GameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value)
			{
				return;
			}
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			bool now = activeInHierarchy;
			if (was != now)
			{
				Engine.OnHierarchyActiveChanged(this, now);
			}
		}

		// ---- components ----

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (typeof(Transform).IsAssignableFrom(componentType))
			{
				if (componentType == typeof(RectTransform) && !(m_Transform is RectTransform))
				{
					ReplaceTransform(new RectTransform());
				}
				return m_Transform;
			}
			foreach (Type required in RequiredComponents(componentType))
			{
				if (GetComponent(required) == null)
				{
					AddComponent(required);
				}
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			Engine.OnComponentAdded(c);
			return c;
		}

		internal void ReplaceTransform(Transform t)
		{
			Transform old = m_Transform;
			old.CopyTo(t);
			t.m_GameObject = this;
			m_Components[0] = t;
			m_Transform = t;
			if (old.m_Parent != null)
			{
				int i = old.m_Parent.m_Children.IndexOf(old);
				old.m_Parent.m_Children[i] = t;
			}
			foreach (Transform child in t.m_Children)
			{
				child.m_Parent = t;
			}
		}

		static IEnumerable<Type> RequiredComponents(Type type)
		{
			foreach (object a in type.GetCustomAttributes(true))
			{
				if (a.GetType().Name != "RequireComponent")
				{
					continue;
				}
				foreach (FieldInfo f in a.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (f.FieldType == typeof(Type) && f.GetValue(a) is Type t && t != type)
					{
						yield return t;
					}
				}
			}
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_Components)
			{
				if (c is T t && !c.m_Destroyed)
				{
					return t;
				}
			}
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
			{
				if (type.IsInstanceOfType(c) && !c.m_Destroyed)
				{
					return c;
				}
			}
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && (c.GetType().Name == type || c.GetType().FullName == type))
				{
					return c;
				}
			}
			return null;
		}

		public bool TryGetComponent<T>(out T component)
		{
			component = GetComponent<T>();
			return component != null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			GetComponents(list);
			return list.ToArray();
		}

		public void GetComponents<T>(List<T> results)
		{
			results.Clear();
			foreach (Component c in m_Components)
			{
				if (c is T t && !c.m_Destroyed)
				{
					results.Add(t);
				}
			}
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> list = new List<Component>();
			foreach (Component c in m_Components)
			{
				if (type.IsInstanceOfType(c) && !c.m_Destroyed)
				{
					list.Add(c);
				}
			}
			return list.ToArray();
		}

		// searchSelf: this object's own components are searched even when it is inactive (GetComponentInChildren).
		void CollectInChildren<T>(bool includeInactive, List<T> results, bool firstOnly, bool searchSelf = false)
		{
			if (!includeInactive && !activeInHierarchy && !searchSelf)
			{
				return;
			}
			foreach (Component c in m_Components)
			{
				if (c is T t && !c.m_Destroyed)
				{
					results.Add(t);
					if (firstOnly)
					{
						return;
					}
				}
			}
			if (!includeInactive && !activeInHierarchy)
			{
				return;
			}
			foreach (Transform child in m_Transform.m_Children)
			{
				child.m_GameObject.CollectInChildren(includeInactive, results, firstOnly);
				if (firstOnly && results.Count > 0)
				{
					return;
				}
			}
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentInChildren<T>(false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			CollectInChildren(includeInactive, list, true, true);
			return list.Count > 0 ? list[0] : default(T);
		}

		public Component GetComponentInChildren(Type type, bool includeInactive = false)
		{
			Component own = GetComponent(type);
			if (own != null)
			{
				return own;
			}
			Component[] all = GetComponentsInChildren(type, includeInactive);
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			CollectInChildren(includeInactive, list, false);
			return list.ToArray();
		}

		public void GetComponentsInChildren<T>(List<T> results)
		{
			GetComponentsInChildren(false, results);
		}

		public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
		{
			results.Clear();
			CollectInChildren(includeInactive, results, false);
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			List<Component> list = new List<Component>();
			CollectInChildren(includeInactive, list, false);
			list.RemoveAll(c => !type.IsInstanceOfType(c));
			return list.ToArray();
		}

		public T GetComponentInParent<T>()
		{
			// This overload and the Type overload below search inactive objects too, whereas
			// Unity's GetComponentInParent skips inactive objects unless asked to include them.
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				T c = t.m_GameObject.GetComponent<T>();
				if (c != null)
				{
					return c;
				}
			}
			return default(T);
		}

		public Component GetComponentInParent(Type type)
		{
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				Component c = t.m_GameObject.GetComponent(type);
				if (c != null)
				{
					return c;
				}
			}
			return null;
		}

		public T[] GetComponentsInParent<T>(bool includeInactive = false)
		{
			List<T> list = new List<T>();
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				if (includeInactive || t.m_GameObject.activeInHierarchy)
				{
					list.AddRange(t.m_GameObject.GetComponents<T>());
				}
			}
			return list.ToArray();
		}

		// ---- messages ----

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool any = false;
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				any |= t.m_GameObject.Deliver(methodName, value);
			}
			if (!any && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool any = false;
			foreach (MonoBehaviour m in GetComponentsInChildren<MonoBehaviour>(false))
			{
				any |= MessageCache.Send(m, methodName, parameter);
			}
			if (!any && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
			}
		}

		bool Deliver(string methodName, object value)
		{
			bool any = false;
			foreach (Component c in m_Components.ToArray())
			{
				if (c is MonoBehaviour m && !m.m_Destroyed)
				{
					any |= MessageCache.Send(m, methodName, value);
				}
			}
			return any;
		}

		// ---- finding ----

		public static GameObject Find(string name)
		{
			if (name == null)
			{
				return null;
			}
			// A path that starts with "/" starts at a root object; any other may start at a child, as in Unity.
			if (name.Contains("/"))
			{
				bool rooted = name.StartsWith("/");
				string path = name.TrimStart('/');
				int slash = path.IndexOf('/');
				string first = slash < 0 ? path : path.Substring(0, slash);
				string rest = slash < 0 ? null : path.Substring(slash + 1);
				foreach (GameObject go in Engine.SceneObjects())
				{
					if ((rooted && go.m_Transform.m_Parent != null) || go.name != first)
					{
						continue;
					}
					Transform t = rest == null ? go.m_Transform : go.m_Transform.Find(rest);
					if (t != null && t.m_GameObject.activeInHierarchy)
					{
						return t.m_GameObject;
					}
				}
				return null;
			}
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (go.name == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectWithTag(tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// There is no tag check, so an undefined tag just yields null here, whereas Unity
			// throws.
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (go.m_Tag == tag && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (go.m_Tag == tag && go.activeInHierarchy)
				{
					list.Add(go);
				}
			}
			return list.ToArray();
		}
	}
}
