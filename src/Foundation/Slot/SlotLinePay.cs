namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A line pay as the slot game interface reports it to the client.
	/// </summary>
	public class SlotLinePay
	{
		private readonly SlotEventLinePay _payEvent;

		public SlotLinePay(SlotEventLinePay payEvent)
		{
			_payEvent = payEvent;
		}
	}
}
