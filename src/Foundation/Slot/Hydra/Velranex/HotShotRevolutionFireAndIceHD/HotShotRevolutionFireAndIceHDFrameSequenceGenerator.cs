namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotRevolutionFireAndIceHD
{
	/// <summary>
	/// Frame generator of the game: the contracted generator over the game's math model (reel
	/// set 0 for base spins, 1 for free spins).
	/// </summary>
	public class HotShotRevolutionFireAndIceHDFrameSequenceGenerator : ContractedFrameSequenceGenerator
	{
		public HotShotRevolutionFireAndIceHDFrameSequenceGenerator(HotShotRevolutionFireAndIceHDMathModel mathModel) : base(mathModel)
		{
		}
	}
}
