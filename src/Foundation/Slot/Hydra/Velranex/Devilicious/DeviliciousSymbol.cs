/*
 * Reel symbol that draws an optional background sprite beneath itself and can play a hot-zone
 * transition. PlayHotZoneAnimation takes the sprites from a hit symbol, starts the transition and
 * sets bIsHotZone. While that flag is set, Draw and PostDraw show the transition sprite until its
 * queued actions complete. They then return to normal drawing, using the HotZone composition as
 * the symbol animation. Cloning passes the same Background, Transition and HotZone values to the
 * new symbol.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Devilicious
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class DeviliciousSymbol : HydraSymbolUnclipped
	{
		// Symbol
		private PhantomSprite		_sprite_Background;

		// HotZone
		private AnimatingAEComposition _aeComp_HotZone;
		/// <summary>
		/// Drawn over the symbol's position while the hot zone is active.
		/// </summary>
		private PhantomSprite		_sprite_Transition;

		// HiddenSymbol
		private PhantomSprite _sprite_HiddenSymbol;

		int _iHiddenSymbolID;

		/// <summary>
		/// When true, Draw draws only the background and leaves the symbol itself to PostDraw.
		/// </summary>
		private bool				bShouldPostDraw;
		private bool				bIsHotZone;

		/// <summary>
		/// Added after the transition animation to cover the fade queued in PlayHotZoneAnimation.
		/// </summary>
		private const float FADEOUT_DURATION = 500.0f;

		public DeviliciousSymbol(int index,
			AnimatingComposition animation, float width, float height) :
			base(index, animation, width, height, false, new PhantomRect())
		{
			// Symbol specific features
			bShouldPostDraw = false;

			// HotZone specific features
			bIsHotZone = false;

			_iHiddenSymbolID = -1;
		}

		protected override HydraSymbol GetNewInstaceOfSymbolForCloning()
		{
			return new DeviliciousSymbol(iSymbolIndex, pAnimation, fSymbolWidth, fSymbolHeight);
		}

		protected override void CopyInto_Cheap(HydraSymbol pNewSymbol)
		{
			base.CopyInto_Cheap(pNewSymbol);

			// The type check means a target of another symbol type receives only the base class
			// copy.
			if (pNewSymbol as DeviliciousSymbol != null)
			{
				(pNewSymbol as DeviliciousSymbol).Background = _sprite_Background;
				(pNewSymbol as DeviliciousSymbol).Transition = _sprite_Transition;
				(pNewSymbol as DeviliciousSymbol).HotZone = _aeComp_HotZone;
			}
		}

		public PhantomSprite Background
		{
			get { return _sprite_Background; }
			set { _sprite_Background = value; }
		}

		public PhantomSprite Transition
		{
			get { return _sprite_Transition; }
			set { _sprite_Transition = value; }
		}

		public AnimatingAEComposition HotZone
		{
			get { return _aeComp_HotZone; }
			// Accepts only the first non-null value; later assignments, including null, are
			// ignored.
			set 
			{
				if (_aeComp_HotZone == null && value != null) 
				{
					_aeComp_HotZone = value;
				}
			}
		}

		public int HiddenSymbolID
		{
			get { return _iHiddenSymbolID; }
			set { _iHiddenSymbolID = value; }
		}

		public bool ShouldPostDraw
		{
			get { return bShouldPostDraw; }
			set { bShouldPostDraw = value; }
		}

		/// <summary>
		/// Invisible symbols draw nothing. Otherwise the background is drawn first, and the symbol
		/// body is skipped while post-drawing or while a transition is still running.
		/// </summary>
		public override void Draw(RenderTransform trans)
		{
			if (!GetVisibility())
				return;

			DrawSprite(trans, Background);

			if (ShouldPostDraw || DrawTransition(trans))
				return;

			base.Draw(trans);
		}

		/// <summary>
		/// For example, a transition animation of 1200 returns 1700; it returns 0 when no
		/// transition sprite is set.
		/// </summary>
		public float GetHotZoneAnimationDuration()
		{
			// number will always be 1 symbol so duration returned from any symbol should be the same.
			if (Transition != null)
				return Transition.GetAEComp().GetAnimationDuration() + FADEOUT_DURATION;
			return 0.0f;
		}

		public float PlayHotZoneAnimation(DeviliciousSymbol symbol_Hit)
		{
			Background = symbol_Hit.Background;
			Transition = symbol_Hit.Transition;
			HotZone = symbol_Hit.HotZone;

			// Get duration of animation
			float fAnimationDuration = Transition.GetAEComp().GetAnimationDuration();

			// Play and init symbol animation
			pAnimation = null;

			Transition.StartAnimation();

			// Set up Hot Zone features
			bIsHotZone = true;
			// Only bonus symbols queue the fade and adopt HotZone here. Other symbols get HotZone
			// in DrawTransition once actions complete, if they have no AE animations.
			if (IsBonusSymbol())
			{
				Transition.QueueFadeFromCurrent(HydraTime.Time + fAnimationDuration, 0.0f, FADEOUT_DURATION);
				SetAECompAsSymbolAnimation(HotZone);
			}

			return GetHotZoneAnimationDuration();
		}


		/// <summary>
		/// Draws the symbol body, then any running transition on top of it.
		/// </summary>
		public void PostDraw(RenderTransform trans)
		{
			base.Draw(trans);
			DrawTransition(trans);
		}

		/// <summary>
		/// Returns true while the transition still has queued actions. On completion it draws the
		/// symbol once, clears bIsHotZone and returns false.
		/// </summary>
		private bool DrawTransition(RenderTransform trans)
		{
			if (bIsHotZone)
			{
				Transition.Update();
				if (!Transition.ActionsComplete())
				{
					DrawSprite(trans, Transition);
					return true;
				}
				else
				{
					// Prepare the symbol for normal playback
					if (HotZone != null && GetAECompSymbolAnimations().Count == 0)
						SetAECompAsSymbolAnimation(HotZone);

					base.Draw(trans);
					bIsHotZone = false;
				}
			}
			return false;
		}

		public override void SetAECompAsSymbolAnimation(AnimatingAEComposition aeComp)
		{
			base.SetAECompAsSymbolAnimation(aeComp);

			// Setting this to null so that it will draw properly based on AECompAnimations rather than the base Symbol Animation
			pAnimation = null;
		}

		/// <summary>
		/// Null sprites are skipped; the sprite is re-centred on the symbol at each draw, so it
		/// follows reel movement.
		/// </summary>
		private void DrawSprite(RenderTransform trans, PhantomSprite sprite)
		{
			if (sprite != null)
			{
				sprite.SetModifierRenderTransform(trans);

				// Put the sprite where the symbol is on the reelstrip and draw it
				sprite.SetMidPosition(GetMidPosition());
				sprite.Draw();
			}
		}
	}
}
