/*
 * Three symbol animation states; STOPPED is the default value 0.
 */
namespace RENNOTIA.Foundation.Slot
{
    public enum SymbolAnimStates
    {
        STOPPED,
        ANIMATING,
        INVISIBLE
    }
}
