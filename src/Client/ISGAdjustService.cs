namespace RENNOTIA.Client
{
	using com.adjust.sdk;

	/// <summary>
	/// What the client reads from the attribution service: the device's attribution id and the
	/// attribution the SDK reported (null until it has reported one).
	/// </summary>
	public interface ISGAdjustService
	{
		AdjustAttribution GetAdjustAttribution();
		string GetAdjustId();
	}
}
