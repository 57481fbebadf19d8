namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.GoldGears
{
	/// <summary>
	/// Coord ids of the Gold Gears coord loader used for the prize value of a feature symbol.
	/// PRIZEBOUNDS is the feature symbol's font rect (LockItLinkGoldGearsSlotEnums.COORDS_Sym_Feature_FontRect,
	/// rect 25), the same rect the game uses for the decorator text on the reels.
	/// </summary>
	public enum LockItMultiplierResource
	{
		PRIZEBOUNDS = LockItLinkGoldGearsSlotEnums.COORDS_Sym_Feature_FontRect
	}
}
