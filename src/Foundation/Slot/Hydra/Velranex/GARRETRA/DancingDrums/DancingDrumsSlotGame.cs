/*
 * Runs one five-reel slot game on top of the Hydra base class, with one base reel set and four
 * free-spin reel sets that differ in visible rows and ways. The Init overrides load the asset map
 * and math model, build the symbols, reel sets, sprites and celebrations, and fill the jackpot
 * meters. After each spin, wild (symbol 0) and scatter (symbol 12) counts decide which bonus IDs
 * are queued, and InitBonus and UpdateBonus dispatch on that ID. The card picked on the free-spin
 * select screen is stored in iUserPickCard and iReelSetID. Those two values then choose the active
 * reel set, meter layout, frame and pot position until the exit transition resets the layout ID to
 * 0.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DancingDrums
{
	/// <summary>
	/// These Unity IL2CPP options turn off the generated null, array-bounds and divide-by-zero
	/// checks for this class in IL2CPP builds, so every set ID, reel ID and card index used to
	/// index the tables below must already be in range.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class DancingDrumsSlotGame : HydraGARRETRASlotGame
	{
		private const float _FLOAT_ZERO = 0.0f; 
		private const float _FLOAT_ONE = 1.0f;
		/// <summary>
		/// The same 300 value is returned by both free-spin exit overrides near the end of the
		/// base-code region.
		/// </summary>
		private const float fOutOfFSModeDuration = 300.0f;
		private const float fOutOfFSFadeDuration = 300.0f;

		/// <summary>
		/// Built in InitAssetBundles from the first game-specific bundle. Every sprite, sound,
		/// particle and coordinate lookup in this class reads from it.
		/// </summary>
		private DancingDrumsAssetMap pAssetMap;

		private DancingDrumsMathModel pMathModel;
		
		/// <summary>
		/// Both helpers are created in SetPostAssetVariables and then updated in UpdateGame and
		/// drawn from the render overrides every frame.
		/// </summary>
		private DancingDrumsBabyPickem pCustomBabyPickem;
		private DancingDrumsBatBowl pCustomBatBowl;

		/// <summary>
		/// Normalized screen points: the centre, where most overlay sprites start, and the top-left
		/// corner, where the transition star starts.
		/// </summary>
		private PhantomPoint pPoint_Mid;
		private PhantomPoint pPoint_Zero;

		/// <summary>
		/// Five card hit areas read from coordinate indexes 70 to 74; the fifth one is the
		/// random-choice card and also positions pSprite_PickRandomCard.
		/// </summary>
		private PhantomRect[] pRect_PickCard;

		/// <summary>
		/// Never drawn. The two sprites act only as action queues: a QueueDummyAction sets an end
		/// time, and ActionsComplete() later gates the next bonus step.
		/// </summary>
		private PhantomSprite pSprite_DummyTimer;
		private PhantomSprite pSprite_BabyPickemDummyTimer;

		/// <summary>
		/// Never drawn. Its queued fade level is used as a plain number, growing from 0 to 1.25,
		/// that sets the height of the clip rect in RenderCelebrationsOverlayLayer.
		/// </summary>
		private PhantomSprite pSprite_ClipRectTransition;

		/// <summary>
		/// Order is fixed by InitAECompParticle: 0 Grand, 1 Major, 2 Minor, 3 Mini, which is the
		/// reverse of the order of i64ProgressiveMultipliers.
		/// </summary>
		private PhantomSprite[] pSprite_Jackpot_Meter;

		/// <summary>
		/// One sprite per reel (five entries), reused for whichever row of that reel shows a wild
		/// or scatter.
		/// </summary>
		private PhantomSprite[] pSprite_WildLanding;
		private PhantomSprite[] pSprite_WildLoop;
		private PhantomSprite[] pSprite_ScatterLoop;

		/// <summary>
		/// Per card, a coloured box laid over the card; the four-entry arrays below hold the
		/// textures that are swapped into layers of the random-card animation.
		/// </summary>
		private PhantomSprite[] pSprite_PickCardBlackOverlay;
		private PhantomSprite[] pSprite_PickRandomNumber;
		private PhantomSprite[] pSprite_PickRandomReelSet;
		private PhantomSprite[] pSprite_PickRandomWays;

		/// <summary>
		/// Drawn in the payline overlay layer; RearrangeFreeSpinArt fades both of them in for the
		/// base layout and out for a free-spin layout.
		/// </summary>
		private PhantomSprite pSprite_Fu_Grand_Babies;
		private PhantomSprite pSprite_Fu_Major_Babies;

		private PhantomSprite pSprite_ReelFrame;

		/// <summary>
		/// Font sprites whose text SetToJackpotMeter fills; each one is placed into a layer of its
		/// meter composition, so changing the text changes the meter.
		/// </summary>
		private PhantomSprite pSprite_MeterText_Grand;
		private PhantomSprite pSprite_MeterText_Major;
		private PhantomSprite pSprite_MeterText_Minor;
		private PhantomSprite pSprite_MeterText_Mini;

		private PhantomSprite pSprite_Trasition;
		private PhantomSprite pSprite_TrasitionStar;

		private PhantomSprite pSprite_ExtraFreeSpin;
		private PhantomSprite pSprite_SelectFeatureText;
		private PhantomSprite pSprite_PickCard;
		private PhantomSprite pSprite_PickCardGlow;
		private PhantomSprite pSprite_PickCardShine;
		private PhantomSprite pSprite_PickRandomCard;

		/// <summary>
		/// Never drawn; it only carries sound plays queued for later times.
		/// </summary>
		private PhantomSprite pSprite_Sounds;

		/// <summary>
		/// Free spins awarded by the last card pick, applied to the base count in
		/// CalibrateFreeSpins.
		/// </summary>
		private int iNumberOfFreeSpin;
		/// <summary>
		/// Free-spin reel set chosen on the select screen, 1 to 4; any other value makes
		/// GetFreeSpinSetToUse fall back to set 0.
		/// </summary>
		private int iUserPickCard;
		/// <summary>
		/// Counts completed post-spin cleanups while the meters are idle; IsJackpotMeterChange
		/// wraps it at 3.
		/// </summary>
		private int iJackpotMeterIndex;

		/// <summary>
		/// Reel set ID that drives layout (meters, frame, pot, payline count). It is set from the
		/// card pick and reset to 0 when free spins end.
		/// </summary>
		private int iReelSetID;

		/// <summary>
		/// Extra delay before the pot burst, set to 400 when the pickem bonus starts and handed to
		/// the pickem helper.
		/// </summary>
		private float fPotBurstOffset;

		private bool bIsJackpotMeterEnabled;
		private bool bTriggerPickem;
		/// <summary>
		/// Result of SetWillWeTriggerFreeSpins for the current spin. HandlePickCardClick clears it,
		/// and that is what lets UpdateSelectFeature finish.
		/// </summary>
		private bool bWillWeTrigerFreespins;

		/// <summary>
		/// Set when any wild lands during a spin; it adds the wild-delay bonus (ID 0) to the
		/// pre-pay queue.
		/// </summary>
		private bool bIsWildAppear;
		/// <summary>
		/// Keeps the select screen to one pick; cleared again by ResetPickCardGame from
		/// CalibrateFreeSpins.
		/// </summary>
		private bool bIsCardPicked;

		/// <summary>
		/// Toggled from the cheat window and passed to the math model when it decides whether the
		/// pickem triggers.
		/// </summary>
		private bool bCheatPickemConditionsBeenMet;
		private bool bCheatQuickPotFill;
		private bool bCheatAutoClick;
		/// <summary>
		/// Stays true only while every reel landed so far this spin holds a wild or scatter;
		/// PlayReelLandingSound uses it to choose gong sounds.
		/// </summary>
		private bool shouldAddBonusLanded;

		private int iCheatPickemPrize;
		private int iCheatPickemButtonIdx;
		private int iCheatPickemPrizeButtonIdx;
		private int iCheatQuickPotFillButtonIdx;
		private int iCheatAutoClickButtonIdx;

		/// <summary>
		/// Number of leading reels in a row that landed a wild or scatter; reset in
		/// ResetSpinBasedVariables.
		/// </summary>
		private int numberOfConsecutiveBonusLanded;

		/// <summary>
		/// Meter scale per reel set ID 0 to 4, one column per layout.
		/// </summary>
		private float[] fScaleToGrand; 
		private float[] fScaleToMajor;
		private float[] fScaleToMinor;
		private float[] fScaleToMini;

		//  Rect Index Reference - DD_js_coords.xml (MAIN-GAME)
		private int[] iRectReelFrame; 

		/// <summary>
		/// Ways per reel set equal visible rows to the power of five reels: 3 rows give 243, 4 give
		/// 1024, 5 give 3125, 6 give 7776.
		/// </summary>
		private int[] iNumberOfWays;
		private int[] iNumberOfVisibleRow;
		/// <summary>
		/// Five slots, but only the first four are filled from the math model: index 0 is shown as
		/// Mini, 1 Minor, 2 Major, 3 Grand.
		/// </summary>
		private int[] i64ProgressiveMultipliers;

		/// <summary>
		/// Labels for forced pickem prizes, indexed by iCheatPickemPrize when it is 0 to 3.
		/// </summary>
		private string[] sCheatPickemPrizeTexts;

		/// <summary>
		/// Coordinate indexes of each meter's midpoint, one entry per reel set ID 0 to 4.
		/// </summary>
		private int[] iRectGrandJackpot;
		private int[] iRectMajarJackpot;
		private int[] iRectMinorJackpot;
		private int[] iRectMiniJackpot;

		/// <summary>
		/// Left empty; all setup happens in the Init overrides that the base class calls.
		/// </summary>
		public DancingDrumsSlotGame()
		{
		}
		
		/// <summary>
		/// Called from InitPreAssetVariables before any asset exists. It allocates every table and
		/// array and gives each sprite field a plain placeholder, most of which InitAECompParticle
		/// later replaces with animated ones.
		/// </summary>
		private void InitDeclareVariable()
		{
			// This is a static field set through the type, so the 2000 value applies to every
			// WinningLineInfo user, not just this game.
			WinningLineInfo.fDefaultAnimationDurationForSymbols = 2000.0f;

			iNumberOfWays = new int[]	{ 243, 243, 1024, 3125, 7776 };
			iNumberOfVisibleRow = new int[] {3, 3, 4, 5, 6};

			fScaleToGrand = new float[] { 1.0f,  1.1f, 1.0f,  0.9f, 0.65f };
			fScaleToMajor = new float[] { 0.85f, 1.0f, 0.9f,  0.9f, 0.65f };
			fScaleToMinor = new float[] { 0.7f,  0.9f, 0.75f, 0.8f, 0.65f };
			fScaleToMini  = new float[] { 0.7f,  0.9f, 0.75f, 0.75f, 0.6f };

			pPoint_Mid = new PhantomPoint(0.5f, 0.5f);
			pPoint_Zero = new PhantomPoint(0, 0);

			pSprite_DummyTimer = new PhantomSprite();
			pSprite_BabyPickemDummyTimer = new PhantomSprite();

			pSprite_Fu_Grand_Babies = new PhantomSprite();
			pSprite_Fu_Major_Babies = new PhantomSprite();

			pSprite_ReelFrame = new PhantomSprite();

			// The meter array holds four sprites and the per-reel arrays hold five, one per reel;
			// the loops below use those same sizes.
			pSprite_Jackpot_Meter = new PhantomSprite[4];

			pSprite_WildLanding = new PhantomSprite[5];
			pSprite_WildLoop = new PhantomSprite[5];

			pRect_PickCard = new PhantomRect[5];

			pSprite_PickCardBlackOverlay = new PhantomSprite[5];
			pSprite_ScatterLoop = new PhantomSprite[5];

			pSprite_PickRandomNumber = new PhantomSprite[4];
			pSprite_PickRandomReelSet = new PhantomSprite[4];
			pSprite_PickRandomWays = new PhantomSprite[4];

			pSprite_MeterText_Grand = new PhantomSprite();
			pSprite_MeterText_Major = new PhantomSprite();
			pSprite_MeterText_Minor = new PhantomSprite();
			pSprite_MeterText_Mini = new PhantomSprite();

			pSprite_Trasition = new PhantomSprite();
			pSprite_TrasitionStar = new PhantomSprite();

			pSprite_ExtraFreeSpin = new PhantomSprite();
			pSprite_ClipRectTransition = new PhantomSprite();
			
			pSprite_SelectFeatureText = new PhantomSprite();
			pSprite_PickCard = new PhantomSprite();
			pSprite_PickCardGlow = new PhantomSprite();
			pSprite_PickCardShine = new PhantomSprite();
			pSprite_PickRandomCard = new PhantomSprite();
			pSprite_Sounds = new PhantomSprite();

			fPotBurstOffset = 0.0f;

			// Meters start enabled, so PostSpinCleanup replays their animations from the first
			// spin.
			bIsJackpotMeterEnabled = true; 
			bIsWildAppear = false;
			bTriggerPickem = false;
			bWillWeTrigerFreespins = false;
			shouldAddBonusLanded = true;

			iNumberOfFreeSpin = 0;
			iUserPickCard = 0;
			iJackpotMeterIndex = 0;

			iReelSetID = 0;

			//CHEAT Variables
			bCheatPickemConditionsBeenMet = false;
			bCheatQuickPotFill = false;
			bCheatAutoClick = false;

			// -1 means no forced prize; CheatPickemPrize cycles the value through -1, 0, 1, 2, 3
			// and back to -1.
			iCheatPickemPrize = -1;

			iCheatPickemButtonIdx = 0;
			iCheatPickemPrizeButtonIdx = 0;
			iCheatQuickPotFillButtonIdx = 0;
			numberOfConsecutiveBonusLanded = 0;
			iCheatAutoClickButtonIdx = 0;

			i64ProgressiveMultipliers = new int[5];

			sCheatPickemPrizeTexts = new string[] {"MINI","MINOR","MAJOR","GRAND"};
			
			//  Rect Index Reference - DD_js_coords.xml (MAIN-GAME)
			iRectReelFrame = new int[] { 9, 9, 43, 54, 68 };

			// Each column is a reel set ID; for example set 2 places Grand, Major, Minor and Mini
			// at coordinate indexes 44, 45, 46 and 47.
			iRectGrandJackpot = new int[] { 10, 15, 44, 55, 64};
			iRectMajarJackpot = new int[] { 11, 16, 45, 56, 65};
			iRectMinorJackpot = new int[] { 12, 17, 46, 57, 66};
			iRectMiniJackpot  = new int[] { 13, 18, 47, 58, 67};
		}

		public override PhantomSample GetIntroMusic()
		{
			return this.pAssetMap.psample_IntroMusic;
		}

#region Initializers

		/// <summary>
		/// Sets the payline count and the paylines bet count to the ways of the given set. For
		/// example, set 2 gives 1024 for both. Called with 0 at start-up and again for the current
		/// set when the free-spin art is rearranged.
		/// </summary>
		private void SetPreAssetVariables ( int iSetID )
		{
			m_iNumberOfPaylines = this.iNumberOfWays[iSetID];
			m_iPaylinesBetCount = m_iNumberOfPaylines;
		}

		/// <summary>
		/// Needs the math model and asset map. The two paylines are single straight rows, while
		/// wins are paid through DoAnywayPayPayouts.
		/// </summary>
		private void SetPostAssetVariables()
		{
			paylines = new int[2][];
			paylines[0] = new int[] { 1, 1, 1, 1, 1 };
			paylines[1] = new int[] { 2, 2, 2, 2, 2 };

			int iIndex;
			int[] i64JackpotValues = GetProgreesiveJackpotValues();
			// Copies only the first four jackpot values; slot 4 keeps its zero.
			for(iIndex = 0; iIndex < 4; iIndex++ )
			{
				this.i64ProgressiveMultipliers [iIndex] = i64JackpotValues [iIndex];
			}

			// The bowl receives 5 bats per fill, or 1 when the quick pot fill cheat is on.
			pCustomBatBowl = new DancingDrumsBatBowl(this, pAssetMap, GetBatsFlyPerFill());
			pCustomBabyPickem = new DancingDrumsBabyPickem(this, pAssetMap, this.assetMap_HydraBase, mathModel as DancingDrumsMathModel, bInstaSpinsEnabled);
		}

		public override void InitPreAssetVariables()
		{
			// The base runs first, then the tables are allocated, then set 0's ways are applied;
			// the default bet per line is set last.
			base.InitPreAssetVariables();
			InitDeclareVariable();
			SetPreAssetVariables(0);
			m_iBetPerLine = CONFIG_defaultBetPerLine;
		}
		
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			SetPostAssetVariables();
		}
		
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			// The dictionary indexer throws KeyNotFoundException if the first game-specific bundle
			// name was not loaded.
			pAssetMap = new DancingDrumsAssetMap(pLoadedBundles[SlotInfo.GameSpecificBundles[0]], stageWidth, stageHeight);
		}

		public override void InitMathModel ()
		{
			base.InitMathModel ();
			this.mathModel = new DancingDrumsMathModel();
			// The math loader comes from the asset map, so InitAssetBundles must already have run.
			this.mathModel.SetMathLoader(pAssetMap.pMathLoader);
			this.mathModel.InitMathVars();

			this.iSymbolPay = new int[13][];

			for(int i = 0; i < 13; ++i)
			{
				this.iSymbolPay[i] = new int[5];
			}

			// The final pay table is the array returned by the math model; the 13-by-5 allocation
			// above is replaced by it.
			this.iSymbolPay = this.mathModel.GetHydraSymbolPayArray();
		}

		protected override void InitSymbolLists()
		{
			int iSymbol = 0;
			// Every symbol, in both arrays, takes its size from coordinate rect 33.
			PhantomRect pRectSymDim = pAssetMap.pCoordLoader.GetRect(33);

			// Two separate arrays of 13 symbols each, built from the same tile maps and pays, so
			// the base and free reel sets never share symbol objects.
			pSymbols_Main = new HydraSymbol[13];
			pSymbols_Free = new HydraSymbol[13];

			#region INIT QUICK HIT SYM

			for ( iSymbol = 0 ; iSymbol < 13; ++iSymbol ) {
				
				HydraSymbol pSymbol = new HydraSymbol(iSymbol,
				                                      pAssetMap.pAnimTileMaps_Main[iSymbol],
				                                      pRectSymDim.w,
				                                      pRectSymDim.h);
				pSymbol.SetSymbolPay((mathModel as DancingDrumsMathModel).GetHydraSymbolPays(iSymbol));
				
				pSymbols_Main[iSymbol] = pSymbol;
			}
			
			for ( iSymbol = 0; iSymbol < 13; ++iSymbol ) {
				
				HydraSymbol pSymbol = new HydraSymbol(iSymbol,
				                                      pAssetMap.pAnimTileMaps_Main[iSymbol],
				                                      pRectSymDim.w,
				                                      pRectSymDim.h);
				pSymbol.SetSymbolPay((mathModel as DancingDrumsMathModel).GetHydraSymbolPays(iSymbol));
				
				pSymbols_Free[iSymbol] = pSymbol;
			}

			// All symbols start with animation off; only symbols 0 and 12 are turned back on
			// below.
			for ( iSymbol = 0; iSymbol < 13; ++iSymbol ) {
				
				pSymbols_Main[iSymbol].SetAnimationEnabled(false);
				pSymbols_Free[iSymbol].SetAnimationEnabled(false);
			}
			#endregion

			#region INIT SYMBOLS
			
			//3 of a kind triggers bonus
			pSymbols_Main [0].SetAnimationEnabled (true);
			// Symbol 0 is set up as a wild that also counts as a bonus and scatter symbol whose
			// matches must be on adjacent reels.
			pSymbols_Main [0].SetWildBehavior (true, false);
			pSymbols_Main [0].SetIsBonusSymbol (true);
			pSymbols_Main [0].SetIsScatterSymbol(true);
			pSymbols_Main [0].SetScattersMustBeAdjacentBehavior(true);
			// The symbol's animation length is taken from the wild loop overlay, so both run for
			// the same time.
			pSymbols_Main [0].SetAnimationDuration (pAssetMap.pAeComp_WildLoop.GetAnimationDuration (-1, -1, -1f));

			pSymbols_Free [0].SetAnimationEnabled (true);
			pSymbols_Free [0].SetWildBehavior (true, false);
			pSymbols_Free [0].SetIsBonusSymbol (true);
			pSymbols_Free [0].SetIsScatterSymbol(true);
			pSymbols_Free [0].SetScattersMustBeAdjacentBehavior(true);
			pSymbols_Free [0].SetAnimationDuration (pAssetMap.pAeComp_WildLoop.GetAnimationDuration (-1, -1, -1f));

			
			// Symbol 12 is a bonus scatter with the adjacency rule, but it is not a wild; its
			// timing comes from the scatter loop overlay.
			pSymbols_Main [12].SetAnimationEnabled (true);
			pSymbols_Main [12].SetIsBonusSymbol (true);
			pSymbols_Main [12].SetIsScatterSymbol(true);
			pSymbols_Main [12].SetScattersMustBeAdjacentBehavior(true);
			pSymbols_Main [12].SetAnimationDuration (pAssetMap.pAeComp_ScatterLoop.GetAnimationDuration (-1, -1, -1f));
			
			pSymbols_Free [12].SetAnimationEnabled (true);
			pSymbols_Free [12].SetIsBonusSymbol (true);
			pSymbols_Free [12].SetIsScatterSymbol(true);
			pSymbols_Free [12].SetScattersMustBeAdjacentBehavior(true);
			pSymbols_Free [12].SetAnimationDuration (pAssetMap.pAeComp_ScatterLoop.GetAnimationDuration (-1, -1, -1f));
			#endregion

		}
		
		public override void InitPhantomSprites ()
		{
			// The base sprites are built first, then the game-specific ones.
			base.InitPhantomSprites();
			InitAECompParticle();
		}

		/// <summary>
		/// Builds every game-specific sprite from the asset map: backgrounds, meters, per-reel wild
		/// and scatter overlays, transitions and the pick screen. Particle systems and compositions
		/// used by the per-reel sprites are cloned so each reel animates on its own, and each
		/// particle is inserted by replacing a numbered layer of its composition. The method ends
		/// by laying out the meters for set 0, which reads i64ProgressiveMultipliers and
		/// m_iBetPerLine.
		/// </summary>
		private void InitAECompParticle()
		{
			int iIndex;

			PhantomSprite pSpriteParticle = new PhantomSprite();
			PhantomSprite pSpriteTimer = new PhantomSprite();		

			#region INIT BACKGROUND

			// The base plate starts fully visible and the free-spin plate at fade 0, so only the
			// base background shows at start.
			this.spriteReelPlate = CreateSpriteFromAEComp(pAssetMap.pAeComp_Bkg_BG_Bkg, _FLOAT_ONE, _FLOAT_ONE);
			this.spriteFreeSpinReelPlate = CreateSpriteFromAEComp(pAssetMap.pAeComp_Bkg_FG_Bkg, _FLOAT_ZERO, _FLOAT_ONE);
			this.pSprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite
				(pAssetMap.pAeComp_Bkg_ReelFrame, pAssetMap.pCoordLoader.GetMidPoint(9),_FLOAT_ONE);

			this.pSprite_Fu_Grand_Babies = PhantomSpriteFactory.CreateAnimatingAECompSprite
				(pAssetMap.pAeComp_Fu_Grand_Babies, pAssetMap.pCoordLoader.GetMidPoint(7), _FLOAT_ONE);

			this.pSprite_Fu_Major_Babies = PhantomSpriteFactory.CreateAnimatingAECompSprite
				(pAssetMap.pAeComp_Fu_Major_Babies, pAssetMap.pCoordLoader.GetMidPoint(8), _FLOAT_ONE);

			pSprite_Fu_Grand_Babies.StartAnimation();
			pSprite_Fu_Major_Babies.StartAnimation();

			#endregion

			#region INIT JACKPOT

			this.pSprite_MeterText_Grand = PhantomSpriteFactory.CreateFontSprite
				(pAssetMap.pFont_JM_Grand, pPoint_Mid, _FLOAT_ONE, String.Empty,1.0f);

			// Each meter starts at its set 0 position. The particle and font layer numbers differ
			// because each composition has its own layer layout: 11/12 for Grand, 7/8 for Major,
			// 5/6 for Minor and Mini.
			this.pSprite_Jackpot_Meter [0] = CreateSpriteFromAECompJackpotMeter
				(0, pAssetMap.pAeComp_Jackpot_Meter_Grand, GetGrandJackpot(0), 11, 12, this.pSprite_MeterText_Grand);

			this.pSprite_MeterText_Major = PhantomSpriteFactory.CreateFontSprite
				(pAssetMap.pFont_JM_Common, pPoint_Mid, _FLOAT_ONE, String.Empty,1.0f);

			this.pSprite_Jackpot_Meter[1] = CreateSpriteFromAECompJackpotMeter
				(1, pAssetMap.pAeComp_Jackpot_Meter_Major, GetMajarJackpot(0), 7, 8, this.pSprite_MeterText_Major);

			this.pSprite_MeterText_Minor = PhantomSpriteFactory.CreateFontSprite
				(pAssetMap.pFont_JM_Common, pPoint_Mid, _FLOAT_ONE, String.Empty,1.0f);

			this.pSprite_Jackpot_Meter [2] = CreateSpriteFromAECompJackpotMeter
				(2, this.pAssetMap.pAeComp_Jackpot_Meter_Minor, GetMinorJackpot(0), 5, 6, this.pSprite_MeterText_Minor);

			this.pSprite_MeterText_Mini = PhantomSpriteFactory.CreateFontSprite
				(pAssetMap.pFont_JM_Common, pPoint_Mid, _FLOAT_ONE, String.Empty,1.0f);

			this.pSprite_Jackpot_Meter [3] = CreateSpriteFromAECompJackpotMeter
				(3, this.pAssetMap.pAeComp_Jackpot_Meter_Mini, GetMiniJackpot(0), 5, 6, pSprite_MeterText_Mini);
			#endregion
			
			#region INIT BONUS
			
			// Five reels, each with its own cloned wild landing, wild loop and scatter loop, all
			// created at fade 0 so nothing shows until a symbol lands or wins.
			for (iIndex = 0; iIndex < 5; ++iIndex )	
			{
				this.pSprite_WildLanding [iIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite
					(pAssetMap.pAeComp_WildLanding.Clone(), pPoint_Mid, 0.0f);
				pSpriteParticle = new PhantomSprite();
				pSpriteParticle.CreateFromParticleSystem(pAssetMap.pParticle_WildLoopLanding.Clone());
				this.pSprite_WildLanding [iIndex].GetAEComp ().ReplaceLayerWithPhantomSprite(3, pSpriteParticle, false);

				this.pSprite_WildLoop [iIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite
					(pAssetMap.pAeComp_WildLoop.Clone(), pPoint_Mid, 0.0f);
				pSpriteParticle = new PhantomSprite();
				pSpriteParticle.CreateFromParticleSystem(pAssetMap.pParticle_WildLoop.Clone());
				this.pSprite_WildLoop [iIndex].GetAEComp ().ReplaceLayerWithPhantomSprite(13, pSpriteParticle, false);

				pSprite_ScatterLoop[iIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite
					(pAssetMap.pAeComp_ScatterLoop.Clone(), pPoint_Mid, 0.0f);
				pSpriteParticle = new PhantomSprite();
				pSpriteParticle.CreateFromParticleSystem(pAssetMap.pParticle_ScatterTwo.Clone());
				pSprite_ScatterLoop[iIndex].GetAEComp().ReplaceLayerWithPhantomSprite(2, pSpriteParticle, false);
				pSpriteParticle = new PhantomSprite();
				pSpriteParticle.CreateFromParticleSystem(pAssetMap.pParticle_ScatterOne.Clone());
				pSprite_ScatterLoop[iIndex].GetAEComp().ReplaceLayerWithPhantomSprite(10, pSpriteParticle, false);
			}

			#endregion
			
			#region INIT TRANSITION SCREEN
			
			// The star is placed at the top-left point; HandleToShowTransitionScreen later moves
			// it down the screen.
			pSprite_TrasitionStar = PhantomSpriteFactory.CreateAnimatingAECompSprite
				(pAssetMap.pAeComp_TransitionStar, pPoint_Zero, 0.0f);

			pSprite_Trasition = PhantomSpriteFactory.CreateAnimatingAECompSprite
				(pAssetMap.pAeComp_Transition.Clone(), pPoint_Mid, 0.0f);

			// pSpriteTimer holds the transition particle system and is placed into layer 25 of the
			// drummer transition.
			pSpriteTimer.CreateFromParticleSystem(pAssetMap.pParticle_Transition.Clone());
			pSprite_Trasition.GetAEComp().ReplaceLayerWithPhantomSprite(25, pSpriteTimer, true);  	

			#endregion
			
			#region INIT PICK CARD
			
			// The five dark boxes are 141 by 200 pixels, divided by the stage size to get screen
			// fractions; on a 1410 by 1000 stage that is 0.1 by 0.2. Each box is centred on its
			// card and starts fully transparent.
			for (iIndex = 0; iIndex < 5; ++iIndex )
			{
				this.pRect_PickCard[iIndex] = pAssetMap.pCoordLoader.GetRect(70 + (iIndex));

				pSprite_PickCardBlackOverlay[iIndex] = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, new PhantomPoint(), 1.0f);
				pSprite_PickCardBlackOverlay[iIndex].SetDesiredDimensions( 141.0f / StageDimension.x, 200.0f / StageDimension.y);
				pSprite_PickCardBlackOverlay[iIndex].SetMidPosition(pRect_PickCard[iIndex].Center() );
				pSprite_PickCardBlackOverlay[iIndex].SetFadeLevel(_FLOAT_ZERO);
			}

			#endregion
			
			#region INIT FREE SPIN SELECT
			
			// Starts at the centre of set 0's middle reel; InitFressSpinTrigger moves it to the
			// current set before showing it.
			pSprite_ExtraFreeSpin = PhantomSpriteFactory.CreateAnimatingAECompSprite
				(pAssetMap.pAeComp_ExtraFreeSpin, this.GetCenterPointForReel(0), 0.0f );

			pSpriteParticle = new PhantomSprite();
			pSpriteParticle.CreateFromParticleSystem(pAssetMap.pParticle_ExtraFreeSpin);
			this.pSprite_ExtraFreeSpin.GetAEComp().ReplaceLayerWithPhantomSprite(6, pSpriteParticle, false);
			

			this.pSprite_SelectFeatureText = PhantomSpriteFactory.CreateAnimatingAECompSprite
				(pAssetMap.pAeComp_SelectFeatureText, pPoint_Mid, 0.0f);
				
			this.pSprite_PickCard = PhantomSpriteFactory.CreateAnimatingAECompSprite
				(pAssetMap.pAeComp_CardIdle, pPoint_Mid, 0.0f);

			this.pSprite_PickCardGlow = PhantomSpriteFactory.CreateAnimatingAECompSprite
				(pAssetMap.pAeComp_SelectCardGlow, pPoint_Mid, 0.0f);
			
			this.pSprite_PickCardShine = PhantomSpriteFactory.CreateAnimatingAECompSprite
				(pAssetMap.pAeComp_SelectCardShine, pPoint_Mid , 0.0f);
			
			this.pSprite_PickRandomCard = PhantomSpriteFactory.CreateAnimatingAECompSprite
				(pAssetMap.pAeComp_SelectRandomCard, pRect_PickCard[4].Center(), 0.0f);

			pSpriteParticle = new PhantomSprite();
			pSpriteParticle.CreateFromParticleSystem(pAssetMap.pParticle_RandomSelection);
			this.pSprite_PickRandomCard.GetAEComp().ReplaceLayerWithPhantomSprite(18, pSpriteParticle, false);

			// Four textures of each kind. Ways and reel-set textures are indexed by reel set ID
			// minus one; number textures are indexed through GetFreeSpinSpriteIndex.
			for (iIndex = 0; iIndex < 4; ++iIndex )
			{
				this.pSprite_PickRandomNumber[iIndex] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap.pTexture_FS_Number[iIndex], new PhantomPoint(), 1.0f);
				this.pSprite_PickRandomReelSet[iIndex] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap.pTexture_FS_ReelSet[iIndex],  new PhantomPoint(), 1.0f);
				this.pSprite_PickRandomWays[iIndex] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap.pTexture_FS_Ways[iIndex], new PhantomPoint(), 1.0f);
			}
			#endregion

			//START JACKPOT METER
			this.SetToJackpotMeter(0);
		}
		
		/// <summary>
		/// Wraps a composition in a sprite at the screen centre. The fade default is 0, so a sprite
		/// built without arguments starts hidden.
		/// </summary>
		private PhantomSprite CreateSpriteFromAEComp(AnimatingAEComposition anim, float fade = 0.0f, float scale = 1.0f)
		{
			PhantomSprite pNewSprite = new PhantomSprite();

			pNewSprite.CreateFromAnimatingAEComposition(anim);
			pNewSprite.SetMidPosition(pPoint_Mid);
			pNewSprite.SetScale(scale);
			pNewSprite.SetFadeLevel(fade);

			return pNewSprite;
		}

		/// <summary>
		/// Builds one meter: the particle for meter slot index goes into particleLayer, and the
		/// shared font sprite goes into fontLayer. Because of that, SetText on the font sprite
		/// updates the text drawn inside the meter.
		/// </summary>
		private PhantomSprite CreateSpriteFromAECompJackpotMeter(int index, AnimatingAEComposition anim, PhantomPoint pPoint, int particleLayer, int fontLayer, PhantomSprite pFontSprite)
		{
			PhantomSprite pNewSprite = new PhantomSprite();
			PhantomSprite pNewParticle = new PhantomSprite();

			pNewSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(anim, pPoint , 1.0f);
			
			pNewParticle.CreateFromParticleSystem(pAssetMap.pParticle_JackpotMeter[index].Clone());
			pNewSprite.GetAEComp().ReplaceLayerWithPhantomSprite(particleLayer , pNewParticle, false);
			pNewSprite.GetAEComp().ReplaceLayerWithPhantomSprite(fontLayer , pFontSprite, false);

		
			return pNewSprite;
		}
		
		protected override void InitReelSets()
		{
			// The sets are added in ID order 0 to 4, matching how the rest of the class indexes
			// pListReelSets by set ID. Set 0 uses the main symbols and sets 1 to 4 the free
			// symbols, each with its own reel probabilities.
			base.InitReelSets();

			HydraPhantomMathModel rKeyMath = (mathModel as DancingDrumsMathModel);

			InitReelSet(0, m_iBetPerLine, pSymbols_Main, paylines, paylineColors, rKeyMath.GetReelProbsForSet(0));
			InitReelSet(1, m_iBetPerLine, pSymbols_Free, paylines, paylineColors, rKeyMath.GetReelProbsForSet(1));
			InitReelSet(2, m_iBetPerLine, pSymbols_Free, paylines, paylineColors, rKeyMath.GetReelProbsForSet(2));
			InitReelSet(3, m_iBetPerLine, pSymbols_Free, paylines, paylineColors, rKeyMath.GetReelProbsForSet(3));
			InitReelSet(4, m_iBetPerLine, pSymbols_Free, paylines, paylineColors, rKeyMath.GetReelProbsForSet(4));

			// Leaves only set 0 active and visible, or set 1 when bTestFreeSpins is on.
			SetAppropriateReelSet(0);
		}
		
		/// <summary>
		/// Builds one DancingDrumsReelSet: it wires the landing callback and payout multiplier,
		/// copies the bet and payline settings, and lists symbols 0 to 12 as paying symbols. It
		/// creates five reels with the set's row count and rects, then appends the set to
		/// pListReelSets, so the call order decides each set's list index.
		/// </summary>
		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{		
			bool bIsBaseReelSet = (reelSetID == 0) ? true : false;

			HydraReelSet.DelegateHandleReelLandedEvent pDelegate = new HydraReelSet.DelegateHandleReelLandedEvent(HandleReelLandedEvent);

			DancingDrumsReelSet pReelSet = new DancingDrumsReelSet();
			pReelSet.AttachHandleReelLandedEventDelegate(pDelegate);
			pReelSet.AttachGetMultiplierForPayoutDelegate(this.GetMultiplierForPayout);
			pReelSet.SetReelSetID(reelSetID);
			pReelSet.AttachPaylineShapes(paylines);
			pReelSet.AttachPaylineColors(paylineColors);
			pReelSet.SetBetPerLine(betPerLine);
			pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			pReelSet.SetMessageFont(GetGARRETRAMessageFont());
			pReelSet.SetDashboardMessageRect(GetGARRETRAMessageFontRect());
			pReelSet.SetUsePaylineColorOnMessageText(false);
			pReelSet.SetUseConstantPaylineCycleRate(false);
			pReelSet.SetPaylineCycleRate(GetPaylineCycleInterval());

			int iIndex;
			PhantomArrayList<HydraSymbol> pTheGang = new PhantomArrayList<HydraSymbol>(); 

			iIndex = this.GetFirstSymbolIndex();
			// With first index 0 and highest index 12, the paying list holds 13 clones taken from
			// the main symbols, even for free-spin sets.
			for (  ; iIndex <= this.GetHighestAnywayPayingSymbolIndex() ; ++iIndex)
			{
				pTheGang.Add(pSymbols_Main[iIndex].Clone(false));
			}
			pReelSet.SetPayingSymbols(pTheGang);

			for (iIndex = 0; iIndex < iNumberOfReels; ++iIndex)
			{
				HydraSlotReel pReel = new HydraSlotReel(iIndex,
				                                	    symbols,
				                                	    reelProbs[iIndex],
				                                	    GetNumberOfVisibleRows(reelSetID),
				                                	    GetRectForReel(reelSetID, iIndex),
				                                	    true);
				pReel.SetBounceHeight( 1.0f/24.0f, 1.0f/36.0f, 1.0f/72.0f );
				// Base reels spin at 2/1000 and free-spin reels at 3/1000 per the same speed unit.
				pReel.SetStandardReelSpinSpeed( ((bIsBaseReelSet ? 2.0f : 3.0f)/ 1000f) );
				pReelSet.Add(pReel);
			}

			DancingDrumsPayLineRenderer pPaylineRenderer = new DancingDrumsPayLineRenderer(GetBlankSymbolPaysTileMap());
			pPaylineRenderer.SetPaylineCycleRate(150.0f);
			pReelSet.AttachPaylineRenderer(pPaylineRenderer);

			// Only set 1, or any set while bTestFreeSpins is on, shows the bonus reels message.
			if (reelSetID == 1 || bTestFreeSpins)
			{
				pReelSet.SetEncouragementMessage("Bonus Reels in Play!");
			}
			else
			{
				pReelSet.SetEncouragementMessage(String.Empty);
			}
			// Init runs after every setting above is attached.
			pReelSet.Init();
			pListReelSets.Add(pReelSet);
		}
		
		/// <summary>
		/// Makes one set active, visible and broadcasting, and turns the others off. bTestFreeSpins
		/// forces set 1 whatever ID is passed.
		/// </summary>
		private void SetAppropriateReelSet (int pSetId )
		{
			if ( bTestFreeSpins == true )
			{
				pSetId = 1;
			}

			for ( int i = 0 ; i < pListReelSets.Size() ; ++i )
			{
				if (i == pSetId)
				{
					pListReelSets.At(i).SetIsActive(true);
					pListReelSets.At(i).SetIsVisible(true);			
					pListReelSets.At(i).SetDoBroadcastLineInfo(true);			
				}
				else
				{
					pListReelSets.At(i).SetIsActive(false);
					pListReelSets.At(i).SetIsVisible(false);
					pListReelSets.At(i).SetDoBroadcastLineInfo(false);
				}	
			}
		}

		/// <summary>
		/// Valid IDs are 0 to 4, giving 3, 3, 4, 5 or 6 rows.
		/// </summary>
		private int GetNumberOfVisibleRows (int iSetID)
		{
			return iNumberOfVisibleRow [iSetID];
		}

		/// <summary>
		/// Returns the centre of the middle (third) reel of the given set: the same rects 4, 39, 50
		/// and 61 that GetRectForReel gives for reel 2. Unknown IDs fall back to the screen centre.
		/// </summary>
		private PhantomPoint GetCenterPointForReel (int iSetID)
		{
			PhantomPoint pPoint = new PhantomPoint();

			// DD_js_coords.xml
			switch (iSetID) 
			{
			case 0:
			case 1:
				pPoint = pAssetMap.pCoordLoader.GetRect(4).Center();
				break;
			case 2:
				pPoint = pAssetMap.pCoordLoader.GetRect(39).Center();
				break;
			case 3:
				pPoint = pAssetMap.pCoordLoader.GetRect(50).Center();
				break;
			case 4:
				pPoint = pAssetMap.pCoordLoader.GetRect(61).Center();
				break;
			default:
				return new PhantomPoint(0.5f, 0.5f);
			}
			
			return pPoint;
		}
		
		/// <summary>
		/// Coordinate indexes run downward as the reel ID goes up; for example set 2 maps reel 0 to
		/// 41 and reel 4 to 37. Sets 0 and 1 share the same rects. An unknown set or reel returns
		/// an empty default rect.
		/// </summary>
		protected override PhantomRect GetRectForReel (int iSetID, int iReelID)
		{
			PhantomRect pRect = new PhantomRect ();
			
			switch (iSetID)
			{
			case 0:
			case 1:
				switch (iReelID) {
				case 0:
					pRect = pAssetMap.pCoordLoader.GetRect(6);
					break;
				case 1:
					pRect = pAssetMap.pCoordLoader.GetRect(5);
					break;
				case 2:
					pRect = pAssetMap.pCoordLoader.GetRect(4);
					break;
				case 3:
					pRect = pAssetMap.pCoordLoader.GetRect(3);
					break;
				case 4:
					pRect = pAssetMap.pCoordLoader.GetRect(2);
					break;
				}
				break;
				
			case 2:
				switch (iReelID)
				{
				case 0:
					pRect = pAssetMap.pCoordLoader.GetRect(41);
					break;
				case 1:
					pRect = pAssetMap.pCoordLoader.GetRect(40);
					break;
				case 2:
					pRect = pAssetMap.pCoordLoader.GetRect(39);
					break;
				case 3:
					pRect = pAssetMap.pCoordLoader.GetRect(38);
					break;
				case 4:
					pRect = pAssetMap.pCoordLoader.GetRect(37);
					break;
				}	
				break;
				
			case 3:
				switch (iReelID)
				{
				case 0:
					pRect = pAssetMap.pCoordLoader.GetRect(52);
					break;
				case 1:
					pRect = pAssetMap.pCoordLoader.GetRect(51);
					break;
				case 2:
					pRect = pAssetMap.pCoordLoader.GetRect(50);
					break;
				case 3:
					pRect = pAssetMap.pCoordLoader.GetRect(49);
					break;
				case 4:
					pRect = pAssetMap.pCoordLoader.GetRect(48);
					break;
				}	
				break;
				
			case 4:
				switch (iReelID)
				{
				case 0:
					pRect = pAssetMap.pCoordLoader.GetRect(63);
					break;
				case 1:
					pRect = pAssetMap.pCoordLoader.GetRect(62);
					break;
				case 2:
					pRect = pAssetMap.pCoordLoader.GetRect(61);
					break;
				case 3:
					pRect = pAssetMap.pCoordLoader.GetRect(60);
					break;
				case 4:
					pRect = pAssetMap.pCoordLoader.GetRect(59);
					break;
				}	
				break;
			}
			
			return pRect;
		}
		
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			
			// The celebration manager needs ShowAsCash at construction so it formats amounts the
			// same way as the rest of the game.
			pSlotCelebrationManager = new DancingDrumsCelebrations( ShowAsCash );
			// All 18 bang-up samples are passed in order; index 17 is also used below as the
			// big-win sample.
			PhantomSample[] pBangUps = new PhantomSample[] { 	this.pAssetMap.pSamples_Bangups[0],
														this.pAssetMap.pSamples_Bangups[1],
														this.pAssetMap.pSamples_Bangups[2],
														this.pAssetMap.pSamples_Bangups[3],
														this.pAssetMap.pSamples_Bangups[4],
														this.pAssetMap.pSamples_Bangups[5],
														this.pAssetMap.pSamples_Bangups[6],
														this.pAssetMap.pSamples_Bangups[7],
														this.pAssetMap.pSamples_Bangups[8],
														this.pAssetMap.pSamples_Bangups[9],
														this.pAssetMap.pSamples_Bangups[10],
														this.pAssetMap.pSamples_Bangups[11],
														this.pAssetMap.pSamples_Bangups[12],
														this.pAssetMap.pSamples_Bangups[13],
														this.pAssetMap.pSamples_Bangups[14],
														this.pAssetMap.pSamples_Bangups[15],
														this.pAssetMap.pSamples_Bangups[16],
														this.pAssetMap.pSamples_Bangups[17]
														};

			// The bang-up choice is not allowed to change with bet level.
			pSlotCelebrationManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
			pSlotCelebrationManager.InitBaseSamples(pBangUps, null);
			(pSlotCelebrationManager as DancingDrumsCelebrations).InitFreeGameMusic(pAssetMap.pSample_music_feature_dancing_drum_loop);
			(pSlotCelebrationManager as DancingDrumsCelebrations).SetBigWinAssets(pAssetMap);
			(pSlotCelebrationManager as DancingDrumsCelebrations).SetBangups(pAssetMap.pSamples_Bangups);
			(pSlotCelebrationManager as DancingDrumsCelebrations).SetBigWinSample(this.pAssetMap.pSamples_Bangups[17]);

			(pSlotCelebrationManager as DancingDrumsCelebrations).AddMainParticleSystem(this.pAssetMap.pParticle_CoinSpray, 1);
			// Coin spray particle system 1 loops, with 2500 between repeats.
			pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(1, true, 2500.0f, null);
			pSlotCelebrationManager.SetWinExclamationSample(this.pAssetMap.pSample_Liquid_BigWinCoinsLoop,1);
			pSlotCelebrationManager.SetForceStopLoopingParticleSample(true, 1);
		}
		
#endregion

#region PROGGRESSIVE JACKPOT METER

	//----------------------------------------------------------------------------
	/// <summary>
	/// Returns The PhantomPoint(0.0 - 1.0, 01.0) for Grand Jackpot Meter
	/// </summary>
	/// <returns>PhantomPoint</returns>
	/// <param name="iSetID">Reel Set ID / FS Type</param>
	//----------------------------------------------------------------------------
	private PhantomPoint GetGrandJackpot ( int iSetID ) {
		
		// iSetID must be 0 to 4; the table entry is a coordinate index whose midpoint is returned.
		// The three getters below follow the same pattern.
		return pAssetMap.pCoordLoader.GetMidPoint(iRectGrandJackpot[iSetID]);
	}
	
	//----------------------------------------------------------------------------
	/// <summary>
	/// Returns The PhantomPoint(0.0 - 1.0, 01.0) for Major Jackpot Meter
	/// </summary>
	/// <returns>PhantomPoint</returns>
	/// <param name="iSetID">Reel Set ID / FS Type</param>
	//----------------------------------------------------------------------------
	private PhantomPoint GetMajarJackpot ( int iSetID ) {
		
		return pAssetMap.pCoordLoader.GetMidPoint(iRectMajarJackpot[iSetID]);
	}
	
	//----------------------------------------------------------------------------
	/// <summary>
	/// Returns The PhantomPoint(0.0 - 1.0, 01.0) for Minor Jackpot Meter
	/// </summary>
	/// <returns>PhantomPoint</returns>
	/// <param name="iSetID">Reel Set ID / FS Type</param>
	//----------------------------------------------------------------------------
	private PhantomPoint GetMinorJackpot ( int iSetID ) {
		
		return pAssetMap.pCoordLoader.GetMidPoint(iRectMinorJackpot[iSetID]);
	}

	//----------------------------------------------------------------------------
	/// <summary>
	/// Returns The PhantomPoint(0.0 - 1.0, 01.0) for Mini Jackpot Meter
	/// </summary>
	/// <returns>PhantomPoint</returns>
	/// <param name="iSetID">Reel Set ID / FS Type</param>
	//----------------------------------------------------------------------------
	private PhantomPoint GetMiniJackpot ( int iSetID ) {
		
		return pAssetMap.pCoordLoader.GetMidPoint(iRectMiniJackpot[iSetID]);
	}

	//----------------------------------------------------------------------------
	/// <summary>
	/// confifgures the sprite scale & position depending on the meter index
	/// </summary>
	/// <param name="iSetID">Reel Set ID</param>
	//----------------------------------------------------------------------------
	private void SetToJackpotMeter (int iSetID)
	{
		int i;
		float fTime =  PhantomUtil.PhantomGetTimeMS();
		bool bLayerDisable = false;
		// Each meter shows its multiplier times the bet per line, in pennies; for example
		// multiplier 50 at bet 100 gives 5000. The formatter's third argument turns true once the
		// bet per line reaches 100.
		long lFormattedValue = this.i64ProgressiveMultipliers[0] * this.m_iBetPerLine;

		pSprite_MeterText_Mini.SetText(HydraUtil.GetFormattedNumberStringFromPennies(lFormattedValue, true, (this.m_iBetPerLine >= 100), false, 1, ShowAsCash));

		lFormattedValue = this.i64ProgressiveMultipliers[1] * this.m_iBetPerLine;
		pSprite_MeterText_Minor.SetText(HydraUtil.GetFormattedNumberStringFromPennies(lFormattedValue, true, (this.m_iBetPerLine >= 100), false, 1, ShowAsCash));

		lFormattedValue = this.i64ProgressiveMultipliers[2] * this.m_iBetPerLine;
		pSprite_MeterText_Major.SetText(HydraUtil.GetFormattedNumberStringFromPennies(lFormattedValue, true, (this.m_iBetPerLine >= 100), false, 1, ShowAsCash));

		lFormattedValue = this.i64ProgressiveMultipliers[3] * this.m_iBetPerLine;
		pSprite_MeterText_Grand.SetText(HydraUtil.GetFormattedNumberStringFromPennies(lFormattedValue, true, (this.m_iBetPerLine >= 100), false, 1, ShowAsCash));

		// Scale, position and Grand layers are all set for the layout before every meter animation
		// restarts at the same time.
		ScaleToJackpotMeter(iSetID);

		SetMidPositionToJackpotMeter(iSetID);

		// Sets 3 and 4 hide two layers of the Grand meter.
		bLayerDisable = IsGrandLayerDisable(iSetID); 
		SetGrandLayer(bLayerDisable);  

		for ( i = 0; i < pSprite_Jackpot_Meter.Length; i++)
		{
			pSprite_Jackpot_Meter[i].QueueStartAnimation(fTime);
		}
	}

	/// <summary>
	/// Returns true only for reel sets 3 and 4.
	/// </summary>
	private bool IsGrandLayerDisable(int iSetID)
	{
		if (iSetID == 3 || iSetID == 4)
			return true;
		else
			return false;
	}

	/// <summary>
	/// Turns layers 1 and 2 of the Grand meter composition on or off together.
	/// </summary>
	private void SetGrandLayer(bool bLayerDisable)
	{
		pSprite_Jackpot_Meter[0].GetAEComp ().SetLayerDisabled (1 , bLayerDisable); 
		pSprite_Jackpot_Meter[0].GetAEComp ().SetLayerDisabled (2 , bLayerDisable);
	}

	/// <summary>
	/// Despite the parameter name, the index picks a multiplier slot: 0 Mini up to 3 Grand. Slot 4
	/// is never filled, so it formats a zero amount.
	/// </summary>
	public string GetProgressiveMultipliers(int iSetID)
	{
		string sMultipliers = string.Empty;
		long lFormattedValue = this.i64ProgressiveMultipliers[iSetID] * this.m_iBetPerLine;

		sMultipliers = HydraUtil.GetFormattedNumberStringFromPennies(lFormattedValue, true, (this.m_iBetPerLine >= 100), false, 1, ShowAsCash);

		return sMultipliers;
	}
	
	/// <summary>
	/// Reads one column of the four scale tables; for example set 4 gives 0.65 for Grand, Major and
	/// Minor and 0.6 for Mini.
	/// </summary>
	private void ScaleToJackpotMeter(int iSetID)
	{
		pSprite_Jackpot_Meter[0].SetScale(this.fScaleToGrand[iSetID]);
		pSprite_Jackpot_Meter[1].SetScale(this.fScaleToMajor[iSetID]);
		pSprite_Jackpot_Meter[2].SetScale(this.fScaleToMinor[iSetID]);
		pSprite_Jackpot_Meter[3].SetScale(this.fScaleToMini[iSetID]);
	}
	
	/// <summary>
	/// Moves each meter to its coordinate midpoint for the given layout.
	/// </summary>
	private void SetMidPositionToJackpotMeter(int iSetID)
	{
		pSprite_Jackpot_Meter [0].SetMidPosition (GetGrandJackpot (iSetID));
		pSprite_Jackpot_Meter [1].SetMidPosition (GetMajarJackpot (iSetID));
		pSprite_Jackpot_Meter [2].SetMidPosition (GetMinorJackpot (iSetID));
		pSprite_Jackpot_Meter [3].SetMidPosition (GetMiniJackpot (iSetID));
	}

	/// <summary>
	/// Returns true if needed to change the jm meter.
	/// </summary>
	/// <returns><c>true</c>, if jackpot meter change appears, <c>false</c> otherwise.</returns>
	private bool IsJackpotMeterChange()
	{
		
		// Increments first, so calls return false, false, true, with the counter back at 0 after
		// the third.
		++iJackpotMeterIndex;
		if (iJackpotMeterIndex == 3)
		{
			iJackpotMeterIndex = 0;
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// True only when none of the four meter compositions is still animating.
	/// </summary>
	private bool IsJackpotMeterAnimationCompleted()
	{
		if ( pSprite_Jackpot_Meter[0].GetAEComp().IsAnimating() || 
		    pSprite_Jackpot_Meter[1].GetAEComp().IsAnimating() ||
		    pSprite_Jackpot_Meter[2].GetAEComp().IsAnimating() || 
		    pSprite_Jackpot_Meter[3].GetAEComp().IsAnimating() )
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Staggers the meters: Grand starts now, Major after Grand's full duration, and Minor and Mini
	/// together after Major's.
	/// </summary>
	private void HandleJackpotMeter()
	{
		float fTime =  PhantomUtil.PhantomGetTimeMS();

			pSprite_Jackpot_Meter[0].QueueStartAnimation(fTime);
			fTime += pAssetMap.pAeComp_Jackpot_Meter_Grand.GetAnimationDuration(-1, -1, -1f);
			
			pSprite_Jackpot_Meter[1].QueueStartAnimation(fTime);
			fTime += pAssetMap.pAeComp_Jackpot_Meter_Major.GetAnimationDuration(-1, -1, -1f);

			pSprite_Jackpot_Meter[2].QueueStartAnimation(fTime);
			pSprite_Jackpot_Meter[3].QueueStartAnimation(fTime);
	}

	private void SetJackpotMeterEnabled(bool bEnabled)
	{
		bIsJackpotMeterEnabled = bEnabled;
	}

#endregion
	
#region COLLECTABLES
	//----------------------------------------------------------------------------------------------
	/// <summary>
	/// Determines whether the collections mechanic is enabled
	/// </summary>
	/// <returns>Yes.</returns>
	//----------------------------------------------------------------------------------------------
	public override bool CollectablesEnabled()
	{
		// Always on for this game.
		return true;
	}
	
	/// <summary>
	/// Registers each reel set's slot count as 5 reels times its visible rows, so set 0 gets 15 and
	/// set 4 gets 30. Flag -1 goes to the base set and 2 to each free-spin set.
	/// </summary>
	protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
	{
		base.SetupCollectablesInfo(collectableInfo);
		
		for(int i = 0; i < 5; ++i)
		{
			int flags = (i == 0) ? -1 : 2;
			collectableInfo.SetReelSetInfo(i, 5 * GetNumberOfVisibleRows(i), flags);
		}
	}
#endregion
	
#region Paychart Stuff
	//=======================================================================
	//PAYCHART
	protected override HydraPaychart GetNewHydraPaychart()
	{
		// Paycharts are loaded on demand from the folder named in SlotInfo.
		return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName); 
	}
	
	public override void InitPaycharts()
	{
		m_pPaychartObject = GetNewHydraPaychart();
		
		// Paychart pages are drawn inside coordinate rect 1.
		m_pPaychartObject.SetPayglassDrawRect( pAssetMap.pCoordLoader.GetRect(1) );
	}

	public override void HandleShowPaycharts ( SlotEvent e )
	{
		// Each paychart button lets the base class act first, then plays the shared click sound.
		base.HandleShowPaycharts(e);
		this.assetMap_HydraBase.pSample_Click.Play();
	}

	public override void HandleReturnToGamePaychart( SlotEvent e )
	{
		base.HandleReturnToGamePaychart(e);
		this.assetMap_HydraBase.pSample_Click.Play();
	}

	public override void HandleNextPaychart ( SlotEvent e )
	{
		base.HandleNextPaychart(e);
		this.assetMap_HydraBase.pSample_Click.Play();
	}

	public override void HandlePreviousPaychart ( SlotEvent e )
	{
		base.HandlePreviousPaychart(e);
		this.assetMap_HydraBase.pSample_Click.Play();
	}
	//END
	//=======================================================================
#endregion

#region OVERRIDE BASE CODE
		protected override PhantomTileMap GetBlankSymbolPaysTileMap()
		{
			return pAssetMap.pTileMap_EmptyPayingSymbols;
		}
		
		protected override int GetFirstSymbolIndex()
		{
			return 0;
		}
		
		protected override int GetHighestAnywayPayingSymbolIndex()
		{
			// Together with GetFirstSymbolIndex this makes all 13 symbols, 0 through 12, paying
			// symbols.
			return 12;
		}
		
		protected override int GetWildSymbol()
		{
			return 0;
		}
		
		/// <summary>
		/// Pays anyway wins on each active set among the first five, then asks the current set for
		/// dummy paylines using the fixed 88-times total bet and the free-spin flag.
		/// </summary>
		protected override void DoAnywayPayPayouts()		
		{
			int i;
			
			for ( i = 0 ; i < 5 ; ++i ) 
			{
				if ( pListReelSets.At(i).GetIsActive() == true ) {
					
					DoAnywayPayForReelset(pListReelSets.At(i));
				}
			}
			
			pListReelSets.At(GetAppropriateReelSet()).GetDummyPaylines(this.GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
		}

		/// <summary>
		/// Returns the flag computed after the spin by SetWillWeTriggerFreeSpins, not a fresh
		/// count.
		/// </summary>
		protected override bool HaveFreeSpinsConditionsBeenMet()
		{
			return this.bWillWeTrigerFreespins;
		}

		/// <summary>
		/// During free spins this is the picked set, 1 to 4; if no card was stored it falls back to
		/// set 0. Outside free spins it is always 0.
		/// </summary>
		protected override int GetAppropriateReelSet()
		{
			if (IsDoingFreeSpins) 
			{
				return GetFreeSpinSetToUse();
			}
			else 
			{
				return 0;
			}
		}

		/// <summary>
		/// Clears the wild and scatter overlays, then fades set 0's symbols in from 0 to 1 over
		/// 500. fadeTo reaches QueueFade in the position where the other calls put the starting
		/// level. Finally it switches from the free-spin set back to set 0, ending its payline
		/// cycle and clearing its winning lines.
		/// </summary>
		public override void CalibrateNormalSpins()
		{

			StopWildAnimation();
			ClearBonusAnimation();

			FadeToHydraSymbol ( _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO, 500.0f, true );
			base.CalibrateNormalSpins();
			RequestToHydraReelSet(GetFreeSpinSetToUse(), 0, true, true, false);

		}

		/// <summary>
		/// Applies the awarded spin count, reopens the card pick for the next trigger, and switches
		/// from set 0 to the picked set with freshly randomized reels.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			SetNumberOfFreeSpins(this.iNumberOfFreeSpin);
			ResetPickCardGame();				
			RequestToHydraReelSet(0, GetFreeSpinSetToUse(), false, false, true);
		}

		public override void SetBetPerLine(long lNewBetPerLineAmount)
		{
			// Changing the bet changes every meter amount, so the meters are refreshed for the
			// current layout.
			base.SetBetPerLine(lNewBetPerLineAmount);
			SetToJackpotMeter(GetCurrentReelSetId());
		}
		
		protected override void PostSpinCleanup() 
		{
			base.PostSpinCleanup();
			
			// The counter only advances on spins where all meter animations have finished, so the
			// meters replay at most every third such spin.
			if ( bIsJackpotMeterEnabled == true ) {
				
				if (IsJackpotMeterAnimationCompleted() == true) {
					if (IsJackpotMeterChange () == true) {
						HandleJackpotMeter();
					} 
				}
			}
		}

		public override long GetTotalBetAmount(bool includeFeatureBet)
		{
			
			// The total bet is a fixed 88 times the bet per line, whatever the ways of the active
			// set; for example 25 per line gives 2200.
			return m_iBetPerLine * 88;
		}
		
		public override long GetMaxTotalBetAmount(bool includeFeatureBet)
		{
			return GetMaxBetPerLine() * 88;
		}
		
		public override float GetPaylineCycleInterval()
		{
			return 3200.0f;
		}
		
		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return fOutOfFSModeDuration;
		}
		
		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return fOutOfFSFadeDuration;
		}
#endregion

#region HANDLE EVENT
		/// <summary>
		/// Called by each reel set as a reel lands. It plays the landing sound and wild effects,
		/// then stops the next reel 50 later. The chain ends at the last reel, and
		/// PlayReelLandingSound relies on this left-to-right order.
		/// </summary>
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			bool bIsLastReel = ( iReelID == (pListReelSets[iSetID].GetNumberOfReels() - 1) );

			PlayReelLandingSound(iReelID);
			PlaySymbolsLandingAnimation(iSetID, iReelID, GetAppropriateHydraReelSet());

			if (!bIsLastReel)
			{
				pListReelSets[ iSetID ].StopReel( iReelID + 1, 50.0f );
			}
		}
		
		/// <summary>
		/// Starts overlay loops only for the first winningSymbolCount symbols of the line being
		/// shown: wild loops for symbol 0 and scatter loops for symbol 12. Visible rows are
		/// numbered from 1 here, as in the other row loops, so row 0 is skipped.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			int i;		
			
			SlotEventShowWinningLine eEvent = (e as SlotEventShowWinningLine);
			WinningLineInfo rLineInfo =  eEvent.winningLines[eEvent.currentShowingIndex];
			PhantomArrayList<HydraSymbol> pSymsInPayline = rLineInfo.GetSymbolsInPayline();
			
			int iNumberOfWinningSymsInLine = (int)rLineInfo.winningSymbolCount;
			
			//START TO PLAY SYMBOLS WIN ANIMATION
			for (i = 0; i < iNumberOfWinningSymsInLine; ++i)
			{
				HydraSymbol pCurrSym = pSymsInPayline.At(i);
				int iIndex = pCurrSym.GetIndex();
				
				if(pCurrSym.SymbolPosition.row > 0)
				{
					switch (iIndex)	
					{
						case 0:
							PlayWildSymbolsLoopAnim(pCurrSym.SymbolPosition.reel, pCurrSym.SymbolPosition.row);
							break;

						case 12:
							PlayBonusTriggeredAnimation(pCurrSym.SymbolPosition.reel, pCurrSym.SymbolPosition.row);
							break;	
					}
				}
			}
		}
		
		/// <summary>
		/// Moves the reel frame to the midpoint of the set's frame rect; sets 0 and 1 share index
		/// 9.
		/// </summary>
		private void SetFramePosition(int iSetID)
		{
			pSprite_ReelFrame.SetMidPosition(pAssetMap.pCoordLoader.GetMidPoint(iRectReelFrame[iSetID]));
		}

		/// <summary>
		/// Maps picks 1 to 4 to themselves and any other value, including 0, to set 0.
		/// </summary>
		private int GetFreeSpinSetToUse ()
		{
			switch (GetUserPickCard ()) {
			case 1:
				return 1;
			case 2:
				return 2;
			case 3:
				return 3;
			case 4:
				return 4;
			default:
				return 0;
			}
		}

		private void SetUserPickCard (int _iUserPickCard) {
			this.iUserPickCard = _iUserPickCard;
		}

		private int GetUserPickCard () {
			return this.iUserPickCard;
		}

		private int GetCurrentReelSetId () {
			return this.iReelSetID;
		}

		private void SetCurrentReelSetId (int iSetId) {
			this.iReelSetID = iSetId;
		}

		private HydraReelSet GetAppropriateHydraReelSet()
		{
			return pListReelSets.At(GetAppropriateReelSet());
		}

		/// <summary>
		/// Hides and silences the current set, then shows the next one. If both IDs are the same,
		/// the set ends up active, because the second group of calls wins. Only the outgoing set
		/// can have its payline cycle ended and lines cleared, and only the incoming set is
		/// randomized.
		/// </summary>
		private void RequestToHydraReelSet (int iCurrentReelSet, int iNextReelSet, bool bIsEndPaylineCycle, bool bIsClearWinningLine, bool bIsRandomizeReels) {

			HydraReelSet pCurrentHydraReelSet = GetReelSet(iCurrentReelSet);
			HydraReelSet pNextHydraReelSet = GetReelSet(iNextReelSet);

			pCurrentHydraReelSet.SetIsActive(false);
			pCurrentHydraReelSet.SetIsVisible(false);		
			pCurrentHydraReelSet.SetDoBroadcastLineInfo(false);

			pNextHydraReelSet.SetIsActive(true);
			pNextHydraReelSet.SetIsVisible(true);
			pNextHydraReelSet.SetDoBroadcastLineInfo(true);

			if (bIsEndPaylineCycle) 
			{
				pCurrentHydraReelSet.EndPaylineCycle();
			}


			if (bIsClearWinningLine) 
			{
				pCurrentHydraReelSet.ClearWinningLines();
			}

			if (bIsRandomizeReels) 
			{
				pNextHydraReelSet.RandomizeReels();
			}
		}

		/// <summary>
		/// Always acts on reel set 0: it queues a fade on five reels times row positions 0 to 4. It
		/// returns delay plus duration, so InitSelectFeature's call with 500 and 1 returns 501 and
		/// the pick screen starts right after the fade.
		/// </summary>
		private float FadeToHydraSymbol (float fadeTo, float fadeFrom, float delay, float fDuration, bool bReelSetActive) {
			
			float fDelayTime = PhantomUtil.PhantomGetTimeMS() + delay;				
			float fTotalTime = delay + fDuration;

			int iCounter = 0;
			int iSubCounter = 0;
			HydraSymbol pSymbol = null;
			int reelLength = 4;
			
			for (iCounter = 0; iCounter < 5; iCounter++) {
				
				for (iSubCounter = 0; iSubCounter <= reelLength; iSubCounter++) {
					
					pSymbol = this.pListReelSets.At(0).GetHydraSymbolImage(iCounter, iSubCounter);
					pSymbol.pSprite_Controller.QueueFade(fDelayTime, fadeTo, fadeFrom, fDuration);
				}
			}

			// Also switches set 0 active or inactive at once, without waiting for the fade.
			this.pListReelSets.At(0).SetIsActive(bReelSetActive);

			return fTotalTime;

		}
		
		private bool bIsWildAvaliableOnReelSet() {
			return this.bIsWildAppear;
		}

		public bool ShouldWeTriggerPickem() {
			return this.bTriggerPickem;
		}
		
		/// <summary>
		/// Both info sprites fade from their current level to fadeTo over fadeDuration, starting
		/// now.
		/// </summary>
		private void FadeToFuBabyInfoTextSymbol (float fadeTo, float fadeDuration) {
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			pSprite_Fu_Grand_Babies.QueueFadeFromCurrent(fTime, fadeTo, fadeDuration);
			pSprite_Fu_Major_Babies.QueueFadeFromCurrent(fTime, fadeTo, fadeDuration);
		}
		
		/// <summary>
		/// A card number of -1 asks the math model for the random card's award.
		/// </summary>
		private int GetNumberOfFreeSpinsAwarded (int iPickCardNumber) {
			return (mathModel as DancingDrumsMathModel).GetNumberOfFreeSpins(iPickCardNumber);
		}
		
		private int GetRandonReelSet () {
			// The math model's size is shifted up by one into a reel set ID.
			// ReplaceRandomSelection subtracts the one again to index its four-entry arrays, so
			// the model must return 0 to 3.
			return (mathModel as DancingDrumsMathModel).GetFreeGameReelSize() + 1;
		}	
		
		private int GetNumberOfRetriggerFreeSpins () {
			return (mathModel as DancingDrumsMathModel).GetNumberOfRetriggerFreeSpins(0);
		}

		/// <summary>
		/// Builds the highlight line for the free-spin bonus by scanning reels from the left. Every
		/// wild or scatter on each reel is collected, and the scan stops at the first reel with
		/// neither. For example, with scatters on reels 0 and 1 and none on reel 2, anything on
		/// reels 3 and 4 is ignored.
		/// </summary>
		private void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			PhantomArrayList<HydraSymbol> pList_Symbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol pScatterSymbol = null;
			HydraReelSet pReelSetToQuery = pListReelSets.At(iSetIDToQuery);
			
			int i, j;
			WinningLineInfo pLine = new WinningLineInfo();
			pLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;		

			for (i = 0; i < pReelSetToQuery.GetNumberOfReels(); i++)
			{	
				if (pReelSetToQuery.GetNumberOfSymbolsOnReel(i, 12) > 0 || pReelSetToQuery.GetNumberOfSymbolsOnReel(i, 0) > 0)
				{
					for (j = 1; j <= pReelSetToQuery.GetNumberOfVisibleRowsForReel(i); j++)
					{
						pScatterSymbol = pReelSetToQuery.GetHydraSymbolImage(i, j);
						
						if (pScatterSymbol.GetIndex() == 12 || pScatterSymbol.GetIndex() == 0)
						{
							pLine.AddSymbolOfInterest(i, j);
							pLine.SetWinningHydraSymbol(pScatterSymbol);
							pList_Symbols.Add(pScatterSymbol);
						}
					}
				}
				else 
				{
					break;	
				}
			}
			
			pLine.winningSymbolCount = pList_Symbols.Size();
			pLine.SetSymbolsInPayline(pList_Symbols);		
			pLine.payboxColor = new PhantomColor(0.99215686f, 0.54901963f, 0.0f, 1.0f);

			// The line is always stored on the bonus, but it is added to the reel set only when
			// the bonus shows payline info.
			if (pBonusInfo.bNeedsToShowPaylineInfo)
			{
				pReelSetToQuery.AddWinningLine(pLine);			
			}

			pBonusInfo.line = pLine;
		}
		
		private int GetBatsFlyPerFill ()
		{
			// Quick pot fill (cheat) makes every wild fill the pot; otherwise five are needed per
			// fill.
			return this.bCheatQuickPotFill ? 1 : 5;
		}
		
		/// <summary>
		/// Counts reels, not symbols, that hold at least one wild; two wilds on one reel count
		/// once. With no wild reels the pickem stays off without asking the math model.
		/// </summary>
		private void SetWillWeTriggerPickem ()
		{
			this.bTriggerPickem = false;

			HydraReelSet pHydraReelSetToCheck = GetReelSet(GetAppropriateReelSet());
			int iCounter, iBatCounter = 0;

			for (iCounter = 0; iCounter < pHydraReelSetToCheck.GetNumberOfReels(); iCounter++)
			{
				if (pHydraReelSetToCheck.GetNumberOfSymbolsOnReel(iCounter, 0) > 0)
				{
					iBatCounter++;
				}
			}

			if(iBatCounter > 0)
			{
				this.bTriggerPickem = (mathModel as DancingDrumsMathModel).ShouldTriggerFeature (this.bCheatPickemConditionsBeenMet, iBatCounter);
			}
		}
		
		/// <summary>
		/// Counts leading reels with a wild or scatter, stopping at the first reel with neither.
		/// The base game needs 3 and free spins need 2, so reels 0 and 1 alone retrigger during
		/// free spins but do not trigger in the base game.
		/// </summary>
		private void SetWillWeTriggerFreeSpins ()
		{
			int iScatterCounter = 0;
			int iIndex1;
			int iIndex2	= IsDoingFreeSpins ? 2 : 3;
			HydraReelSet pHydraReelSetToCheck = GetReelSet(GetAppropriateReelSet());
			
			for (iIndex1 = 0; iIndex1 < 5; iIndex1++)
			{
				if (pHydraReelSetToCheck.GetNumberOfSymbolsOnReel(iIndex1, 0) > 0 || pHydraReelSetToCheck.GetNumberOfSymbolsOnReel(iIndex1, 12) > 0)
				{
					iScatterCounter++;
				}
				else 
				{
					break;
				}
			}
			
			this.bWillWeTrigerFreespins = iScatterCounter >= iIndex2 ? true : false;
		}
		
		private int[] GetProgreesiveJackpotValues ()
		{
			return (mathModel as DancingDrumsMathModel).GetJackpotValues();
		}
#endregion

#region AUDIO
		/// <summary>
		/// A gong plays only while every reel so far holds a wild or scatter, because the counter
		/// then equals the reel number plus one. For example, scatters on reels 0 to 2 play gong
		/// sample 2 on reel 2; if reel 3 is empty the flag drops and it plays the plain stop. A
		/// scatter takes the gong ahead of a wild, and outside the run a wild adds the bat sound to
		/// the plain stop.
		/// </summary>
		private void PlayReelLandingSound (int currentReelID)
		{
			HydraReelSet rAppropriateReelSet = GetAppropriateHydraReelSet();
			bool bScatterOnCurrentReelID = rAppropriateReelSet.GetNumberOfSymbolsOnReel (currentReelID, 12) > 0;

			bool bWildOnCurrentReelID = rAppropriateReelSet.GetNumberOfSymbolsOnReel (currentReelID, 0) > 0;

			// Once any reel lacks both symbols the flag stays false for the rest of the spin,
			// until ResetSpinBasedVariables.
			if (!bScatterOnCurrentReelID && !bWildOnCurrentReelID) this.shouldAddBonusLanded = false;

			if (this.shouldAddBonusLanded) this.numberOfConsecutiveBonusLanded = this.numberOfConsecutiveBonusLanded + 1;

			if (this.numberOfConsecutiveBonusLanded == currentReelID + 1) 
			{
				if(bScatterOnCurrentReelID)
				{
					pAssetMap.pSamples_GongTrigs[currentReelID].Play();
				}
				else if(bWildOnCurrentReelID)
				{
					pAssetMap.pSamples_BatFlyingGong[currentReelID].Play();
				}
			} 
			else 
			{
				pAssetMap.pSample_ReelStop.Play();
				if(bWildOnCurrentReelID)
				{
					pAssetMap.pSample_BatFlying[currentReelID].Play();
				}
			}
		}
#endregion

#region ANIMATION

		/// <summary>
		/// Each reel has one scatter sprite, so a later call for the same reel moves it to the
		/// newer row. Clearing its queue first drops any pending fade-out from ClearBonusAnimation.
		/// </summary>
		private void PlayBonusTriggeredAnimation ( int iReelID, int iRowID )
		{
			pSprite_ScatterLoop[iReelID].ClearActionsQueue();
			pSprite_ScatterLoop[iReelID].SetFadeLevel ( 1.0f );
			pSprite_ScatterLoop[iReelID].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSet(), iReelID, iRowID));
			pSprite_ScatterLoop[iReelID].StartAnimation();
		}

		/// <summary>
		/// For each visible row of the landed reel holding a wild, it shows the reel's landing
		/// sprite and sends a bat toward the pot. Each wild adds 300 to the start time, so two
		/// wilds on one reel start 300 and 600 after landing.
		/// </summary>
		private void PlaySymbolsLandingAnimation(int iSetID, int iReelID, HydraReelSet pSet)
		{
			
			int iCounter;
			float fTime =  PhantomUtil.PhantomGetTimeMS();
			
			for (iCounter = 1; iCounter <= pSet.GetNumberOfVisibleRowsForReel(iReelID); iCounter++)
			{
				if (GetSymbolImageIndex(iSetID, iReelID , iCounter) == 0) //Index 0 is Wild Symbol
				{
					if ( bIsWildAppear == false ) 
					{
						bIsWildAppear = true;
					}
					fTime += 300.0f;
					PhantomPoint pTargetPoint = GetSymbolMidPosition(GetAppropriateReelSet(), iReelID, iCounter);
					pSprite_WildLanding[iReelID].QueueFade(fTime, 0.0f, 1.0f, 0.0f);
					pSprite_WildLanding[iReelID].SetMidPosition(pTargetPoint);
					pSprite_WildLanding[iReelID].QueueStartAnimation(fTime);
					
					//TRIGGER BAT FLY
					this.pCustomBatBowl.StartBatFlyingAnimation(iReelID, fTime, pTargetPoint, 1000.0f, GetAppropriateReelSet());
				}
			}

		}

		/// <summary>
		/// Fades the reel's loop sprite in and starts it at the wild's position; one sprite per
		/// reel, as with the scatter loop.
		/// </summary>
		private void PlayWildSymbolsLoopAnim(int iReelID, int iRowID)
		{

			float fTime =  PhantomUtil.PhantomGetTimeMS();

			pSprite_WildLoop[iReelID].QueueFadeFromCurrent(fTime, 1.0f, 1.0f);
			pSprite_WildLoop[iReelID].SetMidPosition(this.GetSymbolMidPosition(GetAppropriateReelSet(), iReelID, iRowID));
			pSprite_WildLoop[iReelID].QueueStartAnimation(fTime);

		}


#endregion

#region BONUS HANDLER
		//=============================
		//ALL FREESPIN BONUS RELATED
		private void RearrangeFreeSpinArt ()
		{
			// Runs from the transition timer while the screen is covered. The info sprites fade in
			// for layout 0 and out for a free-spin layout. Payline count, frame, pot and meters
			// are then rebuilt for the current reel set ID.
			int index = GetCurrentReelSetId() == 0 ? 1 : 0;
			// Here fTime holds a fade level, 1 or 0, not a time.
			float fTime = index == 1.0f ? 1.0f : 0.0f ;
			FadeToFuBabyInfoTextSymbol(fTime , 50.0f);

			SetPreAssetVariables ( GetCurrentReelSetId () );
			SetFramePosition( GetCurrentReelSetId ());
			this.pCustomBatBowl.SetPotPosition( GetCurrentReelSetId() );
			SetToJackpotMeter( GetCurrentReelSetId () );
		}

		/// <summary>
		/// Turns an absolute time into a delay from now; a time 200 ahead gives 200.
		/// </summary>
		private float GetCurrentTimeMS( float fTime )
		{
			return ( fTime - PhantomUtil.PhantomGetTimeMS() );
		}
		
		/// <summary>
		/// Queues the drummer transition from fTime: 2400 in, then 1500 out. When asked, it
		/// schedules RearrangeFreeSpinArt for 1500 after fTime, while the screen is still covered.
		/// It returns 2400, or 3900 when the fade-out is included.
		/// </summary>
		public float HandleToShowTransitionScreen (float fTime, bool bIsRearrangeFreeSpinArt, bool bIsAddFadeOutDuration = true)
		{
			float fTransitionInDuration = 2400.0f;
			float fTransitionOutDuration = 1500.0f;
			
			float fTakeEffectTimeMS = GetCurrentTimeMS(fTime) + fTransitionOutDuration;

			if (bIsRearrangeFreeSpinArt) {
				HydraTime.StartTimer(fTakeEffectTimeMS, false, -1, RearrangeFreeSpinArt);
			}
			PhantomPoint pReference1 = new PhantomPoint(0.5f, 0.0f);
			PhantomPoint pReference2 = new PhantomPoint(0.5f, 1.25f);

			float fSpriteFadeFrom, fSpriteFadeTo;

			//FADE CLIP RECT TRANSITION
			fSpriteFadeFrom = pReference1.y;
			fSpriteFadeTo = pReference2.y;
			// The clip height and the star's y position both go from 0 to 1.25 over the same 2400,
			// so the star leads the edge of the revealed drummer art.
			pSprite_ClipRectTransition.QueueFade(fTime, fSpriteFadeFrom, fSpriteFadeTo, fTransitionInDuration);

			//ANIMATION FOR TASK STAR TRANSITION
			pSprite_TrasitionStar.QueueFade(fTime, 0.0f, 1.0f, 1.0f);
			pSprite_TrasitionStar.QueueMove(fTime, pReference1, pReference2, fTransitionInDuration);

			//ANIMATION FOR TASK DRUMMER TRANSITION
			pSprite_Trasition.QueueFade(fTime, 0.0f, 1.0f, 1.0f);
			pSprite_Trasition.QueueStartAnimation(fTime);

			pSprite_Trasition.QueuePlaySound(fTime, pAssetMap.pSample_DD_SparkleTransition);
			fTime += fTransitionInDuration;

			pSprite_Trasition.QueueFade(fTime, 1.0f, 0.0f, fTransitionOutDuration);
			pSprite_TrasitionStar.QueueFade(fTime, 1.0f, 0.0f, fTransitionOutDuration);

			fTime += fTransitionOutDuration;
			// Once the fade-out ends, the clip height drops back to 0 over 1.
			pSprite_ClipRectTransition.QueueFade(fTime, 1.0f, 0.0f, 1.0f);

			if (bIsAddFadeOutDuration == true)
			{
				fTransitionInDuration += fTransitionOutDuration;
			}

			return fTransitionInDuration;
		}

		/// <summary>
		/// Both trigger flags are computed here before anything is queued. The queue then gets the
		/// wild delay (ID 0) if a wild landed, and the trigger animation (ID 5) if free spins are
		/// won. In the base game the select screen (ID 1) and free-spin bonus (ID 2) follow.
		/// bTestFreeSpins suppresses the free-spin part.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			SetWillWeTriggerPickem();
			SetWillWeTriggerFreeSpins();

			if (bIsWildAvaliableOnReelSet())
			{
				AddWildLandDelayToQueue(theQueue);
			}

			if (HaveFreeSpinsConditionsBeenMet() && !bTestFreeSpins)
			{
				AddFSTriggeredToQueue(theQueue);

				if (!IsDoingFreeSpins)
				{
					AddSelectFeatureBonusToQueue(theQueue);
				}
			}
		}
		
		/// <summary>
		/// After pays, the pickem (ID 3) comes first, then the exit transition (ID 4) once free
		/// spins reach zero.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			if (ShouldWeTriggerPickem())
			{
				AddPickemBonusToQueue(theQueue);
			}

			if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
			{
				AddTransitionBonusToQueue(theQueue);
			}
		}

		/// <summary>
		/// A short non-visual bonus (ID 0) that only waits so wild landings can finish before pays.
		/// </summary>
		private void AddWildLandDelayToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonus = new BonusInformation();
			
			pBonus.bHideHUDItems = false;
			pBonus.bNeedsToShowPaylineInfo = false;
			pBonus.bNeedToShowTriggeredText = false;
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.iUniqueID = 0;
			pBonus.fTimeToShowTriggered = 0;
			pBonus.fTimeToTransitionOutOf = 0;
			pBonus.m_bUsePayoutTaskQueue = false;			
			pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(pBonus, theQueue); 
		}
		
		private void AddFSTriggeredToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonus = new BonusInformation();
			
			pBonus.bHideHUDItems = false;
			pBonus.bNeedsToShowPaylineInfo = false;
			pBonus.bNeedToShowTriggeredText = false;
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.iUniqueID = 5; //FS Trigger ani
			pBonus.fTimeToShowTriggered = 0;
			pBonus.fTimeToTransitionOutOf = 0;
			pBonus.m_bUsePayoutTaskQueue = false;
			pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS; 
			
			AddBonusToQueue(pBonus, theQueue);
		}

		private void AddSelectFeatureBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			//PLAY SELECT FEATURE ANIMATION BONUS
			BonusInformation pBonus = new BonusInformation();
			
			pBonus.bNeedToShowTriggeredText = true;
			pBonus.bNeedToShowFreeSpinsRemainText = false;
			pBonus.bNeedsToShowPaylineInfo = false;
			pBonus.iUniqueID = 1;
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.fTimeToShowTriggered = 0;
			pBonus.fTimeToTransitionOutOf = 0;
			
			AddBonusToQueue(pBonus, theQueue);
			
			//FREESPIN PAYLINE CYCLE
			//ADD FREESPIN PAYLINES TO THE REELSET
			
			AddFreeSpinBonusToQueue ( theQueue );
		}
		
		/// <summary>
		/// The FREE_SPINS task (ID 2) carries the collected wild and scatter line, shown as payline
		/// info, and a 1000 transition-out time.
		/// </summary>
		private void AddFreeSpinBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonus = new BonusInformation();
			
			pBonus.bHideHUDItems = false;
			pBonus.bNeedsToShowPaylineInfo = true;
			pBonus.bNeedToShowTriggeredText = true;
			pBonus.eTaskType = BonusRoundTasks.FREE_SPINS;
			pBonus.iUniqueID = 2; 
			pBonus.m_bUsePayoutTaskQueue = true;
			pBonus.fTimeToShowTriggered = 0;
			pBonus.fTimeToTransitionOutOf = 1000;
			pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			SetWinningLinesForBonus ( pBonus, this.GetAppropriateReelSet());
			AddBonusToQueue(pBonus, theQueue);
		}
		
		private void AddPickemBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonus = new BonusInformation();
			
			pBonus.bHideHUDItems = true;
			pBonus.bNeedsToShowPaylineInfo = false;
			pBonus.bNeedToShowTriggeredText = true;
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.iUniqueID = 3;
			pBonus.fTimeToShowTriggered = 0;
			pBonus.fTimeToTransitionOutOf = 0;
			pBonus.m_bUsePayoutTaskQueue = false;
			pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS; 

			// The pickem prize is reported as a bonus-only payout event.
			pBonus.bAddBonusOnlyPayoutEvent = true;

			AddBonusToQueue(pBonus, theQueue);
		}
		
		private void AddTransitionBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			//PLAY TASK TRASITION BONUS
			BonusInformation pBonus = new BonusInformation();
			
			pBonus.bNeedToShowTriggeredText = true;
			pBonus.bNeedToShowFreeSpinsRemainText = false;
			pBonus.bNeedsToShowPaylineInfo = false;
			pBonus.iUniqueID = 4; // FS Tras Out
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.fTimeToShowTriggered = 0;
			pBonus.fTimeToTransitionOutOf = 0;
			pBonus.m_bUsePayoutTaskQueue = false;
			
			AddBonusToQueue(pBonus, theQueue);
		}
		
		/// <summary>
		/// Only the pickem (ID 3) needs set-up at trigger time. The pot burst is queued after 400
		/// plus the bowl's idle-close duration, and the pickem timer ends 3200 after that, so
		/// UpdateBabyPickem holds the helper until then.
		/// </summary>
		public override void InitBonusTriggered()
		{	
			float fTime =  PhantomUtil.PhantomGetTimeMS();

			int iBonusID = GetCurrentBonusID();
			
			switch (iBonusID)
			{
				//Bonus Pickem
				case 3:
					float fCoinAccumDuration = 3200.0f;

					fPotBurstOffset = 400.0f;

					StopWildAnimation();
					pListReelSets[GetAppropriateReelSet()].EndPaylineCycle();
					
					fTime += this.fPotBurstOffset + pAssetMap.pAeComp_Bowl_IdleClose.GetAnimationDuration (-1, -1, -1f );					
					
					pCustomBatBowl.StartPotBurstAnimation(fTime);			
					pSprite_BabyPickemDummyTimer.QueueDummyAction(fTime + fCoinAccumDuration, 0.0f);
					
					break;
			}


		}
		
		/// <summary>
		/// IDs 0, 1, 3, 4 and 5 have set-up here; any other ID, such as 2, gets none from this
		/// class.
		/// </summary>
		public override void InitBonus()
		{
			switch (GetCurrentBonusID())
			{
				case 0:
					InitWildDelay();
					break;
				
				//FS Trigger Ani
				case 5:
					InitFressSpinTrigger();
					break;
				
				//Bonus Pickem
				case 3:
					InitBabyPickem();
					break;
					
				//Bonus Select Feature
				case 1:
					InitSelectFeature();
					break;
				
				//Bonus Trasition Out Of Free Spins
				case 4:
					InitFSTransOut();
					break;
			}
		}
		
		public override void UpdateBonus()
		{
			// Game layers are updated on every bonus frame before the per-ID update.
			base.UpdateBonus();

			UpdateGameLayers();

			switch (GetCurrentBonusID())
			{
				case 0:
					UpdateWildDelay();
					break;
				
				//FS Trigger Ani
				case 5:
					UpdateFressSpinTrigger();
					break;
				
				//Bonus Pickem
				case 3:
					UpdateBabyPickem();
					break;
					
				//Bonus Select Feature
				case 1:
					UpdateSelectFeature();
					break;
				
				//Bonus Trasition Out Of Free Spins
				case 4:
					UpdateFSTransOut();
					break;
			}
		}
		
		/// <summary>
		/// Starts a 500 wait for the wild-delay bonus.
		/// </summary>
		private void InitWildDelay()
		{
			float fTime =  PhantomUtil.PhantomGetTimeMS();
			float fImpactTime = 500.0f;
			
			pSprite_DummyTimer.QueueDummyAction(fTime + fImpactTime, 1.0f );
		}
		
		private void UpdateWildDelay()
		{
			if (pSprite_DummyTimer.ActionsComplete() == true) 
			{
				// Every bonus in this class ends by calling CheckPayoutStatus once its timer or
				// state allows.
				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Uses the same left-to-right reel walk as SetWinningLinesForBonus to start wild and
		/// scatter loops. It then plays the trigger sound now and a drum 700 later. During free
		/// spins it shows the extra-spins animation 300 in, centred on the current set. The wait
		/// lasts as long as the longer of the wild and scatter loops.
		/// </summary>
		private void InitFressSpinTrigger()
		{
			int i;
			int j;
			float fTime =  PhantomUtil.PhantomGetTimeMS();
			float fAnimationDuration = Mathf.Max(pAssetMap.pAeComp_WildLoop.GetAnimationDuration (-1, -1, -1f) , pAssetMap.pAeComp_ScatterLoop.GetAnimationDuration (-1, -1, -1f));

			HydraReelSet pReelSetToQuery = GetAppropriateHydraReelSet();
			for (i = 0; i < pReelSetToQuery.GetNumberOfReels(); i++)
			{	
				if (pReelSetToQuery.GetNumberOfSymbolsOnReel(i, 12) > 0 || pReelSetToQuery.GetNumberOfSymbolsOnReel(i, 0) > 0)
				{
					for (j = 1; j < pReelSetToQuery.GetNumberOfVisibleRowsForReel(i) + 1; j++)
					{
						HydraSymbol pSymbol = pReelSetToQuery.GetHydraSymbolImage(i, j);
						
						if (pSymbol.GetIndex() == 0)
						{
							PlayWildSymbolsLoopAnim(pSymbol.SymbolPosition.reel, pSymbol.SymbolPosition.row);
						}

						if (pSymbol.GetIndex() == 12)
						{
							PlayBonusTriggeredAnimation(pSymbol.SymbolPosition.reel, pSymbol.SymbolPosition.row);
						}
					}
				}
				else 
				{
					break;	
				}
			}

			pSprite_Sounds.QueuePlaySound(fTime, this.pAssetMap.pSample_FeatureTrigger);
			pSprite_Sounds.QueuePlaySound(fTime + 700.0f, this.pAssetMap.pSample_fx_drum_w800);



			if (IsDoingFreeSpins)
			{
				pSprite_ExtraFreeSpin.SetMidPosition( GetCenterPointForReel( GetCurrentReelSetId() ) );
				pSprite_ExtraFreeSpin.QueueFade(fTime + 300.0f, 0.0f, 1.0f, 1.0f);
				pSprite_ExtraFreeSpin.QueueStartAnimation(fTime+300.0f);
			}
			
			pSprite_DummyTimer.QueueDummyAction(fTime + fAnimationDuration, 1.0f );
		}
		
		private void UpdateFressSpinTrigger()
		{
			if (pSprite_DummyTimer.ActionsComplete() == true) 
			{
				if (IsDoingFreeSpins)
				{
					// Retrigger spins are added only after the trigger animation's wait, and only
					// during free spins.
					AdjustNumberOfFreeSpins (GetNumberOfRetriggerFreeSpins (), true );
				}

				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Clears the overlays and fades set 0's symbols out, adding the 501 returned by the fade.
		/// The select text and card then fade in over 700, and the free-game music starts.
		/// </summary>
		private void InitSelectFeature()
		{
			float fTime =  PhantomUtil.PhantomGetTimeMS();
			float fStaySelectFeatureOnScreenDuration = 700.0f;
			
			StopWildAnimation();
			ClearBonusAnimation();

			fTime += FadeToHydraSymbol ( _FLOAT_ONE, _FLOAT_ZERO, 500.0f, 1.00f, false ) ;
			pSprite_SelectFeatureText.QueueFade(fTime, 0.0f, 1.0f, fStaySelectFeatureOnScreenDuration);
			pSprite_SelectFeatureText.QueueStartAnimation(fTime);
			
			pSprite_PickCard.QueueFade(fTime, 0.0f, 1.0f, fStaySelectFeatureOnScreenDuration);
			pSprite_PickCard.QueueStartAnimation(fTime);

			(pSlotCelebrationManager as DancingDrumsCelebrations).StartFreeGameMusic(500.0f);
		}
		
		/// <summary>
		/// The pick sets both the layout ID and the free-spin set to the same value.
		/// </summary>
		private void SetFSProperties(int iClickID)
		{
			SetCurrentReelSetId(iClickID);
			SetUserPickCard(iClickID);
		}
		
		/// <summary>
		/// Draws without replacement from iMinValue to iMaxValue - 1. Called with minimum 0, it
		/// returns each index once in random order; for example (0, 4) may give 2, 0, 3, 1.
		/// </summary>
		private List<int> GenerateUniqueRandomNumbers(int iMinValue, int iMaxValue)
		{
			List<int> iReturnList 		= new List<int>();
			List<int> iGeneratedList 	= new List<int>();

			for(int iRandomIndex = iMinValue; iRandomIndex < iMaxValue; iRandomIndex++)
			{
				iGeneratedList.Add(iRandomIndex);
			}

			for(int iSelectionIndex = 0; iSelectionIndex < iMaxValue; iSelectionIndex++)
			{
				int iRandomizedNumber = UnityEngine.Random.Range(0 , iGeneratedList.Count);

				iReturnList.Add(iGeneratedList[iRandomizedNumber]);
				iGeneratedList.RemoveAt(iRandomizedNumber);
			}

			return iReturnList;
		}
		
		/// <summary>
		/// Handles one pick. iClickID is 1 to 5, where 5 is the random card, and the free-spin flag
		/// is cleared here. A random pick adds its card animation and 1250 before the transition,
		/// which then rearranges the art. The dummy timer ends 300 before the transition finishes.
		/// For example, a direct pick at time t ends the timer at t + 2100.
		/// </summary>
		private void HandlePickCardClick(int iClickID, float fTime, bool bRandomSelection , int iFreeGamesReelSetID)
		{		
			int i;			
			float fFadeOut = 300.0f;
			int iArrayIndex = iClickID - 1;
			this.bWillWeTrigerFreespins = false;
			float fFreeGameDelay = 1250.0f;

			pSprite_PickCard.QueueStopAnimation(fTime);
			pSprite_SelectFeatureText.QueueStopAnimation(fTime);

			if (bRandomSelection == false) 
			{
					PhantomPoint pPoint = pRect_PickCard [iArrayIndex].Center ();

					pSprite_PickCardShine.SetMidPosition (pPoint);
					pSprite_PickCardShine.SetFadeLevel (1f);
					pSprite_PickCardShine.StartAnimation ();

					pSprite_PickCardGlow.SetMidPosition (pPoint);
					pSprite_PickCardGlow.SetFadeLevel (1f);
					pSprite_PickCardGlow.StartAnimation ();
			}

			pSprite_Sounds.QueuePlaySound(fTime, this.pAssetMap.pSample_fx_feature_select);

			if (bRandomSelection)
			{ 
				// Needs at least four randomize samples, since four different ones are played
				// below.
				List<int> iUniqueSoundIndices = GenerateUniqueRandomNumbers(0, pAssetMap.pSamples_SODRandomise.Length);
				float iTestDelayTime = 6000.000f;


				// The four sounds land 6500, 7000, 7500 and 8000 after the click.
				for (i = 0; i < 4; i++ ) 
				{
					iTestDelayTime = iTestDelayTime + 500.000f;
					
					pSprite_Sounds.QueuePlaySound(fTime + iTestDelayTime, pAssetMap.pSamples_SODRandomise[iUniqueSoundIndices[i]] );
				} 

				// Reel sets up to 3 play one reel-count sound and set 4 plays the other.
				if (iFreeGamesReelSetID <= 3 ) {
					pSprite_Sounds.QueuePlaySound(fTime + fFreeGameDelay, pAssetMap.pSample_RandomizeNumberOfReels);
				} else {
					pSprite_Sounds.QueuePlaySound(fTime + fFreeGameDelay, pAssetMap.pSample_RandomizeNumberOfReelsSIX);
				}

				fTime += PlayRandomSelection(fTime);
				fTime += fFreeGameDelay;
			} 

			for (i = 0; i < 5; i++)
			{	
				// The chosen card stays clear and the other four are dimmed to 0.2; with the
				// random card, index 4 is the clear one.
				float fEndFade = i == iArrayIndex ? _FLOAT_ZERO : .2f;
				pSprite_PickCardBlackOverlay[i].SetFadeLevel(fEndFade);
			}

			fTime += HandleToShowTransitionScreen(fTime, true, false );
			
			pSprite_PickCard.QueueFade(fTime, 1.0f, 0.0f, 50.0f);
			pSprite_SelectFeatureText.QueueFade(fTime, 1.0f, 0.0f, 50.0f);

			if (bRandomSelection) 
			{
				pSprite_PickRandomCard.QueueFade(fTime, 1.0f, 0.0f, 50.0f);
			}

			fTime = fTime - fFadeOut;

			pSprite_DummyTimer.QueueDummyAction(fTime , 1.0f);
		}

		/// <summary>
		/// Maps award sizes 3, 5, 10 and 15 to number textures 0 to 3; any other count shows
		/// texture 0.
		/// </summary>
		private int GetFreeSpinSpriteIndex(int iFreeSpin)
		{
			int iReturnIndex = 0;
			
			switch (iFreeSpin) {
				case 3:
					iReturnIndex = 0;
					break;
				case 5:
					iReturnIndex = 1;
					break;
				case 10:
					iReturnIndex = 2;
				break;
				case 15:
					iReturnIndex = 3;
					break;
			}
			
			return iReturnIndex;
		}
		
		/// <summary>
		/// Takes a reel set ID 1 to 4 and puts its ways texture into layer 9, its reel-set texture
		/// into layer 16, and the spin count texture into layer 26 of the random card.
		/// </summary>
		private void ReplaceRandomSelection(int iReelSet, int iFreeSpin)
		{
			iReelSet = iReelSet - 1;
			pSprite_PickRandomCard.GetAEComp().ReplaceLayerWithPhantomSprite(9, pSprite_PickRandomWays[iReelSet], false);
			pSprite_PickRandomCard.GetAEComp().ReplaceLayerWithPhantomSprite(16, pSprite_PickRandomReelSet[iReelSet], false);
			pSprite_PickRandomCard.GetAEComp().ReplaceLayerWithPhantomSprite(26, pSprite_PickRandomNumber[GetFreeSpinSpriteIndex(iFreeSpin)], false);
		}
		
		/// <summary>
		/// Shows and starts the random card at fTime and returns the full animation length, so the
		/// caller can wait for it.
		/// </summary>
		private float PlayRandomSelection(float fTime)
		{
			float fDuration = pAssetMap.pAeComp_SelectRandomCard.GetAnimationDuration (-1, -1, -1f);
			pSprite_PickRandomCard.SetFadeLevel(1.0f);
			pSprite_PickRandomCard.QueueStartAnimation(fTime);

			return fDuration;
		}
		
		/// <summary>
		/// On mouse-up, or every frame with insta spins, it finds the clicked card; with insta
		/// spins the first card matches and a random card 1 to 5 is used instead. The last card
		/// picks its reel set and spin count at random; cards 1 to 4 give their own set and the
		/// award for index i - 1. The screen finishes only after HandlePickCardClick clears the
		/// free-spin flag and the dummy timer runs out.
		/// </summary>
		private void UpdateSelectFeature()
		{
			if (PhantomUtil.IsMouseButtonUp() || this.bInstaSpinsEnabled)
			{
				float fTime =  PhantomUtil.PhantomGetTimeMS();
				PhantomPoint pCurrentMouseCoord = PhantomUtil.GetCurrentMouseCoord();
				bool bRandomSelection = false;
				int pRandomFreeSpinID = 0;

				for (int i = 1; i <= pRect_PickCard.Length; i++)
				{

					if (pRect_PickCard[i-1].Contains(pCurrentMouseCoord) || this.bInstaSpinsEnabled)
					{
						if (!bIsCardPicked)
						{
							if (this.bInstaSpinsEnabled)
							{
								// Unity's integer Random.Range excludes the maximum, so this gives
								// 1 to 5. Reusing i is harmless here because the loop breaks right
								// after the pick.
								i = UnityEngine.Random.Range(1, 6);

								if (i == 5)
								{
									bRandomSelection = true;
									iNumberOfFreeSpin = GetNumberOfFreeSpinsAwarded( -1 );

									pRandomFreeSpinID = GetRandonReelSet();

									SetFSProperties(pRandomFreeSpinID);

									ReplaceRandomSelection(pRandomFreeSpinID, iNumberOfFreeSpin);
								}
								else
								{
									bRandomSelection = false;
									iNumberOfFreeSpin = GetNumberOfFreeSpinsAwarded( i - 1 );
									SetFSProperties(i);
								}
							}
							else 
							{
								if ( i == pRect_PickCard.Length )
								{
									bRandomSelection = true;
									iNumberOfFreeSpin = GetNumberOfFreeSpinsAwarded( -1 );

									pRandomFreeSpinID = GetRandonReelSet();

									SetFSProperties(pRandomFreeSpinID);

									ReplaceRandomSelection(pRandomFreeSpinID, iNumberOfFreeSpin);
								}
								else 
								{
									bRandomSelection = false;
									iNumberOfFreeSpin = GetNumberOfFreeSpinsAwarded( i - 1 );

									SetFSProperties(i);
								}
							}

							HandlePickCardClick(i, fTime, bRandomSelection, pRandomFreeSpinID);
							// Later clicks on this screen are ignored until ResetPickCardGame
							// runs.
							bIsCardPicked = true;
							break;
						}
					}
				}
			}

			if (HaveFreeSpinsConditionsBeenMet() == false && pSprite_DummyTimer.ActionsComplete())
			{
				for (int i = 0; i < 5; i++)
				{
					// The card overlays are cleared before returning, so the next select screen
					// starts undimmed.
					pSprite_PickCardBlackOverlay[i].SetFadeLevel(_FLOAT_ZERO);
				}

				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Mutes free-game music during free spins and starts the pickem helper with the pot-burst
		/// offset. The pot closes 700 later, in free spins too. The sub-region rect shifts with
		/// argument 0, which UpdateBabyPickem reverses with 1. Each prize string is a jackpot value
		/// times the bet per line, from slot 0 (Mini) to slot 3 (Grand).
		/// </summary>
		private void InitBabyPickem()
		{
			float fTime =  PhantomUtil.PhantomGetTimeMS();	

			float fBowlCloseDur = 700.0f;
			string prizeStr1 = string.Empty;
			string prizeStr2 = string.Empty;
			string prizeStr3 = string.Empty;
			string prizeStr4 = string.Empty;

			if (IsDoingFreeSpins)
			{
				(pSlotCelebrationManager as DancingDrumsCelebrations).SetToVolumeFreeGameMusic(0);
			}

			pCustomBabyPickem.InitBonus( fPotBurstOffset );
			
			this.pCustomBatBowl.PlayPotCloseAnimation(fTime + fBowlCloseDur); //Moved here so that  boots close even when trigger on FreeSpins
			
			this.pHydraActionQueue.AddAction(new HydraSlotGameActionShiftSubRegionRect(fTime, 1000.0f, 0));

			int[] pJackpotValue = GetProgreesiveJackpotValues();
			
			prizeStr1 = HydraUtil.GetFormattedNumberStringFromPennies(pJackpotValue[0] * m_iBetPerLine, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
			prizeStr2 = HydraUtil.GetFormattedNumberStringFromPennies(pJackpotValue[1] * m_iBetPerLine, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
			prizeStr3 = HydraUtil.GetFormattedNumberStringFromPennies(pJackpotValue[2] * m_iBetPerLine, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
			prizeStr4 = HydraUtil.GetFormattedNumberStringFromPennies(pJackpotValue[3] * m_iBetPerLine, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
			
			this.pCustomBabyPickem.SetJackpotStrings(prizeStr1, prizeStr2, prizeStr3, prizeStr4);
		}
		
		/// <summary>
		/// Builds a one-symbol line from a wild clone, with the pickem win as its credits and a
		/// "Feature Pays" text. It is added to the current reel set so the base payout logic pays
		/// it.
		/// </summary>
		private void HackyPickemPaysFunction()
		{
			PhantomArrayList<HydraSymbol> pTempList = new PhantomArrayList<HydraSymbol>();
			pTempList.Add(pSymbols_Main[0].Clone(false));
			
			//Hydrabase always pay to the active reelset. Hacked a temp line info to pay the pickem prize.
			//Wild Symbol - On Pickem Prize, there is no game logic on display which symbols were awarded as prize.
			//			   Didn't want to mess with too much stuff, hence hacked it instead.
			WinningLineInfo pLine = new WinningLineInfo();
			
			pLine.creditsWon = m_i64BonusWinAmount;
			pLine.text = "Feature Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
			pLine.winningSymbolCount = 1;
			pLine.payboxColor = new PhantomColor(0.0f, 0.0f, 0.0f, 1.0f);
			pLine.SetSymbolsInPayline(pTempList); 
			pLine.SetWinningHydraSymbol(pSymbols_Main[0].Clone(false));
			
			GetReelSet(GetAppropriateReelSet()).AddWinningLine(pLine);
		}
		
		/// <summary>
		/// The helper updates only after the wait queued in InitBonusTriggered. The bonus ends when
		/// it reaches substate 6 with its end flag set; both are reset so the block runs once. The
		/// prize is the jackpot slot won times the bet per line; for example slot 2 with value 100
		/// at bet 50 pays 5000.
		/// </summary>
		private void UpdateBabyPickem()
		{
			if (pSprite_BabyPickemDummyTimer.ActionsComplete())
			{
				pCustomBabyPickem.UpdateBonus();
			}

			if (pCustomBabyPickem.iBonusSubstate == 6 && pCustomBabyPickem.bShouldEndBonus)
			{
				float fTime = PhantomUtil.PhantomGetTimeMS();
				pCustomBabyPickem.bShouldEndBonus = false;
				pCustomBabyPickem.iBonusSubstate = -1;
				int[] pJackpotValue = GetProgreesiveJackpotValues();
				
				m_i64BonusWinAmount = pJackpotValue[pCustomBabyPickem.iBabyWon] * m_iBetPerLine;	
				
				HackyPickemPaysFunction();
				
				pCustomBabyPickem.iBabyWon = -1;
				
				pHydraActionQueue.AddAction(new HydraSlotGameActionShiftSubRegionRect(fTime, 1000.0f, 1));		
				
				if (IsDoingFreeSpins)
				{ 
					(pSlotCelebrationManager as DancingDrumsCelebrations).SetToVolumeFreeGameMusic(100);
				}

				CheckPayoutStatus();
			}
			
			UpdateGameLayers();
		}

		public void ResetBatBowl ()
		{
			this.pCustomBatBowl.ResetBowl();
		}
		
		/// <summary>
		/// With spins left, the timer is queued for now and the bonus ends on the next check. At
		/// zero it stops paylines, wild loops and music and sets layout ID 0, so the scheduled
		/// rearrange rebuilds the base layout. The timer then ends 500 before the transition does.
		/// </summary>
		private void InitFSTransOut()
		{
			float fTime =  PhantomUtil.PhantomGetTimeMS();
			float fFSModeOut = 500.0f;
			
			if (m_iNumberOfFreeSpins == 0)
			{
				//Stop Sub Payline Cycle
				pListReelSets[GetAppropriateReelSet()].EndPaylineCycle();
				
				//Stop Wild's Animation
				StopWildAnimation();

				(pSlotCelebrationManager as DancingDrumsCelebrations).StopFreeGameMusic(500.0f);

				SetCurrentReelSetId( 0 );
				fTime += HandleToShowTransitionScreen(fTime, true, false );
				fTime = fTime - fFSModeOut; 
			}
			
			pSprite_DummyTimer.QueueDummyAction(fTime, 1.0f);
		}
		
		private void UpdateFSTransOut()
		{
			if (pSprite_DummyTimer.ActionsComplete() == true) 
			{
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// The sound sprite and both dummy timers are updated here every frame, and the bonus steps
		/// wait on their ActionsComplete. The bowl and pickem helpers also run from here.
		/// </summary>
		public override void UpdateGame()
		{
			base.UpdateGame();
			int iIndex;

			for (iIndex = 0 ; iIndex < 5 ; iIndex++)
			{
				pSprite_PickCardBlackOverlay[iIndex].Update();
				
				pSprite_WildLanding[iIndex].Update();
				pSprite_WildLoop[iIndex].Update();
				
				pSprite_ScatterLoop[iIndex].Update();
			}

			pSprite_Sounds.Update();
			pSprite_DummyTimer.Update();
			pSprite_BabyPickemDummyTimer.Update();
			pSprite_ReelFrame.Update();
			
			pSprite_Fu_Grand_Babies.Update();
			pSprite_Fu_Major_Babies.Update();
			
			pSprite_ClipRectTransition.Update();
			pSprite_Trasition.Update();
			pSprite_TrasitionStar.Update();
			
			pSprite_ExtraFreeSpin.Update();
			pSprite_SelectFeatureText.Update();
			pSprite_PickCard.Update();
			pSprite_PickCardGlow.Update();
			pSprite_PickCardShine.Update();
			pSprite_PickRandomCard.Update();
			
			this.pCustomBatBowl.Update();
			this.pCustomBabyPickem.Update();
		}
		
		public override void UpdateGameObjects()
		{
			// Meter sprites are updated in this separate hook rather than in UpdateGame.
			base.UpdateGameObjects();
			int i;
			
			for (i = 0; i < pSprite_Jackpot_Meter.Length; i++)
			{
				pSprite_Jackpot_Meter[i].Update();
			}
		}
		
		//----------------------------------------------------------------------
		
		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			// Bonus rounds also draw the game layers on top of the base bonus rendering.
			RenderGameLayers(); //Dirty rendering
		}
		
		/// <summary>
		/// Drawn back to front: scatter loops from reel 4 down to 0, the pickem, the select screen
		/// with the card overlays over it, and the extra-spins animation on top.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			
			//ONLY FOR FG
			for (int i = 4 ; i >= 0; i-- )
			{
				pSprite_ScatterLoop[i].Draw();
			}
			
			//BABY PICKEM GAME
			this.pCustomBabyPickem.Draw();

			//FG SELECTION SCREEN
			this.pSprite_SelectFeatureText.Draw();
			this.pSprite_PickCardGlow.Draw();
			this.pSprite_PickCard.Draw();
			this.pSprite_PickCardShine.Draw();
			this.pSprite_PickRandomCard.Draw();
			
			for (int i = 0; i < 5; i++)
			{
				pSprite_PickCardBlackOverlay[i].Draw();
			}

			//FG TRANSITION
			this.pSprite_ExtraFreeSpin.Draw();
			
		}
		
		public override void RenderCelebrationsOverlayLayer()
		{
			// The clip rect covers the full width and a height equal to
			// pSprite_ClipRectTransition's fade level, so the drummer art is revealed from the
			// top. The star is drawn after the clip is removed, so it is never clipped.
			DrawUtils.AddClipRect(new PhantomRect( 0.0f, 0.0f, 1.0f, pSprite_ClipRectTransition.GetFadeLevel()));
			pSprite_Trasition.Draw();
			DrawUtils.RemoveLastClipRectAdded(); 
			pSprite_TrasitionStar.Draw();
		}
		
		/// <summary>
		/// Wild loops are drawn first, then landings over them, then the info sprites and reel
		/// frame, the pot close, the meters, and finally the pot burst above everything.
		/// </summary>
		public override void RenderPaylineOverlayLayer()
		{
			base.RenderPaylineOverlayLayer();

			//ONLY FOR BG
			for (int i = 0; i < 5; i++ ) 
			{
				pSprite_WildLoop[i].Draw();
			}

			for (int j = 0; j < 5; j++ ) 
			{
				pSprite_WildLanding [j].Draw ();
			}

			pSprite_Fu_Grand_Babies.Draw();
			pSprite_Fu_Major_Babies.Draw();

			pSprite_ReelFrame.Draw();

			//BOOTS CLOSE ANIMATION
			this.pCustomBatBowl.DrawPotClose();
			
			//JM METER
			this.DrawJackpotMeter();

			//POT BURST
			this.pCustomBatBowl.DrawBG();
			this.pCustomBatBowl.Draw();

		}
		
		private void DrawJackpotMeter()
		{
			// Drawn from Mini to Grand, so Grand sits on top where meters overlap.
			for (int j = pSprite_Jackpot_Meter.Length - 1; j >= 0 ; j-- )
			{
				pSprite_Jackpot_Meter[j].Draw();
			}
		}
		
		/// <summary>
		/// Per-spin reset: the landing-sound run starts over with the flag true, and the wild flag
		/// and all wild and scatter overlays are cleared.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			
			m_nBonusTriggerSoundsPlayed = 0;
			numberOfConsecutiveBonusLanded = 0;
			this.shouldAddBonusLanded = true;

			bIsWildAppear = false;
			StopWildAnimation();
			ClearBonusAnimation();
		}
		
		private void ResetPickCardGame ()
		{
			bIsCardPicked = false;
		}
		
		/// <summary>
		/// The queue is cleared first so a pending fade-in or start cannot bring a loop back; then
		/// each loop stops and drops to fade 0 at once.
		/// </summary>
		private void StopWildAnimation()
		{
			int iReelCounter;
			float fTime =  PhantomUtil.PhantomGetTimeMS();
			
			for (iReelCounter = 0; iReelCounter < 5; iReelCounter++)
			{
				pSprite_WildLoop[iReelCounter].ClearActionsQueue();
				pSprite_WildLoop[iReelCounter].QueueStopAnimation(fTime);
				pSprite_WildLoop[iReelCounter].QueueFadeFromCurrent(fTime, 0.0f, 0.0f);			
			}
		}
		
		/// <summary>
		/// Scatter loops are not stopped, only faded to 0 over 1.0 after their queues are cleared.
		/// </summary>
		private void ClearBonusAnimation ()
		{
			int iReelCounter;
			float fTime =  PhantomUtil.PhantomGetTimeMS();
			
			for (iReelCounter = 0; iReelCounter < 5; iReelCounter++)
			{
				pSprite_ScatterLoop[iReelCounter].ClearActionsQueue();
				pSprite_ScatterLoop[iReelCounter].QueueFadeFromCurrent(fTime, 0.0f, 1.0f);
			}
		}

		/// <summary>
		/// Left empty on purpose; the existing note limits it to other games.
		/// </summary>
		public override void HandleBonusInput () {
			//Empty Function - Only For Quickhit Clones.
		}

#endregion

		protected override void HandleDraggingReels ( PhantomPoint mousePos )
		{
			// Dragging the reels clears every wild and scatter overlay, since their positions no
			// longer match the symbols.
			base.HandleDraggingReels ( mousePos );

			StopWildAnimation();
			ClearBonusAnimation();
		}
		
#region CHEAT
		//=========================================================================
		//CHEAT
		
		
		protected override void InitCheatWindow()
		{
			// For every reel set it picks one stop per reel that lands the symbol chosen by
			// GetSymbolInReelSet, then hands that table to the free-spin cheat. Each custom
			// button's index is read right after it is added, because CheatRefreshButtons
			// recolours buttons by those indexes.
			base.InitCheatWindow();
			
			int i = 0;
			HydraReelSet pReelSet;

			int iSize = pListReelSets.Size();


			int [][][] iCloneReels = new int[iSize][][];
			
			for ( i = 0 ; i < iSize ; ++i ) 
			{
				pReelSet = GetReelSet (i);
				
				iCloneReels [i] = new int[pReelSet.GetNumberOfReels ()][];
				
				for (int j = 0; j < iCloneReels [i].Length; j++) 
				{
					iCloneReels [i] [j] = new int[1];
					iCloneReels [i][j][0] = pReelSet.GetReel(j).GetRandomReelStopForDesiredLandingSymbol (this.GetSymbolInReelSet(j, i));
				}
			}
			
			pCheatWindow.ActivateFreeSpinCheat(iCloneReels);
			
			pCheatWindow.AddCustomCheat("Kill FS", CheatKillFreeSpins, true);
			pCheatWindow.AddCustomCheat("Find Wilds", CheatFindWilds, true);
			pCheatWindow.AddCustomCheat("Trigger Pickem on Wilds", CheatTriggerPickem, true);
			this.iCheatPickemButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("Force Prize: ", CheatPickemPrize, true);
			this.iCheatPickemPrizeButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("Quick Pot Fill", CheatQuickPotFill, true);
			this.iCheatQuickPotFillButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("AutoClick", CheatAutoClick, true);
			this.iCheatAutoClickButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
			
			CheatRefreshButtons();
		}
		
		/// <summary>
		/// Returns symbol 12 for every reel, except reels 1 to 3 of set 3, which get symbol 0.
		/// </summary>
		private int GetSymbolInReelSet (int iReelId, int iSetID) 
		{
			int iSymbol = this.GetHighestAnywayPayingSymbolIndex();
			if (iSetID == 3 && iReelId != 0 && iReelId != 4) 
			{
				iSymbol = this.GetFirstSymbolIndex();
			}

			return iSymbol;
		}

		/// <summary>
		/// While the reels spin it sets the remaining free spins to 0; otherwise it sets them to 1.
		/// </summary>
		private void CheatKillFreeSpins(ButtonEvent e)
		{
			if (AreAnyReelsSpinning ())
			{
				SetNumberOfFreeSpins (0);
			}
			else 
			{
				SetNumberOfFreeSpins (1);
			}
		}
		
		/// <summary>
		/// Forces reels 1 to 3 of the current set to land a wild. Reels 0 and 4 keep stop 0 from
		/// the new arrays.
		/// </summary>
		private void CheatFindWilds(ButtonEvent e)
		{
			HydraReelSet pReelSetToCheat = GetReelSet(GetAppropriateReelSet());
			int[][] nReels = new int[pReelSetToCheat.GetNumberOfReels()][];
			
			int i;
			
			for (i = 0; i < nReels.Length; i++)
			{
				nReels[i] = new int[1];
			}
				
			for (i = 1; i < 4; i++)
			{
				nReels[i][0] = pReelSetToCheat.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(0);
				pReelSetToCheat.GetReel(i).SetReelPosition(nReels[i][0]);
			}
			
			GetReelSet(GetAppropriateReelSet()).CheatAllReels(nReels);
			GetReelSet(GetAppropriateReelSet()).SetReelsToCheat();
		}
		
		private void CheatTriggerPickem(ButtonEvent e)
		{
			this.bCheatPickemConditionsBeenMet = !this.bCheatPickemConditionsBeenMet;
			
			CheatRefreshButtons();
		}
		
		private void CheatPickemPrize(ButtonEvent e)
		{
			// Cycles -1, 0, 1, 2, 3, then back to -1; -1 means no forced prize.
			this.iCheatPickemPrize++;
			
			if (iCheatPickemPrize >= 4)
			{
				iCheatPickemPrize = -1;
			}
			
			CheatRefreshButtons();
		}
		
		public int GetCheatPickemPrize()
		{
			return iCheatPickemPrize;
		}
		
		public bool IsAutoClick()
		{
			return this.bCheatAutoClick;
		}
		
		private void CheatQuickPotFill(ButtonEvent e)
		{
			this.bCheatQuickPotFill = !this.bCheatQuickPotFill;
			
			this.pCustomBatBowl.SetBatsFlyPerFill(GetBatsFlyPerFill());
			
			CheatRefreshButtons();
		}
		
		private void CheatAutoClick(ButtonEvent e)
		{
			this.bCheatAutoClick = !this.bCheatAutoClick;
			
			CheatRefreshButtons();	
		}

		/// <summary>
		/// Recolours each toggle button to match its flag. The prize button shows "None" for -1 or
		/// the matching label from sCheatPickemPrizeTexts.
		/// </summary>
		private void CheatRefreshButtons()
		{
			pCheatWindow.SetCheatTextColor(iCheatPickemButtonIdx, this.bCheatPickemConditionsBeenMet);
			
			pCheatWindow.SetCheatTextColor(iCheatQuickPotFillButtonIdx, this.bCheatQuickPotFill);
			pCheatWindow.SetCheatTextColor(iCheatAutoClickButtonIdx, this.bCheatAutoClick);
			
			if (this.iCheatPickemPrize == -1)
			{
				pCheatWindow.SetCheatText(iCheatPickemPrizeButtonIdx, "ForcePrize: None");
				pCheatWindow.SetCheatTextColor(iCheatPickemPrizeButtonIdx, false);
			}
			else 
			{
				pCheatWindow.SetCheatText(iCheatPickemPrizeButtonIdx, this.sCheatPickemPrizeTexts[this.iCheatPickemPrize]);
				pCheatWindow.SetCheatTextColor(iCheatPickemPrizeButtonIdx, true);
			}
		}
		
		public override void HandleToggleCheating(SlotEvent e)
		{
			base.HandleToggleCheating(e);

			// Copies the global cheating setting into the math model whenever cheating is toggled,
			// if the model already exists.
			if (mathModel != null) {
				(mathModel as DancingDrumsMathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
			}
			
		}
#endregion
	}

}
