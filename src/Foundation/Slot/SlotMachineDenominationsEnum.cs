namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Denominations indices of the MathFile.
	/// Should be used for accessing PayTables, Bet parameters, 
	/// ResultsMappings, and SlotMachineBet constructors
	/// and other ways of accessing data by denomination.
	/// </summary>
	public class SlotMachineDenominationsEnum
	{
		public const int PENNY		= 0;
		public const int TWO_CENTS  = 1;
		public const int NICKEL		= 3;
		public const int DIME		= 4;
		public const int QUARTER	= 6;
	}
}
