/*
 * Runs the free-spin intro: an enter animation over a tinted box, then, on a mouse press, an exit
 * animation with a white flash. Start queues the enter visuals, sounds and an enter timer. The
 * caller then runs Update and Draw each frame and polls GetBonusCompleted, which accepts a press
 * once the enter timer has finished and returns true when the exit timer runs out. With
 * insta-spins enabled the enter visuals are skipped, both timers are zero length, and
 * GetBonusCompleted returns true on its first call.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.OuijaBoardOfFortune;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.OuijaBoardOfFortune
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class OuijaBoardOfFortuneTransIn
	{
		private OuijaBoardOfFortuneAssetMap _assetMap_Game;
		private HydraSlotCelebrations _slotCelebrations_Manager;
		private HydraBaseAssetMap _assetMap_HydraBase;

		private PhantomSprite _sprite_TransInEnter;
		private PhantomSprite _sprite_TransInExit;
		private PhantomSprite _sprite_TransInEnterBackground;
		private PhantomSprite _sprite_TransInExitBackground;
		
		/// <summary>
		/// These are never drawn; each only holds a queued dummy action whose completion marks the
		/// end of the enter or exit phase.
		/// </summary>
		private PhantomSprite _sprite_EnterTimer;
		private PhantomSprite _sprite_ExitTimer;

		private PhantomPoint _point_WorldMid;

		/// <summary>
		/// True from Start until a press is accepted; clearing it stops a second press from being
		/// handled and lets the completion check pass.
		/// </summary>
		private bool _bDoingIntro;
		private bool _bInstaSpinsEnabled;

		public OuijaBoardOfFortuneTransIn(OuijaBoardOfFortuneAssetMap assetMap_Game, HydraBaseAssetMap assetMap_HydraBase, HydraSlotCelebrations celebrations_Manager, bool bInstaSpinsEnabled)
		{
			_assetMap_Game = assetMap_Game;
			_assetMap_HydraBase = assetMap_HydraBase;
			_bInstaSpinsEnabled = bInstaSpinsEnabled;
			_slotCelebrations_Manager = celebrations_Manager;
			// Coordinate entry 0 supplies the midpoint for every transition sprite and, in
			// InitAssets, the rect that sizes both boxes.
			_point_WorldMid = _assetMap_Game.Coords.GetMidPoint(0);
			
			InitAssets();
		}

		private void InitAssets()
		{
			_sprite_EnterTimer = new PhantomSprite();
			_sprite_ExitTimer = new PhantomSprite();
			
			_sprite_TransInEnter = _assetMap_Game.CreateSpriteFGTransInEnter(_point_WorldMid);
			_sprite_TransInExit = _assetMap_Game.CreateSpriteFGTransExit(_point_WorldMid);
			// Both full-size boxes start at fade 0 and only appear through queued fades.
			_sprite_TransInEnterBackground = PhantomSpriteFactory.CreateTextureSprite(_assetMap_HydraBase.pTexture_coloredBox, _assetMap_Game.Coords.GetMidPoint(0), 1.0F);
			_sprite_TransInEnterBackground.SetDesiredDimensions(_assetMap_Game.Coords.GetRect(0).w, _assetMap_Game.Coords.GetRect(0).h);
			_sprite_TransInEnterBackground.SetFadeLevel(0F);
			_sprite_TransInExitBackground = PhantomSpriteFactory.CreateTextureSprite(_assetMap_HydraBase.pTexture_whiteBox, _assetMap_Game.Coords.GetMidPoint(0), 1.0F);
			_sprite_TransInExitBackground.SetDesiredDimensions(_assetMap_Game.Coords.GetRect(0).w, _assetMap_Game.Coords.GetRect(0).h);
			_sprite_TransInExitBackground.SetFadeLevel(0F);
		}

		public void Update()
		{
			_sprite_EnterTimer.Update();
			_sprite_ExitTimer.Update();
			
			_sprite_TransInEnter.Update();
			_sprite_TransInExit.Update();
			_sprite_TransInEnterBackground.Update();
			_sprite_TransInExitBackground.Update();
		}

		/// <summary>
		/// The white box is drawn last so its flash covers the enter and exit animations.
		/// </summary>
		public void Draw()
		{
			_sprite_TransInEnterBackground.Draw();
			_sprite_TransInEnter.Draw();
			_sprite_TransInExit.Draw();
			_sprite_TransInExitBackground.Draw();
		}

		private void Reset()
		{
			_sprite_TransInExit.SetFadeLevel(0F);
			_sprite_TransInExit.StopAnimation();
		}

		public void Start( float fDelay )
		{
			// Times are absolute milliseconds on the PhantomGetTimeMS clock, so the delay shifts
			// every queued action by the same amount.
			float fStartTime = PhantomUtil.PhantomGetTimeMS() + fDelay;
			
			if(!_bInstaSpinsEnabled)
			{
				// The enter sprite appears at once, while the background box rises to 0.7 over 500
				// ms.
				_sprite_TransInEnter.QueueFadeFromCurrent(fStartTime, 1, 0);
				_sprite_TransInEnter.QueueStartAnimation(fStartTime);
				_sprite_TransInEnterBackground.QueueFadeFromCurrent(fStartTime, 0.7F, 500);
			}
			
			// The sounds are queued even with insta spins.
			_sprite_TransInEnterBackground.QueuePlaySound(fStartTime, _assetMap_Game.sample_OJ2FG_Intro_Enter);
			_sprite_TransInEnter.QueuePlaySound(fStartTime, _assetMap_Game.sample_OJ2BonusIntro, true);

			_bDoingIntro = true;
			
			// The timer lasts as long as the enter animation, so a press is only accepted after
			// that animation has played out.
			_sprite_EnterTimer.QueueDummyAction(fStartTime, _bInstaSpinsEnabled?0:_sprite_TransInEnter.GetAEComp().GetAnimationDuration());
		}

		public bool GetBonusCompleted()
		{
			//only accept user input when they are.. well.. inputting
			if ( ( _sprite_EnterTimer.ActionsComplete() && PhantomUtil.IsMouseButtonDown() && _bDoingIntro ) || _bInstaSpinsEnabled)
			{
				// This block runs once per accepted press because _bDoingIntro is cleared below;
				// with insta spins it runs on every call.
				_slotCelebrations_Manager.StartFreeSpinMusic();
				
				// Relative to now, the white box rises to full over 200 ms starting at 775 ms. At
				// 975 ms the enter sprite, its box and its particles vanish while the white box
				// fades out over 150 ms.
				_sprite_TransInEnter.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS() + 775 + 200, 0, 0);
				_sprite_TransInEnter.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS() + 775 + 200);
				((PhantomSprite)_sprite_TransInEnter.GetAEComp().GetLayer(5).GetReplacementSprite()).QueueKillParticles(PhantomUtil.PhantomGetTimeMS() + 775 + 200);
				_sprite_TransInEnterBackground.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS() + 775 + 200, 0, 0);
				
				// The exit animation starts immediately at full fade under the coming flash.
				_sprite_TransInExit.SetFadeLevel(1);
				_sprite_TransInExit.StartAnimation();
				_sprite_TransInExitBackground.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS() + 775, 1, 200);
				_sprite_TransInExitBackground.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS() + 775 + 200, 0, 150);
				
				_sprite_TransInEnter.QueueStopSound(PhantomUtil.PhantomGetTimeMS(), _assetMap_Game.sample_OJ2BonusIntro);
				_sprite_TransInExitBackground.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), _assetMap_Game.sample_OJ2FG_Intro_Exit);
				
				_bDoingIntro = false;
				
				// A 925 ms exit timer, so completion is reported before the white box has finished
				// fading out at 1125 ms.
				_sprite_ExitTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), _bInstaSpinsEnabled?0:925);
			}

			//finish intro and start free spins after exit spin is done
			if ( ( _sprite_ExitTimer.ActionsComplete() && !_bDoingIntro ) || _bInstaSpinsEnabled)
			{
				return true;
			}

			return false;
		}
	}
}
