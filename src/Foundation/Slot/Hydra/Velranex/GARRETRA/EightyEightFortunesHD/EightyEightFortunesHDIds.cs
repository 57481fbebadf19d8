namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.EightyEightFortunesHD
{
	/// <summary>
	/// Achievement rank of each paying symbol, in symbol id order (symbol 0 is God_Mode).
	/// </summary>
	public enum eAchievementType_EEF_Symbols
	{
		God_Mode,
		Cracking,
		Mojo_Baby,
		Bingo,
		Get_It,
		Jackpot,
		Little_Red,
		Fear_the
	}

	/// <summary>
	/// Celebration levels of the threshold table (the SlotCelebrationLevels pay levels).
	/// </summary>
	public enum HydraCelebrationType
	{
		Mid = SlotCelebrationLevels.PAY_LEVEL_1,
		BigWin = SlotCelebrationLevels.PAY_LEVEL_2
	}
}
