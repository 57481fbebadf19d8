/*
 * A read-write flag for forcing collectable spawning; ISGSlotCollectablesManager inherits it.
 */
namespace RENNOTIA.Foundation.Slot
{
  public interface ICollectablesCanForceSpawning
  {
    bool forceCollectableSpawning { get; set; }
  }
}
