/*
 * Holds the integer constants the Fire Surge slot uses as indices and identifiers. They cover reel
 * sets, symbols, coordinate rects, layer numbers inside animations, cut scene ids, jackpot and
 * pick-em types, and state machine values. Each group is numbered on its own and values repeat
 * across groups, so a number only has meaning inside its group. The COUNT constants size arrays
 * and bound loops; the pick class, for example, builds one sprite per type up to
 * PICKEM_TYPE_COUNT.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.BeyondOlympusFireSurge;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BeyondOlympusFireSurge
{
    /// <summary>
    /// A class of plain constants with the same IL2CPP check settings as the pick class. It is
    /// never instantiated for its values.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]

	public class BeyondOlympusFireSurgeSlotEnums
	{
		public const int REELSET_MAIN  = 0;
		public const int REELSET_FREE  = 1;
		/// <summary>
		/// One more than the highest reel set index.
		/// </summary>
		public const int REELSET_COUNT = 2;

		/// <summary>
		/// Together these give a grid of 5 × 3 = 15 positions, the figure MAX_NO_OF_FIREBALL
		/// repeats.
		/// </summary>
		public const int REEL_COUNT = 5;
		public const int ROW_COUNT  = 3;

		/// <summary>
		/// Symbol ids run from 0 to 10 with no gaps, so SYMBOL_COUNT (11) can size per-symbol
		/// arrays.
		/// </summary>
		public const int SYMBOL_FIREBALL  = 0;
		public const int SYMBOL_ZEUS      = 1;
		public const int SYMBOL_HERA      = 2;
		public const int SYMBOL_PEGASUS   = 3;
		public const int SYMBOL_SHIELD    = 4;
		public const int SYMBOL_HARP      = 5;
		public const int SYMBOL_ACE       = 6;
		public const int SYMBOL_KING      = 7;
		public const int SYMBOL_QUEEN     = 8;
		public const int SYMBOL_JACK      = 9;
		public const int SYMBOL_BONUS     = 10;
		public const int SYMBOL_COUNT     = 11;

        /// <summary>
        /// Indices into the Coords rect table. The pick class, for example, reads the width of
        /// COORDS_PickMRevealTally1 to limit its font text.
        /// </summary>
        public const int COORDS_GameScreen             = 0;
        public const int COORDS_Reel_01                = 1;
        public const int COORDS_Reel_02                = 2;
        public const int COORDS_Reel_03                = 3;
        public const int COORDS_Reel_04                = 4;
        public const int COORDS_Reel_05                = 5;
        public const int COORDS_SymbolSize             = 6;
        public const int COORDS_LT_JackpotBKG          = 7;
        public const int COORDS_LT_JackpotText         = 8;
        public const int COORDS_RT_JackpotBKG          = 9;
        public const int COORDS_RT_JackpotText         = 10;
        public const int COORDS_PressToStart           = 11;
        /// <summary>
        /// Twelve fireball positions at indices 12 to 23, one for each of PICKEM_FIREBALL_COUNT.
        /// </summary>
        public const int COORDS_PickmFireball_1        = 12;
        public const int COORDS_PickmFireball_2        = 13;
        public const int COORDS_PickmFireball_3        = 14;
        public const int COORDS_PickmFireball_4        = 15;
        public const int COORDS_PickmFireball_5        = 16;
        public const int COORDS_PickmFireball_6        = 17;
        public const int COORDS_PickmFireball_7        = 18;
        public const int COORDS_PickmFireball_8        = 19;
        public const int COORDS_PickmFireball_9        = 20;
        public const int COORDS_PickmFireball_10       = 21;
        public const int COORDS_PickmFireball_11       = 22;
        public const int COORDS_PickmFireball_12       = 23;
        public const int COORDS_PickmLabelDigit        = 24;
        public const int COORDS_PickmLabelSelect       = 25;
        public const int COORDS_PickmLabelFireball     = 26;
        public const int COORDS_JackpotBanner          = 27;
        public const int COORDS_RT_JackpotMeter_Tally  = 28;
        public const int COORDS_LT_JackpotMeter_Tally  = 29;
        public const int COORDS_HelpScreen             = 30;
        public const int COORDS_FireSireLogo           = 31;
        public const int COORDS_PickMRevealTally1      = 32;
        public const int COORDS_JackpotBanner_Tally    = 33;
        public const int COORDS_PickmLabel_S           = 34;
        public const int COORDS_Topbox                 = 35;

        /// <summary>
        /// One more than the highest coordinate index (35).
        /// </summary>
        public const int COORDS_COUNT                  = 36;
       
		/// <summary>
		/// Layer numbers inside particular animations, used with ReplaceLayerWithPhantomSprite.
		/// Equal values in different groups refer to different animations.
		/// </summary>
		public const int LAYERS_Sym_E_AttachSparkle_11 = 11;
        
		public const int LAYERS_FG_IntroBannerLoop_Trigger_8freeGames_7 = 7;
        public const int LAYERS_FG_IntroBannerLoop_Trigger_8freeGames_8 =  8;
        public const int LAYERS_FG_IntroBannerLoop_ReTrigger_FreeSpin_9 =  9;
      
        public const int LAYERS_TopBox_Fire_Attach_PreCog_0    = 0;
        /// <summary>
        /// The pick class replaces layers 1 and 2 of the jackpot reveal animation with these same
        /// numbers, written as literals.
        /// </summary>
        public const int LAYERS_PickM_Jackpot_Attach_JPBanner_1    = 1;
        public const int LAYERS_PickM_Jackpot_Attach_JPParticle_2  = 2;

        /// <summary>
        /// The same layer number the pick class replaces in the chain reaction animation.
        /// </summary>
        public const int LAYERS_PickM_Firesurge_Attach_JPfiresurge_2  = 2;

        public const int LAYERS_Jackpot_Banner_Attach_Particle_Jpbannerloop_3 = 3;
        public const int LAYERS_Jackpot_Banner_Attach_JPText_4 = 4;
        public const int LAYERS_Jackpot_Banner_Attach_JPTextWhite_5 = 5;
        public const int LAYERS_Jackpot_Banner_Attach_Particle_Jpbanner_6 = 6;
        public const int LAYERS_Jackpot_Banner_Attach_JPTally_9 = 9;

       
        public const int LAYERS_FB_FireBall_Attach_Fireball_0 = 0;

		/*******************************************************************************
		 * CUT SCENE INDICES
		 *******************************************************************************/
		public const int BONUS_FREE_SPINS         = 101;
		/// <summary>
		/// Cut scene ids run from 101 to 107, with 106 not defined here.
		/// </summary>
		public const int BONUS_DUMMY_PAYOUT       = 102;
        public const int BONUS_FS_RETRIGGER       = 103; //Refer P308
        public const int BONUS_FS_TRANSIN         = 104; //Refer P307
        public const int BONUS_FS_FEATURE_TRIGGER = 105; //Refer P307
        public const int BONUS_PICKEM_BONUS       = 107;
		
        public const int BANGUP_SOUND_COUNT = 18;

		public const int BIG_WIN_THRESHOLD_VALUE = 81;
        
		/*******************************************************************************
		 * FIREBALL TYPES
		 *******************************************************************************/
        public const int MAX_NO_OF_FIREBALL = 15;    // (3 X 5) rows and reels       
        
         /*******************************************************************************
		 * Additional Required Variables
		 *******************************************************************************/
        public const int NO_OF_INVISIBLE_ROWS       = 10;
        /*******************************************************************************
		 * JACKPOT TYPES
		 *******************************************************************************/

        public const int JACKPOT_GRAND         = 0;
        /// <summary>
        /// Jackpot indices start at 0 while the matching pick-em types start at 1, so
        /// PICKEM_TYPE_MAJOR (2) is JACKPOT_MAJOR (1) plus 1. Converting between the two needs that
        /// offset.
        /// </summary>
        public const int JACKPOT_MAJOR         = 1;
        public const int JACKPOT_MINOR         = 2;
        public const int JACKPOT_MINI          = 3;
        /// <summary>
        /// One more than the highest jackpot index.
        /// </summary>
        public const int JACKPOT_TOTAL         = 4;
       
       /*******************************************************************************
        * PICK EM STATES
        *******************************************************************************/
        public const int PICKEM_SELECT_COUNT    =   3;
        public const int PICKEM_FIREBALL_COUNT  =  12;

        /// <summary>
        /// Used directly as array indices in the pick class. 0 is a plain credit prize, 1 to 4 are
        /// jackpots sharing one reveal animation, and 5 is the chain reaction. Their order must
        /// line up with PICKEM_TYPE_COUNT.
        /// </summary>
        public const int PICKEM_TYPE_NORMAL     =   0;
        public const int PICKEM_TYPE_GRAND      =   1;
        public const int PICKEM_TYPE_MAJOR      =   2;
        public const int PICKEM_TYPE_MINOR      =   3;
        public const int PICKEM_TYPE_MINI       =   4;
        public const int PICKEM_TYPE_CHAIN_REACTION = 5;
        /// <summary>
        /// Sizes both reveal sprite arrays in the pick class and bounds its loops, so any new type
        /// needs a value below this count.
        /// </summary>
        public const int PICKEM_TYPE_COUNT      =   6;
        
		/*******************************************************************************
		 * Used for FireSurge States
		 *******************************************************************************/
        public const int STATE_LIMBO                     =  0;
        public const int STATE_MOVE_FIREBALL             =  1;
        public const int STATE_REMOVE_EXITING_FIREBALL   =  2;
        public const int STATE_SKILL_STOP_STATE          =  3;

        /*******************************************************************************
		 * Used for Pick Em States
		 *******************************************************************************/
        
        public const int STATE_PICKEM_INTRO              =  0;
        public const int STATE_PICKEM_IDLE               =  1;
        public const int STATE_PICKEM_REVEAL_ANIMATION   =  2;
        public const int STATE_PICKEM_BANNER_TRANSIN     =  3;
        public const int STATE_PICKEM_BANNER_ANIMATION   =  4;
        public const int STATE_PICKEM_PAYS               =  5;

        /*******************************************************************************
		 * Used for Pick Em Types
		 *******************************************************************************/
        public const int STATE_PICKEM_PICK_USER          =  0;
        public const int STATE_PICKEM_PICK_CHAIN_REACTION=  1;     
    }
}
