namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.KronosFatherOfZeusHD
{
	// Id sets the game reads by name; the values are the numbers of KronosFatherOfZeusHDSlotEnums
	// where they name the same thing.

	/// <summary>
	/// Tint slots of a lightning bolt (the COLOR_ numbers); DEFAULT_BLUE is the first.
	/// </summary>
	public enum BoltColor
	{
		DEFAULT_BLUE = KronosFatherOfZeusHDSlotEnums.COLOR_BLUE,
		GREEN = KronosFatherOfZeusHDSlotEnums.COLOR_GREEN,
		PURPLE = KronosFatherOfZeusHDSlotEnums.COLOR_PURPLE,
		RED = KronosFatherOfZeusHDSlotEnums.COLOR_RED,
		YELLOW = KronosFatherOfZeusHDSlotEnums.COLOR_YELLOW
	}

	/// <summary>
	/// Reel sets of the math model (the REEL_SET_ numbers).
	/// </summary>
	public enum ReelGroups__
	{
		RESPIN = KronosFatherOfZeusHDSlotEnums.REEL_SET_RESPIN
	}

	/// <summary>
	/// Reels of a reel set, from the left; REEL_1 is the first.
	/// </summary>
	public enum ReelPositions
	{
		REEL_1 = 0
	}
}
