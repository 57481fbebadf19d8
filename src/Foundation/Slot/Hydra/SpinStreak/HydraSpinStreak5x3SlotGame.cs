using UnityEngine;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.SpinStreak
{
using Constants = HydraSpinStreak5x3SlotEnums;

/// <summary>
/// Respin mode: winning payline and bonus symbols lock, and the reels respin until a spin locks
/// nothing new or all 15 positions are locked.
/// </summary>
public class HydraSpinStreak5x3SlotGame : HydraReelSlotGame 
{
	// Base Variables Controlling Spinstreak Functionality
	protected HydraSpinStreak5x3AssetMap assetMap_SS5x3;
	protected int iConsecutiveRespins;
	protected int iNumberOfSymbolsLockedThisSpin;
	protected int iNumberOfSymbolsLockedLastSpin;
	protected bool bShouldDoRespin;
	protected bool bDoingSpinStreak;
	protected bool bSpinStreaksComplete;
	/// <summary>
	/// Indexed [reel][row] with rows from 1 to the visible count; row 0 is allocated but never
	/// used. There are exactly five reels, so more reels would overflow this array.
	/// </summary>
	protected bool[][] bSymbolLocked = new bool[5][];
	
	// Array used to determine whether we've checked the current reel after it (or its subreels) has stopped
	protected bool[] bReelCheckedAfterStopping;
	
	// Gaffing things for the spinstreaks
	protected bool bGaffRespin;
	/// <summary>
	/// bEnableGaffingRespins is the tester toggle, bShouldGaffNextRespin asks for one forced
	/// respin, and bGaffRespin marks a forced respin that is in progress.
	/// </summary>
	protected bool bEnableGaffingRespins;
	protected bool bCalculatedLockedSymbolsThisSpin;
	protected bool bShouldGaffNextRespin;
	
	// Array of batches of white flash effects to play
	protected PhantomArrayList<PhantomSprite> pList_WhiteFlash = new PhantomArrayList<PhantomSprite>();
	
	/// <summary>
	/// Sprite that exists only to play a sound at a set time; it is updated every frame in
	/// RenderSymbolOverlayLayer.
	/// </summary>
	protected PhantomSprite pSprite_SoundDummy = new PhantomSprite();
	
	protected int iSpinStreakBonusCount;
	
	public HydraReelSet.DelegateHandleReelLandedEvent handler;
	public HydraSlotReel.DelegateHandleReelLandedEvent handlerForStackedReel;
	
	/// <summary>
	/// Constructor for the slot game.
	/// </summary>
	public HydraSpinStreak5x3SlotGame() : base ()
	{
	}
	
	protected override void Init()
	{
		base.Init();
	}
	
	/// <summary>
	/// Called after the asset map variables are set.
	/// </summary>
	public override void InitPostAssetVariables()
	{
		base.InitPostAssetVariables();
		
		// Must run after the reel sets are built, because the lock array is sized from the reel
		// and row counts of the active set.
		HydraReelSet rs = pListReelSets.At(GetAppropriateReelSet());
		
		// Init the Two-Dimensional Arrays there
		for (int i = 0; i < rs.GetNumberOfReels(); i++) {
			// Per-Row Variables
			bSymbolLocked[i] = new bool[rs.GetNumberOfVisibleRowsForReel(i) + 1];
		}
		
		// Init the Reel Checker
		bReelCheckedAfterStopping = new bool[rs.GetNumberOfReels()];
		for (int i = 0; i < bReelCheckedAfterStopping.Length; i++) {
			bReelCheckedAfterStopping[i] = false;
		}
	}
	
	/// <summary>
	/// Used to initialize the asset bundles the game uses.
	/// </summary>
	public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
	{
		base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
		assetMap_SS5x3 = new HydraSpinStreak5x3AssetMap(pLoadedBundles["HydraSpinStreakFiveByThree.unity3d"], stageWidth, stageHeight);
	}
	
	/// <summary>
	/// Initializes the cheat window used to modify the engine's state.
	/// </summary>
	protected override void InitCheatWindow()
	{
		base.InitCheatWindow();
		
		// Gaffing Respins
		pCheatWindow.AddCustomCheat(" Gaff Respins ", TriggerGaffRespin, true);
		pCheatWindow.AddCustomCheat("Continue Respin", TriggerContinueRespin, true); // Buttom to use to stop Gaffing Respins
		
	}
	
	/// <summary>
	/// Callback for Cheat Window button to trigger gaff Respin.
	/// </summary>
	private void TriggerGaffRespin(ButtonEvent e)
	{
		// Turning gaffing on also asks for a forced next respin, and turning it off cancels that
		// request.
		bEnableGaffingRespins = !bEnableGaffingRespins;
		bShouldGaffNextRespin = bEnableGaffingRespins;
	}
	
	/// <summary>
	/// Back door to get out of Gaffing Respins
	/// </summary>
	private void TriggerContinueRespin(ButtonEvent e)
	{
		bGaffRespin = false; 				// Turn off Gaffing
		bShouldGaffNextRespin = false;		// Don't try to force another Respin
	}
	
	/// <summary>
	/// Should we play the post-spin event?
	/// </summary>
	protected override bool NeedToDoPostSpinEvent()
	{
		// Handle whether we were already done
		// This is placed at the top specifically after Gaffing a respin on the last one that doesn't actually respin
		bool bDone = false;
		// Once the streak has ended, further post-spin checks must report nothing to do, even if a
		// gaffed respin just ran.
		if (bSpinStreaksComplete) {
			return false;
		}
		
		bool bNeedToDoToErrorAnimation = false;

		// Reset boolean to calculate winning locked symbol
		if (!bCalculatedLockedSymbolsThisSpin) {
			// The guard makes the lock calculation run once per spin; running it again would add
			// the same new locks twice, and would also shift the last-spin count a second time.
			CalculateWhichSymbolsToLock();
			bCalculatedLockedSymbolsThisSpin = true;
		}

		// Respin only while this spin locked more symbols than the last one, some symbols but
		// fewer than all 15 are locked, and no subclass asks to stop.
		if (iNumberOfSymbolsLockedThisSpin > iNumberOfSymbolsLockedLastSpin &&											// Win more, continue to respin
			iNumberOfSymbolsLockedThisSpin < (Constants.NUM_ROWS * Constants.NUM_REELS) && iNumberOfSymbolsLockedThisSpin > 0	// win on LAST possible reel, end respin
			&& !ShouldForceStopSpinStreak() )																					// Need to force the spinstreak to stop
		{
			// Win
			bDone = true;
			bShouldDoRespin = true;
		}
		else if (iNumberOfSymbolsLockedThisSpin == iNumberOfSymbolsLockedLastSpin || AllSymbolsAreLocked() || ShouldForceStopSpinStreak())
		{
			// Lose
			bDone = true;
			bDoingSpinStreak = false;
			bNeedToDoToErrorAnimation = true;

			// This reverses what ResetSpinBasedVariables set at the start of the spin, which held
			// the payout back during respins.
			if (!IsDoingFreeSpins) {
				m_bFilledPrepayoutBonusQueueThisSpin = false;
				m_bFilledPostpayoutBonusQueueThisSpin = false;
				m_bPaidOutThisSpin = false;
			} else {
				// Make sure we don't repay the bonus in free spins
				m_CurrentBonusStack.Last().m_bSetPayoutTasks = false;
			}

			bSpinStreaksComplete = true;					// Lose, complete respin
			bShouldDoRespin = false;
		}
			
		// Determine whether to set bGaffRespin or not, but only if we're not done
		if (bShouldGaffNextRespin && !bNeedToDoToErrorAnimation) {
			// A forced respin is never started on a spin that has just ended the streak.
			bGaffRespin = true;
		}
		
		// Determine if we need to do ANOTHER post spin to do a gaffed respin
		if (bGaffRespin) {
			// A forced respin overrides the end of the streak, so the next post-spin event respins
			// again.
			bDone = true;
			bShouldDoRespin = true;
			bSpinStreaksComplete = false;
		}

		return bDone;
	}

	/// <summary>
	/// Force the spinstreak to stop.
	/// </summary>
	protected virtual bool ShouldForceStopSpinStreak()
	{
		return false;
	}
	
	/// <summary>
	/// Called when the reels have stopped spinning.
	/// </summary>
	protected override void FirePostSpinEvent()
	{		
		// Read before the reels are locked and spun, so the lock sound starts in step with the
		// white flashes.
		float fAudioTime = PhantomUtil.PhantomGetTimeMS();

		// Re-respining
		if (!bGaffRespin) {
			
			// This is where we actually setup the Respin
			bDoingSpinStreak = true;
			
			// Handle whether we were already done
			if (bSpinStreaksComplete) {
				return;
			}
			
			// Only gaff the next respin
			if (bEnableGaffingRespins && !bSpinStreaksComplete) {
				bShouldGaffNextRespin = true;
			}
			
			bCalculatedLockedSymbolsThisSpin = false;
			
			int iSetID = GetAppropriateReelSet();
			HydraReelSet rs = pListReelSets.At(iSetID);				

			// With a full board the count stays the same, so the sound index is not raised for a
			// spin that locks nothing.
			if (!AllSymbolsAreLocked()) {
				iConsecutiveRespins++;
			}
			PlayRespinSound();
			
			for (int i = 0; i < rs.GetNumberOfReels(); i++) {
				HydraStackedSlotReel curReel = (HydraStackedSlotReel)rs.GetReel(i);
				
				for (int j = 0; j < curReel.GetNumberOfStackedReels(); j++) {
					int actualPosition = j+1;
					// Sub-reel j shows row j+1, because the lock array is indexed from 1.
					if (bSymbolLocked[i][actualPosition]) {
						curReel.GetSubReel(j).SetReelLocked(true);
					}
				}
			}

			for (int i = 0; i < rs.GetNumberOfReels(); i++) {
				HydraStackedSlotReel curReel = (HydraStackedSlotReel)rs.GetReel(i);
				
				for (int j = 0; j < curReel.GetNumberOfStackedReels(); j++) {
					int actualPosition = j+1;
					if (bSymbolLocked[i][actualPosition]) {
						// For each locked position, a white box fades in to 0.85 over 250 ms and
						// then out over 400 ms. No flashes are shown during insta-spins.
						PhantomSprite pSprite = new PhantomSprite();
						pSprite.CreateFromPhantomTexture(assetMap_HydraBase.pTexture_whiteBox);
						pSprite.SetXScale(GetWhiteBoxXScale());
						pSprite.SetYScale(GetWhiteBoxYScale());
						pSprite.SetFadeLevel(0.0f);
						pSprite.SetMidPosition(pListReelSets.At(iSetID).GetReel(i).GetSymbolMidPosition(actualPosition));
						if (!bInstaSpinsEnabled) {
							pSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 10.0f, 0.0f, 0.85f, 250.0f);
							pSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 250.0f, 0.85f, 0.0f, 400.0f);
							// The list is emptied at the start of each new spin, so flash sprites
							// stay in it only for the current spin streak.
							pList_WhiteFlash.Add(pSprite);
						}
					}
				}
			}
			
			if (!bInstaSpinsEnabled) {
				pSprite_SoundDummy.QueuePlaySound(fAudioTime, assetMap_SS5x3.pSample_dhf_symbollock, false);
			}
			
			// The state must be SPINNING_REELS before the spin starts, so that
			// UpdateSpinningReelsState runs the reel-by-reel stopping.
			m_eGameState = GameStates.SPINNING_REELS;
			
			SpinActiveReels();
			
			// Clears the per-reel stop checks so CheckToStopNextReel can stop the reels again, in
			// order, for this respin.
			ResetReelCheckArray();
		}

	}
	
	protected virtual float GetWhiteBoxXScale()
	{
		return 2.7f;
	}
	
	protected virtual float GetWhiteBoxYScale()
	{
		return 2.5f;
	}

	/// <summary>
	/// Calculates what symbols to lock based on the payline info from the current spin
	/// </summary>
	protected virtual void CalculateWhichSymbolsToLock()
	{		
		int iSetID = GetAppropriateReelSet();
		HydraReelSet rs = pListReelSets.At(iSetID);
		PhantomArrayList<WinningLineInfo> pList_PayLineInfo = rs.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
		
		// Setting for the NEXT spin
		iNumberOfSymbolsLockedLastSpin = iNumberOfSymbolsLockedThisSpin;
		
		int iCount = 0;
		for (int i = 0; i < pList_PayLineInfo.Size(); i++) {
			WinningLineInfo info = pList_PayLineInfo.At(i);
			int iPayline = info.paylineIndex;
			// Payline positions are taken from left to right, so the k-th winning symbol is on
			// reel k. For example, a count of 3 locks reels 0 to 2 at rows vertices[0..2].
			iCount = info.winningSymbolCount;
			if (iPayline >= 0) {
				// 0-indexed array of y-values
				int[] vertices = rs.GetPaylineShape(iPayline);			// The vertices of the winning payline
				
				// Step through all the symbols
				for (int k = 0; k < iCount; k++) {
					int iRow = vertices[k];
					if (!bSymbolLocked[k][iRow]) {
						bSymbolLocked[k][iRow] = true;
						// A position is counted only the first time it locks, so this spin's count
						// grows only by new locks.
						iNumberOfSymbolsLockedThisSpin++;
					}
				}
			}
		}
		
		// Check for bonus symbol wins as well and add those to the lock-list
		iSpinStreakBonusCount = GetTotalNumberOfSymbolsOnAllReelSets(GetBonusSymbol(), true);	
		// Bonus symbols lock only when at least 3 of them are showing, and then every visible
		// bonus symbol locks.
		if (iSpinStreakBonusCount >= 3) {
			for (int i = 0; i < rs.GetNumberOfReels(); i++) {
				HydraStackedSlotReel curReel = (HydraStackedSlotReel)rs.GetReel(i);
				for (int j = 0; j < curReel.GetNumberOfStackedReels(); j++) {
					int actualPosition = j+1;
					if (rs.GetSymbolImageIndex(i, actualPosition) == GetBonusSymbol()) {
						if (!bSymbolLocked[i][actualPosition]) {
							bSymbolLocked[i][actualPosition] = true;
							iNumberOfSymbolsLockedThisSpin++;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Loads up a reel set.
	/// </summary>
	protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, 
		int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
	{
		base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
		
		// Note that currently we have 5 reels x 3 slots each to do Payline Calculation
		int i;

		// Create the 'set' of reels (5x3)

		/* Stacked reel setup:
			
		*---------*---------*---------*---------*---------*
		| Reel1   | Reel2   | Reel3   | Reel4   | Reel5   |
		| Symbol1 | Symbol1 | Symbol1 | Symbol1 | Symbol1 |
		|---------|---------|---------|---------|---------|
		| Reel1   | Reel2   | Reel3   | Reel4   | Reel5   |
		| Symbol2 | Symbol2 | Symbol2 | Symbol2 | Symbol2 |
		|---------|---------|---------|---------|---------|
		| Reel1   | Reel2   | Reel3   | Reel4   | Reel5   |
		| Symbol3 | Symbol3 | Symbol3 | Symbol3 | Symbol3 |
		|---------*---------*---------*---------*---------*
			
		*/
		
		// Farm out the reel set
		HydraStackedReelsReelSet pReelSet = new HydraStackedReelsReelSet(true);
		// The reel set is configured before Init is called and before it is added to
		// pListReelSets. The reel sets must be added in ID order, because they are looked up later
		// by index.
		pReelSet.SetNumberOfReels(5);
		pReelSet.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForReelSet(iSetID));
		pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
		pReelSet.SetReelSetID(iSetID);
		pReelSet.AttachPaylineShapes(paylines);
		pReelSet.AttachPaylineColors(paylineColors);
		pReelSet.SetBetPerLine(betPerLine);
		pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
		
		// Set up the reels in this reel set
		for (i = 0; i < Constants.NUM_REELS; i++) {
			// Create HydraStackedSlotReel
			HydraStackedSlotReel reel = GetStackedReel( iSetID, i, symbols, reelProbs);
			pReelSet.Add(reel);
			pReelSet.SetReelIsStacked(i);
		}

		HydraPaylineRenderer pRenderer = new HydraPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
		pRenderer.SetPaylineThickness(9.0f);
		pRenderer.SetHighlighterThickness(9.0f);
		pReelSet.AttachPaylineRenderer(pRenderer);
		
		// When bTestFreeSpins is set, the main set is also created inactive and hidden.
		if (iSetID == Constants.REEL_SET_FREE || bTestFreeSpins) {
			// FREE
			pReelSet.SetIsActive(false);
			pReelSet.SetIsVisible(false);
			pReelSet.SetDoBroadcastLineInfo(false);
			pReelSet.SetEncouragementMessage("Bonus Reels in Play!");			
		} else {
			// Main
			// Set up default state
			pReelSet.SetIsActive(true);
			pReelSet.SetIsVisible(true);
			pReelSet.SetDoBroadcastLineInfo(true);
			pReelSet.SetEncouragementMessage(string.Empty);
		}


		// Set up the reel set font
		pReelSet.SetMessageFont(GetSpinStreakSlotMessageFont());
		pReelSet.Init();
		
		// Attach ReelSet to ReelSet array
		pListReelSets.Add(pReelSet);
	}
	
	/// <summary>
	/// Child classes override to return the bonus symbol.
	/// </summary>
	public virtual int GetBonusSymbol()
	{
		// -1 means no bonus symbol, so the bonus lock step finds nothing unless a subclass
		// overrides this.
		return -1;
	}

	/// <summary>
	/// Gets the reel set we should be playing with this spin
	/// </summary>
	protected virtual int GetAppropriateReelSet()
	{
		if (IsDoingFreeSpins || bTestFreeSpins) {
			return Constants.REEL_SET_FREE;
		} else {
			return Constants.REEL_SET_MAIN;
		}
	}
	
	protected virtual PhantomFont GetSpinStreakSlotMessageFont()
	{
		return null;
	}
	
	protected virtual void PlayReelStop()
	{
		assetMap_HydraBase.pSample_reelstop.Play();
	}
	
	/// <summary>
	/// Plays the next respin sound
	/// </summary>
	protected virtual void PlayRespinSound()
	{
		int iSound = iConsecutiveRespins;
		// Caps the index at the last of the six respin sounds. For example, the 8th respin plays
		// sound index 5.
		if (iSound >= 6) {
			iSound = 5;
		}
		
		assetMap_SS5x3.pSamples_Respins[iSound].Play(50.0f);
	}
	
	protected virtual PhantomRect GetRectForReel(int iSetID, int iReelID, int iRowID)
	{
		// Non-Stacked Reel
		return new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);
	}
	
	// Handler for the internal reel that's stacked
	public HydraSlotReel.DelegateHandleReelLandedEvent GetHandlerFunctionForStackedReel(int iReelID)
	{
		switch (iReelID) {
		case 0:
			// Only the delegate returned here is used; the field keeps just the most recent
			// assignment.
			handlerForStackedReel = HandleReelLandedEventForFirstReel;
			break;
		case 1:
			handlerForStackedReel = HandleReelLandedEventForSecondReel;
			break;
		case 2:
			handlerForStackedReel = HandleReelLandedEventForThirdReel;
			break;
		case 3:
			handlerForStackedReel = HandleReelLandedEventForFourthReel;
			break;
		case 4:
			handlerForStackedReel = HandleReelLandedEventForFifthReel;
			break;
		}
		
		return handlerForStackedReel;
	}
	
	public HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int reelSetID)
	{
		switch (reelSetID) {
		case Constants.REEL_SET_MAIN:
			handler = HandleReelLandedEventForMainSet;
			break;
		case Constants.REEL_SET_FREE:
			handler = HandleReelLandedEventForFreeSet;
			break;
		}
		
		return handler;
	}

	// Stops the stacked reels properly during a spin streak
	public virtual void StopSpinStreakStackedReels(int iReelID, bool bDoSkillStop) 
	{
		// The same stop rate is used for all three sub-reels of the column.
		float fRate = 75.0f;
		
		HydraStackedReelsReelSet hrs = (HydraStackedReelsReelSet)pListReelSets.At(GetAppropriateReelSet());

		for (int i = 0; i < ((HydraStackedSlotReel)hrs.GetReel(iReelID)).GetNumberOfStackedReels(); i++) {
			hrs.StopStackedReel(iReelID, i, fRate);
		}
	}
	
	// Plays the reel stop sound and the bonus landing sound for that particular sub reel
	public virtual void HandleReelLandedEventForFirstReel(int iSubReelId)
	{
		PlayReelStop();
		PlayBonusLandingSound(0, iSubReelId);
	}
	
	public virtual void HandleReelLandedEventForSecondReel(int iSubReelId)
	{
		PlayReelStop();
		PlayBonusLandingSound(1, iSubReelId);
	}
	
	public virtual void HandleReelLandedEventForThirdReel(int iSubReelId)
	{
		PlayReelStop();
		PlayBonusLandingSound(2, iSubReelId);
	}
	
	public virtual void HandleReelLandedEventForFourthReel(int iSubReelId)
	{
		PlayReelStop();
		PlayBonusLandingSound(3, iSubReelId);
	}
	
	public virtual void HandleReelLandedEventForFifthReel(int iSubReelId)
	{
		PlayReelStop();
		PlayBonusLandingSound(4, iSubReelId);
	}

	public virtual void PlayBonusLandingSound (int iReelID, int iSubReelID)
	{ 
	}

	protected virtual void HandleReelLandedEventForMainSet(int iSetID, int iReelID)
	{
		HandleReelLandedEvent(iSetID, iReelID);
	}
	
	protected virtual void HandleReelLandedEventForFreeSet(int iSetID, int iReelID)
	{
		HandleReelLandedEvent(iSetID, iReelID);
	}
	
	public override void HandleReelLandedEvent(int reelSetID, int reelID)
	{
		base.HandleReelLandedEvent(reelSetID, reelID);
	}

	/// <summary>
	/// Returns a newly initialized HydraStackedSlotReel
	/// </summary>
	protected virtual HydraStackedSlotReel GetStackedReel(int iSetID, int iReelID, HydraSymbol[] symbols, int[][] reelProbs)
	{
		PhantomRect r1 = GetRectForReel(iSetID, iReelID, 1);
		PhantomRect r2 = GetRectForReel(iSetID, iReelID, 2);
		PhantomRect r3 = GetRectForReel(iSetID, iReelID, 3);
		
		HydraSlotReel reel1 = new HydraSlotReel(0, symbols, reelProbs[iReelID], 1, r1, true);
		HydraSlotReel reel2 = new HydraSlotReel(1, symbols, reelProbs[iReelID], 1, r2, true);
		HydraSlotReel reel3 = new HydraSlotReel(2, symbols, reelProbs[iReelID], 1, r3, true);
		
		// Assign the handlers for the SUB reels
		reel1.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForStackedReel(iReelID));
		reel2.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForStackedReel(iReelID));
		reel3.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForStackedReel(iReelID));
		
		reel1.SetBounceEnabled(false);
		reel2.SetBounceEnabled(false);
		reel3.SetBounceEnabled(false);
		
		// This one is bounded by the positions of the individual reels in the middle columns
		float x = r1.x;
		float y = r1.y;
		float width = r1.w;
		// The column covers from the top of the first row to the bottom of the third. For example,
		// with r1.y=0, r3.y=2 and h=1, the height is 3.
		float height = (r3.y - r1.y + r1.h);
		
		PhantomRect r = new PhantomRect(x, y, width, height);
		
		// Set up the overarching stacked reel
		HydraStackedSlotReel spinningReel = new HydraStackedSlotReel(iReelID, symbols, reelProbs[iReelID], 3, r);
		spinningReel.SetNumberOfStackedReels(3);
		
		// Add the reels to the reel and set it up
		spinningReel.AttachSlotReel(0, reel1);
		spinningReel.AttachSlotReel(1, reel2);
		spinningReel.AttachSlotReel(2, reel3);
		
		// Finally, we have to do the symbol-position mapping
		spinningReel.SetMappingForAttachedReels();

		return spinningReel;
	}

	/// <summary>
	/// Do a skill stop.
	/// </summary>
	public override void DoSkillStop()
	{
		// Skill stop is ignored during a spin streak, because the reels there are stopped one by
		// one by CheckToStopNextReel.
		if (!bDoingSpinStreak) {
			base.DoSkillStop();
		}
	}
	
	/// <summary>
	/// Inits the celebrations.
	/// </summary>
	public override void InitCelebrations()
	{
		base.InitCelebrations();

	}
	
	/// <summary>
	/// Renders the symbol overlay layer
	/// </summary>
	public override void RenderSymbolOverlayLayer()
	{
		base.RenderSymbolOverlayLayer();
		
		pSprite_SoundDummy.Update();
		for (int i = 0; i < pList_WhiteFlash.Size(); i++) {
			pList_WhiteFlash.At(i).Update();
			pList_WhiteFlash.At(i).Draw();
		}
	}
	
	/// <summary>
	/// Returns whether the reels are in the process of respinning
	/// </summary>
	protected bool GetIsDoingRespin()
	{
		return bShouldDoRespin;
	}
	
	/// <summary>
	/// Returns the number of consecutive respins
	/// </summary>
	public int GetNumberOfConsecutiveRespins()
	{
		return iConsecutiveRespins;
	}
	
	/// <summary>
	/// Resets the spin basedt variables
	/// </summary>
	protected override void ResetSpinBasedVariables()
	{
		base.ResetSpinBasedVariables();
		
		// Set up the Respin-Specific Variables

		// SpinStreak things
		iSpinStreakBonusCount = 0;
		bDoingSpinStreak = false;
		bSpinStreaksComplete = false;
		bCalculatedLockedSymbolsThisSpin = false;
		
		// Get rid of the big sweeping payout
		if (!IsDoingFreeSpins) {
			m_bFilledPrepayoutBonusQueueThisSpin = true;
			m_bFilledPostpayoutBonusQueueThisSpin = true;
			m_bPaidOutThisSpin = true;
		} else {
			// Allow the process to continue naturally
			m_CurrentBonusStack.Last().m_bSetPayoutTasks = true;
		}

		
		iNumberOfSymbolsLockedLastSpin = 0;
		iNumberOfSymbolsLockedThisSpin = 0;
		iConsecutiveRespins = 0;
		pList_WhiteFlash.Clear();
		UnlockAllSymbols();
		
		ResetReelCheckArray();
	}
	
	protected override void EndPaylineCycling()
	{
		base.EndPaylineCycling();
		
		// Unlock all symbols
		if (!bGaffRespin) {
			UnlockAllSymbols();
		}
	}
	
	/// <summary>
	/// Unlocks all symbols and respins
	/// </summary>
	protected void UnlockAllSymbols()
	{
		HydraReelSet rs = pListReelSets.At(GetAppropriateReelSet());
		rs.ResetAllLockedReels();
		
		// Set all our local variables on HydraSpinStreakSlotGame.cs
		for (int i = 0; i < rs.GetNumberOfReels(); i++) {
			// Includes the unused row 0, so the whole array is cleared.
			for (int j = 0; j < rs.GetNumberOfVisibleRowsForReel(i)+1; j++) {
				bSymbolLocked[i][j] = false;
			}
		}
	}
	
	/// <summary>
	/// Returns whether or not the current screen is all symbol locked
	/// </summary>
	protected virtual bool AllSymbolsAreLocked()
	{
		bool bAllLocked = true;
		HydraReelSet rs = pListReelSets.At(GetAppropriateReelSet());
		for (int i = 0; i < rs.GetNumberOfReels(); i++) {									// Reels
			// Starts at row 1 because row 0 is never locked; starting at 0 would always return
			// false.
			for (int j = 1; j < rs.GetNumberOfVisibleRowsForReel(i)+1; j++) {				// Rows
				if (!bSymbolLocked[i][j]) {
					bAllLocked = false;
				}
			}
		}
		
		return bAllLocked;
	}
		
	/// <summary>
	/// Set the reel set and reels to payout.
	/// </summary>
	public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
	{
		base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);

	}
	
	/// <summary>
	/// Updates the spinning reel's state.
	/// </summary>
	public override void UpdateSpinningReelsState()
	{
		base.UpdateSpinningReelsState();
		
		// Continuously check the symbols
		CheckToStopNextReel();
		
	}
	
	/// <summary>
	/// Checks to stop the next reel.
	/// </summary>
	protected virtual void CheckToStopNextReel()
	{
		HydraReelSet rs = pListReelSets.At(GetAppropriateReelSet());
		
		bool bPreviousReelDone = true;
		for (int i = 0; i < rs.GetNumberOfReels(); i++) {
			// A locked reel counts as finished, but it does not stop the next reel while the reel
			// before it is still spinning. The flag is never set back to true inside the loop, so
			// every reel after that point waits too.
			if (rs.IsReelDoneSpinning(i) || rs.GetReel(i).GetIsReelLocked()) {
				if (i > 0 && rs.GetReel(i).GetIsReelLocked() && !rs.IsReelDoneSpinning(i-1)) {
					bPreviousReelDone = false;
				}
				
				// Check for 'no symbol locks'
				if (!bReelCheckedAfterStopping[i] && bPreviousReelDone) {
					bReelCheckedAfterStopping[i] = true;
					
					// If there are more reels after this one
					if (i < (rs.GetNumberOfReels()-1)) {
						// Each finished reel stops the one to its right, which makes the reels
						// stop from left to right.
						StopSpinStreakStackedReels(i+1, false);
					}
				}
			}
		}
	}
	
	protected virtual void ResetReelCheckArray()
	{
		for (int i = 0; i < bReelCheckedAfterStopping.Length; i++) {
			bReelCheckedAfterStopping[i] = false;
		}
	}
	
	/// <summary>
	/// Determines whether we are going to, or should respin at all
	/// </summary>
	protected virtual bool WillWeRespin()
	{
		bool bDoRespin = false;
		
		// Calculate first lock for symbols
		int iSetID = GetAppropriateReelSet();
		HydraReelSet rs = pListReelSets.At(iSetID);
		PhantomArrayList<WinningLineInfo> pList_PayLineInfo = rs.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
		
		// Setting for the NEXT spin
		iNumberOfSymbolsLockedLastSpin = iNumberOfSymbolsLockedThisSpin;
		
		int iCount = 0;
		for (int i = 0; i < pList_PayLineInfo.Size(); i++) {
			WinningLineInfo info = pList_PayLineInfo.At(i);
			int iPayline = info.paylineIndex;
			iCount = info.winningSymbolCount;
			if (iPayline >= 0) {
				// 0-indexed array of y-values
				int[] vertices = rs.GetPaylineShape(iPayline);			// The vertices of the winning payline
				
				// Step through all the symbols
				for (int k = 0; k < iCount; k++) {
					int iRow = vertices[k];
					if (!bSymbolLocked[k][iRow]) {
						bDoRespin = true;
					}
				}
			}
		}
		
		// Check for bonus symbol wins as well
		int iNumAvailBonus = GetTotalNumberOfSymbolsOnAllReelSets(GetBonusSymbol(), true);	
		if (iNumAvailBonus >= 3) {
			for (int i = 0; i < rs.GetNumberOfReels(); i++) {
				HydraStackedSlotReel curReel = (HydraStackedSlotReel)rs.GetReel(i);
				for (int j = 0; j < curReel.GetNumberOfStackedReels(); j++) {
					int actualPosition = j+1;
					if (rs.GetSymbolImageIndex(i, actualPosition) == GetBonusSymbol()) {
						if (!bSymbolLocked[i][actualPosition]) {
							bDoRespin = true;
						}
					}
				}
			}
		}
		
		return bDoRespin;
	}
	
	/// <summary>
	/// Determines whether all count-up, celebration, and spin logic has completed
	/// </summary>
	protected override bool IsCountupAndSpinCompleted()
	{
		bool bIsCountupAndSpinCompleted = base.IsCountupAndSpinCompleted();
		bool bRet = bIsCountupAndSpinCompleted && !pSlotCelebrationManager.IsWinAmountAdjusting();
		
		// If Gaff Respins is on, we ignore the celebration logic
		if (bGaffRespin) {
			// While a forced respin is active this returns true, so the game skips the wait for
			// the win count-up to finish.
			bRet = !bIsCountupAndSpinCompleted && bGaffRespin ? true : bIsCountupAndSpinCompleted;
		}
			
		return bRet;
	}
}
}
