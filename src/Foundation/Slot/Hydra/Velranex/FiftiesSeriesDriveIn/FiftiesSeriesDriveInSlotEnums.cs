/*
 * Holds this game's shared constants: reel set and grid sizes, symbol indices, bonus and
 * progressive codes, sound counts, coordinate keys, wheel states and wedges, and the layer indices
 * of several AE compositions. Other classes index with them; for example, the celebrations pass
 * COORDS_BW_Big and COORDS_BW_Winner to Coords.GetRect, and the math model compares against
 * TEN_TIMES_BET_SPIN_AGAIN. Each layer group ends with a COUNT equal to its number of layers.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FiftiesSeriesDriveIn
{
    public class FiftiesSeriesDriveInSlotEnums
    {
		// model constants
		//reel sets
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_COUNT = 2;

		// game dimensions
        public const int NUM_OF_REELS = 5;
        public const int NUM_OF_ROWS = 3;
		
        /// <summary>
        /// The symbol indices 0 to 12 match the positions in the symbol name arrays of the asset
        /// map, so SYMBOL_COUNT (13) is also the length of each tile map row.
        /// </summary>
        public const int SYMBOL_WILD = 0;
        public const int SYMBOL_AA = 1;
        public const int SYMBOL_BB = 2;
        public const int SYMBOL_CC = 3;
        public const int SYMBOL_DD = 4;
        public const int SYMBOL_EE = 5;
        public const int SYMBOL_FF = 6;
        public const int SYMBOL_GG = 7;
        public const int SYMBOL_HH = 8;
        public const int SYMBOL_II = 9;
        public const int SYMBOL_JJ = 10;
        public const int SYMBOL_KK = 11;
        public const int SYMBOL_SS = 12;
        public const int SYMBOL_COUNT = 13;
		
        /// <summary>
        /// MidPoint and the two floats are static fields, not constants, so a write to them
        /// anywhere changes them for every reader.
        /// </summary>
        public static PhantomPoint MidPoint = new PhantomPoint(0.5f, 0.5f);
        public static float FLOAT0 = 0;
        public static float FLOAT1 = 1;

		//bonus symbols & progressive substates
        public const int BONUS_FREE_SPINS = 200;
        public const int BONUS_WHEEL = 201;
		public const int BONUS_CURTAINS = 204;
        public const int BONUS_PROGRESSIVES_1 = 0;
        public const int BONUS_PROGRESSIVES_2 = 1;
        public const int BONUS_PROGRESSIVES_3 = 2;
        public const int SUBSTATE_PROGRESSIVE_USER_CANNOT_SKIP = 0;
        public const int SUBSTATE_PROGRESSIVE_USER_CAN_SKIP = 1;
        public const int SUBSTATE_PROGRESSIVE_FINISH = 2;
		
		// sound constants
        public const int ReelSpinSound_Count = 9;
        public const int ReelStopSound_Count = 5;
        public const int Bonus_Sound_Count = 3;
		
		//animation layers
        public const int LAYERS_Banner_Progressive_MP_BannerBlur_0 = 0;
        public const int LAYERS_Banner_Progressive_MP_ProgressiveBanner_1 = 1;
        public const int LAYERS_Banner_Progressive_MP_One_2 = 2;
        public const int LAYERS_Banner_Progressive_MP_Two_3 = 3;
        public const int LAYERS_Banner_Progressive_MP_Three_4 = 4;
        public const int LAYERS_Banner_Progressive_MP_Level_5 = 5;
        public const int LAYERS_Banner_Progressive_MP_Won_6 = 6;
        public const int LAYERS_Banner_Progressive_MP_You_7 = 7;
        public const int LAYERS_Banner_Progressive_Attach_Progressive_8 = 8;
        public const int LAYERS_Banner_Progressive_COUNT = 9;
		/// <summary>
		/// There are 8 wedges, matching the wedge constants 0 to 7 and the eight Division layers of
		/// the wheel base.
		/// </summary>
		public const int WHEEL_WEDGE_COUNT = 8;

		//sound counts and coordinate keys
        public const int REELSPINSOUND_COUNT = 9;
        public const int REELSTOPSOUND_COUNT = 5;
        public const int BONUS_SOUND_COUNT = 3;
        /// <summary>
        /// Keys into the coordinate data loaded by the asset map, running 0 to 24, with
        /// COORDS_COUNT being 25.
        /// </summary>
        public const int COORDS_GameScreen = 0;
        public const int COORDS_GameWindow = 1;
        public const int COORDS_ReelFrame = 2;
        public const int COORDS_Reel01 = 3;
        public const int COORDS_Reel02 = 4;
        public const int COORDS_Reel03 = 5;
        public const int COORDS_Reel04 = 6;
        public const int COORDS_Reel05 = 7;
        public const int COORDS_SymSize = 8;
        public const int COORDS_SymbolFont = 9;
        public const int COORDS_MeterL1 = 10;
        public const int COORDS_MeterL2 = 11;
        public const int COORDS_MeterL3 = 12;
        public const int COORDS_MeterL1Font = 13;
        public const int COORDS_MeterL2Font = 14;
        public const int COORDS_MeterL3Font = 15;
        public const int COORDS_HelpPage = 16;
        public const int COORDS_PATS_Left = 17;
        public const int COORDS_PATS_Right = 18;
        public const int COORDS_Wheel = 19;
        public const int COORDS_MysteryProgressive = 20;
        public const int COORDS_BW_Big = 21;
        public const int COORDS_BW_Winner = 22;
        public const int COORDS_TallyBanner = 23;
        public const int COORDS_TallyFont = 24;
        public const int COORDS_COUNT = 25;
		
		//wheel states
		public const int WHEEL_STATE_CLICKWAIT = 0;
        public const int WHEEL_STATE_SPINNING = 1;
        public const int WHEEL_STATE_STOPPED = 3;
        public const int WHEEL_STATE_EXIT = 4;
        public const int WHEEL_STATE_LIMBO = 5;
		
		// wheel wedges
        public const int FREE_GAMES_10_AT_2X = 0;
        public const int FREE_GAMES_15 = 1;
        public const int FREE_GAMES_50 = 2;
        public const int FREE_GAMES_25_AT_2X = 3;
        public const int ONE_HUNDRED_TIMES_BET = 4;
        public const int FREE_GAMES_10_AT_3X = 5;
        public const int FREE_GAMES_5_AT_5X = 6;
        public const int TEN_TIMES_BET_SPIN_AGAIN = 7;
	    
		//ae comp layers
        public const int LAYERS_Wheel_Base_WheelBase_0 = 0;
        public const int LAYERS_Wheel_Base_Division08_1 = 1;
        public const int LAYERS_Wheel_Base_Division07_2 = 2;
        public const int LAYERS_Wheel_Base_Division06_3 = 3;
        public const int LAYERS_Wheel_Base_Division05_4 = 4;
        public const int LAYERS_Wheel_Base_Division04_5 = 5;
        public const int LAYERS_Wheel_Base_Division03_6 = 6;
        public const int LAYERS_Wheel_Base_Division02_7 = 7;
        public const int LAYERS_Wheel_Base_Division01_8 = 8;
        public const int LAYERS_Wheel_Base_COUNT = 9;
        /// <summary>
        /// The spanner composition has 2 layers and the press-to-spin composition has 5.
        /// </summary>
        public const int LAYERS_Wheel_Spanner_Spanner_0 = 0;
        public const int LAYERS_Wheel_Spanner_DivisionSparkle01_1 = 1;
        public const int LAYERS_Wheel_Spanner_COUNT = 2;
        public const int LAYERS_Wheel_PATS_PATS_Again_0 = 0;
        public const int LAYERS_Wheel_PATS_PATS_ToSpin_1 = 1;
        public const int LAYERS_Wheel_PATS_PATS_ToSpin_2 = 2;
        public const int LAYERS_Wheel_PATS_PATS_Anywhere_3 = 3;
        public const int LAYERS_Wheel_PATS_PATS_Press_4 = 4;
        public const int LAYERS_Wheel_PATS_COUNT = 5;
        /// <summary>
        /// Tally banner layers run 0 to 13; layer 13 is the attached tally font, and COUNT is 14.
        /// </summary>
        public const int LAYERS_Banner_TallyBanner_TB_Base_0 = 0;
        public const int LAYERS_Banner_TallyBanner_TB_Base_1 = 1;
        public const int LAYERS_Banner_TallyBanner_TB_FrameShadow_2 = 2;
        public const int LAYERS_Banner_TallyBanner_TB_Frame_3 = 3;
        public const int LAYERS_Banner_TallyBanner_TB_Frame_4 = 4;
        public const int LAYERS_Banner_TallyBanner_TB_BlackBox_5 = 5;
        public const int LAYERS_Banner_TallyBanner_TB_Oval_6 = 6;
        public const int LAYERS_Banner_TallyBanner_TB_YouWon_7 = 7;
        public const int LAYERS_Banner_TallyBanner_TB_Oval_8 = 8;
        public const int LAYERS_Banner_TallyBanner_TB_Credits_9 = 9;
        public const int LAYERS_Banner_TallyBanner_TB_Congratulations_10 = 10;
        public const int LAYERS_Banner_TallyBanner_TB_Sparkle_11 = 11;
        public const int LAYERS_Banner_TallyBanner_TB_Sparkle_12 = 12;
        public const int LAYERS_Banner_TallyBanner_Attach_TallyFont_13 = 13;
        public const int LAYERS_Banner_TallyBanner_COUNT = 14;
    
	}
}
