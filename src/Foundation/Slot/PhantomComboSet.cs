namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Base of the sets of combinations (payline combos, scatter combos) of the older math.
	/// </summary>
	public class PhantomComboSet
	{
	}
}
