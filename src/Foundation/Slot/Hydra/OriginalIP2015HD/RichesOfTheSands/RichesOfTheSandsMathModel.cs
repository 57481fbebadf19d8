/*
 * Registers the reel-strip, value and weight-table keys that the base HydraPhantomMathModel reads,
 * and answers free-spin awards and per-reel wild multipliers from that data. The constructor
 * builds a [reel set][reel] table of weight-table names that GetWildMultiplier indexes, and a
 * public cheat array can force multipliers during free spins.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RichesOfTheSands
{
	public class RichesOfTheSandsMathModel : HydraPhantomMathModel
	{
		private const string STR_CONST_MAIN = "Main";
		private const string STR_CONST_FREE = "Free";

		/// <summary>
		/// One key per reel set and reel. For example, [0][2] is "Wild_Mult_Reel_3" and [1][2] is
		/// "Wild_Mult_Reel_3_FS".
		/// </summary>
		private string[][] str_CONST_WILD_MULT_WEIGHTS = new string[ RichesOfTheSandsSlotEnums.REEL_SET_COUNT ][];
		private const string STR_CONST_WILD_MULT_WEIGHT_PREFIX = "Wild_Mult_Reel_";
		private const string STR_CONST_WILD_MULT_WEIGHT_FS = "_FS";

		private const int CONST_NUM_REELS = 6;
		protected PhantomWeightTable pwtWildMultiplier = new PhantomWeightTable(null);

		private const string STR_CONST_INITIAL_FS_AWARDED = "NumFreeSpins";
		private const string STR_CONST_RETRIGGER_FS_AWARDED = "NumRetriggeredSpins";

		/// <summary>
		/// A value above 1 replaces the weighted draw for that 0-based reel, but only during free
		/// spins; a value of 1 keeps the draw.
		/// </summary>
		public int[] // For cheating.
			iCheatFSWildMultipliers = { 1, 1, 1, 1, 1, 1 };
		
		public RichesOfTheSandsMathModel()
		{
			ReelProbKeys.Add(STR_CONST_MAIN);
			ReelProbKeys.Add(STR_CONST_FREE);
			
			for( int i = 0; i < RichesOfTheSandsSlotEnums.REEL_SET_COUNT; ++i )
			{
				str_CONST_WILD_MULT_WEIGHTS[ i ] = new string[ CONST_NUM_REELS ];
				for( int j = 0 ; j < CONST_NUM_REELS ; ++j )
				{
					str_CONST_WILD_MULT_WEIGHTS[ i ][ j ] = STR_CONST_WILD_MULT_WEIGHT_PREFIX + ( j + 1 ) + ( i == RichesOfTheSandsSlotEnums.REEL_SET_MAIN ? string.Empty : STR_CONST_WILD_MULT_WEIGHT_FS );
				}
			}

			ValueKeys.Add(STR_CONST_INITIAL_FS_AWARDED);
			ValueKeys.Add(STR_CONST_RETRIGGER_FS_AWARDED);
			
			// Registers the same 12 names held in str_CONST_WILD_MULT_WEIGHTS: six reels in each
			// of the two sets.
			for( int i = 1; i <= CONST_NUM_REELS; ++i )
			{
				WeightKeys.Add(STR_CONST_WILD_MULT_WEIGHT_PREFIX + i);
				WeightKeys.Add(STR_CONST_WILD_MULT_WEIGHT_PREFIX + i + STR_CONST_WILD_MULT_WEIGHT_FS);
			}
		}
		
		public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
		{
			// nBonusSymbols is used directly as the index into the NumFreeSpins value list.
			return GetArrayListValueAt(STR_CONST_INITIAL_FS_AWARDED, nBonusSymbols);
		}

		public override int GetNumberOfRetriggerFreeSpins(int nBonusSymbols)
		{
			return GetArrayListValueAt(STR_CONST_RETRIGGER_FS_AWARDED, nBonusSymbols);
		}

		public int GetWildMultiplier( bool bDoingFreeSpins, int reel )
		{
			// Example: in free spins on reel 2 with a cheat value of 1, the call falls through to
			// a draw from the "Wild_Mult_Reel_3_FS" table.
			return bDoingFreeSpins && iCheatFSWildMultipliers[reel] > 1 ? iCheatFSWildMultipliers[reel]
			: GetWeightTable( str_CONST_WILD_MULT_WEIGHTS[ bDoingFreeSpins ? RichesOfTheSandsSlotEnums.REEL_SET_FREE : RichesOfTheSandsSlotEnums.REEL_SET_MAIN ][ reel ] ).GetWeightedRandomID();
		}

		/// <summary>
		/// Gets the adjuster. It only applies on the RICH BONUS GUARANTEE scene if required.
		/// </summary>
		/// <returns>The bonus guarantee total bet amount multiplier.</returns>
		public int GetBonusGuaranteeTotalBetAmountMultiplier()
		{
			return 10;
		}

		public int GetMultiplierForWild()
		{
			return pwtWildMultiplier.GetWeightedRandomID();
		}
	}
}
