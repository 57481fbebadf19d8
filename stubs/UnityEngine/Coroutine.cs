// Stand-in of the Unity engine: coroutine handles and the things a coroutine can yield. The frame loop
// (Engine.RunFrame) resumes a coroutine when what it yielded is satisfied.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour m_Owner;
		internal readonly IEnumerator m_Root;
		internal readonly string m_MethodName;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal object m_Wait;
		internal int m_WaitFrame;
		internal double m_WaitUntil;
		internal bool m_Done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			m_Owner = owner;
			m_Root = routine;
			m_MethodName = methodName;
			m_Stack.Push(routine);
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	// Yielded as an IEnumerator: the coroutine waits while keepWaiting is true, checked once a frame.
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current
		{
			get { return null; }
		}

		public bool MoveNext()
		{
			return keepWaiting;
		}

		public virtual void Reset()
		{
		}
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;

		public WaitUntil(Func<bool> predicate)
		{
			m_Predicate = predicate;
		}

		public override bool keepWaiting
		{
			get { return !m_Predicate(); }
		}
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;

		public WaitWhile(Func<bool> predicate)
		{
			m_Predicate = predicate;
		}

		public override bool keepWaiting
		{
			get { return m_Predicate(); }
		}
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		double m_Until = -1;

		public WaitForSecondsRealtime(float time)
		{
			waitTime = time;
		}

		public float waitTime { get; set; }

		public override bool keepWaiting
		{
			get
			{
				if (m_Until < 0)
				{
					m_Until = Time.s_Unscaled + waitTime;
				}
				if (Time.s_Unscaled + 1e-9 < m_Until)
				{
					return true;
				}
				m_Until = -1;
				return false;
			}
		}

		public override void Reset()
		{
			m_Until = -1;
		}
	}

	// An operation that finishes later; a coroutine that yields it resumes once isDone is true.
	// Subclasses (ResourceRequest, AssetBundleRequest, UnityWebRequestAsyncOperation …) either call
	// SetDone() when finished or override isDone/progress.
	public class AsyncOperation : YieldInstruction
	{
		bool m_Done;
		float m_Progress;
		Action<AsyncOperation> m_Completed;

		public virtual bool isDone
		{
			get { return m_Done; }
		}

		public virtual float progress
		{
			get { return m_Done ? 1f : m_Progress; }
		}

		public int priority { get; set; }

		public bool allowSceneActivation { get; set; } = true;

		public event Action<AsyncOperation> completed
		{
			add
			{
				if (isDone)
				{
					value(this);
				}
				else
				{
					m_Completed += value;
				}
			}
			remove
			{
				m_Completed -= value;
			}
		}

		protected internal void SetProgress(float value)
		{
			m_Progress = value;
		}

		protected internal void SetDone()
		{
			if (m_Done)
			{
				return;
			}
			m_Done = true;
			m_Progress = 1f;
			Action<AsyncOperation> c = m_Completed;
			m_Completed = null;
			c?.Invoke(this);
		}
	}
}
