namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.XReels
{
	/// <summary>
	/// Indices into "XReelsCoords" and colours the XReels games name. The coordinate file is the
	/// project's own (HydraXReels bundle): 0 the top screen, 1 the centre, 2 a spinning symbol, 11 and
	/// 12 the cash-out buttons, then the reel windows (one a sub-reel: PrincessSnow's 2, 1, 1, 1, 2
	/// stacked reels make 7) and the multiplier places of the two reel-frame layouts (four on the
	/// first, one on the second).
	/// </summary>
	public class HydraBladeXReelsSlotEnums
	{
		public static readonly int[] COORDS_ReelRects = new int[] { 3, 4, 5, 6, 7, 8, 9 };
		public static readonly int[] COORDS_v2_Multipliers = new int[] { 10 };
		public static readonly int[] COORDS_v1_Multipliers = new int[] { 13, 14, 15, 16 };

		/// <summary>
		/// The art is blank, so the payline and the four colour bars are plain: lit white, dimmed grey.
		/// </summary>
		public static readonly PhantomColor COLOR_v2_Payline = new PhantomColor(1f, 1f, 1f, 1f);
		public static readonly PhantomColor[] COLORS_v1_XReels_ON_Bars = new PhantomColor[]
		{
			new PhantomColor(1f, 1f, 1f, 1f), new PhantomColor(1f, 1f, 1f, 1f),
			new PhantomColor(1f, 1f, 1f, 1f), new PhantomColor(1f, 1f, 1f, 1f)
		};
		public static readonly PhantomColor[] COLORS_v1_XReels_OFF_Bars = new PhantomColor[]
		{
			new PhantomColor(0.4f, 0.4f, 0.4f, 1f), new PhantomColor(0.4f, 0.4f, 0.4f, 1f),
			new PhantomColor(0.4f, 0.4f, 0.4f, 1f), new PhantomColor(0.4f, 0.4f, 0.4f, 1f)
		};
	}

	/// <summary>
	/// Bonus ids the XReels base game queues itself; the cash-out warning follows the game's own
	/// bonus ids (PrincessSnow's 0 to 5).
	/// </summary>
	public class SlotEnums
	{
		public enum BonusRoundIDs
		{
			CASH_OUT_WARNING = 6
		}
	}
}
