namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.ClueConfidential
{
	/// <summary>
	/// The values the slot game names under GameConstants, worked out from how it uses each: ids of
	/// ClueConfidentialSlotEnums where it names the same thing, the rest (counts, durations, alphas,
	/// wheel angles) from the calls they go to, as each group says.
	/// </summary>
	public static class GameConstants
	{
		/// <summary>
		/// Arrays, reels and reel sets. The game loops over reels and reel sets with the same count
		/// (5 of each); the visible rows are the 4 of ROWS_COUNT and the fingerprints cover them; the
		/// weapon overlay set (4) builds from the weapon animations; its bonus symbols land on the odd
		/// reels 1, 3 and 5 (indices 0, 2, 4) and the magnifying glass on the middle reel.
		/// </summary>
		public const int ARRAY_LENGTH_OF_ONE = 1;
		public const int FIRST_ARRAY_INDEX = 0;
		public const int NUMBER_OF_HYDRA_SLOT_REELS = ClueConfidentialSlotEnums.REELS_COUNT;
		public const int NUMBER_OF_HYDRA_SLOT_REELSETS = ClueConfidentialSlotEnums.REEL_SET_COUNT;
		public const int HYDRA_SLOT_REEL_PADDING_SPACES = ClueConfidentialSlotEnums.ROWS_COUNT;
		public const int NUMBER_OF_FINGERPRINT_SLOTS = ClueConfidentialSlotEnums.ROWS_COUNT;
		public const int SYM_ROW = 1;
		public const int SYMS_PER_REEL = ClueConfidentialSlotEnums.ROWS_COUNT;
		public const int BASE_REELSET_ID = ClueConfidentialSlotEnums.REEL_SET_MAIN;
		public const int FREESPINS_WEAPON_WILDS_SET_ID = ClueConfidentialSlotEnums.REEL_SET_WEAPONS_OVERLAY;
		public const int FREESPINS_WHEEL_SET_INDEX = ClueConfidentialSlotEnums.FREE_SPINS_ROOMS;
		public const int NUM_NORMAL_SYMBOLS = ClueConfidentialSlotEnums.SYMBOL_COUNT;
		public const int NUM_WEAPON_AND_WILD_SYMBOLS = ClueConfidentialSlotEnums.SYMBOL_WEAPON_COUNT;
		public const int ODD_REEL_MOD = 2;
		public const int FIRST_ODD_REEL = 2;
		public const int SECOND_ODD_REEL = 4;
		public const int PICKEM_HANDDRUM_THRESHOLD = 3;
		public const int MAGNIFYING_GLASS_FLASH_REEL = 2;
		public const float WEAPON_REEL_SPEED_MOD = 1.0f;
		public const float BONUS_REEL_SCALE = 1.0f;

		/// <summary>
		/// Symbol ids of ClueConfidentialSlotEnums.
		/// </summary>
		public const int WILD_SYM_ID = ClueConfidentialSlotEnums.SYMBOL_WILD;
		public const int A_SYM_ID = ClueConfidentialSlotEnums.SYMBOL_A;
		public const int MAGNIFYING_GLASS_SYM_ID = ClueConfidentialSlotEnums.SYMBOL_MAGNIFYING_GLASS;
		public const int BONUS_TOP_SYMBOL_ID = ClueConfidentialSlotEnums.SYMBOL_BONUS_TOP;
		public const int BONUS_BOTTOM_SYMBOL_ID = ClueConfidentialSlotEnums.SYMBOL_BONUS_BOT;
		public const int SUSPECT_SYM_ID = ClueConfidentialSlotEnums.SYMBOL_SUSPECT;
		public const int NUMBER_OF_PERSON_SYMBOLS = 6;

		/// <summary>
		/// Coordinates of ClueConfidentialSlotEnums: reel n of the base and free sets at index 6 - n,
		/// the symbol sizes, the magnifying glass and the wheel centre.
		/// </summary>
		public const int REEL0_RECT_ID = ClueConfidentialSlotEnums.COORDS_Reel1;
		public const int REEL1_RECT_ID = ClueConfidentialSlotEnums.COORDS_Reel2;
		public const int REEL2_RECT_ID = ClueConfidentialSlotEnums.COORDS_Reel3;
		public const int REEL3_RECT_ID = ClueConfidentialSlotEnums.COORDS_Reel4;
		public const int REEL4_RECT_ID = ClueConfidentialSlotEnums.COORDS_Reel5;
		public const int SYM_RECT_ID = ClueConfidentialSlotEnums.COORDS_Reel1Sym1;
		public const int ROOMS_RECT_ID = ClueConfidentialSlotEnums.COORDS_RoomReel1Sym1;
		public const int MAGNIFY_GLASS_RECT_ID = ClueConfidentialSlotEnums.COORDS_MagnifyBox;
		public const int WHEEL_CENTER_RECT_ID = ClueConfidentialSlotEnums.COORDS_WheelCoord;

		/// <summary>
		/// Bonus unique ids, the BONUS_ values of ClueConfidentialSlotEnums; the free spins start at
		/// one spin and the pick adds the rest.
		/// </summary>
		public const int MAGNIFYING_GLASS_BONUS_ID = ClueConfidentialSlotEnums.BONUS_MAGNIFYING_GLASS;
		public const int PICK_EM_BONUS_ID = ClueConfidentialSlotEnums.BONUS_PICK_EM;
		public const int TRANS_IN_A_BONUS_ID = ClueConfidentialSlotEnums.BONUS_TRANS_IN_A;
		public const int TRANS_IN_B_BONUS_ID = ClueConfidentialSlotEnums.BONUS_TRANS_IN_B;
		public const int FEATURE_OVERALL_ID = ClueConfidentialSlotEnums.BONUS_FREE_SPINS;
		public const int TRANS_OUT_A_BONUS_ID = ClueConfidentialSlotEnums.BONUS_TRANS_OUT_A;
		public const int TRANS_OUT_B_BONUS_ID = ClueConfidentialSlotEnums.BONUS_TRANS_OUT_B;
		public const int WEAPON_WILDS_BONUS_ID = ClueConfidentialSlotEnums.BONUS_WEAPON_WILDS;
		public const int ROOM_WHEEL_BONUS_ID = ClueConfidentialSlotEnums.BONUS_WHEEL;
		public const int SPIN_ROOM_BONUS_ID = ClueConfidentialSlotEnums.BONUS_WHEEL_SPIN;
		public const int FREESPINS_MINIMUM = 1;

		/// <summary>
		/// Composition layers: the LAYERS_ constants of ClueConfidentialSlotEnums for what the game puts
		/// on or switches off (the intro particle on the intro-movie layer, the outro particle on the
		/// trans-out layer; the wild-appear overlay's wild, weapon wild and 5x layers; the rooms frame's
		/// two dark wheel halves; the wheel's dark centre); the wheel and wild-appear sprites show tile
		/// 0, the wheel its second tile while blurred.
		/// </summary>
		public const int GENERAL_INTRO_OVER_ID = ClueConfidentialSlotEnums.LAYERS_Clue_IM_ATTACH_IntroMovie;
		public const int GENERAL_OUTRO_SPINS_ID = ClueConfidentialSlotEnums.LAYERS_Trans_2_OutroIn_ATTACH_TransOut;
		public const int WILD_LAYER_ID = ClueConfidentialSlotEnums.LAYERS_Sym_WILDAppear_SymWILD;
		public const int WEAPON_LAYER_ID = ClueConfidentialSlotEnums.LAYERS_Sym_WILDAppear_SymWILD2;
		public const int ROOMS_LAYER_ID = ClueConfidentialSlotEnums.LAYERS_Sym_WILDAppear_FiveX;
		public const int TOP_HALF_ID = ClueConfidentialSlotEnums.LAYERS_Clue_FG4Reels_WheelDark2;
		public const int BOTTOM_HALF_ID = ClueConfidentialSlotEnums.LAYERS_Clue_FG4Reels_WheelDark2_2;
		public const int WHEEL_CENTRAL_PIECE_ID = ClueConfidentialSlotEnums.LAYERS_Clue_RoomWheel_WheelDark;
		public const int WILD_TILE_ID = 0;
		public const int WHEEL_NORMAL_SYMBOL_ID = 0;
		public const int WHEEL_BLUR_SYMBOL_ID = 1;
		public const int NUMBER_OF_TRANS_SPRITES = ClueConfidentialSlotEnums.TRANSITION_COUNT;

		/// <summary>
		/// Weapon wilds: index 0 and 1 of the chosen weapon's id bounds; the chosen weapon's wilds
		/// multiply by CHOSEN_WEAPON_MULTIPLIER.
		/// </summary>
		public const int LOWER_BOUNDS_ID = 0;
		public const int UPPER_BOUNDS_ID = 1;
		public const int MULTIPLIER_AMOUNT = ClueConfidentialSlotEnums.CHOSEN_WEAPON_MULTIPLIER;

		/// <summary>
		/// The room wheel: its nine room layers (9 to 17) carry the nine multipliers, the wheel stop of
		/// each multiplier is its MULTIPLIER_ index, a stop is one room's 40 degree slice and each spin
		/// turns whole extra rounds (more for the 50x and the 10x and up, which anticipate longer).
		/// </summary>
		public const int ROOM_WHEEL_INDEX_MOD = ClueConfidentialSlotEnums.LAYERS_Clue_RoomWheel_ATTACH_Ballroom;
		public const int OPP_ROOM_WHEEL_INDEX_MOD = ClueConfidentialSlotEnums.PRIZE_BALLROOM;
		public const int ROOM_MULTIPLIER_MOD = ClueConfidentialSlotEnums.MULTIPLIER_COUNT;
		public const int NUM_WHEEL_MULTIPLIERS = ClueConfidentialSlotEnums.MULTIPLIER_COUNT;
		public const int FIRST_MULTIPLIER_ID = ClueConfidentialSlotEnums.MULTIPLIER_50;
		public const int WHEEL_50 = ClueConfidentialSlotEnums.MULTIPLIER_50;
		public const int WHEEL_2 = ClueConfidentialSlotEnums.MULTIPLIER_2;
		public const int WHEEL_3 = ClueConfidentialSlotEnums.MULTIPLIER_3;
		public const int WHEEL_4 = ClueConfidentialSlotEnums.MULTIPLIER_4;
		public const int WHEEL_5 = ClueConfidentialSlotEnums.MULTIPLIER_5;
		public const int WHEEL_8 = ClueConfidentialSlotEnums.MULTIPLIER_8;
		public const int WHEEL_10 = ClueConfidentialSlotEnums.MULTIPLIER_10;
		public const int WHEEL_15 = ClueConfidentialSlotEnums.MULTIPLIER_15;
		public const int WHEEL_25 = ClueConfidentialSlotEnums.MULTIPLIER_25;
		public const int LONG_SPIN_THRESHOLD = ClueConfidentialSlotEnums.MULTIPLIER_10;
		public const float WHEEL_ADVANCE = ClueConfidentialSlotEnums.ANGLE_INCREMENT_PER_ROOM;
		public const float WHEEL_DEGREES = 360.0f;
		public const float WHEEL_SPIN_DEGREES = 720.0f;
		public const float WHEEL_LONG_SPIN_DEGREES = 1440.0f;
		public const float WHEEL_SPIN = 3000.0f;
		public const float WHEEL_LONG_SPIN = 5000.0f;
		public const float WHEEL_ANIM = 2000.0f;
		public const float WHEEL_LONG_ANIM = 4000.0f;
		public const float WHEEL_LANDED_FOR_DURATION = 2000.0f;
		public const float WHEEL_INIT_LAST_ANGLE = 0.0f;
		public const float WHEEL_INIT_STOP_ANGLE = 0.0f;
		public const float WHEEL_INIT_ANGLE = 0.0f;
		public const float WHEEL_INIT_SPIN_DEGREES = 0.0f;
		public const float WHEEL_INIT_SPIN = 0.0f;
		public const float WHEEL_INIT_ANIM = 0.0f;
		public const bool WHEEL_INIT_ANTICIPATE = false;

		/// <summary>
		/// The magnifying glass's eight routes (the patterns the game switches on): from the middle
		/// reel to a corner in 600 ms, then from cell to cell in 300 ms, each hop a shallow arc (a tenth of
		/// the screen for the first hop, a twentieth for the others).
		/// </summary>
		public const int NUMBER_OF_PATTERNS = 8;
		public const float MAGNIFY_ZERO_LENGTH = 0.0f;
		public const float MAGNIFY_W_NW_S_N_PATTERN_A_LENGTH = 600.0f;
		public const float MAGNIFY_W_NW_S_N_PATTERN_B_LENGTH = 300.0f;
		public const float MAGNIFY_W_NW_S_N_PATTERN_C_LENGTH = 300.0f;
		public const float MAGNIFY_W_NW_S_N_PATTERN_D_LENGTH = 300.0f;
		public const float MAGNIFY_W_NE_N_S_PATTERN_A_LENGTH = 600.0f;
		public const float MAGNIFY_W_NE_N_S_PATTERN_B_LENGTH = 300.0f;
		public const float MAGNIFY_W_NE_N_S_PATTERN_C_LENGTH = 300.0f;
		public const float MAGNIFY_W_NE_N_S_PATTERN_D_LENGTH = 300.0f;
		public const float MAGNIFY_W_SW_N_S_PATTERN_A_LENGTH = 600.0f;
		public const float MAGNIFY_W_SW_N_S_PATTERN_B_LENGTH = 300.0f;
		public const float MAGNIFY_W_SW_N_S_PATTERN_C_LENGTH = 300.0f;
		public const float MAGNIFY_W_SW_N_S_PATTERN_D_LENGTH = 300.0f;
		public const float MAGNIFY_W_SE_S_N_PATTERN_A_LENGTH = 600.0f;
		public const float MAGNIFY_W_SE_S_N_PATTERN_B_LENGTH = 300.0f;
		public const float MAGNIFY_W_SE_S_N_PATTERN_C_LENGTH = 300.0f;
		public const float MAGNIFY_W_SE_S_N_PATTERN_D_LENGTH = 300.0f;
		public const float MAGNIFY_WE_E_N_S_PATTERN_A_LENGTH = 600.0f;
		public const float MAGNIFY_WE_E_N_S_PATTERN_B_LENGTH = 300.0f;
		public const float MAGNIFY_WE_E_N_S_PATTERN_C_LENGTH = 300.0f;
		public const float MAGNIFY_WE_E_N_S_PATTERN_D_LENGTH = 300.0f;
		public const float MAGNIFY_WE_E_N_S_PATTERN_E_LENGTH = 300.0f;
		public const float MAGNIFY_WE_E_N_S_PATTERN_F_LENGTH = 300.0f;
		public const float MAGNIFY_WE_W_N_S_PATTERN_A_LENGTH = 600.0f;
		public const float MAGNIFY_WE_W_N_S_PATTERN_B_LENGTH = 300.0f;
		public const float MAGNIFY_WE_W_N_S_PATTERN_C_LENGTH = 300.0f;
		public const float MAGNIFY_WE_W_N_S_PATTERN_D_LENGTH = 300.0f;
		public const float MAGNIFY_WE_W_N_S_PATTERN_E_LENGTH = 300.0f;
		public const float MAGNIFY_WE_W_N_S_PATTERN_F_LENGTH = 300.0f;
		public const float MAGNIFY_WE_W_S_N_PATTERN_A_LENGTH = 600.0f;
		public const float MAGNIFY_WE_W_S_N_PATTERN_B_LENGTH = 300.0f;
		public const float MAGNIFY_WE_W_S_N_PATTERN_C_LENGTH = 300.0f;
		public const float MAGNIFY_WE_W_S_N_PATTERN_D_LENGTH = 300.0f;
		public const float MAGNIFY_WE_W_S_N_PATTERN_E_LENGTH = 300.0f;
		public const float MAGNIFY_WE_W_S_N_PATTERN_F_LENGTH = 300.0f;
		public const float MAGNIFY_WE_E_N_S_HALF_HIGHT_B = -0.1f;
		public const float MAGNIFY_WE_E_N_S_HALF_HIGHT_H = -0.05f;
		public const float MAGNIFY_WE_E_N_S_HALF_HIGHT_K = -0.05f;
		public const float MAGNIFY_WE_W_N_S_HALF_HIGHT_B = -0.1f;
		public const float MAGNIFY_WE_W_N_S_HALF_HIGHT_F = -0.05f;
		public const float MAGNIFY_WE_W_N_S_HALF_HIGHT_G = -0.05f;
		public const float MAGNIFY_WE_W_N_S_HALF_HIGHT_L = -0.05f;
		public const float MAGNIFY_WE_W_S_N_HALF_HIGHT_B = -0.1f;
		public const float MAGNIFY_WE_W_S_N_HALF_HIGHT_F = -0.05f;
		public const float MAGNIFY_WE_W_S_N_HALF_HIGHT_I = -0.05f;
		public const float MAGNIFY_WE_W_S_N_HALF_HIGHT_L = -0.05f;
		public const float MAGNIFY_W_NE_N_S_HALF_HIGHT_A = -0.1f;
		public const float MAGNIFY_W_NE_N_S_HALF_HIGHT_E = -0.05f;
		public const float MAGNIFY_W_NE_N_S_HALF_HIGHT_N = -0.05f;
		public const float MAGNIFY_W_NW_S_N_HALF_HIGHT_B = -0.1f;
		public const float MAGNIFY_W_NW_S_N_HALF_HIGHT_F = -0.05f;
		public const float MAGNIFY_W_NW_S_N_HALF_HIGHT_N = -0.05f;
		public const float MAGNIFY_W_SE_S_N_HALF_HIGHT_A = -0.1f;
		public const float MAGNIFY_W_SE_S_N_HALF_HIGHT_E = -0.05f;
		public const float MAGNIFY_W_SE_S_N_HALF_HIGHT_N = -0.05f;
		public const float MAGNIFY_W_SW_N_S_HALF_HIGHT_B = -0.1f;
		public const float MAGNIFY_W_SW_N_S_HALF_HIGHT_F = -0.05f;
		public const float MAGNIFY_W_SW_N_S_HALF_HIGHT_N = -0.05f;

		/// <summary>
		/// Fades: alphas run 0 (hidden) to 1 (shown); fades take 250 ms, the end fade starting 250 ms
		/// before the route ends.
		/// </summary>
		public const float FINGERPRINT_INIT_MIN_ALPHA = 0.0f;
		public const float FINGERPRINT_INIT_MAX_ALPHA = 1.0f;
		public const float FINGERPRINT_INIT_FADE_START_DELAY = 0.0f;
		public const float FINGERPRINT_INIT_FADE_DURATION = 250.0f;
		public const float MAGNIFY_INIT_MIN_ALPHA = 0.0f;
		public const float MAGNIFY_INIT_MAX_ALPHA = 1.0f;
		public const float MAGNIFY_INIT_FADE_IN_DURATION = 250.0f;
		public const float MAGNIFY_FINISHED_MAX_ALPHA = 1.0f;
		public const float MAGNIFY_FINISHED_MIN_ALPHA = 0.0f;
		public const float MAGNIFY_FINISHED_FADE_OUT_DURATION = 250.0f;
		public const float OBSCURER_INIT_MIN_ALPHA = 0.0f;
		public const float OBSCURER_INIT_MAX_ALPHA = 1.0f;
		public const float OBSCURER_INIT_FADE_DURATION = 250.0f;
		public const float OBSCURER_END_ANIM_FADE_OUT_OFFSET = 250.0f;
		public const float OBSCURER_START_ANIM_OFFSET = 0.0f;
		public const float MIN_TRANS_ALPHA = 0.0f;
		public const float MAX_TRANS_ALPHA = 1.0f;
		public const float RECT_INVISABLE_ALPHA = 0.0f;
		public const float RECT_ALPHA = 1.0f;
		public const float RECT_END_ANIM_OPACITY = 1.0f;
		public const float RECT_FADE_OUT_ANIM_ALPHA = 0.0f;
		public const float RECT_FADE_DURATION = 250.0f;
		public const float WILD_APPEAR_FADE_DURATION = 250.0f;

		/// <summary>
		/// Timings in milliseconds: nothing waits where a time is zero (landing effects start as the reel
		/// lands, the intro at once); the pick's trigger shows for 2 s, a transition waits 2 s before a
		/// click continues it, pay and landing effects play 1.5 s, the wheel's multiplier glows 2 s, the
		/// anticipating last reel spins 2 s more, a wild reveal is followed by half a second of silence
		/// and the free-spin music fades out over one second.
		/// </summary>
		public const float ZERO_TIME = 0.0f;
		public const float LAND_ANIM_START_DELAY = 0.0f;
		public const float LAND_SOUND_START_DELAY = 0.0f;
		public const float GENERAL_INTRO_START_DELAY = 0.0f;
		public const float FEATURE_TRIGGERED_FOR_DURATION = 2000.0f;
		public const float TRANS_IN_DURATION = 2000.0f;
		public const float LAND_ANIM_PLAY_LENGTH = 1500.0f;
		public const float SYM_PLAY_LENGTH = 1500.0f;
		public const float MULTIPLIER_PERSIST_LENGTH = 2000.0f;
		public const float REEL_ANTICIPATION_LENGTH = 2000.0f;
		public const float WILD_SILENCE_DURATION = 500.0f;
		public const float OUTRO_AMBIENT_FADE_IN_LENGTH = 1000.0f;

		/// <summary>
		/// A bet per line of a dollar or more (in pennies).
		/// </summary>
		public const int ONE_DOLLAR = 100;
	}

	/// <summary>
	/// Pick'em prizes by their PRIZE_ ids (which the math model deals): the six suspects, six
	/// weapons and nine rooms; NOTHING is one past the last, where the pick cheat wraps to random.
	/// </summary>
	public enum PickemStates
	{
		PICKEM_0_Green = ClueConfidentialSlotEnums.PRIZE_GREEN,
		PICKEM_1_Mustard = ClueConfidentialSlotEnums.PRIZE_MUSTARD,
		PICKEM_2_Peacock = ClueConfidentialSlotEnums.PRIZE_PEACOCK,
		PICKEM_3_Plum = ClueConfidentialSlotEnums.PRIZE_PLUM,
		PICKEM_4_Scarlet = ClueConfidentialSlotEnums.PRIZE_SCARLET,
		PICKEM_5_White = ClueConfidentialSlotEnums.PRIZE_WHITE,
		PICKEM_6_Wrench = ClueConfidentialSlotEnums.PRIZE_WRENCH,
		PICKEM_7_Gun = ClueConfidentialSlotEnums.PRIZE_GUN,
		PICKEM_8_Candlestick = ClueConfidentialSlotEnums.PRIZE_CANDLESTICK,
		PICKEM_9_Pipe = ClueConfidentialSlotEnums.PRIZE_PIPE,
		PICKEM_10_Rope = ClueConfidentialSlotEnums.PRIZE_ROPE,
		PICKEM_11_Knife = ClueConfidentialSlotEnums.PRIZE_KNIFE,
		PICKEM_12_Ballroom = ClueConfidentialSlotEnums.PRIZE_BALLROOM,
		PICKEM_13_Billiard = ClueConfidentialSlotEnums.PRIZE_BILLIARD,
		PICKEM_14_Conservatory = ClueConfidentialSlotEnums.PRIZE_CONSERVATORY,
		PICKEM_15_Dining = ClueConfidentialSlotEnums.PRIZE_DINING,
		PICKEM_16_Hall = ClueConfidentialSlotEnums.PRIZE_HALL,
		PICKEM_17_Kitchen = ClueConfidentialSlotEnums.PRIZE_KITCHEN,
		PICKEM_18_Library = ClueConfidentialSlotEnums.PRIZE_LIBRARY,
		PICKEM_19_Lounge = ClueConfidentialSlotEnums.PRIZE_LOUNGE,
		PICKEM_20_Study = ClueConfidentialSlotEnums.PRIZE_STUDY,
		PICKEM_NOTHING = ClueConfidentialSlotEnums.PRIZE_COUNT
	}

	/// <summary>
	/// What the game compares with a symbol on the reels (the A symbol and the suspect, ids of
	/// ClueConfidentialSlotEnums) or with the prize the pick'em won: the first suspect prize (the
	/// people animations follow the prize order from it), the weapons and the rooms.
	/// </summary>
	public enum ClueConfidentialSlotSymbol
	{
		GENERIC_A = ClueConfidentialSlotEnums.SYMBOL_A,
		SUSPECT = ClueConfidentialSlotEnums.SYMBOL_SUSPECT,
		MISS_SCARLET = ClueConfidentialSlotEnums.PRIZE_GREEN,
		WEPON_WRENCH = ClueConfidentialSlotEnums.PRIZE_WRENCH,
		WEPON_REVOLVER = ClueConfidentialSlotEnums.PRIZE_GUN,
		WEPON_CANDLESTICK = ClueConfidentialSlotEnums.PRIZE_CANDLESTICK,
		WEPON_PIPE = ClueConfidentialSlotEnums.PRIZE_PIPE,
		WEPON_ROPE = ClueConfidentialSlotEnums.PRIZE_ROPE,
		WEPON_KNIFE = ClueConfidentialSlotEnums.PRIZE_KNIFE,
		ROOM_BALLROOM = ClueConfidentialSlotEnums.PRIZE_BALLROOM,
		ROOM_BILLIARD = ClueConfidentialSlotEnums.PRIZE_BILLIARD,
		ROOM_CONSERVATORY = ClueConfidentialSlotEnums.PRIZE_CONSERVATORY,
		ROOM_DINING = ClueConfidentialSlotEnums.PRIZE_DINING,
		ROOM_HALL = ClueConfidentialSlotEnums.PRIZE_HALL,
		ROOM_KITCHEN = ClueConfidentialSlotEnums.PRIZE_KITCHEN,
		ROOM_LIBRARY = ClueConfidentialSlotEnums.PRIZE_LIBRARY,
		ROOM_LOUNGE = ClueConfidentialSlotEnums.PRIZE_LOUNGE,
		ROOM_STUDY = ClueConfidentialSlotEnums.PRIZE_STUDY
	}

	/// <summary>
	/// Each room's layer on the room wheel (LAYERS_Clue_RoomWheel_ATTACH_), which takes a multiplier.
	/// </summary>
	public enum ClueConfidentialRoomSlotSymbol
	{
		ROOM_BALLROOM = ClueConfidentialSlotEnums.LAYERS_Clue_RoomWheel_ATTACH_Ballroom,
		ROOM_BILLIARD = ClueConfidentialSlotEnums.LAYERS_Clue_RoomWheel_ATTACH_Billiard,
		ROOM_CONSERVATORY = ClueConfidentialSlotEnums.LAYERS_Clue_RoomWheel_ATTACH_Conservatory,
		ROOM_DINING = ClueConfidentialSlotEnums.LAYERS_Clue_RoomWheel_ATTACH_Dining,
		ROOM_HALL = ClueConfidentialSlotEnums.LAYERS_Clue_RoomWheel_ATTACH_Hall,
		ROOM_KITCHEN = ClueConfidentialSlotEnums.LAYERS_Clue_RoomWheel_ATTACH_Kitchen,
		ROOM_LIBRARY = ClueConfidentialSlotEnums.LAYERS_Clue_RoomWheel_ATTACH_Library,
		ROOM_LOUNGE = ClueConfidentialSlotEnums.LAYERS_Clue_RoomWheel_ATTACH_Lounge,
		ROOM_STUDY = ClueConfidentialSlotEnums.LAYERS_Clue_RoomWheel_ATTACH_Study
	}

	/// <summary>
	/// The first and last id of each weapon's block of weapon-overlay symbols (its special pieces
	/// included).
	/// </summary>
	public enum ClueConfidentialWeaponSlotSymbol
	{
		WEPON_WRENCH_LOWER = ClueConfidentialSlotEnums.SYMBOL_WRENCH_1,
		WEPON_WRENCH_UPPER = ClueConfidentialSlotEnums.SYMBOL_WRENCH_18_SPECIAL,
		WEPON_REVOLVER_LOWER = ClueConfidentialSlotEnums.SYMBOL_GUN_1,
		WEPON_REVOLVER_UPPER = ClueConfidentialSlotEnums.SYMBOL_GUN_14_SPECIAL,
		WEPON_CANDLESTICK_LOWER = ClueConfidentialSlotEnums.SYMBOL_CANDLESTICK_1,
		WEPON_CANDLESTICK_UPPER = ClueConfidentialSlotEnums.SYMBOL_CANDLESTICK_9_SPECIAL,
		WEPON_PIPE_LOWER = ClueConfidentialSlotEnums.SYMBOL_PIPE_1,
		WEPON_PIPE_UPPER = ClueConfidentialSlotEnums.SYMBOL_PIPE_8_SPECIAL,
		WEPON_ROPE_LOWER = ClueConfidentialSlotEnums.SYMBOL_ROPE_1,
		WEPON_ROPE_UPPER = ClueConfidentialSlotEnums.SYMBOL_ROPE_15_SPECIAL,
		WEPON_KNIFE_LOWER = ClueConfidentialSlotEnums.SYMBOL_KNIFE_1,
		WEPON_KNIFE_UPPER = ClueConfidentialSlotEnums.SYMBOL_KNIFE_13_SPECIAL
	}

	/// <summary>
	/// The magnifying glass's routes, numbered in the order the game handles them.
	/// </summary>
	public enum MagnifyingGlassPattern
	{
		W_NW_S_N = 0,
		W_NE_N_S = 1,
		W_SW_N_S = 2,
		W_SE_S_N = 3,
		WE_E_N_S = 4,
		WE_W_N_S = 5,
		WE_W_S_N = 6,
		WE_E_S_N = 7
	}

	/// <summary>
	/// Celebration levels 1 to 9 in the order the game adds its samples, as the sibling games
	/// (TheSlotSyndicate, OuijaBoardOfFortune) number them.
	/// </summary>
	public enum OriginalIPBuckets2015HD
	{
		MICRO_WIN_ONLY = 1,
		SMALL_WIN = 2,
		MEDIUM_WIN = 3,
		BIG_WIN = 4,
		LARGE_WIN = 5,
		SMALL_JACKPOT_WIN = 6,
		MEDIUM_JACKPOT_WIN = 7,
		LARGE_JACKPOT_WIN = 8,
		JUMBO_JACKPOT_WIN = 9
	}

	/// <summary>
	/// The id the free games report when they end: the free-spin bonus id, plus the mode.
	/// </summary>
	public enum OriginalIPBonusActivationID
	{
		CLUE_CONFIDENTIAL_FREE_GAME = ClueConfidentialSlotEnums.BONUS_FREE_SPINS
	}
}
