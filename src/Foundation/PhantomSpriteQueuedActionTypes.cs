/*
 * Kinds of action a sprite queue can hold, numbered 0 to 34 without gaps: fades, moves, scaling,
 * rotation, flips and parabolic paths; animation, tile-map and movie playback; blurs; sound; swaps
 * of text, texture, tile map and particle system; color shifts; and edits to AE composition
 * layers.
 */
using UnityEngine;

namespace RENNOTIA.Foundation
{
	public enum PhantomSpriteQueuedActionTypes
	{
        /// <summary>
        /// Values are set explicitly, so a member keeps its number when others are reordered or
        /// inserted.
        /// </summary>
        FADE                                    = 0,
        MOVE                                    = 1,
        TILE_MAP_ANIMATION                      = 2,
        FLIP_ANIMATION_PLAYBACK	                = 3,
        SET_VISIBLE				                = 4,
        CROSS_FADE				                = 5,
		SCALE					                = 6,
        SCALE_X					                = 7,
		SCALE_Y					                = 8,
		ROTATE					                = 9,
        START_ANIMATION			                = 10,
        STOP_ANIMATION			                = 11,
        HORIZONTAL_FLIP			                = 12,
		VERTICAL_FLIP			                = 13,
		SKEWED_PARABOLA			                = 14,
		SKEWED_PARABOLA_HORIZONTAL              = 15,
		MOTION_BLUR				                = 16,
		STATIC_BLUR				                = 17,
		PLAY_SOUND				                = 18,
		STOP_SOUND				                = 19,
		FADE_IN_SOUND			                = 20,
		FADE_OUT_SOUND			                = 21,
		CHANGE_TEXT				                = 22,
        CHANGE_TEXTURE			                = 23,
        CHANGE_TILEMAP			                = 24,
        CHANGE_ANIMATING_TILEMAP                = 25,
		CHANGE_PARTICLE_SYSTEM	                = 26,
		DUMMY_ACTION			                = 27,
        KILL_PARTICLES                          = 28,
        COLOR_SHIFT                             = 29,
        DISABLE_AE_COMP_LAYER                   = 30,
        REPLACE_AE_COMP_LAYER_WITH_PHANTOM_SPRITE = 31,
        COLOR_SHIFT_AE_COMP_LAYER               = 32,
        SET_PLAYBACK_INFO                       = 33,
        PAUSE_MOVIE                             = 34
    }
}
