/*
 * Runs a handler coroutine for each queued request on a shared runner, keeping at most
 * ParallelCount handlers active at once. Enqueue adds a request unless that same request is
 * already waiting, then calls StartNext. StartNext starts one waiting request if a slot is free,
 * or fires OnQueueEmptied once nothing is waiting or running. Each DoProcess keeps its request in
 * mRunning while the handler runs and calls StartNext when it ends, so every finished request
 * pulls in the next one.
 */
namespace RENNOTIA.Client
{
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.Events;

	public class SGAsyncActionQueue<T>
	{
		public delegate IEnumerator ActionHandler (T request);

		public SGAsyncActionQueue(ISGMonoBehaviour runner, ActionHandler handler)
		{
			mRunner = runner;
			mHandler = handler;

			OnQueueEmptied = new UnityEvent();
		}

		public SGAsyncActionQueue(ISGMonoBehaviour runner, ActionHandler handler, int parallelCount) : this(runner, handler)
		{
			mRunner = runner;
			ParallelCount = parallelCount;

			OnQueueEmptied = new UnityEvent();
		}

		#region Public properties

		public int ParallelCount
		{
			get
			{
				return mParallelCount;
			}
			set
			{
				// Clamped to at least 1, so 0 or -3 becomes 1 and StartNext always has a slot.
				mParallelCount = Mathf.Max(1, value);
			}
		}

		private ISGMonoBehaviour mRunner;
		private ActionHandler mHandler;

		public bool Complete
		{
			get { return mQueue.Count == 0; }
		}

		public int Count
		{
			get { return mQueue.Count; }
		}

		public bool IsRunning
		{
			get { return this.mRunning.Count > 0; }
		}

		public IEnumerable<T> Running
		{
			get { return this.mRunning; }
		}

		public UnityEvent OnQueueEmptied
		{
			get; private set;
		}

		#endregion

		#region Private or protected members

		private Queue<T> mQueue = new Queue<T>();
		private List<T> mRunning = new List<T>();
		private int mParallelCount = 1;

		#endregion

		#region Public methods

		public void Enqueue(T request)
		{
			// Only waiting requests are checked, so a request that is running can be queued again.
			if (!mQueue.Contains(request))
			{
				mQueue.Enqueue(request);
			}
			
			StartNext();
		}

		#endregion

		#region Private or protected methods

		private void StartNext()
		{
			if (mRunning.Count >= ParallelCount)
				return;

			if (mQueue.Count > 0)
			{
				T req = mQueue.Dequeue();
				mRunner.StartCoroutine(DoProcess(req));
			}
			else if (mRunning.Count == 0)
			{
				OnQueueEmptied.Invoke();
			}
		}

		private IEnumerator DoProcess(T request)
		{
			mRunning.Add(request);
			yield return mRunner.StartCoroutine(mHandler(request));
			mRunning.Remove(request);
				
			StartNext();
		}

		#endregion
	}
}
