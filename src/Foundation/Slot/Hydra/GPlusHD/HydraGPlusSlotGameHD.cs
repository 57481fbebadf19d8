/*
 * Abstract base for a reel slot game with a main and a free-spins reel set, adding reel-by-reel
 * stopping, bonus-symbol anticipation and a queue of free-spin bonus rounds on top of
 * HydraReelSlotGame. Each landed reel fires HandleReelLandedEvent, which requests the next reel's
 * stop, counts bonus reels into iNumberOfBonusSymbolsLanded and may start an anticipation
 * animation that delays the following reel. After the spin, the pre-pay and post-pay hooks inspect
 * the landed symbols to queue trans-in, free-spins, retrigger, five-of-a-kind, tally, trans-out
 * and after-transition bonuses. InitBonus and UpdateBonus then dispatch on the current bonus ID to
 * virtual hooks that subclasses fill in. Subclasses must set iNumberOfReels and iNumberOfRows and
 * supply reel rectangles before the sprite and reel-set initialisers run.
 */
using RENNOTIA.Accounting;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlusHD
{
	public abstract class HydraGPlusSlotGameHD : HydraReelSlotGame
{
	/// <summary>
	/// Counts reels, not symbols: HandlePossibilityOfBonusSymbolLanding adds one for each checked
	/// reel showing at least one bonus symbol. It is reset at the start of each spin and when free
	/// spins are triggered.
	/// </summary>
	protected int iNumberOfBonusSymbolsLanded;
	
	/// <summary>
	/// Set when a bonus-symbol trigger occurs during free spins. It keeps
	/// AddPostPayBonusRoundsToQueue from queuing the tally and trans-out on a spin that added more
	/// spins, even if the counter reads zero. Cleared each spin.
	/// </summary>
	protected bool bHasRetriggered;
	
	protected HydraGPlusAssetMapHD assetMap_GPlus;
	protected HydraGPlusSoundAssetMapHD assetMap_GPlusSounds;
	
	/// <summary>
	/// One anticipation sprite per reel, indexed by reel ID; fade level 0 hides it and
	/// DoReelAnticipation raises it to 1.
	/// </summary>
	protected PhantomSprite[] pSprites_FullReelAnticipation;
	
	/// <summary>
	/// Index into pSamples_StoryboardMusic of the track last started by StartStoryboardMusic; it is
	/// -1 until the first start.
	/// </summary>
	protected int iCurrentReelSpinTrack;
	
	/// <summary>
	/// Picks storyboard music indices; it is constructed with bounds 0 and 9 in
	/// InitPreAssetVariables.
	/// </summary>
	protected RandomWithoutRepeat RWOR_StoryboardRandomizer;

	/// <summary>
	/// Set by the first mouse-up during the five-of-a-kind bonus so that the click is handled once;
	/// cleared each spin.
	/// </summary>
	protected bool bSkipFoaK;
	
	/// <summary>
	/// Holds only a timed dummy action that acts as a delay before the five-of-a-kind bonus checks
	/// payout. It advances because RenderGameOverlay updates it every frame.
	/// </summary>
	protected PhantomSprite pSprite_DummyTimer = new PhantomSprite();
	/// <summary>
	/// One transform shared by the symbols of every reel set built in InitReelSet.
	/// </summary>
	protected RenderTransform rt_ControlSprite = new RenderTransform();
	
	/// <summary>
	/// Delay passed to StopReel when a landed reel requests the next one; it is not assigned in
	/// this class.
	/// </summary>
	protected float fBaseReelStopTime;
	
	/// <summary>
	/// Both counts start at -1 and have to be set by a subclass before InitPhantomSprites and
	/// InitReelSet run. A reel count of -1 makes new PhantomSprite[-1] throw OverflowException.
	/// </summary>
	protected int iNumberOfReels = -1;
	protected int iNumberOfRows = -1;
	
	/// <summary>
	/// Last delegate produced by GetHandlerFunctionForReelSet. It is kept between calls, so an
	/// unknown set ID returns the previous delegate, or null if none has been made yet.
	/// </summary>
	public HydraReelSet.DelegateHandleReelLandedEvent handler;

	protected HydraGPlusSlotGameHD () 
	{
	}


	/// <summary>
	/// Runs before assets load and resets the music index so that no track counts as current.
	/// </summary>
	public override void InitPreAssetVariables ()
	{
		base.InitPreAssetVariables ();
		
		iCurrentReelSpinTrack = -1;
		
		RWOR_StoryboardRandomizer = new RandomWithoutRepeat(0, 9);
	}
	
	/// <summary>
	/// Both bundle names must be keys of pLoadedBundles, because the Dictionary indexer throws
	/// KeyNotFoundException for a missing key.
	/// </summary>
	public override void InitAssetBundles (System.Collections.Generic.Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) 
	{
		base.InitAssetBundles (pLoadedBundles, stageWidth, stageHeight);

		assetMap_GPlus = new HydraGPlusAssetMapHD(pLoadedBundles["HydraGPlus.unity3d"], stageWidth, stageHeight);
		assetMap_GPlusSounds = new HydraGPlusSoundAssetMapHD(pLoadedBundles["HydraGPlusSounds.unity3d"], stageWidth, stageHeight);
	}
	public override void InitPhantomSprites () 
	{
		base.InitPhantomSprites ();
		
		int i = 0;

		
		// The array length comes from iNumberOfReels, so that count must be set before this runs.
		// Each sprite gets its own tile-map clone and starts hidden at fade 0.
		pSprites_FullReelAnticipation = new PhantomSprite[iNumberOfReels];
		for (i = 0; i < iNumberOfReels; i++)
		{
			pSprites_FullReelAnticipation[i] = new PhantomSprite(GetAnticipationAnimTileMap());
			pSprites_FullReelAnticipation[i].SetFadeLevel(0.0f);
			pSprites_FullReelAnticipation[i].SetXScale(GetAnticipationXScale());
			pSprites_FullReelAnticipation[i].SetYScale(GetAnticipationYScale());
		}
		
	}
	/// <summary>
	/// Returns a fresh clone of the shared animation on each call; InitPhantomSprites calls it once
	/// per reel.
	/// </summary>
	public virtual AnimatingTileMap GetAnticipationAnimTileMap()
	{
		return assetMap_GPlus.pAnim_FullReelAnticipation.Clone();
	}
	protected override void InitBaseGameCoords () 
	{
		base.InitBaseGameCoords ();
		
		// Replaces entries 0 and 1 of the list that the base call filled; other entries keep the
		// values the base set.
		pList_HydraBaseCoords[0] = new PhantomRect(0.125f, 0.0166666675f, 0.75f, 0.8333333f);
		pList_HydraBaseCoords[1] = new PhantomRect(0.365625f, 0.7236111f, 0.24765626f, 0.036111113f);

	}
	protected override void InitPaychartCoords () 
	{
		base.InitPaychartCoords ();
	
		// Entries 0 to 2 place the previous, return-to-game and next navigation buttons used in
		// InitPaycharts; entry 3 places the help interface texture.
		pList_HydraPaychartCoords[0] = new PhantomRect (0.34609374f, 0.78194445f, 0.0375f, 0.030555556f);
		pList_HydraPaychartCoords[1] = new PhantomRect (0.44296876f, 0.78055555f, 0.11484375f, 0.034722224f);
		pList_HydraPaychartCoords[2] = new PhantomRect (0.6171875f, 0.78194445f, 0.0375f, 0.030555556f);
		pList_HydraPaychartCoords[3] = new PhantomRect (0.33671874f, 0.7722222f, 0.32734376f, 0.06111111f);
	}
	public override void InitPaycharts ()
	{
		// Builds a new paychart without calling base.InitPaycharts. Navigation slot 0 is previous,
		// slot 1 returns to the game and slot 2 is next; each button is centred on its rect and
		// paired with a base sound.
		m_pPaychartObject = new HydraPaychart ();
		m_pPaychartObject.SetPayglassDrawRect (GetReelPlateDrawRect ());
		m_pPaychartObject.AddElementTexture (assetMap_GPlus.pTexture_HelpInterface, pList_HydraPaychartCoords [3], 0, true, 1);
		m_pPaychartObject.ActivateNavigationButton (0, assetMap_GPlus.pTexture_HelpInterfaceNavigation_Previous, pList_HydraPaychartCoords [0], pList_HydraPaychartCoords[0].Center(), assetMap_HydraBase.pSample_helpPrevious);
		m_pPaychartObject.ActivateNavigationButton (1, assetMap_GPlus.pTexture_HelpInterfaceNavigation_ReturnToGame, pList_HydraPaychartCoords [1], pList_HydraPaychartCoords[1].Center(), assetMap_HydraBase.pSample_helpReturnToGame );
		m_pPaychartObject.ActivateNavigationButton (2, assetMap_GPlus.pTexture_HelpInterfaceNavigation_Next, pList_HydraPaychartCoords [2], pList_HydraPaychartCoords[2].Center(), assetMap_HydraBase.pSample_helpNext );
		m_pPaychartObject.SetPaychartOpenSound (assetMap_HydraBase.pSample_help);
	}



	protected override void InitReelSet (int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs) 
	{
		// After the base call, a fresh HydraReelSet is configured and appended to pListReelSets.
		// Elsewhere in this class that list is indexed by set ID, so each set's position in it
		// must equal its ID.
		base.InitReelSet (iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			
			
		HydraReelSet pReelSet;
		int i = 0;
		// The same width is used for both the payline strokes and the win highlighter.
		float lineAndHighLineThickness = 9.0f;

		pReelSet = new HydraReelSet(true);
		// Sets 0 and 1 get their own landed-event handlers, and both end in HandleReelLandedEvent.
		pReelSet.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForReelSet(iSetID));
		pReelSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(this.GetMultiplierForPayout));
		pReelSet.SetReelSetID(iSetID);
		pReelSet.AttachPaylineShapes(paylines);
		pReelSet.AttachPaylineColors(paylineColors);
		pReelSet.SetBetPerLine(betPerLine);
		pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
		
		pReelSet.SetMessageFont(assetMap_GPlus.pFont_MessageFont);
		
		// reelProbs needs one entry per reel. Every reel's minimum-scale position is the centre of
		// the rectangle that bounds all reels of this set.
		for (i = 0; i < iNumberOfReels; i++)
		{
			HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], iNumberOfRows, GetRectForReel(iSetID, i), true);


			reel.SetMinimumScalePosition(GetRectForAllReels(iSetID).Center());
			
			pReelSet.Add(reel);
		}
		
		pReelSet.SetRenderTransformForSymbols(rt_ControlSprite);
		
		HydraPaylineRenderer pPaylineRenderer = GetPaylineRenderer();
		pPaylineRenderer.SetPaylineThickness(lineAndHighLineThickness);
		pPaylineRenderer.SetHighlighterThickness(lineAndHighLineThickness);
		pReelSet.AttachPaylineRenderer(pPaylineRenderer);
		
		// The free-spins set starts inactive, hidden and not broadcasting line info;
		// CalibrateFreeSpins and CalibrateNormalSpins swap the two sets later.
		if (iSetID == HydraGPlusBonusRounds.HydraGPlusFreeSpinsReelSetID )
		{
			pReelSet.SetIsActive(false);
			pReelSet.SetIsVisible(false);
			pReelSet.SetDoBroadcastLineInfo(false);
		}
		else
		{
			pReelSet.SetIsActive(true);
			pReelSet.SetIsVisible(true);
			pReelSet.SetDoBroadcastLineInfo(true);
		}
		
		pReelSet.Init();
		
		pListReelSets.Add(pReelSet);
	}

	/// <summary>
	/// Overridable so that a subclass can supply its own renderer; InitReelSet then sets both
	/// thicknesses on whatever is returned.
	/// </summary>
	protected virtual HydraPaylineRenderer GetPaylineRenderer()
	{
		return new HydraPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
	}
	public override void InitCelebrations ()
	{
		base.InitCelebrations ();
		
		// Replaces whatever the base call stored in pSlotCelebrationManager.
		pSlotCelebrationManager = new HydraSlotCelebrations(this.ShowAsCash);
	}
	
	/// <summary>
	/// Maps set 0 and set 1 to per-set handlers. The result is also stored in the public handler
	/// field; any other ID leaves that field unchanged and returns it.
	/// </summary>
	public virtual HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int reelSetID)
	{

		switch(reelSetID)
		{
			case 0:
				handler = new HydraReelSet.DelegateHandleReelLandedEvent(HandleReelLandedEventForMainSet);
				break;
			case 1:
				handler = new HydraReelSet.DelegateHandleReelLandedEvent(HandleReelLandedEventForFreeSet);
				break;
		}
		
		return handler;
	
	}
	
	/// <summary>
	/// Drives the reel-by-reel stop: each landing requests StopReel on the next reel with
	/// fBaseReelStopTime, so the last reel requests nothing and nothing here requests reel 0's
	/// stop. Anticipation for the landed reel is stopped first. The bonus check runs after the next
	/// stop is requested, so DoReelAnticipation's StopReel call with the longer delay comes after
	/// it.
	/// </summary>
	public override void HandleReelLandedEvent (int iSetID, int iReelID) 
	{
		base.HandleReelLandedEvent (iSetID, iReelID);
		
		if (this.m_bDoingAnticipation)
		{	
			StopReelAnticipation (iSetID, iReelID);
		}

		if (iReelID < iNumberOfReels - 1)
		{
			pListReelSets[iSetID].StopReel (iReelID + 1, fBaseReelStopTime);
		}
		
		
		// Skips the bonus check once too few reels remain: iNumberOfReels - iReelID counts this
		// reel and the ones after it. With 5 reels and nothing landed, reel 2 gives 5-2+0=3 and is
		// checked, while reel 3 gives 2 and is skipped; with one bonus reel landed, reel 3 gives 3
		// and is checked. The limit 2 is fixed here and does not follow
		// GetNumberOfBonusSymbolsToTriggerFreeSpins.
		if (iNumberOfReels - iReelID + iNumberOfBonusSymbolsLanded > 2)
		{
			HandlePossibilityOfBonusSymbolLanding (iSetID, iReelID);
		}
		
		PlayReelStop ();
	}
	
	/// <summary>
	/// When true, only bonus symbols on a run of consecutive reels starting at reel 0 count toward
	/// triggering and anticipation.
	/// </summary>
	protected virtual bool GameDoesAdjacentBonusTriggers()
	{
		return false;
	}
	
	/// <summary>
	/// Adds one to the landed count per reel, however many bonus symbols the reel shows. It then
	/// starts anticipation on the next reel once the count reaches the anticipation threshold, 2 by
	/// default. In adjacent mode the count must also equal iReelID + 1: bonuses on reels 0 and 1
	/// give 2 == 1 + 1 and anticipate reel 2, while bonuses on reels 0 and 2 give 2 != 3 after reel
	/// 2 and do not.
	/// </summary>
	protected virtual void HandlePossibilityOfBonusSymbolLanding (int iSetID, int iReelID) 
	{
		if (this.GetNumberOfBonusSymbolsOnReel (iSetID, iReelID) > 0)
		{
			PlayBonusLanding (iSetID, iReelID);

			this.iNumberOfBonusSymbolsLanded ++;
		}
		
		if (this.iNumberOfBonusSymbolsLanded >= GetNumberOfBonusSymbolsNecessaryToShowAnticipation())
		{
			if (!GameDoesAdjacentBonusTriggers() || iReelID + 1 == this.iNumberOfBonusSymbolsLanded)
				DoReelAnticipation (iSetID, iReelID + 1);
		}
	}


	/// <summary>
	/// The main and free-spins sets have separate virtual entry points, and both forward unchanged
	/// to HandleReelLandedEvent.
	/// </summary>
	protected virtual void HandleReelLandedEventForMainSet (int iSetID, int iReelID)
	{

		HandleReelLandedEvent (iSetID, iReelID);
	}
	
	protected virtual void HandleReelLandedEventForFreeSet (int iSetID, int iReelID)
	{

		HandleReelLandedEvent (iSetID, iReelID);
	}
	
	/// <summary>
	/// Hook called once for each checked reel that shows a bonus symbol; it is empty here.
	/// </summary>
	protected virtual void PlayBonusLanding (int iSetID, int iReelID) 
	{
		
	}
	
	protected virtual void PlayReelStop () 
	{
		this.assetMap_HydraBase.pSample_reelstop.Play ();
	}
	
	/// <summary>
	/// Rows are read from 1 through iNumberOfRows inclusive. When OneTriggerSymbolPerReelMax is
	/// true the loop stops at the first bonus, so the result is 0 or 1.
	/// </summary>
	protected virtual int GetNumberOfBonusSymbolsOnReel (int iSetID, int iReelID)
	{
		int iNumBonuses = 0;
		int i = 0;
				
		for (i = 1; i <= iNumberOfRows; i++)
		{
			HydraSymbol pSymbol = pListReelSets[iSetID].GetHydraSymbolImage (iReelID, i);
			
			if (pSymbol.IsBonusSymbol ())
			{
				iNumBonuses ++;
				if (OneTriggerSymbolPerReelMax())
					break;
			}
		}
		
		return iNumBonuses;
	}
	
	protected virtual bool OneTriggerSymbolPerReelMax ()
	{
		return false;
	}
	
	/// <summary>
	/// Sums every reel without the adjacency rule that
	/// GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel applies.
	/// </summary>
	protected virtual int GetTotalNumberOfBonusSymbolsOnReels (int iSetID)
	{
		int iNumBonuses = 0;
		int i = 0;
		
		for (i = 0; i < iNumberOfReels; i++)
		{
			iNumBonuses += GetNumberOfBonusSymbolsOnReel (iSetID, i);
		}
		
		return iNumBonuses;
	}
	
	/// <summary>
	/// Counts across all reels through the adjacency-aware method, so in adjacent mode the total
	/// stops where the run from reel 0 breaks.
	/// </summary>
	protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus (int iSetID)
	{
		int iNumBonuses = 0;
		iNumBonuses = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iSetID, iNumberOfReels) ;
		return iNumBonuses;
	}
	
	/// <summary>
	/// Sums bonus counts for reels 0 to iCurReelID - 1. In adjacent mode it stops after the first
	/// reel where the running total differs from the number of reels read, and it keeps that reel's
	/// count: per-reel counts 1,1,0,1 give 1, then 2, then 2 != 3 and a result of 2. A reel with
	/// two bonuses also breaks the run, so 2 on reel 0 gives 2 != 1 and returns 2.
	/// </summary>
	protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel (int iSetID, int iCurReelID)
	{
		int iNumBonuses = 0;
		int i = 0;
		
		for (i = 0; i < iCurReelID; i++)
		{
			iNumBonuses += GetNumberOfBonusSymbolsOnReel (iSetID, i);
			
			if (GameDoesAdjacentBonusTriggers() && i + 1 != iNumBonuses)
				break;
				
		}
		
		return iNumBonuses;
	}
	
	/// <summary>
	/// Scale and vertical offset hooks for the anticipation sprites; the defaults leave them
	/// unscaled and centred on the reel.
	/// </summary>
	protected virtual float GetAnticipationXScale ()
	{
		return 1.0f;
	}
	
	protected virtual float GetAnticipationYScale ()
	{
		return 1.0f;
	}
	
	protected virtual float GetAnticipationYOffset ()
	{
		return 0f;
	}
	
	/// <summary>
	/// Does nothing during insta-spins or skill stop, or when iReelID is past the last reel, which
	/// happens when the last reel's landing asks for anticipation on the next one. Otherwise it
	/// shows the reel's sprite at the reel centre plus GetAnticipationYOffset and starts its
	/// animation now. It then re-requests that reel's stop with GetAnticipationStopDelay and plays
	/// the anticipation sound.
	/// </summary>
	protected virtual void DoReelAnticipation (int iSetID, int iReelID) 
	{
		if (bInstaSpinsEnabled || m_bDoingSkillStop || iReelID > iNumberOfReels - 1)
			return;
			
		float cts = PhantomUtil.PhantomGetTimeMS ();

		// Makes every later landing call StopReelAnticipation until PostSpinCleanup clears the
		// flag.
		this.m_bDoingAnticipation = true;

		this.pSprites_FullReelAnticipation [iReelID].SetFadeLevel (1.0f);
		this.pSprites_FullReelAnticipation [iReelID].SetMidPositionXY (this.GetRectForReel (iSetID, iReelID).Center ().x, this.GetRectForReel (iSetID, iReelID).Center ().y + GetAnticipationYOffset ());
		this.pSprites_FullReelAnticipation [iReelID].QueueStartAnimation (cts);
		
		pListReelSets[iSetID].StopReel (iReelID, GetAnticipationStopDelay());
		
		PlayAnticipationSound ();
	}
	
	/// <summary>
	/// The default trigger count is 3, and the anticipation threshold derives from it as 3 - 1 = 2.
	/// </summary>
	protected virtual int GetNumberOfBonusSymbolsToTriggerFreeSpins ()
	{
		return 3;
	}
	
	protected virtual int GetNumberOfBonusSymbolsNecessaryToShowAnticipation ()
	{
		return GetNumberOfBonusSymbolsToTriggerFreeSpins () - 1;
	}

	/// <summary>
	/// Passed to StopReel in place of fBaseReelStopTime for an anticipated reel.
	/// </summary>
	protected virtual float GetAnticipationStopDelay ()
	{
		return 1500;
	}
	
	/// <summary>
	/// Called for each landed reel while anticipation is on, including reels that never showed it.
	/// The sprite work is skipped during insta-spins, but the sound stop always runs.
	/// </summary>
	protected virtual void StopReelAnticipation (int iSetID, int iReelID)
	{

		float cts = PhantomUtil.PhantomGetTimeMS ();

		if(!bInstaSpinsEnabled)
		{
			pSprites_FullReelAnticipation [iReelID].ClearActionsQueue ();

			pSprites_FullReelAnticipation [iReelID].SetFadeLevel(0.0f);

			pSprites_FullReelAnticipation [iReelID].QueueStopAnimation (cts);
		}

		StopAnticipationSound ();
	}
	
	protected virtual void RenderPreAnticipationLayer () 
	{
		
	}
	
	/// <summary>
	/// Updates and then draws every reel's sprite each frame; sprites that are not in use sit at
	/// fade 0.
	/// </summary>
	protected virtual void RenderAnticipationLayer () 
	{
		int i = 0;
		
		for (i = 0; i < iNumberOfReels; i ++)
		{
			pSprites_FullReelAnticipation [i].Update();
			
			pSprites_FullReelAnticipation [i].Draw();
		}
	}
	
	/// <summary>
	/// Draws anticipation after the base overlay, so it sits above the symbols and below the
	/// payline layers that RenderReelStuff draws later.
	/// </summary>
	public override void RenderSymbolOverlayLayer ()
	{
		base.RenderSymbolOverlayLayer ();
		
		RenderPreAnticipationLayer ();
		
		RenderAnticipationLayer ();
	}
	
	/// <summary>
	/// Null by default, which makes play and stop no-ops. Each play or stop queries this twice,
	/// once for the null check and once for the call.
	/// </summary>
	protected virtual PhantomSample GetAnticipationSound ()
	{
		return null;
	}
	
	protected virtual void PlayAnticipationSound () 
	{
		if (GetAnticipationSound() != null )
			GetAnticipationSound ().Play();
	}
	
	protected virtual void StopAnticipationSound () 
	{
		if (GetAnticipationSound() != null )
			GetAnticipationSound ().Stop();
	}
	
	/// <summary>
	/// Clears queued actions on every reel's sprite, then stops and hides it, whichever sprites
	/// were showing.
	/// </summary>
	protected virtual void StopAllAnticipations () 
	{
		float cts = PhantomUtil.PhantomGetTimeMS ();
		
		int i = 0;

		for (i = 0; i < iNumberOfReels; i ++)
		{
			pSprites_FullReelAnticipation [i].ClearActionsQueue ();

			pSprites_FullReelAnticipation [i].QueueStopAnimation (cts);

			pSprites_FullReelAnticipation [i].SetFadeLevel (0.0f);
		}
		
		StopAllAnticipationSounds ();
	}
	
	protected virtual void StopAllAnticipationSounds () 
	{
		
	}
	

	/// <summary>
	/// Per-spin counters and flags are reset here, so bonus counting, retrigger suppression and
	/// five-of-a-kind click handling start fresh each spin.
	/// </summary>
	protected override void ResetSpinBasedVariables ()
	{
		base.ResetSpinBasedVariables ();
		
		
		this.iNumberOfBonusSymbolsLanded = 0;
		
		this.bHasRetriggered = false;
		this.bSkipFoaK = false;
	}
	
	/// <summary>
	/// Does anything only when anticipation started this spin, and then clears the flag.
	/// </summary>
	protected override void PostSpinCleanup ()
	{
		base.PostSpinCleanup ();
		
		if (this.m_bDoingAnticipation)
		{
			StopAllAnticipations ();
			
			this.m_bDoingAnticipation = false;
		}
	}
	
	/// <summary>
	/// Chooses the free-spins set while free spins are running, otherwise the main set.
	/// </summary>
	protected virtual int GetAppropriateReelSet ()
	{
		if (this.IsDoingFreeSpins)
			return HydraGPlusBonusRounds.HydraGPlusFreeSpinsReelSetID;
		
		return HydraGPlusBonusRounds.HydraGPlusMainReelSetID;
	}
	
	/// <summary>
	/// Builds one SPECIFIC_SYMBOLS line holding the bonus symbols on the set. iMinReqToTrigger is
	/// the bonus count over the reels before this one, so in adjacent mode a reel's bonuses are
	/// kept only when all earlier reels formed an unbroken run. With bonuses on reels 0, 1 and 3,
	/// reel 3 sees 2 != 3 and is left out. The line always replaces pBonusInfo.line, but it is
	/// added to the reel set only when the bonus shows payline info.
	/// </summary>
	protected virtual void SetWinningLinesForBonus (BonusInformation pBonusInfo, int iSetIDToQuery) 
	{
		PhantomArrayList<HydraSymbol> pList_WinningSymbols = new PhantomArrayList<HydraSymbol> ();
		HydraSymbol pSymbol = null;
		
		int iSetID = iSetIDToQuery;
		
		int reel; int row; int iMinReqToTrigger;
		
		WinningLineInfo pNewWinningLine = new WinningLineInfo ();
		
		pNewWinningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		
		for (reel = 0; reel < pListReelSets[iSetID].GetNumberOfReels(); reel++)
		{
			iMinReqToTrigger = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel (iSetID, reel);
			
			// Rows run from 1 to GetNumberOfVisibleRowsForReel(reel) inclusive, taken from the
			// reel set rather than from iNumberOfRows.
			for (row = 1; row < pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(reel) + 1; row++)
			{
				pSymbol = pListReelSets[iSetID].GetHydraSymbolImage (reel, row);
				
				if (pSymbol.IsBonusSymbol())
				{
					if (!GameDoesAdjacentBonusTriggers() || iMinReqToTrigger == reel)
					{
						pNewWinningLine.AddSymbolOfInterest (reel, row);
						pNewWinningLine.SetWinningHydraSymbol (pSymbol);
						pList_WinningSymbols.Add (pSymbol);
					}
				
				}
			}

		}
		
		// The count is the number of symbols collected, which can exceed the number of reels when
		// a reel shows several bonuses.
		pNewWinningLine.winningSymbolCount = pList_WinningSymbols.Size ();
		
		pNewWinningLine.SetSymbolsInPayline (pList_WinningSymbols);

		pNewWinningLine.payboxColor = new PhantomColor (0.99215686f, 0.54901963f, 0f, 1f);
		
		if (pBonusInfo.bNeedsToShowPaylineInfo)
			pListReelSets[iSetID].AddWinningLine (pNewWinningLine);
			
		pBonusInfo.line = pNewWinningLine;
		
	}
	/// <summary>
	/// On a trigger outside free spins, the trans-in bonus is queued before the free-spins bonus;
	/// inside free spins, a trigger marks the retrigger and queues only the retrigger bonus. A
	/// five-of-a-kind bonus is added only when some payline has exactly five symbols, insta-spins
	/// are off and the celebration manager reports no celebration possible for the bet and dummy
	/// win.
	/// </summary>
	protected override void AddPrePayBonusRoundsToQueue (PhantomArrayList<BonusInformation> theQueue) 
	{
		base.AddPrePayBonusRoundsToQueue (theQueue);
		
		if (this.FreeSpinTriggerConditionsMet())
		{
			if (!this.IsDoingFreeSpins)
			{
				AddTransInBonusToQueue (theQueue);
				
	          	AddFreeSpinsBonusToQueue(theQueue);
	      	}
	      	else
	      	{
	      		bHasRetriggered = true;
	      		
				AddRetriggerBonusToQueue(theQueue);
	      	}
	    }
	    
	    if (IsThereAtLeastOneFiveOfAKindPayline() && !bInstaSpinsEnabled)
	    {
	      	if (!(this.pSlotCelebrationManager as HydraGPlusSlotCelebrationsHD).IsCelebrationPossible(GetTotalBetAmount (true), GetDummyTotalWinAmount()))
	      	{
				AddFiveOfAKindBonusToQueue (theQueue);
			}
	    }

	}
	

	
	/// <summary>
	/// Compares the adjacency-aware count for the set in play with the trigger count. With the
	/// defaults, 3 bonus reels anywhere trigger free spins; in adjacent mode counting stops at the
	/// first reel that breaks the run from reel 0.
	/// </summary>
	protected virtual bool FreeSpinTriggerConditionsMet ()
	{
		return this.GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus (GetAppropriateReelSet()) >= this.GetNumberOfBonusSymbolsToTriggerFreeSpins();
	}

	/// <summary>
	/// Queues the tally and then the trans-out once free spins have run out, unless this spin
	/// retriggered. A trigger outside free spins also queues the after-transition bonus, after the
	/// trans-in and free-spins bonuses added before pay.
	/// </summary>
	protected override void AddPostPayBonusRoundsToQueue (PhantomArrayList<BonusInformation> theQueue) 
	{
		base.AddPostPayBonusRoundsToQueue (theQueue);
		
		if (this.IsDoingFreeSpins && this.m_iNumberOfFreeSpins == 0 && !bHasRetriggered)
		{
          	AddTallyBonusToQueue(theQueue);
          	
          	AddTransOutBonusToQueue (theQueue);
        }
        
		if (this.FreeSpinTriggerConditionsMet() && !this.IsDoingFreeSpins)
		{
          	AddAfterTransitionBonusToQueue(theQueue);
        }

	}
	
	/// <summary>
	/// Every bonus listed returns 10. Anything else, including FSTransIn, returns 3000, or 10
	/// during insta-spins.
	/// </summary>
	protected virtual float GetTimeToShowTriggeredForBonus (int iBonusID)
	{
		switch(iBonusID)
		{
			case HydraGPlusBonusRounds.HydraGPlusBonus_FreeSpins: //Free Spins
				return 10.0f;

			case HydraGPlusBonusRounds.HydraGPlusBonus_FSTransOut: //Hydra TransOut
				return 10.0f;
				
			case HydraGPlusBonusRounds.HydraGPlusBonus_FSClickToContinue: //Hydra Click To Continue
				return 10.0f;
				
			case HydraGPlusBonusRounds.HydraGPlusBonus_FSTallyBonus: //Hydra Tally
				return 10.0f;
				
			case HydraGPlusBonusRounds.HydraGPlusBonus_FSRetrigger: //Hydra Retrigger
				return 10.0f;
			
			case HydraGPlusBonusRounds.HydraGPlusBonus_AfterTransition: //Hydra After Transition
				return 10.0f;
				
			case HydraGPlusBonusRounds.HydraGPlusBonus_FiveOfAKind: //Hydra Five Of A Kind
				return 10.0f;
				
			default:
				return bInstaSpinsEnabled ? 10f : 3000.0f;
		}
	}
	
	/// <summary>
	/// Same values as the triggered times, but here FSTransIn is listed and FiveOfAKind falls to
	/// the default of 3000, or 10 during insta-spins.
	/// </summary>
	protected virtual float GetTimeToTransitionOutOfForBonus (int iBonusID)
	{
		switch(iBonusID)
		{
			case HydraGPlusBonusRounds.HydraGPlusBonus_FreeSpins: //Free Spins
				return 10.0f;
				
			case HydraGPlusBonusRounds.HydraGPlusBonus_FSTransIn: //Hydra TransIn
				return 10.0f;

			case HydraGPlusBonusRounds.HydraGPlusBonus_FSTransOut: //Hydra TransOut
				return 10.0f;

			case HydraGPlusBonusRounds.HydraGPlusBonus_FSClickToContinue: //Hydra Click To Continue
				return 10.0f;
				
			case HydraGPlusBonusRounds.HydraGPlusBonus_FSTallyBonus: //Hydra Tally
				return 10.0f;
				
			case HydraGPlusBonusRounds.HydraGPlusBonus_FSRetrigger: //Hydra Retrigger
				return 10.0f;
				
			case HydraGPlusBonusRounds.HydraGPlusBonus_AfterTransition: //Hydra After Transition
				return 10.0f;
				
			default:
				return bInstaSpinsEnabled ? 10f : 3000.0f;
		}
	}
	
	/// <summary>
	/// Both awards are zero by default. The free-spins count goes into the free-spins bonus, and
	/// retrigger spins are added in InitFSRetrigger.
	/// </summary>
	protected virtual int GetNumberOfFreeSpinsAwarded (int iSetID)
	{
		return 0;
	}
	
	protected virtual int GetNumberOfRetriggerSpinsAwarded ()
	{
		return 0;
	}
	
	/// <summary>
	/// Shows triggered text and computes the bonus-symbol line from the set in play. Because
	/// bNeedsToShowPaylineInfo is false, that line is not added to the reel set.
	/// SetWinningLinesForBonus replaces the line whose type is set just above.
	/// </summary>
	protected virtual void AddTransInBonusToQueue (PhantomArrayList<BonusInformation> theQueue)
	{
		BonusInformation FSIntroBonus = new BonusInformation();
		
		FSIntroBonus.bHideHUDItems = false;
		FSIntroBonus.bNeedsToShowPaylineInfo = false;
		FSIntroBonus.bNeedToShowTriggeredText = true;
		FSIntroBonus.eTaskType = BonusRoundTasks.BONUS;
		FSIntroBonus.iUniqueID = HydraGPlusBonusRounds.HydraGPlusBonus_FSTransIn;
		FSIntroBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus (FSIntroBonus.iUniqueID);
		FSIntroBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus (FSIntroBonus.iUniqueID);
		FSIntroBonus.m_bUsePayoutTaskQueue = false;
		
		FSIntroBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		
		SetWinningLinesForBonus(FSIntroBonus, GetAppropriateReelSet());
		
		
		AddBonusToQueue (FSIntroBonus, theQueue);
	}
	
	/// <summary>
	/// The only bonus built here with eTaskType FREE_SPINS and m_bUsePayoutTaskQueue true. Its own
	/// m_TaskQueue receives the click-to-continue bonus, and because it shows payline info its
	/// bonus-symbol line is added to the reel set.
	/// </summary>
	protected virtual void AddFreeSpinsBonusToQueue (PhantomArrayList<BonusInformation> theQueue) 
	{
		BonusInformation FreeSpinsBonus = new BonusInformation();
		
		FreeSpinsBonus.bHideHUDItems = false;
		FreeSpinsBonus.bNeedsToShowPaylineInfo = true;
		FreeSpinsBonus.bNeedToShowTriggeredText = true;
		FreeSpinsBonus.eTaskType = BonusRoundTasks.FREE_SPINS;
		FreeSpinsBonus.iUniqueID = HydraGPlusBonusRounds.HydraGPlusBonus_FreeSpins;
		FreeSpinsBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus (FreeSpinsBonus.iUniqueID);
		FreeSpinsBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus (FreeSpinsBonus.iUniqueID);
		FreeSpinsBonus.m_bUsePayoutTaskQueue = true;
		FreeSpinsBonus.iFreeSpinCount = GetNumberOfFreeSpinsAwarded (GetAppropriateReelSet());
		FreeSpinsBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		
		AddClickToContinueBonusToFreeSpinsQueue (FreeSpinsBonus.m_TaskQueue);
		SetWinningLinesForBonus(FreeSpinsBonus, GetAppropriateReelSet());
		
		AddBonusToQueue (FreeSpinsBonus, theQueue);
	}
	
	/// <summary>
	/// Fills the queue passed in. AddFreeSpinsBonusToQueue passes the free-spins bonus's own task
	/// queue, so this bonus goes there rather than into the spin's queue.
	/// </summary>
	protected virtual void AddClickToContinueBonusToFreeSpinsQueue (PhantomArrayList<BonusInformation> theQueue) 
	{
		
		BonusInformation FSContinueBonus = new BonusInformation();
		
		FSContinueBonus.bHideHUDItems = false;
		FSContinueBonus.bNeedsToShowPaylineInfo = false;
		FSContinueBonus.bNeedToShowTriggeredText = false;
		FSContinueBonus.eTaskType = BonusRoundTasks.BONUS;
		FSContinueBonus.iUniqueID = HydraGPlusBonusRounds.HydraGPlusBonus_FSClickToContinue;
		FSContinueBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus (FSContinueBonus.iUniqueID);
		FSContinueBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus (FSContinueBonus.iUniqueID);
		FSContinueBonus.m_bUsePayoutTaskQueue = false;
		FSContinueBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		
		
		AddBonusToQueue (FSContinueBonus, theQueue);
	}
	
	/// <summary>
	/// Unlike the trans-in, the retrigger bonus gets no bonus-symbol line; its extra spins are
	/// added when InitFSRetrigger runs.
	/// </summary>
	protected virtual void AddRetriggerBonusToQueue (PhantomArrayList<BonusInformation> theQueue) 
	{
		BonusInformation RetriggerBonus = new BonusInformation();
		
		RetriggerBonus.bHideHUDItems = false;
		RetriggerBonus.bNeedsToShowPaylineInfo = false;
		RetriggerBonus.bNeedToShowTriggeredText = true;
		RetriggerBonus.eTaskType = BonusRoundTasks.BONUS;
		RetriggerBonus.iUniqueID = HydraGPlusBonusRounds.HydraGPlusBonus_FSRetrigger;
		RetriggerBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus (RetriggerBonus.iUniqueID);
		RetriggerBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus (RetriggerBonus.iUniqueID);
		RetriggerBonus.m_bUsePayoutTaskQueue = false;
		RetriggerBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		
		AddBonusToQueue (RetriggerBonus, theQueue);
	}
	
	/// <summary>
	/// Built with no triggered text and no payline info; UpdateFiveOfAKind waits for a click before
	/// it checks payout.
	/// </summary>
	protected virtual void AddFiveOfAKindBonusToQueue (PhantomArrayList<BonusInformation> theQueue) 
	{
		BonusInformation FiveOfAKindBonus = new BonusInformation();
		
		FiveOfAKindBonus.bHideHUDItems = false;
		FiveOfAKindBonus.bNeedsToShowPaylineInfo = false;
		FiveOfAKindBonus.bNeedToShowTriggeredText = false;
		FiveOfAKindBonus.eTaskType = BonusRoundTasks.BONUS;
		FiveOfAKindBonus.iUniqueID = HydraGPlusBonusRounds.HydraGPlusBonus_FiveOfAKind;
		FiveOfAKindBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus (FiveOfAKindBonus.iUniqueID);
		FiveOfAKindBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus (FiveOfAKindBonus.iUniqueID);
		FiveOfAKindBonus.m_bUsePayoutTaskQueue = false;
		FiveOfAKindBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		
		AddBonusToQueue (FiveOfAKindBonus, theQueue);
	}
	
	/// <summary>
	/// The tally, trans-out and after-transition bonuses differ only in ID and timing, and none of
	/// them shows triggered text or payline info.
	/// </summary>
	protected virtual void AddTallyBonusToQueue (PhantomArrayList<BonusInformation> theQueue) 
	{
		BonusInformation TallyBonus = new BonusInformation();
		
		TallyBonus.bHideHUDItems = false;
		TallyBonus.bNeedsToShowPaylineInfo = false;
		TallyBonus.bNeedToShowTriggeredText = false;
		TallyBonus.eTaskType = BonusRoundTasks.BONUS;
		TallyBonus.iUniqueID = HydraGPlusBonusRounds.HydraGPlusBonus_FSTallyBonus;
		TallyBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus (TallyBonus.iUniqueID);
		TallyBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus (TallyBonus.iUniqueID);
		TallyBonus.m_bUsePayoutTaskQueue = false;
		TallyBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		
		AddBonusToQueue (TallyBonus, theQueue);

	}
	
	protected virtual void AddTransOutBonusToQueue (PhantomArrayList<BonusInformation> theQueue) 
	{
		BonusInformation FSOutroBonus = new BonusInformation();
		
		FSOutroBonus.bHideHUDItems = false;
		FSOutroBonus.bNeedsToShowPaylineInfo = false;
		FSOutroBonus.bNeedToShowTriggeredText = false;
		FSOutroBonus.eTaskType = BonusRoundTasks.BONUS;
		FSOutroBonus.iUniqueID = HydraGPlusBonusRounds.HydraGPlusBonus_FSTransOut;
		FSOutroBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus (FSOutroBonus.iUniqueID);
		FSOutroBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus (FSOutroBonus.iUniqueID);
		FSOutroBonus.m_bUsePayoutTaskQueue = false;
		FSOutroBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		
		AddBonusToQueue (FSOutroBonus, theQueue);
	}
	
	protected virtual void AddAfterTransitionBonusToQueue (PhantomArrayList<BonusInformation> theQueue) 
	{
		BonusInformation AfterTransitionBonus = new BonusInformation();
		
		AfterTransitionBonus.bHideHUDItems = false;
		AfterTransitionBonus.bNeedsToShowPaylineInfo = false;
		AfterTransitionBonus.bNeedToShowTriggeredText = false;
		AfterTransitionBonus.eTaskType = BonusRoundTasks.BONUS;
		AfterTransitionBonus.iUniqueID = HydraGPlusBonusRounds.HydraGPlusBonus_AfterTransition;
		AfterTransitionBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus (AfterTransitionBonus.iUniqueID);
		AfterTransitionBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus (AfterTransitionBonus.iUniqueID);
		AfterTransitionBonus.m_bUsePayoutTaskQueue = false;
		AfterTransitionBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

		AddBonusToQueue (AfterTransitionBonus, theQueue);
	}


	
	/// <summary>
	/// Plays the triggered bell when a retrigger or trans-in bonus starts, provided
	/// GetTriggeredBellSample returns a sample.
	/// </summary>
	public override void InitBonusTriggered ()
	{
		base.InitBonusTriggered ();

		if (GetCurrentBonusID() == HydraGPlusBonusRounds.HydraGPlusBonus_FSRetrigger || GetCurrentBonusID() == HydraGPlusBonusRounds.HydraGPlusBonus_FSTransIn)
		{
			if (GetTriggeredBellSample() != null)
			{
				GetTriggeredBellSample().Play();
			}
		}	
	}

	protected virtual PhantomSample GetTriggeredBellSample()
	{
		return assetMap_HydraBase.pSAmple_ZBELL_03a2;
	}
	/// <summary>
	/// Calls the per-bonus init hook that matches the current bonus ID. The free-spins bonus ID has
	/// no branch and gets only the base behaviour.
	/// </summary>
	public override void InitBonus ()
	{
		base.InitBonus ();

		if (GetCurrentBonusID() == HydraGPlusBonusRounds.HydraGPlusBonus_FSTransIn)
		{	
			InitFSTransIn ();
		}
		else if (GetCurrentBonusID() == HydraGPlusBonusRounds.HydraGPlusBonus_FSClickToContinue)
		{
			InitFSClickToContinue ();
		}
		else if (GetCurrentBonusID() == HydraGPlusBonusRounds.HydraGPlusBonus_FSRetrigger)
		{
			InitFSRetrigger ();
		}
		else if (GetCurrentBonusID() == HydraGPlusBonusRounds.HydraGPlusBonus_FSTransOut)
		{
			InitFSTransOut ();
		}
		else if (GetCurrentBonusID() == HydraGPlusBonusRounds.HydraGPlusBonus_FiveOfAKind)
		{
			InitFiveOfAKind ();
		}
		else if (GetCurrentBonusID() == HydraGPlusBonusRounds.HydraGPlusBonus_FSTallyBonus)
		{
			InitFSTallyBonus ();
		}
		else if (GetCurrentBonusID() == HydraGPlusBonusRounds.HydraGPlusBonus_AfterTransition)
		{
			InitAfterTransitionBonus();
		}
	}

	
	protected virtual void InitFSTransIn ()
	{

	}
	
	protected virtual void InitFSClickToContinue ()
	{
		
	}
	
	/// <summary>
	/// Adds the retrigger award, 0 by default, to the remaining free spins through
	/// AdjustNumberOfFreeSpins.
	/// </summary>
	protected virtual void InitFSRetrigger ()
	{
		this.AdjustNumberOfFreeSpins (GetNumberOfRetriggerSpinsAwarded(), true);
	}
	
	protected virtual void InitFSTransOut ()
	{
		
		
	}
	
	protected virtual void InitFiveOfAKind ()
	{
		
	}
	
	protected virtual void InitFSTallyBonus ()
	{
		
	}
	
	protected virtual void InitAfterTransitionBonus ()
	{
		
	}
	
	/// <summary>
	/// Clears the landed bonus count so that counting restarts for free spins.
	/// </summary>
	public override void InitFreeSpinsTriggered ()
	{
		base.InitFreeSpinsTriggered ();
		
		
		this.iNumberOfBonusSymbolsLanded = 0;
	}
	
	public override void TransitionOutOfFreeSpins () 
	{
		base.TransitionOutOfFreeSpins ();		
		ClearFreeSpinWinOffset();
	}
	
	/// <summary>
	/// Same dispatch as InitBonus, run on each update; of these hooks only the five-of-a-kind one
	/// does any work in this class.
	/// </summary>
	public override void UpdateBonus () 
	{
		base.UpdateBonus ();
		
		if (GetCurrentBonusID() == HydraGPlusBonusRounds.HydraGPlusBonus_FSTransIn)
		{	
			UpdateFSTransIn ();
		}
		else if (GetCurrentBonusID() == HydraGPlusBonusRounds.HydraGPlusBonus_FSClickToContinue)
		{
			UpdateFSClickToContinue ();
		}
		else if (GetCurrentBonusID() == HydraGPlusBonusRounds.HydraGPlusBonus_FSRetrigger)
		{
			UpdateFSRetrigger ();
		}
		else if (GetCurrentBonusID() == HydraGPlusBonusRounds.HydraGPlusBonus_FSTransOut)
		{
			UpdateFSTransOut ();
		}
		else if (GetCurrentBonusID() == HydraGPlusBonusRounds.HydraGPlusBonus_FiveOfAKind)
		{
			UpdateFiveOfAKind ();
		}
		else if (GetCurrentBonusID() == HydraGPlusBonusRounds.HydraGPlusBonus_FSTallyBonus)
		{
			UpdateFSTallyBonus ();
		}
		else if (GetCurrentBonusID() == HydraGPlusBonusRounds.HydraGPlusBonus_AfterTransition)
		{
			UpdateAfterTransitionBonus ();
		}
	}

	protected virtual void UpdateFSTransIn ()
	{

	}
	
	protected virtual void UpdateFSClickToContinue ()
	{
		
	}
	
	protected virtual void UpdateFSRetrigger ()
	{

	}
	
	protected virtual void UpdateFSTallyBonus ()
	{
		
	}
	
	protected virtual void UpdateFSTransOut ()
	{
		
	}
	
	protected virtual void UpdateAfterTransitionBonus ()
	{

	}
	
	/// <summary>
	/// The first mouse-up sets bSkipFoaK, queues a dummy action of 50 on the timer sprite and runs
	/// the click-through hook. On later updates, once that action has completed, CheckPayoutStatus
	/// is called. Before any click bSkipFoaK is false, so payout is not checked however complete
	/// the timer is.
	/// </summary>
	protected virtual void UpdateFiveOfAKind ()
	{
		if (PhantomUtil.IsMouseButtonUp() && !this.bSkipFoaK)
		{
			this.bSkipFoaK = true;

			pSprite_DummyTimer.QueueDummyAction (PhantomUtil.PhantomGetTimeMS (), 50.0f);
		
			DoFiveOfKindClickThrough ();
		}
		
		if (pSprite_DummyTimer.ActionsComplete() && bSkipFoaK)
		{
			CheckPayoutStatus ();
		}
	}
	
	protected virtual void DoFiveOfKindClickThrough () 
	{
		
	}
	
	/// <summary>
	/// Cut to 10 during insta-spins; otherwise the base duration applies.
	/// </summary>
	protected override float GetTransitionOutOfFreeSpinModeDuration () 
	{
		return bInstaSpinsEnabled ? 10.0f : base.GetTransitionOutOfFreeSpinModeDuration ();
	}
	
	/// <summary>
	/// Bonus rounds draw the full reel scene through RenderReelStuff and do not call the base bonus
	/// rendering.
	/// </summary>
	public override void RenderBonusRound ()
	{
		RenderReelStuff ();
	}
	
	/// <summary>
	/// Layers are drawn in call order. The game overlay, which also updates the five-of-a-kind
	/// timer, comes just before the celebrations, which are drawn last.
	/// </summary>
	protected virtual void RenderReelStuff () 
	{
		RenderReelPlateLayer ();
		
		RenderCelebrationWinMeters ();
		
		RenderGameLogoAndInfoBanners ();
		
		RenderPreSymbolLayer ();
		
		RenderSymbolsLayer ();
		
		RenderSymbolOverlayLayer ();
		
		RenderPaylineLayer ();
		
		RenderPaylineOverlayLayer ();
		
		RenderCreditAndBetInformation ();
		
		RenderDashboardInformationText ();
		
		RenderGameOverlay ();
		
		RenderCelebrations ();
	}
	
	public override void RenderGameOverlay () 
	{
		base.RenderGameOverlay ();
		
		
		pSprite_DummyTimer.Update();
	}
	
	/// <summary>
	/// Outside free spins, picks the next track index and plays that track. During free spins
	/// neither the index nor the music changes.
	/// </summary>
	public override void StartStoryboardMusic (float fFadeInTime) 
	{
		if (!IsDoingFreeSpins)
		{
			iCurrentReelSpinTrack = RWOR_StoryboardRandomizer.GetNextIndex();
			
			assetMap_GPlusSounds.pSamples_StoryboardMusic[iCurrentReelSpinTrack].Play();
		}
	}
	
	/// <summary>
	/// Nothing happens during insta-spins. Otherwise the track at the index StartStoryboardMusic
	/// last chose fades out with fFadeOutTime, but only while it is playing.
	/// </summary>
	public override void StopStoryboardMusic (float fFadeOutTime) 
	{
		if (bInstaSpinsEnabled)
		{
		}
		else
		{
			if (assetMap_GPlusSounds.pSamples_StoryboardMusic[iCurrentReelSpinTrack] != null) 
			{
				if (assetMap_GPlusSounds.pSamples_StoryboardMusic[iCurrentReelSpinTrack].IsPlaying(0))
				{
					assetMap_GPlusSounds.pSamples_StoryboardMusic[iCurrentReelSpinTrack].SetFadeOut(fFadeOutTime,-1.0f, 8);
				}
			}
		}
	}
	
	/// <summary>
	/// By default every reel gets the unit rectangle. Subclasses supply the real rectangles, which
	/// are used for sprite placement, reel layout and the all-reels bounds.
	/// </summary>
	protected virtual PhantomRect GetRectForReel (int iSetID, int iReelID)
	{
		return new PhantomRect (0, 0, 1, 1);
	}
	
	/// <summary>
	/// Bounding box from reel 0's top-left corner to the last reel's bottom-right corner. Reel 0 at
	/// (0.1, 0.2, 0.15, 0.6) and a last reel at (0.7, 0.2, 0.15, 0.6) give a lower-right of (0.85,
	/// 0.8) and a result of (0.1, 0.2, 0.75, 0.6). Reels between the first and last are not
	/// consulted.
	/// </summary>
	protected virtual PhantomRect GetRectForAllReels (int iSetID)
	{
		PhantomPoint upperLeft = new PhantomPoint (GetRectForReel (iSetID, 0).x, GetRectForReel (iSetID, 0).y);
		PhantomPoint lowerRight = new PhantomPoint (GetRectForReel (iSetID, iNumberOfReels - 1).x + GetRectForReel (iSetID, iNumberOfReels - 1).w, 
													GetRectForReel (iSetID, iNumberOfReels - 1).y + GetRectForReel (iSetID, iNumberOfReels - 1).h);
		
		return new PhantomRect (upperLeft.x, upperLeft.y, lowerRight.x - upperLeft.x, lowerRight.y - upperLeft.y);
	}

	protected bool IsThereAtLeastOneFiveOfAKindPayline ()
	{
		return GetNumberOfFiveOfAKindPaylines () > 0;
	}
	
	/// <summary>
	/// Counts the set-in-play lines returned by GetDummyPaylines, with both first arguments 0,
	/// whose winningSymbolCount is exactly 5; lines with other counts are not counted.
	/// </summary>
	protected int GetNumberOfFiveOfAKindPaylines ()
	{
		int iRetVal = 0;
		int iSetID = IsDoingFreeSpins ? HydraGPlusBonusRounds.HydraGPlusFreeSpinsReelSetID : HydraGPlusBonusRounds.HydraGPlusMainReelSetID;
		
		PhantomArrayList<WinningLineInfo> paylines = this.pListReelSets[iSetID].GetDummyPaylines (0, 0, IsDoingFreeSpins);
		
		for (int i = 0; i < paylines.Size (); i++)
		{
			if (paylines[i].winningSymbolCount == 5) iRetVal++;
		}
		
		return iRetVal;
	}
	
	/// <summary>
	/// Deactivates and hides the main set, randomizes the free-spins set's reels, then activates
	/// and shows that set with line broadcasting on.
	/// </summary>
	public override void CalibrateFreeSpins ()
	{
		base.CalibrateFreeSpins ();

		pListReelSets[HydraGPlusBonusRounds.HydraGPlusMainReelSetID].SetIsActive(false);

		pListReelSets[HydraGPlusBonusRounds.HydraGPlusMainReelSetID].SetIsVisible(false);
			
		pListReelSets[HydraGPlusBonusRounds.HydraGPlusMainReelSetID].SetDoBroadcastLineInfo(false);
			
		pListReelSets[HydraGPlusBonusRounds.HydraGPlusFreeSpinsReelSetID].RandomizeReels();
			
		pListReelSets[HydraGPlusBonusRounds.HydraGPlusFreeSpinsReelSetID].SetIsActive(true);
			
		pListReelSets[HydraGPlusBonusRounds.HydraGPlusFreeSpinsReelSetID].SetIsVisible(true);

		pListReelSets[HydraGPlusBonusRounds.HydraGPlusFreeSpinsReelSetID].SetDoBroadcastLineInfo(true);
		
		

	}
	
	/// <summary>
	/// Reverses CalibrateFreeSpins: the main set comes back, and the free-spins set ends its
	/// payline cycle before it is deactivated and hidden.
	/// </summary>
	public override void CalibrateNormalSpins ()
	{
		base.CalibrateNormalSpins ();

		pListReelSets[HydraGPlusBonusRounds.HydraGPlusMainReelSetID].SetIsActive(true);

		pListReelSets[HydraGPlusBonusRounds.HydraGPlusMainReelSetID].SetIsVisible(true);
			
		pListReelSets[HydraGPlusBonusRounds.HydraGPlusMainReelSetID].SetDoBroadcastLineInfo(true);
			
		pListReelSets[HydraGPlusBonusRounds.HydraGPlusFreeSpinsReelSetID].EndPaylineCycle(true);
			
		pListReelSets[HydraGPlusBonusRounds.HydraGPlusFreeSpinsReelSetID].SetIsActive(false);
		
		pListReelSets[HydraGPlusBonusRounds.HydraGPlusFreeSpinsReelSetID].SetIsVisible(false);
			
		pListReelSets[HydraGPlusBonusRounds.HydraGPlusFreeSpinsReelSetID].SetDoBroadcastLineInfo(false);


	}
	

}
}
