namespace RENNOTIA.Client
{
	/// <summary>
	/// Asks the asset service, when broadcast, to fetch the client and slot asset manifests.
	/// </summary>
	public interface ISGAssetServiceManifestRequest : ISGAsyncRequest
	{
		string ClientManifestCachePath { get; }

		string ClientManifestName { get; }

		string ClientManifestUrl { get; }

		string SlotManifestCachePath { get; }

		string SlotManifestName { get; }

		string SlotManifestUrl { get; }
	}
}
