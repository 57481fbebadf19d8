/*
 * Runs the free-spin outro: a tally text over an idle scene with two alternating idle animations
 * and particles. After the enter animation it waits for a mouse release, then plays an exit
 * animation with a white flash. Start sets the tally and queues the enter timer and a random timer
 * for the idle animations. Update advances every sprite and, while still waiting for input, picks
 * a random idle animation each time that timer expires. GetBonusCompleted is polled each frame and
 * returns true once the 925 ms exit timer runs out, or at once with insta spins.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.OuijaBoardOfFortune;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.OuijaBoardOfFortune
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class OuijaBoardOfFortuneTransOut
	{
		private OuijaBoardOfFortuneAssetMap _assetMap_Game;
		private HydraBaseAssetMap _assetMap_HydraBase;

		private PhantomSprite _sprite_TransOutEnter;
		private PhantomSprite _sprite_TransOutIdleBackground;
		private PhantomSprite _sprite_TransOutIdle1;
		private PhantomSprite _sprite_TransOutIdle2;
		private PhantomSprite _sprite_TransOutIdleEFX;
		private PhantomSprite _sprite_TransOutExit;
		private PhantomSprite _sprite_TransOutExitBackground;
		/// <summary>
		/// The tally text is placed at coordinate entry 42.
		/// </summary>
		private PhantomSprite _sprite_Tally;
		/// <summary>
		/// These three are empty sprites used only as timers through dummy actions; the cat
		/// movement timer sets the gap between idle animations.
		/// </summary>
		private PhantomSprite _sprite_EnterTimer;
		private PhantomSprite _sprite_ExitTimer;
		private PhantomSprite _sprite_CatMovementTimer;
		
		private PhantomPoint _point_WorldMid;
		
		/// <summary>
		/// True from Start until a release is accepted; while it is set, Update keeps scheduling
		/// idle animations.
		/// </summary>
		private bool _bDoingIntro;
		private bool _bInstaSpinsEnabled;

		public OuijaBoardOfFortuneTransOut(OuijaBoardOfFortuneAssetMap assetMap_Input, HydraBaseAssetMap assetMap_HydraBase, bool bInstaSpinsEnabled)
		{
			_assetMap_Game = assetMap_Input;
			_assetMap_HydraBase = assetMap_HydraBase;
			_bInstaSpinsEnabled = bInstaSpinsEnabled;
			_point_WorldMid = _assetMap_Game.Coords.GetMidPoint(0);
			InitAssets();
		}

		private void InitAssets()
		{
			_sprite_EnterTimer = new PhantomSprite();
			_sprite_ExitTimer = new PhantomSprite();
			_sprite_CatMovementTimer = new PhantomSprite();
			
			//free spins trans
			_sprite_TransOutEnter = _assetMap_Game.CreateSpriteFGTransOutEnter(_point_WorldMid);
			_sprite_TransOutExit = _assetMap_Game.CreateSpriteFGTransExit(_point_WorldMid);
			_sprite_TransOutIdleBackground = _assetMap_Game.CreateSpriteFGTransOutBackground(_point_WorldMid);
			_sprite_TransOutIdle1 = _assetMap_Game.CreateSpriteFGTransOutIdle1(_point_WorldMid);
			_sprite_TransOutIdle2 = _assetMap_Game.CreateSpriteFGTransOutIdle2(_point_WorldMid);
			_sprite_TransOutIdleEFX = _assetMap_Game.CreateSpriteFGTransOutIdleParticle(_point_WorldMid);
			// The white box starts at fade 0 and is only shown by the flash queued in
			// GetBonusCompleted.
			_sprite_TransOutExitBackground = PhantomSpriteFactory.CreateTextureSprite(_assetMap_HydraBase.pTexture_whiteBox, _assetMap_Game.Coords.GetMidPoint(0), 1.0F);
			_sprite_TransOutExitBackground.SetDesiredDimensions(_assetMap_Game.Coords.GetRect(0).w, _assetMap_Game.Coords.GetRect(0).h);
			_sprite_TransOutExitBackground.SetFadeLevel(0F);
			_sprite_Tally = _assetMap_Game.CreateSpriteTallyFont(_assetMap_Game.Coords.GetMidPoint(42));
		}

		public void Update()
		{
			_sprite_EnterTimer.Update();
			_sprite_ExitTimer.Update();
			_sprite_CatMovementTimer.Update();
			
			//freespins transition update
			_sprite_TransOutIdleBackground.Update();
			_sprite_TransOutIdle1.Update();
			_sprite_TransOutIdle2.Update();
			_sprite_TransOutIdleEFX.Update();
			_sprite_TransOutEnter.Update();
			_sprite_TransOutExit.Update();
			_sprite_TransOutExitBackground.Update();
			_sprite_Tally.Update();

			if(_bDoingIntro)
			{
				HandleCatMovements();
			}
		}

		/// <summary>
		/// Layering runs from the idle background at the back, through the tally, particles, idle
		/// animations, enter and exit, to the white box on top.
		/// </summary>
		public void Draw()
		{
			_sprite_TransOutIdleBackground.Draw();
			_sprite_Tally.Draw();
			_sprite_TransOutIdleEFX.Draw();
			_sprite_TransOutIdle1.Draw();
			_sprite_TransOutIdle2.Draw();
			_sprite_TransOutEnter.Draw();
			_sprite_TransOutExit.Draw();
			_sprite_TransOutExitBackground.Draw();
		}

		private void Reset()
		{
			_sprite_TransOutExit.SetFadeLevel(0F);
			_sprite_TransOutExit.StopAnimation();
		}

		public void Start(string sTally)
		{
			_sprite_Tally.SetText(sTally);
			// The tally fades in over 150 ms even with insta spins.
			_sprite_Tally.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS(), 1, 150);
			if(!_bInstaSpinsEnabled)
			{
				// The enter animation shows and starts at once; the background and first idle fade
				// in over 150 ms, and the particles start just as they finish.
				_sprite_TransOutEnter.SetFadeLevel(1);
				_sprite_TransOutEnter.StartAnimation();
				_sprite_TransOutIdleBackground.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS(), 1, 150);
				_sprite_TransOutIdle1.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS(), 1, 150);
				_sprite_TransOutIdleEFX.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS() + 150);
				_sprite_TransOutEnter.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), _assetMap_Game.sample_OJ2BonusOutro);
			}
			_bDoingIntro = true;

			// The first idle animation switch comes after a random 5 to 7.5 seconds.
			_sprite_CatMovementTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), Random.Range(5000F, 7500F));
			// The enter timer matches the enter animation's length, so a release is only accepted
			// after it has played.
			_sprite_EnterTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), _bInstaSpinsEnabled?0:_sprite_TransOutEnter.GetAEComp().GetAnimationDuration());
		}

		public bool GetBonusCompleted()
		{
			// Unlike the intro, this waits for a button release and swaps the enter animation for
			// the exit animation at once, rather than fading it later.
			if ( ( _sprite_EnterTimer.ActionsComplete() && PhantomUtil.IsMouseButtonUp() && _bDoingIntro ) || _bInstaSpinsEnabled )
			{
				_sprite_TransOutEnter.SetFadeLevel(0);
				_sprite_TransOutEnter.StopAnimation();
				_sprite_TransOutExit.SetFadeLevel(1);
				_sprite_TransOutExit.StartAnimation();
				
				// The tally vanishes at 775 ms, as the white box starts rising. The idle scene and
				// particles are cleared at 975 ms, when the box is full and begins its 150 ms fade
				// out.
				_sprite_TransOutIdleBackground.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS() + 775 + 200, 0, 0);
				_sprite_TransOutIdle1.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS() + 775 + 200, 0, 0);
				_sprite_TransOutIdle2.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS() + 775 + 200, 0, 0);
				_sprite_TransOutIdleEFX.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS() + 775 + 200);
				((PhantomSprite)_sprite_TransOutIdleEFX).QueueKillParticles(PhantomUtil.PhantomGetTimeMS() + 775 + 200);
				_sprite_Tally.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS() + 775, 0, 0);
				_sprite_TransOutExitBackground.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS() + 775, 1, 200);
				_sprite_TransOutExitBackground.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS() + 775 + 200, 0, 150);
				
				_sprite_TransOutEnter.QueueStopSound(PhantomUtil.PhantomGetTimeMS(), _assetMap_Game.sample_OJ2BonusOutro);
				_sprite_Tally.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), _assetMap_Game.sample_OJ2FG_Outro_Exit);
				
				_bDoingIntro = false;

				// Completion comes 925 ms after the release, or on this same call with insta
				// spins.
				_sprite_ExitTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), _bInstaSpinsEnabled?0:925);
			}

			//finish outro after exit spin is done
			if ( ( _sprite_ExitTimer.ActionsComplete() && !_bDoingIntro ) || _bInstaSpinsEnabled)
			{
				return true;
			}

			return false;

		}

		/// <summary>
		/// When the timer expires it draws r = Random.Range(0, Random.Range(20, 50)). Integer
		/// ranges exclude the upper bound, so r lies from 0 to 48. An even r, including 0, shows
		/// idle 1 and starts it twice, 510 ms apart; an odd r shows idle 2 once. Either way the
		/// timer is rearmed for another 5 to 7.5 seconds, so the next switch waits for that gap.
		/// </summary>
		private void HandleCatMovements()
		{
			if(_sprite_CatMovementTimer.ActionsComplete())
			{
				int iShouldPlayEyeMovementAnimation;
				float fTimeOffset = PhantomUtil.PhantomGetTimeMS();
				
				iShouldPlayEyeMovementAnimation = Random.Range(0, Random.Range(20, 50));

				if ( iShouldPlayEyeMovementAnimation == 0 || iShouldPlayEyeMovementAnimation % 2 == 0)
				{

					// The swap happens only when this idle is not already fully shown; the
					// zero-length fades hide the other idle in the same moment.
					if(_sprite_TransOutIdle1.GetFadeLevel() != 1F)
					{
						_sprite_TransOutIdle1.QueueFadeFromCurrent(fTimeOffset, 1, 0);
						_sprite_TransOutIdle2.QueueFadeFromCurrent(fTimeOffset, 0, 0);
					}
					_sprite_TransOutIdle1.QueueStartAnimation(fTimeOffset);
					_sprite_TransOutIdle1.QueueStartAnimation(fTimeOffset + 510);
					_sprite_CatMovementTimer.QueueDummyAction(fTimeOffset, Random.Range(5000F, 7500F));
				}
				else
				{
					
					if(_sprite_TransOutIdle2.GetFadeLevel() != 1F)
					{
						_sprite_TransOutIdle2.QueueFadeFromCurrent(fTimeOffset, 1, 0);
						_sprite_TransOutIdle1.QueueFadeFromCurrent(fTimeOffset, 0, 0);
					}
					_sprite_TransOutIdle2.QueueStartAnimation(fTimeOffset);
					_sprite_CatMovementTimer.QueueDummyAction(fTimeOffset, Random.Range(5000F, 7500F));
				}
			}
		}
	}
}
