namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ButterflyFairy
{
	/// <summary>
	/// Celebration levels above the base level; big wins start at the first.
	/// </summary>
	public enum CelebrationLevels
	{
		BigWin = 1
	}
}
