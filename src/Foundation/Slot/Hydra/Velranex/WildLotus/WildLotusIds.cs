namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildLotus
{
	// Id sets the game reads by name; the values are the numbers of WildLotusSlotEnums.

	public enum WildLotusSymbols
	{
		INDEX_WILD = WildLotusSlotEnums.SYMBOL_WILD,
		INDEX_FARMER = WildLotusSlotEnums.SYMBOL_A,
		INDEX_POTION = WildLotusSlotEnums.SYMBOL_B,
		INDEX_SCROLL = WildLotusSlotEnums.SYMBOL_C,
		INDEX_FAIRY = WildLotusSlotEnums.SYMBOL_D,
		INDEX_ARTIFACT = WildLotusSlotEnums.SYMBOL_E,
		/// <summary>
		/// The royals (card symbols) run from F to K.
		/// </summary>
		INDEX_ROYAL_START = WildLotusSlotEnums.SYMBOL_F,
		INDEX_ROYAL_END = WildLotusSlotEnums.SYMBOL_K,
		INDEX_BONUS = WildLotusSlotEnums.SYMBOL_BONUS
	}

	/// <summary>
	/// Bonus ids (the BONUS_ numbers); FIVEOAK is the five-of-a-kind banner.
	/// </summary>
	public enum WildLotusSlotBonusType
	{
		FEATURE_WILD = WildLotusSlotEnums.BONUS_FEATURE_WILD,
		TRANSITION_INTRO_ENTER = WildLotusSlotEnums.BONUS_FREE_SPINS_INTRO_ENTER,
		TRANSITION_INTRO_EXIT = WildLotusSlotEnums.BONUS_FREE_SPINS_INTRO_EXIT,
		FREE_GAME = WildLotusSlotEnums.BONUS_FREE_SPINS,
		TRANSITION_OUTRO_ENTER = WildLotusSlotEnums.BONUS_FREE_SPINS_OUTRO_ENTER,
		TRANSITION_OUTRO_EXIT = WildLotusSlotEnums.BONUS_FREE_SPINS_OUTRO_EXIT,
		FIVEOAK = WildLotusSlotEnums.BONUS_BANNER
	}

	public static class HNumberConstants
	{
		public const int MAX_REELS = WildLotusSlotEnums.NUM_OF_REELS;
		public const int MAX_ROWS = WildLotusSlotEnums.NUM_VISIBLE_ROWS;
	}

	public static class CVDefines
	{
		public const int REEL_PER_GAME = WildLotusSlotEnums.NUM_OF_REELS;
		public const int _mnReelIndex_1 = WildLotusSlotEnums.SECOND_REEL;
		public const int _mnReelIndex_3 = WildLotusSlotEnums.FOURTH_REEL;
	}

	public static class WildLotusGameReelSetIDs
	{
		public const int BASE = WildLotusSlotEnums.REEL_SET_MAIN;
		public const int FREE = WildLotusSlotEnums.REEL_SET_FREE;
	}

	/// <summary>
	/// Slots of the coordinate table (the COORDS_ numbers) used by name.
	/// </summary>
	public static class WildLotusCoordIDs
	{
		public const int SYMBOL_WILD = WildLotusSlotEnums.COORDS_SampleSymbolSize;
		public const int SYMBOL_HARDCODED_5OAK_OUTLINE = WildLotusSlotEnums.COORDS_GameScreen;
		public const int TALLY_WAVEHEADER = WildLotusSlotEnums.COORDS_Cel_CreditTallyRect;
		public const int INFOTEXT_STARTSPIN = WildLotusSlotEnums.COORDS_Infotext;
		public const int REEL_BASE_OVERLAY_ALPHABOX = WildLotusSlotEnums.COORDS_Trans_Doors_ClipRectCoord;
		public const int REEL_FREE_OVERLAY_ALPHABOX = WildLotusSlotEnums.COORDS_FG_Trans_DoorsClipRect;
	}

	/// <summary>
	/// Base coordinate slots: the game world and the spin (press to start) button.
	/// </summary>
	public static class HCoordIDs
	{
		public const int WORLD = WildLotusSlotEnums.COORDS_GameScreen;
		public const int SPIN_BUTTON = WildLotusSlotEnums.COORDS_FontRect;
	}

	public static class WildLotusCelebrationIndices
	{
		public const int FIVE_OAK = WildLotusSlotEnums.BANNER_FORWARD;
	}

	/// <summary>
	/// Layers of the free-games transition in composition.
	/// </summary>
	public static class AEComp_WildLotus_Trans_In
	{
		public const int FG_BACKGROUND = WildLotusSlotEnums.LAYERS_Tran_In_ATTACH_FG_Bkg_0;
		public const int FG_FEATURE_OVERLAY = WildLotusSlotEnums.LAYERS_Tras_In_ATTACH_FG_FeatOverlay_1;
		public const int FG_DOORS = WildLotusSlotEnums.LAYERS_Trans_In_ATTACH_DoorsInStatic_2;
		public const int BG_BACKGROUND = WildLotusSlotEnums.LAYERS_Trans_In_ATTACH_BG_Bkg_10;
		public const int PAY_BUTTON = WildLotusSlotEnums.LAYERS_Trans_In_ATTACH_PressToStartStatic_11;
		public const int FG_LEAVES = WildLotusSlotEnums.LAYERS_Trans_In_ATTACH_Leaves_12;
		public const int FG_INFO_TEXT = WildLotusSlotEnums.LAYERS_Trans_In_FG_Trigger_Infotext_13;
	}

	/// <summary>
	/// Layers of the free-games transition out composition.
	/// </summary>
	public static class AEComp_WildLotus_Trans_Out
	{
		public const int FG_BACKGROUND = WildLotusSlotEnums.LAYERS_Trans_Out_ATTACH_FG_Bkg_0;
		public const int FG_FEATURE_OVERLAY = WildLotusSlotEnums.LAYERS_Trans_Out_ATTACH_FG_FeatOverlay_1;
		public const int TALLY_WORD = WildLotusSlotEnums.LAYERS_Trans_Out_ATTACH_TallyStatic_2;
		public const int BG_BACKGROUND = WildLotusSlotEnums.LAYERS_Trans_Out_ATTACH_BG_Bkg_10;
		public const int PAY_BUTTON = WildLotusSlotEnums.LAYERS_Trans_Out_ATTACH_PressToStartStatic_11;
		public const int BG_DOORS = WildLotusSlotEnums.LAYERS_Trans_Out_ATTACH_DoorsInStatic_13;
		public const int BG_LEAVES = WildLotusSlotEnums.LAYERS_Trans_Out_ATTACH_Leaves_14;
		public const int BG_INFO_TEXT = WildLotusSlotEnums.LAYERS_Trans_Out_BG_Infotext_15;
		public const int FG_INFO_TEXT = WildLotusSlotEnums.LAYERS_Trans_Out_FG_Trigger_Infotext_16;
	}

	/// <summary>
	/// Layers of the press-to-start composition: the button, its leaves and the free-games text.
	/// </summary>
	public static class AEComp_WildLotus_PressToStartStatic
	{
		public const int BUTTON = WildLotusSlotEnums.LAYERS_Transitions_PressToStartStatic_Attach_BG_FeatOverlay;
		public const int LEFTLEAF = WildLotusSlotEnums.LAYERS_Transitions_PressToStartStatic_Cel_TallyLeaves_10;
		public const int CENTERLEAF = WildLotusSlotEnums.LAYERS_Transitions_PressToStartStatic_Cel_TallyLeaves_11;
		public const int RIGHTLEAF = WildLotusSlotEnums.LAYERS_Transitions_PressToStartStatic_Cel_TallyLeaves_12;
		public const int TALLLEAF = WildLotusSlotEnums.LAYERS_Transitions_PressToStartStatic_Cel_TallyLeaves_13;
		public const int PUSH_BUTTON = WildLotusSlotEnums.LAYERS_Transitions_PressToStartStatic_Cel_TallyLeaves_14;
		public const int FREEGAMETEXT = WildLotusSlotEnums.LAYERS_Transitions_PressToStartStatic_Infotext;
	}

	/// <summary>
	/// Multiplier text layers of the feature wild intro (before and after the change).
	/// </summary>
	public static class AEComp_WildLotus_Sym_Feat_Intro
	{
		public const int MULTIPLIER_BEFORE = WildLotusSlotEnums.LAYERS_Sym_FeatWild_Intro_ATTACH_SymFeatWild_Multiplier_17;
		public const int MULTIPLIER_AFTER = WildLotusSlotEnums.LAYERS_Sym_FeatWild_Intro_ATTACH_SymFeatWild_Multiplier_18;
	}

	public static class AEComp_WildLotus_Sym_Feat_Pay
	{
		public const int MULTIPLIER = WildLotusSlotEnums.LAYERS_Sym_FeatWild_Pay_ATTACH_SymFeatWild_Multiplier_4;
	}
}
