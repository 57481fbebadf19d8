/*
 * Runs the press-to-start prompt, the transition effect and the tally screen by queueing timed
 * fades, animations and sounds on sprites taken from an asset map. Callers pass a start time in
 * milliseconds to the Do methods, which queue actions and return how long the sequence takes.
 * Update and Render must run each frame for the queued actions to play out. DoPressToStart arms a
 * flag, HasFinishedPressToStart is polled, and DoPressToStartOutro clears the flag. Sound samples
 * are set later through write-only properties.
 */
using UnityEngine;
using VoodooGenesis;
using Phantom;
using Prime31;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.EvraRex
{
	public class EvraRexTransitionHandler
	{
		public EvraRexTransitionHandler(EvraRexAssetMap assetMap, bool bShowAsCash, bool bInstaSpinsEnabled)
		{
			_bShowAsCash = bShowAsCash;

			InitPhantomSprites(assetMap);

			_bInstaSpinsEnabled = bInstaSpinsEnabled;
		}
		
		/// <summary>
		/// Write-only; DoPressToStart and DoPressToStartOutro use this sample without a null check,
		/// unlike the transition sample.
		/// </summary>
		public PhantomSample WaitLoopSample
		{
			set{ _sample_WaitLoop = value; }
		}

		public PhantomSample TouchSample
		{
			set{ _sample_Touch = value; }
		}

		public PhantomSample TransitionSample
		{
			set{ _sample_Transitions = value; }
		}

		void InitPhantomSprites(EvraRexAssetMap assetMap)
		{
			_sprite_PressToStart		 	  = assetMap.sprite_PressToStartIdle;
			_sprite_PressToStartFinish 	 	  = assetMap.sprite_PressToStart;
			_sprite_Transition		 		  = assetMap.sprite_Transitions;
			_sprite_Transitions_Trail		  = assetMap.sprite_TransitionTrail;
			_sprite_PressToStartPoof		  = assetMap.sprite_PressToStartPoof;
			_sprite_Tally_Screen 	 		  = assetMap.sprite_TallyScreen;
		}

		public float DoTransition(float fTime)
		{
			float fTimeStart							 = fTime;
			// Read before anything is queued, so the transition fade-out lands as long after fTime
			// as the trail's particles are estimated to live.
			float estimatedParticleLifetime		   = _sprite_Transitions_Trail.GetPhantomParticleSystem().GetEstimatedDuration();

			_sprite_Transition.StopAnimation();
			_sprite_Transitions_Trail.StopAnimation();
			_sprite_Transition.QueueFade(fTime, 0, 1);
			_sprite_Transitions_Trail.QueueFade(fTime, 0, 1);

			if(_sample_Transitions != null)
			{
				_sprite_Transition.QueuePlaySound(fTime, _sample_Transitions);
			}

			_sprite_Transitions_Trail.QueueStartAnimation(fTime);
			_sprite_Transition.QueueStartAnimation(fTime);
			_sprite_Transition.QueueFade(fTime + estimatedParticleLifetime, 1, 0);
			_sprite_Transitions_Trail.QueueFade(fTime + estimatedParticleLifetime, 1, 0);

			// A fixed 2100 ms step that does not depend on the particle lifetime; with fTime 1000
			// the tally screen fades out at 3100 and the method returns 2100.
			fTime += 2100;

			// Fades from the tally screen's current level, so this works whether or not it was
			// shown.
			_sprite_Tally_Screen.QueueFade(fTime, _sprite_Tally_Screen.GetFadeLevel(), 0);

			return fTime - fTimeStart;
		}
		
		public void DoPressToStart(float fTime)
		{
			//we don't have leave behinds anymore so we need to specifically queue this ourselves.
			_sprite_PressToStart.QueueFade(fTime, 0, 1, 250);
			_sprite_PressToStart.QueuePlaySound(fTime, _sample_WaitLoop, true);
			_sprite_PressToStart.QueueStartAnimation(fTime);
			_bHasStartPressToStart = true;
		}

		public bool HasFinishedPressToStart()
		{
			// Stays false until DoPressToStart has run; after that, a mouse press ends the prompt,
			// and with insta spins on it ends at once.
			return (_bHasStartPressToStart && (PhantomUtil.IsMouseButtonDown() || _bInstaSpinsEnabled));
		}

		public float DoPressToStartOutro()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			// Drops prompt actions still pending so they cannot override the fade-out below.
			_sprite_PressToStart.ClearActionsQueue();
			_sprite_PressToStart.QueueFade(fTime, 1, 0.0f);
			_sprite_PressToStartFinish.QueueFade(fTime, 0, 1);
			_sprite_PressToStartFinish.SetScale(_sprite_PressToStart.GetScale());
			_sprite_PressToStartPoof.QueueFade(fTime, 0, 1);
			_sprite_PressToStartFinish.QueueStartAnimation(fTime);
			_sprite_PressToStartPoof.QueueStartAnimation(fTime);
			_sprite_PressToStartPoof.QueuePlaySound(fTime, _sample_Touch);
			_sprite_PressToStartPoof.QueueFadeOutSound(fTime, 500, _sample_WaitLoop);
			_bHasStartPressToStart = false;
			// The finish sprite's animation length, not a time measured from any start time.
			return _sprite_PressToStartFinish.GetAEComp().GetAnimationDuration();
		}

		public float DoTallyScreen(float fTime, bool bIsCreditWheel, long lTotalCreditsWon, long lBetPerLine = 0, long lCreditsWon = 0)
		{
			float fTimeStart = fTime;

			if(bIsCreditWheel)
			{
				// The first amount passes false as its last argument, while the other amounts pass
				// _bShowAsCash; every call passes lBetPerLine >= 100 as the same flag.
				_sprite_Tally_Screen.GetAEComp().GetLayer(9).GetReplacementSprite().SetText(("YOU WIN " + HydraUtil.GetFormattedNumberStringFromPennies(lCreditsWon, true, lBetPerLine >= 100, false, 1, false) + " x " + HydraUtil.GetFormattedNumberStringFromPennies(lBetPerLine, true, lBetPerLine >= 100, false, 1, _bShowAsCash) + " = "));
			}
			else
			{
				_sprite_Tally_Screen.GetAEComp().GetLayer(9).GetReplacementSprite().SetText("YOU WIN");
			}

			_sprite_Tally_Screen.GetAEComp().GetLayer(8).GetReplacementSprite().SetText(HydraUtil.GetFormattedNumberStringFromPennies(lTotalCreditsWon, true, lBetPerLine >= 100, false, 1, _bShowAsCash));

			// Fades in over 750 ms; the returned 2750 is fixed and does not depend on the fade
			// length.
			_sprite_Tally_Screen.QueueFade(fTime, 0, 1, 750);

			fTime += 2750;

			return fTime - fTimeStart;
		}

		public void Render()
		{
			// Nothing is drawn with insta spins on, though Update still advances the sprites.
			if(_bInstaSpinsEnabled)
			{
				return;
			}

			_sprite_PressToStartPoof.Draw();
			_sprite_PressToStart.Draw();
			_sprite_PressToStartFinish.Draw();
			_sprite_Tally_Screen.Draw();
			_sprite_Transitions_Trail.Draw();
			_sprite_Transition.Draw();
		}

		public void Update()
		{
			_sprite_PressToStart.Update();
			_sprite_PressToStartFinish.Update();
			_sprite_Transitions_Trail.Update();
			_sprite_Tally_Screen.Update();
			_sprite_Transition.Update();
			_sprite_PressToStartPoof.Update();
		}

		PhantomSprite _sprite_Transition;
		PhantomSprite _sprite_Transitions_Trail;
		PhantomSprite _sprite_PressToStart;
		PhantomSprite _sprite_PressToStartFinish;
		PhantomSprite _sprite_PressToStartPoof;
		
		PhantomSprite _sprite_Tally_Screen;
		
		PhantomSample _sample_Transitions;
		PhantomSample _sample_WaitLoop;
		PhantomSample _sample_Touch;

		/// <summary>
		/// Set by DoPressToStart and cleared by DoPressToStartOutro.
		/// </summary>
		bool _bHasStartPressToStart;
		bool _bShowAsCash;
		bool _bInstaSpinsEnabled;
	}
}
