/*
 * Builds and runs a three-reel, nine-line mechanical slot game on the Hydra base classes, taking
 * every asset from ThreeAlarmFireAssetMap. Setup depends on order: coordinates and the math model
 * must be ready before symbols are built, and symbols and the payline configuration before the
 * reel set, which gets dimmer overlays, a payline renderer and mechanical reel strips. During a
 * spin, each landed reel asks the next one to stop, and a 3x wild on a landed reel triggers a
 * numbered coin-drop sound. After the spin, a PaylinePayModifier rechecks the paylines, and
 * ResetSpinBasedVariables clears this per-spin state.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ThreeAlarmFire {
	using System.Collections.Generic;
using UnityEngine;

	public class ThreeAlarmFireSlotGame : HydraReelSlotGame {
		/// <summary>
		/// Set in InitAssetBundles; the later Init overrides read assets from it.
		/// </summary>
		private ThreeAlarmFireAssetMap _AssetMap_TAF = null;
		private CoordLoader _cl_TAF = null;
        private ThreeAlarmFireMathModel _TAFMath = null;
        
        private HydraSymbol[] _pSymbols_Main = null;
        private PhantomSprite[] _pSprites_SymbolOverlay = null;
        private PhantomSprite[] _pSprites_HelpPages = null;
		private PhantomSprite _pSprite_ReelFrame = null;

		/// <summary>
		/// Picks which reel-spin sample plays each spin.
		/// </summary>
		private HydraRandomWithoutRepeat _rwor_CurrentReelSpinIndex = null;
		private PhantomSample _pSample_CurrentReelSpin = null;
        private HydraPaylineRendererMechanical _paylineRenderer = null;

		/// <summary>
		/// Built in InitPostAssetVariables; holds the special jackpot line pays and rechecks the
		/// paylines after each spin.
		/// </summary>
		private PaylinePayModifier _PayModifier = null;

        /// <summary>
        /// Per-spin wild tracking: one flag per reel so a reel's wild sounds once, and a running
        /// count that picks the next coin-drop sample.
        /// </summary>
        private int _iSymbolCount;
		private bool[] _bHasAlreadyBeenChecked = new bool[3];
        
		public ThreeAlarmFireSlotGame() : base() {
			//Empty
		}

        public override void Awake() {
            base.Awake();
            UsePhantomSpriteMeshRenderablePixelHack = true;
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // The bundle key must be present, or the dictionary indexer throws
            // KeyNotFoundException.
            _AssetMap_TAF = new ThreeAlarmFireAssetMap(pLoadedBundles["3AlarmFire.unity3d"], stageWidth, stageHeight);
        }

        public override void InitPreAssetVariables() {
			base.InitPreAssetVariables();

            m_iNumberOfPaylines = ThreeAlarmFireSlotEnums.NUM_PAYLINES;
            // Every one of the nine lines is bet, at 1 per line.
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iBetPerLine = 1L;
        }

        // Variables that rely on the AssetMap being init go here.  I know that's a lot of variables, sorry :( MUST call SUPER
        public override void InitPostAssetVariables() {
            // The special jackpot line pays are read from the math model before the base call, so
            // InitMathModel must already have run; the map is keyed by reel set ID.
            Dictionary<int, int[]> idToSpecialJPLineMap = new Dictionary<int, int[]>();
            idToSpecialJPLineMap.Add(ThreeAlarmFireSlotEnums.REEL_SET_MAIN, (mathModel as ThreeAlarmFireMathModel).GetSpecialJackpotLinePay());

            base.InitPostAssetVariables();
			
			_rwor_CurrentReelSpinIndex = new HydraRandomWithoutRepeat(0, ThreeAlarmFireSlotEnums.NUM_REELS);
            // Needs the main reel set in pListReelSets and _pSymbols_Main filled; the wild passed
            // in is the 3x wild symbol.
            _PayModifier = new PaylinePayModifier(pListReelSets.At(ThreeAlarmFireSlotEnums.REEL_SET_MAIN), _pSymbols_Main[ThreeAlarmFireSlotEnums.SYMBOL_WILD3X], mathModel.GetHydraSymbolPays(ThreeAlarmFireSlotEnums.REEL_SET_MAIN), idToSpecialJPLineMap);	

			// Starts with no reel flagged as having sounded a wild.
			ResetCheckedArray();
		}
		
		// PARTIAL CLASS OVERRIDES ============================================
		protected override void InitCoords() {
			// Assigned before the base call; every coordinate override here, including
			// InitBaseGameCoords, reads _cl_TAF.
			_cl_TAF = _AssetMap_TAF.cl_pCoords;
			
			base.InitCoords();
		}
		
		protected override void InitBaseGameCoords() {
			base.InitBaseGameCoords ();
			
			// Slot 0 of the base coordinate list is swapped for this game's centre-screen rect.
			pList_HydraBaseCoords.ReplaceAt(0, _cl_TAF.GetRect(ThreeAlarmFireSlotEnums.COORDS_CenterScreenRect));
		}

		public override void InitPaycharts() {
			base.InitPaycharts();

			PhantomRect prPayglassArea = new PhantomRect(0f, 0f, 1f, 1f);
			m_pPaychartObject.SetPayglassDrawRect(prPayglassArea);

			int i;
			// Help page sprites come from InitPhantomSprites; if that has not run,
			// _pSprites_HelpPages is null and this throws.
			for(i = 0; i < _pSprites_HelpPages.Length; ++i){
				m_pPaychartObject.AddPaychartPageSprite(_pSprites_HelpPages[i]);
			}

			m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_Click);
		}


		public override void InitMathModel() {
			base.InitMathModel();
			
			// The loader is attached before InitMathVars so the variables come from this game's
			// math loader; _TAFMath caches the typed reference for InitSymbolLists and
			// InitReelSets.
			mathModel = new ThreeAlarmFireMathModel();
			mathModel.SetMathLoader(_AssetMap_TAF.ml_pMath);
			mathModel.InitMathVars();
			
			_TAFMath = mathModel as ThreeAlarmFireMathModel;
		}

		protected override void InitSymbolLists() {			
			int i;
			// Every symbol uses the size of the sample symbol rect.
			float fSymbolWidth = _cl_TAF.GetRect(ThreeAlarmFireSlotEnums.COORDS_SampleSymbolSize).w;
			float fSymbolHeight = _cl_TAF.GetRect(ThreeAlarmFireSlotEnums.COORDS_SampleSymbolSize).h;
			
			HydraSymbol pHydraSymbol = null;
			
			// Symbol i is paired with animating tile map i and pay table i.
			_pSymbols_Main = new HydraSymbol[ThreeAlarmFireSlotEnums.SYMBOL_COUNT];
			for(i = 0; i < ThreeAlarmFireSlotEnums.SYMBOL_COUNT; ++i) {
				pHydraSymbol = new HydraSymbol(i, _AssetMap_TAF.pAnimTileMap_Main[i], fSymbolWidth, fSymbolHeight);
				pHydraSymbol.SetSymbolPay(_TAFMath.GetHydraSymbolPays(i));
				
				// The blank is the one symbol left without SetRenderBehavior(true, true).
				if(i != ThreeAlarmFireSlotEnums.SYMBOL_BLANK){
					pHydraSymbol.SetRenderBehavior(true, true);
				}
				
				//Dictate the symbol behaviors
				if(i == ThreeAlarmFireSlotEnums.SYMBOL_WILD3X){
					// Wild with multiplier 3; the 2X symbols below get 2, and A_5X gets 5.
					pHydraSymbol.SetWildBehavior(true, true);
					pHydraSymbol.SetPaylineMultiplierBehavior(3, true);
				
				}else if(i == ThreeAlarmFireSlotEnums.SYMBOL_A_2X || i == ThreeAlarmFireSlotEnums.SYMBOL_B_2X || i == ThreeAlarmFireSlotEnums.SYMBOL_C_2X || i == ThreeAlarmFireSlotEnums.SYMBOL_D_2X){
					
					pHydraSymbol.SetPaylineMultiplierBehavior(2, true);
				
				}else if(i == ThreeAlarmFireSlotEnums.SYMBOL_A_5X){
					pHydraSymbol.SetPaylineMultiplierBehavior(5, true);
				}
				
				
				//Symbol anypay behaviors
				if(i == ThreeAlarmFireSlotEnums.SYMBOL_A_5X){
					// Any-pay lists group symbols that count as one another: each of the three A
					// variants lists the other two, while each of the six B, C and D symbols lists
					// the other five and takes the bar mixed pay table.
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_A_2X);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_A);
					
				}else if(i == ThreeAlarmFireSlotEnums.SYMBOL_A_2X){
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_A_5X);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_A);
					
				}else if(i == ThreeAlarmFireSlotEnums.SYMBOL_A){
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_A_2X);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_A_5X);
					
				}else if(i == ThreeAlarmFireSlotEnums.SYMBOL_B_2X){
					// Each 2X bar symbol and its plain partner are registered as tall-symbol
					// pieces of each other.
					pHydraSymbol.AddTallSymbolPiece(ThreeAlarmFireSlotEnums.SYMBOL_B);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_C_2X);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_C);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_D_2X);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_D);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_B);
					
					pHydraSymbol.SetAnySymbolPay(_TAFMath.GetBarMixedPay());
					
				}else if(i == ThreeAlarmFireSlotEnums.SYMBOL_B){
					pHydraSymbol.AddTallSymbolPiece(ThreeAlarmFireSlotEnums.SYMBOL_B_2X);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_C_2X);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_C);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_D_2X);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_D);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_B_2X);
					
					pHydraSymbol.SetAnySymbolPay(_TAFMath.GetBarMixedPay());
					
				}else if(i == ThreeAlarmFireSlotEnums.SYMBOL_C_2X){
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_B_2X);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_B);
					
					pHydraSymbol.AddTallSymbolPiece(ThreeAlarmFireSlotEnums.SYMBOL_C);
					
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_D_2X);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_D);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_C);
					
					pHydraSymbol.SetAnySymbolPay(_TAFMath.GetBarMixedPay());
					
				}else if(i == ThreeAlarmFireSlotEnums.SYMBOL_C){
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_B_2X);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_B);
					
					pHydraSymbol.AddTallSymbolPiece(ThreeAlarmFireSlotEnums.SYMBOL_C_2X);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_D_2X);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_D);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_C_2X);
					
					pHydraSymbol.SetAnySymbolPay(_TAFMath.GetBarMixedPay());
					
				}else if(i == ThreeAlarmFireSlotEnums.SYMBOL_D_2X){
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_B_2X);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_B);
					
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_C_2X);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_C);
					
					pHydraSymbol.AddTallSymbolPiece(ThreeAlarmFireSlotEnums.SYMBOL_D);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_D);
					
					pHydraSymbol.SetAnySymbolPay(_TAFMath.GetBarMixedPay());
					
				}else if(i == ThreeAlarmFireSlotEnums.SYMBOL_D){
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_B_2X);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_B);
					
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_C_2X);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_C);
					
					pHydraSymbol.AddTallSymbolPiece(ThreeAlarmFireSlotEnums.SYMBOL_D_2X);
					pHydraSymbol.AddAnyPaySymbol(ThreeAlarmFireSlotEnums.SYMBOL_D_2X);
					
					pHydraSymbol.SetAnySymbolPay(_TAFMath.GetBarMixedPay());
				}
				_pSymbols_Main[i] = pHydraSymbol;
			}
		}
		
		public override void InitPaylineRenderer() {
			// Only the payline configuration is created here; the renderer itself is built in
			// InitReelSet, and InitReelSets needs this configuration's shapes and colours.
			pPaylineConfiguration = new ThreeAlarmFirePaylineConfig();
		}

        protected override void InitReelSets() {			
			InitReelSet(ThreeAlarmFireSlotEnums.REEL_SET_MAIN, m_iBetPerLine, _pSymbols_Main, pPaylineConfiguration.GetPaylineShapes(), pPaylineConfiguration.GetPaylineColors(), _TAFMath.GetReelProbsForSet(ThreeAlarmFireSlotEnums.REEL_SET_MAIN));
		}
			
		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs) {
			base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

			// The reel set calls back into this game when a reel lands and when a payout
			// multiplier is needed.
			HydraReelSet pReelSet = new HydraReelSet(true);
			pReelSet.AttachHandleReelLandedEventDelegate(new HydraReelSet.DelegateHandleReelLandedEvent(HandleReelLandedEvent));
			pReelSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(GetMultiplierForPayout));
			
			pReelSet.SetReelSetID(reelSetID);
			pReelSet.AttachPaylineColors(paylineColors);
			pReelSet.AttachPaylineShapes(paylines);
			pReelSet.SetBetPerLine(betPerLine);
			pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

			//init dimmer overlays
			_pSprites_SymbolOverlay = new PhantomSprite[ThreeAlarmFireSlotEnums.NUM_REELS];
			// One dimmer sprite per reel, placed at the sample symbol rect and starting at fade
			// level 0.
			_pSprites_SymbolOverlay[0] = CreatePhantomSprite(_AssetMap_TAF.pTexture_SymbolDimmer, null, ThreeAlarmFireSlotEnums.COORDS_SampleSymbolSize, 0f);
			_pSprites_SymbolOverlay[1] = CreatePhantomSprite(_AssetMap_TAF.pTexture_SymbolDimmer, null, ThreeAlarmFireSlotEnums.COORDS_SampleSymbolSize, 0f);
			_pSprites_SymbolOverlay[2] = CreatePhantomSprite(_AssetMap_TAF.pTexture_SymbolDimmer, null, ThreeAlarmFireSlotEnums.COORDS_SampleSymbolSize, 0f);
			
			PhantomRect pDimmerOverlayPosition = _AssetMap_TAF.cl_pCoords.GetRect(ThreeAlarmFireSlotEnums.COORDS_ClipToReel); //Get clipping Rect
			_paylineRenderer = new HydraPaylineRendererMechanical(_pSprites_SymbolOverlay, null, null, null, pDimmerOverlayPosition);
			_paylineRenderer.UseAdditive = false;
			_paylineRenderer.FadeDuration = 125f;
			_paylineRenderer.ScaleOfPaylineOverlay = 4f;
			_paylineRenderer.TimesToHighlightLine = 3;
			// With a fade of 125 and 3 highlights, this gives 125 * 3 * 3 + 1000 = 2125, which
			// GetPaylineCycleInterval reports.
			_paylineRenderer.PaylineCycleInterval =  (_paylineRenderer.FadeDuration * 3f * _paylineRenderer.TimesToHighlightLine) + 1000f; //1sec delay
			pReelSet.AttachPaylineRenderer(_paylineRenderer);



			// Symbol 0's height is used as the height of every symbol on the strips.
			InitMechSlotGameAdvancedSettings mechSlotGameSettings = new InitMechSlotGameAdvancedSettings(symbols[0].GetSymbolHeight(), _AssetMap_TAF.ae_MechOverlays, _AssetMap_TAF.pList_SeamOptions);
			
			for(int i = 0; i < ThreeAlarmFireSlotEnums.NUM_REELS; ++i) {
				
				// Reel i spins strip reelProbs[i] with NUM_ROWS (5) rows and is clipped to its own
				// reel rect.
				HydraSlotReelMechanical pReel = new HydraSlotReelMechanical(i, symbols, reelProbs[i], ThreeAlarmFireSlotEnums.NUM_ROWS, GetClipRectForReel(i));
				
				// Reel i takes entry i of the overlay set and a reel-specific random vertical
				// offset.
				pReel.SetReelStripOverlays(mechSlotGameSettings.ReturnAlteredMechanicalOverlays()[i]);
  				pReel.RandYOffsetForReel = mechSlotGameSettings.GetReelOffsetAmount(i);
								
				pReel.SetDoesReelWindUpBeforeSpinning(false);
				pReel.SetStandardReelSpinSpeed(0.0052f);  //100% at 192fps 
				pReel.SetBounceHeight(0.25f/7.20f, -0.011111111f, 0.009722223f); //Where do the reflef strips stop at?
				pReel.fBouncePixelsPerSecond = 0.0002f; //Adjust bounce speed

				pReel.SetUseDirectSymbolSizeOption(true);
				// Every reel shares the same stop sample.
				pReel.SetReelStopSound(_AssetMap_TAF.pSample_REEL_STOP_01);
				
				pReelSet.Add(pReel);
			}

			pReelSet.SetIsActive(true);
			pReelSet.SetIsVisible(true);
			pReelSet.SetDoBroadcastLineInfo(true);
			
			// Init runs only after all three reels are added. The set's list position must match
			// reelSetID, because later code looks it up with pListReelSets.At(reelSetID).
			pReelSet.Init();
			pListReelSets.Add(pReelSet);
		}
		
		public override void InitPhantomSprites() {
			base.InitPhantomSprites();

			_pSprites_HelpPages = new PhantomSprite[2];
			// Help pages are AE compositions (no texture), centred on coordinate 0 at fade level
			// 1.
			_pSprites_HelpPages[0] = CreatePhantomSprite(null, _AssetMap_TAF.ae_HelpPages[0], 0, 1f);
			_pSprites_HelpPages[1] = CreatePhantomSprite(null, _AssetMap_TAF.ae_HelpPages[1], 0, 1f);
			
			spriteReelPlate = new PhantomSprite();
			spriteReelPlate.CreateFromAnimatingAEComposition(_AssetMap_TAF.ae_ReelPlate);
			spriteReelPlate.SetMidPosition(_cl_TAF.GetRect(0).Center());
			
			// The frame is not handed to the base; this class updates and draws it itself in the
			// symbol overlay layer.
			_pSprite_ReelFrame = new PhantomSprite();
			_pSprite_ReelFrame.CreateFromAnimatingAEComposition(_AssetMap_TAF.ae_ReelFrame);
			_pSprite_ReelFrame.SetMidPosition(_cl_TAF.GetRect(0).Center());
			_pSprite_ReelFrame.SetFadeLevel(1f);
		}
		
		/// <summary>
		/// A texture takes priority; only when pTexture is null is the AE composition used. The
		/// sprite is centred on rectangle pCoord and given fade level pFade.
		/// </summary>
		private PhantomSprite CreatePhantomSprite(PhantomTexture pTexture, AnimatingAEComposition pAnimTileMap, int pCoord, float pFade){
			PhantomSprite pPhantomSprite = new PhantomSprite();
			
			if(pTexture == null) {
				pPhantomSprite.CreateFromAnimatingAEComposition(pAnimTileMap);
			} else {
				pPhantomSprite.CreateFromPhantomTexture(pTexture);
			}
			
			
			pPhantomSprite.SetMidPosition(_cl_TAF.GetRect(pCoord).Center());
			pPhantomSprite.SetFadeLevel(pFade);
			
			return pPhantomSprite;
		}
		
		public override void InitCelebrations() {
			base.InitCelebrations();
			
			// Replaces the base celebration manager, then wires in the slow bang-up loop and the
			// stinger as the stop sound.
			pSlotCelebrationManager = new ThreeAlarmFireCelebrations(ShowAsCash);
			((ThreeAlarmFireCelebrations)pSlotCelebrationManager).SetBangupSounds(_AssetMap_TAF.pSample_Bangup_Loop_Slow);
			
			((ThreeAlarmFireCelebrations)pSlotCelebrationManager).SetStopBangup(_AssetMap_TAF.pSample_Stinger);
		}
		
		/// <summary>
		/// Chains reel stops: reel 0 landing stops reel 1, and reel 1 landing stops reel 2, each
		/// with 150f; reel 2 landing stops nothing. Each landing also checks that reel for a wild.
		/// </summary>
		public override void HandleReelLandedEvent(int reelSetID, int reelID){
			int _iNumOfReels = 3;
			
			int _iReelID = (reelID + 1); //0-based to 1-Based reelids

			IsWildSymbol(reelSetID, reelID); //Play SFX when landed
			
			if(reelID < _iNumOfReels - 1){//-1 counts lets me stop *again* if i reach 2
				pListReelSets.At(reelSetID).StopReel(_iReelID, 150f);
			}
		}

		public override void SetupPostSpinVariables() {
			// After the base spin bookkeeping, the pay modifier rechecks all paylines against the
			// total bet and the bet per line.
			base.SetupPostSpinVariables();

			//START PAY MODIFICATION LOGIC
			_PayModifier.CheckPayLines(GetTotalBetAmount(true), m_iBetPerLine, false);
			//END PAY MODIFICATION LOGIC
		}

		/// <summary>
		/// Plays a coin-drop sample the first time a reel shows the 3x wild on any dummy payline.
		/// _iSymbolCount picks the sample, so wilds on reels 0 and 2 play samples 0 and 1. Because
		/// each of the three reels can count only once per spin, the index stays within the three
		/// samples.
		/// </summary>
		private void IsWildSymbol(int iReelSet, int iReelID) {			
			
			// Paylines are fetched for the current bet on each pass; the flag limits the sound to
			// once per reel, however many rows or lines match.
			for(int iRow = 0; iRow < pListReelSets.At(iReelSet).GetNumberOfVisibleRowsForReel(iReelID) + 1; ++iRow){
				PhantomArrayList<WinningLineInfo> dummyPaylines = pListReelSets.At(iReelSet).GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, false);
				
				//Loop through the paylines
				for(int iLine = 0; iLine < dummyPaylines.Size(); ++iLine){
					WinningLineInfo line = dummyPaylines.At(iLine);
					
					//If the test line has a wild on this reel, play the coin drop sound
					if(line.GetSymbolsInPayline()[iReelID].GetIndex() == ThreeAlarmFireSlotEnums.SYMBOL_WILD3X && !_bHasAlreadyBeenChecked[iReelID]){
						// The flag is set first, then the count, so the sample index is the count
						// minus one.
						_bHasAlreadyBeenChecked[iReelID] = true;
						_iSymbolCount += 1;
						_AssetMap_TAF.pSamples_CoinDrop[_iSymbolCount - 1].Play();
					}
				}
			}
		}

        public override void StartStoryboardMusic(float fFadeInTime) {
			// The random index chooses one of the three reel-spin samples; the intro is faded with
			// 500.
			int iIndex = _rwor_CurrentReelSpinIndex.GetNextIndex();
			
			_pSample_CurrentReelSpin = _AssetMap_TAF.pSamples_ReelSpin[iIndex];
			_pSample_CurrentReelSpin.Play();
			
			FadeOutIntro(500);
		}

		public override void StopStoryboardMusic(float fFadeOutTime) {
			// Relies on StartStoryboardMusic having set _pSample_CurrentReelSpin; otherwise this
			// is a null dereference.
			if(_pSample_CurrentReelSpin.IsPlaying()) {
				_pSample_CurrentReelSpin.SetFadeOut(0.05f);
			}
		}

		protected override void ResetSpinBasedVariables() {			
			base.ResetSpinBasedVariables();

			// Clears everything a spin left behind: running celebrations, modified pays, per-reel
			// wild flags and the coin-drop count, so the next spin's sounds start at sample 0.
			pSlotCelebrationManager.StopCelebrations();
			_PayModifier.ResetPay();
			ResetCheckedArray();

			_iSymbolCount = 0;
		}

		private void ResetCheckedArray(){
			for (int i = 0; i < _bHasAlreadyBeenChecked.Length; ++i) {
				_bHasAlreadyBeenChecked[i] = false;
			}
		}

		public override void HandleNextPaychart(SlotEvent e){
			// The paychart handlers only play the click and do not call their base versions.
			assetMap_HydraBase.pSample_Click.Play();
		}
		
		public override void HandlePreviousPaychart(SlotEvent e){
			assetMap_HydraBase.pSample_Click.Play();
		}
		
		public override void HandleReturnToGamePaychart(SlotEvent e){ 
			assetMap_HydraBase.pSample_Click.Play();
		}

		public override void UpdateSymbolOverlayLayer() {
			base.UpdateSymbolOverlayLayer();

			_pSprite_ReelFrame.Update();
		}
		
		public override void RenderSymbolOverlayLayer() {
			base.RenderSymbolOverlayLayer();
			
			// Drawn after the base overlay layer, so the frame lies over whatever that layer
			// draws.
			_pSprite_ReelFrame.Draw();
		}

		private PhantomRect GetClipRectForReel(int iReelID) {
			PhantomRect pRect = new PhantomRect(0f, 0f, 1f, 1f);
			
			// Reel IDs run against the coordinate indices: reel 0 uses index 3, reel 1 uses 2 and
			// reel 2 uses 1; any other ID keeps the unit rect.
			switch(iReelID) {
			case 0:
				pRect = _cl_TAF.GetRect(ThreeAlarmFireSlotEnums.COORDS_ReelRect1);
				break;
			case 1:
				pRect = _cl_TAF.GetRect(ThreeAlarmFireSlotEnums.COORDS_ReelRect2);
				break;
			case 2:
				pRect = _cl_TAF.GetRect(ThreeAlarmFireSlotEnums.COORDS_ReelRect3);
				break;
			}
			
			return pRect;
		}

        public override PhantomSample GetIntroMusic() {
		    return _AssetMap_TAF.pSample_MECH_SLOT_INTRO;
		}

        public override float GetPaylineCycleInterval(){
        	// Returns the 2125 computed in InitReelSet; the renderer is null before then.
        	return _paylineRenderer.PaylineCycleInterval;
        }
	}
}
