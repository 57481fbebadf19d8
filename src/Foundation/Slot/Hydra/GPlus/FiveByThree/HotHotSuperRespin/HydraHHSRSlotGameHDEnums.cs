namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.HotHotSuperRespin
{
	/// <summary>
	/// Steps of the HD Hot Hot Super Respin feature: off, awarded, up to three respins, then the zoom
	/// to the prizes.
	/// </summary>
	public enum HHSRBonusSubgameStates
	{
		OFF,
		FEATURE_AWARDED,
		FIRST_SPIN,
		SECOND_SPIN,
		LAST_SPIN,
		ZOOM_TO_PRIZES
	}

	/// <summary>
	/// Bonus ids of the HD Hot Hot Super Respin games. The respin feature is the game's bonus round
	/// (HydraHHSRSlotEnumsHD.BONUS_HHSR); the base game transition only needs an id of its own.
	/// </summary>
	public enum SlotFeatureIDs
	{
		HHSR_WinRespins = HydraHHSRSlotEnumsHD.BONUS_HHSR,
		HHSR_BaseGameTransition = HydraHHSRSlotEnumsHD.BONUS_HHSR + 1
	}
}
