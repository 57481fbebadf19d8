/*
 * A three-reel, five-payline mechanical slot game built on HydraReelSlotGame. Its init overrides
 * load this game's asset bundle, build the math model, and then build an interpreter around that
 * model's payout evaluator. They then create seven symbols and one reel set of three mechanical
 * reels, so the later steps rely on assetMap_BWDJ, mathModel, pPaylineConfigData and
 * _pSymbols_Main already being set. During play, each landed reel stops the next one, every spin
 * plays a reel-spin sample picked by index, and the reel plate and middle cover are drawn only
 * when insta-spins are off.
 */
using System.Collections.Generic;
using Phantom.SignalProcessing.Generator;
using RENNOTIA.Core;
using RENNOTIA.Camelot;
using RENNOTIA.Foundation.Vault;
using RENNOTIA.Foundation.Slot.Interpreter;
using RENNOTIA.Foundation.Slot.Hydra.HometempleHD;
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.BlackWhiteDoubleJackpotHD
{
	using Option = Unity.IL2CPP.CompilerServices.Option;
	using Il2CppSetOptionAttribute = Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute;

	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class BlackWhiteDoubleJackpotHDSlotGame : 
		HydraReelSlotGame
	{
		#region VARS
		
		private const float _ONE_SECOND = 1000f;
		
		private BlackWhiteDoubleJackpotHDAssetMap assetMap_BWDJ;
		
		/// <summary>
		/// Seven symbols built in InitSymbolLists, where the array index is the symbol id;
		/// InitReelSets passes them to InitReelSet.
		/// </summary>
		private HydraSymbol[] _pSymbols_Main;
		
		private PhantomSprite pSprite_HelpPage;
		private PhantomSprite pSprite_ReelPlate;
		private PhantomSprite pSprite_MiddleReelCover;
		
		/// <summary>
		/// Set in StartStoryboardMusic and stopped in StopStoryboardMusic.
		/// </summary>
		private PhantomSample _pSample_CurrentReelSpin;
		
		/// <summary>
		/// Supplies indices into pSamples_ReelSpin; it is created in InitPostAssetVariables with
		/// the bounds 0 and 4.
		/// </summary>
		private RandomWithoutRepeat rwor_CurrentReelSpinIndex;
		
		/// <summary>
		/// Sized for the three reels; InitReelSet stores each reel's own index in its slot.
		/// </summary>
		private int[] iCheatWobbleTrackerArray = new int[3];
		
		#endregion
		
		
		public BlackWhiteDoubleJackpotHDSlotGame() 
			: 
			base()
		{}
		
		
		public override void Awake()
		{
			base.Awake();
			
			UsePhantomSpriteMeshRenderablePixelHack = true;
		}
		
		#region INTRO
		public override PhantomSample GetIntroMusic()
		{
			return this.assetMap_BWDJ.pSample_DJBW_Intro;
		}
		#endregion
		
		#region MATH VARIABLES
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			
			this.m_iNumberOfPaylines   = 5;
			// The bet count equals the payline count, so all five lines are bet.
			this.m_iPaylinesBetCount   = this.m_iNumberOfPaylines;
			this.m_iBetPerLine         = SlotGame.CONFIG_defaultBetPerLine;

			UseLegacyInterpreter       = true;
		}
		
		public override void InitPostAssetVariables()
		{
			var specialSymbolMap = new Dictionary<int, int[]>();
			
			specialSymbolMap.Add(4, (this.mathModel as BlackWhiteDoubleJackpotHDMathModel).GetLine5JackpotMixedPay());

			base.InitPostAssetVariables();
			
			// Created here because StartStoryboardMusic draws from it on every spin.
			rwor_CurrentReelSpinIndex = new RandomWithoutRepeat(0, 4);
		}
		#endregion
		
		#region SLOT GAME INIT FUNCTIONS
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			
			pCheatWindow.AddCustomCheat("Jackpot", TriggerJackpotWin, true);
		}
		
		/// <summary>
		/// Forces the first reel set onto fixed stops (9, 10 and 17 for reels 0 to 2). The array is
		/// sized for the three reels that InitReelSet builds. Each reel is positioned first, then
		/// the same stops go to CheatAllReels, and only then is cheat mode armed.
		/// </summary>
		private void TriggerJackpotWin(ButtonEvent e)
		{
			HydraReelSet firstSet = pListReelSets.At(0);
			
			int                i;
			
			
			int[][]   sacredIcon = new int[3][];
			for(i=0; i<firstSet.GetNumberOfReels(); ++i)
			{
				sacredIcon[i] = new int[1];
			}
			
			sacredIcon[0][0] = 9;
			sacredIcon[1][0] = 10;
			sacredIcon[2][0] = 17;
			
			for(i=0; i<firstSet.GetNumberOfReels(); ++i)
			{
				firstSet.GetReel(i).SetReelPosition( sacredIcon[i][0] );
			}
			
			pListReelSets.At(0).CheatAllReels(sacredIcon);
			
			pListReelSets.At(0).SetReelsToCheat();
		}
		
		public override void InitAssetBundles(System.Collections.Generic.Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			
			// The bundle must be present under this key; otherwise the Dictionary indexer throws
			// KeyNotFoundException.
			assetMap_BWDJ = new BlackWhiteDoubleJackpotHDAssetMap(pLoadedBundles["BlackWhiteDoubleJackpotHD.unity3d"], stageWidth, stageHeight);
		}
		
		public override void InitMathModel()
		{
			base.InitMathModel();
			
			// The loader is attached before InitMathVars, and the payline config is added
			// afterward; InitInterpreterData later reads both Loader and PayLineConfigDataList
			// from this model.
			mathModel = new BlackWhiteDoubleJackpotHDMathModel();
			mathModel.SetMathLoader(assetMap_BWDJ.pMaths);
			mathModel.InitMathVars();
			
			(this.mathModel as BlackWhiteDoubleJackpotHDMathModel).AddPaylineConfig(assetMap_BWDJ.pcd_BWDJP);
			
			this.UsesPayoutEvaluator = true;
		}
		
		public override void InitInterpreterData()
		{
			// The casts with "as" yield null if the model or loader has another type. The
			// evaluator plugs into the frame-sequence generator, which the interpreter wraps.
			var useMathModel        = this.mathModel as BlackWhiteDoubleJackpotHDMathModel;
			
			var frameSeqGenerator   = new ContractedFrameSequenceGenerator(useMathModel);
			var payoutEvaluator     = new BlackWhiteDoubleJackpotHDPayoutEvaluator(
				useMathModel.Loader as CombinationMathLoader, 
				useMathModel.PayLineConfigDataList
					);
			
			frameSeqGenerator.SetPayoutEvaluator(payoutEvaluator);
			
			this.Interpreter = new ContractedSlotGameInterpreter(frameSeqGenerator);
		}

		protected override void InitSymbolRanks()
		{
			base.InitSymbolRanks();
		}

		public override void InitPaylineRenderer()
		{
			// Only stores the payline config. InitReelSets reads the line shapes and colors from
			// it, while the renderer itself is built per reel set in GetPaylineRenderer.
			pPaylineConfigData = assetMap_BWDJ.pcd_BWDJP;
		}

		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			
			// Main Symbols
			{
				int                 i;
				// All seven symbols share the size of coordinate rect 5.
				float               fWidth  = assetMap_BWDJ.pSlot_Coords.GetRect(5).w;
				float               fHeight = assetMap_BWDJ.pSlot_Coords.GetRect(5).h;
				
				HydraSymbol         newSymbol;
				
				_pSymbols_Main         = new HydraSymbol[7];
				
				for(i=0; i<7; ++i)
				{
					newSymbol = new HydraSymbol(i, assetMap_BWDJ.pAnimTileMap_Main[i], fWidth, fHeight);
					// Symbol 6 is the only one created with render behavior (false, false). It is
					// also the symbol filtered out in SetupCollectablesInfo.
					if(i != 6)
					{
						newSymbol.SetRenderBehavior(true, true);
					}else{
						newSymbol.SetRenderBehavior(false, false);
					}
					
					newSymbol.SetSymbolPay(this.mathModel.GetHydraSymbolPays(i));
					_pSymbols_Main[i] = newSymbol;
				}
			}
		}
		
		/// <summary>
		/// Builds one reel set with three mechanical reels and wires in the landed-reel handler,
		/// the multiplier delegate, paylines, bet, renderer, math model and window info. It calls
		/// Init only after all of that is set, then appends the set to pListReelSets.
		/// </summary>
		protected override void InitReelSet(int iSetID, 
			long betPerLine, 
			HydraSymbol[] symbols, 
			int[][] paylines, 
			PhantomColor[] paylineColors, 
			int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			
			HydraReelSet        newReelSet;

			HydraSlotReelMechanical newMechReel;

			int                 i;
			
			// Each reel is built with 3 rows plus these 2, so 5 symbols go to the reel
			// constructor.
			int                 numFakeSymbols = 2;
			
			InitMechSlotGameAdvancedSettings advancedSettings;
			
			// Set up Reel Sets
			newReelSet = new HydraReelSet(true);
			
			// Attach Delegates
			newReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			
			newReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			
			// Set Paylines
			newReelSet.SetReelSetID(iSetID);
			
			newReelSet.AttachPaylineShapes(paylines);
			newReelSet.AttachPaylineColors(paylineColors);
			
			newReelSet.SetBetPerLine(betPerLine);
			newReelSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);

			
			newReelSet.AttachPaylineRenderer(GetPaylineRenderer());
			
			// Derived from symbol 0's height; supplies each reel's strip overlays and its random Y
			// offset.
			advancedSettings = new InitMechSlotGameAdvancedSettings(
				symbols[0].GetSymbolHeight(), 
				assetMap_BWDJ.aeComp_MechOverlays, 
				assetMap_BWDJ.pList_SeamOptions, 
				true, 
				-1);			
			

			// reelProbs must hold at least three entries, and each reel's clip rect comes from
			// GetClipRectForReel.
			for(i=0; i<3; ++i)
			{
				
				//Create Main Mech Reel
				newMechReel = new HydraSlotReelMechanical(i, symbols, reelProbs[i], 3 + numFakeSymbols, GetClipRectForReel(i));
				
				// Reel Sound
				newMechReel.SetReelStopSound(assetMap_BWDJ.pSample_ReelStop2);
				
				// Reel Wobble
				iCheatWobbleTrackerArray[i] = i;
				
				newMechReel.SetReelStripOverlays(advancedSettings.ReturnAlteredMechanicalOverlays()[i], 1);
				
				
				newMechReel.RandYOffsetForReel = advancedSettings.GetReelOffsetAmount(i);
				
				newMechReel.SetDoesReelWindUpBeforeSpinning(false);
				newMechReel.SetUseDirectSymbolSizeOption(true);

				// Setup Reel Speed (if needed)
				newMechReel.SetStandardReelSpinSpeed(5.2f * 0.001f);
				
				// Setup Reel Bounce Settings
				newMechReel.SetBounceHeight(
					0.034722224f,
					-0.011111111f, 
					0.009722223f);
				newMechReel.fBouncePixelsPerSecond = 0.2f * 0.001f;
				
				// Finally, add the reel to the set
				newReelSet.Add(newMechReel);
			}
			
			// Finalize ReelSet creation
			newReelSet.SetIsActive(true);
			newReelSet.SetIsVisible(true);
			
			newReelSet.SetDoBroadcastLineInfo(true);
			
			newReelSet.UsesPayoutEvaluator = true;
			
			newReelSet.SetMathModel(this.mathModel as BlackWhiteDoubleJackpotHDMathModel);
			newReelSet.AttachWindowInformation(assetMap_BWDJ.pcd_BWDJP);
			
			// Runs after every setting above so the set initializes with them in place.
			newReelSet.Init();

			pListReelSets.Add(newReelSet);
		}
		
		/// <summary>
		/// Builds three dimmer sprites that start invisible (fade 0), clipped to coordinate rect 4.
		/// The highlight count uses base.GetPaylineCycleInterval, because this class's override
		/// reads the active set's renderer, which does not exist yet. The cycle is rounded down to
		/// a multiple of 400 x 3 = 1200. For example, a base interval of 5000 gives 5000 / 1200 =
		/// 4.17, truncated to 4, so the cycle is 4800. A base below 1200 gives 0 highlights and a
		/// cycle of 0.
		/// </summary>
		private HydraPaylineRenderer GetPaylineRenderer()
		{
			PhantomSprite[] pSprites       = new PhantomSprite[3];
			HydraPaylineRendererMechanical paylineRenderer;

			int i;
			
			for(i=0; i<pSprites.Length; ++i)
			{
				pSprites[i] = new PhantomSprite();
				pSprites[i].CreateFromPhantomTexture(assetMap_BWDJ.pTexture_SymbolDimmer);
				pSprites[i].SetFadeLevel(0);
			}
			
			int useRow = 4;
			
			PhantomRect fClipRect = assetMap_BWDJ.pSlot_Coords.GetRect(useRow);
			
			paylineRenderer = new HydraPaylineRendererMechanical(pSprites, null,null,null, fClipRect);
			
			paylineRenderer.FadeDuration = 400f;
			
			paylineRenderer.TimesToHighlightLine  = (int) (base.GetPaylineCycleInterval() / (paylineRenderer.FadeDuration * pSprites.Length));
			paylineRenderer.PaylineCycleInterval  = paylineRenderer.FadeDuration * pSprites.Length * paylineRenderer.TimesToHighlightLine;
			
			paylineRenderer.ScaleOfPaylineOverlay = 4;
			
			paylineRenderer.UseAdditive =  false;
			
			return paylineRenderer;
		}

		public override float GetPaylineCycleInterval()
		{
			// The cast yields null if the active set's renderer is not mechanical.
			var paylineRenderer = this.GetCurrentlyActiveSet().GetPaylineRenderer() as HydraPaylineRendererMechanical;
			return paylineRenderer.PaylineCycleInterval;
		}
		
		/// <summary>
		/// Returns the first active set in list order. If none is active, it returns the last set
		/// checked, and it returns null for an empty list.
		/// </summary>
		private HydraReelSet GetCurrentlyActiveSet()
		{
			HydraReelSet currentSet = null;

			int i;

			for(i=0; i<pListReelSets.Size(); ++i)
			{
				currentSet = this.GetHydraReelSet(i);
				
				if(currentSet.GetIsActive())
				{
					break;
				}
			}
			
			return currentSet;
		}

		private HydraReelSet GetHydraReelSet(int iSetID)
		{
			return pListReelSets.At(iSetID);
		}
		
		/// <summary>
		/// The reels map to rects in reverse order: reel 0 uses rect 3, reel 1 uses rect 2 and reel
		/// 2 uses rect 1. Any other ID gets a unit rect at the origin.
		/// </summary>
		private PhantomRect GetClipRectForReel(int iReelID)
		{
			switch(iReelID)
			{
				case 0:
					return assetMap_BWDJ.pSlot_Coords.GetRect(3);
				case 1:
					return assetMap_BWDJ.pSlot_Coords.GetRect(2);
				case 2:
					return assetMap_BWDJ.pSlot_Coords.GetRect(1);
			}
			
			return new PhantomRect(0,0,1,1);
		}

		protected override void InitReelSets()
		{
			// Only set 0's reel probabilities are used, matching the single reel set.
			int[][] reelProbs = (this.mathModel as BlackWhiteDoubleJackpotHDMathModel).GetReelProbsForSet(0);
			
			InitReelSet(0, m_iBetPerLine, _pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), reelProbs);
		}
		#endregion
		
		#region TEXTURES/SPRITES INIT FUNCTIONS
		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			
			this.pSprite_ReelPlate = new PhantomSprite();
			this.pSprite_ReelPlate.CreateFromAnimatingAEComposition(assetMap_BWDJ.pAEC_ReelPlate);
			this.pSprite_ReelPlate.SetMidPosition(0.5f, 0.5f);
			this.pSprite_ReelPlate.SetFadeLevel(1);
			
			this.pSprite_HelpPage = new PhantomSprite();
			// Built from the help-page composition, centered on coordinate rect 7, at full fade;
			// InitPaycharts adds it as a paychart page.
			this.pSprite_HelpPage = this.CreatePhantomSprite(null, assetMap_BWDJ.pAEC_HelpPage, 7, 1);
			
			this.pSprite_MiddleReelCover = new PhantomSprite();
			this.pSprite_MiddleReelCover.CreateFromPhantomTexture(assetMap_BWDJ.pTexture_MiddleReelCover);
			this.pSprite_MiddleReelCover.SetFadeLevel(1);
			// Centered on midpoint 6 and drawn in RenderGameOverlay.
			this.pSprite_MiddleReelCover.SetMidPosition(assetMap_BWDJ.pSlot_Coords.GetMidPoint(6));
		}

		/// <summary>
		/// A texture takes priority; the composition is used only when pTexture is null. Either way
		/// the sprite is centered on rect pCoord.
		/// </summary>
		private PhantomSprite CreatePhantomSprite(PhantomTexture pTexture, AnimatingAEComposition pAEComp, int pCoord, float pFade)
		{
			PhantomSprite pSprite = new PhantomSprite();
			if (pTexture == null)
			{
				pSprite.CreateFromAnimatingAEComposition(pAEComp);
			}
			else
			{
				pSprite.CreateFromPhantomTexture(pTexture);
			}
			pSprite.SetMidPosition(assetMap_BWDJ.pSlot_Coords.GetRect(pCoord).Center());
			pSprite.SetFadeLevel(pFade);
			return pSprite;
		}
		#endregion
		
		#region COORD INIT FUNCTIONS
		protected override void InitBaseGameCoords()
		{
			base.InitBaseGameCoords();

			// Rect 0 also serves as the paychart draw rect in InitPaycharts.
			pList_HydraBaseCoords.ReplaceAt(0, assetMap_BWDJ.pSlot_Coords.GetRect(0));
		}
		#endregion
		
		#region GAME FEATURES
		
		#region Paycharts
		public override void InitPaycharts()
		{
			base.InitPaycharts();

			this.m_pPaychartObject.SetPayglassDrawRect(this.assetMap_BWDJ.pSlot_Coords.GetRect(0));
			this.m_pPaychartObject.AddPaychartPageSprite(this.pSprite_HelpPage);
		}
		#endregion
		
		#region CELEBRATIONS
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			
			// ResetSpinBasedVariables later casts this manager back to call StopBigWinSample, so
			// it must stay this type.
			pSlotCelebrationManager = new BlackWhiteDoubleJackpotHDCelebrations(ShowAsCash);
			
			(pSlotCelebrationManager as BlackWhiteDoubleJackpotHDCelebrations).SetBangupSample       ( assetMap_BWDJ.pSample_credit_rack_2500_ms );
			(pSlotCelebrationManager as BlackWhiteDoubleJackpotHDCelebrations).SetStopBangup         ( assetMap_BWDJ.pSample_credit_end );
			(pSlotCelebrationManager as BlackWhiteDoubleJackpotHDCelebrations).SetBigWinSample       ( assetMap_BWDJ.pSample_credit );
			(pSlotCelebrationManager as BlackWhiteDoubleJackpotHDCelebrations).SetAlarmSound         ( assetMap_BWDJ.pSample_AlarmBell );
		}
		#endregion
		
		#region Land Functions
		/// <summary>
		/// Chains the stops. When reel 0 lands, reel 1 is stopped with 150f; when reel 1 lands,
		/// reel 2 is stopped. When reel 2 lands, 2 &lt; 2 fails and nothing happens.
		/// </summary>
		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			int maxStopReels = 2;

			
			int stopReelID = reelID + 1;

			if(reelID < maxStopReels)
			{
				pListReelSets.At(reelSetID).StopReel(stopReelID, 150f);
			}
		}
		#endregion
		#region MUSIC
		public override void StartStoryboardMusic(float fFadeInTime)
		{
			// Each spin picks a sample by index, plays it and fades the intro out over 500.
			int iNextIndex = rwor_CurrentReelSpinIndex.GetNextIndex();
			this._pSample_CurrentReelSpin = this.assetMap_BWDJ.pSamples_ReelSpin[iNextIndex];
			this._pSample_CurrentReelSpin.Play();
			
			this.FadeOutIntro(500);
		}
		
		public override void StopStoryboardMusic(float fFadeOutTime)
		{
			// Stop is called only while the sample is still playing.
			if(this._pSample_CurrentReelSpin.IsPlaying())
			{
				this._pSample_CurrentReelSpin.Stop();
			}
		}
		#endregion MUSIC

		#region SETUP
		public override void SetupPostSpinVariables()
		{
			
			base.SetupPostSpinVariables();
		}

		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			
			(pSlotCelebrationManager as BlackWhiteDoubleJackpotHDCelebrations).StopBigWinSample();
		}
		#endregion
		
		
		#region RENDER
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			
			// Skipped during insta-spins; RenderGameOverlay applies the same rule to the middle
			// cover.
			if(!bInstaSpinsEnabled)
			{
				pSprite_ReelPlate.Update();
				pSprite_ReelPlate.Draw();
			}
		}
		
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			if(!bInstaSpinsEnabled)
			{
				this.pSprite_MiddleReelCover.Update();
				this.pSprite_MiddleReelCover.Draw();
			}
		}
		#endregion
		#region Payline Interaction
		public override void HandleShowPaycharts(SlotEvent e)
		{
			base.HandleShowPaycharts(e);
		}
		
		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);
			
			// Play Idle Sound
			this.assetMap_BWDJ.pSample_coinin.Play();
		}
		
		#endregion
		#region COLLECTABLES
		public override bool CollectablesEnabled()
		{
			return true;
		}

		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			
			HydraReelSet    referenceSet;
			int             numPicks;
			int             i;

			for(i=0; i<this.pListReelSets.Size(); ++i)
			{
				referenceSet = this.pListReelSets[i];
				
				// Picks equal reels times the visible rows of reel 0; for example, 3 reels with 3
				// rows give 9.
				numPicks = referenceSet.GetNumberOfReels() * referenceSet.GetNumberOfVisibleRowsForReel(0);
				
				collectableInfo.SetReelSetInfo(i, numPicks, -1);
				
				// For each set, symbol 6 gets a symbol filter, and rows 0, 1 and 2 each get a row
				// filter with the value 1.
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(i, 6);
				
				pSlotCollectablesManager.filterTableController.RowFilterAdd(i, 0, 1);
				pSlotCollectablesManager.filterTableController.RowFilterAdd(i, 1, 1);
				pSlotCollectablesManager.filterTableController.RowFilterAdd(i, 2, 1);
			}
		}
		#endregion
		//------------------------------------------------------------------------------------------

		#endregion
	}
}
