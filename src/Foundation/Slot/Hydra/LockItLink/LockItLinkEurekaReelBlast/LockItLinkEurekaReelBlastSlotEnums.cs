/*
 * Defines the numeric ids and sizes that describe one slot game's data: symbol ids, reel-set ids,
 * grid size, bonus ids, dynamite block ids, screen coordinate slots, animation layer indices and
 * jackpot value indices. The class holds only constants plus three static fields, so other code
 * reads the values straight from the type name without creating an instance. Most groups are
 * contiguous runs from 0 or 1 that end in a matching COUNT constant, so arrays sized by a COUNT
 * can be indexed by any id in that group. Values repeat across groups, so an id only has meaning
 * inside its own group.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkEurekaReelBlast
{
    /// <summary>
    /// These IL2CPP options tell Unity's IL2CPP converter to leave out null, array-bounds and
    /// divide-by-zero runtime checks in the native code it generates for this class's members.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class LockItLinkEurekaReelBlastSlotEnums
	{
		/// <summary>
		/// NUM_OF_FREE_GAMES further down has the same value of 12, but the two are separate
		/// constants, so changing one leaves the other unchanged.
		/// </summary>
		public const int NUM_OF_FREESPINS = 12;
		public const int X2_MULT = 2;
		public const int X15_MULT = 15;
		public const int X100_MULT = 100;
		public const int BANGUP_TOTAL = 18;
		/// <summary>
		/// Symbol ids run without gaps from 0 (wild) to 56 (grand), and SYMBOL_COUNT is one past
		/// the last id. Any per-symbol array sized by SYMBOL_COUNT therefore has exactly one slot
		/// for each id.
		/// </summary>
		public const int SYMBOL_WILD = 0;
		public const int SYMBOL_A = 1;
		public const int SYMBOL_B = 2;
		public const int SYMBOL_C = 3;
		public const int SYMBOL_D = 4;
		public const int SYMBOL_E = 5;
		public const int SYMBOL_F = 6;
		public const int SYMBOL_G = 7;
		public const int SYMBOL_H = 8;
		public const int SYMBOL_I = 9;
		public const int SYMBOL_SCATTERA = 10;
		public const int SYMBOL_SCATTERB = 11;
		/// <summary>
		/// The GIG symbols come in groups named by two numbers. GIG4 covers 12 to 16, which is five
		/// ids. GIG6, GIG8, GIG9, GIG10, GIG12 and GIG15 each cover six ids, ending at 52. Those
		/// seven first numbers (4, 6, 8, 9, 10, 12, 15) are the same seven used by the
		/// REEL_SET_GIGTYPE constants.
		/// </summary>
		public const int SYMBOL_GIG4_6X = 12;
		public const int SYMBOL_GIG4_8X = 13;
		public const int SYMBOL_GIG4_10X = 14;
		public const int SYMBOL_GIG4_15X = 15;
		public const int SYMBOL_GIG4_20X = 16;
		public const int SYMBOL_GIG6_10X = 17;
		public const int SYMBOL_GIG6_12X = 18;
		public const int SYMBOL_GIG6_15X = 19;
		public const int SYMBOL_GIG6_20X = 20;
		public const int SYMBOL_GIG6_30X = 21;
		public const int SYMBOL_GIG6_40X = 22;
		public const int SYMBOL_GIG8_15X = 23;
		public const int SYMBOL_GIG8_20X = 24;
		public const int SYMBOL_GIG8_25X = 25;
		public const int SYMBOL_GIG8_30X = 26;
		public const int SYMBOL_GIG8_50X = 27;
		public const int SYMBOL_GIG8_80X = 28;
		public const int SYMBOL_GIG9_30X = 29;
		public const int SYMBOL_GIG9_35X = 30;
		public const int SYMBOL_GIG9_40X = 31;
		public const int SYMBOL_GIG9_50X = 32;
		public const int SYMBOL_GIG9_80X = 33;
		public const int SYMBOL_GIG9_100X = 34;
		public const int SYMBOL_GIG10_40X = 35;
		public const int SYMBOL_GIG10_50X = 36;
		public const int SYMBOL_GIG10_60X = 37;
		public const int SYMBOL_GIG10_70X = 38;
		public const int SYMBOL_GIG10_100X = 39;
		public const int SYMBOL_GIG10_150X = 40;
		public const int SYMBOL_GIG12_50X = 41;
		public const int SYMBOL_GIG12_70X = 42;
		public const int SYMBOL_GIG12_80X = 43;
		public const int SYMBOL_GIG12_100X = 44;
		public const int SYMBOL_GIG12_150X = 45;
		public const int SYMBOL_GIG12_250X = 46;
		public const int SYMBOL_GIG15_100X = 47;
		public const int SYMBOL_GIG15_125X = 48;
		public const int SYMBOL_GIG15_150X = 49;
		public const int SYMBOL_GIG15_200X = 50;
		public const int SYMBOL_GIG15_400X = 51;
		public const int SYMBOL_GIG15_750X = 52;
		/// <summary>
		/// The four jackpot symbols use the same order as the INDEX_*_JACKPOT_VALUE constants, so
		/// each symbol id minus SYMBOL_MINI gives its index. For example, SYMBOL_MAJOR 55 minus 53
		/// gives 2, which equals INDEX_MAJOR_JACKPOT_VALUE.
		/// </summary>
		public const int SYMBOL_MINI = 53;
		public const int SYMBOL_MINOR = 54;
		public const int SYMBOL_MAJOR = 55;
		public const int SYMBOL_GRAND = 56;
		/// <summary>
		/// Equals the highest symbol id, 56, plus one. A new symbol appended after SYMBOL_GRAND
		/// must also raise this value.
		/// </summary>
		public const int SYMBOL_COUNT = 57;
		/// <summary>
		/// This is a different constant from GIG_REEL_COUNT (14). Nothing in this class ties 20 to
		/// the reel-set ids.
		/// </summary>
		public const int GIG_MAX_GIGREELSET_COUNT = 20;
		/// <summary>
		/// Reel-set ids run from 0 to 16: the main, free and dynamite sets first, then the GIG
		/// sets. REEL_SET_COUNT is one past the last id.
		/// </summary>
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_DYNAMITE = 2;
		/// <summary>
		/// Each GIG type has two reel sets, _1 and _2, listed in the order 4, 6, 8, 9, 10, 12, 15.
		/// The id is 3 plus twice the type's position in that list, plus 0 or 1. For example, type
		/// 10 is at position 4 with variant _2, giving 3 + 8 + 1 = 12.
		/// </summary>
		public const int REEL_SET_GIGTYPE_04_1 = 3;
		public const int REEL_SET_GIGTYPE_04_2 = 4;
		public const int REEL_SET_GIGTYPE_06_1 = 5;
		public const int REEL_SET_GIGTYPE_06_2 = 6;
		public const int REEL_SET_GIGTYPE_08_1 = 7;
		public const int REEL_SET_GIGTYPE_08_2 = 8;
		public const int REEL_SET_GIGTYPE_09_1 = 9;
		public const int REEL_SET_GIGTYPE_09_2 = 10;
		public const int REEL_SET_GIGTYPE_10_1 = 11;
		public const int REEL_SET_GIGTYPE_10_2 = 12;
		public const int REEL_SET_GIGTYPE_12_1 = 13;
		public const int REEL_SET_GIGTYPE_12_2 = 14;
		public const int REEL_SET_GIGTYPE_15_1 = 15;
		public const int REEL_SET_GIGTYPE_15_2 = 16;
		/// <summary>
		/// Equals the 3 non-GIG reel sets plus GIG_REEL_COUNT (14): 3 + 14 = 17.
		/// </summary>
		public const int REEL_SET_COUNT = 17;
		/// <summary>
		/// Matches the 7 GIG types times 2 variants per type, which is the 14 ids from 3 to 16.
		/// </summary>
		public const int GIG_REEL_COUNT = 14;
		/// <summary>
		/// The visible grid is 5 reels by 3 rows, which gives the 15 COORDS_SReelRect slots and
		/// sets the limits for the dynamite block shapes.
		/// </summary>
		public const int NUM_OF_REELS = 5;
		public const int NUM_OF_ROWS = 3;
		public const int NUM_OF_FREE_GAMES = 12;
		/// <summary>
		/// Bonus ids start at 1, not 0, and run up to 10. There is no BONUS_COUNT constant.
		/// </summary>
		public const int BONUS_FREESPIN = 1;
		public const int BONUS_RETRIGGER = 2;
		public const int BONUS_FS_INTRO = 3;
		public const int BONUS_DYNAMITE = 4;
		public const int BONUS_DYNAMITE_INTRO = 5;
		public const int BONUS_GOLDEN_NOUGAT = 6;
		public const int BONUS_FS_OUTRO = 7;
		public const int BONUS_ANIM_EUREKA = 8;
		public const int BONUS_FS_RETRIGGER = 9;
		public const int BONUS_DUMMYANIM_DYNAMITE = 10;
		/// <summary>
		/// Each name is a block of rows by reels plus a serial number. For each shape, the number
		/// of ids equals the number of places that block fits on the 3-by-5 grid, which is (3 -
		/// rows + 1) × (5 - reels + 1). For example, 2x2 gives 2 × 4 = 8 ids (22 to 29), and 3x1
		/// gives 1 × 5 = 5 ids (30 to 34).
		/// </summary>
		public const int DYNAMITE_ID_3X5_1 = 0;
		public const int DYNAMITE_ID_3X4_1 = 1;
		public const int DYNAMITE_ID_3X4_2 = 2;
		public const int DYNAMITE_ID_2X5_1 = 3;
		public const int DYNAMITE_ID_2X5_2 = 4;
		public const int DYNAMITE_ID_3X3_1 = 5;
		public const int DYNAMITE_ID_3X3_2 = 6;
		public const int DYNAMITE_ID_3X3_3 = 7;
		public const int DYNAMITE_ID_2X4_1 = 8;
		public const int DYNAMITE_ID_2X4_2 = 9;
		public const int DYNAMITE_ID_2X4_3 = 10;
		public const int DYNAMITE_ID_2X4_4 = 11;
		public const int DYNAMITE_ID_3X2_1 = 12;
		public const int DYNAMITE_ID_3X2_2 = 13;
		public const int DYNAMITE_ID_3X2_3 = 14;
		public const int DYNAMITE_ID_3X2_4 = 15;
		public const int DYNAMITE_ID_2X3_1 = 16;
		public const int DYNAMITE_ID_2X3_2 = 17;
		public const int DYNAMITE_ID_2X3_3 = 18;
		public const int DYNAMITE_ID_2X3_4 = 19;
		public const int DYNAMITE_ID_2X3_5 = 20;
		public const int DYNAMITE_ID_2X3_6 = 21;
		public const int DYNAMITE_ID_2X2_1 = 22;
		public const int DYNAMITE_ID_2X2_2 = 23;
		public const int DYNAMITE_ID_2X2_3 = 24;
		public const int DYNAMITE_ID_2X2_4 = 25;
		public const int DYNAMITE_ID_2X2_5 = 26;
		public const int DYNAMITE_ID_2X2_6 = 27;
		public const int DYNAMITE_ID_2X2_7 = 28;
		public const int DYNAMITE_ID_2X2_8 = 29;
		public const int DYNAMITE_ID_3X1_1 = 30;
		public const int DYNAMITE_ID_3X1_2 = 31;
		public const int DYNAMITE_ID_3X1_3 = 32;
		public const int DYNAMITE_ID_3X1_4 = 33;
		public const int DYNAMITE_ID_3X1_5 = 34;
		public const int DYNAMITE_ID_2X1_1 = 35;
		public const int DYNAMITE_ID_2X1_2 = 36;
		public const int DYNAMITE_ID_2X1_3 = 37;
		public const int DYNAMITE_ID_2X1_4 = 38;
		public const int DYNAMITE_ID_2X1_5 = 39;
		public const int DYNAMITE_ID_2X1_6 = 40;
		public const int DYNAMITE_ID_2X1_7 = 41;
		public const int DYNAMITE_ID_2X1_8 = 42;
		public const int DYNAMITE_ID_2X1_9 = 43;
		public const int DYNAMITE_ID_2X1_10 = 44;
		/// <summary>
		/// Adding the per-shape counts (1 + 2 + 2 + 3 + 4 + 4 + 6 + 8 + 5 + 10) gives 45, which is
		/// one past the last id.
		/// </summary>
		public const int DYNAMITE_ID_COUNT = 45;
		/// <summary>
		/// Coordinate slot ids run from 0 to 43, and COORDS_COUNT is one past the last. The five
		/// reel slots (3 to 7) match NUM_OF_REELS.
		/// </summary>
		public const int COORDS_GameWindow = 0;
		public const int COORDS_ReelSet = 1;
		public const int COORDS_ReelFrame = 2;
		public const int COORDS_Reel01 = 3;
		public const int COORDS_Reel02 = 4;
		public const int COORDS_Reel03 = 5;
		public const int COORDS_Reel04 = 6;
		public const int COORDS_Reel05 = 7;
		/// <summary>
		/// There are fifteen slots here, one for each cell of the 5-reel, 3-row grid (5 × 3 = 15).
		/// </summary>
		public const int COORDS_SReelRect_01 = 8;
		public const int COORDS_SReelRect_02 = 9;
		public const int COORDS_SReelRect_03 = 10;
		public const int COORDS_SReelRect_04 = 11;
		public const int COORDS_SReelRect_05 = 12;
		public const int COORDS_SReelRect_06 = 13;
		public const int COORDS_SReelRect_07 = 14;
		public const int COORDS_SReelRect_08 = 15;
		public const int COORDS_SReelRect_09 = 16;
		public const int COORDS_SReelRect_10 = 17;
		public const int COORDS_SReelRect_11 = 18;
		public const int COORDS_SReelRect_12 = 19;
		public const int COORDS_SReelRect_13 = 20;
		public const int COORDS_SReelRect_14 = 21;
		public const int COORDS_SReelRect_15 = 22;
		/// <summary>
		/// There is one coordinate slot per dynamite shape, ten in all. They are listed with all
		/// 3-row shapes first and then all 2-row shapes, which is a different order from the
		/// DYNAMITE_ID list. A shape's coordinate slot therefore cannot be found by a fixed offset
		/// from its DYNAMITE_ID.
		/// </summary>
		public const int COORDS_Dynamite3x5 = 23;
		public const int COORDS_Dynamite3x4 = 24;
		public const int COORDS_Dynamite3x3 = 25;
		public const int COORDS_Dynamite3x2 = 26;
		public const int COORDS_Dynamite3x1 = 27;
		public const int COORDS_Dynamite2x5 = 28;
		public const int COORDS_Dynamite2x4 = 29;
		public const int COORDS_Dynamite2x3 = 30;
		public const int COORDS_Dynamite2x2 = 31;
		public const int COORDS_Dynamite2x1 = 32;
		/// <summary>
		/// Two jackpot meter slots, each followed by its own tally slot.
		/// </summary>
		public const int COORDS_JackpotMeter01 = 33;
		public const int COORDS_JackpotMeterTally01 = 34;
		public const int COORDS_JackpotMeter02 = 35;
		public const int COORDS_JackpotMeterTally02 = 36;
		public const int COORDS_DynamiteSpinsRemaining = 37;
		public const int COORDS_FreeGamesWon = 38;
		public const int COORDS_FreeGamesRemaining = 39;
		public const int COORDS_EurekaReelBlast = 40;
		public const int COORDS_TallyBannerRect = 41;
		public const int COORDS_PressToStart = 42;
		public const int COORDS_HelpPage = 43;
		/// <summary>
		/// One past the last coordinate slot (43), so an array sized by it holds every slot above.
		/// </summary>
		public const int COORDS_COUNT = 44;
		/// <summary>
		/// Each LAYERS constant's value equals the number at the end of its name. Values are
		/// indices inside a single animation, so the same number appears in many groups, and most
		/// of these groups have no COUNT constant.
		/// </summary>
		public const int LAYERS_FG_BannerIntro_Attach_FGBanner_16 = 16;
		public const int LAYERS_Miner_Transition_Attach_MinerParticles_13 = 13;
		public const int LAYERS_Jackpot_Meter_Major_Box_1 = 1;
		public const int LAYERS_Jackpot_Meter_Mini_Box_2 = 2;
		public const int LAYERS_Jackpot_Meter_Minor_Box_3 = 3;
		public const int LAYERS_Jackpot_Meter_JM_Grand_4 = 4;
		public const int LAYERS_Jackpot_Meter_JM_Major_5 = 5;
		public const int LAYERS_Jackpot_Meter_JM_Mini_6 = 6;
		public const int LAYERS_Jackpot_Meter_JM_Minor_7 = 7;
		public const int LAYERS_Banner_DynamiteSpinsRemaining_DSR_Press_1 = 1;
		public const int LAYERS_Banner_DynamiteSpinsRemaining_DSR_To_2 = 2;
		public const int LAYERS_Banner_DynamiteSpinsRemaining_DSR_Explode_3 = 3;
		public const int LAYERS_Banner_DynamiteSpinsRemaining_DSR_Dynamite_4 = 4;
		public const int LAYERS_Banner_DynamiteSpinsRemaining_DSR_Dynamite_5 = 5;
		public const int LAYERS_Banner_DynamiteSpinsRemaining_DSR_Spin_6 = 6;
		public const int LAYERS_Banner_DynamiteSpinsRemaining_DSR_Remaining_7 = 7;
		public const int LAYERS_Banner_DynamiteSpinsRemaining_DSR_Dynamite_8 = 8;
		public const int LAYERS_Banner_DynamiteSpinsRemaining_DSR_Spin_9 = 9;
		public const int LAYERS_Banner_DynamiteSpinsRemaining_DSR_Spins_10 = 10;
		public const int LAYERS_Banner_DynamiteSpinsRemaining_DSR_Remaining_11 = 11;
		public const int LAYERS_Banner_DynamiteSpinsRemaining_Attach_DSR_12 = 12;
		public const int LAYERS_Banner_FreeGamesRemaining_FGR_Free_1 = 1;
		public const int LAYERS_Banner_FreeGamesRemaining_FGR_Game_2 = 2;
		public const int LAYERS_Banner_FreeGamesRemaining_FGR_Remaining_3 = 3;
		public const int LAYERS_Banner_FreeGamesRemaining_FGR_Free_4 = 4;
		public const int LAYERS_Banner_FreeGamesRemaining_FGR_Game_5 = 5;
		public const int LAYERS_Banner_FreeGamesRemaining_FGR_Games_6 = 6;
		public const int LAYERS_Banner_FreeGamesRemaining_FGR_Remaining_7 = 7;
		public const int LAYERS_Banner_FreeGamesRemaining_Attach_FGR_8 = 8;
		public const int LAYERS_Banner_FreeGamesWon_Attach_FGW_4 = 4;
		/// <summary>
		/// Indices 0 to 3 for the four jackpot values, in the order mini, minor, major, grand.
		/// </summary>
		public const int INDEX_MINI_JACKPOT_VALUE = 0;
		public const int INDEX_MINOR_JACKPOT_VALUE = 1;
		public const int INDEX_MAJOR_JACKPOT_VALUE = 2;
		public const int INDEX_GRAND_JACKPOT_VALUE = 3;
		/// <summary>
		/// The GrandTally and MajorTally banners use the same layer numbers, 17 and 18, for their
		/// attach layers.
		/// </summary>
		public const int LAYERS_Banner_GrandTally_Attach_GTParticles_17 = 17;
		public const int LAYERS_Banner_GrandTally_Attach_GrandTally_18 = 18;
		public const int LAYERS_Banner_MajorTally_Attach_GTParticles_17 = 17;
		public const int LAYERS_Banner_MajorTally_Attach_GrandTally_18 = 18;
		/// <summary>
		/// Every gold-nugget wheel shape from 3X5 to 2X2 uses layer 8 for its tally. The 1x1, 2x1
		/// and 3X1 variants further down use layer 1.
		/// </summary>
		public const int LAYERS_Wheel_GoldNugget_3X5_Attach_WheelTally_8 = 8;
		public const int LAYERS_Wheel_GoldNugget_3X4_Attach_WheelTally_8 = 8;
		public const int LAYERS_Wheel_GoldNugget_3X3_Attach_WheelTally_8 = 8;
		public const int LAYERS_Wheel_GoldNugget_3X2_Attach_WheelTally_8 = 8;
		public const int LAYERS_Wheel_GoldNugget_2X5_Attach_WheelTally_8 = 8;
		public const int LAYERS_Wheel_GoldNugget_2X4_Attach_WheelTally_8 = 8;
		public const int LAYERS_Wheel_GoldNugget_2X3_Attach_WheelTally_8 = 8;
		public const int LAYERS_Wheel_GoldNugget_2X2_Attach_WheelTally_8 = 8;
		/// <summary>
		/// Diamond wheel layers depend on the shape. Most shapes have two tally layers at 8 and 9.
		/// 2X5 has three (8, 9, 10), and 3X5 uses 8 for major and 9 for grand.
		/// </summary>
		public const int LAYERS_Wheel_Diamond_3X5_MT_Major_8 = 8;
		public const int LAYERS_Wheel_Diamond_3X5_GT_Grand_9 = 9;
		public const int LAYERS_Wheel_Diamond_3X4_DT_Minor_8 = 8;
		public const int LAYERS_Wheel_Diamond_3X4_MT_Major_9 = 9;
		public const int LAYERS_Wheel_Diamond_3X3_DT_Mini_8 = 8;
		public const int LAYERS_Wheel_Diamond_3X3_DT_Minor_9 = 9;
		public const int LAYERS_Wheel_Diamond_3X2_DT_Mini_8 = 8;
		public const int LAYERS_Wheel_Diamond_3X2_DT_Minor_9 = 9;
		public const int LAYERS_Wheel_Diamond_2X5_DT_Mini_8 = 8;
		public const int LAYERS_Wheel_Diamond_2X5_DT_Minor_9 = 9;
		public const int LAYERS_Wheel_Diamond_2X5_MT_Major_10 = 10;
		public const int LAYERS_Wheel_Diamond_2X4_DT_Mini_8 = 8;
		public const int LAYERS_Wheel_Diamond_2X4_DT_Minor_9 = 9;
		public const int LAYERS_Wheel_Diamond_2X3_DT_Mini_8 = 8;
		public const int LAYERS_Wheel_Diamond_2X3_DT_Minor_9 = 9;
		public const int LAYERS_Wheel_Diamond_2X2_DT_Mini_8 = 8;
		public const int LAYERS_Wheel_Diamond_2X2_DT_Minor_9 = 9;
		/// <summary>
		/// WickFire layer numbers depend on the block shape. The same shape usually has the same
		/// number across Intro, Loop and Transition, but not always. For example, 2x3 uses 26 in
		/// Intro and Loop but 25 in Transition. Read each value by its full name rather than by
		/// shape alone.
		/// </summary>
		public const int LAYERS_Dynamite_Intro3x5_Attach_WickFire_27 = 27;
		public const int LAYERS_Dynamite_Intro3x4_Attach_WickFire_27 = 27;
		public const int LAYERS_Dynamite_Intro3x3_Attach_WickFire_27 = 27;
		public const int LAYERS_Dynamite_Intro3x2_Attach_WickFire_25 = 25;
		public const int LAYERS_Dynamite_Intro3x1_Attach_WickFire_15 = 15;
		public const int LAYERS_Dynamite_Intro2x5_Attach_WickFire_27 = 27;
		public const int LAYERS_Dynamite_Intro2x4_Attach_WickFire_25 = 25;
		public const int LAYERS_Dynamite_Intro2x3_Attach_WickFire_26 = 26;
		public const int LAYERS_Dynamite_Intro2x2_Attach_WickFire_23 = 23;
		public const int LAYERS_Dynamite_Intro2x1_Attach_WickFire_15 = 15;
		public const int LAYERS_Dynamite_PaylineAnim1x1_Attach_WickFire_22 = 22;
		public const int LAYERS_Dynamite_Loop3x5_Attach_WickFire_27 = 27;
		public const int LAYERS_Dynamite_Loop3x4_Attach_WickFire_27 = 27;
		public const int LAYERS_Dynamite_Loop3x3_Attach_WickFire_27 = 27;
		public const int LAYERS_Dynamite_Loop3x2_Attach_WickFire_25 = 25;
		public const int LAYERS_Dynamite_Loop3x1_Attach_WickFire_15 = 15;
		public const int LAYERS_Dynamite_Loop2x5_Attach_WickFire_27 = 27;
		public const int LAYERS_Dynamite_Loop2x4_Attach_WickFire_25 = 25;
		public const int LAYERS_Dynamite_Loop2x3_Attach_WickFire_26 = 26;
		public const int LAYERS_Dynamite_Loop2x2_Attach_WickFire_23 = 23;
		public const int LAYERS_Dynamite_Loop2x1_Attach_WickFire_15 = 15;
		public const int LAYERS_Dynamite_Loop1x1_Attach_WickFire_21 = 21;
		public const int LAYERS_Dynamite_Transition3x4_Attach_WickFire_27 = 27;
		public const int LAYERS_Dynamite_Transition3x3_Attach_WickFire_27 = 27;
		public const int LAYERS_Dynamite_Transition3x2_Attach_WickFire_25 = 25;
		public const int LAYERS_Dynamite_Transition3x1_Attach_WickFire_15 = 15;
		public const int LAYERS_Dynamite_Transition2x5_Attach_WickFire_27 = 27;
		public const int LAYERS_Dynamite_Transition2x4_Attach_WickFire_25 = 25;
		public const int LAYERS_Dynamite_Transition2x3_Attach_WickFire_25 = 25;
		public const int LAYERS_Dynamite_Transition2x2_Attach_WickFire_23 = 23;
		public const int LAYERS_Dynamite_Transition2x1_Attach_WickFire_15 = 15;
		public const int LAYERS_Dynamite_Transition1x1_Attach_WickFire_22 = 22;
		/// <summary>
		/// Explosion animations have two attach layers, DynamiteExlosion and WickFire, and their
		/// numbers differ from each other and from the Intro and Loop numbers for the same shape.
		/// For example, 2x3 uses 26 and 29.
		/// </summary>
		public const int LAYERS_Dynamite_Explosion3x5_Attach_DynamiteExlosion_30 = 30;
		public const int LAYERS_Dynamite_Explosion3x4_Attach_DynamiteExlosion_30 = 30;
		public const int LAYERS_Dynamite_Explosion3x3_Attach_DynamiteExlosion_30 = 30;
		public const int LAYERS_Dynamite_Explosion3x2_Attach_DynamiteExlosion_28 = 28;
		public const int LAYERS_Dynamite_Explosion3x1_Attach_DynamiteExlosion_18 = 18;
		public const int LAYERS_Dynamite_Explosion2x5_Attach_DynamiteExlosion_30 = 30;
		public const int LAYERS_Dynamite_Explosion2x4_Attach_DynamiteExlosion_28 = 28;
		public const int LAYERS_Dynamite_Explosion2x3_Attach_DynamiteExlosion_26 = 26;
		public const int LAYERS_Dynamite_Explosion2x2_Attach_DynamiteExlosion_26 = 26;
		public const int LAYERS_Dynamite_Explosion2x1_Attach_DynamiteExlosion_18 = 18;
		public const int LAYERS_Dynamite_Explosion1x1_Attach_DynamiteExlosion_24 = 24;
		public const int LAYERS_Dynamite_Explosion3x5_Attach_WickFire_28 = 28;
		public const int LAYERS_Dynamite_Explosion3x4_Attach_WickFire_28 = 28;
		public const int LAYERS_Dynamite_Explosion3x3_Attach_WickFire_28 = 28;
		public const int LAYERS_Dynamite_Explosion3x2_Attach_WickFire_26 = 26;
		public const int LAYERS_Dynamite_Explosion3x1_Attach_WickFire_16 = 16;
		public const int LAYERS_Dynamite_Explosion2x5_Attach_WickFire_28 = 28;
		public const int LAYERS_Dynamite_Explosion2x4_Attach_WickFire_26 = 26;
		public const int LAYERS_Dynamite_Explosion2x3_Attach_WickFire_29 = 29;
		public const int LAYERS_Dynamite_Explosion2x2_Attach_WickFire_24 = 24;
		public const int LAYERS_Dynamite_Explosion2x1_Attach_WickFire_17 = 17;
		public const int LAYERS_Dynamite_Explosion1x1_Attach_WickFire_22 = 22;
		public const int LAYERS_Wheel_GoldNugget_1x1_Attach_WheelTally_1 = 1;
		public const int LAYERS_Wheel_GoldNugget_2x1_Attach_WheelTally_1 = 1;
		public const int LAYERS_Wheel_GoldNugget_3X1_Attach_WheelTally_1 = 1;
		/// <summary>
		/// Layers for the ScatterBBase symbol animation run from 0 to 14 with no gaps, and
		/// LAYERS_SymAnim_ScatterBBase_COUNT is one past the last. The SBCart026Add name appears
		/// twice, at 10 and at 12, so the trailing number is what tells them apart.
		/// </summary>
		public const int LAYERS_SymAnim_ScatterBBase_SBCave_0 = 0;
		public const int LAYERS_SymAnim_ScatterBBase_SBLantern_1 = 1;
		public const int LAYERS_SymAnim_ScatterBBase_SBLantern_2 = 2;
		public const int LAYERS_SymAnim_ScatterBBase_SBCartGlow_3 = 3;
		public const int LAYERS_SymAnim_ScatterBBase_SBCart008_4 = 4;
		public const int LAYERS_SymAnim_ScatterBBase_SBCaveoverlay_5 = 5;
		public const int LAYERS_SymAnim_ScatterBBase_SBCart011_6 = 6;
		public const int LAYERS_SymAnim_ScatterBBase_Attach_SBNuggets_7 = 7;
		public const int LAYERS_SymAnim_ScatterBBase_SBCart018_8 = 8;
		public const int LAYERS_SymAnim_ScatterBBase_SBCart026_9 = 9;
		public const int LAYERS_SymAnim_ScatterBBase_SBCart026Add_10 = 10;
		public const int LAYERS_SymAnim_ScatterBBase_SBCart030_11 = 11;
		public const int LAYERS_SymAnim_ScatterBBase_SBCart026Add_12 = 12;
		public const int LAYERS_SymAnim_ScatterBBase_Attach_SBParticles_13 = 13;
		public const int LAYERS_SymAnim_ScatterBBase_SBCartFlare_14 = 14;
		public const int LAYERS_SymAnim_ScatterBBase_COUNT = 15;
		/// <summary>
		/// The overlay animation has five layers, 0 to 4, with a COUNT of 5.
		/// </summary>
		public const int LAYERS_SymAnim_ScatterBOverlay_SBFBottom_0 = 0;
		public const int LAYERS_SymAnim_ScatterBOverlay_SBFTop_1 = 1;
		public const int LAYERS_SymAnim_ScatterBOverlay_SBFRight_2 = 2;
		public const int LAYERS_SymAnim_ScatterBOverlay_SBFLeft_3 = 3;
		public const int LAYERS_SymAnim_ScatterBOverlay_SBEureka_4 = 4;
		public const int LAYERS_SymAnim_ScatterBOverlay_COUNT = 5;
		/// <summary>
		/// Wild symbol animation layers run from 0 to 11 with a COUNT of 12. Several names repeat
		/// (WildBFGlow, WildBkg, WildNOGlow) and differ only by the trailing index.
		/// </summary>
		public const int LAYERS_SymAnim_Wild_WildBkgGlow_0 = 0;
		public const int LAYERS_SymAnim_Wild_WildBkg_1 = 1;
		public const int LAYERS_SymAnim_Wild_WildBFGlow_2 = 2;
		public const int LAYERS_SymAnim_Wild_WildBFGlow_3 = 3;
		public const int LAYERS_SymAnim_Wild_WildBFGlow_4 = 4;
		public const int LAYERS_SymAnim_Wild_WildBFGlow_5 = 5;
		public const int LAYERS_SymAnim_Wild_WildBkg_6 = 6;
		public const int LAYERS_SymAnim_Wild_Attach_WildSymParticles_7 = 7;
		public const int LAYERS_SymAnim_Wild_WildNuggetGlow_8 = 8;
		public const int LAYERS_SymAnim_Wild_WildNugget_9 = 9;
		public const int LAYERS_SymAnim_Wild_WildNOGlow_10 = 10;
		public const int LAYERS_SymAnim_Wild_WildNOGlow_11 = 11;
		public const int LAYERS_SymAnim_Wild_COUNT = 12;
		
		/// <summary>
		/// This is a static field, not a const, so one PhantomPoint built from (0.5f, 0.5f) when
		/// the type initializes is shared by every reader, and an assignment to the field changes
		/// it for all of them.
		/// </summary>
		public static PhantomPoint MidPoint = new PhantomPoint(0.5f,0.5f);

		/// <summary>
		/// These are static fields rather than consts. Their values are read at run time, so any
		/// code can reassign them, and the change is seen by every reader.
		/// </summary>
		public static float FLOAT0 = 0.0f;
		public static float FLOAT1 = 1.0f;
    }
}
