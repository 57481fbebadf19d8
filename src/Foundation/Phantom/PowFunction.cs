namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Eases by a power: t raised to the exponent (1 is linear, 0.5 is fast at first then slow).
	/// </summary>
	public class PowFunction : IEasingFunction
	{
		private float fExponent;

		public PowFunction(float fExponent)
		{
			this.fExponent = fExponent;
		}

		public float Interpolate(float t)
		{
			if (t <= 0.0f)
			{
				return 0.0f;
			}
			return (float)System.Math.Pow(t, fExponent);
		}
	}
}
