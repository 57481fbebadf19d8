namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.CashSpinHD
{
	public partial class CashSpinHDAssetMap
	{
		// Reel sets of the base and free games.
		public const int CONFIG_BASE_REELSET_OFFSET = CashSpinHDSlotEnums.REEL_SET_MAIN;
		public const int CONFIG_FREE_REELSET_OFFSET = CashSpinHDSlotEnums.REEL_SET_FREE;
	}

	/// <summary>
	/// Bonus ids, the free-spins trigger symbol and the money-bag sub-states the game uses by
	/// name (the CashSpinHDSlotEnums numbers).
	/// </summary>
	public static class Conditions_CashSpinHD
	{
		public const int SPECIFIC_TYPE_BONUS_HYDRA_CASHSPIN_MONEYBAG_BONUS = CashSpinHDSlotEnums.BONUS_MONEYBAG;
		public const int SPECIFIC_TYPE_BONUS_WHEELBONUS = CashSpinHDSlotEnums.BONUS_WHEEL;
		public const int SPECIFIC_TYPE_BONUS_HYDRA_CASHSPIN_TRANSITION_IN = CashSpinHDSlotEnums.BONUS_TRANSIN;
		public const int SPECIFIC_TYPE_BONUS_HYDRA_CASHSPIN_TRANSITION_OUT = CashSpinHDSlotEnums.BONUS_TRANSOUT;

		public const int SPECIFIC_SLOT_BONUS_SYMBOL = CashSpinHDSlotEnums.SYMBOL_BONUS;

		// Money-bag bonus sub-states, in the order the bonus passes through them.
		public const int SPECIFIC_BONUS_STATE_MONEYBAG_IDLE = CashSpinHDSlotEnums.STATE_MONEYBAG_FADEIN;
		public const int SPECIFIC_BONUS_STATE_MONEYBAG_IDLE_IN_MOTION = CashSpinHDSlotEnums.STATE_MONEYBAG_PLAYERINPUT;
		public const int SPECIFIC_BONUS_STATE_MONEYBAG_PRIZE_WAIT = CashSpinHDSlotEnums.STATE_MONEYBAG_COUNTINGRESULT;
		public const int SPECIFIC_BONUS_STATE_MONEYBAG_PRIZE_OUTRO = CashSpinHDSlotEnums.STATE_MONEYBAG_REVEAL;
		public const int SPECIFIC_BONUS_STATE_MONEYBAG_OUTRO = CashSpinHDSlotEnums.STATE_MONEYBAG_FADEOUT;
	}
}
