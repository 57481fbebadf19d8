/*
 * Adapts a Hydra reel set's win handling to ways-style pays and to cycling through winning lines.
 * While a line is shown, symbols with index 5 to 10 fade out and back in. SetPaylinesToCycle shows
 * the first line and starts pSprite_PaylineCycleTimer. UpdatePaylineCycle then moves to the next
 * line each time that timer's actions complete, until every line has been shown once.
 * DoAnywayPayPayouts hands each symbol's win to AddWinningLine. SetSymbolsToBeVisable ends symbol
 * actions and restores fade level 1.
 */
using RENNOTIA.Foundation.Slot.Hydra.Velranex.BMPHD2;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.CashSpinHD
{
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
public class CashSpinHDReelSet : HydraReelSet
{
	public CashSpinHDReelSet()
		: base(true)
	{
	}

	public override void SetPaylinesToCycle(float delay)
	{
		float time = PhantomUtil.PhantomGetTimeMS();
		bCyclePaylines = true;
		fPaylineCycleDelay = delay;
		iCurrentWinningLineIndex = 0;
		bShownAllWinningPaylines = false;
		int i;
		float cycleDelay = fPaylineCycleDelay;
		// With no winning lines nothing is drawn, and the broadcast check below also fails, since
		// index 0 is not below size 0.
		if (pCurrentWinningLines.Size() > 0)
		{
			WinningLineInfo winningLineInfo = pCurrentWinningLines[iCurrentWinningLineIndex];
			paylineRenderer.Reset();
			paylineRenderer.CreatePayline(winningLineInfo);
			winningLineInfo.SetAllWinningSymbolsToAnimate();
			for (i = 0; i < winningLineInfo.winningSymbolCount; i++)
			{
				// Only symbols whose index is 5 to 10 get the fades. Here they are four actions,
				// two from 1 to 0 and two from 0 to 1, starting 400, 750, 1200 and 1550 ms from
				// now and ending on 0 to 1.
				if (winningLineInfo.GetSymbolsInPayline().At(i).GetIndex() > 4 && winningLineInfo.GetSymbolsInPayline().At(i).GetIndex() < 11)
				{
					winningLineInfo.GetSymbolsInPayline().At(i).AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(time + 400f, 250f, 1f, 0f, 250f));
					winningLineInfo.GetSymbolsInPayline().At(i).AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(time + 750f, 250f, 0f, 1f, 250f));
					winningLineInfo.GetSymbolsInPayline().At(i).AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(time + 1200f, 250f, 1f, 0f, 250f));
					winningLineInfo.GetSymbolsInPayline().At(i).AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(time + 1550f, 250f, 0f, 1f, 250f));
				}
			}
			SetMessageText(winningLineInfo.text, winningLineInfo.payboxColor);
			if (!bUseConstantPaylineCycleRate)
			{
				cycleDelay = winningLineInfo.GetLongestAnimationInPayline();
			}
			// The queue is cleared before the dummy action is queued, so the timer measures only
			// this line's display time. UpdatePaylineCycle waits for it to complete.
			pSprite_PaylineCycleTimer.ClearActionsQueue();
			pSprite_PaylineCycleTimer.QueueDummyAction(time, cycleDelay);
		}
		if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
		{
			SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
		}
	}

	public override void DoAnywayPayPayouts()
	{
		for (int i = 0; i < pList_PayingHydraSymbols.Size(); i++)
		{
			int reelsWithPayingSymbols = 0;
			int[] symbolsOnReel = new int[GetNumberOfReels()];
			int[] participatingWilds = new int[GetNumberOfReels()];
			for (int j = 0; j < participatingWilds.Length; j++)
			{
				participatingWilds[j] = 0;
			}
			PhantomArrayList<HydraSymbol> paylineSymbols = new PhantomArrayList<HydraSymbol>();
			PhantomArrayList<SlotSymbolPosition> paySymbolPositions = new PhantomArrayList<SlotSymbolPosition>();
			HydraSymbol hydraSymbol = pList_PayingHydraSymbols[i];
			// Counts consecutive reels from reel 0 that hold the symbol or a contributing wild,
			// stopping at the first reel that has neither. Symbols on later reels do not count
			// once the run breaks.
			for (int j = 0; j < GetNumberOfReels(); j++)
			{
				if (GetNumberOfSymbolsOnReel(j, hydraSymbol.GetIndex()) > 0 || AreTherePaylineContributingWildsOnReel(j))
				{
					reelsWithPayingSymbols++;
					continue;
				}
				break;
			}
			if (reelsWithPayingSymbols <= 0)
			{
				continue;
			}
			// The pay is looked up by the length of that run. A zero pay skips the symbol.
			int symbolPay = hydraSymbol.GetSymbolPay(reelsWithPayingSymbols);
			if (symbolPay == 0)
			{
				continue;
			}
			for (int j = 0; j < reelsWithPayingSymbols; j++)
			{
				symbolsOnReel[j] = GetNumberOfSymbolsOnReel(j, hydraSymbol.GetIndex());
				symbolsOnReel[j] += GetNumberOfWildsOnReel(j);
				// Rows are counted from 1 to the reel's visible row count.
				for (int k = 1; k <= GetNumberOfVisibleRowsForReel(j); k++)
				{
					HydraSymbol hydraSymbolImage = GetHydraSymbolImage(j, k);
					if (hydraSymbol.GetIndex() == hydraSymbolImage.GetIndex() || hydraSymbolImage.SymbolIsTallSymbol(hydraSymbol.GetIndex()) || (hydraSymbolImage.SymbolIsWild() && hydraSymbol.WildsCountAsThis()))
					{
						int wildOnlyMultiplier = hydraSymbolImage.GetWildOnlyMultiplier();
						// Assigned, not added, so when several matching symbols on one reel carry
						// a multiplier, the last one scanned decides the reel's extra ways.
						if (wildOnlyMultiplier >= 2)
						{
							participatingWilds[j] = wildOnlyMultiplier - 1;
						}
						paylineSymbols.Add(hydraSymbolImage);
						paySymbolPositions.Add(new SlotSymbolPosition(j, k));
					}
				}
			}
			// Reel 0 contributes its count alone, and each later reel adds its wild multiplier
			// minus one. For example, counts 2, 1 and 3 with a 2x wild on reel 1 give 2 * (1 + 1)
			// * 3 = 12 ways.
			int waysToPay = symbolsOnReel[0];
			for (int j = 1; j < reelsWithPayingSymbols; j++)
			{
				waysToPay *= symbolsOnReel[j] + participatingWilds[j];
			}
			// Multiplied in long so that pay times ways times bet cannot overflow int. A zero bet
			// per line or zero ways skips the symbol.
			long creditsWonForPayline = (long)symbolPay * (long)waysToPay * m_iBetPerLine;
			if (creditsWonForPayline <= 0)
			{
				continue;
			}
			creditsWonForPayline *= GetMultiplierForPayout();
			WinningLineInfo winningLineInfo = new WinningLineInfo();
			winningLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			// paylineIndex holds the symbol index here, not a payline number.
			winningLineInfo.paylineIndex = hydraSymbol.GetIndex();
			winningLineInfo.winningSymbolCount = paylineSymbols.Size();
			winningLineInfo.text = GetLinePayTextForPayline(-1, creditsWonForPayline, GetMultiplierForPayout() * waysToPay);
			winningLineInfo.creditsWon = creditsWonForPayline;
			winningLineInfo.payboxColor = new PhantomColor(0f, 0f, 1f, 1f);
			winningLineInfo.SetSymbolsInPayline(paylineSymbols);
			winningLineInfo.SetWinningHydraSymbol(paylineSymbols[0]);
			winningLineInfo.AddWinningSymbol(hydraSymbol.GetIndex());
			for (int r = 0; r < paySymbolPositions.Size(); r++)
			{
				winningLineInfo.AddSymbolOfInterest(paySymbolPositions[r].reel, paySymbolPositions[r].row);
			}
			AddWinningLine(winningLineInfo);
		}
	}

	public override void UpdatePaylineCycle()
	{
		float time = PhantomUtil.PhantomGetTimeMS();
		// Nothing advances until cycling is on and the timer's queued action has finished.
		if (!bCyclePaylines || !pSprite_PaylineCycleTimer.ActionsComplete())
		{
			return;
		}
		// The index only moves forward and never wraps, so each line is shown once. The broadcast
		// fires before the end check, and only for indexes still in range.
		iCurrentWinningLineIndex++;
		if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
		{
			SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
		}
		if (iCurrentWinningLineIndex > pCurrentWinningLines.Size() - 1)
		{
			bShownAllWinningPaylines = true;
		}
		if (bShownAllWinningPaylines)
		{
			return;
		}
		WinningLineInfo winningLineInfo = pCurrentWinningLines[iCurrentWinningLineIndex];
		winningLineInfo.SetAllWinningSymbolsToAnimate();
		for (int i = 0; i < winningLineInfo.winningSymbolCount; i++)
		{
			if (winningLineInfo.GetSymbolsInPayline().At(i).GetIndex() > 4 && winningLineInfo.GetSymbolsInPayline().At(i).GetIndex() < 11)
			{
				// The same fade pattern as in SetPaylinesToCycle, but with starts at 400, 600,
				// 1200 and 1400 ms and a last argument of 200 instead of 250.
				winningLineInfo.GetSymbolsInPayline().At(i).AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(time + 400f, 250f, 1f, 0f, 200f));
				winningLineInfo.GetSymbolsInPayline().At(i).AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(time + 600f, 250f, 0f, 1f, 200f));
				winningLineInfo.GetSymbolsInPayline().At(i).AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(time + 1200f, 250f, 1f, 0f, 200f));
				winningLineInfo.GetSymbolsInPayline().At(i).AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(time + 1400f, 250f, 0f, 1f, 200f));
			}
		}
		paylineRenderer.Reset();
		paylineRenderer.CreatePayline(winningLineInfo);
		SetMessageText(winningLineInfo.text, winningLineInfo.payboxColor);
		float duration = fPaylineCycleDelay;
		if (!bUseConstantPaylineCycleRate)
		{
			duration = winningLineInfo.GetLongestAnimationInPayline();
		}
		// Unlike SetPaylinesToCycle, the queue is not cleared first; the check above already
		// required its actions to be complete.
		pSprite_PaylineCycleTimer.QueueDummyAction(time, duration);
	}

	/// <summary>
	/// Walks every reel's visible rows (1-based). For each symbol it ends its actions, clears its
	/// sprite controller queue and sets the fade level back to 1, so pending cycle fades no longer
	/// apply.
	/// </summary>
	public void SetSymbolsToBeVisable()
	{
		for (int i = 0; i < pListReels.Size(); i++)
		{
			for (int j = 1; j <= pListReels[i].iVisibleRowCount; j++)
			{
				GetHydraSymbolImage(i, j).EndAllActions();
				GetHydraSymbolImage(i, j).pSprite_Controller.ClearActionsQueue();
				GetHydraSymbolImage(i, j).pSprite_Controller.SetFadeLevel(1f);
			}
		}
	}
}
}
