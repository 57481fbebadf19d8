/*
 * Plain C# counterpart of SGAsyncRequest for requests that are not Unity assets. The constructor
 * sets the initial state, creates the events and adds listeners, so invoking those events updates
 * Progress, Exception and IsDone. Subclasses do the work and report through the events, while
 * Reset, Cancel and Skip change the flags directly.
 */
namespace RENNOTIA.Client
{
	using UnityEngine;
	using UnityEngine.Events;
	using System;

	public abstract class SGAsyncRequestObject : ISGAsyncRequest
	{
		/// <summary>
		/// Chains to the weighted constructor with 0.
		/// </summary>
		protected SGAsyncRequestObject() : this(0)
		{
		}

		protected SGAsyncRequestObject(int weight)
		{
			this.Progress = 0.0f;
			this.Exception = null;
			this.IsDone = false;
			this.HasBeenCancelled = false;
			this.HasBeenSkipped = false;
			
			this.OnStarted = new UnityEvent();
			this.OnProgress = new ProgressEvent();
			this.OnComplete = new UnityEvent();
			this.OnException = new ErrorEvent();
			
			// Starting puts Progress back to 0 but leaves the cancelled, skipped and exception
			// state as it was.
			this.OnStarted.AddListener(() =>
			                       {
				this.Progress = 0.0f;
				this.IsDone = false;
			});
			
			this.OnProgress.AddListener((float progress) => 
			                       {
				this.Progress = progress;
			});
			
			this.OnException.AddListener((Exception ex) => 
			                        {
				// An exception also counts as done, so waiters stop waiting; callers tell failure
				// from success by a non-null Exception.
				this.Exception = ex;
				this.IsDone = true;
			});
			
			this.OnComplete.AddListener(() => 
			                       {
				this.Progress = 1.0f;
				this.IsDone = true;
			});
		}

		#region ISGAsyncRequest interface
		public virtual float Progress { get; protected set; }
		
		public virtual Exception Exception { get; protected set; }
		
		public virtual bool IsDone { get; protected set; }

		public virtual bool HasBeenCancelled { get; protected set; }

		public virtual bool HasBeenSkipped { get; protected set; }

		public UnityEvent OnStarted { get; private set; }

		public UnityEvent<float> OnProgress { get; private set; }

		public UnityEvent OnComplete { get; private set; }

		public UnityEvent<Exception> OnException { get; private set; }
		#endregion

		public virtual void Reset()
		{
			this.Progress = 0.0f;
			this.Exception = null;
			this.IsDone = false;
			this.HasBeenCancelled = false;
			this.HasBeenSkipped = false;
		}

		public virtual void Cancel()
		{
			this.HasBeenCancelled = true;
			this.IsDone = false;
		}
		
		public virtual void Skip()
		{
			this.HasBeenSkipped = true;
			this.Cancel();
		}
	}
}
