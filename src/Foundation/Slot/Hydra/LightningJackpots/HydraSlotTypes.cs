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
