using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LightningJackpots 
{	
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class LightningJackpotsTally
	{
		// States of this class.
		private int _iState;
		/// <summary>
		/// The state only advances while _sprite_DummyTimer has no queued actions, so each step
		/// that queues a dummy action makes the next step wait for it.
		/// </summary>
		private const int _STATE_INIT = 0;
		private const int _STATE_BIG_TALLY_APPEARS = 1;
		private const int _STATE_BIG_TALLY_START_COUNT = 2;
		private const int _STATE_BIG_TALLY_COUNTING_UP = 3;
		private const int _STATE_BIG_TALLY_COUNTING_ENDS = 4;
		private const int _STATE_BIG_TALLY_DISAPPEARS = 5;
		private const int _STATE_SCALE_DOWN_GIG = 6;
		private const int _STATE_MINI_TALLY_APPEARS = 7;
		private const int _STATE_END = 8;
		private const int _STATE_FINISH = 9;
        /// <summary>
        /// Entered straight from InitBonus when the win is zero. The timer callback then jumps to
        /// _STATE_SCALE_DOWN_GIG, which skips the big tally and its countup.
        /// </summary>
        private const int _STATE_ZERO_WIN_DELAY = 10;
        // Timers
        private int _iTimer_HideGig = -1;
        private int _iTimer_HideGigPaycharts = -1;
        private int _iTimer_HideGigPayline = -1;
        private int _iTimer_ZeroWinDelay = -1;
        private const float _ZERO_WIN_DELAY = 1000.0f;
        private const float _END_OF_TALLY_DELAY = 500.0f;
        private const float _HIDE_GIG_AFTER_PAYCHART_DISAPPEARS_DELAY = 2000.0f;
        // Internal, game wide references.
		private LightningJackpotsAssetMap _assetMap_Game;
        private LightningJackpotsTools _lightningJackpotsTools;
        private LightningJackpotsGameInGameTransitionManager _gameInGame_Transiton;
        private HydraSlotCelebrations _celebrations;
        // Tally wins on this screen follow a certain table for total wins.
        // The period of time the tally wins should appear for increases based on the total GIG WIN.
        private readonly long[] _GIG_WIN_THRESHOLDS = new long[] { 0, 3, 10, 25, 200, 1000 };
        /// <summary>
        /// These pair by index with _GIG_WIN_THRESHOLDS. GetCountupDuration keeps the last entry
        /// whose threshold the multiplier strictly exceeds. A win of 12x bet takes the 10 slot
        /// (5000), and a win of exactly 10x takes the 3 slot (3000).
        /// </summary>
        private readonly float[] _GIG_WIN_DURATIONS = new float[] { 1000.0f, 3000.0f, 5000.0f, 10000.0f, 20000.0f, 47000.0f };
        // Tally Related Sprites - The Big one and the mini ones on the 5x5 GIG symbols.
        //Mini Tally:
        private PhantomSprite[][] _sprites_MiniTallyCreditBox = new PhantomSprite[5][];
        private PhantomSprite[][] _sprites_MiniTallyFont = new PhantomSprite[5][];
        //Big Tally:
        private PhantomSprite _sprite_TallyWinBox = new PhantomSprite();
        private PhantomSprite _sprite_TallyFont = new PhantomSprite();
        //Other Tally - the credit accumulator based tallies:
        private CreditAccumulator _creditAccumulator_Tally;
		private bool _isCreditAccumulatorCountingUp;
		//Dummy sprites for queuing actions:
        private PhantomSprite _sprite_DummyForCreditAccumulator = new PhantomSprite();
		private PhantomSprite _sprite_DummyTimer = new PhantomSprite();
        private PhantomSprite _sprite_DummySFX = new PhantomSprite();
		//Other:
        private long _lTargetGameInGameFinalValue;
		private long _lTotalBet;
		private bool _bShowAsCash = true;

        public LightningJackpotsTally(LightningJackpotsAssetMap assetMap_SlotGame, LightningJackpotsTools lightningJackpotsTools,
                                      LightningJackpotsGameInGameTransitionManager GIG_Transition, int iTimerHideGig, int iTimerHideGigHelp,
                                      int iTimerHideGigPayline, HydraSlotCelebrations celebrations, bool bShowAsCash = true)
        {
            _assetMap_Game = assetMap_SlotGame;
            _lightningJackpotsTools = lightningJackpotsTools; 
            _gameInGame_Transiton = GIG_Transition;
            _celebrations = celebrations;
            _bShowAsCash = bShowAsCash;
            InitGraphics();

            _iTimer_HideGig = iTimerHideGig;
            _iTimer_HideGigPaycharts = iTimerHideGigHelp;
            _iTimer_HideGigPayline = iTimerHideGigPayline;
            // The timer id is created once here. InitBonus only restarts it, so each zero win
            // reuses the same id and callback.
            _iTimer_ZeroWinDelay = HydraTime.InitializeTimer(_iTimer_ZeroWinDelay, AdvanceOutOfZeroWinDelayState);
		}
		
        private void AdvanceOutOfZeroWinDelayState()
        {
			_iState = _STATE_SCALE_DOWN_GIG;
        }
			
		private void InitGraphics()
		{
			for (int iReel = 0; iReel < 5; iReel++)
			{
				_sprites_MiniTallyCreditBox[iReel] = new PhantomSprite[3];
				
				for (int iSubReel = 0; iSubReel < 3; iSubReel++)
				{					
					_sprites_MiniTallyCreditBox[iReel][iSubReel] = _assetMap_Game.CreateSpriteMiniTallyCreditBox();
					// The clone is stored over the created sprite, so each of the 15 cells holds
					// its own instance.
					_sprites_MiniTallyCreditBox[iReel][iSubReel] = _sprites_MiniTallyCreditBox[iReel][iSubReel].Clone();
					_sprites_MiniTallyCreditBox[iReel][iSubReel].SetMidPosition(_lightningJackpotsTools.GetBaseReelSetSymbolAt(iReel, iSubReel).GetMidPosition());
					_sprites_MiniTallyCreditBox[iReel][iSubReel].SetFadeLevel(0.0f);
				}
			}
			
			for (int iReel = 0; iReel < 5; iReel++)
			{
				_sprites_MiniTallyFont[iReel] = new PhantomSprite[3];
				
				for (int iSubReel = 0; iSubReel < 3; iSubReel++)
				{
					_sprites_MiniTallyFont[iReel][iSubReel] = _assetMap_Game.CreateSpriteMiniTallyCreditBoxFont();
					_sprites_MiniTallyFont[iReel][iSubReel] = _sprites_MiniTallyFont[iReel][iSubReel].Clone();
					_sprites_MiniTallyFont[iReel][iSubReel].SetMidPositionXY(_lightningJackpotsTools.GetBaseReelSetSymbolAt(iReel, iSubReel).GetMidPosition().x,
																			 _lightningJackpotsTools.GetBaseReelSetSymbolAt(iReel, iSubReel).GetMidPosition().y + _assetMap_Game.Coords.GetRect(41).h);
					_sprites_MiniTallyFont[iReel][iSubReel].SetDrawWithinWidth(_assetMap_Game.Coords.GetRect(40).w);
				}
			}
			
			//Build all the graphics needed for the Big Tally:
			_sprite_TallyWinBox = _assetMap_Game.CreateSpriteTallyWinBox();
			_sprite_TallyFont = _assetMap_Game.CreateSpriteTallyWinBoxFont();
			
			//Initialize the credit accumulator for the Big Tally:
			_creditAccumulator_Tally = new CreditAccumulator(_sprite_TallyFont);
            _creditAccumulator_Tally.SetUsesAbbreviatedMoneyString(true);
            _creditAccumulator_Tally.ShowAsCash = _bShowAsCash;
		}
		
        public void FadeMiniTallyWithAmountAtLocation(int iReel, int iSubReel, float fFadeDelay, float fEndFadeLevel, float fFadeDuration)
        {
			float fTime = HydraTime.Time;
            // Each fade starts from the sprite's current fade level, so calling this again
            // mid-fade continues from where the sprite is now.
            _sprites_MiniTallyCreditBox[iReel][iSubReel].QueueFade(fTime + fFadeDelay, _sprites_MiniTallyCreditBox[iReel][iSubReel].GetFadeLevel(), fEndFadeLevel, fFadeDuration);
            _sprites_MiniTallyFont[iReel][iSubReel].QueueFade(fTime + fFadeDelay, _sprites_MiniTallyFont[iReel][iSubReel].GetFadeLevel(), fEndFadeLevel, fFadeDuration);
        }
		
        public void FadeTallyWinBox(float fFadeDelay, float fEndFadeLevel, float fFadeDuration)
        {
			float fTime = HydraTime.Time;
            _sprite_TallyWinBox.QueueFade(fTime + fFadeDelay, _sprite_TallyWinBox.GetFadeLevel(), fEndFadeLevel, fFadeDuration);
            _sprite_TallyFont.QueueFade(fTime + fFadeDelay, _sprite_TallyFont.GetFadeLevel(), fEndFadeLevel, fFadeDuration);
        }
		
        /*
        ** QueueSetTextOnMiniTallyWinAmountAtLocation - Utility function that queues the win amount text on a mini tally.
        **  
        */
        public void QueueSetTextOnMiniTallyWinAmountAtLocation(long iWinValue, long m_iBetPerLine, int iReel, int iSubReel, float fFadeDelay)
        {
            // Passing true for the third argument once the bet per line is 100 or more gives the
            // shorter number format, as the UpdateCreditAccumulator note says.
            _sprites_MiniTallyFont[iReel][iSubReel].QueueChangeText(HydraTime.Time + fFadeDelay, HydraUtil.GetFormattedNumberStringFromPennies(iWinValue, true, (m_iBetPerLine >= 100), false, 1, _bShowAsCash));
        }
		
        /*
        ** AddToTallyCreditAccumulator - Utility function that queues the credit accumulation for the specified win.
        **  
        */		
		public void AddToTallyCreditAccumulator(long iWinValue, float fDurationOfCountup, float fStartTimeDelay)
		{
			float fTime = HydraTime.Time;
            _creditAccumulator_Tally.Add(iWinValue, fDurationOfCountup, fTime + fStartTimeDelay);
            _celebrations.DoPrePayCountup(iWinValue, fDurationOfCountup, fTime + fStartTimeDelay);
            _isCreditAccumulatorCountingUp = true;
			// This dummy action lasts as long as the countup. _STATE_BIG_TALLY_COUNTING_ENDS waits
			// on it, unless a skip has cleared it first.
			_sprite_DummyForCreditAccumulator.QueueDummyAction(HydraTime.Time + fStartTimeDelay, fDurationOfCountup);
		}

        /*
        ** UpdateCreditAccumulator - Utility function updates the credit accumulator, uses m_iBetPerLine to see if
        **  abbreviated money strings should be applied.
        **  
        */		
		private void UpdateCreditAccumulator(int m_eCurrentDenomination, long m_iBetPerLine)
		{
			_creditAccumulator_Tally.Update((SlotMachineDenominations)m_eCurrentDenomination, _bShowAsCash, m_iBetPerLine);
            _celebrations.UpdateAccumulator();

			// Handle the player manually skipping the countup by clicking.
			if (_creditAccumulator_Tally.IsAdjusting() == true && PhantomUtil.IsMouseButtonUp() == true)
			{
				_isCreditAccumulatorCountingUp = false;
				_creditAccumulator_Tally.AwardRemainingCredits();
				_creditAccumulator_Tally.pSprite.SetText(HydraUtil.GetFormattedNumberStringFromPennies(_lTargetGameInGameFinalValue, true, (m_iBetPerLine >= 100), true, 1, _bShowAsCash));

                _celebrations.AwardRemainingCredits();
                if (_assetMap_Game.sample_progressive_winbell_5.IsPlaying() == true)
                {
                    _assetMap_Game.sample_progressive_winbell_5.SetFadeOut(250.0f);
                }
            }
			
			// This also covers a countup that ends normally, which lets the state machine leave
			// the counting state.
			if (_creditAccumulator_Tally.IsAdjusting() == false)
			{
				_isCreditAccumulatorCountingUp = false;
			}
		}

        /*
        ** UpdateGraphics - Update the sprites and their anims.
        **  
        */   
		public void UpdateGraphics()
		{
			_sprite_TallyWinBox.Update();
			_sprite_TallyFont.Update();
            _sprite_DummySFX.Update();
			_sprite_DummyForCreditAccumulator.Update();
			_sprite_DummyTimer.Update();

			for (int iReel = 0; iReel < 5; iReel++)
			{
				for (int iSubReel = 0; iSubReel < 3; iSubReel++)
				{
					_sprites_MiniTallyCreditBox[iReel][iSubReel].Update();
					_sprites_MiniTallyFont[iReel][iSubReel].Update();
				}
			}
		}
		
        /*
        ** DrawMiniTallyGraphics - Draw the mini tallies.
        **  
        */   
		public void DrawMiniTallyGraphics()
		{
			//Mini Tallies go on top of the GIG Symbols under the blanket.
			for (int iReel = 0; iReel < 5; iReel++)
			{
				for (int iSubReel = 0; iSubReel < 3; iSubReel++)
				{
					_sprites_MiniTallyCreditBox[iReel][iSubReel].Draw();
				}
			}

			for (int iReel = 0; iReel < 5; iReel++)
			{
				for (int iSubReel = 0; iSubReel < 3; iSubReel++)
				{
					_sprites_MiniTallyFont[iReel][iSubReel].Draw();
				}
			}
		}
		
        /*
        ** DrawLargeTallyGraphics - Draw the main tally. 
        **  
        */   
		public void DrawLargeTallyGraphics()
		{
			//Tally Win box Goes below the "Paycharts" and the GIG graphics:
			_sprite_TallyWinBox.Draw();
			_sprite_TallyFont.Draw();
		}
		
        /*
        ** InitBonus - Called by the Bonus Orchestrator to initialize the id needed to run the Tally.
        **  
        */		
		public void InitBonus(long lWinAmount, long lTotalBet)
		{
            // With a zero win the state is replaced right away, so the big tally never appears.
            _iState = _STATE_INIT;
            if (lWinAmount == 0)
            {
                _iState = _STATE_ZERO_WIN_DELAY;
                HydraTime.StartTimer(_ZERO_WIN_DELAY, false, _iTimer_ZeroWinDelay);
            }
			_lTargetGameInGameFinalValue = lWinAmount;
			_lTotalBet = lTotalBet;
		}
		
        /*
        ** UpdateBonusStates - Main Update. 
        ** 
        */
		public void UpdateBonusStates(int m_eCurrentDenomination, long m_iBetPerLine)
		{ 
			// Get a Hold of the Game/NONGAME symbols to pass the stuff to the side object to animate.
			SlotSymbolPosition slotSymbolPosition_Temp = _gameInGame_Transiton.GetGameInGameSymbolPositions().First();
			
			if (_sprite_DummyTimer.ActionsComplete() == true)
			{
				if (_iState == _STATE_INIT)
				{
					_iState = _STATE_BIG_TALLY_APPEARS;
				}
				else if (_iState == _STATE_BIG_TALLY_APPEARS)
				{
					// Make the Tally appear.
					FadeTallyWinBox(0.0f, 1.0f, 250);
					_iState = _STATE_BIG_TALLY_START_COUNT;
				}
				else if (_iState == _STATE_BIG_TALLY_START_COUNT)
				{
					// Start the countup...
					StartCountUpOnBigTally();
					
					// Advance the state.
					_iState = _STATE_BIG_TALLY_COUNTING_UP;
				}
				else if (_iState == _STATE_BIG_TALLY_COUNTING_UP)
				{
					UpdateCreditAccumulator(m_eCurrentDenomination, m_iBetPerLine);
					
					// Make sure the player hasn't caused a skip, or the tally has completed...
					if (_isCreditAccumulatorCountingUp == false)
					{
						// Both dummy queues are cleared so the state does not stay waiting for the
						// length of a countup the player skipped.
						_iState = _STATE_BIG_TALLY_COUNTING_ENDS;
						_sprite_DummyForCreditAccumulator.ClearActionsQueue();
						_sprite_DummyTimer.ClearActionsQueue();
					}
				}
				else if (_iState == _STATE_BIG_TALLY_COUNTING_ENDS)
				{
					if (_sprite_DummyForCreditAccumulator.ActionsComplete() == true)
					{
						// Once dont counting up stuff:
						
						HidePaychartsGigandGigPaylines();
						
						// Advance the state.
						_iState = _STATE_BIG_TALLY_DISAPPEARS;
					}
				}
				else if (_iState == _STATE_BIG_TALLY_DISAPPEARS)
				{
					// Animate the BIg Tally Disapearing:
					BigTallyDisapears();
					
					// Advance the state.
					_iState = _STATE_SCALE_DOWN_GIG;
				}
				else if (_iState == _STATE_SCALE_DOWN_GIG)
				{
					// Animate the GIG reel that had a payline - shrink it's size down to reveal the win that's in it's place...
					ScaleDownCurrentGig(slotSymbolPosition_Temp);
					
					// Advance the state.
					_iState = _STATE_MINI_TALLY_APPEARS;
				}
				else if (_iState == _STATE_MINI_TALLY_APPEARS)
				{
					// Animated the Mini Versions of the Tallies onto their corrosponding Base Game Symbols...
					MiniTallyAppearsOnBaseGameSymbol(slotSymbolPosition_Temp, m_iBetPerLine);
			
					// Advance the state.
					_iState = _STATE_END;
				}
				else if (_iState == _STATE_END)
				{
					// Remove the first of the symbols in the list that had a BONUS paying chart and advance to the finished state since we computed and animated it:
					_gameInGame_Transiton.GetGameInGameSymbolPositions().RemoveAt(0);
					
					// Advance the state.
					_iState = _STATE_FINISH;
				}
			}
		}
		
        private float GetCountupDuration()
        {
            // This is integer division, so the remainder is dropped: 27 / 10 gives 2. A zero total
            // bet throws here.
            long iWinMultiplier = _lTargetGameInGameFinalValue / _lTotalBet;

            int i;
            float fGIGDuration = 0.0f;
		
            for (i = 0; i < _GIG_WIN_THRESHOLDS.Count(); i++)
            {
                // A multiplier of 0 exceeds no threshold, so the duration stays 0.0f and the
                // countup is instant.
                if (iWinMultiplier > _GIG_WIN_THRESHOLDS[i])
                {
                    fGIGDuration = _GIG_WIN_DURATIONS[i];
                }
            }
            return fGIGDuration;
        }
		
        private void StartCountUpOnBigTally()
        {
            AddToTallyCreditAccumulator(_lTargetGameInGameFinalValue, GetCountupDuration(), 0.0f);
            PlayAndLoopTallyBangupSounds(0);
        }
		
        private void HidePaychartsGigandGigPaylines()
        {
            FadeOutTallyBangupSFX(0.0f, _END_OF_TALLY_DELAY);
		
		
            HydraTime.StartTimer(_END_OF_TALLY_DELAY, false, _iTimer_HideGigPayline);
            HydraTime.StartTimer(_END_OF_TALLY_DELAY, false, _iTimer_HideGigPaycharts);
            // The GIG itself hides at 2500, which is later than the payline and paycharts at 500.
            HydraTime.StartTimer(2500.0f, false, _iTimer_HideGig);

            // This holds the state machine for _ZERO_WIN_DELAY (1000) before the big tally starts
            // to fade.
            _sprite_DummyTimer.QueueDummyAction(HydraTime.Time + _ZERO_WIN_DELAY, 0.0f);
        }
		
        private void BigTallyDisapears()
        {
            if (_assetMap_Game.sample_progressive_winbell_5.IsPlaying() == true)
            {
                _assetMap_Game.sample_progressive_winbell_5.SetFadeOut(100.0f);
            }

            FadeTallyWinBox(0.0f, 0.0f, 250);
            // This waits for the 250 fade to finish before the GIG starts to scale down.
            _sprite_DummyTimer.QueueDummyAction(HydraTime.Time + 250f, 0.0f);

        }
		
        private void ScaleDownCurrentGig(SlotSymbolPosition slotSymbolPosition_Temp)
        {
            // _ZERO_WIN_DELAY is reused here as the time allowed for the scale-down.
            float fScaleDownTime = _ZERO_WIN_DELAY;
			
            // Here the frame uses the head of the list, and the reel set uses the position
            // captured at the start of this update. Both refer to the same entry until _STATE_END
            // removes it.
            _gameInGame_Transiton.ScaleOutGameInGameFrameToLocation(_gameInGame_Transiton.GetGameInGameSymbolPositions().First(), 0.0f);
            //I want the speed to be exact, so we pass a specf speed intsead of a specified duration - it scales out the gig alongside things quickly.
            _gameInGame_Transiton.ScaleGameInGameReelSetToLocationAtSpeed(slotSymbolPosition_Temp, 1.0f, 0.28f, false, 0.0f, fScaleDownTime);
			_sprite_DummyTimer.QueueDummyAction(HydraTime.Time + fScaleDownTime, 0.0f);
        }
		
        private void MiniTallyAppearsOnBaseGameSymbol(SlotSymbolPosition slotSymbolPosition_Temp, long m_iBetPerLine)
        {
            // Stack up some animations on the simularly aligned symbol in the basegame:
            _lightningJackpotsTools.GetBaseReelSetSymbolAt(slotSymbolPosition_Temp.reel,slotSymbolPosition_Temp.row).SetVisibility(true);

            QueueSetTextOnMiniTallyWinAmountAtLocation(_lTargetGameInGameFinalValue, m_iBetPerLine, slotSymbolPosition_Temp.reel, slotSymbolPosition_Temp.row, 0.0f);

            // The text is still queued for a zero win, but the box and label are only faded in
            // when something was won.
            if (_lTargetGameInGameFinalValue != 0)
            {
                FadeMiniTallyWithAmountAtLocation(slotSymbolPosition_Temp.reel, slotSymbolPosition_Temp.row, 0.0f, 1.0f, 250);
            }

            // This waits for the 250 fade plus 1000 more before the symbol is removed from the
            // list.
            _sprite_DummyTimer.QueueDummyAction(HydraTime.Time + 250f + _ZERO_WIN_DELAY, 0.0f);
        }

        /*
        ** IsFinished - Identifies when the bonus has completed.  
        **  
        */		
		public bool IsFinished()
		{
			if (_iState == _STATE_FINISH)
			{
				return true;
			}
			
			return false;
		}
		
        /*
        ** EndBonus - Called by the Bonus Orchestrator when the bonus has completed.
        **  
        */		
		public void EndBonus()
		{
			// _iState goes back to _STATE_INIT, but sprites, queues and the accumulator are not
			// cleared here. ResetBonus does that.
			_iState = _STATE_INIT;
		}

        /*
        ** ResetSpinBasedObjects - Get ready to spin again.
        **  
        */		
		public void ResetSpinBasedObjects()
		{
			//Normal visible counters:
			for (int iReel = 0; iReel < 5; iReel++)
			{
				for (int iSubReel = 0; iSubReel < 3; iSubReel++)
				{
					_sprites_MiniTallyCreditBox[iReel][iSubReel].ClearActionsQueue();
					_sprites_MiniTallyCreditBox[iReel][iSubReel].SetFadeLevel(0.0f);
					
					_sprites_MiniTallyFont[iReel][iSubReel].ClearActionsQueue();
					_sprites_MiniTallyFont[iReel][iSubReel].SetFadeLevel(0.0f);
				}
			}
		}
		
        /*
        ** ResetBonus - Reset the bonus, reset all sprites to invis, clear their queue, ready for good.
        **  
        */		
		public void ResetBonus()
		{
			_creditAccumulator_Tally.Reset();
			_isCreditAccumulatorCountingUp = false;
			_lTargetGameInGameFinalValue = 0;
			
			_sprite_DummyForCreditAccumulator.ClearActionsQueue();
			_sprite_DummyTimer.ClearActionsQueue();
            _sprite_DummySFX.ClearActionsQueue();
			
			//Clear queues of the big tally graphics:
			_sprite_TallyWinBox.ClearActionsQueue();
			_sprite_TallyWinBox.SetFadeLevel(0.0f);
			
			_sprite_TallyFont.ClearActionsQueue();
			_sprite_TallyFont.SetFadeLevel(0.0f);
		}

        //Sounds:

        private void PlayAndLoopTallyBangupSounds(float fDelayTime)
        {
            // The roll-up sound loops until FadeOutTallyBangupSFX fades it, which happens when
            // counting ends.
            _sprite_DummySFX.QueuePlaySound(HydraTime.Time + fDelayTime, _assetMap_Game.sample_gig_roll_up, true);
        }

        private void FadeOutTallyBangupSFX(float fDelayTime, float fFadeDuration)
        {
            _sprite_DummySFX.QueueFadeOutSound(HydraTime.Time + fDelayTime, fFadeDuration, _assetMap_Game.sample_gig_roll_up, false);
        }
	}
}
