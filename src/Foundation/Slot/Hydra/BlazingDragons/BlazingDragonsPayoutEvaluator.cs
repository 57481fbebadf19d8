/*
 * Evaluates line pays for one pay window. For each payline shape of the window's reel set, it
 * gathers the line's symbols and looks up the pay. Each nonzero win is recorded with its
 * positions, multiplier and payline index. A reel set with no shapes yields null, while shapes
 * with no winning line yield an empty list.
 */
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator;
using RENNOTIA.Foundation.Slot.MathFoundation;

namespace RENNOTIA.Foundation.Slot.Hydra.BlazingDragons {
	public class BlazingDragonsPayoutEvaluator : CombinationPayoutEvaluator
	{
		/// <summary>
		/// The `as` cast gives null when loader is not a CombinationMathLoader, and that null is
		/// what reaches the base constructor.
		/// </summary>
		public BlazingDragonsPayoutEvaluator(MathLoader loader, List<PaylineConfigData> paylineConfigData) : base(loader as CombinationMathLoader, paylineConfigData)
		{
		}
		
		public override List<HydraPhantomPay> EvaluateLinePays(PayWindow pPayWindow)
		{
			int i = 0;
			int j = 0;

			int iReelSetID = pPayWindow.ReelSetID;

			List<HydraPhantomPay> pPayData = new List<HydraPhantomPay>();

			if (PaylineData[iReelSetID].GetPaylineShapes() != null)
			{
				int iPaylineCount = PaylineData[iReelSetID].GetPaylineShapes().Length;

				for (j = 0; j < iPaylineCount; j++)
				{
					List<int> pSymbolsInLine = GetSymbolsInLine(pPayWindow, j);
					// The pay lookup gets its own copy, and the separate original list goes to
					// MakeWinningSymbolsList.
					List<int> pSymbolsInLineCopy = new List<int>(pSymbolsInLine.Count);

					for (i = 0; i < pSymbolsInLine.Count; i++)
					{
						pSymbolsInLineCopy.Add(pSymbolsInLine[i]);
					}

					List<int> linePaysForSymbolsInPayline = GetAllLinePaysForSymbolsInPayline(pSymbolsInLineCopy, false);
					long pay = GetPayForPayline(linePaysForSymbolsInPayline, j, false);

					if (pay == 0)
					{
						continue;
					}

					HydraPhantomPay payItem = new HydraPhantomPay(HydraPhantomPay.InitializationData.DEFAULT);
					payItem.pay = pay;
					payItem.lsppPayPositions = MakeWinningSymbolsList(pSymbolsInLine, PaylineData[iReelSetID].GetPaylineShapes()[j], false);
					payItem.multiplier = TotalLinePayMultipliers[TrackedPayCombination];
					payItem.payline = j;

					pPayData.Add(payItem);
				}
				return pPayData;
			}
			return null;
		}
	}
}
