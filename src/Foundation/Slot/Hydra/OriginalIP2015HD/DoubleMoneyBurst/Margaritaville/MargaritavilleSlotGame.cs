/*
 * Builds and runs a two-reel-set slot game: set 0 is the base game and set 1 the free-spin game.
 * Each set has two stacked reels (0–1) made of sub-reels and three ordinary reels (2–4), and draws
 * from one of two 56-entry symbol tables indexed by symbol ID. The engine calls the Init*
 * overrides in order: assets, math, symbols, reel sets, then sprites, celebrations and infotexts.
 * During free spins the reel-4 parrot pieces (IDs 48–53) turn neighbouring symbols into their wild
 * versions (ID + 12) and drive an overlay animation. Entering and leaving free spins are two-step
 * substate machines gated by pSprite_DummyTimer and a click or insta-spin.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.DoubleMoneyBurst.Margaritaville
{
	/// <summary>
	/// With these options the IL2CPP build leaves out runtime null, array-bounds and divide-by-zero
	/// checks for this class, so every index used here must stay within the sizes allocated in the
	/// constructor and in InitPhantomSprites.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class MargaritavilleSlotGame : OIPDoubleMoneyBurstSlotGame
	{
		/// <summary>
		/// Shared by the free-spin transitions. 0 means waiting for a click or insta-spin, and 1
		/// means waiting for the dummy timer before calling CheckPayoutStatus. InitFSTransIn and
		/// InitFSTransOut both reset it to 0.
		/// </summary>
		private int iSubstate;
		/// <summary>
		/// Height of coords rect 23, read in InitSymbolLists. It is the step used to offset the
		/// parrot-land effect for each parrot piece.
		/// </summary>
		private float fSymbolHeight;
		protected MargaritavilleAssetMap assetMap_Margaritaville;
		/// <summary>
		/// Created from a tilemap at fade 0. UpdateParrotBonus ends the parrot bonus once this
		/// sprite has no queued actions.
		/// </summary>
		private PhantomSprite pSprite_Parrot;
		private PhantomSprite pSprite_FreeSpinMusicTimer;
		/// <summary>
		/// Uses five entries on one sprite. InitBonus disables it for bonus ID 94 and enables it
		/// again for 95.
		/// </summary>
		protected HydraInfotext pInfotext_Base;
		/// <summary>
		/// Symbol ID that the "Top Four Locked" cheat forces next. It cycles 0..11 and is reset to
		/// 0 by the reset cheat.
		/// </summary>
		private int iTriggerCycleTop;
		/// <summary>
		/// Same as iTriggerCycleTop, for the bottom-half cheat.
		/// </summary>
		private int iTriggerCycleBot;
		/// <summary>
		/// Base-game symbols, indexed by symbol ID 0..55. They are used by reel set 0.
		/// </summary>
		public HydraSymbol[] pSymbols_Main;
		/// <summary>
		/// Free-spin symbols, indexed by the same IDs. They carry the tall-piece links, the wild
		/// versions and the parrot settings, and are used by reel set 1.
		/// </summary>
		public HydraSymbol[] pSymbols_Free;
		/// <summary>
		/// Indexed [reel set][reel]. InitPhantomSprites sizes each row to the set's reel count.
		/// Only reels 2 and up are updated and drawn.
		/// </summary>
		private PhantomSprite[][] pSprites_BonusHits;
		/// <summary>
		/// Parallel to pSprites_BonusHits and built from its own clone of the same composition. It
		/// is updated and drawn alongside it in RenderSymbolOverlayLayer.
		/// </summary>
		protected PhantomSprite[][] pSprites_BonusTrigger;
		private PhantomSprite pSprite_ReelFrame;
		/// <summary>
		/// Normalized screen centre shared by every full-screen animation and ambiance sprite.
		/// </summary>
		protected PhantomPoint pPoint_WorldMid;
		protected PhantomSprite pSprite_ParrotLand;
		protected PhantomSprite pSprite_ParrotPay;
		protected PhantomSprite pSprite_FreeSpinsIntroEnter;
		protected PhantomSprite pSprite_FreeSpinsIntroEnterTwenty;
		protected PhantomSprite pSprite_FreeSpinsIntroExit;
		protected PhantomSprite pSprite_FreeSpinsIntroExitTwenty;
		protected PhantomSprite pSprite_FreeSpinsOutroEnter;
		protected PhantomSprite pSprite_FreeSpinsOutroExit;
		protected PhantomSprite pSprite_TallyFont;
		protected PhantomSprite pSprite_AnticipationSmallTop;
		protected PhantomSprite pSprite_AnticipationSmallBot;
		protected PhantomSprite pSprite_AnticipationLarge;
		protected PhantomSprite pSprite_TopLockedFrame;
		protected PhantomSprite pSprite_BotLockedFrame;
		protected PhantomSprite pSprite_Retrigger;
		protected PhantomSprite pSprite_BGAmbiance;
		protected PhantomSprite pSprite_FGAmbiance;
		/// <summary>
		/// Looping ambiance that the free-spin transitions move into layer 1 of whichever intro or
		/// outro composition is playing. The other compositions get the empty sprite in that layer.
		/// </summary>
		protected PhantomSprite pSprite_FGAmbianceForTransitions;
		protected PhantomSprite pSprite_Birds;
		protected PhantomSprite pSprite_Waves;
		/// <summary>
		/// Placeholder put into composition layers to blank them. It is swapped out whenever a
		/// transition needs the ambiance layer.
		/// </summary>
		protected PhantomSprite pSprite_EmptySprite;
		protected PhantomSprite[][] pSprite_BonusAnim;
		/// <summary>
		/// Indexed [reel][row], 5×7. Reels 0–1 get rows 0–4 and reels 2–4 get rows 0–6. Unfilled
		/// slots stay null, and the overlay loops skip them.
		/// </summary>
		protected PhantomSprite[][] pSprites_WildPay;
		/// <summary>
		/// Only allocates containers and empty sprites. Their content comes from the asset map in
		/// InitPhantomSprites, which must run before any of these sprites are drawn.
		/// </summary>
		public MargaritavilleSlotGame()
		{
			// 56 slots cover symbol IDs 0..55. InitSymbolLists fills every slot.
			this.pSymbols_Main = new HydraSymbol[56];
			this.pSymbols_Free = new HydraSymbol[56];
			// Outer size 2 matches the two reel sets. The inner arrays are created in
			// InitPhantomSprites once the reel counts are known.
			this.pSprites_BonusHits = new PhantomSprite[2][];
			this.pSprites_BonusTrigger = new PhantomSprite[2][];
			this.pSprite_ReelFrame = new PhantomSprite();
			this.pPoint_WorldMid = new PhantomPoint(0.5f, 0.5f);
			this.pSprite_ParrotLand = new PhantomSprite();
			this.pSprite_ParrotPay = new PhantomSprite();
			this.pSprite_FreeSpinsIntroEnter = new PhantomSprite();
			this.pSprite_FreeSpinsIntroEnterTwenty = new PhantomSprite();
			this.pSprite_FreeSpinsIntroExit = new PhantomSprite();
			this.pSprite_FreeSpinsIntroExitTwenty = new PhantomSprite();
			this.pSprite_FreeSpinsOutroEnter = new PhantomSprite();
			this.pSprite_FreeSpinsOutroExit = new PhantomSprite();
			this.pSprite_TallyFont = new PhantomSprite();
			this.pSprite_AnticipationSmallTop = new PhantomSprite();
			this.pSprite_AnticipationSmallBot = new PhantomSprite();
			this.pSprite_AnticipationLarge = new PhantomSprite();
			this.pSprite_TopLockedFrame = new PhantomSprite();
			this.pSprite_BotLockedFrame = new PhantomSprite();
			this.pSprite_Retrigger = new PhantomSprite();
			this.pSprite_BGAmbiance = new PhantomSprite();
			this.pSprite_FGAmbiance = new PhantomSprite();
			this.pSprite_FGAmbianceForTransitions = new PhantomSprite();
			this.pSprite_Birds = new PhantomSprite();
			this.pSprite_Waves = new PhantomSprite();
			this.pSprite_EmptySprite = new PhantomSprite();
			this.pSprite_BonusAnim = new PhantomSprite[5][];
			this.pSprites_WildPay = new PhantomSprite[5][];
		}
		/// <summary>
		/// Runs the base Awake first, then turns on the mesh-renderable pixel hack and fixes the
		/// test bonus type at 0.
		/// </summary>
		public override void Awake()
		{
			base.Awake();
			base.UsePhantomSpriteMeshRenderablePixelHack = true;
			this.iTestBonusType = 0;
		}
		public override bool CollectablesEnabled()
		{
			return true;
		}
		/// <summary>
		/// Both reel sets report 26 visible symbols. That is the sum of the per-reel counts given
		/// to the reel constructors: set 0 has 2 stacked reels × 4 one-symbol sub-reels plus 3 × 6,
		/// and set 1 has 2 × 2 two-symbol sub-reels plus 3 × 6. The rest of the method registers
		/// reel filters on set 1.
		/// </summary>
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			int iVisibleSymbolsOnSet = 26;
			collectableInfo.SetReelSetInfo(0, iVisibleSymbolsOnSet, -1);
			collectableInfo.SetReelSetInfo(1, iVisibleSymbolsOnSet, 92);
			// Adds filters for sub-reel 1 and then sub-reel 0 on reels 0 and 1 of set 1.
			this.AddReelFiltersForLockedSubReels(false);
			this.AddReelFiltersForLockedSubReels(true);
			// Reels 2–4 of set 1 each get filter value 63.
			for (int i = 2; i < 5; i++)
			{
				this.pSlotCollectablesManager.filterTableController.ReelFilterAdd(1, i, 63);
			}
		}
		/// <summary>
		/// Picks one sub-reel ID: 0 for the top half, 1 for the bottom. The half-open range [first,
		/// end) always holds exactly that one ID, and it is added as a filter on set 1 for reels 0
		/// and 1.
		/// </summary>
		private void AddReelFiltersForLockedSubReels(bool bIsTop)
		{
			int iFirstSubReelID = (!bIsTop) ? 1 : 0;
			int iEndSubReelID = (!bIsTop) ? 2 : 1;
			for (int i = 0; i < 2; i++)
			{
				for (int j = iFirstSubReelID; j < iEndSubReelID; j++)
				{
					this.pSlotCollectablesManager.filterTableController.ReelFilterAdd(1, i, j);
				}
			}
		}
		/// <summary>
		/// Only unique ID 0 has a display name. Every other ID returns an empty string.
		/// </summary>
		public static string GetBonusStatsName(int iUniqueID)
		{
			if (iUniqueID == 0)
			{
				return "Free Spins";
			}
			return string.Empty;
		}
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			// The base bundles load first. The indexer throws KeyNotFoundException if
			// "Margaritaville.unity3d" is missing from pLoadedBundles, so the game asset map would
			// never be created.
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			this.SetGraphicsMode(2);
			this.assetMap_Margaritaville = new MargaritavilleAssetMap(pLoadedBundles["Margaritaville.unity3d"], stageWidth, stageHeight);
		}
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			// 100 paylines, all counted in the bet, with 2 lines per bet unit. The bet per line
			// starts at the global default.
			this.m_iNumberOfPaylines = 100;
			this.m_iLinesPerBet = 2L;
			this.m_iPaylinesBetCount = this.m_iNumberOfPaylines;
			this.m_iBetPerLine = (long)SlotGame.CONFIG_defaultBetPerLine;
		}
		protected override void InitPaylineConfigData()
		{
			base.InitPaylineConfigData();
			// Replaces whatever the base set up with the 100-line payline file from the base asset
			// map. InitReelSets later reads shapes and colors from it.
			this.pPaylineConfigData = new PaylineConfigData(this.assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_100_LinesDoubleMoneyBurst"));
		}
		public override void InitPaycharts()
		{
			base.InitPaycharts();
			// Adds one page per help texture, each on the shared background. Page i uses coords
			// rect 4 − i, so three pages would use rects 4, 3 and 2.
			for (int i = 0; i < this.assetMap_Margaritaville.pTextures_HelpPage.Length; i++)
			{
				this.m_pPaychartObject.AddPaychartPage(this.assetMap_Margaritaville.pTexture_HelpBKG);
				this.m_pPaychartObject.AddElementTexture(this.assetMap_Margaritaville.pTextures_HelpPage[i], this.assetMap_Margaritaville.coords_Margaritaville.GetRect(4 - i), i, false, MaskMode.PM_STANDARD);
			}
		}
		/// <summary>
		/// Does not call the base. The loader must be attached before InitMathVars reads it.
		/// </summary>
		public override void InitMathModel()
		{
			this.mathModel = new MargaritavilleMathClass();
			this.mathModel.SetMathLoader(this.assetMap_Margaritaville.math_Margaritaville);
			this.mathModel.InitMathVars();
		}
		protected override void InitSymbolPays()
		{
			base.InitSymbolPays();
			// One row of 5 pays per symbol. InitSymbolLists reads rows 0..55, so MAX_SYMBOL_COUNT
			// must be at least 56.
			this.iSymbolPay = new int[MAX_SYMBOL_COUNT][];
			for (int i = 0; i < MAX_SYMBOL_COUNT; i++)
			{
				this.iSymbolPay[i] = new int[5];
			}
			(this.mathModel as MargaritavilleMathClass).InitSymbolPays(this.iSymbolPay);
		}
		protected override void InitSymbolRanks()
		{
			base.InitSymbolRanks();
			// Only IDs 0..7 get explicit ranks, each equal to its ID. Higher IDs keep whatever
			// InitSymbolRanks in the base assigned.
			this.iSymbolRank[0] = 0;
			this.iSymbolRank[1] = 1;
			this.iSymbolRank[2] = 2;
			this.iSymbolRank[3] = 3;
			this.iSymbolRank[4] = 4;
			this.iSymbolRank[5] = 5;
			this.iSymbolRank[6] = 6;
			this.iSymbolRank[7] = 7;
		}
		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();
			this.reelPlateDrawable = this.assetMap_Margaritaville.pTexture_ReelPlateDrawable;
			this.freeSpinReelPlateDrawable = this.assetMap_Margaritaville.pTexture_FreeSpinReelPlateDrawable;
		}
		/// <summary>
		/// Builds the two symbol tables in parallel from the same pay rows, then layers on wild,
		/// scatter, render, tall-piece and wild-version settings. The three helper calls at the end
		/// depend on every symbol object already existing.
		/// </summary>
		protected override void InitSymbolLists()
		{
			int iSymbolID = 0;
			// Rect 23's height is the one-symbol step used when positioning parrot effects.
			this.fSymbolHeight = this.assetMap_Margaritaville.coords_Margaritaville.GetRect(23).h;
			for (iSymbolID = 0; iSymbolID < 56; iSymbolID++)
			{
				HydraSymbol hydraSymbol;
				// IDs 54 and 55 get no tilemap. Their look comes from the bonus-trigger
				// composition attached below.
				if (iSymbolID != 54 && iSymbolID != 55)
				{
					hydraSymbol = new HydraSymbol(iSymbolID, this.assetMap_Margaritaville.pAnimTilemap_Main[iSymbolID], 0.09277344f, 0.12326389f);
				}
				else
				{
					hydraSymbol = new HydraSymbol(iSymbolID, null, 0.09277344f, 0.12326389f);
				}
				// iSymbolRank must also cover index 55, since every ID reads its rank.
				hydraSymbol.SetSymbolPay(this.iSymbolPay[iSymbolID]);
				hydraSymbol.SetSymbolRank(this.iSymbolRank[iSymbolID]);
				this.pSymbols_Main[iSymbolID] = hydraSymbol;
			}
			for (iSymbolID = 0; iSymbolID < 56; iSymbolID++)
			{
				HydraSymbol hydraSymbol2;
				if (iSymbolID != 54 && iSymbolID != 55)
				{
					hydraSymbol2 = new HydraSymbol(iSymbolID, this.assetMap_Margaritaville.pAnimTilemap_Free[iSymbolID], 0.09277344f, 0.12326389f);
				}
				else
				{
					hydraSymbol2 = new HydraSymbol(iSymbolID, null, 0.09277344f, 0.12326389f);
				}
				hydraSymbol2.SetSymbolPay(this.iSymbolPay[iSymbolID]);
				// Free symbols also get an any-symbol pay equal to their own row, plus a wild-only
				// pay taken from symbol 0's row for every ID.
				hydraSymbol2.SetAnySymbolPay(this.iSymbolPay[iSymbolID]);
				hydraSymbol2.SetWildOnlySymbolPay(this.iSymbolPay[0]);
				this.pSymbols_Free[iSymbolID] = hydraSymbol2;
			}
			// 0, 24 and 36 are the three tall pieces of symbol 0 (see SetupTallSymbols), so the
			// whole tall version of symbol 0 is wild in both sets.
			this.pSymbols_Main[0].SetWildBehavior(true, true);
			this.pSymbols_Main[24].SetWildBehavior(true, true);
			this.pSymbols_Main[36].SetWildBehavior(true, true);
			this.pSymbols_Main[0].SetToAnimateOnce();
			// Symbol 54 is scatter and bonus but explicitly not wild. 55 only gets the
			// second-layer render and the bonus-trigger composition.
			this.pSymbols_Main[54].SetIsScatterSymbol(true);
			this.pSymbols_Main[54].SetIsBonusSymbol(true);
			this.pSymbols_Main[54].SetRenderBehavior(true, true);
			this.pSymbols_Main[54].SetWildBehavior(false, false);
			this.pSymbols_Main[55].SetRenderBehavior(true, true);
			// Base symbols 0 and 12 share one wild-pay composition, the same one used by
			// pSprites_WildPay reel 0 row 0.
			this.pSymbols_Main[0].SetAECompAsSymbolAnimation(this.assetMap_Margaritaville.ae_WildPay[0][0]);
			this.pSymbols_Main[12].SetAECompAsSymbolAnimation(this.assetMap_Margaritaville.ae_WildPay[0][0]);
			this.pSymbols_Main[54].SetAECompAsSymbolAnimation(this.assetMap_Margaritaville.ae_BonusTrigger);
			this.pSymbols_Main[55].SetAECompAsSymbolAnimation(this.assetMap_Margaritaville.ae_BonusTrigger);
			this.pSymbols_Free[0].SetWildBehavior(true, true);
			this.pSymbols_Free[24].SetWildBehavior(true, true);
			this.pSymbols_Free[36].SetWildBehavior(true, true);
			this.pSymbols_Free[54].SetIsScatterSymbol(true);
			this.pSymbols_Free[54].SetIsBonusSymbol(true);
			this.pSymbols_Free[54].SetWildBehavior(false, false);
			this.pSymbols_Free[54].SetRenderBehavior(true, true);
			this.pSymbols_Free[54].SetAECompAsSymbolAnimation(this.assetMap_Margaritaville.ae_BonusTrigger);
			this.pSymbols_Free[55].SetRenderBehavior(true, true);
			this.pSymbols_Free[55].SetAECompAsSymbolAnimation(this.assetMap_Margaritaville.ae_BonusTrigger);
			// Pieces 25–35 and 48–52 are marked non-adjustable. 24 and 53 are left at their
			// defaults.
			this.pSymbols_Free[25].SetIsAdjustable(false);
			this.pSymbols_Free[26].SetIsAdjustable(false);
			this.pSymbols_Free[27].SetIsAdjustable(false);
			this.pSymbols_Free[28].SetIsAdjustable(false);
			this.pSymbols_Free[29].SetIsAdjustable(false);
			this.pSymbols_Free[30].SetIsAdjustable(false);
			this.pSymbols_Free[31].SetIsAdjustable(false);
			this.pSymbols_Free[32].SetIsAdjustable(false);
			this.pSymbols_Free[33].SetIsAdjustable(false);
			this.pSymbols_Free[34].SetIsAdjustable(false);
			this.pSymbols_Free[35].SetIsAdjustable(false);
			this.pSymbols_Free[48].SetIsAdjustable(false);
			this.pSymbols_Free[49].SetIsAdjustable(false);
			this.pSymbols_Free[50].SetIsAdjustable(false);
			this.pSymbols_Free[51].SetIsAdjustable(false);
			this.pSymbols_Free[52].SetIsAdjustable(false);
			this.SetLargeSymbolsRenderOnSecondLayer();
			this.SetupTallSymbols();
			this.SetupWildVersionSymbols();
		}
		/// <summary>
		/// Makes the wild versions wild in the free set: IDs 12–23 (base ID + 12), 55 (the version
		/// of 54), and parrot pieces 48–53.
		/// </summary>
		private void SetupWildVersionSymbols()
		{
			for (int i = 12; i < 24; i++)
			{
				this.pSymbols_Free[i].SetWildBehavior(true, true);
			}
			this.pSymbols_Free[55].SetWildBehavior(true, true);
			for (int j = 48; j < 54; j++)
			{
				this.pSymbols_Free[j].SetWildBehavior(true, true);
			}
		}
		/// <summary>
		/// Links three IDs into one tall symbol: base id, id + 24 and id + 36. Each piece records
		/// the other two, so for id 5 the group is 5 ↔ 29 ↔ 41. The stride is 12, but the offsets
		/// start at 24 because 12–23 hold the wild versions.
		/// </summary>
		private void SetupTallSymbols()
		{
			int iSymbolID = 0;
			int iPieceStride = 12;
			int iSecondPieceOffset = iPieceStride * 2;
			int iThirdPieceOffset = iPieceStride * 3;
			for (iSymbolID = 0; iSymbolID < 12; iSymbolID++)
			{
				this.pSymbols_Free[iSymbolID].AddTallSymbolPiece(iSymbolID + iSecondPieceOffset);
				this.pSymbols_Free[iSymbolID].AddTallSymbolPiece(iSymbolID + iThirdPieceOffset);
				this.pSymbols_Free[iSymbolID + iSecondPieceOffset].AddTallSymbolPiece(iSymbolID);
				this.pSymbols_Free[iSymbolID + iSecondPieceOffset].AddTallSymbolPiece(iSymbolID + iThirdPieceOffset);
				this.pSymbols_Free[iSymbolID + iThirdPieceOffset].AddTallSymbolPiece(iSymbolID + iSecondPieceOffset);
				this.pSymbols_Free[iSymbolID + iThirdPieceOffset].AddTallSymbolPiece(iSymbolID);
			}
		}
		/// <summary>
		/// The three loops together cover IDs 24–53: second pieces, third pieces and parrot pieces.
		/// All of them render on the second layer.
		/// </summary>
		private void SetLargeSymbolsRenderOnSecondLayer()
		{
			for (int i = 24; i < 36; i++)
			{
				this.pSymbols_Free[i].SetRenderBehavior(true, true);
			}
			for (int j = 36; j < 48; j++)
			{
				this.pSymbols_Free[j].SetRenderBehavior(true, true);
			}
			for (int k = 48; k < 54; k++)
			{
				this.pSymbols_Free[k].SetRenderBehavior(true, true);
			}
		}
		protected override void InitReelSets()
		{
			base.InitReelSets();
			// InitReelSet appends to pListReelSets, so set 0 must be built first to sit at list
			// index 0 and set 1 at index 1. GetMainReelSet and GetFreeReelSet depend on that
			// order.
			this.InitReelSet(0, this.m_iBetPerLine, this.pSymbols_Main, this.pPaylineConfigData.GetPaylineShapes(), this.pPaylineConfigData.GetPaylineColors(), (this.mathModel as MargaritavilleMathClass).GetReelProbsForSet(0));
			this.InitReelSet(1, this.m_iBetPerLine, this.pSymbols_Free, this.pPaylineConfigData.GetPaylineShapes(), this.pPaylineConfigData.GetPaylineColors(), (this.mathModel as MargaritavilleMathClass).GetReelProbsForSet(1));
			HydraReelSet hydraReelSet = this.pListReelSets.At(1);
			// On the free set, reel 4 is clipped secondarily to the span of reels 2–4. This lets
			// the tall parrot draw across them. Reel 1's two sub-reels are clipped to the top and
			// bottom bands spanning reels 0–1.
			hydraReelSet.GetReel(4).SetSecondaryClipRect(this.GetRectForLargeReels(1));
			(hydraReelSet.GetReel(1) as HydraStackedSlotReel).GetSubReel(0).SetSecondaryClipRect(this.GetRectForTopSmallerReels(1));
			(hydraReelSet.GetReel(1) as HydraStackedSlotReel).GetSubReel(1).SetSecondaryClipRect(this.GetRectForBotSmallerReels(1));
			// Free-set reel 0 never spins and is hidden. SetLargeSymbolTypes copies reel 1's
			// symbols onto it each spin.
			hydraReelSet.GetReel(0).SetReelLocked(true);
			hydraReelSet.GetReel(0).SetInvisible();
			// Reel count is taken from set 0 (5) and is later used as the upper bound in
			// ClearBonusHitAnimations.
			this.iNumberOfReels = this.pListReelSets.At(0).GetNumberOfReels();
		}
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			// Every set is a stacked-reel set of 5 reels. Reels 0–1 are stacked and 2–4 are plain,
			// and landing events go to the handler chosen for iSetID.
			HydraStackedReelsReelSet hydraStackedReelsReelSet = new HydraStackedReelsReelSet(true);
			hydraStackedReelsReelSet.SetNumberOfReels(5);
			hydraStackedReelsReelSet.AttachHandleReelLandedEventDelegate(this.GetHandlerFunctionForReelSet(iSetID));
			hydraStackedReelsReelSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(this.GetMultiplierForPayout));
			hydraStackedReelsReelSet.SetReelSetID(iSetID);
			hydraStackedReelsReelSet.AttachPaylineShapes(paylines);
			hydraStackedReelsReelSet.AttachPaylineColors(paylineColors);
			hydraStackedReelsReelSet.SetBetPerLine(betPerLine);
			hydraStackedReelsReelSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);
			for (int i = 0; i < 2; i++)
			{
				HydraStackedSlotReel stackedReel = this.GetStackedReel(iSetID, i, symbols, reelProbs);
				hydraStackedReelsReelSet.Add(stackedReel);
				// Marks reels 0 and 1 as stacked right after adding them, so reel index and
				// stacked flag stay paired.
				hydraStackedReelsReelSet.SetReelIsStacked(i);
			}
			for (int j = 2; j < 5; j++)
			{
				// Plain reels use the row-1 clip rect. For reels 2–4 the row argument does not
				// change the rect returned.
				HydraSlotReel reel = new HydraSlotReel(j, symbols, reelProbs[j], 6, this.GetClipRectForReelOnSet(iSetID, j, 1), true);
				reel.SetReelStopSound(this.assetMap_Margaritaville.pSample_ReelStop);
				hydraStackedReelsReelSet.Add(reel);
			}
			HydraPaylineRendererHD rend = new HydraPaylineRendererHD(this.assetMap_HydraBase.paylineDrawable, this.assetMap_HydraBase.payboxDrawable);
			rend.SetPaylineThickness(9f);
			rend.SetHighlighterThickness(9f);
			hydraStackedReelsReelSet.AttachPaylineRenderer(rend);
			// Set 1 starts inactive, hidden and silent on line info. CalibrateNormalSpins restores
			// the same split later.
			if (iSetID == 1)
			{
				hydraStackedReelsReelSet.SetIsActive(false);
				hydraStackedReelsReelSet.SetIsVisible(false);
				hydraStackedReelsReelSet.SetDoBroadcastLineInfo(false);
				hydraStackedReelsReelSet.SetEncouragementMessage("Bonus Reels in Play!");
			}
			else
			{
				hydraStackedReelsReelSet.SetIsActive(true);
				hydraStackedReelsReelSet.SetIsVisible(true);
				hydraStackedReelsReelSet.SetDoBroadcastLineInfo(true);
				hydraStackedReelsReelSet.SetEncouragementMessage(string.Empty);
			}
			hydraStackedReelsReelSet.SetUsePaylineColorOnMessageText(false);
			hydraStackedReelsReelSet.Init();
			// Runs after Init, so the message text is disabled on the fully initialized set.
			if (!OIPDoubleMoneyBurstSlotGame.CONFIG_bDisplayMeters)
			{
				hydraStackedReelsReelSet.DisableMessageText();
			}
			this.pListReelSets.Add(hydraStackedReelsReelSet);
		}
		/// <summary>
		/// Base set: four one-symbol sub-reels, one per row 1–4. Free set: two sub-reels, one per
		/// half. Every sub-reel reports landing through the handler for its parent reel ID, not its
		/// own index.
		/// </summary>
		protected override HydraStackedSlotReel GetStackedReel(int iSetID, int iReelID, HydraSymbol[] symbols, int[][] reelProbs)
		{
			if (iSetID != 1)
			{
				PhantomRect clipRectForReelOnSet = this.GetClipRectForReelOnSet(iSetID, iReelID, 1);
				PhantomRect clipRectForReelOnSet2 = this.GetClipRectForReelOnSet(iSetID, iReelID, 2);
				PhantomRect clipRectForReelOnSet3 = this.GetClipRectForReelOnSet(iSetID, iReelID, 3);
				PhantomRect clipRectForReelOnSet4 = this.GetClipRectForReelOnSet(iSetID, iReelID, 4);
				HydraSlotReel hydraSlotReel = new HydraSlotReel(0, symbols, reelProbs[iReelID], 1, clipRectForReelOnSet, true);
				HydraSlotReel hydraSlotReel2 = new HydraSlotReel(1, symbols, reelProbs[iReelID], 1, clipRectForReelOnSet2, true);
				HydraSlotReel hydraSlotReel3 = new HydraSlotReel(2, symbols, reelProbs[iReelID], 1, clipRectForReelOnSet3, true);
				HydraSlotReel hydraSlotReel4 = new HydraSlotReel(3, symbols, reelProbs[iReelID], 1, clipRectForReelOnSet4, true);
				hydraSlotReel.SetReelStopSound(this.assetMap_Margaritaville.pSample_ReelStop);
				hydraSlotReel2.SetReelStopSound(this.assetMap_Margaritaville.pSample_ReelStop);
				hydraSlotReel3.SetReelStopSound(this.assetMap_Margaritaville.pSample_ReelStop);
				hydraSlotReel4.SetReelStopSound(this.assetMap_Margaritaville.pSample_ReelStop);
				hydraSlotReel.AttachHandleReelLandedEventDelegate(this.GetHandlerFunctionForStackedReel(iReelID));
				hydraSlotReel2.AttachHandleReelLandedEventDelegate(this.GetHandlerFunctionForStackedReel(iReelID));
				hydraSlotReel3.AttachHandleReelLandedEventDelegate(this.GetHandlerFunctionForStackedReel(iReelID));
				hydraSlotReel4.AttachHandleReelLandedEventDelegate(this.GetHandlerFunctionForStackedReel(iReelID));
				float x = clipRectForReelOnSet.x;
				float y = clipRectForReelOnSet.y;
				float w = clipRectForReelOnSet.w;
				// The stacked clip spans from the top of row 1 to the bottom of row 4. For
				// example, y1 = 0.20, h1 = 0.10 and y4 = 0.50 give h = 0.50 − 0.20 + 0.10 = 0.40.
				float h = clipRectForReelOnSet4.y - clipRectForReelOnSet.y + clipRectForReelOnSet.h;
				PhantomRect clipRect = new PhantomRect(x, y, w, h);
				// The count passed here is 4 in both branches. SetNumberOfStackedReels then sets
				// the real count (4 or 2), and the mapping is built only after every sub-reel is
				// attached.
				HydraStackedSlotReel hydraStackedSlotReel = new HydraStackedSlotReel(iReelID, symbols, reelProbs[iReelID], 4, clipRect);
				hydraStackedSlotReel.SetNumberOfStackedReels(4);
				hydraStackedSlotReel.AttachSlotReel(0, hydraSlotReel);
				hydraStackedSlotReel.AttachSlotReel(1, hydraSlotReel2);
				hydraStackedSlotReel.AttachSlotReel(2, hydraSlotReel3);
				hydraStackedSlotReel.AttachSlotReel(3, hydraSlotReel4);
				hydraStackedSlotReel.SetMappingForAttachedReels();
				return hydraStackedSlotReel;
			}
			PhantomRect clipRectForReelOnSet5 = this.GetClipRectForReelOnSet(iSetID, iReelID, 1);
			PhantomRect clipRectForReelOnSet6 = this.GetClipRectForReelOnSet(iSetID, iReelID, 2);
			HydraSlotReel hydraSlotReel5 = new HydraSlotReel(0, symbols, reelProbs[iReelID], 2, clipRectForReelOnSet5, true);
			HydraSlotReel hydraSlotReel6 = new HydraSlotReel(1, symbols, reelProbs[iReelID], 2, clipRectForReelOnSet6, true);
			hydraSlotReel5.SetReelStopSound(this.assetMap_Margaritaville.pSample_ReelStop);
			hydraSlotReel6.SetReelStopSound(this.assetMap_Margaritaville.pSample_ReelStop);
			hydraSlotReel5.AttachHandleReelLandedEventDelegate(this.GetHandlerFunctionForStackedReel(iReelID));
			hydraSlotReel6.AttachHandleReelLandedEventDelegate(this.GetHandlerFunctionForStackedReel(iReelID));
			float x2 = clipRectForReelOnSet5.x;
			float y2 = clipRectForReelOnSet5.y;
			float w2 = clipRectForReelOnSet5.w;
			// Same span rule with two halves: bottom-half y minus top-half y plus one half's
			// height.
			float h2 = clipRectForReelOnSet6.y - clipRectForReelOnSet5.y + clipRectForReelOnSet5.h;
			PhantomRect clipRect2 = new PhantomRect(x2, y2, w2, h2);
			HydraStackedSlotReel hydraStackedSlotReel2 = new HydraStackedSlotReel(iReelID, symbols, reelProbs[iReelID], 4, clipRect2);
			hydraStackedSlotReel2.SetNumberOfStackedReels(2);
			hydraStackedSlotReel2.AttachSlotReel(0, hydraSlotReel5);
			hydraStackedSlotReel2.AttachSlotReel(1, hydraSlotReel6);
			hydraStackedSlotReel2.SetMappingForAttachedReels();
			return hydraStackedSlotReel2;
		}
		/// <summary>
		/// Base-set lookup. Reel 0 rows 1–4 give rects 17, 15, 13, 11; reel 1 rows 1–4 give 16, 14,
		/// 12, 10; reels 2, 3, 4 give 22, 20, 18 for any row. Any other row on reels 0–1 returns a
		/// default rect. Set 1 goes to the free-spin lookup.
		/// </summary>
		protected override PhantomRect GetClipRectForReelOnSet(int iSetID, int iReelID, int iRowID)
		{
			if (iSetID != 1)
			{
				PhantomRect result = default(PhantomRect);
				switch (iReelID)
				{
				case 0:
					switch (iRowID)
					{
					case 1:
						result = this.assetMap_Margaritaville.coords_Margaritaville.GetRect(17);
						break;
					case 2:
						result = this.assetMap_Margaritaville.coords_Margaritaville.GetRect(15);
						break;
					case 3:
						result = this.assetMap_Margaritaville.coords_Margaritaville.GetRect(13);
						break;
					case 4:
						result = this.assetMap_Margaritaville.coords_Margaritaville.GetRect(11);
						break;
					}
					break;
				case 1:
					switch (iRowID)
					{
					case 1:
						result = this.assetMap_Margaritaville.coords_Margaritaville.GetRect(16);
						break;
					case 2:
						result = this.assetMap_Margaritaville.coords_Margaritaville.GetRect(14);
						break;
					case 3:
						result = this.assetMap_Margaritaville.coords_Margaritaville.GetRect(12);
						break;
					case 4:
						result = this.assetMap_Margaritaville.coords_Margaritaville.GetRect(10);
						break;
					}
					break;
				case 2:
					result = this.assetMap_Margaritaville.coords_Margaritaville.GetRect(22);
					break;
				case 3:
					result = this.assetMap_Margaritaville.coords_Margaritaville.GetRect(20);
					break;
				case 4:
					result = this.assetMap_Margaritaville.coords_Margaritaville.GetRect(18);
					break;
				}
				return result;
			}
			return this.GetClipRectForFSReelOnSet(iSetID, iReelID, iRowID);
		}
		/// <summary>
		/// Free-set lookup. Reel 0 halves 1–2 give rects 9 and 7; reel 1 halves give 8 and 6; reels
		/// 2–4 share the base-set rects 22, 20, 18. Other combinations return a default rect.
		/// </summary>
		protected PhantomRect GetClipRectForFSReelOnSet(int iSetID, int iReelID, int iRowID)
		{
			PhantomRect result = default(PhantomRect);
			switch (iReelID)
			{
			case 0:
				switch (iRowID)
				{
				case 1:
					result = this.assetMap_Margaritaville.coords_Margaritaville.GetRect(9);
					break;
				case 2:
					result = this.assetMap_Margaritaville.coords_Margaritaville.GetRect(7);
					break;
				}
				break;
			case 1:
				switch (iRowID)
				{
				case 1:
					result = this.assetMap_Margaritaville.coords_Margaritaville.GetRect(8);
					break;
				case 2:
					result = this.assetMap_Margaritaville.coords_Margaritaville.GetRect(6);
					break;
				}
				break;
			case 2:
				result = this.assetMap_Margaritaville.coords_Margaritaville.GetRect(22);
				break;
			case 3:
				result = this.assetMap_Margaritaville.coords_Margaritaville.GetRect(20);
				break;
			case 4:
				result = this.assetMap_Margaritaville.coords_Margaritaville.GetRect(18);
				break;
			}
			return result;
		}
		/// <summary>
		/// Must run after InitReelSets, since it reads reel counts and symbol mid positions from
		/// both sets.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			int iRowsToCreate = 5;
			for (int i = 0; i < this.pSprites_BonusHits.Length; i++)
			{
				// Each reel gets its own clone of the trigger composition, so hits on different
				// reels animate independently.
				this.pSprites_BonusHits[i] = new PhantomSprite[this.pListReelSets.At(i).GetNumberOfReels()];
				this.pSprites_BonusTrigger[i] = new PhantomSprite[this.pListReelSets.At(i).GetNumberOfReels()];
				for (int j = 0; j < this.pSprites_BonusHits[i].Length; j++)
				{
					this.pSprites_BonusHits[i][j] = new PhantomSprite();
					this.pSprites_BonusHits[i][j].CreateFromAnimatingAEComposition(this.assetMap_Margaritaville.ae_BonusTrigger.Clone());
					this.pSprites_BonusHits[i][j].SetFadeLevel(0f);
					this.pSprites_BonusTrigger[i][j] = new PhantomSprite();
					this.pSprites_BonusTrigger[i][j].CreateFromAnimatingAEComposition(this.assetMap_Margaritaville.ae_BonusTrigger.Clone());
					this.pSprites_BonusTrigger[i][j].SetFadeLevel(0f);
				}
			}
			this.pSprite_Parrot = new PhantomSprite();
			this.pSprite_Parrot.CreateFromTileMap(this.assetMap_Margaritaville.pTileMap_Parrot);
			this.pSprite_Parrot.SetFadeLevel(0f);
			// The reel frame stays fully opaque at midpoint 27. RenderReelPlateLayer draws it last
			// on that layer.
			this.pSprite_ReelFrame.CreateFromPhantomTexture(this.assetMap_Margaritaville.pTexture_ReelFrame);
			this.pSprite_ReelFrame.SetMidPosition(this.assetMap_Margaritaville.coords_Margaritaville.GetMidPoint(27));
			this.pSprite_ReelFrame.SetFadeLevel(1f);
			this.pSprite_FreeSpinMusicTimer = new PhantomSprite();
			this.pSprite_ParrotLand.CreateFromParticleSystem(this.assetMap_Margaritaville.pPart_ParrotLand);
			this.pSprite_ParrotPay.CreateFromAnimatingAEComposition(this.assetMap_Margaritaville.ae_ParrotPay);
			this.pSprite_ParrotPay.SetVisible(false);
			this.pSprite_FreeSpinsIntroEnter.CreateFromAnimatingAEComposition(this.assetMap_Margaritaville.ae_FreeSpinsIntroEnter);
			this.pSprite_FreeSpinsIntroEnter.SetMidPosition(this.pPoint_WorldMid);
			this.pSprite_FreeSpinsIntroEnter.SetVisible(false);
			this.pSprite_FreeSpinsIntroEnterTwenty.CreateFromAnimatingAEComposition(this.assetMap_Margaritaville.ae_FreeSpinsIntroEnterTwenty);
			this.pSprite_FreeSpinsIntroEnterTwenty.SetMidPosition(this.pPoint_WorldMid);
			this.pSprite_FreeSpinsIntroEnterTwenty.SetVisible(false);
			this.pSprite_FreeSpinsIntroExit.CreateFromAnimatingAEComposition(this.assetMap_Margaritaville.ae_FreeSpinsIntroExit);
			this.pSprite_FreeSpinsIntroExit.SetMidPosition(this.pPoint_WorldMid);
			this.pSprite_FreeSpinsIntroExit.SetVisible(false);
			this.pSprite_FreeSpinsIntroExitTwenty.CreateFromAnimatingAEComposition(this.assetMap_Margaritaville.ae_FreeSpinsIntroExitTwenty);
			this.pSprite_FreeSpinsIntroExitTwenty.SetMidPosition(this.pPoint_WorldMid);
			this.pSprite_FreeSpinsIntroExitTwenty.SetVisible(false);
			this.pSprite_FreeSpinsOutroEnter.CreateFromAnimatingAEComposition(this.assetMap_Margaritaville.ae_FreeSpinsOutroEnter);
			this.pSprite_FreeSpinsOutroEnter.SetMidPosition(this.pPoint_WorldMid);
			this.pSprite_FreeSpinsOutroEnter.SetVisible(false);
			this.pSprite_FreeSpinsOutroExit.CreateFromAnimatingAEComposition(this.assetMap_Margaritaville.ae_FreeSpinsOutroExit);
			this.pSprite_FreeSpinsOutroExit.SetMidPosition(this.pPoint_WorldMid);
			this.pSprite_FreeSpinsOutroExit.SetVisible(false);
			// Tally text starts empty and hidden. Its width is capped to rect 30, and
			// InitFSTransOut fills and fades it in.
			this.pSprite_TallyFont.CreateFromText(string.Empty, this.assetMap_Margaritaville.pFont_Tally);
			this.pSprite_TallyFont.SetMidPosition(this.assetMap_Margaritaville.coords_Margaritaville.GetMidPoint(30));
			this.pSprite_TallyFont.SetDrawWithinWidth(this.assetMap_Margaritaville.coords_Margaritaville.GetRect(30).w);
			this.pSprite_TallyFont.SetVisible(false);
			this.pSprite_AnticipationSmallTop.CreateFromParticleSystem(this.assetMap_Margaritaville.pPart_AnticipationSmallTop);
			// The small anticipation effects sit on base-set reel 1 at rows 2 and 4, one for each
			// half of the stacked reel.
			this.pSprite_AnticipationSmallTop.SetMidPosition(this.GetMainReelSet().GetSymbolMidPosition(1, 2));
			this.pSprite_AnticipationSmallBot.CreateFromParticleSystem(this.assetMap_Margaritaville.pPart_AnticipationSmallBot);
			this.pSprite_AnticipationSmallBot.SetMidPosition(this.GetMainReelSet().GetSymbolMidPosition(1, 4));
			this.pSprite_AnticipationLarge.CreateFromParticleSystem(this.assetMap_Margaritaville.pPart_AnticipationLarge);
			// Rect 18 is reel 4's clip rect in both sets, so the large anticipation centres on
			// reel 4.
			this.pSprite_AnticipationLarge.SetMidPosition(this.assetMap_Margaritaville.coords_Margaritaville.GetRect(18).Center());
			// Both locked frames use the same texture at midpoints 25 and 26. They stay hidden
			// until UpdateFSTransIn shows the triggered half.
			this.pSprite_TopLockedFrame.CreateFromPhantomTexture(this.assetMap_Margaritaville.pTexture_FreeSpinsLockedFrame);
			this.pSprite_TopLockedFrame.SetMidPosition(this.assetMap_Margaritaville.coords_Margaritaville.GetMidPoint(25));
			this.pSprite_TopLockedFrame.SetVisible(false);
			this.pSprite_BotLockedFrame.CreateFromPhantomTexture(this.assetMap_Margaritaville.pTexture_FreeSpinsLockedFrame);
			this.pSprite_BotLockedFrame.SetMidPosition(this.assetMap_Margaritaville.coords_Margaritaville.GetMidPoint(26));
			this.pSprite_BotLockedFrame.SetVisible(false);
			this.pSprite_Retrigger.CreateFromAnimatingAEComposition(this.assetMap_Margaritaville.ae_Retrigger);
			this.pSprite_Retrigger.SetMidPosition(this.pPoint_WorldMid);
			this.pSprite_Retrigger.SetVisible(false);
			this.pSprite_BGAmbiance.CreateFromAnimatingAEComposition(this.assetMap_Margaritaville.ae_BGAmbiance);
			this.pSprite_BGAmbiance.GetAnimatingAEComp().SetLoopFlag(true, -1f);
			this.pSprite_BGAmbiance.SetMidPosition(this.pPoint_WorldMid);
			this.pSprite_BGAmbiance.QueueStartAnimation(0f);
			this.pSprite_FGAmbiance.CreateFromAnimatingAEComposition(this.assetMap_Margaritaville.ae_FGAmbiance);
			this.pSprite_FGAmbiance.GetAnimatingAEComp().SetLoopFlag(true, -1f);
			this.pSprite_FGAmbiance.SetMidPosition(this.pPoint_WorldMid);
			this.pSprite_FGAmbiance.QueueStartAnimation(0f);
			// Replaces the instance created in the constructor before building it from the first
			// transition ambiance composition.
			this.pSprite_FGAmbianceForTransitions = new PhantomSprite();
			this.pSprite_FGAmbianceForTransitions.CreateFromAnimatingAEComposition(this.assetMap_Margaritaville.ae_FGAmbianceForTransitions[0]);
			this.pSprite_FGAmbianceForTransitions.GetAnimatingAEComp().SetLoopFlag(true, -1f);
			this.pSprite_FGAmbianceForTransitions.QueueStartAnimation(0f);
			// Layer 0 of the transition ambiance and layer 1 of every intro/outro composition
			// start blanked. Transitions later swap the ambiance into layer 1 of the composition
			// on screen.
			this.pSprite_FGAmbianceForTransitions.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(0, this.pSprite_EmptySprite, false);
			this.pSprite_FreeSpinsIntroEnter.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_EmptySprite, false);
			this.pSprite_FreeSpinsIntroEnterTwenty.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_EmptySprite, false);
			this.pSprite_FreeSpinsIntroExit.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_EmptySprite, false);
			this.pSprite_FreeSpinsIntroExitTwenty.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_EmptySprite, false);
			this.pSprite_FreeSpinsOutroEnter.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_EmptySprite, false);
			this.pSprite_FreeSpinsOutroExit.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_EmptySprite, false);
			this.pSprite_Birds.CreateFromParticleSystem(this.assetMap_Margaritaville.pPart_Birds);
			this.pSprite_Birds.SetMidPosition(this.pPoint_WorldMid);
			this.pSprite_Waves.CreateFromParticleSystem(this.assetMap_Margaritaville.pPart_Waves);
			this.pSprite_Waves.SetMidPosition(this.pPoint_WorldMid);
			// Layer 0 of both looping ambiances is blanked, as is done for the transition
			// ambiance.
			this.pSprite_BGAmbiance.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(0, this.pSprite_EmptySprite, false);
			this.pSprite_FGAmbiance.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(0, this.pSprite_EmptySprite, false);
			// Reels 0–1 get rows 0–4 and reels 2–4 get rows 0–6. Each needs a matching
			// ae_WildPay[reel][row] composition, and each is placed at the base-set symbol
			// position.
			for (int k = 0; k < 5; k++)
			{
				this.pSprites_WildPay[k] = new PhantomSprite[7];
				// Once iRowsToCreate is raised to 7 it stays at 7 for all later reels.
				if (k >= 2)
				{
					iRowsToCreate = 7;
				}
				for (int l = 0; l < iRowsToCreate; l++)
				{
					this.pSprites_WildPay[k][l] = new PhantomSprite();
					this.pSprites_WildPay[k][l].CreateFromAnimatingAEComposition(this.assetMap_Margaritaville.ae_WildPay[k][l]);
					this.pSprites_WildPay[k][l].SetMidPosition(this.GetMainReelSet().GetSymbolMidPosition(k, l));
					this.pSprites_WildPay[k][l].SetVisible(false);
				}
			}
		}
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			// The background ambience loop starts as soon as assets exist. UpdateGameObjects then
			// drives its volume every frame.
			this.assetMap_Margaritaville.pSample_BKGAmbienceLoop.Loop();
		}
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			// Free-spin music, counter loop and the first stinger are registered.
			// HandleFreeSpinsEnded puts that first stinger back after each free-spin round.
			this.pSlotCelebrationManager.InitFreeSpinSamples(this.assetMap_Margaritaville.pSample_FreeSpinLoop, this.assetMap_Margaritaville.pSample_FreeSpinCounterLoop, this.assetMap_Margaritaville.pSample_FreeSpinStingers[0]);
			OriginalIPSlotCelebrationsSample original = new OriginalIPSlotCelebrationsSample(new PhantomSample[]
			{
				this.assetMap_Margaritaville.pSample_MicroPay
			}, null, false);
			OriginalIPSlotCelebrationsSample original2 = new OriginalIPSlotCelebrationsSample(this.assetMap_Margaritaville.pSamples_SmallPays, null, false);
			OriginalIPSlotCelebrationsSample original3 = new OriginalIPSlotCelebrationsSample(this.assetMap_Margaritaville.pSamples_CounterLoops, new PhantomSample[]
			{
				this.assetMap_Margaritaville.pSample_BaseGameStinger
			}, true);
			OriginalIPSlotCelebrationsSample original4 = new OriginalIPSlotCelebrationsSample(new PhantomSample[]
			{
				this.assetMap_Margaritaville.pSample_SmallJack
			}, new PhantomSample[]
			{
				this.assetMap_Margaritaville.pSample_SmallJackStinger
			}, true);
			OriginalIPSlotCelebrationsSample original5 = new OriginalIPSlotCelebrationsSample(new PhantomSample[]
			{
				this.assetMap_Margaritaville.pSample_LargeJack
			}, new PhantomSample[]
			{
				this.assetMap_Margaritaville.pSample_LargeJackStinger
			}, true);
			OriginalIPSlotCelebrations2015HD originalIPSlotCelebrations2015HD = this.pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD;
			// Keys 1–9 map to five sample groups: 1 micro pay, 2 small pays, 3–5 counter loops
			// with the base stinger, 6–7 small jack, 8–9 large jack. Only groups 3 and up pass
			// true as the third argument.
			originalIPSlotCelebrations2015HD.AddCelebrationSample(1, original);
			originalIPSlotCelebrations2015HD.AddCelebrationSample(2, original2);
			originalIPSlotCelebrations2015HD.AddCelebrationSample(3, original3);
			originalIPSlotCelebrations2015HD.AddCelebrationSample(4, original3);
			originalIPSlotCelebrations2015HD.AddCelebrationSample(5, original3);
			originalIPSlotCelebrations2015HD.AddCelebrationSample(6, original4);
			originalIPSlotCelebrations2015HD.AddCelebrationSample(7, original4);
			originalIPSlotCelebrations2015HD.AddCelebrationSample(8, original5);
			originalIPSlotCelebrations2015HD.AddCelebrationSample(9, original5);
			originalIPSlotCelebrations2015HD.AddCelebrationVoiceSamples(this.assetMap_OIPBase.pSample_CelebrationVoice[0]);
			// Win-meter celebrations are switched off for this game.
			originalIPSlotCelebrations2015HD.SetWinMeterCelebrationsActive(false);
		}
		public override void InitInfotexts()
		{
			base.InitInfotexts();
			// One tilemap sprite is registered five times. ShowInfoText switches its tile by
			// index, so the same sprite shows five messages, and updates are checked on
			// SPIN_STARTED.
			PhantomSprite phantomSprite = new PhantomSprite();
			phantomSprite.CreateFromTileMap(this.assetMap_Margaritaville.pTileMap_InfoText);
			phantomSprite.SetMidPosition(this.assetMap_Margaritaville.coords_Margaritaville.GetMidPoint(0));
			this.pInfotext_Base = new HydraInfotext(1, 4);
			this.pInfotext_Base.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);
			this.pInfotext_Base.AddInfotextSpriteAndTransitionDelegates(phantomSprite, new HydraInfotext.TransitionDelegate(this.ShowInfoText), new HydraInfotext.TransitionDelegate(this.HideInfoText));
			this.pInfotext_Base.AddInfotextSpriteAndTransitionDelegates(phantomSprite, new HydraInfotext.TransitionDelegate(this.ShowInfoText), new HydraInfotext.TransitionDelegate(this.HideInfoText));
			this.pInfotext_Base.AddInfotextSpriteAndTransitionDelegates(phantomSprite, new HydraInfotext.TransitionDelegate(this.ShowInfoText), new HydraInfotext.TransitionDelegate(this.HideInfoText));
			this.pInfotext_Base.AddInfotextSpriteAndTransitionDelegates(phantomSprite, new HydraInfotext.TransitionDelegate(this.ShowInfoText), new HydraInfotext.TransitionDelegate(this.HideInfoText));
			this.pInfotext_Base.AddInfotextSpriteAndTransitionDelegates(phantomSprite, new HydraInfotext.TransitionDelegate(this.ShowInfoText), new HydraInfotext.TransitionDelegate(this.HideInfoText));
		}
		public override PhantomSample GetAmbientStoryboardMusicSample()
		{
			return this.assetMap_Margaritaville.pSample_AmbienceLoop;
		}
		public override PhantomSample GetStoryboardMusicSample()
		{
			return this.assetMap_Margaritaville.pSample_Storyboard;
		}
		/// <summary>
		/// Shows entry n by selecting tile n on the shared sprite, so entry 3 shows tile 3. It
		/// always returns 0.
		/// </summary>
		private float ShowInfoText(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
		{
			pSprite.SetCurrentTile(iInfotextIndex);
			return 0f;
		}
		/// <summary>
		/// Leaves the sprite as it is and returns 0. The next ShowInfoText call replaces the tile.
		/// </summary>
		private float HideInfoText(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
		{
			return 0f;
		}
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			// The free-spin cheat gets stops from GenerateRandomFreeSpinStops, so both reel sets
			// must already exist. The four custom cheats follow.
			this.pCheatWindow.ActivateFreeSpinCheat(this.GenerateRandomFreeSpinStops());
			this.pCheatWindow.AddCustomCheat("Top Four Locked", new HydraPhantomButton.HandleButtonEvent(this.TriggerTopFourLocked), false);
			this.pCheatWindow.AddCustomCheat("Bot Four Locked", new HydraPhantomButton.HandleButtonEvent(this.TriggerBotFourLocked), false);
			this.pCheatWindow.AddCustomCheat("3 Bonus Symbols", new HydraPhantomButton.HandleButtonEvent(this.TriggerThreeBonusSymbols), true);
			this.pCheatWindow.AddCustomCheat("Reset FS Trigs", new HydraPhantomButton.HandleButtonEvent(this.TriggerResetFSTriggers), false);
		}
		protected override PhantomSample GetAnticipationSound()
		{
			return this.assetMap_Margaritaville.pSample_Anticipation;
		}
		protected override void StopAllAnticipations()
		{
			base.StopAllAnticipations();
		}
		protected override float GetAnticipationStopDelay()
		{
			return base.GetAnticipationStopDelay();
		}
		protected override float GetSmallReelAnticipationSpinDuration()
		{
			return base.GetSmallReelAnticipationSpinDuration();
		}
		protected override void RenderAnticipationLayer()
		{
			base.RenderAnticipationLayer();
		}
		protected override void StopReelAnticipation(int iSetID, int iReelID)
		{
			base.StopReelAnticipation(iSetID, iReelID);
		}
		/// <summary>
		/// Besides the base sounds, stops this game's anticipation sample, which
		/// GetAnticipationSound hands to the base.
		/// </summary>
		protected override void StopAllAnticipationSounds()
		{
			base.StopAllAnticipationSounds();
			this.assetMap_Margaritaville.pSample_Anticipation.Stop();
		}
		/// <summary>
		/// Builds a full stop table for the current set. On a reel with four sub-reels, top means
		/// sub-reels 0–1 and bottom means 2–3. Those are forced to land iSymbolType and every other
		/// reel keeps its current position. The table is then handed to CheatAllReels.
		/// </summary>
		private void SetupTopAndBotCheatReels(int iSymbolType, bool bIsTop)
		{
			int appropriateReelSet = this.GetAppropriateReelSet();
			int iReelID = 0;
			int iSubReelID = 0;
			HydraReelSet hydraReelSet = this.pListReelSets.At(appropriateReelSet);
			int[][] iReelStops = new int[hydraReelSet.GetNumberOfReels()][];
			for (iReelID = 0; iReelID < hydraReelSet.GetNumberOfReels(); iReelID++)
			{
				if (iReelID < 2)
				{
					HydraStackedSlotReel hydraStackedSlotReel = hydraReelSet.GetReel(iReelID) as HydraStackedSlotReel;
					iReelStops[iReelID] = new int[hydraStackedSlotReel.GetNumberOfStackedReels()];
					for (iSubReelID = 0; iSubReelID < hydraStackedSlotReel.GetNumberOfStackedReels(); iSubReelID++)
					{
						if ((bIsTop && iSubReelID < 2) || (!bIsTop && iSubReelID >= 2))
						{
							iReelStops[iReelID][iSubReelID] = hydraStackedSlotReel.GetSubReel(iSubReelID).GetRandomReelStopForDesiredLandingSymbol(iSymbolType);
						}
						else
						{
							iReelStops[iReelID][iSubReelID] = hydraStackedSlotReel.GetSubReel(iSubReelID).GetReelPosition();
						}
						// Each sub-reel is also moved to its stop right away, so current positions
						// match the cheat table.
						hydraStackedSlotReel.GetSubReel(iSubReelID).SetReelPosition(iReelStops[iReelID][iSubReelID]);
					}
				}
				else
				{
					iReelStops[iReelID] = new int[1];
					iReelStops[iReelID][0] = hydraReelSet.GetReel(iReelID).GetReelPosition();
					hydraReelSet.GetReel(iReelID).SetReelPosition(iReelStops[iReelID][0]);
				}
			}
			(hydraReelSet as HydraStackedReelsReelSet).CheatAllReels(iReelStops);
			(hydraReelSet as HydraStackedReelsReelSet).SetReelsToCheat();
		}
		/// <summary>
		/// Ignored during free spins. Each press forces the next symbol ID in 0..11 onto the top
		/// half, so after 11 it wraps back to 0.
		/// </summary>
		private void TriggerTopFourLocked(ButtonEvent e)
		{
			if (this.IsDoingFreeSpins)
			{
				return;
			}
			this.SetupTopAndBotCheatReels(this.iTriggerCycleTop, true);
			this.iTriggerCycleTop = (this.iTriggerCycleTop + 1) % 12;
		}
		private void TriggerBotFourLocked(ButtonEvent e)
		{
			if (this.IsDoingFreeSpins)
			{
				return;
			}
			this.SetupTopAndBotCheatReels(this.iTriggerCycleBot, false);
			this.iTriggerCycleBot = (this.iTriggerCycleBot + 1) % 12;
		}
		/// <summary>
		/// Keeps the stacked reels where they are and forces reels 2–4 to land symbol 54. Unlike
		/// the locked cheats, it runs in free spins too.
		/// </summary>
		private void TriggerThreeBonusSymbols(ButtonEvent e)
		{
			int appropriateReelSet = this.GetAppropriateReelSet();
			int iReelID = 0;
			int iSubReelID = 0;
			int wildMultiplierBonus = 54;
			HydraReelSet hydraReelSet = this.pListReelSets.At(appropriateReelSet);
			int[][] iReelStops = new int[hydraReelSet.GetNumberOfReels()][];
			for (iReelID = 0; iReelID < hydraReelSet.GetNumberOfReels(); iReelID++)
			{
				if (iReelID < 2)
				{
					HydraStackedSlotReel hydraStackedSlotReel = hydraReelSet.GetReel(iReelID) as HydraStackedSlotReel;
					iReelStops[iReelID] = new int[hydraStackedSlotReel.GetNumberOfStackedReels()];
					for (iSubReelID = 0; iSubReelID < hydraStackedSlotReel.GetNumberOfStackedReels(); iSubReelID++)
					{
						iReelStops[iReelID][iSubReelID] = hydraStackedSlotReel.GetSubReel(iSubReelID).GetReelPosition();
						hydraStackedSlotReel.GetSubReel(iSubReelID).SetReelPosition(iReelStops[iReelID][iSubReelID]);
					}
				}
				else
				{
					iReelStops[iReelID] = new int[1];
					iReelStops[iReelID][0] = hydraReelSet.GetReel(iReelID).GetRandomReelStopForDesiredLandingSymbol(wildMultiplierBonus);
					hydraReelSet.GetReel(iReelID).SetReelPosition(iReelStops[iReelID][0]);
				}
			}
			(hydraReelSet as HydraStackedReelsReelSet).CheatAllReels(iReelStops);
			(hydraReelSet as HydraStackedReelsReelSet).SetReelsToCheat();
		}
		/// <summary>
		/// Randomizes the current set, clears its cheat state and restarts both locked-cheat cycles
		/// at symbol 0.
		/// </summary>
		private void TriggerResetFSTriggers(ButtonEvent e)
		{
			HydraReelSet hydraReelSet = this.pListReelSets.At(this.GetAppropriateReelSet());
			hydraReelSet.RandomizeReels();
			hydraReelSet.ResetCheatVariables();
			this.iTriggerCycleBot = 0;
			this.iTriggerCycleTop = 0;
		}
		public override void AddSlotEventListeners()
		{
			base.AddSlotEventListeners();
			// Listens for free-spin end and winning-line display. RemoveSlotEventListeners
			// unregisters the same two handlers.
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, new SlotEventDispatcher.EventHandler(this.HandleFreeSpinsEnded));
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, new SlotEventDispatcher.EventHandler(this.HandleWinningLine));
		}
		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, new SlotEventDispatcher.EventHandler(this.HandleFreeSpinsEnded));
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, new SlotEventDispatcher.EventHandler(this.HandleWinningLine));
		}
		/// <summary>
		/// Restores the first stinger as the free-spin stinger.
		/// </summary>
		private void HandleFreeSpinsEnded(SlotEvent e)
		{
			this.pSlotCelebrationManager.SetFreeSpinStinger(this.assetMap_Margaritaville.pSample_FreeSpinStingers[0]);
		}
		/// <summary>
		/// In the base game with exactly three 54s, any 54 on reels 2–4 rows 1–6 that is not
		/// already animating has its animate-once state reset. It can then play again for the next
		/// shown line.
		/// </summary>
		private void HandleWinningLine(SlotEvent e)
		{
			if (!this.IsDoingFreeSpins && this.GetMainReelSet().GetTotalNumberOfSymbolsOnReels(54, true) == 3)
			{
				for (int i = 2; i < 5; i++)
				{
					for (int j = 1; j < 7; j++)
					{
						if (this.GetMainReelSet().GetSymbolImageIndex(i, j) == 54 && !this.GetMainReelSet().GetReel(i).GetReelSymbol(j).AECompSymbolAnimationsAreAnimating())
						{
							this.GetMainReelSet().GetReel(i).GetReelSymbol(j).ResetAnimateOnce();
						}
					}
				}
			}
		}
		private HydraReelSet GetMainReelSet()
		{
			// Index 0 is the base set and 1 the free set, following the append order in
			// InitReelSets.
			return this.pListReelSets.At(0);
		}
		private HydraReelSet GetFreeReelSet()
		{
			return this.pListReelSets.At(1);
		}
		/// <summary>
		/// For each visible row of free reel 4, pieces 49 or 52 turn the reel-3 symbol on that row
		/// into its wild version. Pieces 50 or 51 convert reels 2 and 3. Pieces 48 and 53 change
		/// nothing. Example: piece 50 with symbol 7 on reel 2 and 54 on reel 3 gives 19 and 55.
		/// </summary>
		private void ReplaceParrotCoveredSymbols()
		{
			HydraReelSet hydraReelSet = this.pListReelSets.At(1);
			for (int i = 1; i < this.pListReelSets.At(1).GetNumberOfVisibleRowsForReel(4) + 1; i++)
			{
				int symbolImageIndex = this.GetSymbolImageIndex(1, 4, i);
				switch (symbolImageIndex)
				{
				case 49:
				case 52:
					hydraReelSet.SetSymbolType(3, i, this.GetSymbolWildVersion(this.GetSymbolImageIndex(1, 3, i)));
					break;
				case 50:
				case 51:
					hydraReelSet.SetSymbolType(2, i, this.GetSymbolWildVersion(this.GetSymbolImageIndex(1, 2, i)));
					hydraReelSet.SetSymbolType(3, i, this.GetSymbolWildVersion(this.GetSymbolImageIndex(1, 3, i)));
					break;
				}
			}
		}
		/// <summary>
		/// 54 maps to 55. Every other input is shifted by 12, so 5 becomes 17.
		/// </summary>
		private int GetSymbolWildVersion(int iSymbolInput)
		{
			if (iSymbolInput == 54)
			{
				return 55;
			}
			return iSymbolInput + 12;
		}
		public override void ClearOverlaysAndSetSymbolTypes()
		{
			// The base clears first. In free spins, reel 0 is synced from reel 1 before the parrot
			// replacements touch reels 2–3. Bonus hit sprites are cleared in either mode.
			base.ClearOverlaysAndSetSymbolTypes();
			if (this.IsDoingFreeSpins)
			{
				this.SetLargeSymbolTypes();
				this.ReplaceParrotCoveredSymbols();
			}
			this.ClearBonusHitAnimations();
		}
		/// <summary>
		/// For each visible row of free reel 1 whose sub-symbol is not locked, copies that symbol
		/// onto hidden reel 0 at the same row and hides the copy. Locked rows keep reel 0's
		/// previous symbol.
		/// </summary>
		private void SetLargeSymbolTypes()
		{
			int iSetID = 1;
			int iReelID = 1;
			HydraReelSet hydraReelSet = this.pListReelSets.At(iSetID);
			for (int i = 1; i < hydraReelSet.GetNumberOfVisibleRowsForReel(iReelID) + 1; i++)
			{
				int symbolImageIndex = hydraReelSet.GetSymbolImageIndex(iReelID, i);
				if (!this.bIsLockedSubSymbol[iReelID][i])
				{
					hydraReelSet.SetSymbolType(iReelID - 1, i, symbolImageIndex);
					hydraReelSet.GetReel(iReelID - 1).GetReelSymbol(i).SetVisibility(false);
				}
			}
		}
		public override void SetAllReelsToSpin()
		{
			base.SetAllReelsToSpin();
			if (!this.IsDoingFreeSpins)
			{
				// The ambience fades in over 100 on base spins only. Free spins keep their own
				// music.
				this.AmbientMusicFadeIn(100f);
			}
		}
		private void AmbientMusicFadeIn(float fFadeDuration)
		{
			// Fades in when the loop is silent or mid-fade, which also pulls a fading loop back
			// up. A loop already playing steadily is left alone.
			if (!this.assetMap_Margaritaville.pSample_AmbienceLoop.IsPlaying() || this.assetMap_Margaritaville.pSample_AmbienceLoop.IsFading())
			{
				this.assetMap_Margaritaville.pSample_AmbienceLoop.SetFadeIn(fFadeDuration);
			}
		}
		private void AmbientMusicFadeOut()
		{
			if (this.assetMap_Margaritaville.pSample_AmbienceLoop.IsPlaying())
			{
				this.assetMap_Margaritaville.pSample_AmbienceLoop.SetFadeOut(4000f, 100f, FadeType.EXP_FADE_TYPE);
			}
		}
		protected override PhantomSample GetBonusTriggeredSample(int iBonusTriggered)
		{
			// Every bonus ID gets the same water-splash sample.
			return this.assetMap_Margaritaville.pSample_WaterSplash;
		}
		protected override void PlayBonusLanding(int iSetID, int iReelID)
		{
			base.PlayBonusLanding(iSetID, iReelID);
			if (!this.bInstaSpinsEnabled)
			{
				// Skipped when insta-spins are on. Otherwise the hit sprite moves to the row
				// holding 54, fades in 350 ms after landing with its sample, and fades out 2000 ms
				// later. From t = 10000 that is 10350 and 12350. The sample index is the
				// landed-symbol count and must be within pSamples_BonusTrigger.
				float fTime = PhantomUtil.PhantomGetTimeMS();
				int symbolRowOnReel = this.pListReelSets.At(iSetID).GetSymbolRowOnReel(iReelID, 54);
				fTime += 350f;
				this.pSprites_BonusHits[iSetID][iReelID].QueueFade(fTime, 0f, 1f, 0f);
				this.pSprites_BonusHits[iSetID][iReelID].SetMidPosition(this.pListReelSets.At(iSetID).GetSymbolMidPosition(iReelID, symbolRowOnReel));
				this.pSprites_BonusHits[iSetID][iReelID].QueueStartAnimation(fTime);
				this.pSprites_BonusHits[iSetID][iReelID].QueuePlaySound(fTime, this.assetMap_Margaritaville.pSamples_BonusTrigger[this.iNumberOfBonusSymbolsLanded], false);
				fTime += 2000f;
				this.pSprites_BonusHits[iSetID][iReelID].QueueFade(fTime, 1f, 0f, 0f);
			}
		}
		public override void UpdateSymbolOverlayLayer()
		{
			base.UpdateSymbolOverlayLayer();
			this.pSprite_TopLockedFrame.Update();
			this.pSprite_BotLockedFrame.Update();
			// Only rows 1–6 are updated. The null check skips rows 5–6 of reels 0–1, which were
			// never created.
			for (int i = 0; i < 5; i++)
			{
				for (int j = 1; j < 7; j++)
				{
					if (this.pSprites_WildPay[i][j] != null)
					{
						this.pSprites_WildPay[i][j].Update();
					}
				}
			}
			this.pSprite_AnticipationSmallTop.Update();
			this.pSprite_AnticipationSmallBot.Update();
			this.pSprite_AnticipationLarge.Update();
		}
		/// <summary>
		/// Draw order sets layering. Bonus hits and triggers come first, then the locked frames,
		/// then the parrot effects clipped to the reels 2–4 span, then wild pays, and the
		/// anticipation effects last, on top.
		/// </summary>
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			int iSetID = 0;
			PhantomPoint phantomPoint = new PhantomPoint();
			for (iSetID = 0; iSetID < this.pSprites_BonusHits.Length; iSetID++)
			{
				// Starting at 2 limits the bonus sprites to the large reels, where 54 lands.
				for (int i = 2; i < this.pSprites_BonusHits[iSetID].Length; i++)
				{
					this.FollowBonusSymbol(iSetID, i);
					this.pSprites_BonusHits[iSetID][i].Update();
					this.pSprites_BonusHits[iSetID][i].Draw();
					this.pSprites_BonusTrigger[iSetID][i].Update();
					this.pSprites_BonusTrigger[iSetID][i].Draw();
				}
			}
			this.pSprite_TopLockedFrame.Draw();
			this.pSprite_BotLockedFrame.Draw();
			// The clip comes from the current set, so parrot effects cannot draw outside reels
			// 2–4.
			DrawUtils.SetClipRect(this.GetRectForLargeReels(this.GetAppropriateReelSet()));
			for (int j = 1; j < 7; j++)
			{
				if (this.GetFreeReelSet().GetSymbolImageIndex(4, j) >= 48 && this.GetFreeReelSet().GetSymbolImageIndex(4, j) <= 53)
				{
					// Piece p = ID − 48 (0..5) is offset by (2.5 − p) symbol heights from reel 3's
					// mid on that row, plus reel 4's scroll offset. Every piece therefore resolves
					// to the same spot: ID 48 adds 2.5 heights, 50 adds 0.5 and 53 subtracts 2.5.
					phantomPoint = this.GetFreeReelSet().GetSymbolMidPosition(3, j).Add(new PhantomPoint(0f, (2.5f - (float)(this.GetFreeReelSet().GetSymbolImageIndex(4, j) - 48)) * this.fSymbolHeight)).Add(new PhantomPoint(0f, this.GetFreeReelSet().GetReel(4).fCurrentYOffset));
					break;
				}
			}
			this.pSprite_ParrotPay.Update();
			this.pSprite_ParrotPay.Draw();
			// If no parrot piece is on reel 4, the land effect goes to a default-constructed
			// point.
			this.pSprite_ParrotLand.SetMidPosition(phantomPoint);
			this.pSprite_ParrotLand.Update();
			this.pSprite_ParrotLand.Draw();
			DrawUtils.UnSetClipRect();
			for (int k = 0; k < 5; k++)
			{
				for (int l = 1; l < 7; l++)
				{
					if (this.pSprites_WildPay[k][l] != null)
					{
						this.pSprites_WildPay[k][l].Draw();
					}
				}
			}
			this.pSprite_AnticipationSmallTop.Draw();
			this.pSprite_AnticipationSmallBot.Draw();
			this.pSprite_AnticipationLarge.Draw();
		}
		public override void UpdateGameOverlayLayer()
		{
			base.UpdateGameOverlayLayer();
			// Transition and tally sprites update here and are drawn in the same order by
			// RenderGameOverlay.
			this.pSprite_FreeSpinsIntroEnter.Update();
			this.pSprite_FreeSpinsIntroEnterTwenty.Update();
			this.pSprite_FreeSpinsIntroExit.Update();
			this.pSprite_FreeSpinsIntroExitTwenty.Update();
			this.pSprite_FreeSpinsOutroEnter.Update();
			this.pSprite_FreeSpinsOutroExit.Update();
			this.pSprite_Retrigger.Update();
			this.pSprite_TallyFont.Update();
		}
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			this.pSprite_FreeSpinsIntroEnter.Draw();
			this.pSprite_FreeSpinsIntroEnterTwenty.Draw();
			this.pSprite_FreeSpinsIntroExit.Draw();
			this.pSprite_FreeSpinsIntroExitTwenty.Draw();
			this.pSprite_FreeSpinsOutroEnter.Draw();
			this.pSprite_FreeSpinsOutroExit.Draw();
			this.pSprite_Retrigger.Draw();
			this.pSprite_TallyFont.Draw();
		}
		/// <summary>
		/// False outside free spins. Otherwise true if any current winning line, other than
		/// SPECIFIC_SYMBOLS lines such as the parrot bonus entry, passes over a parrot-wild symbol.
		/// </summary>
		private bool ParrotUsedInPay()
		{
			int i = 0;
			if (!this.IsDoingFreeSpins)
			{
				return false;
			}
			for (i = 0; i < this.GetFreeReelSet().GetCurrentWinningLines().Size(); i++)
			{
				if (this.GetFreeReelSet().GetCurrentWinningLines().At(i).winningLineType != WinningLineTypes.SPECIFIC_SYMBOLS)
				{
					if (this.ParrotInPayline(this.GetFreeReelSet().GetCurrentWinningLines().At(i)))
					{
						return true;
					}
				}
			}
			return false;
		}
		private bool ParrotInPayline(WinningLineInfo myLine)
		{
			// Treats the winning symbols as reels 0..count−1 in order. The row on reel i comes
			// from the line's payline shape.
			for (int i = 0; i < myLine.winningSymbolCount; i++)
			{
				int iRow = this.GetFreeReelSet().GetPaylineShape(myLine.paylineIndex)[i];
				if (this.SymbolIsParrotWild(this.GetFreeReelSet().GetReel(i).GetReelSymbol(iRow).GetIndex()))
				{
					return true;
				}
			}
			return false;
		}
		private bool SymbolIsParrotWild(int iSymbol)
		{
			// The wild versions 12–23 and parrot pieces 48–53 count as parrot wilds.
			if ((iSymbol >= 12 && iSymbol <= 23) || (iSymbol >= 48 && iSymbol <= 53))
			{
				return true;
			}
			return false;
		}
		protected override bool DoesGameHaveReplicatingWilds()
		{
			return false;
		}
		protected override bool GameDoesDoTransIn()
		{
			return true;
		}
		private void SetParrotSymbolsVisibility(bool bVisible)
		{
			// Shows or hides every parrot piece on free reel 4, rows 1–6. UpdatePreSymbolLayer
			// hides them while the pay animation covers them.
			int iReelID = 4;
			int iRow = 1;
			HydraReelSet setRef = this.GetReelSet(1);
			for (iRow = 1; iRow < 7; iRow++)
			{
				if (setRef.GetSymbolImageIndex(iReelID, iRow) >= 48 && setRef.GetSymbolImageIndex(iReelID, iRow) <= 53)
				{
					setRef.GetReel(iReelID).GetReelSymbol(iRow).SetVisibility(bVisible);
				}
			}
		}
		protected override bool GameDoesDoTransOut()
		{
			return true;
		}
		protected override bool GameDoesTallyScreenBonus()
		{
			return false;
		}
		protected override bool GameDoesRetriggerFreeSpins()
		{
			return true;
		}
		/// <summary>
		/// Stops and hides hit sprites on reels 2 up to iNumberOfReels − 1 in both sets. This needs
		/// InitReelSets and InitPhantomSprites to have run.
		/// </summary>
		protected void ClearBonusHitAnimations()
		{
			int iSetID = 0;
			int iReelID = 0;
			for (iSetID = 0; iSetID < 2; iSetID++)
			{
				for (iReelID = 2; iReelID < this.iNumberOfReels; iReelID++)
				{
					this.pSprites_BonusHits[iSetID][iReelID].ClearActionsQueue();
					this.pSprites_BonusHits[iSetID][iReelID].SetFadeLevel(0f);
				}
			}
		}
		protected override int GetNumberOfBonusSymbolsOnLargerReelsThatTriggerBonus()
		{
			// Counts consecutive large reels from reel 2 that show a 54 and stops at the first
			// reel without one. If reels 2 and 4 have one but 3 does not, the result is 1.
			int iReelCount = 0;
			for (int i = 2; i < 5; i++)
			{
				if (this.pListReelSets.At(this.GetAppropriateReelSet()).GetNumberOfSymbolsOnReel(i, 54) > 0)
				{
					iReelCount++;
				}
				else
				{
					break;
				}
			}
			return iReelCount;
		}
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// In free spins the parrot bonus is always queued. A retrigger is added when more than
			// two 54s show, and bHasRetriggered is set. Both are added before the base adds its
			// own rounds.
			if (this.IsDoingFreeSpins)
			{
				this.AddParrotBonusToQueue(theQueue);
			}
			if (this.IsDoingFreeSpins && this.pListReelSets.At(this.GetAppropriateReelSet()).GetTotalNumberOfSymbolsOnReels(54, true) > 2)
			{
				this.bHasRetriggered = true;
				this.AddRetriggerBonusToQueue(theQueue);
			}
			base.AddPrePayBonusRoundsToQueue(theQueue);
		}
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			// Each spin starts with the parrot pay hidden and its pending actions dropped.
			this.pSprite_ParrotPay.SetVisible(false);
			this.pSprite_ParrotPay.ClearActionsQueue();
		}
		protected override void PlaySubreelAnticipationGraphics(int iReelID, int iSubReelID)
		{
			base.PlaySubreelAnticipationGraphics(iReelID, iSubReelID);
			float timer = PhantomUtil.PhantomGetTimeMS();
			// Sub-reel 1 of reel 1 drives the top effect. Any other reel or sub-reel drives the
			// bottom one.
			if (iReelID == 1 && iSubReelID == 1)
			{
				this.pSprite_AnticipationSmallTop.QueueStartAnimation(timer);
			}
			else
			{
				this.pSprite_AnticipationSmallBot.QueueStartAnimation(timer);
			}
		}
		protected override void ResetSubreelAnticipationGraphics()
		{
			base.ResetSubreelAnticipationGraphics();
			float timer = PhantomUtil.PhantomGetTimeMS();
			// Clearing the queue before the stop keeps an earlier queued start from firing after
			// the reset.
			this.pSprite_AnticipationSmallBot.ClearActionsQueue();
			this.pSprite_AnticipationSmallBot.QueueStopAnimation(timer);
			this.pSprite_AnticipationSmallTop.ClearActionsQueue();
			this.pSprite_AnticipationSmallTop.QueueStopAnimation(timer);
		}
		protected override void ResetLargeReelAnticipationGraphics()
		{
			base.ResetLargeReelAnticipationGraphics();
			float timer = PhantomUtil.PhantomGetTimeMS();
			this.pSprite_AnticipationLarge.ClearActionsQueue();
			this.pSprite_AnticipationLarge.QueueStopAnimation(timer);
		}
		/// <summary>
		/// Starts the intro. Substate is 0, the intro music loops, and the transition ambiance
		/// fades in from 1000 ms over 250 ms inside whichever intro composition plays. A 2000 ms
		/// dummy action holds UpdateFSTransIn, and the free win offset is seeded.
		/// </summary>
		protected override void InitFSTransIn()
		{
			float timer = PhantomUtil.PhantomGetTimeMS();
			this.iSubstate = 0;
			this.assetMap_Margaritaville.pSample_BonusIntro.Loop();
			this.assetMap_Margaritaville.pSample_WavesFlow.Play();
			this.pSprite_FGAmbianceForTransitions.SetFadeLevel(0f);
			this.pSprite_FGAmbianceForTransitions.QueueFade(timer + 1000f, 0f, 1f, 250f);
			// Exactly 20 awarded spins selects the "Twenty" animations. Any other count uses the
			// regular pair. UpdateFSTransIn repeats the same test to choose the exit.
			if (this.GetNumberOfFreeSpinsAwarded(this.GetAppropriateReelSet()) == 20)
			{
				this.pSprite_FreeSpinsIntroEnterTwenty.SetFadeLevel(1f);
				this.pSprite_FreeSpinsIntroEnterTwenty.SetVisible(true);
				this.pSprite_FreeSpinsIntroEnterTwenty.SetCurrentTile(0);
				this.pSprite_FreeSpinsIntroEnterTwenty.QueueStartAnimation(timer);
				this.pSprite_FreeSpinsIntroEnterTwenty.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_FGAmbianceForTransitions, false);
			}
			else
			{
				this.pSprite_FreeSpinsIntroEnter.SetFadeLevel(1f);
				this.pSprite_FreeSpinsIntroEnter.SetVisible(true);
				this.pSprite_FreeSpinsIntroEnter.SetCurrentTile(0);
				this.pSprite_FreeSpinsIntroEnter.QueueStartAnimation(timer);
				this.pSprite_FreeSpinsIntroEnter.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_FGAmbianceForTransitions, false);
			}
			this.pSprite_DummyTimer.QueueDummyAction(timer, 2000f);
			// Hidden free reel 0 shows a sub-reel only for a half that triggered the bonus.
			if (!this.DidTopSubreelsTriggerFreeSpinBonus())
			{
				(this.GetFreeReelSet().GetReel(0) as HydraStackedSlotReel).GetSubReel(0).SetInvisible();
			}
			else
			{
				(this.GetFreeReelSet().GetReel(0) as HydraStackedSlotReel).GetSubReel(0).SetVisible();
			}
			if (!this.DidBottomSubreelsTriggerFreeSpinBonus())
			{
				(this.GetFreeReelSet().GetReel(0) as HydraStackedSlotReel).GetSubReel(1).SetInvisible();
			}
			else
			{
				(this.GetFreeReelSet().GetReel(0) as HydraStackedSlotReel).GetSubReel(1).SetVisible();
			}
			// The offset becomes its base value plus the trigger award from InitBonusTriggered.
			// InitFSTransOut adds it to the free-spin win for the tally, so 3000 awarded and 12000
			// won shows 15000.
			this.SetFreeSpinWinOffset();
			this.iFreeSpinWinOffset += this.m_i64BonusWinAmount;
		}
		protected override void PlayLargeReelAnticipationGraphics()
		{
			base.PlayLargeReelAnticipationGraphics();
			float timer = PhantomUtil.PhantomGetTimeMS();
			this.pSprite_AnticipationLarge.QueueStartAnimation(timer);
		}
		/// <summary>
		/// Does nothing until the dummy timer finishes. Substate 0 hides locked sub-reels every
		/// frame and waits for a click or insta-spin to start the exit animation and music.
		/// Substate 1 waits out 1000 ms more and then calls CheckPayoutStatus.
		/// </summary>
		protected override void UpdateFSTransIn()
		{
			float timer = PhantomUtil.PhantomGetTimeMS();
			if (!this.pSprite_DummyTimer.ActionsComplete())
			{
				return;
			}
			if (this.iSubstate == 0)
			{
				this.SetLockedReelsVisibility(false);
				if (PhantomUtil.IsMouseButtonUp() || this.bInstaSpinsEnabled)
				{
					this.assetMap_Margaritaville.pSample_BonusIntro.SetFadeOut(500f);
					this.assetMap_Margaritaville.pSample_WavesFlow.Play();
					this.pSprite_FreeSpinsIntroEnterTwenty.SetVisible(false);
					this.pSprite_FreeSpinsIntroEnter.SetVisible(false);
					if (this.GetNumberOfFreeSpinsAwarded(this.GetAppropriateReelSet()) == 20)
					{
						this.pSprite_FreeSpinsIntroExitTwenty.SetVisible(true);
						this.pSprite_FreeSpinsIntroExitTwenty.SetCurrentTile(0);
						this.pSprite_FreeSpinsIntroExitTwenty.QueueStartAnimation(timer);
						// The exit hides itself when its composition's full duration has elapsed.
						this.pSprite_FreeSpinsIntroExitTwenty.QueueVisible(timer + this.pSprite_FreeSpinsIntroExitTwenty.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f), false);
						// The ambiance layer moves from the enter composition to the exit one, so
						// only one composition holds it at a time.
						this.pSprite_FreeSpinsIntroEnterTwenty.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_EmptySprite, false);
						this.pSprite_FreeSpinsIntroExitTwenty.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_FGAmbianceForTransitions, false);
					}
					else
					{
						this.pSprite_FreeSpinsIntroExit.SetVisible(true);
						this.pSprite_FreeSpinsIntroExit.SetCurrentTile(0);
						this.pSprite_FreeSpinsIntroExit.QueueStartAnimation(timer);
						this.pSprite_FreeSpinsIntroExit.QueueVisible(timer + this.pSprite_FreeSpinsIntroExit.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f), false);
						this.pSprite_FreeSpinsIntroEnter.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_EmptySprite, false);
						this.pSprite_FreeSpinsIntroExit.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_FGAmbianceForTransitions, false);
					}
					this.pSlotCelebrationManager.StartFreeSpinMusic();
					// A triggered half shows its locked frame and hides free reel 1's sub-reel
					// beneath it. An untriggered half keeps its sub-reel visible.
					if (this.DidTopSubreelsTriggerFreeSpinBonus())
					{
						this.pSprite_TopLockedFrame.SetVisible(true);
						(this.pListReelSets.At(1).GetReel(1) as HydraStackedSlotReel).GetSubReel(0).SetInvisible();
					}
					else
					{
						(this.pListReelSets.At(1).GetReel(1) as HydraStackedSlotReel).GetSubReel(0).SetVisible();
					}
					if (this.DidBottomSubreelsTriggerFreeSpinBonus())
					{
						this.pSprite_BotLockedFrame.SetVisible(true);
						(this.pListReelSets.At(1).GetReel(1) as HydraStackedSlotReel).GetSubReel(1).SetInvisible();
					}
					else
					{
						(this.pListReelSets.At(1).GetReel(1) as HydraStackedSlotReel).GetSubReel(1).SetVisible();
					}
					// The ambiance fades out from 500 ms over 250 ms while the exit plays.
					this.pSprite_FGAmbianceForTransitions.QueueFade(timer + 500f, 1f, 0f, 250f);
					this.iSubstate = 1;
					this.pSprite_DummyTimer.QueueDummyAction(timer, 1000f);
				}
			}
			else
			{
				this.CheckPayoutStatus();
			}
		}
		protected override void InitFSRetrigger()
		{
			base.InitFSRetrigger();
		}
		protected override void UpdateFSRetrigger()
		{
			base.UpdateFSRetrigger();
		}
		public override PhantomSample GetIntroMusic()
		{
			return this.assetMap_Margaritaville.pSample_Intro;
		}
		/// <summary>
		/// Starts the outro with substate 0. Base-set 54s are set to animate once when exactly
		/// three show. The ambiance fades in from 500 ms, and the tally fades in from 2000 ms.
		/// Free-spin music stops over 500 ms, and a 1500 ms dummy action holds UpdateFSTransOut.
		/// </summary>
		protected override void InitFSTransOut()
		{
			base.InitFSTransOut();
			float timer = PhantomUtil.PhantomGetTimeMS();
			int iReelID = 0;
			int iRow = 0;
			this.iSubstate = 0;
			this.assetMap_Margaritaville.pSample_WavesFlow.Play();
			if (this.GetMainReelSet().GetTotalNumberOfSymbolsOnReels(54, true) == 3)
			{
				for (iReelID = 2; iReelID < 5; iReelID++)
				{
					for (iRow = 1; iRow < 7; iRow++)
					{
						if (this.GetMainReelSet().GetSymbolImageIndex(iReelID, iRow) == 54)
						{
							this.GetMainReelSet().GetReel(iReelID).GetReelSymbol(iRow).SetToAnimateOnce();
						}
					}
				}
			}
			this.pSprite_FGAmbianceForTransitions.SetFadeLevel(0f);
			this.pSprite_FGAmbianceForTransitions.QueueFade(timer + 500f, 0f, 1f, 250f);
			this.pSprite_FreeSpinsOutroEnter.SetCurrentTile(0);
			this.pSprite_FreeSpinsOutroEnter.QueueStartAnimation(timer);
			this.pSprite_FreeSpinsOutroEnter.SetVisible(true);
			this.pSprite_FreeSpinsOutroEnter.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_FGAmbianceForTransitions, false);
			// Clears the ambiance from both intro exits so it appears only in the outro.
			this.pSprite_FreeSpinsIntroExit.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_EmptySprite, false);
			this.pSprite_FreeSpinsIntroExitTwenty.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_EmptySprite, false);
			// The total shown is the free-spin win plus the offset set in InitFSTransIn. The
			// bet-per-line flag is true only above 100.
			this.pSprite_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(this.m_i64FreeSpinWinAmount + this.iFreeSpinWinOffset, true, this.m_iBetPerLine > 100L, true, 1, true));
			this.pSprite_TallyFont.SetVisible(true);
			this.pSprite_TallyFont.SetFadeLevel(0f);
			this.pSprite_TallyFont.QueueFade(timer + 2000f, 0f, 1f, 250f);
			this.pSlotCelebrationManager.StopFreeSpinMusic(500f);
			this.assetMap_Margaritaville.pSample_BonusOutro.Play();
			this.pSprite_DummyTimer.QueueDummyAction(timer, 1500f);
		}
		/// <summary>
		/// Covers free reels 0–1, rows 1–4: rows 1–2 belong to sub-reel 0 and rows 3–4 to sub-reel
		/// 1. True shows every sub-reel. False hides only sub-reels holding a locked row and leaves
		/// the rest as they are.
		/// </summary>
		private void SetLockedReelsVisibility(bool bVisible)
		{
			HydraReelSet hydraReelSet = this.pListReelSets.At(1);
			int iReelID = 0;
			int iRow = 0;
			int subReelIDToSet = 0;
			for (iReelID = 0; iReelID < 2; iReelID++)
			{
				for (iRow = 1; iRow < 5; iRow++)
				{
					if (this.bIsLockedSubSymbol[iReelID][iRow] || bVisible)
					{
						if (iRow < 3)
						{
							subReelIDToSet = 0;
						}
						else
						{
							subReelIDToSet = 1;
						}
						if (bVisible)
						{
							(hydraReelSet.GetReel(iReelID) as HydraStackedSlotReel).GetSubReel(subReelIDToSet).SetVisible();
						}
						else
						{
							(hydraReelSet.GetReel(iReelID) as HydraStackedSlotReel).GetSubReel(subReelIDToSet).SetInvisible();
						}
					}
				}
			}
		}
		protected override void ClearLockedSymbolsStuff()
		{
			base.ClearLockedSymbolsStuff();
			// After the base clears locked state, every free sub-reel is made visible again.
			this.SetLockedReelsVisibility(true);
		}
		/// <summary>
		/// Same gating as UpdateFSTransIn. On a click or insta-spin in substate 0, it plays the
		/// outro exit, fades the tally, hides the locked frames, swaps to the base reel plate and
		/// moves to substate 1 for 1250 ms. Substate 1 then calls CheckPayoutStatus.
		/// </summary>
		protected override void UpdateFSTransOut()
		{
			float timer = PhantomUtil.PhantomGetTimeMS();
			if (!this.pSprite_DummyTimer.ActionsComplete())
			{
				return;
			}
			if (this.iSubstate == 0)
			{
				if (PhantomUtil.IsMouseButtonUp() || this.bInstaSpinsEnabled)
				{
					this.assetMap_Margaritaville.pSample_WavesFlow.Play();
					this.assetMap_Margaritaville.pSample_BonusOutro.SetFadeOut(500f);
					this.pSprite_FreeSpinsOutroEnter.SetVisible(false);
					// Layer 1 of the outro enter, and in substate 1 the outro exit, is handed the
					// dummy timer sprite instead of the empty sprite.
					this.pSprite_FreeSpinsOutroEnter.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_DummyTimer, false);
					this.pSprite_FreeSpinsOutroExit.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_FGAmbianceForTransitions, false);
					this.pSprite_FreeSpinsOutroExit.SetCurrentTile(0);
					this.pSprite_FreeSpinsOutroExit.QueueStartAnimation(timer);
					this.pSprite_FreeSpinsOutroExit.SetFadeLevel(1f);
					this.pSprite_FreeSpinsOutroExit.SetVisible(true);
					this.pSprite_FreeSpinsOutroExit.QueueVisible(timer + this.pSprite_FreeSpinsOutroExit.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f), false);
					// A 0→1 fade of 500 ms is queued to start 500 ms before the animation's end.
					this.pSprite_FreeSpinsOutroExit.QueueFade(timer + this.pSprite_FreeSpinsOutroExit.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f) - 500f, 0f, 1f, 500f);
					this.pSprite_TallyFont.QueueFade(timer, 1f, 0f, 250f);
					this.pSprite_BotLockedFrame.SetVisible(false);
					this.pSprite_TopLockedFrame.SetVisible(false);
					this.pSprite_DummyTimer.QueueDummyAction(timer, 1250f);
					this.iSubstate = 1;
					this.pSprite_FGAmbianceForTransitions.QueueFade(timer + 500f, 1f, 0f, 250f);
					this.spriteFreeSpinReelPlate.SetFadeLevel(0f);
					this.spriteReelPlate.SetFadeLevel(1f);
				}
			}
			else
			{
				this.pSprite_FreeSpinsOutroExit.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_DummyTimer, false);
				this.CheckPayoutStatus();
			}
		}
		protected override void InitFSTallyBonus()
		{
			base.InitFSTallyBonus();
			// Free-spin music fades out over 2000 ms when the tally starts.
			this.pSlotCelebrationManager.StopFreeSpinMusic(2000f);
		}
		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();
			float timer = PhantomUtil.PhantomGetTimeMS();
			// Bonus 93 sets the win to GetTriggerAward, shows payboxes on the active set, plays
			// the trigger sample and stops music over 250 ms. Bonus 96 plays the retrigger
			// animation and awards one total bet.
			if (this.GetCurrentBonusID() == 93)
			{
				this.m_i64BonusWinAmount = this.GetTriggerAward();
				if (this.IsDoingFreeSpins)
				{
					this.pListReelSets.At(1).SetDisplayPayboxes(true);
				}
				else
				{
					this.pListReelSets.At(0).SetDisplayPayboxes(true);
				}
				this.assetMap_Margaritaville.pSample_BonusTriggered.Play();
				this.StopAmbientAndStoryboardMusic(250f);
			}
			if (this.GetCurrentBonusID() == 96)
			{
				this.pSprite_Retrigger.SetVisible(true);
				this.pSprite_Retrigger.QueueStartAnimation(timer);
				this.m_i64BonusWinAmount = this.GetTotalBetAmount(false);
			}
		}
		protected override long GetTriggerAward()
		{
			// One total bet when set 0 awarded exactly 5 free spins, otherwise 100. With a total
			// bet of 250 that gives 250 or 25000.
			return this.GetTotalBetAmount(false) * ((this.GetNumberOfFreeSpinsAwarded(0) == 5) ? 1L : 100L);
		}
		public override string GetBonusPaidText(long credits)
		{
			// Abbreviated amount after the label. The flag is true at a bet per line of 100 or
			// more.
			return "Trigger Paid: " + PhantomUtil.GetAbbreviatedMoneyStringFromPennies(credits, this.m_iBetPerLine >= 100L, true, 1);
		}
		public override void UpdateReelPlateLayer()
		{
			base.UpdateReelPlateLayer();
			float timer = PhantomUtil.PhantomGetTimeMS();
			this.pSprite_BGAmbiance.Update();
			this.pSprite_FGAmbiance.Update();
			this.pSprite_Birds.Update();
			// Once the birds' queue is empty, the next flight is queued a random 7.5–15 s later.
			// Waves restart immediately when done.
			if (this.pSprite_Birds.ActionsComplete())
			{
				this.pSprite_Birds.QueueStartAnimation(timer + UnityEngine.Random.Range(7500f, 15000f));
			}
			this.pSprite_Waves.Update();
			if (this.pSprite_Waves.ActionsComplete())
			{
				this.pSprite_Waves.QueueStartAnimation(timer);
			}
		}
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			this.pSprite_Birds.Draw();
			this.pSprite_Waves.Draw();
			// Only one ambiance is drawn, chosen by mode, and the reel frame is drawn over it.
			if (!this.IsDoingFreeSpins)
			{
				this.pSprite_BGAmbiance.Draw();
			}
			else
			{
				this.pSprite_FGAmbiance.Draw();
			}
			this.pSprite_ReelFrame.Draw();
		}
		public override void InitBonus()
		{
			base.InitBonus();
			// Bonus 94 disables the infotext and 95 re-enables it. Bonus 0, the parrot bonus
			// queued in AddPrePayBonusRoundsToQueue, positions the parrot pay.
			if (this.GetCurrentBonusID() == 94)
			{
				this.pInfotext_Base.SetEnabled(false);
			}
			else if (this.GetCurrentBonusID() == 95)
			{
				this.pInfotext_Base.SetEnabled(true);
			}
			else if (this.GetCurrentBonusID() == 0)
			{
				this.InitParrotBonus();
			}
		}
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			// Game layers keep updating while any bonus runs. Bonus 0 then checks whether it can
			// finish.
			this.UpdateGameLayers();
			if (this.GetCurrentBonusID() == 0)
			{
				this.UpdateParrotBonus();
			}
		}
		public override void UpdatePreSymbolLayer()
		{
			base.UpdatePreSymbolLayer();
			float timer = PhantomUtil.PhantomGetTimeMS();
			// While payouts show, the parrot pay restarts whenever a parrot is in a winning line
			// and its previous run has finished. In any other state it is hidden and stopped.
			if (this.m_eGameState == GameStates.SHOWING_PAYOUTS)
			{
				if (this.ParrotUsedInPay() && this.pSprite_ParrotPay.ActionsComplete())
				{
					this.pSprite_ParrotPay.QueueVisible(timer, true);
					this.pSprite_ParrotPay.QueueStartAnimation(timer);
				}
			}
			else
			{
				this.pSprite_ParrotPay.SetVisible(false);
				this.pSprite_ParrotPay.QueueStopAnimation(timer);
			}
			// Parrot pieces on reel 4 are hidden whenever the pay animation is visible, so only
			// one of the two shows.
			if (this.pSprite_ParrotPay.GetVisible())
			{
				this.SetParrotSymbolsVisibility(false);
			}
			else
			{
				this.SetParrotSymbolsVisibility(true);
			}
		}
		protected override void HandleReelLandedEventForFreeSet(int iSetID, int iReelID)
		{
			base.HandleReelLandedEventForFreeSet(iSetID, iReelID);
			// Only the landing of free reel 4, which carries the parrot, can start the land
			// effect.
			if (iReelID == 4 && this.ParrotLanded())
			{
				this.HandleParrotLanding();
			}
		}
		protected bool ParrotLanded()
		{
			// True if any row 1–6 of free reel 4 shows parrot piece 48–53.
			for (int i = 1; i < 7; i++)
			{
				if (this.GetFreeReelSet().GetSymbolImageIndex(4, i) >= 48 && this.GetFreeReelSet().GetSymbolImageIndex(4, i) <= 53)
				{
					return true;
				}
			}
			return false;
		}
		protected void HandleParrotLanding()
		{
			PhantomPoint phantomPoint = new PhantomPoint();
			int iRow = 0;
			float timer = PhantomUtil.PhantomGetTimeMS();
			// Uses the first parrot piece found and the same offset formula as the overlay render.
			// The scroll offset is left out because the reel has stopped. The effect and sound
			// both start 250 ms after landing.
			for (iRow = 1; iRow < 7; iRow++)
			{
				if (this.GetFreeReelSet().GetSymbolImageIndex(4, iRow) >= 48 && this.GetFreeReelSet().GetSymbolImageIndex(4, iRow) <= 53)
				{
					phantomPoint = this.GetFreeReelSet().GetSymbolMidPosition(3, iRow).Add(new PhantomPoint(0f, (2.5f - (float)(this.GetFreeReelSet().GetSymbolImageIndex(4, iRow) - 48)) * this.fSymbolHeight));
					this.pSprite_ParrotLand.SetMidPosition(phantomPoint);
					this.pSprite_ParrotLand.QueueStartAnimation(timer + 250f);
					break;
				}
			}
			this.pSprite_ParrotLand.QueuePlaySound(timer + 250f, this.assetMap_Margaritaville.pSample_ParrotPay);
		}
		/// <summary>
		/// Spans from reel 2's left edge to reel 4's right edge, using reel 2's y and height. Reel
		/// 2 at x = 0.40 and reel 4 at x = 0.70, w = 0.15 give w = 0.45.
		/// </summary>
		private PhantomRect GetRectForLargeReels(int iSetID)
		{
			PhantomRect clipRectForReelOnSet = this.GetClipRectForReelOnSet(iSetID, 2, 0);
			PhantomRect clipRectForReelOnSet2 = this.GetClipRectForReelOnSet(iSetID, 4, 0);
			float x = clipRectForReelOnSet.x;
			float y = clipRectForReelOnSet.y;
			float h = clipRectForReelOnSet.h;
			float right = clipRectForReelOnSet2.x + clipRectForReelOnSet2.w;
			float w = right - x;
			return new PhantomRect(x, y, w, h);
		}
		/// <summary>
		/// Spans reels 0–1 across the top sub-reel, using reel 0's y plus a small fixed offset and
		/// its height.
		/// </summary>
		private PhantomRect GetRectForTopSmallerReels(int iSetID)
		{
			PhantomRect clipRectForReelOnSet = this.GetClipRectForReelOnSet(iSetID, 0, 1);
			PhantomRect clipRectForReelOnSet2 = this.GetClipRectForReelOnSet(iSetID, 1, 1);
			float x = clipRectForReelOnSet.x;
			float y = clipRectForReelOnSet.y + 0.00086805556f;
			float h = clipRectForReelOnSet.h;
			float right = clipRectForReelOnSet2.x + clipRectForReelOnSet2.w;
			float w = right - x;
			return new PhantomRect(x, y, w, h);
		}
		/// <summary>
		/// Stops are indexed [set][reel][sub-reel]. Stacked reels get a random stop in
		/// 0..iMaxReelStop per sub-reel, and reels 2–4 get a stop that lands 54. Both reel sets
		/// must already exist.
		/// </summary>
		protected int[][][] GenerateRandomFreeSpinStops()
		{
			int[][][] iReelStops = new int[2][][];
			for (int i = 0; i < 2; i++)
			{
				iReelStops[i] = new int[5][];
				for (int j = 0; j < 5; j++)
				{
					if (j < 2)
					{
						iReelStops[i][j] = new int[(this.pListReelSets.At(i).GetReel(j) as HydraStackedSlotReel).GetNumberOfStackedReels()];
						for (int k = 0; k < (this.pListReelSets.At(i).GetReel(j) as HydraStackedSlotReel).GetNumberOfStackedReels(); k++)
						{
							iReelStops[i][j][k] = SDRandomSingleton.Instance.IntRange(0, (this.pListReelSets.At(i).GetReel(j) as HydraStackedSlotReel).GetSubReel(k).iMaxReelStop);
						}
					}
					else
					{
						iReelStops[i][j] = new int[1];
						iReelStops[i][j][0] = this.pListReelSets.At(i).GetReel(j).GetRandomReelStopForDesiredLandingSymbol(54);
					}
				}
			}
			return iReelStops;
		}
		/// <summary>
		/// Same as the top band, using the second sub-reel row.
		/// </summary>
		private PhantomRect GetRectForBotSmallerReels(int iSetID)
		{
			PhantomRect clipRectForReelOnSet = this.GetClipRectForReelOnSet(iSetID, 0, 2);
			PhantomRect clipRectForReelOnSet2 = this.GetClipRectForReelOnSet(iSetID, 1, 2);
			float x = clipRectForReelOnSet.x;
			float y = clipRectForReelOnSet.y + 0.00086805556f;
			float h = clipRectForReelOnSet.h;
			float right = clipRectForReelOnSet2.x + clipRectForReelOnSet2.w;
			float w = right - x;
			return new PhantomRect(x, y, w, h);
		}
		protected override float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			// For bonus 93 with bit 4 set in the trigger style, the trigger shows for the base 54
			// animation's length. Style 6 matches and style 3 does not.
			if (iBonusID == 93 && (this.iBonusTriggerStyle & 4) == 4)
			{
				return this.pSymbols_Main[54].GetAnimationDuration();
			}
			return base.GetTimeToShowTriggeredForBonus(iBonusID);
		}
		public override void HandleReelLandedEventForSecondReel(int iSubReelId)
		{
			// The base game uses the base behaviour. In free spins, sub-reel 0's landing stops
			// reel 2 with no delay, and other sub-reels do nothing.
			if (!this.IsDoingFreeSpins)
			{
				base.HandleReelLandedEventForSecondReel(iSubReelId);
				return;
			}
			if (iSubReelId == 0)
			{
				(this.pListReelSets.At(this.GetAppropriateReelSet()) as HydraStackedReelsReelSet).StopReel(2, 0f);
			}
		}
		/// <summary>
		/// Called every render so the hit sprite tracks a scrolling bonus symbol. If a reel shows
		/// several, the last row found wins.
		/// </summary>
		private void FollowBonusSymbol(int iSetID, int iReelID)
		{
			HydraReelSet hydraReelSet = this.pListReelSets.At(iSetID);
			for (int i = 1; i < hydraReelSet.GetNumberOfVisibleRowsForReel(iReelID) + 1; i++)
			{
				HydraSymbol hydraSymbolImage = hydraReelSet.GetHydraSymbolImage(iReelID, i);
				if (hydraSymbolImage.IsBonusSymbol())
				{
					this.pSprites_BonusHits[iSetID][iReelID].SetMidPosition(hydraSymbolImage.GetMidPosition());
				}
			}
		}
		/// <summary>
		/// Does not call the base. It clears the win offset, makes set 0 the only active, visible
		/// and broadcasting set, and restores every free sub-reel through ClearLockedSymbolsStuff.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
			this.ClearFreeSpinWinOffset();
			this.pListReelSets.At(0).SetIsActive(true);
			this.pListReelSets.At(0).SetIsVisible(true);
			this.pListReelSets.At(0).SetDoBroadcastLineInfo(true);
			this.pListReelSets.At(1).SetIsActive(false);
			this.pListReelSets.At(1).SetIsVisible(false);
			this.pListReelSets.At(1).SetDoBroadcastLineInfo(false);
			this.ClearLockedSymbolsStuff();
		}
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			// Ends the payline cycle on the free set after the base calibrates free spins.
			this.GetFreeReelSet().EndPaylineCycle();
		}
		/// <summary>
		/// Queues bonus 0 with no triggered text and zero timings. bNeedsToShowPaylineInfo ends
		/// false, since the later assignment wins. The SPECIFIC_SYMBOLS type is what
		/// ParrotUsedInPay skips.
		/// </summary>
		private void AddParrotBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = true;
			bonusInformation.bNeedToShowTriggeredText = false;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 0;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			this.AddBonusToQueue(bonusInformation, theQueue);
		}
		/// <summary>
		/// True for 12–20, 48–53 and 55, so 21–23 return false.
		/// </summary>
		private bool IsWildVersionOfSymbolOrParrot(int iSymbolType)
		{
			for (int i = 12; i < 21; i++)
			{
				if (i == iSymbolType)
				{
					return true;
				}
			}
			for (int j = 48; j < 54; j++)
			{
				if (j == iSymbolType)
				{
					return true;
				}
			}
			if (iSymbolType == 55)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Scans the free set's dummy paylines for any winning symbol that is a wild version or
		/// parrot. If reel 4 shows end piece 48 or 53, it places and starts the parrot pay at the
		/// large-reel centre x, with a y derived from that piece's row.
		/// </summary>
		private void InitParrotBonus()
		{
			int iSetID = 1;
			int iReelID = 4;
			float timer = PhantomUtil.PhantomGetTimeMS();
			HydraReelSet hydraReelSet = this.pListReelSets.At(iSetID);
			PhantomArrayList<WinningLineInfo> dummyPaylines = hydraReelSet.GetDummyPaylines(this.GetTotalBetAmount(true), this.m_iBetPerLine, this.IsDoingFreeSpins);
			bool bWildOrParrotFound = false;
			for (int i = 0; i < dummyPaylines.Size(); i++)
			{
				WinningLineInfo winningLineInfo = dummyPaylines.At(i);
				PhantomArrayList<HydraSymbol> symbolsInPayline = winningLineInfo.GetSymbolsInPayline();
				for (int j = 0; j < winningLineInfo.winningSymbolCount; j++)
				{
					int index = symbolsInPayline.At(j).GetIndex();
					if (this.IsWildVersionOfSymbolOrParrot(index))
					{
						bWildOrParrotFound = true;
					}
				}
			}
			if (bWildOrParrotFound)
			{
				int numberOfSymbolsOnReel = hydraReelSet.GetNumberOfSymbolsOnReel(iReelID, 48);
				int numberOfSymbolsOnReel2 = hydraReelSet.GetNumberOfSymbolsOnReel(iReelID, 53);
				if (numberOfSymbolsOnReel2 > 0 || numberOfSymbolsOnReel > 0)
				{
					PhantomPoint phantomPoint = this.GetRectForLargeReels(iSetID).Center();
					float d;
					PhantomPoint phantomPoint2;
					if (numberOfSymbolsOnReel > 0)
					{
						// With piece 48, d is the centre's y minus row 1's mid y, added to 48's
						// mid y. Centre 0.5 and row 1 at 0.2 give d = 0.3, so 48 at 0.3 lands at
						// 0.6.
						d = phantomPoint.y - hydraReelSet.GetHydraSymbolImage(iReelID, 1).GetMidPosition().y;
						phantomPoint2 = hydraReelSet.GetHydraSymbolImage(iReelID, hydraReelSet.GetSymbolRowOnReel(iReelID, 48)).GetMidPosition().Clone();
						phantomPoint2.y += d;
					}
					else
					{
						// With only piece 53, the mirror rule applies: d is row 6's mid y minus
						// the centre, subtracted from 53's mid y.
						d = hydraReelSet.GetHydraSymbolImage(iReelID, 6).GetMidPosition().y - phantomPoint.y;
						phantomPoint2 = hydraReelSet.GetHydraSymbolImage(iReelID, hydraReelSet.GetSymbolRowOnReel(iReelID, 53)).GetMidPosition().Clone();
						phantomPoint2.y -= d;
					}
					this.pSprite_ParrotPay.SetMidPositionXY(phantomPoint.x, phantomPoint2.y);
					this.pSprite_ParrotPay.QueueStartAnimation(timer);
					this.pSprite_ParrotPay.SetVisible(true);
					this.assetMap_Margaritaville.pSample_ParrotPay.Play();
				}
			}
		}
		private void UpdateParrotBonus()
		{
			// Parrot bonus 0 finishes once pSprite_Parrot has no queued actions, or immediately
			// outside free spins.
			if (this.pSprite_Parrot.ActionsComplete() || !this.IsDoingFreeSpins)
			{
				this.pSprite_Parrot.SetFadeLevel(0f);
				this.CheckPayoutStatus();
			}
		}
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			this.pSprite_FreeSpinMusicTimer.Update();
			// The background ambience follows whichever storyboard music is louder, so 0.3 and 0.7
			// give 0.7.
			this.assetMap_Margaritaville.pSample_BKGAmbienceLoop.SetVolume((float)((this.m_pSampleAmbientStoryBoardMusic.GetVolume() > this.m_pSampleStoryBoardMusic.GetVolume()) ? this.m_pSampleAmbientStoryBoardMusic.GetVolume() : this.m_pSampleStoryBoardMusic.GetVolume()));
		}
		public override void HandleOpenPaycharts()
		{
			// The four paychart handlers run the base first and then play their own help sound.
			base.HandleOpenPaycharts();
			this.assetMap_Margaritaville.pSample_MVHelp.Play();
		}
		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);
			this.assetMap_Margaritaville.pSample_MVHelpExit.Play();
		}
		public override void HandleNextPaychart(SlotEvent e)
		{
			base.HandleNextPaychart(e);
			this.assetMap_Margaritaville.pSample_MVHelpNext.Play();
		}
		public override void HandlePreviousPaychart(SlotEvent e)
		{
			base.HandlePreviousPaychart(e);
			this.assetMap_Margaritaville.pSample_MVHelpPrevious.Play();
		}
		public override float GetPaylineCycleInterval()
		{
			return 500f;
		}
		protected override bool GameDoesTransInB()
		{
			return false;
		}
		protected override bool GameDoesClickToContinue()
		{
			return false;
		}
		protected override void Dispose()
		{
			// The three game loops stop before the base dispose runs.
			this.assetMap_Margaritaville.pSample_AmbienceLoop.Stop();
			this.assetMap_Margaritaville.pSample_BKGAmbienceLoop.Stop();
			this.assetMap_Margaritaville.pSample_Storyboard.Stop();
			base.Dispose();
		}
	}
}
