/*
 * Plays a one-shot retrigger animation centred on a world point and reports when it has run its
 * full length. The constructor keeps the point and a bare timer sprite. InitAssets must run next:
 * it builds a particle sprite, puts it into layer 1 of the asset map's composition, and wraps that
 * composition in a drawable sprite. StartBonus queues fades, a start and a stop on that sprite.
 * The owner then calls UpdateBonus and Draw each frame and polls GetBonusComplete.
 */
using UnityEngine;
using Phantom;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.GoldGears
{	
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class LockItLinkGoldGearsRetrigger
	{
		private LockItLinkGoldGearsAssetMap _assetMap_Game;
		private PhantomPoint _point_WorldMid;
		private PhantomSprite _sprite_Timer;
		private PhantomSprite _sprite_Retrigger_Anim; 
		private PhantomSprite _sprite_Retrigger_Attach_Efx;
		AnimatingAEComposition aecomp;


		public LockItLinkGoldGearsRetrigger(PhantomPoint point_Mid) 
		{
			_sprite_Timer = new PhantomSprite();
			_point_WorldMid = point_Mid;
		}
		
		public void InitAssets(LockItLinkGoldGearsAssetMap assetMap_Game) 
		{
			_assetMap_Game = assetMap_Game;

			_sprite_Retrigger_Attach_Efx = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Retrigger_Top,
				_point_WorldMid, 1.0f, true, true);

			aecomp = _assetMap_Game._aeComp_Retrigger_AECompData;
			aecomp.ReplaceLayerWithPhantomSprite(1, _sprite_Retrigger_Attach_Efx, false);
			aecomp.SetAttachedLayersToAnimateSimultaneously(true); 

			_sprite_Retrigger_Anim = PhantomSpriteFactory.CreateAnimatingAECompSprite(aecomp, _point_WorldMid, 1.0f);
			
		}

		public void StartBonus() 
		{
			float originTime = PhantomUtil.PhantomGetTimeMS();
			// Play aecomp animation

			_sprite_Retrigger_Anim.QueueFade(originTime, 0, 1, 0);
			_sprite_Retrigger_Anim.QueueStartAnimation(originTime);

			// Completion is tracked by the timer rather than the animation sprite, so
			// GetBonusComplete turns true once this dummy action has run for the composition's
			// full duration.
			_sprite_Timer.QueueDummyAction(originTime, _sprite_Retrigger_Anim.GetAEComp().GetAnimationDuration(-1, -1, -1f));

			originTime += _sprite_Retrigger_Anim.GetAEComp().GetAnimationDuration(-1, -1, -1f);

			_sprite_Retrigger_Anim.QueueFade(originTime, 1, 0, 0);
			_sprite_Retrigger_Anim.QueueStopAnimation(originTime);
		}

		public bool GetBonusComplete() 
		{
			return _sprite_Timer.ActionsComplete();
		}
		
		public void Draw() 
		{
			_sprite_Retrigger_Anim.Draw();
		}

		public void UpdateBonus() 
		{
			_sprite_Retrigger_Anim.Update();
			_sprite_Timer.Update();
		}
	}
}
