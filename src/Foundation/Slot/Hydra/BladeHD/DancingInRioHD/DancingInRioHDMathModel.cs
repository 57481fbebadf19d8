/*
 * Extends the base math model with this game's tables and per-spin rolls. The constructor
 * registers reel-strip, weight and value keys. Before the base class fills mystery replacements,
 * each call first rolls which of the five reels show watermarks and a bonus increment for each
 * reel; the GetMysteryReplacementSymbol override reads that watermark roll. GetNextReelStop
 * records stops for reel sets 0 and 1 and replays them for any other set, so those sets must be
 * stopped first on each reel. Free-spin counts and jackpot pays are read from the registered value
 * lists.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DancingInRioHD
{
    using UnityEngine;

    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class DancingInRioHDMathModel : HydraPhantomMathModel
    {
        protected const string WATERMARK_WEIGHTS = "WatermarkWeights";
        protected const string BONUS_WEIGHTS = "BonusIncrementWeights";
        protected const string FS_COUNT = "FreeSpinsAwarded";
        protected const string JACKPOT_AWARD = "JackpotPrizes";

        private bool[] pWatermarksShouldBeOn;
        /// <summary>
        /// Last stop drawn on each of the five reels by reel set 0 or 1.
        /// </summary>
        private int[] pActualReelStops = new int[5];

        /// <summary>
        /// Per-reel extra free spins for each bonus symbol, re-rolled on every
        /// SetMysteryReplacementSymbols call.
        /// </summary>
        public int[] pBonusIncrement = new int[5];

        public DancingInRioHDMathModel() : base()
        {
            ReelProbKeys.Add("Main");
            ReelProbKeys.Add("Free");
            ReelProbKeys.Add("MainWatermark");
            ReelProbKeys.Add("FSWatermark");

            WeightKeys.Add(WATERMARK_WEIGHTS);
            WeightKeys.Add(BONUS_WEIGHTS);

            ValueKeys.Add(FS_COUNT);
            ValueKeys.Add(JACKPOT_AWARD);

            FreeSpinKeys.Add(FS_COUNT);

            FreeSpinKeys.Add(FS_COUNT);
        }

        /// <summary>
        /// The rolls must come before the base call, so that GetMysteryReplacementSymbol sees this
        /// spin's watermark vector.
        /// </summary>
        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            RollForWatermarkToggle();
            RollForBonusIncrements();
            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        /// <summary>
        /// A negative clump index from -1 to -5 picks the symbol by that reel's watermark flag. For
        /// example, -3 gives 1 when the watermark is on and 5 when it is off. Any other negative
        /// gives 6.
        /// </summary>
        protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            if (iClumpIndex < 0)
            {
                switch (Mathf.Abs(iClumpIndex))
                {
                    case 1:
                        return (pWatermarksShouldBeOn[iReel] == true) ? 1 : 6;
                    case 2:
                        return (pWatermarksShouldBeOn[iReel] == true) ? 1 : 0;
                    case 3:
                        return (pWatermarksShouldBeOn[iReel] == true) ? 1 : 5;
                    case 4:
                        return (pWatermarksShouldBeOn[iReel] == true) ? 0 : 6;
                    case 5:
                        return (pWatermarksShouldBeOn[iReel] == true) ? 5 : 6;
                    default:
                        return 6;
                }
            }
            else
            {
                return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
            }
        }

        private void RollForWatermarkToggle()
        {
            // The weighted ID is turned into a five-entry bool vector, one flag per reel.
            int iIndexOn = GetWeightTable(WATERMARK_WEIGHTS).GetWeightedRandomID();
            pWatermarksShouldBeOn = IntToBoolVector(iIndexOn, 5, true).ToArray();
        }

        private void RollForBonusIncrements()
        {
            for (int i = 0; i < 5; i++)
            {
                // Each reel rolls independently from the same table, and the rolled ID itself is
                // the increment.
                pBonusIncrement[i] = GetWeightTable(BONUS_WEIGHTS).GetWeightedRandomID();
            }
        }

        public override int GetNextReelStop(int iReelSetId, int iReel)
        {
            if (iReelSetId == 0 || iReelSetId == 1)
            {
                int iReelStop = base.GetNextReelStop(iReelSetId, iReel);
                pActualReelStops[iReel] = iReelStop;
                return iReelStop;
            }
            else
            {
                return pActualReelStops[iReel];
            }
        }

        /// <summary>
        /// Example: counts {1,0,2,0,0} with increments {1,0,2,0,0} give a total of 3 and an extra
        /// of 1·1+2·2=5, so the result is FS_COUNT[3]+5. A zero base award returns 0 and drops the
        /// extra. The total must be a valid index into the list.
        /// </summary>
        public int GetNumberOfFreeSpins(int[] numOfBonusSymbolPerReel)
        {
            int iTotal = 0;
            int iAdditional = 0;

            for (int i = 0; i < numOfBonusSymbolPerReel.Length; i++)
            {
                iTotal += numOfBonusSymbolPerReel[i];
                iAdditional += pBonusIncrement[i] * numOfBonusSymbolPerReel[i];
            }

            int iFreeSpins = GetArrayList(FS_COUNT)[iTotal];

            return (iFreeSpins > 0) ? (iFreeSpins + iAdditional) : 0;
        }

        /// <summary>
        /// Builds one '1' or '0' per reel. Only the six exact five-reel patterns pay, at award
        /// indices 5 down to 0. For example, {T,T,T,F,F} gives "11100", which reads index 3. Any
        /// other length or pattern pays 0.
        /// </summary>
        public int GetJackpotPay(bool[] jackpotLandedPerReel)
        {
            string s = string.Empty;

            for (int i = 0; i < jackpotLandedPerReel.Length; i++)
            {
                s += jackpotLandedPerReel[i] ? "1" : "0";
            }

            switch (s)
            {
                case "00111":
                    return GetArrayList(JACKPOT_AWARD)[5];

                case "01110":
                    return GetArrayList(JACKPOT_AWARD)[4];

                case "11100":
                    return GetArrayList(JACKPOT_AWARD)[3];

                case "01111":
                    return GetArrayList(JACKPOT_AWARD)[2];

                case "11110":
                    return GetArrayList(JACKPOT_AWARD)[1];

                case "11111":
                    return GetArrayList(JACKPOT_AWARD)[0];

                default:
                    return 0;
            }
        }

        public int[] GetBonusAdditionalSpins()
        {
            // Returns the same array instance that the next roll overwrites.
            return pBonusIncrement;
        }
    }
}
