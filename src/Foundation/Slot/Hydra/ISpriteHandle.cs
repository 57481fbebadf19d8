/*
 * Read-only identity for a sprite handle: its own ID and an owner ID.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public interface ISpriteHandle
    {
        int ID { get; }
        int OwnerID { get; }
    }
}
