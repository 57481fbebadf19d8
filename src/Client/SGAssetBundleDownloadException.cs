using UnityEngine;

namespace RENNOTIA.Client
{
	/// <summary>
	/// This exception is thrown when a download fails multiple times.  
	/// Note that this is only thrown once the max number of retries is exceeded.
	/// A failure is defined as:
	/// www.isDone completes and www.error is not null.
	/// </summary>
	public class SGAssetBundleDownloadException : SGException
	{
		/// <summary>
		/// bundle must not be null here, because its Name is read while building the message. The
		/// other overloads never dereference it.
		/// </summary>
		public SGAssetBundleDownloadException(SGBaseAssetBundle bundle) : this(bundle, "Failed to download asset bundle \"" + bundle.Name)
		{
		}
		
		public SGAssetBundleDownloadException(SGBaseAssetBundle bundle, string message) : this(bundle, message, null)
		{
		}
		
		public SGAssetBundleDownloadException(SGBaseAssetBundle bundle, string message, System.Exception inner) : base(message, inner)
		{
			this.Bundle = bundle;
		}
		
		/// <summary>
		/// This is the bundle whose download failed, as passed in.
		/// </summary>
		public SGBaseAssetBundle Bundle {
			get;
			private set;
		}
	}
}
