namespace RENNOTIA.Foundation.Slot
{
	public static class PhantomConstants
	{
		/// <summary>
		/// The first visible row of a reel: reel-set rows are counted from 1, row 0 is above the window.
		/// </summary>
		public const int SLOT_MIN_ROW = 1;
	}
}
