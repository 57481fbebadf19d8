//Class to handle modifying the reel strips. It's cool, just shunts new reels and updates everything when a bonus game ends.

using P31RestKit;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkDiamonds
{
    /// <summary>
    /// Math model adding heart prize values, heart id weights and bonus reel strips chosen by the
    /// locked pattern.
    /// </summary>
    public class LockItLinkDiamondsMathModel : HydraPhantomMathModel
    {
        private const string HEART_PRIZE_VALUES = "HeartPrizeVals";
        private const string HEART_SYMBOL_IDS = "HeartVals";
        private const string FS_MULTIPLIER = "FS_Mult";
        private const int HEART_ID = 13;
        public string[] sReelSets = {"Main", "Free", "Heart" };
        /// <summary>
        /// Order matters: index is reel set id (0 main, 1 free) plus 2 for reel index 2.
        /// </summary>
        public string[] sHeartIdWeights = { "Main_Heart_R1245", "Free_Heart_R1245", "Main_Heart_R3", "Free_Heart_R3" };

        //Used with weighted random to select from a lower set of options based on the big symbol id.
        //Bonus game monster symbol params are #'s 1-4, but we will only be using 1,2,4 (no wild any more) during the main game
        private PhantomWeightTable pwtHeartSelection;


        //In order to select reel strips for the bonus game (which are altered on load), we will need the relevant pattern
        //Hold that as a reference on the model

        //First, get a set of mappings from the bonus reel window to match with patterns
        private int[] LOCK_IT_REEL_INDICES = {0,3,5,6,7,9,10,11,12,13,14 };
        private int[] currentLockItReelState;
        private int iCurrentPatternIndex;
        private const string PATTERN_TO_REEL_MAP_PREFIX = "PatternMapping_";
        private const int PATTERN_COUNT = 18;

        private const string PATTERN_TO_WINDOW_MAP = "PatternBitFlags";

        private const string LOCK_IT_REEL_PREFIX = "HeartReel_";
        private const int ROWS = 3;

        //Kludged cheat
        public int CHEAT_iProgHeartToLand = -1;

        public LockItLinkDiamondsMathModel()
        {
            foreach(string strReelSet in sReelSets)
            {
                ReelProbKeys.Add(strReelSet);
            }
            foreach (string strWTKey in sHeartIdWeights)
            {
                WeightKeys.Add(strWTKey);
            }

            ValueKeys.Add(HEART_PRIZE_VALUES);
            ValueKeys.Add(HEART_SYMBOL_IDS);
            FreeSpinKeys.Add("FSCount");
            ValueKeys.Add(FS_MULTIPLIER);

            // One entry per bonus window cell, 5 reels by 3 rows.
            currentLockItReelState = new int[15];
            ValueKeys.Add(PATTERN_TO_WINDOW_MAP);
            foreach(int iReel in LOCK_IT_REEL_INDICES)
            {
                ValueKeys.Add(LOCK_IT_REEL_PREFIX + iReel);
            }
            for (int i = 1; i <= PATTERN_COUNT; i++)
            {
                ValueKeys.Add(PATTERN_TO_REEL_MAP_PREFIX + i);
            }

        }


        public override int GetNextReelStop(int iReelSetId, int iReel)
        {
            return base.GetNextReelStop(iReelSetId, iReel);
        }

        protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            // Hearts on main and free sets draw a weighted replacement id; set 2 falls through to
            // the base.
            if (iClumpIndex == HEART_ID && iReelSetId != 2)
            {
                //Idx 2 is bonus reel, quickly return the base class result in that case
                //Sharing this class was a bad idea.
                if(HEART_ID < CHEAT_iProgHeartToLand && iReel == 2)
                {
                    return CHEAT_iProgHeartToLand;
                }
                
                //Idx 0,1 are main/free reel set.
                return GetArrayListValueAt(HEART_SYMBOL_IDS,
                GetWeightTable(sHeartIdWeights[iReelSetId + (iReel == 2 ? 2 : 0)]).GetWeightedRandomID());
            }
            return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
        }

        public int GetValueForHeartSymbol(int iReelSetId, int iReel, int iSymbolId)
        {
            // Heart ids offset from 13: 13 gives 0, and 15 gives prize slot 1 after the decrement.
            int iHeartSymIndex = iSymbolId - HEART_ID;
            if (iHeartSymIndex == 0) //Cut out the No Bonus for this instance of Hearts
            {
                //Idx 2 is the bonus reel set, which always gets some (simple) prize.
                //Idx 0,1 are main/free reel set.
                pwtHeartSelection = GetWeightTable(sHeartIdWeights[iReelSetId + (iReel == 2 ? 2 : 0)]).Clone();

                // Dropping entries 0 to 3 means a plain heart always draws a prize entry from
                // index 4 up.
                for(int i = 0; i < 4; i++)
                {
                    pwtHeartSelection.RemoveWeight(i);
                }
                iHeartSymIndex = pwtHeartSelection.GetWeightedRandomID(); 
            }
            else
            {
                //If we are a (type of) bonus game symbol, we won't have an index 0 in this array, so we need to "recreate" that
                iHeartSymIndex--;
            }

            return GetArrayListValueAt(HEART_PRIZE_VALUES, iHeartSymIndex);
        }

        public int GetFSMultiplier()
        {
            return GetArrayListValueAt(FS_MULTIPLIER, 0);
        }

        protected void SetUpLockItReels()
        {
            //Alter the lockit reel as requested by the bonus game, it's a base class reel!
            for (int i = 0; i < currentLockItReelState.Length; i++)
            {
                int[] reelToCopy = GetLockItReelStrip(currentLockItReelState[i]);

                for (int row = 0; row < reelToCopy.Length; row++)
                {
                    // Rows past the copied strip length keep their old values, and a strip longer
                    // than the saved reel throws.
                    SavedReelProbs[2][i][row] = reelToCopy[row];
                }
            }
        }

        protected int[] GetLockItReelStrip(int iRequestedID)
        {
            return GetArrayList(LOCK_IT_REEL_PREFIX + iRequestedID).ToArray();
        }


        public void SetCurrentPatternIndex(List<SlotSymbolPosition> listHeartPositions)
        {
            //Convert our currently selected pattern to a normalized int, using the shared window layout. Simply bit flag
            int testBits = 0;
            int[] allBits = GetArrayList(PATTERN_TO_WINDOW_MAP).ToArray();
            foreach (SlotSymbolPosition pos in listHeartPositions)
            {
                // Each cell becomes one bit: reel + (row - 1) * 5, so reel 2 row 3 sets bit 12
                // (value 4096); rows are 1-based.
                testBits += (int)Mathf.Pow(2, pos.reel + (pos.row - 1) * 5);
            }
            //Prepare the int testing, and select the reelstrips we will need.
            iCurrentPatternIndex = -1;
            for (int i = 0; i < allBits.Length; i++)
            {
                // With duplicate masks the last match wins.
                if (allBits[i] == testBits)
                {
                    iCurrentPatternIndex = i;
                }
            }
            if (iCurrentPatternIndex == -1)
            {
                // An unknown pattern falls back to the first pattern.
                iCurrentPatternIndex = 0;
            }

            for (int i = 0; i < currentLockItReelState.Length; i++)
            {
                // Pattern mapping keys are 1-based, so pattern index 0 reads "PatternMapping_1".
                currentLockItReelState[i] = GetArrayListValueAt(PATTERN_TO_REEL_MAP_PREFIX + (iCurrentPatternIndex+1), i);
            }

            SetUpLockItReels();
        }


    }
}
