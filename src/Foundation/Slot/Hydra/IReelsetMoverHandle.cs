/*
 * Exposes a ReelsetMover through a read-only Item property.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public interface IReelsetMoverHandle
    {
        ReelsetMover Item { get; }
    }
}
