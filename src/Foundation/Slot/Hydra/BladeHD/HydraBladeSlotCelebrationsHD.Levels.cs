namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD
{
	public partial class HydraBladeSlotCelebrationsHD
	{
		// The two big-win tiers of the Blade celebration: a big win starts at level 2 (the win
		// meter flash), the next tier at level 3 (the main-area award), as PlayPayingOutSound
		// stages them.
		public const int BIGWIN_ONE = 2;
		public const int BIGWIN_TWO = 3;
	}
}
