namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.ReelRichesFortuneAge
{
	// Ids the game's files name, from ReelRichesFortuneAgeSlotEnums.

	public partial class ReelRichesFortuneAgeSlotGame
	{
		protected const int REEL_SET_MAIN = ReelRichesFortuneAgeSlotEnums.REEL_SET_MAIN;
		protected const int REEL_SET_FREE_SPIN = ReelRichesFortuneAgeSlotEnums.REEL_SET_FREE;
	}

	public partial class ReelRichesFortuneAgeMathModel
	{
		public const int iSYM_WW = ReelRichesFortuneAgeSlotEnums.SYMBOL_WILD;
		public const int iSYM_RULER = ReelRichesFortuneAgeSlotEnums.SYMBOL_RULER;
		/// <summary>The coin that triggers free spins is the bonus symbol.</summary>
		public const int iSYM_COIN = ReelRichesFortuneAgeSlotEnums.SYMBOL_BONUS;
		/// <summary>S1 to S6 are the six coloured coins (12 to 17), wild in the base game.</summary>
		public const int iSYM_S1 = ReelRichesFortuneAgeSlotEnums.SYMBOL_GREY_COIN;
		public const int iSYM_S6 = ReelRichesFortuneAgeSlotEnums.SYMBOL_RED_COIN;
		/// <summary>Three coins trigger free spins (the coin pays from three up).</summary>
		public const int iFS_SYMBOLS_REQUIRED = 3;
	}

	public partial class ReelRichesFortuneAgeAssetMap
	{
		public const int iBONUS_PICKEM = ReelRichesFortuneAgeSlotEnums.BONUS_PICKEM;
		public const int iBONUS_WHEEL = ReelRichesFortuneAgeSlotEnums.BONUS_WHEEL;
	}

	/// <summary>
	/// A pick'em prize: the five gems in the media controller's tally box order (0 to 4), then a
	/// multiplier increase (5) and extra free spins (6).
	/// </summary>
	public enum PrizeValues
	{
		Yellow,
		Green,
		Red,
		Blue,
		Purple,
		MultiplierIncrease,
		FreeSpins
	}
}
