/*
 * Sets up a five-reel, 40-payline slot game with three reel sets and several bonus features,
 * through the base class's initialization overrides. InitAssetBundles builds the two asset maps
 * that nearly every other method reads. InitMathModel then supplies symbol pays and per-set reel
 * strips, InitSymbolLists builds three matching arrays of 14 symbols, and InitReelSets turns each
 * array into a reel set. Only set 0 is made active and visible. InitPreAssetVariables fixes
 * payline counts and trigger sizes, and maps numeric bonus substate ids to their enter and update
 * handlers.
 */
using RENNOTIA.Foundation.Slot.Hydra.Velranex.KoozaCyriMex;
using System;
using System.Collections.Generic;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlreVel
{
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public partial class AlreVelSlotGame : HydraReelSlotGame
	{
		//*****Assetmap
		private AlreVelAssetMap pAssetMap;
		/// <summary>
		/// Second asset map, built from the shared bundle; InitCelebrations takes its two coin
		/// particle systems from it.
		/// </summary>
		private HydraVelranexAssetMap pAssetMap_VelranexBase;

		//*****Game State Variables
		private bool bInBonusState = false;

		//*****Base Game Objects
		//*******Reel Stuff
		private PhantomSprite pReel_frame;
		private PhantomSprite pReel_Underlay;
		private AmbientMusicController pAmbienceController_BaseGame;
		private AmbientMusicController pAmbienceController_BaseBangup;
		/// <summary>
		/// One symbol array per reel set index (0 to 2), each filled with 14 symbols in
		/// InitSymbolLists; InitReelSets hands hydraGameSymbols[sIdx] to reel set sIdx, so the
		/// outer length must match the number of reel sets.
		/// </summary>
		private HydraSymbol[][] hydraGameSymbols = new HydraSymbol[3][];
		/// <summary>
		/// Filled in InitCoords from coordinate ids 2 through 6, the same rects InitReelSet uses as
		/// symbol bounds for reels 0 through 4.
		/// </summary>
		private PhantomRect[] pRects_Reels;
		private PhantomSprite[] pSprites_Payboxes;
		/// <summary>
		/// Coordinate id 8; its width and height size every HydraSymbol and it is the clip rect for
		/// the wild animation.
		/// </summary>
		private PhantomRect rect_Symbol;

		//********Stacked Symbol Stuff
		private Dictionary<int, List<int>> pDict_ReelIdToListOfAnimationsAlreadyPlaced;
		private Dictionary<int, Dictionary<int, int>> pDict_ReelIdToSymbolTypeToStackNumber;
		private Dictionary<int, Dictionary<int, PhantomRect>> pDict_ReelIdToStackAmountToSymbolAnimRect;
		private Dictionary<int, List<AlreVelSymbolAnimationStack>> pDict_ReelIdToListOfStacks;
		private List<int> pList_SymbolsWithStackAnimations;
		private List<AlreVelSymbolAnimationStack> pList_introAnimStacks;

		//*****Bonus Variables
		//*******Bonus dummy variables
		private PhantomSprite pSprite_BonusDummyAction;
		private PhantomSprite pSprite_BonusDummySound;
		private PhantomSprite pSprite_KiteTansition;
		private PhantomSprite pSprite_AnticipationSprite;
		private float fKiteTransistionFullCoverageTime = 2800f;

		//*******Wheel Variables
		private int iNumberWheelSymbols;
		private int iNumWheelSymsToTriggerBonus;
		private int iNumWheelBadges;
		private int iWheelCheatStop = -1;
		private int iWheelLandingSpot;
		private long lWheelWinAmount;

		//********Wheel Objects
		private PhantomSprite pSprite_Wheel_Spin;
		private PhantomSprite pSprite_Wheel_Strip1;
		private PhantomSprite pSprite_Wheel_Strip2;
		private PhantomSprite pSprite_Wheel_Overlay;
		private PhantomSprite pSprite_Wheel_PressToSpin;
		private PhantomSprite[] pSprite_Wheel_Bonus_Sym_Land;
		private PhantomSprite[] pSprite_Wheel_Bonus_Sym_Trigger;
		private PhantomSprite[] pSprite_Wheel_Badges;
		private List<HydraSymbol> pList_HiddenBonusSymbols;

		private PhantomPoint[] pPointBonusSyMidPos;
		private bool bPressToSpin;

		//*******JPWheel Variables
		private int iJPWheelLandingSpot;
		private int iJPWheelCheatStop = -1;
		private int iJPWheelNumBadges;
		private long lJPWheelWinAmount;
		private bool bMouseButtonDown;
		private PhantomPoint pDownPoint;
		private PhantomPoint pUpPoint;
		private bool bBackwards;
		private float fWheelOfDeathRampUpDuration = 50f;
		private float fWheelOfDeathMaxSpeedDuration = 50f;
		private float fWheelOfDeathRampDownDuration = 10400f;
		private float fWheelOfDeathMaxSpeed = 400f;

		//********JPWheel Objects
		private PhantomSprite pSprite_JPWheel_Overlay;
		private PhantomSprite pSprite_JPWheel_PressToSpinIntro;
		private PhantomSprite pSprite_JPWheel_PressToSpinLoop;
		private PhantomSprite pSprite_JPWheel_PressToSpinSideParticle;
		private PhantomSprite pSprite_JPWheel_Spin;
		private PhantomSprite[] pSprite_JPWheel_Badges;
		private PhantomSprite[] pSprites_JPWheel_Winning_Badges;
		private PhantomSprite[] pFonts_JPTallies;
		private PhantomSprite[] pSprites_JPWheel_Static_Tally;
		private PhantomSprite pSprite_JPTallyParticle;
		private CreditAccumulator jackpotAccumulator1;
		private CreditAccumulator jackpotAccumulator2;

		//****Free Spins Objects
		private int nNumberOfFreeSpins;
		private int freeSpinsId;
		private bool bReelsetsSwitched;
		private List<int> pList_BonusWheelFreeSpinIDs;
		private bool bDidRetrigger;

		//******Trickster Objects
		private PhantomSprite pSprite_TricksterIntroBackground;
		private PhantomSprite pSprite_TricksterIntro;
		private PhantomSprite pSprite_TricksterBackground;
		private PhantomSprite pSprite_TricksterReelBackground;
		private PhantomSprite pSprite_TricksterReelLayout;
		private PhantomSprite pSprite_TricksterMainInfoText;
		private PhantomSprite pSprite_TricksterUpgradeInfoText;
		private bool bDoingClickThrough;

		private PhantomSprite pSprite_WheelOfDeathReelsBlackBackground;
		private PhantomSprite pSprite_WheelOfDeathReelsBlackBackgroundForIntro;
		private PhantomSprite pSprite_TricksterReelsBlackOverlay;
		private int iCheatStackedSymID = -1;
		private int nCheatTricksterSymbolToUpgradeTo = -1;
		private bool bDoTricksterSymbolUpgrade;
		private PhantomSprite pSprite_TricksterSymbolUpgradeAnim;
		private PhantomSprite pSprite_TricksterSymbolUpgradeAnimParticle;
		private PhantomSprite pSprite_TricksterSymbolUpgradeParticle;
		private Dictionary<int, Dictionary<int, HydraSymbol>> symbolsToUpgrade;
		private List<HydraSymbol> pList_SymbolsToUpgrade;
		private List<HydraSymbol> pList_SymbolsToUpgradeTo;
		private PhantomSprite pSprite_SymbolBeingUpgradedForInfotext;
		private PhantomSprite pSprite_SymbolToUpgradeToForInfotext;

		//*****Wheel of Death Objects
		private List<int> pList_WheelOfDeathInitialFreeSpinsAmounts;
		private List<int> pList_WheelOfDeathInitialMultiplierAmounts;
		private Dictionary<int, List<int>> pDict_WheelOfDeathNumSymsLandedToFreeSpinsAmounts;
		private int nWheelOfDeathMultiplier;
		private int nWheelLandingSpot;

		private PhantomSprite pSprite_WheelOfDeathIntroAnim;
		private PhantomSprite pSprite_WheelOfDeathBackground;
		private PhantomSprite pSprite_WheelOfDeathReelLayout;
		private PhantomSprite pSprite_WheelOfDeathMeterMultiplierInfotext;
		private PhantomSprite pSprite_WheelOfDeathNumberOfFreeGamesInfoText;
		private PhantomSprite pSprite_WheelOfDeathMainInfotext;
		private PhantomSprite pSprite_WheelOfDeathFireBackground;
		private PhantomSprite pSprite_WheelOfDeathFireBackgroundForIntro;
		private PhantomSprite pSprite_WheelOfDeathNumberOfFreeGamesFont;

		private List<PhantomSprite> pList_WheelOfDeathMultiplierGraphics;
		private Dictionary<int, PhantomSprite> pDict_ReelIdToRetriggerLandingAnimation;
		private Dictionary<int, PhantomSprite> pDict_ReelIdToRetriggerTriggerAnimation;
		private List<int> pList_WheelOfDeathReelsWithRetriggerSymbolsLanded;
		private List<HydraSymbol> pList_SymbolsToHide;
		private bool bWheelOfDeathCheatSet = false;
		private int nCheatWheelOfDeathInitialNumberOfFreeSpins;
		private int nNumberOfRetriggerSymbolsLanded;
		private const float ANTICIPATION_DELAY = 1500f;
		private bool bNeedToAnticipate = false;
		private int[][] pInts_WheelBadgeCoords;
		private int nWheelOfDeathType;
		private List<AlreVelWheelOfDeathWheelBadges> pList_WheelOfDeathWheelBadges;
		private PhantomSprite pSprite_WheelOfDeathIntroParticle;
		private HydraWheelv2 pWheel_WheelOfDeath;
		private PhantomSprite pSprite_WheelOfDeathWheelGraphic;
		private PhantomSprite pSprite_WheelOfDeathPrimaryBadgeLandingFireParticle;
		private PhantomSprite pSprite_WheelOfDeathSecondaryBadgeLandingFireParticle;
		private PhantomSprite pSprite_WheelOfDeathPrimaryBadgeFireMovingParticle;
		private PhantomSprite pSprite_WheelOfDeathSecondaryBadgeFireMovingParticle;
		private PhantomSprite pSprite_WheelOfDeathPrimaryBadgeRetriggerFireMovingParticle;
		private PhantomSprite pSprite_WheelOfDeathSecondaryBadgeRetriggerFireMovingParticle;
		private List<PhantomSprite> pList_WheelOfDeathPrimaryBadgeLandingColorParticles;
		private List<PhantomSprite> pList_WheelOfDeathSecondaryBadgeLandingColorParticles;
		private PhantomSprite pSprite_WheelOfDeathReelsExplode;
		private PhantomSprite pSprite_WheelOfDeathMultiplierGlow;
		private PhantomSprite pSprite_WheelOfDeathMultiplierExplode;
		private PhantomSprite pSprite_WheelOfDeathFreeGamesGlow;
		private PhantomSprite pSprite_WheelOfDeathFreeGamesExplode;
		private int nNumberOfTimesToIncrement;
		private int nSecondaryBadgeNumberOfTimesToIncrement;
		private int nNumberOfTimesIncremented;
		private bool bIncrementingPrimaryFreeGamesAmount;
		/// <summary>
		/// Keyed by substate id, where the hundreds digit groups a feature: 1xx wheel, 2xx
		/// trickster upgrade, 3xx jackpot wheel, 4xx box pick, 5xx wheel of death; both this map
		/// and the update map are filled in InitPreAssetVariables.
		/// </summary>
		private Dictionary<int, Action<float>> bonusEnterFuncs;
		private Dictionary<int, Action> bonusUpdateFuncs;
		/// <summary>
		/// Created empty in InitPreAssetVariables, so no substate registers an exit handler there.
		/// </summary>
		private Dictionary<int, Action<float>> bonusExitFuncs;
		private int nCurrentSubstate;

		//*****Win Info Variables
		private PhantomSprite pSprite_BigWin;
		private PhantomSprite pSprite_HugeWin;
		private PhantomSprite pSprite_HugeWinParticle;
		private long lBigWinAmount;
		/// <summary>
		/// Reset to 0 in InitPreAssetVariables alongside lBigWinAmount.
		/// </summary>
		private long lPaylineWinsBeforeBonus;

		//****Precog Objects
		private PhantomSprite pSprite_PrecogMovie;
		private bool bMysterPrecogInProgress = false;
		private bool bMysterPrecogDoneAllowSkillStop = false;

		private PhantomSprite[][] pSprites_PreCogSymHighlights;
		private PhantomSprite[][] pSprites_PreCogSyms;
		private PhantomSprite[][] pSprites_PreCogSymsBackground;
		private List<int> listStackReels;
		private int iNumFullStacks;
		private int iMaxPrecogStacks;
		private string[] sBonusWheelText;

		private string[] sStackedSymsText;

		//*****Tally Objects
		private PhantomSprite pSprite_Tally;
		private PhantomSprite pSprite_TallyFont;
		private PhantomSprite pSprite_TallyParticle;
		private long lUniversalTallyWinAmount;

		//*****Infotext Objects
		private PhantomSprite pSprite_Tally_DimmedBackground;
		private PhantomSprite pSprite_InfoText1;
		private PhantomSprite pSprite_InfoTextTres;
		private PhantomSprite font_Colossal1;
		private PhantomSprite font_Colossal2;
		private PhantomSprite font_Grand1;
		private PhantomSprite font_Grand2;
		private PhantomSprite font_Mini1;
		private PhantomSprite font_Mini2;
		private PhantomSprite font_Tres1;
		private PhantomSprite font_Tres2;
		private PhantomSprite pSprite_InfoText_Winner;
		private PhantomSprite[] pSprite_InfoText_Winner_Particles;
		private PhantomPoint[] pPoint_Info_Texts;

		//***** Box Bonus Objects
		private int iNumberBoxSymbols;
		private int iNumBoxSymsToTriggerBonus;
		private long lBoxWinAmount;
		private PhantomSprite[] pSprite_Box_Bonus_Sym_Land;
		private PhantomSprite[] pSprite_Box_Bonus_Sym_Trigger;
		private PhantomPoint[] pPointBoxSyMidPos;
		private PhantomPickemPrizeList ppBoxPicks;

		private PhantomSprite pSprite_Box_Table_In;
		private PhantomSprite pSprite_Box_Info_Text_Intro;
		private PhantomSprite pSprite_Box_Table;
		private PhantomSprite pSprite_Box_Anim;
		private PhantomSprite pSprite_Box_Selected_Anim;
		private PhantomSprite pSprite_Box_Selected_Particle;
		private PhantomSprite pSprite_Box_BonusWheel_Winner;
		private PhantomSprite pSprite_Box_BonusWheel_Loser;
		private PhantomSprite pSprite_Pickem_Font;
		private PhantomSprite pSprite_Pickem_LoserFont1;
		private PhantomSprite pSprite_Pickem_LoserFont2;
		private CreditAccumulator Pickem_Accumulator;

		private PhantomSprite pSprite_Box_Pick_Shade;
		private bool bBoxPickTriggeredBonus;
		private HydraPhantomButton[] hpButtons_BoxPick;
		private bool bCheatBoxBonus;
		private bool bBoxCheatSet;
		private int iWinningBoxSelectionNum;
		private List<int> pList_BoxCheatPicks;
		private string[] sJPWheelText;

		private string[] sWheelOfDeathText;

		private string[] sWheelOfDeathRetriggerText;

		private string[] sTricksterSymbolUpgradeText;

		private string[] sBoxText;

		//*****Cheat Variables
		private List<int> pList_CheatWheelOfDeathRetriggerButtonIds2Symbols;
		private List<int> pList_CheatWheelOfDeathRetriggerButtonIds3Symbols;
		private bool bWheelOfDeathRetriggerCheatSet;
		private int nCheatWheelOfDeathRetriggerNumberOfSymbolsToLand;
		private int nCheatWheelOfDeathNumberOfFreeSpinsAdded;
		private int[] iWheelCheatButtonIDs;
		private bool bWheelBonusCheatSet;
		private bool bJPWheelBonusCheatSet;
		private bool bBaseStackeSymCheatSet;
		private bool bForcePrecog;
		private bool bTricksterSymbolToUpgradeToCheatSet;
		private int nTricksterSymbolUpgradeCheatId;
		private bool bCheatDoTricksterSymbolUpgrade;

		/// <summary>
		/// Does nothing beyond the base constructor; all setup happens in the Init overrides.
		/// </summary>
		public AlreVelSlotGame()
			: base()
		{
		}

		/// <summary>
		/// Reads pAssetMap, so it is only valid after InitAssetBundles; the sample handed back is
		/// the jackpot wheel transition-out sample.
		/// </summary>
		public override PhantomSample GetIntroMusic()
		{
			return pAssetMap.pSample_Kooza_JPWheel_TransOut;
		}

		/// <summary>
		/// Base bundles load first, then the game map and the shared map are built from the two
		/// named bundles. The dictionary indexer throws KeyNotFoundException if either key is
		/// absent.
		/// </summary>
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(
				pLoadedBundles,
				stageWidth,
				stageHeight
			);

			pAssetMap = new AlreVelAssetMap(
				pLoadedBundles["AlreVel.unity3d"],
				stageWidth,
				stageHeight
			);

			pAssetMap_VelranexBase = new HydraVelranexAssetMap(
				pLoadedBundles["VelranexProView.unity3d"],
				stageWidth,
				stageHeight
			);
		}

		/// <summary>
		/// Base setup runs first and then mathModel is replaced by the game's own model. The loader
		/// from pAssetMap is attached before InitMathVars is called, so InitAssetBundles must
		/// already have run.
		/// </summary>
		public override void InitMathModel()
		{
			base.InitMathModel();

			mathModel = new AlreVelMathModel();
			mathModel.SetMathLoader(pAssetMap.pMaths);
			mathModel.InitMathVars();
		}

		/// <summary>
		/// Replaces whatever base set with the asset map's payline data; InitReelSets later reads
		/// shapes and colors from it.
		/// </summary>
		protected override void InitPaylineConfigData()
		{
			base.InitPaylineConfigData();

			this.pPaylineConfigData = this.pAssetMap.pPaylines;
		}

		/// <summary>
		/// Builds three identical symbol arrays, 3 x 14 HydraSymbol objects. Pays come from
		/// mathModel, so InitMathModel must precede this. Animation comps come from pAssetMap.
		/// </summary>
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();

			this.rect_Symbol = pAssetMap.pCoords.GetRect(8);

			int b = 0;
			int c = 0;

			int iLayerBreak;
			// Each channel is a 0-255 value divided by 255. For example, colorThree is (172/255 ≈
			// 0.67, 97/255 ≈ 0.38, 0, 1).
			PhantomColor colorOne = new PhantomColor(255f / 255f, 0f / 255f, 0f / 255f, 1f);
			PhantomColor colorTwo = new PhantomColor(130f / 255f, 0f / 255f, 200f / 255f, 1f);
			PhantomColor colorThree = new PhantomColor(172f / 255f, 97f / 255f, 0f / 255f, 1f);
			PhantomColor colorFour = new PhantomColor(0f / 255f, 250f / 255f, 250f / 255f, 1f);

			// Inclusive range 1 to 4: every one of those layers of an animation gets that
			// animation's single color, so animations 1 to 4 each end up one solid tint across the
			// layers.
			for (iLayerBreak = 1; iLayerBreak <= 4; iLayerBreak++)
			{
				pAssetMap.pAEComp_SymbolAnims[1].SetColorForLayer(iLayerBreak, colorOne); //layerBreak 1-4, 1 is red 2nd purple 3rd orange 4th bright blue
				pAssetMap.pAEComp_SymbolAnims[2].SetColorForLayer(iLayerBreak, colorTwo);
				pAssetMap.pAEComp_SymbolAnims[3].SetColorForLayer(iLayerBreak, colorThree);
				pAssetMap.pAEComp_SymbolAnims[4].SetColorForLayer(iLayerBreak, colorFour);
			}
			// Three passes give each reel set its own HydraSymbol instances. All three instances
			// of a given id share the same pAssetMap.pAEComp_SymbolAnims[c] object.
			for (b = 0; b < 3; b++)
			{
				// Fourteen entries, ids 0 to 13; the id c is both the array index and the
				// animation index.
				this.hydraGameSymbols[b] = new HydraSymbol[14];

				for (c = 0; c < 14; c++)
				{
					HydraSymbol pSymbolSource =
						new HydraSymbol(
							c,
							null,
							this.rect_Symbol.w,
							this.rect_Symbol.h);

					// Pays are looked up by symbol id in the math model.
					pSymbolSource.SetSymbolPay(this.mathModel.GetHydraSymbolPays(c));

					//Wild
					if (c == 0)
					{
						pSymbolSource.SetWildBehavior(true, true);

						// Runs once per set, so the shared wild animation receives this call three
						// times with the same rect.
						pAssetMap.pAEComp_SymbolAnims[c].CreateRelativeClipRect(rect_Symbol);
					}

					//Bonus
					if (c == 10 || c == 11)
					{
						// Ids 10 and 11 are flagged as bonus and as scatter symbols, and get the
						// render behavior setting.
						pSymbolSource.SetIsBonusSymbol(true);
						pSymbolSource.SetRenderBehavior(true, true);

						pSymbolSource.SetIsScatterSymbol(true);
					}

					//***assign animations here
					pSymbolSource.SetAECompAsSymbolAnimation(
						pAssetMap.pAEComp_SymbolAnims[c]);

					this.hydraGameSymbols[b][c] = pSymbolSource;
				}
			}
		}

		/// <summary>
		/// Builds reel sets 0, 1 and 2 in that order, each with its own symbol array and its own
		/// reel strips. The strips come through an "as" cast that relies on InitMathModel having
		/// stored an AlreVelMathModel.
		/// </summary>
		protected override void InitReelSets()
		{
			base.InitReelSets();

			int sIdx = 0;

			for (sIdx = 0; sIdx < 3; sIdx++)
			{
				InitReelSet(
					sIdx,
					this.m_iBetPerLine,
					this.hydraGameSymbols[sIdx],
					this.pPaylineConfigData.GetPaylineShapes(),
					this.pPaylineConfigData.GetPaylineColors(),
					(this.mathModel as AlreVelMathModel).GetReelProbsForSet(sIdx));
			}
		}

		/// <summary>
		/// Assembles one five-reel set with landed-reel and payout-multiplier callbacks, payline
		/// shapes, colors and bet settings. Only set 0 is active, visible and broadcasting line
		/// info, so sets 1 and 2 start hidden. Each finished set is appended to pListReelSets in
		/// call order.
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

			//*****Reel Set Creation
			HydraReelSet rSet = new HydraReelSet(true);

			//*****Reel Creation
			int rIdx = 0;
			bool bActivation = (iSetID == 0);

			//number of reels
			rSet.SetNumberOfReels(5);
			// Every reel set reports landings to this game's HandleReelLandedEvent and asks
			// GetMultiplierForPayout when paying.
			rSet.AttachHandleReelLandedEventDelegate(
				new HydraReelSet.DelegateHandleReelLandedEvent(this.HandleReelLandedEvent));
			rSet.AttachGetMultiplierForPayoutDelegate(
				new HydraReelSet.DelegateGetMultiplierForPayout(this.GetMultiplierForPayout));

			//reelsetID
			rSet.SetReelSetID(iSetID);

			//shapes and colors
			rSet.AttachPaylineShapes(paylines);
			rSet.AttachPaylineColors(paylineColors);

			//active features
			rSet.SetBetPerLine(betPerLine);
			// Uses the bet count from InitPreAssetVariables, 40 lines, so that method must run
			// before reel sets are built.
			rSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);
			rSet.SetUseConstantPaylineCycleRate(true);

			// Reel rIdx gets row reelProbs[rIdx] of the set's strips. Its bounds are coordinate id
			// 2 + rIdx; for example reel 3 uses id 5, matching pRects_Reels[3].
			for (rIdx = 0; rIdx < 5; rIdx++)
			{
				HydraSlotReel slotReel =
					new HydraSlotReel(
						rIdx,
						symbols,
						reelProbs[rIdx],
						4,
						pAssetMap.pCoords.GetRect(2 + rIdx) /*PhantomRect symbolBounds*/,
						true);

				// Only set 0 gets reel stop sounds, one sample per reel index from
				// pSamples_Reelstop.
				if (iSetID == 0)
				{
					slotReel.SetReelStopSound(pAssetMap.pSamples_Reelstop[rIdx]);
				}

				// The first bounce argument is a ratio, 50/1800 ≈ 0.028; the other two are zero.
				slotReel.SetBounceHeight(50f / 1800f, 0f, 0f);

				rSet.Add(slotReel);
			}

			// All three flags follow bActivation, so a set is either fully live or fully dormant.
			rSet.SetIsActive(bActivation);
			rSet.SetIsVisible(bActivation);
			rSet.SetDoBroadcastLineInfo(bActivation);

			//internals
			rSet.Init();

			// Init is called before the set is stored, after all five reels and settings are in
			// place.
			this.pListReelSets.Add(rSet);
		}

		/// <summary>
		/// Each payline cycle step lasts exactly the length of stacked wild animation 1, queried
		/// with all-default arguments.
		/// </summary>
		public override float GetPaylineCycleInterval()
		{
			//base game animation
			return this.pAssetMap.pAEComps_StackedWildSymbolAnims[1].GetAnimationDuration(-1, -1, -1f);
		}

		/// <summary>
		/// Copies coordinate ids 2 to 6 into the five reel rects, in reel order.
		/// </summary>
		protected override void InitCoords()
		{
			base.InitCoords();

			CoordLoader pCoords = this.pAssetMap.pCoords;
			this.pRects_Reels = new PhantomRect[5];

			this.pRects_Reels[0] = pCoords.GetRect(2);
			this.pRects_Reels[1] = pCoords.GetRect(3);
			this.pRects_Reels[2] = pCoords.GetRect(4);
			this.pRects_Reels[3] = pCoords.GetRect(5);
			this.pRects_Reels[4] = pCoords.GetRect(6);
		}

		/// <summary>
		/// Builds the celebration manager with the cash display flag, the asset map and the bang-up
		/// ambience controller. Tier 1 starts at 10x bet with the coin particles, looped at a 2000
		/// delay. Tier 2 starts at 25x with coins and gems, looped at a 2500 delay. The free spin
		/// loop, sync and stop samples are also set here.
		/// </summary>
		public override void InitCelebrations()
		{
			base.InitCelebrations();

			//***Celebrations
			this.pSlotCelebrationManager = new AlreVelCelebrations(
				this.ShowAsCash,
				this.pAssetMap,
				this.pAmbienceController_BaseBangup);

			//threshold 1 10x bet 
			this.pSlotCelebrationManager.SetThreshold(1, 10f);

			//threshold 2 25x bet 
			this.pSlotCelebrationManager.SetThreshold(2, 25f);
			this.pSlotCelebrationManager.AddMainParticleSystem(this.pAssetMap_VelranexBase.pParticle_GlowCoins, 1);
			this.pSlotCelebrationManager.AddMainParticleSystem(this.pAssetMap_VelranexBase.pParticle_GlowCoinsAndGems, 2);
			this.pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(1, true, 2000f, null);
			this.pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(2, true, 2500f, null);

			// Free Spin music - initialize samples
			this.pSlotCelebrationManager.InitFreeSpinSamples(
				this.pAssetMap.pSample_Kooza_TFG_Loop, // free spin music sample
				pAssetMap.pSample_Kooza_TFG_CR_Sync,
				pAssetMap.pSample_Kooza_TFG_CR_Stop);

			// Free Spin music - set fade in duration to 0
			this.pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(0f);
		}

		/// <summary>
		/// Sets fixed game parameters and builds the substate handler maps; the reel and payline
		/// setup reads these values.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

			//paylines
			m_iNumberOfPaylines = 40;
			// All 40 lines are always bet; InitReelSet passes this count to every reel set.
			m_iPaylinesBetCount = m_iNumberOfPaylines;

			//***WHEEL VARIABLES
			iNumberWheelSymbols = 0;
			// Three wheel symbols trigger the wheel bonus; the running count starts at 0.
			iNumWheelSymsToTriggerBonus = 3;

			//***BOX
			iNumBoxSymsToTriggerBonus = 3;

			//***CUSTOM
			iNumWheelBadges = 15;

			//GAME STATES
			this.bInBonusState = false;

			//WIN TIERS
			this.lBigWinAmount = 0;

			this.lPaylineWinsBeforeBonus = 0;

			//***BOX INIT
			iNumberBoxSymbols = 3;
			this.bBoxPickTriggeredBonus = false;

			//***BONUS ENTER/UPDATE/EXIT FUNC DICTIONARY INIT
			//***WHEEL BONUS STUFF
			bonusEnterFuncs = new Dictionary<int, Action<float>>();
			// Each id maps to a handler taking a float. The matching update map below registers a
			// parameterless handler for every id listed here, so the two maps cover the same 19
			// ids.
			bonusEnterFuncs.Add(101, EnterWheelTransInSubstate);
			bonusEnterFuncs.Add(102, EnterWheelPressToSpinSubstate);
			bonusEnterFuncs.Add(103, EnterWheelSpinSubstate);
			bonusEnterFuncs.Add(104, EnterWheelTransOutSubstate);

			bonusEnterFuncs.Add(201, EnterTricksterSymbolUpgradeAnimations);
			bonusEnterFuncs.Add(202, EnterTricksterSymbolUpgradeChangeSymbols);

			bonusEnterFuncs.Add(301, EnterJPWheelTransInSubstate);
			bonusEnterFuncs.Add(302, EnterJPWheelPressToSpinSubstate);
			bonusEnterFuncs.Add(303, EnterJPWheelSpinSubstate);
			bonusEnterFuncs.Add(304, EnterJPWheelTallySubstate);
			bonusEnterFuncs.Add(305, EnterJPWheelTransOutSubstate);

			bonusEnterFuncs.Add(501, EnterWheelOfDeathDisplayWheelSubstate);
			bonusEnterFuncs.Add(502, EnterWheelOfDeathSpinWheelSubstate);
			bonusEnterFuncs.Add(503, EnterWheelOfDeathAnimateLandingBadgeSubstate);

			bonusEnterFuncs.Add(401, EnterBoxTranInSubstate);
			bonusEnterFuncs.Add(402, EnterBoxWaitLoopSubstate);
			bonusEnterFuncs.Add(403, EnterBoxSelectSubstate);
			bonusEnterFuncs.Add(404, EnterBoxTallySubstate);
			bonusEnterFuncs.Add(405, EnterBoxOutroSubstate);

			bonusUpdateFuncs = new Dictionary<int, Action>();
			bonusUpdateFuncs.Add(101, UpdateWheelTransInSubstate);
			bonusUpdateFuncs.Add(102, UpdateWheelPressToSpinSubstate);
			bonusUpdateFuncs.Add(103, UpdateWheelSpinSubstate);
			bonusUpdateFuncs.Add(104, UpdateWheelTransOutSubstate);

			bonusUpdateFuncs.Add(201, UpdateTricksterSymbolUpgradeAnimations);
			bonusUpdateFuncs.Add(202, UpdateTricksterSymbolUpgradeChangeSymbols);

			bonusUpdateFuncs.Add(301, UpdateJPWheelTransInSubstate);
			bonusUpdateFuncs.Add(302, UpdateJPWheelPressToSpinSubstate);
			bonusUpdateFuncs.Add(303, UpdateJPWheelSpinSubstate);
			bonusUpdateFuncs.Add(304, UpdateJPWheelTallySubstate);
			bonusUpdateFuncs.Add(305, UpdateJPWheelTransOutSubstate);

			bonusUpdateFuncs.Add(501, UpdateWheelOfDeathDisplayWheelSubstate);
			bonusUpdateFuncs.Add(502, UpdateWheelOfDeathSpinWheelSubstate);
			bonusUpdateFuncs.Add(503, UpdateWheelOfDeathAnimateLandingBadgeSubstate);

			bonusUpdateFuncs.Add(401, UpdateBoxTranInSubstate);
			bonusUpdateFuncs.Add(402, UpdateBoxWaitLoopSubstate);
			bonusUpdateFuncs.Add(403, UpdateBoxSelectSubstate);
			bonusUpdateFuncs.Add(404, UpdateBoxTallySubstate);
			bonusUpdateFuncs.Add(405, UpdateBoxOutroSubstate);

			// No exit handlers are registered here.
			bonusExitFuncs = new Dictionary<int, Action<float>>();

			// Starts empty before any bonus symbols are hidden.
			pList_HiddenBonusSymbols = new List<HydraSymbol>();

			this.m_iFeatureBet = 20;

			// Bonus wheel ids whose outcome involves free spins or a jackpot, added in the order
			// 2, 11, 5, 14.
			this.pList_BonusWheelFreeSpinIDs = new List<int>();

			//single JP
			this.pList_BonusWheelFreeSpinIDs.Add(2);

			//double JP
			this.pList_BonusWheelFreeSpinIDs.Add(11);

			//single free spins
			this.pList_BonusWheelFreeSpinIDs.Add(5);

			//double free spins
			this.pList_BonusWheelFreeSpinIDs.Add(14);
		}
	}
}
