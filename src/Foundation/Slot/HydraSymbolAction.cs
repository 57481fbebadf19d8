namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// A timed action on a <see cref="HydraSymbol"/>: fires at its start time, updates while its
    /// duration runs, then ends.
    /// </summary>
    public abstract class HydraSymbolAction : HydraAction
    {
        protected HydraSymbolAction(float fStartTime, float fDuration)
            : base(fStartTime, fDuration)
        {
        }

        protected abstract void FireAction(HydraSymbol pParent);
        protected abstract void UpdateAction(HydraSymbol pParent);
        protected abstract void EndAction(HydraSymbol pParent);

        protected sealed override void Fire(object pParent)
        {
            FireAction(pParent as HydraSymbol);
        }

        protected sealed override void UpdateActive(object pParent)
        {
            UpdateAction(pParent as HydraSymbol);
        }

        protected sealed override void Finish(object pParent)
        {
            EndAction(pParent as HydraSymbol);
        }
    }
}
