namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondHeat
{
	// Names the game reads; the values are the numbers of DiamondHeatSlotEnums.

	public enum ReelSets
	{
		BASE_GAME = DiamondHeatSlotEnums.REEL_SET_MAIN,
		FREESPIN = DiamondHeatSlotEnums.REEL_SET_FREE
	}

	/// <summary>
	/// Bonus ids of the free-game and wheel tasks (the BONUS_ numbers).
	/// </summary>
	public enum TaskDic
	{
		FreeGame_Intro = DiamondHeatSlotEnums.BONUS_FREEGAME_INTRO,
		FreeGame_Play = DiamondHeatSlotEnums.BONUS_FREEGAME,
		Wheel_Intro = DiamondHeatSlotEnums.BONUS_WHEEL_INTRO,
		Wheel_Play = DiamondHeatSlotEnums.BONUS_WHEEL,
		Wheel_OutTro = DiamondHeatSlotEnums.BONUS_WHEEL_OUTRO,
		FreeSpins_SetUp = DiamondHeatSlotEnums.BONUS_FREEGAME_SETUP,
		WaterMark_Animation = DiamondHeatSlotEnums.BONUS_FREEGAME_WATERMARK,
		Click_To_Continue = DiamondHeatSlotEnums.BONUS_WHEEL_CLICKTOCONTINUE
	}

	/// <summary>
	/// Symbols handled by name. The watermarked (_W) symbols are WATER_MARK (jackpot wild),
	/// UPRIGHT (five bars) and 8 (bell); NON_WILD is the plain five bars; the U-spin symbol is the
	/// free-game trigger.
	/// </summary>
	public enum SymbolsDiamondHeat
	{
		SYM_MAIN_WILD = DiamondHeatSlotEnums.SYMBOL_WILD,
		SYM_SEVEN = DiamondHeatSlotEnums.SYMBOL_SEVEN,
		SYM_WATER_MARK = DiamondHeatSlotEnums.SYMBOL_JACKPOTWILD_W,
		SYM_UPRIGHT = DiamondHeatSlotEnums.SYMBOL_BAR5_W,
		SYM_NON_WILD = DiamondHeatSlotEnums.SYMBOL_BAR5,
		SYM_FREEGAME = DiamondHeatSlotEnums.SYMBOL_BG_USPIN,
		SYM_USPIN = DiamondHeatSlotEnums.SYMBOL_BG_USPIN,
		SYM_USPINANT = DiamondHeatSlotEnums.SYMBOL_FG_USPIN
	}

	public enum GAME_SYMBOL
	{
		SPECIAL_10_JACKPOT = DiamondHeatSlotEnums.SYMBOL_JACKPOTWILD
	}

	/// <summary>
	/// Coordinate slots read as midpoints (the COORDS_ numbers).
	/// </summary>
	public enum PointsDiamondHeat
	{
		BASE_REEL_FRAME_POS = DiamondHeatSlotEnums.COORDS_GameWindow,
		SPIN_BASE = DiamondHeatSlotEnums.COORDS_Info_Text,
		WHEEL_POS = DiamondHeatSlotEnums.COORDS_Wheel_Coord,
		WHEEL_POINTER_POS = DiamondHeatSlotEnums.COORDS_Pointer
	}

	/// <summary>
	/// Coordinate slots read as rects (the COORDS_ numbers).
	/// </summary>
	public enum RectsDiamondHeat
	{
		MAIN_GAME_WINDOW = DiamondHeatSlotEnums.COORDS_GameWindow,
		REEL_FRAME_PLATE = DiamondHeatSlotEnums.COORDS_GameWindow,
		WINDOW_REEL1 = DiamondHeatSlotEnums.COORDS_Reel_01,
		WINDOW_REEL2 = DiamondHeatSlotEnums.COORDS_Reel_02,
		WINDOW_REEL3 = DiamondHeatSlotEnums.COORDS_Reel_03,
		MAIN_SYMBOL = DiamondHeatSlotEnums.COORDS_Coord_Sym,
		WHEEL_POS = DiamondHeatSlotEnums.COORDS_Wheel_Coord
	}

	/// <summary>
	/// Rows of a reel's stop window, 1 to REEL_STOP_COUNT; 2 is the centre (pay) row.
	/// </summary>
	public enum StopPositions
	{
		REEL_STOP_2 = 2,
		FREEGAME_STOP_2 = 2,
		REEL_STOP_COUNT = DiamondHeatSlotEnums.NUM_ROWS
	}

	public enum ReelPositions
	{
		FREEGAME_REEL_3 = DiamondHeatSlotEnums.NUM_REELS - 1
	}

	/// <summary>
	/// The single pay line: its symbols are the ones the collectables count.
	/// </summary>
	public enum WinningLines
	{
		LINE_1 = DiamondHeatSlotEnums.NUM_REELS
	}

	public static class CelebrationTypes
	{
		public const int BIG_WIN = 1;
		public const int HUGE_WIN = 2;
	}
}
