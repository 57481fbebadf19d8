using RENNOTIA.Foundation.SD;

namespace RENNOTIA.Foundation.Slot.PRNG
{
	/// <summary>
	/// The Mersenne twister MT19937 (Matsumoto and Nishimura, 1998): 624 words of state, period
	/// 2^19937-1. A new generator that is never seeded behaves as if seeded with 5489, the
	/// reference default. Seed feeds both halves of the seed to the reference init_by_array, so
	/// the same seed always gives the same sequence of reel stops.
	/// </summary>
	public class RandomMT19937 : ISDRandomImpl
	{
		private const int N = 624;
		private const int M = 397;
		private const uint MATRIX_A = 0x9908b0dfU;
		private const uint UPPER_MASK = 0x80000000U;
		private const uint LOWER_MASK = 0x7fffffffU;
		private const uint DEFAULT_SEED = 5489U;

		private readonly uint[] _mt = new uint[N];
		private int _mti = N + 1;

		public RandomMT19937()
		{
		}

		private void InitGenRand(uint s)
		{
			_mt[0] = s;
			for (_mti = 1; _mti < N; _mti++)
			{
				_mt[_mti] = (uint)(1812433253U * (_mt[_mti - 1] ^ (_mt[_mti - 1] >> 30)) + (uint)_mti);
			}
		}

		private void InitByArray(uint[] initKey)
		{
			InitGenRand(19650218U);
			int i = 1;
			int j = 0;
			int k = (N > initKey.Length ? N : initKey.Length);
			for (; k > 0; k--)
			{
				_mt[i] = (uint)((_mt[i] ^ ((_mt[i - 1] ^ (_mt[i - 1] >> 30)) * 1664525U)) + initKey[j] + (uint)j);
				i++;
				j++;
				if (i >= N)
				{
					_mt[0] = _mt[N - 1];
					i = 1;
				}
				if (j >= initKey.Length)
				{
					j = 0;
				}
			}
			for (k = N - 1; k > 0; k--)
			{
				_mt[i] = (uint)((_mt[i] ^ ((_mt[i - 1] ^ (_mt[i - 1] >> 30)) * 1566083941U)) - (uint)i);
				i++;
				if (i >= N)
				{
					_mt[0] = _mt[N - 1];
					i = 1;
				}
			}
			_mt[0] = 0x80000000U;
			_mti = N;
		}

		public void Seed(Seed seed)
		{
			int[] values = seed.AsIntArray;
			uint[] key = new uint[values.Length];
			for (int i = 0; i < values.Length; i++)
			{
				key[i] = (uint)values[i];
			}
			InitByArray(key);
		}

		/// <summary>
		/// A fresh seed drawn from this generator; both halves lie in 1 .. int.MaxValue.
		/// </summary>
		public Seed RandSeed()
		{
			int left = InclusiveIntRange(Foundation.SD.Seed.MINIMUM_VALUE, Foundation.SD.Seed.MAXIMUM_VALUE);
			int right = InclusiveIntRange(Foundation.SD.Seed.MINIMUM_VALUE, Foundation.SD.Seed.MAXIMUM_VALUE);
			return new Seed(left, right);
		}

		/// <summary>
		/// Regenerates all N words of state at once.
		/// </summary>
		public void Twist()
		{
			if (_mti == N + 1)
			{
				InitGenRand(DEFAULT_SEED);
			}
			int kk;
			uint y;
			for (kk = 0; kk < N - M; kk++)
			{
				y = (_mt[kk] & UPPER_MASK) | (_mt[kk + 1] & LOWER_MASK);
				_mt[kk] = _mt[kk + M] ^ (y >> 1) ^ ((y & 1U) != 0 ? MATRIX_A : 0U);
			}
			for (; kk < N - 1; kk++)
			{
				y = (_mt[kk] & UPPER_MASK) | (_mt[kk + 1] & LOWER_MASK);
				_mt[kk] = _mt[kk + (M - N)] ^ (y >> 1) ^ ((y & 1U) != 0 ? MATRIX_A : 0U);
			}
			y = (_mt[N - 1] & UPPER_MASK) | (_mt[0] & LOWER_MASK);
			_mt[N - 1] = _mt[M - 1] ^ (y >> 1) ^ ((y & 1U) != 0 ? MATRIX_A : 0U);
			_mti = 0;
		}

		/// <summary>
		/// The next tempered 32-bit output (genrand_int32 of the reference).
		/// </summary>
		public uint ExtractU32()
		{
			if (_mti >= N)
			{
				Twist();
			}
			uint y = _mt[_mti++];
			y ^= (y >> 11);
			y ^= (y << 7) & 0x9d2c5680U;
			y ^= (y << 15) & 0xefc60000U;
			y ^= (y >> 18);
			return y;
		}

		/// <summary>
		/// Uniform in [0, 1) with 53-bit resolution (genrand_res53 of the reference).
		/// </summary>
		public double GetDouble()
		{
			uint a = ExtractU32() >> 5;
			uint b = ExtractU32() >> 6;
			return (a * 67108864.0 + b) * (1.0 / 9007199254740992.0);
		}

		public double GetDoubleRange(double iLowerBound, double iUpperBound)
		{
			return iLowerBound + (iUpperBound - iLowerBound) * GetDouble();
		}

		/// <summary>
		/// Uniform in low .. highExclusive - 1, without modulo bias; an empty range gives low.
		/// </summary>
		public int IntRange(int low, int highExclusive)
		{
			return (int)NumberRange(low, highExclusive);
		}

		public long NumberRange(long low, long highExclusive)
		{
			if (highExclusive <= low)
			{
				return low;
			}
			return low + (long)UniformBelow((ulong)(highExclusive - low));
		}

		public int InclusiveIntRange(int low, int high)
		{
			return (int)NumberRange(low, (long)high + 1L);
		}

		public long InclusiveNumberRange(long low, long high)
		{
			if (high < low)
			{
				return low;
			}
			// A span of 2^64 wraps to 0, which UniformBelow reads as the whole 64-bit range.
			return low + (long)UniformBelow((ulong)(high - low) + 1UL);
		}

		/// <summary>
		/// Uniform in 0 .. range - 1 (range 0 stands for 2^64); rejection sampling keeps every
		/// value equally likely.
		/// </summary>
		private ulong UniformBelow(ulong range)
		{
			if (range != 0UL && range <= 0x100000000UL)
			{
				ulong limit = 0x100000000UL - (0x100000000UL % range);
				ulong v;
				do
				{
					v = ExtractU32();
				} while (v >= limit);
				return v % range;
			}
			ulong w = ((ulong)ExtractU32() << 32) | ExtractU32();
			if (range == 0UL)
			{
				return w;
			}
			ulong wideLimit = ulong.MaxValue - (ulong.MaxValue % range);
			while (w >= wideLimit)
			{
				w = ((ulong)ExtractU32() << 32) | ExtractU32();
			}
			return w % range;
		}
	}
}
