/*
 * Loads the art, sound and coordinate assets for this slot, sets up its game controller, and
 * supplies the math model that shapes its free spin and upgrade reels. The asset map fills its
 * public fields in one fixed pass: the coord and math loaders first, then textures, symbol tile
 * maps, AE compositions, fonts and sounds. The math model registers its reel-set, weight and value
 * keys in its constructor. SetupFreespinVariables must run before free spins, because
 * GetNextReelStop takes one entry from the forced-spin schedule it builds on each free spin.
 * GetUpgradedReelSetInfoForSpin builds new reels with clumps of Zeus-added symbols inserted and
 * picks stops so that reel 0 shows a run of Zeus symbols.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.JackpotHD.Zeus1000HD
{
    /// <summary>
    /// This class holds the asset map that <see cref="Zeus1000HDSlotGame"/> uses to access all of the assets.
    /// </summary>
    public class Zeus1000HDAssetMap : AssetMap
    {
        // Coords used in this game
        private const string _DOC_COORDS = "Z1000_HD_CoordFile";

        // standard framerate for animations
        private const float _STANDARD_FRAMERATE = 16.0f;

        public CoordLoader coordLoader;
        public MathLoader mathLoader;

        // ae comps //////////////////
        public AnimatingTileMap[] pAnimTilemap_MainNormal;
        public AnimatingTileMap[] pAnimTilemap_FreeNormal;

        public AnimatingAEComposition aeComp_reelFrame;

        public AnimatingAEComposition aeComp_reelPlateMain;
        public AnimatingAEComposition aeComp_reelPlateFree;
        public AnimatingAEComposition aeComp_reelPlateSuperZeusTrans;

        public AnimatingAEComposition aeComp_reelOverlay;

        public AnimatingAEComposition aeComp_SuperZeusMain;
        public AnimatingAEComposition aeComp_SuperZeusColossal;
        public AnimatingAEComposition aeComp_SuperZeusLightningColossal;

        public AnimatingAEComposition aeComp_SuperZuesBigHead;
        public AnimatingAEComposition aeComp_SuperZuesBigHeadBack;

        public AnimatingAEComposition aeComp_SuperZuesReelOverlay;

        public AnimatingAEComposition aeComp_SuperZuesSymMain;
        public AnimatingAEComposition aeComp_SuperZuesSymCol;

        /// <summary>
        /// Two alternate lightning compositions for the main reels, at indices 0 and 1.
        /// </summary>
        public AnimatingAEComposition[] aeComp_SuperZeusLightningMain;

        /// <summary>
        /// Three looping glow levels: index 0 low, 1 mid, 2 high.
        /// </summary>
        public AnimatingAEComposition[] aeComp_SuperZuesTallyGlow;

        public AnimatingAEComposition aeComp_FistHitMain;
        public AnimatingAEComposition aeComp_FistHitColossal;
        public AnimatingAEComposition aeComp_FistHitWild;
        public AnimatingAEComposition aeComp_FistWildTop;
        public AnimatingAEComposition aeComp_FistWildBot;

        /// <summary>
        /// Indexed by the FIST_* constants, from 0 (top main) to 3 (bottom colossal).
        /// </summary>
        public AnimatingAEComposition[] aeComp_Fists;

        // AE paytables
        public AnimatingAEComposition[] aeComp_PayCharts;

        // textures //////////////////
        public PhantomTexture pTexture_WinStack_Logo;

        public PhantomTexture pTexture_BG_ReelBackMain;
        public PhantomTexture pTexture_BG_ReelBackColossal;

        public PhantomTexture pTexture_FS_BonusTriggeredBack;
        public PhantomTexture pTexture_FS_BonusTriggeredText;
        public PhantomTexture pTexture_FS_FreeSpinsAwardedText;
        public PhantomTexture pTexture_FS_TouchToStartText;

        public PhantomTexture pTexture_SuperZeusCounterFace;
        public PhantomTexture pTexture_SuperZuesAwardedCountBack;

        /// <summary>
        /// Its length of four matches Zeus1000HDSlotEnums.NUM_OF_INFOTEXTS.
        /// </summary>
        public PhantomTexture[] pTexture_InfoTexts;

        // fonts ////////////////////
        public PhantomFont pFont_Tally_FS;
        public PhantomFont pFont_Tally_Zeus;

        // sounds
        public PhantomSample pSample_AddZeus_Lightning1;
        public PhantomSample pSample_AddZeus_Trigger;
        public PhantomSample pSample_GodlyZeus;
        public PhantomSample pSample_Zeus1000_Bonus;
        public PhantomSample pSample_Zeus1000_GameIntro;
        public PhantomSample pSample_Zeus_Anticipation2;

        /// <summary>
        /// The body is empty; the bundle, stage size and a true flag go straight to AssetMap, and
        /// the fields are filled through InitializeAssets.
        /// </summary>
        public Zeus1000HDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
            : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        /// <summary>
        /// The two loaders are fetched before the setup helpers run. Each helper writes only its
        /// own fields and reads nothing another helper sets, so the helpers do not depend on each
        /// other's order.
        /// </summary>
        protected override void InitializeAssets()
        {
            coordLoader = GetCoordLoader(_DOC_COORDS);
            mathLoader = GetMathLoader();

            SetupTextures();
            SetupSymbols();
            SetupAEComps();
            SetupFonts();
            SetupSounds();
        }

        private void SetupFonts()
        {
            // Both fonts come from the same Fonts1 source and differ only by their name prefix.
            pFont_Tally_FS = GetPhantomFont("Fonts1", "TallyFS_");
            pFont_Tally_Zeus = GetPhantomFont("Fonts1", "counterTallyFS_");
        }

        private void SetupTextures()
        {
            pTexture_WinStack_Logo = GetPhantomTextureFromJSON("FRM_BG_WinStack_Logo");

            pTexture_BG_ReelBackMain = GetPhantomTextureFromJSON("FRM_BG_ReelBack");
            pTexture_BG_ReelBackColossal = GetPhantomTextureFromJSON("FRM_Col_ReelBack");

            pTexture_SuperZeusCounterFace = GetPhantomTextureFromJSON("FRM_FS_Counter_Godly");
            pTexture_SuperZuesAwardedCountBack = GetPhantomTextureFromJSON("Tally_FS_Counter");

            // reelset transitions
            pTexture_FS_BonusTriggeredBack = GetPhantomTextureFromJSON("CEL_BG_Tally_Winstack");
            pTexture_FS_BonusTriggeredText = GetPhantomTextureFromJSON("INF_Winstack_FS_BonusTriggered");
            pTexture_FS_FreeSpinsAwardedText = GetPhantomTextureFromJSON("INF_Winstack_FS_FreeSpinAwarded");
            pTexture_FS_TouchToStartText = GetPhantomTextureFromJSON("FRM_BG_WinStack_Touch");

            // The array order is the lookup order: 0 scatters, 1 bonus, 2 logo, 3 wild.
            pTexture_InfoTexts = new PhantomTexture[]
            {
                GetPhantomTextureFromJSON("INF_Over_Scatters"),
                GetPhantomTextureFromJSON("INF_Over_Bonus"),
                GetPhantomTextureFromJSON("INF_Over_Logo"),
                GetPhantomTextureFromJSON("INF_Over_Wild")
            };
        }

        private void SetupSymbols()
        {
            // symArr is indexed by symbol id. Entries 0–13 are the main symbols, and 14–27 are
            // their colossal twins (id + MAIN_SYMBOL_COUNT). Entries 28–29 are the static fist
            // wild top and bottom, which are COLOSSAL_SYMBOL_BONUS_1_WILD and
            // COLOSSAL_SYMBOL_BONUS_2_WILD. Ids 11–13 and 25–27 map to a transparent texture. The
            // array's 30 entries must stay in step with SYMBOL_COUNT_TOTAL, because the loop reads
            // one entry per id.
            string[] symArr = {
                "SYM_BG_Wild",
                "SYM_BG_Zeus",
                "SYM_BG_Throne",
                "SYM_BG_Pegasus",
                "SYM_BG_Chariot",
                "SYM_BG_Helmet",
                "SYM_BG_Vase",
                "SYM_BG_Ace",
                "SYM_BG_King",
                "SYM_BG_Queen",
                "SYM_BG_Jack",
                "TEX_Transparent",
                "TEX_Transparent",
                "TEX_Transparent", // bonus 2 of FS (shared with Bonus 1)

                // colossal ones
                "SYM_BG_Wild_Sm",
                "SYM_BG_Zeus_Sm",
                "SYM_BG_Throne_Sm",
                "SYM_BG_Pegasus_Sm",
                "SYM_BG_Chariot_Sm",
                "SYM_BG_Helmet_Sm",
                "SYM_BG_Vase_Sm",
                "SYM_BG_Ace_Sm",
                "SYM_BG_King_Sm",
                "SYM_BG_Queen_Sm",
                "SYM_BG_Jack_Sm",
                "TEX_Transparent",
                "TEX_Transparent",
                "TEX_Transparent", // bonus 2 of FS, shared with Bonus 1

                "SYM_BG_FistWildColossalStatic_Top",
                "SYM_BG_FistWildColossalStatic_Bottom"
            };

            // normal paytable ones
            pAnimTilemap_MainNormal = new AnimatingTileMap[Zeus1000HDSlotEnums.SYMBOL_COUNT_TOTAL];
            // The loop starts at MAIN_SYMBOL_WILD (0), so every id from 0 to 29 gets a tile map
            // with one frame name, animated at the standard 16 fps.
            for (int index = Zeus1000HDSlotEnums.MAIN_SYMBOL_WILD; index < Zeus1000HDSlotEnums.SYMBOL_COUNT_TOTAL; ++index)
            {
                pAnimTilemap_MainNormal[index] = new AnimatingTileMap(
                    GetPhantomTileMap(new string[] { symArr[index] }),
                    null,
                    0,
                    0,
                    0,
                    _STANDARD_FRAMERATE);
            }
        }

        private void SetupAEComps()
        {
            aeComp_reelFrame = GetAeComposition("Zeus1000_FRM_BG_AECompData");

            // add plate ae comp
            aeComp_reelPlateMain = GetAeComposition("Zeus1000_PLT_BG_Back_Full_AECompData");
            aeComp_reelPlateFree = GetAeComposition("Zeus1000_PLT_FS_Back_Full_AECompData");
            aeComp_reelPlateSuperZeusTrans = GetAeComposition("Zeus1000_PLT_FS_FadeIn_AECompData");

            // Super symbols
            aeComp_SuperZeusMain = GetAeComposition("Zeus1000_SYM_FS_Godly_AECompData");
            aeComp_SuperZeusColossal = GetAeComposition("Zeus1000_SYM_FS_Godly_Colossal_AECompData");
            aeComp_SuperZeusLightningColossal = GetAeComposition("Zeus1000_SYM_FS_Lightning_Colossal_AECompData");
            // Both lightning variants are loaded so callers can pick index 0 or 1.
            aeComp_SuperZeusLightningMain = new AnimatingAEComposition[2];
            aeComp_SuperZeusLightningMain[0] = GetAeComposition("Zeus1000_SYM_FS_Lightning_Main_AECompData");
            aeComp_SuperZeusLightningMain[1] = GetAeComposition("Zeus1000_SYM_FS_Lightning_Main_2_AECompData");

            // Paytables
            aeComp_PayCharts = new AnimatingAEComposition[Zeus1000HDSlotEnums.NUM_OF_PAYCHARTS];
            // Indices 0–6 fill the whole NUM_OF_PAYCHARTS array in page order.
            aeComp_PayCharts[0] = GetAeComposition("Zeus1000_PAY1_paytable_AECompData");
            aeComp_PayCharts[1] = GetAeComposition("Zeus1000_PAY2_paytable_AECompData");
            aeComp_PayCharts[2] = GetAeComposition("Zeus1000_PAY3_baseGamePlay_AECompData");
            aeComp_PayCharts[3] = GetAeComposition("Zeus1000_PAY4_freeSpinsBonus_AECompData");
            aeComp_PayCharts[4] = GetAeComposition("Zeus1000_PAY5_bonusGuarantee_AECompData");
            aeComp_PayCharts[5] = GetAeComposition("Zeus1000_PAY6_winLines1_AECompData");
            aeComp_PayCharts[6] = GetAeComposition("Zeus1000_PAY7_winLines2_AECompData");

            // Super Super Zeues awarded count
            aeComp_SuperZuesTallyGlow = new AnimatingAEComposition[3];
            aeComp_SuperZuesTallyGlow[0] = GetAeComposition("Zeus1000_Tally_Counter_Glow_Low_AECompData");
            aeComp_SuperZuesTallyGlow[1] = GetAeComposition("Zeus1000_Tally_Counter_Glow_Mid_AECompData");
            aeComp_SuperZuesTallyGlow[2] = GetAeComposition("Zeus1000_Tally_Counter_Glow_High_AECompData");

            // All three glow levels get the loop flag, so any one of them can be shown for as long
            // as needed.
            aeComp_SuperZuesTallyGlow[0].SetLoopFlag(true);
            aeComp_SuperZuesTallyGlow[1].SetLoopFlag(true);
            aeComp_SuperZuesTallyGlow[2].SetLoopFlag(true);

            // fists
            aeComp_Fists = new AnimatingAEComposition[4];
            // Each slot is named by its FIST_* id, so callers index by those constants rather than
            // by a raw position.
            aeComp_Fists[Zeus1000HDSlotEnums.FIST_TOP_MAIN] = GetAeComposition("Zeus1000_SYM_BG_Fist_MainTop_AECompData"); // top main
            aeComp_Fists[Zeus1000HDSlotEnums.FIST_BOT_MAIN] = GetAeComposition("Zeus1000_SYM_BG_Fist_MainBottom_AECompData"); // bottom main
            aeComp_Fists[Zeus1000HDSlotEnums.FIST_TOP_COL] = GetAeComposition("Zeus1000_SYM_BG_Fist_ColossalTop_AECompData"); // top colossal
            aeComp_Fists[Zeus1000HDSlotEnums.FIST_BOT_COL] = GetAeComposition("Zeus1000_SYM_BG_Fist_ColossalBottom_AECompData"); // bottom colossal

            aeComp_FistHitMain = GetAeComposition("Zeus1000_SYM_BG_Fist_HitMain_AECompData");
            aeComp_FistHitColossal = GetAeComposition("Zeus1000_SYM_BG_Fist_HitColossal_AECompData");
            aeComp_FistHitWild = GetAeComposition("Zeus1000_SYM_BG_Fist_HitWild_AECompData");
            aeComp_FistWildTop = GetAeComposition("Zeus1000_SYM_BG_Fist_HitWild_Top_AECompData");
            aeComp_FistWildBot = GetAeComposition("Zeus1000_SYM_BG_Fist_HitWild_Bottom_AECompData");

            // wild awarded big head and other image
            aeComp_SuperZuesBigHead = GetAeComposition("Zeus1000_SYM_FS_GodlyHead_EyeGlow_AECompData");
            aeComp_SuperZuesBigHeadBack = GetAeComposition("Zeus1000_SYM_FS_Godly_Glow_AECompData");
            // Both big head layers loop.
            aeComp_SuperZuesBigHead.SetLoopFlag(true);
            aeComp_SuperZuesBigHeadBack.SetLoopFlag(true);

            // for two times glow grid animation
            aeComp_SuperZuesReelOverlay = GetAeComposition("Zeus1000_Reels_Overlay_AECompData");

            // wild super zeus single symbol on coords,, then drop them down
            aeComp_SuperZuesSymMain = GetAeComposition("Zeus1000_SYM_FS_Godly_MainSingle_AECompData");
            aeComp_SuperZuesSymCol = GetAeComposition("Zeus1000_SYM_FS_Godly_ColossalSingle_AECompData");

            // reel overlay
            aeComp_reelOverlay = GetAeComposition("Zeus1000_Reels_Overlay_AECompData");
        }

        private void SetupSounds()
        {
            pSample_AddZeus_Lightning1 = GetPhantomSample("AddZeus_Lightning1", true);
            pSample_AddZeus_Trigger = GetPhantomSample("AddZeus_Trigger", true);
            pSample_GodlyZeus = GetPhantomSample("GodlyZeus", true);
            pSample_Zeus1000_Bonus = GetPhantomSample("Zeus1000_Bonus", true);
            pSample_Zeus1000_GameIntro = GetPhantomSample("Zeus1000_GameIntro", true);
            pSample_Zeus_Anticipation2 = GetPhantomSample("Zeus_Anticipation2", true);
        }
    }

    /// <summary>
    /// Greek Mythology Based hydra HD slot.
    /// </summary>
    public class Zeus1000HDGameController : SGSlotGameController<Zeus1000HDSlotGame>
    {
        protected override void Awake()
        {
            // base.Awake runs first. After it, two HydraReelSlotGame settings are switched on: the
            // dashboard drives the paycharts, and the game keeps rendering behind them. They are
            // set through the class name, so they stay set for anything else that reads them.
            base.Awake();

            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }

    /// <summary>
    ///  Weights for probability of certain events happening.
    /// </summary>
    public class Zeus1000HDMathModel : HydraPhantomMathModel
    {
        // keys
        private const string ZEUS_ADDED = "Zeus_Added";
        /// <summary>
        /// The prefix gets the number of bonus symbols landed appended, from 3 through
        /// MAX_BONUS_LANDED, giving one weight table per count.
        /// </summary>
        private const string FORCED_FEATURE_PREFIX = "FS_FeaturesToPlayForBonusCode_";

        private const string FS_COUNT = "FS_Count";
        private const string SCATTER_PAY = "Bonus_Pay";
        /// <summary>
        /// Each of the three per-reel prefixes gets a reel index from 0 to 9 appended, one for each
        /// of the REEL_COUNT reels.
        /// </summary>
        private const string ZEUS_IN_A_ROW_PREFIX = "freespin_ClumpLength_";
        private const string SYMBOLS_SKIPPED_PREFIX = "SkipLength_";
        private const string INSERT_AT_PREFIX = "InsertionPoints_";

        // used for FS amount calc
        private const int MAX_BONUS_LANDED = 6;

        // used for FS reel probabilities
        private const int REEL_COUNT = 10;
        /// <summary>
        /// These are indices into ReelProbs and follow the order of sReelSets.
        /// </summary>
        private const int REEL_SET_FREE = 1;
        private const int REEL_SET_UPGRADE = 2;
        /// <summary>
        /// The weighted id from ZEUS_ADDED is divided by this to give the number of Zeus clumps per
        /// reel; for example, 250 gives 2.
        /// </summary>
        private const int STATE_CALC_QUOTIENT = 100;
        private const int FULL_REEL_ZEUS_COUNT = 4;
        /// <summary>
        /// Moves the returned stop one position before the start of the Zeus run.
        /// </summary>
        private const int ROW_OFFSET = -1;
        private const int FIRST_REEL_ID = 0;
        private const int DO_IT = 1;
        /// <summary>
        /// Free spin schedule with one entry per awarded spin. An entry of DO_IT forces reel 0 to a
        /// full Zeus run, and iSpin is the next entry to read.
        /// </summary>
        private int[] iForcedSpinsArray;
        private int iSpin;

        // this is order the related phantom ids
        private string[] sReelSets = { "Main", "Free", "Upgrade" };

        /// <summary>
        /// Fills the base key lists: the three reel sets, the Zeus_Added table plus four
        /// forced-feature tables for 3 to 6 bonuses, and FS_Count, Bonus_Pay and 30 per-reel
        /// insertion values.
        /// </summary>
        public Zeus1000HDMathModel()
        {
            for (int index = 0; index < sReelSets.Length; index++)
            {
                ReelProbKeys.Add(sReelSets[index]);
            }

            WeightKeys.Add(ZEUS_ADDED);

            for (int index = 3; index <= MAX_BONUS_LANDED; index++)
            {
                WeightKeys.Add(FORCED_FEATURE_PREFIX + index);
            }

            ValueKeys.Add(FS_COUNT);
            ValueKeys.Add(SCATTER_PAY);
            for (int index = 0; index < REEL_COUNT; index++)
            {
                ValueKeys.Add(ZEUS_IN_A_ROW_PREFIX + index);
                ValueKeys.Add(SYMBOLS_SKIPPED_PREFIX + index);
                ValueKeys.Add(INSERT_AT_PREFIX + index);
            }

            // could also contain scatter and/or wild reel data...
            FreeSpinKeys.Add(FS_COUNT);
            FreeSpinKeys.Add(FS_COUNT); // bounus 1 count and bonus 2 count are the same....
        }

        /// <summary>
        /// Yeah, we'll play when we want to.... Return number of free spins.
        /// </summary>
        public int SetupFreespinVariables(int iBonusCount)
        {
            // N bonus wilds clump in a row should yield M spins in freespins
            int iSpinCount = FreeSpinAwardMap[iBonusCount];
            // The weighted id picked here is used directly as the number of forced full-Zeus
            // spins.
            int numOfClumpsToGive = GetWeightTable(FORCED_FEATURE_PREFIX + iBonusCount).GetWeightedRandomID();

            // forced bonus amounts
            iForcedSpinsArray = new int[iSpinCount];
            // Resets the read position for the new schedule.
            iSpin = 0;
            // Marks the first numOfClumpsToGive entries, and the shuffle then spreads them out.
            // For example, 10 spins with 3 clumps starts as 1,1,1,0,0,0,0,0,0,0 before shuffling.
            for (int iForcedSpinIndex = 0; iForcedSpinIndex < numOfClumpsToGive; iForcedSpinIndex++)
            {
                iForcedSpinsArray[iForcedSpinIndex] = DO_IT; // spin me one!
            }

            // make sure they're not in order! Do it!!!!
            HydraUtil.Shuffle(iForcedSpinsArray, true);

            return iSpinCount;
        }

        /// <summary>
        /// Takes the base stop. Only for reel 0 of the free reel set does it read the next schedule
        /// entry, and when that entry is DO_IT the stop is replaced so reel 0 lands on a full Zeus
        /// run. Each such call advances iSpin, so the schedule must be built and sized for the
        /// spins being played.
        /// </summary>
        public override int GetNextReelStop(int iReelSetId, int iReel)
        {
            int iReturn = base.GetNextReelStop(iReelSetId, iReel);
            
            if ((iReelSetId == REEL_SET_FREE) && (iReel == FIRST_REEL_ID))
            {
                if (iForcedSpinsArray[iSpin++] == DO_IT)
                {
                    iReturn = FindStopWithFullReelZeus(ReelProbs[REEL_SET_FREE]);
                }
            }

            return (iReturn);
        }

        /// <summary>
        /// loops through reel and finds 4 or more things in a row that reads as full zeus reel
        /// </summary>
        private int FindStopWithFullReelZeus(int[][] iReelProbsIn)
        {
            // Starts at a random stop on reel 0 and walks forward, wrapping by modulo, counting
            // consecutive MAIN_SYMBOL_A_ZEUS or MAIN_SYMBOL_ZEUS_ADDED symbols and resetting the
            // count on anything else. The walk only ends once it has counted four, so reel 0 must
            // contain such a run.
            int iOneReelCount = 0;
            int iReelProbsSize = iReelProbsIn[FIRST_REEL_ID].Length;

            int iReelStop = SDRandomSingleton.Instance.IntRange(0, iReelProbsSize);
            while (iOneReelCount != FULL_REEL_ZEUS_COUNT)
            {
                // Only the index is wrapped, not iReelStop itself, so iReelStop can grow past the
                // reel size.
                int iVal = iReelProbsIn[FIRST_REEL_ID][(iReelStop++) % iReelProbsSize];

                // normal zeus and added zeus count for cool factor
                if ((iVal == Zeus1000HDSlotEnums.MAIN_SYMBOL_A_ZEUS) ||
                    (iVal == Zeus1000HDSlotEnums.MAIN_SYMBOL_ZEUS_ADDED))
                {
                    iOneReelCount++;
                }
                else
                {
                    iOneReelCount = 0; // otherwise reset back to nothing... and we stop...
                }
            }

            // iReelStop now sits one past the run. Subtracting 4 gives the run start, and
            // ROW_OFFSET steps back one more; the size is added so the modulo stays non-negative.
            // For example, with size 50 and a run at 20–23: 24-4-1+50 = 69, and 69 % 50 = 19. For
            // a wrapped run at 2–5 found from start 48, iReelStop is 56, and 101 % 50 = 1.
            return ((iReelStop - FULL_REEL_ZEUS_COUNT + ROW_OFFSET + iReelProbsSize) % iReelProbsSize);
        }

        /// <summary>
        /// Return the free spin reel probabilities.
        /// </summary>
        public int[][] GetFreeSpinReelProbs()
        {
            return (ReelProbs[REEL_SET_FREE]);
        }

        /// <summary>
        /// Builds a fresh upgrade reel set in which every reel has clumps of Zeus-added symbols
        /// inserted, and returns it with its stops and the clump count.
        /// </summary>
        public Zeus1000HDUpgradeSpinInfo GetUpgradedReelSetInfoForSpin()
        {
            // don't need to return the reels back to normal as they are ints, but should
            int iSuperZeusCount = GetWeightTable(ZEUS_ADDED).GetWeightedRandomID();
            int iVal; // temp value to make sure we do it right
            // Integer division gives the clumps per reel: ids 0–99 give 0, so nothing is inserted,
            // ids 100–199 give 1, and 250 gives 2.
            int iReelMagicValue = iSuperZeusCount / STATE_CALC_QUOTIENT; // anything above 0 is a win, the larger number the more status to add into wild upgrade
            int iStopSpot, iSkipSpot; // stop spot

            int[][] iReelSets = new int[REEL_COUNT][];

            // for all reels
            for (int reel = 0; reel < REEL_COUNT; reel++)
            {
                // This is the reel length before insertion. The insertion start, clump length and
                // gap for each reel come from the per-reel value keys registered in the
                // constructor.
                int size = (ReelProbs[Zeus1000HDSlotEnums.REEL_SET_UPGRADE][reel]).Length;
                iStopSpot = GetArrayListValueAt(INSERT_AT_PREFIX + reel);
                iVal = GetArrayListValueAt(ZEUS_IN_A_ROW_PREFIX + reel);
                iSkipSpot = GetArrayListValueAt(SYMBOLS_SKIPPED_PREFIX + reel);

                // The reel grows by iVal for each inserted clump; for example, size 20 with iVal 4
                // and 2 clumps gives 28.
                iReelSets[reel] = new int[size + (iVal * iReelMagicValue)];

                // njl counts the clumps started so far. iAg is the next original symbol to copy,
                // so the original order is kept around the inserts.
                int njl = 0; // they need to look for wilds, but not effect it in any way, random only makes them lazy
                for (int index = 0, iAg = 0; index < iReelSets[reel].Length; index++)
                {
                    // A clump starts at iStopSpot and again every iVal + iSkipSpot after it. The 0
                    // <= check stops indices before iStopSpot from matching, since in C# a
                    // negative multiple modulo that step is also 0.
                    njl += ((0 <= (index - iStopSpot)) && (((index - iStopSpot) % (iVal + iSkipSpot)) == 0)) ? 1 : 0;

                    // An index is inside a clump while its offset from the current clump's start
                    // is below iVal, and only for clumps 1 to iReelMagicValue. For example, with
                    // stop 3, iVal 4, skip 2 and 2 clumps, indices 3–6 and 9–12 get Zeus. Index 15
                    // would start a third clump and is skipped, and the other 20 slots take the
                    // original symbols in order.
                    if (((index - (iStopSpot + ((njl - 1) * (iVal + iSkipSpot)))) - iVal < 0) &&
                        (0 < njl) && (njl <= iReelMagicValue))
                    {
                        // Reels 0–4 get the main Zeus-added id and reels 5–9 get the colossal one.
                        iReelSets[reel][index % iReelSets[reel].Length] = 
                            (reel < 5) ? Zeus1000HDSlotEnums.MAIN_SYMBOL_ZEUS_ADDED :
                                                Zeus1000HDSlotEnums.COLOSSAL_SYMBOL_ZEUS_ADDED; // set new zeus reels to be "zeus adds"
                    }
                    else
                    {
                        // When every clump fits inside the new length, there are exactly as many
                        // non-clump slots as original symbols, so iAg ends on the last source
                        // symbol.
                        iReelSets[reel][index % iReelSets[reel].Length] = SavedReelProbs[Zeus1000HDSlotEnums.REEL_SET_UPGRADE][reel][iAg++];
                    }
                }
            }

            // Stops are chosen on the new reels, so the full-Zeus search on reel 0 can land on an
            // inserted clump.
            return (new Zeus1000HDUpgradeSpinInfo(iReelSets, GetReelStopsForReels(iReelSets), iReelMagicValue));
        }

        /// <summary>
        /// Gets the reel stops for the reels with dank stops.
        /// </summary>
        /// <returns>The reel stops for reels.</returns>
        /// <param name="iReelsIn">Reels in.</param>
        private int[] GetReelStopsForReels(int[][] iReelsIn)
        {
            // Only reel 0 is steered to a run of four Zeus symbols; every other reel gets a random
            // stop within its own length.
            int[] iReelWheelSpots = new int[iReelsIn.Length];
            iReelWheelSpots[FIRST_REEL_ID] = FindStopWithFullReelZeus(iReelsIn);

            for (int index = FIRST_REEL_ID + 1; index < iReelWheelSpots.Length; index++)
            {
                iReelWheelSpots[index] = SDRandomSingleton.Instance.IntRange(0, iReelsIn[index].Length);
            }

            return (iReelWheelSpots);
        }

        /// <summary>
        /// Gets the scatter payout based on the symbol type.
        /// </summary>
        public int[] GetScatterPayout(int iSymbolType)
        {
            return (GetArrayList(SCATTER_PAY).ToArray());
        }
    }
}
