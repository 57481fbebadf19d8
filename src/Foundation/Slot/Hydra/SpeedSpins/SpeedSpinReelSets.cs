namespace RENNOTIA.Foundation.Slot.Hydra.SpeedSpins
{
	/// <summary>
	/// Reel set ids of the Speed Spins games that HydraSpeedSpinsSlotGame names: the last mini set
	/// of a base spin and of a free spin. Mini sets follow the master set
	/// (HydraSpeedSpinsReelSet.GetFirstMiniSetID): base play uses 2 to 6, free spins 7 to 11.
	/// </summary>
	public enum SpeedSpinReelSets
	{
		TIDBIT_REEL_SET_2 = 6,
		FREE_SPIN_7 = 11
	}
}
