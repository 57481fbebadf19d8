namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.AsianZodiac
{
	/// <summary>
	/// Symbol ids the slot game names, those of AsianZodiacSlotEnums (the asset map's tile map order):
	/// GENERIC_10 is symbol 10; the three wild scatters are the firecracker, rabbit and dragon wilds
	/// the features turn symbols into (24 to 26, which the math model writes into the rabbit
	/// strips as 25). The game's collectables give each free-spin reel set its mode's animal as tier
	/// (the horse set SYM_BONUS_HORSE), so the rabbit set's firecracker scatter is the rabbit, the
	/// dragon set's scatter the dragon and the snake set's exploded firecracker the snake.
	/// </summary>
	public enum AsianZodiacSymbolTypes
	{
		SYM_WILD = AsianZodiacSlotEnums.SYMBOL_WILD,
		SYM_GENERIC_10 = AsianZodiacSlotEnums.SYMBOL_J,
		SYM_BONUS_GOAT = AsianZodiacSlotEnums.SYMBOL_BONUS_GOAT,
		SYM_BONUS_MONKEY = AsianZodiacSlotEnums.SYMBOL_BONUS_MONKEY,
		SYM_BONUS_ROOSTER = AsianZodiacSlotEnums.SYMBOL_BONUS_ROOSTER,
		SYM_BONUS_DOG = AsianZodiacSlotEnums.SYMBOL_BONUS_DOG,
		SYM_BONUS_PIG = AsianZodiacSlotEnums.SYMBOL_BONUS_PIG,
		SYM_BONUS_RAT = AsianZodiacSlotEnums.SYMBOL_BONUS_RAT,
		SYM_BONUS_OX = AsianZodiacSlotEnums.SYMBOL_BONUS_OX,
		SYM_BONUS_TIGER = AsianZodiacSlotEnums.SYMBOL_BONUS_TIGER,
		SYM_BONUS_RABBIT = AsianZodiacSlotEnums.SYMBOL_BONUS_RABBIT,
		SYM_BONUS_DRAGON = AsianZodiacSlotEnums.SYMBOL_BONUS_DRAGON,
		SYM_BONUS_SNAKE = AsianZodiacSlotEnums.SYMBOL_BONUS_SNAKE,
		SYM_BONUS_HORSE = AsianZodiacSlotEnums.SYMBOL_BONUS_HORSE,
		SYM_SPECIAL_HORSE = AsianZodiacSlotEnums.SYMBOL_SPECIAL_HORSE,
		SYM_WILD_SCATTER_FIRECRACKER = AsianZodiacSlotEnums.SYMBOL_FIRECRACKER_WILD,
		SYM_WILD_SCATTER_RABBIT = AsianZodiacSlotEnums.SYMBOL_RABBIT_WILD,
		SYM_WILD_SCATTER_DRAGON = AsianZodiacSlotEnums.SYMBOL_DRAGON_WILD,
		SYM_SCATTER_FIRECRACKER = AsianZodiacSlotEnums.SYMBOL_BONUS_RABBIT,
		SYM_SCATTER_DRAGON = AsianZodiacSlotEnums.SYMBOL_BONUS_DRAGON,
		SYM_SCATTER_FIRECRACKER_EXPLODED = AsianZodiacSlotEnums.SYMBOL_BONUS_SNAKE
	}

	/// <summary>
	/// Reels counted from 0; the game also starts its row loops at BASE_REEL_2, row 1.
	/// </summary>
	public enum AsianZodiacReelOrder
	{
		BASE_REEL_1 = 0,
		BASE_REEL_2 = 1,
		BASE_REEL_3 = 2,
		BASE_REEL_4 = 3,
		BASE_REEL_5 = 4
	}

	public static class Constants
	{
		public const int NUM_REELS = AsianZodiacSlotEnums.NUM_OF_REELS;
		public const int NUM_ROWS = AsianZodiacSlotEnums.NUM_OF_ROWS;
		public const int NUM_REEL_SETS = AsianZodiacSlotEnums.REEL_SET_COUNT;
	}

	public enum AsianZodiacReelConstants
	{
		BASE_REEL_SET = AsianZodiacSlotEnums.REEL_SET_MAIN
	}

	/// <summary>
	/// Bonus unique ids, the BONUS_ values of AsianZodiacSlotEnums (the game's bonus function tables
	/// hold BONUS_COUNT of them).
	/// </summary>
	public enum AsianZodiacBonusID
	{
		BONUS_TYPE_FS_INTRO = AsianZodiacSlotEnums.BONUS_FREE_SPINS_INTRO,
		BONUS_TYPE_FS_FINISHED = AsianZodiacSlotEnums.BONUS_FREE_SPINS_OUTRO,
		BONUS_TYPE_FS_ADD = AsianZodiacSlotEnums.BONUS_FREE_SPINS,
		BONUS_TYPE_WAIT_SPARKLE_DURING_TRIGGER = AsianZodiacSlotEnums.BONUS_FREE_SPINS_POST_FS_DELAY,
		BONUS_TYPE_WILD_SPLASH = AsianZodiacSlotEnums.BONUS_FIREWORK_EXPLOSION,
		BONUS_TYPE_RABBIT_BONUS = AsianZodiacSlotEnums.BONUS_RABBIT,
		BONUS_TYPE_VENOMOUS_ATTACK_BONUS = AsianZodiacSlotEnums.BONUS_SNAKE,
		BONUS_TYPE_DRAGON_BONUS = AsianZodiacSlotEnums.BONUS_DRAGON
	}

	public enum AsianZodiacDragonPositions
	{
		DRAGON_HORIZONTAL = AsianZodiacSlotEnums.DRAGON_HORIZONTAL,
		DRAGON_VERTICAL = AsianZodiacSlotEnums.DRAGON_VERTICAL
	}

	/// <summary>
	/// What GetOptimalDragonDirection returns for a dragon that sweeps down a reel.
	/// </summary>
	public enum AsianZodiacDragonDirection
	{
		VERTICAL_DRAGON = AsianZodiacSlotEnums.DRAGON_VERTICAL
	}

	/// <summary>
	/// The reel each free-spin choice symbol lands on (the math model's CheatBonusSymbol and
	/// GetSymTypeForReel): spin count on reel 0, multiplier on reel 2, feature type on reel 4.
	/// </summary>
	public enum AsianZodiacSymbolCheatIndex
	{
		SYM_FS_COUNT_1 = 0,
		SYM_FS_MULTIPLIER_3 = 2,
		SYM_FS_LAUNCHER_1 = 4
	}

	/// <summary>
	/// Layers of the free-spin transition compositions, the ATTACH_ values of AsianZodiacSlotEnums.
	/// </summary>
	public enum AsianZodiacTransitionInIndex
	{
		AE_JEWELS = AsianZodiacSlotEnums.ATTACH_Transition,
		AE_SPIN_TALLY_FONT = AsianZodiacSlotEnums.ATTACH_TallyFont,
		AE_SPINS_FONT = AsianZodiacSlotEnums.ATTACH_SpinsFONT,
		AE_OTHER_SPINS_FONT = AsianZodiacSlotEnums.ATTACH_ExitSpinsFONT,
		AE_MULTIPLIER_FONT = AsianZodiacSlotEnums.ATTACH_MultFONT
	}

	public enum AsianZodiacIntroMovieLayers
	{
		AE_JEWEL_EFFECTS = AsianZodiacSlotEnums.ATTACH_Particles_Intro
	}

	/// <summary>
	/// Coordinate indices of AsianZodiacSlotEnums: the symbol tile and the reels (listed from
	/// reel 5 down).
	/// </summary>
	public static class AssetMap_AsianZodiac
	{
		public enum TILEMAPCOORDS
		{
			REEL_5_RECT = AsianZodiacSlotEnums.COORDS_Reel5,
			REEL_4_RECT = AsianZodiacSlotEnums.COORDS_Reel4,
			REEL_3_RECT = AsianZodiacSlotEnums.COORDS_Reel3,
			REEL_2_RECT = AsianZodiacSlotEnums.COORDS_Reel2,
			REEL_1_RECT = AsianZodiacSlotEnums.COORDS_Reel1,
			TILE = AsianZodiacSlotEnums.COORDS_SymbolSize
		}
	}
}
