/*
 * Motorcycle prize that adds a multiplier, a credit amount and a cleared flag to the base
 * destination and bounce data. Clone copies all five fields, which the base Clone would drop, and
 * ToString appends the three added fields to the base text.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats
{
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class LuckyMeerkatsMotorCyclePrize : LuckyMeerkatsPrize
	{
		public int iMultiplier;
		public int iCredits;
		public bool bCleared;

		public LuckyMeerkatsMotorCyclePrize() : base()
		{ }

		#region LuckyMeerkatsPrize members
		public override LuckyMeerkatsPrize Clone()
		{
			return new LuckyMeerkatsMotorCyclePrize(){iDestinationBurrowType = iDestinationBurrowType, iBounces = iBounces, iCredits = iCredits,
				iMultiplier = iMultiplier, bCleared = bCleared};
		}

		public override string ToString() {
			return base.ToString() + " Multiplier:" + iMultiplier + " Credits:" + iCredits + " Cleared:" + bCleared;
		}
		#endregion
	}
}
