/*
 * Holds the integer constants the game's code shares: reel set indexes, window sizes, symbol IDs
 * for the base game and the five gig games, coordinate slots, bonus IDs, wheel states and
 * animation layer indexes. These values are compared directly with math results, so symbol and
 * reel set constants must match the IDs that the math data produces. The math model replaces
 * mystery symbols only on REEL_SET_MAIN and REEL_SET_FREE, and it spins every reel set other than
 * those two as a gig reel set.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FireballIIAfterburn
{
[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
[Il2CppSetOption(Option.DivideByZeroChecks, false)]
public class FireballIIAfterburnSlotEnums
{
	// reelset indexes must be kept in sync with reelset configuration data in xml
	public const int REEL_SET_MAIN				= 0;                                         
	/// <summary>
	/// GetMultiDataIndexForReelSet maps this set to multi-payout index 0 and maps each gig set to
	/// its value minus one. So REEL_SET_GIG1 (2) uses index 1 and REEL_SET_GIG5 (6) uses index 5,
	/// while the main set keeps 0.
	/// </summary>
	public const int REEL_SET_FREE				= 1;
    /// <summary>
    /// Counts the main and free sets (0 and 1), so it has the same value as REEL_SET_GIG1, the
    /// index right after them.
    /// </summary>
    public const int REEL_SET_COUNT             = 2;
	public const int REEL_SET_GIG1			    = 2;
	public const int REEL_SET_GIG2			    = 3;
	public const int REEL_SET_GIG3			    = 4;
	public const int REEL_SET_GIG4			    = 5;
	public const int REEL_SET_GIG5			    = 6;
	/// <summary>
	/// One past REEL_SET_GIG5, so it equals the total number of sets: main, free and five gig sets.
	/// </summary>
	public const int REEL_SET_GIGCOUNT			= 7;

	/// <summary>
	/// The math model's mystery code likewise builds one symbol per reel for 5 reels.
	/// </summary>
	public const int REELS_COUNT = 5;
	public const int ROWS_COUNT = 4;

	public const int REELS_COUNT_GIG = 3;
	public const int ROWS_COUNT_GIG = 3;
	
	/// <summary>
	/// GetMysterySymbols splits a weighted pattern into five base-9 digits and subtracts one from
	/// each, which gives values from -1 to 7, the range from SYMBOL_MYSTERY to SYMBOL_BONUS.
	/// Example: pattern 1 gives 0 (SYMBOL_WILD) on reel 0 and -1 on reels 1 to 4.
	/// </summary>
	public const int SYMBOL_MYSTERY = -1;
	/// <summary>
	/// SetupFireballFeatures counts fireball picks with IDs below 5, meaning SYMBOL_WILD through
	/// SYMBOL_BB, into a five-slot array indexed by this ID.
	/// </summary>
	public const int SYMBOL_WILD	= 0;
	public const int SYMBOL_A1		= 1;
	public const int SYMBOL_A2		= 2;
	public const int SYMBOL_A3		= 3;
	public const int SYMBOL_BB		= 4;
	public const int SYMBOL_CC		= 5;
	public const int SYMBOL_DD		= 6;
	/// <summary>
	/// A fireball pick with this ID draws the free games multiplier, at most once per setup, when
	/// the active set is not the free reel set. The payline renderer gives the fire effect to
	/// symbols with this index.
	/// </summary>
	public const int SYMBOL_BONUS	= 7;
	/// <summary>
	/// One past SYMBOL_BONUS; the gig symbol IDs continue from here, so no gig ID overlaps a base
	/// ID.
	/// </summary>
	public const int SYMBOL_BASE_COUNT = 8;
	
	//Gig 1
	public const int SYMBOL_GIG1_T7		= 8;
	public const int SYMBOL_GIG1_D7		= 9;
	public const int SYMBOL_GIG1_S7		= 10;
	public const int SYMBOL_GIG1_B5		= 11;
	public const int SYMBOL_GIG1_B1		= 12;
	public const int SYMBOL_GIG1_BLANK  = 13;
	/// <summary>
	/// Each gig count is the size of its block, not an ID; for example, gig 1 covers IDs 8 to 13,
	/// which is six symbols.
	/// </summary>
	public const int SYMBOL_GIG1_COUNT  = 6;

	//Gig 2
	public const int SYMBOL_GIG2_B7			= 14;
	public const int SYMBOL_GIG2_BLANK_X1	= 15;
	public const int SYMBOL_GIG2_R7			= 16;
	public const int SYMBOL_GIG2_BLANK_X2	= 17;
	public const int SYMBOL_GIG2_B3			= 18;
	public const int SYMBOL_GIG2_B2			= 19;
	public const int SYMBOL_GIG2_B1			= 20;
	public const int SYMBOL_GIG2_BLANK_X3	= 21;
	public const int SYMBOL_GIG2_BLANK		= 22;
    public const int SYMBOL_GIG2_COUNT      = 9;

	//Gig 3
	public const int SYMBOL_GIG3_DJ =23;
	public const int SYMBOL_GIG3_T7 = 24;
	public const int SYMBOL_GIG3_D7 = 25;
	public const int SYMBOL_GIG3_B7 = 26;
	public const int SYMBOL_GIG3_B5 = 27;
	public const int SYMBOL_GIG3_B1 = 28;
	public const int SYMBOL_GIG3_BLANK = 29;
    public const int SYMBOL_GIG3_COUNT = 7;

	//Gig 4
	public const int SYMBOL_GIG4_TJ =30;
	public const int SYMBOL_GIG4_T7 = 31;
	public const int SYMBOL_GIG4_D7 = 32;
	public const int SYMBOL_GIG4_B7 = 33;
	public const int SYMBOL_GIG4_B5 = 34;
	public const int SYMBOL_GIG4_B1 = 35;
	public const int SYMBOL_GIG4_BLANK = 36;
    public const int SYMBOL_GIG4_COUNT = 7;

	//Gig 5
	public const int SYMBOL_GIG5_S7 = 37;
	public const int SYMBOL_GIG5_SE = 38;
	public const int SYMBOL_GIG5_B3 = 39;
	public const int SYMBOL_GIG5_B2 = 40;
	public const int SYMBOL_GIG5_B1 = 41;
	public const int SYMBOL_GIG5_CH = 42;
	public const int SYMBOL_GIG5_BLANK = 43;
    public const int SYMBOL_GIG5_COUNT = 7;
    /// <summary>
    /// One past the last gig 5 ID (43), so it is the number of symbol IDs across the base game and
    /// all five gigs.
    /// </summary>
    public const int SYMBOL_GIG_COUNT = 44;

    //Coordinates
    public const int COORDS_Gamewindow = 0;
    public const int COORDS_Reel01 = 1;
    public const int COORDS_Reel02 = 2;
    public const int COORDS_Reel03 = 3;
    public const int COORDS_Reel04 = 4;
    public const int COORDS_Reel05 = 5;
    public const int COORDS_SymRect = 6;
    public const int COORDS_PlanetGIG1 = 7;
    public const int COORDS_PlanetGIG2 = 8;
    public const int COORDS_PlanetGIG3 = 9;
    public const int COORDS_PlanetGIG4 = 10;
    public const int COORDS_PlanetGIG5 = 11;
    public const int COORDS_PlanetCRWheel = 12;
    public const int COORDS_PlanetFGWheel = 13;
    public const int COORDS_PlanetJPWheel = 14;
    public const int COORDS_GIG = 15;
    public const int COORDS_GIG_reel03 = 16;
    public const int COORDS_GIG_reel02 = 17;
    public const int COORDS_GIG_reel01 = 18;
    public const int COORDS_GIG_SymbolSize = 19;
    public const int COORDS_GIGPayline = 20;
    public const int COORDS_GIGWinMeter = 21;
    public const int COORDS_Launchingfireball = 22;
    public const int COORDS_ReelCenterBanner = 23;
    public const int COORDS_Wheel = 24;
    public const int COORDS_Help = 25;
    public const int COORDS_TotalBonusWin = 26;
    public const int COORDS_Retrigger1 = 27;
    public const int COORDS_BigWin = 28;
    public const int COORDS_JP_Meter = 29;
    public const int COORDS_CR_Meter = 30;
    public const int COORDS_FG_Meter = 31;
    public const int COORDS_GIG_Meter1_2 = 32;
    public const int COORDS_GIG_Meter3_4_5 = 33;
    public const int COORDS_PayChartRect1 = 34;
    public const int COORDS_PayChartRect2 = 35;
    public const int COORDS_GIGMeterRect = 36;
    /// <summary>
    /// One past the last coordinate slot, which sizes an array for slots 0 to 36.
    /// </summary>
    public const int COORDS_COUNT = 37;
	
	//Bonus Ids
	public const int GIG1_ID = 0;
	public const int GIG2_ID = 1;
	public const int GIG3_ID = 2;
	public const int GIG4_ID = 3;
	public const int GIG5_ID = 4;
	public const int CREDIT_WHEEL_ID = 5;
	public const int JACKPOT_WHEEL_ID = 6;
	public const int FREEGAMES_WHEEL_ID = 7;
    public const int BONUS_LAUNCHING_FIREBALLS = 100;
    public const int BONUS_GIG1 = 101;
    public const int BONUS_GIG2 = 102;
    public const int BONUS_GIG3 = 103;
    public const int BONUS_GIG4 = 104;
    public const int BONUS_GIG5 = 15;
    public const int BONUS_CREDIT_WHEEL = 106;
    public const int BONUS_JACKPOT_WHEEL = 107;
    public const int BONUS_FREEGAME_WHEEL = 108;
    public const int BONUS_BG_METER = 109;
    public const int BONUS_FIREBALL_BANNERS_TRANS_OUT = 110;
    public const int BONUS_FG_TRANS_IN = 111;
    public const int BONUS_FREE_SPINS = 112;
    public const int BONUS_FG_TRANS_OUT = 113;
    public const int BONUS_RETRIGGER = 114;
    public const int BONUS_FREEGAME_BANNER_TRANS_OUT = 115;
    public const int BONUS_RESET_PAYOUT = 116;
    public const int BONUS_FIVE_OF_A_KIND = 117;
    public const int BONUS_DELAY_DUMMY = 118;
	//Bonus wheel state
    public const int STATE_WHEEL_IDLE = -1;
    public const int STATE_WHEEL_INITIAL = 0;
    public const int STATE_WHEEL_SPIN_AND_PAY = 1;
    public const int STATE_WHEEL_DUMMY_RACKING = 2;
    public const int STATE_WHEEL_PLAY_OUTRO = 3;
    public const int STATE_WHEEL_LIMBO = 4;

    //Layers
    public const int LAYERS_Wheel_CRWedge_Attach_CRWedge_1 = 1;
    public const int LAYERS_Wheel_CRWedge_Attach_CRWedgeFont_2 = 2;
    public const int LAYERS_Wheel_pointer_PointerB_1 = 1;
    public const int LAYERS_Wheel_JPWedge_Attach_JPWedge_0 = 0;
    public const int LAYERS_Wheel_FGWedge_Attach_FGWedge_4 = 4;
    public const int LAYERS_Wheel_FGWedge_Attach_FGWedgeFont_5 = 5;
    public const int LAYERS_Wheel_FGBanner_Attach_FGWheel_Banner_4 = 4;
    public const int LAYERS_Wheel_FGBannerMlt_Attach_FGWheel_BannerMlt2_8 = 8;
    public const int LAYERS_Wheel_FGBannerMlt_Attach_FGWheel_BannerMlt1_9 = 9;
	public const int LAYERS_GIG_TotalBonusWin_Attach_TotalBonusWin_7 = 7;
    public const int LAYERS_Banner_Main_Attach_BigWin_7 = 7;
    public const int LAYERS_Banner_Main_FGUpNext_8 = 8;
    public const int LAYERS_Banner_Meter_GIG1_Attach_GIG_Meter1_2 = 2;
    public const int LAYERS_Banner_Meter_FG_FG_MeterStartingNow_3 = 3;
    public const int LAYERS_BG_Retrigger_Attach_Retrigger_particle_0 = 0;
    public const int LAYERS_BG_Meter_Attach_GIG1MeterFont_10 = 10;
    public const int LAYERS_BG_Meter_Attach_GIG2MeterFont_11 = 11;
    public const int LAYERS_BG_Meter_Attach_GIG3MeterFont_12 = 12;
    public const int LAYERS_BG_Meter_Attach_GIG4MeterFont_13 = 13;
    public const int LAYERS_BG_Meter_Attach_GIG5MeterFont_14 = 14;
    public const int LAYERS_Sym_A_Attach_SymA_Particle_12 = 12;
    public const int LAYERS_Sym_C_Attach_SymC_Particle_10 = 10;
    public const int LAYERS_GIG_Meter_Attach_GIG_Meter_1 = 1;
    public const int LAYERS_GIG_PayChart1_Attach_GIGPayChart1_JP_11 = 11;
    public const int LAYERS_GIG_PayChart1_Attach_GIGPayChart1_06_17 = 17;
    public const int LAYERS_GIG_PayChart2_Attach_GIGPayChart2_JP_11 = 11;
    public const int LAYERS_GIG_PayChart2_Attach_GIGPayChart2_09_20 = 20;
    public const int LAYERS_GIG_PayChart3_Attach_GIGPayChart3_JP_12 = 12;
    public const int LAYERS_GIG_PayChart3_Attach_GIGPayChart3_08_20 = 20;
    public const int LAYERS_GIG_PayChart4_Attach_GIGPayChart4_JP_13 = 13;
    public const int LAYERS_GIG_PayChart4_Attach_GIGPayChart4_08_21 = 21;
    public const int LAYERS_GIG_PayChart5_Attach_GIGPayChart5_JP_12 = 12;
    public const int LAYERS_GIG_PayChart5_Attach_GIGPayChart5_08_20 = 20;
    public const int LAYERS_BG_Meter_Colorise_Meter_4 = 4;
    public const int LAYERS_Banner_Meter_GIG1_Colorise_Meter_0 = 0;
}
}
