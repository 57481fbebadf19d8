/*
 * Registers this game's reel, weight-table and free-spin keys and picks the mystery symbols and
 * reel layout for each spin. SetMysteryReplacementSymbols draws an ID from the main or free
 * mystery table, splits it into two clump symbols and picks a layout bitmask, then applies any
 * cheat overrides before the base builds the replacements. GetMysteryReplacementSymbol uses that
 * bitmask to choose, per reel, which of the two symbols a clump above 10 receives.
 */
using RENNOTIA.Foundation.Slot.Hydra.Velranex.Mixteca;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Mixteca
{
	public class MixtecaMathModel: HydraPhantomMathModel
	{
        private const string FREE_MYST_TABLE  = "FSMystTable";
        private const string FREE_REEL_LAYOUT = "Free Set Layout";
        private const string MAIN_MYST_TABLE  = "MainMystTable";
        private const string MAIN_REEL_LAYOUT = "MainSetLayout";
        private const string FS_COUNT         = "FS_Count";

        private const int BLOCK_PAY_OFFSET    = -1;

		public MixtecaMathModel() : base()
		{
			ReelProbKeys.         Add("Main");
			ReelProbKeys.         Add("Free");

			WeightKeys.           Add(FREE_MYST_TABLE);
			WeightKeys.           Add(FREE_REEL_LAYOUT);
			WeightKeys.           Add(MAIN_MYST_TABLE);
			WeightKeys.           Add(MAIN_REEL_LAYOUT);

			FreeSpinKeys.         Add(FS_COUNT);
			FreeSpinKeys.         Add(FS_COUNT);

            // Holds the two symbols drawn for the current spin; refilled on every call to
            // SetMysteryReplacementSymbols.
            ints_Clumps = new int[2];
		}
        public override void InitMathVars()
        {
            base.InitMathVars();
            ints_BlockPays =          Loader.GetTwoDimensionalIntArray("ints_BlockPays");
        }

        public int[][] GetBlockPayArray()
        {
            return ints_BlockPays;
        }
        
        public void SetCheatClumps(int symbol0, int symbol1, int layout)
        {
            iCheatClump0 = symbol0;
            iCheatClump1 = symbol1;
            iCheatLayout = layout;
        }

        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            int weightTable = bDoingFreeSpins ? GetWeightTable(FREE_MYST_TABLE).GetWeightedRandomID()
                                              : GetWeightTable(MAIN_MYST_TABLE).GetWeightedRandomID();

            // The ones digit becomes clump 0 and the remaining digits become clump 1, so an ID of
            // 37 gives ints_Clumps[0] = 7 and ints_Clumps[1] = 3.
            ints_Clumps[0] = weightTable % 10;
            ints_Clumps[1] = weightTable / 10;

            // Free spins always use 31 (binary 11111), which sets the bit for every reel.
            iReelLayoutBinRep = bDoingFreeSpins ? 31 : GetWeightTable(MAIN_REEL_LAYOUT).GetWeightedRandomID();

            // -1 means no cheat. The layout cheat is ignored during free spins, but the symbol
            // cheats apply in both modes.
            if(iCheatClump0 >= 0)
                ints_Clumps[0] = iCheatClump0;

            if(iCheatClump1 >= 0)
                ints_Clumps[1] = iCheatClump1;

            if(!bDoingFreeSpins && iCheatLayout >= 0)
                iReelLayoutBinRep = iCheatLayout;

            PhantomLog.Debug(ints_Clumps[1] + " " + ints_Clumps[0] + " " + iReelLayoutBinRep);
            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            if(10 < iClumpIndex)
            {
                // Subtraction binds tighter than shift and shift tighter than &, so this reads bit
                // (4 - iReel) of the layout: reel 0 uses bit 4. With layout 20 (10100) on reel 1,
                // the bit is 0, so clump 11 gets ints_Clumps[0] and clump 12 gets ints_Clumps[1].
                // A set bit swaps them.
                return ints_Clumps[(iClumpIndex - 11 + (iReelLayoutBinRep >> 4 - iReel & 1)) % 2];
            }
            
            return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
        }

        private int[] ints_Clumps;
        private int[][] ints_BlockPays;
        private int iReelLayoutBinRep;

        private int iCheatClump0 = -1;
        private int iCheatClump1 = -1;
        private int iCheatLayout = -1;
	}
}
