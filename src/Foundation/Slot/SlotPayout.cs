namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The payout of a finished spin as the slot game interface reports it to the client.
	/// </summary>
	public class SlotPayout
	{
		public SlotPayout(SlotEventPayout payEvent)
		{
			Credits = payEvent.creditsPaid;
		}

		/// <summary>
		/// Credits won by the spin.
		/// </summary>
		public long Credits { get; private set; }
	}
}
