namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Scatter combinations that pay by the count of a symbol anywhere on the screen; the older
	/// math configurations are given this set empty.
	/// </summary>
	public class PhantomCountScatterComboSet : PhantomComboSet
	{
	}
}
