namespace RENNOTIA.Foundation.Slot.Hydra.HotHotPenny
{
	public abstract partial class HydraHotHotPennySlotGame
	{
		// Sizes and reel set ids the game reads by name: five reels (its five reel fires) of three
		// visible rows; a reel holds two symbol images more than it shows (the rows above and below
		// the window), all of which get their frames set. The reel sets are those of the enums.
		protected const int MAX_REELS_PER_SET = 5;
		protected const int NUM_VISIBLE_ROWS_PER_REEL = 3;
		protected const int MAX_VISIBLE_ROWS_PER_REEL = NUM_VISIBLE_ROWS_PER_REEL + 2;
		protected const int BASE_REELSET_INDEX = HydraHotHotPennySlotEnums.REEL_SET_MAIN;
		protected const int FREESPIN_REELSET_INDEX = HydraHotHotPennySlotEnums.REEL_SET_FREE;
	}
}
