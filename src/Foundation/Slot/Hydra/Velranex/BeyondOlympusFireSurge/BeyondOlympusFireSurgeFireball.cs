/*
 * Wraps a fireball sprite and an optional landing particle sprite, and records whether the
 * fireball is in use on the reels and at which symbol position. Update and Draw do nothing until
 * the in-use flag is true, and only the caller sets it through the constructor or IsUsedOnReel.
 * The positioning and movement methods act only on the sprites, and ResetFireball hides both
 * sprites, clears pending actions and returns the fireball to an unused state. QueueMoveFireball
 * adds timed moves, sounds and fades to the sprite's action queue, while MoveFireball and
 * SetFireballLoopAnimationFadeLevel first clear that queue.
 */
using Phantoms;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BeyondOlympusFireSurge
{
	///////////////////////////////////////////////////////////////////////////////
	// BeyondOlympusFireSurgeFireball
	///////////////////////////////////////////////////////////////////////////////

	public class BeyondOlympusFireSurgeFireball
	{
		/// <summary>
		/// Main fireball sprite, started animating in the constructor.
		/// </summary>
		private PhantomSprite _sprite_Fireball;
		/// <summary>
		/// Optional; every method that uses it checks for null first.
		/// </summary>
		private PhantomSprite _sprite_FireballLandingParticle;

		/// <summary>
		/// Gates Update and Draw; false unless the constructor is passed true, and cleared again by
		/// ResetFireball.
		/// </summary>
		private bool _bUsedOnReel;

		/// <summary>
		/// Starts as an empty SlotSymbolPosition, and ResetFireball replaces it with a fresh one.
		/// </summary>
		private SlotSymbolPosition _slotSymbolPosition_FireballPositionOnReel;

		public BeyondOlympusFireSurgeFireball(PhantomSprite sprite_Fireball, PhantomSprite sprite_FireballLandingParticle = null ,bool bUsedOnReel = false)
		{
			_sprite_Fireball = sprite_Fireball;
			// sprite_Fireball must not be null; it begins animating here even though nothing is
			// drawn until the fireball is in use on the reels.
			_sprite_Fireball.StartAnimation();
			_sprite_FireballLandingParticle = sprite_FireballLandingParticle;

			_slotSymbolPosition_FireballPositionOnReel = new SlotSymbolPosition();
			_bUsedOnReel = bUsedOnReel;
		}

		public bool IsUsedOnReel
		{
			get { return _bUsedOnReel; }
			set { _bUsedOnReel = value; }
		}

		public SlotSymbolPosition SlotSymbolPosition_PositionOnReel
		{
			get { return _slotSymbolPosition_FireballPositionOnReel; }
			set { _slotSymbolPosition_FireballPositionOnReel = value; }
		}
		///////////////////////////////////////////////////////////////////////////
		// Drawing and Updating
		///////////////////////////////////////////////////////////////////////////

		public void Update()
		{
			if (_bUsedOnReel)
			{
				// The sprite is only updated while queued actions remain.
				if (!_sprite_Fireball.ActionsComplete())
				{
					_sprite_Fireball.Update();
				}

				if (_sprite_FireballLandingParticle != null && !_sprite_FireballLandingParticle.ActionsComplete())
				{
					_sprite_FireballLandingParticle.Update();
				}
			}
		}

		public void Draw()
		{
			if (_bUsedOnReel)
			{
				// The fireball is drawn before the landing particle, so the particle appears on
				// top.
				_sprite_Fireball.Draw();

				if (_sprite_FireballLandingParticle != null)
				{
					_sprite_FireballLandingParticle.Draw();
				}
			}
		}

		///////////////////////////////////////////////////////////////////////////
		// Fireball Animation Functions
		///////////////////////////////////////////////////////////////////////////

		public void ResetFireball()
		{
			// Clearing the queue drops any moves, sounds or fades still pending from
			// QueueMoveFireball, and fade level 0 hides the sprite.
			_bUsedOnReel = false;
			_sprite_Fireball.ClearActionsQueue();
			_sprite_Fireball.SetFadeLevel(0f);
			SlotSymbolPosition_PositionOnReel = new SlotSymbolPosition();

			if (_sprite_FireballLandingParticle != null)
			{
				_sprite_FireballLandingParticle.SetFadeLevel(0f);
				_sprite_FireballLandingParticle.StopAnimation();
			}
			_sprite_Fireball.SetScale(1.0f);
		}

		public void SetFireballMidPointAndStartAnimating(PhantomPoint pPoint)
		{
			// This only positions and shows the sprite; Draw shows nothing until IsUsedOnReel is
			// true.
			_sprite_Fireball.SetMidPosition(pPoint);
			_sprite_Fireball.SetFadeLevel(1f);
		}

		public void PlayFireballLandingAnimation(PhantomPoint pPoint)
		{
			if (_sprite_FireballLandingParticle != null)
			{
				_sprite_FireballLandingParticle.SetMidPosition(pPoint);
				_sprite_FireballLandingParticle.SetFadeLevel(1f);
				_sprite_FireballLandingParticle.StartAnimation();
			}
		}

		public void StopFireballLandingAnimation()
		{
			if (_sprite_FireballLandingParticle != null)
			{
				_sprite_FireballLandingParticle.SetFadeLevel(0f);
				_sprite_FireballLandingParticle.StopAnimation();
			}
		}

		public void QueueMoveFireball(bool fadeFireball, float fTime, PhantomPoint newPos, float fMoveDuration, BeyondOlympusFireSurgeAssetMap assetMap)
		{
			// The start point is read when the move is queued, not when it begins at fTime, so a
			// position change made in between is ignored by this move.
			_sprite_Fireball.QueueMove(fTime, _sprite_Fireball.GetMidPosition(), newPos, fMoveDuration);
			_sprite_Fireball.QueuePlaySound(fTime, assetMap.sample_FireBallMoveSound);
			if (fadeFireball)
			{
				// Fades to 0 over the same duration as the move, so the fireball has vanished by
				// the time it arrives.
				_sprite_Fireball.QueueFadeFromCurrent(fTime, 0f, fMoveDuration);
			}
		}

		public void MoveFireball(PhantomPoint newPos)
		{
			// Clearing the queue first stops earlier queued moves from later pulling the fireball
			// away from newPos.
			_sprite_Fireball.ClearActionsQueue();
			_sprite_Fireball.SetMidPosition(newPos);
			_sprite_Fireball.SetFadeLevel(1f);
		}

		public void SetFireballLoopAnimationFadeLevel(float fadeLevel)
		{
			// Clearing the queue stops a queued fade from overriding the level set here.
			_sprite_Fireball.ClearActionsQueue();
			_sprite_Fireball.SetFadeLevel(fadeLevel);
		}

		public void SetScale(float fScaleRatio)
		{
			_sprite_Fireball.SetScale(fScaleRatio);
		}

		public void ResetScale()
		{
			_sprite_Fireball.SetScale(1.0f);
		}
	}
}
