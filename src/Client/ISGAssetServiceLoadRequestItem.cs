namespace RENNOTIA.Client
{
	using UnityEngine;
	using UnityEngine.Events;

	/// <summary>
	/// One asset of a load request: whether to load it, how many instances to make of it, whether
	/// to release it afterwards, and who hears of it.
	/// </summary>
	public interface ISGAssetServiceLoadRequestItem
	{
		string AssetName { get; }

		bool Load { get; }

		int InstantiateCount { get; }

		bool Unload { get; }

		UnityEvent<GameObject, int> OnInstantiated { get; }

		UnityEvent<SGAssetManifestScriptableObject> OnLoaded { get; }
	}
}
