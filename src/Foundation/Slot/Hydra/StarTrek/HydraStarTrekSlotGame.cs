/*
 * Runs a five-reel, three-row, 25-line slot game with a main reel set and a free-spin reel set,
 * and adds bonus-symbol anticipation, a two-choice bonus pick screen, a five-of-a-kind banner and
 * win warps. Reel stops are chained: each landed-reel event stops the next reel after a randomized
 * delay, and bonus symbols counted along the way decide whether anticipation runs and whether the
 * pick bonus is queued before payout. Shared state lives in statics: the singleton instance,
 * HydraStarTrekBonusGame.BonusGames and the win warp list. A subclass supplies the symbol ids and
 * should call ConfigureBonusGames before InitPhantomSprites, because the pick-screen sprites are
 * only built when the configured flag is already set.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.StarTrek
{
	/// <summary>
	/// Abstract Star Trek slot game - common functionality.
	/// </summary>
	public abstract class HydraStarTrekSlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Set by the constructor, so it refers to the most recently constructed game.
		/// </summary>
		private static HydraStarTrekSlotGame		_sInstance 				= null;
		public static HydraStarTrekSlotGame Instance 
		{
			get 
			{
				return _sInstance;
			}
		}
		
		/// <summary>
		/// Created in InitAssetBundles; every later Init and render step reads it, so those steps
		/// must run after asset bundles are loaded.
		/// </summary>
		protected HydraStarTrekAssetMap				assetMap_Base;
		protected PhantomSprite						pSprite_Nebstar;
		
		protected const int							m_iNumberOfReels		= 5;
		/// <summary>
		/// Read by GetNumberOfSymbolsLanded, which walks rows 1 to 3 of a reel.
		/// </summary>
		protected const int							m_iNumberOfRows			= 3;
		
		/// <summary>
		/// Holds whichever delegate GetHandlerFunctionForReelSet picked most recently.
		/// </summary>
		public HydraReelSet.DelegateHandleReelLandedEvent handler;
		
		/// <summary>
		/// Counts reels, not symbols, that landed with at least one bonus symbol this spin. A count
		/// of 2 starts anticipation on the following reels; a count of 3 queues the pick bonus.
		/// ResetSpinBasedVariables sets it back to zero.
		/// </summary>
		protected int								m_iNumberOfBonusSymbolsLanded;
		
		private PhantomSprite						pSprite_BonusFrame;
		private PhantomSprite						pSprite_BonusPickFrames;
		private PhantomSprite						pSprite_BonusTransitionExplosion;
		private PhantomSprite						pSprite_BonusPickABonusTitle;
		private HydraPhantomButton					pButton_BonusPickLeft;
		private HydraPhantomButton					pButton_BonusPickRight;
		private PhantomSprite						pSprite_FiveOfAKind;
		private PhantomSprite						pSprite_FiveOfAKindDummy;
		private PhantomSprite						pSprite_ClientWindow;
		
		/// <summary>
		/// Indexed by SetVisibleReelFrame: slot 1 is shown during a win warp and slot 0 otherwise.
		/// Slots may stay null, and the render loop skips those.
		/// </summary>
		protected PhantomSprite[]					pArray_ReelFrames			= new PhantomSprite[4];
		protected PhantomArrayList<PhantomSprite>	pList_ReelFrameAnimations	= new PhantomArrayList<PhantomSprite>();
		/// <summary>
		/// Pick-screen state: -1 idle, 0 transition playing, 1 waiting for a pick, 2 a game was
		/// picked and the screen is closing.
		/// </summary>
		protected int								m_BonusState				= -1;
		
		/// <summary>
		/// One entry per configured bonus game; index 0 is the left choice and index 1 the right.
		/// </summary>
		private PhantomSprite[]						pSprites_BonusGameTitle		= new PhantomSprite[2];
		private PhantomSprite[]						pSprites_BonusGameScreen	= new PhantomSprite[2];
		/// <summary>
		/// One sprite per reel: the passby plays while a reel is still under anticipation, and the
		/// landed sprite highlights bonus symbols once that reel stops.
		/// </summary>
		private PhantomSprite[]						pSprites_BonusPassby		= new PhantomSprite[5];
		private PhantomSprite[]						pSprites_BonusLanded		= new PhantomSprite[5];
		/// <summary>
		/// Has no image and is used only as a timer through its action queue during the pick-screen
		/// transition.
		/// </summary>
		private PhantomSprite						pSprite_DummyTimer			= new PhantomSprite();
		/// <summary>
		/// Cleared or set by OnSlotSpecialEvent; the client label is drawn only while this and the
		/// tweaker flag are both true.
		/// </summary>
		private bool								m_bClientRendering			= true;
		/// <summary>
		/// Cheat-window state indexed by win warp position. There are seven slots, so the warp list
		/// must hold at most seven entries for the loops over WinWarpList.Count to stay in range.
		/// </summary>
		private int[]								warpButtonId				= new int[7];
		private bool[]								warpEnabled					= new bool[7];
		
		public HydraStarTrekSlotGame()
			: base()
		{
			_sInstance = this;
		}
		
		public abstract int GetBonusSymbol();
		public abstract int GetJackpotSymbol();
		public abstract int GetWildSymbol();
		public abstract int GetKirkSymbol();
					
		/// <summary>
		/// Passes each id to the win warp factory in array order. An empty array passes none.
		/// </summary>
		protected void ConfigureWinWarps(int[] enabledWarps)
		{
			for (int warpIndex = 0; warpIndex < enabledWarps.Length; warpIndex++)
			{
				HydraStarTrekWinWarp.Factory(enabledWarps[warpIndex]);
			}
		}

		//Used to store which BonusGames we have for this base at 
		// initialization (see ConfigureBonusGames)
		protected void ConfigureBonusGames(HydraStarTrekBonusGame[] bonusGames)
		{
			// Exactly two games are needed, one per pick button. Any other length logs a message
			// and returns, leaving the static array and the configured flag as they were.
			if(bonusGames.Length != 2)
			{
				PhantomLog.Debug("BonusGames not configured correctly");
				return;
			}
			
			for(int index=0;index<2;index++)
			{
				// The array and flag are static, so every game instance reads the same two bonus
				// games.
				HydraStarTrekBonusGame.BonusGames[index] = bonusGames[index];
			}
			HydraStarTrekBonusGame.BonusGamesConfigured = true;
		}
		
		public override void Start()
		{
			base.Start();
			StarTrekTweaker.Instance.enableTweaking = true;
			// Removed again in Dispose. Without that removal the dispatcher would keep calling
			// OnSlotSpecialEvent on a disposed game.
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SLOT_SPECIAL_EVENT, OnSlotSpecialEvent);
		}
		
		protected override void Dispose()
		{
			base.Dispose();
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SLOT_SPECIAL_EVENT, OnSlotSpecialEvent);
			// The win warp and tweaker statics are torn down after base disposal.
			HydraStarTrekWinWarp.OnDestroy();
			StarTrekTweaker.Release();
		}
		
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			
			// All 25 lines are bet by default, at the configured default bet per line.
			m_iNumberOfPaylines = 25;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iBetPerLine = CONFIG_defaultBetPerLine;
		}
		
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			
			// The dictionary indexer throws KeyNotFoundException if either bundle name is missing
			// from pLoadedBundles.
			this.assetMap_Base = new HydraStarTrekAssetMap(pLoadedBundles["HydraStarTrekBase.unity3d"], stageWidth, stageHeight);
			HydraStarTrekWinWarpAssetMap _ = new HydraStarTrekWinWarpAssetMap(pLoadedBundles["HydraStarTrekWinWarp.unity3d"], stageWidth, stageHeight);
		}
		
		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();
			reelPlateDrawable = assetMap_HydraBase.pTexture_coloredBox;
			
		}
		
		/// <summary>
		/// The time is read before base setup so that the nebula animation and its 2500-long
		/// fade-in share a single start time.
		/// </summary>
		public override void InitPhantomSprites()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			base.InitPhantomSprites();
			pSprite_ClientWindow = new PhantomSprite("CLIENT RENDER", assetMap_Base.pFont_Tally);
			
			pSprite_ClientWindow.SetMidPositionXY(0.5f, 0.13f);
			pSprite_ClientWindow.SetScale(1f);
			pSprite_ClientWindow.SetFadeLevel(1f);
			
			pSprite_Nebstar = new PhantomSprite(assetMap_Base.pParticle_Nebstar);
			pSprite_Nebstar.SetMidPosition(0.5f, 0.5f);
			pSprite_Nebstar.QueueStartAnimation(fCurrentTime);
			pSprite_Nebstar.QueueFade(fCurrentTime, 0.0f, 1.0f, 2500);
			
			// The passby sprites use symbol animation 1 and start positioned on row 2 of each reel
			// in set 0. The landed sprites use animation 2 and are positioned later, when a bonus
			// symbol actually lands.
			for(int iIndex=0;iIndex<5;++iIndex)
			{
				pSprites_BonusPassby[iIndex] = new PhantomSprite(assetMap_Base.pAnims_Symbols[1]);
				pSprites_BonusPassby[iIndex].SetFadeLevel(0.0f);
				pSprites_BonusPassby[iIndex].SetMidPosition(GetSymbolMidPosition(0, iIndex, 2));
				pSprites_BonusPassby[iIndex].SetVisible(false);
				
				pSprites_BonusLanded[iIndex] = new PhantomSprite(assetMap_Base.pAnims_Symbols[2]);
				pSprites_BonusLanded[iIndex].SetFadeLevel(0.0f);
			}

			pSprite_FiveOfAKind = new PhantomSprite(assetMap_Base.pTexture_FiveOfAKind);
			pSprite_FiveOfAKind.SetFadeLevel(0f);
			// A sprite with no image whose action queue times how long the five-of-a-kind banner
			// blocks the payout flow.
			pSprite_FiveOfAKindDummy = new PhantomSprite();
			
			pSprite_BonusFrame = new PhantomSprite(assetMap_Base.pTexture_BonusFrame);
			pSprite_BonusFrame.SetMidPosition(assetMap_Base.cl_Coords.GetMidPoint(11));
			pSprite_BonusFrame.SetVisible(false);
			
			pSprite_BonusPickFrames = new PhantomSprite(assetMap_Base.pTexture_BonusPickFrames);
			pSprite_BonusPickFrames.SetMidPosition(assetMap_Base.cl_Coords.GetMidPoint(12));
			pSprite_BonusPickFrames.SetVisible(false);
			
			pSprite_BonusPickABonusTitle = new PhantomSprite(assetMap_Base.pTexture_BonusPickTitle);
			pSprite_BonusPickABonusTitle.SetMidPosition(assetMap_Base.cl_Coords.GetMidPoint(13));
			pSprite_BonusPickABonusTitle.SetVisible(false);
			

			// Both pick buttons share the same four textures and click sample; only their
			// rectangle and midpoint differ.
			pButton_BonusPickLeft = new HydraPhantomButton(assetMap_Base.cl_Coords.GetRect(17), assetMap_Base.cl_Coords.GetMidPoint(17), assetMap_Base.pTextures_BonusSelectButton[0], assetMap_Base.pTextures_BonusSelectButton[1], assetMap_Base.pTextures_BonusSelectButton[2], assetMap_Base.pTextures_BonusSelectButton[3]);
			pButton_BonusPickRight= new HydraPhantomButton(assetMap_Base.cl_Coords.GetRect(18), assetMap_Base.cl_Coords.GetMidPoint(18), assetMap_Base.pTextures_BonusSelectButton[0], assetMap_Base.pTextures_BonusSelectButton[1], assetMap_Base.pTextures_BonusSelectButton[2], assetMap_Base.pTextures_BonusSelectButton[3]);
			
			pButton_BonusPickLeft.SetVisible(false);
			pButton_BonusPickLeft.SetEventSounds(assetMap_Base.sl_Samples.GetSample(32), null, null);
			pButton_BonusPickLeft.buttonEventHandler = BonusPickLeftHandler;
			
			pButton_BonusPickRight.SetVisible(false);
			pButton_BonusPickRight.SetEventSounds(assetMap_Base.sl_Samples.GetSample(32), null, null);
			pButton_BonusPickRight.buttonEventHandler = BonusPickRightHandler;			
			
			PhantomRect explosionCoord	= assetMap_Base.cl_Coords.GetRect(25);
			
			pSprite_BonusTransitionExplosion = new PhantomSprite(assetMap_Base.pAnim_BonusIntroExplosion);
			// The scale multiplies the rect size by 1280 or 720 and divides by 256. For example, a
			// rect width of 0.2 gives 0.2 * 1280 / 256 = 1.0, which leaves the frame unscaled.
			pSprite_BonusTransitionExplosion.SetXScale(explosionCoord.w * 1280.0f / 256.0f);
			pSprite_BonusTransitionExplosion.SetYScale(explosionCoord.h * 720.0f / 256.0f);
			pSprite_BonusTransitionExplosion.SetMidPosition(assetMap_Base.cl_Coords.GetMidPoint(25));
			pSprite_BonusTransitionExplosion.SetVisible(false);
			
			// Skipped entirely when bonus games are not configured, which leaves both arrays
			// holding nulls. Index 0 takes the left coordinates (20 and 19); index 1 takes the
			// right ones (23 and 22).
			for(int index = 0;HydraStarTrekBonusGame.BonusGamesConfigured && index < HydraStarTrekBonusGame.BonusGames.Length; index++)
			{
				pSprites_BonusGameScreen[index] = new PhantomSprite(HydraStarTrekBonusGame.BonusGames[index].PickScreen);
				pSprites_BonusGameScreen[index].SetVisible(false);
				pSprites_BonusGameScreen[index].SetMidPosition(assetMap_Base.cl_Coords.GetMidPoint((index == 0)?20:23));

				pSprites_BonusGameTitle[index] = new PhantomSprite(HydraStarTrekBonusGame.BonusGames[index].PickTitle);
				pSprites_BonusGameTitle[index].SetVisible(false);
				pSprites_BonusGameTitle[index].SetMidPosition(assetMap_Base.cl_Coords.GetMidPoint((index == 0)?19:22));
			}
		}
		
		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();

			this.pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_25_Lines_StarTrek_5x3"));
		}
		
		protected override void InitPaychartCoords()
		{
			base.InitPaychartCoords();
			
			// InitPaycharts reads slots 0, 1 and 2 for the previous, return and next buttons, so
			// this must run first.
			this.pList_HydraPaychartCoords[0] = assetMap_Base.cl_Coords.GetRect(26);
			this.pList_HydraPaychartCoords[1] = assetMap_Base.cl_Coords.GetRect(28);
			this.pList_HydraPaychartCoords[2] = assetMap_Base.cl_Coords.GetRect(27);
			this.pList_HydraPaychartCoords[3] = assetMap_Base.cl_Coords.GetRect(0);
		}
		
		/// <summary>
		/// Builds one reel set per call and appends it to pListReelSets. Callers must therefore
		/// initialize set 0 before set 1, so that list position matches the set id used by
		/// GetReelSet and by pListReelSets[iSetID].
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			
			// NOTE: I pass true here to the reel set, so that all visual payline rendering will be delegated to me.
			HydraReelSet hyReelSet = new HydraReelSet(true);
			hyReelSet.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForReelSet(iSetID));
			hyReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			hyReelSet.SetReelSetID(iSetID);
			hyReelSet.AttachPaylineShapes(paylines);
			hyReelSet.AttachPaylineColors(paylineColors);
			hyReelSet.SetBetPerLine(betPerLine);
			hyReelSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);
			
			for (int i = 0; i < 5; i++) {
				// Each reel shows three rows and takes its own probability table from
				// reelProbs[i], so reelProbs needs at least five entries.
				HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], 3, GetRectForReel(iSetID, i), true);
				
				reel.SetReelStopSound(assetMap_Base.sl_Samples.GetSample(37));
				reel.SetAlwaysAdjustReelWhenStopping(true);
				reel.SetDoesReelWindUpBeforeSpinning(false);
				reel.SetStandardReelSpinSpeed(0.00257f);
				
				hyReelSet.Add(reel);
			}

			// GetPaylineRenderer builds a new renderer on each call, so the two reel sets never
			// share one.
			HydraPaylineRenderer paylineRenderer = this.GetPaylineRenderer();
			float paylineThickness = 9.0f;
			paylineRenderer.SetPaylineThickness(paylineThickness);
			
			hyReelSet.AttachPaylineRenderer(paylineRenderer);

			// Set 1 is the free-spin set. It starts hidden, inactive and silent about line info;
			// every other id starts live.
			if (iSetID == 1) {
				hyReelSet.SetIsActive(false);
				hyReelSet.SetIsVisible(false);
				hyReelSet.SetDoBroadcastLineInfo(false);
			} else {
				hyReelSet.SetIsActive(true);
				hyReelSet.SetIsVisible(true);
				hyReelSet.SetDoBroadcastLineInfo(true);
			}
		

			// Init runs only after the reels, renderer and flags above are attached.
			hyReelSet.Init();


			this.pListReelSets.Add(hyReelSet);
		}
		
		/// <summary>
		/// Reads pList_HydraPaychartCoords, which InitPaychartCoords fills.
		/// </summary>
		public override void InitPaycharts()
		{
			this.m_pPaychartObject = new HydraPaychart();
       		this.m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());

			this.m_pPaychartObject.ActivateNavigationButton(0, assetMap_Base.pTextures_PreviousButton, this.pList_HydraPaychartCoords[0], this.pList_HydraPaychartCoords[0].Center(), assetMap_HydraBase.pSample_helpPrevious);
	    	this.m_pPaychartObject.ActivateNavigationButton(1, assetMap_Base.pTextures_ReturnButton, this.pList_HydraPaychartCoords[1], this.pList_HydraPaychartCoords[1].Center(), assetMap_HydraBase.pSample_helpReturnToGame);
			this.m_pPaychartObject.ActivateNavigationButton(2, assetMap_Base.pTextures_NextButton, this.pList_HydraPaychartCoords[2], this.pList_HydraPaychartCoords[2].Center(), assetMap_HydraBase.pSample_helpNext);
			this.m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_help);
		}
		
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			// Later code casts pSlotCelebrationManager back to this type, so it depends on this
			// assignment.
			this.pSlotCelebrationManager = new HydraStarTrekSlotCelebrations(this.assetMap_Base, this.ShowAsCash);
		}
		
		/// <summary>
		/// Runs only on a normal spin: skill stops and insta spins skip it. The reel id guard also
		/// drops the call for reel 5 that arrives after the last reel lands.
		/// </summary>
		protected virtual void DoReelAnticipation(int iSetID, int iReelID)
		{
			if (!m_bDoingSkillStop)
			{
				if (!this.bInstaSpinsEnabled)
				{
					if (iReelID < 5)
					{
						float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

						if (!m_bDoingAnticipation)
						{
							// The sound starts only when anticipation begins; later reels in the
							// same run do not restart it.
							PlayAnticipationSound();
						}
						
						m_bDoingAnticipation = true;
	
						// Make sure all the anticipations are in proper order based on Reel stop
						if (!IsDoingFreeSpins)
						{
							// The passby effects are staggered from this reel onward by 750 per
							// step. For example, from reel 3: reel 3 waits 0 and reel 4 waits 750
							// before RenderGameOverlay starts its cycle.
							for (int i = iReelID; i < 5; ++i)
							{
								pSprites_BonusPassby[i].SetFadeLevel(0.0f);
								pSprites_BonusPassby[i].SetVisible(true);
							
								pSprites_BonusPassby[i].QueueDummyAction(fCurrentTime, (i - iReelID) * 750);
							}
						}
				
						// m_bDoingAnticipation is already true here, so the delay includes the
						// extra 1000 for anticipation.
						float fReelStopDelay = GetReelStopDelay(iReelID);
						
						// This stop request for the reel comes after the one HandleReelLandedEvent
						// made, now with the anticipation delay.
						pListReelSets[iSetID].StopReel(iReelID, fReelStopDelay);
					}
				}
			}
		}
		
		protected virtual float GetAnticipationStopDelay()
		{
			return 1500;		
		}
		
		protected virtual void StopReelAnticipation(int iSetID, int iReelID)
		{
			if (!this.bInstaSpinsEnabled)
			{
			}
		}
		
		protected virtual void StopAllAnticipations()
		{
			for (int i = 0; i < 5; i++) 
			{
			}
			
			// Clearing the flag lets the next anticipation play its sound again.
			m_bDoingAnticipation = false;
			StopAnticipationSound();
		}
		
		protected virtual void RenderAnticipationLayer()
		{
			for (int i = 0; i < 5; i++) 
			{
			}
		}
				
		protected virtual PhantomSample GetAnticipationSound()
		{
			return assetMap_Base.sl_Samples.GetSample(0);
		}
		
		protected virtual void PlayAnticipationSound()
		{
			// The sample is fetched on each use, so an override may return null to stay silent.
			if (GetAnticipationSound() != null)
			{
				GetAnticipationSound().Play();
			}
		}
		
		protected virtual void StopAnticipationSound()
		{
			if (GetAnticipationSound() != null)
			{
				GetAnticipationSound().Stop();
			}
		}
		
		/// <summary>
		/// Matches the set ids used in InitReelSet: 1 is the free-spin set and 0 the main set.
		/// </summary>
		public virtual int GetAppropriateReelSet()
		{
			if (IsDoingFreeSpins)
			{
				return 1;
			}
				
			return 0;
		}
		
		public virtual HydraReelSet GetReelSet()
		{
			return pListReelSets.At(GetAppropriateReelSet());
		}
		
		/// <summary>
		/// Random.Range(0, 100) yields 0 to 99. Rolls below 60 give 125, rolls 60 to 89 give a
		/// float between 125 and 201, and rolls 90 and above give 200. Reel 0 adds 1000, and an
		/// active anticipation adds another 1000. For example, reel 0 during anticipation with a
		/// roll of 95 gives 200 + 1000 + 1000 = 2200. During a skill stop the result is 0.
		/// </summary>
		protected virtual float GetReelStopDelay(int iReelID)
		{
			int iSkillStop = Random.Range(0, 100);
			
			float fSkillDelay = 0.0f;
			
			if (!m_bDoingSkillStop)
			{
				if (iSkillStop < 60)
				{
					fSkillDelay = 125.0f;
				}
				else if (iSkillStop < 90)
				{
					fSkillDelay = Random.Range(125f, 201f);
				}
				else
				{
					fSkillDelay = 200.0f;
				}
			
				if (GetReelSet().GetReel(iReelID).bDoingReelSlowDown)
				{			
				}
				
				if (iReelID == 0)
				{
					fSkillDelay += 1000;
				}
				
				if (m_bDoingAnticipation)
				{
					fSkillDelay += 1000;
				}
			}
			
			return fSkillDelay;
		}
		
		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{
			base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);
		}
		
		/// <summary>
		/// A win warp at the head of the task queue cuts the wait after payout to 10, so the warp
		/// follows the pay display almost at once.
		/// </summary>
		protected override float GetPostPayDelayTime()
		{
			PhantomArrayList<BonusInformation> pRelevantQueue = GetRelevantTaskQueue();

			if (pRelevantQueue != null && pRelevantQueue.Size() > 0 && pRelevantQueue.First().iUniqueID == WinWarpBonusRound.WINWARPBONUS_ID)
			{
				return 10.0f;
			}
			
			return base.GetPostPayDelayTime();
		}
		
		protected override void HandleWinningSpin(long lWinAmount)
		{
			base.HandleWinningSpin(lWinAmount);
			
			if (!IsDoingFreeSpins)
			{
				// The long win is divided by a float, so the ratio is a float. A zero total bet
				// gives infinity for a positive win, which plays the large sample, and NaN for a
				// zero win, which plays neither.
				float fTotalBetAmount = GetTotalBetAmount(true);
				
				// The large threshold is tested first, so at most one of the two samples plays.
				// For example, a win of 500 on a bet of 25 gives a ratio of 20.
				if (lWinAmount / fTotalBetAmount >= StarTrekTweaker.Instance.jackpotLargeThreshold)
				{
					assetMap_Base.sl_Samples.GetSample(20).Play();
				}
				else if (lWinAmount / fTotalBetAmount >= StarTrekTweaker.Instance.jackpotSmallThreshold)
				{
					assetMap_Base.sl_Samples.GetSample(22).Play();
				}
			}
		}
		
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);

			if (m_bDoingAnticipation)
			{
				StopReelAnticipation(iSetID, iReelID);
			}

			if (pSprites_BonusPassby[iReelID].GetVisible())
			{
				pSprites_BonusPassby[iReelID].SetVisible(false);
			}
			

			// Landing reel n asks for reel n+1 to stop, which is how the five reels stop one after
			// another. Reel 4 is the last and requests nothing.
			if (iReelID < 4)
			{
				pListReelSets[iSetID].StopReel(iReelID + 1, GetReelStopDelay(iReelID + 1));
			}
		
			// A wild id of -1 means only the jackpot symbol counts. The result is iReelID+1 when
			// some payline carries that symbol on every reel so far, otherwise 0.
			int fiveOfAKindPotential = FiveInARowPotential(GetJackpotSymbol(), -1, iSetID, iReelID);
			
			if (fiveOfAKindPotential > 0) 
			{	
				int[] landingSound = {
					23, 24,25,26,27
				};
			
				// The potential, from 1 to 5, selects one of the five samples. For example,
				// jackpot symbols on reels 0 to 2 of one line give 3, which plays landingSound[2].
				assetMap_Base.sl_Samples.GetSample(landingSound[fiveOfAKindPotential - 1]).Play();
			}

			// Checks bonus symbols only while three bonus reels are still reachable. For example,
			// landing reel 3 with one bonus reel so far gives 2 + 1 = 3 and is checked; landing
			// reel 4 with one gives 1 + 1 = 2 and is skipped.
			if ((5 - iReelID) + m_iNumberOfBonusSymbolsLanded > 2)
			{
				HandlePossibilityOfBonusSymbolLanding(iSetID, iReelID);
			}
		}
		
		/// <summary>
		/// Counts bonus symbols on the landed reel. If there is at least one, it plays the landing
		/// sound and queues the reel's highlight. Once two bonus reels have landed, it starts
		/// anticipation on the next reel.
		/// </summary>
		protected virtual void HandlePossibilityOfBonusSymbolLanding(int iSetID, int iReelID)
		{
			if (GetNumberOfSymbolsLanded(iSetID, iReelID, GetBonusSymbol()) > 0 )
			{
				float fStartTime = PhantomUtil.PhantomGetTimeMS();
				assetMap_Base.sl_Samples.GetSample(38).Play();
				
				// Rows are indexed from 1 to 3, matching GetNumberOfSymbolsLanded.
				for (int i = 1; i <= 3; ++i) 
				{
					HydraSymbol hySymbol = GetReelSet().GetHydraSymbolImage(iReelID, i);

					if (hySymbol.IsBonusSymbol())
					{
						pSprites_BonusLanded[iReelID].QueueFade(fStartTime, 0.0f, 1.0f, 0);
						pSprites_BonusLanded[iReelID].QueueStartAnimation(fStartTime);
						pSprites_BonusLanded[iReelID].SetMidPosition(GetSymbolMidPosition(iSetID, iReelID, i));
						
						// Each highlight waits for the previous animation to end, so two bonus
						// symbols on one reel play one after the other on the same sprite.
						fStartTime += assetMap_Base.pAnims_Symbols[2].GetAnimationDuration();
						
						pSprites_BonusLanded[iReelID].QueueFade(fStartTime, 1.0f, 0.0f, 0);
					}
				}
				
				// Incremented once per reel however many bonus symbols it shows.
				m_iNumberOfBonusSymbolsLanded++;
			}
			
			// See if we need to do anticipation after this reel stop
			if (m_iNumberOfBonusSymbolsLanded >= 2)
			{
				// Runs after every later landing once the count reaches 2, so each remaining reel
				// is slowed in turn. On reel 4 the call passes 5, which DoReelAnticipation
				// ignores.
				DoReelAnticipation(iSetID, iReelID + 1);
			}
		}
		
		/// <summary>
		/// Separate entry points per reel set give subclasses an override point; both handle the
		/// event the same way here.
		/// </summary>
		protected virtual void HandleReelLandedEventForMainSet(int iSetID, int iReelID)
		{
			HandleReelLandedEvent(iSetID, iReelID);
		}
		
		protected virtual void HandleReelLandedEventForFreeSet(int iSetID, int iReelID)
		{
			HandleReelLandedEvent(iSetID, iReelID);
		}
		
		public virtual HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int reelSetID)
		{
			// Set ids other than 0 and 1 leave the field unchanged, so they receive the previous
			// delegate, or null if none was chosen yet.
			switch (reelSetID)
			{
				case 0:
					this.handler = HandleReelLandedEventForMainSet;
					break;
				case 1:
					this.handler = HandleReelLandedEventForFreeSet;
					break;
			}

			return this.handler;
		}

		public override void UpdateSpinningReelsState()
		{
			// Does nothing until every reel has stopped. Then it cleans up anticipation, announces
			// the end of the spin, fades the music unless insta spins are on, and moves to payout.
			if (!AreAnyReelsSpinning())
			{
				PostSpinCleanup();
				SlotEventDispatcher.Broadcast(new SlotEventSpinEnded());
				
				if (!this.bInstaSpinsEnabled)
				{
					this.StopStoryboardMusic(1200.0f);
				}
				
				m_eGameState = GameStates.SHOWING_PAYOUTS;
				
				ClearWinningLines();
				
				this.CheckPayoutStatus();
			}
		}
		
		protected virtual PhantomRect GetRectForReel(int iSetID, int iReelID)
		{
			// The set id is not consulted, so both reel sets share the five reel rectangles. Any
			// other reel id gets a unit rect.
			switch (iReelID) {
			case 0:
				return assetMap_Base.cl_Coords.GetRect(6);
			case 1:
				return assetMap_Base.cl_Coords.GetRect(7);
			case 2:
				return assetMap_Base.cl_Coords.GetRect(8);
			case 3:
				return assetMap_Base.cl_Coords.GetRect(9);
			case 4:
				return assetMap_Base.cl_Coords.GetRect(10);
			default:
				return new PhantomRect(0,0,1,1);
			}
		}

		public override void PreSpinCleanUp() {
			base.PreSpinCleanUp();
			
			HydraStarTrekWinWarp.ResetWinWarp();
			(this.pSlotCelebrationManager as HydraStarTrekSlotCelebrations).StopBigWinCelebration();
		}

		protected override void PostSpinCleanup() {
			base.PostSpinCleanup();
			
			if (m_bDoingAnticipation)
			{
				StopAllAnticipations();
			}
		}
		
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();

			m_bDoingAnticipation = false;
			m_iNumberOfBonusSymbolsLanded = 0;
			
			// Clearing the queues drops any staggered waits left from the previous spin's
			// anticipation.
			for (int i = 0; i < 5; i++) 
			{
				pSprites_BonusPassby[i].SetVisible(false);
				pSprites_BonusPassby[i].ClearActionsQueue();
			}
		}
		
		public override PhantomSample GetStoryboardMusicSample()
		{
			return this.assetMap_Base.sl_Samples.GetSample(44);
		}
		
		public override void StartStoryboardMusic(float fFadeInTime)
		{
			// Music does not start during free spins, and does not start when no sample was
			// loaded.
			if (!IsDoingFreeSpins)
			{
				if (this.m_pSampleStoryBoardMusic != null)
				{
					this.m_pSampleStoryBoardMusic.SetFadeIn(fFadeInTime, 100.0f, 2);
				}
			}
		}
		
		public override void StopStoryboardMusic(float fFadeOutTime)
		{
			// The fade-out is requested only while the sample is playing.
			if (this.m_pSampleStoryBoardMusic != null && this.m_pSampleStoryBoardMusic.IsPlaying(0))
			{
				this.m_pSampleStoryBoardMusic.SetFadeOut(fFadeOutTime, -1, 4);
			}
		}
		
		protected virtual HydraPaylineRenderer GetPaylineRenderer()
		{
			return new HydraStarTrekPaylineRenderer(this.assetMap_HydraBase.paylineDrawable, this.assetMap_HydraBase.payboxDrawable);
		}

		/// <summary>
		/// Draws the pick screen only for the star formation bonus, back to front: title, frame,
		/// game screens, pick frames, game titles, buttons, then the explosion on top. Hidden
		/// sprites are not updated here.
		/// </summary>
		public override void RenderBonusRound()
		{
			this.RenderGameLayers();
			
			if (GetCurrentBonusID() == StarFormationBonusRound.STARFORMATIONBONUS_ID)
			{
				if (this.pSprite_BonusPickABonusTitle.GetVisible())
				{
					this.pSprite_BonusPickABonusTitle.Update();
					this.pSprite_BonusPickABonusTitle.Draw();
				}
				
				if (this.pSprite_BonusFrame.GetVisible())
				{
					this.pSprite_BonusFrame.Update();
					this.pSprite_BonusFrame.Draw();
				}
				
				for(int index=0;HydraStarTrekBonusGame.BonusGamesConfigured && index < 2;index++)
				{
					if (this.pSprites_BonusGameScreen[index].GetVisible())
					{
						this.pSprites_BonusGameScreen[index].Update();
						this.pSprites_BonusGameScreen[index].Draw();
					}
				}

				if (this.pSprite_BonusPickFrames.GetVisible())
				{
					this.pSprite_BonusPickFrames.Update();
					this.pSprite_BonusPickFrames.Draw();
				}
				
				for(int index=0;HydraStarTrekBonusGame.BonusGamesConfigured && index < 2;index++)
				{
					if (this.pSprites_BonusGameTitle[index].GetVisible())
					{
						this.pSprites_BonusGameTitle[index].Update();
						this.pSprites_BonusGameTitle[index].Draw();
					}
				}
				
				if (this.pButton_BonusPickLeft.GetVisible())
				{
					this.pButton_BonusPickLeft.Update();
					this.pButton_BonusPickLeft.Draw(null);
				}
				
				if (this.pButton_BonusPickRight.GetVisible())
				{
					this.pButton_BonusPickRight.Update();
					this.pButton_BonusPickRight.Draw(null);
				}

				if (this.pSprite_BonusTransitionExplosion.GetVisible())
				{
					this.pSprite_BonusTransitionExplosion.Update();
					this.pSprite_BonusTransitionExplosion.Draw();
				}
			}
		}

		public override void RenderGameOverlay()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			base.RenderGameOverlay();

			

			if (StarTrekTweaker.Instance.enableClientRenderer && m_bClientRendering) {
				pSprite_ClientWindow.Update();
				pSprite_ClientWindow.Draw();
			}
			
			// Each passby is updated even while hidden, so its staggered wait from
			// DoReelAnticipation keeps running.
			for (int i = 0; i < 5; i++) 
			{
				pSprites_BonusPassby[i].Update();
				
				if (pSprites_BonusPassby[i].GetVisible())
				{
					// While anticipation runs, an empty queue restarts the cycle: fade in and
					// animate, fade out 375 later, then rest between 250 and 750 at random before
					// the next cycle.
					if (m_bDoingAnticipation && pSprites_BonusPassby[i].ActionsQueueEmpty()) 
					{
						pSprites_BonusPassby[i].QueueFade(fCurrentTime, 0.0f, 1.0f, 0);
						pSprites_BonusPassby[i].QueueStartAnimation(fCurrentTime);
						pSprites_BonusPassby[i].QueueFade(fCurrentTime + 375, 1.0f, 0.0f, 0);
						pSprites_BonusPassby[i].QueueDummyAction(fCurrentTime + 375, Random.Range(250f,750f));
					}

					pSprites_BonusPassby[i].Draw();
				}
			}
			
			// The dummy timer advances here, which is what lets UpdateFiveOfAKind see it complete.
			// The banner is drawn every frame but stays at fade 0 until InitFiveOfAKind queues its
			// fade-in.
			pSprite_FiveOfAKindDummy.Update();
			pSprite_FiveOfAKind.Update();
			pSprite_FiveOfAKind.Draw();
			
			HydraStarTrekWinWarp.RenderGameOverlay();
		}
		
		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();

			HydraStarTrekWinWarp.RenderPreSymbolLayer();
			
			// Visibility is set before the frames are drawn, so a win warp switches frames in the
			// same frame.
			this.SetVisibleReelFrame();

			if (StarTrekTweaker.Instance.enableReelFrames) {
				foreach (PhantomSprite reelFrame in this.pArray_ReelFrames)
				{
					if (reelFrame != null)
					{
						reelFrame.Update();
						if (reelFrame.GetVisible())
						{
							reelFrame.Draw();
						}
					}
				}
			}
			
			if (StarTrekTweaker.Instance.enableNebstarParticles && pSprite_Nebstar != null) {
				this.pSprite_Nebstar.Update();
				this.pSprite_Nebstar.Draw();
			}

			if (StarTrekTweaker.Instance.enableReelFrameAnimations) {
				foreach (PhantomSprite reelFrameAnim in this.pList_ReelFrameAnimations)
				{
					reelFrameAnim.Update();
					if (reelFrameAnim.GetVisible())
					{
						reelFrameAnim.Draw();
					}
				}
			}
		}
		
		public override void RenderSymbolsLayer()
		{
			base.RenderSymbolsLayer();
			
			// Rendering for bonus symbols frames
			for (int iIndex = 0; iIndex < 5; ++iIndex)
			{
				// The sprite is updated even during a skill stop, but drawn only outside one.
				pSprites_BonusLanded[iIndex].Update();
				
				if (!m_bDoingSkillStop)
				{
					PhantomPoint ppSpriteMidPosition = pSprites_BonusLanded[iIndex].GetMidPosition();
					DrawUtils.SetClipRect(GetRectForReel(this.GetAppropriateReelSet(), iIndex));
					// The sprite is moved by the reel's current scroll offset and clipped to the
					// reel, so the highlight follows the symbol as the reel settles. The stored
					// position is restored right after drawing, so the offset never builds up from
					// one frame to the next.
					pSprites_BonusLanded[iIndex].SetMidPosition(ppSpriteMidPosition.x, ppSpriteMidPosition.y+GetReelSet().GetReel(iIndex).fCurrentYOffset);
					this.pSprites_BonusLanded[iIndex].Draw();
					DrawUtils.UnSetClipRect();
					pSprites_BonusLanded[iIndex].SetMidPosition(ppSpriteMidPosition);
				}
			}
		}

		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			
			RenderAnticipationLayer();
		}
				
		
		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();
		}
		
		public override void InitBonus()
		{
			base.InitBonus();
			
			// Bonus ids other than these three get no extra setup here.
			switch (GetCurrentBonusID())
			{
			case FiveOfAKindBonusRound.FIVEOFAKINDBONUS_ID: this.InitFiveOfAKind(); break;
			case WinWarpBonusRound.WINWARPBONUS_ID: this.InitWinWarp(); break;
			case StarFormationBonusRound.STARFORMATIONBONUS_ID: this.InitBonusTransIn(); break;
			}
		}
		
		public override void UpdateBonus()
		{
			base.UpdateBonus();

			switch (GetCurrentBonusID())
			{
			case FiveOfAKindBonusRound.FIVEOFAKINDBONUS_ID: this.UpdateFiveOfAKind(); break;
			case WinWarpBonusRound.WINWARPBONUS_ID: this.UpdateWinWarp(); break;
			case StarFormationBonusRound.STARFORMATIONBONUS_ID: this.UpdateBonusTransIn(); break;
			}
		}

		/// <summary>
		/// A win warp needs all of the following: a registered warp; fewer than three bonus
		/// symbols; at least one winning line; a 20 in 100 roll or a forced cheat warp; and no
		/// winning line of five wilds or of jackpot symbols. A forced cheat bypasses only the roll.
		/// </summary>
		private bool ActivateWinWarp()
		{
			bool enableWinWarp = HydraStarTrekWinWarp.WinWarpList.Count > 0;
			
			if (enableWinWarp) {
				enableWinWarp = this.GetNumberOfSymbols(GetAppropriateReelSet(), GetBonusSymbol(), false) < 3;
				if (enableWinWarp) {
					enableWinWarp = this.AtLeastOneWinningPayline();

					if (enableWinWarp) {

						enableWinWarp = Random.Range(0, 100) < 20 || CHEAT_AnyWinWarpForced();
						if (enableWinWarp) {
							PhantomArrayList<WinningLineInfo> paylines = GetReelSet().GetDummyPaylines(0, 0, IsDoingFreeSpins);
							// The loop stops at the first disqualifying line.
							for (int i = 0; enableWinWarp && i < paylines.Size(); ++i)
							{
								WinningLineInfo wininfo = paylines.At(i);
								if (wininfo.GetWinningSymbol() == GetWildSymbol() && wininfo.winningSymbolCount == 5)
								{
									enableWinWarp = false;
								}
								else if (wininfo.GetWinningSymbol() == GetJackpotSymbol())
								{
									enableWinWarp = false;
								}
							}
						}
					}
				}
			}
			
			return enableWinWarp;
		}
		
		private int GetWinWarpType() {
			if (CHEAT_AnyWinWarpForced()) {
				return CHEAT_WinWarpForced();
			} else {
				// Random.Range with int arguments excludes the maximum, giving 0 to Count-1.
				return Random.Range(0, HydraStarTrekWinWarp.WinWarpList.Count);
			}
		}

		private void SetVisibleReelFrame()
		{
			int index;

			// Slot 1 is shown during a win warp and slot 0 otherwise. If that slot is null, no
			// frame changes visibility.
			int visibleIndex = (GetCurrentBonusID() == WinWarpBonusRound.WINWARPBONUS_ID)? 1 : 0;

			for (index = 0; index < pArray_ReelFrames.Length; index++)
			{
				if (pArray_ReelFrames[index] != null && pArray_ReelFrames[visibleIndex] != null) {
					pArray_ReelFrames[index].SetVisible(index == visibleIndex);
				}
			}
		}
		
		public override void TriggerBonus()
		{
			base.TriggerBonus();

			if (GetCurrentBonusID() == WinWarpBonusRound.WINWARPBONUS_ID)
			{
				assetMap_Base.sl_Samples.GetSample(18).Play();
				assetMap_Base.sl_Samples.GetSample(46).Play();
			}
			else if (GetCurrentBonusID() == StarFormationBonusRound.STARFORMATIONBONUS_ID)
			{
				assetMap_Base.sl_Samples.GetSample(5).Play();
			}
		}
		
		/// <summary>
		/// Builds a SPECIFIC_SYMBOLS line that marks every visible bonus symbol across all reels.
		/// The winning symbol ends up as the last one found, and the count equals the number found.
		/// The line is stored on the bonus info whether or not it is shown.
		/// </summary>
		protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetID)
		{
			PhantomArrayList<HydraSymbol>	listSymbols	= new PhantomArrayList<HydraSymbol>();
			HydraSymbol						hySymbol		= null;

			int								reelIndex, rowIndex;

            HydraReelSet reelSet = GetReelSet();
            WinningLineInfo pLine = new WinningLineInfo();
            pLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			

			for (reelIndex = 0;reelIndex < reelSet.GetNumberOfReels(); ++reelIndex)
			{
				// Rows run from 1 to the reel's visible row count.
				for (rowIndex = 1; rowIndex < reelSet.GetNumberOfVisibleRowsForReel(reelIndex) + 1; ++rowIndex)
				{
					hySymbol = reelSet.GetHydraSymbolImage(reelIndex, rowIndex);
                    if (hySymbol.IsBonusSymbol())
                    {
                        pLine.AddSymbolOfInterest(reelIndex, rowIndex);
                        pLine.SetWinningHydraSymbol(hySymbol);		
						listSymbols.Add(hySymbol);
                    }
				}
			}
			
            pLine.winningSymbolCount = listSymbols.Size();
            pLine.SetSymbolsInPayline(listSymbols);

            pLine.payboxColor = new PhantomColor(0.99607843f, 0.99607843f, 0.023529412f, 1.0f);

			// Add the winning line to the reel set so it is visible
			if (pBonusInfo.bNeedsToShowPaylineInfo)
			{
				reelSet.AddWinningLine(pLine);
			}
			
			pBonusInfo.line = pLine;
		}
		
		protected virtual void AddBonusGameToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusRound	= new BonusInformation();
			pBonusRound.bHideHUDItems		= false;
		
			pBonusRound.bNeedsToShowPaylineInfo	= false;
			pBonusRound.bNeedToShowTriggeredText= false;
			
			pBonusRound.eTaskType			= BonusRoundTasks.BONUS;
			pBonusRound.iUniqueID			= StarFormationBonusRound.STARFORMATIONBONUS_ID;	
			// Insta spins shorten the triggered display from 2500 to 5.
			pBonusRound.fTimeToShowTriggered= (bInstaSpinsEnabled? 5 : 2500);
			pBonusRound.fTimeToTransitionOutOf = 0;
			pBonusRound.m_bUsePayoutTaskQueue = false;
			
			// The line is attached before queuing, so the queued info already carries its symbols.
			this.SetWinningLinesForBonus(pBonusRound, GetAppropriateReelSet());
			
			AddBonusToQueue(pBonusRound, theQueue);
		}
			
		#region Bonus Frame related.
		
		/// <summary>
		/// Starts the pick-screen transition. The explosion plays at once, and the title, frames,
		/// game screens and titles fade in 500 later. The pick buttons stay hidden until
		/// UpdateBonusTransIn shows them.
		/// </summary>
		protected virtual void InitBonusTransIn()
		{
			float	fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			int		iIndex;
			
			// OnSlotSpecialEvent receives this id, which is not the win warp id, so client
			// rendering switches off for the pick screen.
			SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(StarFormationBonusRound.STARFORMATIONBONUS_ID, 1));
			
			m_BonusState = 0;

			pSprite_BonusTransitionExplosion.SetVisible(true);
			pSprite_BonusTransitionExplosion.QueueStartAnimation(fCurrentTime);
			pSprite_BonusTransitionExplosion.QueuePlaySound(fCurrentTime, assetMap_Base.sl_Samples.GetSample(4));
			
			fCurrentTime += 500;
			
			pSprite_BonusPickABonusTitle.SetFadeLevel(0.0f);
			pSprite_BonusPickABonusTitle.SetVisible(true);
			pSprite_BonusPickABonusTitle.QueueFade(fCurrentTime, 0.0f, 1.0f, 0);
			
			pSprite_BonusFrame.SetFadeLevel(0.0f);
			pSprite_BonusFrame.SetVisible(true);
			pSprite_BonusFrame.QueueFade(fCurrentTime, 0.0f, 1.0f, 0);
			
			for(iIndex=0;HydraStarTrekBonusGame.BonusGamesConfigured && iIndex < 2;iIndex++)
			{
				pSprites_BonusGameScreen[iIndex].SetFadeLevel(0.0f);
				pSprites_BonusGameScreen[iIndex].SetVisible(true);
				pSprites_BonusGameScreen[iIndex].QueueFade(fCurrentTime, 0.0f, 1.0f, 0);

				pSprites_BonusGameTitle[iIndex].SetFadeLevel(0.0f);
				pSprites_BonusGameTitle[iIndex].SetVisible(true);
				pSprites_BonusGameTitle[iIndex].QueueFade(fCurrentTime, 0.0f, 1.0f, 0);
				pSprites_BonusGameTitle[iIndex].QueueStartAnimation(fCurrentTime);
			}
			
			pSprite_BonusPickFrames.SetFadeLevel(0.0f);
			pSprite_BonusPickFrames.SetVisible(true);
			pSprite_BonusPickFrames.QueueFade(fCurrentTime, 0.0f, 1.0f, 0);
			
			pButton_BonusPickLeft.SetVisible(false);
			pButton_BonusPickRight.SetVisible(false);
			
			// A single short action starting 500 from now. Once it completes, UpdateBonusTransIn
			// reveals the buttons.
			pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 1.0f);
			
			pSprite_BonusTransitionExplosion.QueuePlaySound(fCurrentTime, assetMap_Base.sl_Samples.GetSample(6));
		}
		
		protected virtual void UpdateBonusTransIn()
		{
			pSprite_DummyTimer.Update();
			
			// The buttons appear disabled first; they are enabled only after the explosion
			// finishes, so a pick cannot arrive before state 1.
			if (pSprite_DummyTimer.ActionsComplete() && m_BonusState == 0)
			{
				if (!pButton_BonusPickLeft.GetVisible())
				{
					pButton_BonusPickLeft.SetFadeLevel(1.0f);
					pButton_BonusPickLeft.SetEnabled(false);
					pButton_BonusPickLeft.SetVisible(true);
				}
				
				if (!pButton_BonusPickRight.GetVisible())
				{
					pButton_BonusPickRight.SetFadeLevel(1.0f);
					pButton_BonusPickRight.SetEnabled(false);
					pButton_BonusPickRight.SetVisible(true);
				}
			}
			
			pSprite_BonusTransitionExplosion.Update();
			
			if (pSprite_BonusTransitionExplosion.ActionsComplete())
			{
				switch (m_BonusState)
				{
				// Transition done: hide the explosion, accept picks, and loop the waiting music.
				case 0:
					{
						m_BonusState = 1;
						
						pSprite_BonusTransitionExplosion.SetVisible(false);
						
						pButton_BonusPickLeft.SetEnabled(true);
						pButton_BonusPickRight.SetEnabled(true);
						
						assetMap_Base.sl_Samples.GetSample(7).Loop();
					}
					break;
				
				case 1: break;
				
				// Reached after a pick handler set state 2. It stops the music, returns to idle,
				// and broadcasts the win warp id, which re-enables client rendering when the
				// tweaker allows it. It then resumes the payout flow.
				case 2:
					{
						assetMap_Base.sl_Samples.GetSample(7).Stop();
						
						m_BonusState = -1;
						
						SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(WinWarpBonusRound.WINWARPBONUS_ID, 1));
						
						this.CheckPayoutStatus();
					}
					break;
				}
			}
		}

		/// <summary>
		/// Reads BonusGames[0], so bonus games must be configured. Clicks outside the star
		/// formation bonus are ignored.
		/// </summary>
		protected virtual void BonusPickLeftHandler(ButtonEvent e)
		{
			if (GetCurrentBonusID() == StarFormationBonusRound.STARFORMATIONBONUS_ID)
			{
				HydraStarTrekBonusGame.BonusGames[0].Activate();
				
				m_BonusState = 2;
			}
		}
		
		protected virtual void BonusPickRightHandler(ButtonEvent e)
		{
			if (GetCurrentBonusID() == StarFormationBonusRound.STARFORMATIONBONUS_ID)
			{
				HydraStarTrekBonusGame.BonusGames[1].Activate();
				
				m_BonusState = 2;
			}
		}
		#endregion
		
		protected virtual void AddFiveOfAKindBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusRound	= new BonusInformation();
			pBonusRound.bHideHUDItems		= false;
			
			pBonusRound.bNeedsToShowPaylineInfo	= false;
			pBonusRound.bNeedToShowTriggeredText= false;
			
			pBonusRound.eTaskType			= BonusRoundTasks.BONUS;
			pBonusRound.iUniqueID			= FiveOfAKindBonusRound.FIVEOFAKINDBONUS_ID;											
			pBonusRound.fTimeToShowTriggered= 0;
			pBonusRound.fTimeToTransitionOutOf = 0;
			pBonusRound.m_bUsePayoutTaskQueue = false;
			pBonusRound.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(pBonusRound, theQueue);
		}
		
		#region Five of a Kind bonus round related.
		
		/// <summary>
		/// The banner sits 0.08 above its coordinate point. It fades in with a bounce and sound,
		/// stays for 3000, then fades out over 1000.
		/// </summary>
		protected virtual void InitFiveOfAKind()
		{
			float fCurrentTime	= PhantomUtil.PhantomGetTimeMS();
			float fTimeOnScreen	= 3000;
			
			PhantomPoint ppMidPoint = this.assetMap_Base.cl_Coords.GetMidPoint(83);
			ppMidPoint.y -= 0.08f;
			
			this.pSprite_FiveOfAKind.SetMidPosition(ppMidPoint);
			
			pSprite_FiveOfAKind.SetFadeLevel(0.0f);
			pSprite_FiveOfAKind.QueueFade(fCurrentTime, 0.0f, 1.0f, 0);
			pSprite_FiveOfAKind.QueueScaleBounce(fCurrentTime, fCurrentTime + 1000, fCurrentTime + 100, 0.05f, 1.0f, 1.5f, 3);
			pSprite_FiveOfAKind.QueuePlaySound(fCurrentTime, this.assetMap_Base.sl_Samples.GetSample(47));
			
			// The payout flow waits on this single length-1.0 action, not on the banner's full
			// display.
			pSprite_FiveOfAKindDummy.QueueDummyAction(fCurrentTime, 1.0f);
			
			fCurrentTime	+= fTimeOnScreen;
			
			pSprite_FiveOfAKind.QueueFade(fCurrentTime, 1.0f, 0.0f, 1000);
		}
		
		protected virtual void UpdateFiveOfAKind()
		{ 
			// Finishes when the timer completes or on any mouse release; the banner keeps fading
			// out in the overlay afterwards.
			if (pSprite_FiveOfAKindDummy.ActionsComplete() || PhantomUtil.IsMouseButtonUp())
			{
				this.CheckPayoutStatus();	
			}
		}
		#endregion
		
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			
			// The pick bonus excludes the other checks. Outside insta spins, a big win celebration
			// takes precedence over the five-of-a-kind banner, and the banner needs at least one
			// five-symbol line outside free spins.
			if (StarTrekTweaker.Instance.enableBonusGames && !IsDoingFreeSpins && this.m_iNumberOfBonusSymbolsLanded >= 3)
			{
				this.AddBonusGameToQueue(theQueue);
			}
			else if (!bInstaSpinsEnabled)
			{
				long lDummyWinAmount = GetDummyTotalWinAmount();
				long lTotalBetAmount = GetTotalBetAmount(true);

				if ((pSlotCelebrationManager as HydraStarTrekSlotCelebrations).IsBigWin(lTotalBetAmount, lDummyWinAmount))
				{
					(pSlotCelebrationManager as HydraStarTrekSlotCelebrations).StartBigWinCelebration();
				}
				else if (!IsDoingFreeSpins && 
					StarTrekTweaker.Instance.enableFiveOfAKind &&
					GetNumberOfFiveOfAKindPaylines() > 0)
				{
					AddFiveOfAKindBonusToQueue(theQueue);
				}
			}
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			
			// Win warps are considered only on normal, non-insta spins after payout.
			if (StarTrekTweaker.Instance.enableWinWarps && !bInstaSpinsEnabled && !IsDoingFreeSpins && ActivateWinWarp())
			{
				this.AddWinWarpBonusToQueue(theQueue);
			}
		}
				
		protected virtual void AddWinWarpBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusRound	= new BonusInformation();
			pBonusRound.eTaskType			= BonusRoundTasks.BONUS;
			pBonusRound.iUniqueID			= WinWarpBonusRound.WINWARPBONUS_ID;
			// The warp's queue entry includes a payline payout event but no scatter payout event.
			pBonusRound.bAddPaylinePayoutsEvent	= true;
			
			pBonusRound.fTimeToShowTriggered= 0;
			pBonusRound.fTimeToTransitionOutOf = 0;
			
			pBonusRound.bAddScatterPayoutsEvent = false;
			
			pBonusRound.m_bUsePayoutTaskQueue = false;
													
			pBonusRound.bNeedsToShowPaylineInfo = false;
			
			AddBonusToQueue(pBonusRound, theQueue);
		}
		
		#region Win Warp related.

		protected void InitWinWarp()
		{
			// Payline cycling stops before the warp begins drawing.
			EndPaylineCycling();
			
			HydraStarTrekWinWarp.InitWinWarp(GetWinWarpType());
		}
		
		protected void UpdateWinWarp()
		{
			// UpdateWinWarp returns false once the warp is finished, which hands control back to
			// the payout flow.
			if (!HydraStarTrekWinWarp.UpdateWinWarp())
			{
				CheckPayoutStatus();
			}
		}
		
		#endregion
		
		protected virtual float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			switch (iBonusID)
			{
			case FiveOfAKindBonusRound.FIVEOFAKINDBONUS_ID: return 10.0f;
			// Non-five-of-a-kind bonuses get 3000, or 10 under insta spins.
			default: return this.bInstaSpinsEnabled? 10.0f: 3000;
			}
		}
		
		protected virtual float GetTimeToTransitionOutOfForBonus(int iBonusID)
		{
			switch (iBonusID)
			{
			case FiveOfAKindBonusRound.FIVEOFAKINDBONUS_ID: return 10.0f;
			default: return this.bInstaSpinsEnabled? 10.0f: 3000;
			}
		}
		
		
		/// <summary>
		/// For each payline shape, walks reels 0 to iReelID along the shape's row and counts
		/// matches from reel 0 until the first mismatch. It returns iReelID+1 for the first line
		/// matched on every reel, else 0. For example, at reel 1, a line whose rows show the symbol
		/// on reels 0 and 1 returns 2.
		/// </summary>
		protected int FiveInARowPotential(int iSymbolID, int iWildSymbolID, int iSetID, int iReelID)
		{
			int				iNumberOfSymbolsInARow	= 0;
			HydraSymbol 	hySymbol				= null;
			HydraReelSet 	hyReelSet				= pListReelSets[iSetID];
			
           	// Shapes come from pPaylineConfigData, so they must describe the same layout as the
           	// reel set being read.
           	int 			iTotalNumberOfPaylines 	= pPaylineConfigData.GetPaylineShapes().Length;
			int 			iPaylineIterator		= 0;

	        for (iPaylineIterator = 0; iPaylineIterator < iTotalNumberOfPaylines; iPaylineIterator++) 
	        {
				iNumberOfSymbolsInARow	= 0;

				for (int iReelIterator = 0; iReelIterator <= iReelID; iReelIterator++)
				{
					int rowNumber = pPaylineConfigData.GetPaylineShapes()[iPaylineIterator][iReelIterator];
					
                    hySymbol = hyReelSet.GetHydraSymbolImage(iReelIterator, rowNumber);

                    if (hySymbol.GetIndex() == iSymbolID || hySymbol.GetIndex() == iWildSymbolID)
                    {
                        iNumberOfSymbolsInARow++;
                    }
                    else
                    {
                        break;
                    }
				}

                if (iNumberOfSymbolsInARow == iReelID + 1)
                {
                    return iNumberOfSymbolsInARow;
                }
			}
	
			return 0;
		}
		
		protected int GetNumberOfSymbolsLanded(int iSetID, int iReelID, int iSymbolID)
		{
			HydraReelSet 	hyReelSet	= pListReelSets[iSetID];
			int				iResult		= 0;

			// Compares symbol indices directly, so only exact matches count; wild symbols are not
			// counted.
			for (int iRowIterator = 1; iRowIterator <= m_iNumberOfRows; ++iRowIterator) 
			{
				HydraSymbol 	hySymbolLanded = hyReelSet.GetHydraSymbolImage(iReelID, iRowIterator);
				
				if (hySymbolLanded.GetIndex() == iSymbolID) 
				{
					iResult++;
				}
			}

			return iResult;
		}
		
		protected int GetTotalNumberOfWinningPaylines()
		{
			// The size of the winning-line list for the current set, which ActivateWinWarp uses as
			// a win test.
			PhantomArrayList<WinningLineInfo> paylines = GetReelSet().GetDummyPaylines(0,0,IsDoingFreeSpins);
			
			return paylines.Size();
		}
		
		protected bool AtLeastOneWinningPayline()
		{
			return GetTotalNumberOfWinningPaylines() > 0;
		}
		
		protected int GetNumberOfFiveOfAKindPaylines()
		{
			int iResult = 0;
			
			PhantomArrayList<WinningLineInfo> paylines = GetReelSet().GetDummyPaylines(0,0,IsDoingFreeSpins);
			

			for (int i = 0; i < paylines.Size(); ++i) 
			{
				if (paylines[i].winningSymbolCount == 5)
				{
					++iResult;
				}
			}
			
			return iResult;
		}		
		
		public void OnSlotSpecialEvent(SlotEvent se) 
		{
			// Every SLOT_SPECIAL_EVENT must carry a SlotEventSlotSpecialEvent, or this cast throws
			// InvalidCastException.
			SlotEventSlotSpecialEvent ssee = (SlotEventSlotSpecialEvent) se;
			
			// Client rendering is on only for the win warp event with the tweaker enabled. Any
			// other special event turns it off.
			m_bClientRendering = StarTrekTweaker.Instance.enableClientRenderer && ssee.specialEventID == WinWarpBonusRound.WINWARPBONUS_ID;
		}
		
		private bool CHEAT_AnyWinWarpForced() {
			// CHEAT_WinWarpForced returns Count when nothing is enabled, so a value below Count
			// means a warp is forced.
			return CHEAT_WinWarpForced() < HydraStarTrekWinWarp.WinWarpList.Count;
		}
		private int CHEAT_WinWarpForced() {
			int warpIndex;
			// Returns the first enabled index. ToggleWarpButton keeps at most one enabled.
			for (warpIndex = 0; warpIndex < HydraStarTrekWinWarp.WinWarpList.Count; warpIndex++) {
				if (this.warpEnabled[warpIndex]) {
					break;
				}
			}
			
			return warpIndex;
		}
		
		private void DisableAllWarps() {
			for (int warpIndex = 0; warpIndex < HydraStarTrekWinWarp.WinWarpList.Count; warpIndex++) {
				this.warpEnabled[warpIndex] = false;
				this.pCheatWindow.SetCheatTextColor(this.warpButtonId[warpIndex], false);
			}
		}
		
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			
			// One cheat button per warp, named after it. Its index is recorded so that
			// ToggleWarpButton can match clicks.
			for (int warpIndex = 0; warpIndex < HydraStarTrekWinWarp.WinWarpList.Count; warpIndex++) {
				this.pCheatWindow.AddCustomCheat(HydraStarTrekWinWarp.WinWarpList[warpIndex].WinWarpName, this.ToggleWarpButton, false);
				this.warpButtonId[warpIndex] = this.pCheatWindow.GetLastCustomButtonIndex();
			}
			this.DisableAllWarps();
		}
		
		private void ToggleWarpButton(ButtonEvent e)
		{
			for (int warpIndex = 0; warpIndex < HydraStarTrekWinWarp.WinWarpList.Count; warpIndex++) {
				//iEventID is 7 + ButtonIndex + 1 for some reason
				if (this.warpButtonId[warpIndex] == (e.eventID - 7 - 1)) {
					// Disables every warp, then flips the clicked one from its old value. Clicking
					// an enabled warp turns all off; clicking another leaves only that one on.
					bool oldToggle = this.warpEnabled[warpIndex];
					DisableAllWarps();
					
					this.warpEnabled[warpIndex] = !oldToggle;
					this.pCheatWindow.SetCheatTextColor(this.warpButtonId[warpIndex], this.warpEnabled[warpIndex]);
				}
			}
		}
		
		/// <summary>
		/// Forces the first iSymbolCount reels to stop on iSymbolType and the rest on random stops.
		/// A count at or above the reel count forces every reel; a count of zero or less forces
		/// none.
		/// </summary>
		protected void TriggerSymbols(int iSymbolType, int iSymbolCount, bool bSpinNow = false) 
		{
			int 			iSetID			= GetAppropriateReelSet();
			int 			rowIterator		= 0;
			
			HydraReelSet 	hyReelSet		= pListReelSets.At(iSetID);
			int[][] 		cheats			= new int[hyReelSet.GetNumberOfReels()][];
	
			for (rowIterator = 0; rowIterator < hyReelSet.GetNumberOfReels(); rowIterator++) 
			{
				if (rowIterator < iSymbolCount) 
				{
					cheats[rowIterator] = new int[1];
					cheats[rowIterator][0] = hyReelSet.GetReel(rowIterator).GetRandomReelStopForDesiredLandingSymbol(iSymbolType);
					hyReelSet.GetReel(rowIterator).SetReelPosition(cheats[rowIterator][0]);
				} 
				else 
				{
					cheats[rowIterator] = new int[1];
					cheats[rowIterator][0] = hyReelSet.GetReel(rowIterator).GetRandomReelStop();
					hyReelSet.GetReel(rowIterator).SetReelPosition(cheats[rowIterator][0]);
				}
			}
			
			// Each reel gets a one-entry stop list, and the reels are then told to use these
			// cheats on the next spin.
			hyReelSet.CheatAllReels(cheats);
	
			hyReelSet.SetReelsToCheat();
	
			if (bSpinNow) 
			{
				// With bSpinNow, a repeat-bet request starts that spin immediately.
				SlotEventDispatcher.Broadcast(new SlotEventRequestRepeatBetExternal());
			}
		}
	}
}
