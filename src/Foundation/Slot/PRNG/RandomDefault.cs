using RENNOTIA.Foundation.SD;

namespace RENNOTIA.Foundation.Slot.PRNG
{
	/// <summary>
	/// The platform's own generator (System.Random) behind the same contract as RandomMT19937;
	/// seeding with the same seed repeats the sequence on the same runtime only.
	/// </summary>
	public class RandomDefault : ISDRandomImpl
	{
		private System.Random _random = new System.Random();

		public void Seed(Seed seed)
		{
			long l = seed.AsLong;
			_random = new System.Random((int)(l ^ (l >> 32)));
		}

		public Seed RandSeed()
		{
			return new Seed(InclusiveIntRange(Foundation.SD.Seed.MINIMUM_VALUE, Foundation.SD.Seed.MAXIMUM_VALUE),
			                InclusiveIntRange(Foundation.SD.Seed.MINIMUM_VALUE, Foundation.SD.Seed.MAXIMUM_VALUE));
		}

		/// <summary>
		/// Nothing to regenerate: System.Random keeps its own state.
		/// </summary>
		public void Twist()
		{
		}

		public uint ExtractU32()
		{
			return (uint)_random.NextInt64(0L, 1L + uint.MaxValue);
		}

		public double GetDouble()
		{
			return _random.NextDouble();
		}

		public double GetDoubleRange(double iLowerBound, double iUpperBound)
		{
			return iLowerBound + (iUpperBound - iLowerBound) * _random.NextDouble();
		}

		public int IntRange(int low, int highExclusive)
		{
			return highExclusive <= low ? low : _random.Next(low, highExclusive);
		}

		public long NumberRange(long low, long highExclusive)
		{
			return highExclusive <= low ? low : _random.NextInt64(low, highExclusive);
		}

		public int InclusiveIntRange(int low, int high)
		{
			return (int)NumberRange(low, (long)high + 1L);
		}

		public long InclusiveNumberRange(long low, long high)
		{
			return high == long.MaxValue ? (high <= low ? low : _random.NextInt64(low, high)) : NumberRange(low, high + 1L);
		}
	}
}
