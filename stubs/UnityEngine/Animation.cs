// Stand-in of the Unity engine: Animator and its controller and state info. Parameters and the state asked to play are kept;
// nothing is drawn or moved. What the code depends on is played: a clip of the animator's controller
// (runtimeAnimatorController.animationClips) whose name is that of a trigger set (SetTrigger, the trigger is then taken)
// or of a state asked to play (Play, CrossFade) plays once, its time running with the frames times the animator's speed
// (the engine steps the animators after Update), and each of its events, when its time is reached, calls its function on
// the scripts of the animator's object as Unity's animation events do: with the event's parameter as the method takes
// it (float, int, an enum from intParameter, string, object or the AnimationEvent itself), or none. A prefab gives the
// controller inline:
//   "runtimeAnimatorController": { "animationClips": [ { "name": "Popup_Enter", "length": 0.5, "events": [
//       { "time": 0, "functionName": "SetAnimationEvent", "intParameter": 0 } ] } ] }
// A controller's "defaultState" (its layer's default state, which Unity's editor keeps) names the state the animator
// enters, and whose clip plays, each time it is enabled.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
		public string defaultState { get; set; }
	}

	public class AnimationClip : Object
	{
		public float length { get; set; }
		public float frameRate { get; set; } = 60f;
		public WrapMode wrapMode { get; set; }
		public bool legacy { get; set; }
		public AnimationEvent[] events { get; set; } = new AnimationEvent[0];
	}

	public sealed class AnimationEvent
	{
		public string functionName { get; set; }
		public string stringParameter { get; set; }
		public float floatParameter { get; set; }
		public int intParameter { get; set; }
		public Object objectReferenceParameter { get; set; }
		public float time { get; set; }
	}

	public struct AnimatorStateInfo
	{
		internal int m_FullPath;
		internal int m_Name;
		internal float m_NormalizedTime;
		internal float m_Length;

		public int fullPathHash { get { return m_FullPath; } }
		public int shortNameHash { get { return m_Name; } }
		public int nameHash { get { return m_FullPath; } }
		public float normalizedTime { get { return m_NormalizedTime; } }
		public float length { get { return m_Length; } }
		public float speed { get { return 1f; } }
		public bool loop { get { return false; } }

		public bool IsName(string name)
		{
			int hash = Animator.StringToHash(name);
			return hash == m_FullPath || hash == m_Name;
		}
	}

	public enum AnimatorControllerParameterType
	{
		Float = 1,
		Int = 3,
		Bool = 4,
		Trigger = 9
	}

	public class AnimatorControllerParameter
	{
		public string name { get; set; }
		public int nameHash { get { return Animator.StringToHash(name); } }
		public AnimatorControllerParameterType type { get; set; }
		public float defaultFloat { get; set; }
		public int defaultInt { get; set; }
		public bool defaultBool { get; set; }
	}

	public enum AnimatorUpdateMode
	{
		Normal = 0,
		AnimatePhysics = 1,
		UnscaledTime = 2
	}

	public enum AnimatorCullingMode
	{
		AlwaysAnimate = 0,
		CullUpdateTransforms = 1,
		CullCompletely = 2
	}

	public class Animator : Behaviour
	{
		private readonly Dictionary<int, float> m_Floats = new Dictionary<int, float>();
		private readonly Dictionary<int, int> m_Ints = new Dictionary<int, int>();
		private readonly Dictionary<int, bool> m_Bools = new Dictionary<int, bool>();
		private readonly HashSet<int> m_Triggers = new HashSet<int>();
		private readonly Dictionary<int, int> m_States = new Dictionary<int, int>();
		private readonly Dictionary<int, float> m_LayerWeights = new Dictionary<int, float>();

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public float speed { get; set; } = 1f;
		public bool applyRootMotion { get; set; }
		public AnimatorUpdateMode updateMode { get; set; }
		public AnimatorCullingMode cullingMode { get; set; }
		public bool keepAnimatorControllerStateOnDisable { get; set; }
		public bool isInitialized { get { return runtimeAnimatorController != null; } }
		public int layerCount { get { return 1; } }
		public bool hasBoundPlayables { get { return false; } }
		public AnimatorControllerParameter[] parameters { get { return new AnimatorControllerParameter[0]; } }
		public int parameterCount { get { return 0; } }

		// Unity hashes state and parameter names with CRC32.
		public static int StringToHash(string name)
		{
			uint crc = 0xFFFFFFFFu;
			foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name ?? string.Empty))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
			}
			return (int)~crc;
		}

		public void SetFloat(string name, float value) { m_Floats[StringToHash(name)] = value; }
		public void SetFloat(int id, float value) { m_Floats[id] = value; }
		public void SetFloat(string name, float value, float dampTime, float deltaTime) { m_Floats[StringToHash(name)] = value; }
		public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
		public float GetFloat(int id) { float v; return m_Floats.TryGetValue(id, out v) ? v : 0f; }
		public void SetInteger(string name, int value) { m_Ints[StringToHash(name)] = value; }
		public void SetInteger(int id, int value) { m_Ints[id] = value; }
		public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
		public int GetInteger(int id) { int v; return m_Ints.TryGetValue(id, out v) ? v : 0; }
		public void SetBool(string name, bool value) { m_Bools[StringToHash(name)] = value; }
		public void SetBool(int id, bool value) { m_Bools[id] = value; }
		public bool GetBool(string name) { return GetBool(StringToHash(name)); }
		public bool GetBool(int id) { bool v; return m_Bools.TryGetValue(id, out v) && v; }
		public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }
		public void SetTrigger(int id)
		{
			m_Triggers.Add(id);
			if (PlayClip(id))
			{
				m_Triggers.Remove(id);
			}
		}
		public void ResetTrigger(string name) { m_Triggers.Remove(StringToHash(name)); }
		public void ResetTrigger(int id) { m_Triggers.Remove(id); }

		// Whether a trigger is set and not yet reset (nothing consumes triggers here).
		public bool IsTriggerSet(string name) { return m_Triggers.Contains(StringToHash(name)); }

		public void Play(string stateName) { Play(StringToHash(stateName), -1, 0f); }
		public void Play(string stateName, int layer) { Play(StringToHash(stateName), layer, 0f); }
		public void Play(string stateName, int layer, float normalizedTime) { Play(StringToHash(stateName), layer, normalizedTime); }
		public void Play(int stateNameHash) { Play(stateNameHash, -1, 0f); }
		public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, 0f); }

		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			m_States[Math.Max(0, layer)] = stateNameHash;
			PlayClip(stateNameHash);
		}

		public void CrossFade(string stateName, float normalizedTransitionDuration) { Play(stateName); }
		public void CrossFade(string stateName, float normalizedTransitionDuration, int layer) { Play(stateName, layer); }
		public void CrossFade(int stateHashName, float normalizedTransitionDuration) { Play(stateHashName); }
		public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration) { Play(stateName); }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			int state;
			m_States.TryGetValue(layerIndex, out state);
			AnimatorStateInfo info = new AnimatorStateInfo();
			info.m_FullPath = state;
			info.m_Name = state;
			info.m_NormalizedTime = 1f;
			return info;
		}

		public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
		public bool IsInTransition(int layerIndex) { return false; }
		public bool HasState(int layerIndex, int stateID) { return true; }
		public int GetLayerIndex(string layerName) { return 0; }
		public string GetLayerName(int layerIndex) { return "Base Layer"; }
		public float GetLayerWeight(int layerIndex) { float w; return m_LayerWeights.TryGetValue(layerIndex, out w) ? w : (layerIndex == 0 ? 1f : 0f); }
		public void SetLayerWeight(int layerIndex, float weight) { m_LayerWeights[layerIndex] = weight; }

		public void Rebind()
		{
			m_Floats.Clear();
			m_Ints.Clear();
			m_Bools.Clear();
			m_Triggers.Clear();
			m_States.Clear();
		}

		public void Update(float deltaTime) { }

		// ---- clips played for their events (see the top of this file)

		// The animator is enabled: it enters its controller's default state.
		internal void EnterDefaultState()
		{
			if (runtimeAnimatorController != null && !string.IsNullOrEmpty(runtimeAnimatorController.defaultState))
			{
				Play(runtimeAnimatorController.defaultState);
			}
		}

		static readonly List<Animator> s_Playing = new List<Animator>();
		AnimationClip m_Clip;
		float m_ClipTime;
		int m_NextEvent;

		// Starts the controller's clip of that name on an active animator; false when there is none.
		bool PlayClip(int nameHash)
		{
			if (runtimeAnimatorController == null || !isActiveAndEnabled)
			{
				return false;
			}
			foreach (AnimationClip clip in runtimeAnimatorController.animationClips)
			{
				if (clip != null && StringToHash(clip.name) == nameHash)
				{
					m_Clip = clip;
					m_ClipTime = 0f;
					m_NextEvent = 0;
					if (!s_Playing.Contains(this))
					{
						s_Playing.Add(this);
					}
					return true;
				}
			}
			return false;
		}

		// One frame of every playing animator on an active object: its clip's time moves on and the events reached are sent.
		internal static void StepAll(float deltaTime)
		{
			foreach (Animator a in s_Playing.ToArray())
			{
				if (a.m_Destroyed || a.m_Clip == null)
				{
					s_Playing.Remove(a);
				}
				else if (a.isActiveAndEnabled)
				{
					a.Step(deltaTime);
				}
			}
		}

		void Step(float deltaTime)
		{
			AnimationClip clip = m_Clip;
			m_ClipTime += deltaTime * speed;
			AnimationEvent[] events = clip.events ?? new AnimationEvent[0];
			while (m_NextEvent < events.Length && events[m_NextEvent].time <= m_ClipTime)
			{
				SendEvent(events[m_NextEvent++]);
				if (m_Clip != clip || !isActiveAndEnabled)
				{
					// The event started another clip, or turned the animator off.
					return;
				}
			}
			if (m_ClipTime >= clip.length && m_NextEvent >= events.Length)
			{
				m_Clip = null;
				s_Playing.Remove(this);
			}
		}

		void SendEvent(AnimationEvent e)
		{
			foreach (Component c in gameObject.GetComponents<MonoBehaviour>())
			{
				MethodInfo m = MessageCache.FindMethod(c.GetType(), e.functionName, 1);
				if (m != null)
				{
					Type p = m.GetParameters()[0].ParameterType;
					object arg = p == typeof(float) ? e.floatParameter : p == typeof(int) ? e.intParameter : p.IsEnum ? Enum.ToObject(p, e.intParameter)
						: p == typeof(string) ? e.stringParameter : p == typeof(AnimationEvent) ? e : (object)e.objectReferenceParameter;
					MessageCache.Invoke(m, c, new[] { arg });
					continue;
				}
				m = MessageCache.FindMethod(c.GetType(), e.functionName, 0);
				if (m != null)
				{
					MessageCache.Invoke(m, c, null);
				}
			}
		}
	}
}
