/*
 * Extends the Hydra phantom math model with this game's clump and bonus logic. The constructor
 * registers every data-table key the game needs in the base key lists: reel-stop sets, weight
 * tables and value tables, with the 66 clump weight-table names built first.
 * SetMysteryReplacementSymbols draws a pattern and a base-12 clump ID, decodes the ID into three
 * symbol choices and reads each reel's 1-based choice index. It stores all of this in fields that
 * GetMysteryReplacementSymbol reads per reel, then runs the base pass. Other methods draw
 * bonus-wheel stops and prizes per wheel spin, build the free-spin pick-em prize list and read the
 * free-spin multiplier.
 */
using UnityEngine;
using System.Collections.Generic;
using RENNOTIA.Core;
using RENNOTIA.Foundation.Slot.Hydra;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.PeekaBooPixieHD
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class PeekaBooPixieHDMathModel : HydraPhantomMathModel
    {
        // ------ DATA TABLE KEY STRINGS and CONSTANTS ------ //
        private const string REEL_SET_MAIN                                      = "Main";
        private const string REEL_SET_FREE                                      = "Free";

        // Arrays of keys for the weight tables used in this game.
        private string[] str_WheelStopWeights                                   = new string[] {
            "WheelWeights_Spin1",
            "WheelWeights_Spin2",
            "WheelWeights_Spin3",
        };
        
        /// <summary>
        /// InitClumpTables fills this with ClumpWeights_Pattern0 through ClumpWeights_Pattern65. It
        /// stays null until then, so the constructor builds it before registering its keys.
        /// </summary>
        private string[] str_Base12_ClumpWeights;
        private const string STR_CONST_CLUMP_PATTERN_WEIGHTS                    = "ClumpSymbolPatternWeights";
        private const string STR_CONST_FREE_SPIN_PICK_WEIGHTS                   = "FreeSpinPickWeights";
        private const string STR_CONST_FS_CLUMP_CHOICE                          = "FreeSpinClumpChoice";
        
        // Arrays of keys for the value tables used in this game.
        private string[] str_WheelValues                                        = new string[] {
            "WheelValues_Spin1",
            "WheelValues_Spin2",
            "WheelValues_Spin3",
        };

        /// <summary>
        /// There is one value table per reel. Each is indexed by the pattern ID and yields a
        /// 1-based index, 1 to 3, into the three clump symbol choices for that reel.
        /// </summary>
        private string[] str_ClumpTypesOnReels                                   = new string[] {
            "ClumpType_Reel1",
            "ClumpType_Reel2",
            "ClumpType_Reel3",
            "ClumpType_Reel4",
            "ClumpType_Reel5"
        };
        private const string STR_CONST_FREESPIN_MULT                            = "FreeSpinPayMultiplier";
        private const string STR_CONST_FS_AWARDED                               = "FreeSpinsAwarded";

        // Clump Stuff //
        private int iFSClumpChoice                                              = -1;
        /// <summary>
        /// list_ClumpChoices holds three symbol IDs decoded from one base-12 number.
        /// list_ClumpPattern holds, for each of the five reels, which of those three replaces that
        /// reel's clump. Both start as placeholders and are overwritten in
        /// SetMysteryReplacementSymbols.
        /// </summary>
        private List<int> list_ClumpChoices                                     = new List<int>(){-1,-1,-1};
        private List<int> list_ClumpPattern                                     = new List<int>(){1,1,1,1,1} ;
        /// <summary>
        /// When the wheel-clump cheat is on, a clump ID is drawn uniformly from this list instead
        /// of from the weighted table.
        /// </summary>
        private List<int> list_CheatWheelConfigs                                = new List<int>(){1596, 1608, 1620, 1632, 1644, 1656, 1668, 1680, 1692};

        /// <summary>
        /// NUM_CLUMP_TABLES has to match the number of ClumpWeights_PatternN tables in the data,
        /// because one key is registered per index and a drawn pattern ID picks one of them.
        /// </summary>
        private const int NUM_CLUMP_TABLES                                      = 66;
        private const int NUM_CLUMP_TYPES                                       = 3;
        private bool bCheatTriggerWildClumps                                    = false;
        private bool bCheatTriggerWheelClumps                                   = false;

        // ------ FUNCTIONS ------ // 
        /// <summary>
        /// Constructor
        /// </summary>
        public PeekaBooPixieHDMathModel() : base()
        {
            // Clump stuff
            InitClumpTables();
            
            // Reel stop probabilities.
            ReelProbKeys.Add(REEL_SET_MAIN);
            ReelProbKeys.Add(REEL_SET_FREE);

            // Weight tables.
            WeightKeys.Add(STR_CONST_CLUMP_PATTERN_WEIGHTS);
            WeightKeys.Add(STR_CONST_FREE_SPIN_PICK_WEIGHTS);
            WeightKeys.Add(STR_CONST_FS_CLUMP_CHOICE);
            // InitClumpTables has already run, so the clump key array is filled here. The true
            // flag sends these keys to WeightKeys.
            AddArrayKeysToMasterList(str_Base12_ClumpWeights, true);
            AddArrayKeysToMasterList(str_WheelStopWeights, true);


            // Random values.
            ValueKeys.Add(STR_CONST_FREESPIN_MULT);
            ValueKeys.Add(STR_CONST_FS_AWARDED);
            // The false flag sends the wheel value and per-reel clump type keys to ValueKeys.
            AddArrayKeysToMasterList(str_WheelValues, false);   
            AddArrayKeysToMasterList(str_ClumpTypesOnReels, false);   
        }

        /// <summary>
        /// The wild-clump cheat forces pattern 0, and the wheel-clump cheat forces pattern 28 and
        /// an entry from the cheat list. If both are set, pattern 0 wins, but the clump ID still
        /// comes from the cheat list.
        /// </summary>
        public bool CheatTriggerWildClumps { get { return bCheatTriggerWildClumps; } set { bCheatTriggerWildClumps = value; } }
        public bool CheatTriggerWheelClumps { get { return bCheatTriggerWheelClumps; } set { bCheatTriggerWheelClumps = value; } }
        
            
        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            int i = 0;

            // Last Second selection for Free Spin Clump
            this.iFSClumpChoice = GetWeightTable(STR_CONST_FS_CLUMP_CHOICE).GetWeightedRandomID();
            
            // First pick a certain configuration.
            int iPatternID = CheatTriggerWildClumps ? 0 : CheatTriggerWheelClumps ? 28 : GetWeightTable(STR_CONST_CLUMP_PATTERN_WEIGHTS).GetWeightedRandomID();
            // Random.Range with int bounds excludes the upper bound, so any of the nine cheat
            // entries can come up. Otherwise, the weight table named for the chosen pattern is
            // drawn, so iPatternID has to stay below NUM_CLUMP_TABLES.
            int iClumpIDList = CheatTriggerWheelClumps ? 
                list_CheatWheelConfigs[Random.Range(0, list_CheatWheelConfigs.Count )] : 
                GetWeightTable(this.str_Base12_ClumpWeights[iPatternID]).GetWeightedRandomID();
            
            // Example: a drawn clump ID of 173 decodes to choices [1, 2, 5], because 173 = 1*144 +
            // 2*12 + 5.
            this.list_ClumpChoices = ConvertPatternToSymbolIDList(iClumpIDList);

            for (i = 0; i < PeekaBooPixieHDEnums.REEL_COUNT; i++)
            {
                // The same pattern ID picks a column in every reel's ClumpType table, so one
                // pattern fixes which of the three choices each reel uses.
                this.list_ClumpPattern[i] = GetArrayListValueAt(this.str_ClumpTypesOnReels[i], iPatternID);
            }

            // The base replacement pass runs only after the free-spin choice, the three clump
            // choices and the per-reel pattern have all been stored.
            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        /// <summary>
        /// Gets the symbol to replace wild clumps with
        /// </summary>
        /// <param name="iClumpIndex"></param>
        /// <param name="iReelSetId"></param>
        /// <param name="iReel"></param>
        /// <returns></returns>
        protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            // An index of -1 marks a clump position. Any other index falls through to the base
            // lookup.
            if( iClumpIndex == -1 )
            {
                // During free spins, every reel uses the single free-spin choice drawn at the
                // start of SetMysteryReplacementSymbols.
                if( iReelSetId == PeekaBooPixieHDEnums.REEL_SET_FREE )
                    return this.iFSClumpChoice;
                
                // Pattern values are 1-based. With choices [1, 2, 5], a reel pattern value of 3
                // reads index 2 and returns symbol 5.
                return this.list_ClumpChoices[this.list_ClumpPattern[iReel]-1];
            }
            
            return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
        }


        /// <summary>
        /// Returns 0 through WHEEL_SYM_COUNT-1 in order, one entry per wheel symbol. The result is
        /// the same for every iSpin.
        /// </summary>
        public int[] GetWheelProbs(int iSpin)
        {
            int i = 0;
            int[] iProbs = new int[PeekaBooPixieHDEnums.WHEEL_SYM_COUNT];
            
            for (i = 0; i < PeekaBooPixieHDEnums.WHEEL_SYM_COUNT; i++)
            {
                 iProbs[i] = i;
            }
            
            return iProbs;
        }

        /// <summary>
        /// iSpin picks one of the three stop weight tables, so it has to be 0, 1 or 2. The drawn
        /// stop becomes a prize through GetPrizeForWheelStop called with the same iSpin.
        /// </summary>
        public int GetNextWheelStop(int iSpin)
        {
            return GetWeightTable(this.str_WheelStopWeights[iSpin]).GetWeightedRandomID();
        }        

        public int GetPrizeForWheelStop(int iWheelStop, int iSpin)
        {
            return GetArrayListValueAt(this.str_WheelValues[iSpin], iWheelStop);
        }        
        
        // Kind of a hack.
        public bool IsWheelPrizeAMultiplier(int iPrize)
        {
            // Prizes below 20 return true, so 19 counts as a multiplier and 20 does not.
            return (iPrize < 20);
        }
        
        // Gets the prize list for free games PICKEM
        public PhantomPickemPrizeList GetFreeSpinPickemPrizeList()
        {
            int i;

            // The table comes from Loader rather than GetWeightTable, and RemoveWeight is called
            // on this table after each draw.
            PhantomWeightTable weightTable = Loader.GetWeightTable(STR_CONST_FREE_SPIN_PICK_WEIGHTS);
            PhantomPickemPrizeList pickemPrizeList = new PhantomPickemPrizeList();
            // The item count is read once before the loop. Each drawn column has its weight
            // removed before the next draw, and its FreeSpinsAwarded value is added as a
            // free-spins prize.
            int iNumItems = weightTable.GetNumberOfItems();         
            for (i = 0; i < iNumItems; i++)
            {
                int iColumn = weightTable.GetWeightedRandomID();
                pickemPrizeList.AddPrize(GetArrayListValueAt(STR_CONST_FS_AWARDED, iColumn), PeekaBooPixieHDEnums.PICKEM_PRIZE_TYPE_FREE_SPINS);
                weightTable.RemoveWeight(iColumn);
            }
            // Shuffle reorders the finished list, so the order of the draws does not carry into
            // the returned order.
            pickemPrizeList.Shuffle();
            return pickemPrizeList;
        }

        public int GetFSMultiplier()
        {
            // Only column 0 of FreeSpinPayMultiplier is read.
            return GetArrayListValueAt(STR_CONST_FREESPIN_MULT, 0);
        }

        #region CLUMP STUFF
        
        private void InitClumpTables()
        {
            // Fill the names for the weight table keys.
            int j;
            string strBase = "ClumpWeights_Pattern";
            this.str_Base12_ClumpWeights = new string[NUM_CLUMP_TABLES];
            for (j = 0; j < NUM_CLUMP_TABLES; j++)
            {
                // Example: j = 7 gives the key ClumpWeights_Pattern7.
                this.str_Base12_ClumpWeights[j] = strBase + j;
            }
        }

        // Adds all the specified keys from the String[] to the weight key master list.
        private void AddArrayKeysToMasterList(string[] keys, bool bIsWeightTableArray)
        {
            foreach(string key in keys)
            {
                if( bIsWeightTableArray )
                    this.WeightKeys.Add(key);
                else
                    this.ValueKeys.Add(key);
            }
        }
        
        private List<int> ConvertPatternToSymbolIDList( int iBase12_SymbolConfig )
        {
            int i;
            List<int> list_IDs = new List<int>(){-1,-1,-1};
            // The powers 144, 12 and 1 put the most significant base-12 digit first in the result.
            int[] iFlipBase12Powers = { (int) Mathf.Pow(12, 2), (int) Mathf.Pow(12, 1), (int) Mathf.Pow(12, 0) } ;
            for(i = 0; i < iFlipBase12Powers.Length; i++)
                list_IDs[i] = iBase12_SymbolConfig / iFlipBase12Powers[i] % 12;
            
            return list_IDs;
        }
        #endregion
    }
}
