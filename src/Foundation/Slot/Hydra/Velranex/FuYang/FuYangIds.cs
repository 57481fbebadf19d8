namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuYang
{
	// Id sets the game reads as enums; the values are the numbers of FuYangSlotEnums.

	public static class FuYangEnums
	{
		/// <summary>
		/// Bonus ids of the bonus queue (the BONUS_ numbers).
		/// </summary>
		public enum RefBonusID
		{
			FreeSpinIntroBonus = FuYangSlotEnums.BONUS_FREESPIN_INTRO,
			FreeSpinBonus = FuYangSlotEnums.BONUS_FREEGAME,
			FreeSpinOutroBonus = FuYangSlotEnums.BONUS_FREESPIN_OUTRO,
			FiveOfAKindBonus = FuYangSlotEnums.BONUS_FOAK,
			BigWinBonus = FuYangSlotEnums.BONUS_BIG_WIN,
			BigWinBonusFS = FuYangSlotEnums.BONUS_BIG_WIN_FS,
			BlockPayBonus = FuYangSlotEnums.BONUS_BLOCKPAY,
			PickEmIntroBonus = FuYangSlotEnums.BONUS_PICKEM_INTRO,
			PickEmBonus = FuYangSlotEnums.BONUS_PICKEM,
			PickEmOutroBonus = FuYangSlotEnums.BONUS_PICKEM_OUTRO,
			ClickToStart = FuYangSlotEnums.BONUS_CLICKTOSTART
		}
	}

	/// <summary>
	/// Symbols the game handles by name: IDn is symbol n (the odd ids are the picture symbols of
	/// the pick'em), WATER_MARK the free-games bonus symbol, MAX_SLOTS the symbol count.
	/// </summary>
	public enum SymbolEnums
	{
		WILD = FuYangSlotEnums.SYMBOL_WILD,
		ID3 = FuYangSlotEnums.SYMBOL_BP,
		ID5 = FuYangSlotEnums.SYMBOL_CP,
		ID7 = FuYangSlotEnums.SYMBOL_DP,
		ID9 = FuYangSlotEnums.SYMBOL_EP,
		ID11 = FuYangSlotEnums.SYMBOL_FP,
		ID13 = FuYangSlotEnums.SYMBOL_GP,
		WATER_MARK = FuYangSlotEnums.SYMBOL_FG,
		MAX_SLOTS = FuYangSlotEnums.SYMBOL_COUNT
	}

	/// <summary>
	/// Entries of the block-pay symbol name list.
	/// </summary>
	public enum PaySymbols
	{
		WILD,
		FLOWER,
		BIG_YASSA,
		ACE,
		KING,
		QUEEN,
		JACK
	}

	public enum ReelEnums
	{
		Reel0,
		Reel1,
		Reel2,
		Reel3,
		Reel4,
		VisibleRows = FuYangSlotEnums.NUM_OF_ROWS
	}

	/// <summary>
	/// Slots of the coordinate table (the COORDS_ numbers).
	/// </summary>
	public enum FuYangAssetRectEnums
	{
		REEL_SET_0_REEL_0 = FuYangSlotEnums.COORDS_Reel1,
		REEL_SET_0_REEL_1 = FuYangSlotEnums.COORDS_Reel2,
		REEL_SET_0_REEL_2 = FuYangSlotEnums.COORDS_Reel3,
		REEL_SET_0_REEL_3 = FuYangSlotEnums.COORDS_Reel4,
		REEL_SET_0_REEL_4 = FuYangSlotEnums.COORDS_Reel5,
		SYM_MAIN = FuYangSlotEnums.COORDS_Symbol,
		BTN_PICKEM_BUTTON_00 = FuYangSlotEnums.COORDS_lotus_Coord1,
		BTN_PICKEM_BUTTON_01 = FuYangSlotEnums.COORDS_lotus_Coord2,
		BTN_PICKEM_BUTTON_02 = FuYangSlotEnums.COORDS_lotus_Coord3,
		BTN_PICKEM_BUTTON_03 = FuYangSlotEnums.COORDS_lotus_Coord4,
		BTN_PICKEM_BUTTON_04 = FuYangSlotEnums.COORDS_lotus_Coord5,
		BTN_PICKEM_BUTTON_05 = FuYangSlotEnums.COORDS_lotus_Coord6,
		BTN_PICKEM_BUTTON_06 = FuYangSlotEnums.COORDS_lotus_Coord7,
		BTN_PICKEM_BUTTON_07 = FuYangSlotEnums.COORDS_lotus_Coord8,
		BTN_PICKEM_BUTTON_08 = FuYangSlotEnums.COORDS_lotus_Coord9,
		BTN_PICKEM_BUTTON_09 = FuYangSlotEnums.COORDS_lotus_Coord10,
		BTN_PICKEM_BUTTON_10 = FuYangSlotEnums.COORDS_lotus_Coord11,
		BTN_PICKEM_BUTTON_11 = FuYangSlotEnums.COORDS_lotus_Coord12,
		BTN_PICKEM_BUTTON_12 = FuYangSlotEnums.COORDS_lotus_Coord13,
		BTN_PICKEM_BUTTON_13 = FuYangSlotEnums.COORDS_lotus_Coord14,
		BTN_PICKEM_BUTTON_14 = FuYangSlotEnums.COORDS_lotus_Coord15,
		FONT_JP_POS_01 = FuYangSlotEnums.COORDS_JackpotMeterFont01,
		FONT_JP_POS_02 = FuYangSlotEnums.COORDS_JackpotMeterFont02,
		OUTRO_FREE_SPIN_TEXT = FuYangSlotEnums.COORDS_FGOutroTallyFont,
		PAYGLASS_DRAW_RECT = FuYangSlotEnums.COORDS_helpage_coord,
		BLOCKPAY_TEXT = FuYangSlotEnums.COORDS_BlockPayFonts,
		BLOCKPAY_POINT_00 = FuYangSlotEnums.COORDS_3x3Left,
		BLOCKPAY_POINT_01 = FuYangSlotEnums.COORDS_3x3Mid,
		BLOCKPAY_POINT_02 = FuYangSlotEnums.COORDS_3x3Right,
		BLOCKPAY_POINT_03 = FuYangSlotEnums.COORDS_4x3Left,
		BLOCKPAY_POINT_04 = FuYangSlotEnums.COORDS_4x3Right,
		BLOCKPAY_POINT_05 = FuYangSlotEnums.COORDS_5x3Mid
	}
}
