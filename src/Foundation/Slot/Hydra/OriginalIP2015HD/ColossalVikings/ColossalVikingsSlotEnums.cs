/*
 * Integer IDs shared by the game code: reel set indices, symbol IDs, bonus types, attach nodes and
 * coordinate slots, each group with a count constant. Symbols form one numbered range, with the
 * main set at 0 to 22 and the colossal set at 23 to 57. The colossal set follows the main set's
 * order but has eight A and eight B pieces where the main set has four, so the offset between
 * matching symbols is not constant. The math model relies on the placeholder and piece values here
 * to build its clump mappings.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.ColossalVikings
{
    /// <summary>
    /// Holds only constants and is used as a namespace for them, never as an object.
    /// </summary>
    public class ColossalVikingsSlotEnums
    {
        //--------------- REELS ---------------------------------
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_COUNT = 2;

        //Out of 5 total reels
        public const int REEL_NUM_COLOSSAL = 10;   //Based on Reel 1 getting 2 cells
        public const int REEL_NUM_NORMAL = 5;   //Number of normal reels besides colossal


        // -------------- START - SPRITE PREFAB ENUMS ------------------------
        // NOTE: NEED TO PREPEND NAMES WITH A "SYMBOL_" TO DISAMBIGUATE  VALUES, AS WE HAVE
        //       REGULAR INTEGER ENUMS ON THE PAY TABLE

        // Main Set
        public const int MAIN_SYMBOL_WILD = 0;
        /// <summary>
        /// MAIN_SYMBOL_A_1 to A_4 and B_1 to B_4 are the pieces the main clump mappings place. A_4
        /// and B_4 also act as the draw values that switch the math model to per-position mapping.
        /// </summary>
        public const int MAIN_SYMBOL_A_1 = 1;
        public const int MAIN_SYMBOL_A_2 = 2;
        public const int MAIN_SYMBOL_A_3 = 3;
        public const int MAIN_SYMBOL_A_4 = 4;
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
        public const int MAIN_SYMBOL_BONUS_2 = 17;
        public const int MAIN_SYMBOL_BONUS_1 = 18;
        /// <summary>
        /// These four placeholder IDs (19 to 22) are the ones ColossalVikingsMathModel.IsMainClump
        /// recognises and replaces.
        /// </summary>
        public const int MAIN_SYMBOL_CLUMP_A = 19;
        public const int MAIN_SYMBOL_CLUMP_B = 20;
        public const int MAIN_SYMBOL_CLUMP_C = 21;
        public const int MAIN_SYMBOL_CLUMP_D = 22;

        // Colossal Reel Set
        public const int COLOSSAL_SYMBOL_WILD = 23;
        /// <summary>
        /// The colossal set has eight A pieces (24 to 31) and eight B pieces (32 to 39). A_8 and
        /// B_8 are the draw values that trigger per-position mapping.
        /// </summary>
        public const int COLOSSAL_SYMBOL_A_1 = 24;
        public const int COLOSSAL_SYMBOL_A_2 = 25;
        public const int COLOSSAL_SYMBOL_A_3 = 26;
        public const int COLOSSAL_SYMBOL_A_4 = 27;
        public const int COLOSSAL_SYMBOL_A_5 = 28;
        public const int COLOSSAL_SYMBOL_A_6 = 29;
        public const int COLOSSAL_SYMBOL_A_7 = 30;
        public const int COLOSSAL_SYMBOL_A_8 = 31;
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
        public const int COLOSSAL_SYMBOL_E= 42;
        public const int COLOSSAL_SYMBOL_F = 43;
        public const int COLOSSAL_SYMBOL_G = 44;
        public const int COLOSSAL_SYMBOL_H = 45;
        public const int COLOSSAL_SYMBOL_I = 46;
        public const int COLOSSAL_SYMBOL_J = 47;
        public const int COLOSSAL_SYMBOL_BONUS_2 = 48;
        public const int COLOSSAL_SYMBOL_BONUS_1 = 49;
        /// <summary>
        /// These eight placeholder IDs (50 to 57) are the ones IsColossalClump recognises.
        /// </summary>
        public const int COLOSSAL_SYMBOL_CLUMP_A = 50;
        public const int COLOSSAL_SYMBOL_CLUMP_B = 51;
        public const int COLOSSAL_SYMBOL_CLUMP_C = 52;
        public const int COLOSSAL_SYMBOL_CLUMP_D = 53;
        public const int COLOSSAL_SYMBOL_CLUMP_E = 54;
        public const int COLOSSAL_SYMBOL_CLUMP_F = 55;
        public const int COLOSSAL_SYMBOL_CLUMP_G = 56;
        public const int COLOSSAL_SYMBOL_CLUMP_H = 57;

        /// <summary>
        /// 23 covers IDs 0 to 22, 35 covers 23 to 57, and 58 is their sum. Adding a symbol means
        /// updating these counts and shifting every later ID.
        /// </summary>
        public const int MAIN_SYMBOL_COUNT = 23;
        public const int COLOSSAL_SYMBOL_COUNT = 35;
        public const int SYMBOL_COUNT_TOTAL = 58;
        // -------------- END - SPRITE PREFAB ENUMS ------------------------     
        
        // -------------- START - BONUS ENUMS ------------------------     
        // Bonus Types
        public const int BONUS_FREE_SPINS = 0;
        public const int BONUS_FREE_SPINS_INTRO = 1;
        public const int BONUS_FREE_SPINS_OUTRO = 2;
        public const int BONUS_FREE_SPINS_DELAY = 3;
        public const int BONUS_RETRIGGER = 4;
        public const int BONUS_NUDGE = 5;
        public const int BONUS_WILD_TRANSFER = 6;
        public const int BONUS_COUNT = 7;
        // -------------- END - BONUS ENUMS ------------------------  

        //-------------- START - ATTACH NODE ENUMS ------------------------     
        public const int ATTACH_TallyFont = 6;

        public const int ATTACH_BG_SymA_8T_Pay_Snow = 2;
        public const int ATTACH_BG_SymB_8T_Pay = 5;
        public const int ATTACH_BG_SymA_4T_Pay = 6;
        public const int ATTACH_BG_SymA_8T_Pay_Torch = 7;

        public const int ATTACH_FIREBALL = 3;
        //-------------- END - ATTACH NODE ENUMS ------------------------  

        // -------------- START - CUSTOM ATTACH/COORDINATE ENUMS ------------------------
        public const int COORDS_GamePlayArea = 0;

        /// <summary>
        /// Colossal coordinates are numbered from reel 5 down to reel 1 (1 to 5), followed by
        /// Reel1_1 at 6. The main set repeats that order at 7 to 12.
        /// </summary>
        public const int COORDS_ColossalSet_Reel5 = 1;
        public const int COORDS_ColossalSet_Reel4 = 2;
        public const int COORDS_ColossalSet_Reel3 = 3;
        public const int COORDS_ColossalSet_Reel2 = 4;
        public const int COORDS_ColossalSet_Reel1 = 5;
        public const int COORDS_ColossalSet_Reel1_1 = 6;

        public const int COORDS_MainSet_Reel5 = 7;
        public const int COORDS_MainSet_Reel4 = 8;
        public const int COORDS_MainSet_Reel3 = 9;
        public const int COORDS_MainSet_Reel2 = 10;
        public const int COORDS_MainSet_Reel1 = 11;
        public const int COORDS_MainSet_Reel1_1 = 12;

        /// <summary>
        /// This is one past the highest coordinate ID, 12, and counts COORDS_GamePlayArea at 0.
        /// </summary>
        public const int COORDS_COUNT = 13;



        // -------------- END - CUSTOM ATTACH/COORDINATE ENUMS ------------------------
    }
}
