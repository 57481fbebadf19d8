namespace RENNOTIA.Client
{
	/// <summary>
	/// Marks the request that asks the server for purchases still pending verification.
	/// </summary>
	public interface IF88PurchasePendingRequest
	{
	}

	/// <summary>
	/// Marks the request that asks the server to restore earlier purchases.
	/// </summary>
	public interface IF88PurchaseRestoreRequest
	{
	}
}
