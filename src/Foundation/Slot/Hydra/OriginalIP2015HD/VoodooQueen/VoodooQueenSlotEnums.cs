/*
 * Defines the integer constants that index this game's symbols, reel sets, reels, rows, coordinate
 * slots, animation layers, bonus stages and transition parts. Main-set and colossal-set symbols
 * share one numbering, with main ids first, so one value can index a table covering both sets.
 * Each group of constants gives its indices and, in most cases, a count that is the exclusive
 * upper bound. Because these are C# const fields, their values are compiled into any code that
 * reads them, so a changed value only reaches other assemblies after they are rebuilt.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.VoodooQueen
{
	/// <summary>
	/// These attributes tell IL2CPP to leave array-bounds, null and divide-by-zero checks out of
	/// the code it generates for members of this class.
	/// </summary>
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class VoodooQueenSlotEnums
	{
        /// <summary>
        /// Main-set symbol ids run from 0 through 22 with no gaps, so MAIN_SYMBOL_COUNT (23) is the
        /// exclusive upper bound for main ids.
        /// </summary>
        public const int MAIN_SYMBOL_WILD = 0;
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
        public const int MAIN_SYMBOL_BONUS_1 = 17;
        public const int MAIN_SYMBOL_BONUS_2 = 18;
        public const int MAIN_SYMBOL_CLUMP_A = 19;
        public const int MAIN_SYMBOL_CLUMP_B = 20;
        public const int MAIN_SYMBOL_CLUMP_C = 21;
        public const int MAIN_SYMBOL_CLUMP_D = 22;
        /// <summary>
        /// MAIN_SYMBOL_COUNT and COLOSSAL_SYMBOL_WILD share the value 23, which is where the
        /// colossal range begins.
        /// </summary>
        public const int MAIN_SYMBOL_COUNT = 23;
        /// <summary>
        /// Colossal ids carry on from 23 to 57, but main and colossal ids are not a fixed distance
        /// apart. Wild is 0 and 23, a gap of 23, while C is 9 and 40, a gap of 31. This is because
        /// the colossal set has eight A and eight B variants and eight clump symbols, where the
        /// main set has four of each A and B and four clumps.
        /// </summary>
        public const int COLOSSAL_SYMBOL_WILD = 23;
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
        public const int COLOSSAL_SYMBOL_E = 42;
        public const int COLOSSAL_SYMBOL_F = 43;
        public const int COLOSSAL_SYMBOL_G = 44;
        public const int COLOSSAL_SYMBOL_H = 45;
        public const int COLOSSAL_SYMBOL_I = 46;
        public const int COLOSSAL_SYMBOL_J = 47;
        public const int COLOSSAL_SYMBOL_BONUS_1 = 48;
        public const int COLOSSAL_SYMBOL_BONUS_2 = 49;
        public const int COLOSSAL_SYMBOL_CLUMP_A = 50;
        public const int COLOSSAL_SYMBOL_CLUMP_B = 51;
        public const int COLOSSAL_SYMBOL_CLUMP_C = 52;
        public const int COLOSSAL_SYMBOL_CLUMP_D = 53;
        public const int COLOSSAL_SYMBOL_CLUMP_E = 54;
        public const int COLOSSAL_SYMBOL_CLUMP_F = 55;
        public const int COLOSSAL_SYMBOL_CLUMP_G = 56;
        public const int COLOSSAL_SYMBOL_CLUMP_H = 57;
        /// <summary>
        /// SYMBOL_COUNT is 58, the sum of 23 main and 35 colossal ids, and bounds the combined
        /// range.
        /// </summary>
        public const int SYMBOL_COUNT = 58;
        /// <summary>
        /// COLOSSAL_SYMBOL_COUNT is 58 minus 23, the number of ids from 23 to 57.
        /// </summary>
        public const int COLOSSAL_SYMBOL_COUNT = 35;
        /// <summary>
        /// Reel-set indices 0 and 1, bounded by REEL_SET_COUNT.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_COUNT = 2;
        /// <summary>
        /// REELS_COUNT is 10, the 5 main reels plus the 5 colossal reels.
        /// </summary>
        public const int REELS_MAIN_COUNT = 5;
        public const int REELS_COLOSSAL_COUNT = 5;
        public const int REELS_COUNT = 10;
        public const int ROWS_MAIN_COUNT = 4;
        public const int ROWS_COLOSSAL_COUNT = 12;
        /// <summary>
        /// The two array-size selectors are 0 and 1, bounded by ARRAY_COUNT.
        /// </summary>
        public const int SMALL_ARRAY = 0;
        public const int LARGE_ARRAY = 1;
        public const int ARRAY_COUNT = 2;
        /// <summary>
        /// Coordinate slots run from 0 through 12, bounded by COORDS_COUNT of 13. Within each set,
        /// reels are numbered from Reel5 down to Reel1, followed by the Reel1_1 entry.
        /// </summary>
        public const int COORDS_GameScreen = 0;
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
        public const int COORDS_COUNT = 13;
        /// <summary>
        /// Each layer index belongs to its own animation group, so values repeat across groups. For
        /// example, InfoText5 and IntroIn TransCrow3 are both 4. A value only has meaning inside
        /// the group named in its constant.
        /// </summary>
        public const int LAYERS_VoodooQueen_ReelFrames_FG_ReelBot = 24;
        public const int LAYERS_VoodooQueen_ReelFrames_FG_ReelTop = 25;
        public const int LAYERS_VoodooQueen_ReelFrames_ATTACH_ReelAmbient = 26;
        public const int LAYERS_VoodooQueen_InfoText_InfoText5 = 4;
        public const int LAYERS_VoodooQueen_InfoText_InfoText5FG = 5;
        public const int LAYERS_Trans_IntroIn_ATTACH_CrowFeathers = 0;
        public const int LAYERS_Trans_IntroIn_ATTACH_ScreenWipe = 1;
        public const int LAYERS_Trans_IntroIn_ATTACH_TransCrow1 = 2;
        public const int LAYERS_Trans_IntroIn_ATTACH_TransCrow2 = 3;
        public const int LAYERS_Trans_IntroIn_ATTACH_TransCrow3 = 4;
        public const int LAYERS_Trans_IntroIn_ATTACH_TransCrow4 = 5;
        public const int LAYERS_Trans_IntroIn_ATTACH_TransCrow5 = 6;
        public const int LAYERS_Trans_IntroIn_ATTACH_TransCrow6 = 7;
        public const int LAYERS_Trans_IntroIn_ATTACH_TransCrow7 = 8;
        public const int LAYERS_Trans_IntroIn_ATTACH_TransCrow8 = 9;
        public const int LAYERS_Trans_IntroIn_ATTACH_TransCrow9 = 10;
        public const int LAYERS_Trans_IntroIn_ATTACH_TransCrow10 = 11;
        public const int LAYERS_Trans_IntroIn_ATTACH_TransInParticles = 12;
        /// <summary>
        /// IntroIn has no constants for 13 to 17, and its six multiplier and spin-count layers use
        /// 18 to 23. IntroOut keeps the same order of those six at 6 to 11.
        /// </summary>
        public const int LAYERS_Trans_IntroIn_TwentyX = 18;
        public const int LAYERS_Trans_IntroIn_FiveX = 19;
        public const int LAYERS_Trans_IntroIn_TwoX = 20;
        public const int LAYERS_Trans_IntroIn_TwentySpins = 21;
        public const int LAYERS_Trans_IntroIn_TwelveSpins = 22;
        public const int LAYERS_Trans_IntroIn_EightSpins = 23;
        public const int LAYERS_Trans_IntroOut_ATTACH_TransInParticles = 0;
        public const int LAYERS_Trans_IntroOut_TwentyX = 6;
        public const int LAYERS_Trans_IntroOut_FiveX = 7;
        public const int LAYERS_Trans_IntroOut_TwoX = 8;
        public const int LAYERS_Trans_IntroOut_TwentySpins = 9;
        public const int LAYERS_Trans_IntroOut_TwelveSpins = 10;
        public const int LAYERS_Trans_IntroOut_EightSpins = 11;
        /// <summary>
        /// OutroIn lists ScreenWipe at 0 and CrowFeathers at 1, the reverse of their order in
        /// IntroIn.
        /// </summary>
        public const int LAYERS_Trans_OutroIn_ATTACH_ScreenWipe = 0;
        public const int LAYERS_Trans_OutroIn_ATTACH_CrowFeathers = 1;
        public const int LAYERS_Trans_OutroIn_ATTACH_TallyFontRect = 18;
        public const int LAYERS_Trans_OutroOut_ATTACH_TallyFontRect = 6;
        /// <summary>
        /// Retrigger puts its three spin-count layers at 2 to 4, in the same order as the intro
        /// groups.
        /// </summary>
        public const int LAYERS_Trans_Retrigger_TwentySpins = 2;
        public const int LAYERS_Trans_Retrigger_TwelveSpins = 3;
        public const int LAYERS_Trans_Retrigger_EightSpins = 4;
        /// <summary>
        /// Bonus stage ids run from 0 through 6 and have no count constant.
        /// </summary>
        public const int BONUS_TRANS_IN_A = 0;
        public const int BONUS_TRANS_IN_B = 1;
        public const int BONUS_TRANS_OUT_A = 2;
        public const int BONUS_TRANS_OUT_B = 3;
        public const int BONUS_FREE_SPINS = 4;
        public const int BONUS_WILD_TRANSFER = 5;
        public const int BONUS_RETRIGGER = 6;
        /// <summary>
        /// Transition part indices 0 and 1, bounded by TRANSITION_COUNT.
        /// </summary>
        public const int TRANSITION_PART_1 = 0;
        public const int TRANSITION_PART_2 = 1;
        public const int TRANSITION_COUNT = 2;
    }
}
