namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AztecDawn
{
	public partial class AztecDawnSlotEnums
	{
		/// <summary>
		/// The one large reel of the free games, and the five-reel set whose outer reels fade
		/// while the tall symbols show.
		/// </summary>
		public const int REEL_SET_BIG_REEL = REEL_SET_FREE_MID;
		public const int REEL_SET_TALL_REEL = REEL_SET_BASE;

		// The three tall symbols, each made of three pieces (A, B and C).
		public const int SYMBOL_TALL_BASKET_START = SYMBOL_A_1;
		public const int SYMBOL_TALL_BASKET_END = SYMBOL_A_3;
		public const int SYMBOL_TALL_CROWN_START = SYMBOL_B_1;
		public const int SYMBOL_TALL_CROWN_END = SYMBOL_B_3;
		public const int SYMBOL_TALL_KNIFE_START = SYMBOL_C_1;
		public const int SYMBOL_TALL_KNIFE_END = SYMBOL_C_3;

		// Free-spin transitions (bonus ids) and their timings in milliseconds.
		public const int FREE_SPIN_ID_INTRO = BONUS_FREE_SPINS_INTRO;
		public const int FREE_SPIN_ID_OUTRO = BONUS_FREE_SPINS_OUTRO;
		public const float FREE_SPIN_TIME = 3000f;
		public const float FREE_SPIN_INSTA_SPIN_TIME = 500f;
		public const float FREE_SPIN_HYPE_DURATION = 4000f;
		public const float FREE_SPIN_OUTRO_DURATION = 3000f;

		/// <summary>
		/// Fade of the reel frames and background at the free-games transition (milliseconds).
		/// </summary>
		public const float I_FADE_DURATION = 500f;
	}

	public static class SymbolConfig
	{
		public const int NUM_SYMBOL = AztecDawnSlotEnums.SYMBOL_COUNT;
	}

	/// <summary>
	/// Coordinates the asset map reads by name through its coordinate loader (Coords.STAGE …):
	/// the entries of AztecDawnSlotEnums' coordinate list that hold the same rectangles.
	/// </summary>
	public static class AztecDawnCoordNames
	{
		extension(CoordLoader coords)
		{
			public int STAGE => AztecDawnSlotEnums.COORDS_CenterScreen;
			public int SYMBOL_REVEAL => AztecDawnSlotEnums.COORDS_SampleSymSize;
			public int SYMBOL_REEL_2 => AztecDawnSlotEnums.COORDS_Sample_FGSym;
		}
	}
}
