namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.TowersOfTheTemple
{
	/// <summary>
	/// Scroll direction of a nudge, cast through int to ReelSpinDirections when the reel is
	/// shifted. A FORWARDS reel moves its symbols down the screen (its offset grows, as in
	/// HydraSlotReel), so scrolling down is FORWARDS (0) and scrolling up is BACKWARDS (1).
	/// </summary>
	public enum REEL_USES_THIS_DIRECTION_TO_SCROLL
	{
		SCROLL_DOWN = (int)ReelSpinDirections.FORWARDS,
		SCROLL_UP = (int)ReelSpinDirections.BACKWARDS
	}
}
