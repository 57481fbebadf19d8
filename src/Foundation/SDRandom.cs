using UnityEngine;
 
namespace RENNOTIA.Foundation
{
	/// <summary>
	/// The shared random source of the slot math: every call goes to Implementation, which
	/// SlotGame swaps between the Mersenne twister and the platform generator. Seeding it with
	/// the seed of a spin makes that spin's outcome repeatable.
	/// </summary>
	public class SDRandom : ISDRandomImpl
	{
		public SDRandom(ISDRandomImpl implementation)
		{
			Implementation = implementation;
		}

		public ISDRandomImpl Implementation { get; set; }

		public int IntRange(int low, int highExclusive)
		{
			return Implementation.IntRange(low, highExclusive);
		}

		public long NumberRange(long low, long highExclusive)
		{
			return Implementation.NumberRange(low, highExclusive);
		}

		public int InclusiveIntRange(int low, int high)
		{
			return Implementation.InclusiveIntRange(low, high);
		}

		public long InclusiveNumberRange(long low, long high)
		{
			return Implementation.InclusiveNumberRange(low, high);
		}

		public void Seed(SD.Seed seed)
		{
			Implementation.Seed(seed);
		}

		public SD.Seed RandSeed()
		{
			return Implementation.RandSeed();
		}

		public void Twist()
		{
			Implementation.Twist();
		}

		public uint ExtractU32()
		{
			return Implementation.ExtractU32();
		}

		public double GetDouble()
		{
			return Implementation.GetDouble();
		}

		public double GetDoubleRange(double iLowerBound, double iUpperBound)
		{
			return Implementation.GetDoubleRange(iLowerBound, iUpperBound);
		}
	} 
} // namespace RENNOTIA.Foundation
namespace RENNOTIA.Foundation.SD
{
}
