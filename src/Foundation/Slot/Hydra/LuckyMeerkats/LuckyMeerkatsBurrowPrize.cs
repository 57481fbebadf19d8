/*
 * Holds one burrow's credit value on top of the destination burrow type and bounce count kept by
 * the base prize. Clone and ToString both extend the base behaviour to include the extra field.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats
{
	[global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class LuckyMeerkatsBurrowPrize : LuckyMeerkatsPrize
	{
		public int iCredits;

		/// <summary>
		/// Returns a new instance with all three fields copied by value, so changing the copy
		/// leaves the original untouched.
		/// </summary>
		public override LuckyMeerkatsPrize Clone()
		{
			LuckyMeerkatsBurrowPrize luckyMeerkatsBurrowPrize = new LuckyMeerkatsBurrowPrize();
			luckyMeerkatsBurrowPrize.iDestinationBurrowType = this.iDestinationBurrowType;
			luckyMeerkatsBurrowPrize.iBounces = this.iBounces;
			luckyMeerkatsBurrowPrize.iCredits = this.iCredits;
			return luckyMeerkatsBurrowPrize;
		}
		public override string ToString()
		{
			return base.ToString() + " Credits:" + this.iCredits;
		}
	}
}
