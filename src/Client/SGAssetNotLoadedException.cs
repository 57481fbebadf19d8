/*
 * An asset exception for a named asset that is requested before it has been loaded. Both
 * constructors use the same fixed message and differ only in the inner exception.
 */
using System;
using RENNOTIA.Client;

namespace RENNOTIA.Client
{
	public class SGAssetNotLoadedException : SGAssetException
	{
		public SGAssetNotLoadedException (string name) : base(name, "Asset named \"" + name + "\" has not been loaded.  Please ensure an asset is added to a load request before it in created.")
		{
		}

		public SGAssetNotLoadedException (string name, Exception inner) : base(name, "Asset named \"" + name + "\" has not been loaded.  Please ensure an asset is added to a load request before it in created.", inner)
		{
		}
	}
}
