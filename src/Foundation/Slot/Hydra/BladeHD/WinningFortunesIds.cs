namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD
{
	/// <summary>
	/// Rects of the "WinningFortuneBaseCoords" file the asset map reads by name, as the
	/// WinningFortunesSlotEnums COORDS_ numbers lay the file out.
	/// </summary>
	public static class ID_WF_RECTS
	{
		public const int I_BASE_VERTICAL_REEL_PLATE_RECT = WinningFortunesSlotEnums.COORDS_ReelFrame;
		public const int I_BASE_REEL_CLIP_RECT_0 = WinningFortunesSlotEnums.COORDS_Reel1;
		public const int I_BASE_REEL_CLIP_RECT_1 = WinningFortunesSlotEnums.COORDS_Reel2;
		public const int I_BASE_REEL_CLIP_RECT_2 = WinningFortunesSlotEnums.COORDS_Reel3;
		public const int I_BASE_REEL_CLIP_RECT_3 = WinningFortunesSlotEnums.COORDS_Reel4;
		public const int I_BASE_REEL_CLIP_RECT_4 = WinningFortunesSlotEnums.COORDS_Reel5;
		public const int I_FREE_REEL_CLIP_RECT_0 = WinningFortunesSlotEnums.COORDS_FSReel1;
		public const int I_FREE_REEL_CLIP_RECT_1 = WinningFortunesSlotEnums.COORDS_FSReel2;
		public const int I_FREE_REEL_CLIP_RECT_2 = WinningFortunesSlotEnums.COORDS_FSReel3;
		public const int I_FREE_REEL_CLIP_RECT_3 = WinningFortunesSlotEnums.COORDS_FSReel4;
		public const int I_FREE_REEL_CLIP_RECT_4 = WinningFortunesSlotEnums.COORDS_FSReel5;
		/// <summary>The horizontal bar: where its symbols are drawn, and the size of one symbol.</summary>
		public const int I_DRAWABLE_RECT = WinningFortunesSlotEnums.COORDS_HorizontalReel;
		public const int I_HORIZONTAL_REEL_ID_RECT = WinningFortunesSlotEnums.COORDS_SymbolHorizontalSize_194x143;
		/// <summary>The indicator in the middle of the bar, where the landed wild comes from.</summary>
		public const int I_HORIZONTAL_INDICATOR_CLIP_RECT = WinningFortunesSlotEnums.COORDS_SymbolHorizontalSizeUp;
		public const int I_HORIZONTAL_WILD_SOURCE_RECT = WinningFortunesSlotEnums.COORDS_SymbolHorizontalSizeUp;
		/// <summary>The wheel's touch-to-spin place, and the "touch a wedge" prompt.</summary>
		public const int I_MAIN_WHEEL_INDICATOR_RECT = WinningFortunesSlotEnums.COORDS_WheelClickRect;
		public const int I_CANDELABRA_GOLD_SLANT_RECT = WinningFortunesSlotEnums.COORDS_TouchAWedge;
		/// <summary>The eight wedges, consecutive from the first.</summary>
		public const int I_WHEEL_GOLD_WEDGE_0 = WinningFortunesSlotEnums.COORDS_WedgeClickRect1;
		public const int I_PROGRESSIVE_GOLD_WEDGE_COLOR = WinningFortunesSlotEnums.COORDS_WheelProgStartPostion;
		public const int I_PROGRESSIVE_METER_HIGHLIGHT_1 = WinningFortunesSlotEnums.COORDS_ProgressiveMeterHighlight1;
		public const int I_PROGRESSIVE_METER_HIGHLIGHT_2 = WinningFortunesSlotEnums.COORDS_ProgressiveMeterHighlight2;
		public const int I_PROGRESSIVE_METER_HIGHLIGHT_3 = WinningFortunesSlotEnums.COORDS_ProgressiveMeterHighlight3;
		public const int I_PROGRESSIVE_METER_HIGHLIGHT_4 = WinningFortunesSlotEnums.COORDS_ProgressiveMeterHighlight4;
		public const int I_PROGRESSIVE_METER_HIGHLIGHT_5 = WinningFortunesSlotEnums.COORDS_ProgressiveMeterHighlight5;
	}

	/// <summary>
	/// Places in the progressive prize list ("ProgValues"), highest first: mega, grand, major,
	/// minor, then the mini the wheel's other wedges carry.
	/// </summary>
	public static class ID_WF_PRIZE_ENUM
	{
		public const int I_MEGA_POSITION = 0;
		public const int I_GRAND_POSITION = 1;
		public const int I_MAJOR_POSITION = 2;
		public const int I_MINOR_POSITION = 3;
	}
}
