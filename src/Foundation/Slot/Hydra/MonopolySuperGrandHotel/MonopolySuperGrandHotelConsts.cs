namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
	/// <summary>
	/// Bonus ids and free-spin award indexes of the Monopoly Super Grand Hotel slot.
	/// </summary>
	public static class MonopolySuperGrandHotelConsts
	{
		/// <summary>
		/// Unique ids of the queued bonuses, in the order a bonus spin queues them; they start at
		/// 100 to stay clear of the ids the framework queues itself.
		/// </summary>
		public enum BonusID
		{
			PREPAY_TRIGGER = 100,
			TRANS_IN,
			ELEVATOR,
			TYCOON,
			RETRIGGER,
			TRANS_OUT
		}

		/// <summary>
		/// Index of a free-spin award (6 to 10 spins) into the award texts and sounds of the asset
		/// map, which start with 6.
		/// </summary>
		public enum eFreeSpinsTextToDisplay
		{
			_6 = 0,
			_7,
			_8,
			_9,
			_10
		}
	}

	/// <summary>
	/// Symbol ids of the special symbols, the positions in the symbol name arrays of
	/// MonopolySuperGrandHotelAssetMap: 8 going up, 9 hotel, 10 elevator (the bonus).
	/// </summary>
	public enum eSYMTYPES
	{
		UP = 8,
		HOTEL = 9,
		BONUS = 10
	}

	/// <summary>
	/// Fade levels of a hidden and a fully shown sprite.
	/// </summary>
	public static class ScreenConstants
	{
		public const float MIN_FADE_LEVEL = 0f;
		public const float MAX_FADE_LEVEL = 1f;
	}
}
