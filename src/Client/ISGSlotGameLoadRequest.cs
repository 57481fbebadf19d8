namespace RENNOTIA.Client
{
	/// <summary>
	/// Asks the slot game service, when broadcast, to load the slot game ID with the player's
	/// credits and bets (or in simulation).
	/// </summary>
	public interface ISGSlotGameLoadRequest : ISGAsyncRequest
	{
		int ID { get; }

		bool Simulation { get; }

		long Credits { get; }

		long DefaultBet { get; }

		long[] BetAmounts { get; }
	}
}
