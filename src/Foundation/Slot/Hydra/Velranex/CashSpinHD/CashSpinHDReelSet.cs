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

	/// <summary>
	/// Starts the winning-line display at index 0. When there are no wins, only the flags are reset
	/// and the timer is not queued.
	/// </summary>
	public override void SetPaylinesToCycle(float delay)
	{
		float time = PhantomUtil.PhantomGetTimeMS();
		bCyclePaylines = true;
		fPaylineCycleDelay = delay;
		iCurrentWinningLineIndex = 0;
		bShownAllWinningPaylines = false;
		int i;
		float cycleDelay = fPaylineCycleDelay;
		if (pCurrentWinningLines.Size() > 0)
		{
			WinningLineInfo winningLineInfo = pCurrentWinningLines[iCurrentWinningLineIndex];
			paylineRenderer.Reset();
			paylineRenderer.CreatePayline(winningLineInfo);
			winningLineInfo.SetAllWinningSymbolsToAnimate();
			for (i = 0; i < winningLineInfo.winningSymbolCount; i++)
			{
				// Only symbols with indices 6 to 10 blink with two fade-out/fade-in pairs timed
				// from now.
				if (winningLineInfo.GetSymbolsInPayline().At(i).GetIndex() > 4 && winningLineInfo.GetSymbolsInPayline().At(i).GetIndex() < 11)
				{
					winningLineInfo.GetSymbolsInPayline().At(i).AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(time + 400f, 250f, 1f, 0f, 250f));
					winningLineInfo.GetSymbolsInPayline().At(i).AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(time + 750f, 250f, 0f, 1f, 250f));
					winningLineInfo.GetSymbolsInPayline().At(i).AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(time + 1200f, 250f, 1f, 0f, 250f));
					winningLineInfo.GetSymbolsInPayline().At(i).AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(time + 1550f, 250f, 0f, 1f, 250f));
				}
			}
			SetMessageText(winningLineInfo.text, winningLineInfo.payboxColor);
			// With the constant rate off, each line stays up for its longest symbol animation.
			if (!bUseConstantPaylineCycleRate)
			{
				cycleDelay = winningLineInfo.GetLongestAnimationInPayline();
			}
			pSprite_PaylineCycleTimer.ClearActionsQueue();
			pSprite_PaylineCycleTimer.QueueDummyAction(time, cycleDelay);
		}
		if (bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size())
		{
			SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, false));
		}
	}

	/// <summary>
	/// Any-way pays: the symbol must appear, or a contributing wild must be present, on consecutive
	/// reels starting from the first. The pay is the symbol pay for that run, times the product of
	/// the matching symbol counts on each reel, times the bet per line.
	/// </summary>
	public override void DoAnywayPayPayouts()
	{
		for (int i = 0; i < pList_PayingHydraSymbols.Size(); i++)
		{
			int num = 0;
			int[] array = new int[GetNumberOfReels()];
			int[] array2 = new int[GetNumberOfReels()];
			for (int j = 0; j < array2.Length; j++)
			{
				array2[j] = 0;
			}
			PhantomArrayList<HydraSymbol> phantomArrayList = new PhantomArrayList<HydraSymbol>();
			PhantomArrayList<SlotSymbolPosition> phantomArrayList2 = new PhantomArrayList<SlotSymbolPosition>();
			HydraSymbol hydraSymbol = pList_PayingHydraSymbols[i];
			for (int j = 0; j < GetNumberOfReels(); j++)
			{
				if (GetNumberOfSymbolsOnReel(j, hydraSymbol.GetIndex()) > 0 || AreTherePaylineContributingWildsOnReel(j))
				{
					num++;
					continue;
				}
				// The run stops at the first reel without a match, so later reels never count.
				break;
			}
			if (num <= 0)
			{
				continue;
			}
			int num2 = hydraSymbol.GetSymbolPay(num);
			if (num2 == 0)
			{
				continue;
			}
			for (int j = 0; j < num; j++)
			{
				array[j] = GetNumberOfSymbolsOnReel(j, hydraSymbol.GetIndex());
				array[j] += GetNumberOfWildsOnReel(j);
				for (int k = 1; k <= GetNumberOfVisibleRowsForReel(j); k++)
				{
					HydraSymbol hydraSymbolImage = GetHydraSymbolImage(j, k);
					if (hydraSymbol.GetIndex() == hydraSymbolImage.GetIndex() || hydraSymbolImage.SymbolIsTallSymbol(hydraSymbol.GetIndex()) || (hydraSymbolImage.SymbolIsWild() && hydraSymbol.WildsCountAsThis()))
					{
						int wildOnlyMultiplier = hydraSymbolImage.GetWildOnlyMultiplier();
						if (wildOnlyMultiplier >= 2)
						{
							// Only the last multiplier wild found on a reel counts. A wild of xM
							// adds M-1 to that reel's count.
							array2[j] = wildOnlyMultiplier - 1;
						}
						phantomArrayList.Add(hydraSymbolImage);
						phantomArrayList2.Add(new SlotSymbolPosition(j, k));
					}
				}
			}
			// Example: counts of 2, 1 and 3 across three reels give 6 ways. A symbol pay of 5 at a
			// bet of 10 then pays 300 before the multiplier. Reel 0 takes no wild bonus, because
			// the loop starts at 1.
			int num3 = array[0];
			for (int j = 1; j < num; j++)
			{
				num3 *= array[j] + array2[j];
			}
			// The sum is done in long so the product cannot overflow int.
			long num4 = (long)num2 * (long)num3 * m_iBetPerLine;
			if (num4 <= 0)
			{
				continue;
			}
			num4 *= GetMultiplierForPayout();
			WinningLineInfo winningLineInfo = new WinningLineInfo();
			winningLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			winningLineInfo.paylineIndex = hydraSymbol.GetIndex();
			winningLineInfo.winningSymbolCount = phantomArrayList.Size();
			winningLineInfo.text = GetLinePayTextForPayline(-1, num4, GetMultiplierForPayout() * num3);
			winningLineInfo.creditsWon = num4;
			winningLineInfo.payboxColor = new PhantomColor(0f, 0f, 1f, 1f);
			winningLineInfo.SetSymbolsInPayline(phantomArrayList);
			winningLineInfo.SetWinningHydraSymbol(phantomArrayList[0]);
			winningLineInfo.AddWinningSymbol(hydraSymbol.GetIndex());
			for (int r = 0; r < phantomArrayList2.Size(); r++)
			{
				winningLineInfo.AddSymbolOfInterest(phantomArrayList2[r].reel, phantomArrayList2[r].row);
			}
			AddWinningLine(winningLineInfo);
		}
	}

	/// <summary>
	/// Moves to the next line once the cycle timer's queued actions finish. Past the last line it
	/// sets the done flag and shows nothing more.
	/// </summary>
	public override void UpdatePaylineCycle()
	{
		float time = PhantomUtil.PhantomGetTimeMS();
		if (!bCyclePaylines || !pSprite_PaylineCycleTimer.ActionsComplete())
		{
			return;
		}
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
				// These fades are shorter and closer together than the ones in SetPaylinesToCycle.
				winningLineInfo.GetSymbolsInPayline().At(i).AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(time + 400f, 250f, 1f, 0f, 200f));
				winningLineInfo.GetSymbolsInPayline().At(i).AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(time + 600f, 250f, 0f, 1f, 200f));
				winningLineInfo.GetSymbolsInPayline().At(i).AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(time + 1200f, 250f, 1f, 0f, 200f));
				winningLineInfo.GetSymbolsInPayline().At(i).AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(time + 1400f, 250f, 0f, 1f, 200f));
			}
		}
		paylineRenderer.Reset();
		paylineRenderer.CreatePayline(winningLineInfo);
		SetMessageText(winningLineInfo.text, winningLineInfo.payboxColor);
		float num = fPaylineCycleDelay;
		if (!bUseConstantPaylineCycleRate)
		{
			num = winningLineInfo.GetLongestAnimationInPayline();
		}
		pSprite_PaylineCycleTimer.QueueDummyAction(time, num);
	}

	/// <summary>
	/// Stops every visible symbol's queued fades and puts it back at full opacity. Without this,
	/// symbols can stay faded after the line display ends.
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
