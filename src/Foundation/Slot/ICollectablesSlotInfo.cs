/*
 * Queries a slot for potential collectable counts per reel (by RSUID) or per set, and for a set's
 * associated bonus ID.
 */
using System.Xml.Serialization;

namespace RENNOTIA.Foundation.Slot
{
  public interface ICollectablesSlotInfo
  {
    int GetPotentialCollectablesForReel(uint RSUID);
    int GetPotentialCollectablesForSet(int iSetID);
    int GetAssociatedBonusIDForSet(int iSetID);
  }
}
