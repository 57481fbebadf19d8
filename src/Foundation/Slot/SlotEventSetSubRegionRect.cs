namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Event sets the 'SubRegionBool' in the Specific symbol info to true - and Collect Partial or Final - (not an admin requested event) and the Subregion Rect to the slot machine indicated area ( :  not an admin requested event)
    /// </summary>
    public class SlotEventSetSubRegionRect : SlotEvent
    {
        /// <summary>
        /// 0: One of the events to do this, all in the tigerqueen PostEvent handler. States the appropriate animation and SubSuper Info ontop of what we already do
        /// </summary>
        public int iEventID;
        /// <summary> 
        /// Not used currently.
        /// </summary> 
        public float fInterp;


        /// <summary>
        /// Both values are stored unchecked. Which event IDs are valid depends on the handler.
        /// </summary>
        public SlotEventSetSubRegionRect(int iEventID, float fInterp) : base()
        {
            eventType = SlotEventTypes.SET_SUBREGION_RECT;
            this.iEventID = iEventID;
            this.fInterp = fInterp;
        }
    }
}
