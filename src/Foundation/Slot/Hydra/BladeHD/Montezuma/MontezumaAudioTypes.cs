namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.Montezuma
{
	/// <summary>
	/// The fade MontezumaCelebrations asks of a sample (passed as PhantomSample's after-fade flags):
	/// PhantomSample ramps every fade linearly, and the free-spin intro music is meant to stop once
	/// it has faded out.
	/// </summary>
	public enum FadeType
	{
		LINEAR_FADE = PhantomSample.PS_STOP_AFTER_FADE
	}

	/// <summary>
	/// The sample category MontezumaCelebrations gives its free-spin music: the music category.
	/// </summary>
	public static class SampleType
	{
		public const int FREE_SPINS = PhantomSample.PHANTOM_SAMPLE_TYPE_MUSIC;
	}
}
