/*
 * Loop kinds for a credit counter, from a generic ding through normal to small and large jackpot.
 */
namespace RENNOTIA.Foundation.Slot
{
  public enum CreditCounterLoopTypes
  {
    GENERIC_DING,
    NORMAL,
    SMALL_JACKPOT,
    LARGE_JACKPOT
  }
}
