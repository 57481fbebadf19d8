namespace RENNOTIA.Foundation
{
	/// <summary>
	/// The easing the five-reel games name for a sample's fade. PhantomSample ramps the volume
	/// itself, so the easing only names the fade.
	/// </summary>
	public enum FadeTypes
	{
		EASE_IN,
		EASE_OUT,
		BACK_EASE_IN
	}

	/// <summary>
	/// A sample's category as the five-reel games name it: NONE is the plain sound-effect category.
	/// </summary>
	public enum SampleTypes
	{
		NONE = PhantomSample.PHANTOM_SAMPLE_TYPE_SFX
	}
}
