namespace RENNOTIA.Client
{
	using System;
	using System.Collections.Generic;
	using UnityEngine.Events;

	/// <summary>
	/// Plain HTTP for the client: a GET, or a POST when there are bytes to post.
	/// </summary>
	public interface ISGWWWService
	{
		/// <summary>
		/// Starts the call and returns at once; exactly one of onComplete (with the body) and onError
		/// runs later, unless the returned handle is disposed first, which drops the call.
		/// </summary>
		IDisposable Send(string url, byte[] postBytes, Dictionary<string, string> headers, UnityAction<byte[]> onComplete, UnityAction<float> onProgress, UnityAction<Exception> onError);
	}
}
