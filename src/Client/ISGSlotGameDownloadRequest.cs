namespace RENNOTIA.Client
{
	/// <summary>
	/// Asks the slot game service, when broadcast, to download the slot game ID.
	/// </summary>
	public interface ISGSlotGameDownloadRequest : ISGAsyncRequest
	{
		int ID { get; }
	}
}
