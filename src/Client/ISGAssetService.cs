namespace RENNOTIA.Client
{
	/// <summary>
	/// Loads the assets named in the asset manifest (on the manifest and load requests broadcast on
	/// the client) and makes instances of them.
	/// </summary>
	public interface ISGAssetService
	{
		SGAssetServiceManifest Manifest { get; }

		bool IsLoaded(string name);

		T CreateInstance<T>(string name) where T : class;
	}
}
