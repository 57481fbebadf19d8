namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondEternity
{
	/// <summary>
	/// The special symbols of Diamond Eternity, with the ids of DiamondEternitySlotEnums: the
	/// diamond wild, the Fu Bat wild that starts the pick'em, and the half-diamond scatter.
	/// </summary>
	public enum SymbolNumbers
	{
		DIAMOND = DiamondEternitySlotEnums.SYMBOL_WILD,
		DIAMOND_SYMBOL = DiamondEternitySlotEnums.SYMBOL_DIAMOND,
		DIAMOND_WILD = DiamondEternitySlotEnums.SYMBOL_ALTER
	}

	/// <summary>
	/// Jackpot meters, in the JACKPOT_ order of DiamondEternitySlotEnums.
	/// </summary>
	public enum EJackpotMeter
	{
		GRAND = DiamondEternitySlotEnums.JACKPOT_GRAND,
		MAJOR = DiamondEternitySlotEnums.JACKPOT_MAJOR,
		MINOR = DiamondEternitySlotEnums.JACKPOT_MINOR,
		MINI = DiamondEternitySlotEnums.JACKPOT_MINI
	}

	public enum SetIDs
	{
		BASE_SET_ID = DiamondEternitySlotEnums.REEL_SET_MAIN,
		FREE_SPINS_ID = DiamondEternitySlotEnums.REEL_SET_FREE
	}

	/// <summary>
	/// Bonus unique ids, with the BONUS_ values of DiamondEternitySlotEnums.
	/// </summary>
	public enum DiamondEternityBonusIDs
	{
		FREE_SPINS = DiamondEternitySlotEnums.BONUS_FREE_SPINS,
		TRANS_INTO_FS = DiamondEternitySlotEnums.BONUS_TRANS_IN,
		CLICK_TO_CONTINUE_FS = DiamondEternitySlotEnums.BONUS_CLICK_TO_CONTINUE,
		TRANS_INTO_FS_RETRIGGER = DiamondEternitySlotEnums.BONUS_RETRIGGER,
		FUBATPICKEM = DiamondEternitySlotEnums.BONUS_BABY_PICKEM,
		WILD_LAND_DELAY = DiamondEternitySlotEnums.BONUS_WILDLAND_DELAY
	}
}
