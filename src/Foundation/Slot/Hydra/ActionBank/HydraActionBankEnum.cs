namespace RENNOTIA.Foundation.Slot.Hydra.ActionBank
{
	/// <summary>
	/// Named ids of the Action Bank slots.
	/// </summary>
	public static class HydraActionBankEnum
	{
		/// <summary>
		/// Bonus unique ids, the bonus states of HydraActionBankSlotEnums (40 to 52). "AB" is the
		/// Action Bank free-spin round, "OTD" the on-the-double free-spin payout, "HZ" the hot
		/// zones.
		/// </summary>
		public static class BonusIDs
		{
			public const int BONUS_ID_TRIGGER_FS = HydraActionBankSlotEnums.BONUS_FS_TRANS_IN;
			public const int BONUS_ID_FS_START = HydraActionBankSlotEnums.BONUS_FS_FREE_SPINS;
			public const int BONUS_ID_FS_OUTRO = HydraActionBankSlotEnums.BONUS_FS_TRANS_OUT;
			public const int BONUS_ID_PICKONE = HydraActionBankSlotEnums.BONUS_PICK_ONE;
			public const int BONUS_ID_FS_INTRO_AB = HydraActionBankSlotEnums.BONUS_ABFS_TRANS_IN;
			public const int BONUS_ID_FS_START_AB = HydraActionBankSlotEnums.BONUS_ABFS_FREE_SPINS;
			public const int BONUS_ID_FS_OUTRO_AB = HydraActionBankSlotEnums.BONUS_ABFS_TRANS_OUT;
			public const int BONUS_ID_PAY_FEATURE_AB = HydraActionBankSlotEnums.BONUS_ABFS_PAYOUT;
			public const int BONUS_ID_PAY_FEATURE_OTD = HydraActionBankSlotEnums.BONUS_FS_DOUBLE_PAYOUT;
			public const int BONUS_ID_PAY_FEATURE_HZ = HydraActionBankSlotEnums.BONUS_HOTZONE;
			public const int BONUS_ID_PAY_FEATURE_JACKPOT = HydraActionBankSlotEnums.BONUS_JACKPOT;
			public const int BONUS_ID_5_OAK = HydraActionBankSlotEnums.BONUS_FIVE_OF_A_KIND;
			public const int BONUS_ID_BIG_WIN = HydraActionBankSlotEnums.BONUS_BIG_WIN;
		}
	}
}
