/*
 * Names the multiplier combination types; LinePayGraph switches on Flat, Additive and
 * Multiplicative only.
 */
namespace RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator
{
	public class PayGraphMultiplierType
	{
		public const string MULTIPLIER_FLAT = "Flat";
		public const string MULTIPLIER_ADDITIVE = "Additive";
		public const string MULTIPLIER_MULTIPLICATIVE = "Multiplicative";
		public const string MULTIPLIER_CUSTOM = "Custom";
	}
}
