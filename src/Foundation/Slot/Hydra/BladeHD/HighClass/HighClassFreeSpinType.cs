namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.HighClass
{
	/// <summary>
	/// Index into the math document's "NumFreeSpins" values (2, 5, 7, 10, 15) for the spin count a
	/// picked card shows; HighClassMediaController.GetNoOfFSFromMath maps each card to one.
	/// </summary>
	public enum HighClassFreeSpinType
	{
		FS2,
		FS5,
		FS7,
		FS10,
		FS15
	}
}
