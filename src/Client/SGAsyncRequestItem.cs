/*
 * Declares concrete float and Exception UnityEvent types, which Unity can serialize in the
 * inspector where the generic forms cannot be serialized. Also declares a serializable item that
 * pairs a request object with a weight and per-item events. The items controller uses Weight as
 * the item's share of overall progress and invokes these events as the item runs.
 */
namespace RENNOTIA.Client
{
	using System;
	using UnityEngine;
	using UnityEngine.Events;

	[Serializable]
	public class ProgressEvent : UnityEvent<float> {}

	[Serializable]
	public class ErrorEvent : UnityEvent<Exception> { }

	[Serializable]
	public class SGAsyncRequestItem 
	{
		//The request (GameObject or MonoBehaviour)
		public UnityEngine.Object Request;

		//the weighting value of this request when measuring progress
		[SerializeField] private int m_weight;

		//Item callbacks
		[SerializeField, Header("Item events")] private UnityEvent m_OnItemStarted;
		[SerializeField] private ProgressEvent m_OnItemProgress;
		[SerializeField] private UnityEvent m_OnItemComplete;
		[SerializeField] private ErrorEvent m_OnItemError;

		/// <summary>
		/// Only Request is set here; the weight stays 0 and the event fields are not assigned.
		/// </summary>
		public SGAsyncRequestItem(UnityEngine.Object request)
		{
			Request = request;
		}

		public int Weight
		{
			get
			{
				return this.m_weight;
			}
		}
		
		public UnityEvent OnItemStarted
		{
			get
			{
				return this.m_OnItemStarted;
			}
			private set
			{
				this.m_OnItemStarted = value;
			}
		}
		
		public ProgressEvent OnItemProgress
		{
			get
			{
				return this.m_OnItemProgress;
			}
			private set
			{
				this.m_OnItemProgress = value;
			}
		}
		
		public UnityEvent OnItemComplete
		{
			get
			{
				return this.m_OnItemComplete;
			}
			private set
			{
				this.m_OnItemComplete = value;
			}
		}
		
		public ErrorEvent OnItemError
		{
			get
			{
				return this.m_OnItemError;
			}
			private set
			{
				this.m_OnItemError = value;
			}
		}

		/// <summary>
		/// Null when Request does not itself implement ISGAsyncRequest, such as a GameObject that
		/// carries the component.
		/// </summary>
		public ISGAsyncRequest AsyncRequest
		{
			get
			{
				return this.Request as ISGAsyncRequest;
			}
		}
	}
}
