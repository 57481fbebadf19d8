namespace RENNOTIA.Client
{
	using RENNOTIA.Foundation.Slot;

	/// <summary>
	/// Downloads, loads and runs the slot games (on the download and load requests broadcast on the
	/// client); Interface is the running game.
	/// </summary>
	public interface ISGSlotGameService
	{
		SGSlotGameInterface Interface { get; }

		bool IsPlayingSlot { get; }
	}
}
