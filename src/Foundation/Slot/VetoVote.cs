/*
 * A single veto vote: allow, deny or abstain, with fixed values 0 to 2.
 */
namespace RENNOTIA.Foundation.Slot
{
    public enum VetoVote
    {
        ALLOW       = 0,
        DENY        = 1,
        ABSTAIN     = 2
    }
}
