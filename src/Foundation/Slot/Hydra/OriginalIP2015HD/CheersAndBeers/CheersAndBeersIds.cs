namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.CheersAndBeers
{
	/// <summary>
	/// Bonus ids of the game; the values are the BONUS_* ids of CheersAndBeersSlotEnums, which the
	/// game's own comments give beside each bonus's unique id.
	/// </summary>
	public enum BonusList
	{
		FREE_SPINS = CheersAndBeersSlotEnums.BONUS_FREE_SPINS,
		FREE_SPINS_TRANS_IN = CheersAndBeersSlotEnums.BONUS_FREE_SPINS_TRANS_IN,
		FREE_SPINS_DELAY = CheersAndBeersSlotEnums.BONUS_FREE_SPINS_POST_FS_DELAY,
		FREE_SPINS_TRANS_OUT = CheersAndBeersSlotEnums.BONUS_FREE_SPINS_TRANS_OUT,
		EXPANDING_WILDS = CheersAndBeersSlotEnums.BONUS_EXPANDING_WILDS,
		MYSTERY_FEATURE = CheersAndBeersSlotEnums.BONUS_MYSTERY_FEATURE,
		SPINNING_WILDS = CheersAndBeersSlotEnums.BONUS_FREE_SPINS_SPINNING_WILDS,
		BONUS_WILD_SWITCH = CheersAndBeersSlotEnums.BONUS_BONUS_WILD_SWITCH
	}

	/// <summary>
	/// Symbol ids as the asset map lists the symbol art: 0 the beer wild, 15 the tap (the slot
	/// whose tile map is left empty for the tap's own composition), 16 the beer bottle, 17 the
	/// bonus and 18 the bonus wild.
	/// </summary>
	public enum DataSymbolTypes
	{
		WILD_SYMBOL = CheersAndBeersSlotEnums.SYMBOL_WILD,
		TAP_SYMBOL = CheersAndBeersSlotEnums.SYMBOL_FEATURE1,
		BEER_BOTTLE_SYMBOL = CheersAndBeersSlotEnums.SYMBOL_FEATURE2,
		BONUS_SYMBOL = CheersAndBeersSlotEnums.SYMBOL_BONUS,
		WILD_BONUS_SYMBOL = CheersAndBeersSlotEnums.SYMBOL_BONUS_WILD
	}

	/// <summary>
	/// Symbols the bonus, tap and bottle effects follow on the reels: the landing bonus symbol,
	/// the tap, and the bottle that spins on the free-spin reels.
	/// </summary>
	public enum BonusWildBeerSymbolTypes
	{
		NORMAL_WILD_BONUS = CheersAndBeersSlotEnums.SYMBOL_BONUS,
		TAP_WILD = CheersAndBeersSlotEnums.SYMBOL_FEATURE1,
		SPINNING_WILD_BONUS = CheersAndBeersSlotEnums.SYMBOL_FEATURE2
	}

	/// <summary>
	/// Celebration levels 1 to 9 in the order the game adds its samples, as the sibling games
	/// (TheSlotSyndicate, OuijaBoardOfFortune) number them.
	/// </summary>
	public enum CelebrationType
	{
		MICRO_CELEBRATION = 1,
		SMALL_CELEBRATION = 2,
		BIG_CELEBRATION_SMALL = 3,
		BIG_CELEBRATION_MEDIUM = 4,
		BIG_CELEBRATION_LARGE = 5,
		JACKPOT_SMALL = 6,
		JACKPOT_MEDIUM = 7,
		JACKPOT_LARGE = 8,
		JACKPOT_MAJOR = 9
	}

	/// <summary>
	/// How many lines each voice pick chooses from: the lengths of the asset map's idle
	/// conversation, conversation and small celebration sample lists.
	/// </summary>
	public enum NumberOfRandomConversations
	{
		IDLE_CONVERSATIONS = 4,
		CONVERSATIONS = 6,
		SMALL_CELEBRATIONS = 5
	}

	public enum SlotMachineCoordRect
	{
		SYMBOL_RECT = CheersAndBeersSlotEnums.COORDS_Symbolsize
	}

	public enum NumberOfSymbolsOnReel
	{
		NORMAL = CheersAndBeersSlotEnums.ROWS_COUNT
	}

	public enum NumberOfReels
	{
		NORMAL = CheersAndBeersSlotEnums.REELS_COUNT
	}
}
