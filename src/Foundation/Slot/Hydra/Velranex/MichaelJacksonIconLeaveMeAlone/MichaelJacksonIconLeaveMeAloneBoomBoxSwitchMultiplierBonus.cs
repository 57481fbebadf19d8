/*
 * Plays the boom box multiplier change animation. It lays out every sprite action on one timeline
 * when the substate is entered, and hands the new multiplier artwork to the caller part-way
 * through. The caller sets CurrentMultiplierIndex and attaches the switch delegate, then starts
 * the bonus with InitBonus. InitBonus builds the particle and comp sprites for the next multiplier
 * and enters the animation substate. The enter function queues fades, sounds, particles and
 * timers. While the sprites exist, the caller drives UpdateBonusGameObjects, Draw and
 * RenderBlackBackground each frame. A final timer tears the sprites down after the substate has
 * already ended.
 */
using UnityEngine;
using P31MobileSlots;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class MichaelJacksonIconLeaveMeAloneBoomBoxSwitchMultiplierBonus : MichaelJacksonIconLeaveMeAloneBonus
	{
		/// <summary>
		/// Substate id registered with the base enter and update maps; SwitchToSubstate(-1) in the
		/// update function leaves it.
		/// </summary>
		const int SUBSTATE_ANIMATION = 100;

		MichaelJacksonIconLeaveMeAloneAssetMap _assetMap_Game;
		MichaelJacksonIconLeaveMeAloneSlotCelebrations _celebrations_Game;

		/// <summary>
		/// Gates UpdateBonusGameObjects and Draw. It is set in InitBonus and cleared only by
		/// DestroySprites, which runs from a timer about a second after the comp animation ends.
		/// </summary>
		bool _bBonusInProgress;

		public delegate void DelegateSwitchMultiplierGraphic();
		public DelegateSwitchMultiplierGraphic switchMultiplierGraphic;

		/// <summary>
		/// A bare sprite used only to queue the multiplier sound at a scheduled time, so it needs
		/// no texture.
		/// </summary>
		PhantomSprite _sprite_SoundHandler;
		PhantomSprite _sprite_MultiplierChangeAEComp;
		PhantomSprite _sprite_MultiplierChangeParticle;
		PhantomSprite _sprite_MultiplierChangeBubblesParticle;
		PhantomSprite _sprite_ParticleForMultiplier;
		PhantomSprite _sprite_MultiplierTrailParticle;
		PhantomSprite _sprite_MultiplierSpatterParticle;
		PhantomSprite _sprite_MultiplierImpactParticle;
		PhantomSprite _sprite_MultiplierExitParticle;
		PhantomSprite _sprite_BlackBackground;

		/// <summary>
		/// Maps a multiplier index to the layer of the multiplier-change comp that shows that
		/// multiplier.
		/// </summary>
		int[] _ints_MultiplierLayers;

		/// <summary>
		/// Where the trail particle lands and the impact particle appears for each multiplier.
		/// </summary>
		PhantomPoint[] _points_MultiplierTrailEndPoint;

		PhantomRect _rect_BlackBackgroundClipRect;

		/// <summary>
		/// Always CurrentMultiplierIndex + 1. For example, a current index of 1 gives 2, which
		/// selects slot 2 of every asset array and the layer and target point for that multiplier.
		/// </summary>
		int _iNextMultiplierIndex;

		public MichaelJacksonIconLeaveMeAloneBoomBoxSwitchMultiplierBonus(MichaelJacksonIconLeaveMeAloneAssetMap assetMap_game, PhantomSprite blackBkg, MichaelJacksonIconLeaveMeAloneSlotCelebrations celebrations)
		{
			_assetMap_Game = assetMap_game;
			_celebrations_Game = celebrations;
			_sprite_BlackBackground = blackBkg;
			_rect_BlackBackgroundClipRect = _assetMap_Game.Coords.GetRect((int)MichaelJacksonIconLeaveMeAloneAssetMap.CoordIndexs.BOOM_BOX_MULTIPLIER_BLACK_BACKGROUND);
			_sprite_BlackBackground.SetMidPosition(_rect_BlackBackgroundClipRect.Center());

			// Scales the texture to fill the clip rect exactly. For example, a 400-wide rect over
			// a 100-wide texture gives an X scale of 4.
			float X = _rect_BlackBackgroundClipRect.w / blackBkg.GetPhantomTexture().GetWidth();
			_sprite_BlackBackground.SetXScale(X);
			float Y = _rect_BlackBackgroundClipRect.h / blackBkg.GetPhantomTexture().GetHeight();
			_sprite_BlackBackground.SetYScale(Y);
			// Starts invisible; the enter function fades it to 0.85 and back.
			_sprite_BlackBackground.SetFadeLevel(0.0f);

			_sprite_SoundHandler = new PhantomSprite();

			//Entry Functions
			bonusEnterFuncs.Add((int)SUBSTATE_ANIMATION, EnterBoomBoxSwitchMultiplierAnimationSubstate);

			//Update Functions
			bonusUpdateFuncs.Add((int)SUBSTATE_ANIMATION, UpdateBoomBoxSwitchMultiplierAnimationSubstate);

			_ints_MultiplierLayers = new int[4];
			_ints_MultiplierLayers[(int)MichaelJacksonIconLeaveMeAloneConstants.BoomBoxMultipliers.FIVE_TIMES	] = 1;
			_ints_MultiplierLayers[(int)MichaelJacksonIconLeaveMeAloneConstants.BoomBoxMultipliers.TEN_TIMES	] = 0;
			_ints_MultiplierLayers[(int)MichaelJacksonIconLeaveMeAloneConstants.BoomBoxMultipliers.FIFTY_TIMES	] = 2;

			_points_MultiplierTrailEndPoint = new PhantomPoint[4];
			_points_MultiplierTrailEndPoint[(int)MichaelJacksonIconLeaveMeAloneConstants.BoomBoxMultipliers.FIVE_TIMES	] = _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconLeaveMeAloneAssetMap.CoordIndexs.BOOM_BOX_5X_TARGET);
			_points_MultiplierTrailEndPoint[(int)MichaelJacksonIconLeaveMeAloneConstants.BoomBoxMultipliers.TEN_TIMES	] = _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconLeaveMeAloneAssetMap.CoordIndexs.BOOM_BOX_10X_TARGET);
			_points_MultiplierTrailEndPoint[(int)MichaelJacksonIconLeaveMeAloneConstants.BoomBoxMultipliers.FIFTY_TIMES	] = _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconLeaveMeAloneAssetMap.CoordIndexs.BOOM_BOX_50X_TARGET);
		}

		/// <summary>
		/// Must be set before InitBonus, and one below the last multiplier, since the next index
		/// reads one past it.
		/// </summary>
		public int		CurrentMultiplierIndex		{ get; set; }

		/// <summary>
		/// Must be attached before the animation's switch point, because the delegate is called
		/// with no null check.
		/// </summary>
		public void AttachSwitchMultiplierGraphic(DelegateSwitchMultiplierGraphic delegateMethod)
		{
			switchMultiplierGraphic = delegateMethod;
		}

		public override void InitBonus()
		{
			base.InitBonus();

			System.GC.Collect();

			_bBonusInProgress = true;

			_iNextMultiplierIndex = CurrentMultiplierIndex + 1;

			PhantomPoint spritePoint = _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconLeaveMeAloneAssetMap.CoordIndexs.BOOM_BOX);
			// Every effect sprite starts at the boom box except the trail, which starts at its own
			// point, and the impact, which starts at the target point.
			_sprite_MultiplierChangeAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_Game._aeComp_BB_Multiplier_AECompData, spritePoint);
			_sprite_MultiplierChangeParticle = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_Game._particle_BB_Multi, spritePoint);
			_sprite_MultiplierChangeBubblesParticle = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_Game._particle_BB_Multi_Bubbles, spritePoint);
			_sprite_ParticleForMultiplier = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particles_BoomBoxMulti[_iNextMultiplierIndex], spritePoint);
			_sprite_MultiplierTrailParticle = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_Game._particles_BoomBoxTrails[_iNextMultiplierIndex], _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconLeaveMeAloneAssetMap.CoordIndexs.BOOM_BOX_TRAIL_END_POINT), 1.0f, false, true );
			_sprite_MultiplierSpatterParticle = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_Game._particles_BoomBoxSpatters[_iNextMultiplierIndex], spritePoint);
			_sprite_MultiplierImpactParticle = PhantomSpriteFactory.CreateParticleSprite(	_assetMap_Game._particles_BoomBoxImpacts[_iNextMultiplierIndex], _points_MultiplierTrailEndPoint[_iNextMultiplierIndex]);
			// The exit particle uses the outgoing multiplier, while every other effect uses the
			// incoming one.
			_sprite_MultiplierExitParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particles_BoomBoxMultiExit[CurrentMultiplierIndex], spritePoint);

			// Leaves only the incoming multiplier's layer enabled in the comp, so one comp asset
			// serves every multiplier.
			for(int i = (int)MichaelJacksonIconLeaveMeAloneConstants.BoomBoxMultipliers.FIVE_TIMES; i <= (int)MichaelJacksonIconLeaveMeAloneConstants.BoomBoxMultipliers.FIFTY_TIMES; i++)
			{
				bool bLayerDisabled = (_iNextMultiplierIndex != i);
				_sprite_MultiplierChangeAEComp.GetAEComp().SetLayerDisabled(_ints_MultiplierLayers[i], bLayerDisabled);
			}

			SwitchToSubstate(SUBSTATE_ANIMATION);
		}

		/// <summary>
		/// The flag is cleared first so Update and Draw stop touching the sprites before they are
		/// nulled.
		/// </summary>
		void DestroySprites()
		{
			_bBonusInProgress = false;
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
		/// fTime is the time queued sprite actions run at, and fTotalTime is the delay used by
		/// HydraTime timers; both advance by the same steps so the two schedules line up. Without
		/// the music branch, the background fades in over 200 ms. At +200 the sound, comp and
		/// particles start, and the trail arcs to its target over 600 ms. At +800 the delegate
		/// fires and the impact and exit start. The comp ends at +200 plus its duration D, and the
		/// sprites are destroyed 1000 ms later; with D = 2000 that is 2200 and 3200.
		/// </summary>
		void EnterBoomBoxSwitchMultiplierAnimationSubstate(float fTime)
		{
			float fTotalTime = 0.0f;

			// Music handling
			if (_iNextMultiplierIndex == (int)MichaelJacksonIconLeaveMeAloneConstants.BoomBoxMultipliers.TEN_TIMES)
			{
				_assetMap_Game._sample_MJ3_BB_BJ_Loop.SetFadeOut(500.0f);
				_assetMap_Game._sample_MJ3_Boombox_BeatIt_Transition.SetFadeIn(500.0f, 100, 1);

				fTotalTime += _assetMap_Game._sample_MJ3_Boombox_BeatIt_Transition.GetSampleLength();
				fTime += _assetMap_Game._sample_MJ3_Boombox_BeatIt_Transition.GetSampleLength();

				_assetMap_Game._sample_MJ3_BB_BJ_CreditSync.Stop();
				_celebrations_Game.SetFreeSpinsCounter(_assetMap_Game._sample_MJ3_BB_BeatIt_CreditSync);
				_celebrations_Game.SetFreeSpinStinger(_assetMap_Game._sample_MJ3_BB_BeatIt_CreditStop);

				// Delayed by the length of the transition.
				HydraTime.StartTimer(fTotalTime, false, -1, StartBeatItLoops);

				fTime += 500.0f;
				fTotalTime += 500.0f;
			}

			// Black Background Fade in.
			_sprite_BlackBackground.QueueFade(fTime, 0.0f, 0.85f, 200.0f);
			fTime += 200.0f;
			fTotalTime += 200.0f;


			// Create a sound handler so we don't have to interrupt the other boom box samples in the multiplier changes
			_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game._samples_BoomBoxMultipliers[_iNextMultiplierIndex]);

			// Multiplier AE Comp Animation
			_sprite_MultiplierChangeAEComp.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
			_sprite_MultiplierChangeAEComp.QueueStartAnimation(fTime);

			// Particle also starts
			_sprite_MultiplierChangeParticle.QueueStartAnimation(fTime);

			// Bubbles also start
			_sprite_MultiplierChangeBubblesParticle.QueueStartAnimation(fTime);
			_sprite_ParticleForMultiplier.QueueStartAnimation(fTime);
			_sprite_MultiplierTrailParticle.QueueStartAnimation(fTime);
			_sprite_MultiplierTrailParticle.QueueSkewedParabolaHorizontal(fTime, _sprite_MultiplierTrailParticle.GetMidPosition(), _points_MultiplierTrailEndPoint[_iNextMultiplierIndex], 0.1f, 600.0f);
			_sprite_MultiplierSpatterParticle.QueueStartAnimation(fTime);

			fTime += 600.0f;
			fTotalTime += 600.0f;

			// Swaps the displayed multiplier graphic when the trail reaches its target.
			HydraTime.StartTimer(fTotalTime, false, -1, CallSwitchMultiplierGraphicDelegateAfterDelay);

			_sprite_MultiplierTrailParticle.QueueStopAnimation(fTime);
			_sprite_MultiplierImpactParticle.QueueStartAnimation(fTime);
			_sprite_MultiplierExitParticle.QueueStartAnimation(fTime);

			float fEndLoopTime = fTime;

			// Get length of Anim Comp Animation, and advance to that time, minus the trail time already elapsed.
			fTime += (_sprite_MultiplierChangeAEComp.GetAnimatingAEComp().GetAnimationDuration () - 600.0f);
			fTotalTime += (_sprite_MultiplierChangeAEComp.GetAnimatingAEComp().GetAnimationDuration () - 600.0f);

			// Black background fade and stop
			_sprite_BlackBackground.QueueFade(fTime - 200.0f, 0.85f, 0.0f, 200.0f);

			// Particle Kill
			_sprite_MultiplierTrailParticle.QueueKillParticles(fTime);
			_sprite_MultiplierImpactParticle.QueueKillParticles(fTime);
			_sprite_MultiplierSpatterParticle.QueueKillParticles(fTime);

			// Multiplier AE Comp Fade Out and Stop
			_sprite_MultiplierChangeAEComp.QueueFade(fTime, 1.0f, 0.0f, 0.0f);
			_sprite_MultiplierChangeAEComp.QueueStopAnimation(fTime);

			// A 1000 ms margin so every queued action and particle kill has finished before
			// teardown.
			fTotalTime += 1000.0f;

			// Don't destroy until after it's all guaranteed to be done.
			HydraTime.StartTimer(fTotalTime, false, -1, DestroySprites);

			// The substate ends at the impact point, not at teardown, so the rest of the animation
			// plays on after the state machine has moved on.
			_sprite_BonusDummyTimer.QueueDummyAction(fEndLoopTime, 0.0f);
		}

		void StartBeatItLoops()
		{
			_assetMap_Game._sample_MJ3_BB_BeatIt_CreditSync.Loop(0.0f);
			_assetMap_Game._sample_MJ3_BB_BeatIt_Loop.Loop(100.0f);
		}

		void CallSwitchMultiplierGraphicDelegateAfterDelay()
		{
			switchMultiplierGraphic();
		}
		
		void UpdateBoomBoxSwitchMultiplierAnimationSubstate()
		{
			// Exits to -1 once the dummy action queued at the impact time completes.
			if (_sprite_BonusDummyTimer.ActionsComplete())
			{
				SwitchToSubstate(-1);
			}
		}
								
		public void UpdateBonusGameObjects()
		{
			if (_bBonusInProgress)
			{
				_sprite_BlackBackground.Update();
				_sprite_MultiplierChangeAEComp.Update();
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
		/// Not gated by the bonus flag; between bonuses the background is still drawn, but at fade
		/// level 0. It is clipped to the boom box rect.
		/// </summary>
		public void RenderBlackBackground()
		{
			DrawUtils.SetClipRect(_rect_BlackBackgroundClipRect);
			_sprite_BlackBackground.Draw();
			DrawUtils.UnSetClipRect();
		}
								
		/// <summary>
		/// Sprites are drawn back to front in this order, so the bubbles sit behind the comp. The
		/// black background is drawn separately through RenderBlackBackground.
		/// </summary>
		public void Draw()
		{
			if (_bBonusInProgress)
			{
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
	}
}
