namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuDaoLe
{
	public partial class FuDaoLeMathModel
	{
		/// <summary>
		/// Progressive levels, the PROGRESSIVE_LEVEL_ numbers.
		/// </summary>
		public const int MINI = FuDaoLeSlotEnums.PROGRESSIVE_LEVEL_MINI;
		public const int MINOR = FuDaoLeSlotEnums.PROGRESSIVE_LEVEL_MINOR;
		public const int MAJOR = FuDaoLeSlotEnums.PROGRESSIVE_LEVEL_MAJOR;
		public const int MAXI = FuDaoLeSlotEnums.PROGRESSIVE_LEVEL_MAXI;

		/// <summary>
		/// Symbol ids of the reel strips: wilds first, the picture and card symbols, the red
		/// envelope pieces, then the reveal clump and the bonus (Merkur) symbol, as in the
		/// SYMBOL_ table; SYMBOL_COUNT is the table's count.
		/// </summary>
		public enum SymbolIndices
		{
			WILD = FuDaoLeSlotEnums.SYMBOL_WILD,
			WILD_B,
			SLOT_MACHINE,
			JADE_VASE,
			GOLD_COINS,
			COINS,
			GEMS_BLUE,
			GEMS_GREEN,
			GEMS_WHITE,
			A,
			K,
			Q,
			J,
			B,
			C,
			ENVELOPE,
			ENVELOPE_RIGHT_BOTTOM,
			ENVELOPE_RIGHT_TOP,
			ENVELOPE_LEFT_BOTTOM,
			ENVELOPE_LEFT_TOP_RIGHT_BOTTOM,
			REVEAL = FuDaoLeSlotEnums.SYMBOL_N_REVEAL_CLUMP,
			MERKUR = FuDaoLeSlotEnums.SYMBOL_O_BONUS,
			SYMBOL_COUNT = FuDaoLeSlotEnums.SYMBOL_COUNT
		}

		public enum ReelIndices
		{
			REEL_1,
			REEL_2,
			REEL_3,
			REEL_4,
			REEL_5
		}
	}

	/// <summary>
	/// Bonus ids of the bonus queue, the BONUS_ numbers.
	/// </summary>
	public enum FuDaoLeBonusIDs
	{
		FUDAOLE_BONUS_NUDGING_WILD = FuDaoLeSlotEnums.BONUS_NUDGE,
		FUDAOLE_BONUS_REVEAL = FuDaoLeSlotEnums.BONUS_REVEAL,
		FUDAOLE_BONUS_PICKEM = FuDaoLeSlotEnums.BONUS_GONG_PICKEM,
		FUDAOLE_BONUS_ENVELOPE_FEATURE = FuDaoLeSlotEnums.BONUS_RED_ENVELOPE,
		FUDAOLE_BONUS_FREE_SPINS_RETRIGGER = FuDaoLeSlotEnums.BONUS_RETRIGGER,
		FUDAOLE_BONUS_FREE_SPINS_INTRO = FuDaoLeSlotEnums.BONUS_TRANS_IN,
		// The tally that opens the free spins' way out: the game queues it as the trans-out bonus (id 7).
		FUDAOLE_BONUS_FREE_SPINS_TALLY_INTRO = FuDaoLeSlotEnums.BONUS_TRANS_OUT
	}

	public static class FuDaoLeSlotCoords
	{
		/// <summary>
		/// Slots of pSlotCoords, the COORDS_ numbers.
		/// </summary>
		public enum SlotCoords
		{
			REEL1 = FuDaoLeSlotEnums.COORDS_ReelStrip01,
			REEL2 = FuDaoLeSlotEnums.COORDS_ReelStrip02,
			REEL3 = FuDaoLeSlotEnums.COORDS_ReelStrip03,
			REEL4 = FuDaoLeSlotEnums.COORDS_ReelStrip04,
			REEL5 = FuDaoLeSlotEnums.COORDS_ReelStrip05,
			SYM_MASK = FuDaoLeSlotEnums.COORDS_SampleSymbol,
			PRECOG = FuDaoLeSlotEnums.COORDS_TransitionClipRect,
			FREESPIN_TALLY = FuDaoLeSlotEnums.COORDS_ExtraSpinsAwarded,
			PAYCHART = FuDaoLeSlotEnums.COORDS_HelpWindow
		}
	}

	/// <summary>
	/// Reel sets by game mode, for the collectables.
	/// </summary>
	public static class GAME_MODE
	{
		public const int GAME_MODE_BASE = FuDaoLeSlotEnums.REEL_SET_MAIN;
		public const int GAME_MODE_FREE = FuDaoLeSlotEnums.REEL_SET_FREE;
	}
}
