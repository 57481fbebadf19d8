// Stand-in of the Unity engine: MonoBehaviour, the base of scripts. Message methods (Awake, OnEnable, Start,
// Update, LateUpdate, OnDisable, OnDestroy, OnApplicationPause/Focus/Quit) are found by reflection, private
// ones too, and called by Engine.RunFrame in Unity's order. Coroutines and Invoke are run by the frame loop.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// This stub only stores the value, whereas in Unity setting it to false skips the
		/// GUILayout pass before OnGUI.
		/// </summary>
		public bool useGUILayout { get; set; } = true;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null)
			{
				throw new NullReferenceException("routine is null");
			}
			return Engine.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = MessageCache.FindMethod(GetType(), methodName, value != null ? 1 : 0);
			if (m == null && value == null)
			{
				m = MessageCache.FindMethod(GetType(), methodName, 1);
			}
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			object[] args = m.GetParameters().Length == 1 ? new object[] { value } : null;
			IEnumerator routine = (IEnumerator)m.Invoke(this, args);
			return Engine.StartCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Engine.StopCoroutines(this, c => c.m_Root == routine);
		}

		public void StopCoroutine(Coroutine routine)
		{
			Engine.StopCoroutines(this, c => c == routine);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.StopCoroutines(this, c => c.m_MethodName == methodName);
		}

		public void StopAllCoroutines()
		{
			Engine.StopCoroutines(this, c => true);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.AddInvoke(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke()
		{
			Engine.CancelInvoke(this, null);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.CancelInvoke(this, methodName);
		}

		public bool IsInvoking()
		{
			return Engine.IsInvoking(this, null);
		}

		public bool IsInvoking(string methodName)
		{
			return Engine.IsInvoking(this, methodName);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
