using System;

namespace RENNOTIA.Client
{

	/// <summary>
	/// SGAssetException is the base exception for errors concerning a named asset.
	/// </summary>
	public class SGAssetException : SGException
	{
		/// <summary>
		/// This overload keeps the default exception message and only records AssetName.
		/// </summary>
		public SGAssetException (string name) : base()
		{
			AssetName = name;
		}

        public SGAssetException(string name, string message) : base(message)
        {
            AssetName = name;
        }

		public SGAssetException (string name, string message, Exception inner) : base(message, inner)
		{
            AssetName = name;
		}

		/// <summary>
		/// This is the asset name exactly as passed to the constructor.
		/// </summary>
		public string AssetName { get; private set; }
	}
}
