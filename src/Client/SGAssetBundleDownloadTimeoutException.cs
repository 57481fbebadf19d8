/*
 * A download exception that also records the timeout and the retry count that applied when the
 * bundle download timed out.
 */
using UnityEngine;

namespace RENNOTIA.Client
{
	/// <summary>
	/// This exception is thrown when the Asset timeout is reached.
	/// </summary>
	public class SGAssetBundleDownloadTimeoutException : SGAssetBundleDownloadException
	{
		/// <summary>
		/// Builds a default message from the retry count and the timeout, then chains to the full
		/// constructor.
		/// </summary>
		public SGAssetBundleDownloadTimeoutException(SGBaseAssetBundle bundle, float timeout, int retries) : 
			this(bundle, timeout, retries, "AssetBundle download timed out after \"" + retries + " and timeout of \"" + timeout + ".")
		{
		}
		
		public SGAssetBundleDownloadTimeoutException(SGBaseAssetBundle bundle, float timeout, int retries, string message) : 
			this(bundle, timeout, retries, message, null)
		{
		}
		
		/// <summary>
		/// The bundle, message and inner exception go to the base exception; Timeout and Retries
		/// are stored here.
		/// </summary>
		public SGAssetBundleDownloadTimeoutException(SGBaseAssetBundle bundle, float timeout, int retries, string message, System.Exception inner) :
				base(bundle, message, inner)
		{
			this.Timeout = timeout;
			this.Retries = retries;
		}
		
		public float Timeout {
			get;
			private set;
		}
		
		public int Retries {
			get;
			private set;
		}
		
	}
}
