namespace RENNOTIA.Client
{
	/// <summary>
	/// Owns the client's own server records.
	/// </summary>
	public interface ISGRecordService
	{
		void ResetAllRecordsToDefault();
	}
}
