namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.GoldGears
{
	/// <summary>
	/// Betting unit the Gold Gears game compares the bet per line with when it formats credit
	/// values: a bet per line below it shows small amounts. The value is 100 pennies, the limit
	/// LockItLinkGoldGearsCelebrations passes in the same GetFormattedNumberStringFromPennies call
	/// (m_iBetPerLine &lt; 100).
	/// </summary>
	public static class Game100Betting
	{
		public const long m_iMilicentUnit = 100;
	}
}
