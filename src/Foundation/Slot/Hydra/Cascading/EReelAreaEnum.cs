namespace RENNOTIA.Foundation.Slot.Hydra.Cascading
{
	/// <summary>
	/// The reel sets of a cascading slot: the main reels and the free-spin reels.
	/// </summary>
	public enum EReelAreaEnum
	{
		MAIN_REEL_AREA = 0,
		FREE_SPIN_REEL_AREA = 1
	}
}
