/*
 * Integer constants for this game: reel set ids, symbol indices, jackpot levels, bonus states,
 * layout coordinate slots and animation layer numbers. Several groups are indices that other code
 * depends on. REEL_SET_* follows the order of reel probability keys in the math model. SYMBOL_*
 * values are compared with HydraSymbol.GetIndex() when winning lines are animated. Jackpot levels
 * 0 to 3 match the indices used to read the jackpot prize list. Changing a value or the order
 * within these groups changes behaviour elsewhere.
 */
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.GoldenPharaoh
{
    public class GoldenPharaohSlotEnums
    {
        ///
        /// Public Constant
        ///

        public const int NUM_MAIN_REELS = 5;

        /// <summary>
        /// Values 0 to 3 match the index GetJackpotWinAmount reads from the JackpotPrize list;
        /// NUM_OF_JACKPOT (4) is one past the last.
        /// </summary>
        public const int JACKPOT_LEVEL_ONE = 0;
        public const int JACKPOT_LEVEL_TWO = 1;
        public const int JACKPOT_LEVEL_THREE = 2;
        public const int JACKPOT_LEVEL_FOUR = 3;


        //*****************************
        // Golden Pharaoh has 4 Jackpots
        //*****************************
        public const int NUM_OF_JACKPOT = 4;
        
        //*********
        // Sound ID
        //*********
        public const int FREEGAMEBONUSSOUND = 3;

        /// <summary>
        /// Same order as the reel probability keys registered by the math model. Ids 2 to 6 take
        /// its GIG reel-stop path and all share multi-payout index 2. REEL_SET_COUNT (7) is one
        /// past the last id.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_GIG1 = 2;
        public const int REEL_SET_GIG2 = 3;
        public const int REEL_SET_GIG3 = 4;
        public const int REEL_SET_GIG4 = 5;
        public const int REEL_SET_GIG5 = 6;
        public const int REEL_SET_COUNT = 7;

        //*****************************************************************
        //  Normal In-Game Highlight for [Bonus Symbol] Trigger. 
        //*****************************************************************
        public const int NORAML_HELIGHTER_COUNT = 1;

        /// <summary>
        /// Reel positions inside a GIG set, 0 to 4, distinct from the GIG reel set ids 2 to 6. For
        /// example, GIG_REEL_3 is 2 while REEL_SET_GIG3 is 4.
        /// </summary>
        public const int GIG_REEL_1 = 0;
        public const int GIG_REEL_2 = 1;
        public const int GIG_REEL_3 = 2;
        public const int GIG_REEL_4 = 3;
        public const int GIG_REEL_5 = 4;
        public const int GIG_REEL_SET_COUNT = 5;

        /// <summary>
        /// The order matters for line animation: a paying symbol blinks only when its index is
        /// below SYMBOL_BONUS (14), so indices 0 to 13 can blink and wilds (0, 15) and bonus are
        /// skipped when the paying symbol is picked.
        /// </summary>
        public const int SYMBOL_WILD = 0;
        public const int SYMBOL_PHARAOH = 1;
        public const int SYMBOL_FALCON = 2;
        public const int SYMBOL_SNAKE = 3;
        public const int SYMBOL_ANUBIS = 4;
        public const int SYMBOL_HORUS = 5;

        public const int SYMBOL_LOTUS = 6;
        public const int SYMBOL_RING = 7;
        public const int SYMBOL_ANKH = 8;
        public const int SYMBOL_ACE = 9;
        public const int SYMBOL_KING = 10;
        public const int SYMBOL_QUEEN = 11;

        /// <summary>
        /// Pyramids are handled by count rather than by leading run: three or more of one kind
        /// anywhere on a line blink.
        /// </summary>
        public const int SYMBOL_BLUE_PYRAMIDS = 12;
        public const int SYMBOL_GOLD_PYRAMIDS = 13;
        public const int SYMBOL_BONUS = 14;

        /// <summary>
        /// These indices follow SYMBOL_BONUS, so none of them ever blinks as a paying symbol.
        /// SYMBOL_WILD_FS is treated like SYMBOL_WILD when a line is animated.
        /// </summary>
        public const int SYMBOL_WILD_FS = 15;
        public const int SYMBOL_WILD_MINI = 16;    
        public const int SYMBOL_GOLD = 17;    
        public const int SYMBOL_RUBY = 18;    
        public const int SYMBOL_SAPPHIRE = 19;    
        public const int SYMBOL_EMERALD = 20;    
        public const int SYMBOL_HAND = 21;    
        public const int SYMBOL_LEAF = 22;

        /// <summary>
        /// Each variant is its base symbol plus six. For example, SYMBOL_GOLD (17) pairs with
        /// SYMBOL_GOLD_W (23), and SYMBOL_LEAF (22) with SYMBOL_LEAF_W (28).
        /// </summary>
        public const int SYMBOL_GOLD_W = 23;    
        public const int SYMBOL_RUBY_W = 24;    
        public const int SYMBOL_SAPPHIRE_W = 25;    
        public const int SYMBOL_EMERALD_W = 26;    
        public const int SYMBOL_HAND_W = 27;    
        public const int SYMBOL_LEAF_W = 28;
        
        /// <summary>
        /// SYMBOL_COUNT (16) covers indices 0 to 15 and SYMBOL_TOTAL_COUNT (29) covers 0 to 28.
        /// GIG_SYM_COUNT (13) is the gap between them, since 16 + 13 = 29, matching indices 16 to
        /// 28.
        /// </summary>
        public const int SYMBOL_COUNT = 16;
        public const int SYMBOL_TOTAL_COUNT = 29;
        public const int GIG_SYM_COUNT = 13;
        /// <summary>
        /// The main window is 3 rows by 5 reels; NUM_OF_REELS agrees with NUM_MAIN_REELS.
        /// </summary>
        public const int NUM_OF_ROWS = 3;
        public const int NUM_OF_REELS = 5;
        
        public const int BANGUP_SOUND_COUNT		= 18;
        public const int REELSTOP_SOUND_COUNT	= 5; 
        /// <summary>
        /// The 50 main-game paylines. NUM_OF_PAYLINE further down is a separate value of 5.
        /// </summary>
        public const int NUMBER_OF_PAYLINES		= 50;
        
        // Bonus Type Enumerations
        public const int BONUS_FREE_SPINS = 0;
	    /// <summary>
	    /// Bonus state ids run from 0 (free spins) to 5 (in-game bonus), with no gaps.
	    /// </summary>
	    public const int BONUS_TRANS_IN = 1;
	    public const int BONUS_PRESS_TO_START = 2;
	    public const int BONUS_RETRIGGER = 3;
	    public const int BONUS_TRANS_OUT = 4;
		public const int BONUS_GIG = 5;

		/// <summary>
		/// Layout slots run from 0 to 42 with no gaps, and COORDS_COUNT (43) is one past the last.
		/// A new slot therefore needs the count raised by one to keep that rule.
		/// </summary>
		public const int COORDS_GameWindow							= 0;
		public const int COORDS_Reel1								= 1;
		public const int COORDS_Reel2								= 2;
		public const int COORDS_Reel3								= 3;
		public const int COORDS_Reel4								= 4;
		public const int COORDS_Reel5								= 5;
		public const int COORDS_Symbol								= 6;
		public const int COORDS_Emerald_JMBkg						= 7;
		public const int COORDS_Emerald_JMIcon						= 8;
		public const int COORDS_Sapphire_JMBkg						= 9;
		public const int COORDS_Sapphire_JMIcon						= 10;
		public const int COORDS_Ruby_JMBkg							= 11;
		public const int COORDS_Ruby_JMIcon							= 12;
		public const int COORDS_Gold_JMBkg							= 13;
		public const int COORDS_Gold_JMIcon							= 14;
		public const int COORDS_Emerald_JMFont_Rect					= 15;
		public const int COORDS_Sapphire_JMFont_Rect				= 16;
		public const int COORDS_Ruby_JMFont_Rect					= 17;
		public const int COORDS_Gold_JMFont_Rect					= 18;
		public const int COORDS_HelpPage_Rect						= 19;
		public const int COORDS_FS_Won_Message_Rect					= 20;
		public const int COORDS_FS_Remaining_box_Rect				= 21;
		public const int COORDS_FS_Remaining_Text_Rect				= 22;
		public const int COORDS_FS_Remaining_N1						= 23;
		public const int COORDS_FS_PressToStart_Rect				= 24;
		public const int COORDS_GIG_MiniReelFrame_Rect				= 25;
		public const int COORDS_GIG_Reel01							= 26;
		public const int COORDS_GIG_Reel02							= 27;
		public const int COORDS_GIG_Reel03							= 28;
		public const int COORDS_GIG_Symbol							= 29;
		public const int COORDS_GIG_MiniPayMeter					= 30;
		public const int COORDS_GIG_MiniJackpotMeter				= 31;
		public const int COORDS_GIG_MiniJackpotText					= 32;
		public const int COORDS_GIG_MiniJackpotSymbol_Rect			= 33;
		public const int COORDS_GIG_MiniReelPay_Font				= 34;
		public const int COORDS_MiniReel_Line_1to3					= 35;
		public const int COORDS_MiniReel_Line_4						= 36;
		public const int COORDS_MiniReel_Line_5						= 37;
		public const int COORDS_GIG_Paychart_1						= 38;
		public const int COORDS_GIG_Paychart_2						= 39;
		public const int COORDS_GIG_Paychart_3						= 40;
		public const int COORDS_GIG_Paychart_4						= 41;
		public const int COORDS_GIG_Paychart_5						= 42;
    	public const int COORDS_COUNT								= 43;

		/// <summary>
		/// For Symbol HYDRA Layers Setting
		/// </summary>
		public const int LAYERS_Symbol_Wild_NormalPay_Anim_ATTACH_BlackWildSym_EFX		= 9;
		/// <summary>
		/// In each layer name, the trailing number repeats the layer value, so renaming and
		/// renumbering must be done together.
		/// </summary>
		public const int LAYERS_Symbol_BonusTrigger_ATTACH_BonusSym_EFX_5				= 5;

		/// <summary>
		/// For FreeGame HYDRA Layers Setting
		/// </summary>
		public const int LAYERS_FreeGame_Trigger_Popup_ATTACH_FSWon_EFX_21				= 21;

		/// <summary>
		/// The normal-pay and mini-reel trigger animations both use layer 11.
		/// </summary>
		public const int LAYERS_Symbol_FS_GoldWild_NormalPay_Anim_ATTACH_GoldWildSym_EFX_11	= 11;
		public const int LAYERS_Symbol_FS_GoldWild_MiniReelTrigger_Anim_ATTACH_GoldWildSym_EFX_11	= 11;

    #region  For GIG HYDRA Layers Setting

        /// <summary>
        /// Eleven highlighter layers, numbered 10 to 20 in order.
        /// </summary>
        public const int LAYERS_MiniReel_PayChart_Transition_Anim_ATTACH_GIG_Highlighter1_10 = 10;
        public const int LAYERS_MiniReel_PayChart_Transition_Anim_ATTACH_GIG_Highlighter2_11 = 11;
        public const int LAYERS_MiniReel_PayChart_Transition_Anim_ATTACH_GIG_Highlighter3_12 = 12;
        public const int LAYERS_MiniReel_PayChart_Transition_Anim_ATTACH_GIG_Highlighter4_13 = 13;
        public const int LAYERS_MiniReel_PayChart_Transition_Anim_ATTACH_GIG_Highlighter5_14 = 14;
        public const int LAYERS_MiniReel_PayChart_Transition_Anim_ATTACH_GIG_Highlighter6_15 = 15;
        public const int LAYERS_MiniReel_PayChart_Transition_Anim_ATTACH_GIG_Highlighter7_16 = 16;
        public const int LAYERS_MiniReel_PayChart_Transition_Anim_ATTACH_GIG_Highlighter8_17 = 17;
        public const int LAYERS_MiniReel_PayChart_Transition_Anim_ATTACH_GIG_Highlighter9_18 = 18;
        public const int LAYERS_MiniReel_PayChart_Transition_Anim_ATTACH_GIG_Highlighter10_19 = 19;
        public const int LAYERS_MiniReel_PayChart_Transition_Anim_ATTACH_GIG_Highlighter11_20 = 20;

        /// <summary>
        /// Zoom-out symbol layers run from 11 to 19, one below the matching zoom-in layers (12 to
        /// 20).
        /// </summary>
        public const int LAYERS_MiniReel_ZoomOut_Anim_ATTACH_GIGSym1_11			= 11;
        public const int LAYERS_MiniReel_ZoomOut_Anim_ATTACH_GIGSym2_12			= 12;
        public const int LAYERS_MiniReel_ZoomOut_Anim_ATTACH_GIGSym3_13			= 13;
        public const int LAYERS_MiniReel_ZoomOut_Anim_ATTACH_GIGSym4_14			= 14;
        public const int LAYERS_MiniReel_ZoomOut_Anim_ATTACH_GIGSym5_15			= 15;
        public const int LAYERS_MiniReel_ZoomOut_Anim_ATTACH_GIGSym6_16			= 16;
        public const int LAYERS_MiniReel_ZoomOut_Anim_ATTACH_GIGSym7_17			= 17;
        public const int LAYERS_MiniReel_ZoomOut_Anim_ATTACH_GIGSym8_18			= 18;
        public const int LAYERS_MiniReel_ZoomOut_Anim_ATTACH_GIGSym9_19			= 19;

        public const int LAYERS_MiniReel_Trigger_ZoomIn_Anim_ATTACH_GIGSym1_12  = 12;
        public const int LAYERS_MiniReel_Trigger_ZoomIn_Anim_ATTACH_GIGSym2_13	= 13;
        public const int LAYERS_MiniReel_Trigger_ZoomIn_Anim_ATTACH_GIGSym3_14	= 14;
        public const int LAYERS_MiniReel_Trigger_ZoomIn_Anim_ATTACH_GIGSym4_15	= 15;
        public const int LAYERS_MiniReel_Trigger_ZoomIn_Anim_ATTACH_GIGSym5_16	= 16;
        public const int LAYERS_MiniReel_Trigger_ZoomIn_Anim_ATTACH_GIGSym6_17	= 17;
        public const int LAYERS_MiniReel_Trigger_ZoomIn_Anim_ATTACH_GIGSym7_18	= 18;
        public const int LAYERS_MiniReel_Trigger_ZoomIn_Anim_ATTACH_GIGSym8_19	= 19;
        public const int LAYERS_MiniReel_Trigger_ZoomIn_Anim_ATTACH_GIGSym9_20	= 20;

        /// <summary>
        /// Layer 21 comes right after the last zoom-in symbol layer (20).
        /// </summary>
        public const int LAYERS_MiniReel_Trigger_ZoomIn_Anim_ATTACH_GoldWildSym_EFX_21	= 21;
    #endregion


        //****************************
        // Constants for Phantom Utils
        //****************************
        public const int NUM_OF_PAYLINE = 5;
        public const int NUM_OF_PAYLINE_TO_LOAD = 3;
        /// <summary>
        /// Matches the three-entry reel stop array in GoldenPharaohGIGBonusData and the three
        /// COORDS_GIG_Reel slots (26 to 28).
        /// </summary>
        public const int GIG_NUM_OF_REELS = 3;
        public const int HELIGHTER_COUNT = 12;
    }
}
