/*
 * Adds heart and lock-it data to the Hydra math model. The constructor registers every key the
 * model reads: reel sets, heart weight tables, prize and symbol id lists, the free-spin
 * multiplier, the pattern bit flags, the lock-it reel strips and the pattern mappings. Mystery
 * heart cells are replaced by weighted heart ids, and GetValueForHeartSymbol turns a heart id into
 * a prize value. SetCurrentPatternIndex turns heart positions into a pattern, looks up its strip
 * ids and writes those strips into the lock-it reel set.
 */
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Foundation.Slot.Middleware;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockitLinkHolidayDiamonds
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class LockitLinkHolidayDiamondsMathModel : HydraPhantomMathModel
	{
		//Begin Hearts Code
		private const string HEART_PRIZE_VALUES = "HeartPrizeVals";
		private const string HEART_SYMBOL_IDS	= "HeartVals";
		private const string FS_MULTIPLIER = "FS_Mult";

		private const int HEART_ID = 13;
		/// <summary>
		/// Only a value above HEART_ID takes effect, and only on reel 2; -1 leaves the weighted
		/// choice in place.
		/// </summary>
		public int CHEAT_iProgHeartToLand = -1; // Set to (HEART_ID + n) to force symbol on reel 2.
		private PhantomWeightTable pwtHeartSelection;

        public string [] sReelSets = { "Main", "Free", "Heart" };
		/// <summary>
		/// Indexed by reel set id, plus 2 on reel 2: set 0 uses entries 0 or 2, set 1 uses entries
		/// 1 or 3.
		/// </summary>
		public string [] sHeartIdWeights = { "Main_Heart_R1245", "Free_Heart_R1245", "Main_Heart_R3", "Free_Heart_R3" };

        //Begin Lock It Link Code
		private int[] currentLockItReelState;
		private int iCurrentPatternIndex;
		private const string PATTERN_TO_REEL_MAP_PREFIX = "PatternMapping_";
		private const int PATTERN_COUNT = 18;
		private const string PATTERN_TO_WINDOW_MAP = "PatternBitFlags";
		private const string LOCK_IT_REEL_PREFIX = "HeartReel_";
		private const int ROWS = 3;
		/// <summary>
		/// Strip ids that get a HeartReel_ key registered; pattern mappings are read through these
		/// keys.
		/// </summary>
		private int[] LOCK_IT_REEL_INDICES = {0,3,5,6,7,9,10,11,12,13,14};
		/// Initialize generated XML variables for reel strip access
		public LockitLinkHolidayDiamondsMathModel()
		{
			//Reel Probs
			foreach (string s in sReelSets)
				ReelProbKeys.Add(s);
			foreach (string s in sHeartIdWeights)
				WeightKeys.Add(s);
			ValueKeys.Add(HEART_PRIZE_VALUES);
			ValueKeys.Add(HEART_SYMBOL_IDS);
			FreeSpinKeys.Add("FSCount");

            ValueKeys.Add(FS_MULTIPLIER);
			// One strip id per lock-it cell, 3 rows by 5 reels.
			currentLockItReelState = new int[ROWS*5];
			ValueKeys.Add(PATTERN_TO_WINDOW_MAP);
			foreach(var i in LOCK_IT_REEL_INDICES){
				ValueKeys.Add(LOCK_IT_REEL_PREFIX + i);
			}
			// Mapping keys run from 1 to PATTERN_COUNT.
			for(int i = 1; i <= PATTERN_COUNT; i++){
				ValueKeys.Add(PATTERN_TO_REEL_MAP_PREFIX + i);
			}
		}

		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			return base.GetNextReelStop(iReelSetId, iReel);
		}

		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			// Heart wildcard weighting for main/free/lockit link games.
			if (iClumpIndex == HEART_ID && iReelSetId != LockitLinkHolidayDiamondsSlotEnums.REEL_SET_LOCKIT)
			{
				// Sim controlled landing on reel 2.
				if (HEART_ID < CHEAT_iProgHeartToLand && iReel == 2) return CHEAT_iProgHeartToLand;
				else return GetArrayListValueAt(HEART_SYMBOL_IDS, GetWeightTable(sHeartIdWeights[iReelSetId + (iReel == 2 ? 2 : 0)]).GetWeightedRandomID());
			}
			else return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
		}


		public int GetValueForHeartSymbol(int iReelSetId, int iReel, int iSymbolId)
		{
			// Example: id 15 gives 2, decremented to 1, so the prize at position 1; the plain
			// heart id gives 0, and a prize is drawn instead.
			int index = iSymbolId - HEART_ID;
			if (index == 0)	// Heart requesting a prize that they don't have the reel stop.
			{
				// The table is cloned so the removals leave the registered one intact; the drawn
				// id is then used as the prize index as it is.
				pwtHeartSelection = GetWeightTable(sHeartIdWeights[iReelSetId + ((iReel == 2) ? 2 : 0)]).Clone();
				for (int i = 0; i < 4; i++) pwtHeartSelection.RemoveWeight(i);	// Clear diamonds
				index = pwtHeartSelection.GetWeightedRandomID();
			}
			else index--;

			return GetArrayListValueAt(HEART_PRIZE_VALUES, index);
		}

		public int GetFSMultiplier()
		{
			return GetArrayListValueAt(FS_MULTIPLIER, 0);
		}

		protected void SetUpLockItReels(){
			for(int i = 0; i < currentLockItReelState.Length; i++){
				int[] reelStrip = GetLockItReelStrip(currentLockItReelState[i]);
				for(int j = 0; j < reelStrip.Length; j++){
					// Cell i of the lock-it set receives its strip; each target row must be at
					// least as long as the strip.
					SavedReelProbs[LockitLinkHolidayDiamondsSlotEnums.REEL_SET_LOCKIT][i][j]=reelStrip[j];
				}
			}
		}
		
		protected int[] GetLockItReelStrip(int iRequestedID)
		{
			return GetArrayList(LOCK_IT_REEL_PREFIX + iRequestedID).ToArray();
		}

		public void SetCurrentPatternIndex(List<SlotSymbolPosition> listHeartPositions) {
			int iPattern = 0;
			int[] iMatrixFlags = GetArrayList(PATTERN_TO_WINDOW_MAP).ToArray();

			foreach (SlotSymbolPosition ssp in listHeartPositions) {
				// Each position sets bit reel + (row - 1) * 5, with rows counted from 1. Example:
				// reel 0 row 1 and reel 2 row 3 give 1 + 4096 = 4097. A position listed twice adds
				// its bit twice.
				iPattern += (int) Mathf.Pow(2f, ssp.reel + ((ssp.row - 1) * 5));
			}

			iCurrentPatternIndex = -1;
			// The last matching flag wins, and no match falls back to pattern 0.
			for (int i = 0; i < iMatrixFlags.Length; i++) {
				if(iMatrixFlags[i] == iPattern) {
					iCurrentPatternIndex = i;
				}
			}

			if (iCurrentPatternIndex == -1) {
				iCurrentPatternIndex = 0;
			}
			for(int i = 0; i < currentLockItReelState.Length; i++){
				// Pattern indices start at 0 but mapping keys start at 1, so pattern 0 reads
				// PatternMapping_1.
				currentLockItReelState[i]=GetArrayListValueAt(PATTERN_TO_REEL_MAP_PREFIX + (iCurrentPatternIndex+1), i);
			}
			// The strips are applied at once, so the lock-it reel set follows the latest heart
			// layout.
			SetUpLockItReels();
		}
	}
}
