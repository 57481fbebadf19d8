using RENNOTIA.Client;

using System;
using System.Linq;

namespace RENNOTIA.Client
{
    /// <summary>
    /// Server exception that also carries the parsed error response.
    /// </summary>
    public class SGServerErrorException : SGServerException
    {
		#region Properties
		public SGServerErrorResponse Error { get; private set; }
		#endregion

		#region Constructor
		/// <summary>
		/// Exception with specified URL and error response
		/// </summary>
		/// <param name="url">Serever endpoint that returned the exception</param>
		/// <param name="error">Error response from the server</param>
		public SGServerErrorException(string url, SGServerErrorResponse error) : base(url, "Server responded to \"" + url + " with an error code (" + error.Error)
		{
			this.Error = error;
		}

		/// <summary>
		/// Exception with specified URL, error response and innter exception
		/// </summary>
		/// <param name="url">Serever endpoint that returned the exception</param>
		/// <param name="error">Error response from the server</param>
		/// <param name="inner">Inner exception</param>
		public SGServerErrorException(string url, SGServerErrorResponse error, Exception inner) : base(url, "Server responded to \"" + url + " with an error code (" + error.Error, inner)
		{
			this.Error = error;
		}
		#endregion
	}
}
