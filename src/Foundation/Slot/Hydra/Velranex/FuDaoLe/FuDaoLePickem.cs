using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuDaoLe
{
	/// <summary>
	/// This script manages the pick-em bonus, where the player
	/// picks from 15 available spots to reveal prizes.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class FuDaoLePickem
	{
		// our states, used by a state manager
		const int STATE_INIT = 0;
		const int STATE_PERFORM_INTRO = 1;
		const int STATE_WAIT_FOR_PICK = 2;
		const int STATE_REVEAL_PICK = 3;
		const int STATE_PERFORM_TALLY = 4;
		const int STATE_PERFORM_OUTRO = 5;
		const int STATE_END = 6;
		
		// our main asset map, which holds any assets loaded at the initialization of 
		// the module
		FuDaoLeAssetMap pAssetMap;
		
		// our math, which stores information about the math given from the wager result and how
		// to manage it
		FuDaoLeMathModel pMathModel;
		
		// a timer we can set events to should we need to
		PhantomSprite pSprite_Timer;
		
		// our state manager, used to manage our current and next states
		StateManager pStateManager;
		
		// a list of our sprites which draw our rope cords
		List< PhantomSprite > pSpriteList_Cords;
		
		// a list of AE comps which draw awarded prizes
		List< PhantomSprite > pSpriteList_Prizes;
		
		// our other sprites we actively need to call update on later
		PhantomSprite pSprite_IntroAE;
		/// <summary>
		/// The scoreboard is positioned from intro layer 6 on every update rather than placed once.
		/// </summary>
		PhantomSprite pSprite_ScoreBoard;
		PhantomSprite pSprite_OutroAE;
		PhantomSprite pSprite_TallyIn;
		PhantomSprite pSprite_TallyOut;
		PhantomSprite pSprite_TallyFont;
		
		// a list of all sprites we need to update in a simple, simple list-format.
		List< PhantomSprite > pSpriteList_UpdateRender;
		
		// a list of renders for our idle particle coins.  We need to 
		// clean these up so they don't take a million years to go away later.
		List< PhantomSprite > pSpriteList_IdleParticles;
		
		// our click-rects from the slot map which define the clickable regions.
		List< PhantomRect > pRectList_ButtonClickRects;
		
		// our prize list, which contains the list of prizes to display.
		PhantomPickemPrizeList pPickemPrizeList_MasterList;
		
		// the currently selected prize, which is selected whenever the user selects a button.
		PhantomPickemPrize pPrize_SelectedPrize;
		
		PhantomSample pSample_Intro;
		PhantomSample[] pSample_LoopLayers;
		PhantomSprite pSprite_AwardCoinParticle;    
		PhantomSample[ ] pSample_PickProgressiveLevels;
		
		// our final prize val, which is set when the bonus ends.
		long fFinalPrizeVal;
		
		// the original wager
		long iBetPerLine;
		
		/// <summary>
		/// Insta-spins the pickem
		/// </summary>
		bool bInstaSpinsEnabled;
		
		/// <summary>
		/// Simulates which button we should be playing.
		/// </summary>
		int iSimulationButton;
		
		/// <summary>
		/// Tracks how many of each prize type have been marked on the scoreboard.
		/// </summary>
		Dictionary<int, int> iDict_ProgressiveScoreboardTracker;
	
		public FuDaoLePickem (FuDaoLeAssetMap pAMap, FuDaoLeMathModel pMath, bool bInstaSpinning)
		{
			pAssetMap = pAMap;
			pMathModel = pMath;
			bInstaSpinsEnabled = bInstaSpinning;
			
			
			pStateManager = new StateManager ();
			iDict_ProgressiveScoreboardTracker = new Dictionary<int, int>();
			// One counter per tier. These keys are the only prize types that ShowPrize can count.
			iDict_ProgressiveScoreboardTracker.Add(FuDaoLeMathModel.MINI, 0);
			iDict_ProgressiveScoreboardTracker.Add(FuDaoLeMathModel.MAJOR, 0);
			iDict_ProgressiveScoreboardTracker.Add(FuDaoLeMathModel.MINOR, 0);
			iDict_ProgressiveScoreboardTracker.Add(FuDaoLeMathModel.MAXI, 0);
			
			SetupStates();
			// CreateBonus runs again in InitBonus, so every bonus rebuilds all sprites and lists
			// from scratch.
			CreateBonus();
		}
		
		/// <summary>
		/// Initializes the our bonus by resetting ourselves to the first state.
		/// </summary>
		public void InitBonus (long iBet)
		{
			// create our bonus if not done already
			CreateBonus();
			
			// store our wager
			iBetPerLine = iBet;
			
			// choose our prize setup for now
			pPickemPrizeList_MasterList = pMathModel.GetJackpotMatchingPickScript();
			// The first prize is drawn here, before any pick. Each pick then draws the next one,
			// and a null from GetNext is what ends the picking loop in UpdateRevealPick.
			pPrize_SelectedPrize = pPickemPrizeList_MasterList.GetNext ();
			iSimulationButton = 0;
			
			// off we go!
			RecollectPickemRects();
			// The reset has to come before SetState so the state order starts from its beginning
			// on every new bonus, and the intro is then entered directly.
			pStateManager.ResetStateToFirst( false );
			pStateManager.SetState( STATE_PERFORM_INTRO );
		}
		
		/// <summary>
		/// Updates the bonus.
		/// </summary>
		public void UpdateBonus ()
		{
			// update our timer
			pSprite_Timer.Update();
			
			// Update our state manager
			pStateManager.UpdateState();
		}
		
		/// <summary>
		/// Is the current state of this sequence the last state?
		/// </summary>
		public bool IsFinished ()
		{
			// EndBonus is expected to be called once this is true, to collect the prize and reset
			// the scoreboard.
			return( pStateManager.CurrentState == STATE_END );
		}
		
		/// <summary>
		/// End the bonus, setting any prize pending to be awarded along with
		/// any cleanup necessary to end the bonus.
		/// </summary>
		public long EndBonus ()
		{
			pSpriteList_Prizes.Clear();
			
			AnimatingAEComposition pComp = pSprite_ScoreBoard.GetAnimatingAEComp();
			// Layers 1 to 12 are the checkmark slots filled by AddCheckmarkToScoreboard. Empty
			// sprites go in so the next bonus starts with a blank scoreboard.
			for( int i = 1; i <= 12; i++ )
			{
				pComp.ReplaceLayerWithPhantomSprite( i, new PhantomSprite(), false );
			}
			// The tracker is zeroed so checkmark layers in the next bonus start again at each
			// tier's base layer.
			iDict_ProgressiveScoreboardTracker[FuDaoLeMathModel.MINI] = 0;
			iDict_ProgressiveScoreboardTracker[FuDaoLeMathModel.MINOR] = 0;
			iDict_ProgressiveScoreboardTracker[FuDaoLeMathModel.MAJOR] = 0;
			iDict_ProgressiveScoreboardTracker[FuDaoLeMathModel.MAXI] = 0;
			
			return fFinalPrizeVal;
		}
		
		/// <summary>
		/// Updates and renders the pick-em bonus in a specific order.
		/// </summary>
		public void UpdateBonusGraphics ()
		{
			// update our main sprites
			foreach( PhantomSprite pSprite in pSpriteList_UpdateRender )
			{
				pSprite.Update();
			}
			
			// set our scoreboard render just like we do for our
			// cord renders so it scales with the composition should
			// the line move
			AnimatingAEComposition pComp = pSprite_IntroAE.GetAnimatingAEComp();
			// Layer 6 of the intro composition carries the scoreboard anchor. Its position and
			// scale at the current frame are copied every update so the scoreboard follows the
			// animation.
			PhantomAfterEffectsFrameInfoDef pFrameInfo = pComp.GetLayer( 6 ).GetFrame( pComp.GetCurrentFrame() );
			pSprite_ScoreBoard.SetMidPositionXY( pFrameInfo.xPos, pFrameInfo.yPos );
			pSprite_ScoreBoard.SetXScale( pFrameInfo.xScale );
			pSprite_ScoreBoard.SetYScale( pFrameInfo.yScale );
			
			// our prize graphics if one is to be drawn (this has to be drawn before post order,
			// because the icons need to be under the cord graphics when we're de-cording)
			foreach( PhantomSprite pSprite in pSpriteList_Prizes )
			{
				pSprite.Update();
			}
			
			// update our tally sprites
			pSprite_AwardCoinParticle.Update();
			pSprite_TallyIn.Update();
			pSprite_TallyOut.Update();
			pSprite_TallyFont.Update();
		}
		
		/// <summary>
		/// Draws the bonus graphics in the correct order since they're all basically identically 
		/// scaled...yay!
		/// </summary>
		public void DrawBonusGraphics ()
		{
			// draw our main sprites
			foreach( PhantomSprite pSprite in pSpriteList_UpdateRender )
			{
				pSprite.Draw();
			}
			
			// draw our prize if applicable
			foreach( PhantomSprite pSprite in pSpriteList_Prizes )
			{
				pSprite.Draw();
			}
			
			// draw our AE particle
			pSprite_AwardCoinParticle.Draw();
				
			// and finally draw our tally sprites
			pSprite_TallyIn.Draw();
			pSprite_TallyOut.Draw();
			pSprite_TallyFont.Draw();
		}
		
		/// <summary>
		/// Performs our intro animation.      
		/// </summary>
		void InitPerformIntro ()
		{	
			// start our cord sprites
			if (bInstaSpinsEnabled){
				// In auto mode nothing is queued, so the timer reports complete and the intro ends
				// on the next update.
				return;
			}
			
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			foreach( PhantomSprite pSprite in pSpriteList_Cords )
			{
				pSprite.QueueStartAnimation( fCurrentTime );
			}
			
			// show our scoreboard too
			pSprite_ScoreBoard.QueueFade( fCurrentTime, 0.0f, 1.0f, 0.0f );
			
			// start our intro
			pSprite_IntroAE.QueueFade( fCurrentTime, 0.0f, 1.0f, 0.0f );
			pSprite_IntroAE.QueueStartAnimation( fCurrentTime );
			pSprite_IntroAE.QueuePlaySound( fCurrentTime, pSample_Intro );
			
			// get our completion time
			float fCompletionTime = pSprite_IntroAE.GetAnimatingComposition().GetEndFrame() * 1000.0f / pSprite_IntroAE.GetAnimatingComposition().GetFrameRate();
			
			// start our ambient particle particles
			foreach( PhantomSprite pSprite in pSpriteList_IdleParticles )
			{
				pSprite.QueueStartAnimation( fCurrentTime );
			}
			
			// queue up a dummy action
			pSprite_Timer.QueueDummyAction( fCurrentTime, fCompletionTime );
			foreach( PhantomSample pSample in pSample_LoopLayers )
			{
				pSprite_Timer.QueuePlaySound( fCurrentTime, pSample, true );
			}
		}
		
		/// <summary>
		/// Updates our intro module
		/// </summary>
		void UpdatePerformIntro ()
		{
			if( pSprite_Timer.ActionsComplete() )
			{
				pStateManager.SetState( STATE_WAIT_FOR_PICK );
			}
		}
		
		/// <summary>
		/// Performs our end state cleanup in order to go to the next state.
		/// </summary>
		void EndPerformIntro ()
		{
			// no-op
		}
		
		/// <summary>
		/// Inits our bonus wait state.
		/// </summary>
		void InitWaitForPick ()
		{
			// no-op
		}
		void UpdateWaitForPick ()
		{
			// In auto mode a pick is taken on every update while this state is active.
			if( PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled )
			{
				PrizeWasClicked();
			}
		}
		
		void EndWaitForPick ()
		{
			// no-op
		}
		
		/// <summary>
		/// Lets us know if one of our prize icons was clicked on.  Returns true if a 
		/// prize icon was clicked.
		/// </summary>
		bool PrizeWasClicked ()
		{
			PhantomRect pRect;
			
			if (bInstaSpinsEnabled){
				// Auto mode picks spots in list order and takes one pick on every update, with no
				// mouse input. The rect list is not shrunk on this path, so the index alone moves
				// through the spots.
				ShowPrize(pRectList_ButtonClickRects[iSimulationButton].Center());
				iSimulationButton++;
				return true;
			}
			
			if( ClickIsInsideButtonRect() )
			{
				pRect = GetRectThatWasClicked();
				ShowPrize( pRect.Center() );
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// In auto mode only the prize value and tracker are updated and the state is advanced,
		/// with nothing queued on the timer.
		/// </summary>
		void ShowPrize(PhantomPoint pPoint_Center){
			
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			float fFadeTime = 0.0f;
			if (!bInstaSpinsEnabled){
				// create our prize sprite based on the prize that was chosen
				PhantomSprite pSprite = new PhantomSprite();
				MakeSpriteFromPrizeType( pSprite );
				pSprite.SetMidPosition( pPoint_Center );
				pSprite.QueueStartAnimation( fCurrentTime );
				
				// show our award coin particle, which lets us sync up to the graphic
				pSprite_AwardCoinParticle.SetMidPosition( pPoint_Center );
				pSprite_AwardCoinParticle.QueueStartAnimation( fCurrentTime );
				
				// get the time we need to wait for our particle(s) to finish, 500ms
				fFadeTime = 500.0f;
				
				// store our prize on the pushed spite lists
				pSpriteList_Prizes.Add( pSprite );
			}
			
			// store our final prize val
			fFinalPrizeVal = pPrize_SelectedPrize.iPrizeValue * iBetPerLine;
			
			// now show a coin through the scoreboard....
			if (!bInstaSpinsEnabled){
				AddCheckmarkToScoreboard(fCurrentTime + ( fFadeTime * 0.5f ));
			}
			
			// increment our progressive tracker based on our last prize
			iDict_ProgressiveScoreboardTracker[ pPrize_SelectedPrize.iPrizeType ]++;
			
			// store our prize type for the sound we should play later
			int iSoundCheck = pPrize_SelectedPrize.iPrizeType;
			
			// choose our next prize to ensure the above if-statement chooses unique icon types
			pPrize_SelectedPrize = pPickemPrizeList_MasterList.GetNext ();
			
			// play our particle
			if (!bInstaSpinsEnabled){
				if(pPrize_SelectedPrize != null)
				{
					// The sample array is indexed directly by prize type and has length 5, so tier
					// constants must stay in the range 0 to 4. When no prize is left, the
					// transition-out sound plays instead of a tier sound.
					pSprite_AwardCoinParticle.QueuePlaySound( fCurrentTime, pSample_PickProgressiveLevels[ iSoundCheck ] );
				}
				else
				{
					pSprite_AwardCoinParticle.QueuePlaySound( fCurrentTime, pAssetMap.pSample_FDL_PF_TransOut );
				}
				
				// add in our hold time to let our scoreboard settle
				pSprite_Timer.QueueDummyAction( fCurrentTime, fFadeTime );
				
				// stop our particle
				pSprite_AwardCoinParticle.QueueStopAnimation( fCurrentTime + fFadeTime );
				pSprite_AwardCoinParticle.QueueKillParticles( fCurrentTime + fFadeTime );
			}
			// State order is WAIT_FOR_PICK then REVEAL_PICK, so this moves from waiting to
			// revealing.
			pStateManager.AdvanceState();
		}
		
		void MakeSpriteFromPrizeType( PhantomSprite pSprite )
		{
			// create our sprite from our AE composition based on the prize
			switch( pPrize_SelectedPrize.iPrizeType )
			{
				case FuDaoLeMathModel.MINI:
					pSprite.CreateFromAnimatingAEComposition( pAssetMap.pAEComp_Pick_MiniAward_AECompData.Clone() );
					break;
				case FuDaoLeMathModel.MINOR:
					pSprite.CreateFromAnimatingAEComposition( pAssetMap.pAEComp_Pick_MinorAward_AECompData.Clone() );
					break;
				case FuDaoLeMathModel.MAJOR:
					pSprite.CreateFromAnimatingAEComposition( pAssetMap.pAEComp_Pick_MajorAward_AECompData.Clone() );
					break;
				case FuDaoLeMathModel.MAXI:
					pSprite.CreateFromAnimatingAEComposition( pAssetMap.pAEComp_Pick_MaxiAward_AECompData.Clone() );
					break;
				default:
					break;                
			}
		}
		
		/// <summary>
		/// Adds the checkmark to the scoreboard based on which reward was last won,
		/// showing a checkmark with a spark over it and updating the value located
		/// on the scoreboard for the selected reward.
		/// </summary>
		void AddCheckmarkToScoreboard( float fTime )
		{
			// create a container for our checkmark sprite
			PhantomSprite pCheckmark = new PhantomSprite();
			
			// create a white sparks sprite which we'll overlay the checkmark onto
			PhantomSprite pWhiteSparks = new PhantomSprite();
			pWhiteSparks.CreateFromParticleSystem( pAssetMap.pParticleSystem_WhiteSparks.Clone() );
			
			// pre-compute all the checkmark sprites, but don't show them
			// start by doing our mini
			pCheckmark.CreateFromAnimatingAEComposition( pAssetMap.pAEComp_Pick_CheckMarkMini_AECompData.Clone() );
			pCheckmark.QueueStartAnimation( fTime );
			pAssetMap.pAEComp_Pick_CheckMarkMini_AECompData.ReplaceLayerWithPhantomSprite( 1, pWhiteSparks, false );
			pAssetMap.pAEComp_Pick_CheckMarkMini_AECompData.StartAnimating();
			
			// now do our minor
			pCheckmark.CreateFromAnimatingAEComposition( pAssetMap.pAEComp_Pick_CheckMarkMinor_AECompData.Clone() );
			pCheckmark.QueueStartAnimation( fTime );
			pAssetMap.pAEComp_Pick_CheckMarkMinor_AECompData.ReplaceLayerWithPhantomSprite( 1, pWhiteSparks, false );
			pAssetMap.pAEComp_Pick_CheckMarkMinor_AECompData.StartAnimating();
			
			// now do our major
			pCheckmark.CreateFromAnimatingAEComposition( pAssetMap.pAEComp_Pick_CheckMarkMajor_AECompData.Clone() );
			pCheckmark.QueueStartAnimation( fTime );
			pAssetMap.pAEComp_Pick_CheckMarkMajor_AECompData.ReplaceLayerWithPhantomSprite( 1, pWhiteSparks, false );
			pAssetMap.pAEComp_Pick_CheckMarkMajor_AECompData.StartAnimating();
			
			// now do our maxi
			pCheckmark.CreateFromAnimatingAEComposition( pAssetMap.pAEComp_Pick_CheckMarkMaxi_AECompData.Clone() );
			pCheckmark.QueueStartAnimation( fTime );
			pAssetMap.pAEComp_Pick_CheckMarkMaxi_AECompData.ReplaceLayerWithPhantomSprite( 1, pWhiteSparks, false );
			pAssetMap.pAEComp_Pick_CheckMarkMaxi_AECompData.StartAnimating();
			
			// figure out our composition to display the win on
			int iCheckmarkLayerId = 0;
			switch( pPrize_SelectedPrize.iPrizeType )    
			{
				case FuDaoLeMathModel.MINI:
					pCheckmark.CreateFromAnimatingAEComposition( pAssetMap.pAEComp_Pick_CheckMarkMini_AECompData.Clone() );
					pCheckmark.QueueStartAnimation( fTime );
					pAssetMap.pAEComp_Pick_CheckMarkMini_AECompData.ReplaceLayerWithPhantomSprite( 1, pWhiteSparks, false );
					iCheckmarkLayerId = 10;
					break;
				case FuDaoLeMathModel.MINOR:
					pCheckmark.CreateFromAnimatingAEComposition( pAssetMap.pAEComp_Pick_CheckMarkMinor_AECompData.Clone() );
					pCheckmark.QueueStartAnimation( fTime );
					pAssetMap.pAEComp_Pick_CheckMarkMinor_AECompData.ReplaceLayerWithPhantomSprite( 1, pWhiteSparks, false );
					iCheckmarkLayerId = 7;
					break;
				case FuDaoLeMathModel.MAJOR:
					pCheckmark.CreateFromAnimatingAEComposition( pAssetMap.pAEComp_Pick_CheckMarkMajor_AECompData.Clone() );
					pCheckmark.QueueStartAnimation( fTime );
					pAssetMap.pAEComp_Pick_CheckMarkMajor_AECompData.ReplaceLayerWithPhantomSprite( 1, pWhiteSparks, false );
					iCheckmarkLayerId = 4;
					break;
				case FuDaoLeMathModel.MAXI:
					pCheckmark.CreateFromAnimatingAEComposition( pAssetMap.pAEComp_Pick_CheckMarkMaxi_AECompData.Clone() );
					pCheckmark.QueueStartAnimation( fTime );
					pAssetMap.pAEComp_Pick_CheckMarkMaxi_AECompData.ReplaceLayerWithPhantomSprite( 1, pWhiteSparks, false );
					iCheckmarkLayerId = 1;
					break;
			}                
			
			// use our iDict_ProgressiveScoreboardTracker to lets us shift our state position for our prize
			// for total amounts:
			iCheckmarkLayerId += iDict_ProgressiveScoreboardTracker[ pPrize_SelectedPrize.iPrizeType ];
			
			// start our renders
			if (!bInstaSpinsEnabled){
				pCheckmark.QueueStartAnimation( fTime );
				pWhiteSparks.QueueStartAnimation( fTime );
			}
			// lastly replace our sprite on the appropriate composition
			pSprite_ScoreBoard.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite( iCheckmarkLayerId, pCheckmark, false );
		}
		/// <summary>
		/// Goes through our list of button click rects and if one contains our mouse
		/// position, then return true.
		/// </summary>
		bool ClickIsInsideButtonRect()
		{
			PhantomPoint pMouseCoord = PhantomUtil.GetCurrentMouseCoord();
			for( int i = 0; i < pRectList_ButtonClickRects.Count; i++ )
			{
				if( pRectList_ButtonClickRects[i].Contains( pMouseCoord ) )
				{
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Finds the rect that containg our click-position and removes
		/// that rect from the master list.
		/// </summary>
		PhantomRect GetRectThatWasClicked()
		{
			PhantomRect pRect = new PhantomRect ();
			PhantomPoint pMouseCoord = PhantomUtil.GetCurrentMouseCoord();
			for( int i = 0; i < pRectList_ButtonClickRects.Count; i++ )
			{
				pRect = pRectList_ButtonClickRects[i];
				if( pRect.Contains( pMouseCoord ) )
				{
					// The clicked rect is removed so the same spot cannot be picked twice. If no
					// rect matched, the last rect in the list would be returned, so callers check
					// ClickIsInsideButtonRect first.
					pRectList_ButtonClickRects.RemoveAt( i );
					break;
				}
			}
			
			return pRect;
		}
		
		/// <summary>
		/// Reveals the pick amongst the active prizes until there are no prizes to reveal any longer.
		/// </summary>
		void InitRevealPick ()
		{
			// nothing to init
		}
		void UpdateRevealPick ()
		{
			// if we're done animating, then reset our state to the first state
			if( pSprite_Timer.ActionsComplete() && pPrize_SelectedPrize != null)
			{
				// Passing true restarts the order list at WAIT_FOR_PICK for the next pick.
				pStateManager.ResetStateToFirst( true );
			}
			else if( pSprite_Timer.ActionsComplete() && pPrize_SelectedPrize == null)
			{
				StopAmbiantSounds();
				pStateManager.SetState( STATE_PERFORM_TALLY );
			}
		}
		void StopAmbiantSounds()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			foreach( PhantomSample pSample in pSample_LoopLayers )
			{
				pSprite_Timer.QueueStopSound( fCurrentTime, pSample, false );
			}    
		}
		
		void EndRevealPick ()
		{
			// nothing to end
		}
		
		
		/// <summary>
		/// Performs the tally out of the win the pick-em types won.
		/// </summary>
		void InitPerformTally ()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			// In auto mode nothing is queued on the timer, so the tally finishes at once.
			float fCompletionTime = bInstaSpinsEnabled ? 1.0f : pSprite_TallyIn.GetAnimatingComposition().GetEndFrame() * 1000.0f / pSprite_TallyIn.GetAnimatingComposition().GetFrameRate();
			if (!bInstaSpinsEnabled){
				// just do a simple bounce in using our tally sprite
				pSprite_TallyIn.QueueFade( fCurrentTime, 0.0f, 1.0f, 0.0f );
				pSprite_TallyIn.QueueStartAnimation( fCurrentTime );
				fCurrentTime += fCompletionTime;
				
				// show our font under the transition state as well
				pSprite_TallyFont.QueueChangeText( fCurrentTime, HydraUtil.GetFormattedNumberStringFromPennies( fFinalPrizeVal, true, iBetPerLine >= 100, false, 1, true ) );
				
				// wait a bit for one BIG HIT
				fCurrentTime += 3000.0f;
				
				// fade in our outro and fade out our into
				pSprite_TallyIn.QueueFade( fCurrentTime, 1.0f, 0.0f, 0.0f );
				pSprite_TallyOut.QueueFade( fCurrentTime, 0.0f, 1.0f, 0.0f );
				pSprite_TallyOut.QueueStartAnimation( fCurrentTime );
				
				// quickly fade our text out
				float fFadeTime = pSprite_TallyOut.GetAnimatingComposition().GetEndFrame() * 1000.0f / pSprite_TallyOut.GetAnimatingComposition().GetFrameRate();
				// The text fade starts 500 ms before the tally-out ends and lasts 250 ms. For
				// example, with a 2000 ms tally-out, the text fades between 1500 ms and 1750 ms.
				pSprite_TallyFont.QueueFade( fCurrentTime + fFadeTime - 500.0f, pSprite_TallyFont.GetFadeLevel(), 0.0f, 250.0f );
				fCurrentTime += fFadeTime;
				
				// and end
				pSprite_TallyOut.QueueFade( fCurrentTime, 1.0f, 0.0f, 0.0f );
				
				// and finally clear our tally
				pSprite_TallyFont.QueueChangeText( fCurrentTime, string.Empty );
				
				// This zero-length action sits at the very end of the sequence, so ActionsComplete
				// stays false until the tally has fully played out.
				pSprite_Timer.QueueDummyAction( fCurrentTime, 0.0f );
			}
		}
		
		/// <summary>
		/// Updates our prize tally state then moves to our next state.
		/// </summary>
		void UpdatePerformTally ()
		{
			// go to our outro state when our timer is done.
			if( pSprite_Timer.ActionsComplete() )
			{
				pStateManager.SetState( STATE_PERFORM_OUTRO );
			}
		}
		
		void EndPerformTally ()
		{
			// no-op
		}
		
		/// <summary>
		/// Performs our outro animation to end the pickem.
		/// </summary>
		void InitPerformOutro ()
		{
			// queue our local animations
			if( bInstaSpinsEnabled ) 
			{
				return;
			}
			
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			float fCompletionTime = pSprite_OutroAE.GetAnimatingComposition().GetEndFrame() * 1000.0f / pSprite_OutroAE.GetAnimatingComposition().GetFrameRate();
			
			// fade our cord sprites out
			foreach( PhantomSprite pSprite in pSpriteList_Cords )
			{
				pSprite.QueueFade( fCurrentTime, 1.0f, 0.0f, 0.0f );
			}
			
			// clean up the idle particles since they take a million years to die off
			foreach( PhantomSprite pSprite in pSpriteList_IdleParticles )
			{
				// The idle particles' pending actions are cleared first so earlier queued
				// animations cannot restart them after they are stopped.
				pSprite.ClearActionsQueue();
				pSprite.SetFadeLevel( 0.0f );
				pSprite.QueueStopAnimation( fCurrentTime );
				pSprite.QueueKillParticles( fCurrentTime );
			}
			
			// fade out the prize too
			foreach( PhantomSprite pSprite in pSpriteList_Prizes )
			{
				pSprite.QueueFade( fCurrentTime, 1.0f, 0.0f, 50.0f );
			}   
			
			// also fade out the scoreboard too
			pSprite_ScoreBoard.QueueFade( fCurrentTime, 1.0f, 0.0f, 50.0f );
			
			// fade our intro sprite out and our outro sprite in, and start our wrapping-up state
			pSprite_IntroAE.QueueFade( fCurrentTime, 1.0f, 0.0f, 0.0f );            
			pSprite_OutroAE.QueueFade( fCurrentTime, 0.0f, 1.0f, 0.0f );
			pSprite_OutroAE.QueueStartAnimation( fCurrentTime );
			pSprite_Timer.QueueDummyAction( fCurrentTime, fCompletionTime );
		}
		
		/// <summary>
		/// Waits for our bonus to complete then ends.
		/// </summary>
		void UpdatePerformOutro ()
		{
			// if our outro is finished, head to our final state
			if( pSprite_Timer.ActionsComplete() )
			{
				pStateManager.SetState( STATE_END );
			}		
		}
		
		/// <summary>
		/// Sets up the states and the state manager.
		/// </summary>
		void SetupStates ()
		{
			
			// the standstate during an active bonus is the first spot called
			pStateManager.AddStateIDToStateType( StateManager.STATE_TYPE_INIT, STATE_PERFORM_INTRO, InitPerformIntro );
			pStateManager.AddStateIDToStateType( StateManager.STATE_TYPE_UPDATE, STATE_PERFORM_INTRO, UpdatePerformIntro );
			pStateManager.AddStateIDToStateType( StateManager.STATE_TYPE_END, STATE_PERFORM_INTRO, EndPerformIntro );
			
			// the state that waits for the player to pick
			pStateManager.AddStateIDToStateType( StateManager.STATE_TYPE_INIT, STATE_WAIT_FOR_PICK, InitWaitForPick );
			pStateManager.AddStateIDToStateType( StateManager.STATE_TYPE_UPDATE, STATE_WAIT_FOR_PICK, UpdateWaitForPick );
			pStateManager.AddStateIDToStateType( StateManager.STATE_TYPE_END, STATE_WAIT_FOR_PICK, EndWaitForPick );
			
			// the state that reveals the chosen pick
			pStateManager.AddStateIDToStateType( StateManager.STATE_TYPE_INIT, STATE_REVEAL_PICK, InitRevealPick );
			pStateManager.AddStateIDToStateType( StateManager.STATE_TYPE_UPDATE, STATE_REVEAL_PICK, UpdateRevealPick );
			pStateManager.AddStateIDToStateType( StateManager.STATE_TYPE_END, STATE_REVEAL_PICK, EndRevealPick );
			
			// the state that performs our tally based on our prize win
			pStateManager.AddStateIDToStateType( StateManager.STATE_TYPE_INIT, STATE_PERFORM_TALLY, InitPerformTally );
			pStateManager.AddStateIDToStateType( StateManager.STATE_TYPE_UPDATE, STATE_PERFORM_TALLY, UpdatePerformTally );
			pStateManager.AddStateIDToStateType( StateManager.STATE_TYPE_END, STATE_PERFORM_TALLY, EndPerformTally );
			
			// the state that performs our outro
			pStateManager.AddStateIDToStateType( StateManager.STATE_TYPE_INIT, STATE_PERFORM_OUTRO, InitPerformOutro );
			pStateManager.AddStateIDToStateType( StateManager.STATE_TYPE_UPDATE, STATE_PERFORM_OUTRO, UpdatePerformOutro );
			
			// we'll loop these states when needed from reveal to wait until we're out of windows
			List< int > stateList = new List< int >{ STATE_WAIT_FOR_PICK, STATE_REVEAL_PICK };
			pStateManager.SetStateOrder( stateList );
		}
		
		/// <summary>
		/// Creates the bonus if not done already.
		/// </summary>
		void CreateBonus ()
		{
			pSprite_Timer = new PhantomSprite ();
			pSpriteList_Cords = new List<PhantomSprite> ();
			pSpriteList_UpdateRender = new List<PhantomSprite> ();
			pSpriteList_Prizes = new List<PhantomSprite> ();
			pSpriteList_IdleParticles = new List<PhantomSprite> ();
			
			// The array is indexed by tier constant, so its length must exceed the largest one.
			pSample_PickProgressiveLevels = new PhantomSample[5];
			pSample_LoopLayers = new PhantomSample[1];
			
			// set up our transition animation in and out
			AnimatingAEComposition pComp_TransIn = pAssetMap.pAEComp_Pick_TransIn_AECompData.Clone();
			AnimatingAEComposition pComp_TransStaticOut = pAssetMap.pAEComp_Pick_TransOut_AECompData.Clone();
			
			// create our coin ae sprite
			pSprite_AwardCoinParticle = new PhantomSprite();
			pSprite_AwardCoinParticle.CreateFromParticleSystem( pAssetMap.pParticleSystem_AwardCoin.Clone() );
			
			//set the sounds we'll use for after the pick is revealed
			pSample_PickProgressiveLevels[FuDaoLeMathModel.MAJOR] = pAssetMap.pSample_FDL_PF_SFX_PickMajor;
			pSample_PickProgressiveLevels[FuDaoLeMathModel.MINI] = pAssetMap.pSample_FDL_PF_SFX_PickMini;
			pSample_PickProgressiveLevels[FuDaoLeMathModel.MINOR] = pAssetMap.pSample_FDL_PF_SFX_PickMinor;
			pSample_PickProgressiveLevels[FuDaoLeMathModel.MAXI] = pAssetMap.pSample_FDL_PF_SFX_PickMaxi;
			pSample_Intro = pAssetMap.pSample_FDL_PF_TransIn;
			pSample_LoopLayers[0] = pAssetMap.pSample_FDL_Pick_Loop;
			
			
			// create our rope cord sprites, we have 5 ropes so set up 5 because we're 
			// most likely going to have to (que sera)!
			for( int i = 0; i < 5; i++ )
			{                
				// create and replace our composition
				PhantomSprite pSprite = new PhantomSprite ();
				pSprite.CreateFromAnimatingAEComposition( pAssetMap.pAEComp_Pick_SingleCord_AECompData.Clone() );
				// Layers 1 to 5 of the transition comps are the cord slots. Layers are 1-based, so
				// i + 1 is used.
				pComp_TransIn.ReplaceLayerWithPhantomSprite (i + 1, pSprite, false);
				
				// add in a sprite for the cord to stay asleep (normally)
				pSpriteList_Cords.Add( pSprite );
				pSprite = new PhantomSprite ();
				pSprite.CreateFromAnimatingAEComposition( pAssetMap.pAEComp_Pick_StaticCord_AECompData.Clone() );
				pComp_TransStaticOut.ReplaceLayerWithPhantomSprite (i + 1, pSprite, false);
			}
			
			
			// create our cloud of particle coins that live behind the main graphic
			for( int iCtr = 0; iCtr < 15; iCtr++ )
			{
				PhantomSprite pSprite = new PhantomSprite ();
				pSprite.CreateFromParticleSystem( pAssetMap.pParticleSystem_PickCoinIdle.Clone() );
				pSprite.SetFadeLevel( 1.0f );
				// Slot rects 11 to 25 are the fifteen pick spots, the same range
				// RecollectPickemRects uses for clicking. Rect 26 holds the tally text.
				pSprite.SetMidPosition( pAssetMap.pSlotCoords.GetRect( 11 + iCtr ).Center() );
				pSpriteList_IdleParticles.Add( pSprite );
			}    
			
			// set up our ticket machine scoreboard AE comp
			pSprite_ScoreBoard = new PhantomSprite();
			pSprite_ScoreBoard.CreateFromAnimatingAEComposition( pAssetMap.pAEComp_Pick_ScoreBoard_AECompData.Clone() );
			// The scoreboard starts hidden and is faded in by the intro.
			pSprite_ScoreBoard.SetFadeLevel( 0.0f );
			
			// set up our overall composition as the mpAECompState
			pSprite_IntroAE = new PhantomSprite ();
			pSprite_IntroAE.CreateFromAnimatingAEComposition( pComp_TransIn );
			pSprite_IntroAE.SetMidPosition( 0.5f, 0.5f );
			
			// set up our ticket machine outro graphic
			pSprite_OutroAE = new PhantomSprite();
			pSprite_OutroAE.CreateFromAnimatingAEComposition( pComp_TransStaticOut );
			pSprite_OutroAE.SetMidPosition( 0.5f, 0.5f );
			// The outro starts hidden and is faded in by InitPerformOutro.
			pSprite_OutroAE.SetFadeLevel( 0.0f );
			
			// set up our tally sprites
			pSprite_TallyIn = new PhantomSprite();
			pSprite_TallyIn.CreateFromAnimatingAEComposition( pAssetMap.pAEComp_Pick_WinnerTallyIn_AECompData.Clone() );
			pSprite_TallyIn.SetMidPosition( 0.5f, 0.5f );
			pSprite_TallyIn.SetFadeLevel( 0.0f );
			
			pSprite_TallyOut = new PhantomSprite();
			pSprite_TallyOut.CreateFromAnimatingAEComposition( pAssetMap.pAEComp_Pick_WinnerTallyOut_AECompData.Clone() );
			pSprite_TallyOut.SetMidPosition( 0.5f, 0.5f );
			pSprite_TallyOut.SetFadeLevel( 0.0f );
			
			pSprite_TallyFont = new PhantomSprite();
			pSprite_TallyFont.CreateFromText( string.Empty, pAssetMap.pFont_PickWinFont );
			pSprite_TallyFont.SetMidPosition( pAssetMap.pSlotCoords.GetRect( 26 ).Center() );
			pSprite_TallyFont.SetDrawWithinWidth( pAssetMap.pSlotCoords.GetRect( 26 ).w );
			
			// add all of our sprites we need to render above the cord sprites during
			// an update pass
			pSpriteList_UpdateRender.Add( pSprite_IntroAE );
			pSpriteList_UpdateRender.Add( pSprite_OutroAE );
			
			// add in all of our cord sprites
			foreach( PhantomSprite pSprite in pSpriteList_Cords )
			{
				pSpriteList_UpdateRender.Add( pSprite );
			}
			
			// add in all of our idle particle sprites
			foreach( PhantomSprite pSprite in pSpriteList_IdleParticles )
			{
				pSpriteList_UpdateRender.Add( pSprite );
			}
			
			// add in our scoreboard sprite too
			pSpriteList_UpdateRender.Add( pSprite_ScoreBoard );
			
			// set up our click rects
			pRectList_ButtonClickRects = new List<PhantomRect> ();
			RecollectPickemRects();        
		}
		
		/// <summary>
		/// Recollects pickem rects from the asset map's slot coordinates utility class
		/// and stores them in a list.
		/// </summary>
		void RecollectPickemRects()
		{
			// first clear out our list
			pRectList_ButtonClickRects.Clear();
			
			// now go through all our rects and store the ones we're interested in
			for( int iCtr = 11; iCtr <= 25; iCtr++ )
			{
				pRectList_ButtonClickRects.Add( pAssetMap.pSlotCoords.GetRect( iCtr ) );
			}
		}
	}
}
