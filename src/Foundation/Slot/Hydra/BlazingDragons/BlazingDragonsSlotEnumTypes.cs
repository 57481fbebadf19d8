namespace RENNOTIA.Foundation.Slot.Enums
{
	/// <summary>
	/// Bonus unique ids of Blazing Dragons: its InitBonus/UpdateBonus run the free-game
	/// transition-in for id 4, the BONUS_FS_TRANS_IN of BlazingDragonsSlotEnums.
	/// </summary>
	public enum BonusTypes
	{
		FREE_SPIN_TRANSIN = 4
	}

	/// <summary>
	/// Rows of a reel as HydraReelSet counts them: row 0 is the hidden row above the window, so the
	/// first visible row is 1 (the GIG bonus of Blazing Dragons loops its rows from 1 the same way).
	/// </summary>
	public enum RowPositions
	{
		TOP_ROW = 1
	}

	/// <summary>
	/// Coordinate ids of the Blazing Dragons coord loader: the first main reel rect is
	/// COORDS_Reel1 (3) of BlazingDragonsSlotEnums, the other reels follow it.
	/// </summary>
	public enum RelativeCoordID
	{
		REEL_SET_1_REEL_1 = 3
	}
}
