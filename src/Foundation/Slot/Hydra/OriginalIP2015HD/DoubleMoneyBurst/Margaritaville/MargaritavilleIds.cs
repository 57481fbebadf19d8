namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.DoubleMoneyBurst.Margaritaville
{
	/// <summary>
	/// The fade the slot game names for its ambience loop. PhantomSample.SetFadeOut takes it as
	/// its FadeTypes easing, which only names the fade (the sample ramps the volume itself); an
	/// exponential fade-out eases out.
	/// </summary>
	public static class FadeType
	{
		public const FadeTypes EXP_FADE_TYPE = FadeTypes.EASE_OUT;
	}

	/// <summary>
	/// How a help-page texture is drawn: HydraPaychart.AddElementTexture takes it as the element's
	/// layer, the standard one being layer 0, its default.
	/// </summary>
	public static class MaskMode
	{
		public const int PM_STANDARD = 0;
	}
}
