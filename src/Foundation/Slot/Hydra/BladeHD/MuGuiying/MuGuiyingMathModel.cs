/*
 * Registers the keys the base model reads for reel probabilities ("Main", "Free"), free spins and
 * values. It then exposes two lookups into those value lists: the first BonusGuarantee entry and
 * the ScatterPayValues entry at a given index.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.MuGuiying
{
	public class MuGuiyingMathModel : HydraPhantomMathModel
	{
		private const string STR_CONST_MAIN = "Main";

		private const string STR_CONST_FREE = "Free";

		private const string STR_VALUE_NUM_FREESPINS = "NumFreeSpins";

		private const string STR_VALUE_BONUS_GUARANTEE = "BonusGuarantee";

		private const string STR_SCATTER_PAY = "ScatterPayValues";

		public MuGuiyingMathModel()
		{
			this.ReelProbKeys.Add("Main");
			this.ReelProbKeys.Add("Free");
			this.FreeSpinKeys.Add("NumFreeSpins");
			this.FreeSpinKeys.Add("NumFreeSpins");
			this.ValueKeys.Add("BonusGuarantee");
			this.ValueKeys.Add("ScatterPayValues");
		}

		public int GetBonusGuarantee()
		{
			return this.GetArrayListValueAt("BonusGuarantee", 0);
		}

		public int GetScatterPayValue(int iCount)
		{
			// iCount is passed through unchanged as the list index.
			return this.GetArrayListValueAt("ScatterPayValues", iCount);
		}
	}
}
