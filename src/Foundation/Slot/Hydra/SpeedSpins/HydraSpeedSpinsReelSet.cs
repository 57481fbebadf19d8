/*
 * Runs a ten-reel slot reel set as five mini reel sets that play one after another. Sets 0–3 hold
 * three reels each (reels 2i to 2i+2, so neighbouring sets share a reel), and set 4 holds only
 * reel 9. Shift queues a fade of pSprite_Control from 0 to 1. RenderReel uses that fade level to
 * interpolate every reel's clip rect from the active set's layout to the target's.
 * UpdateShiftingControl, called from Render, commits the target when the fade completes and starts
 * stopping reels in the new set. Payouts, payline cycling, skill stops and pre-symbol or payline
 * rendering go to the active mini set unless master-set cycling is flagged.
 * SetCoordinateArraysForReels and SetCoordinateArraysForReelFrames must run before Init and before
 * the asset attach methods, since both read those lists.
 */
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra.SpeedSpins;
namespace RENNOTIA.Foundation.Slot.Hydra.SpeedSpins
{
	public class HydraSpeedSpinsReelSet : HydraReelSet
	{
		#region Shifting States
		/// <summary>
		/// Values for iShiftingState. STATIC means no transition is running, SHIFTING means moving
		/// to the next mini set, and RESETTING means returning to set 0. RenderReel interpolates
		/// reel rects only in SHIFTING and RESETTING.
		/// </summary>
		protected const int SHIFTSTATE_STATIC = 0;
		protected const int SHIFTSTATE_SHIFTING = 1;
		protected const int SHIFTSTATE_RESETTING = 2;
		protected int iShiftingState = HydraSpeedSpinsReelSet.SHIFTSTATE_STATIC;
		#endregion

		/// <summary>
		/// Index into pList_MiniSets of the set now playing, from 0 to 4, where 4 is the
		/// single-reel set holding reel 9. It only changes when UpdateShiftingControl copies
		/// iTargetSetIndex into it after the control fade completes.
		/// </summary>
		protected int iActiveSetIndex = 0;
		protected int iTargetSetIndex;
		/// <summary>
		/// True while the jackpot set (index 4) is shown. It selects the skinny text offsets in
		/// RenderSpeedSpinReelFrames and the wider clip margin in RenderInactiveOverlay.
		/// </summary>
		protected bool bIsSkinnyFrameActive = false;
		
		
		/// <summary>
		/// The five HydraReelSet objects built by InitMiniSets. They hold the same reel objects as
		/// pListReels, so stopping or rendering a reel through a mini set affects the master set
		/// too.
		/// </summary>
		protected PhantomArrayList<HydraReelSet> pList_MiniSets = new PhantomArrayList<HydraReelSet>();
		/// <summary>
		/// One entry per mini set index, each an array of rects indexed by reel ID 0–9. It gives
		/// where every reel sits on screen while that set is active. RenderReel reads
		/// At(set)[reel], and several sprites are placed at reel 9's rect in the set-0 layout.
		/// </summary>
		protected PhantomArrayList<PhantomRect[]> pList_CoordsForReels = new PhantomArrayList<PhantomRect[]>();
		/// <summary>
		/// One rect per mini set. The frame controller is moved to the centre of the entry for the
		/// active or target set.
		/// </summary>
		protected PhantomArrayList<PhantomRect> pList_CoordsForReelFrames = new PhantomArrayList<PhantomRect>();

		/// <summary>
		/// Ten slots, one per reel ID, filled with 1.0 by the constructor. RenderReel overwrites a
		/// slot only while a shift or reset is running, and GetSymbolScaleOnReel reads them.
		/// </summary>
		protected PhantomArrayList<float> pList_ScalesForReels = new PhantomArrayList<float>();
		/// <summary>
		/// Multiplier per mini set index, read by DoPicturePay and by the payout delegate attached
		/// in InitMiniSets. That delegate falls back to 1 when the list has no entry for the active
		/// index.
		/// </summary>
		protected PhantomArrayList<int> pList_MultiplierForMiniReels = new PhantomArrayList<int>();
		
		
		/// <summary>
		/// Used as a timer: its fade level, queued from 0 to 1, is read as the progress of a shift
		/// or reset. Its empty action queue is one condition of GetIsWaitingForPayout and
		/// OkToDoSkillStop.
		/// </summary>
		protected PhantomSprite pSprite_Control = new PhantomSprite();
		protected PhantomSprite pSprite_FinalReelBackground;
		protected PhantomSprite pSprite_SpeedSpinsReelFrame;
		protected PhantomSprite pSprite_BonusSkinnyReelFrame;
		protected PhantomSprite pSprite_ActiveReelBackground;
		protected PhantomSprite pSprite_SkinnyReelFrameBackground;
		/// <summary>
		/// Positional driver with no texture. Its mid position is moved between frame centres, and
		/// the reel frames, active background, meter texts, multiplier animations and
		/// inactive-overlay clip edges are all placed relative to it.
		/// </summary>
		protected PhantomSprite pSprite_SpeedSpinFrameController = new PhantomSprite();
		protected PhantomSprite pSprite_NonActiveOverlay;
		protected PhantomSprite pSprite_FrameArrow;
		protected PhantomSprite pSprite_TenthOverlayTop;
		protected PhantomSprite pSprite_TenthOverlayBottom;
		/// <summary>
		/// Rect covering every reel, built in AttachSpeedSpinReelFrameAssets. RenderInactiveOverlay
		/// clips it into a left and a right part around the moving frame.
		/// </summary>
		protected PhantomRect pRect_NonActiveOverlay = new PhantomRect();
		protected PhantomSprite pSprite_MeterText;
		protected PhantomSprite pSprite_SpeedSpinsFrameMiniInfoText;
		/// <summary>
		/// Offsets added to the frame controller's mid position when drawing the meter text, info
		/// text and multiplier animation. The skinny variants replace the first two while set 4 is
		/// shown.
		/// </summary>
		protected PhantomPoint pPoint_FrameMeterTextOffSet = new PhantomPoint(0, 0);
		protected PhantomPoint pPoint_FrameMiniInfoTextOffSet = new PhantomPoint(0, 0);
		protected PhantomPoint pPoint_FrameMeterMultiplierOffSet = new PhantomPoint(0, 0);
		protected PhantomPoint pPoint_SkinnyFrameMeterTextOffset = new PhantomPoint(0, 0);
		protected PhantomPoint pPoint_SkinnyFrameMeterInfoTextOffset = new PhantomPoint(0, 0);
		/// <summary>
		/// One animation per multiplier step. The visible one trails the set index by one: shifting
		/// away from set a fades animation a in.
		/// </summary>
		protected PhantomArrayList<PhantomSprite> pSprite_MultiplierAnims = new PhantomArrayList<PhantomSprite>();

		/// <summary>
		/// Base delay in milliseconds that Proceed uses before stopping the next reel of the active
		/// set.
		/// </summary>
		protected float fReelStopDelay = 250.0f;
		/// <summary>
		/// The skinny background's scales right after it is sized to reel 9's set-0 rect. Shifts to
		/// set 4 grow it from these to 1.01, and resets shrink it back.
		/// </summary>
		protected float fCompressedBackgroundXScale = 1.0f;
		protected float fCompressedBackgroundYScale = 1.0f;
		#region Logic States
		/// <summary>
		/// Values for iLogicState. WAITING_FOR_REELS_TO_STOP allows skill stops, WAITING_FOR_PAYOUT
		/// feeds GetIsWaitingForPayout, and ALL_STOP makes ShouldHandleReelLandedEvent return
		/// false.
		/// </summary>
		protected const int LOGICSTATE_WAITING_FOR_REELS_TO_STOP = 0;
		protected const int LOGICSTATE_WAITING_FOR_PAYOUT = 1;
		protected const int LOGICSTATE_ALL_STOP = 2;
		protected const int LOGICSTATE_PAYING_OUT = 3;
		protected int iLogicState = HydraSpeedSpinsReelSet.LOGICSTATE_ALL_STOP;
		#endregion
		/// <summary>
		/// Amount shown on the meter, with info tile 3, when a shown winning line is neither a
		/// regular payline nor a SPECIFIC_SYMBOLS line. Reset and ResetToDefault clear it to 0.
		/// </summary>
		protected long lInitiatingSpinValue = 0;
		/// <summary>
		/// Handed to each mini set's payline renderer only inside InitMiniSets, so
		/// SetPaylineCycleRate must run before Init to have an effect.
		/// </summary>
		protected float fPaylineCycleRate = 2000.0f;

		protected PhantomArrayList<HydraPicturePay> pList_PicturePays = new PhantomArrayList<HydraPicturePay>();
		/// <summary>
		/// Set by DoPaylinePayouts when a picture pay wins, and cleared in Shift. While it is
		/// non-null, Render draws it and HandleNewWinningLine shows info tile 2 for
		/// SPECIFIC_SYMBOLS lines.
		/// </summary>
		protected HydraPicturePay pCurrentPicturePay;
		/// <summary>
		/// Never drawn. Shift sounds are queued on it, and Render updates it every frame so the
		/// queued sounds fire.
		/// </summary>
		protected PhantomSprite pSprite_SoundDummy = new PhantomSprite();
		/// <summary>
		/// Indexed by the set being left when a shift starts, so entry 0 plays on the shift from
		/// set 0 to set 1.
		/// </summary>
		protected PhantomSample[] pSamples_ShiftSFX;
		protected PhantomSample[] pSamples_ShiftNotes;
		
		protected PhantomSample pSample_JackpotAnticipation;

		/// <summary>
		/// When true, SetPaylinesToCycle, UpdatePaylineCycle, Update and HasShownAllWinningPaylines
		/// use the master set over all ten reels instead of the active mini set. SpinAllReels sets
		/// it back to false.
		/// </summary>
		protected bool bNeedToCycleMasterSetPaylines = false;
		/// <summary>
		/// When true and no picture pay is eligible, DoPaylinePayouts skips the mini set's payout
		/// but still copies whatever winning lines the mini set already holds.
		/// </summary>
		protected bool bJustLeaveFS = false;
		
		static HydraSymbolScalingPaylineRenderer.ReelplateScaleFunc pf;
		public HydraSpeedSpinsReelSet() : base(true)
		{
			pList_MiniSets = new PhantomArrayList<HydraReelSet>();
			pList_CoordsForReels = new PhantomArrayList<PhantomRect[]>();
			pList_CoordsForReelFrames = new PhantomArrayList<PhantomRect>();
			pSprite_MultiplierAnims = new PhantomArrayList<PhantomSprite>();
			
			pList_MultiplierForMiniReels = new PhantomArrayList<int>();
			pList_ScalesForReels = new PhantomArrayList<float>();
			// Ten entries, so the ReplaceAt in RenderReel has a slot for every reel ID 0–9.
			for( int i=0;i<10;++i){
				pList_ScalesForReels.Add(1.0f);
			}
			AddSlotEventListeners();
		}
		
		public override void AddSlotEventListeners()
		{
			base.AddSlotEventListeners();
			// HandleNewWinningLine updates the frame meter for each line the dispatcher shows.
			// RemoveSlotEventListeners must undo this registration.
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleNewWinningLine);
		}
		
		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE,HandleNewWinningLine);
		}
		
		/////////////////////////////////////////////////////////////////////////
		//
		//		"Update" Methods
		//
		//
		/////////////////////////////////////////////////////////////////////////
		
		private void UpdateShiftingControl()
		{
			// Runs once per frame from Render. When the control's queued fade is done, it resets
			// the fade to 0 for the next transition and makes the target set active.
			pSprite_Control.Update();
			if( pSprite_Control.ActionsComplete() ) {
				pSprite_Control.SetFadeLevel(0);
				iActiveSetIndex = iTargetSetIndex;
				#region Shift Stopping Parameters
				// A reset ends here. Reset called while set 0 is already active sets RESETTING and
				// returns without queuing anything, so this branch is also what moves that case to
				// STATIC and stops reel 0 of set 0 after 500 ms.
				if (iShiftingState == HydraSpeedSpinsReelSet.SHIFTSTATE_RESETTING) {
					if (iActiveSetIndex == 0) {
						iShiftingState = HydraSpeedSpinsReelSet.SHIFTSTATE_STATIC;
						// With insta spins the logic state is left as it was.
						if(!m_bInstaSpinsEnabled){
							iLogicState = HydraSpeedSpinsReelSet.LOGICSTATE_WAITING_FOR_REELS_TO_STOP;
						}
						// Only the first reel is stopped here. Each later reel is stopped by
						// Proceed when the previous one lands.
						pList_MiniSets.At(0).StopReel(0, 500f);
					} else {
						Reset();
					}
					
				} else if (iShiftingState == HydraSpeedSpinsReelSet.SHIFTSTATE_SHIFTING) {
					iShiftingState = HydraSpeedSpinsReelSet.SHIFTSTATE_STATIC;
					if(!m_bInstaSpinsEnabled){
						iLogicState = HydraSpeedSpinsReelSet.LOGICSTATE_WAITING_FOR_REELS_TO_STOP;
					}
					
					float fDelayInput = 500f;
					
					// Landing on the jackpot set plays the anticipation sample and holds its
					// single reel for 2000 ms instead of 500.
					if ( iActiveSetIndex == 4 ) {
					
						//Play the jackpot anticipation sound, if we have one
						PlayJackpotReelAnticipation();
						
						fDelayInput = 2000f;

					}
					
					// In sets 1–3 the set's reel 0 is the last reel of the previous set (set 2
					// holds reels 4, 5 and 6, set 1 holds 2, 3 and 4), which has already stopped,
					// so stopping starts at index 1. Set 4 has only index 0. A shift always
					// targets set 1 or higher, so set 0 never takes this path.
					int iReelInput = iActiveSetIndex < 4 ? 1 : 0;//because of the layout of the reels, we layer in this jankiness to fit jackpot into the animation
					pList_MiniSets.At(iActiveSetIndex).StopReel(iReelInput,fDelayInput);
					
				}
				#endregion
			}
		}
		
		public bool GetControlSpriteActionsComplete()
		{
			return pSprite_Control.ActionsComplete();
		}
		
		
		//Play the jackpot reel anticipation sample
		private void PlayJackpotReelAnticipation()
		{
			if ( null != pSample_JackpotAnticipation )
			{
				pSample_JackpotAnticipation.Play();
			}
		}
		
		//Stores the jackpot anticipation sample
		public void SetJackpotAnticipationSample ( PhantomSample pSample )
		{
			// Played when a shift lands on set 4, and stopped by DoSpeedSpinSkillStop if it is
			// still playing there.
			pSample_JackpotAnticipation = pSample;
		}
		
		//////////////////////////////////////////////
		//	Shifting Stuff
		/////////////////////////////////////////////
		protected void BeginShift()
		{
			// Starts a transition from the active set to the next one, so it is only meaningful
			// while the active index is 0–3, since pList_MiniSets holds five sets. The visual
			// state changes here, and the index itself changes later in UpdateShiftingControl.
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			
			float fTransitionTime = 300.0f;
			if( m_bInstaSpinsEnabled ){
				fTransitionTime = 5.0f;
			}
			
			// Only one set is active and broadcasting line info at a time, so the old set is
			// turned off before the target is turned on.
			iShiftingState = HydraSpeedSpinsReelSet.SHIFTSTATE_SHIFTING;			
			SetStateOnMiniSet(iActiveSetIndex, false);			
			iTargetSetIndex = iActiveSetIndex + 1;
			SetStateOnMiniSet(iTargetSetIndex, true);
			
			PlayShiftSound(iActiveSetIndex);
			
						
			// The fade is the interpolation fraction for RenderReel. With 300 ms, halfway through
			// the shift each reel's rect is halfway between its two layouts.
			pSprite_Control.QueueFade(currentTime, 0, 1, fTransitionTime);
			
			
			// Leaving set a (a ≥ 1) swaps animation a-1 out and animation a in almost instantly (1
			// ms). Animation 0 is already visible from AttachSpeedSpinReelFrameAssets, so leaving
			// set 0 only starts it.
			if (iActiveSetIndex != 0) {
				pSprite_MultiplierAnims.At(iActiveSetIndex-1).QueueFade(currentTime,1,0,1);
				pSprite_MultiplierAnims.At(iActiveSetIndex).QueueFade(currentTime,0,1,1);
			}
			
			pSprite_MultiplierAnims.At(iActiveSetIndex).QueueStartAnimation(currentTime);
			
			// Landing on the jackpot set switches to the skinny look. Normal frame, background and
			// tenth-reel overlays are hidden, the skinny frame is shown, and the arrow fades out
			// after half the transition. The skinny background grows from its compressed scale to
			// 1.01 while it moves to frame 4's centre.
			if (iTargetSetIndex == 4) {
				pSprite_MultiplierAnims.At(iActiveSetIndex).QueueFade(currentTime,1,0,1);
				
				pSprite_TenthOverlayTop.SetFadeLevel(0);
				pSprite_TenthOverlayBottom.SetFadeLevel(0);
				pSprite_SpeedSpinsReelFrame.SetFadeLevel(0);
				pSprite_ActiveReelBackground.SetFadeLevel(0);
				
								
				pSprite_FrameArrow.QueueFade(currentTime + fTransitionTime/2,1,0,1);
				
				pSprite_BonusSkinnyReelFrame.SetFadeLevel(1);
				bIsSkinnyFrameActive = true;
				
				
				
				pSprite_SkinnyReelFrameBackground.QueueXScale(currentTime, fCompressedBackgroundXScale, 1.01f, fTransitionTime);
				pSprite_SkinnyReelFrameBackground.QueueYScale(currentTime, fCompressedBackgroundYScale, 1.01f, fTransitionTime);				
				pSprite_SkinnyReelFrameBackground.QueueMoveFromCurrentPosition(currentTime, pList_CoordsForReelFrames.At(4).Center(), fTransitionTime);
			}
			
			// Everything drawn relative to the frame controller follows this move during the
			// transition.
			pSprite_SpeedSpinFrameController.QueueMove(currentTime, pList_CoordsForReelFrames.At(iActiveSetIndex+1).Center(), fTransitionTime);
		}
	
		
		///Resets speed spins back to the main set
		protected void Reset()
		{
			// Returns to set 0. It ends payline cycling on both the active mini set and the master
			// set before the state changes.
			GetActiveMiniSet().EndPaylineCycle();
			EndPaylineCycle();
			
			lInitiatingSpinValue = 0;
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			// RESETTING is set before the early return below, so UpdateShiftingControl finishes
			// even a reset that starts on set 0.
			iShiftingState = HydraSpeedSpinsReelSet.SHIFTSTATE_RESETTING;
			
			float fResetTime = iActiveSetIndex > 0 ? 300f : 50f;
			if(m_bInstaSpinsEnabled){
				fResetTime = 5.0f;
			}
			
			if (iActiveSetIndex == 0) {
				return;
			}
			
			iTargetSetIndex = 0;
						
			pSprite_Control.QueueFade(currentTime, 0, 1, fResetTime);
			
			
			// Leaving the jackpot set restores the normal frame and the 0.8 overlays set at attach
			// time. The skinny background shrinks back to reel 9's set-0 rect over a quarter of
			// the reset time, for example 75 ms of 300.
			if (iActiveSetIndex == 4) {
				
				pSprite_TenthOverlayTop.SetFadeLevel(.8f);
				pSprite_TenthOverlayBottom.SetFadeLevel(.8f);
				pSprite_SpeedSpinsReelFrame.SetFadeLevel(1);
				pSprite_ActiveReelBackground.SetFadeLevel(1);
				pSprite_BonusSkinnyReelFrame.SetFadeLevel(0);
				pSprite_FrameArrow.SetFadeLevel(1);
				
				bIsSkinnyFrameActive = false;
				
				
				pSprite_SkinnyReelFrameBackground.QueueXScale(currentTime, 1, fCompressedBackgroundXScale, fResetTime/4);
				pSprite_SkinnyReelFrameBackground.QueueYScale(currentTime, 1, fCompressedBackgroundYScale, fResetTime/4);				
				pSprite_SkinnyReelFrameBackground.QueueMoveFromCurrentPosition(currentTime, pList_CoordsForReels.At(0)[9].Center(), fResetTime/4);
			}
			
			
			
			// The meter texts stay hidden until HandleNewWinningLine shows them again.
			pSprite_MeterText.SetFadeLevel(0);
			pSprite_SpeedSpinsFrameMiniInfoText.SetFadeLevel(0);
			
			
			// Clearing the queue drops any move still pending from a shift, so the controller
			// heads straight to frame 0.
			pSprite_SpeedSpinFrameController.ClearActionsQueue();
			pSprite_SpeedSpinFrameController.QueueMove(currentTime, pList_CoordsForReelFrames.At(iTargetSetIndex).Center(), fResetTime);
			
			
			// The visible multiplier animation is one behind the set index, so index active-1 is
			// the one hidden and rewound. Animation 0 comes back after 750 ms, or 5 ms with insta
			// spins.
			pSprite_MultiplierAnims.At(iActiveSetIndex-1).SetFadeLevel(0);
			pSprite_MultiplierAnims.At(iActiveSetIndex-1).SetCurrentTile(0);
			
			pSprite_MultiplierAnims.At(0).SetCurrentTile(0);
			pSprite_MultiplierAnims.At(0).QueueFade(currentTime + (m_bInstaSpinsEnabled ? 5:750),0,1,1);
			
			
			
			SetStateOnMiniSet(0, true);
			
			

			// Turn off the rest of the sets
			for (int i = 1; i < 5; ++i) {
				SetStateOnMiniSet(i, false);
			}
				
		}
		/// <summary>
		/// Jumps back to the set-0 look at once, with direct Set calls and no queued actions.
		/// Unlike Reset, it does not end payline cycles, change iShiftingState or restore the
		/// jackpot visuals only conditionally. It sets only the target index, which
		/// UpdateShiftingControl later copies into iActiveSetIndex.
		/// </summary>
		public void ResetToDefault(){
			
			lInitiatingSpinValue = 0;
			
			
			if (iActiveSetIndex == 0) {
				return;
			}
			
			iTargetSetIndex = 0;
						
			pSprite_Control.SetFadeLevel(0);
			
			
			pSprite_TenthOverlayTop.SetFadeLevel(.8f);
			pSprite_TenthOverlayBottom.SetFadeLevel(.8f);
			pSprite_SpeedSpinsReelFrame.SetFadeLevel(1);
			pSprite_ActiveReelBackground.SetFadeLevel(1);
			pSprite_BonusSkinnyReelFrame.SetFadeLevel(0);
			pSprite_FrameArrow.SetFadeLevel(1);
			
			bIsSkinnyFrameActive = false;
			
			pSprite_SkinnyReelFrameBackground.SetXScale(fCompressedBackgroundXScale);
			pSprite_SkinnyReelFrameBackground.SetYScale(fCompressedBackgroundYScale);
			pSprite_SkinnyReelFrameBackground.SetMidPosition(pList_CoordsForReels.At(0)[9].Center());
			
			
			pSprite_MeterText.SetFadeLevel(0);
			pSprite_SpeedSpinsFrameMiniInfoText.SetFadeLevel(0);
			
			
			pSprite_SpeedSpinFrameController.ClearActionsQueue();
			pSprite_SpeedSpinFrameController.SetMidPosition(pList_CoordsForReelFrames.At(iTargetSetIndex).Center());
			
			
			pSprite_MultiplierAnims.At(iActiveSetIndex-1).SetFadeLevel(0);
			pSprite_MultiplierAnims.At(iActiveSetIndex-1).SetCurrentTile(0);
			
			pSprite_MultiplierAnims.At(0).SetCurrentTile(0);
			pSprite_MultiplierAnims.At(0).SetFadeLevel(1);
			
			
			
			SetStateOnMiniSet(0, true);
			
			
			// Turn off the rest of the sets
			for (int i = 1; i < 5; ++i) {
				SetStateOnMiniSet(i, false);
			}
		}
		
		public override void RandomizeReels()
		{
			base.RandomizeReels();
			// After the base set randomizes symbols, play returns to set 0.
			Reset();
		}
		public override void SpinAllReels(float firstReelSpinDuration, PhantomMathModel mathModel)
		{
			//special states default to false before the start of a spin
			bNeedToCycleMasterSetPaylines = false;
			// Reset runs before the base spin so every spin starts on set 0. Its completion in
			// UpdateShiftingControl then switches to WAITING_FOR_REELS_TO_STOP and stops set 0's
			// first reel.
			Reset();
			
			// Clears each mini set's permission to stop before the base spin starts.
			for( int i=0;i<pList_MiniSets.Size();++i){
				pList_MiniSets.At(i).ResetOkToStopSpinning();
			}
			
			base.SpinAllReels(firstReelSpinDuration, mathModel);
		}
		public void StopAllReels()
		{
			// Moving to ALL_STOP first makes ShouldHandleReelLandedEvent return false, so these
			// stops do not drive Proceed.
			iLogicState = HydraSpeedSpinsReelSet.LOGICSTATE_ALL_STOP;
			
			// If no reel is spinning, this stays at the reel count and the stop loop below does
			// nothing.
			int iFirstValidReelIndex = pListReels.Size();		//Default to the highest, which is usually all stopped
			
			//Make sure we're only stopping reels that aren't already stopped
			for ( int iReel = 0; iReel < pListReels.Size(); iReel++ )
			{
				if ( true == GetReel(iReel).IsSpinning() )
				{
					iFirstValidReelIndex = iReel;
					break;
				}
			}
			for( int iReelIndex = iFirstValidReelIndex; iReelIndex < pListReels.Size(); iReelIndex++)
			{
				// Staggers stops by 25 ms from the first spinning reel. If reel 4 is the first
				// spinning reel, reels 4 to 9 stop at 0, 25, 50, 75, 100 and 125 ms.
				pListReels.At(iReelIndex).Stop(25f * (iReelIndex - iFirstValidReelIndex));
			}
		}
		// Proceeds if we're stopped at the specified reel
		public void Proceed(int iReelID, float fTimeOffset)
		{
			// Reels 2, 4, 6 and 8 are the last reels of sets 0–3, and reel 9 is set 4's only reel,
			// so a landing there means the active set is finished. A landing on reel 0 or an odd
			// reel stops the first reel of the active set that is not done, after fReelStopDelay
			// plus the offset. In set 1, reel 3 landing stops reel 4 after 250 ms plus the offset.
			if ((iReelID % 2 == 0 && iReelID != 0) || iReelID == 9) {
				iLogicState = HydraSpeedSpinsReelSet.LOGICSTATE_WAITING_FOR_PAYOUT;
			} else if( iReelID != 9) {
				//Stop the next reel in the active set.
				for( int i=0;i<GetActiveMiniSet().GetNumberOfReels();++i){
					if(GetActiveMiniSet().GetReel(i).IsDoneSpinning() == false){
						GetActiveMiniSet().StopReel(i, fReelStopDelay + fTimeOffset);
						break;
					}
				}
			}
		}
		public void Shift()
		{
			// Clears the meter, picture pay, payline cycles and master winning lines of the set
			// just paid before BeginShift.
			pSprite_MeterText.SetFadeLevel(0);
			pSprite_SpeedSpinsFrameMiniInfoText.SetFadeLevel(0);
			
			pCurrentPicturePay = null;
			
			GetActiveMiniSet().EndPaylineCycle();
			EndPaylineCycle();
			
			pCurrentWinningLines.Clear();
			BeginShift();
		}
		
		//Skill-stops the reels of the active mini set
		public void DoSpeedSpinSkillStop( float fSkillStopDelay)
		{
			// Moves straight to WAITING_FOR_PAYOUT. GetIsWaitingForPayout still holds off until
			// the active set's reels have actually stopped.
			GetActiveMiniSet().DoSkillStop(fSkillStopDelay);		
			//Jump straight into waiting for those reels to stop
			iLogicState = HydraSpeedSpinsReelSet.LOGICSTATE_WAITING_FOR_PAYOUT;
			
			//If we're skill-stopping on the jackpot set, also stop the anticipation sound, if we have one
			if ( 4 == iActiveSetIndex && null != pSample_JackpotAnticipation && true == pSample_JackpotAnticipation.IsPlaying() )
			{
				pSample_JackpotAnticipation.Stop();
			}
		}

		public override void Update()
		{
			// Every mini set is updated whether active or not, because each one shares reels with
			// the master set.
			for( int i=0;i<pList_MiniSets.Size();++i){
				pList_MiniSets[i].Update();
			}
			
			// Master payline cycling needs both the base bCyclePaylines flag and the master-set
			// flag.
			if( bCyclePaylines && bNeedToCycleMasterSetPaylines ) {
				UpdatePaylineCycle();
			}
		}
		
		public override void DoPaylinePayouts()
		{
			iLogicState = HydraSpeedSpinsReelSet.LOGICSTATE_PAYING_OUT;
			
			// A picture pay takes precedence over line payouts on the active set, and none is ever
			// chosen on set 4.
			pCurrentPicturePay = GetEligiblePicturePay();
			

			if (null != pCurrentPicturePay) {
				DoPicturePay(pCurrentPicturePay);
			}else if( !bJustLeaveFS ){
				
				GetActiveMiniSet().DoPaylinePayouts();
			
			}
			
			// Copies the active set's winning lines into the master list, which picks up the
			// picture pay line that DoPicturePay adds to the mini set.
			PhantomArrayList<WinningLineInfo> pList_Winners = GetActiveMiniSet().GetCurrentWinningLines();
			for (int i = 0; i < pList_Winners.Size(); ++i) {
				pCurrentWinningLines.Add(pList_Winners.At(i));
			}
			
		}
		
		
		/////////////////////////////picture pay///////////////
		private void DoPicturePay(HydraPicturePay pPicturePay)
		{
			// Builds a SPECIFIC_SYMBOLS line with paylineIndex -1, which HandleNewWinningLine
			// shows with tile 2 while pCurrentPicturePay is set.
			WinningLineInfo pPicturePayInfo = new WinningLineInfo();
			pPicturePayInfo.AddWinningSymbol(pPicturePay.GetWinningSymbolIndex());
			pPicturePayInfo.winningSymbolCount = 0;
			pPicturePayInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			pPicturePayInfo.paylineIndex = -1;
			
			int MultiplierModifier = 1;
			MultiplierModifier = pList_MultiplierForMiniReels.At(iActiveSetIndex);
			
			// Credit value × active set multiplier × bet per line. A value of 50 with multiplier 3
			// and bet 2 gives 300.
			pPicturePayInfo.creditsWon = pPicturePay.GetCreditValue() * MultiplierModifier * m_iBetPerLine;
			pPicturePayInfo.iPaylineMultiplier = MultiplierModifier;
			pPicturePayInfo.text = "Expanded Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(pPicturePayInfo.creditsWon, true, m_iBetPerLine >= 100, true, 1, true);
			
			GetActiveMiniSet().AddWinningLine(pPicturePayInfo);
			pPicturePay.DoHandleGraphics(pList_CoordsForReelFrames.At(iActiveSetIndex).Center());
		}
		
		///function that determines if we should have the "momentary reel stop" for picture pays
		public bool GetShouldPicturePayAnticipationOccur()
		{
			// Tests whether a picture pay is already reachable before the active set's last reel
			// stops. Only the set's other reels are checked, with each pay's minimum lowered by
			// the visible rows of the last checked reel. A minimum of 9 with 3 rows checks a copy
			// needing 6.
			if (iActiveSetIndex == 4) {
				return false;
			}
			
			//First, we turn the currently active mini set into an PhantomArrayList of HydraSlotReels
			PhantomArrayList<HydraSlotReel> pList_Reels = new PhantomArrayList<HydraSlotReel>();
			for (int i = 0; i < GetActiveMiniSet().GetNumberOfReels() - 1; ++i) {
				pList_Reels.Add(GetActiveMiniSet().GetReel(i));
			}
			
			for (int i = 0; i < pList_PicturePays.Size(); i++) {
				HydraPicturePay pPicturePay;
				// Last() is the second-to-last reel of the set, because the loop above stops one
				// short.
				int minSymbols = pList_PicturePays.At(i).GetMinimumOfSymbols() - pList_Reels.Last().GetNumberOfVisibleRows();
				pPicturePay = new HydraPicturePay(pList_PicturePays.At(i).GetCreditValue(), pList_PicturePays.At(i).GetEligibleSymbolsList(), minSymbols, pList_PicturePays.At(i).GetPictureIndex());
				
				if (pPicturePay.IsEligible(pList_Reels) == true) {
					//if so, return this one
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Returns the eligible picture pay with the highest credit value, or null. Set 4 never has
		/// one.
		/// </summary>
		public HydraPicturePay GetEligiblePicturePay()
		{
			HydraPicturePay pWinningPicturePay = null;
			if (iActiveSetIndex == 4) {
				return null;
			}
			
			//First, we turn the currently active mini set into an PhantomArrayList of HydraSlotReels
			PhantomArrayList<HydraSlotReel> pList_Reels = new PhantomArrayList<HydraSlotReel>();
			for (int i = 0; i < GetActiveMiniSet().GetNumberOfReels(); ++i) {
				pList_Reels.Add(GetActiveMiniSet().GetReel(i));
			}
			
			for (int i = 0; i < pList_PicturePays.Size(); i++) {
				// Eligibility is only tested for pays worth more than the current best. The
				// comparison is strict, so on equal values the earlier-registered pay wins.
				if (pWinningPicturePay == null || pList_PicturePays.At(i).GetCreditValue() > pWinningPicturePay.GetCreditValue()) {
				
					if (pList_PicturePays.At(i).IsEligible(pList_Reels) == true) {
						
						//if so, keep this one
						pWinningPicturePay = pList_PicturePays.At(i);
					}
				}
			}
			return pWinningPicturePay;
		}
		
		public void RegisterPicturePay(HydraPicturePay pPicturePay)
		{
			pList_PicturePays.Add(pPicturePay);
		}
		public override void SetPaylinesToCycle( float delay)
		{
			if( !bNeedToCycleMasterSetPaylines ) {
				GetActiveMiniSet().SetPaylinesToCycle(delay);
			} else {
				base.SetPaylinesToCycle(delay);
			}
		}
		
		public override void UpdatePaylineCycle()
		{
			if( !bNeedToCycleMasterSetPaylines ) {
				GetActiveMiniSet().UpdatePaylineCycle();
			} else {
				// The master path also advances the base set's cycle timer before the base update
				// reads it.
				pSprite_PaylineCycleTimer.Update();
				base.UpdatePaylineCycle();
			}
			
		}
		
		
		
		/// <summary>
		/// Reel set ID 0 gives the mini sets IDs 2 to 6; any other ID gives 7 to 11.
		/// </summary>
		private int GetFirstMiniSetID()
		{
			int answer;
			if (iReelSetID == 0) {
				answer = 2;
			} else {
				answer = 7;
			}
			return answer;
		}
		#region Accessors/Mutators
		private void SetStateOnMiniSet(int iSetID, bool bTurnOn)
		{
			// Active state and line-info broadcast are always toggled together.
			pList_MiniSets.At(iSetID).SetIsActive(bTurnOn);
			pList_MiniSets.At(iSetID).SetDoBroadcastLineInfo(bTurnOn);
		}
		
		public bool GetIsWaitingForPayout()
		{
			// All three must hold: the logic state reached WAITING_FOR_PAYOUT, no shift or reset
			// is still queued on the control, and every reel of the active set has stopped.
			return (iLogicState == HydraSpeedSpinsReelSet.LOGICSTATE_WAITING_FOR_PAYOUT && (pSprite_Control.ActionsQueueEmpty() == true) && MiniSetReelsHaveStopped());
		}
		private bool MiniSetReelsHaveStopped()
		{
			// Checks only the active mini set, whereas AllReelsHaveStopped checks every reel of
			// the master set.
			for( int i=0;i<GetActiveMiniSet().GetNumberOfReels();++i){
				if( GetActiveMiniSet().GetReel(i).IsSpinning() ){
					return false;
				}
			}
			return true;
		}
		public bool AllReelsHaveStopped()
		{
			for( int i = 0;i<GetNumberOfReels();++i){
				if( GetReel(i).IsSpinning() ){
					return false;
				}
			}
			return true;
		}
		public bool ShouldHandleReelLandedEvent()
		{
			// False only in ALL_STOP, which is both the starting state and the state StopAllReels
			// sets.
			return iLogicState != HydraSpeedSpinsReelSet.LOGICSTATE_ALL_STOP;
		}
		public HydraReelSet GetActiveMiniSet()
		{
			return pList_MiniSets.At(iActiveSetIndex);
		}
		public int GetActiveSetIndex()
		{
			return iActiveSetIndex;
		}
		private HydraReelSet GetMiniSetWithID(int iSetID)
		{
			return pList_MiniSets.At(iSetID);
		}
		
		public override bool HasShownAllWinningPaylines()
		{
			
			if( !bNeedToCycleMasterSetPaylines ) {
				return GetActiveMiniSet().HasShownAllWinningPaylines();
			} else {
				return base.HasShownAllWinningPaylines();
			}
		}
		public override PhantomColor GetPaylineColor(WinningLineInfo payline)
		{
			// Fully transparent for every line.
			return new PhantomColor(0, 0, 0, 0);
		}
		
		#endregion
		/////////////////////////////////////////////////////////////
		//
		//		"Init" and Related Methods
		//
		//
		/////////////////////////////////////////////////////////////
		public override void Init()
		{
			// base.Init must come first, because InitMiniSets hands reels 0–9 from pListReels to
			// the mini sets. pList_CoordsForReelFrames needs at least five entries for set 4's
			// payline midpoint.
			base.Init();
			InitMiniSets();
		}
		protected void InitMiniSets()
		{
			// Clearing first lets a repeated Init rebuild the five sets instead of adding more.
			pList_MiniSets.Clear();
			int iMiniSetID = GetFirstMiniSetID();
			
		
			for (int i = 0; i < 5; ++i) {
				HydraReelSet newSet = new HydraReelSet(true);
				newSet.AttachHandleReelLandedEventDelegate(handleReelLandedEvent);
				newSet.AttachGetMultiplierForPayoutDelegate(getMultiplierForPayout);
				newSet.SetReelSetID(iMiniSetID + i);
				newSet.SetBetPerLine(m_iBetPerLine);
				newSet.SetPaylinesBetCount(m_iPaylinesBetCount);
				
				// Dashboard message x steps by 0.2 per set: set 0 at 0.1, set 2 at 0.5.
				newSet.SetDashboardMessageRect(new PhantomRect(0.1f + 0.2f * i, 0.2f, 0.07734375f, 34));
				// Set i receives reels 2i to 2i+2: set 0 gets 0, 1 and 2, and set 3 gets 6, 7 and
				// 8. These sets share the master set's payline shapes.
				if (i < 4) {
					newSet.AttachPaylineShapes(pActivePaylinesShapes);
					
					int firstReelIndex = i * 2;
					for (int j = firstReelIndex; j < firstReelIndex + 3; ++j) {
						newSet.Add(pListReels.At(j));
					}
				} else {
					// The jackpot set gets reel 9 and a one-payline shape whose single entry is 2.
					int[][] pPaylineShape = new int[1][];
					pPaylineShape[0] = new int[1] {2};
					newSet.AttachPaylineShapes(pPaylineShape);
					newSet.Add(pListReels.At(9));
				}
				
				PhantomPoint midPoint;
				
				// Payline animations centre on symbol (2, 3) for three-reel sets and on frame 4's
				// centre for the jackpot set.
				if( i < 4 ){
					midPoint = newSet.GetSymbolMidPosition(2, 3);
				}else{
					midPoint = pList_CoordsForReelFrames.At(i).Center();
				}
				
				
				HydraSymbolScalingPaylineRenderer pPayline = new HydraSymbolScalingPaylineRenderer(
			    	delegate() { return 1.0f; }, null, 1.1f, 800, midPoint, null, null, null, new PhantomPoint(0, 0));
				pPayline.SetPaylineCycleRate(fPaylineCycleRate);
				newSet.AttachPaylineRenderer(pPayline);
				// Sets start inactive, hidden and silent. Only set 0 is switched on after the
				// loop.
				newSet.SetIsActive(false);
				newSet.SetIsVisible(false);
				newSet.SetDoBroadcastLineInfo(false);
				
				// Reads the list when a payout is made, so a SetMultipliersList call after Init
				// still takes effect. The active index is used, not the set's own index.
				newSet.AttachGetMultiplierForPayoutDelegate(delegate () {
					if (pList_MultiplierForMiniReels.Size() > iActiveSetIndex) return pList_MultiplierForMiniReels.At(iActiveSetIndex);
					else return 1;});
				
				newSet.Init();
				pList_MiniSets.Add(newSet);
			}
			SetStateOnMiniSet(0, true);	
		}
		public void SetMultipliersList( PhantomArrayList<int> pListMultipliers)
		{
			// Stores the caller's list itself, so later changes to that list show up in payouts.
			pList_MultiplierForMiniReels = pListMultipliers;
		}
		
		///Attach the assets for the Speed Spin Reel Frames
		public virtual void AttachSpeedSpinReelFrameAssets(PhantomTexture pTexture_SpeedSpinsReelFrame, PhantomTexture pTexture_BackgroundInput, PhantomTexture pTexture_BonusSkinnyReelFrame, PhantomTexture pTexuture_FrameArrow, PhantomPoint pPoint_FrameArrow, PhantomTexture pTexture_BackgroundSkinnyInput, PhantomFont pFont_Meter, PhantomArrayList<AnimatingTileMap> pList_MultiplierAnims, PhantomTileMap pTilemap_MiniInfoTextInput)
		{
			
			// Each sprite is created only when its texture is given. BeginShift, Reset and
			// ResetToDefault use the frame, background, skinny frame, arrow, meter and
			// tenth-overlay sprites without checks, so those paths need them all attached.
			if (pTexture_SpeedSpinsReelFrame != null) {
				pSprite_SpeedSpinsReelFrame = new PhantomSprite();
				pSprite_SpeedSpinsReelFrame.CreateFromPhantomTexture(pTexture_SpeedSpinsReelFrame);
			}
			
			if (pTexture_BonusSkinnyReelFrame != null) {
				pSprite_BonusSkinnyReelFrame = new PhantomSprite();
				pSprite_BonusSkinnyReelFrame.CreateFromPhantomTexture(pTexture_BonusSkinnyReelFrame);
				pSprite_BonusSkinnyReelFrame.SetFadeLevel(0);
			}
			
			if (pTexuture_FrameArrow != null) {
				pSprite_FrameArrow = new PhantomSprite();
				pSprite_FrameArrow.CreateFromPhantomTexture(pTexuture_FrameArrow);
				pSprite_FrameArrow.SetMidPosition(pPoint_FrameArrow);
			}
			
			if (pTexture_BackgroundInput != null) {
				pSprite_ActiveReelBackground = new PhantomSprite();
				pSprite_ActiveReelBackground.CreateFromPhantomTexture(pTexture_BackgroundInput);
				pSprite_ActiveReelBackground.SetDesiredDimensions(0.2890625f, 0.5125f);
			}
			
			if (pTexture_BackgroundSkinnyInput != null) {
				pSprite_SkinnyReelFrameBackground = new PhantomSprite();
				pSprite_SkinnyReelFrameBackground.CreateFromPhantomTexture(pTexture_BackgroundSkinnyInput);
				// pList_CoordsForReels must already be set. The skinny background starts on reel
				// 9's set-0 rect.
				pSprite_SkinnyReelFrameBackground.SetMidPosition(pList_CoordsForReels.At(0)[9].Center());
				pSprite_SkinnyReelFrameBackground.SetDesiredDimensions(pList_CoordsForReels.At(0)[9].w, pList_CoordsForReels.At(0)[9].y);
				
				// The scales produced by SetDesiredDimensions become the compressed size that
				// shifts and resets animate from and back to.
				fCompressedBackgroundXScale = pSprite_SkinnyReelFrameBackground.GetXScale();
				fCompressedBackgroundYScale = pSprite_SkinnyReelFrameBackground.GetYScale();
			}
			
			if (pFont_Meter != null) {
				pSprite_MeterText = new PhantomSprite();
				pSprite_MeterText.CreateFromText(string.Empty, pFont_Meter);
				
				pSprite_MeterText.SetFadeLevel(0);
				
				pSprite_MeterText.SetScale(.7907f);
			}
			
			if (pTilemap_MiniInfoTextInput != null) {
				pSprite_SpeedSpinsFrameMiniInfoText = new PhantomSprite();
				pSprite_SpeedSpinsFrameMiniInfoText.CreateFromTileMap(pTilemap_MiniInfoTextInput);
				pSprite_SpeedSpinsFrameMiniInfoText.SetFadeLevel(0);
			}
			
			// Only the first multiplier animation starts visible, matching set 0.
			if (pList_MultiplierAnims != null) {
				for (int i = 0; i < pList_MultiplierAnims.Size(); ++i) {
					PhantomSprite meterMultiplier = new PhantomSprite();
					
					meterMultiplier.CreateFromAnimatingTileMap(pList_MultiplierAnims.At(i));
					
					meterMultiplier.SetFadeLevel(0);
					pSprite_MultiplierAnims.Add(meterMultiplier);
				}
				pSprite_MultiplierAnims.At(0).SetFadeLevel(1);
			}
			
			if (pTexture_BackgroundInput != null) {
				// Spans from reel 0's left edge in the set-1 layout to reel 9's right edge in the
				// set-0 layout. It is drawn at fade 0.3 as the dimming over inactive reels.
				PhantomRect stretchMiddleRect = pList_CoordsForReels.At(1)[0];
				stretchMiddleRect.w = pList_CoordsForReels.At(0)[9].x + pList_CoordsForReels.At(0)[9].w - stretchMiddleRect.x;
				pRect_NonActiveOverlay = stretchMiddleRect;
				
				pSprite_NonActiveOverlay = new PhantomSprite();
				pSprite_NonActiveOverlay.CreateFromPhantomTexture(pTexture_BackgroundInput);
				pSprite_NonActiveOverlay.SetMidPosition(stretchMiddleRect.Center());
				pSprite_NonActiveOverlay.SetFadeLevel(.3f);
				pSprite_NonActiveOverlay.SetDesiredDimensions(stretchMiddleRect.w, stretchMiddleRect.h);
			}
			
		}
		
		public virtual void AttachTenthReelOverlay(PhantomTexture pTexture_TenthOverlayTop, PhantomTexture pTexture_TenthOverlayBottom)
		{
			if (pTexture_TenthOverlayTop != null) {
				pSprite_TenthOverlayTop = new PhantomSprite();
				pSprite_TenthOverlayTop.CreateFromPhantomTexture(pTexture_TenthOverlayTop);
				// 0.8 is also the level Reset and ResetToDefault restore when leaving the jackpot
				// set.
				pSprite_TenthOverlayTop.SetFadeLevel(.8f);
			}
			
			if (pTexture_TenthOverlayBottom != null) {
				pSprite_TenthOverlayBottom = new PhantomSprite();
				pSprite_TenthOverlayBottom.CreateFromPhantomTexture(pTexture_TenthOverlayBottom);
				pSprite_TenthOverlayBottom.SetFadeLevel(.8f);
			}
		}
		
		public virtual void SetGraphicOffsets(float fMeterTextDrawWithinWidth, PhantomPoint pPoint_MeterFontInput, PhantomPoint pPoint_MiniInfoInput, PhantomPoint pPoint_MultiplierInput, PhantomPoint pPoint_SkinnyMeterInput, PhantomPoint pPoint_SkinnyInfoInput)
		{
			// The meter text sprite must exist, so AttachSpeedSpinReelFrameAssets with a font has
			// to run first.
			pSprite_MeterText.SetDrawWithinWidth(fMeterTextDrawWithinWidth);
			
			pPoint_FrameMeterTextOffSet = pPoint_MeterFontInput;
			pPoint_FrameMiniInfoTextOffSet = pPoint_MiniInfoInput;
			pPoint_FrameMeterMultiplierOffSet = pPoint_MultiplierInput;
			pPoint_SkinnyFrameMeterTextOffset = pPoint_SkinnyMeterInput;
			pPoint_SkinnyFrameMeterInfoTextOffset = pPoint_SkinnyInfoInput;
		}
		
		
		public virtual void SetFinalReelGraphics(PhantomTexture pTexture_FinalReelBackground)
		{
			if (pTexture_FinalReelBackground != null) {
				pSprite_FinalReelBackground = new PhantomSprite();
				pSprite_FinalReelBackground.CreateFromPhantomTexture(pTexture_FinalReelBackground);
				pSprite_FinalReelBackground.SetMidPosition(pList_CoordsForReels.At(0)[9].Center());
			}
		}
		
		
		public virtual void SetReelFramePosition(PhantomPoint pPoint_FrameInput)
		{
			if (pSprite_Underlay != null) {
				pSprite_Underlay.SetMidPosition(pPoint_FrameInput);
			}
		}
		
		

		#region Adding and Accessing Items in ArrayLists (Foundation)
		public void SetCoordinateArraysForReels(PhantomArrayList<PhantomRect[]> pArrays)
		{
			// Must run before Init, the asset attach methods and the first Render, since all of
			// them index into this list.
			pList_CoordsForReels = pArrays;
		}
		public void SetCoordinateArraysForReelFrames(PhantomArrayList<PhantomRect> pList_ReelFrameCoords)
		{
			pList_CoordsForReelFrames = pList_ReelFrameCoords;
			// Parks the frame controller on set 0's frame at once.
			pSprite_SpeedSpinFrameController.SetMidPosition(pList_CoordsForReelFrames.At(0).Center());
		}
		public void SetPaylineCycleRate(float fCycleRateInput)
		{
			fPaylineCycleRate = fCycleRateInput;
		}
		#endregion
		
		#region Rendering Methods
		
		public override void Render()
		{
			// Both updates run every frame even while the set is hidden, so queued shift sounds
			// and transitions keep advancing.
			pSprite_SoundDummy.Update();
			//need to run the update function here, otherwise there will be a race condition.
			UpdateShiftingControl();
			if (bIsVisible == true) {
				RenderUnderlaySprite();
				
				//Render the non-active symbols on the non-active reels
				for (int i = 0; i < pListReels.Size(); ++i) {
					bool skip = false;
					if (iActiveSetIndex < 4) {
						int firstReelIndex = iActiveSetIndex * 2;
						for (int j = firstReelIndex; j < firstReelIndex + 3; ++j) {
							if (i == j) {
								skip = true;
							}
						}
					} else {
						if (i == 9) {
							skip = true;
						}
					}
					if (skip == false) {
						RenderReel(i);
					}
				}
				RenderInactiveOverlay();
				if (renderAfterFirstSymbolsLayer != null) {
					renderAfterFirstSymbolsLayer();
				}
				//Render the active set last
				if (iActiveSetIndex < 4) {
					int firstReelIndex = iActiveSetIndex * 2;
					for (int i = firstReelIndex; i < firstReelIndex + 3; ++i) {
						RenderReel(i);
					}
				} else {
					RenderReel(9);
				}
				if (renderAfterSecondSymbolsLayer != null) {
					renderAfterSecondSymbolsLayer();
				}
				
				if( pSprite_FrameArrow != null){
				pSprite_FrameArrow.Update();
				pSprite_FrameArrow.Draw();
				}
				
				RenderSpeedSpinReelFrames();
				
				
				if(pCurrentPicturePay != null) {
					pCurrentPicturePay.Render();
				}
			}
			
		}
		
		/// <summary>
		/// Dims the reels on each side of the moving frame with two clipped draws of one sprite.
		/// The frame's edges are the controller's x plus or minus half the frame texture width,
		/// with a 1/60 margin, or 3.5/60 while the skinny frame is shown. The right part ends at
		/// reel 8's right edge in the set-0 layout.
		/// </summary>
		private void RenderInactiveOverlay()
		{
			if(pSprite_NonActiveOverlay != null ){
				PhantomRect pListTempRect = pRect_NonActiveOverlay;
			
				
				if( !bIsSkinnyFrameActive ){
					pListTempRect.w = pSprite_SpeedSpinFrameController.GetMidPosition().x - (pSprite_SpeedSpinsReelFrame.GetPhantomTexture().GetWidth() /2) + (1 /60f) -pRect_NonActiveOverlay.x;
				}else{
					pListTempRect.w = pSprite_SpeedSpinFrameController.GetMidPosition().x - (pSprite_SpeedSpinsReelFrame.GetPhantomTexture().GetWidth() /2) + (3.5f/60) - pRect_NonActiveOverlay.x;
				}	
				
				DrawUtils.SetClipRect(pListTempRect);
				
				pSprite_NonActiveOverlay.Update();
				pSprite_NonActiveOverlay.Draw();
				
				DrawUtils.UnSetClipRect();
				
				if( !bIsSkinnyFrameActive ){
					pListTempRect.x =  pSprite_SpeedSpinFrameController.GetMidPosition().x + (pSprite_SpeedSpinsReelFrame.GetPhantomTexture().GetWidth() /2) - (1 /60f);
					pListTempRect.w = pList_CoordsForReels.At(0)[8].x + pList_CoordsForReels.At(0)[8].w - pListTempRect.x;
				}else{
					pListTempRect.x =  pSprite_SpeedSpinFrameController.GetMidPosition().x + (pSprite_SpeedSpinsReelFrame.GetPhantomTexture().GetWidth() /2) - (3.5f /60);
					pListTempRect.w = pList_CoordsForReels.At(0)[8].x + pList_CoordsForReels.At(0)[8].w - pListTempRect.x;
				}
				
					
				DrawUtils.SetClipRect(pListTempRect);
				
				pSprite_NonActiveOverlay.Update();
				pSprite_NonActiveOverlay.Draw();
			
				DrawUtils.UnSetClipRect();
			
			}
			
		}
		
		
		/// <summary>
		/// Places, scales and draws one reel for the current frame. The skinny background is drawn
		/// under reel 9's symbols.
		/// </summary>
		private void RenderReel(int iReelID)
		{
		
			PhantomRect pList_VisibleReelRect;
			
			RenderTransform pList_Transforms = new RenderTransform();
			
			if( iReelID == 9 && pSprite_SkinnyReelFrameBackground!=null){
				pSprite_SkinnyReelFrameBackground.Update();
				pSprite_SkinnyReelFrameBackground.Draw();
			}
			
			// During a shift or reset, the rect is interpolated from the active set's layout to
			// the target's by the control's fade level.
			if (iShiftingState == HydraSpeedSpinsReelSet.SHIFTSTATE_SHIFTING || iShiftingState == HydraSpeedSpinsReelSet.SHIFTSTATE_RESETTING) {
				PhantomRect pList_FirstReelRect = pList_CoordsForReels.At(iActiveSetIndex)[iReelID];
				PhantomRect pList_SecondReelRect = pList_CoordsForReels.At(iTargetSetIndex)[iReelID];
				pList_VisibleReelRect = HydraUtil.GetInterpolatedRectangle(pList_FirstReelRect, pList_SecondReelRect, pSprite_Control.GetFadeLevel());
				
				float originalSlotSymbolHeight = pListReels.At(iReelID).slotSymbols[0].GetSymbolHeight();
				// Symbol height is the rect height divided by the visible rows. The scale is that
				// over the symbol's own height: a 240-high rect with 3 rows and 100-high symbols
				// gives 80, so the scale is 0.8.
				float newSlotSymbolHeight = pList_VisibleReelRect.h / pListReels.At(iReelID).iVisibleRowCount;
				pListReels[iReelID].fSlotSymbolHeight =newSlotSymbolHeight;
				pListReels[iReelID].SetMinimumScalePosition(pList_CoordsForReels.At(iActiveSetIndex)[iReelID].Center());
				pList_Transforms.globalScale = newSlotSymbolHeight / originalSlotSymbolHeight;
				
				
				// Reel 9's shrink is amplified 1.8 times: 0.8 becomes 1 - 0.2 × 1.8 = 0.64.
				if(iReelID == 9){
					//special case
					pList_Transforms.globalScale = 1.0f - (1.0f - pList_Transforms.globalScale) * 1.8f;
				}
				
				// Stored only during transitions, so GetSymbolScaleOnReel keeps returning the last
				// transition's value while a set is static.
				pList_ScalesForReels.ReplaceAt(iReelID,pList_Transforms.globalScale);
				pListReels[iReelID].SetRenderTransformOnSymbols(pList_Transforms);
				pListReels[iReelID].SetClipRect(pList_VisibleReelRect);
				
			} else {
				pList_VisibleReelRect = pList_CoordsForReels.At(iActiveSetIndex)[iReelID];
				
				float originalSlotSymbolHeight = pListReels.At(iReelID).slotSymbols[0].GetSymbolHeight();
				float newSlotSymbolHeight = pList_VisibleReelRect.h / pListReels.At(iReelID).iVisibleRowCount;
				pListReels[iReelID].fSlotSymbolHeight =newSlotSymbolHeight;
				pListReels[iReelID].SetMinimumScalePosition(pList_CoordsForReels.At(iActiveSetIndex)[iReelID].Center());
				pList_Transforms.globalScale = newSlotSymbolHeight / originalSlotSymbolHeight;
				if(iReelID == 9){
					//Special case
					pList_Transforms.globalScale = 1.0f - (1.0f - pList_Transforms.globalScale) * 1.8f;
				}
				
				
				pListReels[iReelID].SetRenderTransformOnSymbols(pList_Transforms);
				pListReels[iReelID].SetClipRect(pList_VisibleReelRect);
				
			}
			
			pListReels[iReelID].RenderSymbols(false);
			if (iReelID == 9){
			if ( pSprite_TenthOverlayTop != null){
				// The overlays use the height ratio without reel 9's 1.8 factor. They sit on the
				// symbol positions of rows 1 and 3.
				pSprite_TenthOverlayTop.SetScale(pList_VisibleReelRect.h / pListReels.At(iReelID).iVisibleRowCount / pListReels.At(iReelID).slotSymbols[0].GetSymbolHeight());
				pSprite_TenthOverlayTop.SetMidPosition(pListReels.At(9).GetSymbolMidPosition(1));
				pSprite_TenthOverlayTop.Update();
				pSprite_TenthOverlayTop.Draw();
			}
			if (pSprite_TenthOverlayBottom != null) {
				pSprite_TenthOverlayBottom.SetScale(pList_VisibleReelRect.h / pListReels.At(iReelID).iVisibleRowCount / pListReels.At(iReelID).slotSymbols[0].GetSymbolHeight());
				pSprite_TenthOverlayBottom.SetMidPosition(pListReels.At(9).GetSymbolMidPosition(3));
				pSprite_TenthOverlayBottom.Update();
				pSprite_TenthOverlayBottom.Draw();
			}
			}
		}
		
		protected virtual void RenderSpeedSpinReelFrames()
		{
			// The position is read before Update, so everything in this pass is drawn at where the
			// controller was before this frame's move step.
			PhantomPoint pVector_FrameDefault = pSprite_SpeedSpinFrameController.GetMidPosition();
			pSprite_SpeedSpinFrameController.Update();
			
			if (pSprite_SpeedSpinsReelFrame != null) {
				pSprite_SpeedSpinsReelFrame.SetMidPosition(pVector_FrameDefault);
				pSprite_SpeedSpinsReelFrame.Update();
				pSprite_SpeedSpinsReelFrame.Draw();
			}
			
			if (pSprite_BonusSkinnyReelFrame != null) {
				pSprite_BonusSkinnyReelFrame.SetMidPosition(pVector_FrameDefault);
				pSprite_BonusSkinnyReelFrame.Update();
				pSprite_BonusSkinnyReelFrame.Draw();
			}
			
			if( pSprite_MeterText != null ){
				
				PhantomPoint pListPrintVector = pVector_FrameDefault;
				
				if(!bIsSkinnyFrameActive){
				pListPrintVector.x += pPoint_FrameMeterTextOffSet.x;
				pListPrintVector.y += pPoint_FrameMeterTextOffSet.y;
				}else{
				pListPrintVector.x += pPoint_SkinnyFrameMeterTextOffset.x;
				pListPrintVector.y += pPoint_SkinnyFrameMeterTextOffset.y;
				}
				
				pSprite_MeterText.SetMidPosition(pListPrintVector);
				pSprite_MeterText.Update();
				pSprite_MeterText.Draw();
			}
			
			if( pSprite_SpeedSpinsFrameMiniInfoText != null ) {
				
				PhantomPoint pListPrintVector = pVector_FrameDefault;
				
				if(!bIsSkinnyFrameActive){
				pListPrintVector.x += pPoint_FrameMiniInfoTextOffSet.x;
				pListPrintVector.y += pPoint_FrameMiniInfoTextOffSet.y;
				}else{
				pListPrintVector.x += pPoint_SkinnyFrameMeterInfoTextOffset.x;
				pListPrintVector.y += pPoint_SkinnyFrameMeterInfoTextOffset.y;
				}
				
				pSprite_SpeedSpinsFrameMiniInfoText.SetMidPosition(pListPrintVector);
				pSprite_SpeedSpinsFrameMiniInfoText.Update();
				pSprite_SpeedSpinsFrameMiniInfoText.Draw();
			}
			
			// Every multiplier animation is drawn at the same spot, and their fade levels decide
			// which one shows.
			if (pSprite_MultiplierAnims != null) {
				PhantomPoint pListPrintVector = pVector_FrameDefault;
				pListPrintVector.x += pPoint_FrameMeterMultiplierOffSet.x;
				pListPrintVector.y += pPoint_FrameMeterMultiplierOffSet.y;
				
				for (int i = 0; i < pSprite_MultiplierAnims.Size(); ++i) {
					pSprite_MultiplierAnims.At(i).SetMidPosition(pListPrintVector);
					pSprite_MultiplierAnims.At(i).Update();
					pSprite_MultiplierAnims.At(i).Draw();
				}
			}
		}
		protected void RenderUnderlaySprite()
		{
			PhantomPoint pVector_FrameDefault = pSprite_SpeedSpinFrameController.GetMidPosition();
			
			// The underlay is drawn first, and the active-set background then follows the frame
			// controller.
			if (pSprite_Underlay != null) {
				pSprite_Underlay.Update();
				pSprite_Underlay.Draw();
			}
			
			if (pSprite_ActiveReelBackground != null) {
				pSprite_ActiveReelBackground.SetMidPosition(pVector_FrameDefault);
				pSprite_ActiveReelBackground.Update();
				pSprite_ActiveReelBackground.Draw();
			}
			
		}
		

		///Renders the pre-symbol layer, and only the pre-symbol layer
		public override void RenderPreSymbolLayer()
		{
			GetActiveMiniSet().RenderPreSymbolLayer();
		}
		///Renders the payline layer, and only the payline layer
		public override void RenderPaylineLayer()
		{
			GetActiveMiniSet().RenderPaylineLayer();
		}
		#endregion
		
		
		
		//Returns if we should swallow the skill stop button or not
		public bool OkToDoSkillStop()
		{
			// Skill stops pass only while no transition is running, the set's reels are still
			// stopping, and the control has nothing queued.
			return ( HydraSpeedSpinsReelSet.SHIFTSTATE_STATIC == iShiftingState 
				&& HydraSpeedSpinsReelSet.LOGICSTATE_WAITING_FOR_REELS_TO_STOP == iLogicState 
				&& true == pSprite_Control.ActionsQueueEmpty() );
		}
		
		
		//////////SlotEvent Functions//////////
		protected virtual void HandleNewWinningLine(SlotEvent e)
		{
			SlotEventShowWinningLine pEvent = (SlotEventShowWinningLine)e;
			// Ignored unless the event carries lines and this set is active.
			if (pEvent.winningLines.Size() > 0 && bIsActive == true) {
				long meterValue = 0;
				// A regular payline with a real index shows tile 1 and the sum over every line in
				// the event, not just the shown one. Lines worth 100, 50 and 25 give 175 whichever
				// is displayed.
				if (pEvent.winningLines[pEvent.currentShowingIndex].winningLineType == WinningLineTypes.REGULAR_PAYLINE && pEvent.winningLines[pEvent.currentShowingIndex].paylineIndex != -1) {
					pSprite_SpeedSpinsFrameMiniInfoText.SetCurrentTile(1);
					pSprite_SpeedSpinsFrameMiniInfoText.SetFadeLevel(1);
					for (int i = 0; i < pEvent.winningLines.Size(); ++i) {
						meterValue += pEvent.winningLines[i].creditsWon;  
					}
				} else if (pEvent.winningLines[pEvent.currentShowingIndex].winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS && pCurrentPicturePay == null) {
					pSprite_SpeedSpinsFrameMiniInfoText.SetCurrentTile(0);
					pSprite_SpeedSpinsFrameMiniInfoText.SetFadeLevel(1);
					meterValue = pEvent.winningLines[pEvent.currentShowingIndex].creditsWon;
				} else if (pEvent.winningLines[pEvent.currentShowingIndex].winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS && pCurrentPicturePay != null) {
					pSprite_SpeedSpinsFrameMiniInfoText.SetCurrentTile(2);
					pSprite_SpeedSpinsFrameMiniInfoText.SetFadeLevel(1);
					meterValue = pEvent.winningLines[pEvent.currentShowingIndex].creditsWon;
				} else {
					pSprite_SpeedSpinsFrameMiniInfoText.SetCurrentTile(3);
					pSprite_SpeedSpinsFrameMiniInfoText.SetFadeLevel(1);
					meterValue = lInitiatingSpinValue;
				}
				pSprite_MeterText.SetFadeLevel(1);
				pSprite_MeterText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(meterValue, true, m_iBetPerLine >= 100, true, 1, true).ToString());
				
			}
		}
		public void SetInitiatingSpinValue(long lInitiatingSpinValueInput)
		{
			lInitiatingSpinValue = lInitiatingSpinValueInput;
		}
		
		public float GetSymbolScaleOnReel( int iReelID)
		{
			// Reel IDs beyond the list return 1.0.
			if( pList_ScalesForReels.Size() > iReelID ){
				return pList_ScalesForReels.At(iReelID);
			}else{
				return 1.0f;
			}
		}
		
		///Sets sample of shifting so the speed spins reels can play them
		public void SetShiftSoundEffects(PhantomSample[] pSamples_SFX, PhantomSample[] pSamples_Notes)
		{
			// A null argument keeps the previously stored array.
			if (pSamples_SFX != null) {
				pSamples_ShiftSFX = pSamples_SFX;
			}
			
			if (pSamples_Notes != null) {
				pSamples_ShiftNotes = pSamples_Notes;
			}
		}

		///Plays the Shifting sound at the specified index
		protected void PlayShiftSound(int iIndex)
		{
			// Both samples are queued at the same time on the sound dummy. The index must lie
			// within each non-null array.
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			if (pSamples_ShiftSFX != null && pSamples_ShiftSFX[iIndex] != null) {
				pSprite_SoundDummy.QueuePlaySound(fStartTime, pSamples_ShiftSFX[iIndex]);
			}
			if (pSamples_ShiftNotes != null && pSamples_ShiftNotes[iIndex] != null) {
				pSprite_SoundDummy.QueuePlaySound(fStartTime, pSamples_ShiftNotes[iIndex]);
			}
		}
		
		public void SetBetPerLineOnMiniSets(long lBetPerLine)
		{
			// Only the mini sets change. m_iBetPerLine, which DoPicturePay and the meter format
			// use, is left as it is.
			for (int i = 0; i < pList_MiniSets.Size(); ++i) {
				pList_MiniSets.At(i).SetBetPerLine(lBetPerLine);
			}
		}
		

		//If this gets tripped, we make the "Master set" (which includes all the reels, draws paylines on it
		public void SetNeedToCycleMasterSetPaylines()
		{
			// Stays set until the next SpinAllReels clears it.
			bNeedToCycleMasterSetPaylines = true;
		}
		public bool GetNeedToCycleMasterSetPaylines()
		{
			return bNeedToCycleMasterSetPaylines;
		}
		public void SetJustLeftFS(bool bInput)
		{
			bJustLeaveFS = bInput;
		}
	}
}
