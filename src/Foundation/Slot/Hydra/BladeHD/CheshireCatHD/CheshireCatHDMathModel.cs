using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.CheshireCatHD
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class CheshireCatHDMathModel : HydraPhantomMathModel
    {
        protected int iWheelArrayStop;
        protected int iWheelArrayValue;
        protected int iWheelStateStop;
        protected int iWheelStateValue;
        protected bool[] isReelWild;

        protected const int MAIN_REELSET = 0;
        protected const int FREE_REELSET = 1;

        /// <summary>
        /// The two wheel tables give a weighted stop index; the value tables turn that index into a
        /// count or a wild state.
        /// </summary>
        protected const string WHEEL_ARRAY_STOPS_WEIGHT_TABLE = "ArrayCountWheelStops";
        protected const string WHEEL_STATE_STOPS_WEIGHT_TABLE = "ArrayStateWheelStops";
        protected const string STACK_SYMBOL_WEIGHT_TABLE = "SymbolInsertionIndex";

        protected const string ARRAY_COUNT_VALUE_TABLE = "ArrayCount";
        protected const string WILD_STATE_VALUE_TABLE = "ArrayState";
        protected const string STACK_LENGTH_VALUE_TABLE = "DIMSLength";

        // cheat variables for triggering specific actions on the reel rolls
        public int CHEAT_iWheelArrayStop = -1;
        public int CHEAT_iWheelArrayValue = -1;
        public int CHEAT_iWheelStateStop = -1;
        public int CHEAT_iWheelStateValue = -1;
        public int CHEAT_iMysterySymbol = -1;

        public CheshireCatHDMathModel()
        {
            //these are the specific arrays that are being used in the math
            ReelProbKeys.Add("Main");
            ReelProbKeys.Add("Free");
            WeightKeys.Add(WHEEL_ARRAY_STOPS_WEIGHT_TABLE);
            WeightKeys.Add(WHEEL_STATE_STOPS_WEIGHT_TABLE);
            WeightKeys.Add(STACK_SYMBOL_WEIGHT_TABLE);
            ValueKeys.Add(ARRAY_COUNT_VALUE_TABLE); //for the number of symbols added to the stack
            ValueKeys.Add(WILD_STATE_VALUE_TABLE);
            ValueKeys.Add(STACK_LENGTH_VALUE_TABLE); //for the number of symbols added to the stack

            FreeSpinKeys.Add("FreeSpinsAwarded");
            // Added twice, so the list holds the same key two times.
            FreeSpinKeys.Add("FreeSpinsAwarded");
        }

        //called by the model internally, calculations that need to happen after initialization
        protected override void CreateHydraReelProbs(List<string> sReelProbKeys)
        {
            // Each reel array is lengthened by its stack length so the mystery stack can be placed
            // in it; for example 30 raw stops plus a stack of 4 gives 32.
            base.CreateHydraReelProbs(sReelProbKeys);

            //loop through each reel set, and each reel, changing the lenght to match the expected chosen value
            for (int i = 0; i < SavedReelProbs.Length; i++) //reel set
            {
                for (int ii = 0; ii < SavedReelProbs[i].Length; ii++) //reel
                {
                    int iRawLength = SavedReelProbs[i][ii].Length; //the length of the saved array that will be inserted into the new array
                    // The stack length is read by reel index, so it is the same for every reel
                    // set.
                    int iStackLength = GetArrayListValueAt(STACK_LENGTH_VALUE_TABLE, ii);
                    ReelProbs[i][ii] = new int[iRawLength + iStackLength]; //create a temporary array with the new length
                }
            }
        }

        //called by the partitioner before reel selection, one stop per reel
        protected override void SetReelProbs(bool bDoingFreeSpins)
        {
            //decide what symbols will be replacements
            SetMysteryReplacementSymbols(bDoingFreeSpins);

            //we should not be rolling these things if we are in free spins
            if (bDoingFreeSpins == false)
            {
                //get the bonus wheel stop for the number of symbols in the mystery stack
                RollArrayWheelStop();
                //get the bonus wheel state for all the reels wild
                RollStateWheelStop();
                //set the applicable free spin reels to all wild
                SetReelsToWild();
            }

            //decide what symbol to draw on
            InsertMysterySymbolStack(RollSymbolForStack(), bDoingFreeSpins);
        }

        #region overrides
        public override int GetNextReelStop(int iReelSetId, int iReel)
        {
            // Any reel set id other than 0 is treated as the free set.
            return base.GetNextReelStop((iReelSetId == MAIN_REELSET) ? MAIN_REELSET : FREE_REELSET, iReel);
        }

        public override int[][] GetReelProbsForSet(int iSetID)
        {
            return base.GetReelProbsForSet((iSetID == MAIN_REELSET) ? MAIN_REELSET : FREE_REELSET);
        }
        #endregion

        #region internal functions
        //roll the wheel
        protected void RollArrayWheelStop()
        {
            iWheelArrayStop = (CHEAT_iWheelArrayStop > -1) ? CHEAT_iWheelArrayStop : GetWeightTable(WHEEL_ARRAY_STOPS_WEIGHT_TABLE).GetWeightedRandomID();
            iWheelArrayValue = (CHEAT_iWheelArrayValue > -1) ? CHEAT_iWheelArrayValue : GetArrayListValueAt(ARRAY_COUNT_VALUE_TABLE, iWheelArrayStop);
        }

        //roll the wheel
        protected void RollStateWheelStop()
        {
            iWheelStateStop = (CHEAT_iWheelStateStop > -1) ? CHEAT_iWheelStateStop : GetWeightTable(WHEEL_STATE_STOPS_WEIGHT_TABLE).GetWeightedRandomID();
            iWheelStateValue = (CHEAT_iWheelStateValue > -1) ? CHEAT_iWheelStateValue : GetArrayListValueAt(WILD_STATE_VALUE_TABLE, iWheelStateStop);
            // Turns the state value into five flags, one for each reel.
            isReelWild = IntToBoolVector(iWheelStateValue, 5, true).ToArray();
        }

        //roll for the symbol to go into the stack
        protected int RollSymbolForStack()
        {
            return CHEAT_iMysterySymbol > -1 ? CHEAT_iMysterySymbol : GetWeightTable(STACK_SYMBOL_WEIGHT_TABLE).GetWeightedRandomID();
        }

        protected void InsertMysterySymbolStack(int iSymbol, bool bDoingFreeSpins)
        {
            int iReelSetId = (bDoingFreeSpins == false) ? MAIN_REELSET : FREE_REELSET;
            for (int i = 0; i < 5; i++)
            {
                // During free spins the wild reels are left out, so the stack does not overwrite
                // their wilds.
                if ((bDoingFreeSpins && !isReelWild[i]) || bDoingFreeSpins == false)
                {
                    //the number of stack symbols to use on the reel
                    int iStackLength = GetArrayListValueAt(STACK_LENGTH_VALUE_TABLE, i);
                    //track the original array
                    int iRawIndex = 0;
                    //track the number of additions so we know when we can start adding other values again
                    int iAdditions = 0;
                    for (int ii = 0; ii < ReelProbs[iReelSetId][i].Length; ii++)
                    {
                        //if we still have spaces to insert on this reel
                        if (iAdditions < iStackLength)
                        {
                            //grab the raw probability and check if it's the same symbol that is being inserted
                            if (SavedReelProbs[iReelSetId][i][iRawIndex] == iSymbol)
                            {
                                //overwrite the symbol id in the saved prob array with the new extended prob array
                                ReelProbs[iReelSetId][i][ii] = iSymbol;
                                iAdditions++;
                            }
                            else //just fill the array with the symbol that was there anyway and increment the iterator
                            {
                                ReelProbs[iReelSetId][i][ii] = SavedReelProbs[iReelSetId][i][iRawIndex];
                                iRawIndex++;
                            }
                        }
                        else //just fill the array with the symbol that was there anyway and increment the iterator
                        {
                            // Once the stack is full, the rest of the raw reel is copied in order.
                            ReelProbs[iReelSetId][i][ii] = SavedReelProbs[iReelSetId][i][iRawIndex];
                            iRawIndex++;
                        }
                    }
                }
            }
        }

        protected void SetReelsToWild()
        {
            for (int i = 0; i < 5; i++)
            {
                if (isReelWild[i])
                {
                    // Fills every stop on this free reel with WILD. The stack insert skips these
                    // reels, so the WILDs stay.
                    for (int ii = 0; ii < ReelProbs[FREE_REELSET][i].Length; ii++)
                    {
                        ReelProbs[FREE_REELSET][i][ii] = CheshireCatHDSlotEnums.SYMBOL_WILD;
                    }
                }
            }
        }

        public int GetWheelStopForArrayCount()
        {
            return iWheelArrayStop;
        }

        public List<int> GetWheelValuesArrayCount()
        {
            return GetArrayList(ARRAY_COUNT_VALUE_TABLE);
        }

        public int GetWheelStopForWildState()
        {
            return iWheelStateStop;
        }

        public List<int> GetWheelValuesWildState()
        {
            return GetArrayList(WILD_STATE_VALUE_TABLE);
        }
        #endregion
    }
}
