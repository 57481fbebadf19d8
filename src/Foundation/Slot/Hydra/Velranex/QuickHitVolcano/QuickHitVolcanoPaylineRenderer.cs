/*
 * Symbol-scaling payline renderer for this game that passes every constructor argument straight to
 * the base renderer and adds one accessor.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using Wellezo.Core.Util;
using Wellezo.Core.Platform;
using Wellezo.Common;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitVolcano
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class QuickHitVolcanoPaylineRenderer : HydraSymbolScalingPaylineRenderer
    {
        public QuickHitVolcanoPaylineRenderer( ReelplateScaleFunc globalScaleFunc, HydraWinstack winstack, float fMaxScale, float fScaleDuration, PhantomPoint pMinScalePoint, PhantomTexture shadowTexture, PhantomTexture outlineTexture, PhantomTexture symbolVoidTexture, PhantomPoint maxShadowOffset )
            : base( globalScaleFunc, winstack, fMaxScale, fScaleDuration, pMinScalePoint, shadowTexture, outlineTexture, symbolVoidTexture, maxShadowOffset )
        {
        }

        public float GetSymbolScale()
        {
            // Reads the base class's winning-symbol scaling sprite, so callers get the live scale
            // value while the scaling animation runs.
            return pSprite_WinningSymbolScale.GetScale();
        }

    }
}
