namespace RENNOTIA.Client
{
	using System;
	using UnityEngine.Events;

	/// <summary>
	/// A job that runs over several frames: its progress, its end (done, failed, cancelled or
	/// skipped) and the events raised along the way.
	/// </summary>
	public interface ISGAsyncRequest
	{
		float Progress { get; }

		Exception Exception { get; }

		bool IsDone { get; }

		bool HasBeenCancelled { get; }

		bool HasBeenSkipped { get; }

		UnityEvent OnStarted { get; }

		UnityEvent<float> OnProgress { get; }

		UnityEvent OnComplete { get; }

		UnityEvent<Exception> OnException { get; }

		void Reset();

		void Cancel();

		void Skip();
	}
}
