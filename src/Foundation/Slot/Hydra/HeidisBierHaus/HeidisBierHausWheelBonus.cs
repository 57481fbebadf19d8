/*
 * Runs a prize-wheel bonus as a substate machine stepped by UpdateWheelBonus. InitBonus stores the
 * wheel strip, the winning wedge and the bet, then enters the intro; most later steps wait for
 * _Sprite_DummyTimer's queued dummy actions before moving on. Update has to tick the timers, wheel
 * and sprites for those waits to finish, and Draw and DrawJackpot render the layers. A jackpot
 * wedge leads to a celebration and then another spin at a new stop taken from the math model. Any
 * other wedge goes to the outro and then limbo, where IsFinished reports completion. While waiting
 * for a tap, a reminder sample is scheduled every 15000 ms.
 */
using RENNOTIA.Foundation.Slot.Hydra;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.HeidisBierHaus
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class HeidisBierHausWheelBonus
	{
		
		/// <summary>
		/// Values compared against _iSubstate, which starts at -1 and so matches no case until
		/// InitBonus sets the intro state.
		/// </summary>
		const int STATE_INITIAL 				= 0;
		const int STATE_PLAY_INTRO 				= 1;
		const int STATE_SPIN_WHEEL 				= 2;
		const int STATE_WHEEL_SPINNING 			= 3;
		const int STATE_WHEEL_AWARD 			= 4;
		const int STATE_PLAY_AGAIN 				= 5;
		const int STATE_PLAY_CELEBRATIONS		= 6;
		const int STATE_PLAY_OUTRO		        = 7;
		const int STATE_LIMBO					= 8;

		/// <summary>
		/// Shared index into award texts, jackpot meters and jackpot samples. GetJackpotValue maps
		/// wedge values 201..206 to 0..5.
		/// </summary>
		int iAwardText_Index;
		PhantomSprite _Sprite_SoundController;
		PhantomSprite _Sprite_WheelAward;
		PhantomSprite _Sprite_MoreSpin_count;
		PhantomSprite _Sprite_CelParticle;
		PhantomSprite _Sprite_WedgeParticle;
		PhantomSprite _Sprite_WedgeTextParticle;
		PhantomSprite _Sprite_TouchToStart;
		PhantomSprite[] _Sprite_AwardText;
		readonly PhantomSprite[] _Sprite_JPMeters;
		readonly PhantomSprite[] _Sprite_JPMetersLoop;
		readonly PhantomSprite[] _particle_JPMeters;

		/// <summary>
		/// Never drawn; its queue of dummy actions paces the substates and schedules sounds.
		/// </summary>
		PhantomSprite _Sprite_DummyTimer = new PhantomSprite();
		
		public PhantomSprite Sprite_BonusWheel;
		public HydraWheelv2 _hWheel_Bonus;
		PhantomMathModel _MathModel;
		
		private long _lBetAmount;
		private long _lBetPerLine;
		private	long _lTotalWinAmount;
		private	long _lCurrentWinAmount;
		
		int _iSubstate;
		/// <summary>
		/// Strip value at the winning wedge (201..206 select rewards), not the wedge's position on
		/// the wheel.
		/// </summary>
		int _iCurrentWheelWedge;
		/// <summary>
		/// Position of the stop on the wheel; after a jackpot it is replaced with the math model's
		/// next stop.
		/// </summary>
		int _iWinningWedgeID;
		int[] _iWheelStrips;
		int _iFreeSpinCount;
		int _iTotalFreeSpinCount;
		public int iExtraspinval;
		/// <summary>
		/// Set to true when a jackpot position is landed; nothing in this class sets it back to
		/// false.
		/// </summary>
		public bool bIsJackpot;

		HeidisBierHausHansWild _hansWild;
		PhantomSample Sample_CurrentAward;
        HeidisBierHausAssetMap _assetMap;
				
		HydraTimer timer_HansRemindsWheel;
		HydraTimer timer_JackpotAnimaton;
	
		HeidisBierHausCelebration _HeidisBierHausCelebration;
		readonly bool _bInstaSpinsEnabled;
		
		
		public HeidisBierHausWheelBonus(AnimatingAEComposition aeWheelAssets,
										AnimatingAEComposition aeWheelPointer,
										AnimatingAEComposition aeWheelAward,
										PhantomFont fontWin,
										PhantomSprite celparticle,
										PhantomRect reelFrame,
										int[] wheelStrips,
										HeidisBierHausAssetMap assetmap,
										PhantomMathModel mathModel,
										PhantomSprite[] JpMeters,
										HeidisBierHausHansWild pHansWild,
										bool bInstaSpinsEnabled)
		{
			_hWheel_Bonus = new HydraWheelv2 ();
			_MathModel = mathModel;
            _assetMap = assetmap;
			
			// assets			
			Sprite_BonusWheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeWheelAssets.Clone(),
                                                                                 HeidisBierHausSlotEnums.point_Center,
																				 1.0f);
            SetupWheel(_hWheel_Bonus, wheelStrips, Sprite_BonusWheel);

			_Sprite_MoreSpin_count = PhantomSpriteFactory.CreateFontSprite(_assetMap.pFont_JackpotText[0],
                                                                           HeidisBierHausSlotEnums.point_Center, 0.0f, string.Empty, 1f);

			_Sprite_WheelAward	= PhantomSpriteFactory.CreateAnimatingAECompSprite(aeWheelAward.Clone(), 
                                                                                   HeidisBierHausSlotEnums.point_Center, 0.0f);
            _Sprite_WheelAward.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

			_Sprite_TouchToStart = PhantomSpriteFactory.CreateTextureSprite(_assetMap.texture_TouchToStart, 
												  							HeidisBierHausSlotEnums.point_Center, 0.0f);
			
			// One award-text texture per wedge value, selected by iAwardText_Index 0..5.
			_Sprite_AwardText = new PhantomSprite[6];
			for(int i = 0;i<_Sprite_AwardText.Length;i++)
			{
				_Sprite_AwardText[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap.texture_WinningAward[i],  HeidisBierHausSlotEnums.point_Center, 1.0f);
			}

			// Four entries each, matching jackpot values 201..204 through iAwardText_Index 0..3;
			// the loops fill as many as JpMeters supplies.
			_Sprite_JPMeters = new PhantomSprite[4];
			_particle_JPMeters = new PhantomSprite[4];
			_Sprite_JPMetersLoop = new PhantomSprite[4];
			for(int i = 0; i < JpMeters.Length; i++)
			{
				_Sprite_JPMeters[i] = JpMeters[i];
			}
			for(int i = 0; i < JpMeters.Length; i++)
			{
				_Sprite_JPMetersLoop[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.aeComp_JackpotLoop[i],  HeidisBierHausSlotEnums.point_Center, 0f);
				_particle_JPMeters[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap.particle_JackpotMeter[i],  HeidisBierHausSlotEnums.point_Center, 1f, false, true).Clone();
				// Layers 1 and 2 of each loop composition receive separate clones of the meter
				// particle.
				_Sprite_JPMetersLoop[i].GetAEComp().ReplaceLayerWithPhantomSprite(1, _particle_JPMeters[i].Clone(),false);
				_Sprite_JPMetersLoop[i].GetAEComp().ReplaceLayerWithPhantomSprite(2, _particle_JPMeters[i].Clone(), false);
				_Sprite_JPMetersLoop[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
			}
			_Sprite_TouchToStart.SetScale(1.5f);
			_Sprite_CelParticle = celparticle;

			_Sprite_WedgeParticle 		= PhantomSpriteFactory.CreateParticleSprite(_assetMap.particle_Winning_Wedge, HeidisBierHausSlotEnums.point_Center, 1f, true, true); 
			_Sprite_WedgeTextParticle 	= PhantomSpriteFactory.CreateParticleSprite(_assetMap.particle_Winning_WedgeText, HeidisBierHausSlotEnums.point_Center, 1f, true, true); 

			_hansWild = pHansWild;

			timer_HansRemindsWheel = new HydraTimer (HansReminds);
			timer_JackpotAnimaton = new HydraTimer (PlayJackpotAnimation);
			_bInstaSpinsEnabled = bInstaSpinsEnabled;
			// No substate case matches -1, so UpdateWheelBonus is inert until InitBonus runs.
			_iSubstate = -1;

		}

		public void SetCelebration(HeidisBierHausCelebration HeidisCelebration)
		{
			_HeidisBierHausCelebration = HeidisCelebration;
		}

		void SetupWheel(HydraWheelv2 wheel, int[] wheelStrip, PhantomSprite wheelGraphic)
		{
			// 30-degree wedges, with the first centred on 0 degrees. Example: it starts at 345 and
			// ends at 375-360=15, the next spans 15..45, and so on, one wedge per strip entry.
			float wedgeWidth = 30.0f;
            float halfWedgeWidth = wedgeWidth / 2;
			float wedgeStart = 360.0f - halfWedgeWidth;
			
			float wedgeEnd;
			for (int i = 0; i < wheelStrip.Length; i++) { 
                wedgeEnd = GetWheelWedgeEnd(wedgeStart, wedgeWidth);
					
				// Wedges go onto _hWheel_Bonus, which is also the wheel the constructor passes in;
				// the wedge ID is the strip index and the value is the strip entry.
				this._hWheel_Bonus.AddWedge( new HydraWheelWedge( wedgeStart, wedgeEnd, i, wheelStrip[i] ) );

				wedgeStart = wedgeEnd;
			}
			
			wheelGraphic.SetFadeLevel(0);
			
			//set wheel control variables
			_hWheel_Bonus.AttachControlSprite( wheelGraphic);
			_hWheel_Bonus.SetControlVariables( 500, 1500, 7.5f * 1000, 600);
			wheel.SlowDownInterpParam = 2f;
			wheel.SetRotationToDegree(0f);
		}
		
		/// <summary>
		/// Wraps at most once past 360, e.g. 345+30=375 gives 15.
		/// </summary>
		float GetWheelWedgeEnd(float fStart, float fWidth)
		{
			float wedgeEnd = fStart + fWidth;
			
			if (wedgeEnd >= 360f) {
				wedgeEnd -= 360f;
			}
			
			return wedgeEnd;
		}
		
		/// <summary>
		/// winningWedgeID must index into wheelStrip; the strip value it selects decides the
		/// reward.
		/// </summary>
		public void InitBonus(int winningWedgeID, int[] wheelStrip, long betperline, int FreeSpinCount, int TotalFreeSpinCount)
		{
			_lBetPerLine = betperline;
			_iWinningWedgeID = winningWedgeID;
			_iWheelStrips = wheelStrip;

			_iCurrentWheelWedge = _iWheelStrips[_iWinningWedgeID];
			_iFreeSpinCount = FreeSpinCount;
			_iTotalFreeSpinCount = TotalFreeSpinCount;
			_iSubstate = STATE_PLAY_INTRO;
		}
		
		private long  GetJackpotValue()
		{
			long  LReturn = 0;
			// Values 201..204 return a jackpot multiplier, 205 records extra free spins, and 206
			// updates the Hans wilds; all three set iAwardText_Index. Any other value returns 0
			// and leaves the index unchanged.
			switch (_iCurrentWheelWedge) {
			case 201:
				LReturn = (_MathModel as HeidisBierHausMathModel).getJackpotValue(201);
				iAwardText_Index = 0;
				break;
			case 202:
				LReturn = (_MathModel as HeidisBierHausMathModel).getJackpotValue(202);
				iAwardText_Index = 1;
				break;
			case 203:
				LReturn = (_MathModel as HeidisBierHausMathModel).getJackpotValue(203);
				iAwardText_Index = 2;
				break;
			case 204:
				LReturn = (_MathModel as HeidisBierHausMathModel).getJackpotValue(204);
				iAwardText_Index = 3;
				break;
			case 205:
				iAwardText_Index = 4;
                int iExtraFreeSpins = 0;
				iExtraFreeSpins = (_MathModel as HeidisBierHausMathModel).getExtraFreeSpins();
				this.iExtraspinval = iExtraFreeSpins;
				break;
			case 206:
				iAwardText_Index = 5;
				_hansWild.SetHansCount ((_iFreeSpinCount));
				_hansWild.UpdateHansWildArray (_iFreeSpinCount, _iTotalFreeSpinCount);
				break;
			default:
				break;
			}
			return LReturn;
		}

		void GetWinningWedgeAnimation()
		{
			// Hides the wedge layers 2..14 so that SetWedgeAnimation can re-enable only the
			// winning one.
			for (int i = 2; i < 15; i++) {
				_Sprite_WheelAward.GetAEComp().SetLayerDisabled(i, true);
			}
		}

		void SetWedgeAnimation()
		{
			// Wedge layers start at 2, e.g. wedge 3 uses layer 5. Layer 14 carries the extra-spin
			// count and is shown only for value 205.
			_Sprite_WheelAward.GetAEComp().SetLayerDisabled(_iWinningWedgeID+2, false);
			if (iAwardText_Index == 4) {
				_Sprite_WheelAward.GetAEComp().SetLayerDisabled(14, false);
				_Sprite_MoreSpin_count.SetText (this.iExtraspinval.ToString());
				_Sprite_MoreSpin_count.SetFadeLevel (1f);
				_Sprite_WheelAward.GetAEComp().ReplaceLayerWithPhantomSprite (14, _Sprite_MoreSpin_count, false);
			}
			// Layers 15..17 take the award text and the two wedge particle sprites.
			_Sprite_WheelAward.GetAEComp().ReplaceLayerWithPhantomSprite(15, _Sprite_AwardText[iAwardText_Index], false);
			_Sprite_WheelAward.GetAEComp().ReplaceLayerWithPhantomSprite(16, _Sprite_WedgeParticle, true);
			_Sprite_WheelAward.GetAEComp().ReplaceLayerWithPhantomSprite(17, _Sprite_WedgeTextParticle, false);
		}

		void DisableWedgeShadow()
		{
			// Hides the wheel's layers 12..15; STATE_PLAY_AGAIN re-enables 15 - iAwardText_Index,
			// so index 0 gives 15 and index 3 gives 12.
			for (int i = 12; i <= 15; i++) {
				_hWheel_Bonus.GetControlSprite().GetAEComp().SetLayerDisabled(i,true);
			}
		}

		private void ReverseWinningAnimation()
		{
			float timestamp = PhantomUtil.PhantomGetTimeMS();
			// Flips playback and restarts 100 ms later so the award plays backward. It then fades
			// to 0 over 250 ms after one duration plus 100, and flips playback back after one
			// duration plus 500.
			_Sprite_WheelAward.QueueFlipAnimationPlayback(timestamp);
			_Sprite_WheelAward.GetAEComp().SetLayerDisabled(18, true);
			_Sprite_WheelAward.QueueStartAnimation(timestamp + 100f);
			_Sprite_WheelAward.QueueFlipAnimationPlayback(timestamp + _Sprite_WheelAward.GetAEComp().GetAnimationDuration(-1, -1, -1) + 500f);
			_Sprite_WheelAward.QueueFade(timestamp + _Sprite_WheelAward.GetAEComp().GetAnimationDuration(-1, -1, -1) + 100f, 0f, 250);
		}

		void ReverseJackpotAnimation()
		{
			float timestamp = PhantomUtil.PhantomGetTimeMS();
			// Plays the meter backward in the same way, then stops the repeating loop timer and
			// hides the loop overlay.
			_Sprite_JPMeters[iAwardText_Index].QueueFlipAnimationPlayback(timestamp);
			_Sprite_JPMeters[iAwardText_Index].QueueStartAnimation(timestamp + 900f);
			timestamp += 500f;
			_Sprite_JPMeters[iAwardText_Index].QueueFlipAnimationPlayback(timestamp + _Sprite_WheelAward.GetAEComp().GetAnimationDuration(-1, -1, -1) + 2500f);
			timer_JackpotAnimaton.StopTimer(false);
			_Sprite_JPMetersLoop[iAwardText_Index].SetFadeLevel(0);
		}

		public void UpdateWheelBonus()
		{
			float timestamp = PhantomUtil.PhantomGetTimeMS();
			switch (_iSubstate) {
				
				case STATE_PLAY_INTRO: //handles the wheel intro
				{
					DisableWedgeShadow();
					_hWheel_Bonus.GetControlSprite().SetFadeLevel(1f);
					_hWheel_Bonus.GetControlSprite().SetMidPosition(HeidisBierHausSlotEnums.point_Center);
					// This 100 ms wait must complete before STATE_SPIN_WHEEL shows the touch
					// prompt.
					_Sprite_DummyTimer.QueueDummyAction(timestamp, 100); //to wait for jp meters
					timer_HansRemindsWheel.StartTimer(15000, true);
					_iSubstate = STATE_SPIN_WHEEL;
					break;
				}//end of case
					
				case STATE_SPIN_WHEEL: { //handles winning wheel spin
					if (_Sprite_DummyTimer.ActionsComplete()) {
						_Sprite_TouchToStart.SetFadeLevel(1);
						// With insta-spins enabled, no tap is needed and the spin starts as soon
						// as the wait ends.
						if (PhantomUtil.IsMouseButtonUp() || _bInstaSpinsEnabled) {
							_assetMap.sample_WheelIntro.Stop();
							if (!_assetMap.sample_WheelMusic.IsPlaying()) {
								_Sprite_DummyTimer.QueueFadeInSound(timestamp, 500, _assetMap.sample_WheelMusic, 
								                                    true, 100);
							}

							timer_HansRemindsWheel.StopTimer(false);
							_Sprite_TouchToStart.SetFadeLevel(0);
							_Sprite_DummyTimer.QueueDummyAction(timestamp, 200); //so the wedge and text doesnt appear on the first frame
							_iSubstate = STATE_WHEEL_SPINNING;
						}
					}

					break;
				}//end of case
					
				case STATE_WHEEL_SPINNING: { //handles wheel spinning animation
					if (_Sprite_DummyTimer.ActionsComplete()) {
						_hWheel_Bonus.SpinToWedgeID(_iWinningWedgeID, true);
						// The 9500 ms wait covers the spin before STATE_WHEEL_AWARD reveals the
						// result.
						_Sprite_DummyTimer.QueueDummyAction(timestamp, 9500f);
                        _assetMap.sample_HP_ROULETTE.Loop();
                        _assetMap.sample_HP_RATCHET.Loop();
						_iSubstate = STATE_WHEEL_AWARD;
					}
						
					break;
				}//end of case
					
				case STATE_WHEEL_AWARD: {
					if (_Sprite_DummyTimer.ActionsComplete()) {
						_Sprite_WheelAward.GetAEComp().SetLayerDisabled(18, false);
						// Re-read here because a jackpot replaces _iWinningWedgeID before the next
						// spin.
						_iCurrentWheelWedge = _iWheelStrips[_iWinningWedgeID];
						GetWinningWedgeAnimation();
						// Called only for its side effects (iAwardText_Index, extra spins, Hans
						// wilds); the return value is ignored here.
						GetJackpotValue();
						SetWedgeAnimation();
                        _Sprite_WheelAward.SetFadeLevel(1);
						
						_Sprite_WheelAward.QueueStartAnimation(timestamp);

                        PlayWinSound();
                        _assetMap.sample_HP_ROULETTE.Stop();
                        _assetMap.sample_HP_RATCHET.Stop();
                        _assetMap.sample_WheelMusic.Stop();
                        _assetMap.sample_WheelLanded.Play();
                        _assetMap.sample_WheelKickCrash.Play();

						_lCurrentWinAmount = 0;
                        // Holds the next state until the award animation has played plus one
                        // second.
                        _Sprite_DummyTimer.QueueDummyAction(timestamp, 1000.0f + _Sprite_WheelAward.GetAEComp().GetAnimationDuration(-1, -1, -1));
						// Positions 0, 3, 6 and 9 count as jackpots. The meter index and
						// _iCurrentWheelWedge still refer to the landed wedge, so the win is that
						// jackpot value times the bet per line (e.g. 500 x 20 = 10000). Only
						// _iWinningWedgeID moves to the new stop.
						if (_iWinningWedgeID == 0 || _iWinningWedgeID == 3 || _iWinningWedgeID == 6 || _iWinningWedgeID == 9) {
							bIsJackpot = true;
							(_MathModel as HeidisBierHausMathModel).CheatWheelIndex = -1;
							_iWinningWedgeID = (_MathModel as HeidisBierHausMathModel).GetWheelStop();
							_Sprite_JPMeters[iAwardText_Index].QueueStartAnimation(timestamp);
							_lCurrentWinAmount = GetJackpotValue() * _lBetPerLine;
							_lTotalWinAmount += _lCurrentWinAmount;

							_iSubstate = STATE_PLAY_CELEBRATIONS;
						} else {
							_iSubstate = STATE_PLAY_OUTRO;
						}
					}
					break;
				}//end of case
					
					case STATE_PLAY_CELEBRATIONS: {
						if (_Sprite_DummyTimer.ActionsComplete()) {
						PlayJackpotAnimation();
                        // Repeats PlayJackpotAnimation each loop duration plus 1050 ms until
                        // ReverseJackpotAnimation stops it.
                        timer_JackpotAnimaton.StartTimer(_Sprite_JPMetersLoop[iAwardText_Index].GetAEComp().GetAnimationDuration(-1, -1, -1) + 1050f, true);
                        _HeidisBierHausCelebration.StartBigWinWheelCelebration(_lCurrentWinAmount);
                        _Sprite_DummyTimer.QueueFadeOutSound(timestamp, 500, _assetMap.sample_FreeIntroLoop, false);
                        // The celebration may run for its count-up duration plus 500 ms before
                        // STATE_PLAY_AGAIN continues on its own.
                        _Sprite_DummyTimer.QueueDummyAction(timestamp +  _HeidisBierHausCelebration.fCountUpDuration, 500);
                        _iSubstate = STATE_PLAY_AGAIN;
					}
					break;
				}//end of case
			    
			    case STATE_PLAY_AGAIN: {

				 // A tap or insta-spin ends the celebration early, drops the queued waits and
				 // sounds, and fades the jackpot sample.
				 if (PhantomUtil.IsMouseButtonUp() || _bInstaSpinsEnabled)
                 {
					timer_HansRemindsWheel.StopTimer(false);
					timer_HansRemindsWheel.StartTimer(15000, true);
                    _HeidisBierHausCelebration.StopBigWinWheelCelebration();
                    _Sprite_DummyTimer.ClearActionsQueue();
				
					_assetMap.samples_Jackpot[iAwardText_Index].SetFadeOut(500f);
				 }
				// Once the waits end, the award and meter animations are reversed, wheel music
				// resumes, and the wedge shadow layer is restored before another spin.
				if (_Sprite_DummyTimer.ActionsComplete()) {
						timer_HansRemindsWheel.StopTimer(false);
						timer_HansRemindsWheel.StartTimer(15000, true);
                        ReverseWinningAnimation();
						ReverseJackpotAnimation();
                        _HeidisBierHausCelebration.StopBigWinWheelCelebration();
    
						_assetMap.samples_Jackpot[iAwardText_Index].SetFadeOut(500f);
                        _Sprite_DummyTimer.QueueFadeInSound(timestamp, 500, _assetMap.sample_WheelMusic, 
                                                            true, 100);
						_hWheel_Bonus.GetControlSprite().GetAEComp().SetLayerDisabled(15 - iAwardText_Index, false);
                        // Delays the next touch prompt until the reversed award has finished, plus
                        // a further second.
                        _Sprite_DummyTimer.QueueDummyAction(timestamp + _Sprite_WheelAward.GetAEComp().GetAnimationDuration(-1, -1, -1) + 100, 1000f);
						_iSubstate = STATE_SPIN_WHEEL;
					}
					break;
			    }//end of case

				case STATE_PLAY_OUTRO: {
					if (_Sprite_DummyTimer.ActionsComplete()) {
						ReverseWinningAnimation();
                        // The final wait that IsFinished checks in limbo.
                        _Sprite_DummyTimer.QueueDummyAction(timestamp + _Sprite_WheelAward.GetAEComp().GetAnimationDuration(-1, -1, -1) + 100, 1000f);
						_iSubstate = STATE_LIMBO;
					}
					break;
				}//end of case
			}
		}//end of function
		
		//asks if all the animations / substates are finished.
		public bool IsFinished()
		{
			// True only after the outro's queued wait has completed.
			if (_iSubstate == STATE_LIMBO && _Sprite_DummyTimer.ActionsComplete()) {
					return true;
				}
			return false;
		}
		
		
        public void Update()
        {
            // Timers tick here, so the reminder and jackpot loop callbacks fire only while Update
            // is being called.
            timer_HansRemindsWheel.Update();
			timer_JackpotAnimaton.Update();
            _Sprite_DummyTimer.Update();

            _hWheel_Bonus.Update();
            _Sprite_WheelAward.Update();
            _Sprite_CelParticle.Update();
			_Sprite_TouchToStart.Update();
			for (int i = 0; i < _Sprite_JPMetersLoop.Length; i++)
			{
				_Sprite_JPMetersLoop[i].Update();
			}
        }

        /// <summary>
        /// The jackpot loop overlays are not drawn here; DrawJackpot draws them separately.
        /// </summary>
        public void Draw()
        {
            _hWheel_Bonus.Draw();
           	_Sprite_WheelAward.Draw();
            _Sprite_CelParticle.Draw();
			_Sprite_TouchToStart.Draw();
        }

        public void DrawJackpot() 
        {
			for (int i = 0; i < _Sprite_JPMetersLoop.Length; i++) {
				_Sprite_JPMetersLoop[i].Draw();
			}
        }

        void PlayWinSound()
        {
            float timestamp = PhantomUtil.PhantomGetTimeMS();
            // Wedge values without a case play this freshly created sample.
            PhantomSample sample = new PhantomSample();
            switch (_iCurrentWheelWedge)
            {
                case 205:
                    {
                        // Integer Random.Range excludes the upper bound, so one of four extra-spin
                        // samples (0..3) is chosen.
                        int i = UnityEngine.Random.Range(0, 4);
                        sample = _assetMap.samples_WheelExtraSpins[i];
                        break;
                    }
                case 206:
                    {
                        sample = _assetMap.sample_WheelHans;
                        break;
                    }
                case 201:
                    {
                        sample = _assetMap.sample_WheelJPT_Heidis;
                        break;
                    }
                case 202:
                    {
                        sample = _assetMap.sample_WheelJPT_Hans;
                        break;
                    }
                case 203:
                    {
                        sample = _assetMap.sample_WheelJPT_Accordian;
                        break;
                    }
                case 204:
                    {
                        sample = _assetMap.sample_WheelJPT_Pretzel;
                        break;
                    }
            }
            sample.Play();
            // Starts the looping intro sound once the win sample has had time to finish.
            _Sprite_DummyTimer.QueuePlaySound(timestamp + sample.GetSampleLength(), 
                                              _assetMap.sample_FreeIntroLoop, true);
        }

        void HansReminds()
        {
            _assetMap.sample_WheelReminder.Play();
        }

        void PlayJackpotAnimation()
        {
            // Stopping before starting restarts the loop from its beginning on each timer tick.
            _Sprite_JPMetersLoop[iAwardText_Index].StopAnimation();
            _Sprite_JPMetersLoop[iAwardText_Index].SetFadeLevel(1f);
            _Sprite_JPMetersLoop[iAwardText_Index].StartAnimation ();
        }

		public void WheelClear()
		{
			// Clears the total that jackpot wins add up across repeated spins.
			_lTotalWinAmount = 0;
		}
	}
}
