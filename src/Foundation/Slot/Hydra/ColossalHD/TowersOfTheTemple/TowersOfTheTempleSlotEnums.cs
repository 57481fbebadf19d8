/*
 * Holds the shared integer ids for this slot: the main and free reel-set indices, the reel and row
 * counts of the normal and colossal grids, two back-to-back symbol id ranges, and the coordinate
 * indices. Most ids are chained as the previous value plus one. The count constants are derived
 * from those chains, so they stay correct only while the ranges stay contiguous. Two values are
 * written as literals and must be kept in step by hand: COLOSSAL_SYMBOL_WILD and
 * SYMBOL_COUNT_TOTAL.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.TowersOfTheTemple {
    /// <summary>
    /// These attributes tell IL2CPP to leave out null, array-bounds and divide-by-zero checks when
    /// it generates native code for this class.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class TowersOfTheTempleSlotEnums
    {
        /// <summary>
        /// The reel-set ids are 0 and 1. REEL_SET_COUNT is one past the highest id, so it can size
        /// arrays indexed by them. A new set needs the next id and a raised count.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;

        public const int REEL_SET_COUNT = 2;

        public const int NUM_OF_REELS = 10;
        public const int NUM_OF_NORMAL_REELS = 5;
        /// <summary>
        /// NUM_COLOSSAL_ROWS is three times this value: 12 against 4.
        /// </summary>
        public const int NUM_NORMAL_ROWS = 4;
        public const int NUM_COLOSSAL_ROWS = 12;

        /// <summary>
        /// Each main id is the previous one plus one, so the range runs 0 to 22 with no gaps.
        /// Temples are 1-4, princesses 5-8, crown through jack 9-16, bonuses 17-18 and clumps
        /// 19-22. Inserting a symbol shifts every later id.
        /// </summary>
        public const int MAIN_SYMBOL_WILD = 0;
        public const int MAIN_SYMBOL_TEMPLE_0 = MAIN_SYMBOL_WILD + 1;
        public const int MAIN_SYMBOL_TEMPLE_1 = MAIN_SYMBOL_TEMPLE_0 + 1;
        public const int MAIN_SYMBOL_TEMPLE_2 = MAIN_SYMBOL_TEMPLE_1 + 1;
        public const int MAIN_SYMBOL_TEMPLE_3 = MAIN_SYMBOL_TEMPLE_2 + 1;
        public const int MAIN_SYMBOL_PRINCESS_0 = MAIN_SYMBOL_TEMPLE_3 + 1;
        public const int MAIN_SYMBOL_PRINCESS_1 = MAIN_SYMBOL_PRINCESS_0 + 1;
        public const int MAIN_SYMBOL_PRINCESS_2 = MAIN_SYMBOL_PRINCESS_1 + 1;
        public const int MAIN_SYMBOL_PRINCESS_3 = MAIN_SYMBOL_PRINCESS_2 + 1;
        public const int MAIN_SYMBOL_CROWN = MAIN_SYMBOL_PRINCESS_3 + 1;
        public const int MAIN_SYMBOL_HAT = MAIN_SYMBOL_CROWN + 1;
        public const int MAIN_SYMBOL_HIBISCUS = MAIN_SYMBOL_HAT + 1;
        public const int MAIN_SYMBOL_LOTUS = MAIN_SYMBOL_HIBISCUS + 1;
        public const int MAIN_SYMBOL_ACE = MAIN_SYMBOL_LOTUS + 1;
        public const int MAIN_SYMBOL_KING = MAIN_SYMBOL_ACE + 1;
        public const int MAIN_SYMBOL_QUEEN = MAIN_SYMBOL_KING + 1;
        public const int MAIN_SYMBOL_JACK = MAIN_SYMBOL_QUEEN + 1;
        public const int MAIN_SYMBOL_BONUS_1 = MAIN_SYMBOL_JACK + 1;
        public const int MAIN_SYMBOL_BONUS_2 = MAIN_SYMBOL_BONUS_1 + 1;
        public const int MAIN_SYMBOL_CLUMP_A = MAIN_SYMBOL_BONUS_2 + 1;
        public const int MAIN_SYMBOL_CLUMP_B = MAIN_SYMBOL_CLUMP_A + 1;
        public const int MAIN_SYMBOL_CLUMP_C = MAIN_SYMBOL_CLUMP_B + 1;
        public const int MAIN_SYMBOL_CLUMP_D = MAIN_SYMBOL_CLUMP_C + 1;

        /// <summary>
        /// This range starts at the literal 23, one past MAIN_SYMBOL_CLUMP_D (22), rather than
        /// chaining from it. If a main symbol were added, CLUMP_D would become 23 and collide with
        /// this id unless the literal is raised.
        /// </summary>
        public const int COLOSSAL_SYMBOL_WILD = 23;
        /// <summary>
        /// The colossal set has eight temples (24-31) and eight princesses (32-39), against four of
        /// each in the main set.
        /// </summary>
        public const int COLOSSAL_SYMBOL_TEMPLE_0 = COLOSSAL_SYMBOL_WILD + 1;
        public const int COLOSSAL_SYMBOL_TEMPLE_1 = COLOSSAL_SYMBOL_TEMPLE_0 + 1;
        public const int COLOSSAL_SYMBOL_TEMPLE_2 = COLOSSAL_SYMBOL_TEMPLE_1 + 1;
        public const int COLOSSAL_SYMBOL_TEMPLE_3 = COLOSSAL_SYMBOL_TEMPLE_2 + 1;
        public const int COLOSSAL_SYMBOL_TEMPLE_4 = COLOSSAL_SYMBOL_TEMPLE_3 + 1;
        public const int COLOSSAL_SYMBOL_TEMPLE_5 = COLOSSAL_SYMBOL_TEMPLE_4 + 1;
        public const int COLOSSAL_SYMBOL_TEMPLE_6 = COLOSSAL_SYMBOL_TEMPLE_5 + 1;
        public const int COLOSSAL_SYMBOL_TEMPLE_7 = COLOSSAL_SYMBOL_TEMPLE_6 + 1;
        public const int COLOSSAL_SYMBOL_PRINCESS_0 = COLOSSAL_SYMBOL_TEMPLE_7 + 1;
        public const int COLOSSAL_SYMBOL_PRINCESS_1 = COLOSSAL_SYMBOL_PRINCESS_0 + 1;
        public const int COLOSSAL_SYMBOL_PRINCESS_2 = COLOSSAL_SYMBOL_PRINCESS_1 + 1;
        public const int COLOSSAL_SYMBOL_PRINCESS_3 = COLOSSAL_SYMBOL_PRINCESS_2 + 1;
        public const int COLOSSAL_SYMBOL_PRINCESS_4 = COLOSSAL_SYMBOL_PRINCESS_3 + 1;
        public const int COLOSSAL_SYMBOL_PRINCESS_5 = COLOSSAL_SYMBOL_PRINCESS_4 + 1;
        public const int COLOSSAL_SYMBOL_PRINCESS_6 = COLOSSAL_SYMBOL_PRINCESS_5 + 1;
        public const int COLOSSAL_SYMBOL_PRINCESS_7 = COLOSSAL_SYMBOL_PRINCESS_6 + 1;
        /// <summary>
        /// Crown through jack take 40-47, the bonuses 48-49 and clumps A to H 50-57.
        /// </summary>
        public const int COLOSSAL_SYMBOL_CROWN = COLOSSAL_SYMBOL_PRINCESS_7 + 1;
        public const int COLOSSAL_SYMBOL_HAT = COLOSSAL_SYMBOL_CROWN + 1;
        public const int COLOSSAL_SYMBOL_HIBISCUS = COLOSSAL_SYMBOL_HAT + 1;
        public const int COLOSSAL_SYMBOL_LOTUS = COLOSSAL_SYMBOL_HIBISCUS + 1;
        public const int COLOSSAL_SYMBOL_ACE = COLOSSAL_SYMBOL_LOTUS + 1;
        public const int COLOSSAL_SYMBOL_KING = COLOSSAL_SYMBOL_ACE + 1;
        public const int COLOSSAL_SYMBOL_QUEEN = COLOSSAL_SYMBOL_KING + 1;
        public const int COLOSSAL_SYMBOL_JACK = COLOSSAL_SYMBOL_QUEEN + 1;
        public const int COLOSSAL_SYMBOL_BONUS_1 = COLOSSAL_SYMBOL_JACK + 1;
        public const int COLOSSAL_SYMBOL_BONUS_2 = COLOSSAL_SYMBOL_BONUS_1 + 1;
        public const int COLOSSAL_SYMBOL_CLUMP_A = COLOSSAL_SYMBOL_BONUS_2 + 1;
        public const int COLOSSAL_SYMBOL_CLUMP_B = COLOSSAL_SYMBOL_CLUMP_A + 1;
        public const int COLOSSAL_SYMBOL_CLUMP_C = COLOSSAL_SYMBOL_CLUMP_B + 1;
        public const int COLOSSAL_SYMBOL_CLUMP_D = COLOSSAL_SYMBOL_CLUMP_C + 1;
        public const int COLOSSAL_SYMBOL_CLUMP_E = COLOSSAL_SYMBOL_CLUMP_D + 1;
        public const int COLOSSAL_SYMBOL_CLUMP_F = COLOSSAL_SYMBOL_CLUMP_E + 1;
        public const int COLOSSAL_SYMBOL_CLUMP_G = COLOSSAL_SYMBOL_CLUMP_F + 1;
        public const int COLOSSAL_SYMBOL_CLUMP_H = COLOSSAL_SYMBOL_CLUMP_G + 1;

        /// <summary>
        /// 58 is COLOSSAL_SYMBOL_CLUMP_H (57) plus one. MAIN_SYMBOL_COUNT is 23, covering ids 0-22,
        /// and COLOSSAL_SYMBOL_COUNT is 58 - 23 = 35. Both are wrong if this literal is not updated
        /// when the colossal range changes.
        /// </summary>
        public const int SYMBOL_COUNT_TOTAL = 58;
        public const int MAIN_SYMBOL_COUNT = COLOSSAL_SYMBOL_WILD;
        public const int COLOSSAL_SYMBOL_COUNT = SYMBOL_COUNT_TOTAL - COLOSSAL_SYMBOL_WILD;

        public const int NUMBER_OF_BONUS_SYMBOLS = 5;

        public const int LAYERS_Wild_Transfer_Particle_ATTACH_ATTACH_WildParticle = 1;

        public const int TIMER_ID_COUNT = 5;

        /// <summary>
        /// The coordinate ids chain from 0 to 3, and COORDS_COUNT (4) is one past the last, so it
        /// can size a table indexed by them.
        /// </summary>
        public const int COORDS_GameWindow = 0;
        public const int COORDS_TallyFont = COORDS_GameWindow + 1;
        public const int COORDS_Black_Reel = COORDS_TallyFont + 1;
        public const int COORDS_BlackCol_Reel = COORDS_Black_Reel + 1;

        public const int COORDS_COUNT = COORDS_BlackCol_Reel + 1;
    }
}
