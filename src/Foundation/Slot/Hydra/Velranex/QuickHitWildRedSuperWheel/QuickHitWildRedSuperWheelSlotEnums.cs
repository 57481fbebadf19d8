/*
 * Holds only constants shared across the game: symbol IDs, reel set IDs, reel, row and wedge
 * counts, bonus IDs, presentation substates, screen coordinate slots, clip frame numbers and layer
 * indices. There is no logic, so correctness rests on the values staying in step with the code
 * that reads them. The reel set block must agree with the math model, which registers Main, Free
 * and 81 wild free keys at positions 0, 1 and 2 to 82. Each layer block must agree with the clip
 * named in its constants.
 */
using UnityEngine;
using RENNOTIA.Foundation.ProbabilityTables.Legacy; 

// Enums & Consts
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitWildRedSuperWheel
{
	public class QuickHitWildRedSuperWheelSlotEnums {

		// SYMBOLS
		public const int  SYMBOL_A_WILD                         = 0;
		/// <summary>
		/// Symbol IDs run from 0 to 10 with no gaps, so SYMBOL_COUNT, 11, is one past the last ID,
		/// SYMBOL_BONUS_WILD.
		/// </summary>
		public const int  SYMBOL_B_777                          = 1;
    	public const int  SYMBOL_C_77                        	= 2;
    	public const int  SYMBOL_D_7                           	= 3;
    	public const int  SYMBOL_E_5_BAR                        = 4;
    	public const int  SYMBOL_F_BAR                       	= 5;
    	public const int  SYMBOL_G_BELLS                       	= 6;
    	public const int  SYMBOL_H_CHERRIES                    	= 7;
    	public const int  SYMBOL_J_QUICK_HIT                    = 8; // Changed J and I symbol locations because of issues with Quick Hit only payouts from adjacent I symbols.
    	public const int  SYMBOL_I_BONUS                        = 9;
    	public const int  SYMBOL_BONUS_WILD          			= 10;
    	/// <summary>
    	/// A new symbol would take ID 11, and this count would rise to match.
    	/// </summary>
    	public const int  SYMBOL_COUNT               			= 11;
    	public const int  SYMBOL_COUNT_FOR_FREE_SPINS			= 9;
		
		public const float FS_INNER_WHEEL_SPIN_DURATION_FOR_MULTIPLIER = 2800f;
		public const float DELAY_TO_PLAY_FG_WAIT_LOOP_SAMPLE	= 3800f;
		public const float OUTER_WHEEL_POINTER_BLINK_DURATION	= 30f;
		public const float INNER_WHEEL_POINTER_BLINK_DURATION	= 20f;
		
		// REEL SETS
		public const int REEL_SET_MAIN							= 0;
		/// <summary>
		/// Reel set IDs: 0 is main, 1 is the X free games, then 81 wild free sets numbered 2 to 82.
		/// </summary>
		public const int REEL_SET_X_FREE						= 1;
		public const int REEL_SET_WILD_FREE_0					= 2;
		/// <summary>
		/// Each wild set is REEL_SET_WILD_FREE_0 plus an offset. The reel set spins using its own
		/// ID plus WildsAdded, so a set with ID 2 and WildsAdded 5 reads reel stops for ID 7, which
		/// is REEL_SET_WILD_FREE_5.
		/// </summary>
		public const int REEL_SET_WILD_FREE_1					= REEL_SET_WILD_FREE_0 + 1;
		public const int REEL_SET_WILD_FREE_2					= REEL_SET_WILD_FREE_0 + 2;
		public const int REEL_SET_WILD_FREE_3					= REEL_SET_WILD_FREE_0 + 3;
		public const int REEL_SET_WILD_FREE_4					= REEL_SET_WILD_FREE_0 + 4;
		public const int REEL_SET_WILD_FREE_5					= REEL_SET_WILD_FREE_0 + 5;
		public const int REEL_SET_WILD_FREE_6					= REEL_SET_WILD_FREE_0 + 6;
		public const int REEL_SET_WILD_FREE_7					= REEL_SET_WILD_FREE_0 + 7;
		public const int REEL_SET_WILD_FREE_8					= REEL_SET_WILD_FREE_0 + 8;
		public const int REEL_SET_WILD_FREE_9					= REEL_SET_WILD_FREE_0 + 9;
		public const int REEL_SET_WILD_FREE_10					= REEL_SET_WILD_FREE_0 + 10;
		public const int REEL_SET_WILD_FREE_11					= REEL_SET_WILD_FREE_0 + 11;
		public const int REEL_SET_WILD_FREE_12					= REEL_SET_WILD_FREE_0 + 12;
		public const int REEL_SET_WILD_FREE_13					= REEL_SET_WILD_FREE_0 + 13;
		public const int REEL_SET_WILD_FREE_14					= REEL_SET_WILD_FREE_0 + 14;
		public const int REEL_SET_WILD_FREE_15					= REEL_SET_WILD_FREE_0 + 15;
		public const int REEL_SET_WILD_FREE_16					= REEL_SET_WILD_FREE_0 + 16;
		public const int REEL_SET_WILD_FREE_17					= REEL_SET_WILD_FREE_0 + 17;
		public const int REEL_SET_WILD_FREE_18					= REEL_SET_WILD_FREE_0 + 18;
		public const int REEL_SET_WILD_FREE_19					= REEL_SET_WILD_FREE_0 + 19;
		public const int REEL_SET_WILD_FREE_20					= REEL_SET_WILD_FREE_0 + 20;
		public const int REEL_SET_WILD_FREE_21					= REEL_SET_WILD_FREE_0 + 21;
		public const int REEL_SET_WILD_FREE_22					= REEL_SET_WILD_FREE_0 + 22;
		public const int REEL_SET_WILD_FREE_23					= REEL_SET_WILD_FREE_0 + 23;
		public const int REEL_SET_WILD_FREE_24					= REEL_SET_WILD_FREE_0 + 24;
		public const int REEL_SET_WILD_FREE_25					= REEL_SET_WILD_FREE_0 + 25;
		public const int REEL_SET_WILD_FREE_26					= REEL_SET_WILD_FREE_0 + 26;
		public const int REEL_SET_WILD_FREE_27					= REEL_SET_WILD_FREE_0 + 27;
		public const int REEL_SET_WILD_FREE_28					= REEL_SET_WILD_FREE_0 + 28;
		public const int REEL_SET_WILD_FREE_29					= REEL_SET_WILD_FREE_0 + 29;
		public const int REEL_SET_WILD_FREE_30					= REEL_SET_WILD_FREE_0 + 30;
		public const int REEL_SET_WILD_FREE_31					= REEL_SET_WILD_FREE_0 + 31;
		public const int REEL_SET_WILD_FREE_32					= REEL_SET_WILD_FREE_0 + 32;
		public const int REEL_SET_WILD_FREE_33					= REEL_SET_WILD_FREE_0 + 33;
		public const int REEL_SET_WILD_FREE_34					= REEL_SET_WILD_FREE_0 + 34;
		public const int REEL_SET_WILD_FREE_35					= REEL_SET_WILD_FREE_0 + 35;
		public const int REEL_SET_WILD_FREE_36					= REEL_SET_WILD_FREE_0 + 36;
		public const int REEL_SET_WILD_FREE_37					= REEL_SET_WILD_FREE_0 + 37;
		public const int REEL_SET_WILD_FREE_38					= REEL_SET_WILD_FREE_0 + 38;
		public const int REEL_SET_WILD_FREE_39					= REEL_SET_WILD_FREE_0 + 39;
		public const int REEL_SET_WILD_FREE_40					= REEL_SET_WILD_FREE_0 + 40;
		public const int REEL_SET_WILD_FREE_41					= REEL_SET_WILD_FREE_0 + 41;
		public const int REEL_SET_WILD_FREE_42					= REEL_SET_WILD_FREE_0 + 42;
		public const int REEL_SET_WILD_FREE_43					= REEL_SET_WILD_FREE_0 + 43;
		public const int REEL_SET_WILD_FREE_44					= REEL_SET_WILD_FREE_0 + 44;
		public const int REEL_SET_WILD_FREE_45					= REEL_SET_WILD_FREE_0 + 45;
		public const int REEL_SET_WILD_FREE_46					= REEL_SET_WILD_FREE_0 + 46;
		public const int REEL_SET_WILD_FREE_47					= REEL_SET_WILD_FREE_0 + 47;
		public const int REEL_SET_WILD_FREE_48					= REEL_SET_WILD_FREE_0 + 48;
		public const int REEL_SET_WILD_FREE_49					= REEL_SET_WILD_FREE_0 + 49;
		public const int REEL_SET_WILD_FREE_50					= REEL_SET_WILD_FREE_0 + 50;
		public const int REEL_SET_WILD_FREE_51					= REEL_SET_WILD_FREE_0 + 51;
		public const int REEL_SET_WILD_FREE_52					= REEL_SET_WILD_FREE_0 + 52;
		public const int REEL_SET_WILD_FREE_53					= REEL_SET_WILD_FREE_0 + 53;
		public const int REEL_SET_WILD_FREE_54					= REEL_SET_WILD_FREE_0 + 54;
		public const int REEL_SET_WILD_FREE_55					= REEL_SET_WILD_FREE_0 + 55;
		public const int REEL_SET_WILD_FREE_56					= REEL_SET_WILD_FREE_0 + 56;
		public const int REEL_SET_WILD_FREE_57					= REEL_SET_WILD_FREE_0 + 57;
		public const int REEL_SET_WILD_FREE_58					= REEL_SET_WILD_FREE_0 + 58;
		public const int REEL_SET_WILD_FREE_59					= REEL_SET_WILD_FREE_0 + 59;
		public const int REEL_SET_WILD_FREE_60					= REEL_SET_WILD_FREE_0 + 60;
		public const int REEL_SET_WILD_FREE_61					= REEL_SET_WILD_FREE_0 + 61;
		public const int REEL_SET_WILD_FREE_62					= REEL_SET_WILD_FREE_0 + 62;
		public const int REEL_SET_WILD_FREE_63					= REEL_SET_WILD_FREE_0 + 63;
		public const int REEL_SET_WILD_FREE_64					= REEL_SET_WILD_FREE_0 + 64;
		public const int REEL_SET_WILD_FREE_65					= REEL_SET_WILD_FREE_0 + 65;
		public const int REEL_SET_WILD_FREE_66					= REEL_SET_WILD_FREE_0 + 66;
		public const int REEL_SET_WILD_FREE_67					= REEL_SET_WILD_FREE_0 + 67;
		public const int REEL_SET_WILD_FREE_68					= REEL_SET_WILD_FREE_0 + 68;
		public const int REEL_SET_WILD_FREE_69					= REEL_SET_WILD_FREE_0 + 69;
		public const int REEL_SET_WILD_FREE_70					= REEL_SET_WILD_FREE_0 + 70;
		public const int REEL_SET_WILD_FREE_71					= REEL_SET_WILD_FREE_0 + 71;
		public const int REEL_SET_WILD_FREE_72					= REEL_SET_WILD_FREE_0 + 72;
		public const int REEL_SET_WILD_FREE_73					= REEL_SET_WILD_FREE_0 + 73;
		public const int REEL_SET_WILD_FREE_74					= REEL_SET_WILD_FREE_0 + 74;
		public const int REEL_SET_WILD_FREE_75					= REEL_SET_WILD_FREE_0 + 75;
		public const int REEL_SET_WILD_FREE_76					= REEL_SET_WILD_FREE_0 + 76;
		public const int REEL_SET_WILD_FREE_77					= REEL_SET_WILD_FREE_0 + 77;
		public const int REEL_SET_WILD_FREE_78					= REEL_SET_WILD_FREE_0 + 78;
		public const int REEL_SET_WILD_FREE_79					= REEL_SET_WILD_FREE_0 + 79;
		public const int REEL_SET_WILD_FREE_80					= REEL_SET_WILD_FREE_0 + 80;
		/// <summary>
		/// 2 + 81 gives 83 sets in total; the wild free count works back to 83 − 2 = 81, which must
		/// match iNumberOfWildFreeReels in the math model.
		/// </summary>
		public const int REEL_SET_COUNT							= REEL_SET_WILD_FREE_0 + 81;
		public const int REEL_SET_WILD_FREE_COUNT				= REEL_SET_COUNT - REEL_SET_WILD_FREE_0;
		
    	/// <summary>
    	/// The math model divides the wilds-added value by a literal 5 to get wilds per reel, the
    	/// same number as this reel count.
    	/// </summary>
    	public const int NUM_OF_REELS                   		= 5;
    	public const int NUM_OF_ROWS                    		= 3;
    	public const int NUM_OF_BANGUPS                 		= 9;
    	public const int NUM_OF_WHEEL_WEDGES			  		= 10;
    	public const int NUMBER_OF_INFO_TEXTS_BASE_GAME			= 5;
    	public const int MULTIPLIER_FOR_BIG_WIN_AMOUNTS			= 50; 
    	
    	// BONUS IDS
    	public const int FREE_SPINS_BONUS_ID					= 1;
    	/// <summary>
    	/// Bonus IDs run from 1 to 9 with no repeats, starting with FREE_SPINS_BONUS_ID at 1; a new
    	/// bonus would take 10.
    	/// </summary>
    	public const int FOAK_BONUS_ID							= 2; 	
    	public const int BIG_WIN_CELEBRATION_BONUS_ID			= 3;
    	public const int QUICK_HIT_BONUS_ID						= 4;
    	public const int SUPER_WHEEL_BONUS_ID					= 5;
    	public const int X_FREE_GAME_BONUS_ID					= 6;
    	public const int WILD_FREE_GAME_BONUS_ID				= 7;
    	public const int X_PAYS_BONUS_ID						= 8;
    	public const int TALLY_BONUS_ID							= 9;
    	
    	// SUBSTATES WheelPhantomBonusPresentation
    	public const int SUBSTATE_WHEELS_BONUS_NOT_ACTIVE		= -1;
		/// <summary>
		/// Wheel substates follow the presentation in order: −1 is inactive, then 0 to 5 go from
		/// waiting for input, through the outer spin and landing and the inner spin and landing, to
		/// finished.
		/// </summary>
		public const int SUBSTATE_WHEELS_WAITING_FOR_INPUT		= 0;
		public const int SUBSTATE_OUTER_WHEEL_SPINNING			= 1;
		public const int SUBSTATE_OUTER_WHEEL_LANDED			= 2;
		public const int SUBSTATE_INNER_WHEEL_SPINNING			= 3;
		public const int SUBSTATE_INNER_WHEEL_LANDED			= 4;
		public const int SUBSTATE_WHEELS_BONUS_FINISHED			= 5;
		
		// SUBSTATES WildRedPhantomBonusPresetation
		public const int SUBSTATE_XFREE_WAITING_FOR_INPUT		= 7;
		public const int SUBSTATE_XFREE_WAITING_FOR_CONTINUE	= 8;
		public const int SUBSTATE_WILDFREE_WAITING_FOR_CONTINUE	= 0; 
		public const int SUBSTATE_WILDFREE_WAITING_FOR_INPUT	= 1;

		// COORDS
		public const int COORDS_BackgroundRect					= 0;
		/// <summary>
		/// Coordinate slots run from 0 to 19, and COORDS_COUNT, 20, is one past the last. Reels are
		/// listed from 5 down to 1, so Reel1 is 7 and Reel5 is 3.
		/// </summary>
		public const int COORDS_ReelPlateRect					= 1;
		public const int COORDS_HelpScreenRect					= 2;
		public const int COORDS_Reel5							= 3;
		public const int COORDS_Reel4							= 4;
		public const int COORDS_Reel3							= 5;
		public const int COORDS_Reel2							= 6;
		public const int COORDS_Reel1							= 7;
		/// <summary>
		/// Each hacked slot is its reel's slot plus 5; for example, Reel1 at 7 becomes Reel1Hacked
		/// at 12, and Reel5 at 3 becomes 8.
		/// </summary>
		public const int COORDS_Reel5Hacked						= 8;
		public const int COORDS_Reel4Hacked						= 9;
		public const int COORDS_Reel3Hacked						= 10;
		public const int COORDS_Reel2Hacked						= 11;
		public const int COORDS_Reel1Hacked						= 12;
		public const int COORDS_SymbolRect						= 13;
		public const int COORDS_WheelRect						= 14;
		public const int COORDS_WinstackRect					= 15;
		public const int COORDS_CongratsRect					= 16;
		public const int COORDS_CongratsTally					= 17;
		public const int COORDS_QHJackpotTallyRect				= 18;
		public const int COORDS_WFGTallyRect					= 19;
		public const int COORDS_COUNT							= 20;
		
		// CEL CLIP FRAMES
		public const int PRESS_TO_SPIN_SUPER_WHEEL_LASTFRAME		= 149;
		public const int PRESS_TO_SPIN_SUPER_WHEEL_LOOPSTARTFRAME	= 105;

		/// <summary>
		/// Both continue prompts share loop start 61 but end at different frames, 129 for XFG and
		/// 119 for WFG, so each keeps its own last-frame value.
		/// </summary>
		public const int PRESS_TO_CONTINUE_XFG_LASTFRAME			= 129;
		public const int PRESS_TO_CONTINUE_XFG_LOOPSTARTFRAME		= 61;
		public const int PRESS_TO_CONTINUE_WFG_LASTFRAME			= 119;
		public const int PRESS_TO_CONTINUE_WFG_LOOPSTARTFRAME		= 61;
		
		// LAYERS CEL        		
		public const int LAYERS_CEL_5ofaKind_FG_Attach2 	= 0x1;
		/// <summary>
		/// Layer constants are grouped by clip name; equal values in different groups, such as 0x1
		/// for 5ofaKind and for BigWin, belong to different clips.
		/// </summary>
		public const int LAYERS_CEL_5ofaKind_FG_Attach 		= 0x8;
		
		public const int LAYERS_CEL_BigWin_FG_Attach 		= 0x1;
        
        public const int LAYERS_CEL_QuickHit_Jackpot_FG_Attach2 = 0x0;
        /// <summary>
        /// The jackpot layers are not in name order: Attach2 is 0x0, Attach is 0x3 and Attach3 is
        /// 0x4.
        /// </summary>
        public const int LAYERS_CEL_QuickHit_Jackpot_FG_Attach  = 0x3;
        public const int LAYERS_CEL_QuickHit_Jackpot_FG_Attach3 = 0x4;

		public const int LAYERS_CEL_WildRed_5_FG_Attach 	= 0x0;
		public const int LAYERS_CEL_WildRed_5_FG_Attach2 	= 0x1;
		
		public const int LAYERS_SYM_QuickHit_SYM_Attach		= 0x0;

		public const int LAYERS_CEL_Congrats_FG_Attach3		= 0x0;	

 		
		// LAYERS_BKG_ReelScreen
 		public const int LAYERS_BKG_ReelScreen_BKG_B	= 0x0;
		/// <summary>
		/// The plain ReelScreen backgrounds take 0x0 to 0x7 out of letter order, with B at 0x0 and
		/// A at 0x5; the reel backs start at 0xA.
		/// </summary>
		public const int LAYERS_BKG_ReelScreen_BKG_C	= 0x1;
		public const int LAYERS_BKG_ReelScreen_BKG_E	= 0x2;
		public const int LAYERS_BKG_ReelScreen_BKG_G	= 0x3;
		public const int LAYERS_BKG_ReelScreen_BKG_H	= 0x4;
		public const int LAYERS_BKG_ReelScreen_BKG_A	= 0x5;
		public const int LAYERS_BKG_ReelScreen_BKG_D	= 0x6;
		public const int LAYERS_BKG_ReelScreen_BKG_F	= 0x7;
		/// <summary>
		/// There are three reel back colours per reel. Reel n blue is 0xA + 3n, purple is one more
		/// and red two more; for example, reel 4 blue is 0xA + 12 = 0x16 and reel 4 red is 0x18.
		/// </summary>
		public const int LAYERS_BKG_ReelScreen_BKG_ReelBack_Blue_0 = 0xA;  
		public const int LAYERS_BKG_ReelScreen_BKG_ReelBack_Purple_0 = 0xB;
		public const int LAYERS_BKG_ReelScreen_BKG_ReelBack_Red_0 = 0xC;
		public const int LAYERS_BKG_ReelScreen_BKG_ReelBack_Blue_1 = 0xD;
		public const int LAYERS_BKG_ReelScreen_BKG_ReelBack_Purple_1 = 0xE;
		public const int LAYERS_BKG_ReelScreen_BKG_ReelBack_Red_1 = 0xF;
		public const int LAYERS_BKG_ReelScreen_BKG_ReelBack_Blue_2 = 0x10;  
		public const int LAYERS_BKG_ReelScreen_BKG_ReelBack_Purple_2 = 0x11;
		public const int LAYERS_BKG_ReelScreen_BKG_ReelBack_Red_2 = 0x12;
		public const int LAYERS_BKG_ReelScreen_BKG_ReelBack_Blue_3 = 0x13;
		public const int LAYERS_BKG_ReelScreen_BKG_ReelBack_Purple_3 = 0x14;
		public const int LAYERS_BKG_ReelScreen_BKG_ReelBack_Red_3 = 0x15;
		public const int LAYERS_BKG_ReelScreen_BKG_ReelBack_Blue_4 = 0x16;  
		public const int LAYERS_BKG_ReelScreen_BKG_ReelBack_Purple_4 = 0x17;
		public const int LAYERS_BKG_ReelScreen_BKG_ReelBack_Red_4 = 0x18;
		
		// LAYERS_FG_WheelFrame_Pointer
		public const int LAYERS_FG_WheelFrame_Pointer_Wheel_Frame_Pointer2Highlight = 0x1;  // SuperWheel outer wheel pointer
		public const int LAYERS_FG_WheelFrame_Pointer_Wheel_Frame_Pointer1Highlight = 0x2;  // SuperWheel inner wheel pointer
		
		// LAYERS_INFOTXT_FGX
     	public const int LAYERS_INFOTXT_FGX_Numbers_INFOTXT_2X				= 0x0;
     	/// <summary>
     	/// Two layers per multiplier: 2X at 0x0 and 0x1, 3X at 0x2 and 0x3, and 5X at 0x4 and 0x5.
     	/// </summary>
     	public const int LAYERS_INFOTXT_FGX_Numbers1_INFOTXT_2X				= 0x1;
     	public const int LAYERS_INFOTXT_FGX_Numbers_INFOTXT_3X				= 0x2;
     	public const int LAYERS_INFOTXT_FGX_Numbers1_INFOTXT_3X				= 0x3;
     	public const int LAYERS_INFOTXT_FGX_Numbers_INFOTXT_5X				= 0x4;
     	public const int LAYERS_INFOTXT_FGX_Numbers1_INFOTXT_5X				= 0x5;

     	public const int LAYERS_INFOTXT_SW_BonusAwarded_FG_Attach			= 0x0;

		// LAYERS_CEL_AllPays_FG_Attach		
		public const int LAYERS_INFOTXT_AllPays_FG_Attach					= 0X0;  	
     	/// <summary>
     	/// AllPays text layers come in pairs starting at 0x3, with the multiplier falling: 25X is
     	/// at 0x3 and 0x4, down to 3X at 0x11 and 0x12. The 0X0 above is the same hexadecimal zero
     	/// as 0x0.
     	/// </summary>
     	public const int LAYERS_INFOTXT_AllPays_INFOTXT_25X				  	= 0x3;
     	public const int LAYERS_INFOTXT_AllPays_INFOTXT2_25X				= 0x4;
     	public const int LAYERS_INFOTXT_AllPays_INFOTXT_15X				  	= 0x5;
     	public const int LAYERS_INFOTXT_AllPays_INFOTXT2_15X				= 0x6;
     	public const int LAYERS_INFOTXT_AllPays_INFOTXT_12X				  	= 0x7;
     	public const int LAYERS_INFOTXT_AllPays_INFOTXT2_12X				= 0x8;
     	public const int LAYERS_INFOTXT_AllPays_INFOTXT_10X				  	= 0x9;
     	public const int LAYERS_INFOTXT_AllPays_INFOTXT2_10X				= 0xA;
     	public const int LAYERS_INFOTXT_AllPays_INFOTXT_7X					= 0xB;
     	public const int LAYERS_INFOTXT_AllPays_INFOTXT2_7X				  	= 0xC;
     	public const int LAYERS_INFOTXT_AllPays_INFOTXT_5X					= 0xD;
     	public const int LAYERS_INFOTXT_AllPays_INFOTXT2_5X				  	= 0xE;
     	public const int LAYERS_INFOTXT_AllPays_INFOTXT_4X					= 0xF;
     	public const int LAYERS_INFOTXT_AllPays_INFOTXT2_4X				  	= 0x10;
     	public const int LAYERS_INFOTXT_AllPays_INFOTXT_3X					= 0x11;
     	public const int LAYERS_INFOTXT_AllPays_INFOTXT2_3X					= 0x12;

		// LAYERS_INFOTXT_QuickHit		
     	public const int LAYERS_INFOTXT_QuickHit_INFOTXT_9  				= 0x3;
     	/// <summary>
     	/// QuickHit text layers come in pairs starting at 0x3, with the count falling from 9: count
     	/// n uses 0x3 + 2(9 − n) and the next index, so 5 gives 0xB and 0xC.
     	/// </summary>
     	public const int LAYERS_INFOTXT_QuickHit_INFOTXT1_9 				= 0x4;
     	public const int LAYERS_INFOTXT_QuickHit_INFOTXT_8  				= 0x5;
     	public const int LAYERS_INFOTXT_QuickHit_INFOTXT1_8 				= 0x6;
     	public const int LAYERS_INFOTXT_QuickHit_INFOTXT_7  				= 0x7;
     	public const int LAYERS_INFOTXT_QuickHit_INFOTXT1_7 				= 0x8;
     	public const int LAYERS_INFOTXT_QuickHit_INFOTXT_6  				= 0x9;
     	public const int LAYERS_INFOTXT_QuickHit_INFOTXT1_6 				= 0xA;
     	public const int LAYERS_INFOTXT_QuickHit_INFOTXT_5  				= 0xB;
     	public const int LAYERS_INFOTXT_QuickHit_INFOTXT1_5 				= 0xC;

		// LAYERS_CEL_Weapons_QuickHit
		public const int LAYERS_BKG_ReelScreen_BKG_Winstack = 0x8;
		public const int LAYERS_BKG_ReelScreen_BKG_Winstack1 = 0x9;
	}
}
