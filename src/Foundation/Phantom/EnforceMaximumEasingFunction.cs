namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Caps another easing function's result at a maximum. A slowing bar whose speed is
	/// 1 - eased progress thus keeps at least 1 - maximum of its speed and never stalls short of
	/// its stop.
	/// </summary>
	public class EnforceMaximumEasingFunction : IEasingFunction
	{
		private IEasingFunction easingFunction;
		private float fMaximum;

		public EnforceMaximumEasingFunction(IEasingFunction easingFunction, float fMaximum)
		{
			this.easingFunction = easingFunction;
			this.fMaximum = fMaximum;
		}

		public float Interpolate(float t)
		{
			float fValue = easingFunction.Interpolate(t);
			return fValue > fMaximum ? fMaximum : fValue;
		}
	}
}
