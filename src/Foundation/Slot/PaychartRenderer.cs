namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Base of the help-page (paychart) renderers, as PaylineRenderer is of the payline renderers:
	/// it names the navigation buttons by their numbers.
	/// </summary>
	public class PaychartRenderer
	{
		/// <summary>
		/// The navigation buttons: previous page, return to game, next page.
		/// </summary>
		public enum ePaychartNavigationButtons
		{
			PREVIOUS,
			RETURN,
			NEXT
		}
	}
}
