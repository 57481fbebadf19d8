using System;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Base for server-call exceptions; keeps the endpoint URL that failed.
	/// </summary>
	public class SGServerException : SGException
	{
		#region Properties
		public string Url { get; private set; }
		#endregion

		#region Constructor
		/// <summary>
		/// Exception with specified URL and error message
		/// </summary>
		/// <param name="url">Serever endpoint that returned the exception</param>
		/// <param name="message">Exception message</param>
		public SGServerException(string url, string message) : base(message)
		{
			this.Url = url;
		}

		/// <summary>
		/// Exception with specified URL and error message of innter exception
		/// </summary>
		/// <param name="url">Serever endpoint that returned the exception</param>
		/// <param name="message">Exception message</param>
		/// <param name="inner">Inner exception</param>
		public SGServerException(string url, string message, Exception inner) : base(message, inner)
		{
			this.Url = url;
		}
		#endregion
	}
}
