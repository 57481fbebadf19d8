namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RocketBash
{
	/// <summary>
	/// Feature types in the order of the math model's listReelFeatures, the BONUS_FIREWORKS_
	/// values of RocketBashSlotEnums.
	/// </summary>
	public partial class RocketBashMathModel
	{
		public const int FIREWORK_ROUND_PAYS_PICKEM = RocketBashSlotEnums.BONUS_FIREWORKS_PICKEM;
		public const int FIREWORK_ROUND_PAYS_MULTIPLIER = RocketBashSlotEnums.BONUS_FIREWORKS_MULTIPLIER;
		public const int FIREWORK_ROUND_PAYS_FULL_REEL_WILD = RocketBashSlotEnums.BONUS_FIREWORKS_FULL_REEL_WILD;
		public const int FIREWORK_ROUND_PAYS_RAINING_WILDS = RocketBashSlotEnums.BONUS_FIREWORKS_RAINING_WILDS;
		public const int FIREWORK_ROUND_FREE_SPINS = RocketBashSlotEnums.BONUS_FIREWORKS_FREE_SPINS;
	}

	/// <summary>
	/// Symbol ids of RocketBashSlotEnums: the three pieces of the full-reel wild top to bottom, the
	/// flare of the bottom reels and the sparkler (firework) of the top reels, which is also what
	/// the free spins count as their trigger.
	/// </summary>
	public static class SymbolTypes
	{
		public const int WILD = RocketBashSlotEnums.SYMBOL_WILD;
		public const int WILD_FULLREEL_TOP = RocketBashSlotEnums.SYMBOL_FULL_REEL_WILD_A;
		public const int WILD_FULLREEL_MIDDLE = RocketBashSlotEnums.SYMBOL_FULL_REEL_WILD_B;
		public const int WILD_FULLREEL_BOTTOM = RocketBashSlotEnums.SYMBOL_FULL_REEL_WILD_C;
		public const int SYMBOL_A = RocketBashSlotEnums.SYMBOL_A;
		public const int SPARKLER = RocketBashSlotEnums.SYMBOL_FIREWORK_SPECIAL;
		public const int FLARE = RocketBashSlotEnums.SYMBOL_FLARE_SPECIAL;
		public const int BONUSGAME_TRIGGER = SPARKLER;
	}

	/// <summary>
	/// Bonus unique ids, the BONUS_ values of RocketBashSlotEnums (the firework features, then the
	/// free-spin game and its transitions).
	/// </summary>
	public static class BonusTypes
	{
		public const int FW_PICKEM = RocketBashSlotEnums.BONUS_FIREWORKS_PICKEM;
		public const int FW_MULTIPLIER = RocketBashSlotEnums.BONUS_FIREWORKS_MULTIPLIER;
		public const int FW_FULLREELWILD = RocketBashSlotEnums.BONUS_FIREWORKS_FULL_REEL_WILD;
		public const int FW_RAININGWILD = RocketBashSlotEnums.BONUS_FIREWORKS_RAINING_WILDS;
		public const int FG_GAME = RocketBashSlotEnums.BONUS_FIREWORKS_FREE_SPINS;
		public const int FG_INTRO_ENTER = RocketBashSlotEnums.BONUS_FREE_SPINS_INTRO_ENTER;
		public const int FG_INTRO_EXIT = RocketBashSlotEnums.BONUS_FREE_SPINS_INTRO_EXIT;
		public const int FG_OUTRO_ENTER = RocketBashSlotEnums.BONUS_FREE_SPINS_OUTRO_ENTER;
		public const int FG_OUTRO_EXIT = RocketBashSlotEnums.BONUS_FREE_SPINS_OUTRO_EXIT;
		public const int FG_RETRIGGER = RocketBashSlotEnums.BONUS_FREE_SPINS_RETRIGGER;
	}

	/// <summary>
	/// Sizes of RocketBashSlotEnums; the pick'em shows NUM_REWARD_TYPES - 1 choices and the
	/// full-reel wild pays one sprite group per visible grid (bottom and top).
	/// </summary>
	public static class Constants
	{
		public const int NUM_REELS = RocketBashSlotEnums.REELS_COUNT;
		public const int NUM_ROWS = RocketBashSlotEnums.ROWS_COUNT;
		public const int NUM_SYMBOLS = RocketBashSlotEnums.SYMBOL_COUNT;
		public const int NUM_REEL_SETS = RocketBashSlotEnums.REEL_SET_COUNT;
		public const int NUM_FIREWORKTYPES = RocketBashSlotEnums.BONUS_FIREWORKS_FEATURE_COUNT;
		public const int NUM_REWARD_TYPES = RocketBashSlotEnums.NUM_OF_PICKEM_CHOICES + 1;
		public const int NUM_FULLREEL_WILDS = RocketBashSlotEnums.VISIBLE_REEL_SET_COUNT;
	}

	/// <summary>
	/// Coordinate indices of RocketBashSlotEnums: the symbol size, the pick'em fireworks, the
	/// paychart glass over the safe zone and the free-spin banner, whose tally font rect holds the
	/// amount and receives the retrigger firework.
	/// </summary>
	public static class AssetCoordKeys
	{
		public static class RECTS
		{
			public const int SYMBOL = RocketBashSlotEnums.COORDS_ReelSet1_SymbolSize;
			public const int BUTTON_1 = RocketBashSlotEnums.COORDS_Pickem_Firework_1;
			public const int BUTTON_PAY = RocketBashSlotEnums.COORDS_SafeZone;
			public const int BANNER_MAIN = RocketBashSlotEnums.COORDS_Tally_FontRect;
		}

		public static class POINTS
		{
			public const int BANNER_AMOUNT = RocketBashSlotEnums.COORDS_Tally_FontRect;
			public const int BANNER_FG_RETRIGGER = RocketBashSlotEnums.COORDS_Tally_FontRect;
		}
	}

	/// <summary>
	/// The top grid's reel rects, which the reel anticipation plays over.
	/// </summary>
	public static class HydraBaseConstants1
	{
		public const int ASSET_COORDS_RECTID_REEL_1 = RocketBashSlotEnums.COORDS_ReelSet2_Reel1;
		public const int ASSET_COORDS_RECTID_REEL_2 = RocketBashSlotEnums.COORDS_ReelSet2_Reel2;
		public const int ASSET_COORDS_RECTID_REEL_3 = RocketBashSlotEnums.COORDS_ReelSet2_Reel3;
		public const int ASSET_COORDS_RECTID_REEL_4 = RocketBashSlotEnums.COORDS_ReelSet2_Reel4;
		public const int ASSET_COORDS_RECTID_REEL_5 = RocketBashSlotEnums.COORDS_ReelSet2_Reel5;
	}

	/// <summary>
	/// Steps of the game intro, the INTRO_STATE_ values of RocketBashSlotEnums.
	/// </summary>
	public enum IntroState
	{
		NOSETUP = RocketBashSlotEnums.INTRO_STATE_LIMBO,
		LOGO = RocketBashSlotEnums.INTRO_STATE_START,
		FINALGAME = RocketBashSlotEnums.INTRO_STATE_FINISH_ANIMATIONS,
		DONE = RocketBashSlotEnums.INTRO_STATE_END
	}

	/// <summary>
	/// Celebration levels 1 to 9 in the order the game adds its samples, as the sibling games
	/// (TheSlotSyndicate, OuijaBoardOfFortune) number them.
	/// </summary>
	public static class GameActionTypes
	{
		public static class CelebrationTypes
		{
			public const int MICRO1 = 1;
			public const int NORM1 = 2;
			public const int NORM2 = 3;
			public const int NORM3 = 4;
			public const int NORM4 = 5;
			public const int BIG = 6;
			public const int MEGA = 7;
			public const int SENSATIONAL = 8;
			public const int EPIC = 9;
		}
	}
}
