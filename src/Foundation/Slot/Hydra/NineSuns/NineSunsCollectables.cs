namespace RENNOTIA.Foundation.Slot.Hydra.NineSuns
{
	/// <summary>
	/// Collectables numbers of Nine Suns.
	/// </summary>
	public static class NineSunsCollectables
	{
		/// <summary>
		/// Symbols visible on a reel set, which the collectables info takes per set: both reel sets
		/// are built in NineSunsSlotGame.InitReelSet with 5 reels of 3 visible rows, so 15.
		/// </summary>
		public const int COLLECTABLE_FREE_SPIN_COUNT = 15;
	}
}
