/*
 * Outcome of a veto request: allowed, denied or no listeners, with fixed values 0 to 2.
 */
namespace RENNOTIA.Foundation.Slot
{
    public enum VetoResult
    {
        ALLOWED     = 0,
        DENIED      = 1,
        NO_LISTENERS = 2
    }
}
