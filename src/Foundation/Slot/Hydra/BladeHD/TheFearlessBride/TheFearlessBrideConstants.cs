namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.TheFearlessBride
{
	/// <summary>
	/// Asset name prefixes and the column count used by the asset map and the math model. Each
	/// prefix is the start of the asset map's field of the same name (CEL_FS_Over_8_AECompData,
	/// PLT_BG_AECompData, SYM_XX_Wild_AECompData, the SYM_WS mini symbols).
	/// </summary>
	public static class Constants
	{
		public const string CEL = "CEL";
		public const string PLT = "PLT";
		public const string BG = "BG";
		public const string PAY = "PAY";
		public const string SYM_XX = "SYM_XX";
		public const string SYM_WS = "SYM_WS";

		/// <summary>
		/// One column per reel.
		/// </summary>
		public const int NUM_COLUMNS = TheFearlessBrideSlotEnums.NUM_REELS;
	}
}
