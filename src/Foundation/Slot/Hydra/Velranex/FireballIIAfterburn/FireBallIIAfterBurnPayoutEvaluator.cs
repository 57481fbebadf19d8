/*
 * Computes the line pays for one pay window and applies a multiplier that depends on the reel set.
 * For each payline shape of the window's reel set, it reads the symbols, looks up the pay and
 * skips lines that pay nothing. It then multiplies the pay by FreeSpinMultipler on the free reel
 * set, or by the tracked combination's total line pay multiplier on any other set. Each winning
 * line becomes a HydraPhantomPay that holds the multiplied pay, the multiplier, the payline index
 * and the winning positions.
 */
using Phantom;
using RENNOTIA.Foundation.Slot.Hydra.EvaluatorSymbols;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FireballIIAfterburn
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class FireBallIIAfterBurnPayoutEvaluator : CombinationPayoutEvaluator
    {
        #region Initializers

        public FireBallIIAfterBurnPayoutEvaluator(CombinationMathLoader loader, List<PaylineConfigData> paylineConfigData)
            : base(loader, paylineConfigData)
        {
        }

        /// <summary>
        /// Read only when evaluating REEL_SET_FREE. It defaults to 0, so it must be set before
        /// free-spin evaluation, or every free-spin line pay multiplies to 0.
        /// </summary>
        public int FreeSpinMultipler { get; set; }

        #endregion

        #region Evaluator Methods

        /// <summary>
        /// Evaluate line pays
        /// </summary>
        /// <param name="payWindow"></param>
        /// <returns></returns>
        public override List<HydraPhantomPay> EvaluateLinePays(PayWindow payWindow)
        {
            int i = 0, j = 0;
            int iReelSetId = payWindow.ReelSetID;
            List<HydraPhantomPay> paylines = new List<HydraPhantomPay>();

            // A reel set with no payline shapes returns an empty list.
            if (PaylineData[iReelSetId].GetPaylineShapes() != null)
            {
                int iNumPaylines = PaylineData[iReelSetId].GetPaylineShapes().Length;

                // iterate through the paylines
                for (j = 0; j < iNumPaylines; j++)
                {
                    // Get Symbols
                    List<int> symbolsInLine = GetSymbolsInLine(payWindow, j);
                    // Copy symbols ids
                    List<int> symbolsinLineCopy = new List<int>(symbolsInLine.Count);
                    // The pay lookup gets this copy, so symbolsInLine keeps the symbols as read
                    // from the window for MakeWinningSymbolsList below.
                    for (i = 0; i < symbolsInLine.Count; ++i)
                    {
                        symbolsinLineCopy.Add(symbolsInLine[i]);
                    }

                    // Get line pays
                    List<int> sampleLinePay = GetAllLinePaysForSymbolsInPayline(symbolsinLineCopy, false);
                    long sampleWinningLine = GetPayForPayline(sampleLinePay, j, false);

                    // Move on to next payline if there are no winning symbols in the current payline.
                    if (sampleWinningLine == 0)
                    {
                        continue;
                    }
                    
                    int multiplier;

                    if (iReelSetId == (int)FireballIIAfterburnSlotEnums.REEL_SET_FREE)
                    {
                        multiplier = FreeSpinMultipler;
                    }
                    else
                    {
                        multiplier = (int)TotalLinePayMultipliers[TrackedPayCombination];
                    }

                    // Example: a line that pays 50 on the free reel set with FreeSpinMultipler 3
                    // becomes 150, and 3 is stored as the pay's multiplier.
                    sampleWinningLine *= multiplier;

                    HydraPhantomPay lsppLinePay = new HydraPhantomPay(HydraPhantomPay.InitializationData.DEFAULT);
                    lsppLinePay.pay = sampleWinningLine;
                    lsppLinePay.lsppPayPositions = MakeWinningSymbolsList(symbolsInLine, PaylineData[iReelSetId].GetPaylineShapes()[j], false);
                    lsppLinePay.multiplier = multiplier;
                    lsppLinePay.payline = j;
                    paylines.Add(lsppLinePay);
                }
            }
            return paylines;
        }
        #endregion Evaluator Methods
    }
}
