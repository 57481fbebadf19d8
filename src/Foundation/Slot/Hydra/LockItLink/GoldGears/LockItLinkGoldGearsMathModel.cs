/*
 * Math model for Gold Gears that registers its reel sets, heart weight tables and value lists with
 * the base model, then draws heart symbols and prizes from them. Mystery replacements for heart
 * clumps pick a heart variant from a weight table chosen by reel set and by whether the reel index
 * is 2. SetCurrentPatternIndex turns landed heart cells into a bit mask, matches it to a pattern
 * and loads that pattern's Lock-It strips into reel set 2. The cheat fields force a symbol or
 * multiplier and are cleared after the next strip load.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.GoldGears
{
    public class LockItLinkGoldGearsMathModel : HydraPhantomMathModel
    {
        const string HEART_PRIZE_VALUES = "HeartPrizeVals";
        const string HEART_SYMBOL_IDS = "HeartVals";
        const string FS_MULTIPLIER = "FS_Mult";

        const int HEART_ID = 13;

        /// <summary>
        /// Order matters: position 2, "Heart", is the reel set whose saved strips SetUpLockItReels
        /// overwrites.
        /// </summary>
        public string[] sReelSets = new string[] { "Main", "Free", "Heart" };
        /// <summary>
        /// Indexed by reel-set id plus 2 on reel index 2; for example, reel set 1 on reel 2 gives
        /// index 3, Free_Heart_R3.
        /// </summary>
        public string[] sHeartIdWeights = new string[] { "Main_Heart_R1245", "Free_Heart_R1245", "Main_Heart_R3", "Free_Heart_R3" };

        PhantomWeightTable pwtHeartSelection;

        /// <summary>
        /// Strip ids that have Lock-It reel value lists; the pattern mappings refer to these ids.
        /// </summary>
        private int[] LOCK_IT_REEL_INDICES = new int[] { 0, 3, 5, 6, 7, 9, 10, 11, 12, 13, 14 };


        /// <summary>
        /// One strip id for each of the 15 cells (5 reels by 3 rows), filled from the current
        /// pattern.
        /// </summary>
        int[] currentLockItReelState;

        /// <summary>
        /// At -1 this has no effect; a value above HEART_ID forces that symbol on reel index 2.
        /// </summary>
        public int CHEAT_iProgHeartToLand = -1;
        #region LockItLink Specific



        int iCurrentPatternIndex;

        const string PATTERN_TO_REEL_MAP_PREFIX = "PatternMapping_";
        const int PATTERN_COUNT = 18;
        const string PATTERN_TO_WINDOW_MAP = "PatternBitFlags";
        const string LOCK_IT_REEL_PREFIX = "HeartReel_";
        #endregion

        bool _bCHEATIsCheatingFeatureSymbolType;
        int _iCHEATFeatureSymbolType;

        bool _bCHEATIsCheatingMultiplierFeatureSymbol;
        int _iCHEATMultiplier;
        const int ROWS = 3;

        public LockItLinkGoldGearsMathModel()
            : base()
        {

            foreach (string sKey in sReelSets)
                ReelProbKeys.Add(sKey);

            foreach (string sKey in sHeartIdWeights)
                this.WeightKeys.Add(sKey);

            this.ValueKeys.Add(HEART_PRIZE_VALUES);
            this.ValueKeys.Add(HEART_SYMBOL_IDS);
            this.ValueKeys.Add(FS_MULTIPLIER);
            this.FreeSpinKeys.Add("FSCount");
            this.FreeSpinKeys.Add("FSCount");

            currentLockItReelState = new int[15];


            this.ValueKeys.Add(PATTERN_TO_WINDOW_MAP);

            foreach (int i in LOCK_IT_REEL_INDICES)
            {
                this.ValueKeys.Add(LOCK_IT_REEL_PREFIX + i);
            }

            for (int i = 1; i <= PATTERN_COUNT; i++)
            {
                this.ValueKeys.Add(PATTERN_TO_REEL_MAP_PREFIX + i);
            }

        }

        public bool IsCheatingEnabled
        {
            get; set;
        }

        #region LockItLink Stuff
        public override int GetNextReelStop(int iReelSetId, int iReel)
        {
            return base.GetNextReelStop(iReelSetId, iReel);
        }


        protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            int replacementSymbol = 0;

            // Heart clumps outside reel set 2 get a weighted heart variant; everything else goes
            // to the base.
            if (iClumpIndex == HEART_ID && iReelSetId != 2)
            {
                if (IsCheatingEnabled && _bCHEATIsCheatingFeatureSymbolType == true)
                {
                    replacementSymbol = _iCHEATFeatureSymbolType;
                }
                else
                {
                    // The cheat heart takes priority on reel 2; otherwise the weighted ID selects
                    // an entry from the HeartVals list.
                    replacementSymbol = HEART_ID < CHEAT_iProgHeartToLand && iReel == 2 ? CHEAT_iProgHeartToLand : GetArrayListValueAt(HEART_SYMBOL_IDS, GetWeightTable(sHeartIdWeights[iReelSetId + (iReel == 2 ? 2 : 0)]).GetWeightedRandomID());
                }
            }
            else
                replacementSymbol = base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);

            return replacementSymbol;
        }

        /// <summary>
        /// Heart id 13 draws a prize index from a clone of its weight table with entries 0 to 3
        /// removed, leaving the shared table untouched. Higher ids map directly; for example, 15
        /// gives 15 - 13 - 1 = 1.
        /// </summary>
        public int GetValueForHeartSymbol(int iReelSetId, int iReel, int iSymbolId)
        {
            int iHeartIndex = iSymbolId - HEART_ID;

            if (iHeartIndex == 0)
            {
                pwtHeartSelection = GetWeightTable(sHeartIdWeights[iReelSetId + (iReel == 2 ? 2 : 0)]).Clone();

                // remove weights to exclude for lockit link feature
                for (int i = 0; i < 4; i++)
                {
                    pwtHeartSelection.RemoveWeight(i);
                }

                iHeartIndex = pwtHeartSelection.GetWeightedRandomID();
            }
            else
                iHeartIndex--;

            // A cheated multiplier overrides the drawn prize.
            if (_bCHEATIsCheatingMultiplierFeatureSymbol == true)
            {
                return _iCHEATMultiplier;
            }
            else
            {
                return GetArrayListValueAt(HEART_PRIZE_VALUES, iHeartIndex);
            }
        }

        public int GetFSMultiplier()
        {
            return GetArrayListValueAt(FS_MULTIPLIER, 0);
        }
        #endregion

        #region LockItReel Specific

        protected void SetUpLockItReels()
        {
            for (int i = 0; i < currentLockItReelState.Length; i++)
            {
                // Copies each cell's strip into SavedReelProbs[2] for that cell, replacing what
                // was there.
                int[] reelStrip = GetLockItReelStrip(currentLockItReelState[i]);

                for (int iLockItSlotIndex = 0; iLockItSlotIndex < reelStrip.Length; iLockItSlotIndex++)
                    SavedReelProbs[2][i][iLockItSlotIndex] = (reelStrip[iLockItSlotIndex]);
            }

            if (this.IsCheatingEnabled)
            {
                // Both cheats are cleared, and the multiplier reset to 1, once a strip load has
                // happened, so each cheat applies to a single setup.
                if (_bCHEATIsCheatingFeatureSymbolType == true || _bCHEATIsCheatingMultiplierFeatureSymbol == true)
                {
                    _bCHEATIsCheatingFeatureSymbolType = false;
                    _bCHEATIsCheatingMultiplierFeatureSymbol = false;
                    _iCHEATMultiplier = 1;
                }
            }
        }

        protected int[] GetLockItReelStrip(int iRequestedID)
        {
            return GetArrayList(LOCK_IT_REEL_PREFIX + iRequestedID).ToArray();
        }

        public void SetCurrentPatternIndex(List<SlotSymbolPosition> listHeartPositions)
        {
            int iBitFlags = 0;
            int[] patternFlags = GetArrayList(PATTERN_TO_WINDOW_MAP).ToArray();

            foreach (SlotSymbolPosition slotPos in listHeartPositions)
            {
                // Each heart sets bit reel + (row - 1) * 5, with rows 1-based; for example, reel 2
                // row 3 sets bit 12, adding 4096.
                iBitFlags += (int)Mathf.Pow(2, slotPos.reel + ((slotPos.row - 1) * 5));
            }

            iCurrentPatternIndex = -1;

            // If several entries match, the last one wins; no match falls back to pattern 0.
            for (int i = 0; i < patternFlags.Length; i++)
            {
                if (patternFlags[i] == iBitFlags)
                {
                    iCurrentPatternIndex = i;
                }
            }

            //if our pattern wasnt found in the xml, give it the lowest pattern
            if (iCurrentPatternIndex == -1)
            {
                iCurrentPatternIndex = 0;
            }

            for (int i = 0; i < currentLockItReelState.Length; i++)
            {
                // Pattern mapping lists are numbered from 1, hence the +1.
                currentLockItReelState[i] = GetArrayListValueAt(PATTERN_TO_REEL_MAP_PREFIX + (iCurrentPatternIndex + 1), i);
            }
            SetUpLockItReels();
        }

        /// <summary>
        /// Turning on one cheat turns off the other.
        /// </summary>
        public void SetCheatedFeatureSymbol(bool bIsCheatingFeatureSymbol, int symbolID)
        {
            _bCHEATIsCheatingFeatureSymbolType = bIsCheatingFeatureSymbol;
            _bCHEATIsCheatingMultiplierFeatureSymbol = false;
            _iCHEATFeatureSymbolType = symbolID;
        }

        public void SetCheatedMultiplierFearureSymbol(bool bIsCheatingMultiplierFeatureSymbol, int iMult)
        {
            _bCHEATIsCheatingMultiplierFeatureSymbol = bIsCheatingMultiplierFeatureSymbol;
            _bCHEATIsCheatingFeatureSymbolType = false;
            _iCHEATMultiplier = iMult;
        }

        #endregion

    }
}
