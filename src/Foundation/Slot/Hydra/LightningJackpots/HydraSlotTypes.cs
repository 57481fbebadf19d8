namespace RENNOTIA.Foundation.Slot.Hydra.LightningJackpots
{
	/// <summary>
	/// Symbol groups of the Lightning Jackpots slot.
	/// </summary>
	public static class HydraSlotTypes
	{
		/// <summary>
		/// The fifteen game-in-game symbols of the main reels, SYMBOL_BASE_GIG_A to _O of
		/// LightningJackpotsSlotEnums: gigs A to E are the minor jackpot (11X to 15X), F to J the
		/// major and K to O the grand, the three colour groups of five.
		/// </summary>
		public enum BASEGAMEREELSYMBOLS
		{
			GIG_MINOR_11X = LightningJackpotsSlotEnums.SYMBOL_BASE_GIG_A,
			GIG_MINOR_12X = LightningJackpotsSlotEnums.SYMBOL_BASE_GIG_B,
			GIG_MINOR_13X = LightningJackpotsSlotEnums.SYMBOL_BASE_GIG_C,
			GIG_MINOR_14X = LightningJackpotsSlotEnums.SYMBOL_BASE_GIG_D,
			GIG_MINOR_15X = LightningJackpotsSlotEnums.SYMBOL_BASE_GIG_E,
			GIG_MAJOR_11X = LightningJackpotsSlotEnums.SYMBOL_BASE_GIG_F,
			GIG_MAJOR_12X = LightningJackpotsSlotEnums.SYMBOL_BASE_GIG_G,
			GIG_MAJOR_13X = LightningJackpotsSlotEnums.SYMBOL_BASE_GIG_H,
			GIG_MAJOR_14X = LightningJackpotsSlotEnums.SYMBOL_BASE_GIG_I,
			GIG_MAJOR_15X = LightningJackpotsSlotEnums.SYMBOL_BASE_GIG_J,
			GIG_GRAND_11X = LightningJackpotsSlotEnums.SYMBOL_BASE_GIG_K,
			GIG_GRAND_12X = LightningJackpotsSlotEnums.SYMBOL_BASE_GIG_L,
			GIG_GRAND_13X = LightningJackpotsSlotEnums.SYMBOL_BASE_GIG_M,
			GIG_GRAND_14X = LightningJackpotsSlotEnums.SYMBOL_BASE_GIG_N,
			GIG_GRAND_15X = LightningJackpotsSlotEnums.SYMBOL_BASE_GIG_O
		}
	}
}

namespace RENNOTIA.Foundation.Slot.Hydra.LightningJackpots
{
	/// <summary>
	/// Coordinates Lightning Jackpots reads under these names, with the COORDS_ indexes of
	/// LightningJackpotsSlotEnums. The idle rects of the fifteen stacked sub-reels follow
	/// CFG_REEL_0_IDLE_RECT and the three game-in-game reels follow CFG_REEL_5_GIG_RECT.
	/// CFG_BASE_GAME_RECT is the slot of the game rect in the base coordinate list.
	/// </summary>
	public static class MAP_CoordsEnums
	{
		public const int CFG_BASE_GAME_RECT = 0;
		public const int CFG_VIEWABLE_GAME_SCREEN = LightningJackpotsSlotEnums.COORDS_GameScreen;
		public const int CFG_REEL_0_IDLE_RECT = LightningJackpotsSlotEnums.COORDS_ReelA;
		public const int CFG_SYMBOL_0_SIZE_RECT = LightningJackpotsSlotEnums.COORDS_SampleSymSize;
		public const int CFG_REEL_5_GIG_RECT = LightningJackpotsSlotEnums.COORDS_Reel01;
		public const int CFG_GIG_SYMBOL_RECT = LightningJackpotsSlotEnums.COORDS_GigSampleSymSize;
	}
}
