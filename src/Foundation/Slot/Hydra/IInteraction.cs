/*
 * The smallest interaction contract: one parameterless Interact call that returns nothing.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public interface IInteraction
    {
        void Interact();
    }
}
