// Stand-in of the Unity engine: UnityEngine.Events (UnityAction delegates and UnityEvent lists that really call their listeners).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
	public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

	[Serializable]
	public abstract class UnityEventBase
	{
		private readonly List<Delegate> m_Calls = new List<Delegate>();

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

		public int GetPersistentEventCount() { return 0; }

		internal int ListenerCount { get { return m_Calls.Count; } }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { AddCall(call); }
		public void RemoveListener(UnityAction call) { RemoveCall(call); }

		public void Invoke()
		{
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
			foreach (Delegate d in Calls()) ((UnityAction<T0, T1, T2>)d)(arg0, arg1, arg2);
		}
	}
}
