/*
 * Runs a five-reel, three-row slot game whose paylines wrap around the reel strip, with two reel
 * sets: a base game and a free-spin game. Init overrides build the reel sets, sprites,
 * celebrations and feature arrays from the wrap-around asset map, and InitPostAssetVariables must
 * run after the reel sets and assets exist. During a spin, HandleReelLandedEvent stops the reels
 * one after another, counts reels that show a bonus symbol, and can slow the next reel with an
 * anticipation effect. After the spin, AddPrePayBonusRoundsToQueue queues free-spin, feature
 * (expanding or reveal) and five-of-a-kind bonuses, and InitBonus/UpdateBonus dispatch each one by
 * ID. Each Update method waits on a sprite's queued actions before calling CheckPayoutStatus.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using RENNOTIA;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.WrapAround {
	public abstract class HydraWrapAroundSlotGame : HydraReelSlotGame {

		#region Variables

		// Constants
		[NonSerialized]
		protected int		iNumberOfReels = 5;
		[NonSerialized]
		protected int		iNumberOfRows = 3;

		[NonSerialized]
		protected bool		bIsDoingAnticipations;

		// Asset Maps
		protected HydraWrapAroundAssetMap				assetMap_HydraWrapAround;
		protected HydraGPlusSoundAssetMap				assetMap_GPlusSounds;
		protected HydraGPlusFiveByThreeSoundAssetMap	assetMap_GPlus5x3Sounds;

		// PhantomSprites
		protected PhantomSprite	pSprite_FiveOfAKindBanner;
		protected PhantomSprite	pSprite_WrapAroundLogoPaylineAnimation;
		protected PhantomSprite	pSprite_Retrigger;
		protected PhantomSprite pSprite_ReelFrame = new PhantomSprite();	
		protected PhantomSprite pSprite_FeatureTimer = new PhantomSprite();
		protected PhantomSprite[] pSprites_ReelAnticipations;

		// Variables
		protected int iFeatureType;
		// Reel set ids, as in HydraWrapAroundSlotEnums (REEL_SET_MAIN, REEL_SET_FREE).
		protected const int SET_ID_BASEGAME = HydraWrapAroundSlotEnums.REEL_SET_MAIN;
		protected const int SET_ID_FREEGAME = HydraWrapAroundSlotEnums.REEL_SET_FREE;
		/// <summary>
		/// Index into pSamples_StoryboardMusic of the track StartStoryboardMusic last started;
		/// StopStoryboardMusic fades that same track.
		/// </summary>
		protected int iCurrentReelSpinTrack;
		[NonSerialized]
		protected int nBonusSymbolsLanded;
		protected RandomWithoutRepeat RWOR_StoryboardRandomizer;

		// Objects
		[NonSerialized]
		protected bool[][][] bExpandingLocations = new bool[2][][];
		[NonSerialized]
		protected int[][][] iRevealLocationSymbols = new int[2][][];
		[NonSerialized]
		protected int[] validRevealIDs = new int[0];
		/// <summary>
		/// Cursor for the Force Reveals cheat into validRevealIDs; -1 means no reveal is forced.
		/// </summary>
		int revealIndex = -1;
		/// <summary>
		/// Set when free spins are triggered again during free spins. AddPostPayBonusRoundsToQueue
		/// reads it so that the tally and transition out are not queued on the spin that adds more
		/// spins.
		/// </summary>
		protected bool bHasRetriggered;

		#endregion Variables

		public HydraWrapAroundSlotGame() {
		}

		#region Abstract Methods

		protected abstract int GetBonusSymbolIndex();
		protected abstract int GetNumberOfBonusSymbolsToTriggerFreeSpins();
		protected abstract int GetFeatureSymbolIndex();
		protected abstract int GetFeatureType();

		#endregion Abstract Methods

		#region Init Methods

		public override void InitPreAssetVariables() {
			base.InitPreAssetVariables();

			// Read once here, before any asset-based init. InitCheatWindow, InitFeatureVariables
			// and GetPaylineRenderer all branch on it.
			iFeatureType = GetFeatureType();
		}

		protected override void InitPaylineConfigData() {
			pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("HydraWrapAroundPaylineConfiguration_20Lines"));

			// Each configured shape counts once per reel, because a wrap-around line can begin on
			// any of the five reels. For example, 4 shapes × 5 reels = 20 paylines, and the bet
			// count matches that total.
			m_iNumberOfPaylines = pPaylineConfigData.GetPaylineShapes().Length * iNumberOfReels;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iLinesPerBet = 2;
		}

		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) {
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

			assetMap_HydraWrapAround			= new HydraWrapAroundAssetMap(pLoadedBundles["HydraWrapAround.unity3d"], stageWidth, stageHeight);
			assetMap_GPlusSounds				= new HydraGPlusSoundAssetMap(pLoadedBundles["HydraGPlusSounds.unity3d"], stageWidth, stageHeight);
			assetMap_GPlus5x3Sounds				= new HydraGPlusFiveByThreeSoundAssetMap(pLoadedBundles["HydraGPlusFiveByThreeSlimSounds.unity3d"], stageWidth, stageHeight);
		}

		protected override void InitBaseGameCoords() {
			base.InitBaseGameCoords();
			
			// Add background rect
			pList_HydraBaseCoords.ReplaceAt(0, assetMap_HydraWrapAround.cl_HydraWrapAround.GetRect(0));
		}

		protected override void InitCheatWindow() {
			base.InitCheatWindow();

			pCheatWindow.AddCustomCheat("Bonus Symbols"
				, TriggerBonusSymbols
				, true);
			pCheatWindow.AddCustomCheat("Feature Symbol"
				, TriggerFeatureSymbols
				, true);

			// The reveal cheat is only offered when the math model's feature type is reveal;
			// expanding games get only the two symbol cheats.
			if(iFeatureType == HydraWrapAroundMathModel.FEATURE_TYPE_REVEAL) {
				pCheatWindow.AddCustomCheat("Force Reveals"
					, TriggerForceReveals
					, true);
			}
		}

		protected virtual void TriggerBonusSymbols(ButtonEvent e) {
			int iSetID = GetCurrentReelSetID();
			int i = 0;
			HydraReelSet pSet = pListReelSets.At(iSetID);
			// One stop per reel; each inner array has a single entry, the reel position chosen so
			// the bonus symbol lands in view.
			int[][] iReelStops = new int[pSet.GetNumberOfReels()][];

			for(i = 0; i < pSet.GetNumberOfReels(); i++) {
				iReelStops[i] = new int[1];
				iReelStops[i][0] = pSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(GetBonusSymbolIndex());
				// The reel is moved to the chosen stop right away as well as being recorded for
				// CheatAllReels, so both the current position and the forced stop agree.
				pSet.GetReel(i).SetReelPosition(iReelStops[i][0]);
			}
			
			// CheatAllReels takes the full set of stops, and SetReelsToCheat then applies them to
			// the next spin of this set.
			pSet.CheatAllReels(iReelStops);
			pSet.SetReelsToCheat();
		}

		protected virtual void TriggerFeatureSymbols(ButtonEvent e) {
			int iSetID = GetCurrentReelSetID();
			int i = 0;
			HydraReelSet pSet = pListReelSets.At(iSetID);
			int[][] iReelStops = new int[pSet.GetNumberOfReels()][];

			for(i = 0; i < pSet.GetNumberOfReels(); i++) {
				iReelStops[i] = new int[1];
				// Same flow as TriggerBonusSymbols, but each reel is aimed at the feature symbol
				// returned by GetFeatureSymbolIndex.
				iReelStops[i][0] = pSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(GetFeatureSymbolIndex());
				pSet.GetReel(i).SetReelPosition(iReelStops[i][0]);
			}

			pSet.CheatAllReels(iReelStops);
			pSet.SetReelsToCheat();
		}

		protected virtual void TriggerForceReveals(ButtonEvent e) {
			// Each press moves to the next ID, and stepping past the end goes back to -1 ("NONE").
			// With three IDs the cycle is 0, 1, 2, -1, 0. With an empty array every press resets
			// to -1.
			revealIndex++;
			if(revealIndex >= validRevealIDs.Length) {
				revealIndex = -1;
			}
			PhantomLog.Debug("Force Reveals now set to: " + (revealIndex < 0 ? "NONE" : validRevealIDs[revealIndex].ToString()));
		}

		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs) {
			// The reel set must be a HydraWrapAroundReelSet: CalibrateFreeSpins,
			// CalibrateNormalSpins and PlayExpandingAnimations cast to that type.
			HydraWrapAroundReelSet pSet = new HydraWrapAroundReelSet(true);
			int i = 0;

			pSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			pSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);

			pSet.SetReelSetID(iSetID);
			pSet.SetUsePaylineColorOnMessageText(false);
			pSet.AttachPaylineShapes(paylines);
			pSet.AttachPaylineColors(paylineColors);
			pSet.SetBetPerLine(betPerLine);
			pSet.SetPaylinesBetCount(m_iPaylinesBetCount);

			if (CONFIG_UsingInGameDashboard) {
				// Set 0 takes its message width from rect 26 and any other set from rect 23, the
				// same rects InitMessageRects gives each set's dashboard message.
				int index = (iSetID == 0 ? 26 : 23);
				pSet.SetMessageFont(assetMap_HydraWrapAround.pFont_Message);
				pSet.SetMessageDrawWithinWidth(assetMap_HydraWrapAround.cl_HydraWrapAround.GetRect(index).w);
			}

			for(i = 0; i < iNumberOfReels; i++) {
				// Each reel gets its own probability strip reelProbs[i] and a rect from
				// GetRectForReel; the loop relies on reelProbs having at least iNumberOfReels
				// entries.
				HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], iNumberOfRows, GetRectForReel(iSetID, i), true);
				reel.SetReelStopSound(assetMap_HydraBase.pSample_reelstop);
				pSet.Add(reel);
			}

			// Attach PaylineRenderer
			pSet.AttachPaylineRenderer(GetPaylineRenderer());

			// Set 1 starts hidden, inactive and silent on line info, so only the other set shows
			// at start. CalibrateFreeSpins and CalibrateNormalSpins swap these flags later.
			if(iSetID == 1) {
				pSet.SetIsActive(false);
				pSet.SetIsVisible(false);
				pSet.SetDoBroadcastLineInfo(false);
			}
			else {
				pSet.SetIsActive(true);
				pSet.SetIsVisible(true);
				pSet.SetDoBroadcastLineInfo(true);
			}

			// Init runs after every reel and the renderer are attached. The set then goes to the
			// end of pListReelSets, so its list position follows call order.
			pSet.Init();
			pListReelSets.Add(pSet);
		}

		public override void InitPaycharts() {
			m_pPaychartObject = new HydraPaychart();

			m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());

			PhantomTexture[] pTextures_Previous			= assetMap_HydraWrapAround.pTextures_PreviousButton; 	// helpPreviousUp + helpPreviousOver
			PhantomTexture[] pTextures_ReturnToGame		= assetMap_HydraWrapAround.pTextures_ReturnToGame;		// helpReturnToGameUp + helpReturnToGameOver
			PhantomTexture[] pTextures_Next				= assetMap_HydraWrapAround.pTextures_NextButton;			// helpNextUp + helpNextOver

			// Navigation slots 0, 1 and 2 are previous, return-to-game and next, placed on coord
			// rects 18, 16 and 17. Each button is centered on its own rect.
			m_pPaychartObject.ActivateNavigationButton(0, pTextures_Previous, assetMap_HydraWrapAround.cl_HydraWrapAround.GetNewRect(18), assetMap_HydraWrapAround.cl_HydraWrapAround.GetNewRect(18).Center(), assetMap_HydraBase.pSample_helpPrevious);
			m_pPaychartObject.ActivateNavigationButton(1, pTextures_ReturnToGame, assetMap_HydraWrapAround.cl_HydraWrapAround.GetNewRect(16), assetMap_HydraWrapAround.cl_HydraWrapAround.GetNewRect(16).Center(), assetMap_HydraBase.pSample_helpReturnToGame);
			m_pPaychartObject.ActivateNavigationButton(2, pTextures_Next, assetMap_HydraWrapAround.cl_HydraWrapAround.GetNewRect(17), assetMap_HydraWrapAround.cl_HydraWrapAround.GetNewRect(17).Center(), assetMap_HydraBase.pSample_helpNext);

			m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_help);
		}

		public override void InitPhantomSprites() {
			base.InitPhantomSprites();

			// Init ReelFrame sprite
			pSprite_ReelFrame.CreateFromPhantomTexture(assetMap_HydraWrapAround.pTexture_ReelFrame);
			pSprite_ReelFrame.SetMidPosition(assetMap_HydraWrapAround.cl_HydraWrapAround.GetMidPoint(1));
			// The frame and the logo animation start fully visible. The logo is hidden during free
			// spins by CalibrateFreeSpins.
			pSprite_ReelFrame.SetFadeLevel(1.0f);

			// Init WrapAlroundLogoPaylineAnimation sprite
			pSprite_WrapAroundLogoPaylineAnimation = new PhantomSprite();
			pSprite_WrapAroundLogoPaylineAnimation.CreateFromTileMap(assetMap_HydraWrapAround.pTileMap_WrapAroundLogoAnim);
			pSprite_WrapAroundLogoPaylineAnimation.SetMidPosition(assetMap_HydraWrapAround.cl_HydraWrapAround.GetMidPoint(15));
			pSprite_WrapAroundLogoPaylineAnimation.SetFadeLevel(1.0f);

			pSprite_FiveOfAKindBanner = CreateFiveOfAKindSprite();

			pSprite_Retrigger = new PhantomSprite();
			pSprite_Retrigger.CreateFromPhantomTexture(assetMap_HydraWrapAround.pTexture_Retrigger);
			pSprite_Retrigger.SetMidPosition(assetMap_HydraWrapAround.cl_HydraWrapAround.GetMidPoint(14));
			// The retrigger graphic starts transparent and only appears when PlayRetriggerGraphics
			// queues its fade and scale.
			pSprite_Retrigger.SetFadeLevel(0.0f);
		}

		public override void InitCelebrations() {
			base.InitCelebrations();

			// The manager created by the base call is replaced here, so every setting below
			// applies to this five-by-three manager.
			pSlotCelebrationManager = new HydraGPlusFiveByThreeSlotCelebrations(ShowAsCash);

			HydraGPlusFiveByThreeSlotCelebrations pCelebManager = pSlotCelebrationManager as HydraGPlusFiveByThreeSlotCelebrations;
			
			CoordLoader cl_Bigwin	= assetMap_HydraWrapAround.cl_HydraWrapAround;
			PhantomRect innerRect	= cl_Bigwin.GetRect(28);
			PhantomRect outerRect	= cl_Bigwin.GetRect(29);
			
			pCelebManager.InitCelebrationCountupFont(assetMap_HydraWrapAround.pFont_BigWinMeter, outerRect);

			// The win meter fonts are only set up when the in-game dashboard is in use, matching
			// the dashboard checks in InitReelSet and GetPaylineRenderer.
			if (CONFIG_UsingInGameDashboard) {
				pCelebManager.InitWinFonts(assetMap_HydraWrapAround.pFont_BigWinMeter, assetMap_HydraWrapAround.pFont_BigWinMeter
											, cl_Bigwin.GetRect(24), cl_Bigwin.GetRect(19));
			}

			pCelebManager.AddMainTexture(assetMap_HydraWrapAround.pTexture_BigWinPanel, 1, innerRect);
			pCelebManager.AddMainAreaCelebrationCountup(1, outerRect);
			pCelebManager.AddMainParticleSystem(assetMap_HydraBase.pParticle_CoinSpray, 1);

			// Init big win sounds
			pCelebManager.SetBigWinSounds(assetMap_GPlusSounds.pSample_GPLUSBigWin);
			pCelebManager.SetBangups(assetMap_GPlusSounds.pSample_BangUps);
			pCelebManager.SetStingers(assetMap_GPlusSounds.pSample_Stingers);
		}

		public override void InitPostAssetVariables() {
			base.InitPostAssetVariables();

			// Order matters: InitMessageRects and InitAnticipationSprites read pListReelSets, so
			// the reel sets must already exist. InitFeatureVariables must come before
			// ResetFeatureVariables, because the reset writes into the inner arrays that Init
			// allocates; reversing them would fail on null entries.
			InitMessageRects();

			// The range covers every storyboard track index, from 0 up to the track count.
			RWOR_StoryboardRandomizer = new RandomWithoutRepeat(0, assetMap_GPlusSounds.pSamples_StoryboardMusic.Length);
			InitAnticipationSprites();
			// Line changing is switched off, so the payline count from InitPaylineConfigData stays
			// fixed.
			bAllowLineChanging = false;
			InitFeatureVariables();
			ResetFeatureVariables();
		}

		#endregion Init Methods

		protected override void ResetSpinBasedVariables() {
			// The start time is taken before the base reset so the logo animation is queued from
			// the moment the spin began.
			float fTimeToStart = PhantomUtil.PhantomGetTimeMS();
			base.ResetSpinBasedVariables();
			bHasRetriggered = false;
			bIsDoingAnticipations = false;
			nBonusSymbolsLanded = 0;
			StopAnticipationSound();

			// The logo animation is restarted only when the previous run has finished, so a quick
			// spin does not stack a second run on the first. Insta spins skip it. It plays tiles 0
			// to the last tile.
			if(!bInstaSpinsEnabled && pSprite_WrapAroundLogoPaylineAnimation.ActionsComplete()) {
				int iLastTile = pSprite_WrapAroundLogoPaylineAnimation.GetNumberOfTiles() - 1;
				pSprite_WrapAroundLogoPaylineAnimation.QueueTileMapAnimation(fTimeToStart, 0, iLastTile, 8.0f);
			}
		}

		protected override void PostSpinCleanup() {
			base.PostSpinCleanup();

			if(bIsDoingAnticipations) {
				StopAllAnticipations();
				bIsDoingAnticipations = false;
			}
		}

		public override void HandleReelLandedEvent(int iSetID, int iReelID) {
			base.HandleReelLandedEvent(iSetID, iReelID);

			HydraReelSet pSet = pListReelSets.At(iSetID);

			if(bIsDoingAnticipations) {
				// The landed reel's anticipation is cleared. The sound is stopped here for every
				// reel but the last; after the last reel it keeps playing until
				// ResetSpinBasedVariables stops it on the next spin.
				StopAnticipations(pSet, iReelID);

				if(iReelID < pSet.GetNumberOfReels() - 1) {
					StopAnticipationSound();
				}
			}

			// Reels stop in order: each landing asks the next reel to stop, so reel 0 landing
			// starts the stop of reel 1, and so on.
			if(iReelID < pSet.GetNumberOfReels() - 1) {
				pSet.StopReel(iReelID + 1);
			}

			// Remaining reels plus reels already showing a bonus must exceed 2 before the bonus
			// check runs. With 5 reels and none landed, reel 2 gives 5-2+0=3 and is checked, while
			// reel 3 gives 2 and is not. On the last reel (4) with 2 landed, 1+2=3 is checked.
			if(pSet.GetNumberOfReels() - iReelID + nBonusSymbolsLanded > 2) {
				HandlePossibilityOfBonusSymbolLanding(pSet, iReelID);
			}
		}

		protected override void EndPaylineCycling() {
			base.EndPaylineCycling();

			// The expanding or reveal arrays are cleared once the win display ends, so the next
			// feature starts from an empty grid.
			ResetFeatureVariables();
		}

		public override float GetPaylineCycleInterval() {
			// One payline is shown per 1000 ms; GetPaylineRenderer passes this same value to the
			// renderer as its cycle rate.
			return 1000f;
		}

		public override void UpdateGame() {
			base.UpdateGame();

			pSprite_ReelFrame.Update();
			pSprite_FiveOfAKindBanner.Update();
			pSprite_WrapAroundLogoPaylineAnimation.Update();
			pSprite_Retrigger.Update();

			for(int i = 0; i < pSprites_ReelAnticipations.Length; i++) {
				pSprites_ReelAnticipations[i].Update();
			}
		}

		public override void RenderSymbolOverlayLayer() {
			base.RenderSymbolOverlayLayer();
			
			for(int i = 0; i < pSprites_ReelAnticipations.Length; i++) {
				pSprites_ReelAnticipations[i].Draw();
			}

			// The feature timer sprite is advanced here rather than in UpdateGame. The dummy
			// action queued by InitExpandingSymbolBonus or InitRevealSymbolBonus therefore moves
			// forward as this layer is rendered.
			pSprite_FeatureTimer.Update();
		}

		public override void RenderReelPlateLayer() {
			base.RenderReelPlateLayer();

			HydraReelSet pSet = pListReelSets.At(GetCurrentReelSetID());
			// The cast relies on GetPaylineRenderer having built a HydraWrapAroundPaylineRenderer
			// for this set.
			HydraWrapAroundPaylineRenderer pRenderer = pSet.GetPaylineRenderer() as HydraWrapAroundPaylineRenderer;

			// The renderer's plate layer is drawn first, then the reel frame and logo animation on
			// top of it.
			pRenderer.RenderReelPlateLayer();

			pSprite_ReelFrame.Draw();
			pSprite_WrapAroundLogoPaylineAnimation.Draw();
		}

		protected override void RenderCelebrationWinMeters() {
			base.RenderCelebrationWinMeters();

			// Draw HydraPaylineRenderer DashBar
			HydraReelSet pSet = pListReelSets.At(GetCurrentReelSetID());
			HydraWrapAroundPaylineRenderer pRenderer = pSet.GetPaylineRenderer() as HydraWrapAroundPaylineRenderer;
			pRenderer.RenderDashboard();
		}

		public override void RenderGameOverlay() {
			base.RenderGameOverlay();

			pSprite_FiveOfAKindBanner.Draw();
			pSprite_Retrigger.Draw();
		}

		public override void RenderBonusRound() {
			base.RenderBonusRound();

			RenderGameLayers();
		}

		public override void StartStoryboardMusic(float fFadeInTime) {
			// Music starts only outside free spins. The track comes from
			// RWOR_StoryboardRandomizer, and its index is kept so StopStoryboardMusic fades the
			// same track.
			if(!IsDoingFreeSpins) {
				iCurrentReelSpinTrack = RWOR_StoryboardRandomizer.GetNextIndex();
				assetMap_GPlusSounds.pSamples_StoryboardMusic[iCurrentReelSpinTrack].Play();
			}
		}

		public override void StopStoryboardMusic(float fFadeOutTime) {
			// A fade-out is queued only when the chosen track exists and is playing, and insta
			// spins are off.
			if(!bInstaSpinsEnabled && assetMap_GPlusSounds.pSamples_StoryboardMusic[iCurrentReelSpinTrack] != null && assetMap_GPlusSounds.pSamples_StoryboardMusic[iCurrentReelSpinTrack].IsPlaying(0)) {
				assetMap_GPlusSounds.pSamples_StoryboardMusic[iCurrentReelSpinTrack].SetFadeOut(fFadeOutTime, -1f, 8);
			}
		}

		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
			base.AddPrePayBonusRoundsToQueue(theQueue);

			// A trigger during free spins adds a retrigger bonus and sets bHasRetriggered. A
			// trigger in the base game queues the transition in and then the free-spin bonus, in
			// that order.
			if(WereFreeSpinsTriggeredThisSpin()) {
				if(IsDoingFreeSpins) {
					bHasRetriggered = true;
					AddRetriggerBonusToQueue(theQueue);
				}
				else {
					AddTransInBonusToQueue(theQueue);
					AddFreeSpinsBonusToQueue(theQueue);
				}
			}

			// A feature bonus is queued on every spin for this game's feature type. Whether it
			// does anything is decided later in its Init method, which checks for feature symbols
			// on the reels.
			if(iFeatureType == HydraWrapAroundMathModel.FEATURE_TYPE_EXPANDING) {
				AddExpandingSymbolBonusToQueue(theQueue);
			}
			else if(iFeatureType == HydraWrapAroundMathModel.FEATURE_TYPE_REVEAL) {
				AddRevealSymbolBonusToQueue(theQueue);
			}

			// Queued on every spin. InitFiveOfAKindBonus only plays the banner when a five-symbol
			// payline exists.
			AddFiveOfAKindBonusToQueue(theQueue);
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
			base.AddPostPayBonusRoundsToQueue(theQueue);

			// The tally and transition out are queued only on the free-spin round that leaves zero
			// spins, and not when that same spin retriggered.
			if(IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered) {
				AddTallyAndTransOutBonusToQueue(theQueue);
			}
		}

		#region Bonus Methods

		public override void InitBonusTriggered() {
			base.InitBonusTriggered();
			int iBonusID = GetCurrentBonusID();
			switch(iBonusID) {
				// Trans-in and retrigger play the bell when their trigger is shown; retrigger also
				// starts the retrigger graphic that UpdateRetriggerBonus later waits on.
				case HydraWrapAroundReelSlotAPI.WA_BONUS_TRANS_IN: InitTransInBonusTriggered(); break;
				case HydraWrapAroundReelSlotAPI.WA_BONUS_RETRIGGER: InitRetriggerBonusTriggered(); break;
				default: break;
			}

		}

		public override void InitBonus() {
			base.InitBonus();
			int iBonusID = GetCurrentBonusID();
			// Bonus IDs not listed here, such as the free-spin bonus, get no extra init from this
			// class.
			switch(iBonusID) {
				// Specialized Bonuses
				case HydraWrapAroundReelSlotAPI.WA_BONUS_FIVE_OF_A_KIND: InitFiveOfAKindBonus(); break;

				// Standardized Bonuses
				case HydraWrapAroundReelSlotAPI.WA_BONUS_TRANS_IN: InitTransInBonus(); break;
				case HydraWrapAroundReelSlotAPI.WA_BONUS_CLICK_TO_CONTINUE: InitClickToContinueBonus(); break;
				case HydraWrapAroundReelSlotAPI.WA_BONUS_RETRIGGER: InitRetriggerBonus(); break;
				case HydraWrapAroundReelSlotAPI.WA_BONUS_TALLY_AND_TRANS_OUT: InitTallyAndTransOutBonus(); break;
				case HydraWrapAroundReelSlotAPI.WA_BONUS_EXPANDING_SYMBOL: InitExpandingSymbolBonus(); break;
				case HydraWrapAroundReelSlotAPI.WA_BONUS_REVEAL_SYMBOL: InitRevealSymbolBonus(); break;
				default: break;
			}
		}

		public override void UpdateBonus() {
			base.UpdateBonus();
			int iBonusID = GetCurrentBonusID();
			switch(iBonusID) {
				// Specialized Bonuses
				case HydraWrapAroundReelSlotAPI.WA_BONUS_FIVE_OF_A_KIND: UpdateFiveOfAKindBonus(); break;

				// Standardized Bonuses
				case HydraWrapAroundReelSlotAPI.WA_BONUS_TRANS_IN: UpdateTransInBonus(); break;
				case HydraWrapAroundReelSlotAPI.WA_BONUS_CLICK_TO_CONTINUE: UpdateClickToContinueBonus(); break;
				case HydraWrapAroundReelSlotAPI.WA_BONUS_RETRIGGER: UpdateRetriggerBonus(); break;
				case HydraWrapAroundReelSlotAPI.WA_BONUS_TALLY_AND_TRANS_OUT: UpdateTallyAndTransOutBonus(); break;
				case HydraWrapAroundReelSlotAPI.WA_BONUS_EXPANDING_SYMBOL: UpdateExpandingSymbolBonus(); break;
				case HydraWrapAroundReelSlotAPI.WA_BONUS_REVEAL_SYMBOL: UpdateRevealSymbolBonus(); break;
				default: break;
			}
		}

		#endregion Bonus Methods

		protected virtual void InitAnticipationSprites() {
			HydraReelSet pSet = pListReelSets.At(0);

			// One sprite per reel of set 0. Both sets use the same reel rects (see
			// GetRectForReel), so these sprites cover either set.
			pSprites_ReelAnticipations = new PhantomSprite[pSet.GetNumberOfReels()];

			for(int i = 0; i < pSprites_ReelAnticipations.Length; i++) {
				pSprites_ReelAnticipations[i] = new PhantomSprite();
				pSprites_ReelAnticipations[i].SetMidPosition(GetRectForReel(0, i).Center());
				pSprites_ReelAnticipations[i].CreateFromAnimatingTileMap(assetMap_HydraWrapAround.pAnim_Anticipation);
				// Sprites start hidden; HandleAnticipations raises the fade to show one, and
				// StopAnticipations hides it again.
				pSprites_ReelAnticipations[i].SetFadeLevel(0.0f);
			}
		}

		protected virtual void InitFeatureVariables() {
			int i, j;
			// Only the array for the active feature type is allocated; the other keeps null inner
			// entries, so code for the other feature must not touch it. Rows get iNumberOfRows+1
			// slots because rows are addressed from 1.
			if(iFeatureType == HydraWrapAroundMathModel.FEATURE_TYPE_EXPANDING) {
				for(i = 0; i < 2; i++) {
					bExpandingLocations[i] = new bool[iNumberOfReels][];
					for(j = 0; j < iNumberOfReels; j++) {
						bExpandingLocations[i][j] = new bool[iNumberOfRows+1];
					}
				}
			}
			else if(iFeatureType == HydraWrapAroundMathModel.FEATURE_TYPE_REVEAL) {
				for(i = 0; i < 2; i++) {
					iRevealLocationSymbols[i] = new int[iNumberOfReels][];
					for(j = 0; j < iNumberOfReels; j++) {
						iRevealLocationSymbols[i][j] = new int[iNumberOfRows+1];
					}
				}
			}
		}

		protected virtual void ResetFeatureVariables() {
			int i, j, k;
			if(iFeatureType == HydraWrapAroundMathModel.FEATURE_TYPE_EXPANDING) {
				for(i = 0; i < 2; i++) {
					for(j = 0; j < iNumberOfReels; j++) {
						for(k = 0; k < iNumberOfRows+1; k++) {
							bExpandingLocations[i][j][k] = false;
						}
					}
				}
			}
			else if(iFeatureType == HydraWrapAroundMathModel.FEATURE_TYPE_REVEAL) {
				for(i = 0; i < 2; i++) {
					for(j = 0; j < iNumberOfReels; j++) {
						for(k = 0; k < iNumberOfRows+1; k++) {
							// -1 marks a cell with no reveal; SetRevealFeatureTypes only changes
							// cells at 0 or above.
							iRevealLocationSymbols[i][j][k] = -1;
						}
					}
				}
			}
		}

		protected virtual void InitMessageRects() {
			for(int i = 0; i < pListReelSets.Size(); i++) {
				int index;

				HydraReelSet pSet = pListReelSets.At(i);
				// The base set's dashboard message uses rect 26 and any other set uses rect 23.
				index = (i == SET_ID_BASEGAME ? 26 : 23);

				pSet.SetDashboardMessageRect(assetMap_HydraWrapAround.cl_HydraWrapAround.GetRect(index));
			}
		}

		#region Creation Methods

		protected virtual HydraPaylineRenderer GetPaylineRenderer() {
			float fThickness = 9f;
			// Payline thickness and highlighter thickness share one value so line and box strokes
			// match.
			HydraWrapAroundPaylineRenderer pRenderer = new HydraWrapAroundPaylineRenderer(null, assetMap_HydraWrapAround.pTexture_WinBoxInner, assetMap_HydraWrapAround.pTexture_WinBoxOuter);
			pRenderer.AttachDoingFreeSpinsDelegate(DoingFreeSpins);
			pRenderer.SetPaylineThickness(fThickness);
			pRenderer.SetHighlighterThickness(fThickness);

			pRenderer.SetCoordLoader(assetMap_HydraWrapAround.cl_HydraWrapAround);

			pRenderer.SetNumberOfPaylines(pPaylineConfigData.GetPaylineShapes().Length); // Need a visual designation of the win of a payline as it progresses through cycle 
			pRenderer.SetPaylineCycleRate(GetPaylineCycleInterval());
			pRenderer.SetReelHighlights(assetMap_HydraWrapAround.pTexture_ReelOuterStrokeOverlay, assetMap_HydraWrapAround.pTexture_ReelInnerColorOverlay, assetMap_HydraWrapAround.pAnim_ReelColorFlash);
			if(CONFIG_UsingInGameDashboard) {
				pRenderer.SetDashBar(assetMap_HydraWrapAround.pTileMap_MessageBarOverlay);
			}

			// Zig-zag payboxes and the expanding symbol type are only set for the expanding
			// feature.
			if(iFeatureType == HydraWrapAroundMathModel.FEATURE_TYPE_EXPANDING) {
				pRenderer.SetExpandingPayboxes(assetMap_HydraWrapAround.pTexture_ZigZagWinBoxInner, assetMap_HydraWrapAround.pTexture_ZigZagWinBoxOuter);
				pRenderer.SetExpandingSymbolType(GetFeatureSymbolIndex());
			}

			return pRenderer;
		}

		protected virtual PhantomRect GetRectForReel(int iSetID, int iReelID) {
			int index = -1;
			// Reels 0 to 4 map to coord rects 8 to 12, whatever the set ID, so both sets share the
			// same reel positions. Any other reel ID leaves index at -1.
			switch(iReelID) {
				case 0: index = 8; break;
				case 1: index = 9; break;
				case 2: index = 10; break;
				case 3: index = 11; break;
				case 4: index = 12; break;
				default: break;
			}

			return assetMap_HydraWrapAround.cl_HydraWrapAround.GetRect(index);
		}

		#endregion Creation Methods

		#region Anticipation Methods

		protected virtual int GetCurrentReelSetID() {
			// Free spins always use the free set and everything else the base set; every query of
			// "the current set" in this class goes through here.
			if(IsDoingFreeSpins) {
				return SET_ID_FREEGAME;
			}

			return SET_ID_BASEGAME;
		}

		protected virtual void HandlePossibilityOfBonusSymbolLanding(HydraReelSet pSet, int iReelID) {
			// Any number of bonus symbols on this reel counts once toward nBonusSymbolsLanded.
			if(pSet.GetNumberOfSymbolsOnReel(iReelID, GetBonusSymbolIndex()) > 0) {
				HandleBonusSymbolLanded(pSet, iReelID);
			}

			if(nBonusSymbolsLanded >= GetNumberOfBonusSymbolsNecessaryToShowAnticipation()) {
				// With non-adjacent triggers, one short of the trigger anywhere is enough. With
				// adjacent triggers, every reel landed so far must have shown a bonus. For
				// example, with 3 needed, bonuses on reels 0 and 1 give count 2 after reel 1
				// (1+1==2), so reel 2 gets the anticipation.
				if(!GameDoesAdjacentBonusTriggers() || iReelID + 1 == nBonusSymbolsLanded) {
					HandleAnticipations(pSet, iReelID, iReelID + 1);
				}
			}
		}

		protected virtual void HandleBonusSymbolLanded(HydraReelSet pSet, int iReelID) {
			nBonusSymbolsLanded++;
		}

		protected virtual void StopAllAnticipations() {
			HydraReelSet pSet = pListReelSets.At(GetCurrentReelSetID());

			for(int iReelID = 0; iReelID < pSet.GetNumberOfReels(); iReelID++) {
				StopAnticipations(pSet, iReelID);
			}
		}

		protected virtual void StopAnticipations(HydraReelSet pSet, int iReelID) {
			float fTimeToStart = PhantomUtil.PhantomGetTimeMS();
			if(!bInstaSpinsEnabled) {
				// The queue is cleared first so a pending start cannot show the sprite again after
				// this stop. In insta spins nothing is done, because HandleAnticipations never
				// starts a sprite then.
				pSprites_ReelAnticipations[iReelID].ClearActionsQueue();
				pSprites_ReelAnticipations[iReelID].SetFadeLevel(0.0f);
				pSprites_ReelAnticipations[iReelID].QueueStopAnimation(fTimeToStart);
			}
		}

		protected virtual void HandleAnticipations(HydraReelSet pSet, int iReelID, int iNextReelID) {
			// No anticipation in insta spins, during a skill stop, or when the landed reel was the
			// last one.
			if(bInstaSpinsEnabled || m_bDoingSkillStop || iNextReelID >= pSet.GetNumberOfReels()) {
				return;
			}

			bIsDoingAnticipations = true;
			if(iNextReelID < pSet.GetNumberOfReels()) {
				float fTimeToStart = PhantomUtil.PhantomGetTimeMS();
				pSprites_ReelAnticipations[iNextReelID].SetFadeLevel(1.0f);
				pSprites_ReelAnticipations[iNextReelID].QueueStartAnimation(fTimeToStart);

				// HandleReelLandedEvent has already issued a plain StopReel for this reel before
				// reaching here; this second call passes the anticipation delay.
				pSet.StopReel(iNextReelID, GetAnticipationStopDelay());

				PlayAnticipationSound();
			}
		}

		protected virtual float GetAnticipationStopDelay() {
			// Delay in milliseconds, the unit of PhantomGetTimeMS, that the reel after a near
			// trigger waits before it stops.
			return 1500f;
		}

		protected virtual void PlayAnticipationSound() {
			assetMap_GPlus5x3Sounds.pSample_Anticipation.Play();
		}

		protected virtual void StopAnticipationSound() {
			assetMap_GPlus5x3Sounds.pSample_Anticipation.Stop();
		}

		#endregion Anticipation Methods

		#region Feature Bonus Methods
		
		#region Queue Methods

		protected virtual int GetNumberOfBonusSymbolsNecessaryToShowAnticipation() {
			// Anticipation starts one bonus short of the trigger; with 3 symbols needed it starts
			// after 2 reels with bonuses.
			return GetNumberOfBonusSymbolsToTriggerFreeSpins() - 1;
		}

		protected virtual bool WereFreeSpinsTriggeredThisSpin() {
			int iSetID = GetCurrentReelSetID();
			HydraReelSet pSet = pListReelSets.At(iSetID);
			// Passing the reel count as the "through" limit counts bonus symbols over all reels,
			// subject to the adjacent-trigger rule.
			int nBonusSyms = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iSetID, pSet.GetNumberOfReels());
			return nBonusSyms >= GetNumberOfBonusSymbolsToTriggerFreeSpins();
		}

		protected virtual void InitTransInBonusTriggered() {
			assetMap_HydraBase.pSAmple_ZBELL_03a2.Play();
		}

		protected virtual void InitRetriggerBonusTriggered() {
			assetMap_HydraBase.pSAmple_ZBELL_03a2.Play();
			PlayRetriggerGraphics();
		}

		protected virtual bool WillABigWinShow() {
			// Asks the celebration manager whether the total win on the current bet would reach a
			// big-win celebration.
			return (pSlotCelebrationManager as HydraGPlusSlotCelebrations).IsCelebrationPossible(GetTotalBetAmount(true), GetDummyTotalWinAmount());
		}

		protected virtual PhantomSprite CreateFiveOfAKindSprite() {
            PhantomSprite pSprite = new PhantomSprite();
            pSprite.CreateFromPhantomTexture(assetMap_HydraWrapAround.pTexture_FiveOfAKind);
            // The banner shares coord midpoint 14 with the retrigger graphic and starts
            // transparent until InitFiveOfAKindBonus fades it in.
            pSprite.SetMidPosition(assetMap_HydraWrapAround.cl_HydraWrapAround.GetMidPoint(14));
            pSprite.SetFadeLevel(0f);
            return pSprite;
        }

		protected virtual void AddExpandingSymbolBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation pBonusInfo			= new BonusInformation();
			pBonusInfo.bHideHUDItems			= false;
			pBonusInfo.bNeedsToShowPaylineInfo	= false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType				= BonusRoundTasks.BONUS;
			// The feature and five-of-a-kind entries differ only in their unique ID; timings come
			// from the lookup methods below.
			pBonusInfo.iUniqueID				= HydraWrapAroundReelSlotAPI.WA_BONUS_EXPANDING_SYMBOL;
			pBonusInfo.fTimeToShowTriggered		= GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf	= GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue	= false;
			pBonusInfo.line.winningLineType		= WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue(pBonusInfo, theQueue);
		}

		protected virtual void AddRevealSymbolBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation pBonusInfo			= new BonusInformation();
			pBonusInfo.bHideHUDItems			= false;
			pBonusInfo.bNeedsToShowPaylineInfo	= false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType				= BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID				= HydraWrapAroundReelSlotAPI.WA_BONUS_REVEAL_SYMBOL;
			pBonusInfo.fTimeToShowTriggered		= GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf	= GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue	= false;
			pBonusInfo.line.winningLineType		= WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue(pBonusInfo, theQueue);
		}

		protected virtual void AddFiveOfAKindBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation pBonusInfo			= new BonusInformation();
			pBonusInfo.bHideHUDItems			= false;
			pBonusInfo.bNeedsToShowPaylineInfo	= false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType				= BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID				= HydraWrapAroundReelSlotAPI.WA_BONUS_FIVE_OF_A_KIND;
			pBonusInfo.fTimeToShowTriggered		= GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf	= GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue	= false;
			pBonusInfo.line.winningLineType		= WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue(pBonusInfo, theQueue);
		}

		protected virtual void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation pBonusInfo			= new BonusInformation();
			pBonusInfo.bHideHUDItems			= false;
			pBonusInfo.bNeedsToShowPaylineInfo	= false;
			pBonusInfo.bNeedToShowTriggeredText = true;
			pBonusInfo.eTaskType				= BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID				= HydraWrapAroundReelSlotAPI.WA_BONUS_TRANS_IN;
			pBonusInfo.fTimeToShowTriggered		= GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf	= GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue	= false;
			pBonusInfo.line.winningLineType		= WinningLineTypes.SPECIFIC_SYMBOLS;

			// The trans-in bonus highlights the bonus symbols on the current set. Its line is not
			// added to the reel set because bNeedsToShowPaylineInfo is false.
			SetWinningLinesForBonus(pBonusInfo, GetCurrentReelSetID());
			AddBonusToQueue(pBonusInfo, theQueue);
		}

		protected virtual void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation pBonusInfo			= new BonusInformation();
			pBonusInfo.bHideHUDItems			= false;
			pBonusInfo.bNeedsToShowPaylineInfo	= true;
			pBonusInfo.bNeedToShowTriggeredText = true;
			pBonusInfo.eTaskType				= BonusRoundTasks.FREE_SPINS;
			pBonusInfo.iUniqueID				= HydraWrapAroundReelSlotAPI.WA_BONUS_FREE_SPINS;
			pBonusInfo.fTimeToShowTriggered		= GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf	= GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			// The free-spin bonus runs its own task queue, which holds the click-to-continue step
			// added below.
			pBonusInfo.m_bUsePayoutTaskQueue	= true;
			pBonusInfo.iFreeSpinCount			= GetNumberOfFreeSpinsAwarded(GetCurrentReelSetID());
			pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			// The click-to-continue bonus goes into this bonus's own m_TaskQueue, not the outer
			// queue.
			AddClickToContinueBonusToQueue(pBonusInfo.m_TaskQueue);
			// Set 0 is queried explicitly, and because bNeedsToShowPaylineInfo is true the
			// bonus-symbol line is added to set 0's winning lines.
			SetWinningLinesForBonus(pBonusInfo, 0);
			AddBonusToQueue(pBonusInfo, theQueue);
		}

		protected virtual void AddClickToContinueBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation pBonusInfo			= new BonusInformation();
			pBonusInfo.bHideHUDItems			= false;
			pBonusInfo.bNeedsToShowPaylineInfo	= false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType				= BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID				= HydraWrapAroundReelSlotAPI.WA_BONUS_CLICK_TO_CONTINUE;
			pBonusInfo.fTimeToShowTriggered		= GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf	= GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue	= false;
			pBonusInfo.line.winningLineType		= WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue(pBonusInfo, theQueue);
		}

		protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation pBonusInfo			= new BonusInformation();
			pBonusInfo.bHideHUDItems			= false;
			pBonusInfo.bNeedsToShowPaylineInfo	= false;
			pBonusInfo.bNeedToShowTriggeredText = true;
			pBonusInfo.eTaskType				= BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID				= HydraWrapAroundReelSlotAPI.WA_BONUS_RETRIGGER;
			pBonusInfo.fTimeToShowTriggered		= GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf	= GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue	= false;
			pBonusInfo.line.iReelSet			= HydraWrapAroundReelSlotAPI.WA_SETID_FREEGAME;
			pBonusInfo.line.winningLineType		= WinningLineTypes.SPECIFIC_SYMBOLS;

			// The retrigger is read from set 1, where the triggering bonus symbols landed during
			// free spins.
			SetWinningLinesForBonus(pBonusInfo, 1);
			AddBonusToQueue(pBonusInfo, theQueue);
		}

		protected virtual void AddTallyAndTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation pBonusInfo			= new BonusInformation();
			pBonusInfo.bHideHUDItems			= false;
			pBonusInfo.bNeedsToShowPaylineInfo	= false;
			pBonusInfo.bNeedToShowTriggeredText = false;
			pBonusInfo.eTaskType				= BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID				= HydraWrapAroundReelSlotAPI.WA_BONUS_TALLY_AND_TRANS_OUT;
			pBonusInfo.fTimeToShowTriggered		= GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf	= GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue	= false;
			pBonusInfo.line.winningLineType		= WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue(pBonusInfo, theQueue);
		}

		protected virtual float GetTimeToShowTriggeredForBonus(int iBonusID) {
			// Feature, five-of-a-kind, click and tally bonuses show their trigger for 10 ms and
			// free spins for 0. Anything else, here trans-in and retrigger, holds 3000 ms unless
			// insta spins cut it to 10.
			switch(iBonusID) {
				case HydraWrapAroundReelSlotAPI.WA_BONUS_CLICK_TO_CONTINUE:
				case HydraWrapAroundReelSlotAPI.WA_BONUS_TALLY_AND_TRANS_OUT:
				case HydraWrapAroundReelSlotAPI.WA_BONUS_FIVE_OF_A_KIND:
				case HydraWrapAroundReelSlotAPI.WA_BONUS_EXPANDING_SYMBOL:
				case HydraWrapAroundReelSlotAPI.WA_BONUS_REVEAL_SYMBOL:
					return 10f;
				case HydraWrapAroundReelSlotAPI.WA_BONUS_FREE_SPINS:
					return 0f;
				default:
					return bInstaSpinsEnabled ? 10f : 3000f;
			}
		}

		protected virtual float GetTimeToTransitionOutOfForBonus(int iBonusID) {
			// Five-of-a-kind and retrigger fall to the default, 3000 ms or 10 ms under insta
			// spins. Free spins and the tally leave with no transition time.
			switch(iBonusID) {
				case HydraWrapAroundReelSlotAPI.WA_BONUS_TRANS_IN:
				case HydraWrapAroundReelSlotAPI.WA_BONUS_CLICK_TO_CONTINUE:
				case HydraWrapAroundReelSlotAPI.WA_BONUS_EXPANDING_SYMBOL:
				case HydraWrapAroundReelSlotAPI.WA_BONUS_REVEAL_SYMBOL:
					return 10f;
				case HydraWrapAroundReelSlotAPI.WA_BONUS_FREE_SPINS:
				case HydraWrapAroundReelSlotAPI.WA_BONUS_TALLY_AND_TRANS_OUT:
					return 0f;
				default:
					return bInstaSpinsEnabled ? 10f : 3000f;
			}
		}

		protected override float GetTransitionOutOfFreeSpinsFadeDuration() {
			return 0f;
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration() {
			return 100f;
		}

		#endregion Queue Methods

		#region Calibrate Methods

		public override void CalibrateFreeSpins() {
			base.CalibrateFreeSpins();

			HydraWrapAroundReelSet pBaseSet = pListReelSets.At(SET_ID_BASEGAME) as HydraWrapAroundReelSet;
			HydraWrapAroundReelSet pFreeSet = pListReelSets.At(SET_ID_FREEGAME) as HydraWrapAroundReelSet;

			pBaseSet.SetIsActive(false);
			pBaseSet.SetIsVisible(false);
			pBaseSet.SetDoBroadcastLineInfo(false);

			// The free set is given random positions before it becomes visible, so its reels show
			// symbols on entry.
			pFreeSet.RandomizeReels();
			pFreeSet.SetIsActive(true);
			pFreeSet.SetIsVisible(true);
			pFreeSet.SetDoBroadcastLineInfo(true);

			pSprite_WrapAroundLogoPaylineAnimation.SetFadeLevel(0f);
		}

		public override void CalibrateNormalSpins() {
			base.CalibrateNormalSpins();

			HydraWrapAroundReelSet pBaseSet = pListReelSets.At(SET_ID_BASEGAME) as HydraWrapAroundReelSet;
			HydraWrapAroundReelSet pFreeSet = pListReelSets.At(SET_ID_FREEGAME) as HydraWrapAroundReelSet;

			pBaseSet.SetIsActive(true);
			pBaseSet.SetIsVisible(true);
			pBaseSet.SetDoBroadcastLineInfo(true);

			// The free set's payline cycle is ended before the set is hidden, so no free-spin win
			// display carries into the base game.
			pFreeSet.EndPaylineCycle(true);
			pFreeSet.SetIsActive(false);
			pFreeSet.SetIsVisible(false);
			pFreeSet.SetDoBroadcastLineInfo(false);

			pSprite_WrapAroundLogoPaylineAnimation.SetFadeLevel(1f);
		}

		#endregion Calibrate Methods

		#region FiveOfAKind Methods

		protected virtual bool IsThereAtLeastOneFiveOfAKindPayline() {
			return GetNumberOfFiveOfAKindPaylines() > 0;
		}

		protected virtual int GetNumberOfFiveOfAKindPaylines() {
			int i;
			int nCount = 0;
			int iSetID = GetCurrentReelSetID();
			// Dummy paylines are computed with zero bet amounts, so only the symbol counts are
			// used. A line counts when winningSymbolCount is 5, a run across all five reels.
			PhantomArrayList<WinningLineInfo> pDummyPaylines = pListReelSets.At(iSetID).GetDummyPaylines(0L, 0L, IsDoingFreeSpins);
			for(i = 0; i < pDummyPaylines.Size(); i++) {
				if(pDummyPaylines.At(i).winningSymbolCount == 5) {
					nCount++;
				}
			}
			return nCount;
		}

		#endregion FiveOfAKind Methods
		
		#region Individual Bonus Methods

		protected virtual void InitExpandingSymbolBonus() {
			float fTimeToStart = PhantomUtil.PhantomGetTimeMS();
			HydraReelSet pSet = pListReelSets.At(GetCurrentReelSetID());

			// The grid is cleared first, so only this spin's expansions are recorded.
			ResetFeatureVariables();
			// With no feature symbols on the reels nothing is queued on the timer, and
			// UpdateExpandingSymbolBonus can move on at once.
			if(pSet.GetTotalNumberOfSymbolsOnReels(GetFeatureSymbolIndex()) > 0) {
				fTimeToStart += PlayExpandingAnimations(fTimeToStart, pSet);
				if(!bInstaSpinsEnabled) {
					// A dummy action at the time the animations end makes
					// pSprite_FeatureTimer.ActionsComplete false until then.
					pSprite_FeatureTimer.QueueDummyAction(fTimeToStart, 1.0f);
				}
			}
		}

		protected virtual void InitRevealSymbolBonus() {
			float fTimeToStart = PhantomUtil.PhantomGetTimeMS();
			HydraReelSet pSet = pListReelSets.At(GetCurrentReelSetID());

			ResetFeatureVariables();
			if(pSet.GetTotalNumberOfSymbolsOnReels(GetFeatureSymbolIndex()) > 0) {
				// The symbol every feature symbol turns into comes from the math model, which is
				// asked with the current free-spin state.
				int iRevealSymbol = (mathModel as HydraWrapAroundMathModel).GetRevealSymbolIndex(IsDoingFreeSpins);
				fTimeToStart += PlayRevealAnimations(fTimeToStart, pSet, iRevealSymbol);

				if(!bInstaSpinsEnabled) {
					pSprite_FeatureTimer.QueueDummyAction(fTimeToStart, 1.0f);
				}
			}
		}

		protected virtual void UpdateExpandingSymbolBonus() {
			if(pSprite_FeatureTimer.ActionsComplete()) {
				// Expanded cells are turned into the feature symbol only after the animations
				// finish. The reveal feature swaps its cells earlier, inside PlayRevealAnimations.
				SetExpandingFeatureTypes();
				CheckPayoutStatus();
			}
		}

		protected virtual void UpdateRevealSymbolBonus() {
			if(pSprite_FeatureTimer.ActionsComplete()) {
				CheckPayoutStatus();
			}
		}

		protected virtual void SetExpandingFeatureTypes() {
			int iSetID = GetCurrentReelSetID();
			for(int iReelID = 0; iReelID < iNumberOfReels; iReelID++) {
				// Rows run 1..iNumberOfRows, matching the row indexing used by the reel set
				// queries elsewhere in this class.
				for(int iRowID = 1; iRowID < iNumberOfRows+1; iRowID++) {
					if(bExpandingLocations[iSetID][iReelID][iRowID]) {
						SetSymbolType(iSetID, iReelID, iRowID, GetFeatureSymbolIndex());
					}
				}
			}
		}

		protected virtual void SetRevealFeatureTypes() {
			int iSetID = GetCurrentReelSetID();
			for(int iReelID = 0; iReelID < iNumberOfReels; iReelID++) {
				for(int iRowID = 1; iRowID < iNumberOfRows+1; iRowID++) {
					if(iRevealLocationSymbols[iSetID][iReelID][iRowID] >= 0) {
						SetSymbolType(iSetID, iReelID, iRowID, iRevealLocationSymbols[iSetID][iReelID][iRowID]);
					}
				}
			}
		}

		#region Sub-Action Methods

		protected virtual float PlayExpandingAnimations(float fTime, HydraReelSet pSet) {
			float fAnimTime = fTime;
			float fMaxAnimTime = 0f;
			int iSetID = pSet.GetReelSetID();
			int iSourceReelID, iExpandingReelID, iRowID, i;
			bool bExpandingSoundPlayed = false;

			// Winning paylines are computed at the current bet, so the expansion follows the lines
			// that pay this spin.
			PhantomArrayList<WinningLineInfo> pDummyPaylines = pSet.GetDummyPaylines(GetTotalBetAmount(), m_iBetPerLine, IsDoingFreeSpins);

			for(i = 0; i < pDummyPaylines.Size(); i++) {
				WinningLineInfo curInfo = pDummyPaylines.At(i);
				PhantomArrayList<HydraSymbol> symbols = curInfo.GetSymbolsInPayline();
				
				// Only positions inside the winning run are checked, so a feature symbol past the
				// run does not expand.
				for(iSourceReelID = 0; iSourceReelID < curInfo.winningSymbolCount; iSourceReelID++) {
					if(symbols.At(iSourceReelID).GetIndex() == GetFeatureSymbolIndex()) {
						int iPaylineColorIndex = (pSet as HydraWrapAroundReelSet).GetPaylineColorIndex(curInfo);
						// The target reel wraps around the payline's symbol list. With source 3,
						// color index 3 and 5 symbols, (3+3)%5 gives reel 1, and every visible row
						// of that reel is checked.
						for(iExpandingReelID = (iSourceReelID + iPaylineColorIndex) % symbols.Size(), iRowID = 1; iRowID < pSet.GetNumberOfVisibleRowsForReel(iExpandingReelID)+1; iRowID++) {
							// Each cell is marked once even if several lines expand the same reel,
							// so its animation is not started twice.
							if(!bExpandingLocations[iSetID][iExpandingReelID][iRowID]) {
								bExpandingLocations[iSetID][iExpandingReelID][iRowID] = true;
								// Of the marked cells, an animation is played only where the cell
								// already shows the feature symbol.
								if(pSet.GetSymbolImageIndex(iExpandingReelID, iRowID) == GetFeatureSymbolIndex()) {
									bExpandingSoundPlayed = true;
									float fCurAnimTime = PlayExpandingAnimation(fTime, iSetID, iExpandingReelID, iRowID);

									if(fCurAnimTime > fMaxAnimTime) {
										fMaxAnimTime = fCurAnimTime;
									}
								}
							}
						}
					}
				}
			}

			// Play expanding sound
			if(bExpandingSoundPlayed) {
				PlayExpandingSound(fTime);
			}

			fTime += fMaxAnimTime;
			// Every animation starts at the same fTime, so the time returned is the longest single
			// animation, not their sum.
			return fTime - fAnimTime;
		}

		protected virtual void PlayExpandingSound(float fTime) {
		}

		protected virtual float PlayRevealAnimations(float fTime, HydraReelSet pSet, int iRevealSymbolIndex) {
			float fAnimTime = fTime;
			float fMaxAnimTime = 0f;
			// Indexes iRevealLocationSymbols by the current set ID rather than by pSet's own ID.
			int iSetID = GetCurrentReelSetID();
			int iReelID, iRowID;
			bool bRevealSoundPlayed = false;

			for(iReelID = 0; iReelID < iNumberOfReels; iReelID++) {
				for(iRowID = 1; iRowID < iNumberOfRows+1; iRowID++) {
					if(pSet.GetSymbolImageIndex(iReelID, iRowID) == GetFeatureSymbolIndex()) {
						iRevealLocationSymbols[iSetID][iReelID][iRowID] = iRevealSymbolIndex;
						float fCurAnimTime = PlayRevealAnimation(fTime, iSetID, iReelID, iRowID);
						if(fCurAnimTime > fMaxAnimTime) {
							fMaxAnimTime = fCurAnimTime;
						}
						bRevealSoundPlayed = true;
					}
				}
			}

			// The revealed symbols are written into the reel set right away, while the animations
			// play; the expanding feature waits until its timer ends.
			SetRevealFeatureTypes();
			if(bRevealSoundPlayed) {
				PlayRevealSound(fTime);
			}

			fTime += fMaxAnimTime;
			return fTime - fAnimTime;
		}

		protected virtual void PlayRevealSound(float fTime) {
		}
		
		protected virtual float PlayExpandingAnimation(float fTime, int iSetID, int iReelID, int iRowID) {
			float fAnimTime = fTime;

			// Returns 0, so unless a subclass overrides it the expanding bonus takes no time and
			// the timer's dummy action starts at once.
			return fTime - fAnimTime;
		}

		protected virtual float PlayRevealAnimation(float fTime, int iSetID, int iReelID, int iRowID) {
			float fAnimTime = fTime;

			// Returns 0, with the same effect on the reveal bonus's timer as
			// PlayExpandingAnimation has on the expanding one.
			return fTime - fAnimTime;
		}

		#endregion Sub-Action Methods

		protected virtual void InitFiveOfAKindBonus() {
			if(IsThereAtLeastOneFiveOfAKindPayline()) {
				float fTimeToStart = PhantomUtil.PhantomGetTimeMS();
				// About 416.7 ms per fade and 1083.3 ms per hold. The banner is shown twice (fade
				// in, hold, fade out, twice over), for 4×416.7 + 2×1083.3 ≈ 3833 ms in all.
				float fFadeTime = 1500f/3.6f;
				float fShowTime = 2600f/2.4f;

				if(!bInstaSpinsEnabled) {
					pSprite_FiveOfAKindBanner.QueuePlaySound(fTimeToStart, assetMap_GPlusSounds.pSample_GPLUSSymbolTransition);
					fTimeToStart += FadeFiveOfAKindBanner(fTimeToStart, fFadeTime, 0f, 1f);
					fTimeToStart += AnimateFiveOfAKindBanner(fTimeToStart, fShowTime);
					fTimeToStart += FadeFiveOfAKindBanner(fTimeToStart, fFadeTime, 1f, 0f);
					// The transition sound is stopped and started again so the second showing of
					// the banner gets its own sound.
					pSprite_FiveOfAKindBanner.QueueStopSound(fTimeToStart, assetMap_GPlusSounds.pSample_GPLUSSymbolTransition);
					pSprite_FiveOfAKindBanner.QueuePlaySound(fTimeToStart, assetMap_GPlusSounds.pSample_GPLUSSymbolTransition);
					fTimeToStart += FadeFiveOfAKindBanner(fTimeToStart, fFadeTime, 0f, 1f);
					fTimeToStart += AnimateFiveOfAKindBanner(fTimeToStart, fShowTime);
					fTimeToStart += FadeFiveOfAKindBanner(fTimeToStart, fFadeTime, 1f, 0f);
				}
			}
		}

		protected virtual void UpdateFiveOfAKindBonus() {
			// In insta spins nothing is queued, so the bonus finishes on its first update.
			if(pSprite_FiveOfAKindBanner.ActionsComplete()) {
				CheckPayoutStatus();
			}
		}

		protected virtual void InitTransInBonus() {
		}

		protected virtual void UpdateTransInBonus() {
			CheckPayoutStatus();
		}

		protected virtual void InitClickToContinueBonus() {

		}

		protected virtual void UpdateClickToContinueBonus() {
			CheckPayoutStatus();
		}

		protected virtual void InitRetriggerBonus() {
			// Free-spin count is raised by the retrigger award computed from set 1's bonus
			// symbols.
			AdjustNumberOfFreeSpins(GetNumberOfRetriggerSpinsAwarded(1), true);
		}

		protected virtual void PlayRetriggerGraphics() {
			float fTimeToStart = PhantomUtil.PhantomGetTimeMS();
			float fFadeTime = 250f;
			if(!bInstaSpinsEnabled) {
				// Scale and fade run together: the graphic grows from 0.1 to full size while
				// fading in over 250 ms, holds, then shrinks and fades out from 2000 ms, 2250 ms
				// in all.
				pSprite_Retrigger.QueueScale(fTimeToStart, 0.1f, 1f, fFadeTime);
				pSprite_Retrigger.QueueFade(fTimeToStart, 0.0f, 1f, fFadeTime);
				fTimeToStart += 2000f;
				pSprite_Retrigger.QueueFade(fTimeToStart, 1f, 0f, fFadeTime);
				pSprite_Retrigger.QueueScale(fTimeToStart, 1f, 0.1f, fFadeTime);
			}
		}

		protected virtual void UpdateRetriggerBonus() {
			if(pSprite_Retrigger.ActionsComplete()) {
				CheckPayoutStatus();
			}
		}

		protected virtual void InitTallyAndTransOutBonus() {
		}

		protected virtual void UpdateTallyAndTransOutBonus() {
			CheckPayoutStatus();
		}

		protected virtual float FadeFiveOfAKindBanner(float fStartTime, float fFadeDuration, float fStartAlpha, float fEndAlpha) {
			float fCurTime = fStartTime;
			if(!bInstaSpinsEnabled) {
				pSprite_FiveOfAKindBanner.QueueFade(fCurTime, fStartAlpha, fEndAlpha, fFadeDuration);
				fCurTime += fFadeDuration;
			}
			// Returns the full fade time even in insta spins, when nothing is queued; the banner
			// is not shown then anyway, because InitFiveOfAKindBonus checks insta spins first.
			return fFadeDuration;
		}

		protected virtual float AnimateFiveOfAKindBanner(float fStartTime, float fAnimDuration) {
			float fCurTime = fStartTime;
			if(!bInstaSpinsEnabled) {
				// No action is queued for the hold; only the time moves forward, and the banner
				// stays at the alpha left by the previous fade.
				fCurTime += fAnimDuration;
			}
			return fCurTime - fStartTime;
		}

		protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery) {
			PhantomArrayList<HydraSymbol> symbolsOfInterest = new PhantomArrayList<HydraSymbol>();
			HydraSymbol pMainSymbol = null;

			int iSetID = iSetIDToQuery;
			int i, j, iNumBonusSymbolsByTime;
			HydraReelSet pSet = pListReelSets.At(iSetID);

			WinningLineInfo winLine = new WinningLineInfo();

			winLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			for(i = 0; i < pSet.GetNumberOfReels(); i++) {
				// Counts bonus symbols on reels before reel i. Under adjacent triggers, reel i's
				// bonus symbols are kept only if that count equals i. For example, reel 2 is
				// included when reels 0 and 1 give a total of 2.
				iNumBonusSymbolsByTime = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iSetID, i);
				for(j = 1; j < pSet.GetNumberOfVisibleRowsForReel(i)+1; j++) {
					pMainSymbol = pSet.GetHydraSymbolImage(i, j);
					if(pMainSymbol.IsBonusSymbol()) {
						if(!GameDoesAdjacentBonusTriggers() || iNumBonusSymbolsByTime == i) {
							winLine.AddSymbolOfInterest(i, j);
							// The line's winning symbol ends up as the last bonus symbol found in
							// reel and row order.
							winLine.SetWinningHydraSymbol(pMainSymbol);
							symbolsOfInterest.Add(pMainSymbol);
						}
					}
				}
			}

			// The symbol count is the number of bonus positions collected, not a run length.
			winLine.winningSymbolCount = symbolsOfInterest.Size(); // number of Free Spin locations
			winLine.SetSymbolsInPayline(symbolsOfInterest);
			winLine.payboxColor = new PhantomColor(0.99215686f, 0.54901963f, 0.00000000f, 1.0f);

			// The line is added to the reel set's winning lines only for bonuses that show payline
			// info, such as the free-spin bonus. The others just carry it in pBonusInfo.line.
			if(pBonusInfo.bNeedsToShowPaylineInfo) {
				pSet.AddWinningLine(winLine);
			}
			
			pBonusInfo.line = winLine;
		}

		protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(int iSetID, int iCurReelID) {
			int iTotalBonusSymbols = 0;
			// Sums reels 0..iCurReelID-1. Under adjacent triggers it stops after the first reel
			// where the running total differs from the reels counted. Per-reel counts 1,1,0,1 give
			// 2, and counts 2,0,… give 2, because a reel's symbols are added before the check.
			for(int i = 0; i < iCurReelID; i++) {
				iTotalBonusSymbols += GetNumberOfBonusSymbolsOnReel(iSetID, i);
				if(GameDoesAdjacentBonusTriggers() && i+1 != iTotalBonusSymbols) {
					break;
				}
			}
			return iTotalBonusSymbols;
		}

		protected virtual bool GameDoesAdjacentBonusTriggers() {
			// Returning false here makes every counting and anticipation check in this class treat
			// bonus symbols anywhere on the reels as counting.
			return false;
		}

		protected virtual int GetNumberOfBonusSymbolsOnReel(int iSetID, int iReelID) {
			int nBonusSyms = 0;

			// Only visible rows 1..iNumberOfRows are checked.
			for(int iRowID = 1; iRowID <= iNumberOfRows; iRowID++) {
				HydraSymbol pSymbol = pListReelSets.At(iSetID).GetHydraSymbolImage(iReelID, iRowID);
				if(pSymbol.IsBonusSymbol()) {
					nBonusSyms++;
				}
			}

			return nBonusSyms;
		}

		protected virtual int GetNumberOfFreeSpinsAwarded(int iSetID) {
			HydraReelSet pSet = pListReelSets.At(iSetID);
			int nBonusSyms = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iSetID, pSet.GetNumberOfReels());
			// The math model turns the bonus-symbol count on the given set into the number of
			// starting free spins.
			return mathModel.GetNumberOfInitialFreeSpins(nBonusSyms);
		}

		protected virtual int GetNumberOfRetriggerSpinsAwarded(int iSetID) {
			HydraReelSet pSet = pListReelSets.At(iSetID);
			int nBonusSyms = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iSetID, pSet.GetNumberOfReels());
			return mathModel.GetNumberOfRetriggerFreeSpins(nBonusSyms);
		}

		#endregion Individual Bonus Methods

		#endregion Feature Bonus Methods

		#region Delegate Methods

		protected virtual bool DoingFreeSpins() {
			// Handed to the payline renderer so it can check free-spin state without a reference
			// to the game.
			return IsDoingFreeSpins;
		}

		#endregion Delegate Methods
	}
}
