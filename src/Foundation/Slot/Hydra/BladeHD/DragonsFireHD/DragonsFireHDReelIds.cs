namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DragonsFireHD
{
	/// <summary>
	/// Reel set ids in the order the math model's ReelProbKeys load them ("Main", "Free",
	/// "MainDragon", "FreeDragon"): DragonsFireHDSlotEnums.REEL_SET_MAIN, REEL_SET_FREE,
	/// REEL_SET_MAIN_OVERLAY and REEL_SET_FREE_OVERLAY.
	/// </summary>
	public enum GameReelSets
	{
		MAIN = DragonsFireHDSlotEnums.REEL_SET_MAIN,
		FREE = DragonsFireHDSlotEnums.REEL_SET_FREE,
		MAIN_DRAGON = DragonsFireHDSlotEnums.REEL_SET_MAIN_OVERLAY,
		FREE_DRAGON = DragonsFireHDSlotEnums.REEL_SET_FREE_OVERLAY
	}

	/// <summary>
	/// Reels the math model names: the small fifth reel (index 4) carries the dragon multipliers.
	/// </summary>
	public enum GameReels
	{
		SMALL = 4
	}
}
