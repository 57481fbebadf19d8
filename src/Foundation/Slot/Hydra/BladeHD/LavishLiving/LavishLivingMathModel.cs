/*
 * Extends the math model so that each spin draws one saved set of reel strips and forces whole
 * reels to symbol 0. The constructor registers the key names that the base class uses to look up
 * its tables. SetReelProbs first calls SetMysteryReplacementSymbols to mark those reels in
 * bWildReels. It then picks a saved strip set, either by weight or by cheat, and writes that set
 * through GetMysteryReplacementSymbol into every entry of ReelProbs. InitMathVars must run before
 * free spins can add an extra marked reel.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.LavishLiving
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class LavishLivingMathModel : HydraPhantomMathModel
	{
		private const string STR_CONST_SYMBOL_INSERT_WEIGHT = "SymbolToInsertWeight"; 
		private const string STR_CONST_BASE_WILD_REEL_WEIGHT = "WildReelWeight";
		private const string STR_CONST_FS_AWARDED = "FreeSpinsAwarded";
		private const string STR_CONST_BONUS_GUARANTEE_THRESHOLD = "BonusGuarantee";

		private const int NUM_REEL_SETS = 10;

		private bool bAfterInitialization;

		private string[] strReelStripKeys =  {
				"Main_H1", "Main_H2", "Main_H3", 
				"Main_M1", "Main_M2", "Main_M3", 
				"Main_L1", "Main_L2", "Main_L3",  "Main_L4" 
		};

		private string[] strFreeSpinWildReels = {
			"WildReels_Bonus_R1", "WildReels_Bonus_R2",
			"WildReels_Bonus_R3", "WildReels_Bonus_R4",  "WildReels_Bonus_R5",
			"WildReels_Bonus_R6"
		};

		private int iSymbolInstertionChoice = NUM_REEL_SETS;

		private List<bool> bWildReels = new List<bool>(6){false, false, false, false, false, false};
		
		private int iBaseGameWildReelID = 3; 

		private int[] iClumpUniqueIDs = new int[]{1,2,3,4,5,6,7,8,9,10};

		private int iCheatClumpArrayID = -1;

		public bool IsCheatingEnabled{ get; set; }

		public int CheatClumpArrayID
		{
			get{return iCheatClumpArrayID;} 
			set
			{
				// Any value outside 0 to 9, or any value set while cheating is off, is stored as
				// -1.
				iCheatClumpArrayID = !IsCheatingEnabled || (value < 0 || value >= iClumpUniqueIDs.Length)  ? -1 : value;
			}
		}

		public int CheatClumpSymbol
		{
			get
			{
				// Maps an array position to a clump ID, so position 4 gives 5. It returns -1
				// whenever cheating is off, even if cheating was on when the position was set.
				return !IsCheatingEnabled || iCheatClumpArrayID < 0 || (iCheatClumpArrayID >= iClumpUniqueIDs.Length)  ? -1 : iClumpUniqueIDs[iCheatClumpArrayID];

			}
		}

		public LavishLivingMathModel()
		{

			foreach( string key in strReelStripKeys)
			{
				ReelProbKeys.Add(key);
			}

			foreach( string key in strFreeSpinWildReels)
			{
				WeightKeys.Add(key);
			}

			WeightKeys.Add(STR_CONST_SYMBOL_INSERT_WEIGHT);
			WeightKeys.Add(STR_CONST_BASE_WILD_REEL_WEIGHT);
			FreeSpinKeys.Add(STR_CONST_FS_AWARDED);
			FreeSpinKeys.Add(STR_CONST_FS_AWARDED);
			ValueKeys.Add(STR_CONST_BONUS_GUARANTEE_THRESHOLD);
		}

		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			// The flags are cleared on every call, so a reel marked on the last spin does not
			// carry over.
			bWildReels = new List<bool>(6){false, false, false, false, false, false};

			// In free spins, the table to draw from is picked by the base-game reel chosen on the
			// last base spin, and that draw marks one more reel. Until InitMathVars has run, free
			// spins take the base-game branch instead.
			if( bDoingFreeSpins && bAfterInitialization)
			{
				 bWildReels[GetWeightTable(strFreeSpinWildReels[iBaseGameWildReelID]).GetWeightedRandomID()] = true;	
			}
			else
			{
				iBaseGameWildReelID = GetWeightTable(STR_CONST_BASE_WILD_REEL_WEIGHT).GetWeightedRandomID();
			}
			
			
			// This reel is marked in both branches, so free spins keep the base reel and add the
			// drawn one, which may be the same reel. Drawn IDs must lie in 0 to 5.
			bWildReels[iBaseGameWildReelID] = true;

			return base.SetMysteryReplacementSymbols (bDoingFreeSpins);
		}

		public override void InitMathVars()
		{
			base.InitMathVars ();
			bAfterInitialization = true;
		}

		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			if(bWildReels[iReel]) return 0;
			return base.GetMysteryReplacementSymbol (iClumpIndex, iReelSetId, iReel);
		}

		protected override void SetReelProbs(bool bDoingFreeSpins)
		{
			SetMysteryReplacementSymbols(bDoingFreeSpins);

			// A cheat ID above 0 replaces the draw. The choice is used one-based below: a choice
			// of 3 copies SavedReelProbs[2].
			iSymbolInstertionChoice = CheatClumpSymbol > 0 ? CheatClumpSymbol : GetWeightTable(STR_CONST_SYMBOL_INSERT_WEIGHT).GetWeightedRandomID();

			for(int iStripSetID = 0; iStripSetID < SavedReelProbs.Length; iStripSetID++)
			{						 
				for(int j = 0; j < SavedReelProbs[iStripSetID].Length; j++)
				{
					for(int k = 0; k < SavedReelProbs[iStripSetID][j].Length; k++)
					{
						// Every strip set is rebuilt from the same chosen source set. On reels
						// marked in bWildReels, the override returns 0 for each entry.
						ReelProbs[iStripSetID][j][k] = GetMysteryReplacementSymbol( SavedReelProbs[iSymbolInstertionChoice - 1][j][k], iStripSetID, j);
					}
				}
			}
		}

		public int GetBonusGuaranteeThreshold()
		{
			return GetArrayListValueAt(STR_CONST_BONUS_GUARANTEE_THRESHOLD, 0);
		}

	}
}
