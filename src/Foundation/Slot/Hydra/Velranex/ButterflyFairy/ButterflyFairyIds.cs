/*
 * Names symbols, picture-pay animations, falling-wild bonus steps, coordinate slots and reel sets
 * of the ButterflyFairy game. Every member except those of GameReelID copies one constant, so a
 * cast to int gives that constant and reordering members leaves the values unchanged. GameReelID
 * has no explicit values and is numbered 0 to 4 by position.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ButterflyFairy
{
	// Id sets the game reads as enums; the values are the numbers of ButterflyFairySlotEnums.

	public enum ButterflyFairySlotSymbols
	{
		/// <summary>
		/// Wild takes SYMBOL_BG_WILD, while WildOnBonusMorph below takes a different constant,
		/// SYMBOL_FG_WILD.
		/// </summary>
		Wild = ButterflyFairySlotEnums.SYMBOL_BG_WILD,
		OrangeFairy = ButterflyFairySlotEnums.SYMBOL_ORANGE_FAIRY,
		YellowFairy = ButterflyFairySlotEnums.SYMBOL_YELLOW_FAIRY,
		GreenFairy = ButterflyFairySlotEnums.SYMBOL_GREEN_FAIRY,
		BlueFairy = ButterflyFairySlotEnums.SYMBOL_BLUE_FAIRY,
		PurpleFairy = ButterflyFairySlotEnums.SYMBOL_PURPLE_FAIRY,
		SymbolA = ButterflyFairySlotEnums.SYMBOL_A,
		SymbolK = ButterflyFairySlotEnums.SYMBOL_K,
		SymbolQ = ButterflyFairySlotEnums.SYMBOL_Q,
		SymbolJ = ButterflyFairySlotEnums.SYMBOL_J,
		SymbolTen = ButterflyFairySlotEnums.SYMBOL_10,
		/// <summary>
		/// Bonus is tied to the scatter constant, SYMBOL_SCATTER.
		/// </summary>
		Bonus = ButterflyFairySlotEnums.SYMBOL_SCATTER,
		/// <summary>
		/// The wild a bonus symbol turns into in the free games.
		/// </summary>
		WildOnBonusMorph = ButterflyFairySlotEnums.SYMBOL_FG_WILD
	}

	/// <summary>
	/// Covers eleven symbols. Bonus and WildOnBonusMorph from the symbol enum have no picture-pay
	/// member.
	/// </summary>
	public enum ButterflyFairyPicturePayAnims
	{
		Wild = ButterflyFairySlotEnums.PICTURE_PAY_WILD,
		Orange = ButterflyFairySlotEnums.PICTURE_PAY_ORANGE_FAIRY,
		Yellow = ButterflyFairySlotEnums.PICTURE_PAY_YELLOW_FAIRY,
		Green = ButterflyFairySlotEnums.PICTURE_PAY_GREEN_FAIRY,
		Blue = ButterflyFairySlotEnums.PICTURE_PAY_BLUE_FAIRY,
		Purple = ButterflyFairySlotEnums.PICTURE_PAY_PURPLE_FAIRY,
		Ace = ButterflyFairySlotEnums.PICTURE_PAY_SYMBOL_A,
		King = ButterflyFairySlotEnums.PICTURE_PAY_SYMBOL_K,
		Queen = ButterflyFairySlotEnums.PICTURE_PAY_SYMBOL_Q,
		Jack = ButterflyFairySlotEnums.PICTURE_PAY_SYMBOL_J,
		Ten = ButterflyFairySlotEnums.PICTURE_PAY_SYMBOL_10
	}

	/// <summary>
	/// Steps of the falling-wild bonus (the STATE_FREEGAME_FALLING_WILD_ numbers): idle, the
	/// remaining-games animation, the wild falling in, the symbols turning wild, the exit.
	/// </summary>
	public enum FreeGameFallingWildBonusState
	{
		/// <summary>
		/// Each step is tied to a STATE_FREEGAME_FALLING_WILD_ constant, so a state number held as
		/// an int compares directly with a member cast to int.
		/// </summary>
		INTIAL = ButterflyFairySlotEnums.STATE_FREEGAME_FALLING_WILD_LIMBO,
		ANIMATIONS = ButterflyFairySlotEnums.STATE_FREEGAME_FALLING_WILD_FREEGAME_REMAINING_COUNT,
		ADD_WILD = ButterflyFairySlotEnums.STATE_FREEGAME_FALLING_WILD_ENTER,
		TURN_SYMBOLS_WILD = ButterflyFairySlotEnums.STATE_FREEGAME_FALLING_WILD_CHANGE_SYMBOLS,
		CLEAN_UP = ButterflyFairySlotEnums.STATE_FREEGAME_FALLING_WILD_EXIT
	}

	/// <summary>
	/// Slots of the coordinate table (the COORDS_ numbers).
	/// </summary>
	public enum VelranexButterflyFairyTaskCoords
	{
		/// <summary>
		/// The member names differ from the constant names; for example, PicutrePayAnimation_Clip
		/// is COORDS_GameWindow and Paychart is COORDS_HelpPages. Check the constant itself when
		/// adding a member.
		/// </summary>
		PicutrePayAnimation_Clip = ButterflyFairySlotEnums.COORDS_GameWindow,
		TopBGFrame = ButterflyFairySlotEnums.COORDS_TopScreen,
		Reel1 = ButterflyFairySlotEnums.COORDS_Reel_01,
		Reel2 = ButterflyFairySlotEnums.COORDS_Reel_02,
		Reel3 = ButterflyFairySlotEnums.COORDS_Reel_03,
		Reel4 = ButterflyFairySlotEnums.COORDS_Reel_04,
		Reel5 = ButterflyFairySlotEnums.COORDS_Reel_05,
		GameSymbol = ButterflyFairySlotEnums.COORDS_SymRect,
		FreeGameTallyFont = ButterflyFairySlotEnums.COORDS_FG_Outrocongratsbannerfont,
		FreeGameRemainingText = ButterflyFairySlotEnums.COORDS_FG_Gameremainingfont,
		TopBGPlayed = ButterflyFairySlotEnums.COORDS_FG_TopbannergameplayedTally,
		TopBGBonus = ButterflyFairySlotEnums.COORDS_FG_TopbannerwildaddedTally,
		TopBGCredits = ButterflyFairySlotEnums.COORDS_FG_TopbannerbonuswinTally,
		Paychart = ButterflyFairySlotEnums.COORDS_HelpPages
	}

	public enum CollectableBonusReelSet
	{
		/// <summary>
		/// The two reel sets take REEL_SET_MAIN and REEL_SET_FREE.
		/// </summary>
		BASE_GAME = ButterflyFairySlotEnums.REEL_SET_MAIN,
		FREE_SPINS = ButterflyFairySlotEnums.REEL_SET_FREE
	}

	/// <summary>
	/// REEL_ID_0 is 0 up to REEL_ID_4 as 4, so inserting or reordering members changes their
	/// numbers.
	/// </summary>
	public enum GameReelID
	{
		REEL_ID_0,
		REEL_ID_1,
		REEL_ID_2,
		REEL_ID_3,
		REEL_ID_4
	}
}
