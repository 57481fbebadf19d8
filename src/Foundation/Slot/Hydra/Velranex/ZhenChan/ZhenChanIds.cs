namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ZhenChan
{
	/// <summary>
	/// Pick'em match prizes: the progressive levels (the PROGRESSIVE_LEVEL_ numbers).
	/// </summary>
	public enum EnumPickemPrizeCode
	{
		PICK_EM_MINI_MATCH = ZhenChanSlotEnums.PROGRESSIVE_LEVEL_MINI,
		PICK_EM_MINOR_MATCH = ZhenChanSlotEnums.PROGRESSIVE_LEVEL_MINOR,
		PICK_EM_MAJOR_MATCH = ZhenChanSlotEnums.PROGRESSIVE_LEVEL_MAJOR,
		PICK_EM_MAXI_MATCH = ZhenChanSlotEnums.PROGRESSIVE_LEVEL_MAXI
	}

	/// <summary>
	/// Coordinate slots of the foreground: the reel frame that clips the nudging wild.
	/// </summary>
	public enum ZHENCHAN_FOREGROUND_COORD_IDS
	{
		REEL_FOCUS_RECT = ZhenChanSlotEnums.COORDS_Reelframe
	}
}
