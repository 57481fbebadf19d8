/*
 * An asset exception for a name that is already in use. Two constructors build a fixed message
 * from the name, and the third takes a custom message.
 */
using System;

namespace RENNOTIA.Client
{
	public class SGDuplicateAssetException : SGAssetException
	{
		public  SGDuplicateAssetException (string name) : base(name, "Asset named \"" + name + "\" already exists, please specify a unique name.")
		{
		}

		public  SGDuplicateAssetException (string name, Exception inner) : base(name, "Asset named \"" + name + "\" already exists, please specify a unique name.", inner)
		{
		}

		public  SGDuplicateAssetException (string name, string message, Exception inner) : base(name, message, inner)
		{
		}
	}
}
