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

namespace RENNOTIA.Foundation.Slot.Hydra.Colossal
{
	/// <summary>
	/// Celebration levels of the Colossal slots as indexes into the celebration thresholds:
	/// level 0 (no celebration) and then big, super big, mega big win and jackpot.
	/// </summary>
	public enum E_Celebrations
	{
		THRESHOLD_NONE = 0,
		THRESHOLD_BIG_WIN,
		THRESHOLD_SUPER_BIG_WIN,
		THRESHOLD_MEGA_BIG_WIN,
		THRESHOLD_JACKPOT
	}
}
