using RENNOTIA.Foundation.Slot.MathFoundation;
using RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.GoldenPharaoh
{
    public class GoldenPharaohPayoutEvaluator : CombinationPayoutEvaluator {

        public GoldenPharaohPayoutEvaluator(MathLoader loader, List<PaylineConfigData> paylineConfigData) : base(loader as CombinationMathLoader, paylineConfigData)
        {
        }

        /*
		Evaluate the moment wins on all the paylines. Returns a list of wins/payouts
		*/
        public override List<HydraPhantomPay> EvaluateLinePays(PayWindow pPayWindow)
        {
            int payLine;
            int payLineIdx;

            int iReelSet = pPayWindow.ReelSetID;
            List<HydraPhantomPay> m_paylinePays = new List<HydraPhantomPay>();

            // Mini reel sets have no payline shapes, and for them this returns null instead of an
            // empty list.
            if (PaylineData[iReelSet].GetPaylineShapes() != null) // ignore in gig reel set
            {
                int numOfPayLineShapes = PaylineData[iReelSet].GetPaylineShapes().Length;


                payLine = 0;
                for (; payLine < numOfPayLineShapes; payLine++)
                {
                    // The symbols are copied into a new list because the evaluation calls below
                    // take their own list, apart from the one used for positions.
                    List<int> SymInLine = GetSymbolsInLine(pPayWindow, payLine);
                    List<int> referenceSymbols = new List<int>(SymInLine.Count);
                    for (payLineIdx = 0; payLineIdx < SymInLine.Count; payLineIdx++)
                    {
                        referenceSymbols.Add(SymInLine[payLineIdx]);
                    }

                    /////traversal the logic payout code to get winning payline when get each payline symbol
                    List<int> payLinePay = GetAllLinePaysForSymbolsInPayline(referenceSymbols, false);
                    // GetPayForPayline is expected to set TrackedPayCombination, which is read
                    // below to pick the multiplier.
                    long linePay = GetPayForPayline(payLinePay, payLine, false);

                    ////if payline has no pay skip it, else continue to check the next payline
                    if (linePay == 0)
                        continue;

                    /// create PhantomPay store win info
                    HydraPhantomPay payLinePayObj = new HydraPhantomPay(HydraPhantomPay.InitializationData.DEFAULT);
                    payLinePayObj.pay = linePay;

                    /// check position that winning symbol on theSymInLine is right position, eg wild symbol able to used on some special reel
                    payLinePayObj.lsppPayPositions = MakeWinningSymbolsList(SymInLine, PaylineData[iReelSet].GetPaylineShapes()[payLine], false);


                    payLinePayObj.multiplier = TotalLinePayMultipliers[TrackedPayCombination];
                    payLinePayObj.payline = payLine;


                    m_paylinePays.Add(payLinePayObj);

                }

                return m_paylinePays;
            }

            return null;
        }
    }
}
