/*
 * Holds the integer IDs that the rest of the slot code uses for symbols, screen coordinate slots,
 * reel strip sets and grid size, all as compile-time constants. Symbol IDs run 0 to 22 for the
 * main set and 23 to 57 for the colossal set. The math model relies on this order: it adds clump
 * offsets to the A_1 and B_1 IDs and compares against the bonus and clump IDs directly.
 * Renumbering any symbol therefore changes which symbol a mystery clump resolves to.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.ForbiddenDragonsHD
{
    using UnityEngine;

    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// These IL2CPP options turn off the generated null, array bounds and divide-by-zero checks for
    /// this class, which holds only const fields.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class ForbiddenDragonsHDSlotEnums
   {
      /*****************************************************************************
       * DEFINES BEGIN
       *****************************************************************************/
      
     //:NOTE: Symbol ID's
    // Main Symbols
    public const int MAIN_SYMBOL_WILD = 0;
    /// <summary>
    /// A_1 to A_4 must stay consecutive: the math model turns a main clump placeholder into A_1
    /// plus (clump index minus 19), so MAIN_SYMBOL_CLUMP_A (19) gives A_1 (1) and
    /// MAIN_SYMBOL_CLUMP_D (22) gives A_4 (4).
    /// </summary>
    public const int MAIN_SYMBOL_A_1 = 1;
    public const int MAIN_SYMBOL_A_2 = 2;
    public const int MAIN_SYMBOL_A_3 = 3;
    public const int MAIN_SYMBOL_A_4 = 4;
    /// <summary>
    /// The same rule holds for the B row: CLUMP_C (21) gives 5 + 2 = 7, which is B_3.
    /// </summary>
    public const int MAIN_SYMBOL_B_1 = 5;
    public const int MAIN_SYMBOL_B_2 = 6;
    public const int MAIN_SYMBOL_B_3 = 7;
    public const int MAIN_SYMBOL_B_4 = 8;
    public const int MAIN_SYMBOL_C = 9;
    public const int MAIN_SYMBOL_D = 10;
    public const int MAIN_SYMBOL_E = 11;
    public const int MAIN_SYMBOL_F = 12;
    public const int MAIN_SYMBOL_G = 13;
    public const int MAIN_SYMBOL_H = 14;
    public const int MAIN_SYMBOL_I = 15;
    public const int MAIN_SYMBOL_J = 16;
    /// <summary>
    /// IsMainBonusSymbol matches exactly these two IDs.
    /// </summary>
    public const int MAIN_SYMBOL_BONUS_1 = 17;
    public const int MAIN_SYMBOL_BONUS_2 = 18;
    /// <summary>
    /// IsMainClumpSymbol tests these four values one by one, and the replacement offset subtracts
    /// 19, so CLUMP_A must stay at 19.
    /// </summary>
    public const int MAIN_SYMBOL_CLUMP_A = 19;
    public const int MAIN_SYMBOL_CLUMP_B = 20;
    public const int MAIN_SYMBOL_CLUMP_C = 21;
    public const int MAIN_SYMBOL_CLUMP_D = 22;
    /// <summary>
    /// Equals the number of main IDs (0 through 22) and is also the first colossal ID.
    /// </summary>
    public const int MAIN_SYMBOL_COUNT = 23;
    
    // Colossal Symbols
    public const int COLOSSAL_SYMBOL_WILD = 23;
    /// <summary>
    /// The model adds (clump index minus 50) to COLOSSAL_SYMBOL_A_1, so COLOSSAL_SYMBOL_CLUMP_A
    /// through _H (50 to 57) map to A_1 through A_8 (24 to 31), and these eight IDs must stay
    /// consecutive.
    /// </summary>
    public const int COLOSSAL_SYMBOL_A_1 = 24;
    public const int COLOSSAL_SYMBOL_A_2 = 25;
    public const int COLOSSAL_SYMBOL_A_3 = 26;
    public const int COLOSSAL_SYMBOL_A_4 = 27;
    public const int COLOSSAL_SYMBOL_A_5 = 28;
    public const int COLOSSAL_SYMBOL_A_6 = 29;
    public const int COLOSSAL_SYMBOL_A_7 = 30;
    public const int COLOSSAL_SYMBOL_A_8 = 31;
    /// <summary>
    /// The same applies to the B row: CLUMP_H (57) gives 32 + 7 = 39, which is B_8.
    /// </summary>
    public const int COLOSSAL_SYMBOL_B_1 = 32;
    public const int COLOSSAL_SYMBOL_B_2 = 33;
    public const int COLOSSAL_SYMBOL_B_3 = 34;
    public const int COLOSSAL_SYMBOL_B_4 = 35;
    public const int COLOSSAL_SYMBOL_B_5 = 36;
    public const int COLOSSAL_SYMBOL_B_6 = 37;
    public const int COLOSSAL_SYMBOL_B_7 = 38;
    public const int COLOSSAL_SYMBOL_B_8 = 39;
    public const int COLOSSAL_SYMBOL_C = 40;
    public const int COLOSSAL_SYMBOL_D = 41;
    public const int COLOSSAL_SYMBOL_E = 42;
    public const int COLOSSAL_SYMBOL_F = 43;
    public const int COLOSSAL_SYMBOL_G = 44;
    public const int COLOSSAL_SYMBOL_H = 45;
    public const int COLOSSAL_SYMBOL_I = 46;
    public const int COLOSSAL_SYMBOL_J = 47;
    /// <summary>
    /// IsColossalBonusSymbol matches exactly these two IDs.
    /// </summary>
    public const int COLOSSAL_SYMBOL_BONUS_1 = 48;
    public const int COLOSSAL_SYMBOL_BONUS_2 = 49;
    /// <summary>
    /// These are the placeholders IsColossalClumpSymbol checks; replacement offsets are measured
    /// from 50.
    /// </summary>
    public const int COLOSSAL_SYMBOL_CLUMP_A = 50;
    public const int COLOSSAL_SYMBOL_CLUMP_B = 51;
    public const int COLOSSAL_SYMBOL_CLUMP_C = 52;
    public const int COLOSSAL_SYMBOL_CLUMP_D = 53;
    public const int COLOSSAL_SYMBOL_CLUMP_E = 54;
    public const int COLOSSAL_SYMBOL_CLUMP_F = 55;
    public const int COLOSSAL_SYMBOL_CLUMP_G = 56;
    public const int COLOSSAL_SYMBOL_CLUMP_H = 57;
    
    // :NOTE: Counts
    public const int SYMBOL_COUNT_TOTAL            = MAIN_SYMBOL_COUNT + COLOSSAL_SYMBOL_COUNT;
    /// <summary>
    /// Covers IDs 23 through 57. SYMBOL_COUNT_TOTAL above reads it before its declaration, which
    /// const fields allow, giving 23 + 35 = 58.
    /// </summary>
    public const int COLOSSAL_SYMBOL_COUNT         = 35;
    // Done

    //:NOTE: Coordinate ID's
    public const int COORDS_InfoText = 0;
    public const int COORDS_TallScreen = 1;
    public const int COORDS_FSFiveX = 2;
    public const int COORDS_TallyFont = 3;
    public const int COORDS_HelpScreenBG = 4;
    public const int COORDS_HelpPayText = 5;
    public const int COORDS_PayTable = 6;
    /// <summary>
    /// The trailing Help notes mark where each help page's group of coordinate IDs starts.
    /// </summary>
    public const int COORDS_HelpPayText_01 = 7; //Help 1
    public const int COORDS_HelpBonusSymbol = 8;
    public const int COORDS_HelpWildSymbol = 9;
    public const int COORDS_Period = 10;
    public const int COORDS_HelpSymbol_01 = 11; //Help 2
    public const int COORDS_HelpSymbol_02 = 12;
    public const int COORDS_HelpPayText_02 = 13;
    public const int COORDS_HelpSymbol_03 = 14; //Help 3
    public const int COORDS_HelpSymbol_04 = 15;
    public const int COORDS_HelpSymbol_05 = 16;
    public const int COORDS_HelpSymbol_06 = 17;
    public const int COORDS_HelpSymbol_07 = 18;
    public const int COORDS_HelpSymbol_08 = 19;
    public const int COORDS_HelpSymbol_09 = 20;
    public const int COORDS_HelpSymbol_10 = 21;
    public const int COORDS_BaseGamePlay = 22;
    public const int COORDS_HelpPayText_03 = 23; //Help 4
    public const int COORDS_ReelSet = 24;
    public const int COORDS_HelpPayText_04 = 25; //Help 5
    public const int COORDS_FreeSpinBonus = 26;
    public const int COORDS_HelpPayText_05 = 27; //Help 6
    public const int COORDS_HelpPayText_06 = 28;
    public const int COORDS_HelpPayText_07 = 29;
    public const int COORDS_HelpPayText_08 = 30;
    public const int COORDS_TouchButton = 31;
    public const int COORDS_HelpPayText_09 = 32; //Help 7
    public const int COORDS_HelpPayText_10 = 33;
    public const int COORDS_WinLines = 34;
    public const int COORDS_HelpPayText_11 = 35;
    public const int COORDS_HelpPayText_12 = 36;
    public const int COORDS_HelpPay_01 = 37;     //Help 8
    public const int COORDS_HelpPay_02 = 38;
    public const int COORDS_HelpPay_03 = 39;
    public const int COORDS_HelpPay_04 = 40;
    public const int COORDS_HelpPay_05 = 41;
    public const int COORDS_HelpPay_06 = 42;
    public const int COORDS_HelpPay_07 = 43;
    public const int COORDS_HelpPay_08 = 44;
    public const int COORDS_HelpPay_09 = 45;     //Help 9
    public const int COORDS_HelpPay_10 = 46;
    public const int COORDS_HelpPay_11 = 47;
    public const int COORDS_HelpPay_12 = 48;
    public const int COORDS_HelpPay_13 = 49;
    public const int COORDS_HelpPay_14 = 50;
    /// <summary>
    /// One past the last coordinate ID (50), so it can size a table indexed by these IDs.
    /// </summary>
    public const int COORDS_COUNT = 51;
    //Done
    
    //:NOTE: Reelstrip Sets
    public const int REEL_SET_MAIN = 0;
    public const int REEL_SET_FREE = 1;
    /// <summary>
    /// Number of reel strip sets, matching the two reel probability keys, Main then Free, that the
    /// math model registers in that order.
    /// </summary>
    public const int REEL_SET_COUNT = 2;

    /// <summary>
    /// The math model's mystery replacement uses this same value 5 as a literal: reels with index 5
    /// or more take the large clump pick, and lower reels take the small one.
    /// </summary>
    public const int NUM_REELS              = 5;
    public const int NUM_ROWS               = 4;
    /*****************************************************************************
    * DEFINES END
    *****************************************************************************/
    
	}
}
