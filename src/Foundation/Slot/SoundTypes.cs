/*
 * Sound kinds; NONE is 5, and MAX_ENUM, being last, is 6.
 */
namespace RENNOTIA.Foundation.Slot
{
    public enum SoundTypes
    {
        INTRO,
        LEVER_PULL,
        REEL_STOP,
        SMALL_JACKPOT,
        LARGE_JACKPOT,
        NONE,
        MAX_ENUM
    }
}
