namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitsWRFGF
{
	/// <summary>
	/// The free-spin kinds a pick'em can award (the PICKEM_PRIZE_ numbers).
	/// </summary>
	public enum FREESPIN_TYPES
	{
		QUICK_HIT_FEVER = QuickHitsWRFGFSlotEnums.PICKEM_PRIZE_QH_FEVER,
		LOCK_N_RESPIN = QuickHitsWRFGFSlotEnums.PICKEM_PRIZE_LOCKING_WILDS,
		THREE_TIMES = QuickHitsWRFGFSlotEnums.PICKEM_PRIZE_TEN_FREESPINS_AT_3X,
		TWO_TIMES = QuickHitsWRFGFSlotEnums.PICKEM_PRIZE_TEN_FREESPINS_AT_2X
	}

	/// <summary>
	/// Reel sets of the free-spin kinds; the multiplier spins use the free reel set.
	/// </summary>
	public enum FREESPIN_REELSETS
	{
		REEL_MULTIPLIER = QuickHitsWRFGFSlotEnums.REEL_SET_FREE,
		REEL_QUICKHITFEVER = QuickHitsWRFGFSlotEnums.REEL_SET_QHFEVER,
		REEL_LOCKINGWILD = QuickHitsWRFGFSlotEnums.REEL_SET_LOCKINGWILDS
	}
}
