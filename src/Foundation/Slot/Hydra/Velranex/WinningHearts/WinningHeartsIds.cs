namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WinningHearts
{
	/// <summary>
	/// Symbol ids, as the asset map's payline tables number them: the three wilds, the nine
	/// paying symbols B to J and the bonus (13 symbols).
	/// </summary>
	public enum WinningHeartsSymbols
	{
		WILD_REPLACE = 0,
		WILD_2X = 1,
		WILD_5X = 2,
		TRUMP_ANIMATED = 3,
		CHERRY_ANIMATED = 4,
		BELL_ANIMATED = 5,
		HORSESHOE_ANIMATED = 6,
		HEART_ANIMATED = 7,
		RED_SEVEN_ANIMATED = 8,
		BLUE_SEVEN_ANIMATED = 9,
		BLACK_SEVEN_ANIMATED = 10,
		WHITE_SEVEN_ANIMATED = 11,
		BONUS = 12
	}

	public enum SlotReelConstants
	{
		BASE_GAME = 0,
		FREE_GAME = 1
	}

	/// <summary>
	/// Bonus ids of the bonus queue.
	/// </summary>
	public enum BonusType
	{
		FreeSpins,
		Retrigger,
		_Trans,
		Tally,
		BigWin,
		HugeWin,
		FiveOfAKind
	}

	/// <summary>
	/// Celebration levels by win size: ZERO is any win, TIER_4 the top.
	/// </summary>
	public enum SlotWinAmount
	{
		ZERO,
		TIER_1,
		TIER_2,
		TIER_3,
		TIER_4
	}

	/// <summary>
	/// The celebration levels that get particles (the same numbers as SlotWinAmount).
	/// </summary>
	public enum SlotThreshold
	{
		TIER_1 = SlotWinAmount.TIER_1,
		TIER_2 = SlotWinAmount.TIER_2,
		TIER_3 = SlotWinAmount.TIER_3
	}
}
