/*
 * Shows the win stack for one winning line. It lays out the grid and pays area, and places one
 * symbol sprite per reel at coordinate-loader midpoints. When a win has no symbol sprites, it can
 * show a jackpot image instead. Jackpot sprites are built by InitJackpotTextures, start hidden,
 * are hidden on every reset and are drawn after the base symbols. SetIsJackpotIncluded and
 * SetBetPerLine store values that are read later, when a line is shown and its pay is formatted.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.SpiritOfDragonAndHorse
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class SpiritOfDragonAndHorseWinstack : HydraWinstack
	{
		/// <summary>
		/// Set through SetIsJackpotIncluded. Read only when a line produces no symbol sprites and
		/// no feature-pays text exists.
		/// </summary>
		protected bool jackpotHasBeenWon;

		/// <summary>
		/// Null until InitJackpotTextures runs. The draw and reset overrides loop over it, so that
		/// call must come first.
		/// </summary>
		protected PhantomSprite[] pSprite_Jackpots;

		protected CoordLoader _Coord_Loader;

		public SpiritOfDragonAndHorseWinstack(CoordLoader Coord_Loader, PhantomTexture backgroundTexture, PhantomRect backgroundCoord, float cellScaleFactor, bool bShowAsCash = true)
			: base(backgroundTexture, backgroundCoord, cellScaleFactor, bShowAsCash)
		{
			_Coord_Loader = Coord_Loader;
			SetScaleAndOffsetForMiniReelText(1, 1f, new PhantomPoint(-0.008f, 0f));
		}

		/// <summary>
		/// midpoints must have at least as many entries as jackpotTextures. Every sprite starts
		/// fully faded out.
		/// </summary>
		public void InitJackpotTextures(PhantomTexture[] jackpotTextures, PhantomPoint[] midpoints)
		{
			pSprite_Jackpots = new PhantomSprite[jackpotTextures.Length];
			for (int i = 0; i < pSprite_Jackpots.Length; i++)
			{
				pSprite_Jackpots[i] = new PhantomSprite();
				pSprite_Jackpots[i].CreateFromPhantomTexture(jackpotTextures[i]);
				pSprite_Jackpots[i].SetMidPosition(midpoints[i]);
				pSprite_Jackpots[i].SetFadeLevel(0f);
			}
		}

		/// <summary>
		/// Returns indices for only the first winningSymbolCount symbols. A null symbol list gives
		/// an empty list.
		/// </summary>
		protected override PhantomArrayList<int> GetSymbolIndicesFromPayline(WinningLineInfo payline)
		{
			PhantomArrayList<int> symbolIndices = new PhantomArrayList<int>();
			PhantomArrayList<HydraSymbol> symbolsInPayline = payline.GetSymbolsInPayline();
			if (symbolsInPayline != null)
			{
				for (int i = 0; i < payline.winningSymbolCount; i++)
				{
					symbolIndices.Add(symbolsInPayline[i].GetIndex());
				}
			}
			return symbolIndices;
		}

		/// <summary>
		/// Clears all graphics before rebuilding, so nothing from the previous line stays on
		/// screen. Valid non-negative indices use the stored layout and prefer cached symbol
		/// indices. Negative indices build from symbolsOfInterest, and only bonus and
		/// specific-symbol wins get a grid. The pays area is set in every case.
		/// </summary>
		public override void SetPaylineToDisplay(WinningLineInfo payline)
		{
			currentPayline = payline;
			int paylineIndex = currentPayline.paylineIndex;
			PhantomColor payboxColor = currentPayline.payboxColor;
			ResetGridGraphics();
			ResetWinningLineGraphics();
			ResetLineTypeComponents();
			ResetPaysArea();
			if (IsPaylineIndexValidPayline(paylineIndex) && paylineIndex >= 0)
			{
				SetupGridForPayline(payboxColor, pDict_PaylineSymbolPositions[paylineIndex], iLineMiniTextFrame);
				CreateSymbolSpritesForPayline(pDict_PaylineSymbolIndices.ContainsKey(paylineIndex) ? pDict_PaylineSymbolIndices[paylineIndex] : GetSymbolIndicesFromPayline(payline));
				SetupLineTypeComponents(pDict_PaylineTypes[paylineIndex], paylineIndex);
			}
			else if (paylineIndex < 0)
			{
				if (currentPayline.winningLineType == WinningLineTypes.BONUS)
				{
					SetupGridForPayline(payboxColor, currentPayline.symbolsOfInterest, iBonusMiniTextFrame);
				}
				else if (currentPayline.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
				{
					SetupGridForPayline(payboxColor, currentPayline.symbolsOfInterest, iScatterPayMiniReelTextFrame);
				}
				CreateSymbolSpritesForPayline(payline);
			}
			SetupPaysArea(GetStringForPay(currentPayline.creditsWon));
		}

		/// <summary>
		/// Adds one sprite each time the reel changes from the previous symbol of interest, capped
		/// by the available indices and coordinate slots. For example, reels 0,0,1,2 produce three
		/// sprites at midpoints 26, 27 and 28.
		/// </summary>
		protected virtual void CreateSymbolSpritesForPayline(WinningLineInfo payline)
		{
			PhantomArrayList<int> symbolIndicesFromPayline = GetSymbolIndicesFromPayline(payline);
			int numSymbolsToUse = UnityEngine.Mathf.Min(symbolIndicesFromPayline.Size(), pRects_WinningSymbolCoords.Size());
			int reelNumberOfPrevSymbol = -1;
			int spriteCount = 0;
			for (int i = 0; i < payline.symbolsOfInterest.Size() && spriteCount < numSymbolsToUse; i++)
			{
				if (reelNumberOfPrevSymbol != payline.symbolsOfInterest.At(i).reel)
				{
					reelNumberOfPrevSymbol = payline.symbolsOfInterest.At(i).reel;
					int symbolIndex = symbolIndicesFromPayline[spriteCount];
					PhantomSprite phantomSprite = CreateSymbolSprite(symbolIndex);
					phantomSprite.SetMidPosition(_Coord_Loader.GetMidPoint(26 + spriteCount));
					phantomSprite.SetScale(fWinningSymbolScale);
					pList_WinningSymbolSprites.Add(phantomSprite);
					spriteCount++;
				}
			}
			// The jackpot index comes from the negative payline index: -1 maps to sprite 0 and -2
			// to sprite 1.
			if (numSymbolsToUse == 0)
			{
				if (pSprite_FeaturePaysText != null)
				{
					pSprite_FeaturePaysText.SetFadeLevel(1f);
				}
				else if (jackpotHasBeenWon)
				{
					pSprite_Jackpots[payline.paylineIndex * -1 - 1].SetFadeLevel(1f);
				}
			}
			if (bDoesGameHaveBonusGuaranteeAsset && bShouldBonusGuaranteeAppear)
			{
				if (payline.winningLineType == WinningLineTypes.BONUS)
				{
					pSprite_BonusGuarantee.SetFadeLevel(1f);
				}
				else
				{
					pSprite_BonusGuarantee.SetFadeLevel(0f);
				}
			}
		}

		/// <summary>
		/// The jackpots are drawn after the base symbols, so they appear on top.
		/// </summary>
		protected override void DrawWinningSymbols()
		{
			base.DrawWinningSymbols();
			for (int i = 0; i < pSprite_Jackpots.Length; i++)
			{
				pSprite_Jackpots[i].Update();
				pSprite_Jackpots[i].Draw();
			}
		}

		protected override void ResetWinningLineGraphics()
		{
			base.ResetWinningLineGraphics();
			for (int i = 0; i < pSprite_Jackpots.Length; i++)
			{
				pSprite_Jackpots[i].SetFadeLevel(0f);
			}
		}

		public virtual void SetIsJackpotIncluded(bool iJackpotWon)
		{
			jackpotHasBeenWon = iJackpotWon;
		}

		/// <summary>
		/// Decimal display depends on whether the bet per line is at least 100, using the value
		/// stored by SetBetPerLine.
		/// </summary>
		public override string GetStringForPay(long creditsWon)
		{
			return HydraUtil.GetFormattedNumberStringFromPennies(creditsWon, true, i64BetPerLine >= 100, false, 1, _bShowAsCash);
		}

		public virtual void SetBetPerLine(long betPerLine)
		{
			i64BetPerLine = betPerLine;
		}
	}
}
