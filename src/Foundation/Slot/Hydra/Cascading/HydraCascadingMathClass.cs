/*
 * A LegacyMathModel subclass whose hooks all do nothing: symbol pays are ignored, no math is
 * attached to reels, and the free spins count for any number of cascades is 0 unless a subclass
 * overrides them.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Cascading;

public class HydraCascadingMathClass : LegacyMathModel
{
   //=================================================================================
   // Public Functions
   //=================================================================================
   public HydraCascadingMathClass()
   {
   }

   public override void InitSymbolPays(int[][] slotGameSymbolPays)
   {
   }

   public virtual void AttachMathToReel(int iSetID, int iReelNumber, HydraSlotReel reel)
   {
   }
   
   public virtual int GetNumberOfInitialFreeSpinsByCascade(int iNumberOfCascades)
   {
      return 0;
   }
}
