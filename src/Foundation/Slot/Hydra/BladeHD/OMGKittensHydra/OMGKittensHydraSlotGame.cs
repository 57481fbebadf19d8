/*
 * Runs a five-reel, forty-line slot in which a second "cat" reel set sits over the main reels.
 * Normal play uses reel sets 0 and 2, free spins use sets 1 and 3, and CalibrateFreeSpins and
 * CalibrateNormalSpins swap between them. Reels stop one after another through
 * HandleReelLandedEvent. Once they settle, ClearOverlaysAndSetSymbolTypes copies the cat symbols
 * onto the main set, and SetSlotToPayout adds a cat scatter win before the base payout runs. Four
 * cats followed by bonus symbol 17 on the fifth reel queue bonus tasks, which InitBonus and
 * UpdateBonus step through using pSprite_DummyTimer and eSubGameState.
 */
using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.OMGKittensHydra
{
	/// <summary>
	/// These IL2CPP options remove the generated null, array-bounds and divide-by-zero checks. In
	/// such builds, a bad index into the fixed-size arrays below does not raise the usual managed
	/// exception, so array sizes and index ranges must be kept in step by hand.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class OMGKittensHydraSlotGame : HydraBladeSlotGameHD
	{
		/// <summary>
		/// Created in InitAssetBundles. Nearly every Init method below reads it, so
		/// InitAssetBundles has to run before them.
		/// </summary>
		private OMGKittensHydraAssetMap assetMap_OMGKittens;

		protected PhantomSprite pSprite_ReelFrame = new PhantomSprite();

		protected PhantomSprite pSprite_WinstackFrame = new PhantomSprite();

		protected PhantomSprite pSprite_LeftLinePanel = new PhantomSprite();

		protected PhantomSprite pSprite_RightLinePanel = new PhantomSprite();

		protected PhantomSprite pSprite_WaysToWinLeft = new PhantomSprite();

		protected PhantomSprite pSprite_WaysToWinRight = new PhantomSprite();

		protected PhantomSprite pSprite_WaysToWinTextLeft = new PhantomSprite();

		protected PhantomSprite pSprite_WaysToWinTextRight = new PhantomSprite();

		protected PhantomSprite pSprite_Logo = new PhantomSprite();

		protected PhantomSprite pSprite_ClickToContinue = new PhantomSprite();

		protected PhantomSprite pSprite_FSAwarded = new PhantomSprite();

		protected PhantomSprite pSprite_FSAwardedText = new PhantomSprite();

		protected PhantomSprite pSprite_BonusFont = new PhantomSprite();

		protected PhantomSprite pSprite_DummyTimer = new PhantomSprite();

		protected PhantomSprite pSprite_TouchToStart = new PhantomSprite();

		protected PhantomSprite pSprite_WhiteSquareFade = new PhantomSprite();

		protected PhantomSprite pSprite_WinStackPopupFlash = new PhantomSprite();

		protected PhantomSprite pSprite_Anticipation = new PhantomSprite();

		/// <summary>
		/// One popup per trigger reel 0–3. Each starts at its off-screen point and slides to
		/// pPoint_FeatureReelPosition in SetupTransInA.
		/// </summary>
		protected PhantomSprite[] pSprite_FeatureReelOverlays = new PhantomSprite[4];

		protected PhantomSprite[] pSprite_FeatureTopOverlays = new PhantomSprite[4];

		/// <summary>
		/// Index 0 shows the multiplier, 1 the free spin count and 2 the whisker credits. This
		/// matches the feature index used by SetupTransInA and the fireball grid.
		/// </summary>
		protected PhantomSprite[] pSprite_FeatureFont = new PhantomSprite[3];

		/// <summary>
		/// Particle frames shared by reel sets 0 and 1. InitPhantomSprites fills as many slots as
		/// pParticles_FramePays holds, so that array must not exceed four.
		/// </summary>
		protected PhantomSprite[] pSprites_PPReelFrames = new PhantomSprite[4];

		/// <summary>
		/// Filled in InitPhantomSprites: index 0 from the Tiger placeholder, 1 from the Bubbles
		/// placeholder and 2 from the Whiskers placeholder.
		/// </summary>
		protected PhantomSprite[] pSprites_PPMovies = new PhantomSprite[3];

		/// <summary>
		/// Indexed [trigger reel 0–3, feature 0–2]. SetupTransInA fires only the entry whose
		/// feature matches the cat on that reel.
		/// </summary>
		protected PhantomSprite[,] pSprite_Fireball = new PhantomSprite[4, 3];

		/// <summary>
		/// Free-spin award taken from the five-entry table in SetupFreeSpinExtraBonuses and handed
		/// to the FREE_SPINS bonus. The running count shown during free spins comes from
		/// m_iNumberOfFreeSpins instead.
		/// </summary>
		protected int iNumberOfFreeSpins = 0;

		/// <summary>
		/// Count of symbol 8 at the trigger. It is the key passed to GetWhiskersScatterPayout for
		/// every whiskers pay during that free-spin round.
		/// </summary>
		protected int iTriggeredNumberOfWhiskers = 0;

		/// <summary>
		/// Multiplies every payout during free spins, through GetMultiplierForPayout. Bonus 5 sets
		/// it back to 1 when the round ends.
		/// </summary>
		protected int iFreeSpinMultiplier = 1;

		/// <summary>
		/// Computed in AddPrePayBonusRoundsToQueue and copied into m_i64BonusWinAmount when bonus 4
		/// starts, so it must be set before that bonus runs.
		/// </summary>
		protected long i64WhiskersBonusCredits = 0L;

		/// <summary>
		/// True when the cat on the fifth reel matches the math model's multiplier cat. Cleared in
		/// ResetSpinBasedVariables at each new spin.
		/// </summary>
		protected bool bAddCatMultiplier = false;

		/// <summary>
		/// Sub-step of the running bonus. 1 waits for a touch after the intro, 3 fades out of the
		/// intro, 5 marks the intro as done, 2 runs the end-of-free-spins transition and 0 follows
		/// it. The starting value 4 is not tested by any branch.
		/// </summary>
		protected int eSubGameState = 4;

		/// <summary>
		/// Set when the trigger counted at least one symbol 8. It gates the whiskers pays and the
		/// meow sounds, and bonus 5 clears it.
		/// </summary>
		protected bool bThereIsWhiskers = false;

		/// <summary>
		/// Indexed by symbol id 0–23. InitSymbolLists fills every slot before InitReelSets hands
		/// the array to each reel set.
		/// </summary>
		protected HydraSymbol[] pSymbols_Main = new HydraSymbol[24];

		/// <summary>
		/// The same object as mathModel, kept with its concrete type so the cat-specific queries
		/// need no cast.
		/// </summary>
		private OMGKittensHydraMathClass OMGKMath;

		protected HydraPhantomButton[] pCheatButtons = new HydraPhantomButton[6];

		protected HydraPhantomButtonPalette pPalette_CheatButtons;

		/// <summary>
		/// One value per cheat button, where 0 means no cheat. SpinActiveReels reads entries 0–4 as
		/// the forced cat stop for each reel.
		/// </summary>
		protected int[] iCheatButtonState = new int[6];

		/// <summary>
		/// -1 means no multiplier chosen yet. ResetSpinBasedVariables sets it to -1, then
		/// SetMultiplierSymbolSprite replaces it with the math model's value for this spin.
		/// </summary>
		protected int iFifthCatMultiplier = -1;

		protected PhantomPoint[] pPoint_FeatureReelPosition = new PhantomPoint[4];

		/// <summary>
		/// Copies of the feature positions pushed one rect height along y. Because the overlays are
		/// clipped to rects 44–47, they start hidden there.
		/// </summary>
		protected PhantomPoint[] pPoint_FeatureReelPositionOffScreen = new PhantomPoint[4];

		public override void Awake()
		{
			base.Awake();
			UsePhantomSpriteMeshRenderablePixelHack = true;
		}

		public override PhantomSample GetIntroMusic()
		{
			return assetMap_OMGKittens.pSample_SlotIntro;
		}

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			// Forty lines, all bet. The bet count is set to the line count so a spin always covers
			// every payline.
			m_iNumberOfPaylines = 40;
			m_iPaylinesBetCount = 40L;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			SetFirstReelSpinDuration(1000f);
		}

		protected override void InitPaylineConfigData()
		{
			base.InitPaylineConfigData();
			// The payline shapes and colours from this asset are read by InitReelSets and
			// GetSlotSymbolPositionsForPayline, so this must run before both.
			pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_40_Lines_Blade"));
		}

		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			// The indexer throws KeyNotFoundException if this bundle is not among the loaded ones.
			assetMap_OMGKittens = new OMGKittensHydraAssetMap(pLoadedBundles["OMGKittensHD.unity3d"], stageWidth, stageHeight);
		}

		public override void InitMathModel()
		{
			base.InitMathModel();
			// The math loader comes from the asset map, so this needs InitAssetBundles first.
			// InitSymbolLists then relies on OMGKMath for symbol pays.
			mathModel = new OMGKittensHydraMathClass();
			mathModel.SetMathLoader(assetMap_OMGKittens.mathLoader_OMGK);
			mathModel.InitMathVars();
			OMGKMath = (mathModel as OMGKittensHydraMathClass);
		}

		protected override void InitSymbolRanks()
		{
			base.InitSymbolRanks();
		}

		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();
		}

		protected override void InitSymbolLists()
		{
			// Rect 54 gives the size of one symbol cell, used for every symbol here and for the
			// bonus animation offsets.
			PhantomRect rect = assetMap_OMGKittens.coordLoader_OMGK.GetRect(54);
			// Loads symbols 0–15. Only 12–15 get pay tables from the math model; the cat pieces
			// 0–11 are paid through the cat scatter logic instead.
			for (int i = 0; i <= 15; i++)
			{
				HydraSymbol hydraSymbol = new HydraSymbol(i, assetMap_OMGKittens.animatingSymbols[i], rect.w, rect.h);
				if (i >= 12 && i <= 15)
				{
					hydraSymbol.SetSymbolPay(OMGKMath.GetHydraSymbolPays(i));
				}
				pSymbols_Main[i] = hydraSymbol;
			}
			for (int j = 21; j <= 23; j++)
			{
				HydraSymbol hydraSymbol2 = new HydraSymbol(j, assetMap_OMGKittens.animatingSymbols[j], rect.w, rect.h);
				pSymbols_Main[j] = hydraSymbol2;
			}
			// Each four-symbol group (0–3 with top piece 21, 4–7 with 22, 8–11 with 23) lists the
			// other four members as its tall pieces, so the reel treats them as one tall cat.
			pSymbols_Main[0].AddTallSymbolPiece(1);
			pSymbols_Main[0].AddTallSymbolPiece(2);
			pSymbols_Main[0].AddTallSymbolPiece(3);
			pSymbols_Main[0].AddTallSymbolPiece(21);
			pSymbols_Main[1].AddTallSymbolPiece(0);
			pSymbols_Main[1].AddTallSymbolPiece(2);
			pSymbols_Main[1].AddTallSymbolPiece(3);
			pSymbols_Main[1].AddTallSymbolPiece(21);
			pSymbols_Main[2].AddTallSymbolPiece(0);
			pSymbols_Main[2].AddTallSymbolPiece(1);
			pSymbols_Main[2].AddTallSymbolPiece(3);
			pSymbols_Main[2].AddTallSymbolPiece(21);
			pSymbols_Main[3].AddTallSymbolPiece(0);
			pSymbols_Main[3].AddTallSymbolPiece(1);
			pSymbols_Main[3].AddTallSymbolPiece(2);
			pSymbols_Main[3].AddTallSymbolPiece(21);
			pSymbols_Main[21].AddTallSymbolPiece(0);
			pSymbols_Main[21].AddTallSymbolPiece(1);
			pSymbols_Main[21].AddTallSymbolPiece(2);
			pSymbols_Main[21].AddTallSymbolPiece(3);
			pSymbols_Main[4].AddTallSymbolPiece(5);
			pSymbols_Main[4].AddTallSymbolPiece(6);
			pSymbols_Main[4].AddTallSymbolPiece(7);
			pSymbols_Main[4].AddTallSymbolPiece(22);
			pSymbols_Main[5].AddTallSymbolPiece(4);
			pSymbols_Main[5].AddTallSymbolPiece(6);
			pSymbols_Main[5].AddTallSymbolPiece(7);
			pSymbols_Main[5].AddTallSymbolPiece(22);
			pSymbols_Main[6].AddTallSymbolPiece(4);
			pSymbols_Main[6].AddTallSymbolPiece(5);
			pSymbols_Main[6].AddTallSymbolPiece(7);
			pSymbols_Main[6].AddTallSymbolPiece(22);
			pSymbols_Main[7].AddTallSymbolPiece(4);
			pSymbols_Main[7].AddTallSymbolPiece(5);
			pSymbols_Main[7].AddTallSymbolPiece(6);
			pSymbols_Main[7].AddTallSymbolPiece(22);
			pSymbols_Main[22].AddTallSymbolPiece(4);
			pSymbols_Main[22].AddTallSymbolPiece(5);
			pSymbols_Main[22].AddTallSymbolPiece(6);
			pSymbols_Main[22].AddTallSymbolPiece(7);
			pSymbols_Main[8].AddTallSymbolPiece(9);
			pSymbols_Main[8].AddTallSymbolPiece(10);
			pSymbols_Main[8].AddTallSymbolPiece(11);
			pSymbols_Main[8].AddTallSymbolPiece(23);
			pSymbols_Main[9].AddTallSymbolPiece(8);
			pSymbols_Main[9].AddTallSymbolPiece(10);
			pSymbols_Main[9].AddTallSymbolPiece(11);
			pSymbols_Main[9].AddTallSymbolPiece(23);
			pSymbols_Main[10].AddTallSymbolPiece(8);
			pSymbols_Main[10].AddTallSymbolPiece(9);
			pSymbols_Main[10].AddTallSymbolPiece(11);
			pSymbols_Main[10].AddTallSymbolPiece(23);
			pSymbols_Main[11].AddTallSymbolPiece(8);
			pSymbols_Main[11].AddTallSymbolPiece(9);
			pSymbols_Main[11].AddTallSymbolPiece(10);
			pSymbols_Main[11].AddTallSymbolPiece(23);
			pSymbols_Main[23].AddTallSymbolPiece(8);
			pSymbols_Main[23].AddTallSymbolPiece(9);
			pSymbols_Main[23].AddTallSymbolPiece(10);
			pSymbols_Main[23].AddTallSymbolPiece(11);
			// Symbol 16 has no animation. ClearOverlaysAndSetSymbolTypes treats 16 on the cat reel
			// set as "no cat here" and leaves the main symbol unchanged.
			HydraSymbol hydraSymbol3 = new HydraSymbol(16, null, rect.w, rect.h);
			pSymbols_Main[16] = hydraSymbol3;
			hydraSymbol3 = new HydraSymbol(17, assetMap_OMGKittens.animatingSymbols[17], rect.w, rect.h);
			// Pieces 17–20 share one bonus animation, offset by 1.5, 0.5, -0.5 and -1.5 cell
			// heights. With a cell height of 0.1 the offsets are 0.15, 0.05, -0.05 and -0.15, so
			// every piece centres the same animation over the four stacked cells.
			hydraSymbol3.SetAECompAsSymbolAnimationWithOffset(assetMap_OMGKittens.pAEComp_BonusSymbol, new PhantomPoint(0f, rect.h * 1.5f));
			pSymbols_Main[17] = hydraSymbol3;
			hydraSymbol3 = new HydraSymbol(18, assetMap_OMGKittens.animatingSymbols[18], rect.w, rect.h);
			hydraSymbol3.SetAECompAsSymbolAnimationWithOffset(assetMap_OMGKittens.pAEComp_BonusSymbol, new PhantomPoint(0f, rect.h * 0.5f));
			pSymbols_Main[18] = hydraSymbol3;
			hydraSymbol3 = new HydraSymbol(19, assetMap_OMGKittens.animatingSymbols[19], rect.w, rect.h);
			hydraSymbol3.SetAECompAsSymbolAnimationWithOffset(assetMap_OMGKittens.pAEComp_BonusSymbol, new PhantomPoint(0f, (0f - rect.h) * 0.5f));
			pSymbols_Main[19] = hydraSymbol3;
			hydraSymbol3 = new HydraSymbol(20, assetMap_OMGKittens.animatingSymbols[20], rect.w, rect.h);
			hydraSymbol3.SetAECompAsSymbolAnimationWithOffset(assetMap_OMGKittens.pAEComp_BonusSymbol, new PhantomPoint(0f, (0f - rect.h) * 1.5f));
			pSymbols_Main[20] = hydraSymbol3;
			hydraSymbol3 = new HydraSymbol(21, assetMap_OMGKittens.animatingSymbols[21], rect.w, rect.h);
			pSymbols_Main[21] = hydraSymbol3;
			hydraSymbol3 = new HydraSymbol(22, assetMap_OMGKittens.animatingSymbols[22], rect.w, rect.h);
			pSymbols_Main[22] = hydraSymbol3;
			hydraSymbol3 = new HydraSymbol(23, assetMap_OMGKittens.animatingSymbols[23], rect.w, rect.h);
			pSymbols_Main[23] = hydraSymbol3;
			// Symbol 15 is the only scatter. It is counted as a scatter rather than along
			// paylines.
			pSymbols_Main[15].SetIsScatterSymbol(true);
			pSymbols_Main[15].SetScatterCountingBehavior(true);
		}

		protected override void InitReelSets()
		{
			// Reel set i gets the math model's reel strips for set i: 0 base main, 1 free-spin
			// main, 2 base cat, 3 free-spin cat.
			int[][] reelProbsForSet = OMGKMath.GetReelProbsForSet(0);
			int[][] reelProbsForSet2 = OMGKMath.GetReelProbsForSet(2);
			int[][] reelProbsForSet3 = OMGKMath.GetReelProbsForSet(1);
			int[][] reelProbsForSet4 = OMGKMath.GetReelProbsForSet(3);
			InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), reelProbsForSet);
			InitReelSet(1, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), reelProbsForSet3);
			InitReelSet(2, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), reelProbsForSet2);
			InitReelSet(3, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), reelProbsForSet4);
			// The base main set and the base cat set start active. Sets 1 and 3 stay inactive
			// until CalibrateFreeSpins.
			pListReelSets.At(0).SetIsActive(isActive: true);
			pListReelSets.At(0).SetIsVisible(isVisible: true);
			pListReelSets.At(0).SetDoBroadcastLineInfo(doesBroadcast: true);
			pListReelSets.At(2).SetIsActive(isActive: true);
			pListReelSets.At(2).SetIsVisible(isVisible: true);
			pListReelSets.At(2).SetDoBroadcastLineInfo(doesBroadcast: true);
			// Stop 7 is the resting position the cat reels are put back to. HandleCheatInput
			// resets them to it on each press.
			for (int i = 0; i < pListReelSets.At(2).GetNumberOfReels(); i++)
			{
				pListReelSets.At(2).GetHydraSlotReel(i).SetReelPosition(7);
			}
		}

		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			// Every reel set reports landings to HandleReelLandedEvent and asks
			// GetMultiplierForPayout for its multiplier, so the stop cascade and the multipliers
			// work on whichever sets are active.
			OMGKittensHydraReelSet oMGKittensHydraReelSet = new OMGKittensHydraReelSet();
			oMGKittensHydraReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			oMGKittensHydraReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			oMGKittensHydraReelSet.SetReelSetID(reelSetID);
			oMGKittensHydraReelSet.AttachPaylineShapes(paylines);
			oMGKittensHydraReelSet.AttachPaylineColors(paylineColors);
			oMGKittensHydraReelSet.SetBetPerLine(m_iBetPerLine);
			oMGKittensHydraReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			oMGKittensHydraReelSet.SetDashboardMessageRect(pList_HydraBaseCoords[1]);
			// Five reels per set. Clip rects come from GetClipRectForReelOnSet, which gives all
			// four sets the same rects 49–53.
			for (int i = 0; i < 5; i++)
			{
				HydraSlotReel hydraSlotReel = new HydraSlotReel(i, symbols, reelProbs[i], 4, GetClipRectForReelOnSet(reelSetID, i), true);
				hydraSlotReel.SetReelStopSound(pAssetMap_Blade.pSample_ReelStop);
				hydraSlotReel.SetMinimumScalePosition(pList_HydraBladeCoords[1].Center());
				oMGKittensHydraReelSet.Add(hydraSlotReel);
			}
			// New sets start hidden and silent. InitReelSets and the Calibrate methods decide
			// which sets are active.
			oMGKittensHydraReelSet.SetIsActive(isActive: false);
			oMGKittensHydraReelSet.SetIsVisible(isVisible: false);
			oMGKittensHydraReelSet.SetDoBroadcastLineInfo(doesBroadcast: false);
			// The shared winstack is built only while set 0 is created. Set 1's payline renderer
			// receives pWinstack later, so set 0 must be initialised first.
			if (reelSetID == 0)
			{
				pWinstack = new HydraWinstack(assetMap_OMGKittens.pTexture_WinstackMiniReelBG, assetMap_OMGKittens.coordLoader_OMGK.GetRect(3), 0.9f, true);
				PhantomArrayList<PhantomRect> pColumnRects = new PhantomArrayList<PhantomRect>();
				PhantomArrayList<PhantomRect> pWinningSymbolAreaRects = new PhantomArrayList<PhantomRect>();
				for (int j = 0; j < 5; j++)
				{
					// One column per reel spanning four cells, using rects 4, 8, 12, 16 and 20.
					// For j = 2 that is rect 12, with its height multiplied by four.
					PhantomRect pColumnRect = assetMap_OMGKittens.coordLoader_OMGK.GetRect(4 + j * 4);
					pColumnRect.h *= 4f;
					pColumnRects.Add(pColumnRect);
				}
				PhantomRect symbolSize = new PhantomRect(0f, 0f, 0.015625f, 0.018055556f);
				pWinstack.InitGridWithPhantomFont(assetMap_HydraBase.pTexture_whiteBox, symbolSize.Clone(), pColumnRects, 4, assetMap_OMGKittens.pFont_SmallWinstackFont, 1f, assetMap_OMGKittens.coordLoader_OMGK.GetRect(24), 0, 1, 2);
				pWinstack.InitWinningSymbolArea(pWinningSymbolAreaRects, 0.3f, pList_HydraBladeCoords[28], pList_HydraBladeCoords[29]);
				pWinstack.InitPaysAreaForFonts(assetMap_OMGKittens.pFont_LargeWinstackFont, assetMap_OMGKittens.coordLoader_OMGK.GetRect(26), 0.6f, assetMap_OMGKittens.pFont_SmallWinstackFont, assetMap_OMGKittens.coordLoader_OMGK.GetRect(25));
				PhantomRect pBonusGuaranteeRect = assetMap_OMGKittens.coordLoader_OMGK.GetRect(3);
				pBonusGuaranteeRect.y -= 0.004166667f;
				pBonusGuaranteeRect.x += 0.40234375f;
				pWinstack.InitBonusGuaranteeComponents(pAssetMap_Blade.pTexture_BonusGuarantee, pBonusGuaranteeRect, 0.2f);
				pWinstack.SetWinningSymbolsFontSprite(assetMap_OMGKittens.coordLoader_OMGK.GetRect(28), assetMap_OMGKittens.pFont_SymbolFont);
				// One string per symbol id 0–23, handed to the winstack in the loop below.
				string[] sSymbolLetters = new string[24]
				{
					"A", "A", "A", "A", "G", "G", "G", "G", "M", "M",
					"M", "M", "T", "U", "V", "W", "W", "S", "S", "S",
					"S", "A", "G", "M"
				};
				for (int k = 0; k <= 23; k++)
				{
					pWinstack.SetWinstackAnimatingTilemapForSymbol(k, assetMap_OMGKittens.animatingSymbols[k], k);
					pWinstack.SetWinstackStringForSymbol(k, sSymbolLetters[k], k);
				}
			}
			PhantomPoint symbolsDropShadowOffset = new PhantomPoint(0.0048828125f, 0.008680556f);
			// Only the main sets 0 and 1 get a payline renderer. The cat sets 2 and 3 draw no
			// paylines.
			if (reelSetID == 0 || reelSetID == 1)
			{
				OMGKittensHydraSymbolScalingPaylineRenderer oMGKittensHydraSymbolScalingPaylineRenderer = new OMGKittensHydraSymbolScalingPaylineRenderer(GetGlobalReelframeScale, pWinstack, GetWinningSymbolMaxScale(), m_fPaylineCycleRate * 0.4f, pPoint_ReelframeMinCenter, assetMap_OMGKittens.pTexture_Shadow, assetMap_OMGKittens.pTexture_ShadowOutline, assetMap_OMGKittens.pTexture_ShadowOutline, symbolsDropShadowOffset);
				oMGKittensHydraSymbolScalingPaylineRenderer.SetShouldAllClonedSymbolsAnimate(true);
				oMGKittensHydraSymbolScalingPaylineRenderer.SetPaylineCycleRate(GetPaylineCycleInterval());
				// The free-spin renderer also gets the popup flash and three meter centres (rects
				// 33, 34 and 32), the same rects the top overlays use.
				if (reelSetID == 1)
				{
					oMGKittensHydraSymbolScalingPaylineRenderer.InitPopupFlash(assetMap_OMGKittens.pTexture_WinStackPopupFlash);
					PhantomPoint[] pMeterPositions = new PhantomPoint[3];
					pMeterPositions[0] = assetMap_OMGKittens.coordLoader_OMGK.GetRect(33).Center();
					pMeterPositions[1] = assetMap_OMGKittens.coordLoader_OMGK.GetRect(34).Center();
					pMeterPositions[2] = assetMap_OMGKittens.coordLoader_OMGK.GetRect(32).Center();
					oMGKittensHydraSymbolScalingPaylineRenderer.InitMeterPosition(pMeterPositions);
				}
				oMGKittensHydraReelSet.AttachPaylineRenderer(oMGKittensHydraSymbolScalingPaylineRenderer);
			}
			// Sets are appended in call order, so the list index matches reelSetID only because
			// InitReelSets calls 0, 1, 2, 3 in that order.
			oMGKittensHydraReelSet.Init();
			pListReelSets.Add(oMGKittensHydraReelSet);
		}

		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();
			reelPlateDrawable = assetMap_OMGKittens.pTexture_ReelPlateDrawable;
			freeSpinReelPlateDrawable = assetMap_OMGKittens.pTexture_FreeSpinReelPlateDrawable;
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			pSprite_ReelFrame.CreateFromPhantomTexture(assetMap_OMGKittens.pTexture_ReelFrame);
			pSprite_ReelFrame.SetMidPosition(assetMap_OMGKittens.coordLoader_OMGK.GetRect(48).Center());
			pSprite_WinstackFrame.CreateFromPhantomTexture(assetMap_OMGKittens.pTexture_WinstackPanel);
			pSprite_WinstackFrame.SetMidPosition(pList_HydraBladeCoords[2].Center());
			pSprite_LeftLinePanel.CreateFromPhantomTexture(assetMap_OMGKittens.pTexture_LeftLinePanel);
			pSprite_LeftLinePanel.SetMidPosition(pList_HydraBladeCoords[3].Center());
			pSprite_RightLinePanel.CreateFromPhantomTexture(assetMap_OMGKittens.pTexture_RightLinePanel);
			pSprite_RightLinePanel.SetMidPosition(pList_HydraBladeCoords[4].Center());
			pSprite_Logo.CreateFromPhantomTexture(assetMap_OMGKittens.pTexutre_WinstackLogo);
			pSprite_Logo.SetMidPosition(assetMap_OMGKittens.coordLoader_OMGK.GetRect(2).Center());
			// Builds the frame-pay particle sprites centred on the screen and starting invisible.
			// Reel sets 0 and 1 move them into place.
			for (int i = 0; i < assetMap_OMGKittens.pParticles_FramePays.Length; i++)
			{
				pSprites_PPReelFrames[i] = new PhantomSprite();
				pSprites_PPReelFrames[i].CreateFromParticleSystem(assetMap_OMGKittens.pParticles_FramePays[i]);
				pSprites_PPReelFrames[i].SetMidPositionXY(0.5f, 0.5f);
				pSprites_PPReelFrames[i].SetFadeLevel(0f);
			}
			// The three meter fonts start empty and invisible. SetupTransInA fills and fades them
			// in.
			for (int j = 0; j < 3; j++)
			{
				pSprite_FeatureFont[j] = new PhantomSprite();
				pSprite_FeatureFont[j].CreateFromText(string.Empty, assetMap_OMGKittens.pFont_LargeWinstackFont);
				pSprite_FeatureFont[j].SetFadeLevel(0f);
				pSprite_FeatureFont[j].SetScale(0.9f);
			}
			pSprites_PPMovies[0] = new PhantomSprite();
			pSprites_PPMovies[0].CreateFromPhantomTexture(assetMap_OMGKittens.pTexture_TigerPlaceholder);
			pSprites_PPMovies[2] = new PhantomSprite();
			pSprites_PPMovies[2].CreateFromPhantomTexture(assetMap_OMGKittens.pTexture_WhiskersPlaceholder);
			pSprites_PPMovies[1] = new PhantomSprite();
			pSprites_PPMovies[1].CreateFromPhantomTexture(assetMap_OMGKittens.pTexture_BubblesPlaceholder);
			pSprite_FeatureFont[0].SetMidPosition(assetMap_OMGKittens.coordLoader_OMGK.GetRect(29).Center());
			pSprite_FeatureFont[2].SetMidPosition(assetMap_OMGKittens.coordLoader_OMGK.GetRect(30).Center());
			pSprite_FeatureFont[1].SetMidPosition(assetMap_OMGKittens.coordLoader_OMGK.GetRect(31).Center());
			pSprite_FeatureFont[0].SetDrawWithinWidth(assetMap_OMGKittens.coordLoader_OMGK.GetRect(29).w);
			pSprite_FeatureFont[2].SetDrawWithinWidth(assetMap_OMGKittens.coordLoader_OMGK.GetRect(30).w);
			pSprite_FeatureFont[1].SetDrawWithinWidth(assetMap_OMGKittens.coordLoader_OMGK.GetRect(31).w);
			// Twelve fireballs in a [reel, feature] grid, all invisible until SetupTransInA fades
			// one in for each trigger reel.
			for (int k = 0; k < 4; k++)
			{
				for (int l = 0; l < 3; l++)
				{
					pSprite_Fireball[k, l] = new PhantomSprite();
					pSprite_Fireball[k, l].CreateFromParticleSystem(assetMap_OMGKittens.pParticles_Fireballs[k, l]);
					pSprite_Fireball[k, l].SetMidPositionXY(0.5f, 0.5f);
					pSprite_Fireball[k, l].SetFadeLevel(0f);
				}
			}
			pSprite_BonusFont.CreateFromText("Bonus Triggered", assetMap_OMGKittens.pFont_LargeWinstackFont);
			pSprite_BonusFont.SetMidPosition(assetMap_OMGKittens.coordLoader_OMGK.GetRect(2).Center());
			pSprite_BonusFont.SetFadeLevel(0f);
			// Reel popups start at the off-screen points that InitCoords derived, so InitCoords
			// must run before this.
			for (int m = 0; m < 4; m++)
			{
				pSprite_FeatureReelOverlays[m] = new PhantomSprite();
				pSprite_FeatureReelOverlays[m].CreateFromPhantomTexture(assetMap_OMGKittens.pTextures_ReelPopups[0]);
				pSprite_FeatureReelOverlays[m].SetFadeLevel(0f);
				pSprite_FeatureReelOverlays[m].SetMidPosition(pPoint_FeatureReelPositionOffScreen[m]);
				pSprite_FeatureTopOverlays[m] = new PhantomSprite();
				pSprite_FeatureTopOverlays[m].CreateFromPhantomTexture(assetMap_OMGKittens.pTextures_WinStackPopups[m]);
				pSprite_FeatureTopOverlays[m].SetFadeLevel(0f);
			}
			// Overlays 0 and 2 share rect 34. SetupTransInA shows only one of them, chosen by
			// bThereIsWhiskers.
			pSprite_FeatureTopOverlays[0].SetMidPosition(assetMap_OMGKittens.coordLoader_OMGK.GetRect(34).Center());
			pSprite_FeatureTopOverlays[1].SetMidPosition(assetMap_OMGKittens.coordLoader_OMGK.GetRect(33).Center());
			pSprite_FeatureTopOverlays[2].SetMidPosition(assetMap_OMGKittens.coordLoader_OMGK.GetRect(34).Center());
			pSprite_FeatureTopOverlays[3].SetMidPosition(assetMap_OMGKittens.coordLoader_OMGK.GetRect(32).Center());
			pSprite_TouchToStart.CreateFromPhantomTexture(assetMap_OMGKittens.pTexture_TouchToStart);
			pSprite_TouchToStart.SetMidPosition(assetMap_OMGKittens.coordLoader_OMGK.GetRect(58).Center());
			pSprite_TouchToStart.SetFadeLevel(0f);
			pSprite_WhiteSquareFade.CreateFromPhantomTexture(assetMap_HydraBase.pTexture_whiteBox);
			pSprite_WhiteSquareFade.SetMidPosition(assetMap_OMGKittens.coordLoader_OMGK.GetRect(58).Center());
			// A white box scaled by 100 so it covers the screen as a flash layer. Bonuses 1 and 5
			// fade it in and out.
			pSprite_WhiteSquareFade.SetScale(100f);
			pSprite_WhiteSquareFade.SetFadeLevel(0f);
			pSprite_Anticipation.CreateFromParticleSystem(assetMap_OMGKittens.pParticle_AnticipationFrame);
			pSprite_Anticipation.SetMidPosition(assetMap_OMGKittens.coordLoader_OMGK.GetRect(53).Center());
			(pListReelSets.At(0) as OMGKittensHydraReelSet).SetPPReelFrames(pSprites_PPReelFrames, new PhantomPoint(0.5f, 0.5f), assetMap_OMGKittens.coordLoader_OMGK.GetRect(43).Center());
			(pListReelSets.At(1) as OMGKittensHydraReelSet).SetPPReelFrames(pSprites_PPReelFrames, new PhantomPoint(0.5f, 0.5f), assetMap_OMGKittens.coordLoader_OMGK.GetRect(43).Center());
			// Paw and movie offsets are measured from the screen centre (0.5, 0.5). A rect centred
			// at (0.6, 0.4) gives an offset of (0.1, -0.1).
			PhantomPoint phantomPoint = new PhantomPoint(0.5f, 0.5f);
			PhantomPoint center = assetMap_OMGKittens.coordLoader_OMGK.GetRect(56).Center();
			PhantomPoint pawOffset_UpLeft = new PhantomPoint(center.x - phantomPoint.x, center.y - phantomPoint.y);
			center = assetMap_OMGKittens.coordLoader_OMGK.GetRect(57).Center();
			PhantomPoint pawOffset_UpRight = new PhantomPoint(center.x - phantomPoint.x, center.y - phantomPoint.y);
			(pListReelSets.At(0) as OMGKittensHydraReelSet).SetPawAssets(assetMap_OMGKittens.pTexture_BasePaw, assetMap_OMGKittens.pTileMap_PPMultiplier, pawOffset_UpLeft, pawOffset_UpRight);
			(pListReelSets.At(1) as OMGKittensHydraReelSet).SetPawAssets(assetMap_OMGKittens.pTexture_BasePaw, assetMap_OMGKittens.pTileMap_PPMultiplier, pawOffset_UpLeft, pawOffset_UpRight);
			center = assetMap_OMGKittens.coordLoader_OMGK.GetRect(55).Center();
			PhantomPoint ppMovieOffset = new PhantomPoint(center.x - phantomPoint.x, center.y - phantomPoint.y);
			(pListReelSets.At(0) as OMGKittensHydraReelSet).SetPPMovies(pSprites_PPMovies, ppMovieOffset);
			(pListReelSets.At(1) as OMGKittensHydraReelSet).SetPPMovies(pSprites_PPMovies, ppMovieOffset);
			// Must come after the textures are loaded, since it reads
			// pTextures_CheatButtonGraphics.
			InitCheatGraphics();
		}

		public override void InitPaycharts()
		{
			m_pPaychartObject = new HydraPaychart();
			m_pPaychartObject.SetPayglassDrawRect(assetMap_OMGKittens.coordLoader_OMGK.GetRect(59));
			for (int i = 0; i < assetMap_OMGKittens.pList_PayChartTextures.Size(); i++)
			{
				m_pPaychartObject.AddPaychartPage(assetMap_OMGKittens.pList_PayChartTextures.At(0)[0]);
				// Adds every texture in list i to page i, at the rect with the same indices in
				// pList_PayChart_Rects, so the two lists must have matching shapes.
				for (int j = 0; j < assetMap_OMGKittens.pList_PayChartTextures.At(i).Length; j++)
				{
					m_pPaychartObject.AddElementTexture(assetMap_OMGKittens.pList_PayChartTextures.At(i)[j], assetMap_OMGKittens.pList_PayChart_Rects.At(i)[j], i, false, 1);
				}
			}
		}

		public override void InitCelebrations()
		{
			// The celebration manager is built as this game's subclass. The casts that follow
			// depend on it also being a HydraBladeSlotCelebrationsHD.
			pSlotCelebrationManager = new OMGKittensHydraSlotCelebrations(ShowAsCash, bCountupFreeSpinsInstantly);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBangups(pAssetMap_Blade.pSamples_BladeBangUps);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetStingers(pAssetMap_Blade.pSamples_BladeStingers);
			pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_CoinSpray, 3);
			pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_Jewels, 4);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetUsingWinMeter(true);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinBeams(pAssetMap_Blade.pParticle_BladeHoG);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinFaderSprite(assetMap_HydraBase.pTexture_coloredBox, 0.75f);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBigWinFont(pAssetMap_Blade.pFont_BigWinFont, pList_HydraBladeCoords[17]);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetWinMeterFlashPositions(pList_HydraBladeCoords[22], pList_HydraBladeCoords[23]);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetWinMeterGlowPositions(pList_HydraBladeCoords[24], pList_HydraBladeCoords[25]);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinMeterGlowAndFlash(pAssetMap_Blade.pParticle_BladeWinMeter);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).AddBigWinMeterBackgroundTextureAndCountupRect(pAssetMap_Blade.pTexture_BigWinMeter, pList_HydraBladeCoords[16], pList_HydraBladeCoords[17]);
			pSlotCelebrationManager.InitFreeSpinSamples(assetMap_OMGKittens.pSample_FreeSpinMusic, assetMap_OMGKittens.pSample_FreeSpinBangup, assetMap_OMGKittens.pSample_FreeSpinStinger);
		}

		public override void InitInfotexts()
		{
			base.InitInfotexts();
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
		}

		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			// Both cheats call straight into the math model's setters for the multiplier cat and
			// its multiplier value.
			pCheatWindow.AddCustomCheat("Cat For Mult", (mathModel as OMGKittensHydraMathClass).SetCatForMult, true);
			pCheatWindow.AddCustomCheat("Mult For Cat", (mathModel as OMGKittensHydraMathClass).SetMultForCat, true);
		}

		protected override void InitBaseGameCoords()
		{
			base.InitBaseGameCoords();
			// Base coordinate 0 comes from this game's rect 0, replacing whatever
			// base.InitBaseGameCoords set.
			pList_HydraBaseCoords[0] = assetMap_OMGKittens.coordLoader_OMGK.GetRect(0);
		}

		protected override void InitCoords()
		{
			base.InitCoords();
			// Maps this game's coordinate rects into the shared blade slots. For example, slot 1
			// (rect 43) is also the dashboard message rect and the frame-pay centre.
			pList_HydraBladeCoords[0] = assetMap_OMGKittens.coordLoader_OMGK.GetRect(48);
			pList_HydraBladeCoords[1] = assetMap_OMGKittens.coordLoader_OMGK.GetRect(43);
			pList_HydraBladeCoords[2] = assetMap_OMGKittens.coordLoader_OMGK.GetRect(1);
			pList_HydraBladeCoords[3] = assetMap_OMGKittens.coordLoader_OMGK.GetRect(36);
			pList_HydraBladeCoords[4] = assetMap_OMGKittens.coordLoader_OMGK.GetRect(35);
			pList_HydraBladeCoords[5] = assetMap_OMGKittens.coordLoader_OMGK.GetRect(3);
			pList_HydraBladeCoords[19] = assetMap_OMGKittens.coordLoader_OMGK.GetRect(25);
			pList_HydraBladeCoords[20] = assetMap_OMGKittens.coordLoader_OMGK.GetRect(26);
			pList_HydraBladeCoords[27] = assetMap_OMGKittens.coordLoader_OMGK.GetRect(24);
			// Fixed rects passed to the winstack's winning-symbol area in InitReelSet.
			pList_HydraBladeCoords[28] = new PhantomRect(0.3953125f, 0.07777778f, 0.2125f, 0.044444446f);
			pList_HydraBladeCoords[29] = new PhantomRect(0.32890624f, 0.079166666f, 0.096875f, 0.029166667f);
			// The centres of rects 44–47 are where the four reel popups come to rest.
			// RenderGameOverlay clips each popup to the same rect.
			pPoint_FeatureReelPosition[0] = assetMap_OMGKittens.coordLoader_OMGK.GetRect(44).Center();
			pPoint_FeatureReelPosition[1] = assetMap_OMGKittens.coordLoader_OMGK.GetRect(45).Center();
			pPoint_FeatureReelPosition[2] = assetMap_OMGKittens.coordLoader_OMGK.GetRect(46).Center();
			pPoint_FeatureReelPosition[3] = assetMap_OMGKittens.coordLoader_OMGK.GetRect(47).Center();
			for (int i = 0; i < 4; i++)
			{
				pPoint_FeatureReelPositionOffScreen[i] = pPoint_FeatureReelPosition[i].Clone();
				pPoint_FeatureReelPositionOffScreen[i].y += assetMap_OMGKittens.coordLoader_OMGK.GetRect(44).h;
			}
			// Runs last, after every coordinate it may depend on has been filled.
			InitScalingVariables();
		}

		public override void RenderPreSymbolLayer()
		{
			// Updates the reel plate before the base layer draws. After that, panels, meters,
			// overlays and the popup flash are drawn in that order beneath the symbols.
			UpdateReelPlateLayer();
			base.RenderPreSymbolLayer();
			pSprite_DummyTimer.Update();
			pSprite_WinstackFrame.Draw();
			pSprite_LeftLinePanel.Draw();
			pSprite_RightLinePanel.Draw();
			pSprite_Logo.Update();
			pSprite_Logo.Draw();
			pSprite_BonusFont.Update();
			pSprite_BonusFont.Draw();
			// During the free-spin bonus (ID 0), the count meter follows m_iNumberOfFreeSpins
			// every frame.
			if (GetCurrentBonusID() == 0)
			{
				pSprite_FeatureFont[1].SetText(m_iNumberOfFreeSpins.ToString());
			}
			for (int i = 0; i < 4; i++)
			{
				pSprite_FeatureTopOverlays[i].Update();
				pSprite_FeatureTopOverlays[i].Draw();
			}
			for (int j = 0; j < 3; j++)
			{
				pSprite_FeatureFont[j].Update();
				pSprite_FeatureFont[j].Draw();
			}
			(pListReelSets.At(GetAppropriateReelSet()).GetPaylineRenderer() as OMGKittensHydraSymbolScalingPaylineRenderer).RenderPopupFlash();
			// The winstack is drawn only in normal play.
			if (!IsDoingFreeSpins)
			{
				pWinstack.Draw();
			}
			// The cheat palette and buttons are updated and drawn only when cheating is enabled in
			// the build configuration.
			if (PhantomGame.CONFIG_IsCheatingEnabled)
			{
				pPalette_CheatButtons.Update();
				pPalette_CheatButtons.Draw();
				for (int k = 0; k < pCheatButtons.Length; k++)
				{
					pCheatButtons[k].Update();
					pCheatButtons[k].Draw();
				}
			}
			// The scaling reel frame is drawn last in this layer.
			DrawGlobalReelframeScalingSprite();
		}

		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			pSprite_Anticipation.Update();
			pSprite_Anticipation.Draw();
			for (int i = 0; i < 4; i++)
			{
				// Each popup is clipped to its reel's rect so it appears only as it slides in. The
				// fireballs after it are drawn unclipped.
				DrawUtils.SetClipRect(assetMap_OMGKittens.coordLoader_OMGK.GetRect(44 + i));
				pSprite_FeatureReelOverlays[i].Update();
				pSprite_FeatureReelOverlays[i].Draw();
				DrawUtils.UnSetClipRect();
				for (int j = 0; j < 3; j++)
				{
					pSprite_Fireball[i, j].Update();
					pSprite_Fireball[i, j].Draw();
				}
			}
			// Touch-to-start and the white flash are drawn last, so they cover everything else in
			// the overlay.
			pSprite_TouchToStart.Update();
			pSprite_TouchToStart.Draw();
			pSprite_WhiteSquareFade.Update();
			pSprite_WhiteSquareFade.Draw();
		}

		/// <summary>
		/// Cat reel set for the current mode: 3 during free spins, 2 otherwise.
		/// </summary>
		protected int GetAppropriateCatReelSet()
		{
			if (IsDoingFreeSpins)
			{
				return 3;
			}
			return 2;
		}

		public override void SpinActiveReels()
		{
			// Any non-zero state on buttons 0–4 turns on the forced cat stops. Button 5 is not
			// read here.
			bool bCheatStopsSet = false;
			if (PhantomGame.CONFIG_IsCheatingEnabled)
			{
				for (int i = 0; i < 5; i++)
				{
					if (iCheatButtonState[i] != 0)
					{
						bCheatStopsSet = true;
					}
				}
			}
			if (PhantomGame.CONFIG_IsCheatingEnabled && bCheatStopsSet)
			{
				for (int j = 0; j < 5; j++)
				{
					// Each reel's button state is turned into a strip stop by GetCatReelStop for
					// the current cat set.
					pListReelSets.At(GetAppropriateCatReelSet()).CheatReel(j, OMGKMath.GetCatReelStop(GetAppropriateCatReelSet(), j, iCheatButtonState[j]));
				}
				pListReelSets.At(GetAppropriateCatReelSet()).SetReelsToCheat();
			}
			// Buttons are cleared whether or not a cheat was used, so a forced stop lasts one spin
			// only.
			ResetCheatButtons();
			// Every set receives the insta-spin flag, but only active sets spin, and they all use
			// the same first-reel duration and math model.
			for (int k = 0; k < pListReelSets.Size(); k++)
			{
				pListReelSets.At(k).m_bInstaSpinsEnabled = bInstaSpinsEnabled;
				if (pListReelSets.At(k).GetIsActive())
				{
					pListReelSets.At(k).SpinAllReels(fFirstReelSpinDuration, mathModel);
				}
			}
			// Analytics are recorded once per spin, after all sets have started.
			RecordSlotAnalyticsThisSpin();
		}

		protected override void SetRenderTransformForSymbolDrawing()
		{
			// One transform carries the current reel-frame scale to all four sets. Inactive sets
			// keep their old transform.
			RenderTransform renderTransform = new RenderTransform(0f, new PhantomColor(1f, 1f, 1f, 1f), GetGlobalReelframeScale());
			for (int i = 0; i < 4; i++)
			{
				if (pListReelSets.At(i).GetIsActive())
				{
					pListReelSets.At(i).SetRenderTransformForSymbols(renderTransform);
				}
			}
		}

		public override void ClearOverlaysAndSetSymbolTypes()
		{
			// Runs only after every reel has stopped, so the cat set is read at its final
			// positions.
			if (AreAnyReelsSpinning())
			{
				return;
			}
			// For every reel and each of rows 1–4, any cat-set symbol other than 16 is copied into
			// the main set. For example, symbol 4 at reel 2, row 3 replaces the main symbol there.
			// The cat set is hidden once any cell is copied.
			for (int i = 0; i < 5; i++)
			{
				for (int j = 1; j < 5; j++)
				{
					int symbolImageIndex = pListReelSets.At(GetAppropriateCatReelSet()).GetSymbolImageIndex(i, j);
					if (symbolImageIndex != 16)
					{
						pListReelSets.At(GetAppropriateReelSet()).SetSymbolType(i, j, symbolImageIndex);
						pListReelSets.At(GetAppropriateCatReelSet()).SetIsVisible(isVisible: false);
					}
				}
			}
		}

		/// <summary>
		/// A reel counts as a cat when its row 1 holds 0, 4 or 8, the first pieces of the three
		/// tall cat groups. Later pieces, or a cat starting lower, do not count.
		/// </summary>
		private bool GetWasReelACat(int iSetID, int iReelID)
		{
			int symbolImageIndex = pListReelSets.At(iSetID).GetSymbolImageIndex(iReelID, 1);
			switch (symbolImageIndex)
			{
			case 0:
			case 4:
			case 8:
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Walks from reel 0 while row 1 holds a cat or bonus piece 17. The run length sets the
		/// pay, and the winning line highlights rows 1–4 of every reel in the run.
		/// </summary>
		private void DoCatScatterPayout()
		{
			PhantomArrayList<HydraSymbol> phantomArrayList = new PhantomArrayList<HydraSymbol>();
			int iRunLength = 0;
			bool bAllSameCat = true;
			bool bBonusOnFifthReel = false;
			int iFirstSymbol = -1;
			int iReel = 0;
			while (iReel < 5 && (GetWasReelACat(GetAppropriateReelSet(), iReel) || pListReelSets.At(GetAppropriateReelSet()).GetSymbolImageIndex(iReel, 1) == 17) && pListReelSets.At(GetAppropriateReelSet()).GetSymbolImageIndex(iReel, 1) != -1)
			{
				int symbolImageIndex = pListReelSets.At(GetAppropriateReelSet()).GetSymbolImageIndex(iReel, 1);
				iRunLength++;
				// The first reel's symbol is the reference. Every later reel that differs clears
				// bAllSameCat.
				if (iFirstSymbol == -1 && iReel == 0)
				{
					iFirstSymbol = symbolImageIndex;
				}
				if (iReel == 4 && iRunLength == 5)
				{
					// Symbol ids map to cats by dividing by 4: 0→0, 4→1, 8→2. Bonus 17 gives 4.
					int iCat = symbolImageIndex / 4;
					if (iCat == OMGKMath.GetCatForMultiplier(IsDoingFreeSpins))
					{
						bAddCatMultiplier = true;
					}
					else
					{
						bAddCatMultiplier = false;
					}
					// A bonus piece on the fifth reel is not counted as a cat, so the count drops
					// back to 4 and the loop ends. bBonusOnFifthReel remembers this so all five
					// reels are still highlighted below.
					bBonusOnFifthReel = ((symbolImageIndex == 17) ? true : false);
					if (bBonusOnFifthReel)
					{
						iRunLength--;
						break;
					}
				}
				if (symbolImageIndex != iFirstSymbol)
				{
					bAllSameCat = false;
				}
				iReel++;
			}
			// A mixed or short run pays GetMixedPay(run). A run of three or more of one cat pays
			// that cat's table at index run-1. For example, reels 0–3 all symbol 4 and reel 4 a 12
			// gives GetHydraSymbolPay(4, 3) times the bet per line.
			long lScatterPay = (!bAllSameCat || iRunLength <= 2) ? (OMGKMath.GetMixedPay(iRunLength) * m_iBetPerLine) : (OMGKMath.GetHydraSymbolPay(pListReelSets.At(GetAppropriateReelSet()).GetSymbolImageIndex(0, 1), iRunLength - 1) * m_iBetPerLine);
			WinningLineInfo winningLineInfo = new WinningLineInfo();
			if (lScatterPay > 0)
			{
				winningLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				winningLineInfo.paylineIndex = -1;
				// The base pay is scaled by the current payout multiplier, cat and free-spin
				// combined, and by the power multiplier.
				winningLineInfo.creditsWon = lScatterPay * GetMultiplierForPayout() * m_iPowerMultiplier;
				winningLineInfo.ClearWinningSymbols();
				winningLineInfo.AddWinningSymbol(pListReelSets.At(GetAppropriateReelSet()).GetSymbolImageIndex(0, 1));
				// When the fifth reel held the bonus piece, all five reels are highlighted even
				// though only four counted.
				int iReelsToHighlight = iRunLength;
				if (bBonusOnFifthReel)
				{
					iReelsToHighlight = 5;
				}
				for (int i = 0; i < iReelsToHighlight; i++)
				{
					for (int j = 1; j < 5; j++)
					{
						winningLineInfo.AddSymbolOfInterest(i, j);
						phantomArrayList.Add(pListReelSets.At(GetAppropriateReelSet()).GetHydraSymbolImage(i, j));
					}
				}
				winningLineInfo.SetSymbolsInPayline(phantomArrayList);
				winningLineInfo.winningSymbolCount = phantomArrayList.Size();
				winningLineInfo.text = GetScatterPaidText(winningLineInfo.creditsWon);
				winningLineInfo.payboxColor = new PhantomColor(0.98f, 0f, 0.482f, 1f);
				pListReelSets.At(GetAppropriateReelSet()).AddWinningLine(winningLineInfo);
				// The picture-pay display receives the fifth-cat multiplier only when the cat
				// matched; otherwise it shows 1.
				if (bAddCatMultiplier)
				{
					(pListReelSets.At(GetAppropriateReelSet()) as OMGKittensHydraReelSet).SetIsPicturePay(true, bAllSameCat, iFifthCatMultiplier);
				}
				else
				{
					(pListReelSets.At(GetAppropriateReelSet()) as OMGKittensHydraReelSet).SetIsPicturePay(true, bAllSameCat, 1);
				}
				// Index -1 marks this as a non-payline pay for event listeners.
				SlotEventDispatcher.Broadcast(new SlotEventLinePay(-1, winningLineInfo.winningSymbolCount, IsDoingFreeSpins));
			}
		}

		/// <summary>
		/// Computes the same cat scatter pay as DoCatScatterPayout but without multipliers. It is
		/// used as an offset when free spins trigger, and as a side effect it may set
		/// bAddCatMultiplier.
		/// </summary>
		protected long GetCatScatterForOffset()
		{
			long result = 0L;
			int iRunLength = 0;
			bool bAllSameCat = true;
			bool bPaysCatTable = false;
			for (int i = 0; i < 5; i++)
			{
				if (!GetWasReelACat(GetAppropriateReelSet(), i) && pListReelSets.At(GetAppropriateReelSet()).GetSymbolImageIndex(i, 1) != 17)
				{
					continue;
				}
				// The run grows only when reel i follows a full run of i reels, so it stays
				// contiguous from reel 0. A non-cat reel is skipped with continue, which stops any
				// later growth.
				if (i == 0)
				{
					iRunLength++;
				}
				else if (i == 1 && iRunLength == 1)
				{
					iRunLength++;
				}
				else if (i == 2 && iRunLength == 2)
				{
					iRunLength++;
				}
				else if (i == 3 && iRunLength == 3)
				{
					iRunLength++;
				}
				else if (i == 4 && iRunLength == 4 && GetWasReelACat(GetAppropriateReelSet(), i))
				{
					// The fifth reel must be a real cat to extend the run. If it also matches the
					// multiplier cat, the multiplier flag is set.
					iRunLength++;
					if (pListReelSets.At(GetAppropriateReelSet()).GetSymbolImageIndex(i, 1) == 0 && OMGKMath.GetCatForMultiplier(IsDoingFreeSpins) == 0)
					{
						bAddCatMultiplier = true;
					}
					else if (pListReelSets.At(GetAppropriateReelSet()).GetSymbolImageIndex(i, 1) == 4 && OMGKMath.GetCatForMultiplier(IsDoingFreeSpins) == 1)
					{
						bAddCatMultiplier = true;
					}
					else if (pListReelSets.At(GetAppropriateReelSet()).GetSymbolImageIndex(i, 1) == 8 && OMGKMath.GetCatForMultiplier(IsDoingFreeSpins) == 2)
					{
						bAddCatMultiplier = true;
					}
				}
				// Each reel is compared with the one before it on the cat reel set. A bonus 17 on
				// reel 4 keeps an all-same run on the cat table. For example, cats 4, 4, 4, 4 then
				// 17 give run 4 and GetHydraSymbolPay(4, 3).
				if (i > 0 && bAllSameCat)
				{
					if (i == 4 && bAllSameCat && pListReelSets.At(GetAppropriateReelSet()).GetSymbolImageIndex(4, 1) == 17)
					{
						bPaysCatTable = true;
					}
					else
					{
						bAllSameCat = AreCatsSame(i, i - 1);
						bPaysCatTable = bAllSameCat;
					}
				}
			}
			result = ((!bPaysCatTable || iRunLength <= 2) ? (OMGKMath.GetMixedPay(iRunLength) * m_iBetPerLine) : (OMGKMath.GetHydraSymbolPay(pListReelSets.At(GetAppropriateReelSet()).GetSymbolImageIndex(0, 1), iRunLength - 1) * m_iBetPerLine));
			return result;
		}

		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();
			// Picture-pay graphics fade when payline cycling ends, on every active set.
			FadeOutPicturesPays();
		}

		private void FadeOutPicturesPays()
		{
			for (int i = 0; i < pListReelSets.Size(); i++)
			{
				if (pListReelSets[i].GetIsActive())
				{
					(pListReelSets[i] as OMGKittensHydraReelSet).FadeOutPicturePayGraphics();
				}
			}
		}

		/// <summary>
		/// Builds the scatter label with the effective multiplier. For example, free-spin
		/// multiplier 3 with a matched fifth cat at 5 reads "Scatter Paid at 15X: …".
		/// </summary>
		public string GetScatterPaidText(long credits)
		{
			if (IsDoingFreeSpins && iFreeSpinMultiplier > 0)
			{
				if (iFifthCatMultiplier > 0 && bAddCatMultiplier)
				{
					return "Scatter Paid at " + iFifthCatMultiplier * iFreeSpinMultiplier + "X: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100);
				}
				return "Scatter Paid at " + iFreeSpinMultiplier + "X: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100);
			}
			if (iFifthCatMultiplier > 0 && bAddCatMultiplier)
			{
				return "Scatter Paid at " + iFifthCatMultiplier + "X: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100);
			}
			return "Scatter Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100);
		}

		/// <summary>
		/// Compares row 1 of the two reels on the current cat reel set and returns true only when
		/// they are the same symbol id.
		/// </summary>
		private bool AreCatsSame(int iCurReel, int iLastReel)
		{
			int symbolImageIndex = pListReelSets.At(GetAppropriateCatReelSet()).GetSymbolImageIndex(iCurReel, 1);
			int symbolImageIndex2 = pListReelSets.At(GetAppropriateCatReelSet()).GetSymbolImageIndex(iLastReel, 1);
			return (symbolImageIndex == symbolImageIndex2) ? true : false;
		}

		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{
			// Dummy paylines are fetched before the cat scatter line is added, so the winstack
			// lists only the payline wins.
			PhantomArrayList<WinningLineInfo> dummyPaylines = pListReelSets.At(GetAppropriateReelSet()).GetDummyPaylines(GetTotalBetAmount(bIsBonus: false), m_iBetPerLine, IsDoingFreeSpins);
			DoCatScatterPayout();
			if (pWinstack != null)
			{
				pWinstack.SetBetPerLineForLines(m_iBetPerLine);
				for (int i = 0; i < dummyPaylines.Size(); i++)
				{
					// A payline index of -1 yields an empty position list; see
					// GetSlotSymbolPositionsForPayline.
					PhantomArrayList<SlotSymbolPosition> slotSymbolPositionsForPayline = GetSlotSymbolPositionsForPayline(dummyPaylines[i].paylineIndex);
					pWinstack.AddPaylineInformationForPaylineIndex(0, dummyPaylines[i].paylineIndex, slotSymbolPositionsForPayline, dummyPaylines[i], dummyPaylines[i].winningSymbolCount, m_iBetPerLine);
				}
			}
			// The base payout runs last, after the cat scatter line is already on the reel set.
			base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);
		}

		/// <summary>
		/// Rebuilds symbols 21–23 on reel 4 of the current main and cat sets for this spin. The
		/// multiplier animation is attached to the top piece of the cat the math model chose.
		/// </summary>
		protected void SetMultiplierSymbolSprite()
		{
			HydraReelSet hydraReelSet = pListReelSets.At(GetAppropriateReelSet());
			HydraReelSet hydraCatReelSet = pListReelSets.At(GetAppropriateCatReelSet());
			PhantomRect rect = assetMap_OMGKittens.coordLoader_OMGK.GetRect(54);
			int iMultiplierSymbol = OMGKMath.GetCatForMultiplier(IsDoingFreeSpins);
			int iCatMultiplier = OMGKMath.GetMultiplierForCat(IsDoingFreeSpins);
			// Stored here so GetMultiplierForPayout and the scatter text use the same value that
			// the symbol shows.
			iFifthCatMultiplier = iCatMultiplier;
			// Maps cat index 0/1/2 to its tall top piece 21/22/23. Any other value leaves
			// iMultiplierSymbol unmatched, so no symbol gets the animation.
			switch (iMultiplierSymbol)
			{
			case 0:
				iMultiplierSymbol = 21;
				break;
			case 1:
				iMultiplierSymbol = 22;
				break;
			case 2:
				iMultiplierSymbol = 23;
				break;
			}
			// Each rebuilt top piece lists the first three pieces of its group as its tall pieces.
			for (int i = 21; i <= 23; i++)
			{
				HydraSymbol hydraSymbol = new HydraSymbol(i, assetMap_OMGKittens.animatingSymbols[i], rect.w, rect.h);
				if (i == 21)
				{
					hydraSymbol.AddTallSymbolPiece(0);
					hydraSymbol.AddTallSymbolPiece(1);
					hydraSymbol.AddTallSymbolPiece(2);
				}
				else if (i == 22)
				{
					hydraSymbol.AddTallSymbolPiece(4);
					hydraSymbol.AddTallSymbolPiece(5);
					hydraSymbol.AddTallSymbolPiece(6);
				}
				else
				{
					hydraSymbol.AddTallSymbolPiece(8);
					hydraSymbol.AddTallSymbolPiece(9);
					hydraSymbol.AddTallSymbolPiece(10);
				}
				// Multipliers 2, 3, 5, 10 and 100 get an animation at -1.5 cell heights. Any other
				// value, such as 1, leaves the symbol without one.
				if (i == iMultiplierSymbol)
				{
					switch (iCatMultiplier)
					{
					case 2:
						hydraSymbol.SetAECompAsSymbolAnimationWithOffset(assetMap_OMGKittens.pAEComp_2x, new PhantomPoint(0f, (0f - rect.h) * 1.5f));
						break;
					case 3:
						hydraSymbol.SetAECompAsSymbolAnimationWithOffset(assetMap_OMGKittens.pAEComp_3x, new PhantomPoint(0f, (0f - rect.h) * 1.5f));
						break;
					case 5:
						hydraSymbol.SetAECompAsSymbolAnimationWithOffset(assetMap_OMGKittens.pAEComp_5x, new PhantomPoint(0f, (0f - rect.h) * 1.5f));
						break;
					case 10:
						hydraSymbol.SetAECompAsSymbolAnimationWithOffset(assetMap_OMGKittens.pAEComp_10x, new PhantomPoint(0f, (0f - rect.h) * 1.5f));
						break;
					case 100:
						hydraSymbol.SetAECompAsSymbolAnimationWithOffset(assetMap_OMGKittens.pAEComp_100x, new PhantomPoint(0f, (0f - rect.h) * 1.5f));
						break;
					}
					// The winstack label for the chosen top piece becomes the one-letter string
					// for this multiplier.
					pWinstack.SetWinstackStringForSymbol(i, GetMultiplierSymbolString(i, iCatMultiplier));
				}
				// One symbol object is placed in both sets' reel 4, so the main and cat reels
				// share it.
				hydraReelSet.GetReel(4).pListSymbols[i] = hydraSymbol;
				hydraCatReelSet.GetReel(4).pListSymbols[i] = hydraSymbol;
			}
		}

		/// <summary>
		/// Returns a one-letter string per top piece and multiplier (1, 2, 3, 5, 10 or 100). Any
		/// other multiplier returns an empty string. Symbols other than 21 and 22 fall to the third
		/// table.
		/// </summary>
		private string GetMultiplierSymbolString(int iSymbol, int iMultiplier)
		{
			if (iSymbol == 21)
			{
				switch (iMultiplier)
				{
				case 1:
					return "A";
				case 2:
					return "B";
				case 3:
					return "C";
				case 5:
					return "D";
				case 10:
					return "E";
				case 100:
					return "F";
				}
			}
			else if (iSymbol == 22)
			{
				switch (iMultiplier)
				{
				case 1:
					return "G";
				case 2:
					return "H";
				case 3:
					return "I";
				case 5:
					return "J";
				case 10:
					return "K";
				case 100:
					return "L";
				}
			}
			else
			{
				switch (iMultiplier)
				{
				case 1:
					return "M";
				case 2:
					return "N";
				case 3:
					return "O";
				case 5:
					return "P";
				case 10:
					return "Q";
				case 100:
					return "R";
				}
			}
			return string.Empty;
		}

		private PhantomRect GetClipRectForReelOnSet(int iSetID, int iReelID)
		{
			// The set ID is ignored: reel i always uses rect 49 + i.
			return assetMap_OMGKittens.coordLoader_OMGK.GetRect(49 + iReelID);
		}

		protected override PhantomSprite GetGlobalReelframeScalingSprite()
		{
			return pSprite_ReelFrame;
		}

		protected override SlotEventTypes GetSlotEventToTriggerReelFrameScaledown()
		{
			// The reel frame scales down when a spin ends and back up when the next one starts.
			return SlotEventTypes.SPIN_ENDED;
		}

		protected override SlotEventTypes GetSlotEventToTriggerReelFrameScaleup()
		{
			return SlotEventTypes.SPIN_STARTED;
		}

		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> pQueue)
		{
			// Free spins trigger when reels 0–3 show cats and reel 4 shows bonus 17; see
			// WasFreeSpinsTriggered.
			if (WasFreeSpinsTriggered())
			{
				if (!bInstaSpinsEnabled)
				{
					pSprite_DummyTimer.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), pAssetMap_Blade.pSample_Bells);
				}
				PhantomArrayList<HydraSymbol> phantomArrayList = new PhantomArrayList<HydraSymbol>();
				// The order matters. The award must be read from the reels first, then the base
				// offset is set and the cat scatter pay is added before the guarantee offset is
				// fixed from the total.
				SetupFreeSpinExtraBonuses();
				SetFreeSpinWinOffset();
				iFreeSpinWinOffset += GetCatScatterForOffset();
				SetBonusGuaranteeOffset(iFreeSpinWinOffset);
				BonusInformation bonusInformation = new BonusInformation();
				bonusInformation.eTaskType = BonusRoundTasks.BONUS;
				bonusInformation.iUniqueID = 1;
				bonusInformation.fTimeToShowTriggered = 1500f;
				// In insta-spin mode, transitions shrink to 5 instead of 2500.
				bonusInformation.fTimeToTransitionOutOf = (bInstaSpinsEnabled ? 5f : 2500f);
				bonusInformation.m_bUsePayoutTaskQueue = false;
				bonusInformation.bNeedsToShowPaylineInfo = true;
				// The trigger bonus shows its payline on the base cat set 2, with every visible
				// symbol included by AddAllSymbolsToBonusPayline.
				bonusInformation.line.iReelSet = 2;
				AddAllSymbolsToBonusPayline(bonusInformation);
				// The intro bonus is skipped entirely in insta-spin mode. Free spins then start
				// without the touch-to-start screen.
				if (!bInstaSpinsEnabled)
				{
					AddBonusToQueue(bonusInformation, pQueue);
				}
				BonusInformation pFreeSpinsBonus = new BonusInformation();
				pFreeSpinsBonus.eTaskType = BonusRoundTasks.FREE_SPINS;
				pFreeSpinsBonus.iUniqueID = 0;
				pFreeSpinsBonus.fTimeToShowTriggered = 0f;
				pFreeSpinsBonus.m_bUsePayoutTaskQueue = true;
				pFreeSpinsBonus.bHideHUDItems = true;
				pFreeSpinsBonus.bNeedsToShowPaylineInfo = true;
				pFreeSpinsBonus.fTimeToTransitionOutOf = 0f;
				// The free-spin count comes from SetupFreeSpinExtraBonuses, called above.
				pFreeSpinsBonus.iFreeSpinCount = iNumberOfFreeSpins;
				pFreeSpinsBonus.line.payboxColor = new PhantomColor(0.98f, 0f, 0.482f, 1f);
				pFreeSpinsBonus.line.winningLineType = WinningLineTypes.BONUS;
				pFreeSpinsBonus.line.AddWinningSymbol(17);
				// All twenty cells (reels 0–4, rows 1–4) form the free-spin trigger line, with
				// symbol 17 as its winning symbol.
				for (int i = 0; i < 5; i++)
				{
					for (int j = 1; j <= 4; j++)
					{
						pFreeSpinsBonus.line.AddSymbolOfInterest(i, j);
						phantomArrayList.Add(pListReelSets.At(GetAppropriateReelSet()).GetHydraSymbolImage(i, j));
					}
				}
				pFreeSpinsBonus.line.SetSymbolsInPayline(phantomArrayList);
				pFreeSpinsBonus.line.winningSymbolCount = phantomArrayList.Size();
				pListReelSets.At(GetAppropriateReelSet()).AddWinningLine(pFreeSpinsBonus.line);
				BonusInformation pFreeSpinPauseBonus = new BonusInformation();
				pFreeSpinPauseBonus.eTaskType = BonusRoundTasks.BONUS;
				pFreeSpinPauseBonus.iUniqueID = 2;
				pFreeSpinPauseBonus.fTimeToShowTriggered = 0f;
				pFreeSpinPauseBonus.fTimeToTransitionOutOf = (bInstaSpinsEnabled ? 5f : 2500f);
				pFreeSpinPauseBonus.m_bUsePayoutTaskQueue = false;
				pFreeSpinPauseBonus.bNeedsToShowPaylineInfo = false;
				// The pause bonus (ID 2) sits inside the free-spin bonus's own task queue, not the
				// outer queue.
				AddBonusToQueue(pFreeSpinPauseBonus, pFreeSpinsBonus.m_TaskQueue);
				AddBonusToQueue(pFreeSpinsBonus, pQueue);
				// Cleanup bonus 6 is queued after the free-spin round to fade picture pays and
				// reset the stinger.
				BonusInformation pCleanupBonus = new BonusInformation();
				pCleanupBonus.eTaskType = BonusRoundTasks.BONUS;
				pCleanupBonus.iUniqueID = 6;
				pCleanupBonus.fTimeToShowTriggered = 0f;
				pCleanupBonus.fTimeToTransitionOutOf = (bInstaSpinsEnabled ? 5f : 2500f);
				pCleanupBonus.m_bUsePayoutTaskQueue = false;
				pCleanupBonus.bNeedsToShowPaylineInfo = false;
				AddBonusToQueue(pCleanupBonus, pQueue);
			}
			// On each free spin after a trigger with whiskers, every reel whose row 1 is symbol 8
			// pays a whiskers scatter.
			if (IsDoingFreeSpins && bThereIsWhiskers)
			{
				PhantomArrayList<HydraSymbol> pWhiskerSymbols = new PhantomArrayList<HydraSymbol>();
				int iWhiskerCount = 0;
				long lFifthCatWhiskerPay = 0L;
				for (int k = 0; k < 5; k++)
				{
					if (pListReelSets.At(GetAppropriateReelSet()).GetSymbolImageIndex(k, 1) == 8)
					{
						iWhiskerCount++;
					}
				}
				if (iWhiskerCount > 0)
				{
					// A whiskers cat on reel 4 that is also the multiplier cat pays separately,
					// scaled by iFifthCatMultiplier, and leaves the plain count. For example,
					// three whisker reels including reel 4, a fifth multiplier of 3, payout P and
					// a bet per line of 10 give 2·P·10 + P·10·3 = 50P.
					if (OMGKMath.GetCatForMultiplier(IsDoingFreeSpins) == 2 && pListReelSets.At(GetAppropriateReelSet()).GetSymbolImageIndex(4, 1) == 8)
					{
						lFifthCatWhiskerPay = OMGKMath.GetWhiskersScatterPayout(iTriggeredNumberOfWhiskers) * m_iBetPerLine * iFifthCatMultiplier;
						iWhiskerCount--;
					}
					i64WhiskersBonusCredits = iWhiskerCount * OMGKMath.GetWhiskersScatterPayout(iTriggeredNumberOfWhiskers) * m_iBetPerLine + lFifthCatWhiskerPay;
					BonusInformation line = new BonusInformation
					{
						bHideHUDItems = false,
						eTaskType = BonusRoundTasks.BONUS,
						iUniqueID = 4,
						fTimeToShowTriggered = 0f,
						fTimeToTransitionOutOf = 0f,
						bNeedsToShowPaylineInfo = true,
						line = 
						{
							winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS,
							creditsWon = i64WhiskersBonusCredits,
							text = "Whiskers Scatter Pay"
						}
					};
					line.line.AddWinningSymbol(8);
					for (int l = 0; l < 5; l++)
					{
						for (int m = 1; m <= 4; m++)
						{
							if (pListReelSets.At(GetAppropriateReelSet()).GetSymbolImageIndex(l, 1) == 8)
							{
								// Rows 1–4 of each whisker reel are highlighted, without payboxes.
								line.line.AddSymbolOfInterest(l, m);
								pWhiskerSymbols.Add(pListReelSets.At(GetAppropriateReelSet()).GetHydraSymbolImage(l, m));
							}
						}
					}
					line.line.SetSymbolsInPayline(pWhiskerSymbols);
					line.line.winningSymbolCount = pWhiskerSymbols.Size();
					line.line.SetUsesPayboxes(false);
					pListReelSets.At(GetAppropriateReelSet()).AddWinningLine(line.line);
					// Pushed to the front so the whiskers pay shows before other queued tasks.
					GetRelevantTaskQueue().PushFront(line);
				}
			}
		}

		/// <summary>
		/// Collects every visible symbol of reel set 2, rows 1 up to each reel's visible row count,
		/// for the trigger payline.
		/// </summary>
		private void AddAllSymbolsToBonusPayline(BonusInformation bonusInfo)
		{
			HydraReelSet hydraReelSet = pListReelSets.At(2);
			PhantomArrayList<HydraSymbol> phantomArrayList = new PhantomArrayList<HydraSymbol>();
			for (int i = 0; i < hydraReelSet.GetNumberOfReels(); i++)
			{
				for (int j = 1; j <= hydraReelSet.GetNumberOfVisibleRowsForReel(i); j++)
				{
					phantomArrayList.Add(hydraReelSet.GetHydraSymbolImage(i, j));
				}
			}
			bonusInfo.line.bUsePayboxes = true;
			bonusInfo.line.SetSymbolsInPayline(phantomArrayList);
			bonusInfo.line.winningSymbolCount = phantomArrayList.Size();
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			// Queues the end-of-free-spins bonus 5 once the remaining count reaches zero.
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
			{
				BonusInformation bonusInformation = new BonusInformation();
				bonusInformation.eTaskType = BonusRoundTasks.BONUS;
				bonusInformation.iUniqueID = 5;
				bonusInformation.fTimeToShowTriggered = 5f;
				bonusInformation.fTimeToTransitionOutOf = 5f;
				bonusInformation.m_bUsePayoutTaskQueue = false;
				bonusInformation.bNeedsToShowPaylineInfo = false;
				AddBonusToQueue(bonusInformation, theQueue);
			}
		}

		/// <summary>
		/// Turns the number of each cat on the reels into awards: symbol 0 picks the multiplier, 4
		/// the spin count and 8 the whiskers key. For example, counts 1, 2, 1 give multiplier 2, 15
		/// spins and whiskers on. Each count must stay within 0–4 to index the five-entry tables.
		/// </summary>
		private void SetupFreeSpinExtraBonuses()
		{
			int iMultiplierIndex = 0;
			int[] iMultipliers = new int[5] { 1, 2, 3, 5, 10 };
			int iFreeSpinIndex = 0;
			int[] iFreeSpinCounts = new int[5] { 5, 10, 15, 25, 50 };
			iMultiplierIndex = pListReelSets.At(GetAppropriateReelSet()).GetTotalNumberOfSymbolsOnReels(0);
			iFreeSpinIndex = pListReelSets.At(GetAppropriateReelSet()).GetTotalNumberOfSymbolsOnReels(4);
			iTriggeredNumberOfWhiskers = pListReelSets.At(GetAppropriateReelSet()).GetTotalNumberOfSymbolsOnReels(8);
			iNumberOfFreeSpins = iFreeSpinCounts[iFreeSpinIndex];
			iFreeSpinMultiplier = iMultipliers[iMultiplierIndex];
			if (iTriggeredNumberOfWhiskers > 0)
			{
				bThereIsWhiskers = true;
			}
		}

		protected bool WasFreeSpinsTriggered()
		{
			// The trigger reads reel 4, row 1 on the main set, which must be bonus piece 17.
			int symbolImageIndex = pListReelSets.At(GetAppropriateReelSet()).GetSymbolImageIndex(4, 1);
			if (GetWasReelACat(GetAppropriateReelSet(), 0) && GetWasReelACat(GetAppropriateReelSet(), 1) && GetWasReelACat(GetAppropriateReelSet(), 2) && GetWasReelACat(GetAppropriateReelSet(), 3) && symbolImageIndex == 17)
			{
				return true;
			}
			return false;
		}

		public override void InitBonus()
		{
			// Sets up each bonus by its ID. Insta-spin mode mostly calls CheckPayoutStatus at
			// once, and timed steps rely on pSprite_DummyTimer finishing before UpdateBonus moves
			// on.
			base.InitBonus();
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if (GetCurrentBonusID() == 1)
			{
				if (!bInstaSpinsEnabled)
				{
					SetupTransInA(fTime);
					eSubGameState = 1;
				}
				else
				{
					CheckPayoutStatus();
				}
			}
			else if (GetCurrentBonusID() == 2)
			{
				if (bInstaSpinsEnabled)
				{
					CheckPayoutStatus();
					return;
				}
				pSprite_DummyTimer.QueueDummyAction(fTime, 1500f);
			}
			else if (GetCurrentBonusID() == 4)
			{
				// The whiskers pay becomes the bonus win amount, and the frame scales to its
				// minimum while the dummy timer runs for the same duration.
				m_i64BonusWinAmount = i64WhiskersBonusCredits;
				float fScaleDuration = bInstaSpinsEnabled ? 5f : 1000f;
				BeginGlobalReelframeScaleFromCurrentScale(fTime, GetGlobalScaleMin(), fScaleDuration);
				pSprite_DummyTimer.QueueDummyAction(fTime, fScaleDuration);
			}
			else if (GetCurrentBonusID() == 5)
			{
				bThereIsWhiskers = false;
				iFreeSpinMultiplier = 1;
				// The bonus guarantee applies when the free-spin win plus the offset falls short
				// of ten times the total bet. For example, with a bet of 400, an offset of 500 and
				// a win of 2000, 2500 < 4000, so it applies.
				bUseBonusGuarantee = m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < 10L * GetTotalBetAmount(bIsBonus: false);
				if (pWinstack != null)
				{
					pWinstack.SetBonusGuaranteeShouldAppear(bUseBonusGuarantee);
				}
				if (bInstaSpinsEnabled)
				{
					CheckPayoutStatus();
					return;
				}
				// The flash fades in over 250. While it covers the screen, the overlays, fonts and
				// logo are swapped; then it fades out and the frame scales back to 0.8.
				pSprite_WhiteSquareFade.QueueFade(fTime, 0f, 1f, 250f);
				fTime += 250f;
				for (int i = 0; i < 4; i++)
				{
					pSprite_FeatureTopOverlays[i].QueueFade(fTime, 0f, 0f);
				}
				for (int j = 0; j < 3; j++)
				{
					pSprite_FeatureFont[j].QueueFade(fTime, 0f, 0f);
					pSprite_FeatureFont[j].SetText(string.Empty);
				}
				pSprite_Logo.QueueFade(fTime, 0f, 1f, 50f);
				fTime += 250f;
				pSprite_WhiteSquareFade.QueueFade(fTime, 1f, 0f, 250f);
				pSprite_ReelFrame.ClearActionsQueue();
				pSprite_ReelFrame.QueueScale(fTime, pSprite_ReelFrame.GetScale(), 0.8f, 250f);
				pSprite_DummyTimer.QueueDummyAction(fTime, 0f);
				eSubGameState = 2;
			}
			else if (GetCurrentBonusID() == 6)
			{
				// Clears the free-spin picture pays and allows the next stinger before the 5000
				// wait.
				FadeOutPicturesPays();
				(pSlotCelebrationManager as OMGKittensHydraSlotCelebrations).SetHasPlayedStinger(false);
				if (bInstaSpinsEnabled)
				{
					CheckPayoutStatus();
					return;
				}
				pSprite_DummyTimer.QueueDummyAction(fTime, 5000f);
			}
		}

		/// <summary>
		/// Queues the whole intro sequence on absolute times counted from fTime. The dummy timer
		/// spans it all, so UpdateBonus waits for it before accepting a touch.
		/// </summary>
		private void SetupTransInA(float fTime)
		{
			float fStartTime = fTime;
			float period = 500f;
			pSprite_Logo.SetFadeLevel(0f);
			pSprite_BonusFont.SetFadeLevel(1f);
			BeginGlobalReelframeScaleFromCurrentScale(PhantomUtil.PhantomGetTimeMS(), GetGlobalScaleMin(), 1000f);
			// The "Bonus Triggered" text stays for 3000 while the frame scales down. Then the
			// intro music starts and the text fades out.
			fTime += 3000f;
			pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_OMGKittens.pSample_FreeSpinIntro, true);
			pSprite_BonusFont.QueueFade(fTime, 1f, 0f, 250f);
			fTime += 250f;
			// Shows the popups for multiplier (1), free spins (3) and, at slot 2, the whiskers
			// popup or popup 0, depending on bThereIsWhiskers.
			for (int i = 1; i < 4; i++)
			{
				if (bThereIsWhiskers && i == 2)
				{
					pSprite_FeatureTopOverlays[2].QueueFade(fTime, 0f, 1f, 250f);
				}
				else if (i == 2)
				{
					pSprite_FeatureTopOverlays[0].QueueFade(fTime, 0f, 1f, 250f);
				}
				else
				{
					pSprite_FeatureTopOverlays[i].QueueFade(fTime, 0f, 1f, 250f);
				}
			}
			for (int j = 0; j < 3; j++)
			{
				pSprite_FeatureFont[j].QueueFade(fTime, 0f, 1f, 250f);
			}
			fTime += 250f;
			// The meters start at 1x, 5 spins and 0 credits, and each matching trigger reel below
			// steps its own index by one.
			int[] iMultipliers = new int[5] { 1, 2, 3, 5, 10 };
			int iMultiplierIndex = 0;
			int iWhiskerCreditIndex = 0;
			long[] lWhiskerCredits = new long[5]
			{
				0L,
				50 * m_iBetPerLine,
				100 * m_iBetPerLine,
				200 * m_iBetPerLine,
				400 * m_iBetPerLine
			};
			int iFreeSpinIndex = 0;
			int[] iFreeSpinCounts = new int[5] { 5, 10, 15, 25, 50 };
			pSprite_FeatureFont[0].SetText(iMultipliers[iMultiplierIndex] + "x");
			if (bThereIsWhiskers)
			{
				pSprite_FeatureFont[2].SetText(HydraUtil.GetFormattedNumberStringFromPennies(lWhiskerCredits[0], true, m_iBetPerLine >= 100));
			}
			pSprite_FeatureFont[1].SetText(iFreeSpinCounts[iFreeSpinIndex].ToString());
			fTime += 500f;
			// For each trigger reel 0–3, the cat decides the feature: 0→multiplier, 4→free spins,
			// anything else→whisker credits. The popup slides in, a fireball fires, then the meter
			// text changes on impact.
			for (int k = 0; k < 4; k++)
			{
				int symbolImageIndex = pListReelSets.At(GetAppropriateReelSet()).GetSymbolImageIndex(k, 1);
				int iFeature;
				switch (symbolImageIndex)
				{
				case 0:
					iFeature = 0;
					break;
				case 4:
					iFeature = 1;
					break;
				default:
					iFeature = 2;
					break;
				}
				pSprite_FeatureReelOverlays[k].SetPhantomTexture(assetMap_OMGKittens.pTextures_ReelPopups[iFeature]);
				pSprite_FeatureReelOverlays[k].QueueFade(fTime, 0f, 1f, 1f);
				pSprite_FeatureReelOverlays[k].QueueMove(fTime, pPoint_FeatureReelPositionOffScreen[k], pPoint_FeatureReelPosition[k], period);
				fTime += period;
				pSprite_Fireball[k, iFeature].QueueFade(fTime, 0f, 1f, 1f);
				pSprite_Fireball[k, iFeature].QueueStartAnimation(fTime);
				pSprite_Fireball[k, iFeature].QueuePlaySound(fTime, assetMap_OMGKittens.pSample_FireballFire[k]);
				// Each reel takes 500 + 812.5 + 312.5 = 1625. The first reel starts at +4000, so
				// the four reels end at +10500.
				fTime += 812.5f;
				if (iFeature == 0)
				{
					iMultiplierIndex++;
					pSprite_FeatureFont[iFeature].QueueChangeText(fTime, iMultipliers[iMultiplierIndex] + "x");
				}
				else if (iFeature == 2)
				{
					iWhiskerCreditIndex++;
					pSprite_FeatureFont[iFeature].QueueChangeText(fTime, HydraUtil.GetFormattedNumberStringFromPennies(lWhiskerCredits[iWhiskerCreditIndex], true, m_iBetPerLine >= 100));
				}
				else if (iFeature == 1)
				{
					iFreeSpinIndex++;
					pSprite_FeatureFont[iFeature].QueueChangeText(fTime, iFreeSpinCounts[iFreeSpinIndex].ToString());
				}
				pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_OMGKittens.pSample_FireballHit[k]);
				fTime += 312.5f;
				pSprite_Fireball[k, iFeature].QueueFade(fTime, 1f, 0f, 0f);
			}
			// The touch prompt fades in only after the last fireball has finished.
			pSprite_TouchToStart.QueueFade(fTime, 1f, 150f);
			pSprite_DummyTimer.QueueDummyAction(fStartTime, fTime - fStartTime);
		}

		/// <summary>
		/// Advances bonuses by polling the dummy timer. For the intro bonus, a touch is accepted
		/// only after the queued sequence finishes and while in sub-state 1.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if (GetCurrentBonusID() == 1)
			{
				if (!bInstaSpinsEnabled)
				{
					if (pSprite_DummyTimer.ActionsComplete() && eSubGameState == 1)
					{
						// A touch fades out the intro music, starts the free-spin music, hides the
						// popups under the flash and moves to sub-state 3.
						if (UnityEngine.Input.GetMouseButtonUp(0))
						{
							pSprite_DummyTimer.QueueFadeOutSound(fTime, 250f, assetMap_OMGKittens.pSample_FreeSpinIntro);
							pSlotCelebrationManager.StartFreeSpinMusic();
							pSprite_WhiteSquareFade.QueueFade(fTime, 0f, 1f, 250f);
							pSprite_TouchToStart.QueueFade(fTime, 0f, 250f);
							fTime += 400f;
							for (int i = 0; i < 4; i++)
							{
								pSprite_FeatureReelOverlays[i].QueueFade(fTime, 0f, 0f);
							}
							pSprite_WhiteSquareFade.QueueFade(fTime, 1f, 0f, 250f);
							eSubGameState = 3;
							pSprite_DummyTimer.QueueDummyAction(fTime, 0f);
						}
					}
					else if (pSprite_DummyTimer.ActionsComplete() && eSubGameState == 3)
					{
						// Sub-state 5 marks the intro as done before control returns to the payout
						// flow.
						eSubGameState = 5;
						CheckPayoutStatus();
					}
				}
				else
				{
					CheckPayoutStatus();
				}
			}
			else if (GetCurrentBonusID() == 2)
			{
				if (pSprite_DummyTimer.ActionsComplete())
				{
					CheckPayoutStatus();
				}
			}
			else if (GetCurrentBonusID() == 5)
			{
				// After the end transition, the free-spin music stops, the outro plays and
				// sub-state 0 is set.
				if (eSubGameState == 2 && pSprite_DummyTimer.ActionsComplete())
				{
					pSlotCelebrationManager.StopFreeSpinMusic(250f);
					pSprite_DummyTimer.QueueFadeInSound(fTime, 250f, assetMap_OMGKittens.pSample_FreeSpinOutro, false, 100);
					eSubGameState = 0;
					CheckPayoutStatus();
				}
			}
			else if (GetCurrentBonusID() == 6)
			{
				if (pSprite_DummyTimer.ActionsComplete())
				{
					CheckPayoutStatus();
				}
			}
			else if (GetCurrentBonusID() == 4 && pSprite_DummyTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		public override void CalibrateFreeSpins()
		{
			// Switches to the free-spin sets: the base sets 0 and 2 are turned off, set 1 is
			// randomised and shown, and set 3 is shown.
			pListReelSets.At(0).SetIsActive(isActive: false);
			pListReelSets.At(0).SetIsVisible(isVisible: false);
			pListReelSets.At(0).SetDoBroadcastLineInfo(doesBroadcast: false);
			pListReelSets.At(2).SetIsActive(isActive: false);
			pListReelSets.At(2).SetIsVisible(isVisible: false);
			pListReelSets.At(1).RandomizeReels();
			pListReelSets.At(1).SetIsActive(isActive: true);
			pListReelSets.At(1).SetIsVisible(isVisible: true);
			pListReelSets.At(1).SetDoBroadcastLineInfo(doesBroadcast: true);
			for (int i = 0; i < 5; i++)
			{
				// Each free-spin cat reel is placed at a strip stop from GetCatReelStop, using a
				// random index from IntRange(0, 4).
				pListReelSets.At(3).GetHydraSlotReel(i).SetReelPosition(OMGKMath.GetCatReelStop(3, i, SDRandomSingleton.Instance.IntRange(0, 4)));
			}
			pListReelSets.At(3).SetIsActive(isActive: true);
			pListReelSets.At(3).SetIsVisible(isVisible: true);
		}

		public override void CalibrateNormalSpins()
		{
			ClearFreeSpinWinOffset();
			pListReelSets.At(0).SetIsActive(isActive: true);
			pListReelSets.At(0).SetIsVisible(isVisible: true);
			pListReelSets.At(0).SetDoBroadcastLineInfo(doesBroadcast: true);
			pListReelSets.At(2).SetIsActive(isActive: true);
			// The base cat set stays active but hidden. ResetSpinBasedVariables shows it at the
			// next spin, and ClearOverlaysAndSetSymbolTypes hides it again after the landing.
			pListReelSets.At(2).SetIsVisible(isVisible: false);
			pListReelSets.At(1).EndPaylineCycle();
			pListReelSets.At(1).SetIsActive(isActive: false);
			pListReelSets.At(1).SetIsVisible(isVisible: false);
			pListReelSets.At(1).SetDoBroadcastLineInfo(doesBroadcast: false);
			pListReelSets.At(3).SetIsActive(isActive: false);
			pListReelSets.At(3).SetIsVisible(isVisible: false);
		}

		/// <summary>
		/// Leaving free spins uses very short fades of 10.
		/// </summary>
		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 10f;
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 10f;
		}

		public void InitCheatGraphics()
		{
			pPalette_CheatButtons = new HydraPhantomButtonPalette();
			pPalette_CheatButtons.SetActive(isActive: false);
			pPalette_CheatButtons.SetVisible(isVisible: true);
			PhantomTexture phantomTexture = assetMap_OMGKittens.pTextures_CheatButtonGraphics[0];
			for (int i = 0; i < pCheatButtons.Length; i++)
			{
				// Buttons stack down the screen 30 pixels apart on a 720 base. For example, i = 2
				// gives y = 120/720 ≈ 0.167, and button 5 drops a further 20/720.
				PhantomRect phantomRect = new PhantomRect(0.12890625f, (60f + 30f * (float)i) / 720f, 0.015625f, 0.027777778f);
				if (i == 5)
				{
					phantomRect.y += 0.027777778f;
				}
				PhantomRect phantomRect2 = phantomRect;
				pCheatButtons[i] = new HydraPhantomButton(phantomRect2, phantomRect2.Center(), phantomTexture, phantomTexture, phantomTexture, phantomTexture);
				pCheatButtons[i].SetEnabled(isEnabled: true);
				pCheatButtons[i].SetVisible(isVisible: true);
				pCheatButtons[i].buttonEventHandler = HandleCheatButtonEvent;
				pCheatButtons[i].SetScale(0.2f);
				pPalette_CheatButtons.AddButton(pCheatButtons[i], false);
				// Every button starts at state 0, its first texture.
				iCheatButtonState[i] = 0;
			}
		}

		public void ResetCheatButtons()
		{
			for (int i = 0; i < pCheatButtons.Length; i++)
			{
				pCheatButtons[i].SetEnabled(isEnabled: true);
				iCheatButtonState[i] = 0;
				// The texture for state 0 is reloaded, since every state was just set to 0.
				PhantomTexture phantomTexture = assetMap_OMGKittens.pTextures_CheatButtonGraphics[iCheatButtonState[i]];
				pCheatButtons[i].SetButtonTextures(phantomTexture, phantomTexture, phantomTexture, phantomTexture);
			}
		}

		public void HandleCheatButtonEvent(ButtonEvent e)
		{
			if (!PhantomGame.CONFIG_IsCheatingEnabled)
			{
				return;
			}
			for (int i = 0; i < pCheatButtons.Length; i++)
			{
				pCheatButtons[i].SetEnabled(isEnabled: true);
				if (!pCheatButtons[i].WasClicked())
				{
					continue;
				}
				// Each click advances the state: button 4 cycles 0–4, and the other buttons cycle
				// 0–3. The texture array needs at least five entries.
				iCheatButtonState[i]++;
				if (i == 4 && iCheatButtonState[i] > 4)
				{
					iCheatButtonState[i] = 0;
				}
				else if (i < 4 && iCheatButtonState[i] > 3)
				{
					iCheatButtonState[i] = 0;
				}
				else if (i == 5 && iCheatButtonState[i] > 3)
				{
					iCheatButtonState[i] = 0;
				}
				PhantomTexture phantomTexture = assetMap_OMGKittens.pTextures_CheatButtonGraphics[iCheatButtonState[i]];
				pCheatButtons[i].SetButtonTextures(phantomTexture, phantomTexture, phantomTexture, phantomTexture);
			}
		}

		public override void HandleCheatInput()
		{
			if (!PhantomGame.CONFIG_IsCheatingEnabled)
			{
				return;
			}
			// The cheat window updates inside its own draw region, and the previous region is
			// restored afterwards.
			PhantomRect unscaledDrawRegionRect = DrawUtils.GetUnscaledDrawRegionRect();
			DrawUtils.SetDrawRegion(pRect_CheatSubregion);
			pCheatWindow.Update();
			DrawUtils.SetDrawRegion(unscaledDrawRegionRect);
			bool bFoundCheatReel = false;
			PhantomPoint currentMouseCoord = PhantomUtil.GetCurrentMouseCoord();
			// On release, a cheat drag ends, and any pending credits are awarded or a finished
			// countup clears the lines.
			if (PhantomUtil.IsMouseButtonUp())
			{
				bIsCheatingReels = false;
				if (NeedToAwardRemainingCredits())
				{
					AwardRemainingCredits();
					bHaveHandledInputEvent = true;
				}
				else if (IsCountupAndSpinCompleted())
				{
					ClearWinningLines();
					EndPaylineCycling();
				}
			}
			// A press while no reel is spinning resets the cat reels to stop 7. It then looks for
			// a reel under the pointer among the active sets, skipping the cat set.
			if (PhantomUtil.IsMouseButtonDown() && !AreAnyReelsSpinning())
			{
				fCheatLastYPos = currentMouseCoord.y;
				cheatReel[0] = -1;
				cheatReel[1] = -1;
				for (int i = 0; i < pListReelSets.At(GetAppropriateCatReelSet()).GetNumberOfReels(); i++)
				{
					pListReelSets.At(GetAppropriateCatReelSet()).GetHydraSlotReel(i).SetReelPosition(7);
				}
				for (int j = 0; j < pListReelSets.Size(); j++)
				{
					if (!pListReelSets.At(j).GetIsActive() || j == GetAppropriateCatReelSet())
					{
						continue;
					}
					for (int k = 0; k < pListReelSets.At(j).GetNumberOfReels(); k++)
					{
						if (pListReelSets.At(j).GetClipRectForReel(k).Contains(currentMouseCoord))
						{
							cheatReel[0] = j;
							cheatReel[1] = k;
							bFoundCheatReel = true;
							break;
						}
					}
				}
				if (bFoundCheatReel)
				{
					bIsCheatingReels = true;
					fCheatLastYPos = currentMouseCoord.y;
				}
			}
			if (bIsCheatingReels && PhantomUtil.IsMouseButtonBeingHeld())
			{
				// The reel shifts one step per 0.025 of drag, truncated toward zero. A drag of
				// 0.06 gives (int)2.4 = 2, shifting the reel by -2.
				float fDragDistance = currentMouseCoord.y - fCheatLastYPos;
				if (fDragDistance >= 0.025f || fDragDistance <= -0.025f)
				{
					int iShiftSteps = (int)(fDragDistance / 0.025f);
					pListReelSets.At(cheatReel[0]).CheatShiftReel(cheatReel[1], 0 - iShiftSteps, fCheatLastYPos);
					// The dragged set keeps its cheat positions, and every other active set is
					// told to hold its current positions.
					for (int l = 0; l < pListReelSets.Size(); l++)
					{
						if (pListReelSets.At(l) != null && pListReelSets.At(l).GetIsActive())
						{
							if (l == cheatReel[0])
							{
								pListReelSets.At(l).SetReelsToCheat();
							}
							else
							{
								pListReelSets.At(l).SetReelsToCheatCurrentReelPositions();
							}
						}
					}
					fCheatLastYPos = currentMouseCoord.y;
					bHaveHandledInputEvent = true;
				}
			}
			// Key code 99 toggles celebrations. Key code 116 toggles the testing helpers when they
			// are enabled in the configuration.
			if (PhantomUtil.GetKeyReleased() == 99 && pSlotCelebrationManager != null)
			{
				pSlotCelebrationManager.SetShowCelebrations(!pSlotCelebrationManager.GetShowCelebrations());
			}
			else if (PhantomUtil.GetKeyReleased() == 116 && HydraReelSlotGame.CONFIG_ShowTestingHelpers)
			{
				ToggleTestingHelpers();
			}
		}

		protected override void HandleWinningSpin(long lWinAmount)
		{
			base.HandleWinningSpin(lWinAmount);
			// The logo is hidden on a win and shown again at the next spin in normal play.
			pSprite_Logo.SetFadeLevel(0f);
		}

		protected PhantomArrayList<SlotSymbolPosition> GetSlotSymbolPositionsForPayline(int iPaylineIndex)
		{
			PhantomArrayList<SlotSymbolPosition> phantomArrayList = new PhantomArrayList<SlotSymbolPosition>();
			// A payline index of -1, as used for scatter lines, gives an empty list. Otherwise
			// there is one (reel, row) position per entry of the shape.
			if (iPaylineIndex > -1)
			{
				int[][] paylineShapes = pPaylineConfigData.GetPaylineShapes();
				int[] iPaylineShape = paylineShapes[iPaylineIndex];
				for (int i = 0; i < iPaylineShape.Length; i++)
				{
					phantomArrayList.Add(new SlotSymbolPosition(i, iPaylineShape[i]));
				}
			}
			return phantomArrayList;
		}

		/// <summary>
		/// Stops reels in sequence: each landing stops the next reel 500 later. Any anticipation
		/// sound or frame still running is stopped first.
		/// </summary>
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);
			float fTime = PhantomUtil.PhantomGetTimeMS();
			OMGKittensHydraReelSet oMGKittensHydraReelSet = pListReelSets.At(iSetID) as OMGKittensHydraReelSet;
			if (assetMap_OMGKittens.pSample_Anticipation.IsPlaying())
			{
				assetMap_OMGKittens.pSample_Anticipation.Stop();
				assetMap_OMGKittens.pSample_AnticipationStop.Play();
			}
			pSprite_Anticipation.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
			// When reel 3 lands with cats on reels 0–3, reel 4 of both the main and cat sets is
			// given a 2000 stop under the anticipation effect, and the free-spin music fades.
			if (iReelID == 3 && GetWasReelACat(GetAppropriateCatReelSet(), 0) && GetWasReelACat(GetAppropriateCatReelSet(), 1) && GetWasReelACat(GetAppropriateCatReelSet(), 2) && GetWasReelACat(GetAppropriateCatReelSet(), 3))
			{
				if (!bInstaSpinsEnabled)
				{
					pSprite_DummyTimer.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMap_OMGKittens.pSample_Reel4KittenHit);
					StopStoryboardMusic(250f);
					assetMap_OMGKittens.pSample_Anticipation.Play();
					pListReelSets.At(GetAppropriateReelSet()).StopReel(4, 2000f);
					pListReelSets.At(GetAppropriateCatReelSet()).StopReel(4, 2000f);
					pSprite_Anticipation.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
					if (IsDoingFreeSpins)
					{
						pSlotCelebrationManager.FadeOutFreeSpinMusic(250f);
					}
				}
			}
			else if (iReelID < 4)
			{
				oMGKittensHydraReelSet.StopReel(iReelID + 1, 500f);
			}
			// When reel 4 lands as a fifth cat or a bonus 17 after four cats, a hit sound plays
			// outside insta-spin mode.
			if (iReelID == 4 && GetWasReelACat(GetAppropriateCatReelSet(), 0) && GetWasReelACat(GetAppropriateCatReelSet(), 1) && GetWasReelACat(GetAppropriateCatReelSet(), 2) && GetWasReelACat(GetAppropriateCatReelSet(), 3) && (GetWasReelACat(GetAppropriateCatReelSet(), 4) || pListReelSets.At(GetAppropriateCatReelSet()).GetSymbolImageIndex(iReelID, 1) == 17) && !bInstaSpinsEnabled)
			{
				pSprite_DummyTimer.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMap_OMGKittens.pSample_Reel5KittenHit);
			}
			if (IsDoingFreeSpins && pListReelSets.At(GetAppropriateCatReelSet()).GetSymbolImageIndex(iReelID, 1) == 8 && bThereIsWhiskers && !bInstaSpinsEnabled)
			{
				// Range(0, 8) returns 0–7, so the meow array must hold at least eight samples.
				int iMeowIndex = UnityEngine.Random.Range(0, 8);
				pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_OMGKittens.pSample_WhiskersMeow[iMeowIndex], false);
			}
		}

		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			// Clears the multiplier flag and picture pay, and shows the cat set again for the new
			// spin.
			bAddCatMultiplier = false;
			if (!IsDoingFreeSpins)
			{
				pSprite_Logo.SetFadeLevel(1f);
			}
			// This must come before SetMultiplierSymbolSprite, which writes the new value for this
			// spin.
			iFifthCatMultiplier = -1;
			(pListReelSets.At(GetAppropriateReelSet()) as OMGKittensHydraReelSet).SetIsPicturePay(false, false, 1);
			pListReelSets.At(GetAppropriateCatReelSet()).SetIsVisible(isVisible: true);
			SetMultiplierSymbolSprite();
			bUseBonusGuarantee = false;
			if (pWinstack != null)
			{
				pWinstack.ResetForNewSpin();
				pWinstack.SetBonusGuaranteeShouldAppear(false);
				MakeWinstackInvisible();
			}
		}

		protected override void UpdateSprites()
		{
			// The reel frame's scale is passed to the current main set every update, so its
			// symbols scale with the frame.
			GetGlobalReelframeScalingSprite().Update();
			(pListReelSets.At(GetAppropriateReelSet()) as OMGKittensHydraReelSet).SetGlobalScale(GetGlobalReelframeScalingSprite().GetScale());
		}

		/// <summary>
		/// In normal play the multiplier is the fifth-cat value when matched, else 1. In free spins
		/// it is multiplied by iFreeSpinMultiplier; for example, 3 × 5 = 15. A multiplier of 100
		/// queues the roar on every call.
		/// </summary>
		public override int GetMultiplierForPayout()
		{
			if (!IsDoingFreeSpins)
			{
				if (bAddCatMultiplier)
				{
					if (iFifthCatMultiplier == 100)
					{
						pSprite_DummyTimer.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMap_OMGKittens.pSample_TigerRoar);
					}
					return (iFifthCatMultiplier < 0) ? 1 : iFifthCatMultiplier;
				}
				return 1;
			}
			if (bAddCatMultiplier)
			{
				return (iFifthCatMultiplier < 0) ? iFreeSpinMultiplier : (iFifthCatMultiplier * iFreeSpinMultiplier);
			}
			return iFreeSpinMultiplier;
		}

		protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
		{
			// Raises the free-spin win so that win plus offset reaches ten times the total bet.
			// For example, with a bet of 400, an offset of 500 and a win of 2000, the win becomes
			// 3500.
			if (m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < 10L * GetTotalBetAmount(bIsBonus: false))
			{
				m_i64FreeSpinWinAmount = 10L * GetTotalBetAmount(bIsBonus: false) - i64BonusGuaranteeOffset;
			}
			line.creditsWon = m_i64FreeSpinWinAmount;
			line.text = GetFreeSpinsPaidText(line.creditsWon);
			pListReelSets.At(GetAppropriateReelSet()).AddWinningLine(line);
		}

		public override void HandleShowPaycharts(SlotEvent e)
		{
			assetMap_HydraBase.pSample_help.Play();
		}

		public override void HandleNextPaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_helpNext[1].Play();
		}

		public override void HandlePreviousPaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_helpPrevious[1].Play();
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
		}

		public override string GetBonusPaidText(long credits)
		{
			// The whiskers label is used when the newest bonus on the stack is ID 4; all other
			// bonuses use the base text.
			if (m_CurrentBonusStack.Last() != null && m_CurrentBonusStack.Last().iUniqueID == 4)
			{
				string arg = string.Empty;
				arg = ((!ShowAsCash) ? PhantomSlotUtil.GetCreditsString(credits, SlotMachineDenominations.PENNY, ShowAsCash, false, !SlotGame.CONFIG_usingCredits, m_iBetPerLine) : HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100));
				return "Whiskers Scatter Pay: " + arg;
			}
			return base.GetBonusPaidText(credits);
		}

		public override bool CollectablesEnabled()
		{
			return true;
		}

		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			// Positions count as reels × visible rows of reel 0 on set 0, for example 5 × 4 = 20.
			int iPositionCount = pListReelSets[0].GetNumberOfReels() * pListReelSets[0].GetNumberOfVisibleRowsForReel(0);
			collectableInfo.SetReelSetInfo(2, iPositionCount, -1);
			collectableInfo.SetReelSetInfo(3, iPositionCount, 92);
			for (int i = 0; i < pListReelSets[0].GetNumberOfReels(); i++)
			{
				pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, i, 63);
				pSlotCollectablesManager.filterTableController.ReelFilterAdd(1, i, 63);
			}
			// The cat sets 2 and 3 list symbols 0–11 and 17–23; symbols 12–16 are left out.
			for (int j = 2; j < 4; j++)
			{
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(j, 17);
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(j, 18);
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(j, 19);
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(j, 20);
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(j, 4);
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(j, 5);
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(j, 6);
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(j, 7);
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(j, 0);
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(j, 1);
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(j, 2);
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(j, 3);
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(j, 8);
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(j, 9);
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(j, 10);
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(j, 11);
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(j, 22);
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(j, 21);
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(j, 23);
			}
		}
	}
}
