/*
 * A payline renderer for DragonsFireHD that passes all its scaling, shadow, outline and
 * void-texture settings straight to HydraSymbolScalingPaylineRenderer and adds one accessor for
 * the current winning-symbol scale.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DragonsFireHD
{
	public class DragonsFireHDPaylineRenderer : HydraSymbolScalingPaylineRenderer
	{

		public DragonsFireHDPaylineRenderer(ReelplateScaleFunc globalScaleFunc, HydraWinstack winstack, float fMaxScale, float fScaleDuration, PhantomPoint pMinScalePoint, PhantomTexture shadowTexture, PhantomTexture outlineTexture, PhantomTexture symbolVoidTexture, PhantomPoint maxShadowOffset) :
			base(globalScaleFunc, winstack, fMaxScale, fScaleDuration, pMinScalePoint, shadowTexture, outlineTexture, symbolVoidTexture, maxShadowOffset)
		{
		}

		/// <summary>
		/// Reads the scale of the inherited pSprite_WinningSymbolScale at the moment of the call.
		/// </summary>
		public float GetSymbolScale()
		{
			return pSprite_WinningSymbolScale.GetScale();
		}

	}
}
