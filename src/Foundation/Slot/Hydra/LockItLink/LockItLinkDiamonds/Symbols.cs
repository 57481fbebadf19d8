namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkDiamonds
{
	/// <summary>
	/// Symbol ids of Lock It Link Diamonds under the names the asset map uses; the values are the
	/// symbol ids of LockItLinkDiamondsSlotEnums (18 symbols, as the asset map's symbol arrays).
	/// </summary>
	public static class Symbols
	{
		/// <summary>
		/// WildA to WildC are the gold wild top, middle and bottom; A to I the letter symbols;
		/// Scatter the bonus diamond; Heart the feature heart. The four gold hearts follow in the
		/// order of LockItLinkDiamondsSlotEnums (grand, major, minor, mini), which is also the
		/// order of the banners the asset map puts on them: HeartGold gets the grand banner, Grand
		/// the major, Major the minor and Minor the mini.
		/// </summary>
		public enum SymbolEnum
		{
			WildA = LockItLinkDiamondsSlotEnums.SYMBOL_WILD_GOLD_TOP,
			WildB = LockItLinkDiamondsSlotEnums.SYMBOL_WILD_GOLD_MID,
			WildC = LockItLinkDiamondsSlotEnums.SYMBOL_WILD_GOLD_BOT,
			A = LockItLinkDiamondsSlotEnums.SYMBOL_A_WOMAN,
			B = LockItLinkDiamondsSlotEnums.SYMBOL_B_DICE,
			C = LockItLinkDiamondsSlotEnums.SYMBOL_C_WATCH,
			D = LockItLinkDiamondsSlotEnums.SYMBOL_D_RING,
			E = LockItLinkDiamondsSlotEnums.SYMBOL_E_MARTINI,
			F = LockItLinkDiamondsSlotEnums.SYMBOL_F_SPADE,
			G = LockItLinkDiamondsSlotEnums.SYMBOL_G_HEART,
			H = LockItLinkDiamondsSlotEnums.SYMBOL_H_CLUB,
			I = LockItLinkDiamondsSlotEnums.SYMBOL_I_DIAMOND,
			Scatter = LockItLinkDiamondsSlotEnums.SYMBOL_BONUS_DIAMOND,
			Heart = LockItLinkDiamondsSlotEnums.SYMBOL_FEATURE_HEART,
			HeartGold = LockItLinkDiamondsSlotEnums.SYMBOL_FEATURE_HEART_GRAND,
			Grand = LockItLinkDiamondsSlotEnums.SYMBOL_FEATURE_HEART_MAJOR,
			Major = LockItLinkDiamondsSlotEnums.SYMBOL_FEATURE_HEART_MINOR,
			Minor = LockItLinkDiamondsSlotEnums.SYMBOL_FEATURE_HEART_MINI
		}
	}
}
