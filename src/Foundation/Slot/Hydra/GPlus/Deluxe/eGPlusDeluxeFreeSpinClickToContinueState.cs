namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.Deluxe
{
	/// <summary>
	/// Steps of the GPlus Deluxe free spins start, in the order the game walks them: show "press to
	/// start", wait for the first click, wait for the second, switch the symbols, finish.
	/// </summary>
	public enum eGPlusDeluxeFreeSpinClickToContinueState
	{
		SHOW_PRESS_TO_START,
		WAIT_FOR_1ST_CLICK,
		WAIT_FOR_2ND_CLICK,
		SWITCH_SYMBOLS,
		FINISH
	}
}
