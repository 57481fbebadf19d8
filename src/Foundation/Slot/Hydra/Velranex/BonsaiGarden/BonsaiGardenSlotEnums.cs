/*
 * Holds the integer constants this game uses for reel sets, grid size, bonus states, symbol
 * indices, screen coordinate slots, a retrigger cap and animation layer indices. The reel set
 * compares symbol indices against SYMBOL_WILD to find all-wild lines. Each group is a plain set of
 * numbers, and the counts end a group so they can size arrays.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BonsaiGarden
{
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class BonsaiGardenSlotEnums
    {
        /// <summary>
        /// The reel set indices are 0 and 1, and REEL_SET_COUNT gives the count of 2.
        /// </summary>
        public const int            REEL_SET_MAIN = 0;
        public const int            REEL_SET_FREE = 1;

        public const int            REEL_SET_COUNT = 2;

        /// <summary>
        /// The reels form a grid of 5 columns and 3 rows.
        /// </summary>
        public const int            REELS_COUNT = 5;

        public const int            ROWS_COUNT = 3;

        /// <summary>
        /// The bonus state IDs run in order from 91 to 98.
        /// </summary>
        public const int            BONUS_TRANS_IN = 91;
        public const int            BONUS_FREE_SPINS = 92;
        public const int            BONUS_RETRIGGER = 93;
        public const int            BONUS_TALLY = 94;
        public const int            BONUS_TRANS_OUT = 95;
        public const int            BONUS_BIG_WIN = 96;
        public const int            BONUS_RETRIGGER_DUMMY = 97;
        public const int            BONUS_DELAY_DUMMY = 98;

        /// <summary>
        /// The symbol indices run from 0 to 11, with the wild at 0 and the bonus at 11, and
        /// SYMBOL_COUNT of 12 sizes symbol arrays.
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
        public const int SYMBOL_J = 10;
        public const int SYMBOL_BONUS = 11;
        public const int SYMBOL_COUNT = 12;

        /// <summary>
        /// The coordinate slots run from 0 to 13, and COORDS_COUNT of 14 sizes the table; there is
        /// one reel slot, 1 to 5, for each of the five reels.
        /// </summary>
        public const int COORDS_CenterScreen = 0;
        public const int COORDS_Reel_00 = 1;
        public const int COORDS_Reel_01 = 2;
        public const int COORDS_Reel_02 = 3;
        public const int COORDS_Reel_03 = 4;
        public const int COORDS_Reel_04 = 5;
        public const int COORDS_SymRect = 6;
        public const int COORDS_ReelFrame = 7;
        public const int COORDS_FS_Retrigger = 8;
        public const int COORDS_Tally = 9;
        public const int COORDS_FS_Count = 10;
        public const int COORDS_BigWinnerTally = 11;
        public const int COORDS_Dashboard = 12;
        public const int COORDS_Navigation = 13;
        public const int COORDS_COUNT = 14;

        /// <summary>
        /// Holds the fixed limit of 50 for retriggers.
        /// </summary>
        public const int RETRIGGER_CAP = 50;

        /// <summary>
        /// These are layer indices inside the named animation compositions, and the numbers of the
        /// four wild layers go down as their names go up (Wild_04 is 7 and Wild_01 is 10).
        /// </summary>
        public const int LAYERS_BGSym_Wild_ATTACH_Wild_04 = 7;
        public const int LAYERS_BGSym_Wild_ATTACH_Wild_03 = 8;
        public const int LAYERS_BGSym_Wild_ATTACH_Wild_02 = 9;
        public const int LAYERS_BGSym_Wild_ATTACH_Wild_01 = 10;

        public const int LAYERS_BGSym_A_ATTACH_SymA = 4;
        public const int LAYERS_BGSym_A_ATTACH_SymA_Trail = 6;

        /// <summary>
        /// The royal symbol layers are stacked as background, back and front at 0, 1 and 2.
        /// </summary>
        public const int LAYERS_Sym_Royal_ATTACH_SymRoyal_Bkg = 0;
        public const int LAYERS_Sym_Royal_ATTACH_SymRoyal_Back = 1;
        public const int LAYERS_Sym_Royal_ATTACH_SymRoyal_Frnt = 2;

        public const int LAYERS_CosmicPiggy_BigWinner_ATTACH_BigWinner = 1;
    
        /// <summary>
        /// The two C-symbol compositions put the same named layer at different indices, 6 and 5.
        /// </summary>
        public const int LAYERS_BGSym_C_ATTACH_SymC = 6;
        public const int LAYERS_FGSym_C_ATTACH_SymC = 5;
    }
}
