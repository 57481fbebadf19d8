/*
 * Defines the Wild Flash slot's fixed numbering as public integer constants: grid size, reel sets,
 * symbol ids, pick'em jackpots and prize types, wheel stops, bonus kinds, sub-state steps,
 * animation layer numbers and coordinate slots. The groups are plain ints rather than C# enums, so
 * the compiler accepts a value from one group where another group is meant, and several groups
 * reuse the same numbers. Because every member is const, its value is copied into calling code at
 * compile time, so a change here needs every referencing assembly rebuilt.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildFlash
{
	/*
	Description : Holds up enums for Wild Flash.
	*/
	
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]

	public class WildFlashSlotEnums
	{
        //Reel and Row Parameters
        public const int REEL_COUNT						= 5;
		/// <summary>
		/// The grid is REEL_COUNT by ROW_COUNT, so one screen holds 5 × 3 = 15 symbol positions.
		/// </summary>
		public const int ROW_COUNT  					= 3;
    
        /// <summary>
        /// Reel set ids run from 0 to REEL_SET_COUNT - 1, so the count can size an array indexed by
        /// reel set.
        /// </summary>
        public const int REEL_SET_MAIN					= 0;
        public const int REEL_SET_FREE					= 1;
        public const int REEL_SET_COUNT					= 2;

		/// <summary>
		/// Symbol ids are contiguous from 0 to 11, so they can index an array sized SYMBOL_COUNT.
		/// Inserting a symbol before the end shifts every later id, and SYMBOL_COUNT must grow with
		/// it.
		/// </summary>
		public const int SYMBOL_WILD					= 0;
		public const int SYMBOL_WILD_FLASH				= 1;
		public const int SYMBOL_DOLLAR					= 2;
		public const int SYMBOL_BELL					= 3;
		public const int SYMBOL_CHERRY					= 4;
		public const int SYMBOL_ACE						= 5;
		public const int SYMBOL_KING					= 6;
		public const int SYMBOL_QUEEN					= 7;
		public const int SYMBOL_JACK					= 8;
		public const int SYMBOL_TEN						= 9;
		public const int SYMBOL_BONUS					= 10;
		public const int SYMBOL_PICK_BONUS				= 11;
		public const int SYMBOL_COUNT					= 12;

		/// <summary>
		/// The three jackpot tiers are numbered 0 to 2, with PICKEM_JACKPOT_COUNT one past the
		/// last.
		/// </summary>
		public const int PICKEM_MINI_JACKPOT_PRIZE		= 0;
		public const int PICKEM_MAXI_JACKPOT_PRIZE		= 1;
		public const int PICKEM_MEGA_JACKPOT_PRIZE		= 2;
		public const int PICKEM_JACKPOT_COUNT			= 3;

		/// <summary>
		/// Prize types run from 0 to 4, with PRIZE_TYPE_COUNT one past the last, so the count can
		/// size per-type tables.
		/// </summary>
		public const int PRIZE_TYPE_WHEEL				= 0;
		public const int PRIZE_TYPE_CREDITS_PLUS1_PICK	= 1;
		public const int PRIZE_TYPE_CREDITS_PLUS2_PICK	= 2;		
		public const int PRIZE_TYPE_CREDITS_PLUS3_PICK	= 3;			
		public const int PRIZE_TYPE_CREDITS_NO_EXTRA_PICKS= 4;
		public const int PRIZE_TYPE_COUNT				= 5;
			
		/// <summary>
		/// Jackpot and credit stops are interleaved here (jackpots at 0, 3 and 5), so a jackpot
		/// test must compare against these specific values rather than a numeric range.
		/// </summary>
		public const int BONUS_WHEELSTOP_MEGA_JACKPOT	= 0;
		public const int BONUS_WHEELSTOP_CREDITS_1		= 1;
		public const int BONUS_WHEELSTOP_CREDITS_2		= 2;	
		public const int BONUS_WHEELSTOP_MAXI_JACKPOT	= 3;
		public const int BONUS_WHEELSTOP_CREDITS_3		= 4;
		public const int BONUS_WHEELSTOP_MINI_JACKPOT	= 5;
		public const int BONUS_WHEELSTOP_CREDITS_4		= 6;
		public const int BONUS_WHEELSTOP_CREDITS_5		= 7;
		public const int BONUS_WHEELSTOP_COUNT			= 8;	

		/// <summary>
		/// This group has no count constant, and its values run from 0 to 5.
		/// </summary>
		public const int BONUS_FIVE_OF_A_KIND			= 0;
		public const int BONUS_FS_TRANS_IN				= 1; // FreeSpins Transition-In
		public const int BONUS_FREE_SPINS				= 2;
		public const int BONUS_FS_TRANS_OUT				= 3; // FreeSpins Transition-Out		
		public const int BONUS_PICKEM					= 4;
		public const int BONUS_RETRIGGER				= 5;		

		/// <summary>
		/// Steps in this group run from 0 to 6. The next group reuses 0 to 3, so a bare sub-state
		/// number only has meaning alongside the group it came from.
		/// </summary>
		public const int SUBSTATE_FS_PRE_TRANSITION		  = 0;
		public const int SUBSTATE_FS_PRE_TRANSITION_PEAKTIME = 1;
		public const int SUBSTATE_FS_SHOW_FREESPINS 		  = 2;
		public const int SUBSTATE_FS_POST_TRANSITION		  = 3;
		public const int SUBSTATE_FS_POST_TRANSITION_PEAKTIME= 4;
		public const int SUBSTATE_FS_TOUCH_TO_START 		  = 5;
		public const int SUBSTATE_FS_TRANSIN_DONE   		  = 6;

		/// <summary>
		/// These values overlap the previous group, so SUBSTATE_FS_TALLY and
		/// SUBSTATE_FS_PRE_TRANSITION are both 0.
		/// </summary>
		public const int SUBSTATE_FS_TALLY          		  = 0;
		public const int SUBSTATE_FS_TRANSITION_OUT 		  = 1;
		public const int SUBSTATE_FS_TRANSITION_OUT_PEAKTIME = 2;
		public const int SUBSTATE_FS_TRANSOUT_DONE  		  = 3;

		/// <summary>
		/// Pick'em sub-states run contiguously from 0 to 9 without a count constant.
		/// </summary>
		public const int SUBSTATE_PICKEM_INPROGRESS		  = 0;
		public const int SUBSTATE_PICKEM_BONUS_WHEEL_INTRO               = 1;
		public const int SUBSTATE_PICKEM_BONUS_WHEEL_PRESS_TO_START      = 2;
		public const int SUBSTATE_PICKEM_BONUS_WHEEL_WAIT                = 3;
		public const int SUBSTATE_PICKEM_BONUS_WHEEL_SPIN		         = 4;
		public const int SUBSTATE_PICKEM_BONUS_WHEEL_IN_PROGRESS         = 5;
		public const int SUBSTATE_PICKEM_BONUS_WHEEL_PRIZE		         = 6;
		public const int SUBSTATE_PICKEM_BONUS_WHEEL_OUTRO		         = 7;		
		public const int SUBSTATE_PICKEM_BONUS_WHEEL_PAY_AND_LEAVE       = 8;
		public const int SUBSTATE_PICKEM_EXIT						 	 = 9;	
		
		/// <summary>
		/// Layer numbers are neither contiguous nor unique across names: 1 serves both MaxiTally
		/// and Wedge_Maxi, and 6 serves both Pick_to_win and Wedge_Credits_06. Each value must
		/// match its target as it stands, and none can be derived from another.
		/// </summary>
		public const int LAYERS__WildFlashHD_ANIMATIONS_Pick_PickToWin_Idle_PG_Pick_to_win =6;
		public const int LAYERS__WildFlashHD_ANIMATIONS_Wheel_Outro_WheelJackpot_Wheel_credits =17;
		public const int LAYERS__WildFlashHD_ANIMATIONS_Wheel_Outro_WheelJackpot_Wheel_Jackpot_Mini =18;
		public const int LAYERS__WildFlashHD_ANIMATIONS_Wheel_Outro_WheelJackpot_Wheel_Jackpot_Mega =19;
		public const int LAYERS__WildFlashHD_ANIMATIONS_Wheel_Outro_WheelJackpot_Wheel_Jackpot_Maxi =20;
		public const int LAYERS__WildFlashHD_ANIMATIONS_Info_Winstack_Jackpots_Attach_MaxiTally = 1;
		public const int LAYERS__WildFlashHD_ANIMATIONS_Info_Winstack_Jackpots_Attach_MegaTally = 3;
		public const int LAYERS__WildFlashHD_ANIMATIONS_Info_Winstack_Jackpots_Attach_MiniTally = 5;
		public const int LAYERS__WildFlashHD_ANIMATIONS_Wheel_Wheel_Wedge_Maxi =1;
		public const int LAYERS__WildFlashHD_ANIMATIONS_Wheel_Wheel_Wedge_Mini =2;
		public const int LAYERS__WildFlashHD_ANIMATIONS_Wheel_Wheel_Wedge_Mega =3;
		public const int LAYERS__WildFlashHD_ANIMATIONS_Wheel_Wheel_Wedge_Credits_01 =4;
		public const int LAYERS__WildFlashHD_ANIMATIONS_Wheel_Wheel_Wedge_Credits_02 =5;
		public const int LAYERS__WildFlashHD_ANIMATIONS_Wheel_Wheel_Wedge_Credits_04 =6;
		public const int LAYERS__WildFlashHD_ANIMATIONS_Wheel_Wheel_Wedge_Credits_06 =7;
		public const int LAYERS__WildFlashHD_ANIMATIONS_Wheel_Wheel_Wedge_Credits_07 =8;					
					
		/// <summary>
		/// Coordinate slots are contiguous from 0 to 60, so an array sized COORDS_COUNT covers
		/// them.
		/// </summary>
		public const int COORDS_gameWindow           =  0;
		/// <summary>
		/// Reel rectangles follow reel order. For reel index r from 0 to 4, the slot is
		/// COORDS_Reel_rect_00 + r, and the ALT slot is 5 higher (reel 2 gives 3 and 8).
		/// </summary>
		public const int COORDS_Reel_rect_00         =  1;
		public const int COORDS_Reel_rect_01         =  2;
		public const int COORDS_Reel_rect_02         =  3;
		public const int COORDS_Reel_rect_03         =  4;
		public const int COORDS_Reel_rect_04         =  5;
		public const int COORDS_Reel_rect_ALT_00     =  6;
		public const int COORDS_Reel_rect_ALT_01     =  7;
		public const int COORDS_Reel_rect_ALT_02     =  8;
		public const int COORDS_Reel_rect_ALT_03     =  9;
		public const int COORDS_Reel_rect_ALT_04     = 10;
		public const int COORDS_Symbol_Rect          = 11;
		public const int COORDS_Info_FreeGames       = 12;
		public const int COORDS_FS_Tally             = 13;
		public const int COORDS_HelpScreen           = 14;
		/// <summary>
		/// Pick boxes 00 to 09 occupy 15 to 24, and the mini wheels occupy 25 to 34, so
		/// COORDS_Pick_box_rect_00 + 3 gives 18, which is box 03.
		/// </summary>
		public const int COORDS_Pick_box_rect_00     = 15;
		public const int COORDS_Pick_box_rect_01     = 16;
		public const int COORDS_Pick_box_rect_02     = 17;
		public const int COORDS_Pick_box_rect_03     = 18;
		public const int COORDS_Pick_box_rect_04     = 19;
		public const int COORDS_Pick_box_rect_05     = 20;
		public const int COORDS_Pick_box_rect_06     = 21;
		public const int COORDS_Pick_box_rect_07     = 22;
		public const int COORDS_Pick_box_rect_08     = 23;
		public const int COORDS_Pick_box_rect_09     = 24;
		public const int COORDS_Pick_box_miniwheel_00= 25;
		public const int COORDS_Pick_box_miniwheel_01= 26;
		public const int COORDS_Pick_box_miniwheel_02= 27;
		public const int COORDS_Pick_box_miniwheel_03= 28;
		public const int COORDS_Pick_box_miniwheel_04= 29;
		public const int COORDS_Pick_box_miniwheel_05= 30;
		public const int COORDS_Pick_box_miniwheel_06= 31;
		public const int COORDS_Pick_box_miniwheel_07= 32;
		public const int COORDS_Pick_box_miniwheel_08= 33;
		public const int COORDS_Pick_box_miniwheel_09= 34;
		/// <summary>
		/// Credits and tally slots from 35 to 54 are not in box order.
		/// COORDS_Pick_box_rect_credits_00 + 1 gives 54, which is tally_00 rather than credits_01
		/// (51), so each slot must be named directly.
		/// </summary>
		public const int COORDS_Pick_box_rect_tally_07    = 35;
		public const int COORDS_Pick_box_rect_credits_09 = 36;
		public const int COORDS_Pick_box_rect_tally_09 = 37;
		public const int COORDS_Pick_box_rect_credits_08 = 38;
		public const int COORDS_Pick_box_rect_tally_08 = 39;
		public const int COORDS_Pick_box_rect_credits_07 = 40;
		public const int COORDS_Pick_box_rect_credits_06 = 41;
		public const int COORDS_Pick_box_rect_tally_06 = 42;
		public const int COORDS_Pick_box_rect_credits_05 = 43;
		public const int COORDS_Pick_box_rect_tally_05 = 44;
		public const int COORDS_Pick_box_rect_credits_04 = 45;
		public const int COORDS_Pick_box_rect_tally_04 = 46;
		public const int COORDS_Pick_box_rect_credits_03 = 47;
		public const int COORDS_Pick_box_rect_tally_03 = 48;
		public const int COORDS_Pick_box_rect_credits_02 = 49;
		public const int COORDS_Pick_box_rect_tally_02 = 50;
		public const int COORDS_Pick_box_rect_credits_01 = 51;
		public const int COORDS_Pick_box_rect_tally_01 = 52;
		public const int COORDS_Pick_box_rect_credits_00 = 53;
		public const int COORDS_Pick_box_rect_tally_00 = 54;
		public const int COORDS_Pick_WheelBonus_Tally = 55;
		public const int COORDS_Pick_WheelBonus_Credits = 56;
		public const int COORDS_Pick_TallyBonusBox_Tally = 57;
		public const int COORDS_Pick_TallyBox_Picks   = 58;
		public const int COORDS_Wheel_Press_to_start  = 59;
		public const int COORDS_Wheel_IDLE            = 60;
		/// <summary>
		/// COORDS_COUNT must stay one past the highest slot (60), or arrays sized by it lose their
		/// last entry.
		/// </summary>
		public const int COORDS_COUNT                 = 61;		
    }
}
