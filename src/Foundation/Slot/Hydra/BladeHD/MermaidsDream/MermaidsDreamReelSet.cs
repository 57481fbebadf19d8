/*
 * Overrides scatter pay for the Mermaids Dream reels and relays the transition-animation flag to
 * every reel. SetScatterPayout finds the scatter symbol, counts scatters on the visible rows, then
 * builds and adds one winning line when the looked-up pay is positive. Tall scatters that span
 * several rows count once.
 */
using System.Xml.Serialization;
using SimpleJSON;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Log;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.MermaidsDream
{
	/// <summary>
	/// Mermaids dream reel set.
	/// </summary>
	public class MermaidsDreamReelSet : HydraReelSet
	{
		// CONSTRUCTOR
		public MermaidsDreamReelSet () : base( true )
		{
			return;
		}

		/// <summary>
		/// Sets the scatter payout.
		/// </summary>
		/// <param name='totalBet'>
		/// Total bet.
		/// </param>
		/// <param name='betPerLine'>
		/// Bet per line.
		/// </param>
		/// <param name='doingFreeSpins'>
		/// Doing free spins.
		/// </param>
		public override void SetScatterPayout (long totalBet, long betPerLine, bool doingFreeSpins)
		{
			int iii = 0;
			
			// Only reel 0's symbol list is searched, and the first scatter found there is used for
			// the pay table and the win display on all reels.
			HydraSymbol[] listSymbols = this.pListReels [0].pListSymbols;
			
			HydraSymbol scatterSymbol = null;
			for (iii = 0; iii < listSymbols.Length; ++iii)
			{
				if (listSymbols [iii] != null && listSymbols [iii].IsScatterSymbol ())
				{
					scatterSymbol = listSymbols [iii];
					break;
				}
			}
			
			// With no scatter symbol on reel 0, no scatter win is added and no event is sent.
			if (scatterSymbol == null)
			{
				return;
			}
			
			bool scatterPayMustBeAdjacent = scatterSymbol.ScatterPayMustBeAdjacent ();
			int reelNum = 0;
			int rowNum = 0;
			
			PhantomArrayList<HydraSymbol> scatterSymbols = new PhantomArrayList<HydraSymbol> ();
			HydraSymbol reelSymbol;
			
			int totalScatters = 0;
			
			for (reelNum = 0; reelNum < this.GetNumberOfReels (); ++reelNum)
			{
				bool scatterFoundOnCurrentReel = false;
				HydraSymbol lastReelSymbol = null;
				// Visible rows are numbered 1 through iVisibleRowCount, so row 0 is never counted.
				for (rowNum = 1; rowNum < this.pListReels [reelNum].iVisibleRowCount + 1; ++rowNum)
				{
					reelSymbol = this.GetHydraSymbolImage (reelNum, rowNum);
					if (reelSymbol.IsScatterSymbol ())
					{
						// don't count this if it's the same tall symbol as the last
						if ((lastReelSymbol == null) || (!reelSymbol.SymbolIsTallSymbol (lastReelSymbol.GetIndex ())))
						{
							totalScatters++;
						}
						
						scatterFoundOnCurrentReel = true;
						scatterSymbols.Add (reelSymbol);
						// For symbols that count one scatter per reel, the rest of the reel is
						// skipped after the first hit.
						if (reelSymbol.CountOneScatterPerReel ())
						{
							break;
						}
					}
					
					lastReelSymbol = reelSymbol;
				}
				
				// When scatters must be adjacent, counting stops at the first reel without a
				// scatter. For example, hits on reels 0, 1 and 3 count only 2.
				if (scatterPayMustBeAdjacent && !scatterFoundOnCurrentReel)
				{
					break;
				}
			}
			
			WinningLineInfo payWin = new WinningLineInfo ();
			int scatterPayMultiplier = 1;
			
			if (this.PaylineUsesMultiplierForPayout (scatterSymbols, -1))
			{
				scatterPayMultiplier = this.GetMultiplierForPayout ();
			}
			
			// Hidden scatters raise only the count used for the pay lookup, not
			// winningSymbolCount. For example, a pay of 5 for 3 scatters, a total bet of 100 and
			// multiplier 2 gives 1000.
			long scatterPayVal = scatterSymbol.GetSymbolPay (totalScatters + nHiddenScatterSymbols) * totalBet * scatterPayMultiplier;
		
			if (scatterPayVal > 0)
			{
				payWin.SetWinningHydraSymbol (scatterSymbol);
				payWin.SetSymbolsInPayline (scatterSymbols);
				payWin.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				payWin.paylineIndex = -1;
				payWin.payboxColor = new PhantomColor(0.98f, 0.0f, 0.482f, 1.0f);
				
				payWin.creditsWon = scatterPayVal;
				payWin.winningSymbolCount = totalScatters;
				payWin.ClearWinningSymbols ();
				payWin.AddWinningSymbol (scatterSymbol.GetIndex ());
				payWin.iPaylineMultiplier = scatterPayMultiplier;
				
				// This marks every visible scatter or tall-scatter cell on all reels, even cells
				// after an adjacency stop.
				for (int pListReels_Idx = 0; pListReels_Idx < pListReels.Size (); pListReels_Idx++)
				{
					for (int pListSymbols_Idx = 1; pListSymbols_Idx <= pListReels [pListReels_Idx].iVisibleRowCount; pListSymbols_Idx++)
					{
						if (GetSymbolImageIndex (pListReels_Idx, pListSymbols_Idx) == scatterSymbol.GetIndex () ||
							scatterSymbol.SymbolIsTallSymbol (GetSymbolImageIndex (pListReels_Idx, pListSymbols_Idx)))
						{
							payWin.AddSymbolOfInterest (pListReels_Idx, pListSymbols_Idx);
						}
					}
				}
				
				payWin.text = GetLinePayTextForPayline (-1, scatterPayVal, GetMultiplierForPayout ());
				
				AddWinningLine (payWin);
				
				// The event is skipped while the free-spin win offset is being calculated, so only
				// real scatter pays are broadcast.
				if (!this.bCalculatingFreeSpinWinOffset)
				{
					SlotEventDispatcher.Broadcast (new SlotEventScatterPay (totalScatters, doingFreeSpins, payWin.creditsWon));
				}
			}
			
			return;
		}

		/// <summary>
		/// Sets the is doing transin animation.
		/// </summary>
		/// <param name='isDoingTransinAnimation'>
		/// If set to <c>true</c> is doing transin animation.
		/// </param>
		public virtual void SetIsDoingTransinAnimation (bool isDoingTransinAnimation)
		{
			// Every reel must be a MermaidsDreamReel; the as-cast of any other reel type yields
			// null and the call then throws.
			for (int reel_Idx = 0; reel_Idx < this.pListReels.Size (); reel_Idx++)
			{
				(this.pListReels [reel_Idx] as MermaidsDreamReel).SetIsDoingTransinAnimation (isDoingTransinAnimation);
			}

			return;
		}
	}
}
