/*
 * Adds this game's free spin mystery symbol, jackpot pick list and block pay lookups to the Hydra
 * math model. The constructor registers reel, weight, value and free spin keys by name.
 * SetMysteryReplacementSymbols picks one clump symbol per free spin call, and
 * GetMysteryReplacementSymbol hands that symbol out for clump index -1 on reel set 1.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuYang
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class FuYangMathModel : HydraPhantomMathModel
	{
		private const string _STR_REEL_MAIN = "Main";

		private const string _STR_REEL_FREE = "Free";

		private const string _STR_WEIGHT_PROGRESSIVE_PICK_INDEX = "ProgressivePickIndex";

		private const string _STR_WEIGHT_PROGRESSIVE_SCRIPT_PREFIX = "ProgressivePickJ";

		private const string _STR_WEIGHT_MYSTERY_SYMBOL_CHOICE = "FGMysterySymbol";

		private const string _STR_VALUE_PROGRESSIVE_PICK_VALUE = "ProgressivePickValue";

		private const string _STR_VALUE_BLOCK_PAY_PREFIX = "BlockPays_";

		private const string _STR_VALUE_FS_COUNT = "FSCount";

		private int _iClumpSymbol;

		/// <summary>
		/// -1 means no cheat; every SetMysteryReplacementSymbols call consumes this value.
		/// </summary>
		private int _iCheatMysterySymbol;

		/// <summary>
		/// Unlike the mystery cheat, this stays in force until SetJackpotPickemCheats is called
		/// again.
		/// </summary>
		private bool _bCheatPickem;

		private int _iCheatedJackpotID;

		public FuYangMathModel()
		{
			ReelProbKeys.Add("Main");
			ReelProbKeys.Add("Free");
			WeightKeys.Add("FGMysterySymbol");
			WeightKeys.Add("ProgressivePickIndex");
			// Adds ProgressivePickJ0 to ProgressivePickJ3, one pick-script table per jackpot
			// index.
			for (int i = 0; i < 4; i++)
			{
				WeightKeys.Add("ProgressivePickJ" + i);
			}
			for (int j = 0; j < 3; j++)
			{
				ValueKeys.Add("BlockPays_" + (3 + j));
			}
			ValueKeys.Add("ProgressivePickValue");
			FreeSpinKeys.Add("FSCount");
			FreeSpinKeys.Add("FSCount");
		}

		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			if (bDoingFreeSpins)
			{
				_iClumpSymbol = ((_iCheatMysterySymbol != -1) ? _iCheatMysterySymbol : GetWeightTable("FGMysterySymbol").GetWeightedRandomID());
			}
			// This is reset on every call, free spins or not, so a cheat applies to at most one
			// selection.
			_iCheatMysterySymbol = -1;
			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}

		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			return (iClumpIndex == -1 && iReelSetId == 1) ? _iClumpSymbol : iClumpIndex;
		}

		public void SetJackpotPickemCheats(bool bCheatPickem, int iCheatedJackpotID)
		{
			_bCheatPickem = bCheatPickem;
			_iCheatedJackpotID = iCheatedJackpotID;
		}

		public PhantomPickemPrizeList GetJackpotPickemList()
		{
			PhantomPickemPrizeList prizeList = new PhantomPickemPrizeList();
			int iJackpotIndex = ((!_bCheatPickem) ? GetWeightTable("ProgressivePickIndex").GetWeightedRandomID() : _iCheatedJackpotID);
			// Each digit i gives the number of prizes for jackpot (iJackpotIndex + i) % 4. For
			// example, index 2 with script 2210 gives two prizes for 2, two for 3, one for 0 and
			// none for 1. Every script ID needs four digits with a nonzero first digit.
			int iPickScript = GetWeightTable("ProgressivePickJ" + iJackpotIndex).GetWeightedRandomID();
			List<int> pickCounts = IntToList(iPickScript);
			for (int i = 0; i < 4; i++)
			{
				int j = (iJackpotIndex + i) % 4;
				int iCount = pickCounts[i];
				for (int k = 0; k < iCount; k++)
				{
					prizeList.AddPrize(GetArrayListValueAt("ProgressivePickValue", j), j);
				}
			}
			// The winning prize is added after the shuffle, so it takes no part in it.
			prizeList.Shuffle();
			prizeList.AddPrize(GetArrayListValueAt("ProgressivePickValue", iJackpotIndex), iJackpotIndex);
			return prizeList;
		}

		public int[] GetJackpotValues()
		{
			return GetArrayList("ProgressivePickValue").ToArray();
		}

		public int GetBlockPayWin(int iBlockPayIndex, int iSymbolIndex)
		{
			// Accepts block pay indices 0 to 2 and symbol indices 0 to 12; any other value returns
			// -1.
			if (iBlockPayIndex < 0 || iBlockPayIndex >= 3 || iSymbolIndex < 0 || iSymbolIndex > 12)
			{
				return -1;
			}
			return GetArrayListValueAt("BlockPays_" + (iBlockPayIndex + 3), iSymbolIndex);
		}

		public void CheatClumpSymbol(int iClumpSymbol)
		{
			// Symbol indices 0 and 14 are ignored, which leaves any earlier cheat in place.
			if (iClumpSymbol != 14 && iClumpSymbol != 0)
			{
				_iCheatMysterySymbol = iClumpSymbol;
			}
		}

		/// <summary>
		/// Returns the decimal digits with the most significant first; for example, 2210 becomes
		/// [2, 2, 1, 0]. Zero or negative input gives an empty list.
		/// </summary>
		private List<int> IntToList(int iToBeConverted)
		{
			List<int> digits = new List<int>();
			while (iToBeConverted > 0)
			{
				digits.Add(iToBeConverted % 10);
				iToBeConverted /= 10;
			}
			digits.Reverse();
			return digits;
		}
	}
}
