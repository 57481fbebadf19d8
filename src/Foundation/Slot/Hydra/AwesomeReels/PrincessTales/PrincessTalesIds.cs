namespace RENNOTIA.Foundation.Slot.Hydra.AwesomeReels.PrincessTales
{
	// Ids the slot game names. The symbols are those of PrincessTalesSlotEnums; the values that
	// the names don't show come from the sibling game LoneWolf (same symbols, same code), which
	// writes them as numbers: clump symbol 1, ranked symbols 11 down to 0, burst 13, respin 19,
	// bonus 12 (the greyed range 0 to 12), free-spin bonus 5 and its tease 4, reel sets 0 and 1.

	/// <summary>
	/// Symbol ids of the slot game.
	/// </summary>
	public enum SymbolID
	{
		WILD = PrincessTalesSlotEnums.SYMBOL_WILD,
		MOON = PrincessTalesSlotEnums.SYMBOL_MAN,
		HIGH_1 = PrincessTalesSlotEnums.SYMBOL_JACK,
		WOLF_ON_REEL_ON_BURST = PrincessTalesSlotEnums.SYMBOL_BONUS,
		WOLF_PLUS = PrincessTalesSlotEnums.SYMBOL_BURST,
		MULTI_2X = PrincessTalesSlotEnums.SYMBOL_MULT_2X,
		MULTI_3X = PrincessTalesSlotEnums.SYMBOL_MULT_3X,
		MULTI_5X = PrincessTalesSlotEnums.SYMBOL_MULT_5X,
		MULTI_10X = PrincessTalesSlotEnums.SYMBOL_MULT_10X,
		MULTI_20X = PrincessTalesSlotEnums.SYMBOL_MULT_20X,
		WOLF_MINUS = PrincessTalesSlotEnums.SYMBOL_RESPIN,
		NUM_IDS = PrincessTalesSlotEnums.SYMBOL_COUNT
	}

	/// <summary>
	/// Reel set ids: the main game and the free spins.
	/// </summary>
	public enum SetID
	{
		MAIN_GAME = 0,
		FREE_SPINS = 1
	}

	/// <summary>
	/// Bonus ids the slot game checks.
	/// </summary>
	public enum BonusID
	{
		FREESPINS_TEASE = 4,
		FREESPINS = 5
	}
}
