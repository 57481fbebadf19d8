/*
 * Holds one timed change for a PhantomSprite's action queue. Each Init method sets actionType and
 * startTime, sets the duration, and writes only the fields that its kind of action reads.
 * InitInstant gives a zero duration and InitTimed takes one from the caller. The tile-map
 * animation works out its own duration from its frame count and fps. Fields a call does not write
 * keep their earlier values, so an object reused for a different action can carry stale data in
 * fields the new kind ignores.
 */
namespace RENNOTIA.Foundation
{
	/// <summary>
	/// One timed change queued on a PhantomSprite: what it does (actionType), when (startTime and
	/// duration, in ms) and its values. Each Init… call fills the fields its action uses; the
	/// sprite interpolates between the start and end values over the duration.
	/// </summary>
	public class PhantomSpriteQueuedAction
	{
		public PhantomSpriteQueuedActionTypes actionType;
		public float startTime;
		public float duration;

		/// <summary>
		/// Only the rotate, move and tile-map Init methods set this. Every other kind leaves it at
		/// NONE or at whatever value an earlier Init left.
		/// </summary>
		public PhantomSpriteInterpolationCurveTypes interpolationType = PhantomSpriteInterpolationCurveTypes.NONE;
		public float interpParam1;
		public float interpParam2;
		public bool interpolateBackwards;

		// fade, scale and rotation
		public float startPct;
		public float endPct;

		// movement
		public PhantomPoint startPos;
		public PhantomPoint endPos;
		/// <summary>
		/// parabolaHeight is set only by InitSkewedParabola, and parabolaWidth only by
		/// InitSkewedParabolaHorizontal.
		/// </summary>
		public float parabolaHeight;
		public float parabolaWidth;

		// frames
		public int startFrame;
		public int endFrame;
		/// <summary>
		/// Set only by InitTileMapAnimationAction, as the frame count minus 0.001.
		/// </summary>
		public float maxTileMapFrames;
		public int framesInOneLoop;
		public int loopFrameOffset;
		public float fps;
		public bool bLoops;
		public float fLoopDelay;
		/// <summary>
		/// This field and the next are set only by InitSetPlaybackInfoAction.
		/// </summary>
		public int iHoldFrameIn;
		public int iLoopBackToFrame;
		public bool bIgnoreInstaSpins;

		public bool bVis;
		public bool bFlip;

		// blur
		public float blurStepCount;
		public float blurSkipCount;
		public float blurXStep;
		public float blurYStep;
		public bool blurIsBidirectional;

		// sound
		public PhantomSample sample;
		public bool bLoopSample;
		public float sampleFadeDuration;
		/// <summary>
		/// Set only by InitFadeInSound.
		/// </summary>
		public int endSampleVolume;
		public bool bPauseSampleAfterFade;

		// replacements
		public string newText;
		public PhantomTexture newTexture;
		public PhantomTileMap newTilemap;
		/// <summary>
		/// InitChangeAnimatingTilemapAction fills at most one of these two fields and sets the
		/// other to null.
		/// </summary>
		public AnimatingTileMap newAnimatingTileMap;
		public AnimatingAEComposition newAnimatingAEComp;
		public PhantomParticleSystem ParticleSystem;

		// colour and composition layers
		public PhantomColor startColor;
		public PhantomColor endColor;
		public int iLayer;
		public bool bDisableLayer;
		public PhantomSprite sprite_Replacement;

		/// <summary>
		/// Instant actions have a zero duration.
		/// </summary>
		private void InitInstant(PhantomSpriteQueuedActionTypes type, float fStartTime)
		{
			actionType = type;
			startTime = fStartTime;
			duration = 0.0f;
		}

		private void InitTimed(PhantomSpriteQueuedActionTypes type, float fStartTime, float fDuration)
		{
			actionType = type;
			startTime = fStartTime;
			duration = fDuration;
		}

		public void InitFadeAction(float fStartTime, float fDuration, float startFade, float endFade)
		{
			InitTimed(PhantomSpriteQueuedActionTypes.FADE, fStartTime, fDuration);
			startPct = startFade;
			endPct = endFade;
		}

		public void InitScaleAction(float fStartTime, float fDuration, float startScale, float endScale)
		{
			InitTimed(PhantomSpriteQueuedActionTypes.SCALE, fStartTime, fDuration);
			startPct = startScale;
			endPct = endScale;
		}

		public void InitXScaleAction(float fStartTime, float fDuration, float startScale, float endScale)
		{
			InitTimed(PhantomSpriteQueuedActionTypes.SCALE_X, fStartTime, fDuration);
			startPct = startScale;
			endPct = endScale;
		}

		public void InitYScaleAction(float fStartTime, float fDuration, float startScale, float endScale)
		{
			InitTimed(PhantomSpriteQueuedActionTypes.SCALE_Y, fStartTime, fDuration);
			startPct = startScale;
			endPct = endScale;
		}

		/// <summary>
		/// interpType, param1 and param2 choose and shape the curve from the start angle to the end
		/// angle.
		/// </summary>
		public void InitRotateAction(float fStartTime, float fDuration, float fStartDegrees, float fEndDegrees,
			PhantomSpriteInterpolationCurveTypes interpType, float param1, float param2)
		{
			InitTimed(PhantomSpriteQueuedActionTypes.ROTATE, fStartTime, fDuration);
			startPct = fStartDegrees;
			endPct = fEndDegrees;
			interpolationType = interpType;
			interpParam1 = param1;
			interpParam2 = param2;
		}

		/// <summary>
		/// The curve arguments are optional. By default the movement uses NONE with both parameters
		/// at 0.
		/// </summary>
		public void InitMoveAction(float fStartTime, float fDuration, PhantomPoint start, PhantomPoint end,
			PhantomSpriteInterpolationCurveTypes interpType = PhantomSpriteInterpolationCurveTypes.NONE, float param1 = 0.0f, float param2 = 0.0f)
		{
			InitTimed(PhantomSpriteQueuedActionTypes.MOVE, fStartTime, fDuration);
			startPos = start;
			endPos = end;
			interpolationType = interpType;
			interpParam1 = param1;
			interpParam2 = param2;
		}

		public void InitSkewedParabola(float fStartTime, float fDuration, PhantomPoint start, PhantomPoint end, float height)
		{
			InitTimed(PhantomSpriteQueuedActionTypes.SKEWED_PARABOLA, fStartTime, fDuration);
			startPos = start;
			endPos = end;
			parabolaHeight = height;
		}

		public void InitSkewedParabolaHorizontal(float fStartTime, float fDuration, PhantomPoint start, PhantomPoint end, float width)
		{
			InitTimed(PhantomSpriteQueuedActionTypes.SKEWED_PARABOLA_HORIZONTAL, fStartTime, fDuration);
			startPos = start;
			endPos = end;
			parabolaWidth = width;
		}

		/// <summary>
		/// Plays startTile..endTile at fps, then loopCount more passes of framesInOneLoop frames
		/// starting at loopStartsAtFrame. The duration covers every frame played.
		/// </summary>
		public void InitTileMapAnimationAction(float fStartTime, int startTile, int endTile, float fFps,
			PhantomSpriteInterpolationCurveTypes interpType, float param1, float param2,
			int loopCount, int iFramesInOneLoop, int loopStartsAtFrame, bool bBackwards)
		{
			// This does not go through InitTimed, because the duration can only be worked out
			// after the frame count below.
			actionType = PhantomSpriteQueuedActionTypes.TILE_MAP_ANIMATION;
			startTime = fStartTime;
			startFrame = startTile;
			endFrame = endTile;
			fps = fFps;
			interpolationType = interpType;
			interpParam1 = param1;
			interpParam2 = param2;
			interpolateBackwards = bBackwards;
			framesInOneLoop = iFramesInOneLoop;
			loopFrameOffset = loopStartsAtFrame;

			// For example, startTile 0, endTile 9, loopCount 2 and iFramesInOneLoop 4 give 10 + 8
			// = 18 frames. At 30 fps that is a duration of 600 ms with maxTileMapFrames 17.999.
			// Loops are added only when both loopCount and iFramesInOneLoop are positive.
			int totalFrames = endTile - startTile + 1;
			if (iFramesInOneLoop > 0 && loopCount > 0)
			{
				totalFrames += loopCount * iFramesInOneLoop;
			}
			// When endTile is below startTile the count would be 0 or less, so it is raised to 1.
			if (totalFrames < 1)
			{
				totalFrames = 1;
			}
			// Just under the frame count, so the last frame is reached at the end and not passed.
			maxTileMapFrames = totalFrames - 0.001f;
			// An fps of 0 or less gives a zero duration rather than a division by zero.
			duration = fFps > 0.0f ? totalFrames * 1000.0f / fFps : 0.0f;
		}

		public void InitSetVisibleAction(float fStartTime, bool bVisible)
		{
			InitInstant(PhantomSpriteQueuedActionTypes.SET_VISIBLE, fStartTime);
			bVis = bVisible;
		}

		public void InitCrossFadeAction(float fStartTime, int iStartFrame, int iEndFrame, float fDuration)
		{
			InitTimed(PhantomSpriteQueuedActionTypes.CROSS_FADE, fStartTime, fDuration);
			startFrame = iStartFrame;
			endFrame = iEndFrame;
		}

		/// <summary>
		/// With bIgnoreInstaSpinsFlag the animation starts in instant mode too.
		/// </summary>
		public void InitStartAnimationAction(float fStartTime, bool bIgnoreInstaSpinsFlag = false)
		{
			InitInstant(PhantomSpriteQueuedActionTypes.START_ANIMATION, fStartTime);
			bIgnoreInstaSpins = bIgnoreInstaSpinsFlag;
		}

		public void InitStopAnimationAction(float fStartTime)
		{
			InitInstant(PhantomSpriteQueuedActionTypes.STOP_ANIMATION, fStartTime);
		}

		public void InitKillParticlesAction(float fStartTime)
		{
			InitInstant(PhantomSpriteQueuedActionTypes.KILL_PARTICLES, fStartTime);
		}

		public void InitFlipAnimationPlaybackAction(float fStartTime)
		{
			InitInstant(PhantomSpriteQueuedActionTypes.FLIP_ANIMATION_PLAYBACK, fStartTime);
		}

		public void InitHorizontalFlipAction(float fStartTime, bool bFlipIn)
		{
			InitInstant(PhantomSpriteQueuedActionTypes.HORIZONTAL_FLIP, fStartTime);
			bFlip = bFlipIn;
		}

		public void InitVerticalFlipAction(float fStartTime, bool bFlipIn)
		{
			InitInstant(PhantomSpriteQueuedActionTypes.VERTICAL_FLIP, fStartTime);
			bFlip = bFlipIn;
		}

		public void InitMotionBlur(float fStartTime, int stepCount, int skipCount)
		{
			InitInstant(PhantomSpriteQueuedActionTypes.MOTION_BLUR, fStartTime);
			blurStepCount = stepCount;
			blurSkipCount = skipCount;
		}

		public void InitStaticBlur(float fStartTime, float xStep, float yStep, int stepCount, bool isBidirectional)
		{
			InitInstant(PhantomSpriteQueuedActionTypes.STATIC_BLUR, fStartTime);
			blurXStep = xStep;
			blurYStep = yStep;
			blurStepCount = stepCount;
			blurIsBidirectional = isBidirectional;
		}

		public void InitPlaySound(float fStartTime, PhantomSample pSample, bool bLoop)
		{
			InitInstant(PhantomSpriteQueuedActionTypes.PLAY_SOUND, fStartTime);
			sample = pSample;
			bLoopSample = bLoop;
		}

		/// <summary>
		/// The loop flag is stored here too, just as in InitPlaySound.
		/// </summary>
		public void InitStopSound(float fStartTime, PhantomSample pSample, bool bLoop)
		{
			InitInstant(PhantomSpriteQueuedActionTypes.STOP_SOUND, fStartTime);
			sample = pSample;
			bLoopSample = bLoop;
		}

		public void InitFadeInSound(float fStartTime, float fadeDuration, PhantomSample pSample, bool bLoop, int endVolume)
		{
			// The fade length goes into sampleFadeDuration and duration stays 0, so the queue
			// treats this as an instant action even though the sound fades over time.
			InitInstant(PhantomSpriteQueuedActionTypes.FADE_IN_SOUND, fStartTime);
			sample = pSample;
			bLoopSample = bLoop;
			sampleFadeDuration = fadeDuration;
			endSampleVolume = endVolume;
		}

		public void InitFadeOutSound(float fStartTime, float fadeDuration, PhantomSample pSample, bool bPauseAfterFade)
		{
			// This does not set bLoopSample or endSampleVolume, so those keep their earlier
			// values.
			InitInstant(PhantomSpriteQueuedActionTypes.FADE_OUT_SOUND, fStartTime);
			sample = pSample;
			sampleFadeDuration = fadeDuration;
			bPauseSampleAfterFade = bPauseAfterFade;
		}

		public void InitChangeTextAction(float fStartTime, string text)
		{
			InitInstant(PhantomSpriteQueuedActionTypes.CHANGE_TEXT, fStartTime);
			newText = text;
		}

		public void InitChangeTextureAction(float fStartTime, PhantomTexture texture)
		{
			InitInstant(PhantomSpriteQueuedActionTypes.CHANGE_TEXTURE, fStartTime);
			newTexture = texture;
		}

		public void InitChangeTilemapAction(float fStartTime, PhantomTileMap tilemap)
		{
			InitInstant(PhantomSpriteQueuedActionTypes.CHANGE_TILEMAP, fStartTime);
			newTilemap = tilemap;
		}

		/// <summary>
		/// Switches the sprite to another animation, tile-map or After Effects.
		/// </summary>
		public void InitChangeAnimatingTilemapAction(float fStartTime, AnimatingComposition animation)
		{
			InitInstant(PhantomSpriteQueuedActionTypes.CHANGE_ANIMATING_TILEMAP, fStartTime);
			// An animation of neither type leaves both fields null.
			newAnimatingTileMap = animation as AnimatingTileMap;
			newAnimatingAEComp = animation as AnimatingAEComposition;
		}

		public void InitChangeParticleSystemAction(float fStartTime, PhantomParticleSystem system)
		{
			InitInstant(PhantomSpriteQueuedActionTypes.CHANGE_PARTICLE_SYSTEM, fStartTime);
			ParticleSystem = system;
		}

		public void InitDummyAction(float fStartTime, float fDuration)
		{
			// Only takes up time in the queue; it writes no values.
			InitTimed(PhantomSpriteQueuedActionTypes.DUMMY_ACTION, fStartTime, fDuration);
		}

		public void InitColorShiftAction(float fStartTime, PhantomColor start, PhantomColor end, float fDuration)
		{
			InitTimed(PhantomSpriteQueuedActionTypes.COLOR_SHIFT, fStartTime, fDuration);
			startColor = start;
			endColor = end;
		}

		public void InitColorShiftAECompLayerAction(float fStartTime, PhantomColor start, PhantomColor end, float fDuration, int layer)
		{
			InitTimed(PhantomSpriteQueuedActionTypes.COLOR_SHIFT_AE_COMP_LAYER, fStartTime, fDuration);
			startColor = start;
			endColor = end;
			// iLayer is the index of the composition layer the colour shift applies to.
			iLayer = layer;
		}

		public void InitDisableAECompLayerAction(float fStartTime, int layer, bool bDisabled)
		{
			InitInstant(PhantomSpriteQueuedActionTypes.DISABLE_AE_COMP_LAYER, fStartTime);
			iLayer = layer;
			bDisableLayer = bDisabled;
		}

		public void InitReplaceAECompLayerWithPhantomSprite(float fStartTime, int layer, PhantomSprite sprite)
		{
			InitInstant(PhantomSpriteQueuedActionTypes.REPLACE_AE_COMP_LAYER_WITH_PHANTOM_SPRITE, fStartTime);
			iLayer = layer;
			sprite_Replacement = sprite;
		}

		/// <summary>
		/// This only stores playback settings. It leaves duration at 0 and does not touch
		/// maxTileMapFrames.
		/// </summary>
		public void InitSetPlaybackInfoAction(float fStartTime, int iStartFrame, int iEndFrame, float fFps, bool bLoopsIn, float fLoopDelayIn, int iHoldFrame, int iLoopBackFrame)
		{
			InitInstant(PhantomSpriteQueuedActionTypes.SET_PLAYBACK_INFO, fStartTime);
			startFrame = iStartFrame;
			endFrame = iEndFrame;
			fps = fFps;
			bLoops = bLoopsIn;
			fLoopDelay = fLoopDelayIn;
			iHoldFrameIn = iHoldFrame;
			iLoopBackToFrame = iLoopBackFrame;
		}

		public void InitPauseMovieAction(float fStartTime)
		{
			InitInstant(PhantomSpriteQueuedActionTypes.PAUSE_MOVIE, fStartTime);
		}
	}
}
