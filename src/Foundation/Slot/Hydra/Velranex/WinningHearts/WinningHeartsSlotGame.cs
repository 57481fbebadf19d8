/*
 * Runs a five-reel, four-row, 40-payline slot game with a base reel set and a free-game reel set,
 * on top of the Hydra slot framework's init, spin, payline and bonus-queue hooks. As the reels
 * land in sequence, HandleReelLandedEvent counts bonus (scatter) symbols into
 * iNumberOfBonusSymbols. AddPrePayBonusRoundsToQueue uses that count and the dummy paylines to
 * queue exactly one of free spins, retrigger, or five-of-a-kind plus big/huge win. InitBonus then
 * starts each bonus's sprite timeline and a HydraTime timer whose callback (FinishBonus,
 * FinishTransIn or CalibrateFreeSpins) moves the flow on. Overlay sprite lists, their parallel
 * origin lists and the shared control sprite pass state between the transition, retrigger and
 * reset steps, so ResetSpriteOverlayList must run before SetListOfSymbolSpritesToMove.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WinningHearts
{
    public class WinningHeartsSlotGame : HydraReelSlotGame
    {
        private WinningHeartsAssetMap pAssetMap_WinningHearts;
        private BonusInformation pBonus_BigWin = null;
        private BonusInformation pBonus_HugeWin = null;
        private BonusInformation pBonus_FOAK = null;
        /// <summary>
        /// Rebuilt as a fresh object each time AddTallyBonusToQueue runs, so it only refers to the
        /// most recently queued tally.
        /// </summary>
        private BonusInformation pBonusInfo_Tally = null;
        private HydraVelranexAssetMap assetMap_VelranexBase;

        /// <summary>
        /// Separate symbol arrays for the base and free-game reel sets, so the two sets never share
        /// HydraSymbol instances or their animation state.
        /// </summary>
        HydraSymbol[] pSymbols_Main;
        HydraSymbol[] pSymbols_Free;
        CoordLoader pCoordLoader_WH;

        // timers
        int iTimer_BigWin;
        int iTimer_HugeWin;
        int iTimer_FOAK;
        /// <summary>
        /// Fires FinishTransIn when the shake started by DoTransIn has reached its halfway mark;
        /// FinishTransIn then chains the trigger, fade-out and click-to-continue steps.
        /// </summary>
        int iTimer_TransIn;
        /// <summary>
        /// Has no callback: UpdateBonus polls IsFinished on this timer and on the trans-in timer
        /// before it accepts the click that leaves the free-spins intro.
        /// </summary>
        int iTimer_ClickToContinue;
        /// <summary>
        /// Started for 665 ms after the click; its callback CalibrateFreeSpins switches to the
        /// free-game reels and ends the transition bonus.
        /// </summary>
        int iTimer_TransOut;
        int iTimer_Tally;
        int iTimer_Retrigger;

        /// <summary>
        /// pSprite_PaylineSymbols and pRect_PaylineSymbols stay the same length, because
        /// HandleShowWinningLine adds exactly one sprite and one clip rect per drawn symbol and
        /// RenderPaylineOverlayLayer reads both with the same index.
        /// </summary>
        private List<PhantomSprite> pSprite_PaylineSymbols;
        private List<PhantomRect> pRect_PaylineSymbols;
        private PhantomSprite pSprite_ReelStrips;
        private PhantomSprite pSprite_FOAK;
        private PhantomSprite pSprite_BigWin;
        private PhantomSprite pSprite_HugeWin;
        /// <summary>
        /// Stops one transition from accepting more than one click; InitBonus clears it whenever a
        /// _Trans bonus begins.
        /// </summary>
        private bool bHasClicked;
        private BonusInformation pBonus_FreeSpins;
        private BonusInformation pBonus_Trans;
        private BonusInformation pBonus_Retrigger;
        private PhantomSprite pSprite_Control;
        private PhantomSprite pSprite_TransIn;
        private PhantomSprite pSprite_TransOut;
        private PhantomSprite pSprite_Retrigger;
        private PhantomSprite pSprite_ClickToContinue;
        private PhantomSprite pSprite_Sounds;
        private PhantomSprite pSprite_ReelStripsFG;
        private PhantomSprite pSprite_PreCog;
        private PhantomSprite pSprite_AttachFGOrnates;
        private PhantomSprite pSprite_LastFreeGame;
        private PhantomSprite pSprite_TallyIn;
        private PhantomSprite pSprite_TallyOut;
        private PhantomSprite[] pSprites_BonusTriggers;
        /// <summary>
        /// Overlay copies of the reel symbols, drawn in their place while the real symbols are
        /// hidden through the control sprite. Each overlay list is paired by index with a position
        /// list: pSprites_SymbolOverLays with pPoints_Origin, and pSprites_BonusOverlays with
        /// pPoints_BonusSymbols.
        /// </summary>
        private List<PhantomSprite> pSprites_SymbolOverLays;
        private List<PhantomSprite> pSprites_BonusOverlays;
        private List<PhantomPoint> pPoints_Origin;
        private List<PhantomPoint> pPoints_BonusSymbols;
        /// <summary>
        /// Clip area for bonus overlays. Its size is fixed in InitPostAssetVariables, and
        /// RenderSymbolsLayer moves its position each frame to follow the reel strip sprite.
        /// </summary>
        private PhantomRect pRect_ClipSymbols;

        /// <summary>
        /// Win thresholds in multiples of bet per line, checked in AddPrePayBonusRoundsToQueue.
        /// InitCelebrations also uses them as two of the bangup tier boundaries.
        /// </summary>
        private const int BIG_WIN_THRESHOLD = 200;
        private const int HUGE_WIN_THRESHOLD = 400;
        /// <summary>
        /// Set false on a spin that retriggers free spins, so the end-of-free-spins tally is not
        /// queued on that spin even when the free-spin counter is zero.
        /// </summary>
        private bool canTally = true;

        public WinningHeartsSlotGame()
        {
        }
	
        public override bool CollectablesEnabled()
        {
            return true;
        }
		
        protected override void SetupCollectablesInfo( CollectablesSlotInfo collectableInfo )
        {
            base.SetupCollectablesInfo( collectableInfo );
			
            collectableInfo.SetReelSetInfo( (int)SlotReelConstants.BASE_GAME, 20, -1 );
            collectableInfo.SetReelSetInfo( (int)SlotReelConstants.FREE_GAME, 20, 3 );
        }

        /// <summary>
        /// The base call comes after the payline cycle rate is set. Both bundle keys must be
        /// present, because the Dictionary indexer throws KeyNotFoundException for a missing key.
        /// </summary>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            m_fPaylineCycleRate = 1100.0f;

            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            pAssetMap_WinningHearts = new WinningHeartsAssetMap(pLoadedBundles["WinningHearts.unity3d"], stageWidth, stageHeight);
            assetMap_VelranexBase = new HydraVelranexAssetMap(pLoadedBundles["VelranexProView.unity3d"], stageWidth, stageHeight);
        }

        public override void InitAllOtherAssets()
        {
            base.InitAllOtherAssets();

            // Setup TimerIDs
            iTimer_BigWin = -1;
            iTimer_HugeWin = -1;
            iTimer_FOAK = -1;
            iTimer_TransIn = -1;
            iTimer_TransOut = -1;
            iTimer_Retrigger = -1;
            iTimer_ClickToContinue = -1;
            iTimer_Tally = -1;

            // init Timers
            iTimer_HugeWin = HydraTime.InitializeTimer(iTimer_HugeWin, FinishBonus);
            iTimer_BigWin = HydraTime.InitializeTimer(iTimer_BigWin, FinishBonus);
            iTimer_FOAK = HydraTime.InitializeTimer(iTimer_FOAK, FinishBonus);
            iTimer_TransIn = HydraTime.InitializeTimer(iTimer_TransIn, FinishTransIn);

            iTimer_ClickToContinue = HydraTime.InitializeTimer(iTimer_ClickToContinue, null);
            iTimer_TransOut = HydraTime.InitializeTimer(iTimer_TransOut, CalibrateFreeSpins);

            iTimer_Retrigger = HydraTime.InitializeTimer(iTimer_Retrigger, FinishBonus);
            iTimer_Tally = HydraTime.InitializeTimer(iTimer_Tally, FinishBonus);
        }

        public override bool DoesScatterIncludeFeatureBet()
        {
            return true;
        }

        /// <summary>
        /// Both symbol lists are built from the same asset map and math model, so those must be
        /// loaded before this runs.
        /// </summary>
        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();
            pSymbols_Main = CreateSymbolLists(true);
            pSymbols_Free = CreateSymbolLists(false);
        }

        HydraSymbol[] CreateSymbolLists(bool bIsBaseGame)
        {
            HydraSymbol[] pSymbols;
            HydraSymbolUnclipped pSymbol;

            // Coord rect 7 supplies the symbol cell size. It is used here for every symbol, and
            // later for payline clip rects and particle corner points.
            PhantomRect pRect = pAssetMap_WinningHearts.pCoordLoader_WinningHearts.GetRect(7);

            // Thirteen symbols are built, one per static tile index. Each symbol's index is both
            // its image index and the key into the math model pays.
            pSymbols = new HydraSymbol[13];
            for (int i = 0; i < pSymbols.Length; ++i)
            {
                pSymbol = new HydraSymbolUnclipped(i, pAssetMap_WinningHearts.pAnimTileMap_MainStaticSymbols[i], pRect.w, pRect.h);			
                pSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                pSymbol.SetRenderBehavior(true, true);
                pSymbols[i] = pSymbol;
            }

            // The bonus symbol is rebuilt as a plain HydraSymbol instead of the unclipped type,
            // with both render flags off, then given its pay again.
            pSymbols[(int)WinningHeartsSymbols.BONUS] = new HydraSymbol((int)WinningHeartsSymbols.BONUS, pAssetMap_WinningHearts.pAnimTileMap_MainStaticSymbols[(int)WinningHeartsSymbols.BONUS], pRect.w, pRect.h);
            pSymbols[(int)WinningHeartsSymbols.BONUS].SetRenderBehavior(false, false);
            pSymbols[(int)WinningHeartsSymbols.BONUS].SetSymbolPay(mathModel.GetHydraSymbolPays((int)WinningHeartsSymbols.BONUS));

            // Wilds
            pSymbols[(int)WinningHeartsSymbols.WILD_REPLACE].SetWildBehavior(true, true);
            pSymbols[(int)WinningHeartsSymbols.WILD_2X].SetWildBehavior(true, true);
            pSymbols[(int)WinningHeartsSymbols.WILD_5X].SetWildBehavior(true, true);

            // The 2x and 5x wilds multiply the payline and also wild-only wins, with the same
            // factor in both cases.
            pSymbols[(int)WinningHeartsSymbols.WILD_2X].SetPaylineMultiplierBehavior(2, true);
            pSymbols[(int)WinningHeartsSymbols.WILD_5X].SetPaylineMultiplierBehavior(5, true);

            pSymbols[(int)WinningHeartsSymbols.WILD_2X].SetWildOnlyMultiplierBehavior(2, true);
            pSymbols[(int)WinningHeartsSymbols.WILD_5X].SetWildOnlyMultiplierBehavior(5, true);

            // AEComp Symbol Animations
            pSymbols[(int)WinningHeartsSymbols.TRUMP_ANIMATED].SetAECompAsSymbolAnimation(pAssetMap_WinningHearts.pAEComp_SYM_B_AECompData);
            pSymbols[(int)WinningHeartsSymbols.CHERRY_ANIMATED].SetAECompAsSymbolAnimation(pAssetMap_WinningHearts.pAEComp_SYM_C_AECompData);
            pSymbols[(int)WinningHeartsSymbols.BELL_ANIMATED].SetAECompAsSymbolAnimation(pAssetMap_WinningHearts.pAEComp_SYM_D_AECompData);
            pSymbols[(int)WinningHeartsSymbols.HORSESHOE_ANIMATED].SetAECompAsSymbolAnimation(pAssetMap_WinningHearts.pAEComp_SYM_E_AECompData);
            pSymbols[(int)WinningHeartsSymbols.HEART_ANIMATED].SetAECompAsSymbolAnimation(pAssetMap_WinningHearts.pAEComp_SYM_F_AECompData);
            pSymbols[(int)WinningHeartsSymbols.RED_SEVEN_ANIMATED].SetAECompAsSymbolAnimation(pAssetMap_WinningHearts.pAEComp_SYM_G_AECompData);
            pSymbols[(int)WinningHeartsSymbols.BLUE_SEVEN_ANIMATED].SetAECompAsSymbolAnimation(pAssetMap_WinningHearts.pAEComp_SYM_H_AECompData);
            pSymbols[(int)WinningHeartsSymbols.BLACK_SEVEN_ANIMATED].SetAECompAsSymbolAnimation(pAssetMap_WinningHearts.pAEComp_SYM_I_AECompData);
            pSymbols[(int)WinningHeartsSymbols.WHITE_SEVEN_ANIMATED].SetAECompAsSymbolAnimation(pAssetMap_WinningHearts.pAEComp_SYM_J_AECompData);

            // Special Symbols
            pSymbols[(int)WinningHeartsSymbols.BONUS].SetIsBonusSymbol(true);
            pSymbols[(int)WinningHeartsSymbols.BONUS].SetIsScatterSymbol(true);

            return pSymbols;
        }
 	
        protected override void InitPaylineConfigData()
        {
            base.InitPaylineConfigData();

            // Payline shapes and colours both come from this one text asset, which InitReelSets
            // then passes to both reel sets.
            pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_40_Lines_5x4_Velranex"));
        }

        protected override void InitReelSets()
        {
            base.InitReelSets();
		
            // Both sets get the same paylines and bet per line but their own symbol array and reel
            // probabilities. The base set is initialized first, which matches the index order that
            // pListReelSets lookups rely on.
            InitReelSet((int)SlotReelConstants.BASE_GAME, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((HydraPhantomMathModel)mathModel).GetReelProbsForSet((int)SlotReelConstants.BASE_GAME));
            InitReelSet((int)SlotReelConstants.FREE_GAME, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((HydraPhantomMathModel)mathModel).GetReelProbsForSet((int)SlotReelConstants.FREE_GAME));
        }

        protected override void InitCoords()
        {
            base.InitCoords();
            pCoordLoader_WH = pAssetMap_WinningHearts.pCoordLoader_WinningHearts;
        }

        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            // The number of paylines actually in the game (that users see). Used to calculate the bet text ex. 99*5 for 99 paylines.
            m_iNumberOfPaylines = 40;

            // The "Lines" in Lines Bet(1Line-99Lines)
            m_iPaylinesBetCount = m_iNumberOfPaylines;

            // Set the Bet amount here. Either the math model can go first or this part
            m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;

            // Init how many pages are needed.
            m_iNumberOfPaycharts = 7;

            // Created here so that the Count loops in the payline overlay update and render have a
            // list even before the first ResetPaylineInfo call.
            pSprite_PaylineSymbols = new List<PhantomSprite>();

            SetBasePaylineCycleRate(1000f);
        }

        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();

            // These four BonusInformation objects are reused on every trigger. Big win, huge win
            // and tally are instead built new each time they are queued.
            pBonus_FOAK = new BonusInformation();
            pBonus_FreeSpins = new BonusInformation();
            pBonus_Retrigger = new BonusInformation();
            pBonus_Trans = new BonusInformation();

            BonusInformationFactory.CreateGenericInfo(pBonus_FOAK, (int)BonusType.FiveOfAKind, 0, 0);
            BonusInformationFactory.CreateGenericInfo(pBonus_Retrigger, (int)BonusType.Retrigger, 0, 0);
            BonusInformationFactory.CreateGenericInfo(pBonus_Trans, (int)BonusType._Trans, 0, 0);

            BonusInformationFactory.CreateGenericFreeSpinsInfo(pBonus_FreeSpins, (int)BonusType.FreeSpins, 0, 0);
            // Free spins take no transition-out time of their own. bAddBonusOnlyPayoutEvent is set
            // true on this shared object.
            pBonus_FreeSpins.fTimeToTransitionOutOf = 0f;
            pBonus_FreeSpins.bAddBonusOnlyPayoutEvent = true;

            // Starts at reel 0's x and reel 4's y, is 5.5 reel widths wide and one reel tall.
            // RenderSymbolsLayer overwrites x and y before each use.
            pRect_ClipSymbols = new PhantomRect(GetRectForReel(0).x, GetRectForReel(4).y, GetRectForReel(0).w * 5.5f, GetRectForReel(4).h);
        }
		
        /// <summary>
        /// All four transition durations are zero. The transitions in this game run on this class's
        /// own sprite queues and timers instead.
        /// </summary>
        public override float GetTransitionIntoFreeSpinsFadeDuration()
        {
            return 0;
        }

        protected override float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            return 0;
        }

        protected override float GetTransitionOutOfBonusRoundDuration()
        {
            return 0;
        }

        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 0;
        }

        public override float GetPaylineCycleInterval()
        {
            // Insta-spins cycle paylines every 5 ms instead of every 1500 ms.
            return bInstaSpinsEnabled ? 5f : 1500.0f;
        }

        //-------------------------------------------------------------
        public override void InitPaycharts()
        {
            m_pPaychartObject = new HydraPaychart();
            PhantomSprite[] pSprites_Temp = pAssetMap_WinningHearts.pSprites_HelpPages();
            // Pages are taken from help-sprite indices 1 to m_iNumberOfPaycharts (7), so index 0
            // is skipped and the array needs at least eight entries.
            for (int i = 1; i <= m_iNumberOfPaycharts; ++i)
            {
                m_pPaychartObject.AddPaychartPageSprite(pSprites_Temp[i]);
            }
        }

        //-------------------------------------------------------------
        public override void InitMathModel()
        {
            base.InitMathModel();
            // CreateSymbolLists reads symbol pays from this model and InitReelSets reads reel
            // probabilities from it, so it must be set and initialized before they run.
            mathModel = new WinningHeartsMathModel();
            mathModel.SetMathLoader(pAssetMap_WinningHearts.pMathLoader_WinningHearts);
            mathModel.InitMathVars();
        }

        //-------------------------------------------------------------
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
			
            // Create the PhantomSprites as normal
            spriteReelPlate = pAssetMap_WinningHearts.pSprite_Reel_Background();
            spriteReelPlate.SetMidPosition(new PhantomPoint(0.5f, 0.5f));

            pSprite_ReelStrips = pAssetMap_WinningHearts.pSprite_Reel_BaseFrame();
            pSprite_ReelStrips.SetMidPosition(new PhantomPoint(0.5f, 0.5f));

            pSprite_FOAK = pAssetMap_WinningHearts.pSprite_Win_FiveOfAKind();
            pSprite_FOAK.SetMidPosition(new PhantomPoint(0.5f, 0.5f));
            // The FOAK, big-win and huge-win sprites start fully faded out, and InitBonus fades
            // them in when their bonus begins.
            pSprite_FOAK.SetFadeLevel(0f);

            pSprite_BigWin = pAssetMap_WinningHearts.pSprite_Win_BigWin();
            pSprite_BigWin.SetFadeLevel(0f);

            pSprite_HugeWin = pAssetMap_WinningHearts.pSprite_Win_HugeWin();
            pSprite_HugeWin.SetFadeLevel(0f);

            pSprite_Control = new PhantomSprite();
            pSprite_Control.SetMidPosition(new PhantomPoint(0.5f, 0.5f));

            pSprite_Sounds = new PhantomSprite();
            pSprites_SymbolOverLays = new List<PhantomSprite>();
            pSprites_BonusOverlays = new List<PhantomSprite>();
            pPoints_Origin = new List<PhantomPoint>();
            pPoints_BonusSymbols = new List<PhantomPoint>();
			
			pSprites_BonusTriggers = pAssetMap_WinningHearts.GetBonusTriggerSprites();
			
            pSprite_ClickToContinue = pAssetMap_WinningHearts.pSprite_FG_TransLoop();
			
            pSprite_TransOut = pAssetMap_WinningHearts.pSprite_FG_TransOut();
			
            pSprite_ReelStripsFG = pAssetMap_WinningHearts.pSprite_Reel_FGFrame();

            pSprite_Retrigger = new PhantomSprite();

            pSprite_PreCog = pAssetMap_WinningHearts.GetPreCogSprite();
			
            pSprite_AttachFGOrnates = pAssetMap_WinningHearts.pSprite_FGReelOrnates();
            pSprite_AttachFGOrnates.SetFadeLevel(0);

            // The free-game ornates replace layer 11 of the reel plate composition and stay
            // invisible until CalibrateFreeSpins fades them in.
            spriteReelPlate.GetAEComp().ReplaceLayerWithPhantomSprite(11, pSprite_AttachFGOrnates, false);

            pSprite_LastFreeGame = pAssetMap_WinningHearts.pSprite_FG_LastFreeGame();
			
            pSprite_TallyIn = pAssetMap_WinningHearts.pSprite_FG_TallyIn();
            pSprite_TallyIn.SetMidPosition(new PhantomPoint(0.5f, 0.5f));

            pSprite_TallyOut = pAssetMap_WinningHearts.pSprite_FG_TallyOut();
            pSprite_TallyOut.SetMidPosition(new PhantomPoint(0.5f, 0.5f));        
			
            pSprite_TallyIn.SetFadeLevel(0f);
            pSprite_TallyOut.SetFadeLevel(0f);
        }

        public override void InitPhantomTextures()
        {
            base.InitPhantomTextures();
        }

        //-------------------------------------------------------------
        public override void InitCelebrations()
        {
            base.InitCelebrations();

			// Bangup tally rates; entry k is paired with entry k of iBangupThresholds below.
			float[] fTallyRates = new float[] {959f,    // Tally rate < 5 credits per table
											  2165f,    // Tally rate >= 5 credits per table
											  2600f,    // Tally rate >= 10 credits per table
											  4381f,    // Tally rate >= 25 credits per table
											  9686f,    // Tally rate >= 50 credits per table
											  26107f,   // Tally rate >= 100 credits per table
										      35000.0f, // Tally rate >= 200 credits per table
											  80172f,	// Tally rate >= 500 credits per table
											  160922f}; // Tally rate >= 1000 credits per table

			// Nine ascending lower bounds, paired by index with fTallyRates in
			// SetWinAmountsAndCountupDurations, so both arrays must keep the same length. For
			// example, a win of 250 is at or above BIG_WIN_THRESHOLD (200) but below
			// HUGE_WIN_THRESHOLD (400), so it falls in the tier with the 35000 rate.
			int[] iBangupThresholds = new int[]  {    0,  // Anything less than 5
												      5,  // 5 and above to 14
												     15,  // 15 and above to 29
												     30,  // 30 and above to 49
												     50,  // 50 and above to 199                     
												    BIG_WIN_THRESHOLD,  // 200 and above to 399
												    HUGE_WIN_THRESHOLD,  // 400 and above to 499
												    500,  // 500 and above to 999
												    99999999};

            pSlotCelebrationManager = new HydraSlotCelebrations(ShowAsCash);
			// NOTE: the 1e-20 puts us into the first threshold up until we exceed the second threshold!! this funciton of win amount >= X
            pSlotCelebrationManager.SetThreshold((int)SlotWinAmount.ZERO,       1e-20f);
            pSlotCelebrationManager.SetThreshold((int)SlotWinAmount.TIER_1, 10f  );
            pSlotCelebrationManager.SetThreshold((int)SlotWinAmount.TIER_2, 25f  );
            pSlotCelebrationManager.SetThreshold((int)SlotWinAmount.TIER_3, 100f );
            pSlotCelebrationManager.SetThreshold((int)SlotWinAmount.TIER_4, 3.402823e+31f);

			// The first two tiers share the coin particle system and the third uses coins with
			// gems. Each of the three loops after a 2500 ms delay with its own sound.
			pSlotCelebrationManager.AddMainParticleSystem( assetMap_VelranexBase.pParticle_Coins, (int)SlotThreshold.TIER_1 );
			pSlotCelebrationManager.AddMainParticleSystem( assetMap_VelranexBase.pParticle_Coins, (int)SlotThreshold.TIER_2 );
			pSlotCelebrationManager.AddMainParticleSystem( assetMap_VelranexBase.pParticle_GlowCoinsAndGems, (int)SlotThreshold.TIER_3 );
			
			pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay((int)SlotThreshold.TIER_1, true, 2500f, pAssetMap_WinningHearts.pSample_Set3_Coins);
			pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay((int)SlotThreshold.TIER_2, true, 2500f, pAssetMap_WinningHearts.pSample_Set3_Coins);
			pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay((int)SlotThreshold.TIER_3, true, 2500f, pAssetMap_WinningHearts.pSample_Set3_CoinsAndGems);
			
            // Now set the audio.
            pSlotCelebrationManager.InitBaseSamples(pAssetMap_WinningHearts.pSample_CreditRollups, new PhantomSample[9]);

            pSlotCelebrationManager.InitFreeSpinSamples(pAssetMap_WinningHearts.pSample_WH_FG_Loop, pAssetMap_WinningHearts.pSample_WH_FG_CreditSync, pAssetMap_WinningHearts.pSample_WH_FG_CreditStop);

			// Setting threshold levels for rollup and bangup durations
			pSlotCelebrationManager.SetWinAmountsAndCountupDurations( iBangupThresholds, fTallyRates );
			
			pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);
        }


        //-------------------------------------------------------------
        protected override void InitReelSet( int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs )
        {
            // Builds one reel set, wires its landing and multiplier delegates, and appends it to
            // pListReelSets. Other code looks sets up with the reel set ID as the list index, so
            // sets must be added in ID order.
            base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
            HydraSlotReel pReel;
                
            // Next, we gotta set up each reel and then add them correctly to the reel set!
            HydraReelSet pSet = new HydraReelSet(ShowAsCash);
            pSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            pSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            pSet.SetReelSetID(reelSetID);
            pSet.AttachPaylineShapes(paylines);
            pSet.AttachPaylineColors(paylineColors);
            pSet.SetBetPerLine(betPerLine);
            pSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            // Only the base set starts active, visible and broadcasting line info.
            // CalibrateReelSets later swaps these flags between the two sets.
            bool bBaseGameSet = (int)SlotReelConstants.BASE_GAME == reelSetID;
            pSet.SetIsActive(bBaseGameSet);
            pSet.SetIsVisible(bBaseGameSet);
            pSet.SetDoBroadcastLineInfo(bBaseGameSet);

			for (int j = 0; j < 5; j ++)
			{
				// Reel j is placed at coord rect 6 - j, so reel 0 uses rect 6 and reel 4 uses rect
				// 2. GetRectForReel and GetReel use the same mapping.
				PhantomRect pRect = pCoordLoader_WH.GetRect(6 - j);
					
				// Each reel shows four rows and uses its own column of the probability table.
				pReel = new HydraSlotReel (j, symbols, reelProbs[j], 4 , pRect, true);
				pSet.Add (pReel);
			}
			
            pSet.SetShouldStopAnimationsWhenCyclingPaylines(true);

            pSet.Init();
            pListReelSets.Add(pSet);
        }

        /// <summary>
        /// Uses the same reel-to-rect mapping as InitReelSet (reel 0 gives rect 6 … reel 4 gives
        /// rect 2). Any other ID returns a placeholder rect at 0,0 with size 1 by 1.
        /// </summary>
        protected PhantomRect GetRectForReel(int iReelID)
        {
            PhantomRect pRect = new PhantomRect(0, 0, 1, 1);
            switch (iReelID)
            {
                case 0:
                    pRect = pCoordLoader_WH.GetRect(6);
					break;
                case 1:
					pRect = pCoordLoader_WH.GetRect(5);
                    break;
                case 2:
					pRect = pCoordLoader_WH.GetRect(4);
                    break;
                case 3:
					pRect = pCoordLoader_WH.GetRect(3);
                    break;
                case 4:
                    pRect = pCoordLoader_WH.GetRect(2);
                    break;

            }
            pRect.y = pRect.y;
            return pRect;

        }

        #region spin handling
        /// <summary>
        /// Count of reels holding a bonus symbol. It is only set when the last reel lands with at
        /// least the trigger count (3 in base, 2 in free games), and is zeroed in
        /// ResetSpinBasedVariables, so it stays 0 on spins without a trigger.
        /// </summary>
        private int iNumberOfBonusSymbols = 0;

        /// <summary>
        /// Landing is chained: each landed reel 0 to 3 orders the next reel to stop. Only the last
        /// reel can record the bonus count.
        /// </summary>
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            int iTumbler = 4; //3 for old 5x3 game, 4 for 5x4 game.            
                         
			base.HandleReelLandedEvent(reelSetID, reelID);
			// On a skill stop, the last-free-game sound stops, and the pre-cog and last-free-game
			// sprites stop at once and fade to zero with no duration.
			if (m_bDoingSkillStop)
			{
				pAssetMap_WinningHearts.pSample_WH_FG_LastFG.Stop();
                pSprite_PreCog.QueueStopSound(HydraTime.Time, pAssetMap_WinningHearts.pSample_WH_PreCog);
                pSprite_PreCog.QueueStopAnimation(HydraTime.Time);
                pSprite_PreCog.QueueFade(HydraTime.Time, pSprite_PreCog.GetFadeLevel(), 0f, 0f);
				pSprite_LastFreeGame.QueueStopAnimation(HydraTime.Time);
				pSprite_LastFreeGame.QueueFade(HydraTime.Time, pSprite_LastFreeGame.GetFadeLevel(), 0f, 0f);
			}

            // Check to see if we need to stop the Nth reel
            if (reelID < iTumbler)
            {
                // Reel 0 landing stops reel 1 after 350 ms, and so on until reel 3 stops reel 4;
                // the reel set's own stop call starts this chain.
                pListReelSets.At(reelSetID).StopReel(reelID + 1, 350f);
            }
            else if (BonusSymbolsSoFar(iTumbler + 1) >= (IsDoingFreeSpins ? 2 : 3))
            {
                // Handle Final Bonus Symbol
                iNumberOfBonusSymbols = BonusSymbolsSoFar(iTumbler + 1);
                // The count covers reels 0 to 4. For example, bonus symbols on reels 0, 2 and 4 in
                // the base game give 3, which meets the base threshold of 3, so the alarm bell is
                // queued 375 ms ahead (the shake sound in free games).
                pSprite_ReelStrips.QueuePlaySound(HydraTime.Time + 375f, IsDoingFreeSpins ? pAssetMap_WinningHearts.pSample_WH_Shake : pAssetMap_WinningHearts.pSample_Set3_AlarmBell);
            }

            pAssetMap_WinningHearts.pSample_ST_BG_ReelStop1_4.Play();

            // Handle All reels including Final Bonus symbol
            if (BonusSymbolOnReel(reelID))
            {
                // Each landed reel with a bonus symbol is handled, including the last one.
                HandleBonusLanded(reelID);
            }
            else
            {
                pAssetMap_WinningHearts.pSample_ST_BG_ReelStop1_4.Play();
            }

            // When doing freespins, play a sound when multiplier wilds land
            if (IsDoingFreeSpins)
            {
                PlayMultiplierSymbolLandingSound(reelID);
            }
        }

        /// <summary>
        /// Animates the landing and plays an anticipation sample only while a trigger is still
        /// reachable. The sample index is the number of earlier reels with a bonus symbol, so the
        /// first bonus on the screen plays entry 0.
        /// </summary>
        private void HandleBonusLanded(int iReelID)
        {
            if (IsThereBonusPotential(iReelID))
            {
                AnimateBonusLanding(iReelID);
                pAssetMap_WinningHearts.pSample_Ants[BonusSymbolsSoFar(iReelID)].Play();
            }
        }

        private void AnimateBonusLanding(int iReelID)
        {
            int iPositionOfBonus = BonusSymbolPositionOnReel(iReelID);
            HydraSymbol pSymbol = pListReelSets.At(GetCurrentlyActiveReelSet()).GetReel(iReelID).GetReelSymbol(iPositionOfBonus);

            pSymbol.ClearListOfAECompsAsSymbolsAnimations();
            // The landing comp is chosen per reel. BonusSymbolPositionOnReel supplies the row, and
            // callers only reach this after BonusSymbolOnReel returned true, so the row is never 0
            // here.
            pSymbol.SetAECompAsSymbolAnimation(pAssetMap_WinningHearts.pAEComp_SYM_BonusLanding_AECompData[iReelID]);
            pSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
        }

        /// <summary>
        /// Undoes AnimateBonusLanding by giving the bonus symbol the static bonus composition
        /// again. Row 0 means no bonus symbol on the reel, so nothing changes in that case.
        /// </summary>
        void ReplaceBonusSymbolWithStatic(int iReelID)
        {
            int iPositionOfBonus = BonusSymbolPositionOnReel(iReelID);

            if (iPositionOfBonus != 0)
            {
                HydraSymbol pSymbol = pListReelSets.At(GetCurrentlyActiveReelSet()).GetReel(iReelID).GetReelSymbol(iPositionOfBonus);

                pSymbol.ClearListOfAECompsAsSymbolsAnimations();
                pSymbol.SetAnimatingComposition(pAssetMap_WinningHearts.pATM_Bonus);
            }
        }

        /// <summary>
        /// Checks visible rows 1 to 4. A sample plays once for each 2x or 5x wild found, so two
        /// wilds on one reel play two samples.
        /// </summary>
        private void PlayMultiplierSymbolLandingSound(int iReelID)
        {
            int j;
            HydraSlotReel pReel = pListReelSets.At(GetCurrentlyActiveReelSet()).GetReel(iReelID);
            for (j = 1; j < 5; j++)
            {
                if (pReel.GetSymbolImageIndex(j) == (int)WinningHeartsSymbols.WILD_2X)
                {               
                    pAssetMap_WinningHearts.pSample_WH_2X.Play();
                }
                else if (pReel.GetSymbolImageIndex(j) == (int)WinningHeartsSymbols.WILD_5X)
                {
                    pAssetMap_WinningHearts.pSample_WH_5X.Play();
                }
            }
        }


        private bool IsThereBonusPotential(int iReelID)
        {
            // Earlier bonus reels plus the reels not yet landed (this one included) must still
            // reach the threshold. For example, in the base game a bonus on reel 2 with none
            // before gives 0 + 3 = 3, which is true; a bonus on reel 3 with none before gives 0 +
            // 2 = 2, which is false.
            if ((BonusSymbolsSoFar(iReelID) + (5 - iReelID)) >= (IsDoingFreeSpins ? 2 : 3))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Counts the reels below iReelID (iReelID itself is not included) that show a bonus
        /// symbol. Each reel adds at most 1, however many bonus symbols it shows.
        /// </summary>
        private int BonusSymbolsSoFar(int iReelID)
        {
            int iSum = 0;

            for (int i = 0; i < iReelID; ++i)
            {
                iSum += (BonusSymbolOnReel(i) ? 1 : 0);
            }

            return iSum;
        }

        /// <summary>
        /// Looks only at visible rows 1 to 4 of the currently active reel set.
        /// </summary>
        private bool BonusSymbolOnReel(int iReelID)
        {
            int j;
            HydraSlotReel pReel = pListReelSets.At(GetCurrentlyActiveReelSet()).GetReel(iReelID);
            // iTumbler == 4 for 5x4
            for (j = 1; j < 5; j++)
            {
                if (pReel.GetSymbolImageIndex(j) == (int)WinningHeartsSymbols.BONUS)
                {
                    return true;
                }
            }

            return false;
        }

        private int BonusSymbolPositionOnReel(int iReelID)
        {
            int j;
            HydraSlotReel pReel = pListReelSets.At(GetCurrentlyActiveReelSet()).GetReel(iReelID);
            // iTumbler == 4 for 5x4
            for (j = 1; j < 5; j++)
            {
                if (pReel.GetSymbolImageIndex(j) == (int)WinningHeartsSymbols.BONUS)
                {
                    return j;
                }
            }

            // 0 means no bonus symbol, because visible rows are numbered from 1.
            return 0;
        }

        /// <summary>
        /// Free spins use the free-game set and everything else uses the base set, the same choice
        /// GetCurrentReelSet makes.
        /// </summary>
        private int GetCurrentlyActiveReelSet()
        {
            return IsDoingFreeSpins ? (int)SlotReelConstants.FREE_GAME : (int)SlotReelConstants.BASE_GAME;
        }
        #endregion

        //-------------------------------------------------------------
        protected override void HandleShowWinningLine( SlotEvent e )
        {
            SlotEventShowWinningLine pSlotEvent = e as SlotEventShowWinningLine;
            // The line info is read before the base handler runs, from the index that the event
            // currently shows.
            WinningLineInfo pInfo = pSlotEvent.winningLines.At(pSlotEvent.currentShowingIndex);
            base.HandleShowWinningLine(e);
            // Clears the previous line's overlay sprites and clip rects and detaches the symbols
            // from the control sprite before this line's effects are added.
            ResetPaylineInfo();
            pAssetMap_WinningHearts.ResetParticles();
            // Draw in image layer - maybe reset it to be above moving symbols
            for (int i = 0; i < pInfo.winningSymbolCount; ++i)
            {
                int iKey = pInfo.GetSymbolsInPayline().At(i).GetIndex();
                // Keys from TRUMP_ANIMATED to HORSESHOE_ANIMATED inclusive get no effect here.
                // Every other key goes to one of the three branches below.
                if ((int)WinningHeartsSymbols.HORSESHOE_ANIMATED < iKey || (int)WinningHeartsSymbols.TRUMP_ANIMATED > iKey)
                {
                    HydraSymbol pSymbol = pInfo.GetSymbolsInPayline().At(i);
                    AnimatingAEComposition pAEComp = pAssetMap_WinningHearts.GetAECompForPayline(iKey, GetReel(pSymbol));
					
					// Keys at or below HORSESHOE_ANIMATED that passed the test above get a
					// separate AE-comp sprite drawn over the symbol and a particle burst. The
					// particle is restarted 50 ms ahead and stopped at 1240 ms.
					if ((int)WinningHeartsSymbols.HORSESHOE_ANIMATED >= iKey)
					{
						PhantomSprite pParticle = pAssetMap_WinningHearts.GetParticleForPayline(iKey, GetReel(pSymbol));
						pParticle.ClearActionsQueue();
						pParticle.StopAnimation();
						pParticle.KillParticles();
						pParticle.QueueStartAnimation(HydraTime.Time + 50);
						pParticle.QueueKillParticles(HydraTime.Time + 1240);
						pParticle.QueueStopAnimation(HydraTime.Time + 1240);
						
						PhantomSprite pAECompSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp, new PhantomPoint(), 1.0f);
						pAECompSprite.SetMidPosition(pSymbol.GetMidPosition());						
						pAECompSprite.QueueStartAnimation(HydraTime.Time + 50);
						
						// One sprite and one clip rect are added together, which keeps the two
						// payline lists the same length.
						pSprite_PaylineSymbols.Add(pAECompSprite);
						
						PhantomRect pRect = pCoordLoader_WH.GetRect(7);
						pRect.SetCenter(pSymbol.GetMidPosition());
						
						// Keys 12, 1 and 2 are clipped with coord rect 0 instead of a symbol-sized
						// rect centred on the symbol.
						if (iKey == 12 || iKey == 1 || iKey == 2)
						{
							pRect = pCoordLoader_WH.GetRect(0);
						}
						
						pRect_PaylineSymbols.Add(pRect);
					}
					else if (iKey == (int)WinningHeartsSymbols.BONUS)
					{
						// The bonus symbol animates in place. Free games pick the comp by the
						// symbol's position in the line (i), so pAEComp_FG_Bonus needs an entry
						// for every position a bonus can take in a line.
						if (!IsDoingFreeSpins)
						{
							pSymbol.ClearListOfAECompsAsSymbolsAnimations();
							pSymbol.SetAECompAsSymbolAnimation(pAEComp);
							pSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
						}
						else
						{
							pSymbol.ClearListOfAECompsAsSymbolsAnimations();
                            pSymbol.SetAECompAsSymbolAnimation(pAssetMap_WinningHearts.pAEComp_FG_Bonus[i]);
							pSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
						}
					}				
					else
					{
						// The particle sweeps from the symbol's lower-left point to its
						// upper-right point over 1025 ms while the symbol plays its own comp. Both
						// are stopped at 1240 ms.
						PhantomSprite pParticle = pAssetMap_WinningHearts.GetParticleForPayline(iKey, GetReel(pSymbol));
						pParticle.ClearActionsQueue();
						pParticle.StopAnimation();
						pParticle.KillParticles();						
						pParticle.QueueStartAnimation(HydraTime.Time);
						pParticle.SetMidPosition(GetLowerLeft(pSymbol.GetMidPosition()));
						pParticle.QueueMove(HydraTime.Time, GetUpperRight(pSymbol.GetMidPosition()), 1025);
						
						pSprite_PaylineSymbols.Add(pParticle);
						pSymbol.ClearListOfAECompsAsSymbolsAnimations();
						pSymbol.SetAECompAsSymbolAnimation(pAEComp);
						pSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
						
						pParticle.QueueKillParticles(HydraTime.Time + 1240);
						pParticle.QueueStopAnimation(HydraTime.Time + 1240);
						PhantomRect pRect = pCoordLoader_WH.GetRect( 7 );
						pRect.SetCenter(pSymbol.GetMidPosition());
					
						pRect_PaylineSymbols.Add(pRect);
					}
				}
			}
        }

        /// <summary>
        /// Offsets the midpoint by half the symbol cell (coord rect 7): x − w/2 and y + h/2.
        /// GetUpperRight applies the opposite signs.
        /// </summary>
        private PhantomPoint GetLowerLeft(PhantomPoint pPointMid)
        {
            float h, w;
            h = pCoordLoader_WH.GetRect(7).h / 2;
            w = pCoordLoader_WH.GetRect(7).w / 2;
            return new PhantomPoint(pPointMid.x - w, pPointMid.y + h);
        }

        private PhantomPoint GetUpperRight(PhantomPoint pPointMid)
        {
            float h, w;
            h = pCoordLoader_WH.GetRect(7).h / 2;
            w = pCoordLoader_WH.GetRect(7).w / 2;
            return new PhantomPoint(pPointMid.x + w, pPointMid.y - h);
        }

        /// <summary>
        /// Replacing the payline lists, rather than clearing them, drops the previous line's
        /// sprites from update and render. Bonus overlays are replaced too, but symbol overlays are
        /// only faded out at once.
        /// </summary>
        private void ResetPaylineInfo()
        {
            pSprite_PaylineSymbols = new List<PhantomSprite>();
            pRect_PaylineSymbols = new List<PhantomRect>();
            ResetSymbols(pListReelSets.At(GetCurrentlyActiveReelSet()), false);
            FadeOutListsOfSprites(pSprites_SymbolOverLays, HydraTime.Time, 0f);
            FadeOutListsOfSprites(pSprites_BonusOverlays, HydraTime.Time, 0f);
            pSprites_BonusOverlays = new List<PhantomSprite>();
        }

        HydraReelSet GetCurrentReelSet()
        {
            return IsDoingFreeSpins ? pListReelSets.At((int)SlotReelConstants.FREE_GAME) : pListReelSets.At((int)SlotReelConstants.BASE_GAME);
        }

        /// <summary>
        /// Finds the reel whose rect contains the symbol's mid x, using reel 0's width for every
        /// reel. A symbol outside all five spans gives -1.
        /// </summary>
        int GetReel(HydraSymbol pSymbol)
        {
			int i;
			float fPosX = pSymbol.GetMidPosition().x;
			float fW = pCoordLoader_WH.GetRect(6).w;

			for (i = 0; i < 5; i++)
			{
				if (fPosX >= pCoordLoader_WH.GetRect(6 - i).x)
				{
					if (fPosX <= (pCoordLoader_WH.GetRect(6 - i).x + fW))
					{
						return i;
					}
				}
			}

			return -1;
        }

        /// <summary>
        /// Runs once per spin: zeroes the bonus count, clears the payline overlays, and puts the
        /// static bonus comp back on every reel that AnimateBonusLanding may have changed.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            // This has to happen here because the FG smbols will not reset properly inside CalibrateSpins
            iNumberOfBonusSymbols = 0;
            ResetPaylineInfo();
            for (int i = 0; i < 5; ++i)
            {
                ReplaceBonusSymbolWithStatic(i);
            }			
        }

        public override void UpdatePaylineOverlayLayer()
        {          
            base.UpdatePaylineOverlayLayer();
            // The payline overlay sprites are updated here and drawn in RenderPaylineOverlayLayer,
            // together with the trans-out and last-free-game sprites.
            for (int i = 0; i < pSprite_PaylineSymbols.Count; ++i)
            {
                pSprite_PaylineSymbols[i].Update();
            }
			
			pSprite_TransOut.Update();
            pSprite_LastFreeGame.Update();
        }

        public override void RenderPaylineOverlayLayer()
        {
            base.RenderPaylineOverlayLayer();
            for (int i = 0; i < pSprite_PaylineSymbols.Count; ++i)
            {
                // Each overlay sprite is clipped by the rect at the same index, and the clip is
                // removed after each draw so it cannot affect later drawing.
                DrawUtils.SetClipRect(pRect_PaylineSymbols[i]);
                pSprite_PaylineSymbols[i].Draw();
                DrawUtils.UnSetClipRect();
            }      

			pSprite_TransOut.Draw();
            pSprite_LastFreeGame.Draw();
        }

        public override void RenderBonusRound()
        {
            base.RenderBonusRound();
            // Game layers are drawn first, then the win, transition, overlay, retrigger and tally
            // sprites above them in that order.
            RenderGameLayers();
            pSprite_FOAK.Draw();
            pSprite_BigWin.Draw();
            pSprite_HugeWin.Draw();
            pSprite_ClickToContinue.Draw();
            // pSprite_TransIn stays null until the first FadeInClickToContinue call assigns it.
            if (pSprite_TransIn != null)
            {
                pSprite_TransIn.Draw();
            }
            if (pSprites_SymbolOverLays != null)
            {
                foreach (PhantomSprite pSprite in pSprites_SymbolOverLays)
                {
                    pSprite.Draw();
                }
            }
            // The retrigger sprite is replaced in PlayRetrigger and is only drawn while a
            // Retrigger bonus is current.
            if (GetCurrentBonusID() == (int)BonusType.Retrigger)
            {
                pSprite_Retrigger.Draw();
            }
			
			pSprite_TallyIn.Draw();
			pSprite_TallyOut.Draw();
        }

        public override void UpdateBonus()
        {
            base.UpdateBonus();
            UpdateGameLayers();
            UpdateBonusRound();
			
			pSprite_TallyIn.Update();
			pSprite_TallyOut.Update();

            if (GetCurrentBonusID() == (int)BonusType._Trans)
            {
                // During the free-spins intro a click counts only after both the trans-in chain
                // and the click-to-continue timer have finished. Insta-spins continue without a
                // click.
                if (HydraTime.GetHydraTimerByID(iTimer_ClickToContinue).IsFinished() && HydraTime.GetHydraTimerByID(iTimer_TransIn).IsFinished())
                {
                    if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
                    {
                        if (!bHasClicked)
                        {
                            bHasClicked = true;
                            PlayTransOutOfClickToContinue(HydraTime.Time);
                            // The 665 ms trans-out timer calls CalibrateFreeSpins, which switches
                            // the reel sets and, since the bonus is still _Trans, ends it.
                            HydraTime.StartTimer(665, false, iTimer_TransOut);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops the waiting loop, starts the free-spin music, hides the click sprite and plays the
        /// trans-out animation. The returned length is half the trans-out animation's duration.
        /// </summary>
        float PlayTransOutOfClickToContinue(float fTime)
        {
            float fStartTime = fTime;
            pAssetMap_WinningHearts.pSample_WH_FG_Wait.Stop();
            pSlotCelebrationManager.StartFreeSpinMusic();
            pSprite_ClickToContinue.QueueFade(fTime, pSprite_ClickToContinue.GetFadeLevel(), 0f, 0f);
            pSprite_ClickToContinue.QueuePlaySound(fTime, pAssetMap_WinningHearts.pSample_WH_FG_Touch);
            pSprite_TransOut.QueueFade(fTime, pSprite_TransOut.GetFadeLevel(), 1f, 0f);
            pSprite_TransOut.QueueStartAnimation(fTime);
            fTime += pSprite_TransOut.GetAEComp().GetAnimationDuration(-1, -1, -1f) * 0.5f;
            return fTime - fStartTime;
        }

        public void UpdateBonusRound()
        {
            pSprite_FOAK.Update();
            pSprite_BigWin.Update();
            pSprite_HugeWin.Update();
            pSprite_Retrigger.Update();
            pSprite_Control.Update();
            pSprite_ClickToContinue.Update();
            if (pSprite_TransIn != null)
            {
                pSprite_TransIn.Update();
            }
            if (pSprites_SymbolOverLays != null)
            {
                foreach (PhantomSprite pSprite in pSprites_SymbolOverLays)
                {
                    pSprite.Update();
                }
            }
        }

        public override void UpdateReelPlateLayer()
        {
            base.UpdateReelPlateLayer();
            // The pre-cog sprite is only updated while it has queued actions, but it is drawn
            // every frame.
            if (!pSprite_PreCog.ActionsComplete())
            {
                pSprite_PreCog.Update();
            }
            
            pSprite_ReelStrips.Update();
            pSprite_ReelStripsFG.Update();
        }

        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();
            pSprite_PreCog.Draw();
            
            pSprite_ReelStrips.Draw();
            pSprite_ReelStripsFG.Draw();
        }

        public override void RenderSymbolsLayer()
        {
            base.RenderSymbolsLayer();
            if (pSprites_BonusOverlays != null)
            {
                foreach (PhantomSprite pSprite in pSprites_BonusOverlays)
                {
                    // The clip rect follows the reel strip's current midpoint, so bonus overlays
                    // stay clipped to the reel window while the strip shakes.
                    pRect_ClipSymbols.x = pSprite_ReelStrips.GetMidPosition().x - (pRect_ClipSymbols.w *.54f);
                    pRect_ClipSymbols.y = pSprite_ReelStrips.GetMidPosition().y - (pRect_ClipSymbols.h * .57f) + .0017361111f;
                    DrawUtils.SetClipRect(pRect_ClipSymbols);
                    pSprite.Draw();
                    DrawUtils.UnSetClipRect();
                }
            }
        }

        public override void UpdateSymbolsLayer()
        {
            base.UpdateSymbolsLayer();
            if (pSprites_BonusOverlays != null)
            {
                foreach (PhantomSprite pSprite in pSprites_BonusOverlays)
                {
                    pSprite.Update();
                }
            }
        }

        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);
            // Reset on every spin so that only a retrigger spin can block the tally.
            canTally = true;
            // Base Game Bonuses
            if (!IsDoingFreeSpins && (iNumberOfBonusSymbols >= 3))
            {
                // Base game with 3 or more bonus reels queues only the transition and free spins.
                // FOAK and big/huge wins are not checked on that spin.
                AddFreeSpinsBonusToQueue(theQueue);
            }
            // Free Game Bonuses
            else if (IsDoingFreeSpins && (iNumberOfBonusSymbols >= 2))
            {
                AddRetriggerBonusToQueue(theQueue);
                // The retrigger excludes both the tally and the win celebrations for this spin.
                canTally = false;
            }
            else
            {
                // Five-of-a-kind and a big or huge win can both be queued for the same spin, FOAK
                // first.
                if (DidWeLandAFiveOfAKind())
                {
                    AddFOAKBonusToQueue(theQueue);
                }

                // Prioritize BigWins and HugeWins over tumbles
                PhantomArrayList<WinningLineInfo> pTemp = pListReelSets.At(GetCurrentlyActiveReelSet()).GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
                long iWinTotal = 0;
                for (int i = 0; i < pTemp.Size(); ++i)
                {
                    iWinTotal += pTemp.At(i).creditsWon;
                }
                // For example, at 5 per line, 1000 credits or more is a big win and 2000 or more
                // is a huge win; huge takes the place of big.
                if (iWinTotal >= m_iBetPerLine * (long)BIG_WIN_THRESHOLD)
                {
                    // Hugewin if win > or = 400 times the bet per line
                    if (iWinTotal >= m_iBetPerLine * (long)HUGE_WIN_THRESHOLD)
                    {
                        AddHugeWinBonusToQueue(theQueue);
                    }
                    // Else, bigwin if win > or = 200 times the bet per line
                    else
                    {
                        AddBigWinBonusToQueue(theQueue);
                    }
                }
            }
        }

        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);
			// The tally is queued when a free game ends with the free-spin counter at zero, unless
			// that spin retriggered.
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && canTally)
            {
                AddTallyBonusToQueue(theQueue);
            }
        }
		
		private void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
            pBonusInfo_Tally = new BonusInformation();
            pBonusInfo_Tally.iUniqueID = (int)BonusType.Tally;
            pBonusInfo_Tally.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo_Tally.bNeedToShowTriggeredText = false;
            pBonusInfo_Tally.fTimeToShowTriggered = 0f;
            pBonusInfo_Tally.fTimeToTransitionOutOf = 0f;
            AddBonusToQueue(pBonusInfo_Tally, theQueue);
		}

        /// <summary>
        /// The retrigger object is reused, with payline info, triggered text and payline payouts
        /// all turned off.
        /// </summary>
        private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            pBonus_Retrigger.bNeedsToShowPaylineInfo = false;
            pBonus_Retrigger.bNeedToShowTriggeredText = false;
            pBonus_Retrigger.bAddPaylinePayoutsEvent = false;
            pBonus_Retrigger.fTimeToShowTriggered = 0f;
            pBonus_Retrigger.fTimeToTransitionOutOf = 0f;
            AddBonusToQueue(pBonus_Retrigger, theQueue);
        }

        /// <summary>
        /// Turns every visible bonus symbol on the active set into a winning line: its cells become
        /// symbols of interest and the line's symbol list and count are set. The line is then added
        /// to the reel set's winning lines.
        /// </summary>
        void SetWinningLines(BonusInformation pBonus)
        {
            int iSet = IsDoingFreeSpins ? (int)SlotReelConstants.FREE_GAME : (int)SlotReelConstants.BASE_GAME;
            int i, j;
            int k = 0;
            HydraSymbol pSymbol;
            PhantomArrayList<HydraSymbol> pSymbols = new PhantomArrayList<HydraSymbol>();
            for (i = 0; i < 5; ++i)
            {
                for (j = 1; j <= 4; ++j)
                {
                    pSymbol = pListReelSets.At(iSet).GetHydraSymbolImage(i, j);
                    if (pSymbol.IsBonusSymbol())
                    {
                        pBonus.line.AddSymbolOfInterest(i, j);
                        pSymbols.Add(pSymbol);
                        ++k;
                    }
                }
            }
            pBonus.line.SetSymbolsInPayline(pSymbols);
            pBonus.line.winningSymbolCount = pSymbols.Size();
                                    
            pListReelSets.At(iSet).AddWinningLine(pBonus.line);            
        }

        private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // The transition is queued before free spins, so the intro runs first.
            AddTransInToQueue(theQueue);

            SetWinningLines(pBonus_FreeSpins);

            // The initial free-spin count comes from the math model for the number of bonus reels
            // recorded on the last reel's landing.
            pBonus_FreeSpins.iFreeSpinCount = ((WinningHeartsMathModel)mathModel).GetNumberOfInitialFreeSpins(iNumberOfBonusSymbols);

            AddBonusToQueue(pBonus_FreeSpins, theQueue);
        }
		
		private void AddTransInToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			AddBonusToQueue(pBonus_Trans, theQueue);
		}

        /// <summary>
        /// True when any dummy payline has 5 winning symbols, which with five reels means a full
        /// line.
        /// </summary>
        private bool DidWeLandAFiveOfAKind()
        {
            PhantomArrayList<WinningLineInfo> pPaylines = pListReelSets.At(GetCurrentlyActiveReelSet()).GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
            for (int k = 0; k < pPaylines.Size(); k++)
            {
                if (pPaylines.At(k).winningSymbolCount == 5)
                {
                    return true;
                }
            }
            return false;
        }

        private void AddFOAKBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            AddBonusToQueue(pBonus_FOAK, theQueue);
        }

        /// <summary>
        /// Builds a new BonusInformation on each call. This local hides the field of the same name,
        /// which therefore stays null.
        /// </summary>
        void AddBigWinBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonus_BigWin = new BonusInformation();
            pBonus_BigWin.bHideHUDItems = false;
            pBonus_BigWin.bNeedsToShowPaylineInfo = true;
            pBonus_BigWin.bNeedToShowTriggeredText = false;        
            pBonus_BigWin.eTaskType = BonusRoundTasks.BONUS;
            pBonus_BigWin.iUniqueID = (int)BonusType.BigWin;
            pBonus_BigWin.fTimeToShowTriggered = 0f; 
            pBonus_BigWin.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 0f : 0f; 
            pBonus_BigWin.line.winningLineType = WinningLineTypes.BONUS;
            AddBonusToQueue(pBonus_BigWin, theQueue);
        }

        void AddHugeWinBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonus_HugeWin = new BonusInformation();
            pBonus_HugeWin.bHideHUDItems = false;
            pBonus_HugeWin.bNeedsToShowPaylineInfo = true;
            pBonus_HugeWin.bNeedToShowTriggeredText = false;        
            pBonus_HugeWin.eTaskType = BonusRoundTasks.BONUS;
            pBonus_HugeWin.iUniqueID = (int)BonusType.HugeWin;
            pBonus_HugeWin.fTimeToShowTriggered = bInstaSpinsEnabled ? 0f : 0f; 
            pBonus_HugeWin.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 0f : 0f; 
            pBonus_HugeWin.line.winningLineType = WinningLineTypes.BONUS;
            AddBonusToQueue(pBonus_HugeWin, theQueue);
        }

        // Reset Sounds
        void StopCustomCelebrationSounds()
        {
			pAssetMap_WinningHearts.pSample_WH_FG_BigWin.Stop();
			pAssetMap_WinningHearts.pSample_WH_BG_BigWin.Stop();
			pAssetMap_WinningHearts.pSample_WH_FG_HugeWin.Stop();
			pAssetMap_WinningHearts.pSample_WH_BG_HugeWin.Stop();
			pAssetMap_WinningHearts.pSample_WH_5aK.Stop();
        }

        public override void InitBonus()
        {
            base.InitBonus();
            // Starts the visual and audio timeline for whichever bonus is current. Each timer
            // started here has its callback set in InitAllOtherAssets.
            switch (GetCurrentBonusID())
            {
                case (int)BonusType.BigWin:
                    pSprite_BigWin.QueueFade(HydraTime.Time, 0, 1f, 250);
                    pSprite_BigWin.SetMidPosition(new PhantomPoint(0.5f, 0.5f));
                    pSprite_BigWin.StartAnimation();
                    // The second fade hides the sprite after 3 s, like the huge-win and
                    // five-of-a-kind cases; the timer for the animation's
                    // length ends the bonus either way.
                    pSprite_BigWin.QueueFade(HydraTime.Time + 3000f, pSprite_BigWin.GetFadeLevel(), 0f, 250);
                    HydraTime.StartTimer(pSprite_BigWin.GetAEComp().GetAnimationDuration(-1, -1, -1), false, iTimer_BigWin, null);
                    (IsDoingFreeSpins ? pAssetMap_WinningHearts.pSample_WH_FG_BigWin : pAssetMap_WinningHearts.pSample_WH_BG_BigWin).Play();
                    break;
                case (int)BonusType.HugeWin:
                    pSprite_HugeWin.QueueFade(HydraTime.Time, 0, 1f, 250);
                    pSprite_HugeWin.SetMidPosition(new PhantomPoint(0.5f, 0.5f));
                    pSprite_HugeWin.StartAnimation();
                    // The huge-win sprite fades in over 250 ms and fades out 3 s later over 10 ms.
                    // Its timer lasts the animation's full length and then calls FinishBonus.
                    pSprite_HugeWin.QueueFade(HydraTime.Time + 3000f, pSprite_HugeWin.GetFadeLevel(), 0, 10);
                    HydraTime.StartTimer(pSprite_HugeWin.GetAEComp().GetAnimationDuration(-1, -1, -1), false, iTimer_HugeWin, null);
                    (IsDoingFreeSpins ? pAssetMap_WinningHearts.pSample_WH_FG_HugeWin : pAssetMap_WinningHearts.pSample_WH_BG_HugeWin).Play();
                    break;
				
                case (int)BonusType.FiveOfAKind:
                    // FOAK fades in from its current level, plays its sample, and fades out over
                    // 10 ms at 3 s. Its timer uses the animation length.
                    pSprite_FOAK.QueueFade(HydraTime.Time, pSprite_FOAK.GetFadeLevel(), 1f, 250);
                    pSprite_FOAK.StartAnimation();
                    pAssetMap_WinningHearts.pSample_WH_5aK.Play();
                    pSprite_FOAK.QueueFade(HydraTime.Time + 3000f, pSprite_FOAK.GetFadeLevel(), 0, 10);
                    HydraTime.StartTimer(pSprite_FOAK.GetAEComp().GetAnimationDuration(-1, -1, -1), false, iTimer_FOAK, null);
                    break;
                
                case (int)BonusType.Retrigger:
                    // The timer lasts the whole retrigger timeline that PlayRetrigger queues, then
                    // FinishBonus detaches the symbols.
                    HydraTime.StartTimer(PlayRetrigger(), false, iTimer_Retrigger, null);
                    break;
                
				case (int)BonusType._Trans:
                    // Order matters here. The overlay lists are cleared, then filled from the
                    // visible symbols (which also hides the real ones), then the shake starts, and
                    // its timer leads to FinishTransIn.
                    bHasClicked = false;
                    ResetSpriteOverlayList();
                    SetListOfSymbolSpritesToMove();
                    HydraTime.StartTimer(DoTransIn(), false, iTimer_TransIn, null);
                    break;
			
				case (int)BonusType.Tally:
					// StartTallyAnimations starts its own tally timer, so its return value is not
					// needed here.
					StartTallyAnimations();
					break;
			}
		}
		
        private float StartTallyAnimations()
        {

			float fStartTime = HydraTime.Time;
			// The tally font shows the free-spin win total, formatted from pennies.
			pAssetMap_WinningHearts.pSprite_TallyFont().SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
            pSprite_TallyIn.QueueFade(fStartTime, 0, 1f, 250);
            pSprite_TallyIn.StartAnimation();
            pSlotCelebrationManager.StopFreeSpinMusic();
			pAssetMap_WinningHearts.pSample_WH_FG_TransOut.Play();

            // The tally-in sprite shows for 6000 ms. It is then hidden together with the free-game
            // ornates, and the tally-out animation starts at once.
            fStartTime += 6000f;
			
            pSprite_TallyIn.QueueFade(fStartTime, 1, 0, 0);
            pSprite_AttachFGOrnates.QueueFade(fStartTime, 1, 0, 0);
            pSprite_TallyOut.QueueFade(fStartTime, 0, 1, 0); 
			pSprite_TallyOut.QueueStartAnimation(fStartTime);
			// Tally-out fades away over 250 ms starting 2000 ms later, which is 8000 ms after the
			// start.
			fStartTime += 2000f;
            pSprite_TallyOut.QueueFade(fStartTime, 1, 0, 250);

            // FinishBonus is called at 7250 ms, before the queued tally-out fade at 8000 ms.
            HydraTime.StartTimer(7250f, false, iTimer_Tally, null);			
			
			// The fixed return is the full timeline: 6000 + 2000 + 250 = 8250 ms.
			return 8250f;

        }
		
        float PlayRetrigger()
        {
            float fStartTime = HydraTime.Time;
            float fReturn = HydraTime.Time;
            ResetSpriteOverlayList();
            SetListOfSymbolSpritesToMove();
            MoveSymbolSprites(fReturn);
            // The overlays shake from the start, and the plus-additional sprite appears 1600 ms
            // later.
            fReturn += 1600f;
            // With exactly two bonus reels, the shown amount is the retrigger count; otherwise it
            // is the initial free-spin count for that number of reels.
            pSprite_Retrigger = pAssetMap_WinningHearts.pSprite_FG_PlusAdditional( iNumberOfBonusSymbols == 2 ? ((WinningHeartsMathModel)mathModel).GetNumberOfRetriggerFreeSpins(iNumberOfBonusSymbols)
                : ((WinningHeartsMathModel)mathModel).GetNumberOfInitialFreeSpins(iNumberOfBonusSymbols));
            pSprite_Retrigger.QueueFade(fReturn, pSprite_Retrigger.GetFadeLevel(), 1f, 0);
            pSprite_Retrigger.QueuePlaySound(fReturn, pAssetMap_WinningHearts.pSample_WH_Retrigger);

            pSprite_Retrigger.QueueStartAnimation(fReturn);
            // The free-spin counter is raised by the math model's retrigger count for this number
            // of bonus reels.
            AdjustNumberOfFreeSpins(((WinningHeartsMathModel)mathModel).GetNumberOfRetriggerFreeSpins(iNumberOfBonusSymbols), true);
            // The returned length is 1600 + animation duration + 100 ms.
            fReturn += pSprite_Retrigger.GetAEComp().GetAnimationDuration(-1, -1, -1) + 100;
            return fReturn - fStartTime;
        }

        /// <summary>
        /// Clears all four overlay and position lists together, so the index pairing between each
        /// sprite list and its position list starts from zero.
        /// </summary>
        void ResetSpriteOverlayList()
        {
            pPoints_BonusSymbols.Clear();
            pPoints_Origin.Clear();
            pSprites_BonusOverlays.Clear();
            pSprites_SymbolOverLays.Clear();
        }

        float MoveSymbolSprites(float fTime)
        {
            int i;
            float fStartTime = fTime;
            // The shake sound and its length set the timing. Free games use the shake sample and
            // the base game uses the alarm bell.
            PhantomSample pShakeSample = IsDoingFreeSpins ? pAssetMap_WinningHearts.pSample_WH_Shake : pAssetMap_WinningHearts.pSample_Set3_AlarmBell;
            float fShakeDuration = pShakeSample.GetSampleLength();
            pSprite_Sounds.QueuePlaySound(fTime, pShakeSample);
            for (i = 0; i < pSprites_SymbolOverLays.Count; ++i)
            {
                PhantomSprite pSprite = pSprites_SymbolOverLays[i];
                SetMoveCommandsForSprite(pSprite, pPoints_Origin[i], fTime, fShakeDuration);
            }
            for (i = 0; i < pSprites_BonusOverlays.Count; ++i)
            {
                PhantomSprite pSprite = pSprites_BonusOverlays[i];
                SetMoveCommandsForSprite(pSprite, pPoints_BonusSymbols[i], fTime, fShakeDuration);
            }

            // Along with every overlay, the visible reel strip and the free-game ornates shake.
            // Each shakes around its own current midpoint.
            PhantomSprite pSpriteReelPlate = IsDoingFreeSpins ? pSprite_ReelStripsFG : pSprite_ReelStrips;
            PhantomPoint pOrigin = pSpriteReelPlate.GetMidPosition();
            SetMoveCommandsForSprite(pSpriteReelPlate, pOrigin, fTime, fShakeDuration);
            SetMoveCommandsForSprite(pSprite_AttachFGOrnates, pSprite_AttachFGOrnates.GetMidPosition(), fTime, fShakeDuration);
            // Returns the full sample length, even though SetMoveCommandsForSprite only moves
            // sprites for 0.425 of it.
            fTime += fShakeDuration;
            return fTime - fStartTime;
        }

        void SetMoveCommandsForSprite(PhantomSprite pSprite, PhantomPoint origin, float fTime, float fFullShakeDuration)
        {
            float fShiftX = 0.004f;
            float fShiftY = 0.004f;
            const float fRatio = 0.0125f;
            // Each of the 30 steps lasts 1.25% of the sample length, so the steps fill 37.5% of
            // it. For example, a 2000 ms sample gives 25 ms steps, 750 ms of shaking, and then a
            // 100 ms move back to the origin.
            float fTotalShakeDuration = fFullShakeDuration * fRatio;
            PhantomPoint pPoint_Begin = pSprite.GetMidPosition();
            PhantomPoint pPoint_End;
            // The signs multiply the running shift, so its direction changes step by step.
            // Starting from (0.004, 0.004), the shifts are (0.004, −0.004), then (−0.004, −0.004),
            // and so on, cycling through the five sign pairs.
            float[] fSignX = new float[]   { 1,  -1,  1, -1, 1 };
            float[] fSignY = new float[]   { -1,  1,  1, -1, -1 };
            int i = 0;
            for (int j = 0; j < 30; j++)
            {
                fShiftX *= fSignX[i];
                fShiftY *= fSignY[i];
                QueueShift(pSprite, fTime, fTotalShakeDuration, fShiftX, fShiftY, pPoint_Begin, out pPoint_End);
                pPoint_Begin = pPoint_End;
                i = (i + 1 >= fSignX.Length) ? i = 0 : ++i;
                fTime += fTotalShakeDuration;
            }
            // Ends with a move back to the given origin over 5% of the sample length.
            pSprite.QueueMove(fTime, new PhantomPoint(origin.x, origin.y), fFullShakeDuration * .05f);
        }

        void QueueShift(PhantomSprite pSprite, float fTime, float fShakeDuration, float fPointOffsetX, float fPointOffsetY, PhantomPoint pPoint_Begin, out PhantomPoint pPoint_End)
        {
            // The end point is the sprite's position when the move is queued minus the offset.
            // Every step therefore jitters around that one position instead of drifting. For
            // example, from (0.5, 0.5) with shift (0.004, −0.004) the end is (0.496, 0.504).
            pPoint_End = new PhantomPoint(pSprite.GetMidPosition().x - fPointOffsetX, pSprite.GetMidPosition().y - fPointOffsetY);
            pSprite.QueueMove(fTime, pPoint_Begin, pPoint_End, fShakeDuration);
        }

        void SetListOfSymbolSpritesToMove()
        {
            HydraReelSet pSet = pListReelSets.At(IsDoingFreeSpins ? (int)SlotReelConstants.FREE_GAME : (int)SlotReelConstants.BASE_GAME);
            PhantomSprite pSprite = new PhantomSprite();
            PhantomPoint origin;
            for (int i = 0; i < pSet.GetNumberOfReels(); ++i)
            {
                for (int j = 1; j < pSet.GetNumberOfVisibleRowsForReel(i)+1; ++j)
                {
                    HydraSymbol pHydraSym = pSet.GetHydraSymbolImage(i, j);
                    PhantomPoint fpGold88WH_SymbolsScale = new PhantomPoint();
                    // Animated symbols become sprites from a clone of their first AE comp. Every
                    // other symbol uses its animating composition.
                    if (pHydraSym.GetIndex() >= (int)WinningHeartsSymbols.TRUMP_ANIMATED && pHydraSym.GetIndex() <= (int)WinningHeartsSymbols.WHITE_SEVEN_ANIMATED)
                    {
                        AnimatingAEComposition pAEComp = pHydraSym.GetAECompSymbolAnimations().At(0).GetAEComp().Clone();

                        pSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp, fpGold88WH_SymbolsScale, 1f);
                    }
                    else
                    {
                        AnimatingComposition pComp = pHydraSym.GetAnimatingComposition();
                        pSprite = new PhantomSprite();
                        pSprite.CreateFromAnimatingComposition(pComp);
                    }
                    pSprite.SetMidPosition(pSet.GetSymbolMidPosition(i, j));
                    pSprite.SetFadeLevel(1);

                    // Bonus symbols and other symbols go into separate overlay lists, each paired
                    // with its position list. Bonus overlays are later replaced by trigger
                    // animations and drawn clipped in RenderSymbolsLayer.
                    if (pHydraSym.GetIndex() == (int)WinningHeartsSymbols.BONUS)
                    {
                        pPoints_BonusSymbols.Add(pSet.GetSymbolMidPosition(i, j));
                        pSprites_BonusOverlays.Add(pSprite);
                        pSprite.SetFadeLevel(1);
                    }
                    else
                    {
                        origin = pSet.GetSymbolMidPosition(i, j);
                        pPoints_Origin.Add(origin.Clone());
                        pSprites_SymbolOverLays.Add(pSprite);
                    }
                }
            }
            // Attaching sets the shared control sprite's fade to 0 so the overlays stand in for
            // the reel symbols. FinishBonus or the next reset detaches them again.
            ResetSymbols(pSet, true);
        }

        /// <summary>
        /// Gives every symbol on the set, including the rows beyond the visible 1..N range, the
        /// shared control sprite and sets whether the reel set also controls its fade. The control
        /// fade is 0 when attached and 1 when detached.
        /// </summary>
        void ResetSymbols(HydraReelSet pSet, bool bAttach)
        {
            // Always shouldn't show symbols when swithcing states
            for (int i = 0; i < pSet.GetNumberOfReels(); ++i)
            {
                for (int j = 0; j < pSet.GetNumberOfVisibleRowsForReel(i) + 2; ++j)
                {
                    HydraSymbol pSymbol = pSet.GetHydraSymbolImage(i, j);
                    pSymbol.pSprite_Controller = pSprite_Control;
                    pSymbol.SetReelSetAlsoControlsFadeLevel(bAttach);
                }
            }
            if (bAttach)
                pSprite_Control.SetFadeLevel(0);
            else
                pSprite_Control.SetFadeLevel(1);
        }

        float DoTransIn()
        {
            float fStartTime = HydraTime.Time;
            float fReturn = HydraTime.Time;
            // Only half of the shake length is waited for. For example, a 2000 ms sample starts a
            // 1000 ms trans-in timer, which finishes after the 850 ms of queued motion.
            fReturn += MoveSymbolSprites(fReturn) * .5f;
			return fReturn - fStartTime;
        }

        // call this to play a bonus trigger 
        float PlayBonusTrigger(float fTime)
        {
            // A fresh set of trigger sprites is fetched on every call. Bonus overlay i is replaced
            // by trigger sprite i at the same position.
            pSprites_BonusTriggers = pAssetMap_WinningHearts.GetBonusTriggerSprites();
            for (int i = 0; i < pSprites_BonusOverlays.Count; ++i)
            {
                pSprites_BonusTriggers[i].SetMidPosition(pSprites_BonusOverlays[i].GetMidPosition());
                pSprites_BonusOverlays[i] = pSprites_BonusTriggers[i];
                pSprites_BonusOverlays[i].SetFadeLevel(1);
                pSprites_BonusOverlays[i].StartAnimation();
            }
            // A fixed 1500 ms is allowed for the trigger animation before the next step.
            return 1500;
        }

        void FinishBonus()
        {
            // Only a retrigger attached the symbols through SetListOfSymbolSpritesToMove, so only
            // a retrigger detaches them here before the payout check.
            if (GetCurrentBonusID() == (int)BonusType.Retrigger)
            {
                ResetSymbols(pListReelSets.At(GetCurrentlyActiveReelSet()), false);
            }
            CheckPayoutStatus();
        }

        void FinishTransIn()
        {
            float fStartTime = HydraTime.Time;
            float fReturn = HydraTime.Time;
            // The steps run one after another, each starting when the previous one's returned
            // length ends: trigger (1500), overlay fade (1100), then trans-in plus
            // click-to-continue.
            fReturn += PlayBonusTrigger(fReturn);
            fReturn += FadeOutSymbolOverlays(fReturn);
            fReturn += FadeInClickToContinue(fReturn);
            
            // The click-to-continue timer covers the whole chain, so a click is ignored until the
            // waiting loop is showing.
            HydraTime.StartTimer(fReturn - fStartTime, false, iTimer_ClickToContinue, null);
        }

        float FadeInClickToContinue(float fTime)
        {
            float fStartTime = fTime;
            // The trans-in sprite is built for the initial free-spin count of this trigger.
            pSprite_TransIn = pAssetMap_WinningHearts.pSprite_FG_TransIn(((WinningHeartsMathModel)mathModel).GetNumberOfInitialFreeSpins(iNumberOfBonusSymbols));
            pSprite_TransIn.QueueFade(fTime, pSprite_TransIn.GetFadeLevel(), 1f, 0);
            pSprite_TransIn.QueuePlaySound(fTime, pAssetMap_WinningHearts.pSample_WH_FG_TransIn);
            pSprite_TransIn.QueueStartAnimation(fTime);
            // After the trans-in animation plus 500 ms, it is hidden and the click-to-continue
            // loop and wait sound begin. The sound plays until PlayTransOutOfClickToContinue stops
            // it.
            fTime += pSprite_TransIn.GetAEComp().GetAnimationDuration(-1, -1, -1) + 500f;
            pSprite_TransIn.QueueFade(fTime, pSprite_TransIn.GetFadeLevel(), 0f, 0);
            pSprite_ClickToContinue.QueueFade(fTime, pSprite_ClickToContinue.GetFadeLevel(), 1f, 0);
            pSprite_ClickToContinue.QueuePlaySound(fTime, pAssetMap_WinningHearts.pSample_WH_FG_Wait, true);
            pSprite_ClickToContinue.QueueStartAnimation(fTime);
            return fTime - fStartTime;
        }

        float FadeOutSymbolOverlays(float fTime)
        {
            const float fDuration = 1000f;
            FadeOutListsOfSprites(pSprites_BonusOverlays, fTime, fDuration);
            FadeOutListsOfSprites(pSprites_SymbolOverLays, fTime, fDuration);
            // The fade lasts 1000 ms, and the next step starts 100 ms after it ends.
            return fDuration + 100f;
        }

        void FadeOutListsOfSprites(List<PhantomSprite> pList, float fTime, float fFadeDuration)
        {
            foreach (PhantomSprite pSprite in pList)
            {
                pSprite.QueueFade(fTime, pSprite.GetFadeLevel(), 0, fFadeDuration);
            }
        }

        public override void CalibrateFreeSpins()
        {
            IsDoingFreeSpins = true; // I need this here! Otherwise FG will stop after 1 win!
            CalibrateReelSets(true);
            // The base frame fades out and the free-game frame and ornates fade in, each over 100
            // ms.
            pSprite_ReelStrips.QueueFade(HydraTime.Time, pSprite_ReelStrips.GetFadeLevel(), 0, 100);
            pSprite_ReelStripsFG.QueueFade(HydraTime.Time, pSprite_ReelStripsFG.GetFadeLevel(), 1f, 100);
            pSprite_AttachFGOrnates.QueueFade(HydraTime.Time, pSprite_AttachFGOrnates.GetFadeLevel(), 1f, 100);
            // CalibrateFreeSpins is also the trans-out timer's callback. When reached during the
            // transition it finishes that bonus.
            if (GetCurrentBonusID() == (int)BonusType._Trans)
                FinishBonus();
        }

        /// <summary>
        /// Going back to normal spins swaps the frames at once, while the ornates fade out over 100
        /// ms.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
            CalibrateReelSets(false);
            pSprite_ReelStrips.SetFadeLevel(1);
            pSprite_ReelStripsFG.SetFadeLevel(0);
            pSprite_AttachFGOrnates.QueueFade(HydraTime.Time, pSprite_AttachFGOrnates.GetFadeLevel(), 0, 100);
        }

        void CalibrateReelSets(bool bEnteringFG)
        {
            HydraReelSet pSetBG = pListReelSets.At((int)SlotReelConstants.BASE_GAME);
            pSetBG.SetIsActive(!bEnteringFG);
            pSetBG.SetIsVisible(!bEnteringFG);
            pSetBG.SetDoBroadcastLineInfo(!bEnteringFG);

            HydraReelSet pSetFG = pListReelSets.At((int)SlotReelConstants.FREE_GAME);
            if (bEnteringFG)
            {
                // The free-game reels are randomized only on entry, so the first free-game screen
                // does not repeat its last stop.
                pSetFG.RandomizeReels();
            }
            // The set being left has its symbols detached: the base set on entering free games,
            // and the free-game set on leaving.
            ResetSymbols(bEnteringFG ? pSetBG : pSetFG, false);
            pSetFG.SetIsActive(bEnteringFG);
            pSetFG.SetIsVisible(bEnteringFG);
            pSetFG.SetDoBroadcastLineInfo(bEnteringFG);
        }
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            GenerateFreeSpinsArray();
        }

        void GenerateFreeSpinsArray()
        {
            int[][][] gridsPerReelSet = new int[pListReelSets.Size()][][];
            
            for (int i = 0; i < pListReelSets.Size(); ++i)
            {
                gridsPerReelSet[i] = new int[pListReelSets.At(i).GetNumberOfReels()][];
                for (int j = 0; j < pListReelSets.At(i).GetNumberOfReels(); ++j)
                {   
                    gridsPerReelSet[i][j] = new int[1];
                    // Each reel of each set gets one stop position that lands a bonus symbol.
                    // These stops become the cheat window's free-spin grids.
                    gridsPerReelSet[i][j][0] = pListReelSets.At(i).GetReel(j).GetRandomReelStopForDesiredLandingSymbol((int)WinningHeartsSymbols.BONUS);
                }
                
            }
			
            pCheatWindow.ActivateFreeSpinCheat(gridsPerReelSet);
				
        }
		
		void CheatWilds(ButtonEvent e)
		{
			int i;
            
            int[][] iCheat = {
                new int[]{ 12 },
                new int[]{ 21 },
                new int[]{ 49 },
                new int[]{  0 },
                new int[]{ 24 }
            };
			
			HydraReelSet pReelSet = pListReelSets.At(GetCurrentlyActiveReelSet());
			for (i = 1; i < pReelSet.GetNumberOfReels(); ++i)
			{
				pReelSet.GetReel(i).SetReelPosition(iCheat[i][0]);
			}
			
			// The free-game set also receives the whole table as cheat stops and is told to use
			// them.
			pListReelSets.At((int)SlotReelConstants.FREE_GAME).CheatAllReels(iCheat);
			pListReelSets.At((int)SlotReelConstants.FREE_GAME).SetReelsToCheat();
		}

        public override void SpinActiveReels()
        {
            bool bSlowReelRandomKeyUsed = true;
            // Only the first active set uses this duration: 500 ms by default, or the
            // last-free-game animation's length. Later sets pass -1.
            fFirstReelSpinDuration = 500f;
            for (int i = 0; i < pListReelSets.Size(); ++i)
            {
                pListReelSets[i].m_bInstaSpinsEnabled = bInstaSpinsEnabled;
                if (pListReelSets[i].GetIsActive())
                {
					if (bSlowReelRandomKeyUsed)
					{
						// When the free-spin counter reads zero at spin time, the last-free-game
						// banner and sound play, and the first reel spins for the banner's length.
						if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
						{
							pSprite_LastFreeGame.QueueFade(HydraTime.Time, pSprite_LastFreeGame.GetFadeLevel(), 1f, 0);
							pSprite_LastFreeGame.QueueStartAnimation(HydraTime.Time);
							pAssetMap_WinningHearts.pSample_WH_FG_LastFG.Play();
                            fFirstReelSpinDuration = pSprite_LastFreeGame.GetAEComp().GetAnimationDuration(-1,-1,-1);
						}
						bSlowReelRandomKeyUsed = false;
                        pListReelSets[i].SpinAllReels(fFirstReelSpinDuration, mathModel);
					}
					else
					{
                        pListReelSets[i].SpinAllReels(-1, mathModel);
					}
                }
            }
            RecordSlotAnalyticsThisSpin();
        }

		public override void SetupPostSpinVariables()
		{
            base.SetupPostSpinVariables();
			HydraReelSet pReelSet = pListReelSets[GetCurrentlyActiveReelSet()];
			// Before the reels stop, a base-game result with three or more bonus symbols plays the
			// pre-cog effect. Reel 0 is stopped 1000 ms before the particle's estimated end, which
			// starts the landing chain.
			if (!IsDoingFreeSpins && ShouldPlayPreCog(pReelSet))
			{
				pSprite_PreCog.QueueFade(HydraTime.Time, pSprite_PreCog.GetFadeLevel(), 1f, 0);
				pSprite_PreCog.QueuePlaySound(HydraTime.Time, pAssetMap_WinningHearts.pSample_WH_PreCog);
				pSprite_PreCog.QueueStartAnimation(HydraTime.Time);
				fFirstReelSpinDuration = pSprite_PreCog.GetPhantomParticleSystem().GetEstimatedDuration() - 1000f;
				pReelSet.GetReel(0).Stop(fFirstReelSpinDuration);
			}
		}

		private bool ShouldPlayPreCog(HydraReelSet pSet)
		{
			int iSum = 0;
			int iNumRows;
			for (int i = 0; i < pSet.GetNumberOfReels(); i++)
			{
				iNumRows = pSet.GetNumberOfVisibleRowsForReel(i);
				// Counts bonus symbols, not reels, on visible rows 1 to N, so two on one reel
				// count as two.
				for (int j = 1; j < iNumRows + 1; j++)
				{
					HydraSymbol pSymbol = pSet.GetHydraSymbolImage(i, j);
					if (pSymbol.GetIndex() == (int)WinningHeartsSymbols.BONUS)
					{
						iSum++;
					}
				}
			}
			return (iSum >= 3);
		}

        public override PhantomSample GetIntroMusic()
        {
            return pAssetMap_WinningHearts.GetGameIntro();
        }
		
		public override void HandleOpenPaycharts()
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
			base.HandleOpenPaycharts();
		}
		
		/// <summary>
		/// Plays the click sound without calling the base handler; the previous and return handlers
		/// below do the same.
		/// </summary>
		public override void HandleNextPaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		public override void HandlePreviousPaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
			assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        protected override void HandleDraggingReels(PhantomPoint mousePos)
        {
            // Before the base drag handling, the active set's symbols are detached, with sets 1
            // and 0 picked directly by index.
            ResetSymbols(pListReelSets.At(IsDoingFreeSpins ? 1 : 0), false);
            base.HandleDraggingReels(mousePos);
        }

        /// <summary>
        /// Actions are dropped during the free-spins transition, which ends only through the click
        /// check in UpdateBonus.
        /// </summary>
        public override void FireAction(SlotActions action)
        {
            if (GetCurrentBonusID() != (int)BonusType._Trans)
            {
                base.FireAction(action);
            }
        }

        /// <summary>
        /// Cheat input is ignored during the transition and the retrigger, while their timed sprite
        /// sequences run.
        /// </summary>
        public override void HandleCheatInput()
        {
            if (GetCurrentBonusID() != (int)BonusType._Trans && GetCurrentBonusID() != (int)BonusType.Retrigger)
            {
                base.HandleCheatInput();
            }
        }
    }
}
