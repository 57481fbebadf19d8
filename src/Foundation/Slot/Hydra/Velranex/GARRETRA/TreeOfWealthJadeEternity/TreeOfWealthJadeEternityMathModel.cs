using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.TreeOfWealthJadeEternity
{
	/// <summary>
	/// Tree of Wealth Jade Eternity math model.
	/// </summary>
	public class TreeOfWealthJadeEternityMathModel : HydraPhantomMathModel
	{
		private const string JACKPOT_FEATURE_PREFIX = "Jackpot_Feature_";
		private const string COIN_PICK_FIELD_WEIGHTS = "CoinPickFieldWeights";
		private const string FREE_SPINS_AWARDED = "FreeSpinsAwarded";
		private const string JACKPOT_VALUES = "JackpotValues";
		private const string SCROLL_PICK_VALUES = "ScrollPickValues";

		int[] ints_PickMapping = null;
		
		public long _lFinalPrizeValue { get; private set; }

		private const int COINS_TO_TREE_PER_CHARGE = 5;
		private const int MAX_COINS_IN_TREE = 50;

		public TreeOfWealthJadeEternityMathModel() 
		{
			//Initialize all Prob keys
			ReelProbKeys.Add("Main");
			ReelProbKeys.Add("Free_Dragon");
			ReelProbKeys.Add("Free_Phoenix");
			ReelProbKeys.Add("Free_Tiger");
			ReelProbKeys.Add("Free_Horse");
			ReelProbKeys.Add("Free_Monkey");
			//Initialize all Weight Keys
			for(int iReel = 0; iReel < 6; iReel++)
			{
				for (int iWild = 1; iWild <= 3; iWild++)
				{
					// Builds keys "Jackpot_Feature_{reel set}_{wild count}" for reel sets 0 to 5
					// and 1 to 3 wilds. ShouldTriggerFeature must use the same format.
					WeightKeys.Add(JACKPOT_FEATURE_PREFIX + iReel + "_" + iWild);
				}
			}

			WeightKeys.Add(COIN_PICK_FIELD_WEIGHTS);

			//Initialize all Value Keys
			ValueKeys.Add(FREE_SPINS_AWARDED);
			ValueKeys.Add(JACKPOT_VALUES);
			ValueKeys.Add(SCROLL_PICK_VALUES);
		}

		/// <summary>
		/// Inits the math variables.
		/// </summary>
		public override void InitMathVars()
		{
			base.InitMathVars ();
			ints_PickMapping = GetArrayList (SCROLL_PICK_VALUES).ToArray ();

		}

		/// <summary>
		/// Gets the number of initial free spins.
		/// </summary>
		/// <returns>The number of initial free spins.</returns>
		/// <param name="BonusSymbol">Bonus symbol.</param>
		public override int GetNumberOfInitialFreeSpins(int BonusSymbol)
		{
			return GetArrayListValueAt(FREE_SPINS_AWARDED, BonusSymbol);
		}

		/// <summary>
		/// Gets the number of retrigger free spins.
		/// </summary>
		/// <returns>The number of retrigger free spins.</returns>
		/// <param name="BonusSymbol">Bonus symbol.</param>
		public override int GetNumberOfRetriggerFreeSpins(int BonusSymbol)
		{
			return GetArrayListValueAt(FREE_SPINS_AWARDED, BonusSymbol);
		}

		public int[] GetJackpotValues()
		{
			int[] ary_Values = new int[5];
			for (int i_Jackpot = 0; i_Jackpot < 5; i_Jackpot++) {
				ary_Values [i_Jackpot] = GetArrayListValueAt (JACKPOT_VALUES, i_Jackpot);
			}
			return ary_Values;
		}

		/// <summary>
		/// Determines if should trigger pick bonus.
		/// </summary>
		/// <returns><c>true</c> if should trigger pick bonus and 0 if otherwise.</returns>
		public bool ShouldTriggerFeature(int nWildsOnScreen, bool bCheatTrigger, int iReelSetId)
		{
			// A cheat trigger always fires, and zero wilds never fires. Four or more wilds have no
			// weight table, so they return false.
			if (bCheatTrigger || nWildsOnScreen == 0)
			{
				return bCheatTrigger;
			}
			else 
			{
				bool  bTriggerBonus = false;
				if(nWildsOnScreen > 0 && nWildsOnScreen < 4)
					bTriggerBonus = GetWeightTable (JACKPOT_FEATURE_PREFIX+iReelSetId+"_"+nWildsOnScreen).GetWeightedRandomID () == 0;
				return bTriggerBonus;
			}
		}

		/// <summary>
		/// Gets the coin prize list.
		/// </summary>
		/// <returns>The coin prize list.</returns>
		/// <param name="ppplCheatList">Ppppl cheat list.</param>
		public PhantomPickemPrizeList GetCoinPrizeList(PhantomPickemPrizeList ppplCheatList = null)
		{
			int[] ints_coinsLeft = {3,3,3,3,3};
			int i_Idx, i_Mapper;
			PhantomPickemPrizeList ppplPrizeList = new PhantomPickemPrizeList ();
			PhantomWeightTable weightTable = GetWeightTable (COIN_PICK_FIELD_WEIGHTS).Clone();
			if (ppplCheatList != null) {
				return ppplCheatList;
			} else  {
				// Picks continue until any of the five prize types has had its 3 coins drawn. The
				// loop also depends on the weight table holding enough entries before it runs out.
				while (0 < ints_coinsLeft [0] * ints_coinsLeft [1] * ints_coinsLeft [2] * ints_coinsLeft[3] * ints_coinsLeft[4]) {
					i_Idx = weightTable.GetWeightedRandomID ();
					// Converts a field slot ID into a jackpot index (0 to 4) through
					// ScrollPickValues. The mapping is loaded in InitMathVars, so this method
					// needs that to have run first.
					i_Mapper = (this.ints_PickMapping [(int)i_Idx]);
					// Removing the weight means each field slot can be drawn only once.
					weightTable.RemoveWeight (i_Idx);
					ints_coinsLeft [i_Mapper]--;
					// _lFinalPrizeValue ends up holding the value of the last prize drawn, which
					// is the jackpot that filled up.
					ppplPrizeList.Add (new PhantomPickemPrize (
						this._lFinalPrizeValue = this.GetArrayListValueAt (TreeOfWealthJadeEternityMathModel.JACKPOT_VALUES, i_Mapper),
						i_Mapper
					));
				}
			}
			return ppplPrizeList;
		}

		public int GetSplWildMultiplier()
		{
			return 3;
		}

		public int getCoinsPerCharge()
		{
			return COINS_TO_TREE_PER_CHARGE;
		}

		public int getTreeCoinsCapacity()
		{
			return MAX_COINS_IN_TREE;
		}
	}
}
