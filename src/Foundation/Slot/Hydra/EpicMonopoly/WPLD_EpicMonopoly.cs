namespace RENNOTIA.Foundation.Slot.Hydra.EpicMonopoly
{
	/// <summary>
	/// Bangup tiers (the 1-based iBangupIndex of the celebrations) that play once rather than loop:
	/// the first six of the 19 the slot game hands to SetBangups, its BANGUPNotLooped samples.
	/// </summary>
	public enum WPLD_EpicMonopoly
	{
		BANGUP_WIN_5K = 1,
		BANGUP_WIN_50K = 6
	}
}
