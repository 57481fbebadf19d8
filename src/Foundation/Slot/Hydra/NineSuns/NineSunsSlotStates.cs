namespace RENNOTIA.Foundation.Slot.Hydra.NineSuns
{
	/// <summary>
	/// Symbol ids of the Nine Suns slot, with the values of NineSunsSlotEnums; the sun (free-spin
	/// bonus) symbol is the same id on the main and the free-spin reels.
	/// </summary>
	public enum PSymbolValues
	{
		SYMBOL_FREESPIN_BONUS = NineSunsSlotEnums.SYMBOL_BONUS,
		SYMBOL_MAIN_FREESPIN_BONUS = NineSunsSlotEnums.SYMBOL_BONUS,
		SYMBOL_BONUS_WILD_A = NineSunsSlotEnums.SYMBOL_WILD_A,
		SYMBOL_BONUS_WILD_C = NineSunsSlotEnums.SYMBOL_WILD_C,
		SYMBOL_BONUS_WILD_E = NineSunsSlotEnums.SYMBOL_WILD_E,
		MAX_TYPES = NineSunsSlotEnums.SYMBOL_COUNT
	}

	/// <summary>
	/// Bonus unique ids of the Nine Suns slot, with the BONUS_ values of NineSunsSlotEnums; NORMAL
	/// is the base game with no bonus running.
	/// </summary>
	public enum BonusStates
	{
		NORMAL = 0,
		SCATTER_BONUS = NineSunsSlotEnums.BONUS_DUMMY_PAY_LINE,
		PICKEM_START = NineSunsSlotEnums.BONUS_PICKEM_TRANSIN,
		PICKEM = NineSunsSlotEnums.BONUS_PICKEM,
		PICKEM_TRANOUT = NineSunsSlotEnums.BONUS_PICKEM_TRANSOUT,
		FS_TRANIN = NineSunsSlotEnums.BONUS_FREE_SPIN_START,
		FS_TRANOUT = NineSunsSlotEnums.BONUS_FREE_SPIN_TRANSOUT,
		FIVE_OF_A_KIND = NineSunsSlotEnums.BONUS_FIVE_OF_A_KIND,
		FREESPINS = NineSunsSlotEnums.BONUS_FREE_SPINS
	}
}

namespace RENNOTIA.Foundation.Slot.Hydra.NineSuns
{
	/// <summary>
	/// Pick'em prize types, the FS_PRIZE / WILD_PRIZE values of NineSunsSlotEnums.
	/// </summary>
	public enum PickemPrizeTypes
	{
		FREESPIN = NineSunsSlotEnums.FS_PRIZE,
		WILD = NineSunsSlotEnums.WILD_PRIZE
	}

	/// <summary>
	/// Reveal art of the three wild prizes: the last three of the ten picked-value textures
	/// (0 to 6 are the free-spin awards).
	/// </summary>
	public enum WildsInPickem
	{
		A = 7,
		C = 8,
		E = 9
	}
}

namespace RENNOTIA.Foundation.Slot.Hydra.NineSuns
{
	/// <summary>
	/// Bonus sub-states of the Nine Suns pick'em and five-of-a-kind screens. The pick'em steps have
	/// the SUBSTATE_PICKEM_ values of NineSunsSlotEnums (0 to 5), which stay clear of the 100+
	/// bonus states they share a switch with; INTRO follows them and INVALID is "no sub-state".
	/// </summary>
	public enum States
	{
		INVALID = -1,
		DEFAULT = NineSunsSlotEnums.SUBSTATE_PICKEM_WAIT_FOR_SELCTION,
		ACTION_ANIMS_PLAYING = NineSunsSlotEnums.SUBSTATE_PICKEM_SELECTION,
		WAITING_TO_BOOM = NineSunsSlotEnums.SUBSTATE_PICKEM_REEXPLODE,
		DISPLAY_ACHIEVEMENT = NineSunsSlotEnums.SUBSTATE_PICKEM_TALLY_MISSION_ACCOMPNISHED,
		REVEAL_SUNS = NineSunsSlotEnums.SUBSTATE_PICKEM_REVEAL_UNPICKED_SUNS,
		FINALIZE = NineSunsSlotEnums.SUBSTATE_PICKEM_REWARD,
		INTRO = NineSunsSlotEnums.SUBSTATE_PICKEM_REWARD + 1
	}
}
