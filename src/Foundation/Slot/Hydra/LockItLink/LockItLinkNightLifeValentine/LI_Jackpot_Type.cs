namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkNightLifeValentine
{
	/// <summary>
	/// Jackpot heart kinds, matched against symbol indices (the game passes the symbol index of a
	/// gold heart, 12 to 15, to GetGoldHeartJackpotVersion), so the values are the gold heart symbol
	/// ids of LockItLinkNightLifeValentineSlotEnums.
	/// </summary>
	public enum LI_Jackpot_Type
	{
		LI_JACKPOT_GRAND = LockItLinkNightLifeValentineSlotEnums.SYMBOL_HEART_GRAND,
		LI_JACKPOT_MAJOR = LockItLinkNightLifeValentineSlotEnums.SYMBOL_HEART_MAJOR,
		LI_JACKPOT_MINOR = LockItLinkNightLifeValentineSlotEnums.SYMBOL_HEART_MINOR,
		LI_JACKPOT_MINI = LockItLinkNightLifeValentineSlotEnums.SYMBOL_HEART_MINI
	}
}
