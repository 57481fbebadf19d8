/*
 * Holds a dive prize's total credits on top of the destination burrow type and bounce count kept
 * by the base prize. Clone and ToString both extend the base behaviour to include that total.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats
{
	[global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class LuckyMeerkatsDivePrize : LuckyMeerkatsPrize
	{
		public int iTotalCredits;

		/// <summary>
		/// Returns a new instance with all three fields copied by value, so changing the copy
		/// leaves the original untouched.
		/// </summary>
		public override LuckyMeerkatsPrize Clone()
		{
			LuckyMeerkatsDivePrize luckyMeerkatsDivePrize = new LuckyMeerkatsDivePrize();
			luckyMeerkatsDivePrize.iDestinationBurrowType = this.iDestinationBurrowType;
			luckyMeerkatsDivePrize.iBounces = this.iBounces;
			luckyMeerkatsDivePrize.iTotalCredits = this.iTotalCredits;
			return luckyMeerkatsDivePrize;
		}
		public override string ToString()
		{
			return base.ToString() + " Total Credits:" + this.iTotalCredits;
		}
	}
}
