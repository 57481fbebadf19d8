namespace RENNOTIA.Foundation.Slot.Hydra.BlackWhiteDoubleJackpotHD
{
	/// <summary>
	/// Bang-up sample of a win, by win tier from the smallest up; the index into the bang-up
	/// samples of the celebrations.
	/// </summary>
	public enum EBWBangupSample
	{
		Bangup01 = 0,
		Bangup02,
		Bangup03,
		Bangup04,
		Bangup05,
		Bangup06,
		Bangup07,
		Bangup08_DualAudioJackpot
	}
}
