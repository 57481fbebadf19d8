/*
 * Names the reel, weight and value tables the game's math data must supply, then turns them into
 * game decisions. Random draws from the weight tables decide die faces, the add-or-multiply choice
 * and whether the wild multiplier bonus runs. Fixed entries from the value tables give the
 * progressive and gold dice prizes, free spin counts by dice matched, and the chance award. The
 * constructor registers every key string, so each must match a table name in the math data.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.YahtzeeShakeIt
{
	public class YahtzeeShakeItMathModel : HydraPhantomMathModel
	{
		private const string _STR_REEL_MAIN = "Main";
		private const string _STR_REEL_FREE = "Free";
		
		private const string _STR_WEIGHT_DICE = "Dice_Value";
		private const string _STR_WEIGHT_WILD_FEATURE_MAIN = "Wild_Feature_Num_Dice_Main";
		private const string _STR_WEIGHT_ADD_MULTIPLY_MAIN = "Add_Or_Multiply_Main";
		private const string _STR_WEIGHT_WILD_FEATURE_FREE = "Wild_Feature_Num_Dice_FS";
		private const string _STR_WEIGHT_ADD_MULTIPLY_FREE = "Add_Or_Multiply_FS";

		private const string _STR_VALUE_PROGRESSIVE = "Progressive_Bonus_Credits";
		private const string _STR_VALUE_GOLD_DICE_PRIZE = "Progressive_Gold_Dice_Prize";
		private const string _STR_VALUE_YAHTZEE_EXTRA = "ScoreCard_Yahtzee_Extra";
		private const string _STR_VALUE_SPINS_YAHTZEE_FIRST_ROLL = "ScoreCard_Yahtzee_First_Roll_Num_Spins";
		private const string _STR_VALUE_SPINS_YAHTZEE = "ScoreCard_Yahtzee_Num_Spins";
		private const string _STR_VALUE_SPINS_FOUR = "ScoreCard_Four_Of_A_Kind_Num_Spins";
		private const string _STR_VALUE_SPINS_THREE = "ScoreCard_Three_Of_A_Kind_Num_Spins";
		private const string _STR_VALUE_SPINS_TWO = "ScoreCard_Two_Of_A_Kind_Num_Spins";
		private const string _STR_VALUE_CHANCE = "ScoreCard_Chance_Award";
		
		/// <summary>
		/// Every value lookup reads entry 0 of its list.
		/// </summary>
		private const int _INT_VALUE_PRIZE = 0;
		/// <summary>
		/// Weighted ID that makes ShouldWeDoMultiplierBonus return true.
		/// </summary>
		private const int _INT_DICE_TO_ROLL_FOR_MULTIPLIER = 2;
		private const int _INT_YAHTZEE_DICE_COUNT = 5;
		
		public YahtzeeShakeItMathModel()
		{
			ReelProbKeys.Add(_STR_REEL_MAIN);
			ReelProbKeys.Add(_STR_REEL_FREE);
			
			WeightKeys.Add(_STR_WEIGHT_DICE);
			WeightKeys.Add(_STR_WEIGHT_WILD_FEATURE_MAIN);
			WeightKeys.Add(_STR_WEIGHT_ADD_MULTIPLY_MAIN);
			WeightKeys.Add(_STR_WEIGHT_WILD_FEATURE_FREE);
			WeightKeys.Add(_STR_WEIGHT_ADD_MULTIPLY_FREE);
			
			ValueKeys.Add (_STR_VALUE_PROGRESSIVE);
			ValueKeys.Add (_STR_VALUE_GOLD_DICE_PRIZE);
			ValueKeys.Add (_STR_VALUE_YAHTZEE_EXTRA);
			ValueKeys.Add (_STR_VALUE_SPINS_YAHTZEE_FIRST_ROLL);
			ValueKeys.Add (_STR_VALUE_SPINS_YAHTZEE);
			ValueKeys.Add (_STR_VALUE_SPINS_FOUR);
			ValueKeys.Add (_STR_VALUE_SPINS_THREE);
			ValueKeys.Add (_STR_VALUE_SPINS_TWO);
			ValueKeys.Add (_STR_VALUE_CHANCE);
		}
		
		// Actual game stuff down here
		public int GetRollOfDie()
		{
			// Returns the weighted ID unchanged, so the IDs in the Dice_Value table are the values
			// callers receive.
			return GetWeightTable(_STR_WEIGHT_DICE).GetWeightedRandomID();
		}
		
		/// <summary>
		/// True only when the table for the current mode picks ID 0, and any other ID gives false.
		/// Free spins and the base game draw from separate tables.
		/// </summary>
		public bool GetAddOrMultiply(bool bDoingFreeSpins)
		{
			if (bDoingFreeSpins)
			{
				return GetWeightTable(_STR_WEIGHT_ADD_MULTIPLY_FREE).GetWeightedRandomID() == 0 ? true : false;
			}
			else
			{
				return GetWeightTable(_STR_WEIGHT_ADD_MULTIPLY_MAIN).GetWeightedRandomID() == 0 ? true : false;
			}
		}
		
		/// <summary>
		/// True only when the wild-feature table for the current mode picks ID 2. For example, a
		/// draw of 1 or 3 returns false.
		/// </summary>
		public bool ShouldWeDoMultiplierBonus(bool bDoingFreeSpins)
		{
			if (bDoingFreeSpins)
			{
				return GetWeightTable(_STR_WEIGHT_WILD_FEATURE_FREE).GetWeightedRandomID()
					== _INT_DICE_TO_ROLL_FOR_MULTIPLIER ? true : false;
			}
			else
			{
				return GetWeightTable(_STR_WEIGHT_WILD_FEATURE_MAIN).GetWeightedRandomID()
					== _INT_DICE_TO_ROLL_FOR_MULTIPLIER ? true : false;
			}
		}
		
		public int GetProgressiveWinAmount()
		{
			return GetArrayListValueAt (_STR_VALUE_PROGRESSIVE, _INT_VALUE_PRIZE);
		}
		
		public int GetGoldDiceWinAmount()
		{
			return GetArrayListValueAt(_STR_VALUE_GOLD_DICE_PRIZE, _INT_VALUE_PRIZE);
		}
		
		/// <summary>
		/// Checks run in order: 5 matched on roll 1 gives the first-roll Yahtzee count, 5 on any
		/// other roll gives the regular Yahtzee count, then 4, 3 and 2 of a kind follow. Any other
		/// match count, such as 0, 1 or 6, gives 0. For example, iMatched 5 with iRollCount 3 reads
		/// entry 0 of ScoreCard_Yahtzee_Num_Spins.
		/// </summary>
		public int GetFreeSpinCount(int iMatched, int iRollCount)
		{
			if(iMatched == _INT_YAHTZEE_DICE_COUNT && iRollCount == 1)
			{
				return GetArrayListValueAt(_STR_VALUE_SPINS_YAHTZEE_FIRST_ROLL, _INT_VALUE_PRIZE);
			}
			
			if(iMatched == _INT_YAHTZEE_DICE_COUNT && iRollCount != 1)
			{
				return GetArrayListValueAt(_STR_VALUE_SPINS_YAHTZEE, _INT_VALUE_PRIZE);
			}
			
			if(iMatched == 4)
			{
				return GetArrayListValueAt(_STR_VALUE_SPINS_FOUR, _INT_VALUE_PRIZE);
			}
			
			if(iMatched == 3)
			{
				return GetArrayListValueAt(_STR_VALUE_SPINS_THREE, _INT_VALUE_PRIZE);
			}
			
			if(iMatched == 2)
			{
				return GetArrayListValueAt(_STR_VALUE_SPINS_TWO, _INT_VALUE_PRIZE);
			}
			
			return 0;
		}

		/// <summary>
		/// Single fixed award read from entry 0 of ScoreCard_Chance_Award.
		/// </summary>
		public int GetChanceAward()
		{
			return GetArrayListValueAt(_STR_VALUE_CHANCE, _INT_VALUE_PRIZE);
		}
		
		
	}

}
