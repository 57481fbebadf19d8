namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
	/// <summary>
	/// Guest types as the railroad feature compares them with a guest type id (the ids of
	/// MonopolySuperGrandHotelGuest), in the order it checks them.
	/// </summary>
	public enum MonopolySuperGrandHotelGuestTypes
	{
		Monopoly,
		Hotwire
	}
}
