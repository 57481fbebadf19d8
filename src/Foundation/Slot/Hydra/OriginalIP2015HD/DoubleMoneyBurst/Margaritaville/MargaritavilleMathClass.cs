/*
 * Supplies this game's reel probabilities, symbol pays and free-spin counts to the shared
 * DoubleMoneyBurst math base. Reel tables are loaded by name into SavedReelProbs slots 0 ("Main")
 * and 1 ("Free"), and the whole saved set becomes ReelProbs in either mode. InitSymbolPays
 * registers the loader's pay rows with the base class and then copies them out into the caller's
 * table.
 */
using RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.DoubleMoneyBurst.Margaritaville
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    public class MargaritavilleMathClass : HydraDoubleMoneyBurstMathClass
    {
        protected override void CreateReelProbs()
        {
            SavedReelProbs[0] = Loader.GetReelProbs("Main");
        }

        protected override void CreateFreeSpinReelProbs()
        {
            SavedReelProbs[1] = Loader.GetReelProbs("Free");
        }

        protected override void SetReelProbs(bool bDoingFreeSpins)
        {
            // bDoingFreeSpins is not used: both slots are assigned together whatever the mode.
            ReelProbs = SavedReelProbs;
        }

        public override void InitSymbolPays(int[][] slotGameSymbolPays)
        {
            // Loader must be a CombinationMathLoader; otherwise the as-cast yields null and this
            // call throws.
            int[][] aPayArray = (Loader as CombinationMathLoader).GetSymbolPayArray(0);
            // Registers rows 0 to 55 only, so aPayArray needs at least SYMBOL_COUNT rows.
            for (int i = 0; i < (int)MargaritavilleSlotEnums.SYMBOL_COUNT; i++)
            {
                AddSymbolPay(i, aPayArray[i]);
            }
            // The caller's table must be at least MAX_SYMBOL_COUNT by NumberOfReels.
            for (int a = 0; a < MAX_SYMBOL_COUNT; a++)
            {
                for (int r = 0; r < NumberOfReels; r++)
                {
                    slotGameSymbolPays[a][r] = GetSymbolPay(a, r);
                }
            }
        }

        public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
        {
            // Example: 3 bonus symbols give 5 spins, 6 give 20, and 0 or 8 and more give none.
            switch (nBonusSymbols)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    return 5;
                case 5:
                case 6:
                case 7:
                    return 20;
                default:
                    return 0;
            }
        }


		public override int GetNumberOfRetriggerFreeSpins(int nBonusSymbols)
		{
			// Any retrigger awards 5 spins, whatever the bonus count.
			return 5;
		}


	}
}
