/*
 * Random generator contract: exclusive and inclusive int and long ranges, seeding with an SD.Seed,
 * raw 32-bit values, doubles and Twist. SDRandom forwards every call to a swappable implementation
 * of this contract.
 */
using UnityEngine;

namespace RENNOTIA.Foundation
{
	public interface ISDRandomImpl {
		int IntRange(int low, int highExclusive);
		long NumberRange(long low, long highExclusive);
		int InclusiveIntRange(int low, int high);
		long InclusiveNumberRange(long low, long high);
		void Seed(SD.Seed seed);
		SD.Seed RandSeed();	
		void Twist();
		uint ExtractU32();
		double GetDouble ();
		double GetDoubleRange (double iLowerBound, double iUpperBound);
	}
}
