/*
 * Builds the reel strips, weight-table keys and respin outcome for one slot game on top of
 * HydraPhantomMathModel, and answers bonus nudge and free-spin queries. The constructor registers
 * every reel, weight, value and free-spin key by name. CreateHydraReelProbs then loads the main,
 * free and progressive strips and cuts five respin strip sets out of one shared respin strip.
 * SetRespinFeature rolls the whole respin result in one pass: it counts symbols, places them on a
 * 5 x 12 grid addressed as reel * 12 + position, and splits the finished grid into a list of
 * per-spin windows that iRespinSequence exposes. ChangeKronosSymbolsOnReels later raises matching
 * symbol codes by one across the strips.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.KronosUnleashed
{
    /// <summary>
    /// IL2CPP builds this class without array-bounds, null or divide-by-zero checks, so every index
    /// used below must already be in range; a bad one will not raise the usual managed exception.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class KronosUnleashedMathModel : HydraPhantomMathModel
    {
        /// <summary>
        /// Preset nudge queue that GetReelsToNudgeForBonus returns in place of a random one while
        /// bCHEATBonusNudging is set.
        /// </summary>
        public Queue<int>	queue_CHEATReelsToNudgeForBonus;
        /// <summary>
        /// One-shot switch: GetReelsToNudgeForBonus clears it on the first call that sees it set,
        /// so the preset queue is used for one request only.
        /// </summary>
        public bool			bCHEATBonusNudging;
        
        /// <summary>
        /// Reel-set names looked up through Loader. Their order in ReelProbKeys fixes the reel-set
        /// index used elsewhere.
        /// </summary>
        const string _STR_REEL_MAIN = "Main";
        const string _STR_REEL_FREE = "Free";
        const string _STR_REEL_RESPIN = "Respin";
        /// <summary>
        /// The five respin strip-set names, in the order that becomes reel-set indices 2 to 6 and
        /// strip sizes 40, 45, 50, 55 and 60.
        /// </summary>
        readonly string[] _STR_REEL_RESPIN_SIZES = 
        {
            "RespinEight", "RespinNine", "RespinTen", "RespinEleven", "RespinTwelve"
        };
        const string _STR_REEL_PROGRESSIVE = "Progressive";

		/// <summary>
		/// Weight-table names. Several are prefixes joined to a count and a suffix, so
		/// NumberProgs_NumZeusLeft_ + 7 + _BaseBet_100 gives NumberProgs_NumZeusLeft_7_BaseBet_100.
		/// </summary>
		const string 	_STR_WEIGHT_NUM_EXPANSIONS = "NumberSymbolExpansions_BaseBet_100";
		const string 	_STR_WEIGHT_OPEN_POSITIONS_NON_EXPANSION = "OpenScreenPositionsForNotSymbolExpansions";
		const string 	_STR_WEIGHT_OPEN_POSITIONS_EXPANSION = "OpenScreenPositionsForSymbolExpansions";
		/// <summary>
		/// Joined with a digit 0 to 4, taken from the base-5 layout code in
		/// GetKronosTablesToDrawFrom.
		/// </summary>
		const string 	_STR_WEIGHT_NUM_KRONOS_TABLE = "NumberOfZeus_Table_";
		/// <summary>
		/// Keyed by the Kronos count still unassigned. The constructor registers counts 0 to 48
		/// only, so that count must stay in that range.
		/// </summary>
		const string 	_STR_WEIGHT_NUM_SCREEN_EXPANSIONS = "NumberScreenExpansions_NumZeusLeft_";
		const string 	_STR_WEIGHT_COLOR_UPGRADE_GKRONOS = "NumberColorUpgrades_GZEUS_NumZeusLeft_";
		const string 	_STR_WEIGHT_NUM_PROGS = "NumberProgs_NumZeusLeft_";
		const string 	_STR_WEIGHT_BET_SUFFIX = "_BaseBet_100";
		const string 	_STR_WEIGHT_PROGRESSIVE_ACTIVATED = "ProgActivation_BPL_1";
		/// <summary>
		/// Prefix and infix of the per-spin reveal table: Respin_NonBlanks_ + symbols left +
		/// _SpinsLeft_ + spins left (0 to 2).
		/// </summary>
		const string 	_STR_WEIGHT_NON_BLANKS_PREFIX = "Respin_NonBlanks_";
		const string 	_STR_WEIGHT_NON_BLANKS_SUFFIX = "_SpinsLeft_";
		const string 	_STR_WEIGHT_RESPIN_LAYOUT = "RespinSymbolLayout_BaseBet_100";
		
		/// <summary>
		/// Value-list names. The display-weight list is read by index 0 to 4, one entry per respin
		/// symbol kind in GetSymbolCodesToPlaceOnScreen.
		/// </summary>
		const string 	_STR_VALUE_DISPLAY_WEIGHTS = "DisplayWeightsBySymbolCode";
		const string 	_STR_VALUE_FS_GUARANTEE = "BonusGuarantee_100";
		const string 	_STR_VALUE_RESPIN_GUARANTEE = "RespinGuarantee_100";
		const string 	_STR_VALUE_PROGRESSIVE_LEVEL_1 = "Progressive_Level_1_Reset";
		const string 	_STR_VALUE_PROGRESSIVE_LEVEL_2 = "Progressive_Level_2_Reset";
		const string 	_STR_VALUE_PROGRESSIVE_LEVEL_3 = "Progressive_Level_3_Reset";
		const string 	_STR_VALUE_PROGRESSIVE_LEVEL_4 = "Progressive_Level_4_Reset";
		const string 	_STR_VALUE_PROGRESSIVE_LEVEL_5 = "Progressive_Level_5_Reset";
		const string	_STR_VALUE_CREDITS = "CreditValuesFromProgressiveUpgrade";
		
		/// <summary>
		/// A single table name used for the number of initial free spins.
		/// </summary>
		const string 	_STR_NUM_FREE_SPINS = "NumberOfFreeSpinsByNumberOfReelsWithBonusSymbols";

        public int[] iMaxPowerupsAllowed = new int[]{4,4,5,2};

        /// <summary>
        /// Builds a new ten-entry array on each read. Entries 0 to 4 are the first value of each of
        /// the five progressive reset lists, and entries 5 to 9 are the first five entries of the
        /// credit-value list.
        /// </summary>
        public int[] iJackpotReelValues
        {
            get
            {
                return new int[]
                {
                    GetArrayListValueAt(_STR_VALUE_PROGRESSIVE_LEVEL_1, 0),
                    GetArrayListValueAt(_STR_VALUE_PROGRESSIVE_LEVEL_2, 0),
                    GetArrayListValueAt(_STR_VALUE_PROGRESSIVE_LEVEL_3, 0),
                    GetArrayListValueAt(_STR_VALUE_PROGRESSIVE_LEVEL_4, 0),
                    GetArrayListValueAt(_STR_VALUE_PROGRESSIVE_LEVEL_5, 0),
                    GetArrayListValueAt(_STR_VALUE_CREDITS, 0),
                    GetArrayListValueAt(_STR_VALUE_CREDITS, 1),
                    GetArrayListValueAt(_STR_VALUE_CREDITS, 2),
                    GetArrayListValueAt(_STR_VALUE_CREDITS, 3),
                    GetArrayListValueAt(_STR_VALUE_CREDITS, 4)
                };
            }
        }
        
        /// <summary>
        /// The first entry of the bonus guarantee list, read fresh on each access; iRespinGuarantee
        /// does the same for the respin list.
        /// </summary>
        public int iBonusGuarantee { get { return GetArrayListValueAt(_STR_VALUE_FS_GUARANTEE, 0); } }
        public int iRespinGuarantee { get { return GetArrayListValueAt(_STR_VALUE_RESPIN_GUARANTEE, 0); } }

		/// <summary>
		/// Positions lost on reels 1 to 4 of the grid, stored at index reel - 1. It is reset in
		/// SetRespinFeature and raised in GetSymbolExpansionLocations.
		/// </summary>
		private int[] 			_iLostPositionsByReel = new int[4];
		/// <summary>
		/// Per-respin working copies, made by Clone in SetRespinFeature, of the open-cell tables.
		/// Their IDs are cell numbers reel * 12 + position, and cells are removed as they are
		/// taken.
		/// </summary>
		private PhantomWeightTable _pwtOpenScreenPositionsForSymbolExpansions;
		private PhantomWeightTable _pwtOpenScreenPositionsForNotSymbolExpansions;

        /// <summary>
        /// Registers every key before the base class loads data. Reel keys end up as Main, Free,
        /// the five respin sizes, Progressive and then Respin, and CreateHydraReelProbs indexes
        /// ReelProbKeys by that order.
        /// </summary>
        public KronosUnleashedMathModel()
        {
            ReelProbKeys.Add(_STR_REEL_MAIN);
            ReelProbKeys.Add(_STR_REEL_FREE);
            foreach(string s in _STR_REEL_RESPIN_SIZES) ReelProbKeys.Add(s);
            ReelProbKeys.Add(_STR_REEL_PROGRESSIVE);
            ReelProbKeys.Add(_STR_REEL_RESPIN);

			WeightKeys.Add(_STR_WEIGHT_NUM_EXPANSIONS);
			WeightKeys.Add(_STR_WEIGHT_OPEN_POSITIONS_NON_EXPANSION);
			WeightKeys.Add(_STR_WEIGHT_OPEN_POSITIONS_EXPANSION);
			// Five Kronos-count tables, suffixed 0 to 4, one per base-5 digit of the layout code.
			for (int i = 0; i < 5; i++)
			{
				WeightKeys.Add(_STR_WEIGHT_NUM_KRONOS_TABLE + i);
			}
			// For each unassigned-Kronos count 0 to 48, registers the colour-upgrade, progressive
			// and screen-expansion tables, plus three per-spin reveal tables. That is 294 keys in
			// this loop and 304 weight keys in total.
			for (int i = 0; i < 49; i++)
			{
				WeightKeys.Add(_STR_WEIGHT_COLOR_UPGRADE_GKRONOS + i + _STR_WEIGHT_BET_SUFFIX);
				WeightKeys.Add(_STR_WEIGHT_NUM_PROGS + i + _STR_WEIGHT_BET_SUFFIX);
				WeightKeys.Add(_STR_WEIGHT_NUM_SCREEN_EXPANSIONS + i + _STR_WEIGHT_BET_SUFFIX);
				for (int j = 0; j < 3; j++)
				{
					WeightKeys.Add(_STR_WEIGHT_NON_BLANKS_PREFIX + i + _STR_WEIGHT_NON_BLANKS_SUFFIX + j);
				}
			}
			WeightKeys.Add(_STR_WEIGHT_PROGRESSIVE_ACTIVATED);
			WeightKeys.Add(_STR_WEIGHT_RESPIN_LAYOUT);
			
			ValueKeys.Add(_STR_VALUE_DISPLAY_WEIGHTS);
			ValueKeys.Add(_STR_VALUE_FS_GUARANTEE);
			ValueKeys.Add(_STR_VALUE_RESPIN_GUARANTEE);
			ValueKeys.Add(_STR_VALUE_PROGRESSIVE_LEVEL_1);
			ValueKeys.Add(_STR_VALUE_PROGRESSIVE_LEVEL_2);
			ValueKeys.Add(_STR_VALUE_PROGRESSIVE_LEVEL_3);
			ValueKeys.Add(_STR_VALUE_PROGRESSIVE_LEVEL_4);
			ValueKeys.Add(_STR_VALUE_PROGRESSIVE_LEVEL_5);
			ValueKeys.Add(_STR_VALUE_CREDITS);
			
			FreeSpinKeys.Add(_STR_NUM_FREE_SPINS);
			FreeSpinKeys.Add(_STR_NUM_FREE_SPINS);

            queue_CHEATReelsToNudgeForBonus = new Queue<int>();
			// The outer grid array already exists from its field initializer. Here each of the 5
			// reels gets 12 cells, the most rows a screen expansion can reach.
			for (int i = 0; i < 5; i++)
			{
				_iGameWindow[i] = new int[12];	
			}
			
			_iSequenceOfSymbolsToAdd = new List<int[][]>();
        }
        
        /// <summary>
        /// Fills eight reel sets: 0 Main and 1 Free from Loader, 2 to 6 built by
        /// GetRespinReelProbs, and 7 Progressive. Each set is also copied value by value into
        /// SavedReelProbs. The Respin key at list index 8 gets no set of its own; it is only the
        /// source that GetRespinReelProbs slices.
        /// </summary>
        protected override void CreateHydraReelProbs(List<string> ReelProbKeys)
        {
            int iNumReelSetsToDefaultCreate	= (_STR_REEL_RESPIN_SIZES.Length + 2);
            int iNumReelSetsTotal			= iNumReelSetsToDefaultCreate + 1;
            
            ReelProbs = new int[iNumReelSetsTotal][][];
            SavedReelProbs = new int[iNumReelSetsTotal][][];         

			int i = 0;
            // Reads keys by index, so ReelProbKeys must hold Main and Free at positions 0 and 1,
            // as the constructor adds them.
            for (;i < 2; i++)
            {
                string s = ReelProbKeys[i];

                ReelProbs[i] = Loader.GetReelProbs(s);
                SavedReelProbs[i] = new int[ReelProbs[i].Length][];
                
                if (!ReelWeights.ContainsKey(s)) ReelWeights.Add(s, Loader.GetWeightedReelInfo(s));
                
                for (int j = 0; j < ReelProbs[i].Length; j++)
                {
                    SavedReelProbs[i][j] = new int[ReelProbs[i][j].Length];

                    for (int k = 0; k < ReelProbs[i][j].Length; k++) 
                    {
                        SavedReelProbs[i][j][k] = ReelProbs[i][j][k];
                    }
                }
            }
            
            // Indices 2 to 6 map to strip counts 40 to 60 in steps of 5. The matching size key,
            // for example RespinEight at index 2, is used only to register its weighted reel info.
            for (;i < iNumReelSetsToDefaultCreate; i++)
            {
                string s = ReelProbKeys[i];

                switch(i)
                {
                    case 2: ReelProbs[i] = GetRespinReelProbs(40); break;
                    case 3: ReelProbs[i] = GetRespinReelProbs(45); break;
                    case 4: ReelProbs[i] = GetRespinReelProbs(50); break;
                    case 5: ReelProbs[i] = GetRespinReelProbs(55); break;
                    case 6: ReelProbs[i] = GetRespinReelProbs(60); break;
                }
                
                SavedReelProbs[i] = new int[ReelProbs[i].Length][];
                
                if (!ReelWeights.ContainsKey(s)) ReelWeights.Add(s, Loader.GetWeightedReelInfo(s));
                
                for (int j = 0; j < ReelProbs[i].Length; j++)
                {
                    SavedReelProbs[i][j] = new int[ReelProbs[i][j].Length];

                    for (int k = 0; k < ReelProbs[i][j].Length; k++) 
                    {
                        SavedReelProbs[i][j][k] = ReelProbs[i][j][k];
                    }
                }
            }

            // i is 7 after the loop, so the progressive strips fill the last slot. It is loaded by
            // constant name rather than from ReelProbKeys.
            ReelProbs[i] = Loader.GetReelProbs(_STR_REEL_PROGRESSIVE);
            SavedReelProbs[i] = new int[ReelProbs[i].Length][];
            
            if (!ReelWeights.ContainsKey(_STR_REEL_PROGRESSIVE)) ReelWeights.Add(_STR_REEL_PROGRESSIVE, Loader.GetWeightedReelInfo(_STR_REEL_PROGRESSIVE));
            
            for (int j = 0; j < ReelProbs[i].Length; j++)
            {
                SavedReelProbs[i][j] = new int[ReelProbs[i][j].Length];

                for (int k = 0; k < ReelProbs[i][j].Length; k++) 
                {
                    SavedReelProbs[i][j][k] = ReelProbs[i][j][k];
                }
            }
        }
        
        /// <summary>
        /// Assembles iNumberOfReels strips from the shared Respin strip list. It takes the first
        /// n/5 strips, then 4 * (n/5) strips starting at source index 12. For 40, that is source
        /// rows 0 to 7 followed by 12 to 43. The rows are the same array objects Loader returned,
        /// not copies. For 60, the source must hold at least 60 strips.
        /// </summary>
        private int[][] GetRespinReelProbs(int iNumberOfReels)
		{
			int iNumReelsPerSet = iNumberOfReels / 5;
			int[][] iAllRespinReelProbs = Loader.GetReelProbs(_STR_REEL_RESPIN);
			int[][] iNumberOfRespinReelProbs = new int[iNumberOfReels][];
			
			int i = 0;
            // i carries on into the second loop, so the second block is written right after the
            // first.
            for (;i < iNumReelsPerSet; i++)
			{
				iNumberOfRespinReelProbs[i] = iAllRespinReelProbs[i];
			}
			
			// The end bound is 12 plus four reels' worth of strips, so the output ends with
			// exactly iNumberOfReels entries.
			for (int iStopIndex = 12; iStopIndex < (iNumReelsPerSet*4)+12; iStopIndex++)
			{
				iNumberOfRespinReelProbs[i] = iAllRespinReelProbs[iStopIndex];
				i++;
			}
			
			return iNumberOfRespinReelProbs;
		}
		
		/// <summary>
		/// Multiplies the base count for the number of reels showing the bonus symbol by the
		/// boxed-symbol count. For example, a base value of 5 with 2 symbols gives 10, and 0
		/// symbols gives 0.
		/// </summary>
		public int GetNumberOfFreeSpins(int nReelsWithBonusSymbol, int nSymbolsInBoxes)
		{
			return GetNumberOfInitialFreeSpins(nReelsWithBonusSymbol) * nSymbolsInBoxes;
        }
        
        /// <summary>
        /// Returns reel indices in the order they should nudge, with a reel repeated once per
        /// nudge. Symbol.Reel must be 0 to 4. When two symbols share a reel, the later draw
        /// replaces the earlier one in iReelNudgesSet.
        /// </summary>
        public Queue<int> GetReelsToNudgeForBonus(List<KronosUnleashedBonusNudgeSymbol> list_BonusNudgeSymbols)
        {
            // The preset queue itself is returned, so whatever the caller dequeues is gone from
            // queue_CHEATReelsToNudgeForBonus too.
            if (bCHEATBonusNudging)
            {
                bCHEATBonusNudging = false;
                return queue_CHEATReelsToNudgeForBonus;
            }
            
            int[] iReelNudgesSet = new int[5];
            int iNumReelsToNudge = 0;
            
            foreach (KronosUnleashedBonusNudgeSymbol symbol in list_BonusNudgeSymbols)
            {
                // Symbols with no nudges available are skipped and leave their reel at 0. For the
                // rest, the count is drawn by IntRange(0, NumAvailableNudges + 1), and 0 is a
                // possible result.
                if (symbol.NumAvailableNudges > 0)
                {
                    iReelNudgesSet[symbol.Reel] = SDRandomSingleton.Instance.IntRange(0, symbol.NumAvailableNudges+1);
                    iNumReelsToNudge += iReelNudgesSet[symbol.Reel];
                }
            }
            
            List<int> listReelsToNudgeUnshuffled = new List<int>();
           
            // Expands the counts into a flat list. For example, reel 1 with 2 nudges and reel 3
            // with 1 gives [1, 1, 3] before the shuffle.
            for (int i = 0; i < 5; i++)
            {
                if (iReelNudgesSet[i] > 0)
                {
                    for (int j = 0; j < iReelNudgesSet[i]; j++)
                    {
                        listReelsToNudgeUnshuffled.Add(i);
                    }
                }
            }

            int[] reelArrayToNudgeUnshuffled = listReelsToNudgeUnshuffled.ToArray();
            // Shuffles the array in place, so the queue order is random while each reel keeps its
            // count. An empty list gives an empty queue.
            HydraUtil.Shuffle<int>(reelArrayToNudgeUnshuffled, true);
            
            return new Queue<int>(reelArrayToNudgeUnshuffled);
        }

		/// <summary>
		/// Respin occupancy grid of 5 reels by 12 positions. Reel 0 is filled with RESPIN_KRONOS at
		/// the start, and any cell marked RESPIN_KRONOS is treated as taken.
		/// </summary>
		private int[][] _iGameWindow = new int[5][];
		/// <summary>
		/// Starts at 3 for each respin and drops by one for each colour upgrade placed.
		/// </summary>
		private int mysteryIndex = 3;
		/// <summary>
		/// Visible rows, starting at 8. Each screen expansion adds one and marks the new bottom row
		/// taken on all five reels.
		/// </summary>
		private int currentScreenHeight = 8;
		/// <summary>
		/// Per-spin windows built by SetGameWindowSequence. The list instance is cleared and
		/// refilled on each respin, so anyone holding it sees the new contents.
		/// </summary>
		private 	List<int[][]>			_iSequenceOfSymbolsToAdd;
		private int spinCount;

		#region RESPIN SYMBOL CODES
		/// <summary>
		/// Cell codes stored in the grids. 0 means empty, and these values are also the IDs in the
		/// symbol-code weight table.
		/// </summary>
		private const int RESPIN_BLANK = 0;
		private const int RESPIN_KRONOS = 1;
		private const int RESPIN_COLORUP = 2;
		private const int RESPIN_SCRNEXP = 3;
		private const int RESPIN_PROG = 4;
		private const int RESPIN_SYMEXP = 5;
		#endregion

		#region RESPIN FEATURE CODE
		/// <summary>
		/// Rolls one respin outcome. In order, it resets state, picks symbol-expansion cells, draws
		/// the Kronos count per reel, splits that total into progressives, screen expansions,
		/// colour upgrades and plain Kronos, then places them and builds the per-spin reveal list.
		/// Each step narrows the open-cell tables the next step uses, so the order cannot change.
		/// </summary>
		public void SetRespinFeature ()
		{
			// These two fields must be back at their start values before placement, because screen
			// expansions and colour upgrades change them.
			mysteryIndex = 3;
			currentScreenHeight = 8;
			int spinCount = 0;
			
			SetGameWindowForRespin ();
			
			// The expansion count must be drawn before any placement, because the chosen cells and
			// their neighbours reduce the room on each reel.
			int iNumSymbolExpansions = GetWeightTable (_STR_WEIGHT_NUM_EXPANSIONS).GetWeightedRandomID ();
			// Removals below go to the Clone results held in these fields, not to the tables
			// GetWeightTable returns.
			_pwtOpenScreenPositionsForSymbolExpansions = GetWeightTable (_STR_WEIGHT_OPEN_POSITIONS_EXPANSION).Clone ();
			_pwtOpenScreenPositionsForNotSymbolExpansions = GetWeightTable (_STR_WEIGHT_OPEN_POSITIONS_NON_EXPANSION).Clone ();
			// Clears lost counts at indices 0 to 3, which belong to grid reels 1 to 4.
			for (int reel = 1; reel < 5; reel++)
			{
				_iLostPositionsByReel [reel - 1] = 0;
			}
			
			//Get Symbol Expansion Locations, Remove It and Its Neighbors from the Lit Screen Positions
			PhantomWeightTable pwtSymboLLocations = GetSymbolExpansionLocations (iNumSymbolExpansions);
			
			//Get Number of Kronos Placed on Each Reel
			int iRespinLayout = GetWeightTable (_STR_WEIGHT_RESPIN_LAYOUT).GetWeightedRandomID ();
			// Decodes the layout draw into four table suffixes, one for each of reels 1 to 4.
			List<int> iKronosWeightTables = GetKronosTablesToDrawFrom (iRespinLayout);
			List<int> iNumberKronosPerReel = new List<int> ();
			int iNumberKronosOnScreen = 0;
			for (int i = 0; i < 4; i++)
			{
				iNumberKronosPerReel.Add(GetWeightTable (_STR_WEIGHT_NUM_KRONOS_TABLE + iKronosWeightTables [i]).GetWeightedRandomID ());
				// Takes off the cells the expansions already claimed on that reel and floors the
				// result at 0. For example, drawing 3 with 1 lost gives 2, and drawing 1 with 2
				// lost gives 0.
				iNumberKronosPerReel [i] = iNumberKronosPerReel [i] > _iLostPositionsByReel [i] ? iNumberKronosPerReel [i] - _iLostPositionsByReel [i] : 0;
				iNumberKronosOnScreen += iNumberKronosPerReel [i];
			}
			//Update Remaining Open Positions
			for (int reel = 1; reel < 5; reel++)
			{
				// A reel given no Kronos loses all eight visible rows from the non-expansion open
				// table, so no plain symbol can land there.
				if (iNumberKronosPerReel [reel - 1] == 0)
				{
					for (int position = 0; position < 8; position ++)
					{
						_pwtOpenScreenPositionsForNotSymbolExpansions.RemoveWeight (reel * 12 + position);
					}
				}
			}

			// Each feature count is drawn from a table keyed by the Kronos still unassigned and is
			// then subtracted. For example, 10 Kronos with 2 progressives and 1 screen expansion
			// leaves 7 for the colour-upgrade table. Whatever remains after that becomes plain
			// Kronos.
			int iNumProgs = GetNumberOfProgressives (iNumberKronosOnScreen);
			iNumberKronosOnScreen -= iNumProgs;

			int iNumScreenExpansions = GetWeightTable (_STR_WEIGHT_NUM_SCREEN_EXPANSIONS + iNumberKronosOnScreen + _STR_WEIGHT_BET_SUFFIX).GetWeightedRandomID ();
			
			iNumberKronosOnScreen -= iNumScreenExpansions;
			
			int iNumColorUps = GetWeightTable (_STR_WEIGHT_COLOR_UPGRADE_GKRONOS + iNumberKronosOnScreen + _STR_WEIGHT_BET_SUFFIX).GetWeightedRandomID ();
			
			iNumberKronosOnScreen -= iNumColorUps;

			//Get Number of Each Specific Symbol To Add
			PhantomWeightTable pwtSymbolCodesToPlaceOnSceen = GetSymbolCodesToPlaceOnScreen (iNumSymbolExpansions, iNumProgs, iNumScreenExpansions, iNumColorUps, iNumberKronosOnScreen);
			
			//Add Respin Symbols to the Game Window
			SetGameWindowSequence (pwtSymbolCodesToPlaceOnSceen, pwtSymboLLocations, spinCount, iNumberKronosPerReel);
			
		}
		
		/// <summary>
		/// Two-stage draw: an activation table must return ID 1, and only then is the count read
		/// from the table for the given number of Kronos left. Otherwise the result is 0.
		/// </summary>
		private int GetNumberOfProgressives (int iNumKronosLeft)
		{
			bool bActivated = GetWeightTable (_STR_WEIGHT_PROGRESSIVE_ACTIVATED).GetWeightedRandomID () == 1; 
			return bActivated ? GetWeightTable (_STR_WEIGHT_NUM_PROGS + iNumKronosLeft + _STR_WEIGHT_BET_SUFFIX).GetWeightedRandomID () : 0;
		}
		
		/// <summary>
		/// Draws how many new symbols appear this spin, from the table keyed by symbols still
		/// hidden and the spin counter.
		/// </summary>
		private int GetNumberOfRespinNonBlanksThisSpin (int iNumSymbolsLeftToDisplay, int iSpinNumber)
		{
			return GetWeightTable (_STR_WEIGHT_NON_BLANKS_PREFIX + iNumSymbolsLeftToDisplay + _STR_WEIGHT_NON_BLANKS_SUFFIX + iSpinNumber).GetWeightedRandomID();
		}


		/// <summary>
		/// Picks numSymbolExpansions centre cells from the expansion open table and removes each
		/// one from both open tables. It also removes neighbours in the reel to the left, the same
		/// reel and the reel to the right from the expansion table only, counting every removal in
		/// _iLostPositionsByReel. It returns a table with weight 1 for each chosen cell.
		/// </summary>
		private PhantomWeightTable GetSymbolExpansionLocations (int numSymbolExpansions)
		{
			List<int> iSymbolExpansions = new List<int> ();
			for (int i = 0; i < numSymbolExpansions; i++)
			{
				//Add Position Chosen Randomly
				int iNumPositionChosen = _pwtOpenScreenPositionsForSymbolExpansions.GetWeightedRandomID ();
				iSymbolExpansions.Add (iNumPositionChosen);
				//Remove Taken Weight
				_pwtOpenScreenPositionsForSymbolExpansions.RemoveWeight (iNumPositionChosen);
				_pwtOpenScreenPositionsForNotSymbolExpansions.RemoveWeight (iNumPositionChosen);
				//Find the Positions of None Left and Above/Below
				int reel = iNumPositionChosen / 12;
				int position = iNumPositionChosen % 12;
				
				// The index is reel - 1, so chosen cells must lie on reels 1 to 4. Reel 0 is the
				// column SetGameWindowForRespin fills with Kronos.
				_iLostPositionsByReel [reel - 1]++;
				//Booleans Indicating Above and Below/Left and Right indicies are possible
				bool bCanTakeLeftReelValues = reel > 1;
				bool bCanTakeRightReelValues = reel < 4;
				bool bCanTakeUpperPositionValues = position > 0;
				bool bCanTakeLowerPositionValues = position < 7;
				
				// A neighbour is removed and counted only while it still has weight, so a cell
				// shared by two expansions is counted once.
				if (bCanTakeLeftReelValues)
				{
					
					if (_pwtOpenScreenPositionsForSymbolExpansions.GetWeightForUniqueID ((reel - 1) * 12 + position) > 0)
					{
						_pwtOpenScreenPositionsForSymbolExpansions.RemoveWeight ((reel - 1) * 12 + position);
						_iLostPositionsByReel [reel - 1 - 1] += 1;
					}
					if (bCanTakeUpperPositionValues && _pwtOpenScreenPositionsForSymbolExpansions.GetWeightForUniqueID ((reel - 1) * 12 + position - 1) > 0)
					{
						_pwtOpenScreenPositionsForSymbolExpansions.RemoveWeight ((reel - 1) * 12 + position - 1);
						_iLostPositionsByReel [reel - 1 - 1] += 1;
					}
					if (bCanTakeLowerPositionValues && _pwtOpenScreenPositionsForSymbolExpansions.GetWeightForUniqueID ((reel - 1) * 12 + position + 1) > 0)
					{
						_pwtOpenScreenPositionsForSymbolExpansions.RemoveWeight ((reel - 1) * 12 + position + 1);
						_iLostPositionsByReel [reel - 1 - 1] += 1;
					}
				}
				// Neighbours above and below on the chosen reel are charged to that reel's own
				// lost count.
				if (bCanTakeUpperPositionValues && _pwtOpenScreenPositionsForSymbolExpansions.GetWeightForUniqueID (reel *12 + position - 1) > 0)
				{
					_pwtOpenScreenPositionsForSymbolExpansions.RemoveWeight (reel * 12 + position - 1);
					_iLostPositionsByReel [reel - 1] += 1;
				}
				if (bCanTakeLowerPositionValues && _pwtOpenScreenPositionsForSymbolExpansions.GetWeightForUniqueID (reel * 12 +  position + 1) > 0)
				{
					_pwtOpenScreenPositionsForSymbolExpansions.RemoveWeight (reel * 12 + position + 1);
					_iLostPositionsByReel [reel - 1] += 1;
				}
				
				// Neighbours on the reel to the right are charged to index reel, which is that
				// reel's lost-count slot.
				if (bCanTakeRightReelValues)
				{
					if (_pwtOpenScreenPositionsForSymbolExpansions.GetWeightForUniqueID ((reel + 1) * 12 + position) > 0)
					{
						_pwtOpenScreenPositionsForSymbolExpansions.RemoveWeight ((reel + 1) * 12 + position);
						_iLostPositionsByReel [reel + 1 - 1] += 1;
					}
					if (bCanTakeUpperPositionValues && _pwtOpenScreenPositionsForSymbolExpansions.GetWeightForUniqueID ((reel + 1) * 12 + position - 1) > 0)
					{
						_pwtOpenScreenPositionsForSymbolExpansions.RemoveWeight ((reel + 1) * 12 + position - 1);
						_iLostPositionsByReel [reel + 1 - 1] += 1;
					}
					if (bCanTakeLowerPositionValues && _pwtOpenScreenPositionsForSymbolExpansions.GetWeightForUniqueID ((reel + 1) * 12 + position + 1) > 0)
					{
						_pwtOpenScreenPositionsForSymbolExpansions.RemoveWeight ((reel + 1) * 12 + position + 1);
						_iLostPositionsByReel [reel + 1 - 1] += 1;
					}
				}
			}
			
			
			// All chosen cells get equal weight, so SetGameWindowSequence takes them in random
			// order.
			PhantomWeightTable pwtToReturn = new PhantomWeightTable ();
			foreach (int i in iSymbolExpansions)
			{
				pwtToReturn.AddWeightPair (i, 1);
			}
			
			return pwtToReturn;
		}

		/// <summary>
		/// Resets the occupancy grid across all 12 rows. Reel 0 is fully taken and the rest are
		/// empty.
		/// </summary>
		private void SetGameWindowForRespin ()
		{
			for (int reel = 0; reel < _iGameWindow.Length; reel++)
			{
				for (int position = 0; position < _iGameWindow [reel].Length; position++)
				{
					if (reel == 0)
						_iGameWindow [reel] [position] = RESPIN_KRONOS;
					else
						_iGameWindow [reel] [position] = RESPIN_BLANK;
				}
			}
		}
		
		/// <summary>
		/// A fresh 5 x 12 grid of blanks, used both for the final layout and for each spin window.
		/// </summary>
		private int[][] GetNewGameWindow ()
		{
			int[][] iWindow = new int[5][];
			
			for (int i = 0; i < iWindow.Length; i++)
			{
				iWindow [i] = new int[12];
				for (int j = 0; j < iWindow [i].Length; j++)
				{
					iWindow [i] [j] = RESPIN_BLANK;
				}
			}
			
			return iWindow;
		}
		
		/// <summary>
		/// Reads a layout value as four base-5 digits, most significant first. For example, 87
		/// gives 0 (87 / 125), 3 (87 / 25), 2 (12 / 5) and 2. Inputs from 0 to 624 keep every digit
		/// within the 0 to 4 table suffixes.
		/// </summary>
		private List<int> GetKronosTablesToDrawFrom (int iLayoutValue)
		{
			List<int> iKronosWeightTables = new List<int> ();
			int iWeightTable1 = iLayoutValue / 125;
			iKronosWeightTables.Add (iWeightTable1);
			iLayoutValue -= 125 * iWeightTable1;
			int iWeightTable2 = iLayoutValue / 25;
			iKronosWeightTables.Add (iWeightTable2);
			iLayoutValue -= 25 * iWeightTable2;
			int iWeightTable3 = iLayoutValue / 5;
			iKronosWeightTables.Add (iWeightTable3);
			iLayoutValue -= 5 * iWeightTable3;
			int iWeightTable4 = iLayoutValue;
			iKronosWeightTables.Add (iWeightTable4);
			return iKronosWeightTables;
		}
		
		/// <summary>
		/// Puts one entry per symbol to place into a table keyed by respin code. Each entry is
		/// weighted by that kind's display weight, which controls the order in which kinds are
		/// placed.
		/// </summary>
		private PhantomWeightTable GetSymbolCodesToPlaceOnScreen (int numberSymbolExpansions, int numberProgressives, int numberScreenExpansions, int numberColorUpgrades, int numberNonBlanksLeft)
		{
			PhantomWeightTable pwtSymbols = new PhantomWeightTable ();
			//Add Symbol Expansions
			for (int i = 0; i < numberSymbolExpansions; i++)
			{
				pwtSymbols.AddWeightPair (RESPIN_SYMEXP, GetArrayListValueAt (_STR_VALUE_DISPLAY_WEIGHTS, 4));
			}
			//Add Progs
			for (int i = 0; i < numberProgressives; i++)
			{
				pwtSymbols.AddWeightPair (RESPIN_PROG, GetArrayListValueAt (_STR_VALUE_DISPLAY_WEIGHTS, 3));
			}
			//Add Screen Expansions
			for (int i = 0; i < numberScreenExpansions; i++)
			{
				pwtSymbols.AddWeightPair (RESPIN_SCRNEXP, GetArrayListValueAt (_STR_VALUE_DISPLAY_WEIGHTS, 2));
			}
			//Add Color Upgrades
			for (int i = 0; i < numberColorUpgrades; i++)
			{
				pwtSymbols.AddWeightPair (RESPIN_COLORUP, GetArrayListValueAt (_STR_VALUE_DISPLAY_WEIGHTS, 1));
			}
			//Add Kronos Left
			for (int i = 0; i < numberNonBlanksLeft; i++)
			{
				pwtSymbols.AddWeightPair (RESPIN_KRONOS, GetArrayListValueAt (_STR_VALUE_DISPLAY_WEIGHTS, 0));
			}
			return pwtSymbols;
		}
		

		/// <summary>
		/// Turns the symbol pool into a final grid, then splits it into per-spin windows.
		/// _iGameWindow tracks taken cells, while iFinalGameWindow keeps only the code shown at
		/// each placed cell.
		/// </summary>
		private void SetGameWindowSequence (PhantomWeightTable symbolCodesToPlaceOnScreen, PhantomWeightTable symbolExpansionLocations, int numberKronosAdded, List<int> numberOfNonBlanksByReel)
		{
			int[][] iFinalGameWindow = GetNewGameWindow ();
			int iNextSymbolCode;
			int iNumSymbolsLeftToDisplay = symbolCodesToPlaceOnScreen.GetNumberOfItems ();
			_iSequenceOfSymbolsToAdd.Clear ();
			// Each pass draws one code and removes its weight. The loop ends once the pool's total
			// weight reaches zero.
			while (symbolCodesToPlaceOnScreen.GetTotalWeight () > 0)
			{
				iNextSymbolCode = symbolCodesToPlaceOnScreen.GetWeightedRandomID ();
				symbolCodesToPlaceOnScreen.RemoveWeight (iNextSymbolCode);
				//If it a Symbol Expansion
				if (iNextSymbolCode == RESPIN_SYMEXP)
				{
					numberKronosAdded++;
					//Select Where the Symbol Will Expand From
					int iSymbolToExpandTo = symbolExpansionLocations.GetWeightedRandomID ();
					symbolExpansionLocations.RemoveWeight (iSymbolToExpandTo);
					int reel = iSymbolToExpandTo / 12;
					int position = iSymbolToExpandTo % 12;
					// The centre is marked taken before its eight neighbours are checked.
					_iGameWindow [reel] [position] = RESPIN_KRONOS;
					iFinalGameWindow [reel] [position] = RESPIN_SYMEXP;
					
					//Neighbors
					bool bCanTakeLeftReelValues = reel > 1;
					bool bCanTakeRightReelValues = reel < 4;
					bool bCanTakeUpperPositionValues = position > 0;
					bool bCanTakeLowerPositionValues = position < 7;
					// Each of the eight surrounding cells is marked taken in the occupancy grid
					// and removed from the plain-symbol table. Cells already taken are skipped.
					if (bCanTakeLeftReelValues && _iGameWindow [reel - 1] [position] != RESPIN_KRONOS)
					{
						numberKronosAdded++;
						_iGameWindow [reel - 1] [position] = RESPIN_KRONOS;
						_pwtOpenScreenPositionsForNotSymbolExpansions.RemoveWeight ((reel - 1) * 12 + position);
					}
					if (bCanTakeLeftReelValues && bCanTakeUpperPositionValues && _iGameWindow [reel - 1] [position - 1] != RESPIN_KRONOS)
					{
						numberKronosAdded++;
						_iGameWindow [reel - 1] [position - 1] = RESPIN_KRONOS;
						_pwtOpenScreenPositionsForNotSymbolExpansions.RemoveWeight ((reel - 1) * 12 + position - 1);
					}
					
					if (bCanTakeUpperPositionValues && _iGameWindow [reel] [position - 1] != RESPIN_KRONOS)
					{
						numberKronosAdded++;
						_iGameWindow [reel] [position - 1] = RESPIN_KRONOS;
						_pwtOpenScreenPositionsForNotSymbolExpansions.RemoveWeight ((reel) * 12 + position - 1);
					}
					
					if (bCanTakeUpperPositionValues && bCanTakeRightReelValues && _iGameWindow [reel + 1] [position - 1] != RESPIN_KRONOS)
					{
						numberKronosAdded++;
						_iGameWindow [reel + 1] [position - 1] = RESPIN_KRONOS;
						_pwtOpenScreenPositionsForNotSymbolExpansions.RemoveWeight ((reel + 1) * 12 + position - 1);
					}
					
					if (bCanTakeRightReelValues && _iGameWindow [reel + 1] [position] != RESPIN_KRONOS)
					{
						numberKronosAdded++;
						_iGameWindow [reel + 1] [position] = RESPIN_KRONOS;
						_pwtOpenScreenPositionsForNotSymbolExpansions.RemoveWeight ((reel + 1) * 12 + position);
					}
					
					if (bCanTakeRightReelValues && bCanTakeLowerPositionValues && _iGameWindow [reel + 1] [position + 1] != RESPIN_KRONOS)
					{
						numberKronosAdded++;
						_iGameWindow [reel + 1] [position + 1] = RESPIN_KRONOS;
						_pwtOpenScreenPositionsForNotSymbolExpansions.RemoveWeight ((reel + 1) * 12 + position + 1);
					}
					
					if (bCanTakeLowerPositionValues && _iGameWindow [reel] [position + 1] != RESPIN_KRONOS)
					{
						numberKronosAdded++;
						_iGameWindow [reel] [position + 1] = RESPIN_KRONOS;
						_pwtOpenScreenPositionsForNotSymbolExpansions.RemoveWeight ((reel) * 12 + position + 1);
					}
					
					if (bCanTakeLowerPositionValues && bCanTakeLeftReelValues && _iGameWindow [reel - 1] [position + 1] != RESPIN_KRONOS)
					{
						numberKronosAdded++;
						_iGameWindow [reel - 1] [position + 1] = RESPIN_KRONOS;
						_pwtOpenScreenPositionsForNotSymbolExpansions.RemoveWeight ((reel - 1) * 12 + position + 1);
					}
					
				}
				else
				{
					//Get a Position
					int iPositionAtWhichToAddSymbol = _pwtOpenScreenPositionsForNotSymbolExpansions.GetWeightedRandomID ();
					// Plain symbols take a random open cell that is not reserved by an expansion
					// and remove it so no later symbol reuses it.
					_pwtOpenScreenPositionsForNotSymbolExpansions.RemoveWeight (iPositionAtWhichToAddSymbol);
					int reel = iPositionAtWhichToAddSymbol / 12;
					int position = iPositionAtWhichToAddSymbol % 12;
					//-1 to Number of Non Blanks of that Reel
					numberOfNonBlanksByReel [reel - 1]--;
					// Once a reel has received all the Kronos drawn for it, its eight visible rows
					// are closed to further plain symbols.
					if (numberOfNonBlanksByReel [reel - 1] == 0)
					{
						for (int i = 0; i < 8; i++)
						{
							_pwtOpenScreenPositionsForNotSymbolExpansions.RemoveWeight (reel * 12 + i);
						}
					}
					else if (numberOfNonBlanksByReel [reel - 1] < 0)
					{
						PhantomLog.Debug ("numberOfNonBlanksByReel decremented below 0");
					}
					
					if (iNextSymbolCode == RESPIN_PROG)
					{
						_iGameWindow [reel] [position] = RESPIN_KRONOS;
						iFinalGameWindow [reel] [position] = RESPIN_PROG;
						numberKronosAdded++;
					}
					else if (iNextSymbolCode == RESPIN_SCRNEXP)
					{
						// The row index after the increment is the new bottom row. The first
						// expansion fills row 8, the ninth row, on all five reels.
						currentScreenHeight++;
						_iGameWindow [reel] [position] = RESPIN_KRONOS;
						iFinalGameWindow [reel] [position] = RESPIN_SCRNEXP;
						for (int i = 0; i < 5; i++)
						{
							_iGameWindow [i] [currentScreenHeight - 1] = RESPIN_KRONOS;
							numberKronosAdded++;
						}
					}
					else if (iNextSymbolCode == RESPIN_COLORUP)
					{
						// Each colour upgrade lowers mysteryIndex by one from its start value of
						// 3.
						mysteryIndex--;
						_iGameWindow [reel] [position] = RESPIN_KRONOS;
						iFinalGameWindow [reel] [position] = RESPIN_COLORUP;
						numberKronosAdded++;
					}
					else if (iNextSymbolCode == RESPIN_KRONOS)
					{
						_iGameWindow [reel] [position] = RESPIN_KRONOS;
						iFinalGameWindow [reel] [position] = RESPIN_KRONOS;
						numberKronosAdded++;
					}
					else
					{
						PhantomLog.Debug ("Bad symbol code returned from symbolCodesToPlaceOnScreen");
					}
				}
			}
			
			//Find How Many Symbols Should Appear Each Spin, and Create Each Spin's Intermediate Game Window
			int iNumSymbolsToAdd;
			// Non-blank cells of the final grid are revealed in a random order.
			List<int[]> randomizedSymbolLocations = GetRandomizedRespinSymbolLocations (iFinalGameWindow);
			// The reveal tables are keyed by spins left from 2 down to 0, so counting starts at 2.
			spinCount = 3;
			spinCount--;
			
			// Adds one window per pass, including empty windows when the draw is 0. The loop stops
			// only when every placed cell has been revealed.
			while (randomizedSymbolLocations.Count > 0)
			{
				iNumSymbolsToAdd = GetNumberOfRespinNonBlanksThisSpin (iNumSymbolsLeftToDisplay, spinCount);
				iNumSymbolsLeftToDisplay -= iNumSymbolsToAdd;
				// The spin counter drops only on a spin that reveals nothing. For example, with 2
				// spins left, revealing 2 keeps it at 2, while revealing 0 moves it to 1.
				spinCount -= iNumSymbolsToAdd > 0 ? 0 : 1;
				int[][] iCurrentGameWindow = GetNewGameWindow ();
				int reel, position;
				// Takes the next cells from the front of the shuffled list and copies their final
				// codes into this spin's window.
				for (int i = 0; i < iNumSymbolsToAdd; i++)
				{
					reel = randomizedSymbolLocations [0] [0];
					position = randomizedSymbolLocations [0] [1];
					iCurrentGameWindow [reel] [position] = iFinalGameWindow [reel] [position];
					randomizedSymbolLocations.RemoveAt (0);
				}
				_iSequenceOfSymbolsToAdd.Add (iCurrentGameWindow);
			}
		}
		
		//Convert Final GameWindow to Random 2-D Pairs of Reel/Position
		private List<int[]> GetRandomizedRespinSymbolLocations (int[][] iFinalGameWindow)
		{
			// Collects the reel and position of each non-blank cell in the final grid, then
			// shuffles the pairs in place.
			List<int[]> randomGameWindow = new List<int[]> ();
			for (int reel = 0; reel < iFinalGameWindow.Length; reel++)
			{
				for (int position = 0; position < iFinalGameWindow [reel].Length; position++)
				{
					if (iFinalGameWindow [reel] [position] != RESPIN_BLANK)
					{
						randomGameWindow.Add (new int[]{reel, position});	
					}
				}
			}
			HydraUtil.Shuffle<int[]> (randomGameWindow, true);
			return randomGameWindow;
		}
		
		/// <summary>
		/// Each entry is one spin's 5 x 12 window, blank except for the cells revealed on that
		/// spin.
		/// </summary>
		public List<int[][]> iRespinSequence { get { return _iSequenceOfSymbolsToAdd; } }	
		#endregion
		
		
		#region PART 2 Support
		/// <summary>
		/// Raises every stop equal to iSymbolToChangeTo - 1 to iSymbolToChangeTo. For example, a
		/// target of 12 turns 11s into 12s. Only ReelProbs changes, and SavedReelProbs keeps the
		/// loaded values.
		/// </summary>
		public void ChangeKronosSymbolsOnReels (int iCurrentReelSetID, int iSymbolToChangeTo)
		{
			// Runs from the given reel set up to set 6, so the main, free and respin sets can
			// change but the progressive set at index 7 is never touched.
			for (int i = iCurrentReelSetID; i < 7; i++)
			{
				for (int j = 0; j < ReelProbs[i].Length; j++)
				{
					for (int k = 0; k < ReelProbs[i][j].Length; k++)
					{
						// Each stop is compared once and written at most once per call, so one
						// call raises a symbol by exactly one step.
						if (ReelProbs [i] [j] [k] == iSymbolToChangeTo-1)
						{
							ChangeSymbolOnReelAtStop (i, j, k, iSymbolToChangeTo);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Writes a single stop of one reel in the given set, skipping the write when that reel's
		/// array is null.
		/// </summary>
		private void ChangeSymbolOnReelAtStop (int iReelSetId, int iReel, int stop, int indexTo)
		{
			if (ReelProbs [iReelSetId] [iReel] != null)
			{
				ReelProbs [iReelSetId] [iReel] [stop] = indexTo; 
			}
		}
		#endregion
	}
}
