namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkNightLifeValentine
{
	/// <summary>
	/// Bonus ids the game queues (iUniqueID) and switches on. The values are the bonus state ids of
	/// LockItLinkNightLifeValentineSlotEnums (1 to 12); adding to the lock-it grid from the guarantee is the
	/// lock-it linking state.
	/// </summary>
	public enum LockItLinkNightLifeValentineBonusType
	{
		FREE_SPINS = LockItLinkNightLifeValentineSlotEnums.BONUS_FREESPIN,
		RETRIGGER = LockItLinkNightLifeValentineSlotEnums.BONUS_RETRIGGER,
		ADD_TO_LOCKIT = LockItLinkNightLifeValentineSlotEnums.BONUS_LOCKIT,
		CHOOSER = LockItLinkNightLifeValentineSlotEnums.BONUS_CHOOSE,
		LOCKIT_TALLY = LockItLinkNightLifeValentineSlotEnums.BONUS_LOCKIT_TALLY,
		LOCKIT_GUARANTEE = LockItLinkNightLifeValentineSlotEnums.BONUS_LOCKIT_GUARANTEE_SPIN,
		ADD_TO_LOCKIT_GUARANTEE = LockItLinkNightLifeValentineSlotEnums.BONUS_LOCKIT_LINKING,
		LOCKIT_TRANS_IN_GUARANTEE = LockItLinkNightLifeValentineSlotEnums.BONUS_LOCKIT_TRANSIN_FROM_GUARANTEE,
		LOCKIT_UPDATE_CREDITS = LockItLinkNightLifeValentineSlotEnums.BONUS_LOCKIT_GUARANTEE_UPDATE_CREDIT,
		LOCKIT_DELAY = LockItLinkNightLifeValentineSlotEnums.BONUS_LOCKIT_DELAY,
		JACKPOT_MAJOR = LockItLinkNightLifeValentineSlotEnums.BONUS_MAJOR_JACKPOT,
		JACKPOT_GRAND = LockItLinkNightLifeValentineSlotEnums.BONUS_GRAND_JACKPOT
	}
}
