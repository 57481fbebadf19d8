namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DancingInRioHD
{
	/// <summary>
	/// Bonus ids SetupCollectablesInfo names: free spins run as the Hydra free-spin bonus, 92.
	/// </summary>
	public enum BonusIDs
	{
		FREESPINS_TRIGGERED = 92
	}

	/// <summary>
	/// The five pictures of a jackpot reel set (DancingInRioHDSlotEnums.REEL_SET_JACKPOT and
	/// REEL_SET_FS_JACKPOT) are its five reels.
	/// </summary>
	public enum StageIDs
	{
		PICTURE_1,
		PICTURE_2,
		PICTURE_3,
		PICTURE_4,
		PICTURE_5
	}

	/// <summary>
	/// Symbols the jackpot reel sets' collectables filter names: the free-spin scatter is the
	/// game's bonus symbol.
	/// </summary>
	public enum BackgroundSymbolIDs
	{
		SID_SCATTER_FREE_SPINS = DancingInRioHDSlotEnums.SYMBOL_BONUS
	}
}
