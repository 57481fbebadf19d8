/*
 * A slot math model that names its reel, weight and value tables in the constructor and then reads
 * them back by the same strings. On top of the base mystery-symbol replacement it adds a
 * progressive wheel, free-spin game type draws and per-reel wild overrides.
 * SetMysteryReplacementSymbols draws fresh per-spin state (clump choices in the base game,
 * wild-reel flags in free spins), and the GetMysteryReplacementSymbol override reads that state,
 * so the former must run first in a spin. The wheel methods read arrays that only InitMathVars
 * loads.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.HighClass
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class HighClassMathModel : HydraPhantomMathModel
    {
        /// <summary>
        /// Reel-set names; the free-spin prefix gets the suffixes 1 to 5 in the constructor.
        /// </summary>
        private const string STR_REELS_MAIN = "Main";
        private const string STR_REELS_FS_PREFIX = "FS_Config";
        private const string STR_REELS_PROGRESSIVE = "Progressive";

        // WEIGHT KEYS
        private const string STR_WEIGHTS_PROG_ON_REELS = "Base_ProgFeature_Index_Bet_1";
        /// <summary>
        /// Each prefix below gets the suffixes 1 to 5 in the constructor.
        /// </summary>
        private const string STR_WEIGHTS_PROG_MYSTERY_CREDITS_PREFIX = "ProgFeature_Reveal_Symbol_Table_MYST_CREDITS_1_";
        private const string STR_WEIGHTS_BASE_MYSTERY_SYMBOL_PREFIX = "Base_Reveal_Symbol_Table_MYST_";
        /// <summary>
        /// With suffixes 1 to 5 this yields the same keys that GetFreeSpinsBonusAward spells out as
        /// literals; its "Random" variant is registered separately in the constructor.
        /// </summary>
        private const string STR_WEIGHTS_FREE_BONUS_PREFIX = "FS_BONUS_1_5_Award_Selected_FSConfig";
        private const string STR_WEIGHTS_FREE_RANDOM_INDEX = "FreeSpins_Random_Selection_Index";
        private const string STR_WEIGHTS_FREE_3_MULTIPLIER = "FSConfig3_Multiplier";
        private const string STR_WEIGHTS_FREE_4_WILD_INDEX = "FSConfig4_WildIndex";
        private const string STR_WEIGHTS_FREE_5_WILD_INDEX = "FSConfig5_WildIndex";

        // VALUES KEYS
        private const string STR_VALUES_FREE_SPINS_NUMBER = "NumFreeSpins";
        private const string STR_VALUES_FREE_SPINS_NUMBER_INDEX = "FreeSpins_Random_Selection_SpinsIndex";
        private const string STR_VALUES_FREE_SPINS_RANDOM_SELECTION = "FreeSpins_Random_Selection_Configuration";
        private const string STR_VALUES_PROG_VALUE_PREFIX = "BetValueProg";
        private const string STR_VALUES_PROG_VALUES = "ProgValues";
        private const string STR_VALUES_WHEEL_PRIZES = "WheelPrizeCredits";
        private const string STR_VALUES_BONUS_WILD_SCATTER_PAY = "BonusWildScatterPay";

        /// <summary>
        /// Upper bounds of the constructor loops that append the numeric suffixes.
        /// </summary>
        private const int iNumberOfFreeSpinReels = 5;
        private const int iNumberOfMysteryCredits = 5;
        private const int iNumberOfMysterySymbols = 5;
        private const int iNumberOfProgressiveValues = 5;

        // Reels + Weights
        private int[][] iWheelProbs;
        /// <summary>
        /// Weights per jackpot level; entry n gives the draw used to pick a stop on strip
        /// iWheelProbs[n].
        /// </summary>
        private WeightedReelInfo wriWheelWeights;

        // Progressive on Reels
        private int[] iProgTurnedOn;
        /// <summary>
        /// Replacement symbol per reel for base-game clumps with a negative index, refilled on each
        /// base-game spin.
        /// </summary>
        private int[] iClumpChoice;

        // Free Spins
        private System.Collections.Generic.List<bool> bIsReelWildTwoWildReels;
        /// <summary>
        /// Five per-reel flags each, rebuilt on every SetMysteryReplacementSymbols call.
        /// </summary>
        private System.Collections.Generic.List<bool> bIsReelWildThreeWildReels;

        // Cheat
        private int _iCheatProgTrigger;

        public bool IsCheatingEnabled { get; set; }

        /// <summary>
        /// Reads as -1 whenever cheating is off, so a stored value has no effect until
        /// IsCheatingEnabled is set.
        /// </summary>
        public int iCheatProgTrigger
        {
            get
            {
                return IsCheatingEnabled ? _iCheatProgTrigger : -1;
            }
            set
            {
                _iCheatProgTrigger = value;
            }
        }

        /// <summary>
        /// Registers every table name in ReelProbKeys, WeightKeys and ValueKeys; the same strings
        /// are later passed to GetWeightTable and GetArrayListValueAt.
        /// </summary>
        public HighClassMathModel()
        {
            iProgTurnedOn = new[] { 19, 20, 21, 22, 23 };
            iClumpChoice = new int[5];

            bIsReelWildTwoWildReels = new System.Collections.Generic.List<bool>(5);
            bIsReelWildThreeWildReels = new System.Collections.Generic.List<bool>(5);

            _iCheatProgTrigger = -1;

            // Initialize Main Reels
            ReelProbKeys.Add(STR_REELS_MAIN);

            // Initialize Keys
            WeightKeys.Add(STR_WEIGHTS_PROG_ON_REELS);
            WeightKeys.Add("FS_BONUS_1_5_Award_Selected_FSConfigRandom");
            WeightKeys.Add(STR_WEIGHTS_FREE_RANDOM_INDEX);
            WeightKeys.Add(STR_WEIGHTS_FREE_3_MULTIPLIER);
            WeightKeys.Add(STR_WEIGHTS_FREE_4_WILD_INDEX);
            WeightKeys.Add(STR_WEIGHTS_FREE_5_WILD_INDEX);
            ValueKeys.Add(STR_VALUES_FREE_SPINS_NUMBER);
            ValueKeys.Add(STR_VALUES_FREE_SPINS_NUMBER_INDEX);
            ValueKeys.Add(STR_VALUES_FREE_SPINS_RANDOM_SELECTION);
            ValueKeys.Add(STR_VALUES_PROG_VALUES);
            ValueKeys.Add(STR_VALUES_WHEEL_PRIZES);
            ValueKeys.Add(STR_VALUES_BONUS_WILD_SCATTER_PAY);

            string strConvertor;

            // For example, i = 3 adds "FS_Config3" and "FS_BONUS_1_5_Award_Selected_FSConfig3".
            for (int i = 1; i <= iNumberOfFreeSpinReels; ++i)
            {
                strConvertor = i.ToString();
                ReelProbKeys.Add(STR_REELS_FS_PREFIX + strConvertor);
                WeightKeys.Add(STR_WEIGHTS_FREE_BONUS_PREFIX + strConvertor);
            }

            for (int i = 1; i <= iNumberOfMysteryCredits; ++i)
            {
                strConvertor = i.ToString();
                WeightKeys.Add(STR_WEIGHTS_PROG_MYSTERY_CREDITS_PREFIX + strConvertor);
            }

            for (int i = 1; i <= iNumberOfMysterySymbols; ++i)
            {
                strConvertor = i.ToString();
                WeightKeys.Add(STR_WEIGHTS_BASE_MYSTERY_SYMBOL_PREFIX + strConvertor);
            }

            for (int i = 1; i <= iNumberOfProgressiveValues; ++i)
            {
                strConvertor = i.ToString();
                ValueKeys.Add(STR_VALUES_PROG_VALUE_PREFIX + strConvertor);
            }
        }

        /// <summary>
        /// A linear scan keeps the smallest value seen; for {3, 1, 2} it returns 1.
        /// </summary>
        private int FindMinimumIntegerInList(System.Collections.Generic.List<int> iList)
        {
            if (iList == null || iList.Count <= 0)
            {
                return -(int)UnityEngine.Mathf.Pow(2, 32);
            }

            int iMin = iList[0];

            foreach (int iValue in iList)
            {
                if (iValue < iMin)
                {
                    iMin = iValue;
                }
            }

            return iMin;
        }

        /// <summary>
        /// Loads the Progressive wheel strips and weights that GetNextWheelStop,
        /// GetPrizeForWheelStop and GetWheelStripArray index by jackpot level.
        /// </summary>
        override public void InitMathVars()
        {
            base.InitMathVars();

            iWheelProbs = Loader.GetReelProbs(STR_REELS_PROGRESSIVE);
            wriWheelWeights = Loader.GetWeightedReelInfo(STR_REELS_PROGRESSIVE);
        }

        override protected int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            int iProgNum = 0;

            int iNumWild2 = 0;
            int iNumWild3 = 0;

            // Both flag lists are replaced with all-false lists on every call, so a base-game spin
            // leaves no reel flagged wild.
            bIsReelWildTwoWildReels.Clear();
            bIsReelWildThreeWildReels.Clear();

            bIsReelWildTwoWildReels = new System.Collections.Generic.List<bool> {
                false, false, false, false, false
            };

            bIsReelWildThreeWildReels = new System.Collections.Generic.List<bool> {
                false, false, false, false, false
            };

            // Determine which reels are wild reels
            if (bDoingFreeSpins)
            {
                // Each drawn ID is turned by IntToBoolVector into five per-reel flags for game
                // types 4 and 5.
                iNumWild2 = GetWeightTable(STR_WEIGHTS_FREE_4_WILD_INDEX).GetWeightedRandomID();
                bIsReelWildTwoWildReels = IntToBoolVector(iNumWild2, 5, true);

                iNumWild3 = GetWeightTable(STR_WEIGHTS_FREE_5_WILD_INDEX).GetWeightedRandomID();
                bIsReelWildThreeWildReels = IntToBoolVector(iNumWild3, 5, true);
            }

            // Determine how many progressives are triggered (for base game only)
            if (bDoingFreeSpins == false)
            {
                // In the base game a cheat value, when enabled, replaces the weighted draw.
                iProgNum = GetWeightTable(STR_WEIGHTS_PROG_ON_REELS).GetWeightedRandomID();

                if (iCheatProgTrigger != -1)
                {
                    iProgNum = iCheatProgTrigger;
                }

                // Determine clump choices on reels
                for (int i = 0; i < 5; ++i)
                {
                    // Only zero versus nonzero matters: 0 sets every reel to 18, while any other
                    // count copies 19 to 23 into reels 0 to 4.
                    if (iProgNum == 0)
                    {
                        iClumpChoice[i] = 18;
                    }
                    else
                    {
                        iClumpChoice[i] = iProgTurnedOn[i];
                    }
                }

                // Clearing the cheat here makes it apply to one base-game spin only.
                iCheatProgTrigger = -1;
            }

            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        /// <summary>
        /// Reel set 0 with a negative clump index uses iClumpChoice. On reel sets 4 and 5 a flagged
        /// reel turns clump 17 into symbol 24 and any other clump into 0, while unflagged reels
        /// fall back to the base method. iReel indexes five-entry lists, so it must lie from 0 to
        /// 4.
        /// </summary>
        override protected int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            int iReplacementSymbol = 0;

            if (iReelSetId == 0)
            {
                return iClumpIndex < 0 ? iClumpChoice[iReel] : base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
            }
            else if (iReelSetId == 4)
            {
                if (bIsReelWildTwoWildReels[iReel] && iClumpIndex == 17)
                {
                    iReplacementSymbol = 24;
                }
                else if (bIsReelWildTwoWildReels[iReel])
                {
                    iReplacementSymbol = 0;
                }
                else
                {
                    iReplacementSymbol = base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
                }
            }
            else if (iReelSetId == 5)
            {
                if (bIsReelWildThreeWildReels[iReel] && iClumpIndex == 17)
                {
                    iReplacementSymbol = 24;
                }
                else if (bIsReelWildThreeWildReels[iReel])
                {
                    iReplacementSymbol = 0;
                }
                else
                {
                    iReplacementSymbol = base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
                }
            }
            else
            {
                return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
            }

            return iReplacementSymbol;
        }

        /// <summary>
        /// A cheat stop is returned as given when cheating is on. Otherwise the stop is the
        /// weighted draw offset by the lowest trigger row minus one, and adding the strip length
        /// keeps the sum non-negative before the modulo. For rows {2, 4}, a draw of 7 and a strip
        /// of 10: (7 + 1 + 10) % 10 = 8. For rows {0} and a draw of 0: (0 - 1 + 10) % 10 = 9.
        /// </summary>
        public int GetNextWheelStop(int iJackpotLevel, System.Collections.Generic.List<int> iRowsContainingTriggerSymbols, int iCheatStop = -1)
        {
            if (iCheatStop >= 0 && IsCheatingEnabled == true)
            {
                return iCheatStop;
            }

            int iMinTriggerRow = FindMinimumIntegerInList(iRowsContainingTriggerSymbols) - 1;
            int iWheelSpinProb = wriWheelWeights.Weights[iJackpotLevel].GetWeightedRandomID();
            int iNumWheelSpins = iWheelProbs[iJackpotLevel].Length;
            int iNextWheelStop = (iWheelSpinProb + iMinTriggerRow + iNumWheelSpins) % iNumWheelSpins;

            return iNextWheelStop;
        }

        public int GetPrizeForWheelStop(int iJackpotLevel, int iStop)
        {
            // The strip entry at the stop is itself an index into the WheelPrizeCredits list.
            int iPrize = GetArrayListValueAt(STR_VALUES_WHEEL_PRIZES, iWheelProbs[iJackpotLevel][iStop]);

            return iPrize;
        }

        /// <summary>
        /// Returns the loaded array itself, so a caller that writes to it changes the model's wheel
        /// strip.
        /// </summary>
        public int[] GetWheelStripArray(int iJackpotLevel)
        {
            return iWheelProbs[iJackpotLevel];
        }

        public int GetJackpotPrize(int iJackpotLevel)
        {
            // Levels 0 to 5 read the ProgValues list; anything else returns -1.
            if (iJackpotLevel < 0 || iJackpotLevel > 5)
            {
                return -1;
            }
            else
            {
                return GetArrayListValueAt(STR_VALUES_PROG_VALUES, iJackpotLevel);
            }
        }

        public int GetFreeSpinsBonusAward(int iChosenGameType)
        {
            int iFreeSpinsBonusAward = 0;

            // -1 maps to 999, which selects the Random award table; any other value outside 1 to 5
            // falls through the switch and returns 0.
            if (iChosenGameType == -1)
            {
                iChosenGameType = 999;
            }

            switch (iChosenGameType)
            {
                case 1:
                    iFreeSpinsBonusAward = GetWeightTable("FS_BONUS_1_5_Award_Selected_FSConfig1").GetWeightedRandomID();
                    break;
                case 2:
                    iFreeSpinsBonusAward = GetWeightTable("FS_BONUS_1_5_Award_Selected_FSConfig2").GetWeightedRandomID();
                    break;
                case 3:
                    iFreeSpinsBonusAward = GetWeightTable("FS_BONUS_1_5_Award_Selected_FSConfig3").GetWeightedRandomID();
                    break;
                case 4:
                    iFreeSpinsBonusAward = GetWeightTable("FS_BONUS_1_5_Award_Selected_FSConfig4").GetWeightedRandomID();
                    break;
                case 5:
                    iFreeSpinsBonusAward = GetWeightTable("FS_BONUS_1_5_Award_Selected_FSConfig5").GetWeightedRandomID();
                    break;
                case 999:
                    iFreeSpinsBonusAward = GetWeightTable("FS_BONUS_1_5_Award_Selected_FSConfigRandom").GetWeightedRandomID();
                    break;
            }

            return iFreeSpinsBonusAward;
        }

        public int GetNumberOfFreeSpins(int iChosenGameType)
        {
            // The game type is used directly as the index into the NumFreeSpins list.
            return GetArrayListValueAt(STR_VALUES_FREE_SPINS_NUMBER, iChosenGameType);
        }

        /// <summary>
        /// One weighted draw indexes two value lists. Element 0 is the
        /// Random_Selection_Configuration entry at the drawn index. Element 1 is the NumFreeSpins
        /// entry at the index read from the SpinsIndex list.
        /// </summary>
        public int[] GetFreeSpinsRandomGameType()
        {
            int iFreeSpinsRandomSelectionIndex = GetWeightTable(STR_WEIGHTS_FREE_RANDOM_INDEX).GetWeightedRandomID();
            int iFreeSpinsRandomSelectionNumberIndex = GetArrayListValueAt(STR_VALUES_FREE_SPINS_NUMBER_INDEX, iFreeSpinsRandomSelectionIndex);
            int iFreeSpinsRandomSelectionNumber = GetArrayListValueAt(STR_VALUES_FREE_SPINS_NUMBER, iFreeSpinsRandomSelectionNumberIndex);
            int iNumberOfFreeSpins = GetArrayListValueAt(STR_VALUES_FREE_SPINS_RANDOM_SELECTION, iFreeSpinsRandomSelectionIndex);

            return new[] { iNumberOfFreeSpins, iFreeSpinsRandomSelectionNumber };
        }

        public int GetFreeSpinsMultiplier(int iGameType)
        {
            int iFreeSpinMultiplier = 1;

            // Only game type 3 draws a multiplier, and the weighted ID itself is the multiplier;
            // every other type gets 1.
            if (iGameType == 3)
            {
                iFreeSpinMultiplier = GetWeightTable(STR_WEIGHTS_FREE_3_MULTIPLIER).GetWeightedRandomID();
            }

            return iFreeSpinMultiplier;
        }

        public System.Collections.Generic.List<bool> GetFreeSpinsWildReels(int iGameType)
        {
            // Types 4 and 5 get the live lists from the latest SetMysteryReplacementSymbols call.
            // Because that call replaces the lists, a reference kept from earlier keeps the older
            // flags. Other types get a new all-false list.
            if (iGameType == 4)
            {
                return bIsReelWildTwoWildReels;
            }
            else if (iGameType == 5)
            {
                return bIsReelWildThreeWildReels;
            }
            else
            {
                return new System.Collections.Generic.List<bool>
                {
                    false, false, false, false, false
                };
            }
        }

        public int GetBonusWildScatterPay(int iNumberOfBonusSymbolsLanded)
        {
            // The number of bonus symbols landed is the index into the scatter pay list.
            return GetArrayListValueAt(STR_VALUES_BONUS_WILD_SCATTER_PAY, iNumberOfBonusSymbolsLanded);
        }
    }
}
