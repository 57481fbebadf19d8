/*
 * Timed symbol action that, when it fires, replaces all of the symbol's animation compositions
 * with the one it was given. Its end step does nothing, so the replacement stays after the action
 * finishes.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.ReelRichesFortuneAge
{
    public class ReelRichesFortuneAgeCoinResetAction : HydraSymbolAction
    {
        private AnimatingAEComposition pAeComp;

        public ReelRichesFortuneAgeCoinResetAction(float fStartTime, float fDuration, AnimatingAEComposition aeComposition)
            : base(fStartTime, fDuration)
        {
            pAeComp = aeComposition;
        }

        override protected void FireAction(HydraSymbol pParent)
        {
            pParent.ClearListOfAECompsAsSymbolsAnimations();
            pParent.SetAECompAsSymbolAnimation(pAeComp);
        }

        override protected void UpdateAction(HydraSymbol pParent)
        {
        }

        override protected void EndAction(HydraSymbol pParent)
        {
        }
    }
}
