/*
 * Math model that registers named keys in its constructor for reel probabilities, weight tables
 * and free spin awards, then uses those weight tables at spin time. GetNextReelStop draws a
 * weighted index per reel and turns it into a wrapped reel stop. SetMysteryReplacementSymbols
 * draws one clump symbol per spin and stores it in iClumpChoice before delegating to the base.
 * GetMysteryReplacementSymbol then returns that stored choice for clump index -1. A second class
 * holds the game's integer constants for bonus IDs, symbols, reel sets, coordinate slots and
 * effect layers.
 */
using CommonUtils;
using UnityEngine.Assertions;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WinningHearts
{
    public class WinningHeartsMathModel : HydraPhantomMathModel
    {
        // constants

        const string STR_CONST_MAIN = "Main";
        const string STR_CONST_FREE = "Free";

        /// <summary>
        /// Weight-table keys for the clump symbol draw. The base game and free spins each have
        /// their own table.
        /// </summary>
        const string STR_CONST_BASE_CLUMP = "MainClumpChoice";
        const string STR_CONST_FS_CLUMP = "FSClumpChoice";


        // data
        private string[] strMainWeightedReels   = { "MainWeightedReel1", "MainWeightedReel2", "MainWeightedReel3",
														"MainWeightedReel4", "MainWeightedReel5" };
        /// <summary>
        /// One key per reel, looked up by reel index in GetNextReelStop. A reel index past the
        /// fifth entry would throw.
        /// </summary>
        private string[] strFreeWeightedReels   = { "FreeWeightedReel1", "FreeWeightedReel2", "FreeWeightedReel3",
														"FreeWeightedReel4", "FreeWeightedReel5" };

        /// <summary>
        /// Keys for the free spin count of an initial trigger and of a retrigger.
        /// </summary>
        const string STR_CONST_FS_AWARDED = "FreeSpinsAwarded";
        const string STR_CONST_RETRIGGER_FS_AWARDED = "RetriggerFreeSpins";

        // won't use second clump for now; need to store chosen ID for clump replacement
        private int iClumpChoice = -1;

        /// <summary>
        /// Main is added before Free, which matches GetNextReelStop treating set 0 as main. The
        /// per-reel weight keys are appended after the two clump keys.
        /// </summary>
        public WinningHeartsMathModel()
        {
            // init reel probs
            ReelProbKeys.Add(STR_CONST_MAIN);
            ReelProbKeys.Add(STR_CONST_FREE);

			WeightKeys.Add (STR_CONST_BASE_CLUMP);
			WeightKeys.Add (STR_CONST_FS_CLUMP);

            InitReelStopWeights(strMainWeightedReels);
            InitReelStopWeights(strFreeWeightedReels);

            FreeSpinKeys.Add(STR_CONST_FS_AWARDED);
            FreeSpinKeys.Add(STR_CONST_RETRIGGER_FS_AWARDED);
        }

        /// <summary>
        /// Set 0 draws from the main per-reel table, and any other set draws from the free table.
        /// The weighted index is then shifted back two positions and wrapped into 0..iNumSymbols-1.
        /// </summary>
        public override int GetNextReelStop(int iSetID, int iReel)
        {
            int iNumSymbols = ReelProbs[iSetID][iReel].Length;

            int iProbStopIndex;
            if (iSetID == 0) {
                iProbStopIndex = GetWeightTable(strMainWeightedReels[iReel]).GetWeightedRandomID ();
            } else {
                iProbStopIndex = GetWeightTable(strFreeWeightedReels[iReel]).GetWeightedRandomID ();
            }

            int PHY_OFFSET = 2;
            // Adding iNumSymbols before the modulo keeps small indices from going negative. For
            // example, with 20 symbols: index 1 gives (1-2+20)%20 = 19, index 0 gives 18, and
            // index 5 gives 3.
            return (((iProbStopIndex - PHY_OFFSET) + iNumSymbols) % iNumSymbols);
        }
		
		/// <summary>
		/// Draws one clump ID from the base or free-spin table, so each call replaces the previous
		/// choice.
		/// </summary>
		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			int iWeightedRandomID;
			if (!bDoingFreeSpins) {
				iWeightedRandomID = GetWeightTable (STR_CONST_BASE_CLUMP).GetWeightedRandomID ();
			} else {
				iWeightedRandomID = GetWeightTable (STR_CONST_FS_CLUMP).GetWeightedRandomID ();
			}
			
			// Stored before the base call, so any clump-index -1 lookup during or after it sees
			// this spin's draw.
			iClumpChoice = iWeightedRandomID;
			
			return base.SetMysteryReplacementSymbols (bDoingFreeSpins);
		}
		
		/// <summary>
		/// Clump index -1 (SYMBOL_CLUMP) returns the stored choice and ignores set and reel. Before
		/// the first draw this returns -1. Any other index goes to the base.
		/// </summary>
		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iSetID, int iReelID)
		{
			if (iClumpIndex == -1)
			{
				return iClumpChoice;	// just one for WH
			}
			else
			{
				return base.GetMysteryReplacementSymbol(iClumpIndex, iSetID, iReelID);
			}
		}
		
		/// <summary>
		/// Registers every reel's weight key, in array order, after any keys already added.
		/// </summary>
		private void InitReelStopWeights(string[] strKeys)
		{
			foreach (string strKey in strKeys)
			{
				WeightKeys.Add (strKey);
			}
		}
	}

	/// <summary>
	/// Shared integer constants. Each group is a set of indices or IDs, and the *_COUNT values are
	/// sizes.
	/// </summary>
	public class WinningHeartsSlotEnums
	{
        /// <summary>
        /// Bonus IDs 0 through 6.
        /// </summary>
        public const int BONUS_ID_BIGWIN = 0;
        public const int BONUS_ID_HUGEWIN = 1;
        public const int BONUS_ID_FOAK = 2;
        public const int BONUS_ID_FREESPINS = 3;
        public const int BONUS_ID_RETRIGGER = 4;
        public const int BONUS_ID_TRANS = 5;
        public const int BONUS_ID_TALLY = 6;

		
		
		
        // sizes of game stuff
        public const int NUM_REELS = 5;
        /// <summary>
        /// Grid size: five reels by four rows.
        /// </summary>
        public const int NUM_ROWS = 4;
		
        /// <summary>
        /// Reel set IDs. GetNextReelStop treats 0 as main and anything else as free.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_COUNT = 1;

		// FOR CLUMP CHOICE
        public const int SYMBOL_CLUMP = -1;
		
        // symbols
        public const int SYMBOL_WILD = 0;
        public const int SYMBOL_WILD_2X = 1;
        public const int SYMBOL_WILD_5X = 2;
        public const int SYMBOL_A = 3;
        public const int SYMBOL_B = 4;
        public const int SYMBOL_C = 5;
        public const int SYMBOL_D = 6;
        public const int SYMBOL_E = 7;
        public const int SYMBOL_F = 8;
        public const int SYMBOL_G = 9;
        public const int SYMBOL_H = 10;
        public const int SYMBOL_I = 11;
        public const int SYMBOL_BONUS = 12;

        /// <summary>
        /// Symbol IDs run 0 through 12, so the count is one past the last ID.
        /// </summary>
        public const int SYMBOL_COUNT = 13;

        /// <summary>
        /// Coordinate slot indices 0 through 8. The reels are listed from Reel5 down to Reel1, and
        /// COORDS_COUNT is the number of slots.
        /// </summary>
        public const int COORDS_GameWindow = 0;
        public const int COORDS_ReelFrameClipRect = 1;
        public const int COORDS_Reel5 = 2;
        public const int COORDS_Reel4 = 3;
        public const int COORDS_Reel3 = 4;
        public const int COORDS_Reel2 = 5;
        public const int COORDS_Reel1 = 6;
        public const int COORDS_SampleSymbol = 7;
        public const int COORDS_TallyFontRect = 8;
        public const int COORDS_COUNT = 9;

		// 1. Sym A: SymAFlareEFX
		public const int LAYERS_SYM_A_ATTACH_SymAFlareEFX = 1;

		// 2. Sym BonusLanding: BonusLandingEFX
		public const int LAYERS_SYM_BonusLanding_ATTACH_BonusLandingEFX = 1;

		// 3. Sym BonusTrigger: BonusTriggerEFX
		public const int LAYERS_SYM_BonusTrigger_ATTACH_BonusTriggerEFX = 8;

		// 4. Sym F: RoyalSparksEFX
		public const int LAYERS_SYM_F_ATTACH_RoyalSparksEFX = 2;

		// 5. Sym G: RoyalSparksEFX
		public const int LAYERS_SYM_G_ATTACH_RoyalSparksEFX = 2;

		// 6. Sym H: RoyalSparksEFX
		public const int LAYERS_SYM_H_ATTACH_RoyalSparksEFX = 2;

		// 7. Sym I: RoyalSparksEFX
		public const int LAYERS_SYM_I_ATTACH_RoyalSparksEFX = 2;

		// 8. Sym J: RoyalSparksEFX
		public const int LAYERS_SYM_J_ATTACH_RoyalSparksEFX = 2;

		// 9. Win BigWin: BigHeartEFX
		public const int LAYERS_Win_BigWin_ATTACH_BigHeartEFX = 2;

		// 10. Win BigWin: BigHeartEFX2
		public const int LAYERS_Win_BigWin_ATTACH_BigHeartEFX2 = 3;

		// 11. Win BigWin: FiveOfAKindEFX
		public const int LAYERS_Win_BigWin_ATTACH_FiveOfAKindEFX = 8;

		// 12. Win BigWin: FiveOfAKindEFX2
		public const int LAYERS_Win_BigWin_ATTACH_FiveOfAKindEFX2 = 9;

		// 13. Win BigWin: BigEndingEFX
		public const int LAYERS_Win_BigWin_ATTACH_BigEndingEFX = 11;

		// 14. Win FiveOfAKind: FiveOfAKindEFX
		public const int LAYERS_Win_FiveOfAKind_ATTACH_FiveOfAKindEFX = 15;

		// 15. Win FiveOfAKind: FiveOfAKindEFX2
		public const int LAYERS_Win_FiveOfAKind_ATTACH_FiveOfAKindEFX2 = 16;

		// 16. Win HugeWin: HugeWinEFX
		public const int LAYERS_Win_HugeWin_ATTACH_HugeWinEFX = 10;

		// 17. FG 2x: MultiplierSymEFX
		public const int LAYERS_SYM_FG2x_ATTACH_MultiplierSymEFX = 3;

		// 18. FG 5x: MultiplierSymEFX
		public const int LAYERS_SYM_FG5x_ATTACH_MultiplierSymEFX = 3;

		// 19. FG LastFreeGame: LastFreeGameEFX
		public const int LAYERS_FG_LastFreeGame_ATTACH_LastFreeGameEFX = 3;

		// 20. FG PlusAdditional: FG_Number1
		public const int LAYERS_FG_PlusAdditional_ATTACH_FG_Number1 = 4;

		// 21. FG PlusAdditional: FG_Number2
		public const int LAYERS_FG_PlusAdditional_ATTACH_FG_Number2 = 5;

		// 22. FG TransOut: FGShowerEFX
		public const int LAYERS_FG_TransOut_ATTACH_FGShowerEFX = 6;

		// 23. FG TransOut: FGTransOutEFX
		public const int LAYERS_FG_TransOut_ATTACH_FGTransOutEFX = 7;

		// 24. Win HugeWin: FGTransOutEFX
		public const int LAYERS_Win_HugeWin_ATTACH_FGTransOutEFX = 3;

		// 25. FG TallyOut: TallyFont
		public const int LAYERS_FG_TallyOut_ATTACH_TallyFont = 2;

		// 26. FG TallyIn: TallyFont
		public const int LAYERS_FG_TallyIn_ATTACH_TallyFont = 3;

		// 27. FG TransIn: FG_NumberFG
		public const int LAYERS_FG_TransIn_ATTACH_FG_NumberFG = 17;

		// 28. FG TransIn: FGShowerEFX
		public const int LAYERS_FG_TransIn_ATTACH_FGShowerEFX = 18;
	}
}
