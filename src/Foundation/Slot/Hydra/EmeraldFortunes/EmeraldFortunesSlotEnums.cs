/*
 * Integer constants that index symbols, reel sets, coordinate rectangles, bonus types and
 * animation layers for Emerald Fortunes. The symbol order matches the name list in the asset map,
 * and SYMBOL_COUNT sizes its symbol array. The layer constants match the layer index that the
 * asset map tints on the jackpot tally compositions.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.EmeraldFortunes
{
    public class EmeraldFortunesSlotEnums
    {
        #region symbols
        /// <summary>
        /// These values index animTileMaps_MainSymbols, and the reel set compares image indices
        /// against SYMBOL_WILD when it applies the free-spin multiplier.
        /// </summary>
        public const int SYMBOL_WILD = 0;
        public const int SYMBOL_A_PIRANHA = 1;
        public const int SYMBOL_B_CONDOR = 2;
        public const int SYMBOL_C_PARROT = 3;
        public const int SYMBOL_D_CROCODILE = 4;
        public const int SYMBOL_E_JAGUAR = 5;
        public const int SYMBOL_F_ACE = 6;
        public const int SYMBOL_G_KING = 7;
        public const int SYMBOL_H_QUEEN = 8;
        public const int SYMBOL_BONUS = 9;
        /// <summary>
        /// One past the last symbol index, so it also counts the ten symbols.
        /// </summary>
        public const int SYMBOL_COUNT = 10;
        #endregion symbols

        #region reelsets
        /// <summary>
        /// MAIN and FREE follow the order in which the math model adds its "Main" and "Free" reel
        /// probability keys.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_COUNT = 2;
        #endregion reelsets

        #region coords
        public const int COORDS_Game_Window_Rect = 0;
        public const int COORDS_CenterCoord_Rect = 1;
        public const int COORDS_Jackpot_Grand_Tally_Rect = 2;
        public const int COORDS_Jackpot_Major_Tally_Rect = 3;
        public const int COORDS_Jackpot_Mini_Tally_Rect = 4;
        /// <summary>
        /// Reel rectangles run in reverse order, so reel N sits at index 10 - N: reel 1 is 9 and
        /// reel 5 is 5.
        /// </summary>
        public const int COORDS_Reel_5_Coord_Rect = 5;
        public const int COORDS_Reel_4_Coord_Rect = 6;
        public const int COORDS_Reel_3_Coord_Rect = 7;
        public const int COORDS_Reel_2_Coord_Rect = 8;
        public const int COORDS_Reel_1_Coord_Rect = 9;
        public const int COORDS_Coords_Sym_Rect = 10;
        public const int COORDS_CreditsTally_Rect = 11;
        public const int COORDS_PressToStart_Rect = 12;
        /// <summary>
        /// One past the last coordinate index, so the count covers all thirteen rectangles.
        /// </summary>
        public const int COORDS_COUNT = 13;
        #endregion coords

        #region bonus types
        /// <summary>
        /// Each bonus type has its own value, so these constants can be told apart when compared.
        /// </summary>
        public const int BONUS_PRESS_TO_START      = 91;
        public const int BONUS_DUMMY_PAYOUT        = 92;
        public const int BONUS_FREE_SPINS          = 93;
        public const int BONUS_FS_RETRIGGER        = 94;
        public const int BONUS_GOLD_SCATTER_PRIZE  = 95;
        #endregion bonus types

        #region banup layers
        /// <summary>
        /// All three jackpot tallies use layer 1, the same index that SetupAEComps tints.
        /// </summary>
        public const int LAYERS_Tally_JackpotGrand_star_Jackpot_Bkgrd = 1;
        public const int LAYERS_Tally_JackpotMajor_star_Jackpot_Bkgrd = 1;
        public const int LAYERS_Tally_JackpotMini_star_Jackpot_Bkgrd = 1;
        #endregion bonus types
    }
}
