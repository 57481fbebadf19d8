namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.FrozenInfernoHD
{
	/// <summary>
	/// Directions an inferno wild roams, the ROAM_DIRECTION_ values of FrozenInfernoHDSlotEnums
	/// (the math model loops from UP to NUM_MOVE_DIRECTIONS).
	/// </summary>
	public enum MoveDirection
	{
		UP = FrozenInfernoHDSlotEnums.ROAM_DIRECTION_UP,
		DOWN = FrozenInfernoHDSlotEnums.ROAM_DIRECTION_DOWN,
		LEFT = FrozenInfernoHDSlotEnums.ROAM_DIRECTION_LEFT,
		RIGHT = FrozenInfernoHDSlotEnums.ROAM_DIRECTION_RIGHT,
		NUM_MOVE_DIRECTIONS = FrozenInfernoHDSlotEnums.ROAM_DIRECTION_COUNT
	}

	/// <summary>
	/// Reel sets the math model names: the two free-spin sets and the overlay, as
	/// FrozenInfernoHDSlotEnums numbers them.
	/// </summary>
	public enum ReelSetId
	{
		FreeSpin1 = FrozenInfernoHDSlotEnums.REEL_SET_FREE_INFERNO,
		FreeSpin2 = FrozenInfernoHDSlotEnums.REEL_SET_FREE_FROZEN,
		Overlay = FrozenInfernoHDSlotEnums.REEL_SET_OVERLAY
	}

	/// <summary>
	/// The id a "will add more wilds" weight table draws when the wilds advance (0 when they
	/// don't).
	/// </summary>
	public enum AdvanceWildState
	{
		ACTIVE = 1
	}
}
