/*
 * Drives one lightning bolt built from two stacked sprites: a bottom one that takes the color tint
 * and a top one drawn over it. Queue, position, animation, update and draw calls go to both
 * sprites, bottom first, so they stay in step, while fade calls cap the top layer at 0.8 whenever
 * exactly full opacity is requested.
 */
using UnityEngine;
using Debug = SGDebug.SGDebug;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.KronosFatherOfZeusHD
{
	public partial class KronosFatherOfZeusHDLightning
	{
		private const float _FLOAT0 = 0f;
		private const float _FLOAT1 = 1f;
		private const float _FLOAT_HALF = 0.5f;

		private PhantomSprite pSprite_Bot; 
		private PhantomSprite pSprite_Top; 

		private PhantomColor[] pColors_Tint;

		public KronosFatherOfZeusHDLightning(PhantomSprite sprite_Bot, PhantomSprite sprite_Top)
		{
			pSprite_Bot = sprite_Bot;
			pSprite_Top = sprite_Top;
			pColors_Tint = new PhantomColor[6];
			pColors_Tint[(int)BoltColor.DEFAULT_BLUE]  = new PhantomColor(2f/255.0f, 169.0f/255.0f, _FLOAT1, _FLOAT1);
			pColors_Tint[(int)BoltColor.GREEN]  = new PhantomColor(2f/255.0f, _FLOAT1, 126.0f/255.0f, _FLOAT1);
			pColors_Tint[(int)BoltColor.PURPLE]  = new PhantomColor(142.0f/255.0f, 2f/255.0f, _FLOAT1, _FLOAT1);
			pColors_Tint[(int)BoltColor.RED]  = new PhantomColor(_FLOAT1, 2f/255.0f, 63.0f/255.0f, _FLOAT1);
			pColors_Tint[(int)BoltColor.YELLOW]  = new PhantomColor(_FLOAT1, _FLOAT1, 2f/255.0f, _FLOAT1);
		}
	
		public void SetColorType(int colorIdx)
		{
			// Indices outside DEFAULT_BLUE up to 5 are ignored and leave the current tint; only
			// the bottom sprite is tinted.
			if(colorIdx >= (int)BoltColor.DEFAULT_BLUE && colorIdx < 6)
			{
				pSprite_Bot.SetColor(pColors_Tint[colorIdx]);
			}
		}

		public void QueueFade(float startTime, float startFade, float endFade, float duration)
		{
			pSprite_Bot.QueueFade(startTime, startFade, endFade, duration);
			// Only an exact 1 is lowered, and only after the bottom fade is queued with the
			// original value: QueueFade(t, 0, 1, d) fades the bottom to 1 and the top to 0.8.
			if(endFade == _FLOAT1)
			{
				endFade = 0.8f;
			}
			pSprite_Top.QueueFade(startTime, startFade, endFade, duration);
		}
	
		public void QueueStartAnimation(float startTime)
		{
			pSprite_Bot.QueueStartAnimation(startTime);
			pSprite_Top.QueueStartAnimation(startTime);
		}

		public void QueueStopAnimation(float startTime)
		{
			pSprite_Bot.QueueStopAnimation(startTime);
			pSprite_Top.QueueStopAnimation(startTime);
		}

		public void ClearActionQueue()
		{
			pSprite_Bot.ClearActionsQueue();
			pSprite_Top.ClearActionsQueue();
		}

		public void SetMidPosition(PhantomPoint midPoint)
		{
			pSprite_Bot.SetMidPosition(midPoint);
			pSprite_Top.SetMidPosition(midPoint);
		}

        public void SetMidPositionX(float x)
        {
            pSprite_Bot.SetMidPositionXY(x, pSprite_Bot.GetMidPosition().y);
            pSprite_Top.SetMidPositionXY(x, pSprite_Top.GetMidPosition().y);
        }
	
		public void SetFadeLevel(float fadeLevel)
		{
			pSprite_Bot.SetFadeLevel(fadeLevel);
			if(fadeLevel == _FLOAT1)
			{
				fadeLevel = 0.8f;
			}
			pSprite_Top.SetFadeLevel(fadeLevel);
		}
	
		public float GetFadeLevel()
		{
			// Reads the top layer's level, which is the one SetFadeLevel caps, not the bottom's.
			return pSprite_Top.GetFadeLevel();
		}
	
		public void StopAnimation()
		{
			pSprite_Bot.StopAnimation();
			pSprite_Top.StopAnimation();
		}

		public float GetAnimationDuration()
		{
			// Duration comes from the top sprite only: its particle system's estimate if it has
			// one, otherwise its AE component's animation length.
			if(pSprite_Top.GetPhantomParticleSystem() != null)
			{
				return pSprite_Top.GetPhantomParticleSystem().GetEstimatedDuration();
			}

			return pSprite_Top.GetAEComp().GetAnimationDuration();
		}
		
		public void Reset()
		{
			// Returns the bolt to idle: default blue tint, empty action queues, stopped animations
			// and fade level 0 on both layers.
			SetColorType((int)BoltColor.DEFAULT_BLUE);
			pSprite_Bot.ClearActionsQueue();
			pSprite_Top.ClearActionsQueue();
			pSprite_Bot.StopAnimation();
			pSprite_Top.StopAnimation();
			SetFadeLevel(_FLOAT0);
		}
	
		public void Update()
		{
			pSprite_Bot.Update();
			pSprite_Top.Update();
		}
	
		public void Draw()
		{
			// Bottom is drawn first so the top layer renders over it.
			pSprite_Bot.Draw();
			pSprite_Top.Draw();
		}
	}
}
