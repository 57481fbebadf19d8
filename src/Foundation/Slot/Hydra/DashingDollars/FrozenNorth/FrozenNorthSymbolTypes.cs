namespace RENNOTIA.Foundation.Slot.Hydra.DashingDollars.FrozenNorth
{
	/// <summary>
	/// Symbol ids the slot game reads under these names, in the 29-symbol layout of
	/// FrozenNorthSlotEnums and the asset map. Worked out from the game's use of them: the four
	/// names whose main-game partner is one "_TRANS" symbol are the royals, their partners the
	/// coin royals (as Southern Magic pairs its royals with its coin royals, and the math model
	/// puts a coin four ids after its royal), which are also the dashing dollar symbols BL_1 to
	/// BL_8; in free spins each royal pays with its three silver cards (TRANS_1 to TRANS_3, the
	/// cards that transform into the moose, the wolf and the owl), and each of those pays as the
	/// animal it becomes (1x to 3x, the animals 1 to 3 whose transform sounds the asset map keys).
	/// </summary>
	public enum FrozenNorthSymbolTypes
	{
		WILD = FrozenNorthSlotEnums.SYMBOL_WILD,
		SCATTER = FrozenNorthSlotEnums.SYMBOL_BONUS,

		BEAR = FrozenNorthSlotEnums.SYMBOL_S05_ACE,
		WOLF = FrozenNorthSlotEnums.SYMBOL_S06_KING,
		ORCA = FrozenNorthSlotEnums.SYMBOL_S07_QUEEN,
		PENGUIN = FrozenNorthSlotEnums.SYMBOL_S08_JACK,

		BEAR_TRANS = FrozenNorthSlotEnums.SYMBOL_S05_ACE_COIN,
		WOLF_TRANS = FrozenNorthSlotEnums.SYMBOL_S06_KING_COIN,
		ORCA_TRANS = FrozenNorthSlotEnums.SYMBOL_S07_QUEEN_COIN,
		PENGUIN_TRANS = FrozenNorthSlotEnums.SYMBOL_S08_JACK_COIN,

		BL_1 = FrozenNorthSlotEnums.SYMBOL_S05_ACE_COIN,
		BL_2 = FrozenNorthSlotEnums.SYMBOL_S06_KING_COIN,
		BL_4 = FrozenNorthSlotEnums.SYMBOL_S07_QUEEN_COIN,
		BL_8 = FrozenNorthSlotEnums.SYMBOL_S08_JACK_COIN,

		BEAR_TRANS_1 = FrozenNorthSlotEnums.SYMBOL_S05_MOOSE,
		BEAR_TRANS_2 = FrozenNorthSlotEnums.SYMBOL_S05_WOLF,
		BEAR_TRANS_3 = FrozenNorthSlotEnums.SYMBOL_S05_OWL,
		WOLF_TRANS_1 = FrozenNorthSlotEnums.SYMBOL_S06_MOOSE,
		WOLF_TRANS_2 = FrozenNorthSlotEnums.SYMBOL_S06_WOLF,
		WOLF_TRANS_3 = FrozenNorthSlotEnums.SYMBOL_S06_OWL,
		ORCA_TRANS_1 = FrozenNorthSlotEnums.SYMBOL_S07_MOOSE,
		ORCA_TRANS_2 = FrozenNorthSlotEnums.SYMBOL_S07_WOLF,
		ORCA_TRANS_3 = FrozenNorthSlotEnums.SYMBOL_S07_OWL,
		PENGWIN_TRANS_1 = FrozenNorthSlotEnums.SYMBOL_S08_MOOSE,
		PENGWIN_TRANS_2 = FrozenNorthSlotEnums.SYMBOL_S08_WOLF,
		PENGWIN_TRANS_3 = FrozenNorthSlotEnums.SYMBOL_S08_OWL,

		BEAR_1x = FrozenNorthSlotEnums.SYMBOL_S01_MOOSE,
		BEAR_2x = FrozenNorthSlotEnums.SYMBOL_SO2_WOLF,
		BEAR_3x = FrozenNorthSlotEnums.SYMBOL_S03_OWL,
		WOLF_1x = FrozenNorthSlotEnums.SYMBOL_S01_MOOSE,
		WOLF_2x = FrozenNorthSlotEnums.SYMBOL_SO2_WOLF,
		WOLF_3x = FrozenNorthSlotEnums.SYMBOL_S03_OWL,
		ORCA_1x = FrozenNorthSlotEnums.SYMBOL_S01_MOOSE,
		ORCA_2x = FrozenNorthSlotEnums.SYMBOL_SO2_WOLF,
		ORCA_3x = FrozenNorthSlotEnums.SYMBOL_S03_OWL,
		PENGWIN_1x = FrozenNorthSlotEnums.SYMBOL_S01_MOOSE,
		PENGWIN_2x = FrozenNorthSlotEnums.SYMBOL_SO2_WOLF,
		PENGWIN_3x = FrozenNorthSlotEnums.SYMBOL_S03_OWL
	}
}
