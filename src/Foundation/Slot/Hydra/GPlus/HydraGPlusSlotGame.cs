/*
 * Runs a two-reel-set slot game: set 0 for normal spins and set 1 for free spins, switched by
 * CalibrateFreeSpins and CalibrateNormalSpins. Each reel's landing event stops the next reel,
 * counts reels that show bonus symbols, and can start a highlighted anticipation stop on the
 * following reel. After the reels land, bonus entries identified by integer IDs are queued:
 * free-spin entry, click-to-continue, retrigger, tally, exit and five-of-a-kind. InitBonus and
 * UpdateBonus dispatch on the current ID to per-bonus hooks that subclasses override. Per-spin
 * counters and flags are cleared in ResetSpinBasedVariables, and PostSpinCleanup clears any
 * anticipation left running.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus
{
	/// <summary>
	/// A Hydra reel game with bonus-symbol anticipation, free spins, retriggers and five-of-a-kind handling.
	/// </summary>
	public abstract class HydraGPlusSlotGame : HydraReelSlotGame
	{
		#region Member Variables
		/// <summary>
		/// Counts reels, not symbols: HandlePossibilityOfBonusSymbolLanding adds one per landed
		/// reel showing a bonus symbol, however many it shows.
		/// </summary>
		protected int iNumberOfBonusSymbolsLanded = 0;
		/// <summary>
		/// Set when a trigger happens during free spins, so AddPostPayBonusRoundsToQueue does not
		/// queue the tally and exit on that spin.
		/// </summary>
		protected bool bHasRetriggered = false;
		
		/// <summary>
		/// Both start at -1 and must be set by a subclass before InitPhantomSprites and
		/// InitReelSet, because -1 would make the anticipation array creation throw and the reel
		/// loops run zero times.
		/// </summary>
		protected int iNumberOfReels = -1;
		protected int iNumberOfRows = -1;
		
		protected HydraGPlusAssetMap assetMap_GPlus;
		protected HydraGPlusSoundAssetMap assetMap_GPlusSounds;
		
		/// <summary>
		/// One anticipation sprite per reel, indexed by reel ID and hidden by a fade level of 0
		/// until DoReelAnticipation shows it.
		/// </summary>
		protected PhantomSprite[] pSprites_FullReelAnticipation;
		
		/// <summary>
		/// Index of the storyboard track being played; it stays -1 until StartStoryboardMusic picks
		/// one.
		/// </summary>
		protected int iCurrentReelSpinTrack;
		protected RandomWithoutRepeat RWOR_StoryboardRandomizer;
		
		/// <summary>
		/// Set on the first click during five-of-a-kind so later clicks are ignored and the payout
		/// check waits for the dummy timer.
		/// </summary>
		protected bool bSkipFoaK = false;
		
		/// <summary>
		/// Delay passed to StopReel when one reel's landing stops the next reel.
		/// </summary>
		protected float fBaseReelStopTime;

        /// <summary>
        /// Holds the last delegate built by GetHandlerFunctionForReelSet.
        /// </summary>
        public HydraReelSet.DelegateHandleReelLandedEvent handler;
        
        /// <summary>
        /// Used only as a timer: UpdateFiveOfAKind queues a dummy action on it and
        /// RenderGameOverlay updates it each frame.
        /// </summary>
        protected PhantomSprite pSprite_DummyTimer = new PhantomSprite();
        /// <summary>
        /// Shared by the symbols of every reel set built in InitReelSet.
        /// </summary>
        protected RenderTransform rt_ControlSprite = new RenderTransform();
		#endregion Member Variables
		
		#region Asset Management
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			
			iCurrentReelSpinTrack = -1;
			// The no-repeat randomizer supplies the storyboard track indexes used by
			// StartStoryboardMusic.
			RWOR_StoryboardRandomizer = new RandomWithoutRepeat(0, 9);
		}
		
		public override void InitAssetBundles( Dictionary<String, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight )
		{
			base.InitAssetBundles( pLoadedBundles, stageWidth, stageHeight );
			
			// Both bundles are looked up by exact key; the dictionary indexer throws
			// KeyNotFoundException if either bundle was not loaded.
			assetMap_GPlus = new HydraGPlusAssetMap( pLoadedBundles["HydraGPlus.unity3d"], stageWidth, stageHeight );
			assetMap_GPlusSounds = new HydraGPlusSoundAssetMap( pLoadedBundles["HydraGPlusSounds.unity3d"], stageWidth, stageHeight );
		}
		
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			
			int iIndex = 0;
			
			// One sprite per reel is built, each hidden and scaled by the overridable X and Y
			// factors.
			pSprites_FullReelAnticipation = new PhantomSprite[iNumberOfReels];
			
			for (iIndex = 0; iIndex < iNumberOfReels; iIndex++)
			{
				pSprites_FullReelAnticipation[iIndex] = new PhantomSprite( GetAnticipationAnimTileMap() );
				pSprites_FullReelAnticipation[iIndex].SetFadeLevel( 0f );
				pSprites_FullReelAnticipation[iIndex].SetXScale( GetAnticipationXScale() );
				pSprites_FullReelAnticipation[iIndex].SetYScale( GetAnticipationYScale() );
			}
		}
		
		public virtual AnimatingTileMap GetAnticipationAnimTileMap()
		{
			// Called once per reel sprite, each call cloning the shared animation.
			return assetMap_GPlus.pAnim_FullReelAnticipation.Clone();
		}
		#endregion Asset Management
		
		#region Coordinate Management
		protected override void InitBaseGameCoords()
		{
			base.InitBaseGameCoords();
			
			// Replaces entries 0 and 1 after the base fills the list.
			pList_HydraBaseCoords[0] = new PhantomRect( 0.125f, 0.016666668f, 0.75f, 0.8333333f );
			pList_HydraBaseCoords[1] = new PhantomRect( 0.365625f, 0.7236111f, 0.24765626f, 0.036111113f );
		}

		protected override void InitPaychartCoords()
		{
			base.InitPaychartCoords();
			
			// Entries 0 to 2 place the previous, return and next buttons and entry 3 places the
			// help background, as used in InitPaycharts.
			pList_HydraPaychartCoords[0] = new PhantomRect( 0.34609374f, 0.78194445f, 0.0375f, 0.030555556f );
			pList_HydraPaychartCoords[1] = new PhantomRect( 0.44296876f, 0.78055555f, 0.11484375f, 0.034722224f );
			pList_HydraPaychartCoords[2] = new PhantomRect( 0.6171875f, 0.78194445f, 0.0375f, 0.030555556f );
			pList_HydraPaychartCoords[3] = new PhantomRect( 0.33671874f, 0.7722222f, 0.32734376f, 0.06111111f );
		}
		#endregion Coordinate Management
		
		#region Paychart Management
		public override void InitPaycharts()
		{
			//create our paychart
			m_pPaychartObject = GetNewHydraPaychart();
			// Help pages are drawn over the reel plate area.
			m_pPaychartObject.SetPayglassDrawRect( GetReelPlateDrawRect() );
			
			//help interface background
			m_pPaychartObject.AddElementTexture( assetMap_GPlus.pTexture_HelpInterface, pList_HydraPaychartCoords[3], 0, true );
			
			//previous
			m_pPaychartObject.ActivateNavigationButton( 0, assetMap_GPlus.pTexture_HelpInterfaceNavigation_Previous, pList_HydraPaychartCoords[0], pList_HydraPaychartCoords[0].Center(), assetMap_HydraBase.pSample_helpPrevious );
			
			//return to game button
			m_pPaychartObject.ActivateNavigationButton( 1, assetMap_GPlus.pTexture_HelpInterfaceNavigation_ReturnToGame, pList_HydraPaychartCoords[1], pList_HydraPaychartCoords[1].Center(), assetMap_HydraBase.pSample_helpReturnToGame );
			
			//next
			m_pPaychartObject.ActivateNavigationButton( 2, assetMap_GPlus.pTexture_HelpInterfaceNavigation_Next, pList_HydraPaychartCoords[2], pList_HydraPaychartCoords[2].Center(), assetMap_HydraBase.pSample_helpNext );
			
			//sound to play when the paychart opens
			m_pPaychartObject.SetPaychartOpenSound( assetMap_HydraBase.pSample_help );
			
		}
		#endregion Paychart Management
		
		#region Assets/Variables
		
		/// <summary>
		/// Builds a new reel set for each call and appends it to pListReelSets; because later code
		/// indexes that list by set ID, sets must be created in ID order starting at 0.
		/// </summary>
		protected override void InitReelSet( int iSetID, Int64 betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs )
		{
			base.InitReelSet( iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs );
			
			HydraReelSet pReelSet;
			int iReelID = 0;
			float fPaylineSymbolThickness = 9f;
			
			//setup our reels for the round.
			pReelSet = new HydraReelSet( ShowAsCash );
			// Landing events for this set go to the delegate chosen by set ID, so set 0 and set 1
			// can be handled differently by overrides.
			pReelSet.AttachHandleReelLandedEventDelegate( GetHandlerFunctionForReelSet( iSetID ) );
			pReelSet.AttachGetMultiplierForPayoutDelegate( GetMultiplierForPayout );
			pReelSet.SetReelSetID( iSetID );
			pReelSet.AttachPaylineShapes( paylines );
			pReelSet.AttachPaylineColors( paylineColors );
			pReelSet.SetBetPerLine( betPerLine );
			pReelSet.SetPaylinesBetCount( m_iPaylinesBetCount );
			
			for (iReelID = 0; iReelID < iNumberOfReels; iReelID++)
			{
				// Each reel takes its own probability row, reelProbs[iReelID], so reelProbs needs
				// at least iNumberOfReels rows.
				HydraSlotReel pCurReel = new HydraSlotReel( iReelID, symbols, reelProbs[iReelID], iNumberOfRows, GetRectForReel( iSetID, iReelID ), true );
				// Every reel scales toward the center of the rectangle that bounds all reels of
				// the set.
				pCurReel.SetMinimumScalePosition( GetRectForAllReels( iSetID ).Center() );
				pReelSet.Add( pCurReel );
			}
			
			// All sets share rt_ControlSprite, so changing it affects the symbols on every set.
			pReelSet.SetRenderTransformForSymbols( rt_ControlSprite );
			
			HydraPaylineRenderer hpr2 = GetPaylineRenderer();
			// Paylines and their highlighters both use a thickness of 9.
			hpr2.SetPaylineThickness( fPaylineSymbolThickness );
			hpr2.SetHighlighterThickness( fPaylineSymbolThickness );
			pReelSet.AttachPaylineRenderer( hpr2 );
			
			// The free-spin set starts hidden and inactive and does not broadcast line info; every
			// other ID starts active, and CalibrateFreeSpins later swaps the two.
			if ( iSetID == 1 )
			{
				pReelSet.SetIsActive( false );
				pReelSet.SetIsVisible( false );
				pReelSet.SetDoBroadcastLineInfo( false );
			}
			else
			{
				pReelSet.SetIsActive( true );
				pReelSet.SetIsVisible( true );
				pReelSet.SetDoBroadcastLineInfo( true );
			}
			
			pReelSet.Init();
			
			pListReelSets.Add( pReelSet );
		}
		
		protected virtual HydraPaylineRenderer GetPaylineRenderer()
		{
			return new HydraPaylineRenderer( assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable );
		}
		
		//similar to HydraSlotGame, but we need to use our game-related functions
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			
			// Replaces whatever manager the base created.
			pSlotCelebrationManager = new HydraSlotCelebrations( ShowAsCash );
		}
		
		public virtual HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet( int reelSetID )
		{
			// Only IDs 0 and 1 build a new delegate; any other ID returns whatever was stored in
			// handler last, which is null before the first call.
			switch( reelSetID )
			{
				case 0: handler = new HydraReelSet.DelegateHandleReelLandedEvent(HandleReelLandedEventForMainSet); break;
				case 1: handler = new HydraReelSet.DelegateHandleReelLandedEvent(HandleReelLandedEventForFreeSet); break;
			}
			return handler;
		}
		
		/// <summary>
		/// Runs once per reel as it lands, and each landing stops the next reel, so the reels stop
		/// one after another from reel 0 upward.
		/// </summary>
		public override void HandleReelLandedEvent( int iSetID, int iReelID )
		{
			base.HandleReelLandedEvent( iSetID, iReelID );
			
			if ( m_bDoingAnticipation )
			{
				// Called for the landed reel whether or not that reel was the one anticipated,
				// since the flag stays set until PostSpinCleanup.
				StopReelAnticipation( iSetID, iReelID );
			}
			
			if ( iReelID < iNumberOfReels - 1 )
			{
				// Must come before the bonus check so that DoReelAnticipation's StopReel for the
				// same reel is issued after this one.
				pListReelSets[iSetID].StopReel( iReelID + 1, fBaseReelStopTime );
			}
			
			// Skips the check once too few reels remain for a trigger. With 5 reels: reel 2 with
			// no bonus reels gives 5-2+0=3 and is checked; reel 3 with none gives 2 and is
			// skipped, so a bonus landing there is not counted either.
			if ( (iNumberOfReels - iReelID + iNumberOfBonusSymbolsLanded) > 2 )
			{
				HandlePossibilityOfBonusSymbolLanding( iSetID, iReelID );
			}
			
			// The stop sound plays for every reel, after any bonus landing sound from the check
			// above.
			PlayReelStop();
		}
		
		protected virtual bool GameDoesAdjacentBonusTriggers()
		{
			return false;
		}
		
		/// <summary>
		/// Counts this reel if it shows a bonus symbol, then starts anticipation on the next reel
		/// once enough reels have landed one.
		/// </summary>
		protected virtual void HandlePossibilityOfBonusSymbolLanding( int iSetID, int iReelID )
		{
			if ( GetNumberOfBonusSymbolsOnReel( iSetID, iReelID ) > 0 )
			{
				PlayBonusLanding( iSetID, iReelID );
				iNumberOfBonusSymbolsLanded++;
			}
			
			// With the default trigger of 3, anticipation starts after the second bonus reel; for
			// a game that needs adjacent triggers, it also requires every reel so far to have one,
			// e.g. reel 1 with 2 counted reels gives 1+1==2.
			if ( iNumberOfBonusSymbolsLanded >= GetNumberOfBonusSymbolsNecessaryToShowAnticipation() )
			{
				//make sure we can trigger first
				if ( !GameDoesAdjacentBonusTriggers() || (iReelID + 1 == iNumberOfBonusSymbolsLanded) )
				{
					// For the last reel this targets an index past the end, which
					// DoReelAnticipation ignores.
					DoReelAnticipation( iSetID, iReelID + 1);
				}
			}
		}
		
		/// <summary>
		/// Both set handlers route to the same logic; subclasses can override either one to treat
		/// the main set and the free-spin set differently.
		/// </summary>
		protected virtual void HandleReelLandedEventForMainSet( int iSetID, int iReelID )
		{
			HandleReelLandedEvent( iSetID, iReelID );
		}
		
		protected virtual void HandleReelLandedEventForFreeSet( int iSetID, int iReelID )
		{
			HandleReelLandedEvent( iSetID, iReelID );
		}

		protected virtual void PlayBonusLanding( int iSetID, int iReelID )
		{
			//games play their own bonus landing sound here
		}
		
		protected virtual void PlayReelStop()
		{
			assetMap_HydraBase.pSample_reelstop.Play();
		}
		
		
		#region Bonus Managaement
		/// <summary>
		/// Rows are read as 1 to iNumberOfRows. When OneTriggerSymbolPerReelMax is true, the loop
		/// stops at the first bonus symbol, so a reel counts at most 1.
		/// </summary>
		protected virtual int GetNumberOfBonusSymbolsOnReel( int iSetID, int iReelID )
		{
			int iNumBonusSymbols = 0;
			
			int iRowID = 0;
			
			for ( iRowID = 1; iRowID <= iNumberOfRows; iRowID++ )
			{
				HydraSymbol pCurSymbol = pListReelSets[iSetID].GetHydraSymbolImage( iReelID, iRowID );
				if ( pCurSymbol.IsBonusSymbol() )
				{
					iNumBonusSymbols++;
					if ( OneTriggerSymbolPerReelMax() )
					{
						break;
					}
				}
			}
			
			return iNumBonusSymbols;
		}
		
		protected virtual bool OneTriggerSymbolPerReelMax()
		{
			return false;
		}
		
		/// <summary>
		/// Sums every reel without the adjacency rule, unlike the trigger count below.
		/// </summary>
		protected virtual int GetTotalNumberOfBonusSymbolsOnReels( int iSetID )
		{
			int iNumBonusSymbols = 0;
			
			int iReelID = 0;
			for ( iReelID = 0; iReelID < iNumberOfReels; iReelID++ )
			{
				iNumBonusSymbols += GetNumberOfBonusSymbolsOnReel( iSetID, iReelID );
			}
			
			return iNumBonusSymbols;
		}
		
		protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus( int iSetID )
		{
			int iSymbolCount = 0;
			
			// Passing iNumberOfReels makes the count run over all reels.
			iSymbolCount = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel( iSetID, iNumberOfReels );
			
			return iSymbolCount;
		}
		
		/// <summary>
		/// Counts bonus symbols on reels 0 to iCurReelID-1. In adjacent mode it stops at the first
		/// reel where the running total differs from the reels seen: counts 1,1,0,1 give 2, because
		/// reel 2 leaves the total at 2 instead of 3.
		/// </summary>
		protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel( int iSetID, int iCurReelID )
		{
			int iNumBonusSymbols = 0;
			
			int iReelID = 0;
			for ( iReelID = 0; iReelID < iCurReelID; iReelID++ )
			{
				iNumBonusSymbols += GetNumberOfBonusSymbolsOnReel( iSetID, iReelID );
				
				//if the game does adjacent bonus triggers, we need to exit the loop once the pattern is broken.
				if ( GameDoesAdjacentBonusTriggers() && ( iReelID + 1 != iNumBonusSymbols ) )
				{
					break;
				}
			}
			
			return iNumBonusSymbols;
		}
		#endregion Bonus Management
		
		#region Reel Anticipation Management
		protected virtual float GetAnticipationXScale()
		{
			return 1f;
		}
		
		protected virtual float GetAnticipationYScale()
		{
			return 1f;
		}
		
		protected virtual float GetAnticipationYOffset()
		{
			return 0f;
		}
		
		protected virtual void DoReelAnticipation( int iSetID, int iReelID )
		{
			// Nothing is shown during insta-spins or skill stops, or for a reel index past the
			// last reel.
			if ( bInstaSpinsEnabled || m_bDoingSkillStop || iReelID > iNumberOfReels - 1 )
			{
				return;
			}
			
			float fCurTime = PhantomUtil.PhantomGetTimeMS();
			
			// This flag makes each later landing call StopReelAnticipation, and PostSpinCleanup
			// clears it.
			m_bDoingAnticipation = true;
			
			pSprites_FullReelAnticipation[iReelID].SetFadeLevel( 1.0f );
			// Centres the sprite on the reel's rectangle, shifted down by the overridable Y
			// offset.
			pSprites_FullReelAnticipation[iReelID].SetMidPositionXY( GetRectForReel( iSetID, iReelID).Center().x, GetRectForReel( iSetID, iReelID).Center().y + GetAnticipationYOffset() );
			pSprites_FullReelAnticipation[iReelID].QueueStartAnimation( fCurTime );
			
			// Issues a second stop for this reel with the anticipation delay, after the base-delay
			// stop from HandleReelLandedEvent.
			pListReelSets[iSetID].StopReel( iReelID, GetAnticipationStopDelay() );
			
			PlayAnticipationSound();
		}
		
		protected virtual int GetNumberOfBonusSymbolsToTriggerFreeSpins()
		{
			return 3;
		}
		
		protected virtual int GetNumberOfBonusSymbolsNecessaryToShowAnticipation()
		{
			// Anticipation starts one bonus reel short of the trigger count; with the default of 3
			// that is after 2 reels.
			return GetNumberOfBonusSymbolsToTriggerFreeSpins() - 1;
		}
		
		protected virtual float GetAnticipationStopDelay()
		{
			return 1500f;
		}
		
		protected virtual void StopReelAnticipation( int iSetID, int iReelID )
		{
			float fCurTime = PhantomUtil.PhantomGetTimeMS();
			
			// DoReelAnticipation never shows a sprite during insta-spins, so only the sound is
			// stopped then.
			if ( ! bInstaSpinsEnabled )
			{
				pSprites_FullReelAnticipation[iReelID].ClearActionsQueue();
				pSprites_FullReelAnticipation[iReelID].SetFadeLevel( 0f );
				pSprites_FullReelAnticipation[iReelID].QueueStopAnimation( fCurTime );
			}
			
			StopAnticipationSound();
		}
		
		protected virtual void RenderPreAnticipationLayer()
		{
			//optional, some games need to render the sunray below everything
		}
		
		/// <summary>
		/// Every reel's sprite is updated and drawn each frame; hidden ones are still drawn at fade
		/// level 0.
		/// </summary>
		protected virtual void RenderAnticipationLayer()
		{
			int iIndex = 0;
			for ( iIndex = 0; iIndex < iNumberOfReels; iIndex++ )
			{
				pSprites_FullReelAnticipation[iIndex].Update();
				
				pSprites_FullReelAnticipation[iIndex].Draw();
}
		}
		
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			
			RenderPreAnticipationLayer();//optional layer
			// Called after the base symbol overlay, so the anticipation layers are drawn over the
			// reels.
			RenderAnticipationLayer();//definitely rendered above reels.
		}
		
		protected virtual PhantomSample GetAnticipationSound()
		{
			return null;
		}
		
		/// <summary>
		/// Both play and stop do nothing while the game supplies no anticipation sound.
		/// </summary>
		protected virtual void PlayAnticipationSound()
		{
			if ( GetAnticipationSound() != null )
			{
				GetAnticipationSound().Play();
			}
		}
		
		protected virtual void StopAnticipationSound()
		{
			if ( GetAnticipationSound() != null )
			{
				GetAnticipationSound().Stop();
			}
		}
		
		/// <summary>
		/// Hides all reels' sprites at once, unlike StopReelAnticipation which handles a single
		/// reel.
		/// </summary>
		protected virtual void StopAllAnticipations()
		{
			float fCurTime = PhantomUtil.PhantomGetTimeMS();
			
			int iIndex = 0;
			for ( iIndex = 0; iIndex < iNumberOfReels; iIndex++ )
			{
				pSprites_FullReelAnticipation[iIndex].ClearActionsQueue();
				pSprites_FullReelAnticipation[iIndex].QueueStopAnimation( fCurTime );
				pSprites_FullReelAnticipation[iIndex].SetFadeLevel( 0f );
			}
			
			StopAllAnticipationSounds();
		}
		
		protected virtual void StopAllAnticipationSounds()
		{
			//not needed all the time
		}
		#endregion Reel Anticipation Management
		
		#region Spin Management
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			
			// Clears the landed-bonus count, the retrigger flag and the five-of-a-kind click flag
			// before each spin.
			iNumberOfBonusSymbolsLanded = 0;
			bHasRetriggered = false;
			bSkipFoaK = false;
		}

		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			
			// Anticipation left running at the end of a spin is cleared here, and the flag is
			// reset so the next spin starts clean.
			if ( m_bDoingAnticipation )
			{
				StopAllAnticipations();
				m_bDoingAnticipation = false;
			}
		}
		#endregion Spin Management
		
		#region Payout Management
		protected virtual int GetAppropriateReelSet()
		{
			if ( IsDoingFreeSpins )
			{
				return 1;
			}
			
			return 0;
		}
		
		/// <summary>
		/// Builds one SPECIFIC_SYMBOLS line holding the bonus symbols of the given set and stores
		/// it on pBonusInfo; it is added to the reel set's winning lines only when the bonus asks
		/// to show payline info.
		/// </summary>
		protected virtual void SetWinningLinesForBonus( BonusInformation pBonusInfo, int iSetIDToQuery )
		{
			PhantomArrayList<HydraSymbol> symbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol pHydraSymbol = null;
			int iSetID = iSetIDToQuery;
			
			int iReelID = 0, iRowID = 0;
			
			WinningLineInfo line = new WinningLineInfo();
			line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			
			//we need to go until the end of the game and get all relevant symbols
			for ( iReelID = 0; iReelID < pListReelSets[iSetID].GetNumberOfReels(); iReelID++ )
			{
				//number of triggering bonus symbols on the reels before this one
				int iBonusSymbolsToCheck = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel( iSetID, iReelID );
				
				for ( iRowID = 1; iRowID < pListReelSets[iSetID].GetNumberOfVisibleRowsForReel( iReelID ) + 1; iRowID++ )
				{
					pHydraSymbol = pListReelSets[iSetID].GetHydraSymbolImage( iReelID, iRowID );
					if ( pHydraSymbol.IsBonusSymbol() )
					{
						// In adjacent mode, a reel's bonus symbols count only if every earlier
						// reel added exactly one: at reel 2, counts 1,1 give 2==2 and the symbols
						// are kept, while counts 1,0 give 1 and they are skipped.
						if ( GameDoesAdjacentBonusTriggers() )
						{
							if ( iBonusSymbolsToCheck != iReelID )
							{
								continue;
							}
						}
						
						line.AddSymbolOfInterest( iReelID, iRowID );
						// Overwritten on each match, so the line ends with the last bonus symbol
						// found.
						line.SetWinningHydraSymbol( pHydraSymbol );
						symbols.Add( pHydraSymbol );
					}
				}
			}
			
			line.winningSymbolCount = symbols.Size();
			line.SetSymbolsInPayline( symbols );
			// Fixed orange paybox, RGB 253,140,0 scaled to 0..1.
			line.payboxColor = new PhantomColor( 253/255.0f, 140/255.0f, 0/255.0f, 1f );
			
			if ( pBonusInfo.bNeedsToShowPaylineInfo )
			{
				pListReelSets[iSetID].AddWinningLine( line );
			}
			
			pBonusInfo.line = line;
		}
		#endregion Payout Management
		
		#region Bonusing
		//bonus container
		protected override void AddPrePayBonusRoundsToQueue( PhantomArrayList<BonusInformation> theQueue )
		{
			//setup our pre-payout bonuses. (zooms, effects, whatever)
			
			base.AddPrePayBonusRoundsToQueue( theQueue );
			
			//do freespins
			if ( FreeSpinTriggerConditionsMet() )
			{
				// A first trigger queues the transition-in (93) before the free-spin entry (92); a
				// trigger during free spins only sets the retrigger flag and queues 95.
				if ( ! IsDoingFreeSpins )
				{
					AddTransInBonusToQueue( theQueue );
					AddFreeSpinsBonusToQueue( theQueue );
				}
				else
				{
					bHasRetriggered = true;
					AddRetriggerBonusToQueue( theQueue );
				}
			}
			
			//do five of a kind stuff. needs to be on the end of the list so it'll animate on top
			if ( IsThereAtLeastOneFiveOfAKindPayline() && ! bInstaSpinsEnabled && ! IsForceQuittingFreeSpins && ! (pSlotCelebrationManager as HydraGPlusSlotCelebrations).IsCelebrationPossible( GetTotalBetAmount( true ), GetDummyTotalWinAmount() ) )
			{
				AddFiveOfAKindBonusToQueue( theQueue );
			}
			
			
		}
		
		protected virtual bool FreeSpinTriggerConditionsMet()
		{
			// Uses the free-spin set during free spins and the main set otherwise, with the
			// adjacency rule applied.
			return GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus( GetAppropriateReelSet() ) >= GetNumberOfBonusSymbolsToTriggerFreeSpins();
		}
		
		/// <summary>
		/// Queues the bonuses that run after payout: the tally and exit at the end of free spins,
		/// and the after-transition step on a first trigger.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue( PhantomArrayList<BonusInformation> theQueue )
		{
			//setup our post-payout bonuses.
			
			base.AddPostPayBonusRoundsToQueue( theQueue );
			
			//free spins transitions outbound:
			if ( IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered )
			{
				AddTallyBonusToQueue( theQueue );
				AddTransOutBonusToQueue( theQueue );
			}
			
			// Pairs with the transition-in queued before payout on the same trigger.
			if ( FreeSpinTriggerConditionsMet() && ! IsDoingFreeSpins )
			{
				AddAfterTransitionBonusToQueue( theQueue );
			}
		}
		
		protected virtual float GetTimeToShowTriggeredForBonus( int iBonusID )
		{
			// These IDs show for only 10, so 93 and unlisted IDs get 3000, or 10 during
			// insta-spins.
			switch( iBonusID )
			{
				case 92://fs.click to continue text easeout
				case 94://fs transition out easeout
				case 95://fs retrigger easeout
				case 97://click to continue easeout
				case 98://5ofakind easeout
				case 96://tally easeout
				case 99: return 10f;
			}
			
			float fVal = 3000f;
			
			if ( bInstaSpinsEnabled )
			{
				fVal = 10f;
			}
			
			return fVal;
		}
		
		protected virtual float GetTimeToTransitionOutOfForBonus( int iBonusID )
		{
			// Here 98 is the listed-in-the-other-table ID left out, so five-of-a-kind transitions
			// out over 3000, or 10 during insta-spins.
			switch( iBonusID )
			{
				case 92://fs.click to continue text easein
				case 93://fs.transition in easein
				case 94://fs transition out effect
				case 95://fs retrigger easein
				case 97://click to continue easein
				case 96://tally - easein
				case 99://after transition easein
				{
					return 10f;
				}
			}
			
			float fVal = 3000f;
			
			if ( bInstaSpinsEnabled )
			{
				fVal = 10f;
			}
			
			return fVal;
		}
		
		/// <summary>
		/// The base awards no spins for either a trigger or a retrigger; games override both
		/// counts.
		/// </summary>
		protected virtual int GetNumberOfFreeSpinsAwarded( int iSetID )
		{
			return 0;
		}
		
		protected virtual int GetNumberOfRetriggerSpinsAwarded()
		{
			return 0;
		}
		
		//FreeSpin State 1 - transition into free spins
		protected virtual void AddTransInBonusToQueue( PhantomArrayList<BonusInformation> theQueue )
		{
			BonusInformation transitionIn = new BonusInformation();
			transitionIn.bHideHUDItems = false;
			transitionIn.bNeedsToShowPaylineInfo = false;
			transitionIn.bNeedToShowTriggeredText = true;
			transitionIn.eTaskType = BonusRoundTasks.BONUS;
			transitionIn.iUniqueID = 93;
			transitionIn.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus( transitionIn.iUniqueID );
			transitionIn.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus( transitionIn.iUniqueID );
			transitionIn.m_bUsePayoutTaskQueue = false;
			transitionIn.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			// The line is built for the trigger symbols but not shown, since payline info is off
			// for this entry.
			SetWinningLinesForBonus( transitionIn, GetAppropriateReelSet() );
			
			AddBonusToQueue( transitionIn, theQueue );
		}
		
		//FreeSpin State 1 - after transition into free spins but before the appearance of the number.
		protected virtual void AddFreeSpinsBonusToQueue( PhantomArrayList<BonusInformation> theQueue )
		{
			// Entry 92 holds its own task queue with click-to-continue (97), and it is the entry
			// that carries the spin count and shows the trigger symbols' line.
			BonusInformation freeSpinInformation = new BonusInformation();
			freeSpinInformation.bHideHUDItems = false;
			freeSpinInformation.bNeedsToShowPaylineInfo = true;
			freeSpinInformation.bNeedToShowTriggeredText = true;
			freeSpinInformation.eTaskType = BonusRoundTasks.FREE_SPINS;
			freeSpinInformation.iUniqueID = 92;
			freeSpinInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus( freeSpinInformation.iUniqueID );
			freeSpinInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus( freeSpinInformation.iUniqueID );
			freeSpinInformation.m_bUsePayoutTaskQueue = true;
			freeSpinInformation.iFreeSpinCount = GetNumberOfFreeSpinsAwarded( GetAppropriateReelSet() );
			freeSpinInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddClickToContinueBonusToFreeSpinsQueue( freeSpinInformation.m_TaskQueue );
			
			SetWinningLinesForBonus( freeSpinInformation, GetAppropriateReelSet() );
			
			AddBonusToQueue( freeSpinInformation, theQueue );
		}
		
		protected virtual void AddClickToContinueBonusToFreeSpinsQueue( PhantomArrayList<BonusInformation> theQueue )
		{
			BonusInformation clickToContinue = new BonusInformation();
			clickToContinue.bHideHUDItems = false;
			clickToContinue.bNeedsToShowPaylineInfo = false;
			clickToContinue.bNeedToShowTriggeredText = false;
			clickToContinue.eTaskType = BonusRoundTasks.BONUS;
			clickToContinue.iUniqueID = 97;
			clickToContinue.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus( clickToContinue.iUniqueID );
			clickToContinue.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus( clickToContinue.iUniqueID );
			clickToContinue.m_bUsePayoutTaskQueue = false;
			clickToContinue.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue( clickToContinue, theQueue );
		}
		
		protected virtual void AddRetriggerBonusToQueue( PhantomArrayList<BonusInformation> theQueue )
		{
			{
				BonusInformation reTrigger = new BonusInformation();
				reTrigger.bHideHUDItems = false;
				reTrigger.bNeedsToShowPaylineInfo = false;
				reTrigger.bNeedToShowTriggeredText = true;
				reTrigger.eTaskType = BonusRoundTasks.BONUS;
				reTrigger.iUniqueID = 95;
				reTrigger.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus( reTrigger.iUniqueID );
				reTrigger.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus( reTrigger.iUniqueID );
				reTrigger.m_bUsePayoutTaskQueue = false;
				reTrigger.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				AddBonusToQueue( reTrigger, theQueue );
			}
		}
		
		protected virtual void AddFiveOfAKindBonusToQueue( PhantomArrayList<BonusInformation> theQueue )
		{
			{
				BonusInformation fiveOfAKind = new BonusInformation();
				fiveOfAKind.bHideHUDItems = false;
				fiveOfAKind.bNeedsToShowPaylineInfo = false;
				fiveOfAKind.bNeedToShowTriggeredText = false;
				fiveOfAKind.eTaskType = BonusRoundTasks.BONUS;
				fiveOfAKind.iUniqueID = 98;
				fiveOfAKind.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus( fiveOfAKind.iUniqueID );
				fiveOfAKind.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus( fiveOfAKind.iUniqueID );
				fiveOfAKind.m_bUsePayoutTaskQueue = false;
				fiveOfAKind.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				AddBonusToQueue( fiveOfAKind, theQueue );
			}
		}
		
		protected virtual void AddTallyBonusToQueue( PhantomArrayList<BonusInformation> theQueue )
		{
			{
				BonusInformation theBonus = new BonusInformation();
				theBonus.bHideHUDItems = false;
				theBonus.bNeedsToShowPaylineInfo = false;
				theBonus.bNeedToShowTriggeredText = false;
				theBonus.eTaskType = BonusRoundTasks.BONUS;
				theBonus.iUniqueID = 96;
				theBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus( theBonus.iUniqueID );
				theBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus( theBonus.iUniqueID );
				theBonus.m_bUsePayoutTaskQueue = false;
				theBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				AddBonusToQueue( theBonus, theQueue );
			}
		}
		
		protected virtual void AddTransOutBonusToQueue( PhantomArrayList<BonusInformation> theQueue )
		{
			{
				BonusInformation theBonus = new BonusInformation();
				theBonus.bHideHUDItems = false;
				theBonus.bNeedsToShowPaylineInfo = false;
				theBonus.bNeedToShowTriggeredText = false;
				theBonus.eTaskType = BonusRoundTasks.BONUS;
				theBonus.iUniqueID = 94;
				theBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus( theBonus.iUniqueID );
				theBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus( theBonus.iUniqueID );
				theBonus.m_bUsePayoutTaskQueue = false;
				theBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				AddBonusToQueue( theBonus, theQueue );
			}
		}
		
		protected virtual void AddAfterTransitionBonusToQueue( PhantomArrayList<BonusInformation> theQueue )
		{
			{
				BonusInformation theBonus = new BonusInformation();
				theBonus.bHideHUDItems = false;
				theBonus.bNeedsToShowPaylineInfo = false;
				theBonus.bNeedToShowTriggeredText = false;
				theBonus.eTaskType = BonusRoundTasks.BONUS;
				theBonus.iUniqueID = 99;
				theBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus( theBonus.iUniqueID );
				theBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus( theBonus.iUniqueID );
				theBonus.m_bUsePayoutTaskQueue = false;
				theBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				AddBonusToQueue( theBonus, theQueue );
			}
		}
		
		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();
			
			// The bell plays only for the transition-in and retrigger entries, and only if the
			// game supplies a sample.
			if ( GetCurrentBonusID() == 95 || GetCurrentBonusID() == 93 )
			{
				if ( GetTriggeredBellSample() != null )
				{
					GetTriggeredBellSample().Play();
				}
			}
		}
		
		protected virtual PhantomSample GetTriggeredBellSample()
		{
			return assetMap_HydraBase.pSAmple_ZBELL_03a2;
		}
		
		//bonus container
		public override void InitBonus()
		{
			// Dispatches to a per-ID init hook; 92 has no hook here, and only the retrigger hook
			// does work in this class.
			base.InitBonus();
			
			//keys are inline. we need to initialize individual bonus information
			if ( GetCurrentBonusID() == 93 )
			{
				InitFSTransIn();
			}
			else if ( GetCurrentBonusID() == 97 )
			{
				InitFSClickToContinue();
			}
			else if ( GetCurrentBonusID() == 95 )
			{
				InitFSRetrigger();
			}
			else if ( GetCurrentBonusID() == 94 )
			{
				InitFSTransOut();
			}
			else if ( GetCurrentBonusID() == 98 )
			{
				InitFiveOfAKind();
			}
			else if ( GetCurrentBonusID() == 96 )
			{
				InitFSTallyBonus();
			}
			else if ( GetCurrentBonusID() == 99 )
			{
				InitAfterTransitionBonus();
			}
		}
		
		protected virtual void InitFSTransIn()
		{
			//no special init necessary
		}
		
		protected virtual void InitFSClickToContinue()
		{
			//no special init necessary
		}
		
		protected virtual void InitFSRetrigger()
		{
			//this should be called to increase the number of free spins
			AdjustNumberOfFreeSpins( GetNumberOfRetriggerSpinsAwarded(), true );
		}
		
		protected virtual void InitFSTransOut()
		{
			//no special init necessary
		}
		
		protected virtual void InitFiveOfAKind()
		{
			//no special init necessary
		}
		
		protected virtual void InitFSTallyBonus()
		{
			//session information must be updated from the spin response.
		}
		
		protected virtual void InitAfterTransitionBonus()
		{
			//no special init necessary
		}
		#endregion Bonusing
		
		//when FS are triggered normally, set the counter back to 0
		public override void InitFreeSpinsTriggered()
		{
			base.InitFreeSpinsTriggered();
			
			// Clears the bonus-reel count so it does not carry over into the first free spin.
			iNumberOfBonusSymbolsLanded = 0;
		}
		
		//if RSM gets stuck, this runs at the end.
		public override void TransitionOutOfFreeSpins()
		{
			base.TransitionOutOfFreeSpins();
			// Clears the free-spin win offset after the base transition has run.
			ClearFreeSpinWinOffset();
		}
				
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			
			// Dispatches each frame to a per-ID update hook; only five-of-a-kind does work in this
			// class.
			if ( GetCurrentBonusID() == 93 )
			{
				UpdateFSTransIn();
			}
			else if ( GetCurrentBonusID() == 97 )
			{
				UpdateFSClickToContinue();
			}
			else if ( GetCurrentBonusID() == 95 )
			{
				UpdateFSRetrigger();
			}
			else if ( GetCurrentBonusID() == 96 )
			{
				UpdateFSTallyBonus();
			}
			else if ( GetCurrentBonusID() == 94 )
			{
				UpdateFSTransOut();
			}
			else if ( GetCurrentBonusID() == 99 )
			{
				UpdateAfterTransitionBonus();
			}
			else if ( GetCurrentBonusID() == 98 )
			{
				UpdateFiveOfAKind();
			}
		}
		
		protected virtual void UpdateFSTransIn()
		{
			//no special update necessary
		}
		
		protected virtual void UpdateFSClickToContinue()
		{
			//no special update necessary
		}
		
		protected virtual void UpdateFSRetrigger()
		{
			//no special update necessary
		}
		
		protected virtual void UpdateFSTallyBonus()
		{
			//no special update necessary
		}
		
		protected virtual void UpdateFSTransOut()
		{
			//no special update necessary
		}

		protected virtual void UpdateAfterTransitionBonus()
		{
			//set up our bonus for the following gamestate
		}
		
		protected virtual void UpdateFiveOfAKind()
		{
			// The first mouse-up starts a 50 dummy action on the timer sprite and runs the
			// click-through hook; the flag blocks further clicks.
			if ( PhantomUtil.IsMouseButtonUp() && ! bSkipFoaK )
			{
				bSkipFoaK = true;
				pSprite_DummyTimer.QueueDummyAction( PhantomUtil.PhantomGetTimeMS(), 50f );
				
				DoFiveOfKindClickThrough();
			}
			
			// This method reaches CheckPayoutStatus only after a click, once the timer finishes,
			// and then calls it on every later update while the bonus is current.
			if ( pSprite_DummyTimer.ActionsComplete() && bSkipFoaK )
			{
				CheckPayoutStatus();
			}
		}
		
		protected virtual void DoFiveOfKindClickThrough()
		{
			//demo stuff, needed for licensing. etc.
		}
		#endregion Assets/Variables

		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			// During insta-spins the exit from free spins takes 10 instead of the base duration.
			return bInstaSpinsEnabled ? 10f : base.GetTransitionOutOfFreeSpinModeDuration();
		}

		public override void RenderBonusRound()
		{
			// Bonus rounds draw the full reel scene.
			RenderReelStuff();
		}
		
		
		protected virtual void RenderReelStuff()
		{
			// Draw order runs back to front: plate, meters and banners, symbols and overlays,
			// paylines, HUD text, game overlay, then celebrations on top.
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
		
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			// Advances the dummy timer used by UpdateFiveOfAKind, so that timer only runs while
			// the game overlay is rendered.
			pSprite_DummyTimer.Update();
		}
		
		public override void StartStoryboardMusic( float fFadeInTime )
		{
			// No new track starts during free spins, so iCurrentReelSpinTrack keeps the last track
			// chosen.
			if ( ! IsDoingFreeSpins )
			{
				iCurrentReelSpinTrack = RWOR_StoryboardRandomizer.GetNextIndex();
				assetMap_GPlusSounds.pSamples_StoryboardMusic[iCurrentReelSpinTrack].Play();
			}
		}
		
		public override void StopStoryboardMusic( float fFadeOutTime )
		{
			if ( ! bInstaSpinsEnabled && assetMap_GPlusSounds.pSamples_StoryboardMusic[iCurrentReelSpinTrack] != null && assetMap_GPlusSounds.pSamples_StoryboardMusic[iCurrentReelSpinTrack].IsPlaying() )
			{
				// Fades out only the current track, and only outside insta-spins and while it is
				// playing.
				assetMap_GPlusSounds.pSamples_StoryboardMusic[iCurrentReelSpinTrack].SetFadeOut( fFadeOutTime, -1f, 8 );
			}
		}
		
		protected virtual PhantomRect GetRectForReel( int iSetID, int iReelID )
		{
			// Default is the unit rectangle for every reel; games override it with real reel
			// positions.
			return new PhantomRect( 0f, 0f, 1f, 1f );
		}
		
		protected virtual PhantomRect GetRectForAllReels( int iSetID )
		{
			// Bounds all reels from reel 0's top-left to the last reel's bottom-right: reel 0 at
			// (0.1,0.2,0.1,0.5) and the last at (0.7,0.2,0.1,0.5) give (0.1,0.2,0.7,0.5).
			PhantomPoint pCorner1 = new PhantomPoint( GetRectForReel( iSetID, 0 ).x, GetRectForReel( iSetID, 0 ).y );
			PhantomPoint pCorner2 = new PhantomPoint( GetRectForReel( iSetID, iNumberOfReels - 1 ).x + GetRectForReel( iSetID, iNumberOfReels - 1 ).w, GetRectForReel( iSetID, iNumberOfReels - 1 ).y + GetRectForReel( iSetID, iNumberOfReels - 1 ).h );
			
			return new PhantomRect( pCorner1.x, pCorner1.y, pCorner2.x - pCorner1.x, pCorner2.y - pCorner1.y );
		}
		
		/**
		 * Returns whether the payline set has at least one combination that is a five-of-a-kind.
		 */
		protected bool IsThereAtLeastOneFiveOfAKindPayline()
		{
			return GetNumberOfFiveOfAKindPaylines() > 0;
		}
		
		/**
		 * Logic for determining whether a win is five of a kind (used for animation purposes)
		 */
		protected int GetNumberOfFiveOfAKindPaylines()
		{
			int iFoaKPaylines = 0;
			// Picks the same set as GetAppropriateReelSet, but without going through that
			// override.
			int iSetID = IsDoingFreeSpins ? 1 : 0;
			PhantomArrayList<WinningLineInfo> dummyLines = pListReelSets[iSetID].GetDummyPaylines( 0, 0, IsDoingFreeSpins );
			for ( int iIndex = 0; iIndex < dummyLines.Size(); iIndex++ )
			{
				// Only lines of exactly 5 matching symbols count.
				if ( dummyLines[iIndex].winningSymbolCount == 5 )
				{
					iFoaKPaylines++;
				}
			}
			
			return iFoaKPaylines;
		}
		
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();			
			
			pListReelSets[0].SetIsActive( false );
			pListReelSets[0].SetIsVisible( false );
			pListReelSets[0].SetDoBroadcastLineInfo( false );
			
			// The free-spin set is randomized before it is shown, and the main set is hidden and
			// stops broadcasting line info.
			pListReelSets[1].RandomizeReels();
			pListReelSets[1].SetIsActive( true );
			pListReelSets[1].SetIsVisible( true );
			pListReelSets[1].SetDoBroadcastLineInfo( true );
		}
		
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			
			pListReelSets[0].SetIsActive( true );
			pListReelSets[0].SetIsVisible( true );
			pListReelSets[0].SetDoBroadcastLineInfo( true );
			
			// The free-spin set's payline cycle is ended before that set is hidden and the main
			// set is shown again.
			pListReelSets[1].EndPaylineCycle( true );
			pListReelSets[1].SetIsActive( false );
			pListReelSets[1].SetIsVisible( false );
			pListReelSets[1].SetDoBroadcastLineInfo( false );
			
		}
	}
}
