/*
 * Integer constants that index the parts of the Dancing In Rio HD slot: reel sets, the grid size,
 * symbol ids for the main and jackpot reels, jackpots and their groups, extra free-spin amounts,
 * screen coordinate slots and art layer numbers. The class holds only constants and no methods, so
 * it carries no state and needs no call order. Most groups run from zero up to a trailing COUNT
 * that equals their number of entries and can size an array. The two symbol tables both start
 * again at zero. The layer values are neither contiguous nor unique, so each group has to be read
 * on its own.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DancingInRioHD
{
    /// <summary>
    /// These three attributes tell IL2CPP to leave out null, array-bounds and divide-by-zero checks
    /// in the code it generates for this class.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class DancingInRioHDSlotEnums
    {
        /// <summary>
        /// Reel set indices run from 0 to 3, and REEL_SET_COUNT is the size of any array indexed by
        /// them; public const values are compiled into every caller, so a change here takes effect
        /// only after the dependent code is rebuilt.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_JACKPOT = 2;
        public const int REEL_SET_FS_JACKPOT = 3;
        public const int REEL_SET_COUNT = 4;

        /// <summary>
        /// The visible grid is NUM_REELS columns by NUM_ROWS rows, 5 × 4 = 20 cells.
        /// </summary>
        public const int NUM_REELS = 5;
        public const int NUM_ROWS = 4;

        //// Main Reel
        public const int SYMBOL_WILD = 0;
        public const int SYMBOL_DANCER_1 = 1;
        public const int SYMBOL_DANCER_2 = 2;
        public const int SYMBOL_DANCER_3 = 3;
        public const int SYMBOL_DANCER_4 = 4;
        public const int SYMBOL_RED_GIRL = 5;
        public const int SYMBOL_BLUE_BOY = 6;
        public const int SYMBOL_GREEN_GIRL = 7;
        public const int SYMBOL_ACE = 8;
        public const int SYMBOL_KING = 9;
        public const int SYMBOL_QUEEN = 10;
        public const int SYMBOL_JACK = 11;
        public const int SYMBOL_10 = 12;
        public const int SYMBOL_NINE = 13;
        public const int SYMBOL_BONUS = 14;
        /// <summary>
        /// Main-reel ids run without gaps from SYMBOL_WILD at 0 to SYMBOL_BONUS at 14, so
        /// SYMBOL_COUNT_MAIN is one past the last id and a valid main id satisfies 0 &lt;= id &lt;
        /// 15.
        /// </summary>
        public const int SYMBOL_COUNT_MAIN = 15;

        //// Bonus Trans
        public const int BONUS_TRANS_IN_TOUCH_START = 90;
        /// <summary>
        /// These two values sit at 90 and 91, outside both symbol ranges (0 to 14 and 0 to 6), so
        /// neither can be mistaken for a symbol id.
        /// </summary>
        public const int BONUS_JACKPOT = 91;

        //// Jackpot Reel
        public const int SYMBOL_JACKPOT_TOP = 0;
        /// <summary>
        /// Jackpot-reel ids start again at 0 and overlap the main ids (0 is both SYMBOL_WILD and
        /// SYMBOL_JACKPOT_TOP), so an id has meaning only together with the reel table it came
        /// from.
        /// </summary>
        public const int SYMBOL_JACKPOT_1 = 1;
        public const int SYMBOL_JACKPOT_2 = 2;
        public const int SYMBOL_JACKPOT_3 = 3;
        public const int SYMBOL_JACKPOT_4 = 4;
        public const int SYMBOL_JACKPOT_BOT = 5;
        public const int SYMBOL_JACKPOT_BLANK = 6;
        public const int SYMBOL_JACKPOT_COUNT = 7;

        /// <summary>
        /// SYMBOL_COUNT equals SYMBOL_COUNT_MAIN plus SYMBOL_JACKPOT_COUNT, 15 + 7 = 22, but it is
        /// written as a literal, so adding a symbol to either table means raising it by hand.
        /// </summary>
        public const int SYMBOL_COUNT = 22;

        //// Paycharts
        public const int NUM_OF_PAYCHARTS = 5;

        //// Jackpot
        public const int JACKPOT_MAJOR = 0;
        /// <summary>
        /// The six jackpot indices hold one MAJOR, two MINOR and three MINI entries, in that order,
        /// ending at JACKPOT_COUNT = 6.
        /// </summary>
        public const int JACKPOT_MINOR_A = 1;
        public const int JACKPOT_MINOR_B = 2;
        public const int JACKPOT_MINI_A = 3;
        public const int JACKPOT_MINI_B = 4;
        public const int JACKPOT_MINI_C = 5;
        public const int JACKPOT_COUNT = 6;

        /// <summary>
        /// By name, the six jackpots fall into these three groups: index 0 under MAJOR, indices 1
        /// and 2 under MINOR, and 3 to 5 under MINI; nothing here maps one to the other.
        /// </summary>
        public const int JACKPOT_GROUP_MAJOR = 0;
        public const int JACKPOT_GROUP_MINOR = 1;
        public const int JACKPOT_GROUP_MINI = 2;
        public const int JACKPOT_GROUP_COUNT = 3;

        //// Bonus Additional FS
        public const int BONUS_ADD_FS_0 = 0;
        /// <summary>
        /// Unlike the other groups, these values are the free-spin amounts themselves, not indices:
        /// they jump from 0 to 2, 5, 10 and 20, and BONUS_ADD_FS_COUNT is the number of options
        /// (5), not one past the largest amount, so it can't bound an amount.
        /// </summary>
        public const int BONUS_ADD_FS_2 = 2;
        public const int BONUS_ADD_FS_5 = 5;
        public const int BONUS_ADD_FS_10 = 10;
        public const int BONUS_ADD_FS_20 = 20;
        public const int BONUS_ADD_FS_COUNT = 5;

        //// START COORDINATES
        public const int COORDS_gameWindow = 0;
        /// <summary>
        /// Coordinate slots run without gaps from 0 to 63, with COORDS_COUNT = 64 as the table
        /// size; inserting an entry means renumbering everything after it and raising the count.
        /// </summary>
        public const int COORDS_Coord_CEL_XX_Winstack = 1;
        public const int COORDS_Coord_ReelFrame = 2;
        public const int COORDS_Coord_Reel_01 = 3;
        public const int COORDS_Coord_Reel_02 = 4;
        public const int COORDS_Coord_Reel_03 = 5;
        public const int COORDS_Coord_Reel_04 = 6;
        public const int COORDS_Coord_Reel_05 = 7;
        public const int COORDS_Coord_SYM1 = 8;
        public const int COORDS_Coord_Jackpot_Major = 9;
        public const int COORDS_Coord_Jackpot_Tally_Major = 10;
        public const int COORDS_Coord_Jackpot_Minor_A = 11;
        public const int COORDS_Coord_Jackpot_Minor_B = 12;
        public const int COORDS_Coord_Jackpot_Tally_Minor_A = 13;
        public const int COORDS_Coord_Jackpot_Tally_Minor_B = 14;
        public const int COORDS_Coord_Jackpot_Mini_A = 15;
        public const int COORDS_Coord_Jackpot_Mini_B = 16;
        public const int COORDS_Coord_Jackpot_Mini_C = 17;
        public const int COORDS_Coord_Jackpot_Tally_Mini_A = 18;
        public const int COORDS_Coord_Jackpot_Tally_Mini_B = 19;
        public const int COORDS_Coord_Jackpot_Tally_Mini_C = 20;
        public const int COORDS_Coord_MiniReelFrame = 21;
        public const int COORDS_Coord_MiniReelGrid = 22;
        public const int COORDS_Coord_MiniReel1 = 23;
        public const int COORDS_Coord_MiniReel2 = 24;
        public const int COORDS_Coord_MiniReel3 = 25;
        public const int COORDS_Coord_MiniReel4 = 26;
        public const int COORDS_Coord_MiniReel5 = 27;
        /// <summary>
        /// Mini-reel symbol slots take four per reel, the same number as NUM_ROWS, so reel r, row s
        /// sits at 28 + (r − 1) × 4 + (s − 1); for MiniReel3_SYM2 that is 28 + 8 + 1 = 37.
        /// </summary>
        public const int COORDS_Coord_MiniReel1_SYM1 = 28;
        public const int COORDS_Coord_MiniReel1_SYM2 = 29;
        public const int COORDS_Coord_MiniReel1_SYM3 = 30;
        public const int COORDS_Coord_MiniReel1_SYM4 = 31;
        public const int COORDS_Coord_MiniReel2_SYM1 = 32;
        public const int COORDS_Coord_MiniReel2_SYM2 = 33;
        public const int COORDS_Coord_MiniReel2_SYM3 = 34;
        public const int COORDS_Coord_MiniReel2_SYM4 = 35;
        public const int COORDS_Coord_MiniReel3_SYM1 = 36;
        public const int COORDS_Coord_MiniReel3_SYM2 = 37;
        public const int COORDS_Coord_MiniReel3_SYM3 = 38;
        public const int COORDS_Coord_MiniReel3_SYM4 = 39;
        public const int COORDS_Coord_MiniReel4_SYM1 = 40;
        public const int COORDS_Coord_MiniReel4_SYM2 = 41;
        public const int COORDS_Coord_MiniReel4_SYM3 = 42;
        public const int COORDS_Coord_MiniReel4_SYM4 = 43;
        public const int COORDS_Coord_MiniReel5_SYM1 = 44;
        public const int COORDS_Coord_MiniReel5_SYM2 = 45;
        public const int COORDS_Coord_MiniReel5_SYM3 = 46;
        public const int COORDS_Coord_MiniReel5_SYM4 = 47;
        public const int COORDS_Coord_MiniReel_Text = 48;
        public const int COORDS_Coord_MiniReel_Line = 49;
        public const int COORDS_Coord_MiniReel_LineTally = 50;
        public const int COORDS_Coord_Winstack_PaysTally = 51;
        public const int COORDS_Coord_Winstack_Pays = 52;
        /// <summary>
        /// There are five winstack mini-symbol slots, 53 to 57, the same count as NUM_REELS.
        /// </summary>
        public const int COORDS_Coord_Winstack_MiniSYM1 = 53;
        public const int COORDS_Coord_Winstack_MiniSYM2 = 54;
        public const int COORDS_Coord_Winstack_MiniSYM3 = 55;
        public const int COORDS_Coord_Winstack_MiniSYM4 = 56;
        public const int COORDS_Coord_Winstack_MiniSYM5 = 57;
        public const int COORDS_Coord_Winstack_FreeSpinsText = 58;
        public const int COORDS_Coord_Winstack_FS_Tally = 59;
        public const int COORDS_Coord_Winstack_TouchToStart = 60;
        public const int COORDS_Coord_Winstack_BonusTriggered = 61;
        public const int COORDS_Coord_INF_Logo = 62;
        public const int COORDS_Coord_Help = 63;
        public const int COORDS_COUNT = 64;

        //// START LAYERS

        //// Scatter SYM_XX_BonusIcon Layers
        public const int LAYERS_DancingInRio_SYM_Bonus_Full_SYM_XX_BonusIcon = 48;
        /// <summary>
        /// Full bonus-icon layers use 48 to 56 and Hit layers use 36 to 44: the same nine entries
        /// in the same order, twelve apart (Bonus5_B is 42 as Hit and 54 as Full); only these
        /// literals keep that spacing.
        /// </summary>
        public const int LAYERS_DancingInRio_SYM_Bonus_Full_SYM_XX_Bonus2_A = 49;
        public const int LAYERS_DancingInRio_SYM_Bonus_Full_SYM_XX_Bonus5_A = 50;
        public const int LAYERS_DancingInRio_SYM_Bonus_Full_SYM_XX_Bonus10_A = 51;
        public const int LAYERS_DancingInRio_SYM_Bonus_Full_SYM_XX_Bonus20_A = 52;
        public const int LAYERS_DancingInRio_SYM_Bonus_Full_SYM_XX_Bonus2_B = 53;
        public const int LAYERS_DancingInRio_SYM_Bonus_Full_SYM_XX_Bonus5_B = 54;
        public const int LAYERS_DancingInRio_SYM_Bonus_Full_SYM_XX_Bonus10_B = 55;
        public const int LAYERS_DancingInRio_SYM_Bonus_Full_SYM_XX_Bonus20_B = 56;
        public const int LAYERS_DancingInRio_SYM_Bonus_Hit_SYM_XX_BonusIcon = 36;
        public const int LAYERS_DancingInRio_SYM_Bonus_Hit_SYM_XX_Bonus2_A = 37;
        public const int LAYERS_DancingInRio_SYM_Bonus_Hit_SYM_XX_Bonus5_A = 38;
        public const int LAYERS_DancingInRio_SYM_Bonus_Hit_SYM_XX_Bonus10_A = 39;
        public const int LAYERS_DancingInRio_SYM_Bonus_Hit_SYM_XX_Bonus20_A = 40;
        public const int LAYERS_DancingInRio_SYM_Bonus_Hit_SYM_XX_Bonus2_B = 41;
        public const int LAYERS_DancingInRio_SYM_Bonus_Hit_SYM_XX_Bonus5_B = 42;
        public const int LAYERS_DancingInRio_SYM_Bonus_Hit_SYM_XX_Bonus10_B = 43;
        public const int LAYERS_DancingInRio_SYM_Bonus_Hit_SYM_XX_Bonus20_B = 44;

        //// Jackpot Titles
        public const int LAYERS_DancingInRio_CEL_JP_Titles_CEL_JP_Awarded_Major = 0;
        /// <summary>
        /// Title layers run from 0 to 7 starting with Major; within each tier the lettered variants
        /// come in reverse (MinorB before MinorA, MiniC before MiniB before MiniA), and the tier's
        /// combined entry comes last (Minor at 3, Mini at 7).
        /// </summary>
        public const int LAYERS_DancingInRio_CEL_JP_Titles_CEL_JP_Awarded_MinorB = 1;
        public const int LAYERS_DancingInRio_CEL_JP_Titles_CEL_JP_Awarded_MinorA = 2;
        public const int LAYERS_DancingInRio_CEL_JP_Titles_CEL_JP_Awarded_Minor = 3;
        public const int LAYERS_DancingInRio_CEL_JP_Titles_CEL_JP_Awarded_MiniC = 4;
        public const int LAYERS_DancingInRio_CEL_JP_Titles_CEL_JP_Awarded_MiniB = 5;
        public const int LAYERS_DancingInRio_CEL_JP_Titles_CEL_JP_Awarded_MiniA = 6;
        public const int LAYERS_DancingInRio_CEL_JP_Titles_CEL_JP_Awarded_Mini = 7;

        //// Jackpot_Particle_Layers
        public const int LAYERS_DancingInRio_WIN_JP_MinorReels_WIN_JP_reelsMinorB_FS = 2;
        /// <summary>
        /// Numbers repeat within this group (MinorA_FS and MiniA_FS are both 3, MinorB_FS and
        /// BlueGlow_ATTACH_Particle are both 2), so a value here is not a unique key by itself and
        /// must be read with the name prefix it belongs to.
        /// </summary>
        public const int LAYERS_DancingInRio_WIN_JP_MinorReels_WIN_JP_reelsMinorA_FS = 3;
        public const int LAYERS_DancingInRio_WIN_JP_MiniReels_WIN_JP_reelsMiniA_FS = 3;
        public const int LAYERS_DancingInRio_WIN_JP_MiniReels_WIN_JP_reelsMiniB_FS = 4;
        public const int LAYERS_DancingInRio_WIN_JP_MiniReels_WIN_JP_reelsMiniC_FS = 5;
        public const int LAYERS_DancingInRio_WIN_JP_BlueGlow_ATTACH_Particle = 2;
        public const int LAYERS_DancingInRio_WIN_JP_MinorGlowAttach_ATTACH_MeterGlowMinorA = 0;
        public const int LAYERS_DancingInRio_WIN_JP_MinorGlowAttach_ATTACH_MeterGlowMinorB = 1;

        //// Winstack
        public const int LAYERS_DancingInRio_PLT_BG_CEL_BG_Winstack_Side1 = 23;
        /// <summary>
        /// The winstack background layers take five consecutive values, 23 to 27.
        /// </summary>
        public const int LAYERS_DancingInRio_PLT_BG_CEL_BG_Winstack_Side2 = 24;
        public const int LAYERS_DancingInRio_PLT_BG_CEL_BG_Winstack_Main = 25;
        public const int LAYERS_DancingInRio_PLT_BG_CEL_BG_Winstack_Corner1 = 26;
        public const int LAYERS_DancingInRio_PLT_BG_CEL_BG_Winstack_Corner2 = 27;
    }
}
