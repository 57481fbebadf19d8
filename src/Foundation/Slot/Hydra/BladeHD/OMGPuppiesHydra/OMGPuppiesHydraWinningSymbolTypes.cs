namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.OMGPuppiesHydra
{
	/// <summary>
	/// Symbols whose win the free-spin payline renderer flashes at the second meter: the big
	/// symbol is the A piece of the third character block (LADY_A, id 8), as OMGKittensHydra's
	/// renderer flashes its symbol 8.
	/// </summary>
	public static class WinningSymbolTypes
	{
		public const int BIG_SYMBOL = OMGPuppiesHydraSlotEnums.OMGP_SYMBOL_OMG_LADY_A;
	}
}
