/*
 * Runs a five-reel, three-row, 243-ways slot game on top of HydraReelSlotGame, with a base reel
 * set, a free-spin reel set and two bonus rounds. After each spin, SetupPostSpinVariables checks
 * the bonus symbol count. AddPrePayBonusRoundsToQueue then queues a money-bag pick round when more
 * than two of symbol 11 show, or else a wheel round whose wedge comes from the math class, with a
 * zero wheel prize also awarding free spins. InitBonus and UpdateBonus dispatch on the current
 * bonus ID, and each round steps through m_eSubGameState until it calls CheckPayoutStatus. Each
 * step waits for dummy actions queued on pSprite_BonusTimer, and bInstaSpinsEnabled skips most
 * timing, sound and animation.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.CashSpinHD {

	/// <summary>
	/// Under IL2CPP these options turn off runtime null, array-bounds and divide-by-zero checks for
	/// this class, so the index ranges noted below are kept only by the code's own logic.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class CashSpinHDSlotGame : HydraReelSlotGame {
		
		//ASSET SET
		//=================================
		protected CashSpinHDAssetMap assetMap_CashSpin;
		/// <summary>
		/// Supplies the dashboard rectangles that InitPaychartCoords copies into the paychart
		/// coordinate list.
		/// </summary>
		protected HydraVelranexAssetMap assetMap_VelranexBase;
	
				
		//DRAWABLES
		//================================
		protected PhantomSprite pSprite_BaseGameTimer;
		/// <summary>
		/// Has no image of its own; it serves as a timeline that queued sounds and fades hang on.
		/// The bonus update methods wait on its ActionsComplete before moving to the next
		/// sub-state.
		/// </summary>
		protected PhantomSprite pSprite_BonusTimer;
		protected PhantomSprite pSprite_CashSpinLogo;
		protected PhantomSprite pSprite_BSReelFrame;
		protected PhantomSprite pSprite_FSReelFrame;
		protected PhantomSprite pSprite_FSHeader;
		protected PhantomSprite pSprite_WaysToWin;
		
		//PickABag
		protected PhantomSprite pSprite_PickABagBackground;
		protected PhantomSprite pSprite_MoneyBagsBonusTitle;
		protected PhantomSprite pSprite_PickText;
		protected PhantomSprite pSprite_AText;
		protected PhantomSprite pSprite_PrizeText;
		/// <summary>
		/// Image-less timer; each time its dummy action finishes during the idle pick state, the
		/// pick prompt is replayed and the timer is requeued.
		/// </summary>
		protected PhantomSprite pSprite_IdleAnimationTimer;
		protected PhantomSprite pSprite_MoneyBagPrize;
		/// <summary>
		/// Index i of the bag sprites, bag buttons, reveal fonts and prizeValues all refer to the
		/// same bag, so these arrays must stay three long together.
		/// </summary>
		protected PhantomSprite[] pSprites_MoneyBags = new PhantomSprite[3];
		protected PhantomSprite[] pSprites_MoneyBagRevealFonts = new PhantomSprite[3];
		protected PhantomSprite pSprite_WhiteFlash;
		
		/// <summary>
		/// One hit animation for each of the bonus symbols that can land in the 0-2-4 reel chain,
		/// indexed by iNumberOfBonusSymbolsLanded at the moment of landing.
		/// </summary>
		protected PhantomSprite[] pSprites_USpinHits = new PhantomSprite[3];
		protected PhantomSprite pSprite_USpin;
				
		
		//GlobalGameVariables
		//=================================
		protected int iNumberOfMoneyBagsLanded;
		/// <summary>
		/// Counts bonus symbols that landed in the reel 0, 2, 4 chain this spin. It is reset in
		/// ResetSpinBasedVariables and never exceeds 3, so it stays a valid index into
		/// pSprites_USpinHits.
		/// </summary>
		protected int iNumberOfBonusSymbolsLanded;
		
		protected int iNumberOfReels;
		/// <summary>
		/// Together with iNumberOfReels, this bounds the symbol scans, which read rows 1 through
		/// iNumberOfRows on each reel.
		/// </summary>
		protected int iNumberOfRows;
		
		
		//BonusVariables
		//=================================
		protected HydraPhantomButtonPalette pPalette_MoneyBags;
		protected HydraPhantomButton[] pButtons_MoneyBags = new HydraPhantomButton[3];
		/// <summary>
		/// Holds prizes as multiples of the total bet; InitMoneyBagBonus replaces the array with
		/// the math class values and then reorders them.
		/// </summary>
		protected int[] prizeValues = new int[3];
		/// <summary>
		/// Counts the picked prize up over time, and RenderGameOverlay copies its current value
		/// into pSprite_MoneyBagPrize every frame.
		/// </summary>
		protected CreditAccumulator PickemCreditAccumulator;
		/// <summary>
		/// Set by HandleMoneybagButton and read by the prize-reveal states, so the picked bag's own
		/// reveal font is skipped when the others fade.
		/// </summary>
		protected int iSelectedMoneyBag;
		
		
		//GAME STATE
		//=================================
		protected int m_eSubGameState;
		
		//MATH MODEL VARS
		//=================================
		protected CashSpinHDMathClass CS_MathClass;
	
				
		//REELSETS / SYMBOLS
		//=================================
		public HydraSymbol[] pSymbols_Main = new HydraSymbol[13];
		public HydraSymbol[] pSymbols_Free = new HydraSymbol[13];
		
	
		//NORMAL REELSPINS
		//=================================
		protected RandomWithoutRepeat RWOR_StoryboardRandomizer;
		/// <summary>
		/// Index into pSamples_BSReelSpins of the track started this spin; StopStoryboardMusic
		/// range-checks it before use.
		/// </summary>
		protected int iCurrentReelSpinTrack;
		
				
		//BONUSGAMES
		//=================================
		protected bool bBonusMultiplied;
		
		//--Wheel Bonus
		protected CashSpinHDWheelBonus pCashSpinWheelBonusRound;
		
		/// <summary>
		/// Starts at -1 and holds the wheel wedge chosen in AddPrePayBonusRoundsToQueue, which
		/// InitWheelBonus passes on to the wheel round.
		/// </summary>
		protected int iWheelBonusWedgeStop;
		/// <summary>
		/// Value that GetWheelValue returns for the chosen wedge. Zero is the case that awards or
		/// retriggers free spins; any other value is multiplied by the total bet in InitWheelBonus.
		/// </summary>
		protected int iWheelPrize;
		/// <summary>
		/// Recomputed after every spin by SetupPostSpinVariables; only consulted when the money-bag
		/// bonus does not take priority.
		/// </summary>
		protected bool bSpinWillTriggerWheelBonus;
		protected bool bWonFreeSpinsFromWheel;
		
		
		//CHEATS
		//=================================
		protected bool bDoingCheatSpinNext;
		/// <summary>
		/// Wedge index used in place of the math class pick for the next wheel bonus while
		/// bDoingCheatSpinNext is set.
		/// </summary>
		protected int iCheatSpin;
		/// <summary>
		/// Running count of free spins awarded in the current run. Retriggers from the wheel are
		/// only granted while it is below 60, and UpdateTransitionOutOfFreeSpinMode resets it.
		/// </summary>
		protected int iTotalNumberOfFreeSpinsWon;
		protected int iNumberOfFreeSpinsToCheat = 1;
		/// <summary>
		/// When true, AddFreeSpinBonusToQueue awards iNumberOfFreeSpinsToCheat spins instead of the
		/// usual 12.
		/// </summary>
		protected bool bCheatNumberOfFreeSpins;
		/// <summary>
		/// Set when a wheel zero prize will retrigger free spins, which stops
		/// AddPostPayBonusRoundsToQueue from queuing the exit transition on that spin.
		/// </summary>
		protected bool bHasRetriggered;
		
		
		public CashSpinHDSlotGame() : base(){
		}
		
		public override bool CollectablesEnabled() {
			return true;
		}
		
		
		/// <summary>
		/// Registers both reel set IDs built in InitReelSets with the collectables info, in
		/// addition to whatever the base class sets up.
		/// </summary>
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo) {
			base.SetupCollectablesInfo(collectableInfo);
			collectableInfo.SetReelSetInfo(0, 15); //BaseSet
			collectableInfo.SetReelSetInfo(1, 15, 2); //FSSet
		}
		
		
		
		
		/**
		*	@public
		*	If iUniqueID is:
		*		0 - Free Spins
		*
		*/
		public static string GetBonusStatsName(int iUniqueID) {
			// Only ID 0 has a display name; every other ID falls through to an empty string.
			switch(iUniqueID) {
				case 0: //free spins
					return "Free Spins";
			}
			return string.Empty;
		}
		
		
		public override void Awake () {
			base.Awake();
			UsePhantomSpriteMeshRenderablePixelHack = true;
		}
		
				
		
		
		
		
		//=================================
		//InitFunctions
		//=================================
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) {
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			
			// Both bundle names must be keys in pLoadedBundles, because the Dictionary indexer
			// throws KeyNotFoundException for a missing key.
			assetMap_CashSpin = new CashSpinHDAssetMap(pLoadedBundles["CashSpinHD.unity3d"], stageWidth, stageHeight);
			assetMap_VelranexBase = new HydraVelranexAssetMap(pLoadedBundles["VelranexProView.unity3d"], stageWidth, stageHeight);
		}
		
		
		
		public override void InitPreAssetVariables() {
			base.InitPreAssetVariables();
			// A 3-row by 5-reel grid; the reel construction, symbol scans and landing cascade all
			// rely on these two counts.
			iNumberOfRows = 3;
			iNumberOfReels = 5;
			animatingSymbolCount = 13;

			// 243 ways equals 3 to the power of 5: one of three rows on each of five reels.
			m_iNumberOfPaylines = 243;
			m_iPaylinesBetCount = 243;
			m_iBetPerLine = CONFIG_defaultBetPerLine;
			
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iBetPerLine = CONFIG_defaultBetPerLine;
			
			// Supplies the index of the base-game reel-spin track in StartStoryboardMusic, drawn
			// so that it does not repeat.
			RWOR_StoryboardRandomizer = new RandomWithoutRepeat(0, 3);
			SetFirstReelSpinDuration(125.0f);
			
			bSpinWillTriggerWheelBonus = false;
			bWonFreeSpinsFromWheel = false;
			// -1 marks that no wheel wedge has been chosen yet.
			iWheelBonusWedgeStop = -1;
			
			iNumberOfMoneyBagsLanded = 0;
			iTotalNumberOfFreeSpinsWon = 0;
		}
		
		
		
		
		public override void InitPostAssetVariables() {
			base.InitPostAssetVariables();
			
			if(bInstaSpinsEnabled) {
				// With insta-spins on, win celebrations are switched off entirely.
				pSlotCelebrationManager.SetShowCelebrations(false);
			}
			// Built here because it needs the loaded asset maps and the final bInstaSpinsEnabled
			// value, which the wheel receives at construction.
			CreateWheelBonus();
		}
		
		
		
		
		public override void InitPaycharts() {
			m_pPaychartObject = new HydraPaychart();
			// Adds one page per entry of pList_PayChartTextures, each with the help background.
			// Element j of page i is placed at pList_PayChart_Rects.At(i)[j], so both lists must
			// have the same shape.
			m_pPaychartObject.SetPayglassDrawRect(assetMap_CashSpin.coordLoader_CS.GetRect(29));
			for(int i=0; i<assetMap_CashSpin.pList_PayChartTextures.Size(); ++i) {
				m_pPaychartObject.AddPaychartPage(assetMap_CashSpin.GetPhantomTextureFromJSON("HelpPgBkg"));
				for(int j=0; j<assetMap_CashSpin.pList_PayChartTextures.At(i).Length; ++j) {
					m_pPaychartObject.AddElementTexture(assetMap_CashSpin.pList_PayChartTextures.At(i)[j], assetMap_CashSpin.pList_PayChart_Rects.At(i)[j], i, false , 1);
				}
			
			} //for(int i=0; i<assetMap_CashSpin.pList_PayChartTextures.Size(); ++i) 

		}//InitPaycharts()
		
		
		
		protected override void InitPaychartCoords() {
			base.InitPaychartCoords();

			// Slot 3 takes dashboard rect 12 and slots 0 to 2 take rects 13 to 15, overriding what
			// the base class put there.
			pList_HydraPaychartCoords.ReplaceAt(3, assetMap_VelranexBase.coordLoader_DASH.GetRect(12));
			pList_HydraPaychartCoords.ReplaceAt(0, assetMap_VelranexBase.coordLoader_DASH.GetRect(13));
			pList_HydraPaychartCoords.ReplaceAt(1, assetMap_VelranexBase.coordLoader_DASH.GetRect(14));
			pList_HydraPaychartCoords.ReplaceAt(2, assetMap_VelranexBase.coordLoader_DASH.GetRect(15));
		}
		
		
		
		
		public override void InitCelebrations() {
			base.InitCelebrations();
			// Eighteen values passed as the second argument of SetWinAmountsAndCountupDurations,
			// with null as the first; HydraSlotCelebrations decides how they are used.
			float[] tmpWinAmounts = new float[]{300, 450, 900, 1200, 1500, 2400, 2800, 3500, 3700, 5400, 6800, 9800, 15500, 22250, 28000, 34000, 39500, 40650};
			
			// Replaces any celebration manager the base class created, so later calls such as
			// SetShowCelebrations in InitPostAssetVariables act on this instance.
			pSlotCelebrationManager = new HydraSlotCelebrations(ShowAsCash);
			pSlotCelebrationManager.InitBaseSamples(assetMap_CashSpin.pSamples_rollup, assetMap_CashSpin.pSamples_rollupSnap);
			pSlotCelebrationManager.SetWinAmountsAndCountupDurations(null, tmpWinAmounts);
			
			pSlotCelebrationManager.InitFreeSpinSamples(assetMap_CashSpin.pSample_FGLoop, assetMap_CashSpin.pSample_FGRack, assetMap_CashSpin.pSample_FGSnap);
			pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(250.0f);
		}
		
		
		
		public override void InitMathModel() {
			base.InitMathModel();
			
			mathModel = new CashSpinHDMathClass();
			
			mathModel.SetMathLoader(assetMap_CashSpin.mathLoader_CS);
			mathModel.InitMathVars();
			
			// Typed alias of mathModel. InitReelSets reads reel probabilities through it, so this
			// must have run before the reel sets are built.
			CS_MathClass = (CashSpinHDMathClass)mathModel;
		}
		
		
		
		protected override void InitCheatWindow() {
			base.InitCheatWindow();
			
			int d, i;
			// Holds one stop position per reel for each of the two reel sets, indexed
			// [set][reel][0]. It is handed to the cheat window's free-spin cheat.
			int[][][] customCheat = new int[2][][];
			for(d = 0; d < 2; ++d) {
				customCheat[d] = new int[iNumberOfReels][];
				for(i=0; i<iNumberOfReels; ++i) {
					customCheat[d][i] = new int[1];
				}
				
			}
			
			customCheat[0][0][0] = 27;
			customCheat[0][1][0] = 14;
			customCheat[0][2][0] = 6;
			customCheat[0][3][0] = 5;
			customCheat[0][4][0] = 13;
			
			customCheat[1][0][0] = 27;
			customCheat[1][1][0] = 14;
			customCheat[1][2][0] = 6;
			customCheat[1][3][0] = 5;
			customCheat[1][4][0] = 13;
						
			pCheatWindow.ActivateFreeSpinCheat(customCheat);
			
			// Each custom cheat button calls one of the private handlers below when pressed.
			pCheatWindow.AddCustomCheat("Trigger Moneybag Bonus", TriggerMoneybagBonus, true);
			pCheatWindow.AddCustomCheat("Trigger Wheel Bonus", TriggerWheelBonus, true);
			pCheatWindow.AddCustomCheat("Set Minor Jackpot Prize", SetMinorJackpotPrize, true);
			pCheatWindow.AddCustomCheat("Set Major Jackpot Prize", SetMajorJackpotPrize, true);
			pCheatWindow.AddCustomCheat("Set Free Games Prize", SetFreeGamesPrize, true);
			pCheatWindow.AddCustomCheat("Kill Free Spins", KillFreeSpins, true);
		}//InitCheatWindow()
			
		
		/// <summary>
		/// Forces the active reel set to fixed stop positions and arms them as the cheat for the
		/// next spin. The positions are the same in base and free spins.
		/// </summary>
		private void TriggerMoneybagBonus(ButtonEvent e) {
			int i;
			int[][] customSpinCheat = new int[5][];
			customSpinCheat[0] = new int[1];
			customSpinCheat[1] = new int[1];
			customSpinCheat[2] = new int[1];
			customSpinCheat[3] = new int[1];
			customSpinCheat[4] = new int[1];
			
			HydraReelSet rs = pListReelSets.At(GetAppropriateReelSet());
			customSpinCheat[0][0] = (IsDoingFreeSpins) ? 6 : 6;
			customSpinCheat[1][0] = (IsDoingFreeSpins) ? 42 : 42;
			customSpinCheat[2][0] = (IsDoingFreeSpins) ? 11 : 11;
			customSpinCheat[3][0] = (IsDoingFreeSpins) ? 29 : 29;
			customSpinCheat[4][0] = (IsDoingFreeSpins) ? 0 : 0;

			// The loop is bounded by the reel set's own reel count while the array holds five
			// entries, which matches the five reels InitReelSet creates.
			for(i=0; i<rs.GetNumberOfReels(); ++i) {
				rs.GetReel(i).SetReelPosition(customSpinCheat[i][0]);
			}
			
			pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(customSpinCheat);
			pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
			
		}
		
		
		
		/// <summary>
		/// Works like TriggerMoneybagBonus but uses the stop positions also given to the free-spin
		/// cheat in InitCheatWindow.
		/// </summary>
		private void TriggerWheelBonus(ButtonEvent e) {
			int i;
			int[][] customSpinCheat = new int[5][];
			customSpinCheat[0] = new int[1];
			customSpinCheat[1] = new int[1];
			customSpinCheat[2] = new int[1];
			customSpinCheat[3] = new int[1];
			customSpinCheat[4] = new int[1];
			customSpinCheat[0][0] = (IsDoingFreeSpins) ? 27 : 27;
			customSpinCheat[1][0] = (IsDoingFreeSpins) ? 14 : 14;
			customSpinCheat[2][0] = (IsDoingFreeSpins) ? 6 : 6;
			customSpinCheat[3][0] = (IsDoingFreeSpins) ? 5 : 5;
			customSpinCheat[4][0] = (IsDoingFreeSpins) ? 13 : 13;
			
			HydraReelSet rs = pListReelSets.At(GetAppropriateReelSet());
			for(i=0; i<rs.GetNumberOfReels(); ++i) {
				rs.GetReel(i).SetReelPosition(customSpinCheat[i][0]);
			}
			
			pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(customSpinCheat);
			pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
			
			
			
		}
		
		
		private void SetMinorJackpotPrize(ButtonEvent e) {
			// Consumed the next time a wheel bonus is queued: that wheel stops on iCheatSpin and
			// the flag is cleared. The flag stays set across spins until a wheel bonus actually
			// triggers.
			bDoingCheatSpinNext = true;
			iCheatSpin = 10;
			
		}
		
		
		
		private void SetMajorJackpotPrize(ButtonEvent e) {
			bDoingCheatSpinNext = true;
			iCheatSpin = 2;
		}
		
		
		private void SetFreeGamesPrize(ButtonEvent e) {
			bDoingCheatSpinNext = true;
			iCheatSpin = 6;
		}
		
		
		
		
		
		private void KillFreeSpins(ButtonEvent e) {
			// Leaves a single free spin remaining, so the current run winds down instead of
			// playing out its full count.
			m_iNumberOfFreeSpins = 1;
		}
		
		
		public override void HandleCheatInput () {
			// Cheat input is ignored while the money-bag or wheel bonus is running; any other
			// state passes through to the base handler.
			if(GetCurrentBonusID() != Conditions_CashSpinHD.SPECIFIC_TYPE_BONUS_HYDRA_CASHSPIN_MONEYBAG_BONUS && GetCurrentBonusID() != Conditions_CashSpinHD.SPECIFIC_TYPE_BONUS_WHEELBONUS)
				base.HandleCheatInput ();
		}
		
		//Init Phantom Stuff
		//=================================
		public override void InitPhantomTextures() {
			base.InitPhantomTextures();
			
			reelPlateDrawable = assetMap_CashSpin.pTexture_BSReelPlate;
			freeSpinReelPlateDrawable = assetMap_CashSpin.pTexture_FSReelPlate;
		}
		
		/// <summary>
		/// Places sprites at the centres of rects from the CashSpin coordinate loader. The
		/// free-spin frame and header, and every pick-a-bag element, start at fade 0 and are faded
		/// in later by CalibrateFreeSpins or InitMoneyBagBonus.
		/// </summary>
		public override void InitPhantomSprites() {
			base.InitPhantomSprites();
			int i=0;
			pSprite_CashSpinLogo = new PhantomSprite();
			pSprite_CashSpinLogo.CreateFromPhantomTexture(assetMap_CashSpin.pTexture_Logo);
			pSprite_CashSpinLogo.SetMidPosition(assetMap_CashSpin.coordLoader_CS.GetNewRect(53).Center());
			
			pSprite_BSReelFrame = new PhantomSprite();
			pSprite_BSReelFrame.CreateFromPhantomTexture(assetMap_CashSpin.pTexture_ReelFrame);
			pSprite_BSReelFrame.SetMidPosition(assetMap_CashSpin.coordLoader_CS.GetNewRect(1).Center());
			
			
			pSprite_FSReelFrame = new PhantomSprite();
			pSprite_FSReelFrame.CreateFromPhantomTexture(assetMap_CashSpin.pTexture_FSReelFrame);
			pSprite_FSReelFrame.SetMidPosition(assetMap_CashSpin.coordLoader_CS.GetNewRect(2).Center());
			pSprite_FSReelFrame.SetFadeLevel(0.0f);
			
			pSprite_FSHeader = new PhantomSprite();
			pSprite_FSHeader.CreateFromPhantomTexture(assetMap_CashSpin.pTexture_FSHeader);
			pSprite_FSHeader.SetMidPosition(assetMap_CashSpin.coordLoader_CS.GetNewRect(9).Center());
			pSprite_FSHeader.SetFadeLevel(0.0f);
			
			pSprite_WaysToWin = new PhantomSprite();
			pSprite_WaysToWin.CreateFromPhantomTexture(assetMap_CashSpin.pTexture_TwoFortyThreeWaysToWinText);
			pSprite_WaysToWin.SetMidPosition(assetMap_CashSpin.coordLoader_CS.GetNewRect(8).Center());
			
			// These three sprites get no image; they exist only to carry queued timed actions.
			pSprite_BaseGameTimer = new PhantomSprite();
			pSprite_BonusTimer = new PhantomSprite();
			pSprite_IdleAnimationTimer = new PhantomSprite();
						
			//PICKABAG BONUS
			pSprite_PickABagBackground = new PhantomSprite();
			pSprite_PickABagBackground.CreateFromPhantomTexture(assetMap_CashSpin.pTexture_PickABagBackground);
			pSprite_PickABagBackground.SetMidPosition(assetMap_CashSpin.coordLoader_CS.GetNewRect(21).Center());
			pSprite_PickABagBackground.SetFadeLevel(0.0f);
			
			pSprite_MoneyBagsBonusTitle = new PhantomSprite();
			pSprite_MoneyBagsBonusTitle.CreateFromPhantomTexture(assetMap_CashSpin.pTexture_MoneyBagsBonusTitle);
			pSprite_MoneyBagsBonusTitle.SetMidPosition(assetMap_CashSpin.coordLoader_CS.GetNewRect(28).Center());
			pSprite_MoneyBagsBonusTitle.SetFadeLevel(0.0f);
			
			pSprite_PickText = new PhantomSprite();
			pSprite_PickText.CreateFromPhantomTexture(assetMap_CashSpin.pTexture_PickText);
			pSprite_PickText.SetMidPosition(assetMap_CashSpin.coordLoader_CS.GetNewRect(25).Center());
			pSprite_PickText.SetFadeLevel(0.0f);
			pSprite_PickText.SetScale(0.75f);
			
			pSprite_AText = new PhantomSprite();
			pSprite_AText.CreateFromPhantomTexture(assetMap_CashSpin.pTexture_AText);
			pSprite_AText.SetMidPosition(assetMap_CashSpin.coordLoader_CS.GetNewRect(26).Center());
			pSprite_AText.SetFadeLevel(0.0f);
			pSprite_AText.SetScale(0.75f);
			
			pSprite_PrizeText = new PhantomSprite();
			pSprite_PrizeText.CreateFromPhantomTexture(assetMap_CashSpin.pTexture_PrizeText);
			pSprite_PrizeText.SetMidPosition(assetMap_CashSpin.coordLoader_CS.GetNewRect(27).Center());
			pSprite_PrizeText.SetFadeLevel(0.0f);
			pSprite_PrizeText.SetScale(0.75f);
			
			
			//Bonus Buttons
			PhantomRect tmpRect;
			// The palette stays inactive until UpdateMoneyBagBonus reaches its IDLE state, so bags
			// cannot be clicked during the intro.
			pPalette_MoneyBags = new HydraPhantomButtonPalette();
			pPalette_MoneyBags.SetActive(false);
			for(i=0; i<3; ++i) {
				pSprites_MoneyBags[i] = new PhantomSprite();
				pSprites_MoneyBags[i].CreateFromTileMap(assetMap_CashSpin.pTileMap_MoneyBag);
				pSprites_MoneyBags[i].SetMidPosition(assetMap_CashSpin.coordLoader_CS.GetNewRect(22+i).Center());
				pSprites_MoneyBags[i].SetFadeLevel(0.0f);
				
				tmpRect = assetMap_CashSpin.coordLoader_CS.GetNewRect(22+i);
				// Each button covers the same rect as its bag sprite, and its event ID i lets the
				// insta-spin path select a bag by index.
				pButtons_MoneyBags[i] = new HydraPhantomButton(tmpRect, tmpRect.Center(), null, null, null, null);
				pButtons_MoneyBags[i].buttonEventHandler = HandleMoneybagButton;
				pButtons_MoneyBags[i].SetEventID(i);
				pPalette_MoneyBags.AddButton(pButtons_MoneyBags[i]);
				
				pSprites_MoneyBagRevealFonts[i] = new PhantomSprite();
				// Reveal fonts start as empty text and receive their prize strings in
				// InitMoneyBagBonus.
				pSprites_MoneyBagRevealFonts[i].CreateFromText(string.Empty, assetMap_CashSpin.pFont_MBBonusLoseFont);
				pSprites_MoneyBagRevealFonts[i].SetMidPosition(assetMap_CashSpin.coordLoader_CS.GetNewRect(54 + i).Center());
				pSprites_MoneyBagRevealFonts[i].SetDrawWithinWidth(assetMap_CashSpin.coordLoader_CS.GetNewRect(54 + i).w);
				pSprites_MoneyBagRevealFonts[i].SetFadeLevel(0.0f);
				pSprites_MoneyBagRevealFonts[i].SetScale(0.6429f);
				
				pSprites_USpinHits[i] = new PhantomSprite();
				// Clone gives each of the three hits its own composition, so they can play at
				// different times.
				pSprites_USpinHits[i].CreateFromAnimatingAEComposition(assetMap_CashSpin.AEComp_USpinHit.Clone());
				pSprites_USpinHits[i].SetFadeLevel(0.0f);
				
				
			}
			
			pSprite_MoneyBagPrize = new PhantomSprite();
			pSprite_MoneyBagPrize.CreateFromText(string.Empty, assetMap_CashSpin.pFont_MBBonusWinFont);
			pSprite_MoneyBagPrize.SetFadeLevel(0.0f);
			pSprite_MoneyBagPrize.SetScale(0.8333f);
			// The prize readout is limited to the width of the first reveal rect, because it is
			// moved onto whichever bag is picked.
			pSprite_MoneyBagPrize.SetDrawWithinWidth(assetMap_CashSpin.coordLoader_CS.GetNewRect(54).w);
			// The accumulator is bound to the prize sprite; RenderGameOverlay formats its current
			// value into that sprite's text every frame.
			PickemCreditAccumulator = new CreditAccumulator(pSprite_MoneyBagPrize);
			
			pSprite_WhiteFlash = new PhantomSprite();
			pSprite_WhiteFlash.CreateFromPhantomTexture(assetMap_HydraBase.pTexture_whiteBox);
			pSprite_WhiteFlash.SetMidPositionXY(0.5f, 0.5f);
			pSprite_WhiteFlash.SetFadeLevel(0.0f);
			// A white box at screen centre scaled 50 times to cover the whole view;
			// InitTransOutBonus fades it in and out as a flash.
			pSprite_WhiteFlash.SetScale(50.0f);
			
		}//InitPhantomSprites()
		
		
		/// <summary>
		/// Adds the width to the start and wraps once past 360. For example, start 350 and width 20
		/// give 370, which becomes 10. A single subtraction keeps the result within 0 to 360 only
		/// for inputs that are themselves within that range.
		/// </summary>
		private float GetWedgeEnd(float fStart, float fWidth) {
			float fEnd = fStart+fWidth;
			if(fEnd > 360.0f) {
				fEnd -= 360.0f;
			}
			
			return fEnd;
		}
		
		
		
		
		//Init Base Game Stuff
		//=================================
		protected override void InitSymbolLists() {
			int i=0;
			
			//main lsit
			for(i=0; i<13; ++i) {
				// The main and free lists hold separate HydraSymbol objects built from the same
				// animations, so settings must be applied to both lists, as the lines below do.
				HydraSymbol tmpSym = new HydraSymbol(i, assetMap_CashSpin.pAnims_Main[i], 0.12890625f, 290.0f/1440.0f);
				tmpSym.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				tmpSym.SetSymbolRank(iSymbolRank[i]);
				pSymbols_Main[i] = tmpSym;
			}
			
			//free game symbol list
			for(i=0; i<13; ++i) {
				HydraSymbol tmpSym = new HydraSymbol(i, assetMap_CashSpin.pAnims_Main[i], 0.12890625f, 290.0f/1440.0f);
				tmpSym.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				tmpSym.SetSymbolRank(iSymbolRank[i]);
				pSymbols_Free[i] = tmpSym;
			}
			
			
			// Only indices 0 to 4, 11 and 12 get After Effects compositions; symbol 11 also gets a
			// 1000 ms animation duration.
			pSymbols_Main[0].SetAECompAsSymbolAnimation(assetMap_CashSpin.AEComp_Wild);
			pSymbols_Main[1].SetAECompAsSymbolAnimation(assetMap_CashSpin.AEComp_Diamond);
			pSymbols_Main[2].SetAECompAsSymbolAnimation(assetMap_CashSpin.AEComp_Ruby);
			pSymbols_Main[3].SetAECompAsSymbolAnimation(assetMap_CashSpin.AEComp_Emerald);
			pSymbols_Main[4].SetAECompAsSymbolAnimation(assetMap_CashSpin.AEComp_DollarSign);
			pSymbols_Main[11].SetAECompAsSymbolAnimation(assetMap_CashSpin.AEComp_MoneyBag);
			pSymbols_Main[11].SetAnimationDuration(1000.0f);
			pSymbols_Main[12].SetAECompAsSymbolAnimation(assetMap_CashSpin.AEComp_USpin);
			
			
			pSymbols_Free[0].SetAECompAsSymbolAnimation(assetMap_CashSpin.AEComp_Wild);
			pSymbols_Free[1].SetAECompAsSymbolAnimation(assetMap_CashSpin.AEComp_Diamond);
			pSymbols_Free[2].SetAECompAsSymbolAnimation(assetMap_CashSpin.AEComp_Ruby);
			pSymbols_Free[3].SetAECompAsSymbolAnimation(assetMap_CashSpin.AEComp_Emerald);
			pSymbols_Free[4].SetAECompAsSymbolAnimation(assetMap_CashSpin.AEComp_DollarSign);
			pSymbols_Free[11].SetAECompAsSymbolAnimation(assetMap_CashSpin.AEComp_MoneyBag);
			pSymbols_Free[11].SetAnimationDuration(1000.0f);
			pSymbols_Free[12].SetAECompAsSymbolAnimation(assetMap_CashSpin.AEComp_USpin);
			
			
			// Symbol 0 acts as wild and symbol 12 as bonus and scatter in both lists, so both reel
			// sets treat them the same way.
			pSymbols_Main[0].SetWildBehavior(true, true);
			pSymbols_Main[12].SetIsBonusSymbol(true);
			pSymbols_Main[12].SetIsScatterSymbol(true);
			pSymbols_Main[12].SetRenderBehavior(true, true);
			
			pSymbols_Free[0].SetWildBehavior(true, true);
			pSymbols_Free[12].SetIsBonusSymbol(true);
			pSymbols_Free[12].SetIsScatterSymbol(true);
			pSymbols_Free[12].SetRenderBehavior(true, true);
			
		}//InitSymbolLists()
		
		
		protected override void InitSymbolRanks() {
			base.InitSymbolRanks();
			// Ranks 0 to 7 are set to their own index; any higher ranks keep whatever
			// base.InitSymbolRanks assigned.
			iSymbolRank[0] = 0;    iSymbolRank[1] = 1;   iSymbolRank[2] = 2;     iSymbolRank[3] = 3;     iSymbolRank[4] = 4;
			iSymbolRank[5] = 5;    iSymbolRank[6] = 6;     iSymbolRank[7] = 7;
		}//InitSymbolRanks()
		
		
		
		
		protected override void InitReelSets() {
			base.InitReelSets();
			
			// pListReelSets is indexed by the CONFIG reel set offsets elsewhere, so those offsets
			// must match the order in which the sets are added here, main first and free second.
			InitReelSet(0, m_iBetPerLine, pSymbols_Main, null, null, CS_MathClass.GetReelProbsForSet(0));
			InitReelSet(1, m_iBetPerLine, pSymbols_Free, null, null, CS_MathClass.GetReelProbsForSet(1));
		}//InitReelSets();
		
		//InitReelSet
		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			CashSpinHDReelSet newReelSet = new CashSpinHDReelSet();
			
			// The handler field is assigned only for the base ID and never cleared. When the base
			// set is built first, the free set receives the same main-set handler.
			newReelSet.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForReelSet(reelSetID));
			// The reel set asks GetMultiplierForPayout when paying, which gives 2 during free
			// spins and 1 otherwise.
			newReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			
			newReelSet.SetReelSetID(reelSetID);
			newReelSet.SetBetPerLine(betPerLine);
			newReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			newReelSet.SetUseConstantPaylineCycleRate(false);
			{
				int i;
				for(i = 0; i < iNumberOfReels; ++i) {
					// Each reel shows 3 rows, draws from its own probability strip reelProbs[i],
					// and takes its screen rect from GetRectForReel.
					HydraSlotReel thisReel = new HydraSlotReel(i, symbols, reelProbs[i], 3, GetRectForReel(reelSetID, i), true);
					newReelSet.Add(thisReel);
				}
			}
			
			newReelSet.SetIsAnywayPayGame(true, true, false);
			
			// Symbols 0 to 10 pay as ways wins on both reel sets, taken from the main list even
			// for the free set. Symbols 11 and 12 are left out because they pay only through the
			// bonus rounds.
			PhantomArrayList<HydraSymbol> thisPayingSymbolsList = new PhantomArrayList<HydraSymbol>();
			thisPayingSymbolsList.Add(pSymbols_Main[0]);
			thisPayingSymbolsList.Add(pSymbols_Main[1]);
			thisPayingSymbolsList.Add(pSymbols_Main[2]);
			thisPayingSymbolsList.Add(pSymbols_Main[3]);
			thisPayingSymbolsList.Add(pSymbols_Main[4]);
			thisPayingSymbolsList.Add(pSymbols_Main[5]);
			thisPayingSymbolsList.Add(pSymbols_Main[6]);
			
			thisPayingSymbolsList.Add(pSymbols_Main[7]);
			thisPayingSymbolsList.Add(pSymbols_Main[8]);
			thisPayingSymbolsList.Add(pSymbols_Main[9]);
			thisPayingSymbolsList.Add(pSymbols_Main[10]);
			newReelSet.SetPayingSymbols(thisPayingSymbolsList);
			
			{
				HydraPaylineRenderer thisPaylineRenderer = new HydraPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
				thisPaylineRenderer.SetPaylineThickness(12.0f);
				newReelSet.AttachPaylineRenderer(thisPaylineRenderer);
			}
			
			// The free reel set starts inactive, hidden and silent; CalibrateFreeSpins swaps it
			// in.
			if (reelSetID == CashSpinHDAssetMap.CONFIG_FREE_REELSET_OFFSET)
			{
				newReelSet.SetIsActive(false);
				newReelSet.SetIsVisible(false);
				newReelSet.SetDoBroadcastLineInfo(false);
			}
			else
			{
				newReelSet.SetIsActive(true);
				newReelSet.SetIsVisible(true);
				newReelSet.SetDoBroadcastLineInfo(true);
			}
			// Init runs only after every setting above is applied, and the set is then appended,
			// which fixes its index in pListReelSets.
			newReelSet.Init();

			pListReelSets.Add(newReelSet);
		}
		
		public HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int reelSetID)
		{
			if (reelSetID == CashSpinHDAssetMap.CONFIG_BASE_REELSET_OFFSET)
			{
				handler = HandleReelLandedEventForMainSet;
			}
			
			return handler;
		}
		
		public HydraReelSet.DelegateHandleReelLandedEvent handler;
		
		/// <summary>
		/// Doubles free-spin wins. The same value scales money-bag prizes in InitMoneyBagBonus and
		/// wheel prizes in InitWheelBonus.
		/// </summary>
		public override int GetMultiplierForPayout() {
			
			if(IsDoingFreeSpins) {
				return 2;
			}
			else {
				return 1;
			}
		}
		
		
		
		
		
		//=================================
		//Interface stuff
		//=================================
		public override void HandleOpenPaycharts() {
			base.HandleOpenPaycharts();
			
			(pListReelSets.At(GetAppropriateReelSet()) as CashSpinHDReelSet).SetSymbolsToBeVisable();
		}
		
		
		
		//Spin Rulesets
		//=======================================
		//Do Reel Spin
		public override void StartStoryboardMusic(float fFadeInTime) {
			if(IsDoingFreeSpins == false) {
				// Only the base game starts a spin track; free spins use the celebration manager's
				// music instead.
				iCurrentReelSpinTrack = RWOR_StoryboardRandomizer.GetNextIndex();
				assetMap_CashSpin.pSamples_BSReelSpins[iCurrentReelSpinTrack].Play();
			}
		}//StartStoryboardMusic()
		
		public override void StopStoryboardMusic(float fFadeOutTime) {
			// iCurrentReelSpinTrack defaults to 0 before any spin, so the range and null checks
			// keep a stop call safe to make at any time.
			if(iCurrentReelSpinTrack >= 0 && iCurrentReelSpinTrack < assetMap_CashSpin.pSamples_BSReelSpins.Length) {
				if(assetMap_CashSpin.pSamples_BSReelSpins[iCurrentReelSpinTrack] != null) {
					if(assetMap_CashSpin.pSamples_BSReelSpins[iCurrentReelSpinTrack].IsPlaying()) {
						assetMap_CashSpin.pSamples_BSReelSpins[iCurrentReelSpinTrack].SetFadeOut(fFadeOutTime);
					}
				}
			}
		}//StopStoryboardMusic()
		
		
		public override void SetAllReelsToSpin() {
			// Base spins play the start sample and free spins play the chromatic scale. With
			// insta-spins on, neither plays.
			if(!IsDoingFreeSpins && !bInstaSpinsEnabled) {
				assetMap_CashSpin.pSample_ReelSpinStart.Play();
			}
			else if(!bInstaSpinsEnabled) {
				assetMap_CashSpin.pSample_CromaticScale2.Play();
			}
			base.SetAllReelsToSpin();
		}
		
		
		
		
		//Handle Reel Landed
		//=======================================
		
		protected virtual void HandleReelLandedEventForMainSet(int iSetID, int iReelID) {
			// Landing events from the main set are forwarded here and handled by
			// HandleReelLandedEvent like any other.
			HandleReelLandedEvent(iSetID, iReelID);
		}
		
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);
			
			float time = PhantomUtil.PhantomGetTimeMS();
			HydraReelSet reelSet = pListReelSets.At(GetAppropriateReelSet());
			
			if(!IsDoingFreeSpins && !bInstaSpinsEnabled) {
				assetMap_CashSpin.pSample_ReelStop2.Play();
			}
			
			// Reels stop in a cascade: each landing reel 0 to 3 stops the next reel 250 later.
			// Reel 4 lands last, and in free spins its landing cuts the chromatic scale short.
			if (iReelID < 4)
			{
				pListReelSets.At(iSetID).StopReel(iReelID + 1, 250);
			}
			else if(iReelID == 4 && IsDoingFreeSpins && !bInstaSpinsEnabled){
				if(assetMap_CashSpin.pSample_CromaticScale2.IsPlaying()) {
					assetMap_CashSpin.pSample_CromaticScale2.Stop();
				}
			}
			
			int row;
			
			// Plays the anticipation only for an unbroken run of bags starting at reel 1. With
			// bags on reels 1 and 2: reel 1 gives 1 - 0 = 1, so it plays and the count becomes 1;
			// reel 2 gives 2 - 1 = 1, so it plays again. A bag on reel 0 gives 0 - 0 = 0, and a
			// gap breaks the chain.
			if(pListReelSets.At(iSetID).GetNumberOfSymbolsOnReel(iReelID, 11) > 0 && iReelID-iNumberOfMoneyBagsLanded == 1 && !bInstaSpinsEnabled) {
				pSprite_BaseGameTimer.QueuePlaySound(time+250.0f, assetMap_CashSpin.pSamples_MoneyBagAnticipations[0]);
				row = reelSet.GetSymbolRowOnReel(iReelID, 11);
				iNumberOfMoneyBagsLanded++;
			}
			
			if(pListReelSets.At(iSetID).GetNumberOfSymbolsOnReel(iReelID, 12) > 0 && !bInstaSpinsEnabled) {
				// Because && binds tighter than ||, this accepts reel 0 always, reel 2 only after
				// one earlier hit, and reel 4 only after two. The count is therefore 0, 1 or 2
				// here, which keeps both array indices in range.
				if(iReelID == 0 || iReelID == 2 && iNumberOfBonusSymbolsLanded == 1 || iReelID == 4 && iNumberOfBonusSymbolsLanded == 2) {
					// Each hit sound and animation starts 500 after the landing, and the hit fades
					// out 1000 after that.
					time += 500.0f;
					pSprite_BaseGameTimer.QueuePlaySound(time, assetMap_CashSpin.pSamples_Anticipations[iNumberOfBonusSymbolsLanded]);
					row = reelSet.GetSymbolRowOnReel(iReelID, 12);
					pSprites_USpinHits[iNumberOfBonusSymbolsLanded].SetMidPosition(reelSet.GetSymbolMidPosition(iReelID, row));
					pSprites_USpinHits[iNumberOfBonusSymbolsLanded].QueueFade(time, 0.0f, 1.0f, 1.0f);
					pSprites_USpinHits[iNumberOfBonusSymbolsLanded].QueueStartAnimation(time);
					pSprites_USpinHits[iNumberOfBonusSymbolsLanded].QueueFade(time + 1000.0f, 1.0f, 0.0f, 1.0f);
					iNumberOfBonusSymbolsLanded++;
				}
			}
		}//HandleReelLandedEvent()
		
		protected override void InitBaseGameCoords() {
			base.InitBaseGameCoords();
			
			// Base coordinate slot 0 takes rect 1, the same rect that positions the base-game reel
			// frame.
			pList_HydraBaseCoords.ReplaceAt(0, assetMap_CashSpin.coordLoader_CS.GetNewRect(1));
		}
		
		
		/// <summary>
		/// Reels 0 to 4 map to rects 3 to 7, and any other reel ID falls back to a full unit rect.
		/// Every result is then nudged left and up by the small fixed offsets. Both reel sets get
		/// the same rects.
		/// </summary>
		protected PhantomRect GetRectForReel(int iSetID, int iReelID) {

			PhantomRect r0;
			
			switch(iReelID) {
				case 0:
					r0 = assetMap_CashSpin.coordLoader_CS.GetNewRect(3);
					break;
				case 1:
					r0 = assetMap_CashSpin.coordLoader_CS.GetNewRect(4);
					break;
				case 2:
					r0 = assetMap_CashSpin.coordLoader_CS.GetNewRect(5);
					break;
				case 3:
					r0 = assetMap_CashSpin.coordLoader_CS.GetNewRect(6);
					break;
				case 4:
					r0 = assetMap_CashSpin.coordLoader_CS.GetNewRect(7);
					break;
				default:
					r0 = new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);
					break;
			}
			r0.x -= 0.00035156248f;
			r0.y -= (2.0f/1440.0f);
			
			return r0;
		}//GetRectForReel()
		
		
		
		
		//Bonus Stuff
		//=========================================
		
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue){
			base.AddPrePayBonusRoundsToQueue(theQueue);
			
			// The money-bag round takes priority: with more than two bags, no wheel bonus is
			// queued on that spin even if bSpinWillTriggerWheelBonus is set.
			if(pListReelSets.At(GetAppropriateReelSet()).GetTotalNumberOfSymbolsOnReels(11, true) > 2) {
				AddMoneyBagBonusToQueue(theQueue);
			}
			else if(bSpinWillTriggerWheelBonus) {
				if(!bDoingCheatSpinNext) {
					// The math class picks the wedge unless a cheat is armed; the cheat flag is
					// cleared once it has been used.
					iWheelBonusWedgeStop = ((CashSpinHDMathClass)mathModel).GetWheelIndexToStopOn();
				}
				else {
					iWheelBonusWedgeStop = iCheatSpin;
					bDoingCheatSpinNext = false;
				}
				
				iWheelPrize = ((CashSpinHDMathClass)mathModel).GetWheelValue(iWheelBonusWedgeStop);
				AddWheelBonusToQueue(theQueue);
				// A zero wheel prize in the base game also queues free spins, right after the
				// wheel. In free spins, a zero prize with fewer than 60 spins awarded only marks a
				// retrigger; UpdateWheelBonus adds those spins when the wheel ends.
				if(iWheelPrize == 0 && !IsDoingFreeSpins) {
					AddFreeSpinBonusToQueue(theQueue);
					SetFreeSpinWinOffset();
					
					if(iWheelPrize == 0) {
						// After SetFreeSpinWinOffset, one total bet is added to the offset. With
						// 25 per line that adds 40 × 25 = 1000.
						iFreeSpinWinOffset += GetTotalBetAmount(true);
					}
				}
				else if(iWheelPrize == 0 && IsDoingFreeSpins && iTotalNumberOfFreeSpinsWon < 60) {
					bHasRetriggered = true;
				}
			}
		}//AddPrePayBonusRoundsToQueue()
		
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
			base.AddPostPayBonusRoundsToQueue(theQueue);
			// The exit transition is queued only when no free spins remain and this spin did not
			// retrigger them.
			if(IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered) {
				AddTransOutBonusToQueue(theQueue);
			}
		}
		
		
		public override long GetTotalBetAmount(bool includeFeatureBet) {
			// The total bet is always 40 times the bet per line, whatever includeFeatureBet says.
			// For example, 25 per line gives 1000.
			return 40*(long)m_iBetPerLine;
		}
		
		public override long GetMaxTotalBetAmount(bool includeFeatureBet) {
				long ret = 0;
				if(includeFeatureBet) {
					// With the feature bet, the result is feature bet times max per line, plus 40
					// times max per line. For example, feature bet 10 and max 100 give 1000 + 4000
					// = 5000. Without it, the result is the current total bet from
					// GetTotalBetAmount.
					ret = m_iFeatureBet * GetMaxBetPerLine() + 40 * GetMaxBetPerLine();
				}
				else {
					ret = GetTotalBetAmount(includeFeatureBet);                            
				}
                
				return ret;
		}
		
		
		
		/// <summary>
		/// Both reel frames and the free-spin header are drawn every frame; which one shows depends
		/// only on the fade levels set by the Calibrate methods.
		/// </summary>
		public override void RenderReelPlateLayer() {
			base.RenderReelPlateLayer();
			
			//Base Game
			pSprite_CashSpinLogo.Update();
			pSprite_CashSpinLogo.Draw();
			
			pSprite_BSReelFrame.Update();
			pSprite_BSReelFrame.Draw();
			
			pSprite_FSReelFrame.Update();
			pSprite_FSReelFrame.Draw();
			
			pSprite_WaysToWin.Update();
			pSprite_WaysToWin.Draw();
			
			pSprite_FSHeader.Update();
			pSprite_FSHeader.Draw();
			
		}//RenderReelPlateLayer()
		
		
		
		/// <summary>
		/// Draw order sets layering: spin hits, then the pick-a-bag screen, then the wheel, with
		/// the white flash drawn last over everything.
		/// </summary>
		public override void RenderGameOverlay() {
			base.RenderGameOverlay();
			
			pSprite_BaseGameTimer.Update();
			pSprite_BonusTimer.Update();
			
			int i=0;
			for(i=0; i<3; ++i) {
				pSprites_USpinHits[i].Update();
				pSprites_USpinHits[i].Draw();
			}
			
			//PickABag
			pSprite_PickABagBackground.Update();
			pSprite_PickABagBackground.Draw();
			
			
			for(i=0; i<3; ++i) {
				pSprites_MoneyBags[i].Update();
				pSprites_MoneyBags[i].Draw();
				pSprites_MoneyBagRevealFonts[i].Update();
				pSprites_MoneyBagRevealFonts[i].Draw();
			}
			PickemCreditAccumulator.Update();
			// The prize text is refreshed every frame from the accumulator, so the count-up shows
			// without extra calls. Cents formatting depends on the bet per line being at least
			// 100.
			pSprite_MoneyBagPrize.SetText(HydraUtil.GetFormattedNumberStringFromPennies(PickemCreditAccumulator.GetCurrentValue(), true, m_iBetPerLine >= 100, true, 1, true));
			pSprite_MoneyBagPrize.Update();
			pSprite_MoneyBagPrize.Draw();
			
			pSprite_MoneyBagsBonusTitle.Update();
			pSprite_MoneyBagsBonusTitle.Draw();
			pSprite_PickText.Update();
			pSprite_PickText.Draw();
			pSprite_AText.Update();
			pSprite_AText.Draw();
			pSprite_PrizeText.Update();
			pSprite_PrizeText.Draw();
			
			//WheelBonus
			pCashSpinWheelBonusRound.UpdateBonusRoundGraphics();
			pCashSpinWheelBonusRound.DrawBonusRoundGraphics();
			
			
			pSprite_WhiteFlash.Update();
			pSprite_WhiteFlash.Draw();
			
		}//RenderGameOverlay
		
		/// <summary>
		/// Picks the reel set index from the free-spin flag; every symbol scan and cheat in this
		/// class goes through it.
		/// </summary>
		protected virtual int GetAppropriateReelSet()
		{
			if (IsDoingFreeSpins == false)
			{
				return CashSpinHDAssetMap.CONFIG_BASE_REELSET_OFFSET;
			}
			else
			{
				return CashSpinHDAssetMap.CONFIG_FREE_REELSET_OFFSET;
			}
		}
		
		
		
		/// <summary>
		/// Collects every symbol 11 in rows 1 to 3 of each reel as symbols of interest on a
		/// specific-symbols winning line. The last one found becomes the winning symbol, and the
		/// line is added to the reel set before the bonus is queued.
		/// </summary>
		private void AddMoneyBagBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			int a, b;
			PhantomArrayList<HydraSymbol> theSyms = new PhantomArrayList<HydraSymbol>();
			HydraSymbol theSym;
			BonusInformation bInfo = new BonusInformation();
			bInfo.bHideHUDItems = false;
			bInfo.bNeedsToShowPaylineInfo = true;
			bInfo.bNeedToShowTriggeredText = false;
			bInfo.eTaskType = BonusRoundTasks.BONUS;
			bInfo.iUniqueID = 0;
			bInfo.fTimeToShowTriggered = 0.0f;
			bInfo.fTimeToTransitionOutOf = 100.0f;
			bInfo.m_bUsePayoutTaskQueue = false;
			bInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			bInfo.line.AddWinningSymbol(11);
			bInfo.sBonusTriggerEncouragementText = GetTriggeredBonusText();
			
	
			
			
	
			for(a=0; a<iNumberOfReels; ++a) {
				for(b=1; b<1+iNumberOfRows; ++b) {
					theSym = pListReelSets.At(GetAppropriateReelSet()).GetHydraSymbolImage(a, b);
					if(theSym.GetIndex() == 11) {
						theSyms.Add(theSym);
						bInfo.line.AddSymbolOfInterest(a, b);
						bInfo.line.SetWinningHydraSymbol(theSym);
					}
				}
			}
			bInfo.line.winningSymbolCount = theSyms.Size();
			bInfo.line.SetSymbolsInPayline(theSyms);
			
			bInfo.line.payboxColor = new PhantomColor(0.0f, 0.0f, 1.0f, 1.0f);
			pListReelSets.At(GetAppropriateReelSet()).AddWinningLine(bInfo.line);
			AddBonusToQueue(bInfo, theQueue);
			
			// The bonus sound plays as soon as the round is queued, not when it starts.
			assetMap_CashSpin.pSample_MoneyBagBonus_01.Play();
		}//AddMoneyBagBonusToQueue()
		
		
		
		
		private void AddFreeSpinBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			int a, b, c;
			// Awards 12 spins by default. The cheat count replaces both the awarded spins and the
			// amount added to the running total.
			c = 12;
			PhantomArrayList<HydraSymbol> theSyms = new PhantomArrayList<HydraSymbol>();
		
			if(bCheatNumberOfFreeSpins) {
				iTotalNumberOfFreeSpinsWon += iNumberOfFreeSpinsToCheat;
				c = iNumberOfFreeSpinsToCheat;
			}
			else {
				iTotalNumberOfFreeSpinsWon += 12;
			}
			
			
			HydraSymbol theSym;
			BonusInformation bInfo = new BonusInformation();
			bInfo.bHideHUDItems = false;
			bInfo.bNeedsToShowPaylineInfo = true;
			bInfo.bNeedToShowTriggeredText = true;
			bInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
			bInfo.iUniqueID = 2;
			bInfo.fTimeToShowTriggered = 1.0f;
			bInfo.fTimeToTransitionOutOf = 100.0f;
			bInfo.m_bUsePayoutTaskQueue = true;
			bInfo.iFreeSpinCount = c;
			bInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			bInfo.line.AddWinningSymbol(12);
			
			
			// The transition-in bonus goes into this bonus's own task queue, so it runs as part of
			// the free-spin award rather than as a separate top-level round.
			AddTransInBonusToQueue(bInfo.m_TaskQueue);
			
	
			
			
	
			for(a=0; a<iNumberOfReels; ++a) {
				for(b=1; b<1+iNumberOfRows; ++b) {
					theSym = pListReelSets.At(GetAppropriateReelSet()).GetHydraSymbolImage(a, b);
					if(theSym.GetIndex() == Conditions_CashSpinHD.SPECIFIC_SLOT_BONUS_SYMBOL) {
						theSyms.Add(theSym);
						bInfo.line.AddSymbolOfInterest(a, b);
						bInfo.line.SetWinningHydraSymbol(theSym);
					}
				}
			}
			bInfo.line.winningSymbolCount = theSyms.Size();
			bInfo.line.SetSymbolsInPayline(theSyms);
			bInfo.line.payboxColor = new PhantomColor(0.0f, 0.0f, 1.0f, 1.0f);
			pListReelSets.At(GetAppropriateReelSet()).AddWinningLine(bInfo.line);
			AddBonusToQueue(bInfo, theQueue);
		}//AddFreeSpinBonusToQueue();
		
		
		/// <summary>
		/// Clears the landing counters that HandleReelLandedEvent's chain checks depend on. Without
		/// this, they would carry over and block anticipations on the next spin.
		/// </summary>
		protected override void ResetSpinBasedVariables() {
			base.ResetSpinBasedVariables();
			iNumberOfMoneyBagsLanded = 0;
			iNumberOfBonusSymbolsLanded = 0;
			bHasRetriggered = false;
			bBonusMultiplied = false;
			for(int i=0; i<3; ++i) {
				// Leftover hit fades from the previous spin are dropped and the hits are hidden.
				pSprites_USpinHits[i].ClearActionsQueue();
				pSprites_USpinHits[i].SetFadeLevel(0.0f);
			}
		}//ResetSpinBasedVariables()
		
		
		
		
		public override void RenderBonusRound() {
			// The game layers draw first so the bonus graphics render on top of the reels.
			RenderGameLayers();
			base.RenderBonusRound();
		}//RenderBonusRound
		
	
		
		/// <summary>
		/// Shows the base reel set and frame, and hides the free reel set after ending its payline
		/// cycle.
		/// </summary>
		public override void CalibrateNormalSpins() {
			base.CalibrateNormalSpins();
			pListReelSets.At(CashSpinHDAssetMap.CONFIG_BASE_REELSET_OFFSET).SetIsActive(true);
			pListReelSets.At(CashSpinHDAssetMap.CONFIG_BASE_REELSET_OFFSET).SetIsVisible(true);
			pListReelSets.At(CashSpinHDAssetMap.CONFIG_BASE_REELSET_OFFSET).SetDoBroadcastLineInfo(true);
			
			pListReelSets.At(CashSpinHDAssetMap.CONFIG_FREE_REELSET_OFFSET).EndPaylineCycle();
			pListReelSets.At(CashSpinHDAssetMap.CONFIG_FREE_REELSET_OFFSET).SetIsActive(false);
			pListReelSets.At(CashSpinHDAssetMap.CONFIG_FREE_REELSET_OFFSET).SetIsVisible(false);
			pListReelSets.At(CashSpinHDAssetMap.CONFIG_BASE_REELSET_OFFSET).SetDoBroadcastLineInfo(true);
			
			//reel plate sprites
			pSprite_BSReelFrame.SetFadeLevel(1.0f);
			pSprite_FSReelFrame.SetFadeLevel(0.0f);
			pSprite_FSHeader.SetFadeLevel(0.0f);
		}
		
		public override void CalibrateFreeSpins() {
			base.CalibrateFreeSpins();
			
			pListReelSets.At(CashSpinHDAssetMap.CONFIG_BASE_REELSET_OFFSET).SetIsActive(false);
			pListReelSets.At(CashSpinHDAssetMap.CONFIG_BASE_REELSET_OFFSET).SetIsVisible(false);
			pListReelSets.At(CashSpinHDAssetMap.CONFIG_BASE_REELSET_OFFSET).SetDoBroadcastLineInfo(false);
			
			// The free reel set is randomized each time free spins begin, so it does not reopen on
			// the stops of the previous run.
			pListReelSets.At(CashSpinHDAssetMap.CONFIG_FREE_REELSET_OFFSET).RandomizeReels();
			pListReelSets.At(CashSpinHDAssetMap.CONFIG_FREE_REELSET_OFFSET).SetIsActive(true);
			pListReelSets.At(CashSpinHDAssetMap.CONFIG_FREE_REELSET_OFFSET).SetIsVisible(true);
			pListReelSets.At(CashSpinHDAssetMap.CONFIG_FREE_REELSET_OFFSET).SetDoBroadcastLineInfo(true);
			
			//reel plate sprites
			pSprite_BSReelFrame.SetFadeLevel(0.0f);
			pSprite_FSReelFrame.SetFadeLevel(1.0f);
			pSprite_FSHeader.SetFadeLevel(1.0f);
		}
		
		
		//Freespin Override
		//============================
		public override string GetBonusPaidText(long credits) {
			// When a bonus prize was doubled this spin, the text names the multiplier. For
			// example, in free spins it reads "Bonus Pays at: 2x: " followed by the amount.
			if(bBonusMultiplied == false) {
				if(ShowAsCash == false) {
					return "Bonus Paid: " + PhantomSlotUtil.GetCreditsString(credits, SlotMachineDenominations.PENNY, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine);
				}
				else {
					return "Bonus Paid: " + PhantomUtil.GetAbbreviatedMoneyStringFromPennies(credits, m_iBetPerLine >= 100, true, 1);
				}
			}
			else {
				if(ShowAsCash == false) {
					return "Bonus Pays at: " + GetMultiplierForPayout() + "x: " + PhantomSlotUtil.GetCreditsString(credits, SlotMachineDenominations.PENNY, ShowAsCash, false, CONFIG_usingCredits, m_iBetPerLine);
				}
				else {
					return "Bonus Pays at: " + GetMultiplierForPayout() + "x: " + PhantomUtil.GetAbbreviatedMoneyStringFromPennies(credits, m_iBetPerLine >= 100, true, 1);
				}
			}
		}
				
		
		public override void InitBonus() {
			base.InitBonus();
			// Dispatches on the current bonus ID; any other ID gets only the base initialization.
			if(GetCurrentBonusID() == Conditions_CashSpinHD.SPECIFIC_TYPE_BONUS_HYDRA_CASHSPIN_MONEYBAG_BONUS) {
				InitMoneyBagBonus();
			}
			else if(GetCurrentBonusID() == Conditions_CashSpinHD.SPECIFIC_TYPE_BONUS_WHEELBONUS) {
				InitWheelBonus();
			}
			else if(GetCurrentBonusID() == Conditions_CashSpinHD.SPECIFIC_TYPE_BONUS_HYDRA_CASHSPIN_TRANSITION_IN) {
				InitTransInBonus();
			}
			else if(GetCurrentBonusID() == Conditions_CashSpinHD.SPECIFIC_TYPE_BONUS_HYDRA_CASHSPIN_TRANSITION_OUT) {
				InitTransOutBonus();
			}
			
			
		}//InitBonus();
		
		
		
		public override  void UpdateBonus() {
			base.UpdateBonus();
			// The idle timer and bag palette are updated whatever bonus is running, but the
			// palette only reacts while active.
			pSprite_IdleAnimationTimer.Update();
			pPalette_MoneyBags.Update();
			if(GetCurrentBonusID() == Conditions_CashSpinHD.SPECIFIC_TYPE_BONUS_HYDRA_CASHSPIN_MONEYBAG_BONUS) {
				UpdateMoneyBagBonus();
			}
			else if(GetCurrentBonusID() == Conditions_CashSpinHD.SPECIFIC_TYPE_BONUS_WHEELBONUS) {
				UpdateWheelBonus();
			}
			else if(GetCurrentBonusID() == Conditions_CashSpinHD.SPECIFIC_TYPE_BONUS_HYDRA_CASHSPIN_TRANSITION_IN) {
				UpdateTransInBonus();
			}
			else if(GetCurrentBonusID() == Conditions_CashSpinHD.SPECIFIC_TYPE_BONUS_HYDRA_CASHSPIN_TRANSITION_OUT) {
				UpdateTransOutBonus();
			}
		}//UpdateBonus();
		
		
		protected void InitMoneyBagBonus() {
			float time = PhantomUtil.PhantomGetTimeMS();
			if(IsDoingFreeSpins) {
				pSlotCelebrationManager.FadeOutFreeSpinMusic(250.0f, 0);
			}
			
			// Prizes come from the math class. In free spins each is doubled and bBonusMultiplied
			// is set so the paid text shows the multiplier.
			prizeValues = ((CashSpinHDMathClass)mathModel).GetMoneyBagPrizes();
			int i;
			PhantomArrayList<int> prizeValuesList = new PhantomArrayList<int>();
			for(i=0; i<3; ++i) {
				if(IsDoingFreeSpins) {
					prizeValues[i] = prizeValues[i] * GetMultiplierForPayout();
					bBonusMultiplied = true;
				}
				prizeValuesList.Add(prizeValues[i]);
			}
			// The list is shuffled a random number of times, between 18 and 65, before the values
			// are written back, so which bag holds which prize is random.
			int ro = SDRandomSingleton.Instance.IntRange(18, 65);
			for(i=0; i<ro; ++i) {
				prizeValuesList.Shuffle();
			}
			
			for(i=0; i<3; ++i) {
				prizeValues[i] = prizeValuesList.At(i);
				// Each label shows prize times total bet. For example, prize 5 with a 1000 total
				// bet shows 5000 pennies formatted as money.
				pSprites_MoneyBagRevealFonts[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(prizeValues[i]*GetTotalBetAmount(false), true, m_iBetPerLine >= 100, true, 1, true));
				// Tile 2 is the starting frame; HandleMoneybagButton switches the picked bag to
				// tile 0 and the others to tile 1.
				pSprites_MoneyBags[i].SetCurrentTile(2);
				pButtons_MoneyBags[i].SetEnabled(true);
			}
			
			
			pSprite_MoneyBagPrize.SetText("$0.00");
			
			
			PickemCreditAccumulator.Reset();
			
			
			// Insta-spins skip the whole intro and go straight to the idle state with nothing
			// queued.
			if(bInstaSpinsEnabled) {
				m_eSubGameState = Conditions_CashSpinHD.SPECIFIC_BONUS_STATE_MONEYBAG_IDLE;
				return;
			}
			//Idle stuffs
			
			pSprite_PickABagBackground.QueueFade(time, 0.0f, 1.0f, 2000.0f);
			pSprite_MoneyBagsBonusTitle.QueueFade(time, 0.0f, 1.0f, 2000.0f);
			for(i=0; i<3; ++i) {
				pSprites_MoneyBags[i].QueueFade(time, 0.0f, 1.0f, 2000.0f);
			}
			time += 3000.0f;
			pSprite_PickText.QueueFade(time, 0.0f, 1.0f, 1.0f);
			pSprite_AText.QueueFade(time, 0.0f, 1.0f, 1.0f);
			pSprite_PrizeText.QueueFade(time, 0.0f, 1.0f, 1.0f);
			
			
			time += 500.0f;
			pSprite_PickText.QueuePlaySound(time, assetMap_CashSpin.pSample_MBIntro);
			pSprite_PickText.QueuePlaySound(time, assetMap_CashSpin.pSample_SelectASymbol);
			pSprite_PickText.QueueScale(time, 0.75f, 1.25f, 125.0f);
			pSprite_PickText.QueueScale(time + 250, 1.25f, 0.75f, 125.0f);
			time += 250.0f;
			pSprite_AText.QueueScale(time, 0.75f, 1.25f, 125.0f);
			pSprite_AText.QueueScale(time + 250, 1.25f, 0.75f, 125.0f);
			time += 250.0f;
			pSprite_PrizeText.QueueScale(time, 0.75f, 1.25f, 125.0f);
			pSprite_PrizeText.QueueScale(time + 250, 1.25f, 0.75f, 125.0f);
			
			
			time += 1000.0f;
			pSprite_PickText.QueueFadeInSound(time, 1.0f, assetMap_CashSpin.pSample_MoneyBagLoop, true, 100);
			
			time += 250.0f;
			pSprite_BonusTimer.QueueDummyAction(time, 1.0f);
			pSprite_IdleAnimationTimer.QueueDummyAction(time + 5000, 1.0f);
			
			m_eSubGameState = Conditions_CashSpinHD.SPECIFIC_BONUS_STATE_MONEYBAG_IDLE;
		}//InitMoneyBagBonus()
		
		protected void UpdateMoneyBagBonus() {
			float time = PhantomUtil.PhantomGetTimeMS();
			
			// No state moves on until every action queued on the bonus timer has finished.
			if(pSprite_BonusTimer.ActionsComplete() == false) {
				return;
			}
			
			if(m_eSubGameState == Conditions_CashSpinHD.SPECIFIC_BONUS_STATE_MONEYBAG_IDLE) {
				// Clicks are only allowed from here on, once the intro has played.
				pPalette_MoneyBags.SetActive(true);
				m_eSubGameState = Conditions_CashSpinHD.SPECIFIC_BONUS_STATE_MONEYBAG_IDLE_IN_MOTION;
			}
			else if(m_eSubGameState == Conditions_CashSpinHD.SPECIFIC_BONUS_STATE_MONEYBAG_IDLE_IN_MOTION) {
				if(bInstaSpinsEnabled) {
					ButtonEvent emptyEvent = new ButtonEvent();
					// UnityEngine.Random.Range with int arguments excludes the upper bound, so the
					// automatic pick is bag 0, 1 or 2.
					emptyEvent.eventID = UnityEngine.Random.Range(0, 3);
					HandleMoneybagButton(emptyEvent);
				}
				// The prompt replays and the idle timer is requeued 5750 after this moment, so the
				// pulse repeats until a bag is picked.
				if(pSprite_IdleAnimationTimer.ActionsComplete() && !bInstaSpinsEnabled) {
					pSprite_PickText.QueuePlaySound(time, assetMap_CashSpin.pSample_SelectASymbol);
					pSprite_PickText.QueueScale(time, 0.75f, 1.25f, 125.0f);
					pSprite_PickText.QueueScale(time + 250, 1.25f, 0.75f, 125.0f);
					time += 250.0f;
					pSprite_AText.QueueScale(time, 0.75f, 1.25f, 125.0f);
					pSprite_AText.QueueScale(time + 250, 1.25f, 0.75f, 125.0f);
					time += 250.0f;
					pSprite_PrizeText.QueueScale(time, 0.75f, 1.25f, 125.0f);
					pSprite_PrizeText.QueueScale(time + 250, 1.25f, 0.75f, 125.0f);
					pSprite_IdleAnimationTimer.QueueDummyAction(time + 5000 + 250, 1.0f);
				}
			}
			else if(m_eSubGameState == Conditions_CashSpinHD.SPECIFIC_BONUS_STATE_MONEYBAG_PRIZE_WAIT) {
				// After the pick, the two unpicked bags reveal their prizes and the state waits a
				// further 2000 before the outro.
				if(!bInstaSpinsEnabled) {
					for(int i=0; i<3; ++i) {
						if(i != iSelectedMoneyBag)
							pSprites_MoneyBagRevealFonts[i].QueueFade(time, 0.0f, 1.0f, 1.0f);
					}
					pSprite_BonusTimer.QueueDummyAction(time + 2000.0f, 1.0f);
				}
				m_eSubGameState = Conditions_CashSpinHD.SPECIFIC_BONUS_STATE_MONEYBAG_PRIZE_OUTRO;
			}
			else if(m_eSubGameState == Conditions_CashSpinHD.SPECIFIC_BONUS_STATE_MONEYBAG_PRIZE_OUTRO) {
				if(!bInstaSpinsEnabled) {
					// Fades out every pick-screen element over 500. The picked bag's label was
					// never shown, so it is skipped.
					pSprite_PickABagBackground.QueueFade(time, 1.0f, 0.0f, 500.0f);
					pSprite_MoneyBagsBonusTitle.QueueFade(time, 1.0f, 0.0f, 500.0f);
					for(int i=0; i<3; ++i) {
						pSprites_MoneyBags[i].QueueFade(time, 1.0f, 0.0f, 500.0f);
						if(i != iSelectedMoneyBag) {
							pSprites_MoneyBagRevealFonts[i].QueueFade(time, 1.0f, 0.0f, 500.0f);
						}
						pSprite_MoneyBagPrize.QueueFade(time, 1.0f, 0.0f, 500.0f);
					}
					pSprite_BonusTimer.QueueDummyAction(time + 750.0f, 1.0f);
				}
				m_eSubGameState = Conditions_CashSpinHD.SPECIFIC_BONUS_STATE_MONEYBAG_OUTRO;
			}
			else if(m_eSubGameState == Conditions_CashSpinHD.SPECIFIC_BONUS_STATE_MONEYBAG_OUTRO) {
				if(IsDoingFreeSpins && !bInstaSpinsEnabled) {
					pSlotCelebrationManager.FadeInFreeSpinMusic(250.0f);
				}
				// Runs on every update in this state; CheckPayoutStatus hands control back to the
				// base class.
				CheckPayoutStatus();
			}
		}//UpdateMoneyBagBonus()
		
		
		
		public void HandleMoneybagButton(ButtonEvent e) {
			int i;
			float length = 2000f;
			float time = PhantomUtil.PhantomGetTimeMS();
			// The palette is deactivated and all buttons disabled first, so a second pick cannot
			// be registered.
			pPalette_MoneyBags.SetActive(false);
			if(assetMap_CashSpin.pSample_SelectASymbol.IsPlaying()) {
				assetMap_CashSpin.pSample_SelectASymbol.Stop();
			}
			if(!bInstaSpinsEnabled) {
				pSprite_PickText.QueueFade(time, 1.0f, 0.0f, 1.0f);
				pSprite_AText.QueueFade(time, 1.0f, 0.0f, 1.0f);
				pSprite_PrizeText.QueueFade(time, 1.0f, 0.0f, 1.0f);
			}
			for(i=0; i<3; ++i) {
				pButtons_MoneyBags[i].SetEnabled(false);
				// Because && binds tighter than ||, a bag is chosen when its button was clicked,
				// or with insta-spins when its index equals the event ID.
				if(pButtons_MoneyBags[i].WasClicked() || bInstaSpinsEnabled && e.eventID == i) {
					iSelectedMoneyBag = i;
					pSprites_MoneyBags[i].SetCurrentTile(0);
					if(!bInstaSpinsEnabled) {
						pSprite_MoneyBagPrize.SetMidPosition(pSprites_MoneyBagRevealFonts[i].GetMidPosition());
						pSprite_MoneyBagPrize.SetFadeLevel(1.0f);
						pSprite_MoneyBagPrize.QueueFadeInSound(time, 1.0f, assetMap_CashSpin.pSample_MoneyBagCoinLoop, true, 100);
					}
					// The prize counts up over 2000, starting 250 from now. For example, prize 3
					// with a 1000 total bet counts to 3000, and m_i64BonusWinAmount is set to the
					// same value.
					PickemCreditAccumulator.Add(prizeValues[iSelectedMoneyBag] * GetTotalBetAmount(false), length, time + 250.0f);
					m_i64BonusWinAmount = prizeValues[iSelectedMoneyBag] * GetTotalBetAmount(false);
					if(!bInstaSpinsEnabled) {
						// The loops stop and the snap plays when the count-up ends at +2250; the
						// outro follows at +2750.
						pSprite_MoneyBagPrize.QueueFadeOutSound(time + length + 250.0f, 1.0f, assetMap_CashSpin.pSample_MoneyBagLoop, false);
						pSprite_MoneyBagPrize.QueueFadeOutSound(time + length + 250.0f, 1.0f, assetMap_CashSpin.pSample_MoneyBagCoinLoop, false);
						pSprite_MoneyBagPrize.QueuePlaySound(time + length + 250.0f, assetMap_CashSpin.pSample_MBSnap);
						pSprite_MoneyBagPrize.QueuePlaySound(time + length + 750.0f, assetMap_CashSpin.pSample_MBOutro);
					}
					
				}
				else {
					if(!bInstaSpinsEnabled)
						pSprites_MoneyBags[i].SetCurrentTile(1);
				}
			}
			
			if(!bInstaSpinsEnabled) {
				// The bonus timer holds the reveal state until +5500, after the count-up and its
				// sounds.
				pSprite_BonusTimer.QueueDummyAction(time + 5500.0f, 1.0f);
			}
			
			// Set even with insta-spins on, so UpdateMoneyBagBonus moves through the reveal and
			// outro states without animations.
			m_eSubGameState = Conditions_CashSpinHD.SPECIFIC_BONUS_STATE_MONEYBAG_PRIZE_WAIT;
		}//HandleMoneybagButton
		
		
		
		/// <summary>
		/// Queues a plain bonus whose ID routes InitBonus and UpdateBonus to the transition-in
		/// handlers.
		/// </summary>
		private void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation bInfo = new BonusInformation();
			bInfo.bHideHUDItems = false;
			bInfo.bNeedsToShowPaylineInfo = false;
			bInfo.bNeedToShowTriggeredText = false;
			bInfo.eTaskType = BonusRoundTasks.BONUS;
			bInfo.iUniqueID = Conditions_CashSpinHD.SPECIFIC_TYPE_BONUS_HYDRA_CASHSPIN_TRANSITION_IN;
			bInfo.fTimeToShowTriggered = 0.0f;
			bInfo.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(bInfo, theQueue);
		}//AddTransInBonusToQueue()
		
		
		private void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation bInfo = new BonusInformation();
			bInfo.bHideHUDItems = false;
			bInfo.bNeedsToShowPaylineInfo = false;
			bInfo.bNeedToShowTriggeredText = false;
			bInfo.eTaskType = BonusRoundTasks.BONUS;
			bInfo.iUniqueID = Conditions_CashSpinHD.SPECIFIC_TYPE_BONUS_HYDRA_CASHSPIN_TRANSITION_OUT;
			bInfo.fTimeToShowTriggered = 0.0f;
			bInfo.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(bInfo, theQueue);
		}//AddTransOutBonusToQueue()
		
		
		
		
		
		protected override float GetTransitionOutOfFreeSpinsFadeDuration() {
			// Both free-spin exit durations are kept short, 10 each, because the white flash in
			// InitTransOutBonus covers the change.
			return 10.0f;
		}//GetTransitionOutOfFreeSpinsFadeDuration()
		
		
		protected override float GetTransitionOutOfFreeSpinModeDuration() {
			return 10.0f;
		}//GetTransitionOutOfFreeSpinModeDuration()
		
		
		protected void InitTransInBonus() {
			float time = PhantomUtil.PhantomGetTimeMS();
			// With insta-spins on, nothing is queued, so the timer has no actions and the update
			// can finish at once.
			if(bInstaSpinsEnabled) {
				return;
			}
			pSprite_BonusTimer.QueuePlaySound(time, assetMap_CashSpin.pSample_FGIntro);
			// Holds the transition for 1953 while the intro sample plays.
			pSprite_BonusTimer.QueueDummyAction(time, 1953.0f);
		}//InitTransInBonus
		
		
		
		protected void UpdateTransInBonus() {
			if(pSprite_BonusTimer.ActionsComplete()) {
				// Free-spin music starts only after the intro hold ends, then control returns to
				// the payout flow.
				pSlotCelebrationManager.StartFreeSpinMusic();
				CheckPayoutStatus();
			}
		}
		
		protected void InitTransOutBonus() {
			float time = PhantomUtil.PhantomGetTimeMS();
			if(bInstaSpinsEnabled) {
				return;
			}
			
			// The flash fades in over 250 and out from +500. The bonus timer only waits 250, so
			// the payout flow can resume while the flash is still fading.
			pSlotCelebrationManager.StopFreeSpinMusic(0.0f);
			pSprite_BonusTimer.QueuePlaySound(time, assetMap_CashSpin.pSample_FGOutro);
			
			pSprite_WhiteFlash.QueueFade(time, 0.0f, 1.0f, 250.0f);
			pSprite_BonusTimer.QueueDummyAction(time, 250.0f);
			pSprite_WhiteFlash.QueueFade(time + 500.0f, 1.0f, 0.0f, 250.0f);
		}
		
		
		protected void UpdateTransOutBonus() {
			if(pSprite_BonusTimer.ActionsComplete()) {
				CheckPayoutStatus();
			}
		}
		

		//WheelBonus
		//===============================================
		protected virtual void CreateWheelBonus() {
			// Builds the wheel round from CashSpin textures, rects and samples. bInstaSpinsEnabled
			// is passed in here, so the wheel keeps the value current at creation.
			pCashSpinWheelBonusRound = new CashSpinHDWheelBonus(assetMap_CashSpin.pTexture_USpinWheel, 30,
																		assetMap_CashSpin.coordLoader_CS.GetRect(15), bInstaSpinsEnabled);
			pCashSpinWheelBonusRound.AddBackgroundToBonusRound(assetMap_CashSpin.pTexture_BSReelPlate, assetMap_CashSpin.coordLoader_CS.GetRect(1) ); //Blue Area Background
			pCashSpinWheelBonusRound.AddWhiteFlashGraphicToBonusRound(assetMap_HydraBase.pTexture_whiteBox, new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f));
			pCashSpinWheelBonusRound.AddStationaryCircleToBonusRound(assetMap_CashSpin.pTexture_WheelCenter, assetMap_CashSpin.coordLoader_CS.GetRect(18) );//Center Circle rect coords
			pCashSpinWheelBonusRound.AddWheelPointerAndLightAnimBonusRound(assetMap_CashSpin.pTexture_WheelPointer, assetMap_CashSpin.coordLoader_CS.GetRect(16), //Pointer
																				assetMap_CashSpin.AEComp_SpinLight);  //Pointer anim
			pCashSpinWheelBonusRound.AddWinMeterBackgroundAndFontToBonusRound(assetMap_CashSpin.pTexture_WheelMeter, assetMap_CashSpin.coordLoader_CS.GetRect(19),
																					assetMap_CashSpin.pFont_WheelMeter, assetMap_CashSpin.coordLoader_CS.GetRect(20));
			pCashSpinWheelBonusRound.AddVoiceOverSamplesToBonusRound(assetMap_CashSpin.pSample_WSIntro,assetMap_CashSpin.pSample_VOTouchAndSpinToWin,
																			assetMap_CashSpin.pSample_FreeGames, assetMap_CashSpin.pSample_VOMoreFreeGames,
																			assetMap_CashSpin.pSample_JPMajor, assetMap_CashSpin.pSample_JPMinor,
																			assetMap_CashSpin.pSample_WSOutro, assetMap_CashSpin.pSample_Winner);
			pCashSpinWheelBonusRound.AddMusicSamplesToBonusRound(assetMap_CashSpin.pSample_WSWait, assetMap_CashSpin.pSample_WSRack, assetMap_CashSpin.pSample_JackpotCelebration);
			pCashSpinWheelBonusRound.AddSFXSamplesToBonusRound(assetMap_CashSpin.pSample_WSMotorDown2, assetMap_CashSpin.pSample_WheelClickFast);
			pCashSpinWheelBonusRound.AddWinningWedgeHighlighter(assetMap_CashSpin.AEComp_WinLight);
			pCashSpinWheelBonusRound.AddTouchToSpinGraphicToBonusRound(assetMap_CashSpin.pTexture_PressSpinButtonText, assetMap_CashSpin.coordLoader_CS.GetRect(17));
		}//CreateWheelBonus()
		
		
		
		public override void SetupPostSpinVariables(){
			base.SetupPostSpinVariables();
			
			// AddPrePayBonusRoundsToQueue reads this flag to decide whether to queue the wheel.
			bSpinWillTriggerWheelBonus = SearchReelsForWheelBonusSymbol();
		}
		
		
		protected virtual bool SearchReelsForWheelBonusSymbol() {
			int i = 0;
			int j = 0;
			bool ret = false;

			int s = 0;
			HydraSymbol theSym;
			HydraReelSet reelSet = pListReelSets.At(GetAppropriateReelSet());
			for(i=0; i<iNumberOfReels; ++i) {
				for(j=1; j<iNumberOfRows+1; ++j) {
					theSym = reelSet.GetHydraSymbolImage(i, j);
					if(theSym.GetIndex() == Conditions_CashSpinHD.SPECIFIC_SLOT_BONUS_SYMBOL) {
						++s;
					}
				}
			}
			
			// The flag is set only for exactly three bonus symbols in the visible rows; any other
			// count leaves it false.
			if(s == 3) {
				ret = true;
			}
			
			return ret;
		}//SearchReelsForWheelBonusSymbol()
		
		/// <summary>
		/// Marks every bonus symbol on a specific-symbols winning line, adds it to the reel set,
		/// and queues the wheel bonus with the wheel ID.
		/// </summary>
		protected virtual void AddWheelBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			
			int a, b;
			PhantomArrayList<HydraSymbol> theSyms = new PhantomArrayList<HydraSymbol>();
			HydraSymbol theSym;
			BonusInformation bInfo = new BonusInformation();
			bInfo.bHideHUDItems = false;
			bInfo.bNeedsToShowPaylineInfo = true;
			bInfo.bNeedToShowTriggeredText = false;
			bInfo.eTaskType = BonusRoundTasks.BONUS;
			bInfo.iUniqueID = Conditions_CashSpinHD.SPECIFIC_TYPE_BONUS_WHEELBONUS;
			bInfo.fTimeToShowTriggered = 0.0f;
			bInfo.fTimeToTransitionOutOf = 100.0f;
			bInfo.m_bUsePayoutTaskQueue = true;
			bInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			bInfo.line.AddWinningSymbol(12);

			for(a=0; a<iNumberOfReels; ++a) {
				for(b=1; b<1+iNumberOfRows; ++b) {
					theSym = pListReelSets.At(GetAppropriateReelSet()).GetHydraSymbolImage(a, b);
					if(theSym.GetIndex() == Conditions_CashSpinHD.SPECIFIC_SLOT_BONUS_SYMBOL) {
						theSyms.Add(theSym);
						bInfo.line.AddSymbolOfInterest(a, b);
						bInfo.line.SetWinningHydraSymbol(theSym);
					}
				}
			}
			bInfo.line.winningSymbolCount = theSyms.Size();
			bInfo.line.SetSymbolsInPayline(theSyms);
			
			bInfo.line.payboxColor = new PhantomColor(0.0f, 0.0f, 1.0f, 1.0f);
			
			pListReelSets.At(GetAppropriateReelSet()).AddWinningLine(bInfo.line);
			AddBonusToQueue(bInfo, theQueue);
			
		}//AddWheelBonusToQueue();
		
		//WHEEL BONUS INIT an UPDATE
		protected virtual void InitWheelBonus() {
			float time = PhantomUtil.PhantomGetTimeMS();
			// A zero prize shows one total bet, and any other prize is that many total bets. For
			// example, prize 5 with a 1000 total bet gives 5000.
			long tmpValue = iWheelPrize == 0 ? GetTotalBetAmount(true) : iWheelPrize * GetTotalBetAmount(true);
			
			if(IsDoingFreeSpins && !bInstaSpinsEnabled) {
				pSlotCelebrationManager.FadeOutFreeSpinMusic(250.0f, 0);
			}
			if(!bInstaSpinsEnabled) {
				pSprite_BaseGameTimer.QueuePlaySound(time, assetMap_CashSpin.pSample_CashSpinAlarm, false);
				// The wheel's start time is pushed past the alarm sample, so the wheel activates
				// after the alarm finishes.
				time += assetMap_CashSpin.pSample_CashSpinAlarm.GetSampleLength();
			}
			m_i64BonusWinAmount = tmpValue;
			// In free spins the amount is doubled except for wheel values 2500 and 50. For
			// example, prize 5 becomes 5000 × 2 = 10000.
			if(IsDoingFreeSpins && iWheelPrize != 2500 && iWheelPrize != 50) {
				m_i64BonusWinAmount = m_i64BonusWinAmount * GetMultiplierForPayout();
				bBonusMultiplied = true;
			}
			pCashSpinWheelBonusRound.InitializeBonus();
			pCashSpinWheelBonusRound.ActivateBonusRound(iWheelBonusWedgeStop, m_i64BonusWinAmount, iWheelPrize, m_iBetPerLine, GetTotalBetAmount(true), IsDoingFreeSpins, time);
			// Queues a sub-region shift with index 0 at +350; UpdateWheelBonus queues the matching
			// index 1 shift when the wheel ends.
			pHydraActionQueue.AddAction(new HydraSlotGameActionShiftSubRegionRect(time + 350.0f, 0.0f, 0));
		}//InitWheelBonus
		
		
		protected virtual void UpdateWheelBonus() {
			float time = PhantomUtil.PhantomGetTimeMS();
			pCashSpinWheelBonusRound.UpdateBonusRoundLogic();
			if(pCashSpinWheelBonusRound.GetIsBonusReadyToEnd()) {
				if(IsDoingFreeSpins) {
					if(!bInstaSpinsEnabled) {
						pSlotCelebrationManager.FadeInFreeSpinMusic(50.0f);
					}
					// A zero prize in free spins adds 12 more spins while fewer than 60 have been
					// awarded. A run at 48 reaches 60 and allows no further retriggers.
					if(iWheelPrize == 0 && iTotalNumberOfFreeSpinsWon < 60) {
						iTotalNumberOfFreeSpinsWon += 12;
						AdjustNumberOfFreeSpins(12, true);
					}
				}
				pHydraActionQueue.AddAction(new HydraSlotGameActionShiftSubRegionRect(time, 0.0f, 1));
				CheckPayoutStatus();
			}
		}
		
		
		
		public override void UpdateTransitionOutOfFreeSpinMode() {
			base.UpdateTransitionOutOfFreeSpinMode();
			// Resets the award total after free spins end, so the 60-spin retrigger cap applies to
			// each run separately.
			iTotalNumberOfFreeSpinsWon = 0;
		}
	}
}
