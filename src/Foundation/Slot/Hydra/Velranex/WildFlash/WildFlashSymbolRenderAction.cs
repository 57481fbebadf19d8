/*
 * Switches a symbol's render behavior on when the timed action fires and off when it ends. It
 * passes both SetRenderBehavior flags as true, then both as false, and UpdateAction does nothing
 * in between.
 */
using RENNOTIA.Foundation.Slot.Hydra;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildFlash
{
    //================================================================================================================//
    //================================================================================================================//
    public class WildFlashSymbolRenderAction : HydraSymbolAction
    {
        //--------------------------------------------------------------------------------------------------------------//
        public WildFlashSymbolRenderAction(float fStartTime, float fDuration) :  base(fStartTime, fDuration)
        {
        }

        protected override void FireAction(HydraSymbol pParent)
        {
            pParent.SetRenderBehavior(true, true);
        }

        protected override void UpdateAction(HydraSymbol pParent)
        {

        }

        protected override void EndAction(HydraSymbol pParent)
        {
            // No earlier setting is saved, so the symbol ends with both flags false whatever state
            // it had before FireAction ran.
            pParent.SetRenderBehavior(false, false);
        }
    }
}
