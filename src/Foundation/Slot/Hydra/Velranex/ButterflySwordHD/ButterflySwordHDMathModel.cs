/*
 * Draws this game's random outcomes from keyed weight and value tables held by the base math
 * model. The constructor registers the reel, weight, value and free-spin keys that the methods
 * later read. BonusMultiplier picks the free-spin multiplier by bonus-symbol count. The card-match
 * methods decide whether a match runs, draw the suit and build a shuffled list of four suit picks.
 * GetCardMatchPay then pays out for the stored suit from the prize table.
 */
using Unity.IL2CPP.CompilerServices;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ButterflySwordHD
{
	[Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class ButterflySwordHDMathModel : HydraPhantomMathModel
	{
		public bool bDoCardMatch;

		private int iBonusSymbols;

		private int iCardMatchSuit;

		private int[] iCardMatchPrizes;

		protected const string FS_TRIGGER_3 = "FS_Trigger_3";

		protected const string FS_TRIGGER_4 = "FS_Trigger_4";

		protected const string FS_TRIGGER_5 = "FS_Trigger_5";

		protected const string FREE_SPIN_PREFIX = "FS_Trigger_";

		protected const string CARD_TRIGGER = "Card_Trigger";

		protected const string CARD_MATCH = "Card_Match";

		protected const string HEARTS_PICK = "Hearts_Pick";

		protected const string SPADES_PICK = "Spades_Pick";

		protected const string DIAMONDS_PICK = "Diamonds_Pick";

		protected const string CLUBS_PICK = "Clubs_Pick";

		protected const string FS_COUNT = "FS_Count";

		protected const string MATCH_AWARD = "Match_Award";

		public ButterflySwordHDMathModel()
		{
			base.ReelProbKeys.Add("Main");
			base.ReelProbKeys.Add("Free");
			base.WeightKeys.Add("FS_Trigger_3");
			base.WeightKeys.Add("FS_Trigger_4");
			base.WeightKeys.Add("FS_Trigger_5");
			base.WeightKeys.Add("Card_Trigger");
			base.WeightKeys.Add("Card_Match");
			base.WeightKeys.Add("Hearts_Pick");
			base.WeightKeys.Add("Diamonds_Pick");
			base.WeightKeys.Add("Spades_Pick");
			base.WeightKeys.Add("Clubs_Pick");
			base.ValueKeys.Add("Match_Award");
			base.FreeSpinKeys.Add("FS_Count");
			base.FreeSpinKeys.Add("FS_Count");
		}

		/// <summary>
		/// Copies the first four Match_Award values. This must run before GetCardMatchPay, which
		/// reads this array.
		/// </summary>
		public void InItCardMatchValueTable()
		{
			this.iCardMatchPrizes = new int[4];
			for (int i = 0; i < 4; i++)
			{
				this.iCardMatchPrizes[i] = base.GetArrayListValueAt("Match_Award", i);
			}
		}

		/// <summary>
		/// The key is built from the count, so 3 reads "FS_Trigger_3"; only counts 3, 4 and 5 have
		/// registered keys.
		/// </summary>
		public int BonusMultiplier(int iBonusSymbols)
		{
			return base.GetWeightTable("FS_Trigger_" + iBonusSymbols).GetWeightedRandomID();
		}

		public bool ShouldWeDoCardMatch()
		{
			// Also stores the result in bDoCardMatch; it is true only when the weighted draw
			// returns id 1.
			return this.bDoCardMatch = ((base.GetWeightTable("Card_Trigger").GetWeightedRandomID() == 1) ? true : false);
		}

		public int GetCardMatchSuit()
		{
			// Stores the drawn suit, so that GetCardMatchPay can use it later.
			return this.iCardMatchSuit = base.GetWeightTable("Card_Match").GetWeightedRandomID();
		}

		/// <summary>
		/// Returns an empty list when no match is played. Otherwise it returns one prize per suit
		/// table, in shuffled order.
		/// </summary>
		public PhantomPrizeList<PhantomPrize> GetCardMatchList(bool bDoCardMatch)
		{
			PhantomPrizeList<PhantomPrize> phantomPrizeList = new PhantomPrizeList<PhantomPrize>();
			if (!bDoCardMatch)
			{
				return phantomPrizeList;
			}
			phantomPrizeList.Add(new PhantomPrize(base.GetWeightTable("Hearts_Pick").GetWeightedRandomID()));
			phantomPrizeList.Add(new PhantomPrize(base.GetWeightTable("Spades_Pick").GetWeightedRandomID()));
			phantomPrizeList.Add(new PhantomPrize(base.GetWeightTable("Diamonds_Pick").GetWeightedRandomID()));
			phantomPrizeList.Add(new PhantomPrize(base.GetWeightTable("Clubs_Pick").GetWeightedRandomID()));
			phantomPrizeList.Shuffle();
			return phantomPrizeList;
		}

		/// <summary>
		/// Uses the suit from the last GetCardMatchSuit call as the index into the four prizes.
		/// </summary>
		public int GetCardMatchPay()
		{
			return this.iCardMatchPrizes[this.iCardMatchSuit];
		}

		public int[] GetJackpotValues()
		{
			return base.GetArrayList("Match_Award").ToArray();
		}
	}
}
