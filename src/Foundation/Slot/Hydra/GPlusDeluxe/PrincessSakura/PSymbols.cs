namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe.PrincessSakura
{
	/// <summary>
	/// Princess Sakura symbol indexes used by the game code.
	/// </summary>
	public enum PSymbols
	{
		WILD1 = PrincessSakuraSlotEnums.SYMBOL_WILD
	}
}
