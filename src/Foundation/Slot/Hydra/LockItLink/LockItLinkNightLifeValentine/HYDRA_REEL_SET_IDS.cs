namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkNightLifeValentine
{
	/// <summary>
	/// Reel set ids of the game, as in LockItLinkNightLifeValentineSlotEnums: the guarantee (lock-it selection) set is the one the
	/// game builds as set 2 from its lock-it guarantee symbols, the lock-it set is 3.
	/// </summary>
	public enum HYDRA_REEL_SET_IDS
	{
		Normal = LockItLinkNightLifeValentineSlotEnums.REEL_SET_MAIN,
		FreeSpins = LockItLinkNightLifeValentineSlotEnums.REEL_SET_FREE,
		LockItGuarantee = LockItLinkNightLifeValentineSlotEnums.REEL_SET_LOCKIT_SELECTION,
		LockIt = LockItLinkNightLifeValentineSlotEnums.REEL_SET_LOCKIT
	}
}
