/*
 * Declares one parameterless PerformAction call that returns nothing.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public interface IReelsetMoveAction
    {
        void PerformAction();
    }
}
