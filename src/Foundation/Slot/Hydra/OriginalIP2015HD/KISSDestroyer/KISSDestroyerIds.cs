namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.KISSDestroyer
{
	/// <summary>
	/// Symbols the slot game names: each 4-tall head by its top part (the ids the game's
	/// iFourTallHeads lists: A 4, B 8, C 12 and the wild 0), the 4-tall KISS bonus by its top part
	/// (SYMBOL_BONUS_A, the last id the math model's GetKissReelStop keeps the reels away from) and
	/// the mystery cell, the blank the default reels show under a head.
	/// </summary>
	public enum Symbols
	{
		SYM_WILD = KISSDestroyerSlotEnums.SYMBOL_WILD_1,
		SYM_A = KISSDestroyerSlotEnums.SYMBOL_A_1,
		SYM_B = KISSDestroyerSlotEnums.SYMBOL_B_1,
		SYM_C = KISSDestroyerSlotEnums.SYMBOL_C_1,
		SYM_KISS_BONUS = KISSDestroyerSlotEnums.SYMBOL_BONUS_A,
		SYM_KISS_MYSTERY = KISSDestroyerSlotEnums.SYMBOL_BLANK
	}

	/// <summary>
	/// The four reel sets in the order the game builds them: the default base and free-spin sets,
	/// then the KISS (4-tall head) sets drawn over them.
	/// </summary>
	public enum ReelSets
	{
		RS_DEFAULT_BASE = KISSDestroyerSlotEnums.REEL_SET_MAIN,
		RS_DEFAULT_FREESPINS = KISSDestroyerSlotEnums.REEL_SET_FREE,
		RS_KISS_BASE = KISSDestroyerSlotEnums.REEL_SET_KISS_MAIN,
		RS_KISS_FREESPINS = KISSDestroyerSlotEnums.REEL_SET_KISS_FREE
	}

	public enum KISSDestroyer_Sets
	{
		RS_DEFAULT_BASE = ReelSets.RS_DEFAULT_BASE,
		RS_DEFAULT_FREESPINS = ReelSets.RS_DEFAULT_FREESPINS,
		RS_KISS_BASE = ReelSets.RS_KISS_BASE,
		RS_KISS_FREESPINS = ReelSets.RS_KISS_FREESPINS
	}

	/// <summary>
	/// Bonus unique ids, the BONUS_ stages of KISSDestroyerSlotEnums (the game's bonus function
	/// tables hold BONUS_COUNT of them); both delays around the free spins are its post free-spin
	/// delay.
	/// </summary>
	public enum KISSDestroyer_Bonuses
	{
		TRANSITION_INFREESPINS_KISSDESTROYER = KISSDestroyerSlotEnums.BONUS_FREE_SPINS_INTRO,
		TRANSITION_OUTFREESPINS_KISSDESTROYER = KISSDestroyerSlotEnums.BONUS_FREE_SPINS_OUTRO,
		PAYLINE_CELEBRATION_FREESPINS = KISSDestroyerSlotEnums.BONUS_FREE_SPINS,
		INTRO_DELAY = KISSDestroyerSlotEnums.BONUS_FREE_SPINS_POST_FS_DELAY,
		OUTRO_DELAY = KISSDestroyerSlotEnums.BONUS_FREE_SPINS_POST_FS_DELAY,
		MULTIPLIER_LAND_DELAY = KISSDestroyerSlotEnums.BONUS_FREE_SPINS_MULTIPLIER_DELAY
	}

	/// <summary>
	/// What a head adds to the free-spin award: 1 a multiplier, 2 spins, 3 a credit scatter, the
	/// 1-based ids the math model's wild triggers hold and the game's counters read back.
	/// </summary>
	public enum PayAttachment_Symbols
	{
		MULTIPLIER = 1,
		SPINS = 2,
		CREDIT_SCATTER = 3
	}
}
