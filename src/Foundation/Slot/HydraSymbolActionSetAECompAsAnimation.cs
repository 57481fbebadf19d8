/*
 * When fired, installs an AE composition as a symbol's animation, sets the symbol's animation
 * duration from that composition and, by default, marks the symbol dirty.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class HydraSymbolActionSetAECompAsAnimation : HydraSymbolAction
    {
        AnimatingAEComposition aeComp;
        bool bSetSymbolAsDirty;
        public HydraSymbolActionSetAECompAsAnimation(float fStartTime, float fDuration, AnimatingAEComposition aeComposition, bool setSymbolAsDirty = true)
            : base(fStartTime, fDuration)
        {
            aeComp = aeComposition;
            bSetSymbolAsDirty = setSymbolAsDirty;
        }

        protected override void FireAction(HydraSymbol pParent)
        {
            pParent.SetAECompAsSymbolAnimation(aeComp);
            // The duration comes from the composition itself, not from the action's own duration
            // passed to the base class.
            pParent.SetAnimationDuration( aeComp.GetAnimationDuration());
            if(bSetSymbolAsDirty)
                pParent.SetSymbolAsDirty();
        }

        protected override void UpdateAction(HydraSymbol pParent)
        {
        }

        protected override void EndAction(HydraSymbol pParent)
        {
        }
    }
}
