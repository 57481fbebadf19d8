/*
 * Adds a progressive spin-streak layer to a 5x3 slot game: a streak meter, a gift-box pickem when
 * every symbol is locked, four tiered gem pickems chosen by the consecutive respin count, free
 * spins on a second reel set with a locked centre symbol, and a free-spin pickem triggered when a
 * winning payline touches that centre. InitAssetBundles loads the game's asset map, which
 * InitPhantomSprites, InitPostAssetVariables and InitCelebrations then read to build sprites,
 * meters and pickems. After each spin, AddPrePayBonusRoundsToQueue and
 * AddPostPayBonusRoundsToQueue queue BonusInformation entries tagged with unique IDs (92–100).
 * InitBonus, UpdateBonus and RenderGameOverlay dispatch on the current ID to start, pay out and
 * draw each round. Shared fields such as iConsecutiveRespins, iGemPickemLevel and the free-spin
 * flags link queueing to payout, and ResetSpinBasedVariables clears the per-spin ones before the
 * next spin.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.SpinStreak.Progressive
{
	public class HydraSpinStreakProgressiveSlotGame : HydraSpinStreak5x3SlotGame
	{
		
	#region REFERENCES
		/// <summary>
		/// Built in InitAssetBundles; sprites, rects, fonts and samples across this class are read
		/// from it, so InitAssetBundles must run before InitPhantomSprites, InitPostAssetVariables
		/// and InitCelebrations, or they dereference null.
		/// </summary>
		protected HydraSpinStreakProgressiveAssetMap assetMap_SSP;
	#endregion

	#region PHANTOMSPRITES 
		protected PhantomSprite  pSprite_ReelFrame;         // Flashing border around reels.
		protected PhantomSprite  pSprite_StreakMeter;       // A visual meter to show the number of consecutive respins.
		protected PhantomSprite  pSprite_StreakMeter_Words; // The text underneath said meter.
		protected PhantomSprite  pSprite_StreakMeterText;   // The number of respins done in a row, actual number value.
		/// <summary>
		/// Tile-map sprite that starts on tile 6; FirePostSpinEvent queues a tile animation on it
		/// for each respin, and it is drawn only during a respin with the in-game dashboard.
		/// </summary>
		protected PhantomSprite  pSprite_Logo;
		protected PhantomSprite  pSprite_BarFrameL; // Appears on either side of the screen. Identical to the n1pBaseSlotGame one, except for...
		protected PhantomSprite  pSprite_BarFrameR; // ...This mirrored horizontally.
		
		// While "pSprite_DummyTimer" has nothing visual about it, there are certain concerns that make it necessary.
		protected PhantomSprite  pSprite_DummyTimer;
		
		protected PhantomSprite  pSprite_AdditionalFS; // Used in outro of Retrigger and FS outro bonuses.
		protected PhantomSprite  pSprite_RetriggerText; // The number of Extra Free Spins awarded alongside pSprite_AdditionalFS, to appear in the same time as it.
	#endregion

	#region OBJECTS 
	/// THESE ARE OBJECTS THAT ARE STORED WITHIN LISTS CONTAINED BY THE HYDRA SLOT GAME
	/// THERE IS AT MOST ONLY 1 INSTANCE OF A GIVEN OBJECT TYPE, ONLY SKIN DIFFERENCES FOR NOW
	
		protected SpinStreakProgressiveMeter       pSSP_Meter_NonFS; // Defines SpinStreak behaviors.
		/// <summary>
		/// Normal play and free spins keep separate meters so their streak progress stays
		/// independent; most code picks the FS meter when IsDoingFreeSpins or bTestFreeSpins is
		/// set.
		/// </summary>
		protected SpinStreakProgressiveMeter       pSSP_Meter_FS;    // Defines SpinStreak behaviors.
		protected SpinStreakGiftBoxPickem          pGiftBoxPickem; // The Progressive variety's GiftBoxPickem. Centers bonus symbol.
		/// <summary>
		/// Indexed by iGemPickemLevel, so the level must be 0–3 whenever bonus 98 code reads this
		/// array.
		/// </summary>
		protected HydraSpinStreakProgressiveGemPickem[] pGemPickems;    // The Progressive's bonus round. These are just the four variations throughout play.
		protected HydraSpinStreakProgressiveFreeSpinPickem pFSPickemRound; // The Free Spin Pickem object.
		
		/// <summary>
		/// -1 means no gem level. SetGemPickemLevel maps 5, 6–7, 8–9 and 10+ consecutive respins to
		/// 0, 1, 2 and 3. The gift box prize list and the free-spin pickem receive level+1, so they
		/// see 0 when no level is set.
		/// </summary>
		protected int iGemPickemLevel;
		protected bool bWonRespinInFSPickem;
		/// <summary>
		/// Payline multiplier won in the free-spin pickem (prize codes 2–10). -1 means none, and
		/// GetMultiplierForPayout applies it only when it is positive and free spins are running.
		/// </summary>
		protected int iFSPickemMultiplierReward;
		
		// Visuals pertaining to establishing the correct storyboard in sync with reel spin audio.
		protected int	iCurrentReelSpinTrack;
		/// <summary>
		/// Supplies iCurrentReelSpinTrack in StartStoryboardMusic. StopStoryboardMusic
		/// bounds-checks that index against pSamples_StoryboardMusic before using it.
		/// </summary>
		protected RandomWithoutRepeat RWOR_StoryboardRandomizer;
		
		// Gets storyboard sounds to play more appropriately. 
		protected int 	iCurrentSymbolLanding;
		
		// Variables to check a particular spin, in addition.
		protected bool[][]  bTempPaylineChecker;
		/// <summary>
		/// One flag per reel, so UpdateSpinningReelsState runs the landing-sound check once per
		/// reel per respin. bTempPaylineChecker above is a scratch grid indexed [reel][row] that is
		/// filled and cleared for each payline.
		/// </summary>
		protected bool[]    bReelHasBeenChecked;
		
		/// <summary>
		/// Stops the free-spin pickem from being queued twice in one spin. bHasTriggeredFSPickem,
		/// set at the same time, keeps AddPostPayBonusRoundsToQueue from queuing the free-spin exit
		/// until the pickem has resolved.
		/// </summary>
		protected bool bAddedFSPickem;
		/// <summary>
		/// Set when a retrigger is queued during free spins. It blocks the free-spin exit both
		/// after payouts and after the free-spin pickem, and it is reset each spin.
		/// </summary>
		protected bool bRetriggered;
		protected bool bGainedAdditionalSpinsInFSPickem;
		protected bool bHasTriggeredFSPickem;
		
		/// <summary>
		/// Has no image; RenderSymbolOverlayLayer updates it every frame so any actions queued on
		/// it keep running.
		/// </summary>
		protected PhantomSprite pSprite_SoundBankDummy = new PhantomSprite();
		
		// These bools are to ignore specific bonus games while InstaSpinning. They will likely be removed once we can set a more factual FastSpinRate.
		// (We'll still be keeping ignoring when InstaSpinning.)
		protected bool bDoAllSymbolLockedGiftBox;
		/// <summary>
		/// These flags only matter under insta-spins: each round is queued when its flag is set or
		/// when insta-spins are off.
		/// </summary>
		protected bool bDoFreeSpins;
		protected bool bDoFreeSpinPickem;
		protected bool bDoGemPickem;
		
		/// <summary>
		/// Last prize code read from the free-spin pickem in UpdateBonus, where -1, 2–10, 11–13 and
		/// any other value are handled differently; GetPrizeValue returns it.
		/// </summary>
		private int iPrizeVal;
		
		// And, another dummy to check when sounds would need to be called for SSPMeter.
		protected PhantomSprite pSprite_AppendMeterDummy = new PhantomSprite();
	#endregion
	
	#region FUNCTIONS 
		public HydraSpinStreakProgressiveSlotGame() { }
				
		/// <summary>
		/// Resets per-game counters and builds both streak meters, the gift box and the four gem
		/// pickems from the two asset maps.
		/// </summary>
		public override void InitPostAssetVariables() {
			base.InitPostAssetVariables();
			
			// -1 marks that no storyboard track has started, so StopStoryboardMusic does nothing
			// until StartStoryboardMusic picks one.
			iCurrentReelSpinTrack	= -1;
			iCurrentSymbolLanding 	= 0;
			
			iGemPickemLevel = -1;
			bWonRespinInFSPickem = false;
			iFSPickemMultiplierReward = -1;
			
			RWOR_StoryboardRandomizer = new RandomWithoutRepeat(0, 3); // Same # of tracks as there are sample tracks.
			
			// Five reels with four row slots each, so row values from payline shapes can index it
			// directly; visible rows elsewhere in this class run 1–3.
			bTempPaylineChecker = new bool[5][];
			bReelHasBeenChecked = new bool[5];
			
			int i = 0;
			for (; i < bTempPaylineChecker.Length; i++) {
				bReelHasBeenChecked[i] = false;
				bTempPaylineChecker[i] = new bool[4];
				for (int j = 0; j < bTempPaylineChecker[i].Length; j++) {
					bTempPaylineChecker[i][j] = false;
				}
			}
			
			// The as cast gives null unless pSlotCelebrationManager already holds the progressive
			// celebrations type, so InitCelebrations needs to have run before this for the meters
			// and gift box to receive a manager.
			pSSP_Meter_NonFS = new SpinStreakProgressiveMeter(assetMap_SSP, assetMap_HydraBase, pSlotCelebrationManager as HydraSpinStreakProgressiveCelebrations, bInstaSpinsEnabled, CONFIG_UsingInGameDashboard);
			pSSP_Meter_FS = new SpinStreakProgressiveMeter(assetMap_SSP, assetMap_HydraBase, pSlotCelebrationManager as HydraSpinStreakProgressiveCelebrations, bInstaSpinsEnabled, CONFIG_UsingInGameDashboard);
			pGiftBoxPickem = new SpinStreakGiftBoxPickem(assetMap_SSP, assetMap_HydraBase, pSlotCelebrationManager as HydraSpinStreakProgressiveCelebrations, bInstaSpinsEnabled);
			// One gem pickem per level 0–3; all share the position rects, and each gets the prize
			// list for its own index.
			pGemPickems = new HydraSpinStreakProgressiveGemPickem[4];
			
			for (i = 0; i < pGemPickems.Length; i++) {
				pGemPickems[i] = new HydraSpinStreakProgressiveGemPickem(GetGemPickemPositionRects(), GetGemPickemPrizeList(i), bInstaSpinsEnabled);
			}
			
			// Attaches per-level art and sounds, so it has to follow the creation of the array
			// above.
			SetupGemPickems();
		}// End of InitPostAssetVariables().
		
		/// <summary>
		/// Uses the dictionary indexer, so a missing game bundle key throws KeyNotFoundException
		/// instead of leaving assetMap_SSP null.
		/// </summary>
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) {
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			assetMap_SSP  = new HydraSpinStreakProgressiveAssetMap(pLoadedBundles["HydraSpinStreakProgressive.unity3d"], stageWidth, stageHeight);
		}// End of InitAssetBundles().
		
		/// <summary>
		/// Positions come from the game's coordinate loader. Persistent pieces start fully visible
		/// (fade 1), while the additional-free-spins graphic and retrigger count start hidden (fade
		/// 0) until InitRetrigger fades them in.
		/// </summary>
		public override void InitPhantomSprites () {
			base.InitPhantomSprites();
			
			// Has no texture; it only holds dummy actions whose completion UpdateBonus and
			// UpdateRetrigger wait on.
			pSprite_DummyTimer = new PhantomSprite();
			
			pSprite_ReelFrame = new PhantomSprite();
			pSprite_ReelFrame.CreateFromPhantomTexture(assetMap_SSP.pTexture_ReelFrame);
			pSprite_ReelFrame.SetMidPosition(assetMap_SSP.coordLoader_SSP.GetRect(37).Center());
			pSprite_ReelFrame.SetFadeLevel(1.0f);
			
			pSprite_StreakMeter_Words = new PhantomSprite();
			pSprite_StreakMeter_Words.CreateFromPhantomTexture(assetMap_SSP.pTexture_ProgressiveStreakWords);
			pSprite_StreakMeter_Words.SetMidPosition(assetMap_SSP.coordLoader_SSP.GetRect(32).Center());
			pSprite_StreakMeter_Words.SetFadeLevel(1.0f);
			
			pSprite_StreakMeterText = new PhantomSprite();
			// Starts empty; RenderGameOverlay rewrites the text with the respin count every frame.
			pSprite_StreakMeterText.CreateFromText(string.Empty, assetMap_SSP.pFont_StreakMeterFont);	
			pSprite_StreakMeterText.SetMidPosition(assetMap_SSP.coordLoader_SSP.GetRect(44).Center());
			pSprite_StreakMeterText.SetFadeLevel(1.0f);
			
			pSprite_Logo = new PhantomSprite();       
			pSprite_Logo.CreateFromTileMap(assetMap_SS5x3.pTileMap_Logo);
			pSprite_Logo.SetMidPosition(assetMap_SSP.coordLoader_SSP.GetRect(42).Center());
			pSprite_Logo.SetFadeLevel(1.0f);
			pSprite_Logo.SetCurrentTile(6);
			
			pSprite_BarFrameL = new PhantomSprite();       
			pSprite_BarFrameL.CreateFromPhantomTexture(assetMap_SSP.pTexture_BarFrame);
			pSprite_BarFrameL.SetMidPosition(assetMap_SSP.coordLoader_SSP.GetMidPoint(16));
			pSprite_BarFrameL.SetFadeLevel(1.0f);
			
			pSprite_BarFrameR = new PhantomSprite();       
			pSprite_BarFrameR.CreateFromPhantomTexture(assetMap_SSP.pTexture_BarFrame);
			pSprite_BarFrameR.SetMidPosition(assetMap_SSP.coordLoader_SSP.GetMidPoint(17));
			pSprite_BarFrameR.SetHorizontalFlip(true);
			pSprite_BarFrameR.SetFadeLevel(1.0f);
			
			pSprite_AdditionalFS = new PhantomSprite();       
			pSprite_AdditionalFS.CreateFromPhantomTexture(assetMap_SSP.pTexture_AdditionalFS);
			pSprite_AdditionalFS.SetMidPosition(assetMap_SSP.coordLoader_SSP.GetMidPoint(53));
			pSprite_AdditionalFS.SetFadeLevel(0.0f);
			
			pSprite_RetriggerText = new PhantomSprite();
			pSprite_RetriggerText.CreateFromText(string.Empty, assetMap_SSP.pFont_GemCreditsFont);	
			pSprite_RetriggerText.SetMidPosition(assetMap_SSP.coordLoader_SSP.GetMidPoint(54));
			pSprite_RetriggerText.SetDrawWithinWidth(assetMap_SSP.coordLoader_SSP.GetRect(54).w);
			pSprite_RetriggerText.SetFadeLevel(0.0f);
		}
		
		/// <summary>
		/// Builds a new renderer on every call. InitReelSet calls it once per reel set, so each set
		/// gets its own renderer and the paylineRenderer field keeps the last one.
		/// </summary>
		protected virtual HydraSpinStreakProgressivePaylineRenderer GetPaylineRenderer() {
			HydraSpinStreakProgressivePaylineRenderer ret = new HydraSpinStreakProgressivePaylineRenderer(
			                                      assetMap_SSP.pAnim_WinBox,
			                                      assetMap_SSP.pAnim_WinBoxSparks,
			                                      assetMap_HydraBase.paylineDrawable,
			                                      assetMap_HydraBase.pTexture_whiteBox
			                                      );
			
			return ret;
		}
	#endregion
		
	#region INITS 
		/// <summary>
		/// Maps reel 0–4 and visible row 1–3 to rects 1–15 in reel-major order, rect = reel*3 +
		/// row. For example, reel 2 row 3 gives 2*3+3 = 9. Any other reel or row, including row 0,
		/// falls through to a 1x1 rect at the origin. iSetID is ignored, so both reel sets share
		/// positions.
		/// </summary>
		protected override PhantomRect GetRectForReel (int iSetID, int iReelID, int iRowID) {
			switch(iReelID) {
			case 0: 
				switch(iRowID) {
				case 1: return assetMap_SSP.coordLoader_SSP.GetRect(1);
				case 2: return assetMap_SSP.coordLoader_SSP.GetRect(2);
				case 3: return assetMap_SSP.coordLoader_SSP.GetRect(3);
				}
				break;
			case 1: 
				switch(iRowID) {
				case 1: return assetMap_SSP.coordLoader_SSP.GetRect(4);
				case 2: return assetMap_SSP.coordLoader_SSP.GetRect(5);
				case 3: return assetMap_SSP.coordLoader_SSP.GetRect(6);
				}
				break;
			case 2: 
				switch(iRowID) {
				case 1: return assetMap_SSP.coordLoader_SSP.GetRect(7);
				case 2: return assetMap_SSP.coordLoader_SSP.GetRect(8);
				case 3: return assetMap_SSP.coordLoader_SSP.GetRect(9);
				}
				break;
			case 3: 
				switch(iRowID) {
				case 1: return assetMap_SSP.coordLoader_SSP.GetRect(10);
				case 2: return assetMap_SSP.coordLoader_SSP.GetRect(11);
				case 3: return assetMap_SSP.coordLoader_SSP.GetRect(12);
				}
				break;
			case 4: 
				switch(iRowID) {
				case 1: return assetMap_SSP.coordLoader_SSP.GetRect(13);
				case 2: return assetMap_SSP.coordLoader_SSP.GetRect(14);
				case 3: return assetMap_SSP.coordLoader_SSP.GetRect(15);
				}
				break;
			}
			
			return new PhantomRect(0,0,1,1);
		}// End of GetRectForReel() (CORE FILE: HydraBaseSlotGame).
		
		/// <summary>
		/// Builds one five-reel stacked set and appends it to pListReelSets. Set ID 1 starts hidden
		/// and inactive and draws the enlarged centre symbol; any other ID is the visible base-game
		/// set. IDs must be added in order for pListReelSets.At(1) to be the free-spin set.
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs) {
			int i;
			// The same value is used as both the payline and the highlighter thickness.
			float paylineThickness = 12;
			
			HydraStackedReelsReelSet set = new HydraStackedReelsReelSet ( true );
			set.SetNumberOfReels(5);
			set.AttachHandleReelLandedEventDelegate( GetHandlerFunctionForReelSet( iSetID ) );
			set.AttachGetMultiplierForPayoutDelegate( new HydraReelSet.DelegateGetMultiplierForPayout(GetMultiplierForPayout) );
			set.SetReelSetID(iSetID);
			set.AttachPaylineShapes(paylines);
			set.AttachPaylineColors(paylineColors);
			set.SetBetPerLine(betPerLine);
			set.SetPaylinesBetCount(m_iPaylinesBetCount);
			if (CONFIG_UsingInGameDashboard) {
				set.SetMessageFont(assetMap_SSP.pFont_MessageBarFont);
				set.SetDashboardMessageRect(assetMap_SSP.coordLoader_SSP.GetRect(42));
			}
			
			for(i = 0; i < 5; i++) {
				// Each reel is marked stacked right after it is added, so index i refers to the
				// reel just added.
				HydraStackedSlotReel reel = GetStackedReel(iSetID, i, symbols, reelProbs);
				
				set.Add(reel);
				set.SetReelIsStacked(i);
			}
			
			// The field is cast back to the progressive renderer for its extra setters, so a
			// GetPaylineRenderer override must return that type or these calls hit null.
			paylineRenderer = GetPaylineRenderer();
			(paylineRenderer as HydraSpinStreakProgressivePaylineRenderer).SetPaylineThickness(paylineThickness);
			(paylineRenderer as HydraSpinStreakProgressivePaylineRenderer).ActivateHighlighter(assetMap_HydraBase.highlightCorner, assetMap_HydraBase.highlightEdge);
			(paylineRenderer as HydraSpinStreakProgressivePaylineRenderer).SetHighlighterThickness(paylineThickness);
			
			set.AttachPaylineRenderer(paylineRenderer as HydraSpinStreakProgressivePaylineRenderer);
			
			if(iSetID == 1) {
				set.SetIsActive(false);
				set.SetIsVisible(false);
				set.SetDoBroadcastLineInfo(false);
				set.SetEncouragementMessage("Bonus Reels in Play!");
				
				// Only the free-spin set draws RenderCenterSymbol after its second symbol layer.
				set.AttachRenderAfterSecondSymbolsLayerDelegate(new HydraReelSet.DelegateRenderAfterSecondSymbolsLayer(RenderCenterSymbol));
			} else {
				set.SetIsActive(true);
				set.SetIsVisible(true);
				set.SetDoBroadcastLineInfo(true);
				set.SetEncouragementMessage("Good Luck!");
			}
			
			// Init runs only after all reels, delegates and the renderer are attached.
			set.Init();
			pListReelSets.Add(set);
		}// End of InitReelSet() (CORE FILE: HydraBaseSlotGame).
		
		/// <summary>
		/// Replaces the paychart object, then overwrites navigation rects 0 (previous), 1 (return
		/// to game) and 2 (next) before building the buttons from them, so
		/// pList_HydraPaychartCoords must already hold at least three entries.
		/// </summary>
		public override void InitPaycharts() {
			m_pPaychartObject = new HydraPaychart();
			m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());
			
			pList_HydraPaychartCoords.ReplaceAt(0, assetMap_SSP.coordLoader_SSP.GetRect(146));
			pList_HydraPaychartCoords.ReplaceAt(1, assetMap_SSP.coordLoader_SSP.GetRect(144));
			pList_HydraPaychartCoords.ReplaceAt(2, assetMap_SSP.coordLoader_SSP.GetRect(145));
			
			PhantomTexture[] pos_prevTexes = assetMap_SSP.pTexture_PaychartNavigationButtons_Previous;
			PhantomTexture[] pos_retToGameTexes = assetMap_SSP.pTexture_PaychartNavigationButtons_ReturnToGame;
			PhantomTexture[] pos_nextTexes = assetMap_SSP.pTexture_PaychartNavigationButtons_Next;
			
			m_pPaychartObject.ActivateNavigationButton(0, pos_prevTexes, pList_HydraPaychartCoords.At(0), pList_HydraPaychartCoords.At(0).Center(), assetMap_HydraBase.pSample_helpPrevious);
			m_pPaychartObject.ActivateNavigationButton(1, pos_retToGameTexes, pList_HydraPaychartCoords.At(1), pList_HydraPaychartCoords.At(1).Center(), assetMap_HydraBase.pSample_helpReturnToGame);
			m_pPaychartObject.ActivateNavigationButton(2, pos_nextTexes, pList_HydraPaychartCoords.At(2), pList_HydraPaychartCoords.At(2).Center(), assetMap_HydraBase.pSample_helpNext);
			
			m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_help);
		}//End of InitPaycharts() (CORE FILE: HydraBaseSlotGame).
	#endregion
		#region BONUS_QUEUE_FUNCTIONS
		/// <summary>
		/// Queues bonuses that run before payouts, in this order: free-spin pickem (100), gift box
		/// when all symbols are locked (97), gem pickem (98), then either free spins with a
		/// trans-in (93, 92) or a retrigger (99). The gem pickem is skipped whenever the gift box
		/// was queued in this pass, because the gift box queues the gem pickem itself from
		/// UpdateBonus after possibly raising the streak.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue( PhantomArrayList< BonusInformation > theQueue ) {
			base.AddPrePayBonusRoundsToQueue(theQueue);
			
			// Recomputed on every pass so iGemPickemLevel follows the current iConsecutiveRespins
			// before InitBonus indexes pGemPickems with it.
			SetGemPickemLevel();
			
			if(IsDoingFreeSpins || bTestFreeSpins) { // Check to see if the Free Spin Pickem is triggered before we add either the base bonus game or other bonuses. Overrides everything but instaspins.
				if(FreeSpinPickemIsTriggered()) {
					if(bDoFreeSpinPickem || !bInstaSpinsEnabled) {
						// Prevents a second pickem if this runs again within the same spin;
						// ResetSpinBasedVariables clears the flag.
						if(!bAddedFSPickem) {
							bHasTriggeredFSPickem = true;
							bAddedFSPickem = true;
							AddFreeSpinsPickemToQueue(theQueue);
						}
					}
				}
			}
			
			bool bAddedGiftBox = false;
			if( AllSymbolsAreLocked() ) {
				if(bDoAllSymbolLockedGiftBox || !bInstaSpinsEnabled) {
					// Only streaks of 9 or fewer get the gift box. With 10 respins, for example,
					// no gift box is queued and the gem pickem check below can run instead.
					if(iConsecutiveRespins <= 9) {
						BonusInformation bonus01 = new BonusInformation();
						bonus01.bHideHUDItems = false;
						bonus01.bAddPaylinePayoutsEvent = false;
						bonus01.bAddScatterPayoutsEvent = false;
						bonus01.bAddBonusOnlyPayoutEvent = false;
						bonus01.bNeedsToShowPaylineInfo = false;
						bonus01.bNeedToShowTriggeredText = false;
						bonus01.eTaskType = BonusRoundTasks.BONUS;
						bonus01.iUniqueID = 97;
						bonus01.fTimeToShowTriggered = 0.0f;
						bonus01.fTimeToTransitionOutOf = 0.0f;
						bonus01.m_bUsePayoutTaskQueue = false;
						AddBonusToQueue(bonus01, theQueue);
						bAddedGiftBox = true;
					}
				}
			}
			
			// The gem pickem needs four things: no gift box this pass, no further respin pending,
			// at least 5 consecutive respins, and a completed streak.
			if( !bAddedGiftBox && !WillWeRespin() && HaveEnoughRespinsToTriggerGemPickem() && bSpinStreaksComplete) {
				if(bDoGemPickem || !bInstaSpinsEnabled) {
					// Passing false appends the bonus to GetRelevantTaskQueue(), not to theQueue.
					AddGemPickemBonusToQueue(false);
				}
			}
			
			// Five or more spin-streak bonus symbols start free spins from the base game or
			// retrigger them during free spins; test free-spin mode skips both.
			if(iSpinStreakBonusCount >= 5) {
				if(bDoFreeSpins || !bInstaSpinsEnabled) {
					if(!bTestFreeSpins) {
						if(!IsDoingFreeSpins) {
							AddTransInBonusToQueue(theQueue);
							AddFreeSpinsBonusToQueue(theQueue);
						} else {
							AddRetriggerBonusToQueue(theQueue);
							// Recorded so the free-spin exit is not queued while this retrigger is
							// pending.
							bRetriggered = true;
						}
					}
				}
			}
		}// End of AddPrePayBonusRoundsToQueue()

		/// <summary>
		/// Queues the free-spin exit (94) after payouts only on the last free spin (count 0), and
		/// only if no retrigger or free-spin pickem was triggered this spin. In the pickem case,
		/// UpdateBonus makes that decision once the prize is known.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue( PhantomArrayList< BonusInformation > theQueue ) {
		    base.AddPostPayBonusRoundsToQueue( theQueue );
			
			if(IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bRetriggered && !bHasTriggeredFSPickem) {
				AddTransOutBonusToQueue(theQueue);
			}
		}// End of AddPostPayBonusRoundsToQueue().
		
		/// <summary>
		/// Returns 0 in this class. The result sets both the initial award (using the active set
		/// ID) and each retrigger (using set 1).
		/// </summary>
		protected virtual int GetNumberOfFreeSpinsAwarded(int iSetID) { return 0; }
		
		/// <summary>
		/// Builds the free-spins bonus (92) with a click-to-continue entry (96) in its own task
		/// queue. Bonus symbols on the active set are highlighted, and because
		/// bNeedsToShowPaylineInfo is true, that line is also added to the reel set.
		/// </summary>
		protected virtual void AddFreeSpinsBonusToQueue( PhantomArrayList< BonusInformation > theQueue ) {
			BonusInformation bonus01 = new BonusInformation();
			bonus01.bHideHUDItems = false;
			bonus01.bNeedsToShowPaylineInfo = true;
			bonus01.bNeedToShowTriggeredText = true;
			bonus01.eTaskType = BonusRoundTasks.FREE_SPINS;
			bonus01.iUniqueID = 92;
			bonus01.fTimeToShowTriggered = 0.0f;
			bonus01.fTimeToTransitionOutOf = 0.0f;
			bonus01.m_bUsePayoutTaskQueue = true;
			bonus01.iFreeSpinCount = GetNumberOfFreeSpinsAwarded(GetAppropriateReelSet());
			bonus01.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			// The click-to-continue entry goes into this bonus's own m_TaskQueue, not into
			// theQueue.
			AddClickToContinueBonusToFreeSpinsQueue(bonus01.m_TaskQueue);
			SetWinningLinesForBonus(bonus01, GetAppropriateReelSet());
			
			AddBonusToQueue(bonus01, theQueue);
		}// End of AddFreeSpinsBonusToQueue().
		/// <summary>
		/// Creates the 96 entry; InitBonus and UpdateBonus forward it to InitClickToContinueBonus
		/// and UpdateClickToContinueBonus, which do nothing in this class.
		/// </summary>
		protected virtual void AddClickToContinueBonusToFreeSpinsQueue(PhantomArrayList< BonusInformation > theQueue) {
			BonusInformation bonus01= new BonusInformation();
			bonus01.bHideHUDItems = false;
			bonus01.bNeedsToShowPaylineInfo = false;
			bonus01.bNeedToShowTriggeredText = false;
			bonus01.eTaskType = BonusRoundTasks.BONUS;
			bonus01.iUniqueID = 96;
			bonus01.fTimeToShowTriggered = 0.0f;
			bonus01.fTimeToTransitionOutOf = 0.0f;
			bonus01.m_bUsePayoutTaskQueue = false;
			bonus01.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(bonus01, theQueue);
		}
		
		protected override float GetTransitionOutOfFreeSpinModeDuration() {
			return 0;
		}// End of GetTransitionOutOfFreeSpinModeDuration().
		/// <summary>
		/// Trans-in (93). bNeedsToShowPaylineInfo is false, so SetWinningLinesForBonus stores the
		/// bonus-symbol line on this entry without adding it to the reel set.
		/// </summary>
		protected virtual void AddTransInBonusToQueue( PhantomArrayList< BonusInformation > theQueue ) {
			BonusInformation bonus01 = new BonusInformation();
			bonus01.bHideHUDItems = false;
			bonus01.bNeedsToShowPaylineInfo = false;
			bonus01.bNeedToShowTriggeredText = true;
			bonus01.eTaskType = BonusRoundTasks.BONUS;
			bonus01.iUniqueID = 93;
			bonus01.fTimeToShowTriggered = 0.0f;
			bonus01.fTimeToTransitionOutOf = 0.0f;
			bonus01.m_bUsePayoutTaskQueue = false;
			bonus01.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			SetWinningLinesForBonus(bonus01, GetAppropriateReelSet());
			AddBonusToQueue(bonus01, theQueue);			
		}// End of AddTransInBonusToQueue().
		
		/// <summary>
		/// Creates the gem pickem (98) and adds its line straight to the active reel set. When
		/// called from the gift box it is pushed to the front of the relevant task queue so it runs
		/// next; otherwise it is appended to the back.
		/// </summary>
		protected virtual void AddGemPickemBonusToQueue( bool bFromGiftBox) {
			BonusInformation bonus01 = new BonusInformation();
			bonus01.bHideHUDItems = false;
			bonus01.bNeedsToShowPaylineInfo = true;
			bonus01.bNeedToShowTriggeredText = false;
			bonus01.bAddBonusOnlyPayoutEvent = false;
			bonus01.eTaskType = BonusRoundTasks.BONUS;
			bonus01.iUniqueID = 98;
			bonus01.fTimeToShowTriggered = 0.0f;
			bonus01.fTimeToTransitionOutOf = 0.0f;
			bonus01.m_bUsePayoutTaskQueue = false;
			bonus01.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			pListReelSets.At(GetAppropriateReelSet()).AddWinningLine(bonus01.line);
			
			if(bFromGiftBox) {
				GetRelevantTaskQueue().PushFront(bonus01);
			} else {
				AddBonusToQueue(bonus01, GetRelevantTaskQueue());
			}
		}// End of AddGemPickemBonusToQueue().

		/// <summary>
		/// Free-spin exit (94), queued either after payouts or from UpdateBonus once the free-spin
		/// pickem resolves.
		/// </summary>
		protected virtual void AddTransOutBonusToQueue( PhantomArrayList< BonusInformation > theQueue ) {
			BonusInformation bonus01 = new BonusInformation();
			bonus01.bHideHUDItems = false;
			bonus01.bNeedsToShowPaylineInfo = false;
			bonus01.bNeedToShowTriggeredText = false;
			bonus01.eTaskType = BonusRoundTasks.BONUS;
			bonus01.iUniqueID = 94;
			bonus01.fTimeToShowTriggered = 0.0f;
			bonus01.fTimeToTransitionOutOf = 0.0f;
			bonus01.m_bUsePayoutTaskQueue = false;
			bonus01.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(bonus01, theQueue);			
		}// End of AddTransOutBonusToQueue().
		
		/// <summary>
		/// Retrigger (99). InitRetrigger adds the spins and shows the announcement, and
		/// UpdateRetrigger ends the round once the dummy timer's actions complete.
		/// </summary>
		protected virtual void AddRetriggerBonusToQueue( PhantomArrayList< BonusInformation > theQueue ) {
			BonusInformation bonus01 = new BonusInformation();
			bonus01.bHideHUDItems = false;
			bonus01.bNeedsToShowPaylineInfo = false;
			bonus01.bNeedToShowTriggeredText = true;
			bonus01.eTaskType = BonusRoundTasks.BONUS;
			bonus01.iUniqueID = 99;
			bonus01.fTimeToShowTriggered = 0.0f;
			bonus01.fTimeToTransitionOutOf = 0.0f;
			bonus01.m_bUsePayoutTaskQueue = false;
			bonus01.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(bonus01, theQueue);			
		}// End of AddRetriggerBonusToQueue().
		
		// Handles the winning line (yellow explosion) for FS, FS TransIn/TransOut, etc...
		protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery ) {
			// Gathers every visible bonus symbol on the queried set into one SPECIFIC_SYMBOLS
			// line. For example, bonus symbols at reel 0 row 2 and reel 4 row 1 give two symbols
			// of interest and a winningSymbolCount of 2.
			PhantomArrayList<HydraSymbol> symbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol symbolToCheck = null;
			int i, j;
			// Every bonus symbol in view on the queried reel set gets highlighted.
			int iReelSet = iSetIDToQuery;

			WinningLineInfo line = new WinningLineInfo();
			line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			for(i = 0; i < pListReelSets[iReelSet].GetNumberOfReels(); i++) {
				// Rows run from 1 to the visible row count inclusive, matching the one-based rows
				// used by GetRectForReel.
				for(j = 1; j < pListReelSets[iReelSet].GetNumberOfVisibleRowsForReel(i)+1; j++) {
					symbolToCheck = pListReelSets[iReelSet].GetHydraSymbolImage(i, j);

					if(symbolToCheck.IsBonusSymbol()) {
						line.AddSymbolOfInterest(i, j);
						// Overwritten on every match, so the winning symbol ends up as the last
						// bonus symbol found, scanning reel by reel and then row by row.
						line.SetWinningHydraSymbol(symbolToCheck);
						symbols.Add(symbolToCheck);
					}
				}
			}

			line.winningSymbolCount = symbols.Size();
			line.SetSymbolsInPayline(symbols);
			line.payboxColor = new PhantomColor(0.99215686f,0.54901963f,0f,1); // Nice Orange-ish.
			
			// The line goes onto the reel set only when the bonus shows payline info, but it is
			// stored on the bonus either way.
			if(pBonusInfo.bNeedsToShowPaylineInfo) {
				pListReelSets[iReelSet].AddWinningLine(line);
			}
			
			pBonusInfo.line = line;
		}// End of SetWinningLinesForBonus().
		#endregion
	#region BONUSROUND_LOGIC 
		//CORE FILE: HydraBaseSlotGame
		public override void InitBonus() { 
			// Starts the round for the current bonus ID after the base init runs.
			base.InitBonus();
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			if(GetCurrentBonusID() == 97) { // "All Symbols Locked" bonus round.
				if(IsDoingFreeSpins) {
					pSlotCelebrationManager.FadeOutFreeSpinMusic(250,0);
				}
				// Prizes are requested for level+1, so with no gem level (-1) the request is for
				// level 0; the list in this class ignores the level and gives 1–10.
				pGiftBoxPickem.ImportGiftBoxPrizeValues(GetGiftBoxPrizeList(iGemPickemLevel+1));
				pGiftBoxPickem.SetWinMeterText(PhantomUtil.GetAbbreviatedMoneyStringFromPennies(GetDummyTotalWinAmount(),(m_iBetPerLine >= 100), true, 1));
				pGiftBoxPickem.InitBonus(iConsecutiveRespins, m_iCredits, m_iBetPerLine);
			} else if(GetCurrentBonusID() == 98) { // Gem Pickem Bonus Round.
				// Both paths that queue bonus 98 call SetGemPickemLevel with at least 5 respins
				// first, so the level is 0–3 here.
				pGemPickems[iGemPickemLevel].InitBonus();
				pGemPickems[iGemPickemLevel].ActivateBonus(GetGemPickemPrizeList(iGemPickemLevel), m_iBetPerLine, GetTotalBetAmount(true));
				
				// The sub-region shift starts 1250 ms after init and runs for 1000 ms with
				// argument 0; UpdateBonus queues the matching shift with argument 1 when the
				// pickem ends.
				fTime += 1250;
				pSlotCelebrationManager.FadeOutFreeSpinMusic(250,0);
				pHydraActionQueue.AddAction(new HydraSlotGameActionShiftSubRegionRect(fTime, 1000, 0) );

				pGemPickems[iGemPickemLevel].SetWinAndBankRollMeters(PhantomUtil.GetAbbreviatedMoneyStringFromPennies(m_iCredits, (m_iBetPerLine >= 100), true, 1),
				                                                     PhantomUtil.GetAbbreviatedMoneyStringFromPennies(GetDummyTotalWinAmount(), (m_iBetPerLine >= 100), true, 1)
				      );
			} else if(GetCurrentBonusID() == 93) {
				InitTransInBonus();
				if(!bInstaSpinsEnabled) {
					// The trans-in's sub-region shift is skipped under insta-spins.
					pHydraActionQueue.AddAction(new HydraSlotGameActionShiftSubRegionRect(fTime, 750, 2) );
				}
			} else if(GetCurrentBonusID() == 96) {
				InitClickToContinueBonus();
			} else if(GetCurrentBonusID() == 94) {
				InitFSTransOut();
			} else if(GetCurrentBonusID() == 99) {
				InitRetrigger();
			} else if(GetCurrentBonusID() == 100) { 
				// pFSPickemRound exists only after SetupFreeSpinPickemRoundRound has run, so that
				// call must happen before bonus 100 starts. The round receives the prize list,
				// bets, streak, level+1, payline wins so far and the intro delay.
				if(!bInstaSpinsEnabled) {
					pSlotCelebrationManager.FadeOutFreeSpinMusic(250,0);
				}
				StartFreeSpinPickemMusic();
				pFSPickemRound.InitBonus();
				pFSPickemRound.ActivateBonusRound(GetFreeSpinPickemPrizeList(), GetTotalBetAmount(true), m_iBetPerLine, iConsecutiveRespins, iGemPickemLevel+1, GetWinAmountBeforeFSPickem(), GetDelayBeforePickemIntro());
			} 
		}// End of InitBonus().
		
		public virtual void InitClickToContinueBonus() {}
		
		public virtual void InitTransInBonus() { }
		
		protected virtual void InitFSTransOut() { }
		/// <summary>
		/// Adds the retrigger spins and, unless insta-spins are on, shows the additional-spins
		/// graphic with the awarded count.
		/// </summary>
		protected virtual void InitRetrigger() { 
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			// The spins are added immediately, even under insta-spins; only the announcement is
			// skipped in that case.
			AdjustNumberOfFreeSpins(GetNumberOfFreeSpinsAwarded(1), true);
			
			if(!bInstaSpinsEnabled) {
				pSprite_AdditionalFS.QueuePlaySound(fTime, assetMap_SSP.pSample_BONUS_TRIGGERED, false);
				pSprite_RetriggerText.SetText(GetNumberOfFreeSpinsAwarded(1).ToString());
				pSprite_AdditionalFS.QueueFade(fTime, 0.0f, 1.0f, 250);
				pSprite_RetriggerText.QueueFade(fTime, 0.0f, 1.0f, 250);
				
				// The graphics fade in over 250 ms, hold for 2000 ms, then fade out over 250 ms.
				// The dummy action queued at fade-out time is what UpdateRetrigger waits for.
				fTime += 2000;
				
				pSprite_AdditionalFS.QueueFade(fTime, 1.0f, 0.0f, 250);
				pSprite_RetriggerText.QueueFade(fTime, 1.0f, 0.0f, 250);
				pSprite_DummyTimer.QueueDummyAction(fTime, 10);
			}
		}// End of InitRetrigger().
		
		// CORE FILE: HydraBaseSlotGame
		public override void UpdateBonus() {
			// Runs every frame during a bonus, dispatches on the bonus ID, and calls
			// CheckPayoutStatus once the current round is finished.
			base.UpdateBonus();
			float fTime = PhantomUtil.PhantomGetTimeMS();
			bool bYogTheCulpritFor = false; // To prevent a too-many-edge-cases scenario in Free Spin Pickem, without messing with another check I put much more work into not messing with.
			
			HandleCheatInput();

			if(GetCurrentBonusID() == 97) { // "All Symbols Locked" bonus round.
				pGiftBoxPickem.UpdateBonus();
				// The gift box raises bShouldAppendMeter when it awards a streak. The game then
				// adds one respin, lights that meter part for the current mode, clears the flag so
				// this happens only once, and moves the gift box to substate 5.
				if(pGiftBoxPickem.bShouldAppendMeter) {
					if(!IsDoingFreeSpins && !bTestFreeSpins) {
						iConsecutiveRespins++;
						// The meter part index is the new count minus one; going from 6 to 7
						// respins, for example, lights part 6.
						pSSP_Meter_NonFS.ActivateProgressiveMeterPart(GetNumberOfConsecutiveRespins()-1, fTime);
						pGiftBoxPickem.bShouldAppendMeter = false;
					} else if(IsDoingFreeSpins || bTestFreeSpins) {
						iConsecutiveRespins++;
						pSSP_Meter_FS.ActivateProgressiveMeterPart(GetNumberOfConsecutiveRespins()-1, fTime);
						pGiftBoxPickem.bShouldAppendMeter = false;
					}
					
					if(!CONFIG_UsingInGameDashboard) {
						SlotEventDispatcher.Broadcast(new SlotEventSetDashText("Progressive Streaks: " + iConsecutiveRespins)); //Display that the player has won a streak.
					}
					
					pGiftBoxPickem.iBonusSubstate = 5;
				}
				// When the gift box ends, a gem pickem is pushed to the front of the queue if the
				// streak, possibly just raised, has reached 5. For example, 4 respins plus a
				// gift-box streak gives 5 and level 0.
				if(pGiftBoxPickem.bShouldEndBonus) {
					pGiftBoxPickem.bShouldEndBonus = false;
					
					if(HaveEnoughRespinsToTriggerGemPickem()) {
						if(bDoGemPickem || !bInstaSpinsEnabled) {
							SetGemPickemLevel();
							AddGemPickemBonusToQueue(true);
						}
					}
					
					CheckPayoutStatus();
				}
			} else if(GetCurrentBonusID() == 98) { // Gem Pickem Bonus Round
				// Ending happens in two phases. On the first frame the pickem is ready, the prize
				// is paid and the exit is queued; later frames wait for the exit flag and the
				// dummy timer before calling CheckPayoutStatus.
				if(pGemPickems[iGemPickemLevel].IsBonusReadyToEnd() && !pGemPickems[iGemPickemLevel].GetIsQueuedToExitBonus()) {
					// The prize and the progressive multiplier are both scaled by the total bet.
					// With a total bet of 50, prize 3 and multiplier 1, for example, the bonus win
					// grows by 150 + 50 = 200.
					m_i64BonusWinAmount += GetTotalBetAmount(true) * pGemPickems[iGemPickemLevel].GetPrize();
					if(pGemPickems[iGemPickemLevel].GetDoWeHaveProgressivePrizeToAward()) {
						m_i64BonusWinAmount += GetTotalBetAmount(true) * pGemPickems[iGemPickemLevel].GetProgressiveMultiplier();
					}
					pHydraActionQueue.AddAction(new HydraSlotGameActionShiftSubRegionRect(fTime, 1000, 1));
					fTime += 1250;
					if(!bInstaSpinsEnabled) {
						// The dummy action at fTime ties the payout check to the timer's actions
						// finishing after the exit shift.
						pSprite_DummyTimer.QueueDummyAction(fTime, 1.0f);
					}
					pGemPickems[iGemPickemLevel].SetQueueToExitBonus(true);
				} else if(pGemPickems[iGemPickemLevel].IsBonusReadyToEnd() && pGemPickems[iGemPickemLevel].GetIsQueuedToExitBonus() && pSprite_DummyTimer.ActionsComplete()) {
					CheckPayoutStatus();
				}
			} else if (GetCurrentBonusID() == 93) {
				UpdateTransInBonus();
			} else if (GetCurrentBonusID() == 96) {
				UpdateClickToContinueBonus();
			} else if (GetCurrentBonusID() == 94) {
				UpdateFSTransOut();
			} else if (GetCurrentBonusID() == 99) {
				UpdateRetrigger();
			} else if (GetCurrentBonusID() == 100) { // FSPickemRound
				pFSPickemRound.UpdateBonusRound();
				// Prize codes are handled as follows: -1 forces a respin, 2–10 set the free-spin
				// payline multiplier, 11–13 add 1–3 free spins, and any other value pays bet per
				// line times that value.
				if(pFSPickemRound.IsBonusReadyToEnd()) {
					iPrizeVal = pFSPickemRound.GetPrizeValue();
					if(iPrizeVal == -1) { // Respin at half.
						// Clearing the relevant task queue drops any remaining queued tasks, and
						// reopening the streak lets the respin run. FirePostSpinEvent then updates
						// the meter and logo for it.
						GetRelevantTaskQueue().Clear();
						bSpinStreaksComplete = false;
						bShouldDoRespin = true;
						bYogTheCulpritFor = true;
						m_CurrentBonusStack.First().m_bSetPayoutTasks = true;
						FirePostSpinEvent();
					} else if(iPrizeVal >= 2 && iPrizeVal <= 10) {
						iFSPickemMultiplierReward = iPrizeVal;
					} else if(iPrizeVal >= 11 && iPrizeVal <= 13) {
						// For example, prize 12 adds 12 - 10 = 2 free spins.
						AdjustNumberOfFreeSpins(iPrizeVal-10, true);
						bYogTheCulpritFor = true; // Needed for the frankly many edge cases below.
					} else {
						// For example, a bet per line of 5 and prize 20 adds 100 to the bonus win;
						// the last bonus's line is then shown on the active set.
						m_i64BonusWinAmount += m_iBetPerLine * iPrizeVal;
						pListReelSets.At(GetAppropriateReelSet()).AddWinningLine(m_CurrentBonusStack.Last().line);
					}
					
					// The free-spin exit is queued here because AddPostPayBonusRoundsToQueue
					// skipped it while the pickem was pending. A respin or extra spins from the
					// pickem suppress it.
					if(IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bRetriggered && !bYogTheCulpritFor) {
						AddTransOutBonusToQueue(GetRelevantTaskQueue());
					}
					
					StopFreeSpinPickemMusic();
					// Cleared so later passes of AddPostPayBonusRoundsToQueue can queue the exit
					// again.
					bHasTriggeredFSPickem = false;
					CheckPayoutStatus ();
				}
			}
		}// End of UpdateBonus().
		public virtual void UpdateTransInBonus() {}
		public virtual void UpdateClickToContinueBonus() {}
		protected virtual void UpdateFSTransOut() {  }
		/// <summary>
		/// Ends the retrigger round once every action queued on the dummy timer has completed.
		/// </summary>
		protected virtual void UpdateRetrigger() { 
			if(pSprite_DummyTimer.ActionsComplete()) {
				CheckPayoutStatus();
			}
		}
		
		// CORE FILE: N1pBaseSlotGame
		/// <summary>
		/// Grabs a random storyboard Soundtrack that hasn't played recently, to play as the game begins scrolling.
		/// </summary>
		public override void StartStoryboardMusic(float fFadeInTime) {
			// No storyboard track plays during free spins; otherwise the chosen index is kept so
			// StopStoryboardMusic fades that same sample.
			if(!IsDoingFreeSpins) {
				iCurrentReelSpinTrack = RWOR_StoryboardRandomizer.GetNextIndex();
				assetMap_SSP.pSamples_StoryboardMusic[iCurrentReelSpinTrack].Play();
			}
		}
		
		// CORE FILE: N1pBaseSlotGame
		public override void StopStoryboardMusic(float fFadeOutTime) {
			// The range check covers the initial -1 and any index outside the samples array before
			// the array is touched.
			if(iCurrentReelSpinTrack >= 0 && iCurrentReelSpinTrack < assetMap_SSP.pSamples_StoryboardMusic.Length) {
				if(assetMap_SSP.pSamples_StoryboardMusic[iCurrentReelSpinTrack] != null) {
					if(assetMap_SSP.pSamples_StoryboardMusic[iCurrentReelSpinTrack].IsPlaying(0)) {
						assetMap_SSP.pSamples_StoryboardMusic[iCurrentReelSpinTrack].SetFadeOut(fFadeOutTime, -1, 8);	
					}
				}
			}
		}
		public override void DoSkillStop() {  
			base.DoSkillStop();
		}
	#endregion
		
		/// <summary>
		/// After the base post-spin work, a pending respin updates the dashboard text. Unless it is
		/// a gaffed respin, it also animates the logo, clears the per-reel landing checks and
		/// lights the current streak's part on the meter for the current mode.
		/// </summary>
		protected override void FirePostSpinEvent () {
			base.FirePostSpinEvent ();
			
			if(bShouldDoRespin) {
				if(!CONFIG_UsingInGameDashboard) {
					SlotEventDispatcher.Broadcast(new SlotEventSetDashText("Progressive Streaks: " + iConsecutiveRespins)); //Display that the player has won a streak.
				}
				if(!bGaffRespin) {
					pSprite_Logo.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 18, 16);
					ResetReelCheckArray();
					// A streak of 0 lights nothing, since the part index would be -1.
					if(GetNumberOfConsecutiveRespins() > 0) {
						if(!IsDoingFreeSpins && !bTestFreeSpins) {
							pSSP_Meter_NonFS.ActivateProgressiveMeterPart(GetNumberOfConsecutiveRespins() - 1, PhantomUtil.PhantomGetTimeMS());
						} else {
							pSSP_Meter_FS.ActivateProgressiveMeterPart(GetNumberOfConsecutiveRespins() - 1, PhantomUtil.PhantomGetTimeMS());
						}
					}
				}
			}
		}// End of FirePostSpinEvent().
		
		// CORE FILE: HydraBaseSlotGame replacement
		protected override void InitCheatWindow() {
			base.InitCheatWindow();
			// Registers three debug buttons: the gift-box cheat toggle, an empty spacer, and the
			// gem prize visibility toggle.
			pCheatWindow.AddCustomCheat("Cheat GiftBox Pickem", new HydraPhantomButton.HandleButtonEvent(TriggerGBCheat), true);
			pCheatWindow.AddCustomCheat("BUFFER SPACE", new HydraPhantomButton.HandleButtonEvent(BufferSpaceFunction), false);
			pCheatWindow.AddCustomCheat("Toggle Gem Transparency", new HydraPhantomButton.HandleButtonEvent(TriggerToggleGemVisibility), true);
		}
		
		private void BufferSpaceFunction(ButtonEvent e) {
		}
		
		private void TriggerGBCheat(ButtonEvent e) {
			pGiftBoxPickem.bCheatPickem = !pGiftBoxPickem.bCheatPickem;
			PhantomLog.Debug("CHEAT GIFTBOX PICKEM == " + pGiftBoxPickem.bCheatPickem.ToString());
		}// End of TriggerGBCheat().
		
		private void TriggerToggleGemVisibility(ButtonEvent e) {
			// Only acts while a gem level is set, since -1 would index outside pGemPickems.
			if(iGemPickemLevel >= 0)  {	
				pGemPickems[iGemPickemLevel].TogglePrizeVisibility();
			}
		}
	
		// CORE FILE: N1pBaseSlotGame replacement
		public override void InitCelebrations () {
			base.InitCelebrations ();
			// Replaces the manager created by the base; every cast below depends on this
			// assignment.
			pSlotCelebrationManager = new HydraSpinStreakProgressiveCelebrations(ShowAsCash);
			(pSlotCelebrationManager as HydraSpinStreakProgressiveCelebrations).SetBangups(assetMap_SSP.pSamples_BangUps);
			(pSlotCelebrationManager as HydraSpinStreakProgressiveCelebrations).SetStingers(assetMap_SSP.pSamples_Stingers);
			
			// Win meter fonts are set only when the in-game dashboard is used.
			if(CONFIG_UsingInGameDashboard) {
				(pSlotCelebrationManager as HydraSpinStreakProgressiveCelebrations).InitWinFonts(
				  assetMap_SSP.pFont_BaseWinMeterFont,
				  assetMap_SSP.pFont_BaseWinMeterFont, 
				  assetMap_SSP.coordLoader_SSP.GetRect(46), assetMap_SSP.coordLoader_SSP.GetRect(46));
			}
			(pSlotCelebrationManager as HydraSpinStreakProgressiveCelebrations).AddStarburstGraphic(assetMap_SSP.pAnimTileMap_StarburstBackground, assetMap_SSP.coordLoader_SSP.GetRect(140));
			(pSlotCelebrationManager as HydraSpinStreakProgressiveCelebrations).AddBigWinPanel(assetMap_SSP.pTexture_BigWin_Panel, assetMap_SSP.coordLoader_SSP.GetRect(141));
			(pSlotCelebrationManager as HydraSpinStreakProgressiveCelebrations).AddBigWinGraphic(assetMap_SSP.pTexture_BigWin_Graphic, assetMap_SSP.coordLoader_SSP.GetRect(142));
			(pSlotCelebrationManager as HydraSpinStreakProgressiveCelebrations).AddBigWinCountup(assetMap_SSP.pFont_BigWinFont, assetMap_SSP.coordLoader_SSP.GetRect(143));
			(pSlotCelebrationManager as HydraSpinStreakProgressiveCelebrations).AddBigWinSamples(assetMap_SSP.pSample_BIG_WIN, assetMap_SSP.pSample_BIG_WIN_MUSIC_LOOP);
			(pSlotCelebrationManager as HydraSpinStreakProgressiveCelebrations).AddMainParticleSystem(assetMap_SSP.pParticle_BigWin, 1);
		}// End of InitCelebrations().
	#region RENDERING_FUNCTIONS 
		// See N1pBaseSlotGame.
		public override void RenderBonusRound() {
			base.RenderBonusRound();
			// Bonus rounds reuse the full reel draw, so the reels stay visible behind the pickem
			// overlays.
			RenderReelStuff();
		}
		
		// See N1pBaseSlotGame.
		protected virtual void RenderReelStuff() {
			// Draw order sets layering: reel plate, win meters and banners first, then symbols and
			// paylines, then text, with the game overlay (meters, pickems) and celebrations on
			// top.
			RenderReelPlateLayer();
			RenderCelebrationWinMeters();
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

		// CORE FILE: N1pBaseSlotGame
		public override void RenderReelPlateLayer() {
			// The side bar frames are drawn just after the base reel plate, beneath everything
			// else in RenderReelStuff.
			base.RenderReelPlateLayer();
			pSprite_BarFrameL.Update();	
			pSprite_BarFrameL.Draw();
			pSprite_BarFrameR.Update();	
			pSprite_BarFrameR.Draw();
		}// End of RenderReelPlateLayer().

		// CORE FILE: N1pBaseSlotGame
		public override void RenderGameOverlay() {
			base.RenderGameOverlay();

			// The dummy timer is updated only here, so the retrigger and gem pickem exits advance
			// only while this overlay is rendered.
			pSprite_DummyTimer.Update();
			if(GetIsDoingRespin() && CONFIG_UsingInGameDashboard) {
				pSprite_Logo.Update();
				pSprite_Logo.Draw();
			}
			
			// Meters are skipped under insta-spins. Here the choice between the normal and FS
			// meter depends on IsDoingFreeSpins alone.
			if(!bInstaSpinsEnabled) {
				if(!IsDoingFreeSpins) {
					pSSP_Meter_NonFS.Update();
					pSSP_Meter_NonFS.DrawStreakMeter();
				} else {
					pSSP_Meter_FS.Update();
					pSSP_Meter_FS.DrawStreakMeter();
				}
				
				if(CONFIG_UsingInGameDashboard) {
					pSprite_StreakMeter_Words.Update();	
					pSprite_StreakMeter_Words.Draw();
				}
			}
			
			// A count of zero shows empty text rather than 0.
			if(iConsecutiveRespins != 0) {
				pSprite_StreakMeterText.SetText(iConsecutiveRespins.ToString());
			} else {
				pSprite_StreakMeterText.SetText(string.Empty);
			}
			
			if(CONFIG_UsingInGameDashboard) {
				pSprite_StreakMeterText.Update();	
				pSprite_StreakMeterText.Draw();
			}
			
			pSprite_AdditionalFS.Update();	
			pSprite_AdditionalFS.Draw();
			pSprite_RetriggerText.Update();	
			pSprite_RetriggerText.Draw();
			
			// The gift box is rendered every frame whatever the current bonus ID.
			pGiftBoxPickem.RenderBonus();
			
			// Gem pickem drawing indexes by iGemPickemLevel, which is 0–3 while bonus 98 is
			// current.
			if(GetCurrentBonusID() == 98) {
				pGemPickems[iGemPickemLevel].Update();
				pGemPickems[iGemPickemLevel].Draw();
			} else if(GetCurrentBonusID() == 100) {
				pFSPickemRound.UpdateGraphics();
				pFSPickemRound.DrawGraphics();
			}
		}// End of RenderGameOverlay().
		
		public override void RenderPreSymbolLayer() {
			base.RenderPreSymbolLayer();
			pSprite_ReelFrame.Update();
			pSprite_ReelFrame.Draw();
		}// End of RenderPreSymbolLayer().
		
		public override void RenderSymbolOverlayLayer() {
			base.RenderSymbolOverlayLayer();
			// The dummies are updated each frame so actions queued on them progress.
			pSprite_SoundBankDummy.Update();
			pSprite_AppendMeterDummy.Update();
		}// Enf of RenderSymbolOverlayLayer().
		#endregion
	#region INTERNAL_FUNCTIONS 
		// See N1pBaseSlotGame.
		protected override void ResetSpinBasedVariables() {  
			// Clears landing, pickem and retrigger state before each spin. Only the meter for the
			// current mode has its assets reset, so the other mode's meter keeps its state.
			base.ResetSpinBasedVariables();
			iCurrentSymbolLanding = 0;
			
			for(int i = 0; i < bReelHasBeenChecked.Length; i++) {
				bReelHasBeenChecked[i] = false;
			}
			
			bHasTriggeredFSPickem = false;
			bAddedFSPickem = false;
			// Stays -1 until SetGemPickemLevel runs again during the next bonus queueing.
			iGemPickemLevel = -1;
			iFSPickemMultiplierReward = -1;
			bWonRespinInFSPickem = false;
			
			if(!IsDoingFreeSpins && !bTestFreeSpins) {
				pSSP_Meter_NonFS.ResetMeterAssets();
			} else {
				pSSP_Meter_FS.ResetMeterAssets();
			}
			
			bRetriggered = false;
			bGainedAdditionalSpinsInFSPickem = false;
		}// End of ResetSpinBasedVariables().

		// See N1pBaseSlotGame.
		public override void UpdateSpinningReelsState () {
			int i;
			// During a respin, each reel is checked for a landing sound once, on the first frame
			// it reports done spinning; the base update runs afterwards.
			HydraReelSet set = pListReelSets.At(GetAppropriateReelSet());
			
			if(GetIsDoingRespin()) {
				for(i = 0; i < set.GetNumberOfReels(); i++) {
					if(set.IsReelDoneSpinning(i) && !bReelHasBeenChecked[i]) {
						bReelHasBeenChecked[i] = true;
						CheckToPlayNewLockedSymbolSound(i);
					}
				}
			}
			
			base.UpdateSpinningReelsState();
		}// End of UpdateSpinningReelsState().
		
		// See N1pBaseSlotGame.
		protected virtual void CheckToPlayNewLockedSymbolSound(int iReelToCheck) {
			// For each bet payline, marks in bTempPaylineChecker the symbols that match the line's
			// target symbol or are wild, then tests whether the line runs across 3+ reels and has
			// a new unlocked match on the reel that just landed. The first passing payline ends
			// the loop, and the sound is queued inside CheckArrayAgainstLockedArray.
			int i, j, k, l, iBonusImageIndex;
			int[][] pShapes = pPaylineConfigData.GetPaylineShapes();
			HydraReelSet set = pListReelSets.At(GetAppropriateReelSet());
			HydraSymbol singleSymbol, toMatchSymbol;
			bool bHasToPlaySound = false;
			
			// Only the first m_iPaylinesBetCount shapes are checked, i.e. the lines that were bet.
			for(i = 0; !bHasToPlaySound && i < pShapes.Length; i++) {
				if(i < m_iPaylinesBetCount) {
					bTempPaylineChecker[0][pShapes[i][0]] = true; // Makes sure the array compared to another "matches" at the proper row.
					singleSymbol = set.GetHydraSymbolImage(0, pShapes[i][0]);
					
					// When reel 0 holds a wild, the target symbol comes from reel 1 on the same
					// line; for example, a wild followed by symbol index 4 makes 4 the index to
					// match.
					if(singleSymbol.SymbolIsWild()) {
						iBonusImageIndex = GetSymbolImageIndex(GetAppropriateReelSet(), 1, pShapes[i][1]);
					} else { 
						iBonusImageIndex = GetSymbolImageIndex(GetAppropriateReelSet(), 0, pShapes[i][0]);
					}
					

					// Matches are marked on each reel without needing a run;
					// AtLeastOnePaylineInArrayThatIsntLocked enforces the left-to-right run
					// afterwards. Row values in payline shapes must be below 4 to fit the grid.
					for(k = 1; k < pShapes[i].Length; k++) {
						toMatchSymbol = set.GetHydraSymbolImage(k, pShapes[i][k]);
						
						// Compare whether another symbol is similar or wild.
						if(toMatchSymbol.GetIndex() == iBonusImageIndex || toMatchSymbol.SymbolIsWild()) {
							bTempPaylineChecker[k][pShapes[i][k]] = true;
						}
					}
	
					// The && means CheckArrayAgainstLockedArray, which plays the sound as a side
					// effect, runs only when the run check passes.
					if(AtLeastOnePaylineInArrayThatIsntLocked(bTempPaylineChecker) && CheckArrayAgainstLockedArray(bTempPaylineChecker, iReelToCheck)) {
						bHasToPlaySound = true;
					}
					
					// The grid is cleared after each payline so its marks never carry into the
					// next one.
					for(j = 0; j < bTempPaylineChecker.Length; j++) {
						for(l = 0; l < bTempPaylineChecker[j].Length; l++) {
							bTempPaylineChecker[j][l] = false;
						}
					}
				}
			}
		}// End of CheckToPlayNewLockedSymbolSound().
		
		// See N1pBaseSlotGame
		protected bool AtLeastOnePaylineInArrayThatIsntLocked(bool[][] bTheArray) {
			// Counts consecutive reels from reel 0 that hold at least one mark and stops at the
			// first reel without one; 3 or more returns true. Marks on reels 0, 1 and 3 count only
			// 2 and return false, while marks on 0, 1 and 2 return true.
			int i;
			int iLinesFound = 0;
			bool bEndCheckingReels = false;
			bool bAtLeastOne = false;
			
			for(i = 0; !bEndCheckingReels && i < bTheArray.Length; i++) {
				if(DoesNewArrayHaveTrueOnReel(bTheArray, i)) {
					iLinesFound++;
				} else {
					bEndCheckingReels = true;
				}
			}
			
			if(iLinesFound >= 3) {
				bAtLeastOne = true;	
			}
			
			return bAtLeastOne;
		}// End of AtLeastOnePaylineInArrayThatIsntLocked().
		
		// See N1pBaseSlotGame
		protected virtual bool DoesNewArrayHaveTrueOnReel(bool[][] bTheArray, int iReel) {
			// Scans every row slot of the reel without stopping early and returns true if any is
			// marked.
			int i;
			bool bReelHasTrue = false;
			
			for(i = 0; i < bTheArray[iReel].Length; i++) {
				if(bTheArray[iReel][i]) {
					bReelHasTrue = true;
				}
			}
			
			return bReelHasTrue;
		}// End of DoesNewArrayHaveTrueOnReel().
		/// <summary>
		/// Returns true, and queues the next landing sound, when the reel that just landed has a
		/// marked row that is not already locked and the reel before it holds a mark.
		/// </summary>
		protected bool CheckArrayAgainstLockedArray(bool[][] bTheNewArray, int iReelToCheck) {
			int j;
			float m = PhantomUtil.PhantomGetTimeMS();
			
			bool bHasToPlaySound = false;
			bool bReachedReelWithoutMatch = false;
			// Reel 3 checks reel 2, for example; reel 0 has no predecessor and checks itself.
			int iReelOffsetToCheck = iReelToCheck > 0 ? iReelToCheck - 1 : 0;
			
			// The predecessor check does not depend on j, so either all rows from 1 up are
			// examined or none are. Slot 0 is never looked at.
			for(j = 1; !bReachedReelWithoutMatch && j < bTheNewArray[iReelToCheck].Length; j++) {
				if(DoesNewArrayHaveTrueOnReel(bTheNewArray, iReelOffsetToCheck)) {
					if(!bSymbolLocked[iReelToCheck][j] && bTheNewArray[iReelToCheck][j]) {
						bHasToPlaySound = true;
					}
				} else {
					bReachedReelWithoutMatch = true;
				}
			}
			
			if(bHasToPlaySound) {
				// The landing sample index rises by one per sound and is held at the last sample
				// once past the end. With 4 samples, the fifth and later sounds reuse index 3. It
				// resets to 0 each spin.
				if(iCurrentSymbolLanding >= assetMap_SSP.pSamples_SymbolLands.Length) {
					iCurrentSymbolLanding = assetMap_SSP.pSamples_SymbolLands.Length-1;
				}
				
				pSprite_SoundDummy.QueuePlaySound(m, assetMap_SSP.pSamples_SymbolLands[iCurrentSymbolLanding]);
				iCurrentSymbolLanding++;
			}
			
			return bHasToPlaySound;
		}// End of CheckArrayAgainstLockedArray().
		
		// CORE FILE: n1pBaseSlotGame
		protected override void ResetReelCheckArray() {
			// Also clears the per-reel checked flags so the next respin checks each reel again.
			base.ResetReelCheckArray();
			for(int i = 0; i < bReelHasBeenChecked.Length; i++) {
				bReelHasBeenChecked[i] = false;
			}
		}// End of ResetReelCheckArray().
	#endregion
		/// <summary>
		/// Returns 1 to 10 whatever the level passed in; InitBonus passes iGemPickemLevel + 1.
		/// </summary>
		protected virtual List<int> GetGiftBoxPrizeList(int iGiftBoxLevel) {
			List<int> ret = new List<int>();
			
				for(int i = 0; i < 10; i++) {
					ret.Add(i+1);
				}
			return ret;
		}// End of GetGiftBoxPrizeList().
		
		/// <summary>
		/// 5 is the minimum streak for the gem pickem and matches the lowest level in
		/// SetGemPickemLevel.
		/// </summary>
		protected virtual bool HaveEnoughRespinsToTriggerGemPickem() {
			bool bTriggerFlag = false;
			
			if(iConsecutiveRespins >= 5) {
				bTriggerFlag = true;
			}
			return bTriggerFlag;
		}// End of HaveEnougRespinsToTriggerGemPickem();
		
	#region GEM PICKEM FUNCTIONS ///////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Five gem positions, taken from coordinate IDs 93 to 97.
		/// </summary>
		protected virtual PhantomRect[] GetGemPickemPositionRects() {
			PhantomRect[] ret = new PhantomRect[5];
			
			for(int i = 0; i < ret.Length; i++) {
				ret[i] = assetMap_SSP.coordLoader_SSP.GetRect(93+(i));
			}
			
			return ret;
		}// End of GetGemPickemPositionRects().
		
		/// <summary>
		/// Gives 1, 2, 3, 4, -5 for every level; the negative fifth entry is the progressive prize,
		/// as the inline note says. The same list is used at construction and in ActivateBonus.
		/// </summary>
		protected virtual List<int> GetGemPickemPrizeList(int iPickemLevel) {
			List<int> ret = new List<int>();
			
				for(int i = 0; i < 5; i++) { 
					if(i == 4) { // HARDCODED ONLY BECAUSE THE 5TH PRIZE IS A PROGRESSIVE AWARD.
						ret.Add((i+1) * (-1)); 
					} else {
						ret.Add(i+1); 
					}
				}
			return ret;
		}// End of GetGemPickemPrizeList(int).
		
		/// <summary>
		/// Index i selects each level's gem animations, particles, background, pop-up, award text
		/// and gem name, while the panel, fonts, meters and click sound are shared.
		/// </summary>
		protected virtual void SetupGemPickems() {
			for(int i = 0; i < pGemPickems.Length; i++) {
				pGemPickems[i].AddPanel(assetMap_SSP.pTexture_GemPickemBackground, assetMap_SSP.coordLoader_SSP.GetRect(87));
				pGemPickems[i].AddGemIntro(assetMap_SSP.pAnimTileMap_GemZoomAnims[i].Clone());
				pGemPickems[i].AddGemOverlay(assetMap_SSP.pAnimTileMap_GemSpinAnims[i].Clone());
				pGemPickems[i].AddGemReveal(assetMap_SSP.pAnimTileMap_GemBurstAnims[i].Clone());
				pGemPickems[i].AddPrizeFonts(assetMap_SSP.pFont_GemCreditsFont, assetMap_SSP.pFont_GemCreditsFontGrey);
				pGemPickems[i].AddGemParticleSystem(assetMap_SSP.pParticles_Gems[i], assetMap_SSP.coordLoader_SSP.GetRect(87));
				pGemPickems[i].AddGemBackground(assetMap_SSP.pTextures_GemBG[i], assetMap_SSP.coordLoader_SSP.GetRect(87));
				
				pGemPickems[i].AddAssetMaps(assetMap_SSP, assetMap_HydraBase);
				
				pGemPickems[i].AddGemClickSound(assetMap_SSP.pSample_SSP_PICK_CREDITS);
				pGemPickems[i].AddGemPopUpPanel(assetMap_SSP.pTextures_PanelPopUp[i], assetMap_SSP.coordLoader_SSP.GetRect(88));
				pGemPickems[i].AddGemMeterAwardedText(assetMap_SSP.pTextures_GemAwardedText[i], assetMap_SSP.coordLoader_SSP.GetRect(131));
				
				
				pGemPickems[i].AddSelectAGem(assetMap_SSP.pTileMap_SelectAGem, assetMap_SSP.coordLoader_SSP.GetRect(130));
				pGemPickems[i].AddProgressiveGemAnims(assetMap_SSP.pAnim_GemWon[i].Clone(), assetMap_SSP.coordLoader_SSP.GetRect(91), assetMap_SSP.coordLoader_SSP.GetRect(92));
				
				pGemPickems[i].AddWinAndBankRollMeters(assetMap_SSP.pTexture_GiftBoxCashMeter, assetMap_SSP.pTexture_GiftBoxWinMeter, assetMap_SSP.coordLoader_SSP.GetRect(133), assetMap_SSP.coordLoader_SSP.GetRect(132));
				pGemPickems[i].AddWinAndBankRollTextObjects(assetMap_SSP.pFont_MessageBarFont, assetMap_SSP.coordLoader_SSP.GetRect(137), assetMap_SSP.coordLoader_SSP.GetRect(136));
				
				pGemPickems[i].SetProgressiveMultiplier(GetGemPickemProgressiveMultiplier(i));
				pGemPickems[i].AddProgressiveTextFont(assetMap_SSP.pFont_GemsFont, assetMap_SSP.coordLoader_SSP.GetRect(89));
				pGemPickems[i].AddGemNameToProgressiveBar(assetMap_SSP.pTexture_GemNames[i], assetMap_SSP.coordLoader_SSP.GetRect(128));
				
				pGemPickems[i].AddPlusProgressiveGraphic(assetMap_SSP.pTexture_PlusProgressiveAward, GetRectArrayForPlusProgressiveAwardGraphic());
				pGemPickems[i].AddIsWorthGraphic(assetMap_SSP.pTexture_IsWorth, assetMap_SSP.coordLoader_SSP.GetRect(129));
				// Crowd responses: level 0 gets the first sample, levels 1–2 the second, and level
				// 3 the third.
				if(i == 0) {
					pGemPickems[i].AddCrowdResponseToProgressiveAwarded(assetMap_SSP.pSample_SSP_CROWD_RESPONSE_1);
				} else if (i == 1 || i == 2) {
					pGemPickems[i].AddCrowdResponseToProgressiveAwarded(assetMap_SSP.pSample_SSP_CROWD_RESPONSE_2);
				} else {
					pGemPickems[i].AddCrowdResponseToProgressiveAwarded(assetMap_SSP.pSample_SSP_CROWD_RESPONSE_3);
				}
			}
			
			// Gem enums 0–3 follow the array positions.
			pGemPickems[0].SetGemEnum(0);
			pGemPickems[1].SetGemEnum(1);
			pGemPickems[2].SetGemEnum(2);
			pGemPickems[3].SetGemEnum(3);
		}// End of SetupGemPickems().	
		
		/// <summary>
		/// Five positions for the plus-progressive graphic, taken from coordinate IDs 118 to 122.
		/// </summary>
		protected virtual PhantomRect[] GetRectArrayForPlusProgressiveAwardGraphic() {
			PhantomRect[] ret = new PhantomRect[5];
			
			for(int i = 0; i < ret.Length; i++) {
				ret[i] = assetMap_SSP.coordLoader_SSP.GetRect(118+(i));
			}
			
			return ret;
		}// End of GetRectArrayForPlusProgressiveAwardGraphic().
		
		/// <summary>
		/// For example, 7 respins give level 1, 12 give level 3, and 4 or fewer give -1.
		/// </summary>
		protected virtual void SetGemPickemLevel() {
			if(iConsecutiveRespins == 5) {
				iGemPickemLevel = 0;
			} else if(iConsecutiveRespins >= 6 && iConsecutiveRespins <= 7) {
				iGemPickemLevel = 1;
			} else if (iConsecutiveRespins >= 8 && iConsecutiveRespins <= 9) {
				iGemPickemLevel = 2;
			} else if (iConsecutiveRespins >= 10) {
				iGemPickemLevel = 3;
			} else {
				iGemPickemLevel = -1;
			}
		}// End of SetGemPickemLevel();
		
		/// <summary>
		/// Every level gets multiplier 1 here, so the progressive award in UpdateBonus adds one
		/// total bet.
		/// </summary>
		protected virtual int GetGemPickemProgressiveMultiplier(int i) {
			int iRet = 1;
			
			return iRet;
		}// End of GetGemPickemProgressiveMultiplier(int).
	#endregion
		
	#region FREE SPIN PICKEM //////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Moves activity, visibility and line broadcasting from set 0 to set 1, randomizes set 1's
		/// stops, and places and locks its centre symbol.
		/// </summary>
		public override void CalibrateFreeSpins () {
			pListReelSets.At(1).SetIsActive(true);
			pListReelSets.At(1).SetIsVisible(true);
			pListReelSets.At(1).SetDoBroadcastLineInfo(true);
			pListReelSets.At(1).RandomizeReels();
			pListReelSets.At(1).SetEncouragementMessage("Bonus Reels in Play!");
			
			pListReelSets.At(0).SetIsActive(false);
			pListReelSets.At(0).SetIsVisible(false);
			pListReelSets.At(0).SetDoBroadcastLineInfo(false);
			
			SetupCenterSymbol();
		} // End of CalibrateFreeSpins().
		
		/// <summary>
		/// Reverses the free-spin swap after clearing the free-spin win offset; set 1 is also
		/// randomized on the way out.
		/// </summary>
		public override void CalibrateNormalSpins () {
			ClearFreeSpinWinOffset();
			pListReelSets.At(1).SetIsActive(false);
			pListReelSets.At(1).SetIsVisible(false);
			pListReelSets.At(1).RandomizeReels();
			pListReelSets.At(1).SetDoBroadcastLineInfo(false);
			
			pListReelSets.At(0).SetIsActive(true);
			pListReelSets.At(0).SetIsVisible(true);
			pListReelSets.At(0).SetDoBroadcastLineInfo(true);
		} // End of CalibrateNormalSpins().
		
		/// <summary>
		/// Re-applies and re-locks the centre symbol before every free spin, after the base
		/// clean-up has run.
		/// </summary>
		public override void PreSpinCleanUp () {
			base.PreSpinCleanUp();
			if(IsDoingFreeSpins || bTestFreeSpins) {
				SetupCenterSymbol();
			}
		} // End of PreSpinCleanUp().
		
		// CORE FILE: n1pBaseSlotGame.
		protected void SetupCenterSymbol() {
			// Always targets set 1, reel 2 row 2 (the middle of the 5x3 grid), using
			// GetCenterSymbolType, which is 0 in this class.
			HydraReelSet set = pListReelSets.At(1);

			set.SetSymbolType(2,2, GetCenterSymbolType());

			LockCenterSymbol();
		}// End of SetupCenterSymbol(). 
		
		/// <summary>
		/// Locks sub-reel 1 of set 1's stacked reel 2 and records reel 2 row 2 as locked in
		/// bSymbolLocked, so landing-sound checks treat the centre as already locked.
		/// </summary>
		protected void LockCenterSymbol() {
			HydraReelSet set = pListReelSets.At(1);
			HydraStackedSlotReel reel = set.GetReel(2) as HydraStackedSlotReel;
			
			reel.GetSubReel(1).SetReelLocked(true);
			bSymbolLocked[2][2] = true;
		}// End of LockCenterSymbol().
		
		protected virtual int GetCenterSymbolType() { return 0; }
		
		/// <summary>
		/// Creates the free-spin pickem and attaches art, fonts and sounds from the virtual getters
		/// below, which return null or 1x1 rects in this class; it must run before bonus 100
		/// starts.
		/// </summary>
		protected void SetupFreeSpinPickemRoundRound() {
			pFSPickemRound = new HydraSpinStreakProgressiveFreeSpinPickem(GetFreeSpinPickemRects(), GetFreeSpinPickemPrizeList(), 0, bInstaSpinsEnabled);
			
			pFSPickemRound.AttachCreditsWonFont(assetMap_SSP.pFont_BonusMeterFont, assetMap_SSP.coordLoader_SSP.GetRect(41));
			pFSPickemRound.AttachCreditsWonGraphic(assetMap_SSP.pTexture_CreditsWonThisSpin, assetMap_SSP.coordLoader_SSP.GetRect(39));
			pFSPickemRound.AttachPickAMedalGraphic(GetPickATexture(), GetPickATexturePosition());
			
			pFSPickemRound.AttachPickemIntroAnimation(GetFSPickemIntroTileMap(), GetFSPickemIntroPosition());
			pFSPickemRound.AttachPickemObjectColoredPrizes(GetFSPickemColoredPrizeTileMap());
			pFSPickemRound.AttachPickemObjectColorFont(assetMap_SSP.pFont_PickMedalCreditFont);
			pFSPickemRound.AttachPickemObjectGrayFont(assetMap_SSP.pFont_PickMedalCreditFontGrey);
			pFSPickemRound.AttachPickemObjectGrayPrizes(GetFSPickemGrayPrizeTileMap());
			
			pFSPickemRound.AttachLeftPickemObjectReveal(GetLeftPickemRevealAnimation());
			pFSPickemRound.AttachCenterPickemObjectReveal(GetCenterPickemRevealAnimation());
			pFSPickemRound.AttachRightPickemObjectReveal(GetRightPickemRevealAnimation());
			
			pFSPickemRound.AttachStreaksUntilFont(assetMap_SSP.pFont_BonusMeterFont, assetMap_SSP.coordLoader_SSP.GetRect(40));
			pFSPickemRound.AttachStreaksUntilGraphic(assetMap_SSP.pTileMap_StreaksUntilGraphic, assetMap_SSP.coordLoader_SSP.GetRect(38));
			
			pFSPickemRound.AttachOnClickSound(GetOnClickSoundForFSPickem());
		}// End of SetupFreeSpinPickemRoundRound().
		
		/// <summary>
		/// Three entries left at their default value, one for each prize in
		/// GetFreeSpinPickemPrizeList.
		/// </summary>
		protected virtual PhantomRect[] GetFreeSpinPickemRects() {
			PhantomRect[] ret = new PhantomRect[3];
			return ret;
		}// End of GetFreeSpinPickemRects().
		
		protected virtual List<int> GetFreeSpinPickemPrizeList() {
			return new List<int>(){(1),(2),(3)};
		}// End of GetFreeSpinPickemPrizeList().
		
		protected virtual PhantomTexture GetPickATexture() { return null; }
		protected virtual PhantomRect GetPickATexturePosition() { return new PhantomRect(0,0,1,1); }
		
		protected virtual PhantomTileMap GetFSPickemIntroTileMap () { return null;}
		protected virtual PhantomRect GetFSPickemIntroPosition() { return new PhantomRect(0,0,1,1); }
		
		protected virtual PhantomTileMap GetFSPickemColoredPrizeTileMap () { return null;}
		protected virtual PhantomTileMap GetFSPickemGrayPrizeTileMap () { return null;}
		
		protected virtual AnimatingTileMap GetLeftPickemRevealAnimation () { return null;}
		protected virtual AnimatingTileMap GetCenterPickemRevealAnimation () { return null;}
		protected virtual AnimatingTileMap GetRightPickemRevealAnimation () { return null;}
		
		protected virtual PhantomSample GetOnClickSoundForFSPickem () { return null;}
		
		/// <summary>
		/// ID 100. bNeedsToShowPaylineInfo is true so the winning centre line can stay shown during
		/// the pick.
		/// </summary>
		protected void AddFreeSpinsPickemToQueue( PhantomArrayList< BonusInformation > theQueue ) {
			BonusInformation bonus01 = new BonusInformation();
			bonus01.bHideHUDItems = false;
			bonus01.bNeedsToShowPaylineInfo = true;
			bonus01.bNeedToShowTriggeredText = false;
			bonus01.bAddBonusOnlyPayoutEvent = false;
			bonus01.eTaskType = BonusRoundTasks.BONUS;
			bonus01.iUniqueID = 100;
			bonus01.fTimeToShowTriggered = 0.0f;
			bonus01.fTimeToTransitionOutOf = 0.0f;
			bonus01.m_bUsePayoutTaskQueue = false;
			bonus01.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(bonus01, theQueue);
		}// End of AddFreeSpinsPickemToQueue().
		
		/// <summary>
		/// True when a winning payline on the active set passes through reel 2 row 2, where the
		/// centre symbol is locked.
		/// </summary>
		protected bool FreeSpinPickemIsTriggered() {
			bool ret = false;
			ret = DoesAWinningPaylineTouchSymbolSpot(GetAppropriateReelSet(), 2, 2, false);
			return ret;
		}// End of FreeSpinPickemIsTriggered().
		
		/// <summary>
		/// Sums creditsWon across the dummy paylines for the current bet; the total is passed to
		/// the pickem when it starts.
		/// </summary>
		protected virtual long GetWinAmountBeforeFSPickem() {                                    // With bScatterFlag, it may not pick it up.
			PhantomArrayList<WinningLineInfo> winningPaylines = pListReelSets[GetAppropriateReelSet()].GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, true);
			long iRet = 0;
			
			for(int i = 0; i < winningPaylines.Size(); i++) {
				iRet += winningPaylines.At(i).creditsWon;
			}
			return iRet;
		}// End of GetWinAmountBeforeFSPickem().
		
		/// <summary>
		/// Draws set 1's centre symbol again at 1.25 scale after the second symbol layer, using a
		/// separate transform object.
		/// </summary>
		protected virtual void RenderCenterSymbol() {
			HydraSymbol symbol = pListReelSets.At(1).GetHydraSymbolImage(2,2);
			RenderTransform transform = new RenderTransform();
			
			symbol.GetRenderTransform().CopyTo(transform);
			transform.globalScale = 1.25f;
			symbol.Draw(transform);
		}// End of RenderCenterSymbol().
		
		/// <summary>
		/// During free spins, a pickem reward of 2–10 replaces the base multiplier rather than
		/// multiplying it; base 1 with reward 3 gives 3. The reward resets to -1 each spin.
		/// </summary>
		public override int GetMultiplierForPayout () {
			int ret = base.GetMultiplierForPayout();
			if(iFSPickemMultiplierReward > 0 && IsDoingFreeSpins) {
				ret = iFSPickemMultiplierReward;
			}
			
			return ret;
		} // End of GetMultiplierForPayout().
		
		protected virtual void StartFreeSpinPickemMusic() { }
		protected virtual void StopFreeSpinPickemMusic() {  }
		
		protected virtual float GetDelayBeforePickemIntro() { return 0f; }
	#endregion
		
		/// <summary>
		/// Returns the last free-spin pickem prize code, where -1 means a respin was awarded.
		/// </summary>
		public int GetPrizeValue() {
			return iPrizeVal;
		}
	}// End of HydraSpinStreakProgressiveSlotGame Class.
}// End of RENNOTIA.Foundation.Slot.Hydra.SpinStreak.Progressive Namespace.
