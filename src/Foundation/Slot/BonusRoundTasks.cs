/*
 * Kinds of task a bonus round can carry out; NONE is 0, so it is the default value.
 */
namespace RENNOTIA.Foundation.Slot
{
  public enum BonusRoundTasks
  {
    NONE,
    PAYOUT,
    FREE_SPINS,
    BONUS,
  }
}
