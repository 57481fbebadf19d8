namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.KronosFatherOfZeusHD
{
	// Ids the game's files name, from KronosFatherOfZeusHDSlotEnums where they name the same thing.

	public partial class KronosFatherOfZeusHDSlotGame
	{
		/// <summary>
		/// Symbols the slot game names: BONUS is the Kronos symbol, QUEEN2 the Kronos of a respin
		/// reel, QUEEN3 the blank, QUEEN4 the free-spin bonus, PROGRESSIVEBONUS the bolt that starts
		/// the jackpot wheel, SCATTER the jackpot symbol it leaves.
		/// </summary>
		private enum Symbols
		{
			WILD = KronosFatherOfZeusHDSlotEnums.SYMBOL_WILD,
			BONUS = KronosFatherOfZeusHDSlotEnums.SYMBOL_KRONOS,
			QUEEN2 = KronosFatherOfZeusHDSlotEnums.SYMBOL_RESPIN_KRONOS,
			QUEEN3 = KronosFatherOfZeusHDSlotEnums.SYMBOL_BLANK,
			QUEEN4 = KronosFatherOfZeusHDSlotEnums.SYMBOL_BONUS,
			PROGRESSIVEBONUS = KronosFatherOfZeusHDSlotEnums.SYMBOL_BOLT,
			SCATTER = KronosFatherOfZeusHDSlotEnums.SYMBOL_JACKPOT
		}

		/// <summary>Sub-states of the respin bonus, in the order the respin runs them.</summary>
		private enum BonusRespinSubState
		{
			INIT = KronosFatherOfZeusHDSlotEnums.SUBSTATE_RESPIN_IN_PROGRESS,
			PRERESPIN = KronosFatherOfZeusHDSlotEnums.SUBSTATE_RESPIN_BONUS_START,
			WHEELBONUS = KronosFatherOfZeusHDSlotEnums.SUBSTATE_RESPIN_BONUS,
			POSTRESPIN = KronosFatherOfZeusHDSlotEnums.SUBSTATE_RESPIN_BONUS_END,
			EXIT_RESPIN = KronosFatherOfZeusHDSlotEnums.SUBSTATE_RESPIN_DONE,
			TRANSITION_RESPIN_EXIT = KronosFatherOfZeusHDSlotEnums.SUBSTATE_RESPIN_EXIT
		}
	}

	public partial class KronosFatherOfZeusHDMathModel
	{
		/// <summary>The bonus that only pays (the dummy action), the respin and the Kronos grow before the pay.</summary>
		public const int BONUS_ID_NORMAL_PAY = KronosFatherOfZeusHDSlotEnums.BONUS_DUMMY_ACTION;
		public const int BONUS_ID_RESPIN = KronosFatherOfZeusHDSlotEnums.BONUS_RESPIN;
		public const int BONUS_ID_PRE_PAY_GROW_KORNOS = KronosFatherOfZeusHDSlotEnums.BONUS_GROW_KRONOS_PREPAY;
		/// <summary>Mini, minor, major, mega and Kronos.</summary>
		public const int JACKPOT_TYPE_COUNT = KronosFatherOfZeusHDSlotEnums.BONUS_SYMBOL_COUNT;
	}

	public partial class KronosFatherOfZeusHDSlotCelebrations
	{
		/// <summary>The states BigWinEventCallback reports (0 start, 1 end).</summary>
		public const int BIGWIN_START = KronosFatherOfZeusHDSlotEnums.BW_START;
		public const int BIGWIN_END = KronosFatherOfZeusHDSlotEnums.BW_END;
		/// <summary>Big-win levels: the big win from level 2 (the word overlay), the huge win from level 3 (the coin spray).</summary>
		public const int BIGWIN = HydraBladeSlotCelebrationsHD.BIGWIN_ONE;
		public const int HUGEBIGWIN = HydraBladeSlotCelebrationsHD.BIGWIN_TWO;

		/// <summary>Main-area award slots: the coin spray starts at level 3, the fireworks at level 4.</summary>
		public enum MainParticleSystemIndexes
		{
			COIN_SPRAY = 3,
			BIG_WIN = 4
		}
	}

	public partial class KronosFatherOfZeusHDLightning
	{
		/// <summary>Tint slots: yellow is COLOR_YELLOW, orange the sixth slot (COLOR_COUNT is 6).</summary>
		public const int COLOR_TYPE_YELLOW = KronosFatherOfZeusHDSlotEnums.COLOR_YELLOW;
		public const int COLOR_TYPE_ORANGE = 5;
	}

	/// <summary>Reel sets (the REEL_SET_ numbers); BONUS is the respin set.</summary>
	public enum KronosFatherOfZeusHDReelSetIndexes
	{
		NORMAL = KronosFatherOfZeusHDSlotEnums.REEL_SET_MAIN,
		FREESPINS = KronosFatherOfZeusHDSlotEnums.REEL_SET_FREE,
		BONUS = KronosFatherOfZeusHDSlotEnums.REEL_SET_RESPIN,
		ANTICIPATION_BG = KronosFatherOfZeusHDSlotEnums.REEL_SET_MAIN_ANTICIPATION,
		ANTICIPATION_FG = KronosFatherOfZeusHDSlotEnums.REEL_SET_FREE_ANTICIPATION
	}

	public enum KronosFatherOfZeusHDReelIndexes
	{
		REEL0, REEL1, REEL2, REEL3, REEL4,
		REEL_COUNT = KronosFatherOfZeusHDSlotEnums.REEL_COUNT
	}

	/// <summary>Rows of a reel (0 and 5 outside the window, 1 to 4 visible); a respin reel stacks four sub-reels.</summary>
	public enum KronosFatherOfZeusHDRowIndexes
	{
		ROW0, ROW1, ROW2, ROW3, ROW4, ROW5,
		ROW_VISIBLE_COUNT = KronosFatherOfZeusHDSlotEnums.ROW_COUNT,
		REEL_VISIBLE_COUNT = KronosFatherOfZeusHDSlotEnums.RESPIN_ROW_COUNT
	}

	public enum KronosFatherOfZeusHDVisibleRowIndexes
	{
		VISIBLE0 = 0,
		VISIBLE5 = 5
	}

	/// <summary>Retrigger sub-states of the free spins.</summary>
	public enum KronosFatherOfZeusHDFreeSpinsSubstate
	{
		INIT_RETRIGGER = KronosFatherOfZeusHDSlotEnums.SUBSTATE_RETRIGGER_SHOW_TEXT,
		WAIT_RETRIGGER = KronosFatherOfZeusHDSlotEnums.SUBSTATE_RETRIGGER_EXIT
	}

	/// <summary>Layers of the free-spins-awarded composition.</summary>
	public enum KronosFatherOfZeusHDFreespinIndexes
	{
		LAYER37_FREESPINS_AWARDED = KronosFatherOfZeusHDSlotEnums.LAYERS_FreeSpinsAwarded_FreeSpinsAwarded_FG_FreeSpinsAwarded_INF,
		LAYER38_FREESPINS_RETRIGGERED = KronosFatherOfZeusHDSlotEnums.LAYERS_FreeSpinsAwarded_FreeSpinsAwarded_ReTrigger_MoreSpinsAwarded_INF
	}

	/// <summary>Layers of the big-win intro composition, one for each flying symbol.</summary>
	public enum KronosFatherOfZeusHDBigWinIndexes
	{
		LAYER35_HIT1 = KronosFatherOfZeusHDSlotEnums.LAYERS_TRN_Intro_Enter_Symbol_1,
		LAYER36_HIT2 = KronosFatherOfZeusHDSlotEnums.LAYERS_TRN_Intro_Enter_Symbol_2,
		LAYER37_HIT3 = KronosFatherOfZeusHDSlotEnums.LAYERS_TRN_Intro_Enter_Symbol_3,
		LAYER38_HIT4 = KronosFatherOfZeusHDSlotEnums.LAYERS_TRN_Intro_Enter_Symbol_4,
		LAYER39_HIT5 = KronosFatherOfZeusHDSlotEnums.LAYERS_TRN_Intro_Enter_Symbol_5
	}

	/// <summary>
	/// Layers of the jackpot symbol composition (megaminormajor) and of its win-line overlay
	/// (Jackpotoverlay, _WL): the jackpot labels and the place the amount text replaces.
	/// </summary>
	public enum KronosFatherOfZeusHDJackpotIndexes
	{
		LAYER9_MEGA_JACKPOT = KronosFatherOfZeusHDSlotEnums.LAYERS_BG_Sym_megaminormajor_FG_Reel_MEGA,
		LAYER10_MAJOR_JACKPOT = KronosFatherOfZeusHDSlotEnums.LAYERS_BG_Sym_megaminormajor_FG_Reel_MAJOR,
		LAYER11_MINI_JACKPOT = KronosFatherOfZeusHDSlotEnums.LAYERS_BG_Sym_megaminormajor_FG_Reel_MINI,
		LAYER12_MINOR_JACKPOT = KronosFatherOfZeusHDSlotEnums.LAYERS_BG_Sym_megaminormajor_FG_Reel_MINOR,
		LAYER13_KRONOS = KronosFatherOfZeusHDSlotEnums.LAYERS_BG_Sym_megaminormajor_FG_Sym_Kronos_Logo,
		PHANTOMSPRITE_PLACE_HOLDER_FOR_PAYBOX = KronosFatherOfZeusHDSlotEnums.LAYERS_BG_Sym_megaminormajor_Sym_MegaMajorMinorReplaceTOP,
		LAYER12_MEGA_JACKPOT_WL = KronosFatherOfZeusHDSlotEnums.LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_FG_Reel_MEGA,
		LAYER13_MAJOR_JACKPOT_WL = KronosFatherOfZeusHDSlotEnums.LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_FG_Reel_MAJOR,
		LAYER14_MINI_JACKPOT_WL = KronosFatherOfZeusHDSlotEnums.LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_FG_Reel_MINI,
		LAYER15_MINOR_JACKPOT_WL = KronosFatherOfZeusHDSlotEnums.LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_FG_Reel_MINOR,
		LAYER16_KRONOS_WL = KronosFatherOfZeusHDSlotEnums.LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_FG_Sym_Kronos_Logo,
		PHANTOMSPRITE_PLACE_HOLDER_FOR_WINLINE_COINS = KronosFatherOfZeusHDSlotEnums.LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_Sym_MegaMajorMinorReplaceTOP
	}

	/// <summary>Jackpots of the wheel, in the math document's "JackpotValues" order: mini, minor, major, mega, Kronos.</summary>
	public enum KronosFatherOfZeusHDJackpotTypes
	{
		JACKPOT_MINI = KronosFatherOfZeusHDSlotEnums.BONUS_SYMBOL_MINI,
		JACKPOT_MINOR = KronosFatherOfZeusHDSlotEnums.BONUS_SYMBOL_MINOR,
		JACKPOT_MAJOR = KronosFatherOfZeusHDSlotEnums.BONUS_SYMBOL_MAJOR,
		JACKPOT_MEGA = KronosFatherOfZeusHDSlotEnums.BONUS_SYMBOL_MEGA,
		JACKPOT_KRONOS = KronosFatherOfZeusHDSlotEnums.BONUS_SYMBOL_KRONOS
	}

	/// <summary>
	/// Symbol ids by number as the reel set names them: the Kronos symbol (9) and its four grown
	/// pieces (14 to 17) pay from the right as well.
	/// </summary>
	public static class HydraSymbolFactory
	{
		public enum HYDRASYMBOL_enum
		{
			LEG_9 = KronosFatherOfZeusHDSlotEnums.SYMBOL_KRONOS,
			LEG_14 = KronosFatherOfZeusHDSlotEnums.SYMBOL_KRONOS_1,
			LEG_15 = KronosFatherOfZeusHDSlotEnums.SYMBOL_KRONOS_2,
			LEG_16 = KronosFatherOfZeusHDSlotEnums.SYMBOL_KRONOS_3,
			LEG_17 = KronosFatherOfZeusHDSlotEnums.SYMBOL_KRONOS_4
		}
	}
}
