using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client
{
	
	/// <summary>
	/// Class that downloads asset bundles
	/// </summary>
	public class SGAssetBundleDownloader
	{	
		private const string START_LOG_FORMAT = ".:: Asset Bundle \"{0}\" Download Request Attempt {1}/{2} ::.\n\ttimeout: {3}\n\turl: {4}";

		public delegate void CompleteHandler( SGBaseAssetBundle bundle, byte[] bytes );

		public int Retries { get; set; }
		public float Timeout { get; set; }
		public CompleteHandler OnComplete { get; set; }

		private SGBaseAssetBundle mBundle;

		private ISGWWWService WWW;
		private string mURL;
		
		private bool mComplete;
		private float mTimeRemaining;
		private byte[] mBytes;

		/// <summary>
		/// Initializes a new instance of the <see cref="SGAssetBundleDownloader"/> class.
		/// </summary>
		/// <param name="bundle">Wrapper for Unity::asset bundle class</param>
		/// <param name="www">Web Service interface to make web calls.</param>
		/// <param name="url">URL - url pointed to the object(s) we want to download.</param>
		public SGAssetBundleDownloader(SGBaseAssetBundle bundle, ISGWWWService www, string url)
		{
			mBundle = bundle;
			WWW = www;
			mURL = url;
		}

		/// <summary>
		/// Makes at most Retries attempts; with Retries of 0 it only reports OnComplete with null
		/// bytes.
		/// </summary>
		public IEnumerator Download()
		{
			int attempt = 0;
			while( !mComplete && !mBundle.IsDone && !mBundle.HasBeenCancelled && attempt < Retries && mBundle.Exception == null ) 
			{
				mBundle.OnStarted.Invoke();
				// The timeout is an idle limit: every progress callback restores it, so a slow but
				// steady download never times out.
				mTimeRemaining = Timeout;

				using(var www = WWW.Send(mURL,null,null,HandleDownloadComplete,HandleDownloadProgress,HandleDownloadException))
				{
					while( !mComplete && !mBundle.HasBeenCancelled && mBundle.Exception == null)
					{
						yield return null;

						// On cancellation OnComplete gets null bytes, and the bundle is reset one
						// frame later.
						if (mBundle.HasBeenCancelled)
						{
							//call complete to let the manager know that this hit has been cancelled
							if(OnComplete != null) {OnComplete(mBundle,null);}
							yield return null;
							mBundle.Reset();
							yield break;
						}

						mTimeRemaining -= Time.deltaTime;
						//check to see if the request has timed out
						if(mTimeRemaining < 0.0f)
						{
							// A timeout leaves the using block, disposing the request before the
							// next attempt.
							break;
						}
					}
				}//auto dispose the www stram

				attempt++;
			}

			// Called once after every attempt is used, so mBytes is null when every attempt
			// failed.
			if( OnComplete != null )
			{
				OnComplete(mBundle, mBytes);
			}
		}

		private void HandleDownloadComplete(byte[] bytes)
		{
			mBytes = bytes;
			mComplete = true;
			mBundle.OnComplete.Invoke();
		}

		private void HandleDownloadProgress(float progress)
		{
			mTimeRemaining = Timeout;
			mBundle.OnProgress.Invoke(progress);
		}

		private void HandleDownloadException(Exception ex)
		{
			mBundle.OnException.Invoke(ex);
		}

	}

}
