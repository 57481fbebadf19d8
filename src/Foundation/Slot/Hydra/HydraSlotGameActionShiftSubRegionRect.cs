namespace RENNOTIA.Foundation.Slot.Hydra
{
    /// <summary>
    /// Moves the game's drawing sub-region to the rect with the given id over the duration: while
    /// it runs it broadcasts <see cref="SlotEventSetSubRegionRect"/> with the progress (0 at the
    /// start, 1 at the end); whoever owns the sub-region (the game's controller) listens for it.
    /// A 0 duration shifts at once.
    /// </summary>
    public class HydraSlotGameActionShiftSubRegionRect : HydraAction
    {
        int iSubRegionRectID;

        public HydraSlotGameActionShiftSubRegionRect(float fStartTime, float fDuration, int iSubRegionRectID)
            : base(fStartTime, fDuration)
        {
            this.iSubRegionRectID = iSubRegionRectID;
        }

        protected override void Fire(object pParent)
        {
            SlotEventDispatcher.Broadcast(new SlotEventSetSubRegionRect(iSubRegionRectID, 0.0f));
        }

        protected override void UpdateActive(object pParent)
        {
            float fInterp = fDuration > 0.0f ? (HydraTime.Time - fStartTime) / fDuration : 1.0f;
            SlotEventDispatcher.Broadcast(new SlotEventSetSubRegionRect(iSubRegionRectID, System.Math.Clamp(fInterp, 0.0f, 1.0f)));
        }

        protected override void Finish(object pParent)
        {
            SlotEventDispatcher.Broadcast(new SlotEventSetSubRegionRect(iSubRegionRectID, 1.0f));
        }
    }
}
