using System;

namespace RENNOTIA.Client
{

	/// <summary>
	/// SGAssetManifestNotFoundException is called when the AsseetBundleManifest has not been created.
	/// </summary>
	public class SGAssetManifestNotFoundException : SGAssetException
	{
		/// <summary>
		/// The manifest name goes into AssetName and is quoted in the fixed message. For example,
		/// Main gives: AssetManifest named "Main" not loaded.
		/// </summary>
		public SGAssetManifestNotFoundException (string name) : base(name, "AssetManifest named \"" + name + "\" not loaded.  Please setup asset service manifest.")
		{
		}

		public SGAssetManifestNotFoundException (string name, Exception inner) : base(name, "AssetManifest named \"" + name + "\" not loaded.  Please setup asset service manifest.", inner)
		{
		}

		public string ManifestName { get; private set; }
	}
}
