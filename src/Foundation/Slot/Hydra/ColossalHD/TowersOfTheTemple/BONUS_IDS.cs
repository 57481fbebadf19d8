namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.TowersOfTheTemple
{
	/// <summary>
	/// Bonus ids TowersOfTheTempleSlotGame queues and switches on. The values are the colossal HD
	/// bonus ids of HydraColossalSlotEnumsHD, which the base game HydraColossalSlotGameHD queues
	/// and handles.
	/// </summary>
	public enum BONUS_IDS
	{
		BONUS_HEAT_METER = HydraColossalSlotEnumsHD.BONUS_PAYLINE_COUNTUP_HEAT_METER,
		BONUS_FREE_SPINS = HydraColossalSlotEnumsHD.BONUS_FREE_SPINS,
		BONUS_TRANS_IN = HydraColossalSlotEnumsHD.BONUS_TRANS_IN,
		BONUS_TRANS_OUT = HydraColossalSlotEnumsHD.BONUS_TRANS_OUT,
		BONUS_RE_TRIGGER = HydraColossalSlotEnumsHD.BONUS_RETRIGGER,
		BONUS_TALLY = HydraColossalSlotEnumsHD.BONUS_TALLY,
		BONUS_CLICK_TO_CONTINUE = HydraColossalSlotEnumsHD.BONUS_CLICK_TO_CONTINUE
	}
}
