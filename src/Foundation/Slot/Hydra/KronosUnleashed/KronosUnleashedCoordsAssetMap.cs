namespace RENNOTIA.Foundation.Slot.Hydra.KronosUnleashed
{
	/// <summary>
	/// Coordinate handles of the Kronos Unleashed jackpot wheel, ids into the game's coordinate
	/// data (the COORDS_ list of KronosUnleashedSlotEnums), and the rows of a respin sub-reel.
	/// </summary>
	public static class KronosUnleashedCoordsAssetMap
	{
		public enum COORD_HANDLES
		{
			// The wheel bonus keeps this point as its screen centre.
			IWM_CENTER = KronosUnleashedSlotEnums.COORDS_CenterScreen,
			// The counter board: the coordinate list (COORDS_COUNT ids) holds one counter board,
			// COORDS_Respin_Counter; only the wheel's counter font has a rect of its own.
			IWM_COUNTER_BOARD = KronosUnleashedSlotEnums.COORDS_Respin_Counter,
			IWM_COUNTER_FONT = KronosUnleashedSlotEnums.COORDS_JackpotWheel_CounterFontRect,
			IWM_GOLD_TOTAL_TALLY_FONT = KronosUnleashedSlotEnums.COORDS_JackpotTally_FontRect,
			IWM_REEL1 = KronosUnleashedSlotEnums.COORDS_Jackpot_Reel_01,
			IWM_REEL2 = KronosUnleashedSlotEnums.COORDS_Jackpot_Reel_02,
			IWM_REEL1_GOLD_FONT = KronosUnleashedSlotEnums.COORDS_Jackpot_Wheel_FontRect_01,
			IWM_REEL2_GOLD_FONT = KronosUnleashedSlotEnums.COORDS_Jackpot_Wheel_FontRect_02
		}

		/// <summary>
		/// Rows of a respin sub-reel, which shows one symbol: row 0 is the hidden row above it, so
		/// the visible (middle) symbol is row 1, as KronosUnleashedRespinFeature reads it.
		/// </summary>
		public enum HANDLES_STACKED_REELS
		{
			MIDDLE = 1
		}
	}
}
