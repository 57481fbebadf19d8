namespace RENNOTIA.Foundation.Slot.Hydra.KronosUnleashed
{
	/// <summary>
	/// HydraTime timer ids of Kronos Unleashed.
	/// </summary>
	public static class KronosUnleashedTimer
	{
		/// <summary>
		/// The jackpot wheel's transition timers, the TIMER_ID_ values of KronosUnleashedSlotEnums.
		/// </summary>
		public enum Type
		{
			TRANS_TO_JACKPOT_FINISH = KronosUnleashedSlotEnums.TIMER_ID_TRANS_IN_JACKPOT,
			TRANS_OUT_FROM_JACKPOT_FINISH = KronosUnleashedSlotEnums.TIMER_ID_TRANS_OUT_JACKPOT
		}
	}
}
