/*
 * Adds wild reels and a shared mystery reel set to HydraPhantomMathModel. The constructor
 * registers the keys it reads. On each SetReelProbs call, SetMysteryReplacementSymbols first marks
 * which of six reels are wild; then one saved reel set is picked and copied into every reel set,
 * with wild reels forced to symbol 0 through GetMysteryReplacementSymbol. The cheat properties can
 * force which saved set is picked.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.BullElephantHD
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class BullElephantHDMathModel : HydraPhantomMathModel 
	{
		private string[] strReelStripKeys = {	"Main_H1",	"Main_H2",	"Main_H3",
			"Main_M1",	"Main_M2",	"Main_M3",
			"Main_L1",	"Main_L2",	"Main_L3",	"Main_L4"};
		private string[] strFreeSpinWildReels = { "WildReels_Bonus_R1",	"WildReels_Bonus_R2",	"WildReels_Bonus_R3",
			"WildReels_Bonus_R4",	"WildReels_Bonus_R5",	"WildReels_Bonus_R6"};
		/// <summary>
		/// Holds a 1-based saved-set number, because SetReelProbs reads set iSymbolInstertionChoice
		/// - 1; picks must therefore run from 1 to SavedReelProbs.Length.
		/// </summary>
		private int iSymbolInstertionChoice = 10;
		/// <summary>
		/// Keeps the last base-game pick during free spins, where that reel stays wild and also
		/// selects which WildReels_Bonus table is used.
		/// </summary>
		private int iBaseGameWildReelID = 3;
		private System.Collections.Generic.List<bool> bWildReels = new System.Collections.Generic.List<bool>(6) {false, false, false, false, false, false};

		private bool bAfterInitialization = false;

		private const string STR_CONST_SYMBOL_INSERT_WEIGHT = "SymbolToInsertWeight";
		private const string STR_CONST_BASE_WILD_REEL_WEIGHT = "WildReelWeight";
		private const string STR_CONST_FS_AWARDED = "FreeSpinsAwarded";
		private const string STR_CONST_BONUS_GUARANTEE_THRESHOLD = "BonusGuarantee";
		private const int NUM_REEL_SETS = 10;

		private int[] iClumpUniqueIDs = new int[]{1, 2, 3, 4, 5, 6, 7, 8, 9, 10};
		private int iCheatClumpArrayID = -1;
		
		public bool IsCheatingEnabled { get; set; }
		public int CheatClumpArrayID { 
			get
			{
				return iCheatClumpArrayID;
			}
			set
			{
				// The value is stored only if cheating is already enabled and the index is 0 to 9;
				// otherwise -1 is stored, so cheating must be enabled before this is set.
				iCheatClumpArrayID = IsCheatingEnabled && (value >= 0 && value < iClumpUniqueIDs.Length) ? value : -1;
			}
		}
		public int CheatClumpSymbol { 
			get
			{
				// Maps the index through iClumpUniqueIDs, giving index + 1 (index 2 gives 3).
				// Returns -1 whenever cheating is off, even if an index was stored.
				return IsCheatingEnabled && (iCheatClumpArrayID >= 0 && iCheatClumpArrayID < iClumpUniqueIDs.Length) ? iClumpUniqueIDs[iCheatClumpArrayID] : -1;
			}
		}

		public BullElephantHDMathModel() : base()
		{
			foreach(string reelStripKey in strReelStripKeys)
				ReelProbKeys.Add(reelStripKey);
			foreach(string wildReelKey in strFreeSpinWildReels)
				WeightKeys.Add(wildReelKey);
			WeightKeys.Add(STR_CONST_SYMBOL_INSERT_WEIGHT);
			WeightKeys.Add(STR_CONST_BASE_WILD_REEL_WEIGHT);

			FreeSpinKeys.Add(STR_CONST_FS_AWARDED);
			FreeSpinKeys.Add(STR_CONST_FS_AWARDED);

			ValueKeys.Add(STR_CONST_BONUS_GUARANTEE_THRESHOLD);
		}
		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			bWildReels = new System.Collections.Generic.List<bool>(6) {false, false, false, false, false, false};
			// Before InitMathVars has run, free-spin calls also take the base-game branch.
			// Example: the base game picks reel 2; a later free spin draws from
			// WildReels_Bonus_R3, and a draw of 5 makes reels 2 and 5 wild, while a draw of 2
			// leaves reel 2 alone. Both tables must yield IDs 0 to 5.
			if(bDoingFreeSpins && bAfterInitialization)
				bWildReels[GetWeightTable(strFreeSpinWildReels[iBaseGameWildReelID]).GetWeightedRandomID()] = true;
			else
				iBaseGameWildReelID = GetWeightTable(STR_CONST_BASE_WILD_REEL_WEIGHT).GetWeightedRandomID();
			bWildReels[iBaseGameWildReelID] = true;

			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}

		public override void InitMathVars ()
		{
			base.InitMathVars ();
			bAfterInitialization = true;
		}
		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			// Every entry on a wild reel becomes symbol 0; other reels use the base result.
			if(bWildReels[iReel])
				return 0;
			return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
		}
		protected override void SetReelProbs(bool bDoingFreeSpins)
		{
			// Runs first so that bWildReels is current before GetMysteryReplacementSymbol reads it
			// below.
			SetMysteryReplacementSymbols(bDoingFreeSpins);
			iSymbolInstertionChoice = CheatClumpSymbol > 0 ? CheatClumpSymbol : GetWeightTable(STR_CONST_SYMBOL_INSERT_WEIGHT).GetWeightedRandomID();
			for(int reelSetId = 0; reelSetId < SavedReelProbs.Length; reelSetId++)
			{
				for(int reel = 0; reel < SavedReelProbs[reelSetId].Length;	 reel++)
				{
					for(int symbol = 0; symbol < SavedReelProbs[reelSetId][reel].Length; symbol++)
					{
						// Every reel set receives the same saved set, while the loop sizes come
						// from set reelSetId, so the saved sets are expected to share one shape.
						// For example, a cheat index of 2 gives choice 3 and copies saved set 2.
						ReelProbs[reelSetId][reel][symbol] = GetMysteryReplacementSymbol(SavedReelProbs[iSymbolInstertionChoice - 1][reel][symbol], reelSetId, reel);
					}
				}
			}
		}
		
		/// <summary>
		/// Returns the first value stored under the BonusGuarantee key.
		/// </summary>
		public int GetBonusGuaranteeThreshold() { return 	GetArrayListValueAt(STR_CONST_BONUS_GUARANTEE_THRESHOLD,0); }
	}
}
