namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Celebration pay levels: HydraSlotCelebrations.fThresholds holds, per level, the win to
	/// total bet ratio a payout must reach for that level.
	/// </summary>
	public enum SlotCelebrationLevels
	{
		PAY_LEVEL_0,
		PAY_LEVEL_1,
		PAY_LEVEL_2,
		PAY_LEVEL_3,
		PAY_LEVEL_4,
		PAY_LEVEL_5,
		PAY_LEVEL_6,
		PAY_LEVEL_7,
		PAY_LEVEL_8,
		PAY_LEVEL_9,

		// The big-win tiers by name (HydraSlotCelebrations.CELEBRATION_LEVEL_BIG_WIN and
		// CELEBRATION_LEVEL_SUPER_BIG_WIN): a big win, then the next tier up.
		BIG_WIN = PAY_LEVEL_1,
		HUGE_WIN = PAY_LEVEL_2
	}

	/// <summary>
	/// Slots of HydraSlotCelebrations.pList_CelebrationRects, in the order of the
	/// HydraSlotCelebrationsEnums POSITION_ constants.
	/// </summary>
	public enum CelebrationAreaRect
	{
		WIN_AMOUNT = HydraSlotCelebrationsEnums.POSITION_WIN_METER_RECT,
		FREE_SPIN_WIN_AMOUNT = HydraSlotCelebrationsEnums.POSITION_FS_WIN_METER_RECT,
		CELEBRATION_COUNTUP = HydraSlotCelebrationsEnums.POSITION_CELEBRATION_COUNTUP_RECT
	}

	/// <summary>
	/// Keyboard keys a dashboard button can be bound to, with the key codes PhantomUtil reports
	/// as released; NULL_KEY (the "nothing released" code) and above mean no binding.
	/// </summary>
	public enum PhantomKeyboardKeys : uint
	{
		SPACE = 32,
		A = 97,
		C = 99,
		M = 109,
		NULL_KEY = 999
	}
}
