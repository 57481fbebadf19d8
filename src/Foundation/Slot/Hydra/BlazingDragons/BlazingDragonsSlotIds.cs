namespace RENNOTIA.Foundation.Slot.Hydra.BlazingDragons
{
	/// <summary>
	/// Reel set ids of Blazing Dragons, the REEL_SET_ values of BlazingDragonsSlotEnums: the main
	/// and free-spin sets, then one game-in-game set per reel and its dragon variant.
	/// </summary>
	public enum BonusSetID
	{
		REEL_SET1 = BlazingDragonsSlotEnums.REEL_SET_MAIN,
		REEL_FS_SET1 = BlazingDragonsSlotEnums.REEL_SET_FREE,
		GIG_REEL_1_1 = BlazingDragonsSlotEnums.REEL_SET_GIG1,
		GIG_REEL_2_1 = BlazingDragonsSlotEnums.REEL_SET_GIG2,
		GIG_REEL_3_1 = BlazingDragonsSlotEnums.REEL_SET_GIG3,
		GIG_REEL_4_1 = BlazingDragonsSlotEnums.REEL_SET_GIG4,
		GIG_REEL_5_1 = BlazingDragonsSlotEnums.REEL_SET_GIG5,
		GIG_REEL_1_DRAGON_1 = BlazingDragonsSlotEnums.REEL_SET_GIG_DRAGON1,
		GIG_REEL_2_DRAGON_2 = BlazingDragonsSlotEnums.REEL_SET_GIG_DRAGON2,
		GIG_REEL_3_DRAGON_3 = BlazingDragonsSlotEnums.REEL_SET_GIG_DRAGON3,
		GIG_REEL_4_DRAGON_4 = BlazingDragonsSlotEnums.REEL_SET_GIG_DRAGON4,
		GIG_REEL_5_DRAGON_5 = BlazingDragonsSlotEnums.REEL_SET_GIG_DRAGON5
	}

	/// <summary>
	/// The main-game symbols that start a game in game: one feature symbol per reel (1 to 5) and
	/// the mixed dragon, the SYMBOL_FEATURE_ values of BlazingDragonsSlotEnums.
	/// </summary>
	public enum GIGSymbols
	{
		SYM_WIND = BlazingDragonsSlotEnums.SYMBOL_FEATURE_REEL1,
		SYM_DIAMOND = BlazingDragonsSlotEnums.SYMBOL_FEATURE_REEL2,
		SYM_RUBY = BlazingDragonsSlotEnums.SYMBOL_FEATURE_REEL3,
		SYM_EMERALD = BlazingDragonsSlotEnums.SYMBOL_FEATURE_REEL4,
		SYM_SAPPHIRE = BlazingDragonsSlotEnums.SYMBOL_FEATURE_REEL5,
		SYM_MULTIDRAGON = BlazingDragonsSlotEnums.SYMBOL_FEATURE_MIXED
	}

	/// <summary>
	/// Worked out from its one use: the collectables set info of the main and free-spin sets gives
	/// LOSING_SYMBOLS + 3 as the number of symbols the set shows, the 15 of five reels of three rows.
	/// </summary>
	public enum BDAnimTileMaps
	{
		LOSING_SYMBOLS = 12
	}

	/// <summary>
	/// Collectables filter ids: MONEY is the sub-reel id of a reel with no parent reel (255, as
	/// HydraSlotReel.SetupReelForCollectables builds it), so the filter covers each whole GIG reel.
	/// </summary>
	public enum Element
	{
		MONEY = 255
	}
}
