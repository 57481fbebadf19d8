/*
 * Timed symbol action that calls SetRenderBehavior(false, false) when it fires and
 * SetRenderBehavior(true, true) when it ends, with nothing done in between.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.ReelRichesFortuneAge
{
    public class ReelRichesFortuneAgeCoinRenderAction : HydraSymbolAction
    {
        public ReelRichesFortuneAgeCoinRenderAction(float fStartTime, float fDuration)
             : base(fStartTime, fDuration)
        { }

        override protected void FireAction(HydraSymbol pParent)
        {
            pParent.SetRenderBehavior(false, false);
        }

        override protected void UpdateAction(HydraSymbol pParent)
        {
        }

        override protected void EndAction(HydraSymbol pParent)
        {
            pParent.SetRenderBehavior(true, true);
        }
    }
}
