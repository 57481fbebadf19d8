// Stand-in of the Unity engine: UnityEngine.Events (UnityAction delegates and UnityEvent lists that really call their listeners).
// An event's persistent calls (saved with a prefab: target, method, optional argument; written as the top of
// Resources.cs says) run first, then the listeners added at run time, as in Unity. Instantiate copies the persistent
// calls (pointed at the copy's own objects), not the run-time listeners.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
	public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

	// One persistent call: a method of Target called with the event's own arguments, or with none, or (HasArgument)
	// with the one argument saved (a number, string, bool or Object).
	[Serializable]
	internal sealed class PersistentCall
	{
		internal Object Target;
		internal string MethodName;
		internal object Argument;
		internal bool HasArgument;

		internal void Invoke(object[] args)
		{
			if (Object.IsNull(Target))
			{
				return;
			}
			MethodInfo method = HasArgument ? Find(p => p.Length == 1) : (Find(p => Fits(p, args)) ?? Find(p => p.Length == 0));
			if (method == null)
			{
				Debug.LogWarning("UnityEvent: " + Target.GetType().FullName + " has no method " + MethodName + " that this call fits");
				return;
			}
			if (Engine.PersistentCallMade != null)
			{
				Engine.PersistentCallMade(Target, method.DeclaringType.Name + "." + MethodName);
			}
			object[] values = HasArgument ? new[] { ArgumentAs(method.GetParameters()[0].ParameterType) } : (method.GetParameters().Length == 0 ? null : args);
			try
			{
				method.Invoke(Target, values);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		MethodInfo Find(Func<ParameterInfo[], bool> fits)
		{
			for (Type t = Target.GetType(); t != null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == MethodName && fits(m.GetParameters()))
					{
						return m;
					}
				}
			}
			return null;
		}

		static bool Fits(ParameterInfo[] ps, object[] args)
		{
			if (args.Length == 0 || ps.Length != args.Length)
			{
				return false;
			}
			for (int i = 0; i < ps.Length; i++)
			{
				if (args[i] == null ? ps[i].ParameterType.IsValueType : !ps[i].ParameterType.IsInstanceOfType(args[i]))
				{
					return false;
				}
			}
			return true;
		}

		object ArgumentAs(Type type)
		{
			if (Argument == null || type.IsInstanceOfType(Argument))
			{
				return Argument;
			}
			if (type.IsEnum)
			{
				return Argument is string name ? Enum.Parse(type, name, true) : Enum.ToObject(type, Convert.ToInt64(Argument, CultureInfo.InvariantCulture));
			}
			return Convert.ChangeType(Argument, type, CultureInfo.InvariantCulture);
		}
	}

	[Serializable]
	public abstract class UnityEventBase
	{
		private readonly List<Delegate> m_Calls = new List<Delegate>();
		private readonly List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

		internal void AddPersistentCall(Object target, string methodName, object argument, bool hasArgument)
		{
			m_PersistentCalls.Add(new PersistentCall { Target = target, MethodName = methodName, Argument = argument, HasArgument = hasArgument });
		}

		protected void InvokePersistent(params object[] args)
		{
			foreach (PersistentCall call in m_PersistentCalls.ToArray())
			{
				call.Invoke(args);
			}
		}

		protected void AddCall(Delegate call)
		{
			if (call != null) m_Calls.Add(call);
		}

		protected void RemoveCall(Delegate call)
		{
			// Every registration of the same target and method goes, as in Unity.
			m_Calls.RemoveAll(d => d.Equals(call));
		}

		// A copy, so a listener may add or remove listeners while the event runs.
		protected Delegate[] Calls() { return m_Calls.ToArray(); }

		public void RemoveAllListeners() { m_Calls.Clear(); }

		public int GetPersistentEventCount() { return m_PersistentCalls.Count; }

		internal int ListenerCount { get { return m_Calls.Count; } }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { AddCall(call); }
		public void RemoveListener(UnityAction call) { RemoveCall(call); }

		public void Invoke()
		{
			InvokePersistent();
			foreach (Delegate d in Calls()) ((UnityAction)d)();
		}
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { AddCall(call); }
		public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }

		public void Invoke(T0 arg0)
		{
			InvokePersistent(arg0);
			foreach (Delegate d in Calls()) ((UnityAction<T0>)d)(arg0);
		}
	}

	[Serializable]
	public class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1> call) { AddCall(call); }
		public void RemoveListener(UnityAction<T0, T1> call) { RemoveCall(call); }

		public void Invoke(T0 arg0, T1 arg1)
		{
			InvokePersistent(arg0, arg1);
			foreach (Delegate d in Calls()) ((UnityAction<T0, T1>)d)(arg0, arg1);
		}
	}

	[Serializable]
	public class UnityEvent<T0, T1, T2> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1, T2> call) { AddCall(call); }
		public void RemoveListener(UnityAction<T0, T1, T2> call) { RemoveCall(call); }

		public void Invoke(T0 arg0, T1 arg1, T2 arg2)
		{
			InvokePersistent(arg0, arg1, arg2);
			foreach (Delegate d in Calls()) ((UnityAction<T0, T1, T2>)d)(arg0, arg1, arg2);
		}
	}
}
