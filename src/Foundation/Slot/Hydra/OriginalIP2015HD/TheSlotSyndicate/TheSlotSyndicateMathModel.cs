/*
 * Extends the phantom math model with mystery-symbol replacement for the main and free-spin reel
 * sets. The constructor registers the probability and free-spin keys. InitWeightTables loads the
 * base tables first, then one replacement table per reel set and, per set, a "symbols to add"
 * table for each eligible-position count from 1 to 15. Each SetMysteryReplacementSymbols call
 * draws one replacement ID into iTempClump, and GetMysteryReplacementSymbol hands out whatever was
 * drawn last. InitWeightTables must therefore run before any spin.
 */
using UnityEngine;
using UnityOnlineSlots;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.TheSlotSyndicate
{
	public class TheSlotSyndicateMathModel : HydraPhantomMathModel
	{
		#region Constants
		private const string STR_CONST_MAIN = "Main";
		private const string STR_CONST_FREE = "Free";
		private const string STR_CONST_NUM_INITIAL_FREE_SPINS	= "Free_Spins_Awarded";
		/// <summary>
		/// Same string as the initial-award key, so FreeSpinKeys receives that string twice.
		/// </summary>
		private const string STR_CONST_NUM_RETRIGGER_FREE_SPINS	= "Free_Spins_Awarded";
		/// <summary>
		/// Equals 5 reels times 3 visible rows and caps the per-count tables loaded for
		/// pwt_SymbolsToAdd.
		/// </summary>
		private const int CONST_MAX_NUMBER_ELIGIBLE_SYMBOL_POSITIONS = 15;
		#endregion

		#region Fields
		private PhantomWeightTable[] pwt_MysterySymbol;
		private PhantomWeightTable[][] pwt_SymbolsToAdd;
		/// <summary>
		/// One draw per SetMysteryReplacementSymbols call, shared by every clump position until the
		/// next draw.
		/// </summary>
		private int iTempClump;
		#endregion

		#region Methods
		public TheSlotSyndicateMathModel()
		{
			ReelProbKeys.Add(STR_CONST_MAIN);
			ReelProbKeys.Add(STR_CONST_FREE);
			FreeSpinKeys.Add(STR_CONST_NUM_INITIAL_FREE_SPINS);
			FreeSpinKeys.Add(STR_CONST_NUM_RETRIGGER_FREE_SPINS);
		}

		public override void InitWeightTables()
		{
			base.InitWeightTables();
			InitMysterySymbolWeightTables();
		}

		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			// Index 1 is REEL_SET_FREE and index 0 is REEL_SET_MAIN, so the free-spin table is
			// used only during free spins.
			iTempClump = pwt_MysterySymbol[bDoingFreeSpins ? 1 : 0].GetWeightedRandomID();
			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}

		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			// Reel set and reel are ignored. For example, SYMBOL_CLUMP (-1) becomes iTempClump,
			// while SYMBOL_A (1) is returned as 1.
			return IsMysterySymbol(iClumpIndex) ? iTempClump : iClumpIndex;
		}

		private void InitMysterySymbolWeightTables()
		{
			int i = 0;
			int j = 0;
			pwt_MysterySymbol = new PhantomWeightTable[TheSlotSyndicateSlotEnums.REEL_SET_COUNT];
			pwt_MysterySymbol[TheSlotSyndicateSlotEnums.REEL_SET_MAIN] = Loader.GetWeightTable("Symbol_Replace");
			pwt_MysterySymbol[TheSlotSyndicateSlotEnums.REEL_SET_FREE] = Loader.GetWeightTable("FSSymbol_Replace");

			pwt_SymbolsToAdd = new PhantomWeightTable[TheSlotSyndicateSlotEnums.REEL_SET_COUNT][];
			// Sized 16 so a count j indexes directly; slot 0 is never filled.
			pwt_SymbolsToAdd[TheSlotSyndicateSlotEnums.REEL_SET_MAIN] = new PhantomWeightTable[CONST_MAX_NUMBER_ELIGIBLE_SYMBOL_POSITIONS+1];
			pwt_SymbolsToAdd[TheSlotSyndicateSlotEnums.REEL_SET_FREE] = new PhantomWeightTable[CONST_MAX_NUMBER_ELIGIBLE_SYMBOL_POSITIONS+1];

			string strPrefix = string.Empty;
			string strBase = "SymbolsToAdd_";
			for(i = 0; i < TheSlotSyndicateSlotEnums.REEL_SET_COUNT; i++)
			{
				if(i == TheSlotSyndicateSlotEnums.REEL_SET_FREE)
				{
					strPrefix = "FS";
				}
				else
				{
					strPrefix = string.Empty;
				}
				for(j = 1; j <= CONST_MAX_NUMBER_ELIGIBLE_SYMBOL_POSITIONS; j++)
				{
					// For example, the free set with j=3 loads "FSSymbolsToAdd_3", while the main
					// set loads "SymbolsToAdd_3".
					pwt_SymbolsToAdd[i][j] = Loader.GetWeightTable(strPrefix+strBase+j.ToString());
				}
			}
		}

		private bool IsMysterySymbol(int iCandidateSymbol)
		{
			return(iCandidateSymbol == TheSlotSyndicateSlotEnums.SYMBOL_CLUMP);
		}

		public int GetNumberOfSymbolsToAdd(int iSetID, int nEligiblePositions)
		{
			// nEligiblePositions must be 1 to 15, because slot 0 holds no table and larger values
			// fall outside the array.
			return pwt_SymbolsToAdd[iSetID][nEligiblePositions].GetWeightedRandomID();
		}
		#endregion
	}
}
