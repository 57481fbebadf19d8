/*
 * Holds the game's integer constants: grid size, reel-set and bonus indices, symbol ids, jackpot
 * levels, screen-region indices, layer values, trigger thresholds and bonus-state values. Most
 * groups are built by chaining each constant to the one before it plus one. This keeps the ids in
 * a group contiguous from zero, so inserting an entry shifts every later id by one. Each group
 * that ends in a COUNT constant defines it as one past the last id, so the count equals the number
 * of entries.
 */
using System;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BlazingPeppers {
    [Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class BlazingPeppersSlotEnums {

		public const Int32 NUM_OF_REELS						= 5;
		public const Int32 NUM_OF_VISIBLE_ROWS				= 3;
		/// <summary>
		/// This is one less than NUM_OF_REELS, so at most four of the five reels can be counted as
		/// lockable.
		/// </summary>
		public const Int32 NUM_OF_LOCKABLE_WILD_REELS		= 4;

        public const Int32 REEL_SET_MAIN					= 0;
        public const Int32 REEL_SET_FREE					= 1;
        /// <summary>
        /// This evaluates to 2, covering the main and free reel sets.
        /// </summary>
        public const int REEL_SET_COUNT						= REEL_SET_FREE+1;

        public const Int32 BONUS_FIVE_OF_A_KIND				= 0;
        public const Int32 BONUS_FREE_SPINS					= 1;
		public const Int32 BONUS_TRANS_IN_A					= 2;
		public const Int32 BONUS_TRANS_OUT_A				= 3;
		public const Int32 BONUS_TRANS_IN_B					= 4;
		public const Int32 BONUS_TRANS_OUT_B				= 5;
		public const Int32 BONUS_TOUCH_TO_START				= 6;
		public const Int32 BONUS_JACKPOT					= 7;
		public const Int32 BONUS_FREE_SPIN_FEATURE			= 8;
		public const Int32 BONUS_FREE_SPIN_FEATURE_FROM_MAIN= 9;
		/// <summary>
		/// This evaluates to 10, covering ids 0 through 9.
		/// </summary>
		public const int BONUS_COUNT						= BONUS_FREE_SPIN_FEATURE_FROM_MAIN+1;

		public const int SYMBOL_WILD						= 0;
		public const int SYMBOL_A							= SYMBOL_WILD+1;
		public const int SYMBOL_B							= SYMBOL_A+1;
		public const int SYMBOL_C							= SYMBOL_B+1;
		public const int SYMBOL_D							= SYMBOL_C+1;
		public const int SYMBOL_E							= SYMBOL_D+1;
		public const int SYMBOL_F							= SYMBOL_E+1;
		public const int SYMBOL_G							= SYMBOL_F+1;
		public const int SYMBOL_H							= SYMBOL_G+1;
		public const int SYMBOL_I							= SYMBOL_H+1;
		public const int SYMBOL_BONUS						= SYMBOL_I+1;
		/// <summary>
		/// This evaluates to 11.
		/// </summary>
		public const int SYMBOL_COUNT						= SYMBOL_BONUS+1;

        //Math Jackpots
        public const int MATH_NO_JACKPOT					= 0;
        /// <summary>
        /// The jackpot levels run 0, 1, 2, with 0 meaning no jackpot.
        /// </summary>
        public const int MATH_MINOR_JACKPOT					= MATH_NO_JACKPOT + 1;
        public const int MATH_MAJOR_JACKPOT					= MATH_MINOR_JACKPOT + 1;

		// Paytable Region Defines //
        public const int COORDS_SymbolSize						=  0;
        /// <summary>
        /// The region ids are chained. The five reels are 1 to 5, the two jackpot font rects are 6
        /// and 7, and each of the four meters takes five ids: 8 to 12, 13 to 17, 18 to 22 and 23 to
        /// 27. The last four regions take 28 to 31.
        /// </summary>
        public const Int32 COORDS_Reel1							=  COORDS_SymbolSize+1;
        public const Int32 COORDS_Reel2							=  COORDS_Reel1+1;
        public const Int32 COORDS_Reel3							=  COORDS_Reel2+1;
        public const Int32 COORDS_Reel4							=  COORDS_Reel3+1;
        public const Int32 COORDS_Reel5							=  COORDS_Reel4+1;
        public const Int32 COORDS_BG_MajorJackpot_Fontrect		=  COORDS_Reel5+1;
        public const Int32 COORDS_BG_MinorJackpot_Fontrect		=  COORDS_BG_MajorJackpot_Fontrect+1;
        public const Int32 COORDS_FG_Meter1_A					=  COORDS_BG_MinorJackpot_Fontrect+1;
        public const Int32 COORDS_FG_Meter1_B					=  COORDS_FG_Meter1_A+1;
        public const Int32 COORDS_FG_Meter1_C					=  COORDS_FG_Meter1_B+1;
        public const Int32 COORDS_FG_Meter1_D					=  COORDS_FG_Meter1_C+1;
        public const Int32 COORDS_FG_Meter1_Frame				=  COORDS_FG_Meter1_D+1;
        public const Int32 COORDS_FG_Meter2_A					=  COORDS_FG_Meter1_Frame+1;
        public const Int32 COORDS_FG_Meter2_B					=  COORDS_FG_Meter2_A+1;
        public const Int32 COORDS_FG_Meter2_C					=  COORDS_FG_Meter2_B+1;
        public const Int32 COORDS_FG_Meter2_D					=  COORDS_FG_Meter2_C+1;
        public const Int32 COORDS_FG_Meter2_Frame				=  COORDS_FG_Meter2_D+1;
        public const Int32 COORDS_FG_Meter3_A					=  COORDS_FG_Meter2_Frame+1;
        public const Int32 COORDS_FG_Meter3_B					=  COORDS_FG_Meter3_A+1;
        public const Int32 COORDS_FG_Meter3_C					=  COORDS_FG_Meter3_B+1;
        public const Int32 COORDS_FG_Meter3_D					=  COORDS_FG_Meter3_C+1;
        public const Int32 COORDS_FG_Meter3_Frame				=  COORDS_FG_Meter3_D+1;
        public const Int32 COORDS_FG_Meter4_A					=  COORDS_FG_Meter3_Frame+1;
        public const Int32 COORDS_FG_Meter4_B					=  COORDS_FG_Meter4_A+1;
        public const Int32 COORDS_FG_Meter4_C					=  COORDS_FG_Meter4_B+1;
        public const Int32 COORDS_FG_Meter4_D					=  COORDS_FG_Meter4_C+1;
        public const Int32 COORDS_FG_Meter4_Frame				=  COORDS_FG_Meter4_D+1;
        public const Int32 COORDS_Tally_Fontrect				=  COORDS_FG_Meter4_Frame+1;
        public const Int32 COORDS_GameScreen					=  COORDS_Tally_Fontrect+1;
        public const Int32 COORDS_FullScreen					=  COORDS_GameScreen+1;
		public const Int32 COORDS_AllReelsRect					=  COORDS_FullScreen+1;
        /// <summary>
        /// This evaluates to 32.
        /// </summary>
        public const int COORDS_COUNT							=  COORDS_AllReelsRect+1;
		
        //Layers
        public const Int32 LAYERS_Infotext_5ofaKind_ATTACH_5ofaKindEFX		                =    0;
        public const Int32 LAYERS_FG_Transition_Intro_ATTACH_Trans_IntroEFX	                =    0;
        public const Int32 LAYERS_FG_PressSpinToStart_ATTACH_FG_PressPlayEFX                =    0;
        /// <summary>
        /// The two wild attachments use distinct values, 10 and 13.
        /// </summary>
        public const Int32 LAYERS_BG_Sym_WILD_ATTACH_Sym_WildA	                            =    10;
        public const Int32 LAYERS_BG_Sym_WILD_ATTACH_Sym_WildB	                            =    13;
        public const Int32 LAYERS_BG_ProgressiveJackpotWinner_ATTACH_ProgressiveJackpotWinnerEFX=	0;
		
        /// <summary>
        /// The free-spin trigger needs a count of 3 bonus symbols.
        /// </summary>
        public const Int32 NUM_BONUS_SYMBOLS_TO_TRIGGER_FS   = 3;
        /// <summary>
        /// A reel locks once 4 bullseyes have been counted.
        /// </summary>
        public const Int32 BULLSEYES_TO_LOCK_A_REEL          = 4;

        //Bonus State Enums
        public const Int32 STATE_BONUS_DRAW_NEXT_BULLSEYE    = 0;
        public const Int32 STATE_BONUS_DRAWING_BULLSEYE      = 1;
        public const Int32 STATE_BONUS_WILD_REEL_INTRO       = 2;
        public const Int32 STATE_BONUS_LOCK_REEL             = 3;
        public const Int32 STATE_BONUS_COMPLETE              = 4;
	}
}
