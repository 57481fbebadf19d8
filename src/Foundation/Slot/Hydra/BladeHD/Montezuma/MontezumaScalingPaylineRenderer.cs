/*
 * Renders a scaling payline whose cycle rate follows its own symbols. Before each payline is
 * built, the rate is set to the longest animation among that payline's symbols, and the build is
 * then left to the base renderer.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.Montezuma
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class MontezumaScalingPaylineRenderer : HydraSymbolScalingPaylineRenderer
    {
        public MontezumaScalingPaylineRenderer(HydraSymbolScalingPaylineRenderer.ReelplateScaleFunc globalScaleFunc, HydraWinstack winstack, float fMaxScale, float fScaleDuration, PhantomPoint pMinScalePoint, PhantomTexture shadowTexture, PhantomTexture outlineTexture, PhantomTexture symbolVoidTexture, PhantomPoint maxShadowOffset) : base(globalScaleFunc, winstack, fMaxScale, fScaleDuration, pMinScalePoint, shadowTexture, outlineTexture, symbolVoidTexture, maxShadowOffset)
        {
        }

        public override void CreatePayline(WinningLineInfo payline)
        {
            // Because the rate is reset for every payline, a payline with a long symbol animation
            // gets a longer time than one with only short ones.
            SetPaylineCycleRate(payline.GetLongestAnimationInPayline());
            base.CreatePayline(payline);
        }
    }
}
