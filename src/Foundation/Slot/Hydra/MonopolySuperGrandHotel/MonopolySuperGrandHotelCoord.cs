namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
	/// <summary>
	/// Named entries of the game's coordinate document (MonopolySuperGrandHotelCoords) that its
	/// callers read by name.
	/// </summary>
	public static class MonopolySuperGrandHotelCoord
	{
		/// <summary>
		/// The two text rects of the credit card tally. The game's other files read entries 0 to
		/// 241 by number; these two follow them in the coordinate document the project writes.
		/// </summary>
		public static class ID
		{
			public const int CreditTally_Text_Credits = 242;
			public const int CreditTally_Text_CreditMultiplied = 243;
		}
	}
}
