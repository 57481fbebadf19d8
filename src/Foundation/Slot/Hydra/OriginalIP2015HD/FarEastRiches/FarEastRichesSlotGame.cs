/*
 * Runs a five-reel slot game with three reel sets: set 0 for base spins, set 1 for free spins, and
 * set 2 as an overlay whose respin results are merged into set 0. The Init overrides load assets,
 * build the math model, symbols, reel sets, sprites and celebrations, and the Update and Render
 * overrides advance and draw them. Reel landings go through HandleReelLandedEvent, which counts
 * bonus symbols on reels 0, 2 and 4 and stops each next reel in turn. UpdateSpinningReelsState
 * then either starts the overlay respin or ends the spin. Bonus rounds are queued by ID and
 * dispatched from InitBonus and UpdateBonus, and each waits on a timer sprite before calling
 * CheckPayoutStatus.
 */
using Hydra.HydraCommon.Events;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD;
using SlotEvents;
using System;
using System.Collections.Generic;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;


namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.FarEastRiches {
	[Il2CppSetOption (Option.DivideByZeroChecks, false)]
	[Il2CppSetOption (Option.NullChecks, false)]
	[Il2CppSetOption (Option.ArrayBoundsChecks, false)]
	public class FarEastRichesSlotGame : OriginalIPSlotGame2015HD {
		private FarEastRichesAssetMap    _assetMap_Game;
		/// <summary>
		/// Three symbol tables of 24 symbols each, one per reel set; index j matches the reel set
		/// ID passed to InitReelSet.
		/// </summary>
		private HydraSymbol[][]      _symbols_Game;
		/// <summary>
		/// Used as a scratch clip rectangle: Draw1DSpriteArray re-centres it on each sprite before
		/// clipping, so its position after drawing is the last sprite drawn.
		/// </summary>
		private PhantomRect			 _rect_Symbol;
		private PhantomRect			 _rect_ReelSet;
		private PhantomRect			 _rect_ReelSetExtended;
		private PhantomPoint		 _point_WorldMid;
		
		private PhantomSprite        _sprite_Intro;
		/// <summary>
		/// The timer sprites draw nothing. A QueueDummyAction on one queues a wait, and its
		/// ActionsComplete is polled to tell when a phase has run its length.
		/// </summary>
		private PhantomSprite        _sprite_IntroTimer;
		private PhantomSprite		 _sprite_SecondChanceBonusTimer;
		private PhantomSprite		 _sprite_FullReelWildReplicateBonusTimer;
		private PhantomSprite		 _sprite_FreeSpinsTransInATimer;
		private PhantomSprite		 _sprite_FreeSpinsTransInBTimer;
		private PhantomSprite		 _sprite_FreeSpinsTransOutATimer;
		private PhantomSprite		 _sprite_FreeSpinsTransOutBTimer;
		/// <summary>
		/// Holds queued play and stop sound actions; its Update in UpdateGameObjects fires them at
		/// their queued times.
		/// </summary>
		private PhantomSprite        _sprite_Sounds;
		
		private PhantomSprite        _sprite_BGReelFrame;
		private PhantomSprite        _sprite_BGBackground;
		private PhantomSprite        _sprite_BGAmbientAnimation;
		private PhantomSprite        _sprite_FGBackground;
		private PhantomSprite        _sprite_FGAmbientAnimation;
		private PhantomSprite        _sprite_Anticipation;
		private PhantomSprite        _sprite_AnticipationTrail;
		private PhantomSprite        _sprite_AnticipationParticle;
		private PhantomSprite        _sprite_FullReelWildTrigger;
		private PhantomSprite        _sprite_FullReelWildTriggerParticle;
		private PhantomSprite		 _sprite_ReelDimmer;
		private PhantomSprite		 _sprite_SecondChance;
		private PhantomSprite		 _sprite_FreeSpinsTransInA;
		private PhantomSprite		 _sprite_FreeSpinsTransInB;
		private PhantomSprite		 _sprite_FreeSpinsTransOutA;
		private PhantomSprite		 _sprite_FreeSpinsTransOutB;
		/// <summary>
		/// One particle instance placed into the intro composition and into each of the four
		/// free-spin transition compositions, so all of them share its state.
		/// </summary>
		private PhantomSprite		 _sprite_StarsParticle;
		private PhantomSprite		 _sprite_TransitionParticle;
		/// <summary>
		/// Shared by both TransOut compositions, so the text set in InitFreeSpinsTransOutABonus
		/// also shows in TransOutB.
		/// </summary>
		private PhantomSprite		 _sprite_TallyText;
		/// <summary>
		/// Arrays of five are indexed by reel ID.
		/// </summary>
		private PhantomSprite[]      _sprites_APay;
		private PhantomSprite[]      _sprites_APayParticle;
		private PhantomSprite[]      _sprites_WildPay;
		private PhantomSprite[]      _sprites_WildPayParticle;
		private PhantomSprite[]      _sprites_FullReelWildPay;
		private PhantomSprite[]      _sprites_FullReelWildPayParticle;
		private PhantomSprite[]      _sprites_FGAPay;
		private PhantomSprite[]      _sprites_FGBPay;
		private PhantomSprite[]      _sprites_FGCPay;
		private PhantomSprite[]		 _sprites_ASymbols;
		private PhantomSprite[]		 _sprites_BSymbols;
		private PhantomSprite[]		 _sprites_CSymbols;
		private PhantomSprite[]		 _sprites_10XParticle;
		/// <summary>
		/// Arrays of three are indexed either by reel ID divided by 2 (reels 0, 2, 4 map to 0, 1,
		/// 2) or by a running count of bonus symbols, as in PlayBonusAnimation.
		/// </summary>
		private PhantomSprite[]      _sprites_BonusPay;
		private PhantomSprite[]      _sprites_BonusPayParticle;
		private PhantomSprite[]      _sprites_BonusWildPay;
		private PhantomSprite[]      _sprites_BonusWildPayParticle;
		private PhantomSprite[]      _sprites_WildOverlay;
		private PhantomSprite[]		 _sprites_LockAnimation;
		private PhantomSprite[]		 _sprites_LockParticle;

		/// <summary>
		/// Slides the base reel set from the rects at coordinate indices 9–13 to those at 2–6; it
		/// is built in InitPostAssetVariables and driven by the intro code.
		/// </summary>
		private ReelsetMover         _mover_ReelSet;

		/// <summary>
		/// Per-reel flags from the math model. InitFullReelWildReplicateBonus fills them and
		/// FinishFullReelWildReplicateBonus reads them; reel 2 is skipped in both.
		/// </summary>
		private bool[]		_bDoesReelHaveAFullReelWild = new bool[5];
		
		private bool _bShouldUpdateIntro;
		/// <summary>
		/// Guards InitSecondChanceBonus so that it runs at most once per spin.
		/// UpdateSpinningReelsState would otherwise start it again when the overlay reels stop.
		/// </summary>
		private bool _bHasInitSecondChanceBonusBeenCalledOnce;
		/// <summary>
		/// True while the overlay's intro banner plays; while it is set, UpdateSpinningReelsState
		/// neither restarts the bonus nor ends the spin.
		/// </summary>
		private bool _bShouldUpdateSecondChanceBonus;
		/// <summary>
		/// Set once the overlay reels start spinning, so that the next time all reels are stopped
		/// the overlay set is hidden and the dimmer cleared.
		/// </summary>
		private bool _bShouldDisableOverlayReelSet;
		private bool _bDoingFullReelWildReplicateBonus;
		/// <summary>
		/// Decided by the math model when the last reel lands with exactly two bonus symbols on the
		/// even reels.
		/// </summary>
		private bool _bShouldDoRespinFeature;

		/// <summary>
		/// Counts even reels (0, 2, 4) that landed a bonus symbol this spin. It is checked against
		/// 2 for anticipation and respin, and against 3 in the replicate bonus.
		/// </summary>
		private int _iBonusSymbolCount;
		/// <summary>
		/// Indexed by reel ID, so only entries 0, 2 and 4 are written. During free spins each entry
		/// gives the row where the sticky wild 22 is put back when that reel lands.
		/// </summary>
		private int[] _iBonusSymbolRowsForReel = new int[5];
		/// <summary>
		/// Cheat-window button indices, kept so that the button labels can be rewritten after each
		/// press.
		/// </summary>
		private int _iCheatIDNumFullReeWild;
		private int _iCheatIDToggleRespinFeature;
		
		/// <summary>
		/// Height of one symbol cell, used to offset tall-symbol pay animations by whole rows.
		/// </summary>
		private float _fSymbolHeight;
		private float _fFullReelWildTriggerAnimationDuration;
		/// <summary>
		/// Reel whose landing ends the anticipation effect; ResetSpinBasedVariables sets it to 4,
		/// and UpdateSecondChanceBonus may lower it.
		/// </summary>
		private int _iReelToAnticipate;


		public FarEastRichesSlotGame() {
		}


    /// <summary>
    /// Loads the game's own asset map from the named bundle after the base bundles. InitMathModel
    /// and almost every other Init step read _assetMap_Game, so this must come first.
    /// </summary>
    public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) {
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			_assetMap_Game = new FarEastRichesAssetMap(pLoadedBundles[ "FarEastRiches.unity3d" ], stageWidth, stageHeight);
		}
		
		/// <summary>
		/// Replaces the base math model with this game's model and feeds it the game's math loader.
		/// InitSymbolLists reads symbol pays from it, so this must run before the symbols are
		/// built.
		/// </summary>
		public override void InitMathModel() {
			base.InitMathModel();
			mathModel = new FarEastRichesMathModel();
			mathModel.SetMathLoader(_assetMap_Game.mathLoader_Game);
			mathModel.InitMathVars();
		}


		#region INIT_SYMBOLS
		/// <summary>
		/// Builds three sets of 24 symbols. Set 1 uses the free-spin tile maps; sets 0 and 2 use
		/// the main ones. Wild, tall full-reel-wild and bonus behaviour is then set by symbol
		/// index.
		/// </summary>
		protected override void InitSymbolLists() {
			base.InitSymbolLists();
			int i, j;
			_fSymbolHeight = _assetMap_Game.Coords.GetRect(7).h;
			// The tall animation for symbol 1 is shifted down 1.5 symbol heights, so it spans the
			// four rows below the top cell rather than centring on it.
			PhantomPoint symbolOffset = new PhantomPoint(0, 1.5f * _fSymbolHeight);

			_symbols_Game = new HydraSymbol[3][];
			for (j = 0; j < 3; j++) {
				bool isFreeSpinsReelset = j == 1;
				PhantomRect symbolRect = _assetMap_Game.Coords.GetRect(7);
				
				_symbols_Game[j] = new HydraSymbol[24];
				for (i = 0; i < _symbols_Game[j].Length; i++) {
					AnimatingTileMap	symbolSans_Spin = isFreeSpinsReelset ? _assetMap_Game.animTileMaps_Free[i] : _assetMap_Game.animTileMaps_Main[i];
					// Symbols 1, 16 and 17 get no tile map because they get After Effects
					// compositions as their animation below.
					symbolSans_Spin = (i == 1 || i == 16 || i == 17) ? null : symbolSans_Spin;
					HydraSymbol hydraSymbol = new HydraSymbol(i, symbolSans_Spin, symbolRect.w, symbolRect.h);
					hydraSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
					// In the free-spin set only, symbols 5–7 pay with the free-spins multiplier
					// taken from the math model.
					if (isFreeSpinsReelset && (i >= 5 && i <= 7)) {
						hydraSymbol.SetPaylineMultiplierBehavior(((FarEastRichesMathModel)mathModel).GetFreeSpinsSymbolMultiplier(), false);
					}
					
					//Do stuff for wild symbols
					if ((i >= 0 && i <=4) || (i >=17 && i<=22)) {
						// Wild behaviour covers 0–4 and 17–22. Symbol 17 is therefore also set up
						// as a bonus symbol further down, and counts as both.
						hydraSymbol.SetWildBehavior(true, true);
						
						//Do stuff for Full Reel Wilds
						if ((i >= 1 && i <=4)) {
							
							//Do stuff for the base Full Reel Wild
							if (i == 1) {
								hydraSymbol.SetAECompAsSymbolAnimationWithOffset(_assetMap_Game.aeComp_Sym_FullReelWild_Land_AECompData, symbolOffset);
								hydraSymbol.SetToAnimateOnce();
								hydraSymbol.SetRenderBehavior(true, true);
							}
							
							hydraSymbol.SetIsAdjustable(false);
							// Registers pieces 1–4 on each of symbols 1–4, so any piece of the
							// tall symbol carries the full run of piece IDs.
							SetTallSymbol(hydraSymbol, 1, 4);
						}
						
						//Do stuff for Full Reel Bonus Wilds
						else if ((i >= 18 && i<=21)) {
							// Symbols 18–21 are both tall wilds and bonus symbols; their pieces
							// are registered as 18–21.
							hydraSymbol.SetIsBonusSymbol(true);
							hydraSymbol.SetIsAdjustable(false);
							SetTallSymbol(hydraSymbol, 18, 21);
						}
					}

					//Do stuff for bonus symbols
					if (i == 16 || i == 17) {
						hydraSymbol.SetAECompAsSymbolAnimation( i == 16 ? _assetMap_Game.aeComp_Sym_Bns_Land_AECompData : _assetMap_Game.aeComp_Sym_Bns_Wild_Land_AECompData );
						hydraSymbol.SetToAnimateOnce();
						hydraSymbol.SetIsBonusSymbol(true);
					}
					
					_symbols_Game[j][i] = hydraSymbol;
				}
			}
		}
		
		/// <summary>
		/// Adds every ID from start to end, inclusive, as a piece of the tall symbol; with 1 and 4
		/// that is pieces 1, 2, 3 and 4.
		/// </summary>
		private void SetTallSymbol(HydraSymbol symbol, int iStartSymbolType, int iEndSymbolType) {
			int i;
			for (i = iStartSymbolType; i <= iEndSymbolType; i++) {
				symbol.AddTallSymbolPiece(i);
			}
		}
		#endregion
		
		#region Payline Lines
		public override void InitPaylineRenderer() {
			base.InitPaylineRenderer();

			// Selects the 50-line payline layout for a five-reel, four-row grid, to match
			// m_iNumberOfPaylines set in InitPreAssetVariables.
			pPaylineConfigData = new PaylineConfigData( assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_50_Lines_GPlus_5x4") );
		}
		#endregion
		
		protected override void InitReelSets() {
			base.InitReelSets();
			for (int i = 0; i < 3; i++) {
				// Reel set IDs 0, 1 and 2 follow the loop index, and each set gets the reel strip
				// probabilities the math model holds for that ID.
				InitReelSet(i, m_iBetPerLine, _symbols_Game[i], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((FarEastRichesMathModel)mathModel).GetReelProbsForSet(i));
			}
		}
		
		/// <summary>
		/// Coordinate rects 2–6 hold the final on-screen rect of reels 0–4; for example, reel 3
		/// gives rect 5.
		/// </summary>
		private PhantomRect GetFinalRectForReel(int iReelID) {
			return _assetMap_Game.Coords.GetRect(2 + iReelID);
		}
		
		public override float GetPaylineCycleInterval() {
			return 1500;
		}


  /// <summary>
  /// Creates one five-reel set wired to this class's landing, bounce and multiplier callbacks, then
  /// adds it to pListReelSets. Because the sets are added in ID order, GetReelSet(n) matches the
  /// ID.
  /// </summary>
  protected override void InitReelSet(int iReelSetID, long lBetPerLine, HydraSymbol[] symbols, int[][] iPaylines, PhantomColor[] colors_Payline, int[][] iReelProbs) {
			base.InitReelSet(iReelSetID, lBetPerLine, symbols, iPaylines, colors_Payline, iReelProbs);
			HydraReelSet reelSet = new HydraReelSet(ShowAsCash);
			HydraSlotReel reel;
			PhantomRect finalRect;
			// Only the base set starts active, visible and broadcasting line info. Set 1 is
			// switched in by CalibrateFreeSpins and set 2 by ToggleOverlayReelSetActiveAndVisible.
			bool shouldActivateReelSet = iReelSetID == 0;
			
			reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			reelSet.AttachOnBounceFinishedDelegate(OnBounceFinished);
			reelSet.SetReelSetID(iReelSetID);
			reelSet.SetBetPerLine(lBetPerLine);
			reelSet.SetNumberOfReels(5);
			reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			reelSet.AttachPaylineShapes(iPaylines);
			// The overlay set gets no payline renderer, colours or bet count. Its results are
			// copied into set 0 in OnBounceFinished, and wins are drawn from there.
			if (iReelSetID != 2) {
				reelSet.AttachPaylineRenderer(GetPaylineRenderer());
				reelSet.AttachPaylineColors(colors_Payline);
				reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			}
			
			for (int i = 0; i < 5; i++) {
				finalRect = GetFinalRectForReel(i);
				// Each reel is built with 4, matching the rows 1 through 4 that the rest of this
				// class scans.
				reel = new HydraSlotReel(i, symbols, iReelProbs[i], 4, finalRect, true);
				reel.SetReelStopSound( assetMap_OIPBase.pSample_ReelStop );
				reelSet.Add(reel);
			}

			// These three flags stay in step per set; SwitchReelSets flips them together when
			// moving between base and free spins.
			reelSet.SetIsActive(shouldActivateReelSet);
			reelSet.SetIsVisible(shouldActivateReelSet);
			reelSet.SetDoBroadcastLineInfo(shouldActivateReelSet);
			reelSet.Init();
			pListReelSets.Add(reelSet);
		}
		
		/// <summary>
		/// Each call builds a new renderer, so reel sets 0 and 1 do not share one.
		/// </summary>
		private HydraPaylineRenderer GetPaylineRenderer() {
			HydraPaylineRendererHD renderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
			renderer.SetPaylineThickness(8);
			return renderer;
		}
		
		/// <summary>
		/// Builds sound groups for celebration levels 1 to 9. Several levels reuse one group
		/// object, and the looping count-up durations are passed through unchanged.
		/// </summary>
		public override void InitCelebrations() {
			base.InitCelebrations();
			
			float[] fLoopingCountupDurations = new float[] { 500, 500, 1000, 1000, 1000, 6193.5f, 9290.3f, 12387.0f, 18580.5f, 24774.0f, 30967.5f, 24774.0f, 37161.0f, 49548.0f, 37161.0f, 49548.0f, 61935.0f };
			
			OriginalIPSlotCelebrationsSample microPay = new OriginalIPSlotCelebrationsSample (new PhantomSample[] {
				_assetMap_Game.sample_FERMicroPay
			}, null, false);
			
			OriginalIPSlotCelebrationsSample nonLooping = new OriginalIPSlotCelebrationsSample (_assetMap_Game.samples_FERSmallPays, null, false);
			
			OriginalIPSlotCelebrationsSample counter = new OriginalIPSlotCelebrationsSample (_assetMap_Game.samples_FERCounterLoops, new PhantomSample[] {
				_assetMap_Game.sample_FERCounterStinger
			}, true);
			
			OriginalIPSlotCelebrationsSample smallJackpot = new OriginalIPSlotCelebrationsSample (new PhantomSample[] {
				_assetMap_Game.sample_FERSmallJackLoop
			}, new PhantomSample[] {
				_assetMap_Game.sample_FERSmallJackStinger
			}, true);
			
			OriginalIPSlotCelebrationsSample largeJackpot = new OriginalIPSlotCelebrationsSample (new PhantomSample[] {
				_assetMap_Game.sample_FERLargeJackLoop
			}, new PhantomSample[] {
				_assetMap_Game.sample_FERLargeJackStinger
			}, true);
			
			OriginalIPSlotCelebrations2015HD celebrationManager = (OriginalIPSlotCelebrations2015HD) pSlotCelebrationManager;

			celebrationManager.InitFreeSpinSamples(
				_assetMap_Game.sample_FERBonusLoop,
				_assetMap_Game.sample_FERBangUp,
				_assetMap_Game.sample_FERBangUpStinger);
			
			// Levels 3–5 share the counter group, 6–7 the small jackpot group and 8–9 the large
			// jackpot group.
			celebrationManager.AddCelebrationSample(1, microPay);
			celebrationManager.AddCelebrationSample(2, nonLooping);
			celebrationManager.AddCelebrationSample(3, counter);
			celebrationManager.AddCelebrationSample(4, counter);
			celebrationManager.AddCelebrationSample(5, counter);
			celebrationManager.AddCelebrationSample(6, smallJackpot);
			celebrationManager.AddCelebrationSample(7, smallJackpot);
			celebrationManager.AddCelebrationSample(8, largeJackpot);
			celebrationManager.AddCelebrationSample(9, largeJackpot);
			
			celebrationManager.AddCelebrationVoiceSamples ( assetMap_OIPBase.pSample_CelebrationVoice[ 1 ] );
			
			celebrationManager.SetWinAmountsAndCountupDurations ( null, fLoopingCountupDurations );
			celebrationManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel ( false );

			celebrationManager.SetWinMeterCelebrationsActive ( false );
		}
		
		protected override HydraPaychart GetNewHydraPaychart() {
			return new HydraOnDemandPaychart( SlotInfo.PaychartFolderName );
		}
		
		public override void InitPaycharts() {
			base.InitPaycharts();
			
			// The paychart glass uses the same rect as _rect_ReelSet (coordinate 14), so it covers
			// the reel area.
			m_pPaychartObject.SetPayglassDrawRect (_assetMap_Game.Coords.GetRect(14));
		}
		
		public override bool CollectablesEnabled() {
			return true;
		}
		
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo) {
			base.SetupCollectablesInfo(collectableInfo);
			collectableInfo.SetReelSetInfo(0, 20, -1);
			collectableInfo.SetReelSetInfo(1, 20, 5);
		}
		
		protected override void Init() {
			base.Init();
			InitGameIntro();
		}


		public override void InitPreAssetVariables() {
			base.InitPreAssetVariables();
			
			// Every line is bet: the bet count is set equal to the 50 paylines.
			m_iNumberOfPaylines = 50;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			m_iFeatureBet = 10;
		}

		#region PHANTOM_SPRITES
		/// <summary>
		/// Builds every sprite used by this game. Many are After Effects compositions that get a
		/// particle or texture sprite in place of one layer. The per-reel and per-bonus copies use
		/// Clone() so each one animates on its own.
		/// </summary>
		public override void InitPhantomSprites() {
			base.InitPhantomSprites();
			int i, j;
			int intRTArrayLayer = 39;
			// The tally text width is the draw width of layer 39 in the free-spins outro
			// composition, the layer that the text sprite later replaces.
			float fWinDisplayValueOutFreeSpinsWidth = _assetMap_Game.aeComp_FG_Outro_Enter_AECompData.GetLayer(intRTArrayLayer).GetDrawWidth();

			_rect_Symbol = _assetMap_Game.Coords.GetRect(7);
			_rect_ReelSet = _assetMap_Game.Coords.GetRect(14);
			_rect_ReelSetExtended = _assetMap_Game.Coords.GetRect(15);

			_point_WorldMid = _assetMap_Game.Coords.GetMidPoint(0);

			_sprite_IntroTimer = new PhantomSprite();
			_sprite_Sounds = new PhantomSprite();
			_sprite_SecondChanceBonusTimer = new PhantomSprite();
			_sprite_FullReelWildReplicateBonusTimer = new PhantomSprite();
			_sprite_FreeSpinsTransInATimer = new PhantomSprite();
			_sprite_FreeSpinsTransInBTimer = new PhantomSprite();
			_sprite_FreeSpinsTransOutATimer = new PhantomSprite();
			_sprite_FreeSpinsTransOutBTimer = new PhantomSprite();
			_sprite_StarsParticle = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game.particle_IM_Stars, new PhantomPoint(), 1.0f, true, true );

			AnimatingAEComposition introAECompDataCloned = _assetMap_Game.aeComp_IM_FarEastRiches_AECompData;
			introAECompDataCloned.ReplaceLayerWithPhantomSprite( 1, _sprite_StarsParticle );
			introAECompDataCloned.SetAttachedLayersToAnimateSimultaneously(true);

			_sprite_Intro = PhantomSpriteFactory.CreateAnimatingAECompSprite( introAECompDataCloned, _point_WorldMid, 1.0f );

			_sprite_BGReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game.aeComp_ReelFrame_AECompData, _assetMap_Game.Coords.GetMidPoint(8), 1.0f );
			_sprite_BGBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game.aeComp_Bkg_AECompData, _point_WorldMid, 0.0f );
			_sprite_BGAmbientAnimation = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game.particle_Bkg_Ambient, _point_WorldMid, 1.0f, true, true );
			_sprite_FGBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game.aeComp_FG_Bkg_AECompData, _point_WorldMid, 1.0f );
			_sprite_FGAmbientAnimation = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game.particle_FG_Bkg_Ambient, _point_WorldMid, 1.0f, true, true );
			// The free-spins ambient particle starts now and runs from here on, but it is only
			// updated and drawn during free spins. The base ambient is started by the intro.
			_sprite_FGAmbientAnimation.StartAnimation();
            
            _sprite_AnticipationParticle = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game.particle_Anti, new PhantomPoint(), 1.0f, true, true );
			_sprite_AnticipationTrail = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game.particle_AntiTrail, new PhantomPoint(), 1.0f, true, true );
			// The anticipation effect combines a burst particle and a trail particle in one
			// composition; DoReelAnticipation moves it onto the reel being held.
			AnimatingAEComposition anticipationAECompClone = _assetMap_Game.aeComp_Anticipation_AECompData;
			anticipationAECompClone.ReplaceLayerWithPhantomSprite( 0, _sprite_AnticipationParticle );
			anticipationAECompClone.ReplaceLayerWithPhantomSprite( 1, _sprite_AnticipationTrail );
			anticipationAECompClone.SetAttachedLayersToAnimateSimultaneously(true);
			_sprite_Anticipation = PhantomSpriteFactory.CreateAnimatingAECompSprite( anticipationAECompClone, new PhantomPoint(), 0 );

			_sprite_ReelDimmer = PhantomSpriteFactory.CreateTextureSprite( _assetMap_Game.texture_BlackOverlay, _assetMap_Game.Coords.GetMidPoint(14), 0 );
			_sprite_ReelDimmer.SetXScale( 29.6f );
			_sprite_ReelDimmer.SetYScale( 17.28f );

			_sprite_SecondChance = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game.aeComp_Respin_AECompData, _point_WorldMid, 0.0f );
			
			_sprite_FullReelWildTriggerParticle = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game.particle_FullReelWild_Trigger, new PhantomPoint(), 1.0f, true, true );
			AnimatingAEComposition fullReelWildAECompClone = _assetMap_Game.aeComp_Sym_FullReelWild_Trigger_AECompData;
			fullReelWildAECompClone.ReplaceLayerWithPhantomSprite( 19, _sprite_FullReelWildTriggerParticle );
			fullReelWildAECompClone.SetAttachedLayersToAnimateSimultaneously(true);
			// The full-reel-wild trigger sits at the centre of reel 2, and
			// InitFullReelWildReplicateBonus copies it out to the other reels from there.
			_sprite_FullReelWildTrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite( fullReelWildAECompClone, GetFinalRectForReel(2).Center(), 0.0f );
			
			_sprite_TransitionParticle = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game.particle_FG_Intro, new PhantomPoint(), 1.0f, true, true );

			// TransInA plays the free-spins intro composition with the shared stars and transition
			// particles in its layers 1 and 33.
			AnimatingAEComposition FRFreeSpinClone = _assetMap_Game.aeComp_FG_Intro_Enter_AECompData.Clone();
			FRFreeSpinClone.ReplaceLayerWithPhantomSprite( 1, _sprite_StarsParticle );
			FRFreeSpinClone.ReplaceLayerWithPhantomSprite( 33, _sprite_TransitionParticle );
			FRFreeSpinClone.SetAttachedLayersToAnimateSimultaneously(true);
			_sprite_FreeSpinsTransInA = PhantomSpriteFactory.CreateAnimatingAECompSprite( FRFreeSpinClone, _point_WorldMid, 0.0f );

			// TransInB is a second clone of the same intro with FlipPlayback applied, and it takes
			// only the stars particle.
			FRFreeSpinClone = _assetMap_Game.aeComp_FG_Intro_Enter_AECompData.Clone();
			FRFreeSpinClone.FlipPlayback();
			FRFreeSpinClone.ReplaceLayerWithPhantomSprite( 1, _sprite_StarsParticle );
			FRFreeSpinClone.SetAttachedLayersToAnimateSimultaneously(true);
			_sprite_FreeSpinsTransInB = PhantomSpriteFactory.CreateAnimatingAECompSprite( FRFreeSpinClone, _point_WorldMid, 0.0f );
			
			_sprite_TallyText = PhantomSpriteFactory.CreateFontSprite( _assetMap_Game.font_Tally, new PhantomPoint(), 1.0f, string.Empty, fWinDisplayValueOutFreeSpinsWidth );
			// TransOutA and TransOutB mirror the intro pair using the outro composition, with the
			// shared tally text in layer 39 of both.
			FRFreeSpinClone = _assetMap_Game.aeComp_FG_Outro_Enter_AECompData.Clone();
			FRFreeSpinClone.ReplaceLayerWithPhantomSprite(1, _sprite_StarsParticle);
			FRFreeSpinClone.ReplaceLayerWithPhantomSprite(38, _sprite_TransitionParticle);
			FRFreeSpinClone.ReplaceLayerWithPhantomSprite(intRTArrayLayer, _sprite_TallyText);
			FRFreeSpinClone.SetAttachedLayersToAnimateSimultaneously(true);
			_sprite_FreeSpinsTransOutA = PhantomSpriteFactory.CreateAnimatingAECompSprite( FRFreeSpinClone, _point_WorldMid, 0.0f );

			FRFreeSpinClone = _assetMap_Game.aeComp_FG_Outro_Enter_AECompData.Clone();
			FRFreeSpinClone.FlipPlayback();
			FRFreeSpinClone.ReplaceLayerWithPhantomSprite( 1, _sprite_StarsParticle );
			FRFreeSpinClone.ReplaceLayerWithPhantomSprite(intRTArrayLayer, _sprite_TallyText);
			FRFreeSpinClone.SetAttachedLayersToAnimateSimultaneously(true);
			_sprite_FreeSpinsTransOutB = PhantomSpriteFactory.CreateAnimatingAECompSprite( FRFreeSpinClone, _point_WorldMid, 0.0f );

			_sprites_APay = new PhantomSprite[5];
			_sprites_APayParticle = new PhantomSprite[5];
			_sprites_WildPay = new PhantomSprite[5];
			_sprites_WildPayParticle = new PhantomSprite[5];
			_sprites_FullReelWildPay = new PhantomSprite[5];
			_sprites_FullReelWildPayParticle = new PhantomSprite[5];
			_sprites_BonusPay = new PhantomSprite[3];
			_sprites_BonusPayParticle = new PhantomSprite[3];
			_sprites_BonusWildPay = new PhantomSprite[3];
			_sprites_BonusWildPayParticle = new PhantomSprite[3];
			_sprites_WildOverlay = new PhantomSprite[3];
			_sprites_LockAnimation = new PhantomSprite[3];
			_sprites_LockParticle = new PhantomSprite[3];
			_sprites_FGAPay = new PhantomSprite[5];
			_sprites_FGBPay = new PhantomSprite[5];
			_sprites_FGCPay = new PhantomSprite[5];
			_sprites_ASymbols = new PhantomSprite[5];
			_sprites_BSymbols = new PhantomSprite[5];
			_sprites_CSymbols = new PhantomSprite[5];
			_sprites_10XParticle = new PhantomSprite[5];
			
			// For each reel, builds base A, wild and full-reel-wild pay animations plus three
			// free-spin 10X pay animations. The 10X pay animations put the A, B or C texture into
			// layer 0.
			for (i = 0; i < 5; i++) {
				_sprites_APayParticle[i] = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game.particle_A_Pay.Clone(), new PhantomPoint(), 1.0f, true, true );
				AnimatingAEComposition aAECompClone = _assetMap_Game.aeComp_Sym_A_Pay_AECompData.Clone();
				aAECompClone.ReplaceLayerWithPhantomSprite( 1, _sprites_APayParticle[i] );
				aAECompClone.SetAttachedLayersToAnimateSimultaneously(true);
				_sprites_APay[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( aAECompClone, new PhantomPoint(), 0.0f );
				
				_sprites_WildPayParticle[i] = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game.particle_Wild_Pay.Clone(), new PhantomPoint(), 1.0f, true, true );
				AnimatingAEComposition wildAECompClone = _assetMap_Game.aeComp_Sym_Wild_Pay_AECompData.Clone();
				wildAECompClone.ReplaceLayerWithPhantomSprite( 1, _sprites_WildPayParticle[i] );
				wildAECompClone.SetAttachedLayersToAnimateSimultaneously(true);
				_sprites_WildPay[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( wildAECompClone, new PhantomPoint(), 0.0f );
				
				_sprites_FullReelWildPayParticle[i] = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game.particle_FullReelWild_Pay.Clone(), new PhantomPoint(), 1.0f, true, true );
				AnimatingAEComposition fullReelWildPayAECompClone = _assetMap_Game.aeComp_Sym_FullReelWild_Pay_AECompData.Clone();
				fullReelWildPayAECompClone.ReplaceLayerWithPhantomSprite( 22, _sprites_FullReelWildPayParticle[i] );
				fullReelWildPayAECompClone.SetAttachedLayersToAnimateSimultaneously(true);
				_sprites_FullReelWildPay[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( fullReelWildPayAECompClone, new PhantomPoint(), 0.0f );

				// One 10X particle per reel is shared by that reel's A, B and C free-spin
				// compositions.
				_sprites_10XParticle[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_TenX.Clone(), new PhantomPoint(), 1.0f, true, true);

				_sprites_ASymbols[i] = PhantomSpriteFactory.CreateTextureSprite( _assetMap_Game.texture_SymA, new PhantomPoint(), 1.0f );
				AnimatingAEComposition FG10XClone = _assetMap_Game.aeComp_FG_TenXPay_AECompData.Clone();
				FG10XClone.ReplaceLayerWithPhantomSprite(0, _sprites_ASymbols[i]);
				FG10XClone.ReplaceLayerWithPhantomSprite( 3, _sprites_10XParticle[i] );
				FG10XClone.SetAttachedLayersToAnimateSimultaneously(true);
				_sprites_FGAPay[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( FG10XClone, new PhantomPoint(), 0.0f );

				_sprites_BSymbols[i] = PhantomSpriteFactory.CreateTextureSprite( _assetMap_Game.texture_SymB, new PhantomPoint(), 1.0f );
				FG10XClone = _assetMap_Game.aeComp_FG_TenXPay_AECompData.Clone();
				FG10XClone.ReplaceLayerWithPhantomSprite(0, _sprites_BSymbols[i]);
				FG10XClone.ReplaceLayerWithPhantomSprite( 3, _sprites_10XParticle[i] );
				FG10XClone.SetAttachedLayersToAnimateSimultaneously(true);
				_sprites_FGBPay[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( FG10XClone, new PhantomPoint(), 0.0f );
				
				_sprites_CSymbols[i] = PhantomSpriteFactory.CreateTextureSprite( _assetMap_Game.texture_SymC, new PhantomPoint(), 1.0f );
				FG10XClone = _assetMap_Game.aeComp_FG_TenXPay_AECompData.Clone();
				FG10XClone.ReplaceLayerWithPhantomSprite(0, _sprites_CSymbols[i]);
				FG10XClone.ReplaceLayerWithPhantomSprite( 3, _sprites_10XParticle[i] );
				FG10XClone.SetAttachedLayersToAnimateSimultaneously(true);
				_sprites_FGCPay[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( FG10XClone, new PhantomPoint(), 0.0f );
			}

			for (j = 0; j < 3; j++) {
				_sprites_BonusPayParticle[j] = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game.particle_Bns_Pay.Clone(), new PhantomPoint(), 1.0f, true, true );
				AnimatingAEComposition bonusAECompClone = _assetMap_Game.aeComp_Sym_Bns_Pay_AECompData.Clone();
				// Layers 16–18 are turned off only in the plain bonus pay copy; the bonus wild pay
				// copy keeps them.
				bonusAECompClone.SetLayerDisabled(16, true);
				bonusAECompClone.SetLayerDisabled(17, true);
				bonusAECompClone.SetLayerDisabled(18, true);
				bonusAECompClone.ReplaceLayerWithPhantomSprite( 10, _sprites_BonusPayParticle[j] );
				bonusAECompClone.SetAttachedLayersToAnimateSimultaneously(true);
				_sprites_BonusPay[j] = PhantomSpriteFactory.CreateAnimatingAECompSprite( bonusAECompClone, new PhantomPoint(), 0.0f );
				
				_sprites_BonusWildPayParticle[j] = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game.particle_Bns_Pay.Clone(), new PhantomPoint(), 1.0f, true, true );
				AnimatingAEComposition bonusWildAECompClone = _assetMap_Game.aeComp_Sym_Bns_Pay_AECompData.Clone();
				bonusWildAECompClone.ReplaceLayerWithPhantomSprite( 10, _sprites_BonusWildPayParticle[j] );
				bonusWildAECompClone.SetAttachedLayersToAnimateSimultaneously(true);
				_sprites_BonusWildPay[j] = PhantomSpriteFactory.CreateAnimatingAECompSprite( bonusWildAECompClone, new PhantomPoint(), 0.0f );
				
				_sprites_WildOverlay[j] = PhantomSpriteFactory.CreateTextureSprite( _assetMap_Game.texture_SymWild, new PhantomPoint(), 0.0f );
				
				_sprites_LockParticle[j] = PhantomSpriteFactory.CreateParticleSprite( _assetMap_Game.particle_Lock.Clone(), new PhantomPoint(), 1.0f, true, true );
				AnimatingAEComposition lockAECompClone = _assetMap_Game.aeComp_Bns_Lock_AECompData.Clone();
				lockAECompClone.ReplaceLayerWithPhantomSprite( 4, _sprites_LockParticle[j] );
				lockAECompClone.SetAttachedLayersToAnimateSimultaneously(true);
				_sprites_LockAnimation[j] = PhantomSpriteFactory.CreateAnimatingAECompSprite( lockAECompClone, new PhantomPoint(), 0.0f );
			}

			// With a step of 1, all five reels' full-reel-wild pay animations start with the bonus
			// layers 23–30 turned off, not only the even reels.
			DisableBonusLayers(1);
		}
		
		/// <summary>
		/// Turns off layers 23–30 of the full-reel-wild pay composition on every iReelIncrement-th
		/// reel, and layers 20–27 of the trigger. With the default step of 2 this covers reels 0, 2
		/// and 4.
		/// </summary>
		private void DisableBonusLayers(int iReelIncrement = 2) {
			for (int i = 23; i <= 30; i++) {
				for (int j = 0; j < 5; j += iReelIncrement) {
					_sprites_FullReelWildPay[j].GetAEComp().SetLayerDisabled(i, true);
				}
			}
			
			for (int i = 20; i <= 27; i++) {
				_sprite_FullReelWildTrigger.GetAEComp().SetLayerDisabled(i, true);
			}
		}
		
		/// <summary>
		/// For reels 0, 2 and 4 of the base set, finds the first row holding a full-reel bonus wild
		/// piece (18–21). It then turns back on the two layers for that piece in the reel's pay
		/// animation and in the shared trigger animation.
		/// </summary>
		private void EnableBonusLayers() {
			HydraReelSet reelset = GetReelSet(0);
			for (int i = 0; i < 5; i+=2) {
				for (int j = 1; j <= 4; j++) {
					int iSymbolIndex = reelset.GetSymbolImageIndex(i, j);
					if (iSymbolIndex >= 18 && iSymbolIndex <= 21) {
						// Each piece has two layers. For example, symbol 19 turns on pay layers 25
						// and 26 here, and trigger layers 22 and 23 below.
						int iLayerIndex1 = (iSymbolIndex - 18) * 2 + 23;
						int iLayerIndex2 = (iSymbolIndex - 18) * 2 + 24;
						_sprites_FullReelWildPay[i].GetAEComp().SetLayerDisabled(iLayerIndex1, false);
						_sprites_FullReelWildPay[i].GetAEComp().SetLayerDisabled(iLayerIndex2, false);
						
						iLayerIndex1 = (iSymbolIndex - 18) * 2 + 20;
						iLayerIndex2 = (iSymbolIndex - 18) * 2 + 21;
						_sprite_FullReelWildTrigger.GetAEComp().SetLayerDisabled(iLayerIndex1, false);
						_sprite_FullReelWildTrigger.GetAEComp().SetLayerDisabled(iLayerIndex2, false);
						// Only the first matching row per reel counts, since a tall symbol shows
						// one piece per row.
						break;
					}
				}
			}
		}
		#endregion
		
		public override void InitPostAssetVariables() {
			base.InitPostAssetVariables();

			// The trigger animation's length is cached here; InitFullReelWildReplicateBonus uses
			// it to time the wild copies and the bonus timer.
			_fFullReelWildTriggerAnimationDuration = _assetMap_Game.aeComp_Sym_FullReelWild_Trigger_AECompData.GetAnimationDuration(-1, -1, -1);

			// Start rects come from coordinates 9–13 and end rects from 2–6, the same end rects
			// GetFinalRectForReel returns.
			List<PhantomRect> reelStartRects = new List<PhantomRect>(), reelEndRects = new List<PhantomRect>();
			int i;
			for (i = 0; i < 5; i++) {
				reelStartRects.Add( _assetMap_Game.Coords.GetRect(9 + i) );
				reelEndRects.Add( _assetMap_Game.Coords.GetRect(2 + i) );
			}
			_mover_ReelSet = new ReelsetMover( GetReelSet(0), reelStartRects, reelEndRects );
		}
		
		/// <summary>
		/// Advances every sprite's queued actions. The intro and the second-chance bonus are
		/// stepped only while their flags are set, and the background and pay sprites follow the
		/// free-spins mode.
		/// </summary>
		public override void UpdateGameObjects() {
			base.UpdateGameObjects();

			if (_bShouldUpdateIntro) {
				UpdateGameIntro();
			}
			// _sprite_Intro is set to null once the intro ends, so it is checked before each use.
			if (_sprite_Intro != null) {
				_sprite_Intro.Update();
			}

			if (_bShouldUpdateSecondChanceBonus) {
				UpdateSecondChanceBonus();
			}

			// Moves the base reel set along its intro slide; it is updated whatever the mode.
			_mover_ReelSet.Update();
			_sprite_BGReelFrame.Update();

			if (!IsDoingFreeSpins) {
				_sprite_BGBackground.Update();
				_sprite_BGAmbientAnimation.Update();
				
				Update1DSpriteArray(_sprites_APay, 0);
			}else {
				Update1DSpriteArray(_sprites_FGAPay, 0);
				Update1DSpriteArray(_sprites_FGBPay, 0);
				Update1DSpriteArray(_sprites_FGCPay, 0);
				
				_sprite_FGBackground.Update();
				_sprite_FGAmbientAnimation.Update();
			}
			Update1DSpriteArray(_sprites_BonusPay, 0);
			Update1DSpriteArray(_sprites_BonusWildPay, 0);
			Update1DSpriteArray(_sprites_WildOverlay, 0);
			Update1DSpriteArray(_sprites_LockAnimation, 0);
			Update1DSpriteArray(_sprites_WildPay, 0);
			Update1DSpriteArray(_sprites_FullReelWildPay, 0);
			_sprite_FullReelWildTrigger.Update();
			_sprite_Anticipation.Update();
			_sprite_IntroTimer.Update();
			_sprite_Sounds.Update();
			_sprite_SecondChanceBonusTimer.Update();
			_sprite_FullReelWildReplicateBonusTimer.Update();
			_sprite_FreeSpinsTransInATimer.Update();
			_sprite_FreeSpinsTransInBTimer.Update();
			_sprite_FreeSpinsTransOutATimer.Update();
			_sprite_FreeSpinsTransOutBTimer.Update();
			_sprite_ReelDimmer.Update();
			_sprite_SecondChance.Update();
			_sprite_FreeSpinsTransInA.Update();
			_sprite_FreeSpinsTransInB.Update();
			_sprite_FreeSpinsTransOutA.Update();
			_sprite_FreeSpinsTransOutB.Update();
		}
		
		/// <summary>
		/// Calls Update on each sprite from iIStart to the end of the array.
		/// </summary>
		private void Update1DSpriteArray(PhantomSprite[] sprites, int iIStart) {
			for (int i = iIStart; i < sprites.Length; i++) {
				sprites[i].Update();
			}
		}
		
		/// <summary>
		/// Draws each sprite from iIStart on. With bShouldClipToSymbol, each one is clipped to a
		/// symbol-sized rect centred on its own position, and the clip is removed right after.
		/// </summary>
		private void Draw1DSpriteArray(PhantomSprite[] sprites, int iIStart, bool bShouldClipToSymbol = false) {
			for (int i = iIStart; i < sprites.Length; i++) {
				if (bShouldClipToSymbol) {
					_rect_Symbol.SetCenter( sprites[i].GetMidPosition() );
					DrawUtils.AddClipRect(_rect_Symbol);
				}
				sprites[i].Draw();
				if (bShouldClipToSymbol) {
					DrawUtils.RemoveLastClipRectAdded();
				}
			}
		}
		
		/// <summary>
		/// Stops each sprite outright: it drops queued fades and starts, hides it, and stops the
		/// animation, so a pay animation cut off mid-play does not reappear later.
		/// </summary>
		private void Kill1DSpriteArrayAEComps(PhantomSprite[] sprites, int iIStart) {
			for (int i = iIStart; i < sprites.Length; i++) {
				sprites[i].ClearActionsQueue();
				sprites[i].SetFadeLevel(0);
				sprites[i].StopAnimation();
			}
		}

		/// <summary>
		/// The intro draws beneath the background; after the intro ends, only the base or
		/// free-spins background is drawn.
		/// </summary>
		public override void RenderReelPlateLayer() {
			base.RenderReelPlateLayer();
			if (_sprite_Intro != null) {
				_sprite_Intro.Draw();
			}

			if (!IsDoingFreeSpins) {
				_sprite_BGBackground.Draw();
			} else{
				_sprite_FGBackground.Draw();
			}
        }
		
		public override void RenderPreSymbolLayer() {
			base.RenderPreSymbolLayer();
			if (!IsDoingFreeSpins) {
				_sprite_BGAmbientAnimation.Draw();
			} else {
				_sprite_FGAmbientAnimation.Draw();
			}
			
			_sprite_BGReelFrame.Draw();
		}
		
		/// <summary>
		/// Draws the reel sets in list order, putting the dimmer just before set 2, so it darkens
		/// sets 0 and 1 while the overlay respin draws above it.
		/// </summary>
		public override void RenderSymbolsLayer() {
			for (int i = 0; i < pListReelSets.Size(); i++) {
				if (i == 2) {
					_sprite_ReelDimmer.Draw();
				}
				pListReelSets[i].Render();
			}
		}
		
		/// <summary>
		/// Draws pay and feature animations over the symbols. Base A pays are clipped to their own
		/// cell, bonus and lock animations to the reel set rect, and the full-reel-wild animations
		/// to the wider extended rect.
		/// </summary>
		public override void RenderSymbolOverlayLayer() {
			base.RenderSymbolOverlayLayer();
			_sprite_Anticipation.Draw();
			
			if (!IsDoingFreeSpins) {
				Draw1DSpriteArray(_sprites_APay, 0, true);
			} else {
				Draw1DSpriteArray(_sprites_FGAPay, 0, false);
				Draw1DSpriteArray(_sprites_FGBPay, 0, false);
				Draw1DSpriteArray(_sprites_FGCPay, 0, false);
			}

			Draw1DSpriteArray(_sprites_WildPay, 0, false);
			// The clip rects are pushed and popped in pairs; each AddClipRect here has a matching
			// RemoveLastClipRectAdded.
			DrawUtils.AddClipRect(_rect_ReelSet);
			Draw1DSpriteArray(_sprites_BonusPay, 0, false);
			Draw1DSpriteArray(_sprites_BonusWildPay, 0, false);
			Draw1DSpriteArray(_sprites_WildOverlay, 0, false);
			Draw1DSpriteArray(_sprites_LockAnimation, 0, false);
			DrawUtils.RemoveLastClipRectAdded();
			
			// Full-reel-wild effects extend past the reel area, so they use the larger rect from
			// coordinate 15.
			DrawUtils.AddClipRect( _rect_ReelSetExtended );
			_sprite_FullReelWildTrigger.Draw();
			Draw1DSpriteArray(_sprites_FullReelWildPay, 0, false);
			DrawUtils.RemoveLastClipRectAdded();
		}

		public override void RenderGameOverlay() {
			base.RenderGameOverlay();

			_sprite_SecondChance.Draw();
			_sprite_FreeSpinsTransInA.Draw();
			_sprite_FreeSpinsTransInB.Draw();
			_sprite_FreeSpinsTransOutA.Draw();
			_sprite_FreeSpinsTransOutB.Draw();
		}
		
		#region CHEATS
		/// <summary>
		/// Adds developer buttons that force symbols onto the reels, cycle the math model's cheat
		/// values, toggle the overlay set, and cut free spins short.
		/// </summary>
		protected override void InitCheatWindow() {
			base.InitCheatWindow();

			GenerateFreeSpinsCheat();
			pCheatWindow.AddPickemCheatWindow();
			
			// Each button forces one symbol ID across all reels through CheatSymbol; the bonus
			// button uses 16, which CheatSymbol swaps for 17 while the overlay is active.
			pCheatWindow.AddPickemCheatButton("A Symbols", (e) => { CheatSymbol(5); }, 0, false);
			pCheatWindow.AddPickemCheatButton("B Symbols", (e) => { CheatSymbol(6); }, 0, false);
			pCheatWindow.AddPickemCheatButton("C Symbols", (e) => { CheatSymbol(7); }, 0, false);
			pCheatWindow.AddPickemCheatButton("Wild Symbols", (e) => { CheatSymbol(0); }, 0, false);
			pCheatWindow.AddPickemCheatButton("Full Reel Wild Symbol", (e) => { CheatSymbol(2); }, 0, false);
			pCheatWindow.AddPickemCheatButton("Bonus/Bonus Wild Symbol", (e) => { CheatSymbol(16); }, 0, false);
			pCheatWindow.AddCustomCheat("Toggle Overlay Reelset", (e) => {
				ToggleOverlayReelSetActiveAndVisible( !GetReelSet(2).GetIsActive() );
			});
			// The label reads the current cheat value: -1 shows as Random, other values as the
			// number.
			pCheatWindow.AddCustomCheat("Num of FRW : " + (((FarEastRichesMathModel)mathModel).CHEAT_iNumFullReelWilds == -1 ? "Random" : ((FarEastRichesMathModel)mathModel).CHEAT_iNumFullReelWilds.ToString()), CheatNumberOfFullReelWilds);
			_iCheatIDNumFullReeWild = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("Respin Feature? : " + GetCheatTextForRespinFeature(), CheatToggleRespinFeature);
			_iCheatIDToggleRespinFeature = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.AddCustomCheat("Set Free Spins To 1", CheatKillFreeSpins);
		}

		/// <summary>
		/// Maps the respin cheat value to its label: -1 is Random, 1 is Yes, and any other value is
		/// No.
		/// </summary>
		private string GetCheatTextForRespinFeature() {
			string strReturn;
			
			if (((FarEastRichesMathModel)mathModel).CHEAT_iRespinFeature == -1) {
				strReturn = "Random";
			}else if (((FarEastRichesMathModel)mathModel).CHEAT_iRespinFeature == 1) {
				strReturn = "Yes";
			}else {
				strReturn = "No";
			}
			
			return strReturn;
		}
		
		/// <summary>
		/// For each of the three reel sets, picks a stop on every reel that lands symbol 16 and
		/// hands the table to the free-spins cheat. ResetSpinBasedVariables rebuilds it every spin.
		/// </summary>
		private void GenerateFreeSpinsCheat() {
			int i = 0;
			int[][][] iArray = new int[3][][];
			for (int j = 0; j < 3; j++) {
				iArray[j] = new int[5][];
				for (i = 0; i < 5; i++) {
					iArray[j][i] = new int[1];
					iArray[j][i][0] = GetReelSet(j).GetReel(i).GetRandomReelStopForDesiredLandingSymbol(16);
				}
			}
			pCheatWindow.ActivateFreeSpinCheat(iArray);
		}
		
		/// <summary>
		/// Moves every reel of the target set to a random stop that lands iSymbolID and marks the
		/// set to use those stops. The target is the overlay when it is active, otherwise the base
		/// or free-spins set.
		/// </summary>
		private void CheatSymbol(int iSymbolID) {
			int i;
			int[][] intArray = new int[5][];
			HydraReelSet overlayReelset = GetReelSet(2);
			//Calculate the reelsetID based on if we are doing the second chance bonus
			int iAppropriateReelSetID = overlayReelset.GetIsActive() ? 2 : GetAppropriateReelSetID();
			HydraReelSet reelSet = overlayReelset.GetIsActive() ? overlayReelset : GetReelSet(iAppropriateReelSetID);
			//Calculate the name of the desired symbol to search for based on conditions
			int iDesiredSymbolToSearchFor = (overlayReelset.GetIsActive() && iSymbolID == 16) ? 17 : iSymbolID;
			for (i = 0; i < reelSet.GetNumberOfReels(); i++) {
				intArray[i] = new int[1];
				intArray[i][0] = reelSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(iDesiredSymbolToSearchFor);
				// The reel's position is also set directly, as well as being passed to
				// CheatAllReels below.
				reelSet.GetReel( i ).SetReelPosition(intArray[i][0]);
			}
			reelSet.CheatAllReels(intArray);
			reelSet.SetReelsToCheat();
		}
		
		/// <summary>
		/// Setting the count to 1 leaves the current spin as the last one; outside free spins the
		/// button does nothing.
		/// </summary>
		private void CheatKillFreeSpins (ButtonEvent e) {	
			if (IsDoingFreeSpins) {
				SetNumberOfFreeSpins(1);
			}
		}

		/// <summary>
		/// Cycles the forced number of full reel wilds: Random (-1) → 1 → 2 → 3 → 4 → Random. The
		/// step from -1 lands on 0, which is pushed to 1, and the step past 4 lands on 5, which
		/// wraps to -1.
		/// </summary>
		private void CheatNumberOfFullReelWilds(ButtonEvent e) {
			((FarEastRichesMathModel)mathModel).CHEAT_iNumFullReelWilds++;
			if (((FarEastRichesMathModel)mathModel).CHEAT_iNumFullReelWilds == 0) {
				((FarEastRichesMathModel)mathModel).CHEAT_iNumFullReelWilds = 1;
			}else if (((FarEastRichesMathModel)mathModel).CHEAT_iNumFullReelWilds == 5) {
				((FarEastRichesMathModel)mathModel).CHEAT_iNumFullReelWilds = -1;
			}
			pCheatWindow.SetCheatText(_iCheatIDNumFullReeWild, "Num of FRW : " + (((FarEastRichesMathModel)mathModel).CHEAT_iNumFullReelWilds == -1 ? "Random" : ((FarEastRichesMathModel)mathModel).CHEAT_iNumFullReelWilds.ToString()));
		}
		
		/// <summary>
		/// Cycles the forced respin outcome: Random (-1) → No (0) → Yes (1) → Random, wrapping at
		/// 2.
		/// </summary>
		private void CheatToggleRespinFeature(ButtonEvent e) {
			((FarEastRichesMathModel)mathModel).CHEAT_iRespinFeature++;
			if (((FarEastRichesMathModel)mathModel).CHEAT_iRespinFeature == 2) {
				((FarEastRichesMathModel)mathModel).CHEAT_iRespinFeature = -1;
			}
			pCheatWindow.SetCheatText(_iCheatIDToggleRespinFeature, "Respin Feature? : " + GetCheatTextForRespinFeature());
		}

		#endregion
		
		/// <summary>
		/// Reel set 1 during free spins, otherwise set 0; the overlay set 2 is never returned.
		/// </summary>
		private int GetAppropriateReelSetID() {
			if (IsDoingFreeSpins) { return 1; }
			return 0;
		}
		
		/// <summary>
		/// Stops all pay, bonus and lock animations at once; it runs before each winning line is
		/// shown and on every spin reset.
		/// </summary>
		private void KillPayAnimations() {
			Kill1DSpriteArrayAEComps(_sprites_APay, 0);
			Kill1DSpriteArrayAEComps(_sprites_FGAPay, 0);
			Kill1DSpriteArrayAEComps(_sprites_FGBPay, 0);
			Kill1DSpriteArrayAEComps(_sprites_FGCPay, 0);
			Kill1DSpriteArrayAEComps(_sprites_WildPay, 0);
			Kill1DSpriteArrayAEComps(_sprites_BonusPay, 0);
			Kill1DSpriteArrayAEComps(_sprites_BonusWildPay, 0);
			Kill1DSpriteArrayAEComps(_sprites_FullReelWildPay, 0);
			Kill1DSpriteArrayAEComps(_sprites_LockAnimation, 0);
		}

		/// <summary>
		/// Clears per-spin state before a new spin; the base class runs first.
		/// </summary>
		protected override void ResetSpinBasedVariables() {
			base.ResetSpinBasedVariables();
			_bHasInitSecondChanceBonusBeenCalledOnce = false;
			_bShouldDoRespinFeature = false;
			_bShouldUpdateSecondChanceBonus = false;
			_bShouldDisableOverlayReelSet = false;
			((FarEastRichesMathModel)mathModel).ResetBonusSymbolsOnReels();
			KillPayAnimations();
			GenerateFreeSpinsCheat();
			
			// During free spins, the sticky wilds shown last spin are turned back into the symbols
			// on the strip, and the wild overlays are shown again while the reels spin.
			if (IsDoingFreeSpins) {
				ResetStickyWildSymbols();
				TurnWildOverlaysOn();
			}
			
			m_bDoingAnticipation = false;
			_iBonusSymbolCount = 0;
			// By default the anticipation ends when reel 4 lands; UpdateSecondChanceBonus can
			// change this for the overlay respin.
			_iReelToAnticipate = 4;
			ToggleOverlayReelSetActiveAndVisible(false);
			// With a step of 2 only reels 0, 2 and 4 are reset, the reels EnableBonusLayers turns
			// layers on for.
			DisableBonusLayers(2);
		}
		
		/// <summary>
		/// In the free-spins set, each cell showing the sticky wild 22 is restored to the symbol
		/// the math model holds for that strip position.
		/// </summary>
		private void ResetStickyWildSymbols() {
			int i, j, k;
			HydraReelSet reelSet_FreeSpins = GetReelSet(1);
			for (i = 0; i < 5; i++) {
				for (j = 1; j <= 5; j++) {
					if ( reelSet_FreeSpins.GetSymbolImageIndex(i, j) == 22 ) {
						// k is the strip stop for row j, wrapping past the end of the strip. For
						// example, with iMaxReelStop 100, iNextReelStop 98 and j 3: 101 is greater
						// than 99, so k = 101 − 100 = 1.
						k = reelSet_FreeSpins.GetReel(i).iMaxReelStop - 1 < reelSet_FreeSpins.GetReel(i).iNextReelStop + j ? reelSet_FreeSpins.GetReel(i).iNextReelStop + j - reelSet_FreeSpins.GetReel(i).iMaxReelStop : reelSet_FreeSpins.GetReel(i).iNextReelStop + j;
						reelSet_FreeSpins.SetSymbolType( i, j, ((FarEastRichesMathModel)mathModel).GetOriginalSymbolIDAtReelStop(i, k) );
					}
				}
			}
		}
		/// <summary>
		/// Plays the lock sound and shows all three wild overlays and lock animations; they are
		/// hidden again one by one as reels 0, 2 and 4 land.
		/// </summary>
		private void TurnWildOverlaysOn() {
			_sprite_Sounds.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), _assetMap_Game.sample_FERWildLock);
			for (int i = 0; i < 3; i++) {
				_sprites_WildOverlay[i].SetFadeLevel(1);
				_sprites_LockAnimation[i].SetFadeLevel(1);
				_sprites_LockAnimation[i].StartAnimation();
			}
		}
		
		/// <summary>
		/// After a spin, the tall wild at reel 2, row 1 stops drawing its custom render. In the
		/// base game, bonus layers are turned on for any full-reel bonus wild pieces on the even
		/// reels.
		/// </summary>
		protected override void PostSpinCleanup() {
			base.PostSpinCleanup();

			HydraReelSet reelSet = GetReelSet ( GetAppropriateReelSetID() );
			if (reelSet.GetSymbolImageIndex(2, 1) == 1) {
				reelSet.GetHydraSymbolImage(2, 1).SetRenderBehavior(false, false);
			}

			if(!IsDoingFreeSpins)
			{
				EnableBonusLayers();
			}
		}
		
		/// <summary>
		/// Pay animations are tied to the lines being shown, so they are stopped when the lines are
		/// cleared.
		/// </summary>
		public override void ClearWinningLines() {
			base.ClearWinningLines();
			KillPayAnimations();
		}
		
		/// <summary>
		/// Runs once per landed reel. It counts bonus symbols on even reels, restores sticky wilds
		/// during free spins, plays landing effects, and stops the next reel, either at once or
		/// after an anticipation delay.
		/// </summary>
		public override void HandleReelLandedEvent(int iReelSetID, int iReelID) {
			base.HandleReelLandedEvent(iReelSetID, iReelID);
			float fTime = PhantomUtil.PhantomGetTimeMS();
			int i;
			
			HydraReelSet reelSet = GetReelSet(iReelSetID);

			// A reel set has five reels, so reel 4 is the last.
			bool hasReachedFinalReel = iReelID + 1 >= 5;
			// Bonus symbols only count on reels 0, 2 and 4, and at most one per reel because of
			// the break below.
			if (iReelID % 2 == 0) {
				if (!IsDoingFreeSpins) {
					for (i = 1; i <= 4; i++) {
						if ( reelSet.GetSymbolImageIndex(iReelID, i) == 16 || reelSet.GetSymbolImageIndex(iReelID, i) == 17) {
							// The landing effect only plays while the run is unbroken. Reel 0 (0 ≤
							// count) always plays, reel 2 needs one earlier bonus, and reel 4
							// needs two. _iBonusSymbolCount still goes up either way.
							if (iReelID / 2 <= _iBonusSymbolCount) {
								reelSet.GetHydraSymbolImage(iReelID, i).StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
								if (!bInstaSpinsEnabled) {
									_sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.samples_FERBonusTrigs[_iBonusSymbolCount]);
								}
								if(iReelID == 4)
								{
									// A bonus on the last reel pushes the end of the spin back one
									// second so its landing animation can play.
									DelayEndOfSpin = fTime + 1000f;
								}
							}
							((FarEastRichesMathModel)mathModel).SetDoesReelHaveBonusSymbol(iReelID, true);
							_iBonusSymbolCount++;
							break;
						}
					}
				} else {
					// During free spins the locked cell for this even reel gets symbol 22 again,
					// and the overlay covering it is hidden.
					int iSymbolRow = _iBonusSymbolRowsForReel[iReelID];
					_sprites_LockAnimation[iReelID / 2].SetFadeLevel(0);
					_sprites_WildOverlay[iReelID / 2].SetFadeLevel(0);
					reelSet.SetSymbolType(iReelID, iSymbolRow, 22);
				}
			}
			
			// A tall wild starting at row 1 of reel 2 plays its landing animation and sound.
			if ( iReelID == 2 && reelSet.GetSymbolImageIndex(iReelID, 1) == 1 ) {
				reelSet.GetHydraSymbolImage(iReelID, 1).StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
				_sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_FERFullReelWildLand);
			}
			// With two bonuses counted, the reel after this one is held for anticipation when it
			// is _iReelToAnticipate. For example, with the default of 4, this happens as reel 3
			// lands.
			if (!IsDoingFreeSpins && _iBonusSymbolCount == 2 && (iReelID + 1) == _iReelToAnticipate) {
				DoReelAnticipation(iReelSetID, iReelID + 1, fTime);
			}

			// The anticipation sprite and sound end when the held reel itself lands.
			if ( !IsDoingFreeSpins && iReelID == _iReelToAnticipate ) {
				m_bDoingAnticipation = false;
				_sprite_Anticipation.SetFadeLevel(0);
				_sprite_Anticipation.StopAnimation();
				_sprite_Sounds.QueueStopSound(fTime, _assetMap_Game.sample_FERAnticipation);
			}
			
			// The next reel is stopped straight away unless anticipation is running. In that case
			// DoReelAnticipation has already stopped it after a delay.
			if ( !hasReachedFinalReel && !m_bDoingAnticipation ) {
				reelSet.StopReel(iReelID + 1, 0);
			}

			// A second-chance respin is possible only in the base game, after the last reel, and
			// with exactly two bonuses; the math model decides whether it happens.
			if (!IsDoingFreeSpins && hasReachedFinalReel && _iBonusSymbolCount == 2) {
				_bShouldDoRespinFeature = ((FarEastRichesMathModel)mathModel).ShouldRespinFeatureHappen();
			}
		}
		
		/// <summary>
		/// When a reel of the overlay set (2) finishes bouncing, its symbols are merged into the
		/// same reel of the base set (0). The base set then shows the combined result that pays and
		/// bonus checks read.
		/// </summary>
		public override void OnBounceFinished(int iReelSetID, int iReelID) {
			base.OnBounceFinished(iReelSetID, iReelID);
			if (iReelSetID == 2) {
				HydraReelSet convertingReelSet = GetReelSet(iReelSetID);
				HydraReelSet overlayReelSet = GetReelSet(0);
				int i, originalSymbol, convertingSymbol,symbolToSet;
				for (i = 1; i <= 4; i++) {
					originalSymbol = convertingReelSet.GetSymbolImageIndex(iReelID, i);
					// Symbol 23 fills every overlay cell before the respin (see
					// InitSecondChanceBonus); a cell still holding it leaves the base cell
					// unchanged.
					if (originalSymbol == 23) { continue; }
					convertingSymbol = overlayReelSet.GetSymbolImageIndex(iReelID, i);
					// Merge rules: a wild over bonus 16 gives bonus wild 17, bonus wild 17 over a
					// tall piece 1–4 gives piece + 17, and a wild over a tall piece keeps the
					// piece. Anything else takes the overlay symbol. For example, 17 over piece 2
					// gives 19.
					if (originalSymbol == 0 && convertingSymbol == 16) {
						symbolToSet = 17;
					}else if (originalSymbol == 17 && (convertingSymbol >= 1 && convertingSymbol <= 4)) {
						symbolToSet = convertingSymbol + 17;
					}else if (originalSymbol == 0 && (convertingSymbol >= 1 && convertingSymbol <= 4)) {
						symbolToSet = convertingSymbol;
					}else {
						symbolToSet = originalSymbol;
					}

					if (symbolToSet != originalSymbol) {
						convertingReelSet.SetSymbolType(iReelID, i, symbolToSet);
					}

					// The base cell is always written, while the overlay cell is only rewritten
					// when the merge changed it.
					overlayReelSet.SetSymbolType(iReelID, i, symbolToSet);
				}
			}
		}
		
		/// <summary>
		/// Holds reel iReelID for 1.5 s with the anticipation effect on top; during a skill stop
		/// nothing happens and the caller stops the reel as usual.
		/// </summary>
		private void DoReelAnticipation(int iReelSetID, int iReelID, float fTime) {
			if(m_bDoingSkillStop)
			{
				return;
			}
			m_bDoingAnticipation = true;
			_sprite_Anticipation.SetMidPosition(_assetMap_Game.Coords.GetMidPoint(2 + iReelID));
			_sprite_Anticipation.QueueFade(fTime, 0, 1, 0);
			_sprite_Anticipation.QueueStartAnimation(fTime);
			// The delay here is what keeps the reel spinning; HandleReelLandedEvent skips its own
			// immediate stop while m_bDoingAnticipation is set.
			GetReelSet(iReelSetID).StopReel(iReelID, 1500);
			_sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_FERAnticipation);
		}
		
		/// <summary>
		/// For the line being shown, positions and starts one pay animation per winning symbol,
		/// chosen by symbol index and mode. Non-payline wins play the bonus animation instead.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e) {
			base.HandleShowWinningLine(e);
			int i;
			int[] intArray;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			SlotEventShowWinningLine showWinningLineEvent = (SlotEventShowWinningLine) e;
			HydraSymbol hydraSymbol;
			int iHydraSymbolIndex;
			WinningLineInfo line = showWinningLineEvent.winningLines.At(showWinningLineEvent.currentShowingIndex);
			HydraReelSet reelSet = GetReelSet(line.iReelSet);
			PhantomSprite finalPaySprite = null;
			PhantomSprite lockAnimation = null;
			// Any pay animation from the previous line is stopped first, so only the current
			// line's animations show.
			KillPayAnimations();
			
			// Payline shapes give the row for each reel, and winning symbols are counted from reel
			// 0.
			if ( line.winningLineType == WinningLineTypes.NORMAL_PAYLINE ) {
				intArray = reelSet.GetPaylineShape( line.paylineIndex );
				
				for (i = 0; i < line.winningSymbolCount; i++) {
					hydraSymbol = reelSet.GetHydraSymbolImage(i, intArray[i]);
					iHydraSymbolIndex = hydraSymbol.GetIndex();
					PhantomPoint pPayoffSpriteMidPos = hydraSymbol.GetMidPosition();
					switch (iHydraSymbolIndex) {
						//'A' symbol
						case 5:
							if (!IsDoingFreeSpins) {
								finalPaySprite = _sprites_APay[hydraSymbol.SymbolPosition.reel];
							}else {
								finalPaySprite = _sprites_FGAPay[hydraSymbol.SymbolPosition.reel];
							}						
						break;
						//'B' symbol
						case 6:
							if (!IsDoingFreeSpins) {
								// In the base game, B and C symbols have no pay sprite and show
								// only their own symbol animation.
								finalPaySprite = null;
							}else {
								finalPaySprite = _sprites_FGBPay[hydraSymbol.SymbolPosition.reel];
							}						
						break;
						//'C' symbol
						case 7:
							if (!IsDoingFreeSpins) {
								finalPaySprite = null;
							}else {
								finalPaySprite = _sprites_FGCPay[hydraSymbol.SymbolPosition.reel];
							}						
						break;
						//Wild symbol and sticky wild symbol
						case 0:
						case 22:
							// A sticky wild also flashes the lock sprite for its even reel.
							if (iHydraSymbolIndex == 22) {
								lockAnimation = _sprites_LockAnimation[hydraSymbol.SymbolPosition.reel / 2];
							}
							finalPaySprite = _sprites_WildPay[hydraSymbol.SymbolPosition.reel];
							break;
						//Bonus wild symbol
						case 17:
							hydraSymbol.StopAnimation();
							// Bonus wild pay sprites are per even reel, so the reel is divided by
							// 2 to index the three-element array.
							finalPaySprite = _sprites_BonusWildPay[hydraSymbol.SymbolPosition.reel / 2];
						break;
						//Full Reel Wild symbol and Full Reel Bonus Wilds symbols, and Full Reel Wild Bonus symbols
						case 1:
						case 2:
						case 3:
						case 4:
						case 18:
						case 19:
						case 20:
						case 21:
							if ( iHydraSymbolIndex == 1 ) {
								hydraSymbol.StopAnimation();
							}
							// Full-reel bonus pieces 18–21 are mapped to 1–4 so that both ranges
							// share one offset formula.
							if(iHydraSymbolIndex > 4)
							{
								iHydraSymbolIndex -= 17;
							}
							// Moves the sprite from the hit piece to the centre of the four-row
							// column. For example, piece 1 moves down 1.5 rows and piece 4 moves
							// up 1.5 rows.
							pPayoffSpriteMidPos.y += (1.5f - (iHydraSymbolIndex - 1)) * _fSymbolHeight;
							finalPaySprite = _sprites_FullReelWildPay[hydraSymbol.SymbolPosition.reel];
						break;
					}
					if (finalPaySprite != null) {
						finalPaySprite.SetMidPosition(pPayoffSpriteMidPos);
						finalPaySprite.QueueFade(fTime, 0, 1, 0);
						finalPaySprite.QueueStartAnimation(fTime);
						// Reset so that a later symbol with no pay sprite does not replay this
						// one.
						finalPaySprite = null;
					}
					
					if (lockAnimation != null) {
						lockAnimation.QueueFade(fTime, 0, 1, 0);
						lockAnimation = null;
					}
				}
			}else { PlayBonusAnimation(); }
		}
		
		public override void HandleOpenPaycharts() {
			base.HandleOpenPaycharts();
			assetMap_OIPBase.pSample_ButtonPressed.Play();
		}
		
		public override void HandleClosePaycharts(SlotEvent e) {
			base.HandleClosePaycharts(e);
			assetMap_OIPBase.pSample_ButtonPressed.Play();
		}
		
		public override void HandleNextPaychart(SlotEvent e) {
			base.HandleNextPaychart(e);
			assetMap_OIPBase.pSample_ButtonPressed.Play();
			
		}
		
		public override void HandlePreviousPaychart(SlotEvent e) {
			base.HandlePreviousPaychart(e);
			assetMap_OIPBase.pSample_ButtonPressed.Play();
		}


		#region HANDLE_BACKGROUND_MUSIC
		public override PhantomSample GetIntroMusic() {
			return _assetMap_Game.sample_FERGameIntro;
		}
		public override PhantomSample GetStoryboardMusicSample() {
			return _assetMap_Game.sample_FERStoryboard;
		}
		public override PhantomSample GetAmbientStoryboardMusicSample() {
			return _assetMap_Game.sample_FERStoryboardAmb;
		}
		#endregion
		
		/// <summary>
		/// Both out-of-free-spins durations are zero. The exit visuals come from the TransOutA and
		/// TransOutB bonuses queued in this class.
		/// </summary>
		protected override float GetTransitionOutOfFreeSpinModeDuration() {
			return 0;
		}
		protected override float GetTransitionOutOfFreeSpinsFadeDuration() {
			return 0;
		}
		
		#region GAME_INTRO
		/// <summary>
		/// Disables input, plays the intro, then fades in the background, slides in the reels and
		/// starts the ambient particles. For example, with a 2000 ms intro: fade 2000–2300 ms,
		/// slide 2800–3400 ms, ambient from 3400 ms.
		/// </summary>
		private void InitGameIntro() {
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float fTime2 = _sprite_Intro.GetAEComp().GetAnimationDuration(-1, -1, -1);
			float fTime3 = _assetMap_Game.sample_FERGameIntro.GetSampleLength();
			SlotEventDispatcher.Broadcast(new SlotEventDisableInput());
			_sprite_Intro.QueueStartAnimation(fTime);
			_sprite_BGBackground.QueueFade( fTime + fTime2, 0, 1, 300 );
			_mover_ReelSet.ResetReelsetToStart();
			MoveReelSetIntoPosition(fTime + fTime2 + 300 + 500);
			_sprite_BGAmbientAnimation.QueueStartAnimation( fTime + fTime2 + 300 + 600 + 500);
			// The intro ends by timer after the intro music sample's length, or earlier on a click
			// (see UpdateGameIntro).
			_sprite_IntroTimer.QueueDummyAction(fTime, fTime3);
			_bShouldUpdateIntro = true;
		}
		
		/// <summary>
		/// Ends the intro when the timer completes, the mouse is released, or insta-spins are on. A
		/// skip snaps the reels, frame and background to their final state first.
		/// </summary>
		private void UpdateGameIntro() {
			bool bFinishedIntro = PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled;
			float fSoundFadeInAmbientDuration = fInitialAmbientFadeInTime;
			if ( _sprite_IntroTimer.ActionsComplete() || bFinishedIntro ) {
				if ( bFinishedIntro ) {
					fSoundFadeInAmbientDuration = 150;
					SetReelSetAtFinalPosition();
					_sprite_BGBackground.ClearActionsQueue();
					_sprite_BGBackground.SetFadeLevel(1);
					_sprite_BGAmbientAnimation.ClearActionsQueue();
					_sprite_BGAmbientAnimation.StartAnimation();
				}
				StartAmbientAndStoryboardMusic ( fSoundFadeInAmbientDuration );
				pSprite_SoundFadeInAmbientController.ClearActionsQueue();
				SlotEventDispatcher.Broadcast( new SlotEventEnableInput() );
				GetIntroMusic().SetFadeOut(150);
				_sprite_Intro.SetFadeLevel(0);
				// The intro sprite and its asset composition are dropped after use, so later code
				// treats _sprite_Intro being null as the intro having ended.
				_sprite_Intro.nullPointers();

				_sprite_Intro = null;
				_assetMap_Game.aeComp_IM_FarEastRiches_AECompData = null;
				_bShouldUpdateIntro = false;
			}
		}
		
		/// <summary>
		/// The reel set and the reel frame both move over 600 ms starting at fTime, so they arrive
		/// together.
		/// </summary>
		private void MoveReelSetIntoPosition(float fTime) {
			_mover_ReelSet.Start(fTime, 600);
			_sprite_BGReelFrame.QueueMove( fTime, _assetMap_Game.Coords.GetMidPoint(8), _point_WorldMid, 600 );
		}
		
		/// <summary>
		/// Restarting the mover with zero duration puts the reels at their end rects at once.
		/// </summary>
		private void SetReelSetAtFinalPosition() {
			float fTime = PhantomUtil.PhantomGetTimeMS();
			_mover_ReelSet.Reset();
			_mover_ReelSet.Start(fTime, 0);
			_sprite_BGReelFrame.ClearActionsQueue();
			_sprite_BGReelFrame.SetMidPosition(_point_WorldMid);
		}
		#endregion
		
		/// <summary>
		/// Once no reels are spinning, either starts the second-chance respin or ends the spin.
		/// While the respin banner plays, neither happens.
		/// </summary>
		public override void UpdateSpinningReelsState() {
			if ( !AreAnyReelsSpinning() ) {
				// The first stop with a respin decided starts the bonus. After the overlay reels
				// stop, the once-flag sends control to the end-of-spin branch.
				if (!_bHasInitSecondChanceBonusBeenCalledOnce && _bShouldDoRespinFeature) {
					InitSecondChanceBonus();
				}else if (!_bShouldUpdateSecondChanceBonus) {
					if (_bShouldDisableOverlayReelSet) {
						_bShouldDisableOverlayReelSet = false;
						ToggleOverlayReelSetActiveAndVisible(false);
						_sprite_ReelDimmer.SetFadeLevel(0);
					}
					PostSpinCleanup();
					SlotEventDispatcher.Broadcast( new SlotEventSpinEnded() );
					if (!bInstaSpinsEnabled) {
						StopStoryboardMusic( 2000 );
					}
					m_eGameState = GameStates.SHOWING_PAYOUTS;
					ClearWinningLines();
					CheckPayoutStatus();
				}
			}
		}
		
		/// <summary>
		/// Toggles activity and visibility together; line broadcasting is left as it was set in
		/// InitReelSet.
		/// </summary>
		private void ToggleOverlayReelSetActiveAndVisible(bool bValue) {
			HydraReelSet localReelSet = GetReelSet(2);
			localReelSet.SetIsActive( bValue );
			localReelSet.SetIsVisible( bValue );
		}
		
		/// <summary>
		/// Starts the second-chance respin. It gives the overlay set its probabilities, fills every
		/// overlay cell with 23, shows the set, and plays a 1.5 s banner while the base reels dim.
		/// </summary>
		private void InitSecondChanceBonus() {

			HydraReelSet overlayReelset = GetReelSet(2);

			_bHasInitSecondChanceBonusBeenCalledOnce = true;
			_bShouldUpdateSecondChanceBonus = true;
			
			int i, j;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			((FarEastRichesMathModel)mathModel).SetReelProbsForOverlayReelSet();
			
			// Cleanup runs here for the base spin because the normal end-of-spin branch is skipped
			// this time.
			PostSpinCleanup();
			m_bDoingAnticipation = false;
			for (i = 0; i < 5; i++) {
				// Rows 0 through 5 are filled, one more on each side than the rows 1–4 scanned
				// elsewhere.
				for (j = 0; j <= 5; j++) {
					overlayReelset.SetSymbolType(i, j, 23);
				}
			}
			
			ToggleOverlayReelSetActiveAndVisible(true);
			_sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_FERRespinFeature);
			// The dimmer fades to 70 % over the same 1.5 s that the timer below waits.
			_sprite_ReelDimmer.QueueFade(fTime, 0, 0.7f, 1500);
			_sprite_SecondChance.QueueFade(fTime, 0, 1, 0);
			_sprite_SecondChance.QueueStartAnimation(fTime);
			_sprite_SecondChance.QueueFade(fTime + 1500, 1, 0, 0);
			_sprite_SecondChanceBonusTimer.QueueDummyAction(fTime, 1500);
		}
		
		/// <summary>
		/// After the banner timer, picks which reel ends anticipation, then spins the overlay.
		/// During insta-spins it sends the landing and bounce events for every active reel itself.
		/// </summary>
		private void UpdateSecondChanceBonus() {
			if ( _sprite_SecondChanceBonusTimer.ActionsComplete() ) {
				int i;
				HydraReelSet baseReelset = GetReelSet(0);
				HydraReelSet overlayReelset = GetReelSet(2);
				float fSymbolSpinDelay = 1500;
				// Picks the first even base reel without symbol 16; if every even reel has one,
				// the value set by ResetSpinBasedVariables stays.
				for (i = 0; i < 5; i += 2) {
					if (baseReelset.GetNumberOfSymbolsOnReel(i, 16) == 0) {
						_iReelToAnticipate = i;
						break;
					}
				}

				// If reel 0 lacks the bonus, anticipation covers it from the start, and the
				// overlay spin waits a further 1.5 s.
				if (_iReelToAnticipate == 0) {
					DoReelAnticipation(0, 0, PhantomUtil.PhantomGetTimeMS() + fSymbolSpinDelay);
					fSymbolSpinDelay += 1500;
				}

				overlayReelset.SpinAllReels(fSymbolSpinDelay, mathModel);
				//If instaspins are enabled the reels will stop immediatly and they will not broadcast themselves, so we want to handhold this event ourselves
				if (bInstaSpinsEnabled) {
					// Reel landing, set landing and bounce run in the same order as in a normal
					// stop, so OnBounceFinished still merges the overlay into the base set.
					for(int iReelSets = 0;iReelSets < pListReelSets.Size();iReelSets++)
					{
						if (pListReelSets[iReelSets].GetIsActive()) {		
							for(int iCurrentReel = 0; iCurrentReel < pListReelSets[iReelSets].GetNumberOfReels(); ++iCurrentReel)
							{
								pListReelSets[iReelSets].GetReel(iCurrentReel).InstaSpinHandleReelLandedEvent(iCurrentReel);
								pListReelSets[iReelSets].HandleReelLandedEvent(iCurrentReel);
								pListReelSets[iReelSets].OnBounceFinished(iCurrentReel);

							}
						}
					}
				}				
				// The flag swap makes the next all-stopped check in UpdateSpinningReelsState end
				// the spin and hide the overlay.
				_bShouldUpdateSecondChanceBonus = false;
				_bShouldDisableOverlayReelSet = true;
			}
		}
		
		/// <summary>
		/// Queues bonuses that run before payouts: the replicate bonus when a tall wild starts at
		/// reel 2, row 1. In the base game with three or more bonus symbols, it also queues the
		/// free-spins intro A, the free spins, and outro B.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
			base.AddPrePayBonusRoundsToQueue(theQueue);
			// Symbols 1 and 18 are the top pieces of the plain and bonus tall wilds.
			if ( GetReelSet( GetAppropriateReelSetID() ).GetSymbolImageIndex(2, 1) == 1 || GetReelSet( GetAppropriateReelSetID() ).GetSymbolImageIndex(2, 1) == 18 ) {
				AddFullReelWildReplicateBonusToQueue(theQueue);
			}
			if (!IsDoingFreeSpins && GetNumberOfBonusSymbolsOnReelset() >= 3) {
				AddFreeSpinsTransInABonusToQueue(theQueue);
				AddFreeSpinsBonusToQueue(theQueue);
				AddFreeSpinsTransOutBBonusToQueue(theQueue);
			}
		}
		
		/// <summary>
		/// Counts even reels with a bonus-type symbol (16 to 21) in rows 1–4. Each reel counts
		/// once, so the result is at most 3.
		/// </summary>
		private int GetNumberOfBonusSymbolsOnReelset() {
			int i, j;
			int iNumberOfBonusSymbols = 0;
			HydraReelSet reelSet = GetReelSet( GetAppropriateReelSetID() );
			
			for (i = 0; i < 5; i += 2) {
				for (j = 1; j <= 4; j++) {
					HydraSymbol hS = reelSet.GetHydraSymbolImage(i, j);
					if (hS.GetIndex() == 16 || (hS.GetIndex() >= 17 && hS.GetIndex() <= 21)) {
						iNumberOfBonusSymbols++;
						break;
					}
				}
			}
			
			return iNumberOfBonusSymbols;
		}
		
		/// <summary>
		/// After the last free spin's payouts, outro A is queued.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
			base.AddPostPayBonusRoundsToQueue(theQueue);
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0) {
				AddFreeSpinsTransOutABonusToQueue(theQueue);
			}
		}
		
		/// <summary>
		/// A click or insta-spin during the replicate bonus clears its timer's queue, which
		/// UpdateFullReelWildReplicateBonus polls.
		/// </summary>
		public override void HandleBonusInput() {
			base.HandleBonusInput();
			if ( PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled ) {
				if(_bDoingFullReelWildReplicateBonus)
					_sprite_FullReelWildReplicateBonusTimer.ClearActionsQueue();
			}
		}
		
		/// <summary>
		/// Moves to the free-spins set, ends the base set's payline cycle, and randomises the
		/// free-spin reels.
		/// </summary>
		public override void CalibrateFreeSpins() {
			base.CalibrateFreeSpins();
			HydraReelSet baseGameReelset = GetReelSet(0);
			HydraReelSet freeSpinReelset = GetReelSet(1);
			SwitchReelSets(baseGameReelset, freeSpinReelset);
			baseGameReelset.EndPaylineCycle(false);
			freeSpinReelset.RandomizeReels();
		}
		
		public override void CalibrateNormalSpins() {
			base.CalibrateNormalSpins();
			HydraReelSet baseGameReelset = GetReelSet(0);
			HydraReelSet freeSpinReelset = GetReelSet(1);
			SwitchReelSets(freeSpinReelset, baseGameReelset);
			freeSpinReelset.EndPaylineCycle(true);
		}
		
		/// <summary>
		/// The new set is switched on before the old one is switched off.
		/// </summary>
		private void SwitchReelSets (HydraReelSet reelSet_Old, HydraReelSet reelSet_New) {
			reelSet_New.SetIsActive( true );
			reelSet_New.SetIsVisible( true );
			reelSet_New.SetDoBroadcastLineInfo( true );
			reelSet_Old.SetIsActive( false );
			reelSet_Old.SetIsVisible( false );
			reelSet_Old.SetDoBroadcastLineInfo( false );
		}
		
		#region BONUS_RULES
		/// <summary>
		/// Bonus ID 0, the full-reel-wild replicate, as dispatched in InitBonus and UpdateBonus.
		/// </summary>
		private void AddFullReelWildReplicateBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation bonus = new BonusInformation();
			bonus.eTaskType = BonusRoundTasks.BONUS;
			bonus.iUniqueID = 0;
			bonus.fTimeToShowTriggered = 0;
			bonus.fTimeToTransitionOutOf = 0;
			AddBonusToQueue(bonus, theQueue);
		}
		
		/// <summary>
		/// Bonus ID 1 is a bonus-type line, so it gets the base set's bonus symbols as its winning
		/// symbols.
		/// </summary>
		private void AddFreeSpinsTransInABonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation bonus = new BonusInformation();
			bonus.eTaskType = BonusRoundTasks.BONUS;
			bonus.iUniqueID = 1;
			bonus.fTimeToTransitionOutOf = 0;
			bonus.line.winningLineType = WinningLineTypes.BONUS;
			SetWinningLinesForBonus(bonus);
			AddBonusToQueue(bonus, theQueue);
		}
		
		private void AddFreeSpinsTransInBBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation bonus = new BonusInformation();
			bonus.eTaskType = BonusRoundTasks.BONUS;
			bonus.iUniqueID = 2;
			bonus.fTimeToShowTriggered = 0;
			bonus.fTimeToTransitionOutOf = 0;
			AddBonusToQueue(bonus, theQueue);
		}
		
		/// <summary>
		/// Bonus ID 5, the free spins, is not in the InitBonus and UpdateBonus switches and is left
		/// to the base class.
		/// </summary>
		private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation bonus = new BonusInformation();
			bonus.bNeedsToShowPaylineInfo = true;
            bonus.bNeedToShowTriggeredText = true;
			bonus.eTaskType = BonusRoundTasks.FREE_SPINS;
			bonus.iUniqueID = 5;
			bonus.fTimeToShowTriggered = 0;
			bonus.fTimeToTransitionOutOf = 0;
			bonus.m_bUsePayoutTaskQueue = true;
			// The initial count is asked for with 3 bonus symbols.
			bonus.iFreeSpinCount = ((FarEastRichesMathModel)mathModel).GetNumberOfInitialFreeSpins(3);
			bonus.line.winningLineType = WinningLineTypes.BONUS;
			//We need another tap after the transInA screen to start the FS
			AddFreeSpinsTransInBBonusToQueue(bonus.m_TaskQueue);
			// TransInB (ID 2) goes into this bonus's own task queue, not the outer queue.
			SetWinningLinesForBonus(bonus);
			AddBonusToQueue(bonus, theQueue);
		}
		
		/// <summary>
		/// Bonus ID 3, outro A, is queued after the last free spin from
		/// AddPostPayBonusRoundsToQueue.
		/// </summary>
		private void AddFreeSpinsTransOutABonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation bonus = new BonusInformation();
			bonus.eTaskType = BonusRoundTasks.BONUS;
			bonus.iUniqueID = 3;
			bonus.fTimeToShowTriggered = 0;
			bonus.fTimeToTransitionOutOf = 0;
			AddBonusToQueue(bonus, theQueue);
		}
		
		/// <summary>
		/// Bonus ID 4, outro B, is queued at the trigger along with the intro and the free spins.
		/// </summary>
		private void AddFreeSpinsTransOutBBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation bonus = new BonusInformation();
			bonus.eTaskType = BonusRoundTasks.BONUS;
			bonus.iUniqueID = 4;
			bonus.fTimeToShowTriggered = 0;
			bonus.fTimeToTransitionOutOf = 0;
			AddBonusToQueue(bonus, theQueue);
		}
		
		/// <summary>
		/// Fills the bonus line with the first bonus-type symbol (16 to 21) on each even reel of
		/// the base set. When the bonus asks for it, the line is also added to the base set's
		/// winning lines.
		/// </summary>
		private void SetWinningLinesForBonus(BonusInformation bonusInformation) {
			int i = 0;
			int j = 0;
			PhantomArrayList<HydraSymbol> hSSymbolsOfInterest = new PhantomArrayList<HydraSymbol>();
			HydraSymbol hS;
			HydraReelSet baseReelSet = GetReelSet(0);
			for (i = 0; i < baseReelSet.GetNumberOfReels(); i+= 2) {
				for (j = 1; j <= 4; j++) {
					hS = baseReelSet.GetHydraSymbolImage(i, j);
					if (hS.GetIndex() == 16 || (hS.GetIndex() >= 17 && hS.GetIndex() <= 21)) {
						bonusInformation.line.AddSymbolOfInterest(i, j);
						bonusInformation.line.SetWinningHydraSymbol(hS);
						hSSymbolsOfInterest.Add(hS);
						break;
					}
				}
			}
			bonusInformation.line.winningSymbolCount = hSSymbolsOfInterest.Size();
			bonusInformation.line.SetSymbolsInPayline(hSSymbolsOfInterest);
			bonusInformation.line.iReelSet = baseReelSet.GetReelSetID();
			// Only the free-spins bonus sets bNeedsToShowPaylineInfo, so only its line reaches the
			// reel set.
			if (bonusInformation.bNeedsToShowPaylineInfo) {
				baseReelSet.AddWinningLine( bonusInformation.line );
			}
		}
		
		/// <summary>
		/// Stops the symbol animations on the bonus line now being triggered.
		/// </summary>
		public override void TriggerBonus() {
			base.TriggerBonus();
			m_CurrentBonusStack.Last().line.StopSymbolAnimations();
		}
		
		/// <summary>
		/// Bonus 1 replaces the base trigger display with this game's bonus animation and stops the
		/// ambient music.
		/// </summary>
		public override void InitBonusTriggered() {
			switch(GetCurrentBonusID())
			{
				case 1:
					StopAmbientAndStoryboardMusic(150);
					PlayBonusAnimation();
					break;
				default:
					base.InitBonusTriggered();
					break;
			}
		}
		
		public override PhantomSample GetTriggeredFeatureSample(int triggeringSymbol) {
			switch (GetCurrentBonusID()) {
				case 1:
					return _assetMap_Game.sample_FERBonus;
				default:
					return base.GetTriggeredFeatureSample(triggeringSymbol);
			}
		}
		
		/// <summary>
		/// For each even reel, plays the pay sprite for the first bonus-type symbol it finds.
		/// Sprites for 16 and 17 are picked by a running count; sprites for 18–21 are picked by
		/// reel, with the column offset.
		/// </summary>
		private void PlayBonusAnimation() {
				int i = 0;
				int j = 0;
				int iBns_WildCount = 0;
				float fTime = PhantomUtil.PhantomGetTimeMS();
				HydraReelSet theReelSet = GetReelSet( GetAppropriateReelSetID() );
				HydraSymbol hS;
				PhantomPoint midPosition;
				PhantomSprite sprite = null;
				int iHydraSymbolIndex;
				for (i = 0; i < 5; i += 2) {
					for (j = 1; j <= 4; j++) {
						hS = theReelSet.GetHydraSymbolImage(i, j);
						midPosition = hS.GetMidPosition();
						iHydraSymbolIndex = hS.GetIndex();
						if (iHydraSymbolIndex == 16) {
							sprite = _sprites_BonusPay[iBns_WildCount];
							iBns_WildCount++;
						}else if (iHydraSymbolIndex == 17) {
							sprite = _sprites_BonusWildPay[iBns_WildCount];
							iBns_WildCount++;
						}else if (iHydraSymbolIndex >= 18 && iHydraSymbolIndex <= 21) {
							// The same offset as in HandleShowWinningLine, taken from 18: piece 18
							// moves down 1.5 rows.
							midPosition.y += (1.5f - (iHydraSymbolIndex - 18)) * _fSymbolHeight;
							sprite = _sprites_FullReelWildPay[hS.SymbolPosition.reel];
							iBns_WildCount++;
						}
						if (sprite != null) {
							hS.StopAnimation();
							sprite.SetMidPosition(midPosition);
							sprite.QueueFade(fTime, 0, 1, 0);
							sprite.QueueStartAnimation(fTime);						
							sprite = null;
							break;
						}
					}
				}
		}

		/// <summary>
		/// Starts the bonus matching the current ID; IDs outside 0–4 do nothing here.
		/// </summary>
		public override void InitBonus() {
			switch ( GetCurrentBonusID() ) {
				case 0: InitFullReelWildReplicateBonus(); break;
				case 1: InitFreeSpinsTransInABonus(); break;
				case 2: InitFreeSpinsTransInBBonus(); break;
				case 3: InitFreeSpinsTransOutABonus(); break;
				case 4: InitFreeSpinsTransOutBBonus(); break;
			}
		}
		
		public override void UpdateBonus() {
			switch ( GetCurrentBonusID() ) {
				case 0: UpdateFullReelWildReplicateBonus(); break;
				case 1: UpdateFreeSpinsTransInABonus(); break;
				case 2: UpdateFreeSpinsTransInBBonus(); break;
				case 3: UpdateFreeSpinsTransOutABonus(); break;
				case 4: UpdateFreeSpinsTransOutBBonus(); break;
			}
		}
		
		/// <summary>
		/// Plays the trigger on reel 2, then slides a full-reel-wild copy from reel 2 to each other
		/// reel the math model flags, one every 500 ms. The timer waits for all of it to finish.
		/// </summary>
		private void InitFullReelWildReplicateBonus() {
			int i;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float fTime2 = fTime;
			float fDurationAfterIntro = 0;
			_bDoesReelHaveAFullReelWild = ((FarEastRichesMathModel)mathModel).GetReelsForFullReelWilds();
			PhantomPoint pReelStartPos = GetFinalRectForReel(2).Center();
			
			_bDoingFullReelWildReplicateBonus = true;
			_sprite_FullReelWildTrigger.QueueFade(fTime, 0, 1, 0);
			_sprite_FullReelWildTrigger.QueueStartAnimation(fTime);
			_sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_FERFullReelWildTriggered);
			// The copies start only once the trigger animation has ended.
			fTime += _fFullReelWildTriggerAnimationDuration;
			_sprite_FullReelWildTrigger.QueueFade(fTime, 1, 0, 0);
			
			for (i = 0; i < 5; i++) {
				if ( _bDoesReelHaveAFullReelWild[i] && i != 2 ) {
					PhantomPoint pReelEndPos = GetFinalRectForReel(i).Center();
					_sprites_FullReelWildPay[i].SetMidPosition(pReelStartPos);
					_sprites_FullReelWildPay[i].QueueFade(fTime, 0, 1, 0);
					_sprites_FullReelWildPay[i].QueueMove(fTime, pReelStartPos, pReelEndPos, 500);
					_sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_FERFullReelWildMove);
					fTime += 500;
					fDurationAfterIntro += 500;
				}
			}			
			// Timer length is the trigger length plus 500 ms per copy. For example, reels 0 and 4
			// flagged give trigger + 1000 ms.
			_sprite_FullReelWildReplicateBonusTimer.QueueDummyAction( fTime2, _fFullReelWildTriggerAnimationDuration + fDurationAfterIntro );
		}
		
		/// <summary>
		/// Stops the trigger and the sounds, hides the copies, and writes tall wild pieces 1–4 into
		/// rows 1–4 of each flagged reel other than 2. Bonus cells become bonus pieces 18–21 when
		/// three bonuses landed.
		/// </summary>
		private void FinishFullReelWildReplicateBonus() {
			HydraReelSet reelSet = GetReelSet( GetAppropriateReelSetID() );
			int i, j, iSymbol, iFinalSymbol;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			_sprite_FullReelWildTrigger.ClearActionsQueue();
			_sprite_FullReelWildTrigger.StopAnimation();
			_sprite_FullReelWildTrigger.SetFadeLevel(0);
			// The sound queue is cleared, so any move sound still waiting is dropped along with
			// the queued stops.
			_sprite_Sounds.ClearActionsQueue();
			_sprite_Sounds.QueueStopSound(fTime, _assetMap_Game.sample_FERFullReelWildTriggered);
			_sprite_Sounds.QueueStopSound(fTime, _assetMap_Game.sample_FERFullReelWildMove);
			for (i = 0; i < 5; i++) {
				if (_bDoesReelHaveAFullReelWild[i] && i != 2) {
					_sprites_FullReelWildPay[i].ClearActionsQueue();
					_sprites_FullReelWildPay[i].SetFadeLevel(0);
					for (j = 1; j <= 4; j++) {
						iSymbol = reelSet.GetSymbolImageIndex(i, j);
						if (iSymbol == 16 || iSymbol == 17) {
							// Only the cell that held the bonus changes. For example, 16 at row 3
							// with three bonuses gives piece 20, while the other rows get 1, 2 and
							// 4.
							if (_iBonusSymbolCount == 3) {
								iFinalSymbol = j + 17;
							}else {
								iFinalSymbol = j;
							}
						}else {
							iFinalSymbol = j;
						}
						reelSet.SetSymbolType(i, j, iFinalSymbol);
						// The top piece stops its custom render, as PostSpinCleanup does for reel
						// 2.
						if (iFinalSymbol == 1) {
							reelSet.GetHydraSymbolImage(i, j).SetRenderBehavior(false, false);
						}
					}
				}
			}
			EnableBonusLayers();
		}
		
		/// <summary>
		/// Waits for the replicate timer, then writes the wilds and lets the bonus queue move on.
		/// </summary>
		private void UpdateFullReelWildReplicateBonus() {
			if ( _sprite_FullReelWildReplicateBonusTimer.ActionsComplete() ) {
				FinishFullReelWildReplicateBonus();
				_bDoingFullReelWildReplicateBonus = false;
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Shows intro A in place of intro B, starts the intro music and scroll sound, and allows
		/// dismissal after 3 s.
		/// </summary>
		private void InitFreeSpinsTransInABonus() {
			float fTime = PhantomUtil.PhantomGetTimeMS();
			_sprite_FreeSpinsTransInA.SetFadeLevel(1);
			_sprite_FreeSpinsTransInB.SetFadeLevel(0);
			_sprite_FreeSpinsTransInA.StartAnimation();
			_sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_FERBonusIntro, true);
			_sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_FERScrollOpen);
			_sprite_FreeSpinsTransInATimer.QueueDummyAction(fTime, 3000);
		}
		
		/// <summary>
		/// After the 3 s timer, a click or insta-spin stops the intro music and moves on to the
		/// next task.
		/// </summary>
		private void UpdateFreeSpinsTransInABonus() {
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if ( _sprite_FreeSpinsTransInATimer.ActionsComplete() ) {
				if ( PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled ) {
					_sprite_Sounds.QueueStopSound(fTime, _assetMap_Game.sample_FERBonusIntro);
					_sprite_Sounds.QueuePlaySound(fTime, assetMap_OIPBase.pSample_ClickToStart);
					CheckPayoutStatus();
				}
			}
		}

		/// <summary>
		/// Records each even reel's bonus cell and places the wild overlays and locks there, then
		/// plays intro B with the free-spins music.
		/// </summary>
		private void InitFreeSpinsTransInBBonus() {
			float fTime = PhantomUtil.PhantomGetTimeMS();
			SetBonusSymbolPositionsAndOverlays();
			_sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_FERScrollClose);
			pSlotCelebrationManager.StartFreeSpinMusic();
			_sprite_FreeSpinsTransInA.SetFadeLevel(0);
			_sprite_FreeSpinsTransInB.SetFadeLevel(1);
			_sprite_FreeSpinsTransInB.StartAnimation();
			_sprite_FreeSpinsTransInBTimer.QueueDummyAction(fTime, _sprite_FreeSpinsTransInB.GetAEComp().GetAnimationDuration(-1, -1, -1));
		}
		
		/// <summary>
		/// Stores the row of the first bonus-type symbol (16 to 21) on each even reel and moves
		/// that reel's overlay and lock onto it. HandleReelLandedEvent writes the sticky wild back
		/// to this row during free spins.
		/// </summary>
		private void SetBonusSymbolPositionsAndOverlays() {
			int i, j;
			HydraReelSet reelSet = GetReelSet(0);
			for (i = 0; i < 5; i+=2) {
				for (j = 1; j <= 4; j++) {
					if (reelSet.GetSymbolImageIndex(i, j) == 16 || (reelSet.GetSymbolImageIndex(i, j) >= 17 && reelSet.GetSymbolImageIndex(i, j) <= 21)) {
						_iBonusSymbolRowsForReel[i] = j;
						_sprites_WildOverlay[i / 2].SetMidPosition(reelSet.GetSymbolMidPosition(i, j));
						_sprites_WildOverlay[i / 2].SetFadeLevel(1);
						_sprites_LockAnimation[i / 2].SetMidPosition(reelSet.GetSymbolMidPosition(i, j));
						_sprites_LockAnimation[i / 2].SetFadeLevel(1);
						break;
					}
				}
			}
		}
		
		private void UpdateFreeSpinsTransInBBonus() {
			if ( _sprite_FreeSpinsTransInBTimer.ActionsComplete() ) {
				_sprite_FreeSpinsTransInB.SetFadeLevel(0);
				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Ends the free-spin paylines, stops pay animations and free-spin music, shows outro A,
		/// and fills the tally with the free-spin winnings.
		/// </summary>
		private void InitFreeSpinsTransOutABonus() {
			float fTime = PhantomUtil.PhantomGetTimeMS();
			HydraReelSet reelSet = GetReelSet(1);
			reelSet.EndPaylineCycle(true);
			_sprite_FreeSpinsTransOutA.SetFadeLevel(1);
			_sprite_FreeSpinsTransOutB.SetFadeLevel(0);
			_sprite_FreeSpinsTransOutA.StartAnimation();
			KillPayAnimations();
			pSlotCelebrationManager.StopFreeSpinMusic( 150 );
			_sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_FERBonusOutro);
			_sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_FERScrollOpen);
			// The tally uses the same cash display setting as the reel sets, with the bet-per-line
			// check passed to the formatter.
			_sprite_TallyText.SetText ( HydraUtil.GetFormattedNumberStringFromPennies ( m_i64FreeSpinWinAmount, true, ( m_iBetPerLine >= 100 ), false, 1, ShowAsCash ) );
			_sprite_FreeSpinsTransOutATimer.QueueDummyAction(fTime, 3000);
		}
		
		/// <summary>
		/// As with intro A, the outro waits 3 s and then for a click or insta-spin.
		/// </summary>
		private void UpdateFreeSpinsTransOutABonus() {
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if ( _sprite_FreeSpinsTransOutATimer.ActionsComplete() ) {
				if ( PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled ) {
					_sprite_Sounds.QueuePlaySound(fTime, assetMap_OIPBase.pSample_ClickToStart);
					_sprite_Sounds.QueueStopSound(fTime, _assetMap_Game.sample_FERBonusOutro);
					CheckPayoutStatus();
				}
			}
		}
		
		/// <summary>
		/// Plays outro B and turns the bonus layers back on for the base set now showing again.
		/// </summary>
		private void InitFreeSpinsTransOutBBonus() {
			float fTime = PhantomUtil.PhantomGetTimeMS();
			_sprite_FreeSpinsTransOutA.SetFadeLevel(0);
			_sprite_FreeSpinsTransOutB.SetFadeLevel(1);
			_sprite_FreeSpinsTransOutB.StartAnimation();
			_sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_FERScrollClose);
			EnableBonusLayers();
			_sprite_FreeSpinsTransOutBTimer.QueueDummyAction(fTime, _sprite_FreeSpinsTransOutB.GetAEComp().GetAnimationDuration(-1, -1, -1));
		}
		
		/// <summary>
		/// Hides outro B, fades the ambient music back in, and lets the bonus queue continue.
		/// </summary>
		private void UpdateFreeSpinsTransOutBBonus() {
			if ( _sprite_FreeSpinsTransOutBTimer.ActionsComplete() ) {
				_sprite_FreeSpinsTransOutB.SetFadeLevel(0);
				StartAmbientAndStoryboardMusic ( fInitialAmbientFadeInTime );
				CheckPayoutStatus();
			}
		}
		#endregion
	}
}
