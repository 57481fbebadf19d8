namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondEternity
{
	/// <summary>
	/// Sub-region rect ids DiamondEternitySlotGame shifts to around the baby pick'em. The values
	/// follow the sibling DancingDrumsSlotGame, whose same pick'em shifts to 0 when it starts and
	/// back to 1 when it ends.
	/// </summary>
	public enum SubRegionRect
	{
		PICK_A_BABY_MIDDLE = 0,
		BASE_GAME = 1
	}
}
