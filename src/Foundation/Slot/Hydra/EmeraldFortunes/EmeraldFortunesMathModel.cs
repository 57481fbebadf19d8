/*
 * Registers the reel probability, value and free-spin keys this game reads from its math data. It
 * also gives access to the gold scatter pay table, where element n-1 holds the pay for n gold
 * symbols.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.EmeraldFortunes
{
    public class EmeraldFortunesMathModel : HydraPhantomMathModel
    {
        private const string GOLD_SCATTER_PAY_VALUES = "GoldScatterPay";

        public EmeraldFortunesMathModel() 
        {
            ReelProbKeys.Add("Main");
            ReelProbKeys.Add("Free");
            
            ValueKeys.Add(GOLD_SCATTER_PAY_VALUES);
            
            FreeSpinKeys.Add("FSCount");
            FreeSpinKeys.Add("FSCount");
        }
        
        public int[] GetGoldSymbolScatterPayArray ()
        {
            return GetArrayList(GOLD_SCATTER_PAY_VALUES).ToArray();
        }
        
        public int GetGoldSymbolScatterPay (int iNumSymbols)
        {
            // A count is one-based and the table is zero-based, so 3 symbols read element 2. A
            // count of 0 or less returns 0 without reading the table.
            return iNumSymbols > 0 ? GetArrayListValueAt(GOLD_SCATTER_PAY_VALUES, iNumSymbols - 1) : 0;
        }
}
}
