/*
 * Supplies the game's math. The constructor registers two reel-probability table names, three
 * weight table names and one value table name with the base model, and the methods read those
 * tables by name. The mystery wild feature is decided in SetMysteryReplacementSymbols, which
 * stores a flag that WillTriggerMysteryFeature later returns, so the two must be called in that
 * order on each spin. GetListOfMysteryWildLocations turns a weighted draw into board positions. A
 * cheat flag, honoured only while IsCheatingEnabled is true, can force the feature.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.CheersAndBeers
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class CheersAndBeersMathModel : HydraPhantomMathModel
    {
        //ReelProbs Table Strings
        private const string STR_CONST_MAIN						= "Main";
        private const string STR_CONST_FREE						= "Free";

        //Weight Tables Strings
        private const string STR_CONST_MYST_WILD_TRIGGER_WEIGHT	= "MysteryWildTriggerWeight";
        private const string STR_CONST_MYST_WILD_CONFIG_WEIGHT	= "MysteryWildConfigWeight";
        private const string STR_CONST_SPINNING_WILD_CONFIG_WEIGHT = "SpinningWildConfigWeight";

        //Value Tables Strings
		private const string STR_CONST_FS_AWARDED               = "FreeSpinsAwarded";

        /// <summary>
        /// Every table name read by the methods below is added to one of the base key lists here.
        /// </summary>
        public CheersAndBeersMathModel()
        {
            ReelProbKeys.Add(STR_CONST_MAIN);
            ReelProbKeys.Add(STR_CONST_FREE);

            WeightKeys.Add(STR_CONST_MYST_WILD_TRIGGER_WEIGHT);
            WeightKeys.Add(STR_CONST_MYST_WILD_CONFIG_WEIGHT);
            WeightKeys.Add(STR_CONST_SPINNING_WILD_CONFIG_WEIGHT);

            ValueKeys.Add(STR_CONST_FS_AWARDED);
        }

        #region General Cheating Functions
        public bool IsCheatingEnabled {get; set;}
        #endregion

        #region MysteryWild Cheat Params
        //These are the variables that can be set by the cheats.
        private bool bCheatForceMysteryFeature = false;
        public bool CheatForceMysteryFeature
        {
            // Returns true only when both the stored cheat value and IsCheatingEnabled are true.
            // The setter stores its value even while cheating is off, so turning cheating on later
            // makes a cheat that was already set take effect.
            get { return bCheatForceMysteryFeature && IsCheatingEnabled; }
            set { bCheatForceMysteryFeature = value; }
        }
        #endregion

        #region SpinningWild Cheat Params
        //These are the variables that can be set by the cheats.
        private int iCheatSpinningWildLandingOrientation = 0;
        public int CheatSpinningWildLandingOrientation
        {
            get { return iCheatSpinningWildLandingOrientation;}
            set { iCheatSpinningWildLandingOrientation = value; }
        }
        #endregion

        #region MysteryWild Variables
        //This holds the result from SetMysteryReplacementSymbols.
        private bool bWillTriggerMysteryFeature = false;
        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            if (!bDoingFreeSpins)
            {
                //Check cheats first.
                if (CheatForceMysteryFeature)
                {
                    // This branch is reached only when the backing field is true, so the flag is
                    // set to true.
                    bWillTriggerMysteryFeature = bCheatForceMysteryFeature;
                }
                else
                {
                    // Without a cheat, the feature triggers only when the trigger weight table
                    // returns ID 1; any other ID leaves it off.
                    bWillTriggerMysteryFeature = (GetWeightTable(STR_CONST_MYST_WILD_TRIGGER_WEIGHT).GetWeightedRandomID() == 1);
                }
            }
            else
            {
                //Can't trigger the Mystery Feature during Free Spins.
                bWillTriggerMysteryFeature = false;
            }

            // The base replacement runs in every case, after the flag has been updated for this
            // spin.
            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        //This is used after SetMysteryReplacementSymbols by the game controller.
        public bool WillTriggerMysteryFeature(bool bDoingFreeSpins)
        {
            // Returns the flag left by the latest SetMysteryReplacementSymbols call; before the
            // first call it is false.
            return bWillTriggerMysteryFeature;
        }

        //This is used by the game controller to get what to animate.
        public List<SlotSymbolPosition> GetListOfMysteryWildLocations()
        {
            int iCounter = 0;
            List<SlotSymbolPosition> listOfLocations = new List<SlotSymbolPosition>();
            // Each call makes a fresh draw from the config weight table and expands it into 20
            // flags, one per board position. Callers that need the same layout twice should keep
            // the returned list rather than call again.
            List<bool> listBoolReplancementLocations = IntToBoolVector(GetWeightTable(STR_CONST_MYST_WILD_CONFIG_WEIGHT).GetWeightedRandomID(), 20, true);

            for (iCounter = 0; iCounter < 20; iCounter++)
            {
                if (listBoolReplancementLocations[iCounter] == true)
                {
                    // Position IDs run 0 to 19, five per row. For example, ID 7 gives reel 7 % 5 =
                    // 2 and row 2, and ID 19 gives reel 4 and row 4.
                    SlotSymbolPosition symbolPosition = new SlotSymbolPosition(GetReelFromSymbolPositonID(iCounter), GetRowFromSymbolPostionID(iCounter));
                    listOfLocations.Add(symbolPosition);
                }
            }

            return listOfLocations;
        }

        //This function is used to get what to animate during cheating.
        public List<SlotSymbolPosition> GetCheatListOfMysteryWildLocations(int iID) 
        {
            int iCounter = 0;
            List<SlotSymbolPosition> listOfLocations = new List<SlotSymbolPosition>();
            // Uses the same mapping as GetListOfMysteryWildLocations, but the layout ID comes from
            // the caller instead of the weight table, so a cheat can choose a fixed pattern.
            List<bool> listBoolReplancementLocations = IntToBoolVector(iID, 20, true);

            for (iCounter = 0; iCounter < 20; iCounter++)
            {
                if (listBoolReplancementLocations[iCounter] == true)
                {
                    SlotSymbolPosition symbolPosition = new SlotSymbolPosition(GetReelFromSymbolPositonID(iCounter), GetRowFromSymbolPostionID(iCounter));
                    listOfLocations.Add(symbolPosition);
                }
            }

            return listOfLocations;
        }
        #endregion

        #region SpinningWild Variables
        public int GetSpinningWildsLandingOrientation()
        {
            // Each call makes a new weighted draw and returns the drawn ID unchanged.
            return GetWeightTable(STR_CONST_SPINNING_WILD_CONFIG_WEIGHT).GetWeightedRandomID();
        }
        #endregion

        #region FreeSpins Variables
        public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
        {
            // The bonus symbol count is used directly as the index into the FreeSpinsAwarded value
            // list, so with 3 bonus symbols the entry at index 3 is returned.
            return GetArrayListValueAt(STR_CONST_FS_AWARDED, nBonusSymbols);
        }
        #endregion

        #region Misc. Data Functions
        private int GetRowFromSymbolPostionID(int iSymbolLocationID)
        {
            int iRow = 0;

            // Rows are 1-based: IDs 0 to 4 are row 1, 5 to 9 are row 2, 10 to 14 are row 3, and 15
            // and above are row 4.
            if (iSymbolLocationID <= 4)
            {
                iRow = 1;
            }
            else if (iSymbolLocationID <= 9)
            {
                iRow = 2;
            }
            else if (iSymbolLocationID <= 14)
            {
                iRow = 3;
            }
            else
            {
                iRow = 4;
            }

            return iRow;
        }

        private int GetReelFromSymbolPositonID(int iSymbolLocationID)
        {
            // Reels are 0-based: the remainder after dividing by 5 gives the column, so ID 12 maps
            // to reel 2.
            return iSymbolLocationID % 5;
        }
        #endregion
    }
}
