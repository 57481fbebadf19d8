// Stand-in of the Unity engine's player loop (Unity has no such public class; this is the part the host drives).
//
// HOST ENTRY:  UnityEngine.Engine.RunFrame()           -- run one frame; call it in a loop.
//              UnityEngine.Engine.RunUntilQuit(int max) -- loop RunFrame until Application.QuitRequested or max frames; returns frames run.
//              UnityEngine.Application.QuitRequested    -- true once Application.Quit() was called (the host stops its loop).
//              UnityEngine.Engine.FrameDuration         -- seconds per frame (default 1/60); the clock is frame-based.
//              UnityEngine.Engine.UseRealTime           -- false (default): deltaTime = FrameDuration every frame;
//                                                          true: deltaTime = the wall-clock time since the last frame.
//              UnityEngine.Engine.SendApplicationPause(bool) / SendApplicationFocus(bool) -- OnApplicationPause/Focus to all scripts.
//              UnityEngine.Engine.Reset()               -- destroy every scene object and restart the clock (tests).
//              UnityEngine.Engine.PersistentCallMade    -- told of each persistent call a UnityEvent makes (its target and
//                                                          method name), just before it runs: a host may print them.
//
// One frame, in Unity's order:
//   1. Time advances (frameCount+1; time += deltaTime, except in the first frame where time stays 0).
//   2. Start for every enabled script on an active object that has not started yet (repeated while Start creates new ones).
//   3. Update on every started, enabled script on an active object; then the animators playing a clip step (Animation.cs).
//   4. Invoke/InvokeRepeating that are due; coroutines waiting on null, WaitForSeconds(+Realtime), WaitForFixedUpdate,
//      WaitUntil/WaitWhile/CustomYieldInstruction, another Coroutine, an AsyncOperation (isDone).
//   5. LateUpdate.
//   6. End of frame: coroutines waiting on WaitForEndOfFrame; then objects passed to Destroy are destroyed
//      (OnDisable, OnDestroy; from then on they compare equal to null).
//   7. If Application.Quit() was called: OnApplicationQuit to all scripts (once).
// Awake and OnEnable run at once when a script is added to (or instantiated as, or activated on) an active object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static float FrameDuration = 1f / 60f;
		public static bool UseRealTime;
		public static Action<Object, string> PersistentCallMade;

		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<Component> s_StartPending = new List<Component>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, double>> s_DestroyQueue = new List<KeyValuePair<Object, double>>();
		static readonly Stopwatch s_Clock = Stopwatch.StartNew();
		static double s_LastWall;
		static bool s_QuitSent;

		sealed class InvokeEntry
		{
			public MonoBehaviour Owner;
			public string Method;
			public double Due;
			public float Repeat;
		}

		// ---------------------------------------------------------------- host entry

		public static void RunFrame()
		{
			AdvanceTime();
			RunStarts();
			RunMessage("Update");
			Animator.StepAll(Time.deltaTime);
			RunInvokes();
			RunCoroutines(false);
			RunMessage("LateUpdate");
			RunCoroutines(true);
			RunDestroys();
			Input.EndFrame();
			if (Application.QuitRequested && !s_QuitSent)
			{
				s_QuitSent = true;
				Broadcast("OnApplicationQuit", null);
				PlayerPrefs.SaveIfLoaded();
			}
		}

		public static int RunUntilQuit(int maxFrames)
		{
			int n = 0;
			while (n < maxFrames && !Application.QuitRequested)
			{
				RunFrame();
				n++;
			}
			return n;
		}

		public static void SendApplicationPause(bool paused)
		{
			Broadcast("OnApplicationPause", paused);
		}

		public static void SendApplicationFocus(bool focus)
		{
			Broadcast("OnApplicationFocus", focus);
		}

		public static void Reset()
		{
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (go.m_Transform.m_Parent == null)
				{
					DestroyNow(go);
				}
			}
			s_Objects.Clear();
			s_StartPending.Clear();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_DestroyQueue.Clear();
			s_QuitSent = false;
			Application.QuitRequested = false;
			Time.Reset();
			Input.ResetInput();
		}

		// ---------------------------------------------------------------- time

		static void AdvanceTime()
		{
			double wall = s_Clock.Elapsed.TotalSeconds;
			double dt = FrameDuration;
			if (UseRealTime && Time.frameCount > 0)
			{
				dt = Math.Min(wall - s_LastWall, Time.maximumDeltaTime);
			}
			s_LastWall = wall;
			Time.Advance(dt);
		}

		// ---------------------------------------------------------------- registry

		internal static void Register(GameObject go)
		{
			s_Objects.Add(go);
		}

		// Puts an asset tree (an instantiated copy) into the scene: registers every object first, then
		// runs Awake/OnEnable on the active ones, parents before children.
		internal static void RegisterTree(GameObject go)
		{
			MarkInScene(go);
			ActivateTree(go);
		}

		static void MarkInScene(GameObject go)
		{
			if (!go.m_InScene)
			{
				go.m_InScene = true;
				s_Objects.Add(go);
			}
			foreach (Transform c in go.m_Transform.m_Children)
			{
				MarkInScene(c.m_GameObject);
			}
		}

		static void ActivateTree(GameObject go)
		{
			if (go.m_Destroyed || !go.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!c.m_Destroyed)
				{
					Activate(c);
				}
			}
			foreach (Transform c in go.m_Transform.m_Children.ToArray())
			{
				ActivateTree(c.m_GameObject);
			}
		}

		internal static GameObject[] SceneObjects()
		{
			return s_Objects.ToArray();
		}

		internal static int RootIndex(GameObject go)
		{
			int i = 0;
			foreach (GameObject o in s_Objects)
			{
				if (o == go)
				{
					return i;
				}
				if (o.m_Transform.m_Parent == null)
				{
					i++;
				}
			}
			return 0;
		}

		internal static void UnloadScene()
		{
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (go.m_Transform.m_Parent == null && !go.m_DontDestroyOnLoad)
				{
					DestroyNow(go);
				}
			}
		}

		// ---------------------------------------------------------------- life cycle

		static bool Live(Component c)
		{
			return !c.m_Destroyed && c.m_GameObject != null && c.m_GameObject.m_InScene && !c.m_GameObject.m_Destroyed;
		}

		internal static void OnComponentAdded(Component c)
		{
			if (Live(c) && c.m_GameObject.activeInHierarchy)
			{
				Activate(c);
			}
		}

		// Awake (once), then OnEnable if enabled; queue Start.
		internal static void Activate(Component c)
		{
			if (!(c is MonoBehaviour))
			{
				c.m_Awoken = true;
				(c as Animator)?.EnterDefaultState();
				return;
			}
			if (!c.m_Awoken)
			{
				c.m_Awoken = true;
				CallMessage(c, "Awake");
			}
			if (c.m_Destroyed || !c.m_GameObject.activeInHierarchy)
			{
				return;
			}
			Behaviour b = (Behaviour)c;
			if (b.m_Enabled && !c.m_OnEnableCalled)
			{
				c.m_OnEnableCalled = true;
				CallMessage(c, "OnEnable");
			}
			if (b.m_Enabled && !c.m_Started && !s_StartPending.Contains(c))
			{
				s_StartPending.Add(c);
			}
		}

		static void Deactivate(Component c)
		{
			if (c.m_OnEnableCalled)
			{
				c.m_OnEnableCalled = false;
				CallMessage(c, "OnDisable");
			}
		}

		internal static void OnBehaviourEnabledChanged(Behaviour b)
		{
			if (!Live(b) || !b.m_Awoken || !b.m_GameObject.activeInHierarchy)
			{
				return;
			}
			if (b.m_Enabled)
			{
				Activate(b);
			}
			else
			{
				Deactivate(b);
			}
		}

		internal static void OnHierarchyActiveChanged(GameObject go, bool active)
		{
			if (!go.m_InScene || go.m_Destroyed)
			{
				return;
			}
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c.m_Destroyed)
				{
					continue;
				}
				if (active)
				{
					Activate(c);
				}
				else
				{
					Deactivate(c);
					if (c is MonoBehaviour m)
					{
						StopCoroutines(m, x => true);
					}
				}
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
			{
				if (child.m_GameObject.m_ActiveSelf)
				{
					OnHierarchyActiveChanged(child.m_GameObject, active);
				}
			}
		}

		static void RunStarts()
		{
			while (s_StartPending.Count > 0)
			{
				Component[] batch = s_StartPending.ToArray();
				s_StartPending.Clear();
				foreach (Component c in batch)
				{
					if (c.m_Started || !Live(c))
					{
						continue;
					}
					if (!((Behaviour)c).isActiveAndEnabled)
					{
						continue;
					}
					c.m_Started = true;
					CallMessage(c, "Start");
				}
			}
		}

		static void RunMessage(string message)
		{
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (go.m_Destroyed || !go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.m_Components.ToArray())
				{
					if (c is MonoBehaviour m && m.m_Started && m.m_Enabled && !m.m_Destroyed && go.activeInHierarchy)
					{
						CallMessage(m, message);
					}
				}
			}
		}

		static void Broadcast(string message, object arg)
		{
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (go.m_Destroyed)
				{
					continue;
				}
				foreach (Component c in go.m_Components.ToArray())
				{
					if (c is MonoBehaviour m && m.m_Awoken && !m.m_Destroyed)
					{
						MessageCache.Send(m, message, arg);
					}
				}
			}
		}

		internal static void CallMessage(Object target, string message)
		{
			MethodInfo mi = MessageCache.FindMethod(target.GetType(), message, 0);
			if (mi == null)
			{
				return;
			}
			MessageCache.Invoke(mi, target, null);
		}

		// ---------------------------------------------------------------- destroy

		internal static void ScheduleDestroy(Object obj, float t)
		{
			obj.m_DestroyPending = true;
			s_DestroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + t));
		}

		static void RunDestroys()
		{
			if (s_DestroyQueue.Count == 0)
			{
				return;
			}
			List<KeyValuePair<Object, double>> due = s_DestroyQueue.FindAll(e => e.Value <= Time.s_Time + 1e-9);
			s_DestroyQueue.RemoveAll(e => e.Value <= Time.s_Time + 1e-9);
			foreach (KeyValuePair<Object, double> e in due)
			{
				DestroyNow(e.Key);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj) || obj.m_Destroying)
			{
				return;
			}
			obj.m_Destroying = true;
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy && go.m_InScene)
				{
					OnHierarchyActiveChanged(go, false);
				}
				DestroyTree(go);
				if (go.m_Transform.m_Parent != null)
				{
					go.m_Transform.m_Parent.m_Children.Remove(go.m_Transform);
				}
			}
			else if (obj is Transform)
			{
				obj.m_Destroying = false;
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			}
			else if (obj is Component c)
			{
				Deactivate(c);
				if (c is MonoBehaviour m)
				{
					StopCoroutines(m, x => true);
					CancelInvoke(m, null);
				}
				if (c.m_Awoken && c is MonoBehaviour)
				{
					CallMessage(c, "OnDestroy");
				}
				c.m_Destroyed = true;
				if (c.m_GameObject != null)
				{
					c.m_GameObject.m_Components.Remove(c);
				}
			}
			else
			{
				if (obj is ScriptableObject)
				{
					CallMessage(obj, "OnDisable");
					CallMessage(obj, "OnDestroy");
				}
				obj.m_Destroyed = true;
			}
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
			{
				DestroyTree(child.m_GameObject);
			}
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c is MonoBehaviour m)
				{
					StopCoroutines(m, x => true);
					CancelInvoke(m, null);
					if (m.m_Awoken && go.m_InScene)
					{
						CallMessage(m, "OnDestroy");
					}
				}
				c.m_Destroyed = true;
			}
			go.m_Destroyed = true;
			s_Objects.Remove(go);
		}

		// ---------------------------------------------------------------- invoke

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			s_Invokes.Add(new InvokeEntry { Owner = owner, Method = method, Due = Time.s_Time + time, Repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			s_Invokes.RemoveAll(e => e.Owner == (object)owner && (method == null || e.Method == method));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return s_Invokes.Exists(e => e.Owner == (object)owner && (method == null || e.Method == method));
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.ToArray())
			{
				if (e.Due > Time.s_Time + 1e-9 || !s_Invokes.Contains(e))
				{
					continue;
				}
				if (Object.IsNull(e.Owner))
				{
					s_Invokes.Remove(e);
					continue;
				}
				if (e.Repeat > 0f)
				{
					e.Due += e.Repeat;
				}
				else
				{
					s_Invokes.Remove(e);
				}
				if (e.Owner.gameObject.activeInHierarchy)
				{
					CallMessage(e.Owner, e.Method);
				}
			}
		}

		// ---------------------------------------------------------------- coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (Object.IsNull(owner) || owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + (owner != null ? owner.name : "") + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(owner, routine, methodName);
			s_Coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (c.m_Owner == (object)owner && match(c))
				{
					c.m_Done = true;
					s_Coroutines.Remove(c);
				}
			}
		}

		// Runs the coroutine until its next wait (or its end).
		static void Advance(Coroutine c)
		{
			c.m_Wait = null;
			while (!c.m_Done)
			{
				if (c.m_Stack.Count == 0)
				{
					c.m_Done = true;
					break;
				}
				IEnumerator top = c.m_Stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					c.m_Done = true;
					break;
				}
				if (c.m_Done)
				{
					break;
				}
				if (!moved)
				{
					c.m_Stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested)
				{
					c.m_Stack.Push(nested);
					continue;
				}
				if (y is Coroutine other && other.m_Done)
				{
					continue;
				}
				c.m_Wait = y;
				c.m_WaitFrame = Time.frameCount;
				if (y is WaitForSeconds ws)
				{
					c.m_WaitUntil = Time.s_Time + ws.m_Seconds;
				}
				return;
			}
			s_Coroutines.Remove(c);
			// Whoever waits on this coroutine goes on at once, as in Unity.
			foreach (Coroutine w in s_Coroutines.ToArray())
			{
				if (!w.m_Done && w.m_Wait == (object)c)
				{
					Advance(w);
				}
			}
		}

		static bool Ready(Coroutine c, bool endOfFrame)
		{
			object w = c.m_Wait;
			if (w is WaitForEndOfFrame)
			{
				return endOfFrame;
			}
			if (endOfFrame)
			{
				return false;
			}
			if (w is Coroutine other)
			{
				return other.m_Done;
			}
			if (w is AsyncOperation op)
			{
				return op.isDone;
			}
			if (Time.frameCount <= c.m_WaitFrame)
			{
				return false;
			}
			if (w is WaitForSeconds)
			{
				return Time.s_Time + 1e-9 >= c.m_WaitUntil;
			}
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			List<Coroutine> ready = new List<Coroutine>();
			foreach (Coroutine c in s_Coroutines)
			{
				if (!c.m_Done && Ready(c, endOfFrame))
				{
					ready.Add(c);
				}
			}
			foreach (Coroutine c in ready)
			{
				if (c.m_Done)
				{
					continue;
				}
				if (Object.IsNull(c.m_Owner) || !c.m_Owner.m_GameObject.activeInHierarchy)
				{
					c.m_Done = true;
					s_Coroutines.Remove(c);
					continue;
				}
				Advance(c);
			}
		}
	}

	// Finds message methods by name on a type and its bases (private ones too), as Unity does.
	internal static class MessageCache
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> s_Cache = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name, int paramCount)
		{
			var key = (type, name, paramCount);
			if (s_Cache.TryGetValue(key, out MethodInfo found))
			{
				return found;
			}
			found = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length == paramCount && !m.IsGenericMethodDefinition)
					{
						found = m;
						break;
					}
				}
				if (found != null)
				{
					break;
				}
			}
			s_Cache[key] = found;
			return found;
		}

		// SendMessage: the method with one parameter gets the value, a method without parameters is called too.
		internal static bool Send(Object target, string name, object value)
		{
			MethodInfo m = FindMethod(target.GetType(), name, 1);
			if (m != null)
			{
				Invoke(m, target, new object[] { value });
				return true;
			}
			m = FindMethod(target.GetType(), name, 0);
			if (m != null)
			{
				Invoke(m, target, null);
				return true;
			}
			return false;
		}

		internal static object Invoke(MethodInfo m, object target, object[] args)
		{
			try
			{
				object r = m.Invoke(target, args);
				if (r is IEnumerator e && target is MonoBehaviour mb && (m.Name == "Start" || m.Name == "OnEnable" || m.Name == "Awake"))
				{
					// Unity runs an IEnumerator Start/Awake/OnEnable as a coroutine.
					if (mb.gameObject.activeInHierarchy)
					{
						mb.StartCoroutine(e);
					}
				}
				return r;
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (ArgumentException e)
			{
				Debug.LogException(e);
			}
			return null;
		}
	}
}
