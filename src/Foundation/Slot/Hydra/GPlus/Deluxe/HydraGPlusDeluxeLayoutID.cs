namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.Deluxe
{
	/// <summary>
	/// Ids of the GPlusDeluxe_UNITY coordinates (HydraGPlusDeluxeAssetMap.cl_GPlusDeluxeCoords) that
	/// the slot game reads by name. The celebrations read id 1 as the rest point of the reel
	/// scaling sprite, which the slot game places on BASE_BACKGROUND, and ids 24 to 44 for the big
	/// win; the others take the free ids from 2 in the order the slot game first reads them.
	/// </summary>
	public enum HydraGPlusDeluxeLayoutID
	{
		BASE_BACKGROUND = 1,
		MORE_SPINS_LABEL = 2,
		MORE_SPINS_FX = 3,
		MORE_SPINS_FONT = 4,
		FREE_SPINS_AWARDED_FONT = 5,
		FREE_SPINS_AWARDED_LABEL = 6,
		START_FS_BUTTON = 7,
		TALLY_BOARD_FONT = 8,
		TALLY_BOARD = 9,
		PAYGLASS_AREA = 10,
		PAYGLASS_LEFT_BUTTON = 11,
		PAYGLASS_RETURN_BUTTON = 12,
		PAYGLASS_RIGHT_BUTTON = 13,
		COUNT_UP = 14,
		WIN_METERS = 15,
		TOP_DASHBOARD = 16,
		BASE_GAME_PAYLINES_BANNER = 17
	}
}
