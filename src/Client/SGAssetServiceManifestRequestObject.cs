/*
 * Carries the file names and download URLs of the client and slot manifests for one manifest
 * request.
 */
namespace RENNOTIA.Client
{
	public class SGAssetServiceManifestRequestObject : SGAsyncRequestObject, ISGAssetServiceManifestRequest
	{
		public SGAssetServiceManifestRequestObject(string clientManifestFilename, string clientManifestUrl, string slotManifestFilename, string slotManifestUrl)
		{
			ClientManifestName = clientManifestFilename;
			ClientManifestUrl = clientManifestUrl;
			SlotManifestName = slotManifestFilename;
			SlotManifestUrl = slotManifestUrl;
		}
		/// <summary>
		/// Both cache paths are recomputed from the current names on every read, so changing a name
		/// changes its path too.
		/// </summary>
		public string ClientManifestCachePath { get { return SGAssetBundleService.GetClientCachePath(ClientManifestName); } }
		public string ClientManifestName { get; set; }
		public string ClientManifestUrl { get; protected set; }
		public string SlotManifestCachePath { get { return SGAssetBundleService.GetSlotCachePath(SlotManifestName); } }
		public string SlotManifestName { get; set; }
		public string SlotManifestUrl { get; protected set; }
	}
}
