namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Payline renderer of the OBDEREL mechanical cabinets: the OBDEREL lines and payboxes, laid
	/// over the mechanical reel window of the slot type (SlotUtilityFunctions places them).
	/// </summary>
	public class OBDERELMechPaylineRender : OBDERELPaylineRenderer
	{
		public OBDERELMechPaylineRender(PhantomTexture paylineDrawable, PhantomTexture obderelInnerPaybox, PhantomTexture obderelOuterPaybox,
			PhantomTileMap paylineAnimTileMap, SlotTypes slotType, int numberOfLines)
			: base(paylineDrawable, obderelInnerPaybox, obderelOuterPaybox, paylineAnimTileMap, slotType, numberOfLines)
		{
		}
	}
}
