/*
 * Extends the phantom math model with the Great Zeus data keys and two game-specific operations.
 * The constructor registers the reel set, free spin and value keys. MinimumBonusGuarantee scales
 * the configured guarantee by the bet. ChangeFSZeusSymbolsOnReels writes the free spin Zeus symbol
 * into the free reel strip.
 */
using UnityEngine;
using SimpleJSON;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.GreatZeusHD
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)] public class GreatZeusHDMathModel : HydraPhantomMathModel
	{
		private const string STR_MAIN = "Main";
		private const string STR_FREE = "Free";
		
		#region ArrayListKeys
		private const string STR_FS_COUNT = "FSCount";
		private const string STR_FS_RESPIN = "Retrigger";
		#endregion
		#region Values
		private const string STR_BONUS_GUARANTEE = "BonusGuarantee";
		#endregion

		public GreatZeusHDMathModel()
		{
			// Main is added before Free, the same order as REEL_SET_MAIN (0) and REEL_SET_FREE
			// (1).
			ReelProbKeys.Add(STR_MAIN);
			ReelProbKeys.Add(STR_FREE);
			FreeSpinKeys.Add(STR_FS_COUNT);
			FreeSpinKeys.Add(STR_FS_RESPIN);
            ValueKeys.Add(STR_BONUS_GUARANTEE);
        }

        public void ChangeFSZeusSymbolsOnReels(int[][] iCurrentReelPositions, int reel, int row)
		{
			int loopCount = 0;
			// Always edits reel set 1 and reads position column 0 of the given reel; the stop
			// wraps around the strip. With a 40-stop strip, position 38 and row 3 give (38 + 3) %
			// 40 = 1.
			ChangeSymbolOnReelAtStop(1, reel, ((iCurrentReelPositions[reel][loopCount] + row) % ReelProbs[1][reel].Length), GreatZeusHDSlotEnums.SYMBOL_FS_ZEUS);
		}

        public int MinimumBonusGuarantee(int iCurrentBetAmount)
        {
			// Takes the first BonusGuarantee entry times the bet; for example 20 × 50 = 1000.
			int bonusGuaranteeValue = GetArrayListValueAt(STR_BONUS_GUARANTEE, 0) * iCurrentBetAmount;
			return bonusGuaranteeValue;
        }

        private void ChangeSymbolOnReelAtStop(int iReelSetId, int iReel, int stop, int indexTo)
		{
			// The strip itself is overwritten, so every later read of ReelProbs sees the new
			// symbol. A null strip is left untouched.
			if (ReelProbs[iReelSetId][iReel] != null)
			{
				ReelProbs[iReelSetId][iReel][stop] = indexTo;
			}
		}
	}
}
