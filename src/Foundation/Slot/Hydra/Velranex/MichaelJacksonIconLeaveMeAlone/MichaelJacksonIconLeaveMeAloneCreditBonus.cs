/*
 * Runs the credit-prize bonus as two timed substates over the slot game: an intro that fades in a
 * black backdrop, a pick-em record animation, credit text, a meter and the prize amount, then an
 * outro that plays a wipe, fades everything out and hands control back to the base game. The
 * constructor registers both substates; InitBonus builds the sprites, calls the win-amount
 * delegate and enters the intro. Each substate schedules its animations against a shared dummy
 * timer, and the update function moves on once that timer's actions complete. All three delegates
 * and prizeValue must be set before InitBonus, because they are used without null checks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class MichaelJacksonIconLeaveMeAloneCreditBonus : MichaelJacksonIconLeaveMeAloneBonus
	{
		/// <summary>
		/// Substate ids used as keys into the inherited enter and update tables; -1 is passed later
		/// to leave both.
		/// </summary>
		private const int SUBSTATE_INTRO = 100;
		private const int SUBSTATE_OUTRO = 101;
		
		private MichaelJacksonIconLeaveMeAloneAssetMap _assetMap_Game;
		
		private PhantomPoint 	_point_CenterScreen;
		
		private PhantomSprite	_sprite_TransitionWipe;
		private PhantomSprite	_sprite_TransitionWipeEFX;
		
		private PhantomSprite _sprite_PickEmRecordPicks;
		private PhantomSprite _sprite_PickEmRecord;
		private PhantomSprite _sprite_PickEmTransIn;
		private PhantomSprite _sprite_PickEmCreditsText;
		private PhantomSprite _sprite_PickEmCreditsTextEFX;
		private PhantomSprite _sprite_PickEmMeter;
		private PhantomSprite _sprite_CreditsFont;
		
		private PhantomSprite _sprite_BGBurstEFX;
		private PhantomSprite _sprite_GoldBurstEFX;
		
		private PhantomSprite _sprite_BlackBKG;

		/// <summary>
		/// Prize text shown by the credits font; it starts empty and is written to the font each
		/// time the intro is entered.
		/// </summary>
		private string		  _sPrizeValue;
		
		/// <summary>
		/// Duration in milliseconds of each full record rotation queued in UpdateBonus.
		/// </summary>
		private float _fRecordDelayTime = 15500f;		

		public delegate void DelegateSetWinAmountOnSlotGame();
        public MichaelJacksonIconLeaveMeAloneCreditBonus.DelegateSetWinAmountOnSlotGame setWinAmountOnSlotGame;
		
		public delegate void DelegateHandleTurnOnBAseAnimations();
		public MichaelJacksonIconLeaveMeAloneCreditBonus.DelegateHandleTurnOnBAseAnimations handleTurnOnBaseAnimation;
		public delegate void DelegateHandleStartStoryboardMusicAndBangupsForBase();
		public MichaelJacksonIconLeaveMeAloneCreditBonus.DelegateHandleStartStoryboardMusicAndBangupsForBase handlStartStoryboardMusicAndBangupsForBase;		

		/// <summary>
		/// Sizes the black backdrop to coordinate rect 1 by dividing the rect by the texture size.
		/// For example, a 1920 wide rect over a 64 wide texture gives an x scale of 30. The
		/// backdrop starts fully transparent at the screen centre.
		/// </summary>
		public MichaelJacksonIconLeaveMeAloneCreditBonus(MichaelJacksonIconLeaveMeAloneAssetMap assetMap_game, PhantomSprite blackBKG)
		{
			_assetMap_Game = assetMap_game;
			
			_point_CenterScreen = _assetMap_Game.Coords.GetMidPoint(1);
			
			_sprite_BlackBKG = blackBKG;
			_sprite_BlackBKG.SetFadeLevel(0.0f);
			_sprite_BlackBKG.SetMidPosition(_point_CenterScreen);
			float xScale = _assetMap_Game.Coords.GetRect(1).w / blackBKG.GetPhantomTexture().GetWidth();
			_sprite_BlackBKG.SetXScale(xScale);
			float yScale = _assetMap_Game.Coords.GetRect(1).h / blackBKG.GetPhantomTexture().GetHeight();
			_sprite_BlackBKG.SetYScale(yScale);
			
			_sPrizeValue = string.Empty;
			
			// Binds substates 100 and 101 to their enter and update handlers, so SwitchToSubstate
			// can reach them.
			bonusEnterFuncs.Add(SUBSTATE_INTRO, 	EnterTransitionIntroSubstate);
			bonusEnterFuncs.Add(SUBSTATE_OUTRO, 	EnterTransitionOutroSubstate);
			
			bonusUpdateFuncs.Add(SUBSTATE_INTRO, 	UpdateTransitionIntroSubstate);
			bonusUpdateFuncs.Add(SUBSTATE_OUTRO, 	UpdateTransitionOutroSubstate);
		}
		
		/////////////////////
		///  PROPERTIES
		/////////////////////

		public string prizeValue {
		    // Write-only from outside; the value is read only inside this class, by the intro and
		    // by sprite creation.
		    private get { return _sPrizeValue; }
		    set { _sPrizeValue = value; }
		}

		public void AttachTurnOnBaseAnimationDelegate(DelegateHandleTurnOnBAseAnimations delegateMethod)
		{
			handleTurnOnBaseAnimation = delegateMethod;
		}

		public void AttachStartStoryboardMusicAndBangupsForBaseDelegate(DelegateHandleStartStoryboardMusicAndBangupsForBase delegateMethod)
		{
			handlStartStoryboardMusicAndBangupsForBase = delegateMethod;
		}

		/////////////////////
		///  SPRITE MANAGEMENT
		/////////////////////

		////// INIT ////// 
		
		public override void InitBonus()
		{
			// Order matters: sprites must exist before the intro's enter handler queues actions on
			// them. setWinAmountOnSlotGame is called unconditionally, so it must already be
			// attached.
			base.InitBonus();

			InitPhantomSprites();

			setWinAmountOnSlotGame();

			SwitchToSubstate(SUBSTATE_INTRO);
		}

        public void AttachSetWinAmountDelegate(DelegateSetWinAmountOnSlotGame delegateMethod) 
        {
            setWinAmountOnSlotGame = delegateMethod;
        }

		/// <summary>
		/// Builds every bonus sprite, nesting particle and speaker sprites into numbered layers of
		/// their parent compositions. Each nested sprite is then updated and drawn through its
		/// parent, and released through GetLayer(n).GetReplacementSprite() in
		/// DestroySpritesForBonus, so layer numbers here and there must match.
		/// </summary>
		private void InitPhantomSprites()
		{
			_sprite_BGBurstEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Burst.Clone(), _point_CenterScreen, 1.0f, true, true);
			
			_sprite_TransitionWipe = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_Transition_Wipe_AECompData, _point_CenterScreen, 0.0f);
			_sprite_TransitionWipeEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Transition_Wipe, _point_CenterScreen, 1.0f, true, true);
			
			_sprite_PickEmRecordPicks = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Record_Picks_AECompData.Clone(), _point_CenterScreen, 0.0f);
			PhantomSprite PickEmRecordPicksEFX = PhantomSpriteFactory.CreateParticleSprite (_assetMap_Game._particle_PickEm_Record_Picks, default(PhantomPoint), 1.0f, true, true);			
			_sprite_PickEmRecordPicks.GetAEComp().ReplaceLayerWithPhantomSprite(5, PickEmRecordPicksEFX, false);
			
			_sprite_PickEmTransIn = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Trans_In_AECompData.Clone(), _point_CenterScreen, 0.0f);
			
			PhantomSprite PickEmTransInEFX01 = PhantomSpriteFactory.CreateParticleSprite (_assetMap_Game._particle_ATTACH_PickEm_Trans_In01, _point_CenterScreen, 1.0f, true, true);
			PhantomSprite PickEmTransInEFX02 = PhantomSpriteFactory.CreateParticleSprite (_assetMap_Game._particle_ATTACH_PickEm_Trans_In02, _point_CenterScreen, 1.0f, true, true);
			
			// The speaker composition is cloned separately for left and right so each copy keeps
			// its own looping playback state.
			PhantomSprite PickEmSpeakerCompLeft =  PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_ATTACH_Speaker_AECompData.Clone(), _point_CenterScreen, 1.0f);
			PickEmSpeakerCompLeft.GetAEComp().SetLoopFlag(true, -1.0f);
			PhantomSprite PickEmSpeakerCompRight =  PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_ATTACH_Speaker_AECompData.Clone(), _point_CenterScreen, 1.0f);
			PickEmSpeakerCompRight.GetAEComp().SetLoopFlag(true, -1.0f);
			
			_sprite_PickEmRecord = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Record_AECompData.Clone(), default(PhantomPoint), 1.0f);
			
			_sprite_PickEmTransIn.GetAEComp().ReplaceLayerWithPhantomSprite(2, PickEmTransInEFX01, false);
			_sprite_PickEmTransIn.GetAEComp().ReplaceLayerWithPhantomSprite(7, PickEmTransInEFX02, false);
			_sprite_PickEmTransIn.GetAEComp().ReplaceLayerWithPhantomSprite(12, PickEmSpeakerCompLeft, false);
			_sprite_PickEmTransIn.GetAEComp().ReplaceLayerWithPhantomSprite(13, PickEmSpeakerCompRight, false);
			// The record sprite becomes layer 10 of the trans-in comp, but the field is kept so
			// UpdateBonus can keep queueing rotations on it.
			_sprite_PickEmTransIn.GetAEComp().ReplaceLayerWithPhantomSprite(10, _sprite_PickEmRecord, false);
			_sprite_PickEmTransIn.GetAEComp().SetLayerDisabled(14, true);
			
			_sprite_GoldBurstEFX = PhantomSpriteFactory.CreateParticleSprite (_assetMap_Game._particle_PickEm_GoldBurst.Clone(), _point_CenterScreen, 1.0f, true, true);

			
			_sprite_PickEmCreditsText = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Credit_Text_AECompData, _point_CenterScreen, 0.0f);
			// Width of rect 140 is passed as the font's width; the text set here is replaced with
			// _sPrizeValue when the intro is entered.
			_sprite_CreditsFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_CreditsMeter, _assetMap_Game.Coords.GetMidPoint(140), 0.0f, _sPrizeValue, _assetMap_Game.Coords.GetRect(140).w);
			
			_sprite_PickEmCreditsTextEFX = PhantomSpriteFactory.CreateParticleSprite (_assetMap_Game._particle_Pickem_Credit_Text, _point_CenterScreen, 1.0f, true, true);
			_sprite_PickEmCreditsText.GetAEComp().ReplaceLayerWithPhantomSprite(2, _sprite_GoldBurstEFX, false);
			
			_sprite_PickEmMeter = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Meter_AECompData, _assetMap_Game.Coords.GetMidPoint(133), 0.0f);
			PhantomSprite PickEmMeterEFX = PhantomSpriteFactory.CreateParticleSprite (_assetMap_Game._particle_Meter_Sparkle, _point_CenterScreen, 1.0f, true, true);
			_sprite_PickEmMeter.GetAEComp().ReplaceLayerWithPhantomSprite(14, PickEmMeterEFX, false);
		}
		
		/// <summary>
		/// Releases nested layer sprites before their parents, then sets the fields to null. The
		/// null _sprite_PickEmTransIn is what makes UpdateBonus and Draw skip every bonus sprite
		/// except the black backdrop afterward.
		/// </summary>
		private void DestroySpritesForBonus () {
			
			_sprite_BGBurstEFX.nullPointers ();
			_sprite_BGBurstEFX = null;
			
			_sprite_TransitionWipe.nullPointers ();
			_sprite_TransitionWipe = null;
			
			_sprite_TransitionWipeEFX.nullPointers ();
			_sprite_TransitionWipeEFX = null;
			
			//FROM CREDIT BONUS
			_sprite_PickEmRecordPicks.GetAEComp().GetLayer(5).GetReplacementSprite().nullPointers ();
			_sprite_PickEmRecordPicks.nullPointers ();
			_sprite_PickEmRecordPicks = null;
			
			_sprite_PickEmTransIn.GetAEComp().GetLayer(2).GetReplacementSprite().nullPointers ();
			_sprite_PickEmTransIn.GetAEComp().GetLayer(7).GetReplacementSprite().nullPointers ();
			_sprite_PickEmTransIn.GetAEComp().GetLayer(12).GetReplacementSprite().nullPointers ();
			_sprite_PickEmTransIn.GetAEComp().GetLayer(13).GetReplacementSprite().nullPointers ();
			
			_sprite_PickEmRecord.nullPointers ();
			_sprite_PickEmRecord = null;
			
			_sprite_PickEmTransIn.nullPointers ();
			_sprite_PickEmTransIn = null;
			
			_sprite_GoldBurstEFX.nullPointers ();
			_sprite_GoldBurstEFX = null;
			
			
			_sprite_PickEmCreditsText.nullPointers ();
			_sprite_PickEmCreditsText = null;
			
			_sprite_CreditsFont.nullPointers ();
			_sprite_CreditsFont = null;
			
			_sprite_PickEmCreditsTextEFX.nullPointers ();
			_sprite_PickEmCreditsTextEFX = null;
			
			_sprite_PickEmMeter.GetAEComp().GetLayer(14).GetReplacementSprite().nullPointers ();
			_sprite_PickEmMeter.nullPointers ();
			_sprite_PickEmMeter = null;
			
			
			// Forces a garbage collection once all bonus sprite references have been dropped.
			System.GC.Collect();			
			
			
		}
		
		/////// SWITCH TO SUBSTATES ////// 

		private void EnterTransitionIntroSubstate (float fTime)
		{
			//Queue Animations
			
			_sprite_PickEmTransIn.QueueFade (fTime, 0.0f, 1.0f, 0.0f);
			_sprite_PickEmTransIn.QueueStartAnimation (fTime);
			
			//Fade PickEm Black Background (fade TO black)
			float blackTime = 972.0f;
			// All offsets are in milliseconds from fTime. They add up so that the backdrop starts
			// at 972, the credit text at 1872, its particles at 2172, the gold burst and meter at
			// 3272, and the prize font at 3472. The dummy timer ends the intro at 6272.
			_sprite_BlackBKG.QueueFade (fTime + blackTime, 0.0f, 1.0f, 0.0f);
			
			//Credits Animation Begins
			float creditDelayTime = 300.00f;
			
			blackTime += 900.0f;
			_sprite_PickEmCreditsText.QueueFade (fTime + blackTime, 0.0f, 1.0f, 0.0f);
			_sprite_PickEmCreditsText.QueueStartAnimation (fTime + blackTime);
			
			_sprite_PickEmCreditsTextEFX.QueueStartAnimation (fTime + blackTime + creditDelayTime);
			
			
			//GoldEFX and Meter EFX
			blackTime += 1400.0f;
			
			_sprite_GoldBurstEFX.QueueStartAnimation (fTime+blackTime);

			_sprite_PickEmMeter.QueueFade (fTime + blackTime, 0.0f, 1.0f, 0.0f);
			_sprite_PickEmMeter.QueueStartAnimation (fTime + blackTime);

			//Credit Win Fade In
			_sprite_CreditsFont.SetText (_sPrizeValue.ToString());
			_sprite_CreditsFont.SetMidPosition (_assetMap_Game.Coords.GetMidPoint (140));

			float creditsFadeTime = 200.0f;
			_sprite_CreditsFont.QueueFade (fTime + blackTime + creditsFadeTime, 0.0f, 1.0f, 0.0f);		
			
			
			//DummyTimer to end bonus sub state
			blackTime += 3000.0f;
			// The dummy timer holds no visuals; its completion is the signal
			// UpdateTransitionIntroSubstate polls.
			_sprite_BonusDummyTimer.QueueDummyAction (fTime + blackTime, 0.0f);
		}

		private void UpdateTransitionIntroSubstate ()
		{
			// Polled every frame; stops the gold burst before entering the outro, since the outro
			// never stops it.
			if (_sprite_BonusDummyTimer.ActionsComplete ())
			{
				_sprite_GoldBurstEFX.StopAnimation ();
				SwitchToSubstate (SUBSTATE_OUTRO);
			}
		}		
		
		
		private void EnterTransitionOutroSubstate (float fTime)
		{
			//Flip Animation
			if(_sprite_TransitionWipe.GetAEComp().IsFlippedPlayback())
			{
				// Playback is reset to forward here, because the wipe is flipped again at
				// fFlipTime to play in reverse.
				_sprite_TransitionWipe.GetAEComp().FlipPlayback();	
			}
			
			_sprite_TransitionWipe.SetFadeLevel(1.0f);
			_sprite_TransitionWipe.StartAnimation();
			_sprite_TransitionWipeEFX.StartAnimation();
			
			//get time of animation
			float fTransitionTime = _sprite_TransitionWipe.GetAEComp().GetAnimationDuration();

			//BG Particles must start inside the wipe, or they get cut off horizontally.
			_sprite_BGBurstEFX.QueueStartAnimation(fTime + 800.0f);
			
			//Set Credits and PickEmTrans Off
			_sprite_PickEmCreditsText.QueueFade(fTime + fTransitionTime, 1.0f, 0.0f, 0.0f);
			_sprite_PickEmTransIn.QueueFade(fTime + fTransitionTime, 1.0f, 0.0f, 0.0f);
			_sprite_PickEmTransIn.QueueStopAnimation(fTime + fTransitionTime);
			
			
			//Set Meter Off
			_sprite_PickEmMeter.QueueStopAnimation(fTime + fTransitionTime);
			_sprite_PickEmMeter.QueueFade(fTime + fTransitionTime, 1.0f, 0.0f, 0.0f);

			
			//Kill Particles
			_sprite_PickEmCreditsTextEFX.QueueStopAnimation(fTime + fTransitionTime);
			_sprite_PickEmCreditsTextEFX.KillParticles();
			
			//Fade Out Black Background
			_sprite_BlackBKG.QueueFade(fTime + fTransitionTime, 1.0f, 0.0f, 0.0f);
			
			//Fade Out Credit Text
			_sprite_CreditsFont.QueueFade(fTime + fTransitionTime, 1.0f, 0.0f, 0.0f);
			
			// Turns base animations back on once the wipe has fully covered the screen, through a
			// timer rather than a queued sprite action.
			HydraTime.StartTimer(fTransitionTime, false, -1, DelayDelegateHandleTurnOnBAseAnimations);
			
			
			
			//Flip the Wipe animation 1 second after the transitionTime
			float fFlipTime = fTransitionTime + 1000;
			
			_sprite_TransitionWipe.QueueFlipAnimationPlayback(fTime + fFlipTime);
			_sprite_TransitionWipe.QueueStartAnimation (fTime + fFlipTime);
			_sprite_TransitionWipeEFX.QueueStopAnimation (fTime + fFlipTime);
			_sprite_TransitionWipeEFX.QueueKillParticles (fTime + fFlipTime);
			
			
			
			//Setup Dummy time last
			float fDummyTime = fTransitionTime + fFlipTime;
			
			// fDummyTime equals twice the transition time plus 1000. With a 1500 ms wipe, the
			// reverse wipe starts at 2500 and the outro ends at 4000.
			_sprite_BonusDummyTimer.QueueDummyAction(fTime + fDummyTime, 0.0f);	
			
		}

		/// <summary>
		/// Adapter that lets the timer invoke handleTurnOnBaseAnimation, which must be attached
		/// before the outro runs.
		/// </summary>
		private void DelayDelegateHandleTurnOnBAseAnimations(){
			
			handleTurnOnBaseAnimation();
			
		}

		
		
		private void UpdateTransitionOutroSubstate ()
		{
			if (_sprite_BonusDummyTimer.ActionsComplete ())
			{				
				// Base-game music and bang-ups start only after the reversed wipe and all fades
				// have had their time. DestroySpritesForBonus must come after the calls that still
				// use the wipe and particle sprites.
				handlStartStoryboardMusicAndBangupsForBase();
				
				_assetMap_Game._sample_MJ3_Wheel_Hit_Credits.Stop();

				_sprite_TransitionWipe.SetFadeLevel(0.0f);

				_sprite_TransitionWipe.StopAnimation();
				
				_sprite_PickEmCreditsTextEFX.KillParticles ();
								
				DestroySpritesForBonus ();
				// Substate -1 has no handler registered here, so neither intro nor outro logic
				// runs again.
				SwitchToSubstate (-1);
			}		
		}		
		
		
		///// UPDATE ////

        public override void UpdateBonus()
        {
            base.UpdateBonus();

            // The backdrop is updated outside the null guard so its outro fade-out still
            // progresses after the bonus sprites are destroyed.
            _sprite_BlackBKG.Update();

            if (_sprite_PickEmTransIn != null)
            {
                _sprite_TransitionWipe.Update();
                _sprite_TransitionWipeEFX.Update();

                _sprite_PickEmMeter.Update();

                float currentTimeInMilliseconds = PhantomUtil.PhantomGetTimeMS();

                // Requeues a full turn whenever the previous rotation has finished, so the record
                // keeps spinning while the bonus is alive.
                if (_sprite_PickEmRecord.ActionsComplete())
                {
                    _sprite_PickEmRecord.QueueRotation(currentTimeInMilliseconds, _fRecordDelayTime, 0, 360.0f);
                }

                _sprite_PickEmTransIn.Update();

                _sprite_PickEmCreditsText.Update();
                _sprite_PickEmCreditsTextEFX.Update();

                _sprite_CreditsFont.Update();

                _sprite_BGBurstEFX.Update();
            }
        }

        /// DRAW //// 
        public void	Draw()
		{

			// The backdrop is drawn first and outside the guard; the wipe and background burst are
			// drawn after the pick-em sprites so they appear over them.
			_sprite_BlackBKG.Draw();

			if (_sprite_PickEmTransIn != null)
			{
				_sprite_PickEmTransIn.Draw();
				_sprite_PickEmCreditsText.Draw();
				_sprite_PickEmCreditsTextEFX.Draw();
				
				_sprite_PickEmMeter.Draw();
												
				_sprite_CreditsFont.Draw();
				
				_sprite_TransitionWipe.Draw();
				_sprite_TransitionWipeEFX.Draw();
				
				_sprite_BGBurstEFX.Draw();
			}
		}				
	}
}
