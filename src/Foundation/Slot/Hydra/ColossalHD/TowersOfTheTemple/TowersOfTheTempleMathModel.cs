/*
 * Registers the table keys this game's math uses and chooses mystery-clump replacements. Each call
 * to SetMysteryReplacementSymbols draws one weighted index and reads the matching main and
 * colossal symbols from paired lists into two fields. GetMysteryReplacementSymbol then maps clump
 * ids 19–22 and 50–57 using those fields, and every other id passes through unchanged.
 */
using Unity.IL2CPP.CompilerServices;
using UnityEngine;
namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.TowersOfTheTemple
{
	[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
[Il2CppSetOption(Option.DivideByZeroChecks, false)]
public class TowersOfTheTempleMathModel : HydraPhantomMathModel
	{
		private const string STR_CONST_MAIN = "Main";

		private const string STR_CONST_FREE = "Free";

		private const string STR_CONST_BASE_CLUMP_CHOICE = "SymbolChoice_Index";

		private const string STR_CONST_FS_CLUMP_CHOICE = "FSSymbolChoice_Index";

		private const string STR_CONST_SCATTER_PAY = "BonusScatterPay";

		private const string STR_CONST_FS_AWARDED = "InitialFreeSpinsAwarded";

		private const string STR_CONST_RETRIGGER_FS_AWARDED = "RetriggerFreeSpinsAwarded";

		private const string STR_CONST_BASE_SMALL_CLUMP = "SmallArray_Symbol";

		private const string STR_CONST_BASE_LARGE_CLUMP = "LargeArray_Symbol";

		private const string STR_CONST_FS_SMALL_CLUMP = "FSSmallArray_Symbol";

		private const string STR_CONST_FS_LARGE_CLUMP = "FSLargeArray_Symbol";

		/// <summary>
		/// 19 + 3 and 50 + 7 give 22 and 57, the values subtracted in GetMysteryReplacementSymbol.
		/// </summary>
		private const int MAIN_CLUMP_LOW_BOUND = 19;

		private const int MAIN_CLUMP_SPAN = 3;

		private const int COLOSSAL_CLUMP_LOW_BOUND = 50;

		private const int COLOSSAL_CLUMP_SPAN = 7;

		/// <summary>
		/// Until SetMysteryReplacementSymbols runs, any clump id maps to these initial values, -1
		/// and -10.
		/// </summary>
		private int iMainClump = -1;

		private int iColossalClump = -10;

		public TowersOfTheTempleMathModel()
		{
			this.ReelProbKeys.Add("Main");
			this.ReelProbKeys.Add("Free");
			this.WeightKeys.Add("SymbolChoice_Index");
			this.WeightKeys.Add("FSSymbolChoice_Index");
			this.ValueKeys.Add("BonusScatterPay");
			this.ValueKeys.Add("SmallArray_Symbol");
			this.ValueKeys.Add("LargeArray_Symbol");
			this.ValueKeys.Add("FSSmallArray_Symbol");
			this.ValueKeys.Add("FSLargeArray_Symbol");
			this.FreeSpinKeys.Add("InitialFreeSpinsAwarded");
			this.FreeSpinKeys.Add("RetriggerFreeSpinsAwarded");
		}

		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			string key = (!bDoingFreeSpins) ? "SymbolChoice_Index" : "FSSymbolChoice_Index";
			int weightedRandomID = this.GetWeightTable(key).GetWeightedRandomID();
			// One weighted id indexes both lists, so the main and colossal picks always come from
			// the same row.
			this.iMainClump = this.GetArrayListValueAt((!bDoingFreeSpins) ? "SmallArray_Symbol" : "FSSmallArray_Symbol", weightedRandomID);
			this.iColossalClump = this.GetArrayListValueAt((!bDoingFreeSpins) ? "LargeArray_Symbol" : "FSLargeArray_Symbol", weightedRandomID);
			// The fields are set before the base call, so any GetMysteryReplacementSymbol call
			// made during it sees this spin's picks.
			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}

		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			int result = iClumpIndex;
			if (this.IsMainClump(iClumpIndex))
			{
				// A pick of 4 or 8 spreads the four clump cells over consecutive ids ending at the
				// pick: with 4, ids 19–22 become 1–4 (19 + 4 − 22 = 1), and with 8 they become
				// 5–8. Any other pick fills every cell with that one id.
				result = ((this.iMainClump != 8 && this.iMainClump != 4) ? this.iMainClump : (iClumpIndex + this.iMainClump - 19 - 3));
			}
			else if (this.IsColossalClump(iClumpIndex))
			{
				// Same rule for colossal clumps: a pick of 31 turns ids 50–57 into 24–31 (50 + 31
				// − 57 = 24), and a pick of 39 turns them into 32–39.
				result = ((this.iColossalClump != 39 && this.iColossalClump != 31) ? this.iColossalClump : (iClumpIndex + this.iColossalClump - 50 - 7));
			}
			return result;
		}

		private bool IsMainClump(int iSymbolIndex)
		{
			if (iSymbolIndex == 19 || iSymbolIndex == 20 || iSymbolIndex == 21 || iSymbolIndex == 22)
			{
				return true;
			}
			return false;
		}

		private bool IsColossalClump(int iSymbolIndex)
		{
			if (iSymbolIndex == 50 || iSymbolIndex == 51 || iSymbolIndex == 52 || iSymbolIndex == 53 || iSymbolIndex == 54 || iSymbolIndex == 55 || iSymbolIndex == 56 || iSymbolIndex == 57)
			{
				return true;
			}
			return false;
		}

		public int[] GetBonusPayArray()
		{
			return base.GetArrayList("BonusScatterPay").ToArray();
		}

		/// <summary>
		/// These are the four scatter slots that the asset map fills from the bonus tile maps.
		/// </summary>
		public bool IsBonusSymbol(int iSymbolID)
		{
			return iSymbolID == 17 || iSymbolID == 18 || iSymbolID == 48 || iSymbolID == 49;
		}
	}
}
