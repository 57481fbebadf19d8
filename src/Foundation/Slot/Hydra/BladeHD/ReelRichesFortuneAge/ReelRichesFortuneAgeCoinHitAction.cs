/*
 * Timed symbol action that, when it fires, swaps the symbol's animation for a hit composition and
 * plays it. When the action ends, it stops that animation and restores the composition that was
 * showing before.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.ReelRichesFortuneAge
{
    public class ReelRichesFortuneAgeCoinHitAction : HydraSymbolAction
    {
        private AnimatingAEComposition pAE_Layer;
        private AnimatingAEComposition pAE_Hit;

        public ReelRichesFortuneAgeCoinHitAction(float fStartTime, float fDuration, AnimatingAEComposition aeHit)
            : base(fStartTime, fDuration)
        {
            pAE_Hit = aeHit;
        }

        override protected void FireAction(HydraSymbol pParent)
        {
            // Saves the first current composition before the list is cleared so EndAction can
            // restore it; the symbol must have at least one composition at fire time.
            pAE_Layer = pParent.GetAECompSymbolAnimations().At(0).GetAEComp();
            pParent.ClearListOfAECompsAsSymbolsAnimations();
            pParent.SetAECompAsSymbolAnimation(pAE_Hit);
            // The composition is started as a normal payline animation.
            pParent.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
        }

        override protected void UpdateAction(HydraSymbol pParent)
        {
        }

        override protected void EndAction(HydraSymbol pParent)
        {
            pParent.StopAnimation();
            pParent.ClearListOfAECompsAsSymbolsAnimations();
            pParent.SetAECompAsSymbolAnimation(pAE_Layer);
        }
    }
}
