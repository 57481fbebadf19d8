namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Payline renderer of the OBDEREL 5x3 wrap-around slot: the OBDEREL lines and payboxes on the
	/// wrap-around reel layout (OBDEREL_5X3_WRAP_AROUND positions from SlotUtilityFunctions).
	/// </summary>
	public class OBDEREL5x3WrapAroundPaylineRenderer : OBDERELPaylineRenderer
	{
		public OBDEREL5x3WrapAroundPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture obderelInnerPaybox, PhantomTexture obderelOuterPaybox,
			PhantomTileMap paylineAnimTileMap, SlotTypes slotType, int numberOfLines)
			: base(paylineDrawable, obderelInnerPaybox, obderelOuterPaybox, paylineAnimTileMap, slotType, numberOfLines)
		{
		}
	}
}
