namespace RENNOTIA.Foundation.Slot.Hydra.Fireball
{
	/// <summary>
	/// Top symbols of the mini reel games that name theirs (the ids of FireballSlotEnums, as the
	/// other mini games give theirs as numbers): the top Blazing 7s symbol of slot 1, the Diamond
	/// Line symbol of slot 2, and slot 6's (Bonus Frenzy) jackpot symbol and highest multiplier, its
	/// last reel's top symbol as Triple Bonus Frenzy's is.
	/// </summary>
	public enum FireballSymbolTypes_Base
	{
		BAR = FireballSlotEnums.SYMBOL_MINIREEL1_BLZ7_3,
		DIAMOND = FireballSlotEnums.SYMBOL_MINIREEL2_RED7,
		SEVEN_RED = FireballSlotEnums.SYMBOL_MINIREEL6_JACKPOT,
		RUBY = FireballSlotEnums.SYMBOL_MINIREEL6_3XMULT
	}
}
