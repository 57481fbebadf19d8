namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// The payline renderer of the OBDEREL 5x4 G+ Deluxe game: the OBDEREL renderer on the 5x4 reel layout.
    /// </summary>
    public class OBDEREL5x4GPlusDeluxePaylineRenderer : OBDERELPaylineRenderer
    {
        public OBDEREL5x4GPlusDeluxePaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture obderelInnerPaybox, PhantomTexture obderelOuterPaybox,
            PhantomTileMap paylineAnimTileMap, SlotTypes slotType, int numberOfLines)
            : base(paylineDrawable, obderelInnerPaybox, obderelOuterPaybox, paylineAnimTileMap, slotType, numberOfLines)
        {
        }

        /// <summary>
        /// Restarts the payline animation timing when the shown payline changes.
        /// </summary>
        public void SetLastPaylineChangedTime5x4()
        {
            SetLastPaylineChangedTime();
        }
    }
}
