namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The Hydra games' RandomWithoutRepeat: indices in low .. highExclusive - 1, never the same
	/// one twice in a row.
	/// </summary>
	public class HydraRandomWithoutRepeat : RandomWithoutRepeat
	{
		public HydraRandomWithoutRepeat(int iLow, int iHighExclusive) : base(iLow, iHighExclusive)
		{
		}
	}
}
