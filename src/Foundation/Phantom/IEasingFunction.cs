namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Maps progress t in 0..1 to eased progress.
	/// </summary>
	public interface IEasingFunction
	{
		float Interpolate(float t);
	}
}
