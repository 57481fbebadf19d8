namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondEternity
{
	/// <summary>
	/// Celebration levels of the threshold table above the base level.
	/// </summary>
	public enum CelebrationLevel
	{
		BIG = 1,
		MEGA = 2
	}
}
