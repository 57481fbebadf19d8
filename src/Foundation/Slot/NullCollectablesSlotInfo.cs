/*
 * Reports zero potential collectables and a bonus id of 0 for any reel or set.
 */
namespace RENNOTIA.Foundation.Slot
{
	public sealed class NullCollectablesSlotInfo : ICollectablesSlotInfo
	{
		public int GetPotentialCollectablesForReel (uint RSUID)
		{
			return 0;
		}

		public int GetPotentialCollectablesForSet (int iSetID)
		{
			return 0;
		}

		public int GetAssociatedBonusIDForSet (int iSetID)
		{
			return 0;
		}

	}
}
