/*
 * Configures and runs a 5-reel, 4-row, 50-payline slot game with a free-spin bonus on top of
 * HydraGPlusDeluxeFinalSlotGame, supplying its assets, math model, symbols, reel sets, bonus
 * views, rendering layers and test cheats. Setup must run in dependency order: InitAssetBundles
 * creates the asset maps, InitMathModel reads its loader from them, and InitSymbolLists and
 * InitReelSets read pays and reel strips from that math model. Every landed reel is reported to
 * HandleReelLandedEvent, which stops the next reel and drives anticipation and bonus-landing
 * effects. A count of multiplier bonus symbols gathered when free spins trigger sets both the
 * multiplier shown on the award panel and the one GetMultiplierForPayout applies to free-spin
 * wins.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using RENNOTIA.Foundation.Slot.Hydra.GPlus.Deluxe;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe.FireIsland {
	/// <summary>
	/// Fire Island Game - based on GPlusDeluxeHD
	/// </summary>
	/// <remarks>
	///	***************************************************
	/// YOU MUST EDIT THIS FILE WITH UTF-8 ENCODING!  Do not
	/// edit it with Unicode encoding, UTF-16 encoding,
	/// Chinese encoding, etc.  You may get strange compiler
	/// errors.  To set your preferences, change your
	/// encoding options in your IDE preferences and re-open 
	/// the file.
	/// TO PREVENT THIS ERROR,
	/// JUST COPY/PASTE FROM ANOTHER GAME. :)
	/// ***************************************************
	/// </remarks>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class FireIslandSlotGame : HydraGPlusDeluxeFinalSlotGame {
		/// <summary>
		/// Game-specific asset map; also handed to the base class as pGPlusDeluxeSlotGameSprites,
		/// so base code draws and animates through it.
		/// </summary>
		private FireIslandAssetMap _assetMap_FireIsland;
		/// <summary>
		/// Shared unbranded asset map, handed to the base class as pGPlusDeluxeUncommonSprites; it
		/// owns the start button used on the free-spin award panel.
		/// </summary>
		private HydraGPlusDeluxeUnbrandedAssetMap _assetMap_UnbrandedAssetMap;
		
		/// <summary>
		/// Transition header composition whose count and multiplier text layers are replaced by the
		/// two font sprites below when free spins are awarded.
		/// </summary>
		private PhantomSprite _sprite_TransinText;
		private PhantomSprite _sprite_FSMultiplierFont;
		private PhantomSprite _sprite_FSCountFont;
		/// <summary>
		/// One landing-effect sprite per reel (five), indexed by reel ID, for multiplier-scatter
		/// (green) and free-spin-scatter (red) hits.
		/// </summary>
		private PhantomSprite[] _sprites_BonusLandingGreen;
		private PhantomSprite[] _sprites_BonusLandingRed;
		
		/// <summary>
		/// Multiplier shown on the free-spin award panel as text such as "3x"; starts at 1 and is
		/// recomputed from the landed multiplier-symbol count whenever free spins trigger.
		/// </summary>
		private int _iMultiplierVal;
		
		/// <summary>
		/// Gates drawing of the base-game bonus symbol animations; cleared when the player clicks
		/// to start free spins and set again during the transition out.
		/// </summary>
		bool _bShowBonusSymbolBase = true;
		
		private PhantomSprite _sprite_BG_Background;
		/// <summary>
		/// Timer sprite whose dummy action holds the trigger-transition bonus for 800 ms before
		/// payout continues.
		/// </summary>
		private PhantomSprite _sprite_BonusTriggerTimer;
		/// <summary>
		/// Timer sprite for the 500 ms delay bonus; it is ticked from UpdateGameObjects rather than
		/// UpdateBonus.
		/// </summary>
		private PhantomSprite _sprite_DelayDummyBonusTimer;
		
		/// <summary>
		/// Paired lists: entry i of a symbol list positions entry i of its animation list, so
		/// RenderSymbolOverlayLayer draws a pair only while both lists have the same size.
		/// </summary>
		protected PhantomArrayList<HydraSymbol> list_BonusSymbols_Base; 
		protected PhantomArrayList<PhantomSprite> list_BonusAnimation_Base;
		protected PhantomArrayList<HydraSymbol> list_BonusSymbols_FS; 
		protected PhantomArrayList<PhantomSprite> list_BonusAnimation_FS;
		
		/// <summary>
		/// Clip rectangle that spans all five reels, built in InitSymbolLists and used to keep
		/// overlay animations inside the reel area.
		/// </summary>
		private PhantomRect _rect_Reel;
		
		/// <summary>
		/// Counts landed reels in the current spin; reset in ResetSpinBasedVariables.
		/// </summary>
		private int _iNoOfReelsLanded;
		/// <summary>
		/// Number of multiplier bonus symbols counted at the free-spin trigger; kept through the
		/// free spins and zeroed by PreSpinCleanUp only when a base-game spin starts, so every free
		/// spin uses the same multiplier.
		/// </summary>
		private int _iNumberOfMultiplierBonusSymbolsLanded;

		public FireIslandSlotGame() : base() {}
	
		#region Preliminary Setup Functions
		#region Asset/Variable Setup
		/// <summary>
		/// Initializes the asset bundles.
		/// </summary>
		/// <param name="pLoadedBundles">P loaded bundles.</param>
		/// <param name="stageWidth">Stage width.</param>
		/// <param name="stageHeight">Stage height.</param>
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) {
			// The base setup runs first; both bundle keys must be present, as the dictionary
			// indexer throws when a key is missing.
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			_assetMap_FireIsland = new FireIslandAssetMap(pLoadedBundles["FireIsland.unity3d"], stageWidth, stageHeight);
			_assetMap_UnbrandedAssetMap = new HydraGPlusDeluxeUnbrandedAssetMap(pLoadedBundles["HydraGPlusDeluxeHDUnbrandedWide.unity3d"], stageWidth, stageHeight);
			
			// Redirects the base class's sprite hooks to this game's maps, so inherited bonus-hit
			// and anticipation calls reach these assets.
			pGPlusDeluxeSlotGameSprites = _assetMap_FireIsland;
			pGPlusDeluxeUncommonSprites = _assetMap_UnbrandedAssetMap;
			
			_iMultiplierVal = 1;
		}
	
		/// <summary>
		/// Initializes a bunch of asset-based variables.
		/// </summary>
		public override void InitPreAssetVariables() {
			base.InitPreAssetVariables();
			
			// Five reels of four rows, matching the 5x4 payline configuration loaded in
			// InitPaylineRenderer.
			iNumberOfReels = 5;
			iNumberOfRows = 4;

			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			m_iNumberOfPaylines = 50;
			// All 50 lines are always bet, so the bet line count equals the payline count.
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			
			// Created here so the timer exists before UpdateGameObjects starts ticking it.
			_sprite_DelayDummyBonusTimer = new PhantomSprite();
		}
	
		/// <summary>
		/// Setup math model object.
		/// </summary>
		public override void InitMathModel() {
			base.InitMathModel();
			// Replaces the base model with this game's model; the loader comes from the asset map,
			// so InitAssetBundles must already have run.
			mathModel = new FireIslandMathModel();
			mathModel.SetMathLoader(_assetMap_FireIsland.mathLoader_FireIsland);
			// Math variables are initialised only after the loader is attached, because they are
			// read from it.
			mathModel.InitMathVars();
		}
		#endregion Asset/Variable Setup
		#region Navigation And Rendering Paytables
		protected override HydraPaychart GetNewHydraPaychart() {
			return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
		}

		/// <summary>
		/// Init Paycharts.
		/// </summary>
		public override void InitPaycharts() {
			m_pPaychartObject = GetNewHydraPaychart();
			// Paychart images are drawn inside a game-specific bounds rectangle from the game's
			// coordinate table.
			m_pPaychartObject.SetPayglassDrawRect(_assetMap_FireIsland.Coords.GetRect((int)FireIslandCoordinates.COORD_IDX_PAYCHART_PAYIMAGE_BOUNDS));
		}
		
		/// <summary>
		/// Play when HandleShowPaycharts is called.
		/// </summary>
		/// <param name="e">E.</param>
		public override void HandleShowPaycharts(SlotEvent e) {
			// Each paychart handler only plays its sound; the shared help sample here, and the
			// second entry of each navigation sample array in the handlers below.
			assetMap_HydraBase.pSample_help.Play();
		}

		/// <summary>
		/// Play when HandleNextPaychart is called.
		/// </summary>
		/// <param name="e">E.</param>
		public override void HandleNextPaychart(SlotEvent e) {
			assetMap_HydraBase.pSample_helpNext[1].Play();
		}

		/// <summary>
		/// Play when HandlePreviousPaychart is called.
		/// </summary>
		/// <param name="e">E.</param>
		public override void HandlePreviousPaychart(SlotEvent e) {
			assetMap_HydraBase.pSample_helpPrevious[1].Play();
		}

		/// <summary>
		/// Play when HandleReturnToGamePaychart is called.
		/// </summary>
		/// <param name="e">E.</param>
		public override void HandleReturnToGamePaychart(SlotEvent e) {
			assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
		}
		#endregion Navigation And Rendering Paytables
		#region Collectables
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo) {
			base.SetupCollectablesInfo(collectableInfo);
			// Registers collectable settings for reel sets 0 and 1 with the base collectables
			// system.
			collectableInfo.SetReelSetInfo(0, 15, -1);
			collectableInfo.SetReelSetInfo(1, 15, 92);
	    }

	    public override bool CollectablesEnabled() {
		    return true;
	    }
		#endregion Collectables
		#endregion Preliminary Setup Functions

		#region Main Game Setup Functions
		/// <summary>
		/// Adjust winning paylines.
		/// </summary>
		/// <returns>The reorganized winning lines</returns>
		/// <param name="pList_Lines">P list_ lines.</param>
		public override PhantomArrayList<WinningLineInfo> ResortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines) {
			// The base ordering runs first; the loop below then moves higher-paying PAYLINE
			// entries toward the front.
			pList_Lines = base.ResortWinningLines(pList_Lines);
			for(int i = 0; i < pList_Lines.Size(); i++) {
				// Only a PAYLINE at position i is compared, and only against later PAYLINE
				// entries; other line types are never moved by this loop.
				if(pList_Lines.At(i).winningLineType == WinningLineTypes.PAYLINE) {
					for(int j = i + 1; j < pList_Lines.Size(); j++) {
						if(pList_Lines.At(j).winningLineType == WinningLineTypes.PAYLINE && pList_Lines.At(i).creditsWon < pList_Lines.At(j).creditsWon) {
							// Inserting the larger line at i and removing its old copy, now at j +
							// 1 after the shift, puts it first while keeping the list length.
							// Example with credits [5, 10, 20]: i=0, j=1 gives [10, 5, 20]; j=2
							// gives [20, 10, 5]; i=1 then compares 10 with 5 and changes nothing.
							pList_Lines.Insert(i, pList_Lines[j]);
							pList_Lines.RemoveAt(j + 1);
						}
					}
				}
			}
			return pList_Lines;
		}

		/// <summary>
		/// Sets everything needed to run Celebrations.
		/// </summary>
		public override void InitCelebrations() {
			// The celebration manager is built here and cast to HydraGPlusDeluxeFinalCelebrations
			// below, so that cast depends on FireIslandCelebrations deriving from it.
			pSlotCelebrationManager = new FireIslandCelebrations(ShowAsCash);
			pSlotCelebrationManager.InitFreeSpinSamples(_assetMap_FireIsland.sample_FreeSpin_Music, null, null);
			// Celebration count-ups use the shared tally font, drawn inside the tally score
			// bounds.
			pSlotCelebrationManager.InitCelebrationCountupFont(assetMap_GPlusDeluxeHD.pFont_Tally, assetMap_GPlusDeluxeHD.pCoords.GetRect((int)HydraGPlusDeluxeCommonCoordinates.COORD_IDX_TALLY_SCORE_BOUNDS));
			
			(pSlotCelebrationManager as HydraGPlusDeluxeFinalCelebrations).SetupAssets(assetMap_GPlusDeluxeHD, pControlSprite);
			(pSlotCelebrationManager as HydraGPlusDeluxeFinalCelebrations).AttachScaleReelsDelegate(new HydraGPlusDeluxeFinalCelebrations.DelegateScaleReels(ScaleReels));
			(pSlotCelebrationManager as HydraGPlusDeluxeFinalCelebrations).AttachScaleReelsFromCurrentDelegate(new HydraGPlusDeluxeFinalCelebrations.DelegateScaleReelsFromCurrent(ScaleReelsFromCurrent));
			(pSlotCelebrationManager as HydraGPlusDeluxeFinalCelebrations).AttachClearScalingQueue(new HydraGPlusDeluxeFinalCelebrations.DelegateClearReelScalingQueue(ClearScalingQueue));
		}
		
		/// <summary>
		/// Init payline renderer.
		/// </summary>
		public override void InitPaylineRenderer() {
			base.InitPaylineRenderer();
			
			// Payline shapes and colours come from a 50-line, 5x4 configuration text asset;
			// InitReelSets reads both from this object, so this must run first.
			pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_50_Lines_GPlus_5x4"));
		}
		#region Reels Setup
		/// <summary>
		/// Sets up the symbol list.
		/// </summary>
		protected override void InitSymbolLists() {
			// Reads the math model's pays, so InitMathModel must run before this.
			int i = 0;
			PhantomRect symbolRect = assetMap_GPlusDeluxeHD.pCoords.GetRect((int)HydraGPlusDeluxeCommonCoordinates.COORD_IDX_REELS_SYMBOL_SIZE);
			// Reel area from reel 1's left edge to reel 5's right edge at reel 1's height; e.g.
			// reel 1 at x=100 and reel 5 at x=900 with width 150 gives a width of 950.
			_rect_Reel = new PhantomRect(assetMap_GPlusDeluxeHD.pCoords.GetRect((int)HydraGPlusDeluxeCommonCoordinates.COORD_IDX_REEL_1_BOUNDS).x, 
				assetMap_GPlusDeluxeHD.pCoords.GetRect((int)HydraGPlusDeluxeCommonCoordinates.COORD_IDX_REEL_1_BOUNDS).y, 
				assetMap_GPlusDeluxeHD.pCoords.GetRect((int)HydraGPlusDeluxeCommonCoordinates.COORD_IDX_REEL_5_BOUNDS).x + 
				assetMap_GPlusDeluxeHD.pCoords.GetRect((int)HydraGPlusDeluxeCommonCoordinates.COORD_IDX_REEL_5_BOUNDS).w - 
				assetMap_GPlusDeluxeHD.pCoords.GetRect((int)HydraGPlusDeluxeCommonCoordinates.COORD_IDX_REEL_1_BOUNDS).x, 
				assetMap_GPlusDeluxeHD.pCoords.GetRect((int)HydraGPlusDeluxeCommonCoordinates.COORD_IDX_REEL_1_BOUNDS).h);
			
			pSymbols_Main = new HydraSymbol[(int)FireIslandSymbols.kSymbols_Main_Length];
			pSymbols_Free = new HydraSymbol[(int)FireIslandSymbols.kSymbols_Free_Length];
		
			for (i = 0; i < (int)FireIslandSymbols.kSymbols_Main_Length; i++) {
				// Base symbols take their art from the base tilemap and their pays from the math
				// model by the same index.
				HydraSymbol sym = new HydraSymbol(i, _assetMap_FireIsland.animatingTilemap_BaseSymbols[i], symbolRect.w, symbolRect.h);
				sym.SetSymbolPay((mathModel as FireIslandMathModel).GetHydraSymbolPays((int)i));
				sym.SetAnimationDuration(GetPaylineCycleInterval());
				pSymbols_Main[i] = sym;
			}
			
			for (i = 0; i < (int)FireIslandSymbols.kSymbols_Free_Length; i++) {
				// Free-spin symbols use the free tilemap but the same pay table per index as base
				// symbols.
				HydraSymbol sym = new HydraSymbol(i, _assetMap_FireIsland.animatingTilemap_FreeSymbols[i], symbolRect.w, symbolRect.h);
				sym.SetSymbolPay((mathModel as FireIslandMathModel).GetHydraSymbolPays((int)i));
				sym.SetAnimationDuration(GetPaylineCycleInterval());
				pSymbols_Free[i] = sym;
			}
					
			pSymbols_Main[(int)FireIslandSymbols.kSymbols_WILD].SetWildBehavior(true, true);
			// The wild animation is clipped to a game-specific rectangle; the free-spin wild below
			// uses the same composition, so it shares this clip.
			_assetMap_FireIsland.aeComp_WildSymAnim.CreateRelativeClipRect(_assetMap_FireIsland.Coords.GetRect((int)FireIslandCoordinates.COORD_IDX_WILD_SYBOL_ANIM_CLIP));
			pSymbols_Main[(int)FireIslandSymbols.kSymbols_WILD].SetAECompAsSymbolAnimation(_assetMap_FireIsland.aeComp_WildSymAnim);

			// Both scatter symbols are flagged as bonus and scatter symbols; in the base game each
			// plays its own green or red composition, and the animation duration is taken from
			// that composition.
			pSymbols_Main[(int)FireIslandSymbols.kSymbols_ScatterMultiplier].SetIsBonusSymbol(true);
			pSymbols_Main[(int)FireIslandSymbols.kSymbols_ScatterMultiplier].SetIsScatterSymbol(true);
			pSymbols_Main[(int)FireIslandSymbols.kSymbols_ScatterMultiplier].SetRenderBehavior(true, true);
			pSymbols_Main[(int)FireIslandSymbols.kSymbols_ScatterMultiplier].SetAECompAsSymbolAnimation(_assetMap_FireIsland.aeComp_BonusGreenAnimations);
			pSymbols_Main[(int)FireIslandSymbols.kSymbols_ScatterMultiplier].SetAnimationDuration(_assetMap_FireIsland.aeComp_BonusGreenAnimations.GetAnimationDuration(-1, -1, -1.0f));

			pSymbols_Main[(int)FireIslandSymbols.kSymbols_ScatterFreeSpin].SetIsBonusSymbol(true);
			pSymbols_Main[(int)FireIslandSymbols.kSymbols_ScatterFreeSpin].SetIsScatterSymbol(true);
			pSymbols_Main[(int)FireIslandSymbols.kSymbols_ScatterFreeSpin].SetRenderBehavior(true, true);
			pSymbols_Main[(int)FireIslandSymbols.kSymbols_ScatterFreeSpin].SetAECompAsSymbolAnimation(_assetMap_FireIsland.aeComp_BonusRedAnimations);
			pSymbols_Main[(int)FireIslandSymbols.kSymbols_ScatterFreeSpin].SetAnimationDuration(_assetMap_FireIsland.aeComp_BonusRedAnimations.GetAnimationDuration(-1, -1, -1.0f));

			// Symbols 1 to 4, the ones grouped as tall and mixed-pay symbols in SetupTallSymbols,
			// are marked non-adjustable in both symbol sets.
			pSymbols_Main[1].SetIsAdjustable(false);
			pSymbols_Main[2].SetIsAdjustable(false);
			pSymbols_Main[3].SetIsAdjustable(false);
			pSymbols_Main[4].SetIsAdjustable(false);
			
			pSymbols_Free[(int)FireIslandSymbols.kSymbols_WILD].SetWildBehavior(true, true);
			pSymbols_Free[(int)FireIslandSymbols.kSymbols_WILD].SetAECompAsSymbolAnimation(_assetMap_FireIsland.aeComp_WildSymAnim);
			
			// Free-spin scatters have wild behaviour switched off explicitly and get no
			// composition here, unlike the base-game scatters.
			pSymbols_Free[(int)FireIslandSymbols.kSymbols_ScatterMultiplier].SetWildBehavior(false, false);
			pSymbols_Free[(int)FireIslandSymbols.kSymbols_ScatterMultiplier].SetIsBonusSymbol(true);
			pSymbols_Free[(int)FireIslandSymbols.kSymbols_ScatterMultiplier].SetIsScatterSymbol(true);
			pSymbols_Free[(int)FireIslandSymbols.kSymbols_ScatterMultiplier].SetRenderBehavior(true, true);
			
			pSymbols_Free[(int)FireIslandSymbols.kSymbols_ScatterFreeSpin].SetWildBehavior(false, false);
			pSymbols_Free[(int)FireIslandSymbols.kSymbols_ScatterFreeSpin].SetIsBonusSymbol(true);
			pSymbols_Free[(int)FireIslandSymbols.kSymbols_ScatterFreeSpin].SetIsScatterSymbol(true);
			pSymbols_Free[(int)FireIslandSymbols.kSymbols_ScatterFreeSpin].SetRenderBehavior(true, true);

			pSymbols_Free[1].SetIsAdjustable(false);
			pSymbols_Free[2].SetIsAdjustable(false);
			pSymbols_Free[3].SetIsAdjustable(false);
			pSymbols_Free[4].SetIsAdjustable(false);
			
			// Must run after both symbol arrays are filled, since it changes symbols 1 to 4 in
			// each.
			SetupTallSymbols();
	    }
		
		/// <summary>
		/// Links symbols 1 to 4 in pairs as tall pieces (1 with 2, 3 with 4) and makes each of them
		/// pay together with the other three through the model's mixed-pay array. For example,
		/// symbol 1 gets tall piece 2 and any-pay symbols 2, 3 and 4; symbol 3 gets tall piece 4
		/// and any-pay symbols 1, 2 and 4.
		/// </summary>
		private void SetupTallSymbols() {
			int i, j;
			int[] anyArray = (mathModel as FireIslandMathModel).GetMixedWildPayArray();
			for (i = 1; i <= 4; i++) {
				for (j = 1; j <= 4; j++) {
					if (j != i) {
						// True only when i and j fall in the same pair, {1,2} or {3,4}.
						if (i <= 2 && j <= 2 || i > 2 && j > 2) {
							pSymbols_Main[i].AddTallSymbolPiece(j);
							pSymbols_Free[i].AddTallSymbolPiece(j);
						}
						pSymbols_Main[i].AddAnyPaySymbol(j);
						pSymbols_Free[i].AddAnyPaySymbol(j);
						// The same array is set on every pass of j; the result does not depend on
						// how many times it is set.
						pSymbols_Main[i].SetAnySymbolPay(anyArray);
						pSymbols_Free[i].SetAnySymbolPay(anyArray);
					}
				}
			}
		}

		/// <summary>
		/// Sets up the reel sets.
		/// </summary>
		protected override void InitReelSets() {
			int i = 0;
			
			// Every reel set but the main one is built from the free-spin symbols; each set gets
			// its own reel strips from the math model by set index.
			for (i = 0; i < (int)FireIslandReelSets.kReelSets_Length; i++) {
				if (i == (int)FireIslandReelSets.kReelSets_Main) {
					InitReelSet(i, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as FireIslandMathModel).GetReelProbsForSet(i));
				}
				else {
					InitReelSet(i, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as FireIslandMathModel).GetReelProbsForSet(i));
				}
			}
		}
		
		/// <summary>
		/// Inits a reel set.
		/// </summary>
		/// <param name="iSetID">ReelSet ID</param>
		/// <param name="betPerLine">Bet per line.</param>
		/// <param name="symbols">Symbols.</param>
		/// <param name="paylines">Paylines.</param>
		/// <param name="paylineColors">Payline colors.</param>
		/// <param name="reelProbs">Reel probs.</param>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs) {
			HydraReelSet reelSet = new HydraReelSet(ShowAsCash);
			int i = 0;
			// Only the main reel set starts active, visible and broadcasting line info; other sets
			// stay hidden until the base class switches sets.
			bool bActive = (iSetID == (int)FireIslandReelSets.kReelSets_Main);
			
			reelSet.SetNumberOfReels(iNumberOfReels);
			// Every reel landing reports back to HandleReelLandedEvent, which starts the next
			// reel's stop; payouts are multiplied through GetMultiplierForPayout and lines ordered
			// through ResortWinningLines.
			reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			reelSet.AttachResortWinningLinesDelegate(ResortWinningLines);
			
			reelSet.SetReelSetID(iSetID);
			reelSet.AttachPaylineShapes(paylines);
			reelSet.AttachPaylineColors(paylineColors);
			reelSet.SetBetPerLine(betPerLine);
			reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			reelSet.SetUseConstantPaylineCycleRate(false);
			reelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
			
			// One reel per column, each with iNumberOfRows visible rows, its bounds from the
			// shared map and its strip from reelProbs[i]; reelProbs must therefore hold at least
			// iNumberOfReels strips.
			for (i = 0; i < iNumberOfReels; i++) {
				HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], iNumberOfRows, assetMap_GPlusDeluxeHD.GetRectForReel(i), true);
				reel.SetMinimumScalePosition(assetMap_GPlusDeluxeHD.GetMinimumReelFramePosition());
				reel.SetAlwaysAdjustReelWhenStopping(true);
				reel.SetDoesReelWindUpBeforeSpinning(false);
				reel.SetStandardReelSpinSpeed(GetStandardReelSpinSpeed());
				// The slow-down amount uses the anticipation spin speed.
				reel.SetSlowDownAmount(GetAnticipationReelSpinSpeed());
				reel.SetUseDirectSymbolSizeOption(true);
				reelSet.Add(reel);
			}
			reelSet.SetRenderTransformForSymbols(rt_ControlSprite);
			HydraGPlusDeluxeHDPaylineRenderer pSetPaylineRenderer = new HydraGPlusDeluxeHDPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable, new AnimatingTileMap(), null);
			// Paylines and highlight boxes are both drawn at a thickness of 8.
			pSetPaylineRenderer.SetPaylineThickness(8.0f);
			pSetPaylineRenderer.SetHighlighterThickness(8.0f);
			reelSet.AttachPaylineRenderer(pSetPaylineRenderer);
			reelSet.SetIsActive(bActive);
			reelSet.SetIsVisible(bActive);
			reelSet.SetDoBroadcastLineInfo(bActive);

			// Init runs after every reel, renderer and flag is attached, then the set is stored at
			// index iSetID in pListReelSets because sets are added in ID order.
			reelSet.Init();
			pListReelSets.Add(reelSet);
		}
		#endregion Reels Setup
	
		/// <summary>
		/// Init phantom sprites.
		/// </summary>
		public override void InitPhantomSprites() {
			base.InitPhantomSprites();
			
			// Five slots, one per reel, matching the reel index passed to PlayBonusLanding.
			_sprites_BonusLandingGreen = new PhantomSprite[5];
			_sprites_BonusLandingRed = new PhantomSprite[5];
			
			_sprite_BG_Background = new PhantomSprite();
			_sprite_BonusTriggerTimer = new PhantomSprite();
		
			list_BonusSymbols_Base = new PhantomArrayList<HydraSymbol>();
			list_BonusAnimation_Base = new PhantomArrayList<PhantomSprite>();
			list_BonusSymbols_FS = new PhantomArrayList<HydraSymbol>();
			list_BonusAnimation_FS = new PhantomArrayList<PhantomSprite>();
						
			// Full-screen background composition, centred and fully visible; it is updated and
			// drawn in RenderReelPlateLayer.
			_sprite_BG_Background.CreateFromAnimatingAEComposition(_assetMap_FireIsland.aeComp_BG_Background);
			_sprite_BG_Background.SetMidPosition(new PhantomPoint(0.5f, 0.5f));
			_sprite_BG_Background.SetFadeLevel(1f);
			
			_sprite_TransinText = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FireIsland.aeComp_TransitionMultiplierText, new PhantomPoint(0.5f, 0.5f));
			// Font sprites for the free-spin multiplier and count, later placed into the
			// transition header's text layers.
			_sprite_FSMultiplierFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_FireIsland.font_MultiplierCount, new PhantomPoint(), 1.0f);
			_sprite_FSCountFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_FireIsland.font_FreeSpinCount, new PhantomPoint(), 1.0f );
			
			for(int i = 0; i < 5; i++) {
				// Each slot gets a cloned composition so the five reels can animate their landing
				// effects independently.
				_sprites_BonusLandingGreen[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FireIsland.aeComp_BonusLandingGreen.Clone(), new PhantomPoint(0.5f, 0.5f));
				_sprites_BonusLandingRed[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FireIsland.aeComp_BonusLandingRed.Clone(), new PhantomPoint(0.5f, 0.5f));
			}
		}
		#endregion Main Game Setup Functions
		
		public override void HandleReelLandedEvent(int iReelSetID, int iReelID) {
			// One timestamp is used for every effect triggered by this landing.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			_iNoOfReelsLanded++;
						
			// An anticipation effect is stopped on whichever reel lands, in both sprite maps,
			// together with its sound.
			if (m_bDoingAnticipation) {
				pGPlusDeluxeCommonSprites.StopReelAnticipation(iReelID, fTime);
				pGPlusDeluxeUncommonSprites.StopReelAnticipation(iReelID, fTime);
				
				assetMap_GPlusDeluxeHD.pSample_AnticipationTwo.Stop();
			}
			
			HydraReelSet pSet = pListReelSets.At(iReelSetID);
			// Landing a reel stops the next one, so reels stop one after another; the chain ends
			// at the last reel.
			if (!IsLastReel(iReelID)) {
				pSet.StopReel(iReelID + 1, fBaseReelStopTime);
			}
			
			// Bonus landing handling runs only when enough bonus symbols already sit on earlier
			// reels.
			if (IsBonusPossible(iReelSetID, iReelID)) {
				HandlePossibilityOfBonusSymbolLanding(iReelSetID, iReelID);
			}
			
			// A reel-stop sound plays for every landed reel.
			PlayReelStop();
		}

	
		/// <summary>
		/// For each visible row (1-based) of the landed reel holding a bonus symbol, plays the
		/// shared bonus-hit effect, then a per-reel green or red landing effect by scatter type
		/// unless a skill stop is in progress.
		/// </summary>
		protected override void PlayBonusLanding(int iReelSetID, int iReelID) {
			float fTime = PhantomUtil.PhantomGetTimeMS();
			int iCurrRow = 0;
			
			HydraReelSet pSet = pListReelSets.At(iReelSetID);
			if (pGPlusDeluxeSlotGameSprites != null) {
				for (iCurrRow = 1; iCurrRow <= pSet.GetNumberOfVisibleRowsForReel(iReelID); iCurrRow++) {
					if (pSet.GetHydraSymbolImage(iReelID, iCurrRow).IsBonusSymbol()) {
						pGPlusDeluxeSlotGameSprites.PlayBonusHit(pSet.GetSymbolMidPosition(iReelID, iCurrRow), fTime + 350.0f);
						// The uncommon-sprite effect is chosen by the running count of landed
						// bonus symbols, not by row.
						pGPlusDeluxeUncommonSprites.PlayBonusHit(iNumberOfBonusSymbolsLanded);

						if(!m_bDoingSkillStop) {
							if(pSet.GetHydraSymbolImage(iReelID, iCurrRow).GetIndex() == (int)FireIslandSymbols.kSymbols_ScatterMultiplier) {
								// One green and one red sprite exist per reel, so a second symbol
								// of the same scatter type on one reel moves the sprite to the
								// later row.
								_sprites_BonusLandingGreen[iReelID].SetMidPosition(pSet.GetSymbolMidPosition(iReelID, iCurrRow));
								_sprites_BonusLandingGreen[iReelID].QueueFade(fTime+400.0f, 1f, 0f);
								_sprites_BonusLandingGreen[iReelID].QueueStartAnimation(fTime+400.0f);
								// The sprite is shown 400 ms after landing, its animation starts
								// then, and it is hidden again after the composition's full
								// duration; PreSpinCleanUp hides any that remain on the next spin.
								_sprites_BonusLandingGreen[iReelID].QueueFade(fTime+400.0f+_sprites_BonusLandingGreen[iReelID].GetAEComp().GetAnimationDuration(-1, -1, -1f), 0f, 0f);
							}
							else if(pSet.GetHydraSymbolImage(iReelID, iCurrRow).GetIndex() == (int)FireIslandSymbols.kSymbols_ScatterFreeSpin) {
								_sprites_BonusLandingRed[iReelID].SetMidPosition(pSet.GetSymbolMidPosition(iReelID, iCurrRow));
								_sprites_BonusLandingRed[iReelID].QueueFade(fTime+400.0f, 1f, 0f);
								_sprites_BonusLandingRed[iReelID].QueueStartAnimation(fTime+400.0f);
								_sprites_BonusLandingRed[iReelID].QueueFade(fTime+400.0f+_sprites_BonusLandingRed[iReelID].GetAEComp().GetAnimationDuration(-1, -1, -1f), 0f, 0f);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Init bonus.
		/// </summary>
		public override void InitBonus() {
			// Each bonus ID starts its own view; an ID not listed here starts nothing in this
			// method.
			if ( GetCurrentBonusID() == (int)FireIslandBonuses.kBonuses_FreeSpinTransIn ) {
				InitFSTransIn();
			}
			else if ( GetCurrentBonusID() == (int)FireIslandBonuses.kBonuses_TriggerTransition ) {
				// The trigger transition is just an 800 ms wait; UpdateBonus continues the payout
				// once the timer completes.
				_sprite_BonusTriggerTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 800f);
			}
			else if ( GetCurrentBonusID() == (int)FireIslandBonuses.kBonuses_ClickToContinue ) {
				InitFSClickToContinue();
			}
			else if ( GetCurrentBonusID() == (int)FireIslandBonuses.kBonuses_Retrigger ) {
				InitFSRetrigger();
			}
			else if ( GetCurrentBonusID() == (int)FireIslandBonuses.kBonuses_FreeSpinTransOut ) {
				InitFSTransOut();
			}
			else if ( GetCurrentBonusID() == (int)FireIslandBonuses.kBonuses_FiveOfAKind ) {
				InitFiveOfAKind();
			}
			// Delay
			else if ( GetCurrentBonusID() == (int)FireIslandBonuses.kBonuses_Delay_Dummy ) {
				InitDelayDummyBonus();
			}
		}
		
		/// <summary>
		/// Queues a 500 ms wait; the timer is ticked by UpdateGameObjects.
		/// </summary>
		private void InitDelayDummyBonus() {
			_sprite_DelayDummyBonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 500f);
		}
		
		private void UpdateDelayDummyBonus() {
			// Wait for timer to complete
			if (_sprite_DelayDummyBonusTimer.ActionsComplete()) {
				// Check if we have any bonus symbols for us to pay out
				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// The delay timer is ticked here, after the base objects, rather than in UpdateBonus.
		/// </summary>
		public override void UpdateGameObjects() {
			base.UpdateGameObjects();
			_sprite_DelayDummyBonusTimer.Update();
		}

		/// <summary>
		/// Update bonus.
		/// </summary>
		public override void UpdateBonus() {
			// Runs the base update and ticks the trigger timer each frame, then hands the frame to
			// the current bonus's update routine.
			base.UpdateBonus();
			_sprite_BonusTriggerTimer.Update();
			if ( GetCurrentBonusID() == (int)FireIslandBonuses.kBonuses_FreeSpinTransIn ) {
				UpdateFSTransIn();
			}
			else if ( GetCurrentBonusID() == (int)FireIslandBonuses.kBonuses_TriggerTransition ) {
				if(_sprite_BonusTriggerTimer.ActionsComplete()) {
					CheckPayoutStatus();
				}
			}
			else if ( GetCurrentBonusID() == (int)FireIslandBonuses.kBonuses_ClickToContinue ) {
				UpdateFSClickToContinue();
			}
			else if ( GetCurrentBonusID() == (int)FireIslandBonuses.kBonuses_Retrigger ) {
				UpdateFSRetrigger();
			}
			else if ( GetCurrentBonusID() == (int)FireIslandBonuses.kBonuses_FreeSpinTransOut ) {
				UpdateFSTransOut();
			}
			else if ( GetCurrentBonusID() == (int)FireIslandBonuses.kBonuses_FiveOfAKind ) {
				UpdateFiveOfAKind();
			}
			// Delay
			else if ( GetCurrentBonusID() == (int)FireIslandBonuses.kBonuses_Delay_Dummy ) {
				UpdateDelayDummyBonus();
			}
		}
		
		protected override float GetAnticipationStopDelay() {
			// Anticipation stops use a fixed 700 ms delay.
			return 700f;
		}

	#region Bonus - Free Spins
		#region Add Views To Bonus Queue / Pay Queue
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
			// We must not be doing free spins, and we have enough scatters to do it
			if (FreeSpinTriggerConditionsMet()) {
				AddTriggerBonusToQueue(theQueue);
				
				// This applies for only triggers.
				if(!IsDoingFreeSpins) {
					// The multiplier-symbol count grows only on a trigger from the base game; a
					// retrigger during free spins keeps the earlier count. It counts the symbol
					// one index above the bonus symbol on each of the five reels.
					for(int i = 0; i < 5; i++) {
						_iNumberOfMultiplierBonusSymbolsLanded += GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), i, GetBonusSymbolIndex() + 1);
					}
				}
				
				// The multiplier is recomputed on every trigger, retriggers included, from the
				// count gathered above.
				_iMultiplierVal = (mathModel as FireIslandMathModel).GetFreeSpinMultiplier(_iNumberOfMultiplierBonusSymbolsLanded);
			}
			
			base.AddPrePayBonusRoundsToQueue(theQueue);
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
			base.AddPostPayBonusRoundsToQueue(theQueue);
			
			// During free spins, when the reel set returns no dummy paylines for this spin and the
			// free-spin stats count is non-zero, a 500 ms delay bonus is queued after the pay
			// rounds.
			if (IsDoingFreeSpins && pListReelSets[GetAppropriateReelSet()].GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins).Size() == 0) {
				if (m_iStatsFreeSpinCount != 0) {
					AddDelayDummyBonusToQueue(theQueue);
				}
			}
		}
		
		/// <summary>
		/// The delay view keeps the HUD, shows no payline info or triggered text, and does not use
		/// the payout task queue.
		/// </summary>
		private void AddDelayDummyBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation bonusInfo = new BonusInformation();
			bonusInfo.bHideHUDItems = false;
			bonusInfo.bNeedsToShowPaylineInfo = false;
			bonusInfo.bNeedToShowTriggeredText = false;
			bonusInfo.eTaskType = BonusRoundTasks.BONUS;
			bonusInfo.iUniqueID = (int)FireIslandBonuses.kBonuses_Delay_Dummy;
			bonusInfo.fTimeToShowTriggered = 2.0f;
			bonusInfo.fTimeToTransitionOutOf = 2.0f;
			bonusInfo.m_bUsePayoutTaskQueue = false;
			bonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(bonusInfo, theQueue);
		}
		#endregion Add Views To Bonus Queue / Pay Queue

		#region Animations Start/End
		/// <summary>
		/// Without instant spins, shows the award panel, scales the reels down, and 350 ms later
		/// queues a 1 ms dummy action; the intro loop and the sub-state change happen in both
		/// modes.
		/// </summary>
		protected override void DoClickToStartInitial() {
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float fHideFSDisplayDelay = 350.0f;
			
			if (!bInstaSpinsEnabled) {
				PlayFreeSpinAwarded(m_iNumberOfFreeSpins, fTime);
				ScaleDownReels(fTime, fHideFSDisplayDelay);
				fTime += fHideFSDisplayDelay;
				pSprite_ClickToContinueDummy.QueueDummyAction(fTime, 1f);
			}
			
			PlayFSIntroLoop(fTime);
			eSubGameState = (int)FIFreeSpinBonusStates.kBonusStates_PlayingFreespinAwarded;
		}
		
		protected override void DoClickToStartMouseButtonUp() {
			float fTime = PhantomUtil.PhantomGetTimeMS();
			// Without instant spins, plays the start sound, hides the award panel, queues a 500 ms
			// X-scale on the control sprite, and after it a 1 ms dummy action on the shared timer;
			// the intro loop is stopped at that later time.
			if (!bInstaSpinsEnabled) {
				assetMap_GPlusDeluxeHD.pSample_StartButton.Play();
				DisableFreeSpinAwarded(fTime);
				pControlSprite.QueueXScale(fTime, 1f, 0f, 500f);
				fTime += 500f;
				pSprite_GPlusDeluxeDummyTimer.QueueDummyAction(fTime, 1f);
			}
			
			StopFSIntroLoop(fTime);
			eSubGameState = (int)FIFreeSpinBonusStates.kBonusStates_FadingUpSpinsRemainingBoxTransIn;
		}
		
		private void PlayFreeSpinAwarded(int nFreeSpins, float fTime) {
			// The multiplier reads like "3x" and is left-aligned; the spin count is right-aligned.
			_sprite_FSMultiplierFont.SetText(_iMultiplierVal.ToString()+"x");
			_sprite_FSMultiplierFont.SetLeftAligned();
			_sprite_FSCountFont.SetText(nFreeSpins.ToString());
			_sprite_FSCountFont.SetRightAligned();
			
			// The header's number layers are replaced by the font sprites, so the header animation
			// draws the current count and multiplier.
			_sprite_TransinText.GetAEComp().ReplaceLayerWithPhantomSprite((int)FireIsland_DT_Header.Layer_Remainingfreespins_Text_Number, _sprite_FSCountFont, false);
			_sprite_TransinText.GetAEComp().ReplaceLayerWithPhantomSprite((int)FireIsland_DT_Header.Layer_Multiplier_Text_Number, _sprite_FSMultiplierFont, false);
			
			// Fade the button in
			_assetMap_UnbrandedAssetMap.pSprite_StartButton.QueueFade(fTime, 0.0f, 1.0f, 100f);
			_assetMap_UnbrandedAssetMap.pSprite_StartButton.QueueStartAnimation(fTime);
			
			// The click overlay is hidden while the button fades in over 100 ms, and shown again
			// in DisableFreeSpinAwarded.
			_assetMap_UnbrandedAssetMap.pSprite_StartButtonOnClickOverlay.SetFadeLevel(0);
			
			_sprite_TransinText.QueueFade(fTime, 0.0f, 1.0f, 100f);
		}
		
		private void DisableFreeSpinAwarded(float fTime) {
			// Fade the button out
			_assetMap_UnbrandedAssetMap.pSprite_StartButton.QueueFade(fTime, 1.0f, 0.0f, 250f);
			_assetMap_UnbrandedAssetMap.pSprite_StartButton.QueueStopAnimation(fTime);
			
			_assetMap_UnbrandedAssetMap.pSprite_StartButtonOnClickOverlay.SetFadeLevel(1.0f);	
			
			_sprite_TransinText.QueueFade(fTime, 1.0f, 0.0f, 250f);
		}
		#endregion Animations Start/End

		#region Add Views To Bonus Queue
		private void AddTriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			// Trigger view built by the base helper with this game's trigger-transition ID.
			BonusInformation bonusInfo = CreateBonusInformation((int)FireIslandBonuses.kBonuses_TriggerTransition, false, true, false);
			AddBonusToQueue(bonusInfo, theQueue);
		}
		#endregion Add Views To Bonus Queue

		/// <summary>
		/// Times returned per bonus ID: most views use 10; the free-spin transitions use 10 with
		/// instant spins and otherwise 3000 in and 1800 out; an unlisted ID gets the transition-in
		/// values.
		/// </summary>
		protected override float GetTimeToShowTriggeredForBonus(int iBonusID) {
			switch(iBonusID) {
				case(int)FireIslandBonuses.kBonuses_BonusRoundTrigger:
				{
					return 10.0f;
				}
				case (int)FireIslandBonuses.kBonuses_TriggerTransition:
				{
					return 10.0f;
				}
				case (int)FireIslandBonuses.kBonuses_FreeSpinTransIn:
				{
					return(bInstaSpinsEnabled ? 10f : 3000f);
				}
				case (int)FireIslandBonuses.kBonuses_FreeSpinTransOut:
				{
					return (bInstaSpinsEnabled ? 10f : 1800f);
				}
				case (int)FireIslandBonuses.kBonuses_Retrigger:
				{
					return 10.0f;	
				}
				case (int)FireIslandBonuses.kBonuses_ClickToContinue:
				{
					return 10f;	
				}
				case (int)FireIslandBonuses.kBonuses_FiveOfAKind:
				{
					return 10.0f;
				}
				default:
				{
					return bInstaSpinsEnabled ? 10f : 3000f;
				}
			}
		}
		
		public override void UpdateGameOverlayLayer() {
			base.UpdateGameOverlayLayer();
			
			// The transition header is updated and drawn on the game overlay, above the reels.
			_sprite_TransinText.Update();
		}
		
		public override void RenderGameOverlay() {
			base.RenderGameOverlay();
			
			_sprite_TransinText.Draw();
		}
		
		/// <summary>
		/// A hack to determine if a bonus symbol set is possible however this only checks the number previous on symbols and
		/// one current spinning symbol without caring about the bonus symbol payout table
		/// </summary>
		/// <returns><c>true</c>, if bonus possible was belled, <c>false</c> otherwise.</returns>
		/// <param name="iReelSetID">I reel set I.</param>
		/// <param name="iReelID">I reel I.</param>
		protected override bool IsBonusPossible(int iReelSetID, int iReelID) {
			// Counts bonus symbols on every reel before iReelID; in the base game the symbol one
			// index above the bonus symbol counts too, and during free spins it does not. Example:
			// two matches on reels 0 and 1, with at least two required for reel 2, makes a bonus
			// possible when reel 2 lands.
			int i;
			bool bPossible = false;
			int iNumberOfStoppedBonusSymbols = 0;
			for (i = 0; i < iReelID; i++) {
				iNumberOfStoppedBonusSymbols += GetNumberOfSymbolsOnReel(iReelSetID, i, GetBonusSymbolIndex());
				if(!IsDoingFreeSpins) {
					iNumberOfStoppedBonusSymbols += GetNumberOfSymbolsOnReel(iReelSetID, i, GetBonusSymbolIndex() + 1);
				}
			}
			if (iNumberOfStoppedBonusSymbols >= GetNumberOfBonusSymbolsNeededOnPreviousReels(iReelID)) {
				bPossible = true;
			}
			return bPossible;
		}
		
		public override int GetMultiplierForPayout() {
			// Base-game wins are never multiplied; free-spin wins use the multiplier for the count
			// kept since the trigger.
			if(!IsDoingFreeSpins) { 
				return 1; 
			}
			return (mathModel as FireIslandMathModel).GetFreeSpinMultiplier(_iNumberOfMultiplierBonusSymbolsLanded);
		}

		protected override void DoClickToStartClicked() {
			// Base-game bonus animations are hidden from the click that starts free spins until
			// the transition out.
			_bShowBonusSymbolBase = false;
			base.DoClickToStartClicked();
		}
	
		protected override void InitFSTransOut() {
			base.InitFSTransOut();
			// Free-spin bonus animations are dropped when leaving free spins.
			list_BonusSymbols_FS.Clear();
			list_BonusAnimation_FS.Clear();
		}
	
		protected override void UpdateFSTransOut() {
			// The transition out waits for the shared dummy timer; base-game bonus animations
			// become visible again only in the click-to-stop sub-state.
			if(pSprite_GPlusDeluxeDummyTimer.ActionsComplete()) {
				if(eSubGameState == (int)FIFreeSpinBonusStates.kBonusStates_DoingClickToStopStuff){
					_bShowBonusSymbolBase = true;
				}
				
				base.UpdateFSTransOut();
			}
		}
		#endregion Bonus - Free Spins

		public override void RenderReelPlateLayer() {
			// The background is updated and drawn before the base reel plate, so it sits behind
			// it.
			_sprite_BG_Background.Update();
			_sprite_BG_Background.Draw();
			
			base.RenderReelPlateLayer();
		}

		protected override void ResetSpinBasedVariables() {
			base.ResetSpinBasedVariables();
			
			_iNoOfReelsLanded = 0;
			
			// Only the lists for the current mode are cleared, so base-game entries survive into
			// free spins, where drawing them is gated by _bShowBonusSymbolBase.
			if(!IsDoingFreeSpins) {
				list_BonusSymbols_Base.Clear();
				list_BonusAnimation_Base.Clear();
			} else {
				list_BonusSymbols_FS.Clear();
				list_BonusAnimation_FS.Clear();
			}
		}
		
		public override void PreSpinCleanUp() {
			base.PreSpinCleanUp();
			
			// The sample returned as intro music fades over 500 ms if it is still playing when a
			// spin starts.
			if (GetIntroMusic().IsPlaying()) {
				GetIntroMusic().SetFadeOut(500f);
			}
			if(!IsDoingFreeSpins) {
				// The multiplier count is kept for the whole free-spin round and reset only when a
				// base-game spin starts.
				_iNumberOfMultiplierBonusSymbolsLanded = 0;
			}
			
			if(GetFSOutroSample().IsPlaying()) {
				GetFSOutroSample().SetFadeOut(500f);
			}
			
			// Landing effects left from the last spin are hidden.
			for(int i = 0; i < 5; i++) {
				_sprites_BonusLandingGreen[i].SetFadeLevel(0);
				_sprites_BonusLandingRed[i].SetFadeLevel(0);
			}
		}
		
		protected override int GetBonusSymbolIndex() {
			// The multiplier scatter is the bonus symbol; code that also checks index + 1 counts
			// the symbol defined next to it.
			return (int)FireIslandSymbols.kSymbols_ScatterMultiplier;
		}
		
		public override void RenderSymbolOverlayLayer() {
			int i;
			// Each animation copies its symbol's transform and centre so it follows the reel, and
			// is drawn clipped to the reel area.
			if(list_BonusSymbols_Base.Size() == list_BonusAnimation_Base.Size() && _bShowBonusSymbolBase) {
				for(i = 0; i < list_BonusSymbols_Base.Size(); i++) {
					list_BonusAnimation_Base.At(i).SetRenderTransform(list_BonusSymbols_Base.At(i).GetRenderTransform());
					list_BonusAnimation_Base.At(i).SetMidPosition(list_BonusSymbols_Base.At(i).GetMidPosition());
					
					DrawUtils.SetClipRect(_rect_Reel);
					list_BonusAnimation_Base.At(i).Update();
					list_BonusAnimation_Base.At(i).Draw();
					DrawUtils.UnSetClipRect();
				}
			}

			// All ten landing sprites are ticked and drawn each frame, clipped to the reel area;
			// hidden ones are left at zero fade by PreSpinCleanUp.
			for(i = 0; i < 5; i++) {
				DrawUtils.SetClipRect(_rect_Reel);
				_sprites_BonusLandingGreen[i].Update();
				_sprites_BonusLandingGreen[i].Draw();
				_sprites_BonusLandingRed[i].Update();
				_sprites_BonusLandingRed[i].Draw();
				DrawUtils.UnSetClipRect();
			}

			// Free-spin animations draw whenever the two lists match in size, with no visibility
			// flag.
			if(list_BonusSymbols_FS.Size() == list_BonusAnimation_FS.Size()) {
				for(i = 0; i < list_BonusSymbols_FS.Size(); i++) {
					list_BonusAnimation_FS.At(i).SetRenderTransform(list_BonusSymbols_FS.At(i).GetRenderTransform());
					list_BonusAnimation_FS.At(i).SetMidPosition(list_BonusSymbols_FS.At(i).GetMidPosition());
					
					DrawUtils.SetClipRect(_rect_Reel);
					list_BonusAnimation_FS.At(i).Update();
					list_BonusAnimation_FS.At(i).Draw();
					DrawUtils.UnSetClipRect();
				}
			}

			// Base symbol overlays are drawn after these animations, so they appear on top.
			base.RenderSymbolOverlayLayer();
		}
		
		public override PhantomSample GetIntroMusic() {
			// Intro music and the free-spin outro return the same sample, so PreSpinCleanUp's two
			// fade checks act on one sample.
			return _assetMap_FireIsland.sample_FIGameEnding;
		}
		
		protected override void PlayFSIntroLoop(float fTime) {
			PhantomSample fsIntro = _assetMap_FireIsland.sample_FireIslandIntro;
			// With instant spins or no intro sample, nothing is queued; otherwise the loop fades
			// in over 150 ms on the click-to-continue dummy sprite.
			if (!bInstaSpinsEnabled && fsIntro != null) {
				pSprite_ClickToContinueDummy.QueueFadeInSound(fTime, 150f, fsIntro, false, 100);
			}
		}

		protected override PhantomSample GetFSOutroSample() {
			return _assetMap_FireIsland.sample_FIGameEnding;
		}

		/// <summary>
		/// Intentionally does nothing, so the outro keeps playing until PreSpinCleanUp fades it on
		/// the next spin.
		/// </summary>
		protected override void StopFSOutroLoop(float fTime) {
		}

		


	#region Cheat Window

		/// <summary>
		/// Define what cheat buttons we want to use. 
		/// Custom button must return a value in AddCustomCheatsEndReturnsMaxCheatCount()
		/// Anything not defined/return 0 is assumed to be not used.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			// Adds a cheat button that calls KillFreeSpins.
			pCheatWindow.AddCustomCheat("Kill Free Spins", KillFreeSpins, true);
		}
		
		void KillFreeSpins(ButtonEvent e)
		{
			// Leaves one free spin remaining so the round ends after it.
			m_iNumberOfFreeSpins = 1;
		}

		protected override bool NeedsToShowTallyScreen() {
			// No tally screen is shown after free spins.
			return false;
		}

		#region Set Win Cheats

		protected override void HandleBigWinCheat(ButtonEvent e)
		{
			HydraReelSet reelSet = pListReelSets.At(GetAppropriateReelSet());
			
			// Reel-stop table indexed as [reel set][reel][stop]; only the current reel set's
			// entries are filled by SetReelsForBigWin.
			int[][][] fReelStops = HydraUtil.CreateActiveReelStops(2, 5);
			SetReelsForBigWin(reelSet, fReelStops, GetBigWinReelStops());
		}
		
		protected override void HandleSuperBigWinCheat(ButtonEvent e)
		{
			HydraReelSet reelSet = pListReelSets.At(GetAppropriateReelSet());
			
			int[][][] fReelStops = HydraUtil.CreateActiveReelStops(2, 5);
			SetReelsForBigWin(reelSet, fReelStops, GetSuperBigWinReelStops());
		}
		
		protected override void HandleMegaBigWinCheat(ButtonEvent e)
		{
			HydraReelSet reelSet = pListReelSets.At(GetAppropriateReelSet());
			
			int[][][] fReelStops = HydraUtil.CreateActiveReelStops(2, 5);			
			SetReelsForBigWin(reelSet, fReelStops, GetMegaBigWinReelStops());
		}
		
		/// <summary>
		/// For each reel, writes the requested stop into the first slot of that reel's entry and
		/// moves the reel there, then hands the whole set's stops to the cheat system. reelStops
		/// needs one value per reel in the set.
		/// </summary>
		private void SetReelsForBigWin(HydraReelSet pSet, int[][][] fReelStops, int[] reelStops)
		{
			for (int i = 0; i < pSet.GetNumberOfReels(); i++)
			{
				fReelStops[GetAppropriateReelSet()][i][0] = reelStops[i];
				pSet.GetReel(i).SetReelPosition(reelStops[i]);
			}
			pSet.CheatAllReels(fReelStops[GetAppropriateReelSet()]);
			
			pSet.SetReelsToCheat();
		}
		
		/// <summary>
		/// Fixed stop positions, one per reel, for each big-win cheat level.
		/// </summary>
		protected override int[] GetBigWinReelStops() {return new[]{55, 66, 47, 15, 72}; }
		protected override int[] GetSuperBigWinReelStops() {return new[]{55, 33, 22, 62, 60}; }
		protected override int[] GetMegaBigWinReelStops() {return new[]{55, 33, 22, 62, 22}; }
		
		#endregion Set Win Cheats
	#endregion Cheat Window
	}
}
