namespace RENNOTIA.Client
{
	using UnityEngine;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine.Events;
	using System;

	/// <summary>
	/// Runs its request items one after another and maps each item's progress onto one overall 0..1
	/// progress, weighted by Weight.
	/// </summary>
	public class SGAsyncRequestItemsController : SGMonoBehaviour
	{
		[SerializeField] protected bool TrigerOnStart;
		[SerializeField] public bool DestroyOnComplete;
		[SerializeField] protected bool KeepDeviceAwake = true;
		[Space(10)]
		[SerializeField] public List<SGAsyncRequestItem> RequestItems;

		//Controller actions
		[SerializeField, Header("Controller events")]
		public UnityEvent ResetExceptionControllerEvent;
		[SerializeField] public UnityEvent OnStarted;
		[SerializeField] public ProgressEvent OnProgress;
		[SerializeField] public ErrorEvent OnError;
		[SerializeField] public UnityEvent OnComplete;

		//The request items
		protected List<SGAsyncRequestItem> AllRequests = new List<SGAsyncRequestItem>();
		protected bool RetryingFromLastSuccessfulItem = false;

		private float m_progress = 0.0f;
		private Exception m_exception;
		private Coroutine m_processCoroutine;

		public bool IsDone { get; protected set; }

		public bool Processing { get; protected set; }

		public virtual float Progress
		{
			get
			{
				return this.m_progress;
			}
			protected set
			{
				// Only real changes reach OnProgress, so listeners never get repeated values.
				if (value != this.Progress)
				{
					this.m_progress = value;
					this.OnProgress.Invoke(value);
				}
			}
		}
		
		public virtual Exception Exception
		{
			get
			{
				return this.m_exception;
			}
			protected set
			{
				if (value != this.Exception)
				{
					this.m_exception = value;
					
					// Setting it to null clears the error without raising OnError.
					if (value != null)
					{
						this.OnError.Invoke(value);
					}
				}
			}
		}

		public ISGAsyncRequest CurrentRequest { get; protected set; }

		protected virtual void Awake()
		{
			//Add all request items internally
			this.AllRequests.AddRange(this.RequestItems.ToArray());
		}

		protected virtual void Start()
		{
			if (this.TrigerOnStart)
			{
				if (!this.Processing)
				{
					this.m_processCoroutine = this.StartCoroutine(this.ProcessRequests());
				}
			}
		}

		public void ReTrigger()
		{
			// The stored handle matches the running instance, so any coroutine already running is
			// stopped.
			if (this.m_processCoroutine != null)
			{
				this.StopCoroutine(this.m_processCoroutine);
			}
			this.Processing = false;
			this.Progress = 0;
			this.Exception = null;
			this.Trigger();
		}

		public virtual void Trigger()
		{
			if (!this.Processing)
			{
				this.m_processCoroutine = this.StartCoroutine(this.ProcessRequests());
			}
		}

		public void RetryFromLastSuccessfulItem()
		{
			this.RetryingFromLastSuccessfulItem = true;
			this.Exception = null;
			this.Trigger();
		}

		public void AddRequest(SGAsyncRequestItem item)
		{
			this.AllRequests.Add(item);
		}

		public void AddRequestRange(SGAsyncRequestItem[] requests)
		{
			this.AllRequests.AddRange(requests);
		}

		public void ClearAllRequests()
		{
			this.AllRequests.Clear();
		}

		public void DestroySelf()
		{
			Destroy(this.gameObject);
		}

		public void Cancel()
		{
			if (this.Processing)
			{
				if (this.CurrentRequest != null)
				{
					this.CurrentRequest.Cancel();
				}
			}
		}

		public T FindRequest<T>() where T : ISGAsyncRequest
		{
			foreach (SGAsyncRequestItem item in this.AllRequests)
			{
				// The test is whether the item's request is a T, so the cast cannot throw.
				if (item.AsyncRequest is T)
				{
					return (T)item.AsyncRequest;
				}
			}

			return default(T);
		}

		public virtual void HandleHandledException(Exception ex)
		{

		}

		public virtual void HandleUnhandledException(Exception ex)
		{
			this.Client.Broadcast(ex);
		}
		
		protected virtual IEnumerator ProcessRequests()
		{
			if (KeepDeviceAwake)
				this.Client.SuspendDeviceSleepTimer = true;
			
			SGAsyncRequestItem current = null;
			bool currentItemSkipped = false;
			// Weights of items already done (and not failed) are left out, so a retry still goes
			// from 0 to 1.
			// Example: weights 2, 3 and 5 with the first done give 8.
			double totalWeight = CalcualteTotalWeight ();
			double currentWeight = 0;
			double currentItemWeight = 0.0f;

			UnityAction onItemStarted = () =>
			{
				current.OnItemStarted.Invoke();
			};
			UnityAction<float> onItemProgress = (float progress) =>
			{
				if (current != null || currentItemSkipped)
				{
					// Example: totalWeight 8, 2 already finished, current weight 3 at 0.5 gives (2
					// + 1.5) / 8 = 0.4375. A totalWeight of 0 makes this NaN or infinite.
					this.Progress = (float)((currentWeight + currentItemWeight * progress) / totalWeight);

					if (!currentItemSkipped)
					{
						current.OnItemProgress.Invoke(progress);
					}
				}
			};
			UnityAction<Exception> onItemError = (Exception e) =>
			{
				current.OnItemError.Invoke(e);
				this.Exception = e;
			};
			UnityAction onItemComplete = () =>
			{
				// The skip path also calls this directly, so a skipped item still adds its weight.
				currentWeight += currentItemWeight;
				this.Progress = (float)(currentWeight / totalWeight);

				if (current != null && !currentItemSkipped)
				{
					current.OnItemComplete.Invoke();
				}

				this.ResetExceptionControllerEvent.Invoke();
			};
			
			this.Processing = true;
			this.Progress = 0.0f;
			this.OnStarted.Invoke();
			
			foreach (SGAsyncRequestItem requestItem in this.AllRequests)
			{
				this.CurrentRequest = null;
				currentItemSkipped = false;

				if (requestItem.Request is GameObject)
				{
					// A GameObject request is resolved to the ISGAsyncRequest component found on
					// it.
					CurrentRequest = (requestItem.Request as GameObject).GetIComponent<ISGAsyncRequest>();
				}
				else if (typeof(ISGAsyncRequest).IsAssignableFrom(requestItem.Request.GetType()))
				{
					CurrentRequest = requestItem.Request as ISGAsyncRequest;
				}

				if (CurrentRequest != null)
				{
					if (RetryingFromLastSuccessfulItem)
					{
						if (CurrentRequest.IsDone)
						{
							if (CurrentRequest.Exception == null)
							{
								// On a retry, finished items are passed over without events, and
								// no weight is added for them, which matches how the total was
								// worked out.
								continue;
							}

							// A failed item is done too; it is reset so that it runs again.
							CurrentRequest.Reset();
						}
					}
					else
					{
						//Reset the request if we're not retrying from the last successful item
						CurrentRequest.Reset();
					}

					current = requestItem;
					currentItemWeight = current.Weight;

					//Add listeners to the events
					CurrentRequest.OnStarted.AddListener(onItemStarted);
					CurrentRequest.OnProgress.AddListener(onItemProgress);
					CurrentRequest.OnException.AddListener(onItemError);
					CurrentRequest.OnComplete.AddListener(onItemComplete);
					
					// An item already done gets the whole started, progress and complete sequence
					// at once, so item listeners and overall progress still move forward.
					if (CurrentRequest.IsDone)
					{
						//If the item is already done then fire off the started and complete events to make sure callers are notified.
						CurrentRequest.OnStarted.Invoke();
						CurrentRequest.OnProgress.Invoke(1.0f);
						CurrentRequest.OnComplete.Invoke();

						//If the item was already complete, remove any listeners we have on the receiver that will be disposed.
						CurrentRequest.OnStarted.RemoveListener(onItemStarted);
						CurrentRequest.OnProgress.RemoveListener(onItemProgress);
						CurrentRequest.OnException.RemoveListener(onItemError);
						CurrentRequest.OnComplete.RemoveListener(onItemComplete);

						continue;
					}

					//Broadcast the request that's about to be processed.
					this.Client.Broadcast(CurrentRequest);

					//Wait for the request item to finish
					while (!CurrentRequest.IsDone && !CurrentRequest.HasBeenCancelled)
					{
						yield return null;
					}

					//Remove listeners
					CurrentRequest.OnStarted.RemoveListener(onItemStarted);
					CurrentRequest.OnProgress.RemoveListener(onItemProgress);
					CurrentRequest.OnException.RemoveListener(onItemError);
					CurrentRequest.OnComplete.RemoveListener(onItemComplete);

					// Waits one more frame after removing the listeners, before deciding what to
					// do with the result.
					yield return null;

					//Clear the current reference
					current = null;

					// The first error stops the chain, and OnComplete is not raised.
					if (this.Exception != null)
					{
						//If an exception was thrown then we cease processing the items and return the exception.
						break;
					}

					if (CurrentRequest.HasBeenSkipped)
					{
						currentItemSkipped = true;

						// current is null at this point, so only the weight and progress are
						// updated; no item events fire.
						onItemComplete();
						continue;
					}

					if (this.CurrentRequest.HasBeenCancelled)
					{
						//If an item was cancelled we reset it and break out of the loop.
						this.CurrentRequest.Reset();
						break;
					}
				}
				else if (!RetryingFromLastSuccessfulItem)
				{
					//Broadcast the request item if we're not retrying from the last successful item
					this.Client.Broadcast (requestItem.Request);
				}
			}
			
			this.Processing = false;
			
			if (KeepDeviceAwake)
				this.Client.SuspendDeviceSleepTimer = false;

			// The retry flag is used for one run only.
			this.RetryingFromLastSuccessfulItem = false;

			//Wrap everything up
			if (this.Exception == null)
			{
				this.OnComplete.Invoke();

				//destroy self if requested
				if (this.DestroyOnComplete)
				{
					this.DoDestroy();
				}
			}
		}

		public virtual void DoDestroy()
		{
			Destroy(this.gameObject);
		}
		
		/// <summary>
		/// Leaves the in-flight request cancelled and reset, so a later run starts it fresh.
		/// </summary>
		protected virtual void OnDestroy()
		{
			if (this.CurrentRequest != null)
			{
				//cleanup the current request
				this.CurrentRequest.Cancel();
				this.CurrentRequest.Reset();
			}
		}

		protected long CalcualteTotalWeight()
		{
			long weight = 0;

			// This walks AllRequests, as processing does, so items added at run time, and
			// GameObject items, add to the total.
			foreach (SGAsyncRequestItem requestItem in this.AllRequests)
			{
				ISGAsyncRequest asyncRequest = requestItem.Request is GameObject ? (requestItem.Request as GameObject).GetIComponent<ISGAsyncRequest>() : requestItem.Request as ISGAsyncRequest;
				if (asyncRequest != null)
				{
					if (!asyncRequest.IsDone || asyncRequest.Exception != null)
					{
						weight += requestItem.Weight;
					}
				}
			}

			return weight;
		}

	}
}
