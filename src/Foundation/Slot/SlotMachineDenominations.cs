/*
 * Denominations are numbered from PENNY at 0 to FIVE_HUNDRED_DOLLARS at 17, with MAX_ENUM at 18 as
 * their count.
 */
namespace RENNOTIA.Foundation.Slot
{
	public enum SlotMachineDenominations
	{
		PENNY = 0,
		TWO_CENTS,
		THREE_CENTS,
		NICKEL,
		DIME,
		TWENTY_CENTS,
		QUARTER,
		HALF_DOLLAR,
		DOLLAR,
		TWO_DOLLARS,
		FIVE_DOLLARS,
		TEN_DOLLARS,
		TWENTY_DOLLARS,
		TWENTY_FIVE_DOLLARS,
		FIFTY_DOLLARS,
		ONE_HUNDRED_DOLLARS,
		TWO_HUNDRED_DOLLARS,
		FIVE_HUNDRED_DOLLARS,
		MAX_ENUM,

		// Other names the slots use for the same denominations.
		ONE = PENNY,
		/// <summary>
		/// Each alias has the same value as its target, so a switch cannot list both as cases, and
		/// ToString on that value may return either name.
		/// </summary>
		DENOMINATION_1_CENT = PENNY,
		DENOMINATION_5_CENT = NICKEL,
		DENOMINATION_25_CENT = QUARTER,
		DENOMINATION_1_DOLLAR = DOLLAR,
		DENOMINATION_25_DOLLAR = TWENTY_FIVE_DOLLARS
	};
}
