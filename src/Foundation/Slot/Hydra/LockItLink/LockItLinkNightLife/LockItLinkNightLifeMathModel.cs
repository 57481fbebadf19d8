/*
 * Extends the Hydra math model with heart symbols and the lock-it feature. The constructor
 * registers the reel, weight and value keys that the model later reads. Mystery hearts on the Main
 * and Free reel sets are replaced by ids drawn from weight tables, and the LockItSelect reel set
 * uses one shared stop for every reel. SetCurrentPatternIndex turns heart positions into a 15-bit
 * mask, finds the matching pattern and loads its strips into reel set 3.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkNightLife
{
	using UnityEngine;
	using System.Collections.Generic;
	using Unity.IL2CPP.CompilerServices;

	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class LockItLinkNightLifeMathModel : HydraPhantomMathModel
	{
		
		//------------------------------------------------------------
		// Data Keys
		//------------------------------------------------------------
		public string[] sReelSets = new string[]{"Main", "Free", "LockItSelect", "Heart"};
		/// <summary>
		/// Mystery hearts index this by twice the reel set id, plus 1 on reel 2: Main uses R1245 or
		/// R3, and Free uses FS_Heart_Value on both. GetValueForHeartSymbol indexes it by the reel
		/// set id, plus 1 on reel 2.
		/// </summary>
		public string[] sHeartIdWeights = new string[]{"Main_Heart_R1245", "Main_Heart_R3", "FS_Heart_Value", "FS_Heart_Value"};

        /// <summary>
        /// Strip ids that have a registered HeartReel_ key; pattern maps must name only these ids,
        /// or GetLockItReelStrip has no table to read.
        /// </summary>
        private int[] LOCK_IT_REEL_INDICES = new int[] { 0, 3, 5, 6, 7, 9, 10, 11, 12, 13, 14 };

        /// <summary>
        /// When above 11, it replaces any mystery heart on reel 2 of the Main or Free reel set; -1
        /// leaves the weighted draw alone.
        /// </summary>
        public int CHEAT_iProgHeartToLand = -1;

		private const string HEART_PRIZE_VALUES = "HeartPrizeVals";
		private const string HEART_SYMBOL_IDS = "HeartVals";

		private const string FS_MULTIPLIER = "FS_Mult";
		
		/// <summary>
		/// Plain heart symbol id. Prize hearts use the ids above it, with 12 mapping to prize index
		/// 0.
		/// </summary>
		private const int HEART_ID = 11;
		//------------------------------------------------------------
		
        private PhantomWeightTable pwtHeartSelection;
		/// <summary>
		/// Strip id for each of the 15 cells (5 reels by 3 rows), in the order of the pattern bit
		/// numbers.
		/// </summary>
		private int[] currentLockItReelState;
		private int iCurrentPatternIndex;
		private const string PATTERN_TO_REEL_MAP_PREFIX = "PatternMapping_";
        private const int PATTERN_COUNT = 18;
		private const string PATTERN_TO_WINDOW_MAP = "PatternBitFlags";
		private const string LOCK_IT_REEL_PREFIX = "HeartReel_";
        /// <summary>
        /// Drawn once per spin in SetMysteryReplacementSymbols and returned for every reel of reel
        /// set 2.
        /// </summary>
        private int iLockItSelectReelStop = 0;
        private const int ROWS = 3;
        
        //-----------------------------------------
        public LockItLinkNightLifeMathModel()
        {
            ///////////////////////////////////////////////////////////////////
            /// REEL TABLES
            ///////////////////////////////////////////////////////////////////

            foreach (string key in sReelSets)
            {
                ReelProbKeys.Add(key);
            }

            ///////////////////////////////////////////////////////////////////
            /// WEIGHT TABLE
            ///////////////////////////////////////////////////////////////////

            foreach (string key in sHeartIdWeights)
            {
                // FS_Heart_Value appears twice in sHeartIdWeights, so this check keeps a single
                // key.
                if (!WeightKeys.Contains(key))
                {
                    WeightKeys.Add(key);
                }
            }
			
			
			
            ///////////////////////////////////////////////////////////////////
            /// VALUE TABLE
            ///////////////////////////////////////////////////////////////////
			ValueKeys.Add(FS_MULTIPLIER);
			ValueKeys.Add(HEART_PRIZE_VALUES);
			ValueKeys.Add(HEART_SYMBOL_IDS);

            ////Add FS id Keys
            FreeSpinKeys.Add("FSCount");
            FreeSpinKeys.Add("FSCount");

            // 15 cells, matching bit numbers 0 to 14 in SetCurrentPatternIndex.
            currentLockItReelState = new int[15];

            ValueKeys.Add(PATTERN_TO_WINDOW_MAP);

            foreach (int lockitColumnId in LOCK_IT_REEL_INDICES)
            {
                ValueKeys.Add(LOCK_IT_REEL_PREFIX + lockitColumnId);
            }

            // Registers PatternMapping_1 to PatternMapping_18, numbered from one to match
            // iCurrentPatternIndex + 1.
            for (int i = 1; i <= PATTERN_COUNT; i++)
            {
                ValueKeys.Add(PATTERN_TO_REEL_MAP_PREFIX + i);
            }
		}//LockItLinkNightLifeMathModel()

        //-----------------------------------------
		public override int GetNextReelStop(int iReelSetId, int iReel)
        {
            // Reel set 2 (LockItSelect) stops every reel at the same position.
            if (iReelSetId == 2) 
            {
                return iLockItSelectReelStop;
            }
			
			return base.GetNextReelStop(iReelSetId, iReel);
		}//GetNextReelStop()

        //-----------------------------------------
		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            // Drawn from reel 0 of reel set 2 before the base replacement, which fixes the shared
            // stop for this spin.
            iLockItSelectReelStop = GetRandomStopForReel(2, 0);

            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }//SetMysteryReplacementSymbols()

        //-----------------------------------------
        protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            // Only clumps of symbol 11 on Main (0) or Free (1) are replaced with weighted heart
            // ids.
            if(iClumpIndex == HEART_ID && iReelSetId < 2)
            {
                if (HEART_ID < CHEAT_iProgHeartToLand && iReel == 2)
                {
                    return CHEAT_iProgHeartToLand;
                }

                // The weight table index is reel set id * 2, plus 1 on reel 2, and the drawn id
                // indexes HeartVals to get the symbol id. Example: Main reel 2 gives 1
                // (Main_Heart_R3), and Free reel 0 gives 2 (FS_Heart_Value).
                return (GetArrayListValueAt(HEART_SYMBOL_IDS,
                    GetWeightTable(sHeartIdWeights[iReelSetId * 2 + (iReel == 2 ? 1 : 0)]).GetWeightedRandomID()));
            }
            
            return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
        }//GetMysteryReplacementSymbol()
		
		//-----------------------------------------
        public int GetValueForHeartSymbol(int iReelSetId, int iReel, int iSymbolId)
        {
            // Offset from the plain heart id; prize hearts map directly, so id 12 gives index 0
            // and id 14 gives index 2.
            int tempIndex = iSymbolId - HEART_ID;
            if (tempIndex == 0)
            {
                // A plain heart draws its prize from a clone of the table at reel set id plus 1 on
                // reel 2, which leaves the shared table unchanged. Entries 0 to 3 are removed from
                // the clone, and the drawn id becomes the prize index.
                pwtHeartSelection = GetWeightTable(sHeartIdWeights[iReelSetId + (iReel == 2 ? 1 : 0)]).Clone(); 
                for (int i = 0; i < 4; i++)
                {
                    pwtHeartSelection.RemoveWeight(i);
                }
                tempIndex = pwtHeartSelection.GetWeightedRandomID();
            }
            else
            {
                tempIndex = tempIndex - 1;
            }
            return GetArrayListValueAt(HEART_PRIZE_VALUES, tempIndex);
        }//GetValueForHeartSymbol()
		//-----------------------------------------
        public int GetValueForGoldLockItSymbol(int iSymbolID)
		{
            // Same mapping as prize hearts: id 12 reads HeartPrizeVals entry 0.
            return GetArrayListValueAt(HEART_PRIZE_VALUES, (iSymbolID - 12));
        }//GetValueForGoldLockItSymbol()

        //-----------------------------------------
        public int GetFSMultiplier(int iNumWildSymbolsLanded)
        {
            // FS_Mult is indexed directly by the number of wilds landed.
            return GetArrayListValueAt(FS_MULTIPLIER, iNumWildSymbolsLanded);
        }//GetFSMultiplier()

        //-----------------------------------------
        protected void SetUpLockItReels() 
		{
            for (int i = 0; i < currentLockItReelState.Length; i++)
            {
                // Each cell's strip id names the HeartReel_ table that is copied into that cell's
                // reel of reel set 3.
                int[] pattern = GetLockItReelStrip(currentLockItReelState[i]);
                for (int j = 0; j < pattern.Length; j++)
                {
                    SavedReelProbs[3][i][j] = pattern[j];
                }
            }
		}//SetUpLockItReels()

        //-----------------------------------------
		protected int[] GetLockItReelStrip(int iRequestedID)
		{
			return GetArrayList(LOCK_IT_REEL_PREFIX + iRequestedID).ToArray();
		}//GetLockItReelStrip()

        //-----------------------------------------
        public void SetCurrentPatternIndex(List<SlotSymbolPosition> listHeartPositions)
		{
			int iBitFlags = 0;
			int[] iPatternFlags = GetArrayList(PATTERN_TO_WINDOW_MAP).ToArray();
			
			foreach(SlotSymbolPosition heartPosition in listHeartPositions)
			{
                // The bit number is reel + (row - 1) * 5, with rows counted from 1. Example:
                // hearts at reel 0 row 1 and reel 2 row 2 give 2^0 + 2^7 = 129.
                iBitFlags += (int)Mathf.Pow(2,(heartPosition.reel + ((heartPosition.row - 1) * 5)));
			}
			
			iCurrentPatternIndex = -1;
			
			// If the same mask appears more than once, the last matching entry wins.
			for(int i = 0; i < iPatternFlags.Length; i++)
			{
				if(iPatternFlags[i] == iBitFlags)
				{
					iCurrentPatternIndex = i;
				}
			}
			
            
            if(iCurrentPatternIndex == -1)
            { //somebody didnt add the pattern bit... 
                iCurrentPatternIndex = 0; //we go default here.
            }
            
            for (int i = 0; i < currentLockItReelState.Length; i++)
            {
                // The key is numbered from one, and entry i is the strip id for cell i.
                currentLockItReelState[i] = GetArrayListValueAt(PATTERN_TO_REEL_MAP_PREFIX + (iCurrentPatternIndex + 1), i);
            }

			// Strips are loaded only after all 15 ids have been set.
			SetUpLockItReels();
		}//SetCurrentPatternIndex()
		
	}//LockItLinkNightLifeMathModel
}//RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkNightLife
