/*
 * Holds integer constants that number the game's symbols, bonus states, font attachments, reel
 * sets, grid size, character ids, reel cheats and screen coordinate slots. Values repeat across
 * groups, so a number only has meaning together with the group it is read with. Each group that
 * ends in a COUNT constant runs without gaps from zero, so that count can size an array indexed by
 * the group's values.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.KISSDestroyer
{
    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// These attributes make IL2CPP leave divide-by-zero, null and array-bounds checks out of the
    /// native code generated for this class.
    /// </summary>
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class KISSDestroyerSlotEnums
    {
        /// <summary>
        /// Symbol ids run from 0 to 28 with no gaps, so SYMBOL_COUNT is one past the last id.
        /// </summary>
        public const int SYMBOL_WILD_1 = 0;
        public const int SYMBOL_WILD_2 = 1;
        public const int SYMBOL_WILD_3 = 2;
        public const int SYMBOL_WILD_4 = 3;
        public const int SYMBOL_A_1 = 4;
        public const int SYMBOL_A_2 = 5;
        public const int SYMBOL_A_3 = 6;
        public const int SYMBOL_A_4 = 7;
        public const int SYMBOL_B_1 = 8;
        public const int SYMBOL_B_2 = 9;
        public const int SYMBOL_B_3 = 10;
        public const int SYMBOL_B_4 = 11;
        public const int SYMBOL_C_1 = 12;
        public const int SYMBOL_C_2 = 13;
        public const int SYMBOL_C_3 = 14;
        public const int SYMBOL_C_4 = 15;
        public const int SYMBOL_D = 16;
        public const int SYMBOL_E = 17;
        public const int SYMBOL_F = 18;
        public const int SYMBOL_G = 19;
        public const int SYMBOL_BLANK = 20;
        public const int SYMBOL_BONUS_A = 21;
        public const int SYMBOL_BONUS_B = 22;
        public const int SYMBOL_BONUS_C = 23;
        public const int SYMBOL_BONUS_D = 24;
        public const int SYMBOL_FIFTH_WILD_D = 25;
        public const int SYMBOL_FIFTH_A_D = 26;
        public const int SYMBOL_FIFTH_B_D = 27;
        public const int SYMBOL_FIFTH_C_D = 28;
        public const int SYMBOL_COUNT = 29;
        /// <summary>
        /// Bonus ids reuse the values 0 to 4, which are also symbol ids, so the two groups must be
        /// kept apart.
        /// </summary>
        public const int BONUS_FREE_SPINS_INTRO = 0;
        public const int BONUS_FREE_SPINS_OUTRO = 1;
        public const int BONUS_FREE_SPINS = 2;
        public const int BONUS_FREE_SPINS_POST_FS_DELAY = 3;
        public const int BONUS_FREE_SPINS_MULTIPLIER_DELAY = 4;
        public const int BONUS_COUNT = 5;
        /// <summary>
        /// These values are not contiguous (1, 2, 3, then 10) and have no count, so they cannot
        /// size an array.
        /// </summary>
        public const int ATTACH_FONTSpins = 1;
        public const int ATTACH_FONTScatter = 2;
        public const int ATTACH_FONTMultiplier = 3;
        public const int ATTACH_TallyFont = 10;
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_KISS_MAIN = 2;
        public const int REEL_SET_KISS_FREE = 3;
        public const int REEL_SET_COUNT = 4;
        /// <summary>
        /// With 5 reels and 4 rows, the visible grid has 5 × 4 = 20 cells.
        /// </summary>
        public const int NUM_OF_REELS = 5;
        public const int NUM_OF_ROWS = 4;
        public const int WILD_ID = 0;
        public const int PAUL_ID = 1;
        public const int ACE_ID = 2;
        public const int PETER_ID = 3;
        public const int BONUS_ID = 4;
        /// <summary>
        /// The cheat indices run from 0 to 5, but no count constant is declared for them.
        /// </summary>
        public const int REEL_NOKISS_CHEAT = 0;
        public const int REEL_SPIKE_CHEAT = 1;
        public const int REEL_LADY_CHEAT = 2;
        public const int REEL_COCO_CHEAT = 3;
        public const int REEL_MAXX_CHEAT = 4;
        public const int REEL_BONUS_CHEAT = 5;
        /// <summary>
        /// Reel slots are numbered in reverse, so reel n sits at index 6 − n; for example, Reel2 is
        /// at 6 − 2 = 4.
        /// </summary>
        public const int COORDS_GameScreen = 0;
        public const int COORDS_Reel5 = 1;
        public const int COORDS_Reel4 = 2;
        public const int COORDS_Reel3 = 3;
        public const int COORDS_Reel2 = 4;
        public const int COORDS_Reel1 = 5;
        public const int COORDS_SymbolSize = 6;
        public const int COORDS_COUNT = 7;
    }
}
