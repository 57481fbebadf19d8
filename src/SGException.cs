using System;

namespace RENNOTIA
{
	/// <summary>
	/// Base of the client's own exceptions.
	/// </summary>
	public class SGException : Exception
	{
		public SGException() : base()
		{
		}

		public SGException(string message) : base(message)
		{
		}

		public SGException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
