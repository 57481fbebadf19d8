namespace RENNOTIA.Client
{
	/// <summary>
	/// Downloads and caches the asset bundles, from the client and slot asset URLs the server gives.
	/// </summary>
	public interface ISGAssetBundleService
	{
		bool EnableAssetBundleDelete { get; set; }

		void Delete(SGBaseAssetBundle bundle);

		void SetClientUrl(string url);

		void SetSlotUrl(string url);

		void SetDownloadSettings(float timeout, int retries);
	}
}
