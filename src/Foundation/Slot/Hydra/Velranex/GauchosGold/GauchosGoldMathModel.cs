/*
 * Extends the Hydra math model with a mystery jackpot. The constructor registers reel, weight,
 * value and free-spin table keys. Each mystery replacement pass outside free spins rolls a jackpot
 * type from the weight table, and pay lookups read the matching entry of the jackpot value list.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GauchosGold
{
    public class GauchosGoldMathModel : HydraPhantomMathModel
    {
        private const string JACKPOT_WEIGHT_TABLE = "MysteryJackpots";
        private const string JACKPOT_VALUES = "JackpotValues";

        private int iJackpotType;
        public int iCheatJackpotType = -1;

        public GauchosGoldMathModel()
        {
            ReelProbKeys.Add("Main");
            ReelProbKeys.Add("Free");

            WeightKeys.Add(JACKPOT_WEIGHT_TABLE);

            ValueKeys.Add(JACKPOT_VALUES);

            FreeSpinKeys.Add("FSCount");
            FreeSpinKeys.Add("FSCount");
        }

        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            // If we're doing free spins we fetch results from the RS
            if (!bDoingFreeSpins)
            {
                RollForMysteryJackpot();
            }

            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        protected void RollForMysteryJackpot()
        {
            // A cheat ID other than -1 replaces the weighted roll exactly once and is then cleared
            // back to -1. After CheatJackpotTrigger(2), the next base-game roll yields 2 and the
            // one after rolls normally.
            iJackpotType = (iCheatJackpotType != -1) ? iCheatJackpotType : GetWeightTable(JACKPOT_WEIGHT_TABLE).GetWeightedRandomID();
            iCheatJackpotType = -1;
        }

        public int GetMysteryJackpotType()
        {
            return iJackpotType;
        }

        public int GetJackpotPay(int iJackpotID)
        {
            return GetArrayListValueAt(JACKPOT_VALUES, iJackpotID);
        }

        public int GetCurrentJackpotPay()
        {
            // Returns the pay for the type from the latest roll; before any roll, iJackpotType
            // holds its default of 0.
            return GetJackpotPay(iJackpotType);
        }

        public void CheatJackpotTrigger(int iJackpotID)
        {
            iCheatJackpotType = iJackpotID;
        }
    }
}
