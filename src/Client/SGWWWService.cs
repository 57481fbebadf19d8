/*
 * Sends HTTP requests through Unity's WWW and polls each one once per frame in a coroutine that
 * runs on the client. Send builds a Call that wraps the WWW, starts the polling coroutine and
 * returns the Call as an IDisposable. The Call's Disposed flag is shared by the caller and the
 * coroutine: once the caller disposes it, the coroutine stops without firing any callback. When
 * the request finishes, the coroutine fires either onError or a final progress report followed by
 * onComplete, then disposes the Call itself.
 */
namespace RENNOTIA.Client
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.Events;

	/// <summary>
	/// ISGWWWService over Unity's WWW, polled each frame on the client's coroutine host.
	/// </summary>
	public class SGWWWService : ISGWWWService
	{
		/// <summary>
		/// What Send hands back: disposing it drops the call and its callbacks.
		/// </summary>
		private class Call : IDisposable
		{
			public WWW Www;
			public bool Disposed;

			public void Dispose()
			{
				// A repeat Dispose does nothing, so the coroutine's own Dispose at the end is
				// harmless after the caller has already disposed.
				if (Disposed)
				{
					return;
				}
				Disposed = true;
				Www.Dispose();
			}
		}

		protected ISGClient Client { get; private set; }

		public SGWWWService(ISGClient client)
		{
			Client = client;
		}

		public IDisposable Send(string url, byte[] postBytes, Dictionary<string, string> headers, UnityAction<byte[]> onComplete, UnityAction<float> onProgress, UnityAction<Exception> onError)
		{
			Call call = new Call();
			// A request with neither a body nor headers uses the single-argument WWW constructor.
			// Any other request uses the three-argument one, with a null headers dictionary
			// replaced by an empty one.
			if (postBytes == null && headers == null)
			{
				call.Www = new WWW(url);
			}
			else
			{
				call.Www = new WWW(url, postBytes, headers ?? new Dictionary<string, string>());
			}

			// The coroutine needs the client to keep running it. Callbacks therefore fire on later
			// frames, never inside Send.
			Client.StartCoroutine(DoSend(call, url, onComplete, onProgress, onError));
			return call;
		}

		private IEnumerator DoSend(Call call, string url, UnityAction<byte[]> onComplete, UnityAction<float> onProgress, UnityAction<Exception> onError)
		{
			float progress = 0f;
			// Disposing the call ends the loop on the next frame, even if the request is still in
			// flight.
			while (!call.Disposed && !call.Www.isDone)
			{
				// Progress is reported only when it rises.
				if (call.Www.progress > progress)
				{
					progress = call.Www.progress;
					if (onProgress != null)
					{
						onProgress(progress);
					}
				}
				yield return null;
			}

			// A call disposed by the caller gets no callback of any kind, not even onError.
			if (call.Disposed)
			{
				yield break;
			}

			if (!string.IsNullOrEmpty(call.Www.error))
			{
				if (onError != null)
				{
					onError(new SGException("Request to \"" + url + "\" failed: " + call.Www.error));
				}
			}
			else
			{
				// WWW may finish without ever reporting 1, so listeners get an explicit 1 before
				// onComplete. For example, with last progress 0.8, onProgress(1) fires and then
				// onComplete fires.
				if (onProgress != null && progress < 1f)
				{
					onProgress(1f);
				}
				if (onComplete != null)
				{
					onComplete(call.Www.bytes);
				}
			}
			// This releases the WWW after the callbacks, so onComplete must copy or use the bytes
			// before it returns.
			call.Dispose();
		}
	}
}
