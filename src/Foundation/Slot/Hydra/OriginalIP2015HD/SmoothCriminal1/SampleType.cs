namespace CasinoStudio.Audio
{
	/// <summary>
	/// Sample types as SmoothCriminal1's celebrations name them for PhantomSample.SetSampleType: a
	/// one-shot sound is a sound effect.
	/// </summary>
	public static class SampleType
	{
		public const int OneShot = RENNOTIA.Foundation.PhantomSample.PHANTOM_SAMPLE_TYPE_SFX;
	}
}
