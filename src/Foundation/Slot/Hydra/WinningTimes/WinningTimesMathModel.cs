/*
 * Registers the "Main" reel probability key and two mixed-pay value keys in its constructor, so
 * they are in place before the slot game calls InitMathVars. It then returns those value lists as
 * int arrays for the sevens and bars any-symbol pays.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.WinningTimes
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)] 
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class WinningTimesMathModel : HydraPhantomMathModel
	{
		private const string STR_CONST_MAIN = "Main";

		private const string STR_CONST_SEVENS_MIXED_PAY = "SevensMixedPay";
		private const string STR_CONST_BARS_MIXED_PAY = "BarsMixedPay";
		
		public WinningTimesMathModel()
		{
			ReelProbKeys.Add( STR_CONST_MAIN );
			
			ValueKeys.Add( STR_CONST_SEVENS_MIXED_PAY );
			ValueKeys.Add( STR_CONST_BARS_MIXED_PAY );
		}
		
		public int[] GetSevensMixedPay()
		{
			return GetArrayList( STR_CONST_SEVENS_MIXED_PAY ).ToArray();
		}
		
		public int[] GetBarsMixedPay()
		{
			return GetArrayList( STR_CONST_BARS_MIXED_PAY ).ToArray();
		}
	}
}
