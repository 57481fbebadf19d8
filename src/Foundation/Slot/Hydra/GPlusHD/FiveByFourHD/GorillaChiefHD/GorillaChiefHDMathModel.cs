/*
 * Adds this game's math keys to the shared Hydra math model, and draws a new reveal symbol each
 * time the reel probabilities are reset.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlusHD.FiveByFourHD.GorillaChiefHD {
using UnityEngine;

using Unity.IL2CPP.CompilerServices;
[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class GorillaChiefHDMathModel : HydraPhantomMathModel
	{
		private const string STR_CONST_MAIN = "Main";
		private const string STR_CONST_NUM_FREE_SPINS = "NumFreeSpins";
		private const string STR_CONST_FS_MULTIPLIER = "FSMultiplier";
		private const string STR_CONST_REVEAL_SYMBOL = "RevealSymbol";
		/// <summary>
		/// Set by each ResetReelProbs call; before the first call it is 0, the same value as
		/// SYMBOL_WILD.
		/// </summary>
		private int iRevealSymbol;

		public GorillaChiefHDMathModel()
		{
			this.ReelProbKeys.Add("Main");
			this.ReelProbKeys.Add("Main");
			this.FreeSpinKeys.Add("NumFreeSpins");
			this.FreeSpinKeys.Add("NumFreeSpins");
			this.ValueKeys.Add("FSMultiplier");
			this.WeightKeys.Add("RevealSymbol");
		}

		public int GetFreeSpinMultiplier()
		{
			// Reads the first entry of the FSMultiplier value list registered in the constructor.
			return base.GetArrayListValueAt("FSMultiplier", 0);
		}

		public int GetRevealSymbol()
		{
			return this.iRevealSymbol;
		}

		public override void ResetReelProbs(bool bDoingFreeSpins)
		{
			base.ResetReelProbs(bDoingFreeSpins);
			// Runs after the base reset, on both main and free-spin resets, so GetRevealSymbol
			// returns the ID drawn for the current reel setup from the RevealSymbol weights.
			this.iRevealSymbol = base.GetWeightTable("RevealSymbol").GetWeightedRandomID();
		}
	}
}
