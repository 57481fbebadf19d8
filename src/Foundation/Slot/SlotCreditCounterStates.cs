/*
 * The three credit counter states, with fixed values 0 to 2.
 */
namespace RENNOTIA.Foundation.Slot
{
    public enum SlotCreditCounterStates
    {
        IDLE = 0,
        LOOPING = 1,
        PLAYING_STINGER = 2
    }
}
