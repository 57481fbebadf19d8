/*
 * Base ScriptableObject request whose state follows its own events. OnEnable clears the state,
 * builds fresh event objects and adds listeners, so a worker reports by invoking OnStarted,
 * OnProgress, OnException or OnComplete and the properties update to match. Subclasses hook
 * OnRequestStarted to begin work, and Reset, Cancel and Skip set the flags directly.
 */
namespace RENNOTIA.Client
{
	using UnityEngine;
	using UnityEngine.Events;
	using System;

	public class SGAsyncRequest : ScriptableObject, ISGAsyncRequest 
	{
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

		protected virtual void OnEnable()
		{
			this.Progress = 0.0f;
			this.Exception = null;
			this.IsDone = false;
			this.HasBeenCancelled = false;
			this.HasBeenSkipped = false;
			
			OnStarted = new UnityEvent();
			OnProgress = new ProgressEvent();
			OnComplete = new UnityEvent();
			OnException = new ErrorEvent();
			
			// Starting clears the done, cancelled and skipped flags but keeps Progress and
			// Exception from a previous run.
			OnStarted.AddListener(() =>
			                      {
				this.IsDone = false;
				this.HasBeenCancelled = false;
				this.HasBeenSkipped = false;
				this.OnRequestStarted();
			});
			
			OnProgress.AddListener((float progress) => 
			                       {
				this.Progress = progress;
			});
			
			OnException.AddListener((Exception ex) => 
			                        {
				this.Exception = ex;
				this.IsDone = true;
			});
			
			OnComplete.AddListener(() => 
			                       {
				this.Progress = 1.0f;
				this.IsDone = true;
			});
		}
		
		protected virtual void OnRequestStarted()
		{
		}
		
		/// <summary>
		/// HasBeenSkipped is not cleared here, so a skipped request still reports skipped after
		/// Reset.
		/// </summary>
		public virtual void Reset()
		{
			this.Progress = 0.0f;
			this.Exception = null;
			this.IsDone = false;
			this.HasBeenCancelled = false;
		}
		
		/// <summary>
		/// IsDone is set to false, so anything waiting on the request must also check
		/// HasBeenCancelled to stop waiting.
		/// </summary>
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
