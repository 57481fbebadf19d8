namespace RENNOTIA.Foundation.Slot.Hydra.ReelBoostHD.SuperJungleWild
{
	/// <summary>
	/// The reel set and wild symbol ids Super Jungle Wild reads under this name, with the values
	/// of SuperJungleWildSlotEnums.
	/// </summary>
	public static class HydraAssetMap
	{
		public const int BASE_REEL_SET_INDEX = SuperJungleWildSlotEnums.REEL_SET_MAIN;
		public const int FREE_REEL_SET_INDEX = SuperJungleWildSlotEnums.REEL_SET_FREE;

		public const int SYMBOL_WILD_0_ID = SuperJungleWildSlotEnums.SYMBOL_Wild;
		public const int SYMBOL_WILD_1_ID = SuperJungleWildSlotEnums.SYMBOL_Wild_1;
		public const int SYMBOL_WILD_2_ID = SuperJungleWildSlotEnums.SYMBOL_Wild_2;
		public const int SYMBOL_WILD_3_ID = SuperJungleWildSlotEnums.SYMBOL_Wild_3;
	}
}
