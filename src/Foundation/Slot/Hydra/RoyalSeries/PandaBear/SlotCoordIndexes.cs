namespace RENNOTIA.Foundation.Slot.Hydra.RoyalSeries.PandaBear
{
	/// <summary>
	/// Coordinate ids of the pay chart's logo page in the "PandaBearHD_Unity" coordinate data
	/// (the COORDS_ ids of PandaBearSlotEnums). Logo 1 holds the HelpPBLogo texture and logo 2 the
	/// HelpObderelLogo texture, each on its own rect; logos 3 and 4 repeat the bamboo background,
	/// which the game itself draws on the top and bottom bamboo rects.
	/// </summary>
	public static class SlotCoordIndexes
	{
		public const int PAYCHART_LOGO_1 = PandaBearSlotEnums.COORDS_HelpPBLogo;
		public const int PAYCHART_LOGO_2 = PandaBearSlotEnums.COORDS_HelpObderelLogo;
		public const int PAYCHART_LOGO_3 = PandaBearSlotEnums.COORDS_BambooBackgroundTop;
		public const int PAYCHART_LOGO_4 = PandaBearSlotEnums.COORDS_BambooBackgroundBottom;
	}
}
