namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats
{
	public partial class LuckyMeerkatsFeaturePickACrate : IPickemBonusMediaController
	{
		/// <summary>
		/// Entries of the game's coordinate document that the pick-a-crate screen reads. The
		/// game's other files read the entries around them by number (the crates are 22, 24 and
		/// 26); these take the free entries between them, each crate's number right after its
		/// crate.
		/// </summary>
		private static class Coord
		{
			public const int OVERLAY_COORDS_BONUS_PICK_BACKGROUND = 19;
			public const int OVERLAY_COORDS_BONUS_PICK_OLD_TV = 20;
			public const int OVERLAY_COORDS_BONUS_PICK_CLICK_ON_CRATE = 21;
			public const int OVERLAY_COORDS_BONUS_PICK_FONT_ONE = 23;
			public const int OVERLAY_COORDS_BONUS_PICK_FONT_TWO = 25;
			public const int OVERLAY_COORDS_BONUS_PICK_FONT_THREE = 27;
			public const int OVERLAY_COORDS_BONUS_PICK_AWARD_TEXT = 28;
			public const int OVERLAY_COORDS_BONUS_PICK_BOX_CENTER = 105;
			public const int OVERLAY_COORDS_BONUS_PICK_TREE_PLATFORM = 106;
			public const int OVERLAY_COORDS_MASK = 107;
			public const int OVERLAY_COORDS_BONUS_PICK_MEERKATS_AWARDED = 109;
		}
	}
}
