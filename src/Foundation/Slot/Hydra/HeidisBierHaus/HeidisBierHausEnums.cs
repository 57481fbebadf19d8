namespace RENNOTIA.Foundation.Slot.Hydra.HeidisBierHaus
{
	/// <summary>
	/// Ids of Heidi's Bier Haus compared with the framework's counters.
	/// </summary>
	public static class HeidisBierHausEnums
	{
		/// <summary>
		/// Celebration levels as HydraSlotCelebrations counts them (iCurrentCelebrationLevel):
		/// BigWin is its CELEBRATION_LEVEL_BIG_WIN, the first big-win tier.
		/// </summary>
		public enum CelebrationLevel
		{
			BigWin = HydraSlotCelebrations.CELEBRATION_LEVEL_BIG_WIN
		}
	}
}
