namespace RENNOTIA.Client
{
	/// <summary>
	/// Sends the server requests broadcast on the client and keeps the records that server
	/// responses fill.
	/// </summary>
	public interface ISGServerService
	{
		string ServerPurchaseKey { get; }

		T AddRecord<T>(T record = null) where T : class, ISGRecord;

		object RemoveRecord<T>() where T : class, ISGRecord;
	}
}
