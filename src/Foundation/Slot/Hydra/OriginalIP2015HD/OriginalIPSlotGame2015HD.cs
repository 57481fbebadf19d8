using System;
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015;


namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD
{
	/// <summary>
	/// The Original IP slot game.
	/// </summary>
	public abstract class OriginalIPSlotGame2015HD : HydraReelSlotGame
	{
		protected PhantomSample	m_pSampleAmbientStoryBoardMusic;
		
		/// <summary>
		/// A value of zero or below means "wait for the full intro sample length" in
		/// HandleFinishedLoading.
		/// </summary>
		protected float			fIntroWaitTime			  = -1f;
		/// <summary>
		/// Milliseconds used for the first ambient fade-in once the queued start time has passed.
		/// </summary>
		protected float			fInitialAmbientFadeInTime = 1000f;
		
		/// <summary>
		/// Never drawn; its action queue serves only as a timer, and ActionsComplete() triggers the
		/// first ambient and storyboard start.
		/// </summary>
		protected PhantomSprite pSprite_SoundFadeInAmbientController;
		protected OriginalIP2015AssetMap	assetMap_OIPBase;
		/// <summary>
		/// Once true, UpdateGameOverlayLayer stops starting music from the timer sprite, so the
		/// first-start path runs at most once.
		/// </summary>
		protected bool			bStartedAmbStoryboardMusic;
		
		protected int			idxTogglingDreamworld	= -1;
		
		private RandomWithoutRepeat rwr_BaseEncouragementText;
		private RandomWithoutRepeat rwr_GameEncouragementText;
		private string[]		string_GameEncouragementText;

		//----------------------------- METHODS -----------------------------//

		#region Setup
		/// <summary>
		/// Sets the graphics mode
		/// </summary>
		/// <param name="iGraphicsMode">I graphics mode.</param>
		protected void SetGraphicsMode(int iGraphicsMode)
		{
			HydraReelSlotGame.CONFIG_GraphicsMode = iGraphicsMode;
		}

		/// <summary>
		/// Inits the asset bundles.
		/// </summary>
		/// <param name="pLoadedBundles">P loaded bundles.</param>
		/// <param name="stageWidth">Stage width.</param>
		/// <param name="stageHeight">Stage height.</param>
		public override void InitAssetBundles(Dictionary<string,PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) {
			base.InitAssetBundles(pLoadedBundles,stageWidth,stageHeight);
			
			// Mode 1 loads the standard bundle and mode 2 the HD bundle; any other mode leaves
			// assetMap_OIPBase null, which InitCelebrations then dereferences.
			if(HydraReelSlotGame.CONFIG_GraphicsMode == 1) {
				this.assetMap_OIPBase = new OriginalIP2015AssetMap(pLoadedBundles["OriginalIPBase.unity3d"],stageWidth,stageHeight);
			}
			else if(HydraReelSlotGame.CONFIG_GraphicsMode == 2) {
				this.assetMap_OIPBase = new OriginalIP2015AssetMapHD(pLoadedBundles["OriginalIPBaseHD.unity3d"],stageWidth,stageHeight);
			}
		}
		
		/// <summary>
		/// Inits the pre asset variables.
		/// </summary>
		public override void InitPreAssetVariables() {
			base.InitPreAssetVariables();
			// Set before any asset bundle is read, because InitAssetBundles and InitCelebrations
			// branch on CONFIG_GraphicsMode.
			SetGraphicsMode(2);
			
			m_iCredits		= 100000000;
			
			m_iBetPerLine	= SlotGame.CONFIG_defaultBetPerLine;
		}
		
		/// <summary>
		/// Adds the slot event listeners.
		/// </summary>
		public override void AddSlotEventListeners() {
			base.AddSlotEventListeners();
			// These handlers fade the music out during payouts and back in afterwards; each add
			// must have a matching remove in RemoveSlotEventListeners.
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.START_PAYOUTS,HandleStartPayouts);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_PAYOUT,HandleFinishedPayout);
		}
		
		/// <summary>
		/// Removes the slot event listeners.
		/// </summary>
		public override void RemoveSlotEventListeners() {
			base.RemoveSlotEventListeners();
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.START_PAYOUTS,HandleStartPayouts);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FINISHED_PAYOUT,HandleFinishedPayout);
		}
		
		/// <summary>
		/// Inits the post asset variables.
		/// </summary>
		public override void InitPostAssetVariables() {
			base.InitPostAssetVariables();
			
			this.bAllowLineChanging = false;
		}
		
		/// <summary>
		/// Inits the phantom sprites.
		/// </summary>
		public override void InitPhantomSprites() {
			base.InitPhantomSprites();
			
			//Spawn offscreen to initialize.
			this.pSprite_SoundFadeInAmbientController = new PhantomSprite();
			// Needs assetMap_HydraBase to exist already, so this must run after the base asset
			// setup.
			this.pSprite_SoundFadeInAmbientController.CreateFromText(string.Empty,assetMap_HydraBase.pFont_BaseText);
		}
		
		/// <summary>
		/// Inits the phantom samples.
		/// </summary>
		public override void InitPhantomSamples() {
			base.InitPhantomSamples();
			
			PhantomSample	ambStoryboardSample	= GetAmbientStoryboardMusicSample();
			
			//Assign if it isn't null
			if(ambStoryboardSample != null) {
				this.m_pSampleAmbientStoryBoardMusic = ambStoryboardSample;
			}
		}
		
		/// <summary>
		/// Inits the paychart coords.
		/// </summary>
		override protected void InitPaychartCoords() {
			base.InitPaychartCoords();
		}
		
		/// <summary>
		/// Init the payglass area coordinates.
		/// </summary>
		public override void InitPaycharts() {
			// The base call is skipped here, so only this paychart and draw rect are set up.
			m_pPaychartObject = GetNewHydraPaychart();
			m_pPaychartObject.SetPayglassDrawRect(GetPaychartDrawRect());
		}
		
		/// <summary>
		/// Inits the symbol pays.
		/// </summary>
		override protected void InitSymbolPays() {
			base.InitSymbolPays();
			
			// One row of five pays per symbol, presumably one entry per match count; rows start at
			// zero for a subclass to fill.
			iSymbolPay = new int[MAX_SYMBOL_COUNT][];
			for(int idx = 0; idx < MAX_SYMBOL_COUNT; idx++) {
				iSymbolPay[idx] = new int[5];
			}
		}
		#endregion Setup
		
		#region Coords
		/// <summary>
		/// Inits the coords.
		/// </summary>
		override protected void InitCoords() {
			base.InitCoords();
		}
		
		
		/// <summary>
		/// Inits the base game coords.
		/// </summary>
		override protected void InitBaseGameCoords() {
			base.InitBaseGameCoords();
			
			pList_HydraBaseCoords[0] = new PhantomRect(0f,		0f,		1f,		1f);
		}
		
		#endregion Coords
		
		#region Celebration-Related Methods
//----------------------------------------------- CELEBRATION-RELATED METHODS -----------------------------------------------//
		/// <summary>
		/// Inits the celebration coords.
		/// </summary>
		override protected void InitCelebrationCoords() {
			base.InitCelebrationCoords();
		}
		
		/// <summary>
		/// Inits the celebrations.
		/// </summary>
		public override void InitCelebrations() {
			base.InitCelebrations();
			
			// The cast calls below rely on this concrete type; replacing the manager type breaks
			// them at runtime.
			pSlotCelebrationManager = new OriginalIPSlotCelebrations2015HD(this.ShowAsCash,HydraReelSlotGame.CONFIG_GraphicsMode);
			((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).SetThresholds(this.GetCelebrationThresholds());
			((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).AddAssetMap(this.assetMap_OIPBase);
			((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).AddEffects(HydraReelSlotGame.CONFIG_GraphicsMode);
			
			((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).AddCelebrationVoiceSamples(this.assetMap_OIPBase.pSample_CelebrationVoice[5]);
			((OriginalIPSlotCelebrations2015HD)pSlotCelebrationManager).AddCelebrationWinSamples(this.assetMap_OIPBase.pSample_CelebrationWins);

			pSlotCelebrationManager.SetSinScaleModifier(750f,1.0f,1.1f);
		}
		
		/// <summary>
		/// Ten ascending thresholds, one per celebration level index 0 to 9; levels 0 and 1 are
		/// both zero.
		/// </summary>
		protected virtual float[] GetCelebrationThresholds() {
			// The loop that zeroes the array only matters if a later assignment is removed, since
			// every slot is set below.
			float[] fThresholds = new float[10];
			for(int idx = 0; idx < 10; ++idx) {
				fThresholds[idx] = 0;
			}
			fThresholds[0] = 0f;
			fThresholds[1] = 0f;
			fThresholds[2] = 0.25f; 
			fThresholds[3] = 1f;
			fThresholds[4] = 5f; 
			fThresholds[5] = 10f; 
			fThresholds[6] = 15f; 
			fThresholds[7] = 35f;
			fThresholds[8] = 50f;
			fThresholds[9] = 100;
			
			return fThresholds;
		}

//----------------------------------------------- END CELEBRATION-RELATED METHODS -----------------------------------------------//	
		#endregion Celebration-Related Methods
		
		#region Render Methods
//----------------------------------------------- RENDER METHODS -----------------------------------------------//
		//BASIC LAYERS: no extra rendering
		/// <summary>
		/// Renders the game areas.
		/// </summary>
		override protected void RenderGameLayers() {
			// Draw order is back to front; celebrations come after the win meters and before the
			// change-bet warning so they cover the reels.
			RenderReelPlateLayer();
			RenderGameLogoAndInfoBanners();
			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderSymbolOverlayLayer();
			RenderPaylineLayer();
			RenderPaylineOverlayLayer();
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			RenderGameOverlay();
			RenderCelebrationWinMeters();
			
			RenderCelebrations();
			
			RenderCelebrationsOverlayLayer();
			RenderChangeBetWarningInterface();

		}
		
		/// <summary>
		/// Render method for bonus rounds.
		/// </summary>
		override public void RenderBonusRound() {
			base.RenderBonusRound();
			RenderGameLayers();
		}
		
//----------------------------------------------- END RENDER METHODS -----------------------------------------------//	
		#endregion Render Methods

		#region SLOT LOGIC METHODS
//----------------------------------------------- SLOT LOGIC METHODS -----------------------------------------------//
		override public PhantomArrayList<WinningLineInfo> ResortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines) {
			//Sorts the lines by Credit amount
			WinningLineInfo pInfoSwap;
			int i, j;
			HydraSymbol pSymbolVar;
			bool bSwapping = false;
			bool bKeepLooping = true;
			
			//Sort lines
			for(i = 1; bKeepLooping == true && i < pList_Lines.Size(); i++) {
				bKeepLooping = false;
				for(j = 0; j < pList_Lines.Size()-1; j++) {
					if(pList_Lines[j+1].creditsWon > pList_Lines[j].creditsWon) {
						pInfoSwap = pList_Lines[j];
						pList_Lines[j] = pList_Lines[j+1];
						pList_Lines[j+1] = pInfoSwap;
						bKeepLooping = true;
					}
				}
			}
			
			//Move the first line whose winning symbol has a sound to front
			for(i = 0; i < pList_Lines.Size(); i++) {
				pSymbolVar = pList_Lines[i].GetWinningHydraSymbol();
				// Like the wild check below, lines without a winning symbol are skipped.
				if(pSymbolVar != null && pSymbolVar.GetWinningSymbolSound() != null) {
					// PushFront shifts every element up by one, so the original entry now sits at
					// i+1 and is removed from there.
					pList_Lines.PushFront(pList_Lines[i]);
					pList_Lines.RemoveAt(i+1);
					bSwapping = true;
					break;
				}
			}
			
			// Falls back to paying wild symbols only when no regular winning symbol has a sound.
			if(!bSwapping) {
				for(i = 0; i < pList_Lines.Size(); i++) {
					pSymbolVar = pList_Lines[i].GetPayingWildSymbol();
					if(pSymbolVar != null && pSymbolVar.GetWinningSymbolSound() != null) {
						pList_Lines.PushFront(pList_Lines[i]);
						pList_Lines.RemoveAt(i+1);
						break;
					}
				}
			}
			
			return pList_Lines;
		}
		
		override public void PlayWinningSymbolSound() {
			// Plays at most one sound overall; each break leaves the reel-set loop after the first
			// sample found.
			for(int j = 0; j < pListReelSets.Size(); j++) {
				if(pListReelSets[j].GetIsActive()) {
					PhantomSample pSample;
					HydraSymbol pSymbolVar;
					//Only have support for one line playing at once, payoutlines are already sorted so let's grab that line to get the paying symbol.
					PhantomArrayList<WinningLineInfo> pList_Lines = pListReelSets[j].GetCurrentWinningLines();
					if(pList_Lines.Size() > 0) {
						pSymbolVar = pList_Lines[0].GetWinningHydraSymbol();
						if(pSymbolVar != null) {
							pSample = pSymbolVar.GetWinningSymbolSound();
							if(pSample != null) {
								pSample.Play();
								break;
							}
						}
						pSymbolVar = pList_Lines[0].GetPayingWildSymbol();
						if(pSymbolVar != null) {
							pSample = pSymbolVar.GetWinningSymbolSound();
							if(pSample != null) {
								pSample.Play();
								break;
							}
						}
					}
				}
			}
		}
		
//----------------------------------------------- END SLOT LOGIC METHODS -----------------------------------------------//	
		#endregion SLOT LOGIC METHODS
		
		#region Music-Related Methods
		
		/// <summary>
		/// Grabs the ambient storyboard music sample.
		/// </summary>
		/// <returns>The ambient storyboard music sample.</returns>
		public virtual PhantomSample GetAmbientStoryboardMusicSample() {
			return null;
		}
		
		/// <summary>
		/// Starts the storyboard music.
		/// </summary>
		/// <param name="fFadeInTime">F fade in time.</param>
		public override void StartStoryboardMusic(float fFadeInTime) {
			if(this.IsDoingFreeSpins) {
				return;
			}
			
			if (this.m_pSampleStoryBoardMusic != null) {
				//Fade out related samples as well, if the sample is still playing
				if(this.m_pSampleStoryBoardMusic.IsPlaying()) {
					// Fades the storyboard track toward volume 100 rather than out, while the
					// ambient layer fades out.
					this.m_pSampleStoryBoardMusic.SetFade(fFadeInTime,(float)this.m_pSampleStoryBoardMusic.GetVolume(),100);
					
					this.FadeOutAmbientStoryBoardMusic(fFadeInTime);
				}
				else {
					this.StartAmbientAndStoryboardMusic(fFadeInTime);
				}
				
				
			}
			
		}
		
		/// <summary>
		/// Fades out the ambient story board music.
		/// </summary>
		/// <param name="fFadeOutDuration">F fade out duration.</param>
		virtual protected void FadeOutAmbientStoryBoardMusic(float fFadeOutDuration) {
			if(this.m_pSampleAmbientStoryBoardMusic != null) {
				// The third argument, 2, is passed the same way in every fade call in this file.
				this.m_pSampleAmbientStoryBoardMusic.SetFadeOut(fFadeOutDuration,
												(float)this.m_pSampleAmbientStoryBoardMusic.GetVolume(),
												2);
			}
		}
		
		/// <summary>
		/// Fades out the storyboard music.
		/// </summary>
		/// <param name="fFadeOutDuration">F fade out duration.</param>
		virtual protected void FadeOutStoryBoardMusic(float fFadeOutDuration) {
			if(this.m_pSampleStoryBoardMusic != null) {
				this.m_pSampleStoryBoardMusic.SetFadeOut(fFadeOutDuration,
												(float)this.m_pSampleStoryBoardMusic.GetVolume(),
												2);
			}
		}
		
		override public void UpdateSpinningReelsState() {
			// Runs once all reels have stopped. Cleanup and the spin-ended broadcast come before
			// the state change to SHOWING_PAYOUTS.
			if(!this.AreAnyReelsSpinning())	{
				
				PostSpinCleanup();
				
				SlotEventDispatcher.Broadcast(new SlotEventSpinEnded());
				
				if(!this.bInstaSpinsEnabled) {
					// With insta-spins the music keeps playing between spins, so no 2-second
					// fade-out happens.
					this.StopStoryboardMusic(2000f);
				}
				
				m_eGameState = GameStates.SHOWING_PAYOUTS;
				
				this.ClearWinningLines();
				
				this.CheckPayoutStatus();
			}
		}
		
		override public void SetAllReelsToSpin() {
			base.SetAllReelsToSpin();
			
			// Spinning during the intro cuts it short and brings in the music early; the flag
			// stops the timer from starting the music a second time.
			if(this.m_pSampleIntro != null && this.m_pSampleIntro.IsPlaying()){
				this.m_pSampleIntro.SetFadeOut(250f);
				this.StartStoryboardMusic(500f);
				this.bStartedAmbStoryboardMusic = true;
			}
		}
		
		/// <summary>
		/// Stops the storyboard music.
		/// </summary>
		/// <param name="fFadeOutTime">F fade out time.</param>
		override public void StopStoryboardMusic(float fFadeOutTime) {
			if(this.IsDoingFreeSpins) {
				return;
			}
			
			// The -1f volume argument differs from the other fades in this file, which pass the
			// current volume.
			if( this.m_pSampleStoryBoardMusic != null &&
				this.m_pSampleStoryBoardMusic.IsPlaying(0)) {
				this.m_pSampleStoryBoardMusic.SetFadeOut(fFadeOutTime,-1f,2);
			}
			
			if(this.m_pSampleAmbientStoryBoardMusic != null) {
				// The ambient layer goes toward volume 100 while the storyboard track fades out,
				// the opposite of StartStoryboardMusic.
				this.m_pSampleAmbientStoryBoardMusic.SetFade(fFadeOutTime,
												this.m_pSampleAmbientStoryBoardMusic.GetVolume(),100);
			}
		}
		
		
		/// <summary>
		/// Queues up the ambient and storyboard music.
		/// </summary>
		/// <param name="fStartTime">F start time.</param>
		virtual protected void QueueAmbientAndStoryboardMusic(float fStartTime) {
			if(this.m_pSampleAmbientStoryBoardMusic != null ||
				this.m_pSampleStoryBoardMusic != null) {
				// Adds a no-op action ending at fStartTime (an absolute ms time) so that
				// ActionsComplete() becomes true once that time is reached.
				this.pSprite_SoundFadeInAmbientController.QueueDummyAction(fStartTime,0f);
			}
		}
		
		/// <summary>
		/// Starts the ambient and storyboard music.
		/// </summary>
		/// <param name="fFadeInTime">F fade in time.</param>
		virtual protected void StartAmbientAndStoryboardMusic(float fFadeInTime) {
			if(this.m_pSampleAmbientStoryBoardMusic != null) {
				// The loop starts with no built-in fade; the audible fade-in comes from SetFadeIn
				// on the next line.
				this.m_pSampleAmbientStoryBoardMusic.Loop(0f);//0f is fade duration
				this.m_pSampleAmbientStoryBoardMusic.SetFadeIn(fFadeInTime,100f, 2);
			}
			if(this.m_pSampleStoryBoardMusic != null) {
				this.m_pSampleStoryBoardMusic.Loop(0f);//0f is fade duration
			}
			
		}
		
		/// <summary>
		/// Stops the ambient and storyboard music.
		/// </summary>
		/// <param name="fFadeOutTime">F fade out time.</param>
		virtual protected void StopAmbientAndStoryboardMusic(float fFadeOutTime) {
			this.FadeOutAmbientStoryBoardMusic(fFadeOutTime);
			this.FadeOutStoryBoardMusic(fFadeOutTime);
			
			// Set to true even though the music is stopping, so the timer in
			// UpdateGameOverlayLayer cannot restart it.
			this.bStartedAmbStoryboardMusic = true;
		}
		
		virtual public void HandleStartPayouts(SlotEvent e) {
			if(this.IsDoingFreeSpins == false) {
				// Free spins keep their own music; a short 50 ms fade clears the way for payout
				// sounds.
				this.StopAmbientAndStoryboardMusic(50f);
			}
		}
		#endregion Music-Related Methods
		
		#region Dreamworld-Related Methods
		
		protected void SetIntroWaitTime(float fNewWait) {
			this.fIntroWaitTime = fNewWait;
		}
		
		override protected void HandleFinishedLoading(SlotEvent e) {
			base.HandleFinishedLoading(e);
			
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			
			if(this.m_pSampleIntro != null) {
				// Example: loaded at t=10000 ms with a 4000 ms intro and no wait override, the
				// music is queued for t=14000.
				fStartTime += this.fIntroWaitTime > 0f ? 
								this.fIntroWaitTime : 
								this.m_pSampleIntro.GetSampleLength();
			}
			
			this.QueueAmbientAndStoryboardMusic(fStartTime);
			
		}
		
		public virtual void HandleFinishedPayout(SlotEvent e) {
			if(this.IsDoingFreeSpins == false) {
				this.StartAmbientAndStoryboardMusic(1000f); 
			}
		}
		
		public override void UpdateGameOverlayLayer() {
			base.UpdateGameOverlayLayer();
			
			this.pSprite_SoundFadeInAmbientController.Update();
			
			// Starts the music the first time only, after the queued delay from
			// HandleFinishedLoading has passed.
			if(!this.bStartedAmbStoryboardMusic &&
				this.pSprite_SoundFadeInAmbientController.ActionsComplete()) {
					
				this.bStartedAmbStoryboardMusic = true;
				this.StartAmbientAndStoryboardMusic(this.fInitialAmbientFadeInTime);
			}
		}

		public void SetGameEncouragementText(string[] string_NewText) {
			this.string_GameEncouragementText = string_NewText;
			// Must be called before game text is picked, because the index generator is sized from
			// this array's length.
			this.rwr_GameEncouragementText = new RandomWithoutRepeat(0,this.string_GameEncouragementText.Length);
		}
		
		public override string GetEncouragementText() {
			// A coin flip chooses between the 15 base lines and the game's own lines; the base
			// lines are always used when no game text is set.
			if(UnityEngine.Random.Range(0,2) == 0 || this.string_GameEncouragementText == null) {
				if(this.rwr_BaseEncouragementText == null) {
					this.rwr_BaseEncouragementText = new RandomWithoutRepeat(0,15);
				}
				// During free spins the base branch returns an empty string.
				if(!this.IsDoingFreeSpins) {
					switch(this.rwr_BaseEncouragementText.GetNextIndex()) {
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
					}
				}
			}
			else {
				return this.string_GameEncouragementText[this.rwr_GameEncouragementText.GetNextIndex()];
			}
			
			
			// Also reached if GetNextIndex returns a value outside 0 to 14.
			return string.Empty;
		}
		
		override protected void UpdateGameLayers() {
			base.UpdateGameLayers();
			
			this.UpdateCelebrationsOverlayLayer();
		}
		
		#endregion Dreamworld-Related Methods
		
	}
}
