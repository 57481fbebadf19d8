using RENNOTIA.Foundation.SD;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Seed provider of the seed-integrity simulation: every fresh seed is played twice, the
	/// second time on the "other random" (usingOtherRandom set), so the simulation can check that
	/// the same seed gives the same outcome. State-based games carry state from spin to spin, so
	/// their spins are never replayed.
	/// </summary>
	public class SeedIntergritySeedProvider : ISlotMathSeedProvider
	{
		/// <summary>
		/// True while the replay of the previous seed is being played; the simulation leaves those
		/// spins out of its totals.
		/// </summary>
		public static bool usingOtherRandom = false;

		private readonly bool _bStateBasedGame;
		private Seed _lastSeed;
		private bool _bHasSeed;

		public SeedIntergritySeedProvider(bool bStateBasedGame)
		{
			_bStateBasedGame = bStateBasedGame;
			_lastSeed = new Seed(Seed.MINIMUM_VALUE, Seed.MINIMUM_VALUE);
			_bHasSeed = false;
			usingOtherRandom = false;
		}

		public Seed GetSeedFromPlayerBet(long lPlayerBetPerLine)
		{
			if (!_bStateBasedGame && _bHasSeed && !usingOtherRandom)
			{
				usingOtherRandom = true;
				return _lastSeed;
			}
			usingOtherRandom = false;
			_lastSeed = new Seed(UnityEngine.Random.Range(Seed.MINIMUM_VALUE, Seed.MAXIMUM_VALUE),
				UnityEngine.Random.Range(Seed.MINIMUM_VALUE, Seed.MAXIMUM_VALUE));
			_bHasSeed = true;
			return _lastSeed;
		}

		public string GetLastSeedUsed()
		{
			return _lastSeed.ToString();
		}
	}
}
