using UnityEngine;
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite
{
	/// <summary>
	/// A subclass of the MichaelJacksonIconWhiteOrBlackBonus class used for the Boom Box Switch
	/// Multiplier bonus that occurs in the game MichaelJacksonIconWhiteOrBlackOnlineGameData
	/// </summary>
	public class MichaelJacksonIconBlackOrWhiteBoomBoxSwitchMultiplierBonus : MichaelJacksonIconBlackOrWhiteBonus
	{
		/// <summary>
		/// Above -1, which SwitchToSubstate treats as ending the bonus.
		/// </summary>
		private const int SUBSTATE_ANIMATION = 100;
		
		private MichaelJacksonIconBlackOrWhiteAssetMap _assetMap_Game;
		private MichaelJacksonIconBlackOrWhiteSlotCelebrations _celebrations_Game;
		
		// Bonus in progress flag
		private bool _bBonusInProgress;
		
		// Graphic sprites used by the Boom Box Multiplier bonus
		private PhantomSprite _sprite_SoundHandler;
		/// <summary>
		/// These sprites are created in InitBonus and nulled in DestroySprites. Only
		/// _sprite_SoundHandler and the background live for the whole object.
		/// </summary>
		private PhantomSprite _sprite_MultiplierChangeAEComp;
		private PhantomSprite _sprite_MultiplierChangeParticle;
		private PhantomSprite _sprite_MultiplierChangeBubblesParticle;
		private PhantomSprite _sprite_ParticleForMultiplier;
		private PhantomSprite _sprite_MultiplierTrailParticle;
		private PhantomSprite _sprite_MultiplierSpatterParticle;
		private PhantomSprite _sprite_MultiplierImpactParticle;
		private PhantomSprite _sprite_MultiplierExitParticle;
		
		// The black background 
		PhantomSprite _sprite_BlackBackground;
		
		/// <summary>
		/// The clip rect limits the dimming overlay to this area and also sets the background's
		/// size and position.
		/// </summary>
		PhantomRect _rect_BlackBackgroundClipRect;
		
		// Holds the AEComp Reference ID values for the MJ Multiplier particle framing items
		int[] _ints_MultiplierLayers;
		
		// Holds the X and Y position in 2D space where the multiplier trail ends
		PhantomPoint[] _points_MultiplierTrailEndPoint;
		
		// Holds the next multiplier index of the framing item
		int _iNextMultiplierIndex;
		
		// A delegate method to switch the multiplier graphic above the reels
		public DelegateSwitchMultiplierGraphic switchMultiplierGraphic = null;
		
		/// <summary>
		/// Constructor for the MichaelJacksonIconWhiteOrBlackBoomBoxSwitchMultiplierBonus class
		/// </summary>
		/// <param name="assetMap_game">Local aseet map from the game</param>
		/// <param name="blackBkg">The black background sprite</param>
		/// <param name="celebrations">The slot celebrations of the game, used to set the free spin sounds</param>
		public MichaelJacksonIconBlackOrWhiteBoomBoxSwitchMultiplierBonus(MichaelJacksonIconBlackOrWhiteAssetMap assetMap_game, PhantomSprite blackBkg, MichaelJacksonIconBlackOrWhiteSlotCelebrations celebrations)
		{
			_assetMap_Game = assetMap_game;
			_celebrations_Game = celebrations;
			
			_sprite_BlackBackground = blackBkg;
			_rect_BlackBackgroundClipRect = _assetMap_Game.Coords.GetRect(133);
			_sprite_BlackBackground.SetMidPosition(_rect_BlackBackgroundClipRect.Center());
			
			// Scales the texture so it fills the clip rect exactly. For example, a 4-wide texture
			// and a 400-wide rect give an X scale of 100.
			float xScale = _rect_BlackBackgroundClipRect.w / blackBkg.GetPhantomTexture().GetWidth();
			_sprite_BlackBackground.SetXScale(xScale);
			
			float yScale = _rect_BlackBackgroundClipRect.h / blackBkg.GetPhantomTexture().GetHeight();
			_sprite_BlackBackground.SetYScale(yScale);
			
			// The black background image is invisible until the bonus starts
			_sprite_BlackBackground.SetFadeLevel(0);
			
			// Used for playing sound effects
			_sprite_SoundHandler = new PhantomSprite();
						
			// Add substates to the bonus dictionary
			bonusEnterFuncs.Add(SUBSTATE_ANIMATION, (Action<float>)EnterBoomBoxSwitchMultiplierAnimationSubstate);
			bonusUpdateFuncs.Add(SUBSTATE_ANIMATION, (Action)UpdateBoomBoxSwitchMultiplierAnimationSubstate);

			// AEComp Reference IDs for the M and J framing items
			_ints_MultiplierLayers = new int[4];
			// Indices 1 to 3 match multiplier indices, so index 0 is left unused. The values are
			// layer IDs in the AEComp and do not follow the index order.
			_ints_MultiplierLayers[1] = 1;
			_ints_MultiplierLayers[2] = 0;
			_ints_MultiplierLayers[3] = 2;

			// Multiplier impact, trail and spatter points
			_points_MultiplierTrailEndPoint = new PhantomPoint[4];
			// Indexed by the next multiplier index (1 to 3). Index 0 stays null, so
			// CurrentMultiplierIndex must be 0 to 2 when the bonus starts.
			_points_MultiplierTrailEndPoint[1] = _assetMap_Game.Coords.GetMidPoint(49);
			_points_MultiplierTrailEndPoint[2] = _assetMap_Game.Coords.GetMidPoint(50);
			_points_MultiplierTrailEndPoint[3] = _assetMap_Game.Coords.GetMidPoint(51);
		}
		
		/// <summary>
		/// Gets and sets the id of the current multiplier displayed on the screen
		/// </summary>
		public int CurrentMultiplierIndex { get; set; }
		
		/// <summary>
		/// Attaches the SwitchMultiplerGraphic method in the game script to the delegate method
		/// switchMultiplierGraphic
		/// </summary>
		/// <param name="delegateMethod">The method that will be attached to the delegate</param>
		public void AttachSwitchMultiplierGraphic(DelegateSwitchMultiplierGraphic delegateMethod)
		{
			// Must be attached before InitBonus. The timer callback calls it without a null check.
			switchMultiplierGraphic = delegateMethod;
		}
		
		/// <summary>
		/// Inherited from the MichaelJacksonIconWhiteOrBlackBonus base class. Initalizes objects that will be
		/// used during the bonus.
		/// </summary>
		public override void InitBonus()
		{
			// Inherit from the MichaelJacksonIconWhiteOrBlackBonus base class
			base.InitBonus();
			
			// Attempt to make the boom box smooth
	        System.GC.Collect();
			
			// The bonus has started
			_bBonusInProgress = true;
			
			// Get the next multiplier ID
			_iNextMultiplierIndex = CurrentMultiplierIndex + 1;

			// Create the game sprites
			var midpointPostion = _assetMap_Game.Coords.GetMidPoint(2);
			// All these sprites share one centre except the trail, which starts elsewhere, and the
			// impact, which sits at the target multiplier's end point.
			_sprite_MultiplierChangeAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BB_Multiplier_AECompData, midpointPostion, 0f);
			_sprite_MultiplierChangeParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BB_Multi, midpointPostion, 1, true, true);
			_sprite_MultiplierChangeBubblesParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BB_Multi_Bubbles, midpointPostion, 1, true, true);
			// The asset arrays are indexed by the next multiplier index. The exit particle below
			// uses the current index, so both CurrentMultiplierIndex and its successor must be
			// valid indices.
			_sprite_ParticleForMultiplier = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particles_BoomBoxMulti[_iNextMultiplierIndex], midpointPostion, 1, true, true);
			_sprite_MultiplierTrailParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particles_BoomBoxTrails[_iNextMultiplierIndex], _assetMap_Game.Coords.GetMidPoint(48), 1, false, true);
			_sprite_MultiplierSpatterParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particles_BoomBoxSpatters[_iNextMultiplierIndex], midpointPostion, 1, true, true);
			_sprite_MultiplierImpactParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particles_BoomBoxImpacts[_iNextMultiplierIndex], _points_MultiplierTrailEndPoint[_iNextMultiplierIndex], 1, true, true);
			_sprite_MultiplierExitParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particles_BoomBoxMultiExit[CurrentMultiplierIndex], midpointPostion, 1, true, true);
		
			// Loop through M and J framing items assigned IDS 1, 2, 3
			for(int multiplierFramingItemID = 1; multiplierFramingItemID < 4; multiplierFramingItemID++)
			{
				// Exactly one framing layer, the one for the next multiplier, stays enabled. The
				// other two are hidden.
				bool disableLayer;
				
				if(_iNextMultiplierIndex == multiplierFramingItemID)
				{
					// Enable the chosen framing item
					disableLayer = false;
				}
				else
				{
					// Disable the unused framing items
					disableLayer = true;
				}
				
				// Disable layers
				_sprite_MultiplierChangeAEComp.GetAEComp().SetLayerDisabled(_ints_MultiplierLayers[multiplierFramingItemID], disableLayer);
			}
			
			// Start the switch multiplier animation substate
			SwitchToSubstate(SUBSTATE_ANIMATION);
		}
	    
		/// <summary>
	    /// Destroys objects used during the bonus
	    /// </summary>
	    private void DestroySprites()
		{
			// Set the bonus to stop
			_bBonusInProgress = false;

			// Destroy the graphics
			_sprite_MultiplierChangeAEComp.nullPointers();
			_sprite_MultiplierChangeAEComp = null;
								
			_sprite_MultiplierChangeParticle.nullPointers();
			_sprite_MultiplierChangeParticle = null;
			
			_sprite_MultiplierChangeBubblesParticle.nullPointers();
			_sprite_MultiplierChangeBubblesParticle = null;
			
			_sprite_ParticleForMultiplier.nullPointers();
			_sprite_ParticleForMultiplier = null;
			
			_sprite_MultiplierTrailParticle.nullPointers();
			_sprite_MultiplierTrailParticle = null;
			
			_sprite_MultiplierSpatterParticle.nullPointers();
			_sprite_MultiplierSpatterParticle = null;
			
			_sprite_MultiplierImpactParticle.nullPointers();
			_sprite_MultiplierImpactParticle = null;
			
			_sprite_MultiplierExitParticle.nullPointers();
			_sprite_MultiplierExitParticle = null;
		}
		
		/// <summary>
		/// Enters the "Boom Box Switch Multiplier Animation" substate of the bonus. Calls the animation for the
		/// particle effects.
		/// </summary>
		/// <param name="fTime">The time the animations start at</param>
		private void EnterBoomBoxSwitchMultiplierAnimationSubstate(float fTime)
		{
			// lastTime holds the delay relative to entry, for HydraTime timers. fTime is the
			// absolute queue time for the sprites. They must be advanced together.
			float lastTime = 0;
			
			// Only run the following animations if the next multiplier index is 2
			if(_iNextMultiplierIndex == 2)
			{
				// Disable sound "MJ3_BB_BJ_Loop" with a 500ms fade out
				_assetMap_Game._sample_MJ3_BB_BJ_Loop.SetFadeOut(500);
			
				// Fade in the sound that plays when the multiplier changes for 500ms over the first 100ms of the animation
				_assetMap_Game._sample_MJ3_Boombox_BeatIt_Transition.SetFadeIn(500, 100, 1);
				// Timings hinge on the transition sample's length. Everything after this waits for
				// it plus 500ms.
				lastTime += _assetMap_Game._sample_MJ3_Boombox_BeatIt_Transition.GetSampleLength();
				fTime += _assetMap_Game._sample_MJ3_Boombox_BeatIt_Transition.GetSampleLength();
				
				// Turn off the old multiplier stinger
				_assetMap_Game._sample_MJ3_BB_BJ_CreditSync.Stop();
				// Free-spin credit sounds from here on use the new music set.
				_celebrations_Game.SetFreeSpinsCounter(_assetMap_Game._sample_MJ3_BB_BeatIt_CreditSync);
				_celebrations_Game.SetFreeSpinStinger(_assetMap_Game._sample_MJ3_BB_BeatIt_CreditStop);
				
				// Start the new loops after the transition sound
				HydraTime.StartTimer(lastTime, false, -1, StartBeatItLoops);
	
				
				// Add the time of the sound file that fades in
				fTime += 500;
				lastTime += 500;
			}
			
			// Fade in the black background
			_sprite_BlackBackground.QueueFade(fTime, 0, 0.85f, 200);
			fTime += 200;
			lastTime += 200;
			
			// Play sound "MJ3_BB_Multi_BeatIt" or "MJ3_BB_Multi_JamsonIt" depending on which multiplier is used
			_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game._samples_BoomBoxMultipliers[_iNextMultiplierIndex]);
			
			// Plays the animation of the multiplier animation component
			_sprite_MultiplierChangeAEComp.QueueFade(fTime, 0, 1, 0);
			_sprite_MultiplierChangeAEComp.QueueStartAnimation(fTime);
			
			// Animates the particle that flies around the multiplier
			_sprite_MultiplierChangeParticle.QueueStartAnimation(fTime);
			
			// Animates the particle bubbles that play from the right side of the graphic
			_sprite_MultiplierChangeBubblesParticle.QueueStartAnimation(fTime);
			
			// Animates the particles that play over the particle that flies around the multiplier
			_sprite_ParticleForMultiplier.QueueStartAnimation(fTime);
			
			// Animates the particle that flies from its designated starting point to the multiplier graphic
			_sprite_MultiplierTrailParticle.QueueStartAnimation(fTime);
			// The 600ms flight must match the 600 added to fTime and lastTime below. The impact
			// and graphic switch are keyed to it.
			_sprite_MultiplierTrailParticle.QueueSkewedParabolaHorizontal(fTime, _sprite_MultiplierTrailParticle.GetMidPosition(), _points_MultiplierTrailEndPoint[_iNextMultiplierIndex], 0.1f, 600);
			
			// Animates the spatter that occurs as the trail hits the multiplier graphic
			_sprite_MultiplierSpatterParticle.QueueStartAnimation(fTime);
			
			// Step the time by the duration of the trail
			fTime += 600;
			lastTime += 600;
			
			// Switch the multiplier graphic
			HydraTime.StartTimer(lastTime, false, -1, CallSwitchMultiplierGraphicDelegateAfterDelay);
			
			// Stop the trail animation after the trail hits the multiplier
			_sprite_MultiplierTrailParticle.QueueStopAnimation(fTime);
			
			// Start the impact animation
			_sprite_MultiplierImpactParticle.QueueStartAnimation(fTime);
			// The old multiplier's exit effect and the new one's impact start together at the
			// moment of impact.
			_sprite_MultiplierExitParticle.QueueStartAnimation(fTime);
			
			// The substate ends at impact. The rest of the queued animation keeps running through
			// UpdateBonusGameObjects until DestroySprites.
			float postImpactTime = fTime;
			
			// Step the time relative to the total time of the animation
			fTime += _sprite_MultiplierChangeAEComp.GetAnimatingAEComp().GetAnimationDuration(-1, -1, -1) - 600;
			// The trail's 600ms is subtracted because that time is already counted. This step
			// lands on the end of the AEComp animation.
			lastTime += _sprite_MultiplierChangeAEComp.GetAnimatingAEComp().GetAnimationDuration(-1, -1, -1) - 600;
				
			// Fade out the black background 200ms before the end of the animations
			_sprite_BlackBackground.QueueFade(fTime - 200, 0.85f, 0, 200);
			
			// Kill all particle effects after their animations have completed
			_sprite_MultiplierTrailParticle.QueueKillParticles(fTime);
			// Only trail, impact and spatter particles are killed here. The others stop when
			// DestroySprites releases them.
			_sprite_MultiplierImpactParticle.QueueKillParticles(fTime);
			_sprite_MultiplierSpatterParticle.QueueKillParticles(fTime);
			
			// Fade out the AEComp animation graphic 
			_sprite_MultiplierChangeAEComp.QueueFade(fTime, 1, 0, 0);
					
			// Stop the animation of the AEComp animation graphic after the fade out is complete
			_sprite_MultiplierChangeAEComp.QueueStopAnimation(fTime);
			
			// Destroy the sprites 1000ms after the animations have ended
			lastTime += 1000;
			// DestroySprites runs 1000ms after the animation ends. It clears _bBonusInProgress,
			// which also stops the background from updating after its fade-out.
			HydraTime.StartTimer(lastTime, false, -1, DestroySprites);
			
			// End the substate
			_sprite_BonusDummyTimer.QueueDummyAction(postImpactTime, 0);
		}
		
		/// <summary>
		/// Starts the credit sync and music loops used after the multiplier switch
		/// </summary>
		private void StartBeatItLoops()
		{
			// Started by timer once the transition sample finishes, so the new loops do not
			// overlap it.
			_assetMap_Game._sample_MJ3_BB_BeatIt_CreditSync.Loop(0);
			_assetMap_Game._sample_MJ3_BB_BeatIt_Loop.Loop(100);
		}
		
		/// <summary>
		/// Calls the switch multiplier graphic method
		/// </summary>
		private void CallSwitchMultiplierGraphicDelegateAfterDelay()
		{
			// Runs at the moment the trail hits, so the shown multiplier changes in sync with the
			// impact.
			switchMultiplierGraphic();
		}
	    
		/// <summary>
		/// Assigned to the bonusUpdateFuncs dictionary in the constructor of the
		/// MichaelJacksonIconWhiteOrBlackBoomBoxSwitchMultiplier class. Functions attached to the dictionary
		/// run every frame while the bonus is updated.
		/// </summary>
		private void UpdateBoomBoxSwitchMultiplierAnimationSubstate()
		{
			// When the animation has completed
			if(_sprite_BonusDummyTimer.ActionsComplete() == true)
			{
				// End the bonus
				SwitchToSubstate(-1);
			}
		}
		
		/// <summary>
	    /// Updates the animation of the animation component, the particles and the black background
	    /// </summary>
		public void UpdateBonusGameObjects()
		{
			// Only update when bonus is active
			if(_bBonusInProgress == true)
			{
				// Update the black background
				_sprite_BlackBackground.Update();
				
				// Game objects
				_sprite_MultiplierChangeAEComp.Update();
				// Must run every frame while the flag is set. These sprites exist only between
				// InitBonus and DestroySprites.
				_sprite_MultiplierChangeParticle.Update();
				_sprite_MultiplierChangeBubblesParticle.Update();
				_sprite_ParticleForMultiplier.Update();
				_sprite_MultiplierTrailParticle.Update();
				_sprite_MultiplierSpatterParticle.Update();
				_sprite_MultiplierImpactParticle.Update();
				_sprite_MultiplierExitParticle.Update();
				_sprite_SoundHandler.Update();
			}
		}
		
		/// <summary>
	    /// Renders the black background clip area
	    /// </summary>
        public void RenderBlackBackground()
		{
			// The background is drawn regardless of the flag. It stays invisible through its zero
			// fade level outside the bonus.
			DrawUtils.SetClipRect(_rect_BlackBackgroundClipRect);
			_sprite_BlackBackground.Draw();
			DrawUtils.UnSetClipRect();
		}
		
		/// <summary>
	    /// Renders the BB Multi AEComp animation and particles
	    /// </summary>
		public void Draw()
		{
			if(_bBonusInProgress == true)
			{
				// Bubbles are drawn first so they sit behind the AEComp. The remaining particles
				// are drawn over it.
				_sprite_MultiplierChangeBubblesParticle.Draw();
				_sprite_MultiplierChangeAEComp.Draw();
				_sprite_MultiplierChangeParticle.Draw();
				_sprite_ParticleForMultiplier.Draw();
				_sprite_MultiplierTrailParticle.Draw();
				_sprite_MultiplierSpatterParticle.Draw();
				_sprite_MultiplierImpactParticle.Draw();
				_sprite_MultiplierExitParticle.Draw();
			}
		}
		
		/// <summary>
    	/// Delegate methods are used to pass and run methods declared in the
    	/// MichaelJacksonIconWhiteOrBlackOnlineGameData script in the game.
    	/// </summary>
		public delegate void DelegateSwitchMultiplierGraphic();
	}
}
