namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe
{
	/// <summary>
	/// Indexes into the common GPlus Deluxe coords (HydraGPlusDeluxeFinalAssetMap.pCoords), for the
	/// 5x4 games.
	/// </summary>
	public enum HydraGPlusDeluxeCommonCoordinates
	{
		COORD_IDX_REEL_1_BOUNDS			= HydraGPlusDeluxeFinalSlotEnums.COORDS_Reel1,
		COORD_IDX_REEL_5_BOUNDS			= HydraGPlusDeluxeFinalSlotEnums.COORDS_Reel5,
		COORD_IDX_TALLY_SCORE_BOUNDS	= HydraGPlusDeluxeFinalSlotEnums.COORDS_BigWinMeterFontRect,
		COORD_IDX_REELS_SYMBOL_SIZE		= HydraGPlusDeluxeFinalSlotEnums.COORDS_SymbolSize5x4
	}
}
