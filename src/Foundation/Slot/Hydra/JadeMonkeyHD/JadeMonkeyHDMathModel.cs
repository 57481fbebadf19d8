/*
 * Jade Monkey HD math model. It registers its reel, weight and value table keys, then reads those
 * tables to answer free-spin and pick'em questions. Prize values 4, 5 and 6 map to the three
 * AdditionalPickedFreeSpins entries. The pick'em prize list contains each ID once per unit of its
 * weight, in shuffled order.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.JadeMonkeyHD
{
    using Unity.IL2CPP.CompilerServices;

    [Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.DivisionByZeroChecks, false)]
    public class JadeMonkeyHDMathModel : HydraPhantomMathModel
    {
        private const string STR_CONST_ADDITIONAL_FREE_SPINS = "AdditionalPickedFreeSpins";
        private const string STR_CONST_FREE = "Free";
        private const string STR_CONST_INITIAL_FREE_SPINS = "InitialFreeSpinsAwarded";
        private const string STR_CONST_INITIAL_NUM_PICKS = "InitialNumberOfPickemPicks";
        private const string STR_CONST_MAIN = "Main";
        private const string STR_CONST_PICKEM_WEIGHTS = "PickemWeights";

        public JadeMonkeyHDMathModel()
        {
            // These keys must match table names in the loaded math data.
            ReelProbKeys.Add(STR_CONST_MAIN);
            ReelProbKeys.Add(STR_CONST_FREE);
            WeightKeys.Add(STR_CONST_PICKEM_WEIGHTS);
            ValueKeys.Add(STR_CONST_INITIAL_FREE_SPINS);
            ValueKeys.Add(STR_CONST_INITIAL_NUM_PICKS);
            ValueKeys.Add(STR_CONST_ADDITIONAL_FREE_SPINS);
        }

        public int GetAdditionalFreeSpins(int iPickemPrizeEnum)
        {
            // Prizes 4, 5 and 6 read entries 0, 1 and 2, so prize 5 returns the second value.
            // Every other prize returns 0.
            switch (iPickemPrizeEnum)
            {
                case 4:
                    return base.GetArrayListValueAt(STR_CONST_ADDITIONAL_FREE_SPINS, 0);

                case 5:
                    return base.GetArrayListValueAt(STR_CONST_ADDITIONAL_FREE_SPINS, 1);

                case 6:
                    return base.GetArrayListValueAt(STR_CONST_ADDITIONAL_FREE_SPINS, 2);
            }
            return 0;
        }

        public int GetInitialNumberOfPickemPicks()
        {
            return base.GetArrayListValueAt(STR_CONST_INITIAL_NUM_PICKS, 0);
        }

        public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
        {
            // The count ignores nBonusSymbols and always uses the first value.
            return base.GetArrayListValueAt(STR_CONST_INITIAL_FREE_SPINS, 0);
        }

        public PhantomPickemPrizeList GetPickemPrizeList()
        {
            PhantomPickemPrizeList list = new PhantomPickemPrizeList();
            // Prize i is added as many times as its weight before shuffling. For example, weights
            // of 2 for ID 0 and 1 for ID 1 put two 0 entries and one 1 entry in the list.
            for (int i = 0; i < this.GetWeightTable(STR_CONST_PICKEM_WEIGHTS).GetTotalWeight(); i++)
            {
                for (int j = 0; j < this.GetWeightTable(STR_CONST_PICKEM_WEIGHTS).GetWeightForUniqueID(i); j++)
                {
                    list.AddPrize(i, i);
                }
            }
            list.Shuffle();
            return list;
        }
    }
}
