namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildFlash
{
	/// <summary>
	/// Entries of the wheel prize value list that hold the jackpots: the wheel stops of the
	/// mega, maxi and mini jackpots (the BONUS_WHEELSTOP_ numbers).
	/// </summary>
	public enum WildFlashWheelPrizes
	{
		MEGA_JACKPOT = WildFlashSlotEnums.BONUS_WHEELSTOP_MEGA_JACKPOT,
		MAXI_JACKPOT = WildFlashSlotEnums.BONUS_WHEELSTOP_MAXI_JACKPOT,
		MINI_JACKPOT = WildFlashSlotEnums.BONUS_WHEELSTOP_MINI_JACKPOT
	}
}
