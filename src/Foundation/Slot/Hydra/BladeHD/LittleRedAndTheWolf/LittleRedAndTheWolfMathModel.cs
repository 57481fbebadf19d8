/*
 * Adds wild-reel and mystery-symbol choices on top of the base math model. For each spin
 * SetMysteryReplacementSymbols draws from weight tables which of the six reels are fully wild and
 * which symbol fills mystery clumps, then applies any debug cheats; GetMysteryReplacementSymbol
 * later reads those results for each reel. The base-game wild result is kept as a string and picks
 * which free-spin wild table is used, so free spins follow the state of the spin that started
 * them. Cheat values are used only while IsCheatingEnabled is true, and each one is reset to -1
 * once it has been applied.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.LittleRedAndTheWolf
{
	public class LittleRedAndTheWolfMathModel : HydraPhantomMathModel
	{
		#region Constants
		//Reel Sets
		private const string STR_REEL_SET_MAIN = "Main";
		private const string STR_REEL_SET_FREE = "Free";
		//Weight Tables Keys
		private const string STR_WILD_REELS = "WildReels_";
		private const string STR_MYSTERY_SYMBOLS = "MysterySymbols_";
		private const string STR_BASE_GAME = "BaseGame";
		private const string STR_FREE_SPINS = "FreeSpins";
		/// <summary>
		/// State suffixes 1 to 32 are the powers of two for six reels, matching the single wild
		/// reel the base game drew; only these six free-spin wild tables are registered.
		/// </summary>
		private const string STR_STATE_1 = "_FromState1";
		private const string STR_STATE_2 = "_FromState2";
		private const string STR_STATE_4 = "_FromState4";
		private const string STR_STATE_8 = "_FromState8";
		private const string STR_STATE_16 = "_FromState16";
		private const string STR_STATE_32 = "_FromState32";
		//Free Spin Keys
		private const string STR_FREE_SPINS_TRIGGER = "InitialFreeSpins";
		private const string STR_FREE_SPINS_RETRIGGER = "RetriggerFreeSpins";
		//Value Keys
		private const string STR_BONUS_GUARANTEE = "BonusGuarantee";
		#endregion

		#region Variables
		//Something to keep track of the full wild state of the reel
		private string sFullWildReel;
		//Choice for mystery symbol
		private int iClumpChoice;
		//boolean vector list to check if reel is full wild or not.
		private System.Collections.Generic.List<bool> bIsReelWild = new System.Collections.Generic.List<bool>(6);
		#endregion

		#region Implementation

		public bool IsCheatingEnabled { get; set; }
		private int _iCheatMysterySymbol = -1;
		/// <summary>
		/// Each cheat getter returns -1 while cheating is off, so set values stay stored but have
		/// no effect until it is turned on.
		/// </summary>
		public int iCheatMysterySymbol { get { return IsCheatingEnabled ? _iCheatMysterySymbol : -1; } set { _iCheatMysterySymbol = value; } }
		private int _iCheatFullTigerReelOne = -1;
		/// <summary>
		/// Setting any reel cheat to 0 forces that reel wild on the next draw.
		/// </summary>
		public int iCheatFullTigerReelOne { get { return IsCheatingEnabled ? _iCheatFullTigerReelOne : -1; } set { _iCheatFullTigerReelOne = value; } }
		private int _iCheatFullTigerReelTwo = -1;
		public int iCheatFullTigerReelTwo { get { return IsCheatingEnabled ? _iCheatFullTigerReelTwo : -1; } set { _iCheatFullTigerReelTwo = value; } }
		private int _iCheatFullTigerReelThree = -1;
		public int iCheatFullTigerReelThree { get { return IsCheatingEnabled ? _iCheatFullTigerReelThree : -1; } set { _iCheatFullTigerReelThree = value; } }
		private int _iCheatFullTigerReelFour = -1;
		public int iCheatFullTigerReelFour { get { return IsCheatingEnabled ? _iCheatFullTigerReelFour : -1; } set { _iCheatFullTigerReelFour = value; } }
		private int _iCheatFullTigerReelFive = -1;
		public int iCheatFullTigerReelFive { get { return IsCheatingEnabled ? _iCheatFullTigerReelFive : -1; } set { _iCheatFullTigerReelFive = value; } }
		private int _iCheatFullTigerReelSix = -1;
		public int iCheatFullTigerReelSix { get { return IsCheatingEnabled ? _iCheatFullTigerReelSix: -1; } set { _iCheatFullTigerReelSix = value; } }

		//Constructor, sets up the table keys
		public LittleRedAndTheWolfMathModel()
		{
			//Reel sets
			ReelProbKeys.Add(STR_REEL_SET_MAIN);
			ReelProbKeys.Add(STR_REEL_SET_FREE);
			//Weight tables
			WeightKeys.Add(STR_WILD_REELS + STR_BASE_GAME);
			WeightKeys.Add(STR_WILD_REELS + STR_FREE_SPINS + STR_STATE_1);
			WeightKeys.Add(STR_WILD_REELS + STR_FREE_SPINS + STR_STATE_2);
			WeightKeys.Add(STR_WILD_REELS + STR_FREE_SPINS + STR_STATE_4);
			WeightKeys.Add(STR_WILD_REELS + STR_FREE_SPINS + STR_STATE_8);
			WeightKeys.Add(STR_WILD_REELS + STR_FREE_SPINS + STR_STATE_16);
			WeightKeys.Add(STR_WILD_REELS + STR_FREE_SPINS + STR_STATE_32);			
			WeightKeys.Add(STR_MYSTERY_SYMBOLS + STR_BASE_GAME);
			WeightKeys.Add(STR_MYSTERY_SYMBOLS + STR_FREE_SPINS);			
			//Free spin tables
			FreeSpinKeys.Add(STR_FREE_SPINS_TRIGGER);
			FreeSpinKeys.Add(STR_FREE_SPINS_RETRIGGER);
			//Value tables
			ValueKeys.Add(STR_BONUS_GUARANTEE);
		}

		private void SetupBaseGameWildReel()
		{
			// The drawn ID is read as a bit mask over the six reels by IntToBoolVector.
			int localWildReel = GetWeightTable(STR_WILD_REELS + STR_BASE_GAME).GetWeightedRandomID();
			sFullWildReel = localWildReel.ToString();
			bIsReelWild = IntToBoolVector(localWildReel, 6, true);
		}

		private void SetupFreeSpinWildReel()
		{
			//Setup free spin wild reel
			int localWildReel = GetWeightTable(STR_WILD_REELS + STR_FREE_SPINS + "_FromState" + sFullWildReel).GetWeightedRandomID();
			bIsReelWild = IntToBoolVector(localWildReel, 6, true);
		}

		/// <summary>
		/// Base-game spins reset and redraw the base wild state; free spins draw from the table for
		/// that state. The mystery choice is drawn from the matching table, then cheats override
		/// both before the base class places symbols.
		/// </summary>
		override protected int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			if (!bDoingFreeSpins)
			{
				sFullWildReel = string.Empty;
				bIsReelWild.Clear();
				SetupBaseGameWildReel();
				iClumpChoice = GetWeightTable(STR_MYSTERY_SYMBOLS + STR_BASE_GAME).GetWeightedRandomID();
			}

			if (bDoingFreeSpins)
			{
				SetupFreeSpinWildReel();
				iClumpChoice = GetWeightTable(STR_MYSTERY_SYMBOLS + STR_FREE_SPINS).GetWeightedRandomID();
			}

			if (iCheatMysterySymbol != -1)
			{
				iClumpChoice = iCheatMysterySymbol;
				// The mystery cheat is used once and then cleared.
				iCheatMysterySymbol = -1;
			}

			// If any reel cheat is 0, all six flags are rebuilt as false, so only the cheated
			// reels stay wild and the drawn wilds are dropped.
			if (iCheatFullTigerReelOne == 0 || iCheatFullTigerReelTwo == 0 || iCheatFullTigerReelThree == 0 ||
					iCheatFullTigerReelFour == 0 || iCheatFullTigerReelFive == 0 || iCheatFullTigerReelSix == 0)
			{
				bIsReelWild.Clear();
				bIsReelWild = new List<bool>() { false, false, false, false, false, false };

				if (iCheatFullTigerReelOne == 0)
				{
					bIsReelWild[0] = true;
					iCheatFullTigerReelOne = -1;
				}
				if (iCheatFullTigerReelTwo == 0)
				{
					bIsReelWild[1] = true;
					iCheatFullTigerReelTwo = -1;
				}
				if (iCheatFullTigerReelThree == 0)
				{
					bIsReelWild[2] = true;
					iCheatFullTigerReelThree = -1;
				}
				if (iCheatFullTigerReelFour == 0)
				{
					bIsReelWild[3] = true;
					iCheatFullTigerReelFour = -1;
				}
				if (iCheatFullTigerReelFive == 0)
				{
					bIsReelWild[4] = true;
					iCheatFullTigerReelFive = -1;
				}
				if (iCheatFullTigerReelSix == 0)
				{
					bIsReelWild[5] = true;
					iCheatFullTigerReelSix = -1;
				}
			}


			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}

		override protected int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			// A full-wild reel returns symbol 0 for every clump, before any clump check.
			if (bIsReelWild[iReel])
			{
				return 0; //Wild
			}
			else if (iClumpIndex == -1    //mystery clump
					 || iClumpIndex == -2) //bonus clump
			{
				//Have the mystery replacement symbol be the same as the display mystery/bonus
				if (iClumpChoice == 1 && iClumpIndex == -2)
				{
					return iClumpChoice + 1;
				}

				return iClumpChoice;
			}
			else
			{
				// Other clump indices fall back to the base model's replacement.
				return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
			}
		}

		public int GetMysterySymbol()
		{
			return iClumpChoice;
		}

		/// <summary>
		/// Returns the live list rather than a copy, so callers see the next draw's flags.
		/// </summary>
		public List<bool> GetFullWildReel()
		{
			return bIsReelWild;
		}

		public int GetBonusGuarantee()
		{
			// Reads the first entry of the "BonusGuarantee" value table.
			return GetArrayListValueAt(STR_BONUS_GUARANTEE, 0);
		}
		#endregion
	}
}
