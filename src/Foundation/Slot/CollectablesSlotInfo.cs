/*
 * Stores a visible-symbol count and a bonus id for each reel set, in arrays sized at construction.
 * It also stores a visible-symbol count for each reel, in a dictionary keyed by set and reel
 * packed as (set << 8) + reel. The explicit interface methods read these values back and give 0
 * for sets outside the range or reels never recorded.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
	public class CollectablesSlotInfo : ICollectablesSlotInfo
	{
		private int _iReelSetCount;
		private int[] _iReelSetVisibleSymbolCounts;
        private int[] _iReelSetBonusIDs;
        private SortedDictionary<uint, int> _iReelNumbersOfVisibleSymbols = new SortedDictionary<uint, int>();

		public CollectablesSlotInfo (int iReelSetCount)
		{
			// Zero or negative counts throw, so both arrays always have at least one slot.
			if (iReelSetCount < 1) {
				throw new Exception ("Your Reel Set Count must be >= 1 [reelSetCount:" + iReelSetCount + "]");
			}

			_iReelSetCount = iReelSetCount;
			_iReelSetVisibleSymbolCounts = new int[iReelSetCount];
            _iReelSetBonusIDs = new int[iReelSetCount];
			for (int i = 0; i < iReelSetCount; i++) {
				_iReelSetVisibleSymbolCounts [i] = 0;
                _iReelSetBonusIDs[i] = 0;
			}
		}

        public void SetReelSetInfo(int iSetID, int iNumberOfVisibleSymbolsOnSet, int iAssociatedBonusID = 0)
        {
            if(iSetID < 0 || iSetID >= _iReelSetCount)
            {
                throw new Exception("Invalid iSetID:" + iSetID + "It should be between 0-" + _iReelSetCount);
            }

            _iReelSetVisibleSymbolCounts[iSetID] = iNumberOfVisibleSymbolsOnSet;
            _iReelSetBonusIDs[iSetID] = iAssociatedBonusID;
        }

		public void SetReelInfo (int iSetID, int iReelID, int iNumberOfVisibleSymbolsOnReel)
		{
			if (iSetID < 0 || iSetID >= _iReelSetCount) {
                throw new Exception("Invalid iSetID:" + iSetID + "It should be between 0 and " + (_iReelSetCount - 1) + " inclusive.");
			}

			if (iReelID < 0) {
                throw new Exception("Invalid iReelID:" + iReelID + "It should be greater than or equal to 0.");
			}

			// This is the same layout as SymbolInfo.MakeRSUID with sub-reel 0. For example, set 2
			// and reel 3 give 2*256+3 = 515, which GetPotentialCollectablesForReel then finds
			// under that RSUID.
			UInt32 uiKey = (UInt32)((iSetID << 8) + iReelID);
			_iReelNumbersOfVisibleSymbols [uiKey] = iNumberOfVisibleSymbolsOnReel;
		}


		int ICollectablesSlotInfo.GetPotentialCollectablesForReel (UInt32 RSUID)
		{
			int iVal = -1;

			// A missing key is stored as 0, so every new RSUID that is queried adds a dictionary
			// entry.
			if (!_iReelNumbersOfVisibleSymbols.TryGetValue (RSUID, out iVal)) {
				_iReelNumbersOfVisibleSymbols [RSUID] = 0;
				iVal = 0;
			}
			return iVal;
		}

		int ICollectablesSlotInfo.GetPotentialCollectablesForSet (int iSetID)
		{
			// Any set id outside 0 to count-1 yields 0 rather than throwing.
			if (iSetID > -1  & iSetID < _iReelSetCount) {
				return _iReelSetVisibleSymbolCounts [iSetID];
			}
			return 0;
		}

        int ICollectablesSlotInfo.GetAssociatedBonusIDForSet(int iSetID)
        {
            if (iSetID > -1 & iSetID < _iReelSetCount)
            {
                return _iReelSetBonusIDs[iSetID];
            }
            return 0;
        }

	}
}
