namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.ForbiddenDragonsHD
{
	/// <summary>
	/// Bonus ids ForbiddenDragonsHDSlotGame compares with GetCurrentBonusID(). The values are the
	/// colossal HD bonus ids (HydraColossalSlotEnumsHD): the trans-in bonus that opens free spins
	/// from the base game (95), the click-to-start screen (99), the tally (98) and the trans-out
	/// back to the base game (96), as HydraColossalSlotGameHD handles them.
	/// </summary>
	public static class HydraBonustypes
	{
		public const int HYDRA_BASE_GAME_BONUS_ID = HydraColossalSlotEnumsHD.BONUS_TRANS_IN;
		public const int HYDRA_BONUS_CONTINUE_CLICKTOSTART_ID = HydraColossalSlotEnumsHD.BONUS_CLICK_TO_CONTINUE;
		public const int HYDRA_BONUS_TALLY_ID = HydraColossalSlotEnumsHD.BONUS_TALLY;
		public const int HYDRA_BASE_GAME_ID = HydraColossalSlotEnumsHD.BONUS_TRANS_OUT;
	}
}
