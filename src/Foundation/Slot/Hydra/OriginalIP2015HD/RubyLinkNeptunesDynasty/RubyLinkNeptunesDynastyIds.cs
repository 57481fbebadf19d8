namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RubyLinkNeptunesDynasty
{
	/// <summary>
	/// Short ids RubyLinkNeptunesDynastySlotGame names without a qualifier. SYM_n is symbol id n of
	/// RubyLinkNeptunesDynastySlotEnums (SYM_0 the wild, SYM_10 the bonus, SYM_11 to SYM_14 the
	/// grand/major/minor/mini jackpots, SYM_15 the first credit feature symbol, SYM_27
	/// SYMBOL_FEATURE); REEL_n is reel n counted from 0, ROW_n row n (rows 1 to 3 visible).
	/// </summary>
	public static class RubyLinkNeptunesDynastyIds
	{
		public const int SYM_0 = 0;
		public const int SYM_1 = 1;
		public const int SYM_2 = 2;
		public const int SYM_3 = 3;
		public const int SYM_4 = 4;
		public const int SYM_10 = 10;
		public const int SYM_11 = 11;
		public const int SYM_12 = 12;
		public const int SYM_13 = 13;
		public const int SYM_14 = 14;
		public const int SYM_15 = 15;
		public const int SYM_27 = 27;

		public const int REEL_0 = 0;
		public const int REEL_1 = 1;
		public const int REEL_2 = 2;
		public const int REEL_3 = 3;
		public const int REEL_4 = 4;

		public const int ROW_0 = 0;
		public const int ROW_1 = 1;
		public const int ROW_2 = 2;
		public const int ROW_3 = 3;
	}

	/// <summary>
	/// Celebration levels 1 to 9 in the order the game adds its samples, as the sibling games
	/// (TheSlotSyndicate, OuijaBoardOfFortune) number them.
	/// </summary>
	public static class CelebrationLevels
	{
		public const int CELEBRATION_MICRO = 1;
		public const int CELEBRATION_SMALL = 2;
		public const int CELEBRATION_MEDIUM = 3;
		public const int CELEBRATION_LARGE = 4;
		public const int CELEBRATION_HUGE = 5;
		public const int CELEBRATION_MEGA = 6;
		public const int CELEBRATION_EPIC = 7;
		public const int CELEBRATION_ULTRA = 8;
		public const int CELEBRATION_HYPER = 9;
	}
}
