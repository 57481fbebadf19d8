namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A scatter pay as the slot game interface reports it to the client.
	/// </summary>
	public class SlotScatterPay
	{
		private readonly SlotEventScatterPay _payEvent;

		public SlotScatterPay(SlotEventScatterPay payEvent)
		{
			_payEvent = payEvent;
		}
	}
}
