namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ButterflySwordHD
{
	/// <summary>
	/// Symbol slots of the asset map's symbol tables (the SYMBOL_ numbers): the free-game wilds
	/// that multiply 1 to 5 times.
	/// </summary>
	public enum BFSGameElementType
	{
		FS_SYMBOL_WILD_1X = ButterflySwordHDSlotEnums.SYMBOL_WILD_1X,
		FS_SYMBOL_WILD_2X = ButterflySwordHDSlotEnums.SYMBOL_WILD_2X,
		FS_SYMBOL_WILD_3X = ButterflySwordHDSlotEnums.SYMBOL_WILD_3X,
		FS_SYMBOL_WILD_4X = ButterflySwordHDSlotEnums.SYMBOL_WILD_4X,
		FS_SYMBOL_WILD_5X = ButterflySwordHDSlotEnums.SYMBOL_WILD_5X
	}
}
