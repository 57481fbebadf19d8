/*
 * Extends the shared phantom math model with this game's weight tables and a per-spin choice of
 * wild reels and a mystery clump symbol. The constructor registers reel set, weight, free-spin and
 * value keys, including fifteen pair-specific wild-reel bonus tables. Each
 * SetMysteryReplacementSymbols call draws a wild-reel pattern into bWildReels and a clump symbol
 * into iClumpChoice before calling the base. GetMysteryReplacementSymbol reads that stored state.
 * Base-game calls remember which reels were wild, and from the second free-spin call on, the wild
 * pattern comes from the table named after the first two of those reels.
 */
using System.Collections.Generic;
using Foundation.Tasks;
using Debug = UnityEngine.Debug;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.TheFearlessBride
{
	public class TheFearlessBrideMathModel : HydraPhantomMathModel
	{
		//--------------------------------------------------------
		// Private Constants
		//--------------------------------------------------------
		private const string REEL_SET_MAIN = "Main";
		private const string REEL_SET_FREE = "Free";
		private const string STR_CONST_WILD_REELS_BASE = "WildReels_BaseGame";
		private const string STR_CONST_BASE_CLUMP = "Myst_Symbol_Base";
		private const string STR_CONST_BASE_LADY_CLUMP = "BaseLadyClump";
		private const string STR_CONST_FS_CLUMP = "Myst_Symbol_FS";
		private const string STR_CONST_FS_AWARDED = "FreeSpinsAwarded";
		private const string STR_CONST_BONUS_GUARANTEE_CREDITS = "BonusGuarantee";

		//--------------------------------------------------------
		// Private Variables
		//--------------------------------------------------------
		private bool bAfterInitialization;
		/// <summary>
		/// Clump symbol used for clump indices -1 and -2; stays 1 until the first
		/// SetMysteryReplacementSymbols call.
		/// </summary>
		private int iClumpChoice = 1;

		/// <summary>
		/// One flag per reel, where true means the whole reel is replaced with symbol 0; the
		/// constructor marks reels 2 and 4 as wild before any draw.
		/// </summary>
		private List<bool> bWildReels = new List<bool>(6) {false, false, false, false, false, false};
		/// <summary>
		/// Reel indices that were wild in the latest base-game draw, in ascending order; free spins
		/// read its first two entries, so it needs at least two.
		/// </summary>
		private List<int> list_BaseWildReels = new List<int>();


		public TheFearlessBrideMathModel() : base()
		{
			// Reel set
			ReelProbKeys.Add(REEL_SET_MAIN);
			ReelProbKeys.Add(REEL_SET_FREE);

			//For Wild Bell Free Spin calculations post-initialization:
			InitWildReelBonusTables();

			WeightKeys.Add(STR_CONST_WILD_REELS_BASE);
			WeightKeys.Add(STR_CONST_BASE_CLUMP);
			WeightKeys.Add(STR_CONST_BASE_LADY_CLUMP);
			WeightKeys.Add(STR_CONST_FS_CLUMP);

			FreeSpinKeys.Add(STR_CONST_FS_AWARDED);
			FreeSpinKeys.Add(STR_CONST_FS_AWARDED);

			ValueKeys.Add(STR_CONST_BONUS_GUARANTEE_CREDITS);

			bWildReels[2] = true;
			bWildReels[4] = true;
		}

		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			if (bWildReels[iReel])
			{
				return 0;
			}
			else if (iClumpIndex == -1 || iClumpIndex == -2)
			{
				// With choice 1, index -1 gives 1 and index -2 gives 2, the top and bottom girl
				// entries of the asset map; any other choice, say 3, is returned for both indices.
				if (iClumpChoice == 1 && iClumpIndex == -2)
				{
					return iClumpChoice + 1;
				}
				else
				{
					
					return iClumpChoice;
				}
			}
			else
			{
				return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
			}
		}

		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			// The pair-specific table is used only on free-spin calls after the first one; nothing
			// here sets bAfterInitialization back to false.
			PhantomWeightTable wildReelWeightTable = 
				(bDoingFreeSpins && bAfterInitialization) ? 
			            GetWildReelBonusWeightTable(list_BaseWildReels[0], list_BaseWildReels[1]) :
			            GetWeightTable(STR_CONST_WILD_REELS_BASE);

			bWildReels = IntToBoolVector(wildReelWeightTable.GetWeightedRandomID(), Constants.NUM_COLUMNS, true);

			if (!bDoingFreeSpins)
			{
				// Example: flags true at reels 1 and 3 give the list {1, 3}, which later selects
				// "WildReels_Bonus_R24".
				list_BaseWildReels = GetBaseWildReelIDs();
			}
			else
			{
				bAfterInitialization = true;
			}

			// In the base game, a draw of 1 from the lady table forces choice 1; any other draw
			// falls through to the base clump table.
			iClumpChoice = bDoingFreeSpins ? GetWeightTable(STR_CONST_FS_CLUMP).GetWeightedRandomID() :
				GetWeightTable(STR_CONST_BASE_LADY_CLUMP).GetWeightedRandomID() == 1 ? 1 : GetWeightTable(STR_CONST_BASE_CLUMP).GetWeightedRandomID();

			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}

		//--------------------------------------------------------
		// Getters
		//--------------------------------------------------------

		public int GetBonusGuaranteeCredits()
		{
			return GetArrayListValueAt(STR_CONST_BONUS_GUARANTEE_CREDITS, 0);
		}

		//--------------------------------------------------------
		// Wild Reel Bonus Methods
		//--------------------------------------------------------
		private void InitWildReelBonusTables()
		{
			int i = 0;

			string[] strWildReelBonusTableNames =
			{
				"WildReels_Bonus_R12", "WildReels_Bonus_R13", "WildReels_Bonus_R14", "WildReels_Bonus_R15", "WildReels_Bonus_R16",
				"WildReels_Bonus_R23", "WildReels_Bonus_R24", "WildReels_Bonus_R25", "WildReels_Bonus_R26",
				"WildReels_Bonus_R34", "WildReels_Bonus_R35", "WildReels_Bonus_R36",
				"WildReels_Bonus_R45", "WildReels_Bonus_R46",
				"WildReels_Bonus_R56"
			};

			for (i = 0; i < strWildReelBonusTableNames.Length; ++i )
			{
				WeightKeys.Add(strWildReelBonusTableNames[i]);
			}
		}

		private PhantomWeightTable GetWildReelBonusWeightTable(int iFirstReelIDWild, int iSecondReelIDWild)
		{

			// Reel IDs are 0-based and names are 1-based, so reels 0 and 3 give
			// "WildReels_Bonus_R14". The lower ID must come first, because only those pairs are
			// registered.
			string strWeightTableName = "WildReels_Bonus_R" + (iFirstReelIDWild + 1) + (iSecondReelIDWild + 1);

			return Loader.GetWeightTable(strWeightTableName);
		}

		private List<int> GetBaseWildReelIDs()
		{
			List<int> iWildReelIDsList = new List<int>();

			// Checks six reels regardless of Constants.NUM_COLUMNS and adds their indices in
			// ascending order.
			for( var i = 0; i < 6; i++)
			{
				if (bWildReels[i])
				{
					iWildReelIDsList.Add(i);
				}
			}

			return iWildReelIDsList;
		}
	}
}
