namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.UltimateFireLinkChinaStreet
{
	partial class UltimateFirelinkEnums5x8
	{
		/// <summary>
		/// Symbol 0 is the wild (the game gives it the wild behaviour).
		/// </summary>
		public enum SYM
		{
			WILD = 0
		}

		public enum REELS
		{
			NUM = NUM_REELS
		}

		/// <summary>
		/// Rows of a base reel: the visible rows plus the buffer row above and below.
		/// </summary>
		public enum REEL_ROW
		{
			NUM_VISIBLE_PLUS_BUFFER = NUM_VISIBLE_ROWS + 2
		}
	}
}
