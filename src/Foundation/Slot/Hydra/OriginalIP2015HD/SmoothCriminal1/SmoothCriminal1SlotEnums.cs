/*
 * Holds the integer IDs the game uses for symbols, animation layers, fullscreen features, reel
 * sets, reel size and cabinet coordinate sets. The symbol, reel set, coordinate and first two
 * layer groups count up from zero and end in a COUNT equal to the number of entries before it, so
 * it can size arrays or bound loops.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.SmoothCriminal1 {
	public class SmoothCriminal1SlotEnums {
		//--------------------------------------------------------------
		// Symbol Enums
		//--------------------------------------------------------------
		// Symbols define the Symbol Enum used for Delegates
		public const int SYMBOL_WILD = 0;
		/// <summary>
		/// Left-lean symbols 1 to 3 are what the math model returns for clump indices -1 to -3 when
		/// the direction is 0.
		/// </summary>
		public const int SYMBOL_A_LEFT_1 = 1;
		public const int SYMBOL_A_LEFT_2 = 2;
		public const int SYMBOL_A_LEFT_3 = 3;
		/// <summary>
		/// Each right-lean symbol sits three above its left counterpart, matching the added 3 times
		/// the direction when the direction is 1.
		/// </summary>
		public const int SYMBOL_A_RIGHT_1 = 4;
		public const int SYMBOL_A_RIGHT_2 = 5;
		public const int SYMBOL_A_RIGHT_3 = 6;
		public const int SYMBOL_A = 7;
		public const int SYMBOL_B = 8;
		public const int SYMBOL_C = 9;
		public const int SYMBOL_D = 10;
		public const int SYMBOL_E = 11;
		public const int SYMBOL_F = 12;
		public const int SYMBOL_G = 13;
		public const int SYMBOL_H = 14;
		public const int SYMBOL_I = 15;
		public const int SYMBOL_J = 16;
		/// <summary>
		/// SYMBOL_COUNT is 18, one past the bonus symbol, so a valid symbol ID lies in 0 to 17.
		/// </summary>
		public const int SYMBOL_BONUS = 17;
		public const int SYMBOL_COUNT = 18;

		//--------------------------------------------------------------
		// Layer Enums
		//--------------------------------------------------------------
		// Layer Enums define the Layer Enum used for Delegates
		public const int LAYERS_4TWild_BaseWildFullTrigger_WILD_Background = 0;
		public const int LAYERS_4TWild_BaseWildFullTrigger_ATTACH_FullWildMask = 1;
		public const int LAYERS_4TWild_BaseWildFullTrigger_ATTACH_BaseWildFullTrigger = 2;
		public const int LAYERS_4TWild_BaseWildFullTrigger_COUNT = 3;
		/// <summary>
		/// Numbering restarts at zero for the Bonus group, so its values overlap the 4TWild group
		/// and are read together with their group.
		/// </summary>
		public const int LAYERS_Bonus_BonusTriggerLayers_ATTACH_Bonus_SymBGBonusLyr1_AECompData = 0;
		public const int LAYERS_Bonus_BonusTriggerLayers_ATTACH_SymBonusParticles1 = 1;
		public const int LAYERS_Bonus_BonusTriggerLayers_ATTACH_Bonus_SymBGBonusLyr2_AECompData = 2;
		public const int LAYERS_Bonus_BonusTriggerLayers_ATTACH_Bonus_SymBGBonusLyr3_AECompData = 3;
		public const int LAYERS_Bonus_BonusTriggerLayers_ATTACH_SymBonusParticles2 = 4;
		public const int LAYERS_Bonus_BonusTriggerLayers_ATTACH_Bonus_SymBGBonusLyr4_AECompData = 5;
		public const int LAYERS_Bonus_BonusTriggerLayers_COUNT = 6;
		/// <summary>
		/// These three entries stand apart from the grouped layers and have no COUNT.
		/// </summary>
		public const int LAYERS_FreeSpinsTransition_FGOutroInFront_Attach_AwardScreenFont = 47;
        public const int LAYERS_FreeSpinsTransition_FGOutroOutFront_Attach_AwardScreenFont = 47;
        public const int LAYERS_Bonus_SymBGBonusLyr2_ATTACH_Mask = 13; // AnimationLayer 14
		//--------------------------------------------------------------
		// Bonus Enums
		//--------------------------------------------------------------
		// Bonus Enums define which fullscreen features we can trigger
		public const int BONUS_FREE_SPINS_INTRO = 0;
		public const int BONUS_FREE_SPINS_OUTRO = 1;
		public const int BONUS_FREE_SPINS = 2;
		public const int BONUS_LEAN = 3;

		//--------------------------------------------------------------
		// ReelSet Enums
		//--------------------------------------------------------------
		// ReelSets define which probability table is used for a spin
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_COUNT = 2;

		//--------------------------------------------------------------
		// Reel Constants
		//--------------------------------------------------------------
		public const int NUM_OF_REELS = 5;
		/// <summary>
		/// A 5-by-4 window holds 20 symbol positions.
		/// </summary>
		public const int NUM_OF_ROWS = 4;

		//--------------------------------------------------------------
		// Coordinate Enum
		//--------------------------------------------------------------
		// Coords define the layout of the coordSetEnums for the cabinet at runtime
		public const int COORDS_Reel5 = 0;
		public const int COORDS_Reel4 = 1;
		public const int COORDS_Reel3 = 2;
		public const int COORDS_Reel2 = 3;
		public const int COORDS_Reel1 = 4;
		public const int COORDS_Reel1Sym1 = 5;
		public const int COORDS_SymBonus = 6;
    public const int COORDS_BonusMask = 7;
    public const int COORDS_COUNT = 8;
  } // end class SmoothCriminal1SlotEnums
} // end namespace
