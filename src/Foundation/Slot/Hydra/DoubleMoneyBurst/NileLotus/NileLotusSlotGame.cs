/*
 * Configures one slot game on top of a shared Hydra double-money-burst base. It loads its own
 * asset bundle, math model, symbols, reel sets, sprites, sounds and infotexts through the base
 * class's Init* overrides, and many of them read the asset map built in InitAssetBundles. Reel set
 * 0 drives base-game spins and reel set 1 drives free spins. Per-row effect sprites (wild
 * transfer, bonus hit, sub-reel anticipation) are created once, then queued with fades and
 * tile-map animations as spin events arrive, and cleared when overlays are reset. Cheat buttons
 * and collectables reel filters act on the stacked sub-reels of reels 0 and 1.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst.NileLotus
{
	/// <summary>
	/// In IL2CPP builds these attributes turn off runtime null, divide-by-zero and array-bounds
	/// checks for the whole class, so every reel, row and symbol index used below has to stay
	/// within the array sizes allocated here.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class NileLotusSlotGame : HydraDoubleMoneyBurstSlotGame
	{
		/// <summary>
		/// Fade levels and animation speed shared by the queued sprite effects: 0 and 1 are the
		/// fade endpoints and 16 is the frame rate passed to every tile-map animation.
		/// </summary>
		private const float ConstZero = 0f;
		private const float ConstOne = 1f;
		private const float ConstFps16 = 16f;
		/// <summary>
		/// Last frame of the bonus-hit animation queued in PlayBonusLanding; frames 0 to 11 at 16
		/// fps.
		/// </summary>
		private const int bonusLandingEndFrame = 11;
		private const int reelAnticipationLoopStart = 3;
		private const int reelAnticipationLoopEnd = 6;
		private const float wildTransferReel0_X = 497f;
		private const float wildTransferReel1_X = 631f;
		private const float wildTransferRow1_Y = 260f;
		private const float wildTransferRow2_Y = 361f;
		
		/// <summary>
		/// Created in InitAssetBundles, and every later Init* method reads from it, so
		/// InitAssetBundles has to run first.
		/// </summary>
		protected NileLotusAssetMap assetMap_NileLotus;
		
		/// <summary>
		/// Indexed by symbol ID 0 to 13. InitSymbolLists makes index 0 the wild and index 13 the
		/// scatter/bonus symbol in both arrays.
		/// </summary>
		public HydraSymbol[] pSymbols_Main = new HydraSymbol[14];
		public HydraSymbol[] pSymbols_Free = new HydraSymbol[14];
		
		/// <summary>
		/// Outer index is reel 0 or 1. Inner arrays are sized visible rows + 1 and used with
		/// 1-based rows: slot 0 is created and faded but never drawn.
		/// </summary>
		private PhantomSprite[][] pSprites_WildTransferEffects = new PhantomSprite[2][];
		/// <summary>
		/// One row array per reel (5 reels), with the same 1-based row layout; rows are filled in
		/// PlayBonusLanding when symbol 13 lands.
		/// </summary>
		private PhantomSprite[][] pSprites_BonusHits = new PhantomSprite[5][];
		/// <summary>
		/// Covers the stacked sub-reels of reels 0 and 1; sub-reel n uses slot n + 1, as
		/// PlaySubreelAnticipationGraphics shows.
		/// </summary>
		private PhantomSprite[][] pSprites_SubReelAnticipations = new PhantomSprite[2][];
		/// <summary>
		/// Large-reel anticipation sprites: one placed over reel 4 of the base set, one over reel 4
		/// of the free-spin set. Only the one matching IsDoingFreeSpins gets queued actions.
		/// </summary>
		private PhantomSprite pSprite_ReelAnticipation;
		private PhantomSprite pSprite_FSReelAnticipation;
		private PhantomSprite pSprite_Glitter;

		private const int AMBIENT_VOLUME = 50; // % of full volume.

		/// <summary>
		/// Next symbol type for the "Lock Top" and "Lock Bottom" cheats; each cycles 0 to 12
		/// independently.
		/// </summary>
		private int iTriggerCycleTop;
		private int iTriggerCycleBot;
		
		public NileLotusSlotGame()
		{
		}
		
		/// <summary>
		/// Only ID 0 has a name; any other ID returns an empty string.
		/// </summary>
		public static string GetBonusStatsName(int iUniqueID)
		{
			switch (iUniqueID)
			{
			case 0:
				return "Free Spins";
			default:
				break;
			}
			return string.Empty;
		}
		
		public override void Awake()
		{
			base.Awake();
			UsePhantomSpriteMeshRenderablePixelHack = true;
		}
		
		public override void Start()
		{
			base.Start();
			// With insta-spins on, celebrations are switched off for the whole session, matching
			// the many insta-spin checks below that skip animations.
			if (bInstaSpinsEnabled && pSlotCelebrationManager != null)
			{
				pSlotCelebrationManager.SetShowCelebrations(false);
			}
		}
		
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			// The bundle key has to be present in pLoadedBundles; the dictionary indexer throws
			// KeyNotFoundException if it isn't.
			assetMap_NileLotus = new NileLotusAssetMap(pLoadedBundles["NileLotus.unity3d"], stageWidth, stageHeight);
		}
		
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			// 100 paylines at 2 lines per bet. The bet count follows the payline count, so both
			// are 100.
			m_iNumberOfPaylines = 100;
			m_iLinesPerBet = 2L;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			// Has to match the number of payglass page textures, since InitPaycharts indexes
			// pTextures_PayglassPage from 0 to 7 using this count.
			m_iNumberOfPaycharts = 8;
		}
		
		public override void InitPaycharts()
		{
			base.InitPaycharts();
			for (int i = 0; i < m_iNumberOfPaycharts; i++)
			{
				m_pPaychartObject.AddPaychartPage(assetMap_NileLotus.pTextures_PayglassPage[i]);
			}
		}
		
		public override void InitMathModel()
		{
			base.InitMathModel();
			// Created before InitSymbolLists and InitReelSets run, because both read pays and reel
			// probabilities from mathModel.
			mathModel = new NileLotusMathModel();
			mathModel.SetMathLoader(assetMap_NileLotus.ml_NileLotus);
			mathModel.InitMathVars();
		}
		
		protected override void InitSymbolRanks()
		{
			base.InitSymbolRanks();
			// Only ranks 0 to 7 are set here. InitSymbolLists reads iSymbolRank for IDs 0 to 13,
			// so entries 8 to 13 keep whatever base.InitSymbolRanks left in them.
			iSymbolRank[0] = 0;
			iSymbolRank[1] = 1;
			iSymbolRank[2] = 2;
			iSymbolRank[3] = 3;
			iSymbolRank[4] = 4;
			iSymbolRank[5] = 5;
			iSymbolRank[6] = 6;
			iSymbolRank[7] = 7;
		}
		
		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();
			reelPlateDrawable = assetMap_NileLotus.pTexture_ReelPlateDrawable;
			freeSpinReelPlateDrawable = assetMap_NileLotus.pTexture_FreeSpinReelPlateDrawable;
		}
		
		protected override void InitSymbolLists()
		{
			int i = 0;
			// Every symbol in both sets uses the size of this one rect from the coordinate list.
			PhantomRect symbolDimmentions = assetMap_NileLotus.cl_NileLotus.GetRect(53);
			for (i = 0; i < 14; i++)
			{
				HydraSymbol symbol = new HydraSymbol(i, assetMap_NileLotus.pAnims_Main[i], symbolDimmentions.w, symbolDimmentions.h);
				symbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				symbol.SetSymbolRank(iSymbolRank[i]);
				pSymbols_Main[i] = symbol;
			}
			// Free-spin symbols reuse the same pays as the main set but get no rank, and their
			// wild (index 0) is not set to animate once.
			for (i = 0; i < 14; i++)
			{
				HydraSymbol symbol2 = new HydraSymbol(i, assetMap_NileLotus.pAnims_Free[i], symbolDimmentions.w, symbolDimmentions.h);
				symbol2.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				pSymbols_Free[i] = symbol2;
			}
			// Symbol 0 becomes the wild. Symbol 13 becomes a non-wild scatter and bonus symbol
			// that pays anywhere on the reels rather than only on adjacent reels.
			pSymbols_Main[0].SetWildBehavior(true, true);
			pSymbols_Main[0].SetToAnimateOnce();
			pSymbols_Main[13].SetWildBehavior(false, false);
			pSymbols_Main[13].SetToAnimateOnce();
			pSymbols_Main[13].SetIsScatterSymbol(true);
			pSymbols_Main[13].SetScattersMustBeAdjacentBehavior(false);
			pSymbols_Main[13].SetIsBonusSymbol(true);
			pSymbols_Main[13].SetRenderBehavior(true, true);
			pSymbols_Free[0].SetWildBehavior(true, true);
			pSymbols_Free[13].SetWildBehavior(false, false);
			pSymbols_Free[13].SetToAnimateOnce();
			pSymbols_Free[13].SetIsScatterSymbol(true);
			pSymbols_Free[13].SetScattersMustBeAdjacentBehavior(false);
			pSymbols_Free[13].SetIsBonusSymbol(true);
			pSymbols_Free[13].SetRenderBehavior(true, true);
		}
		
		protected override void InitReelSets()
		{
			base.InitReelSets();
			// Set 0 pairs the main symbols with probability set 0; set 1 pairs the free symbols
			// with probability set 1. Both share payline shapes and colours.
			InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as HydraPhantomMathModel).GetReelProbsForSet(0));
			InitReelSet(1, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as HydraPhantomMathModel).GetReelProbsForSet(1));
			// The reel count comes from set 0 only, so both sets are expected to have the same
			// number of reels.
			iNumberOfReels = pListReelSets.At(0).GetNumberOfReels();
		}
		
		protected override PhantomRect GetClipRectForReelOnSet(int reelSetID, int reelID, int rowID)
		{
			PhantomRect rect = new PhantomRect();
			// Reels 2 to 4 use entries 8 to 10 of the double-money-burst coordinates whatever the
			// set or row. Reels 0 and 1, and any other reel ID, use the base clip rect with no
			// offset.
			switch (reelID)
			{
			case 2:
				rect = pRects_DoubleMoneyBurstCoords[8];
				break;
			case 3:
				rect = pRects_DoubleMoneyBurstCoords[9];
				break;
			case 4:
				rect = pRects_DoubleMoneyBurstCoords[10];
				break;
			default:
				return base.GetClipRectForReelOnSet(reelSetID, reelID, rowID);
			}
			// shift the reel by a single pixel
			rect.y += 0.0013888889f;
			return rect;
		}
		
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			// The border sprite at index 3 is flipped horizontally after InitBorderSprite fills
			// it.
			InitBorderSprite(1, assetMap_NileLotus.pTexture_BorderSpriteLeft, assetMap_NileLotus.cl_NileLotus.GetMidPoint(64));
			InitBorderSprite(3, assetMap_NileLotus.pTexture_BorderSpriteRight, assetMap_NileLotus.cl_NileLotus.GetMidPoint(65));
			pSprites_ReelPlateBorders[3].SetHorizontalFlip(true);
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			// Row counts come from set 0 reels 0 and 1, with one extra slot so rows can be
			// addressed from 1.
			pSprites_WildTransferEffects[0] = new PhantomSprite[pListReelSets.At(0).GetNumberOfVisibleRowsForReel(0) + 1];
			pSprites_WildTransferEffects[1] = new PhantomSprite[pListReelSets.At(0).GetNumberOfVisibleRowsForReel(1) + 1];
			for (int i = 0; i < pSprites_WildTransferEffects.Length; i++)
			{
				for (int j = 0; j < pSprites_WildTransferEffects[i].Length; j++)
				{
					// Rows 0 to 2 get the downward tile map and rows 3 and up get the upward one,
					// per DoesWildTransferDown.
					PhantomTileMap whichTileMap = (!DoesWildTransferDown(j)) ? assetMap_NileLotus.pTileMap_WildTransUp : assetMap_NileLotus.pTileMap_WildTransDown;
					pSprites_WildTransferEffects[i][j] = new PhantomSprite();
					pSprites_WildTransferEffects[i][j].CreateFromTileMap(whichTileMap);
					pSprites_WildTransferEffects[i][j].SetMidPosition(GetMidPositionForTransferEffect(i, j));
					pSprites_WildTransferEffects[i][j].SetFadeLevel(ConstZero);
				}
			}
			for (int i = 0; i < pSprites_BonusHits.Length; i++)
			{
				// The reel set used here is whichever GetAppropriateReelSet returns at init time,
				// and the positions stay fixed afterward.
				pSprites_BonusHits[i] = new PhantomSprite[pListReelSets.At(GetAppropriateReelSet()).GetNumberOfVisibleRowsForReel(i) + 1];
				for (int j = 0; j < pSprites_BonusHits[i].Length; j++)
				{
					pSprites_BonusHits[i][j] = new PhantomSprite();
					pSprites_BonusHits[i][j].CreateFromTileMap(assetMap_NileLotus.pTileMap_BonusHit);
					pSprites_BonusHits[i][j].SetMidPosition(pListReelSets.At(GetAppropriateReelSet()).GetSymbolMidPosition(i, j));
					pSprites_BonusHits[i][j].SetFadeLevel(ConstZero);
				}
			}
			for (int i = 0; i < pSprites_SubReelAnticipations.Length; i++)
			{
				pSprites_SubReelAnticipations[i] = new PhantomSprite[pListReelSets.At(GetAppropriateReelSet()).GetNumberOfVisibleRowsForReel(i) + 1];
				for (int j = 0; j < pSprites_SubReelAnticipations[i].Length; j++)
				{
					pSprites_SubReelAnticipations[i][j] = new PhantomSprite();
					pSprites_SubReelAnticipations[i][j].CreateFromTileMap(assetMap_NileLotus.pTileMap_SymbolAnticipation);
					pSprites_SubReelAnticipations[i][j].SetMidPosition(pListReelSets.At(GetAppropriateReelSet()).GetSymbolMidPosition(i, j));
					pSprites_SubReelAnticipations[i][j].SetFadeLevel(ConstZero);
				}
			}
			pSprite_ReelAnticipation = new PhantomSprite();
			pSprite_ReelAnticipation.CreateFromTileMap(assetMap_NileLotus.pTileMap_ReelAnticipation);
			// Each large anticipation sprite is centred on reel 4's clip rect in its own reel set,
			// so the base-game and free-spin overlays can sit in different places.
			pSprite_ReelAnticipation.SetMidPosition(pListReelSets.At(0).GetClipRectForReel(4).Center());
			pSprite_ReelAnticipation.SetFadeLevel(ConstZero);
			pSprite_FSReelAnticipation = new PhantomSprite();
			pSprite_FSReelAnticipation.CreateFromTileMap(assetMap_NileLotus.pTileMap_FSReelAnticipation);
			pSprite_FSReelAnticipation.SetMidPosition(pListReelSets.At(1).GetClipRectForReel(4).Center());
			pSprite_FSReelAnticipation.SetFadeLevel(ConstZero);
			pSprite_Glitter = new PhantomSprite();
			// The glitter animation is queued at creation, and StartGlitterAnim fades it in from 0
			// to 0.75 over 500 ms. StopGlitterAnim reverses that fade when free spins start.
			pSprite_Glitter.CreateFromAnimatingTileMap(assetMap_NileLotus.pAnim_Glitter);
			pSprite_Glitter.SetMidPosition(assetMap_NileLotus.cl_NileLotus.GetMidPoint(2));
			pSprite_Glitter.QueueStartAnimation(currentTime);
			StartGlitterAnim();
			pSprite_Message.SetScale(0.8f);
		}
		
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			// The same bangup and stinger samples go both to the free-spin celebration setup and
			// to the double-money-burst celebration setters.
			pSlotCelebrationManager.InitFreeSpinSamples(assetMap_NileLotus.pSample_FreeSpinLoop, assetMap_NileLotus.pSample_Bangup, assetMap_NileLotus.pSample_Stinger);
			(pSlotCelebrationManager as HydraDoubleMoneyBurstSlotCelebrations).SetBangup(assetMap_NileLotus.pSample_Bangup);
			(pSlotCelebrationManager as HydraDoubleMoneyBurstSlotCelebrations).SetStinger(assetMap_NileLotus.pSample_Stinger);
		}
		
		public override void InitInfotexts()
		{
			base.InitInfotexts();
			// The infotext set switches when free spins start and when they end, and updates are
			// checked at the end of each spin. InitCoords runs after InitAssets.
			pInfotextManager = new NileLotusInfotextManager(6, 3);
			pInfotextManager.SetSwitchInfotextSetEvent(SlotEventTypes.FREE_SPINS_STARTED);
			pInfotextManager.SetSwitchInfotextSetEvent(SlotEventTypes.FREE_SPINS_ENDED);
			pInfotextManager.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_ENDED);
			pInfotextManager.InitAssets(assetMap_NileLotus);
			(pInfotextManager as NileLotusInfotextManager).InitCoords();
		}
		
		public override void ClearOverlaysAndSetSymbolTypes()
		{
			base.ClearOverlaysAndSetSymbolTypes();
			// Resets replicated wilds, hides wild transfer sprites at once with SetFadeLevel, and
			// queues bonus-hit sprites back to zero fade.
			SetReplicatedWildsSymbolTypes(0);
			FadeOutWildReplicationGraphics();
			ClearBonusHitAnimations();
		}
		
		public override void SetAllReelsToSpin()
		{
			base.SetAllReelsToSpin();
			// Only in the base game, the ambience fades in over 100 ms as the reels start;
			// AmbientMusicFadeIn skips this if the track is already playing and not fading.
			if (!IsDoingFreeSpins)
			{
				AmbientMusicFadeIn(100.0f);
			}
		}
		
		private void StartGlitterAnim()
		{
			pSprite_Glitter.QueueFade(PhantomUtil.PhantomGetTimeMS(), ConstZero, 0.75f, 500f);
		}
		
		private void StopGlitterAnim()
		{
			pSprite_Glitter.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0.75f, ConstZero, 500f);
		}
		
		public override PhantomSample GetIntroMusic()
		{
			return assetMap_NileLotus.pSample_Ending;
		}
		
		private void AmbientMusicFadeIn(float fFadeDuration)
		{
			// Starts a fade-in when the ambience is silent or mid-fade, for example while a
			// fade-out is in progress. A track already playing at steady volume is left alone.
			if (!assetMap_NileLotus.pSample_Ambience.IsPlaying() || assetMap_NileLotus.pSample_Ambience.IsFading())
			{
				assetMap_NileLotus.pSample_Ambience.SetFadeIn(fFadeDuration, AMBIENT_VOLUME, 2);
			}
		}
		
		private void AmbientMusicFadeOut()
		{
			if (assetMap_NileLotus.pSample_Ambience.IsPlaying())
			{
				// Fades out over 4000 ms starting from the track's current volume rather than from
				// AMBIENT_VOLUME.
				assetMap_NileLotus.pSample_Ambience.SetFadeOut(4000f, assetMap_NileLotus.pSample_Ambience.GetVolume(), 4);
			}
		}
		
		protected override void PlayBonusLanding(int iSetID, int iReelID)
		{
			base.PlayBonusLanding(iSetID, iReelID);
			if (!bInstaSpinsEnabled)
			{
				// The trigger sample is chosen by how many bonus symbols have landed so far. That
				// count indexes pSamples_BonusTrigger directly, so the array needs an entry for
				// every count the base can produce.
				assetMap_NileLotus.pSamples_BonusTrigger[iNumberOfBonusSymbolsLanded].Play();
			}
			int i;
			HydraReelSet reelSet = pListReelSets.At(iSetID);
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			// The hit effect starts 350 ms after landing.
			float animationTime = currentTime + 350f;
			// Rows are 1-based here, so pSprites_BonusHits[reel][i] with i from 1 to the visible
			// row count stays inside the arrays sized rows + 1.
			for (i = 1; i <= reelSet.GetNumberOfVisibleRowsForReel(iReelID); i++)
			{
				if (reelSet.GetSymbolImageIndex(iReelID, i) == 13 && !bInstaSpinsEnabled)
				{
					pSprites_BonusHits[iReelID][i].QueueFade(animationTime, ConstZero, ConstOne, ConstOne);
					pSprites_BonusHits[iReelID][i].QueueTileMapAnimation(animationTime, 0, bonusLandingEndFrame, ConstFps16);
				}
			}
		}
		
		public override int GetMultiplierForPayout()
		{
			if (IsDoingFreeSpins)
			{
				// Every payout during free spins is doubled; base-game payouts use multiplier 1.
				return 2;
			}
			return 1;
		}
		
		public override void RenderBonusRound()
		{
			// The bonus round also draws the game layers, including the reel plate borders from
			// RenderGameLayers.
			base.RenderBonusRound();
			RenderGameLayers();
		}
		
		protected override void RenderGameLayers()
		{
			base.RenderGameLayers();
			if (pSprites_ReelPlateBorders != null)
			{
				for (int i = 0; i < pSprites_ReelPlateBorders.Length; i++)
				{
					pSprites_ReelPlateBorders[i].Update();
					pSprites_ReelPlateBorders[i].Draw();
				}
			}
		}
		
		protected override void RenderAnticipationLayer()
		{
			base.RenderAnticipationLayer();
			for (int i = 0; i < pSprites_SubReelAnticipations.Length; i++)
			{
				// Starts at j = 1 because slot 0 of each sprite array is not a visible row. The
				// wild transfer and bonus hit loops in RenderSymbolOverlayLayer do the same.
				for (int j = 1; j < pSprites_SubReelAnticipations[i].Length; j++)
				{
					pSprites_SubReelAnticipations[i][j].Update();
					pSprites_SubReelAnticipations[i][j].Draw();
				}
			}
			pSprite_ReelAnticipation.Update();
			pSprite_ReelAnticipation.Draw();
			pSprite_FSReelAnticipation.Update();
			pSprite_FSReelAnticipation.Draw();
		}
		
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			pSprite_Glitter.Update();
			pSprite_Glitter.Draw();
		}
		
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			for (int i = 0; i < pSprites_WildTransferEffects.Length; i++)
			{
				for (int j = 1; j < pSprites_WildTransferEffects[i].Length; j++)
				{
					pSprites_WildTransferEffects[i][j].Update();
					pSprites_WildTransferEffects[i][j].Draw();
				}
			}
			for (int i = 0; i < pSprites_BonusHits.Length; i++)
			{
				for (int j = 1; j < pSprites_BonusHits[i].Length; j++)
				{
					pSprites_BonusHits[i][j].Update();
					pSprites_BonusHits[i][j].Draw();
				}
			}
		}
		
		public override float GetPaylineCycleInterval()
		{
			// Each call also resets the base payline cycle rate to 400 as a side effect.
			SetBasePaylineCycleRate(400f);
			return 400f;
		}
		
		protected override bool DoesGameHaveReplicatingWilds()
		{
			return true;
		}
		
		protected override bool GameDoesDoTransIn()
		{
			return true;
		}
		
		protected override bool GameDoesDoTransOut()
		{
			return true;
		}
		
		protected override bool GameDoesTallyScreenBonus()
		{
			return true;
		}
		
		protected override bool GameDoesRetriggerFreeSpins()
		{
			return true;
		}
		
		protected override HydraSymbol GetDummyWildHydraSymbol()
		{
			// The dummy wild is a clone of the main-set wild even during free spins.
			return pSymbols_Main[0].Clone(false);
		}
		
		protected override int GetSymbolIndexForReplicatedSymbol()
		{
			return 0;
		}
		
		protected override void ActivateReplicatingWildGraphicsAndSfx(int iReelID, int iSourceRowID)
		{
			if (!bInstaSpinsEnabled)
			{
				float currentTime = PhantomUtil.PhantomGetTimeMS();
				// The effect plays on the source row of the replicating wild, using that row's up
				// or down tile map chosen in InitPhantomSprites, and frames 0 to 23 play at 16 fps
				// together with the transition sound.
				pSprites_WildTransferEffects[iReelID][iSourceRowID].QueueFade(currentTime, ConstZero, ConstOne, ConstZero);
				pSprites_WildTransferEffects[iReelID][iSourceRowID].QueueTileMapAnimation(currentTime, 0, 23, ConstFps16);
				pSprites_WildTransferEffects[iReelID][iSourceRowID].QueuePlaySound(currentTime, assetMap_NileLotus.pSample_WildTransition);
			}
		}
		
		protected override void PlaySubreelAnticipationGraphics(int iReelID, int iSubReelID)
		{
			base.PlaySubreelAnticipationGraphics(iReelID, iSubReelID);
			// Sub-reel IDs are 0-based while the sprite slots are 1-based, so sub-reel 0 maps to
			// slot 1.
			int iAnticipationSpriteID = iSubReelID + 1;
			float animDelayIncrement = PhantomUtil.PhantomGetTimeMS();
			if (!bInstaSpinsEnabled)
			{
				pSprites_SubReelAnticipations[iReelID][iAnticipationSpriteID].QueueFade(animDelayIncrement, ConstZero, ConstOne, ConstZero);
				pSprites_SubReelAnticipations[iReelID][iAnticipationSpriteID].QueueTileMapAnimation(animDelayIncrement, 0, 6, ConstFps16, 500, 4, 3, PhantomSpriteInterpolationCurveTypes.NONE, 0f, 0f);
			}
		}
		
		protected override PhantomSample GetAnticipationSound()
		{
			return assetMap_NileLotus.pSample_Anticipation;
		}
		
		public override void HandleReelLandedEventForSecondReel(int iSubReelId)
		{
			base.HandleReelLandedEventForSecondReel(iSubReelId);
			// Runs only in the base game once reel 1 has stopped. Sub-reel 1 compares pair (1, 2)
			// and sub-reel 3 compares pair (3, 4). Any other sub-reel leaves the count at 0, and
			// only a count of exactly 4 plays trigger sample 2.
			if (!IsDoingFreeSpins && pListReelSets[GetAppropriateReelSet()].IsReelDoneSpinning(1))
			{
				int iNumberIdenticalSymbols = 0;
				if (iSubReelId == 1)
				{
					iNumberIdenticalSymbols = GetNumberOfIdenticalSymbolsOnFirstTwoReels(GetAppropriateReelSet(), 1, 2);
				}
				else if (iSubReelId == 3)
				{
					iNumberIdenticalSymbols = GetNumberOfIdenticalSymbolsOnFirstTwoReels(GetAppropriateReelSet(), 3, 4);
				}
				if (iNumberIdenticalSymbols == 4)
				{
					assetMap_NileLotus.pSamples_BonusTrigger[2].Play();
				}
			}
		}
		
		protected override void ResetSubreelAnticipationGraphics()
		{
			int i;
			int j;
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			// 875 ms equals 14 frames at 16 fps, the length of frames 0 through 13, so the fade to
			// zero is queued for when that closing animation finishes.
			float fadeTime = currentTime + 875f;
			for (i = 0; i < pSprites_SubReelAnticipations.Length; i++)
			{
				for (j = 0; j < pSprites_SubReelAnticipations[i].Length; j++)
				{
					if (!bInstaSpinsEnabled)
					{
						pSprites_SubReelAnticipations[i][j].ClearActionsQueue();
						pSprites_SubReelAnticipations[i][j].QueueTileMapAnimation(currentTime, 0, 13, ConstFps16);
						pSprites_SubReelAnticipations[i][j].QueueFade(fadeTime, ConstZero, ConstZero, ConstZero);
					}
				}
			}
			// The anticipation sound stops even when insta-spins skip the graphics.
			StopAnticipationSound();
		}
		
		protected override void PlayLargeReelAnticipationGraphics()
		{
			float animDelayIncrement = PhantomUtil.PhantomGetTimeMS();
			// Only the sprite for the current mode is animated, so base-game and free-spin
			// anticipation never run together.
			if (IsDoingFreeSpins)
			{
				if (!bInstaSpinsEnabled)
				{
					pSprite_FSReelAnticipation.QueueFade(animDelayIncrement, ConstZero, ConstOne, ConstZero);
					pSprite_FSReelAnticipation.QueueTileMapAnimation(animDelayIncrement, 0, 6, ConstFps16, 500, 4, 3, PhantomSpriteInterpolationCurveTypes.NONE, 0f, 0f);
				}
			}
			else if (!bInstaSpinsEnabled)
			{
				pSprite_ReelAnticipation.QueueFade(animDelayIncrement, ConstZero, ConstOne, ConstZero);
				pSprite_ReelAnticipation.QueueTileMapAnimation(animDelayIncrement, 0, 6, ConstFps16, 500, 4, 3, PhantomSpriteInterpolationCurveTypes.NONE, 0f, 0f);
			}
		}
		
		protected override void ResetLargeReelAnticipationGraphics()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			if (IsDoingFreeSpins)
			{
				// The action queue is cleared even with insta-spins on, so no earlier anticipation
				// action keeps running. The closing animation and fade are queued only when
				// insta-spins are off.
				pSprite_FSReelAnticipation.ClearActionsQueue();
				if (!bInstaSpinsEnabled)
				{
					pSprite_FSReelAnticipation.QueueTileMapAnimation(fCurrentTime, 0, 13, ConstFps16);
					// As with the sub-reel reset, the fade starts 875 ms later, the length of
					// frames 0 to 13 at 16 fps.
					fCurrentTime += 875f;
					pSprite_FSReelAnticipation.QueueFade(fCurrentTime, ConstOne, ConstZero, ConstZero);
				}
			}
			else
			{
				pSprite_ReelAnticipation.ClearActionsQueue();
				if (!bInstaSpinsEnabled)
				{
					pSprite_ReelAnticipation.QueueTileMapAnimation(fCurrentTime, 0, 13, ConstFps16);
					fCurrentTime += 875f;
					pSprite_ReelAnticipation.QueueFade(fCurrentTime, ConstOne, ConstZero, ConstZero);
				}
			}
		}
		
		protected void ClearBonusHitAnimations()
		{
			int i;
			int j;
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			// Covers every slot, including the unused row 0, and sets each to zero fade after
			// clearing its queued actions.
			for (i = 0; i < pSprites_BonusHits.Length; i++)
			{
				for (j = 0; j < pSprites_BonusHits[i].Length; j++)
				{
					if (!bInstaSpinsEnabled)
					{
						pSprites_BonusHits[i][j].ClearActionsQueue();
						if (!bInstaSpinsEnabled)
						{
							pSprites_BonusHits[i][j].QueueFade(currentTime, ConstZero, ConstZero, ConstZero);
						}
					}
				}
			}
		}
		
		private void FadeOutWildReplicationGraphics()
		{
			for (int i = 0; i < pSprites_WildTransferEffects.Length; i++)
			{
				for (int j = 0; j < pSprites_WildTransferEffects[i].Length; j++)
				{
					// Sets the fade level directly instead of queueing a fade, so the effect
					// disappears on the next draw.
					pSprites_WildTransferEffects[i][j].SetFadeLevel(ConstZero);
				}
			}
		}
		
		private PhantomPoint GetMidPositionForTransferEffect(int iReelID, int iRowID)
		{
			float xCoord = 0f;
			float yCoord = 0f;
			// Rows 1 and 3 share one height and rows 2 and 4 share the other. Row 0 or any other
			// row falls through with yCoord 0. Reel 0 takes the first x position and every other
			// reel ID the second.
			switch (iRowID)
			{
			case 1:
			case 3:
				yCoord = 0.3611111f;
				break;
			case 2:
			case 4:
				yCoord = 0.5013889f;
				break;
			}
			if (iReelID == 0)
			{
				xCoord = 0.38828126f;
			}
			else
			{
				xCoord = 0.49296874f;
			}
			return new PhantomPoint(xCoord, yCoord);
		}
		
		private bool DoesWildTransferDown(int iRowID)
		{
			// Rows 0, 1 and 2 transfer downward; row 3 and above transfer upward.
			return iRowID < 3;
		}
		
		protected override int GetNumberOfBonusSymbolsOnLargerReelsThatTriggerBonus()
		{
			int iBonusCount = 0;
			// Counts consecutive reels from reel 2 that show at least one symbol 13 and stops at
			// the first that doesn't. With symbol 13 on reels 2 and 4 but not on 3, the result is
			// 1; with it on all three reels, 3.
			for (int iReelIndex = 2; iReelIndex < 5; iReelIndex++)
			{
				if (pListReelSets.At(GetAppropriateReelSet()).GetNumberOfSymbolsOnReel(iReelIndex, 13) > 0)
				{
					iBonusCount++;
				}
				else
				{
					break;
				}
			}
			return iBonusCount;
		}
		
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// During free spins, three or more symbol 13s across the reels queue a retrigger bonus
			// ahead of whatever the base method adds, and set bHasRetriggered.
			if (IsDoingFreeSpins && pListReelSets.At(GetAppropriateReelSet()).GetTotalNumberOfSymbolsOnReels(13, true) > 2)
			{
				bHasRetriggered = true;
				AddRetriggerBonusToQueue(theQueue);
			}
			base.AddPrePayBonusRoundsToQueue(theQueue);
			// After the base queue is built, a base-game trigger that awards exactly 20 free spins
			// broadcasts special event 4 with increment 1.
			if (!IsDoingFreeSpins && DidTriggerFreeSpinBonus() && GetNumberOfFreeSpinsAwarded(0) == 20)
			{
				SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(4, 1));
				PhantomLog.Debug("Achievement Broadcast: #25 Hit the 20 Free Spins Bonus.  Special Event, ID = 4, Incr. = 1");
			}
		}
		
		protected override float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			// Bonus ID 92 shows for 0 ms. IDs 93 and 94 show for 2000 and 1000 ms, and any other
			// ID for 3000 ms. With insta-spins every case except 92 drops to 5 ms, and 96 is 5 ms
			// in both modes.
			if (iBonusID == 92)
			{
				return 0f;
			}
			if (iBonusID == 93)
			{
				return (float)((!bInstaSpinsEnabled) ? 2000 : 5);
			}
			if (iBonusID == 96)
			{
				return 5f;
			}
			if (iBonusID == 94)
			{
				return (float)((!bInstaSpinsEnabled) ? 1000 : 5);
			}
			return (float)((!bInstaSpinsEnabled) ? 3000 : 5);
		}
		
		protected override void InitFSTransIn()
		{
			// The glitter fade-out is queued before the base transition starts.
			StopGlitterAnim();
			base.InitFSTransIn();
			// Adds whatever m_i64BonusWinAmount holds to the free-spin win offset;
			// InitBonusTriggered sets that amount for bonus IDs 93 and 96.
			iFreeSpinWinOffset += m_i64BonusWinAmount;
			AmbientMusicFadeOut();
		}
		
		protected override void UpdateFSTransOut()
		{
			base.UpdateFSTransOut();
			// The end-of-free-spins steps run only after the dummy timer's queued actions are
			// done: music handover, glitter fade-in, ambience fade-in over 2000 ms, and the event
			// broadcasts.
			if (pSprite_DummyTimer.ActionsComplete())
			{
				pSlotCelebrationManager.StopFreeSpinMusic(2000f);
				assetMap_NileLotus.pSample_Ending.Play();
				StartGlitterAnim();
				AmbientMusicFadeIn(2000f);
				SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(0, 1));
				PhantomLog.Debug("Achievement Broadcast: #21 Complete 15 Bonus Rounds Special Event, ID = 0, Incr = 1");
				SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(1, 1));
				PhantomLog.Debug("Achievement Broadcast: #22 Complete 30 Bonus Rounds Special Event, ID = 1, Incr = 1");
				// The $10,000 threshold is compared against the free-spin win amount, which is
				// kept in pennies like m_i64FreeSpinWinAmount.
				if (m_i64FreeSpinWinAmount >= 1000000L)
				{
					SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(2, 1));
					PhantomLog.Debug("Achievement Broadcast: #23 Earn $10,000 or More in a Bonus,  Special Event, ID = 2, Incr. = 1");
				}
			}
		}
		
		public override void InitBonusTriggered()
		{
			// For bonus 93 the win becomes the trigger award, and payboxes are shown on the reel
			// set matching the current mode: set 1 in free spins, set 0 otherwise.
			if (GetCurrentBonusID() == 93)
			{
				m_i64BonusWinAmount = GetTriggerAward();
				if (IsDoingFreeSpins)
				{
					pListReelSets.At(1).SetDisplayPayboxes(true);
				}
				else
				{
					pListReelSets.At(0).SetDisplayPayboxes(true);
				}
			}
			// For bonus 96 the win equals one total bet, and special event 3 is broadcast with
			// increment 1.
			if (GetCurrentBonusID() == 96)
			{
				m_i64BonusWinAmount = GetTotalBetAmount(false);
				SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(3, 1));
				PhantomLog.Debug("Achievement Broadcast: #24 Retrigger the Bonus Round 5 Times. Special Event, ID = 3, Incr. = 1");
			}
		}
		
		protected override long GetTriggerAward()
		{
			// Five awarded spins pay one total bet; any other count pays 100 total bets. With a
			// total bet of 50, 5 spins give 50 and 10 spins give 5000.
			return GetTotalBetAmount(false) * (GetNumberOfFreeSpinsAwarded(0) != 5 ? 100 : 1);
		}
		
		public override string GetBonusPaidText(long credits)
		{
			// The bet-per-line check passes true to the money formatter once the bet per line
			// reaches 100.
			return "Trigger Paid: " + PhantomUtil.GetAbbreviatedMoneyStringFromPennies(credits, m_iBetPerLine >= 100, true, 1);
		}
		
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			// The free-spin cheat uses random stops on the stacked reels and forces symbol 13 onto
			// every reel from 2 up.
			pCheatWindow.ActivateFreeSpinCheat(GetCheatReelStopsForFeatureFreeSpins());
			pCheatWindow.AddCustomCheat("Lock Top", TriggerTopFourLocked, false);
			pCheatWindow.AddCustomCheat("Lock Bottom", TriggerBotFourLocked, false);
			pCheatWindow.AddCustomCheat("3 Bonus Symbols", TriggerThreeBonusSymbols, false);
		}

		private int[][][] GetCheatReelStopsForFeatureFreeSpins()
		{
			int[][][] result = new int[1][][];
			int i = 0;
			int j = 0;
			HydraReelSet rs = pListReelSets.At(0);
			// Reels 0 and 1 are stacked: each gets one stop per sub-reel. Every other reel gets a
			// single stop chosen to land symbol 13, which makes
			// GetNumberOfBonusSymbolsOnLargerReelsThatTriggerBonus count every reel from 2 to 4.
			result[0] = new int[rs.GetNumberOfReels()][];
			for (i = 0; i < rs.GetNumberOfReels(); i++)
			{
				if (i < 2)
				{
					HydraStackedSlotReel realReel = rs.GetReel(i) as HydraStackedSlotReel;
					result[0][i] = new int[realReel.GetNumberOfStackedReels()];
					for (j = 0; j < realReel.GetNumberOfStackedReels(); j++)
					{
						result[0][i][j] = realReel.GetSubReel(j).GetRandomReelStop();
					}
				}
				else
				{
					result[0][i] = new int[1];
					result[0][i][0] = rs.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(13);
				}
			}
			return result;
		}

		private void SetupTopAndBotCheatReels(int iSymbolType, bool bIsTop)
		{
			int setID = GetAppropriateReelSet();
			int reelIndex = 0;
			int subReelIndex = 0;			
			HydraReelSet rs = pListReelSets.At(setID);
			int[][] iStopPositionsForAllReels = new int[rs.GetNumberOfReels()][];
			for (reelIndex = 0; reelIndex < rs.GetNumberOfReels(); reelIndex++)
			{
				if (reelIndex < 2)
				{
					HydraStackedSlotReel parentReel = rs.GetReel(reelIndex) as HydraStackedSlotReel;
					iStopPositionsForAllReels[reelIndex] = new int[parentReel.GetNumberOfStackedReels()];
					for (subReelIndex = 0; subReelIndex < parentReel.GetNumberOfStackedReels(); subReelIndex++)
					{
						// Top mode forces sub-reels 0 and 1 to land iSymbolType and bottom mode
						// forces sub-reels 2 and up. The other sub-reels, and reels 2 and up, keep
						// their current positions.
						if ((bIsTop && subReelIndex < 2) || (!bIsTop && subReelIndex >= 2))
						{
							iStopPositionsForAllReels[reelIndex][subReelIndex] = parentReel.GetSubReel(subReelIndex).GetRandomReelStopForDesiredLandingSymbol(iSymbolType);
						}
						else
						{
							iStopPositionsForAllReels[reelIndex][subReelIndex] = parentReel.GetSubReel(subReelIndex).GetReelPosition();
						}
						parentReel.GetSubReel(subReelIndex).SetReelPosition(iStopPositionsForAllReels[reelIndex][subReelIndex]);
					}
				}
				else
				{
					iStopPositionsForAllReels[reelIndex] = new int[1];
					iStopPositionsForAllReels[reelIndex][0] = rs.GetReel(reelIndex).GetReelPosition();
					rs.GetReel(reelIndex).SetReelPosition(iStopPositionsForAllReels[reelIndex][0]);
				}
			}
			(rs as HydraStackedReelsReelSet).CheatAllReels(iStopPositionsForAllReels);
			(rs as HydraStackedReelsReelSet).SetReelsToCheat();
		}

		private void TriggerTopFourLocked(ButtonEvent e)
		{
			// The lock cheats are ignored during free spins. Each press uses the current symbol,
			// then moves on modulo 13, so after 12 it wraps to 0 and symbol 13 is never chosen.
			if (IsDoingFreeSpins) return;
			SetupTopAndBotCheatReels(iTriggerCycleTop, true);
			iTriggerCycleTop = (iTriggerCycleTop + 1)%13;
		}
		
		private void TriggerBotFourLocked(ButtonEvent e)
		{
			if (IsDoingFreeSpins) return;
			SetupTopAndBotCheatReels(iTriggerCycleBot, false);
			iTriggerCycleBot = (iTriggerCycleBot + 1)%13;
		}
		
		private void TriggerThreeBonusSymbols(ButtonEvent e)
		{
			int setID = GetAppropriateReelSet();
			int reelIndex = 0;
			int subReelIndex = 0;
			// Reels 0 and 1 keep their current sub-reel positions, while every reel from 2 up is
			// moved to a stop that lands symbol 13.
			int iSymbol = 13;
			HydraReelSet rs = pListReelSets.At(setID);
			int[][] iStopPositionsForAllReels = new int[rs.GetNumberOfReels()][];
			for (reelIndex = 0; reelIndex < rs.GetNumberOfReels(); reelIndex++)
			{
				if (reelIndex < 2)
				{
					HydraStackedSlotReel parentReel = rs.GetReel(reelIndex) as HydraStackedSlotReel;
					iStopPositionsForAllReels[reelIndex] = new int[parentReel.GetNumberOfStackedReels()];
					for (subReelIndex = 0; subReelIndex < parentReel.GetNumberOfStackedReels(); subReelIndex++)
					{
						iStopPositionsForAllReels[reelIndex][subReelIndex] = parentReel.GetSubReel(subReelIndex).GetReelPosition();
						parentReel.GetSubReel(subReelIndex).SetReelPosition(iStopPositionsForAllReels[reelIndex][subReelIndex]);
					}
				}
				else
				{
					iStopPositionsForAllReels[reelIndex] = new int[1];
					iStopPositionsForAllReels[reelIndex][0] = rs.GetReel(reelIndex).GetRandomReelStopForDesiredLandingSymbol(iSymbol);
					rs.GetReel(reelIndex).SetReelPosition(iStopPositionsForAllReels[reelIndex][0]);
				}
			}
			(rs as HydraStackedReelsReelSet).CheatAllReels(iStopPositionsForAllReels);
			(rs as HydraStackedReelsReelSet).SetReelsToCheat();
		}
		
		protected override void StopAllAmbientSounds()
		{
			base.StopAllAmbientSounds();
			assetMap_NileLotus.pSample_Ambience.Stop();
		}
		
		public override bool CollectablesEnabled()
		{
			return true;
		}
		
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			// Set 0 gets the mystery index with -1 as its second value; set 1 gets the mystery
			// index together with 92.
			const int k_MysterySymbolIndex = 26;
			const int k_BonusSymbolIndex = 92;
			collectableInfo.SetReelSetInfo(0, k_MysterySymbolIndex, -1);
			collectableInfo.SetReelSetInfo(1, k_MysterySymbolIndex, k_BonusSymbolIndex);
		}

		private void AddReelFiltersForLockedSubReels(bool bIsTop)
		{
			// Top mode covers sub-reels 0 and 1 and bottom mode covers sub-reels 2 and 3, on reels
			// 0 and 1 of reel set 1. That gives four filters per call.
			int iOffset = bIsTop ? 0 : 2;
			int iEndIndex = bIsTop ? 2 : 4;
			for (int i = 0; i < 2; i++)
			{
				for (int j = iOffset; j < iEndIndex; j++)
				{
					pSlotCollectablesManager.filterTableController.ReelFilterAdd(1, i, j);
				}
			}
		}

		private void RemoveReelFiltersForLockedSubReels(bool bIsTop)
		{
			// Uses the same ranges as AddReelFiltersForLockedSubReels, so each removal matches an
			// add made in CalibrateFreeSpins.
			int iOffset = bIsTop ? 0 : 2;
			int iEndIndex = bIsTop ? 2 : 4;
			for (int i = 0; i < 2; i++)
			{
				for (int j = iOffset; j < iEndIndex; j++)
				{
					pSlotCollectablesManager.filterTableController.ReelFilterRemove(1, i, j);
				}
			}
		}

		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			// The top and bottom checks are independent, so both filter groups are added when both
			// halves triggered.
			if (DidTopSubreelsTriggerFreeSpinBonus())
			{
				AddReelFiltersForLockedSubReels(true);
			}
			if (DidBottomSubreelsTriggerFreeSpinBonus())
			{
				AddReelFiltersForLockedSubReels(false);
			}
		}

		protected override void ClearLockedSymbolsStuff()
		{
			// Top filters are removed when flag [0][1] is set and bottom filters when flag [0][3]
			// is set. Both removals happen before base.ClearLockedSymbolsStuff runs.
			if (bIsLockedSubSymbol[0][1])
			{
				RemoveReelFiltersForLockedSubReels(true);
			}
			if (bIsLockedSubSymbol[0][3])
			{
				RemoveReelFiltersForLockedSubReels(false);
			}
			base.ClearLockedSymbolsStuff();
		}
	}
}
