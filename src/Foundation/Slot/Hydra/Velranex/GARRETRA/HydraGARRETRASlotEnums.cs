namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA
{
	/// <summary>
	/// Reel and reel-set sizes for the GARRETRA game.
	/// </summary>
	public static class HydraGARRETRASlotEnums
	{
		public const int REEL_COUNT = 5;
		public const int ROW_COUNT = 4;
		/// <summary>
		/// One of the four rows is not shown on screen.
		/// </summary>
		public const int ROW_COUNT_VISIBLE = 3;

		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_COUNT = 2;

		public const int PAYLINE_TYPE_NORMAL = 0;
		public const int PAYLINE_TYPE_ANYWAYPAY = 1;
    }
}
