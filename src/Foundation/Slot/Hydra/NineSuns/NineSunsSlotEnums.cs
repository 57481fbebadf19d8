/*
 * Integer constants shared by the Nine Suns classes: reel set ids, grid size, symbol ids, prize
 * record layout and types, bonus counts, state ids, and indexes for layers, coordinates and
 * transitions. Other classes use these values directly as array positions, dictionary keys and
 * comparison values. NineSunsMathModel, for example, reads pick fields 0 and 1 and compares reel
 * set and symbol ids against them. Several groups reuse the same numbers, so a value only means
 * something within its own group.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.NineSuns
{
	public class NineSunsSlotEnums
	{
		#region Reel Sets

		public const int REEL_SET_MAIN = 0;
		/// <summary>
		/// NineSunsMathModel applies its free-spin wild substitution only when the reel set id
		/// equals this value.
		/// </summary>
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_COUNT = 2;

		#endregion

		#region Grid Props

		/// <summary>
		/// NineSunsMathModel uses this to limit wild substitution to the reels between the first
		/// and last, reels 1 to 3.
		/// </summary>
		public const int NUM_OF_REELS = 5;
		public const int NUM_OF_ROWS = 3;
		public const int MIDDLE_ROWS = 2;
		public const int NUM_OF_INFO_TEXT = 4;

		public const int MAX_SYMBOLS_IN_ONE_CYCLE = 5;// Underneath visible row stop + Visible rows + Hidden rows ahead

		#endregion

		#region Symbols

		/// <summary>
		/// Ids 0 to 7 are regular symbols. A, C and E (0, 2, 4) also serve as clump keys in the
		/// math model's wild map.
		/// </summary>
		public const int SYMBOL_A = 0;	
		public const int SYMBOL_B = 1;	
		public const int SYMBOL_C = 2;	
		public const int SYMBOL_D = 3;	
		public const int SYMBOL_E = 4;	
		public const int SYMBOL_F = 5;
		public const int SYMBOL_G = 6;
		public const int SYMBOL_H = 7;	
		public const int SYMBOL_BONUS = 8; 
		/// <summary>
		/// Wild forms of A, C and E; the math model maps 0, 2 and 4 to 9, 10 and 11.
		/// </summary>
		public const int SYMBOL_WILD_A = 9;
		public const int SYMBOL_WILD_C = 10;
		public const int SYMBOL_WILD_E = 11;
		/// <summary>
		/// One past the highest symbol id, so 12 symbols in all.
		/// </summary>
		public const int SYMBOL_COUNT = 12;

		#endregion

		#region Prizes

		/// <summary>
		/// Positions inside one pick entry: [value, type].
		/// </summary>
		public const int PRIZE_VALUE = 0;
		public const int PRIZE_TYPE = 1;

		/// <summary>
		/// An FS_PRIZE value is added to the free-spin count. Any other type, such as WILD_PRIZE,
		/// has its value read as the symbol to turn wild.
		/// </summary>
		public const int FS_PRIZE = 0;
		public const int WILD_PRIZE = 1;

		#endregion

		#region Bonus

		public const int NUMBER_OF_BONUS_TRIGGER_SAMPLES = 5;
		/// <summary>
		/// Ten suns, matching the ten PickemSym coordinate slots; three chances, matching the three
		/// top arrow slots.
		/// </summary>
		public const int NUMBER_OF_SUNS = 10;
		public const int NUMBER_OF_CHANCES = 3;		
		public const int NUMBER_OF_PICK_TYPE = 6;	

		#endregion

		#region SubState

		/// <summary>
		/// Bonus states use 100 to 110, apart from the pick'em sub-states that start at 0.
		/// </summary>
		public const int BONUS_DUMMY_PAY_LINE 				= 100;		
		public const int BONUS_PICKEM_TRANSIN 				= 101;		
		public const int BONUS_PICKEM 						= 102; 		
		public const int BONUS_PICKEM_TRANSOUT 				= 103;		
		public const int BONUS_FREE_SPIN_TOUCH_TO_START_BONUS = 104; 	
		public const int BONUS_FREE_SPIN_START 				= 105;		
		public const int BONUS_FREE_SPIN_TALLY_SCREEN 		= 106;
		public const int BONUS_FREE_SPIN_TRANSOUT 			= 107;	
		public const int BONUS_FIVE_OF_A_KIND 				= 108;		
		public const int BONUS_FREE_SPINS 					= 109;
		public const int BONUS_RETRIGGER 					= 110;

		/// <summary>
		/// Equals BONUS_PICKEM (102), so the two cannot be told apart by value.
		/// </summary>
		public const int SUBSTATE_PICKEM_NINE_SUNS_INTRO_BANNER = 102;

		/// <summary>
		/// Steps within the pick'em, numbered 0 to 5 separately from the bonus states.
		/// </summary>
		public const int SUBSTATE_PICKEM_WAIT_FOR_SELCTION    = 0;       
		public const int SUBSTATE_PICKEM_SELECTION 			  = 1;       
		public const int SUBSTATE_PICKEM_REEXPLODE 			  = 2;       
		public const int SUBSTATE_PICKEM_TALLY_MISSION_ACCOMPNISHED = 3;     
		public const int SUBSTATE_PICKEM_REVEAL_UNPICKED_SUNS = 4;
		public const int SUBSTATE_PICKEM_REWARD 			  = 5;    


		/// <summary>
		/// Shares the value 1 with SUBSTATE_PICKEM_SELECTION; it only has meaning inside the
		/// five-of-a-kind state.
		/// </summary>
		public const int SUBSTATE_FIVEOFAKIND_SHOWN       = 1;       
		#endregion

		#region Drawable Layer

		/// <summary>
		/// Anticipation layers run 0 to 11 with a count of 12. The trigger layers 16 and 17 and the
		/// pick'em and wild layers below reuse or skip numbers, so each belongs to its own layer
		/// set.
		/// </summary>
		public const int LAYERS_Anticipation_BGFS_Anticipation_05_0 = 0;
		public const int LAYERS_Anticipation_BGFS_Anticipation_04_1 = 1;
		public const int LAYERS_Anticipation_BGFS_Anticipation_04_2 = 2;
		public const int LAYERS_Anticipation_BGFS_Anticipation_02_3 = 3;
		public const int LAYERS_Anticipation_BGFS_Anticipation_02_4 = 4;
		public const int LAYERS_Anticipation_BGFS_Anticipation_02_5 = 5;
		public const int LAYERS_Anticipation_BGFS_Anticipation_02_6 = 6;
		public const int LAYERS_Anticipation_BGFS_Anticipation_01_7 = 7;
		public const int LAYERS_Anticipation_BGFS_Anticipation_03_8 = 8;
		public const int LAYERS_Anticipation_BGFS_Anticipation_03_9 = 9;
		public const int LAYERS_Anticipation_BGFS_ATTACH_Anticipation_10 = 10;
		public const int LAYERS_Anticipation_BGFS_ATTACH_Anticipation_2_11 = 11;
		public const int LAYERS_Anticipation_BGFS_COUNT = 12;
		public const int LAYERS_9suns_symbol_Trigger_Attach_9suns_Sym_Smoke_16 = 16;
		public const int LAYERS_9suns_symbol_Trigger_Attach_9suns_Sym_17 = 17;

		public const int LAYERS_Pickem_Sun_Shoot_Attach_RoundParticle_5 = 5;
		public const int LAYERS_Pickem_Sun_Shoot_Attach_DownParticle_6 = 6;
		public const int LAYERS_ArrowTransition_Pickem_Transition_Attach_DownParticle_20 = 20;
		public const int LAYERS_Pickem_Credits_WonBanner_ATTACH_PickemWonBannerEFX_15 = 15;
		public const int LAYERS_Wild_Sym_SymE_Bow_Trigger_Attach_Wild_sparkle_7 = 7;
		public const int LAYERS_Wild_Sym_SymE_Bow_Trigger_Attach_Wild_Blast_8 = 8;
		public const int LAYERS_Pickem_Sun_ZoomingAnim_RECT_ZoomingAnim_0 = 0;		

		#endregion

		#region Drawable Coords
		/// <summary>
		/// Indexes 0 to 43 into the coordinate table, with COORDS_COUNT as its size. PickemSym runs
		/// from 10 down to 1 in ascending index order, with Tally_CreditFont placed at 18 among
		/// them.
		/// </summary>
		public const int COORDS_BG_Bkg = 0;
		public const int COORDS_Help_page = 1;
		public const int COORDS_Blackgradient = 2;

		public const int COORDS_ReelSet_01 = 3;
		public const int COORDS_ReelSet_02 = 4;
		public const int COORDS_ReelSet_03 = 5;
		public const int COORDS_ReelSet_04 = 6;
		public const int COORDS_ReelSet_05 = 7;

		public const int COORDS_Sym_Rect1 = 8;
		public const int COORDS_Sym_Rect2 = 9;
		public const int COORDS_Sym_Rect3 = 10;

		public const int COORDS_Infotext = 11;
		public const int COORDS_9suns_logo = 12;
		public const int COORDS_Pickem_Archer_Man = 13;

		public const int COORDS_PickemSym_10 = 14;
		public const int COORDS_PickemSym_9 = 15;
		public const int COORDS_PickemSym_8 = 16;
		public const int COORDS_PickemSym_7 = 17;
		public const int COORDS_Tally_CreditFont = 18;
		public const int COORDS_PickemSym_6 = 19;
		public const int COORDS_PickemSym_5 = 20;
		public const int COORDS_PickemSym_4 = 21;
		public const int COORDS_PickemSym_3 = 22;
		public const int COORDS_PickemSym_2 = 23;
		public const int COORDS_PickemSym_1 = 24;
		public const int COORDS_Pickem_TopArrow_3 = 25;
		public const int COORDS_Pickem_TopArrow_2 = 26;
		public const int COORDS_Pickem_TopArrow_1 = 27;
		public const int COORDS_Logo_Rect = 28;
		public const int COORDS_BigWinText = 29;

		public const int COORDS_FS_AwardedName_Texture = 30;
		public const int COORDS_WildSymbolName_Texture = 31;
		public const int COORDS_Pickem_Wild_3 = 32;
		public const int COORDS_Pickem_Wild_2 = 33;
		public const int COORDS_Pickem_Wild_1 = 34;
		public const int COORDS_Pickem_Wild_Even2 = 35;
		public const int COORDS_Pickem_Wild_Even1 = 36;
		public const int COORDS_FS_Awarded_Font = 37;
		public const int COORDS_Mystry_Text = 38;
		public const int COORDS_CreditWon_tally = 39;
		public const int COORDS_ArrowsRemaining = 40;
		public const int COORDS_Bracket_Wild1 = 41;
		public const int COORDS_Bracket_Wild2 = 42;
		public const int COORDS_Bracket_Wild3 = 43;
		public const int COORDS_COUNT = 44;
		#endregion

		#region Transitions

		/// <summary>
		/// Transition ids start above COORDS_COUNT, so they never equal a coordinate index.
		/// </summary>
		public const int TRANSITION_TOP_TO_BOTTOM = 45;
		public const int TRANSITION_BOTTOM_TO_TOP = 46;
		public const int TRANSITION_LEFT_TO_RIGHT = 47;
		public const int TRANSITION_RIGHT_TO_LEFT = 48;	

		#endregion
	}
}
