/*
 * Holds this game's shared integer and float constants: reel-set, reel, bonus-stage and symbol
 * IDs, indexes into the coordinate table, layer indexes within named animations, timing values,
 * and symbol board positions. The planchette code uses the symbol IDs as array indexes and reads
 * its coordinates and effect layers through these values. Renumbering any of them therefore
 * changes which point or layer that code reads.
 */
#region

using GameModule;
using GameModule.HydraSlots;
using Unity.IL2CPP.CompilerServices;

#endregion

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.OuijaBoardOfFortune
{
    #region Types and Interfaces

    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class OuijaBoardOfFortuneSlotEnums
    {
        #region Variables

        /// <summary>
        /// These indexes follow the same order as the Main and Free reel probability keys that the
        /// math model registers.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_COUNT = 2;

        /// <summary>
        /// GetWildPositions uses its own literals 5 and 4, so changing these constants does not
        /// change its grid.
        /// </summary>
        public const int NUM_OF_REELS = 5;
        public const int NUM_OF_ROWS = 4;
        public const int NUM_OF_PAYLINES = 40;

        public const int REEL_1 = 0;
        public const int REEL_2 = 1;
        public const int REEL_3 = 2;
        public const int REEL_4 = 3;
        public const int REEL_5 = 4;

        public const int BONUS_TRANS_IN = 0;
        public const int BONUS_FREE_SPINS = 1;
        public const int BONUS_TRANS_OUT = 2;

        /// <summary>
        /// Values 0 to 9 also index the planchette's ten symbol destination points. SYMBOL_COUNT is
        /// one past SYMBOL_BONUS.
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
        public const int SYMBOL_BONUS = 10;
        public const int SYMBOL_COUNT = 11;

        /// <summary>
        /// Indexes into the coordinate table. COORDS_COUNT is one past the last entry.
        /// </summary>
        public const int COORDS_CenterScreen = 0;
        public const int COORDS_GameScreen = 1;
        public const int COORDS_Reel1 = 2;
        public const int COORDS_Reel2 = 3;
        public const int COORDS_Reel3 = 4;
        public const int COORDS_Reel4 = 5;
        public const int COORDS_Reel5 = 6;
        public const int COORDS_SymbolSize = 7;
        public const int COORDS_Bkg_Number1 = 8;
        public const int COORDS_Bkg_Number2 = 9;
        public const int COORDS_Bkg_Number3 = 10;
        public const int COORDS_Bkg_Number4 = 11;
        public const int COORDS_Bkg_Number5 = 12;
        public const int COORDS_Bkg_Number6 = 13;
        public const int COORDS_Bkg_Number7 = 14;
        public const int COORDS_Bkg_Number8 = 15;
        public const int COORDS_Bkg_Number9 = 16;
        public const int COORDS_LargeSymbolCoord = 17;
        /// <summary>
        /// Symbol1 to Symbol9 are board slots, not symbol IDs. The board positions below show which
        /// symbol uses each slot.
        /// </summary>
        public const int COORDS_Planchette_Symbol1 = 18;
        public const int COORDS_Planchette_Symbol2 = 19;
        public const int COORDS_Planchette_Symbol3 = 20;
        public const int COORDS_Planchette_Symbol4 = 21;
        public const int COORDS_Planchette_Symbol5 = 22;
        public const int COORDS_Planchette_Symbol6 = 23;
        public const int COORDS_Planchette_Symbol7 = 24;
        public const int COORDS_Planchette_Symbol8 = 25;
        public const int COORDS_Planchette_Symbol9 = 26;
        /// <summary>
        /// Number1 to Number9 must stay consecutive, because the planchette loads them as
        /// COORDS_Planchette_Number1 + i for i from 0 to 8.
        /// </summary>
        public const int COORDS_Planchette_Number1 = 27;
        public const int COORDS_Planchette_Number2 = 28;
        public const int COORDS_Planchette_Number3 = 29;
        public const int COORDS_Planchette_Number4 = 30;
        public const int COORDS_Planchette_Number5 = 31;
        public const int COORDS_Planchette_Number6 = 32;
        public const int COORDS_Planchette_Number7 = 33;
        public const int COORDS_Planchette_Number8 = 34;
        public const int COORDS_Planchette_Number9 = 35;
        public const int COORDS_YesClickRect = 36;
        public const int COORDS_NoClickRect = 37;
        public const int COORDS_HelpScreen = 38;
        public const int COORDS_JackpotFontRect1 = 39;
        public const int COORDS_JackpotFontRect2 = 40;
        public const int COORDS_JackpotFontRect3 = 41;
        public const int COORDS_TallyFont = 42;
        public const int COORDS_COUNT = 43;

        /// <summary>
        /// Layer indexes count within their own animation, so equal values in different animations,
        /// such as the two TallyFont entries, do not clash.
        /// </summary>
        public const int LAYERS_FG_Outro_Enter_ATTACH_TallyFont = 2;
        public const int LAYERS_FG_Outro_Exit_ATTACH_TallyFont = 2;

        public const int LAYERS_Jackpot_Popup_ATTACH_JackpotFont = 1;

        /// <summary>
        /// Effect layers of the planchette animation that the planchette code starts and stops
        /// around its moves.
        /// </summary>
        public const int LAYERS_Planchette_Planchette_ATTACH_PlanchettMovementEFX_1 = 1;
        public const int LAYERS_Planchette_Planchette_ATTACH_PlanchetteAnticipationEFX3_3 = 3;
        public const int LAYERS_Planchette_Planchette_ATTACH_PlanchetteAnticipationEFX2_4 = 4;
        public const int LAYERS_Planchette_Planchette_ATTACH_PlanchetteAnticipationEFX_5 = 5;

        public const int LAYERS_BG_ReelFrame_ATTACH_Reel1_0 = 0;
        public const int LAYERS_BG_ReelFrame_ATTACH_Reel1_1 = 1;
        public const int LAYERS_BG_ReelFrame_ATTACH_Reel2_2 = 2;
        public const int LAYERS_BG_ReelFrame_ATTACH_Reel2_3 = 3;
        public const int LAYERS_BG_ReelFrame_ATTACH_Reel3_4 = 4;

        public const int LAYERS_Sym_A_Pay_ATTACH_Sym_A_PayEFX_2 = 2;
        public const int LAYERS_Sym_Bonus_Pay_ATTACH_Sym_Bonus_PayEFX_1 = 1;
        public const int LAYERS_Sym_Wild_Pay01_ATTACH_Sym_Wild01_EFX_2 = 2;
        public const int LAYERS_Sym_Wild_Pay02_ATTACH_Sym_Wild01_EFX_1 = 1;
        public const int LAYERS_Sym_Wild_Pay02_ATTACH_Sym_Wild02_EFX_4 = 4;

        public const int LAYERS_FG_Intro_Enter_ATTACH_Vortex_EFX_0 = 0;
        public const int LAYERS_FG_Intro_Enter_ATTACH_FG_Intro_Smoke_5 = 5;
        public const int LAYERS_FG_Outro_Enter_ATTACH_Vortex_EFX_0 = 0;
        public const int LAYERS_FG_Outro_Idle01_ATTACH_FG_Outro_PawSmoke01_EFX_0 = 0;
        public const int LAYERS_FG_Outro_Idle02_ATTACH_FG_Outro_PawSmoke02_EFX_0 = 0;

        public const float BOUNCE_DURATION = 350.0f;

        /// <summary>
        /// Stored as a float, so code that uses it as a count must convert it.
        /// </summary>
        public const float NUM_OF_REQUIRED_BONUS_SYMBOLS = 3.0f;
        public const float ANTICIPATION_DURATION = 2000.0f;
        public const float REEL_STOP_DELAY = 150.0f;
        public const float CAT_MOVEMENT_MIN_DELAY = 5000f;
        public const float CAT_MOVEMENT_MAX_DELAY = 7500f;

        /// <summary>
        /// Zero-based board slot of each symbol. A value n matches COORDS_Planchette_Symbol(n+1) in
        /// the planchette setup. For example, SYMBOL_C at 0 uses Symbol1, and SYMBOL_F at 8 uses
        /// Symbol9.
        /// </summary>
        public const int SYMBOL_A_BOARD_POSITION = 1;
        public const int SYMBOL_B_BOARD_POSITION = 2;
        public const int SYMBOL_C_BOARD_POSITION = 0;
        public const int SYMBOL_D_BOARD_POSITION = 3;
        public const int SYMBOL_E_BOARD_POSITION = 4;
        public const int SYMBOL_F_BOARD_POSITION = 8;
        public const int SYMBOL_G_BOARD_POSITION = 5;
        public const int SYMBOL_H_BOARD_POSITION = 6;
        public const int SYMBOL_I_BOARD_POSITION = 7;
        
        #endregion
    }

    #endregion
}
