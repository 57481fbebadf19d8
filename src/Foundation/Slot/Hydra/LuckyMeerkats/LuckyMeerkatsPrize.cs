/*
 * Base prize for the meerkat bonus, holding the destination burrow type and the bounce count;
 * subclasses override Clone so that copies keep their own fields.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats
{
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class LuckyMeerkatsPrize : IPrize<LuckyMeerkatsPrize>
	{
		public int iBounces;
		public int iDestinationBurrowType;

		/// <summary>
		/// Names indexed by iDestinationBurrowType, following AddPrize's cases 0 to 6; type 4
		/// prints MotoMadness.
		/// </summary>
		private string[] destinationStrings = new string[] {"Burrow", "HammerTime", "HowHigh", "Dive", "MotoMadness", "Whale", "Water"};

		public LuckyMeerkatsPrize()
		{ }

		#region IPrize<LuckyMeerkatsPrize> members
		public virtual LuckyMeerkatsPrize Clone()
		{
			return new LuckyMeerkatsPrize(){iDestinationBurrowType = iDestinationBurrowType, iBounces = iBounces};
		}

		public override string ToString()
		{
			return destinationStrings[iDestinationBurrowType] + " Bounces:" + iBounces;
		}
		#endregion
	}
}
