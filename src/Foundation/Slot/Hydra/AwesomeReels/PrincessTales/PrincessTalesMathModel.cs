using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.AwesomeReels.PrincessTales
{
	/// <summary>
	/// Math model logic for Princess Tales
	/// </summary>
	public class PrincessTalesMathModel : HydraPhantomMathModel
	{
		public bool bDidRespin;

		// prefixes for weight tables
		private const string MAIN_SYMBOLS_TO_ADD_PREFIX = "SymbolsToAdd_";
		private const string FS_SYMBOLS_TO_ADD_PREFIX	= "FSSymbolsToAdd_";

		// Weight Table key strings
		private const string MAIN_MULT					= "BaseMultiplier";
		private const string FS_MULT					= "FSMultiplier";
		private const string FS_COUNT					= "NumFreeSpins";

		// constants
		private const int MIN_MISSING_SYMBOLS			= 2;
		private const int MAX_MISSING_SYMBOLS			= 24;
		private const int REEL_COUNT					= 6;
		private const int MULT_CLUMP_ID					= -1;

		// ID refs
		private int iMainSetId;

		/// <summary>
		/// Registers weight table keys for every open slot count from 2 to 24, one main and one
		/// free spin table each.
		/// </summary>
		public PrincessTalesMathModel() : base()
        {
			ReelProbKeys.Add("Main");
			ReelProbKeys.Add("Free");

			// Each open slot count has its own table, so GetWildPlacement can only look up counts
			// in this range.
			for (int i=MIN_MISSING_SYMBOLS; i<=MAX_MISSING_SYMBOLS; i++)
            {
				WeightKeys.Add( MAIN_SYMBOLS_TO_ADD_PREFIX + i );
				WeightKeys.Add( FS_SYMBOLS_TO_ADD_PREFIX + i );
			}

			WeightKeys.Add( MAIN_MULT );
			WeightKeys.Add( FS_MULT );
			FreeSpinKeys.Add( FS_COUNT );

			FreeSpinKeys.Add( FS_COUNT );
		}

        /// <summary>
        /// Picks a weighted number of wilds, then draws that many distinct positions from
        /// validLocaitons without repeats. The list is reordered in place during the draw.
        /// </summary>
        public List<SlotSymbolPosition> GetWildPlacement(int iReelSetId, List<SlotSymbolPosition> validLocaitons)
        {
            // return value
            List<SlotSymbolPosition> retList = new List<SlotSymbolPosition>();

            // determine the count of OPEN slots
            string sPrefix = (iReelSetId == iMainSetId) ? MAIN_SYMBOLS_TO_ADD_PREFIX : FS_SYMBOLS_TO_ADD_PREFIX;
			int iLocationCount = validLocaitons.Count;
			// The table key ends in the open slot count, e.g. "SymbolsToAdd_10" for ten open slots
			// on the main set.
			int iSymbols = GetWeightTable(sPrefix+iLocationCount).GetWeightedRandomID();

			// randomly pick a valid position for each symbol, then swap the last unpicked element into its place
			// so that the remaining pool shrinks by one each iteration.
			for (int iterator2 = iLocationCount - 1; iLocationCount - iSymbols <= iterator2; iterator2--) 
			{
				int size = iterator2 + 1;
				// The draw range covers only the unpicked part of the list, indices 0 to
				// iterator2.
				int currentPos = SDRandomSingleton.Instance.IntRange(0, size);

				retList.Add(validLocaitons[currentPos]);
				// Moving the last unpicked entry into the picked slot keeps that position from
				// being drawn again.
				validLocaitons[currentPos] = validLocaitons[iterator2];
			}

			return retList;

		}

        protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
			// The multiplier clump takes its replacement from the multiplier weight table, not
			// from the base mystery logic.
			if (iClumpIndex == MULT_CLUMP_ID)
				return GetWeightTable((iReelSetId == iMainSetId) ? MAIN_MULT : FS_MULT).GetWeightedRandomID();
            else
            {
				return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
			}
        }

        public override int GetNextReelStop(int iReelSetId, int iReel)
        {
			return base.GetNextReelStop(iReelSetId, iReel);
        }
    }
}
