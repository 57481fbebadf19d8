namespace RENNOTIA.Foundation.Slot.Hydra.Colossal
{
	/// <summary>
	/// Bonus unique ids of the Colossal slots, the contiguous 93 to 99 block of
	/// HydraColossalSlotEnums; TRIGGERED is the free-spin bonus queued by the trigger.
	/// </summary>
	public enum BonusUniqueIds
	{
		PAYLINE_AND_HEATMETER_COUNTUP = HydraColossalSlotEnums.BONUS_PAYLINE_COUNTUP_HEAT_METER,
		TRIGGERED = HydraColossalSlotEnums.BONUS_FREE_SPINS,
		TRANS_IN = HydraColossalSlotEnums.BONUS_TRANS_IN,
		TRANS_OUT = HydraColossalSlotEnums.BONUS_TRANS_OUT,
		RETRIGGER = HydraColossalSlotEnums.BONUS_RETRIGGER,
		TALLY = HydraColossalSlotEnums.BONUS_TALLY,
		CLICK_TO_CONTINUE = HydraColossalSlotEnums.BONUS_CLICK_TO_CONTINUE
	}

	public enum ReelSetTypes
	{
		MAIN = HydraColossalSlotEnums.REEL_SET_MAIN,
		FREEGAME = HydraColossalSlotEnums.REEL_SET_FREE
	}
}
