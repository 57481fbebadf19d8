namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.OuijaBoardOfFortune
{
	/// <summary>
	/// Values the slot game names under INFORMATION: the symbols are those of
	/// OuijaBoardOfFortuneSlotEnums (the control symbol its free-spin cheat lands is the bonus
	/// symbol, which starts the free spins); the celebration thresholds stay one penny below the
	/// bet multiples they stand for.
	/// </summary>
	public static class INFORMATION
	{
		public const int SYMBOL_WILD = OuijaBoardOfFortuneSlotEnums.SYMBOL_WILD;
		public const int SYMBOL_A = OuijaBoardOfFortuneSlotEnums.SYMBOL_A;
		public const int SYMBOL_CONTROL_SYM = OuijaBoardOfFortuneSlotEnums.SYMBOL_BONUS;
		public const int ONE_PENNY_BELOW_BET = 1;
	}
}
