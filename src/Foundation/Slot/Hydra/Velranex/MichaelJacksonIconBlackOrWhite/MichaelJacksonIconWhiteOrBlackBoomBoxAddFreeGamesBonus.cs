using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite
{
	/// <summary>
	/// A subclass of the MichaelJacksonIconWhiteOrBlackBonus class used for the Boom Box Add Free Games
	/// Bonus that occurs in the game Michael Jackson. Keeps track of the state of the bonus and draws
	/// any objects used during the bonus.
	/// </summary>
	public class MichaelJacksonIconWhiteOrBlackBoomBoxAddFreeGamesBonus : MichaelJacksonIconBlackOrWhiteBonus
	{		
		// Substates of the bonus
		private const int SUBSTATE_WAIT = 100;
		/// <summary>
		/// Substate IDs start at 100 so they stay clear of -1, which SwitchToSubstate takes as "no
		/// substate".
		/// </summary>
		private const int SUBSTATE_ANIMATION = 101;
		private const int SUBSTATE_CHANGE_FREE_GAMES_AMOUNT_TEXT = 102;
		
		// The asset map of the game
		private MichaelJacksonIconBlackOrWhiteAssetMap _assetMap_Game;
		
		// The reel currently being processed
		private int _iCurrentReelID;
		
		// The particle sprites used by the bonus
		private PhantomSprite _sprite_PlusOneTrail;
		/// <summary>
		/// Both particle sprites are created in InitBonus and destroyed once reel 4 is reached, so
		/// they are only valid while _bBonusInProgress is true.
		/// </summary>
		private PhantomSprite _sprite_PlusOneLand;
		
		// Bonus in progress flag
		private bool _bBonusInProgress;
		
		// The sound played along with the trail
		private PhantomSample _sample_trailSoundToPlay;
		
		// A delegate method to attach the method used to increment the current total of free games
		public DelegateIncrementTotalFreeGameCount incrementTotalFreeGameCount = null;
		
		// A delegate method to attach the method used to turn off the landing animation of a symbol
		public DelegateTurnOffLandingAnimation turnOffLandingAnimation = null;
		
		// Holds a pair of numbers. The key determines what reel the dictionary's PhantomPoint lies on.
		public Dictionary<int, PhantomPoint> PlusOneFreeGameSymolMidPositions{ get; set; }
		
		// The current free spin ID
		public int CurrentSpin { get; set; }
				
		/// <summary>
		/// Constructor for the MichaelJacksonIconWhiteOrBlackBoomBoxAddFreeGamesBonus class.
		/// </summary>
		/// <param name="assetMap_game"> The asset map of the game.</param>
		public MichaelJacksonIconWhiteOrBlackBoomBoxAddFreeGamesBonus(MichaelJacksonIconBlackOrWhiteAssetMap assetMap_game)
		{
			// The constructor only registers the three substates. Sprites and the reel cursor are
			// set up per run in InitBonus, so one instance can be reused across runs.
			_assetMap_Game = assetMap_game;
			
			// Set the bonus to start at the "add free game wait" function
			bonusEnterFuncs.Add(SUBSTATE_WAIT, (Action<float>)EnterAddFreeGameWaitSubstate);
			
			// Set the bonus to run "add free game animation" when it is updated
			bonusEnterFuncs.Add(SUBSTATE_ANIMATION, (Action<float>)EnterAddFreeGameAnimationSubstate);
			
			// Set the bonus to run "change free game change text" when it is updated
			bonusEnterFuncs.Add(SUBSTATE_CHANGE_FREE_GAMES_AMOUNT_TEXT, (Action<float>)EnterAddFreeGameChangeTextSubstate);
			
			// Set the substates in the dictionary
			bonusUpdateFuncs.Add(SUBSTATE_WAIT, (Action)UpdateAddFreeGameWaitSubstate);
			// Each substate ID needs both an enter and an update entry. The cycle is WAIT ->
			// ANIMATION -> CHANGE_TEXT -> WAIT once per reel with a plus-one symbol.
			bonusUpdateFuncs.Add(SUBSTATE_ANIMATION, (Action)UpdateAddFreeGamesAnimationSubstate);
			bonusUpdateFuncs.Add(SUBSTATE_CHANGE_FREE_GAMES_AMOUNT_TEXT, (Action)UpdateAddFreeGameChangeTextSubstate);
		}
	
		/// <summary>
		/// Attaches a method that will be assigned to the incrementTotalFreeGameCount delegate
		/// </summary>
		/// <param name="delegateMethod">The method that will be assigned.</param>
		public void AttachIncrementTotalFreeGameCount(DelegateIncrementTotalFreeGameCount delegateMethod)
		{
			// Must be attached before the bonus runs. EnterAddFreeGameChangeTextSubstate calls it
			// without a null check.
			incrementTotalFreeGameCount = delegateMethod;
		}
		
		/// <summary>
		/// Attaches a method that will be assigned to the turnOffLandingAnimation delegate
		/// </summary>
		/// <param name="delegateMethod">The method that will be assigned.</param>
		public void AttachTurnOffLandingAnimation(DelegateTurnOffLandingAnimation delegateMethod)
		{
			// Must be attached before the bonus runs. It is invoked with a reel ID of 1 to 3,
			// without a null check.
			turnOffLandingAnimation = delegateMethod;
		}
		
		/// <summary>
		/// Inherited from the MichaelJacksonIconWhiteOrBlackBonus base class. Initalizes objects that will be
		/// used during the bonus.
		/// </summary>
		public override void InitBonus()
		{
			// Inherit from the MichaelJacksonIconWhiteOrBlackBonus base class
			base.InitBonus();
			
			// The bonus has started
			_bBonusInProgress = true;
			
			// Start with the first reel when running the bonus. Reels 1-3 are used
			_iCurrentReelID = 1;
			
			// Create the particle associated with the plus one free games trail
			_sprite_PlusOneTrail = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BB_Sym_PlusOne_Trail, new PhantomPoint(), 1, false, true);
			
			// Create the particler assoicated with the plus one free games land
			_sprite_PlusOneLand = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BB_Sym_PlusOne_Land, _assetMap_Game.Coords.GetMidPoint(126), 1, true, true);
			
			// Start the bonus
			_bBonusInProgress = true;
			
			// Check the current spin
			if(CurrentSpin <= 10)
			{
				// use the regular trail sound
				_sample_trailSoundToPlay = _assetMap_Game._sample_MJ3_Boombox_BJ_Plus1FG_Shoot1;
			}
			else
			{
				// after 10 spins use the new trail sound
				_sample_trailSoundToPlay = _assetMap_Game._sample_MJ3_Boombox_BeatIt_Plus1FG_Shoot1;		
			}
			
			// Set the bonus to start at the "add free game wait" substate
			SwitchToSubstate(SUBSTATE_WAIT);
		}
		
		/// <summary>
		/// Assigned to the bonusEnterFuncs dictionary in the constructor of the
		/// MichaelJacksonIconWhiteOrBlackBoomBoxAddFreeGamesBonus class. Runs when
		/// the "wait" substate is entered.
		/// </summary>
		/// <param name="fTime">The time the substate starts at.</param>
		private void EnterAddFreeGameWaitSubstate(float fTime)
		{
			// Wait one second before starting the particle animation
			fTime += 1000;
			// The only queued action is one second past the entry time, so the wait ends once the
			// bonus timer passes it.
			_sprite_BonusDummyTimer.QueueDummyAction(fTime, 0);
		}
		
		/// <summary>
		/// Updates the "wait" substate of the bonus.
		/// </summary>
		private void UpdateAddFreeGameWaitSubstate()
		{
			// The wait time is over
			if(_sprite_BonusDummyTimer.ActionsComplete() == true)
			{
				// Start the bonus
				SwitchToSubstate(SUBSTATE_ANIMATION);
			}
		}
		
		/// <summary>
		/// Enters the "Add Free Game Animation" substate of the bonus. Calls the animation for the
		/// particle effects.
		/// </summary>
		/// <param name="fTime">The time the animations start at</param>
		private void EnterAddFreeGameAnimationSubstate(float fTime)
		{
			// Check for reels with free games
			while(!PlusOneFreeGameSymolMidPositions.ContainsKey(_iCurrentReelID) && _iCurrentReelID <= 3)
			{
				// Skips reels with no plus-one symbol. The loop stops at 4 at most, because the
				// upper bound is tested on each pass. With no keys at all it ends at 4 and nothing
				// is queued.
				_iCurrentReelID++;
			}
	
			// When no reel 1 to 3 remains, nothing is queued here. The update step then finds reel
			// 4 and shuts the bonus down. PlusOneFreeGameSymolMidPositions must be set before this
			// runs, or ContainsKey throws.
			if(_iCurrentReelID <= 3)		// If a reel with a free games symbol was found...
			{
				// Get the mid point of the plus one free games symbol to set the start point of the particle trail
				_sprite_PlusOneTrail.SetMidPosition(PlusOneFreeGameSymolMidPositions[_iCurrentReelID]);
				
				// Invoke the delegate method to turn off the animation for the plus one free games symbol
				turnOffLandingAnimation(_iCurrentReelID);
				
				// Start the trail particle effect
				_sprite_PlusOneTrail.QueueStartAnimation(fTime);
				
				// Move the trail from the symbol's mid point to the free games counter
				_sprite_PlusOneTrail.QueueMove(fTime, PlusOneFreeGameSymolMidPositions[_iCurrentReelID], _assetMap_Game.Coords.GetMidPoint(126), 750);
				
				// Play the particle sounds
				_sprite_PlusOneTrail.QueuePlaySound(fTime, _sample_trailSoundToPlay);
				
				// Start the land particle effects
				fTime += 750;
				// The trail lands 750ms after it starts, matching the QueueMove duration above.
				// Change both together.
				_sprite_PlusOneLand.QueueStartAnimation(fTime);
				
				// Stop the trail particle effects
				_sprite_PlusOneTrail.QueueStopAnimation(fTime);
				
				// Wait before incrementing the free game count
				fTime += 300;
				// The timer ends 1050ms after entry (750 trail plus 300 hold). Only then does the
				// count go up, so the counter changes after the land effect is visible.
				_sprite_BonusDummyTimer.QueueDummyAction(fTime, 0);
			}
		}
		
		/// <summary>
		/// Updates the "add free game" substate of the bonus, used when the animation for the
		/// particles and plus one free games symbol are running.
		/// </summary>
		private void UpdateAddFreeGamesAnimationSubstate()
		{
			// When the animation is over...
			if(_sprite_BonusDummyTimer.ActionsComplete() == true)
			{
				// If there are no more reels with free games symbols
				if(_iCurrentReelID == 4)
				{
					// Stop the bonus
					_bBonusInProgress = false;
					
					// Destroy the unneeded particle and sprites
					_sprite_PlusOneTrail.KillParticles();
					// Reaching 4 is the only exit of the cycle. The sprites are released only
					// after _bBonusInProgress is false, so UpdateBonus and Draw stop touching them
					// first.
					_sprite_PlusOneTrail.nullPointers();
					_sprite_PlusOneTrail = null;
					
					// After this, InitBonus must be called again before the next run, because
					// UpdateAddFreeGameChangeTextSubstate and Draw use this sprite.
					_sprite_PlusOneLand.KillParticles();
					_sprite_PlusOneLand.nullPointers();
					_sprite_PlusOneLand = null;
					
					// Stop the substates
					SwitchToSubstate(-1);
				}
				else
				{
					// The animation has been finished, start the sub state "add free game change text"
					SwitchToSubstate(SUBSTATE_CHANGE_FREE_GAMES_AMOUNT_TEXT);
				}
			}
		}
		
		/// <summary>
		/// Enters the "add free game change text" sub state of the bonus, calls the delegate that increments the
		/// total number of free games available.
		/// </summary>
		/// <param name="fTime">The time the added substate will run for.</param>
		private void EnterAddFreeGameChangeTextSubstate(float fTime)
		{
			// Immediately call the method the delegate holds
			incrementTotalFreeGameCount();
			
			// Queue a dummy animation action for the bonus
			_sprite_BonusDummyTimer.QueueDummyAction(fTime, 0);
		}
		
		/// <summary>
		/// Updates the "add free game change text sub state of the bonus.
		/// </summary>
		private void UpdateAddFreeGameChangeTextSubstate()
		{
			// When the animation of the bonus is finished...
			if(_sprite_BonusDummyTimer.ActionsComplete() == true)
			{
				// Stop the land particle animation
				_sprite_PlusOneLand.StopAnimation();
				
				// Advance to the next reel
				_iCurrentReelID++;
				
				// Restart the "add free game wait" substate
				SwitchToSubstate(SUBSTATE_WAIT);
			}
		}
		
		/// <summary>
		/// inherited from the MichaelJacksonIconWhiteOrBlackBonus base class. Updates the
		/// bonus each frame.
		/// </summary>
		public override void UpdateBonus()
		{
			// Inherited from the MichaelJacksonIconWhiteOrBlackBonus base class
			base.UpdateBonus();
			
			// If the bonus is running...
			if(_bBonusInProgress == true)
			{
				// Update the bonus particles
				_sprite_PlusOneTrail.Update();
				// Both sprites are only non-null while the flag is true, which is why the flag
				// guards these calls.
				_sprite_PlusOneLand.Update();
			}
		}
		
		/// <summary>
		/// Draws the bonus particles and symbols.
		/// </summary>
		public void Draw()
		{
			// If the bonus is running
			if(_bBonusInProgress == true)
			{
				// Draw the trail particle effects
				_sprite_PlusOneTrail.Draw();
				// The land sprite is drawn after the trail, so it renders on top.
				_sprite_PlusOneLand.Draw();
			}
		}
		
		
		/// <summary>
		/// Delegate methods are used to pass and run methods declared in the
		/// MichaelJacksonIconWhiteOrBlackOnlineGameData script in the game.
		/// </summary>
		public delegate void DelegateIncrementTotalFreeGameCount();
		/// <summary>
		/// The reel ID passed is always 1, 2 or 3, the same key used to look up the symbol
		/// position.
		/// </summary>
		public delegate void DelegateTurnOffLandingAnimation(int iReelID);
	}
}
