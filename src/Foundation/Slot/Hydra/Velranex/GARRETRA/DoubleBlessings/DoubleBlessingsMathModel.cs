/*
 * Registers the keys that the base math model loads: the main and free reel strips, a picking
 * weight table, four progressive reset values, the box-open numerator and denominator, a
 * prize-type list and the free spin count. It exposes the jackpot reset values and a random
 * trigger check scaled by the number of wilds. It also builds a 12-pick prize list in which only
 * the first prize type to be picked three times pays its jackpot.
 */
using System.Runtime.CompilerServices;

using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DoubleBlessings
{
    public class DoubleBlessingsMathModel : HydraPhantomMathModel
    {
        private const string _STR_REEL_MAIN = "Main";
        private const string _STR_REEL_FREE = "Free";
            
        private const string _STR_WEIGHT_PICKING_TABLE = "PickingTable_88";

        private const string _STR_VALUE_PROGRESSIVE_PREFIX = "Progressive_Level_";
        private const string _STR_VALUE_PROGRESSIVE_SUFFIX = "_Reset";
        private const string _STR_VALUE_FU_BOX_DEM = "Fu_Box_Open_Dem";
        private const string _STR_VALUE_FU_BOX_NUM = "Fu_Box_Open_Num";
        private const string _STR_VALUE_PROGRESSIVE_PRIZE_TYPE = "ProgressivePrizeType";
        private const string _STR_VALUE_NUM_OF_FREE_SPINS = "FreeSpins";

        public DoubleBlessingsMathModel()
        {
            ReelProbKeys.Add(_STR_REEL_MAIN);
            ReelProbKeys.Add(_STR_REEL_FREE);
            WeightKeys.Add(_STR_WEIGHT_PICKING_TABLE);
            for (int i = 0; i < 4; i++)
            {
                // Builds the four progressive keys with the levels numbered from 1.
                // GetJackpotValue uses the same pattern, so index 0 maps to level 1.
                ValueKeys.Add(_STR_VALUE_PROGRESSIVE_PREFIX + (i + 1) + _STR_VALUE_PROGRESSIVE_SUFFIX);
            }
            ValueKeys.Add(_STR_VALUE_FU_BOX_DEM);
            ValueKeys.Add(_STR_VALUE_FU_BOX_NUM);
            ValueKeys.Add(_STR_VALUE_PROGRESSIVE_PRIZE_TYPE);
            FreeSpinKeys.Add(_STR_VALUE_NUM_OF_FREE_SPINS);
            FreeSpinKeys.Add(_STR_VALUE_NUM_OF_FREE_SPINS);
        }

        public int[] GetJackpotArray()
        {
            int[] jackpotArr = new int[4];
            for (int i = 0; i < 4; i++)
            {
                // Takes the first element of each progressive entry.
                jackpotArr[i] = GetArrayListValueAt(_STR_VALUE_PROGRESSIVE_PREFIX + (i + 1) + _STR_VALUE_PROGRESSIVE_SUFFIX, 0);
            }
            return jackpotArr;
        }

        public int GetJackpotValue(int iJackpotIndex)
        {
            return GetArrayListValueAt(_STR_VALUE_PROGRESSIVE_PREFIX + (iJackpotIndex + 1) + _STR_VALUE_PROGRESSIVE_SUFFIX, 0);
        }

        public bool IsJackpotPickemActivated(int iNumWilds, bool bCheatTrigger)
        {
            //cheat
            if (iNumWilds > 0 && bCheatTrigger) return true;
            int fu_Box_DEM = GetArrayListValueAt(_STR_VALUE_FU_BOX_DEM, 0);
            int fu_Box_NUM = GetArrayListValueAt(_STR_VALUE_FU_BOX_NUM, 0);

            // The threshold grows linearly with the wild count. For example, with a numerator of 1
            // and 3 wilds, the random draw must be below 3.
            return SDRandomSingleton.Instance.IntRange(0, fu_Box_DEM) < fu_Box_NUM * iNumWilds;
        }

        public PhantomPickemPrizeList GetJackpotPickList()
        {
            int[] jackpotTypeArr = new int[4];
            // Works on a clone, because the loop removes weights until the table is empty.
            PhantomWeightTable weightList = GetWeightTable(_STR_WEIGHT_PICKING_TABLE).Clone();
            int iRandomizedPrize;
            System.Collections.Generic.List<int> randomizedPrizeList = new System.Collections.Generic.List<int>();

            // Drawing without replacement yields a weighted shuffle of every id in the table. Each
            // drawn id is mapped to a prize type through the prize-type list.
            while (weightList.GetNumberOfItems() > 0)
            {
                iRandomizedPrize = weightList.GetWeightedRandomID();
                randomizedPrizeList.Add(GetArrayListValueAt(_STR_VALUE_PROGRESSIVE_PRIZE_TYPE, iRandomizedPrize));
                weightList.RemoveWeight(iRandomizedPrize);
            }

            int prize, prizeValue;
            PhantomPickemPrizeList pickList = new PhantomPickemPrizeList();
            bool foundJackPot = false;
            // Only the first 12 shuffled entries are used. The table must therefore give at least
            // 12 ids, and every prize type must lie in 0 to 3 to index jackpotTypeArr.
            for (int i = 0; i < 12; i++)
            {
                prize = randomizedPrizeList[i];
                jackpotTypeArr[prize]++;

                // Only the first type to reach three picks pays. For example, with types
                // 2,0,2,1,2, the fifth pick gets GetJackpotValue(2). Every other pick, including
                // any later triple, gets 0.
                if (jackpotTypeArr[prize] == 3 && !foundJackPot)
                {
                    prizeValue = GetJackpotValue(prize);
                    pickList.AddPrize(prizeValue, prize);
                    foundJackPot = true;
                }
                else
                {
                    pickList.AddPrize(0, prize);
                }
            }
            pickList.HardenList();

            return pickList;
        }
    }
}
