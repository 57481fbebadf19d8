/*
 * Names the keyed tables this game's math model loads and adds two game rules: a bat-splat hit
 * count drawn from the "Bat_Hit" weight table, and web variants for mystery symbols on the first
 * two reels of the main reel set. SetMysteryReplacementSymbols picks a random start offset for
 * each special reel and zeroes its counter. GetMysteryReplacementSymbol then reads and advances
 * that counter, so the reset has to run before a run of replacement calls.
 */
using System;

using RENNOTIA;
using RENNOTIA.Utilities;


/*
 * Math Model
 * Keeps track of which keyed tables the
 * math model will load for this game.
 */

namespace RENNOTIA.Foundation.Slot.Hydra.CatsHatsBats
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class CatsHatsBatsMathModel : HydraPhantomMathModel
	{
		#region Constants
		
		/// <summary>
		/// Sizes both web arrays and limits web replacement to reels 0 and 1.
		/// </summary>
		private const int NUM_SPECIAL_REELS = 2;
		
		#endregion Constants
		
		
		
		#region Constructor
		
		public CatsHatsBatsMathModel()
		{
			/*
			 * These key values will tell the math model
			 * what to load.
			 */
			
			ReelProbKeys.Add("Main");
			ReelProbKeys.Add("Free");
			ReelProbKeys.Add("Bat");

			FreeSpinKeys.Add("Free_Spin_Count");
			FreeSpinKeys.Add("Free_Spin_Count");

			ValueKeys.Add("Bat_Credits");
			ValueKeys.Add("NumberOfPaylinesTouchingGivenWebConfigurations");

			WeightKeys.Add("Bat_Hit");
			
			iWebSymbolStartID = new int[NUM_SPECIAL_REELS];
			iWebCounter = new int[NUM_SPECIAL_REELS];
		}
		
		#endregion Constructor
		
		
		#region Public Methods
		
		/// <summary>
		/// The hit count is used directly as the index, so 3 hits reads element 3 of "Bat_Credits".
		/// </summary>
		public int GetBatCredits(int iBatsHit) { return GetArrayList("Bat_Credits")[iBatsHit]; }
		/// <summary>
		/// Maps the two web rows (1 to 3 each) to index (row1 - 1) * 3 + (row2 - 1); for example,
		/// rows 2 and 3 give 5. Any other row value leaves the index at -1.
		/// </summary>
		public int GetNumBatSplatTriggers(int iRowForReelOneWeb, int iRowForReelTwoWeb) {
			int i = 0;
			int indexForWebArray = -1;
			int batHitsLanded = 0;
			switch (iRowForReelOneWeb) {
			case 1:
				switch (iRowForReelTwoWeb) {
				case 1:
					indexForWebArray = 0;
					break;
				case 2:
					indexForWebArray = 1;
					break;
				case 3:
					indexForWebArray = 2;
					break;
				}
				break;
			case 2:
				switch (iRowForReelTwoWeb) {
				case 1:
					indexForWebArray = 3;
					break;
				case 2:
					indexForWebArray = 4;
					break;
				case 3:
					indexForWebArray = 5;
					break;
				}
				break;
			case 3:
				switch (iRowForReelTwoWeb) {
				case 1:
					indexForWebArray = 6;
					break;
				case 2:
					indexForWebArray = 7;
					break;
				case 3:
					indexForWebArray = 8;
					break;
				}
				break;
			}
			int countForPossiblePaylines = GetArrayListValueAt("NumberOfPaylinesTouchingGivenWebConfigurations", indexForWebArray);
			// Makes three Bat_Hit draws for each payline the web pair touches, so 4 paylines give
			// 12 draws. Each draw that returns ID 1 counts as a hit.
			for (i = 0; i < countForPossiblePaylines * 3; i++) {
				if (ShouldBatTriggerBonus()) {
					batHitsLanded += 1;
				}
			}
			// The result is capped at 6, so 9 hits return 6.
			return (batHitsLanded > 6) ? 6 : batHitsLanded;
		}

		private bool ShouldBatTriggerBonus() {
			return (GetWeightTable("Bat_Hit").GetWeightedRandomID() == 1);
		}
		#endregion Public Methods
		
		
		
		#region Protected Methods
		
		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			
			// Only the main reel set (id 0) gets web variants; every other set returns the clump
			// index unchanged.
			if(iReelSetId != 0) {
				return iClumpIndex;
			}
			
			if(iReel >= NUM_SPECIAL_REELS) {
				return iClumpIndex;
			}
			
			int iMysterySymbol = iClumpIndex;
			// Adds SYMBOL_COUNT_BASE on every third call for a reel. With start 2, counters 0, 1
			// and 2 give remainders 1, 2 and 0, so only the third call becomes a web symbol. The
			// +3 keeps the dividend non-negative for starts up to 3, since C# % takes the sign of
			// the dividend.
			iMysterySymbol += (((iWebCounter[iReel] - iWebSymbolStartID[iReel]) + 3) % 3) == 0 ? CatsHatsBatsHDSlotEnums.SYMBOL_COUNT_BASE : 0;
			iWebCounter[iReel]++;
			
			return iMysterySymbol;
		}

		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			for(int i = 0; i < NUM_SPECIAL_REELS; i++) {
				iWebSymbolStartID[i] = SDRandomSingleton.Instance.IntRange(0, 3);
				iWebCounter[i] = 0;
			}
			// Only resets the web state; no replacement table is returned.
			return null;
		}

		#endregion Protected Methods
		
		
		
		#region Private Fields
		
		private int[] iWebSymbolStartID;
		private int[] iWebCounter;
		
		#endregion Private Fields
		
		
	}
}
