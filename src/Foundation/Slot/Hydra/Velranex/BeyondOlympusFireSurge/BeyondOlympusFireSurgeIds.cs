namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BeyondOlympusFireSurge
{
	// Id sets the game reads by name; the values are the numbers of
	// BeyondOlympusFireSurgeSlotEnums.

	public partial class BeyondOlympusFireSurgeSlotGame
	{
		/// <summary>
		/// One fireball per row at most.
		/// </summary>
		public const int _INT_MAX_NUMBER_OF_FIREBALLS_ON_A_REEL = BeyondOlympusFireSurgeSlotEnums.ROW_COUNT;
		public const int _INT_PROG_LEVEL_MAJOR = BeyondOlympusFireSurgeSlotEnums.JACKPOT_MAJOR;
		public const int _INT_PROG_LEVEL_MINOR = BeyondOlympusFireSurgeSlotEnums.JACKPOT_MINOR;
		public const int _INT_PROG_LEVEL_MINI = BeyondOlympusFireSurgeSlotEnums.JACKPOT_MINI;
	}

	/// <summary>
	/// Symbol ids; the fireball is the wild, SCATTER the bonus symbol.
	/// </summary>
	public enum BeyondOlympusFireSurgeSymbols
	{
		FIREBALL = BeyondOlympusFireSurgeSlotEnums.SYMBOL_FIREBALL,
		ZEUS = BeyondOlympusFireSurgeSlotEnums.SYMBOL_ZEUS,
		HERA = BeyondOlympusFireSurgeSlotEnums.SYMBOL_HERA,
		PEGASUS = BeyondOlympusFireSurgeSlotEnums.SYMBOL_PEGASUS,
		SHIELD = BeyondOlympusFireSurgeSlotEnums.SYMBOL_SHIELD,
		HARP = BeyondOlympusFireSurgeSlotEnums.SYMBOL_HARP,
		SCATTER = BeyondOlympusFireSurgeSlotEnums.SYMBOL_BONUS
	}

	/// <summary>
	/// Bonus ids (the BONUS_ numbers).
	/// </summary>
	public enum BonusIDs
	{
		FRD_FREEGAMES = BeyondOlympusFireSurgeSlotEnums.BONUS_FREE_SPINS,
		FRD_DUMMY_PAYOUT = BeyondOlympusFireSurgeSlotEnums.BONUS_DUMMY_PAYOUT,
		FRD_RETRIGGER = BeyondOlympusFireSurgeSlotEnums.BONUS_FS_RETRIGGER,
		FRD_FS_TRANS_IN = BeyondOlympusFireSurgeSlotEnums.BONUS_FS_TRANSIN,
		FRD_FS_FEATURE_TRIGGER = BeyondOlympusFireSurgeSlotEnums.BONUS_FS_FEATURE_TRIGGER,
		FRD_PICKEM = BeyondOlympusFireSurgeSlotEnums.BONUS_PICKEM_BONUS
	}

	public static class BeyondOlympusFireSurgeGame
	{
		/// <summary>
		/// Celebration levels; one bang-up sample each.
		/// </summary>
		public enum CELEBRATION_LEVEL
		{
			NUM_LEVELS = BeyondOlympusFireSurgeSlotEnums.BANGUP_SOUND_COUNT
		}
	}
}
