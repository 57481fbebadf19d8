/*
 * Six symbol display states. NOT_SHOWN is 0, so a default-initialised value reads as NOT_SHOWN.
 */
namespace RENNOTIA.Foundation.Slot
{
    public enum SymbolStates
    {
        NOT_SHOWN,
        IDLE,
        ANIMATING,
        HIGHLIGHTING,
        FADING_OUT,
        FADING_IN
    }
}
