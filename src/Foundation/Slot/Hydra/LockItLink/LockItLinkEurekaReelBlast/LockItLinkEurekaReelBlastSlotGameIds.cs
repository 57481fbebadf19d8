namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkEurekaReelBlast
{
	// The names LockItLinkEurekaReelBlastSlotGame reads, given by the values of
	// LockItLinkEurekaReelBlastSlotEnums they stand for.

	/// <summary>The reel sets of the base game, the free games and the dynamite feature.</summary>
	public enum REELSET
	{
		REELSET_MAIN = LockItLinkEurekaReelBlastSlotEnums.REEL_SET_MAIN,
		REELSET_FREESPIN = LockItLinkEurekaReelBlastSlotEnums.REEL_SET_FREE,
		REELSET_DYNAMITE = LockItLinkEurekaReelBlastSlotEnums.REEL_SET_DYNAMITE
	}

	/// <summary>
	/// The first of the two reel sets of each wheel shape (a shape of n cells is the math
	/// model's Shape_n; 3x2 and 2x3 share Shape_6).
	/// </summary>
	public enum GIGREELSETS
	{
		GIG_REEL_SET_2x2 = LockItLinkEurekaReelBlastSlotEnums.REEL_SET_GIGTYPE_04_1,
		GIG_REEL_SET_3x2 = LockItLinkEurekaReelBlastSlotEnums.REEL_SET_GIGTYPE_06_1,
		GIG_REEL_SET_2x4 = LockItLinkEurekaReelBlastSlotEnums.REEL_SET_GIGTYPE_08_1,
		GIG_REEL_SET_3x3 = LockItLinkEurekaReelBlastSlotEnums.REEL_SET_GIGTYPE_09_1,
		GIG_REEL_SET_2x5 = LockItLinkEurekaReelBlastSlotEnums.REEL_SET_GIGTYPE_10_1,
		GIG_REEL_SET_3x4 = LockItLinkEurekaReelBlastSlotEnums.REEL_SET_GIGTYPE_12_1,
		GIG_REEL_SET_3x5 = LockItLinkEurekaReelBlastSlotEnums.REEL_SET_GIGTYPE_15_1
	}

	/// <summary>
	/// The special symbols of the base reels: the wild, the dynamite (scatter A, drawn by the
	/// overlay as scatter A) and the free games scatter (scatter B).
	/// </summary>
	public enum LGREELSYMBOLS
	{
		iLGWILDINDEX = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_WILD,
		iLGDYNAMITE_INDEX = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_SCATTERA,
		iLGBONUS_RESPIN = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_SCATTERB
	}

	/// <summary>
	/// The wheel symbols: each shape's run of nugget prizes (a shape of n cells shows the
	/// SYMBOL_GIGn_ prizes), all of them the gold nuggets 12 to 52 whose prizes the math model
	/// gives by symbol; then the jackpots, the diamond (mini) on the shapes up to 3x3, the second
	/// diamond (minor) up to 3x4, the blue nebula (major) on 3x5, 3x4 and 2x5, the green nebula
	/// (grand) on 3x5 only.
	/// </summary>
	public enum LGIGSYMBOLS
	{
		iLGNGOLDNUGGETINDEX = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_GIG4_6X,
		iLGHIEROGLYPHCONFUNDEDINDEX = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_GIG4_6X,
		iLGHIEROGLYPHOWLINDEX = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_GIG4_20X,
		iLGCONFUNDEDINDEX = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_GIG6_10X,
		iLGOWLINDEX = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_GIG6_40X,
		iLGSHAMANINDEX = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_GIG8_15X,
		iLGACHERONINDEX = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_GIG8_80X,
		iLSMEUREKIINDEX = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_GIG9_30X,
		iLSMPRESENT3INDEX = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_GIG9_100X,
		iLGBRACELETINDEX = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_GIG10_40X,
		iLGPRESENT3INDEX = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_GIG10_150X,
		iLCMEUREKIINDEX = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_GIG12_50X,
		iLCMPRESENT4INDEX = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_GIG12_250X,
		iLGEUREKAINDEX = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_GIG15_100X,
		iLGPRESENT5INDEX = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_GIG15_750X,
		iLGNGOLDNUGGETINDEX100 = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_GIG15_750X,
		iLGDIAMONDINDEX = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_MINI,
		iLGNGDIAMONDINDEX = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_MINOR,
		iLGNGPULSINGBLUENEBULAINDEX = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_MAJOR,
		iLGNGPULSINGGREENNEBULAINDEX = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_GRAND
	}

	/// <summary>Counts and ids of the base game's features.</summary>
	public enum WILDSYM_EUREKAGAMESYM_INDICES
	{
		iDYNAMITE_SYMBOL_ID = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_SCATTERA,
		kiEurekaScatterIndex = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_SCATTERB,
		kiNumScatterSymbolsToTriggerFreeGames = 3,
		kiFreeGamesWon = LockItLinkEurekaReelBlastSlotEnums.NUM_OF_FREE_GAMES,
		/// <summary>Dynamite needed for the feature: more than five, as the last reel's landing sound asks.</summary>
		iNUMBER_OF_DYNAMITE_REEL = 6,
		/// <summary>The last of the three visible rows, counted from 0.</summary>
		ivisibleRowSymbolArrayEnd = LockItLinkEurekaReelBlastSlotEnums.NUM_OF_ROWS - 1
	}

	/// <summary>The multiplier symbols of the dynamite reels (DSym_A is x1, DSym_C x3).</summary>
	public enum MULTIPLIERINDICES
	{
		iX1MULT = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_A,
		iX3MULT = LockItLinkEurekaReelBlastSlotEnums.SYMBOL_C
	}

	/// <summary>The bonus rounds' unique ids.</summary>
	public enum BONUSTYPE
	{
		iFreeSpins = LockItLinkEurekaReelBlastSlotEnums.BONUS_FREESPIN,
		iFSIntro = LockItLinkEurekaReelBlastSlotEnums.BONUS_FS_INTRO,
		iDynamite = LockItLinkEurekaReelBlastSlotEnums.BONUS_DYNAMITE,
		iDynamiteTransIn = LockItLinkEurekaReelBlastSlotEnums.BONUS_DYNAMITE_INTRO,
		iGoldenNougat = LockItLinkEurekaReelBlastSlotEnums.BONUS_GOLDEN_NOUGAT,
		iFSOutro = LockItLinkEurekaReelBlastSlotEnums.BONUS_FS_OUTRO,
		iBonusAnimation = LockItLinkEurekaReelBlastSlotEnums.BONUS_ANIM_EUREKA,
		iBonusDummyDynamiteSymbolAnimation = LockItLinkEurekaReelBlastSlotEnums.BONUS_DUMMYANIM_DYNAMITE
	}

	/// <summary>Entries of the game's coordinate document (the COORDS_ values).</summary>
	public enum COORD_KEYS
	{
		REEL_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_ReelSet,
		REELPLATE_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_ReelFrame,
		LOCK_IT_LINK_EUREKA_COORD_SPINNER_1_KEY_COORD = LockItLinkEurekaReelBlastSlotEnums.COORDS_Reel01,
		LOCK_IT_LINK_EUREKA_COORD_SPINNER_2_KEY_COORD = LockItLinkEurekaReelBlastSlotEnums.COORDS_Reel02,
		LOCK_IT_LINK_EUREKA_COORD_SPINNER_3_KEY_COORD = LockItLinkEurekaReelBlastSlotEnums.COORDS_Reel03,
		LOCK_IT_LINK_EUREKA_COORD_SPINNER_4_KEY_COORD = LockItLinkEurekaReelBlastSlotEnums.COORDS_Reel04,
		LOCK_IT_LINK_EUREKA_COORD_SPINNER_5_KEY_COORD = LockItLinkEurekaReelBlastSlotEnums.COORDS_Reel05,
		/// <summary>A symbol's size: the first one-symbol sub-reel rect.</summary>
		SYMBOLS_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_SReelRect_01,
		SPINNER_SYMBOLS_1_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_SReelRect_01,
		SPINNER_SYMBOLS_2_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_SReelRect_02,
		SPINNER_SYMBOLS_3_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_SReelRect_03,
		SPINNER_SYMBOLS_4_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_SReelRect_04,
		SPINNER_SYMBOLS_5_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_SReelRect_05,
		SPINNER_SYMBOLS_6_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_SReelRect_06,
		SPINNER_SYMBOLS_7_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_SReelRect_07,
		SPINNER_SYMBOLS_8_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_SReelRect_08,
		SPINNER_SYMBOLS_9_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_SReelRect_09,
		SPINNER_SYMBOLS_10_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_SReelRect_10,
		SPINNER_SYMBOLS_11_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_SReelRect_11,
		SPINNER_SYMBOLS_12_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_SReelRect_12,
		SPINNER_SYMBOLS_13_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_SReelRect_13,
		SPINNER_SYMBOLS_14_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_SReelRect_14,
		SPINNER_SYMBOLS_15_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_SReelRect_15,
		/// <summary>Wheel symbol sizes; the two-row shapes are read by number (28 to 31).</summary>
		GIG_SYMBOLS_3_FIVE_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_Dynamite3x5,
		GIG_SYMBOLS_3_FOUR_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_Dynamite3x4,
		GIG_SYMBOLS_3_THREE_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_Dynamite3x3,
		GIG_SYMBOLS_3_TWO_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_Dynamite3x2,
		JACKPOT_METER_GRAND_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_JackpotMeter01,
		JACKPOT_PAY_LEFT_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_JackpotMeterTally01,
		JACKPOT_METER_MAJOR_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_JackpotMeter02,
		JACKPOT_PAY_RIGHT_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_JackpotMeterTally02,
		DYNAMITE_SPINS_REMAINING_BANNER_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_DynamiteSpinsRemaining,
		FREE_SPINS_WON_BANNER_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_FreeGamesWon,
		FREE_SPINS_REMAINING_BANNER_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_FreeGamesRemaining,
		GAME_LOGO_BANNER_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_EurekaReelBlast,
		PAYCHART_RECT = LockItLinkEurekaReelBlastSlotEnums.COORDS_HelpPage
	}

	/// <summary>Layers of the wheel jackpot compositions that the game turns on and off.</summary>
	public enum TILESHEET_TEMP_ENUMS
	{
		EIGHT_ENUM_VALUE = 8,
		NINE_ENUM_VALUE = 9,
		TEN_ENUM_VALUE = 10
	}

	/// <summary>The big win sting: the last of the eighteen bang-up samples ("win16").</summary>
	public enum LCELEBRATIONSOUNDSINDEX
	{
		BANG_UP_18_BIGWIN_STING_1 = LockItLinkEurekaReelBlastSlotEnums.BANGUP_TOTAL - 1
	}
}
