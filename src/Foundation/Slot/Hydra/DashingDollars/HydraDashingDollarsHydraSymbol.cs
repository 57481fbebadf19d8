/*
 * Adds a settable list of AE composition layers to a Hydra symbol, which callers can queue to be
 * disabled or re-enabled at a given time. An index of -1 means no layers are configured. Both
 * clone paths copy the settings into the new symbol.
 */
using UnityEngine;


namespace RENNOTIA.Foundation.Slot.Hydra.DashingDollars
{
    public class HydraDashingDollarsHydraSymbol : HydraSymbol
    {
        private int _iAECompIndex;
        private int[] _iLayersToBlink;

        public HydraDashingDollarsHydraSymbol(int index, AnimatingComposition animation, float width, float height) : base(index, animation, width, height)
        {
            // -1 marks no configured comp, so QueueDisableAECompLayers does nothing until
            // SetBlinkingLayers is called.
            _iAECompIndex = -1;
        }

        public void SetBlinkingLayers(int aeCompIndex, int[] layersToBlink)
        {
            _iAECompIndex = aeCompIndex;
            _iLayersToBlink = layersToBlink;
        }

        /// <summary>
        /// Queues the same disabled state at fTime for each listed layer of the chosen comp;
        /// layersToBlink must be non-null whenever aeCompIndex is not -1.
        /// </summary>
        public void QueueDisableAECompLayers(float fTime, bool bDisabled)
        {
            if(_iAECompIndex != -1)
            {
                for (int i=0; i<_iLayersToBlink.Length; i++)
                {
                    GetAECompSymbolAnimations().At(_iAECompIndex).QueueDisableAECompLayer(fTime, _iLayersToBlink[i], bDisabled);
                }
            }
        }

        protected override HydraSymbol GetNewInstaceOfSymbolForCloning()
        {
            // The constructor resets the comp index to -1; the copy overrides below restore the
            // settings.
            return new HydraDashingDollarsHydraSymbol(iSymbolIndex, pAnimation, fSymbolWidth, fSymbolHeight);
        }

        protected override void CopyInto_Cheap(HydraSymbol pNewSymbol)
        {
            // Both copy paths pass the same array reference, so the clone and the original share
            // one layer list.
            base.CopyInto_Cheap(pNewSymbol);
            ((pNewSymbol as HydraDashingDollarsHydraSymbol)).SetBlinkingLayers(_iAECompIndex, _iLayersToBlink);
        }
        protected override void CopyInto_Expensive(HydraSymbol newSymbol)
        {
            base.CopyInto_Expensive(newSymbol);
            (newSymbol as HydraDashingDollarsHydraSymbol).SetBlinkingLayers(_iAECompIndex, _iLayersToBlink);
        }
    }
}
