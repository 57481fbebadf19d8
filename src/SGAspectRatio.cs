namespace RENNOTIA
{
	/// <summary>
	/// The screen shape classes the layout picks from, widest first.
	/// </summary>
	public enum SGAspectRatio
	{
		Aspect16by9,
		Aspect16by10,
		Aspect3by2,
		Aspect4by3,
		Aspect5by4
	}
}
