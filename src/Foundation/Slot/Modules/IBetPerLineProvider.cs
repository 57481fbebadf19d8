/*
 * Supplies the current bet per line as a long.
 */
namespace RENNOTIA.Foundation.Slot.Modules
{
	public interface IBetPerLineProvider
	{
	    long GetBetPerLine();
	}
}
