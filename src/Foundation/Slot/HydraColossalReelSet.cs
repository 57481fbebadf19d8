/*
 * A reel set whose payline shapes can begin past reel 0, for a layout with a second, colossal
 * block of reels. A single starting-reel function (default: 0 for every fourth payline index, 5
 * otherwise) is consulted when payline symbols are read, when the payline thickness is chosen (9
 * versus 4.5), when the payout multiplier is picked (the normal one versus an attached colossal
 * delegate) and when winning lines are ordered. SetPaylinePayout scores each line three ways
 * (leading-symbol run, second run, wild-only run) and keeps the best. SetScatterPayout counts
 * scatters up to a configurable reel, adds any hidden scatters, and pays on the total bet.
 */
namespace RENNOTIA.Foundation.Slot
{
	public class HydraColossalReelSet : HydraReelSet
	{
		public delegate int DelegateGetStartingReelForPaylineShape(int iPaylineIndex);
		public delegate int DelegateGetColossalReelMultiplierForPayout(int iPaylineIndex);

		/// <summary>
		/// GetColossalReelMultiplierForPayout calls this directly, so it must be attached (or that
		/// method overridden) before a line whose shape starts past reel 0 is paid.
		/// </summary>
		public HydraColossalReelSet.DelegateGetColossalReelMultiplierForPayout getColossalReelMultiplierForPayout;
		protected HydraColossalReelSet.DelegateGetStartingReelForPaylineShape getStartingReelForPaylineShape;
		/// <summary>
		/// An index of -1 marks that no hidden scatter is held; SetScatterPayout takes it and
		/// resets it to -1 except during a free-spin win-offset calculation.
		/// </summary>
		public HydraSymbol pHiddenScatterSymbol;
		protected bool bIgnoreScatterPayout;
		protected bool bSortLinesNumerically;

		/// <summary>
		/// Scatter counting scans reels 0 up to, but not including, this value; Init sets it to the
		/// reel count.
		/// </summary>
		private int _iReelToStopAtForCountingScatterPays;

		public HydraReelWinLineTracker CurrentWinLineTracker
		{
			get { return this.pCurrentWinningLinesTracker; }
		}

		public HydraReelWinLineTracker DummyPaylineTracker
		{
			get { return this.pDummyPaylinesTracker; }
		}

		public int ReelToStopAtForCountingScatterPays {
			get {
				return _iReelToStopAtForCountingScatterPays;
			}
			set {
				_iReelToStopAtForCountingScatterPays = value;
			}
		}

		public HydraColossalReelSet(bool bShowAsCash = true) : base(bShowAsCash)
		{
			this.pHiddenScatterSymbol = new HydraSymbol(-1, null, 0f, 0f);
			this.bIgnoreScatterPayout = false;
			// Default mapping; SetGetStartingReelForPaylineShapesFunc can replace it.
			this.getStartingReelForPaylineShape = new HydraColossalReelSet.DelegateGetStartingReelForPaylineShape(this.StandardColossalReelModForPaylineShapes);
		}

		public void SetGetStartingReelForPaylineShapesFunc(HydraColossalReelSet.DelegateGetStartingReelForPaylineShape func)
		{
			this.getStartingReelForPaylineShape = func;
		}

		public override void DoPaylinePayouts()
		{
			this.bDoingPaylinePayouts = true;
			for (int index1 = 0; index1 < this.pActivePaylinesShapes.Length; ++index1)
			{
				PhantomArrayList<HydraSymbol> paylineSymbols = new PhantomArrayList<HydraSymbol>();
				// With the default mapping, payline 1 with a five-entry shape reads reels 5 to 9,
				// each row taken from the shape entry.
				int iStartingReel = this.getStartingReelForPaylineShape(index1);
				for (int index2 = 0; index2 < this.pActivePaylinesShapes[index1].Length; ++index2)
					paylineSymbols.Add(this.GetHydraSymbolImage(index2 + iStartingReel, this.pActivePaylinesShapes[index1][index2]));
				// An empty shape is skipped, since SetPaylinePayout reads the first symbol
				// unconditionally.
				if (paylineSymbols.Size() > 0)
					this.SetPaylinePayout(paylineSymbols, index1);
			}

			// Reordering happens once after every line is scored, and the per-pass lookup is
			// cleared before the flag drops.
			this.pCurrentWinningLines = this.ReSortWinningLines(this.pCurrentWinningLines);
			this.symbols_DoPaylinePayoutLookup.Clear();
			this.bDoingPaylinePayouts = false;
		}

		private int StandardColossalReelModForPaylineShapes(int iPaylineIndex)
		{
			// For example index 0, 4 and 8 give reel 0, while 1, 2, 3 and 5 give reel 5.
			return iPaylineIndex % 4 == 0 ? 0 : 5;
		}

		public override void Init()
		{
			base.Init();

			this.pCurrentWinningLinesTracker.SetUseColossalPaylineLogic(true);
			this.pDummyPaylinesTracker.SetUseColossalPaylineLogic(true);
			// By default scatters on every reel are counted.
			_iReelToStopAtForCountingScatterPays = pListReels.Size();
		}

		/// <summary>
		/// Restarts cycling at the first winning line, drawing it with a thickness chosen by its
		/// starting reel and queuing a timer for its display time.
		/// </summary>
		public override void SetPaylinesToCycle(float delay)
		{
			float fTimeMs = PhantomUtil.PhantomGetTimeMS();
			this.bCyclePaylines = true;
			this.fPaylineCycleDelay = delay;
			this.iCurrentWinningLineIndex = 0;
			this.bShownAllWinningPaylines = false;
			float delayAmount = this.fPaylineCycleDelay;
			if (this.pCurrentWinningLines.Size() > 0)
			{
				WinningLineInfo currentWinningLine = this.pCurrentWinningLines[this.iCurrentWinningLineIndex];

				int iStartingReel = this.getStartingReelForPaylineShape(currentWinningLine.paylineIndex);
				if (iStartingReel != 0)
					this.paylineRenderer.SetPaylineThickness(4.5f);
				else
					this.paylineRenderer.SetPaylineThickness(9f);
				this.paylineRenderer.Reset();
				this.paylineRenderer.CreatePayline(currentWinningLine);
				currentWinningLine.SetAllWinningSymbolsToAnimate();
				this.SetMessageText(currentWinningLine.text, currentWinningLine.payboxColor);
				if (!this.bUseConstantPaylineCycleRate)
				{
					delayAmount = currentWinningLine.GetLongestAnimationInPayline();
				}
				// A scatter line (payline index -1) stays up twice as long, so a 1.5 second delay
				// becomes 3.
				float delayTime = (float)currentWinningLine.paylineIndex == -1f ? delayAmount * 2f : delayAmount;

				this.pSprite_PaylineCycleTimer.ClearActionsQueue();
				this.pSprite_PaylineCycleTimer.QueueDummyAction(fTimeMs, delayTime);
			}
			// Broadcasts only when there is a line at the current index.
			if (this.bBroadcastLineInfo && this.iCurrentWinningLineIndex < this.pCurrentWinningLines.Size())
			{
				SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(this.pCurrentWinningLines, this.iCurrentWinningLineIndex, false));
			}
		}

		public override void UpdatePaylineCycle()
		{
			// Once the timer has finished and a line exists after the current one, thickness is
			// set for that next line; the base cycle update runs afterwards in every case.
			if (this.bCyclePaylines && this.pSprite_PaylineCycleTimer.ActionsComplete() && this.iCurrentWinningLineIndex >= 0 && this.pCurrentWinningLines.Size() > 0 && this.iCurrentWinningLineIndex + 1 < this.pCurrentWinningLines.Size())
			{
				WinningLineInfo nextWinningLine = this.pCurrentWinningLines[this.iCurrentWinningLineIndex + 1];
				int iStartingReel = this.getStartingReelForPaylineShape(nextWinningLine.paylineIndex);
				if (iStartingReel != 0)
					this.paylineRenderer.SetPaylineThickness(4.5f);
				else
					this.paylineRenderer.SetPaylineThickness(9f);
			}
			base.UpdatePaylineCycle();
		}

		/// <summary>
		/// Compares three readings of the line and records the best-paying one. For W W A A B where
		/// wilds count as A: symbol 0 is wild so wildCount starts at 1; W at 1 makes checkLeftCount
		/// 2 and wildCount 2; A at 2 replaces the wild leader, checkLeftCount 3; A at 3 makes 4
		/// (wildCount stays 2 now the leader is not wild); B stops the run.
		/// </summary>
		public override void SetPaylinePayout(PhantomArrayList<HydraSymbol> paylineSymbols, int payline)
		{
			int symbolMultiplier = 1;
			WinningLineInfo winningLine = new WinningLineInfo();
			long symbolCredits = 0;
			int checkLeftCount = 1;
			int wildCount = 0;
			int rightWildCount = 1;
			bool rightSymbol = false;
			HydraSymbol one = paylineSymbols[0];
			HydraSymbol winSymForDraw = paylineSymbols[0];
			HydraSymbol two = paylineSymbols[0];
			if (one.SymbolIsWild())
				wildCount = 1;

			// Determine if there are ways to win to the left
			for (int i = 1; i < paylineSymbols.Size(); i++)
			{
				if (paylineSymbols[i].GetIndex() == one.GetIndex() || one.SymbolIsTallSymbol(paylineSymbols.At(i).GetIndex()))
				{
					checkLeftCount++;
					if (one.SymbolIsWild())
						wildCount++;
				}
				else if (paylineSymbols[i].SymbolIsWild() && one.WildsCountAsThis())
				{
					checkLeftCount++;
					if (one.SymbolIsWild())
						wildCount++;
				}
				else if (one.SymbolIsWild() && paylineSymbols[i].WildsCountAsThis())
				{
					one = paylineSymbols[i];
					checkLeftCount++;
				}
				else
				{
					break;
				}
			}

			// Determine if there are ways to win to the right
			for (int i = 1; i < paylineSymbols.Size(); i++)
			{
				// This run also scans from index 1 upward, accepting any wild or any symbol the
				// first symbol counts as, and adopting a symbol wilds count as when the current
				// one is wild.
				if ((two.SymbolCountsAsSymbol(paylineSymbols[i].GetIndex())) || paylineSymbols[i].SymbolIsWild())
				{
					rightWildCount++;
				}
				else if (two.SymbolIsWild() && paylineSymbols[i].WildsCountAsThis())
				{
					rightWildCount++;
					two = paylineSymbols[i];
				}
				else
				{
					break;
				}
			}

			long wildPay = 0;
			long leftPay = 0;
			long rightPay = 0;
			int multiplier = 1;
			int rightWildMultiplier = 1;
			int wildMultiplier = 1;

			// A scatter leader leaves every pay at 0, so no line is recorded.
			if (!one.IsScatterSymbol())
			{

				// A line made entirely of wilds pays without a multiplier unless that symbol uses
				// the multiplier at max pay.
				if (paylineSymbols.Size() == wildCount && !paylineSymbols[0].GetUsesMultiplierWithMaxPay())
				{
					wildMultiplier = 1;
				}
				else
				{
					wildMultiplier = this.GetWildOnlyMultiplier(paylineSymbols, wildCount);
				}

				if (paylineSymbols.Size() == checkLeftCount && !one.GetUsesMultiplierWithMaxPay())
				{
					multiplier = 1;
				}
				else
				{
					multiplier = this.GetMultiplierForPayline(paylineSymbols, checkLeftCount);
				}

				if (paylineSymbols.Size() == rightWildCount && !two.GetUsesMultiplierWithMaxPay())
				{
					rightWildMultiplier = 1;
				}
				else
				{
					rightWildMultiplier = this.GetMultiplierForPayline(paylineSymbols, rightWildCount);
				}

				rightPay = (two.GetAnySymbolPay(rightWildCount) * rightWildMultiplier);

				// A run made only of wilds leaves one wild, so its value is scored as wildPay, not
				// here.
				if (!one.SymbolIsWild())
				{
					leftPay = one.GetSymbolPay(checkLeftCount) * multiplier;
				}

				if (wildCount > 0)
				{
					wildPay = paylineSymbols[0].GetSymbolPay(wildCount) * wildMultiplier;
				}

				// The wild-only pay must strictly beat both others, the leading run must strictly
				// beat the second run, and the second run wins ties or any remaining positive pay.
				if (wildPay > leftPay && wildPay > rightPay)
				{
					symbolMultiplier = wildMultiplier;
					symbolCredits = wildPay;
					winningLine.AddWinningSymbol(paylineSymbols[0].GetIndex());
					winningLine.SetWinningHydraSymbol(paylineSymbols[0]);
					winningLine.winningSymbolCount = wildCount;
					winSymForDraw = paylineSymbols[0];
				}
				else if (leftPay > 0 && leftPay > rightPay)
				{
					symbolMultiplier = multiplier;
					symbolCredits = leftPay;
					winningLine.AddWinningSymbol(one.GetIndex());
					winningLine.SetWinningHydraSymbol(one);
					winningLine.winningSymbolCount = checkLeftCount;
					winSymForDraw = one;
				}
				else if (rightPay > 0)
				{
					symbolMultiplier = rightWildMultiplier;
					symbolCredits = rightPay;
					winningLine.AddWinningSymbol(two.GetIndex());
					winningLine.SetWinningHydraSymbol(two);
					winningLine.winningSymbolCount = rightWildCount;
					winSymForDraw = two;
					rightSymbol = true;

				}
			}

			if (symbolCredits > 0)
			{
				int multForPay = 1;

				// Lines starting at reel 0 use the normal payout multiplier; others use the
				// colossal delegate.
				if (this.getStartingReelForPaylineShape(payline) == 0)
				{
					multForPay = this.GetMultiplierForPayout();
				}
				else
				{
					multForPay = this.GetColossalReelMultiplierForPayout(payline);
				}

				winningLine.iReelSet = this.iReelSetID;
				winningLine.SetSymbolsInPayline(paylineSymbols);
				winningLine.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
				winningLine.paylineIndex = payline;
				// For example a pay of 20, a multiplier of 2 and 5 per line gives 200 credits.
				winningLine.creditsWon = symbolCredits * multForPay * m_iBetPerLine;
				// The payline number is shown one-based, with the symbol and payout multipliers
				// combined.
				winningLine.text = GetLinePayTextForPayline((payline + 1), winningLine.creditsWon, symbolMultiplier * multForPay);
				winningLine.payboxColor = this.GetPaylineColor(winningLine);

				if (!this.bCalculatingFreeSpinWinOffset)
				{
					if (!rightSymbol)
					{
						// When the winner is not the second run and the two run pays tie while
						// wilds are present, the wild run is also broadcast before the winning
						// symbol.
						if (leftPay == rightPay && wildCount > 0)
						{
							SlotEventDispatcher.Broadcast(new SlotEventLinePay(paylineSymbols[0].GetSymbolRank(), wildCount, true));
						}
					}
					SlotEventDispatcher.Broadcast(new SlotEventLinePay(winSymForDraw.GetSymbolRank(), winningLine.winningSymbolCount, true));
				}
				AddWinningLine(winningLine);
			}
		}

		public void AttachGetColossalReelMultiplierForPayoutDelegate(HydraColossalReelSet.DelegateGetColossalReelMultiplierForPayout delegateMethod)
		{
			this.getColossalReelMultiplierForPayout = delegateMethod;
		}

		protected virtual int GetColossalReelMultiplierForPayout(int iPaylineID)
		{
			return this.getColossalReelMultiplierForPayout(iPaylineID);
		}

		public void SetPaylineThickness(float fThickness)
		{
			this.paylineRenderer.SetPaylineThickness(fThickness);
		}

		public void SetSortLinesNumerically(bool bSortNumerically)
		{
			this.bSortLinesNumerically = bSortNumerically;
		}

		public void SetDrawWithinWidthForMessageFont(float fWidth)
		{
			this.SetMessageDrawWithinWidth(fWidth);
		}

		/// <summary>
		/// Unless numeric sorting is on, lines starting at reel 0 come first and the rest after,
		/// each group kept in its original order.
		/// </summary>
		public override PhantomArrayList<WinningLineInfo> ReSortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines)
		{
			if (this.bSortLinesNumerically)
				return base.ReSortWinningLines(pList_Lines);
			PhantomArrayList<WinningLineInfo> phantomArrayList = new PhantomArrayList<WinningLineInfo>();
			for (int index = 0; index < pList_Lines.Size(); ++index)
			{
				if (this.getStartingReelForPaylineShape(pList_Lines.At(index).paylineIndex) == 0)
					phantomArrayList.Add(pList_Lines.At(index));
			}
			for (int index = 0; index < pList_Lines.Size(); ++index)
			{
				if (this.getStartingReelForPaylineShape(pList_Lines.At(index).paylineIndex) != 0)
					phantomArrayList.Add(pList_Lines.At(index));
			}
			return phantomArrayList;
		}

		/// <summary>
		/// Scans each counted reel's visible rows, collecting scatters and counting them once per
		/// reel unless the symbol allows several. Stops early when the scatter must be adjacent and
		/// a reel breaks the streak, then pays on the total bet.
		/// </summary>
		public override void SetScatterPayout(long totalBet, long betPerLine, bool doingFreeSpins)
		{
			if (this.bIgnoreScatterPayout)
				return;
			HydraSymbol hydra = new HydraSymbol(-1, null, 0f, 0f);
			HydraSymbol image;
			int iScatterCount = 0;
			PhantomArrayList<HydraSymbol> scatterSymbols = new PhantomArrayList<HydraSymbol>();
			bool atLeastOneScatterOnReel = false;
			bool scatterPayMustBeAdjacentFlag = false;

			bool reelScatterFound = false;

			// iScatterCount counts scatters found, counting each reel once unless CountOneScatterPerReel is
			// false.
			for(int i = 0; i < _iReelToStopAtForCountingScatterPays; i++)
			{
				reelScatterFound = false;
				for (int k = 1; k < this.pListReels[i].iVisibleRowCount + 1; ++k)
				{
					image = this.GetHydraSymbolImage(i, k);

					if (image.IsScatterSymbol())
					{

						// The first scatter found fixes which symbol's pay table is used; later
						// scatters are collected whenever they are scatter symbols.
						if (hydra.GetIndex() == -1)
							hydra = this.GetHydraSymbolImage(i, k);

						//Once a non-matching one was found, don't add anymore to prevent
						//the streak of 2 2 and 1 on reels 1 - 3
						if (!hydra.ScatterPayMustBeAdjacent() || !scatterPayMustBeAdjacentFlag)
						{
							scatterSymbols.Add(this.GetHydraSymbolImage(i, k));

							// Each reel adds 1 for its first scatter; extra ones on the same reel
							// add only when CountOneScatterPerReel is false.
							if (reelScatterFound == false)
							{
								reelScatterFound = true;
								iScatterCount++;
							}
							else if (hydra.CountOneScatterPerReel() == false)
							{
								iScatterCount++;
							}
						}
						else
						{
							break;
						}
					}
				}

				// A held hidden scatter stands in only if no visible scatter has been found by the
				// end of this reel.
				if (this.nHiddenScatterSymbols > 0 && hydra.GetIndex() == -1 && this.pHiddenScatterSymbol.GetIndex() != -1)
				{
					hydra = this.pHiddenScatterSymbol.Clone(false);
					if (!this.bCalculatingFreeSpinWinOffset)
						this.pHiddenScatterSymbol = new HydraSymbol(-1, null, 0f, 0f);
				}

				if (hydra.GetIndex() != -1)
				{
					// For adjacency-required scatters, counting ends at the first reel without
					// one.
					if (hydra.ScatterPayMustBeAdjacent() && (!reelScatterFound || scatterPayMustBeAdjacentFlag))
						break;
				}
				else if (i == 0)
				{
					// A first reel with no scatter sets the flag, so adjacency-required scatters
					// on later reels are neither collected nor counted.
					scatterPayMustBeAdjacentFlag = true;
				}
			}

			if (hydra.GetIndex() != -1)
			{
				// For example 3 visible plus 0 hidden scatters paying 5, a total bet of 100 and a
				// multiplier of 1 give 500.
				long lWin = hydra.GetSymbolPay(iScatterCount + this.nHiddenScatterSymbols) * totalBet * (long)this.GetMultiplierForPayout();
				if (lWin > 0L)
				{
					WinningLineInfo winningLine = new WinningLineInfo();
					winningLine.SetWinningHydraSymbol(hydra);
					winningLine.SetSymbolsInPayline(scatterSymbols);
					winningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
					winningLine.paylineIndex = -1;
					winningLine.payboxColor = new PhantomColor(0.98f, 0.0f, 0.482f, 1f);
					winningLine.creditsWon = lWin;
					winningLine.winningSymbolCount = scatterSymbols.Size();
					winningLine.ClearWinningSymbols();
					winningLine.AddWinningSymbol(hydra.GetIndex());
					// Every visible cell on any reel matching the paying scatter's index is
					// highlighted, including reels past the counting limit.
					for (int reel = 0; reel < this.pListReels.Size(); ++reel)
					{
						for (int row = 1; row <= this.pListReels[reel].iVisibleRowCount; ++row)
						{
							if (this.GetSymbolImageIndex(reel, row) == hydra.GetIndex())
								winningLine.AddSymbolOfInterest(reel, row);
						}
					}
					winningLine.text = this.GetLinePayTextForPayline(-1, lWin, this.GetMultiplierForPayout());
					this.AddWinningLine(winningLine);
					if (!this.bCalculatingFreeSpinWinOffset)
						SlotEventDispatcher.Broadcast(new SlotEventScatterPay(iScatterCount, doingFreeSpins, winningLine.creditsWon));
				}
			}
		}

		public virtual void SetScatterSymbolImage(HydraSymbol pScatterSymbol)
		{
			this.pHiddenScatterSymbol = pScatterSymbol;
		}

		public virtual void IgnoreScatterPayoutAfterFreeSpins(bool bIgnore)
		{
			this.bIgnoreScatterPayout = bIgnore;
		}

		/// <summary>
		/// An inactive reel set ignores the spin-start event.
		/// </summary>
		protected override void HandleSpinStarted(SlotEvent e)
		{
			if (!this.bIsActive)
				return;
			base.HandleSpinStarted(e);
		}
	}//end of HydraColossalReelSet
}//end of RENNOTIA.Foundation.Slot
