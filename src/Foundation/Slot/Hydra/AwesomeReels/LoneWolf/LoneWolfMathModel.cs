
/*
 * Supplies the LoneWolf random draws on top of HydraPhantomMathModel. The constructor registers
 * every table key it reads. GetWildPlacement draws a wild count and then distinct positions.
 * GetMysteryReplacementSymbol draws a multiplier for the special clump. Reel set 0 reads the
 * main-game tables, and any other reel set reads the free-spin tables.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.AwesomeReels.LoneWolf
{
    public class LoneWolfMathModel : HydraPhantomMathModel
    {
        public bool bDidRespin = false;

        const string MAIN_SYMBOLS_TO_ADD_PREFIX = "SymbolsToAdd_";
        const string FS_SYMBOLS_TO_ADD_PREFIX = "FSSymbolsToAdd_";
        const string MAIN_MULT = "BaseMultiplier";
        const string FS_MULT = "FSMultiplier";
        const string FS_COUNT = "NumFreeSpins";
        const int MIN_MISSING_SYMBOLS = 2;
        const int MAX_MISSING_SYMBOLS = 24;
        const int REEL_COUNT = 6;
        const int MULT_CLUMP_ID = -1;

        /// <summary>
        /// Only this id selects the main-game tables; every other reel set id selects the
        /// FS-prefixed ones.
        /// </summary>
        int iMainSetId = 0;


        public LoneWolfMathModel()
        {
            ReelProbKeys.Add("Main");
            ReelProbKeys.Add("Free");
            
            // One table per count of valid locations and mode, e.g. SymbolsToAdd_7 and
            // FSSymbolsToAdd_7 for seven locations.
            for (int i = MIN_MISSING_SYMBOLS; i <= MAX_MISSING_SYMBOLS; i++)
            {
                WeightKeys.Add(MAIN_SYMBOLS_TO_ADD_PREFIX + i);
                WeightKeys.Add(FS_SYMBOLS_TO_ADD_PREFIX + i);
            }

            WeightKeys.Add(MAIN_MULT);
            WeightKeys.Add(FS_MULT);
            

            FreeSpinKeys.Add(FS_COUNT);
            FreeSpinKeys.Add(FS_COUNT);
        }

        public System.Collections.Generic.List<SlotSymbolPosition> GetWildPlacement(int iReelSetId, System.Collections.Generic.List<SlotSymbolPosition> validLocaitons)
        {
            System.Collections.Generic.List<SlotSymbolPosition> wildPlacement = new System.Collections.Generic.List<SlotSymbolPosition>();

            string wildPlacementPrefix = iReelSetId == iMainSetId ? MAIN_SYMBOLS_TO_ADD_PREFIX : FS_SYMBOLS_TO_ADD_PREFIX;
            int validLocationCount = validLocaitons.Count;
            // The table is keyed by how many locations are valid, and only counts 2 to 24 have
            // keys registered; the drawn ID is the number of wilds to place.
            int wildSymbolsToAdd = GetWeightTable(wildPlacementPrefix + validLocationCount).GetWeightedRandomID();

            // Partial shuffle from the back: each pass picks an unused entry, then copies the last
            // unused one over it so no location repeats, which reorders the caller's list in
            // place. With 5 locations and 2 wilds, passes run at index 4, then 3.
            for (int validLocationIndex = validLocationCount-1; validLocationCount-wildSymbolsToAdd <= validLocationIndex; validLocationIndex--)
            {
                int rand = SDRandomSingleton.Instance.IntRange(0, validLocationIndex + 1);

                wildPlacement.Add(validLocaitons[rand]);
                //move the last item inside the rand index.
                validLocaitons[rand] = validLocaitons[validLocationIndex];
            }

            return wildPlacement;
        }


        protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            // Clump id -1 draws from BaseMultiplier or FSMultiplier; every other clump uses the
            // base replacement.
            if (iClumpIndex == MULT_CLUMP_ID)
            {
                return GetWeightTable(iReelSetId == iMainSetId ? MAIN_MULT : FS_MULT).GetWeightedRandomID();
            }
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
