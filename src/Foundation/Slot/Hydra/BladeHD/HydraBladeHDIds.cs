namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD
{
	/// <summary>
	/// Rects of the Blade coordinate file ("BladeCoords"): its one rect is the big-win meter over
	/// the info bar, where the free-spin and big-win countups show (HydraBladeSlotGameHD puts it in
	/// its celebration slots 15 to 17).
	/// </summary>
	public enum ID_HYDRABLADE_HD_RECTS
	{
		I_INFO_BAR_FREESPINS_RECT = 0
	}

	/// <summary>
	/// The Blade celebration's main-area particle slots, by celebration level: the coin dump starts
	/// at level 3, the jewels at level 4 (as HydraBladeSlotGameHD adds them).
	/// </summary>
	public enum ID_HYDRABLADE_HD_IMAGES
	{
		I_COIN_DUMP_BL = 3,
		I_COIN_DUMP_TL = 4
	}
}
