namespace RENNOTIA.Client
{
	/// <summary>
	/// The client every service is built with: its message bus, its coroutine host, its version
	/// facts and the services it holds.
	/// </summary>
	public interface ISGClient : ISGBroadcaster, ISGMonoBehaviour
	{
		string UniqueId { get; }

		string Version { get; }

		int VersionCode { get; }

		int BuildNumber { get; }

		/// <summary>
		/// Set true while a job must keep the screen awake, false when it ends; nested users are counted.
		/// </summary>
		bool SuspendDeviceSleepTimer { set; }

		ISGSerializationService Serializer { get; }

		ISGSlotGameService Slots { get; }

		ISGServerService Server { get; }

		ISGAssetService Assets { get; }

		ISGAssetBundleService AssetBundles { get; }

		ISGWWWService WWW { get; }

		ISGCrittercismService CrittercismService { get; }
	}
}
