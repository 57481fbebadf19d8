using RENNOTIA.Client;

using System;
using System.Linq;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Message example: url "/a", timeout 10, retries 3 gives "Server Request to '/a' timed out
	/// (10) after 3.".
	/// </summary>
	public class SGServerTimeoutException : SGServerException
	{
		#region Constructor
		/// <summary>
		/// Exception with specified URL, timeout and retry count
		/// </summary>
		/// <param name="url">Serever endpoint that returned the exception</param>
		/// <param name="timeout">Request timeout</param>
		/// <param name="retries">Number of retries</param>
		public SGServerTimeoutException(string url, float timeout, int retries) 
			:base(url, 
			string.Concat("Server Request to '", url,
			"' timed out (", timeout, ") after ", retries, "."))
		{
		}

		/// <summary>
		/// Exception with specified URL, timeout, retry count and innter exception
		/// </summary>
		/// <param name="url">Serever endpoint that returned the exception</param>
		/// <param name="timeout">Request timeout</param>
		/// <param name="retries">Number of retries</param>
		/// <param name="inner">Inner exception</param>
		public SGServerTimeoutException(string url, float timeout, int retries, Exception inner) 
			: base(url, 
			string.Concat("Server Request to '", url,
			"' timed out (", timeout, ") after ", retries, "."), inner)
		{
		}
		#endregion
	}
}
