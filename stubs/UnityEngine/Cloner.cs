// Stand-in of the Unity engine: what Object.Instantiate does. A GameObject (or a component's GameObject) is copied
// with its whole child tree: name ("(Clone)" added to the root), tag, layer, active state, transform values and
// every component. A script's fields are copied as Unity serializes them: public or [SerializeField] fields
// (not static, readonly or [NonSerialized]) of serializable types (primitives, enums, strings, Unity objects,
// Unity structs, [Serializable] classes and structs, arrays and List<T> of those), deep-copied; engine components
// (types of this assembly) have all their fields copied except delegates. A reference to an object or component
// inside the copied tree points to its copy; other references are kept. Other objects (ScriptableObject,
// TextAsset, art) are copied field by field. Awake/OnEnable then run on the active copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
		{
			if (Object.IsNull(original))
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			if (original is GameObject go)
			{
				return CloneTree(go, parent, worldPositionStays, null);
			}
			if (original is Component c)
			{
				Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
				CloneTree(c.m_GameObject, parent, worldPositionStays, map);
				return (Object)map[c];
			}
			Object copy = original.CloneShallow();
			copy.name = original.name + "(Clone)";
			Dictionary<object, object> none = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			CopyFields(original, copy, none, 0);
			if (copy is ScriptableObject)
			{
				Engine.CallMessage(copy, "Awake");
				Engine.CallMessage(copy, "OnEnable");
			}
			return copy;
		}

		internal static void Place(Object copy, Vector3 position, Quaternion rotation)
		{
			Transform t = copy is GameObject g ? g.transform : (copy as Component)?.transform;
			if (t != null)
			{
				t.position = position;
				t.rotation = rotation;
			}
		}

		static GameObject CloneTree(GameObject original, Transform parent, bool worldPositionStays, Dictionary<object, object> map)
		{
			if (map == null)
			{
				map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			}
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject copy = CopyObject(original, map, pairs);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Component, Component> p in pairs)
			{
				CopyFields(p.Key, p.Value, map, 0);
			}
			Transform ot = original.m_Transform;
			Transform ct = copy.m_Transform;
			if (parent != null && !parent.m_Destroyed)
			{
				ct.m_Parent = parent;
				parent.m_Children.Add(ct);
				if (worldPositionStays)
				{
					ct.position = ot.position;
					ct.rotation = ot.rotation;
				}
			}
			else if (ot.m_Parent != null)
			{
				ct.m_LocalPosition = ot.position;
				ct.m_LocalRotation = ot.rotation;
				ct.m_LocalScale = ot.lossyScale;
			}
			Engine.RegisterTree(copy);
			return copy;
		}

		static GameObject CopyObject(GameObject original, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject copy = new GameObject(original.name, false);
			map[original] = copy;
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.m_ActiveSelf = original.m_ActiveSelf;
			if (original.m_Transform is RectTransform)
			{
				copy.ReplaceTransform(new RectTransform());
			}
			Transform ot = original.m_Transform;
			Transform ct = copy.m_Transform;
			ot.CopyTo(ct);
			ct.m_Parent = null;
			ct.m_Children.Clear();
			map[ot] = ct;
			foreach (Component oc in original.m_Components)
			{
				if (oc is Transform || oc.m_Destroyed)
				{
					continue;
				}
				Component cc = (Component)Activator.CreateInstance(oc.GetType(), true);
				cc.m_GameObject = copy;
				if (oc is Behaviour ob)
				{
					((Behaviour)cc).m_Enabled = ob.m_Enabled;
				}
				copy.m_Components.Add(cc);
				map[oc] = cc;
				pairs.Add(new KeyValuePair<Component, Component>(oc, cc));
			}
			foreach (Transform child in ot.m_Children)
			{
				GameObject cg = CopyObject(child.m_GameObject, map, pairs);
				cg.m_Transform.m_Parent = ct;
				ct.m_Children.Add(cg.m_Transform);
			}
			return copy;
		}

		static bool IsEngineType(Type t)
		{
			return t.Assembly == typeof(Object).Assembly;
		}

		static bool IsCoreBase(Type t)
		{
			return t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object)
				|| t == typeof(ScriptableObject) || t == typeof(object) || t == typeof(ValueType);
		}

		// Copies the fields of one object into another of the same type (declared below the engine's core classes).
		internal static void CopyFields(object from, object to, Dictionary<object, object> map, int depth)
		{
			for (Type t = from.GetType(); t != null && !IsCoreBase(t); t = t.BaseType)
			{
				bool engine = IsEngineType(t);
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (!(engine ? IsEngineField(f) : IsSerializedField(f)))
					{
						continue;
					}
					f.SetValue(to, CopyValue(f.GetValue(from), map, depth + 1, engine));
				}
			}
		}

		static bool IsEngineField(FieldInfo f)
		{
			return !f.IsLiteral && !typeof(Delegate).IsAssignableFrom(f.FieldType);
		}

		internal static bool IsSerializedField(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized)
			{
				return false;
			}
			if (!f.IsPublic && !HasAttribute(f, "SerializeField") && !HasAttribute(f, "SerializeReference"))
			{
				return false;
			}
			return IsSerializableType(f.FieldType, 0);
		}

		/// <summary>
		/// Matches by short type name only, so an attribute of that name from any namespace marks a
		/// field; Unity honours only its own SerializeField and SerializeReference.
		/// </summary>
		static bool HasAttribute(FieldInfo f, string name)
		{
			foreach (object a in f.GetCustomAttributes(false))
			{
				if (a.GetType().Name == name || a.GetType().Name == name + "Attribute")
				{
					return true;
				}
			}
			return false;
		}

		internal static bool IsSerializableType(Type t, int depth)
		{
			if (depth > 2)
			{
				return false;
			}
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
			{
				return true;
			}
			// Interfaces and abstract types are refused even on a [SerializeReference] field, so
			// such fields are not copied; Unity serializes them and keeps the concrete type of the
			// instance they hold.
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsPointer)
			{
				return false;
			}
			if (t.IsArray)
			{
				return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType(), depth + 1);
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				return IsSerializableType(t.GetGenericArguments()[0], depth + 1);
			}
			if (IsEngineType(t))
			{
				return true;
			}
			if (t.IsGenericType && t.Namespace != null && t.Namespace.StartsWith("System"))
			{
				return false;
			}
			return t.IsSerializable && !(t.Namespace != null && t.Namespace.StartsWith("System"));
		}

		static object CopyValue(object value, Dictionary<object, object> map, int depth, bool engine)
		{
			if (value == null)
			{
				return null;
			}
			if (value is Object o)
			{
				return map.TryGetValue(o, out object mapped) ? mapped : o;
			}
			Type t = value.GetType();
			if (t.IsPrimitive || t.IsEnum || value is string || value is decimal || typeof(Delegate).IsAssignableFrom(t) || value is Type)
			{
				return value;
			}
			if (depth > 10)
			{
				return engine ? value : null;
			}
			if (value is Array a)
			{
				if (a.Rank != 1)
				{
					return a.Clone();
				}
				Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					copy.SetValue(CopyValue(a.GetValue(i), map, depth + 1, engine), i);
				}
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)value)
				{
					if (item is Delegate)
					{
						continue;
					}
					list.Add(CopyValue(item, map, depth + 1, engine));
				}
				return list;
			}
			if (t.Namespace != null && t.Namespace.StartsWith("System"))
			{
				return value;
			}
			if (t.IsValueType && IsEngineType(t))
			{
				return value;
			}
			object clone;
			try
			{
				clone = Activator.CreateInstance(t, true);
			}
			catch (MissingMethodException)
			{
				clone = RuntimeHelpers.GetUninitializedObject(t);
			}
			CopyFields(value, clone, map, depth);
			return clone;
		}
	}

	// Finds a type by full name (or, failing that, by short name) in the loaded assemblies.
	internal static class TypeFinder
	{
		static readonly Dictionary<string, Type> s_Cache = new Dictionary<string, Type>();

		internal static Type Find(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}
			if (s_Cache.TryGetValue(name, out Type found) && found != null)
			{
				return found;
			}
			found = Type.GetType(name, false);
			LoadReferencedAssemblies();
			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
			if (found == null)
			{
				foreach (Assembly asm in assemblies)
				{
					found = asm.GetType(name, false);
					if (found != null)
					{
						break;
					}
				}
			}
			if (found == null)
			{
				foreach (Assembly asm in assemblies)
				{
					Type[] types;
					try
					{
						types = asm.GetTypes();
					}
					catch (ReflectionTypeLoadException e)
					{
						types = Array.FindAll(e.Types, x => x != null);
					}
					foreach (Type t in types)
					{
						if (t.Name == name)
						{
							found = t;
							break;
						}
					}
					if (found != null)
					{
						break;
					}
				}
			}
			s_Cache[name] = found;
			return found;
		}

		// A scene or prefab may name a type of an assembly the program references but has not loaded yet.
		static void LoadReferencedAssemblies()
		{
			HashSet<string> loaded = new HashSet<string>();
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				loaded.Add(asm.GetName().Name);
			}
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (asm.IsDynamic)
				{
					continue;
				}
				foreach (AssemblyName r in asm.GetReferencedAssemblies())
				{
					if (loaded.Add(r.Name))
					{
						try
						{
							Assembly.Load(r);
						}
						catch (Exception)
						{
						}
					}
				}
			}
		}
	}
}
