namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// An analytics event as the client's listeners receive it (the attribution service listens
	/// for every one).
	/// </summary>
	public interface IF88AnalyticsEvent
	{
	}
}
