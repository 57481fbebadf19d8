/*
 * Runs one 5-reel, 4-row, 40-line slot game on top of HydraReelSlotGame, with a main reel set (ID
 * 0) and a free-spins reel set (ID 1) that swap visibility when free spins begin and end. A spin
 * flows through the reel-landed handler, which chains reel stops, tracks a run of bonus symbols
 * for anticipation and records compass symbols. After the outcome is known, bonus rounds are
 * queued by unique ID, and InitBonus and UpdateBonus dispatch on GetCurrentBonusID to run them.
 * Most rounds are small state machines on iSubGameState that wait on pSprite_DummyTimer's action
 * queue and end with CheckPayoutStatus. The compass rounds turn compass symbols into wilds and
 * spread further wilds in a rolled direction until the grid edge, keeping them for the rest of
 * free spins.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HavanaCubanaHD
{
	//'HavanaCubanaHDSlotGame' is an inherited HydraReelSlotGame custom created for Havana Cubana HD

    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class HavanaCubanaHDSlotGame : HydraReelSlotGame
	{		
		//'assetMap_HCHD' holds a game specific map of textures, musical samples, paytables, phantomSprite spaces, and other useful params unique to the Havana Cubana HD game
		private HavanaCubanaHDAssetMap assetMap_HCHD;
		/// <summary>
		/// Second asset map, built from its own bundle in InitAssetBundles; within this class only
		/// its coin-and-bill particle system is read, for the big-win celebration.
		/// </summary>
		protected HydraVelranexAssetMap assetMap_VelranexBase;
		/// <summary>
		/// One HydraSymbol per symbol ID for reel set 0, filled by InitSymbolLists and passed to
		/// InitReelSet; sized by NUM_SYMBOLS so any symbol ID indexes it directly.
		/// </summary>
		public HydraSymbol[] pSymbols_Main = new HydraSymbol[(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.NUM_SYMBOLS];
		/// <summary>
		/// Same IDs and math-model pays as pSymbols_Main but with the free-spins animations, used
		/// by reel set 1; unlike the main list, no symbol rank is set on these.
		/// </summary>
		public HydraSymbol[] pSymbols_Free = new HydraSymbol[(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.NUM_SYMBOLS];
		//We have 5 reels
		protected int iNumberOfReels = -1;
		//Each reel has 4 visible rows
		protected int iNumberOfRows = -1;
		
		/// <summary>
		/// Banner shown by the FIVE_OF_KIND round: created hidden (fade 0), faded in by
		/// InitFiveOfAKind and cleared at once by DoFiveOfKindClickThrough when the player clicks.
		/// </summary>
		protected PhantomSprite pSprite_5ofaKind = new PhantomSprite();
		/// <summary>
		/// Drum animation shown over the whole stage when SetupPostSpinVariables finds exactly two
		/// compass symbols on the middle reels in the main game; DoSkillStop clears it.
		/// </summary>
		protected PhantomSprite pSprite_DrumsAnticipation = new PhantomSprite();
		/// <summary>
		/// Logo composition, drawn only outside free spins; RenderGameLogoAndInfoBanners restarts
		/// its animation whenever it has finished and pSprite_DummyLogo's pause has run out.
		/// </summary>
		protected PhantomSprite pSprite_Logo = new PhantomSprite();
		/// <summary>
		/// Never drawn; only its queued dummy action is used, as the 3090 ms pause between two
		/// plays of the logo animation.
		/// </summary>
		protected PhantomSprite pSprite_DummyLogo = new PhantomSprite();
		/// <summary>
		/// Free-spins intro particles started in InitFSTransIn; pSprite_FSTransInOutro plays the
		/// outro when the player clicks to continue, and the intro particles are killed 100 ms
		/// later.
		/// </summary>
		protected PhantomSprite pSprite_FSTransIn = new PhantomSprite();
		protected PhantomSprite pSprite_FSTransInOutro = new PhantomSprite();
		/// <summary>
		/// Award-screen particles for the end-of-free-spins tally; the intro-and-loop system runs
		/// until UpdateFSTallyBonus starts pSprite_FSTallyOutro and kills it.
		/// </summary>
		protected PhantomSprite pSprite_FSTally = new PhantomSprite();
		protected PhantomSprite pSprite_FSTallyOutro = new PhantomSprite();
		/// <summary>
		/// One compass background and one arrow per reel, fixed at five entries, so reel indices 0
		/// to 4 address them directly; they are placed over the landed compass symbol of that reel.
		/// </summary>
		protected PhantomSprite[] pSprites_Compass = new PhantomSprite[5];
		protected PhantomSprite[] pSprites_CompassArrow = new PhantomSprite[5];
		/// <summary>
		/// Poof particle sprites, one per wild position created by the spread; outside free spins
		/// they are cleared at the end of each compass round, in free spins they stay until the
		/// tally round.
		/// </summary>
		protected PhantomArrayList<PhantomSprite> pList_CompassWildSprites = new PhantomArrayList<PhantomSprite>();
		//Will hold a PhantomSprite for each reel visible to do a looping Full Reel Anticipation animation during Full Reel Anticipation
		protected PhantomSprite[] pSprites_FullReelAnticipation;
		/// <summary>
		/// Only one of the two infotext banners is enabled at a time: the free-spins one is
		/// switched on in InitFSClickToContinue and off again in UpdateFSTallyBonus.
		/// </summary>
		protected HydraInfotext pInfotext_NONFS;
		protected HydraInfotext pInfotext_FS;
		/// <summary>
		/// Text sprite for the tally amount; creditAccumulator_Tally writes the counting value into
		/// it, and InitFSTallyBonus sets "$0" by hand when nothing was won.
		/// </summary>
		protected PhantomSprite pSprite_TallyFont = new PhantomSprite();
		/// <summary>
		/// Invisible sprite used as the shared timer of the bonus rounds: a round queues a dummy
		/// action and its update step polls ActionsComplete. It also queues sounds.
		/// RenderGameOverlay must update it every frame or the waits never finish.
		/// </summary>
		protected PhantomSprite pSprite_DummyTimer = new PhantomSprite();
		/// <summary>
		/// Separate timer for the five-of-a-kind round, so its 4000 ms display time is not reset
		/// when UpdateFiveOfAKind reuses pSprite_DummyTimer to pace the winning-symbol animations.
		/// </summary>
		protected PhantomSprite pSprite_5ofaKindTimer = new PhantomSprite();
		protected PhantomSprite pSprite_ClipRectDummy = new PhantomSprite();
		/// <summary>
		/// Set when the pre-pay queue already holds a five-of-a-kind round, so the compass round
		/// does not push a second one; cleared in ResetSpinBasedVariables.
		/// </summary>
		protected bool bDoingNormal5OfAKind = false;
		//A variable to hold the number of bonus symbols landed when calculating anticipation per reel
		protected int iNumberOfBonusSymbolsLanded;
		//A variable to hold the current state of the custom code being run by this bonus round
		protected int iSubGameState = -1;
		//A variable to track if Free Spins has been re-triggered this spin
		protected bool bHasRetriggered = false;
		//A variable to track which direction which reel will need to spin this spin
		protected int[] iCompassSpinModifier = new int[5];
		//A variable to hold the 'Compass' locations currently on the reels
		protected PhantomArrayList<SlotSymbolPosition> pList_CompassLocations = new PhantomArrayList<SlotSymbolPosition>();
		//A variable to hold the final Compass locationsthat will spin, and thereby become collectible Wilds
		protected PhantomArrayList<SlotSymbolPosition> pList_CompassWildLocations = new PhantomArrayList<SlotSymbolPosition>();
		//A variable to hold whether the five of a kind display has been skipped on this spin
		protected bool bSkipFoaK =false;
		//A variable to hold whether the drum anticipation is occurring on this spin
		protected bool bDoingDrumAnticipation = false;
		//How long animations like "POOF" should last
		protected const float poofAnimTime = 500f;
		//How many animations like "POOF" need to occur per round
		protected int iCurrentNumPoofs = 0, iMaxNumPoofs = 0;
		//The credit accumulator for the free spins tally
		protected CreditAccumulator creditAccumulator_Tally;
		//A variable to hold the cheating information for the free spins trigger
		private int[][][] iCheatsArrayToTriggerFreeSpins;
		//A variable to hold the time to let slowly stopping reels spin until, before other reels have slowed appropriately
		protected float fBaseReelStopTime;
		protected PhantomSample[] pSamples_HelpPrevious = new PhantomSample[4];
		protected PhantomSample[] pSamples_HelpReturn = new PhantomSample[4];
		protected PhantomSample[] pSamples_HelpNext = new PhantomSample[4];

		/// <summary>
		/// Holds the last delegate returned by GetHandlerFunctionForReelSet; each reel set keeps
		/// the delegate it was given at attach time, so later reassignment does not change an
		/// already attached set.
		/// </summary>
		public HydraReelSet.DelegateHandleReelLandedEvent handler;

		public HavanaCubanaHDSlotGame ()
		{
		}

		/// <summary>
		/// Runs base Awake first and only then sets the rendering flag, so the base setup cannot
		/// overwrite it.
		/// </summary>
		public override void Awake ()
		{
			base.Awake ();
			UsePhantomSpriteMeshRenderablePixelHack = true;
		}

		/// <summary>
		/// Must run before InitReelSets and InitPhantomSprites, which size their reel loops and
		/// sprite arrays from iNumberOfReels and iNumberOfRows; both fields start at -1.
		/// </summary>
		public override void InitPreAssetVariables ()
		{
			base.InitPreAssetVariables ();
			//Sets up the configuration of the Reel Set layout of the game
			iNumberOfReels = 5;
			iNumberOfRows = 4;
			//40 payline configurations
			m_iNumberOfPaylines = 40;
			// All 40 lines are always bet, so the bet-line count equals the payline count.
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
		}

		/// <summary>
		/// Starts the first logo play at load time; later plays are restarted from
		/// RenderGameLogoAndInfoBanners.
		/// </summary>
		public override void InitPostAssetVariables ()
		{
			base.InitPostAssetVariables ();
			//The logo never turns off starts off the appropriate animation
			pSprite_Logo.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
		}

		/// <summary>
		/// Reads assetMap_HCHD, so InitAssetBundles must have run before the intro music is
		/// requested.
		/// </summary>
		public override PhantomSample GetIntroMusic()
		{
			return assetMap_HCHD.pSample_HC_INTRO;
		}

		#region Technical Framework
		//Loads the game's asset maps from the loaded asset bundles
		public override void InitAssetBundles (Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			//Handle some base settings
			base.InitAssetBundles (pLoadedBundles, stageWidth, stageHeight);
			//Load the assetMap for the game, a specific static that holds the game's specific files
			assetMap_HCHD = new HavanaCubanaHDAssetMap (pLoadedBundles ["HavanaCubanaHD.unity3d"], stageWidth, stageHeight);
			// Both bundle keys must be present in pLoadedBundles; the Dictionary indexer throws
			// KeyNotFoundException for a missing key, and every later init step depends on these
			// two maps.
			assetMap_VelranexBase = new HydraVelranexAssetMap (pLoadedBundles ["VelranexProView.unity3d"], stageWidth, stageHeight);
		}

		/// <summary>
		/// Adds the big-win cheat and then prepares the free-spins cheat; the cheat array must be
		/// allocated before GenerateFreeSpinsCheatingTrigger fills it, and both need pListReelSets
		/// already built.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			
			pCheatWindow.AddCustomCheat("TriggerBigWin", TriggerBigWin, false);
            InitCheatsArrayForTriggeringFreeSpins();
            GenerateFreeSpinsCheatingTrigger();
        }

        /// <summary>
        /// Allocates a jagged array indexed [reel set][reel][0] holding one reel stop per reel;
        /// with two reel sets of five reels this gives ten single-element arrays.
        /// </summary>
        private void InitCheatsArrayForTriggeringFreeSpins()
        {
            iCheatsArrayToTriggerFreeSpins = new int[pListReelSets.Size()][][];

            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                iCheatsArrayToTriggerFreeSpins[i] = new int[pListReelSets[i].GetNumberOfReels()][];

                for (int j = 0; j < pListReelSets[i].GetNumberOfReels(); j++)
                {
                    iCheatsArrayToTriggerFreeSpins[i][j] = new int[1];
                }
            }
		}

        private void GenerateFreeSpinsCheatingTrigger()
        {
            int i, j;
            int iNumCompassSymbols = SDRandomSingleton.Instance.IntRange(3, 6);
            PhantomArrayList<bool> pCompassPosList = new PhantomArrayList<bool>();
            for (i = 0; i < iCheatsArrayToTriggerFreeSpins[GetAppropriateReelSet()].Length; i++)
            {
                if (i < iNumCompassSymbols)
                {
                    pCompassPosList.Add(true);
                }
                else
                {
                    pCompassPosList.Add(false);
                }
            }

            for (i = 45; i < 198; i++)
            {
                pCompassPosList.Shuffle();
            }

            //Reels 2 to 4 land a bonus symbol, the other reels land on a random stop
            for (i = 0; i < iCheatsArrayToTriggerFreeSpins[GetAppropriateReelSet()].Length; i++)
            {
                // Reads the reel set for the current mode, so outside free spins set 0 is filled;
                // reels 1 to 3 get stops showing BONUS, which makes the three bonus symbols that
                // AddPrePayBonusRoundsToQueue requires for free spins.
                HydraSlotReel pReel = pListReelSets[GetAppropriateReelSet()].GetReel(i);

                if (i >= 1 && i < 4)
                {
                    j = pReel.GetRandomReelStopForDesiredLandingSymbol((int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.BONUS);
                }
                else
                {
                    j = pReel.GetRandomReelStop();
                }

                iCheatsArrayToTriggerFreeSpins[GetAppropriateReelSet()][i][0] = j;
            }

            // Hands the whole array, with every reel set, to the cheat window; only the entry of
            // the current reel set was refilled by this call.
            pCheatWindow.ActivateFreeSpinCheat(iCheatsArrayToTriggerFreeSpins);
		}

		/// <summary>
		/// Cheat that forces a spin with a wild-behaving symbol on every reel: WILD on reels 0, 2
		/// and 4 and symbol index 11 on reels 1 and 3, both made wild in InitSymbolLists. It does
		/// nothing during free spins or a free-spins test. The five hard-coded rows assume
		/// iNumberOfReels is 5.
		/// </summary>
		private void TriggerBigWin(ButtonEvent e)
		{
			if (IsDoingFreeSpins || bTestFreeSpins)
				return;
			
			int[][] iAppropriateInfo = new int[5][];
			iAppropriateInfo[0] = new int[1];
			iAppropriateInfo[1] = new int[1];
			iAppropriateInfo[2] = new int[1];
			iAppropriateInfo[3] = new int[1];
			iAppropriateInfo[4] = new int[1];
			
			HydraReelSet pAppropriateReelSet = pListReelSets[GetAppropriateReelSet()];
			
			iAppropriateInfo[0][0] = pAppropriateReelSet.GetReel(0).GetRandomReelStopForDesiredLandingSymbol((int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.WILD);
			iAppropriateInfo[1][0] = pAppropriateReelSet.GetReel(1).GetRandomReelStopForDesiredLandingSymbol(11);
			iAppropriateInfo[2][0] = pAppropriateReelSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol((int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.WILD);
			iAppropriateInfo[3][0] = pAppropriateReelSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbol(11);
			iAppropriateInfo[4][0] = pAppropriateReelSet.GetReel(4).GetRandomReelStopForDesiredLandingSymbol((int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.WILD);
			
			// The reels are first moved to the chosen stops, then the same stops are stored as the
			// cheat and the reel set is switched to cheat mode for its next spin.
			for (int i = 0; i < pAppropriateReelSet.GetNumberOfReels(); i++)
			{
				pAppropriateReelSet.GetReel(i).SetReelPosition(iAppropriateInfo[i][0]);
			}
			
			pListReelSets[GetAppropriateReelSet()].CheatAllReels(iAppropriateInfo);
			pListReelSets[GetAppropriateReelSet()].SetReelsToCheat();
		}

		/// <summary>
		/// Replaces the base math model with the game's own; the loader must be set before
		/// InitMathVars reads it, and InitReelSets later casts mathModel to
		/// HavanaCubanaHDMathModel, so this has to run first.
		/// </summary>
		public override void InitMathModel ()
		{
			base.InitMathModel ();
			mathModel = new HavanaCubanaHDMathModel ();
			mathModel.SetMathLoader (assetMap_HCHD.pMaths);
			mathModel.InitMathVars ();
		}

		public override void InitPaylineRenderer ()
		{
			base.InitPaylineRenderer ();
			// The 40-line configuration supplies the payline shapes and colours that InitReelSets
			// passes to both reel sets.
			pPaylineConfigData = new PaylineConfigData (assetMap_HydraBase.GetTextAssetData ("HavanaCubanaHDPaylineConfiguration_40_Lines"));
		}

		/// <summary>
		/// Builds a seven-page help chart that uses one shared background texture; each element
		/// texture is tied to a page by its HCHD_HELP_PAGE value and placed at a rectangle from the
		/// game's coordinate table.
		/// </summary>
		public override void InitPaycharts()
		{
			//Init the pay chart object (HydraPaychart)
			m_pPaychartObject = new HydraPaychart();
			
			//The following functions set up details about how the actual pay chart should appear and behave.
			m_pPaychartObject.SetPayglassDrawRect(assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYCHART_PAYGLASS_DRAW));
			m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_Click);
			
			// Init your normal pages here
			m_pPaychartObject.AddPaychartPage(assetMap_HCHD.pTexture_Help_Background);
			m_pPaychartObject.AddPaychartPage(assetMap_HCHD.pTexture_Help_Background);
			m_pPaychartObject.AddPaychartPage(assetMap_HCHD.pTexture_Help_Background);
			m_pPaychartObject.AddPaychartPage(assetMap_HCHD.pTexture_Help_Background);
			m_pPaychartObject.AddPaychartPage(assetMap_HCHD.pTexture_Help_Background);
			m_pPaychartObject.AddPaychartPage(assetMap_HCHD.pTexture_Help_Background);
			m_pPaychartObject.AddPaychartPage(assetMap_HCHD.pTexture_Help_Background);
			
			// The LOGIN page gets the pay table and the first paragraph; paragraphs 2 to 5 and a
			// features image go on SEL1, and so on through SEL5.
			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTexture_Help_Pays, assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYTEXT_12_RED1), (int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.LOGIN, false, 2);

			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTextures_HelpPageParagraphs[(int)HavanaCubanaHDAssetMap.HCHD_PAGE_PARAGRAPHS.P1],	
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYTEXT_11_RED1),	(int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.LOGIN, false, type: 2);			
			
			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTextures_HelpPageParagraphs[(int)HavanaCubanaHDAssetMap.HCHD_PAGE_PARAGRAPHS.P2],	
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYTEXT_11_RED2),	(int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL1, false, type: 2);
			
			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTextures_HelpPageParagraphs[(int)HavanaCubanaHDAssetMap.HCHD_PAGE_PARAGRAPHS.P3],	
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYTEXT_11_RED3),	(int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL1, false, type: 2);
			
			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTextures_HelpPageParagraphs[(int)HavanaCubanaHDAssetMap.HCHD_PAGE_PARAGRAPHS.P4],	
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYTEXT_11_RED4),	(int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL1, false, type: 2);
			
			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTextures_HelpPageParagraphs[(int)HavanaCubanaHDAssetMap.HCHD_PAGE_PARAGRAPHS.P5],	
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYTEXT_11_RED5),	(int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL1, false, type: 2);

			// The same features texture is added to each of pages SEL1 to SEL5 at one shared
			// rectangle.
			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTexture_Help_Features,
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYCHART_FEATURES_ELEMENT_TEX),	(int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL1, false, type: 2);
			
			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTextures_HelpPageParagraphs[(int)HavanaCubanaHDAssetMap.HCHD_PAGE_PARAGRAPHS.P6],	
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYTEXT_11_RED6),	(int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL2, false, type: 2);
			
			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTextures_HelpPageParagraphs[(int)HavanaCubanaHDAssetMap.HCHD_PAGE_PARAGRAPHS.P7],	
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYTEXT_11_RED7),	(int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL2, false, type: 2);
			
			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTextures_HelpPageParagraphs[(int)HavanaCubanaHDAssetMap.HCHD_PAGE_PARAGRAPHS.P8],	
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYTEXT_11_RED8),	(int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL2, false, type: 2);
			
			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTextures_HelpPageParagraphs[(int)HavanaCubanaHDAssetMap.HCHD_PAGE_PARAGRAPHS.P9],	
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYTEXT_11_RED9),	(int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL2, false, type: 2);
			
			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTextures_HelpPageParagraphs[(int)HavanaCubanaHDAssetMap.HCHD_PAGE_PARAGRAPHS.P10],	
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYTEXT_11_RED10),	(int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL2, false, type: 2);
			
			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTexture_Help_Features,
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYCHART_FEATURES_ELEMENT_TEX),	(int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL2, false, type: 2);

			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTextures_HelpPageParagraphs[(int)HavanaCubanaHDAssetMap.HCHD_PAGE_PARAGRAPHS.P11],	
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYTEXT_11_RED11),
			                                    (int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL3, false, type: 2);
			
			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTextures_HelpPageParagraphs[(int)HavanaCubanaHDAssetMap.HCHD_PAGE_PARAGRAPHS.P12],	
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYTEXT_11_RED12),
			                                    (int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL3, false, type: 2);

			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTextures_HelpPageParagraphs[(int)HavanaCubanaHDAssetMap.HCHD_PAGE_PARAGRAPHS.P13],
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYTEXT_11_RED13),
			                                    (int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL3, false, type: 2);

			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTextures_HelpPageParagraphs[(int)HavanaCubanaHDAssetMap.HCHD_PAGE_PARAGRAPHS.P14],
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYTEXT_11_RED14),
			                                    (int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL3, false, type: 2);

			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTextures_HelpPageParagraphs[(int)HavanaCubanaHDAssetMap.HCHD_PAGE_PARAGRAPHS.P15],
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYTEXT_11_RED15),
			                                    (int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL3, false, type: 2);

			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTexture_Help_Features,
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYCHART_FEATURES_ELEMENT_TEX),
			                                    (int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL3, false, type: 2);

			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTextures_HelpPageParagraphs[(int)HavanaCubanaHDAssetMap.HCHD_PAGE_PARAGRAPHS.P16],	
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYTEXT_11_RED16),
			                                    (int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL4, false, type: 2);

			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTextures_HelpPageParagraphs[(int)HavanaCubanaHDAssetMap.HCHD_PAGE_PARAGRAPHS.P17],
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYTEXT_11_RED17),
			                                    (int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL4, false, type: 2);

			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTextures_HelpPageParagraphs[(int)HavanaCubanaHDAssetMap.HCHD_PAGE_PARAGRAPHS.P18],
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYTEXT_11_RED18),
			                                    (int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL4, false, type: 2);

			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTextures_HelpPageParagraphs[(int)HavanaCubanaHDAssetMap.HCHD_PAGE_PARAGRAPHS.P19],
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYTEXT_11_RED19),
			                                    (int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL4, false, type: 2);

			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTextures_HelpPageParagraphs[(int)HavanaCubanaHDAssetMap.HCHD_PAGE_PARAGRAPHS.P20],
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYTEXT_11_RED20),
			                                    (int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL4, false, type: 2);

			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTexture_Help_Features,
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYCHART_FEATURES_ELEMENT_TEX),
			                                    (int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL4, false, type: 2);

			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTextures_HelpPageParagraphs[(int)HavanaCubanaHDAssetMap.HCHD_PAGE_PARAGRAPHS.P22],	
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYTEXT_11_RED21),
			                                    (int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL5, false, type: 2);

			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTexture_Help_Features,
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYCHART_FEATURES_ELEMENT_TEX),
			                                    (int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL5, false, type: 2);

			// The last page, SEL6, holds the payline diagram and its caption.
			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTexture_Help_Paylines,
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYLINE_ELEMENT_TEXTURE),	(int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL6, false, type: 2);
			
			m_pPaychartObject.AddElementTexture(assetMap_HCHD.pTexture_Help_PaylinesText,
			                                    assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.PAYLINE_ELEMENT_TEXTURE_TEXT), (int)HavanaCubanaHDAssetMap.HCHD_HELP_PAGE.SEL6, false, type: 2);
		}

		/// <summary>
		/// Navigation handlers let the base change the page first and then play the shared click
		/// sample; the same pattern is used for previous and return.
		/// </summary>
		public override void HandleNextPaychart(SlotEvent e)
		{
			base.HandleNextPaychart(e);
			assetMap_HydraBase.pSample_Click.Play();
		}
		
		public override void HandlePreviousPaychart(SlotEvent e)
		{
			base.HandlePreviousPaychart(e);
			assetMap_HydraBase.pSample_Click.Play();
		}
		
		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);
			assetMap_HydraBase.pSample_Click.Play();
		}

		/// <summary>
		/// Creates two infotext banners, one for the main game and one for free spins, both
		/// refreshed on SPIN_STARTED; the free-spins banner starts disabled until the
		/// click-to-continue round enables it.
		/// </summary>
		public override void InitInfotexts()
		{
			base.InitInfotexts();
			
			pInfotext_NONFS = new HydraInfotext(type: 1, duration: 3);
			pInfotext_NONFS.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);
			
			pInfotext_FS = new HydraInfotext(type: 1, duration: 3);
			pInfotext_FS.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);
			pInfotext_FS.SetEnabled(false);
			
			PhantomSprite pSprite1 = new PhantomSprite();
			pSprite1.CreateFromTileMap(assetMap_HCHD.pTileMap_InfoTexts_01);
			pSprite1.SetMidPosition(assetMap_HCHD.pSlotCoords.GetMidPoint((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.INFOTEXT));
			
			PhantomSprite pSprite2 = new PhantomSprite();
			pSprite2.CreateFromTileMap(assetMap_HCHD.pTileMap_InfoTextsFS_01);
			pSprite2.SetMidPosition(assetMap_HCHD.pSlotCoords.GetMidPoint((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.INFOTEXTFS));
			
			// Each banner gets two entries sharing one sprite; the trans-in delegate receives the
			// entry index and repositions and retextures the sprite each time, which is why a
			// single sprite can serve both entries.
			pInfotext_NONFS.AddInfotextSpriteAndTransitionDelegates(pSprite1, DoInfotextTransIn, DoNothing);
			pInfotext_NONFS.AddInfotextSpriteAndTransitionDelegates(pSprite1, DoInfotextTransIn, DoNothing);
			pInfotext_FS.AddInfotextSpriteAndTransitionDelegates(pSprite2, DoInfotextTransInForFS, DoNothing);
			pInfotext_FS.AddInfotextSpriteAndTransitionDelegates(pSprite2, DoInfotextTransInForFS, DoNothing);
		}

		/// <summary>
		/// Index 0 shows the first tilemap at the INFOTEXT point; any other index shows the second
		/// tilemap at the INFOTEXTWIN point. The change is queued at the current clock time rather
		/// than at fStartTime, and 0f is returned.
		/// </summary>
		private float DoInfotextTransIn(PhantomSprite pSprite, float fStartTime, int iIndex)
		{
			if (iIndex == 0)
			{
				pSprite.SetMidPosition(assetMap_HCHD.pSlotCoords.GetMidPoint((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.INFOTEXT));
				pSprite.QueueChangeTilemap(PhantomUtil.PhantomGetTimeMS(), assetMap_HCHD.pTileMap_InfoTexts_01);
			}
			else
			{
				pSprite.SetMidPosition(assetMap_HCHD.pSlotCoords.GetMidPoint((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.INFOTEXTWIN));
				pSprite.QueueChangeTilemap(PhantomUtil.PhantomGetTimeMS(), assetMap_HCHD.pTileMap_InfoTexts_02);
			}
			
			return 0f;
		}

		/// <summary>
		/// Free-spins counterpart of DoInfotextTransIn, using the FS tilemaps and the INFOTEXTFS
		/// and INFOTEXTWINFS points.
		/// </summary>
		private float DoInfotextTransInForFS(PhantomSprite pSprite, float fStartTime, int iIndex)
		{
			if (iIndex == 0)
			{
				pSprite.SetMidPosition(assetMap_HCHD.pSlotCoords.GetMidPoint((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.INFOTEXTFS));
				pSprite.QueueChangeTilemap(PhantomUtil.PhantomGetTimeMS(), assetMap_HCHD.pTileMap_InfoTextsFS_01);
			}
			else
			{
				pSprite.SetMidPosition(assetMap_HCHD.pSlotCoords.GetMidPoint((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.INFOTEXTWINFS));
				pSprite.QueueChangeTilemap(PhantomUtil.PhantomGetTimeMS(), assetMap_HCHD.pTileMap_InfoTextsFS_02);
			}
			
			return 0f;
		}

		/// <summary>
		/// Used as the out-transition for every infotext entry; it changes nothing and returns 0f.
		/// </summary>
		private float DoNothing(PhantomSprite pSprite, float fStartTime, int iIndex)
		{
			return 0f;
		}
		#endregion Technical Framework

		#region Reel/Symbol Inits & Handlers
		//Reel-handling inits & event responders
		protected override void InitReelSets()
		{
			// The two calls append to pListReelSets in order, so list index equals reel-set ID;
			// GetAppropriateReelSet, CalibrateFreeSpins and CalibrateNormalSpins all rely on set 0
			// being main and set 1 being free spins.
			base.InitReelSets();
			InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((HavanaCubanaHDMathModel)this.mathModel).GetReelProbsForSet(0));
			//The free spins reel set uses its own symbols
			InitReelSet(1, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((HavanaCubanaHDMathModel)this.mathModel).GetReelProbsForSet(1));
		}

		//Inits all the reel sets as specified by the developer per their requirements.
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			// Builds one HydraReelSet and appends it to pListReelSets: attaches the per-set landed
			// delegate and the multiplier delegate, then creates iNumberOfReels reels of
			// iNumberOfRows rows each. reelProbs must hold at least one entry per reel, since reel
			// i reads reelProbs[i].
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

			//Set up the reel-set container

			HydraReelSet pAppropriateSet;
			int i = 0;
			
			pAppropriateSet = new HydraReelSet (true);
			// The delegate comes from GetHandlerFunctionForReelSet; both of its handlers forward
			// to HandleReelLandedEvent, which drives stop chaining and anticipation.
			pAppropriateSet.AttachHandleReelLandedEventDelegate (GetHandlerFunctionForReelSet(iSetID));
			pAppropriateSet.AttachGetMultiplierForPayoutDelegate (GetMultiplierForPayout);

			pAppropriateSet.SetReelSetID(iSetID);
			
			pAppropriateSet.AttachPaylineShapes(paylines);
			pAppropriateSet.SetBetPerLine(betPerLine);
			pAppropriateSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			
			for (i = 0; i < iNumberOfReels; i++)
			{
				HydraSlotReel pReel = new HydraSlotReel (i, symbols, reelProbs[i], iNumberOfRows, GetRectForReel(iSetID, i), true);
				// Every reel scales towards the centre of the whole reel area, taken from
				// GetRectForAllReels, rather than towards its own centre.
				pReel.SetMinimumScalePosition(GetRectForAllReels().Center());
				pReel.SetAlwaysAdjustReelWhenStopping(true);
				pReel.SetDoesReelWindUpBeforeSpinning(false);
				pReel.SetStandardReelSpinSpeed(0.00257f);
				pAppropriateSet.Add(pReel);
			}
			
			//Only the free spins reel set starts hidden
            if (iSetID == 1)
            {
				pAppropriateSet.SetIsActive(false);
				pAppropriateSet.SetIsVisible(false);
				pAppropriateSet.SetDoBroadcastLineInfo(false);
			}
			else
			{
				pAppropriateSet.SetIsActive(true);
				pAppropriateSet.SetIsVisible(true);
				pAppropriateSet.SetDoBroadcastLineInfo(true);
			}
			
			//init the reel set, if appropriate, variables
			pAppropriateSet.Init();
			pListReelSets.Add(pAppropriateSet);
		}
		//Inits the container for each unique symbol that can appear and all of its required params defined in the HCHDAssetMap with unique variables like symbol rank, pay per count, and associated animations.
		protected override void InitSymbolLists()
		{
			int i = 0;
			// Every symbol composition gets a clip rect relative to the single SYMBOL rectangle,
			// so all symbols share one cell size.
			PhantomRect pSymbolRect = assetMap_HCHD.pSlotCoords.GetRect ((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.SYMBOL);
			
			assetMap_HCHD.pAEC_SymbolWild.CreateRelativeClipRect (pSymbolRect);
			assetMap_HCHD.pAEC_SymbolA_CigarBox.CreateRelativeClipRect (pSymbolRect);
			assetMap_HCHD.pAEC_SymbolB_Rum.CreateRelativeClipRect (pSymbolRect);
			assetMap_HCHD.pAEC_SymbolC_Mojito.CreateRelativeClipRect (pSymbolRect);
			assetMap_HCHD.pAEC_SymbolD_Dominoes.CreateRelativeClipRect (pSymbolRect);
			assetMap_HCHD.pAEC_SymbolE_Cigars.CreateRelativeClipRect (pSymbolRect);
			assetMap_HCHD.pAEC_SymbolF_Maracas.CreateRelativeClipRect (pSymbolRect);
			assetMap_HCHD.pAEC_SymbolG_Ace.CreateRelativeClipRect (pSymbolRect);
			assetMap_HCHD.pAEC_SymbolH_King.CreateRelativeClipRect (pSymbolRect);
			assetMap_HCHD.pAEC_SymbolI_Queen.CreateRelativeClipRect (pSymbolRect);
			assetMap_HCHD.pAEC_SymbolJ_Jack.CreateRelativeClipRect (pSymbolRect);
			assetMap_HCHD.pAEC_FS_SymbolWild.CreateRelativeClipRect (pSymbolRect);
			assetMap_HCHD.pAEC_FS_SymbolA_CigarBox.CreateRelativeClipRect (pSymbolRect);
			assetMap_HCHD.pAEC_FS_SymbolB_Rum.CreateRelativeClipRect (pSymbolRect);
			assetMap_HCHD.pAEC_FS_SymbolC_Mojito.CreateRelativeClipRect (pSymbolRect);
			assetMap_HCHD.pAEC_FS_SymbolD_Dominoes.CreateRelativeClipRect (pSymbolRect);
			assetMap_HCHD.pAEC_FS_SymbolE_Cigars.CreateRelativeClipRect (pSymbolRect);
			assetMap_HCHD.pAEC_FS_SymbolF_Maracas.CreateRelativeClipRect (pSymbolRect);
			assetMap_HCHD.pAEC_FS_SymbolG_Ace.CreateRelativeClipRect (pSymbolRect);
			assetMap_HCHD.pAEC_FS_SymbolH_King.CreateRelativeClipRect (pSymbolRect);
			assetMap_HCHD.pAEC_FS_SymbolI_Queen.CreateRelativeClipRect (pSymbolRect);
			assetMap_HCHD.pAEC_FS_SymbolJ_Jack.CreateRelativeClipRect (pSymbolRect);

			//Main
			for (i = 0; i < (int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.NUM_SYMBOLS; i++)
			{
				// Symbol i is created with ID i, its main-game animation and the SYMBOL rect's
				// width and height; pays come from the math model by the same ID.
				HydraSymbol pSymbol = new HydraSymbol(i, assetMap_HCHD.pAnims_Main[i], assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.SYMBOL).w,
				                                      assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.SYMBOL).h);

				pSymbol.SetSymbolPay (this.mathModel.GetHydraSymbolPays(i));
				// Reads iSymbolRank, so InitSymbolRanks must have filled it before this runs; the
				// free-spins symbols get no rank.
				pSymbol.SetSymbolRank (iSymbolRank [i]);
				
				this.pSymbols_Main [i] = pSymbol;
			}
			
			//Free
			for (i = 0; i < (int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.NUM_SYMBOLS; i++)
			{
				HydraSymbol pSymbol = new HydraSymbol(i, assetMap_HCHD.pAnims_Free[i], assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.SYMBOL).w,
				                                      assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.SYMBOL).h);
				pSymbol.SetSymbolPay (this.mathModel.GetHydraSymbolPays(i));
				this.pSymbols_Free [i] = pSymbol;
			}
			//Set up the AECs for the Symbols Main
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.WILD].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_SymbolWild);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.COMPASS].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_SymbolWild);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.BONUS].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_SymbolBonus);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.ACE_1].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_SymbolA_CigarBox);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.KING_1].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_SymbolB_Rum);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.QUEEN_3].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_SymbolC_Mojito);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.ACE_2].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_SymbolD_Dominoes);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.KING_2].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_SymbolE_Cigars);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.QUEEN_2].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_SymbolF_Maracas);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.ACE_3].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_SymbolG_Ace);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.KING_3].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_SymbolH_King);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.QUEEN_1].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_SymbolI_Queen);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.JACK_1].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_SymbolJ_Jack);
			//Set up the AECs for the Symbols Free
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.WILD].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_SymbolWild);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.COMPASS].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_FS_SymbolWild);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.BONUS].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_SymbolBonus);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.ACE_1].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_FS_SymbolA_CigarBox);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.KING_1].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_FS_SymbolB_Rum);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.QUEEN_3].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_FS_SymbolC_Mojito);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.ACE_2].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_FS_SymbolD_Dominoes);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.KING_2].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_FS_SymbolE_Cigars);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.QUEEN_2].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_FS_SymbolF_Maracas);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.ACE_3].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_FS_SymbolG_Ace);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.KING_3].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_FS_SymbolH_King);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.QUEEN_1].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_FS_SymbolI_Queen);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.JACK_1].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_FS_SymbolJ_Jack);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.WILD].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.COMPASS].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.ACE_1].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.KING_1].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.QUEEN_3].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.ACE_2].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.KING_2].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.QUEEN_2].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.ACE_3].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.KING_3].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.QUEEN_1].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.JACK_1].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight);
			
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.WILD].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.COMPASS].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.ACE_1].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight_FS);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.KING_1].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight_FS);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.QUEEN_3].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight_FS);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.ACE_2].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight_FS);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.KING_2].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight_FS);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.QUEEN_2].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight_FS);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.ACE_3].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight_FS);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.KING_3].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight_FS);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.QUEEN_1].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight_FS);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.JACK_1].SetAECompAsSymbolAnimation (assetMap_HCHD.pAEC_Highlight_FS);
			//Wild assigns
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.WILD].SetWildBehavior (true, true);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.COMPASS].SetWildBehavior (true, true);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.WILD].SetWildBehavior (true, true);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.COMPASS].SetWildBehavior (true, true);
			//The landing compass symbol is wild as well
			pSymbols_Main [11].SetWildBehavior (true, true);
			pSymbols_Free [11].SetWildBehavior (true, true);
			//Bonus | Scatter assigns
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.BONUS].SetIsBonusSymbol(true);
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.BONUS].SetIsScatterSymbol(true);
			// Replaces the math-model pays of the main bonus symbol with an array whose only
			// non-zero entry is 3, at index 2; the free-spins bonus symbol keeps its math-model
			// pays.
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.BONUS].SetSymbolPay(new int[]{0,0,3,0,0});
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.BONUS].SetIsBonusSymbol(true);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.BONUS].SetIsScatterSymbol(true);
			// Both bonus symbols are flagged as bonus and scatter, which is what
			// GetNumberOfBonusSymbolsOnReel tests through IsBonusSymbol.
			pSymbols_Main [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.BONUS].SetRenderBehavior(true, true);
			pSymbols_Free [(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.BONUS].SetRenderBehavior(true, true);
		}

		public override void InitCelebrations()
		{
			base.InitCelebrations ();
			//Initialize a custom class that inherits HydraSlotCelebration, which handles celebrations when the player wins
			this.pSlotCelebrationManager = new HavanaCubanaHDSlotCelebrations(ShowAsCash);
			//InitFreeSpinSamples sets the samples to play during the free spins
			((HavanaCubanaHDSlotCelebrations)pSlotCelebrationManager).InitFreeSpinSamples(assetMap_HCHD.pSample_Cuba_FGMusicLoop_01, assetMap_HCHD.pSample_SJSFGRack, assetMap_HCHD.pSample_SJSFGRackEnd);
			((HavanaCubanaHDSlotCelebrations)pSlotCelebrationManager).AddMainAreaAnimatingTileMap(assetMap_HCHD.pAEC_BigWin, 1, assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.BIGWIN));
			((HavanaCubanaHDSlotCelebrations)pSlotCelebrationManager).AddCustomParticleSystemForBigWin(assetMap_HCHD.pParticleSystem_BigWinBG, assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.BIGWIN));		
			((HavanaCubanaHDSlotCelebrations)pSlotCelebrationManager).AddMainParticleSystem (assetMap_VelranexBase.pParticle_CoinsAndBills, 1);
			((HavanaCubanaHDSlotCelebrations)pSlotCelebrationManager).SetBigWinSounds (assetMap_HCHD.pSample_Cuba_BigWin, assetMap_HCHD.pSample_Cuba_CoinCashBurst);
			((HavanaCubanaHDSlotCelebrations)pSlotCelebrationManager).SetBangups(assetMap_HCHD.pSamples_Bangups);
		}

		#endregion Reel/Symbol Inits & Handlers
		
		#region Phantom Inits
		public override void InitPhantomTextures ()
		{
			base.InitPhantomTextures ();
			// Supplies the base with the reel-plate textures for the main game and for free spins;
			// InitPhantomSprites then positions the two plate sprites.
			reelPlateDrawable = assetMap_HCHD.pTexture_ReelPlateDrawable;
			freeSpinReelPlateDrawable = assetMap_HCHD.pTexture_FSReelPlateDrawable;
		}

		public override void InitPhantomSprites ()
		{
			base.InitPhantomSprites ();
			int i = 0;
			spriteReelPlate.SetMidPosition(assetMap_HCHD.pSlotCoords.GetMidPoint((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.REEL_PLATE));
			spriteFreeSpinReelPlate.SetMidPosition(assetMap_HCHD.pSlotCoords.GetMidPoint((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.REEL_PLATE_ALT));

			pSprite_5ofaKind.CreateFromAnimatingAEComposition(assetMap_HCHD.pAEC_FiveOfAKind);
			pSprite_5ofaKind.SetMidPosition(assetMap_HCHD.pSlotCoords.GetMidPoint((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.BIGWIN));
			pSprite_5ofaKind.SetFadeLevel(0f);
			// Sized by iNumberOfReels, while the compass arrays hold five; the loop below writes
			// pSprites_Compass[i] for each reel, so the reel count must not exceed five.
			pSprites_FullReelAnticipation = new PhantomSprite[this.iNumberOfReels];

			for(i = 0; i < this.iNumberOfReels; i++)
			{
				pSprites_FullReelAnticipation[i] = new PhantomSprite();
				// Each reel gets its own anticipation particle system, created hidden;
				// DoReelAnticipation and the drum anticipation fade it in and centre it on its
				// reel.
				pSprites_FullReelAnticipation[i].CreateFromParticleSystem(assetMap_HCHD.pParticleSystems_FullReelAnticipation[i]);
				pSprites_FullReelAnticipation[i].SetFadeLevel(0f);
				pSprites_Compass [i] = new PhantomSprite (assetMap_HCHD.pTexture_CompassBackground);
				pSprites_Compass [i].SetFadeLevel (0f);
				pSprites_CompassArrow [i] = new PhantomSprite (assetMap_HCHD.pTileMap_CompassArrow);
				pSprites_CompassArrow [i].SetFadeLevel (0f);
			}
			pSprite_DrumsAnticipation.CreateFromAnimatingAEComposition(assetMap_HCHD.pAEC_Congas);
			pSprite_DrumsAnticipation.SetMidPosition (0.5f, 0.5f);
			pSprite_DrumsAnticipation.SetFadeLevel (0f);
			
			pSprite_FSTransIn.CreateFromParticleSystem(assetMap_HCHD.pParticleSystem_FreeGamesIntroAndLoop);
			pSprite_FSTransIn.SetMidPosition(0.5f, 0.5f);
			
			pSprite_FSTransInOutro.CreateFromParticleSystem(assetMap_HCHD.pParticleSystem_FreeGamesOutro);
			pSprite_FSTransInOutro.SetMidPosition(0.5f, 0.5f);
			
			pSprite_FSTally.CreateFromParticleSystem(assetMap_HCHD.pParticleSystem_AwardScreenIntroAndLoop);
			pSprite_FSTally.SetMidPosition(0.5f, 0.5f);
			
			pSprite_FSTallyOutro.CreateFromParticleSystem(assetMap_HCHD.pParticleSystem_AwardScreenOutro);
			pSprite_FSTallyOutro.SetMidPosition(0.5f, 0.5f);
			
			// The tally text starts empty and hidden; InitFSTallyBonus fades it in once the award
			// screen has started.
			pSprite_TallyFont.CreateFromText(string.Empty, assetMap_HCHD.pFont_TallyFont);
			pSprite_TallyFont.SetMidPosition(assetMap_HCHD.pSlotCoords.GetMidPoint((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.TALLY));
			pSprite_TallyFont.SetDrawWithinWidth(assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.TALLY).w);
			pSprite_TallyFont.SetFadeLevel(0f);
			
			// The accumulator draws its counting value into pSprite_TallyFont; UpdateFSTallyBonus
			// feeds it the free-spins win, and RenderGameOverlay updates it each frame.
			creditAccumulator_Tally = new CreditAccumulator(pSprite_TallyFont);
			creditAccumulator_Tally.SetUsesAbbreviatedMoneyString (true);
			
			//The game logo
			pSprite_Logo.CreateFromAnimatingAEComposition(assetMap_HCHD.pAEC_Logo);
			pSprite_Logo.SetMidPosition(0.5f, 0.5f);
			pSprite_Logo.SetFadeLevel(1f);
		}
		#endregion Phantom Inits

		/// <summary>
		/// Gives eight symbols a rank equal to their own symbol ID; all other entries keep the
		/// values set by the base.
		/// </summary>
		protected override void InitSymbolRanks()
		{
			base.InitSymbolRanks ();
			iSymbolRank[(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.WILD] =	 (int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.WILD;
			iSymbolRank[(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.ACE_1] =	 (int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.ACE_1;
			iSymbolRank[(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.KING_1] =	 (int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.KING_1;
			iSymbolRank[(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.QUEEN_3] =	 (int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.QUEEN_3;
			iSymbolRank[(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.ACE_2] =	 (int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.ACE_2;
			iSymbolRank[(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.KING_2] = 	(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.KING_2;
			iSymbolRank[(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.QUEEN_2] = 	(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.QUEEN_2;
			iSymbolRank[(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.ACE_3] = 	(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.ACE_3;
		}

		//Instead of being hardcoded, 'GetHandlerFunctionForReelSet(...)' returns a published/defined protected/local object of 'DelegateHandleReelLandedEvent' per reelSet
		public HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int reelSetID)
		{
			switch(reelSetID){ case 0: handler = HandleReelLandedEventForMainSet; break; case 1: handler = HandleReelLandedEventForFreeSet; break;}
			return handler;
		}
		//Handles various reel-landed situations - Per-reel events ONLY
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			// Runs for each reel as it lands and does the per-reel work in a set order: end any
			// anticipation on that reel, tell the next reel to stop, check for the bonus-symbol
			// run, show the compass hit, manage the drum anticipation and play the stop sound.
			base.HandleReelLandedEvent(iSetID, iReelID);
			
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			if (this.m_bDoingAnticipation)
			{
				StopReelAnticipation(iSetID, iReelID);
			}
			
			// Each landing asks the next reel to stop, so reels land in order 0 to 4; with
			// insta-spins on, this chaining is skipped.
			if (iReelID < iNumberOfReels - 1 && !bInstaSpinsEnabled)
			{
				pListReelSets[iSetID].StopReel(iReelID + 1, fBaseReelStopTime);
			}
			
			// Skips the bonus check once not enough reels remain; for example with no bonus
			// symbols landed, reel 2 gives 5 - 2 + 0 = 3 and is checked, while reel 3 gives 2 and
			// is not.
			if ((iNumberOfReels - iReelID + iNumberOfBonusSymbolsLanded) > 2)
			{
				HandlePossibilityOfBonusSymbolLanding(iSetID, iReelID);
			}
			// IsCompassOnReel also records the compass position in pList_CompassLocations, so this
			// per-landing call is what fills the list the compass round later walks.
			if (IsCompassOnReel (iReelID)) {
				PlayCompassHitAnim (fTime, iReelID);
				assetMap_HCHD.pSample_Cuba_DWild_Hit.Play ();
			}
			
			if (!bInstaSpinsEnabled)
			{
				// The drum anticipation lights reels 1 and 3; each sprite fades out as its own
				// reel lands, and the flag is cleared when the last reel lands.
				if (bDoingDrumAnticipation)
				{ 
					//Fade out the drum anticipation on reels 2 and 4 as they land
					if (iReelID == 1) { pSprites_FullReelAnticipation [1].QueueFade (fTime, 1f, 0f, poofAnimTime); }
					if (iReelID == 3) { pSprites_FullReelAnticipation [3].QueueFade (fTime, 1f, 0f, poofAnimTime); }
					if (iReelID == 4) { bDoingDrumAnticipation = false; }
				}
			}
			PlayReelStop (iReelID);
		}

		/// <summary>
		/// Finds the bonus symbol's row on the landed reel and queues a hit animation on it,
		/// lasting the composition's length plus 2000 ms; the composition is cloned so each hit
		/// runs its own animation state.
		/// </summary>
		protected void PlayBonusHitLanding(float fTime, int iAppropriateSet, int reelID, int iNumberOfBonusSymbolsLanded)
		{
			//Add an action to the symbol that has just landed that triggers the bonus hit animation
			HydraSymbol ppPreLand = ((HydraReelSet)pListReelSets[iAppropriateSet]).GetHydraSymbolImage(reelID, ((HydraReelSet)pListReelSets[iAppropriateSet]).GetSymbolRowOnReel(reelID, (int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.BONUS));
			AnimatingAEComposition ppAEC_BonusAnticipation = assetMap_HCHD.pAEC_SymbolBonus.Clone ();
			if (!bInstaSpinsEnabled)
				ppPreLand.AddHydraActionToQueue (new HydraSymbolActionHitAnimation(fTime, ppAEC_BonusAnticipation.GetAnimationDuration () + 2000f, ppAEC_BonusAnticipation));
		}
			
		/// <summary>
		/// Shows the compass background and arrow over the landed compass 375 ms after landing:
		/// they appear at once at 0.57 scale and grow to full size over 300 ms, so a landing at
		/// time t is full size at t + 675.
		/// </summary>
		protected void PlayCompassHitAnim(float fTime, int reel)
		{
			fTime += 375f;
			float fSlowModAmt = 0.57f;
			
			// Only visible rows 1 to 4 are searched, and only the first compass found on the reel
			// is used for placement.
			for (int i=1; i<5; i++) {
				if (pListReelSets [GetAppropriateReelSet ()].GetHydraSymbolImage (reel, i).GetIndex() == 11) {
					if (!bInstaSpinsEnabled) {
						PhantomPoint pp = new PhantomPoint (pListReelSets [GetAppropriateReelSet ()].GetSymbolMidPosition (reel, i).x, pListReelSets [GetAppropriateReelSet ()].GetSymbolMidPosition (reel, i).y);
						pSprites_Compass [reel].SetMidPosition (pp);
						pSprites_CompassArrow [reel].SetMidPosition (pp);
					}
					break;
				}
			}
			
			if (!bInstaSpinsEnabled) {
				pSprites_Compass [reel].SetScale(fSlowModAmt);
				pSprites_CompassArrow [reel].SetScale(fSlowModAmt);
				pSprites_Compass [reel].QueueFade (fTime, 0f, 1f, 0);
				pSprites_CompassArrow [reel].QueueFade (fTime, 0f, 1f, 0);
				pSprites_Compass [reel].QueueScale (fTime, 0.57f, 1f, 300);
				pSprites_CompassArrow [reel].QueueScale (fTime, 0.57f, 1f, 300);
			}
		}

		//Returns whether or not the compass is on the specified reel
		protected bool IsCompassOnReel(int reel)
		{
			for (int i=1; i<5; i++) {
				if (pListReelSets [GetAppropriateReelSet ()].GetHydraSymbolImage (reel, i).GetIndex() == 11) {
					pList_CompassLocations.Add(new SlotSymbolPosition(reel, i));
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns false, so the adjacency checks elsewhere in this class never cut a bonus count
		/// short and every bonus symbol counts.
		/// </summary>
		protected bool GameDoesAdjacentBonusTriggers()
		{
			return false;
		}

		/// <summary>
		/// Tracks an unbroken run of bonus symbols starting on reel 1, checking only reels 1 to 3:
		/// a bonus on reel N counts only if N - 1 have already landed. With bonus symbols on reels
		/// 1 and 2, the count reaches 2 at reel 2 and reel 3 gets anticipation.
		/// </summary>
		protected void HandlePossibilityOfBonusSymbolLanding(int iSetID, int iReelID)
		{
			if (iReelID > 0 && iReelID < 4)
			{
				// Skill stop suppresses both the landing sound and the hit animation, and the run
				// count is not advanced either.
				if (GetNumberOfBonusSymbolsOnReel(iSetID, iReelID) > 0 && iNumberOfBonusSymbolsLanded == (iReelID-1) && !m_bDoingSkillStop)
				{
					PlayBonusLanding (iSetID, iReelID);					
					PlayBonusHitLanding(PhantomUtil.PhantomGetTimeMS(), 0, iReelID, iNumberOfBonusSymbolsLanded);
					iNumberOfBonusSymbolsLanded++;
				}
				
				// Anticipation is started only from reel 2 with a full run of two, so it can only
				// ever target reel 3.
				if (iNumberOfBonusSymbolsLanded == iReelID && iReelID == 2)
				{
					// With adjacency off, the first operand is always true, so this test always
					// passes.
					if (!GameDoesAdjacentBonusTriggers() || (iReelID + 1) == iNumberOfBonusSymbolsLanded)
					{
						//Sets the next reel to stop, while also starting its anticipation
						DoReelAnticipation(iSetID, iReelID + 1, false);
					}
				}
			}
		}

		protected void HandleReelLandedEventForMainSet(int iSetID, int iReelID)
		{
			HandleReelLandedEvent(iSetID, iReelID);
		}
		
		protected void HandleReelLandedEventForFreeSet(int iSetID, int iReelID)
		{
			HandleReelLandedEvent(iSetID, iReelID);
		}

		/// <summary>
		/// Plays a rising landing sample for the second and third bonus symbols of the run, on
		/// reels 2 and 3; reel 1 has no sample.
		/// </summary>
		protected void PlayBonusLanding(int iSetID, int iReelID)
		{
			if (!bInstaSpinsEnabled)
			{
				switch (iReelID)
				{
				case 2:
					assetMap_HCHD.pSample_ST1_BG_Ant2.Play();
					break;
				case 3:
					assetMap_HCHD.pSample_ST1_BG_Ant3.Play();
					break;
				}
			}
		}

		protected void PlayReelStop(int reel)
		{
			if (!bInstaSpinsEnabled)
			{
				if (reel == 4) { assetMap_HCHD.pSample_ST_BG_ReelStop5.Play (); }
				else { assetMap_HCHD.pSample_ST_BG_ReelStop1_4.Play (); }
			}
		}

		/// <summary>
		/// Counts bonus symbols in rows 1 to iNumberOfRows of one reel; since
		/// OneTriggerSymbolPerReelMax returns false, a reel with two bonus symbols counts 2.
		/// </summary>
		protected int GetNumberOfBonusSymbolsOnReel(int iSetID, int iReelID)
		{
			int i_Ret = 0;
			int iCurRow = 0;
			//Only the visible rows are checked
			iCurRow = 1;
			while (iCurRow <= iNumberOfRows)
			{
				HydraSymbol pSymbol = pListReelSets[iSetID].GetHydraSymbolImage(iReelID, iCurRow);
				//If we are on a bonus symbol
				if (pSymbol.IsBonusSymbol())
				{
					i_Ret++;
					if (this.OneTriggerSymbolPerReelMax()) { break; }
				}
				iCurRow++;
			}
			return i_Ret;
		}

		protected bool OneTriggerSymbolPerReelMax()
		{
			return false;
		}

		/// <summary>
		/// Sums GetNumberOfBonusSymbolsOnReel over every reel of the given set.
		/// </summary>
		protected int GetTotalNumberOfBonusSymbolsOnReels(int iSetID)
		{
			int i_Ret = 0;
			int iCurReel = 0;
			
			iCurReel = 0;
			
			while (iCurReel < iNumberOfReels)
			{
				i_Ret += GetNumberOfBonusSymbolsOnReel(iSetID, iCurReel);
				iCurReel++;
			}
			
			return i_Ret;
		}

		/// <summary>
		/// Counts through all reels by passing iNumberOfReels as the exclusive end reel;
		/// AddPrePayBonusRoundsToQueue needs exactly 3 from this to award free spins.
		/// </summary>
		protected int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(int iSetID)
		{
			int i_Ret = 0;
			i_Ret = (GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iSetID, iNumberOfReels));
			return i_Ret;
		}

		/// <summary>
		/// Sums bonus symbols on reels 0 up to but not including iCurReelID; for example,
		/// iCurReelID 2 counts reels 0 and 1. The adjacency break never fires while
		/// GameDoesAdjacentBonusTriggers returns false.
		/// </summary>
		protected int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(int iSetID, int iCurReelID)
		{
			int i_Ret = 0;
			int iReelTemp = 0;
			
			iReelTemp = 0;
			while (iReelTemp < iCurReelID)
			{
				i_Ret += GetNumberOfBonusSymbolsOnReel(iSetID, iReelTemp);
				if (GameDoesAdjacentBonusTriggers() && (iReelTemp + 1) != i_Ret) { break; }
				iReelTemp++;
			}
			
			return i_Ret;
		}
		//Set up reel anticipation
		protected void DoReelAnticipation(int iSetID, int iReelID, bool bIncludeAnimation)
		{
			if (bInstaSpinsEnabled || m_bDoingSkillStop || iReelID > iNumberOfReels - 1) { return; }
			
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			m_bDoingAnticipation = true;
			
			// HandlePossibilityOfBonusSymbolLanding passes false, so in that path only the delayed
			// stop and the sound happen, without the particle effect.
			if (bIncludeAnimation)
			{
				pSprites_FullReelAnticipation[iReelID].SetFadeLevel(1f);
				pSprites_FullReelAnticipation[iReelID].SetMidPositionXY(GetRectForReel(GetAppropriateReelSet (), iReelID).Center().x, GetRectForReel(GetAppropriateReelSet (), iReelID).Center().y);
				pSprites_FullReelAnticipation[iReelID].QueueStartAnimation (fTime);
			}
			
			pListReelSets[iSetID].StopReel(iReelID, GetAnticipationStopDelay ());
			PlayAnticipationSound();
		}

		/// <summary>
		/// A fixed 3000 ms delay for a reel under anticipation.
		/// </summary>
		protected float GetAnticipationStopDelay()
		{
			return 3000f;
		}

		/// <summary>
		/// Clears pending actions before hiding, so a fade still queued on the sprite cannot bring
		/// it back after the reel has landed.
		/// </summary>
		protected void StopReelAnticipation(int iSetID, int iReelID)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			if (!bInstaSpinsEnabled)
			{
				pSprites_FullReelAnticipation[iReelID].ClearActionsQueue();
				pSprites_FullReelAnticipation[iReelID].SetFadeLevel(0f);
				pSprites_FullReelAnticipation[iReelID].QueueStopAnimation (fTime);
			}
			StopAnticipationSound();
		}

		/// <summary>
		/// Both banners are updated every frame even while disabled, so each can react to
		/// SPIN_STARTED itself.
		/// </summary>
		public override void UpdateGame()
		{
			base.UpdateGame();
			
			pInfotext_NONFS.Update();
			pInfotext_FS.Update();
		}
		//Draw Full Reel Anticipation
		protected void RenderAnticipationLayer()
		{
			//This sits above the symbols
			int iCurReel = 0;
			
			iCurReel = 0;
			
			while (iCurReel < iNumberOfReels)
			{
				pSprites_FullReelAnticipation[iCurReel].Update();
				pSprites_FullReelAnticipation[iCurReel].Draw();
				iCurReel++;
			}
		}

		public override void RenderSymbolOverlayLayer()
		{
			// Draws the anticipation sprites after the base overlay, so they sit above the
			// symbols.
			base.RenderSymbolOverlayLayer();
			
			RenderAnticipationLayer();
		}
		//The developer may return null if no sound is to be played in the chance of anticipation occurring, in which case we will not do anything.
		protected PhantomSample GetAnticipationSound()
		{
			// Returns null, so PlayAnticipationSound and StopAnticipationSound do nothing.
			return null;
		}
		//Play any anticipation sound
		protected void PlayAnticipationSound()
		{
			if (GetAnticipationSound() != null) { GetAnticipationSound().Play(); }
		}
		//Stop anticipation sound
		protected void StopAnticipationSound()
		{
			if (GetAnticipationSound() != null) { GetAnticipationSound().Stop(); }
		}

		/// <summary>
		/// Clears, stops and hides the anticipation sprite on every reel; called from
		/// PostSpinCleanup whenever anticipation was flagged.
		/// </summary>
		protected void StopAllAnticipations()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			int i_CurReel = 0;
			i_CurReel = 0;
			
			while (i_CurReel < iNumberOfReels)
			{
				pSprites_FullReelAnticipation[i_CurReel].ClearActionsQueue();
				pSprites_FullReelAnticipation[i_CurReel].QueueStopAnimation(fTime);
				pSprites_FullReelAnticipation[i_CurReel].SetFadeLevel(0f);
				i_CurReel++;
			}
		}

		/// <summary>
		/// Outside free spins, awarding the remaining credits also tells the celebration manager to
		/// skill-stop its current celebration.
		/// </summary>
		public override void AwardRemainingCredits()
		{
			base.AwardRemainingCredits();
			if(!IsDoingFreeSpins){
				((HavanaCubanaHDSlotCelebrations)pSlotCelebrationManager).DoSkillStop ();
			}
		}

		/// <summary>
		/// Clears per-spin flags and counters and hides all five compass overlays with their arrow
		/// rotation reset, so a new spin starts with no leftovers from the last compass round.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			
			((HavanaCubanaHDSlotCelebrations)pSlotCelebrationManager).SetSkillStop (false);
			
			iNumberOfBonusSymbolsLanded = 0;
			bHasRetriggered = false;
			//Reset post-5ofaKind display behavior
			bSkipFoaK = false;
			bDoingNormal5OfAKind = false;
			iCurrentNumPoofs = 0;
			iMaxNumPoofs = 0;
			int i=0;
			for (i = 0; i < 5; i++) {
				pSprites_Compass[i].SetFadeLevel(0f);
				pSprites_CompassArrow[i].SetFadeLevel(0f);
				pSprites_CompassArrow[i].SetRotation(0f);
			}
			// In free spins, the poof sprites marking wilds kept from earlier compass rounds are
			// shown again at full fade; state 2 of the compass round hides them once the reel
			// symbols carry the wilds.
			if (IsDoingFreeSpins) {
				for(i=0;i<pList_CompassWildSprites.Size();i++) {
					pList_CompassWildSprites[i].SetFadeLevel(1f);
				}
			}
		}

		/// <summary>
		/// Reads set 0's symbol images, which must already hold this spin's outcome, to decide on
		/// drum anticipation before the reels stop.
		/// </summary>
		public override void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();
			float fTime = PhantomUtil.PhantomGetTimeMS();
			//Two compass symbols on reels 2 to 4 in the main game start the drum anticipation
			int iNumCompass = 0;
			// The if covers only the counting loops, so in free spins the count stays 0 and the
			// drums never start; only reels 1 to 3 and rows 1 to 4 are counted.
			if(!IsDoingFreeSpins)
			for(int i = 1;i<4;i++)
				for(int j = 1;j<5;j++)
					if(pListReelSets[0].GetHydraSymbolImage(i,j).GetIndex()==11)
						iNumCompass++;
			// Exactly two compass symbols start the drums: reel 0's stop is delayed 4200 ms, the
			// drums and the reel 1 and reel 3 effects fade in over 500 ms, and the drums fade out
			// 2700 ms later. The flag is set even with insta-spins, when no visuals are queued.
			if(iNumCompass==2)		{
				bDoingDrumAnticipation = true;
				if(!bInstaSpinsEnabled){
					pListReelSets[0].StopReel(0, 4200f);
					pSprite_DrumsAnticipation.QueueFade(fTime, 0f, 1f, poofAnimTime);
					pSprite_DrumsAnticipation.QueueStartAnimation(fTime);
					pSprite_DrumsAnticipation.QueuePlaySound(fTime, assetMap_HCHD.pSample_Cuba_Precog_DWild);
					pSprites_FullReelAnticipation[1].QueueFade(fTime, 0f, 1f, poofAnimTime);
					pSprites_FullReelAnticipation[1].SetMidPositionXY(GetRectForReel(GetAppropriateReelSet (), 1).Center().x, GetRectForReel(GetAppropriateReelSet (), 1).Center().y);
					pSprites_FullReelAnticipation[1].QueueStartAnimation (fTime);
					pSprites_FullReelAnticipation[3].QueueFade(fTime, 0f, 1f, poofAnimTime);
					pSprites_FullReelAnticipation[3].SetMidPositionXY(GetRectForReel(GetAppropriateReelSet (), 3).Center().x, GetRectForReel(GetAppropriateReelSet (), 3).Center().y);
					pSprites_FullReelAnticipation[3].QueueStartAnimation (fTime);
					fTime += 2700f;
					pSprite_DrumsAnticipation.QueueFade(fTime, 1f, 0f, poofAnimTime);
				}
			}
		}

		/// <summary>
		/// During drum anticipation, clears every anticipation sprite, hides the drums and stops
		/// their sound; the bonus-landing samples are stopped on every skill stop.
		/// </summary>
		public override void DoSkillStop()
		{
			base.DoSkillStop();
			
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			if (bDoingDrumAnticipation)
			{
				int i=0;

				for(i = 0; i < iNumberOfReels; i++)
				{
					pSprites_FullReelAnticipation[i].ClearActionsQueue();
					pSprites_FullReelAnticipation[i].QueueStopAnimation(fTime);
					pSprites_FullReelAnticipation[i].SetFadeLevel(0f);
				}
				pSprite_DrumsAnticipation.ClearActionsQueue();
				pSprite_DrumsAnticipation.SetFadeLevel(0f);
				pSprite_DrumsAnticipation.QueueStopSound(fTime, assetMap_HCHD.pSample_Cuba_Precog_DWild);
			}
			assetMap_HCHD.pSample_ST1_BG_Ant2.Stop();
			assetMap_HCHD.pSample_ST1_BG_Ant3.Stop();
		}

		/// <summary>
		/// Anticipation effects are cleared only if anticipation was flagged, and the flag is reset
		/// here, once per spin.
		/// </summary>
		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			
			if (m_bDoingAnticipation)
			{
				StopAllAnticipations();
				m_bDoingAnticipation = false;
			}
		}

		/// <summary>
		/// Returns 1 in free spins and 0 otherwise, matching the order in which InitReelSets
		/// appended the sets.
		/// </summary>
		protected int GetAppropriateReelSet()
		{
			if (IsDoingFreeSpins)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}

		//Set up winning lines for bonus games
		protected void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			PhantomArrayList<HydraSymbol> symbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol pSymbol = null;
			int iActual_SetID = iSetIDToQuery;
			
			WinningLineInfo pFSWinningLine = new WinningLineInfo();
			pFSWinningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			for (int i = 0; i < pListReelSets[iActual_SetID].GetNumberOfReels(); i++)
			{
				int iNumBonusSymbolsThatWillTriggerBonusThroughReel = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iActual_SetID, i);

				for (int j = 1; j < (pListReelSets[iActual_SetID].GetNumberOfVisibleRowsForReel(i) + 1); j++)
				{
					pSymbol = pListReelSets[iActual_SetID].GetHydraSymbolImage(i, j);
					
					if (pSymbol.IsBonusSymbol())
					{
						if (!GameDoesAdjacentBonusTriggers() || iNumBonusSymbolsThatWillTriggerBonusThroughReel == i)
						{
							pFSWinningLine.AddSymbolOfInterest(i, j);
							pFSWinningLine.SetWinningHydraSymbol(pSymbol);
							symbols.Add(pSymbol);
						}
					}
				}
			}
			
			pFSWinningLine.winningSymbolCount = symbols.Size();
			pFSWinningLine.SetSymbolsInPayline(symbols);
			pFSWinningLine.payboxColor = new PhantomColor(0.99215686f, 0.54901963f, 0f, 1f);
			
			// The line is drawn on the reel set only when the bonus asks to show payline info, as
			// the free-spins award does; the line itself is always stored.
			if(pBonusInfo.bNeedsToShowPaylineInfo) { ((HydraReelSet)pListReelSets[iActual_SetID]).AddWinningLine(pFSWinningLine); }
			
			(pBonusInfo).line = pFSWinningLine;
		}

		/// <summary>
		/// Queues before payout, in this order: buffer, trans-in and free-spins award when the main
		/// game shows exactly three bonus symbols, then the compass round, then five-of-a-kind.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			
			if (!IsDoingFreeSpins && GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(0) == 3)
			{ 	
				AddBufferBonusToQueue(theQueue);
				AddTransInBonusToQueue(theQueue);
				AddFreeSpinsBonusToQueue(theQueue); 
			}
			// Any compass on reels 1 to 3 queues the compass round; otherwise in free spins the
			// sticky-wild round re-applies wilds kept from earlier compass rounds.
			if(IsThereAtLeastOneCompassSymbolOnTheReels()) { AddCompassWildBonusToQueue(theQueue); }
			else if(IsDoingFreeSpins) { AddStickyWildBonusToQueue(theQueue); }
			// Five-of-a-kind is queued only when a payline has five symbols, insta-spins are off
			// and the win is not large enough for a celebration; bDoingNormal5OfAKind then stops
			// the compass round from adding a second one.
			if(IsThereAtLeastOneFiveOfAKindPayline() && !bInstaSpinsEnabled && !((HavanaCubanaHDSlotCelebrations)pSlotCelebrationManager).IsCelebrationPossible(GetTotalBetAmount(true), GetDummyTotalWinAmount()))
			{ 
				AddFiveOfAKindBonusToQueue(theQueue);
				bDoingNormal5OfAKind = true;
			}
		}
		/// <summary>
		/// At the end of free spins, when the count is zero and no retrigger happened, queues the
		/// tally and then the trans-out; in the main game, three or more bonus symbols add the
		/// after-transition round.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered)
			{
				AddTallyBonusToQueue(theQueue);
				AddTransOutBonusToQueue(theQueue);
			}
			if (GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(GetAppropriateReelSet ()) >= 3 && !IsDoingFreeSpins)
			{
				AddAfterTransitionBonusToQueue(theQueue);
			}
		}

		/// <summary>
		/// Only TRANS_IN waits, 2200 ms, or 10 ms with insta-spins; every other ID gets 10 ms.
		/// </summary>
		protected float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			if (iBonusID == (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.TRANS_IN) { return bInstaSpinsEnabled ? 10f : 2200f; }
			return 10f;
		}

		/// <summary>
		/// The listed IDs all use 10 ms; any other ID, such as FIVE_OF_KIND, COMPASS or STICKYWILD,
		/// takes 3000 ms, or 10 ms with insta-spins.
		/// </summary>
		protected float GetTimeToTransitionOutOfForBonus(int iBonusID)
		{
			switch (iBonusID)
			{
			case (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.FS_WON:
				return 10f;
			case (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.TRANS_IN:
				return 10f;
			case (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.TRANS_OUT:
				return 10f;
			case (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.RETRIGGER:
				return 10f;
			case (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.CLICK_TO_CONTINUE:
				return 10f;
			case (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.TALLY:
				return 10f;
			case (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.AFTER_TRANSITIONS:
				return 10f;
			default:
				return bInstaSpinsEnabled ? 10f : 3000f;
			}
		}

		/// <summary>
		/// Always awards 5 free spins, whatever the reel set.
		/// </summary>
		protected int GetNumberOfFreeSpinsAwarded(int iSetID)
		{
			int iRetVal = 5;
			return iRetVal;
		}

		protected int GetNumberOfRetriggerSpinsAwarded()
		{
			int iRetVal = 0;//No retriggers
			
			return iRetVal;
		}

		/// <summary>
		/// The buffer round has zero show and transition times; its length comes only from the 1000
		/// ms dummy action queued in InitBufferBonus.
		/// </summary>
		protected void AddBufferBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.bNeedToShowTriggeredText = true;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.BUFFER;
			pBonusInfo.fTimeToShowTriggered = 0f;
			pBonusInfo.fTimeToTransitionOutOf = 0f;
			pBonusInfo.m_bUsePayoutTaskQueue = false;
			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(pBonusInfo, theQueue);
		}

		/// <summary>
		/// The bonus-symbol line is attached to the trans-in round but not drawn, since payline
		/// info is off for it.
		/// </summary>
		protected void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.bNeedToShowTriggeredText = true;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.TRANS_IN;
			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue = false;
			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			SetWinningLinesForBonus(pBonusInfo, GetAppropriateReelSet ());
			AddBonusToQueue(pBonusInfo, theQueue);
		}

		/// <summary>
		/// The award round is a FREE_SPINS task with its own payout task queue; the
		/// click-to-continue round is put into that inner queue, so it runs as part of the award.
		/// The award is the 5 spins from GetNumberOfFreeSpinsAwarded.
		/// </summary>
		protected void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = true;
			pBonusInfo.bNeedToShowTriggeredText = true;
			pBonusInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
			pBonusInfo.iUniqueID = (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.FS_WON;
			pBonusInfo.fTimeToShowTriggered = 250f;
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue = true;
			pBonusInfo.iFreeSpinCount = GetNumberOfFreeSpinsAwarded(GetAppropriateReelSet());
			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddClickToContinueBonusToFreeSpinsQueue(pBonusInfo.m_TaskQueue);
			SetWinningLinesForBonus(pBonusInfo, GetAppropriateReelSet());
			AddBonusToQueue(pBonusInfo, theQueue);
		}
		//Belongs with above
		protected void AddClickToContinueBonusToFreeSpinsQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.CLICK_TO_CONTINUE;
			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue = false;
			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(pBonusInfo, theQueue);
		}

		protected void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.bNeedToShowTriggeredText = true;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.RETRIGGER;
			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue = false;
			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(pBonusInfo, theQueue);
		}

		protected void AddFiveOfAKindBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.FIVE_OF_KIND;
			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue = false;
			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(pBonusInfo, theQueue);
		}

		/// <summary>
		/// Same round as AddFiveOfAKindBonusToQueue, but pushed to the front of the current task
		/// queue, so it runs right after the compass round that calls it.
		/// </summary>
		protected void AddFiveOfAKindBonusToQueueFromCompass()
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.FIVE_OF_KIND;
			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue = false;
			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			GetRelevantTaskQueue().PushFront(pBonusInfo);
		}

		/// <summary>
		/// COMPASS round; its show time is 10 ms and its transition time falls to the 3000 ms
		/// default.
		/// </summary>
		protected void AddCompassWildBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.COMPASS;
			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue = false;
			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(pBonusInfo, theQueue);
		}
		
		/// <summary>
		/// STICKYWILD round, queued on free spins without a new compass; it only rewrites stored
		/// wild positions and finishes on its first update.
		/// </summary>
		protected void AddStickyWildBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.STICKYWILD;
			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue = false;
			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(pBonusInfo, theQueue);
		}
		
		protected void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.TALLY;
			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue = false;
			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(pBonusInfo, theQueue);
		}
		
		protected void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.TRANS_OUT;
			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue = false;
			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(pBonusInfo, theQueue);
		}
		
		protected void AddAfterTransitionBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();
			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.AFTER_TRANSITIONS;
			pBonusInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue = false;
			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(pBonusInfo, theQueue);
		}

		/// <summary>
		/// The alarm sample plays when the trans-in or retrigger round is triggered; other rounds
		/// start silently here.
		/// </summary>
		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();
			
			if (GetCurrentBonusID() == (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.RETRIGGER || GetCurrentBonusID() == (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.TRANS_IN)
			{
				if (GetTriggeredBellSample() != null) { GetTriggeredBellSample().Play(); }
			}
		}

		protected PhantomSample GetTriggeredBellSample()
		{
			return assetMap_HCHD.pSample_Cuba_FGAlarm_Fade2Sec;
		}

		/// <summary>
		/// Dispatches the start of each round by its unique ID; IDs with no branch, such as FS_WON
		/// or RETRIGGER, get only the base start.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();
			
			if (GetCurrentBonusID() == (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.TRANS_IN)
			{
				InitFSTransIn();
			}
			else if (GetCurrentBonusID() == (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.CLICK_TO_CONTINUE)
			{
				InitFSClickToContinue();
			}
			else if (GetCurrentBonusID() == (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.TRANS_OUT)
			{
				InitFSTransOut();
			}
			else if (GetCurrentBonusID() == (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.FIVE_OF_KIND)
			{
				InitFiveOfAKind();
			}
			else if (GetCurrentBonusID() == (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.TALLY)
			{
				InitFSTallyBonus();
			}
			else if (GetCurrentBonusID() == (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.AFTER_TRANSITIONS)
			{
				InitAfterTransitionBonus();
			}
			else if (GetCurrentBonusID() == (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.COMPASS)
			{
				InitCompassWildBonus();
			}
			else if (GetCurrentBonusID() == (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.STICKYWILD)
			{
				InitStickyWildBonus();
			}
			else if (GetCurrentBonusID() == (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.BUFFER)
			{
				InitBufferBonus();
			}
		}

		/// <summary>
		/// Queues a one-second wait that UpdateBufferBonus polls; with insta-spins nothing is
		/// queued.
		/// </summary>
		protected void InitBufferBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			if (!bInstaSpinsEnabled) { pSprite_DummyTimer.QueueDummyAction(fTime, 1000f); }
		}

		/// <summary>
		/// Loops the button-wait sample, starts the intro particles and queues an 850 ms wait;
		/// UpdateFSTransIn finishes once it has passed, and the loop sample keeps playing until the
		/// click.
		/// </summary>
		protected void InitFSTransIn()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			if (!bInstaSpinsEnabled)
			{
				assetMap_HCHD.pSample_Cuba_FGButtonWait.Loop();
				pSprite_FSTransIn.QueueStartAnimation(fTime);
				fTime += 850f;
				pSprite_DummyTimer.QueueDummyAction(fTime, 1f);
			}
		}

		/// <summary>
		/// Sets state 3, which UpdateFSClickToContinue waits in, and swaps to the free-spins reel
		/// set and banner now, while the intro particles still cover the reels.
		/// </summary>
		protected void InitFSClickToContinue()
		{
			iSubGameState = 3;
			CalibrateFreeSpins();
			pInfotext_NONFS.SetEnabled(false);
			pInfotext_FS.SetEnabled(true);
		}

		/// <summary>
		/// Fades the free-spins music out over 100 ms; UpdateFSTransOut ends the round on its first
		/// update.
		/// </summary>
		protected void InitFSTransOut()
		{
			((HavanaCubanaHDSlotCelebrations)pSlotCelebrationManager).StopFreeSpinMusic(100f);
		}

		/// <summary>
		/// Shows the banner and sound and starts a 4000 ms timer on pSprite_5ofaKindTimer; the
		/// banner drops to fade 0 at 3900 ms, just before the timer ends. Free spins use a
		/// different sample.
		/// </summary>
		protected void InitFiveOfAKind()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			if (!bInstaSpinsEnabled)
			{
				if (!IsDoingFreeSpins) { assetMap_HCHD.pSample_Cuba_FiveOfKind.Play(); }
				else { assetMap_HCHD.pSample_ST1_BG_Ant3.Play(); }
				pSprite_5ofaKindTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 4000f);
				pSprite_5ofaKind.QueueStartAnimation(fTime);
				pSprite_5ofaKind.SetFadeLevel(1f);
				fTime += 3900f;
				pSprite_5ofaKind.QueueFade(fTime, 1f, 0f, 0f);
			}
		}

		/// <summary>
		/// Resets the tally counter, fades out the free-spins music over 500 ms, starts the outro
		/// music 350 ms later and the award particles now, and fades in the tally text after 1000
		/// ms. After a 1500 ms wait, state 5 hands over to UpdateFSTallyBonus.
		/// </summary>
		protected void InitFSTallyBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			creditAccumulator_Tally.Reset();
			
			if (!bInstaSpinsEnabled)
			{
				((HavanaCubanaHDSlotCelebrations)pSlotCelebrationManager).StopFreeSpinMusic(poofAnimTime);
				pSprite_DummyTimer.QueuePlaySound(fTime + 350f, assetMap_HCHD.pSample_Cuba_FGMusicOutroMix_01);
				
				pSprite_ClipRectDummy.SetMidPositionXY(0.5f, 0.5f);
				
				// The accumulator gets nothing to count when the win is zero, so the text is set
				// to "$0" directly.
				if (m_i64FreeSpinWinAmount == 0L)
				{
					pSprite_TallyFont.SetText("$0");
				}
				
				pSprite_FSTally.QueueStartAnimation(fTime);
				pSprite_TallyFont.QueueFade(fTime + 1000f, 0f, 1f, 200f);
				pSprite_ClipRectDummy.QueueMove(fTime, new PhantomPoint(0.5f, 0.5f), new PhantomPoint(0f, 0.5f), poofAnimTime);
				fTime += 1500f;
				pSprite_DummyTimer.QueueDummyAction(fTime, 1f);
			}
			
			iSubGameState = 5;
		}

		/// <summary>
		/// Has no start work; UpdateAfterTransitionBonus ends the round on its first update.
		/// </summary>
		protected void InitAfterTransitionBonus()
		{
		}

		public override void InitFreeSpinsTriggered()
		{
			base.InitFreeSpinsTriggered();
			// Resets the bonus-run counter when free spins are triggered, so the landing logic
			// starts from zero in the free-spins set.
			iNumberOfBonusSymbolsLanded = 0;
		}

		/// <summary>
		/// For each recorded compass, rolls a direction through GetSpinAngle and spins that reel's
		/// arrow from 0 to the returned angle over 1500 ms, then waits 1500 ms and enters state 0.
		/// The direction is rolled even with insta-spins, since the spread needs it.
		/// </summary>
		public void InitCompassWildBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			for(int i=0;i<pList_CompassLocations.Size();i++){
				int reel = pList_CompassLocations.At(i).reel;
				float destAngle = GetSpinAngle(reel);
				if (!bInstaSpinsEnabled) {
					pSprites_CompassArrow [reel].QueueRotation (fTime, 1500f, 0f, destAngle);
					}
			}
			
			if (!bInstaSpinsEnabled) {
				assetMap_HCHD.pSample_Cuba_DWild_Spin.Play ();
				fTime += 1500; 
				pSprite_DummyTimer.QueueDummyAction (fTime, 1f);
			}
			iSubGameState = 0;
		}
		
		/// <summary>
		/// Re-writes every stored spread position onto the current set: COMPASS in free spins, WILD
		/// in the main game; both symbol types were made wild in InitSymbolLists.
		/// </summary>
		public void InitStickyWildBonus()
		{
			for(int i=0;i<pList_CompassWildLocations.Size();i++) {
				pListReelSets[GetAppropriateReelSet ()].SetSymbolType(pList_CompassWildLocations.At(i).reel,pList_CompassWildLocations.At(i).row, IsDoingFreeSpins?(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.COMPASS:(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.WILD);
			}
		}

		/// <summary>
		/// Stores the math model's roll per reel in iCompassSpinModifier, later used as the spread
		/// direction, and returns four full turns plus 45 degrees per step; a roll of 3 gives 1440
		/// + 135 = 1575 degrees. GetNewSpot maps steps 0 to 7.
		/// </summary>
		protected float GetSpinAngle(int reel)
		{
			float angle = 1440f;

			iCompassSpinModifier [reel] = ((HavanaCubanaHDMathModel)this.mathModel).GetCompassSpinAngle (IsDoingFreeSpins);
			
			angle += (45f * iCompassSpinModifier [reel]);
			
			return angle;
		}

		/// <summary>
		/// Per-frame counterpart of InitBonus, dispatching on the same IDs; each branch decides for
		/// itself when to call CheckPayoutStatus and end the round.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			
			if (GetCurrentBonusID() == (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.TRANS_IN)
			{
				UpdateFSTransIn();
			}
			else if (GetCurrentBonusID() == (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.CLICK_TO_CONTINUE)
			{
				UpdateFSClickToContinue();
			}
			else if (GetCurrentBonusID() == (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.TRANS_OUT)
			{
				UpdateFSTransOut();
			}
			else if (GetCurrentBonusID() == (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.FIVE_OF_KIND)
			{
				UpdateFiveOfAKind();
			}
			else if (GetCurrentBonusID() == (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.TALLY)
			{
				UpdateFSTallyBonus();
			}
			else if (GetCurrentBonusID() == (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.AFTER_TRANSITIONS)
			{
				UpdateAfterTransitionBonus();
			}
			else if (GetCurrentBonusID() == (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.COMPASS)
			{
				UpdateCompassWildBonus();
			}
			else if (GetCurrentBonusID() == (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.STICKYWILD)
			{
				UpdateStickyWildBonus();
			}
			else if (GetCurrentBonusID() == (int)HavanaCubanaHDAssetMap.HCHD_BONUS_ID.BUFFER)
			{
				UpdateBufferBonus();
			}
		}

		/// <summary>
		/// Ends the round once the one-second wait from InitBufferBonus is over.
		/// </summary>
		protected void UpdateBufferBonus()
		{
			if (pSprite_DummyTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		protected void UpdateFSTransIn()
		{
			if (pSprite_DummyTimer.ActionsComplete()) { CheckPayoutStatus(); }
		}

		/// <summary>
		/// Once the intro wait is over, a mouse-up, or insta-spins, in state 3 fades out the wait
		/// sound, starts the free-spins music and outro particles, and queues a 3000 ms wait. It
		/// moves to state 4 and returns, so the round ends on a later frame, when that wait is
		/// over.
		/// </summary>
		protected void UpdateFSClickToContinue()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			if (pSprite_DummyTimer.ActionsComplete())
			{
				if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
				{
					if (iSubGameState == 3)
					{
						if (!bInstaSpinsEnabled)
						{
							pSprite_DummyTimer.QueueFadeOutSound(fTime, 0f, assetMap_HCHD.pSample_Cuba_FGButtonWait, false);
							((HavanaCubanaHDSlotCelebrations)pSlotCelebrationManager).StartFreeSpinMusic();
							pSprite_FSTransInOutro.QueueStartAnimation(fTime);
							pSprite_FSTransIn.QueueKillParticles(fTime + 100f);
							fTime += 3000f;
							pSprite_DummyTimer.QueueDummyAction(fTime, 1f);
						}
						iSubGameState = 4;
						return;
					}
				}
				
				if (iSubGameState == 4) { CheckPayoutStatus(); }
			}
		}

		/// <summary>
		/// Three-step ending of free spins driven by iSubGameState. State 5 counts up the win;
		/// state 6 plays the outro; state 8 ends the round. Each step starts only after the
		/// previous step's wait on pSprite_DummyTimer is over.
		/// </summary>
		protected void UpdateFSTallyBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			if (pSprite_DummyTimer.ActionsComplete())
			{
				// Clears every compass list, swaps the banners back, counts the win up over 5000
				// ms with a looping rack sound that ends then, waits 3000 ms more, and swaps back
				// to the main reel set.
				if (iSubGameState == 5)
				{
					//Clear all compass structures here
					pList_CompassLocations.Clear();
					pList_CompassWildLocations.Clear();
					pList_CompassWildSprites.Clear();
					pInfotext_NONFS.SetEnabled(true);
					pInfotext_FS.SetEnabled(false);
					
					if (!bInstaSpinsEnabled)
					{
						//Tally sound
						if (m_i64FreeSpinWinAmount > 0L)
						{
							creditAccumulator_Tally.Add(m_i64FreeSpinWinAmount, 5000f, fTime);
							pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_HCHD.pSample_SJSFGRack, true);
						}
						fTime += 5000f;
						
						if (m_i64FreeSpinWinAmount > 0L)
						{
							pSprite_DummyTimer.QueueStopSound(fTime, assetMap_HCHD.pSample_SJSFGRack);
							pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_HCHD.pSample_SJSFGRackEnd);
						}
						fTime += 3000f;
					}
					
					CalibrateNormalSpins();
					
					if (!bInstaSpinsEnabled) { pSprite_DummyTimer.QueueDummyAction(fTime, 1f); }
					
					iSubGameState = 6;
				}
				else if (iSubGameState == 6)
				{
					if (!bInstaSpinsEnabled)
					{
						pSprite_TallyFont.QueueFade(fTime, 1f, 0f, 250f);
						pSprite_FSTallyOutro.QueueStartAnimation(fTime);
						pSprite_FSTally.QueueKillParticles(fTime + 100f);
						
						pSprite_DummyTimer.QueueFadeOutSound(fTime, 1000f, assetMap_HCHD.pSample_Cuba_FGMusicOutroMix_01, false);
						
						fTime += 2500f;
						pSprite_DummyTimer.QueueDummyAction(fTime, 1f);
					}
					
					iSubGameState = 8;
				}
				else if (iSubGameState == 8)
				{
					if (pSprite_DummyTimer.ActionsComplete())
					{
						CheckPayoutStatus();
						iSubGameState = -1;
					}
				}
			}
		}

		/// <summary>
		/// Kills the tally outro particles 2500 ms after the transition starts, the same length as
		/// the outro wait in UpdateFSTallyBonus.
		/// </summary>
		public override void TransitionOutOfFreeSpins()
		{
			base.TransitionOutOfFreeSpins();
			ClearFreeSpinWinOffset();
			float fTime = PhantomUtil.PhantomGetTimeMS();
			pSprite_FSTallyOutro.QueueKillParticles(fTime + 2500f);
		}
		
		protected void UpdateFSTransOut() { CheckPayoutStatus(); }
		
		protected void UpdateAfterTransitionBonus() { CheckPayoutStatus(); }

		/// <summary>
		/// Keeps animating every five-symbol line until pSprite_5ofaKindTimer completes: whenever
		/// pSprite_DummyTimer is idle, it fetches the dummy paylines, animates all five-symbol
		/// lines and waits for the longest animation. A first mouse-up swaps the 4000 ms timer for
		/// a 50 ms one.
		/// </summary>
		protected void UpdateFiveOfAKind()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			int i=0;
			float animationLength = 0f;

			//If Skipping FoaK
			if (PhantomUtil.IsMouseButtonUp() && !bSkipFoaK)
			{
				bSkipFoaK = true;
				if (!bInstaSpinsEnabled) pSprite_5ofaKindTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 50f);
				DoFiveOfKindClickThrough();
			}
			if (pSprite_DummyTimer.ActionsComplete())
			{
				PhantomArrayList<WinningLineInfo> dummyPaylines = new PhantomArrayList<WinningLineInfo>();

				dummyPaylines = ((HydraReelSet)pListReelSets[GetAppropriateReelSet ()]).GetDummyPaylines (GetTotalBetAmount (false), m_iBetPerLine, IsDoingFreeSpins);
				for (i = 0; i < dummyPaylines.Size (); i++) {
					if (dummyPaylines [i].winningSymbolCount == 5) {
						dummyPaylines [i].SetAllWinningSymbolsToAnimate ();
						
						if (animationLength < dummyPaylines [i].GetLongestAnimationInPayline ()) {
							animationLength = dummyPaylines [i].GetLongestAnimationInPayline ();
						}
					}
				}

				pSprite_DummyTimer.QueueDummyAction(fTime, animationLength);
			}
			
			if (pSprite_5ofaKindTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Stops the sound, drops the banner's queued fades and the timer's remaining wait, and
		/// hides the banner at once.
		/// </summary>
		protected void DoFiveOfKindClickThrough()
		{
			assetMap_HCHD.pSample_Cuba_FiveOfKind.Stop();
			pSprite_5ofaKindTimer.ClearActionsQueue();
			pSprite_5ofaKind.ClearActionsQueue();
			pSprite_5ofaKind.SetFadeLevel(0f);
		}
		
		/// <summary>
		/// Three-step compass round on iSubGameState. State 0 turns each compass into WILD and
		/// shrinks its overlay over 650 ms; state 1 queues the spreading poofs and change sounds;
		/// state 2 writes the spread wilds onto the reels, clears the lists and ends the round.
		/// </summary>
		protected void UpdateCompassWildBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			if (pSprite_DummyTimer.ActionsComplete())
			{
				if (iSubGameState == 0)
				{
					for(int i = 0;i<pList_CompassLocations.Size();i++)
					{
						//The compass symbol itself becomes a wild
						pListReelSets[GetAppropriateReelSet ()].SetSymbolType(pList_CompassLocations.At(i).reel,pList_CompassLocations.At(i).row, (int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.WILD);
						if (!bInstaSpinsEnabled) {
							pSprites_Compass [pList_CompassLocations.At(i).reel].QueueScale (fTime, 1f, 0f, 650);
							pSprites_CompassArrow [pList_CompassLocations.At(i).reel].QueueScale (fTime, 1f, 0f, 650);
							pSprites_Compass [pList_CompassLocations.At(i).reel].QueueFade (fTime + 650, 0f, 1f, 0);
							pSprites_CompassArrow [pList_CompassLocations.At(i).reel].QueueFade (fTime + 650, 0f, 1f, 0);
						}
					}
					
					fTime += 650;
					if (!bInstaSpinsEnabled) pSprite_DummyTimer.QueueDummyAction(fTime, 1f);
					
					iSubGameState = 1;
				}
				else if (iSubGameState == 1)
				{
					for(int i = 0;i<pList_CompassLocations.Size();i++)
						QueueUpWildPoofAnimations(pList_CompassLocations.At(i), iCompassSpinModifier[pList_CompassLocations.At(i).reel], fTime);
					//Play one change sound per step of the longest chain of poofs
					for(int i = 0; i < iMaxNumPoofs; i++)
					{
						if (!bInstaSpinsEnabled) pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_HCHD.pSample_Cuba_DWild_Change);
						fTime += poofAnimTime;
					}
					
					if (!bInstaSpinsEnabled) pSprite_DummyTimer.QueueDummyAction(fTime, 1f);
					
					iSubGameState = 2;
				}
				else if (iSubGameState == 2)
				{
					for(int i = 0; i < pList_CompassWildLocations.Size();i++)
					{
						// Wild types are written only after all poofs have played, so the symbols
						// change when the animations end.
						pListReelSets[GetAppropriateReelSet ()].SetSymbolType(pList_CompassWildLocations.At(i).reel,pList_CompassWildLocations.At(i).row,(IsDoingFreeSpins?(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.COMPASS:(int)HavanaCubanaHDAssetMap.HCHD_SYMBOL_IDS.WILD));
					}
					
					if (IsDoingFreeSpins) {
						for(int i = 0; i < pList_CompassWildSprites.Size (); i++) {
							pList_CompassWildSprites[i].SetFadeLevel(0f);
						}
					}
					
					//Clear all compass stuff here
					pList_CompassLocations.Clear();
					//The wild locations stay for the rest of the free spins
					if(!IsDoingFreeSpins) {
						pList_CompassWildLocations.Clear();
						pList_CompassWildSprites.Clear();
					}
					
					iSubGameState = -1;
					
					// Ensure we don't double-display the five of a kind
					if (!bDoingNormal5OfAKind && IsThereAtLeastOneFiveOfAKindPayline() && !bInstaSpinsEnabled && !((HavanaCubanaHDSlotCelebrations)pSlotCelebrationManager).IsCelebrationPossible (GetTotalBetAmount (true), GetDummyTotalWinAmount ()))
					{ 
						AddFiveOfAKindBonusToQueueFromCompass ();
					}
					
					CheckPayoutStatus();
				}
			}
		}

		public void UpdateStickyWildBonus()
		{
			CheckPayoutStatus();
		}
		
		/// <summary>
		/// Walks from a compass in one direction, adding each in-grid cell to
		/// pList_CompassWildLocations and a poof 500 ms after the last. From reel 1, row 2 with
		/// direction 2 it adds (2,2), (3,2) and (4,2) at t, t+500 and t+1000, then stops at reel 5.
		/// iCurrentNumPoofs is the depth, restored as the recursion unwinds, and iMaxNumPoofs the
		/// deepest.
		/// </summary>
		protected void QueueUpWildPoofAnimations(SlotSymbolPosition startSpot, int direction, float fTime)
		{
			SlotSymbolPosition nextSpot = GetNewSpot (startSpot, direction);
			if (!HitEdge (nextSpot)) {
				iCurrentNumPoofs++;
				pList_CompassWildLocations.Add(nextSpot.Clone());
				if (iCurrentNumPoofs > iMaxNumPoofs) {
					iMaxNumPoofs = iCurrentNumPoofs;
				}
				PlayPoofAnimation (nextSpot, direction, fTime);
				QueueUpWildPoofAnimations(nextSpot, direction, fTime + poofAnimTime);
				iCurrentNumPoofs--;
			}
		}
		
		/// <summary>
		/// Eight directions in steps of 45 degrees, matching GetSpinAngle: 0 is row - 1, 2 is reel
		/// + 1, 4 is row + 1, 6 is reel - 1, and the odd values are the diagonals between.
		/// </summary>
		protected SlotSymbolPosition GetNewSpot (SlotSymbolPosition startSpot, int direction)
		{
			SlotSymbolPosition ssp = startSpot;
			switch (direction) {
			case 0: ssp.row -= 1; break;
			case 1: ssp.row -= 1; ssp.reel += 1; break;
			case 2: ssp.reel += 1; break;
			case 3: ssp.row += 1; ssp.reel += 1; break;
			case 4: ssp.row += 1; break;
			case 5: ssp.row += 1; ssp.reel -= 1; break;
			case 6: ssp.reel -= 1; break;
			case 7: ssp.row -= 1; ssp.reel -= 1; break;
			default: break;
			}
			return ssp;
		}
		
		/// <summary>
		/// A position is inside only for reels 0 to 4 and rows 1 to 4; row 0 and row 5 count as
		/// edge, just as reel 5 does.
		/// </summary>
		protected bool HitEdge (SlotSymbolPosition testSpot)
		{
			if ((testSpot.reel >= 0 && testSpot.reel < 5) && (testSpot.row > 0 && testSpot.row < 5)) {
				return false;
			} else {
				return true;
			}
		}
		
		/// <summary>
		/// Each poof gets a cloned particle system picked by direction, so both poof arrays need
		/// eight entries. The sprite is added to the list even with insta-spins, empty then, so the
		/// list stays aligned with the spread positions.
		/// </summary>
		protected void PlayPoofAnimation (SlotSymbolPosition startSpot, int direction, float fTime)
		{
			PhantomSprite sprite = new PhantomSprite ();
			if (!bInstaSpinsEnabled) {
				sprite.CreateFromParticleSystem(!IsDoingFreeSpins ? assetMap_HCHD.pParticleSystems_PoofWilds[direction].Clone() : assetMap_HCHD.pParticleSystems_FSPoofWilds[direction].Clone());
				sprite.SetMidPosition (pListReelSets [GetAppropriateReelSet ()].GetSymbolMidPosition (startSpot.reel, startSpot.row));
				sprite.QueueKillParticles(fTime);
				sprite.QueueStartAnimation (fTime);
			}
			pList_CompassWildSprites.Add (sprite);
		}
		
		/// <summary>
		/// With insta-spins the transition out of free-spin mode shortens to 10 ms; otherwise the
		/// base duration applies.
		/// </summary>
		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			//Only applies to the skipping condition
			return bInstaSpinsEnabled ? 10f : base.GetTransitionOutOfFreeSpinModeDuration();
		}

		#region Rendering & Phantom

		/// <summary>
		/// Both banners are drawn every frame, with only the enabled one expected to show. The
		/// logo's timer is updated even in free spins, but the logo itself is only updated and
		/// drawn in the main game.
		/// </summary>
		public override void RenderGameLogoAndInfoBanners()
		{
			base.RenderGameLogoAndInfoBanners();
			
			pInfotext_NONFS.Draw();
			pInfotext_FS.Draw();
			//The logo animation restarts after a pause once it has finished
			pSprite_DummyLogo.Update();
			// Restarts the logo only when its last play has ended and the 3090 ms pause is over,
			// so each play is followed by a fixed gap.
			if (pSprite_DummyLogo.ActionsComplete() && !pSprite_Logo.GetAnimatingAEComp().IsAnimating())
			{
				pSprite_DummyLogo.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 3090f);
				pSprite_Logo.QueueStartAnimation (PhantomUtil.PhantomGetTimeMS());
			}
			
			if (!IsDoingFreeSpins)	{ pSprite_Logo.Update();
									  pSprite_Logo.Draw();
									}
		}

		/// <summary>
		/// During bonus rounds the normal game layers keep rendering in place of a separate bonus
		/// screen; base is not called.
		/// </summary>
		public override void RenderBonusRound()
		{
			RenderGameLayers();
		}

		/// <summary>
		/// Updating both timer sprites here each frame is what lets the bonus rounds' waits
		/// complete. Draw order puts poofs under the compass overlays, then the banner, drums,
		/// transitions and tally, with the tally text on top.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			
			creditAccumulator_Tally.Update(SlotMachineDenominations.PENNY, false, m_iBetPerLine);
			pSprite_DummyTimer.Update();
			pSprite_5ofaKindTimer.Update();
			
			//Wild Compass
			for (int i = 0; i < pList_CompassWildSprites.Size (); i++) {
				pList_CompassWildSprites[i].Update ();
				pList_CompassWildSprites[i].Draw ();
			}
			for(int i = 0; i < 5; i++) {
				pSprites_Compass [i].Update ();
				pSprites_Compass [i].Draw ();
				pSprites_CompassArrow [i].Update ();
				pSprites_CompassArrow [i].Draw ();
			}
			
			pSprite_5ofaKind.Update();
			pSprite_5ofaKind.Draw();
			pSprite_DrumsAnticipation.Update();
			pSprite_DrumsAnticipation.Draw();
			
			pSprite_FSTransIn.Update();
			pSprite_FSTransIn.Draw();
			
			pSprite_FSTransInOutro.Update();
			pSprite_FSTransInOutro.Draw();
			
			pSprite_FSTally.Update();
			pSprite_FSTally.Draw();
			
			pSprite_FSTallyOutro.Update();
			pSprite_FSTallyOutro.Draw();
			
			pSprite_TallyFont.Update();
			pSprite_TallyFont.Draw();
		}

		#endregion Rendering & Phantom
		#region Misc
		//This function accepts 0-4 for iReelID, and returns appropriately sized rects for each reel+4 visible rows of symbols
		protected PhantomRect GetRectForReel(int iSetID, int iReelID)
		{
			// Any index outside 0 to 4 falls back to a unit rect at the origin.
			switch(iReelID)
			{
			case 0:
				return assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.REEL_0);
			case 1:
				return assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.REEL_1);
			case 2:
				return assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.REEL_2);
			case 3:
				return assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.REEL_3);
			case 4:
				return assetMap_HCHD.pSlotCoords.GetRect((int)HavanaCubanaHDAssetMap.HCHD_COORD_IDS.REEL_4);
			default:
				return new PhantomRect(0,0,1,1);
			}
		}
		//The rect covering all the reels
		protected PhantomRect GetRectForAllReels()
		{
			PhantomPoint pFirstReelPoint = new PhantomPoint(GetRectForReel(GetAppropriateReelSet (), 0).x, GetRectForReel(GetAppropriateReelSet (), 0).y);
			
			PhantomPoint pLastReelPoint = new PhantomPoint(GetRectForReel(GetAppropriateReelSet (), iNumberOfReels - 1).x + GetRectForReel(GetAppropriateReelSet (), iNumberOfReels - 1).w, (GetRectForReel(GetAppropriateReelSet (), iNumberOfReels - 1).y + GetRectForReel(GetAppropriateReelSet (), iNumberOfReels - 1).h));
			
			return new PhantomRect(pFirstReelPoint.x, pFirstReelPoint.y, pLastReelPoint.x - pFirstReelPoint.x, pLastReelPoint.y - pFirstReelPoint.y);
		}

		//Returns true if there is at least one Compass Wild Symbol on reels 2,3,or 4.
		protected bool IsThereAtLeastOneCompassSymbolOnTheReels()
		{
			// Only reels 1 to 3 and rows 1 to 4 are scanned, so a compass on reel 0 or 4 alone
			// does not queue the compass round.
			for (int i=1; i<4; i++) {
				for (int j=1; j<5; j++) {
					if (pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage (i, j).GetIndex() == 11) { return true; }
				}
			}
			return false;
		}

		protected bool IsThereAtLeastOneFiveOfAKindPayline()
		{
			return (GetNumberOfFiveOfAKindPaylines() > 0);
		}

		protected int GetNumberOfFiveOfAKindPaylines()
		{
			//This function is to be used after reels have landed to calculate a count of paylines that comprise a 5 of a kind for animation purposes
			int i_Ret = 0;
			//Grab the appropriate payline array based on the reel-set state.
			int iAppropriateSet = IsDoingFreeSpins ? 1 : 0;
			// Bet values of 0 are passed because only each line's symbol count is needed, not its
			// pay.
			PhantomArrayList<WinningLineInfo> pList_DummyWinningLines = ((HydraReelSet)pListReelSets[iAppropriateSet]).GetDummyPaylines(0, 0, IsDoingFreeSpins);
			for (int i = 0; i < pList_DummyWinningLines.Size(); i++)
			{
				if (pList_DummyWinningLines[i].winningSymbolCount == 5) { i_Ret++; }
			}
			return i_Ret;
		}
		#endregion Misc

		/// <summary>
		/// Hides and disables the main set, randomizes the free-spins set so it shows fresh
		/// symbols, then shows and enables it.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			
			pListReelSets[0].SetIsActive(false);
			pListReelSets[0].SetIsVisible(false);
			pListReelSets[0].SetDoBroadcastLineInfo(false);
			pListReelSets[1].RandomizeReels();
			pListReelSets[1].SetIsActive(true);
			pListReelSets[1].SetIsVisible(true);
			pListReelSets[1].SetDoBroadcastLineInfo(true);
		}

		/// <summary>
		/// Ends the free-spins set's payline cycle before hiding it, so its winning lines stop
		/// cycling once the main set is back.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			
			pListReelSets[0].SetIsActive(true);
			pListReelSets[0].SetIsVisible(true);
			pListReelSets[0].SetDoBroadcastLineInfo(true);
			
			pListReelSets[1].EndPaylineCycle(true);
			pListReelSets[1].SetIsActive(false);
			pListReelSets[1].SetIsVisible(false);
			pListReelSets[1].SetDoBroadcastLineInfo(false);
		}

		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			// Fixed 10 ms fade when leaving free spins, with or without insta-spins.
			return 10f;
		}
	}
}
