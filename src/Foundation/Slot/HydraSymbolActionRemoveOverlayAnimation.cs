/*
 * Clears a symbol's overlay sprites, its persistent overlay sprites and the AE compositions it
 * uses as animations. Each clear has its own flag, and all of them run at the moment the action
 * fires.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class HydraSymbolActionRemoveOverlayAnimation : HydraSymbolAction
    {
        bool bClearOverlays;
        bool bClearPersistentOverlays;
        bool bClearAECompsAsAnimations;

        public HydraSymbolActionRemoveOverlayAnimation(bool _clearOverlays, bool _clearPersistentOverlays, bool _clearAEComps, float fStartTime, float fDuration)
            : base(fStartTime, fDuration)
        {
            bClearOverlays = _clearOverlays;
            bClearPersistentOverlays = _clearPersistentOverlays;
            bClearAECompsAsAnimations = _clearAEComps;
        }

        protected override void FireAction(HydraSymbol pParent)
        {
            // The flags are independent and the clears run in the order shown; with all three
            // flags false, the action does nothing.
            if (bClearOverlays)
                pParent.ClearOverlayAnimationSprites();
            if (bClearPersistentOverlays)
                pParent.ClearOverlayPersistentAnimationSprites();
            if (bClearAECompsAsAnimations)
                pParent.ClearListOfAECompsAsSymbolsAnimations();
        }

        /// <summary>
        /// Nothing happens during the duration or at the end; all the work is done in FireAction.
        /// </summary>
        protected override void UpdateAction(HydraSymbol pParent)
        {
        }

        protected override void EndAction(HydraSymbol pParent)
        {
        }
    }
}
