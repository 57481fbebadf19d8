namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Client-sent request to set the reels to a specified state.
    /// </summary>
    public class SlotEventSetReels : SlotEvent
    {
        /// <summary>
        /// An array of length NUM_REELS, each element is another integer array.  Each element of each element is a value corresponding to a symbol type which should appear on the reel corresponding to the outermost element's index.   The last number on each must be an 'F'
        /// </summary>
        public int[][] slotReels;

        /// <summary>
        /// A 2 dimensional array where the top level index corresponds to the symbol type (i.e. the 5th element is for Symbol.FIVE), and each sub-index corresponds to a 1-indexed reel number specifying how many of that symbol in a row are on that reel.
        /// </summary>
        public int[,] symbolPays;
        
        public SlotEventSetReels(int[][] slotReels, int[,] symbolPays) : base()
        {
            eventType = SlotEventTypes.REQUEST_SET_REELS_EXTERNAL;
            // Both arrays are stored by reference, so a sender that changes them after sending
            // changes the event.
            this.slotReels = slotReels;
            this.symbolPays = symbolPays;
        }
    }
}
