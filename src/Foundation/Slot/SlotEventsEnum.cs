namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Special event ids a slot sends in SlotEventSlotSpecialEvent.specialEventID.
	/// </summary>
	public enum SlotEventsEnum
	{
		HOTSHOTPICKEM_PENNY5 = 1,
		HOTSHOTPICKEM_3SCATTERS = 2
	}
}
