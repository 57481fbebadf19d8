/*
 * Supplies a single long value to the holder of this provider.
 */
namespace RENNOTIA.Foundation.Slot.Modules
{
	public interface ILongProvider
	{
		long GetLongValue();
	}
}
