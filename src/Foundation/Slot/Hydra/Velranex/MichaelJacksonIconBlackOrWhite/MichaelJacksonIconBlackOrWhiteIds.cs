namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite
{
	// Id sets the game reads as enums. Each value is the matching number of
	// MichaelJacksonIconBlackOrWhiteSlotEnums (reel sets, symbols, COORDS_ and LAYERS_ slots).

	public enum MJIconBWReelSetIds
	{
		BASE = MichaelJacksonIconBlackOrWhiteSlotEnums.REEL_SET_BASE,
		BLACK_OR_WHITE = MichaelJacksonIconBlackOrWhiteSlotEnums.REEL_SET_BLACK_OR_WHITE_1,
		BLACK_OR_WHITE_NORMAL = MichaelJacksonIconBlackOrWhiteSlotEnums.REEL_SET_BLACK_OR_WHITE_2,
		BLACK_OR_WHITE_BLACKFEATURE = MichaelJacksonIconBlackOrWhiteSlotEnums.REEL_SET_BLACK_OR_WHITE_3,
		BLACK_OR_WHITE_WHITEFEATURE = MichaelJacksonIconBlackOrWhiteSlotEnums.REEL_SET_BLACK_OR_WHITE_4,
		BOOM_BOX = MichaelJacksonIconBlackOrWhiteSlotEnums.REEL_SET_BOOM_BOX
	}

	/// <summary>
	/// Symbols of the base reel set (read both as ints and cast).
	/// </summary>
	public static class MJIconBWBaseReelsetSymbolIds
	{
		public const int WILD = MichaelJacksonIconBlackOrWhiteSlotEnums.SYMBOL_WILD;
		public const int DEFAULT_A = MichaelJacksonIconBlackOrWhiteSlotEnums.SYMBOL_A;
		public const int DEFAULT_B = MichaelJacksonIconBlackOrWhiteSlotEnums.SYMBOL_B;
		public const int DEFAULT_C = MichaelJacksonIconBlackOrWhiteSlotEnums.SYMBOL_C;
		public const int DEFAULT_D = MichaelJacksonIconBlackOrWhiteSlotEnums.SYMBOL_D;
		public const int DEFAULT_E = MichaelJacksonIconBlackOrWhiteSlotEnums.SYMBOL_E;
		public const int DEFAULT_F = MichaelJacksonIconBlackOrWhiteSlotEnums.SYMBOL_F;
		public const int BONUS = MichaelJacksonIconBlackOrWhiteSlotEnums.SYMBOL_BONUS_WH;
	}

	public enum HydraSymbolID
	{
		WILD = MichaelJacksonIconBlackOrWhiteSlotEnums.SYMBOL_WILD
	}

	/// <summary>
	/// Which reel set's symbols an attach setup is for.
	/// </summary>
	public enum SymbolAttachingReelIDS
	{
		BASE = MichaelJacksonIconBlackOrWhiteSlotEnums.REEL_SET_BASE,
		BLACKORWHITE = MichaelJacksonIconBlackOrWhiteSlotEnums.REEL_SET_BLACK_OR_WHITE_1
	}

	/// <summary>
	/// Rollup kinds (the ROLLUP_ numbers); BOW is the Black or White free games, FIVE_PERCENT the
	/// boom box free games.
	/// </summary>
	public enum CelebrationContexts
	{
		NORMAL = MichaelJacksonIconBlackOrWhiteSlotEnums.ROLLUP_BASE,
		EQUALIZER = MichaelJacksonIconBlackOrWhiteSlotEnums.ROLLUP_EQUALIZER_WILDS,
		BADWILD = MichaelJacksonIconBlackOrWhiteSlotEnums.ROLLUP_BAD_WILDS,
		BOW = MichaelJacksonIconBlackOrWhiteSlotEnums.ROLLUP_BLACK_OR_WHITE,
		FIVE_PERCENT = MichaelJacksonIconBlackOrWhiteSlotEnums.ROLLUP_BOOM_BOX
	}

	public enum FreeGameTypes
	{
		BOW = MichaelJacksonIconBlackOrWhiteSlotEnums.FREE_GAMES_TYPE_BLACK_OR_WHITE,
		FIVE_PERCENT_BB = MichaelJacksonIconBlackOrWhiteSlotEnums.FREE_GAMES_TYPE_BOOM_BOX
	}

	/// <summary>
	/// Base wild feature: EQBAR is the equalizer wilds, BADWILD the bad wilds.
	/// </summary>
	public enum WildFeatures
	{
		EQBAR = MichaelJacksonIconBlackOrWhiteSlotEnums.BASE_WILD_TYPE_EQUALIZER,
		BADWILD = MichaelJacksonIconBlackOrWhiteSlotEnums.BASE_WILD_TYPE_BAD
	}

	/// <summary>
	/// No wild feature forced (clears the feature and bin cheats).
	/// </summary>
	public enum WildFeatureConfig
	{
		NONE = -1
	}

	/// <summary>
	/// Wheel prize types (the _PRIZE_TYPE numbers); MULTIPLIER_STOP is the boom box prize,
	/// PICKEM_STOP the credit pick'em.
	/// </summary>
	public enum WheelStopIDs
	{
		WHEEL_JACKPOT_STOP = MichaelJacksonIconBlackOrWhiteSlotEnums.JACKPOT_PRIZE_TYPE,
		BOW_STOP = MichaelJacksonIconBlackOrWhiteSlotEnums.BOW_PRIZE_TYPE,
		MULTIPLIER_STOP = MichaelJacksonIconBlackOrWhiteSlotEnums.BOOMBOX_PRIZE_TYPE,
		PICKEM_STOP = MichaelJacksonIconBlackOrWhiteSlotEnums.CREDIT_PRIZE_TYPE
	}

	public enum PickemWindows
	{
		FIRST_WINDOW = MichaelJacksonIconBlackOrWhiteSlotEnums.CHEAT_WINDOW_WHEEL
	}

	/// <summary>
	/// Bet-per-line thresholds for the number format of the jackpot font.
	/// </summary>
	public static class MJIconBWAssetEnums
	{
		public const int A_HUNDRED = 100;
		public const int A_BILLION = 1000000000;
	}

	/// <summary>
	/// Coordinate slots of the pick'em bonus.
	/// </summary>
	public enum MJ3Element
	{
		MongoosePickEm_GameBox = MichaelJacksonIconBlackOrWhiteSlotEnums.COORDS_GameScreen,
		/// <summary>
		/// First of the three record click zones (left, mid, right).
		/// </summary>
		MongoosePickEm_ClickZone1 = MichaelJacksonIconBlackOrWhiteSlotEnums.COORDS_PickEm_Left_Button,
		/// <summary>
		/// First of the three record positions (left, mid, right).
		/// </summary>
		MongoosePickEm_Pic1 = MichaelJacksonIconBlackOrWhiteSlotEnums.COORDS_PickEm_Left_Coord,
		MongoosePickEm_Meter = MichaelJacksonIconBlackOrWhiteSlotEnums.COORDS_PickEm_Meter_PickEm_Coord,
		Mongoose_Reel_1_Credits = MichaelJacksonIconBlackOrWhiteSlotEnums.COORDS_PickEm_Font_Credit_Rect
	}

	/// <summary>
	/// Layers of the pick'em compositions that get a sprite attached.
	/// </summary>
	public enum MJ3SpriteLayer
	{
		// pick'em trans-in
		G_EFX_Back = MichaelJacksonIconBlackOrWhiteSlotEnums.LAYERS_PickEm_Trans_In_ATTACH_PickEm_Trans_In01_EFX_7,
		G_EFX_FrontOfLedger = MichaelJacksonIconBlackOrWhiteSlotEnums.LAYERS_PickEm_Trans_In_ATTACH_PickEm_Trans_In02_EFX_2,
		G_Symbol1_UnwrittenData = MichaelJacksonIconBlackOrWhiteSlotEnums.LAYERS_PickEm_Trans_In_ATTACH_Speaker_12,
		G_WinningLabel = MichaelJacksonIconBlackOrWhiteSlotEnums.LAYERS_PickEm_Trans_In_ATTACH_Speaker_13,
		G_BBCloud_BackConeLights = MichaelJacksonIconBlackOrWhiteSlotEnums.LAYERS_PickEm_Trans_In_ATTACH_Record_10,
		// pick'em meter
		Meter_Edge_Sparkle = MichaelJacksonIconBlackOrWhiteSlotEnums.LAYERS_PickEm_Meter_ATTACH_EFX_14,
		// bonus credit text
		G_Reel2 = MichaelJacksonIconBlackOrWhiteSlotEnums.LAYERS_PickEm_Credit_Text_ATTACH_GoldBurst_EFX_2,
		// record picks
		VelranexLogo = MichaelJacksonIconBlackOrWhiteSlotEnums.LAYERS_PickEm_Record_Picks_ATTACH_PickEm_Record_Picks_EFX_5,
		Microphone = MichaelJacksonIconBlackOrWhiteSlotEnums.LAYERS_PickEm_Record_Picks_ATTACH_EFX_3,
		BattleOfWheels_RecordBonusing = MichaelJacksonIconBlackOrWhiteSlotEnums.LAYERS_PickEm_Record_Picks_ATTACH_Pick_4,
		BoomBox_MinimumPayoutLedger = MichaelJacksonIconBlackOrWhiteSlotEnums.LAYERS_PickEm_Record_Picks_ATTACH_EFX_6
	}

	public static class MichaelJacksonIconBlackOrWhiteCoords
	{
		/// <summary>
		/// Coordinate slots of the wheel bonus.
		/// </summary>
		public enum AnchorSlots
		{
			SCREEN = MichaelJacksonIconBlackOrWhiteSlotEnums.COORDS_GameScreen,
			WHEEL_POINTER = MichaelJacksonIconBlackOrWhiteSlotEnums.COORDS_Wheel_Pointer_Rect,
			WHEEL_RECORD_BKG = MichaelJacksonIconBlackOrWhiteSlotEnums.COORDS_Wheel_Rect
		}

		/// <summary>
		/// Layers of the pick'em background (the trans-in composition) used by the wheel bonus.
		/// </summary>
		public enum PickEmAECLayerIDs
		{
			WHEEL_SPEAKER_RIGHT = MichaelJacksonIconBlackOrWhiteSlotEnums.LAYERS_PickEm_Trans_In_ATTACH_Speaker_12,
			WHEEL_SPEAKER_LEFT = MichaelJacksonIconBlackOrWhiteSlotEnums.LAYERS_PickEm_Trans_In_ATTACH_Speaker_13,
			FEATHER_ANIM_01 = MichaelJacksonIconBlackOrWhiteSlotEnums.LAYERS_PickEm_Trans_In_ATTACH_PickEm_Trans_In01_EFX_7,
			FEATHER_ANIM_02 = MichaelJacksonIconBlackOrWhiteSlotEnums.LAYERS_PickEm_Trans_In_ATTACH_PickEm_Trans_In02_EFX_2
		}
	}
}
