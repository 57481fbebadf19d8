using RENNOTIA.Foundation.Slot.PRNG;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The one random source that the math models, weight tables and games draw from. It starts
	/// on the Mersenne twister; SlotGame seeds it before each spin.
	/// </summary>
	public static class SDRandomSingleton
	{
		private static readonly SDRandom _instance = new SDRandom(new RandomMT19937());

		public static SDRandom Instance
		{
			get { return _instance; }
		}
	}
}
