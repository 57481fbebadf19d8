/*
 * Holds integer constants for the Hydra Colossal slot game: array indices for reel sets and array
 * sizes, nudge directions, a row index, bonus sound identifiers, indices for exclamation messages,
 * and indices into a coordinates table. The index groups that end in a _COUNT run from zero with
 * no gaps, and the count equals the number of entries, so it can size an array or bound a loop.
 * The class holds no state or methods, and C# bakes const values into the code that uses them, so
 * changing one means rebuilding those callers.
 */
using RENNOTIA.Foundation.Slot.Hydra.Colossal;
namespace RENNOTIA.Foundation.Slot.Hydra.Colossal {
public class HydraColossalSlotEnums {

// //****CAREFUL****//
// // Do not modify the following variables. They are Constants that need to remain integers with target 
// // iterators in order to function well.
//
// Iterators for Array Lookups
   public const int REEL_SET_MAIN = 0   ; 
   public const int REEL_SET_FREE = 1   ; 
   /// <summary>
   /// Equals the number of reel sets (main and free), so an array sized by it has one slot for each
   /// of REEL_SET_MAIN and REEL_SET_FREE; a new set would take index 2 and push this count to 3.
   /// </summary>
   public const int REEL_SET_COUNT = 2   ; 
//***********************************

   public const int SMALL_ARRAY = 0; 
   public const int LARGE_ARRAY = 1;
   /// <summary>
   /// Sizes arrays indexed by SMALL_ARRAY and LARGE_ARRAY, in the same way REEL_SET_COUNT does for
   /// reel sets.
   /// </summary>
   public const int ARRAY_COUNT = 2;

// Nudge Directions
   public const int NUDGE_DIRECTION_DOWN = 0;
   /// <summary>
   /// Only two directions exist, so these values can also index a two-element array.
   /// </summary>
   public const int NUDGE_DIRECTION_UP = 1;

// Row/Layer Index
   public const int ROW_ONE = 1;

// ---------- Bonus sound constants
   public const int BONUS_PAYLINE_COUNTUP_HEAT_METER = 93 	; 
   /// <summary>
   /// These sound identifiers run from 93 through 99 rather than starting at zero, and no count
   /// constant bounds them.
   /// </summary>
   public const int BONUS_FREE_SPINS = 94 	; 
   public const int BONUS_TRANS_IN = 95 	; 
   public const int BONUS_TRANS_OUT = 96 	; 
   public const int BONUS_RETRIGGER = 97 	; 
   public const int BONUS_TALLY = 98 	; 
   public const int BONUS_CLICK_TO_CONTINUE = 99 	; 

//--------------------------------------
// message bar excitement messages
   public const int EXCLAMATION_Amazing = 0; 
   public const int EXCLAMATION_Awesome = 1; 
   public const int EXCLAMATION_Excellent = 2; 
   public const int EXCLAMATION_Fantastic = 3; 
   public const int EXCLAMATION_Impossible = 4; 
   public const int EXCLAMATION_Inconceivable = 5; 
   public const int EXCLAMATION_Incredible = 6; 
   public const int EXCLAMATION_Magnificent = 7; 
   public const int EXCLAMATION_Outstanding = 8; 
   public const int EXCLAMATION_Terrific = 9; 
   public const int EXCLAMATION_Unbelievable = 10;
   /// <summary>
   /// Covers indices 0 to 10, so any value in [0, EXCLAMATION_COUNT) selects one of the eleven
   /// exclamations.
   /// </summary>
   public const int EXCLAMATION_COUNT = 11;


   /// <summary>
   /// Indices into a coordinates table; Start and End entries sit next to each other, for example
   /// BigWinTitle_Start is 39 and BigWinTitle_End is 40.
   /// </summary>
   public const int COORDS_Reelplate                         = 0;
   public const int COORDS_Reelframes						 = 1;
   public const int COORDS_Dash								 = 2;
   public const int COORDS_Heatmeter_OnDash					 = 3;
   public const int COORDS_HeatmeterUI						 = 4;
   public const int COORDS_Heatmeter_OnUI					 = 5;
   public const int COORDS_HelpButton						 = 6;
   public const int COORDS_Win_FontRect						 = 7;
   public const int COORDS_Bet_FontRect						 = 8;
   public const int COORDS_Credits_FontRect					 = 9;
   public const int COORDS_Message_FontRect					 = 10;
   public const int COORDS_AltMessage_FontRect				 = 11;
   /// <summary>
   /// The five main reels are consecutive, so reel n maps to COORDS_MainReel1 + n - 1; reel 3 gives
   /// 12 + 2 = 14.
   /// </summary>
   public const int COORDS_MainReel1							 = 12;
   public const int COORDS_MainReel2							 = 13;
   public const int COORDS_MainReel3							 = 14;
   public const int COORDS_MainReel4							 = 15;
   public const int COORDS_MainReel5							 = 16;
   public const int COORDS_MainSymbol_107x70					 = 17;
   /// <summary>
   /// The colossal reels follow the same pattern from 18 through 22.
   /// </summary>
   public const int COORDS_ColossalReel1						 = 18;
   public const int COORDS_ColossalReel2						 = 19;
   public const int COORDS_ColossalReel3						 = 20;
   public const int COORDS_ColossalReel4						 = 21;
   public const int COORDS_ColossalReel5						 = 22;
   public const int COORDS_ColossalSymbol_72x47				 = 23;
   public const int COORDS_DashFS							 = 24;
   public const int COORDS_FreeSpinsRemaining_FontRect		 = 25;
   public const int COORDS_FreeSpinsAwarded					 = 26;
   public const int COORDS_FreeSpinsAwarded_FontRect	         = 27;
   public const int COORDS_StartButton						 = 28;
   public const int COORDS_MoreSpinsAwarded					 = 29;
   public const int COORDS_MoreSpinsAwarded_FontRect			 = 30;
   public const int COORDS_MoreSpinsFX						 = 31;
   public const int COORDS_BigWinBackground					 = 32;
   public const int COORDS_BigWinChaseLights_Left_Start		 = 33;
   public const int COORDS_BigWinChaseLights_Left_End		 = 34;
   public const int COORDS_BigWinChaseLights_Right_Start		 = 35;
   public const int COORDS_BigWinChaseLights_Right_End		 = 36;
   public const int COORDS_ExclamationFX						 = 37;
   public const int COORDS_Exclamations						 = 38;
   public const int COORDS_BigWinTitle_Start					 = 39;
   public const int COORDS_BigWinTitle_End					 = 40;
   public const int COORDS_BigWinMeter_Start					 = 41;
   public const int COORDS_BigWinMeter_FontRect_Start		 = 42;
   public const int COORDS_BigWinMeter_End					 = 43;
   public const int COORDS_BigWinMeter_FontRect_End			 = 44;
   public const int COORDS_SeachlightBeam_Left_Start			 = 45;
   public const int COORDS_SeachlightBeam_Left_End			 = 46;
   public const int COORDS_SearchlightBase_Left_Start		 = 47;
   public const int COORDS_SearchlightBase_Left_End			 = 48;
   public const int COORDS_SeachlightBeam_Right_Start		 = 49;
   public const int COORDS_SeachlightBeam_Right_End			 = 50;
   public const int COORDS_SearchlightBase_Right_Start		 = 51;
   public const int COORDS_SearchlightBase_Right_End			 = 52;
   public const int COORDS_HelpScreen						 = 53;
   public const int COORDS_PreviousButton					 = 54;
   public const int COORDS_ReturnButton						 = 55;
   public const int COORDS_NextButton						 = 56;
   /// <summary>
   /// One past the last index (56). Inserting an entry in the middle means renumbering every later
   /// constant and raising this count.
   /// </summary>
   public const int COORDS_COUNT                               = 57;
}
}
