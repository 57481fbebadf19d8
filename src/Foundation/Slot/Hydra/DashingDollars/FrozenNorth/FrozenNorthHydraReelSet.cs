/*
 * Adds Frozen North rules to the reel set. It computes a payline multiplier that doubles for each
 * silver badge symbol matching the payline's leading animal. It builds a dummy payline list from
 * scatter and payline payouts and then re-sorts it. It also forwards a pre-symbol render pass to
 * each reel.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.DashingDollars.FrozenNorth
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption ( Unity.IL2CPP.CompilerServices.Option.NullChecks, false ), 
	  Unity.IL2CPP.CompilerServices.Il2CppSetOption ( Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false ), 
	  Unity.IL2CPP.CompilerServices.Il2CppSetOption ( Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false )]
	public class FrozenNorthHydraReelSet : HydraReelSet
	{
		//-------------------------------------------------------------
		//  Constructors
		//-------------------------------------------------------------
		public FrozenNorthHydraReelSet(bool bShowAsCash) : base(bShowAsCash)
		{
		}
		
		//-------------------------------------------------------------
		//  Win Info and Payline Methods
		//-------------------------------------------------------------
		#region Win Info and Payline Methods
		public override PhantomArrayList<WinningLineInfo> GetDummyPaylines(long totalBet, long betPerLine, bool doingFreeSpins)
		{
			// The list and tracker are cleared first so no results from an earlier call remain.
			// The offset flag stays on only while the payouts are computed.
			pListDummyPaylines.Clear();
			pDummyPaylinesTracker.Reset();
			bCalculatingFreeSpinWinOffset = true;
			SetScatterPayout(totalBet, betPerLine, doingFreeSpins);
			
			DoPaylinePayouts();			
 			bCalculatingFreeSpinWinOffset = false;
			
			// Impl F&C dictatated ordering of win lines
			pListDummyPaylines = ReSortWinningLines(pListDummyPaylines);
			
			return pListDummyPaylines;
		}
		
		/// <summary>
		/// The multiplier starts at 1, and only an animal in the first position (IDs 1 to 4) can
		/// raise it. Each later winning position that holds that animal's badge ID doubles it. For
		/// example, moose (1) followed by 16 and 22 with a count of 3 gives 1 × 2 × 2 = 4. Fox (4)
		/// has no badge case, so its multiplier stays 1, as it does for any count of 1 or less.
		/// </summary>
		public override int GetMultiplierForPayline(PhantomArrayList<HydraSymbol> paylineSymbols, int winningSymbolCount)
		{
			int mult = 1;
			
			if ( IsAnimalSymbol(paylineSymbols.At(0).GetIndex()) )
			{
				int idOne = paylineSymbols.At(0).GetIndex();
				for (int i = 1; i < winningSymbolCount; i++)
				{
					if ( NextSymbolIDIsABadgeSymbol(idOne, paylineSymbols.At(i).GetIndex()) )
					{
						mult *= 2;
					}
				}
			}
			
			return mult;
		}
		
		/// <summary>
		/// The badge IDs per animal match the silver card indices built in the asset map: moose 13,
		/// 16, 19, 22; wolf 14, 17, 20, 23; owl 15, 18, 21, 24. Any other symbolID returns false.
		/// </summary>
		private bool NextSymbolIDIsABadgeSymbol(int symbolID, int IDtoCheck)
		{
			bool badgeSym = false;
			
			switch (symbolID)
			{
			case 1:
				badgeSym = IDtoCheck == 13 || IDtoCheck == 16 || IDtoCheck == 19 || IDtoCheck == 22;
				break;
			case 2:
				badgeSym = IDtoCheck == 14 || IDtoCheck == 17 || IDtoCheck == 20 || IDtoCheck == 23;
				break;
			case 3:
				badgeSym = IDtoCheck == 15 || IDtoCheck == 18 || IDtoCheck == 21 || IDtoCheck == 24;
				break;
			}
			
			return badgeSym;
		}
		
		private bool IsAnimalSymbol(int iSymbolType)
		{
			return (iSymbolType == 1 ||
					iSymbolType == 2 ||
					iSymbolType == 3 ||
					iSymbolType == 4);
		}
		
		#endregion
	
		//-------------------------------------------------------------
		//  Rendering
		//-------------------------------------------------------------
		public override void RenderPreSymbolLayer()
		{
			// The base layer renders first, and the per-reel pre-symbol pass runs only while the
			// set is visible. Each reel in pListReels is expected to be a
			// FrozenNorthHydraSlotReel.
			base.RenderPreSymbolLayer();
			
			if (bIsVisible)
			{
				for (int i = 0; i < pListReels.Size(); ++i)
				{
					((pListReels[i] as FrozenNorthHydraSlotReel)).RenderPreSymbolLayer();
				}
			}
		}
	}
}
