namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotRevolutionFireAndIceHD
{
	public partial class HotShotRevolutionFireAndIceHDSlotGame
	{
		// Small integers the game switches on (reel, row and game-mode numbers).
		private const int _INT0 = 0;
		private const int _INT1 = 1;
		private const int _INT2 = 2;
		private const int _INT3 = 3;
		private const int _INT4 = 4;
		private const int _INT5 = 5;
	}

	public partial class HotShotRevolutionFireAndIceHDMathModel
	{
		private const int NUM_REELS = HotShotRevolutionFireAndIceHDSlotEnums.NUM_REELS;
	}
}
