namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.TreeOfWealthJadeEternity
{
	// Names the game reads; the values are the numbers of TreeOfWealthJadeEternitySlotEnums.

	public partial class TreeOfWealthJadeEternitySlotGame
	{
		protected const int NUMBER_OF_REELS = TreeOfWealthJadeEternitySlotEnums.NUM_OF_REELS;
	}

	public partial class TreeOfWealthJadeEternityAssetMap
	{
		/// <summary>
		/// Baby pick'em prizes: the four jackpots in the order of the jackpot sample arrays
		/// (mini, minor, major, grand), then coins.
		/// </summary>
		public enum jackpotType
		{
			MINI,
			MINOR,
			MAJOR,
			GRAND,
			COINS
		}
	}

	/// <summary>
	/// Free reel sets A to E, each with its own expanding symbol.
	/// </summary>
	public enum SET_TYPES
	{
		SET_1 = TreeOfWealthJadeEternitySlotEnums.REEL_SET_FREE_A,
		SET_2 = TreeOfWealthJadeEternitySlotEnums.REEL_SET_FREE_B,
		SET_3 = TreeOfWealthJadeEternitySlotEnums.REEL_SET_FREE_C,
		SET_4 = TreeOfWealthJadeEternitySlotEnums.REEL_SET_FREE_D,
		SET_5 = TreeOfWealthJadeEternitySlotEnums.REEL_SET_FREE_E
	}

	/// <summary>
	/// Symbols the reel set handles by name: the wild and the first piece of each set's
	/// expanding symbol (sets 1 to 5 expand A to E).
	/// </summary>
	public enum SYMBOL
	{
		SYM_HR_WILD = TreeOfWealthJadeEternitySlotEnums.SYMBOL_WILD,
		SYM_HR_S1_EXPANDING_0 = TreeOfWealthJadeEternitySlotEnums.SYMBOL_A_EXTENDED_1,
		SYM_HR_S2_EXPANDING_0 = TreeOfWealthJadeEternitySlotEnums.SYMBOL_B_EXTENDED_1,
		SYM_HR_S3_EXPANDING_0 = TreeOfWealthJadeEternitySlotEnums.SYMBOL_C_EXTENDED_1,
		SYM_HR_S4_EXPANDING_0 = TreeOfWealthJadeEternitySlotEnums.SYMBOL_D_EXTENDED_1,
		SYM_HR_S5_EXPANDING_0 = TreeOfWealthJadeEternitySlotEnums.SYMBOL_E_EXTENDED_1
	}
}
