namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone
{
	/// <summary>
	/// Coordinate ids the bonuses read from Coords; each names a slot of the COORDS_ table in
	/// MichaelJacksonIconLeaveMeAloneSlotEnums.
	/// </summary>
	public partial class MichaelJacksonIconLeaveMeAloneAssetMap
	{
		public enum CoordIndexs
		{
			BOOM_BOX = MichaelJacksonIconLeaveMeAloneSlotEnums.COORDS_BB_Multi_Rect,
			BOOM_BOX_TRAIL_END_POINT = MichaelJacksonIconLeaveMeAloneSlotEnums.COORDS_BB_Multi_Rect,
			BOOM_BOX_5X_TARGET = MichaelJacksonIconLeaveMeAloneSlotEnums.COORDS_BB_TwoX_Rect,
			BOOM_BOX_10X_TARGET = MichaelJacksonIconLeaveMeAloneSlotEnums.COORDS_BB_ThreeX_Rect,
			BOOM_BOX_50X_TARGET = MichaelJacksonIconLeaveMeAloneSlotEnums.COORDS_BB_FiveX_Rect,
			BOOM_BOX_MULTIPLIER_BLACK_BACKGROUND = MichaelJacksonIconLeaveMeAloneSlotEnums.COORDS_BB_ClipRect
		}

		public enum MichaelJacksonIconMidPointEnum
		{
			Point_CENTERSCREEN = MichaelJacksonIconLeaveMeAloneSlotEnums.COORDS_CenterScreen,
			Point_REEL_0_LMA = MichaelJacksonIconLeaveMeAloneSlotEnums.COORDS_LMA_Reel_A_Rect,
			Point_REEL_1_LMA = MichaelJacksonIconLeaveMeAloneSlotEnums.COORDS_LMA_Reel_B_Rect,
			Point_REEL_3_LMA = MichaelJacksonIconLeaveMeAloneSlotEnums.COORDS_LMA_Reel_D_Rect,
			Point_REEL_4_LMA = MichaelJacksonIconLeaveMeAloneSlotEnums.COORDS_LMA_Reel_E_Rect
		}

		/// <summary>
		/// The mask over the middle (Leave Me Alone) reel column.
		/// </summary>
		public enum MichaelJacksonIconRectCoordEnum
		{
			Rect_LowerScreenReelLMAColumnMask = MichaelJacksonIconLeaveMeAloneSlotEnums.COORDS_LMA_Reel_C_ClipRect
		}

		public enum TextInteractions
		{
			CENTER_WHEEL_CENTER_MIDPOINT = MichaelJacksonIconLeaveMeAloneSlotEnums.COORDS_Wheel_Rect,
			CENTER_WHEEL_NEEDLE_MIDPOINTS = MichaelJacksonIconLeaveMeAloneSlotEnums.COORDS_Wheel_Pointer_Rect
		}
	}

	public partial class MichaelJacksonIconLeaveMeAloneMathModel
	{
		/// <summary>
		/// Base wild feature: BLACK is the equalizer wilds, WHITE the bad wilds.
		/// </summary>
		public enum BLACK_AND_WHITE_FEATURE_TYPE
		{
			BLACK = MichaelJacksonIconLeaveMeAloneSlotEnums.BASE_WILD_TYPE_EQUALIZER,
			WHITE = MichaelJacksonIconLeaveMeAloneSlotEnums.BASE_WILD_TYPE_BAD
		}

		/// <summary>
		/// Wheel prize types; PICKEM is the credit pick'em.
		/// </summary>
		public enum JACKPOT_TYPES
		{
			JACKPOT = MichaelJacksonIconLeaveMeAloneSlotEnums.JACKPOT_PRIZE_TYPE,
			LEAVE_ME_ALONE = MichaelJacksonIconLeaveMeAloneSlotEnums.LMA_PRIZE_TYPE,
			BOOM_BOX = MichaelJacksonIconLeaveMeAloneSlotEnums.BOOMBOX_PRIZE_TYPE,
			PICKEM = MichaelJacksonIconLeaveMeAloneSlotEnums.CREDIT_PRIZE_TYPE
		}
	}

	public partial class MichaelJacksonIconLeaveMeAloneSlotCelebrations
	{
		/// <summary>
		/// Rollup kinds, the ROLLUP_ numbers.
		/// </summary>
		public enum SPECIAL_FEATURE_TYPES
		{
			BASE = MichaelJacksonIconLeaveMeAloneSlotEnums.ROLLUP_BASE,
			EQUALIZER = MichaelJacksonIconLeaveMeAloneSlotEnums.ROLLUP_EQUALIZER_WILDS,
			BADWILD = MichaelJacksonIconLeaveMeAloneSlotEnums.ROLLUP_BAD_WILDS,
			LEAVE_ME_ALONE = MichaelJacksonIconLeaveMeAloneSlotEnums.ROLLUP_LEAVE_ME_ALONE,
			BOOM_BOX = MichaelJacksonIconLeaveMeAloneSlotEnums.ROLLUP_BOOM_BOX
		}
	}

	/// <summary>
	/// The reels around the middle one, which the Leave Me Alone wild placement skips.
	/// </summary>
	public enum MichaelJacksonIconLeaveMeAloneMidReels
	{
		Reel_0,
		Reel_1,
		Reel_2,
		Reel_3,
		Reel_4,
		NumReels
	}

	public static class MichaelJacksonIconLeaveMeAloneConstants
	{
		/// <summary>
		/// The three boom box multiplier steps, lowest first (the indexes of the multiplier
		/// layers and trail end points).
		/// </summary>
		public enum BoomBoxMultipliers
		{
			FIVE_TIMES,
			TEN_TIMES,
			FIFTY_TIMES
		}
	}

	public static class AssetCoordinateMap
	{
		public const int PAYCHART_DRAW_RECT = MichaelJacksonIconLeaveMeAloneSlotEnums.COORDS_Help_Rect;
	}

	/// <summary>
	/// Timings of the Leave Me Alone free games (milliseconds) and their counts.
	/// </summary>
	public static class MichaelJacksonIconLeaveMeAloneSlotBonusLMAWildPlacementEnums
	{
		public const int NUMBER_OF_SPINS = 8;
		/// <summary>
		/// Entry of a spin's wild-reel list that means no wild is placed on that spin.
		/// </summary>
		public const int NO_WILD_ON_REEL = -1;
		public const int FIRST_SPIN_TO_STOP_FIRST_REEL_OUTSIDE_OF_FIRST_SPIN = NUMBER_OF_SPINS - 1;
		public const float STOP_FIRST_REEL_DELAY = 1000f;
		public const float MJ_MOVIE_PLAY_AFTER_START_TIME = 250f;
		public const float MJ_MOVIE_DURATION_UNTIL_STILL_TRANS = 3000f;
		public const float MJ_MOVIE_STILL_TRANS_TIME = 500f;
		public const float LIGHTS_FOR_GOLDFISH_FADE_LEVEL = 1.0f;
		public const float LIGHTS_FOR_GOLDFISH_ROTATIONAL_TIME = 4000f;
		public const float LIGHTS_FOR_GOLDFISH_ROTATIONAL_START = 0f;
		public const float LIGHTS_FOR_GOLDFISH_ROTATIONAL_END = 360f;
	}

	public static class MichaelJacksonIconLeaveMeAloneSlotBonusBoomBoxEnums
	{
		public const int NUMBER_OF_SPINS = MichaelJacksonIconLeaveMeAloneSlotEnums.NUM_INITIAL_FREE_SPINS;
		public const float DELAY_FIRST_REEL_AFTER_MULTIPLIER_SWITCH = 1500f;
	}

	public static class MichaelJacksonIconLeaveMeAloneSlotBonusEqualizerEnums
	{
		public const float TIME_TO_WAIT_AFTER_EQUALIZER_COMPLETE = 1000f;
		public const float DURATION_SWITCH_TO_NORMAL_REEL_SET = 500f;
	}

	public static class MichaelJacksonIconLeaveMeAloneSlotBonusBadWildsEnums
	{
		public const float TIME_TO_WAIT_AFTER_BAD_WILDS_COMPLETE = 1000f;
		public const float DURATION_SWITCH_TO_NORMAL_REEL_SET = 500f;
	}

	public static class MichaelJacksonIconLeaveMeAloneSlotWheelBonusEnums
	{
		public const float JACKPOT_SYMBOL_DURATION_TO_BLINK = 250f;
	}

	/// <summary>
	/// Sound and reel-stop timings of the base game (milliseconds).
	/// </summary>
	public static class MichaelJacksonIconLeaveMeAloneSlotSoundEnums
	{
		public const float SAMPLE_DURATION_REEL_LAND = 300f;
		public const float DURATION_FIRST_BONUS_SYMBOL_ANIMATION = 1000f;
		public const float STANDARD_SKILL_STOP_DELAY = 200f;
		public const float STOP_REEL_DELAY_FOR_MID_REEL_ANTICIPATION = 2000f;
		public const float TIME_TO_FADE_FOR_MID_REEL_ANTICIPATION_STOP = 500f;
		public const float DURATION_TO_DELAY_SKILL_STOP_FOR_MOVIE_OF_WHEEL = 3000f;
		public const float START_TIME_FOR_MJ_MOVIE = 500f;
		public const float FADE_OUT_DURATION_FOR_MJ_MOVIE = 500f;
		public const float DURATION_OF_MJ_MOVIE_STOP = 3500f;
		public const float TIME_TO_WAIT_AFTER_WIN = 2000f;
		public const float TIME_TO_LOWER_MUSIC_FOR_BONUS_COMPLETE = 1000f;
		public const float TIME_TO_LOWER_BASE_AMBIENT_AFTER_WIN = 1000f;
		public const float TIME_TO_RAISE_BASE_AMBIENT_AFTER_BONUS_COMPLETE = 1000f;
		public const float TIME_TO_RAISE_BASE_AMBIENT_FOR_WIN = 1000f;
	}
}
