/*
 * Base slot-game layer that adds payout-event hooks, celebration levels, a bonus-symbol payline
 * and a two-track music scheme on top of HydraReelSlotGame. Ambient and storyboard music are faded
 * through blank text sprites used as timers. A Fade* method queues a 0-to-1 or 1-to-0 fade on a
 * sprite and sets a flag and a target volume. UpdateStoryboardSamples, run each frame from
 * UpdateGameOverlayLayer, then copies that fade level into the sample volume until the fade ends.
 * After loading, a dummy action holds back the first music start until the intro sample has had
 * time to finish.
 */
using System.Collections.Generic;
using Phantom;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014
{
	public abstract class OriginalIPSlotGame2014 : HydraReelSlotGame
	{
		/// <summary>
		/// Optional looping ambient track; it stays null unless a subclass's
		/// GetAmbientStoryboardMusicSample returns a sample.
		/// </summary>
		protected PhantomSample m_pSampleAmbientStoryBoardMusic;
		/// <summary>
		/// Passed to StartAmbientAndStoryboardMusic when UpdateGameOverlayLayer first starts the
		/// music; 1*1000 evaluates to 1000.
		/// </summary>
		protected float fInitialAmbientFadeInTime = 1*1000;
		
		// Variables to handle the fade in and out of the music
		private PhantomSprite pSprite_SoundFadeInAmbientController;
		/// <summary>
		/// The ambient and storyboard controllers each hold one track's volume envelope, and their
		/// fade level (0 to 1) is scaled by 100 into that sample's volume every frame.
		/// </summary>
		private PhantomSprite pSprite_AmbientSoundController;
		private PhantomSprite pSprite_StoryboardSoundController;

		protected OriginalIP2014AssetMap assetMap_OIPBase;
		/// <summary>
		/// Set by StartAmbientAndStoryboardMusic. Until then, UpdateGameOverlayLayer keeps polling
		/// for the startup delay to end, and StartStoryboardMusic starts both tracks instead of
		/// crossfading.
		/// </summary>
		private bool bStartedAmbStoryboardMusic = false;
		/// <summary>
		/// While a fading flag is true, UpdateStoryboardSamples drives that track from its
		/// controller. When the fade completes, it applies the matching final volume (0 or 100) and
		/// clears the flag.
		/// </summary>
		protected bool bFadingAmbient;
		protected bool bFadingStoryboard;
		protected float fFinalAmbientVolume;
		protected float fFinalStoryboardVolume;
		/// <summary>
		/// Created lazily on the first GetEncouragementText call.
		/// </summary>
		private RandomWithoutRepeat rwr_EncouragementText;
		
		protected OriginalIPSlotGame2014 ()
		{}
		
		/////////////////////////////////
		// Initializing function
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			
			// The bundle dictionary must contain this key, or the Dictionary indexer throws
			// KeyNotFoundException.
			assetMap_OIPBase = new OriginalIP2014AssetMap(pLoadedBundles["OriginalIPBaseSlimmed.unity3d"], stageWidth, stageHeight);
		}

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
		}
		
		public override void AddSlotEventListeners()
		{
			base.AddSlotEventListeners();
			
			// Each handler added here is removed with the same handler in
			// RemoveSlotEventListeners, so the two lists must stay in step.
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.START_PAYOUTS, HandleStartPayouts);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandleFinishedPayout);
		}
		
		public override void RemoveSlotEventListeners()
		{
			// Remove all the event listeners
			base.RemoveSlotEventListeners();
			
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.START_PAYOUTS, HandleStartPayouts);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandleFinishedPayout);
		}
		
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();

			bAllowLineChanging = false;
		}
		
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			
			// Variables to handle the fade in and out of the music
			pSprite_SoundFadeInAmbientController = new PhantomSprite();
			// Empty text: in this class the sprite is only updated, never rendered, and serves as
			// a timer for its queued actions.
			pSprite_SoundFadeInAmbientController.CreateFromText("", assetMap_HydraBase.pFont_BaseText);
			
			pSprite_AmbientSoundController = new PhantomSprite();
			pSprite_AmbientSoundController.CreateFromText("", assetMap_HydraBase.pFont_BaseText);
			
			pSprite_StoryboardSoundController = new PhantomSprite();
			pSprite_StoryboardSoundController.CreateFromText("", assetMap_HydraBase.pFont_BaseText);
		}
		
		public override void InitPhantomSamples()
		{
			base.InitPhantomSamples();
			
			PhantomSample pAmbientStoryBoardMusicSample = GetAmbientStoryboardMusicSample();
			// A null result leaves the field as it was, and the default
			// GetAmbientStoryboardMusicSample returns null.
			if (pAmbientStoryBoardMusicSample != null) {
				m_pSampleAmbientStoryBoardMusic = pAmbientStoryBoardMusicSample;
			}
		}

		protected override void InitPaychartCoords()
		{
			base.InitPaychartCoords ();
		}

		public override void InitPaycharts()
		{
			// Initialize the pay chart object
			m_pPaychartObject = new HydraPaychart();
			m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());
			m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_help);
		}

		protected override void InitSymbolPays()
		{
			base.InitSymbolPays();

			// Reassigns the pay table after the base call: MAX_SYMBOL_COUNT rows of five ints
			// each, all zero until filled.
			iSymbolPay = new int[MAX_SYMBOL_COUNT][];
			for(int i = 0; i < MAX_SYMBOL_COUNT; ++i)
			{
				iSymbolPay[i] = new int[5];
			}
		}
		/////////////////////////////////
		// Asset based coordinate initialization 
		// Call AFTER assets have been loaded
		protected override void InitCoords()
		{
			base.InitCoords();
		}
		
		protected override void InitBaseGameCoords()
		{
			base.InitBaseGameCoords();

			// Entry 0 becomes the full unit rectangle.
			pList_HydraBaseCoords[0] = new PhantomRect(0f, 0f, 1f, 1f);
		}
		
		protected override void InitCelebrationCoords()
		{
			base.InitCelebrationCoords();
		}
		
		public override void InitCelebrations()
		{
			base.InitCelebrations();

			pSlotCelebrationManager = new OriginalIPSlotCelebrations2014(ShowAsCash);
			((OriginalIPSlotCelebrations2014)pSlotCelebrationManager).SetThresholds(GetCelebrationThresholds());

			// Main-area celebration textures are centred on midpoint 1 of the OIP coordinate
			// loader.
			PhantomPoint midPoint = assetMap_OIPBase.coordLoader_OIP.GetMidPoint(1);
			
			// Levels 4 to 9 get win-meter particles when the in-game dashboard is on. Only levels
			// 6 to 9 also get main-area particles and textures, so those asset arrays need entries
			// up to index 9.
			for(int i = 4; i <= 9; i ++)
			{
				if (CONFIG_UsingInGameDashboard) {
					pSlotCelebrationManager.AddWinMeterParticleSystem(assetMap_OIPBase.pParticle_WinMeterCelebrations[i], i);
				}
				
				if (i >= 6)
				{
					pSlotCelebrationManager.AddMainParticleSystem(assetMap_OIPBase.pParticle_MainAreaCelebrations[i], i);
					((OriginalIPSlotCelebrations2014)(object)pSlotCelebrationManager).SetTextures(i, assetMap_OIPBase.pTexture_CelebrationAnims[i], midPoint);
				}
			}
			
			pSlotCelebrationManager.SetSinScaleModifier(750f, 1f, 1.1f);
		}

		/// <summary>
		/// Builds a new ten-entry array on each call, one value per level 0 to 9, ascending from 0
		/// to 100; subclasses can override it.
		/// </summary>
		protected virtual float[] GetCelebrationThresholds() {
			float[] fThresholds = new float[10];
			for (int i = 0; i < 10; i++) {
				fThresholds[i] = 0f;
			}
			
			fThresholds[0]		= 0f;
			fThresholds[1]		= 0f;
			fThresholds[2]		= .25f;
			fThresholds[3]		= 1f;
			fThresholds[4]		= 5f;
			fThresholds[5]		= 10f;
			fThresholds[6]		= 15f;
			fThresholds[7]		= 35f;
			fThresholds[8]		= 50f;
			fThresholds[9]		= 100f;

			return fThresholds;
		}
		
		
		/////////////////////////////////
		// Rendering functions
		
		public override void RenderBonusRound()
		{
			base.RenderBonusRound();

			// Layers are painted back to front, so each call draws over the earlier ones and the
			// celebrations drawn last sit on top.
			RenderReelPlateLayer();
			RenderCelebrationWinMeters();
			
			// Redraws the logo in case the big win animation plays over it.
			RenderGameLogoAndInfoBanners();
			
			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderSymbolOverlayLayer();
			RenderPaylineLayer();
			RenderPaylineOverlayLayer();
			
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			RenderGameOverlay();
			
			RenderCelebrations();
		}
		
		public override PhantomArrayList<WinningLineInfo> ResortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines)
		{
			WinningLineInfo pInfoTemp;
			// Bubble sort into descending creditsWon that stops after a pass with no swaps; equal
			// wins keep their order because only a strictly larger win swaps. Example: wins 5, 20,
			// 10 become 20, 10, 5.
			bool bSwapped = true;
			for (int i = 1; bSwapped && (i < pList_Lines.Size()); i++) {
				bSwapped = false;
				
				for (int j = 0; j < pList_Lines.Size() - 1; j++) {
					if (pList_Lines[j + 1].creditsWon > pList_Lines[j].creditsWon) {
						pInfoTemp = pList_Lines[j];
						pList_Lines[j] = pList_Lines[j + 1];
						pList_Lines[j + 1] = pInfoTemp;
						bSwapped = true;
					}
				}
			}

			bool bFound = false;
			for (int k = 0; k < pList_Lines.Size(); k++) {
				// Like PlayWinningSymbolSound, lines without a winning symbol are skipped.
				HydraSymbol hydraLineSymbol = pList_Lines[k].GetWinningHydraSymbol();
				if (hydraLineSymbol != null && hydraLineSymbol.GetWinningSymbolSound() != null) {
					// PushFront shifts the chosen entry to k+1, so that is the index removed.
					pList_Lines.PushFront(pList_Lines[k]);
					pList_Lines.RemoveAt(k + 1);
					bFound = true;
					break;
				}
			}

			// No triggers found
			if (!bFound) {
				// Fallback when no winning symbol has a sound: the first line whose paying wild
				// has a sound moves to the front instead.
				for (int k = 0; k < pList_Lines.Size(); k++) {
					HydraSymbol hydraLineSymbol = pList_Lines[k].GetPayingWildSymbol();
					if (hydraLineSymbol != null && hydraLineSymbol.GetWinningSymbolSound() != null) {
						pList_Lines.PushFront(pList_Lines[k]);
						pList_Lines.RemoveAt(k + 1);
						break;
					}
				}
			}
			
			return pList_Lines;
		}
		
		public override void PlayWinningSymbolSound()
		{
			// Looks only at the first winning line of each active reel set. The first set whose
			// line yields a symbol or paying-wild sound plays it and returns, so at most one sound
			// plays.
			for (int iCurPos = 0; iCurPos < pListReelSets.Size(); iCurPos++) {
				if (pListReelSets[iCurPos].GetIsActive()) {
					PhantomArrayList<WinningLineInfo> pCurrentWinningLines = pListReelSets[iCurPos].GetCurrentWinningLines();
					if (pCurrentWinningLines.Size() > 0) {
						HydraSymbol hydraLineSymbol = pCurrentWinningLines[0].GetWinningHydraSymbol();
						if (hydraLineSymbol != null) {
							PhantomSample sampleWinning = hydraLineSymbol.GetWinningSymbolSound();
							if (sampleWinning != null) {
								sampleWinning.Play();
								return;
							}
						}

						hydraLineSymbol = pCurrentWinningLines[0].GetPayingWildSymbol();
						if (hydraLineSymbol != null) {
							PhantomSample sampleWinning = hydraLineSymbol.GetWinningSymbolSound();
							if (sampleWinning != null) {
								sampleWinning.Play();
								return;
							}
						}
					}
				}
			}
		}
		
		public virtual PhantomSample GetAmbientStoryboardMusicSample()
		{
			return null;
		}
		
		public override void StartStoryboardMusic(float fFadeInTime)
		{
			// Storyboard music is left unchanged during free spins.
			if (IsDoingFreeSpins == true) {
				return;
			}
			
			if (m_pSampleStoryBoardMusic != null) {
				// Once the tracks are running, this crossfades: ambient down and storyboard up
				// over the same duration.
				if (bStartedAmbStoryboardMusic) {
					FadeOutAmbientStoryBoardMusic(fFadeInTime);
					FadeInStoryBoardMusic(fFadeInTime);
				} else {
					StartAmbientAndStoryboardMusic(fFadeInTime);
				}
			}
			
			if (m_pSampleIntro != null) {
	        	// The intro fade always uses 500, whatever fFadeInTime is.
	        	FadeOutIntro(500);
	        }
		}

		protected override void FadeOutIntro(float fFadeTime)
		{
			if (m_pSampleIntro.IsPlaying() == true) {
				m_pSampleIntro.SetFadeOut(fFadeTime);
			}
		}
		
		protected void FadeInAmbientStoryBoardMusic(float fFadeInDuration)
		{
			float fCurTime = PhantomUtil.PhantomGetTimeMS();
			fFinalAmbientVolume = 100;
			bFadingAmbient = true;
			
			// Clearing first drops any queued fade, so the new fade starts at its own start level
			// (0 here) rather than at the current volume.
			pSprite_AmbientSoundController.ClearActionsQueue();
			pSprite_AmbientSoundController.QueueFade(fCurTime, 0f, 1f, fFadeInDuration);
		}
		
		protected void FadeOutAmbientStoryBoardMusic(float fFadeOutDuration)
		{
			float fCurTime = PhantomUtil.PhantomGetTimeMS();
			fFinalAmbientVolume = 0;
			bFadingAmbient = true;
			
			pSprite_AmbientSoundController.ClearActionsQueue();
			pSprite_AmbientSoundController.QueueFade(fCurTime, 1f, 0f, fFadeOutDuration);
		}
		
		protected void FadeInStoryBoardMusic(float fFadeInDuration)
		{
			float fCurTime = PhantomUtil.PhantomGetTimeMS();
			fFinalStoryboardVolume = 100;
			bFadingStoryboard = true;
			
			pSprite_StoryboardSoundController.ClearActionsQueue();
			pSprite_StoryboardSoundController.QueueFade(fCurTime, 0f, 1f, fFadeInDuration);
		}
		
		protected void FadeOutStoryBoardMusic(float fFadeOutDuration)
		{
			float fCurTime = PhantomUtil.PhantomGetTimeMS();
			fFinalStoryboardVolume = 0;
			bFadingStoryboard = true;
			
			pSprite_StoryboardSoundController.ClearActionsQueue();
			pSprite_StoryboardSoundController.QueueFade(fCurTime, 1f, 0f, fFadeOutDuration);
		}
		
		/// <summary>
		/// Uses each sample's own SetFadeOut instead of the sprite controllers; the fading flags
		/// are not changed.
		/// </summary>
		public void StopStoryboardAndAmbientMusic(float fFadeOutTime)
		{
			// Fade out ambient
			if (m_pSampleAmbientStoryBoardMusic != null) {
				m_pSampleAmbientStoryBoardMusic.SetFadeOut(fFadeOutTime);
			}
			
			// Fade out base game
			if (m_pSampleStoryBoardMusic != null) {
				m_pSampleStoryBoardMusic.SetFadeOut(fFadeOutTime);
			}
		}

		public override void StopStoryboardMusic(float fFadeOutTime)
		{
			if (IsDoingFreeSpins == true) {
				return;
			}
			// Fade out base game
			if (m_pSampleStoryBoardMusic != null) {
				// The storyboard fades out only if it is playing, but the ambient track fades in
				// whenever it exists.
				if (m_pSampleStoryBoardMusic.IsPlaying(0)) {
					FadeOutStoryBoardMusic(fFadeOutTime);
				}
			}
			
			// Fade in ambient
			if (m_pSampleAmbientStoryBoardMusic != null) {
				FadeInAmbientStoryBoardMusic(fFadeOutTime);
			}
		}
		
		protected virtual void QueueAmbientAndStoryboardMusic(float fStartTime)
		{
			if (m_pSampleAmbientStoryBoardMusic != null || m_pSampleStoryBoardMusic != null) {
				// Queues a dummy action at fStartTime; UpdateGameOverlayLayer waits for this
				// controller's actions to complete before the first start.
				pSprite_SoundFadeInAmbientController.QueueDummyAction(fStartTime, 0f);
			}
		}
		
		protected virtual void StartAmbientAndStoryboardMusic(float fFadeInTime)
		{
			// Set first so UpdateGameOverlayLayer does not start the tracks again.
			bStartedAmbStoryboardMusic = true;
			if (m_pSampleAmbientStoryBoardMusic != null) {
				// Both tracks loop from the start at volume 1. The ambient track is then faded in,
				// and on later updates its volume follows the controller.
				m_pSampleAmbientStoryBoardMusic.Loop(0f);
				m_pSampleAmbientStoryBoardMusic.SetVolume(1);
				
				FadeInAmbientStoryBoardMusic(4000f);
			}
			if (m_pSampleStoryBoardMusic != null) {
				m_pSampleStoryBoardMusic.Loop(0f);
				m_pSampleStoryBoardMusic.SetVolume(1f);
			}
		}
		
		public virtual void HandleStartPayouts(SlotEvent e)
		{
			if (IsDoingFreeSpins == false) {
				// A short 100 fade ducks both tracks during payouts; HandleFinishedPayout fades
				// only the ambient track back in.
				FadeOutStoryBoardMusic(100f);
				FadeOutAmbientStoryBoardMusic(100f);
			}
		}
		
		protected override void HandleFinishedLoading(SlotEvent e)
		{
			base.HandleFinishedLoading (e);
			
			// Despite its name, this holds an absolute time: now plus the intro length when an
			// intro exists, otherwise now.
			float fIntroSampleLength = PhantomUtil.PhantomGetTimeMS();
			if (m_pSampleIntro != null) {
				fIntroSampleLength += m_pSampleIntro.GetSampleLength();
			}
			QueueAmbientAndStoryboardMusic(fIntroSampleLength);
		}
		
		public virtual void HandleFinishedPayout(SlotEvent e)
		{
			if (IsDoingFreeSpins == false) {
				FadeInAmbientStoryBoardMusic(4000f);
			}
		}
		
		/////////////////////////////////
		// Update function for animations
		public override void UpdateBonus()
		{
			base.UpdateBonus();

			UpdateBonusRound();
		}
		
		protected virtual void UpdateBonusRound()
		{
			UpdateGameOverlayLayer();
		}
		
		public override void UpdateGameOverlayLayer()
		{
			base.UpdateGameOverlayLayer();

			// The controllers advance before UpdateStoryboardSamples reads their fade levels, and
			// the startup check runs last so it sees this frame's completion state.
			pSprite_SoundFadeInAmbientController.Update();
			
			pSprite_AmbientSoundController.Update();
			pSprite_StoryboardSoundController.Update();
			
			UpdateStoryboardSamples();
			
			if (!bStartedAmbStoryboardMusic && pSprite_SoundFadeInAmbientController.ActionsComplete()) {
				StartAmbientAndStoryboardMusic(fInitialAmbientFadeInTime);
			}
		}

		protected void UpdateStoryboardSamples()
		{
			float fFadeVol = 0;
			
			if (bFadingAmbient && m_pSampleAmbientStoryBoardMusic != null) {
				if (!pSprite_AmbientSoundController.ActionsComplete()) {
					// The fade level is scaled to 0–100 and clamped at 0 from below; for example,
					// a level of 0.25 gives volume 25.
					fFadeVol = pSprite_AmbientSoundController.GetFadeLevel() * 100;
					if (fFadeVol <= 0) {
						fFadeVol = 0;
					}
					m_pSampleAmbientStoryBoardMusic.SetVolume(fFadeVol);
				} else {
					bFadingAmbient = false;
					
					if (m_pSampleAmbientStoryBoardMusic != null) {
						m_pSampleAmbientStoryBoardMusic.SetVolume(fFinalAmbientVolume);
					}
				}
			}
			
			if (bFadingStoryboard) {
				// Unlike the ambient branch, the null check sits inside, so with no storyboard
				// sample the flag is cleared on the first update.
				if (!pSprite_StoryboardSoundController.ActionsComplete() && m_pSampleStoryBoardMusic != null) {
					fFadeVol = pSprite_StoryboardSoundController.GetFadeLevel() * 100;
					if (fFadeVol <= 0) {
						fFadeVol = 0;
					}
					m_pSampleStoryBoardMusic.SetVolume(fFadeVol);
				} else {
					bFadingStoryboard = false;
					
					if (m_pSampleStoryBoardMusic != null) {
						m_pSampleStoryBoardMusic.SetVolume(fFinalStoryboardVolume);
					}
				}
			}
		}
		
		protected virtual void SetWinningLinesForBonus(
			BonusInformation pBonusInfo, 
			int iSetIDToQuery){

			PhantomArrayList<HydraSymbol> pSymbolsInWinningLine = new PhantomArrayList<HydraSymbol>();
			HydraSymbol pCurImage = null;
			int iReelSetID = iSetIDToQuery;
			WinningLineInfo pLine = new WinningLineInfo();
			pLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			// Collects visible bonus symbols from rows 1 to the visible count of each reel into
			// one SPECIFIC_SYMBOLS line; the winning symbol ends up as the last one added.
			for (int reelIndex = 0; reelIndex < pListReelSets[iReelSetID].GetNumberOfReels(); reelIndex++ ) {
				int iNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iReelSetID, reelIndex);
				for (int rowIndex = 1; rowIndex < (pListReelSets[iReelSetID].GetNumberOfVisibleRowsForReel(reelIndex)+1); rowIndex++) {
					pCurImage = pListReelSets[iReelSetID].GetHydraSymbolImage(reelIndex, rowIndex);
					if (pCurImage.IsBonusSymbol()) {
						// With adjacent triggers, a reel's symbols count only if every earlier
						// reel held exactly one bonus symbol. Example: per-reel counts 1, 1, 0, 1
						// give running totals 0, 1, 2, 2 through reels 0 to 3, so reels 0 to 2
						// qualify but reel 3 does not.
						if (!GameDoesAdjacentBonusTriggers() || iNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel == reelIndex) {
							pLine.AddSymbolOfInterest(reelIndex, rowIndex);
							pLine.SetWinningHydraSymbol(pCurImage);
							pSymbolsInWinningLine.Add(pCurImage);
						}
					}
				}
			}
			pLine.winningSymbolCount = pSymbolsInWinningLine.Size();
			pLine.SetSymbolsInPayline(pSymbolsInWinningLine);
			// Orange paybox (253, 140, 0 on a 255 scale).
			pLine.payboxColor = new PhantomColor(253f/255f, 140f/255f, 0, 1);
			// The line is always stored on pBonusInfo, but it is added to the reel set only when
			// payline info is to be shown.
			if (pBonusInfo.bNeedsToShowPaylineInfo) {
				pListReelSets[iReelSetID].AddWinningLine(pLine);
			}
			pBonusInfo.line = pLine;
		}
		
		protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(int iSetID){
			int iNumSymbols = 0;
			
			int iNumReels = pListReelSets.At(iSetID).GetNumberOfReels();
			// Passing the reel count covers every reel; without adjacent triggers the result is
			// the total number of bonus symbols on the set.
			iNumSymbols = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iSetID, iNumReels);
			
			return iNumSymbols;
		}
		
		protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(int iSetID, int iCurReelID){
			int iNumSymbols = 0;
			
			int iNumberOfBonusSymbolsOnSingleReel = 0;
			for(int i = 0; i < iCurReelID; i++ ){
				iNumberOfBonusSymbolsOnSingleReel = GetNumberOfBonusSymbolsOnReel(iSetID, i);
				iNumSymbols += iNumberOfBonusSymbolsOnSingleReel;
				if (GameDoesAdjacentBonusTriggers()) {
					// In adjacent mode, the loop stops at the first reel where the running total
					// is not one symbol per reel so far, and the total including that reel is
					// returned.
					if ((i+1) != iNumSymbols) {
						break;
					}
				}
			}
			
			return iNumSymbols;
		}

		protected virtual int GetNumberOfBonusSymbolsOnReel(int iSetID, int iReelID)
		{
			int numBonusSymbols = 0;
			int numRows = 0;
			numRows = pListReelSets.At(iSetID).GetNumberOfVisibleRowsForReel(iReelID);
			// Rows are counted from 1, the same as in SetWinningLinesForBonus.
			for(int iRow = 1; iRow <= numRows; iRow++)
			{
				HydraSymbol symbol = pListReelSets.At(iSetID).GetHydraSymbolImage(iReelID, iRow);
				if( symbol.IsBonusSymbol() )
				{
					numBonusSymbols++;
				}
			}
			return numBonusSymbols;
		}
		
		protected virtual bool GameDoesAdjacentBonusTriggers()
		{
			return false;
		}
		
		public override string GetEncouragementText()
		{
			if (rwr_EncouragementText == null) {
				// Indices 0 to 14 map to the cases below. Any other index, and every call during
				// free spins, returns an empty string.
				rwr_EncouragementText = new RandomWithoutRepeat(0, 15);
			}
			
			if (IsDoingFreeSpins == false) {
				switch (rwr_EncouragementText.GetNextIndex()) {
					case 0:
						return "Good luck!";
					case 1:
						return "Happy Spinning!";
					case 2:
						return "Win! Win! Win!";
					case 3:
						return "Can you get a 5-pay this spin?";
					case 4:
						return "You gotta spend big to win big!";
					case 5:
						return "Spin to win!";
					case 6:
						return "Feed me!";
					case 7:
						return "Keep winning!";
					case 8:
						return "Best of luck!";
					case 9:
						return "Bonne chance!";
					case 10:
						return "Luck!";
					case 11:
						return "Cash is coming your way!";
					case 12:
						return "Don't stop now!";
					case 13:
						return "A bonus round cometh!";
					case 14:
						return "Big wins are around the corner!";
					
					default:
						break;
				}
			}
			
			return string.Empty;
		}
		
		protected override void StopAllAmbientSounds()
		{
			base.StopAllAmbientSounds();
			
			if (m_pSampleAmbientStoryBoardMusic != null) {
				// A hard stop, unlike the fades used elsewhere.
				m_pSampleAmbientStoryBoardMusic.Stop();
			}
			if (m_pSampleStoryBoardMusic != null) {
				m_pSampleStoryBoardMusic.Stop();
			}
		}
	}
}
