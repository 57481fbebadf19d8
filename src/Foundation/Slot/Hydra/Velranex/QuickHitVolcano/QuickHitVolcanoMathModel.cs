/*
 * Registers this game's reel, weight, free-spin and value table keys with the shared math model,
 * then reads the tables back by those keys. The pay getters copy the named value lists into new
 * int arrays. The pick-field builder expands the pick-em weight table into a prize list and
 * shuffles it.
 */
using Wellezo.Core.Util;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitVolcano
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public partial class QuickHitVolcanoMathModel : HydraPhantomMathModel
    {
        const string STR_CONST_MAIN = "Main";
        const string STR_CONST_FREE = "Free";
        const string STR_CONST_FS_PICK_WEIGHTS = "PickemDistribution";

        const string STR_CONST_NUM_FS = "InitialFreeSpins";

        const string STR_CONST_ABC_MIXED_PAY = "ABCMixedPay";
        const string STR_CONST_DE_MIXED_PAY = "DEMixedPay";
        const string STR_CONST_QUICK_HIT_PAY = "QuickHitPay";

        public QuickHitVolcanoMathModel()
            : base()
        {
            // Main is registered before Free, matching REEL_SET_MAIN 0 and REEL_SET_FREE 1 in the
            // enums.
            ReelProbKeys.Add( STR_CONST_MAIN );
            ReelProbKeys.Add( STR_CONST_FREE );

            WeightKeys.Add( STR_CONST_FS_PICK_WEIGHTS );

            FreeSpinKeys.Add( STR_CONST_NUM_FS );
            FreeSpinKeys.Add( STR_CONST_NUM_FS );

            ValueKeys.Add( STR_CONST_ABC_MIXED_PAY );
            ValueKeys.Add( STR_CONST_DE_MIXED_PAY );
            ValueKeys.Add( STR_CONST_QUICK_HIT_PAY );
        }
        public int[] GetMixed_ABC_Pay()
        {
            return GetArrayList( STR_CONST_ABC_MIXED_PAY ).ToArray();
        }

        public int[] GetMixed_DE_Pay()
        {
            return GetArrayList( STR_CONST_DE_MIXED_PAY ).ToArray();
        }

        public int[] GetQuickHitPay()
        {
            return GetArrayList( STR_CONST_QUICK_HIT_PAY ).ToArray();
        }

        public void UpdateActiveReelSetInMathModel( int iActiveSetID )
        {
            // Only slot 0 of ActiveSets changes; any other entries keep their values.
            ActiveSets[0] = iActiveSetID;
        }

        /// <summary>
        /// Create a field of prizes to be used in the Pick 'Em event.
        /// We'll assume that the pickem list is going to be used exactly once,
        /// so we only shuffle it once.
        /// </summary>
        public PhantomPickemPrizeList GetRawFSPickField()
        {
            int i = 0;
            int j = 0;

            PhantomPickemPrizeList pickemPrizes = new PhantomPickemPrizeList();

            // Each unique ID i adds as many prizes as its weight, so the list length is the sum of
            // the weights; for example, weights 3 and 1 with FreeSpinAwardMap {7, 8} give 7, 7, 7,
            // 8 before the shuffle, each tagged with its ID.
            for ( i = 0; i < GetWeightTable( STR_CONST_FS_PICK_WEIGHTS ).GetNumberOfItems(); i++ )
            {
                for ( j = 0; j < GetWeightTable( STR_CONST_FS_PICK_WEIGHTS ).GetWeightForUniqueID( i ); j++ )
                {
                    // An ID past the end of FreeSpinAwardMap gets -1 as its prize value instead of
                    // reading out of range.
                    pickemPrizes.AddPrize( ( i >= FreeSpinAwardMap.Length ) ? -1 : FreeSpinAwardMap[i], i );
                }
            }

            pickemPrizes.Shuffle();

            return pickemPrizes;
        }
    }
}
