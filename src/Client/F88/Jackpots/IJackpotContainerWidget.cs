namespace RENNOTIA.Client.F88.Jackpots
{
	/// <summary>
	/// Marks the view that holds the jackpot widgets of the lobby or of a slot.
	/// </summary>
	public interface IJackpotContainerWidget
	{
	}
}
