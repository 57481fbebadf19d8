/*
 * Integer constants for horizontal bar symbol kinds, reel layout, bonus stages, animation layer
 * attach points and coordinate lookups. The spinning bar bonus passes COORDS_ values as indexes to
 * the coordinate loader's GetRect and gives NUM_TOTAL_HORZSYMBOLS to its index provider. The class
 * holds no state or behaviour, so each value is a compile-time constant used wherever it is
 * referenced.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD
{
	public class WinningFortunesSlotEnums{
		
		// bonus
		public const int HORIZONTAL_SYMBOL_FOUR_BABY = 0;
		public const int HORIZONTAL_SYMBOL_WILD = 1;
		public const int HORIZONTAL_SYMBOL_COUNT = 2;
		
		// NUM_HORIZONTAL_SYMBOLS
		public const int NUM_VISIBLE_HORZSYMBOLS = 5;
		public const int NUM_TOTAL_HORZSYMBOLS = 7;	// includes buffers
		
		//BonusInitialized
		public const int BONUS_SPINNING_BAR = 0;
		public const int BONUS_WILD_PLACING = 1;
		public const int BONUS_WHEEL_FEATURE = 2;
		public const int BONUS_SPINNING_BAR_OUTRO = 3;

		// Layers
		
		public const int LAYERS_MainWheel_WheelHighlights_ATTACH_WheelHighlight1 = 1;
		public const int LAYERS_MainWheel_WheelHighlights_ATTACH_WheelHighlight2 = 2;
		public const int LAYERS_MainWheel_WheelHighlights_ATTACH_WheelHighlight3 = 3;
		public const int LAYERS_MainWheel_WheelHighlights_ATTACH_WheelHighlight4 = 4;
		public const int LAYERS_MainWheel_WheelHighlights_ATTACH_WheelHighlight5 = 5;
		public const int LAYERS_MainWheel_WheelHighlights_ATTACH_WheelHighlight6 = 6;
		public const int LAYERS_MainWheel_WheelHighlights_ATTACH_WheelHighlight7 = 7;
		public const int LAYERS_MainWheel_WheelHighlights_ATTACH_WheelHighlight8 = 8;
		public const int LAYERS_MainWheel_WheelHighlights_ATTACH_WheelProgStart = 9;
		public const int LAYERS_MainWheel_WheelHighlights_ATTACH_WheelProg1 = 10;
		public const int LAYERS_MainWheel_WheelHighlights_ATTACH_WheelProg2 = 11;
		public const int LAYERS_MainWheel_WheelHighlights_ATTACH_WheelProg3 = 12;
		public const int LAYERS_MainWheel_WheelHighlights_ATTACH_WheelProg4 = 13;
		public const int LAYERS_MainWheel_WheelHighlights_ATTACH_WheelProg5 = 14;
		public const int LAYERS_MainWheel_WheelHighlights_ATTACH_WheelProg6 = 15;
		public const int LAYERS_MainWheel_WheelHighlights_ATTACH_WheelProg7 = 16;
		public const int LAYERS_MainWheel_WheelHighlights_ATTACH_WheelProg8 = 17;
			
		/// <summary>
		/// LitSparks1 to LitSparks4 take 15 to 18, numbers that also appear in the wheel group
		/// above under a different prefix.
		/// </summary>
		public const int LAYERS_SymbolProgressiveBonus_ProgressiveBonus_WinningFortune_ATTACH_LitSparks1 = 15;
		public const int LAYERS_SymbolProgressiveBonus_ProgressiveBonus_WinningFortune_ATTACH_LitSparks2 = 16;
		public const int LAYERS_SymbolProgressiveBonus_ProgressiveBonus_WinningFortune_ATTACH_LitSparks3 = 17;
		public const int LAYERS_SymbolProgressiveBonus_ProgressiveBonus_WinningFortune_ATTACH_LitSparks4 = 18;

		// Points to coordinate assets
		
		public const int COORDS_CenterCoord = 0;
		public const int COORDS_ReelFrame = 1;
		public const int COORDS_Reel1 = 2;
		public const int COORDS_Reel2 = 3;
		public const int COORDS_Reel3 = 4;
		public const int COORDS_Reel4 = 5;
		public const int COORDS_Reel5 = 6;
		public const int COORDS_SymbolSize_296x177 = 7;
		public const int COORDS_FSReelFrame = 8;
		public const int COORDS_FSReel1 = 9;
		public const int COORDS_FSReel2 = 10;
		public const int COORDS_FSReel3 = 11;
		public const int COORDS_FSReel4 = 12;
		public const int COORDS_FSReel5 = 13;
		public const int COORDS_FSSymbolSize_294x195 = 14;
		public const int COORDS_InfoMeterMega = 15;
		public const int COORDS_InfoFont = 16;
		public const int COORDS_HorizontalReel = 17;
		public const int COORDS_SymbolHorizontalSize_194x143 = 18;
		public const int COORDS_SymbolHorizontalEndtPoint = 19;
		public const int COORDS_SymbolHorizontalStartPoint = 20;
		public const int COORDS_SymbolHorizontalSizeUp = 21;
		public const int COORDS_HorizontalWheelOverlay = 22;
		public const int COORDS_MainWheelRotationAECompData = 23;
		public const int COORDS_WheelClickRect = 24;
		public const int COORDS_WedgeClickRect1 = 25;
		public const int COORDS_WedgeClickRect2 = 26;
		public const int COORDS_WedgeClickRect3 = 27;
		public const int COORDS_WedgeClickRect4 = 28;
		public const int COORDS_WedgeClickRect5 = 29;
		public const int COORDS_WedgeClickRect6 = 30;
		public const int COORDS_WedgeClickRect7 = 31;
		public const int COORDS_WedgeClickRect8 = 32;
		public const int COORDS_WheelProgStartPostion = 33;
		public const int COORDS_TouchAWedge = 34;
		public const int COORDS_ProgressiveMeterHighlight1 = 35;
		public const int COORDS_ProgressiveMeterHighlight2 = 36;
		public const int COORDS_ProgressiveMeterHighlight3 = 37;
		public const int COORDS_ProgressiveMeterHighlight4 = 38;
		public const int COORDS_ProgressiveMeterHighlight5 = 39;
		
		/// <summary>
		/// Equals one past the last COORDS_ index. Inserting a coordinate means shifting the later
		/// values and raising this count so the range stays contiguous.
		/// </summary>
		public const int COORDS_COUNT = 40;

	}
}
