/*
 * Game math built on the shared Hydra model. The constructor registers the table keys the loader
 * must supply, and InitMathVars loads the "Prog" reel set as per-level wheel strips and weights.
 * On each spin start it shuffles the free-spin pick field into a pick script, or uses a valid
 * cheat script when cheating is on, and replays it to fix the free-spin count, multiplier and
 * number of picks before the bonus is shown. Mystery clumps use a weighted draw that either puts
 * symbols 13–17 on reels 0–4 or symbol 12 on every reel. Wheel stops come from per-level weights,
 * shifted by the lowest row holding a trigger symbol.
 */
using UnityEngine;
using Phantom.Graphing;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.ReelRichesFortuneAge
{
	//--------------------------------------------------------------------------
	/// <summary> 
	/// ReelRiches Fortune Age Math Model
	/// </summary> 
	//--------------------------------------------------------------------------
	public partial class ReelRichesFortuneAgeMathModel : HydraPhantomMathModel
	{
		private const string STR_MAIN = "Main";
        private const string STR_FREE = "Free";
        private const string STR_PROG = "Prog";

        /// <summary>
        /// Weight table whose draw result 1 turns the prog symbols on for the spin.
        /// </summary>
        private const string STR_CONST_PROG_ON_REELS        = "Base_ProgFeature_Index_Bet_1";
        private const string STR_CONST_FS_PICK_FIELD        = "FS_Picking_Set";
        private const string STR_CONST_WHEEL_PRIZES         = "WheelPrizeCredits";
        private const string STR_CONST_FS_UPGRADE_MULT      = "FS_Picking_BoostMultiplier";
        private const string STR_CONST_FS_UPGRADE_SPINS     = "FS_Picking_BoostSpins";
        private const string STR_CONST_FS_AWARDED           = "FS_Picking_SpinsAwarded";
        private const string STR_CONST_FS_BASE_MULT         = "FS_Picking_MultiplierAwarded";
        private const string STR_CONST_JP_VALUES            = "JackpotValues";

        /// <summary>
        /// A prize is won when exactly this many picks of it have been revealed.
        /// </summary>
        private const int NUM_PICKS_MATCH_TO_WIN = 3;

        /// <summary>
        /// One strip per jackpot level; each entry is an index into the WheelPrizeCredits list, not
        /// a credit amount.
        /// </summary>
        private int[][] iWheelProbs;
        private WeightedReelInfo wriWheelWeights;

        private int iFinalNumberOfFreeSpins = 0;
        private int iTotalFSPickCount = 0;
        private int iFinalFSMultiplier = 1;

        /// <summary>
        /// Per-reel symbols used for negative clump indexes, refreshed on every
        /// SetMysteryReplacementSymbols call.
        /// </summary>
        private int[] iClumpChoices = new int[] { -1 , -1, -1, -1, -1 };
        private int[] iProgsTurned_ON_Choices = new int[] { 13, 14, 15, 16, 17 };
        private int[] iProgsTurned_OFF_Choices = new int[] { 12 , 12, 12, 12, 12 };

        int[] iCurrentPickemPrizeScript;
        /// <summary>
        /// When cheating is off, the CheatPickedPrizeList getter hands back a fresh single-zero
        /// array, which IsPrizeScriptValid rejects because no prize reaches three picks.
        /// </summary>
        int[] iCheatPickedPrizeList = new int[1];
        bool bCheatProg_ON = false;
        bool bCheatRandomProgTrigger = false;
        //------------
        public bool IsCheatingEnabled { get; set; }
        /// <summary>
        /// Both cheat properties report true only while IsCheatingEnabled is also set.
        /// </summary>
        public bool CheatProgTrigger {
            get { return bCheatRandomProgTrigger && IsCheatingEnabled;}
            set { bCheatRandomProgTrigger = value;}
        }

        public bool CheatProgs_ON {
            get {return bCheatProg_ON && IsCheatingEnabled;}
            set {bCheatProg_ON = value;}
        }

        public int[] CheatPickedPrizeList {
            get { return (IsCheatingEnabled) ? iCheatPickedPrizeList : new int[1]; }
            set { iCheatPickedPrizeList = value; }
        }

        public ReelRichesFortuneAgeMathModel()
		{
			ReelProbKeys.Add(STR_MAIN);
			ReelProbKeys.Add(STR_FREE);

            WeightKeys.Add(STR_CONST_PROG_ON_REELS);

            ValueKeys.Add(STR_CONST_FS_PICK_FIELD);
            ValueKeys.Add(STR_CONST_WHEEL_PRIZES);
            ValueKeys.Add(STR_CONST_FS_UPGRADE_MULT);
            ValueKeys.Add(STR_CONST_FS_UPGRADE_SPINS);
            ValueKeys.Add(STR_CONST_FS_BASE_MULT);
            ValueKeys.Add(STR_CONST_JP_VALUES);

            FreeSpinKeys.Add(STR_CONST_FS_AWARDED);
			FreeSpinKeys.Add(STR_CONST_FS_AWARDED);
		}

        public override void InitMathVars()
        {
            base.InitMathVars();
            // Wheel methods index iWheelProbs and wriWheelWeights, so this must run before they
            // are used or before the bonus wheel info object is built.
            iWheelProbs = Loader.GetReelProbs(STR_PROG);
            wriWheelWeights = Loader.GetWeightedReelInfo(STR_PROG);
        }

        public override void HandleSpinStarted(RENNOTIA.Foundation.Slot.SlotEvent e)
        {
            base.HandleSpinStarted(e);
            // The shuffled order of this field becomes the order in which picks are revealed.
            List<int> pickemField = GetShuffledArrayListClone(STR_CONST_FS_PICK_FIELD);
            HydraUtil.Shuffle(pickemField, true);
            if( IsCheatingEnabled && IsPrizeScriptValid(CheatPickedPrizeList)) {
                iCurrentPickemPrizeScript = CheatPickedPrizeList;
            } else {
                iCurrentPickemPrizeScript = pickemField.ToArray();
            }
            // Resolving the outcome here means the free-spin getters already hold this spin's
            // results before the pick feature plays.
            SetFinalPickemParameters(iCurrentPickemPrizeScript);
        }

        override protected int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            if(CheatProgTrigger) {
                iClumpChoices = (CheatProgs_ON) ? iProgsTurned_ON_Choices : iProgsTurned_OFF_Choices; 
            } else {
                // One draw covers every reel: result 1 gives symbols 13–17 on reels 0–4, and any
                // other result gives 12 everywhere.
                iClumpChoices = (GetWeightTable(STR_CONST_PROG_ON_REELS).GetWeightedRandomID() == 1) ? iProgsTurned_ON_Choices : iProgsTurned_OFF_Choices;
            }
            // The choice is stored before the base call, so any lookup with a negative clump index
            // made during that call reads this spin's choice.
            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        override protected int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            // A negative clump index selects the per-reel prog choice instead of the base table.
            if(iClumpIndex < 0) {
                return iClumpChoices[iReel];
            } else {
                return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
            }
            
        }

        /// <summary>
        /// The count comes from the pick script resolved at spin start; the bonus symbol count is
        /// ignored.
        /// </summary>
        public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
        {
            return iFinalNumberOfFreeSpins;
        }

        public override int GetNumberOfRetriggerFreeSpins(int nBonusSymbols)
        {
            return iFinalNumberOfFreeSpins;
        }

        public int GetNextWheelStop(int iJackpotLevel, List<int> iRowsContainingTriggerSymbols, int iCheatStop = -1)
        {
            // A cheat stop of 0 or more is returned as is, without the weighted draw or the row
            // shift.
            if( iCheatStop >= 0 && IsCheatingEnabled) {
                return iCheatStop;
            }
            // The shift is the lowest trigger row minus one, e.g. rows {2,3} give a shift of 1, so
            // a weighted stop of 41 on a 42-entry strip becomes (41+1+42)%42 = 0.
            int shifts = FindMinimumIntegerInList(iRowsContainingTriggerSymbols)-1;
            int nextStop = wriWheelWeights.Weights[iJackpotLevel].GetWeightedRandomID();
            int wheelLength = iWheelProbs[iJackpotLevel].Length;
            // Adding the strip length before the modulo keeps the result non-negative for small
            // negative shifts, e.g. a lowest row of 0 and stop 0 give (0-1+42)%42 = 41.
            return (nextStop + shifts + wheelLength)%wheelLength; //I hate you negative numbers...I hate you modular arithmetic...
        }

        public int GetPrizeForWheelStop(int iJackpotLevel, int iStop)
        {
            // The strip value is used as the index into the wheel prize list.
            return GetArrayListValueAt(STR_CONST_WHEEL_PRIZES, iWheelProbs[iJackpotLevel][iStop]);
        }

        public int[] GetWheelStripArray(int iJackpotLevel)
        {
            // Returns the stored strip array itself, so a change made by the caller alters the
            // model's strip.
            int[] wheelStrip = iWheelProbs[iJackpotLevel];
            return wheelStrip;
        }

        public int GetJackpotPrize(int iJackpotLevel)
        {
            // Levels 0–5 pass this check; anything else returns -1 without reading the table.
            if(iJackpotLevel < 0 || iJackpotLevel > 5)
                return -1;

            return GetArrayListValueAt(STR_CONST_JP_VALUES, iJackpotLevel);
        }

        public int[] GetPickemPrizeList()
        {
            return iCurrentPickemPrizeScript;
        }
        public int GetPickemFreeSpinsReward(int idx)
        {
            // idx is a prize index 0–6 from the pick script.
            return FreeSpinAwardMap[idx];
        }
        public int GetPickemMutliplierReward(int idx)
        {
            return GetArrayListValueAt(STR_CONST_FS_BASE_MULT, idx);
        }
        public int GetPickemFinalMultiplier()
        {
            return iFinalFSMultiplier;
        }
        public int GetPickemTotalPicks()
        {
            return iTotalFSPickCount;
        }
        public List<int> GetPickemPrizeDistribution()
        {
            // Count per prize index 0–6; only entries 5 and 6 are used elsewhere, as caps in
            // IsPrizeScriptValid.
            return new List<int>(7) { NUM_PICKS_MATCH_TO_WIN, 4, 3, 3, 3, 1, 1};
        }

        /// <summary>
        /// Valid when every entry is 0–6, some prize appears exactly three times and prizes 5 and 6
        /// each appear at most once, e.g. {1,1,1} passes, {1,1,1,1} fails because no prize count
        /// equals exactly three, and an empty script fails.
        /// </summary>
        public bool IsPrizeScriptValid(int[] iPrizeScript)
        {
            bool bIsvalid = false;

            int i = 0;

            List<int> prizeAmounts = new List<int>(new int[7]);

            for(i = 0; i < iPrizeScript.Length; i++) {
                if(iPrizeScript[i] > 6 || iPrizeScript[i] < 0) {
                    return false;
                }
                prizeAmounts[iPrizeScript[i]]++;
            }
            bIsvalid = prizeAmounts.IndexOf(NUM_PICKS_MATCH_TO_WIN) >= 0               && 
                                        prizeAmounts[6] <= GetPickemPrizeDistribution()[6] &&
                                        prizeAmounts[5] <= GetPickemPrizeDistribution()[5];
            return bIsvalid;
        }
        //----------------------------------------------------------------------------
        // HELPER FUNCTIONS
        //----------------------------------------------------------------------------
        private int FindMinimumIntegerInList( List<int> iList)
        {
            if(iList == null || iList.Count <= 0) return -(int)Mathf.Pow(2f, 32);

            int iMinimum = iList[0];
            foreach( int i in iList)
            {
                if(i < iMinimum) {
                     iMinimum = i;
                }
            }
            return iMinimum;
        }

        /// <summary>
        /// Replays the script in order; before counting pick i it checks whether any prize already
        /// has three picks, so the pick count stored is the number of picks made. For
        /// {2,5,2,2,...}, the check at i=4 finds prize 2, giving FreeSpinAwardMap[2] spins, the
        /// prize-2 multiplier plus the prize-5 multiplier upgrade, and 4 picks.
        /// </summary>
        private void SetFinalPickemParameters(int[] iPickemScript)
        {
            int i = 0;
            List<int> prizeCount = new List<int>(new int[7]);

            for(i = 0; i < iPickemScript.Length; i++) {
                if(prizeCount.IndexOf(NUM_PICKS_MATCH_TO_WIN) >= 0 ) {
                    // Only one count rises per step, so at most one prize can be at three when the
                    // check first succeeds.
                    int eventWin = prizeCount.IndexOf(NUM_PICKS_MATCH_TO_WIN);
                    iTotalFSPickCount = i;
                   //congrats! event pick selected, set free spins from pick event
                    iFinalNumberOfFreeSpins = FreeSpinAwardMap[ eventWin ];
                    iFinalFSMultiplier =  GetArrayListValueAt(STR_CONST_FS_BASE_MULT, eventWin);

                    //spin upgrade if final mult prize selected
                    if( prizeCount[6] > 0 ) {
                        iFinalNumberOfFreeSpins += GetArrayListValueAt(STR_CONST_FS_UPGRADE_SPINS, 0);
                    }
                    //multiplier upgrade if final spin prize selected
                    if( prizeCount[5] > 0 ) {
                        iFinalFSMultiplier += GetArrayListValueAt(STR_CONST_FS_UPGRADE_MULT, 0);
                    }
                    break;
                }
                // Counted after the check, so the pick that completes a match is only seen on the
                // following iteration.
                prizeCount[iPickemScript[i]]++;
            }
        }
	}
}
