/*
 * Holds integer constants for the game's grid size and the index values of reel sets, bonus
 * states, symbols, glow layers, free spin scenarios, progressive levels and screen coordinates.
 * Each group is a run of consecutive integers, and where a group ends in a COUNT constant, that
 * constant is one past its last index, so adding an entry means raising the COUNT as well. Hex and
 * decimal literals are mixed, but the values are plain integers either way.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.WishingYouFortunes {
    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// WishingYouFortunesSlotEnums.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class WishingYouFortunesSlotEnums {
        //constants

        public const int NUM_REELS = 5;
        /// <summary>
        /// With 5 reels and 4 rows the grid holds 20 symbol positions.
        /// </summary>
        public const int NUM_ROWS = 4;

        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        /// <summary>
        /// REEL_SET_COUNT of 2 is one past REEL_SET_FREE at 1.
        /// </summary>
        public const int REEL_SET_COUNT = 2;

        //enums
        public const int BONUS_PICKEM = 4;
        /// <summary>
        /// Bonus IDs run from 4 to 10 with no gaps and have no count constant.
        /// </summary>
        public const int BONUS_FREE_SPINS = 5;
        public const int BONUS_FREE_SPINS_OUTRO = 6;
        public const int BONUS_RED_ENVLOPE = 7;
        public const int BONUS_FREE_SPINS_RETRIGGER = 8;
        public const int BONUS_RANDOM_WILD_MULTI = 9;
        public const int BONUS_TRANS_OUT = 10;

        /// <summary>
        /// This is the only negative value in the class, so it lies outside any index range that
        /// counts up from zero.
        /// </summary>
        public const int RED_ENVELOPE_PAYLINE_ID = -20;

        // symbols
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
        public const int SYMBOL_J = 10;
        public const int SYMBOL_K = 11;
        public const int SYMBOL_BONUS = 12;
        public const int SYMBOL_PPAY = 13;
        public const int SYMBOL_PROG = 14;
        public const int SYMBOL_HORIZWILD = 15;
        public const int SYMBOL_WILD_SPECIAL = 16;
        public const int SYMBOL_BONUS_SPECIAL = 17;
        /// <summary>
        /// SYMBOL_COUNT of 18 is one past SYMBOL_BONUS_SPECIAL at 17, so it covers IDs 0 through
        /// 17.
        /// </summary>
        public const int SYMBOL_COUNT = 18;

        public const int LAYERS_PickWindowGlow_Comp1_ATTACH_PickWindowGlowTop1 = 0x0;
        public const int LAYERS_PickWindowGlow_Comp1_ATTACH_PickWindowGlowTop2 = 0x1;
        public const int LAYERS_PickWindowGlow_Comp1_ATTACH_PickWindowGlowBottom1 = 0x2;
        public const int LAYERS_PickWindowGlow_Comp1_ATTACH_PickWindowGlowBottom2 = 0x3;

        public const int FS_SCENARIO_25_SPINS = 0;
        public const int FS_SCENARIO_15_SPINS = 1;
        public const int FS_SCENARIO_10_SPINS = 2;
        public const int FS_SCENARIO_8_SPINS = 3;
        public const int FS_SCENARIO_5_SPINS = 4;
        /// <summary>
        /// FS_SCENARIO_COUNT of 5 is one past index 4.
        /// </summary>
        public const int FS_SCENARIO_COUNT = 0x5;

        public const int PROG_LEVEL_0 = 0;
        public const int PROG_LEVEL_1 = 1;
        public const int PROG_LEVEL_2 = 2;
        public const int PROG_LEVEL_3 = 3;
        public const int PROG_LEVEL_4 = 0x4;
        /// <summary>
        /// PROG_LEVEL_COUNT of 5 is one past PROG_LEVEL_4.
        /// </summary>
        public const int PROG_LEVEL_COUNT = 0x5;

        public const int COORDS_Bonus = 0x0;
        public const int COORDS_Your = 0x1;
        public const int COORDS_Choose = 0x2;
        public const int COORDS_PickWindowYellow = 0x3;
        public const int COORDS_PickWindowBlue = 0x4;
        public const int COORDS_PickWindowGreen = 0x5;
        public const int COORDS_PickWindowPurple = 0x6;
        public const int COORDS_PickWindowRed = 0x7;
        public const int COORDS_ATTACH_AllLinePayMultiFont1 = 0x8;
        public const int COORDS_ATTACH_AllLinePayMultiFont2 = 0x9;
        public const int COORDS_ATTACH_AllLinePayMultiFont3 = 0xa;
        public const int COORDS_ATTACH_RetriggerFont = 0xb;
        public const int COORDS_WildClipRect = 0xc;
        public const int COORDS_WildClipRect2 = 0xd;
        public const int COORDS_WildFSClipRect = 0xe;
        /// <summary>
        /// COORDS_COUNT is 0xf, which is 15, one past COORDS_WildFSClipRect at 0xe.
        /// </summary>
        public const int COORDS_COUNT = 0xf;
    }
}
