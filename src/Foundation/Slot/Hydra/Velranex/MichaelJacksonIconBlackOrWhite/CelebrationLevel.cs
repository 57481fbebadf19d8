namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite
{
	/// <summary>
	/// The celebration tiers (0 to 4, thresholds 0, 10, 20, 30 and 50) that have their own win
	/// animation: the super win from tier 2 and the colossal win at the top tier.
	/// </summary>
	public enum CelebrationLevel
	{
		SUPER_WIN = 2,
		COLOSSAL_WIN = 4
	}
}
