namespace RENNOTIA.Client
{
	using System.Collections;
	using UnityEngine.Events;

	/// <summary>
	/// Where the asset service gets its manifest and assets from (asset bundles).
	/// </summary>
	public interface ISGAssetServiceModule
	{
		SGAssetServiceManifest LoadCachedManifest(string cachePath);

		void Load(SGAssetBundle bundle);

		void Load(SGAsset sgAsset, UnityAction<SGAsset> onUnloaded);

		IEnumerator LoadAsync(SGAsset sgAsset, UnityAction<SGAsset> onUnloaded);

		void Unload(UnityEngine.Object instance);
	}
}
